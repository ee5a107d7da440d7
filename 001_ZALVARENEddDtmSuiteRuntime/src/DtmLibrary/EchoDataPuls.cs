namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Echo list of a pulse radar curve: a version byte, a one-byte echo count, then the echoes
    /// (EchoDataFmcw reads the FMCW list with a two-byte count).
    /// </summary>
    public class EchoDataPuls : EchoDataItem
    {
        public ushort EchoCount { get; set; }
        public Echo[] Items { get; set; } = new Echo[0];

        public EchoDataPuls(CurveTypes curveType) : base(curveType)
        {
        }

        public override bool Read(byte[] data, ref int idx)
        {
            Version = data[idx++];
            EchoCount = data[idx++];
            Items = new Echo[EchoCount];

            for (int c = 0; c < Items.Length; c++)
            {
                Echo echo = new Echo();
                if (!echo.Read(data, ref idx))
                {
                    return false;
                }
                Items[c] = echo;
            }

            return true;
        }
    }
}
