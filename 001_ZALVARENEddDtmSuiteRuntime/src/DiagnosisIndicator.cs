using System;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime
{
    /// <summary>
    /// Serialized to XML with every property as an attribute. Value is kept as text, while Unit and
    /// Format are numeric codes.
    /// </summary>
    [Serializable]
    public class DiagnosisIndicator
    {
		/// <summary>
		/// Name of Indicator
		/// Example: DiagLassoMinWarning
		/// </summary>
		[XmlAttribute] 
        public string Name { get; set; }

		/// <summary>
		/// Value in Standard Unit (not scaled) 
		/// Example: 1
		/// </summary>
		[XmlAttribute] 
        public string Value { get; set; }

		/// <summary>
		/// Unit Code of <see cref="Value"/> 
		/// Example: 1006 (m)
		/// </summary>
		[XmlAttribute]
        public int Unit { get; set; }

		/// <summary>
		/// Format Code of <see cref="Value"/>
		/// Example: 6 (xxx.xx)
		/// </summary>
		[XmlAttribute] 
        public int Format { get; set; }

		/// <summary>
		/// Text ID of the displayed label of <see cref="Value"/> 
		/// Example: DMaximumPileTop,
		/// </summary>
		[XmlAttribute] 
        public string LabelTextId { get; set; }
    }
}
