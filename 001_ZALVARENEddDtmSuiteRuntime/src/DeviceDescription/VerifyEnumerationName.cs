using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// Name of one enumeration entry in the verification texts, one entry a language.
    /// </summary>
    public class VerifyEnumerationName : List<Text>
    {
        public VerifyEnumerationName() : base()
        { }
    }
}
