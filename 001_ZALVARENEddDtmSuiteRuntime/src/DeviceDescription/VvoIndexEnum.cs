using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// An index given by the array element that a VvoArrayTransaction addresses, shifted by Offset.
    /// </summary>
    public class VvoIndexEnum : VvoIndex
    {
        /// <summary>
        /// itemNo: the element number is sent as an index of its own. none: nothing is sent; the
        /// Offset still shifts the element number of an itemNo index.
        /// </summary>
        public enum IndexEnumType
        {
            itemNo,
            none
        }

        private IndexEnumType indexType;
        private int offset;

        public VvoIndexEnum()
        {
            indexType = IndexEnumType.itemNo;
            offset = 0;
        }

        [XmlAttribute]
        public IndexEnumType IndexType
        {
            get { return indexType; }
            set { indexType = value; }
        }

        /// <summary>
        /// Added to the element number, e.g. 1 when the device counts its items from 1.
        /// </summary>
        [XmlAttribute]
        public int Offset
        {
            get { return offset; }
            set { offset = value; }
        }
    }
}
