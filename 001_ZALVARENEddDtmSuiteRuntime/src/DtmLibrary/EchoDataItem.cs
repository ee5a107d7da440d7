namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// One block of an echo curve data record read from the device (the echo list or the
    /// additional information of a curve). Each block starts with its own version byte.
    /// </summary>
    public abstract class EchoDataItem
    {
        /// <summary>
        /// The curve a block belongs to: the measured echo curve or the stored comparison echo
        /// curve (the variables EchoData and ComparisonEchoData).
        /// </summary>
        public enum CurveTypes
        {
            EchoCurve,
            ComparisonEchoCurve
        }

        public CurveTypes CurveType { get; set; }
        public byte Version { get; set; }

        protected EchoDataItem(CurveTypes curveType)
        {
            this.CurveType = curveType;
        }

        /// <summary>
        /// Reads the block at idx and moves idx past it.
        /// </summary>
        public abstract bool Read(byte[] data, ref int idx);
    }
}
