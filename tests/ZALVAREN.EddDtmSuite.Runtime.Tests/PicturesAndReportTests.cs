/*
 * Tests picture selection, report value formatting, proof-test step navigation and the metrology
 * table filter through their public entry points. DataSet produces data sets from an
 * InstanceVariables XML string in which every variable has status allDataLoaded. Context builds
 * device contexts the way the frame does: it initialises the family's data resource providers from
 * the test output folder, then attaches the dispatcher of the function namespace. Picture calls
 * PagePictureFiles.GetPictureName with a fixed page name, index and flag, and ignores the dynamic
 * result.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Text;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class PicturesAndReportTests
    {
        /// <summary>
        /// idValue alternates id and value. With an odd length the last id is dropped, because the
        /// pair count idValue.Length / 2 rounds down.
        /// </summary>
        static InstanceVariables DataSet(params string[] idValue)
        {
            // Ids and values are placed into the XML attributes as they are, so they must not
            // contain quotes, ampersands or angle brackets.
            return InstanceVariables.DeSerialize("<InstanceVariables><Variables>" + string.Concat(Enumerable.Range(0, idValue.Length / 2).Select(i =>
                "<InstanceVariable ID=\"" + idValue[2 * i] + "\" VS=\"" + idValue[2 * i + 1] + "\" St=\"allDataLoaded\" />")) + "</Variables></InstanceVariables>");
        }

        /// <summary>As the frame sets up a device: data providers of the family, the function namespace's dispatcher.</summary>
        static DtmContext Context(string deviceTypeId, string family, string functionNameSpace)
        {
            // DtmPath points at the test output folder, so providers and picture infos are looked
            // up there; the platform is always P3.
            var context = new DtmContext { DeviceTypeId = deviceTypeId, DtmFamily = family, FunctionNameSpace = functionNameSpace, Plattform = "P3", DtmPath = AppContext.BaseDirectory };
            DataResourceProviderBase.InitAll4Dtm(context);
            context.FunctionCall = DtmMethodsBase.GetFunctionsByNamespace(functionNameSpace);
            return context;
        }

        static string Picture(string generator, InstanceVariables data, DtmContext context, out OverlayPictureSource[] overlays, out PictureLabelInfos labels)
        {
            bool dynamic;
            // The page name "Page", index 0 and false are the same for every test; the dynamic
            // flag is declared only to satisfy the call and is never read.
            return PagePictureFiles.GetPictureName(generator, data, context, "Page", 0, false, out overlays, out labels, out dynamic);
        }

        [Theory]
        // Bar1x: the one-argument overload of the switching-output generator is the one the call fits.
        [InlineData("51110", "PictureGeneratorSwitchingOutputBar1x", "PgBR1x_Schaltausgang_Hysterese4.png")]
        [InlineData("51110", "PictureGeneratorSwitchingOutput2Bar1x", "PgBR1x_Schaltausgang_Hysterese3.png")]
        // Puls2x: the picture follows the device type number of the data set's sub device type.
        [InlineData("11110", "PictureGeneratorFalseSignalPuls2x", "PgPS11_STSIG.png")]
        [InlineData("11110", "NoSuchGenerator", null)]
        public void PageOfAFamilyGetsItsPicture(string deviceTypeId, string generator, string expected)
        {
            // All rows share one data set. SubDeviceType carries the row's device type id, and the
            // two switch configurations differ in their on and off delays.
            InstanceVariables data = DataSet("SubDeviceType", deviceTypeId, "VDMAOutputMode1_mode", "0", "VDMAOutputMode2_mode", "1",
                "ConfigurationSwitch1_HNx_OnDelayTime_s", "0", "ConfigurationSwitch1_HNx_OffDelayTime_s", "2",
                "ConfigurationSwitch2_HNx_OnDelayTime_s", "1", "ConfigurationSwitch2_HNx_OffDelayTime_s", "3");
            OverlayPictureSource[] overlays;
            PictureLabelInfos labels;

            // The family name comes from the device type id, and every row uses the P3 function
            // namespace.
            Assert.Equal(expected, Picture(generator, data, Context(deviceTypeId, new ZalvarenSubDeviceId(deviceTypeId).FamilyName, "P3"), out overlays, out labels));
            // None of these generators produces overlays, and an unknown generator gives a null
            // name rather than an exception.
            Assert.Null(overlays);
        }

        [Theory]
        [InlineData("1", "PagesV2.PGSWING_OVERFILL.PNG", 2)]
        [InlineData("0", "PagesV2.PGSWING_DRYRUN.PNG", 1)]
        [InlineData("2", null, 1)]
        public void OverlayPageLaysTheFamilysChoiceOverThePicture(string switchSetting, string selected, int labelCount)
        {
            // xml/PictureInfos_SwingG3.xml: a fixed overlay and one chosen by the family function GetOperatingMode.
            DtmContext context = Context("1011171", "SwingG3", "SwingP4Functions");
            OverlayPictureSource[] overlays;
            PictureLabelInfos labels;

            // An overlay page returns an empty picture name, not null; its content comes back
            // through overlays and labels.
            Assert.Equal("", Picture("PictureOverlay_SwingMode", DataSet("MinMaxSwitch_SwitchSetting", switchSetting), context, out overlays, out labels));

            // The fixed fork overlay comes first. Setting 1 adds the overfill overlay, setting 0
            // adds the dry-run overlay, and setting 2 adds none, so Where removes the null.
            Assert.Equal(new[] { "PagesV2.PGSWING_FORK.PNG", selected }.Where(p => p != null), overlays.Select(o => o.Path));
            Assert.Equal("SwingMode", labels.Name);
            // The overfill case carries two labels, and the other two settings carry one.
            Assert.Equal(labelCount, labels.Items.Count);
            Assert.Equal("MinMaxSwitch_SwitchSetting", labels.Items[0].LabelId);
        }

        [Fact]
        public void ReportFormatsValuesOfADataSet()
        {
            // Sets the culture for the running thread so that the formatted value below uses a
            // dot.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // The parameter descriptions are given inline: Distance has format 2 and unit code 45,
            // and CurrentLimits takes its text from a list function.
            var parameters = (Parameters)new XmlSerializer(typeof(Parameters)).Deserialize(new StringReader(
                "<Parameters><Items>" +
                "<Parameter Name='Distance' DtmDataType='Real'><PropertyList>" +
                "<ElementPropertyConst Name='FormatInfo' ReturnType='tInt' ConstValue='2' />" +
                "<ElementPropertyConst Name='UnitCode' ReturnType='tInt' ConstValue='45' /></PropertyList></Parameter>" +
                "<Parameter Name='CurrentLimits' DtmDataType='Int'><PropertyList>" +
                "<ElementPropertyMethod Name='ListFunction' Function='CurrentOutputCurrentLimitsList' /></PropertyList></Parameter>" +
                "</Items></Parameters>"));
            DtmContext context = Context("31180", "FlexG3", "P3");
            // With the HART table, unit code 45 must resolve to "m", as the next assertion
            // expects.
            context.TypeData.UnitTableSelection = "HART";
            InstanceVariables data = DataSet("Distance", "1.2345", "CurrentLimits", "1");
            var arg = new DtmMethodArgument(data, context, new TextProvider(context), 0, parameters);
            string value = null, unit = null;

            DocumentationUtil.EvaluateDynamicVariableValue(arg, "Distance", data.GetVariable("Distance"), parameters.Items.GetItemByName("Distance"), ref value, ref unit, null);

            // 1.2345 with format 2 gives "1.23".
            Assert.Equal(("1.23", "m"), (value, unit));
            // A value not (yet) read from the device is not shown.
            data.GetVariable("Distance").Status = InstanceVariables.InstanceDataStatusTypes.validModified;
            // value is passed by ref, so after the status change the same variable now holds
            // "---".
            DocumentationUtil.EvaluateDynamicVariableValue(arg, "Distance", data.GetVariable("Distance"), parameters.Items.GetItemByName("Distance"), ref value, ref unit, null);
            Assert.Equal("---", value);
            // The raw value 1 is shown as its entry text from CurrentOutputCurrentLimitsList.
            Assert.Equal("Linearised", DocumentationUtil.FormattedVariableValue("CurrentLimits", arg));
            // A variable that the parameters do not describe also gives "---".
            Assert.Equal("---", DocumentationUtil.FormattedVariableValue("NotDescribed", arg));
        }

        [Fact]
        public void ProofTestStepsWalkForwardAndBack()
        {
            // There is one sequence, Max, with the steps Uncovered and Covered, and one common
            // step, Visual. The assertions below show that page names are built as ProofAssist_ +
            // sequence or Common + _ + step.
            var definitions = new ProofDefinitions("ProofAssist", "Failed",
                new[] { new ProofSequence("Max", 1, "MaxDescription", new[] { new CheckStepDocRelevant("Uncovered", "H1", "P1", "C1", "F1"), new CheckStepDocRelevant("Covered", "H2", "P2", "C2", "F2") }) },
                new[] { new CheckStepDocRelevant("Visual", "H0", "P0", "C0", "F0") });
            InstanceVariables data = DataSet("ProofAssist_CurrentStepName", "", "ProofAssist_VisualCheck", "0", "ProofAssist_UncoveredCheck", "0", "ProofAssist_CoveredCheck", "0");
            var arg = new DtmMethodArgument(data, new DtmContext(), null);
            // SetNextStepIf reads the page from arg.ValueToCheck, so next sets it before asking.
            Func<string, bool> next = page => { arg.ValueToCheck = page; return definitions.SetNextStepIf(page, arg); };

            arg.ValueToCheck = "ProofAssist_Common_Visual";
            definitions.SetCurrentStep(arg.ValueToCheck, arg);
            // The visual check is still 0, so the first step may not go on yet.
            Assert.False(definitions.IsNextButtonOfCurrentStepEnabled(arg));
            data.GetVariable("ProofAssist_VisualCheck").ValueInt = 1;
            // With the visual check passed, the failed page is refused and the first Max step is
            // accepted.
            Assert.False(next("ProofAssist_Failed"));
            Assert.True(next("ProofAssist_Max_Uncovered"));
            Assert.Equal("H1", definitions.GetHeaderTextIdOfCurrentStep(arg));
            // A failed check leads to the failed page, which is not stored as a step.
            data.GetVariable("ProofAssist_UncoveredCheck").ValueInt = 2;
            // Check value 2 counts as failed: the next regular step is refused, and the failed
            // page then shows the failed text of the Uncovered step.
            Assert.False(next("ProofAssist_Max_Covered"));
            Assert.True(next("ProofAssist_Failed"));
            Assert.Equal("F1", definitions.GetFailedTextIdOfCurrentStep(arg));
            // Back to the first step.
            arg.ValueToCheck = "ProofAssist_Common_Visual";
            definitions.SetCurrentStep(arg.ValueToCheck, arg);
            Assert.Equal(("H0", "P0", "C0"), (definitions.GetHeaderTextIdOfCurrentStep(arg), definitions.GetPromptTextIdOfCurrentStep(arg), definitions.GetCheckTextIdOfCurrentStep(arg)));
            // The common Visual step is not listed among the sequences.
            Assert.Equal(new[] { "Max" }, definitions.Sequences.Select(s => s.Name));
        }

        [Theory]
        [InlineData("31180", "HART1,HART2")]
        [InlineData("31181", "SIL")]
        [InlineData("11160", "P60")]
        [InlineData("21110", null)]
        public void MetrologyTableIsFilteredForTheDevice(string deviceTypeId, string expected)
        {
            // The table has two categories with two items each, and each item lists the device
            // type tags it applies to.
            string table = "<TestTableMin><Categories>" +
                "<TestCategory TextId='Cat1'><Items><TestItem Detail='HART1' DetailTextTextId='T1' DeviceTypes='Flex80_HART,Bar80_HART' />" +
                "<TestItem Detail='SIL' DetailTextTextId='T2' DeviceTypes='Flex80_SIL' /></Items></TestCategory>" +
                "<TestCategory TextId='Cat2'><Items><TestItem Detail='HART2' DetailTextTextId='T3' DeviceTypes='Flex80_HART' />" +
                "<TestItem Detail='P60' DetailTextTextId='T4' DeviceTypes='Puls60' /></Items></TestCategory>" +
                "</Categories></TestTableMin>";

            // The table is passed as a string instead of being read from the device's files.
            MetrologieList.MetroItem[] items = new MetrologieList().LoadListP3(new DtmContext { DeviceTypeId = deviceTypeId }, false, table);

            // An id that matches no item yields null rather than an empty array. 31180 collects
            // matches from both categories in table order.
            Assert.Equal(expected, items == null ? null : string.Join(",", items.Select(i => i.DetailedState)));
            if (deviceTypeId == "31180")
                Assert.Equal("Cat2/T3", items[1].InfoText + "/" + items[1].TextId);
        }
    }
}
