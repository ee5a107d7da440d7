using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// An index with a fixed value.
    /// </summary>
    public class VvoIndexConst : VvoIndex
    {
        private int indexValue;

        public VvoIndexConst()
        {
            indexValue = 0;
        }

        [XmlAttribute]
        public int IndexValue
        {
            get { return indexValue; }
            set { indexValue = value; }
        }

        /// <summary>
        /// The request carries each index as one byte, so only the low byte of IndexValue is sent.
        /// </summary>
        public byte GetData()
        {
            return (byte)(indexValue & 0xff);
        }
    }
}
