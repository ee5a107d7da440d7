namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Function block of the MET8xx measuring point (block 3) that forms the difference of the
    /// measuring points 1 and 2; FbDifferenceOrder tells their order.
    /// </summary>
    public class BlockDefFbDifferenceMet8xx : BlockDefFB
    {
        public BlockDefFbDifferenceMet8xx(string tag)
            : base("0", tag)
        {
            Add("FbSourceType2", "0");
            Add("FbDifferenceOrder", "0");
            AddTotalizers();
        }
    }
}
