using System;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Text;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class DispatchTests
    {
        [Theory]
        [InlineData("P3", typeof(P3Functions))]
        [InlineData("P3Bar", typeof(P3BarFunctions))]
        [InlineData("P3Bar1x", typeof(P3Bar1xFunctions))]
        [InlineData("P3FMCW", typeof(P3FmcwFunctions))]
        [InlineData("PulsP4", typeof(PulsP4Functions))]
        [InlineData("Puls2x", typeof(P3PulsFlexFunctions))]
        [InlineData("P3Trac", typeof(P3TracFunctions))]
        [InlineData("protrac", typeof(ProTracFunctions))]
        [InlineData("MetScanPrMethods", typeof(MetScanPrMethods))]
        [InlineData("PlicsMethods", typeof(PlicsMethods))]
        [InlineData("MetV2Functions", typeof(MetV2Functions))]
        [InlineData("Plicsmobile2Functions", typeof(Plicsmobile2Functions))]
        [InlineData("SwingP4Functions", typeof(SwingP4Functions))]
        [InlineData("NoFamily", typeof(DtmMethodsBase))]
        public void NamespaceGivesItsFamilyOnce(string functionNameSpace, Type family)
        {
            DtmMethodsBase functions = DtmMethodsBase.GetFunctionsByNamespace(functionNameSpace);

            Assert.Equal(family, functions.GetType());
            Assert.Same(functions, DtmMethodsBase.GetFunctionsByNamespace(functionNameSpace));
        }

        [Fact]
        public void FunctionByNameOrTheFallback()
        {
            DtmMethodsBase functions = DtmMethodsBase.GetFunctionsByNamespace("P3");
            DtmMethodArgument arg = new DtmMethodArgument(new InstanceVariables(true), new DtmContext { FunctionNameSpace = "P3" }, new TextProvider(new DtmContext()));

            Assert.Equal(false, functions.InvokeFunction("SILProofTestFunctionAvailable", arg, "fallback"));
            Assert.IsType<SelectionList>(functions.InvokeFunction("CurrentOutputCurrentLimitsList", arg, null));
            Assert.Equal("fallback", functions.InvokeFunction("NoSuchFunction", arg, "fallback"));
            Assert.Equal("fallback", functions.InvokeFunction("PostEditLedColorDeviceState", arg, "fallback"));
            Assert.True(functions.IsFunctionAvailable("PostEditLedColorDeviceState"));
            Assert.False(functions.IsFunctionAvailable("NoSuchFunction"));
        }

        [Fact]
        public void AnInheritedStaticFunctionIsFoundByName()
        {
            InstanceVariables variables = InstanceVariables.DeSerialize("<InstanceVariables><Variables><InstanceVariable ID=\"LinearizationDocu\" VS=\"1\" /></Variables></InstanceVariables>");
            DtmMethodArgument arg = new DtmMethodArgument(variables, new DtmContext { DeviceTypeId = "31181", FunctionNameSpace = "P3" }, new TextProvider(new DtmContext()));

            DtmMethodsBase.GetFunctionsByNamespace("P3").InvokeFunction("ClearLinearizationDocu", arg, null);

            Assert.Equal(new string('0', 64), variables.GetVariable("LinearizationDocu").ValueStr);
        }

        public class HidingFamily : DtmMethodsBase
        {
            public new bool SILProofTestFunctionAvailable(DtmMethodArgument arg)
            {
                return true;
            }
        }

        [Fact]
        public void AFamilysOwnFunctionWinsOverTheOneItHides()
        {
            Assert.Equal(true, new HidingFamily().InvokeFunction("SILProofTestFunctionAvailable", new DtmMethodArgument(), null));
        }

        [Fact]
        public void StartPathRunsAPostEditThatChangesVariables()
        {
            InstanceVariables variables = InstanceVariables.DeSerialize(
                "<InstanceVariables><Variables><InstanceVariable ID=\"ColorConfigurationDeviceState\" VS=\"0:0:0\" />" +
                "<InstanceVariable ID=\"LedColourAdjustmentState_Red\" VS=\"0\" /><InstanceVariable ID=\"LedColourAdjustmentState_Green\" VS=\"0\" />" +
                "<InstanceVariable ID=\"LedColourAdjustmentState_Blue\" VS=\"0\" /></Variables></InstanceVariables>");
            DtmContext context = new DtmContext { DeviceTypeId = "31181", FunctionNameSpace = "P3", DtmPath = AppContext.BaseDirectory };
            DataResourceProviderBase.InitAll4Dtm(context);
            context.FunctionCall = DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace);
            DtmMethodArgument arg = new DtmMethodArgument(variables, context, new TextProvider(context));
            variables.GetVariable("ColorConfigurationDeviceState").SetOfflineValue("255:128:0");
            arg.Cause = DtmMethodArgument.MethodCause.postEdit;

            context.FunctionCall.InvokeFunction("PostEditLedColorDeviceState", arg, null);

            Assert.Equal("255", variables.GetVariable("LedColourAdjustmentState_Red").ValueStr);
            Assert.Equal("128", variables.GetVariable("LedColourAdjustmentState_Green").ValueStr);
            Assert.Equal(InstanceVariables.InstanceDataStatusTypes.validModified, variables.GetVariable("LedColourAdjustmentState_Blue").Status);
        }
    }
}
