using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    /// <summary>
    /// Represents one device family
    /// </summary>
    public class DeviceFamily : INamedItem
        {
        /// <summary>
        /// Name starts null and is not trimmed, so surrounding spaces take part in any name
        /// comparison.
        /// </summary>
        private string name;
        private ApplicationCollection applicationList;

        /// <summary>
        /// Gets the family name
        /// </summary>
        [XmlAttribute]
        public string Name
            {
            get { return name; }
            set { name = value; }
            }

        /// <summary>
        /// Gets the application list
        /// </summary>
        public ApplicationCollection ApplicationList
            {
            get
                {
                return applicationList;
                }
            set
                {
                applicationList = value;
                }
            }


        /// <summary>
        /// Default constructor
        /// </summary>
        public DeviceFamily()
            {
            // ApplicationList starts empty rather than null.
            applicationList = new ApplicationCollection();
            }

        }
    }
