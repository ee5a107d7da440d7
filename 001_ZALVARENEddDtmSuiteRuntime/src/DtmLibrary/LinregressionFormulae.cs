/*
 * Builds calibration curves from measured points for plotting. Each formula class skips inactive
 * points, widens the shared Min/Max X and Y range fields to cover the active ones, and returns a
 * new array of curve points. The step variant draws a staircase. The weight variant fits y against
 * ln x. The exponential family fits density against ln x: it converts measured values to density
 * and the sampled curve back to the unit through the GetValueInDensity and GetValueInUnit
 * overrides of its subclasses. Nothing in GetRegressionCurve resets the range fields, so the
 * rounded graphic limits used for sampling depend on what earlier calls on the same instance left
 * there.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
	using System;
	using System.Collections;
    /// <summary>
    /// Holds the X and Y range shared by every formula, the correlation status and the unit
    /// conversions that subclasses override; the default conversions return their input and the
    /// default curve is empty.
    /// </summary>
    public abstract class ProTracLinRegressionFormularBase
    {
        public enum CorrelationStatusEnum
        {
            notset,
            ok,
            warning,
            error
        }
        /// <summary>
        /// Number of samples each fitted curve is evaluated at: samples start at MinXGraphic and
        /// advance by one 128th of the graphic X span, so the last sample sits one step short of
        /// MaxXGraphic.
        /// </summary>
        protected static int RegressionPoints = 128;
        /// <summary>
        /// Tolerance for treating a double as zero or as a conversion pole; X values within it are
        /// left out of the log fits because their logarithm is not finite or is very large in
        /// magnitude.
        /// </summary>
        protected static double compareThreshold = 0.0000001;
        /// <summary>
        /// Starts as notset, the enum default; only the exponential formula writes it, after a call
        /// that saw at least one active point.
        /// </summary>
        protected ProTracLinRegressionFormularBase.CorrelationStatusEnum CorrelationStatusValue;
        /// <summary>
        /// The four range fields start at 0, and each GetRegressionCurve call only widens them to
        /// include active points, so 0 stays inside the range unless a caller sets the properties
        /// first.
        /// </summary>
        protected double MinXValue;
        protected double MaxXValue;
        protected double MinYValue;
        protected double MaxYValue;
        public ProTracLinRegressionFormularBase.CorrelationStatusEnum CorrelationStatus
        {
            get
            {
                return this.CorrelationStatusValue;
            }
        }
        /// <summary>
        /// Maps a density back to the measured unit; the base returns its input unchanged, so
        /// formulas that do not override the pair fit Y directly.
        /// </summary>
        public virtual double GetValueInUnit(double valueInDensity)
        {
            return valueInDensity;
        }
        public virtual double GetValueInDensity(double valueInUnit)
        {
            return valueInUnit;
        }
        public virtual LinearizationPoint[] GetRegressionCurve(LinearizationPoint[] points)
        {
            return new LinearizationPoint[0];
        }
        public double MinX
        {
            get
            {
                return this.MinXValue;
            }
            set
            {
                this.MinXValue = value;
            }
        }
        public double MaxX
        {
            get
            {
                return this.MaxXValue;
            }
            set
            {
                this.MaxXValue = value;
            }
        }
        public double MinY
        {
            get
            {
                return this.MinYValue;
            }
            set
            {
                this.MinYValue = value;
            }
        }
        public double MaxY
        {
            get
            {
                return this.MaxYValue;
            }
            set
            {
                this.MaxYValue = value;
            }
        }
        /// <summary>
        /// Rounds the lower bound outward by mirroring it through CalcMaxShowVal: a MinX of -37
        /// becomes -50, while a MinX of 0 or above comes back unchanged because CalcMaxShowVal
        /// passes non-positive input through.
        /// </summary>
        public double MinXGraphic
        {
            get
            {
                return -ProTracLinRegressionFormularBase.CalcMaxShowVal(-this.MinXValue);
            }
        }
        /// <summary>
        /// Rounded upper limit for the X axis, and also the right end that the step and fitted
        /// curves are drawn to.
        /// </summary>
        public double MaxXGraphic
        {
            get
            {
                return ProTracLinRegressionFormularBase.CalcMaxShowVal(this.MaxXValue);
            }
        }
        public double MinYGraphic
        {
            get
            {
                return -ProTracLinRegressionFormularBase.CalcMaxShowVal(-this.MinYValue);
            }
        }
        public double MaxYGraphic
        {
            get
            {
                return ProTracLinRegressionFormularBase.CalcMaxShowVal(this.MaxYValue);
            }
        }
        /// <summary>
        /// Overload used by all four graphic properties, with the general floor of 10^-3 for tiny
        /// values.
        /// </summary>
        protected static double CalcMaxShowVal(double dVal)
        {
            return ProTracLinRegressionFormularBase.CalcMaxShowVal(dVal, false);
        }
        /// <summary>
        /// Rounds a positive value up to a round axis limit, with the mantissa of its decimal
        /// exponent picking a factor of 2, 5 or 10. For 37, log10 is 1.568, the exponent 1 and the
        /// mantissa 3.7; that is at most 4.75, so the result is 50, while 10 has mantissa 1 and
        /// gives 20. Zero and negative input is returned unchanged.
        /// </summary>
        protected static double CalcMaxShowVal(double dVal, bool isDegApi)
        {
            double result = dVal;
            if (dVal > 0.0)
            {
                double logValue = Math.Log10(dVal);
                int exponent = (int)Math.Floor(logValue);
                // The mantissa is rounded to six places before the threshold tests, so
                // 4.7500000001 counts as 4.75 and takes the factor-5 branch.
                double mantissa = Math.Round(Math.Pow(10.0, logValue - (double)exponent), 6);
                // Tiny values are clamped to a floor. With isDegApi an exponent of -7 or less
                // becomes 10^-6 with mantissa 1; otherwise -4 or less becomes 10^-3, so 0.00005
                // yields 0.002.
                if (isDegApi)
                {
                    if (exponent <= -7)
                    {
                        exponent = -6;
                        mantissa = 1.0;
                    }
                }
                else if (exponent <= -4)
                {
                    exponent = -3;
                    mantissa = 1.0;
                }
                if (mantissa <= 0.95)
                {
                    result = Math.Pow(10.0, (double)exponent);
                }
                else if (mantissa <= 1.9)
                {
                    result = Math.Pow(10.0, (double)exponent) * 2.0;
                }
                else if (mantissa <= 4.75)
                {
                    result = Math.Pow(10.0, (double)exponent) * 5.0;
                }
                else
                {
                    result = Math.Pow(10.0, (double)exponent) * 10.0;
                }
            }
            return result;
        }
    }
    /// <summary>
    /// The curve is the active points copied in input order, with no fitting or sorting; inactive
    /// points are dropped and do not widen the range.
    /// </summary>
    public class ProTracLinRegressionFormularLinear : ProTracLinRegressionFormularBase
    {
        public override LinearizationPoint[] GetRegressionCurve(LinearizationPoint[] points)
        {
            ArrayList curvePoints = new ArrayList();
            foreach (LinearizationPoint point in points)
            {
                if (point.IsActive)
                {
                    // Each curve point is a new instance built from X and Y, not the input object
                    // itself.
                    curvePoints.Add(new LinearizationPoint(point.X, point.Y));
                    if (point.X > this.MaxXValue)
                    {
                        this.MaxXValue = point.X;
                    }
                    if (point.X < this.MinXValue)
                    {
                        this.MinXValue = point.X;
                    }
                    if (point.Y > this.MaxYValue)
                    {
                        this.MaxYValue = point.Y;
                    }
                    if (point.Y < this.MinYValue)
                    {
                        this.MinYValue = point.Y;
                    }
                }
            }
            LinearizationPoint[] result = new LinearizationPoint[curvePoints.Count];
            curvePoints.CopyTo(result);
            return result;
        }
    }
    /// <summary>
    /// Draws a staircase through the active points in input order. Each point holds its Y until the
    /// next point's X, where the curve jumps vertically, and the first and last levels are
    /// stretched to the graphic X limits.
    /// </summary>
    public class ProTracLinRegressionFormularStep : ProTracLinRegressionFormularBase
    {
        public override LinearizationPoint[] GetRegressionCurve(LinearizationPoint[] points)
        {
            ArrayList curvePoints = new ArrayList();
            // Empty input adds nothing. Input with no active point yields the single point
            // (MaxXGraphic, 0), because lastY keeps its start value.
            if (points.Length != 0)
            {
                double lastY = 0.0;
                foreach (LinearizationPoint point in points)
                {
                    if (point.IsActive)
                    {
                        // Only the first active point widens MinX, and it does so before
                        // MinXGraphic is read, so the first level starts at the rounded lower
                        // limit. For points (1,10) and (3,20) on fresh ranges the curve is (0,10),
                        // (3,10), (3,20), (5,20), where 5 is MaxXGraphic for a MaxX of 3.
                        if (curvePoints.Count == 0)
                        {
                            double firstX = point.X;
                            if (firstX < this.MinXValue)
                            {
                                this.MinXValue = firstX;
                            }
                            curvePoints.Add(new LinearizationPoint(this.MinXGraphic, point.Y));
                        }
                        else
                        {
                            // Two points at the same X form the vertical riser from the previous
                            // level to this point's level.
                            curvePoints.Add(new LinearizationPoint(point.X, lastY));
                            curvePoints.Add(new LinearizationPoint(point.X, point.Y));
                        }
                        double pointX = point.X;
                        if (pointX > this.MaxXValue)
                        {
                            this.MaxXValue = pointX;
                        }
                        lastY = point.Y;
                        if (point.Y > this.MaxYValue)
                        {
                            this.MaxYValue = point.Y;
                        }
                        if (point.Y < this.MinYValue)
                        {
                            this.MinYValue = point.Y;
                        }
                    }
                }
                // By now every active point has widened MaxX, so the last level extends to the
                // rounded upper limit.
                curvePoints.Add(new LinearizationPoint(this.MaxXGraphic, lastY));
            }
            LinearizationPoint[] result = new LinearizationPoint[curvePoints.Count];
            curvePoints.CopyTo(result);
            return result;
        }
    }
    public class ProTracLinRegressionFormularStepDegApi : ProTracLinRegressionFormularStep
    {
    }
    /// <summary>
    /// Fits y = slope·ln(x) + intercept by least squares over the active points. When a non-zero
    /// null rate is set, the fit is anchored so the curve reaches y = 0 at x equal to that rate.
    /// </summary>
    public class ProTracLinRegressionFormularWeightrac : ProTracLinRegressionFormularBase
    {
        /// <summary>
        /// X value at which the fitted curve is forced through zero; a value within
        /// compareThreshold of 0 turns the anchor off.
        /// </summary>
        private double WeighCountNullRateValue;
        public ProTracLinRegressionFormularWeightrac(double WeighCountNullRate)
        {
            this.WeighCountNullRate = WeighCountNullRate;
        }
        public double WeighCountNullRate
        {
            get
            {
                return this.WeighCountNullRateValue;
            }
            set
            {
                this.WeighCountNullRateValue = value;
            }
        }
        /// <summary>
        /// Collects active X and Y while widening the ranges, fits in ln x, then samples the curve
        /// on the graphic limits; with no active point, or too few for a fit, the result is empty.
        /// </summary>
        public override LinearizationPoint[] GetRegressionCurve(LinearizationPoint[] points)
        {
            ArrayList curvePoints = new ArrayList();
            ArrayList xValues = new ArrayList();
            ArrayList yValues = new ArrayList();
            foreach (LinearizationPoint point in points)
            {
                if (point.IsActive)
                {
                    xValues.Add(point.X);
                    yValues.Add(point.Y);
                    if (point.X < this.MinXValue)
                    {
                        this.MinXValue = point.X;
                    }
                    if (point.X > this.MaxXValue)
                    {
                        this.MaxXValue = point.X;
                    }
                    if (point.Y > this.MaxYValue)
                    {
                        this.MaxYValue = point.Y;
                    }
                    if (point.Y < this.MinYValue)
                    {
                        this.MinYValue = point.Y;
                    }
                }
            }
            if (xValues.Count > 0)
            {
                // ArrayList holds boxed doubles; ToArray with typeof(double) turns them into typed
                // arrays for indexed access.
                double[] xs = (double[])xValues.ToArray(typeof(double));
                double[] ys = (double[])yValues.ToArray(typeof(double));
                // The null rate is folded into the X range so that the sampled curve covers the
                // anchor point.
                if (this.WeighCountNullRate < this.MinXValue)
                {
                    this.MinXValue = this.WeighCountNullRate;
                }
                if (this.WeighCountNullRate > this.MaxXValue)
                {
                    this.MaxXValue = this.WeighCountNullRate;
                }
                int count = xs.Length;
                double n = (double)count;
                double logX = 0.0;
                double y = 0.0;
                // With an anchor, (ln rate, 0) seeds the sums as one extra point, and n counts it.
                bool hasNullRate = Math.Abs(this.WeighCountNullRate - 0.0) >= ProTracLinRegressionFormularBase.compareThreshold;
                if (hasNullRate)
                {
                    logX = Math.Log(this.WeighCountNullRate);
                    y = 0.0;
                    n += 1.0;
                }
                double sumLogX = logX;
                double sumY = y;
                double sumLogXY = logX * y;
                double sumLogXSquared = logX * logX;
                double sumYSquared = y * y;
                // X values near zero add nothing to the sums and are taken out of n, so the
                // averages use only points that entered the sums.
                for (int i = 0; i < count; i++)
                {
                    if (Math.Abs(xs[i] - 0.0) < ProTracLinRegressionFormularBase.compareThreshold)
                    {
                        n -= 1.0;
                    }
                    else
                    {
                        logX = Math.Log(xs[i]);
                        y = ys[i];
                        sumLogX += logX;
                        sumY += y;
                        sumLogXY += logX * y;
                        sumLogXSquared += logX * logX;
                        sumYSquared += y * y;
                    }
                }
                // Needs at least two active points, or one plus the anchor; the count comes from
                // xs, which still holds points whose X was near zero.
                if (xs.Length >= 2 || (xs.Length >= 1 && hasNullRate))
                {
                    // Least-squares slope: the centred cross sum of ln x and y over the centred
                    // sum of squares of ln x.
                    double covariance = sumLogXY - 1.0 / n * sumLogX * sumY;
                    double variance = sumLogXSquared - 1.0 / n * sumLogX * sumLogX;
                    double slope = covariance / variance;
                    double intercept = 0.0;
                    // Anchored case: the intercept makes slope·ln(rate) + intercept equal 0. With
                    // rate 10 and one point (100, 5), n is 2, the slope is about 2.17 (5/ln 10)
                    // and the intercept is -5, so the curve gives 0 at 10 and 5 at 100.
                    if (hasNullRate)
                    {
                        intercept = -slope * Math.Log(this.WeighCountNullRate);
                    }
                    else
                    {
                        // Unanchored case: the line passes through the mean of ln x and the mean
                        // of y.
                        intercept = 1.0 / n * sumY - slope * (1.0 / n * sumLogX);
                    }
                    // Samples run over the rounded graphic limits rather than the data range, so
                    // the curve reaches the axis ends.
                    double step = (this.MaxXGraphic - this.MinXGraphic) / (double)ProTracLinRegressionFormularBase.RegressionPoints;
                    for (int j = 0; j < ProTracLinRegressionFormularBase.RegressionPoints; j++)
                    {
                        double x = this.MinXGraphic + (double)j * step;
                        double curveY = slope * Math.Log(x) + intercept;
                        curvePoints.Add(new LinearizationPoint(x, curveY));
                    }
                }
            }
            LinearizationPoint[] result = new LinearizationPoint[curvePoints.Count];
            curvePoints.CopyTo(result);
            return result;
        }
    }
    /// <summary>
    /// Fits density = slope·ln(x) + intercept, with each measured Y first turned into a density by
    /// GetValueInDensity and each sampled density turned back by GetValueInUnit. It also reports
    /// the absolute correlation of ln x against density and grades it in CorrelationStatus.
    /// </summary>
    public class ProTracLinRegressionFormularExponentiell : ProTracLinRegressionFormularBase
    {
        /// <summary>
        /// Used only in the one-point case, where their product sets the curve's exponent.
        /// </summary>
        private double AbsorbtionCoeffValue;
        private double ThicknessValue;
        /// <summary>
        /// NaN until a call sees an active point; from then on it is 1 unless a correlation can be
        /// computed.
        /// </summary>
        private double CorrelationCoeffValue = double.NaN;
        public ProTracLinRegressionFormularExponentiell(double Thickness, double AbsorbtionCoeff)
        {
            this.AbsorbtionCoeff = AbsorbtionCoeff;
            this.Thickness = Thickness;
        }
        public double AbsorbtionCoeff
        {
            get
            {
                return this.AbsorbtionCoeffValue;
            }
            set
            {
                this.AbsorbtionCoeffValue = value;
            }
        }
        public double Thickness
        {
            get
            {
                return this.ThicknessValue;
            }
            set
            {
                this.ThicknessValue = value;
            }
        }
        public double CorrelationCoeff
        {
            get
            {
                return this.CorrelationCoeffValue;
            }
        }
        /// <summary>
        /// With no active point the result is empty and neither the correlation nor the status
        /// changes. Otherwise 128 samples are returned, or two points in the flat fallback.
        /// </summary>
        public override LinearizationPoint[] GetRegressionCurve(LinearizationPoint[] points)
        {
            ArrayList curvePoints = new ArrayList();
            ArrayList xValues = new ArrayList();
            ArrayList yValues = new ArrayList();
            foreach (LinearizationPoint point in points)
            {
                if (point.IsActive)
                {
                    xValues.Add(point.X);
                    yValues.Add(point.Y);
                    if (point.X < this.MinXValue)
                    {
                        this.MinXValue = point.X;
                    }
                    if (point.X > this.MaxXValue)
                    {
                        this.MaxXValue = point.X;
                    }
                    if (point.Y > this.MaxYValue)
                    {
                        this.MaxYValue = point.Y;
                    }
                    if (point.Y < this.MinYValue)
                    {
                        this.MinYValue = point.Y;
                    }
                }
            }
            if (xValues.Count > 0)
            {
                double[] xs = (double[])xValues.ToArray(typeof(double));
                double[] ys = (double[])yValues.ToArray(typeof(double));
                double correlation = 1.0;
                double logX = 0.0;
                double density = 0.0;
                double sumLogX = 0.0;
                double sumDensity = 0.0;
                double sumLogXDensity = 0.0;
                double sumLogXSquared = 0.0;
                double sumDensitySquared = 0.0;
                int count = xs.Length;
                // n drops by one for each X near zero, so the means below use only points that
                // entered the sums.
                double n = (double)count;
                for (int i = 0; i < count; i++)
                {
                    if (Math.Abs(xs[i] - 0.0) < ProTracLinRegressionFormularBase.compareThreshold)
                    {
                        n -= 1.0;
                    }
                    else
                    {
                        logX = Math.Log(xs[i]);
                        // Y is converted to density before summing, so the fit is linear in the
                        // subclass's density scale, not in its unit.
                        density = this.GetValueInDensity(ys[i]);
                        sumLogX += logX;
                        sumDensity += density;
                        sumLogXDensity += logX * density;
                        sumLogXSquared += logX * logX;
                        sumDensitySquared += density * density;
                    }
                }
                // Stays 1 when n is not positive or either spread is zero; the local correlation
                // then also stays 1, which keeps the status ok.
                this.CorrelationCoeffValue = 1.0;
                if (n > 0.0)
                {
                    double covariance = sumLogXDensity - 1.0 / n * sumLogX * sumDensity;
                    // Product of the spreads of ln x and of density, each scaled by n; it is zero
                    // when either set is constant.
                    double deviationProduct = Math.Sqrt((sumLogXSquared - 1.0 / n * sumLogX * sumLogX) * (sumDensitySquared - 1.0 / n * sumDensity * sumDensity));
                    if (deviationProduct != 0.0)
                    {
                        // Absolute Pearson coefficient. The stored copy is rounded to six places,
                        // while the grading below uses the unrounded value.
                        correlation = Math.Abs(covariance / deviationProduct);
                        this.CorrelationCoeffValue = Math.Round(correlation, 6);
                    }
                }
                // Three or more active points use the least-squares line; one or two use an exact
                // exponential through the points.
                if (xs.Length > 2)
                {
                    double sxy = sumLogXDensity - 1.0 / n * sumLogX * sumDensity;
                    double sxx = sumLogXSquared - 1.0 / n * sumLogX * sumLogX;
                    double slope = sxy / sxx;
                    double intercept = 1.0 / n * sumDensity - slope * (1.0 / n * sumLogX);
                    double step = (this.MaxXGraphic - this.MinXGraphic) / (double)ProTracLinRegressionFormularBase.RegressionPoints;
                    for (int j = 0; j < ProTracLinRegressionFormularBase.RegressionPoints; j++)
                    {
                        double x = this.MinXGraphic + (double)j * step;
                        // Each sampled density is mapped back to the unit, so the returned Y is in
                        // the same unit as the input Y.
                        double valueInDensity = slope * Math.Log(x) + intercept;
                        double valueInUnit = this.GetValueInUnit(valueInDensity);
                        curvePoints.Add(new LinearizationPoint(x, valueInUnit));
                    }
                }
                else if (xs.Length == 2 || xs.Length == 1)
                {
                    // h is the exponent in x = scale·exp(h·density). With two points it is
                    // ln(x1/x0) over the density change, so the curve passes through both; with
                    // one point it is -(AbsorbtionCoeff·Thickness·100).
                    double h;
                    if (xs.Length == 1)
                    {
                        h = -(this.AbsorbtionCoeff * this.Thickness * 100.0);
                    }
                    else
                    {
                        double logRatio = Math.Log(xs[1] / xs[0]);
                        double densityDifference = this.GetValueInDensity(ys[1]) - this.GetValueInDensity(ys[0]);
                        h = logRatio / densityDifference;
                    }
                    double firstX = xs[0];
                    double expFactor = Math.Exp(h * this.GetValueInDensity(ys[0]));
                    // scale makes the curve pass through the first point. With h = -0.5 (one
                    // point, AbsorbtionCoeff·Thickness = 0.005) and a first point at x 1000 and
                    // density 1.0, exp(-0.5) is 0.6065 and scale is about 1648.7; at x = 1000 the
                    // density is ln(1000/1648.7)/-0.5 = 1.0 again.
                    double scale = firstX / expFactor;
                    // When exp(h·density) is so small that the quotient overflows to infinity, the
                    // curve falls back to a flat line at the first Y across the graphic X limits.
                    if (double.IsInfinity(scale))
                    {
                        curvePoints.Add(new LinearizationPoint(this.MinXGraphic, ys[0]));
                        curvePoints.Add(new LinearizationPoint(this.MaxXGraphic, ys[0]));
                    }
                    else
                    {
                        double step = (this.MaxXGraphic - this.MinXGraphic) / (double)ProTracLinRegressionFormularBase.RegressionPoints;
                        for (int k = 0; k < ProTracLinRegressionFormularBase.RegressionPoints; k++)
                        {
                            double x = this.MinXGraphic + (double)k * step;
                            // Inverts x = scale·exp(h·density) to get the density at each sample.
                            double densityValue = Math.Log(x / scale) / h;
                            double valueInUnit2 = this.GetValueInUnit(densityValue);
                            curvePoints.Add(new LinearizationPoint(x, valueInUnit2));
                        }
                    }
                }
                // Graded only when there were active points. The status is ok by default, warning
                // below 0.9 and error below 0.8, and it is downgraded only with more than two
                // points, since one or two points get an exact curve.
                this.CorrelationStatusValue = ProTracLinRegressionFormularBase.CorrelationStatusEnum.ok;
                if (correlation < 0.9 && xs.Length > 2)
                {
                    this.CorrelationStatusValue = ProTracLinRegressionFormularBase.CorrelationStatusEnum.warning;
                    if (correlation < 0.8)
                    {
                        this.CorrelationStatusValue = ProTracLinRegressionFormularBase.CorrelationStatusEnum.error;
                    }
                }
            }
            LinearizationPoint[] result = new LinearizationPoint[curvePoints.Count];
            curvePoints.CopyTo(result);
            return result;
        }
    }
    /// <summary>
    /// Uses the degrees API scale as the unit: unit = 141.5/density - 131.5 and its inverse, so a
    /// density of 1.0 maps to 10. Each direction returns 0 at its pole instead of dividing by zero.
    /// </summary>
    public class ProTracLinRegressionFormularApi : ProTracLinRegressionFormularExponentiell
    {
        public ProTracLinRegressionFormularApi(double Thickness, double AbsorbtionCoeff) : base(AbsorbtionCoeff, Thickness)
        {
        }
        public override double GetValueInUnit(double valueInDensity)
        {
            if (Math.Abs(valueInDensity - 0.0) < ProTracLinRegressionFormularBase.compareThreshold)
            {
                return 0.0;
            }
            return 141.5 / valueInDensity - 131.5;
        }
        public override double GetValueInDensity(double valueInUnit)
        {
            if (Math.Abs(valueInUnit - -131.5) < ProTracLinRegressionFormularBase.compareThreshold)
            {
                return 0.0;
            }
            return 141.5 / (valueInUnit + 131.5);
        }
    }
    /// <summary>
    /// Same shape with 140 and 130: a density of 1.0 maps to 10, and the guards return 0 at density
    /// 0 or at unit -130.
    /// </summary>
    public class ProTracLinRegressionFormularDegBaumeLt : ProTracLinRegressionFormularExponentiell
    {
        public ProTracLinRegressionFormularDegBaumeLt(double Thickness, double AbsorbtionCoeff) : base(AbsorbtionCoeff, Thickness)
        {
        }
        public override double GetValueInUnit(double valueInDensity)
        {
            if (Math.Abs(valueInDensity - 0.0) < ProTracLinRegressionFormularBase.compareThreshold)
            {
                return 0.0;
            }
            return 140.0 / valueInDensity - 130.0;
        }
        public override double GetValueInDensity(double valueInUnit)
        {
            if (Math.Abs(valueInUnit - -130.0) < ProTracLinRegressionFormularBase.compareThreshold)
            {
                return 0.0;
            }
            return 140.0 / (valueInUnit + 130.0);
        }
    }
    /// <summary>
    /// unit = 145 - 145/density, so a density of 1.0 maps to 0 and 1.45 maps to 45; the inverse is
    /// -145/(unit - 145), guarded at unit 145.
    /// </summary>
    public class ProTracLinRegressionFormularDegBaumeHt : ProTracLinRegressionFormularExponentiell
    {
        public ProTracLinRegressionFormularDegBaumeHt(double Thickness, double AbsorbtionCoeff) : base(AbsorbtionCoeff, Thickness)
        {
        }
        public override double GetValueInUnit(double valueInDensity)
        {
            if (Math.Abs(valueInDensity - 0.0) < ProTracLinRegressionFormularBase.compareThreshold)
            {
                return 0.0;
            }
            return 145.0 - 145.0 / valueInDensity;
        }
        public override double GetValueInDensity(double valueInUnit)
        {
            if (Math.Abs(valueInUnit - 145.0) < ProTracLinRegressionFormularBase.compareThreshold)
            {
                return 0.0;
            }
            return -145.0 / (valueInUnit - 145.0);
        }
    }
    /// <summary>
    /// Adds the two reference densities that the mixture conversions of its subclasses interpolate
    /// between.
    /// </summary>
    public abstract class ProTracLinRegressionFormularExponentiellWithDensity : ProTracLinRegressionFormularExponentiell
    {
        protected double DensityMedium1;
        protected double DensityMedium2;
        public ProTracLinRegressionFormularExponentiellWithDensity(double Thickness, double AbsorbtionCoeff, double DensityMedium1, double DensityMedium2) : base(AbsorbtionCoeff, Thickness)
        {
            this.DensityMedium1 = DensityMedium1;
            this.DensityMedium2 = DensityMedium2;
        }
    }
    /// <summary>
    /// The unit is 1 at density DensityMedium1 and 0 at DensityMedium2, varying with 1/density in
    /// between; with media 1.0 and 2.0 it is 2/density - 1, so a density of 1.5 gives 0.333. Both
    /// directions return 0 when the media are equal within compareThreshold or at their pole.
    /// </summary>
    public class ProTracLinRegressionFormularPercentSolWt : ProTracLinRegressionFormularExponentiellWithDensity
    {
        public ProTracLinRegressionFormularPercentSolWt(double Thickness, double AbsorbtionCoeff, double DensityMedium1, double DensityMedium2) : base(AbsorbtionCoeff, Thickness, DensityMedium1, DensityMedium2)
        {
        }
        public override double GetValueInUnit(double valueInDensity)
        {
            if (Math.Abs(valueInDensity - 0.0) < ProTracLinRegressionFormularBase.compareThreshold || Math.Abs(this.DensityMedium1 - this.DensityMedium2) < ProTracLinRegressionFormularBase.compareThreshold)
            {
                return 0.0;
            }
            return this.DensityMedium1 * this.DensityMedium2 / (this.DensityMedium2 - this.DensityMedium1) / valueInDensity - this.DensityMedium1 / (this.DensityMedium2 - this.DensityMedium1);
        }
        public override double GetValueInDensity(double valueInUnit)
        {
            if (Math.Abs(valueInUnit - -this.DensityMedium1 / (this.DensityMedium2 - this.DensityMedium1)) < ProTracLinRegressionFormularBase.compareThreshold || Math.Abs(this.DensityMedium1 - this.DensityMedium2) < ProTracLinRegressionFormularBase.compareThreshold)
            {
                return 0.0;
            }
            return this.DensityMedium1 * this.DensityMedium2 / (this.DensityMedium2 - this.DensityMedium1) / (valueInUnit + this.DensityMedium1 / (this.DensityMedium2 - this.DensityMedium1));
        }
    }
    /// <summary>
    /// Linear mixing: unit = (density - DensityMedium2)/(DensityMedium1 - DensityMedium2), which is
    /// 1 at medium 1 and 0 at medium 2. The inverse is unit·(DensityMedium1 - DensityMedium2) +
    /// DensityMedium2, and equal media give 0 in both directions.
    /// </summary>
    public class ProTracLinRegressionFormularPercentSolVol : ProTracLinRegressionFormularExponentiellWithDensity
    {
        public ProTracLinRegressionFormularPercentSolVol(double Thickness, double AbsorbtionCoeff, double DensityMedium1, double DensityMedium2) : base(AbsorbtionCoeff, Thickness, DensityMedium1, DensityMedium2)
        {
        }
        public override double GetValueInUnit(double valueInDensity)
        {
            if (Math.Abs(this.DensityMedium1 - this.DensityMedium2) < ProTracLinRegressionFormularBase.compareThreshold)
            {
                return 0.0;
            }
            return 1.0 / (this.DensityMedium1 - this.DensityMedium2) * valueInDensity - this.DensityMedium2 / (this.DensityMedium1 - this.DensityMedium2);
        }
        public override double GetValueInDensity(double valueInUnit)
        {
            if (Math.Abs(this.DensityMedium1 - this.DensityMedium2) < ProTracLinRegressionFormularBase.compareThreshold)
            {
                return 0.0;
            }
            return (valueInUnit + this.DensityMedium2 / (this.DensityMedium1 - this.DensityMedium2)) * (this.DensityMedium1 - this.DensityMedium2);
        }
    }
    /// <summary>
    /// unit = (density - DensityMedium1)/(1 - density/DensityMedium2), which is 0 at medium 1, and
    /// the inverse is DensityMedium2·(unit + DensityMedium1)/(unit + DensityMedium2). With media
    /// 1.0 and 2.5, a density of 1.5 gives 1.25, and 1.25 maps back to 1.5.
    /// </summary>
    public abstract class ProTracLinRegressionFormularPpaKga : ProTracLinRegressionFormularExponentiellWithDensity
    {
        public ProTracLinRegressionFormularPpaKga(double Thickness, double AbsorbtionCoeff, double DensityMedium1, double DensityMedium2) : base(AbsorbtionCoeff, Thickness, DensityMedium1, DensityMedium2)
        {
        }
        public override double GetValueInUnit(double valueInDensity)
        {
            if (Math.Abs(valueInDensity - -this.DensityMedium2) < ProTracLinRegressionFormularBase.compareThreshold)
            {
                return 0.0;
            }
            return (valueInDensity - this.DensityMedium1) / (1.0 - valueInDensity / this.DensityMedium2);
        }
        public override double GetValueInDensity(double valueInUnit)
        {
            if (Math.Abs(valueInUnit - -this.DensityMedium2) < ProTracLinRegressionFormularBase.compareThreshold)
            {
                return 0.0;
            }
            return (valueInUnit * this.DensityMedium2 + this.DensityMedium1 * this.DensityMedium2) / (valueInUnit + this.DensityMedium2);
        }
    }
    public class ProTracLinRegressionFormularPpa : ProTracLinRegressionFormularPpaKga
    {
        public ProTracLinRegressionFormularPpa(double Thickness, double AbsorbtionCoeff, double DensityMedium1, double DensityMedium2) : base(Thickness, AbsorbtionCoeff, DensityMedium1, DensityMedium2)
        {
        }
    }
    public class ProTracLinRegressionFormularKga : ProTracLinRegressionFormularPpaKga
    {
        public ProTracLinRegressionFormularKga(double Thickness, double AbsorbtionCoeff, double DensityMedium1, double DensityMedium2) : base(Thickness, AbsorbtionCoeff, DensityMedium1, DensityMedium2)
        {
        }
    }
    /// <summary>
    /// The unit is a cubic in density, evaluated in Horner form; GetValueInDensity has no
    /// closed-form inverse and searches for the density numerically instead.
    /// </summary>
    public class ProTracLinRegressionFormularDegBrix : ProTracLinRegressionFormularExponentiell
    {
        public ProTracLinRegressionFormularDegBrix(double Thickness, double AbsorbtionCoeff) : base(AbsorbtionCoeff, Thickness)
        {
        }
        public override double GetValueInUnit(double valueInDensity)
        {
            return ((182.4601 * valueInDensity - 775.6821) * valueInDensity + 1262.7794) * valueInDensity - 669.5622;
        }
        public override double GetValueInDensity(double valueInUnit)
        {
            return this.ApproximateValue(valueInUnit);
        }
        private double ApproximateValue(double dValue)
        {
            return this.ApproximateValue(dValue, 1.5, 0);
        }
        /// <summary>
        /// Recursive search starting at density 1.5 with a step of 2^-iTurns. It moves the guess up
        /// when the cubic is below the target and down otherwise, keeps the move only if it brings
        /// the value closer, and halves the step each turn. It stops when the value is within 1% of
        /// the target or after 20 turns, returning the current guess.
        /// </summary>
        private double ApproximateValue(double dValue, double dDensityToCheck, int iTurns)
        {
            double result;
            if (iTurns == 20)
            {
                result = dDensityToCheck;
            }
            else
            {
                double previousDensity = dDensityToCheck;
                double previousValue = this.GetValueInUnit(previousDensity);
                // The tolerance is 1% of the target's magnitude and the test is strict, so a
                // target of 0 can only end at the 20-turn limit.
                if (Math.Abs(previousValue - dValue) < Math.Abs(dValue / 100.0))
                {
                    result = previousDensity;
                }
                else
                {
                    if (previousValue < dValue)
                    {
                        dDensityToCheck += Math.Pow(2.0, (double)(-(double)iTurns));
                    }
                    else
                    {
                        dDensityToCheck -= Math.Pow(2.0, (double)(-(double)iTurns));
                    }
                    double nextValue = this.GetValueInUnit(dDensityToCheck);
                    // A move that lands farther from the target is undone, but the step still
                    // halves. For target 20: 1.5 gives about 95 and 0.5 about -209, so 1.5 stays;
                    // 1.0 gives about 0 and is kept; 1.25 gives about 53 and is undone; 1.125
                    // gives about 29 and is kept.
                    if (Math.Abs(previousValue - dValue) < Math.Abs(nextValue - dValue))
                    {
                        dDensityToCheck = previousDensity;
                    }
                    result = this.ApproximateValue(dValue, dDensityToCheck, iTurns + 1);
                }
            }
            return result;
        }
    }
}
