using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// Name of a verification group, one entry a language.
    /// </summary>
    public class VerifyGroupName : List<Text>
    {
        public VerifyGroupName() : base()
        { }
    }
}
