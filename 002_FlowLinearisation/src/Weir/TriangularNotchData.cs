/*
 * Holds the angle tables of TriangularNotchThinPlateWeir and the coefficient and offset
 * interpolated from them.
 */
namespace FlowLinearisation.Weir
{
    public class TriangularNotchData
    {
        public double[,] dischargeCoefficientValues;
        public double interpolatedDischargeCoefficient;

        public double[,] offsetCoefficientValues;
        public double interpolatedOffsetCoefficient;


    }
}
