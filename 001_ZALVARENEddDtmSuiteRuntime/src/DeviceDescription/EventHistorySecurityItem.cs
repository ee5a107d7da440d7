namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// One entry of the device's security event list: an access event (EventType, e.g. a login or
    /// a changed PIN) with its result (EventState) and the interface it came through (Source).
    /// Device record (12 bytes): EventId (4), date (4), EventType (2), EventState (1), Source (1).
    /// </summary>
    public class EventHistorySecurityItem : EventHistoryItem
    {
        public const int RecordLength = 12;

        public uint Source { get; set; }

        public EventHistorySecurityItem()
        {
        }

        /// <summary>
        /// Item of a saved history: data is the text written by Serialize, version the version of
        /// the file (files of version 2 hold the short form).
        /// </summary>
        public EventHistorySecurityItem(string data, int version)
        {
            if (version == 2)
            {
                DeserializeV2(data);
            }
            else
            {
                Deserialize(data);
            }
        }

        public override string Serialize()
        {
            return SerializeFields(Source);
        }

        public override bool Deserialize(string data)
        {
            return SetFields(DeserializeFields(data, false));
        }

        public override bool DeserializeV2(string data)
        {
            return SetFields(DeserializeFields(data, true));
        }

        /// <summary>
        /// Record with numbers least significant byte first (VVO2), as the list header.
        /// </summary>
        public override bool ReadFromByteArray(byte[] b, ref int idx, bool interpreteDateAsNumber = false)
        {
            return Read(b, ref idx, false, interpreteDateAsNumber);
        }

        /// <summary>
        /// The same record with numbers most significant byte first (VVO3).
        /// </summary>
        public override bool ReadFromByteArrayP2(byte[] b, ref int idx)
        {
            return Read(b, ref idx, true, false);
        }

        /// <summary>
        /// The VVO2 record of a device without a real time clock: the date is a plain number.
        /// </summary>
        public override bool ReadFromByteArrayPlicsMobile2(byte[] b, ref int idx)
        {
            return Read(b, ref idx, false, true);
        }

        private bool SetFields(string[] fields)
        {
            if (fields == null)
            {
                return false;
            }
            this.Source = FieldValue(fields, 0);
            return true;
        }

        private bool Read(byte[] b, ref int idx, bool bigEndian, bool interpreteDateAsNumber)
        {
            if (!ReadHead(b, ref idx, RecordLength, bigEndian, interpreteDateAsNumber))
            {
                return false;
            }
            this.EventType = ReadNumber(b, ref idx, 2, bigEndian);
            this.EventState = ReadNumber(b, ref idx, 1, bigEndian);
            this.Source = ReadNumber(b, ref idx, 1, bigEndian);
            return true;
        }
    }
}
