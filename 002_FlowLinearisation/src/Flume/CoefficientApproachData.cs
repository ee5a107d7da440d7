/*
 * Mutable working state for one FlumeBase. Init sets the height-independent values and, for sloped
 * throats, the two 1000-entry lookup arrays. Every discharge pass then overwrites the per-height
 * fields, so the object holds only the latest pass. intermediateParameters[i] is the lookup key
 * paired with shapeCoeffizients[i].
 */
namespace FlowLinearisation.Flume
{
    public class CoefficientApproachData
    {
        public double areaOfApproachChannel;
        public double nummericalCoefficient;
        public double relativeBoundaryLayerDisplacementThickness;
        public double boundaryLayerDisplacementThickness;
        public double dischargeCoefficient;
        public double velocityCoefficient;
        public double intermediateParameterA;
        public double effectiveGaugenHead;
        public double effectiveTotalHead;

        public double effectiveThroatBedWidth;

        public double intermediateParameterB;
        public double shapeCoefficient;
        public double intermediateParameterC;
        public double discharge;
        public double[] intermediateParameters;
        public double[] shapeCoeffizients;
        public const int numberOfCsValues = 1000;

        public CoefficientApproachData()
        {
            intermediateParameters = new double[numberOfCsValues];
            shapeCoeffizients = new double[numberOfCsValues];
        }
    }
}
