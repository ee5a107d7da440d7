using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    /// <summary>
    /// Represents one parameter reference
    /// </summary>
    public class ParameterRef : INamedItem
        {
        /// <summary>
        /// All three values start null and none is trimmed. In a NamedItemList, a null Name makes
        /// GetItemByName throw.
        /// </summary>
        private string name;
        private string appValue;
        private string dictionaryId;

        /// <summary>
        /// Gets the parameter name
        /// </summary>
        [XmlAttribute]
        public string Name
            {
            get { return name; }
            set { name = value; }
            }

        /// <summary>
        /// Gets the app value
        /// </summary>
        [XmlAttribute]
        public string AppValue
            {
            get { return appValue; }
            set { appValue = value; }
            }

        /// <summary>
        /// Gets the dictionary id
        /// </summary>
        [XmlAttribute]
        public string DictionaryId
            {
            get { return dictionaryId; }
            set { dictionaryId = value; }
            }

        }
    }
