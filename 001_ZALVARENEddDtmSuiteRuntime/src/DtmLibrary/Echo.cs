namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// One echo of an echo list. Record (10 bytes, VVO3): Id (2), Distance (float, m),
    /// Amplitude (float, dB). The level echo of a curve is named by its Id.
    /// </summary>
    public class Echo
    {
        public const int RecordLength = 10;

        public ushort Id { get; set; }
        public float Distance { get; set; }
        public float Amplitude { get; set; }

        /// <summary>
        /// Returns false, reading nothing, when fewer than RecordLength bytes remain.
        /// </summary>
        public bool Read(byte[] data, ref int idx)
        {
            if (idx + RecordLength > data.Length)
            {
                return false;
            }
            Id = ByteArray.BytesToUInt16VVO3(data, idx);
            idx += 2;
            Distance = ByteArray.BytesToFloatVVO3(data, idx);
            idx += 4;
            Amplitude = ByteArray.BytesToFloatVVO3(data, idx);
            idx += 4;
            return true;
        }
    }
}
