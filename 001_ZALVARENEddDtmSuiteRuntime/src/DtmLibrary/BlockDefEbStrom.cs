namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Input block of a 4-20 mA current input (EB 16 and 17, the inputs of the device itself).
    /// </summary>
    public class BlockDefEbStrom : BlockDefEB
    {
        public BlockDefEbStrom()
        {
        }
    }
}
