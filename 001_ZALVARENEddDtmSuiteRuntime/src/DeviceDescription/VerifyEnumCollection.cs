namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// The enumerations of the verification texts.
    /// </summary>
    public class VerifyEnumCollection : NamedItemList<VerifyEnum>
    {
    }
}
