namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Unit codes of the standard unit table that P3TracLinCurve converts into; plain ints
    /// because UnitConversionTable.ConvertUnit takes int unit codes.
    /// </summary>
    public static class stdUnitTableNumberTypeEnum
    {
        public const int distanceUnit45mm = 45;
        public const int density93KgPerM3 = 93;
        public const int density96KgPerM3 = 96;
    }
}
