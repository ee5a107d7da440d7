namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Additional information of a pulse radar echo curve: adjustment, vessel height, level echo
    /// and distance. Block (VVO3): version (1), length (1, counted from just after itself),
    /// MinAdjustment, MaxAdjustment, VesselHeight (floats), LevelEchoId (2), LevelEchoStatus (1),
    /// Distance (float), DistanceStatus (1). AdditionalInformationEchoCurveFmcw reads the FMCW block,
    /// which adds the focus range and AddRange.
    /// </summary>
    public class AdditionalInformationEchoCurvePuls : EchoDataItem
    {
        public float MinAdjustment { get; set; }
        public float MaxAdjustment { get; set; }
        public float VesselHeight { get; set; }
        public ushort LevelEchoId { get; set; }
        public byte LevelEchoStatus { get; set; }
        public float FocusRangeStart { get; set; }
        public float FocusRangeEnd { get; set; }
        public float Distance { get; set; }
        public byte DistanceStatus { get; set; }

        /// <summary>
        /// Factor of the measuring range; 1 where the block holds none.
        /// </summary>
        public float AddRange { get; set; } = 1;

        public AdditionalInformationEchoCurvePuls(CurveTypes curveType) : base(curveType)
        {
        }

        /// <summary>
        /// Needs the 22 fixed bytes, else nothing is read and false is returned.
        /// </summary>
        public override bool Read(byte[] data, ref int idx)
        {
            if (idx + 22 > data.Length)
            {
                return false;
            }

            Version = data[idx++];
            byte length = data[idx++];
            int lengthEnd = idx + length;

            MinAdjustment = ByteArray.BytesToFloatVVO3(data, idx);
            idx += 4;
            MaxAdjustment = ByteArray.BytesToFloatVVO3(data, idx);
            idx += 4;
            VesselHeight = ByteArray.BytesToFloatVVO3(data, idx);
            idx += 4;
            LevelEchoId = ByteArray.BytesToUInt16VVO3(data, idx);
            idx += 2;
            LevelEchoStatus = data[idx++];
            Distance = ByteArray.BytesToFloatVVO3(data, idx);
            idx += 4;
            DistanceStatus = data[idx++];

            idx = lengthEnd;
            return true;
        }
    }
}
