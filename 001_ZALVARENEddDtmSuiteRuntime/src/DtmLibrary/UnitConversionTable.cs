using System;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// The one table of engineering units: for each unit its HART code (HCF common table 2), its
    /// Profibus PA / Foundation Fieldbus code, its symbol and how it converts to the SI base of its
    /// quantity (SI = value * factor + offset). UnitList reads its texts and code mappings from here.
    /// The static members take a code of either table: HART codes are below 256 and PB/FF codes
    /// from 1000 on, so the two never meet in this table.
    /// </summary>
    public static class UnitConversionTable
    {
        /// <summary>
        /// What a unit measures. Units convert only within one quantity; pressure and length also
        /// convert into each other where a density is given (hydrostatic head).
        /// </summary>
        internal enum Quantity
        {
            None,
            Length,
            Pressure,
            Temperature,
            Volume,
            VolumeFlow,
            Velocity,
            Mass,
            MassFlow,
            Density,
            Time,
            Current,
            Voltage,
            Percent
        }

        /// <summary>
        /// One row of the table. Hart or Fieldbus is -1 where the unit has no code in that table.
        /// </summary>
        internal class Entry
        {
            public readonly int Hart;
            public readonly int Fieldbus;
            public readonly string Text;
            public readonly Quantity Kind;
            public readonly double Factor;
            public readonly double Offset;

            public Entry(int hart, int fieldbus, string text, Quantity kind, double factor, double offset)
            {
                Hart = hart;
                Fieldbus = fieldbus;
                Text = text;
                Kind = kind;
                Factor = factor;
                Offset = offset;
            }
        }

        /// <summary>Standard gravity in m/s².</summary>
        const double Gravity = 9.80665;

        const double Inch = 0.0254, Foot = 0.3048, Yard = 0.9144;
        const double UsGal = 0.003785411784, ImpGal = 0.00454609, Ft3 = Foot * Foot * Foot, In3 = Inch * Inch * Inch;
        const double Barrel = 42 * UsGal, BarrelLiq = 31.5 * UsGal, Bushel = 0.03523907016688;
        const double Pound = 0.45359237, Ounce = Pound / 16, ShortTon = 2000 * Pound, LongTon = 2240 * Pound;
        const double Min = 60, Hour = 3600, Day = 86400;
        // Density of water in kg/m³ at 20 °C (68 °F), 4 °C and 60 °F, for the water column units.
        const double Water68F = 998.2071, Water4C = 999.972, Water60F = 999.012;

        static Entry E(int hart, int fieldbus, string text, Quantity kind, double factor = 1, double offset = 0)
        {
            return new Entry(hart, fieldbus, text, kind, factor, offset);
        }

        /// <summary>
        /// Where several rows share a HART code, the first one gives that code's PB/FF code and
        /// text; the later ones are the PB/FF variants that map back to the same HART code.
        /// </summary>
        static readonly Entry[] entries =
        {
            // length, m
            E(45, 1010, "m", Quantity.Length),
            E(49, 1013, "mm", Quantity.Length, 0.001),
            E(48, 1012, "cm", Quantity.Length, 0.01),
            E(44, 1018, "ft", Quantity.Length, Foot),
            E(47, 1019, "in", Quantity.Length, Inch),
            E(-1, 1020, "yd", Quantity.Length, Yard),
            // pressure, Pa
            E(1, 1146, "inH2O", Quantity.Pressure, Water68F * Gravity * Inch),
            E(1, 1148, "inH2O (68 °F)", Quantity.Pressure, Water68F * Gravity * Inch),
            E(2, 1155, "inHg", Quantity.Pressure, 3386.389),
            E(2, 1156, "inHg (0 °C)", Quantity.Pressure, 3386.389),
            E(3, 1152, "ftH2O", Quantity.Pressure, Water68F * Gravity * Foot),
            E(3, 1154, "ftH2O (68 °F)", Quantity.Pressure, Water68F * Gravity * Foot),
            E(4, 1149, "mmH2O", Quantity.Pressure, Water68F * Gravity * 0.001),
            E(4, 1151, "mmH2O (68 °F)", Quantity.Pressure, Water68F * Gravity * 0.001),
            E(5, 1157, "mmHg", Quantity.Pressure, 133.322387415),
            E(5, 1158, "mmHg (0 °C)", Quantity.Pressure, 133.322387415),
            E(6, 1141, "psi", Quantity.Pressure, 6894.757293168),
            E(7, 1137, "bar", Quantity.Pressure, 1e5),
            E(8, 1138, "mbar", Quantity.Pressure, 100),
            E(9, 1144, "g/cm²", Quantity.Pressure, 98.0665),
            E(10, 1145, "kg/cm²", Quantity.Pressure, 98066.5),
            E(11, 1130, "Pa", Quantity.Pressure),
            E(12, 1133, "kPa", Quantity.Pressure, 1000),
            E(13, 1139, "Torr", Quantity.Pressure, 101325.0 / 760),
            E(14, 1140, "atm", Quantity.Pressure, 101325),
            E(145, -1, "inH2O (60 °F)", Quantity.Pressure, Water60F * Gravity * Inch),
            E(237, 1132, "MPa", Quantity.Pressure, 1e6),
            E(238, 1147, "inH2O (4 °C)", Quantity.Pressure, Water4C * Gravity * Inch),
            E(239, 1150, "mmH2O (4 °C)", Quantity.Pressure, Water4C * Gravity * 0.001),
            E(-1, 1136, "hPa", Quantity.Pressure, 100),
            // temperature, K
            E(32, 1001, "°C", Quantity.Temperature, 1, 273.15),
            E(33, 1002, "°F", Quantity.Temperature, 5.0 / 9, 273.15 - 32 * 5.0 / 9),
            E(34, 1003, "°R", Quantity.Temperature, 5.0 / 9),
            E(35, 1000, "K", Quantity.Temperature),
            // volume, m³
            E(40, 1048, "gal", Quantity.Volume, UsGal),
            E(41, 1038, "l", Quantity.Volume, 0.001),
            E(42, 1049, "ImpGal", Quantity.Volume, ImpGal),
            E(43, 1034, "m³", Quantity.Volume),
            E(46, 1051, "barrel", Quantity.Volume, Barrel),
            E(110, 1050, "bushel", Quantity.Volume, Bushel),
            E(111, 1044, "yd³", Quantity.Volume, Yard * Yard * Yard),
            E(112, 1043, "ft³", Quantity.Volume, Ft3),
            E(113, 1042, "in³", Quantity.Volume, In3),
            E(124, 1052, "barrel liq.", Quantity.Volume, BarrelLiq),
            E(236, 1041, "hl", Quantity.Volume, 0.1),
            E(-1, 1035, "dm³", Quantity.Volume, 0.001),
            E(-1, 1036, "cm³", Quantity.Volume, 1e-6),
            E(-1, 1037, "mm³", Quantity.Volume, 1e-9),
            // volume flow, m³/s
            E(15, 1357, "ft³/min", Quantity.VolumeFlow, Ft3 / Min),
            E(16, 1363, "gal/min", Quantity.VolumeFlow, UsGal / Min),
            E(17, 1352, "l/min", Quantity.VolumeFlow, 0.001 / Min),
            E(18, 1368, "ImpGal/min", Quantity.VolumeFlow, ImpGal / Min),
            E(19, 1349, "m³/h", Quantity.VolumeFlow, 1 / Hour),
            E(22, 1362, "gal/s", Quantity.VolumeFlow, UsGal),
            E(23, 1366, "Mgal/d", Quantity.VolumeFlow, 1e6 * UsGal / Day),
            E(24, 1351, "l/s", Quantity.VolumeFlow, 0.001),
            E(25, 1355, "Ml/d", Quantity.VolumeFlow, 1000 / Day),
            E(26, 1356, "ft³/s", Quantity.VolumeFlow, Ft3),
            E(27, 1359, "ft³/d", Quantity.VolumeFlow, Ft3 / Day),
            E(28, 1347, "m³/s", Quantity.VolumeFlow),
            E(29, 1350, "m³/d", Quantity.VolumeFlow, 1 / Day),
            E(30, 1369, "ImpGal/h", Quantity.VolumeFlow, ImpGal / Hour),
            E(31, 1370, "ImpGal/d", Quantity.VolumeFlow, ImpGal / Day),
            E(130, 1358, "ft³/h", Quantity.VolumeFlow, Ft3 / Hour),
            E(131, 1348, "m³/min", Quantity.VolumeFlow, 1 / Min),
            E(132, 1371, "barrel/s", Quantity.VolumeFlow, Barrel),
            E(133, 1372, "barrel/min", Quantity.VolumeFlow, Barrel / Min),
            E(134, 1373, "barrel/h", Quantity.VolumeFlow, Barrel / Hour),
            E(135, 1374, "barrel/d", Quantity.VolumeFlow, Barrel / Day),
            E(136, 1364, "gal/h", Quantity.VolumeFlow, UsGal / Hour),
            E(137, 1367, "ImpGal/s", Quantity.VolumeFlow, ImpGal),
            E(138, 1353, "l/h", Quantity.VolumeFlow, 0.001 / Hour),
            E(235, 1365, "gal/d", Quantity.VolumeFlow, UsGal / Day),
            E(-1, 1354, "l/d", Quantity.VolumeFlow, 0.001 / Day),
            // velocity, m/s
            E(20, 1067, "ft/s", Quantity.Velocity, Foot),
            E(21, 1061, "m/s", Quantity.Velocity),
            E(114, 1066, "in/s", Quantity.Velocity, Inch),
            E(115, 1069, "in/min", Quantity.Velocity, Inch / Min),
            E(116, 1070, "ft/min", Quantity.Velocity, Foot / Min),
            E(120, 1063, "m/h", Quantity.Velocity, 1 / Hour),
            // mass, kg
            E(60, 1089, "g", Quantity.Mass, 0.001),
            E(61, 1088, "kg", Quantity.Mass),
            E(62, 1092, "t", Quantity.Mass, 1000),
            E(63, 1094, "lb", Quantity.Mass, Pound),
            E(64, 1095, "STon", Quantity.Mass, ShortTon),
            E(65, 1096, "LTon", Quantity.Mass, LongTon),
            E(125, 1093, "oz", Quantity.Mass, Ounce),
            // mass flow, kg/s
            E(70, 1318, "g/s", Quantity.MassFlow, 0.001),
            E(71, 1319, "g/min", Quantity.MassFlow, 0.001 / Min),
            E(72, 1320, "g/h", Quantity.MassFlow, 0.001 / Hour),
            E(-1, 1321, "g/d", Quantity.MassFlow, 0.001 / Day),
            E(73, 1322, "kg/s", Quantity.MassFlow),
            E(74, 1323, "kg/min", Quantity.MassFlow, 1 / Min),
            E(75, 1324, "kg/h", Quantity.MassFlow, 1 / Hour),
            E(76, 1325, "kg/d", Quantity.MassFlow, 1 / Day),
            E(77, 1326, "t/min", Quantity.MassFlow, 1000 / Min),
            E(78, 1327, "t/h", Quantity.MassFlow, 1000 / Hour),
            E(79, 1328, "t/d", Quantity.MassFlow, 1000 / Day),
            E(80, 1329, "lb/s", Quantity.MassFlow, Pound),
            E(81, 1330, "lb/min", Quantity.MassFlow, Pound / Min),
            E(82, 1331, "lb/h", Quantity.MassFlow, Pound / Hour),
            E(83, 1332, "lb/d", Quantity.MassFlow, Pound / Day),
            E(84, 1333, "STon/min", Quantity.MassFlow, ShortTon / Min),
            E(85, 1334, "STon/h", Quantity.MassFlow, ShortTon / Hour),
            E(86, 1335, "STon/d", Quantity.MassFlow, ShortTon / Day),
            E(87, 1336, "LTon/h", Quantity.MassFlow, LongTon / Hour),
            E(88, 1337, "LTon/d", Quantity.MassFlow, LongTon / Day),
            // density, kg/m³
            E(91, 1100, "g/cm³", Quantity.Density, 1000),
            E(92, 1097, "kg/m³", Quantity.Density),
            E(93, 1108, "lb/gal", Quantity.Density, Pound / UsGal),
            E(94, 1107, "lb/ft³", Quantity.Density, Pound / Ft3),
            E(95, 1104, "g/ml", Quantity.Density, 1000),
            E(96, 1103, "kg/l", Quantity.Density, 1000),
            E(97, 1105, "g/l", Quantity.Density),
            E(98, 1106, "lb/in³", Quantity.Density, Pound / In3),
            E(99, 1109, "STon/yd³", Quantity.Density, ShortTon / (Yard * Yard * Yard)),
            E(-1, 1099, "kg/dm³", Quantity.Density, 1000),
            // time, s
            E(50, 1058, "min", Quantity.Time, Min),
            E(51, 1054, "s", Quantity.Time),
            E(52, 1059, "h", Quantity.Time, Hour),
            E(53, 1060, "d", Quantity.Time, Day),
            // electrical, A and V
            E(39, 1211, "mA", Quantity.Current, 0.001),
            E(36, 1243, "mV", Quantity.Voltage, 0.001),
            E(58, 1240, "V", Quantity.Voltage),
            E(57, 1342, "%", Quantity.Percent),
            // units that convert into nothing else
            E(37, 1281, "Ω", Quantity.None),
            E(38, 1077, "Hz", Quantity.None),
            E(59, -1, "pH", Quantity.None),
            E(90, 1114, "SGU", Quantity.None),
            E(100, 1110, "°Twad", Quantity.None),
            E(101, -1, "°Brix", Quantity.None),
            E(102, 1111, "°Bé hv", Quantity.None),
            E(103, 1112, "°Bé lt", Quantity.None),
            E(104, 1113, "°API", Quantity.None),
            E(105, -1, "% sol/wt", Quantity.None),
            E(106, -1, "% sol/vol", Quantity.None),
            E(107, -1, "°Balling", Quantity.None),
            E(108, -1, "proof/vol", Quantity.None),
            E(109, -1, "proof/mass", Quantity.None),
            E(139, -1, "ppm", Quantity.None),
            E(143, -1, "°", Quantity.None),
            E(153, -1, "pF", Quantity.None),
            E(251, 1997, "none", Quantity.None),
            E(252, 1998, "unknown", Quantity.None),
            E(253, 1999, "special", Quantity.None),
        };

        /// <summary>
        /// The row of a unit code of the given table (HART when fieldbus is false); null where
        /// the table has no such code.
        /// </summary>
        internal static Entry Find(int code, bool fieldbus)
        {
            if (code < 0)
            {
                return null;
            }
            return Array.Find(entries, e => (fieldbus ? e.Fieldbus : e.Hart) == code);
        }

        /// <summary>
        /// The row of a unit text of the given table; null where there is none.
        /// </summary>
        internal static Entry FindText(string text, bool fieldbus)
        {
            return Array.Find(entries, e => e.Text == text && (fieldbus ? e.Fieldbus : e.Hart) >= 0);
        }

        static Entry Find(int code)
        {
            return Find(code, false) ?? Find(code, true);
        }

        /// <summary>
        /// True for a pressure unit, given as HART or PB/FF code.
        /// </summary>
        public static bool IsPressureUnit(int unitCode)
        {
            Entry e = Find(unitCode);
            return e != null && e.Kind == Quantity.Pressure;
        }

        /// <summary>
        /// Converts value from one unit into another, both given as HART or PB/FF codes. Pressure
        /// and length convert into each other through the hydrostatic head when density (in
        /// kg/l) is given and above 0. The value comes back unchanged where a code is unknown or
        /// the two units measure different quantities.
        /// </summary>
        public static double ConvertUnit(double value, int fromUnit, int toUnit, double? density = null)
        {
            Entry from = Find(fromUnit);
            Entry to = Find(toUnit);
            if (from == null || to == null || from == to || from.Kind == Quantity.None)
            {
                return value;
            }

            double si = value * from.Factor + from.Offset;
            if (from.Kind != to.Kind)
            {
                // p = rho * g * h, with rho in kg/m³
                double rhoG = (density ?? 0) * 1000 * Gravity;
                if (rhoG > 0 && from.Kind == Quantity.Pressure && to.Kind == Quantity.Length)
                {
                    si /= rhoG;
                }
                else if (rhoG > 0 && from.Kind == Quantity.Length && to.Kind == Quantity.Pressure)
                {
                    si *= rhoG;
                }
                else
                {
                    return value;
                }
            }
            return (si - to.Offset) / to.Factor;
        }
    }
}
