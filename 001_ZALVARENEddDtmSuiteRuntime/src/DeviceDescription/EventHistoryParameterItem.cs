using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// One entry of the device's parameter change list: the parameter (ParameterIndex and
    /// ParameterSubIndex, as in the event list labels) got the new Value through the interface
    /// EventType names.
    /// Device record (13 bytes + value): EventId (4), date (4), EventType (1), ParameterIndex (2),
    /// ParameterSubIndex (1), value length (1), value bytes as the device sends them.
    /// </summary>
    public class EventHistoryParameterItem : EventHistoryItem
    {
        public const int RecordLength = 13;

        public uint ParameterIndex { get; set; }
        public uint ParameterSubIndex { get; set; }
        public byte[] Value { get; set; } = new byte[0];

        public EventHistoryParameterItem()
        {
        }

        /// <summary>
        /// Item of a saved history: data is the text written by Serialize, version the version of
        /// the file (files of version 2 hold the short form).
        /// </summary>
        public EventHistoryParameterItem(string data, int version)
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

        /// <summary>
        /// The common fields, ParameterIndex, ParameterSubIndex and the value as hex text.
        /// </summary>
        public override string Serialize()
        {
            return SerializeFields(ParameterIndex, ParameterSubIndex) + ";" + ByteArray.BytesToHex(Value);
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
            this.ParameterIndex = FieldValue(fields, 0);
            this.ParameterSubIndex = FieldValue(fields, 1);
            this.Value = fields.Length > 2 ? ByteArray.HexToBytes(fields[2]) : new byte[0];
            return true;
        }

        /// <summary>
        /// Returns false, leaving idx where it was, when the record or its value runs past the
        /// end of b.
        /// </summary>
        private bool Read(byte[] b, ref int idx, bool bigEndian, bool interpreteDateAsNumber)
        {
            if (b == null || idx < 0 || idx + RecordLength > b.Length || idx + RecordLength + b[idx + RecordLength - 1] > b.Length)
            {
                return false;
            }
            ReadHead(b, ref idx, RecordLength, bigEndian, interpreteDateAsNumber);
            this.EventType = ReadNumber(b, ref idx, 1, bigEndian);
            this.ParameterIndex = ReadNumber(b, ref idx, 2, bigEndian);
            this.ParameterSubIndex = ReadNumber(b, ref idx, 1, bigEndian);
            int length = (int)ReadNumber(b, ref idx, 1, bigEndian);
            this.Value = ByteArray.Copy(b, idx, length);
            idx += length;
            return true;
        }
    }
}
