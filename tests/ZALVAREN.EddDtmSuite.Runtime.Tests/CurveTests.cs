/*
 * Checks that ProTracLinCurve.LoadCurve turns a belt-scale data set into a logarithmic regression
 * curve. The test builds three calibration points with one switched off, plus the point count and
 * the null rate, and hands the set to the curve through a DtmMethodArgument. It then checks the
 * regression type, the split into active and deactivated points, the axis range and one sampled
 * point of the fitted curve.
 */
using System;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Text;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using DT = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataTypes;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class CurveTests
    {
        [Fact]
        public void WeighScaleCurveFitsTheLogarithmThroughTheNullRate()
        {
            // Belt scale: mass = 3 * ln(count rate / 100), null rate 100; the third point is off.
            var vars = new InstanceVariables(true);
            double[] x = { 200, 400, 800 };
            var countRate = new InstanceVariableArray("WeighCalibrationPointCountRate", DT.Real, 3);
            var mass = new InstanceVariableArray("WeighCalibrationPointMass", DT.Real, 3);
            var active = new InstanceVariableArray("WeighCalibrationPointActive", DT.Int, 3) { ValueStr = "1" };
            active.InitVariableArray(3);
            active.Variables[2].ValueStr = "0";
            for (int i = 0; i < 3; i++)
            {
                countRate.Variables[i].ValueDbl = x[i];
                // Exact masses on the curve: 200 gives 3·ln 2 ≈ 2.079 and 400 gives 3·ln 4 ≈
                // 4.159, so the two active points fix the fit exactly.
                mass.Variables[i].ValueDbl = 3 * Math.Log(x[i] / 100);
            }
            foreach (var v in new InstanceVariable[] { countRate, mass, active, new InstanceVariable("ApplicationTypeSel", DT.Int) { ValueStr = "5" },
                new InstanceVariable("WeighCalibrationPoints", DT.Int) { ValueStr = "3" }, new InstanceVariable("WeighCalibrationNullRate", DT.Real) { ValueStr = "100" } })
                vars.Variables.Add(v);

            // The TextProvider holds no texts; the Y axis text "kg" checked below does not come
            // from it.
            var curve = new ProTracLinCurve(new DtmMethodArgument(vars, new DtmContext(), new TextProvider("no texts")));
            curve.LoadCurve();

            Assert.Equal(("weightrac", "kg", 3, 2, 1), (curve.RegressionType, curve.TextAxieY, curve.PointsCount, curve.LinearizationPoints.Length, curve.DeactivatedLinearizationPoints.Length));
            // The axis runs to 500 (400 rounded up); the fit passes through the null rate.
            Assert.Equal((0.0, 500.0, 128), (curve.MinX, curve.MaxX, curve.RegressionCurve.Length));
            // The 128 samples span 0 to 500, so index 64 lies at 64·500/128 = 250. The expected
            // 3·ln(250/100) = 3·ln 2.5 is compared after rounding both sides to 12 decimals to
            // absorb floating-point error.
            LinearizationPoint p = curve.RegressionCurve[64];
            Assert.Equal((250.0, Math.Round(3 * Math.Log(2.5), 12)), (p.X, Math.Round(p.Y, 12)));
        }
    }
}
