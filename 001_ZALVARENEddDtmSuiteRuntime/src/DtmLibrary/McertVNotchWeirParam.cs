namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Input of the thin-plate V-notch weir (flow channel type 244): the notch angle in degrees.
    /// </summary>
    public class McertVNotchWeirParam
    {
        public double NotchAngle { get; set; }
    }
}
