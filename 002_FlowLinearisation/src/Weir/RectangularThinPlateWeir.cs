/*
 * Models a rectangular thin-plate weir, either with a notch narrower than the approach channel or
 * at full width, to compute discharge for a head and a 33-point percentage linearisation table.
 * Init creates the shared data object, fills the two ratio-indexed factor tables and fixes the
 * geometry values (width ratio, effective width, head addition); it must precede any discharge
 * call. GetDischargeValueForHeight then recomputes the coefficient for each head and writes
 * coefficient, effective head and discharge back into data. CalcLinearisationTable samples heads
 * and passes them to HelpFunctions.CreateLinPercentTable, while CheckFlumeDimensions only reports
 * a code.
 */
using System;

namespace FlowLinearisation.Weir
{
    public class RectangularThinPlateWeir : FlowLinearisationInterface
    {
        /// <summary>
        /// Minimale Hoehe für die Linearisierungskennlinie
        /// </summary>
        private double minHeight;
        /// <summary>
        /// Maximale Hoehe für die Linearisierungskennlinie
        /// </summary>
        private double maxHeight;
        /// <summary>
        /// Zulaufkanalbreite
        /// </summary>
        private double approachWidth; //a
        /// <summary>
        /// Breite der Kerbe in der Platte
        /// </summary>
        private double plateNotchWidth; //b
        /// <summary>
        /// Hoehe der Kerbe <=0,06 oder 0,1
        /// </summary>
        private double plateHeightToNotch; //hk
        /// <summary>
        /// Erdbeschleunigung
        /// </summary>
        protected const double gravitationalAccelaration = 9.807;
        /// <summary>
        /// Anzahl der LinearisierungsPunkte
        /// </summary>
        protected const int numberOfLinearisationPoints = 33;
        protected double correectionExponent = 1.3;

        protected CoefficientApproachDataRectangularThinPlateWeir data;

        /// <summary>
        /// Ergebrigstabelle der linearisierung in Prozent 
        /// 0 prozentpunkt; 1 durchfluss; 2 prozentpunkt; 3 durchfluss ...
        /// </summary>
        protected float[,] linTable = new float[numberOfLinearisationPoints, 2];

        /// <summary>
        /// Rohtabelle der Linearsierung in der übergebenen Einheit
        /// 0 hoehe; 1 durchfluss; 2 hoehe; 3 durchfluss ...
        /// </summary>
        protected double[,] dischargeTable = new double[numberOfLinearisationPoints, 2];

        /// <summary>
        /// Returns the same array that CalcLinearisationTable fills, not a copy: heights in column
        /// 0, discharges in column 1 of the latest calculation.
        /// </summary>
        public double[,] DischargeTable
        {
            get { return dischargeTable; }
        }

        /// <summary>
        /// The argument order is approach width, notch width and plate height to the notch, then
        /// the head range; nothing is checked here.
        /// </summary>
        public RectangularThinPlateWeir(double approachWidth, double plateNotchWidth, double plateHeightToNotch,
            double minHeight, double maxHeight)
        {
            this.minHeight = minHeight;
            this.maxHeight = maxHeight;
            this.approachWidth = approachWidth;
            this.plateNotchWidth = plateNotchWidth;
            this.plateHeightToNotch = plateHeightToNotch;
        }

        /// <summary>
        /// Checks run in sequence and each failing one overwrites the code, so only the last
        /// failing check is returned; the closing test for an approach narrower than the notch
        /// overrides all others.
        /// </summary>
        public DimensionErrorCode CheckFlumeDimensions()
        {
            var errorCode = DimensionErrorCode.noError;

            //also abs d.h. nicht kleiner als mit - vorzeichen
            if (this.minHeight > this.maxHeight)
                errorCode = DimensionErrorCode.maxHeightLowerAsMinHeight;

            if (this.minHeight < 0)
                errorCode = DimensionErrorCode.minHeightToLow;

            //da floats sin weshalb kommentiert, kurz nach kommastelle abschneiden?
            if ((plateNotchWidth / approachWidth) != 1)
            {
                // Contracted notch: the head may be at most 2.5 times the plate height, the notch
                // at least 0.15 wide, the plate at least 0.1 high, and the two sides together at
                // least 0.2 wide.
                if ((maxHeight / plateHeightToNotch) > 2.5)
                    errorCode = DimensionErrorCode.maxHeightToPlateHeightRatioToHigh;

                if (plateNotchWidth < 0.15)
                    errorCode = DimensionErrorCode.plateNotchWidthToLow;

                if (plateHeightToNotch < 0.1)
                    errorCode = DimensionErrorCode.plateHeightToNotchToSmall;

                // Kontraktion, keine Annäherung an die Formel der vollst. Kontraktion in DIN 4203, Teil 1, Ausgabe 11.83, S. 9, Zeile 2 - 3
                //VORSICHT kann sein das es wenn == 0.2 ist eigentlich auch noch klappt
                if ((approachWidth - plateNotchWidth) < 0.2 && approachWidth != plateNotchWidth)
                    errorCode = DimensionErrorCode.approachWidthToPlateNotchWidthRatioToLow;
            }
            else
            {
                // Full-width weir, chosen only when the width ratio is exactly 1: the head may be
                // at most 1.0 and at most four times the plate height, and the plate at least 0.06
                // high.
                if (maxHeight > 1.0)
                    errorCode = DimensionErrorCode.maxHeightToHigh;
                if ((maxHeight / plateHeightToNotch) > 4)
                    errorCode = DimensionErrorCode.maxHeightToPlateHeightRatioToHigh;
                if (plateHeightToNotch < 0.06)
                    errorCode = DimensionErrorCode.plateHeightToNotchToSmall;
            }

            if (approachWidth < plateNotchWidth)
                errorCode = DimensionErrorCode.approachIsSmallerThanPlateNotchWith;

            return errorCode;
        }

        /// <summary>
        /// The order matters: data must exist before the tables are stored in it, and
        /// CalculateStaticFlumeValues interpolates in additionalWidthTable, so the tables must be
        /// filled first.
        /// </summary>
        public void Init()
        {
            data = new CoefficientApproachDataRectangularThinPlateWeir();
            CreateCoeffizientTables();
            CalculateStaticFlumeValues();
        }

        /// <summary>
        /// Same sampling as the other weirs but with exponent 1.3, so i = 16 lands at 0.5^1.3 ≈
        /// 0.406 of the range; CreateLinPercentTable then throws on negative, falling or all-zero
        /// values.
        /// </summary>
        public float[,] CalcLinearisationTable()
        {

            for (int i = 0; i < numberOfLinearisationPoints; i++)
            {
                dischargeTable[i, 0] = minHeight + (maxHeight - minHeight) * Math.Pow(i / 32.0, correectionExponent);
                dischargeTable[i, 1] = GetDischargeValueForHeight(dischargeTable[i, 0]);
            }

            linTable = HelpFunctions.CreateLinPercentTable(dischargeTable);

            return linTable;
        }

        /// <summary>
        /// Uses the effective width and head addition fixed by Init and a coefficient recomputed
        /// for each head; with g as 9.807 the lengths are in metres.
        /// </summary>
        public double GetDischargeValueForHeight(double height)
        {
            CalcDischargeCoefficient(height);
            data.effectiveHead = height + data.additionalHightValue;
            // Q = Ce · 2/3 · √(2g) · be · he^1.5, where 2/3 · √19.614 ≈ 2.9525. Example: Ce 0.6,
            // be 0.5 and he 0.2 give 2.9525 × 0.6 × 0.5 × 0.0894 ≈ 0.0792.
            data.discharge = (data.dischargeCoefficient * 2.0 / 3.0) * Math.Sqrt(2 * gravitationalAccelaration) *
                             data.effectiveWidth * (Math.Pow(data.effectiveHead, 3 / 2.0));
            return data.discharge;
        }

        /// <summary>
        /// Computes the values that depend only on the geometry, once per Init: the width ratio,
        /// the head addition (0.001 for a contracted notch, 0.0012 at full width) and the effective
        /// width, which is the notch width plus the interpolated width addition.
        /// </summary>
        private void CalculateStaticFlumeValues()
        {
            data.widthRatio = plateNotchWidth / approachWidth;
            if (data.widthRatio != 1.0)
                data.additionalHightValue = 0.001;
            else
                data.additionalHightValue = 0.0012;

            CalcAdditionalWidthValues();
            data.effectiveWidth = plateNotchWidth + data.additionalWidthValue;
        }

        /// <summary>
        /// additionalWidthTable rows are {width ratio, width addition before division by 1000}, and
        /// dischargeCoefficientFactorTable rows are {width ratio, factor A, factor B}; both use the
        /// same nine ratios from 0 to 1.0.
        /// </summary>
        private void CreateCoeffizientTables()
        {
            //sector Bfaktor(K)
            data.additionalWidthTable = new double[,]
            {
                {0, 2.4},
                {0.2, 2.4},
                {0.4, 2.7},
                {0.5, 3.2},
                {0.6, 3.6},
                {0.7, 4.2},
                {0.8, 4.2},
                {0.9, 3.3},
                {1.0, -0.9}
            };

            //sector faktort
            data.dischargeCoefficientFactorTable = new double[,]
            {
                {0, 0.587, -0.0023},
                {0.2, 0.589, -0.0018},
                {0.4, 0.591, 0.0058},
                {0.5, 0.592, 0.0100},
                {0.6, 0.593, 0.0180},
                {0.7, 0.594, 0.0300},
                {0.8, 0.596, 0.0450},
                {0.9, 0.598, 0.0640},
                {1.0, 0.602, 0.0750}
            };
        }

        /// <summary>
        /// For a contracted notch, A and B are linearly interpolated by width ratio and Ce = A +
        /// B·h/hk, while at full width A and B are fixed at 0.602 and 0.083. Example: ratio 0.55
        /// lies halfway between rows 0.5 and 0.6, giving A = 0.5925 and B = 0.014; with h 0.2 and
        /// hk 0.4, Ce = 0.5925 + 0.007 = 0.5995.
        /// </summary>
        private void CalcDischargeCoefficient(double height)
        {
            if (data.widthRatio < 1.0)
            {

                // Length / 3 is the row count, nine, because each row holds three values.
                for (int i = 0; i < data.dischargeCoefficientFactorTable.Length / 3 ; i++)
                {
                    // An exact match takes the row as it is and stops; otherwise the row whose
                    // ratio and the next row's ratio bracket widthRatio is interpolated.
                    if (data.widthRatio == data.dischargeCoefficientFactorTable[i, 0])
                    {
                        data.dischargeCoefficientFactorA = data.dischargeCoefficientFactorTable[i, 1];
                        data.dischargeCoefficientFactorB = data.dischargeCoefficientFactorTable[i, 2];
                        break;
                    }
                    else if (data.widthRatio > data.dischargeCoefficientFactorTable[i, 0] && data.widthRatio < data.dischargeCoefficientFactorTable[i + 1, 0])
                    {
                        //Band Breite
                        var bw = data.dischargeCoefficientFactorTable[i + 1, 0] - data.dischargeCoefficientFactorTable[i, 0];
                        var factA = data.dischargeCoefficientFactorTable[i + 1, 1] - data.dischargeCoefficientFactorTable[i, 1];
                        var factB = data.dischargeCoefficientFactorTable[i + 1, 2] - data.dischargeCoefficientFactorTable[i, 2];
                        var temp = ((data.widthRatio - data.dischargeCoefficientFactorTable[i, 0]) / bw);
                        data.dischargeCoefficientFactorA = data.dischargeCoefficientFactorTable[i, 1] + factA * temp;
                        data.dischargeCoefficientFactorB = data.dischargeCoefficientFactorTable[i, 2] + factB * temp;
                        break;
                    }
                }

                data.dischargeCoefficient = data.dischargeCoefficientFactorA +
                  (data.dischargeCoefficientFactorB * height) / plateHeightToNotch;
            }
            else
                data.dischargeCoefficient = 0.602 + 0.083 * height / plateHeightToNotch;
        }


        /// <summary>
        /// Linearly interpolates the width addition by width ratio, then divides it by 1000; a
        /// full-width weir gets no addition. Example: ratio 0.55 lies halfway between 3.2 and 3.6,
        /// giving 3.4 and so 0.0034.
        /// </summary>
        private void CalcAdditionalWidthValues()
        {

            if (data.widthRatio < 1.0)
            {

                for (int i = 0;i < data.additionalWidthTable.Length ; i++)
                {
                    if (data.widthRatio == data.additionalWidthTable[i, 0])
                    {
                        data.additionalWidthValue = data.additionalWidthTable[i, 1];
                        break;
                    }
                    else if (data.widthRatio > data.additionalWidthTable[i, 0] && data.widthRatio < data.additionalWidthTable[i + 1, 0])
                    {

                        var bw = data.additionalWidthTable[i + 1, 0] - data.additionalWidthTable[i, 0];
                        if (data.additionalWidthTable[i + 1, 0] > data.additionalWidthTable[i, 0])
                        {
                            var width = data.additionalWidthTable[i + 1, 1] - data.additionalWidthTable[i, 1];
                            double factor = ((data.widthRatio - data.additionalWidthTable[i, 0]) / bw);

                            data.additionalWidthValue = data.additionalWidthTable[i, 1] + width * factor;
                        }
                        else
                        {
                            var width = data.additionalWidthTable[i, 1] - data.additionalWidthTable[i + 1, 1];
                            double factor = ((data.widthRatio - data.additionalWidthTable[i, 0]) / bw);
                            data.additionalWidthValue = data.additionalWidthTable[i, 1] - width * factor;
                        }
                        break;
                    }
                }
                data.additionalWidthValue = data.additionalWidthValue / 1000.0;
            }
            else
                data.additionalWidthValue = 0.0;
        }

    }
}
