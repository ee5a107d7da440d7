namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Device functions of the pressure transmitters of the Bar1x family (sub device types 5x110
    /// to 5x119, family Bar1xG3). They behave as the other P3 pressure devices; only the
    /// variants differ: with or without display, and two-wire or three-wire with switching
    /// outputs.
    /// </summary>
    public class P3Bar1xFunctions : P3BarFunctions
    {
        public P3Bar1xFunctions()
        {
        }

        /// <summary>
        /// A device with a display carries the display configuration whose picture selection the
        /// display page shows.
        /// </summary>
        [DtmFunction("Bar1x: Gerät mit Display")]
        [UsedVariables("DisplayConfig_PictureSelection")]
        [UsedFunctions("")]
        public bool DisplayVisible(DtmMethodArgument arg)
        {
            return arg.Variables.Exists("DisplayConfig_PictureSelection");
        }

        /// <summary>
        /// The three-wire version is the one with switching outputs: its description carries the
        /// mode of switching output 1.
        /// </summary>
        [DtmFunction("Bar1x: Dreileiter-Ausführung mit Schaltausgang")]
        [UsedVariables("VDMAOutputMode1_mode")]
        [UsedFunctions("")]
        public bool IsThreeWireVersion(DtmMethodArgument arg)
        {
            return arg.Variables.Exists("VDMAOutputMode1_mode");
        }
    }
}
