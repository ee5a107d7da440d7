namespace ZALVAREN.EddDtmSuite.Runtime.VariableData
{
    /// <summary>
    /// Values shared by the dtm method libraries.
    /// </summary>
    public class DtmMethods
    {
        /// <summary>
        /// Record mode of the device trend (measured value memory). 0 means no mode is set; the two
        /// single modes are bits, so both together is their sum.
        /// </summary>
        public enum trendRecordMode
        {
            sampleTime = 1,
            conditionBased = 2,
            both = 3
        }
    }
}
