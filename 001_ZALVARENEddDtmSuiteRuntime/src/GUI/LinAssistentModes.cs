namespace ZALVAREN.EddDtmSuite.Runtime.GUI
{
    /// <summary>
    /// Mode of the linearisation assistant (LinAssistentMode): which part of the vessel the
    /// fading-out ranges H1 and H2 describe. Only in mode high are H1 and H2 entered by the user;
    /// in the other modes they follow from the adjustment heights.
    /// </summary>
    public enum LinAssistentModes
    {
        high,
        low,
        konus
    }
}
