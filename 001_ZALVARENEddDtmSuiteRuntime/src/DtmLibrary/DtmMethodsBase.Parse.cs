using System;
using System.Globalization;
using ZALVAREN.EddDtmSuite.Runtime.Text;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class DtmMethodsBase
    {
        /// <summary>
        /// Text ids of the weekday names, in the bit order of GlobalEnums.Weekday (Sun = 0x01 up to
        /// Sat = 0x40), the same ids the weekday selection lists use.
        /// </summary>
        private static readonly string[] weekdayTextIds =
        {
            "EditorA_sId_200505_071624",
            "EditorA_sId_200505_072059",
            "EditorA_sId_200505_072120",
            "EditorA_sId_200505_072141",
            "EditorA_sId_200505_072210",
            "EditorA_sId_200505_072233",
            "EditorA_sId_200505_072252"
        };

        /// <summary>
        /// Number text as written in data sets and description files: "," and "." are both taken
        /// as the decimal separator, so "2,5" and "2.5" give 2.5 whatever the culture. Leading and
        /// trailing blanks are ignored; an empty text gives 0, a text that is not a number throws
        /// FormatException as double.Parse does.
        /// </summary>
        public static double DoubleParse(string stringNum)
        {
            string text = NormalizeNumber(stringNum);
            return text.Length == 0 ? 0 : double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// As DoubleParse, for float values.
        /// </summary>
        public static float FloatParse(string stringNum)
        {
            string text = NormalizeNumber(stringNum);
            return text.Length == 0 ? 0 : float.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Whole number text ("153", " -2 "); an empty text gives 0, a text that is not a number
        /// throws FormatException. A text with a decimal part ("12.0", "12,7") gives its whole
        /// part, as a cast of the double would.
        /// </summary>
        public static int IntParse(string stringNum)
        {
            long l = LongParse(stringNum);
            return l > int.MaxValue || l < int.MinValue ? 0 : (int)l;
        }

        /// <summary>
        /// As IntParse, for long values (serial numbers).
        /// </summary>
        public static long LongParse(string stringNum)
        {
            string text = NormalizeNumber(stringNum);
            long l;
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
            {
                return l;
            }
            double d = DoubleParse(text);
            if (double.IsNaN(d) || d > long.MaxValue || d < long.MinValue)
            {
                return 0;
            }
            return (long)d;
        }

        private static string NormalizeNumber(string stringNum)
        {
            if (stringNum == null)
            {
                return "";
            }
            return stringNum.Trim().Replace(",", ".");
        }

        /// <summary>
        /// The value rounded to decimalPlaces and written in the current culture, so that
        /// float.Parse/double.Parse of the current culture read it back: 2.345678 with 2 places
        /// gives "2.35" (or "2,35"). A negative count is taken as 0.
        /// </summary>
        public string GetFormatedValue(double value, int decimalPlaces)
        {
            if (decimalPlaces < 0)
            {
                decimalPlaces = 0;
            }
            return value.ToString("F" + decimalPlaces.ToString(CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Name of the weekday of one bit of a weekday mask (GlobalEnums.Weekday: 0x01 Sunday up to
        /// 0x40 Saturday). shortName gives the first two letters of the name. A value that is not
        /// a single weekday bit gives "".
        /// </summary>
        public static string GetWeekdayText(int weekdayBit, bool shortName, TextProvider dictionary)
        {
            int index = -1;
            for (int i = 0; i < weekdayTextIds.Length; i++)
            {
                if (weekdayBit == (1 << i))
                {
                    index = i;
                    break;
                }
            }

            if (index < 0)
            {
                return "";
            }

            string id = weekdayTextIds[index];
            string text = dictionary != null ? dictionary.Text(id) : id;

            // An id without text stays visible as the id itself and is not shortened.
            if (shortName && text != id && text.Length > 2)
            {
                text = text.Substring(0, 2);
            }
            return text;
        }
    }
}
