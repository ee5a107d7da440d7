/*
 * Checks the rules that P3BarFunctions, P3Bar1xFunctions and SwingP4Functions apply for their
 * device families. Every test builds its input with Arg from a device type id and flat name/value
 * pairs. It then calls a public member of a function set directly, or goes through InvokeFunction
 * with the function's name. Post-edit and post-read functions return nothing the tests use, so the
 * tests judge them by reading back the variables they rewrote in that same InstanceVariables set.
 */
using System.Linq;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.DeviceTestAssistantDocumentation;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Text;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    /// <summary>
    /// The rules where the pressure (P3Bar, Bar1x) and vibrating-switch (SwingP4) families differ
    /// from the P3 base. Device type ids: 51180 a HART pressure transmitter, 51110 a Bar1x,
    /// 1011110 a SWING.
    /// </summary>
    public class P3VariantTests
    {
        /// <summary>
        /// Builds the argument that a family function receives. nameValuePairs alternates a
        /// variable id with its value, so an odd count throws on the missing value at i + 1, and a
        /// non-string id throws at the cast. The context holds only the device type id and an empty
        /// DeviceTypeRelatedData, which tests such as the unit-table one fill in afterwards.
        /// </summary>
        internal static DtmMethodArgument Arg(string deviceTypeId, params object[] nameValuePairs)
        {
            var set = new InstanceVariables(true);
            for (int i = 0; i < nameValuePairs.Length; i += 2)
            {
                // Every variable is declared Int whatever its value, and the value is stored as an
                // invariant-culture string. A double such as 12.4 or 1.75 is therefore written
                // with a dot, and the current simulation test expects 12.4 back through ValueDbl.
                set.Variables.Add(new InstanceVariable((string)nameValuePairs[i], InstanceVariables.InstanceDataTypes.Int) { ValueStr = System.Convert.ToString(nameValuePairs[i + 1], System.Globalization.CultureInfo.InvariantCulture) });
            }
            var context = new DtmContext { DeviceTypeId = deviceTypeId, TypeData = new DeviceTypeRelatedData() };
            return new DtmMethodArgument(set, context, new TextProvider(""));
        }

        /// <summary>
        /// Starts from the visible case, style 0 with state 0, and changes one input per row: state
        /// 7 alone hides the choice, and so does style 2 alone.
        /// </summary>
        [Theory]
        [InlineData(0, 0, true)]
        [InlineData(0, 7, false)]
        [InlineData(2, 0, false)]
        public void SwingBlinkChoiceShowsOnlyWithColoursPerStateAndABlinkableState(int style, int deviceState, bool visible)
        {
            var arg = Arg("1011110", "GlobalSignalisationStyle_SignalisationStyle", style, "ColorAssignmentStatesV2_DeviceState", deviceState);
            // InvokeFunction returns object, so Assert.Equal compares as object and passes only if
            // the function returns a boxed bool of the same value.
            Assert.Equal(visible, new SwingP4Functions().InvokeFunction("LedDeviceStateBlinkVisible", arg, null));
        }

        /// <summary>
        /// Variant 75 in mode 3 gives four topics with switch setting 1 but none with 0, while
        /// variant 77 in mode 1 gives four with switch setting 0. The count therefore depends on
        /// all three variables together.
        /// </summary>
        [Theory]
        [InlineData(75, 3, 1, 4)]
        [InlineData(75, 3, 0, 0)]
        [InlineData(77, 1, 0, 4)]
        public void SwingProofTestReportListsTheTopicsOfVariantModeAndSwitchSetting(int variant, int mode, int switchSetting, int topicCount)
        {
            var arg = Arg("1011110", "ElectronicsInformation_ElectronicsVariant", variant, "ProofAssist_Mode", mode, "MinMaxSwitch_SwitchSetting", switchSetting);
            DocumentationTopic[] topics = SwingP4Functions.GetProofTestAssistantDocumentationTopics(arg);
            Assert.Equal(topicCount, topics.Length);
            // With the empty result of the second row both Assert.All calls pass trivially, so
            // only the count is checked there.
            Assert.All(topics, t => Assert.Equal(DocumentationTopic.DocuPart.MeasuringResults, t.Part));
            Assert.All(topics.SelectMany(t => t.Items), i => Assert.False(string.IsNullOrEmpty(i.LabelId)));
        }

        // Mode 2 of a current-output variant: the report documents the checks its wizard pages
        // record.
        [Theory]
        [InlineData(1, "ProofAssist_CurrentValueUncoveredCheck,ProofAssist_OutputCoveredCheck,ProofAssist_CurrentValueUncovered2Check")]
        [InlineData(0, "ProofAssist_CurrentValueCoveredCheck,ProofAssist_OutputUncoveredCheck,ProofAssist_CurrentValueCovered2Check")]
        public void SwingMode2ReportDocumentsTheChecksOfItsPages(int switchSetting, string checks)
        {
            // Variant 76 in mode 2; the two rows differ only in the switch setting.
            var arg = Arg("1011110", "ElectronicsInformation_ElectronicsVariant", 76, "ProofAssist_Mode", 2, "MinMaxSwitch_SwitchSetting", switchSetting);
            DocumentationTopic[] topics = SwingP4Functions.GetProofTestAssistantDocumentationTopics(arg);
            // Only the topics after the first three are compared, through the parameter id of each
            // one's first item. Switch setting 1 yields uncovered, covered, uncovered-2, and
            // setting 0 yields the mirrored covered, uncovered, covered-2, in that order.
            Assert.Equal(checks, string.Join(",", topics.Skip(3).Select(t => t.Items[0].ParameterId)));
        }

        [Fact]
        public void SwingProofTestStartsAgainWithNoCheckConfirmed()
        {
            // The list mixes check flags with other proof-test variables such as BlinkingValue,
            // Pin, Note and Remarks, and all of them start at 1.
            string[] checks = ("BlinkingCheck BlinkingStartedCheck BlinkingValue VisualInspectionCheck Pin CurrentValueCoveredCheck CurrentValueUncovered2Check "
                + "CurrentValueUncoveredCheck FaultCurrentMaxCheck FaultCurrentMaxSimulationChecked FaultCurrentMinCheck FaultCurrentMinSimulationChecked "
                + "OutputCoveredCheck OutputCoveredSimulationChecked OutputUncoveredCheck OutputUncoveredSimulationChecked CurrentValueCovered2Check "
                + "SwitchingStateCoveredCheck SwitchingStateUncoveredCheck SwitchingStateCovered2Check SwitchingStateUncovered2Check SwitchingValueCoveredChecked "
                + "SwitchingValueUncoveredChecked VegatorCheck MagnetCheck TesterDecisionCheck Note Remarks").Split(' ');
            // Each name is prefixed with ProofAssist_ and paired with the value 1, so every listed
            // variable exists before the read.
            var arg = Arg("1011110", checks.SelectMany(c => new object[] { "ProofAssist_" + c, 1 }).ToArray());
            new SwingP4Functions().ProofAssistReadWorkInProgressData(arg, "");
            // Only names ending in Check or Checked must be back at 0; the other variables are not
            // asserted either way.
            Assert.All(checks.Where(c => c.EndsWith("Check") || c.EndsWith("Checked")), c => Assert.Equal(0, arg.Variables.GetVariable("ProofAssist_" + c).ValueInt));
        }

        /// <summary>
        /// Application 2 takes Value2 with unit 45 but Value1 with unit 8, application 3 takes the
        /// density value and application 1 takes Value1. Each row also fixes the label of the
        /// primary channel entry.
        /// </summary>
        [Theory]
        [InlineData(2, 45, "PhysicalPressureAndHeightValues_Value2", "authorA_sId_131030_140649")]
        [InlineData(2, 8, "PhysicalPressureAndHeightValues_Value1", "authorA_sId_131030_134730")]
        [InlineData(3, 96, "DensityValue_Value", "authorA_sId_131030_142123")]
        [InlineData(1, 8, "PhysicalPressureAndHeightValues_Value1", "authorA_sId_131030_141205")]
        public void PressurePhysicalValueFollowsTheApplication(int application, int unit, string parameter, string label)
        {
            var bar = new P3BarFunctions();
            // The slave sensor is marked active in every row.
            var arg = Arg("51180", "ApplicationConfigPressure_ActiveApplication", application, "DeviceUnits_PhysicalValueUnit", unit, "SensorSystemConfig_IsSlaveActive", 1);
            Assert.Equal(parameter, bar.GetParNameMWPhysicalValue(arg));
            var primary = bar.ChannelList(arg).Items.Where(i => i.Name == "285").ToArray();
            // Assert.Single fails if channel item 285 is missing or appears twice, so the list
            // must hold exactly one.
            Assert.Equal(label, Assert.Single(primary).Label);
        }

        /// <summary>
        /// Application 3 replaces unit 8 by 96, application 2 keeps 45, and application 0 replaces
        /// 45 by 8.
        /// </summary>
        [Theory]
        [InlineData(3, 8, 96)]
        [InlineData(2, 45, 45)]
        [InlineData(0, 45, 8)]
        public void ChangingThePressureApplicationKeepsOrReplacesTheAdjustmentUnit(int application, int unit, int expected)
        {
            var arg = Arg("51180", "ApplicationConfigPressure_ActiveApplication", application, "DeviceUnits_PhysicalValueUnit", unit);
            new P3BarFunctions().InvokeFunction("PostEditActiveDeviceApplication", arg, null);
            Assert.Equal(expected, arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt);
        }

        [Fact]
        public void ChangingThePressureApplicationWritesTheAdjustmentUnitOfTheDevicesUnitTable()
        {
            // A different device type id, 52180, with a start unit of 1010 that does not occur in
            // the other rows.
            var arg = Arg("52180", "ApplicationConfigPressure_ActiveApplication", 0, "DeviceUnits_PhysicalValueUnit", 1010);
            arg.Context.TypeData.UnitTableSelection = "PB";
            new P3BarFunctions().InvokeFunction("PostEditActiveDeviceApplication", arg, null);
            // The expected code is code 8, which the application-0 row writes, translated through
            // the device's own PB unit table. The function looks up the selected table and does
            // not write the raw code.
            Assert.Equal(UnitList.GetUnitCodeFromHart(8, "PB"), arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt);
        }

        /// <summary>
        /// Each variable is added only when its flag is set, so an absent variable must read as
        /// false. VDMAOutputMode1_mode counts as present with value 0. The row with a switching
        /// output and no display is not covered.
        /// </summary>
        [Theory]
        [InlineData(false, false)]
        [InlineData(true, false)]
        [InlineData(true, true)]
        public void Bar1xVariantsAreToldByTheirDisplayAndSwitchingOutput(bool display, bool switchingOutput)
        {
            var pairs = new System.Collections.Generic.List<object>();
            if (display) pairs.AddRange(new object[] { "DisplayConfig_PictureSelection", 10001 });
            if (switchingOutput) pairs.AddRange(new object[] { "VDMAOutputMode1_mode", 0 });
            var arg = Arg("51110", pairs.ToArray());
            var bar1x = new P3Bar1xFunctions();
            Assert.Equal(display, bar1x.DisplayVisible(arg));
            Assert.Equal(switchingOutput, bar1x.IsThreeWireVersion(arg));
        }

        [Theory]
        [InlineData(2, "45", "PhysicalPressureAndHeightValues_Value2", "PhysicalPressureAndHeightValues_Unit2")]
        [InlineData(0, "7", "PhysicalPressureAndHeightValues_Value1", "PhysicalPressureAndHeightValues_Unit1")]
        public void PressureSimulationOfThePhysicalValueTakesValueAndUnitOfTheApplication(int application, string unit, string valueName, string unitName)
        {
            // The simulation starts at unit 57 and value 0. The application's Value/Unit pair
            // holds 1.75 and the unit string that was passed in.
            var arg = Arg("51180", "ApplicationConfigPressure_ActiveApplication", application, "SensorSystemConfig_IsSlaveActive", 0, "DeviceUnits_PhysicalValueUnit", unit,
                "Simulation_Active", 0, "Simulation_MeasuredValueSelection", 0, "Simulation_Unit", 57, "Simulation_Value", 0, valueName, 1.75, unitName, unit);
            new P3BarFunctions().InvokeFunction("PostEditSimulationMeasuredValueSelection", arg, null);
            // The unit is compared as a string because it was passed to Arg as one.
            Assert.Equal(unit, arg.Variables.GetVariable("Simulation_Unit").ValueStr);
            // After the post-edit, application 2 has copied Value2/Unit2 and application 0 has
            // copied Value1/Unit1 into the simulation variables.
            Assert.Equal(1.75, arg.Variables.GetVariable("Simulation_Value").ValueDbl);
        }

        [Theory]
        [InlineData(0, 12)]
        [InlineData(2, 57)]
        public void PressureTrendTriggerUnitFollowsTheTriggeredValue(int triggeredValue, int unit)
        {
            // The device unit is 12 and the trigger unit starts at 0, so any result other than 0
            // was written by SetTrendTriggerUnitCode.
            var arg = Arg("51180", "DeviceUnits_PhysicalValueUnit", 12, "TrendBaseRecordSettings_TriggeredValue", triggeredValue, "TrendTriggerUnit", 0);
            new P3BarFunctions().InvokeFunction("SetTrendTriggerUnitCode", arg, null);
            // Triggered value 0 takes the device's physical unit 12, while triggered value 2 gets
            // 57 regardless of the device unit.
            Assert.Equal(unit, arg.Variables.GetVariable("TrendTriggerUnit").ValueInt);
        }

        [Theory]
        [InlineData(3, new[] { "96", "94" })]
        [InlineData(0, new[] { "8", "7", "11", "12", "237", "6", "4", "5", "1", "2" })]
        public void PressureAdjustmentUnitsAreDensityUnitsForDensityAndPressureUnitsForPressure(int application, string[] units)
        {
            var arg = Arg("51180", "ApplicationConfigPressure_ActiveApplication", application, "SensorSystemConfig_IsSlaveActive", 1);
            // Array equality also checks the order: two codes for application 3, ten codes for
            // application 0.
            Assert.Equal(units, new P3BarFunctions().PhysicalUnitList(arg).Items.Select(i => i.Name).ToArray());
        }

        [Fact]
        public void PressureTemperatureScalingGroupStartsAtItsFirstUnit()
        {
            // Scaling quantity 6 of SkalierungMessgroesse is temperature: the unit becomes °C.
            var arg = Arg("51180", "UnitGroup_ScalingUnitGroup", 6, "Scaling_ScalingUnit", 45);
            new P3BarFunctions().InvokeFunction("PostEditScalingUnitGroup", arg, null);
            // The previous unit 45 does not belong to the temperature group, so the post-edit
            // replaces it with 32.
            Assert.Equal(32, arg.Variables.GetVariable("Scaling_ScalingUnit").ValueInt);
        }

        [Theory]
        [InlineData(3, 0)]
        [InlineData(2, 2)]
        public void SwingOutputModeChoosesDryRunProtectionOrDensityMonitoring(int outputMode, int switchSetting)
        {
            // The switch setting starts at 1 in both rows, so each result shows a value that the
            // output mode wrote.
            var arg = Arg("1011110", "ConfigurationOutputMode_Mode", outputMode, "MinMaxSwitch_SwitchSetting", 1);
            new SwingP4Functions().InvokeFunction("PostEditConfigurationOutputMode", arg, null);
            // Output mode 3 forces switch setting 0, and output mode 2 forces switch setting 2.
            Assert.Equal(switchSetting, arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt);
        }

        [Theory]
        [InlineData(75, "AuthorA_sId_250430_122306")]
        [InlineData(76, "AuthorA_sId_250430_122325")]
        [InlineData(77, "AuthorA_sId_250430_122343")]
        public void SwingSwitchSettingsHaveOneTextPerVariant(int variant, string dryRunLabel)
        {
            var items = new SwingP4Functions().MinMaxSwitchSettingList(Arg("1011110", "ElectronicsInformation_ElectronicsVariant", variant)).Items;
            // Each variant offers exactly the two settings 0 and 1, in that order.
            Assert.Equal(new[] { "0", "1" }, items.Select(i => i.Name).ToArray());
            // Only the label of setting 0 is checked, and it differs for each of the three
            // variants.
            Assert.Equal(dryRunLabel, items[0].Label);
        }

        [Theory]
        [InlineData(InstanceVariables.InstanceDataStatusTypes.allDataLoaded, 12.4)]
        [InlineData(InstanceVariables.InstanceDataStatusTypes.defaultData, 0)]
        public void SwingCurrentSimulationStartsFromTheLoadedCurrent(InstanceVariables.InstanceDataStatusTypes status, double expected)
        {
            // Selection 4 is the current simulation; the loaded current is 12.4 and the simulation
            // value starts at 0.
            var arg = Arg("1011110", "Simulation_MeasuredValueSelection", 4, "CurrentValue_Value", 12.4, "SimulationCurrentOutput_Value", 0);
            arg.Variables.GetVariable("CurrentValue_Value").Status = status;
            new SwingP4Functions().InvokeFunction("PostEditSimulationEnabled", arg, null);
            // The loaded current is copied only when its status is allDataLoaded. With defaultData
            // the simulation value stays 0.
            Assert.Equal(expected, arg.Variables.GetVariable("SimulationCurrentOutput_Value").ValueDbl);
        }

        [Theory]
        [InlineData("1011110", "ChangeCounterCustomerParameter,ChangeCounterLinTable,ChangeCounterLabParameter")]
        [InlineData("1012110", "ChangeCounterCustomerParameter,ChangeCounterLinTable,ChangeCounterLabParameter,PA_FB1_StRev_Data,PA_FB2_StRev_Data,PA_FB3_StRev_Data,PA_TB1_StRev_Data")]
        public void SwingParameterChangeCountersFollowTheBus(string deviceTypeId, string counters)
        {
            // The two ids differ in a single digit. The second gets the same three counters
            // followed by four PA_ block counters, joined into one comma-separated string.
            Assert.Equal(counters, new SwingP4Functions().InvokeFunction("GetChangeCounterList", Arg(deviceTypeId), null));
        }

        [Theory]
        [InlineData(11, 3, 45964.0)]
        [InlineData(13, 3, 0.0)]
        public void SwingCalibrationDateIsBuiltFromItsPartsAndAnImpossibleDateGivesZero(int month, int day, double oaDate)
        {
            // CalibrationDate starts at 45000, so both rows prove that the post-read overwrote it.
            var arg = Arg("1011110", "CalibrationDate_CalibrationYear", 2025, "CalibrationDate_CalibrationMonth", month, "CalibrationDate_CalibrationDay", day, "CalibrationDate", 45000);
            var swing = new SwingP4Functions();
            swing.InvokeFunction("PostReadCalibrationDate", arg, null);
            // Year 2025, month 11, day 3 gives OLE Automation day number 45964. Month 13 cannot
            // form a date and gives 0 instead of leaving 45000.
            Assert.Equal(oaDate, arg.Variables.GetVariable("CalibrationDate").ValueDbl);
            // The clock is reported as unavailable for this argument in both rows.
            Assert.False(swing.RealTimeClockAvailable(arg));
        }

        [Theory]
        [InlineData(1, 0, "Covered", "Current")]
        [InlineData(0, 1, "Uncovered", "Closed")]
        [InlineData(0, 0, "Uncovered", "Opened")]
        public void SwingStatusTellsSensorCoverageAndTheSwitchingOutputOfItsVariant(int coverage, int switching, string sensor, string output)
        {
            // The variant is tied to the coverage: 75 for covered, 77 for uncovered.
            var arg = Arg("1011110", "CoverageState_CoverageState", coverage, "SwitchingState_Value", switching, "ElectronicsInformation_ElectronicsVariant", coverage == 1 ? 75 : 77);
            Assert.Equal(sensor, SwingP4Functions.GetStateAtSensor(arg));
            // Variant 75 reports the output as Current whatever its switching state. Variant 77
            // reports Closed for switching state 1 and Opened for 0.
            Assert.Equal(output, SwingP4Functions.GetStateOfOutput(arg));
        }

        [Theory]
        [InlineData(75, 1, true)]
        [InlineData(75, 0, false)]
        [InlineData(77, 1, false)]
        public void SwingHartBurstModeNeedsAHartVariantWithHartSwitchedOn(int variant, int busTypeId, bool visible)
        {
            var arg = Arg("1011110", "ElectronicsInformation_ElectronicsVariant", variant, "BusTypeId", busTypeId);
            // Only variant 75 with bus type 1 shows burst mode. Changing either the bus type or
            // the variant hides it.
            Assert.Equal(visible, new SwingP4Functions().InvokeFunction("HartBurstmodeVisible", arg, null));
        }
    }
}
