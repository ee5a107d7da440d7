/*
 * Supplies the device functions of the P3 FMCW radar devices: fixed feature answers, visibility
 * tests, selection lists, measured value and trend lists, unit lookups, simulation lists and
 * assistant actions. Most lists branch on the bus type that ZalvarenSubDeviceId decodes from
 * arg.Context.DeviceTypeId. HART types get the current outputs and percentages, while PROFIBUS and
 * Foundation Fieldbus get their PA_ or FF_ block values. PROFINET joins HART in the simulation
 * lists and the change counters, and a bus type without a case gets empty lists there. Whether a
 * value belongs to a family is decided by Vvo3IndexNo returning an index above 0 and by Exists on
 * the data set. List items carry these tests as conditions, and FilterVisibleItems drops the
 * failing ones.
 */
using System.Collections;
using ZALVAREN.EddDtmSuite.Runtime.Tank;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Device functions of the P3 FMCW radar devices (function namespace "P3FMCW"; the families
    /// FmcwG3 and Fmcw-v2G3 of P3Functions.Vvo3IndexNo) and the base of PulsP4Functions. The
    /// lists follow the bus of the device type id; whether a measured value can be simulated,
    /// recorded or shown is taken from the VVO3 table of the family (an index above 0) and from
    /// the data set, so each family of the class gets only the values its devices have.
    /// </summary>
    public class P3FmcwFunctions : P3Functions
    {
        /// <summary>
        /// Unit code of the user-defined scaling unit (a manufacturer-specific HART code; it has
        /// no fieldbus counterpart, so it keeps its value in every unit table).
        /// </summary>
        public const int UserDefinedUnitNo = 245;

        // Firmware from which the display offers the languages of the second and third language
        // set (P3 firmware a.b.c.d packed as a*1000000 + b*10000 + c*100 + d).
        private const int DisplayLangRev2Firmware = 1020001;
        private const int DisplayLangRev3Firmware = 1040001;

        #region Device features

        [DtmFunction("Unterstützt das Auslesen mehrer gleichzeitig anstehender Fehler")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool IsDeviceZalvarenStatesSupported(DtmMethodArgument arg)
        {
            // The FMCW devices report one device state at a time.
            return false;
        }

        [DtmFunction("Unterstützt die Eintragung eines erfolgreichen Gerätetests im Ereignisspeicher")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool IsTestResultSupported(DtmMethodArgument arg)
        {
            // Declared virtual so a derived class can answer otherwise; every device type of this
            // class answers false.
            return false;
        }

        [DtmFunction("Unterstützt die Ausgabe aller anstehenden Fehler")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool IsSupportedAllDeviceStates(DtmMethodArgument arg)
        {
            // Same as the two answers above: false for every device type of this class unless a
            // derived class overrides it.
            return false;
        }

        // The FMCW devices give echo curves (EchoDataFmcw), have false-signal editing
        // (FalseSignalManualEntriesActionList) and store echo curves in the device.
        public override bool EchoCurveAvailable(string subDeviceTypeId)
        {
            // The device type id is not read, so every device type of the class answers true; the
            // false-signal answer below works the same way.
            return true;
        }

        public override bool FalseSignalCurveAvailable(string subDeviceTypeId)
        {
            return true;
        }

        [DtmFunction("Funktion Echokurvenspeicher verfügbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool EchoCurveStorageAvailable(DtmMethodArgument arg)
        {
            // Answers true whatever the argument holds.
            return true;
        }

        #endregion

        #region Visibility

        /// <summary>
        /// A non-HART type returns false before BusTypeId is read, because &amp;&amp; stops at the
        /// first false operand. Example: a HART type whose data set holds BusTypeId 0 gives false,
        /// and one without the variable gives true.
        /// </summary>
        [DtmFunction("Seite u. Messwerte bei HART-Gerät nur mit eingeschaltetem HART anzeigen")]
        [UsedVariables("BusTypeId")]
        [UsedFunctions("IsHart")]
        public bool HartActiveVisible(DtmMethodArgument arg)
        {
            // BusTypeId 1 is HART switched on; a data set without BusTypeId has no switch, so HART
            // is on wherever the device is a HART device.
            return IsHart(arg) && arg.Variables.GetVariableOrDefault("BusTypeId", 1).ValueInt == 1;
        }

        [DtmFunction("Assistent HART-Burstmode sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("HartActiveVisible")]
        public override bool HartBurstmodeVisible(DtmMethodArgument arg)
        {
            // The burst assistant follows the HART switch, so it hides whenever HART is switched
            // off.
            return HartActiveVisible(arg);
        }

        [DtmFunction("gibt an ob der HART Burstmode unterstützt wird")]
        [UsedVariables("")]
        [UsedFunctions("HartBurstmodeVisible")]
        public virtual bool IsHartBurstmodeAvailable(DtmMethodArgument arg)
        {
            // Availability is defined as visibility here. A derived class that overrides
            // HartBurstmodeVisible therefore changes this answer too, through virtual dispatch.
            return HartBurstmodeVisible(arg);
        }

        [DtmFunction("Stromausgang sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("IsHart")]
        public bool CurrentOutputVisible(DtmMethodArgument arg)
        {
            // The 4...20 mA output belongs to the HART variants.
            return IsHart(arg);
        }

        [DtmFunction("Stromausgang im HART-Standardbetrieb sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("CheckHartStandard")]
        public bool CurrentOutputHartStandardVisible(DtmMethodArgument arg)
        {
            // In multidrop the loop current is fixed, so it is neither shown as value nor simulated.
            return CheckHartStandard(arg);
        }

        [DtmFunction("Eingangsspannung sichtbar")]
        [UsedVariables("SensorInputVoltage_Value")]
        [UsedFunctions("Vvo3IndexNo")]
        public bool PowerSupplyVisible(DtmMethodArgument arg)
        {
            // Both parts must hold: the family's VVO3 table has the input voltage simulation
            // structure, and the data set holds the value. This test gates the input voltage in
            // the HART variable list, the measured values, the trend list, both simulation lists
            // and the PV choice, so changing it changes all of them.
            return Vvo3IndexNo(Vvo3Struct.SimulationInputVoltage, arg.Context.DeviceTypeId) > 0
                && arg.Variables.Exists("SensorInputVoltage_Value");
        }

        [DtmFunction("Eingangsspannung als Primary Value wählbar")]
        [UsedVariables("")]
        [UsedFunctions("PowerSupplyVisible,IsNotSIL")]
        public bool PowerSupplyPvVisible(DtmMethodArgument arg)
        {
            // As the other values that are no level, the input voltage is no PV of a SIL device.
            return PowerSupplyVisible(arg) && IsNotSIL(arg);
        }

        [DtmFunction("Skalierter Messwert sichtbar")]
        [UsedVariables("Level_ScaledValue_Value")]
        [UsedFunctions("Vvo3IndexNo")]
        public bool ScalingValueVisible(DtmMethodArgument arg)
        {
            // Uses the same two-part test for the scaled value. It gates that value in
            // MeasValueList and TrendRecordedValuesList, while the simulation lists check only the
            // VVO3 table.
            return Vvo3IndexNo(Vvo3Struct.SimulationScaling, arg.Context.DeviceTypeId) > 0
                && arg.Variables.Exists("Level_ScaledValue_Value");
        }

        [DtmFunction("PROFINET-Gerät")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool ProfinetVisible(DtmMethodArgument arg)
        {
            // Only a device type id that decodes as PROFINET gives true; HART, fieldbus and
            // undefined types give false.
            return new ZalvarenSubDeviceId(arg.Context.DeviceTypeId).BusType == ZalvarenSubDeviceId.BusTypes.profinet;
        }

        [DtmFunction("PROFINET-Einstellungen sichtbar")]
        [UsedVariables("BusTypeId")]
        [UsedFunctions("ProfinetVisible")]
        public bool ProfinetSettingsVisible(DtmMethodArgument arg)
        {
            // BusTypeId 7 is the PROFINET interface; without the variable the interface of the
            // device type counts.
            return ProfinetVisible(arg) && arg.Variables.GetVariableOrDefault("BusTypeId", 7).ValueInt == 7;
        }

        [DtmFunction("Anwendungen für Flüssigkeiten sichtbar")]
        [UsedVariables("Application_MediumType")]
        [UsedFunctions("")]
        public bool ApplicationLiquidsVisible(DtmMethodArgument arg)
        {
            // Medium type 0: liquids.
            return arg.Variables.GetVariable("Application_MediumType").ValueInt == 0;
        }

        /// <summary>
        /// A medium type other than 0 and 1 makes both this test and the liquids test false, so
        /// Linearisierung then offers only the linear and table entries.
        /// </summary>
        [DtmFunction("Anwendungen für Schüttgüter sichtbar")]
        [UsedVariables("Application_MediumType")]
        [UsedFunctions("")]
        public bool ApplicationSolidsVisible(DtmMethodArgument arg)
        {
            // Medium type 1: bulk solids.
            return arg.Variables.GetVariable("Application_MediumType").ValueInt == 1;
        }

        /// <summary>
        /// A data set without SetupAssist_AgitatorBlades counts as 0, so the empty-vessel test is
        /// offered there.
        /// </summary>
        [DtmFunction("Funktionsprüfung mit leerem Behälter anbieten")]
        [UsedVariables("SetupAssist_AgitatorBlades")]
        [UsedFunctions("")]
        public bool FunctionTestModeEmptyVisible(DtmMethodArgument arg)
        {
            // In an empty vessel the blades of an agitator lie in the beam and give echoes of
            // their own, so the empty-vessel test needs a vessel without them.
            return arg.Variables.GetVariableOrDefault("SetupAssist_AgitatorBlades", 0).ValueInt == 0;
        }

        /// <summary>
        /// Likewise, a data set without SetupAssist_FoamDetection offers the filled-vessel test.
        /// </summary>
        [DtmFunction("Funktionsprüfung mit befülltem Behälter anbieten")]
        [UsedVariables("SetupAssist_FoamDetection")]
        [UsedFunctions("")]
        public bool FunctionTestModeFilledVisible(DtmMethodArgument arg)
        {
            // Foam on the product damps the surface echo of the filled vessel.
            return arg.Variables.GetVariableOrDefault("SetupAssist_FoamDetection", 0).ValueInt == 0;
        }

        [DtmFunction("Display unterstützt die Sprachen der Revision 2")]
        [UsedVariables("FirmwareVersion")]
        [UsedFunctions("")]
        public bool IsDisplayLangRev2(DtmMethodArgument arg)
        {
            return FirmwareComposite(arg) >= DisplayLangRev2Firmware;
        }

        [DtmFunction("Display unterstützt die Sprachen der Revision 3")]
        [UsedVariables("FirmwareVersion")]
        [UsedFunctions("")]
        public bool IsDisplayLangRev3(DtmMethodArgument arg)
        {
            return FirmwareComposite(arg) >= DisplayLangRev3Firmware;
        }

        /// <summary>
        /// Shared by both revision tests, so they read and pack the firmware version the same way.
        /// A data set without FirmwareVersion passes 0 to DeviceVersionInfo.
        /// </summary>
        private static int FirmwareComposite(DtmMethodArgument arg)
        {
            return new DeviceVersionInfo(arg.Variables.GetVariableOrDefault("FirmwareVersion", 0).ValueInt, true).Composite;
        }

        #endregion

        #region Selection lists

        [DtmFunction("Liste für den Anzeigewert auf Seite Display")]
        [UsedVariables("")]
        [UsedFunctions("CurrentOutputVisible,CurrentOutput2Visible")]
        [DDExportableList]
        public override SelectionList DisplayMessgroessen(DtmMethodArgument arg)
        {
            SelectionList SL = new SelectionList();

            // Each bus type gets its own codes and texts. Any bus type without a case here,
            // PROFINET included, leaves the list empty.
            switch (new ZalvarenSubDeviceId(arg.Context.DeviceTypeId).BusType)
            {
                case ZalvarenSubDeviceId.BusTypes.hart4L:
                case ZalvarenSubDeviceId.BusTypes.hart2L1:
                case ZalvarenSubDeviceId.BusTypes.hart2L2:
                    SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("9")));  // Prozentwert
                    SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("11")));  // Lin. Prozentwert
                    SL.Items.AddExt(new SelctionListItem("6", arg.Dictionary.Text("2003")));  // Höhe
                    SL.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("8")));  // PV
                    SL.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("10")));  // Distanz
                    SL.Items.AddExt(new SelctionListItem("11", arg.Dictionary.Text("4654")));  // Messsicherheit
                    SL.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("editorC_sId_205")));  // Elektroniktemperatur
                    // Only the two current outputs carry conditions; the other HART entries are
                    // always offered.
                    SL.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("3502")), new BoolFunction(CurrentOutputVisible), arg); // Stromausgang
                    SL.Items.AddExt(new SelctionListItem("20", arg.Dictionary.Text("editorA_sId_111021_162327")), new BoolFunction(CurrentOutput2Visible), arg); // Stromausgang 2
                    break;

                case ZalvarenSubDeviceId.BusTypes.pb:
                case ZalvarenSubDeviceId.BusTypes.ff:
                    // The fieldbus display has no current output but offers the three analog input
                    // blocks under codes 7, 8 and 9 instead.
                    SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("editorA_sId_131209_072503")));  // 1. Messwert in %
                    SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("editorA_sId_131209_072532")));  // 2. Messwert in m
                    SL.Items.AddExt(new SelctionListItem("6", arg.Dictionary.Text("2003")));  // Höhe
                    SL.Items.AddExt(new SelctionListItem("10", arg.Dictionary.Text("editorA_sId_120705_134732")));  // Distanz
                    SL.Items.AddExt(new SelctionListItem("11", arg.Dictionary.Text("4654")));  // Messsicherheit
                    SL.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("editorC_sId_205")));  // Elektroniktemperatur
                    SL.Items.AddExt(new SelctionListItem("7", arg.Dictionary.Text("editorA_sId_429")));  // Analog Input 1
                    SL.Items.AddExt(new SelctionListItem("8", arg.Dictionary.Text("editorA_sId_430")));  // Analog Input 2
                    SL.Items.AddExt(new SelctionListItem("9", arg.Dictionary.Text("editorA_sId_431")));  // Analog Input 3
                    break;
            }

            // Filtering happens once at the end, so the current output conditions are evaluated
            // with the arg of this call.
            return SL.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        [DtmFunction("Auswahlmöglichkeiten der verschiedenen möglichen Resets")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public virtual SelectionList ResetSelectionList(DtmMethodArgument arg)
        {
            var SL = new SelectionList();

            // The exported enumeration names the reset by its parameter value (4, reset to factory
            // settings); at run time the job code 1004 (parameter reset with value 4) is used and
            // the delivery status 5010 is added.
            if (arg.GenerateMaxEnumList)
            {
                SL.Items.AddExt(new SelctionListItem(4, arg.Dictionary.Text("editorB_sId_210224_064753"))); // Werkseinstellungen
            }
            else
            {
                SL.Items.AddExt(new SelctionListItem(1004, arg.Dictionary.Text("editorB_sId_210224_064753"))); // Werkseinstellungen
                SL.Items.AddExt(new SelctionListItem(5010, arg.Dictionary.Text("editorA_sId_131001_090346"))); // Auslieferungszustand
            }

            // No item has a condition, so the list is returned without filtering.
            return SL;
        }

        [DtmFunction("Auswahlmöglichkeiten des Linearisierungstyps")]
        [UsedVariables("")]
        [UsedFunctions("ApplicationLiquidsVisible,ApplicationSolidsVisible")]
        [DDExportableList]
        public override SelectionList Linearisierung(DtmMethodArgument arg)
        {
            SelectionList SL = new SelectionList();

            // Linear (0) and table (128) are offered for every medium, while the vessel shapes
            // follow the medium type. Example: medium type 1 keeps 0, 12, 11 and 128; medium type
            // 0 keeps 0, 1, 2, 8 and 128.
            SL.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("3003")));       // Linear
            SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("3004")), new BoolFunction(ApplicationLiquidsVisible), arg);   // Kugeltank
            SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("1039")), new BoolFunction(ApplicationLiquidsVisible), arg);   // Liegender Rundtank
            SL.Items.AddExt(new SelctionListItem("8", arg.Dictionary.Text("3014")), new BoolFunction(ApplicationLiquidsVisible), arg);   // Behälter
            SL.Items.AddExt(new SelctionListItem("12", arg.Dictionary.Text("editorA_sId_140122_114009")), new BoolFunction(ApplicationSolidsVisible), arg);  // Konus
            SL.Items.AddExt(new SelctionListItem("11", arg.Dictionary.Text("editorA_sId_140122_114023")), new BoolFunction(ApplicationSolidsVisible), arg);  // Silo
            SL.Items.AddExt(new SelctionListItem("128", arg.Dictionary.Text("3007")));          // Tabelle

            return SL.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        [DtmFunction("Auswahlmöglichkeit für das verwendete Medium bei Flüssigkeit")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public virtual SelectionList MediumLiquids(DtmMethodArgument arg)
        {
            // The FMCW devices have no media-specific propagation correction.
            SelectionList SL = new SelectionList();
            SL.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("editorB_sId_210713_081953")));  // Standard
            return SL;
        }

        [DtmFunction("Auswahlmöglichkeit für die HART-Variablen")]
        [UsedVariables("")]
        [UsedFunctions("PowerSupplyVisible")]
        [DDExportableList]
        public override SelectionList DeviceVariableCodeList(DtmMethodArgument arg)
        {
            SelectionList SL = new SelectionList();

            // Code 25 is the only conditioned entry, so a family without the input voltage keeps
            // the other eight codes.
            SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("9")));    // Prozentwert
            SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("11")));   // Lin. Prozentwert
            SL.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("2003")));  // Höhe
            SL.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("8")));    // Distanz
            SL.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("10")));   // Distanz
            SL.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("4654")));  // Messsicherheit
            SL.Items.AddExt(new SelctionListItem("14", arg.Dictionary.Text("editorC_sId_205")));  // Elektroniktemperatur
            SL.Items.AddExt(new SelctionListItem("24", arg.Dictionary.Text("editorB_sId_180320_102912"))); // Messrate
            SL.Items.AddExt(new SelctionListItem("25", arg.Dictionary.Text("editorB_sId_180320_103307")), new BoolFunction(PowerSupplyVisible), arg); // Eingangsspannung

            return SL.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        [DtmFunction("Reaktion bei Echoverlust")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public virtual SelectionList EchoLossDetection_ModeList(DtmMethodArgument arg)
        {
            var SL = new SelectionList();

            // Three fixed modes with no condition, returned unfiltered.
            SL.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("editorA_sId_120109_100222")));
            SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("editorA_sId_120516_112200")));
            SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("editorA_sId_120516_112241")));
            return SL;
        }

        [DtmFunction("Liste der Aktionen für Störsignale editieren")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public virtual SelectionList FalseSignalManualEntriesActionList(DtmMethodArgument arg)
        {
            SelectionList tempList = new SelectionList();
            // The action codes are single bits of the false signal command: 1 creates a manual
            // entry, 8 deletes one.
            tempList.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("2062")), null, null); // Neu anlegen
            tempList.Items.AddExt(new SelctionListItem("8", arg.Dictionary.Text("2071")), null, null); // Löschen
            return tempList;
        }

        [DtmFunction("Liste der Optionen für Lin-Assistent")]
        [UsedVariables("")]
        [UsedFunctions("LinAssistModeTankCalculationEnabled,LinAssistModeOfflineTableEnabled,LinAssistModeOnlineTableEnabled,LinAssistModeImportTableEnabled,LinAssistModeFlowCurveEnabled")]
        public virtual SelectionList LinAssistLinSelectionList(DtmMethodArgument arg)
        {
            // The values 0 to 4 are the cases of PrePageActionLinAssistLinSelection.
            SelectionList tempList = new SelectionList();
            // Each label joins two dictionary texts with a line break. Each mode stays only while
            // its enabling test holds, so the list can be shorter than five and the remaining
            // values keep their gaps.
            tempList.Items.AddExt(new SelctionListItem(0.ToString(), arg.Dictionary.Text("editorB_sId_130313_134222") + "\n" + arg.Dictionary.Text("editorB_sId_130313_135713")), new BoolFunction(LinAssistModeTankCalculationEnabled), arg);
            tempList.Items.AddExt(new SelctionListItem(1.ToString(), arg.Dictionary.Text("EditorA_sId_180921_145913") + "\n" + arg.Dictionary.Text("EditorA_sId_190517_131934")), new BoolFunction(LinAssistModeOfflineTableEnabled), arg);
            tempList.Items.AddExt(new SelctionListItem(2.ToString(), arg.Dictionary.Text("editorB_sId_130313_135445") + "\n" + arg.Dictionary.Text("EditorA_sId_190517_131726")), new BoolFunction(LinAssistModeOnlineTableEnabled), arg);
            tempList.Items.AddExt(new SelctionListItem(3.ToString(), arg.Dictionary.Text("editorC_vdsID_271") + "\n" + arg.Dictionary.Text("EditorA_sId_190517_131546")), new BoolFunction(LinAssistModeImportTableEnabled), arg);
            tempList.Items.AddExt(new SelctionListItem(4.ToString(), arg.Dictionary.Text("10123") + "\n" + arg.Dictionary.Text("EditorA_sId_190517_133255")), new BoolFunction(LinAssistModeFlowCurveEnabled), arg);
            return tempList.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        [DtmFunction("Liste der möglichen Uhrzeitformate")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public virtual SelectionList TimeFormatList(DtmMethodArgument arg)
        {
            SelectionList tempList = new SelectionList();
            // Two fixed entries with integer values and null conditions, returned without
            // filtering.
            tempList.Items.AddExt(new SelctionListItem(0, arg.Dictionary.Text("EditorB_sId_160607_095218")), null, null); // 24 h
            tempList.Items.AddExt(new SelctionListItem(1, arg.Dictionary.Text("EditorF_sId_160623_145945")), null, null); // AM/PM
            return tempList;
        }

        [DtmFunction("Liste für die Sprachauswahl")]
        [UsedVariables("")]
        [UsedFunctions("IsDisplayLangRev2,IsDisplayLangRev3")]
        [DDExportableList]
        public override SelectionList DisplaySprache(DtmMethodArgument arg)
        {
            // The values are the language codes the display stores.
            SelectionList returnValue = new SelectionList();
            returnValue.Items.AddExt(new SelctionListItem("49", arg.Dictionary.Text("2617")), null, null);  // Deutsch
            returnValue.Items.AddExt(new SelctionListItem("44", arg.Dictionary.Text("2618")), null, null);  // English
            returnValue.Items.AddExt(new SelctionListItem("33", arg.Dictionary.Text("2619")), null, null);  // Français
            returnValue.Items.AddExt(new SelctionListItem("34", arg.Dictionary.Text("2620")), null, null);  // Español
            returnValue.Items.AddExt(new SelctionListItem("35", arg.Dictionary.Text("DevB_sId_120206_080650")), null, null);  // Italiano
            returnValue.Items.AddExt(new SelctionListItem("39", arg.Dictionary.Text("2621")), null, null);  // Português
            returnValue.Items.AddExt(new SelctionListItem("31", arg.Dictionary.Text("2622")), null, null);  // Nederlands
            returnValue.Items.AddExt(new SelctionListItem("7", arg.Dictionary.Text("2615")), null, null);  // 中文
            returnValue.Items.AddExt(new SelctionListItem("86", arg.Dictionary.Text("2633")), null, null);  // 日本語
            returnValue.Items.AddExt(new SelctionListItem("81", arg.Dictionary.Text("2634")), null, null);  // Русский
            returnValue.Items.AddExt(new SelctionListItem("82", arg.Dictionary.Text("DevE_sId_230313_080910")), new BoolFunction(IsDisplayLangRev3), arg);  // Türkçe
            returnValue.Items.AddExt(new SelctionListItem("48", arg.Dictionary.Text("DevB_sId_130417_115348")), new BoolFunction(IsDisplayLangRev2), arg); // Svenska
            returnValue.Items.AddExt(new SelctionListItem("42", arg.Dictionary.Text("DevB_sId_130417_115356")), new BoolFunction(IsDisplayLangRev2), arg); // Polski
            returnValue.Items.AddExt(new SelctionListItem("90", arg.Dictionary.Text("DevB_sId_130417_115252")), null, null); // Čeština
            return returnValue.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        [DtmFunction("Auswahlmöglichkeit für die möglichen Überprüfungen für Geräte mit SIL-Qualifikation")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override SelectionList ProofAssistModeList(DtmMethodArgument arg)
        {
            // The FMCW devices offer the two proof tests without approval mode.
            SelectionList selList = new SelectionList();
            // Two fixed modes, 2 and 3, returned without filtering.
            selList.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("DevA_sId_210923_112918")), null, null);
            selList.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("DevA_sId_210923_112959")), null, null);
            return selList;
        }

        #endregion

        #region Units

        /// <summary>
        /// The HART unit codes of hartCodes as codes of the unit table of the device (the same codes
        /// for a HART device); a code without counterpart, such as UserDefinedUnitNo, is kept.
        /// </summary>
        [DtmFunction("HART-Einheitencodes in Einheitencodes des Geräts umsetzen")]
        [UsedVariables("")]
        [UsedFunctions("UnitList.GetUnitCodeFromHart")]
        public int[] HartUnitCodeArrayToFieldbusUnitCodeArray(int[] hartCodes, DtmMethodArgument arg)
        {
            // The result has the length and order of hartCodes, so index i of input and output
            // names the same unit. An empty array gives an empty array, and a null array throws at
            // Length.
            int[] units = new int[hartCodes.Length];
            for (int i = 0; i < hartCodes.Length; i++)
            {
                units[i] = UnitList.GetUnitCodeFromHart(hartCodes[i], arg.Context);
            }
            return units;
        }

        #endregion

        #region Measured values

        [DtmFunction("Liste der Messwerte die im DTM angezeigt werden")]
        [UsedVariables("")]
        [UsedFunctions("PowerSupplyVisible,CurrentOutputVisible,CurrentOutput2Visible,ScalingValueVisible")]
        public override MvItemInfoList MeasValueList(DtmMethodArgument arg)
        {
            MvItemInfoList list = new MvItemInfoList();

            // Bus types without a case, PROFINET included, return the empty list.
            switch (new ZalvarenSubDeviceId(arg.Context.DeviceTypeId).BusType)
            {
                case ZalvarenSubDeviceId.BusTypes.hart4L:
                case ZalvarenSubDeviceId.BusTypes.hart2L1:
                case ZalvarenSubDeviceId.BusTypes.hart2L2:
                    // The order of the Add calls is the order of the displayed list. Each label
                    // comes from the parameter description through the MvItemInfo constructor,
                    // falling back to the variable name.
                    list.Items.Add(new MvItemInfo("Level_PhysicalDistanceAndHeightValues_Value2", arg));
                    list.Items.Add(new MvItemInfo("Level_PhysicalDistanceAndHeightValues_Value1", arg));
                    list.Items.Add(new MvItemInfo("Level_ProportionalValueAndLinValues_Value1", arg));
                    list.Items.Add(new MvItemInfo("Level_ProportionalValueAndLinValues_Value2", arg));
                    // Optional values are tested here rather than left to FilterVisibleItems,
                    // since MvItemInfoList holds plain entries without conditions.
                    if (ScalingValueVisible(arg))
                    {
                        list.Items.Add(new MvItemInfo("Level_ScaledValue_Value", arg));
                    }
                    list.Items.Add(new MvItemInfo("Level_ReliabilityValue_Value", arg));
                    list.Items.Add(new MvItemInfo("ElectronicTemperatureValue_Value", arg));
                    if (PowerSupplyVisible(arg))
                    {
                        list.Items.Add(new MvItemInfo("SensorInputVoltage_Value", arg));
                    }
                    if (CurrentOutputVisible(arg))
                    {
                        list.Items.Add(new MvItemInfo("MainCurrentValue_Value", arg));
                    }
                    if (CurrentOutput2Visible(arg))
                    {
                        list.Items.Add(new MvItemInfo("SecondCurrent_Value_Value", arg));
                    }
                    break;

                case ZalvarenSubDeviceId.BusTypes.pb:
                    // The fieldbus lists take the transducer block values with their PA_ or FF_
                    // prefix and have no optional entries.
                    list.Items.Add(new MvItemInfo("PA_TB1_SecondaryValue1_Value", arg));
                    list.Items.Add(new MvItemInfo("PA_TB1_PrimaryValue_Value", arg));
                    list.Items.Add(new MvItemInfo("Level_PhysicalDistanceAndHeightValues_Value2", arg));
                    list.Items.Add(new MvItemInfo("PA_TB1_SecondaryValue2_Value", arg));
                    list.Items.Add(new MvItemInfo("Level_ReliabilityValue_Value", arg));
                    list.Items.Add(new MvItemInfo("ElectronicTemperatureValue_Value", arg));
                    break;

                case ZalvarenSubDeviceId.BusTypes.ff:
                    list.Items.Add(new MvItemInfo("FF_TB1_SecondaryValue1_Value", arg));
                    list.Items.Add(new MvItemInfo("FF_TB1_PrimaryValue_Value", arg));
                    list.Items.Add(new MvItemInfo("Level_PhysicalDistanceAndHeightValues_Value2", arg));
                    list.Items.Add(new MvItemInfo("FF_TB1_SecondaryValue2_Value", arg));
                    list.Items.Add(new MvItemInfo("Level_ReliabilityValue_Value", arg));
                    list.Items.Add(new MvItemInfo("ElectronicTemperatureValue_Value", arg));
                    break;
            }

            return list;
        }

        #endregion

        #region Trend and change counters

        /// <summary>
        /// Text id of one recorded value of the device trend (a bit of TrendRecordedValues). Bits
        /// whose value has no text of its own give the name of their trend parameter, which the
        /// dictionary shows as it is; an unknown bit gives "".
        /// </summary>
        [DtmFunction("Text-ID für Messwertspeicher-Messgrößen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string TrendRecordedValuesTextId(uint mask, DtmMethodArgument arg)
        {
            // Each case is one bit of TrendRecordedValues. A mask with more than one bit set, such
            // as 12, matches no case and gives the empty string.
            switch (mask)
            {
                case 1: return "editorB_sId_180320_102912";           // Messrate
                case 2: return "editorC_sId_205";                     // Elektroniktemperatur
                case 4: return "10";                                  // Distanz (Hüllkurve)
                case 8: return "8";                                   // Primary Value
                case 16: return "3904";                               // Skalierter Messwert
                case 32: return "3502";                               // Stromausgang
                case 64: return "editorA_sId_429";                    // Analog Input 1
                case 128: return "editorA_sId_430";                   // Analog Input 2
                case 256: return "editorA_sId_431";                   // Analog Input 3
                case 512: return "4654";                              // Messsicherheit (Signal/Rausch)
                case 1024: return "TrendRecordedValues_ThresholdValue_Value";
                case 524288: return "editorA_sId_111021_162327";      // Stromausgang 2
                case 268435456: return "editorB_sId_180320_103307";   // Eingangsspannung
                case 536870912: return "TrendRecordedValues_PNAPL_ScaledSignalToNoiseRatioValue_Value";
                default: return "";
            }
        }

        [DtmFunction("Messwertspeicher: Auswahl Messwerte")]
        [UsedVariables("")]
        [UsedFunctions("TrendRecordedValuesTextId,ScalingValueVisible,PowerSupplyVisible,CurrentOutputVisible,CurrentOutput2Visible")]
        [DDExportableList]
        public override SelectionList TrendRecordedValuesList(DtmMethodArgument arg)
        {
            // Read once, because only the analog input bits below depend on it.
            var busType = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId).BusType;

            // A bit enumeration: each value is one bit of TrendRecordedValues.
            var SL = new SelectionList();
            SL.BitEnum = true;
            SL.Size = "2";

            // Labels come from TrendRecordedValuesTextId, so this list and the text lookup stay
            // aligned. The order of the items is the order shown, not bit order.
            SL.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text(TrendRecordedValuesTextId(4, arg))));
            SL.Items.AddExt(new SelctionListItem("8", arg.Dictionary.Text(TrendRecordedValuesTextId(8, arg))));
            SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text(TrendRecordedValuesTextId(2, arg))));
            SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text(TrendRecordedValuesTextId(1, arg))));
            SL.Items.AddExt(new SelctionListItem("16", arg.Dictionary.Text(TrendRecordedValuesTextId(16, arg))), new BoolFunction(ScalingValueVisible), arg);
            SL.Items.AddExt(new SelctionListItem("512", arg.Dictionary.Text(TrendRecordedValuesTextId(512, arg))));
            SL.Items.AddExt(new SelctionListItem("1024", arg.Dictionary.Text(TrendRecordedValuesTextId(1024, arg))));
            SL.Items.AddExt(new SelctionListItem("268435456", arg.Dictionary.Text(TrendRecordedValuesTextId(268435456, arg))), new BoolFunction(PowerSupplyVisible), arg);

            // The analog input bits 64, 128 and 256 are added only for PROFIBUS and Foundation
            // Fieldbus; HART, PROFINET and undefined types never get them.
            if (busType == ZalvarenSubDeviceId.BusTypes.pb || busType == ZalvarenSubDeviceId.BusTypes.ff)
            {
                SL.Items.AddExt(new SelctionListItem("64", arg.Dictionary.Text(TrendRecordedValuesTextId(64, arg))));
                SL.Items.AddExt(new SelctionListItem("128", arg.Dictionary.Text(TrendRecordedValuesTextId(128, arg))));
                SL.Items.AddExt(new SelctionListItem("256", arg.Dictionary.Text(TrendRecordedValuesTextId(256, arg))));
            }

            // The current outputs come last and use the same tests as in the measured value list.
            SL.Items.AddExt(new SelctionListItem("32", arg.Dictionary.Text(TrendRecordedValuesTextId(32, arg))), new BoolFunction(CurrentOutputVisible), arg);
            SL.Items.AddExt(new SelctionListItem("524288", arg.Dictionary.Text(TrendRecordedValuesTextId(524288, arg))), new BoolFunction(CurrentOutput2Visible), arg);

            // Filtering after all items are added keeps the scaled value, input voltage and
            // current outputs in step with their tests for this arg.
            return SL.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        [DtmFunction("Messwertspeicher: Auswahl Messwert für Trigger")]
        [UsedVariables("")]
        [UsedFunctions("TrendRecordedValuesList")]
        [DDExportableList]
        public override SelectionList TrendTriggeredValueList(DtmMethodArgument arg)
        {
            // The trigger names a recorded value by the position of its bit
            // (checkIfTriggerValueInRecordedValues): 2 for mask 4.
            var SL = new SelectionList();
            // Iterating the filtered recorded list means a value hidden there cannot become a
            // trigger. Example: mask 268435456 is 2 to the 28th, so its trigger value is 28; mask
            // 1024 gives 10.
            foreach (SelctionListItem item in TrendRecordedValuesList(arg).Items)
            {
                // Log2 of a single-bit mask is its bit position; the label is copied unchanged.
                SL.Items.AddExt(new SelctionListItem(System.Numerics.BitOperations.Log2((uint)item.NumValue), item.Label));
            }
            return SL;
        }

        [DtmFunction("Unit Code für Trend-Trigger")]
        [UsedFunctions("GetParNameTrendTriggeredValue,GetParNameSimulationScaledUnit,GetParNameDeviceUnit")]
        [UsedVariables("TrendBaseRecordSettings_TriggeredValue,MeasurementRateValue_Unit,ElectronicTemperatureValue_Unit,Level_ScaledValue_Unit,Level_ReliabilityValue_Unit,SensorInputVoltage_Unit,APL_SignalNoiseRatioValue_Unit," +
            "PA_FB1_OutScale_UnitCode,FF_FB1_OutScale_UnitCode,PA_FB2_OutScale_UnitCode,FF_FB2_OutScale_UnitCode,PA_FB3_OutScale_UnitCode,FF_FB3_OutScale_UnitCode")]
        public override int TrendTriggerUnitCode(DtmMethodArgument arg)
        {
            // As in P3BarFunctions the trigger (a bit position of TrendRecordedValuesList) carries
            // the unit of its value: mA for the current outputs, the output scale unit of its block
            // for an analog input, the unit variable that the simulation of the value reads for the
            // others, and the device unit for distance, primary value and the rest.
            int trigger = arg.Variables.GetVariable(GetParNameTrendTriggeredValue()).ValueInt;
            // Only PROFIBUS gives PA_FB. Every other bus type, HART included, builds FF_FB names,
            // which are used only by the analog input triggers.
            string fb = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId).BusType == ZalvarenSubDeviceId.BusTypes.pb ? "PA_FB" : "FF_FB";
            string unit;
            // Trigger values are bit positions of the masks in TrendRecordedValuesTextId. 0 is the
            // measurement rate (mask 1), 1 the temperature (2), 4 the scaled value (16), 6 to 8
            // the analog inputs (64 to 256), 9 the reliability (512), 28 the input voltage and 29
            // the mask 536870912.
            switch (trigger)
            {
                case 5:
                // Triggers 5 and 19 are the bit positions of masks 32 and 524288, the two current
                // outputs. They return the device code for HART unit code 39 without reading any
                // variable.
                case 19: return UnitList.GetUnitCodeFromHart(39, arg.Context);
                case 0: unit = "MeasurementRateValue_Unit"; break;
                case 1: unit = "ElectronicTemperatureValue_Unit"; break;
                case 4: unit = GetParNameSimulationScaledUnit(arg); break;
                case 6:
                case 7:
                // Example: trigger 7 on PROFIBUS gives PA_FB2_OutScale_UnitCode, since 7 - 5 = 2.
                // The parentheses make the subtraction happen before the string concatenation.
                case 8: unit = fb + (trigger - 5) + "_OutScale_UnitCode"; break;
                case 9: unit = "Level_ReliabilityValue_Unit"; break;
                case 28: unit = "SensorInputVoltage_Unit"; break;
                case 29: unit = "APL_SignalNoiseRatioValue_Unit"; break;
                // Distance (2), primary value (3), the threshold bit (10) and any unknown position
                // use the base class rule.
                default: return base.TrendTriggerUnitCode(arg);
            }
            InstanceVariable v = arg.Variables.GetVariable(unit);
            // A unit variable the data set lacks also falls back to the base rule, so the method
            // does not dereference null.
            return v != null ? v.ValueInt : base.TrendTriggerUnitCode(arg);
        }

        [DtmFunction("Liste der Änderungszähler")]
        [UsedVariables("")]
        [UsedFunctions("IsHartDevice,GetParNameEchoStorageComparisonEchoCurveTime_s")]
        public override string GetChangeCounterList(DtmMethodArgument arg)
        {
            // The four counters of the device parameters, the revision counters of the blocks of
            // a fieldbus device, and the time of the stored comparison echo curve.
            ZalvarenSubDeviceId subId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            // The four counters start every list that is returned; the names are joined by commas
            // without spaces.
            string common = "ChangeCounterCustomerParameter," +
                            "ChangeCounterFalseSignalAdministrator," +
                            "ChangeCounterLinTable," +
                            "ChangeCounterLabParameter";
            // Begins with its own comma, so it can be appended to any of the lists below.
            string echoCurveTime = "," + GetParNameEchoStorageComparisonEchoCurveTime_s();

            if (subId.BusType == ZalvarenSubDeviceId.BusTypes.pb)
            {
                return common + ",PA_FB1_StRev_Data,PA_FB2_StRev_Data,PA_FB3_StRev_Data,PA_TB1_StRev_Data" + echoCurveTime;
            }
            if (subId.BusType == ZalvarenSubDeviceId.BusTypes.ff)
            {
                return common + ",FF_FB1_StRev_Data,FF_FB2_StRev_Data,FF_FB3_StRev_Data,FF_TB1_StRev_Data" + echoCurveTime;
            }
            // HART and PROFINET types have no block revision counters and get only the common
            // counters and the echo curve time.
            if (subId.IsHartDevice() || subId.BusType == ZalvarenSubDeviceId.BusTypes.profinet)
            {
                return common + echoCurveTime;
            }
            // A bus type that none of the tests match gives an empty string, not the common
            // counters.
            return "";
        }

        #endregion

        #region Simulation

        [DtmFunction("simulierbare Werte")]
        [UsedVariables("")]
        [UsedFunctions("CurrentOutputHartStandardVisible,CurrentOutput2Visible,PowerSupplyVisible,GetPaFbOutSimulationRange,GetFfFbOutSimulationRange")]
        public override SimulationItem[] SimulationValuesList(DtmMethodArgument arg)
        {
            string id = arg.Context.DeviceTypeId;
            ZalvarenSubDeviceId subId = new ZalvarenSubDeviceId(id);
            ZalvarenSubDeviceId.BusTypes busType = subId.BusType;
            // Items are collected in an ArrayList and copied to a typed array at the end. A bus
            // type that matches neither branch returns an empty array.
            ArrayList retList = new ArrayList();

            if (busType == ZalvarenSubDeviceId.BusTypes.pb || busType == ZalvarenSubDeviceId.BusTypes.ff)
            {
                string prefix = busType == ZalvarenSubDeviceId.BusTypes.pb ? "PA_" : "FF_";
                // Each call adds its value only when the family's VVO3 table has the simulation
                // structure, and it passes the index of the limits structure as the range.
                AddSimulationItem(retList, prefix + "TB1_SecondaryValue1_Value", "DevB_sId_131209_072503", Vvo3Struct.SimulationPercent, Vvo3Struct.SimulationPercentLimits, id);
                AddSimulationItem(retList, prefix + "TB1_PrimaryValue_Value", "DevB_sId_131209_072532", Vvo3Struct.SimulationLinPercent, Vvo3Struct.SimulationLinPercentLimits, id);
                AddSimulationItem(retList, "Level_PhysicalDistanceAndHeightValues_Value2", "2003", Vvo3Struct.SimulationHeight, Vvo3Struct.SimulationHeightLimits, id);
                AddSimulationItem(retList, "Level_PhysicalDistanceAndHeightValues_Value1", "8", Vvo3Struct.SimulationPhysical, Vvo3Struct.SimulationPhysicalLimits, id);
                AddSimulationItem(retList, "Level_ReliabilityValue_Value", "4654", Vvo3Struct.SimulationReliability, Vvo3Struct.SimulationReliabilityLimits, id);
                AddSimulationItem(retList, "ElectronicTemperatureValue_Value", "DevC_sId_205", Vvo3Struct.SimulationTemperature, Vvo3Struct.SimulationTemperatureLimits, id);

                // The function block outputs take their limits from the block's scaling.
                Vvo3Struct[] fbStructs = busType == ZalvarenSubDeviceId.BusTypes.pb
                    ? new[] { Vvo3Struct.SimulationPaFb1, Vvo3Struct.SimulationPaFb2, Vvo3Struct.SimulationPaFb3 }
                    : new[] { Vvo3Struct.SimulationFfFb1, Vvo3Struct.SimulationFfFb2, Vvo3Struct.SimulationFfFb3 };
                string[] fbTexts = { "DevB_sId_512", "DevB_sId_513", "DevB_sId_514" };
                // fb runs from 1 to 3 and indexes the arrays at fb - 1. Example: fb 2 on
                // Foundation Fieldbus checks SimulationFfFb2 and names FF_FB2_Out_Value with text
                // DevB_sId_513.
                for (int fb = 1; fb <= 3; fb++)
                {
                    int index = Vvo3IndexNo(fbStructs[fb - 1], id);
                    if (index > 0)
                    {
                        // Unlike the other values, the range comes from GetPaFbOutSimulationRange
                        // or GetFfFbOutSimulationRange for that block, not from a VVO3 limits
                        // index.
                        int range = busType == ZalvarenSubDeviceId.BusTypes.pb ? GetPaFbOutSimulationRange(arg, fb) : GetFfFbOutSimulationRange(arg, fb);
                        retList.Add(new SimulationItem(prefix + "FB" + fb + "_Out_Value", fbTexts[fb - 1], index, range));
                    }
                }
            }
            else if (busType == ZalvarenSubDeviceId.BusTypes.profinet || subId.IsHartDevice())
            {
                // The first current output is offered only when CurrentOutputHartStandardVisible
                // holds, which also excludes non-HART PROFINET types through CheckHartStandard.
                if (CurrentOutputHartStandardVisible(arg))
                {
                    AddSimulationItem(retList, "MainCurrentValue_Value", "3502", Vvo3Struct.SimulationCurrentOutput, Vvo3Struct.SimulationCurrentOutputLimits, id);
                }
                if (CurrentOutput2Visible(arg))
                {
                    // The second output has the limits of the first.
                    AddSimulationItem(retList, "SecondCurrent_Value_Value", "DevB_sId_111021_162327", Vvo3Struct.SimulationSecondCurrentOutput, Vvo3Struct.SimulationCurrentOutputLimits, id);
                }
                AddSimulationItem(retList, "Level_ProportionalValueAndLinValues_Value1", "9", Vvo3Struct.SimulationPercent, Vvo3Struct.SimulationPercentLimits, id);
                AddSimulationItem(retList, "Level_ProportionalValueAndLinValues_Value2", "11", Vvo3Struct.SimulationLinPercent, Vvo3Struct.SimulationLinPercentLimits, id);
                AddSimulationItem(retList, "Level_PhysicalDistanceAndHeightValues_Value2", "2003", Vvo3Struct.SimulationHeight, Vvo3Struct.SimulationHeightLimits, id);
                AddSimulationItem(retList, "Level_PhysicalDistanceAndHeightValues_Value1", "8", Vvo3Struct.SimulationPhysical, Vvo3Struct.SimulationPhysicalLimits, id);
                // Here the scaled value depends only on the VVO3 table, not on
                // ScalingValueVisible, so a family with the structure lists it even when the data
                // set lacks Level_ScaledValue_Value.
                AddSimulationItem(retList, "Level_ScaledValue_Value", "3904", Vvo3Struct.SimulationScaling, Vvo3Struct.SimulationScalingLimits, id);
                AddSimulationItem(retList, "Level_ReliabilityValue_Value", "4654", Vvo3Struct.SimulationReliability, Vvo3Struct.SimulationReliabilityLimits, id);
                AddSimulationItem(retList, "ElectronicTemperatureValue_Value", "DevC_sId_205", Vvo3Struct.SimulationTemperature, Vvo3Struct.SimulationTemperatureLimits, id);
                AddSimulationItem(retList, "MeasurementRateValue_Value", "DevA_sId_180320_102912", Vvo3Struct.SimulationMeasurementRate, Vvo3Struct.SimulationMeasurementRateLimits, id);
                // The input voltage needs both the data set value and the VVO3 structure.
                // PowerSupplyVisible checks both, and AddSimulationItem checks the table again.
                if (PowerSupplyVisible(arg))
                {
                    AddSimulationItem(retList, "SensorInputVoltage_Value", "DevA_sId_180320_103307", Vvo3Struct.SimulationInputVoltage, Vvo3Struct.SimulationSensorInputVoltageLimits, id);
                }
            }

            var retValue = new SimulationItem[retList.Count];
            retList.CopyTo(retValue);
            return retValue;
        }

        // Adds the value only where the VVO3 table of the family has its simulation structure.
        private static void AddSimulationItem(ArrayList list, string name, string textId, Vvo3Struct value, Vvo3Struct limits, string deviceTypeId)
        {
            // An index of 0 or less means the family lacks the structure and nothing is added. The
            // limits index is passed on as looked up, without a check of its own.
            int index = Vvo3IndexNo(value, deviceTypeId);
            if (index > 0)
            {
                list.Add(new SimulationItem(name, textId, index, Vvo3IndexNo(limits, deviceTypeId)));
            }
        }

        [DtmFunction("Liste für simulierbare Messwerte auf Seite Simulation")]
        [UsedVariables("")]
        [UsedFunctions("CurrentOutputHartStandardVisible,CurrentOutput2Visible,PowerSupplyVisible,Vvo3IndexNo")]
        [DDExportableList]
        public virtual SelectionList Simulation_MeasuredValueList(DtmMethodArgument arg)
        {
            // The values are the simulation codes of the device, the texts those of
            // SimulationValuesList; a value whose simulation structure the family lacks is hidden.
            SelectionList returnValue = new SelectionList();
            // Runs in parallel with SimulationValuesList, with the same bus branches and the same
            // VVO3 tests. The difference is that the values are the device's simulation codes and
            // the tests are attached as conditions for FilterVisibleItems.
            ZalvarenSubDeviceId subId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.BusTypes busType = subId.BusType;

            if (busType == ZalvarenSubDeviceId.BusTypes.pb || busType == ZalvarenSubDeviceId.BusTypes.ff)
            {
                bool pb = busType == ZalvarenSubDeviceId.BusTypes.pb;
                returnValue.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("DevB_sId_120705_134732")), SimulationAvailable(Vvo3Struct.SimulationPhysical), arg); // Distanz
                returnValue.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("DevB_sId_131209_072503")), SimulationAvailable(Vvo3Struct.SimulationPercent), arg); // Prozentwert
                returnValue.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("DevB_sId_131209_072532")), SimulationAvailable(Vvo3Struct.SimulationLinPercent), arg); // Lin. Prozentwert
                returnValue.Items.AddExt(new SelctionListItem("6", arg.Dictionary.Text("2003")), SimulationAvailable(Vvo3Struct.SimulationHeight), arg); // Höhe
                returnValue.Items.AddExt(new SelctionListItem("11", arg.Dictionary.Text("4654")), SimulationAvailable(Vvo3Struct.SimulationReliability), arg); // Messsicherheit
                returnValue.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("DevC_sId_205")), SimulationAvailable(Vvo3Struct.SimulationTemperature), arg); // Elektroniktemperatur
                // pb picks the PROFIBUS or Foundation Fieldbus block structure for each of the
                // three block outputs.
                returnValue.Items.AddExt(new SelctionListItem("7", arg.Dictionary.Text("DevB_sId_512")), SimulationAvailable(pb ? Vvo3Struct.SimulationPaFb1 : Vvo3Struct.SimulationFfFb1), arg); // FB 1
                returnValue.Items.AddExt(new SelctionListItem("8", arg.Dictionary.Text("DevB_sId_513")), SimulationAvailable(pb ? Vvo3Struct.SimulationPaFb2 : Vvo3Struct.SimulationFfFb2), arg); // FB 2
                returnValue.Items.AddExt(new SelctionListItem("9", arg.Dictionary.Text("DevB_sId_514")), SimulationAvailable(pb ? Vvo3Struct.SimulationPaFb3 : Vvo3Struct.SimulationFfFb3), arg); // FB 3
            }
            else if (busType == ZalvarenSubDeviceId.BusTypes.profinet || subId.IsHartDevice())
            {
                returnValue.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("9")), SimulationAvailable(Vvo3Struct.SimulationPercent), arg); // Prozentwert
                returnValue.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("11")), SimulationAvailable(Vvo3Struct.SimulationLinPercent), arg); // Lin. Prozentwert
                returnValue.Items.AddExt(new SelctionListItem("6", arg.Dictionary.Text("2003")), SimulationAvailable(Vvo3Struct.SimulationHeight), arg); // Höhe
                returnValue.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("8")), SimulationAvailable(Vvo3Struct.SimulationPhysical), arg); // Distanz
                returnValue.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("3904")), SimulationAvailable(Vvo3Struct.SimulationScaling), arg); // Skalierter Messwert
                returnValue.Items.AddExt(new SelctionListItem("11", arg.Dictionary.Text("4654")), SimulationAvailable(Vvo3Struct.SimulationReliability), arg); // Messsicherheit
                returnValue.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("DevC_sId_205")), SimulationAvailable(Vvo3Struct.SimulationTemperature), arg); // Elektroniktemperatur
                returnValue.Items.AddExt(new SelctionListItem("24", arg.Dictionary.Text("DevA_sId_180320_102912")), SimulationAvailable(Vvo3Struct.SimulationMeasurementRate), arg); // Messrate
                // The input voltage and the current outputs use the visibility tests instead of
                // SimulationAvailable, so they also follow the data set and the HART mode.
                returnValue.Items.AddExt(new SelctionListItem("30", arg.Dictionary.Text("DevA_sId_180320_103307")), new BoolFunction(PowerSupplyVisible), arg); // Eingangsspannung
                returnValue.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("3502")), new BoolFunction(CurrentOutputHartStandardVisible), arg); // Stromausgang
                returnValue.Items.AddExt(new SelctionListItem("20", arg.Dictionary.Text("DevB_sId_111021_162327")), new BoolFunction(CurrentOutput2Visible), arg); // Stromausgang 2
            }

            return returnValue.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        private static BoolFunction SimulationAvailable(Vvo3Struct structure)
        {
            // Returns a delegate that captures structure. The delegate reads the device type id
            // from the argument it is called with, not from the one that built the list.
            return a => Vvo3IndexNo(structure, a.Context.DeviceTypeId) > 0;
        }

        #endregion

        #region Assistants

        [DtmFunction("Pre-Page für Lin-Assistent")]
        [UsedVariables("LinAssist_Gauge_Mode,LinAssist_LinSelection")]
        [UsedFunctions("")]
        public virtual void PrePageActionLinAssistLinSelection(DtmMethodArgument arg)
        {
            // The assistant starts from the zero point; the stored linearisation documentation of
            // the block fills the assistant's variables before the selection is evaluated, and the
            // online table (2) starts from the high point of the curve.
            arg.Variables.GetVariable("LinAssist_Gauge_Mode").ValueInt = 0;
            // Gauge mode is set to 0 before this call and may be set to 1 after it, so the online
            // table's start from the high point overrides the start value.
            TankDefinitionBase.ReadVariablesFromLinearizationDocu(arg);
            if (arg.Variables.GetVariable("LinAssist_LinSelection").ValueInt == 2)
            {
                arg.Variables.GetVariable("LinAssist_Gauge_Mode").ValueInt = 1;
            }
        }

        // Progress of the proof test: the check flags (0 = not done) and the texts entered.
        private static readonly string[] proofAssistCheckVariables =
        {
            "ProofAssist_SilRangeCheck_0",
            "ProofAssist_SilRangeCheck_50",
            "ProofAssist_SilRangeCheck_100",
            "ProofAssist_VisualInspectionCheck",
            "ProofAssist_FaultCurrentMaxCheck",
            "ProofAssist_FaultCurrentMinCheck"
        };

        /// <summary>
        /// Text variables are reset to the empty string, while the check flags above are integers
        /// reset to 0.
        /// </summary>
        private static readonly string[] proofAssistTextVariables =
        {
            "ProofAssist_Note",
            "ProofAssist_Remarks"
        };

        [DtmFunction("Variablen der Wiederholungsprüfung auf Startwerte setzen")]
        [UsedVariables("ProofAssist_SilRangeCheck_0,ProofAssist_SilRangeCheck_50,ProofAssist_SilRangeCheck_100,ProofAssist_VisualInspectionCheck,ProofAssist_FaultCurrentMaxCheck,ProofAssist_FaultCurrentMinCheck,ProofAssist_Note,ProofAssist_Remarks")]
        [UsedFunctions("")]
        public void ProofAssistVariablesSetToDefault(DtmMethodArgument arg)
        {
            // Only the variables the data set of the device holds are reset.
            foreach (string name in proofAssistCheckVariables)
            {
                // Each name is looked up on its own, so a name the data set lacks does not stop
                // the others from being reset.
                InstanceVariable v = arg.Variables.GetVariable(name);
                if (v != null)
                {
                    v.ValueInt = 0;
                }
            }
            foreach (string name in proofAssistTextVariables)
            {
                InstanceVariable v = arg.Variables.GetVariable(name);
                if (v != null)
                {
                    // Clearing the note and remarks makes a new proof test start without the texts
                    // of the previous one.
                    v.ValueStr = "";
                }
            }
        }

        #endregion
    }
}
