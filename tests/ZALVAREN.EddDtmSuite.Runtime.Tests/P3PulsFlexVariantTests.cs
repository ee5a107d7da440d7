using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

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
            Assert.Equal(visible, new P3PulsFlexFunctions().InvokeFunction("ERLevelValueVisible", arg, null));
        }

        [Theory]
        [InlineData(1, 6)]
        [InlineData(4, 9)]
        [InlineData(5, 128)]
        public void FlowChannelPreselectionSetsItsChannelType(int preselection, int channelType)
        {
            var arg = P3VariantTests.Arg("31181", "FlowOpenChannelTypePreselection", preselection, "FlowOpenChannelType", 0, "DeviceUnit", 45, "FlowIscoFlowUnit", 0);
            new P3PulsFlexFunctions().InvokeFunction("PostEditFlowOpenChannelTypePreselection", arg, null);
            Assert.Equal(channelType, arg.Variables.GetVariable("FlowOpenChannelType").ValueInt);
        }

        [Theory]
        [InlineData(203, 2, 0)]
        [InlineData(104, 2, 1)]
        [InlineData(104, 3, 0)]
        public void ReferenceProbesSwitchTheOverlappedGasPhaseOffForTheirInterfaceApplications(int probe, int applicationTypeLiquids, int gasPhase)
        {
            var arg = P3VariantTests.Arg("31181", "MediumType", 0, "ProbeFlex_Type", probe, "ApplicationTypeLiquids", applicationTypeLiquids, "OverlappedGasPhase", 1);
            var flex = new P3PulsFlexFunctions();
            flex.InvokeFunction("PostEditApplicationTypeLiquids", arg, null);
            Assert.Equal(gasPhase, arg.Variables.GetVariable("OverlappedGasPhase").ValueInt);
            Assert.Equal(gasPhase == 1, flex.OverlappedGasPhaseEnabled(arg));
        }
    }
}
