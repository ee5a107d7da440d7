namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Function block of a measuring point of the C6x controllers.
    /// </summary>
    public class BlockDefFBC6X : BlockDefFB
    {
        public BlockDefFBC6X(string sourceBlock, string tag)
            : base(sourceBlock, tag)
        {
        }
    }
}
