/*
 * Wizard callbacks for a device's trend memory, for HART burst-message page branching, for a SIL
 * verify-and-lock wizard and for analog-output range flags. The trend wizard works on local
 * Device* variables: the pre-page callback copies device parameters into them, the user edits
 * them, the post-page callbacks write them back with SetOfflineValue, and the summary and info
 * callbacks render the result as summary rows or an XML string. Device parameter names are mostly
 * looked up through GetParNameTrend* methods on the P3Functions instance returned by
 * GetFunctionsByNamespace for the context's function namespace. Recorded values are a bitmask
 * built from TrendRecordedValuesList, whose item order must match the 1-based
 * DeviceTrendRecordedValueN flags in every method that reads or writes them. Branch callbacks
 * return whether a given candidate page may be entered.
 */
using System;
using System.Collections;
using System.Xml;
using Newtonsoft.Json;

using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using static ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables;
using ZALVAREN.EddDtmSuite.Runtime.VariableData;


namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Class to handle dtm functions.
    /// The class implements the class interface for all dtm functions.
    /// </summary>
    public partial class P3Functions : DtmMethodsBase
    {

        //Assistenten------------------------------------------------------------------------

        #region HART B P3 - Assistant - Trend (Messwertspeicher)

        [DtmFunction("Beim Öffnen des Assistenten für Messwertspeicher (Gerät) lokale Parameter setzen")]
        [UsedVariables("DeviceTrendSampleTimeCheck,DeviceTrendConditionBasedCheck,DeviceTrendConditionDifferenceCheck," +
                        "DeviceTrendConditionBasedValue,DeviceTrendConditionDifferenceValue,DeviceTrendSampleTimeValue," +
                        "DeviceTrendConditionStartCheck,DeviceTrendConditionStartCondition,DeviceTrendConditionStartValue," +
                        "DeviceTrendConditionStopCheck,DeviceTrendConditionStopCondition,DeviceTrendConditionStopValue" )]
        [UsedFunctions("TrendRecordedValuesList,GetParNameTrendRecordedValues,GetParNameTrendRecordMode")]
        public bool PrePageDeviceTrendRecordedValues(DtmMethodArgument arg)
        {
            /*  Aufzeichnung der Messwerte
            1, bei closed wir alles ausgewählt			
            */
            P3Functions customFunctionsP3 = (P3Functions)GetFunctionsByNamespace(arg.Context.FunctionNameSpace);
            //Wert in check setzen
            SelectionList trendSelectList = customFunctionsP3.TrendRecordedValuesList(arg);
            // The device parameter holds the recorded values as a bitmask; each list item
            // contributes the bits of its NumValue.
            int rc = arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendRecordedValues()).ValueInt;
            // Starts at -1 because it is incremented before use, so the first item gets index 0
            // and flag DeviceTrendRecordedValue1.
            int i = -1;
            foreach (SelctionListItem item in trendSelectList.Items)
            {
                i++;
                // An item counts as selected when any of its bits is set in the mask, e.g.
                // NumValue 4 with mask 6 gives 4 & 6 = 4, so its flag is set; an item with
                // NumValue 0 never matches.
                if ((item.NumValue & rc) != 0)
                {
                    // Only matching items are written here, so flags of unmatched items keep
                    // whatever value they already hold.
                    arg.Variables.GetVariable(string.Format("DeviceTrendRecordedValue{0}", i + 1)).ValueInt = 1;
                }
            } 

            // Maps the stored record mode onto the three checkboxes of the conditions page; the
            // reverse mapping is in PostPageDeviceTrendConditionValues.
            switch (arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendRecordMode()).ValueInt)
            {
                case (int)DtmMethods.trendRecordMode.sampleTime:
                    arg.Variables.GetVariable("DeviceTrendSampleTimeCheck").ValueInt = 1;
                    arg.Variables.GetVariable("DeviceTrendConditionBasedCheck").ValueInt = 0;
                    arg.Variables.GetVariable("DeviceTrendConditionDifferenceCheck").ValueInt = 0;
                    break;

                case (int)DtmMethods.trendRecordMode.conditionBased:
                    // in closed muß diesen Checkbox 0 triggered, 
                    arg.Variables.GetVariable("DeviceTrendSampleTimeCheck").ValueInt = 0;
                    // Condition-based mode sets both the condition and the difference check, which
                    // is exactly the pair PostPageDeviceTrendConditionValues needs to derive
                    // conditionBased again.
                    arg.Variables.GetVariable("DeviceTrendConditionBasedCheck").ValueInt = 1;
                    arg.Variables.GetVariable("DeviceTrendConditionDifferenceCheck").ValueInt = 1;
                    break;

                case (int)DtmMethods.trendRecordMode.both:
                    arg.Variables.GetVariable("DeviceTrendSampleTimeCheck").ValueInt = 1;
                    arg.Variables.GetVariable("DeviceTrendConditionBasedCheck").ValueInt = 1;
                    arg.Variables.GetVariable("DeviceTrendConditionDifferenceCheck").ValueInt = 1;
                    break;
                // Any unknown mode value is shown as sample-time only, the same as sampleTime.
                default:
                    arg.Variables.GetVariable("DeviceTrendSampleTimeCheck").ValueInt = 1;
                    arg.Variables.GetVariable("DeviceTrendConditionBasedCheck").ValueInt = 0;
                    arg.Variables.GetVariable("DeviceTrendConditionDifferenceCheck").ValueInt = 0;
                    break;
            }

            // DEV_TrendTriggeredValue
            arg.Variables.GetVariable("DeviceTrendConditionBasedValue").ValueInt =
                arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendTriggeredValue()).ValueInt;

            // DEV_TrendValueDifference
            arg.Variables.GetVariable("DeviceTrendConditionDifferenceValue").ValueDbl =
                arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendValueDifference()).ValueDbl;

            //DEV_TrendSampleTimeMs
            arg.Variables.GetVariable("DeviceTrendSampleTimeValue").ValueInt =
                arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendSampleTimeMs()).ValueInt;

            // DEV_TrendStartTrigger
            arg.Variables.GetVariable("DeviceTrendConditionStartCheck").ValueInt =
                arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendStartTrigger()).ValueInt;

            // DEV_TrendStartTriggerCondition
            arg.Variables.GetVariable("DeviceTrendConditionStartCondition").ValueInt =
                arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendStartTriggerCondition()).ValueInt;

            // DEV_TrendStartTriggerValue
            arg.Variables.GetVariable("DeviceTrendConditionStartValue").ValueDbl =
                arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendStartTriggerValue()).ValueDbl;

            // DEV_TrendStopTrigger
            arg.Variables.GetVariable("DeviceTrendConditionStopCheck").ValueInt =
                arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendStopTrigger()).ValueInt;

            // DEV_TrendStopTriggerCondition
            arg.Variables.GetVariable("DeviceTrendConditionStopCondition").ValueInt =
                arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendStopTriggerCondition()).ValueInt;

            // DEV_TrenStopTriggerndValue
            arg.Variables.GetVariable("DeviceTrendConditionStopValue").ValueDbl =
                arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendStopTriggerValue()).ValueDbl;

            // DEV_TrendStopMemoryFull
            arg.Variables.GetVariable("DeviceTrendMemoryCheck").ValueInt =
                arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendStopMemoryFull()).ValueInt;


            return true;
        }

        /// <summary>
        /// Writes the recorded-values page back: rebuilds the bitmask from the
        /// DeviceTrendRecordedValueN flags, normalises the trigger value to an entry of
        /// TrendTriggeredValueList, stores both as offline device values and recomputes
        /// TrendTriggerUnit.
        /// </summary>
        [DtmFunction("Beim Schließen des Assistenten für Messwertspeicher (Gerät) Änderungen in  Gerätparameter übernehmen")]
        [UsedVariables("DeviceTrendConditionBasedValue,TrendTriggerUnit")]
        [UsedFunctions("TrendRecordedValuesList,GetParNameTrendRecordedValues,GetParNameTrendTriggeredValue,TrendTriggerUnitCode")]
        public bool PostPageDeviceTrendRecordedValues(DtmMethodArgument arg)
        {
            P3Functions customFunctionsP3 = (P3Functions)GetFunctionsByNamespace(arg.Context.FunctionNameSpace);
            // Uses the same list, and so the same item order, as PrePageDeviceTrendRecordedValues.
            SelectionList trendSelectList = customFunctionsP3.TrendRecordedValuesList(arg);
            // Starts at 0 and is incremented first, so flags are read 1-based in list order,
            // matching the i + 1 used when the page was opened.
            int i = 0;
            int rcv = 0;
            foreach (SelctionListItem item in trendSelectList.Items)
            {
                i++;
                if (arg.Variables.GetVariable(string.Format("DeviceTrendRecordedValue{0}", i)).ValueInt != 0)
                {
                    // Example: flags 1 and 3 set for items with NumValue 1 and 4 give rcv = 1 | 4
                    // = 5; with no flag set the stored mask is 0.
                    rcv |= item.NumValue;
                }
            }
            //DEV_TrendRecordedValue
            arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendRecordedValues()).SetOfflineValue(rcv);

            // correct variable Value, value exist maybe twice in list
            // get a unique item of the trendtrigger variable

            trendSelectList = customFunctionsP3.TrendTriggeredValueList(arg);
            // -1 marks that no list entry matched.
            rcv = -1;
            foreach (SelctionListItem item in trendSelectList.Items)
            {
                // Any match copies the same number, so entries that appear twice in the list give
                // the same result.
                if (arg.Variables.GetVariable("DeviceTrendConditionBasedValue").ValueInt == item.NumValue)
                { rcv = item.NumValue; }
            }
            // A value not in the list falls back to the first list entry, which requires the list
            // to hold at least one item.
            if (rcv == -1)
            {
                rcv = trendSelectList.Items[0].NumValue;
            }

            //DEV_TrendTriggeredValue
            arg.Variables.GetVariable("DeviceTrendConditionBasedValue").SetOfflineValue(rcv);
            // The device parameter is set from the local variable only after it was normalised
            // above, so both end up holding the same value.
            arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendTriggeredValue()).SetOfflineValue(arg.Variables.GetVariable("DeviceTrendConditionBasedValue").ValueInt);
            // Unit Code 
            // Einheiten der Messgröße zur Trendmeldung ändern 
            // DEV_TrendTriggeredValue
            arg.Variables.GetVariable("TrendTriggerUnit").ValueInt = customFunctionsP3.TrendTriggerUnitCode(arg);
            return true;
        }

        /// <summary>
        /// Writes the conditions page back: derives the record mode from the three checkboxes,
        /// copies sample time, trigger value and difference, copies start and stop trigger settings
        /// only when condition-based recording is checked, then stores the memory-full flag and
        /// recomputes TrendTriggerUnit.
        /// </summary>
        [DtmFunction("Beim Schließen des Assistenten für Messwertspeicher (Gerät) Änderungen in  Gerätparameter übernehmen")]
        [UsedVariables("DeviceTrendConditionBasedCheck,DeviceTrendConditionDifferenceCheck,DeviceTrendSampleTimeCheck,DeviceTrendSampleTimeValue" +
                        "DeviceTrendConditionBasedValue,DeviceTrendConditionDifferenceValue,DeviceTrendConditionStartCondition,DeviceTrendConditionStartValue," +
                        "DeviceTrendConditionStopCheck,DeviceTrendConditionStopCondition,DeviceTrendConditionStopValue,DeviceTrendMemoryCheck")]
        [UsedFunctions("GetParNameTrendRecordMode,GetParNameTrendSampleTimeMs,GetParNameTrendTriggeredValue," + 
                        "GetParNameTrendValueDifference,GetParNameTrendStartTrigger,GetParNameTrendStartTriggerCondition," +
                        "GetParNameTrendStartTriggerValue,GetParNameTrendStopTrigger,GetParNameTrendStopTriggerCondition," +
                        "GetParNameTrendStopTriggerValue,GetParNameTrendStopMemoryFull")]
        public bool PostPageDeviceTrendConditionValues(DtmMethodArgument arg)
        {
            P3Functions customFunctionsP3 = (P3Functions)GetFunctionsByNamespace(arg.Context.FunctionNameSpace);

            //DEV_TrendRecordMode
            int rcv = 0;
            // Condition-based mode needs both the condition and the difference check to be exactly
            // 1; any other combination leaves rcv at 0 unless the sample-time check sets a mode
            // below.
            if (arg.Variables.GetVariable("DeviceTrendConditionBasedCheck").ValueInt == 1 &&
                arg.Variables.GetVariable("DeviceTrendConditionDifferenceCheck").ValueInt == 1)
            {
                rcv = (int)DtmMethods.trendRecordMode.conditionBased;
            }

            // Worked cases: sample 1, condition 1, difference 1 gives both; sample 1 with either
            // condition check 0 gives sampleTime; sample 0, condition 1, difference 1 gives
            // conditionBased; sample 0 with either condition check 0 stores 0.
            if (arg.Variables.GetVariable("DeviceTrendSampleTimeCheck").ValueInt != 0)
            {
                if (rcv == (int)DtmMethods.trendRecordMode.conditionBased)
                {
                    rcv = (int)DtmMethods.trendRecordMode.both;
                }
                else
                {
                    rcv = (int)DtmMethods.trendRecordMode.sampleTime;
                }
            }
            // The derived mode is stored before the value parameters, and 0 is stored when neither
            // mode applies.
            arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendRecordMode()).SetOfflineValue(rcv);

            //DEV_TrendSampleTimeMs
            arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendSampleTimeMs()).SetOfflineValue(arg.Variables.GetVariable("DeviceTrendSampleTimeValue").ValueInt);
            //DEV_TrendTriggeredValue
            arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendTriggeredValue()).SetOfflineValue(arg.Variables.GetVariable("DeviceTrendConditionBasedValue").ValueInt);
            //DEV_TrendValueDifference
            arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendValueDifference()).SetOfflineValue(arg.Variables.GetVariable("DeviceTrendConditionDifferenceValue").ValueDbl);

            // Start and stop trigger details are written only with condition-based recording
            // checked; otherwise just the two trigger switches are set to 0, and their condition
            // and value parameters keep their previous device values.
            if (arg.Variables.GetVariable("DeviceTrendConditionBasedCheck").ValueInt != 0)
            {
                //DEV_TrendStartTrigger
                arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendStartTrigger()).SetOfflineValue(arg.Variables.GetVariable("DeviceTrendConditionStartCheck").ValueInt);
                //DEV_TrendStartTriggerCondition
                arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendStartTriggerCondition()).SetOfflineValue(arg.Variables.GetVariable("DeviceTrendConditionStartCondition").ValueInt);
                //DEV_TrendStartTriggerValue
                arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendStartTriggerValue()).SetOfflineValue(arg.Variables.GetVariable("DeviceTrendConditionStartValue").ValueDbl);
                //DEV_TrendStopTrigger
                arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendStopTrigger()).SetOfflineValue(arg.Variables.GetVariable("DeviceTrendConditionStopCheck").ValueInt);
                //DEV_TrendStopTriggerCondition
                arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendStopTriggerCondition()).SetOfflineValue(arg.Variables.GetVariable("DeviceTrendConditionStopCondition").ValueInt);
                //DEV_TrenStopTriggerndValue
                arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendStopTriggerValue()).SetOfflineValue(arg.Variables.GetVariable("DeviceTrendConditionStopValue").ValueDbl);
            }
            else {
                arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendStartTrigger()).SetOfflineValue(0);
                arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendStopTrigger()).SetOfflineValue(0);
            }
            //DEV_TrendStopMemoryFull
            arg.Variables.GetVariable(customFunctionsP3.GetParNameTrendStopMemoryFull()).SetOfflineValue(arg.Variables.GetVariable("DeviceTrendMemoryCheck").ValueInt);
            // Unit Code 
            // Einheiten der Messgröße zur Trendmeldung ändern 
            // DEV_TrendTriggeredValue
            arg.Variables.GetVariable("TrendTriggerUnit").ValueInt = customFunctionsP3.TrendTriggerUnitCode(arg);


            return true;
        }

        /// <summary>
        /// Runs after the trigger value is edited and recomputes TrendTriggerUnit, so the unit used
        /// by the summary and by GetDeviceTrendInfo follows the new selection.
        /// </summary>
        [DtmFunction("Beim ändern des Messwertes muss die Einheit neu ermittelt werden")]
        [UsedVariables("TrendTriggerUnit")]
        [UsedFunctions("TrendTriggerUnitCode")]
        public void PostEditDeviceTrendConditionBasedValue(DtmMethodArgument arg)
        {
            P3Functions customFunctionsP3 = (P3Functions)GetFunctionsByNamespace(arg.Context.FunctionNameSpace);
            arg.Variables.GetVariable("TrendTriggerUnit").ValueInt = customFunctionsP3.TrendTriggerUnitCode(arg);
        }

        /// <summary>
        /// Builds the summary rows of the trend wizard as label and value pairs: recorded values, a
        /// header, then sample time, condition value, difference, start trigger, stop trigger and
        /// memory-full, each showing dictionary entry 2245 when its checkbox is off.
        /// </summary>
        [DtmFunction("Einträge für die Zusammenfassung des Messwertspeicher (Gerät)")]
        [UsedVariables("DeviceTrendConditionBasedCheck,DeviceTrendConditionDifferenceCheck,DeviceTrendConditionBasedValue," +
            "DeviceTrendSampleTimeCheck,DeviceTrendSampleTimeValue,DeviceTrendConditionDifferenceValue," +
            "DeviceTrendConditionStartCheck,DeviceTrendConditionStartValue,"+
            "+DeviceTrendConditionStopCheck,DeviceTrendConditionStopCondition,DeviceTrendConditionStopValue,DeviceTrendMemoryCheck")]
        [UsedFunctions("GetParNameTrendRecordedValues,GetTrendRecordedValuesNames")]
        public AssistantSummaryItem[] WizzardSummaryDeviceTrendAssist(DtmMethodArgument arg)
        {
            // sLeader indents the rows under the header row; sCrLf appended to a value puts a line
            // break after that row to group the output.
            string sLeader = "    ";
            string sCrLf = "\n";
            ArrayList ItemList = new ArrayList();
            AssistantSummaryItem newSummaryItem = new AssistantSummaryItem();
            newSummaryItem = new AssistantSummaryItem();
            newSummaryItem.ItemType = AssistantSummaryItem.SummaryType.Value;
            // The first row carries only a line break as label and no value, giving a leading
            // empty line.
            newSummaryItem.Label = sCrLf;
            ItemList.Add(newSummaryItem);
            newSummaryItem = new AssistantSummaryItem();
            newSummaryItem.ItemType = AssistantSummaryItem.SummaryType.Value;
            // The label is the parameter's LabelId looked up in the dictionary; this row calls
            // GetParNameTrendRecordedValues on this instance rather than on the namespace-resolved
            // instance used by the other trend callbacks.
            Parameter par = arg.ParameterList.Items.GetItemByName(GetParNameTrendRecordedValues());
            newSummaryItem.Label = arg.Dictionary.Text((string)par.GetPropertyValue("LabelId", "", "", arg));
            int rcv = arg.Variables.GetVariable(GetParNameTrendRecordedValues()).ValueInt;
            // GetTrendRecordedValuesNames converts the stored bitmask into display text for the
            // selected measured values.
            newSummaryItem.Value = GetTrendRecordedValuesNames(rcv,false, arg) + sCrLf;
            ItemList.Add(newSummaryItem);
            newSummaryItem = new AssistantSummaryItem();
            newSummaryItem.ItemType = AssistantSummaryItem.SummaryType.Value;
            // A header row with a label only; the indented rows that follow belong to it.
            newSummaryItem.Label = arg.Dictionary.Text("editor_sId_1");
            ItemList.Add(newSummaryItem);
            newSummaryItem = new AssistantSummaryItem();
            newSummaryItem.ItemType = AssistantSummaryItem.SummaryType.Value;
            par = arg.ParameterList.Items.GetItemByName("DeviceTrendSampleTimeCheck");
            newSummaryItem.Label = sLeader + arg.Dictionary.Text((string)par.GetPropertyValue("LabelId", "", "", arg));
            // The sample time is formatted only when its checkbox is set; otherwise the row shows
            // the not-set text.
            if (arg.Variables.GetVariable("DeviceTrendSampleTimeCheck").ValueInt != 0)
            {
                newSummaryItem.Value = DocumentationUtil.FormattedVariableValue("DeviceTrendSampleTimeValue", arg);
            }
            else
            {
                newSummaryItem.Value = arg.Dictionary.Text("2245");// "nicht eingestellt"
            }
            ItemList.Add(newSummaryItem);
            //DEV_TrendConditionBasedValue
            newSummaryItem = new AssistantSummaryItem();
            newSummaryItem.ItemType = AssistantSummaryItem.SummaryType.Value;
            par = arg.ParameterList.Items.GetItemByName("DeviceTrendConditionBasedCheck");
            newSummaryItem.Label = sLeader + arg.Dictionary.Text((string)par.GetPropertyValue("LabelId", "", "", arg));
            if (arg.Variables.GetVariable("DeviceTrendConditionBasedCheck").ValueInt != 0)
            {
                newSummaryItem.Value = DocumentationUtil.FormattedVariableValue("DeviceTrendConditionBasedValue", arg);
            }
            else {
                newSummaryItem.Value = arg.Dictionary.Text("2245");// "nicht eingestellt"
            }
            ItemList.Add(newSummaryItem);

            // The unit is resolved once from TrendTriggerUnit through the unit table selected by
            // the device type data, and is appended to the difference, start and stop rows.
            UnitList unitdataList = new UnitList(arg.Context.TypeData.UnitTableSelection);
            string unitString = unitdataList.Unit(arg.Variables.GetVariable("TrendTriggerUnit").ValueInt);

            //DEV_TrendConditionDifferenceValue
            newSummaryItem = new AssistantSummaryItem();
            newSummaryItem.ItemType = AssistantSummaryItem.SummaryType.Value;
            par = arg.ParameterList.Items.GetItemByName("DeviceTrendConditionDifferenceCheck");
            newSummaryItem.Label = sLeader + arg.Dictionary.Text((string)par.GetPropertyValue("LabelId", "", "", arg));
            // The difference shows as set only when condition-based recording is also checked,
            // since the write-back stores start and stop details only in that case.
            if (arg.Variables.GetVariable("DeviceTrendConditionDifferenceCheck").ValueInt != 0 && arg.Variables.GetVariable("DeviceTrendConditionBasedCheck").ValueInt != 0)
            {
                newSummaryItem.Value = DocumentationUtil.FormattedVariableValue("DeviceTrendConditionDifferenceValue", arg) +" "+ unitString + sCrLf;
            }
            else
            {
                newSummaryItem.Value = arg.Dictionary.Text("2245") + sCrLf;// "nicht eingestellt"
            }
            ItemList.Add(newSummaryItem);

            //DEV_TrendConditionStartCheck
            newSummaryItem = new AssistantSummaryItem();
            newSummaryItem.ItemType = AssistantSummaryItem.SummaryType.Value;
            par = arg.ParameterList.Items.GetItemByName("DeviceTrendConditionStartCheck");
            newSummaryItem.Label = arg.Dictionary.Text((string)par.GetPropertyValue("LabelId", "", "", arg));
            // A start row reads as trigger value, start condition, start value and unit joined by
            // spaces, and appears only with condition-based recording checked; unlike the rows
            // above, it is not indented with sLeader.
            if (arg.Variables.GetVariable("DeviceTrendConditionStartCheck").ValueInt != 0 && arg.Variables.GetVariable("DeviceTrendConditionBasedCheck").ValueInt != 0)
            {
                newSummaryItem.Value = DocumentationUtil.FormattedVariableValue("DeviceTrendConditionBasedValue", arg) + " " +
                                       DocumentationUtil.FormattedVariableValue("DeviceTrendConditionStartCondition", arg) + " " +
                                       DocumentationUtil.FormattedVariableValue("DeviceTrendConditionStartValue", arg) + " " +
                                        unitString;
            }
            else
            {
                newSummaryItem.Value = arg.Dictionary.Text("2245");// "nicht eingestellt"
            }
            ItemList.Add(newSummaryItem);

            //DEV_TrendConditionStopCheck
            newSummaryItem = new AssistantSummaryItem();
            newSummaryItem.ItemType = AssistantSummaryItem.SummaryType.Value;
            par = arg.ParameterList.Items.GetItemByName("DeviceTrendConditionStopCheck");
            newSummaryItem.Label = arg.Dictionary.Text((string)par.GetPropertyValue("LabelId", "", "", arg));
            // The stop row follows the same pattern as the start row and ends with a line break to
            // close the trigger group.
            if (arg.Variables.GetVariable("DeviceTrendConditionStopCheck").ValueInt != 0 && arg.Variables.GetVariable("DeviceTrendConditionBasedCheck").ValueInt != 0)
            {
                newSummaryItem.Value = DocumentationUtil.FormattedVariableValue("DeviceTrendConditionBasedValue", arg) + " " +
                                       DocumentationUtil.FormattedVariableValue("DeviceTrendConditionStopCondition", arg) + " " +
                                       DocumentationUtil.FormattedVariableValue("DeviceTrendConditionStopValue", arg) + " " + 
                                       unitString + sCrLf;
            }
            else
            {
                newSummaryItem.Value = arg.Dictionary.Text("2245")+ sCrLf;// "nicht eingestellt"
            }
            ItemList.Add(newSummaryItem);
            // DEV_TrendStopMemoryFull
            newSummaryItem = new AssistantSummaryItem();
            newSummaryItem.ItemType = AssistantSummaryItem.SummaryType.Value;
            par = arg.ParameterList.Items.GetItemByName("DeviceTrendMemoryCheck");
            newSummaryItem.Label = arg.Dictionary.Text((string)par.GetPropertyValue("LabelId", "", "", arg));
            // Memory-full is shown regardless of the condition checks, as dictionary entry 5253
            // when set.
            if (arg.Variables.GetVariable("DeviceTrendMemoryCheck").ValueInt != 0)
            {
                newSummaryItem.Value = arg.Dictionary.Text("5253");
            }
            else
            {
                newSummaryItem.Value = arg.Dictionary.Text("2245");// "nicht eingestellt"
            }
            ItemList.Add(newSummaryItem);
            // ArrayList.CopyTo fills the typed array in insertion order, which is the display
            // order of the rows.
            AssistantSummaryItem[] items = new AssistantSummaryItem[ItemList.Count];
            ItemList.CopyTo(items);
            return items;
        }

        /// <summary>
        /// Serialises the trend device parameters into an XML string of the shape TBAction, then
        /// TB_000 with enabled="1", holding a STATUS child and a Download child whose attributes
        /// are the parameter names with their string values.
        /// </summary>
        [DtmFunction("Daten für die Zusammenfassung des Messwertspeicher (Gerät)")]
        [UsedVariables("")]
        [UsedFunctions( "GetParNameTrendSampleTimeMs,GetParNameTrendValueDifference,GetParNameTrendRecordMode," +
                         "GetParNameTrendStopMemoryFull,GetParNameTrendRecordedValues,GetParNameTrendTriggeredValue," +
                         "GetParNameTrendStartTrigger,GetParNameTrendStopTrigger,GetParNameTrendStartTriggerCondition,GetParNameTrendStopTriggerCondition," +
                         "GetParNameTrendStartTriggerValue,GetParNameTrendStopTriggerValue")]
        public string GetDeviceTrendInfo(DtmMethodArgument arg)
        {
            // collTag plus index formatted with two digits gives the element name TB_000 for index
            // 0.
            string collTag = "TB_0";
            int index = 0;

            System.Xml.XmlDocument collPageDocument;
            collPageDocument = new System.Xml.XmlDocument();
            collPageDocument.LoadXml("<TBAction/>");
            XmlElement collElement;
            collElement = collPageDocument.CreateElement(collTag + index.ToString("00"));
            collElement.SetAttribute("enabled", "1");
            collPageDocument.DocumentElement.AppendChild(collElement);

            // The XPath is fixed to TB_000, so it finds the element just appended only while index
            // stays 0.
            XmlElement IDElement = (XmlElement)collPageDocument.SelectSingleNode("TBAction/TB_000");

            collElement = collPageDocument.CreateElement("STATUS");
            collElement.SetAttribute("enabled", "1");
            collElement.SetAttribute("valueStr", "1");
            collElement.SetAttribute("valueStrFm", "");
            collElement.SetAttribute("status", "");
            IDElement.AppendChild(collElement);

            collElement = collPageDocument.CreateElement("Download");

            P3Functions customFunctionsP3 = (P3Functions)GetFunctionsByNamespace(arg.Context.FunctionNameSpace);

            //DEV_TrendSampleTimeMs
            string Varname = customFunctionsP3.GetParNameTrendSampleTimeMs();// "DEV_TrendSampleTimeMs";
            // Each attribute is named after the device parameter and holds its ValueStr, so
            // renaming a parameter changes the attribute that readers of this XML must look for.
            collElement.SetAttribute(Varname, arg.Variables.GetVariable(Varname).ValueStr);

            //DEV_TrendValueDifference
            Varname = customFunctionsP3.GetParNameTrendValueDifference();// "DEV_TrendValueDifference";
            collElement.SetAttribute(Varname, arg.Variables.GetVariable(Varname).ValueStr);

            //DEV_TrendRecordMode
            Varname = customFunctionsP3.GetParNameTrendRecordMode();// "DEV_TrendRecordMode";
            collElement.SetAttribute(Varname, arg.Variables.GetVariable(Varname).ValueStr);

            //DEV_TrendStopMemoryFull
            Varname = customFunctionsP3.GetParNameTrendStopMemoryFull();// "DEV_TrendStopMemoryFull";
            collElement.SetAttribute(Varname, arg.Variables.GetVariable(Varname).ValueStr);

            //DEV_TrendRecordedValue
            Varname = customFunctionsP3.GetParNameTrendRecordedValues();// "DEV_TrendRecordedValue";
            collElement.SetAttribute(Varname, arg.Variables.GetVariable(Varname).ValueStr);

            //DEV_TrendTriggeredValue
            Varname = customFunctionsP3.GetParNameTrendTriggeredValue();// "DEV_TrendTriggeredValue";
            collElement.SetAttribute(Varname, arg.Variables.GetVariable(Varname).ValueStr);

            //DEV_TrendStartTrigger
            Varname = customFunctionsP3.GetParNameTrendStartTrigger();// "DEV_TrendStartTrigger";
            collElement.SetAttribute(Varname, arg.Variables.GetVariable(Varname).ValueStr);

            //DEV_TrendStopTrigger
            Varname = customFunctionsP3.GetParNameTrendStopTrigger();// "DEV_TrendStopTrigger";
            collElement.SetAttribute(Varname, arg.Variables.GetVariable(Varname).ValueStr);

            //DEV_TrendStartTriggerCondition
            Varname = customFunctionsP3.GetParNameTrendStartTriggerCondition();// "DEV_TrendStartTriggerCondition";
            collElement.SetAttribute(Varname, arg.Variables.GetVariable(Varname).ValueStr);

            //DEV_TrendStopTriggerCondition
            Varname = customFunctionsP3.GetParNameTrendStopTriggerCondition();// "DEV_TrendStopTriggerCondition";
            collElement.SetAttribute(Varname, arg.Variables.GetVariable(Varname).ValueStr);

            //DEV_TrendStartTriggerValue
            Varname = customFunctionsP3.GetParNameTrendStartTriggerValue();// "DEV_TrendStartTriggerValue";
            collElement.SetAttribute(Varname, arg.Variables.GetVariable(Varname).ValueStr);

            //DEV_TrenStopTriggerValue
            Varname = customFunctionsP3.GetParNameTrendStopTriggerValue();// "DEV_TrenStopTriggerValue";
            collElement.SetAttribute(Varname, arg.Variables.GetVariable(Varname).ValueStr);

            // TrendTriggerUnit is a local variable, not a device parameter; it is added so the
            // unit code travels with the parameters.
            Varname = "TrendTriggerUnit";
            collElement.SetAttribute(Varname, arg.Variables.GetVariable(Varname).ValueStr);

            // Download is appended last, after all its attributes are set, as the second child of
            // TB_000 after STATUS.
            IDElement.AppendChild(collElement);
            // OuterXml returns the whole document as one string; it carries no XML declaration
            // because LoadXml was given none.
            return collPageDocument.OuterXml;
        }
        #endregion // HART B P3 - Assistant - Trend

        //Hart-Burst

        #region HARTBurst
        [DtmFunction("Next-Button im Assistenten der Einstellungen für den Messwertspeicher freigeben")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_DeviceTrendRecordedValues(DtmMethodArgument arg)
        {
            //Prüfen, ob min einer der Messwerte ausgewählt ist
            for (int i = 1; i <= 14; i++)
            {
                // Checks the fixed range of flags 1 to 14 and enables Next at the first set flag,
                // so at least one measured value must be chosen; flags beyond 14 are not checked.
                if (arg.Variables.GetVariable(string.Format("DeviceTrendRecordedValue{0}", i)).ValueInt != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Enables Next on the conditions page when sample-time recording is checked, or when
        /// condition-based recording is checked together with at least one of the difference, start
        /// or stop checks.
        /// </summary>
        [DtmFunction("Next-Button im Assistenten der Einstellungen für den Messwertspeicher freigeben")]
        [UsedVariables("DeviceTrendSampleTimeCheck,DeviceTrendConditionBasedCheck,DeviceTrendConditionDifferenceCheck," +
                        "DeviceTrendConditionStartCheck,DeviceTrendConditionStopCheck")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_DeviceTrendConditionValues(DtmMethodArgument arg)
        {
            // Wenn der Zeit modus ausgewählt ist oder wenn Zeit und Wert mit sample & no auto stop Trigger
            if (arg.Variables.GetVariable("DeviceTrendSampleTimeCheck").ValueInt != 0 ||
                (
                (arg.Variables.GetVariable("DeviceTrendConditionBasedCheck").ValueInt != 0) &&
                (arg.Variables.GetVariable("DeviceTrendConditionDifferenceCheck").ValueInt != 0 ||
                    arg.Variables.GetVariable("DeviceTrendConditionStartCheck").ValueInt != 0 ||
                arg.Variables.GetVariable("DeviceTrendConditionStopCheck").ValueInt != 0)
                )
                )
            {
                // Example: sample 0, condition 1, start 1, difference 0 enables Next here, while
                // PostPageDeviceTrendConditionValues derives conditionBased only when the
                // difference check is also 1.
                return true;
            }
            return false;
        }


        /// <summary>
        /// Decides whether the burst wizard may go from the current page, arg.WizardData.Name, to
        /// the candidate page in arg.ValueToCheck; each message page can go to its device-variables
        /// page or on to the next message page, and the last one to SummaryAssist.
        /// </summary>
        [DtmFunction("Funktion die bestimmt, welche nächste Assistentenseite betreten wird.")]
        [UsedVariables("")]
        [UsedFunctions("BurstModeMsg0Enabled,BurstDeviceVariablesMsg0Visible,BurstModeMsg1Enabled,BurstDeviceVariablesMsg1Visible," +
                        "BurstModeMsg2Enabled,BurstDeviceVariablesMsg2Visible")]
        public bool HartBurstAssistBranchAction(DtmMethodArgument arg)
        {
            // A missing WizardData, or any page pair not handled below, yields false.
            bool rc = false;

            if (arg.WizardData != null)
            {
                switch (arg.WizardData.Name)
                {
                    // Case labels are the current page; the checks inside compare the candidate
                    // target page.
                    case "HartBurstAssist_Msg0":
                        if ("HartBurstAssist_DeviceVariables0".Equals(arg.ValueToCheck))
                        {
                            // The device-variables page for message 0 is entered only if that
                            // burst message is enabled and its variables are visible; both checks
                            // are called on this instance, not a namespace-resolved one.
                            rc = BurstModeMsg0Enabled(arg) && BurstDeviceVariablesMsg0Visible(arg);
                        }
                        if ("HartBurstAssist_Msg1".Equals(arg.ValueToCheck))
                        {
                            // Moving on to message 1 is allowed whatever the burst settings of
                            // message 0 are.
                            rc = true;
                        }
                        break;

                    case "HartBurstAssist_Msg1":
                        if ("HartBurstAssist_DeviceVariables1".Equals(arg.ValueToCheck))
                        {
                            // Same rule as for message 0, applied to message 1.
                            rc = BurstModeMsg1Enabled(arg) && BurstDeviceVariablesMsg1Visible(arg);
                        }
                        if ("HartBurstAssist_Msg2".Equals(arg.ValueToCheck))
                        {
                            rc = true;
                        }
                        break;

                    case "HartBurstAssist_Msg2":
                        if ("HartBurstAssist_DeviceVariables2".Equals(arg.ValueToCheck))
                        {
                            rc = BurstModeMsg2Enabled(arg) && BurstDeviceVariablesMsg2Visible(arg);
                        }
                        if ("SummaryAssist".Equals(arg.ValueToCheck))
                        {
                            // From the last message page the summary page is always allowed.
                            rc = true;
                        }
                        break;
                }
            }

            return rc;
        }
        #endregion //HARTBurst

        #region HART B P3 - gelockte Assistenten

        /// <summary>
        /// Decides whether the SIL verify-and-lock wizard may enter the page named in
        /// arg.ValueToCheck, using the user response, the current step and FunctionCheckRequired
        /// from the SilLockAndVerifyData attached to the wizard; being virtual, a derived function
        /// set can override the routing.
        /// </summary>
        [DtmFunction("Verzweigung SIL Verify&Lock")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool BranchActionSilVerifyAndLock(DtmMethodArgument arg)
        {
            bool rc = false;

            if (arg.WizardData != null)
            {
                // The as cast yields null for missing or differently typed data, which leaves the
                // result false.
                SilLockAndVerifyData silData = arg.WizardData.ApplicationSpecificData as SilLockAndVerifyData;
                if (silData != null)
                {
                    // The switch is on the target page; the current step is consulted only in the
                    // default branch.
                    switch (arg.ValueToCheck)
                    {
                        case "VerifyAssistentFinal":
                            // The final page is reachable only for responses "0" and "2".
                            if ((silData.UserResponse == "0") || (silData.UserResponse == "2"))
                            {
                                rc = true;
                            }
                            break;
                        case "VerifyAssistentFunctionCheck":
                            // The function-check page needs response "1" and FunctionCheckRequired
                            // equal to 1.
                            if (silData.UserResponse == "1" && silData.FunctionCheckRequired == 1)
                            {
                                rc = true;
                            }
                            break;
                        default:
                            // Every other target needs response "1", except from the serial-number
                            // step while a function check is required. Example: response "1", that
                            // step and FunctionCheckRequired 1 give true only for the
                            // function-check page; with FunctionCheckRequired 0 other targets give
                            // true.
                            if (silData.UserResponse == "1")
                            {
                                if (silData.CurrentStep == "VerifyAssistentCheckSerialnumber" && silData.FunctionCheckRequired == 1)
                                {
                                    rc = false;
                                }
                                else
                                {
                                    rc = true;
                                }
                            }
                            break;
                    }
                }
            }

            return rc;
        }

        #endregion //HART B P3 - gelockte Assistenten

        // Analoge Ausgänge
        #region AnalogeOutput

        [DtmFunction("Post Edit für die Auswahl des Ersten HART-Wert(PV)")]
        [UsedVariables("HartDynamicVariableChannel_DeviceVariableCodeForPV,AnalogChannel1_AdjustmentConfig_MinRange,AnalogChannel1_AdjustmentConfig_MaxRange")]
        [UsedFunctions("")]
        public virtual void PostEditDeviceVariableCodeForPV(DtmMethodArgument arg)
        {
            // Only an edit that leaves the PV device-variable code in status validModified marks
            // both range limits of analog channel 1 as changed offline; any other status leaves
            // them untouched.
            if (arg.Variables.GetVariable("HartDynamicVariableChannel_DeviceVariableCodeForPV").Status == InstanceDataStatusTypes.validModified)
            {
                arg.Variables.GetVariable("AnalogChannel1_AdjustmentConfig_MinRange").SetOfflineChanged();
                arg.Variables.GetVariable("AnalogChannel1_AdjustmentConfig_MaxRange").SetOfflineChanged();
            }
        }

        [DtmFunction("Post Edit für die Auswahl des Zweiten HART-Wert(SV)")]
        [UsedVariables("HartDynamicVariableChannel_DeviceVariableCodeForSV,AnalogChannel2_AdjustmentConfig_MinRange,AnalogChannel2_AdjustmentConfig_MaxRange")]
        [UsedFunctions("")]
        public virtual void PostEditDeviceVariableCodeForSV(DtmMethodArgument arg)
        {
            // Counterpart of the PV handler for the secondary value: a modified SV code marks the
            // channel-2 range limits as changed offline.
            if (arg.Variables.GetVariable("HartDynamicVariableChannel_DeviceVariableCodeForSV").Status == InstanceDataStatusTypes.validModified)
            {
                arg.Variables.GetVariable("AnalogChannel2_AdjustmentConfig_MinRange").SetOfflineChanged();
                arg.Variables.GetVariable("AnalogChannel2_AdjustmentConfig_MaxRange").SetOfflineChanged();
            }
        }
        #endregion
    }
}
