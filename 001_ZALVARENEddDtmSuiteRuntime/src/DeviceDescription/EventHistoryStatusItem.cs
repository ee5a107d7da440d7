namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// One entry of the device's status event list: a status (EventType, the status or error
    /// number) that came or went (EventState).
    /// Device record (11 bytes): EventId (4), date (4), EventType (2), EventState (1).
    /// </summary>
    public class EventHistoryStatusItem : EventHistoryItem
    {
        public const int RecordLength = 11;

        public EventHistoryStatusItem()
        {
        }

        /// <summary>
        /// Item of a saved history: data is the text written by Serialize, version the version of
        /// the file (files of version 2 hold the short form).
        /// </summary>
        public EventHistoryStatusItem(string data, int version)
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
            return SerializeFields();
        }

        public override bool Deserialize(string data)
        {
            return DeserializeFields(data, false) != null;
        }

        public override bool DeserializeV2(string data)
        {
            return DeserializeFields(data, true) != null;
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

        private bool Read(byte[] b, ref int idx, bool bigEndian, bool interpreteDateAsNumber)
        {
            if (!ReadHead(b, ref idx, RecordLength, bigEndian, interpreteDateAsNumber))
            {
                return false;
            }
            this.EventType = ReadNumber(b, ref idx, 2, bigEndian);
            this.EventState = ReadNumber(b, ref idx, 1, bigEndian);
            return true;
        }
    }
}
