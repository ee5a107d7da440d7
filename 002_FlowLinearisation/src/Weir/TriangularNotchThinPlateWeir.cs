/*
 * Computes discharge through a V-notch thin-plate weir from the notch angle and the head, and
 * builds a 33-point percentage linearisation table from it. Init fills two angle-indexed tables,
 * then interpolates a discharge coefficient and a head offset for the configured angle once and
 * stores both in data. GetDischargeValueForHeight reads them for every head, so Init must run
 * first. CalcLinearisationTable samples heads from minHeight to maxHeight and hands the table to
 * HelpFunctions.CreateLinPercentTable. CheckFlumeDimensions reports whether the angle lies in the
 * table range and keeps the result in a field.
 */
using System;

namespace FlowLinearisation.Weir
{
    public class TriangularNotchThinPlateWeir : FlowLinearisationInterface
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
        /// Winkel in Grad, typischerweise 60, 90 Grad
        /// </summary>
        private double notchAngleInGrad;
        /// <summary>
        /// Erdbeschleunigung
        /// </summary>
        private const double gravitationalAccelaration = 9.807;
        /// <summary>
        /// Anzahl der LinearisierungsPunkte
        /// </summary>
        private const int numberOfLinearisationPoints = 33;
        protected double correectionExponent = 0.8;

        /// <summary>
        /// Holds the latest result of CheckFlumeDimensions, read through ErrorCode; no other method
        /// in the class sets it.
        /// </summary>
        private DimensionErrorCode errorCode;

        private TriangularNotchData data;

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

        public double[,] DischargeTable
        {
            get { return dischargeTable; }
        }

        public DimensionErrorCode ErrorCode
        {
            get { return errorCode; }
        }


        /// <summary>
        /// Stores only the angle in degrees and the head range; the interpolated coefficients are
        /// set later by Init.
        /// </summary>
        public TriangularNotchThinPlateWeir(double notchAngleInGrad, double minHeight, double maxHeight)
        {
            this.notchAngleInGrad = notchAngleInGrad;
            this.minHeight = minHeight;
            this.maxHeight = maxHeight;
        }

        /// <summary>
        /// The result is also kept in the ErrorCode property. The angle limits 20 and 100 match
        /// the table range.
        /// </summary>
        public DimensionErrorCode CheckFlumeDimensions()
        {
                // The two angle conditions cannot both hold, so at most one error code is set.
                errorCode = DimensionErrorCode.noError;
            if (notchAngleInGrad < 20)
                errorCode = DimensionErrorCode.NotchAngelLessThan20;

            if (notchAngleInGrad > 100)
                errorCode = DimensionErrorCode.NotchAngelAbove100;
            
            return errorCode;

        }


        /// <summary>
        /// The tables must be filled before the two interpolations read them. The coefficient and
        /// offset depend only on the angle, so they are computed once here and not for each head.
        /// </summary>
        public void Init()
        {
            data = new TriangularNotchData();
            CreateOffsetCoeffizientTable();
            CreateDischargeCoeffizientTable();
            CalculateInterpolatedDischargeCoeffizient();
            CalculateInterpolatedOffsetCoeffizient();
        }

  
        /// <summary>
        /// Rows are {notch angle in degrees, offset}; GetDischargeValueForHeight divides the offset
        /// by 1000 and adds it to the head.
        /// </summary>
        private void CreateOffsetCoeffizientTable()
        {
            data.offsetCoefficientValues = new double[9, 2]
            {
                { 20, 2.81 },
                { 30, 2.15 },
                { 40, 1.69 },
                { 50, 1.35 },
                { 60, 1.15 },
                { 70, 0.92 },
                { 80, 0.88 },
                { 90, 0.85 },
                { 100, 0.80 }
            }; 
        }

        /// <summary>
        /// Rows are {notch angle in degrees, discharge coefficient}, in 10-degree steps from 20 to
        /// 100.
        /// </summary>
        private void CreateDischargeCoeffizientTable()
        {
            data.dischargeCoefficientValues = new double[9, 2]
            {
                { 20, 0.593 },
                { 30, 0.586 },
                { 40, 0.582 },
                { 50, 0.578 },
                { 60, 0.577 },
                { 70, 0.576 },
                { 80, 0.577 },
                { 90, 0.578 },
                { 100, 0.581 }
            };
        }

        /// <summary>
        /// Linear interpolation by angle with a fixed step of 10 degrees; angles outside 20..100
        /// take the end values instead.
        /// </summary>
        private void CalculateInterpolatedDischargeCoeffizient()
        {

            double before = 0;
            int next = 0;
            double nextValue = 0;
            double diff = 10;

            if(this.notchAngleInGrad < 20)
            {
                data.interpolatedDischargeCoefficient = data.dischargeCoefficientValues[0,1];
                return;
            }
            if (this.notchAngleInGrad > 100)
            {
                data.interpolatedDischargeCoefficient = data.dischargeCoefficientValues[8, 1];
                return;
            }


            // Rows are 10 degrees apart, so the only row that matches is the one with row angle ≤
            // notch angle < row angle + 10. That row supplies before and next, and the row after
            // it supplies nextValue.
            for (int i = 0; i < data.dischargeCoefficientValues.Length / 2; i++)
            {
                //check wenn es exakt diesen wert gibt, daraufsetzen
                
                if (this.notchAngleInGrad >= data.dischargeCoefficientValues[i, 0] && (this.notchAngleInGrad - data.dischargeCoefficientValues[i, 0]) < 10)
                {
                    before = data.dischargeCoefficientValues[i, 1];
                    next = (int)data.dischargeCoefficientValues[i, 0];

                    if ((i + 1) < data.dischargeCoefficientValues.Length  /2)
                    {
                        nextValue = this.data.dischargeCoefficientValues[i + 1, 1];
                    }
                    else {
                        // At exactly 100 degrees there is no following row, so the last row is
                        // reused and the slope is zero, giving 0.581.
                        nextValue = this.data.dischargeCoefficientValues[this.data.dischargeCoefficientValues.Length / 2 - 1, 1];
                    }

                }
            }
            // Example: 65° matches row 60 (0.577) with next value 0.576, giving 0.577 + (−0.001 /
            // 10) × 5 = 0.5765.
            this.data.interpolatedDischargeCoefficient = before + (nextValue - before) / diff * (this.notchAngleInGrad - next);
        }

        /// <summary>
        /// Same interpolation on the offset table. Example: 65° gives 1.15 + ((0.92 − 1.15) / 10) ×
        /// 5 = 1.035.
        /// </summary>
        private void CalculateInterpolatedOffsetCoeffizient()
        {
            double before = 0;
            int next = 0;
            double nextValue = 0;
            double diff = 10;

            if (this.notchAngleInGrad < 20)
            {
                data.interpolatedOffsetCoefficient = data.offsetCoefficientValues[0, 1];
                return;
            }
            if (this.notchAngleInGrad > 100)
            {
                data.interpolatedOffsetCoefficient = data.offsetCoefficientValues[8, 1];
                return;
            }


            for (int i = 0; i < data.offsetCoefficientValues.Length / 2; i++)
            {
                //check wenn es exakt diesen wert gibt, daraufsetzen

                if (this.notchAngleInGrad >= data.offsetCoefficientValues[i, 0] && (this.notchAngleInGrad - data.offsetCoefficientValues[i, 0]) < 10)
                {
                    before = data.offsetCoefficientValues[i, 1];
                    next = (int)data.offsetCoefficientValues[i, 0];

                    if ((i + 1) < data.offsetCoefficientValues.Length / 2)
                    {
                        nextValue = this.data.offsetCoefficientValues[i + 1, 1];
                    }
                    else
                    {
                        nextValue = this.data.offsetCoefficientValues[this.data.offsetCoefficientValues.Length / 2 - 1, 1];
                    }

                }
            }
            this.data.interpolatedOffsetCoefficient = before + (nextValue - before) / diff * (this.notchAngleInGrad - next);
        }

        /// <summary>
        /// Q = Ce · 8/15 · tan(θ/2) · √(2g) · he^2.5, where he is the head plus offset/1000.
        /// Example at 90°: tan 45° = 1, Ce 0.578 and offset 0.85 turn a head of 0.1 into he =
        /// 0.10085, so Q ≈ 0.578 × 0.5333 × 4.4288 × 0.00323 ≈ 0.0044.
        /// </summary>
        public double GetDischargeValueForHeight(double height)
        {
            double notchAngleInRad = this.notchAngleInGrad * Math.PI / 180.0;
            double notchHeight = height + this.data.interpolatedOffsetCoefficient / 1000;

            return this.data.interpolatedDischargeCoefficient * 8.0 / 15.0 * Math.Tan(notchAngleInRad / 2.0) *
                     Math.Sqrt(2 * gravitationalAccelaration) *
                     Math.Pow(notchHeight, 2.5);
        }

        /// <summary>
        /// Berechnet die Linearisierungskennlinie
        /// </summary>
        /// <returns>Die Linearisierungstabelle</returns>
        public float[,] CalcLinearisationTable()
        {
            // With exponent 0.8 the middle point i = 16 lands at 0.5^0.8 ≈ 0.574 of the range;
            // CreateLinPercentTable then validates the table and scales it to percent.
            for (int i = 0; i < numberOfLinearisationPoints; i++)
            {
                // Exponent 0.8 spaces the points more closely toward the upper heads.
                dischargeTable[i, 0] = minHeight + (maxHeight - minHeight) * Math.Pow(i / 32.0, correectionExponent);
                dischargeTable[i, 1] = GetDischargeValueForHeight(dischargeTable[i, 0]);
            }

            linTable = HelpFunctions.CreateLinPercentTable(dischargeTable);

            return linTable;
        }
    }
}
