namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Input block of the HART sensor of the PLICSMOBILE 2.
    /// </summary>
    public class BlockDefEbHartPMobile2 : BlockDefEB
    {
        public BlockDefEbHartPMobile2()
        {
            // Values 0 and 4 to 7 of the HART sensor each have a selection; 255 leaves the value
            // unused (Plicsmobile2Functions).
            foreach (string no in new string[] { "0", "4", "5", "6", "7" })
                Add("EbValueSel_" + no, "255");
        }
    }
}
