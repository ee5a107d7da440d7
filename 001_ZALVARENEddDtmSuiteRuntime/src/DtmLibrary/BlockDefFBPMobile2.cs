namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Function block of the PLICSMOBILE 2 measuring point (block 16, fed by its integrated sensor).
    /// </summary>
    public class BlockDefFBPMobile2 : BlockDefFB
    {
        public BlockDefFBPMobile2(string sourceBlock, string tag)
            : base(sourceBlock, tag)
        {
        }
    }
}
