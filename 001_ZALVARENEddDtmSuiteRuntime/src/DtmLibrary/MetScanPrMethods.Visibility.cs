/*
 * Supplies callbacks for one device class, each marked with DtmFunction attributes. They build
 * selection lists for dropdowns, decide whether controls are visible or enabled, validate the PPP
 * range parameters, choose number formats and reset prompt texts, classify sensor types and fill
 * the linearisation table grid. Almost every method reads its inputs from arg.Variables and from
 * arg.Context. Variables are keyed by name, block kind (FB, PB, AB, TB, LT) and block number; the
 * context supplies the device type id, user level and lock state. Many checks combine
 * IsCompatibleVersion with a letter and communication-type tests. The class keeps no state of its
 * own, and only the three validators write back into variables, setting a status and
 * arg.OutParameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using System.Xml.Serialization;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table;
using Math = System.Math;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using static ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables;
using ZALVAREN.EddDtmSuite.Runtime.Text;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using System.Xml;
using System.Xml.XPath;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Diese Klasse überschreibt alle Methoden, die für jede ZALVAREN-Geräteklasse neu implementiert werden.
    /// </summary>
    public partial class MetScanPrMethods : DtmMethodsBase
    {
        #region Anzeigeparameter

        /// <summary>
        /// Builds the PLS measured-value choices for every device type except 160662, which gets an
        /// empty list here and is served by PbValueSelectionC62List. Values 0 to 3 are always
        /// offered for the other types. For the two 391 type ids, 19 and 20 can be added by the
        /// checks below.
        /// </summary>
        [DtmFunction("Messwertauswahl PLS")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList PbValueSelectionList(DtmMethodArgument arg)
        {
            SelectionList result = new SelectionList();
            if (arg.Context.DeviceTypeId != "160662")
            {
                // The item values 0 to 3 are fixed indices here, unlike the C62 list, whose values
                // are derived from a block number.
                result.Items.Add(new SelctionListItem(0, arg.Dictionary.Text("3804"))); //Füllstand
                result.Items.Add(new SelctionListItem(1, arg.Dictionary.Text("9")));    //Distanz
                result.Items.Add(new SelctionListItem(2, arg.Dictionary.Text("11")));   //Linearisierter Messwert
                result.Items.Add(new SelctionListItem(3, arg.Dictionary.Text("10")));   //Elektronikeinstellung
                
                if (arg.Context.DeviceTypeId == "160391" || arg.Context.DeviceTypeId == "161391")
                {
                    // Both conditions read FB block 1 whatever arg.BlockNo is, so the extra item
                    // depends only on the first function block being a flow application with the
                    // first totalizer shown.
                    if (arg.Variables.GetVariable("FbType", "FB", 1).ValueInt == (int)BlockDefFB.FbApplications.Flow &&
                        arg.Variables.GetVariable("FbTotalizerEnabled", "FB", 1).ValueInt == (int)BlockDefFB.DisplayViews.ShowContent)
                    {
                        result.Items.Add(new SelctionListItem(19, arg.Dictionary.Text("karl_sId_130522_080040"))); //Füllmenge
                    }                    
                }
                // The second totalizer is tested separately, so 19 and 20 can appear independently
                // of each other; 20 also requires the "V" version check and reads FB block 1 as
                // well.
                if (arg.Context.DeviceTypeId == "160391" || arg.Context.DeviceTypeId == "161391")
                {
                    if (IsCompatibleVersion("V", arg.Variables))
                    {
                        if (arg.Variables.GetVariable("FbType", "FB", 1).ValueInt == (int)BlockDefFB.FbApplications.Flow &&
                            arg.Variables.GetVariable("FbTotalizer2Enabled", "FB", 1).ValueInt == (int)BlockDefFB.DisplayViews.ShowContent)
                        {
                            result.Items.Add(new SelctionListItem(20,
                                arg.Dictionary
                                    .Text("karl_sId_130522_080122"))); //Nutzinhalt [Füllmenge-Bodenhöhe]
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Only device type 160662 gets entries; any other type returns an empty list. The values
        /// offered are FB block numbers, not fixed indices.
        /// </summary>
        [DtmFunction("Messwertauswahl PLS für C62")]
        [UsedVariables("PbSourceBlock")]
        [UsedFunctions("ItemNoFromBlockNo,BlockNoFromItemNo")]
        public SelectionList PbValueSelectionC62List(DtmMethodArgument arg)
        {
            SelectionList result = new SelectionList();
            if (arg.Context.DeviceTypeId == "160662")
            {
                // PbSourceBlock of the current PB block gives a block number, which is mapped to
                // an item number and back through the two lookup helpers to get the FB block
                // number used below.
                int sourceBlockNo = arg.Variables.GetVariable("PbSourceBlock", "PB", arg.BlockNo).ValueInt;
                int itemNo = ItemNoFromBlockNo(sourceBlockNo, "FB", arg.Context.DeviceTypeId);
                int blockNo = BlockNoFromItemNo(itemNo, "FB", "", arg.Context.DeviceTypeId);

                // möglich nur für 4-20 mA Blöcke
                if (blockNo < 13)
                {
                    // Below block 13 four consecutive values are offered; for example, block 5
                    // yields 5, 6, 7 and 8 for level, distance, linearised value and electronics
                    // setting.
                    result.Items.Add(new SelctionListItem(blockNo, arg.Dictionary.Text("3804"))); //Füllstand
                    result.Items.Add(new SelctionListItem(blockNo + 1, arg.Dictionary.Text("9")));    //Distanz
                    result.Items.Add(new SelctionListItem(blockNo + 2, arg.Dictionary.Text("11")));   //Linearisierter Messwert
                    result.Items.Add(new SelctionListItem(blockNo + 3, arg.Dictionary.Text("10")));   //Elektronikeinstellung
                }
                else
                {
                    // From block 13 upward only the level entry, carrying the block number itself,
                    // is offered.
                    result.Items.Add(new SelctionListItem(blockNo, arg.Dictionary.Text("3804"))); //Füllstand
                }
            }
            return result;
        }

        /// <summary>
        /// Values are the digit counts "0" to "4" as strings, each shown with a matching #-pattern.
        /// The method takes no argument, so the list never depends on the device.
        /// </summary>
        [DtmFunction("Nachkommastellen PLS")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList PbDecimalPointSelList()
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", "#"),
                    new SelctionListItem("1", "#.#"),
                    new SelctionListItem("2", "#.##"),
                    new SelctionListItem("3", "#.###"),
                    new SelctionListItem("4", "#.####")
                }
            };
        }
        #endregion

        /// <summary>
        /// Returns a fixed list of six entries with values 1 to 6 and captions from the dictionary;
        /// nothing in it depends on the device or its variables.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [DDExportableList]
        public override SelectionList SilParameterList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem(1, arg.Dictionary.Text("jonas_sId_370")),
                    new SelctionListItem(2, arg.Dictionary.Text("jonas_sId_371")),
                    new SelctionListItem(3, arg.Dictionary.Text("jonas_sId_372")),
                    new SelctionListItem(4, arg.Dictionary.Text("jonas_sId_373")),
                    new SelctionListItem(5, arg.Dictionary.Text("jonas_sId_374")),
                    new SelctionListItem(6, arg.Dictionary.Text("jonas_sId_375"))
                }
            };
        }

        /// <summary>
        /// Reports, through the ref parameters, the scaled values at 0 % and 100 % of the current
        /// FB block and its scaling unit selection. It returns false if reading any variable
        /// throws. Any ref assigned before the exception keeps its new value.
        /// </summary>
        public override bool Scaled0And100PercentValues(DtmMethodArgument arg, ref double percent0, ref double percent100, ref int scalingUnit)
        {
            bool res = true;
            ZalvarenSubDeviceId name = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.MeasuringTypes mt = name.MeasType;
            try
            {
                double percent0Const = 0.0;
                double percent100Const = 100.0;
                double scalingMin = arg.Variables.GetVariable("FbScalingMin", "FB", arg.BlockNo).ValueDbl;
                double scalingMax = arg.Variables.GetVariable("FbScalingMax", "FB", arg.BlockNo).ValueDbl;
                // With the fixed anchors 0 and 100 this reduces to scalingMin. For example,
                // scalingMin 2 and scalingMax 12 give a slope of (12 − 2) / 100 = 0.1; times 0
                // that is 0, so percent0 = 2.
                percent0 = scalingMin - ((scalingMax - scalingMin) / (percent100Const - percent0Const)) * percent0Const;
                // Continuing the example, 2 + 100 × 10 / 100 = 12, which is scalingMax.
                percent100 = percent0 + 100.0 * (scalingMax - scalingMin) / (percent100Const - percent0Const);
                scalingUnit = arg.Variables.GetVariable("FbScalingUnitSel", "FB", arg.BlockNo).ValueInt;
            }
            catch (Exception)
            {
                res = false;

            }
            return res;
        }

        /// <summary>
        /// DeviceLocked and DeviceNotLocked both only read arg.Context.DeviceUnLocked, one negated,
        /// so for any context exactly one of them is true.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool DeviceLocked(DtmMethodArgument arg)
        {
            return !arg.Context.DeviceUnLocked;
        }

        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool DeviceNotLocked(DtmMethodArgument arg)
        {
            return arg.Context.DeviceUnLocked;
        }


        /// <summary>
        /// Only AB blocks 8 to 11 are examined. For them, relay mode 14, 15, 16 or 17 disables the
        /// selection. Any other block, a missing variable or another mode leaves it enabled.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("AbRelaisModeSel")]
        [UsedFunctions("")]
        public virtual bool AbFalseSignalFunctionSelEnabled(DtmMethodArgument arg)
        {
            // wenn Pumpsteuerung war, dann ist die Fehlersignalauswertung gesperrt
            if (arg.BlockNo >= 8 &&
                arg.BlockNo <= 11)
            {
                // A null result skips the mode test, so the selection stays enabled for a block
                // without this variable.
                InstanceVariable relayModeSel = arg.Variables.GetVariable("AbRelaisModeSel", "AB", arg.BlockNo);
                if (relayModeSel != null)
                {
                    if (relayModeSel.ValueInt == 14 ||
                        relayModeSel.ValueInt == 15 ||
                        relayModeSel.ValueInt == 16 ||
                        relayModeSel.ValueInt == 17)
                    {
                        return false;
                    }
                }
            }
            return true;
        }


        [DtmFunction("")]
        [UsedVariables("ProxyServerActive")]
        [UsedFunctions("")]
        public bool ProxyServerAciveEnabled(DtmMethodArgument arg)
        {
            // ProxyServerActive is read without block kind or number and must equal exactly 1.
            return arg.Variables.GetVariable("ProxyServerActive").ValueInt == 1;
        }

        /// <summary>
        /// All three checks must hold: version "T", the service check and the communication check.
        /// &amp;&amp; stops at the first false one.
        /// </summary>
        [DtmFunction("Port für TLS sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("IsCompatibleVersion,IsZalvarenService,IsCommunication")]
        public virtual bool MailServerTlsPortVisible(DtmMethodArgument arg)
        {
            return (IsCompatibleVersion("T", arg.Variables) &&
                    IsZalvarenService(arg) &&
                    IsCommunication(arg));
        }


        /// <summary>
        /// Depends only on the "T" version check, whereas the port visibility above also needs the
        /// service and communication checks.
        /// </summary>
        [DtmFunction("TLS anwählbar?")]
        [UsedVariables("")]
        [UsedFunctions("IsCompatibleVersion")]
        public virtual bool MailServerTlsActiveVisible(DtmMethodArgument arg)
        {
            if (IsCompatibleVersion("T", arg.Variables))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Needs the "U" version check and Ethernet communication. The additional settings in the
        /// next method also require the service check and the router switch to be on.
        /// </summary>
        [DtmFunction("LUCOM-Mobilfunkrouter anwählbar?")]
        [UsedVariables("")]
        [UsedFunctions("IsCompatibleVersion,IsEthernetCommunication")]
        public virtual bool LucomRouterActiveVisible(DtmMethodArgument arg)
        {
            if (IsCompatibleVersion("U", arg.Variables) &&
                IsEthernetCommunication(arg))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// LucomRouterActive is compared as text, so only the exact string "1" switches the
        /// settings visible.
        /// </summary>
        [DtmFunction("LUCOM-Mobilfunkrouter Einstellungen sichtbar?")]
        [UsedVariables("LucomRouterActive")]
        [UsedFunctions("IsCompatibleVersion,IsZalvarenService,IsEthernetCommunication")]
        public virtual bool LucomRouterAdditionalVisible(DtmMethodArgument arg)
        {
            if (IsCompatibleVersion("U", arg.Variables) &&
                IsZalvarenService(arg) &&
                IsEthernetCommunication(arg) &&
                (arg.Variables.GetVariable("LucomRouterActive").ValueStr == "1"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Behind the "S" version check, this is visible exactly where
        /// AbFalseSignalFunctionSelEnabled disables its selection: AB blocks 8 to 11 with relay
        /// mode 14 to 17, and a null variable counts as not visible.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("AbRelaisModeSel")]
        public virtual bool PumpSwitchingForceVisible(DtmMethodArgument arg)
        {
            if (IsCompatibleVersion("S", arg.Variables))
            {
                // unter Service 2 und ab DTM V1.16
                if (arg.BlockNo >= 8 &&
                    arg.BlockNo <= 11)
                {
                    InstanceVariable relayModeSel = arg.Variables.GetVariable("AbRelaisModeSel", "AB", arg.BlockNo);
                    if (relayModeSel != null)
                    {
                        if (relayModeSel.ValueInt == 14 ||
                            relayModeSel.ValueInt == 15 ||
                            relayModeSel.ValueInt == 16 ||
                            relayModeSel.ValueInt == 17)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Enabled whenever IsAbPumpWeatherGroup returns false. AbRelaisOperationModeEnabled uses
        /// the same test, so the two controls are enabled or disabled together.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool PumpSwitchingForceEnabled(DtmMethodArgument arg)
        {
            return !IsAbPumpWeatherGroup(arg);
        }


        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool AbRelaisOperationModeEnabled(DtmMethodArgument arg)
        {
            return !IsAbPumpWeatherGroup(arg);
        }

        /// <summary>
        /// Under the "S" version check, visible for AB blocks 8 to 11 whenever AbPumpSwitchingForce
        /// is non-zero. A missing variable keeps it hidden.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("AbPumpSwitchingForce")]
        [UsedFunctions("")]
        public virtual bool AbPumpSwitchingForceTimeVisible(DtmMethodArgument arg)
        {
            if (IsCompatibleVersion("S", arg.Variables))
            {
                // unter Service 2 und ab DTM V1.16
                if (arg.BlockNo >= 8 &&
                    arg.BlockNo <= 11)
                {
                    InstanceVariable relayModeSel = arg.Variables.GetVariable("AbPumpSwitchingForce", "AB", arg.BlockNo);
                    if (relayModeSel != null)
                    {
                        if (relayModeSel.ValueInt != 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Requires the "V" version check, one of the two 391 type ids and AB block 8 to 11. The
        /// relay mode must equal one of four BlockDefAB.RelaisModes members. The variable is
        /// fetched again for each comparison, and evaluation stops at the first match.
        /// </summary>
        [DtmFunction("Modus der Pumpensteuerung nur bei 391/391 SIL sichtbar")]
        [UsedVariables("AbRelaisModeSel")]
        [UsedFunctions("")]
        public virtual bool AbRelaisOperationModeVisible(DtmMethodArgument arg)
        {
            if (IsCompatibleVersion("V", arg.Variables))
            {
                if (arg.Context.DeviceTypeId == "160391" || arg.Context.DeviceTypeId == "161391")
                {
                    // unter Service 2 und ab DTM V1.16 und PLS
                    if (arg.BlockNo >= 8 &&
                        arg.BlockNo <= 11)
                    {
                        if (arg.Variables.GetVariable("AbRelaisModeSel", "AB", arg.BlockNo).ValueInt == (int)BlockDefAB.RelaisModes.Pumpensteuerung ||
                            arg.Variables.GetVariable("AbRelaisModeSel", "AB", arg.BlockNo).ValueInt == (int)BlockDefAB.RelaisModes.PumpensteuerungMitReinigung ||
                            arg.Variables.GetVariable("AbRelaisModeSel", "AB", arg.BlockNo).ValueInt == (int)BlockDefAB.RelaisModes.PumpensteuerungInvertiert ||
                            arg.Variables.GetVariable("AbRelaisModeSel", "AB", arg.BlockNo).ValueInt == (int)BlockDefAB.RelaisModes.PumpensteuerungMitReinigungInvertiert)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Scans all relay AB blocks rather than arg.BlockNo. Item numbers 1 to 4 are checked, or 1
        /// to 2 for type 161391, and the first relay with mode 14 to 17 makes the graph visible.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool DisplayGraphPunpControlVisible(DtmMethodArgument arg)
        {
            if (IsCompatibleVersion("S", arg.Variables))
            {
                int maxRelais = 4;
                if (arg.Context.DeviceTypeId == "161391")
                {
                    maxRelais = 2;
                }
                for (int i = 1; i <= maxRelais; i++)
                {
                    // Block numbers come from BlockNoFromItemNo with the "relais" qualifier, so
                    // the loop does not rely on fixed block numbers. Relays without a mode
                    // variable are skipped.
                    int blockno = BlockNoFromItemNo(i, "AB", "relais", arg.Context.DeviceTypeId);
                    var AbRelaisModeSel = arg.Variables.GetVariable("AbRelaisModeSel", "AB", blockno);
                    if (AbRelaisModeSel != null)
                    {
                        if (AbRelaisModeSel.ValueInt == 14 ||
                            AbRelaisModeSel.ValueInt == 15 ||
                            AbRelaisModeSel.ValueInt == 16 ||
                            AbRelaisModeSel.ValueInt == 17)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        [DtmFunction("")]
        [UsedVariables("Rs232ProtocollSel")]
        [UsedFunctions("")]
        public bool AdditionalATVisible(DtmMethodArgument arg)
        {
            // Needs the "S" version check, exactly the user level ServiceEbene1 and RS-232
            // protocol selection 4. Any other user level is excluded.
            if (IsCompatibleVersion("S", arg.Variables) &&
                arg.Context.DtmUser == DtmContext.DtmUsers.ServiceEbene1 &&
                arg.Variables.GetVariable("Rs232ProtocollSel").ValueInt == 4)
            {
                return true;
            }
            return false;
        }


        [DtmFunction("Zugriffschutz für WebServer sichtbar?")]
        [UsedVariables("")]
        [UsedFunctions("IsEthernetCommunication")]
        public bool WebServerVisible(DtmMethodArgument arg)
        {
            // Ethernet communication is tested first, so the version check only runs for Ethernet
            // connections.
            if (IsEthernetCommunication(arg) && IsCompatibleVersion("V", arg.Variables))
            {
                return true;
            }
            return false;
        }

        [DtmFunction("DTM-Fernzugriff: PSK ändern")]
        [UsedVariables("")]
        [UsedFunctions("IsCompatibleVersion,IsEthernetCommunication,IsRs232Communication")]
        public bool DtmRemoteAccessVisible(DtmMethodArgument arg)
        {
            // Either Ethernet or RS-232 communication qualifies; the "X" version check then
            // decides.
            if (IsEthernetCommunication(arg) || IsRs232Communication(arg))
            {
                if (IsCompatibleVersion("X", arg.Variables))
                {
                    return true;
                }
            }
            return false;
        }

        [DtmFunction("DTM-Fernzugriff: PSK anzeigen")]
        [UsedVariables("")]
        [UsedFunctions("IsCompatibleVersion,IsEthernetCommunication,IsRs232Communication")]
        public bool DtmRemoteAccessShowPSK(DtmMethodArgument arg)
        {
            if (IsEthernetCommunication(arg) || IsRs232Communication(arg))
            {
                // Unlike DtmRemoteAccessVisible, showing the PSK also needs
                // arg.Context.CommunicationPossible and uses the "V" version check instead of "X".
                if (arg.Context.CommunicationPossible && IsCompatibleVersion("V", arg.Variables))
                {
                    return true;
                }
            }
            return false;
        }

        [DtmFunction("Zugriffschutz für DTM-Bedienung sichtbar?")]
        [UsedVariables("")]
        [UsedFunctions("IsCompatibleVersion")]
        public bool DtmOperationVisible(DtmMethodArgument arg)
        {
            bool res = false;
            // Decided by device type id: 160391 is always true and 161391 always false. The three
            // types below are true only with the "D" version check. Any other id falls through and
            // stays false.
            switch (arg.Context.DeviceTypeId)
            {
                case "160391":  // 391 Prototyp
                    res = true;
                    break;
                case "161391":	// 391 SIL
                    res = false;
                    break;
                // Three case labels share one body, so the version check only runs for these ids.
                case "160693":	// 521/522/548/550 Ex-d PLS SIL
                case "160624":  // 604, 513, 533, 534, 548, 550M
                case "160625":  // 604S, 513S, 533S, 534S, 548S, 548M, 550MS
                    if (IsCompatibleVersion("D", arg.Variables))
                    {
                        res = true;
                    }
                    break;
            }
            return res;
        }


        [DtmFunction("Hinweis zur Schleichmengenunterdrückung anzeigen")]
        [UsedVariables("")]
        [UsedFunctions("IsCompatibleVersion")]
        public bool TotalizerNoteVisible(DtmMethodArgument arg)
        {
            // Depends only on the "V" version check.
            if (IsCompatibleVersion("V", arg.Variables))
            {
                return true;
            }
            return false;
        }

        [DtmFunction("gibt an ob eine Echtzeituhr vorhanden ist")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool RealTimeClockAvailable(DtmMethodArgument arg)
        {
            // This class always reports a real-time clock without reading the argument.
            return (true);
        }

        [DtmFunction("Abfrage, ob der zu prüfende MB für den Akku/Batteriestatus beim VIS-Event benutzt wird")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool IsNotVisAccuEvent(DtmMethodArgument arg)
        {
            // Always returns true without examining the argument.
            return true;
        }

        /// <summary>
        /// Validates arg.ValueToCheck against the RangeMin and RangeMax properties of the PppRetry
        /// parameter description, resolved for the current context, variables and dictionary. The
        /// two PppIdleTime validators below follow the same steps for their own parameter.
        /// </summary>
        [DtmFunction("Überprüfung auf Grenzwerte für Wahlwiederholung (Dial-out)")]
        [UsedVariables("PppRetry")]
        [UsedFunctions("")]
        public bool ValidationPppRetry(DtmMethodArgument arg)
        {
            Parameter param = arg.ParameterList.Items.GetItemByName("PppRetry");
            int minVal = IntParse((string)param.GetPropertyValue("RangeMin", arg.Context, arg.Variables, arg.Dictionary, "", 0, "0"));
            int maxVal = IntParse((string)param.GetPropertyValue("RangeMax", arg.Context, arg.Variables, arg.Dictionary, "", 0, "1"));
            int pppRetry = arg.Variables.GetVariable("PppRetry").ValueInt;
            bool res = true;
            try
            {
                // A value that IntParse cannot convert throws, which is caught and treated like an
                // out-of-range value.
                pppRetry = IntParse(arg.ValueToCheck);
            }
            catch
            {
                res = false;
            }
            if (res)
            {
                // Both bounds are inclusive: with range 0 to 10, the values 0 and 10 pass and 11
                // fails.
                if (pppRetry < minVal || pppRetry > maxVal)
                {
                    res = false;
                }
            }
            if (res)
            {
                // The status is set on the variable as a side effect of validation; this method
                // does not write the checked value itself.
                arg.Variables.GetVariable("PppRetry").Status = InstanceVariables.InstanceDataStatusTypes.validModified;
            }
            else
            {
                arg.Variables.GetVariable("PppRetry").Status = InstanceVariables.InstanceDataStatusTypes.invalidModified;
                // The bounds are formatted with at most three decimals, so integer bounds appear
                // as e.g. "1...30". The range string is passed along with the text key to build
                // the message returned in arg.OutParameter.
                arg.OutParameter = arg.Dictionary.Text("peter_sId_31", $"{minVal:0.###}" + "..." + $"{maxVal:0.###}");
            }
            return res;
        }


        /// <summary>
        /// Same validation as ValidationPppRetry, applied to PppIdleTimeIn: bounds from its
        /// parameter description, an inclusive range test and a valid or invalid status.
        /// </summary>
        [DtmFunction("Überprüfung auf Grenzwerte für Idle-Time (Dial-in)")]
        [UsedVariables("PppIdleTimeIn")]
        public bool ValidationPppIdleTimeIn(DtmMethodArgument arg)
        {
            Parameter param = arg.ParameterList.Items.GetItemByName("PppIdleTimeIn");
            int minVal = IntParse((string)param.GetPropertyValue("RangeMin", arg.Context, arg.Variables, arg.Dictionary, "", 0, "0"));
            int maxVal = IntParse((string)param.GetPropertyValue("RangeMax", arg.Context, arg.Variables, arg.Dictionary, "", 0, "1"));
            int pppIdleTime = arg.Variables.GetVariable("PppIdleTimeIn").ValueInt;
            bool res = true;
            try
            {
                pppIdleTime = IntParse(arg.ValueToCheck);
            }
            catch
            {
                res = false;
            }
            if (res)
            {
                if (pppIdleTime < minVal || pppIdleTime > maxVal)
                {
                    res = false;
                }
            }
            if (res == true)
            {
                arg.Variables.GetVariable("PppIdleTimeIn").Status = InstanceVariables.InstanceDataStatusTypes.validModified;
            }
            else
            {
                arg.Variables.GetVariable("PppIdleTimeIn").Status = InstanceVariables.InstanceDataStatusTypes.invalidModified;
                arg.OutParameter = arg.Dictionary.Text("peter_sId_31", $"{minVal:0.###}" + "..." + $"{maxVal:0.###}");
            }
            return res;
        }

        /// <summary>
        /// Same validation as ValidationPppRetry, applied to PppIdleTimeOut, including the range
        /// message on failure.
        /// </summary>
        [DtmFunction("Überprüfung auf Grenzwerte für Idle-Time (Dial-out)")]
        [UsedVariables("PppIdleTimeOut")]
        [UsedFunctions("")]
        public bool ValidationPppIdleTimeOut(DtmMethodArgument arg)
        {
            Parameter param = arg.ParameterList.Items.GetItemByName("PppIdleTimeOut");
            int minVal = IntParse((string)param.GetPropertyValue("RangeMin", arg.Context, arg.Variables, arg.Dictionary, "", 0, "0"));
            int maxVal = IntParse((string)param.GetPropertyValue("RangeMax", arg.Context, arg.Variables, arg.Dictionary, "", 0, "1"));
            int pppIdleTime = arg.Variables.GetVariable("PppIdleTimeOut").ValueInt;
            bool res = true;
            try
            {
                pppIdleTime = IntParse(arg.ValueToCheck);
            }
            catch
            {
                res = false;
            }
            if (res)
            {
                if (pppIdleTime < minVal || pppIdleTime > maxVal)
                {
                    res = false;
                }
            }
            if (res == true)
            {
                arg.Variables.GetVariable("PppIdleTimeOut").Status = InstanceVariables.InstanceDataStatusTypes.validModified;
            }
            else
            {
                arg.Variables.GetVariable("PppIdleTimeOut").Status = InstanceVariables.InstanceDataStatusTypes.invalidModified;
                arg.OutParameter = arg.Dictionary.Text("peter_sId_31", $"{minVal:0.###}" + "..." + $"{maxVal:0.###}");
            }
            return res;
        }

        /// <summary>
        /// Formatierung der skalierten Einheit.
        /// </summary>
        /// <returns>Formatierung.</returns>
        [DtmFunction("Formatierung für die angegebene Einheit")]
        [UsedVariables("")]
        public override int FormatInfoScaling(DtmMethodArgument arg, int dzpStandard)
        {
            try
            {
                // Returns the FB block's FbScalingFormat. A block number of 0 or less, or any
                // exception while reading, falls back to 4.
                if (arg.BlockNo > 0)
                {
                    return arg.Variables.GetVariable("FbScalingFormat", "FB", arg.BlockNo).ValueInt;
                }
                return 4;
            }
            catch
            {
                return 4;
            }
        }

        /// <summary>
        /// Anzeigeformat des Trendwertes in der PaintMethode des TB-Bildes
        /// </summary>
        /// <returns>Format</returns>
        public override int TrendValueFormat(DtmMethodArgument arg)
        {
            int format = 4;
            // When the TB block's TrendValueSel is 3, the decimals come from FormatInfoScaling;
            // otherwise from FormatInfo for the unit in TrendValueUnit. The initial 4 is replaced
            // in both branches.
            if (arg.Variables.GetVariable("TrendValueSel", "TB", arg.BlockNo).ValueInt == 3)
            {
                format = FormatInfoScaling(arg);
            }
            else
            {
                int unit = arg.Variables.GetVariable("TrendValueUnit", "TB", arg.BlockNo).ValueInt;
                format = FormatInfo(arg, unit);
            }
            return format;
        }

        /// <summary>
        /// Nutzerspezifischer Text für Rest-Abfrage im TD.BP und FD_BP.
        /// </summary>
        /// <param name="resetInfo">Reset Info WinReset-Node als XML-Text.</param>
        /// <param name="devData">Variablen des Geräts.</param>
        /// <param name="dictionary">Wörterbuch.</param>
        /// <param name="context">Kontext.</param>
        /// <returns></returns>
        public override string ResetQuestionText(string resetInfo, InstanceVariables devData, TextProvider dictionary, DtmContext context)
        {
            // The reset node text is parsed as XML. Malformed XML, or an id attribute that is
            // missing or not numeric, throws out of the method, because nothing here catches it.
            XmlDocument resetInfoXml = new XmlDocument();
            resetInfoXml.LoadXml(resetInfo);
            int resetNo = int.Parse(resetInfoXml.DocumentElement.GetAttribute("id"));
            string text = "";
            // Ids not listed below return an empty string.
            switch (resetNo)
            {
                // Ids 4 and 18 share one text, as do ids 2000 to 2005 further down.
                case 4:
                case 18:
                    text = dictionary.Text("6121");
                    break;
                case 1:
                    text = dictionary.Text("6122");
                    break;
                case 6:
                    text = dictionary.Text("180");
                    break;
                case 2000:
                case 2001:
                case 2002:
                case 2003:
                case 2004:
                case 2005:
                    text = dictionary.Text("peter_sId_45");
                    break;
                case 21:
                    text = dictionary.Text("peter_sId_185");
                    break;
                case 1500:
                    // Id 1500 needs the version check, which works on a DtmMethodArgument, so one
                    // is built from the device data, context and dictionary passed in. Passing "V"
                    // selects the first text, otherwise the second is used.
                    var tempArg = new DtmMethodArgument(devData, context, dictionary);
                    if (IsCompatibleVersion("V", tempArg.Variables))
                    {
                        text = dictionary.Text("Karl_sId_150619_082016");
                    }
                    else
                    {
                        text = dictionary.Text("6407");
                    }
                    break;
                case 23:
                    text = dictionary.Text("Peter_sId_1a");
                    break;
                case 26:
                    text = dictionary.Text("Karl_sId_160616_072625");
                    break;
            }
            return text;
        }

        /// <summary>
        /// Sensortyp aus Manufacturer-ID, DeviceType-ID und PropertyName für die Meldung
        /// 'Fehlerhafte Minder-/Mehrbelegung von AI'(Abfrage nach GetSensortypeFromXmlMet)
        /// </summary>
        /// <param name="manufacturerId">Hersteller-ID des Geräts</param>
        /// <param name="typeId">DeviceTypeId des Geräts</param>
        /// <param name="name">Name aus DD</param>
        /// <returns>Sensortyp</returns>
        public static int GetSensortypeForDeviceTypeIdMet(string manufacturerId, string typeId, string name)
        {
            // Maps manufacturer id, device type id and DD name to an integer sensor type. The
            // checks run in order: an empty manufacturer id gives 13, then the name prefix gives 2
            // whatever the manufacturer, then manufacturer 98 is decided by type id. Every other
            // manufacturer gives 13.
            int metSensorType;

            if (manufacturerId == "")
            {
                // Input PB
                metSensorType = 13;
            }
            else if (name.Length >= 10 && name.Substring(0, 10) == "VEGADIF 55")
            {
                // Reached when the name has at least ten characters and starts with the exact
                // ten-character prefix. The length test keeps Substring from throwing on shorter
                // names, but a null name would still throw here.
                metSensorType = 2;
            }
            else if (manufacturerId == "98")
            {
                switch (typeId)
                {
                    // An empty type id under manufacturer 98 gives 0, the only path that returns
                    // 0.
                    case "":
                        metSensorType = 0;
                        break;
                    case "224":
                        metSensorType = 2;
                        break;
                    case "170611":
                    case "170621":
                    case "90000":
                    case "91000":
                    case "92000":
                    case "94000":
                        metSensorType = 13;
                        break;
                    default:
                        // Type ids not listed are classified by the measuring type of
                        // ZalvarenSubDeviceId. The three pressure kinds give 1, cap 6, flex 5 (14
                        // for type 31067), puls and both fmcw kinds 4, son 3 and anything else 13.
                        ZalvarenSubDeviceId deviceType = new ZalvarenSubDeviceId(typeId);
                        ZalvarenSubDeviceId.MeasuringTypes mType = deviceType.MeasType;
                        switch (mType)
                        {
                            case ZalvarenSubDeviceId.MeasuringTypes.barRel://Druckmmessgerät relativ
                            case ZalvarenSubDeviceId.MeasuringTypes.barAbs://Druckmessgerät absolut
                            case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                                    metSensorType = 1;
                                break;

                            case ZalvarenSubDeviceId.MeasuringTypes.cap:
                                metSensorType = 6;
                                break;
                            case ZalvarenSubDeviceId.MeasuringTypes.flex:
                                if (typeId == "31067")
                                {
                                    metSensorType = 14;
                                }
                                else
                                {
                                    metSensorType = 5;
                                }
                                break;
                            case ZalvarenSubDeviceId.MeasuringTypes.puls:
                            case ZalvarenSubDeviceId.MeasuringTypes.fmcw:
                            case ZalvarenSubDeviceId.MeasuringTypes.fmcwV2:
                                metSensorType = 4;
                                break;
                            case ZalvarenSubDeviceId.MeasuringTypes.son:
                                metSensorType = 3;
                                break;
                            default:
                                metSensorType = 13;
                                break;
                        }
                        break;
                }
            }
            else
            {
                metSensorType = 13;
            }
            return metSensorType;
        }


        public static bool IsMetDistanceAdjustment(DtmMethodArgument arg)
        {
            // True for FB sensor types 3, 4, 5 and 14. && binds tighter than ||, so the test reads
            // (3 ≤ type ≤ 5) or type = 14. These are the numbers GetSensortypeForDeviceTypeIdMet
            // yields for son, puls or fmcw, flex and flex type 31067.
            int sensorType = arg.Variables.GetVariable("FbSensorType", "FB", arg.BlockNo).ValueInt;
            if (sensorType >= 3 && sensorType <= 5 || sensorType == 14)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Builds a five-column grid for the linearisation table of the current FB block. It holds
        /// the row number, the stored X and Y percentages, X converted to the physical adjustment
        /// range and Y converted to the scaled range. LinTableParameterNames supplies the names of
        /// the FB variables holding the bounds.
        /// </summary>
        [DtmFunction("Daten für Anzeige der Linearisierung im Tabellen-Control")]
        [UsedVariables("MaxScaledValue, MinScaledValue,ScalingFormat,AdjustMaxPhysical,AdjustMinPhysical")]
        [UsedFunctions("")]
        public TableValues GetLinTableGridValues(DtmMethodArgument arg)
        {
            string scalingMinVariableName;
            string scalingMaxVariableName;
            string adjustMaxVariableName;
            string adjustMinVariableName;
            string scalingFormatVariableName;
            string measuredVariableName;
            LinTableParameterNames(arg, out scalingMinVariableName, out scalingMaxVariableName, out adjustMaxVariableName,
                out adjustMinVariableName, out scalingFormatVariableName, out measuredVariableName);

            var isMetDistanceAdjustment = IsMetDistanceAdjustment(arg);

            var scalingMinVisible = ScaledLinTabVisible(arg);

            // The factor is +1 for the sensor types of IsMetDistanceAdjustment and −1 otherwise,
            // reversing the sign of the physical column. For example, adjustMin 0.5 and adjustMax
            // 5 give adjustRange 4.5 or −4.5.
            double factor = isMetDistanceAdjustment ? 1 : -1;
            // When the scaled column is not visible, these defaults stay in effect, so the last
            // column shows Y / 100 with three decimals.
            double scalingMin = 0;
            double scalingMax = 1;
            int scalingFormat = 3;
            int linType = arg.Variables.GetVariable("FbLinearisationTypeSel", "FB", arg.BlockNo).ValueInt;

            // The X and Y arrays come from the LT block whose number is the linearisation type
            // selection, and are cast to InstanceVariableArray. A variable of another type throws
            // InvalidCastException.
            InstanceVariableArray linTabX = (InstanceVariableArray)arg.Variables.GetVariable("LinTabX", "LT", linType);
            InstanceVariableArray linTabY = (InstanceVariableArray)arg.Variables.GetVariable("LinTabY", "LT", linType);
            if (scalingMinVisible)
            {
                scalingMin = arg.Variables.GetVariable(scalingMinVariableName, "FB", arg.BlockNo).ValueDbl;
                scalingMax = arg.Variables.GetVariable(scalingMaxVariableName, "FB", arg.BlockNo).ValueDbl;
                // The format variable is optional: a null name, or a variable that does not exist
                // in this block, keeps three decimals.
                if (scalingFormatVariableName != null && arg.Variables.Exists(scalingFormatVariableName, "FB", arg.BlockNo))
                {
                    scalingFormat = arg.Variables.GetVariable(scalingFormatVariableName, "FB", arg.BlockNo).ValueInt;
                }
            }

            double adjustMax = arg.Variables.GetVariable(adjustMaxVariableName, "FB", arg.BlockNo).ValueDbl;
            double adjustMin = arg.Variables.GetVariable(adjustMinVariableName, "FB", arg.BlockNo).ValueDbl;

            double adjustRange = (adjustMax - adjustMin) * factor;
            double scalingRange = scalingMax - scalingMin;

            // Builds a pattern with scalingFormat zeros after the point, e.g. 3 gives "0.000".
            var defaultFormat = "0." + new string('0', scalingFormat);
            // Physical decimals shrink as the range grows: floor(4 − log10|range|), at least 0. A
            // range of 4.5 gives 3, 250 gives 1 and 20000 gives 0. A zero range skips log10(0) and
            // uses 3.
            var scalingFormatPhysical = adjustRange != 0 ? (int)Math.Max(Math.Floor(4 - Math.Log10(Math.Abs(adjustRange))), 0) : 3;
            var physicalFormat = "0." + new string('0', scalingFormatPhysical);

            // The TableCols indices 0 to 4 below follow this order: index, X, Y, physical value,
            // rescaled value.
            int colCount = 1 /*Stellung*/ +
                2 /*Wertepaare*/ +
                2 /*skaliert und rekalkulert*/;

            int filledCount = 0;
            // Rows are counted up to and including the first X of 100 or more, or through the
            // whole array if none reaches 100. X values 0, 40, 100, 0 give 3 rows. Entries are
            // looked up by the names LinTabX0, LinTabX1 and so on.
            for (int i = 0; i < linTabX.Variables.Count; i++)
            {
                var linX = linTabX.Variables["LinTabX" + i].ValueDbl;

                filledCount = i +1;
                if (linX >= 100)
                {
                    break;
                }
            }
            // An empty X array leaves filledCount 0 and yields a table with no rows.
            var result = new TableValues(colCount, filledCount);

            for (int i = 0; i < filledCount; i++)
            {
                var varX = linTabX.Variables["LinTabX" + i];
                // X is a percentage of the adjustment range without adjustMin added, so X 50 with
                // adjustRange −4.5 gives −2.25.
                double scaledValue = varX.ValueDbl / 100 * adjustRange;

                // Row numbers are shown 1-based, while the variable names stay 0-based.
                result.TableCols[0].TableRows[i] = new TableCell { Text = $"{(i + 1)}" };
                // The cell flags come from the variable's Modified and Status fields. Columns 3
                // and 4 take their flags from the Y variable.
                result.TableCols[1].TableRows[i] = new TableCell { Text = string.Format("{0:0.00}", varX.ValueDbl), IsChanged = varX.Modified != 0, IsDefault = varX.Status == InstanceDataStatusTypes.defaultData, IsValid = varX.Status != InstanceDataStatusTypes.invalidModified };
                var varY = linTabY.Variables["LinTabY" + i];
                result.TableCols[2].TableRows[i] = new TableCell { Text = string.Format("{0:0.00}", varY.ValueDbl), IsChanged = varY.Modified != 0, IsDefault = varY.Status == InstanceDataStatusTypes.defaultData, IsValid = varY.Status != InstanceDataStatusTypes.invalidModified };

                // Y as a percentage of the scaled range, offset by scalingMin: scalingMin 0,
                // scalingMax 2000 and Y 25 give 500.
                double recalculatedValues = scalingMin + (scalingRange * varY.ValueDbl / 100.0);
                result.TableCols[3].TableRows[i] = new TableCell { Text = $"{scaledValue.ToString(physicalFormat)}", IsChanged = varY.Modified != 0, IsDefault = varY.Status == InstanceDataStatusTypes.defaultData, IsValid = varY.Status != InstanceDataStatusTypes.invalidModified };
                result.TableCols[4].TableRows[i] = new TableCell { Text = $"{recalculatedValues.ToString(defaultFormat)}", IsChanged = varY.Modified != 0, IsDefault = varY.Status == InstanceDataStatusTypes.defaultData, IsValid = varY.Status != InstanceDataStatusTypes.invalidModified };
            }

            return result;
        }

        [DtmFunction("Linearisierung Spaltenüberschrift Füllhöhe")]
        [UsedVariables("FbUnitSel")]
        [UsedFunctions("")]
        public string GetLinTableHeightHeader(DtmMethodArgument arg)
        {
            // The FB block's FbUnitSel indexes the unit table of the device type. The header is
            // the dictionary text followed by that unit in square brackets.
            int fbUnitSel = arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo).ValueInt;
            UnitList heightUnitList = new UnitList(arg.Context.TypeData.UnitTableSelection);

            return arg.Dictionary.Text("2003") + " [" + heightUnitList.Unit(fbUnitSel) + "]";
        }
    }
}
