/*
 * Checks how a namespace string picks the function family that runs named device functions, and
 * how InvokeFunction reaches those functions. Each test builds an InstanceVariables set, either
 * empty or from literal XML, and wraps it with a DtmContext in a DtmMethodArgument. It then
 * dispatches by function name and reads back the variables the function wrote.
 * GetFunctionsByNamespace hands out shared family objects, so each test works on its own variable
 * set.
 */
using System;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Text;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class DispatchTests
    {
        /// <summary>
        /// An unknown namespace falls back to the base family instead of failing. Assert.Same shows
        /// that the lookup keeps one instance per namespace, so a second call returns that same
        /// object.
        /// </summary>
        [Theory]
        [InlineData("P3", typeof(P3Functions))]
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

            // InvokeFunction returns the function's own result when there is one (false here). It
            // returns the caller's fallback both for a name no family defines and for
            // PostEditLedColorDeviceState, which IsFunctionAvailable still reports as present. So
            // a function that is found does not by itself mean a non-fallback result.
            Assert.Equal(false, functions.InvokeFunction("SILProofTestFunctionAvailable", arg, "fallback"));
            Assert.Equal("fallback", functions.InvokeFunction("NoSuchFunction", arg, "fallback"));
            Assert.Equal("fallback", functions.InvokeFunction("PostEditLedColorDeviceState", arg, "fallback"));
            Assert.True(functions.IsFunctionAvailable("PostEditLedColorDeviceState"));
            Assert.False(functions.IsFunctionAvailable("NoSuchFunction"));
        }

        [Fact]
        public void AnInheritedStaticFunctionIsFoundByName()
        {
            // The variable starts as "1". The inherited static function, reached by name through
            // the P3 family, overwrites it with 64 zero characters.
            InstanceVariables variables = InstanceVariables.DeSerialize("<InstanceVariables><Variables><InstanceVariable ID=\"LinearizationDocu\" VS=\"1\" /></Variables></InstanceVariables>");
            DtmMethodArgument arg = new DtmMethodArgument(variables, new DtmContext { DeviceTypeId = "31181", FunctionNameSpace = "P3" }, new TextProvider(new DtmContext()));

            DtmMethodsBase.GetFunctionsByNamespace("P3").InvokeFunction("ClearLinearizationDocu", arg, null);

            Assert.Equal(new string('0', 64), variables.GetVariable("LinearizationDocu").ValueStr);
        }

        [Fact]
        public void AFamilysOwnFunctionWinsOverTheOneItHides()
        {
            // P3PulsFlexFunctions.FlowIscoSetFlumeDetails hides the base's, which writes the LinAssist_Flow_* variables.
            InstanceVariables variables = InstanceVariables.DeSerialize("<InstanceVariables><Variables>" +
                "<InstanceVariable ID=\"FlowIscoFlowUnit\" VS=\"24\" /><InstanceVariable ID=\"FlowIscoFlumeTypeList\" VS=\"0\" />" +
                "<InstanceVariable ID=\"FlowIscoMinHeight\" VS=\"0\" /><InstanceVariable ID=\"FlowIscoFormula\" VS=\"\" /></Variables></InstanceVariables>");
            // "Puls2x" maps to the family that hides the base function. InitAll4Dtm gets the
            // context, with DtmPath set to the test output folder, before anything is dispatched.
            DtmContext context = new DtmContext { DeviceTypeId = "31181", FunctionNameSpace = "Puls2x", DtmPath = AppContext.BaseDirectory };
            DataResourceProviderBase.InitAll4Dtm(context);

            DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace).InvokeFunction("FlowIscoSetFlumeDetails", new DtmMethodArgument(variables, context, null), null);

            Assert.Equal("Q[l/s] = 60.4 * h[m]^1.55", variables.GetVariable("FlowIscoFormula").ValueStr);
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
            // The new colour "255:128:0" is set as an offline value and Cause is set to postEdit.
            // The function splits it at the colons into the three channel variables, giving red
            // 255, green 128 and blue 0.
            variables.GetVariable("ColorConfigurationDeviceState").SetOfflineValue("255:128:0");
            arg.Cause = DtmMethodArgument.MethodCause.postEdit;

            context.FunctionCall.InvokeFunction("PostEditLedColorDeviceState", arg, null);

            Assert.Equal("255", variables.GetVariable("LedColourAdjustmentState_Red").ValueStr);
            Assert.Equal("128", variables.GetVariable("LedColourAdjustmentState_Green").ValueStr);
            // Blue's value stays "0", yet it is marked validModified, so the post-edit writes
            // every channel even when a value is unchanged.
            Assert.Equal(InstanceVariables.InstanceDataStatusTypes.validModified, variables.GetVariable("LedColourAdjustmentState_Blue").Status);
        }
    }
}
