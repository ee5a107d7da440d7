using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// A text drawn over a page picture: its text id and its position in the picture.
    /// </summary>
    public class PictureLabelInfo
    {
        private string labelId;
        private int x;
        private int y;

        public PictureLabelInfo()
        {
            labelId = "";
        }

        [XmlAttribute]
        public string LabelId
        {
            get { return labelId; }
            set { labelId = value; }
        }

        [XmlAttribute]
        public int X
        {
            get { return x; }
            set { x = value; }
        }

        [XmlAttribute]
        public int Y
        {
            get { return y; }
            set { y = value; }
        }
    }
}
