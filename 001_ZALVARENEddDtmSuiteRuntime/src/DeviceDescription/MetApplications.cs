using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    /// <summary>
    /// MET applications
    /// </summary>
    public class MetApplications
        {

        /// <summary>
        /// Starts empty. In XML each entry is written as a DeviceFamily element.
        /// </summary>
        private DeviceFamilyCollection items;
        /// <summary>
        /// Gets the parameter items
        /// </summary>
        [XmlArrayItem(typeof(DeviceFamily))]
        public DeviceFamilyCollection Items
            {
            get { return items; }
            set { items = value; }
            }


        /// <summary>
        /// Default constructor
        /// </summary>
        public MetApplications()
            {
            items = new DeviceFamilyCollection();
            }
        }
    }
