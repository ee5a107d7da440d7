/*
 * Decides, for the device-configuration UI of two device families told apart by IsPuls and IsFlex
 * on the device type id, which fields are visible or editable, which values are defaults, and
 * which variables each page and the simulation view must refresh. Most methods read one or more
 * device variables through arg.Variables.GetVariable and return a bool, so they hold no state and
 * can be called in any order. The probe-type helpers group raw ProbeFlex_Type codes into sets, and
 * OverlappedGasPhaseEnabled uses two of them. The simulation methods share one pattern: the device
 * family and bus type pick the parameter names, and Simulation_MeasuredValueSelection picks which
 * simulated value is shown.
 */
using System.Collections;
using System.Collections.Generic;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.BufferedData;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class P3PulsFlexFunctions : P3Functions
    {
        /// <summary>
        /// Shows the throat-length field only when the parameter list for the current open-channel
        /// type and unit has an entry named exactly "ThroatLength"; an empty list gives false.
        /// </summary>
        [DtmFunction("Sichtbarkeit für FlowMcertThroatLength ermitteln")]
        [UsedVariables("FlowOpenChannelType,DeviceUnit")]
        [UsedFunctions("McertDefinitions.GetParameterList")]
        public bool FlowMcertThroatLengthVisible(DtmMethodArgument arg)
        {
            var type = arg.Variables.GetVariable("FlowOpenChannelType").ValueInt;
            // The unit table comes from the device type data, so the same DeviceUnit index can map
            // to a different unit for another table selection.
            var units = new UnitList(arg.Context.TypeData.UnitTableSelection);
            var unit = units.Unit(arg.Variables.GetVariable("DeviceUnit").ValueInt);
            // Type and resolved unit together choose the list, so changing either variable can
            // show or hide the field.
            var parameterList = McertDefinitions.GetParameterList(type, unit);
            foreach (var parameter in parameterList)
            {
                if (parameter.Name == "ThroatLength") { return true; }
            }

            return false;
        }

        /// <summary>
        /// Same lookup as FlowMcertThroatLengthVisible, but it searches for "ThroatWidth"; the two
        /// methods must stay in step if the way the list is looked up changes.
        /// </summary>
        [DtmFunction("Sichtbarkeit für FlowMcertThroatWidth ermitteln")]
        [UsedVariables("FlowOpenChannelType,DeviceUnit")]
        [UsedFunctions("McertDefinitions.GetParameterList")]
        public bool FlowMcertThroatWidthVisible(DtmMethodArgument arg)
        {
            var type = arg.Variables.GetVariable("FlowOpenChannelType").ValueInt;
            var units = new UnitList(arg.Context.TypeData.UnitTableSelection);
            var unit = units.Unit(arg.Variables.GetVariable("DeviceUnit").ValueInt);
            var parameterList = McertDefinitions.GetParameterList(type, unit);
            foreach (var parameter in parameterList)
            {
                if (parameter.Name == "ThroatWidth") { return true; }
            }

            return false;
        }

        /// <summary>
        /// The selection list is shown only while no simulation is running, because a null from
        /// GetActiveSimulationName is read as "no simulation active".
        /// </summary>
        [DtmFunction("gibt an ob Simulation läuft")]
        [UsedVariables("")]
        [UsedFunctions("GetParNameSimulationEnableValues")]
        public override bool SimulationMeasuredValueSelectionVisible(DtmMethodArgument arg)
        {
            return GetActiveSimulationName(arg) == null;
        }

        /// <summary>
        /// Starts enabled, and each independent check can only switch it off, never back on, so a
        /// later check cannot undo an earlier one.
        /// </summary>
        [DtmFunction("Fix auf Nein, wenn ein bestimmter Sondentyp 'Coax_dia_42x16mm_HT_Ref' und Anwendung Trennschicht")]
        [UsedVariables("ApplicationTypeLiquids")]
        [UsedFunctions("ProbeTypeCoaxRef,ProbeTypeCableRef,ApplicationNotLocked")]
        public bool OverlappedGasPhaseEnabled(DtmMethodArgument arg)
        {
            var isEnabled = true;

            // Probe code 203 is the only code ProbeTypeCoaxRef accepts; for it, both the BuildUp
            // and VeryFine application types disable the option.
            if (ProbeTypeCoaxRef(arg)) //ProbeFlex_Type = 203
            {
                // The variable is read twice; both comparisons use the same integer cast of the
                // enum, so the enum values must match the device's stored integers.
                if (arg.Variables.GetVariable("ApplicationTypeLiquids").ValueInt == (int)MethodLibraryEnums.Level2ApplicationType.BuildUp || arg.Variables.GetVariable("ApplicationTypeLiquids").ValueInt == (int)MethodLibraryEnums.Level2ApplicationType.VeryFine)
                {
                    isEnabled = false;
                }
            }
            // For the cable/rod reference set (6, 104, 105, 110, 111) only VeryFine disables;
            // BuildUp leaves these probe types enabled. Example: code 104 with BuildUp stays true
            // unless the application lock check below fails.
            if (ProbeTypeCableRef(arg)) //ProbeFlex_Type = 104, 105, 110, 111, 6
            {
                if (arg.Variables.GetVariable("ApplicationTypeLiquids").ValueInt == (int)MethodLibraryEnums.Level2ApplicationType.VeryFine)
                {
                    isEnabled = false;
                }
            }

            // A locked application overrides every probe-type rule, so the result is false
            // whatever the probe code.
            if (!ApplicationNotLocked(arg))
            {
                isEnabled = false;
            }

            return isEnabled;
        }

        /// <summary>
        /// Enabled only when the device is online and ProbeLenCalcAuto holds exactly 1; any other
        /// value, including 0 or a code above 1, keeps the button disabled.
        /// </summary>
        [DtmFunction("Knopf für Sondenlänge automatisch bestimmen freigeben")]
        [UsedVariables("ProbeLenCalcAuto")]
        [UsedFunctions("IsOnline")]
        public bool ProbeLenCalcAutoEnabled(DtmMethodArgument arg)
        {
            var isEnabled = false;
            if (IsOnline(arg) && arg.Variables.GetVariable("ProbeLenCalcAuto").ValueInt == 1)
            {
                isEnabled = true;
            }
            return isEnabled;
        }

        /// <summary>
        /// The result starts from ApplicationNotLocked, and in assistant mode certain probe codes
        /// also force it to false; outside assistant mode the probe code plays no part.
        /// </summary>
        [DtmFunction("Bei speziellen Sondentypen darf das Medium nicht verändert werden")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("ApplicationNotLocked")]
        public bool MediumNotLocked(DtmMethodArgument arg)
        {
            var isEnabled = true;
            isEnabled = ApplicationNotLocked(arg);

            // Only assistant mode checks the probe code, so the same probe can have its medium
            // changed in the normal parameter pages.
            if (arg.AssistantMode)
            {
                var deviceDescriptionModification = arg.Variables.GetVariable("ProbeFlex_Type");
                // A device description without ProbeFlex_Type leaves the ApplicationNotLocked
                // result unchanged rather than failing.
                if (deviceDescriptionModification != null)
                {
                    // The listed codes include all of the cable/rod reference set (6, 104, 105,
                    // 110, 111), the centering-weight set (100, 107) and the coated bulk set (115,
                    // 116), but not the coax codes 200–204 or the coated codes 2 and 113. Adding a
                    // new probe code to a helper does not add it here.
                    switch (deviceDescriptionModification.ValueInt)
                    {
                        case 0:
                        case 4:
                        case 6:
                        case 100:
                        case 101:
                        case 104:
                        case 105:
                        case 106:
                        case 107:
                        case 110:
                        case 111:
                        case 112:
                        case 114:
                        case 115:
                        case 116:
                        case 117:
                            isEnabled = false;
                            break;
                    }
                }
            }

            return isEnabled;
        }

        /// <summary>
        /// An interface app always keeps the list enabled; otherwise it is disabled in assistant
        /// mode or when ApprovalSil reads "1".
        /// </summary>
        [DtmFunction("Liste Enablen, wenn mehr als ein Eintrag verfügbar ist")]
        [UsedVariables("ApprovalSil")]
        [UsedFunctions("IsInterfaceApp")]
        public bool DeviceVariableCodeForPVEnabled(DtmMethodArgument arg)
        {
            var isEnabled = true;
            // ApprovalSil is compared as the string "1", the same form DefaultApprovalSil returns,
            // so any other text, including an empty value, counts as not set.
            var tmpVariable = (arg.Variables.GetVariable("ApprovalSil").ValueStr == "1");
            // Both operands of the single bar are evaluated; the result is the same as with a
            // logical or, since both are plain bools.
            if (!IsInterfaceApp(arg) && (arg.AssistantMode | tmpVariable))
            {
                isEnabled = false;
            }

            return isEnabled;
        }

        /// <summary>
        /// Disables the unit field for open-channel preselections 3 and 4; FlowScaleMinMaxEnabled
        /// disables its fields for 2 and 4, so preselection 4 locks both, 3 locks only the unit and
        /// 2 locks only min/max.
        /// </summary>
        [DtmFunction("Editierbarkeit der Einheit bei Durchflussmessung auf Seite Skalierung im Inbetriebnahmeassistent")]
        [UsedVariables("FlowOpenChannelTypePreselection")]
        [UsedFunctions("")]
        public bool FlowScaleUnitEnabled(DtmMethodArgument arg)
        {
            var isEnabled = true;
            var FlowPreselection = arg.Variables.GetVariable("FlowOpenChannelTypePreselection").ValueInt;

            // Any other preselection value, including 0 or an unknown code, leaves the unit
            // editable.
            if (FlowPreselection == 3 ||
                FlowPreselection == 4)
            {
                isEnabled = false;
            }

            return isEnabled;
        }

        /// <summary>
        /// Disables the min/max fields for preselections 2 and 4; all other values leave them
        /// editable.
        /// </summary>
        [DtmFunction("Editierbarkeit des Min.-/Max. Wertes bei Durchflussmessung auf Seite Skalierung im Inbetriebnahmeassistent")]
        [UsedVariables("FlowOpenChannelTypePreselection")]
        [UsedFunctions("")]
        public bool FlowScaleMinMaxEnabled(DtmMethodArgument arg)
        {
            var isEnabled = true;
            var FlowPreselection = arg.Variables.GetVariable("FlowOpenChannelTypePreselection").ValueInt;

            if (FlowPreselection == 2 ||
                FlowPreselection == 4)
            {
                isEnabled = false;
            }

            return isEnabled;
        }

        /// <summary>
        /// True for codes 200, 201, 202 and 204; 203 is left out and handled by ProbeTypeCoaxRef
        /// instead, so the two sets do not overlap.
        /// </summary>
        [DtmFunction("Sondentyp Koaxialsonden")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public bool ProbeTypeCoax(DtmMethodArgument arg)
        {
            bool result = false;
            var ProbeTypeVariable = arg.Variables.GetVariable("ProbeFlex_Type");
            // A missing ProbeFlex_Type variable yields false here and in every other probe-type
            // helper below, so devices without that variable never match any probe group.
            if (ProbeTypeVariable != null)
            {
                var value = ProbeTypeVariable.ValueInt;
                if ((value >= 200 && value <= 202) ||
                    (value == 204))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Matches only code 203, the case OverlappedGasPhaseEnabled treats separately from the
        /// cable/rod reference set.
        /// </summary>
        [DtmFunction("Sondentyp Koaxialsonden mit Referenz")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public bool ProbeTypeCoaxRef(DtmMethodArgument arg)
        {
            bool result = false;
            var ProbeTypeVariable = arg.Variables.GetVariable("ProbeFlex_Type");
            if (ProbeTypeVariable != null)
            {
                var value = ProbeTypeVariable.ValueInt;
                if (value == 203)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Matches codes 100 and 107 only.
        /// </summary>
        [DtmFunction("Sondentyp Seilsonden mit Zentriergewichten")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public bool ProbeTypeCableCw(DtmMethodArgument arg)
        {
            bool result = false;
            var ProbeTypeVariable = arg.Variables.GetVariable("ProbeFlex_Type");
            if (ProbeTypeVariable != null)
            {
                var value = ProbeTypeVariable.ValueInt;
                if (value == 100 ||
                    value == 107)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Matches 6, 104, 105, 110 and 111; OverlappedGasPhaseEnabled disables the gas-phase
        /// option for these when the application is VeryFine.
        /// </summary>
        [DtmFunction("Sondentyp Stab/Seilsonden mit Referenz")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public bool ProbeTypeCableRef(DtmMethodArgument arg)
        {
            bool result = false;
            var ProbeTypeVariable = arg.Variables.GetVariable("ProbeFlex_Type");
            if (ProbeTypeVariable != null)
            {
                var value = ProbeTypeVariable.ValueInt;
                if (value == 6 ||
                   (value == 104 || value == 105) ||
                   (value == 110 || value == 111))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Matches codes 2 and 113 only; these are separate from the coated bulk codes tested by
        /// ProbeTypeCableCoated.
        /// </summary>
        [DtmFunction("Sondentyp Beschichtete Sonden Food/Pharma")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public bool ProbeTypeCoated(DtmMethodArgument arg)
        {
            bool result = false;
            var ProbeTypeVariable = arg.Variables.GetVariable("ProbeFlex_Type");
            if (ProbeTypeVariable != null)
            {
                var value = ProbeTypeVariable.ValueInt;
                if (value == 2 ||
                    value == 113)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Matches codes 115 and 116 only.
        /// </summary>
        [DtmFunction("Sondentyp Beschichtete Schüttgutsonden")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public bool ProbeTypeCableCoated(DtmMethodArgument arg)
        {
            bool result = false;
            var ProbeTypeVariable = arg.Variables.GetVariable("ProbeFlex_Type");
            if (ProbeTypeVariable != null)
            {
                var value = ProbeTypeVariable.ValueInt;
                if (value == 115 || value == 116)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns "1" only when DeviceTypeId is exactly "31181" and "0" for every other id,
        /// including an empty one; DeviceVariableCodeForPVEnabled reads the same "1" string.
        /// </summary>
        [DtmFunction("Defaultwert abhängig von der DeviceTypeId setzen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string DefaultApprovalSil(DtmMethodArgument arg)
        {
            string value = "0";
            if (arg.Context.DeviceTypeId == "31181") { value = "1"; }

            return value;
        }

        /// <summary>
        /// Stores the text received in messageData as the probe length and flags it as an offline
        /// change; returns false, and writes nothing, when the device is not a Flex type or the
        /// text is empty.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("ProbeFlex_Length")]
        [UsedFunctions("")]
        public bool SaveProbeFlexLength(DtmMethodArgument arg, string messageData)
        {
            bool result = false;

            if (IsFlex(arg.Context.DeviceTypeId) && messageData != "")
            {
                // The text is stored as it comes, so any number format or unit check has to happen
                // before this call or in the variable itself.
                arg.Variables.GetVariable("ProbeFlex_Length").ValueStr = messageData;
                // Marking the variable as changed offline comes after the value is set, so the
                // flag always refers to the newly written length.
                arg.Variables.GetVariable("ProbeFlex_Length").SetOfflineChanged();
                result = true;
            }
            return result;
        }
        
        /// <summary>
        /// The override has an empty body and does not call the base implementation, so no
        /// parameter customization runs for these devices.
        /// </summary>
        [DtmFunction("Parameteranpassung (für neue Parameter)")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override void ParameterInitCustomization(DtmContext context, InstanceVariables devData, Parameters parList)
        {
            
        }

        /// <summary>
        /// Collects the names that must be refreshed while simulating: every entry from
        /// SimulationValuesList plus fixed enable/value names chosen by device family.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("SimulationValuesList,IsFlex")]
        private string[] DynVariablesListForSimulation(DtmMethodArgument arg)
        {
            var dynVariableList = new ArrayList();

            // Puls devices add the four unprefixed percent and physical enable/value names after
            // the list entries.
            if (IsPuls(arg.Context.DeviceTypeId))
            {
                foreach (var simuEntry in SimulationValuesList(arg))
                {
                    dynVariableList.Add(simuEntry.Name);
                }
                dynVariableList.Add("SimulationPercent_Enable");
                dynVariableList.Add("SimulationPercent_Value");
                dynVariableList.Add("SimulationPhysical_Enable");
                dynVariableList.Add("SimulationPhysical_Value");
            }

            // Flex devices add the list entries and then six Level_ and six Interface_ names
            // covering linearized percent, percent and physical. The two checks are separate ifs,
            // so an id matching both families would get both sets and the list entries twice.
            if (IsFlex(arg.Context.DeviceTypeId))
            {
                foreach (var simuEntry in SimulationValuesList(arg))
                {
                    dynVariableList.Add(simuEntry.Name);
                }
                dynVariableList.Add("Level_SimulationLinPercent_Enable");
                dynVariableList.Add("Level_SimulationLinPercent_Value");
                dynVariableList.Add("Level_SimulationPercent_Enable");
                dynVariableList.Add("Level_SimulationPercent_Value");
                dynVariableList.Add("Level_SimulationPhysical_Enable");
                dynVariableList.Add("Level_SimulationPhysical_Value");

                dynVariableList.Add("Interface_SimulationLinPercent_Enable");
                dynVariableList.Add("Interface_SimulationLinPercent_Value");
                dynVariableList.Add("Interface_SimulationPercent_Enable");
                dynVariableList.Add("Interface_SimulationPercent_Value");
                dynVariableList.Add("Interface_SimulationPhysical_Enable");
                dynVariableList.Add("Interface_SimulationPhysical_Value");
            }

            // ArrayList.ToArray with typeof(string) gives a string array; every element added
            // above is a string, so the cast cannot fail for these entries.
            return (string[])dynVariableList.ToArray(typeof(string));
        }

        /// <summary>
        /// Builds the list of variables a page must refresh: the page id picks a fixed set per
        /// device family, and simulation variables are appended when a simulation is active or the
        /// page is SimulationP3.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("MeasValueWindowList,DiagnosisWindowList,DynVariablesListForSimulation,MeasValueTrendList")]
        public override string[] DynVariablesListForPage(string pageId, DtmMethodArgument arg, bool simuActive, bool trendActive, Pages pages)
        {
            var dynVariableList = new ArrayList();

            // The echo-storage names come from overridable getters, so they are resolved once here
            // and reused across the cases below.
            var echostoreActEnableVariable = GetParNameEchoStorageActivationStatus();
            var echostoreFirstEchoCurveTimesVariable = GetParNameEchoStorageFirstEchoCurveTimes();
            var echostoreLastEchoCurveTimesVariable = GetParNameEchoStorageLastEchoCurveTimes();
            var echostoreNumberOfRecordingsVariable = GetParNameEchoStorageNumberRecordedEchoCurve();
            var echostoreComparitionCurveTimeVariable = GetParNameEchoStorageComparisonEchoCurveTime_s();

            // The Puls branch returns at its end, so the Flex branch below is reached only when
            // IsPuls is false.
            if (IsPuls(arg.Context.DeviceTypeId))
            {

                // An unknown page id adds nothing here, but the simulation block below can still
                // fill the list; with no simulation either, an empty array is returned.
                switch (pageId)
                {
                    case "MainView":
                        dynVariableList.Add("NamurState");
                        dynVariableList.Add("ZalvarenState");
                        break;
                    // Both trend page ids share the same five trend variables.
                    case "DeviceTrendStatusP3":
                    case "DeviceTrend":
                        dynVariableList.Add("Trend_ActivationStatus");
                        dynVariableList.Add("Trend_MaxNumberRecordedDataSet");
                        dynVariableList.Add("Trend_NumberRecordedDataSet");
                        dynVariableList.Add("Trend_RecordFirstTime_s");
                        dynVariableList.Add("Trend_RecordLastTime_s");
                        break;
                    case "EchoCurveStorageStatusP3":
                        dynVariableList.Add(echostoreActEnableVariable);
                        dynVariableList.Add(echostoreFirstEchoCurveTimesVariable);
                        dynVariableList.Add(echostoreLastEchoCurveTimesVariable);
                        dynVariableList.Add(echostoreNumberOfRecordingsVariable);
                        break;
                    // DeviceMemory combines the trend variables with the echo-storage variables
                    // and is the only page that also adds the comparison curve time.
                    case "DeviceMemory":
                        dynVariableList.Add("Trend_ActivationStatus");
                        dynVariableList.Add("Trend_MaxNumberRecordedDataSet");
                        dynVariableList.Add("Trend_NumberRecordedDataSet");
                        dynVariableList.Add("Trend_RecordFirstTime_s");
                        dynVariableList.Add("Trend_RecordLastTime_s");
                        dynVariableList.Add(echostoreActEnableVariable);
                        dynVariableList.Add(echostoreFirstEchoCurveTimesVariable);
                        dynVariableList.Add(echostoreLastEchoCurveTimesVariable);
                        dynVariableList.Add(echostoreNumberOfRecordingsVariable);
                        dynVariableList.Add(echostoreComparitionCurveTimeVariable);
                        break;
                    case "ErrorOverviewP3":
                        dynVariableList.Add("ParamModifStorageStatus_CurrentParameterModificationId");
                        dynVariableList.Add("EventStorageStatus_CurrentEventId");
                        break;
                    // Only Puls devices refresh Distance on the MinMaxAdjustment page; the Flex
                    // switch has no such case.
                    case "MinMaxAdjustment":
                        dynVariableList.Add("Distance");
                        break;
                }

                // Example: pageId "MainView" with simuActive true yields NamurState, ZalvarenState
                // and then all names from DynVariablesListForSimulation.
                if (simuActive || pageId == "SimulationP3")
                {
                    dynVariableList.AddRange(DynVariablesListForSimulation(arg));
                }

                return (string[])dynVariableList.ToArray(typeof(string));
            }

            if (IsFlex(arg.Context.DeviceTypeId))
            {

                // The Flex switch repeats the Puls cases and adds level and interface
                // distance/height pages.
                switch (pageId)
                {
                    case "MainView":
                        dynVariableList.Add("NamurState");
                        dynVariableList.Add("ZalvarenState");
                        break;
                    case "DeviceTrendStatusP3":
                    case "DeviceTrend":
                        dynVariableList.Add("Trend_ActivationStatus");
                        dynVariableList.Add("Trend_MaxNumberRecordedDataSet");
                        dynVariableList.Add("Trend_NumberRecordedDataSet");
                        dynVariableList.Add("Trend_RecordFirstTime_s");
                        dynVariableList.Add("Trend_RecordLastTime_s");
                        break;
                    case "EchoCurveStorageStatusP3":
                        dynVariableList.Add(echostoreActEnableVariable);
                        dynVariableList.Add(echostoreFirstEchoCurveTimesVariable);
                        dynVariableList.Add(echostoreLastEchoCurveTimesVariable);
                        dynVariableList.Add(echostoreNumberOfRecordingsVariable);
                        break;
                    case "DeviceMemory":
                        dynVariableList.Add("Trend_ActivationStatus");
                        dynVariableList.Add("Trend_MaxNumberRecordedDataSet");
                        dynVariableList.Add("Trend_NumberRecordedDataSet");
                        dynVariableList.Add("Trend_RecordFirstTime_s");
                        dynVariableList.Add("Trend_RecordLastTime_s");
                        dynVariableList.Add(echostoreActEnableVariable);
                        dynVariableList.Add(echostoreFirstEchoCurveTimesVariable);
                        dynVariableList.Add(echostoreLastEchoCurveTimesVariable);
                        dynVariableList.Add(echostoreNumberOfRecordingsVariable);
                        dynVariableList.Add(echostoreComparitionCurveTimeVariable);
                        break;
                    // Both adjustment-type pages refresh only the first Level_ distance/height
                    // value.
                    case "Adjustment":
                    case "StoersignalausblendungActionFlexP3":
                        dynVariableList.Add("Level_PhysicalDistanceAndHeightValues_Value1");
                        break;
                    // Interface adjustment and the Application page refresh the matching
                    // Interface_ value instead.
                    case "AdjustmentInterface":
                    case "Application":
                        dynVariableList.Add("Interface_PhysicalDistanceAndHeightValues_Value1");
                        break;

                    case "ErrorOverviewP3":
                        dynVariableList.Add("ParamModifStorageStatus_CurrentParameterModificationId");
                        dynVariableList.Add("EventStorageStatus_CurrentEventId");
                        break;
                }

                if (simuActive || pageId == "SimulationP3")
                {
                    dynVariableList.AddRange(DynVariablesListForSimulation(arg));
                }

                return (string[])dynVariableList.ToArray(typeof(string));
            }

            // Neither family matched, so the page gets no dynamic variables, and the simulation
            // flags are ignored.
            return new string[0];
        }

        /// <summary>
        /// Reports echo curves as available for every sub-device id; the argument is not read.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool EchoCurveAvailable(string subDeviceTypeId)
        {
            return true;
        }

        /// <summary>
        /// Parses the sub-device id and returns true only when its measuring type is nb or son.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool FalseSignalCurveAvailable(string subDeviceTypeId)
        {
            ZalvarenSubDeviceId devVar = new ZalvarenSubDeviceId(subDeviceTypeId);
            return ((devVar.MeasType == ZalvarenSubDeviceId.MeasuringTypes.nb) ||
                    (devVar.MeasType == ZalvarenSubDeviceId.MeasuringTypes.son));
        }

        /// <summary>
        /// Reports service recording as available for every sub-device id.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool ServiceRecordingAvailable(string subDeviceTypeId)
        {
            return true;
        }

        /// <summary>
        /// Reports a device memory/event list for every device handled here.
        /// </summary>
        [DtmFunction("Gibt an ob eine Gerätespeicher/Ereignisliste vorhanden ist")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool DeviceMemoryAvailable(DtmMethodArgument arg)
        {
            return true;
        }

        /// <summary>
        /// Defaults to dictionary text 4709 and replaces it with the noise-level difference in dB
        /// only when detection is active and the valid flag exists.
        /// </summary>
        [DtmFunction("Anzeige für 'Erhöhung des Systemrauschens'")]
        [UsedVariables("NoiseDetectionInfo_Active,NoiseDetectionInfo_Valid,NoiseDetectionInfo_NoiseLevelDiff")]
        [UsedFunctions("")]
        public string NoiseDetectionInfoValueFunction(DtmMethodArgument arg)
        {
            string value = arg.Dictionary.Text("4709");

            // Any value of NoiseDetectionInfo_Active other than 1 keeps the default text.
            if (arg.Variables.GetVariable("NoiseDetectionInfo_Active").ValueInt == 1)
            {
                var validVar = arg.Variables.GetVariable("NoiseDetectionInfo_Valid");
                // Without a NoiseDetectionInfo_Valid variable the default text is kept even while
                // detection is active.
                if (validVar != null)
                {
                    bool valid = (validVar.ValueStr == "1");
                    var diffVar = arg.Variables.GetVariable("NoiseDetectionInfo_NoiseLevelDiff");

                    // Example: a difference of "3.5" gives "3.5 dB" when valid is "1", and "3.5 dB
                    // " followed by dictionary text 1271 for any other valid value.
                    if (valid)
                    {
                        value = diffVar.ValueStr + " dB";
                    }
                    else
                    {
                        value = diffVar.ValueStr + " dB " + arg.Dictionary.Text("1271");
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Returns the enable-flag names for simulation by device family and bus type; null when
        /// the device is neither a Puls nor a Flex type.
        /// </summary>
        [DtmFunction("Auswahl des Parameternames für den Simulationswert")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string[] GetParNameSimulationEnableValues(DtmMethodArgument arg)
        {
            var vegarDevType = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.BusTypes busType = vegarDevType.BusType;

            // Puls devices share the three measured-value flags; profibus adds three PA
            // function-block flags, foundation fieldbus three FF ones, and any other bus a
            // current-output flag.
            if (IsPuls(vegarDevType))
            {
                if (busType == ZalvarenSubDeviceId.BusTypes.pb)
                {
                    return new string[] { "SimulationPhysical_Enable", "SimulationPercent_Enable", "SimulationLinPercent_Enable", "PA_FB1_Simulate_Enabled", "PA_FB2_Simulate_Enabled", "PA_FB3_Simulate_Enabled" };
                }
                else if (busType == ZalvarenSubDeviceId.BusTypes.ff)
                {
                    return new string[] { "SimulationPhysical_Enable", "SimulationPercent_Enable", "SimulationLinPercent_Enable", "FF_FB1_Simulate_EnableDisable", "FF_FB2_Simulate_EnableDisable", "FF_FB3_Simulate_EnableDisable" };
                }
                else
                {
                    return new string[] { "SimulationPhysical_Enable", "SimulationPercent_Enable", "SimulationLinPercent_Enable", "SimulationCurrent_Enable" };
                }
            }

            // Flex devices list level and interface flags plus temperature; the last entries vary
            // by bus in the same way, with two current outputs for any bus that is neither pb nor
            // ff.
            if (IsFlex(vegarDevType))
            {
                if (busType == ZalvarenSubDeviceId.BusTypes.pb)
                {
                    // This list has no Simulation_Dielectricity enable name although the value
                    // list has one, so the two arrays cannot be matched by index.
                    return new string[] { "Level_SimulationPhysical_Enable", "Level_SimulationHeight_Enable", "Level_SimulationPercent_Enable", "Level_SimulationLinPercent_Enable", "Level_SimulationReliability_Enable", "Interface_SimulationPhysical_Enable", "Interface_SimulationHeight_Enable", "Interface_SimulationPercent_Enable", "Interface_SimulationLinPercent_Enable", "Interface_SimulationReliability_Enable", "Simulation_Temperature_Enable", "PA_FB1_Simulate_Enabled", "PA_FB2_Simulate_Enabled", "PA_FB3_Simulate_Enabled" };
                }
                else if (busType == ZalvarenSubDeviceId.BusTypes.ff)
                {
                    return new string[] { "Level_SimulationPhysical_Enable", "Level_SimulationHeight_Enable", "Level_SimulationPercent_Enable", "Level_SimulationLinPercent_Enable", "Level_SimulationReliability_Enable", "Interface_SimulationPhysical_Enable", "Interface_SimulationHeight_Enable", "Interface_SimulationPercent_Enable", "Interface_SimulationLinPercent_Enable", "Interface_SimulationReliability_Enable", "Simulation_Temperature_Enable", "FF_FB1_Simulate_EnableDisable", "FF_FB2_Simulate_EnableDisable", "FF_FB3_Simulate_EnableDisable" };
                }
                else
                {
                    return new string[] { "Level_SimulationPhysical_Enable", "Level_SimulationHeight_Enable", "Level_SimulationPercent_Enable", "Level_SimulationLinPercent_Enable", "Level_SimulationReliability_Enable", "Interface_SimulationPhysical_Enable", "Interface_SimulationHeight_Enable", "Interface_SimulationPercent_Enable", "Interface_SimulationLinPercent_Enable", "Interface_SimulationReliability_Enable", "Simulation_Temperature_Enable", "MainCurrentOutput_Simulation_Enable", "SecondCurrentOutput_Simulation_Enable" };
                }
            }

            return null;
        }
        
        /// <summary>
        /// Returns the simulated-value names by device family and bus type, null for devices of
        /// neither family.
        /// </summary>
        [DtmFunction("Auswahl des Parameternames für den Simulationswert")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string[] GetParNameSimulationValues(DtmMethodArgument arg)
        {
            var vegarDevType = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.BusTypes busType = vegarDevType.BusType;

            if (IsPuls(vegarDevType))
            {
                if (busType == ZalvarenSubDeviceId.BusTypes.pb)
                {
                    return new string[] { "SimulationPhysical", "SimulationPercent", "SimulationLinPercent", "PA_FB1_Simulate", "PA_FB2_Simulate", "PA_FB3_Simulate" };
                }
                else if (busType == ZalvarenSubDeviceId.BusTypes.ff)
                {
                    return new string[] { "SimulationPhysical", "SimulationPercent", "SimulationLinPercent", "FF_FB1_Simulate", "FF_FB2_Simulate", "FF_FB3_Simulate" };
                }
                else
                {
                    return new string[] { "SimulationPhysical", "SimulationPercent", "SimulationLinPercent", "SimulationCurrent" };
                }
            }

            // Flex also handles modbus apart: it gets the level, interface, temperature and
            // dielectricity values with no function-block or current-output entries, while
            // GetParNameSimulationEnableValues sends modbus to its default list with current
            // outputs.
            if (IsFlex(vegarDevType))
            {
                if (busType == ZalvarenSubDeviceId.BusTypes.pb)
                {
                    return new string[] { "Level_SimulationPhysical", "Level_SimulationHeight", "Level_SimulationPercent", "Level_SimulationLinPercent", "Level_SimulationReliability", "Interface_SimulationPhysical", "Interface_SimulationHeight", "Interface_SimulationPercent", "Interface_SimulationLinPercent", "Interface_SimulationReliability", "Simulation_Temperature", "Simulation_Dielectricity", "PA_FB1_Simulate", "PA_FB2_Simulate", "PA_FB3_Simulate" };
                }
                else if (busType == ZalvarenSubDeviceId.BusTypes.ff)
                {
                    return new string[] { "Level_SimulationPhysical", "Level_SimulationHeight", "Level_SimulationPercent", "Level_SimulationLinPercent", "Level_SimulationReliability", "Interface_SimulationPhysical", "Interface_SimulationHeight", "Interface_SimulationPercent", "Interface_SimulationLinPercent", "Interface_SimulationReliability", "Simulation_Temperature", "Simulation_Dielectricity", "FF_FB1_Simulate", "FF_FB2_Simulate", "FF_FB3_Simulate" };
                }
                else if (busType == ZalvarenSubDeviceId.BusTypes.modbus)
                {
                    return new string[] { "Level_SimulationPhysical", "Level_SimulationHeight", "Level_SimulationPercent", "Level_SimulationLinPercent", "Level_SimulationReliability", "Interface_SimulationPhysical", "Interface_SimulationHeight", "Interface_SimulationPercent", "Interface_SimulationLinPercent", "Interface_SimulationReliability", "Simulation_Temperature", "Simulation_Dielectricity" };
                }
                else
                {
                    return new string[] { "Level_SimulationPhysical", "Level_SimulationHeight", "Level_SimulationPercent", "Level_SimulationLinPercent", "Level_SimulationReliability", "Interface_SimulationPhysical", "Interface_SimulationHeight", "Interface_SimulationPercent", "Interface_SimulationLinPercent", "Interface_SimulationReliability", "Simulation_Temperature", "Simulation_Dielectricity", "MainCurrentOutput_Simulation", "SecondCurrentOutput_Simulation" };
                }
            }

            return null;
        }

        /// <summary>
        /// Decides whether one simulation field, named by arg.ValueToCheck, is shown: value fields
        /// are hidden while no simulation runs, and each enable/value pair is shown only when
        /// Simulation_MeasuredValueSelection holds its code.
        /// </summary>
        [DtmFunction("steuert Sichtbarkeit von Simulationswerten")]
        [UsedVariables("Simulation_MeasuredValueSelection")]
        [UsedFunctions("GetParNameSimulationEnableValues")]
        public override bool SimulationValueVisible(DtmMethodArgument arg)
        {
            var vegarDevType = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            // A non-null name from GetActiveSimulationName counts as a running simulation.
            bool simuActive = (GetActiveSimulationName(arg) != null);

            if (IsPuls(vegarDevType))
            {
                // This first switch lists only value fields, so enable fields pass through to the
                // selection check even with no simulation running.
                if (!simuActive)
                {
                    switch (arg.ValueToCheck)
                    {
                        case "SimulationPhysical_Value":
                        case "SimulationPercent_Value":
                        case "SimulationCurrent_Value":
                        case "SimulationLinPercent_Value":
                        // Simulation_Temperature_Value is hidden here for Puls devices but has no
                        // case in the selection switch below, so while a simulation runs it goes
                        // on to the Flex check.
                        case "Simulation_Temperature_Value":
                        case "PA_FB1_Simulate_Value":
                        case "PA_FB2_Simulate_Value":
                        case "PA_FB3_Simulate_Value":
                        case "FF_FB1_Simulate_SimulateValue":
                        case "FF_FB2_Simulate_SimulateValue":
                        case "FF_FB3_Simulate_SimulateValue":
                            return false;
                    }
                }

                // The selection is read only after the inactive case is handled, and only for Puls
                // or Flex devices.
                int simuSelVariable = arg.Variables.GetVariable("Simulation_MeasuredValueSelection").ValueInt;

                // Example: with a simulation running and selection 1, SimulationPercent_Value
                // returns true and SimulationPhysical_Value returns false, since it needs 0.
                switch (arg.ValueToCheck)
                {
                    case "SimulationPhysical_Enable":
                    case "SimulationPhysical_Value":
                        return (simuSelVariable == 0);
                    case "SimulationPercent_Enable":
                    case "SimulationPercent_Value":
                        return (simuSelVariable == 1);
                    case "SimulationLinPercent_Enable":
                    case "SimulationLinPercent_Value":
                        return (simuSelVariable == 2);

                    case "SimulationCurrent_Enable":
                    case "SimulationCurrent_Value":
                        return (simuSelVariable == 4);

                    // PA and FF function blocks share codes 7, 8 and 9, which works because a
                    // device has only one bus type and so only one of the two name sets.
                    case "PA_FB1_Simulate_Enabled":
                    case "PA_FB1_Simulate_Value":
                        return (simuSelVariable == 7);
                    case "PA_FB2_Simulate_Enabled":
                    case "PA_FB2_Simulate_Value":
                        return (simuSelVariable == 8);
                    case "PA_FB3_Simulate_Enabled":
                    case "PA_FB3_Simulate_Value":
                        return (simuSelVariable == 9);

                    case "FF_FB1_Simulate_EnableDisable":
                    case "FF_FB1_Simulate_SimulateValue":
                        return (simuSelVariable == 7);
                    case "FF_FB2_Simulate_EnableDisable":
                    case "FF_FB2_Simulate_SimulateValue":
                        return (simuSelVariable == 8);
                    case "FF_FB3_Simulate_EnableDisable":
                    case "FF_FB3_Simulate_SimulateValue":
                        return (simuSelVariable == 9);
                }
            }

            // A Puls field with no match in its selection switch also comes here; when IsFlex is
            // false it reaches the final return true.
            if (IsFlex(vegarDevType))
            {
                if (!simuActive)
                {
                    switch (arg.ValueToCheck)
                    {
                        case "Interface_SimulationPhysical_Value":
                        case "MainCurrentOutput_Simulation_Value":
                        case "Interface_SimulationHeight_Value":
                        case "Level_SimulationLinPercent_Value":
                        case "Interface_SimulationPercent_Value":
                        case "Level_SimulationReliability_Value":
                        case "Interface_SimulationLinPercent_Value":
                        case "SecondCurrentOutput_Simulation_Value":
                        case "Interface_SimulationReliability_Value":
                        case "Simulation_LayerThickness_Value":
                        case "Simulation_Dielectricity_Value":
                        case "Level_SimulationPhysical_Value":
                        case "Level_SimulationHeight_Value":
                        case "Simulation_Temperature_Value":
                        case "Level_SimulationPercent_Value":
                        case "FF_FB1_Simulate_SimulateValue":
                        case "FF_FB2_Simulate_SimulateValue":
                        case "FF_FB3_Simulate_SimulateValue":
                        case "PA_FB1_Simulate_Value":
                        case "PA_FB2_Simulate_Value":
                        case "PA_FB3_Simulate_Value":
                            return false;
                    }
                }

                int simuSelVariable = arg.Variables.GetVariable("Simulation_MeasuredValueSelection").ValueInt;

                // Flex codes: level physical 0, percent 1, linearized 2, main current 4,
                // temperature 5, height 6, function blocks 7–9, level reliability 11,
                // dielectricity 12, interface physical 13, percent 14, linearized 15, height 17,
                // reliability 18, layer thickness 19, second current 20.
                switch (arg.ValueToCheck)
                {
                    case "Interface_SimulationPhysical_Enable":
                    case "Interface_SimulationPhysical_Value":
                        return (simuSelVariable == 13);
                    case "Interface_SimulationHeight_Enable":
                    case "Interface_SimulationHeight_Value":
                        return (simuSelVariable == 17);
                    case "Interface_SimulationPercent_Enable":
                    case "Interface_SimulationPercent_Value":
                        return (simuSelVariable == 14);
                    case "Interface_SimulationLinPercent_Enable":
                    case "Interface_SimulationLinPercent_Value":
                        return (simuSelVariable == 15);
                    case "Interface_SimulationReliability_Value":
                    case "Interface_SimulationReliability_Enable":
                        return (simuSelVariable == 18);
                    case "Simulation_LayerThickness_Enable":
                    case "Simulation_LayerThickness_Value":
                        return (simuSelVariable == 19);
                    case "Simulation_Dielectricity_Enable":
                    case "Simulation_Dielectricity_Value":
                        return (simuSelVariable == 12);
                    case "Level_SimulationPhysical_Enable":
                    case "Level_SimulationPhysical_Value":
                        return (simuSelVariable == 0);
                    case "Level_SimulationHeight_Enable":
                    case "Level_SimulationHeight_Value":
                        return (simuSelVariable == 6);
                    case "Level_SimulationPercent_Enable":
                    case "Level_SimulationPercent_Value":
                        return (simuSelVariable == 1);
                    case "Level_SimulationLinPercent_Enable":
                    case "Level_SimulationLinPercent_Value":
                        return (simuSelVariable == 2);
                    case "Level_SimulationReliability_Enable":
                    case "Level_SimulationReliability_Value":
                        return (simuSelVariable == 11);
                    case "Simulation_Temperature_Enable":
                    case "Simulation_Temperature_Value":
                        return (simuSelVariable == 5);
                    case "MainCurrentOutput_Simulation_Enable":
                    case "MainCurrentOutput_Simulation_Value":
                        return (simuSelVariable == 4);
                    case "SecondCurrentOutput_Simulation_Enable":
                    case "SecondCurrentOutput_Simulation_Value":
                        return (simuSelVariable == 20);
                    case "PA_FB1_Simulate_Enabled":
                    case "PA_FB1_Simulate_Value":
                        return (simuSelVariable == 7);
                    case "PA_FB2_Simulate_Enabled":
                    case "PA_FB2_Simulate_Value":
                        return (simuSelVariable == 8);
                    case "PA_FB3_Simulate_Enabled":
                    case "PA_FB3_Simulate_Value":
                        return (simuSelVariable == 9);
                    case "FF_FB1_Simulate_EnableDisable":
                    case "FF_FB1_Simulate_SimulateValue":
                        return (simuSelVariable == 7);
                    case "FF_FB2_Simulate_EnableDisable":
                    case "FF_FB2_Simulate_SimulateValue":
                        return (simuSelVariable == 8);
                    case "FF_FB3_Simulate_EnableDisable":
                    case "FF_FB3_Simulate_SimulateValue":
                        return (simuSelVariable == 9);
                }
            }

            // Any field named in no case, and every field on devices of neither family, stays
            // visible.
            return true;
        }
    }
}
