/*
 * Calls helper methods of the base function family and of some device families directly, without
 * the dispatcher. The helpers covered are default reset, firmware compatibility, data import,
 * offline edits with post-edit calls, assistant branching, simulation ranges and measuring-point
 * activity. Each test builds a small InstanceVariables set by hand, often with a Parameters list
 * describing the same names. The set is wrapped in a DtmMethodArgument whose context and block
 * number the method reads. Results are checked as values and as the status a helper leaves on a
 * variable, such as defaultData or validModified.
 */
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class DtmMethodsBaseHelperTests
    {
        // The frame passes no default (SOFTDTMFW-83): a parameter without Default goes back to 0.
        [Fact]
        public void ResetToDefaultGivesZeroWhereNeitherTheParameterNorTheCallHasADefault()
        {
            var set = new InstanceVariables(true);
            set.Variables.Add(new InstanceVariable("Level", InstanceVariables.InstanceDataTypes.Real) { ValueDbl = 4.5 });
            var parameters = new Parameters();
            parameters.Items.Add(new Parameter { Name = "Level", DtmDataType = InstanceVariables.InstanceDataTypes.Real });

            // The last argument is the call's default, empty here. Since the parameter has no
            // Default either, the Real value 4.5 is reset to 0 and marked defaultData.
            new DtmMethodsBase().SetParameterToDefaultValue(new DtmMethodArgument(set, null, null, 0, parameters), "Level", "");

            Assert.Equal(0, set.GetVariable("Level").ValueDbl);
            Assert.Equal(InstanceVariables.InstanceDataStatusTypes.defaultData, set.GetVariable("Level").Status);
        }

        [Theory]
        [InlineData("D.01", true)]
        [InlineData("B.07", false)]
        [InlineData("3025002", true)]
        [InlineData(null, false)]
        public void FirmwareIsCompatibleFromTheVersionStepOfTheLetterOrTheMajorNumber(string firmware, bool compatibleWithC)
        {
            var set = new InstanceVariables(true);
            // In the null case the set holds no FirmwareVersion variable at all, and the check
            // answers false instead of throwing.
            if (firmware != null)
            {
                set.Variables.Add(new InstanceVariable("FirmwareVersion", InstanceVariables.InstanceDataTypes.Ascii) { ValueStr = firmware });
            }
            // With "C" as the required step, "D.01" passes and "B.07" fails on the letter. The
            // all-digit "3025002" passes on its number.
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

            // ImportData returns true and copies only names the current set already has. Tag
            // becomes "new" with status validModified, while Other, which current lacks, is not
            // added.
            Assert.True(new DtmMethodsBase().ImportData(import, new DtmMethodArgument(current), null));

            Assert.Equal("new", current.GetVariable("Tag").ValueStr);
            Assert.Equal(InstanceVariables.InstanceDataStatusTypes.validModified, current.GetVariable("Tag").Status);
            Assert.Null(current.GetVariable("Other"));
            import.Variables.Add(new InstanceVariable("FirmwareVersion", InstanceVariables.InstanceDataTypes.Version) { ValueInt = 1040001 });
            // getImportValue formats a Version-typed variable through DeviceVersionInfo and gives
            // "---" for a name the import set lacks.
            Assert.Equal(new DeviceVersionInfo(1040001, true).ToString(), new DtmMethodsBase().getImportValue("FirmwareVersion", import, null));
            Assert.Equal("---", new DtmMethodsBase().getImportValue("Missing", import, null));
        }

        /// <summary>A family whose post-edit function notes the argument it was called with.</summary>
        public class PostEditFamily : DtmMethodsBase
        {
            /// <summary>
            /// PostEditUnit writes this as cause:oldValue&gt;currentValue, so the test can see what
            /// the argument held during the call.
            /// </summary>
            public string Seen = "";

            public void PostEditUnit(DtmMethodArgument arg)
            {
                Seen = arg.Cause + ":" + arg.PostEditOldValue + ">" + arg.Variables.GetVariable("Unit").ValueStr;
            }
        }

        [Fact]
        public void ChangeVariableSetsTheValueAsAnOfflineEditAndRunsTheParametersPostEditWithTheOldValue()
        {
            var set = new InstanceVariables(true);
            set.Variables.Add(new InstanceVariable("Unit", InstanceVariables.InstanceDataTypes.Int) { ValueInt = 45 });
            var unit = new Parameter { Name = "Unit" };
            // The post-edit is found through the parameter's PostEditFunctionProperty entry, whose
            // Function names the method on the family.
            unit.PropertyList.Add(new ElementPropertyMethod { Name = DtmMethodsBase.PostEditFunctionProperty, Function = "PostEditUnit" });
            var parameters = new Parameters();
            parameters.Items.Add(unit);
            var family = new PostEditFamily();

            family.ChangeVariable("Unit", "44", new DtmMethodArgument(set), parameters);

            // 45 is the value before the edit and 44 the value already in the set when the
            // post-edit runs; Cause reads postEdit.
            Assert.Equal("postEdit:45>44", family.Seen);
            Assert.Equal(InstanceVariables.InstanceDataStatusTypes.validModified, set.GetVariable("Unit").Status);
        }

        // 31181 a FLEX, whose branching is the P3 one; vessel types 1 standing, 2 lying, 3 sphere, 4 segments.
        [Theory]
        [InlineData(4, 0, "LinAssist_Calc_VesselType", "LinAssist_Calc_Segment", true)]
        [InlineData(4, 0, "LinAssist_Calc_VesselType", "LinAssist_Calc_VesselSize", false)]
        [InlineData(1, 0, "LinAssist_Calc_VesselType", "LinAssist_Calc_Segment", false)]
        [InlineData(1, 0, "LinAssist_Calc_VesselType", "LinAssist_Calc_VesselSize", true)]
        [InlineData(2, 0, "LinAssist_Calc_VesselSize", "LinAssist_Calc_UpperEnd", true)]
        [InlineData(3, 0, "LinAssist_Calc_VesselSize", "LinAssist_Calc_UpperEnd", false)]
        [InlineData(2, 5, "LinAssist_FadingOut", "LinAssist_Calc_HorizontalTankLevel", true)]
        [InlineData(2, 5, "LinAssist_FadingOut", "LinAssist_Calc_EmptyDistance", false)]
        [InlineData(2, 0, "LinAssist_FadingOut", "LinAssist_Calc_HorizontalTankLevel", false)]
        [InlineData(1, 0, "LinAssist_FadingOut", "LinAssist_Calc_EmptyDistance", true)]
        public void TheLinAssistantEntersOnlyThePagesTheVesselNeeds(int vesselType, double angle, string page, string next, bool entered)
        {
            // A segments vessel (4) enters Segment after VesselType and skips VesselSize, and a
            // standing vessel (1) does the reverse. After VesselSize, UpperEnd is entered for
            // lying (2) but not for sphere (3). After FadingOut, a lying vessel with angle 5
            // enters HorizontalTankLevel and skips EmptyDistance, while with angle 0 it does not
            // enter HorizontalTankLevel.
            var set = new InstanceVariables(true);
            set.Variables.Add(new InstanceVariable("LinAssist_VesselType", InstanceVariables.InstanceDataTypes.Int) { ValueInt = vesselType });
            set.Variables.Add(new InstanceVariable("LinAssist_VesselSizeInclinationAngle", InstanceVariables.InstanceDataTypes.Real) { ValueDbl = angle });
            var arg = new DtmMethodArgument(set, new DtmContext { DeviceTypeId = "31181" }, null);
            // WizardData holds the page the assistant is on and ValueToCheck the page it would go
            // to next. The result says whether that next page is entered.
            arg.WizardData = new AssiStep(page, 0, "");
            arg.ValueToCheck = next;

            Assert.Equal(entered, new P3PulsFlexFunctions().LinAssistBranchAction(arg));
        }

        // SIMULATE of PA block 1 is 32802 (relative index 34), of FF block 1 32777 (9); the range is
        // the block's OUT_SCALE (12 and 11). 11161 a PULS, 51110 a Bar1x without block simulation.
        [Theory]
        [InlineData("11161", 1, 32780, 32779)]
        [InlineData("11161", 4, 0, 0)]
        [InlineData("51110", 1, -1, -1)]
        public void TheFunctionBlockSimulationRangeIsTheBlocksOutputScaling(string deviceTypeId, int fbNo, int pa, int ff)
        {
            // Traced from the case comment: 32802 - 34 = 32768, plus OUT_SCALE index 12 gives
            // 32780; 32777 - 9 = 32768, plus 11 gives 32779. Block 4 of the same device gives 0
            // for both, and the device without block simulation gives -1.
            var arg = new DtmMethodArgument(new InstanceVariables(true), new DtmContext { DeviceTypeId = deviceTypeId }, null);
            Assert.Equal(pa, new DtmMethodsBase().GetPaFbOutSimulationRange(arg, fbNo));
            Assert.Equal(ff, new DtmMethodsBase().GetFfFbOutSimulationRange(arg, fbNo));
        }

        // A MET family that keeps the base rule: FbList 05 has bits 0 and 2, so point 1 is active, point 2 not.
        [Theory]
        [InlineData(1, true)]
        [InlineData(2, false)]
        public void AMetMeasuringPointIsActiveWhenItsBitIsSetInFbList(int blockNo, bool active)
        {
            var set = new InstanceVariables(true);
            set.Variables.Add(new InstanceVariable("FbList", InstanceVariables.InstanceDataTypes.Ascii) { ValueStr = "05" });
            // The fourth DtmMethodArgument argument is the block number that the check looks up in
            // FbList.
            Assert.Equal(active, new Plicsmobile2Functions().IsMstActive(new DtmMethodArgument(set, null, null, blockNo)));
        }
    }
}
