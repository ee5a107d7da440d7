using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    /// <summary>
    /// Represents one MET-Application
    /// </summary>
    public class MetApplication
        {
        /// <summary>
        /// The three lists start as empty instances. AppName and AppNameTextId start null, and
        /// AppNo and AppId start at 0.
        /// </summary>
        private int appNo;
        private int appId;
        private string appName;
        private string appNameTextId;
        private EbList ebList;
        private FbList fbList;
        private AbList abList;

        /// <summary>
        /// Gets the app no
        /// </summary>
        [XmlAttribute]
        public int AppNo
            {
            // AppNo together with AppId is the key for ApplicationCollection.GetItemByApp. Nothing
            // here keeps that pair unique, so the first entry with a given pair hides any later
            // ones.
            get { return appNo; }
            set { appNo = value; }
            }

        /// <summary>
        /// Gets the app id
        /// </summary>
        [XmlAttribute]
        public int AppId
            {
            get { return appId; }
            set { appId = value; }
            }

        /// <summary>
        /// Gets the app name
        /// </summary>
        [XmlAttribute]
        public string AppName
            {
            get { return appName; }
            set { appName = value; }
            }


        /// <summary>
        /// Gets the text id of the app name
        /// </summary>
        [XmlAttribute]
        public string AppNameTextId
            {
            get { return appNameTextId; }
            set { appNameTextId = value; }
            }


        /// <summary>
        /// Gets the ebList
        /// </summary>
        public EbList EbList
            {
            get
                {
                return ebList;
                }
            set
                {
                ebList = value;
                }
            }


        /// <summary>
        /// Gets the fbList
        /// </summary>
        public FbList FbList
            {
            get
                {
                return fbList;
                }
            set
                {
                fbList = value;
                }
            }


        /// <summary>
        /// Gets the abList
        /// </summary>
        public AbList AbList
            {
            get
                {
                return abList;
                }
            set
                {
                abList = value;
                }
            }


        /// <summary>
        /// Default constructor
        /// </summary>
        public MetApplication()
            {
            ebList = new EbList();
            fbList = new FbList();
            abList = new AbList();
            }

        }
    }
