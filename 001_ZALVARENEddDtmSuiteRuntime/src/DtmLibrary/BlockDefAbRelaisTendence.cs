namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Output block of a relay switching on the tendency of a value (AbType 13, relay modes 5 and
    /// 6).
    /// </summary>
    public class BlockDefAbRelaisTendence : BlockDefAB
    {
        public BlockDefAbRelaisTendence(string sourceBlock)
            : base(sourceBlock)
        {
            Add("AbType", "13");
            AddRelais("5");
        }
    }
}
