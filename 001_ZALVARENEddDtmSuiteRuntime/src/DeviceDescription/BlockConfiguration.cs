using System;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    /// <summary>
    /// Bank block of MET applicaton in STD file
    /// </summary>
    public class BlockConfiguration
        {
        /// <summary>
        /// BlockNo starts at 0 and Name at null.
        /// </summary>
        private int blockNo;
        private string name;
        private ParameterRefCollection items;
        /// <summary>
        /// The field initializer makes a Version attribute missing from the XML read back as "0"
        /// rather than null.
        /// </summary>
        private string version = "0";

        /// <summary>
        /// Gets the block no
        /// </summary>
        [XmlAttribute]
        public int BlockNo
            {
            get { return blockNo; }
            set { blockNo = value; }
            }

        /// <summary>
        /// Gets the block name
        /// </summary>
        [XmlAttribute]
        public string Name
            {
            get { return name; }
            set { name = value; }
            }

        [XmlAttribute]
        public string Version
            {
            get { return version; }
            set { version = value; }
            }


        /// <summary>
        /// Gets the parameter references
        /// </summary>
        [XmlArrayItem(typeof(ParameterRef))]
        public ParameterRefCollection Items
            {
            get
                {
                return items;
                }
            set
                {
                items = value;
                }
            }


        /// <summary>
        /// Default constructor
        /// </summary>
        public BlockConfiguration()
            {
            // Items starts empty rather than null.
            items = new ParameterRefCollection();
            }

        }
    }
