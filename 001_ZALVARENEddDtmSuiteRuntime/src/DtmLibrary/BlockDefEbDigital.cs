namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Input block of a digital input (EB 11 to 14).
    /// </summary>
    public class BlockDefEbDigital : BlockDefEB
    {
        public BlockDefEbDigital()
        {
        }
    }
}
