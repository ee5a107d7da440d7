using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// MetScanPr Methodenklasse
    /// </summary>
    /// <remarks>
    /// letzte *.edd Datei : MetScanPR_v3.0_38-00623_en_d89b491f.edd
    /// </remarks>
    public partial class MetScanPrMethods : DtmMethodsBase
    {
        /// <summary>
        /// Enumeration Kommunikationsprotokolle
        /// </summary>
        /// <remarks>
        /// EDD v1.2.1
        /// </remarks>
        public enum CommProtocols
        {
            /// <summary>
            /// Herstellerprotokoll
            /// </summary>
            ZALVAREN,

            /// <summary>
            /// Standard-ASCII-Wertausgabe
            /// </summary>
            ASCII = 1,

            /// <summary>
            /// PPP VVO
            /// </summary>
            PPP_VVO = 4,

            /// <summary>
            /// PPP
            /// </summary>
            PPP
        }

        /// <summary>
        /// Enumeration SimSilPara
        /// </summary>
        public enum SilParameters
        {
            /// <summary>
            /// Ausgangsbetriebsart Relais 3
            /// </summary>
            AusgangsbetriebsartRel3 = 1,

            /// <summary>
            /// Ausgangsbetriebsart Relais 4
            /// </summary>
            AusgangsbetriebsartRel4 = 2,

            /// <summary>
            /// Oberer Schaltpunkt Relais 3
            /// </summary>
            ObererSchaltpunktRel3 = 3,

            /// <summary>
            /// Oberer Schaltpunkt Relais 4
            /// </summary>
            ObererSchaltpunktRel4 = 4,

            /// <summary>
            /// Unterer Schaltpunkt Relais 3
            /// </summary>
            UntererSchaltpunktRel3 = 5,

            /// <summary>
            /// Unterer Schaltpunkt Relais 4
            /// </summary>
            UntererSchaltpunktRel4 = 6,
        }

        /// <summary>
        /// Enumeration FbApp
        /// </summary>
        public enum FbApp
        {
            /// <summary>
            /// Standard
            /// </summary>
            standard = 0,

            /// <summary>
            /// Durchfluss
            /// </summary>
            flow = 1,

            /// <summary>
            /// Brunnen
            /// </summary>
            well = 2,

            /// <summary>
            /// Temperatur
            /// </summary>
            temp = 3,
        }

        /// <summary>
        /// Enumeration Rs232Baudrates
        /// </summary>
        public enum Rs232Baudrates
        {
            /// <summary>
            /// 1200 Baud
            /// </summary>
            bd1200 = 9,

            /// <summary>
            /// 2400 Baud
            /// </summary>
            bd2400 = 12,

            /// <summary>
            /// 4800 Baud
            /// </summary>
            bd4800 = 13,

            /// <summary>
            /// 9600 Baud
            /// </summary>
            bd9600 = 15,

            /// <summary>
            /// 19200 Baud
            /// </summary>
            bd19200 = 16,

            /// <summary>
            /// 38400 Baud
            /// </summary>
            bd38400 = 17,

            /// <summary>
            /// 57600 Baud
            /// </summary>
            bd57600 = 21,
        }

        /// <summary>
        /// Enumeration Rs232DataBits
        /// </summary>
        public enum Rs232DataBits
        {
            /// <summary>
            /// 7 Bit
            /// </summary>
            dbit7 = 2,

            /// <summary>
            /// 8 Bit
            /// </summary>
            dbit8 = 3,
        }

        /// <summary>
        /// Enumerations Rs232StopBits
        /// </summary>
        public enum Rs232StoppBits
        {
            /// <summary>
            /// 1 Stop-Bit
            /// </summary>
            sbit1 = 0,

            /// <summary>
            /// 1,5 Stop-Bit
            /// </summary>
            sbit1d5,

            /// <summary>
            /// 2 Stop-Bit
            /// </summary>
            sbit2,
        }

        /// <summary>
        /// Enumeration Parität
        /// </summary>
        public enum Rs232Parity
        {
            /// <summary>
            /// Keine
            /// </summary>
            None = 0,

            /// <summary>
            /// Ungerade
            /// </summary>
            Odd = 1,

            /// <summary>
            /// Gerade
            /// </summary>
            Even = 2,
        }

        /// <summary>
        /// Enumeration CommHardware
        /// </summary>
        public enum CommHardware
        {
            /// <summary>
            /// Keine
            /// </summary>
            None = 8,

            /// <summary>
            /// RS232
            /// </summary>
            Rs232 = 9,

            /// <summary>
            /// Ethernet
            /// </summary>
            Ethernet = 12,
        }

        /// <summary>
        /// Enumeration MbSearchFilter
        /// </summary>
        public enum MbSearchFilter
        {
            /// <summary>
            /// Benutzerdefinierte Einstellungen
            /// </summary>
            notConfigured = 0,

            /// <summary>
            /// Alle konfigurierten Melder
            /// </summary>
            allConfigured = 1,

            /// <summary>
            /// Alle Versender (WebVV-Box)
            /// </summary>
            webVV = 2,

            /// <summary>
            /// Alle Mail-Empfänger
            /// </summary>
            mail = 3,

            /// <summary>
            /// Alle SMS-Empfänger
            /// </summary>
            sms = 4,

            /// <summary>
            /// Alle Visualisierungsempfänger
            /// </summary>
            vis = 5,
        }

        /// <summary>
        /// Enumeration SmsModems
        /// </summary>
        public enum SmsModems
        {
            /// <summary>
            /// EURO/USA
            /// </summary>
            UserDef = 0,

            /// <summary>
            /// Phoenix
            /// </summary>
            Phoenix = 1,

            /// <summary>
            /// Siemens
            /// </summary>
            Siemens = 2,
        }

        /// <summary>
        /// Enumeration PPPDirection
        /// </summary>
        public enum PPPDirection
        {
            /// <summary>
            /// Versenden
            /// </summary>
            Out = 1,

            /// <summary>
            /// Empfangen
            /// </summary>
            In = 2,

            /// <summary>
            /// Versenden und Empfangen
            /// </summary>
            Both = 3,
        }

        #region Linearisierung
        /// <summary>
        ///     Die Spaltenüberschrift für den Volumen / Skalierten Wert-Editor
        ///     erzeugen.
        /// </summary>
        /// <param name="arg">
        ///     Argument für die Methoden.
        /// </param>
        /// <returns>
        ///     Die Spaltenüberschrift
        /// </returns>
        [DtmFunction("Linearisierung Spaltenüberschrift Skaliert")]
        [UsedVariables("ScalingUnitSel")]
        [UsedFunctions("")]
        public string GetLinTableScaledHeader(DtmMethodArgument arg)
        {
            LinTableParameterNames(
                arg,
                out string minScaledValue,
                out string maxScaledValue,
                out string adjustMinPhysical,
                out string adjustMaxPhysical,
                out string minMaxAdjust,
                out string scalingUnit);

            // If the scaling unit variable is absent, the header is the plain text without a unit
            // in brackets.
            if (!arg.Variables.Exists(scalingUnit, "FB", arg.BlockNo))
            {
                return arg.Dictionary.Text("10");
            }

            // The unit code is resolved in the unit table chosen by the device type data, not in a
            // fixed list.
            int unit = arg.Variables.GetVariable(scalingUnit, "FB", arg.BlockNo).ValueInt;
            UnitList temp = new UnitList(arg.Context.TypeData.UnitTableSelection);
            return arg.Dictionary.Text("10") + " [" + temp.Unit(unit) + "]";
        }

        /// <summary>
        /// Überprüfung ob die Linearisierung vom Anwender mit einem skalierten Wert ausgeführt werden kann.
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public virtual bool ScaledLinTabVisible(DtmMethodArgument arg)
        {
            // FbType
            InstanceVariable fbType = arg.Variables.GetVariable("FbType", "FB", arg.BlockNo);
            // If FbType does not exist, the result is false. FbUnitSel is then read without a null
            // check, so it must exist whenever FbType does.
            if (fbType != null)
            {
                int unit = arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo).ValueInt;
                // Only these unit selections allow a scaled column, and only together with one of
                // the FbType values listed below.
                if ((44 == unit || 45 == unit) ||
                    (47 == unit || 48 == unit || 49 == unit))
                {
                    return fbType.ValueInt == 2 ||  // 0-4m ohne Versatz
                        fbType.ValueInt == 3 ||     // 0-6m ohne Versatz
                        fbType.ValueInt == 1 ||     // 0-4m mit Versatz
                        fbType.ValueInt == 8 ||     // 0-15 m ohne Versatz
                        fbType.ValueInt == 5;       // 0-30m ohne Versatz (doppelt)
                }
            }

            return false;
        }

        /// <summary>
        /// Der Hinweis wird angezeigt, wenn im Linearisierungseditor kein skalierter Wert sichtbar ist.
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        [DtmFunction("Hinweis anzeigen falls keine Füllhöhe in Lintab. Editor sichtbar ist")]
        [UsedVariables("")]
        [UsedFunctions("ScaledLinTabVisible")]
        public bool LintabEditNoteVisible(DtmMethodArgument arg)
        {
            // This is the exact inverse of ScaledLinTabVisible, so the note and the scaled column
            // are never shown together.
            return !ScaledLinTabVisible(arg);
        }

        [UsedVariables("GenericTableLinTableEditMode,GenericTableLtPercent,GenericTableLtLinPercent,MinScaledValue,MaxScaledValue,AdjustMinPhysical,AdjustMaxPhysical")]
        [DtmFunction("Umrechnung Prozent <-> Skaliert")]
        [UsedFunctions("")]
        public void PostEditGenericTableLinTableEdit(DtmMethodArgument arg)
        {
            LinTableParameterNames(
                arg,
                out string minScaledValue,
                out string maxScaledValue,
                out string adjustMinPhysical,
                out string adjustMaxPhysical,
                out string minMaxAdjust,
                out string scalingUnit);

            bool isDistanceAdaption = IsMetDistanceAdjustment(arg);
            // For distance adjustment the min physical value lies above the max, so the sign is
            // flipped only in the other case. This keeps heights positive for both orientations.
            float factor = isDistanceAdaption ? 1 : -1;
            // When the scaled column is not visible, the scaled range is not read from the device
            // and defaults to 0 to 1.
            bool validParameters = ScaledLinTabVisible(arg);

            // Mode 0 derives height and scaled value from the two percent values. Any other mode
            // derives the two percent values from height and scaled value.
            if (0 == arg.Variables.GetVariable("GenericTableLinTableEditMode").ValueInt)
            {
                float percent = arg.Variables.GetVariable("GenericTableLtPercent").ValueFloat;
                float linPercent = arg.Variables.GetVariable("GenericTableLtLinPercent").ValueFloat;
                float scaledMin = 0.0F;
                float scaledMax = 1.0F;

                if (validParameters)
                {
                    scaledMin = arg.Variables.GetVariable(minScaledValue, "FB", arg.BlockNo).ValueFloat;
                    scaledMax = arg.Variables.GetVariable(maxScaledValue, "FB", arg.BlockNo).ValueFloat;
                }

                float phyMax = arg.Variables.GetVariable(adjustMaxPhysical, "FB", arg.BlockNo).ValueFloat;
                float phyMin = arg.Variables.GetVariable(adjustMinPhysical, "FB", arg.BlockNo).ValueFloat;
                // Mode 0 converts percent into height. The factor makes the span positive in both
                // adjustment directions. Distance example: phyMin 5, phyMax 1, factor 1, percent
                // 50 gives (5 - 1) * 1 * 50 / 100 = 2. Otherwise: phyMin 1, phyMax 5, factor -1
                // gives (1 - 5) * -1 * 50 / 100 = 2.
                arg.Variables.GetVariable("GenericTableLtHeight").ValueFloat = ((phyMin - phyMax) * factor) * percent / 100.0F;
                // This maps linPercent linearly onto the scaled range. For example, scaledMin 10,
                // scaledMax 30 and linPercent 25 give 10 + 20 * 25 / 100 = 15. Without valid
                // parameters the range stays 0 to 1, so the result is linPercent as a fraction.
                arg.Variables.GetVariable("GenericTableLtScaled").ValueFloat = scaledMin + (scaledMax - scaledMin) * linPercent / 100.0F;
            }
            else
            {
                float percent = arg.Variables.GetVariable("GenericTableLtPercent").ValueFloat;
                float linPercent = arg.Variables.GetVariable("GenericTableLtLinPercent").ValueFloat;
                float scaledMin = 0.0F;
                float scaledMax = 1.0F;

                if (validParameters)
                {
                    scaledMin = arg.Variables.GetVariable(minScaledValue, "FB", arg.BlockNo).ValueFloat;
                    scaledMax = arg.Variables.GetVariable(maxScaledValue, "FB", arg.BlockNo).ValueFloat;
                }

                float phyMin = arg.Variables.GetVariable(adjustMinPhysical, "FB", arg.BlockNo).ValueFloat;
                float phyMax = arg.Variables.GetVariable(adjustMaxPhysical, "FB", arg.BlockNo).ValueFloat;

                if (isDistanceAdaption && validParameters)
                {
                    // Both spans must be strictly positive before dividing. This rules out
                    // division by zero and an inverted range. If the check fails, percent and
                    // linPercent keep the values just read and are written back unchanged.
                    if (((scaledMax - scaledMin) > 0) && ((phyMin - phyMax) > 0))
                    {
                        float physValue = arg.Variables.GetVariable("GenericTableLtHeight").ValueFloat;
                        float scaledValue = arg.Variables.GetVariable("GenericTableLtScaled").ValueFloat;
                        // liegt das Gerät auf einem Podest so beträgt der Abgleich-Min > 0
                        // um trotzdem den 0% Füllstand ermitteln zu können muss er hier anders berechnet werden
                        linPercent = Math.Max(-110, Math.Min(110, (scaledValue - scaledMin) / (scaledMax - scaledMin) * 100));  
                        // This is the inverse of the mode 0 height formula: a height of 2 over a
                        // span of 4 gives 50. Only linPercent is limited to -110 to 110; percent
                        // is taken as computed.
                        percent = physValue / (phyMin - phyMax) * 100;
                    }
                }
                else
                {
                    // This branch also runs for distance adjustment when the parameters are not
                    // valid. In that case the span is phyMax - phyMin, which is the opposite
                    // orientation from the branch above.
                    if (((scaledMax - scaledMin) > 0) && ((phyMax - phyMin) > 0))
                    {
                        float physValue = arg.Variables.GetVariable("GenericTableLtHeight").ValueFloat;
                        float scaledValue = arg.Variables.GetVariable("GenericTableLtScaled").ValueFloat;
                        // liegt das Gerät auf einem Podest so beträgt der Abgleich-Min > 0
                        // um trotzdem den 0% Füllstand ermitteln zu können muss er hier anders berechnet werden
                        linPercent = Math.Max(-110, Math.Min(110, (scaledValue - scaledMin) / (scaledMax - scaledMin) * 100));
                        percent = physValue / (phyMax - phyMin) * 100;
                    }
                }

                // The values are read as float but written back as double through ValueDbl.
                arg.Variables.GetVariable("GenericTableLtPercent").ValueDbl = percent;
                arg.Variables.GetVariable("GenericTableLtLinPercent").ValueDbl = linPercent;
            }
        }
        #endregion // Linearisierung

        #region Methoden zum Abgleich
        /// <summary>
        /// Bestimmung der Einheit
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        [DtmFunction("Einheit für Abgleich ermitteln")]
        [UsedVariables("FbUnitSel")]
        [UsedFunctions("")]
        public int AdjustmentUnit(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo).ValueInt;
        }
        #endregion

        #region Echtzeituhr
        /// <summary>
        /// Der PC-Uhrzeit übernehmen.
        /// </summary>
        /// <param name="arg">
        /// Argument für die Methoden.
        /// </param>
        /// <returns>
        /// <I>true</I> wenn korrekt durchgeführt;<BR></BR>
        /// <I>false</I> wenn der Vorgang abgebrochen wurde oder ein Fehler auftrat.<BR></BR>
        /// </returns>
        [DtmFunction("Die Uhrzeit und Infos zur Zeitzone u. Sommerzeit vom PC übernehmen")]
        [UsedVariables("RealTimeClockDate,RealTimeClockTime")]
        [UsedFunctions("")]
        public override bool RealTimeClockGetPcTime(DtmMethodArgument arg)
        {
            // DateTime.Now is local time and is never converted to UTC, so the stored count is
            // local wall-clock seconds since 1970-01-01. For example, a local time of 1970-01-02
            // 00:00:30 is stored as 86430.
            DateTime dt = DateTime.Now;

            // die lokale Zeit berücksichtigen bevor in metric-Zeit umgewandelt wird
            arg.Variables.GetVariable("RealTimeClockDate").SetOfflineValue((long)(dt.Subtract(new DateTime(1970, 1, 1))).TotalSeconds);
            // Both variables get the same full seconds count. GetSpecificDataRealTimeClock takes
            // only the date part from RealTimeClockDate and only the time-of-day part from
            // RealTimeClockTime, so either variable can be edited on its own.
            arg.Variables.GetVariable("RealTimeClockTime").SetOfflineValue((long)(dt.Subtract(new DateTime(1970, 1, 1))).TotalSeconds);

            return true;
        }

        /// <summary>
        /// Serialisierte Daten für Echtzeituhr übernehmen.
        /// </summary>
        /// <param name="arg">
        /// Argument für die Methoden.
        /// </param>
        /// <returns></returns>
        [DtmFunction("Daten für die Übernahme der Echtzeituhr")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetSpecificDataRealTimeClock(DtmMethodArgument arg)
        {
            // serialisierte Variablen holen 'RealTimeClock'
            RealTimeClock rtc = new RealTimeClock();

            // die Variablen holen durch die Abgangsdaten berechnen
            DateTime tmpDate = new DateTime(1970, 1, 1).AddSeconds(arg.Variables.GetVariable("RealTimeClockDate").ValueDbl);
            // Both values are rebuilt from the 1970-01-01 base with the same local-time convention
            // used when they were written. This keeps the round trip free of a time-zone shift.
            DateTime tmpTime = new DateTime(1970, 1, 1).AddSeconds(arg.Variables.GetVariable("RealTimeClockTime").ValueDbl);

            // Datum und Uhrzeit berechnen
            DateTime tmp = new DateTime(tmpDate.Year, tmpDate.Month, tmpDate.Day, tmpTime.Hour, tmpTime.Minute, tmpTime.Second);

            // Differenz muss in Sekunden und nicht in Tagen angegeben werden!
            // die Berechnung findet dto mit den PC-Lokalen-Zeiten statt! Die Übertragung an den Teilnehmer mit der Serialisierung!
            rtc.ActualTimeDifference = ((tmp.ToOADate() - (DateTime.Now).ToOADate()) * 24 * 3600);

            // The ToOADate difference above is in days, so multiplying by 24 * 3600 gives seconds;
            // for example, 0.5 days becomes 43200 s. The result is positive when the combined
            // device date and time lie ahead of the PC clock.
            if (arg.Variables.GetVariable("TimeFormat") != null)
            {
                rtc.TimeFormat = arg.Variables.GetVariable("TimeFormat").ValueInt;
            }

            // serialisierte Daten
            return rtc.Serialize();
        }

        /// <summary>
        /// Die Bild-ID für die Seite Echtzeituhr anpassen.
        /// </summary>
        /// <param name="arg">
        /// Argument für die Methode.
        /// </param>
        /// <returns>
        /// Name des Bilds
        /// </returns>
        [DtmFunction("Bild für die Seite Echtzeituhr")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string RealTimeClockMetPictureId(DtmMethodArgument arg)
        {
            // Device types that are not listed get this page path. The listed types return a short
            // identifier instead of a path.
            string tmp = Path.Combine("Pages", "PgMET6xx_Uhr.png");
            switch (arg.Context.DeviceTypeId)
            {
                case "160391":
                case "161391":
                    tmp = "391";
                    break;
                case "160624":
                case "160625":
                case "160693":
                    tmp = "6xx";
                    break;
            }

            return tmp;
        }
        #endregion

        #region Reset
        /// <summary>
        /// This resets only the local assistant and documentation variables and linearisation
        /// tables 8 to 10. Names that do not exist in the collection are skipped without an error.
        /// </summary>
        public static void ClearLocalVariablesForReset(InstanceVariables variables)
        {
            void setToDefault(string name, string value)
            {
                InstanceVariable var = variables.GetVariable(name);
                if (var != null)
                {
                    // The default is written as a string, so the variable's own type decides how
                    // the string is converted.
                    var.ValueStr = value;
                    var.Status = InstanceVariables.InstanceDataStatusTypes.defaultData;
                }
            }

            void setLintabVarToDefault(string name, string value, InstanceVariableArray lintabVar)
            {
                if (lintabVar != null)
                {
                    // The whole array is marked as default data even when the named element is not
                    // found in it.
                    lintabVar.Status = InstanceVariables.InstanceDataStatusTypes.defaultData;
                    InstanceVariable tmpVariable = lintabVar.Variables.GetItemByID(name);
                    if (tmpVariable != null)
                    {
                        tmpVariable.ValueStr = value;
                        tmpVariable.Status = InstanceVariables.InstanceDataStatusTypes.defaultData;
                    }
                }
            }

            // lokale Variablen des Linearisierungsassistenten auf Default-Werte setzen
            setToDefault("LinAssist_TabVolume_01", "");
            setToDefault("LinAssist_TabVolume_02", "");
            setToDefault("LinAssist_TabVolume_03", "");

            // lokale Linearisierungs-Variablen auf Default-Werte setzen
            setToDefault("LinearizationDocu_01", "");
            setToDefault("LinearizationDocu_02", "");
            setToDefault("LinearizationDocu_03", "");

            // Tabelle 8 und reset der Namurvariablen
            InstanceVariableArray tmpLintabX = (InstanceVariableArray)variables.GetVariable("LinTabX", "LT", (8 * 16));
            // Tables are addressed by table number times 16, so table 8 is index 128, table 9 is
            // 144 and table 10 is 160.
            InstanceVariableArray tmpLintabY = (InstanceVariableArray)variables.GetVariable("LinTabY", "LT", (8 * 16));
            // The two points (0, 0) and (100, 100) form the identity line, so a reset table passes
            // values through unchanged.
            setLintabVarToDefault("LinTabX0", "0", tmpLintabX);
            setLintabVarToDefault("LinTabY0", "0", tmpLintabY);
            setLintabVarToDefault("LinTabX1", "100", tmpLintabX);
            setLintabVarToDefault("LinTabY1", "100", tmpLintabY);

            // Tabelle 9 und reset der Namurvariablen
            tmpLintabX = (InstanceVariableArray)variables.GetVariable("LinTabX", "LT", (9 * 16));
            tmpLintabY = (InstanceVariableArray)variables.GetVariable("LinTabY", "LT", (9 * 16));
            setLintabVarToDefault("LinTabX0", "0", tmpLintabX);
            setLintabVarToDefault("LinTabY0", "0", tmpLintabY);
            setLintabVarToDefault("LinTabX1", "100", tmpLintabX);
            setLintabVarToDefault("LinTabY1", "100", tmpLintabY);

            // Tabelle 10 und reset der Namurvariablen
            tmpLintabX = (InstanceVariableArray)variables.GetVariable("LinTabX", "LT", (10 * 16));
            tmpLintabY = (InstanceVariableArray)variables.GetVariable("LinTabY", "LT", (10 * 16));
            setLintabVarToDefault("LinTabX0", "0", tmpLintabX);
            setLintabVarToDefault("LinTabY0", "0", tmpLintabY);
            setLintabVarToDefault("LinTabX1", "100", tmpLintabX);
            setLintabVarToDefault("LinTabY1", "100", tmpLintabY);
        }
        #endregion
    }
}
