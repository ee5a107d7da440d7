using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class DtmMethodsBaseHelperTests
    {
        [Theory]
        [InlineData("2,5", 2.5, 2)]
        [InlineData(" 2.5 ", 2.5, 2)]
        [InlineData("-12", -12, -12)]
        [InlineData("", 0, 0)]
        [InlineData("abc", 0, 0)]
        public void NumberTextsParseWithCommaOrDotAndGiveZeroWhenUnreadable(string text, double number, int whole)
        {
            Assert.Equal(number, DtmMethodsBase.DoubleParse(text));
            Assert.Equal((float)number, DtmMethodsBase.FloatParse(text));
            Assert.Equal(whole, DtmMethodsBase.IntParse(text));
            Assert.Equal(whole, DtmMethodsBase.LongParse(text));
        }

        [Theory]
        [InlineData("D.01", true)]
        [InlineData("B.07", false)]
        [InlineData("3025002", true)]
        [InlineData(null, false)]
        public void FirmwareIsCompatibleFromTheVersionStepOfTheLetterOrTheMajorNumber(string firmware, bool compatibleWithC)
        {
            var set = new InstanceVariables(true);
            if (firmware != null)
            {
                set.Variables.Add(new InstanceVariable("FirmwareVersion", InstanceVariables.InstanceDataTypes.Ascii) { ValueStr = firmware });
            }
            Assert.Equal(compatibleWithC, new DtmMethodsBase().IsCompatibleVersion("C", set));
        }

        [Fact]
        public void BaseImportTakesTheImportedValuesOfTheVariablesTheDataSetHoldsAsOfflineChanges()
        {
            var current = new InstanceVariables(true);
            current.Variables.Add(new InstanceVariable("Tag", InstanceVariables.InstanceDataTypes.Ascii) { ValueStr = "old" });
            var import = new InstanceVariables(true);
            import.Variables.Add(new InstanceVariable("Tag", InstanceVariables.InstanceDataTypes.Ascii) { ValueStr = "new" });
            import.Variables.Add(new InstanceVariable("Other", InstanceVariables.InstanceDataTypes.Ascii) { ValueStr = "x" });

            Assert.True(new DtmMethodsBase().ImportData(import, new DtmMethodArgument(current), null));

            Assert.Equal("new", current.GetVariable("Tag").ValueStr);
            Assert.Equal(InstanceVariables.InstanceDataStatusTypes.validModified, current.GetVariable("Tag").Status);
            Assert.Null(current.GetVariable("Other"));
        }
    }
}
