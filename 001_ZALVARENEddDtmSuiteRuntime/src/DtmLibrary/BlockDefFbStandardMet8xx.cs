namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Function block of a standard measuring point of the MET8xx, with the flow totalizers.
    /// </summary>
    public class BlockDefFbStandardMet8xx : BlockDefFB
    {
        public BlockDefFbStandardMet8xx(string sourceBlock, string tag)
            : base(sourceBlock, tag)
        {
            AddTotalizers();
        }
    }
}
