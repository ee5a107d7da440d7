using System;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime
{
    /// <summary>
    /// Minimum and maximum for one indicator. Each bound has its own value, time and label text ID.
    /// A single Unit and a single Format field cover both values.
    /// </summary>
    [Serializable]
    public class PeakIndicator
    {
        /// <summary>
        /// Runtime state only. XmlIgnore keeps it out of the XML, so after deserialization it is
        /// false.
        /// </summary>
        [XmlIgnore]
        public bool LoadedFromDevice;
		
        /// <summary>
        /// Name of Indicator
        /// Example: Verification
        /// </summary>
        [XmlAttribute] 
        public string Name { get; set; }

        /// <summary>
        /// Value in Standard Unit (not scaled) 
        /// Example: 1
        /// </summary>
        [XmlAttribute] 
        public string MinValue { get; set; }

		/// <summary>
		/// Value in Standard Unit (not scaled) 
		/// Example: 1
		/// </summary>
		[XmlAttribute] 
        public string MaxValue { get; set; }

        [XmlAttribute]
        public long MinTime { get; set; }

        [XmlAttribute]
        public long MaxTime { get; set; }

		/// <summary>
		/// Unit Code of <see cref="MinValue"/> 
		/// Example: 1006 (m)
		/// </summary>
		[XmlAttribute] 
        public int Unit { get; set; }

        /// <summary>
        /// Format Code of <see cref="MinValue"/>  
        /// Example: 6 (xxx.xx)
        /// </summary>
        [XmlAttribute] 
        public int Format { get; set; }

        /// <summary>
        /// Text ID of the displayed label of <see cref="MinValue"/>
        /// for Min Indicator
        /// Example: "MMaximumPileTop"
        /// </summary>
        [XmlAttribute] 
        public string MinLabelTextId { get; set; }

		/// <summary>
		/// Text ID of the displayed label of <see cref="MaxValue"/>
		/// for Max Indicator
		/// Example: "MMaximumPileTop"
		/// </summary>
		[XmlAttribute] 
        public string MaxLabelTextId { get; set; }
    }
}
