/*
 * Computes discharge from flow depth for a flume whose throat has a flat bed and side walls of the
 * given slope, with slope 0 giving a rectangular throat, and tabulates it over 33 heights.
 * Subclasses only set the dimension fields. Init must run first: it creates the shared
 * CoefficientApproachData, derives the height-independent values and, for a nonzero slope, builds
 * the shape-coefficient lookup table. Each discharge is found by a seeding pass plus four
 * refinement passes that overwrite the per-height fields of that shared object, so one instance
 * cannot evaluate two heights at once.
 */
namespace FlowLinearisation.Flume
{
    /*****************************************************************************
    *                         Class:  FlumeBase                                  *
    *----------------------------------------------------------------------------*
    * Description:                                                               *
    *     Basisklasse zur Berechnung der Linearisation einer Venturi-Rinne       *
    *     nach G. Diskin                                                         *
    *****************************************************************************/

    /// <summary>
    /// base class for the calculation of a linearisation of a venturi flume
    /// </summary>
    public abstract class FlumeBase : FlowLinearisationInterface
    {
        // Abmessungen              
        protected double minHeight; // minimum flow depth
        protected double maxHeight; // maximum flow depth
        /// <summary>
        /// Zero selects the rectangular path: Init skips the shape table and every pass uses a
        /// shape coefficient of 1.
        /// </summary>
        protected double slope; // sidewall slope (1/s, s=tan(j))
        // in newer publications often mentioned as "M" -> M = 1/s
        protected double approachWidth; // width of the approach channel [m]
        protected double throatBedWidth; // width of the throat channel [m] 
        protected double humpHeight; // height of the hump [m]
        protected double throatLength; // length of the channel throat [m]
        protected const double gravitationalAccelaration = 9.807;
        /// <summary>
        /// The height grid divides by 32, this count minus one, so the rows run from minHeight to
        /// maxHeight inclusive.
        /// </summary>
        protected const int numberOfLinearisationPoints = 33;

        protected float[,] linTable = new float[numberOfLinearisationPoints, 2];
        /// <summary>
        /// Null until Init runs, so a discharge calculation before Init throws a
        /// NullReferenceException.
        /// </summary>
        protected CoefficientApproachData data;
        /// <summary>
        /// Column 0 holds the height and column 1 the discharge computed for it; each
        /// CalcLinearisationTable call refills it in place.
        /// </summary>
        protected double[,] dischargeTable = new double[numberOfLinearisationPoints, 2];

        protected FlumeBase()
        {
        }

        /// <summary>
        /// Returns the internal array itself, so callers see later refills and their writes change
        /// this instance's table.
        /// </summary>
        public double[,] DischargeTable
        {
            get { return dischargeTable; }
        }

        /**
         * checks the flume dimension
         * 
         * @return checkFlumeDimensions error code
         */
        public DimensionErrorCode CheckFlumeDimensions()
        {
            // The checks run in sequence and each failure overwrites err, so only the code of the
            // last failing check is returned.
            DimensionErrorCode err = DimensionErrorCode.noError;
            if (minHeight > maxHeight)
            {
                err = DimensionErrorCode.maxHeightLowerAsMinHeight;
            }
            if (minHeight < 0)
            {
                err = DimensionErrorCode.minHeightToLow;
            }
            // The ratio is checked at both ends of the height range. Example: throatBedWidth 0.3,
            // approachWidth 0.5, humpHeight 0.1 and maxHeight 0.4 give 0.3*0.4/(0.5*0.5) = 0.48,
            // which is inside the 0.7 limit.
            if ((throatBedWidth * maxHeight / (approachWidth * (maxHeight + humpHeight))) > 0.7 ||
                (throatBedWidth * minHeight / (approachWidth * (minHeight + humpHeight))) > 0.7)
            {
                err = DimensionErrorCode.throatToApproachRatioToHigh;
            }
            if (throatBedWidth < 0.1)
            {
                err = DimensionErrorCode.throatBedWidthToLow;
            }
            if ((maxHeight / throatBedWidth) > 3.0)
            {
                err = DimensionErrorCode.maxHeightToThroatBedWithRatioToHigh;
            }
            if ((maxHeight / throatLength) > 0.5)
            {
                err = DimensionErrorCode.maxHeightToThroatLengthRatioToHeigh;
            }
            return err;
        }
        /**
         * initialisation of the flume
         * to be called before @link{CalcLinearisationTable}
         */

        public void Init()
        {
            // A new data object on each call discards everything left from earlier runs, including
            // the old lookup table.
            data = new CoefficientApproachData();
            CalculateStaticFlumeValues();
            // Only the sloped case reads the shape table; with slope 0 the shape coefficient is
            // fixed at 1.
            if (slope != 0)
            {
                CreateShapeCoeffizientTable();
            }
        }
        /**
         * calculation of the linearisation table
         */
        public float[,] CalcLinearisationTable()
        {
            for (int i = 0; i < numberOfLinearisationPoints; i++)
            {
                // Evenly spaced heights: with minHeight 0.02 and maxHeight 0.5, row 16 gets 0.02 +
                // 0.48*16/32 = 0.26.
                dischargeTable[i, 0] = minHeight + (maxHeight - minHeight) * i / 32;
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
            // The seeding pass sets the approach area, the discharge coefficient, the effective
            // gauge head and a starting velocity coefficient of 1.05, and its result is discarded.
            // Each later pass recomputes the velocity coefficient from the previous one, and the
            // last pass's discharge is returned.
            double discharge = 0;
            GetDischargeValueForHeightCalc(height, true); // first iteration
            for (int i = 0; i < 4; i++) // transcendent iteration
            {
                discharge = GetDischargeValueForHeightCalc(height, false);
            }
            // NaN occurs, for instance, when height is below 0.003 times throatLength, because the
            // discharge coefficient then raises a negative number to the power 1.5; such heights
            // report zero.
            if (double.IsNaN(discharge))
            {
                discharge = 0;
            }
            return discharge;
        }

        private double GetDischargeValueForHeightCalc(double height, bool firstIteration)
        {
            if (firstIteration)
            {
                // Trapezoidal approach section whose depth is height plus humpHeight and whose
                // bottom width is approachWidth.
                data.areaOfApproachChannel =
                (height + humpHeight) * (approachWidth + slope * (height + humpHeight));
            }
            if (firstIteration)
            {
                data.dischargeCoefficient = (1 - 2 * data.relativeBoundaryLayerDisplacementThickness *
                                               data.nummericalCoefficient * throatLength / throatBedWidth) *
                                              System.Math.Pow((1 - 0.003 * throatLength / height), 1.5);
            }
            if (firstIteration)
            {
                data.velocityCoefficient = 1.05; // Velocity coefficient initial value
            }
            if (!firstIteration)
            {
                data.intermediateParameterA =
                    slope / throatBedWidth * (data.effectiveTotalHead + data.boundaryLayerDisplacementThickness);
            }
            if (firstIteration)
            {
                data.effectiveGaugenHead = height - data.boundaryLayerDisplacementThickness;
            }
            // Example: an effective gauge head of 0.2 and a velocity coefficient of 1.05 give 0.2
            // * 1.05^(2/3) ≈ 0.2066.
            data.effectiveTotalHead =
                data.effectiveGaugenHead * System.Math.Pow(data.velocityCoefficient, 2.0 / 3.0);
            data.intermediateParameterB = slope * data.effectiveTotalHead / data.effectiveThroatBedWidth;
            if (slope != 0)
            {
                data.shapeCoefficient = GetShapeCoeffizient(data.intermediateParameterB);
            }
            else
            {
                data.shapeCoefficient = 1;
            }
            data.intermediateParameterC = data.shapeCoefficient * data.effectiveThroatBedWidth *
                                            data.effectiveGaugenHead / data.areaOfApproachChannel;
            // The new coefficient depends on the previous one, which is why the calculation is
            // repeated rather than done once.
            data.velocityCoefficient =
                System.Math.Pow(
                    1 + 0.15555555555555556 * System.Math.Pow(data.intermediateParameterC * data.velocityCoefficient, 2), 1.5);
            // The constant factor (2/3)^1.5 * sqrt(9.807) is about 1.7046. With all three
            // coefficients at 1, throatBedWidth 0.3 and height 0.2, this gives 1.7046 * 0.3 *
            // 0.0894 ≈ 0.0457.
            data.discharge = System.Math.Pow(2 / (double)3, 1.5) * System.Math.Sqrt(gravitationalAccelaration)
                               * data.dischargeCoefficient * data.shapeCoefficient * data.velocityCoefficient
                               * throatBedWidth
                               * System.Math.Pow(height, 1.5);
            return data.discharge;
        }

        /// <summary>
        /// Example with slope 0 and throatLength 0.6: the numerical coefficient is 1, the
        /// displacement thickness is 0.0018 and, for throatBedWidth 0.3, the effective width is 0.3
        /// - 2*0.0018 = 0.2964. Slope 1 gives sqrt(2) - 1 ≈ 0.414.
        /// </summary>
        private void CalculateStaticFlumeValues()
        {
            data.nummericalCoefficient = System.Math.Sqrt(1.0 + System.Math.Pow(slope, 2)) - slope;
            data.relativeBoundaryLayerDisplacementThickness = 0.003;
            data.boundaryLayerDisplacementThickness =
                throatLength * data.relativeBoundaryLayerDisplacementThickness;
            data.effectiveThroatBedWidth = throatBedWidth - 2 * data.nummericalCoefficient *
                                             data.boundaryLayerDisplacementThickness;
        }

        /// <summary>
        /// Tabulates shape coefficient against lookup key at 1000 evenly spaced heights from startH
        /// to maxHeight, each reduced by the displacement thickness.
        /// </summary>
        private void CreateShapeCoeffizientTable()
        {
            double effengiheight, effwidth, sectionArea, hydraulicRadius;
            double startH = 0.6 * minHeight;
            // This lower bound keeps the first effective height at zero or above.
            if (0.6 * minHeight < data.boundaryLayerDisplacementThickness)
            {
                startH = data.boundaryLayerDisplacementThickness;
            }
            double endH = maxHeight;

            for (int i = 0; i < CoefficientApproachData.numberOfCsValues; i++)
            {
                effengiheight = startH + (endH - startH) * i / (CoefficientApproachData.numberOfCsValues - 1) -
                                  data.boundaryLayerDisplacementThickness;
                effwidth = data.effectiveThroatBedWidth + 2 * slope * effengiheight;
                sectionArea = (data.effectiveThroatBedWidth + slope * effengiheight) * effengiheight;
                hydraulicRadius = effengiheight + sectionArea / (2 * effwidth);
                // Uses slope and effective width in the same way as intermediateParameterB, with
                // hydraulicRadius in place of the effective total head, so the two can be
                // compared.
                data.intermediateParameters[i] = slope * hydraulicRadius / data.effectiveThroatBedWidth;
                data.shapeCoeffizients[i] =
                (1 + 2 * (slope * effengiheight) / data.effectiveThroatBedWidth) *
                System.Math.Pow(
                    (1 + slope * effengiheight / data.effectiveThroatBedWidth) /
                    (1 + 5 / 3.0 * (slope * effengiheight) / data.effectiveThroatBedWidth), 1.5);
            }
        }

        /// <summary>
        /// Linear scan: while entries get closer to the key it keeps the nearest coefficient, and
        /// at the first entry that is not closer it adds a linear correction and stops. If every
        /// entry is closer than the one before, the last coefficient is returned unchanged.
        /// </summary>
        private double GetShapeCoeffizient(double intermediateParameter)
        {
            double shapeCoefficient = data.shapeCoeffizients[0];
            double smallestError = System.Math.Abs(intermediateParameter - data.intermediateParameters[0]);
            for (int i = 1; i < CoefficientApproachData.numberOfCsValues; i++)
            {
                double error = System.Math.Abs(intermediateParameter - data.intermediateParameters[i]);
                if (error < smallestError)
                {
                    smallestError = error;
                    shapeCoefficient = data.shapeCoeffizients[i];
                    continue;
                }
                // The key lies above the nearest entry, so it interpolates along segment i-1 to i.
                // Example: keys 0.10, 0.12, 0.14 with coefficients 1.20, 1.24, 1.28 and key 0.125
                // give 1.24 + (0.005/0.02)*0.04 = 1.25.
                if (data.intermediateParameters[i - 1] < intermediateParameter)
                {
                    double localIncreas =
                        ((1 / (data.intermediateParameters[i] - data.intermediateParameters[i - 1]) *
                          (intermediateParameter - data.intermediateParameters[i - 1])) *
                         (data.shapeCoeffizients[i] - data.shapeCoeffizients[i - 1]));
                    shapeCoefficient = shapeCoefficient + localIncreas;
                    break;
                }
                // The key lies below the nearest entry, so it extrapolates back along segment i-2
                // to i-1. With the same table, key 0.115 gives 1.24 - 0.01 = 1.23. When the
                // nearest entry is index 0 there is no lower segment, and entry 0 is returned.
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

            return shapeCoefficient;
        }
    }
}
