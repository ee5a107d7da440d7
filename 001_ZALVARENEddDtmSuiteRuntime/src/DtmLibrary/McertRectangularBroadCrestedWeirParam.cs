namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Inputs of the rectangular broad-crested weir (flow channel type 246).
    /// </summary>
    public class McertRectangularBroadCrestedWeirParam
    {
        public double CrestWidth { get; set; }

        public double CrestHeight { get; set; }

        public double CrestLength { get; set; }
    }
}
