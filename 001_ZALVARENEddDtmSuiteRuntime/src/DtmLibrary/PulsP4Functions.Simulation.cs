/*
 * Builds the choice lists and the simulation-item array for the device's setup-assist, proof-test,
 * simulation and display pages, each as a fresh object from the argument passed in. The simple
 * lists read only dictionary texts, and two of them also read single variables. The bus-dependent
 * methods first decode the bus type from arg.Context.DeviceTypeId through ZalvarenSubDeviceId and
 * then branch on it. SimulationValuesList pairs each simulatable variable with a text key and two
 * values from Vvo3IndexNo or a range helper. Simulation_MeasuredValueList and its setup-assist
 * variant offer the matching choices, with some entries bound to visibility predicates and the
 * result passed through FilterVisibleItems. None of the shown methods keeps state between calls.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    [Guid("BE1E8E04-BBBF-4B11-9556-A9A2EF0025C3")]
    public partial class PulsP4Functions : P3FmcwFunctions
    {

        #region Setup Assist

        #region IsertNr 27335 Bereichsüberprüfung Selectionlist
        /// <summary>
        /// Auswahlmöglichkeit für was im Setup Assist wird getestet wird "Bereichsüberwachung".
        /// </summary>
        /// <param name="arg">Eddl method argument</param>
        /// <returns>SelektionList</returns>
        [DtmFunction("Messung mit Anfahren: Bereichsüberwachung")]
        [UsedVariables("SetupAssist_AboveRangeCheck," +
                       "SetupAssist_InRangeUpperCheck," +
                       "SetupAssist_InRangeMiddleCheck," +
                       "SetupAssist_InRangeLowerCheck," +
                       "SetupAssist_BelowRangeCheck")]
        [UsedFunctions("")]
        public SelectionList SetupAssistRangeSelectionList(DtmMethodArgument arg)
        {
            // Builds five entries with fixed values 1 to 5, one per range-check variable. The
            // order of the if blocks is the display order, and an entry's value stays the same
            // whether or not its check flag is set.
            SelectionList returnValue = new SelectionList();

            string unitCm = "    ---  " + arg.Dictionary.Text("DevA_sId_210914_085019");
            // The suffix for a set check is a line break followed by the dictionary text, so the
            // marker sits on its own line below the entry's label. All five entries below share
            // this suffix.
            unitCm = "\n" + arg.Dictionary.Text("DevA_sId_210914_085019");

            // Only a ValueInt of exactly 1 counts as set, and 0 or any other value gives the bare
            // label. Example: with SetupAssist_AboveRangeCheck at 1 and the other four at 0, only
            // entry 1 carries the suffix.
            if (arg.Variables.GetVariable("SetupAssist_AboveRangeCheck").ValueInt == 1)
                returnValue.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("DevA_sId_210914_132854") + unitCm), null, null);
            else
                returnValue.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("DevA_sId_210914_132854")), null, null);

            // Same pattern for value 2, driven by SetupAssist_InRangeUpperCheck.
            if (arg.Variables.GetVariable("SetupAssist_InRangeUpperCheck").ValueInt == 1)
                returnValue.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("DevA_sId_210914_133040") + unitCm), null, null);
            else
                returnValue.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("DevA_sId_210914_133040")), null, null);

            // Same pattern for value 3, driven by SetupAssist_InRangeMiddleCheck.
            if (arg.Variables.GetVariable("SetupAssist_InRangeMiddleCheck").ValueInt == 1)
                returnValue.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("DevA_sId_210914_133255") + unitCm), null, null);
            else
                returnValue.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("DevA_sId_210914_133255")), null, null);

            // Same pattern for value 4, driven by SetupAssist_InRangeLowerCheck.
            if (arg.Variables.GetVariable("SetupAssist_InRangeLowerCheck").ValueInt == 1)
                returnValue.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("DevA_sId_210914_155600") + unitCm), null, null);
            else
                returnValue.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("DevA_sId_210914_155600")), null, null);

            // Same pattern for value 5, driven by SetupAssist_BelowRangeCheck.
            if (arg.Variables.GetVariable("SetupAssist_BelowRangeCheck").ValueInt == 1)
                returnValue.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("DevA_sId_210914_160517") + unitCm), null, null);
            else
                returnValue.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("DevA_sId_210914_160517")), null, null);

            // The list is returned as built, without FilterVisibleItems, so all five entries are
            // always present and only their labels vary.
            return returnValue;
        }

        #endregion

        #region IsertNr 27342 Auswahl Fortsetzen- Fließtest Selectionlist
        /// <summary>
        /// Auswahlmöglichkeit für eine unterbrochene Funktionsprüfung
        /// </summary>
        /// <param name="arg">Eddl method argument</param>
        [DtmFunction("Auswahlmöglichkeit für eine unterbrochene Funktionsprüfung (Wiederholungsprüfung)")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList ProofAssistContinueTestCheckList(DtmMethodArgument arg)
        {
            // Two fixed entries, values 1 and 2, with no condition and no variable read, so the
            // list is the same for every device.
            SelectionList selList = new SelectionList();

            selList.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("DevA_sId_210928_074937")), null, null);
            selList.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("DevA_sId_210928_075007")), null, null);

            return selList;

        }
        #endregion

        #region IsertNr 27342 Funktionsprüfung- und Auffangdach
        /// <summary>
        /// Anzeige der aktiven Simulation auf Seiten Simulation der Fehlerströme.
        /// </summary>
        /// <param name="arg">Eddl method argument</param>
        [DtmFunction("Anzeige der aktiven Simulation auf Seiten Simulation der Fehlerströme")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList ProofAssistSimulationActiveList(DtmMethodArgument arg)
        {
            // Two fixed entries with values 0 and 1, built without reading any variable and
            // returned unfiltered.
            SelectionList selList = new SelectionList();

            selList.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("DevA_sId_211001_075101")), null, null);
            selList.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("DevA_sId_211001_075017")), null, null);
            return selList;
        }

        #endregion

        #region InsertNr 27342 Funktionsprüfung - ProofTest Resultlist
        /// <summary>
        /// => Liste für die Anzeige der aktiven Simulation auf Seiten Simulation der Fehlerströme.
        /// Anzeige in Ereignisliste.
        /// </summary>
        /// <param name="arg">Eddl method argument</param>
        [DtmFunction("Liste für ausgewählter Wiederholungstest (für die Anzeige in der Ereignisliste")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList ProofTestResult1List(DtmMethodArgument arg)
        {
            // Five fixed entries with values 0 to 4 in ascending order. Unlike the setup-assist
            // lists above, this method carries the DDExportableList attribute.
            SelectionList selList = new SelectionList();

            selList.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("DevD_sId_220831_115155")), null, null);
            selList.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("DevA_sId_220210_105032")), null, null);
            selList.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("DevA_sId_210923_112743")), null, null);
            // The text keys for values 3 and 4 are the ones ProofAssistModeList uses for its
            // values 2 and 3 (the latter only when ProofAssist_ApprovalMode is not 1), so the same
            // label has a different value in the two lists.
            selList.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("DevA_sId_210923_112918")), null, null);
            selList.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("DevA_sId_210923_112959")), null, null);

            return selList;
        }

        #endregion

        #endregion

        #region Simulationsliste simulierbare Werte
        /// <summary>
        /// Liste die Werte beinhaltet, welche innerhalb des Dtms simulierbar sind.
        /// </summary>
        /// <param name="arg">Eddl method argument</param>
        /// <returns>Array with simulation items.</returns>
        [DtmFunction("simulierbare werte")]
        [UsedVariables("MainCurrentValue_Value," +
                       "SecondCurrent_Value_Value," +
                       "Level_ProportionalValueAndLinValues_Value1," +
                       "Level_ProportionalValueAndLinValues_Value2," +
                       "Level_PhysicalDistanceAndHeightValues_Value2," +
                       "Level_PhysicalDistanceAndHeightValues_Value1," +
                       "Level_ScaledValue_Value," +
                       "Level_ReliabilityValue_Value," +
                       "ElectronicTemperatureValue_Value," +
                       "MeasurementRateValue_Value," +
                       "SensorInputVoltage_Value," +
                       "PA_TB1_SecondaryValue1_Value," +
                       "PA_TB1_PrimaryValue_Value," +
                       "PA_FB1_Out_Value," +
                       "PA_FB2_Out_Value," +
                       "PA_FB3_Out_Value," +
                       "FF_TB1_SecondaryValue1_Value," +
                       "FF_TB1_PrimaryValue_Value," +
                       "FF_FB1_Out_Value," +
                       "FF_FB2_Out_Value," +
                       "FF_FB3_Out_Value")]
        [UsedFunctions("CheckHartStandard,CurrentOutput2Visible")]
        public override SimulationItem[] SimulationValuesList(DtmMethodArgument arg)
        {
            // The bus type decoded from the device type id selects one of four branches. A bus
            // type matched by none of them leaves retList empty, and the method then returns a
            // zero-length array, not null.
            var subId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            var busType = subId.BusType;

            // An untyped ArrayList collects the items because their count depends on the
            // visibility checks in the profinet and hart branches. It is copied into a typed array
            // at the end.
            var retList = new ArrayList();

            // pb branch: nine items, all added unconditionally. Each SimulationItem gets the
            // variable name, a dictionary text key, and two values from Vvo3IndexNo for the same
            // DeviceTypeId: a value entry and its matching limits entry.
            if (busType == ZalvarenSubDeviceId.BusTypes.pb)
            {
                // The PA_TB1 values reuse the SimulationPercent and SimulationLinPercent entries
                // that the profinet and hart branches use for
                // Level_ProportionalValueAndLinValues_Value1 and Value2, so one Vvo3Struct entry
                // backs a different variable depending on the bus.
                retList.Add(new SimulationItem("PA_TB1_SecondaryValue1_Value", "DevB_sId_131209_072503", // "Prozentwert 1",
                    Vvo3IndexNo(Vvo3Struct.SimulationPercent, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationPercentLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("PA_TB1_PrimaryValue_Value", "DevB_sId_131209_072532", // "Linearisierter Prozentwert",
                    Vvo3IndexNo(Vvo3Struct.SimulationLinPercent, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationLinPercentLimits, arg.Context.DeviceTypeId)));
                // The Level_PhysicalDistanceAndHeightValues, Level_ReliabilityValue and
                // ElectronicTemperatureValue items are identical in all four branches. Only the
                // bus-specific items around them differ.
                retList.Add(new SimulationItem("Level_PhysicalDistanceAndHeightValues_Value2", "2003", //  "physikalischer Level-Höhenwert",
                    Vvo3IndexNo(Vvo3Struct.SimulationHeight, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationHeightLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("Level_PhysicalDistanceAndHeightValues_Value1", "8", // "Entfemung (rel.)",
                    Vvo3IndexNo(Vvo3Struct.SimulationPhysical, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationPhysicalLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("Level_ReliabilityValue_Value", "4654",// "Zuverlässigkeit",
                    Vvo3IndexNo(Vvo3Struct.SimulationReliability, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationReliabilityLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("ElectronicTemperatureValue_Value", "DevC_sId_205", // "Elektroniktemperatur",
                   Vvo3IndexNo(Vvo3Struct.SimulationTemperature, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationTemperatureLimits, arg.Context.DeviceTypeId)));
                // For the three function-block outputs, the fourth argument comes from
                // GetPaFbOutSimulationRange with block number 1, 2 or 3 instead of a Vvo3 limits
                // entry. The number passed corresponds to the SimulationPaFb1..3 entry on the same
                // item.
                retList.Add(new SimulationItem("PA_FB1_Out_Value", "DevB_sId_512",// "Funktionsblock 1 Ausgangswert", 
                    Vvo3IndexNo(Vvo3Struct.SimulationPaFb1, arg.Context.DeviceTypeId), GetPaFbOutSimulationRange(arg, 1)));
                retList.Add(new SimulationItem("PA_FB2_Out_Value", "DevB_sId_513",// "Funktionsblock 2 Ausgangswert", 
                    Vvo3IndexNo(Vvo3Struct.SimulationPaFb2, arg.Context.DeviceTypeId), GetPaFbOutSimulationRange(arg, 2)));
                retList.Add(new SimulationItem("PA_FB3_Out_Value", "DevB_sId_514",// "Funktionsblock 3 Ausgangswert", 
                    Vvo3IndexNo(Vvo3Struct.SimulationPaFb3, arg.Context.DeviceTypeId), GetPaFbOutSimulationRange(arg, 3)));
            }
            else if (busType == ZalvarenSubDeviceId.BusTypes.ff)
            {
                // ff branch: the same nine items in the same order as pb, with FF_ variable names,
                // SimulationFfFb1..3 value entries and GetFfFbOutSimulationRange for the block
                // ranges. The text keys are shared with the pb branch.
                retList.Add(new SimulationItem("FF_TB1_SecondaryValue1_Value", "DevB_sId_131209_072503", // "Prozentwert 1",
                    Vvo3IndexNo(Vvo3Struct.SimulationPercent, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationPercentLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("FF_TB1_PrimaryValue_Value", "DevB_sId_131209_072532", // "Linearisierter Prozentwert",
                    Vvo3IndexNo(Vvo3Struct.SimulationLinPercent, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationLinPercentLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("Level_PhysicalDistanceAndHeightValues_Value2", "2003", //  "physikalischer Level-Höhenwert",
                    Vvo3IndexNo(Vvo3Struct.SimulationHeight, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationHeightLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("Level_PhysicalDistanceAndHeightValues_Value1", "8", // "Entfemung (rel.)",
                    Vvo3IndexNo(Vvo3Struct.SimulationPhysical, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationPhysicalLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("Level_ReliabilityValue_Value", "4654",// "Zuverlässigkeit",
                    Vvo3IndexNo(Vvo3Struct.SimulationReliability, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationReliabilityLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("ElectronicTemperatureValue_Value", "DevC_sId_205", // "Elektroniktemperatur",
                   Vvo3IndexNo(Vvo3Struct.SimulationTemperature, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationTemperatureLimits, arg.Context.DeviceTypeId)));
                // As in pb, block numbers 1 to 3 go to the range helper in step with the
                // SimulationFfFb entry of the same item.
                retList.Add(new SimulationItem("FF_FB1_Out_Value", "DevB_sId_512",// "Funktionsblock 1 Ausgangswert", 
                    Vvo3IndexNo(Vvo3Struct.SimulationFfFb1, arg.Context.DeviceTypeId), GetFfFbOutSimulationRange(arg, 1)));
                retList.Add(new SimulationItem("FF_FB2_Out_Value", "DevB_sId_513",// "Funktionsblock 2 Ausgangswert", 
                    Vvo3IndexNo(Vvo3Struct.SimulationFfFb2, arg.Context.DeviceTypeId), GetFfFbOutSimulationRange(arg, 2)));
                retList.Add(new SimulationItem("FF_FB3_Out_Value", "DevB_sId_514",// "Funktionsblock 3 Ausgangswert", 
                    Vvo3IndexNo(Vvo3Struct.SimulationFfFb3, arg.Context.DeviceTypeId), GetFfFbOutSimulationRange(arg, 3)));
            }
            else if (busType == ZalvarenSubDeviceId.BusTypes.profinet)
            {
                // profinet branch: eight fixed items, plus the input-voltage item when
                // PowerSupplyVisible holds, so 8 or 9 in total. Unlike pb and ff, it includes
                // Level_ScaledValue_Value and MeasurementRateValue_Value and has no function-block
                // outputs.
                retList.Add(new SimulationItem("Level_ProportionalValueAndLinValues_Value1", "9", // "Prozentwert",
                    Vvo3IndexNo(Vvo3Struct.SimulationPercent, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationPercentLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("Level_ProportionalValueAndLinValues_Value2", "11", // "linearisierter Prozentwert",
                    Vvo3IndexNo(Vvo3Struct.SimulationLinPercent, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationLinPercentLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("Level_PhysicalDistanceAndHeightValues_Value2", "2003", //  "physikalischer Level-Höhenwert",
                    Vvo3IndexNo(Vvo3Struct.SimulationHeight, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationHeightLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("Level_PhysicalDistanceAndHeightValues_Value1", "8", // "Entfemung (rel.)",
                    Vvo3IndexNo(Vvo3Struct.SimulationPhysical, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationPhysicalLimits, arg.Context.DeviceTypeId)));
                // Level_ScaledValue_Value appears only in the profinet and hart branches of this
                // method.
                retList.Add(new SimulationItem("Level_ScaledValue_Value", "3904",// "skalierter Messwert",
                    Vvo3IndexNo(Vvo3Struct.SimulationScaling, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationScalingLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("Level_ReliabilityValue_Value", "4654",// "Zuverlässigkeit",
                    Vvo3IndexNo(Vvo3Struct.SimulationReliability, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationReliabilityLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("ElectronicTemperatureValue_Value", "DevC_sId_205", // "Elektroniktemperatur",
                   Vvo3IndexNo(Vvo3Struct.SimulationTemperature, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationTemperatureLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("MeasurementRateValue_Value", "DevA_sId_180320_102912", // "Messrate",
                    Vvo3IndexNo(Vvo3Struct.SimulationMeasurementRate, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationMeasurementRateLimits, arg.Context.DeviceTypeId)));
                // The input-voltage item is added last and only when PowerSupplyVisible(arg)
                // returns true. Otherwise the profinet array ends with the measurement-rate item.
                if (PowerSupplyVisible(arg))
                {
                    retList.Add(new SimulationItem("SensorInputVoltage_Value", "DevA_sId_180320_103307", // "Eingangsspannung",
                        Vvo3IndexNo(Vvo3Struct.SimulationInputVoltage, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationSensorInputVoltageLimits, arg.Context.DeviceTypeId)));
                }
            }
            else if (busType == ZalvarenSubDeviceId.BusTypes.hart4L || busType == ZalvarenSubDeviceId.BusTypes.hart2L1 || busType == ZalvarenSubDeviceId.BusTypes.hart2L2)
            {
                // One branch serves all three hart bus types. The two current items come first and
                // each is optional, followed by eight fixed items and the optional input voltage,
                // so the array holds 8 to 11 items. Example: CurrentOutputHartStandardVisible
                // true, CurrentOutput2Visible false and PowerSupplyVisible true give 1 + 8 + 1 =
                // 10 items.
                if (CurrentOutputHartStandardVisible(arg))
                {
                    retList.Add(new SimulationItem("MainCurrentValue_Value", "3502", // "Stromwert"
                        Vvo3IndexNo(Vvo3Struct.SimulationCurrentOutput, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationCurrentOutputLimits, arg.Context.DeviceTypeId)));
                }

                if (CurrentOutput2Visible(arg))
                {
                    // The second current item has its own SimulationSecondCurrentOutput value
                    // entry but the same SimulationCurrentOutputLimits entry as the main current
                    // item.
                    retList.Add(new SimulationItem("SecondCurrent_Value_Value", "DevB_sId_111021_162327", // "Stromwert 2",
                        Vvo3IndexNo(Vvo3Struct.SimulationSecondCurrentOutput, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationCurrentOutputLimits, arg.Context.DeviceTypeId)));
                }

                // From here the items and their order match the profinet branch one for one.
                retList.Add(new SimulationItem("Level_ProportionalValueAndLinValues_Value1", "9", // "Prozentwert",
                    Vvo3IndexNo(Vvo3Struct.SimulationPercent, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationPercentLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("Level_ProportionalValueAndLinValues_Value2", "11", // "linearisierter Prozentwert",
                    Vvo3IndexNo(Vvo3Struct.SimulationLinPercent, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationLinPercentLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("Level_PhysicalDistanceAndHeightValues_Value2", "2003", //  "physikalischer Level-Höhenwert",
                    Vvo3IndexNo(Vvo3Struct.SimulationHeight, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationHeightLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("Level_PhysicalDistanceAndHeightValues_Value1", "8", // "Entfemung (rel.)",
                    Vvo3IndexNo(Vvo3Struct.SimulationPhysical, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationPhysicalLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("Level_ScaledValue_Value", "3904",// "skalierter Messwert",
                    Vvo3IndexNo(Vvo3Struct.SimulationScaling, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationScalingLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("Level_ReliabilityValue_Value", "4654",// "Zuverlässigkeit",
                    Vvo3IndexNo(Vvo3Struct.SimulationReliability, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationReliabilityLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("ElectronicTemperatureValue_Value", "DevC_sId_205", // "Elektroniktemperatur",
                   Vvo3IndexNo(Vvo3Struct.SimulationTemperature, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationTemperatureLimits, arg.Context.DeviceTypeId)));
                retList.Add(new SimulationItem("MeasurementRateValue_Value", "DevA_sId_180320_102912", // "Messrate",
                    Vvo3IndexNo(Vvo3Struct.SimulationMeasurementRate, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationMeasurementRateLimits, arg.Context.DeviceTypeId)));
                // Same PowerSupplyVisible condition as in the profinet branch, again as the last
                // item.
                if (PowerSupplyVisible(arg))
                {
                    retList.Add(new SimulationItem("SensorInputVoltage_Value", "DevA_sId_180320_103307", // "Eingangsspannung",
                    Vvo3IndexNo(Vvo3Struct.SimulationInputVoltage, arg.Context.DeviceTypeId), Vvo3IndexNo(Vvo3Struct.SimulationSensorInputVoltageLimits, arg.Context.DeviceTypeId)));
                }
            }
            // CopyTo fills the typed array in insertion order, so the caller receives the items in
            // the order they were built above. An element that is not a SimulationItem would make
            // the copy throw.
            var retValue = new SimulationItem[retList.Count];
            retList.CopyTo(retValue);
            return retValue;
        }
        #endregion


        #region Simulation Meassured Value List

        /// <summary>
        /// Liste der simulierbaren Messwerte.
        /// </summary>
        /// <param name="arg">Eddl method argument</param>
        /// <returns>SelektionList</returns>
        [DtmFunction("Liste für simulierbare Messwerte auf Seite Simulation")]
        [UsedVariables("")]
        [UsedFunctions("CheckHartStandard,CurrentOutput2Visible")]
        [DDExportableList]
        public override SelectionList Simulation_MeasuredValueList(DtmMethodArgument arg)
        {
            // Builds the user-facing choice list for the simulation page. Item values are fixed
            // codes, not positions, so the display order differs from numeric order: pb and ff,
            // for example, run 0, 1, 2, 6, 11, 5, 24, 30, 7, 8, 9.
            SelectionList returnValue = new SelectionList();

            // Only the bus type drives the branches. A bus type matched by none of them leaves the
            // list empty before filtering.
            ZalvarenSubDeviceId subId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.BusTypes busType = subId.BusType;
            ZalvarenSubDeviceId.MeasTypes messartType = subId.MeasType;

            // pb and ff produce identical lists of eleven unconditional entries. Here value 0 is
            // bound to a different text key than value 0 in the profinet and hart branches.
            if (busType == ZalvarenSubDeviceId.BusTypes.pb)
            {
                returnValue.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("DevB_sId_120705_134732")), null, null); // Ausgewählt", false),
                returnValue.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("DevB_sId_131209_072503")), null, null); // Prozentwert 1", false),
                returnValue.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("DevB_sId_131209_072532")), null, null); // Linearisierter Prozentwert", false),
                returnValue.Items.AddExt(new SelctionListItem("6", arg.Dictionary.Text("2003")), null, null); // physikalischer Level-Höhenwert", false),
                returnValue.Items.AddExt(new SelctionListItem("11", arg.Dictionary.Text("4654")), null, null); // Zuverlässigkeit", false),
                returnValue.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("DevC_sId_205")), null, null); // Elektroniktemperatur", false),
                returnValue.Items.AddExt(new SelctionListItem("24", arg.Dictionary.Text("DevA_sId_180320_102912")), null, null); // Messrate", false),
                returnValue.Items.AddExt(new SelctionListItem("30", arg.Dictionary.Text("DevA_sId_180320_103307")), null, null); // Eingangsspannung", false),
                // The function-block outputs use values 7 to 9 here, while the profinet branch
                // uses values 39 to 43 for its five predicate-bound entries.
                returnValue.Items.AddExt(new SelctionListItem("7", arg.Dictionary.Text("DevB_sId_512")), null, null); // Funktionsblock 1 Ausgangswert", false),
                returnValue.Items.AddExt(new SelctionListItem("8", arg.Dictionary.Text("DevB_sId_513")), null, null); // Funktionsblock 2 Ausgangswert", false),
                returnValue.Items.AddExt(new SelctionListItem("9", arg.Dictionary.Text("DevB_sId_514")), null, null); // Funktionsblock 3 Ausgangswert", false));
            }
            else if (busType == ZalvarenSubDeviceId.BusTypes.ff)
            {
                // Entry for entry, the same values, keys and order as the pb branch.
                returnValue.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("DevB_sId_120705_134732")), null, null); // Ausgewählt", false),
                returnValue.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("DevB_sId_131209_072503")), null, null); // Prozentwert 1", false),
                returnValue.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("DevB_sId_131209_072532")), null, null); // Linearisierter Prozentwert", false),
                returnValue.Items.AddExt(new SelctionListItem("6", arg.Dictionary.Text("2003")), null, null); // physikalischer Level-Höhenwert", false),
                returnValue.Items.AddExt(new SelctionListItem("11", arg.Dictionary.Text("4654")), null, null); // Zuverlässigkeit", false),
                returnValue.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("DevC_sId_205")), null, null); // Elektroniktemperatur", false),
                returnValue.Items.AddExt(new SelctionListItem("24", arg.Dictionary.Text("DevA_sId_180320_102912")), null, null); // Messrate", false),
                returnValue.Items.AddExt(new SelctionListItem("30", arg.Dictionary.Text("DevA_sId_180320_103307")), null, null); // Eingangsspannung", false),
                returnValue.Items.AddExt(new SelctionListItem("7", arg.Dictionary.Text("DevB_sId_512")), null, null); // Funktionsblock 1 Ausgangswert", false),
                returnValue.Items.AddExt(new SelctionListItem("8", arg.Dictionary.Text("DevB_sId_513")), null, null); // Funktionsblock 2 Ausgangswert", false),
                returnValue.Items.AddExt(new SelctionListItem("9", arg.Dictionary.Text("DevB_sId_514")), null, null); // Funktionsblock 3 Ausgangswert", false));
            }
            else if (busType == ZalvarenSubDeviceId.BusTypes.profinet)
            {
                // profinet branch: fifteen entries. The first ten are unconditional, and values 39
                // to 43 carry ProfinetSettingsVisible with arg as their condition.
                returnValue.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("9")), null, null); // "Prozentwert", false),
                returnValue.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("11")), null, null); // linearisierter Prozentwert
                returnValue.Items.AddExt(new SelctionListItem("6", arg.Dictionary.Text("2003")), null, null); // physikalischer Level-Höhenwert", false),
                returnValue.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("8")), null, null); // Entfernung (rel.)
                returnValue.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("3904")), null, null); // "skaliser Messwert", false),
                returnValue.Items.AddExt(new SelctionListItem("11", arg.Dictionary.Text("4654")), null, null); // Zuverlässigkeit", false),
                returnValue.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("DevC_sId_205")), null, null); // Elektroniktemperatur", false),
                returnValue.Items.AddExt(new SelctionListItem("24", arg.Dictionary.Text("DevA_sId_180320_102912")), null, null); // Messrate", false),
                returnValue.Items.AddExt(new SelctionListItem("30", arg.Dictionary.Text("DevA_sId_180320_103307")), null, null); // Eingangsspannung", false),
                // Value 34 appears only in the profinet list.
                returnValue.Items.AddExt(new SelctionListItem("34", arg.Dictionary.Text("DevA_sId_230309_151009")), null, null); // Asset Management Einheitenschreibweise", false),
                // Entries added with a BoolFunction and arg carry a predicate, whereas null, null
                // adds an entry with none. These five output entries all share the same predicate
                // and argument.
                returnValue.Items.AddExt(new SelctionListItem("39", arg.Dictionary.Text("DevA_sId_231128_162131")), new BoolFunction(ProfinetSettingsVisible), arg); // "Funktionsblock Ausgang 1", false),
                returnValue.Items.AddExt(new SelctionListItem("40", arg.Dictionary.Text("DevA_sId_231128_162256")), new BoolFunction(ProfinetSettingsVisible), arg); // "Funktionsblock Ausgang 2", false),
                returnValue.Items.AddExt(new SelctionListItem("41", arg.Dictionary.Text("DevA_sId_231129_104740")), new BoolFunction(ProfinetSettingsVisible), arg); // "Funktionsblock Ausgang 3", false),
                returnValue.Items.AddExt(new SelctionListItem("42", arg.Dictionary.Text("DevA_sId_231129_104825")), new BoolFunction(ProfinetSettingsVisible), arg); // "Funktionsblock Ausgang 4", false),
                returnValue.Items.AddExt(new SelctionListItem("43", arg.Dictionary.Text("DevA_sId_231129_104906")), new BoolFunction(ProfinetSettingsVisible), arg); // "Funktionsblock Ausgang 5", false),
            }
            else if (busType == ZalvarenSubDeviceId.BusTypes.hart4L || busType == ZalvarenSubDeviceId.BusTypes.hart2L1 || busType == ZalvarenSubDeviceId.BusTypes.hart2L2)
            {
                // hart branch: the same first nine values as profinet (1, 2, 6, 0, 3, 11, 5, 24,
                // 30), then 4 and 20 for the two current outputs. Value 30 and both currents carry
                // the same predicates that gate the matching items in SimulationValuesList.
                returnValue.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("9")), null, null); // "Prozentwert", false),
                returnValue.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("11")), null, null); // linearisierter Prozentwert
                returnValue.Items.AddExt(new SelctionListItem("6", arg.Dictionary.Text("2003")), null, null); // physikalischer Level-Höhenwert", false),
                returnValue.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("8")), null, null); // Entfernung (rel.)
                returnValue.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("3904")), null, null); // "skaliser Messwert", false),
                returnValue.Items.AddExt(new SelctionListItem("11", arg.Dictionary.Text("4654")), null, null); // Zuverlässigkeit", false),
                returnValue.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("DevC_sId_205")), null, null); // Elektroniktemperatur", false),
                returnValue.Items.AddExt(new SelctionListItem("24", arg.Dictionary.Text("DevA_sId_180320_102912")), null, null); // Messrate", false),
                returnValue.Items.AddExt(new SelctionListItem("30", arg.Dictionary.Text("DevA_sId_180320_103307")), new BoolFunction(PowerSupplyVisible), arg); // Eingangsspannung", false),
                // Unlike SimulationValuesList, the current entries come last here. Each method's
                // order is set only by its own AddExt calls.
                returnValue.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("3502")), new BoolFunction(CurrentOutputHartStandardVisible), arg); // Stromausgang
                returnValue.Items.AddExt(new SelctionListItem("20", arg.Dictionary.Text("DevB_sId_111021_162327")), new BoolFunction(CurrentOutput2Visible), arg); // Stromausgang 2
            }
            // The filtered list is returned instead of returnValue itself. arg.GenerateMaxEnumList
            // is passed through unchanged, so its effect lies inside FilterVisibleItems.
            return returnValue.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        /// <summary>
        /// Liste der simulierbaren Messwerte im Setup Assist - abweichender Treiber.
        /// </summary>
        /// <param name="arg">Eddl method argument</param>
        /// <returns>SelektionList</returns>
        [DtmFunction("Liste für simulierbare Messwerte auf Seite Simulation")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList SetupAssistSimulationMeasuredValueList(DtmMethodArgument arg)
        {
            // Shorter setup-assist variant: pb and ff get only value 0, hart gets values 0 and 4,
            // and profinet or any other bus type gets no entry at all.
            SelectionList returnValue = new SelectionList();

            ZalvarenSubDeviceId subId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.BusTypes busType = subId.BusType;
            ZalvarenSubDeviceId.MeasTypes messartType = subId.MeasType;

            if (busType == ZalvarenSubDeviceId.BusTypes.pb)
            {
                // Value 0 is paired with text key 8 here, as in the profinet and hart entries of
                // Simulation_MeasuredValueList, not with the key its pb branch uses.
                returnValue.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("8")), null, null); // Entfernung (rel.)
            }
            else if (busType == ZalvarenSubDeviceId.BusTypes.ff)
            {
                returnValue.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("8")), null, null); // Entfernung (rel.)

            }
            else if (busType == ZalvarenSubDeviceId.BusTypes.hart4L || busType == ZalvarenSubDeviceId.BusTypes.hart2L1 || busType == ZalvarenSubDeviceId.BusTypes.hart2L2)
            {
                returnValue.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("8")), null, null); // Entfernung (rel.)
                // Value 4 is added without the CurrentOutputHartStandardVisible predicate it
                // carries in Simulation_MeasuredValueList, so every entry in this list is
                // unconditional.
                returnValue.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("3502")), null, null); // Stromausgang

            }
            // No entry here carries a predicate. The result still goes through FilterVisibleItems
            // with arg.GenerateMaxEnumList, like the other filtered lists.
            return returnValue.FilterVisibleItems(arg.GenerateMaxEnumList);
        }
        #endregion


        #region DisplaySprache

        /// <summary>
        /// Liste enthält alle möglichen selektierbaren Sprachen die in der Anwendung sichtbar sind.
        /// </summary>
        /// <param name="arg">Eddl method argument</param>
        /// <returns>SelektionList</returns>
        [DtmFunction("Liste für die Sprachauswahl")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public override SelectionList DisplaySprache(DtmMethodArgument arg)
        {
            // Fourteen language entries in display order. Each value is a fixed code independent
            // of its position, and the codes follow no numeric order.
            SelectionList returnValue = new SelectionList();
            returnValue.Items.AddExt(new SelctionListItem("49", arg.Dictionary.Text("2617")), null, null);  // Deutsch
            returnValue.Items.AddExt(new SelctionListItem("44", arg.Dictionary.Text("2618")), null, null);  // English
            returnValue.Items.AddExt(new SelctionListItem("33", arg.Dictionary.Text("2619")), null, null);  // Français
            returnValue.Items.AddExt(new SelctionListItem("34", arg.Dictionary.Text("2620")), null, null);  // Español
            returnValue.Items.AddExt(new SelctionListItem("35", arg.Dictionary.Text("DevB_sId_120206_080650")), null, null);  // Italiano
            returnValue.Items.AddExt(new SelctionListItem("39", arg.Dictionary.Text("2621")), null, null);  // Português
            returnValue.Items.AddExt(new SelctionListItem("31", arg.Dictionary.Text("2622")), null, null);  // Nêderlands
            returnValue.Items.AddExt(new SelctionListItem("7", arg.Dictionary.Text("2615")), null, null);  // 中文, standard
            returnValue.Items.AddExt(new SelctionListItem("86", arg.Dictionary.Text("2633")), null, null);   // 日本語
            returnValue.Items.AddExt(new SelctionListItem("81", arg.Dictionary.Text("2634")), null, null);  // Русский
            // Value 82 is conditioned on IsDisplayLangRev3, and values 48 and 42 on
            // IsDisplayLangRev2. The other eleven entries are unconditional.
            returnValue.Items.AddExt(new SelctionListItem("82", arg.Dictionary.Text("DevE_sId_230313_080910")), new BoolFunction(IsDisplayLangRev3), arg);  // Türkçe REV3
            returnValue.Items.AddExt(new SelctionListItem("48", arg.Dictionary.Text("DevB_sId_130417_115348")), new BoolFunction(IsDisplayLangRev2), arg); // Svensk REV2
            returnValue.Items.AddExt(new SelctionListItem("42", arg.Dictionary.Text("DevB_sId_130417_115356")), new BoolFunction(IsDisplayLangRev2), arg); // Polski REV2
            // Value 90 is added with null, null like the first ten entries, so it carries no
            // condition of its own.
            returnValue.Items.AddExt(new SelctionListItem("90", arg.Dictionary.Text("DevB_sId_130417_115252")), null, null); // Czech, REV3
            // Filtering runs once at the end, after all fourteen entries and their predicates have
            // been collected.
            return returnValue.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        #endregion

        #region Prüfmodusliste
        /// <summary>
        /// Liste beinhaltet die Auswahlmöglichkeiten für die möglichen Überprüfungen,
        /// wenn die Geräte Basis oder MH-Variante einen SIL Modus haben.
        /// </summary>
        /// <param name="arg">Eddl method argument</param>
        /// <returns>SelektionList</returns>
        [DtmFunction("Auswahlmöglichkeit für die möglichen Überprüfungen für Geräte mit SIL-Qualifikation")]
        [UsedVariables("ProofAssist_ApprovalMode")]
        [UsedFunctions("")]
        public override SelectionList ProofAssistModeList(DtmMethodArgument arg)
        {
            // Value 2 is always the first entry, and ProofAssist_ApprovalMode then chooses between
            // three further entries and one. Example: ApprovalMode 1 gives values 2, 3, 4, 5,
            // while 0 or any value other than 1 gives values 2 and 3.
            SelectionList selList = new SelectionList();

            selList.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("DevA_sId_210923_112918")), null, null);

            if (arg.Variables.GetVariable("ProofAssist_ApprovalMode").ValueInt == 1)
            {
                // In this branch, value 3 uses a different text key than value 3 in the else
                // branch, so the label for the same value changes with the approval mode.
                selList.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("DevA_sId_220614_094800")), null, null);
                selList.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("DevA_sId_220614_095043")), null, null);
                selList.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("DevA_sId_220614_095115")), null, null);
            }
            else
            {
                selList.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("DevA_sId_210923_112959")), null, null);
            }
            // Returned without FilterVisibleItems; the ApprovalMode check above is the list's only
            // condition.
            return selList;
        }
        #endregion


    }
}
