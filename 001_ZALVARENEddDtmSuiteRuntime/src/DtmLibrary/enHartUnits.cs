namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// HART unit codes (HCF common table 2) of the distance and pressure units.
    /// </summary>
    public enum enHartUnits
    {
        U_PRESS_INH2O = 1,
        U_PRESS_INHG = 2,
        U_PRESS_FTH2O = 3,
        U_PRESS_MMH2O = 4,
        U_PRESS_MMHG = 5,
        U_PRESS_PSI = 6,
        U_PRESS_BAR = 7,
        U_PRESS_MBAR = 8,
        U_PRESS_PA = 11,
        U_PRESS_KPA = 12,
        U_PRESS_TORR = 13,
        U_DIST_FT = 44,
        U_DIST_M = 45,
        U_DIST_IN = 47,
        U_DIST_CM = 48,
        U_DIST_MM = 49,
        U_PRESS_MPA = 237
    }
}
