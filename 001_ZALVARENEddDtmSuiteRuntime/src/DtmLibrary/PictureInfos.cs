/*
 * Serializable holder of a family's overlay picture descriptions: the constructor starts with an
 * empty collection, so Items is non-null until its setter replaces it, and each array element is
 * serialized as PictureInfo.
 */
using System.Xml.Serialization;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Overlay picture descriptions of a family, read from xml/PictureInfos_&lt;family&gt;.xml.
    /// </summary>
    public class PictureInfos
    {
        private PictureInfoCollection items;

        public PictureInfos()
        {
            items = new PictureInfoCollection();
        }

        [XmlArrayItem(typeof(PictureInfo))]
        public PictureInfoCollection Items
        {
            get { return items; }
            set { items = value; }
        }
    }
}
