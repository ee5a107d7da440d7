namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class SwingP4Functions
    {
        /// <summary>
        /// The colours of the light ring are assigned per state (device state, operation state,
        /// switching output) when the signalisation style is 0, the style for which the colour
        /// selections of the states are shown (ColorAdjustment...Visible). Style 2 signals by
        /// frequency ranges instead. A device without light ring has no style variable.
        /// </summary>
        [DtmFunction("Geräte mit Leuchtring: Farbzuordnung für Zustände sichtbar")]
        [UsedVariables("GlobalSignalisationStyle_SignalisationStyle")]
        [UsedFunctions("")]
        public bool ColorAssignmentVisible(DtmMethodArgument arg)
        {
            if (!arg.Variables.Exists("GlobalSignalisationStyle_SignalisationStyle"))
                return false;
            return arg.Variables.GetVariable("GlobalSignalisationStyle_SignalisationStyle").ValueInt == 0;
        }
    }
}
