namespace ZALVAREN.EddDtmSuite.Runtime
{
    /// <summary>
    /// File information held by an echo curve file (EchoFileBase).
    /// </summary>
    public class EchoFileInfo
    {
    }
}
