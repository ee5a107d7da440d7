/*
 * Mutable working state of RectangularThinPlateWeir: the two ratio-indexed tables, the
 * interpolated factors, the geometry values fixed by Init, and the coefficient, effective head and
 * discharge of the last computed head.
 */
namespace FlowLinearisation.Weir
{
    public class CoefficientApproachDataRectangularThinPlateWeir
    {
        public double dischargeCoefficient;
        public double dischargeCoefficientFactorA;
        public double dischargeCoefficientFactorB;
        public double effectiveWidth;
        public double effectiveHead;
        public double widthRatio;

        public double[,] additionalWidthTable;
        public double[,] dischargeCoefficientFactorTable;

        public double additionalWidthValue;
        public double additionalHightValue;
        public double discharge;
    }
}
