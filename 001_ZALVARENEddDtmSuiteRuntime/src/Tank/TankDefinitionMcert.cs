using System;
using FlowLinearisation;
using FlowLinearisation.Flume;
using FlowLinearisation.Weir;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;


namespace ZALVAREN.EddDtmSuite.Runtime.Tank
{
    /// <summary>
    /// MCERT flow channel (flow channel types 241-246 of McertDefinitions): the inputs of the
    /// matching FlowLinearisation class, lengths in Unit, the notch angle in degrees. Calculate
    /// builds the 33-point table (level % of the range FlowMcertMinHeight..HTotal to flow %).
    /// </summary>
    public class TankDefinitionMcert : TankDefinitionBase
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public TankDefinitionMcert() : base()
        {
            // The tank type set here is what callers use to tell this definition from the others.
            tankType = TankTypes.TankMcert;
        }

        /// <summary>
        /// Flow channel type 241-246 (McertDefinitions.GetParameterList).
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int FlowMcertFlumeType { get; set; }

        /// <summary>
        /// Lowest flow depth of the table (0 %).
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public Double FlowMcertMinHeight { get; set; }

        /// <summary>
        /// Highest flow depth of the table (100 %), the height of the channel (HTotal).
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public Double FlowMcertMaxHeight
        {
            get { return hTotal; }
            set { hTotal = value; }
        }

        /// <summary>
        /// Gets or sets the Flow McErt Slope.
        /// </summary>
        /// <value>The Flow McErt Slope.</value>
        [System.Xml.Serialization.XmlAttribute]
        public Double FlowMcertSlope
        {
            get { return flowMcertSlope; }
            set { flowMcertSlope = value; }
        }

        /// <summary>
        /// Gets or sets the Flow McErt Approach Width.
        /// </summary>
        /// <value>The Flow McErt Approach Width.</value>
        [System.Xml.Serialization.XmlAttribute]
        public Double FlowMcertApproachWidth
        {
            get { return flowMcertApproachWidth; }
            set { flowMcertApproachWidth = value; }
        }

        /// <summary>
        /// Gets or sets the Flow McErt Throat Width.
        /// </summary>
        /// <value>The Flow McErt Throat Width.</value>
        [System.Xml.Serialization.XmlAttribute]
        public Double FlowMcertThroatWidth
        {
            get { return flowMcertThroatWidth; }
            set { flowMcertThroatWidth = value; }
        }

        /// <summary>
        /// Gets or sets the Flow McErt Hump Height.
        /// </summary>
        /// <value>The Flow McErt Hump Height.</value>
        [System.Xml.Serialization.XmlAttribute]
        public Double FlowMcertHumpHeight
        {
            get { return flowMcertHumpHeight; }
            set { flowMcertHumpHeight = value; }
        }

        /// <summary>
        /// Gets or sets the Flow McErt Throat Length.
        /// </summary>
        /// <value>The Flow McErt Throat Length.</value>
        [System.Xml.Serialization.XmlAttribute]
        public Double FlowMcertThroatLength
        {
            get { return flowMcertThroatLength; }
            set { flowMcertThroatLength = value; }
        }

        /// <summary>
        /// Gets or sets the Flow McErt Notch Angle.
        /// </summary>
        /// <value>The Flow McErt Notch Angle.</value>
        [System.Xml.Serialization.XmlAttribute]
        public Double FlowMcertNotchAngle
        {
            get { return flowMcertNotchAngle; }
            set { flowMcertNotchAngle = value; }
        }

        /// <summary>
        /// Gets or sets the Flow McErt Crest Width.
        /// </summary>
        /// <value>The Flow McErt Crest Width.</value>
        [System.Xml.Serialization.XmlAttribute]
        public Double FlowMcertCrestWidth
        {
            get { return flowMcertCrestWidth; }
            set { flowMcertCrestWidth = value; }
        }

        /// <summary>
        /// Gets or sets the Flow McErt Crest Height.
        /// </summary>
        /// <value>The Flow McErt Crest Height.</value>
        [System.Xml.Serialization.XmlAttribute]
        public Double FlowMcertCrestHeight
        {
            get { return flowMcertCrestHeight; }
            set { flowMcertCrestHeight = value; }
        }

        /// <summary>
        /// Gets or sets the Flow McErt Crest Length.
        /// </summary>
        /// <value>The Flow McErt Crest Length.</value>
        [System.Xml.Serialization.XmlAttribute]
        public Double FlowMcertCrestLength
        {
            get { return flowMcertCrestLength; }
            set { flowMcertCrestLength = value; }
        }

        /// <summary>
        /// The Flow McErt Slope.
        /// </summary>
        /// <value>The Flow McErt Slope.</value>
        private Double flowMcertSlope;

        /// <summary>
        /// The Flow McErt Approach Width.
        /// </summary>
        /// <value>The Flow McErt Approach Width.</value>
        private Double flowMcertApproachWidth;

        /// <summary>
        /// The Flow McErt Throat Width.
        /// </summary>
        /// <value>The Flow McErt Throat Width.</value>
        private Double flowMcertThroatWidth;

        /// <summary>
        /// The Flow McErt Hump Height.
        /// </summary>
        /// <value>The Flow McErt Hump Height.</value>
        private Double flowMcertHumpHeight;

        /// <summary>
        /// The Flow McErt Throat Length.
        /// </summary>
        /// <value>The Flow McErt Throat Length.</value>
        private Double flowMcertThroatLength;

        /// <summary>
        /// The Flow McErt Notch Angle.
        /// </summary>
        /// <value>The Flow McErt Notch Angle.</value>
        private Double flowMcertNotchAngle;


        /// <summary>
        /// The Flow McErt Crest Width.
        /// </summary>
        /// <value>The Flow McErt Crest Width.</value>
        private Double flowMcertCrestWidth;

        /// <summary>
        /// The Flow McErt Crest Height.
        /// </summary>
        /// <value>The Flow McErt Crest Height.</value>
        private Double flowMcertCrestHeight;

        /// <summary>
        /// The Flow McErt Crest Length.
        /// </summary>
        /// <value>The Flow McErt Crest Length.</value>
        private Double flowMcertCrestLength;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
        }

        /// <summary>
        /// Copies all nine flow parameters into the DTO. SetSpecificDtoValues must read back the
        /// same set, or values are lost when the object is restored.
        /// </summary>
        internal override void GetSpecificDtoValues(TankDefinitionDto dto)
        {
            dto.flowMcertSlope = flowMcertSlope;
            dto.flowMcertApproachWidth = flowMcertApproachWidth;
            dto.flowMcertThroatWidth = flowMcertThroatWidth;
            dto.flowMcertHumpHeight = flowMcertHumpHeight;
            dto.flowMcertThroatLength = flowMcertThroatLength;
            dto.flowMcertNotchAngle = flowMcertNotchAngle;
            dto.flowMcertCrestWidth = flowMcertCrestWidth;
            dto.flowMcertCrestHeight = flowMcertCrestHeight;
            dto.flowMcertCrestLength = flowMcertCrestLength;
            dto.flowMcertFlumeType = FlowMcertFlumeType;
            dto.flowMcertMinHeight = FlowMcertMinHeight;
        }

        /// <summary>
        /// Mirror of GetSpecificDtoValues. Any parameter added to the class must be added to both
        /// methods.
        /// </summary>
        internal override void SetSpecificDtoValues(TankDefinitionDto dto)
        {
            flowMcertSlope = dto.flowMcertSlope;
            flowMcertApproachWidth = dto.flowMcertApproachWidth;
            flowMcertThroatWidth = dto.flowMcertThroatWidth;
            flowMcertHumpHeight = dto.flowMcertHumpHeight;
            flowMcertThroatLength = dto.flowMcertThroatLength;
            flowMcertNotchAngle = dto.flowMcertNotchAngle;
            flowMcertCrestWidth = dto.flowMcertCrestWidth;
            flowMcertCrestHeight = dto.flowMcertCrestHeight;
            flowMcertCrestLength = dto.flowMcertCrestLength;
            FlowMcertFlumeType = dto.flowMcertFlumeType;
            FlowMcertMinHeight = dto.flowMcertMinHeight;

        }

        /// <summary>
        /// The FlowLinearisation class of FlowMcertFlumeType with the lengths in m; null for
        /// another type.
        /// </summary>
        private FlowLinearisationInterface CreateChannel()
        {
            // Without a unit the values count in mm, as in the Unit setter.
            UnitList units = new UnitList("HART");
            double f = String.IsNullOrEmpty(unit) ? 0.001 : units.ConvertUnit(1, units.UnitNo(unit), 45);
            double min = FlowMcertMinHeight * f, max = hTotal * f;
            switch (FlowMcertFlumeType)
            {
                case 241: return new RectangularFlume(flowMcertApproachWidth * f, flowMcertThroatWidth * f, flowMcertHumpHeight * f, flowMcertThroatLength * f, min, max);
                case 242: return new TrapezoidalFlume(flowMcertSlope, flowMcertApproachWidth * f, flowMcertThroatWidth * f, flowMcertHumpHeight * f, flowMcertThroatLength * f, min, max);
                case 243: return new UShapedFlume(flowMcertApproachWidth * f, flowMcertThroatWidth * f, flowMcertHumpHeight * f, flowMcertThroatLength * f, min, max);
                case 244: return new TriangularNotchThinPlateWeir(flowMcertNotchAngle, min, max);
                case 245: return new RectangularThinPlateWeir(flowMcertApproachWidth * f, flowMcertCrestWidth * f, flowMcertCrestHeight * f, min, max);
                case 246: return new RectangularBroadCrestedWeir(flowMcertCrestHeight * f, flowMcertCrestLength * f, flowMcertCrestWidth * f, min, max);
                default: return null;
            }
        }

        /// <summary>
        /// Builds the 33 pass points (level % to flow %) from the FlowLinearisation class of the
        /// channel type; false where the dimensions are rejected or the table can't be built.
        /// </summary>
        /// <returns><c>true</c> if this instance calculate; otherwise, <c>false</c>.</returns>
        public override bool Calculate()
        {
            if (!Validate())
                return false;
            FlowLinearisationInterface channel = CreateChannel();
            float[,] table;
            try
            {
                channel.Init();
                table = channel.CalcLinearisationTable();
            }
            catch (ArithmeticException)
            {
                return false;
            }
            np = table.GetLength(0);
            xp = new double[np];
            yp = new double[np];
            for (int i = 0; i < np; i++)
            {
                xp[i] = table[i, 0];
                yp[i] = table[i, 1];
            }
            return true;
        }


        /// <summary>
        /// Valid when the channel type is one of 241-246 and its CheckFlumeDimensions finds no
        /// error; the error code is kept in ValidationResult.
        /// </summary>
        /// <returns><c>true</c> if this instance validate; otherwise, <c>false</c>.</returns>
        public override bool Validate()
        {
            FlowLinearisationInterface channel = CreateChannel();
            validationResult.Clear();
            DimensionErrorCode error = channel == null ? DimensionErrorCode.noError : channel.CheckFlumeDimensions();
            if (channel == null || error != DimensionErrorCode.noError)
                validationResult.Add(new ErrorMessage("FlowMcertFlumeType", channel == null ? FlowMcertFlumeType.ToString() : error.ToString()));
            valid = validationResult.Count == 0;
            return valid;
        }

        /// <summary>
        /// change the tank dimension by factor (the lengths and heights; slope and notch angle
        /// have no unit)
        /// </summary>
        /// <param name="dFactor"></param>
        public override void ChangeValues(double dFactor)
        {
            flowMcertApproachWidth *= dFactor;
            flowMcertThroatWidth *= dFactor;
            flowMcertHumpHeight *= dFactor;
            flowMcertThroatLength *= dFactor;
            flowMcertCrestWidth *= dFactor;
            flowMcertCrestHeight *= dFactor;
            flowMcertCrestLength *= dFactor;
            FlowMcertMinHeight *= dFactor;
            hTotal *= dFactor;
        }
    }
}
