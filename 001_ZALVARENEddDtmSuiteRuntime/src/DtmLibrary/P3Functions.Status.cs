using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Status texts of measured values and corrections of the parameter event list.
    /// </summary>
    public partial class P3Functions
    {
        /// <summary>
        /// Text of a measured value status for the documentation: status 0 is "OK" (as in
        /// GetStatusId), any other status number the text of its device error code
        /// (GetStatusText), or the number itself when the error codes have no text for it. A
        /// status that is not a number is returned as it is.
        /// </summary>
        [DtmFunction("Text für den Status eines Messwertes")]
        [UsedVariables("")]
        [UsedFunctions("GetStatusText")]
        public virtual string GetMvalStatusText(DtmMethodArgument arg, string status)
        {
            int statusNo;
            if (!int.TryParse(status, out statusNo))
            {
                return status;
            }
            if (statusNo == 0)
            {
                return "OK";
            }
            string text = GetStatusText(arg, statusNo);
            return string.IsNullOrEmpty(text) ? statusNo.ToString() : text;
        }

        /// <summary>
        /// Hook for device classes whose parameter event list needs values corrected after reading
        /// (EventHistory.EvalParameter calls it for every P3 family). The P3 base keeps the values
        /// as the device reported them.
        /// </summary>
        [DtmFunction("Korrekturen der Parameterwerte in der Ereignisliste")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual void EventListParameterValueCorrections(DtmMethodArgument arg, EventHistory events, Transactions transactions)
        {
        }
    }
}
