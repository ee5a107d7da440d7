namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Output block of a current output giving pulses (AbType 3, current modes 12 and 13).
    /// </summary>
    public class BlockDefAbStromPulse : BlockDefAB
    {
        public BlockDefAbStromPulse(string sourceBlock)
            : base(sourceBlock)
        {
            Add("AbType", "3");
            AddCurrent("12");
            Add("AbFlowPulseValUnit", "0");
        }
    }
}
