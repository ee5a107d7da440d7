/*
 * Keeps the label sets of every picture in one list that the XML serialiser fills through Items,
 * writing each entry as a PictureLabelInfos element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// The label sets of all pictures, read from xml/PictureLabelInfos.xml.
    /// </summary>
    public class AllPictureLabelInfos
    {
        private List<PictureLabelInfos> items;

        public AllPictureLabelInfos()
        {
            // Starting with an empty list keeps Items non-null when the file has no entries.
            items = new List<PictureLabelInfos>();
        }

        [XmlArrayItem(typeof(PictureLabelInfos))]
        public List<PictureLabelInfos> Items
        {
            get { return items; }
            set { items = value; }
        }
    }
}
