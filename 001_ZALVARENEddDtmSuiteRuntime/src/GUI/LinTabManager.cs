using System.Collections.Generic;
using System.Drawing;

namespace ZALVAREN.EddDtmSuite.Runtime.GUI
{
    /// <summary>
    /// Linearisation of a vessel for a distance measuring device. The device adjustment gives the
    /// distances at 0 % and 100 % (AdjDist0, AdjDist100), the scaling the values at 0 % and
    /// 100 % (Scale0, Scale100), and the percent table the shape of the vessel in between.
    /// Heights are counted from the vessel bottom, which lies at MaxDistance = SocketH + VesselH
    /// from the sensor.
    /// </summary>
    public class LinTabManager
    {
        private float adjDist0;
        private float adjDist100;
        private float scale0;
        private float scale100;
        private int scalingUnit;
        private int scalingFormat;
        private float socketH;
        private float vesselH;
        private LinTabPercentTable percentTable;
        // Height above the vessel bottom (X) against the scaled value (Y), made by
        // CalculateToScaledTank; it keeps the vessel shape while the adjustment is changed.
        private List<PointF> scaledTank;

        public LinTabManager()
        {
            adjDist0 = 0;
            adjDist100 = 100;
            scale0 = 0;
            scale100 = 100;
            percentTable = new LinTabPercentTable();
            scaledTank = new List<PointF>();
        }

        /// <summary>
        /// Distance for 0 % (empty).
        /// </summary>
        public float AdjDist0
        {
            get { return adjDist0; }
            set { adjDist0 = value; }
        }

        /// <summary>
        /// Distance for 100 % (full).
        /// </summary>
        public float AdjDist100
        {
            get { return adjDist100; }
            set { adjDist100 = value; }
        }

        /// <summary>
        /// Scaled value for 0 %.
        /// </summary>
        public float Scale0
        {
            get { return scale0; }
            set { scale0 = value; }
        }

        /// <summary>
        /// Scaled value for 100 %.
        /// </summary>
        public float Scale100
        {
            get { return scale100; }
            set { scale100 = value; }
        }

        public int ScalingUnit
        {
            get { return scalingUnit; }
            set { scalingUnit = value; }
        }

        public int ScalingFormat
        {
            get { return scalingFormat; }
            set { scalingFormat = value; }
        }

        /// <summary>
        /// Distance from the sensor reference to the vessel top (socket height).
        /// </summary>
        public float SocketH
        {
            get { return socketH; }
            set { socketH = value; }
        }

        /// <summary>
        /// Height of the vessel.
        /// </summary>
        public float VesselH
        {
            get { return vesselH; }
            set { vesselH = value; }
        }

        /// <summary>
        /// Distance from the sensor reference to the vessel bottom.
        /// </summary>
        public float MaxDistance
        {
            get { return socketH + vesselH; }
        }

        /// <summary>
        /// Height above the vessel bottom for 0 %.
        /// </summary>
        public float Adj0Height
        {
            get { return MaxDistance - adjDist0; }
        }

        /// <summary>
        /// Height above the vessel bottom for 100 %.
        /// </summary>
        public float Adj100Height
        {
            get { return MaxDistance - adjDist100; }
        }

        public LinTabPercentTable PercentTable
        {
            get { return percentTable; }
        }

        /// <summary>
        /// Sets point number index of the percent table; an index past the end appends the point.
        /// </summary>
        public void InitPercentTablePoint(float x, float y, int index)
        {
            PointF pt = new PointF(x, y);
            if (index < percentTable.Pts.Count)
            {
                percentTable.Pts[index] = pt;
            }
            else
            {
                percentTable.Pts.Add(pt);
            }
        }

        /// <summary>
        /// Turns the percent table into heights and scaled values with the current adjustment and
        /// scaling. Call it after all values and points are set.
        /// </summary>
        public void CalculateToScaledTank()
        {
            scaledTank.Clear();
            float h0 = Adj0Height;
            float h100 = Adj100Height;
            foreach (PointF pt in percentTable.Pts)
            {
                scaledTank.Add(new PointF(h0 + pt.X / 100f * (h100 - h0), scale0 + pt.Y / 100f * (scale100 - scale0)));
            }
        }

        /// <summary>
        /// Scaled value (volume) at a height above the vessel bottom.
        /// </summary>
        public double GetVolume(float height)
        {
            float h0 = Adj0Height;
            float h100 = Adj100Height;
            if (h100 == h0)
            {
                return scale0;
            }
            float xPercent = (height - h0) / (h100 - h0) * 100f;
            return scale0 + percentTable.GetYPercent(xPercent) / 100f * (scale100 - scale0);
        }

        /// <summary>
        /// Moves the 0 % and 100 % heights to new heights above the vessel bottom and keeps the
        /// vessel shape: the scaling becomes the values at the new heights and the percent table
        /// is recalculated from the scaled tank (CalculateToScaledTank must have run).
        /// </summary>
        public void ChangeHeight(float maxDistance, float newAdj0Height, float newAdj100Height)
        {
            float newScale0 = (float)GetVolume(newAdj0Height);
            float newScale100 = (float)GetVolume(newAdj100Height);

            List<PointF> pts = new List<PointF>();
            pts.Add(new PointF(0f, 0f));
            if (newAdj100Height != newAdj0Height && newScale100 != newScale0)
            {
                foreach (PointF tankPt in scaledTank)
                {
                    if (tankPt.X > newAdj0Height && tankPt.X < newAdj100Height)
                    {
                        pts.Add(new PointF((tankPt.X - newAdj0Height) / (newAdj100Height - newAdj0Height) * 100f,
                                           (tankPt.Y - newScale0) / (newScale100 - newScale0) * 100f));
                    }
                }
            }
            pts.Add(new PointF(100f, 100f));

            adjDist0 = maxDistance - newAdj0Height;
            adjDist100 = maxDistance - newAdj100Height;
            scale0 = newScale0;
            scale100 = newScale100;
            percentTable.Pts.Clear();
            percentTable.Pts.AddRange(pts);
            CalculateToScaledTank();
        }
    }
}
