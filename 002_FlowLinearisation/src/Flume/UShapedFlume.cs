/*
 * Computes discharge from flow depth for a flume whose approach and throat sections have a
 * circular bottom: below half the diameter the wetted section is a circular segment, and above it
 * a half circle plus a rectangle. It follows the FlumeBase scheme. Init must run first: it creates
 * the shared CoefficientApproachDataUFlume, derives the effective throat diameter and always
 * builds the shape-coefficient lookup table. Each discharge comes from a seeding pass and four
 * refinement passes that overwrite that shared object. CalcLinearisationTable tabulates 33 heights
 * packed more densely near minHeight.
 */
using System;

namespace FlowLinearisation.Flume
{
    public class UShapedFlume : FlowLinearisationInterface
    {
        // Abmessungen              
        protected double minHeight; // minimum flow depth
        protected double maxHeight; // maximum flow depth
        protected double approachDiameter; // diameter of the approach section of the pipe in [m]
        protected double throatDiameter; // diameter of the throat section of the pipe in [m]
        protected double humpHeight; // height of the hump [m]
        protected double throatLength; // length of the channel throat [m]
        protected const double gravitationalAccelaration = 9.807;
        protected const int numberOfLinearisationPoints = 33;

        protected float[,] linTable = new float[numberOfLinearisationPoints, 2];
        /// <summary>
        /// Null until Init runs, so a discharge calculation before Init throws a
        /// NullReferenceException.
        /// </summary>
        protected CoefficientApproachDataUFlume data;
        protected double[,] dischargeTable = new double[numberOfLinearisationPoints, 2];
        /// <summary>
        /// Returns the internal array itself, which each CalcLinearisationTable call refills in
        /// place.
        /// </summary>
        public double[,] DischargeTable
        {
            get { return dischargeTable; }
        }
        /// <summary>
        /// Exponent of the height grid; values above 1 pack rows toward minHeight. With 1.2, the
        /// first step covers (1/32)^1.2 ≈ 0.0156 of the range instead of 0.03125.
        /// </summary>
        protected double correectionExponent = 1.2;
        /**
          * Constructor
          * 
          * @param approachDiameter
          * @param throatDiameter
          * @param humpHeight
          * @param throatLength
          * @param minHeight
          * @param maxHeight
          */
        public UShapedFlume(double approachDiameter, double throatDiameter, double humpHeight, double throatLength, double minHeight, double maxHeight)
        {
            this.minHeight = minHeight;
            this.maxHeight = maxHeight;
            this.approachDiameter = approachDiameter; // Approach diameter
            this.throatDiameter = throatDiameter; // diameter of the throat section of the pipe
            this.humpHeight = humpHeight; // Schwellenhaohe
            this.throatLength = throatLength; // Gerinnelange am Messquerschnitt
        }
        /**
         * checks the flume dimension
         * @return checkFlumeDimensions error code
         */
        public DimensionErrorCode CheckFlumeDimensions()
        {
            // Each failing check overwrites err, so only the code of the last failing check is
            // returned.
            DimensionErrorCode err = DimensionErrorCode.noError;
            if (minHeight > maxHeight)
            {
                err = DimensionErrorCode.maxHeightLowerAsMinHeight;
            }
            if (throatDiameter < 0.1)
            {
                err = DimensionErrorCode.throatDiameterToLow;
            }
            if ((maxHeight / throatLength) > 0.5)
            {
                err = DimensionErrorCode.heightToLengthRatioToLow;
            }
            if (approachDiameter < throatDiameter)
            {
                err = DimensionErrorCode.approachDiameterHigherThanThroatDiameter;
            }
            if ((throatDiameter / throatLength) <= 0.006)
            {
                err = DimensionErrorCode.throatDiameterToThroatLengthRation;
            }
            return err;
        }
        /**
           * initialisation of the flume
           * to be called before @link{CalcLinearisationTable}
           */
        public void Init()
        {
            // A fresh data object discards the previous lookup table, and unlike FlumeBase the
            // table is always built.
            data = new CoefficientApproachDataUFlume();
            CalculateStaticFlumeValues();
            CreateShapeCoeffizientTable();
        }
        /**
         * calculation of the linearisation table
         */
        public float[,] CalcLinearisationTable()
        {
            for (int i = 0; i < numberOfLinearisationPoints; i++)
            {
                // Example with minHeight 0.02 and maxHeight 0.5: row 16 gets 0.02 + 0.48 * 0.5^1.2
                // ≈ 0.229, below the linear midpoint 0.26; rows 0 and 32 still land on minHeight
                // and maxHeight.
                dischargeTable[i, 0] = minHeight + (maxHeight - minHeight) * Math.Pow(i / (double)32, correectionExponent);
                dischargeTable[i, 1] = GetDischargeValueForHeight(dischargeTable[i, 0]);
            }
            linTable = HelpFunctions.CreateLinPercentTable(dischargeTable);

            return linTable;
        }
        /**
         * returns the discharge value for a given height
         * 
         * @param height
         * @return the calculated discharge
         */
        public double GetDischargeValueForHeight(double height)
        {
            // The seeding pass's result is discarded, four further passes refine the velocity
            // coefficient starting from 1.05, the last pass's discharge is returned, and NaN is
            // reported as zero.
            double discharge = 0;
            GetDischargeValueForHeightCalc(height, true); // first iteration
            for (int i = 0; i < 4; i++) // transcendent iteration
            {
                discharge = GetDischargeValueForHeightCalc(height, false);
            }
            if (double.IsNaN(discharge))
            {
                discharge = 0;
            }
            return discharge;
        }
        /// <summary>
        /// Unlike FlumeBase, the approach area, the discharge coefficient and the effective gauge
        /// head are recomputed on every pass. Only the approach geometry and the starting velocity
        /// coefficient depend on firstIteration.
        /// </summary>
        private double GetDischargeValueForHeightCalc(double height, bool firstIteration)
        {
            if (firstIteration)
            {
                // Depth in the approach section is counted from its bottom, so the hump height is
                // added. The depth relative to the axis is negative while the water is below half
                // the approach diameter.
                data.approachChannelFlowDepth = height + humpHeight;
                data.approachDepthRelToSemiAxis = data.approachChannelFlowDepth - approachDiameter / 2;
                if (data.approachDepthRelToSemiAxis < 0)
                {
                    // The angle runs from -π/2 at an empty section to 0 at half-full, so
                    // angelComplementaryTo90 runs from 0 to π/2. A negative depth gives NaN here.
                    data.angelFromSurfaceCornerToAxis =
                        Math.Asin(data.approachDepthRelToSemiAxis / (approachDiameter / 2));
                }
                else
                {
                    data.angelFromSurfaceCornerToAxis = 0;
                }
                data.angelComplementaryTo90 = Math.PI / 2 + data.angelFromSurfaceCornerToAxis;
                if (data.approachDepthRelToSemiAxis < 0)
                {
                    // Chord width at the surface: with approachDiameter 0.4 and depth 0.1 it is
                    // 2*sqrt(0.04 - 0.01) ≈ 0.346.
                    data.approachFlowWidth = 2 * Math.Pow(Math.Pow(approachDiameter / 2, 2) -
                       Math.Pow(data.approachDepthRelToSemiAxis, 2), 0.5);
                }
                else
                {
                    data.approachFlowWidth = approachDiameter;
                }
            }
            // For Bazin profile use the upper one for ISO 4359 Manning profile use lower one
            if (data.approachChannelFlowDepth <= approachDiameter / 2)
            {
                // Circular segment area D²/4 * (θ - sinθ cosθ). At θ = π/2 it equals the half
                // circle πD²/8, so the two branches meet at half-full.
                data.areaOfApproachChannel = Math.Pow(approachDiameter, 2) / 4.0 *
                                              ((data.angelComplementaryTo90) - Math.Sin(
                                                       data.angelComplementaryTo90) * Math.Cos(data.angelComplementaryTo90));
            }
            else
            {
                // Half circle plus the rectangle above the axis. Example with approachDiameter 0.4
                // and depth 0.3: π/8*0.16 + 0.1*0.4 ≈ 0.103.
                data.areaOfApproachChannel = (Math.PI / 8.0 * Math.Pow(approachDiameter, 2) +
                                               data.approachDepthRelToSemiAxis * approachDiameter);
            }
            // Example with throatLength 0.6, throatDiameter 0.3 and height 0.1: 0.988 * 0.982^1.5
            // ≈ 0.961. Heights below 0.003 * throatLength make the bracket negative and the result
            // NaN.
            data.dischargeCoefficient = (1 - 2 * data.relativeBoundaryLayerDisplacementThickness *
                                           throatLength / throatDiameter) *
                                          Math.Pow((1 - data.relativeBoundaryLayerDisplacementThickness *
                                                    throatLength / height), 1.5);
            if (firstIteration)
            {
                data.velocityCoefficient = 1.05; // Velocity coefficient initial value
            }
            data.effectiveGaugenHead = height - data.boundaryLayerDisplacementThickness;
            // Clamped so that a height below the displacement thickness gives a zero head instead
            // of a negative one.
            if (data.effectiveGaugenHead < 0)
            {
                data.effectiveGaugenHead = 0;
            }
            data.effectiveTotalHead = data.effectiveGaugenHead * (Math.Pow(data.velocityCoefficient, 2 / 3.0));
            // Lookup key, compared against table keys stored as hydraulicRadius divided by the
            // effective throat diameter.
            data.intermediateParameterA = (data.effectiveTotalHead) /
                             (data.effectiveThroatDiameter);
            data.shapeCoefficient = GetShapeCoeffizient(data.intermediateParameterA);
            data.intermediateParameterB = data.shapeCoefficient * data.effectiveThroatDiameter *
                             data.effectiveGaugenHead / data.areaOfApproachChannel;
            // Depends on the previous velocity coefficient, which is why the passes are repeated.
            data.velocityCoefficient = Math.Pow(1 + 0.15555555555555556 * Math.Pow(data.intermediateParameterB * data.velocityCoefficient, 2), 1.5);
            // Same discharge formula as FlumeBase, with throatDiameter in place of the bed width;
            // the constant factor is about 1.7046.
            data.discharge = Math.Pow(2 / 3.0, 1.5) * Math.Sqrt(gravitationalAccelaration) *
                              data.dischargeCoefficient * data.shapeCoefficient * data.velocityCoefficient *
                              throatDiameter *
                              Math.Pow(height, 1.5);
            return data.discharge;
        }

        /// <summary>
        /// Example with throatLength 0.6 and throatDiameter 0.3: the displacement thickness is
        /// 0.0018 and the effective throat diameter is 0.2964.
        /// </summary>
        private void CalculateStaticFlumeValues()
        {
            /* do not change here numbers!!! */
            data.relativeBoundaryLayerDisplacementThickness = 0.003;
            data.boundaryLayerDisplacementThickness =
                data.relativeBoundaryLayerDisplacementThickness * throatLength;
            data.effectiveThroatDiameter = throatDiameter - 2 * data.boundaryLayerDisplacementThickness;
        }

        /// <summary>
        /// Tabulates shape coefficient against lookup key at 1000 evenly spaced heights from 0.6 *
        /// minHeight to maxHeight, each reduced by the displacement thickness. The start height has
        /// no lower bound here, so early effective heights can be zero or negative.
        /// </summary>
        private void CreateShapeCoeffizientTable()
        {
            double effengiheight;
            double throathDiameter;
            double sectionArea;
            double effectiveFlowWidth;
            double hydraulicRadius;
            double startH = 0.6 * minHeight;
            double endH = maxHeight;

            for (int i = 0; i < CoefficientApproachDataUFlume.numberOfCsValues; i++)
            {
                effengiheight = startH + (endH - startH) * i / (CoefficientApproachDataUFlume.numberOfCsValues - 1) -
                                  data.boundaryLayerDisplacementThickness;
                // Same value as data.effectiveThroatDiameter.
                throathDiameter = throatDiameter -
                                 2 * data.boundaryLayerDisplacementThickness;
                // Same angle construction as for the approach section, here measured against the
                // effective throat diameter.
                if (effengiheight <= throathDiameter / 2)
                {
                    data.angelFromSurfaceCornerToAxis = Math.Asin((effengiheight -
                        throathDiameter / 2) / (throathDiameter / 2));
                }
                else
                {
                    data.angelFromSurfaceCornerToAxis = 0;
                }
                data.angelComplementaryTo90 = Math.PI / 2 + data.angelFromSurfaceCornerToAxis;

                if (effengiheight <= throathDiameter / 2)
                {
                    sectionArea = Math.Pow(throathDiameter, 2) / 4.0 *
                                          ((data.angelComplementaryTo90) - Math.Sin(data.angelComplementaryTo90) *
                                           Math.Cos(data.angelComplementaryTo90));
                }
                else
                {
                    sectionArea = (Math.PI / 8.0 * Math.Pow(throathDiameter, 2) + (effengiheight - throathDiameter /
                                                      2) * throathDiameter);
                }

                if (effengiheight <= throathDiameter / 2)
                {
                    // Below half-full the surface width is the chord d·sinθ; above it, the full
                    // diameter.
                    effectiveFlowWidth = throathDiameter * Math.Sin(data.angelComplementaryTo90);
                }
                else
                {
                    effectiveFlowWidth = throathDiameter;
                }

                hydraulicRadius = effengiheight + sectionArea / (2 * effectiveFlowWidth);

                data.intermediateParameters[i] = hydraulicRadius / throathDiameter;
                if (effengiheight <= throathDiameter / 2)
                {
                    data.shapeCoeffizients[i] =
                           Math.Pow(3, 1.5) * Math.Sin(data.angelComplementaryTo90) *
                           Math.Pow((data.angelComplementaryTo90 - Math.Sin(data.angelComplementaryTo90) *
                                    Math.Cos(data.angelComplementaryTo90)) / ((4 * Math.Sin(data.angelComplementaryTo90)) -
                                   (5 * Math.Sin(data.angelComplementaryTo90) * Math.Cos(
                                                                           data.angelComplementaryTo90)) +
                                   data.angelComplementaryTo90), 1.5);
                }
                else
                {
                    data.shapeCoeffizients[i] =
                            Math.Pow(1.5, 1.5) * Math.Pow(((effengiheight / throathDiameter) + 0.39269908169872414
                        - 0.5) / ((1.5 * effengiheight / throathDiameter) +
                                               0.19634954084936207 - 0.25), 1.5);
                }
                // A negative effective height makes Asin return NaN, and a zero height divides
                // zero by zero. Such entries are set to zero, and the lookup passes over entries
                // whose coefficient is zero.
                if (double.IsNaN(data.shapeCoeffizients[i]) || double.IsNaN(data.intermediateParameters[i]))
                {
                    data.shapeCoeffizients[i] = 0;
                    data.intermediateParameters[i] = 0;
                }
            }
        }

        /// <summary>
        /// Same nearest-entry scan and linear correction as FlumeBase.GetShapeCoeffizient, except
        /// that entries with a zero coefficient are passed over without ending the scan.
        /// </summary>
        private double GetShapeCoeffizient(double intermediateParameter)
        {
            double shapeCoefficient = data.shapeCoeffizients[0];
            double smallestError = Math.Abs(intermediateParameter - data.intermediateParameters[0]);
            for (int i = 1; i < CoefficientApproachDataUFlume.numberOfCsValues; i++)
            {
                if (data.shapeCoeffizients[i] != 0)
                {
                    double error = Math.Abs(intermediateParameter - data.intermediateParameters[i]);
                    if (error < smallestError)
                    {
                        smallestError = error;
                        shapeCoefficient = data.shapeCoeffizients[i];
                    }
                    else
                    {
                        // The key lies above the nearest entry, so it interpolates along segment
                        // i-1 to i.
                        if (data.intermediateParameters[i - 1] < intermediateParameter)
                        {
                            double localIncreas =
                                    ((1 / (data.intermediateParameters[i] - data.intermediateParameters[i - 1]) *
                                      (intermediateParameter - data.intermediateParameters[i - 1])) *
                                     (data.shapeCoeffizients[i] - data.shapeCoeffizients[i - 1]));
                            shapeCoefficient = shapeCoefficient + localIncreas;
                            break;
                        }
                        // The key lies below the nearest entry, so it extrapolates along segment
                        // i-2 to i-1. When the nearest entry is index 0, entry 0's coefficient is
                        // returned.
                        if (data.intermediateParameters[i - 1] > intermediateParameter)
                        {
                            if (i < 2)
                            {
                                break;
                            }
                            double localIncreas =
                                    ((1 / (data.intermediateParameters[i - 1] - data.intermediateParameters[i - 2]) *
                                      (intermediateParameter - data.intermediateParameters[i - 1])) *
                                     (data.shapeCoeffizients[i - 1] - data.shapeCoeffizients[i - 2]));

                            shapeCoefficient = shapeCoefficient + localIncreas;
                            break;
                        }
                        break;
                    }
                }
            }
            return shapeCoefficient;
        }
    }
}
