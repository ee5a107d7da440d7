namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// One index of a vvo transaction request. The subclasses say where its value comes from: a
    /// constant (VvoIndexConst), a variable of the data set (VvoIndexRef) or the addressed array
    /// element (VvoIndexEnum).
    /// </summary>
    public class VvoIndex
    {
    }
}
