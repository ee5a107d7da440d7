namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// HART unit codes the unit lists name by name; NONE is HART code 251, "none".
    /// </summary>
    public enum Units
    {
        NONE = 251
    }
}
