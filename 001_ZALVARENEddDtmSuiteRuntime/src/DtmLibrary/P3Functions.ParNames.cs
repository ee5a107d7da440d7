/*
 * Maps the logical parameters of the P3 family to the variable names of its data set, mostly in
 * the Level_ block, the trend record structures and the PA_FB1 block. Shared code asks these
 * virtual getters instead of using fixed names: the linearisation hash reads the device unit,
 * adjustment and percent names, SetScalingUnitGroupSel_Level reads the scaling unit, and
 * FormatInfoDeviceUnit and TrendTriggerUnitCode read the device unit. Only TrendTriggerUnitCode
 * and GetTrendRecordedValuesNames do more than return text; they read the data set. Getters that
 * take arg do not read it here; an override receives it and may pick a name from the data set.
 */
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Parameter names of the P3 family. The P3 devices keep their level values in the Level_ block
    /// and the device trend in the TrendBaseRecordSettings / TrendExtendedRecordSettings structures;
    /// device classes whose data sets use other names override these members.
    /// </summary>
    public partial class P3Functions
    {
        /// <summary>
        /// The global change counter lies in the ParameterModificationInfo structure of the P3 data
        /// set; unlike most getters here it carries no DtmFunction attribute.
        /// </summary>
        public virtual string GetParNameGlobalChangeCounter()
        {
            return "ParameterModificationInfo_GlobalChangeCounter";
        }

        #region Trend

        /// <summary>
        /// The six trend names from here to GetParNameTrendStopMemoryFull lie in
        /// TrendBaseRecordSettings, and the six start and stop trigger names below lie in
        /// TrendExtendedRecordSettings. Each getter's UsedVariables entry names the same variable
        /// it returns, so a changed name belongs in both places.
        /// </summary>
        [DtmFunction("Parametername für die aufgezeichneten Messwerte des Gerätetrends")]
        [UsedFunctions("")]
        [UsedVariables("TrendBaseRecordSettings_RecordedValues")]
        public virtual string GetParNameTrendRecordedValues()
        {
            return "TrendBaseRecordSettings_RecordedValues";
        }

        [DtmFunction("Parametername für die Aufzeichnungsart des Gerätetrends")]
        [UsedFunctions("")]
        [UsedVariables("TrendBaseRecordSettings_RecordMode")]
        public virtual string GetParNameTrendRecordMode()
        {
            return "TrendBaseRecordSettings_RecordMode";
        }

        [DtmFunction("Parametername für die Abtastzeit des Gerätetrends")]
        [UsedFunctions("")]
        [UsedVariables("TrendBaseRecordSettings_SampleTime_ms")]
        public virtual string GetParNameTrendSampleTimeMs()
        {
            return "TrendBaseRecordSettings_SampleTime_ms";
        }

        [DtmFunction("Parametername für den Triggermesswert des Gerätetrends")]
        [UsedFunctions("")]
        [UsedVariables("TrendBaseRecordSettings_TriggeredValue")]
        public virtual string GetParNameTrendTriggeredValue()
        {
            return "TrendBaseRecordSettings_TriggeredValue";
        }

        [DtmFunction("Parametername für die Messwertdifferenz des Gerätetrends")]
        [UsedFunctions("")]
        [UsedVariables("TrendBaseRecordSettings_ValueDifference")]
        public virtual string GetParNameTrendValueDifference()
        {
            return "TrendBaseRecordSettings_ValueDifference";
        }

        [DtmFunction("Parametername für Stopp bei vollem Speicher")]
        [UsedFunctions("")]
        [UsedVariables("TrendBaseRecordSettings_StopMemoryFull")]
        public virtual string GetParNameTrendStopMemoryFull()
        {
            return "TrendBaseRecordSettings_StopMemoryFull";
        }

        /// <summary>
        /// Start and stop trigger each come as a triple of trigger, condition and value, all six in
        /// TrendExtendedRecordSettings.
        /// </summary>
        [DtmFunction("Parametername für den Starttrigger des Gerätetrends")]
        [UsedFunctions("")]
        [UsedVariables("TrendExtendedRecordSettings_StartTrigger")]
        public virtual string GetParNameTrendStartTrigger()
        {
            return "TrendExtendedRecordSettings_StartTrigger";
        }

        [DtmFunction("Parametername für die Startbedingung des Gerätetrends")]
        [UsedFunctions("")]
        [UsedVariables("TrendExtendedRecordSettings_StartTriggerCondition")]
        public virtual string GetParNameTrendStartTriggerCondition()
        {
            return "TrendExtendedRecordSettings_StartTriggerCondition";
        }

        [DtmFunction("Parametername für den Startwert des Gerätetrends")]
        [UsedFunctions("")]
        [UsedVariables("TrendExtendedRecordSettings_StartTriggerValue")]
        public virtual string GetParNameTrendStartTriggerValue()
        {
            return "TrendExtendedRecordSettings_StartTriggerValue";
        }

        [DtmFunction("Parametername für den Stopptrigger des Gerätetrends")]
        [UsedFunctions("")]
        [UsedVariables("TrendExtendedRecordSettings_StopTrigger")]
        public virtual string GetParNameTrendStopTrigger()
        {
            return "TrendExtendedRecordSettings_StopTrigger";
        }

        [DtmFunction("Parametername für die Stoppbedingung des Gerätetrends")]
        [UsedFunctions("")]
        [UsedVariables("TrendExtendedRecordSettings_StopTriggerCondition")]
        public virtual string GetParNameTrendStopTriggerCondition()
        {
            return "TrendExtendedRecordSettings_StopTriggerCondition";
        }

        [DtmFunction("Parametername für den Stoppwert des Gerätetrends")]
        [UsedFunctions("")]
        [UsedVariables("TrendExtendedRecordSettings_StopTriggerValue")]
        public virtual string GetParNameTrendStopTriggerValue()
        {
            return "TrendExtendedRecordSettings_StopTriggerValue";
        }

        [DtmFunction("Unit Code für Trend-Trigger")]
        [UsedFunctions("GetParNameDeviceUnit")]
        [UsedVariables("DeviceUnits_PhysicalValueUnit")]
        public virtual int TrendTriggerUnitCode(DtmMethodArgument arg)
        {
            // The P3 base offers no list of trigger values (TrendTriggeredValueList is empty), so
            // the trigger value is the physical value and carries the device unit; 0 when the data
            // set has no device unit.
            InstanceVariable v = arg.Variables.GetVariable(GetParNameDeviceUnit());
            return v != null ? v.ValueInt : 0;
        }

        [DtmFunction("Liste der Namen der ausgewählten Messwerte")]
        [UsedFunctions("TrendRecordedValuesList")]
        [UsedVariables("")]
        public virtual string GetTrendRecordedValuesNames(int selection, bool linebreaks, DtmMethodArgument arg)
        {
            // The labels of the list items whose bit is set in selection, separated by ", " (and a
            // line break when asked for). Without a list of recorded values the result is empty.
            SelectionList list = TrendRecordedValuesList(arg);
            string s = "";
            if (list == null)
            {
                return s;
            }
            for (int i = 0; i < list.Items.Count; i++)
            {
                // An item matches when any of its bits is set in selection. With items of NumValue
                // 1 "A", 2 "B" and 4 "C", selection 5 gives "A, C"; selection 0 or an item with
                // NumValue 0 never matches.
                if ((list.Items[i].NumValue & selection) != 0)
                {
                    if (s != "")
                    {
                        s += ", ";
                        if (linebreaks)
                        {
                            // The line break follows the comma and space, so "A, C" with line
                            // breaks becomes "A, " and "C" on the next line; the first label never
                            // gets a separator.
                            s += "\n";
                        }
                    }
                    s += list.Items[i].Label;
                }
            }
            return s;
        }

        #endregion Trend

        #region Adjustment, scaling, measured values, simulation

        /// <summary>
        /// Takes no arg, so the device unit name cannot depend on the data set here. It feeds the
        /// linearisation hash, FormatInfoDeviceUnit and TrendTriggerUnitCode, so an override
        /// changes all three.
        /// </summary>
        [DtmFunction("Parametername für Geräteeinheit zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("DeviceUnits_PhysicalValueUnit")]
        public virtual string GetParNameDeviceUnit()
        {
            return "DeviceUnits_PhysicalValueUnit";
        }

        /// <summary>
        /// Max and min percent pair with the max and min physical values as the two adjustment
        /// points, physical min at min percent and physical max at max percent, as
        /// NormalizePhysAdjTo100Percent takes them; all four names enter the linearisation hash.
        /// </summary>
        [DtmFunction("Parametername für Max. Abgleichwert in % zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("Level_AdjustmentData_MaxPercentValue")]
        public virtual string GetParNameMaxPercentValue()
        {
            return "Level_AdjustmentData_MaxPercentValue";
        }

        [DtmFunction("Parametername für Min. Abgleichwert in % zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("Level_AdjustmentData_MinPercentValue")]
        public virtual string GetParNameMinPercentValue()
        {
            return "Level_AdjustmentData_MinPercentValue";
        }

        /// <summary>
        /// The three PA_FB1 names address the channel, the PV scale limits and the linearisation
        /// type of the PA block FB1, not the Level_ block.
        /// </summary>
        [DtmFunction("Parametername für Channel Fb1")]
        [UsedFunctions("")]
        [UsedVariables("PA_FB1_Channel_Channel")]
        public virtual string GetParNamePAFB1ChannelData()
        {
            return "PA_FB1_Channel_Channel";
        }

        [DtmFunction("Parametername für PV Scale (min.)")]
        [UsedFunctions("")]
        [UsedVariables("PA_FB1_PVScale_LoScale")]
        public virtual string GetParNamePAFB1PVscaleLoScale()
        {
            return "PA_FB1_PVScale_LoScale";
        }

        [DtmFunction("Parametername für PV Scale (max.)")]
        [UsedFunctions("")]
        [UsedVariables("PA_FB1_PVScale_HiScale")]
        public virtual string GetParNamePAFB1PVScaleHiScale()
        {
            return "PA_FB1_PVScale_HiScale";
        }

        [DtmFunction("Parametername für Lin. Type")]
        [UsedFunctions("")]
        [UsedVariables("PA_FB1_LinType_LinType")]
        public virtual string GetParNamePAFB1LinType()
        {
            return "PA_FB1_LinType_LinType";
        }

        /// <summary>
        /// This enable belongs to the physical value simulation only; GetActiveSimulationName
        /// instead scans the names of GetParNameSimulationEnableValues for the first whose value is
        /// 1.
        /// </summary>
        [DtmFunction("Parametername für die Freigabe der Simulation des physikalischen Wertes")]
        [UsedFunctions("")]
        [UsedVariables("Level_SimulationPhysical_Enable")]
        public virtual string GetParNameSimulationPhysicalEnabled()
        {
            return "Level_SimulationPhysical_Enable";
        }

        [DtmFunction("Parametername für den Minimalwert der Simulation des physikalischen Wertes")]
        [UsedFunctions("")]
        [UsedVariables("Level_SimulationPhysicalLimits_MinValue")]
        public virtual string GetParNameSimulationPhysicalMin()
        {
            return "Level_SimulationPhysicalLimits_MinValue";
        }

        [DtmFunction("Parametername für den Minimalwert der Simulation der Höhe")]
        [UsedFunctions("")]
        [UsedVariables("Level_SimulationHeightLimits_MinValue")]
        public virtual string GetParNameSimulationLevelMin()
        {
            return "Level_SimulationHeightLimits_MinValue";
        }

        /// <summary>
        /// The physical adjustment names take arg, the percent names do not; the linearisation hash
        /// passes its own arg to both physical getters.
        /// </summary>
        [DtmFunction("Parametername für Max. Abgleichwert zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("Level_AdjustmentData_MaxPhysicalValue")]
        public virtual string GetParNameMaxPhysicalValue(DtmMethodArgument arg)
        {
            return "Level_AdjustmentData_MaxPhysicalValue";
        }

        [DtmFunction("Parametername für Min. Abgleichwert zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("Level_AdjustmentData_MinPhysicalValue")]
        public virtual string GetParNameMinPhysicalValue(DtmMethodArgument arg)
        {
            return "Level_AdjustmentData_MinPhysicalValue";
        }

        /// <summary>
        /// SetScalingUnitGroupSel_Level compares this variable's integer value with the item names
        /// of ScalingUnitsList, so it has to hold the converted unit code those lists use.
        /// </summary>
        [DtmFunction("Parametername für Skalierungseinheit zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("Level_Scaling_ScalingUnit")]
        public virtual string GetParNameScalingUnit(DtmMethodArgument arg)
        {
            return "Level_Scaling_ScalingUnit";
        }

        [DtmFunction("Parametername für Skalierungsformat zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("Level_Scaling_DecimalPlacesDisplay")]
        public virtual string GetParNameScalingFormat(DtmMethodArgument arg)
        {
            return "Level_Scaling_DecimalPlacesDisplay";
        }

        [DtmFunction("Parametername für min. Skalierungswert zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("Level_Scaling_MinScaledValue")]
        public virtual string GetParNameMinScale(DtmMethodArgument arg)
        {
            return "Level_Scaling_MinScaledValue";
        }

        [DtmFunction("Parametername für max. Skalierungswert zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("Level_Scaling_MaxScaledValue")]
        public virtual string GetParNameMaxScale(DtmMethodArgument arg)
        {
            return "Level_Scaling_MaxScaledValue";
        }

        /// <summary>
        /// Value1 of Level_PhysicalDistanceAndHeightValues is the physical value, and its unit is
        /// Unit1 of the same structure (GetParNameSimulationPhysicalUnit); the height unit is
        /// Unit2.
        /// </summary>
        [DtmFunction("Parametername für Physical Value")]
        [UsedFunctions("")]
        [UsedVariables("Level_PhysicalDistanceAndHeightValues_Value1")]
        public virtual string GetParNamePhysicalValue(DtmMethodArgument arg)
        {
            return "Level_PhysicalDistanceAndHeightValues_Value1";
        }

        /// <summary>
        /// Percent and linearised percent share one structure as Value1 and Value2.
        /// </summary>
        [DtmFunction("Parametername für Prozentwert")]
        [UsedFunctions("")]
        [UsedVariables("Level_ProportionalValueAndLinValues_Value1")]
        public virtual string GetParNamePercentValue(DtmMethodArgument arg)
        {
            return "Level_ProportionalValueAndLinValues_Value1";
        }

        [DtmFunction("Parametername für Lin-Percent")]
        [UsedFunctions("")]
        [UsedVariables("Level_ProportionalValueAndLinValues_Value2")]
        public virtual string GetParNameLinPercentValue(DtmMethodArgument arg)
        {
            return "Level_ProportionalValueAndLinValues_Value2";
        }

        [DtmFunction("Parametername für den skalierten Wert")]
        [UsedFunctions("")]
        [UsedVariables("Level_ScaledValue_Value")]
        public virtual string GetParNameScaledValue(DtmMethodArgument arg)
        {
            return "Level_ScaledValue_Value";
        }

        /// <summary>
        /// The current value lies outside the Level_ block, in MainCurrentValue.
        /// </summary>
        [DtmFunction("Parametername für Current Value")]
        [UsedFunctions("")]
        [UsedVariables("MainCurrentValue_Value")]
        public virtual string GetParNameCurrentValue(DtmMethodArgument arg)
        {
            return "MainCurrentValue_Value";
        }

        /// <summary>
        /// The simulation unit getters return the units of the measured values themselves, Unit1 of
        /// the physical values and the unit of the scaled value, not separate simulation
        /// parameters.
        /// </summary>
        [DtmFunction("Parametername für Physical Value Unit")]
        [UsedFunctions("")]
        [UsedVariables("Level_PhysicalDistanceAndHeightValues_Unit1")]
        public virtual string GetParNameSimulationPhysicalUnit(DtmMethodArgument arg)
        {
            return "Level_PhysicalDistanceAndHeightValues_Unit1";
        }

        [DtmFunction("Parametername für die Einheit des skalierten Wertes")]
        [UsedFunctions("")]
        [UsedVariables("Level_ScaledValue_Unit")]
        public virtual string GetParNameSimulationScaledUnit(DtmMethodArgument arg)
        {
            return "Level_ScaledValue_Unit";
        }

        /// <summary>
        /// Unit2 of the same structure as the physical value gives the unit of the height.
        /// </summary>
        [DtmFunction("Parametername für die Einheit der Höhe")]
        [UsedFunctions("")]
        [UsedVariables("Level_PhysicalDistanceAndHeightValues_Unit2")]
        public virtual string GetParNameHeightUnit(DtmMethodArgument arg)
        {
            return "Level_PhysicalDistanceAndHeightValues_Unit2";
        }

        #endregion
    }
}
