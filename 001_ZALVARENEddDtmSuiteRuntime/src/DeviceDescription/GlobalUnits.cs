using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    /// <summary>
    /// Container to store the collected HART Global units
    /// </summary>
    public class GlobalUnits
        {
        /// <summary>
        /// Starts as an empty collection. The setter accepts any value, including null.
        /// </summary>
        private GlobalUnitCollection items;

        /// <summary>
        /// Gets the items
        /// </summary>
        public GlobalUnitCollection Items
            {
            get { return items; }
            set { items = value; }
            }

        /// <summary>
        /// Default constructor
        /// </summary>
        public GlobalUnits()
            {
            items = new GlobalUnitCollection();
            }
        }
    }
