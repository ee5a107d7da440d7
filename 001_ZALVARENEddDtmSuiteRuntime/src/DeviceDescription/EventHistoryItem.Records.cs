using System.Collections.Generic;
using System.Globalization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// Record reading and text form shared by the status, parameter and security items.
    /// A device record starts with the event id and the device date (4 bytes each). The text form
    /// written by Serialize is "EventId;EventDate;EventDateDevice;EventType;EventState;
    /// ActualTimeDifference" followed by the fields of the item class, all invariant numbers.
    /// Files of version 2 hold the shorter form "EventId;EventDate;EventType;EventState" followed
    /// by the same item fields.
    /// </summary>
    public abstract partial class EventHistoryItem
    {
        /// <summary>
        /// Unsigned number of len bytes (1, 2 or 4), most significant byte first when bigEndian
        /// (VVO3), else least significant first (VVO2). idx moves past the number.
        /// </summary>
        protected static uint ReadNumber(byte[] b, ref int idx, int len, bool bigEndian)
        {
            uint value = 0;
            for (int i = 0; i < len; i++)
            {
                value |= (uint)b[idx + i] << (8 * (bigEndian ? len - 1 - i : i));
            }
            idx += len;
            return value;
        }

        /// <summary>
        /// Checks that recordLength bytes remain and reads the event id and the device date. The
        /// device date is kept in EventDateDevice; EventDate adds ActualTimeDifference (the offset
        /// of the device clock, negative values wrap as uint) unless the date is a plain number
        /// such as operating hours.
        /// </summary>
        protected bool ReadHead(byte[] b, ref int idx, int recordLength, bool bigEndian, bool interpreteDateAsNumber)
        {
            if (b == null || idx < 0 || idx + recordLength > b.Length)
            {
                return false;
            }
            this.EventId = ReadNumber(b, ref idx, 4, bigEndian);
            this.EventDateDevice = ReadNumber(b, ref idx, 4, bigEndian);
            this.InterpreteEventDateAsNumber = interpreteDateAsNumber;
            this.EventDate = interpreteDateAsNumber ? this.EventDateDevice : unchecked(this.EventDateDevice + this.ActualTimeDifference);
            return true;
        }

        protected string SerializeFields(params uint[] itemFields)
        {
            List<uint> fields = new List<uint> { EventId, EventDate, EventDateDevice, EventType, EventState, ActualTimeDifference };
            fields.AddRange(itemFields);
            List<string> texts = fields.ConvertAll(f => f.ToString(CultureInfo.InvariantCulture));
            return string.Join(";", texts);
        }

        /// <summary>
        /// Reads the common fields of the text form (v2: the version 2 form) and returns the
        /// fields of the item class that follow them as text, or null when the common fields are
        /// missing or not numbers.
        /// </summary>
        protected string[] DeserializeFields(string data, bool v2)
        {
            if (data == null)
            {
                return null;
            }
            string[] texts = data.Split(';');
            int headCount = v2 ? 4 : 6;
            if (texts.Length < headCount)
            {
                return null;
            }
            uint[] head = new uint[headCount];
            for (int i = 0; i < headCount; i++)
            {
                if (!uint.TryParse(texts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out head[i]))
                {
                    return null;
                }
            }
            this.EventId = head[0];
            this.EventDate = head[1];
            this.EventDateDevice = v2 ? head[1] : head[2];
            this.EventType = v2 ? head[2] : head[3];
            this.EventState = v2 ? head[3] : head[4];
            this.ActualTimeDifference = v2 ? 0 : head[5];
            string[] rest = new string[texts.Length - headCount];
            System.Array.Copy(texts, headCount, rest, 0, rest.Length);
            return rest;
        }

        protected static uint FieldValue(string[] fields, int index)
        {
            uint value;
            if (index < fields.Length && uint.TryParse(fields[index], NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return 0;
        }
    }
}
