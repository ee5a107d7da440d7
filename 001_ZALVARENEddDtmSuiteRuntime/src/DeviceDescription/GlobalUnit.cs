namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    /// <summary>
    /// Container for storing the collected HART Global unit
    /// </summary>
    public class GlobalUnit
        {
        /// <summary>
        /// Id and Label start empty rather than null, so the ToUpper lookups in
        /// GlobalUnitCollection work until a setter stores null.
        /// </summary>
        private string id;
        private string label;
        /// <summary>
        /// Both unit codes default to 0, so a lookup for code 0 also matches units whose code was
        /// never set.
        /// </summary>
        private int unitCodeHart;
        private int unitCodePaFf;
        private int countryLimitation;

        /// <summary>
        /// Gets the fieldbus command id of the unit
        /// </summary>
        public string Id
            {
            get { return id; }
            set { id = value; }
            }

        /// <summary>
        /// Gets the pure label text for the unit
        /// </summary>
        public string Label
            {
            get { return label; }
            set { label = value; }
            }

        /// <summary>
        /// Gets the HART unit code as stated in the uid file
        /// </summary>
        public int UnitCodeHart
            {
            get { return unitCodeHart; }
            set { unitCodeHart = value; }
            }

        /// <summary>
        /// Gets the Profibus, Foundation unitcode
        /// </summary>
        public int UnitCodePAFF
            {
            get { return unitCodePaFf; }
            set { unitCodePaFf = value; }
            }

        /// <summary>
        /// Gets the country limitation 
        /// </summary>
        public int CountryLimitation
            {
            get { return countryLimitation; }
            set { countryLimitation = value; }
            }

        /// <summary>
        /// Default constructor
        /// </summary>
        public GlobalUnit()
            {
            id = string.Empty;
            label = string.Empty;
            }
        }
    }
