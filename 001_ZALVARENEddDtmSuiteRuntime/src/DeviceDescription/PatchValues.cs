using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// Patch list of an ElementProperty (its patches field); the XML serialiser writes each entry as
    /// a PatchValue element.
    /// </summary>
    public class PatchValues : List<PatchValue>
    {
    }
}
