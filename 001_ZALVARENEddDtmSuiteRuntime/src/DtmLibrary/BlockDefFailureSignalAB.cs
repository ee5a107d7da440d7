namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Output block of the fault signal relay (relay mode 0).
    /// </summary>
    public class BlockDefFailureSignalAB : BlockDefAB
    {
        public BlockDefFailureSignalAB()
            : base("0")
        {
            AddRelais("0");
        }
    }
}
