namespace ZALVAREN.EddDtmSuite.Runtime.GUI
{
    /// <summary>
    /// Lin-table manager of a device that measures the height of the medium above its sensor
    /// (pressure): the sensor sits SensorPosition above the vessel bottom, so a height h above the
    /// bottom is the height h - SensorPosition above the sensor.
    /// </summary>
    public class LinTabManagerPlicsLightForPressureMeasurement : LinTabManagerPlicsLightBase
    {
        private float sensorPosition;

        public LinTabManagerPlicsLightForPressureMeasurement()
        {
        }

        /// <summary>
        /// Height of the sensor above the vessel bottom.
        /// </summary>
        public float SensorPosition
        {
            get { return sensorPosition; }
        }

        public void SetSensorPosition(float height)
        {
            sensorPosition = height;
        }

        /// <summary>
        /// Adjustment height above the sensor for 0 % (empty).
        /// </summary>
        public float AdjHeight0
        {
            get { return Level0Height - sensorPosition; }
        }

        /// <summary>
        /// Adjustment height above the sensor for 100 % (full).
        /// </summary>
        public float AdjHeight100
        {
            get { return Level100Height - sensorPosition; }
        }
    }
}
