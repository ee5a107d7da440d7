using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// The labels of one picture, named after the picture (generator id) they belong to.
    /// </summary>
    public class PictureLabelInfos
    {
        private string name;
        private List<PictureLabelInfo> items;

        public PictureLabelInfos()
        {
            name = "";
            items = new List<PictureLabelInfo>();
        }

        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlArrayItem(typeof(PictureLabelInfo))]
        public List<PictureLabelInfo> Items
        {
            get { return items; }
            set { items = value; }
        }
    }
}
