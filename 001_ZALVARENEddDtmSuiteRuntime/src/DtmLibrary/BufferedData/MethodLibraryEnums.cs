namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.BufferedData
{
    /// <summary>
    /// Values of device variables that the method library compares with.
    /// </summary>
    public class MethodLibraryEnums
    {
        /// <summary>
        /// Application types of a guided-wave level device on liquids (ApplicationTypeLiquids).
        /// 2 and 3 are the interface applications (P3PulsFlexFunctions.IsInterfaceApp).
        /// </summary>
        public enum Level2ApplicationType
        {
            BuildUp = 2,
            VeryFine = 3
        }

        /// <summary>
        /// Whether an overlapped gas phase is present (OverlappedGasPhase).
        /// </summary>
        public enum Level2OverlappedGasPhase
        {
            No = 0
        }
    }
}
