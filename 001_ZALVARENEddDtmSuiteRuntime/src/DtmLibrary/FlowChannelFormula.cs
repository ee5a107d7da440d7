using System.Xml.Serialization;
using ZALVAREN.EddDtmSuite.Runtime.Tank;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// The discharge formula of a flow channel for one flow unit.
    /// </summary>
    public class FlowChannelFormula
    {
        private FlowUnit unit;
        private string formula;

        public FlowChannelFormula()
        {
            formula = "";
        }

        [XmlAttribute]
        public FlowUnit Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        [XmlAttribute]
        public string Formula
        {
            get { return formula; }
            set { formula = value; }
        }
    }
}
