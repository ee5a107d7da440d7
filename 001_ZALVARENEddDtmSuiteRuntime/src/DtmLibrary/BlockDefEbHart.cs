namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Input block of a HART sensor input (EB 1 and 2 of a HART channel).
    /// </summary>
    public class BlockDefEbHart : BlockDefEB
    {
        public BlockDefEbHart()
        {
        }
    }
}
