/*
 * Mutable working state for one UShapedFlume. Init sets the displacement thickness, the effective
 * throat diameter and the two 1000-entry lookup arrays. Every discharge pass then overwrites the
 * per-height fields, so the object holds only the latest pass. intermediateParameters[i] is the
 * key paired with shapeCoeffizients[i], and entries zeroed after a NaN are skipped by the lookup.
 */
namespace FlowLinearisation.Flume
{
    public class CoefficientApproachDataUFlume
    {
        public double approachChannelFlowDepth;
        public double approachDepthRelToSemiAxis;
        public double angelFromSurfaceCornerToAxis;
        public double angelComplementaryTo90;
        public double approachFlowWidth;
        public double areaOfApproachChannel;
        public double relativeBoundaryLayerDisplacementThickness;
        public double dischargeCoefficient;
        public double velocityCoefficient;
        public double boundaryLayerDisplacementThickness;
        public double effectiveGaugenHead;
        public double effectiveTotalHead;
        public double effectiveThroatDiameter;
        public double intermediateParameterA;
        public double shapeCoefficient;
        public double intermediateParameterB;
        public double discharge;
        public double[] intermediateParameters;
        public double[] shapeCoeffizients;
        public const int numberOfCsValues = 1000;

        public CoefficientApproachDataUFlume()
        {
            intermediateParameters = new double[numberOfCsValues];
            shapeCoeffizients = new double[numberOfCsValues];
        }
    }
}
