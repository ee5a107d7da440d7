using System.Drawing;

namespace ZALVAREN.EddDtmSuite.Runtime.GUI
{
    /// <summary>
    /// Linearisation of a vessel as the lin-table assistant shows it: the percent table gives the
    /// shape of the vessel (level in percent of the measuring range against the linearised value
    /// in percent), the scaling the values at 0 % and 100 %. The measuring range is the part of
    /// the vessel height outside the two fading-out zones: 0 % lies FadingOutH2 above the vessel
    /// bottom, 100 % lies FadingOutH1 below the top (VesselH). How the device sees these heights,
    /// as distances or as heights above the sensor, is the part of the derived classes.
    /// </summary>
    public abstract class LinTabManagerPlicsLightBase
    {
        private float vesselH;
        private float fadingOutH1;
        private float fadingOutH2;
        private float scale0;
        private float scale100;
        private LinTabPercentTable percentTable;

        protected LinTabManagerPlicsLightBase()
        {
            scale0 = 0;
            scale100 = 100;
            percentTable = new LinTabPercentTable();
        }

        /// <summary>
        /// The manager for the measurement: pressureMeasurement (a sensor at the bottom measuring
        /// the height above it) gives a LinTabManagerPlicsLightForPressureMeasurement with the
        /// sensor at reference, otherwise a LinTabManagerPlicsLightForDistanceMeasurement whose
        /// bottom lies at the distance reference. xp/yp are the table points in percent
        /// (LinTabX/LinTabY or the points of a calculated tank); the table takes them while they
        /// rise and stay within 0..100 % and ends at the first point with X = 100, so the unused
        /// zero points at the end of a 33-point array are left out. height is the vessel height,
        /// scale the scaled value at 100 % (the value at 0 % is 0); fadingOutH1 and fadingOutH2 are
        /// the fading-out zones at the top and at the bottom.
        /// </summary>
        public static LinTabManagerPlicsLightBase GetManagerFromParameters(double[] xp, double[] yp, double reference, double height, double scale, double fadingOutH1, double fadingOutH2, bool pressureMeasurement)
        {
            LinTabManagerPlicsLightBase manager;
            if (pressureMeasurement)
            {
                LinTabManagerPlicsLightForPressureMeasurement pressure = new LinTabManagerPlicsLightForPressureMeasurement();
                pressure.SetSensorPosition((float)reference);
                manager = pressure;
            }
            else
            {
                LinTabManagerPlicsLightForDistanceMeasurement distance = new LinTabManagerPlicsLightForDistanceMeasurement();
                distance.SetMaxDistance((float)reference);
                manager = distance;
            }

            manager.vesselH = (float)height;
            manager.fadingOutH1 = (float)fadingOutH1;
            manager.fadingOutH2 = (float)fadingOutH2;
            manager.scale0 = 0;
            manager.scale100 = (float)scale;
            manager.SetPercentTablePoints(xp, yp);
            return manager;
        }

        /// <summary>
        /// Height of the vessel.
        /// </summary>
        public float VesselH
        {
            get { return vesselH; }
        }

        /// <summary>
        /// Fading-out zone below the vessel top: no level above VesselH - FadingOutH1 is measured.
        /// </summary>
        public float FadingOutH1
        {
            get { return fadingOutH1; }
        }

        /// <summary>
        /// Fading-out zone above the vessel bottom: no level below FadingOutH2 is measured.
        /// </summary>
        public float FadingOutH2
        {
            get { return fadingOutH2; }
        }

        /// <summary>
        /// Height above the vessel bottom for 0 %.
        /// </summary>
        public float Level0Height
        {
            get { return fadingOutH2; }
        }

        /// <summary>
        /// Height above the vessel bottom for 100 %.
        /// </summary>
        public float Level100Height
        {
            get { return vesselH - fadingOutH1; }
        }

        /// <summary>
        /// Scaled value for 0 %.
        /// </summary>
        public float Scale0
        {
            get { return scale0; }
        }

        /// <summary>
        /// Scaled value for 100 %.
        /// </summary>
        public float Scale100
        {
            get { return scale100; }
        }

        public LinTabPercentTable PercentTable
        {
            get { return percentTable; }
        }

        /// <summary>
        /// Scaled value at a height above the vessel bottom, through the percent table.
        /// </summary>
        public double GetScaledValue(float height)
        {
            float h0 = Level0Height;
            float h100 = Level100Height;
            if (h100 == h0)
            {
                return scale0;
            }
            float xPercent = (height - h0) / (h100 - h0) * 100f;
            return scale0 + percentTable.GetYPercent(xPercent) / 100f * (scale100 - scale0);
        }

        private void SetPercentTablePoints(double[] xp, double[] yp)
        {
            percentTable.Pts.Clear();
            if (xp == null || yp == null)
            {
                return;
            }

            int count = xp.Length < yp.Length ? xp.Length : yp.Length;
            for (int i = 0; i < count; i++)
            {
                float x = (float)xp[i];
                float y = (float)yp[i];
                if (x < 0 || x > 100 || y < 0 || y > 100)
                {
                    break;
                }
                if (percentTable.Pts.Count > 0 && x <= percentTable.Pts[percentTable.Pts.Count - 1].X)
                {
                    break;
                }
                percentTable.Pts.Add(new PointF(x, y));
                if (x == 100)
                {
                    break;
                }
            }
        }
    }
}
