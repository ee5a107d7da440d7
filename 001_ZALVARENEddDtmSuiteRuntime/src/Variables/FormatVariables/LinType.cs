namespace ZALVAREN.EddDtmSuite.Runtime.Variables.FormatVariables
{
    /// <summary>
    /// Linearisation types of a measuring point (FbLinearisationTypeSel) that the functions name.
    /// The flow types (open channels) start at 6, the lowest type the flow linearisation
    /// assistant presets (MetV2Functions.PostEditLinAssistFlowLinType).
    /// </summary>
    public enum LinType
    {
        flow = 6
    }
}
