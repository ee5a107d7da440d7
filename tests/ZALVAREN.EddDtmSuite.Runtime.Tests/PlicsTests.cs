/*
 * Tests the PlicsMethods family through the same by-name dispatch the frame uses. Call resolves
 * the dispatcher from the context's function namespace and invokes the named function on the
 * argument. Arg turns a space-separated name=value string into Real variables, and it also adds
 * SubDeviceType and two 33-element LinTabX and LinTabY arrays for the linearisation functions to
 * fill. Keys returns only the visible entries of a selection list.
 */
using System;
using System.Linq;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Text;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using DT = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataTypes;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class PlicsTests
    {
        // Device type ids: 5/8 = relative/differential pressure, 2 = ultrasonic, 3 = guided wave;
        // then the bus digit (1 HART, 2 PA) and the type number.
        static DtmMethodArgument Arg(string deviceTypeId, string variables, DtmContext.DtmUsers user = DtmContext.DtmUsers.Kunde)
        {
            var set = new InstanceVariables(true);
            set.Variables.Add(new InstanceVariable("SubDeviceType", DT.Ascii) { ValueStr = deviceTypeId });
            // A value must not contain spaces or '='. A pair without '=' throws at p[1].
            foreach (string nameValue in variables.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] p = nameValue.Split('=');
                set.Variables.Add(new InstanceVariable(p[0], DT.Real) { ValueStr = p[1] });
            }
            foreach (string name in new[] { "LinTabX", "LinTabY" })
                set.Variables.Add(new InstanceVariableArray(name, DT.Real, 33));
            var context = new DtmContext { DeviceTypeId = deviceTypeId, FunctionNameSpace = "PlicsMethods", Plattform = "P2", DtmUser = user };
            // The text provider gets a path that does not exist, so no text files are read.
            return new DtmMethodArgument(set, context, new TextProvider(new DtmContext { DtmPath = "/nonexistent" }));
        }

        // As the frame calls a device function: by name through the family its namespace gives.
        static object Call(string function, DtmMethodArgument arg) =>
            DtmMethodsBase.GetFunctionsByNamespace(arg.Context.FunctionNameSpace).InvokeFunction(function, arg, null);

        /// <summary>
        /// Entries that are present but not visible are left out, so the tests compare what is
        /// actually offered.
        /// </summary>
        static string[] Keys(SelectionList list) => list.Items.Where(i => i.Visible).Select(i => i.Name).ToArray();

        [Theory]
        [InlineData(DtmContext.DtmUsers.Kunde, "1,5,13,7")]
        [InlineData(DtmContext.DtmUsers.ServiceEbene1, "1,5,13,7,3")]
        public void SensorRestartIsOfferedFromTheServiceLevelOn(DtmContext.DtmUsers user, string keys)
        {
            // The customer level gets four entries, and service level 1 gets the same four plus 3
            // at the end.
            Assert.Equal(keys, string.Join(",", Keys((SelectionList)Call("ResetAuswahl", Arg("21035", "ApplicationType=0", user)))));
        }

        [Theory]
        [InlineData(45, "2003")]   // m: level
        [InlineData(7, "10144")]   // bar: pressure
        public void PressureSensorShowsLevelOnlyWithALengthUnit(int deviceUnit, string label)
        {
            var arg = Arg("51066", "DeviceUnit=" + deviceUnit + " ApplicationType=0");
            Assert.Equal(label, ((SelectionList)Call("DisplayMessgroessen", arg)).Items.GetItemByName("0").Label);
            // Only unit 45 shows the level simulation; unit 7 hides it.
            Assert.Equal(deviceUnit == 45, Call("SimulationLevelVisible", arg));
        }

        [Theory]
        [InlineData(2, 3, "editor1_sId_114")]   // flow application with square root: flow
        [InlineData(2, 0, "editor1_sId_128")]
        [InlineData(0, 3, "editor1_sId_128")]
        public void DifferentialPressurePrimaryValueIsFlowOnlyWithAFlowLinearisation(int application, int linearisation, string label)
        {
            var arg = Arg("82060", "ApplicationType=" + application + " LinearisationTypeSel=" + linearisation);
            // The label of entry 0 changes only when application 2 is combined with linearisation
            // 3; each input alone keeps the other label.
            Assert.Equal(label, ((SelectionList)Call("PaAddValueSelectList", arg)).Items.GetItemByName("0").Label);
        }

        [Fact]
        public void ChangingTheLinearisationKeepsTheCurrentCharacteristicOffered()
        {
            // Characteristic 39 exists only with the mass linearisations 9/10 of the flow application.
            var arg = Arg("81060", "ApplicationType=2 ApprovalWhg=0 LinearisationTypeSel=128 LinearisationType=9 CurrentModeSel=39");
            // SetLinTableValues reports success, writes the selected linearisation 128 and
            // replaces current mode 39 with 33.
            Assert.Equal(true, Call("SetLinTableValues", arg));
            Assert.Equal(128, arg.Variables.GetVariable("LinearisationType").ValueInt);
            Assert.Equal(33, arg.Variables.GetVariable("CurrentModeSel").ValueInt);
        }

        [Fact]
        public void AFlowCurveIsRecognisedAfterItsRoundTripAndAUserTableIsNot()
        {
            // Selection 6 makes SetLinTableValues generate a table and set LinearisationType to
            // 128.
            var arg = Arg("21035", "LinearisationTypeSel=6 LinearisationType=0");
            Assert.Equal(true, Call("SetLinTableValues", arg));
            var y = ((InstanceVariableArray)arg.Variables.GetVariable("LinTabY")).Variables;
            // The generated curve has 25 at point 10 and 100 at point 20, and point 21 is 0.
            Assert.Equal((128, 25.0, 100.0, 0.0), (arg.Variables.GetVariable("LinearisationType").ValueInt, y[10].ValueDbl, y[20].ValueDbl, y[21].ValueDbl));
            arg.Variables.GetVariable("LinearisationTypeSel").ValueInt = 0;
            // Once the selection is cleared, PostReadLinTable compares the table with the
            // generated curve and restores selection 6.
            Call("PostReadLinTable", arg);
            Assert.Equal(6, arg.Variables.GetVariable("LinearisationTypeSel").ValueInt);

            y[10].ValueDbl = 26;
            Call("PostReadLinTable", arg);
            // Changing one point from 25 to 26 breaks the match, so the table is treated as a user
            // table and the selection becomes 128.
            Assert.Equal(128, arg.Variables.GetVariable("LinearisationTypeSel").ValueInt);
        }

        [Fact]
        public void WhgCheckResetsASwappedAdjustmentOfAnEchoSensor()
        {
            var arg = Arg("21035", "AdjustMaxPhysical=5 AdjustMinPhysical=2 OperationRangeMin=0.3 OperationRangeMax=8 AdjustMaxPercent=100 AdjustMinPercent=0 "
                + "LabParamUbyte61=1 LabParamUword37=60 LinearisationType=0 CurrentModeSel=33 CurrentFailureModeSel=1");
            // The first call with true reports the check as failed and rewrites the adjustment.
            Assert.False(new PlicsMethods().CheckWhgParameter(arg, true));
            // AdjustMaxPhysical takes OperationRangeMin (0.3) and AdjustMinPhysical takes
            // OperationRangeMax (8).
            Assert.Equal((0.3, 8.0), (arg.Variables.GetVariable("AdjustMaxPhysical").ValueDbl, arg.Variables.GetVariable("AdjustMinPhysical").ValueDbl));
            // A second call with false on the corrected data passes.
            Assert.True(new PlicsMethods().CheckWhgParameter(arg, false));
        }

        [Fact]
        public void WhgCheckSetsAPressureSensorsSwappedSpanToTheTopOfItsRange()
        {
            var arg = Arg("51060", "AdjustZeroPhysical=2 AdjustSpanPhysical=1 MeasRangeMin=-1 MeasRangeMax=10 AdjustMinPhysical=0 AdjustMaxPhysical=10 "
                + "AdjustMaxPercent=100 AdjustMinPercent=0 LinearisationType=0 CurrentModeSel=33 CurrentFailureModeSel=1");
            Assert.False(new PlicsMethods().CheckWhgParameter(arg, true));
            // Zero 2 and span 1 become 0 and 10, and 10 equals MeasRangeMax.
            Assert.Equal((0.0, 10.0), (arg.Variables.GetVariable("AdjustZeroPhysical").ValueDbl, arg.Variables.GetVariable("AdjustSpanPhysical").ValueDbl));
            Assert.True(new PlicsMethods().CheckWhgParameter(arg, false));
        }

        [Fact]
        public void ReceiverSensitivityOffersMediumUnderItsOwnKey()
        {
            // Only keys 0, 2 and 10 are visible for this sensor.
            Assert.Equal(new[] { "0", "2", "10" }, Keys((SelectionList)Call("ReceiverSensitivityList", Arg("21035", ""))));
        }

        [Theory]
        [InlineData("31067", true, false, "ChangeCounterUserParameter,ChangeCounterLinTable,ChangeCounterFalseEchos,ChangeCounterLabParameter")]
        [InlineData("21035", true, true, "ChangeCounterUserParameter,ChangeCounterLinTable,ChangeCounterFalseEchos,ChangeCounterLabParameter")]
        [InlineData("81060", false, false, "ChangeCounterUserParameter,ChangeCounterLinTable,ChangeCounterSensLin")]
        public void EchoCurvesAndChangeCountersFollowTheMeasuringPrinciple(string id, bool echoCurve, bool falseSignalCurve, string counters)
        {
            var plics = new PlicsMethods();
            // 31067 has echo curves but no false-signal curve, 21035 has both and 81060 has
            // neither; both checks take only the id.
            Assert.Equal((echoCurve, falseSignalCurve), (plics.EchoCurveAvailable(id), plics.FalseSignalCurveAvailable(id)));
            // The pressure id 81060 gets a shorter list that ends in ChangeCounterSensLin and has
            // no false-echo or lab counter.
            Assert.Equal(counters, Call("GetChangeCounterList", Arg(id, "")));
        }
    }
}
