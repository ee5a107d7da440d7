using System.Linq;
using System.Xml;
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
        internal static DtmMethodArgument Arg(string deviceTypeId, params object[] nameValuePairs)
        {
            var set = new InstanceVariables(true);
            for (int i = 0; i < nameValuePairs.Length; i += 2)
            {
                set.Variables.Add(new InstanceVariable((string)nameValuePairs[i], InstanceVariables.InstanceDataTypes.Int) { ValueInt = (int)nameValuePairs[i + 1] });
            }
            var context = new DtmContext { DeviceTypeId = deviceTypeId, TypeData = new DeviceTypeRelatedData() };
            return new DtmMethodArgument(set, context, new TextProvider(""));
        }

        [Fact]
        public void EveryResetTheSwingOffersProducesItsParameterReset()
        {
            var swing = new SwingP4Functions();
            var arg = Arg("1011110");
            var offered = swing.ResetSelectionList(arg).Items.Select(i => i.Name).ToArray();
            Assert.Equal(new[] { "1004", "5010" }, offered);

            foreach (var id in offered)
            {
                var reset = new XmlDocument();
                reset.LoadXml(swing.ResetInformationXml(id, arg.Context));
                var element = reset.DocumentElement;
                // ParameterReset is structure 128 of the SWING; the value is the id's last digits.
                Assert.Equal("128", element.GetAttribute("index"));
                Assert.Equal((int.Parse(id) % 1000).ToString(), element.GetAttribute("value"));
                Assert.Equal("2", element.GetAttribute("upload"));
            }
        }

        [Theory]
        [InlineData(0, 0, true)]
        [InlineData(0, 7, false)]
        [InlineData(2, 0, false)]
        public void SwingBlinkChoiceShowsOnlyWithColoursPerStateAndABlinkableState(int style, int deviceState, bool visible)
        {
            var arg = Arg("1011110", "GlobalSignalisationStyle_SignalisationStyle", style, "ColorAssignmentStatesV2_DeviceState", deviceState);
            Assert.Equal(visible, new SwingP4Functions().InvokeFunction("LedDeviceStateBlinkVisible", arg, null));
        }

        [Theory]
        [InlineData(75, 3, 1, 4)]
        [InlineData(75, 3, 0, 0)]
        [InlineData(77, 1, 0, 4)]
        public void SwingProofTestReportListsTheTopicsOfVariantModeAndSwitchSetting(int variant, int mode, int switchSetting, int topicCount)
        {
            var arg = Arg("1011110", "ElectronicsInformation_ElectronicsVariant", variant, "ProofAssist_Mode", mode, "MinMaxSwitch_SwitchSetting", switchSetting);
            DocumentationTopic[] topics = SwingP4Functions.GetProofTestAssistantDocumentationTopics(arg);
            Assert.Equal(topicCount, topics.Length);
            Assert.All(topics, t => Assert.Equal(DocumentationTopic.DocuPart.MeasuringResults, t.Part));
            Assert.All(topics.SelectMany(t => t.Items), i => Assert.False(string.IsNullOrEmpty(i.LabelId)));
        }

        [Theory]
        [InlineData(2, 45, "PhysicalPressureAndHeightValues_Value2", "authorA_sId_131030_140649")]
        [InlineData(2, 8, "PhysicalPressureAndHeightValues_Value1", "authorA_sId_131030_134730")]
        [InlineData(3, 96, "DensityValue_Value", "authorA_sId_131030_142123")]
        [InlineData(1, 8, "PhysicalPressureAndHeightValues_Value1", "authorA_sId_131030_141205")]
        public void PressurePhysicalValueFollowsTheApplication(int application, int unit, string parameter, string label)
        {
            var bar = new P3BarFunctions();
            var arg = Arg("51180", "ApplicationConfigPressure_ActiveApplication", application, "DeviceUnits_PhysicalValueUnit", unit, "SensorSystemConfig_IsSlaveActive", 1);
            Assert.Equal(parameter, bar.GetParNameMWPhysicalValue(arg));
            var primary = bar.ChannelList(arg).Items.Where(i => i.Name == "285").ToArray();
            Assert.Equal(label, Assert.Single(primary).Label);
        }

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
    }
}
