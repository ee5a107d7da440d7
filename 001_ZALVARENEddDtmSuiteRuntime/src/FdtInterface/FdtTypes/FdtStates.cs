namespace ZALVAREN.EddDtmSuite.Runtime.FdtInterface.FdtTypes
{
    /// <summary>
    /// State of the DTM as the frame application reports it.
    /// </summary>
    public enum FdtStates
    {
        zombie,
        going_online,
        online,
        communication_set,
        going_offline
    }
}
