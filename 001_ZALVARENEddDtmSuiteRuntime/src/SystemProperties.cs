/*
 * Returns the current culture's decimal separator, which is "," or "." depending on the locale.
 */
using System.Globalization;

namespace ZALVAREN.EddDtmSuite.Runtime
{
    public class SystemProperties
    {
        public static string NumberDecimalSeparator()
        {
            return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }
    }
}
