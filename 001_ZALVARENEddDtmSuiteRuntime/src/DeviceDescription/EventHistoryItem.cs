/*
 * Base class of the three event entry kinds; ReadItemFromXmlData picks the subclass from the first
 * letter of an XML element name. Dates are stored as seconds since 1970 and turned into DateTime
 * values on demand, either raw or converted to local time. Subclasses supply their own text and
 * binary parsing and their own Serialize.
 */
using System;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    public abstract partial class EventHistoryItem : IComparable
    {
        public uint EventId { get; set; }
        public uint EventDate { get; set; }
        public uint EventDateDevice { get; set; }
        public uint EventType { get; set; }
        public uint EventState { get; set; }

        /// <summary>
        /// Backing value of ActualTimeDifference; both names read and write the same number.
        /// </summary>
        public uint actualTimeDifference { get; set; }

        /// <summary>
        /// When true, EventDateTimeString shows EventDate as a plain number instead of a date.
        /// </summary>
        public bool InterpreteEventDateAsNumber { get; set; }

        public delegate DateTime ToLocalTimeEvent(DateTime dt);
        /// <summary>
        /// Optional hook for EventDateTimeString; when a handler is attached, its result replaces
        /// the default ToLocalTime conversion.
        /// </summary>
        public event ToLocalTimeEvent SetTimeToLocalTime;

        public string EventDateTimeString
        {
            get
            {
                if (InterpreteEventDateAsNumber)
                {
                    return EventDate.ToString();
                }
                // DateTime.ToLocalTime treats this Unspecified value as UTC, so an EventDate of 0
                // shows as midnight on 1 January 1970 UTC, expressed in local time.
                DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds((double)this.EventDate);
                if (SetTimeToLocalTime != null)
                    dt = SetTimeToLocalTime(dt);
                else
                    dt = dt.ToLocalTime();

                return dt.ToString();
            }
        }

        public DateTime EventDateTime
        {
            get
            {
                return new System.DateTime(1970, 1, 1, 0, 0, 0).AddSeconds((double)this.EventDate);
            }
        }

        /// <summary>
        /// Always converts to local time; neither the hook nor InterpreteEventDateAsNumber applies
        /// here.
        /// </summary>
        public string EventDateTimeDeviceString
        {
            get
            {
                DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds((double)this.EventDateDevice);
                dt = dt.ToLocalTime();
                return dt.ToString();
            }
        }

        public DateTime EventDateTimeDevice
        {
            get
            {
                return new System.DateTime(1970, 1, 1, 0, 0, 0).AddSeconds((double)this.EventDateDevice);
            }
        }

        public DateTime EventDateTimeLocal
        {
            get
            {
                DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds((double)this.EventDate);
                dt = dt.ToLocalTime();
                return dt;
            }
        }

        public uint ActualTimeDifference
        {
            get
            {
                return this.actualTimeDifference;
            }
            set
            {
                this.actualTimeDifference = value;
            }
        }

        public abstract string Serialize();
        public abstract bool Deserialize(string data);
        public abstract bool DeserializeV2(string data);

        public abstract bool ReadFromByteArray(byte[] b, ref int idx, bool interpreteDateAsNumber = false);
        public abstract bool ReadFromByteArrayP2(byte[] b, ref int idx);
        public abstract bool ReadFromByteArrayPlicsMobile2(byte[] b, ref int idx);

        /// <summary>
        /// Each prefix test runs in turn, so a name starting with any other letter returns null.
        /// Only the first letter matters: i003 and i999 both build a status item.
        /// </summary>
        public static EventHistoryItem ReadItemFromXmlData(string itemName, string data, int version)
        {
            EventHistoryItem eh = null;

            if (itemName.StartsWith("i"))
            {
                eh = new EventHistoryStatusItem(data, version);
            }

            if (itemName.StartsWith("k"))
            {
                eh = new EventHistoryParameterItem(data, version);
            }

            if (itemName.StartsWith("s"))
            {
                eh = new EventHistorySecurityItem(data, version);
            }

            return eh;
        }
        /// <summary>
        /// Orders entries by EventDate alone, so sorting mixed items puts them in time order
        /// regardless of kind or id.
        /// </summary>
        public int CompareTo(object obj)
        {
            EventHistoryItem item = obj as EventHistoryItem;
            return this.EventDate.CompareTo(item.EventDate);
        }

        protected EventHistoryItem()
        {
        }
    }
}
