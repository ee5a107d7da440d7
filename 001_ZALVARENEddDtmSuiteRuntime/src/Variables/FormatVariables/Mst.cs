namespace ZALVAREN.EddDtmSuite.Runtime.Variables.FormatVariables
{
    /// <summary>
    /// The measuring points (Messstellen) of a MET; the value is the FB block number.
    /// </summary>
    public enum Mst
    {
        Mst2 = 2,
        Mst3 = 3
    }
}
