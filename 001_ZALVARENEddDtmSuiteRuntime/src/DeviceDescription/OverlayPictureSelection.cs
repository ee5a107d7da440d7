using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// An overlay chosen at run time: Function is called and the item whose ID equals its result
    /// is laid over the picture.
    /// </summary>
    public class OverlayPictureSelection : OverlayPicture
    {
        private string function;
        private List<OverlayPictureSelectionItem> items;

        public OverlayPictureSelection()
        {
            function = "";
            items = new List<OverlayPictureSelectionItem>();
        }

        [XmlAttribute]
        public string Function
        {
            get { return function; }
            set { function = value; }
        }

        [XmlArrayItem(typeof(OverlayPictureSelectionItem))]
        public List<OverlayPictureSelectionItem> Items
        {
            get { return items; }
            set { items = value; }
        }
    }
}
