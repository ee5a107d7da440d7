namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Function block of a standard measuring point (MET624).
    /// </summary>
    public class BlockDefFbStandard : BlockDefFB
    {
        public BlockDefFbStandard(string sourceBlock, string tag)
            : base(sourceBlock, tag)
        {
        }
    }
}
