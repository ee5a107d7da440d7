using System;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// One entry of a family's device status table (DeviceErrorCodes_&lt;family&gt;.xml): the status
    /// number, its NAMUR category, the text id shown for it and the bit of the VVO status bytes
    /// that reports it.
    /// </summary>
    public class DeviceErrorCode : IComparable<DeviceErrorCode>
    {
        /// <summary>
        /// NAMUR NE 107 categories, numbered as the device reports its NAMUR state (1 C, 2 M, 3 S,
        /// 4 F); 0 is no category.
        /// </summary>
        public enum enErrorCategories
        {
            None = 0,
            FunctionCheck = 1,
            MaintenanceRequired = 2,
            OutOfSpecification = 3,
            Failure = 4
        }

        private enErrorCategories category;
        private int errorCode;
        private string labelId;
        private string description;
        private string busSpecificBitMapping_VVO;

        public DeviceErrorCode()
        {
            category = enErrorCategories.None;
            labelId = "";
            description = "";
            busSpecificBitMapping_VVO = "";
        }

        public DeviceErrorCode(enErrorCategories category, int errorCode, string labelId, string description) : this()
        {
            this.category = category;
            this.errorCode = errorCode;
            this.labelId = labelId;
            this.description = description;
        }

        [XmlAttribute]
        public enErrorCategories Category
        {
            get { return category; }
            set { category = value; }
        }

        [XmlAttribute]
        public int ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        /// <summary>
        /// Text id of the status text, looked up through the TextProvider.
        /// </summary>
        [XmlAttribute]
        public string LabelId
        {
            get { return labelId; }
            set { labelId = value; }
        }

        /// <summary>
        /// Plain text shown where no text id is given.
        /// </summary>
        [XmlAttribute]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Position of the status bit in the VVO status bytes as "byteIndex_bitIndex", e.g. "0_3"
        /// for bit 3 of the first byte.
        /// </summary>
        [XmlAttribute]
        public string BusSpecificBitMapping_VVO
        {
            get { return busSpecificBitMapping_VVO; }
            set { busSpecificBitMapping_VVO = value; }
        }

        /// <summary>
        /// Category of a NAMUR state number; a number outside 0..4 gives None.
        /// </summary>
        public static enErrorCategories GetDeviceErrorCode(int namurState)
        {
            if (Enum.IsDefined(typeof(enErrorCategories), namurState))
            {
                return (enErrorCategories)namurState;
            }
            return enErrorCategories.None;
        }

        /// <summary>
        /// Status lists are ordered by status number.
        /// </summary>
        public int CompareTo(DeviceErrorCode other)
        {
            if (other == null)
            {
                return 1;
            }
            return errorCode.CompareTo(other.errorCode);
        }
    }
}
