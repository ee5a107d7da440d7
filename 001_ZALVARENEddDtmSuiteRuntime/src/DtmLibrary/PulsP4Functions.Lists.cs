/*
 * Builds the selection lists that the DTM's dialogs and exported lists offer. Each list method
 * creates a new SelectionList, adds value/text pairs whose texts come from arg.Dictionary lookups
 * or literal strings, and returns it. Most lists are fixed. ProofAssistSilRangeSelectionList reads
 * device variables to choose and mark its texts, and LinAssistLinSelectionList attaches an enable
 * check to each entry and returns a filtered list. PrePageActionLinAssistLinSelection is the one
 * member that writes state: it sets LinAssist_Gauge_Mode from LinAssist_LinSelection. No fields
 * are shared, and all data passes through arg.Variables and arg.Dictionary.
 */
using ZALVAREN.EddDtmSuite.Runtime.Tank;
using System;
using System.Runtime.InteropServices;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary {

    public partial class PulsP4Functions : P3FmcwFunctions {

        /// <summary>
        /// Prüft, ob generell auf einen der möglichen Referenzpunkte des abgeglichenen Füllstands
        /// angefahren werden kann. Die Möglichkeit an einen anliegenden Referenzpunkt anzufahren
        /// ist davon abhängig ob das Gerät entsprechend dafür ausgelegt ist. In Abhängigkeit vom
        /// verwendeten Linearisierungsverfahren können maximal drei verschiedene Referenzpunkte
        /// angefahren werden.
        /// </summary>
        /// <param name="arg">
        /// Methodenargument
        /// </param>
        [DtmFunction("Auswahlmöglichkeit zum Anfahren der möglichen Referenzpunkte des abgeglichenen Füllstands")]
        [UsedVariables("ProofAssist_SilRangeCheck_0,ProofAssist_SilRangeCheck_50,ProofAssist_SilRangeCheck_100")]
        [UsedFunctions("")]
        public SelectionList ProofAssistSilRangeSelectionList(DtmMethodArgument arg) {
            // A fresh list is built on every call, so the texts always reflect the variable values
            // read during this call and nothing from an earlier call carries over.
            SelectionList tempList = new SelectionList();

            string displayText = "";
            string messageHandler = "";

            // Only a ProofAssist_Mode of exactly 3 selects the first key. Any other value,
            // including 0, selects the second key, so mode 2 and mode 5 both produce the same
            // first-entry text.
            messageHandler = arg.Variables.GetVariable("ProofAssist_Mode").ValueInt == 3 ? "EditorA_sId_210928_111946" : "EditorA_sId_220614_103341";
            displayText = "    ---  " + arg.Dictionary.Text("EditorA_sId_210914_085019");
            // This value is the suffix appended to the text of each reference point whose check
            // flag is set: a line break followed by the dictionary text, so the marker appears on
            // its own line under the entry text.
            displayText = "\n" + arg.Dictionary.Text("EditorA_sId_210914_085019");

            // Only a flag value of exactly 1 marks the entry; 0 or any other value shows the plain
            // text. Example: ProofAssist_SilRangeCheck_0 = 1 with mode 3 gives the mode-3 text, a
            // newline, then the marker text.
            if (arg.Variables.GetVariable("ProofAssist_SilRangeCheck_0").ValueInt == 1) {
                tempList.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text(messageHandler) + displayText), null, null);
            }
            else {
                tempList.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text(messageHandler)), null, null);
            }

            // The middle reference point uses one fixed dictionary key regardless of
            // ProofAssist_Mode. Only its marking depends on ProofAssist_SilRangeCheck_50.
            if (arg.Variables.GetVariable("ProofAssist_SilRangeCheck_50").ValueInt == 1) {
                tempList.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("EditorA_sId_210928_112026") + displayText), null, null);
            }
            else {
                tempList.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("EditorA_sId_210928_112026")), null, null);
            }

            // messageHandler is reassigned here because the third entry needs its own pair of
            // mode-dependent keys. It uses the same rule as above: mode 3 selects one key and
            // every other mode selects the other.
            messageHandler = arg.Variables.GetVariable("ProofAssist_Mode").ValueInt == 3 ? "EditorA_sId_210928_112046" : "EditorA_sId_220614_104406";
            if (arg.Variables.GetVariable("ProofAssist_SilRangeCheck_100").ValueInt == 1) {
                tempList.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text(messageHandler) + displayText), null, null);
            }
            else {
                tempList.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text(messageHandler)), null, null);
            }

            // The result always has exactly three entries with values "1", "2" and "3" in that
            // order. The variables change only the texts, never the number or values of the
            // entries.
            return tempList;
        }

        /// <summary>
        /// Zwei Auswahltexte um die hart Kommunikation zu aktivieren/deaktivieren. Die Texte sind Hardware abhängig
        /// und werden für die EventListsLabels gebraucht. Daher die anormalen Variablenbezeichnung
        /// </summary>
        /// <param name="arg">Methodenargument</param>
        [DtmFunction("Auswahlliste um HART zu aktivieren/deaktivieren (Benötigt für EventListLabels)")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList DeviceIdentificationSetFieldbusTypeList(DtmMethodArgument arg) {

            // A fixed two-entry list with string values "0" and "1". No variable is read, so the
            // result is the same for every device state apart from the dictionary language.
            SelectionList tempList = new SelectionList();

            tempList.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("EditorA_sId_210730_115606")), null, null);
            tempList.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("EditorA_sId_210730_115540")), null, null);
            return tempList;
        }

        /// <summary>
        /// Liste der Störaktionen in den manuelle Einträge
        /// </summary>
        /// <param name="arg">Methodenargument</param>
        [DtmFunction("Liste der Aktionen für Störsignale editieren")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public override SelectionList FalseSignalManualEntriesActionList(DtmMethodArgument arg) {
            SelectionList tempList = new SelectionList();
            // This override replaces the inherited list with a single entry whose value is "8". A
            // user choosing from this list can therefore only ever select that one action.
            tempList.Items.AddExt(new SelctionListItem("8", arg.Dictionary.Text("2071")), null, null);
            return tempList;
        }

        /// <summary>
        /// Erzeugt die Auswahlliste für welche Linearisierung man einen Gerät konfigurieren möchte.
        /// Die Texte mit den entsprechenden Auswahlwert werden generiert.
        /// Ebenfalls wird hier auch die Sichtbarkeit der Einträge abgehandelt.
        /// </summary>
        /// <param name="arg">
        /// Methodenargument
        /// </param>
        [DtmFunction("Liste der Optionen für Lin-Assistent")]
        [UsedVariables("")]
        [UsedFunctions("LinAssistModeOfflineTableEnabled,LinAssistModeOnlineTableEnabled,LinAssistModeImportTableEnabled,LinAssistModeFlowCurveEnabled")]
        public override SelectionList LinAssistLinSelectionList(DtmMethodArgument arg) {
            // Each entry's text is two dictionary texts joined by "\n", and its value is produced
            // by int.ToString, so the values are the strings "0" through "4".
            SelectionList tempList = new SelectionList();
            // Unlike the other lists, each entry here is added with a BoolFunction delegate bound
            // to one of the LinAssistMode…Enabled checks, together with arg. Those are the inputs
            // available to the filtering at the end of this method.
            tempList.Items.AddExt(new SelctionListItem(0.ToString(), arg.Dictionary.Text("editorB_sId_130313_134222") + "\n" + arg.Dictionary.Text("editorB_sId_130313_135713")), new BoolFunction(LinAssistModeTankCalculationEnabled), arg);
            tempList.Items.AddExt(new SelctionListItem(1.ToString(), arg.Dictionary.Text("EditorA_sId_180921_145913") + "\n" + arg.Dictionary.Text("EditorA_sId_190517_131934")), new BoolFunction(LinAssistModeOfflineTableEnabled), arg);
            tempList.Items.AddExt(new SelctionListItem(2.ToString(), arg.Dictionary.Text("editorB_sId_130313_135445") + "\n" + arg.Dictionary.Text("EditorA_sId_190517_131726")), new BoolFunction(LinAssistModeOnlineTableEnabled), arg);
            tempList.Items.AddExt(new SelctionListItem(3.ToString(), arg.Dictionary.Text("editorC_vdsID_271") + "\n" + arg.Dictionary.Text("EditorA_sId_190517_131546")), new BoolFunction(LinAssistModeImportTableEnabled), arg);
            tempList.Items.AddExt(new SelctionListItem(4.ToString(), arg.Dictionary.Text("10123") + "\n" + arg.Dictionary.Text("EditorA_sId_190517_133255")), new BoolFunction(LinAssistModeFlowCurveEnabled), arg);
            // The caller receives the result of FilterVisibleItems rather than tempList itself,
            // with arg.GenerateMaxEnumList passed through. Which of the five entries survive is
            // decided by that call, so the returned list may be shorter than five.
            return tempList.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        /// <summary>
        /// Aktion beim Wahlschalter [Gerät konfigurieren zu ...]
        /// Festlegung der Gaugemessung
        /// </summary>
        /// <param name="arg">Methodenargument</param>
        [DtmFunction("Pre-Page für Lin-Assistent")]
        [UsedVariables("LinAssist_Gauge_Mode,LinAssist_LinSelection")]
        [UsedFunctions("")]
        public override void PrePageActionLinAssistLinSelection(DtmMethodArgument arg) {
            // LinAssist_Gauge_Mode is reset to 0 first, so a value left from an earlier pass does
            // not survive unless the following read or the switch sets it again.
            arg.Variables.GetVariable("LinAssist_Gauge_Mode").ValueInt = 0; // start mit Nullpunkt als Bezugspunkt
            // The linearization documentation is read before the switch, so the switch sees
            // LinAssist_LinSelection as it stands after this call, not as it stood when the page
            // was entered.
            TankDefinitionBase.ReadVariablesFromLinearizationDocu(arg);

            // Only selection 2 changes the gauge mode, setting it to 1. Selections 0, 1, 3 and 4,
            // and any other value through default, leave it at whatever the two steps above
            // produced, which is 0 unless the read call changed it.
            switch (arg.Variables.GetVariable("LinAssist_LinSelection").ValueInt) {
                case 0:
                case 1:
                case 3:
                case 4:
                    break;
                case 2:
                    arg.Variables.GetVariable("LinAssist_Gauge_Mode").ValueInt = 1; // start mit High der Kennlinie als Bezugspunkt
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Erzeugt eine Liste für die Adressvergabe.
        /// </summary>
        /// <param name="arg">Methodenargument</param>
        /// <returns>Auswahlliste für die Adressvergabe</returns>
        [DtmFunction("Seite Netzwerkeinstellungebn: Liste für Adressvergabe")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList AplProtocolsDhcpList(DtmMethodArgument arg) {

            // A fixed two-entry list with string values "0" and "1", built the same way on every
            // call.
            SelectionList tempList = new SelectionList();

            tempList.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("EditorA_sId_250225_112819")), null, null);
            tempList.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("6471")), null, null);
            return tempList;
        }

        /// <summary>
        /// Liste der möglichen Betriebszustände für Parameter Link Quality
        /// </summary>
        /// <param name="arg">Method arguments</param>
        /// <returns>Selection list with three states</returns>
        [DtmFunction("Liste der möglichen Betriebszustände für Parameter Link Quality")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList LinkQualityList(DtmMethodArgument arg) {
            SelectionList tempList = new SelectionList();

            // These values are passed as ints, whereas several other lists here pass strings such
            // as "0". Keep the same form when adding entries to an existing list so that its
            // values stay consistent.
            tempList.Items.AddExt(new SelctionListItem(0, arg.Dictionary.Text("EditorE_sId_230217_155103")), null, null);
            tempList.Items.AddExt(new SelctionListItem(1, arg.Dictionary.Text("EditorE_sId_230217_155229")), null, null);
            tempList.Items.AddExt(new SelctionListItem(2, arg.Dictionary.Text("EditorE_sId_230217_155257")), null, null);
            return tempList;
        }

        /// <summary>
        /// Liste für den Zusatzelektronik-Typ
        /// </summary>
        /// <param name="arg">Methodenargument</param>
        [DtmFunction("Liste der möglichen Zusatzelektroniken")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList AdditionalElectronicsTypeList(DtmMethodArgument arg) {
            // A fixed list of four entries with int values 0 through 3. The comments above each
            // entry give the name used for that value.
            SelectionList tempList = new SelectionList();

            // AdditonalSensorNone
            tempList.Items.AddExt(new SelctionListItem(0, arg.Dictionary.Text("6178")), null, null);

            // AdditonalSensorTemperature
            tempList.Items.AddExt(new SelctionListItem(1, arg.Dictionary.Text("1062")), null, null);

            // AdditonalSensorPressure
            tempList.Items.AddExt(new SelctionListItem(2, arg.Dictionary.Text("editorB_sId_111011_080919")), null, null);

            // AdditonalSensorInSitu
            tempList.Items.AddExt(new SelctionListItem(3, arg.Dictionary.Text("editorB_sId_111021_162327")), null, null);
            return tempList;
        }

        /// <summary>
        /// Filter für die Ereignisanzeige
        /// </summary>
        /// <param name="arg">Methodenargument</param>
        [DtmFunction("Filterauswahl für Ereignisanzeige")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override SelectionList ErrorOverviewFilterSelectionList(DtmMethodArgument arg) {
            SelectionList tempList = new SelectionList();

            // EventfilterDeviceEventsCenter
            tempList.Items.AddExt(new SelctionListItem(255.ToString(), arg.Dictionary.Text("editorD_sId_264")), null, null);

            // EventfilterDeviceEventsNormalize
            tempList.Items.AddExt(new SelctionListItem(1.ToString(), arg.Dictionary.Text("editorD_sId_265")), null, null);

            // EventfilterDeviceEventsDangerous
            tempList.Items.AddExt(new SelctionListItem(2.ToString(), arg.Dictionary.Text("editorD_sId_266")), null, null);

            // EventfilterDeviceEventsSafety
            tempList.Items.AddExt(new SelctionListItem(4.ToString(), arg.Dictionary.Text("EditorA_sId_211124_142605")), null, null);
            // The entries appear in the order 255, 1, 2, 4, so the first entry shown carries the
            // largest value.
            return tempList;
        }

        /// <summary>
        /// Erstellt die Auswahlliste für 24h oder amerikanische PM/AM Zeit
        /// </summary>
        /// <param name="arg">Method argument</param>
        /// <returns>24H or PM/AM</returns>
        [DtmFunction("Liste der möglichen Uhrzeitformate")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public override SelectionList TimeFormatList(DtmMethodArgument arg) {
            SelectionList tempList = new SelectionList();
            // A fixed two-entry list with int values 0 and 1. The summary above describes the
            // choice as 24-hour versus AM/PM format.
            tempList.Items.AddExt(new SelctionListItem(0, arg.Dictionary.Text("EditorB_sId_160607_095218")), null, null);
            tempList.Items.AddExt(new SelctionListItem(1, arg.Dictionary.Text("EditorF_sId_160623_145945")), null, null);
            return tempList;
        }

        /// <summary>
        /// Erstellt die Auswahlliste für die anzuwendende Zeitzone im Bereich UTC-12:00h bis UTC+14:00h
        /// </summary>
        /// <param name="arg">Method argument</param>
        /// <returns>UTC Zeitzone</returns>
        [DtmFunction("Liste der möglichen Zeitzonen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList TimeZoneList(DtmMethodArgument arg) {
            SelectionList tempList = new SelectionList();
            // Value 0 is the only entry with a dictionary text. Every other entry carries a
            // literal offset string that is not translated.
            tempList.Items.AddExt(new SelctionListItem(0, arg.Dictionary.Text("6359")), null, null);
            // Each value is the entry's position in the list, not the offset itself. For example,
            // 16 means UTC+01:00 and 15 means UTC-00:00, so converting a value to hours needs this
            // table rather than arithmetic.
            tempList.Items.AddExt(new SelctionListItem(1, "UTC-12:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(2, "UTC-11:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(3, "UTC-10:00h"), null, null);
            // Offsets that are not whole hours, such as -09:30 and +05:45, get their own
            // consecutive values. This is why the value numbering drifts away from the hour
            // numbers as the offsets increase.
            tempList.Items.AddExt(new SelctionListItem(4, "UTC-09:30h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(5, "UTC-09:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(6, "UTC-08:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(7, "UTC-07:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(8, "UTC-06:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(9, "UTC-05:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(10, "UTC-04:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(11, "UTC-03:30h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(12, "UTC-03:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(13, "UTC-02:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(14, "UTC-01:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(15, "UTC-00:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(16, "UTC+01:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(17, "UTC+02:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(18, "UTC+03:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(19, "UTC+03:30h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(20, "UTC+04:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(21, "UTC+04:30h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(22, "UTC+05:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(23, "UTC+05:30h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(24, "UTC+05:45h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(25, "UTC+06:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(26, "UTC+06:30h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(27, "UTC+07:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(28, "UTC+08:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(29, "UTC+08:45h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(30, "UTC+09:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(31, "UTC+09:30h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(32, "UTC+10:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(33, "UTC+10:30h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(34, "UTC+11:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(35, "UTC+12:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(36, "UTC+12:45h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(37, "UTC+13:00h"), null, null);
            tempList.Items.AddExt(new SelctionListItem(38, "UTC+14:00h"), null, null);
            // The list holds 39 entries: value 0 plus values 1 to 38 running from UTC-12:00h to
            // UTC+14:00h in ascending order. Inserting an offset in the middle would shift every
            // later value and change the meaning of any value already stored.
            return tempList;
        }

        /// <summary>
        /// Erstellt die Auswahlliste für den entsprechenden Monat.
        /// </summary>
        /// <param name="arg">Method argument</param>
        /// <returns>Auswahlliste für dei Monate</returns>
        [DtmFunction("Liste der möglichen Monate")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList MonthList(DtmMethodArgument arg) {
            SelectionList tempList = new SelectionList();
            // The month values start at 1, not 0, and run to 12, so value 1 is the first month and
            // no entry has value 0.
            tempList.Items.AddExt(new SelctionListItem(1, arg.Dictionary.Text("editorB_sId_666")), null, null);
            tempList.Items.AddExt(new SelctionListItem(2, arg.Dictionary.Text("editorB_sId_667")), null, null);
            tempList.Items.AddExt(new SelctionListItem(3, arg.Dictionary.Text("editorB_sId_668")), null, null);
            tempList.Items.AddExt(new SelctionListItem(4, arg.Dictionary.Text("editorB_sId_669")), null, null);
            tempList.Items.AddExt(new SelctionListItem(5, arg.Dictionary.Text("editorB_sId_670")), null, null);
            tempList.Items.AddExt(new SelctionListItem(6, arg.Dictionary.Text("editorB_sId_671")), null, null);
            tempList.Items.AddExt(new SelctionListItem(7, arg.Dictionary.Text("editorB_sId_672")), null, null);
            tempList.Items.AddExt(new SelctionListItem(8, arg.Dictionary.Text("editorB_sId_673")), null, null);
            tempList.Items.AddExt(new SelctionListItem(9, arg.Dictionary.Text("editorB_sId_674")), null, null);
            tempList.Items.AddExt(new SelctionListItem(10, arg.Dictionary.Text("editorB_sId_675")), null, null);
            tempList.Items.AddExt(new SelctionListItem(11, arg.Dictionary.Text("editorB_sId_676")), null, null);
            tempList.Items.AddExt(new SelctionListItem(12, arg.Dictionary.Text("editorB_sId_677")), null, null);
            return tempList;
        }

        /// <summary>
        /// Erstellt die Auswahlliste für die Wochentage (Wiederholungsintervall)
        /// </summary>
        /// <param name="arg">Method argument</param>
        /// <returns>Auswahlliste für die Wochentage</returns>
        [DtmFunction("Liste der möglichen Wochentage")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList WeekDayList(DtmMethodArgument arg) {
            SelectionList tempList = new SelectionList();
            // The seven values are the distinct bits 1, 2, 4, …, 64, summing to 127. A set of days
            // combined with OR stays distinguishable, for example the first and third entries give
            // 1 | 4 = 5.
            tempList.Items.AddExt(new SelctionListItem(1, arg.Dictionary.Text("EditorA_sId_200505_071624")), null, null);
            tempList.Items.AddExt(new SelctionListItem(2, arg.Dictionary.Text("EditorA_sId_200505_072059")), null, null);
            tempList.Items.AddExt(new SelctionListItem(4, arg.Dictionary.Text("EditorA_sId_200505_072120")), null, null);
            tempList.Items.AddExt(new SelctionListItem(8, arg.Dictionary.Text("EditorA_sId_200505_072141")), null, null);
            tempList.Items.AddExt(new SelctionListItem(16, arg.Dictionary.Text("EditorA_sId_200505_072210")), null, null);
            tempList.Items.AddExt(new SelctionListItem(32, arg.Dictionary.Text("EditorA_sId_200505_072233")), null, null);
            tempList.Items.AddExt(new SelctionListItem(64, arg.Dictionary.Text("EditorA_sId_200505_072252")), null, null);
            return tempList;
        }

        /// <summary>
        /// Erstellt die Auswahlliste für die Wochentage im Monat (Wiederholungsintervall)
        /// </summary>
        /// <param name="arg">Method argument</param>
        /// <returns>Auswahlliste für die Wochentage im Monat</returns>
        [DtmFunction("Liste der möglichen Wochentage")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList WeekDayInMonthList(DtmMethodArgument arg) {
            SelectionList tempList = new SelectionList();
            // Five entries with consecutive values 1 through 5. Unlike the week-day list, these
            // are plain ordinal numbers and not bits, so they cannot be combined with OR.
            tempList.Items.AddExt(new SelctionListItem(1, arg.Dictionary.Text("EditorA_sId_230426_103128")), null, null);
            tempList.Items.AddExt(new SelctionListItem(2, arg.Dictionary.Text("EditorA_sId_230426_103145")), null, null);
            tempList.Items.AddExt(new SelctionListItem(3, arg.Dictionary.Text("EditorA_sId_230426_103201")), null, null);
            tempList.Items.AddExt(new SelctionListItem(4, arg.Dictionary.Text("EditorA_sId_230426_103216")), null, null);
            tempList.Items.AddExt(new SelctionListItem(5, arg.Dictionary.Text("EditorA_sId_230426_103303")), null, null);
            return tempList;
        }

        /// <summary>
        /// Variable für die Entscheidung ob der automatische Gerätetest durchgeführt wurde
        /// </summary>
        /// <param name="arg">Method argument</param>
        /// <returns>Auswahlliste yes no</returns>
        [DtmFunction("Liste für Gerätetest durchgeführt")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList DeviceTestResultList(DtmMethodArgument arg) {
            SelectionList selectionList = new SelectionList();

            // A fixed two-entry list with int values 0 and 1. The summary above describes it as a
            // yes/no choice for whether the device test was carried out.
            selectionList.Items.AddExt(new SelctionListItem(0, arg.Dictionary.Text("EditorF_sId_220831_115155")), null, null);
            selectionList.Items.AddExt(new SelctionListItem(1, arg.Dictionary.Text("EditorA_sId_230615_150414")), null, null);

            return selectionList;
        }
    }
}
