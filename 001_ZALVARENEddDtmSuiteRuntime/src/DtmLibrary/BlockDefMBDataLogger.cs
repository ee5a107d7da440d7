namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Message block of the data logger: it writes files (MbFileType) by a power scheme
    /// (MbPowerScheme).
    /// </summary>
    public class BlockDefMBDataLogger : BlockDefMB
    {
        public BlockDefMBDataLogger()
            : base(0, 0)
        {
            Add("MbFileType", "0");
            Add("MbPowerScheme", "0");
        }
    }
}
