using System.IO;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// Clock data handed to the UI's real-time clock page: the offset of the device clock from
    /// the PC clock in seconds (positive when the device is ahead), the device's time format and
    /// its weekday.
    /// </summary>
    public class RealTimeClock
    {
        private double actualTimeDifference;
        private int timeFormat;
        private int weekDay;

        [XmlAttribute]
        public double ActualTimeDifference
        {
            get { return this.actualTimeDifference; }
            set { this.actualTimeDifference = value; }
        }

        [XmlAttribute]
        public int TimeFormat
        {
            get { return this.timeFormat; }
            set { this.timeFormat = value; }
        }

        [XmlAttribute]
        public int WeekDay
        {
            get { return this.weekDay; }
            set { this.weekDay = value; }
        }

        /// <summary>
        /// No offset, time format 0 and weekday 0.
        /// </summary>
        public RealTimeClock()
        {
            this.actualTimeDifference = 0;
            this.timeFormat = 0;
            this.weekDay = 0;
        }

        /// <summary>
        /// The XML form of this object, as DtmContext.Serialize writes its own.
        /// </summary>
        public string Serialize()
        {
            XmlSerializer s = new XmlSerializer(typeof(RealTimeClock));
            StringWriter w = new StringWriter();
            s.Serialize(w, this);
            return w.ToString();
        }
    }
}
