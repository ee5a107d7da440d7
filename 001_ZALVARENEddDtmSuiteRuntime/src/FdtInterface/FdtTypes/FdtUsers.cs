namespace ZALVAREN.EddDtmSuite.Runtime.FdtInterface.FdtTypes
{
    /// <summary>
    /// User role that the frame application has logged in.
    /// </summary>
    public enum FdtUsers
    {
        Observer
    }
}
