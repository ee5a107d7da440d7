using System;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class DtmMethodsBase
    {
        /// <summary>
        /// The built-in flow curve of a linearisation selection: level % (x) against flow % (y),
        /// both in hundredths of a percent (5000 = 50.0 %), one point every 5 % of level from 0/0
        /// to 10000/10000. Flow follows the discharge law of the channel, flow % = 100 *
        /// (level % / 100)^e: e = 1.5 for the Venturi flume (5), 2.0 for the Palmer-Bowlus flume
        /// (6) and 2.5 for the V-notch weir (8).
        /// </summary>
        internal static LtPts[] SpecialLinTable(int linTableValue)
        {
            double exponent;
            switch (linTableValue)
            {
                case 5:
                    exponent = 1.5;
                    break;
                case 6:
                    // Trapezoidal throat, between the rectangular and the triangular law: no single exponent is standard.
                    exponent = 2.0;
                    break;
                case 8:
                    exponent = 2.5;
                    break;
                default:
                    // No curve: one point far below any level in percent, so that no device table matches it (an empty table would match every one).
                    return new LtPts[] { new LtPts { x = int.MinValue, y = int.MinValue } };
            }
            LtPts[] pts = new LtPts[21];
            for (int i = 0; i < pts.Length; i++)
            {
                pts[i].x = i * 500;
                pts[i].y = (int)Math.Round(10000.0 * Math.Pow(i / 20.0, exponent));
            }
            return pts;
        }
    }
}
