namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Values of the MET secondary measured value selection (the difference measurement's list).
    /// </summary>
    public enum MeasurementSelection
    {
        Percent,
        LinearisedPercent,
        Diff,
        ScalingSig,
        Temp
    }
}
