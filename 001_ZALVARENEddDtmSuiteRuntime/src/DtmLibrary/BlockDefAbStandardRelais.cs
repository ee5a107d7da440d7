namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Output block of a standard relay (AbType 1) switching on the value of a measuring point.
    /// </summary>
    public class BlockDefAbStandardRelais : BlockDefAB
    {
        public BlockDefAbStandardRelais(string sourceBlock)
            : base(sourceBlock)
        {
            Add("AbType", "1");
            AddRelais("1");
        }
    }
}
