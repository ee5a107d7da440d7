using System.Collections.Generic;
using System.Xml.Serialization;
using ZALVAREN.EddDtmSuite.Runtime.Tank;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// One flume of a FlowChannelList: its name, its minimum head in m and its discharge formula
    /// per flow unit.
    /// </summary>
    public class FlowChannel
    {
        private string name;
        private double minHeight;
        private List<FlowChannelFormula> formulas;
        private FlowUnit selectedUnit;

        public FlowChannel()
        {
            name = "";
            formulas = new List<FlowChannelFormula>();
        }

        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Minimum head in m, the same for every unit.
        /// </summary>
        [XmlAttribute]
        public double MinHeight
        {
            get { return minHeight; }
            set { minHeight = value; }
        }

        [XmlArrayItem(typeof(FlowChannelFormula))]
        public List<FlowChannelFormula> Formulas
        {
            get { return formulas; }
            set { formulas = value; }
        }

        /// <summary>
        /// Unit the formula is given in, set through FlowChannelList.SelectUnit.
        /// </summary>
        [XmlIgnore]
        public FlowUnit SelectedUnit
        {
            get { return selectedUnit; }
            set { selectedUnit = value; }
        }

        /// <summary>
        /// Formula for the selected unit; empty when the flume has none for that unit.
        /// </summary>
        [XmlIgnore]
        public string Formula
        {
            get
            {
                foreach (FlowChannelFormula f in formulas)
                {
                    if (f.Unit == selectedUnit)
                    {
                        return f.Formula;
                    }
                }
                return "";
            }
        }
    }
}
