namespace ZALVAREN.EddDtmSuite.Runtime.DtmLbHelpers.Attributes
{
    /// <summary>
    /// The values an SC62 output can show. A selection value is the number of the first FB block
    /// of the input plus the menu value; the numbers are those of the same four values in
    /// MetScanPrMethods.PbValueSelectionC62List (texts 11, 9, 3804, 10 at block + 0 to 3).
    /// </summary>
    public enum BlockDefSC62OutputValueSelectorMenu
    {
        Withdrawal = 0,
        DistLevel = 1,
        SensorValue = 2,
        ValueScaled = 3
    }
}
