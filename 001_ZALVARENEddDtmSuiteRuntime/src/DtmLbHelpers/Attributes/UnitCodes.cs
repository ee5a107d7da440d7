namespace ZALVAREN.EddDtmSuite.Runtime.DtmLbHelpers.Attributes
{
    /// <summary>
    /// Unit codes of the function block unit lists. The number in each name is the value, the
    /// HART unit code (HCF common table 2, e.g. 45 m, 44 ft, 57 %); the rest of a name does not
    /// always tell the unit of that code.
    /// </summary>
    public enum UnitCodes
    {
        unit1_pressure_inH2O = 1,
        unit2_pressore_mmH2O = 2,
        unit3_pressure_inHg = 3,
        unit4_temperature_K = 4,
        unit5_temperature_R = 5,
        unit6_temperature_F = 6,
        unit7_Abstand_Unsicherheit = 7,
        unit8_Temperatur__C = 8,
        unit11_Durchfluss = 11,
        unit12_Menge = 12,
        unit15_imperialGallon_per_minute = 15,
        unit16_gallonUSliq_per_minute = 16,
        unit17_liter_per_minute = 17,
        unit19_cubicMeter_per_hour = 19,
        unit22_gallonUSliq_per_second = 22,
        unit24_liter_per_second = 24,
        unit26_imperialGallon_per_second = 26,
        unit28_cubicMeter_per_second_ = 28,
        unit32_kilopascal = 32,
        unit33_bar = 33,
        unit35_torr = 35,
        unit39_mA = 39,
        unit43_Neigungswinkel__ = 43,
        unit44_meter = 44,
        unit45_feet = 45,
        unit47_percent = 47,
        unit48_Linearisiert = 48,
        unit49_percent = 49,
        unit57_Durchfluss_unkompensiert_Einheitenlos = 57,
        unit61_meter_per_second2 = 61,
        unit62_foot_per_second2 = 62,
        unit63_inch_per_second2 = 63,
        unit73_cubicFoot_per_second = 73,
        unit74_cubicFoot_per_minute = 74,
        unit75_cubicFoot_per_hour = 75,
        unit80_gallonUsIQ_per_second = 80,
        unit81_gallonUSIQ_per_minute = 81,
        unit82_gallonUSIQ_per_hour = 82,
        unit106_alpha = 106,
        unit113_Dimensionslos = 113,
        unit130_imperialGallon_per_hour = 130,
        unit131_cubicMeter_per_minut = 131,
        unit136_gallonUSliq_per_hour = 136,
        unit138_liter_per_hour = 138,
        unit153_Durchfluss_weiter_Druckkompensiert = 153,
        unit236_Math_ = 236,
        unit237_Masse = 237,
        unit251_Number = 251
    }
}
