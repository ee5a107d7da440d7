namespace ZALVAREN.EddDtmSuite.Runtime.Variables.FormatVariables
{
    /// <summary>
    /// State of the SD card (SdCardPlugged): plugged and writable, or not.
    /// </summary>
    public enum SdCardPlugged
    {
        Unusable = 0,
        Usable = 1
    }
}
