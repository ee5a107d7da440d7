using System.Globalization;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Firmware version held as the device gives it in FirmwareVersion: a decimal number that
    /// orders the versions, so callers compare Composite with constants such as 3025000. A P3
    /// device packs four parts, a.b.c.d as a*1000000 + b*10000 + c*100 + d (1040001 is 1.4.0.1);
    /// other devices pack three, a.b.c as a*1000000 + b*1000 + c (3025002 is 3.25.2). The
    /// platform only changes how ToString splits the number.
    /// </summary>
    public class DeviceVersionInfo
    {
        private readonly int composite;
        private readonly bool isP3;

        public DeviceVersionInfo(int version, bool isP3)
        {
            this.composite = version;
            this.isP3 = isP3;
        }

        /// <summary>
        /// Reads the number from the variable's text; empty or unreadable text gives 0, as
        /// InstanceVariable.ValueInt does.
        /// </summary>
        public DeviceVersionInfo(string version)
            : this(version, false)
        {
        }

        public DeviceVersionInfo(string version, bool isP3)
            : this(ParseVersion(version), isP3)
        {
        }

        public int Composite
        {
            get
            {
                return composite;
            }
        }

        public override string ToString()
        {
            int major = composite / 1000000;
            int rest = composite % 1000000;
            if (isP3)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}", major, rest / 10000, rest / 100 % 100, rest % 100);
            }
            return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", major, rest / 1000, rest % 1000);
        }

        private static int ParseVersion(string version)
        {
            int value;
            if (version != null && int.TryParse(version.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return 0;
        }
    }
}
