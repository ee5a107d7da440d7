using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// A static picture laid over a page picture; Name is the picture resource name below
    /// "PagesV2.".
    /// </summary>
    public class OverlayPicture
    {
        private string name;

        public OverlayPicture()
        {
            name = "";
        }

        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
