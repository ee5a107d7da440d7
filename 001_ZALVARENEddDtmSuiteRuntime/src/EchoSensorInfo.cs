namespace ZALVAREN.EddDtmSuite.Runtime
{
    /// <summary>
    /// Sensor information held by an echo curve file (EchoFileBase).
    /// </summary>
    public class EchoSensorInfo
    {
    }
}
