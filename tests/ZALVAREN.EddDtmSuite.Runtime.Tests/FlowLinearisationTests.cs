/*
 * Checks the flume and weir models behind flow linearisation: dimension validation, discharge for
 * a head, and the percentage table built from it. Each device is built with literal dimensions,
 * and CheckFlumeDimensions is asked for an error code. Init is then run, followed by
 * GetDischargeValueForHeight and CalcLinearisationTable, in that order. Expected discharges are
 * bounded around closed-form values computed here. The private shape-coefficient interpolation is
 * reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using FlowLinearisation;
using FlowLinearisation.Flume;
using FlowLinearisation.Weir;
using Xunit;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class FlowLinearisationTests
    {
        // Q0 = (2/3)^1.5 * sqrt(g) * b * h^1.5: critical flow over a rectangular crest of width b.
        private static double Critical(double b, double h) => Math.Pow(2 / 3.0, 1.5) * Math.Sqrt(9.807) * b * Math.Pow(h, 1.5);

        public static IEnumerable<object[]> Devices()
        {
            // Closed-form references for the two thin-plate weirs, each tested within ±1%. The
            // rectangular one uses a linear coefficient times 2/3·sqrt(2g)·b·h^1.5, and the
            // 90-degree notch uses 0.578·8/15·sqrt(2g)·h^2.5, each with a head slightly above the
            // test head.
            double rehbock = (0.602 + 0.083 * 0.3 / 0.3) * 2 / 3.0 * Math.Sqrt(2 * 9.807) * 1.0 * Math.Pow(0.3012, 1.5);
            double vNotch = 0.578 * 8 / 15.0 * Math.Sqrt(2 * 9.807) * Math.Pow(0.20085, 2.5);
            // Each row gives the device, the test head, and the lower and upper bounds for its
            // discharge. Flume bounds are loose multiples of the critical flow over a width taken
            // from the device's dimensions.
            yield return new object[] { new RectangularFlume(1.0, 0.5, 0.1, 1.5, 0.05, 0.6), 0.3, 0.9 * Critical(0.5, 0.3), 1.1 * Critical(0.5, 0.3) };
            yield return new object[] { new TrapezoidalFlume(1.0, 2.0, 0.5, 0.1, 1.5, 0.05, 0.6), 0.3, Critical(0.5, 0.3), 2 * Critical(0.5, 0.3) };
            yield return new object[] { new UShapedFlume(0.6, 0.4, 0.05, 1.0, 0.05, 0.3), 0.2, 0.5 * Critical(0.4, 0.2), Critical(0.4, 0.2) };
            yield return new object[] { new RectangularBroadCrestedWeir(0.5, 1.0, 2.0, 0, 0.6), 0.3, 0.845 * Critical(2.0, 0.3), 1.289 * Critical(2.0, 0.3) };
            yield return new object[] { new RectangularThinPlateWeir(1.0, 1.0, 0.3, 0, 0.6), 0.3, 0.99 * rehbock, 1.01 * rehbock };
            yield return new object[] { new TriangularNotchThinPlateWeir(90, 0, 0.4), 0.2, 0.99 * vNotch, 1.01 * vNotch };
        }

        [Theory]
        [MemberData(nameof(Devices))]
        public void CallerPathGivesPlausibleDischargeAndFullTable(FlowLinearisationInterface device, double height, double low, double high)
        {
            Assert.Equal(DimensionErrorCode.noError, device.CheckFlumeDimensions());
            device.Init();
            double q = device.GetDischargeValueForHeight(height);
            Assert.InRange(q, low, high);
            // Half the head must give a smaller, non-negative discharge, so the model rises with
            // head.
            Assert.InRange(device.GetDischargeValueForHeight(height / 2), 0.0, q);
            float[,] table = device.CalcLinearisationTable();
            // The table has 33 rows of height percent and discharge percent, and its last row
            // reaches 100 % discharge.
            Assert.Equal(33, table.GetLength(0));
            Assert.Equal(100f, table[32, 1]);
        }

        public static IEnumerable<object[]> WeirsAboveAMinimumHeight()
        {
            yield return new object[] { new RectangularBroadCrestedWeir(0.5, 1.0, 2.0, 0.1, 0.6), 0.1, 0.6 };
            yield return new object[] { new RectangularThinPlateWeir(1.0, 1.0, 0.3, 0.1, 0.6), 0.1, 0.6 };
            yield return new object[] { new TriangularNotchThinPlateWeir(90, 0.1, 0.4), 0.1, 0.4 };
        }

        // The table spans the heights from the minimum to the maximum, so a row's discharge share
        // is that of its height within this span.
        [Theory]
        [MemberData(nameof(WeirsAboveAMinimumHeight))]
        public void WeirTableSpansTheMinimumToTheMaximumHeight(FlowLinearisationInterface weir, double minHeight, double maxHeight)
        {
            weir.Init();
            float[,] table = weir.CalcLinearisationTable();
            // Q maps a table height percent to a head between minHeight and maxHeight. The assert
            // recomputes row 16's discharge share against Q(0) and Q(100) and compares it to one
            // decimal place.
            double Q(double percent) => weir.GetDischargeValueForHeight(minHeight + (maxHeight - minHeight) * percent / 100);
            Assert.Equal((Q(table[16, 0]) - Q(0)) / (Q(100) - Q(0)) * 100, table[16, 1], 1);
        }

        [Fact]
        public void ATableWithoutAnyDischargeIsRejected()
        {
            var dischargeTable = new double[33, 2];
            for (int i = 0; i < 33; i++)
                dischargeTable[i, 0] = i;
            // Every discharge is zero, so there is no span to turn into percent. Assert.Throws
            // passes only for exactly System.Exception, not for a derived type.
            Assert.Throws<Exception>(() => HelpFunctions.CreateLinPercentTable(dischargeTable));
        }

        public static IEnumerable<object[]> BadDimensions()
        {
            yield return new object[] { new RectangularFlume(1.0, 0.5, 0.1, 1.0, 0.05, 0.6), DimensionErrorCode.maxHeightToThroatLengthRatioToHeigh };
            yield return new object[] { new TrapezoidalFlume(1.0, 2.0, 0.5, 0.1, 1.5, 0.7, 0.6), DimensionErrorCode.maxHeightLowerAsMinHeight };
            yield return new object[] { new RectangularBroadCrestedWeir(0.3, 1.0, 2.0, 0, 0.6), DimensionErrorCode.weirToWatersurfaceHeightToweirHeigtRatioToLarge };
            yield return new object[] { new RectangularThinPlateWeir(0.5, 1.0, 0.3, 0, 0.6), DimensionErrorCode.approachIsSmallerThanPlateNotchWith };
            yield return new object[] { new TriangularNotchThinPlateWeir(110, 0, 0.4), DimensionErrorCode.NotchAngelAbove100 };
        }

        [Theory]
        [MemberData(nameof(BadDimensions))]
        public void CheckFlumeDimensionsReportsError(FlowLinearisationInterface device, DimensionErrorCode expected)
        {
            Assert.Equal(expected, device.CheckFlumeDimensions());
        }

        [Fact]
        public void TriangularWeirKeepsErrorCode()
        {
            // An angle of 10 is below the allowed range, and the code returned by the check is
            // also kept in ErrorCode.
            var weir = new TriangularNotchThinPlateWeir(10, 0, 0.4);
            Assert.Equal(DimensionErrorCode.NotchAngelLessThan20, weir.CheckFlumeDimensions());
            Assert.Equal(DimensionErrorCode.NotchAngelLessThan20, weir.ErrorCode);
        }

        public static IEnumerable<object[]> SlopedFlumes()
        {
            yield return new object[] { new TrapezoidalFlume(1.0, 2.0, 0.5, 0.1, 1.5, 0.05, 0.6) };
            yield return new object[] { new UShapedFlume(0.6, 0.4, 0.05, 1.0, 0.05, 0.3) };
        }

        // A parameter in the upper quarter of a sample interval is nearest to the upper sample and
        // is interpolated towards the lower one: the result must lie between the two samples.
        [Theory]
        [MemberData(nameof(SlopedFlumes))]
        public void ShapeCoefficientInterpolationStaysBetweenNeighbours(FlowLinearisationInterface flume)
        {
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            flume.Init();
            // data is a private field of the flume. Its intermediateParameters are the sample
            // points and its shapeCoeffizients the values at those points.
            object data = flume.GetType().GetField("data", flags).GetValue(flume);
            var xs = (double[])data.GetType().GetField("intermediateParameters").GetValue(data);
            var cs = (double[])data.GetType().GetField("shapeCoeffizients").GetValue(data);
            Type type = flume.GetType();
            // GetMethod with NonPublic does not return private methods of base classes, so the
            // loop climbs the hierarchy to the type that declares GetShapeCoeffizient.
            while (type.GetMethod("GetShapeCoeffizient", flags) == null)
            {
                type = type.BaseType;
            }
            MethodInfo lookup = type.GetMethod("GetShapeCoeffizient", flags);
            for (int k = 1; k < xs.Length; k++)
            {
                // x lies three quarters of the way into each interval. The result must stay
                // between the two neighbouring samples, with 1e-12 slack for rounding.
                double x = xs[k - 1] + 0.75 * (xs[k] - xs[k - 1]);
                double c = (double)lookup.Invoke(flume, new object[] { x });
                Assert.InRange(c, Math.Min(cs[k - 1], cs[k]) - 1e-12, Math.Max(cs[k - 1], cs[k]) + 1e-12);
            }
        }
    }
}
