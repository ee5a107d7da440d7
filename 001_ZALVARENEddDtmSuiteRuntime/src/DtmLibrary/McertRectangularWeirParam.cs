namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Inputs of the thin-plate rectangular weir (flow channel type 245).
    /// </summary>
    public class McertRectangularWeirParam
    {
        public double ApproachWidth { get; set; }

        public double CrestWidth { get; set; }

        public double CrestHeight { get; set; }
    }
}
