/*
 * Checks functions of P3PulsFlexFunctions and of the Puls2x namespace against data sets built by
 * P3VariantTests.Arg. That helper takes a device type id followed by alternating variable names
 * and values. Each test sets the driving variables, calls a function directly or by name through
 * InvokeFunction, and reads the result from arg.Variables or from the return value. The device
 * type id alone selects FLEX or PULS behaviour in the theories that vary it.
 */
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    /// <summary>
    /// The rules where the guided-wave and radar family (P3PulsFlex) differs from the P3 base.
    /// Device type ids: 31181 a HART FLEX, 11161 a HART PULS.
    /// </summary>
    public class P3PulsFlexVariantTests
    {
        [Theory]
        [InlineData("31181", 0, true)]
        [InlineData("31181", 2, false)]
        [InlineData("11161", 0, false)]
        public void DielectricValueIsALevelValueOfTheFlexOnly(string deviceTypeId, int applicationTypeLiquids, bool visible)
        {
            var arg = P3VariantTests.Arg(deviceTypeId, "MediumType", 0, "ApplicationTypeLiquids", applicationTypeLiquids);
            // Only the FLEX with ApplicationTypeLiquids 0 shows the value. The PULS with the same
            // inputs does not.
            Assert.Equal(visible, new P3PulsFlexFunctions().InvokeFunction("ERLevelValueVisible", arg, null));
        }

        [Theory]
        [InlineData(1, 6)]
        [InlineData(4, 9)]
        [InlineData(5, 128)]
        public void FlowChannelPreselectionSetsItsChannelType(int preselection, int channelType)
        {
            var arg = P3VariantTests.Arg("31181", "FlowOpenChannelTypePreselection", preselection, "FlowOpenChannelType", 0, "DeviceUnit", 45, "FlowIscoFlowUnit", 0);
            // The preselection edit writes FlowOpenChannelType from the preselection: 1 gives 6, 4
            // gives 9, and 5 gives 128.
            new P3PulsFlexFunctions().InvokeFunction("PostEditFlowOpenChannelTypePreselection", arg, null);
            Assert.Equal(channelType, arg.Variables.GetVariable("FlowOpenChannelType").ValueInt);
        }

        [Theory]
        [InlineData(5, 45063.4375)]
        [InlineData(13, 0)]
        public void ModificationDateIsReadFromTheFieldsTheFamilyDeclaresAndAnImpossibleDateGivesZero(int month, double date)
        {
            var arg = P3VariantTests.Arg("31181", "GlobalChangeYear", 2023, "GlobalChangeMonth", month, "GlobalChangeDay", 17, "GlobalChangeHour", 10,
                "GlobalChangeMinute", 30, "GlobalChangeSecond", 0);
            // LastModificationDate starts at 1, so the month-13 case proves that the function
            // writes 0 rather than leaving the old value.
            arg.Variables.Variables.Add(new InstanceVariable("LastModificationDate", InstanceVariables.InstanceDataTypes.Real) { ValueDbl = 1 });
            DtmMethodsBase.GetFunctionsByNamespace("Puls2x").InvokeFunction("PostReadModificationDate", arg, null);
            // In the valid case the fractional part 0.4375 is 10.5 / 24, matching hour 10 and
            // minute 30.
            Assert.Equal(date, arg.Variables.GetVariable("LastModificationDate").ValueDbl);
        }

        [Theory]
        [InlineData(203, 2, 0)]
        [InlineData(104, 2, 1)]
        [InlineData(104, 3, 0)]
        public void ReferenceProbesSwitchTheOverlappedGasPhaseOffForTheirInterfaceApplications(int probe, int applicationTypeLiquids, int gasPhase)
        {
            var arg = P3VariantTests.Arg("31181", "MediumType", 0, "ProbeFlex_Type", probe, "ApplicationTypeLiquids", applicationTypeLiquids, "OverlappedGasPhase", 1);
            var flex = new P3PulsFlexFunctions();
            // With ApplicationTypeLiquids 2, probe 104 keeps OverlappedGasPhase at 1 and probe 203
            // switches it to 0. With application 3, probe 104 also switches it to 0.
            flex.InvokeFunction("PostEditApplicationTypeLiquids", arg, null);
            Assert.Equal(gasPhase, arg.Variables.GetVariable("OverlappedGasPhase").ValueInt);
            // The enabled check agrees with the value the edit left behind.
            Assert.Equal(gasPhase == 1, flex.OverlappedGasPhaseEnabled(arg));
        }

        [Theory]
        [InlineData(1, 0, true, true)]
        [InlineData(1, 1, true, false)]
        [InlineData(4010000, 0, true, true)]
        [InlineData(4000000, 0, false, false)]
        public void EchoStoragesAreFlexAlwaysPulsFromItsFirmwareAndNoFalseEchoOnASilFlex(int firmware, int sil, bool echo, bool falseEcho)
        {
            // Firmware 1 marks the FLEX rows, and the other firmware values are tested on the
            // PULS.
            string deviceTypeId = firmware == 1 ? "31181" : "11161";
            var arg = P3VariantTests.Arg(deviceTypeId, "FirmwareVersion", firmware, "ApprovalSil", sil);
            var functions = new P3PulsFlexFunctions();
            Assert.Equal(echo, functions.InvokeFunction("EchoCurveStorageAvailable", arg, null));
            // The FLEX always has echo storage, but has no false-echo storage with ApprovalSil 1.
            // The PULS has both at firmware 4010000 and neither at 4000000.
            Assert.Equal(falseEcho, functions.InvokeFunction("FalseEchoCurveStorageAvailable", arg, null));
        }

        [Fact]
        public void SwitchingWhgOnPutsTheFlexAdjustmentAndEchoLossRightAndSwitchingOffLeavesThem()
        {
            var arg = P3VariantTests.Arg("31181", "SubDeviceType", 31181, "ApprovalWhg", 1, "MediumType", 1,
                "Level_AdjustmentData_MaxPhysicalValue", 2.5, "Level_AdjustmentData_MinPhysicalValue", 0.5,
                "Level_AdjustmentData_MaxPercentValue", 100, "Level_AdjustmentData_MinPercentValue", 0,
                "EchoLossDetection_Mode", 0, "EchoLossDetection_EchoLossTime", 10, "MainCurrentOutput_Configuration_GradientType", 0,
                "MainCurrentOutput_Configuration_ErrorCurrentType", 2, "AnalogChannel2_CurrentOutputData_ErrorCurrentType", 0);
            var flex = new P3PulsFlexFunctions();
            // Before the edit, the adjustment and echo-loss values do not satisfy the WHG check.
            Assert.False(flex.CheckWhgParameter(arg, false));
            flex.InvokeFunction("PostEditChangeWhg", arg, null);
            Assert.Equal(new[] { 0.5, 2.5 }, new[] { arg.Variables.GetVariable("Level_AdjustmentData_MaxPhysicalValue").ValueDbl, arg.Variables.GetVariable("Level_AdjustmentData_MinPhysicalValue").ValueDbl });
            // Switching WHG on swaps the physical adjustment values to max 0.5 and min 2.5. It
            // also sets echo-loss mode 1 with time 15 and sets the main error current type to 0.
            Assert.Equal(new[] { 1, 15, 0 }, new[] { arg.Variables.GetVariable("EchoLossDetection_Mode").ValueInt, arg.Variables.GetVariable("EchoLossDetection_EchoLossTime").ValueInt, arg.Variables.GetVariable("MainCurrentOutput_Configuration_ErrorCurrentType").ValueInt });
            Assert.True(flex.CheckWhgParameter(arg, false));

            arg.Variables.GetVariable("ApprovalWhg").ValueInt = 0;
            arg.Variables.GetVariable("EchoLossDetection_Mode").ValueInt = 0;
            flex.InvokeFunction("PostEditChangeWhg", arg, null);
            // Switching WHG off keeps the mode at 0 as the test set it: the edit does not put back
            // the earlier values.
            Assert.Equal(0, arg.Variables.GetVariable("EchoLossDetection_Mode").ValueInt);
        }

        [Theory]
        [InlineData(InstanceVariables.InstanceDataStatusTypes.allDataLoaded, 42.5)]
        [InlineData(InstanceVariables.InstanceDataStatusTypes.defaultData, 0)]
        public void PulsSimulationStartsFromTheMeasuredValueOnlyWhenItIsLoaded(InstanceVariables.InstanceDataStatusTypes status, double expected)
        {
            var arg = P3VariantTests.Arg("11161", "Simulation_MeasuredValueSelection", 1, "Percent", 42.5, "SimulationPercent_Value", 0);
            arg.Variables.GetVariable("Percent").Status = status;
            // The simulation takes Percent, 42.5, only when its status is allDataLoaded. With
            // defaultData it keeps 0.
            new P3PulsFlexFunctions().InvokeFunction("PostEditSimulationEnabled", arg, null);
            Assert.Equal(expected, arg.Variables.GetVariable("SimulationPercent_Value").ValueDbl);
        }

        [Theory]
        [InlineData("31181", "ChangeCounterCustomerParameter,ChangeCounterFalseSignalAdministrator,ChangeCounterLinTable,ChangeCounterLabParameter")]
        [InlineData("32181", "ChangeCounterCustomerParameter,ChangeCounterFalseSignalAdministrator,ChangeCounterLinTable,ChangeCounterLabParameter,ChangeCounterFB1_Data,ChangeCounterFB2_Data,ChangeCounterFB3_Data,PA_TB1_StRev_Data,EchoCurveStorageRecordingStatus_ComparisonEchoCurveTime_s")]
        public void ParameterChangeCountersIncludeTheFalseSignalsThePaBlocksAndTheEchoStorageWhereTheFirmwareHasIt(string deviceTypeId, string counters)
        {
            // The counters come back as one comma-separated string. The 32181 list extends the
            // 31181 list with FB, PA block and echo-storage entries.
            Assert.Equal(counters, new P3PulsFlexFunctions().InvokeFunction("GetChangeCounterList", P3VariantTests.Arg(deviceTypeId), null));
        }

        [Theory]
        [InlineData(InstanceVariables.InstanceDataStatusTypes.allDataLoaded, "Tobin_sId_510: 1200 / 6451 3")]
        [InlineData(InstanceVariables.InstanceDataStatusTypes.defaultData, "---")]
        public void ModbusStatisticsShowOnlyCountersReadFromTheDeviceAndTheTargetAddressFollowsTheDevice(InstanceVariables.InstanceDataStatusTypes status, string statistics)
        {
            var arg = P3VariantTests.Arg("35181", "ModbusCommunicationStatistics_RtuOkCounter", 1200, "ModbusCommunicationStatistics_RtuErrorCounter", 3,
                "ModbusInfo_EffectiveModbusAddress", 247, "TargetAddress", 1);
            arg.Variables.GetVariable("ModbusCommunicationStatistics_RtuOkCounter").Status = status;
            arg.Variables.GetVariable("ModbusCommunicationStatistics_RtuErrorCounter").Status = status;
            var flex = new P3PulsFlexFunctions();
            // With both counters loaded, the text shows 1200 and 3. With defaultData it is "---".
            Assert.Equal(statistics, flex.InvokeFunction("GetRs485RtuStatistics", arg, null));
            // After the read, TargetAddress takes the effective Modbus address, 247, in place of
            // 1.
            flex.InvokeFunction("PostReadEffectiveModbusAddress", arg, null);
            Assert.Equal(247, arg.Variables.GetVariable("TargetAddress").ValueInt);
        }
    }
}
