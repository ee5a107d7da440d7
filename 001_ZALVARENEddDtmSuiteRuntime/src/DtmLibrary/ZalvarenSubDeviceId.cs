using System;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Decodes a sub device type id such as "51180" or "1021180". The id is read from the right:
    /// the last three digits are the device type number, the digit before them is the bus, and
    /// the digits before that are the measuring principle ("1" radar, "2" ultrasonic, "3" guided
    /// wave, "5" pressure, "6" capacitive, "7" radiometric, "8" differential pressure, "16" MET,
    /// "100" POINT, "101" SWING, "102" TRAC). A trailing "S" marks an S version. An id that is
    /// not of this form gives the undefined values: no measuring type, BusTypes.undefined and
    /// empty strings.
    /// </summary>
    public class ZalvarenSubDeviceId
    {
        /// <summary>
        /// Bus or interface of the device. The value of the first ten members is the bus digit
        /// of the id; nfc has no digit.
        /// </summary>
        public enum BusTypes
        {
            undefined = 0,
            hart2L1 = 1,
            pb = 2,
            hart4L = 3,
            ff = 4,
            modbus = 5,
            hart2L2 = 6,
            sdi = 7,
            profinet = 8,
            pc = 9,
            nfc = 10
        }

        /// <summary>
        /// Measuring principle. puls and fmcw must stay 0 and 1: P3PulsFlexFunctions tests the
        /// radar devices with (int)MeasType &lt;= 1.
        /// </summary>
        public enum MeasuringTypes
        {
            puls = 0,
            fmcw = 1,
            fmcwV2 = 2,
            son = 3,
            flex = 4,
            cap = 5,
            barRel = 6,
            barAbs = 7,
            barDif = 8,
            proTrac = 9,
            point = 10,
            Met6xx = 11,
            jumo = 12,
            res = 13,
            ch3 = 14,
            ch8 = 15,
            nb = 16
        }

        /// <summary>
        /// Holds a measuring type for callers that declare their variable with this name; it
        /// converts from and to MeasuringTypes.
        /// </summary>
        public sealed class MeasTypes
        {
            private readonly MeasuringTypes value;

            private MeasTypes(MeasuringTypes value)
            {
                this.value = value;
            }

            public static implicit operator MeasTypes(MeasuringTypes value)
            {
                return new MeasTypes(value);
            }

            public static implicit operator MeasuringTypes(MeasTypes measType)
            {
                return measType.value;
            }
        }

        // Value of MeasType for an id whose measuring principle is unknown. It matches no member
        // and no "<= 1" test.
        private const MeasuringTypes NoMeasuringType = (MeasuringTypes)int.MaxValue;

        private readonly MeasuringTypes measType = NoMeasuringType;
        private readonly BusTypes busType = BusTypes.undefined;
        private readonly string deviceTypeNo = "";
        private readonly string familyName = "";
        private readonly string plattform = "";
        private readonly bool sVersion;

        public ZalvarenSubDeviceId(string subDeviceId)
        {
            if (subDeviceId == null)
            {
                throw new ArgumentNullException("subDeviceId");
            }

            string id = subDeviceId.Trim();
            if (id.EndsWith("S", StringComparison.OrdinalIgnoreCase))
            {
                sVersion = true;
                id = id.Substring(0, id.Length - 1);
            }

            // At least one digit of measuring principle, one bus digit and three of type number.
            if (id.Length < 5 || !IsDigits(id))
            {
                sVersion = false;
                return;
            }

            string prefix = id.Substring(0, id.Length - 4);
            int busDigit = id[id.Length - 4] - '0';
            int typeNo = int.Parse(id.Substring(id.Length - 3));

            busType = (BusTypes)busDigit;
            deviceTypeNo = typeNo.ToString(System.Globalization.CultureInfo.InvariantCulture);

            string family = null;
            int generation = 2;
            switch (prefix)
            {
                case "1":
                    if (typeNo == 164 || typeNo == 169)
                    {
                        measType = MeasuringTypes.fmcw;
                        family = "Fmcw";
                    }
                    else if (typeNo == 260)
                    {
                        measType = MeasuringTypes.fmcw;
                        family = "Puls-P4";
                    }
                    else if (typeNo == 110 || typeNo == 111 || typeNo == 120 || typeNo == 121)
                    {
                        measType = MeasuringTypes.fmcwV2;
                        family = "Fmcw-v2";
                    }
                    else if (typeNo == 112 || typeNo == 212)
                    {
                        measType = MeasuringTypes.fmcwV2;
                        family = "Aura";
                    }
                    else if (typeNo == 142)
                    {
                        measType = MeasuringTypes.fmcwV2;
                        family = "Fa-radar";
                    }
                    else
                    {
                        measType = MeasuringTypes.puls;
                        family = "Puls";
                    }
                    generation = typeNo >= 100 ? 3 : 2;
                    break;
                case "2":
                    measType = MeasuringTypes.son;
                    family = "Son";
                    break;
                case "3":
                    measType = MeasuringTypes.flex;
                    family = "Flex";
                    generation = typeNo >= 100 ? 3 : 2;
                    break;
                case "5":
                case "8":
                    // Relative and absolute pressure share the digit 5; the code treats them alike.
                    measType = prefix == "8" ? MeasuringTypes.barDif : MeasuringTypes.barRel;
                    family = prefix == "5" && typeNo >= 110 && typeNo <= 119 ? "Bar1x" : "Bar";
                    generation = (prefix == "5" && typeNo >= 110 && typeNo <= 119) || (typeNo >= 180 && typeNo <= 189) ? 3 : 2;
                    break;
                case "6":
                    measType = MeasuringTypes.cap;
                    family = "Cap";
                    break;
                case "7":
                    measType = MeasuringTypes.proTrac;
                    family = "ProTrac";
                    break;
                case "16":
                    measType = MeasuringTypes.Met6xx;
                    family = "Met";
                    break;
                case "100":
                    measType = MeasuringTypes.point;
                    family = "Point";
                    generation = 3;
                    break;
                case "101":
                    measType = MeasuringTypes.point;
                    family = "Swing";
                    generation = 3;
                    break;
                case "102":
                    measType = MeasuringTypes.proTrac;
                    family = "Trac";
                    generation = 3;
                    break;
            }

            if (family != null)
            {
                familyName = family + "G" + generation;
                plattform = "P" + generation;
            }
        }

        public MeasuringTypes MeasType
        {
            get
            {
                return measType;
            }
        }

        /// <summary>
        /// The last three digits without leading zeros: "51067" gives "67", "51180" gives "180".
        /// </summary>
        public string DeviceTypeNo
        {
            get
            {
                return deviceTypeNo;
            }
        }

        public BusTypes BusType
        {
            get
            {
                return busType;
            }
        }

        /// <summary>
        /// Bus name as shown after the device name and used in data file names; empty for a
        /// device without bus (digit 0).
        /// </summary>
        public string BusTypeName
        {
            get
            {
                switch (busType)
                {
                    case BusTypes.hart2L1:
                    case BusTypes.hart2L2:
                    case BusTypes.hart4L:
                        return "HART";
                    case BusTypes.pb:
                        return "PA";
                    case BusTypes.ff:
                        return "FF";
                    case BusTypes.modbus:
                        return "Modbus";
                    case BusTypes.sdi:
                        return "SDI-12";
                    case BusTypes.profinet:
                        return "Profinet";
                    case BusTypes.pc:
                        return "PC";
                    case BusTypes.nfc:
                        return "NFC";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Family and generation, such as "PulsG3" or "BarG2". Callers drop the last character to
        /// compare families across platforms.
        /// </summary>
        public string FamilyName
        {
            get
            {
                return familyName;
            }
        }

        /// <summary>
        /// "P2" or "P3", the generation of FamilyName.
        /// </summary>
        public string Plattform
        {
            get
            {
                return plattform;
            }
        }

        /// <summary>
        /// The device part of picture names: "PS" in "PgPS_LIN_1x06x_Linear.png".
        /// </summary>
        public string TypePictureNameKey
        {
            get
            {
                switch (measType)
                {
                    case MeasuringTypes.puls:
                    case MeasuringTypes.fmcw:
                    case MeasuringTypes.fmcwV2:
                        return "PS";
                    case MeasuringTypes.son:
                        return "SN";
                    case MeasuringTypes.flex:
                        return "FX";
                    case MeasuringTypes.cap:
                        return "CL";
                    case MeasuringTypes.barRel:
                    case MeasuringTypes.barAbs:
                        return "BR";
                    case MeasuringTypes.barDif:
                        return "DF";
                    case MeasuringTypes.proTrac:
                        return "PRO";
                    case MeasuringTypes.point:
                        return "POINT";
                    case MeasuringTypes.Met6xx:
                        return "MET";
                    default:
                        return "";
                }
            }
        }

        public bool IsHartDevice()
        {
            return busType == BusTypes.hart2L1 || busType == BusTypes.hart2L2 || busType == BusTypes.hart4L;
        }

        public bool IsSVersion()
        {
            return sVersion;
        }

        private static bool IsDigits(string text)
        {
            foreach (char c in text)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }
    }
}
