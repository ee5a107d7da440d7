namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// One device revision of a device type: from which firmware version on it applies, which
    /// VVO communication revision it speaks, for which sub-device type (empty or "*" for all),
    /// and whether the EDD build uses it. DeviceRevisionCollection (DeviceRevision.cs) searches
    /// these entries.
    /// </summary>
    public class DeviceRevision
    {
        private int revision;
        private int fromFirmwareVersion;
        private int vvoCommunicationRevision;
        private string subDeviceTypeId;
        private bool useForEddBuild;

        [System.Xml.Serialization.XmlAttribute]
        public int Revision
        {
            get { return this.revision; }
            set { this.revision = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int FromFirmwareVersion
        {
            get { return this.fromFirmwareVersion; }
            set { this.fromFirmwareVersion = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int VvoCommunicationRevision
        {
            get { return this.vvoCommunicationRevision; }
            set { this.vvoCommunicationRevision = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string SubDeviceTypeId
        {
            get { return this.subDeviceTypeId; }
            set { this.subDeviceTypeId = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool UseForEddBuild
        {
            get { return this.useForEddBuild; }
            set { this.useForEddBuild = value; }
        }

        /// <summary>
        /// Revision 1 from firmware 0 on, VVO communication revision 1 (the lowest the collection
        /// reports), for every sub-device type, not used for the EDD build.
        /// </summary>
        public DeviceRevision()
        {
            this.revision = 1;
            this.fromFirmwareVersion = 0;
            this.vvoCommunicationRevision = 1;
            this.subDeviceTypeId = string.Empty;
            this.useForEddBuild = false;
        }
    }
}
