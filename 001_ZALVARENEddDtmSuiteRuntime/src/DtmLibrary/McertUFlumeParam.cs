namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Inputs of the U-flume (flow channel type 243): the rectangular flume's names, the widths
    /// being the approach diameter Da and the throat diameter D.
    /// </summary>
    public class McertUFlumeParam : McertRectangularFlumeParam
    {
    }
}
