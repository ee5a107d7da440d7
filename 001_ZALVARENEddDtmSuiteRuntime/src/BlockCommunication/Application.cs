namespace ZALVAREN.EddDtmSuite.Runtime.BlockCommunication
{
    /// <summary>
    /// Active application of a pressure transmitter (ApplicationConfigPressure_ActiveApplication).
    /// The values are those of the device variable; the adjustment pictures of the P3 pressure
    /// family use the same numbers (5 is flow, see P3BarFunctions.IsFlowApplication).
    /// </summary>
    public enum Application
    {
        Pressure = 0,
        DiffPressure = 1,
        Level = 2,
        Density = 3,
        Interface = 4,
        DensityCompHeight = 6,
        // The MET measuring point application "Universell" (MetV2Functions.EbRangeEnabled).
        Universal
    }
}
