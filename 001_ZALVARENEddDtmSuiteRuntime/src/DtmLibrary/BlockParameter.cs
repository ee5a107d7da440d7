namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// One parameter of a block definition: the parameter name of the device description, the
    /// device types that have it ("*" for all, else a list of the last three characters of the
    /// sub device types) and the value a newly created block gives it.
    /// </summary>
    public class BlockParameter
    {
        private string name;
        private string deviceTypes;
        private string defaultValue;

        public BlockParameter(string name, string deviceTypes, string defaultValue)
        {
            this.name = name;
            this.deviceTypes = deviceTypes;
            this.defaultValue = defaultValue;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string DeviceTypes
        {
            get { return deviceTypes; }
            set { deviceTypes = value; }
        }

        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }
    }
}
