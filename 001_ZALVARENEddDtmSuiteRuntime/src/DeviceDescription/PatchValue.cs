namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// One entry of ElementProperty.patches. No code reads an entry, so it carries no data of its
    /// own; it exists so that descriptions with a (possibly empty) patches list load.
    /// </summary>
    public class PatchValue
    {
    }
}
