using System;
using System.Globalization;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.Tank
{
    /// <summary>
    /// ISCO Parshall flume (an entry of xml/IscoParshalFlumes.xml, FlowChannelList): its discharge
    /// formula "Q[..] = k * h[..]^exp" in FlowIscoFormula gives the table (Calculate).
    /// </summary>
    public class TankDefinitionIsco : TankDefinitionBase
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public TankDefinitionIsco() : base()
        {
            // The tank type set here is what callers use to tell this definition from the vessel
            // types.
            tankType = TankTypes.TankIsco;
        }



        /// <summary>
        /// Gets or sets the Flow isco flume type list.
        /// </summary>
        /// <value>The Flow isco flume type list.</value>
        [XmlAttribute]
        public int FlowIscoFlumeTypeList
        {
            get { return flowIscoFlumeTypeList; }
            set { flowIscoFlumeTypeList = value; }
        }

        /// <summary>
        /// Gets or sets the Flow Isco Flow Unit.
        /// </summary>
        /// <value>The Flow Isco Flow Unit.</value>
        [XmlAttribute]
        public int FlowIscoFlowUnit
        {
            get { return flowIscoFlowUnit; }
            set { flowIscoFlowUnit = value; }
        }

        /// <summary>
        /// Gets or sets the Flow Isco minimum Height.
        /// </summary>
        /// <value>The Flow Isco minimum Height.</value>
        [XmlAttribute]
        public Double FlowIscoMinHeight
        {
            get { return flowIscoMinHeight; }
            set { flowIscoMinHeight = value; }
        }


        /// <summary>
        /// Gets or sets the Flow Isco Formula.
        /// </summary>
        /// <value>The Flow Isco Formula.</value>
        [XmlAttribute]
        public String FlowIscoFormula
        {
            get { return flowIscoFormula; }
            set { flowIscoFormula = value; }
        }

        /// <summary>
        /// The Flow isco flume type list.
        /// </summary>
        /// <value>The Flow isco flume type list.</value>
        private int flowIscoFlumeTypeList;
        /// <summary>
        /// The Flow  isco flow unit.
        /// </summary>
        /// <value>The Flow isco flow unit.</value>
        private int flowIscoFlowUnit;

        /// <summary>
        /// The Flow  isco minimum height.
        /// </summary>
        /// <value>The Flow isco minimum height.</value>
        private Double flowIscoMinHeight;

        /// <summary>
        /// The Flow isco formula.
        /// </summary>
        /// <value>The Flow isco formula.</value>
        private String flowIscoFormula;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
        }

        /// <summary>
        /// Exponent of the flume's formula (the number after '^'); NaN where there is none.
        /// </summary>
        private double FormulaExponent()
        {
            double exponent;
            int pos = (flowIscoFormula ?? "").LastIndexOf('^');
            return pos >= 0 && double.TryParse(flowIscoFormula.Substring(pos + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out exponent) ? exponent : double.NaN;
        }

        /// <summary>
        /// Calculates this instance: the pass points of the flume's formula.
        /// </summary>
        /// <returns><c>true</c> if this instance calculate; otherwise, <c>false</c>.</returns>
        public override bool Calculate()
        {
            return CalculatePowerCurve(FormulaExponent());
        }


        /// <summary>
        /// Validates this instance: the formula has an exponent above 0.
        /// </summary>
        /// <returns><c>true</c> if this instance validate; otherwise, <c>false</c>.</returns>
        public override bool Validate()
        {
            valid = FormulaExponent() > 0;
            return valid;
        }

        /// <summary>
        /// change the tank dimension by factor
        /// </summary>
        /// <param name="dFactor"></param>
        public override void ChangeValues(double dFactor)
        {
            
        }

        /// <summary>
        /// Copies all four flow parameters into the DTO. SetSpecificDtoValues must read the same
        /// fields back, or a round trip loses data.
        /// </summary>
        internal override void GetSpecificDtoValues(TankDefinitionDto dto)
        {
            dto.flowIscoFlumeTypeList = flowIscoFlumeTypeList;
            dto.flowIscoFlowUnit = flowIscoFlowUnit;
            dto.flowIscoMinHeight = flowIscoMinHeight;
            dto.flowIscoFormula = flowIscoFormula;
        }

        /// <summary>
        /// Mirror of GetSpecificDtoValues. A field added to one of the two methods must be added to
        /// the other.
        /// </summary>
        internal override void SetSpecificDtoValues(TankDefinitionDto dto)
        {
            flowIscoFlumeTypeList = dto.flowIscoFlumeTypeList;
            flowIscoFlowUnit = dto.flowIscoFlowUnit;
            flowIscoMinHeight = dto.flowIscoMinHeight;
            flowIscoFormula = dto.flowIscoFormula;
        }
    }
}
