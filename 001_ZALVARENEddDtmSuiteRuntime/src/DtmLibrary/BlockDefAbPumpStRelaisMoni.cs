namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Output block of a pump control relay with pump monitoring (relay modes 14 to 17, the pump
    /// controls 1 to 4).
    /// </summary>
    public class BlockDefAbPumpStRelaisMoni : BlockDefAB
    {
        public BlockDefAbPumpStRelaisMoni(string sourceBlock, int relaisMode)
            : base(sourceBlock)
        {
            AddRelais(relaisMode.ToString());
            Add("AbPumpMonitoringActive", "0");
            Add("AbPumpMonitoringDevice", "0");
            Add("AbPumpMonitoringTime", "0");
            Add("AbPumpSwitchingForce", "0");
            Add("AbPumpSwitchingForceTime", "0");
            Add("AbPumpWeatherActive", "0");
        }
    }
}
