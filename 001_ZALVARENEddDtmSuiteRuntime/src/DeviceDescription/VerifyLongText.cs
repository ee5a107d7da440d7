using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// Long verification text of a parameter, one entry a language.
    /// </summary>
    public class VerifyLongText : List<Text>
    {
        public VerifyLongText() : base()
        { }
    }
}
