/*
 * Supplies the DTM's device-side helper functions for this platform: selection lists for the user
 * interface, visibility and enable flags, lock-state checks, status icons and texts, and time
 * conversions. Each public method takes a DtmMethodArgument, or plain values, and reads from
 * arg.Context for connection, lock and device-type state, from arg.Variables for instance
 * variables, and from arg.Dictionary for localized text. Many virtual members return null, 0 or
 * false as defaults that derived classes can override. The post-read and post-edit methods rewrite
 * instance variables after a read or an edit and keep pairs such as HartMessage/HartMessageBin in
 * step.
 */
using System;
using System.Collections.Generic;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using static ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using System.Threading;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class P3Functions : DtmMethodsBase
    {

        #region "DTM-Funktionen"

        /// <summary>
        /// Base hook with an empty body: calling it has no effect unless a derived class overrides
        /// it.
        /// </summary>
        [DtmFunction()]
        [UsedVariables()]
        [UsedFunctions()]
        public virtual void SetPskCode(DtmMethodArgument arg, string PskCode)
        {

        }


        /// <summary>
        /// Default returns null, so no text ID is offered for any mask until a subclass overrides
        /// it.
        /// </summary>
        [DtmFunction("Text-ID für Messwertspeicher-Messgrößen")]
        [UsedVariables()]
        [UsedFunctions()]
        public virtual string TrendRecordedValuesTextId(uint mask, DtmMethodArgument arg)
        {
            return null;
        }

        /// <summary>
        /// Default selection list is null; derived classes supply the real recorded-value entries.
        /// </summary>
        [DtmFunction()]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableList()]
        public virtual SelectionList TrendRecordedValuesList(DtmMethodArgument arg)
        {
            return null;
        }

        /// <summary>
        /// Returns 2 decimal places whatever the mask or unit ID, unless overridden.
        /// </summary>
        [DtmFunction("Nachkommastellen für Messwertspeicher-Messgrößen")]
        [UsedVariables()]
        [UsedFunctions()]
        public virtual int TrendRecordedValuesFormatInfo(DtmMethodArgument arg, uint mask, int UnitId)
        {
            return 2;
        }

        /// <summary>
        /// Default is null; a subclass provides the trigger list for echo storage.
        /// </summary>
        [DtmFunction()]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableList()]
        public virtual SelectionList TrendTriggeredValueListForEchoStorage(DtmMethodArgument arg)
        {
            return null;
        }

        /// <summary>
        /// Default is null; a subclass provides the trigger list.
        /// </summary>
        [DtmFunction()]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableList()]
        public virtual SelectionList TrendTriggeredValueList(DtmMethodArgument arg)
        {
            return null;
        }

        /// <summary>
        /// Tests whether bit number triggerValue is set in the recordedValues bit field.
        /// </summary>
        [DtmFunction()]
        [UsedVariables()]
        [UsedFunctions()]
        public bool checkIfTriggerValueInRecordedValues(int triggerValue, int recordedValues)
        {
            int triggerMask;
            // Builds a single-bit mask, for example triggerValue 3 gives 1 << 3 = 8.
            triggerMask = 1 << triggerValue;
            // With recordedValues 10 (binary 1010) and mask 8 the AND is 8, so the result is true;
            // with mask 4 it is 0 and the result is false.
            return (recordedValues & triggerMask) != 0;
        }


        /// <summary>
        /// Takes seconds since 1970-01-01 read as local wall-clock time and returns the matching
        /// UTC seconds as a decimal string.
        /// </summary>
        [DtmFunction("Ändert die Zeit von lokaler Zeit --> UTC")]
        [UsedVariables()]
        [UsedFunctions()]
        public string SetLocalTimeToUTC(long totalSecondsLocal)
        {
            // The epoch DateTime has Kind Unspecified, which is why the later ToUniversalTime call
            // treats it as local time.
            DateTime dtgm0 = new DateTime(1970, 1, 1, 0, 0, 0);
            // Adding the seconds keeps Kind Unspecified, so the value still counts as local time.
            DateTime actDate = dtgm0.AddSeconds(totalSecondsLocal);
            // Nun müssen die Sekunden in einen Zustand umgerechnet werden, der unabhängig von den Zeitzonen und von der Sommerzeit ist
            actDate = actDate.ToUniversalTime();
            // Subtracting DateTime values ignores Kind, so the difference is plain wall-clock
            // seconds after the zone shift, for example local 01:00 in a UTC+1 zone gives 0.
            TimeSpan span = actDate.Subtract(new DateTime(1970, 1, 1, 0, 0, 0));
            // The cast drops any fractional seconds that TotalSeconds might carry.
            long totalSecondsUtc = (long)span.TotalSeconds;
            // Returned as a string, unlike the reverse conversion, which returns a long.
            return totalSecondsUtc.ToString();

        }

        /// <summary>
        /// Reverse of SetLocalTimeToUTC: reads UTC seconds since 1970 and returns local seconds,
        /// using the machine's time zone and daylight-saving rules.
        /// </summary>
        [DtmFunction("Ändert die Zeit von UTC --> lokaler Zeit")]
        [UsedVariables()]
        [UsedFunctions()]
        public long SetUTCtoLocalTime(long totalSecondsUtc)
        {
            // Kind Unspecified here means ToLocalTime treats the value as UTC.
            DateTime dtgm0 = new DateTime(1970, 1, 1, 0, 0, 0);
            // Input 0 becomes 1970-01-01 00:00, which is taken as UTC.
            DateTime actDate = dtgm0.AddSeconds(totalSecondsUtc);
            // Nun müssen die Sekunden in die lokale Zeit mit Zeitzonen und Sommerzeit umgerechnet werden
            actDate = actDate.ToLocalTime();
            // In a UTC+1 zone the local time is 01:00, so the span is 3600 seconds.
            TimeSpan span = actDate.Subtract(new DateTime(1970, 1, 1, 0, 0, 0));
            // Fractions are truncated by the cast to long.
            long totalSecondsLocal = (long)span.TotalSeconds;
            return totalSecondsLocal;
        }

        /// <summary>
        /// Same conversion as the single-argument overload, except that a caller-supplied converter
        /// can replace the machine's time-zone rules.
        /// </summary>
        [DtmFunction("Ändert die Zeit von UTC --> lokaler Zeit")]
        [UsedVariables()]
        [UsedFunctions()]
        public long SetUTCtoLocalTime(long totalSecondsUtc, DtmMethodsBase.UtcToLocalTimeEvent setUtcToLocalTime)
        {
            // Epoch base with Kind Unspecified, as in the other overload.
            DateTime dtgm0 = new DateTime(1970, 1, 1, 0, 0, 0);
            // The seconds are treated as UTC in both branches that follow.
            DateTime actDate = dtgm0.AddSeconds(totalSecondsUtc);
            // Nun müssen die Sekunden in die lokale Zeit mit Zeitzonen und Sommerzeit umgerechnet werden
            if (setUtcToLocalTime != null) actDate = setUtcToLocalTime.Invoke(actDate); else actDate = actDate.ToLocalTime();
            // The difference is taken from the same naive epoch, so any offset the delegate
            // applied shows up directly in the result.
            TimeSpan span = actDate.Subtract(new DateTime(1970, 1, 1, 0, 0, 0));
            // Fractions from the delegate's result are truncated.
            long totalSecondsLocal = (long)span.TotalSeconds;
            // Returned as a long, ready to feed into SetTimeAddActualTimeDifference.
            return totalSecondsLocal;
        }

        /// <summary>
        /// Shifts device seconds by a precomputed device-versus-PC offset, for example 1000 + (-60)
        /// = 940; the sign of the offset decides the direction.
        /// </summary>
        [DtmFunction("Zeitdifferenz zwischen Gerät u. PC kompensieren")]
        [UsedVariables()]
        [UsedFunctions()]
        public long SetTimeAddActualTimeDifference(long deviceTimeSeconds, long actualTimeDifference)
        {
            // Plain long addition with no range check.
            return deviceTimeSeconds + actualTimeDifference;
        }

        #region DTMs (Software)

        /// <summary>
        /// Overrides the base answer so trend data counts as supported for every sub-device type.
        /// </summary>
        [DtmFunction()]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool DtmTrendAvailable(string subDeviceTypeId)
        {
            // Trend ist immer unterstützt
            return true;
        }

        /// <summary>
        /// Returns true when any of the listed device-family checks matches the sub-device type ID;
        /// every other type has no event log.
        /// </summary>
        [DtmFunction()]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool DtmEventsAvailable(string subDeviceTypeId)
        {
            // bei Puls4, 64, 69 u PLICS Mobile2 ist das Geräteereignisprotokoll verfügbar
            if (IsPuls4x(subDeviceTypeId) || IsPuls64(subDeviceTypeId) || IsPulsP3(subDeviceTypeId) || IsPlicsMobile2(subDeviceTypeId) || IsPuls69(subDeviceTypeId) || IsBar80(subDeviceTypeId)
                || IsFlex(subDeviceTypeId) || IsAura(subDeviceTypeId) || IsTrac(subDeviceTypeId) || IsAirG2(subDeviceTypeId))
            {
                // The first matching family check ends evaluation, since || short-circuits.
                return true;
            }
            // Reached only when none of the family checks match.
            return false;
        }

        #endregion


        #region "Fehler/Stati"

        /// <summary>
        /// Maps the NAMUR status number, given as a string, to a status icon; the string must parse
        /// as an integer when it is not empty.
        /// </summary>
        [DtmFunction("Namur-Icon für Statusanzeige aus P3 Namur-Status")]
        [UsedVariables()]
        [UsedFunctions()]
        public override StatusIconId GetNamurStatusIconIndex(DtmMethodArgument arg, string statusNo)
        {
            // Emtpy string bedeutet, dass kein Namur-Thread vorliegt: StatusIconID unsichtbar, 
            // sonst würde der letzte Thread visualisiert, wenn aufgrund der Dialog-Ebene ein IntParse("")=0 (--> StatusID=ok) herauskommt.
            if (statusNo == "")
            {
                // Empty input hides the icon rather than showing an ok state.
                return StatusIconId.unvisible;
            }
            // Converted with the base-class IntParse helper.
            int namurId = IntParse(statusNo);

            // Numbers 0 to 4 map in order to ok, temporarily invalid, maintenance, warning and
            // error.
            switch (namurId)
            {
                // 0 means no NAMUR problem.
                case 0: return StatusIconId.ok;
                // 1 is shown as temporarily invalid.
                case 1: return StatusIconId.temporarilyInvalid;
                // 2 is shown as maintenance.
                case 2: return StatusIconId.maintenance;
                // 3 is shown as a warning.
                case 3: return StatusIconId.warning;
                // 4 is shown as an error.
                case 4: return StatusIconId.error;
                // Any number outside 0 to 4 hides the icon.
                default: return StatusIconId.unvisible;
            }
        }


        /// <summary>
        /// Looks up the localized diagnostic text for a device status code, using the error-code
        /// table that the context loads.
        /// </summary>
        [DtmFunction("Diagnosetexte für Gerätestatus")]
        [UsedVariables()]
        [UsedFunctions()]
        public override string GetStatusText(DtmMethodArgument arg, int statusNo)
        {
            // Stays empty when the code is not found in the table.
            string res = "";
            // lokale Methode: PuMa89712Explorer: 1039250 "Deserialiserungsfehler"
            // Hier muss die ErrorCode.xml geladen werden + Sprache des DTMs beruecksichtigt werden
            DeviceErrorCode errorMsg = VariableHandling.LoadDeviceErrorCodes(arg.Context).Items.GetItemByErrorCode(statusNo);
            // A missing entry is not an error; the caller just gets an empty string.
            if (errorMsg != null)
            {
                // The entry holds only a label ID; the text itself comes from the DTM dictionary
                // in its current language.
                res = arg.Dictionary.Text(errorMsg.LabelId); // als Text zurückgeben
            }

            // Returns the translated label, or "" when no entry matched.
            return res;
        }

        /// <summary>
        /// Builds the displayed status ID: a NAMUR letter followed by the status number padded to
        /// three digits, or "OK" when the status number is 0.
        /// </summary>
        [DtmFunction("Status-Nummer mit Kennbuchstaben (P3: nach NAMUR)")]
        [UsedVariables()]
        [UsedFunctions()]
        public override string GetStatusId(DtmMethodArgument arg, int statusNo, int namurStatusNo)
        {
            // lokale Methode: die Buchstaben fuer die Gerätestati kommen aus der ErrorCodes.xml  siehe EL-301916.21.05.06
            // zusaetzlich Gerätestatus immer dreistellig

            string res = "";
            // NAMUR numbers 1 to 4 choose the letters C, M, S and F; 0 and any other value give no
            // letter.
            switch (namurStatusNo)
            {
                // NAMUR 0 adds no prefix.
                case 0:
                    // Same empty prefix as for unknown NAMUR numbers.
                    res = "";
                    // Leaves the switch.
                    break;
                // NAMUR 1 uses prefix C.
                case 1:
                    // The letter is later followed by the padded number.
                    res = "C";
                    // Leaves the switch.
                    break;
                // NAMUR 2 uses prefix M.
                case 2:
                    // The letter is later followed by the padded number.
                    res = "M";
                    // Leaves the switch.
                    break;
                // NAMUR 3 uses prefix S.
                case 3:
                    // The letter is later followed by the padded number.
                    res = "S";
                    // Leaves the switch.
                    break;
                // NAMUR 4 uses prefix F.
                case 4:
                    // The letter is later followed by the padded number.
                    res = "F";
                    // Leaves the switch.
                    break;
            }
            // Status 0 overrides the letter completely, so NAMUR 4 with status 0 still gives "OK".
            if (statusNo == 0)
            {
                // Replaces rather than appends, which discards any NAMUR prefix.
                res = "OK";
            }
            else
            {
                // For example NAMUR 4 with status 12 gives "F012"; numbers above 999 keep all
                // their digits.
                res += statusNo.ToString("000"); // 3-stellig, führende Nullen
            }
            // Always non-empty: "OK" or letter plus digits.
            return res;

        }

        /// <summary>
        /// Default channel list for the Profibus export is null until overridden.
        /// </summary>
        [DtmFunction("Liste für Quelle für Skalierung")]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableList()]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.Profibus)]
        public virtual SelectionList ChannelList(DtmMethodArgument arg)
        {
            // Null means no list in this base implementation.
            return null;
        }



        /// <summary>
        /// Default does nothing and reports false, whatever the value of changeParameters.
        /// </summary>
        [DtmFunction("Prüft und ändert WHG Parameter")]
        [UsedVariables()]
        [UsedFunctions()]
        public virtual bool CheckWhgParameter(DtmMethodArgument arg, bool changeParameters)
        {
            // No WHG check is done at this level.
            return false;
        }

        /// <summary>
        /// Default list is null; subclasses fill it in.
        /// </summary>
        [DtmFunction()]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableList()]
        public virtual SelectionList DisplayDarstellung(DtmMethodArgument arg)
        {
            // Null default.
            return null;
        }


        /// <summary>
        /// Default list of display values is null.
        /// </summary>
        [DtmFunction("Liste für den Anzeigewert auf Seite Display")]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableList()]
        public virtual SelectionList DisplayMessgroessen(DtmMethodArgument arg)
        {
            // Null default.
            return null;
        }



        /// <summary>
        /// Default language list is null.
        /// </summary>
        [DtmFunction("Liste für die Sprachauswahl")]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableList()]
        public virtual SelectionList DisplaySprache(DtmMethodArgument arg)
        {
            // Null default.
            return null;
        }

        /// <summary>
        /// Default HART device-variable list is null.
        /// </summary>
        [DtmFunction("Auswahlmöglichkeit für die HART-Variablen")]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableList()]
        public virtual SelectionList DeviceVariableCodeList(DtmMethodArgument arg)
        {
            // Null default.
            return null;
        }

        /// <summary>
        /// Default list of measured values is null.
        /// </summary>
        [DtmFunction("Liste der Messwerte die im DTM angezeigt werden")]
        [UsedVariables()]
        [UsedFunctions()]
        public override MvItemInfoList MeasValueList(DtmMethodArgument arg)
        {
            // Null default.
            return null;
        }


        /// <summary>
        /// Default Out Scale unit list for Profibus is null.
        /// </summary>
        [DtmFunction("Liste der Einheiten für Out Scale Unit")]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableUnitList()]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.Profibus)]
        public virtual SelectionList PaOutscaleUnitList(DtmMethodArgument arg)
        {
            // Null default.
            return null;
        }

        /// <summary>
        /// Default hides the scaling page; a subclass returns true where it applies.
        /// </summary>
        [DtmFunction("Seite Skalierung (unter Inbetriebnahme) nur bei WL61 anzeigen ")]
        [UsedVariables()]
        [UsedFunctions()]
        public virtual bool ScalingVisible(DtmMethodArgument arg)
        {
            // False by default.
            return false;
        }

        /// <summary>
        /// Default temperature unit list is null.
        /// </summary>
        [DtmFunction("Einheitenliste für Temperaturmessstelle")]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableUnitList()]
        public virtual SelectionList TemperatureUnitList(DtmMethodArgument arg)
        {
            // Null default.
            return null;
        }

        /// <summary>
        /// Default failure-behaviour list for current output 1 is null.
        /// </summary>
        [DtmFunction("Stromausgang: Verhalten bei Störung")]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableList()]
        public virtual SelectionList ErrorCurrentTypeList(DtmMethodArgument arg)
        {
            // Null default.
            return null;
        }

        /// <summary>
        /// Default failure-behaviour list for current output 2 is null.
        /// </summary>
        [DtmFunction("Stromausgang2: Verhalten bei Störung")]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableList()]
        public virtual SelectionList ErrorCurrent2TypeList(DtmMethodArgument arg)
        {
            // Null default.
            return null;
        }

        /// <summary>
        /// Default characteristic-curve list is null.
        /// </summary>
        [DtmFunction("Stromausgang: Ausgangskennlinie")]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableList()]
        public virtual SelectionList CurrentModeList(DtmMethodArgument arg)
        {
            // Null default.
            return null;
        }

        /// <summary>
        /// Fixed two-entry list with keys "0" and "1" and localized labels.
        /// </summary>
        [DtmFunction("Seite Stromausgang: Auswahlliste Strombereich")]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableList()]
        public SelectionList CurrentOutputCurrentLimitsList(DtmMethodArgument arg)
        {
            // The keys are the values stored in the device variable; the labels come from the
            // dictionary at call time.
            SelectionList res = new SelectionList()
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("UserB_sId_180709_144643")),
                    new SelctionListItem("1", arg.Dictionary.Text("7059"))
                }
            };
            // A new list is built on each call.
            return res;
        }

        /// <summary>
        /// Keys 0 to 3 give the number of decimal places shown in each pattern; key 255 is the
        /// automatic option.
        /// </summary>
        [DtmFunction("Format für den skalierten Wert + Automatisch skalieren")]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableList()]
        public virtual SelectionList ScalingFormatAutoList(DtmMethodArgument arg)
        {
            // ScalingFormatInfo relies on these same keys, and maps 255 to 3 decimals.
            SelectionList res = new SelectionList()
            {
                Items =
                {
                    new SelctionListItem("0", "#####"),
                    new SelctionListItem("1", "####.#"),
                    new SelctionListItem("2", "###.##"),
                    new SelctionListItem("3", "##.###"),
                    new SelctionListItem("255", arg.Dictionary.Text("1543"))
                }
            };
            // New list on each call.
            return res;
        }

        /// <summary>
        /// Fixed two-entry list, keys "0" and "1", with localized labels.
        /// </summary>
        [DtmFunction("Aktivierung des HART Stromausgangs")]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableList()]
        public SelectionList HartCurrentOutputModeList(DtmMethodArgument arg)
        {
            // Keys are device values; labels come from dictionary IDs.
            SelectionList res = new SelectionList()
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("30041")),
                    new SelctionListItem("1", arg.Dictionary.Text("5253"))
                }
            };
            // New list on each call.
            return res;
        }
        /// <summary>
        /// True for linearization type values 1, 2, 5, 6, 8 and 128; false for all others.
        /// </summary>
        [DtmFunction("Nur bei Kugeltank u. liegender Rundtank und Durchflussmessungen die Bemaßungswerte anzeigen")]
        [UsedVariables("LinearisationTypeSel")]
        [UsedFunctions()]
        public virtual bool LinearizationCurveDimensionVisible(DtmMethodArgument arg)
        {

            // The variable is fetched again for each comparison; the || chain stops at the first
            // match.
            if (arg.Variables.GetVariable("LinearisationTypeSel").ValueInt == 1 ||
                arg.Variables.GetVariable("LinearisationTypeSel").ValueInt == 2 ||
                 arg.Variables.GetVariable("LinearisationTypeSel").ValueInt == 5 ||
                 arg.Variables.GetVariable("LinearisationTypeSel").ValueInt == 6 ||
                 arg.Variables.GetVariable("LinearisationTypeSel").ValueInt == 8

                 || arg.Variables.GetVariable("LinearisationTypeSel").ValueInt == 128
                )
            { return true; }
            // Any other type value hides the dimension fields.
            return false;

        }

        /// <summary>
        /// Only values 1, 2 and 128, a subset of the values that show the dimension fields.
        /// </summary>
        [DtmFunction("Nur bei Kugeltank u. liegender Rundtank die Note zu den Bemaßungswerten anzeigen")]
        [UsedVariables("LinearisationTypeSel")]
        [UsedFunctions()]
        public virtual bool LinearizationCurveDimensionNoteVisible(DtmMethodArgument arg)
        {

            // Repeated lookups as above; stops at the first match.
            if (arg.Variables.GetVariable("LinearisationTypeSel").ValueInt == 1 ||
                arg.Variables.GetVariable("LinearisationTypeSel").ValueInt == 2 ||
                arg.Variables.GetVariable("LinearisationTypeSel").ValueInt == 128
                )
            { return true; }
            // Types 5, 6 and 8 show the dimensions but not this note.
            return false;

        }

        /// <summary>
        /// Keys are device values: "1" is listed first, for 20.5 mA, and "0" is 20 mA.
        /// </summary>
        [DtmFunction("Stromausgang: Max-Strom")]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableList()]
        public SelectionList MaxCurrentList(DtmMethodArgument arg)
        {
            // The item order sets the display order, not the key order.
            SelectionList res = new SelectionList()
            {
                Items =
                {
                    new SelctionListItem("1", "20.5 mA"),
                    new SelctionListItem("0", "20 mA")
                }
            };
            // New list on each call.
            return res;
        }

        /// <summary>
        /// Key "0" is 3.8 mA and key "1" is 4 mA.
        /// </summary>
        [DtmFunction("Stromausgang: Min-Strom")]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableList()]
        public SelectionList MinCurrentList(DtmMethodArgument arg)
        {
            // Labels are fixed strings and are not localized.
            SelectionList res = new SelectionList()
            {
                Items =
                {
                    new SelctionListItem("0", "3.8 mA"),
                    new SelctionListItem("1", "4 mA")
                }
            };
            // New list on each call.
            return res;
        }

        /// <summary>
        /// Builds the density unit list from two fixed HART unit codes, translated for this context
        /// and filtered for SIL devices.
        /// </summary>
        [DtmFunction()]
        [UsedVariables("")]
        [UsedFunctions("UnitList.GetUnitCodeFromHart,CheckSiLimited")]
        [DDExportableUnitList()]
        [DDExportablePlattformType(DDExportablePlattformType.Types.P3)]
        public override SelectionList DensityUnitList(DtmMethodArgument arg)
        {
            // The unit table chosen in the DTM type data supplies the display names.
            UnitList unitList1 = new UnitList(arg.Context.TypeData.UnitTableSelection);
            // The items are added inside the braced block below.
            SelectionList sl = new SelectionList();
            {
                // Size is set as a string, as the SelectionList API expects.
                sl.Size = "2";
                //Diese Auswöhlliste ist für die align Unit vorgesehen sobald dort weitere Einheiten dazukommen muss diese Auswahlliste Entweder erweitert oder in die Class DtmGenerated
                int[] HART = new int[]
                {
                    UnitList.GetUnitCodeFromHart(96, arg.Context),
                    UnitList.GetUnitCodeFromHart(94, arg.Context)
                };
                // PuMa86797: 3310 P3: Einheiten in SIL-Geräten (nur) nach vorgegebener Umrechnungstabelle (SIL_SupportedDeviceUnitTables) einschränken
                HART = CheckSiLimited(HART, arg);
                // The filtered array can be shorter than two entries, so the loop uses its length.
                for (int i = 0; i < HART.Length; i++)
                {
                    // The key is the code in decimal and the label is its unit name from the
                    // table.
                    sl.Items.Add(new SelctionListItem(HART[i].ToString(), unitList1.Unit(HART[i])));
                }
            }
            // Can be empty if CheckSiLimited removes both codes.
            return sl;
        }
        /// <summary>
        /// Default Profibus unit list for secondary value 1 is null.
        /// </summary>
        [DtmFunction("Liste der Einheiten für Secondary Value 1")]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableUnitList()]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.Profibus)]
        public virtual SelectionList PA_TB1_SecondaryValue1UnitList(DtmMethodArgument arg)
        {
            // Null default.
            return null;
        }

        /// <summary>
        /// Default Profibus unit list for secondary value 2 is null.
        /// </summary>
        [DtmFunction("Liste der Einheiten für Secondary Value 2")]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableUnitList()]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.Profibus)]
        public virtual SelectionList PA_TB1_SecondaryValue2UnitList(DtmMethodArgument arg)
        {
            // Null default.
            return null;
        }



        /// <summary>
        /// Default Profibus unit list for the primary value is null.
        /// </summary>
        [DtmFunction("Liste der Einheiten für Primary Value die im DTM angezeigt werden")]
        [UsedVariables()]
        [UsedFunctions()]
        [DDExportableUnitList()]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.Profibus)]
        public virtual SelectionList PA_TB1_PrimaryValueUnitList(DtmMethodArgument arg)
        {
            // Null default.
            return null;
        }

        /// <summary>
        /// Returns a pin display format code: 7 when the device is locked non-SIL or is in SIL safe
        /// operating mode, otherwise 6.
        /// </summary>
        [DtmFunction("Pin verstecken, wenn das Gerät gelockt ist")]
        [UsedVariables()]
        [UsedFunctions()]
        public int PinFormat(DtmMethodArgument arg)
        {
            // Starts as 6, the unlocked format.
            int res = 6;
            // Read from the online info; this assumes OnlineInfo is present.
            DtmContext.DeviceLockStates lockState = arg.Context.OnlineInfo.LockState;
            // PuMa99608, SiL Gerät gesperrt, Lockstate = 1 only, Pin Format 7 means read only
            if (lockState == DtmContext.DeviceLockStates.lockedNotSIL || lockState == DtmContext.DeviceLockStates.safeOperatingModeSIL)
            {
                // These two lock states get format 7.
                res = 7;
            }
            else
            {
                // Every other state, including verifySIL, keeps 6.
                res = 6;
            }
            // 6 or 7 only.
            return res;
        }

        /// <summary>
        /// Returns an empty string when the connected device fits this DTM, otherwise a message
        /// explaining the mismatch or the communication error.
        /// </summary>
        [DtmFunction("Prüft Typ des angeschlossenen Gerätes")]
        [UsedVariables()]
        [UsedFunctions()]
        public override string CheckDeviceType(DtmMethodArgument arg, VvoDeviceTypeInfo thisDeviceType, string lastCommError)
        {
            //PumA 107458 P3 Tasmota Check-Device-Type
            string msg = "";

            // Without online info nothing can be compared, so a fixed dictionary text is returned.
            if (arg.Context.OnlineInfo == null)
            {
                // Returned before any other check.
                return arg.Dictionary.Text("10119");
            }

            // Only a connected device is compared; otherwise the last communication error is
            // passed on.
            if (arg.Context.OnlineInfo.IsDeviceConnected)
            {
                // pruefen, ob angeschlossenes Geraet zum DTM passt
                if ((arg.Context.OnlineInfo.Plattform == "P3" || arg.Context.OnlineInfo.Plattform == "P2") && (thisDeviceType.SubDeviceType != arg.Context.OnlineInfo.SubDeviceType))
                {
                    // PuMa103418 Check if we are running boot part. If so, we must ask for update
                    if (arg.Context.OnlineInfo.IsRunningBootPart)
                    {
                        // We assume that the running boot part is compatible with the DTM that uses it: If the SubDeviceTypeID
                        // is different, then we need to update to normal part and to do so we need to bring user to 
                        // the device's NVM tab page.
                        msg = arg.Dictionary.Text("3610");//  "Muss im Bootloader Modus zuerst die Normalsoftware des Gerätes gestartet werden?"
                    }
                    else
                    {
                        // Base name of the detected device, used in the mismatch text.
                        string deviceInfoText = arg.Context.OnlineInfo.DeviceName;
                        // A " SIL" suffix is added when the device reports SilDevice 1.
                        if (arg.Context.OnlineInfo.SilDevice == 1) deviceInfoText += " SIL"; // SIL-Version erkannt
                        // Each message part starts on a new line, so the result begins with "\n".
                        msg += "\n" + arg.Dictionary.Text("4217");
                        // Text 4229 is filled in with the detected device name and this DTM's type
                        // name.
                        msg += "\n" + arg.Dictionary.Text("4229", deviceInfoText, arg.Context.TypeData.DtmTypeName); // dann im DTM einen aussagekräftigeren Text zeigen
                    }
                }
            }
            else
            {
                // Can be null or empty if the caller passes such a value.
                msg = lastCommError;
            }
            // Empty means a match, or a platform other than P3/P2, which is never compared.
            return msg;
        }

        /// <summary>
        /// True when the device type is in the Flex, Bar or FMCW family.
        /// </summary>
        [DtmFunction("FDT Application-ID MainOperation sichtbar (=Inbetriebnahme und Wartung)")]
        [UsedVariables()]
        [UsedFunctions("IsFlex,IsBar,IsFmcw")]
        public override bool MainOperationVisible(DtmMethodArgument arg)
        {
            // The three checks all use the context's device type ID and stop at the first match.
            return (IsFlex(arg.Context.DeviceTypeId) || IsBar(arg.Context.DeviceTypeId) || IsFmcw(arg.Context.DeviceTypeId));
        }


        /// <summary>
        /// Before the linearization assistant starts, offers to send unsaved unit changes to the
        /// device; returns "download", "cancel" or "".
        /// </summary>
        [DtmFunction("Check vor dem Start des Linearisierungsassistent")]
        [UsedVariables("DeviceUnits_PhysicalValueUnit,DeviceUnits_PressureUnit,ConfigLevelMeasuring_DensityConfigValue,ApplicationConfigPressure_ActiveApplication,DeviceUnit")]
        [UsedFunctions("IsPuls,IsFlex,IsFmcw,IsBar")]
        public string StartLinearizationAssistentCheck(DtmMethodArgument arg)
        {
            // Only runs when communication is possible, the device is not Puls, and the provided
            // data set is validModified; otherwise the assistant starts without asking.
            if (arg.Context.CommunicationPossible && !IsPuls(arg.Context.DeviceTypeId) && (arg.Variables.ProvDataSetState == InstanceVariables.InstanceDataStatusTypes.validModified))
            {
                // Becomes true when a relevant variable is marked Modified == 1.
                bool hasUnsavedVaraibles = false;
                // For Bar devices, any of four unit or density variables counts.
                if (IsBar(arg.Context.DeviceTypeId))
                {
                    // |= keeps an earlier true.
                    hasUnsavedVaraibles |= arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").Modified == 1;
                    hasUnsavedVaraibles |= arg.Variables.GetVariable("DeviceUnits_PressureUnit").Modified == 1;
                    hasUnsavedVaraibles |= arg.Variables.GetVariable("ConfigLevelMeasuring_DensityConfigValue").Modified == 1;
                    hasUnsavedVaraibles |= arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").Modified == 1;
                }

                // The Flex check assigns with =, replacing any earlier result.
                if (IsFlex(arg.Context.DeviceTypeId))
                {
                    // For Flex only DeviceUnit is checked.
                    hasUnsavedVaraibles = arg.Variables.GetVariable("DeviceUnit").Modified == 1;
                }

                // The FMCW check also assigns and so replaces earlier results.
                if (IsFmcw(arg.Context.DeviceTypeId))
                {
                    // For FMCW only the physical value unit is checked.
                    hasUnsavedVaraibles = arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").Modified == 1;
                }

                // No relevant change means no prompt and an empty result.
                if (hasUnsavedVaraibles)
                {
                    // "Es sind unversorgte Änderungen vorhanden.\nDie Änderungen müssen im Gerät gespeichert werden.\nSollen die Änderungen an das Gerät gesendet werden?"
                    if (arg.Context.VvoFdtMessageBox(arg.Dictionary.Text("UserA_sId_140321_132711"), VvoMessageBox.VvoMessageBoxButtons.OKCancel, VvoMessageBox.VvoMessageBoxIcon.Question, VvoMessageBox.VvoMessageBoxDefaultButton.Button1) == VvoMessageBox.VvoDialogResult.OK)
                    {
                        // The caller is expected to send the changes before starting.
                        return "download";
                    }
                    else
                    {
                        // The user declined, so the assistant should not start.
                        return "cancel";
                    }
                }
            }
            // Nothing to save, or the preconditions were not met.
            return "";
        }




        /// <summary>
        /// Lists electronics variants, with index 0 as "---" followed by each name from
        /// ElectronicsVariantName, in order, until the first "---".
        /// </summary>
        [DtmFunction()]
        [UsedVariables()]
        [UsedFunctions("ElectronicsVariantName")]
        [DDExportableList()]
        public virtual SelectionList ElectronicsVariantList(DtmMethodArgument arg)
        {
            // Size "2" matches the other selection lists in this file.
            SelectionList list = new SelectionList();
            list.Size = "2";
            // Index 0 is always present with the placeholder name.
            list.Items.Add(new SelctionListItem(0, "---"));
            // The upper bound limits the scan to 65534 lookups if "---" never appears.
            for (int i = 1; i < 65535; i++)
            {
                // Each index is looked up one at a time.
                string eVariantName = ElectronicsVariantName(i);
                // The first "---" ends the list, so later indexes are never read.
                if (eVariantName == "---")
                {
                    // Stops the scan.
                    break;
                }
                // Keys are integer indexes here, unlike the string keys used elsewhere.
                list.Items.Add(new SelctionListItem(i, eVariantName));
            }
            // Holds at least the "---" entry.
            return list;
        }




        /// <summary>
        /// True when communication is possible and either the device is not unlocked or it is in
        /// verifySIL; outside synchronized mode the device must also be connected.
        /// </summary>
        [DtmFunction()]
        [UsedVariables()]
        [UsedFunctions()]
        public bool DeviceLocked(DtmMethodArgument arg)
        {
            // Synchronized mode skips the IsDeviceConnected test.
            if (arg.Context.SynchronizedModeActive)
            {
                // && binds tighter than ||, so these are two complete alternatives.
                return arg.Context.CommunicationPossible && !arg.Context.DeviceUnLocked ||
                    arg.Context.CommunicationPossible && arg.Context.OnlineInfo.LockState == DtmContext.DeviceLockStates.verifySIL;
            }
            else
            {
                // Same two alternatives, each also requiring a connected device.
                return arg.Context.CommunicationPossible && !arg.Context.DeviceUnLocked && arg.Context.OnlineInfo.IsDeviceConnected ||
                    arg.Context.CommunicationPossible && arg.Context.OnlineInfo.LockState == DtmContext.DeviceLockStates.verifySIL && arg.Context.OnlineInfo.IsDeviceConnected;
            }
        }

        /// <summary>
        /// True in either SIL lock state, verifySIL or safeOperatingModeSIL, while communication is
        /// possible.
        /// </summary>
        [DtmFunction()]
        [UsedVariables()]
        [UsedFunctions()]
        public bool DeviceLockedSil(DtmMethodArgument arg)
        {
            // Computed once and reused by both branches.
            bool silMode = arg.Context.OnlineInfo.LockState == DtmContext.DeviceLockStates.verifySIL || arg.Context.OnlineInfo.LockState == DtmContext.DeviceLockStates.safeOperatingModeSIL;
            // Outside synchronized mode a connected device is also required.
            if (arg.Context.SynchronizedModeActive)
            {
                // Synchronized mode needs no IsDeviceConnected test.
                return silMode && arg.Context.CommunicationPossible;
            }
            else
            {
                // All three conditions must hold.
                return silMode && arg.Context.CommunicationPossible && arg.Context.OnlineInfo.IsDeviceConnected;
            }
        }

        /// <summary>
        /// Same pattern as DeviceLockedSil, but for the lockedNotSIL state only.
        /// </summary>
        [DtmFunction()]
        [UsedVariables()]
        [UsedFunctions()]
        public bool DeviceLockedNonSil(DtmMethodArgument arg)
        {
            // Only this one lock state counts.
            bool nonSilLocked = arg.Context.OnlineInfo.LockState == DtmContext.DeviceLockStates.lockedNotSIL;
            // The connection is required only outside synchronized mode.
            if (arg.Context.SynchronizedModeActive)
            {
                // Synchronized mode branch.
                return nonSilLocked && arg.Context.CommunicationPossible;
            }
            else
            {
                // Outside synchronized mode the device must also be connected.
                return nonSilLocked && arg.Context.CommunicationPossible && arg.Context.OnlineInfo.IsDeviceConnected;
            }
        }

        /// <summary>
        /// An unlocked, reachable device with a non-zero ApprovalSil value.
        /// </summary>
        [DtmFunction()]
        [UsedVariables("ApprovalSil")]
        [UsedFunctions()]
        public bool SilDeviceNotLocked(DtmMethodArgument arg)
        {
            // Unlike the lock checks, this one never looks at IsDeviceConnected.
            return arg.Context.CommunicationPossible && arg.Context.DeviceUnLocked && arg.Variables.GetVariable("ApprovalSil").ValueInt != 0;
        }

        /// <summary>
        /// True only for safeOperatingModeSIL while communication is possible.
        /// </summary>
        [DtmFunction("Gerät im abgesicherten Zustand")]
        [UsedVariables()]
        [UsedFunctions()]
        public bool SilDeviceLocked(DtmMethodArgument arg)
        {
            // No connection or synchronized-mode test.
            return arg.Context.CommunicationPossible && arg.Context.OnlineInfo.LockState == DtmContext.DeviceLockStates.safeOperatingModeSIL;
        }

        /// <summary>
        /// Only for devices reporting SilDevice 1: true when unlocked or in verifySIL, with the
        /// same connection rules as DeviceLocked.
        /// </summary>
        [DtmFunction("Gerät im nicht gesperrten, oder gesperrten und noch nicht verifizierten Zustand")]
        [UsedVariables()]
        [UsedFunctions()]
        public bool SilDeviceNotVerified(DtmMethodArgument arg)
        {
            // Non-SIL devices always give false.
            if (arg.Context.OnlineInfo.SilDevice == 1)
            {
                // Synchronized mode drops the connection test.
                if (arg.Context.SynchronizedModeActive)
                {
                    // Two alternatives joined by ||; each needs CommunicationPossible.
                    return arg.Context.CommunicationPossible && arg.Context.DeviceUnLocked || arg.Context.CommunicationPossible && arg.Context.OnlineInfo.LockState == DtmContext.DeviceLockStates.verifySIL;
                }
                else
                {
                    // Each alternative also requires a connected device.
                    return arg.Context.CommunicationPossible && arg.Context.DeviceUnLocked && arg.Context.OnlineInfo.IsDeviceConnected || arg.Context.CommunicationPossible && arg.Context.OnlineInfo.LockState == DtmContext.DeviceLockStates.verifySIL && arg.Context.OnlineInfo.IsDeviceConnected;
                }
            }
            // Reached for any device that does not report SilDevice 1.
            return false;
        }

        /// <summary>
        /// Opposite case of SilDeviceNotLocked: unlocked, reachable and ApprovalSil 0, with the
        /// connection also required outside synchronized mode.
        /// </summary>
        [DtmFunction()]
        [UsedVariables("ApprovalSil")]
        [UsedFunctions()]
        public bool DeviceNotLocked(DtmMethodArgument arg)
        {
            // Synchronized mode skips IsDeviceConnected.
            if (arg.Context.SynchronizedModeActive)
            {
                // ApprovalSil 0 marks the device as non-SIL here.
                return arg.Context.CommunicationPossible && arg.Context.DeviceUnLocked && arg.Variables.GetVariable("ApprovalSil").ValueInt == 0;
            }
            else
            {
                // Adds the connection test.
                return arg.Context.CommunicationPossible && arg.Context.DeviceUnLocked && arg.Variables.GetVariable("ApprovalSil").ValueInt == 0 && arg.Context.OnlineInfo.IsDeviceConnected;
            }
        }

        /// <summary>
        /// verifySIL with communication possible; no connection test.
        /// </summary>
        [DtmFunction()]
        [UsedVariables()]
        [UsedFunctions()]
        public bool DeviceLockedForVerify(DtmMethodArgument arg)
        {
            // Single condition pair.
            return arg.Context.CommunicationPossible && arg.Context.OnlineInfo.LockState == DtmContext.DeviceLockStates.verifySIL;
        }

        /// <summary>
        /// Returns false only when DeviceLocked is true and the connection-state variable exists
        /// with value 1; otherwise true.
        /// </summary>
        [DtmFunction("Änderungen über verschiedene Kommunikationskanäle sollen nicht zeitgleich möglich sein")]
        [UsedVariables("ParameterizationState_ConnectionState")]
        [UsedFunctions("DeviceLocked")]
        public bool DeviceLockedEnabled(DtmMethodArgument arg)
        {

            // The null test comes before ValueInt, so a missing variable counts as not occupied.
            if (DeviceLocked(arg) && (arg.Variables.GetVariable("ParameterizationState_ConnectionState") != null) && arg.Variables.GetVariable("ParameterizationState_ConnectionState").ValueInt == 1)
            {
                // Disabled: locked, and the connection state is 1.
                return false;
            }

            // All other cases are enabled.
            return true;
        }

        /// <summary>
        /// Shows the note when the connection-state variable exists and equals 1, whatever the lock
        /// state.
        /// </summary>
        [DtmFunction("Info anzeigen, wenn das Gerät schon über einen anderen Kommunikationskanal belegt ist")]
        [UsedVariables("ParameterizationState_ConnectionState")]
        [UsedFunctions()]
        public bool DeviceLockedNoteVisible(DtmMethodArgument arg)
        {
            // The null check guards the ValueInt access.
            if ((arg.Variables.GetVariable("ParameterizationState_ConnectionState") != null) && (arg.Variables.GetVariable("ParameterizationState_ConnectionState").ValueInt == 1))
            {
                // The connection state is 1.
                return true;
            }

            // The variable is missing or has another value.
            return false;
        }

        /// <summary>
        /// The UTC note depends only on whether the device type is a Profinet device.
        /// </summary>
        [DtmFunction("Info anzeigen, wenn das Gerät den Wert in UTC-Zeit ausgibt")]
        [UsedVariables()]
        [UsedFunctions("IsProfinetDevice")]
        public bool IsUtcTimeVisible(DtmMethodArgument arg)
        {
            // Uses the context's device type ID.
            return IsProfinetDevice(arg.Context.DeviceTypeId);
        }

        /// <summary>
        /// Exact negation of IsUtcTimeVisible, for the opposite info element.
        /// </summary>
        [DtmFunction("Info nicht anzeigen, wenn das Gerät den Wert in UTC-Zeit ausgibt")]
        [UsedVariables()]
        [UsedFunctions("IsUtcTimeVisible")]
        public bool IsNotUtcTimeVisible(DtmMethodArgument arg)
        {
            // Always the opposite of IsUtcTimeVisible.
            return !IsUtcTimeVisible(arg);
        }

        /// <summary>
        /// Same answer as IsUtcTimeVisible, under a separate name for the last-modification
        /// display.
        /// </summary>
        [DtmFunction("Anzeige der letzten Änderung als UTC-Zeit oder Gerätezeit")]
        [UsedVariables()]
        [UsedFunctions("IsUtcTimeVisible")]
        public bool LastModificationDateUtcTime(DtmMethodArgument arg)
        {
            // Delegates directly.
            return IsUtcTimeVisible(arg);
        }

        /// <summary>
        /// Default device-variable code for the PV unit is 0.
        /// </summary>
        [DtmFunction()]
        [UsedVariables()]
        [UsedFunctions()]
        public virtual int DeviceVariableCodeForPVUnit(DtmMethodArgument arg)
        {
            // 0 until overridden.
            return 0;
        }

        /// <summary>
        /// Default device-variable code for the SV unit is 0.
        /// </summary>
        [DtmFunction()]
        [UsedVariables()]
        [UsedFunctions()]
        public virtual int DeviceVariableCodeForSVUnit(DtmMethodArgument arg)
        {
            // 0 until overridden.
            return 0;
        }

        /// <summary>
        /// Default returns 0 for any ID.
        /// </summary>
        [DtmFunction()]
        [UsedVariables()]
        [UsedFunctions()]
        public virtual int DeviceVariableCodeUnit(DtmMethodArgument arg, string id)
        {
            // 0 until overridden.
            return 0;
        }


        /// <summary>
        /// Empty post-read hook; a subclass does the date calculation.
        /// </summary>
        [DtmFunction("Berechnung des Änderungsdatums aus Einzelwerten")]
        [UsedVariables()]
        [UsedFunctions()]
        public virtual void PostReadModificationDate(DtmMethodArgument arg)
        {
        }

        /// <summary>
        /// Turns the numeric profile revision into "major.minor" text and stores it as the
        /// variable's string value.
        /// </summary>
        [DtmFunction("ProfileRevision wird als ByteArray[2] vom Gerät gelesen und soll mit einem Punkt getrennt werden")]
        [UsedVariables("PA_PB_BlockObject_ProfileRevision")]
        [UsedFunctions()]
        public void PostReadProfileRevision(DtmMethodArgument arg)
        {
            // Padded to four digits, for example 302 becomes "0302".
            string ProfileRevision = arg.Variables.GetVariable("PA_PB_BlockObject_ProfileRevision").ValueInt.ToString("0000");
            // The first two digits, "03", give 3.
            int Teil1 = Int32.Parse(ProfileRevision.Substring(0, 2));
            // The last two digits, "02", give 2.
            int Teil2 = Int32.Parse(ProfileRevision.Substring(2, 2));
            // The minor part keeps two digits, so 302 becomes "3.02".
            string Result = Teil1.ToString() + "." + Teil2.ToString("00");
            // Written back to the same variable that supplied the number.
            arg.Variables.GetVariable("PA_PB_BlockObject_ProfileRevision").ValueStr = Result;
        }

        /// <summary>
        /// Default unit for function block 1 is 0.
        /// </summary>
        [DtmFunction("Einheit 'Zusätzlicher PA-Wert' nach Auswahl des Channels freigeben")]
        [UsedVariables()]
        [UsedFunctions()]
        public virtual int PA_FB1_PvScaleUnit(DtmMethodArgument arg)
        {
            // 0 until overridden.
            return 0;
        }

        /// <summary>
        /// Default unit for function block 2 is 0.
        /// </summary>
        [DtmFunction("Einheit 'Zusätzlicher PA-Wert' nach Auswahl des Channels freigeben")]
        [UsedVariables()]
        [UsedFunctions()]
        public virtual int PA_FB2_PvScaleUnit(DtmMethodArgument arg)
        {
            // 0 until overridden.
            return 0;
        }

        /// <summary>
        /// Default unit for function block 3 is 0.
        /// </summary>
        [DtmFunction("Einheit 'Zusätzlicher PA-Wert' nach Auswahl des Channels freigeben")]
        [UsedVariables()]
        [UsedFunctions()]
        public virtual int PA_FB3_PvScaleUnit(DtmMethodArgument arg)
        {
            // 0 until overridden.
            return 0;
        }

        /// <summary>
        /// Returns the decimal count for the displayed value, mapping the automatic setting 255 to
        /// 3 decimals.
        /// </summary>
        [DtmFunction("Format für den skalierten Wert festlegen")]
        [UsedVariables("DisplayConfig_FormatDisplayedValue1")]
        [UsedFunctions()]
        public int ScalingFormatInfo(DtmMethodArgument arg)
        {
            // 255 is the automatic entry in ScalingFormatAutoList.
            if (arg.Variables.GetVariable("DisplayConfig_FormatDisplayedValue1").ValueInt == 255)
            {
                // Automatic uses three decimals, the same as "##.###".
                return 3;
            }
            else
            {
                // Otherwise the stored key (0 to 3 in the list) is used directly as the decimal
                // count.
                return arg.Variables.GetVariable("DisplayConfig_FormatDisplayedValue1").ValueInt;
            }
        }


        /// <summary>
        /// After a read, decodes the hex packed-ASCII HartMessageBin into readable text in
        /// HartMessage.
        /// </summary>
        [DtmFunction("Umsetzung packed ASCII -> ASCII")]
        [UsedVariables("HartMessage,HartMessageBin")]
        [UsedFunctions("PackedAscii.PackedAsciiToAscii")]
        public void PostReadHartMessage(DtmMethodArgument arg)
        {
            // The binary twin holds the hex string read from the device.
            InstanceVariable msgBin = arg.Variables.GetVariable("HartMessageBin");
            // The text variable shown to the user.
            InstanceVariable msg = arg.Variables.GetVariable("HartMessage");
            // Does nothing if either variable is missing.
            if (msgBin == null || msg == null) return;
            // Hex string to bytes, then packed ASCII to text.
            msg.ValueStr = PackedAscii.PackedAsciiToAscii(ByteArray.HexToBytes(msgBin.ValueStr));
            // Clears the modified flag so this conversion does not count as a user edit.
            msg.ResetModified();
            // The text variable copies the parameter status of the binary twin.
            msg.ParameterStatus = msgBin.ParameterStatus;
            // Marks the text variable as fully loaded.
            msg.Status = InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
        }


        /// <summary>
        /// After the user edits the text, encodes it back into HartMessageBin as hex packed ASCII.
        /// </summary>
        [DtmFunction("Umsetzung ASCII -> packed ASCII")]
        [UsedVariables("HartMessage,HartMessageBin")]
        [UsedFunctions()]
        public void PostEditHartMessage(DtmMethodArgument arg)
        {
            // The target of the encoding.
            InstanceVariable msgBin = arg.Variables.GetVariable("HartMessageBin");
            // The source text.
            InstanceVariable msg = arg.Variables.GetVariable("HartMessage");
            // Does nothing if either variable is missing.
            if (msgBin == null || msg == null) return;
            // Text is packed with a length argument of 32, then stored as a hex string.
            msgBin.ValueStr = ByteArray.BytesToHex(PackedAscii.AsciiToPackedAscii(msg.ValueStr, 32));
            // The binary variable is the one flagged as changed offline, not the text variable.
            msgBin.SetOfflineChanged();
        }





        #endregion

        #endregion
    }
}
