namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Output block of the display (AB 18 of the MET624).
    /// </summary>
    public class BlockDefAbDis : BlockDefAB
    {
        public BlockDefAbDis(string sourceBlock)
            : base(sourceBlock)
        {
        }
    }
}
