using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// Device status table of a family, read from xml/DeviceErrorCodes_&lt;family&gt;.xml.
    /// </summary>
    public class DeviceErrorCodes
    {
        private DeviceErrorCodeCollection items;

        [XmlArrayItem(typeof(DeviceErrorCode))]
        public DeviceErrorCodeCollection Items
        {
            get { return items; }
            set { items = value; }
        }

        public DeviceErrorCodes()
        {
            items = new DeviceErrorCodeCollection();
        }
    }
}
