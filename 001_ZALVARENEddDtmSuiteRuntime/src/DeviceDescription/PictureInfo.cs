/*
 * Serializable data of one overlay picture: an ID attribute, labels with their positions, and
 * overlays that are either fixed pictures or chosen at run time. The constructor starts the ID
 * empty and both lists empty.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// Overlays and labels of one overlay picture generator ("PictureOverlay_&lt;ID&gt;").
    /// </summary>
    public class PictureInfo
    {
        private string id;
        private List<PictureLabelInfo> pictureLabelItems;
        private List<OverlayPicture> pictureOverlayItems;

        public PictureInfo()
        {
            id = "";
            pictureLabelItems = new List<PictureLabelInfo>();
            pictureOverlayItems = new List<OverlayPicture>();
        }

        [XmlAttribute]
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        [XmlArrayItem(typeof(PictureLabelInfo))]
        public List<PictureLabelInfo> PictureLabelItems
        {
            get { return pictureLabelItems; }
            set { pictureLabelItems = value; }
        }

        /// <summary>
        /// Both item types are listed so the serializer writes and reads OverlayPictureSelection
        /// entries as their own elements in this list, next to plain OverlayPicture entries.
        /// </summary>
        [XmlArrayItem(typeof(OverlayPicture))]
        [XmlArrayItem(typeof(OverlayPictureSelection))]
        public List<OverlayPicture> PictureOverlayItems
        {
            get { return pictureOverlayItems; }
            set { pictureOverlayItems = value; }
        }
    }
}
