namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Inputs of the trapezoidal flume (flow channel type 242): the side wall slope and the
    /// rectangular flume's inputs.
    /// </summary>
    public class McertTrapezoidalFlumeParam : McertRectangularFlumeParam
    {
        public double Slope { get; set; }
    }
}
