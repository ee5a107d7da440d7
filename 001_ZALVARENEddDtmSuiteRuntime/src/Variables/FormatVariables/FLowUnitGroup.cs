namespace ZALVAREN.EddDtmSuite.Runtime.Variables.FormatVariables
{
    /// <summary>
    /// Scaling unit groups of a measuring point (FbScalingUnitGroupSel) that the functions name.
    /// rate is group 5, the flow rates (MetScanPrMethods.SkalierungsMehListe), the only group a
    /// totalizer counts.
    /// </summary>
    public enum FLowUnitGroup
    {
        rate = 5
    }
}
