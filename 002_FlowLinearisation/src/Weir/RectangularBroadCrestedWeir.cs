/*
 * Computes discharge over a rectangular broad-crested weir from a head, and turns a sampled range
 * of heads into a 33-point percentage linearisation table. The constructor only stores dimensions.
 * Init creates the shared data object with the coefficient table, and it must run before
 * GetDischargeValueForHeight or CalcLinearisationTable. Each discharge call writes the head and
 * its ratios to weirLength and weirHeight into data. CalculateInterpolatedDischargeCoeffizient
 * then reads them back from there to interpolate the coefficient. CalcLinearisationTable fills
 * dischargeTable point by point and passes it to HelpFunctions.CreateLinPercentTable, while
 * CheckFlumeDimensions reports ratio limits without stopping the calculation.
 */
using System;

namespace FlowLinearisation.Weir
{
    public class RectangularBroadCrestedWeir : FlowLinearisationInterface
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
        /// Breite des Wehes
        /// </summary>
        private double weirWidth;
        /// <summary>
        /// //sector H
        /// </summary>
        private double weirHeight;
        /// <summary>
        /// //sector L
        /// </summary>
        private double weirLength;
        /// <summary>
        /// Erdbeschleunigung
        /// </summary>
        private const double gravitationalAccelaration = 9.807;
        /// <summary>
        /// Anzahl der LinearisierungsPunkte
        /// </summary>
        private const int numberOfLinearisationPoints = 33;
        /// <summary>
        /// Korrekturexponent falls lin unrund ist
        /// </summary>
        protected double correectionExponent = 1.2;
        /// <summary>
        /// Temp für die Berechnung
        /// </summary>
        private CoefficientApproachData data;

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
        /// Returns the same array that CalcLinearisationTable fills, not a copy, so it shows
        /// heights in column 0 and discharges in column 1 of the latest calculation, and zeros
        /// before the first one.
        /// </summary>
        public double[,] DischargeTable
        {
            get { return dischargeTable; }
        }


        /// <summary>
        /// Only stores the dimensions and head range; nothing is validated here, and Init must
        /// still run before any discharge is computed.
        /// </summary>
        public RectangularBroadCrestedWeir(double weirHeight, double weirLength, double weirWidth, double minHeight, double maxHeight)
        {
            this.weirHeight = weirHeight;
            this.weirLength = weirLength;
            this.weirWidth = weirWidth;
            this.minHeight = minHeight;
            this.maxHeight = maxHeight;
        }

        /// <summary>
        /// Both limits use maxHeight, the largest head that will be sampled: the head-to-length
        /// ratio may reach 1.8 and the head-to-height ratio 1.6, the last column and last row of
        /// the coefficient table. When both are exceeded the second check overwrites the first, so
        /// the height-ratio code is returned.
        /// </summary>
        public DimensionErrorCode CheckFlumeDimensions()
        {
            DimensionErrorCode errorCode = DimensionErrorCode.noError;

            if ((maxHeight / weirLength) > 1.8)
                errorCode = DimensionErrorCode.weirToWatersurfaceHeightToweirLengthRatioToLarge;
            if ((maxHeight / weirHeight) > 1.6)
                errorCode = DimensionErrorCode.weirToWatersurfaceHeightToweirHeigtRatioToLarge;

            return errorCode;
        }

        public void Init()
        {
            // A fresh data object on each Init discards the ratios and coefficient left by earlier
            // calls.
            data = new CoefficientApproachData();
            CreateDischargeCoeffizientTables();
        }

        /// <summary>
        /// Rows step the head-to-height ratio by 0.1 from 0 to 1.6 (17 rows) and columns step the
        /// head-to-length ratio by 0.1 from 0 to 1.8 (19 columns), so a table index is the ratio
        /// times ten.
        /// </summary>
        private void CreateDischargeCoeffizientTables()
        {
            //sector Cp(H/L,H/L)
            data.dischargeCoefficientValues = new double[,]
                {
                    {0.845, 0.845, 0.845, 0.845, 0.858, 0.867, 0.882, 0.89, 0.922, 0.945, 0.968, 0.99, 1.013, 1.036, 1.059, 1.082, 1.103, 1.127, 1.145},
                    {0.85, 0.85, 0.85, 0.85, 0.861, 0.87, 0.885, 0.893, 0.925, 0.948, 0.971, 0.993, 1.016, 1.039, 1.062, 1.085, 1.106, 1.13, 1.148},
                    {0.855, 0.855, 0.855, 0.855, 0.864, 0.874, 0.888, 0.907, 0.93, 0.954, 0.977, 1.001, 1.026, 1.05, 1.074, 1.096, 1.12, 1.142, 1.159},
                    {0.864, 0.864, 0.864, 0.864, 0.868, 0.879, 0.894, 0.913, 0.936, 0.961, 0.986, 1.011, 1.037, 1.061, 1.085, 1.11, 1.132, 1.152, 1.169},
                    {0.873, 0.873, 0.873, 0.873, 0.874, 0.885, 0.901, 0.92, 0.945, 0.969, 0.995, 1.021, 1.047, 1.072, 1.097, 1.122, 1.144, 1.163, 1.18},
                    {0.882, 0.882, 0.882, 0.882, 0.883, 0.894, 0.909, 0.929, 0.954, 0.978, 1.005, 1.032, 1.057, 1.083, 1.109, 1.133, 1.154, 1.173, 1.188},
                    {0.892, 0.892, 0.892, 0.892, 0.894, 0.904, 0.92, 0.941, 0.964, 0.99, 1.016, 1.043, 1.067, 1.094, 1.12, 1.143, 1.164, 1.182, 1.196},
                    {0.901, 0.901, 0.901, 0.901, 0.906, 0.916, 0.932, 0.952, 0.975, 1, 1.026, 1.052, 1.077, 1.104, 1.129, 1.152, 1.171, 1.188, 1.203},
                    {0.911, 0.911, 0.911, 0.912, 0.916, 0.926, 0.942, 0.962, 0.985, 1.01, 1.036, 1.062, 1.086, 1.112, 1.136, 1.158, 1.176, 1.194, 1.209},
                    {0.92, 0.921, 0.921, 0.922, 0.926, 0.936, 0.952, 0.972, 0.996, 1.02, 1.046, 1.072, 1.096, 1.12, 1.143, 1.163, 1.181, 1.199, 1.214},
                    {0.929, 0.929, 0.929, 0.931, 0.936, 0.946, 0.962, 0.982, 1.006, 1.031, 1.056, 1.081, 1.106, 1.128, 1.15, 1.169, 1.187, 1.204, 1.22},
                    {0.934, 0.935, 0.937, 0.94, 0.946, 0.956, 0.972, 0.993, 1.017, 1.042, 1.066, 1.092, 1.115, 1.138, 1.159, 1.177, 1.195, 1.212, 1.228},
                    {0.938, 0.941, 0.944, 0.949, 0.956, 0.966, 0.982, 1.004, 1.028, 1.053, 1.077, 1.103, 1.126, 1.148, 1.168, 1.186, 1.204, 1.222, 1.237},
                    {0.942, 0.946, 0.951, 0.957, 0.966, 0.977, 0.993, 1.016, 1.04, 1.063, 1.089, 1.114, 1.136, 1.158, 1.178, 1.196, 1.214, 1.232, 1.25},
                    {0.948, 0.953, 0.959, 0.967, 0.975, 0.986, 1.005, 1.028, 1.05, 1.075, 1.101, 1.124, 1.147, 1.168, 1.187, 1.206, 1.224, 1.244, 1.266},
                    {0.955, 0.961, 0.968, 0.975, 0.984, 0.997, 1.018, 1.04, 1.061, 1.086, 1.111, 1.134, 1.156, 1.176, 1.196, 1.215, 1.235, 1.258, 1.277},
                    {0.964, 0.972, 0.978, 0.985,0.994, 1.01, 1.03, 1.05, 1.073, 1.096, 1.119, 1.142, 1.164, 1.184, 1.204, 1.224, 1.245, 1.268, 1.289}
                };
        }

        /// <summary>
        /// Bilinear interpolation at the ratios last stored by GetDischargeValueForHeight: for each
        /// ratio it finds the 0.1 grid points below and above and the offset from the lower one,
        /// interpolates along the length ratio in two neighbouring rows, then between those rows
        /// along the height ratio.
        /// </summary>
        private double CalculateInterpolatedDischargeCoeffizient()
        {

            double currentWeirToWatersurfaceHeightToweirLengthRatio = 0;
            double nextWeirToWatersurfaceHeightToweirLengthRatio = 0;
            double currentWeirToWatersurfaceHeightToweirHeigtRatio = 0;
            double nextWeirToWatersurfaceHeightToweirHeigtRatio = 0;
            double weirToWatersurfaceHeightToweirLengthRatioBefore = 0;
            double weirToWatersurfaceHeightToweirHeigtRatioBefore = 0;


            // Rounding to one decimal can go up or down, so the branches below test whether the
            // rounded value lies below or above the exact ratio.
            double weirToWatersurfaceHeightToweirLengthRatio = (Math.Round(data.weirToWatersurfaceHeightToweirLengthRatio,1));
            double weirToWatersurfaceHeightToweirHeigtRatio = (Math.Round(data.weirToWatersurfaceHeightToweirHeigtRatio,1));
            
            // Rounded down: the rounded value is the lower grid point and one step up is the upper
            // one. Example: ratio 0.43 rounds to 0.4, bracket 0.4 to 0.5, offset 0.03, which
            // becomes weight 0.3 after the later multiplication by ten.
            if (weirToWatersurfaceHeightToweirLengthRatio <= data.weirToWatersurfaceHeightToweirLengthRatio)
            {
                currentWeirToWatersurfaceHeightToweirLengthRatio = weirToWatersurfaceHeightToweirLengthRatio;
                if ((weirToWatersurfaceHeightToweirLengthRatio + 0.1) <= 1.8)
                    nextWeirToWatersurfaceHeightToweirLengthRatio = weirToWatersurfaceHeightToweirLengthRatio + 0.1;
                else
                    currentWeirToWatersurfaceHeightToweirLengthRatio = weirToWatersurfaceHeightToweirLengthRatio;
                weirToWatersurfaceHeightToweirLengthRatioBefore = data.weirToWatersurfaceHeightToweirLengthRatio - weirToWatersurfaceHeightToweirLengthRatio;
            }
            else
            {
                //denk nicht das da was geht, eventuell aber schon , vlt unten mehr durch 10 teielen und oben hoch rechnen
                if ((weirToWatersurfaceHeightToweirLengthRatio - 0.1) > 0)
                {
                    currentWeirToWatersurfaceHeightToweirLengthRatio = weirToWatersurfaceHeightToweirLengthRatio - 0.1;
                }
                else
                    nextWeirToWatersurfaceHeightToweirLengthRatio = weirToWatersurfaceHeightToweirLengthRatio;
                nextWeirToWatersurfaceHeightToweirLengthRatio = weirToWatersurfaceHeightToweirLengthRatio;
                // Rounded up: the offset is measured from the grid point one step below. Example:
                // ratio 0.47 rounds to 0.5, bracket 0.4 to 0.5, offset 0.47 − 0.4 = 0.07, weight
                // 0.7.
                weirToWatersurfaceHeightToweirLengthRatioBefore = data.weirToWatersurfaceHeightToweirLengthRatio - currentWeirToWatersurfaceHeightToweirLengthRatio;
            }


            // Same bracketing for the head-to-height ratio, whose upper limit is 1.6 instead of
            // 1.8.
            if (weirToWatersurfaceHeightToweirHeigtRatio <= data.weirToWatersurfaceHeightToweirHeigtRatio)
            {
                currentWeirToWatersurfaceHeightToweirHeigtRatio = weirToWatersurfaceHeightToweirHeigtRatio;
                if ((weirToWatersurfaceHeightToweirHeigtRatio + 0.1) <= 1.6)
                    nextWeirToWatersurfaceHeightToweirHeigtRatio = weirToWatersurfaceHeightToweirHeigtRatio + 0.1;
                else
                    currentWeirToWatersurfaceHeightToweirHeigtRatio = weirToWatersurfaceHeightToweirHeigtRatio;
                weirToWatersurfaceHeightToweirHeigtRatioBefore = data.weirToWatersurfaceHeightToweirHeigtRatio - weirToWatersurfaceHeightToweirHeigtRatio;
            }
            else
            {
                if ((weirToWatersurfaceHeightToweirHeigtRatio - 0.1) > 0)
                {
                    currentWeirToWatersurfaceHeightToweirHeigtRatio = weirToWatersurfaceHeightToweirHeigtRatio - 0.1;
                }
                else
                    currentWeirToWatersurfaceHeightToweirHeigtRatio = weirToWatersurfaceHeightToweirHeigtRatio;
                nextWeirToWatersurfaceHeightToweirHeigtRatio = weirToWatersurfaceHeightToweirHeigtRatio;
                weirToWatersurfaceHeightToweirHeigtRatioBefore = data.weirToWatersurfaceHeightToweirHeigtRatio - currentWeirToWatersurfaceHeightToweirHeigtRatio;
            }


            // Grid values become indices by times ten and rounding, which also absorbs float error
            // such as 0.4 + 0.1 not being exactly 0.5; indices are capped at the last column 18
            // and the last row 16.
            int hwl =(int)(Math.Round(currentWeirToWatersurfaceHeightToweirLengthRatio * 10));
            if (hwl > 18) { hwl = 18; }

            int hwhst= (int)(Math.Round(nextWeirToWatersurfaceHeightToweirLengthRatio *10));
            if (hwhst > 18) { hwhst = 18; }


            int hwst = (int)(Math.Round(currentWeirToWatersurfaceHeightToweirHeigtRatio *10));
            if (hwst >16) { hwst = 16; }
            int hwhwl = (int)(Math.Round(nextWeirToWatersurfaceHeightToweirHeigtRatio *10));
            if (hwhwl >16) { hwhwl = 16; }


            // Interpolate along the length ratio in the lower height-ratio row; the offset times
            // ten is the fraction of the 0.1 step.
            double wst0wl0 = data.dischargeCoefficientValues[hwst, hwl];
            double wst0wl10 = data.dischargeCoefficientValues[hwst, hwhst];
            double y0 = wst0wl0 + (wst0wl10 - wst0wl0) * (weirToWatersurfaceHeightToweirLengthRatioBefore*10);

            // Same interpolation along the length ratio, now in the upper height-ratio row.
            double wst10wl0 = data.dischargeCoefficientValues[hwhwl, hwl];
            double wst10wl10 = data.dischargeCoefficientValues[hwhwl, hwhst];
            double y10 = wst10wl0 + (wst10wl10 - wst10wl0) * (weirToWatersurfaceHeightToweirLengthRatioBefore * 10);


            // Example: with y0 = 0.90, y10 = 0.92 and a height-ratio offset of 0.05, the result is
            // 0.90 + 0.02 × 0.5 = 0.91.
            return y0 + (y10 - y0) * (weirToWatersurfaceHeightToweirHeigtRatioBefore*10);
        }

        /// <summary>
        /// Stores the head and its ratios in data before interpolating, because
        /// CalculateInterpolatedDischargeCoeffizient reads them from there; data exists only after
        /// Init.
        /// </summary>
        public double GetDischargeValueForHeight(double height)
        {
            data.weirToWatersurfaceHeight = height;
            data.weirToWatersurfaceHeightToweirLengthRatio = data.weirToWatersurfaceHeight / weirLength;
            // These index fields truncate rather than round; the interpolation computes its own
            // rounded indices from the ratios.
            data.weirToWatersurfaceHeightToweirLengthIndex = (int)((data.weirToWatersurfaceHeightToweirLengthRatio) * 10);

            data.weirToWatersurfaceHeightToweirHeigtRatio = data.weirToWatersurfaceHeight / weirHeight;
            data.weirToWatersurfaceHeightToweirHeigtIndex = (int)((data.weirToWatersurfaceHeightToweirHeigtRatio) * 10);

            data.dischargeCoefficient = CalculateInterpolatedDischargeCoeffizient();
            // Q = (2/3)^(3/2) · √g · width · C · h^(3/2); the constant part is about 0.5443 ×
            // 3.1316 ≈ 1.7046, and 1.0F/2.0F is exactly 0.5. Example: width 1, coefficient 1, head
            // 0.25 gives 1.7046 × 0.125 ≈ 0.213.
            return Math.Pow(2.0 / 3.0, 3.0 / 2.0) *
                        Math.Pow(gravitationalAccelaration, 1.0F / 2.0F) *
                        weirWidth * data.dischargeCoefficient * Math.Pow(data.weirToWatersurfaceHeight, (double)3 / 2);
        }

        /// <summary>
        /// Berechnet die Linearisierungskennlinie
        /// </summary>
        /// <returns>Die Linearisierungstabelle</returns>
        public float[,] CalcLinearisationTable()
        {
            // With exponent 1.2 the middle point i = 16 lands at 0.5^1.2 ≈ 0.435 of the height
            // range.
            for (int i = 0; i < numberOfLinearisationPoints; i++)
            {
                // Heights run from minHeight at i = 0 to maxHeight at i = 32, spaced by the power
                // law (i/32)^exponent. An exponent above 1 packs points toward low heads.
                dischargeTable[i, 0] = minHeight + (maxHeight - minHeight) * Math.Pow(i / 32.0, correectionExponent);
                // Each call overwrites the ratios and coefficient held in data, so afterwards data
                // describes the last point, maxHeight.
                dischargeTable[i, 1] = GetDischargeValueForHeight(dischargeTable[i, 0]);
            }

            // CreateLinPercentTable throws when a value is negative, a row falls below the one
            // before, or no discharge is positive. Otherwise it returns both columns rescaled to
            // 0–100 % between the first and last row, and the result replaces linTable.
            linTable = HelpFunctions.CreateLinPercentTable(dischargeTable);

            return linTable;
        }
    }
}
