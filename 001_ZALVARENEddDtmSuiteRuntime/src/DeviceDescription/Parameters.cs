using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// Parameter definitions of a device description (DtmDeviceTypeInfo.ParameterDef, the
    /// parameterList handed to properties and device functions).
    /// </summary>
    public class Parameters
    {
        /// <summary>
        /// Starts empty. In XML each entry is written as a Parameter element.
        /// </summary>
        private ParameterCollection items;
        /// <summary>
        /// Gets the parameter items
        /// </summary>
        [XmlArrayItem(typeof(Parameter))]
        public ParameterCollection Items
        {
            get { return items; }
            set { items = value; }
        }

        public Parameters()
        {
            items = new ParameterCollection();
        }
    }
}
