namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Inputs of the rectangular flume (flow channel type 241), in the order of
    /// McertDefinitions.GetParameterList; lengths in the length unit of the parameter list.
    /// </summary>
    public class McertRectangularFlumeParam
    {
        public double ApproachWidth { get; set; }

        public double ThroatWidth { get; set; }

        public double HumpHeight { get; set; }

        public double ThroatLength { get; set; }
    }
}
