namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Output block of a relay giving pulses (AbType 8, relay modes 12 and 13).
    /// </summary>
    public class BlockDefAbRelaisPulse : BlockDefAB
    {
        public BlockDefAbRelaisPulse(string sourceBlock)
            : base(sourceBlock)
        {
            Add("AbType", "8");
            AddRelais("12");
            Add("AbFlowPulseValUnit", "0");
        }
    }
}
