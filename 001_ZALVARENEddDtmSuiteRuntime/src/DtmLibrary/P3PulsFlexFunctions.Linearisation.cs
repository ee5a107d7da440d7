/*
 * Supplies device-specific handlers for the Puls and Flex device families. Each handler reads and
 * writes instance variables, dictionary texts and context data only through the DtmMethodArgument
 * it receives, so the class keeps no state of its own between calls. Most handlers first test the
 * device type with IsPuls or IsFlex, then either do nothing, return a neutral value, or defer to
 * the base class for the other family. PostEditSimulationEnabled relies on
 * GetMeasuredValueVariable to turn a simulation selection number into a measured-value variable,
 * and the three Modbus statistics texts share GetRs484Statistics. The linearisation table, its two
 * column headers and the table-edit conversion all take their variable names from
 * LinTableParameterNames, so they agree on the ranges they use.
 */
using System;
using System.Collections;
using ZALVAREN.EddDtmSuite.Runtime;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
/// <summary>
/// class for device spezific functions for the PULS and FLEX series
/// </summary>
public partial class P3PulsFlexFunctions : P3Functions 
{
    /// <summary>
    /// Auswahl des Simulationswertes
    /// </summary>
    [DtmFunction("Post Edit für die Auswahl des Simulationswertes")]
    [UsedVariables("Simulation_MeasuredValueSelection")]
    [UsedFunctions("")]
    public void PostEditSimulationEnabled(DtmMethodArgument arg)
    {
        // The device type id decides both the family (Puls or Flex) and the bus type. The bus type
        // only matters for selections 7 to 9, where any value other than pb selects the FF_
        // variable names.
        ZalvarenSubDeviceId zalvarenDtm = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
        ZalvarenSubDeviceId.BusTypes bustype = zalvarenDtm.BusType;

        // The selection number chooses both which measured value is read and which simulation
        // variable receives it. The two switches below must stay in step with the cases in
        // GetMeasuredValueVariable, otherwise a selection would read one value and write another,
        // or nothing.
        var selection = arg.Variables.GetVariable("Simulation_MeasuredValueSelection").ValueInt;
        // Null comes back for a selection the family does not list, for example 3 on either
        // family; then neither switch below writes anything.
        InstanceVariable MeasurementValueVar = this.GetMeasuredValueVariable(arg, selection, bustype);
        // The value is copied only when the measured variable is fully loaded, so a partially read
        // value never ends up in a simulation variable.
        if ((IsPuls(zalvarenDtm)) && MeasurementValueVar != null && MeasurementValueVar.Status == InstanceVariables.InstanceDataStatusTypes.allDataLoaded)
        {
            // measv is the current reading as a double; it is stored with SetOfflineValue in the
            // simulation variable that matches the selection.
            var measv = MeasurementValueVar.ValueDbl;
            // Cases are matched on the selection's string form, so the string labels here carry
            // the same numbers that GetMeasuredValueVariable switches on as integers.
            switch (selection.ToString())
            {
                case "0": //Distanz 
                    // Selection 0 on a Puls device copies the distance reading into
                    // SimulationPhysical_Value; 1, 2 and 4 follow the same pattern with their own
                    // pair of variables.
                    arg.Variables.GetVariable("SimulationPhysical_Value").SetOfflineValue(measv);
                    break;
                case "1": // Prozent
                    arg.Variables.GetVariable("SimulationPercent_Value").SetOfflineValue(measv);
                    break;
                case "2": // linearisiert in Prozent
                    arg.Variables.GetVariable("SimulationLinPercent_Value").SetOfflineValue(measv);
                    break;
                case "4": // 4...20mA-Stromausgang
                    arg.Variables.GetVariable("SimulationCurrent_Value").SetOfflineValue(measv);
                    break;
                // Selections 7, 8 and 9 stand for bus function blocks 1 to 3. The pb bus type
                // writes the PA_ simulate variable, and every other bus type writes the FF_ one.
                case "7": // Bus Funktionsblock 1
                    if (bustype == ZalvarenSubDeviceId.BusTypes.pb)
                    {
                        arg.Variables.GetVariable("PA_FB1_Simulate_Value").SetOfflineValue(measv);
                    }
                    else
                    {
                        arg.Variables.GetVariable("FF_FB1_Simulate_SimulateValue").SetOfflineValue(measv);
                    }
                    break;
                case "8": // Bus Funktionsblock 2
                    if (bustype == ZalvarenSubDeviceId.BusTypes.pb)
                    {
                        arg.Variables.GetVariable("PA_FB2_Simulate_Value").SetOfflineValue(measv);
                    }
                    else
                    {
                        arg.Variables.GetVariable("FF_FB2_Simulate_SimulateValue").SetOfflineValue(measv);
                    }
                    break;
                case "9": // Bus Funktionsblock 3
                    if (bustype == ZalvarenSubDeviceId.BusTypes.pb)
                    {
                        arg.Variables.GetVariable("PA_FB3_Simulate_Value").SetOfflineValue(measv);
                    }
                    else
                    {
                        arg.Variables.GetVariable("FF_FB3_Simulate_SimulateValue").SetOfflineValue(measv);
                    }
                    break;
                // Any other Puls selection leaves all simulation variables unchanged.
                default:
                    break;
            }
        }
        // This is a separate if rather than an else. For a Flex device the Puls switch has been
        // skipped, and this switch covers the larger Flex set of selection numbers: 0 to 2, 4 to
        // 9, 11 to 15 and 17 to 20.
        if ((IsFlex(zalvarenDtm)) && MeasurementValueVar != null && MeasurementValueVar.Status == InstanceVariables.InstanceDataStatusTypes.allDataLoaded)
        {
            var measv = MeasurementValueVar.ValueDbl;
            switch (selection.ToString())
            {
                // Several Flex values come as an Interface_ and a Level_ variant with different
                // selection numbers. For example, 13 and 0 are both distance selections but write
                // to different simulation variables.
                case "13": // Distanz Interface
                    arg.Variables.GetVariable("Interface_SimulationPhysical_Value").SetOfflineValue(measv);
                    break;
                case "17": // Füllhöhe Interface
                    arg.Variables.GetVariable("Interface_SimulationHeight_Value").SetOfflineValue(measv);
                    break;
                case "14": // Prozent Interface
                    arg.Variables.GetVariable("Interface_SimulationPercent_Value").SetOfflineValue(measv);
                    break;
                case "15": // linearisiert in Prozent Interface
                    arg.Variables.GetVariable("Interface_SimulationLinPercent_Value").SetOfflineValue(measv);
                    break;
                case "18": // Zuverlässigkeit Interface
                    arg.Variables.GetVariable("Interface_SimulationReliability_Value").SetOfflineValue(measv);
                    break;
                case "19": // Schichtdicke
                    arg.Variables.GetVariable("Simulation_LayerThickness_Value").SetOfflineValue(measv);
                    break;
                case "12": // DK-Wert
                    arg.Variables.GetVariable("Simulation_Dielectricity_Value").SetOfflineValue(measv);
                    break;
                case "0": // Distanz Level
                    arg.Variables.GetVariable("Level_SimulationPhysical_Value").SetOfflineValue(measv);
                    break;
                case "6": // Füllhöhe Level
                    arg.Variables.GetVariable("Level_SimulationHeight_Value").SetOfflineValue(measv);
                    break;
                case "1": // Prozent Level
                    arg.Variables.GetVariable("Level_SimulationPercent_Value").SetOfflineValue(measv);
                    break;
                case "2": // linearisiert in Prozent Level
                    arg.Variables.GetVariable("Level_SimulationLinPercent_Value").SetOfflineValue(measv);
                    break;
                case "11": // Zuverlässigkeit Level
                    arg.Variables.GetVariable("Level_SimulationReliability_Value").SetOfflineValue(measv);
                    break;
                case "5": // Temperatur
                    arg.Variables.GetVariable("Simulation_Temperature_Value").SetOfflineValue(measv);
                    break;
                case "4": // Stromausgang 1
                    arg.Variables.GetVariable("MainCurrentOutput_Simulation_Value").SetOfflineValue(measv);
                    break;
                case "20": // Stromausgang 2
                    arg.Variables.GetVariable("SecondCurrentOutput_Simulation_Value").SetOfflineValue(measv);
                    break;
                // This is the same bus-dependent split as on the Puls branch: pb writes the PA_
                // variable, any other bus type the FF_ one.
                case "7": // Bus Funktionsblock 1
                    if (bustype == ZalvarenSubDeviceId.BusTypes.pb)
                    {
                        arg.Variables.GetVariable("PA_FB1_Simulate_Value").SetOfflineValue(measv);
                    }
                    else
                    {
                        arg.Variables.GetVariable("FF_FB1_Simulate_SimulateValue").SetOfflineValue(measv);
                    }
                    break;
                case "8": // Bus Funktionsblock 2
                    if (bustype == ZalvarenSubDeviceId.BusTypes.pb)
                    {
                        arg.Variables.GetVariable("PA_FB2_Simulate_Value").SetOfflineValue(measv);
                    }
                    else
                    {
                        arg.Variables.GetVariable("FF_FB2_Simulate_SimulateValue").SetOfflineValue(measv);
                    }
                    break;
                case "9": // Bus Funktionsblock 3
                    if (bustype == ZalvarenSubDeviceId.BusTypes.pb)
                    {
                        arg.Variables.GetVariable("PA_FB3_Simulate_Value").SetOfflineValue(measv);
                    }
                    else
                    {
                        arg.Variables.GetVariable("FF_FB3_Simulate_SimulateValue").SetOfflineValue(measv);
                    }
                    break;
                // Unlisted Flex selections, such as 3, 10 or 16, change nothing.
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// sichtbarkeit zusatzelektronik
    /// </summary>
    /// <param name="arg"></param>
    /// <returns></returns>
    [DtmFunction("Zusatzelektronik vorhanden")]
    [UsedVariables("DeviceConfig_AdditionalElectronicsType")]
    [UsedFunctions("")]
    public override bool AddElectronicsVisible(DtmMethodArgument arg)
    {
        // Puls devices with a firmware version below 4020000 never show the additional
        // electronics, whatever the configuration variable holds. For every other device the
        // firmware is not checked.
        if(IsPuls(arg.Context.DeviceTypeId) && arg.Context.OnlineInfo.FirmwareVersion < 4020000)
        {
            return false;
        }
        // The variable may be absent, hence the null check before its value is read.
        InstanceVariable DevConfigAddElectronicsVar = arg.Variables.GetVariable("DeviceConfig_AdditionalElectronicsType");
        // The result is true only for a positive type value other than 2. For example, 1 or 3
        // gives true, while 0, 2 or a negative value gives false.
        return (DevConfigAddElectronicsVar != null) && (DevConfigAddElectronicsVar.ValueInt > 0) && (DevConfigAddElectronicsVar.ValueInt != 2);
    }

    private InstanceVariable GetMeasuredValueVariable(DtmMethodArgument arg, int selectionId, ZalvarenSubDeviceId.BusTypes busType)
    {
        // The device family is derived again from the context rather than passed in, so the caller
        // only supplies the selection and the bus type.
        ZalvarenSubDeviceId zalvarenDtm = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
        // The Puls switch returns directly for its listed selections. An unlisted selection falls
        // out of the switch and reaches the Flex check below.
        if (IsPuls(zalvarenDtm))
        {
            // Puls selections 0 to 2 and 4 give device values, and 7 to 9 give the output value of
            // bus function block 1 to 3.
            switch (selectionId)
            {
                case 0: // Distanz
                    return arg.Variables.GetVariable("Distance");
                case 1: // Prozent
                    return arg.Variables.GetVariable("Percent");
                case 2: // linearisiert in Prozent
                    return arg.Variables.GetVariable("LinPercent");
                case 4: // 4...20mA-Stromausgang
                    return arg.Variables.GetVariable("Current");
                case 7: // Bus Funktionsblock 1
                    // For pb the PA_ block output is returned; for every other bus type the FF_
                    // one.
                    if (busType == ZalvarenSubDeviceId.BusTypes.pb)
                    {
                        return arg.Variables.GetVariable("PA_FB1_Out_Value");
                    }
                    else
                    {
                        return arg.Variables.GetVariable("FF_FB1_Out_Value");
                    }
                case 8: // Bus Funktionsblock 2
                    if (busType == ZalvarenSubDeviceId.BusTypes.pb)
                    {
                        return arg.Variables.GetVariable("PA_FB2_Out_Value");
                    }
                    else
                    {
                        return arg.Variables.GetVariable("FF_FB2_Out_Value");
                    }
                case 9: // Bus Funktionsblock 3
                    if (busType == ZalvarenSubDeviceId.BusTypes.pb)
                    {
                        return arg.Variables.GetVariable("PA_FB3_Out_Value");
                    }
                    else
                    {
                        return arg.Variables.GetVariable("FF_FB3_Out_Value");
                    }
                default:
                    break;
            }
        }
        // This is checked independently of the Puls result, so for a device that IsFlex reports,
        // the Flex selection table below applies.
        if (IsFlex(zalvarenDtm))
        {
            // Flex selection numbers are not contiguous. Each listed number returns its own
            // variable, and the numbers must match the string cases in PostEditSimulationEnabled.
            switch (selectionId)
            {
                // Dynamische Werte für Simulation
                case 13: // Distanz Interface
                    // Distance and filling height for the same layer are Value1 and Value2 of one
                    // variable group. Likewise, percent and linearised percent are Value1 and
                    // Value2 of the ProportionalValueAndLinValues group.
                    return arg.Variables.GetVariable("Interface_PhysicalDistanceAndHeightValues_Value1");
                case 17: // Füllhöhe Interface
                    return arg.Variables.GetVariable("Interface_PhysicalDistanceAndHeightValues_Value2");
                case 14: // Prozent Interface
                    return arg.Variables.GetVariable("Interface_ProportionalValueAndLinValues_Value1");
                case 15: // linearisiert in Prozent Interface
                    return arg.Variables.GetVariable("Interface_ProportionalValueAndLinValues_Value2");
                case 18: // Zuverlässigkeit Interface
                    return arg.Variables.GetVariable("Interface_ReliabilityValue_Value");
                case 19: // Schichtdicke
                    return arg.Variables.GetVariable("LayerThicknessValue_Value");
                case 12: // DK-Wert
                    return arg.Variables.GetVariable("DielectricityValue_Value");
                case 0: // Distanz Level
                    return arg.Variables.GetVariable("Level_PhysicalDistanceAndHeightValues_Value1");
                case 6: // Füllhöhe Level
                    return arg.Variables.GetVariable("Level_PhysicalDistanceAndHeightValues_Value2");
                case 1: // Prozent Level
                    return arg.Variables.GetVariable("Level_ProportionalValueAndLinValues_Value1");
                case 2: // linearisiert in Prozent Level
                    return arg.Variables.GetVariable("Level_ProportionalValueAndLinValues_Value2");
                case 11: // Zuverlässigkeit Level
                    return arg.Variables.GetVariable("Level_ReliabilityValue_Value");
                case 5: // Temperatur
                    return arg.Variables.GetVariable("ElectronicTemperatureValue_Value");
                case 4: // Stromausgang 1
                    return arg.Variables.GetVariable("MainCurrentValue_Value");
                case 20: // Stromausgang 2
                    return arg.Variables.GetVariable("SecondCurrent_Value_Value");
                case 7: // Bus Funktionsblock 1
                    if (busType == ZalvarenSubDeviceId.BusTypes.pb)
                    {
                        return arg.Variables.GetVariable("PA_FB1_Out_Value");
                    }
                    else
                    {
                        return arg.Variables.GetVariable("FF_FB1_Out_Value");
                    }
                case 8: // Bus Funktionsblock 2
                    if (busType == ZalvarenSubDeviceId.BusTypes.pb)
                    {
                        return arg.Variables.GetVariable("PA_FB2_Out_Value");
                    }
                    else
                    {
                        return arg.Variables.GetVariable("FF_FB2_Out_Value");
                    }
                case 9: // Bus Funktionsblock 3
                    if (busType == ZalvarenSubDeviceId.BusTypes.pb)
                    {
                        return arg.Variables.GetVariable("PA_FB3_Out_Value");
                    }
                    else
                    {
                        return arg.Variables.GetVariable("FF_FB3_Out_Value");
                    }
                default:
                    break;
            }
        }
        // This is reached for a device that is neither Puls nor Flex, or for an unlisted
        // selection. Callers must handle the null, as PostEditSimulationEnabled does with its null
        // check.
        return null;
    }

    /// <summary>
    /// Texte für Modbus RS484 Statistik für ASCII-Verbindung
    /// </summary>
    [DtmFunction("Anzeige Modbus RS484 Statistik")]
    [UsedVariables("ModbusCommunicationStatistics_AsciiOkCounter,ModbusCommunicationStatistics_AsciiErrorCounter")]
    [UsedFunctions("")]
    public string GetRs484AsciiStatistics(DtmMethodArgument arg)
    {
        // The three public statistics methods differ only in the pair of counter variable names
        // they hand to GetRs484Statistics.
        return GetRs484Statistics(arg, "ModbusCommunicationStatistics_AsciiOkCounter", "ModbusCommunicationStatistics_AsciiErrorCounter");
    }

    /// <summary>
    /// Texte für Modbus RS484 Statistik für RTU-konforme Verbindung
    /// </summary>
    [DtmFunction("Anzeige Modbus RS484 Statistik")]
    [UsedVariables("ModbusCommunicationStatistics_RtuOkCounter,ModbusCommunicationStatistics_RtuErrorCounter")]
    [UsedFunctions("")]
    public string GetRs485RtuStatistics(DtmMethodArgument arg)
    {
        return GetRs484Statistics(arg, "ModbusCommunicationStatistics_RtuOkCounter", "ModbusCommunicationStatistics_RtuErrorCounter");
    }

    /// <summary>
    /// Texte für Modbus RS484 Statistik für Levelmaster-konforme Verbindung
    /// </summary>
    [DtmFunction("Anzeige Modbus RS484 Statistik")]
    [UsedVariables("ModbusCommunicationStatistics_LevelmasterOkCounter,ModbusCommunicationStatistics_LevelmasterErrorCounter")]
    [UsedFunctions("")]
    public string GetRs485LevelmasterStatistics(DtmMethodArgument arg)
    {
        return GetRs484Statistics(arg, "ModbusCommunicationStatistics_LevelmasterOkCounter", "ModbusCommunicationStatistics_LevelmasterErrorCounter");
    }

    private string GetRs484Statistics(DtmMethodArgument arg, string okVariable, string errorVariable)
    {
        // "---" is returned whenever either counter is missing or not fully loaded, so the display
        // never shows one counter without the other.
        string retval = "---";
        InstanceVariable okStatVar = arg.Variables.GetVariable(okVariable);
        InstanceVariable errStatVar = arg.Variables.GetVariable(errorVariable);
        // Both variables must exist and both must be fully loaded; a single loaded counter is not
        // enough.
        if (okStatVar != null && errStatVar != null && okStatVar.Status == InstanceVariables.InstanceDataStatusTypes.allDataLoaded
            && errStatVar.Status == InstanceVariables.InstanceDataStatusTypes.allDataLoaded)
        {
            // The text has the form "<text>: <ok> / <text> <errors>"; with counters 12 and 3 it
            // reads "<first text>: 12 / <second text> 3". Both counters are shown by their string
            // values, looked up again by name.
            retval = string.Format("{0}: {1} / {2} {3}", arg.Dictionary.Text("Tobin_sId_510"), arg.Variables.GetVariable(okVariable).ValueStr, arg.Dictionary.Text("6451"), arg.Variables.GetVariable(errorVariable).ValueStr);
        }

        return retval;
    }

    /// <summary>
    /// Funktion die bestimmt, welche nächste Seite im Assistenten betreten wird.
    /// </summary>
    /// <param name="arg"></param>
    /// <returns></returns>
    [DtmFunction("Funktion die bestimmt, welche nächste Assistentenseite betreten wird.")]
    [UsedVariables("")]
    [UsedFunctions("CheckNextPageLinAssistSegments, CheckNextPageLinAssistStLyTank, CheckNextPageLinAssistCalcEmptyDistance, CheckNextPageLinAssistCalcHorizontalTankLevel")]
    public override bool LinAssistBranchAction(DtmMethodArgument arg)
    {
        // The result stays false for any page pair not handled below, so an unknown combination
        // never enters the candidate page.
        bool nextPage = false;
        // Flex devices use the base class branching unchanged and skip the switch; the switch
        // applies to every other device.
        if (IsFlex(arg.Context.DeviceTypeId))
        {
            return base.LinAssistBranchAction(arg);
        }
        // WizardData.Name is the current assistant page and ValueToCheck the candidate next page.
        // The method answers whether that candidate is entered.
        switch (arg.WizardData.Name)
        {
            case "LinAssist_Calc_VesselType":
                // From the vessel type page exactly one of the segment and vessel size pages is
                // entered, because the vessel size answer is the negation of the segment answer.
                if (arg.ValueToCheck == "LinAssist_Calc_Segment")
                {
                    nextPage = CheckNextPageLinAssistSegments(arg);
                }
                if (arg.ValueToCheck == "LinAssist_Calc_VesselSize")
                {
                    nextPage = !CheckNextPageLinAssistSegments(arg);
                }
                break;
            case "LinAssist_Calc_VesselSize":
                // From the vessel size page, entering the upper end page depends on
                // CheckNextPageLinAssistStLyTank, while the fading out page is always entered.
                if (arg.ValueToCheck == "LinAssist_Calc_UpperEnd")
                {
                    nextPage = CheckNextPageLinAssistStLyTank(arg);
                }
                if (arg.ValueToCheck == "LinAssist_FadingOut")
                {
                    nextPage = true;
                }
                break;
            case "LinAssist_FadingOut":
                // From the fading out page, the empty distance and horizontal tank level pages
                // each depend on their own check; any other candidate stays false.
                if (arg.ValueToCheck == "LinAssist_Calc_EmptyDistance")
                {
                    nextPage = CheckNextPageLinAssistCalcEmptyDistance(arg);
                }
                else if (arg.ValueToCheck == "LinAssist_Calc_HorizontalTankLevel")
                {
                    nextPage = CheckNextPageLinAssistCalcHorizontalTankLevel(arg);
                }
                break;
            default:
                break;
        }

        return nextPage;
    }
    /// <summary>
    /// Zusammenfassung der Abgleichdaten füllt die Liste auf die in der ersten Datenzeile angezeigt wird.
    /// </summary>
    /// <param name="arg"></param>
    /// <returns></returns>
    [DtmFunction("Einträge für die Zusammenfassung der Linearisierung")]
    [UsedVariables("")]
    [UsedFunctions("")]
    public AssistantSummaryItem[] WizzardSummaryLinAssist(DtmMethodArgument arg)
    {
        // The unit list is built from the device type's unit table selection. Its Unit lookups
        // turn the integer unit codes of DeviceUnit and the scaling unit into display text.
        UnitList unitList = new UnitList(arg.Context.TypeData.UnitTableSelection);
        // Items are collected in an ArrayList in display order and copied into a typed array at
        // the end.
        ArrayList summaryItems = new ArrayList();
        AssistantSummaryItem summaryItem;

        // The summary always has eight entries in fixed order: a caption, maximum and minimum
        // physical value, a second caption, then scaling unit, scaling format, maximum scale and
        // minimum scale. Captions carry only a Label; value entries also carry a Value.
        summaryItem = new AssistantSummaryItem();
        summaryItem.ItemType = AssistantSummaryItem.SummaryType.Caption;
        summaryItem.Label = arg.Dictionary.Text("3501");
        summaryItems.Add(summaryItem);

        // Both physical values use the decimal count from FormatInfoDeviceUnit and are followed by
        // a space and the device unit text.
        int accuracy = this.FormatInfoDeviceUnit(arg);
        string unit = unitList.Unit(arg.Variables.GetVariable("DeviceUnit").ValueInt);

        summaryItem = new AssistantSummaryItem();
        summaryItem.ItemType = AssistantSummaryItem.SummaryType.Value;
        summaryItem.Label = arg.Dictionary.Text("Mira_sId_205");
        // The variable names come from GetParNameMaxPhysicalValue and GetParNameMinPhysicalValue
        // rather than fixed strings, so the summary reads whatever names those helpers return for
        // the device.
        summaryItem.Value = GetFormatedValue(arg.Variables.GetVariable(this.GetParNameMaxPhysicalValue(arg)).ValueDbl, accuracy) + " " + unit;
        summaryItems.Add(summaryItem);

        summaryItem = new AssistantSummaryItem();
        summaryItem.ItemType = AssistantSummaryItem.SummaryType.Value;
        summaryItem.Label = arg.Dictionary.Text("Mira_sId_206");
        summaryItem.Value = GetFormatedValue(arg.Variables.GetVariable(this.GetParNameMinPhysicalValue(arg)).ValueDbl, accuracy) + " " + unit;
        summaryItems.Add(summaryItem);

        summaryItem = new AssistantSummaryItem();
        summaryItem.ItemType = AssistantSummaryItem.SummaryType.Caption;
        summaryItem.Label = arg.Dictionary.Text("3904");
        summaryItems.Add(summaryItem);

        summaryItem = new AssistantSummaryItem();
        summaryItem.ItemType = AssistantSummaryItem.SummaryType.Value;
        summaryItem.Label = arg.Dictionary.Text("2607");
        // The scaling unit entry shows only the unit text looked up from the integer unit code,
        // with no number.
        summaryItem.Value = unitList.Unit(arg.Variables.GetVariable(this.GetParNameScalingUnit(arg)).ValueInt);
        summaryItems.Add(summaryItem);

        summaryItem = new AssistantSummaryItem();
        summaryItem.ItemType = AssistantSummaryItem.SummaryType.Value;
        summaryItem.Label = arg.Dictionary.Text("4616");
        // The scaling entries are formatted by DocumentationUtil.FormattedVariableValue, together
        // with the parameter of the same name found in arg.ParameterList and the block number.
        Parameter LinAssistParam = arg.ParameterList.Items.GetItemByName(GetParNameScalingFormat(arg));
        summaryItem.Value = DocumentationUtil.FormattedVariableValue(GetParNameScalingFormat(arg), arg.Context, arg.Variables, LinAssistParam, arg.Dictionary, arg.BlockNo);
        summaryItems.Add(summaryItem);

        summaryItem = new AssistantSummaryItem();
        summaryItem.ItemType = AssistantSummaryItem.SummaryType.Value;
        summaryItem.Label = arg.Dictionary.Text("2624");
        // LinAssistParam is reassigned before each scaling entry, so each entry is formatted with
        // its own parameter.
        LinAssistParam = arg.ParameterList.Items.GetItemByName(GetParNameMaxScale(arg));
        summaryItem.Value = DocumentationUtil.FormattedVariableValue(GetParNameMaxScale(arg), arg.Context, arg.Variables, LinAssistParam, arg.Dictionary, arg.BlockNo);
        summaryItems.Add(summaryItem);

        summaryItem = new AssistantSummaryItem();
        summaryItem.ItemType = AssistantSummaryItem.SummaryType.Value;
        summaryItem.Label = arg.Dictionary.Text("2623");
        LinAssistParam = arg.ParameterList.Items.GetItemByName(GetParNameMinScale(arg));
        summaryItem.Value = DocumentationUtil.FormattedVariableValue(GetParNameMinScale(arg), arg.Context, arg.Variables, LinAssistParam, arg.Dictionary, arg.BlockNo);
        summaryItems.Add(summaryItem);

        // The array is sized to exactly Count elements, so CopyTo fills it with no empty slots.
        AssistantSummaryItem[] summaryRetval = new AssistantSummaryItem[summaryItems.Count];
        summaryItems.CopyTo(summaryRetval);
        return summaryRetval;
    }

    /// <summary>
    /// Menüfunktion Wiederholungsprüfung für SIL-Geräte
    /// </summary>
    /// <param name="arg"></param>
    /// <returns></returns>
    [DtmFunction("Funktion: SIL Wiederholungsprüfung erstellen")]
    [UsedVariables("")]
    [UsedFunctions("")]
    public override bool SILProofTestFunctionAvailable(DtmMethodArgument arg)
    {
        // Puls devices never offer the proof test. Other devices need to be Flex, be reported as
        // SIL by IsSIL and as online by IsOnline, so a device of neither family also gets false.
        ZalvarenSubDeviceId zalvarenDtm = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);

        if (IsPuls(zalvarenDtm))
        {
            return false;
        }
        return (IsFlex(zalvarenDtm) && this.IsSIL(arg) && this.IsOnline(arg));
    }

    /// <summary>
    /// Menüfunktion Gerätetest
    /// </summary>
    /// <param name="arg"></param>
    /// <returns></returns>
    [DtmFunction("Funktion: Gerätetest erstellen")]
    [UsedVariables("")]
    [UsedFunctions("")]
    public override bool DeviceTestFunctionAvailable(DtmMethodArgument arg)
    {
        // Available for any device family whenever IsOnline is true.
        return this.IsOnline(arg);
    }

    /// <summary>
    /// Diese Funktion liefert die einzelnen Werte für die Tabelle in der Linearisierung
    /// </summary>
    /// <param name="arg"></param>
    /// <returns></returns>
    [DtmFunction("Daten für Anzeige der Linearisierung im Tabellen-Control")]
    [UsedVariables("MaxScaledValue, MinScaledValue,ScalingFormat,AdjustMaxPhysical,AdjustMinPhysical")]
    [UsedFunctions("")]
    public TableValues GetLinTableGridValues(DtmMethodArgument arg)
    {
        string AdjustMinDeviceVarName, AdjustMaxDeviceVarName, adjustMaxPhysicalVarName, adjustMinPhysicalVarName, ScalingFormatVarName, ScalingUnitVarName;
        // All variable names come from LinTableParameterNames, the same helper used by the header
        // and edit methods.
        this.LinTableParameterNames(arg, out AdjustMinDeviceVarName, out AdjustMaxDeviceVarName, out adjustMaxPhysicalVarName, out adjustMinPhysicalVarName, out ScalingFormatVarName, out ScalingUnitVarName);

        // Only Puls devices get a table; every other device family receives null.
        if (IsPuls(arg.Context.DeviceTypeId))
        {
            InstanceVariableArray AdjustValueX;
            InstanceVariableArray AdjustValueY;
            double adjMinPhy;
            double adjMaxPhy;
            int nbDecimalScale;
            double adjMaxDev;
            double adjMinDev;
            // The casts require LinTabX and LinTabY to be array variables. Their elements are
            // looked up by name as LinTabX0, LinTabX1 and so on, and LinTabY is read with the same
            // indices, so it needs an element for each row.
            AdjustValueX = (InstanceVariableArray)arg.Variables.GetVariable("LinTabX");
            AdjustValueY = (InstanceVariableArray)arg.Variables.GetVariable("LinTabY");

            adjMinPhy = arg.Variables.GetVariable(adjustMinPhysicalVarName).ValueDbl;
            adjMaxPhy = arg.Variables.GetVariable(adjustMaxPhysicalVarName).ValueDbl;
            nbDecimalScale = arg.Variables.GetVariable(ScalingFormatVarName).ValueInt;
            adjMaxDev = arg.Variables.GetVariable(AdjustMaxDeviceVarName).ValueDbl;
            adjMinDev = arg.Variables.GetVariable(AdjustMinDeviceVarName).ValueDbl;
            double nMeasure;
            double nLinMeasure;
            // nAdjustDiff spans the device range and nMeasureDiff the physical range. Both are
            // used only as multipliers, so a zero span yields zeros rather than a division error.
            double nAdjustDiff = adjMaxDev - adjMinDev;
            double nMeasureDiff = (adjMaxPhy - adjMinPhy);
            // The scaled column uses as many decimals as the scaling format variable holds; for
            // example, 2 gives the format "0.00". A negative count would make the string
            // constructor throw.
            string nbdecPhysFormat = "0." + new string('0', nbDecimalScale);

            // The height column uses the decimal count that FormatInfoDeviceUnit returns for the
            // device unit.
            string nbdecHeightFormat = "0." + new string('0', this.FormatInfoDeviceUnit(arg));

            // The five columns are: one-based point number, X percent, Y percent, height computed
            // from X, and scaled value computed from Y.
            int numCols = 5;
            int numRows = 0;
            // Rows run up to and including the first X value of 100 or more; for X values 0, 40,
            // 100, 0 the table gets three rows. If no point reaches 100, every LinTabX point is
            // shown, and an empty array gives zero rows.
            for (int i = 0; i < AdjustValueX.Variables.Count; i++)
            {
                double v = AdjustValueX.Variables["LinTabX" + i.ToString()].ValueDbl;
                numRows = i + 1;
                if (v >= 100)
                {
                    break;
                }
            }

            // The table is sized before filling, and the loop below sets every cell of all five
            // columns, one row per point.
            TableValues table = new TableValues(numCols, numRows);

            for (int i = 0; i < numRows; i++)
            {
                InstanceVariable AdjustPointX = AdjustValueX.Variables["LinTabX" + i.ToString()];
                // The height is the X percentage of the physical span, without adding the physical
                // minimum. With a physical range of 0 to 2 and X = 50, this gives 1.
                nMeasure = AdjustPointX.ValueDbl / 100 * nMeasureDiff;
                table.TableCols[0].TableRows[i] = new TableCell() { Text = string.Format("{0}", i + 1) }; //number

                //processvalue
                table.TableCols[1].TableRows[i] = new TableCell()
                {
                    Text = string.Format("{0:0.00}", AdjustPointX.ValueDbl),
                    IsChanged = (AdjustPointX.Modified != 0),
                    IsDefault = (AdjustPointX.Status == InstanceVariables.InstanceDataStatusTypes.defaultData),
                    IsValid = (AdjustPointX.Status != InstanceVariables.InstanceDataStatusTypes.invalidModified)
                };

                //scaled value
                var AdjustPointY = AdjustValueY.Variables["LinTabY" + i.ToString()];
                // The X and Y cells each take their changed, default and validity flags from their
                // own variable's Modified and Status values.
                table.TableCols[2].TableRows[i] = new TableCell()
                {
                    Text = string.Format("{0:0.00}", AdjustPointY.ValueDbl),
                    IsChanged = (AdjustPointY.Modified != 0),
                    IsDefault = (AdjustPointY.Status == InstanceVariables.InstanceDataStatusTypes.defaultData),
                    IsValid = (AdjustPointY.Status != InstanceVariables.InstanceDataStatusTypes.invalidModified)
                };

                //linvalue
                nLinMeasure = adjMinDev + (nAdjustDiff) * AdjustPointY.ValueDbl / 100;
                // The computed height and scaled cells both take their flags from the Y point
                // rather than computing their own.
                table.TableCols[3].TableRows[i] = new TableCell()
                {
                    Text = nMeasure.ToString(nbdecHeightFormat) ?? "",
                    IsChanged = (AdjustPointY.Modified != 0),
                    IsDefault = (AdjustPointY.Status == InstanceVariables.InstanceDataStatusTypes.defaultData),
                    IsValid = (AdjustPointY.Status != InstanceVariables.InstanceDataStatusTypes.invalidModified)
                };

                // The scaled value maps the Y percentage onto the device range, with its minimum
                // as offset. With a range of 10 to 110 and Y = 25, it gives 10 + 100 * 25 / 100 =
                // 35, printed with the scaling format's decimals.
                table.TableCols[4].TableRows[i] = new TableCell()
                {
                    Text = nLinMeasure.ToString(nbdecPhysFormat) ?? "",
                    IsChanged = (AdjustPointY.Modified != 0),
                    IsDefault = (AdjustPointY.Status == InstanceVariables.InstanceDataStatusTypes.defaultData),
                    IsValid = (AdjustPointY.Status != InstanceVariables.InstanceDataStatusTypes.invalidModified)
                };
            }

            return table;
        }
        return null;
    }

    /// <summary>
    /// dynamische überschrift für die tabelle des linearisierungsassistenten
    /// </summary>
    /// <param name="arg"></param>
    /// <returns></returns>
    [DtmFunction("Linearisierung Spaltenüberschrift Füllhöhe")]
    [UsedVariables("DeviceUnit")]
    [UsedFunctions("")]
    public string GetLinTableHeightHeader(DtmMethodArgument arg)
    {
        // Puls devices get "<text> [<device unit>]"; any other family gets an empty header.
        if (IsPuls(arg.Context.DeviceTypeId))
        {
            int deviceUnit = arg.Variables.GetVariable("DeviceUnit").ValueInt;
            UnitList unitList = new UnitList(arg.Context.TypeData.UnitTableSelection);
            return arg.Dictionary.Text("2003") + " [" + unitList.Unit(deviceUnit) + "]";
        }
        return "";
    }

    /// <summary>
    /// dynamische überschrift für die tabelle des linearisierungsassistenten
    /// </summary>
    /// <param name="arg"></param>
    /// <returns></returns>
    [DtmFunction("Linearisierung Spaltenüberschrift Skaliert")]
    [UsedVariables("ScalingUnitSel")]
    [UsedFunctions("")]
    public string GetLinTableScaledHeader(DtmMethodArgument arg)
    {
        string AdjustMinDeviceVarName, AdjustMaxDeviceVarName, adjustMaxPhysicalVarName, adjustMinPhysicalVarName, ScalingFormatVarName, ScalingUnitVarName;
        // Only the scaling unit name is needed here. Taking it from LinTableParameterNames keeps
        // the header on the same unit variable as the table and edit methods.
        this.LinTableParameterNames(arg, out AdjustMinDeviceVarName, out AdjustMaxDeviceVarName, out adjustMaxPhysicalVarName, out adjustMinPhysicalVarName, out ScalingFormatVarName, out ScalingUnitVarName);

        if (IsPuls(arg.Context.DeviceTypeId))
        {
            int deviceUnit = arg.Variables.GetVariable(ScalingUnitVarName).ValueInt;
            UnitList unitList = new UnitList(arg.Context.TypeData.UnitTableSelection);
            // The header is "<text> [<scaling unit>]" for Puls devices; any other family gets an
            // empty string.
            return arg.Dictionary.Text("10") + " [" + unitList.Unit(deviceUnit) + "]";
        }
        return "";
    }

    /// <summary>
    /// PostEdit function for the GenericTable LinTableEdit. 
    /// When editing the percent value convert height to scaled value and vise verse. 
    /// </summary>
    /// <param name="arg"></param>
    [DtmFunction("Umrechnung Prozent <-> Skaliert")]
    [UsedVariables("GenericTableLinTableEditMode,GenericTableLtPercent,GenericTableLtLinPercent,MinScaledValue,MaxScaledValue,AdjustMinPhysical,AdjustMaxPhysical")]
    [UsedFunctions("")]
    public void PostEditGenericTableLinTableEdit(DtmMethodArgument arg)
    {
        string AdjustMinDeviceVarName, AdjustMaxDeviceVarName, adjustMaxPhysicalVarName, adjustMinPhysicalVarName, ScalingFormatVarName, ScalingUnitVarName;
        // These are the same parameter names the table uses, so edited values are converted with
        // the ranges the table shows.
        this.LinTableParameterNames(arg, out AdjustMinDeviceVarName, out AdjustMaxDeviceVarName, out adjustMaxPhysicalVarName, out adjustMinPhysicalVarName, out ScalingFormatVarName, out ScalingUnitVarName);

        // Only Puls devices convert; on other families the edited values stay as entered.
        if (IsPuls(arg.Context.DeviceTypeId))
        {
            // Edit mode 0 derives height and scaled value from the two percentages. Any other mode
            // value derives the percentages back from height and scaled value.
            if (arg.Variables.GetVariable("GenericTableLinTableEditMode").ValueInt == 0)	// lintableedit : 0 = values from percent to lin or to height
            {
                double percent = arg.Variables.GetVariable("GenericTableLtPercent").ValueDbl;
                double linPercent = arg.Variables.GetVariable("GenericTableLtLinPercent").ValueDbl;

                double adjMinPhy = arg.Variables.GetVariable(adjustMinPhysicalVarName).ValueDbl;
                double adjMaxPhy = arg.Variables.GetVariable(adjustMaxPhysicalVarName).ValueDbl;
                double adjMaxDev = arg.Variables.GetVariable(AdjustMaxDeviceVarName).ValueDbl;
                double adjMinDev = arg.Variables.GetVariable(AdjustMinDeviceVarName).ValueDbl;

                // These are the same formulas as the table: height is the percent share of the
                // physical span, and scaled is linPercent of the device span plus its minimum, so
                // a range of 10 to 110 with linPercent 25 gives 35. No division happens, so a zero
                // span gives height 0 or the device minimum.
                arg.Variables.GetVariable("GenericTableLtHeight").ValueDbl = ((adjMaxPhy - adjMinPhy) * percent / 100);
                arg.Variables.GetVariable("GenericTableLtScaled").ValueDbl = adjMinDev + ((adjMaxDev - adjMinDev) * linPercent / 100);
            }
            else	// lintableedit : 1 = values from height and/or linPercent to percent and linPercent
            {
                // This branch works in float and writes back as double, so its results carry float
                // precision. The current percentages are read first so they can be written back
                // unchanged if the range check below fails.
                float percent = arg.Variables.GetVariable("GenericTableLtPercent").ValueFloat;
                float linPercent = arg.Variables.GetVariable("GenericTableLtLinPercent").ValueFloat;

                // calculate percent from max and new value
                float adjMinDev = arg.Variables.GetVariable(AdjustMinDeviceVarName).ValueFloat;
                float adjMaxDev = arg.Variables.GetVariable(AdjustMaxDeviceVarName).ValueFloat;
                float adjMinPhy = arg.Variables.GetVariable(adjustMinPhysicalVarName).ValueFloat;
                float adjMaxPhy = arg.Variables.GetVariable(adjustMaxPhysicalVarName).ValueFloat;

                // Both spans must be positive. For an empty or inverted range no division happens
                // and the percentages keep their current values.
                if (adjMaxDev - adjMinDev > 0 && adjMaxPhy - adjMinPhy > 0)		// prevent dividing by zero
                {
                    float height = arg.Variables.GetVariable("GenericTableLtHeight").ValueFloat;
                    float scaled = arg.Variables.GetVariable("GenericTableLtScaled").ValueFloat;

                    // linPercent is clamped to the range -110 to 110. With a device range of 0 to
                    // 200, a scaled value of 100 gives 50, while 300 would give 150 and is clamped
                    // to 110.
                    linPercent = Math.Max(-110, Math.Min(110, ((scaled - adjMinDev) / (adjMaxDev - adjMinDev) * 100)));
                    // Percent is neither clamped nor offset by the physical minimum: height 1 in a
                    // physical range of 0 to 2 gives 50, and height 3 gives 150.
                    percent = height / (adjMaxPhy - adjMinPhy) * 100;
                }

                // Both percentages are written back in every case of this branch, including when
                // the spans were not positive.
                arg.Variables.GetVariable("GenericTableLtPercent").ValueDbl = percent;
                arg.Variables.GetVariable("GenericTableLtLinPercent").ValueDbl = linPercent;
            }
        }
    }

    /// <summary>
    /// Types of solids
    /// </summary>
    public enum AppTypesSolids
    {
        /// <summary>
        /// Silo
        /// </summary>
        Silo,
        /// <summary>
        /// Bunker big
        /// </summary>
        BunkerBig,
        /// <summary>
        /// Bunker fast filling
        /// </summary>
        BunkerFastFilling,
        /// <summary>
        /// Profile registration heap
        /// </summary>
        ProfileRegistrationHeap,
        /// <summary>
        /// Breaker mill
        /// </summary>
        BreakerMill,
        /// <summary>
        /// Demonstration test
        /// </summary>
        DemonstrationTest
    }

    /// <summary>
    /// Types of solids for flex devices
    /// </summary>
    public enum AppTypesSolidsFlex
    {
        /// <summary>
        /// Level measurement in metal vessel
        /// </summary>
        Level_Measurement_Metal_Vessel,
        /// <summary>
        /// Level measurement in non metal vessel
        /// </summary>
        Level_Measurement_Non_Metal_Vessel,
        /// <summary>
        /// Demonstration
        /// </summary>
        Demonstration
    }

    /// <summary>
    /// Typen der Sonden für Flex
    /// </summary>
    public enum ProbeTypesFlex
    {
        /// <summary>
        /// Rod_dia_8mm
        /// </summary>
        Rod_dia_8mm,
        /// <summary>
        /// Rod_dia_8mm_hygienic
        /// </summary>
        Rod_dia_8mm_hygienic,
        /// <summary>
        ///  Rod_dia_10mm_coated
        /// </summary>
        Rod_dia_10mm_coated,
        /// <summary>
        /// Rod_dia_12mm
        /// </summary>
        Rod_dia_12mm,
        /// <summary>
        /// Rod_dia_16mm
        /// </summary>
        Rod_dia_16mm,
        /// <summary>
        /// Rod_dia_16mm_HT
        /// </summary>
        Rod_dia_16mm_HT,
        /// <summary>
        /// Rod_dia_16mm_HT_Ref
        /// </summary>
        Rod_dia_16mm_HT_Ref,
        /// <summary>
        /// Cable_dia_2mm_CW
        /// </summary>
        Cable_dia_2mm_CW = 100,
        /// <summary>
        /// Cable_dia_2mm_GW
        /// </summary>
        Cable_dia_2mm_GW,
        /// <summary>
        /// Cable_dia_2mm_CW_HT
        /// </summary>
        Cable_dia_2mm_CW_HT,
        /// <summary>
        /// Cable_dia_2mm_GW_HT
        /// </summary>
        Cable_dia_2mm_GW_HT,
        /// <summary>
        /// Cable_dia_2mm_CW_HT_Ref
        /// </summary>
        Cable_dia_2mm_CW_HT_Ref,
        /// <summary>
        /// Cable_dia_2mm_GW_HT_Ref
        /// </summary>
        Cable_dia_2mm_GW_HT_Ref,
        /// <summary>
        /// Cable_dia_4mm_GW
        /// </summary>
        Cable_dia_4mm_GW,
        /// <summary>
        /// Cable_dia_4mm_CW
        /// </summary>
        Cable_dia_4mm_CW,
        /// <summary>
        /// Cable_dia_4mm_GW_HT
        /// </summary>
        Cable_dia_4mm_GW_HT,
        /// <summary>
        /// Cable_dia_4mm_CW_HT
        /// </summary>
        Cable_dia_4mm_CW_HT,
        /// <summary>
        /// Cable_dia_4mm_CW_HT_Ref
        /// </summary>
        Cable_dia_4mm_CW_HT_Ref,
        /// <summary>
        /// Cable_dia_4mm_GW_HT_Ref
        /// </summary>
        Cable_dia_4mm_GW_HT_Ref,
        /// <summary>
        /// Cable_dia_4mm_solids_GW
        /// </summary>
        Cable_dia_4mm_solids_GW,
        /// <summary>
        /// Cable_dia_4mm_coated_GW
        /// </summary>
        Cable_dia_4mm_coated_GW,
        /// <summary>
        /// Cable_dia_6mm_solids_GW
        /// </summary>
        Cable_dia_6mm_solids_GW,
        /// <summary>
        /// Cable_dia_6mm_coated_GW
        /// </summary>
        Cable_dia_6mm_coated_GW,
        /// <summary>
        /// Cable_dia_11mm_coated_GW
        /// </summary>
        Cable_dia_11mm_coated_GW,
        /// <summary>
        /// Cable_dia_4mm
        /// </summary>
        Cable_dia_4mm,
        /// <summary>
        /// Coax_dia_21x8mm
        /// </summary>
        Coax_dia_21x8mm = 200,
        /// <summary>
        /// Coax_dia_42x16mm
        /// </summary>
        Coax_dia_42x16mm,
        /// <summary>
        /// Coax_dia_42x16mm_HT
        /// </summary>
        Coax_dia_42x16mm_HT,
        /// <summary>
        /// Coax_dia_42x16mm_HT_Ref
        /// </summary>
        Coax_dia_42x16mm_HT_Ref,
        /// <summary>
        /// Coax_dia_21x6mm_HT
        /// </summary>
        Coax_dia_21x6mm_HT
    }
}
}
