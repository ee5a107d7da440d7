/*
 * Drives the device-family function sets by name, through the same entry point the frame uses, and
 * checks what they return or what they leave in the data set. Each test builds a data set from
 * "Name=Value;Name=Value" text with Arg and calls one function through Call. It then compares
 * either the rendered result (Run, Show) or variables read back afterwards (After). The variables
 * are read from the same argument object the call received, so any changes the call makes there
 * are the values asserted. All helpers are static and keep no state between tests; the culture
 * test restores CurrentCulture itself.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.DeviceTestAssistantDocumentation;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Text;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    /// <summary>
    /// The jobs of the families "P3", "P3FMCW" and "PulsP4" (and the P3Bar trend page), called by
    /// name as the frame calls them. Device type ids: 31181 FlexG3 HART, 13110 Fmcw-v2G3 HART,
    /// 12110 Fmcw-v2G3 PA, 13260 Puls-P4G3 HART, 12260 Puls-P4G3 PA, 18260 Puls-P4G3 PROFINET,
    /// 52180 a HART pressure transmitter.
    /// </summary>
    public class P3FamilyTests
    {
        /// <summary>
        /// Passed as the last argument of every InvokeFunction call below. No expected value here
        /// equals this text, so an assertion fails if it comes back as a result.
        /// </summary>
        private const string None = "<no result>";

        // A data set as the frame loads it ("Name=Value;Name=Value").
        private static DtmMethodArgument Arg(string ns, string deviceTypeId, string values, string unitTable = "HART")
        {
            // Empty entries are dropped, so a null or empty text gives a data set with no
            // variables. Split with a limit of 2 keeps any later '=' inside the value. "Name="
            // gives an empty value: "A=1;B=" yields two variables, VS "1" and VS "". An entry
            // without '=' has no p[1] and throws.
            var xml = new XElement("InstanceVariables", new XElement("Variables",
                (values ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries).Select(nv => nv.Split('=', 2))
                    .Select(p => new XElement("InstanceVariable", new XAttribute("ID", p[0]), new XAttribute("VS", p[1])))));
            // The namespace set here is the same one Call uses to pick the function set.
            var context = new DtmContext { DeviceTypeId = deviceTypeId, FunctionNameSpace = ns };
            // Defaults to "HART"; only the unit-list test passes another table ("PB").
            context.TypeData.UnitTableSelection = unitTable;
            // The XML is turned into text and deserialized, so the data set goes through the same
            // text form the frame loads.
            return new DtmMethodArgument(InstanceVariables.DeSerialize(xml.ToString()), context, new TextProvider(""));
        }

        private static object Call(string ns, string function, DtmMethodArgument arg)
        {
            // Returns the raw result; callers cast it or render it with Show.
            return DtmMethodsBase.GetFunctionsByNamespace(ns).InvokeFunction(function, arg, None);
        }

        // Lists as the names of their items, other results as text.
        private static string Show(object result)
        {
            // Item names are joined in list order, so each expectation also fixes the order, e.g.
            // "0,1" for P3's OutputModeList.
            if (result is SelectionList)
                return string.Join(",", ((SelectionList)result).Items.Cast<SelctionListItem>().Select(i => i.Name));
            // Invariant culture renders booleans as "True"/"False" and doubles with '.', whatever
            // the machine locale. A null result becomes an empty string, which is what an
            // expectation of "" matches.
            return Convert.ToString(result, CultureInfo.InvariantCulture);
        }

        private static string Run(string ns, string dev, string function, string values)
        {
            // Uses the default HART unit table.
            return Show(Call(ns, function, Arg(ns, dev, values)));
        }

        // Calls a function that changes the data set and reads the named variables afterwards.
        private static string After(string ns, string dev, string function, string values, string read)
        {
            // Kept in a local so the variables can be read from the same object after the call.
            var arg = Arg(ns, dev, values);
            // The return value is discarded; only the side effects on arg.Variables are checked.
            Call(ns, function, arg);
            // Values come back as ValueStr, comma-joined in the order of the names in read.
            return string.Join(",", read.Split(',').Select(n => arg.Variables.GetVariable(n).ValueStr));
        }

        /// <summary>
        /// The first two rows differ only in SignalisationStyle (0 gives True, 1 gives False).
        /// </summary>
        [Theory]
        [InlineData("P3", "31181", "ColorAdjustmentStateVisible", "GlobalSignalisationStyle_SignalisationStyle=0;ColorAssignmentStates_DeviceState=0", "True")]
        [InlineData("P3", "31181", "ColorAdjustmentStateVisible", "GlobalSignalisationStyle_SignalisationStyle=1;ColorAssignmentStates_DeviceState=0", "False")]
        [InlineData("P3FMCW", "13110", "ApplicationSolidsVisible", "Application_MediumType=1", "True")]
        [InlineData("PulsP4", "18260", "PipeDiameterVisible", "Application_MediumType=0;Application_ApplicationTypeLiquids=5", "True")]
        [InlineData("PulsP4", "18260", "PowerSupplyModeVisible", "BusTypeId=7", "False")]
        public void VisibilityRuleFollowsTheDataSet(string ns, string dev, string function, string values, string expected)
        {
            Assert.Equal(expected, Run(ns, dev, function, values));
        }

        /// <summary>
        /// An empty values text gives an empty data set, so those lists depend on namespace and
        /// device id alone.
        /// </summary>
        [Theory]
        [InlineData("P3", "31181", "OutputModeList", "", "0,1")]
        [InlineData("P3FMCW", "13110", "Linearisierung", "Application_MediumType=1", "0,12,11,128")]
        [InlineData("PulsP4", "18260", "Linearisierung", "Application_MediumType=0", "0,1,2,5,6,8,128")]
        [InlineData("PulsP4", "13260", "DisplaySprache", "FirmwareVersion=", "49,44,33,34,35,39,31,7,86,81,90")]
        [InlineData("PulsP4", "13260", "DisplayMessgroessen", "", "1,2,6,0,3,11,5,4")]
        public void SelectionListOffersTheItemsOfTheDevice(string ns, string dev, string function, string values, string expected)
        {
            Assert.Equal(expected, Run(ns, dev, function, values));
        }

        [Theory]
        [InlineData("P3", "HART", "96,94")]
        [InlineData("P3FMCW", "PB", "1103,1107")]
        public void UnitListMapsHartCodesToTheUnitTableOfTheDevice(string ns, string table, string expected)
        {
            // Both rows use device 12260; only the namespace and the unit table passed to Arg
            // change the codes returned.
            Assert.Equal(expected, Show(Call(ns, "DensityUnitList", Arg(ns, "12260", "", table))));
        }

        /// <summary>
        /// ColorConfigurationDeviceState is given with an empty value.
        /// </summary>
        private const string Led = "LedColourAdjustmentState_Red=10;LedColourAdjustmentState_Green=20;LedColourAdjustmentState_Blue=30;ColorConfigurationDeviceState=";
        /// <summary>
        /// Read back in red, green, blue order, matching "10,20,30".
        /// </summary>
        private const string Rgb = "LedColourAdjustmentState_Red,LedColourAdjustmentState_Green,LedColourAdjustmentState_Blue";

        [Theory]
        [InlineData("PulsP4", "PostEditLedColorDeviceState", Led, Rgb, "10,20,30")]
        [InlineData("PulsP4", "PostEditDisplayViews", "DisplayViews=2;DisplayViewAb18ValueSelection=0;DisplayViewAb18SourceType=0;DisplayViewAb21SourceType=0;DisplayViewAb24SourceType=0;DisplayViewAb25SourceType=0;DisplayViewAb26SourceType=0;DisplayViewAb21ValueSelection=0;DisplayViewAb24ValueSelection=0",
            "DisplayViewAb18SourceType,DisplayViewAb21SourceType,DisplayViewAb24SourceType,DisplayViewAb21ValueSelection,DisplayViewAb24ValueSelection", "2,2,255,1,0")]
        public void PostEditRecomputesDependentParameters(string ns, string function, string values, string read, string expected)
        {
            // Every row runs on device 13260.
            Assert.Equal(expected, After(ns, "13260", function, values, read));
        }

        /// <summary>
        /// One set for every row, so differing results come only from namespace, device id and
        /// function.
        /// </summary>
        private const string Measured = "SecondCurrent_Value_Value=4;SensorInputVoltage_Value=24;Level_ScaledValue_Value=42";

        [Theory]
        [InlineData("P3", "31181", "CurrentOutput2Visible", "True")]
        [InlineData("P3FMCW", "13110", "CurrentOutput2Visible", "False")]
        [InlineData("PulsP4", "13260", "CurrentOutput2Visible", "True")]
        [InlineData("P3FMCW", "13110", "Simulation_MeasuredValueList", "1,2,6,0,11,5,4")]
        [InlineData("PulsP4", "13260", "Simulation_MeasuredValueList", "1,2,6,0,3,11,5,24,30,4,20")]
        [InlineData("PulsP4", "13260", "ScalingValueVisible", "True")]
        [InlineData("PulsP4", "13260", "GetParNameHeightUnit", "Level_PhysicalDistanceAndHeightValues_Unit2")]
        public void Vvo3IndexOfTheFamilyAndParameterNamesDecide(string ns, string dev, string function, string expected)
        {
            Assert.Equal(expected, Run(ns, dev, function, Measured));
        }

        /// <summary>
        /// Carries the unit and live value of several measured values. Simulation_Unit and
        /// Simulation_Value start at 0, so any nonzero result was copied in by the post-edit. For
        /// example, P3 with selection 0 gives "45,3.25" from
        /// Level_PhysicalDistanceAndHeightValues_Unit1/Value1, and selection 45 gives "75,7.5" from
        /// the mass flow unit and value.
        /// </summary>
        private const string SimulationSet = "Simulation_Active=0;Simulation_Unit=0;Simulation_Value=0;Simulation_ValueList=0;Level_PhysicalDistanceAndHeightValues_Unit1=45;" +
            "Level_PhysicalDistanceAndHeightValues_Value1=3.25;MainCurrentValue_Value=12.3;PN_FB_LinPercent_ProcessValue_Value=61.5;Units_MassFlowUnit_Unit=75;MassFlow_FlowRateMass_Value=7.5";

        [Theory]
        [InlineData("P3", "0", "45,3.25")]
        [InlineData("P3FMCW", "4", "39,12.3")]
        [InlineData("PulsP4", "43", "1342,61.5")]
        [InlineData("P3", "45", "75,7.5")]
        [InlineData("PulsP4", "99", "57,0")]
        public void SimulationSelectionTakesUnitAndLiveValue(string ns, string selection, string expected)
        {
            // The selection is appended last, after every name in SimulationSet.
            Assert.Equal(expected, After(ns, "13260", "PostEditSimulationMeasuredValueSelection", SimulationSet + ";Simulation_MeasuredValueSelection=" + selection, "Simulation_Unit,Simulation_Value"));
        }

        [Theory]
        [InlineData("SimulationLevel", "Simulation_Value")]
        [InlineData("SimulationSwitchingState1", "Simulation_ValueList")]
        public void SimulationStateFromTheDeviceTakesItsValueWhateverTheLocale(string simulation, string valueName)
        {
            // Built before the culture switch, so only the simulation call itself runs under
            // de-DE.
            var arg = Arg("P3", "31181", SimulationSet + ";Simulation_MeasuredValueSelection=0");
            CultureInfo culture = CultureInfo.CurrentCulture;
            // In de-DE the decimal separator is ',', so the attribute text "2.5" must still be
            // read as 2.5.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            // GetSimulationState is reached through a cast to P3Functions rather than through
            // InvokeFunction.
            try
            {
                ((P3Functions)DtmMethodsBase.GetFunctionsByNamespace("P3")).GetSimulationState(arg,
                    "<Simulation><Value simuActive=\"1\" simuName=\"" + simulation + "\" simuValue=\"2.5\"/></Simulation>");
            }
            finally
            {
                // Restored in finally so a throwing call cannot leave the thread in de-DE for
                // later tests.
                CultureInfo.CurrentCulture = culture;
            }
            // SimulationLevel fills Simulation_Value, while SimulationSwitchingState1 fills
            // Simulation_ValueList.
            Assert.Equal(2.5, arg.Variables.GetVariable(valueName).ValueDbl);
            // simuActive="1" in the XML turns Simulation_Active from 0 to 1.
            Assert.Equal(1, arg.Variables.GetVariable("Simulation_Active").ValueInt);
        }

        /// <summary>
        /// The two results are joined with ',', so "3,0" is unit 45 followed by unit 49.
        /// </summary>
        [Fact]
        public void SimulationFormatFollowsTheUnit()
        {
            // Decimals per unit from the standard 3: m keeps 3, mm none.
            Assert.Equal("3,0", Run("P3", "31181", "SimulationFormat", "Simulation_Unit=45") + "," + Run("P3", "31181", "SimulationFormat", "Simulation_Unit=49"));
        }

        [Fact]
        public void TrendSummaryCarriesTheTrendSettingsOfTheDataSet()
        {
            // The settings are split on ',' before the prefixes are added, so values such as 0.5
            // and 1.5 survive. This gives twelve prefixed settings plus TrendTriggerUnit, thirteen
            // variables in all.
            var arg = Arg("P3", "31181", string.Join(";", "SampleTime_ms=1000,ValueDifference=0.5,RecordMode=1,StopMemoryFull=0,RecordedValues=12,TriggeredValue=8".Split(',').Select(v => "TrendBaseRecordSettings_" + v)
                .Concat("StartTrigger=0,StopTrigger=0,StartTriggerCondition=1,StopTriggerCondition=2,StartTriggerValue=1.5,StopTriggerValue=2.5".Split(',').Select(v => "TrendExtendedRecordSettings_" + v))) + ";TrendTriggerUnit=45");
            // Single fails if the summary has no Download element or more than one.
            var download = XDocument.Parse((string)Call("P3", "GetDeviceTrendInfo", arg)).Descendants("Download").Single();
            // Thirteen matches the number of variables placed in the data set.
            Assert.Equal(13, download.Attributes().Count());
            Assert.Equal("1000", (string)download.Attribute("TrendBaseRecordSettings_SampleTime_ms"));
            Assert.Equal("2.5", (string)download.Attribute("TrendExtendedRecordSettings_StopTriggerValue"));
            // Bits of the recorded values; the family table and the data set decide which are offered.
            Assert.Equal("4,8,2,1,512,1024,32", Run("P3FMCW", "13110", "TrendRecordedValuesList", Measured));
            // Same Measured set as the FMCW row; the device and family alone change the offered
            // bits.
            Assert.Equal("4,8,2,1,16,512,1024,268435456,524288,536870912", Run("PulsP4", "18260", "TrendRecordedValuesList", Measured));
        }

        /// <summary>
        /// The expected triple is recorded-value bits, triggered value and trigger unit. For
        /// P3FMCW, boxes 1 and 3 give 4 + 2 = 6, and trigger 1 takes
        /// ElectronicTemperatureValue_Unit 32. For P3Bar, the same boxes give 5242880 = 4194304 +
        /// 1048576, a different bit table.
        /// </summary>
        [Theory]
        [InlineData("P3FMCW", "13110", "1", "6,1,32")]
        [InlineData("PulsP4", "13260", "77", "6,2,45")]
        [InlineData("P3Bar", "52180", "99", "5242880,22,45")]
        public void TrendPageWritesTheTickedValuesAndATriggerOfTheListWithItsUnit(string ns, string dev, string trigger, string expected)
        {
            // Boxes 1 and 3 are distance (4) and electronics temperature (2); trigger 1 is the
            // temperature (bit 1), an unknown trigger becomes the first of the list (distance, device unit).
            var values = "DeviceTrendRecordedValue1=1;DeviceTrendRecordedValue2=0;DeviceTrendRecordedValue3=1;" + string.Join(";", Enumerable.Range(4, 8).Select(i => "DeviceTrendRecordedValue" + i + "=0")) +
                ";DeviceTrendConditionBasedValue=" + trigger + ";TrendBaseRecordSettings_RecordedValues=0;TrendBaseRecordSettings_TriggeredValue=0;TrendTriggerUnit=0;DeviceUnits_PhysicalValueUnit=45;ElectronicTemperatureValue_Unit=32";
            // Enumerable.Range(4, 8) yields boxes 4 to 11, so eleven boxes exist with only 1 and 3
            // ticked. The three outputs all start at 0.
            Assert.Equal(expected, After(ns, dev, "PostPageDeviceTrendRecordedValues", values, "TrendBaseRecordSettings_RecordedValues,TrendBaseRecordSettings_TriggeredValue,TrendTriggerUnit"));
        }

        /// <summary>
        /// Every trend and page variable is present and zero, so only the recorded-values bitmask
        /// decides which boxes are ticked.
        /// </summary>
        [Fact]
        public void PressureTrendPageTicksTheBoxesOfTheRecordedValues()
        {
            // P3Bar's recorded values: box 3 is the process pressure (1048576), box 5 the primary value (4).
            var values = string.Join(";", "SampleTime_ms,ValueDifference,RecordMode,StopMemoryFull,TriggeredValue".Split(',').Select(v => "TrendBaseRecordSettings_" + v + "=0")
                .Concat("StartTrigger,StopTrigger,StartTriggerCondition,StopTriggerCondition,StartTriggerValue,StopTriggerValue".Split(',').Select(v => "TrendExtendedRecordSettings_" + v + "=0"))
                .Concat("SampleTimeCheck,ConditionBasedCheck,ConditionDifferenceCheck,ConditionBasedValue,ConditionDifferenceValue,SampleTimeValue,ConditionStartCheck,ConditionStartCondition,ConditionStartValue,ConditionStopCheck,ConditionStopCondition,ConditionStopValue,MemoryCheck".Split(',').Select(v => "DeviceTrend" + v + "=0"))
                .Concat(Enumerable.Range(1, 11).Select(i => "DeviceTrendRecordedValue" + i + "=0"))) + ";TrendBaseRecordSettings_RecordedValues=1048580";
            // 1048580 = 1048576 + 4, so boxes 3 and 5 become 1 and the rest stay 0.
            Assert.Equal("0,0,1,0,1,0", After("P3Bar", "52180", "PrePageDeviceTrendRecordedValues", values, "DeviceTrendRecordedValue1,DeviceTrendRecordedValue2,DeviceTrendRecordedValue3,DeviceTrendRecordedValue4,DeviceTrendRecordedValue5,DeviceTrendRecordedValue6"));
        }

        [Fact]
        public void EchoCurvesOfTheFmcwFamilyGoIntoTheServiceRecording()
        {
            // The result is cast to an array; only the presence of EchoCurves is checked, not
            // order or count.
            Assert.Contains(ServiceRecordingElement.EchoCurves, (ServiceRecordingElement[])Call("P3FMCW", "ServiceRecordingGetElements", Arg("P3FMCW", "13110", "")));
        }

        /// <summary>
        /// The last row expects empty text, since range selection 9 yields no curve number.
        /// </summary>
        [Theory]
        [InlineData("PulsP4", "18260", "FalseSignalManualEntriesActionList", "", "8")]
        [InlineData("PulsP4", "13260", "GetSetupAssistRangeValueCurveNo", "SetupAssist_RangeSelection=3;SetupAssist_InRangeMiddleCheck=1", "4")]
        [InlineData("PulsP4", "13260", "GetSetupAssistRangeValueCurveNo", "SetupAssist_RangeSelection=9", "")]
        public void EchoCurveAndFalseSignalActions(string ns, string dev, string function, string values, string expected)
        {
            Assert.Equal(expected, Run(ns, dev, function, values));
        }

        [Theory]
        [InlineData("P3", "1", "0", "1")]
        [InlineData("P3", "0", "1", "2")]
        [InlineData("PulsP4", "1", "1", "0")]
        public void ProofTestStartsInTheApprovalModeOfTheDevice(string ns, string sil, string whg, string mode)
        {
            // Mode starts at 0 so the pre-page alone sets it: SIL gives 1 and WHG alone gives 2
            // for P3, while PulsP4 gives 0 with both set.
            var arg = Arg(ns, "13260", "ApprovalSil=" + sil + ";ApprovalWhg=" + whg + ";ProofAssist_ApprovalMode=0");
            Call(ns, "PrePageProofAssistApprovalMode", arg);
            Assert.Equal(mode, arg.Variables.GetVariable("ProofAssist_ApprovalMode").ValueStr);
            // Uses a fresh data set with mode 1; P3 offers no items, so Show renders "".
            Assert.Equal(ns == "PulsP4" ? "2,3,4,5" : "", Show(Call(ns, "ProofAssistModeList", Arg(ns, "13260", "ProofAssist_ApprovalMode=1"))));
        }

        [Fact]
        public void AssistantSummaryAndReportTopics()
        {
            const string ns = "P3";
            // Scaling 0 to 100 with 2 decimal places is what produces "100.00" in the summary.
            var arg = Arg(ns, "13260", "DeviceUnits_PhysicalValueUnit=45;LinarizationCurve_SensorZeroToVesselTopDistance=0.2;LinarizationCurve_VesselHeight=5;" +
                "Level_AdjustmentData_MaxPhysicalValue=0.5;Level_AdjustmentData_MinPhysicalValue=4.5;Level_Scaling_ScalingUnit=41;Level_Scaling_DecimalPlacesDisplay=2;" +
                "Level_Scaling_MinScaledValue=0;Level_Scaling_MaxScaledValue=100");
            // Cast to an array of items: the first is a caption and the second a value ending in "
            // m".
            var summary = (AssistantSummaryItem[])Call(ns, "LinAssistentWizzardSummary", arg);
            Assert.Equal(AssistantSummaryItem.SummaryType.Caption, summary[0].ItemType);
            Assert.EndsWith(" m", summary[1].Value);
            Assert.Contains(summary, i => i.Value == "100.00 l");
            // The SIL setup report of PulsP4 (a static call without argument): preconditions first.
            var topics = PulsP4Functions.GetSilSetupAssistantDocumentationTopics();
            Assert.Equal(DocumentationTopic.DocuPart.Preconditions, topics[0].Part);
            Assert.Contains(topics, t => t.Part == DocumentationTopic.DocuPart.MeasuringResults);
            // Every item of every topic must carry a label id.
            Assert.All(topics.SelectMany(t => t.Items), i => Assert.False(string.IsNullOrEmpty(i.LabelId)));
        }

        [Theory]
        [InlineData("P3", "31181", "ResetParameterSelectionList", false, "0,1,2,3,4,5")]
        [InlineData("PulsP4", "13260", "ResetSelectionList", false, "1004,5010")]
        [InlineData("PulsP4", "13260", "ResetSelectionList", true, "4")]
        public void ResetListOffersTheResetJobs(string ns, string dev, string function, bool export, string expected)
        {
            var arg = Arg(ns, dev, "");
            // The last two rows differ only in this flag, which turns the job list "1004,5010"
            // into the single exported value 4.
            arg.GenerateMaxEnumList = export;
            Assert.Equal(expected, Show(Call(ns, function, arg)));
        }

        /// <summary>
        /// Calls ResetInformationXml directly with the reset type as text and only the context of
        /// the argument.
        /// </summary>
        [Theory]
        [InlineData("PulsP4", "11260", "1004", "<reset index=\"144\" value=\"4\" id=\"1004\" upload=\"2\"/>")]
        [InlineData("P3Bar", "51180", "3001", "<reset index=\"269\" value=\"1\" id=\"3001\" upload=\"1\"/>")]
        [InlineData("P3FMCW", "13110", "4", "")]
        public void ResetJobWritesItsValueToTheResetStructureOfTheFamily(string ns, string dev, string resetType, string expected)
        {
            // 1004 of the reset list is parameter reset 4, 3001 trend reset 1; the exported value 4 is no job.
            Assert.Equal(expected, DtmMethodsBase.GetFunctionsByNamespace(ns).ResetInformationXml(resetType, Arg(ns, dev, "").Context));
        }

        [Fact]
        public void RealTimeClockGivesTheOffsetOfTheDeviceClock()
        {
            // P3's function, which P3FMCW and PulsP4 inherit; the time zones are PulsP4's.
            const string ns = "PulsP4";
            // Local time plus one hour, as whole seconds since 1970; both date and time variables
            // get the same count.
            double seconds = Math.Floor((DateTime.Now.AddHours(1) - new DateTime(1970, 1, 1)).TotalSeconds);
            var arg = Arg(ns, "13260", "RealTimeClockDate=" + seconds + ";RealTimeClockTime=" + seconds + ";TimeFormat=1");
            // Boxed true is compared with the object result.
            Assert.Equal(true, Call(ns, "RealTimeClockAvailable", arg));
            var clock = XDocument.Parse((string)Call(ns, "GetSpecificDataRealTimeClock", arg)).Root;
            // About one hour; the range allows for the floored seconds and the time the test
            // takes.
            Assert.InRange(double.Parse((string)clock.Attribute("ActualTimeDifference"), CultureInfo.InvariantCulture), 3590, 3601);
            Assert.Equal("1", (string)clock.Attribute("TimeFormat"));
            // ToDictionary throws on duplicate item names, so each zone value appears once.
            var zones = ((SelectionList)Call(ns, "TimeZoneList", arg)).Items.Cast<SelctionListItem>().ToDictionary(i => i.Name, i => i.Label);
            // Value 0 and the 38 standard offsets from UTC-12 to UTC+14, UTC-10:00 (Hawaii) among them.
            Assert.Equal("UTC-10:00h UTC-09:30h UTC-02:00h UTC-00:00h", zones["3"] + " " + zones["4"] + " " + zones["13"] + " " + zones["15"]);
            // One is subtracted for the entry of value 0.
            Assert.Equal(38, zones.Count - 1);
        }

        /// <summary>
        /// The first two rows differ only in FirmwareVersion (1020001 gives True, 1010000 gives
        /// False); the 18260 device gives True with an empty version.
        /// </summary>
        [Theory]
        [InlineData("PulsP4", "13260", "IsDeviceZalvarenStatesSupported", "FirmwareVersion=1020001", "True")]
        [InlineData("PulsP4", "13260", "IsDeviceZalvarenStatesSupported", "FirmwareVersion=1010000", "False")]
        [InlineData("PulsP4", "18260", "IsDeviceZalvarenStatesSupported", "FirmwareVersion=", "True")]
        [InlineData("PulsP4", "18260", "ErrorOverviewFilterSelectionList", "", "255,1,2,4")]
        public void StatusAndDiagnosis(string ns, string dev, string function, string values, string expected)
        {
            Assert.Equal(expected, Run(ns, dev, function, values));
        }
    }
}
