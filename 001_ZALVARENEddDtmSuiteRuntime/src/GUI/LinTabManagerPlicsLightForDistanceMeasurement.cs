namespace ZALVAREN.EddDtmSuite.Runtime.GUI
{
    /// <summary>
    /// Lin-table manager of a device that measures the distance from its reference down to the
    /// medium (radar, ultrasonic, guided wave): the vessel bottom lies at MaxDistance from the
    /// reference, so a height h above the bottom is the distance MaxDistance - h.
    /// </summary>
    public class LinTabManagerPlicsLightForDistanceMeasurement : LinTabManagerPlicsLightBase
    {
        private float maxDistance;

        public LinTabManagerPlicsLightForDistanceMeasurement()
        {
        }

        /// <summary>
        /// Distance from the sensor reference to the vessel bottom (the empty distance).
        /// </summary>
        public float MaxDistance
        {
            get { return maxDistance; }
        }

        public void SetMaxDistance(float distance)
        {
            maxDistance = distance;
        }

        /// <summary>
        /// Adjustment distance for 0 % (empty): the larger of the two.
        /// </summary>
        public float AdjDist0
        {
            get { return maxDistance - Level0Height; }
        }

        /// <summary>
        /// Adjustment distance for 100 % (full).
        /// </summary>
        public float AdjDist100
        {
            get { return maxDistance - Level100Height; }
        }
    }
}
