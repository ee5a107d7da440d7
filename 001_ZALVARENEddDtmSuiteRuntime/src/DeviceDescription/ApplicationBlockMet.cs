namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    public class ApplicationBlockMet
        {
        private string blockLabel;
        private string blockValue;
        private string blockConflict;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ApplicationBlockMet()
            {
            // All three values are held as text. BlockConflict starts as "0", the others as empty
            // strings.
            blockLabel = "";
            blockValue = "";
            blockConflict = "0";
            }


        /// <summary>
        /// Gets or sets the blockLabel new value. The new value must be set /get using this property method
        /// </summary>
        public string BlockLabel
            {
            get
                {
                return blockLabel;
                }
            set
                {
                blockLabel = value;
                }
            }


        /// <summary>
        /// Gets or sets the blockValue new value. The new value must be set /get using this property method
        /// </summary>
        public string BlockValue
            {
            get
                {
                return blockValue;
                }
            set
                {
                blockValue = value;
                }
            }



        /// <summary>
        /// Gets or sets the blockConflict new value. The new value must be set /get using this property method
        /// </summary>
        public string BlockConflict
            {
            get
                {
                return blockConflict;
                }
            set
                {
                blockConflict = value;
                }
            }


        }
    }
