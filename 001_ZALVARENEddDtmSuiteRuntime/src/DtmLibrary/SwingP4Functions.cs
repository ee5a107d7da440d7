/*
 * Supplies device-specific callbacks for a point-level switch with covered and uncovered states:
 * selection lists, visibility and enable predicates, text and label IDs, post-edit handlers, a
 * HART burst-mode summary and a proof-test wizard. Each callback reads or writes named instance
 * variables through the DtmMethodArgument it receives. Most decisions depend on two values.
 * ElectronicsInformation_ElectronicsVariant is one: 75 counts as NAMUR, 77–79 as switching-output,
 * and 76 as neither. MinMaxSwitch_SwitchSetting, mapped onto MinMaxSwitchMode, is the other.
 * ProofAssistBranchAction takes the current wizard page and one candidate next page, decides
 * whether that candidate is entered, and records the current page in ProofAssist_WizzardPageName,
 * which several label functions read afterwards. GetProofTestAssistantDocumentationTopics builds
 * the matching report topics with the same variant and mode split, and previousStateAtSensor is
 * the only field the class writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using DocumentationTopic = ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.DeviceTestAssistantDocumentation.DocumentationTopic;
using DocumentationItem = ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.DeviceTestAssistantDocumentation.DocumentationItem;


namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class SwingP4Functions : P3Functions
    {
        #region "Private Types"
        /// <summary>
        /// Operating modes whose numeric values equal the raw MinMaxSwitch_SwitchSetting values.
        /// Many methods compare the raw integer against (int) casts of these members, so
        /// renumbering a member would silently change every such comparison and every offline value
        /// written by PostEditConfigurationOutputMode.
        /// </summary>
        private enum MinMaxSwitchMode
        {
            /// <summary>
            /// Raw setting 0. It is also the value PostEditConfigurationOutputMode writes when the
            /// output mode is 3, and the value that selects the Min paths in the proof-test wizard.
            /// </summary>
            DryRunProtection = 0,
            /// <summary>
            /// Raw setting 1, the only value the proof-test code treats as the Max branch; density
            /// monitoring and dry-run protection both fall to the Min side there.
            /// </summary>
            OverfillProtection = 1,
            /// <summary>
            /// Raw setting 2. GetMinMaxSwitchMode also maps any unknown raw value here, but methods
            /// that compare the raw integer with 2 directly do not.
            /// </summary>
            DensityMonitoring = 2
        }
    #endregion

        #region "Variables"
        /// <summary>
        /// Keyed by the raw MinMaxSwitch_SwitchSetting string as read through ValueStr, so the keys
        /// must be the exact string forms of the integers. The values are text IDs, not texts;
        /// GetMinMaxSwitch_SwitchSettingText resolves them through the dictionary of the current
        /// argument on each call.
        /// </summary>
        static Dictionary<string, string> MinMaxSwitch_SwitchSettingTextIdOptions = new Dictionary<string, string>
        {
            { "0", "AuthorA_sId_250411_132227" },
            { "1", "AuthorA_sId_250411_131820" }
        };
        

        /// <summary>
        /// Literal density texts keyed by the raw DensitySwitch_SwitchSetting string, with the same
        /// keys "0" to "2" that DensitySwitchSettingList offers. GetDensitySwitch_SwitchSettingText
        /// uses the indexer, so these three keys are the complete set of values it accepts.
        /// </summary>
        static Dictionary<string, string> DensitySwitch_SwitchSettingTextOptions = new Dictionary<string, string>
        {
            { "0", "≥ 0.7 g/cm\u00B3" },
            { "1", "≥ 0.47g/cm\u00B3" },
            { "2", "≥ 0,4 g/cm\u00B3/ ≥ 0,38 g/cm\u00B3 " }
        };

        /// <summary>
        /// Last coverage value accepted by GetStateAtSensor, always 0 or 1 once written. Being
        /// static, it is shared by every instance and every device handled in the process, and it
        /// starts at 0, so an out-of-range first reading reports "Uncovered".
        /// </summary>
        static int previousStateAtSensor = 0;
        #endregion

        /// <summary>
        /// Nothing is set up here; every method reads its inputs from the DtmMethodArgument passed
        /// to it.
        /// </summary>
        public SwingP4Functions() { }

        /// <summary>
        /// Converts the raw switch setting into MinMaxSwitchMode: 0 and 1 map directly, and 2 or
        /// any other value, negative ones included, becomes DensityMonitoring. The value is read
        /// fresh on each call, nothing is cached.
        /// </summary>
        private static MinMaxSwitchMode GetMinMaxSwitchMode(DtmMethodArgument arg)
        {
            switch (arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt)
            {
                case 0:
                    return MinMaxSwitchMode.DryRunProtection;
                case 1:
                    return MinMaxSwitchMode.OverfillProtection;
                case 2:
                // The default label shares the DensityMonitoring return with case 2, so a value
                // such as 5 is handled as density monitoring instead of raising an error.
                default:
                    return MinMaxSwitchMode.DensityMonitoring;
            }
        }

        /// <summary>
        /// Builds a SelectionList with one item per dictionary entry, the key as item key and the
        /// value as item text, in the dictionary's enumeration order. When a converter is given,
        /// each value passes through it before being added; with null the value is used as it is.
        /// </summary>
        private static SelectionList CreateSelectionListFrom(Dictionary<string, string> dictionary, Func<string,string> converter = null)
        {
            SelectionList sl = new SelectionList();
            foreach(var entry in dictionary)
            {
                string value = (converter!=null)?converter(entry.Value):entry.Value;
                sl.Items.AddExt(new SelctionListItem(entry.Key,value));                
            }
            return sl;
        }

        /// <summary>
        /// Returns the enum member name, for example "OverfillProtection" for raw setting 1 and
        /// "DensityMonitoring" for 2 or any unknown value, so callers compare against these names
        /// rather than the numbers.
        /// </summary>
        [DtmFunction("Betriebsart 0-Trockenlaufschutz, 1-Überfüllsicherung, 2-Dichteüberwachung")]
        [UsedVariables("MinMaxSwitch_SwitchSetting")]
        public static string GetOperatingMode(DtmMethodArgument arg)
        {
            var mode = GetMinMaxSwitchMode(arg);
            return mode.ToString();
        }

        /// <summary>
        /// Reports "Covered" or "Uncovered" from CoverageState_CoverageState. A value above 1 is
        /// replaced by the last stored state, and only 0 gives "Uncovered". Example: readings 1, 3,
        /// 0 give Covered, Covered, Uncovered; a negative reading is not filtered and reads as
        /// covered.
        /// </summary>
        [DtmFunction("Aktueller Zustand an Schwinggabel: Bedeckt/Unbedeckt")]
        [UsedVariables("MinMaxSwitch_SwitchSetting")]
        public static string GetStateAtSensor(DtmMethodArgument arg)
        {			
			int temp = arg.Variables.GetVariable("CoverageState_CoverageState").ValueInt;
			// A value above 1 is not shown as such; the stored state is used instead and then
			// stored again, so the display keeps its previous answer until a 0 or 1 arrives.
			if (temp > 1) temp = previousStateAtSensor;
			// Save state
			previousStateAtSensor = temp;
			// Apply current state
			if (temp != 0) return "Covered";
			return "Uncovered";
        }

        /// <summary>
        /// Electronics without a switching output (anything outside 77–79) report "Current" without
        /// reading SwitchingState_Value. For switching-output variants, SwitchingState_Value 1
        /// gives "Closed" and every other value, 0 included, gives "Opened".
        /// </summary>
        [DtmFunction("Aktueller Zustand des Ausgangs: normaler/sicherer Betriebszustand")]
        [UsedVariables("MinMaxSwitch_SwitchSetting")]
        public static string GetStateOfOutput(DtmMethodArgument arg)
        {
            if (!IsElectronicsVariantRtcStatic(arg))
                return "Current";
            int outputState = arg.Variables.GetVariable("SwitchingState_Value").ValueInt;
            if (1 == outputState) return "Closed";
            return "Opened";
        }

        /// <summary>
        /// Looks the setting up as a string because MinMaxSwitch_SwitchSettingTextIdOptions is
        /// keyed by strings, then hands the found text ID to arg.Dictionary.Text.
        /// </summary>
        public static string GetMinMaxSwitch_SwitchSettingText(DtmMethodArgument arg)
        {
            var setting = arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueStr;
            // A setting whose key is not in the table, for example "2", gets the text for the
            // empty ID.
            string textId;
            // TryGetValue leaves textId null on a miss instead of throwing, and the next line
            // replaces that null with an empty ID.
            MinMaxSwitch_SwitchSettingTextIdOptions.TryGetValue(setting, out textId);
            return arg.Dictionary.Text(textId ?? "");
        }

        /// <summary>
        /// Returns the literal density text for DensitySwitch_SwitchSetting. It uses the indexer,
        /// so a value outside "0" to "2" throws KeyNotFoundException here. Example: "1" returns the
        /// second text, "3" throws.
        /// </summary>
        public static string GetDensitySwitch_SwitchSettingText(DtmMethodArgument arg)
        {
            var setting = arg.Variables.GetVariable("DensitySwitch_SwitchSetting").ValueStr;
            return DensitySwitch_SwitchSettingTextOptions[setting];
        }

        /// <summary>
        /// True only for density setting 0; PointLevelGraph_GetConfiguration makes the same test
        /// when it picks the low-density hysteresis pair.
        /// </summary>
        public bool IsLowDensityHysteresis(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("DensitySwitch_SwitchSetting").ValueInt == 0;
        }

        /// <summary>
        /// Exact complement of IsLowDensityHysteresis, so settings 1 and 2, and any other non-zero
        /// value, count as high density.
        /// </summary>
        public bool IsHighDensityHysteresis(DtmMethodArgument arg)
        {
            return !IsLowDensityHysteresis(arg);
        }

        /// <summary>
        /// A switching output exists for exactly the variants IsElectronicsVariantRtcStatic
        /// accepts, 77, 78 and 79.
        /// </summary>
        public bool HasSwitchingOutput(DtmMethodArgument arg)
        {
            return IsElectronicsVariantRtcStatic(arg);
        }

        /// <summary>
        /// Complement of HasSwitchingOutput: variants 75 and 76, and any unlisted variant number,
        /// count as having a current output.
        /// </summary>
        public bool HasCurrentOutput(DtmMethodArgument arg)
        {
            return !HasSwitchingOutput(arg);
        }

        /// <summary>
        /// Live value for the point-level graph: FrequencyValue_Value read as a double on each
        /// call.
        /// </summary>
        public double PointLevelGraph_GetValue(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("FrequencyValue_Value").ValueDbl;
        }

        /// <summary>
        /// Builds the graph configuration: the band limits under "InterpolationValues", a
        /// correction factor, a display format and the labels for the two output states. All limit
        /// values are read as doubles from instance variables on each call, so the result follows
        /// the latest device data.
        /// </summary>
        public Dictionary<string, object> PointLevelGraph_GetConfiguration(DtmMethodArgument arg)
        {
            // The four failure and maintenance limits are read first because both margins below
            // are derived from them.
            var limits = new Dictionary<string, double>
            {
                { "LowerFailure", arg.Variables.GetVariable("StateTransitionsFailurePercent_LowerLimit").ValueDbl },
                { "LowerMaint", arg.Variables.GetVariable("StateTransitionsMaintenancePercent_LowerLimit").ValueDbl },
                { "UpperMaint", arg.Variables.GetVariable("StateTransitionsMaintenancePercent_UpperLimit").ValueDbl },
                { "UpperFailure", arg.Variables.GetVariable("StateTransitionsFailurePercent_UpperLimit").ValueDbl }
            };
            // The lower margin mirrors the maintenance band below the failure limit: LowerFailure
            // minus the distance from failure to maintenance. Example: LowerFailure 10 and
            // LowerMaint 20 give 10 − (20 − 10) = 0.
            limits["LowerMargin"] = limits["LowerFailure"] - (limits["LowerMaint"] - limits["LowerFailure"]);
            // Same mirroring upwards: UpperFailure 90 and UpperMaint 80 give 90 + (90 − 80) = 100,
            // so the margin band is as wide as the maintenance band.
            limits["UpperMargin"] = limits["UpperFailure"] + (limits["UpperFailure"] - limits["UpperMaint"]);
            // The hysteresis pair follows the density setting: 0 picks the low-density thresholds,
            // every other value the high-density ones, matching IsLowDensityHysteresis.
            if (arg.Variables.GetVariable("DensitySwitch_SwitchSetting").ValueInt == 0)
            {
                // In both branches LowerHyst takes the covered threshold and UpperHyst the
                // uncovered one.
                limits["LowerHyst"] = arg.Variables.GetVariable("StateTransitionsOperatingPercent_CoveredLowDensity").ValueDbl;
                limits["UpperHyst"] = arg.Variables.GetVariable("StateTransitionsOperatingPercent_UncoveredLowDensity").ValueDbl;
            }
            else
            {
                limits["LowerHyst"] = arg.Variables.GetVariable("StateTransitionsOperatingPercent_CoveredHighDensity").ValueDbl;
                limits["UpperHyst"] = arg.Variables.GetVariable("StateTransitionsOperatingPercent_UncoveredHighDensity").ValueDbl;
            }
            // 100 divided by the calibration frequency, so a frequency multiplied by it reads as
            // percent of calibration: with 1200 Hz the factor is about 0.0833 and 600 Hz becomes
            // 50. A calibration frequency of 0 gives a double division by zero, which yields
            // positive infinity instead of an exception.
            double correctionFactor = 100.0 / arg.Variables.GetVariable("FrequencyCalibration_CalibrationFrequency_Hz").ValueDbl;
            string[] switchLabels;
            // Labels are ordered opened first, closed second, because the returned dictionary
            // reads index 0 into SwitchOpenedLabel and index 1 into SwitchClosedLabel.
            // Switching-output variants get "0" and "1", NAMUR gets its current levels, and
            // variant 76 or any unknown variant gets the fixed mA pair.
            if (IsElectronicsVariantRtc(arg))
                switchLabels = new string[] { "0", "1" };
            else if (IsElectronicsVariantNamur(arg))
                switchLabels = new string[] { "≤ 1,2 mA", "≥ 2,2 mA" };
            else
                switchLabels = new string[] { "16 mA", "8 mA" };

            // The key names here are what a reader of this configuration looks up.
            // "ValueDisplayFormat" is a composite format string, so 623.46 renders as 623.5
            // followed by " Hz", with the decimal separator of the formatting culture.
            return new Dictionary<string, object>
            {
                { "InterpolationValues", limits },
                { "CorrectionFactor", correctionFactor },
                { "ValueDisplayFormat", "{0:0.0} Hz" },
                { "SwitchOpenedLabel", switchLabels[0] },
                { "SwitchClosedLabel", switchLabels[1] }
            };
        }

        /// <summary>
        /// Serialises the settings of burst messages 0, 1 and 2 into one XML string, one child
        /// element per message under a HartBurstMode root. Each element carries update periods,
        /// trigger settings, command number, control code and eight device-variable slot codes, all
        /// read from variables named HartBurstModeControl_Msg{n}_…; a missing variable for any
        /// message affects the whole result.
        /// </summary>
        public string GetHartBurstModeInfo(DtmMethodArgument arg)
        {
            XmlDocument doc = new XmlDocument();
            // Starts from a fixed empty root element, which SelectSingleNode then returns so
            // children can be appended to it.
            doc.LoadXml("<HartBurstMode/>");
            XmlElement root = (XmlElement)doc.SelectSingleNode("HartBurstMode");
            // Message numbers run from 0 to 2 inclusive, three messages; a fourth would need both
            // this bound and matching instance variables.
            for (int msgNo = 0; msgNo <= 2; msgNo++)
            {
                string prefix = "HartBurstModeControl_Msg" + msgNo.ToString();
                XmlElement msg = doc.CreateElement("Msg" + msgNo.ToString());
                // Times are stored in milliseconds and written in units of 1/32 ms, hence the
                // factor 32: 500 ms becomes "16000". ToString uses the current culture, so a
                // fractional result carries that culture's decimal separator.
                msg.SetAttribute("UpdatePeriod_1_32ms", (arg.Variables.GetVariable(prefix + "_UpdateTime_ms").ValueDbl * 32.0).ToString());
                msg.SetAttribute("MaxUpdatePeriod_1_32ms", (arg.Variables.GetVariable(prefix + "_MaxUpdateTime_ms").ValueDbl * 32.0).ToString());
                // The remaining attributes copy the variables' string values unchanged; no
                // conversion or range check is made.
                msg.SetAttribute("BurstTriggerMode", arg.Variables.GetVariable(prefix + "_BurstTriggerMode").ValueStr);
                msg.SetAttribute("DeviceVariableClassification", arg.Variables.GetVariable(prefix + "_DevVarClassForTriggerValue").ValueStr);
                msg.SetAttribute("UnitsCode", arg.Variables.GetVariable(prefix + "_UnitsCode").ValueStr);
                msg.SetAttribute("TriggerLevel", arg.Variables.GetVariable(prefix + "_TriggerValue").ValueStr);
                msg.SetAttribute("BurstModeCmdNumber", arg.Variables.GetVariable(prefix + "_BurstCommandNumber").ValueStr);
                msg.SetAttribute("BurstModeControlCode", arg.Variables.GetVariable(prefix + "_BurstModeControlCode").ValueStr);
                // Slots 0 to 7 inclusive produce eight attributes named DevVarCodeSlot_0 to
                // DevVarCodeSlot_7.
                for (int slot = 0; slot <= 7; slot++)
                {
                    string slotName = "DevVarCodeSlot_" + slot.ToString();
                    msg.SetAttribute(slotName, arg.Variables.GetVariable(prefix + "_" + slotName).ValueStr);
                }
                root.AppendChild(msg);
            }
            // OuterXml returns the whole document as one string, shaped like <HartBurstMode><Msg0
            // …/><Msg1 …/><Msg2 …/></HartBurstMode>.
            return doc.OuterXml;
        }

        /// <summary>
        /// Picks the unit code for the trigger of burst message msgNo from its command number.
        /// Command 1 depends on the output mode, commands 2 and 3 give fixed codes, commands 9 and
        /// 33 defer to GetTriggerUnit with slot 0, and command 48 or any unlisted command gives 0.
        /// msgNo is spliced into variable names, so it must have matching Msg{n} variables.
        /// </summary>
        [DtmFunction("Ermitteln der Trigger Unit")]
        [UsedVariables("HartBurstModeControl_Msg0_BurstCommandNumber,HartBurstModeControl_Msg1_BurstCommandNumber,HartBurstModeControl_Msg2_BurstCommandNumber,ConfigurationOutputMode_Mode,HartBurstModeControl_Msg0_DevVarCodeSlot_0,HartBurstModeControl_Msg1_DevVarCodeSlot_0,HartBurstModeControl_Msg2_DevVarCodeSlot_0")]
        [UsedFunctions("GetTriggerUnit")]
        public override int GetHartBurstmodeTriggerUnit(DtmMethodArgument arg, int msgNo)
        {
            int unit = 0;
            // Interpolated names: msgNo 1 reads HartBurstModeControl_Msg1_BurstCommandNumber.
            switch (arg.Variables.GetVariable($"HartBurstModeControl_Msg{msgNo}_BurstCommandNumber").ValueInt)
            {
                case 1:
                    // ConfigurationOutputMode_Mode 2 gives 38, every other mode 39; the same mode
                    // value 2 hides the MinMax switch in MinMaxSwitchVisible.
                    if (arg.Variables.GetVariable("ConfigurationOutputMode_Mode").ValueInt == 2)
                        unit = 38;
                    else
                        unit = 39;
                    break;
                case 2:
                    unit = 57;
                    break;
                case 3:
                    unit = 39;
                    break;
                // Commands 9 and 33 take their unit from the device variable code in slot 0 of the
                // same message, translated by GetTriggerUnit; a code outside 0–5 there gives 0.
                case 9:
                case 33:
                    unit = GetTriggerUnit(arg, arg.Variables.GetVariable($"HartBurstModeControl_Msg{msgNo}_DevVarCodeSlot_0").ValueInt);
                    break;
                // Command 48 yields 0 explicitly, the same value an unlisted command gets;
                // HartBurstMsgTriggerValueVisible also hides the trigger level for this command.
                case 48:
                    unit = 0;
                    break;
            }
            return unit;
        }

        /// <summary>
        /// Maps a device variable code to a trigger class: codes 3 and 4 give 64, while 0, 1, 2, 5
        /// and any other code give 0. The argument is not read.
        /// </summary>
        [DtmFunction("Ermitteln der Burstmode Trigger Class")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override int GetTriggerClass(DtmMethodArgument arg, int primaryVariable)
        {
            int triggerClass = 0;
            switch (primaryVariable)
            {
                case 0:
                case 1:
                case 2:
                case 5:
                    triggerClass = 0;
                    break;
                case 3:
                case 4:
                    triggerClass = 64;
                    break;
            }
            return triggerClass;
        }

        /// <summary>
        /// Maps a device variable code, the same codes 0–5 that DeviceVariableCodeList offers, to a
        /// unit code: fixed codes for 0, 1, 2 and 5, the current DeviceUnits_TemperatureUnit for 3
        /// and 4, and 0 for anything unlisted.
        /// </summary>
        [DtmFunction("Ermitteln der Trigger Class")]
        [UsedVariables("DeviceUnits_PhysicalValueUnit,Level_Scaling_ScalingUnit,DeviceUnits_TemperatureUnit")]
        [UsedFunctions("")]
        public override int GetTriggerUnit(DtmMethodArgument arg, int primaryVariable)
        {
            int unit = 0;
            switch (primaryVariable)
            {
                case 0:
                    unit = 0;
                    break;
                case 1:
                    unit = 38;
                    break;
                case 2:
                    unit = 57;
                    break;
                case 3:
                case 4:
                    // Codes 3 and 4 share the temperature unit variable, so changing
                    // DeviceUnits_TemperatureUnit changes the trigger unit for both.
                    unit = arg.Variables.GetVariable("DeviceUnits_TemperatureUnit").ValueInt;
                    break;
                case 5:
                    unit = 58;
                    break;
            }
            return unit;
        }

        /// <summary>
        /// Returns a variable name, not a value; the caller must look the variable up itself. The
        /// three overrides below follow the same pattern.
        /// </summary>
        [DtmFunction("Parametername für Parameterreset")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameResetType()
        {
            return "ParameterReset_ActiveResetType";
        }

        [DtmFunction("Parametername für Firmwareversion im ASCII-Format")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameFirmwareVersionAscii()
        {
            return "DeviceSoftwareVersionAscii_VersionInfoAscii";
        }

        [DtmFunction("Parametername für  Current Value")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameCurrentValue(DtmMethodArgument arg)
        {
            return "CurrentValue_Value";
        }

        [DtmFunction("Parametername für Simulation Current Output")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameSimulationCurrentOutput(DtmMethodArgument arg)
        {
            return "SimulationCurrentOutput";
        }

        /// <summary>
        /// Offers the five electronics variants 75 to 79. These are the numbers the variant checks
        /// compare against: 75 is NAMUR, 77–79 are switching-output, and 76 is neither.
        /// </summary>
        [DtmFunction("Mögliche Elektronikausführungen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public override SelectionList ElectronicsVariantList(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList() { Size = "2" };
            list.Items.AddExt(new SelctionListItem("75", "75 (SWING-P4-N-SIL)"));
            list.Items.AddExt(new SelctionListItem("76", "76 (SWING-P4-Z-SIL)"));
            list.Items.AddExt(new SelctionListItem("77", "77 (SWING-P4-T-SIL)"));
            list.Items.AddExt(new SelctionListItem("78", "78 (SWING-P4-R-SIL)"));
            list.Items.AddExt(new SelctionListItem("79", "79 (SWING-P4-RDC-SIL)"));
            return list;
        }

        /// <summary>
        /// Offers settings "0" and "1", each three times with a variant-specific text and a
        /// visibility predicate for variant 75, variant 76 or variant 77 upward. For variants 75,
        /// 76 and 77 upward exactly one predicate per key holds, leaving one text per key; a
        /// variant below 75 matches none. Density setting 2 is not offered here.
        /// </summary>
        [DtmFunction("Liste der möglichen Betriebsarten für die Ausgänge")]
        [UsedVariables("")]
        [UsedFunctions("MinMaxSwitchSettingV75Visible,MinMaxSwitchSettingV76Visible,MinMaxSwitchSettingV77Visible")]
        [DDExportableList]
        public SelectionList MinMaxSwitchSettingList(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList();
            list.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("AuthorA_sId_250430_122306")), new BoolFunction(MinMaxSwitchSettingV75Visible), arg);
            list.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("AuthorA_sId_250430_122325")), new BoolFunction(MinMaxSwitchSettingV76Visible), arg);
            list.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("AuthorA_sId_250430_122343")), new BoolFunction(MinMaxSwitchSettingV77Visible), arg);
            list.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("AuthorA_sId_250430_121648")), new BoolFunction(MinMaxSwitchSettingV75Visible), arg);
            list.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("AuthorA_sId_250430_122046")), new BoolFunction(MinMaxSwitchSettingV76Visible), arg);
            list.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("AuthorA_sId_250430_122101")), new BoolFunction(MinMaxSwitchSettingV77Visible), arg);
            // The visibility predicates take effect through FilterVisibleItems, which also
            // receives the GenerateMaxEnumList flag of the argument.
            return list.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        /// <summary>
        /// Density choices with the same keys "0" to "2" as DensitySwitch_SwitchSettingTextOptions,
        /// which GetDensitySwitch_SwitchSettingText reads for display.
        /// </summary>
        [DtmFunction("Liste des aktuellen Dichtewerts")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList DensitySwitchSettingList(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList();
            list.Items.AddExt(new SelctionListItem("0", "≥ 0.7 g/cm\u00B3"));
            list.Items.AddExt(new SelctionListItem("1", "≥ 0.47g/cm\u00B3"));
            list.Items.AddExt(new SelctionListItem("2", "≥ 0,4 g/cm\u00B3/ ≥ 0,38 g/cm\u00B3"));
            return list.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        /// <summary>
        /// Three signalisation styles with keys 1, 0 and 2 in that order. Other predicates test
        /// these values: style 0 enables the individual colour settings, and style 2 enables the
        /// frequency-range settings and DisplayAreasSettingsVisible.
        /// </summary>
        [DtmFunction("Geräte mit Leuchtring: Liste für Signalisierung")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public override SelectionList SignalisationStyleList(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList() { Size = "1" };
            list.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("AuthorA_sId_180515_100956")));
            list.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("AuthorA_sId_230323_143812")));
            list.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("AuthorA_sId_230323_143739")));
            return list;
        }

        /// <summary>
        /// Number of frequency ranges, 1 to 5. A chosen value N makes
        /// SignalisationStyleFrequencyVisible true for ranges 1 to N, so these bounds must agree
        /// with the five range predicates and post-edit handlers.
        /// </summary>
        [DtmFunction("Geräte mit Leuchtring: Liste für Signalisierung der Frequenzbereiche")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList SignalisationStyleNumRangesList(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList() { Size = "1" };
            for (int rangeNo = 1; rangeNo <= 5; rangeNo++)
            {
                list.Items.AddExt(new SelctionListItem(rangeNo.ToString(), rangeNo.ToString()));
            }
            return list;
        }

        /// <summary>
        /// With GenerateMaxEnumList set it offers only key 4; otherwise keys 1004 and 5010, the
        /// first using the same text ID as key 4. Keys are passed as integers here, unlike most
        /// lists in this class, which pass strings.
        /// </summary>
        [DtmFunction("Auswahlmöglichkeiten der verschiedenen möglichen Resets")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList ResetSelectionList(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList();
            if (arg.GenerateMaxEnumList)
            {
                list.Items.AddExt(new SelctionListItem(4, arg.Dictionary.Text("AuthorA_sId_210224_064753")));
            }
            else
            {
                list.Items.AddExt(new SelctionListItem(1004, arg.Dictionary.Text("AuthorA_sId_210224_064753")));
                list.Items.AddExt(new SelctionListItem(5010, arg.Dictionary.Text("AuthorF_sId_131001_090346")));
            }
            return list;
        }

        /// <summary>
        /// The six measured values, each wrapped in an MvItemInfo built from the variable name and
        /// the argument, in the order given here.
        /// </summary>
        [DtmFunction("Liste der Messwerte die im DTM angezeigt werden")]
        [UsedVariables("CoverageState_CoverageState,FrequencyValue_Value,AmplitudeValuePercent_Value")]
        [UsedFunctions("")]
        public override MvItemInfoList MeasValueList(DtmMethodArgument arg)
        {
            return new MvItemInfoList()
            {
                Items =
                {
                    new MvItemInfo("CoverageState_CoverageState", arg),
                    new MvItemInfo("FrequencyValue_Value", arg),
                    new MvItemInfo("AmplitudeValuePercent_Value", arg),
                    new MvItemInfo("ElectronicTemperatureValue_Value", arg),
                    new MvItemInfo("SensorTemperatureValue_Value", arg),
                    new MvItemInfo("SupplyVoltage_Value", arg)
                }
            };
        }

        /// <summary>
        /// Offers simulatable measured values only for the three HART bus types; any other bus type
        /// leaves the list empty before filtering. The keys 36, 37, 38 and 4 are the selection
        /// codes that SimulationValueVisible, PostEditSimulationEnabled and
        /// GetMeasuredValueVariable switch on.
        /// </summary>
        [DtmFunction("Liste für simulierbare Messwerte auf Seite Simulation")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList Simulation_MeasuredValueList(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList();
            // The bus type comes from the context's device type ID, not from an instance variable,
            // so it does not change with edits.
            var zalvarenSubId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            switch (zalvarenSubId.BusType)
            {
                case ZalvarenSubDeviceId.BusTypes.hart4L:
                case ZalvarenSubDeviceId.BusTypes.hart2L1:
                case ZalvarenSubDeviceId.BusTypes.hart2L2:
                    list.Items.AddExt(new SelctionListItem("36", arg.Dictionary.Text("AuthorA_sId_230327_145010")));
                    list.Items.AddExt(new SelctionListItem("37", arg.Dictionary.Text("AuthorA_sId_230327_145239")));
                    list.Items.AddExt(new SelctionListItem("38", arg.Dictionary.Text("AuthorA_sId_230327_145504")));
                    // The current-output entry "4" is added only when CheckHartStandard returns
                    // true.
                    if (CheckHartStandard(arg))
                    {
                        list.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("3502")));
                    }
                    break;
            }
            return list.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        /// <summary>
        /// Offers three temperature units converted from HART unit codes 32, 33 and 35 into the
        /// unit table in use, then lets CheckSiLimited trim the set. Each item's key is the
        /// converted code and its text the unit name from that table.
        /// </summary>
        [DtmFunction("Einheitenliste für die Tempertureinheit des Gerätes")]
        [UsedVariables("")]
        [UsedFunctions("UnitList.GetUnitCodeFromHart,CheckSiLimited")]
        [DDExportableUnitList]
        public override SelectionList TemperatureUnitList(DtmMethodArgument arg)
        {
            UnitList unitList = new UnitList(arg.Context.TypeData.UnitTableSelection);
            SelectionList list = new SelectionList();
            list.Size = "2";
            int[] unitCodes = new int[]
            {
                UnitList.GetUnitCodeFromHart(32, arg.Context),
                UnitList.GetUnitCodeFromHart(33, arg.Context),
                UnitList.GetUnitCodeFromHart(35, arg.Context)
            };
            // CheckSiLimited runs after conversion, so it sees table codes rather than the HART
            // codes.
            unitCodes = CheckSiLimited(unitCodes, arg);
            foreach (int unitCode in unitCodes)
            {
                list.Items.AddExt(new SelctionListItem(unitCode.ToString(), unitList.Unit(unitCode)));
            }
            return list;
        }

        /// <summary>
        /// Two failure-state choices for the electronics temperature limits, keys "0" and "1".
        /// </summary>
        [DtmFunction("Seite Diagnoseverhalten: Liste für Elektroniktemperatur")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList ElectronicsTemperatureLimitsFailureStateList(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList() { Size = "1" };
            list.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("AuthorE_sId_23")));
            list.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("AuthorF_sId_451")));
            return list;
        }

        /// <summary>
        /// Returns the change-counter variable names for the device's bus type as one
        /// comma-separated string. Bus types pb and ff each add four block revision counters to the
        /// three common ones, HART devices get the three common counters, and any other bus type
        /// gets an empty string. The pb test runs first.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("IsHartDevice")]
        public override string GetChangeCounterList(DtmMethodArgument arg)
        {
            var zalvarenSubId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            if (zalvarenSubId.BusType == ZalvarenSubDeviceId.BusTypes.pb)
                return "ChangeCounterCustomerParameter,ChangeCounterLinTable,ChangeCounterLabParameter,PA_FB1_StRev_Data,PA_FB2_StRev_Data,PA_FB3_StRev_Data,PA_TB1_StRev_Data";
            if (zalvarenSubId.IsHartDevice())
                return "ChangeCounterCustomerParameter,ChangeCounterLinTable,ChangeCounterLabParameter";
            if (zalvarenSubId.BusType == ZalvarenSubDeviceId.BusTypes.ff)
                return "ChangeCounterCustomerParameter,ChangeCounterLinTable,ChangeCounterLabParameter,FF_FB1_StRev_Data,FF_FB2_StRev_Data,FF_FB3_StRev_Data,FF_TB1_StRev_Data";
            return "";
        }

        /// <summary>
        /// Output modes "2" and "3"; "2" is shown only while ConfigurationOutputModeDensityVisible
        /// holds, that is while ApprovalSil is 0. PostEditConfigurationOutputMode then maps 3 to
        /// dry-run protection and any other mode to density monitoring.
        /// </summary>
        [DtmFunction("Seite Inbetriebnahme: Liste für Betriebsart Stromausgang")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList ConfigurationOutputModeList(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList() { Size = "1" };
            list.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("AuthorA_sId_241216_153231")), new BoolFunction(ConfigurationOutputModeDensityVisible), arg);
            list.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("AuthorA_sId_231120_132633")));
            return list.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        /// <summary>
        /// Keys are 0 and 4, not consecutive, so code using them must not treat them as list
        /// positions.
        /// </summary>
        [DtmFunction("Stromausgang: Verhalten bei Störung")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public override SelectionList ErrorCurrentTypeList(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList();
            list.Items.AddExt(new SelctionListItem("0", "<= 3.6 mA"));
            list.Items.AddExt(new SelctionListItem("4", ">= 21 mA"));
            return list.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        /// <summary>
        /// Device variable codes 0 to 5, the same codes GetTriggerUnit and GetTriggerClass
        /// translate; a code added here without a case there falls back to 0 in both.
        /// </summary>
        [DtmFunction("Auswahlmöglichkeit für die HART-Variablen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public override SelectionList DeviceVariableCodeList(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList();
            list.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("AuthorA_sId_230327_144830")));
            list.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("AuthorA_sId_230327_145239")));
            list.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("AuthorA_sId_230327_145504")));
            list.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("AuthorE_sId_205")));
            list.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("7689")));
            list.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("AuthorA_sId_210224_090549")));
            return list;
        }

        /// <summary>
        /// Restricted list for the primary value: code 0 is the only choice.
        /// </summary>
        [DtmFunction("Auswahlmöglichkeit für die HART-Variable: Primary Value PV")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList DeviceVariableCodeListPv(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList();
            list.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("AuthorA_sId_230327_144830")));
            return list;
        }

        /// <summary>
        /// Proof-test procedures: switching-output variants (77–79) get procedures 1 and 2, all
        /// other variants 1, 2 and 3. The keys match the ProofAssist_Mode cases handled by
        /// GetProofTestAssistantDocumentationTopics and ProofAssistBranchAction.
        /// </summary>
        [DtmFunction("Auswahlmöglichkeit für die möglichen Überprüfungen für Geräte mit SIL-Qualifikation")]
        [UsedVariables("ProofAssist_ApprovalMode")]
        [UsedFunctions("")]
        public override SelectionList ProofAssistModeList(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList();
            if (IsElectronicsVariantRtc(arg))
            {
                list.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("AuthorA_sId_250224_163803")));
                list.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("AuthorA_sId_250221_135212")));
            }
            else
            {
                list.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("AuthorA_sId_240909_081818")));
                list.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("AuthorA_sId_250224_163039")));
                list.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("AuthorA_sId_240909_081940")));
            }
            return list;
        }

        #region Dokumentation der Wiederholungsprüfung
        /// <summary>
        /// Chooses the report topics from three inputs: variant group (switching output, NAMUR,
        /// other), ProofAssist_Mode, and whether the setting is overfill protection. Any other
        /// setting, density monitoring included, takes the Min list. A mode outside the handled
        /// cases, mode 3 for switching-output variants, and NAMUR mode 3 without overfill
        /// protection all return the empty array created first.
        /// </summary>
        public static DocumentationTopic[] GetProofTestAssistantDocumentationTopics(DtmMethodArgument arg)
        {
            DocumentationTopic[] topics = new DocumentationTopic[0];
            if (IsElectronicsVariantRtcStatic(arg))
            {
                // Switching-output variants handle modes 1 and 2 only, matching the two procedures
                // ProofAssistModeList offers them.
                switch (arg.Variables.GetVariable("ProofAssist_Mode").ValueInt)
                {
                    case 1:
                        // Raw setting 1 selects the Max list; 0, 2 and any other value select the
                        // Min list.
                        if (arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection)
                            topics = GetProofTestAssistantDocumentationTopics_Max_P1_Rtc(arg);
                        else
                            topics = GetProofTestAssistantDocumentationTopics_Min_P1_Rtc(arg);
                        break;
                    case 2:
                        if (arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection)
                            topics = GetProofTestAssistantDocumentationTopics_Max_P2_Rtc(arg);
                        else
                            topics = GetProofTestAssistantDocumentationTopics_Min_P2_Rtc(arg);
                        break;
                }
            }
            else if (IsElectronicsVariantNamur(arg))
            {
                // NAMUR uses its own lists for modes 1 and 2, and for mode 3 shares the Max list
                // of the other current-output variants.
                switch (arg.Variables.GetVariable("ProofAssist_Mode").ValueInt)
                {
                    case 1:
                        if (arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection)
                            topics = GetProofTestAssistantDocumentationTopics_Max_P1_Namur(arg);
                        else
                            topics = GetProofTestAssistantDocumentationTopics_Min_P1_Namur(arg);
                        break;
                    case 2:
                        if (arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection)
                            topics = GetProofTestAssistantDocumentationTopics_Max_P2_Namur(arg);
                        else
                            topics = GetProofTestAssistantDocumentationTopics_Min_P2_Namur(arg);
                        break;
                    // Mode 3 has no NAMUR Min list, so a NAMUR device with a non-overfill setting
                    // gets no topics, consistent with ProofAssistBranchActionMode3 offering NAMUR
                    // only the Max path.
                    case 3:
                        if (arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection)
                            topics = GetProofTestAssistantDocumentationTopics_Max_P3(arg);
                        break;
                }
            }
            else
            {
                // Variant 76 and any unknown variant land here, the only branch with both Max and
                // Min lists for mode 3.
                switch (arg.Variables.GetVariable("ProofAssist_Mode").ValueInt)
                {
                    case 1:
                        if (arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection)
                            topics = GetProofTestAssistantDocumentationTopics_Max_P1(arg);
                        else
                            topics = GetProofTestAssistantDocumentationTopics_Min_P1(arg);
                        break;
                    case 2:
                        if (arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection)
                            topics = GetProofTestAssistantDocumentationTopics_Max_P2(arg);
                        else
                            topics = GetProofTestAssistantDocumentationTopics_Min_P2(arg);
                        break;
                    case 3:
                        if (arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection)
                            topics = GetProofTestAssistantDocumentationTopics_Max_P3(arg);
                        else
                            topics = GetProofTestAssistantDocumentationTopics_Min_P3(arg);
                        break;
                }
            }
            return topics;
        }

        /// <summary>
        /// Max procedure 1 for current-output variants: visual inspection, both fault-current
        /// simulations, then uncovered, covered and a second uncovered check. The array order is
        /// the order of the topics.
        /// </summary>
        public static DocumentationTopic[] GetProofTestAssistantDocumentationTopics_Max_P1(DtmMethodArgument arg)
        {
            return new DocumentationTopic[]
            {
                ProofTestAssistantVisualInspection(arg),
                ProofTestAssistantFaultCurrentMax(arg),
                ProofTestAssistantFaultCurrentMin(arg),
                ProofTestAssistantCurrentValueUncovered(arg),
                ProofTestAssistantCurrentValueCovered(arg),
                ProofTestAssistantCurrentValueUncovered2(arg)
            };
        }

        /// <summary>
        /// Min counterpart: the same start, but the sensor checks run covered, uncovered and
        /// covered again, the reverse of the Max sequence.
        /// </summary>
        public static DocumentationTopic[] GetProofTestAssistantDocumentationTopics_Min_P1(DtmMethodArgument arg)
        {
            return new DocumentationTopic[]
            {
                ProofTestAssistantVisualInspection(arg),
                ProofTestAssistantFaultCurrentMax(arg),
                ProofTestAssistantFaultCurrentMin(arg),
                ProofTestAssistantCurrentValueCovered(arg),
                ProofTestAssistantCurrentValueUncovered(arg),
                ProofTestAssistantCurrentValueCovered2(arg)
            };
        }

        /// <summary>
        /// NAMUR Max procedure 1 has no fault-current topics; it goes from visual inspection
        /// straight to the three sensor-state checks.
        /// </summary>
        public static DocumentationTopic[] GetProofTestAssistantDocumentationTopics_Max_P1_Namur(DtmMethodArgument arg)
        {
            return new DocumentationTopic[]
            {
                ProofTestAssistantVisualInspection(arg),
                ProofTestAssistantCurrentValueUncovered(arg),
                ProofTestAssistantCurrentValueCovered(arg),
                ProofTestAssistantCurrentValueUncovered2(arg)
            };
        }

        /// <summary>
        /// NAMUR Min procedure 1 has the same shape with the covered-first order.
        /// </summary>
        public static DocumentationTopic[] GetProofTestAssistantDocumentationTopics_Min_P1_Namur(DtmMethodArgument arg)
        {
            return new DocumentationTopic[]
            {
                ProofTestAssistantVisualInspection(arg),
                ProofTestAssistantCurrentValueCovered(arg),
                ProofTestAssistantCurrentValueUncovered(arg),
                ProofTestAssistantCurrentValueCovered2(arg)
            };
        }

        /// <summary>
        /// NAMUR Max procedure 2 uses output-value topics, covered then uncovered, and ends with
        /// the second uncovered current check.
        /// </summary>
        public static DocumentationTopic[] GetProofTestAssistantDocumentationTopics_Max_P2_Namur(DtmMethodArgument arg)
        {
            return new DocumentationTopic[]
            {
                ProofTestAssistantVisualInspection(arg),
                ProofTestAssistantOutputValueCovered(arg),
                ProofTestAssistantOutputValueUncovered(arg),
                ProofTestAssistantCurrentValueUncovered2(arg)
            };
        }

        /// <summary>
        /// NAMUR Min procedure 2: output uncovered, then covered, ending with the second covered
        /// current check.
        /// </summary>
        public static DocumentationTopic[] GetProofTestAssistantDocumentationTopics_Min_P2_Namur(DtmMethodArgument arg)
        {
            return new DocumentationTopic[]
            {
                ProofTestAssistantVisualInspection(arg),
                ProofTestAssistantOutputValueUncovered(arg),
                ProofTestAssistantOutputValueCovered(arg),
                ProofTestAssistantCurrentValueCovered2(arg)
            };
        }

        /// <summary>
        /// Switching-output Max procedure 1: switching state uncovered, covered, then uncovered
        /// again.
        /// </summary>
        public static DocumentationTopic[] GetProofTestAssistantDocumentationTopics_Max_P1_Rtc(DtmMethodArgument arg)
        {
            return new DocumentationTopic[]
            {
                ProofTestAssistantVisualInspection(arg),
                ProofTestAssistantSwitchingStateUncovered(arg),
                ProofTestAssistantSwitchingStateCovered(arg),
                ProofTestAssistantSwitchingStateUncovered2(arg)
            };
        }

        /// <summary>
        /// Switching-output Min procedure 1: covered, uncovered, then covered again.
        /// </summary>
        public static DocumentationTopic[] GetProofTestAssistantDocumentationTopics_Min_P1_Rtc(DtmMethodArgument arg)
        {
            return new DocumentationTopic[]
            {
                ProofTestAssistantVisualInspection(arg),
                ProofTestAssistantSwitchingStateCovered(arg),
                ProofTestAssistantSwitchingStateUncovered(arg),
                ProofTestAssistantSwitchingStateCovered2(arg)
            };
        }

        /// <summary>
        /// Max procedure 2 differs from Max procedure 1 only in the middle check, which is the
        /// covered output value instead of the covered current value.
        /// </summary>
        public static DocumentationTopic[] GetProofTestAssistantDocumentationTopics_Max_P2(DtmMethodArgument arg)
        {
            return new DocumentationTopic[]
            {
                ProofTestAssistantVisualInspection(arg),
                ProofTestAssistantFaultCurrentMax(arg),
                ProofTestAssistantFaultCurrentMin(arg),
                ProofTestAssistantCurrentValueUncovered(arg),
                ProofTestAssistantOutputValueCovered(arg),
                ProofTestAssistantCurrentValueUncovered2(arg)
            };
        }

        /// <summary>
        /// Min procedure 2 likewise swaps in the uncovered output value for the middle check.
        /// </summary>
        public static DocumentationTopic[] GetProofTestAssistantDocumentationTopics_Min_P2(DtmMethodArgument arg)
        {
            return new DocumentationTopic[]
            {
                ProofTestAssistantVisualInspection(arg),
                ProofTestAssistantFaultCurrentMax(arg),
                ProofTestAssistantFaultCurrentMin(arg),
                ProofTestAssistantCurrentValueCovered(arg),
                ProofTestAssistantOutputValueUncovered(arg),
                ProofTestAssistantCurrentValueCovered2(arg)
            };
        }

        /// <summary>
        /// Switching-output Max procedure 2 replaces the covered switching state with a
        /// switching-value topic.
        /// </summary>
        public static DocumentationTopic[] GetProofTestAssistantDocumentationTopics_Max_P2_Rtc(DtmMethodArgument arg)
        {
            return new DocumentationTopic[]
            {
                ProofTestAssistantVisualInspection(arg),
                ProofTestAssistantSwitchingStateUncovered(arg),
                ProofTestAssistantSwitchingValueCovered(arg),
                ProofTestAssistantSwitchingStateUncovered2(arg)
            };
        }

        /// <summary>
        /// Switching-output Min procedure 2 replaces the uncovered switching state with a
        /// switching-value topic.
        /// </summary>
        public static DocumentationTopic[] GetProofTestAssistantDocumentationTopics_Min_P2_Rtc(DtmMethodArgument arg)
        {
            return new DocumentationTopic[]
            {
                ProofTestAssistantVisualInspection(arg),
                ProofTestAssistantSwitchingStateCovered(arg),
                ProofTestAssistantSwitchingValueUncovered(arg),
                ProofTestAssistantSwitchingStateCovered2(arg)
            };
        }

        /// <summary>
        /// Procedure 3 Max: uncovered check, the CheckVegator topic, then a second uncovered check;
        /// NAMUR devices share this list.
        /// </summary>
        public static DocumentationTopic[] GetProofTestAssistantDocumentationTopics_Max_P3(DtmMethodArgument arg)
        {
            return new DocumentationTopic[]
            {
                ProofTestAssistantVisualInspection(arg),
                ProofTestAssistantCurrentValueUncovered(arg),
                ProofTestAssistantCheckVegator(arg),
                ProofTestAssistantCurrentValueUncovered2(arg)
            };
        }

        /// <summary>
        /// Procedure 3 Min, reached only for variant 76 or unknown variants, since NAMUR mode 3
        /// builds no Min list.
        /// </summary>
        public static DocumentationTopic[] GetProofTestAssistantDocumentationTopics_Min_P3(DtmMethodArgument arg)
        {
            return new DocumentationTopic[]
            {
                ProofTestAssistantVisualInspection(arg),
                ProofTestAssistantCurrentValueCovered(arg),
                ProofTestAssistantCheckVegator(arg),
                ProofTestAssistantCurrentValueCovered2(arg)
            };
        }

        /// <summary>
        /// Each topic builder returns a new DocumentationTopic in the MeasuringResults part.
        /// ParameterId names the ProofAssist_ variable holding the answer, PageId a wizard page
        /// name, and HeaderId and LabelId are text IDs. This topic lists the visual-inspection
        /// answer and the free-text remarks.
        /// </summary>
        private static DocumentationTopic ProofTestAssistantVisualInspection(DtmMethodArgument arg)
        {
            return new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                HeaderId = "AuthorC_sId_201210_161132",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem { ParameterId = "ProofAssist_VisualInspectionCheck", PageId = "ProofAssist_VisualInspection", LabelId = "AuthorA_sId_240905_140043" },
                    new DocumentationItem { ParameterId = "ProofAssist_Remarks", LabelId = "AuthorC_sId_201218_104439" }
                }
            };
        }

        /// <summary>
        /// Single-item topic for the ProofAssist_VegatorCheck answer, used by both procedure 3
        /// lists.
        /// </summary>
        private static DocumentationTopic ProofTestAssistantCheckVegator(DtmMethodArgument arg)
        {
            return new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                HeaderId = "AuthorA_sId_241014_151843",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem { ParameterId = "ProofAssist_VegatorCheck", PageId = "ProofAssist_CheckVegator", LabelId = "AuthorA_sId_241022_090005" }
                }
            };
        }

        /// <summary>
        /// Single-item topic for the ProofAssist_MagnetCheck answer on page
        /// ProofAssist_CheckMagnet.
        /// </summary>
        private static DocumentationTopic ProofTestAssistantCheckMagnet(DtmMethodArgument arg)
        {
            return new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                HeaderId = "AuthorA_sId_250123_152128",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem { ParameterId = "ProofAssist_MagnetCheck", PageId = "ProofAssist_CheckMagnet", LabelId = "AuthorA_sId_250123_151913" }
                }
            };
        }

        /// <summary>
        /// The max and min fault-current topics share a LabelId but differ in header, parameter and
        /// page.
        /// </summary>
        private static DocumentationTopic ProofTestAssistantFaultCurrentMax(DtmMethodArgument arg)
        {
            return new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                HeaderId = "AuthorD_sId_211210_153603",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem { ParameterId = "ProofAssist_FaultCurrentMaxCheck", PageId = "ProofAssist_FaultCurrentMax", LabelId = "AuthorD_sId_211210_153630" }
                }
            };
        }

        private static DocumentationTopic ProofTestAssistantFaultCurrentMin(DtmMethodArgument arg)
        {
            return new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                HeaderId = "AuthorD_sId_211210_153757",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem { ParameterId = "ProofAssist_FaultCurrentMinCheck", PageId = "ProofAssist_FaultCurrentMin", LabelId = "AuthorD_sId_211210_153630" }
                }
            };
        }

        /// <summary>
        /// The label depends on switch setting and variant through
        /// ProofAssistCurrentUncoveredCheckLabelId, so the same topic reads differently for Min,
        /// Max and NAMUR devices.
        /// </summary>
        private static DocumentationTopic ProofTestAssistantCurrentValueUncovered(DtmMethodArgument arg)
        {
            return new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                HeaderId = "AuthorA_sId_240919_111008",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem { ParameterId = "ProofAssist_CurrentValueUncoveredCheck", PageId = "ProofAssist_CurrentValueUncovered", LabelId = ProofAssistCurrentUncoveredCheckLabelId(arg) }
                }
            };
        }

        /// <summary>
        /// Covered counterpart, labelled through ProofAssistCurrentCoveredCheckLabelId.
        /// </summary>
        private static DocumentationTopic ProofTestAssistantCurrentValueCovered(DtmMethodArgument arg)
        {
            return new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                HeaderId = "AuthorA_sId_240919_111016",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem { ParameterId = "ProofAssist_CurrentValueCoveredCheck", PageId = "ProofAssist_CurrentValueCovered", LabelId = ProofAssistCurrentCoveredCheckLabelId(arg) }
                }
            };
        }

        /// <summary>
        /// Second uncovered check: same header and label rule as the first, but its own parameter
        /// and page, so both answers are stored separately.
        /// </summary>
        private static DocumentationTopic ProofTestAssistantCurrentValueUncovered2(DtmMethodArgument arg)
        {
            return new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                HeaderId = "AuthorA_sId_240919_111008",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem { ParameterId = "ProofAssist_CurrentValueUncovered2Check", PageId = "ProofAssist_CurrentValueUncovered2", LabelId = ProofAssistCurrentUncoveredCheckLabelId(arg) }
                }
            };
        }

        /// <summary>
        /// Second covered check, likewise kept apart from the first covered check.
        /// </summary>
        private static DocumentationTopic ProofTestAssistantCurrentValueCovered2(DtmMethodArgument arg)
        {
            return new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                HeaderId = "AuthorA_sId_240919_111016",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem { ParameterId = "ProofAssist_CurrentValueCovered2Check", PageId = "ProofAssist_CurrentValueCovered2", LabelId = ProofAssistCurrentCoveredCheckLabelId(arg) }
                }
            };
        }

        /// <summary>
        /// Output-value topics reuse the current-value label rules; the uncovered output uses the
        /// uncovered label rule.
        /// </summary>
        private static DocumentationTopic ProofTestAssistantOutputValueUncovered(DtmMethodArgument arg)
        {
            return new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                HeaderId = "AuthorB_sId_250424_090714",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem { ParameterId = "ProofAssist_OutputUncoveredCheck", PageId = "ProofAssist_OutputValueUncovered", LabelId = ProofAssistCurrentUncoveredCheckLabelId(arg) }
                }
            };
        }

        /// <summary>
        /// Covered output value, labelled by the covered current-value rule.
        /// </summary>
        private static DocumentationTopic ProofTestAssistantOutputValueCovered(DtmMethodArgument arg)
        {
            return new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                HeaderId = "AuthorB_sId_250424_090514",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem { ParameterId = "ProofAssist_OutputCoveredCheck", PageId = "ProofAssist_OutputValueCovered", LabelId = ProofAssistCurrentCoveredCheckLabelId(arg) }
                }
            };
        }

        /// <summary>
        /// The label IDs swap with the setting: with overfill protection the covered state gets the
        /// ID that dry-run and density settings use for the uncovered state in
        /// ProofTestAssistantSwitchingStateUncovered.
        /// </summary>
        private static DocumentationTopic ProofTestAssistantSwitchingStateCovered(DtmMethodArgument arg)
        {
            bool isMax = arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection;
            return new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                HeaderId = "AuthorA_sId_250115_154041",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem { ParameterId = "ProofAssist_SwitchingStateCoveredCheck", PageId = "ProofAssist_SwitchingStateCovered", LabelId = isMax ? "AuthorA_sId_250224_145125" : "AuthorA_sId_250224_130903" }
                }
            };
        }

        /// <summary>
        /// Mirror of the covered switching-state topic; it reads the switch setting itself instead
        /// of taking it as a parameter.
        /// </summary>
        private static DocumentationTopic ProofTestAssistantSwitchingStateUncovered(DtmMethodArgument arg)
        {
            bool isMax = arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection;
            return new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                HeaderId = "AuthorA_sId_250117_075506",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem { ParameterId = "ProofAssist_SwitchingStateUncoveredCheck", PageId = "ProofAssist_SwitchingStateUncovered", LabelId = isMax ? "AuthorA_sId_250224_130903" : "AuthorA_sId_250224_145125" }
                }
            };
        }

        /// <summary>
        /// The second covered check uses one fixed label regardless of the switch setting, unlike
        /// the first covered and uncovered topics.
        /// </summary>
        private static DocumentationTopic ProofTestAssistantSwitchingStateCovered2(DtmMethodArgument arg)
        {
            return new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                HeaderId = "AuthorA_sId_250115_154041",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem { ParameterId = "ProofAssist_SwitchingStateCovered2Check", PageId = "ProofAssist_SwitchingStateCovered2", LabelId = "AuthorA_sId_250224_130903" }
                }
            };
        }

        /// <summary>
        /// The second uncovered check uses that same fixed label, so both second checks read alike.
        /// </summary>
        private static DocumentationTopic ProofTestAssistantSwitchingStateUncovered2(DtmMethodArgument arg)
        {
            return new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                HeaderId = "AuthorA_sId_250117_075506",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem { ParameterId = "ProofAssist_SwitchingStateUncovered2Check", PageId = "ProofAssist_SwitchingStateUncovered2", LabelId = "AuthorA_sId_250224_130903" }
                }
            };
        }

        /// <summary>
        /// Switching-value topics use a fixed label too, the same one for covered and uncovered.
        /// </summary>
        private static DocumentationTopic ProofTestAssistantSwitchingValueCovered(DtmMethodArgument arg)
        {
            return new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                HeaderId = "AuthorB_sId_250424_090925",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem { ParameterId = "ProofAssist_SwitchingValueCoveredChecked", PageId = "ProofAssist_SwitchingValueCovered", LabelId = "AuthorA_sId_250224_145125" }
                }
            };
        }

        private static DocumentationTopic ProofTestAssistantSwitchingValueUncovered(DtmMethodArgument arg)
        {
            return new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                HeaderId = "AuthorB_sId_250424_090837",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem { ParameterId = "ProofAssist_SwitchingValueUncoveredChecked", PageId = "ProofAssist_SwitchingValueUncovered", LabelId = "AuthorA_sId_250224_145125" }
                }
            };
        }
        #endregion

        /// <summary>
        /// Configuration stays editable until DeviceName reaches status allDataLoaded; any other
        /// status keeps it enabled.
        /// </summary>
        [DtmFunction("Seite Configuration nur editierbar, wenn noch nie Verbindung zum Gerät aufgenommen wurde")]
        [UsedVariables("DeviceName")]
        [UsedFunctions("")]
        public bool ConfigurationEnabled(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("DeviceName").Status != InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
        }

        /// <summary>
        /// Covered-switch label: one ID for dry-run protection, the other for every other setting,
        /// density monitoring included. ProofAssistSwitchUncoveredCheckLabelId returns the same two
        /// IDs swapped.
        /// </summary>
        [DtmFunction("Unterschiedlicher Stromwerte bei Bedeckt/Unbedeckt für Min-Trockenlaufschutz/Max-Überfüllsicherung")]
        [UsedVariables("MinMaxSwitch_SwitchSetting")]
        [UsedFunctions("")]
        public static string ProofAssistSwitchCoveredCheckLabelId(DtmMethodArgument arg)
        {
            string labelId;
            if (arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.DryRunProtection)
                labelId = "AuthorA_sId_250224_130903"; //P1 Min toggle switch display
            else labelId = "AuthorA_sId_250224_145125"; // P1 Max toggle switch display
            return labelId;
        }

        /// <summary>
        /// Swapped counterpart of ProofAssistSwitchCoveredCheckLabelId, so for any one setting the
        /// two functions return different IDs.
        /// </summary>
        [DtmFunction("Unterschiedlicher Stromwerte bei Bedeckt/Unbedeckt für Min-Trockenlaufschutz/Max-Überfüllsicherung")]
        [UsedVariables("MinMaxSwitch_SwitchSetting")]
        [UsedFunctions("")]
        public static string ProofAssistSwitchUncoveredCheckLabelId(DtmMethodArgument arg)
        {
            string labelId;
            if (arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.DryRunProtection)
                labelId = "AuthorA_sId_250224_145125"; //P1 Min toggle switch display
            else labelId = "AuthorA_sId_250224_130903"; // P1 Max toggle switch display
            return labelId;
        }

        /// <summary>
        /// Returns the information text for the chosen application, picked by mode (overfill
        /// protection versus everything else) and electronics variant 75–79. With output mode 2, or
        /// a variant outside 75–79, no ID is chosen and the empty textId goes to
        /// arg.Dictionary.Text.
        /// </summary>
        [DtmFunction("Zusatzinformationen für Betriebsart")]
        [UsedVariables("ElectronicsInformation_ElectronicsVariant,ConfigurationOutputMode_Mode")]
        [UsedFunctions("")]
        public string UpdateMinMaxSwitchInfo(DtmMethodArgument arg)
        {
            string textId = "";
            // Output mode 2 is the entry gated by ConfigurationOutputModeDensityVisible, and in
            // that mode MinMaxSwitchVisible hides the switch, so no application text is looked up.
            if (arg.Variables.GetVariable("ConfigurationOutputMode_Mode").ValueInt != 2)
            {
                int elVar = arg.Variables.GetVariable("ElectronicsInformation_ElectronicsVariant").ValueInt; // 75,76,77,78,79
                // Only overfill protection takes the first table; dry-run and density settings
                // both take the second.
                if (MinMaxSwitchMode.OverfillProtection == GetMinMaxSwitchMode(arg))
                {
                    switch (elVar)
                    {
                        case 75: textId = "AuthorB_sId_250401_111405"; break; // MinMax N
                        case 76: textId = "AuthorB_sId_250319_154930"; break; // MinMax Z
                        case 77: textId = "AuthorB_sId_250318_165142"; break; // MinMax T
                        case 78: textId = "AuthorB_sId_250319_082614"; break; // MinMax R
                        case 79: textId = "AuthorB_sId_250319_082742"; break; // MinMax R-DC
                        default: break;
                    };
                }
                else
                {
                    switch (elVar)
                    {
                        case 75: textId = "AuthorB_sId_250401_111743"; break; // Min-Max N
                        case 76: textId = "AuthorB_sId_250319_155207"; break; // Min-Max Z
                        case 77: textId = "AuthorB_sId_250318_160703"; break; // Min-Max T
                        case 78: textId = "AuthorB_sId_250319_083033"; break; // Min-Max R
                        case 79: textId = "AuthorB_sId_250319_083145"; break; // Min-Max R-DC
                        default: break;
                    }
                }
            }
            return arg.Dictionary.Text(textId);
        }

        /// <summary>
        /// Tooltip text is produced by UpdateMinMaxSwitchInfo, so both always show the same text
        /// for the same inputs.
        /// </summary>
        [DtmFunction("Unterschiedlicher Stromwerte bei Bedeckt/Unbedeckt für Min-Trockenlaufschutz/Max-Überfüllsicherung")]
        [UsedVariables("MinMaxSwitch_SwitchSetting")]
        [UsedFunctions("")]
        public string MinMaxSwitchSettingsTooltipId(DtmMethodArgument arg)
        {
            return this.UpdateMinMaxSwitchInfo(arg);
        }

        /// <summary>
        /// Label for covered current checks: dry-run protection gets the default label for every
        /// variant, while overfill and density settings get a NAMUR or a non-NAMUR label.
        /// </summary>
        [DtmFunction("Unterschiedlicher Stromwerte bei Bedeckt/Unbedeckt für Min-Trockenlaufschutz/Max-Überfüllsicherung")]
        [UsedVariables("MinMaxSwitch_SwitchSetting")]
        [UsedFunctions("")]
        public static string ProofAssistCurrentCoveredCheckLabelId(DtmMethodArgument arg)
        {
            bool namur = IsElectronicsVariantNamur(arg);
            if (GetMinMaxSwitchMode(arg) == MinMaxSwitchMode.DryRunProtection)
                return "AuthorA_sId_240911_065859"; // use default label
            if (!namur)
                return "AuthorA_sId_240911_073050"; // RT T R variant Current value covered
            return "AuthorB_sId_250327_133649"; // NAMUR current value covered      
        }

        /// <summary>
        /// Uncovered counterpart: dry-run returns the ID that the covered function gives non-NAMUR
        /// devices in other modes, and non-NAMUR devices in other modes get the default ID, so the
        /// two swap with the mode; NAMUR devices have their own uncovered ID.
        /// </summary>
        [DtmFunction("Unterschiedlicher Stromwerte bei Bedeckt/Unbedeckt für Min-Trockenlaufschutz/Max-Überfüllsicherung")]
        [UsedVariables("MinMaxSwitch_SwitchSetting")]
        [UsedFunctions("")]
        public static string ProofAssistCurrentUncoveredCheckLabelId(DtmMethodArgument arg)
        {
            bool namur = IsElectronicsVariantNamur(arg);
            if (GetMinMaxSwitchMode(arg) == MinMaxSwitchMode.DryRunProtection)
                return "AuthorA_sId_240911_073050"; // RT T R variant Current value uncovered
            if (!namur)
                return "AuthorA_sId_240911_065859"; // use default label
            return "AuthorB_sId_250327_121548"; // NAMUR current value uncovered
        }

        /// <summary>
        /// Picks the uncovered label from switch mode and last wizard page: the default label only
        /// for dry-run protection while the stored page name contains "P1", otherwise the newer
        /// label. ProofAssistBranchAction writes that page name, so the result depends on the page
        /// it handled last.
        /// </summary>
        [DtmFunction("Unterschiedlicher Schaltzustände bei Bedeckt/Unbedeckt für Min-Trockenlaufschutz/Max-Überfüllsicherung")]
        [UsedVariables("MinMaxSwitch_SwitchSetting, ProofAssist_Mode")]
        [UsedFunctions("")]
        public static string ProofAssist_UncoveredLabelId(DtmMethodArgument arg)
        {
            bool isPage1 = GetMinMaxSwitchMode(arg) == MinMaxSwitchMode.DryRunProtection;
            string wizardpageName = arg.Variables.GetVariable("ProofAssist_WizzardPageName").ValueStr;
            // Contains is a substring test, so any stored name with "P1" anywhere, such as
            // "ProofAssist_Min_P1_FaultCurrentMin", qualifies.
            if (isPage1 && wizardpageName.Contains("P1"))
                return "AuthorA_sId_240911_065424"; // use default label
            return "AuthorA_sId_241010_085009"; // new uncovered label
        }

        /// <summary>
        /// Like ProofAssist_UncoveredLabelId without the mode test: any stored page name containing
        /// "P1" gives the default label.
        /// </summary>
        [DtmFunction("Unterschiedlicher Schaltzustände bei Bedeckt/Unbedeckt für Min-Trockenlaufschutz/Max-Überfüllsicherung")]
        [UsedVariables("MinMaxSwitch_SwitchSetting, ProofAssist_Mode")]
        [UsedFunctions("")]
        public static string ProofAssist_Uncovered2LabelId(DtmMethodArgument arg)
        {
            string wizardpageName = arg.Variables.GetVariable("ProofAssist_WizzardPageName").ValueStr;
            if (wizardpageName.Contains("P1"))
                return "AuthorA_sId_240911_065424"; // use default label
            return "AuthorA_sId_241010_085009"; // new uncovered label
        }

        /// <summary>
        /// Default covered label for overfill protection, or when the last page is one of the two
        /// Min procedure-1 uncovered pages; the other label in every other case. These literal page
        /// names must stay identical to the names ProofAssistBranchAction stores.
        /// </summary>
        [DtmFunction("Unterschiedlicher Schaltzustände bei Bedeckt/Unbedeckt für Min-Trockenlaufschutz/Max-Überfüllsicherung")]
        [UsedVariables("MinMaxSwitch_SwitchSetting, ProofAssist_Mode")]
        [UsedFunctions("")]
        public static string ProofAssist_CoveredLabelId(DtmMethodArgument arg)
        {
            bool isMax = arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection;
            string wizardpageName = arg.Variables.GetVariable("ProofAssist_WizzardPageName").ValueStr;
            // Condition as used in BranchAction
            bool isMinBranch = (wizardpageName == "ProofAssist_Min_P1_Rtc_SwitchingStateUncovered") || (wizardpageName == "ProofAssist_Min_P1_CurrentValueUncovered");
            if (isMax || isMinBranch)
                return "AuthorA_sId_240911_072518"; // Max P1 RT expects covered state
            return "AuthorA_sId_250120_081547"; // Min P1 uncovered covered state
        }

        /// <summary>
        /// After the output mode is edited, presets the switch setting offline: mode 3 selects
        /// dry-run protection (0), every other mode density monitoring (2). Overfill protection (1)
        /// is never written here.
        /// </summary>
        [DtmFunction("Seite Inbetriebnahme: Vorauswahl der Anwendung, wenn die Betriebsart verändert wurde")]
        [UsedVariables("ConfigurationOutputMode_Mode,MinMaxSwitch_SwitchSetting")]
        [UsedFunctions("")]
        public void PostEditConfigurationOutputMode(DtmMethodArgument arg)
        {            
            if (arg.Variables.GetVariable("ConfigurationOutputMode_Mode").ValueInt == 3)
            {
                arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").SetOfflineValue((int)MinMaxSwitchMode.DryRunProtection);
            }
            else
            {
                arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").SetOfflineValue((int)MinMaxSwitchMode.DensityMonitoring);
            }   
        }

        /// <summary>
        /// Each of the five handlers returns at once when its colour selection variable does not
        /// exist, so GetVariable is not called for it; otherwise it forwards its range number and
        /// selection string.
        /// </summary>
        [DtmFunction("Post Edit für die Leuchtringfarbenauswahl für des Frequenzbereichs 1")]
        [UsedVariables("ColourSelectionFrequencyRange1")]
        [UsedFunctions("PostEditLedColorSelectionFrequencyRange")]
        public void PostEditLedColorSelectionFrequencyRange1(DtmMethodArgument arg)
        {
            if (!arg.Variables.Exists("ColourSelectionFrequencyRange1")) return;
            // The range number passed must equal the suffix of the variable read, so the RGB
            // values land in the matching ColourRgbValueFrequencyRange1 variables.
            PostEditLedColorSelectionFrequencyRange(arg, 1, arg.Variables.GetVariable("ColourSelectionFrequencyRange1").ValueStr);
        }

        [DtmFunction("Post Edit für die Leuchtringfarbenauswahl für des Frequenzbereichs 1")]
        [UsedVariables("ColourSelectionFrequencyRange2")]
        [UsedFunctions("PostEditLedColorSelectionFrequencyRange")]
        public void PostEditLedColorSelectionFrequencyRange2(DtmMethodArgument arg)
        {
            if (!arg.Variables.Exists("ColourSelectionFrequencyRange2")) return;
            PostEditLedColorSelectionFrequencyRange(arg, 2, arg.Variables.GetVariable("ColourSelectionFrequencyRange2").ValueStr);
        }

        [DtmFunction("Post Edit für die Leuchtringfarbenauswahl für des Frequenzbereichs 3")]
        [UsedVariables("ColourSelectionFrequencyRange3")]
        [UsedFunctions("PostEditLedColorSelectionFrequencyRange")]
        public void PostEditLedColorSelectionFrequencyRange3(DtmMethodArgument arg)
        {
            if (!arg.Variables.Exists("ColourSelectionFrequencyRange3")) return;
            PostEditLedColorSelectionFrequencyRange(arg, 3, arg.Variables.GetVariable("ColourSelectionFrequencyRange3").ValueStr);
        }

        [DtmFunction("Post Edit für die Leuchtringfarbenauswahl für des Frequenzbereichs 4")]
        [UsedVariables("ColourSelectionFrequencyRange4")]
        [UsedFunctions("PostEditLedColorSelectionFrequencyRange")]
        public void PostEditLedColorSelectionFrequencyRange4(DtmMethodArgument arg)
        {
            if (!arg.Variables.Exists("ColourSelectionFrequencyRange4")) return;
            PostEditLedColorSelectionFrequencyRange(arg, 4, arg.Variables.GetVariable("ColourSelectionFrequencyRange4").ValueStr);
        }

        [DtmFunction("Post Edit für die Leuchtringfarbenauswahl für des Frequenzbereichs 5")]
        [UsedVariables("ColourSelectionFrequencyRange5")]
        [UsedFunctions("PostEditLedColorSelectionFrequencyRange")]
        public void PostEditLedColorSelectionFrequencyRange5(DtmMethodArgument arg)
        {
            if (!arg.Variables.Exists("ColourSelectionFrequencyRange5")) return;
            PostEditLedColorSelectionFrequencyRange(arg, 5, arg.Variables.GetVariable("ColourSelectionFrequencyRange5").ValueStr);
        }

        /// <summary>
        /// Splits a colour string of the form "red:green:blue" and writes the three parts offline
        /// to ColourRgbValueFrequencyRange{range}_Red, _Green and _Blue. Example: range 2 with
        /// "255:128:0" sets Red "255", Green "128", Blue "0". A string without exactly two colons,
        /// such as "255:128" or "", changes nothing, and the parts are passed on as strings without
        /// a numeric check.
        /// </summary>
        [DtmFunction("Post Edit für die Leuchtringfarbenauswahl für die Frequenzbereiche")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public void PostEditLedColorSelectionFrequencyRange(DtmMethodArgument arg, int range, string ColourRange)
        {
            string[] valueList = ColourRange.Split(new char[] { ':' });
            if( valueList.Length == 3)
            {
                arg.Variables.GetVariable("ColourRgbValueFrequencyRange" + range.ToString() + "_Red").SetOfflineValue(valueList[0]);
                arg.Variables.GetVariable("ColourRgbValueFrequencyRange" + range.ToString() + "_Green").SetOfflineValue(valueList[1]);
                arg.Variables.GetVariable("ColourRgbValueFrequencyRange" + range.ToString() + "_Blue").SetOfflineValue(valueList[2]);
            }
        }

        /// <summary>
        /// Fixed configuration page name for this device type; the context is not read.
        /// </summary>
        [DtmFunction("Name der Konfigurationsseite")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string ConfigPageName(DtmContext context)
        {
            return "ConfigurationSwingP4";
        }

        [ImplementationScope(ImplementationScope.Types.Prototype)]
        [DtmFunction("Konfigurationsseite existiert für diesen Device-Type")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool ConfigPageVisible(DtmContext context)
        {
            return true;
        }

        /// <summary>
        /// HART is shown for variants 75 and 76, exactly the variants without a switching output;
        /// 77 to 79 never show it.
        /// </summary>
        [DtmFunction("Gerät mit HART")]
        [UsedVariables("ElectronicsInformation_ElectronicsVariant")]
        [UsedFunctions("")]
        public override bool HartVisible(DtmMethodArgument arg)
        {
            return ((arg.Variables.GetVariable("ElectronicsInformation_ElectronicsVariant").ValueInt == 75) ||
                    (arg.Variables.GetVariable("ElectronicsInformation_ElectronicsVariant").ValueInt == 76));
        }

        /// <summary>
        /// Requires a HART-capable variant and BusTypeId 1; HartDeactivateVisible tests the same
        /// BusTypeId value, HartActivateVisible the value 0.
        /// </summary>
        [DtmFunction("Seite u. Messwerte bei HART-Gerät nur mit eingeschaltetem HART anzeigen")]
        [UsedVariables("BusTypeId")]
        [UsedFunctions("HartVisible")]
        public bool HartActiveVisible(DtmMethodArgument arg)
        {
            return this.HartVisible(arg) && (arg.Variables.GetVariable("BusTypeId").ValueInt == 1);
        }

        [DtmFunction("Gibt an ob eine Seriennummer als String vorhanden ist")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool SerialnumberAsciiAvailable()
        {
            return true;
        }

        [DtmFunction("Seite Display ist nicht bei allen Geräten sichtbar)")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool DisplayPageVisible(DtmMethodArgument arg)
        {
            return true;
        }

        /// <summary>
        /// Returns false when ColorAssignmentStates_DeviceState does not exist; otherwise the
        /// result is whether ColorAssignmentStatesV2_DeviceState is 0.
        /// </summary>
        [DtmFunction("Anzeige der Farbauswahl für 'Individuelle Signalisierung Störung' für Seite mit Messwertbereichen")]
        [UsedVariables("ColorAssignmentStates_DeviceState,ColorAssignmentStatesV2_DeviceState")]
        [UsedFunctions("")]
        public override bool ColorAdjustmentStateAreaVisible(DtmMethodArgument arg)
        {
            if (!arg.Variables.Exists("ColorAssignmentStates_DeviceState"))
                return false;
            return (arg.Variables.GetVariable("ColorAssignmentStatesV2_DeviceState").ValueInt == 0);
        }

        /// <summary>
        /// Shown only when the style variable exists, style 0 is selected and the switching-state
        /// colour assignment is 0. The Exists check runs first, so GetVariable is not called on a
        /// missing style variable.
        /// </summary>
        [DtmFunction("Anzeige der Farbauswahl für 'Individuelle Signalisierung Schaltausgang'")]
        [UsedVariables("GlobalSignalisationStyle_SignalisationStyle,ColorAssignmentStatesV2_SwitchingState")]
        [UsedFunctions("")]
        public override bool ColorAdjustmentSwitchingStateVisible(DtmMethodArgument arg)
        {
            if (!arg.Variables.Exists("GlobalSignalisationStyle_SignalisationStyle"))
                return false;
            bool ret = false;
            if ((arg.Variables.GetVariable("GlobalSignalisationStyle_SignalisationStyle").ValueInt == 0) &&
                (arg.Variables.GetVariable("ColorAssignmentStatesV2_SwitchingState").ValueInt == 0))
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// The five range wrappers pass their fixed range number to
        /// SignalisationStyleFrequencyVisible.
        /// </summary>
        [DtmFunction("Anzeige der Farbauswahl für 'Frequenzbereich 1'")]
        [UsedVariables("")]
        [UsedFunctions("SignalisationStyleFrequencyVisible")]
        public bool SignalisationStyleFrequency_1_Visible(DtmMethodArgument arg)
        {
            return SignalisationStyleFrequencyVisible(arg, 1);
        }

        [DtmFunction("Anzeige der Farbauswahl für 'Frequenzbereich 2'")]
        [UsedVariables("")]
        [UsedFunctions("SignalisationStyleFrequencyVisible")]
        public bool SignalisationStyleFrequency_2_Visible(DtmMethodArgument arg)
        {
            return SignalisationStyleFrequencyVisible(arg, 2);
        }

        [DtmFunction("Anzeige der Farbauswahl für 'Frequenzbereich 3'")]
        [UsedVariables("")]
        [UsedFunctions("SignalisationStyleFrequencyVisible")]
        public bool SignalisationStyleFrequency_3_Visible(DtmMethodArgument arg)
        {
            return SignalisationStyleFrequencyVisible(arg, 3);
        }

        [DtmFunction("Anzeige der Farbauswahl für 'Frequenzbereich 4'")]
        [UsedVariables("")]
        [UsedFunctions("SignalisationStyleFrequencyVisible")]
        public bool SignalisationStyleFrequency_4_Visible(DtmMethodArgument arg)
        {
            return SignalisationStyleFrequencyVisible(arg, 4);
        }

        [DtmFunction("Anzeige der Farbauswahl für 'Frequenzbereich 5'")]
        [UsedVariables("")]
        [UsedFunctions("SignalisationStyleFrequencyVisible")]
        public bool SignalisationStyleFrequency_5_Visible(DtmMethodArgument arg)
        {
            return SignalisationStyleFrequencyVisible(arg, 5);
        }

        /// <summary>
        /// A range's colour choice shows only when style 2 is selected and the chosen number of
        /// ranges reaches rangeNo. Example: with 3 ranges chosen, ranges 1 to 3 are visible and 4
        /// and 5 hidden.
        /// </summary>
        [DtmFunction("Anzeige der Farbauswahl für 'Frequenzbereich 1-5'")]
        [UsedVariables("GlobalSignalisationStyle_SignalisationStyle,GlobalSignalisationStyleNumRanges_SignalisationStyle")]
        [UsedFunctions("")]
        private bool SignalisationStyleFrequencyVisible(DtmMethodArgument arg, int rangeNo)
        {
            if (!arg.Variables.Exists("GlobalSignalisationStyle_SignalisationStyle"))
                return false;
            bool ret = false;
            if ((arg.Variables.GetVariable("GlobalSignalisationStyle_SignalisationStyle").ValueInt == 2) &&
                (arg.Variables.GetVariable("GlobalSignalisationStyleNumRanges_SignalisationStyle").ValueInt >= rangeNo))
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Individual colour fields need the range visible and its ColourSelection value 0; any
        /// other selection hides them.
        /// </summary>
        [DtmFunction("Anzeige der individuellen Farbauswahl für 'Frequenzbereich 1'")]
        [UsedVariables("")]
        [UsedFunctions("SignalisationStyleFrequencyVisible")]
        public bool SignalisationStyleFrequencyIndividual_1_Visible(DtmMethodArgument arg)
        {
            return  SignalisationStyleFrequencyVisible(arg, 1) &&
                    (arg.Variables.GetVariable("ColourSelectionFrequencyRange1_ColourSelection").ValueInt == 0);
        }

        [DtmFunction("Anzeige der individuellen Farbauswahl für 'Frequenzbereich 2'")]
        [UsedVariables("")]
        [UsedFunctions("SignalisationStyleFrequencyVisible")]
        public bool SignalisationStyleFrequencyIndividual_2_Visible(DtmMethodArgument arg)
        {
            return SignalisationStyleFrequencyVisible(arg, 2) &&
                    (arg.Variables.GetVariable("ColourSelectionFrequencyRange2_ColourSelection").ValueInt == 0);
        }

        [DtmFunction("Anzeige der individuellen Farbauswahl für 'Frequenzbereich 3'")]
        [UsedVariables("")]
        [UsedFunctions("SignalisationStyleFrequencyVisible")]
        public bool SignalisationStyleFrequencyIndividual_3_Visible(DtmMethodArgument arg)
        {
            return SignalisationStyleFrequencyVisible(arg, 3) &&
                    (arg.Variables.GetVariable("ColourSelectionFrequencyRange3_ColourSelection").ValueInt == 0);
        }

        [DtmFunction("Anzeige der individuellen Farbauswahl für 'Frequenzbereich 4'")]
        [UsedVariables("")]
        [UsedFunctions("SignalisationStyleFrequencyVisible")]
        public bool SignalisationStyleFrequencyIndividual_4_Visible(DtmMethodArgument arg)
        {
            return SignalisationStyleFrequencyVisible(arg, 4) &&
                    (arg.Variables.GetVariable("ColourSelectionFrequencyRange4_ColourSelection").ValueInt == 0);
        }

        [DtmFunction("Anzeige der individuellen Farbauswahl für 'Frequenzbereich 5'")]
        [UsedVariables("")]
        [UsedFunctions("SignalisationStyleFrequencyVisible")]
        public bool SignalisationStyleFrequencyIndividual_5_Visible(DtmMethodArgument arg)
        {
            return SignalisationStyleFrequencyVisible(arg, 5) &&
                    (arg.Variables.GetVariable("ColourSelectionFrequencyRange5_ColourSelection").ValueInt == 0);
        }

        /// <summary>
        /// Same shape as ColorAdjustmentSwitchingStateVisible, but for the operation-state colour
        /// assignment.
        /// </summary>
        [DtmFunction("Anzeige der Farbauswahl für 'Individuelle Signalisierung Betriebszustand'")]
        [UsedVariables("GlobalSignalisationStyle_SignalisationStyle,ColorAssignmentStatesV2_OperationState")]
        [UsedFunctions("")]
        public override bool ColorAdjustmentOperateVisible(DtmMethodArgument arg)
        {
            if (!arg.Variables.Exists("GlobalSignalisationStyle_SignalisationStyle"))
                return false;
            bool ret = false;
            if ((arg.Variables.GetVariable("GlobalSignalisationStyle_SignalisationStyle").ValueInt == 0) &&
                (arg.Variables.GetVariable("ColorAssignmentStatesV2_OperationState").ValueInt == 0))
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Unlike the neighbouring predicates this one has no Exists guard and reads both variables
        /// directly.
        /// </summary>
        [DtmFunction("Anzeige der Farbauswahl für 'Individuelle Signalisierung Störung'")]
        [UsedVariables("GlobalSignalisationStyle_SignalisationStyle,ColorAssignmentStatesV2_DeviceState")]
        [UsedFunctions("")]
        public override bool ColorAdjustmentStateVisible(DtmMethodArgument arg)
        {
            bool ret = false;
            if ((arg.Variables.GetVariable("GlobalSignalisationStyle_SignalisationStyle").ValueInt == 0) &&
                 (arg.Variables.GetVariable("ColorAssignmentStatesV2_DeviceState").ValueInt == 0))
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Starts from the inherited ColorAssignmentVisible result and forces false when the
        /// device-state colour value is 7. If the lookup returns null, the inherited result stands;
        /// the two methods below follow the same rule for their own colour variables.
        /// </summary>
        [DtmFunction("Anzeige Blinken für 'Signalisierung Störung'")]
        [UsedVariables("ColorAssignmentStatesV2_DeviceState")]
        [UsedFunctions("ColorAssignmentVisible")]
        public bool LedDeviceStateBlinkVisible(DtmMethodArgument arg)
        {
            bool ret = ColorAssignmentVisible(arg);
            var va = arg.Variables.GetVariable("ColorAssignmentStatesV2_DeviceState");
            if (va != null)
            {
                if (va.ValueInt == 7)
                {
                    ret = false;
                }
            }
            return ret;
        }

        [DtmFunction("Anzeige Blinken für 'Betriebszustand'")]
        [UsedVariables("ColorAssignmentStatesV2_OperationState")]
        [UsedFunctions("ColorAssignmentVisible")]
        public bool LedOperationStateBlinkVisible(DtmMethodArgument arg)
        {
            bool ret = ColorAssignmentVisible(arg);
            var va = arg.Variables.GetVariable("ColorAssignmentStatesV2_OperationState");
            if (va != null)
            {
                if (va.ValueInt == 7)
                {
                    ret = false;
                }
            }
            return ret;
        }

        [DtmFunction("Anzeige Blinken für 'Schaltausgang'")]
        [UsedVariables("ColorAssignmentStatesV2_SwitchingState")]
        [UsedFunctions("ColorAssignmentVisible")]
        public bool LedSwitchingStateBlinkVisible(DtmMethodArgument arg)
        {
            bool ret = ColorAssignmentVisible(arg);
            var va = arg.Variables.GetVariable("ColorAssignmentStatesV2_SwitchingState");
            if (va != null)
            {
                if (va.ValueInt == 7)
                {
                    ret = false;
                }
            }
            return ret;
        }


        /// <summary>
        /// Dispatches x from 1 to 4 to the matching predicate; every other x, including 0, 6 or a
        /// negative number, goes to range 5. All five predicates return true, so the result is true
        /// for any x.
        /// </summary>
        [DtmFunction("Farben nur anzeigen, wenn ColourSelection für Bereich X auf Individuell steht")]
        [UsedVariables("")]
        [UsedFunctions("ColourSelectionRange1Visible,ColourSelectionRange2Visible,ColourSelectionRange3Visible,ColourSelectionRange4Visible,ColourSelectionRange5Visible")]
        public bool ColourSelectionRangeXVisible(DtmMethodArgument arg, int x)
        {
            if (x == 1) return ColourSelectionRange1Visible(arg);
            if (x == 2) return ColourSelectionRange2Visible(arg);
            if (x == 3) return ColourSelectionRange3Visible(arg);
            if (x == 4) return ColourSelectionRange4Visible(arg);
            return ColourSelectionRange5Visible(arg);
        }

        [DtmFunction("Farben nur anzeigen, wenn ColourSelection für Bereich X auf Individuell steht")]
        [UsedVariables("LedRangeColourRange1_ColourSelection")]
        [UsedFunctions("")]
        public bool ColourSelectionRange1Visible(DtmMethodArgument arg)
        {
            return true;
        }

        [DtmFunction("Farben nur anzeigen, wenn ColourSelection für Bereich X auf Individuell steht")]
        [UsedVariables("LedRangeColourRange2_ColourSelection")]
        [UsedFunctions("")]
        public bool ColourSelectionRange2Visible(DtmMethodArgument arg)
        {
            return true;
        }

        [DtmFunction("Farben nur anzeigen, wenn ColourSelection für Bereich X auf Individuell steht")]
        [UsedVariables("")]
        [UsedFunctions("ColourSelectionRange3Visible")]
        public bool ColourSelectionRange3Visible(DtmMethodArgument arg)
        {
            return true;
        }

        [DtmFunction("Farben nur anzeigen, wenn ColourSelection für Bereich X auf Individuell steht")]
        [UsedVariables("LedRangeColourRange4_ColourSelection")]
        [UsedFunctions("")]
        public bool ColourSelectionRange4Visible(DtmMethodArgument arg)
        {
            return true;
        }

        [DtmFunction("Farben nur anzeigen, wenn ColourSelection für Bereich X auf Individuell steht")]
        [UsedVariables("LedRangeColourRange5_ColourSelection")]
        [UsedFunctions("")]
        public bool ColourSelectionRange5Visible(DtmMethodArgument arg)
        {
            return true;
        }

        /// <summary>
        /// Area settings appear only for signalisation style 2, the style that also enables the
        /// frequency-range predicates.
        /// </summary>
        [DtmFunction("Geräte mit Leuchtring: Signalisierung via Bereiche sichtbar")]
        [UsedVariables("GlobalSignalisationStyle_SignalisationStyle")]
        [UsedFunctions("")]
        public override bool DisplayAreasSettingsVisible(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("GlobalSignalisationStyle_SignalisationStyle").ValueInt == 2;
        }

        [DtmFunction("gibt an ob eine Echtzeituhr vorhanden ist")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool RealTimeClockAvailable(DtmMethodArgument arg)
        {
            return false;
        }

        /// <summary>
        /// Compares the raw value with 2, so an unknown value such as 5 hides the limits here even
        /// though GetMinMaxSwitchMode treats it as density monitoring.
        /// </summary>
        [DtmFunction("Sichtbarkeit Abgleich Frequenz nur bei Anwendung Dichteüberwachung")]
        [UsedVariables("MinMaxSwitch_SwitchSetting")]
        [UsedFunctions("")]
        public bool FrequencyLimitsVisible(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.DensityMonitoring;
        }

        /// <summary>
        /// Exact complement of FrequencyLimitsVisible: any raw value other than 2, unknown ones
        /// included, shows the note.
        /// </summary>
        [DtmFunction("Seite Inbetriebnahme Sichtbarkeit Note bei Anwendung Trockenlaufschutz/Überfüllsicherung")]
        [UsedVariables("MinMaxSwitch_SwitchSetting")]
        [UsedFunctions("")]
        public bool MinMaxSwitchNoteVisible(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt != (int)MinMaxSwitchMode.DensityMonitoring;
        }

        [DtmFunction("Neuer Zugriffschutz ohne übertragen des Geräteentsperrcodes")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool IsAccesProtectionV2()
        {
            return true;
        }

        /// <summary>
        /// The activate button needs a HART bus type and BusTypeId 0, the deactivate button
        /// BusTypeId 1, so at most one of the two shows at a time.
        /// </summary>
        [DtmFunction("Button 'HART aktivieren' sichtbar?")]
        [UsedVariables("BusTypeId")]
        [UsedFunctions("ExpertOptionHartVisible")]
        public bool HartActivateVisible(DtmMethodArgument arg)
        {
            return this.ExpertOptionHartVisible(arg) && (arg.Variables.GetVariable("BusTypeId").ValueInt == 0);
        }

        [DtmFunction("Button 'HART deaktivieren' sichtbar?")]
        [UsedVariables("BusTypeId")]
        [UsedFunctions("ExpertOptionHartVisible")]
        public bool HartDeactivateVisible(DtmMethodArgument arg)
        {
            return this.ExpertOptionHartVisible(arg) && (arg.Variables.GetVariable("BusTypeId").ValueInt == 1);
        }

        /// <summary>
        /// True only for the three HART bus types hart2L1, hart2L2 and hart4L derived from the
        /// device type ID; instance variables are not read.
        /// </summary>
        [DtmFunction("HART-Einträge in Experteneinstellung sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool ExpertOptionHartVisible(DtmMethodArgument arg)
        {
            var zalvarenSubId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            if ((zalvarenSubId.BusType == ZalvarenSubDeviceId.BusTypes.hart2L1) ||
                (zalvarenSubId.BusType == ZalvarenSubDeviceId.BusTypes.hart2L2) ||
                (zalvarenSubId.BusType == ZalvarenSubDeviceId.BusTypes.hart4L))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Instance form of IsElectronicsVariantRtcStatic with the same result.
        /// </summary>
        [DtmFunction("Nur anzeigen bei Geräten bei Elektronikvarianten mit Ausgängen")]
        [UsedVariables("ElectronicsInformation_ElectronicsVariant")]
        [UsedFunctions("")]
        public bool IsElectronicsVariantRtc(DtmMethodArgument arg)
        {
            return IsElectronicsVariantRtcStatic(arg);
        }

        /// <summary>
        /// Variants 77, 78 and 79 count as switching-output electronics; 75, 76 and any other
        /// number do not.
        /// </summary>
        [DtmFunction("Nur anzeigen bei Geräten bei Elektronikvarianten mit Ausgängen")]
        [UsedVariables("ElectronicsInformation_ElectronicsVariant")]
        [UsedFunctions("")]
        public static bool IsElectronicsVariantRtcStatic(DtmMethodArgument arg)
        {
            int variant = arg.Variables.GetVariable("ElectronicsInformation_ElectronicsVariant").ValueInt; // 75,76,77,78,79
            return ((variant == 77) || (variant == 78) || (variant == 79));
        }

        /// <summary>
        /// Only variant 75 counts as NAMUR, so 76 is neither NAMUR nor switching-output in every
        /// check of this class.
        /// </summary>
        [DtmFunction("Nur anzeigen bei Geräten bei NAMUR Elektronikvariante")]
        [UsedVariables("ElectronicsInformation_ElectronicsVariant")]
        [UsedFunctions("")]
        public static bool IsElectronicsVariantNamur(DtmMethodArgument arg)
        {
            int variant = arg.Variables.GetVariable("ElectronicsInformation_ElectronicsVariant").ValueInt; // 75,76,77,78,79
            return variant == 75;
        }

        [DtmFunction("Nur anzeigen bei Geräten mit Lin.-Prozent Wert")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool IsMeasuredValueBarGraphVisible(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Gerät mit Echtzeituhr")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool IsTimeUploadSupported()
        {
            return false;
        }

        [DtmFunction("Werte, die einen Wert aus der zugeordneten Liste erhalten sollen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool IsMeasuredValueListFunction(string parName)
        {
            return true;
        }

        /// <summary>
        /// Returns true unless CheckSilVersion holds and the SIL value reported online differs from
        /// ApprovalSil; when CheckSilVersion is false the comparison is skipped.
        /// </summary>
        [DtmFunction("Prüft ob Bedingung für Download erfüllt ist: SIL DTM == SIL Device")]
        [UsedVariables("ApprovalSil")]
        [UsedFunctions("CheckSilVersion")]
        public override bool CheckSilDownload(DtmMethodArgument arg)
        {
            bool ok = true;

            if (CheckSilVersion(arg))
            {
                if (arg.Context.OnlineInfo.SilDevice != arg.Variables.GetVariable("ApprovalSil").ValueInt)
                {
                    ok = false;
                }
            }
            return ok;
        }

        /// <summary>
        /// True only for HART devices whose LoopCurrentMode is 0; for other bus types
        /// LoopCurrentMode is not read.
        /// </summary>
        [DtmFunction("Prüft ob im Loopcurrentmode fest 4mA eingestellt ist")]
        [UsedVariables("LoopCurrentMode")]
        [UsedFunctions("")]
        public bool LoopCurrentModeFixVisible(DtmMethodArgument arg)
        {
            bool ok = false;
            var subId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            if (subId.IsHartDevice())
            {
                if (arg.Variables.GetVariable("LoopCurrentMode").ValueInt == 0)
                {
                    ok = true;
                }
            }
            return ok;
        }

        /// <summary>
        /// Availability follows arg.Context.CommunicationPossible alone.
        /// </summary>
        [DtmFunction("Funktion: Funktionsprüfung ausführen")]
        [UsedVariables("")]
        [UsedFunctions("IsSIL,IsWHG")]
        public override bool DeviceFunctionSilWhgTestFunctionAvailable(DtmMethodArgument arg)
        {
            // Funktionsprüfung im RFD-Modus nicht möglich
            if (arg.Context.CommunicationPossible)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Burst mode is offered exactly when HartActiveVisible holds: variant 75 or 76 with
        /// BusTypeId 1.
        /// </summary>
        [DtmFunction("Assistent HART-Burstmode ist verfügbar")]
        [UsedVariables("")]
        [UsedFunctions("HartActiveVisible")]
        public override bool HartBurstmodeVisible(DtmMethodArgument arg)
        {
            if (this.HartActiveVisible(arg))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The trigger level shows only when the message's trigger mode is not 1 and its command
        /// number is not 48.
        /// </summary>
        [DtmFunction("Seiten Burst Message: Sichtbarkeit Trigger level")]
        [UsedVariables("HartBurstModeControl_Msg0_BurstTriggerMode,HartBurstModeControl_Msg1_BurstTriggerMode,HartBurstModeControl_Msg2_BurstTriggerMode")]
        [UsedFunctions("")]
        public override bool HartBurstMsgTriggerValueVisible(DtmMethodArgument arg, int msgNo)
        {
            return
                (arg.Variables.GetVariable($"HartBurstModeControl_Msg{msgNo}_BurstTriggerMode").ValueInt != 1) &&
                (arg.Variables.GetVariable($"HartBurstModeControl_Msg{msgNo}_BurstCommandNumber").ValueInt != 48);
        }

        [DtmFunction("Prüft ob Parameteränderungsspeicher verfügbar ist")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool CheckParameterChangeEventsSupported(DtmMethodArgument arg)
        {
            return true;
        }

        [DtmFunction("Prüft ob Security-Änderungsspeicher verfügbar ist")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool CheckSecurityChangeEventsSupported(DtmMethodArgument arg)
        {
            return false;
        }

        /// <summary>
        /// V75 and V76 each match one variant; V77 uses &gt;= 77 and so also covers 78, 79 and any
        /// higher number. These three predicates gate the entries of MinMaxSwitchSettingList.
        /// </summary>
        [DtmFunction("Sichtbarkeit abhängig von Elektronikvarianten")]
        [UsedVariables("ElectronicsInformation_ElectronicsVariant")]
        [UsedFunctions("")]
        public bool MinMaxSwitchSettingV75Visible(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ElectronicsInformation_ElectronicsVariant").ValueInt == 75;
        }

        [DtmFunction("Sichtbarkeit abhängig von Elektronikvarianten")]
        [UsedVariables("ElectronicsInformation_ElectronicsVariant")]
        [UsedFunctions("")]
        public bool MinMaxSwitchSettingV76Visible(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ElectronicsInformation_ElectronicsVariant").ValueInt == 76;
        }

        [DtmFunction("Sichtbarkeit abhängig von Elektronikvarianten")]
        [UsedVariables("ElectronicsInformation_ElectronicsVariant")]
        [UsedFunctions("")]
        public bool MinMaxSwitchSettingV77Visible(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ElectronicsInformation_ElectronicsVariant").ValueInt >= 77;
        }

        /// <summary>
        /// Four simulation variable names; GetParNameSimulationEnableValues returns the enable
        /// names in the same order, so index i in one array pairs with index i in the other.
        /// </summary>
        [DtmFunction("Auswahl des Parameternames für den Simulationswert")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string[] GetParNameSimulationValues(DtmMethodArgument arg)
        {
            return new string[] {
                            "SimulationSwitchingState",
                            "SimulationCoverageState",
                            "SimulationFrequencyValue",
                            "SimulationCurrentOutput"
                        };
        }

        [DtmFunction("Auswahl des Parameternames für den Simulationswert")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string[] GetParNameSimulationEnableValues(DtmMethodArgument arg)
        {
            var zalvarenSubId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            return new string[] {
                            "SimulationSwitchingState_Enable",
                            "SimulationCoverageState_Enable",
                            "SimulationFrequencyValue_Enable",
                            "SimulationCurrentOutput_Enable"
                        };
        }

        /// <summary>
        /// Offers the choice of value to simulate only while GetActiveSimulationName returns null.
        /// </summary>
        [DtmFunction("gibt an ob Simulation läuft")]
        [UsedVariables("")]
        [UsedFunctions("GetActiveSimulationName")]
        public override bool SimulationMeasuredValueSelectionVisible(DtmMethodArgument arg)
        {
            return (this.GetActiveSimulationName(arg) == null);
        }

        /// <summary>
        /// Decides visibility for the field named in arg.ValueToCheck. Without an active simulation
        /// the four value fields are hidden, while the enable fields fall through to the selection
        /// test. With one active, each field shows only for its selection code: 36 coverage, 37
        /// frequency, 38 amplitude, 4 current output. Unlisted field names return true.
        /// </summary>
        [DtmFunction("steuert Sichtbarkeit von Simulationswerten")]
        [UsedVariables("Simulation_MeasuredValueSelection")]
        [UsedFunctions("GetActiveSimulationName")]
        public override bool SimulationValueVisible(DtmMethodArgument arg)
        {
            // The amplitude value field is not in this list, so without an active simulation it
            // still shows when selection 38 is chosen.
            if (this.GetActiveSimulationName(arg) == null)
            {
                switch (arg.ValueToCheck)
                {
                    case "SimulationSwitchingState_OutputState":
                    case "SimulationCoverageState_CoverageState":
                    case "SimulationFrequencyValue_Value":
                    case "SimulationCurrentOutput_Value":
                        return false;
                }
            }

            // From here the result depends only on the selected code; a code outside 4, 36, 37 and
            // 38 hides every listed field.
            int measuredValueType = arg.Variables.GetVariable("Simulation_MeasuredValueSelection").ValueInt;
            switch (arg.ValueToCheck)
            {
                case "SimulationCoverageState_CoverageState":
                case "SimulationCoverageState_Enable":
                    return (measuredValueType == 36);
                case "SimulationFrequencyValue_Value":
                case "SimulationFrequencyValue_Enable":
                    return (measuredValueType == 37);
                case "SimulationAmplitude1ValuePercent_Value":
                case "SimulationAmplitude1ValuePercent_Enable":
                    return (measuredValueType == 38);
                case "SimulationCurrentOutput_Enable":
                case "SimulationCurrentOutput_Value":
                    return (measuredValueType == 4);
            }
            return true;
        }

        /// <summary>
        /// Copies the present source value into the matching simulation variable after the
        /// selection changes. Nothing is written when the selection has no source variable or when
        /// the source's status is not allDataLoaded.
        /// </summary>
        [DtmFunction("Post Edit für die Auswahl des Simulationswertes")]
        [UsedVariables("Simulation_MeasuredValueSelection,SimulationCurrentOutput_Value,SimulationSwitchingState_OutputState,SimulationCoverageState_CoverageState,SimulationFrequencyValue_Value")]
        [UsedFunctions("GetMeasuredValueVariable")]
        public void PostEditSimulationEnabled(DtmMethodArgument arg)
        {
            var zalvarenSubId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.BusTypes busType = zalvarenSubId.BusType;
            int selectionId = arg.Variables.GetVariable("Simulation_MeasuredValueSelection").ValueInt;
            // The bus type is passed along, but the mapping to the source variable depends only on
            // the selection code.
            var mv = GetMeasuredValueVariable(arg, selectionId, busType);

            if ((mv != null) && (mv.Status == InstanceVariables.InstanceDataStatusTypes.allDataLoaded))
            {
                double value = mv.ValueDbl;
                // Switches on the string form of the integer selection; the cases correspond to
                // the codes 4, 36, 37 and 38 that GetMeasuredValueVariable handles.
                switch (selectionId.ToString())
                {
                    case "36":
                        {
                            // The source is read as a double, so every target, the coverage state
                            // included, receives a double through SetOfflineValue.
                            arg.Variables.GetVariable("SimulationCoverageState_CoverageState").SetOfflineValue(value);
                            break;
                        }
                    case "37":
                        {
                            arg.Variables.GetVariable("SimulationFrequencyValue_Value").SetOfflineValue(value);
                            break;
                        }
                    case "38":
                        {
                            arg.Variables.GetVariable("SimulationAmplitude1ValuePercent_Value").SetOfflineValue(value);
                            break;
                        }
                    case "4":
                        {
                            arg.Variables.GetVariable("SimulationCurrentOutput_Value").SetOfflineValue(value);
                            break;
                        }
                }
            }

        }

        /// <summary>
        /// Maps a selection code to the source variable for PostEditSimulationEnabled: 4 reads
        /// CurrentValue_Value, 36 SimulationSwitchingState_OutputState, 37
        /// SimulationFrequencyValue_Value and 38 SimulationAmplitude1ValuePercent_Value. Any other
        /// code returns null, which the caller treats as no source.
        /// </summary>
        private InstanceVariable GetMeasuredValueVariable(DtmMethodArgument arg, int selectionId, ZalvarenSubDeviceId.BusTypes busType)
        {
            switch (selectionId)
            {
                case 4:
                    return arg.Variables.GetVariable("CurrentValue_Value");

                case 36:
                    return arg.Variables.GetVariable("SimulationSwitchingState_OutputState");

                case 37:
                    return arg.Variables.GetVariable("SimulationFrequencyValue_Value");

                case 38:
                    return arg.Variables.GetVariable("SimulationAmplitude1ValuePercent_Value");
            }
            return null;
        }

        /// <summary>
        /// Combines year, month and day into CalibrationDate through OsSpecificMethods.ToOADate. An
        /// impossible date, such as month 13 or day 31 in a 30-day month, makes the DateTime
        /// constructor throw, and the catch stores 0. Text that int.Parse cannot read throws before
        /// the try and is not caught here.
        /// </summary>
        [DtmFunction("Berechnung des Kalibrierdatums aus Einzelwerten")]
        [UsedVariables("CalibrationDate_CalibrationYear,CalibrationDate_CalibrationMonth,CalibrationDate_CalibrationDay,CalibrationDate")]
        [UsedFunctions("")]
        public override void PostReadCalibrationDate(DtmMethodArgument arg)
        {
            int year = (int.Parse(arg.Variables.GetVariable("CalibrationDate_CalibrationYear").ValueStr));
            int month = (int.Parse(arg.Variables.GetVariable("CalibrationDate_CalibrationMonth").ValueStr));
            int day = (int.Parse(arg.Variables.GetVariable("CalibrationDate_CalibrationDay").ValueStr));
            try
            {
                DateTime dateTime = new DateTime(year, month, day);
                arg.Variables.GetVariable("CalibrationDate").ValueDbl = OsSpecificMethods.ToOADate(dateTime);
            }
            catch
            {
                arg.Variables.GetVariable("CalibrationDate").ValueDbl = 0;
            }

            // Status becomes allDataLoaded in both outcomes, so a stored 0 is also presented as
            // loaded data.
            arg.Variables.GetVariable("CalibrationDate").Status = InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
        }

        #region Wiederholungsprüfung

        /// <summary>
        /// Chooses the failure text ID from the last page name stored by ProofAssistBranchAction.
        /// Pages with the same kind of failure share one ID, and ProofAssist_Pin, like any unlisted
        /// page name, returns an empty ID.
        /// </summary>
        [DtmFunction("Auswahl für den Benutzer bei der Wiederholungsprüfung freigeben")]
        [UsedVariables("ProofAssist_WizzardPageName,CoverageState_CoverageState,ProofAssist_FaultCurrentMinCheck")]
        [UsedFunctions("")]
        public string ProofAssistProofTestFalseLabelId(DtmMethodArgument arg)
        {
            string labelId = "";
            switch (arg.Variables.GetVariable("ProofAssist_WizzardPageName").ValueStr)
            {
                case "ProofAssist_DeviceIdentify":
                    {
                        labelId = "AuthorA_sId_240905_100348";   //Blinken wurde nicht gestartet                        
                        break;
                    }
                case "ProofAssist_VisualInspection":
                    {
                        labelId = "AuthorA_sId_240905_135236";   //Sichtprüfung wurde nicht ausgeführt    
                        break;
                    }
                case "ProofAssist_Mode":
                    {
                        labelId = "AuthorA_sId_240909_154821";   //Prüfablauf wurde nicht ausgewählt                     
                        break;
                    }
                case "ProofAssist_Pin":
                    {
                        labelId = "";   //Pin wurde nicht angegeben, Methode starten                        
                        break;
                    }
                // All four fault-current-max pages, Max and Min, procedures 1 and 2, share one ID.
                case "ProofAssist_Max_P1_FaultCurrentMax":
                case "ProofAssist_Max_P2_FaultCurrentMax":
                case "ProofAssist_Min_P1_FaultCurrentMax":
                case "ProofAssist_Min_P2_FaultCurrentMax":
                    {
                        labelId = "AuthorA_sId_240910_140148";   //Simulation "Fehlerstrom max." wurde nicht aktiviert                        
                        break;
                    }
                case "ProofAssist_Max_P1_FaultCurrentMin":
                case "ProofAssist_Max_P2_FaultCurrentMin":
                case "ProofAssist_Min_P1_FaultCurrentMin":
                case "ProofAssist_Min_P2_FaultCurrentMin":
                    {
                        labelId = "AuthorA_sId_240910_140433";   //Simulation "Fehlerstrom min." wurde nicht aktiviert                        
                        break;
                    }
                // The simulated-state pages of the Max and Min paths of procedures 1 and 2 share
                // one ID.
                case "ProofAssist_Max_P1_CurrentValueCovered":
                case "ProofAssist_Max_P2_OutputValueCovered":
                case "ProofAssist_Min_P1_CurrentValueUncovered":
                case "ProofAssist_Min_P2_OutputValueUncovered":
                    {
                        labelId = "AuthorA_sId_240910_152626";   //Simulation nicht ausgeführt                       
                        break;
                    }
                // Sensor-state confirmation pages of all three current-output procedures, first
                // and second checks, share one ID.
                case "ProofAssist_Min_P1_CurrentValueCovered":
                case "ProofAssist_Min_P2_CurrentValueCovered":
                case "ProofAssist_Min_P3_CurrentValueCovered":
                case "ProofAssist_Max_P1_CurrentValueUncovered":
                case "ProofAssist_Max_P2_CurrentValueUncovered":
                case "ProofAssist_Max_P3_CurrentValueUncovered":
                case "ProofAssist_Min_P2_CurrentValueCovered2":
                case "ProofAssist_Min_P1_CurrentValueCovered2":
                case "ProofAssist_Min_P3_CurrentValueCovered2":
                case "ProofAssist_Max_P1_CurrentValueUncovered2":
                case "ProofAssist_Max_P2_CurrentValueUncovered2":
                case "ProofAssist_Max_P3_CurrentValueUncovered2":
                    {
                        labelId = "AuthorA_sId_240910_142858";   //Sensor nicht jeweils als unbedeckt/bedeckt bestätigt                      
                        break;
                    }
                // These two switching-output page names map to IDs also used for other pages; the
                // first reuses the ID of ProofAssist_Mode.
                case "ProofAssist_Max_P1_Rtc_CurrentValueUncovered":
                    {
                        labelId = "AuthorA_sId_240909_154821";   //Prüfablauf wurde nicht ausgewählt                        
                        break;
                    }
                case "ProofAssist_Max_P1_Rtc_CurrentValueCovered":
                    {
                        labelId = "AuthorA_sId_240910_152351";   //Fehlermeldung F086 (LED: rot blinkend)                       
                        break;
                    }
                // The two generic switching-state pages map to the same ID.
                case "ProofAssist_SwitchingStateCovered":
                    {
                        labelId = "AuthorA_sId_250120_085238";   //Der Schaltausgang zeigt nicht den gestörten Zustand an                      
                        break;
                    }
                case "ProofAssist_SwitchingStateUncovered":
                    {
                        labelId = "AuthorA_sId_250120_085238";   //Der Schaltausgang zeigt nicht den normalen Betriebszustand an                      
                        break;
                    }
                // CheckVegator pages of every procedure 3 path share one ID.
                case "ProofAssist_Max_P3_Namur_CheckVegator":
                case "ProofAssist_Max_P3_CheckVegator":
                case "ProofAssist_Min_P3_CheckVegator":
                    {
                        labelId = "AuthorA_sId_241022_113824";   //Sicherheitsfunktion des Vegators noch nicht überprüft                      
                        break;
                    }
                // Switching-state pages where the output should show its normal state share one
                // ID.
                case "ProofAssist_Min_P1_Rtc_SwitchingStateCovered":
                case "ProofAssist_Min_P2_Rtc_SwitchingStateCovered":
                case "ProofAssist_Min_P1_Rtc_SwitchingStateCovered2":
                case "ProofAssist_Min_P2_Rtc_SwitchingStateCovered2":
                case "ProofAssist_Max_P1_Rtc_SwitchingStateUncovered":
                case "ProofAssist_Max_P2_Rtc_SwitchingStateUncovered":
                case "ProofAssist_Max_P1_Rtc_SwitchingStateUncovered2":
                case "ProofAssist_Max_P2_Rtc_SwitchingStateUncovered2":
                    {
                        labelId = "AuthorA_sId_250226_111351";   //Geräteausgang zeigt nicht den normalen Betriebszustand an                       
                        break;
                    }
                // Switching pages where the output should show the opposite state share a second
                // ID.
                case "ProofAssist_Max_P1_Rtc_SwitchingStateCovered":
                case "ProofAssist_Max_P2_Rtc_SwitchingValueCovered":
                case "ProofAssist_Min_P1_Rtc_SwitchingStateUncovered":
                case "ProofAssist_Min_P2_Rtc_SwitchingValueUncovered":
                    {
                        labelId = "AuthorA_sId_250226_111841";   //Geräteausgang zeigt nicht den gestörten Zustand an                       
                        break;
                    }
                // NAMUR uncovered pages share one ID and NAMUR covered pages another.
                case "ProofAssist_Max_P2_Namur_OutputValueUncovered":
                case "ProofAssist_Max_P1_Namur_CurrentValueUncovered":
                case "ProofAssist_Max_P3_Namur_CurrentValueUncovered":
                case "ProofAssist_Max_P1_Namur_CurrentValueUncovered2":
                case "ProofAssist_Max_P2_Namur_CurrentValueUncovered2":
                case "ProofAssist_Max_P3_Namur_CurrentValueUncovered2":
                    {
                        labelId = "AuthorB_sId_250401_114027";   //Stromwert ≥ 1,4 mA (10%)                       
                        break;
                    }
                case "ProofAssist_Max_P1_Namur_CurrentValueCovered":
                case "ProofAssist_Max_P2_Namur_OutputValueCovered":
                    {
                        labelId = "AuthorB_sId_250401_114155";   //Stromwert ≤ 1,2 mA                        
                        break;
                    }
                // Unlisted page names keep the empty labelId.
                default:
                    break;
            }
            return labelId;
        }


        /// <summary>
        /// Enabled once blinking has been started. ProofAssistChangeBlinking sets the flag and only
        /// ProofAssistVariablesSetToDefault clears it, so stopping the blinking keeps the check
        /// enabled.
        /// </summary>
        [DtmFunction("Auswahl für den Benutzer bei der Wiederholungsprüfung freigeben")]
        [UsedVariables("ProofAssist_BlinkingStartedCheck")]
        [UsedFunctions("")]
        public bool ProofAssistBlinkingCheckEnabled(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_BlinkingStartedCheck").ValueInt != 0;
        }

        /// <summary>
        /// The four check enables below each follow their simulation flag; any non-zero value
        /// enables the check.
        /// </summary>
        [DtmFunction("Auswahl für den Benutzer bei der Wiederholungsprüfung freigeben")]
        [UsedVariables("ProofAssist_FaultCurrentMaxSimulationChecked")]
        [UsedFunctions("")]
        public bool ProofAssist_FaultCurrentMaxCheck_Enabled(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_FaultCurrentMaxSimulationChecked").ValueInt != 0;
        }

        [DtmFunction("Auswahl für den Benutzer bei der Wiederholungsprüfung freigeben")]
        [UsedVariables("ProofAssist_FaultCurrentMinSimulationChecked")]
        [UsedFunctions("")]
        public bool ProofAssist_FaultCurrentMinCheck_Enabled(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_FaultCurrentMinSimulationChecked").ValueInt != 0;
        }

        [DtmFunction("Auswahl für den Benutzer bei der Wiederholungsprüfung freigeben")]
        [UsedVariables("ProofAssist_OutputCoveredSimulationChecked")]
        [UsedFunctions("")]
        public bool ProofAssist_OutputCoveredCheck_Enabled(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_OutputCoveredSimulationChecked").ValueInt != 0;
        }

        [DtmFunction("Auswahl für den Benutzer bei der Wiederholungsprüfung freigeben")]
        [UsedVariables("ProofAssist_OutputUncoveredSimulationChecked")]
        [UsedFunctions("")]
        public bool ProofAssist_OutputUncoveredCheck_Enabled(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_OutputUncoveredSimulationChecked").ValueInt != 0;
        }

        /// <summary>
        /// Successful shows only for a tester decision of exactly 1; NotSuccessful is its negation,
        /// so 0 and every other value show the not-successful option.
        /// </summary>
        [DtmFunction("Tester hat die zusätzliche Möglichkeit die Wiederholungsprüfung zu bewerten ")]
        [UsedVariables("ProofAssist_TesterDecisionCheck")]
        [UsedFunctions("")]
        public bool ProofAssist_Successful_Visible(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_TesterDecisionCheck").ValueInt == 1;
        }

        [DtmFunction("Tester hat die zusätzliche Möglichkeit die Wiederholungsprüfung zu bewerten ")]
        [UsedVariables("ProofAssist_TesterDecisionCheck")]
        [UsedFunctions("")]
        public bool ProofAssist_NotSuccessful_Visible(DtmMethodArgument arg)
        {
            return !ProofAssist_Successful_Visible(arg);
        }


        /// <summary>
        /// Constant true; ApprovalSil is not read.
        /// </summary>
        [DtmFunction("Gerät mit SIL-Qualifikation")]
        [UsedVariables("ApprovalSil")]
        [UsedFunctions("")]
        public override bool ProofAssistApprovalModeSilVisible(DtmMethodArgument arg)
        {
            return true;
        }

        /// <summary>
        /// Blinking start shows at value 0 and stop at 1; any other value shows neither. The
        /// simulation start and stop predicates below use the same 0 and 1 rule on
        /// ProofAssist_SimulationActive.
        /// </summary>
        [DtmFunction("Simulation der Fehlerströme: Simulation aktivieren sichtbar")]
        [UsedVariables("ProofAssist_BlinkingValue")]
        [UsedFunctions("")]
        public bool ProofAssistBlinkingStartVisible(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_BlinkingValue").ValueInt == 0;
        }

        [DtmFunction("Simulation der Fehlerströme: Simulation aktivieren sichtbar")]
        [UsedVariables("ProofAssist_BlinkingValue")]
        [UsedFunctions("")]
        public bool ProofAssistBlinkingStopVisible(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_BlinkingValue").ValueInt == 1;
        }

        [DtmFunction("Simulation der Fehlerströme: Simulation aktivieren sichtbar")]
        [UsedVariables("ProofAssist_SimulationActive")]
        [UsedFunctions("")]
        public bool ProofAssistSimulationStartVisible(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_SimulationActive").ValueInt == 0;
        }

        [DtmFunction("Simulation der Fehlerströme: Simulation deaktivieren sichtbar")]
        [UsedVariables("ProofAssist_SimulationActive")]
        [UsedFunctions("")]
        public bool ProofAssistSimulationStopVisible(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_SimulationActive").ValueInt == 1;
        }

        /// <summary>
        /// The Max label shows only for raw setting 1 and the Min label only for raw setting 0, so
        /// density monitoring shows neither.
        /// </summary>
        [DtmFunction("Label für Max-Position des Betriebsschalters sichtbar")]
        [UsedVariables("MinMaxSwitch_SwitchSetting")]
        [UsedFunctions("")]
        public bool SwitchMaxLabelVisible(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection;
        }

        [DtmFunction("Label für Min-Position des Betriebsschalters sichtbar")]
        [UsedVariables("MinMaxSwitch_SwitchSetting")]
        [UsedFunctions("")]
        public bool SwitchMinLabelVisible(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.DryRunProtection;
        }

        /// <summary>
        /// The density output mode is offered only without SIL approval, that is with ApprovalSil
        /// 0.
        /// </summary>
        [DtmFunction("Betriebsart Dichteüberwachung nur bei deaktiviertem SIL möglich")]
        [UsedVariables("ApprovalSil")]
        [UsedFunctions("")]
        public bool ConfigurationOutputModeDensityVisible(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ApprovalSil").ValueInt == 0;
        }

        /// <summary>
        /// The switch is hidden only for output mode 2, the mode in which UpdateMinMaxSwitchInfo
        /// also selects no text.
        /// </summary>
        [DtmFunction("Keine Anwendung anzeigen, wenn Betriebsart Dichteüberwachungeingeschaltet ist")]
        [UsedVariables("ConfigurationOutputMode_Mode")]
        [UsedFunctions("")]
        public bool MinMaxSwitchVisible(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ConfigurationOutputMode_Mode").ValueInt != 2;
        }

        /// <summary>
        /// Toggles identification blinking: from 0 it writes 1 to both BlinkingValue and
        /// BlinkingStartedCheck, from any other value it writes 0 to BlinkingValue only. These
        /// writes use SetOnlineValue, while the post-edit handlers in this class use
        /// SetOfflineValue.
        /// </summary>
        [DtmFunction("Blinken des LED-Rings zur Identifikation in der Funktionsprüfung wird ein/ausgeschaltet")]
        [UsedVariables("ProofAssist_BlinkingValue,ProofAssist_BlinkingStartedCheck")]
        [UsedFunctions("")]
        public void ProofAssistChangeBlinking(DtmMethodArgument arg)
        {
            // start device variable
            if (arg.Variables.GetVariable("ProofAssist_BlinkingValue").ValueInt == 0)
            {
                arg.Variables.GetVariable("ProofAssist_BlinkingValue").SetOnlineValue(1);
                arg.Variables.GetVariable("ProofAssist_BlinkingStartedCheck").SetOnlineValue(1);
            }
            // stop device variable
            else
            {
                arg.Variables.GetVariable("ProofAssist_BlinkingValue").SetOnlineValue(0);
            }
        }

        /// <summary>
        /// For the current page in WizardData.Name and one candidate next page in arg.ValueToCheck,
        /// returns whether the candidate is entered. The first three pages are decided here; later
        /// pages go to a helper chosen by ProofAssist_Mode and, for modes 1 and 2, by
        /// switching-output variant. The current page name is then stored for the label functions.
        /// Without WizardData nothing is stored and false is returned.
        /// </summary>
        [DtmFunction("Funktion die bestimmt, welche nächste Assistentenseite betreten wird.")]
        [UsedVariables("ProofAssist_BlinkingCheck,ProofAssist_VisualInspectionCheck,ProofAssist_Mode,CoverageState_CoverageState,ProofAssist_FaultCurrentMaxCheck,ProofAssist_FaultCurrentMinCheck,ProofAssist_CurrentValueUncoveredCheck,ProofAssist_CurrentValueCoveredCheck,ProofAssist_CurrentValueUncovered2Check,ProofAssist_WizzardPageName")]
        [UsedFunctions("SilDeviceLocked,DeviceLockedForVerify,DeviceLockedNonSil")]
        public bool ProofAssistBranchAction(DtmMethodArgument arg)
        {
            bool enterPage = false;
            // Auf WizardPage
            if (arg.WizardData != null)
            {
                // Within a case, ValueToCheck is compared against each candidate; a candidate the
                // case does not name stays false.
                switch (arg.WizardData.Name)
                {
                    case "ProofAssist_DeviceInfo":
                        {
                            enterPage = true;
                            break;
                        }
                    case "ProofAssist_DeviceIdentify":
                        {
                            // Both candidates test ProofAssist_BlinkingCheck in complementary
                            // ways, so exactly one is entered: value 1 goes on to visual
                            // inspection, any other value to the failed-test page.
                            if ("ProofAssist_VisualInspection" == arg.ValueToCheck)
                            {
                                enterPage = arg.Variables.GetVariable("ProofAssist_BlinkingCheck").ValueInt == 1;
                            }
                            if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                            {
                                enterPage = !(arg.Variables.GetVariable("ProofAssist_BlinkingCheck").ValueInt == 1);
                            }
                            break;
                        }
                    case "ProofAssist_VisualInspection":
                        {
                            // Same complementary pattern for visual inspection: check value 1
                            // leads to the remarks page, any other value to the failed-test page.
                            if ("ProofAssist_Remarks" == arg.ValueToCheck)
                            {
                                enterPage = arg.Variables.GetVariable("ProofAssist_VisualInspectionCheck").ValueInt == 1;
                            }
                            if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                            {
                                enterPage = !(arg.Variables.GetVariable("ProofAssist_VisualInspectionCheck").ValueInt == 1);
                            }
                            break;
                        }
                    default:
                        // Mode 0, or any value outside 1–3, leaves enterPage false for every
                        // candidate.
                        switch (arg.Variables.GetVariable("ProofAssist_Mode").ValueInt)
                        {
                            case 1:
                                {
                                    if (IsElectronicsVariantRtc(arg))
                                    {
                                        enterPage = ProofAssistBranchActionMode1_Rtc(arg);
                                    }
                                    else
                                    {
                                        enterPage = ProofAssistBranchActionMode1(arg);
                                    }
                                    break;
                                }
                            case 2:
                                {
                                    if (IsElectronicsVariantRtc(arg))
                                    {
                                        enterPage = ProofAssistBranchActionMode2_Rtc(arg);
                                    }
                                    else
                                    {
                                        enterPage = ProofAssistBranchActionMode2(arg);
                                    }
                                    break;
                                }
                            // Mode 3 has no switching-output split; ProofAssistModeList does not
                            // offer mode 3 to those variants.
                            case 3:
                                {
                                    enterPage = ProofAssistBranchActionMode3(arg);
                                    break;
                                }
                        }
                        break;
                }
                // Letzte aktive Assistentenseite in ProofAssist_WizzardPageName speichern
                arg.Variables.GetVariable("ProofAssist_WizzardPageName").ValueStr = arg.WizardData.Name;
            }
            return enterPage;
        }

        #region Funktion die bestimmt, welche nächste Assistentenseite für Prüfung 1 betreten wird.

        /// <summary>
        /// Procedure 1 for current-output variants. From the mode page it enters the PIN page when
        /// the device is locked, the Max path for non-NAMUR overfill protection, the NAMUR Max path
        /// for NAMUR overfill protection and the Min path for dry-run protection. Each later page
        /// enters its successor only when its check variable is 1, and the failed-test page
        /// otherwise.
        /// </summary>
        [DtmFunction("Funktion die bestimmt, welche nächste Assistentenseite für Prüfung 1 betreten wird.")]
        private bool ProofAssistBranchActionMode1(DtmMethodArgument arg)
        {
            bool enterPage = false;
            switch (arg.WizardData.Name)
            {
                case "ProofAssist_Mode":
                    {
                        bool isNamur = IsElectronicsVariantNamur(arg);
                        MinMaxSwitchMode currentMode = GetMinMaxSwitchMode(arg);
                        if ("ProofAssist_Pin" == arg.ValueToCheck)
                        {
                            // Any one of the three lock checks is enough to route through the PIN
                            // page first.
                            enterPage = SilDeviceLocked(arg) || DeviceLockedForVerify(arg) || DeviceLockedNonSil(arg); // Parameteränderung? -> neue Prüfung: NoProof
                        }                       
                        // Max-Überfüllsicherung
                        if ("ProofAssist_Max_P1_FaultCurrentMax" == arg.ValueToCheck)
                        {
                            enterPage = !isNamur && (MinMaxSwitchMode.OverfillProtection == currentMode);
                        }
                        // Min-Trockenlaufschutz
                        if ("ProofAssist_Min_P1_FaultCurrentMax" == arg.ValueToCheck)
                        {
                            // This test reads the raw setting and does not look at the variant,
                            // unlike the two Max candidates.
                            enterPage = arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.DryRunProtection;
                        }
                        if ("ProofAssist_Max_P1_Namur_CurrentValueUncovered" == arg.ValueToCheck)
                        {
                            enterPage = (isNamur && (MinMaxSwitchMode.OverfillProtection == currentMode));
                        }

                        // Density monitoring matches none of the path candidates, so from this
                        // page only the PIN page, when locked, or the failed-test page can be
                        // entered.
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = true;
                        }
                        break;
                    }
                // The PIN page repeats the path choice of the mode page without the lock check.
                case "ProofAssist_Pin":
                    {
                        // Max-Überfüllsicherung
                        if ("ProofAssist_Max_P1_FaultCurrentMax" == arg.ValueToCheck)
                        {
                            enterPage = !IsElectronicsVariantNamur(arg) && (arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection);
                        }
                        if ("ProofAssist_Max_P1_Namur_CurrentValueUncovered" == arg.ValueToCheck)
                        {
                            enterPage = IsElectronicsVariantNamur(arg) && (arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection);
                        }
                        // Min-Trockenlaufschutz
                        if ("ProofAssist_Min_P1_FaultCurrentMax" == arg.ValueToCheck)
                        {
                            enterPage = (arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.DryRunProtection);
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = true;
                        }
                        break;
                    }
                // From here on every case has the same shape: check value 1 enters the next page,
                // any other value the failed-test page.
                case "ProofAssist_Max_P1_FaultCurrentMax":
                    {
                        if ("ProofAssist_Max_P1_FaultCurrentMin" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_FaultCurrentMaxCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_FaultCurrentMaxCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P1_FaultCurrentMin":
                    {
                        if ("ProofAssist_Max_P1_CurrentValueUncovered" == arg.ValueToCheck)
                        {
                            // Unlike the other steps, continuing here also requires the setting to
                            // still be overfill protection.
                            enterPage = ((arg.Variables.GetVariable("ProofAssist_FaultCurrentMinCheck").ValueInt == 1) && (arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection)); // Max-Überfüllsicherung
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_FaultCurrentMinCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P1_CurrentValueUncovered":
                    {
                        if ("ProofAssist_Max_P1_CurrentValueCovered" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_CurrentValueUncoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueUncoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P1_CurrentValueCovered":
                    {
                        if ("ProofAssist_Max_P1_CurrentValueUncovered2" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_CurrentValueCoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueCoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                // Procedure 1 ends at ProofAssist_FinishInfo after the second sensor check;
                // procedure 3 ends at ProofAssist_TesterDecision instead.
                case "ProofAssist_Max_P1_CurrentValueUncovered2":
                    {
                        if ("ProofAssist_FinishInfo" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_CurrentValueUncovered2Check").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueUncovered2Check").ValueInt == 1); // Nein
                        }
                        break;
                    }
                // Min path: fault current max and min, then covered, uncovered and covered again,
                // the order of the Min topic list.
                case "ProofAssist_Min_P1_FaultCurrentMax":
                    {
                        if ("ProofAssist_Min_P1_FaultCurrentMin" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_FaultCurrentMaxCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_FaultCurrentMaxCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Min_P1_FaultCurrentMin":
                    {
                        if ("ProofAssist_Min_P1_CurrentValueCovered" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_FaultCurrentMinCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_FaultCurrentMinCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Min_P1_CurrentValueCovered":
                    {
                        if ("ProofAssist_Min_P1_CurrentValueUncovered" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_CurrentValueCoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueCoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Min_P1_CurrentValueUncovered":
                    {
                        if ("ProofAssist_Min_P1_CurrentValueCovered2" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_CurrentValueUncoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueUncoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Min_P1_CurrentValueCovered2":
                    {
                        if ("ProofAssist_FinishInfo" == arg.ValueToCheck)
                        {
                            enterPage = (arg.Variables.GetVariable("ProofAssist_CurrentValueCovered2Check").ValueInt == 1); // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueCovered2Check").ValueInt == 1); // Nein
                        }
                        break;
                    }
                // NAMUR Max path: uncovered, covered, uncovered again, with no fault-current
                // pages, matching the NAMUR topic list.
                case "ProofAssist_Max_P1_Namur_CurrentValueUncovered":
                    {
                        if ("ProofAssist_Max_P1_Namur_CurrentValueCovered" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_CurrentValueUncoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueUncoveredCheck").ValueInt == 1);  // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P1_Namur_CurrentValueCovered":
                    {
                        if ("ProofAssist_Max_P1_Namur_CurrentValueUncovered2" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_CurrentValueCoveredCheck").ValueInt == 1; //Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueCoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P1_Namur_CurrentValueUncovered2":
                    {
                        if ("ProofAssist_FinishInfo" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_CurrentValueUncovered2Check").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueUncovered2Check").ValueInt == 1); // Nein
                        }
                        break;
                    }
            }
            return enterPage;
        }
        #endregion


        #region Funktion die bestimmt, welche nächste Assistentenseite für Prüfung 1 Rtc betreten wird.
        /// <summary>
        /// Procedure 1 for switching-output variants. It has no PIN page; the mode page picks the
        /// Max or Min switching-state path by the raw setting and always allows the failed-test
        /// page, so density monitoring can only fail here.
        /// </summary>
        [DtmFunction("Funktion die bestimmt, welche nächste Assistentenseite für Prüfung 1 betreten wird.")]
        private bool ProofAssistBranchActionMode1_Rtc(DtmMethodArgument arg)
        {
            bool enterPage = false;
            switch (arg.WizardData.Name)
            {
                case "ProofAssist_Mode":
                    {
                        // Max-Überfüllsicherung
                        if ("ProofAssist_Max_P1_Rtc_SwitchingStateUncovered" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection;
                        }
                        // Min-Trockenlaufschutz
                        if ("ProofAssist_Min_P1_Rtc_SwitchingStateCovered" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.DryRunProtection;
                        }
                        //Ablehnung der Prüfung
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = true; 
                        }
                        break;
                    }
                case "ProofAssist_Max_P1_Rtc_SwitchingStateUncovered":
                    {
                        if ("ProofAssist_Max_P1_Rtc_SwitchingStateCovered" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_SwitchingStateUncoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_SwitchingStateUncoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P1_Rtc_SwitchingStateCovered":
                    {
                        if ("ProofAssist_Max_P1_Rtc_SwitchingStateUncovered2" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_SwitchingStateCoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_SwitchingStateCoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                // The last step uses else-if; ValueToCheck equals at most one candidate, so this
                // behaves like the separate if blocks elsewhere.
                case "ProofAssist_Max_P1_Rtc_SwitchingStateUncovered2":
                    {
                        if ("ProofAssist_FinishInfo" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_SwitchingStateUncovered2Check").ValueInt == 1; // Ja
                        }
                        else if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_SwitchingStateUncovered2Check").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Min_P1_Rtc_SwitchingStateCovered":
                    {
                        if ("ProofAssist_Min_P1_Rtc_SwitchingStateUncovered" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_SwitchingStateCoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_SwitchingStateCoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Min_P1_Rtc_SwitchingStateUncovered":
                    {
                        if ("ProofAssist_Min_P1_Rtc_SwitchingStateCovered2" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_SwitchingStateUncoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_SwitchingStateUncoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Min_P1_Rtc_SwitchingStateCovered2":
                    {
                        if ("ProofAssist_FinishInfo" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_SwitchingStateCovered2Check").ValueInt == 1; // Ja
                        }
                        else if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_SwitchingStateCovered2Check").ValueInt == 1); // Nein
                        }
                        break;
                    }
            }
            return enterPage;
        }
        #endregion

        #region Funktion die bestimmt, welche nächste Assistentenseite für Prüfung 3 betreten wird.
        /// <summary>
        /// Procedure 3. On the mode page NAMUR devices can enter only the NAMUR Max path, others
        /// the Max or Min path, and the failed-test page is always allowed. Each path runs a sensor
        /// check, a CheckVegator page and a second sensor check, then ProofAssist_TesterDecision.
        /// </summary>
        [DtmFunction("Funktion die bestimmt, welche nächste Assistentenseite für Prüfung 3 betreten wird.")]
        private bool ProofAssistBranchActionMode3(DtmMethodArgument arg)
        {
            bool enterPage = false;
            switch (arg.WizardData.Name)
            {
                case "ProofAssist_Mode":
                    {
                        // For NAMUR with a non-overfill setting no path candidate is entered,
                        // consistent with GetProofTestAssistantDocumentationTopics returning no
                        // topics in that case.
                        if (IsElectronicsVariantNamur(arg))
                        {
                            if ("ProofAssist_Max_P3_Namur_CurrentValueUncovered" == arg.ValueToCheck)
                            {
                                enterPage = arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection;
                            }
                        }
                        else
                        {
                            // Max-Überfüllsicherung
                            if ("ProofAssist_Max_P3_CurrentValueUncovered" == arg.ValueToCheck)
                            {
                                enterPage = arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection;
                            }
                            // Min-Trockenlaufschutz
                            if ("ProofAssist_Min_P3_CurrentValueCovered" == arg.ValueToCheck)
                            {
                                enterPage = arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.DryRunProtection;
                            }
                        }
                        //Ablehnung der Prüfung
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = true;
                        }
                        break;
                    }
                    // Max-Überfüllsicherung
                case "ProofAssist_Max_P3_CurrentValueUncovered":
                    {
                        // The CheckVegator page is entered only after the uncovered check is
                        // answered 1; its own answer is ProofAssist_VegatorCheck.
                        if ("ProofAssist_Max_P3_CheckVegator" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_CurrentValueUncoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueUncoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P3_CheckVegator":
                    {
                        if ("ProofAssist_Max_P3_CurrentValueUncovered2" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_VegatorCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_VegatorCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P3_CurrentValueUncovered2":
                    {
                        // The final step leads to ProofAssist_TesterDecision, whose answer
                        // ProofAssist_Successful_Visible reads.
                        if ("ProofAssist_TesterDecision" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_CurrentValueUncovered2Check").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueUncovered2Check").ValueInt == 1); // Nein
                        }
                        break;
                    }
                    // Min-Trockenlaufschutz
                case "ProofAssist_Min_P3_CurrentValueCovered":
                    {
                        if ("ProofAssist_Min_P3_CheckVegator" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_CurrentValueCoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueCoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Min_P3_CheckVegator":
                    {
                        if ("ProofAssist_Min_P3_CurrentValueCovered2" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_VegatorCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_VegatorCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Min_P3_CurrentValueCovered2":
                    {
                        if ("ProofAssist_TesterDecision" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_CurrentValueCovered2Check").ValueInt == 1;
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueCovered2Check").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P3_Namur_CurrentValueUncovered":
                    {
                        if ("ProofAssist_Max_P3_Namur_CheckVegator" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_CurrentValueUncoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueUncoveredCheck").ValueInt == 1);  // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P3_Namur_CheckVegator":
                    {
                        if ("ProofAssist_Max_P3_Namur_CurrentValueUncovered2" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_VegatorCheck").ValueInt == 1; //Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_VegatorCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P3_Namur_CurrentValueUncovered2":
                    {
                        if ("ProofAssist_TesterDecision" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_CurrentValueUncovered2Check").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueUncovered2Check").ValueInt == 1); // Nein
                        }
                        break;
                    }

            }
            return enterPage;
        }
        #endregion


        #region Funktion die bestimmt, welche nächste Assistentenseite für Prüfung 2 Rtc betreten wird.
        /// <summary>
        /// Procedure 2 for switching-output variants. Unlike procedure 1 for these variants it
        /// offers the PIN page when locked, and the PIN page repeats the path choice.
        /// </summary>
        [DtmFunction("Funktion die bestimmt, welche nächste Assistentenseite für Prüfung 2 betreten wird.")]
        private bool ProofAssistBranchActionMode2_Rtc(DtmMethodArgument arg)
        {
            bool enterPage = false;
            switch (arg.WizardData.Name)
            {
                case "ProofAssist_Mode":
                    {
                        if ("ProofAssist_Pin" == arg.ValueToCheck)
                        {
                            enterPage = SilDeviceLocked(arg) || DeviceLockedForVerify(arg) || DeviceLockedNonSil(arg);   // Parameteränderung? -> neue Prüfung: NoProof
                        }
                        // Max-Überfüllsicherung
                        if ("ProofAssist_Max_P2_Rtc_SwitchingStateUncovered" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection;
                        }
                        // Min-Trockenlaufschutz
                        if ("ProofAssist_Min_P2_Rtc_SwitchingStateCovered" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.DryRunProtection;
                        }
                        //Ablehnung der Prüfung
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = true;
                        }
                        break;
                    }
                case "ProofAssist_Pin":
                    {
                        // Max-Überfüllsicherung
                        if ("ProofAssist_Max_P2_Rtc_SwitchingStateUncovered" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection;
                        }
                        // Min-Trockenlaufschutz
                        if ("ProofAssist_Min_P2_Rtc_SwitchingStateCovered" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.DryRunProtection;
                        }
                        //Ablehnung der Prüfung
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = true;
                        }
                        break;
                    }
                case "ProofAssist_Max_P2_Rtc_SwitchingStateUncovered":
                    {
                        if ("ProofAssist_Max_P2_Rtc_SwitchingValueCovered" == arg.ValueToCheck)
                        {
                            // The switching-value pages use the ProofAssist_…Checked variables,
                            // not the …Check ones of the state pages.
                            enterPage = arg.Variables.GetVariable("ProofAssist_SwitchingStateUncoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_SwitchingStateUncoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P2_Rtc_SwitchingValueCovered":
                    {
                        if ("ProofAssist_Max_P2_Rtc_SwitchingStateUncovered2" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_SwitchingValueCoveredChecked").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_SwitchingValueCoveredChecked").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P2_Rtc_SwitchingStateUncovered2":
                    {
                        if ("ProofAssist_FinishInfo" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_SwitchingStateUncovered2Check").ValueInt == 1; // Ja
                        }
                        else if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_SwitchingStateUncovered2Check").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Min_P2_Rtc_SwitchingStateCovered":
                    {
                        if ("ProofAssist_Min_P2_Rtc_SwitchingValueUncovered" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_SwitchingStateCoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_SwitchingStateCoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Min_P2_Rtc_SwitchingValueUncovered":
                    {
                        if ("ProofAssist_Min_P2_Rtc_SwitchingStateCovered2" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_SwitchingValueUncoveredChecked").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_SwitchingValueUncoveredChecked").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Min_P2_Rtc_SwitchingStateCovered2":
                    {
                        if ("ProofAssist_FinishInfo" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_SwitchingStateCovered2Check").ValueInt == 1; // Ja
                        }
                        else if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_SwitchingStateCovered2Check").ValueInt == 1); // Nein
                        }
                        break;
                    }
            }
            return enterPage;
        }
        #endregion


        #region Funktion die bestimmt, welche nächste Assistentenseite für Prüfung 2 betreten wird.
        /// <summary>
        /// Procedure 2 for current-output variants, laid out like procedure 1 but with output-value
        /// pages in place of the middle current-value checks and a different failed-test rule on
        /// the mode page.
        /// </summary>
        [DtmFunction("Funktion die bestimmt, welche nächste Assistentenseite für Prüfung 3 betreten wird.")]
        private bool ProofAssistBranchActionMode2(DtmMethodArgument arg)
        {
            bool enterPage = false;
            switch (arg.WizardData.Name)
            {
                case "ProofAssist_Mode":
                    {
                        bool isNamur = IsElectronicsVariantNamur(arg);
                        MinMaxSwitchMode currentMode = GetMinMaxSwitchMode(arg);
                        if ("ProofAssist_Pin" == arg.ValueToCheck)
                        {
                            enterPage = SilDeviceLocked(arg) || DeviceLockedForVerify(arg) || DeviceLockedNonSil(arg); // Parameteränderung? -> neue Prüfung: NoProof
                        }
                        // Max-Überfüllsicherung
                        if ("ProofAssist_Max_P2_FaultCurrentMax" == arg.ValueToCheck)
                        {
                            enterPage = !isNamur && (MinMaxSwitchMode.OverfillProtection == currentMode);
                        }
                        // Min-Trockenlaufschutz
                        if ("ProofAssist_Min_P2_FaultCurrentMax" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.DryRunProtection;
                        }

                        // The NAMUR Max path of procedure 2 starts with the covered output value.
                        if ("ProofAssist_Max_P2_Namur_OutputValueCovered" == arg.ValueToCheck)
                        {
                            enterPage = (isNamur && (MinMaxSwitchMode.OverfillProtection == currentMode));
                        }
                        // Here the failed-test page is entered from the mode page only when
                        // CoverageState_CoverageState is 1, whereas procedure 1 allows it
                        // unconditionally.
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("CoverageState_CoverageState").ValueInt == 1;
                        }
                        break;
                    }
                case "ProofAssist_Pin":
                    {
                        // Max-Überfüllsicherung
                        if ("ProofAssist_Max_P2_FaultCurrentMax" == arg.ValueToCheck)
                        {
                            enterPage = !IsElectronicsVariantNamur(arg) && (arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection);
                        }
                        if ("ProofAssist_Max_P2_Namur_OutputValueCovered" == arg.ValueToCheck)
                        {
                            enterPage = IsElectronicsVariantNamur(arg) && (arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.OverfillProtection);
                        }
                        // Min-Trockenlaufschutz
                        if ("ProofAssist_Min_P2_FaultCurrentMax" == arg.ValueToCheck)
                        {
                            enterPage = (arg.Variables.GetVariable("MinMaxSwitch_SwitchSetting").ValueInt == (int)MinMaxSwitchMode.DryRunProtection);
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = true;
                        }
                        break;
                    }
                case "ProofAssist_Max_P2_FaultCurrentMax":
                    {
                        if ("ProofAssist_Max_P2_FaultCurrentMin" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_FaultCurrentMaxCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_FaultCurrentMaxCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P2_FaultCurrentMin":
                    {
                        if ("ProofAssist_Max_P2_CurrentValueUncovered" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_FaultCurrentMinCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_FaultCurrentMinCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P2_CurrentValueUncovered":
                    {
                        if ("ProofAssist_Max_P2_OutputValueCovered" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_CurrentValueUncoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueUncoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                // The covered output value step reads ProofAssist_OutputCoveredCheck, which
                // ProofAssist_OutputCoveredCheck_Enabled gates by its simulation flag.
                case "ProofAssist_Max_P2_OutputValueCovered":
                    {
                        if ("ProofAssist_Max_P2_CurrentValueUncovered2" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_OutputCoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_OutputCoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P2_CurrentValueUncovered2":
                    {
                        if ("ProofAssist_FinishInfo" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_CurrentValueUncovered2Check").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueUncovered2Check").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Min_P2_FaultCurrentMax":
                    {
                        if ("ProofAssist_Min_P2_FaultCurrentMin" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_FaultCurrentMaxCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_FaultCurrentMaxCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Min_P2_FaultCurrentMin":
                    {
                        if ("ProofAssist_Min_P2_CurrentValueCovered" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_FaultCurrentMinCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_FaultCurrentMinCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Min_P2_CurrentValueCovered":
                    {
                        if ("ProofAssist_Min_P2_OutputValueUncovered" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_CurrentValueCoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueCoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Min_P2_OutputValueUncovered":
                    {
                        if ("ProofAssist_Min_P2_CurrentValueCovered2" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_OutputUncoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_OutputUncoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Min_P2_CurrentValueCovered2":
                    {
                        if ("ProofAssist_FinishInfo" == arg.ValueToCheck)
                        {
                            enterPage = (arg.Variables.GetVariable("ProofAssist_CurrentValueCovered2Check").ValueInt == 1); // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueCovered2Check").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P2_Namur_OutputValueCovered":
                    {
                        if ("ProofAssist_Max_P2_Namur_OutputValueUncovered" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_OutputCoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_OutputCoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P2_Namur_OutputValueUncovered":
                    {
                        if ("ProofAssist_Max_P2_Namur_CurrentValueUncovered2" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_OutputUncoveredCheck").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_OutputUncoveredCheck").ValueInt == 1); // Nein
                        }
                        break;
                    }
                case "ProofAssist_Max_P2_Namur_CurrentValueUncovered2":
                    {
                        if ("ProofAssist_FinishInfo" == arg.ValueToCheck)
                        {
                            enterPage = arg.Variables.GetVariable("ProofAssist_CurrentValueUncovered2Check").ValueInt == 1; // Ja
                        }
                        if ("ProofAssist_ProofTestFalse" == arg.ValueToCheck)
                        {
                            enterPage = !(arg.Variables.GetVariable("ProofAssist_CurrentValueUncovered2Check").ValueInt == 1); // Nein
                        }
                        break;
                    }
            }
            return enterPage;
        }
        #endregion


        #region Auswahlseite Prüfung 0 Teilfreigabe
        /// <summary>
        /// Next on the approval page needs a non-zero ProofAssist_ApprovalMode.
        /// </summary>
        [DtmFunction("Next-Button im Assistenten für die Seite 'Zulassungen des Geräts bestätigen' freigeben")]
        [UsedVariables("ProofAssist_ApprovalMode")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistApprovalMode(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_ApprovalMode").ValueInt != 0;
        }


        //P1 Start blinking full release on check of blinking finished
        [DtmFunction("Next-Button im Assistenten für die Seite 'Identifikation des verbundenen Sensors' freigeben")]
        [UsedVariables("ProofAssist_BlinkingCheck")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistDeviceIdentify(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_BlinkingCheck").ValueInt != 0;
        }

        [DtmFunction("Next-Button im Assistenten für die Seite 'Sichtprüfung' freigeben")]
        [UsedVariables("ProofAssist_VisualInspectionCheck")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistVisualInspection(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_VisualInspectionCheck").ValueInt != 0;
        }

        /// <summary>
        /// Next on the procedure page needs a non-zero ProofAssist_Mode, so mode 0, which
        /// ProofAssistBranchAction cannot route, cannot be left by Next.
        /// </summary>
        [DtmFunction("Next-Button im Assistenten für die Seite 'Prüfablauf' freigeben")]
        [UsedVariables("ProofAssist_Mode")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistTestType(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_Mode").ValueInt != 0;
        }
        #endregion
        #region Next-Button im Assistenten freigeben
        /// <summary>
        /// Both the answer and its simulation flag must be above 0; a negative value, which would
        /// pass the non-zero tests on other pages, blocks Next here.
        /// </summary>
        [DtmFunction("Next-Button im Assistenten freigeben")]
        [UsedVariables("ProofAssist_FaultCurrentMaxCheck,ProofAssist_FaultCurrentMaxSimulationChecked")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistFaultCurrentMax(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_FaultCurrentMaxCheck").ValueInt > 0 &&
                    arg.Variables.GetVariable("ProofAssist_FaultCurrentMaxSimulationChecked").ValueInt > 0;
        }

        [DtmFunction("Next-Button im Assistenten freigeben")]
        [UsedVariables("ProofAssist_FaultCurrentMinCheck,ProofAssist_FaultCurrentMinSimulationChecked")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistFaultCurrentMin(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_FaultCurrentMinCheck").ValueInt > 0 &&
                    arg.Variables.GetVariable("ProofAssist_FaultCurrentMinSimulationChecked").ValueInt > 0;
        }

        /// <summary>
        /// These Next predicates enable the button once the check variable is non-zero, so any
        /// recorded answer, not only 1, allows moving on; the branch functions then send values
        /// other than 1 to the failed-test page.
        /// </summary>
        [DtmFunction("Next-Button im Assistenten auf Seite 'ProofAssist_CheckVegator' freigeben")]
        [UsedVariables("ProofAssist_VegatorCheck")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistCheckVegator(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_VegatorCheck").ValueInt != 0;
        }

        [DtmFunction("Next-Button im Assistenten auf Seite 'ProofAssist_CurrentValueCovered' freigeben")]
        [UsedVariables("ProofAssist_CurrentValueCoveredCheck")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistCurrentValueCovered(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_CurrentValueCoveredCheck").ValueInt != 0;
        }

        [DtmFunction("Next-Button im Assistenten auf Seite 'ProofAssist_CurrentValueCovered' freigeben")]
        [UsedVariables("ProofAssist_CurrentValueCovered2Check")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistCurrentValueCovered2(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_CurrentValueCovered2Check").ValueInt != 0;
        }

        [DtmFunction("Next-Button im Assistenten auf Seite 'ProofAssist_CurrentValueUncovered' freigeben")]
        [UsedVariables("ProofAssist_CurrentValueUncoveredCheck")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistCurrentValueUncovered(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_CurrentValueUncoveredCheck").ValueInt != 0;
        }

        [DtmFunction("Next-Button im Assistenten auf Seite 'ProofAssist_CurrentValueUncovered' freigeben")]
        [UsedVariables("ProofAssist_CurrentValueUncovered2Check")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistCurrentValueUncovered2(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_CurrentValueUncovered2Check").ValueInt != 0;
        }

        [DtmFunction("Next-Button im Assistenten auf Seite 'ProofAssist_OutputValueUncovered' freigeben")]
        [UsedVariables("ProofAssist_OutputUncoveredCheck")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistOutputValueUncovered(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_OutputUncoveredCheck").ValueInt != 0;
        }

        [DtmFunction("Next-Button im Assistenten auf Seite 'ProofAssist_OutputValueCovered' freigeben")]
        [UsedVariables("ProofAssist_OutputCoveredCheck")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistOutputValueCovered(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_OutputCoveredCheck").ValueInt != 0;
        }

        [DtmFunction("Next-Button im Assistenten auf Seite 'ProofAssistSwitchingStateCovered' freigeben")]
        [UsedVariables("ProofAssist_SwitchingStateCoveredCheck")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistSwitchingStateCovered(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_SwitchingStateCoveredCheck").ValueInt != 0;
        }

        [DtmFunction("Next-Button im Assistenten auf Seite 'ProofAssistSwitchingStateUncovered' freigeben")]
        [UsedVariables("ProofAssist_SwitchingStateUncoveredCheck")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistSwitchingStateUncovered(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_SwitchingStateUncoveredCheck").ValueInt != 0;
        }

        [DtmFunction("Next-Button im Assistenten auf Seite 'ProofAssistSwitchingValueCovered' freigeben")]
        [UsedVariables("ProofAssist_SwitchingValueCoveredChecked")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistSwitchingValueCovered(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_SwitchingValueCoveredChecked").ValueInt != 0;
        }

        [DtmFunction("Next-Button im Assistenten auf Seite 'ProofAssistSwitchingValueUncovered' freigeben")]
        [UsedVariables("ProofAssist_SwitchingValueUncoveredChecked")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistSwitchingValueUncovered(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_SwitchingValueUncoveredChecked").ValueInt != 0;
        }

        [DtmFunction("Next-Button im Assistenten auf Seite zur Überprüfung der Sicherheitsfunktion mit dem Magneten freigeben")]
        [UsedVariables("ProofAssist_MagnetCheck")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistCheckMagnet(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_MagnetCheck").ValueInt != 0;
        }

        [DtmFunction("Tester hat die zusätzliche Möglichkeit die Wiederholungsprüfung zu bewerten ")]
        [UsedVariables("ProofAssist_TesterDecisionCheck")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistTesterDecision(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_TesterDecisionCheck").ValueInt != 0;
        }
        #endregion
        #region Gespeicherte Informationen für den Wiederholungstest auslesen
        /// <summary>
        /// Every call resets the wizard state through ProofAssistVariablesSetToDefault, whatever
        /// proofAssistData holds.
        /// </summary>
        [DtmFunction("Gespeicherte Informationen für den Wiederholungstest auslesen")]
        [UsedVariables("")]
        [UsedFunctions("ProofAssistVariablesSetToDefault")]
        public override void ProofAssistReadWorkInProgressData(DtmMethodArgument arg, string proofAssistData)
        {
            // Immer auf default setzen.
            this.ProofAssistVariablesSetToDefault(arg);
        }

        /// <summary>
        /// Keys "0" and "1" match the ProofAssist_SimulationActive values that
        /// ProofAssistSimulationStartVisible and ProofAssistSimulationStopVisible test.
        /// </summary>
        [DtmFunction("Anzeige der aktiven Simulation auf Seiten Simulation der Fehlerströme")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList ProofAssistSimulationActiveList(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList();

            list.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("AuthorA_sId_211001_075101"))); //inaktiv
            list.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("AuthorA_sId_211001_075017"))); //aktiv

            return list;
        }
        #endregion

        /// <summary>
        /// Fixed variable name for the parameter modification storage status, returned without
        /// reading it.
        /// </summary>
        [DtmFunction("Parametername für Status Parameteränderungsspeicher")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string ParamModifStorageStatus()
        {
            return "ParameterModificationStorageStatus1_CurrentParameterModificationId";
        }
        #region Wiederholungsprüfung reset

        /// <summary>
        /// Clears every check, flag and text the wizard pages use by assigning ValueInt and
        /// ValueStr directly. ProofAssist_Mode, ProofAssist_ApprovalMode,
        /// ProofAssist_SimulationActive and ProofAssist_WizzardPageName are not reset here and keep
        /// their values.
        /// </summary>
        private void ProofAssistVariablesSetToDefault(DtmMethodArgument arg)
        {
            arg.Variables.GetVariable("ProofAssist_BlinkingCheck").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_BlinkingStartedCheck").ValueInt = 0;
            // BlinkingValue is reset by plain assignment, not through SetOnlineValue as in
            // ProofAssistChangeBlinking.
            arg.Variables.GetVariable("ProofAssist_BlinkingValue").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_VisualInspectionCheck").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_Pin").ValueStr = "";
            arg.Variables.GetVariable("ProofAssist_CurrentValueCoveredCheck").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_CurrentValueUncovered2Check").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_CurrentValueUncoveredCheck").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_FaultCurrentMaxCheck").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_FaultCurrentMaxSimulationChecked").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_FaultCurrentMinCheck").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_FaultCurrentMinSimulationChecked").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_OutputCoveredCheck").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_OutputCoveredSimulationChecked").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_OutputUncoveredCheck").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_OutputUncoveredSimulationChecked").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_CurrentValueCovered2Check").ValueInt = 0;
            // The switching-state and switching-value answers are reset with the others, so both
            // procedures for switching-output variants also restart clean.
            arg.Variables.GetVariable("ProofAssist_SwitchingStateCoveredCheck").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_SwitchingStateUncoveredCheck").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_SwitchingStateCovered2Check").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_SwitchingStateUncovered2Check").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_SwitchingValueCoveredChecked").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_SwitchingValueUncoveredChecked").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_VegatorCheck").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_MagnetCheck").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_TesterDecisionCheck").ValueInt = 0;
            arg.Variables.GetVariable("ProofAssist_Note").ValueStr = "";
            arg.Variables.GetVariable("ProofAssist_Remarks").ValueStr = "";
        }

        #endregion Reset

        #endregion Wiederholungsprüfung
    }
}
