/*
 * Checks unit conversion and unit code mapping between the HART and PB/FF tables. Conversions run
 * both through a UnitList instance and through the static UnitConversionTable, and paired calls
 * must agree. HART codes are mapped into the table that a device context selects. Codes or names
 * that a table lacks pass through unchanged.
 */
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class UnitTests
    {
        [Theory]
        [InlineData("HART", 2500.0, 49, 45, 2.5)]            // mm -> m
        [InlineData("HART", 100.0, 32, 33, 212.0)]           // °C -> °F
        [InlineData("PB", 1.0, 1010, 1013, 1000.0)]          // m -> mm in the PB/FF table
        public void ConvertsWithinAQuantity(string table, double value, int from, int to, double expected)
        {
            Assert.Equal(expected, new UnitList(table).ConvertUnit(value, from, to), 6);
            // Converting the expected value back through the static table must restore the input,
            // so the two entry points agree in both directions, including the offset case of 212
            // °F back to 100 °C.
            Assert.Equal(value, UnitConversionTable.ConvertUnit(expected, to, from), 6);
        }

        [Fact]
        public void PressureAndLengthConvertThroughDensity()
        {
            // 1 bar of water (1 kg/l) is 10.197 m head; without a density nothing converts.
            Assert.Equal(100000 / 9.80665 / 1000, UnitConversionTable.ConvertUnit(1, 7, 45, 1.0), 6);
            Assert.Equal(1.0, new UnitList(UnitList.Table.HART).ConvertUnit(100000 / 9.80665 / 1000, 45, 7, 1.0), 6);
            // A null density leaves the value at 1, unconverted.
            Assert.Equal(1.0, UnitConversionTable.ConvertUnit(1, 7, 45, null));
            Assert.True(UnitConversionTable.IsPressureUnit(8) && UnitConversionTable.IsPressureUnit(1137));
            // The length code 45 is not taken for pressure.
            Assert.False(UnitConversionTable.IsPressureUnit(45));
        }

        [Fact]
        public void MapsHartCodesToTheTableOfTheDevice()
        {
            var context = new DtmContext();
            context.TypeData.UnitTableSelection = "PB";
            var pb = new UnitList(context.TypeData.UnitTableSelection);

            Assert.Equal(UnitList.Table.PB_FF, pb.UsedTable);
            // With the context set to PB, HART 49 becomes 1013, the code that pb.Unit names mm.
            Assert.Equal(1013, UnitList.GetUnitCodeFromHart(49, context));
            Assert.Equal(1342, UnitList.GetUnitCodeFromHart(hartCode: 57, "PB"));
            Assert.Equal(49, pb.GetHartUnit(1013));
            // 1148 also maps back to HART 1, so the reverse mapping can be many-to-one.
            Assert.Equal(1, pb.GetHartUnit(1148));                        // inH2O (68 °F) variant
            Assert.Equal("mm", pb.Unit(1013));
            Assert.Equal(1013, pb.UnitNo("mm"));

            var list = new SelectionList();
            list.Items.Add(new SelctionListItem(45, "m"));
            list.Items.Add(new SelctionListItem(44, "ft"));
            // Each entry's NumValue is mapped in order: HART 45 (m) becomes 1010 and 44 (ft)
            // becomes 1018.
            Assert.Equal(new[] { 1010, 1018 }, UnitList.GetUnitCodeFromHartList(list, context).Items.ConvertAll(i => i.NumValue));

            var hart = new UnitList(2);
            Assert.Equal(49, UnitList.GetUnitCodeFromHart(49, "HART"));
            // On this list GetHartUnit leaves a HART code as it is.
            Assert.Equal(49, hart.GetHartUnit(49));
            Assert.Equal(45, hart.UnitNo("m"));
            Assert.Equal("m³/h", hart.Unit(19));
        }

        [Fact]
        public void UnknownUnitsPassThroughUnchanged()
        {
            // A code the table lacks keeps its number as text and code, and converts to nothing.
            var pb = new UnitList(UnitList.Table.PB_FF);
            Assert.Equal("1004", pb.Unit(1004));
            Assert.Equal(1004, UnitList.GetUnitCodeFromHart(1004, "PB"));
            Assert.Equal(1004, pb.GetHartUnit(1004));
            Assert.Equal(0, pb.UnitNo("furlong"));
            // Conversion from an unknown code returns the value as given.
            Assert.Equal(5.0, pb.ConvertUnit(5, 1004, 1010));
            Assert.Equal(5.0, pb.ConvertUnit(5, 1010, 1137));             // length to pressure without density
        }
    }
}
