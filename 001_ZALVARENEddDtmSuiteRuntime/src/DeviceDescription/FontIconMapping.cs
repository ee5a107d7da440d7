using System;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription {
    /// <summary>
    /// Defines mapping of icon to string.
    /// </summary>
    [Serializable]
    public class FontIconMapping {
        
        /// <summary>
        /// Base name of the TrueType Font file, both .ttf and .ver.
        /// </summary>
        public string FontFileName {
            get { return ttf_Name; }
            set {ttf_Name = value; }
        }

        /// <summary>
        /// Defaults to an empty string, not null.
        /// </summary>
        private string ttf_Name = "";

        /// <summary>
        /// Mapping Array
        /// </summary>
        public MapValueCollection Items {
            get { return items; }
            set { items = value; }
        }
        private MapValueCollection items;


        /// <summary>
        /// Items is created here so it is not null after construction; the public setter can still
        /// set it to null.
        /// </summary>
        public FontIconMapping() {
            
            Items = new MapValueCollection();
        }
    }
}
