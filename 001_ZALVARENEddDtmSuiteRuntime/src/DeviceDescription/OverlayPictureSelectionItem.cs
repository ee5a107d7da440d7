using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// One choice of an OverlayPictureSelection: a static picture (Name) or a picture generator,
    /// with the labels it adds.
    /// </summary>
    public class OverlayPictureSelectionItem
    {
        private string id;
        private string name;
        private string pictureGenerator;
        private List<PictureLabelInfo> pictureLabelItems;

        public OverlayPictureSelectionItem()
        {
            id = "";
            name = "";
            pictureGenerator = "";
        }

        [XmlAttribute]
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlAttribute]
        public string PictureGenerator
        {
            get { return pictureGenerator; }
            set { pictureGenerator = value; }
        }

        /// <summary>
        /// Null when the item adds no labels.
        /// </summary>
        [XmlArrayItem(typeof(PictureLabelInfo))]
        public List<PictureLabelInfo> PictureLabelItems
        {
            get { return pictureLabelItems; }
            set { pictureLabelItems = value; }
        }
    }
}
