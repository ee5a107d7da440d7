using System;



namespace ZALVAREN.EddDtmSuite.Runtime.Tank
{
    /// <summary>
    /// Flow channel definition that only holds its parameters. The calculation, validation and
    /// scaling overrides do nothing, so ChangeValues leaves every width, height and length
    /// unscaled.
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

        }

        /// <summary>
        /// Calculates this instance.
        /// </summary>
        /// <returns><c>true</c> if this instance calculate; otherwise, <c>false</c>.</returns>
        public override bool Calculate()
        {
            // Always reports success without building a table, so any linearization points keep
            // whatever values they already had.
            return true;
        }


        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns><c>true</c> if this instance validate; otherwise, <c>false</c>.</returns>
        public override bool Validate()
        {
            // Always returns true, so any parameter values are accepted, including negative ones
            // and zero.
            return true;
        }

        /// <summary>
        /// change the tank dimension by factor
        /// </summary>
        /// <param name="dFactor"></param>
        public override void ChangeValues(double dFactor)
        {
            
        }
    }
}
