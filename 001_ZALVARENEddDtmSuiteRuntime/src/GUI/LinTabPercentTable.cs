using System.Collections.Generic;
using System.Drawing;

namespace ZALVAREN.EddDtmSuite.Runtime.GUI
{
    /// <summary>
    /// Linearisation table in percent: each point maps a level in percent of the adjustment range
    /// (X) to a linearised value in percent of the scaling range (Y). Points are kept in the
    /// order they were set.
    /// </summary>
    public class LinTabPercentTable
    {
        private List<PointF> pts;

        public LinTabPercentTable()
        {
            pts = new List<PointF>();
        }

        /// <summary>
        /// The table points, X and Y in percent.
        /// </summary>
        public List<PointF> Pts
        {
            get { return pts; }
        }

        /// <summary>
        /// Linearised percent for a level percent, interpolated linearly between the neighbouring
        /// points. Below the first or above the last point the end segment is extended. A table
        /// with fewer than two points is the straight line Y = X.
        /// </summary>
        public float GetYPercent(float xPercent)
        {
            if (pts.Count < 2)
            {
                return xPercent;
            }
            int i = 1;
            while (i < pts.Count - 1 && xPercent > pts[i].X)
            {
                i++;
            }
            PointF p0 = pts[i - 1];
            PointF p1 = pts[i];
            if (p1.X == p0.X)
            {
                return p1.Y;
            }
            return p0.Y + (xPercent - p0.X) * (p1.Y - p0.Y) / (p1.X - p0.X);
        }
    }
}
