/*
 * Operations every flume model offers; both implementations need Init before either discharge
 * calculation method.
 */
namespace FlowLinearisation
{
    /// <summary>
    /// Interface of Flow Linearisation
    /// </summary>
    public interface FlowLinearisationInterface
    {
        DimensionErrorCode CheckFlumeDimensions();
        void Init();
        double GetDischargeValueForHeight(double height);
        float[,] CalcLinearisationTable();
    }
}
