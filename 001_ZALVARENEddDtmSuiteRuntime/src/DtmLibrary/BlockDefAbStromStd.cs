namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Output block of a standard current output (AbType 10, current modes 33 to 36).
    /// </summary>
    public class BlockDefAbStromStd : BlockDefAB
    {
        public BlockDefAbStromStd(string sourceBlock)
            : base(sourceBlock)
        {
            Add("AbType", "10");
            AddCurrent("33");
        }
    }
}
