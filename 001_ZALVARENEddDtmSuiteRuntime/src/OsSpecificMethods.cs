/*
 * Converts DateTime values to and from fractional days counted from 1899-12-30, with both
 * directions truncating to whole milliseconds. For example, 1900-01-01 12:00 gives 2.5, and 2.5
 * gives 216,000,000 ms and so the same time back. The string helpers use the standard "d", "t" and
 * "G" formats of the current culture.
 */
namespace ZALVAREN.EddDtmSuite.Runtime {
    using System;

    public class OsSpecificMethods {
        public static double ToOADate(DateTime t) {
            return (long)t.Subtract(new DateTime(1899,12,30,0,0,0)).TotalMilliseconds / 1000.0 / 60.0 / 60.0 / 24.0;
        }

        public static DateTime FromOADate(double t) {
            var millis = t * 1000.0 * 60.0 * 60.0 * 24.0;
            DateTime date = new DateTime(1899, 12, 30, 0, 0, 0);
            return date.AddMilliseconds((long)millis);
        }

        public static string ToShortDateString(DateTime t) {
            return t.ToString("d");
        }

        public static string ToShortTimeString(DateTime t) {
            return t.ToString("t");
        }

        public static string ToShortDateTimeString(DateTime dateTime) {
            return dateTime.ToString("G");
        }
    }
}
