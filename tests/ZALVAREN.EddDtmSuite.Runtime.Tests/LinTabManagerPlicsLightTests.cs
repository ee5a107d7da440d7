using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.GUI;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class LinTabManagerPlicsLightTests
    {
        // A 33-point lin table as the data set holds it: three used points, then zeros.
        static double[] Table(params double[] used)
        {
            var t = new double[33];
            used.CopyTo(t, 0);
            return t;
        }

        [Fact]
        public void DistanceManagerGivesTheAdjustmentDistancesOfTheMeasuringRangeAndScalesThroughTheTable()
        {
            // Vessel 8 m, bottom 10 m below the sensor, fading out 1 m at the top and 0.5 m at the bottom.
            var ltm = LinTabManagerPlicsLightBase.GetManagerFromParameters(Table(0, 50, 100), Table(0, 25, 100), 10, 8, 500, 1, 0.5, false);

            var dist = Assert.IsType<LinTabManagerPlicsLightForDistanceMeasurement>(ltm);
            Assert.Equal(9.5f, dist.AdjDist0);
            Assert.Equal(3f, dist.AdjDist100);
            Assert.Equal(500f, ltm.Scale100 - ltm.Scale0);
            Assert.Equal(3, ltm.PercentTable.Pts.Count);
            Assert.Equal(125, ltm.GetScaledValue(3.75f), 3);

            dist.SetMaxDistance(12);
            Assert.Equal(11.5f, dist.AdjDist0);
        }

        [Fact]
        public void PressureManagerGivesTheAdjustmentHeightsAboveTheSensorAndStopsTheTableWhereItFalls()
        {
            var ltm = LinTabManagerPlicsLightBase.GetManagerFromParameters(Table(0, 60, 40), Table(0, 50, 70), 0.2, 8, 100, 1, 0.5, true);

            var pressure = Assert.IsType<LinTabManagerPlicsLightForPressureMeasurement>(ltm);
            Assert.Equal(0.3f, pressure.AdjHeight0, 5);
            Assert.Equal(6.8f, pressure.AdjHeight100, 5);
            Assert.Equal(2, ltm.PercentTable.Pts.Count);
        }
    }
}
