/*
 * Builds the selection lists of key/label entries offered for device parameters and pages: display
 * values, display style, current-output fault behaviour and characteristic, minimum and maximum
 * current, and the device trend page. Most methods parse a ZalvarenSubDeviceId, either from the
 * context's DeviceTypeId or from the SubDeviceType variable. They branch on its measuring type
 * and, where needed, its bus type, then add entries with fixed string keys whose labels come from
 * arg.Dictionary text ids or from literal strings. Several branches also read instance variables
 * such as ApplicationType, DeviceUnit, ApprovalWhg or ApprovalSil, or call LevelValueVisible,
 * TempValueVisible and GetDIFLabelIdPrimaryValue, so the result follows the parameter values at
 * the moment of the call. Every method creates a new list per call and keeps no fields, and
 * entries appear in the order they are added, which is not always key order.
 */
using System;
using System.Collections.Generic;
using ZALVAREN.EddDtmSuite.Runtime;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class PlicsMethods : DtmMethodsBase
    {
        /// <summary>
        /// Erzeugt die Liste für den Anzeigewert auf Seite Display
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        [DtmFunction("Liste für den Anzeigewert auf Seite Display")]
        [UsedVariables("ApplicationType,DeviceUnit")]
        [UsedFunctions("LevelValueVisible,TempValueVisible,UnitConversionTable.IsPressureUnit,GetDIFLabelIdPrimaryValue")]
        public virtual SelectionList DisplayMessgroessen(DtmMethodArgument arg)
        {
            // A fresh list is built on every call, so its entries reflect the variable values at
            // call time; if neither of the nested switches below matches the device, the caller
            // gets this list back empty.
            SelectionList sl = new SelectionList();

            // The device type id from the call context, not the SubDeviceType variable, decides
            // the branches here; bus type and measuring type are read once from this parsed id and
            // reused by both nested switches.
            ZalvarenSubDeviceId type = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.BusTypes bus = type.BusType;
            ZalvarenSubDeviceId.MeasuringTypes mes = type.MeasType;

            // Outer switch on measuring type, inner switch on bus type; GTrendMesswertAuswahl
            // nests the same two switches the other way round, so changing the entries for one
            // device kind usually means editing both methods.
            switch (mes)
            {
                // Druck
                case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                // Relative and absolute pressure share one branch, and nothing inside it tells
                // them apart.
                case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                    switch (bus)
                    {
                        // HART
                        case ZalvarenSubDeviceId.BusTypes.hart4L:
                        // The three HART bus variants produce identical entries.
                        case ZalvarenSubDeviceId.BusTypes.hart2L1:
                        case ZalvarenSubDeviceId.BusTypes.hart2L2:

                            // Key 0 is always present for HART pressure and only its label changes
                            // with LevelValueVisible: text 2003 when true, 10144 otherwise, so a
                            // stored selection of key 0 stays valid when that flag flips.
                            if (LevelValueVisible(arg.Variables))
                            {
                                //Füllhöhe
                                sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("2003")));
                            }
                            else
                            {
                                // Druck
                                sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("10144")));
                            }

                            // Stromausgang
                            sl.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("9")));
                            // %Bereich
                            sl.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("11")));
                            // Linearisiert
                            sl.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("10")));

                            // Key 5 is inserted before key 4 when TempValueVisible is true, and
                            // key 4 is added unconditionally afterwards, so a HART pressure list
                            // is either 0, 1, 2, 3, 4 or 0, 1, 2, 3, 5, 4.
                            if (TempValueVisible(arg.Variables))
                            {
                                // Temperatur
                                sl.Items.Add(new SelctionListItem("5", arg.Dictionary.Text("19")));
                            }

                            // Temperatur
                            sl.Items.Add(new SelctionListItem("4", arg.Dictionary.Text("18")));

                            break;
                        // PROFIBUS
                        case ZalvarenSubDeviceId.BusTypes.pb:

                            // Absolutwert
                            sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("47")));
                            // Prozentwert
                            sl.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("46")));
                            // Linearisiert
                            sl.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("48")));
                            // Luftdruck
                            sl.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("3741")));

                            // PROFIBUS pressure always has keys 0, 1, 2 and 6, with key 0 labelled
                            // by text 47 and key 1 by text 46; key 5 is appended only when
                            // TempValueVisible is true, and keys 3 and 4 never appear here.
                            if (TempValueVisible(arg.Variables))
                            {
                                // Temperatur
                                sl.Items.Add(new SelctionListItem("5", arg.Dictionary.Text("19")));
                            }

                            break;

                        // FOUNDATION Fieldbus
                        case ZalvarenSubDeviceId.BusTypes.ff:

                            // Absolutwert
                            sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("47")));
                            // Prozentwert
                            sl.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("46")));
                            // Linearisiert (Volumenstrom, Masse)
                            sl.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("48")));
                            // iMagBay
                            sl.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("120")));
                            // Temperatur aktuell
                            sl.Items.Add(new SelctionListItem("8", arg.Dictionary.Text("121")));
                            // Temperatur max
                            sl.Items.Add(new SelctionListItem("9", arg.Dictionary.Text("122")));

                            // FOUNDATION Fieldbus pressure gets six fixed entries, keys 0, 1, 2,
                            // 6, 8, 9, without consulting any variable.
                            break;
                        // Any other bus type leaves the list empty for pressure devices.
                        default:
                            break;
                    }
                    break;
                // Differenzdruck
                case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                    switch (bus)
                    {
                        // HART
                        case ZalvarenSubDeviceId.BusTypes.hart4L:
                        case ZalvarenSubDeviceId.BusTypes.hart2L1:
                        // In this branch ApplicationType is fetched three times and each check
                        // compares ValueInt with a literal: 2 for the extra entries, 0 for the
                        // unit-based label choice. Example with ApplicationType 2: keys come out
                        // as 1 (literal label DP%), 2, 3, 4, 0 with text 10139, 5, 16.
                        case ZalvarenSubDeviceId.BusTypes.hart2L2:
                            // NUR MIT DIFDRCU
                            if (arg.Variables.GetVariable("ApplicationType").ValueInt == 2)
                            {
                                // Niveau %
                                sl.Items.Add(new SelctionListItem("1", "DP%"));
                                // Füllvolumen
                                sl.Items.Add(new SelctionListItem("2", arg.Dictionary.Text(GetDIFLabelIdPrimaryValue(arg))));
                            }
                            else
                            {
                                // Stromausgang
                                sl.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("9")));
                                // %Bereich
                                sl.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("11")));
                            }

                            // Linearisiert
                            sl.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("10")));
                            // Temperatur
                            sl.Items.Add(new SelctionListItem("4", arg.Dictionary.Text("18")));

                            // Absoluter Druck / Differenzdruck
                            if (arg.Variables.GetVariable("ApplicationType").ValueInt == 0)
                            {
                                // Only reached when ApplicationType is 0: IsPressureUnit on the
                                // DeviceUnit integer picks text 10139 when true and 78 when false;
                                // every other ApplicationType falls to the else branch and also
                                // gets 10139.
                                if (UnitConversionTable.IsPressureUnit(arg.Variables.GetVariable("DeviceUnit").ValueInt))
                                {
                                    // Absoluter Druck
                                    sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("10139")));
                                }
                                else
                                {
                                    // Differenzdruck
                                    sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("78")));
                                }
                            }
                            else
                            {
                                // Differenzdruck bei Niveau-APP
                                sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("10139")));
                            }



                            // Drucksensortemperatur
                            sl.Items.Add(new SelctionListItem("5", arg.Dictionary.Text("19")));

                            // NUR MIT DIFDRCU
                            if (arg.Variables.GetVariable("ApplicationType").ValueInt == 2)
                            {
                                // Bodensensordruck
                                sl.Items.Add(new SelctionListItem("16", arg.Dictionary.Text("57")));
                            }

                            // A HART differential list therefore has seven entries when
                            // ApplicationType is 2 and six otherwise, and key 0 sits after keys 1
                            // to 4 rather than first.
                            break;
                        // PROFIBUS
                        case ZalvarenSubDeviceId.BusTypes.pb:
                            // statischer Druck
                            sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("staff1_sId_129")));
                            // niedrigerer/zweiter Seitendruck
                            sl.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("staff1_sId_130")));
                            // Füllvolumen
                            sl.Items.Add(new SelctionListItem("2", arg.Dictionary.Text(GetDIFLabelIdPrimaryValue(arg))));

                            // Luftdruck
                            sl.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("3741")));
                            // Drucksensortemperatur
                            sl.Items.Add(new SelctionListItem("5", arg.Dictionary.Text("19")));
                            // Bodensensordruck
                            // NUR MIT DIFDRCU
                            if (arg.Variables.GetVariable("ApplicationType").ValueInt == 2)
                            {
                                // Bodensensordruck
                                sl.Items.Add(new SelctionListItem("16", arg.Dictionary.Text("57")));
                            }
                            // PROFIBUS differential pressure always has keys 0, 1, 2, 6, 5 and
                            // adds key 16 only for ApplicationType 2; the key 2 label is whatever
                            // id GetDIFLabelIdPrimaryValue returns, resolved through
                            // arg.Dictionary.Text.
                            break;
                        // FOUNDATION Fieldbus
                        case ZalvarenSubDeviceId.BusTypes.ff:
                            // statischer Druck
                            sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("staff1_sId_129")));
                            // niedrigerer/zweiter Seitendruck
                            sl.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("staff1_sId_130")));
                            // Füllvolumen
                            sl.Items.Add(new SelctionListItem("2", arg.Dictionary.Text(GetDIFLabelIdPrimaryValue(arg))));

                            // iMagBay
                            sl.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("120")));
                            // Temperatur aktuell
                            sl.Items.Add(new SelctionListItem("8", arg.Dictionary.Text("121")));
                            // Temperatur max
                            sl.Items.Add(new SelctionListItem("9", arg.Dictionary.Text("122")));
                            // Bodensensordruck
                            // NUR MIT DIFDRCU
                            if (arg.Variables.GetVariable("ApplicationType").ValueInt == 2)
                            {
                                // Bodensensordruck
                                sl.Items.Add(new SelctionListItem("16", arg.Dictionary.Text("57")));
                            }
                            // FOUNDATION Fieldbus differential pressure has keys 0, 1, 2, 6, 8, 9
                            // plus key 16 for ApplicationType 2; unlike PROFIBUS it has no key 5.
                            break;
                        // Other bus types leave the differential pressure list empty.
                        default:
                            break;
                    }
                    break;
                // Kapazität
                case ZalvarenSubDeviceId.MeasuringTypes.cap:
                    switch (bus)
                    {
                        // HART
                        case ZalvarenSubDeviceId.BusTypes.hart4L:
                        case ZalvarenSubDeviceId.BusTypes.hart2L1:
                        // HART capacitance has five fixed entries and consults no variables; its
                        // key 0 label uses text 176 instead of a level or pressure text.
                        case ZalvarenSubDeviceId.BusTypes.hart2L2:
                            //Messfrequenz
                            sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("176")));
                            // Stromausgang
                            sl.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("9")));
                            // %Bereich
                            sl.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("11")));
                            // Linearisiert
                            sl.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("10")));
                            // Temperatur
                            sl.Items.Add(new SelctionListItem("4", arg.Dictionary.Text("18")));

                            break;
                        // PROFIBUS
                        case ZalvarenSubDeviceId.BusTypes.pb:
                            // Absolutwert
                            sl.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("47")));
                            // Prozentwert
                            sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("46")));
                            // Linearisiert
                            sl.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("48")));
                            // Luftdruck
                            sl.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("3741")));
                            // Here key 1 is added before key 0, with key 1 labelled by text 47 and
                            // key 0 by text 46; the FOUNDATION Fieldbus branch below pairs key 0
                            // with 46 and key 1 with 47 in ascending order.
                            break;

                        // FOUNDATION Fieldbus
                        case ZalvarenSubDeviceId.BusTypes.ff:
                            // Absolutwert
                            sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("46")));
                            // Prozentwert
                            sl.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("47")));
                            // Linearisiert (Volumenstrom, Masse)
                            sl.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("48")));
                            // iMagBay
                            sl.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("120")));
                            // Temperatur aktuell
                            sl.Items.Add(new SelctionListItem("8", arg.Dictionary.Text("121")));

                            // FOUNDATION Fieldbus capacitance ends at key 8, with keys 0, 1, 2, 6,
                            // 8 and no key 9.
                            break;
                        // Other bus types leave the capacitance list empty.
                        default:
                            break;
                    }
                    break;
                // Radar
                case ZalvarenSubDeviceId.MeasuringTypes.puls:
                // Pulse, sonic and flex share this branch; mes is tested again inside to handle
                // flex with DeviceTypeNo "67" and, on FOUNDATION Fieldbus, sonic devices
                // separately.
                case ZalvarenSubDeviceId.MeasuringTypes.son:
                case ZalvarenSubDeviceId.MeasuringTypes.flex:
                    switch (bus)
                    {
                        // HART
                        case ZalvarenSubDeviceId.BusTypes.hart4L:
                        case ZalvarenSubDeviceId.BusTypes.hart2L1:
                        case ZalvarenSubDeviceId.BusTypes.hart2L2:
                            // Only a flex device whose DeviceTypeNo string equals "67" takes the
                            // first branch, adding key 7 before key 0 with texts 131 and 130;
                            // every other pulse, sonic or flex HART device gets key 0 with text 8,
                            // then key 7 with text 2003.
                            if (mes == ZalvarenSubDeviceId.MeasuringTypes.flex && type.DeviceTypeNo == "67")
                            {
                                // Nivellinearisiert
                                sl.Items.Add(new SelctionListItem("7", arg.Dictionary.Text("131")));
                                // Füllhöhe
                                sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("130")));
                            }
                            else
                            {
                                // Füllhöhe
                                sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("8")));
                                // Nivellinearisiert
                                sl.Items.Add(new SelctionListItem("7", arg.Dictionary.Text("2003")));
                            }

                            // Stromausgang
                            sl.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("9")));
                            // %Bereich
                            sl.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("11")));
                            // Linearisiert
                            sl.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("10")));
                            // Temperatur
                            sl.Items.Add(new SelctionListItem("4", arg.Dictionary.Text("18")));

                            // Every HART list of this group ends with keys 1, 2, 3, 4, giving six
                            // entries whichever head was chosen.
                            break;
                        // PROFIBUS
                        case ZalvarenSubDeviceId.BusTypes.pb:
                            // The PROFIBUS and FOUNDATION Fieldbus branches repeat the same flex
                            // and "67" test, but outside it they add key 7 first and then key 0
                            // with text 46, the reverse of the HART order.
                            if (mes == ZalvarenSubDeviceId.MeasuringTypes.flex && type.DeviceTypeNo == "67")
                            {
                                // Nivellinearisiert
                                sl.Items.Add(new SelctionListItem("7", arg.Dictionary.Text("131")));
                                // Füllhöhe
                                sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("130")));
                            }
                            else
                            {
                                // Nivellinearisiert
                                sl.Items.Add(new SelctionListItem("7", arg.Dictionary.Text("2003")));
                                // Absolutwert
                                sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("46")));
                            }

                            // Prozentwert
                            sl.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("47")));
                            // Linearisiert
                            sl.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("48")));
                            // Luftdruck
                            sl.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("3741")));
                            // PROFIBUS lists of this group end with keys 1, 2 and 6, five entries
                            // in total.
                            break;
                        // FOUNDATION Fieldbus
                        case ZalvarenSubDeviceId.BusTypes.ff:
                            if (mes == ZalvarenSubDeviceId.MeasuringTypes.flex && type.DeviceTypeNo == "67")
                            {
                                // Nivellinearisiert
                                sl.Items.Add(new SelctionListItem("7", arg.Dictionary.Text("131")));
                                // Füllhöhe
                                sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("130")));
                            }
                            else
                            {
                                // Nivellinearisiert
                                sl.Items.Add(new SelctionListItem("7", arg.Dictionary.Text("2003")));
                                // Absolutwert
                                sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("46")));
                            }

                            // Prozentwert
                            sl.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("47")));
                            // Linearisiert
                            sl.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("48")));
                            // iMagBay
                            sl.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("120")));
                            // Abstand
                            sl.Items.Add(new SelctionListItem("8", arg.Dictionary.Text("121")));

                            // Only sonic devices get key 9 on FOUNDATION Fieldbus; pulse and flex
                            // stop at key 8, so they have six entries against seven for sonic.
                            if (mes == ZalvarenSubDeviceId.MeasuringTypes.son)
                            {
                                // Elektroniktemperatur
                                sl.Items.Add(new SelctionListItem("9", arg.Dictionary.Text("122")));
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                // Measuring types without a case here return the empty list.
                default:
                    break;
            }
            return sl;
        }

        /// <summary>
        /// Erzeugt die Liste für den Anzeigewert auf Seite Ansicht
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("TempValueVisible")]
        public virtual SelectionList DisplayDarstellung(DtmMethodArgument arg)
        {
            // Keys 10001 and 10002 are always present, so this list is never empty; the optional
            // key 10003 uses the same text id in both cases that add it.
            SelectionList sl = new SelectionList();

            // Liste
            sl.Items.Add(new SelctionListItem("10001", arg.Dictionary.Text("4609")));
            // Balken
            sl.Items.Add(new SelctionListItem("10002", arg.Dictionary.Text("4610")));

            // Unlike DisplayMessgroessen, only the measuring type matters here and the bus type is
            // not read.
            ZalvarenSubDeviceId type = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.MeasuringTypes mes = type.MeasType;
            switch (mes)
            {
                // Differenzdruck
                case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                    // All three pressure types add key 10003 only when TempValueVisible is true.
                    if (TempValueVisible(arg.Variables))
                    {
                        // Temperaturkurve
                        sl.Items.Add(new SelctionListItem("10003", arg.Dictionary.Text("4611")));
                    }
                    break;
                // Radar
                case ZalvarenSubDeviceId.MeasuringTypes.flex:
                    // Among the remaining types only flex with DeviceTypeNo "67" gets key 10003,
                    // with no variable check; pulse, sonic, capacitance and unlisted types stay at
                    // two entries.
                    if (type.DeviceTypeNo == "67")
                    {
                        // Temperaturkurve
                        sl.Items.Add(new SelctionListItem("10003", arg.Dictionary.Text("4611")));
                    }
                    break;
                default:
                    break;
            }
            return sl;
        }

        /// <summary>
        /// Erzeugt die Liste für das Störverhalten beim Stromausgang
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        [DtmFunction("")]
        [UsedVariables("ApprovalWhg,ApprovalSil,FirmwareVersion")]
        [UsedFunctions("")]
        public virtual SelectionList StromausgangStoerverhalten(DtmMethodArgument arg)
        {
            // Both approval flags compare ValueStr with the string "1", and any other value counts
            // as not set.
            bool hideLow = arg.Variables.GetVariable("ApprovalWhg").ValueStr == "1";
            bool hideLowExt = arg.Variables.GetVariable("ApprovalSil").ValueStr == "1";

            // Outcomes: ApprovalWhg and ApprovalSil both "1" gives {1}; only ApprovalWhg gives {1,
            // 5}; only ApprovalSil gives {1}, plus 6 under the conditions below; neither gives {1,
            // 2, 5, 6}. Key 1 is in every result.
            SelectionList sl = new SelectionList();

            if (hideLow)
            {
                // Labels in this method are literal current values rather than dictionary texts,
                // except key 2 in the last branch.
                sl.Items.Add(new SelctionListItem("1", "22 mA"));

                // Minimumstrom (min. 3,8 mA) (VR-1627)
                if (!hideLowExt)
                {
                    sl.Items.Add(new SelctionListItem("5", "20.5 mA"));
                }
            }
            else
            {
                if (hideLowExt)
                {
                    sl.Items.Add(new SelctionListItem("1", "22 mA"));

                    // The device type is parsed from the context only in this branch, since no
                    // other approval combination depends on it.
                    ZalvarenSubDeviceId type = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);

                    // Kapazität immer
                    if (type.MeasType == ZalvarenSubDeviceId.MeasuringTypes.cap)
                    {
                        // Capacitance devices always get key 6 here, without the firmware version
                        // being read.
                        sl.Items.Add(new SelctionListItem("6", "< 3.6 mA"));
                    }
                    else
                    {
                        // For every other type the FirmwareVersion string is parsed into
                        // DeviceVersionInfo and its Composite is compared numerically with
                        // 3025000; only a Composite of at least that value adds key 6, otherwise
                        // the list keeps just key 1.
                        DeviceVersionInfo version = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueStr);
                        if (version.Composite >= 3025000)
                        {
                            sl.Items.Add(new SelctionListItem("6", "< 3.6 mA"));
                        }

                    }

                }
                else
                {
                    // With neither approval set, all four options are offered in key order 1, 2,
                    // 5, 6.
                    sl.Items.Add(new SelctionListItem("1", "22 mA"));
                    sl.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("3572")));
                    sl.Items.Add(new SelctionListItem("5", "20.5 mA"));
                    sl.Items.Add(new SelctionListItem("6", "< 3.6 mA"));
                }
            }
            return sl;
        }

        /// <summary>
        /// Erzeugt die Liste für die Stromausgangs-Kennlinie
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        [DtmFunction("")]
        [UsedVariables("ApprovalWhg,SubDeviceType,ApplicationType,LinearisationTypeSel")]
        [UsedFunctions("")]
        public virtual SelectionList StromausgangKennlinie(DtmMethodArgument arg)
        {
            // hideExt affects only the branch for non-differential devices; the differential
            // branch below never reads it.
            bool hideExt = arg.Variables.GetVariable("ApprovalWhg").ValueStr == "1";

            SelectionList sl = new SelectionList();

            // The type comes from the SubDeviceType variable, not from the call context as in the
            // display lists.
            ZalvarenSubDeviceId subDeviceType = new ZalvarenSubDeviceId(arg.Variables.GetVariable("SubDeviceType").ValueStr);
            if (subDeviceType.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barDif)
            {
                // DIFDRCU
                if (arg.Variables.GetVariable("ApplicationType").ValueInt == 2)
                {
                    // LinearisationTypeSel is read as an integer: 9 or 10 adds four entries, 0, 3
                    // or 128 adds two, and any other value leaves the list empty, so a
                    // differential device with ApplicationType 2 can end up with no options.
                    switch (arg.Variables.GetVariable("LinearisationTypeSel").ValueInt)
                    {
                        case 9:
                        case 10:
                            // NUR MIT DIFDRCU
                            // Costum Tank
                            // 2-Punkt Linearisiert
                            sl.Items.Add(new SelctionListItem("33", arg.Dictionary.Text("7059")));
                            sl.Items.Add(new SelctionListItem("35", arg.Dictionary.Text("3570")));
                            // Keys 40 and 39 follow 33 and 35 in that order and take staff text
                            // ids instead of numeric ones.
                            sl.Items.Add(new SelctionListItem("40", arg.Dictionary.Text("staff1_sId_67")));
                            sl.Items.Add(new SelctionListItem("39", arg.Dictionary.Text("staff1_sId_66")));
                            break;
                        // Cases 0 and 3 hold only comments, so they share the two entries of case
                        // 128; C# accepts this only because no statement sits between the labels.
                        case 0:
                            // Default Tank
                            // Füllolumen Linearisiert
                        case 3:
                            // Default Half Sphere
                            // Füllolumen Linearisiert
                        case 128:
                            // Custom Resevoir
                            // Füllvolumen Linearisiert
                            // NUR MIT DIFDRCU
                            sl.Items.Add(new SelctionListItem("33", arg.Dictionary.Text("7059")));
                            sl.Items.Add(new SelctionListItem("35", arg.Dictionary.Text("3570")));
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // For any ApplicationType other than 2, the differential list always has keys
                    // 33 and 35, whatever the linearisation selection.
                    sl.Items.Add(new SelctionListItem("33", arg.Dictionary.Text("7059")));
                    sl.Items.Add(new SelctionListItem("35", arg.Dictionary.Text("3570")));
                }
            }
            else
            {
                //  Linearisiert
                sl.Items.Add(new SelctionListItem("33", arg.Dictionary.Text("7059")));
                // Key 33 is the only entry guaranteed for non-differential devices; key 35 is
                // dropped when ApprovalWhg is "1".
                if (!hideExt)
                {
                    // Benutzerdefiniert
                    sl.Items.Add(new SelctionListItem("35", arg.Dictionary.Text("3570")));
                }
            }

            return sl;
        }

        /// <summary>
        /// Erzeugt die Liste für den Minimumstrom
        /// </summary>
        /// <returns></returns>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList StromausgangMinstrom()
        {
            // Takes no argument, reads no variables and returns two fixed entries with literal
            // labels; its keys 1 and 2 do not overlap with keys 3 and 4 of the maximum list below.
            return new SelectionList()
            {
                Items = {
                    new SelctionListItem("1", "3.8 mA"),
                    new SelctionListItem("2", "4 mA"),
                }
            };
        }

        /// <summary>
        /// Erzeugt die Liste für den Maximumstrom
        /// </summary>
        /// <returns></returns>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList StromausgangMaxstrom()
        {
            // A fixed two-entry list like the minimum list, with keys continuing at 3 and 4.
            return new SelectionList()
            {
                Items = {
                    new SelctionListItem("3", "20 mA"),
                    new SelctionListItem("4", "20.5 mA"),
                }
            };
        }

        /// <summary>
        /// Erzeugt die Liste für die Seite Gerätetrend
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        [DtmFunction("Messwertliste für die Seite Gerätetrend")]
        [UsedVariables("ApplicationType,DeviceUnit,PaSecondaryValue2Unit,FfSecondaryValue2Unit")]
        [UsedFunctions("LevelValueVisible,GetDIFLabelIdPrimaryValue")]
        public SelectionList GTrendMesswertAuswahl(DtmMethodArgument arg)
        {
            // A new list per call; an unknown bus type returns it empty, but on PROFIBUS and
            // FOUNDATION Fieldbus every measuring type gets entries because their inner default
            // branches add items.
            SelectionList sl = new SelectionList();

            // The type again comes from the context's DeviceTypeId, but here the bus switch is
            // outer, the reverse of DisplayMessgroessen.
            ZalvarenSubDeviceId type = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.BusTypes bus = type.BusType;
            ZalvarenSubDeviceId.MeasuringTypes mes = type.MeasType;

            switch (bus)
            {
                // HART
                case ZalvarenSubDeviceId.BusTypes.hart4L:
                case ZalvarenSubDeviceId.BusTypes.hart2L1:
                case ZalvarenSubDeviceId.BusTypes.hart2L2:

                    switch (mes)
                    {
                        case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                        case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                            // Items here take a text id plus arg.Dictionary instead of an already
                            // resolved text; the key 0 label follows LevelValueVisible as in the
                            // display list, 2003 or 10144.
                            if (LevelValueVisible(arg.Variables))
                            {
                                //Füllhöhe
                                sl.Items.Add(new SelctionListItem("0", "2003", arg.Dictionary));
                            }
                            else
                            {
                                // Druck
                                sl.Items.Add(new SelctionListItem("0", "10144", arg.Dictionary));
                            }

                            // Stromausgang
                            sl.Items.Add(new SelctionListItem("1", "9", arg.Dictionary));
                            // %Bereich
                            sl.Items.Add(new SelctionListItem("2", "11", arg.Dictionary));
                            // Temperatur
                            sl.Items.Add(new SelctionListItem("4", "18", arg.Dictionary));
                            // Linearisiert ausser BM26A TFA0 (Magnetfeedback)
                            if (type.DeviceTypeNo != "150")
                            {
                                // Key 3 is skipped only when DeviceTypeNo equals "150" and is
                                // added last, after key 4, so the HART pressure trend list has
                                // four or five entries.
                                sl.Items.Add(new SelctionListItem("3", "10", arg.Dictionary));
                            }
                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                            // The key 0 label for differential HART depends on LevelValueVisible
                            // (2003 or 10139), whereas DisplayMessgroessen chooses it from
                            // ApplicationType and DeviceUnit.
                            if (LevelValueVisible(arg.Variables))
                            {
                                //Füllhöhe
                                sl.Items.Add(new SelctionListItem("0", "2003", arg.Dictionary));
                            }
                            else
                            {
                                // Absoluter Druck
                                sl.Items.Add(new SelctionListItem("0", "10139", arg.Dictionary));
                            }
                            // NUR MIT DIFDRCU
                            if (arg.Variables.GetVariable("ApplicationType").ValueInt == 2)
                            {
                                // Niveau %
                                sl.Items.Add(new SelctionListItem("1", "staff2_sId_124", arg.Dictionary));
                                // Füllvolumen
                                sl.Items.Add(new SelctionListItem("2", GetDIFLabelIdPrimaryValue(arg), arg.Dictionary));
                                // Bodensensordruck
                                sl.Items.Add(new SelctionListItem("17", "57", arg.Dictionary));
                            }
                            else
                            {
                                // Stromausgang
                                sl.Items.Add(new SelctionListItem("1", "9", arg.Dictionary));
                                // %Bereich
                                sl.Items.Add(new SelctionListItem("2", "11", arg.Dictionary));

                            }
                            // Temperatur
                            sl.Items.Add(new SelctionListItem("4", "18", arg.Dictionary));

                            // Linearisiert
                            sl.Items.Add(new SelctionListItem("3", "10", arg.Dictionary));
                            // With ApplicationType 2 the order is 0, 1, 2, 17, 4, 3, otherwise 0,
                            // 1, 2, 4, 3; the bottom sensor entry uses key 17 here while
                            // DisplayMessgroessen uses key 16.
                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.cap:
                            // The DeviceUnit parse runs only when LevelValueVisible is false, and
                            // int.Parse throws on a ValueStr that is not an integer string; only
                            // DeviceUnit 153 switches the key 0 label to text 176, and both other
                            // paths use 2003.
                            if (LevelValueVisible(arg.Variables))
                            {
                                //Füllhöhe
                                sl.Items.Add(new SelctionListItem("0", "2003", arg.Dictionary));
                            }
                            else if (int.Parse(arg.Variables.GetVariable("DeviceUnit").ValueStr) == 153)
                            {
                                // %
                                sl.Items.Add(new SelctionListItem("0", "176", arg.Dictionary));
                            }
                            else
                            {
                                //Füllhöhe
                                sl.Items.Add(new SelctionListItem("0", "2003", arg.Dictionary));
                            }

                            // Stromausgang
                            sl.Items.Add(new SelctionListItem("1", "9", arg.Dictionary));
                            // %Bereich
                            sl.Items.Add(new SelctionListItem("2", "11", arg.Dictionary));
                            // Temperatur
                            sl.Items.Add(new SelctionListItem("4", "18", arg.Dictionary));
                            // Linearisiert
                            sl.Items.Add(new SelctionListItem("3", "10", arg.Dictionary));

                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.puls:
                        case ZalvarenSubDeviceId.MeasuringTypes.son:
                        case ZalvarenSubDeviceId.MeasuringTypes.flex:
                            // Flex with DeviceTypeNo "67" gets four leading entries, keys 7, 0,
                            // 14, 13, so its HART trend list has eight entries; every other pulse,
                            // sonic or flex device gets keys 0 and 7 and six entries.
                            if (mes == ZalvarenSubDeviceId.MeasuringTypes.flex && type.DeviceTypeNo == "67")
                            {
                                // Nivellinearisiert
                                sl.Items.Add(new SelctionListItem("7", "131", arg.Dictionary));
                                // Füllhöhe
                                sl.Items.Add(new SelctionListItem("0", "130", arg.Dictionary));
                                // Abstand
                                sl.Items.Add(new SelctionListItem("14", "129", arg.Dictionary));
                                // Füllstand
                                sl.Items.Add(new SelctionListItem("13", "staff1_sId_825", arg.Dictionary));
                            }
                            else
                            {
                                // Füllhöhe
                                sl.Items.Add(new SelctionListItem("0", "8", arg.Dictionary));
                                // Nivellinearisiert
                                sl.Items.Add(new SelctionListItem("7", "2003", arg.Dictionary));
                            }
                            // Stromausgang
                            sl.Items.Add(new SelctionListItem("1", "9", arg.Dictionary));
                            // %Bereich
                            sl.Items.Add(new SelctionListItem("2", "11", arg.Dictionary));
                            // Temperatur
                            sl.Items.Add(new SelctionListItem("4", "18", arg.Dictionary));
                            // Linearisiert
                            sl.Items.Add(new SelctionListItem("3", "10", arg.Dictionary));
                            break;
                        // Unlisted measuring types on HART return an empty list.
                        default:
                            break;
                    }
                    break;
                // PROFIBUS
                case ZalvarenSubDeviceId.BusTypes.pb:

                    switch (mes)
                    {
                        case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                        case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                            // Absolutwert
                            sl.Items.Add(new SelctionListItem("0", "47", arg.Dictionary));
                            // Prozentwert
                            sl.Items.Add(new SelctionListItem("1", "46", arg.Dictionary));
                            // Linarisiert
                            sl.Items.Add(new SelctionListItem("2", "48", arg.Dictionary));
                            // PROFIBUS pressure trend entries are keys 0, 1, 2 with texts 47, 46,
                            // 48, followed by the two entries appended after this switch.
                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                            // statischer Druck
                            sl.Items.Add(new SelctionListItem("0", "staff1_sId_129", arg.Dictionary));
                            // niedrigerer/zweiter Seitendruck
                            sl.Items.Add(new SelctionListItem("1", "staff1_sId_130", arg.Dictionary));
                            // Füllvolumen
                            sl.Items.Add(new SelctionListItem("2", GetDIFLabelIdPrimaryValue(arg), arg.Dictionary));
                            // Key 17 is used for ApplicationType 2, the same key as in the HART
                            // trend list.
                            if (arg.Variables.GetVariable("ApplicationType").ValueInt == 2)
                            {
                                // Bodensensordruck
                                sl.Items.Add(new SelctionListItem("17", "57", arg.Dictionary));
                            }
                            break;
                        // PaSecondaryValue2Unit is parsed with int.Parse and compared with 153;
                        // the result selects key 0 or key 7 for the same text 46, so the label is
                        // identical and only the stored key differs.
                        case ZalvarenSubDeviceId.MeasuringTypes.cap:
                            // Absolutwert bei bar; sonst Prozentwert
                            if (int.Parse(arg.Variables.GetVariable("PaSecondaryValue2Unit").ValueStr) == 153)
                            {
                                // Prozentwert
                                sl.Items.Add(new SelctionListItem("0", "46", arg.Dictionary));
                            }
                            else
                            {
                                sl.Items.Add(new SelctionListItem("7", "46", arg.Dictionary));
                            }

                            // Prozentwert
                            sl.Items.Add(new SelctionListItem("1", "47", arg.Dictionary));
                            // Linarisiert
                            sl.Items.Add(new SelctionListItem("2", "48", arg.Dictionary));

                            break;
                        // This default serves pulse, sonic, flex and any other measuring type, so
                        // no PROFIBUS device leaves this switch without entries; only flex with
                        // "67" gets the four-entry head.
                        default:
                            if (mes == ZalvarenSubDeviceId.MeasuringTypes.flex && type.DeviceTypeNo == "67")
                            {
                                // Nivellinearisiert
                                sl.Items.Add(new SelctionListItem("7", "131", arg.Dictionary));
                                // Füllhöhe
                                sl.Items.Add(new SelctionListItem("0", "130", arg.Dictionary));
                                // Abstand
                                sl.Items.Add(new SelctionListItem("14", "129", arg.Dictionary));
                                // Füllstand
                                sl.Items.Add(new SelctionListItem("13", "staff1_sId_825", arg.Dictionary));
                            }
                            else
                            {
                                // Nivellinearisiert
                                sl.Items.Add(new SelctionListItem("7", "2003", arg.Dictionary));
                                // Absolutwert
                                sl.Items.Add(new SelctionListItem("0", "46", arg.Dictionary));
                            }

                            // Prozentwert
                            sl.Items.Add(new SelctionListItem("1", "47", arg.Dictionary));
                            // Linearisiert
                            sl.Items.Add(new SelctionListItem("2", "48", arg.Dictionary));
                            break;
                    }

                    // Geraetetemperatur
                    sl.Items.Add(new SelctionListItem("12", "3741", arg.Dictionary));
                    // Sensortemperatur
                    sl.Items.Add(new SelctionListItem("11", "3800", arg.Dictionary));
                    // Keys 12 and 11 are appended after the inner switch for every PROFIBUS
                    // measuring type, so they always close the list.
                    break;
                // FOUNDATION Fieldbus
                case ZalvarenSubDeviceId.BusTypes.ff:
                    // The inner switch for FOUNDATION Fieldbus repeats the PROFIBUS one; only the
                    // unit variable for capacitance and the entries appended afterwards differ.
                    switch (mes)
                    {
                        case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                        case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                            // Absolutwert
                            sl.Items.Add(new SelctionListItem("0", "47", arg.Dictionary));
                            // Prozentwert
                            sl.Items.Add(new SelctionListItem("1", "46", arg.Dictionary));
                            // Linarisiert
                            sl.Items.Add(new SelctionListItem("2", "48", arg.Dictionary));
                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                            // statischer Druck
                            sl.Items.Add(new SelctionListItem("0", "staff1_sId_129", arg.Dictionary));
                            // niedrigerer/zweiter Seitendruck
                            sl.Items.Add(new SelctionListItem("1", "staff1_sId_130", arg.Dictionary));
                            // Füllvolumen
                            sl.Items.Add(new SelctionListItem("2", GetDIFLabelIdPrimaryValue(arg), arg.Dictionary));
                            if (arg.Variables.GetVariable("ApplicationType").ValueInt == 2)
                            {
                                // Bodensensordruck
                                sl.Items.Add(new SelctionListItem("17", "57", arg.Dictionary));
                            }
                            break;
                        // The same key 0 or key 7 choice as on PROFIBUS, here driven by
                        // FfSecondaryValue2Unit.
                        case ZalvarenSubDeviceId.MeasuringTypes.cap:
                            // Absolutwert bei bar; sonst Prozentwert
                            if (int.Parse(arg.Variables.GetVariable("FfSecondaryValue2Unit").ValueStr) == 153)
                            {
                                // Prozentwert
                                sl.Items.Add(new SelctionListItem("0", "46", arg.Dictionary));
                            }
                            else
                            {
                                sl.Items.Add(new SelctionListItem("7", "46", arg.Dictionary));
                            }

                            // Prozentwert
                            sl.Items.Add(new SelctionListItem("1", "47", arg.Dictionary));
                            // Linarisiert
                            sl.Items.Add(new SelctionListItem("2", "48", arg.Dictionary));

                            break;
                        default:
                            // The same flex and "67" head as on the other buses; all remaining
                            // types take the key 7 then key 0 order.
                            if (mes == ZalvarenSubDeviceId.MeasuringTypes.flex && type.DeviceTypeNo == "67")
                            {
                                // Nivellinearisiert
                                sl.Items.Add(new SelctionListItem("7", "131", arg.Dictionary));
                                // Füllhöhe
                                sl.Items.Add(new SelctionListItem("0", "130", arg.Dictionary));
                                // Abstand
                                sl.Items.Add(new SelctionListItem("14", "129", arg.Dictionary));
                                // Füllstand
                                sl.Items.Add(new SelctionListItem("13", "staff1_sId_825", arg.Dictionary));
                            }
                            else
                            {
                                // Nivellinearisiert
                                sl.Items.Add(new SelctionListItem("7", "2003", arg.Dictionary));
                                // Absolutwert
                                sl.Items.Add(new SelctionListItem("0", "46", arg.Dictionary));
                            }

                            // Prozentwert
                            sl.Items.Add(new SelctionListItem("1", "47", arg.Dictionary));
                            // Linearisiert
                            sl.Items.Add(new SelctionListItem("2", "48", arg.Dictionary));
                            break;
                    }

                    // iMagBay
                    sl.Items.Add(new SelctionListItem("6", "120", arg.Dictionary));
                    // Temperatur aktuell
                    sl.Items.Add(new SelctionListItem("8", "121", arg.Dictionary));
                    // Temperatur MAX
                    if (mes == ZalvarenSubDeviceId.MeasuringTypes.son || mes == ZalvarenSubDeviceId.MeasuringTypes.barRel || mes == ZalvarenSubDeviceId.MeasuringTypes.barAbs || mes == ZalvarenSubDeviceId.MeasuringTypes.barDif)
                    {
                        // Keys 6 and 8 are appended for every FOUNDATION Fieldbus type, key 9 only
                        // for sonic and the three pressure types. Example: an FOUNDATION Fieldbus
                        // sonic device gets 7, 0, 1, 2, 6, 8, 9, while a pulse device stops at 8.
                        sl.Items.Add(new SelctionListItem("9", "122", arg.Dictionary));
                    }

                    break;
                // Buses other than HART, PROFIBUS and FOUNDATION Fieldbus yield an empty list.
                default:
                    break;
            }
            return sl;
        }

        /// <summary>
        /// Erzeugt die Liste für Seite Gerätetrend mit absoluten Messwerten
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList GTrendAufzeichnungsmodus(DtmMethodArgument arg)
        {
            // Three fixed entries with keys 0 to 2 and labels looked up by text id; no device data
            // is read.
            return new SelectionList()
            {
                Items = {
                    new SelctionListItem("0", arg.Dictionary.Text("e9")),
                    new SelctionListItem("1", arg.Dictionary.Text("e10")),
                    new SelctionListItem("2", arg.Dictionary.Text("sId_2")),
                }
            };
        }

        /// <summary>
        /// Erzeugt die Liste der Zeitraster auf der Seite Gerätetrend
        /// </summary>
        /// <param name="deviceData"></param>
        /// <returns></returns>
        [DtmFunction("")]
        [UsedVariables("SubDeviceType")]
        [UsedFunctions("")]
        public SelectionList GTrendZeitrasterAuswahl(InstanceVariables deviceData)
        {
            // Takes the instance variables directly instead of a DtmMethodArgument and parses the
            // SubDeviceType string; only the measuring type is used.
            ZalvarenSubDeviceId type = new ZalvarenSubDeviceId(deviceData.GetVariable("SubDeviceType").ValueStr);
            ZalvarenSubDeviceId.MeasuringTypes mes = type.MeasType;

            SelectionList sl = new SelectionList();
            // Only the first entry depends on the type: absolute, relative and differential
            // pressure get key 1 labelled 1s, while capacitance and every other type get key 3
            // labelled 3s.
            switch (mes)
            {
                case ZalvarenSubDeviceId.MeasuringTypes.cap:
                    sl.Items.Add(new SelctionListItem("3", "3s"));
                    break;
                case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                    sl.Items.Add(new SelctionListItem("1", "1s"));
                    break;
                case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                    sl.Items.Add(new SelctionListItem("1", "1s"));
                    break;
                default:
                    sl.Items.Add(new SelctionListItem("3", "3s"));
                    break;
            }
            // Each key is the interval in seconds and its label the same interval in readable
            // units, e.g. 60 is 1min, 3600 is 1h, 43200 is 12h; entries are added in ascending
            // order, so every result has nine entries starting at 1 or 3 seconds.
            sl.Items.Add(new SelctionListItem("10", "10s"));
            sl.Items.Add(new SelctionListItem("30", "30s"));
            sl.Items.Add(new SelctionListItem("60", "1min"));
            sl.Items.Add(new SelctionListItem("180", "3min"));
            sl.Items.Add(new SelctionListItem("600", "10min"));
            sl.Items.Add(new SelctionListItem("3600", "1h"));
            sl.Items.Add(new SelctionListItem("21600", "6h"));
            sl.Items.Add(new SelctionListItem("43200", "12h"));
            return sl;
        }

        /// <summary>
        /// Erzeugt die Liste für die Start/Stop-Bedingung auf der Seite Gerätetrend
        /// </summary>
        /// <returns></returns>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList GTrendStartStoppBedingung()
        {
            // Two fixed comparison entries, key 0 for greater-than and key 1 for less-than.
            return new SelectionList()
            {
                Items = {
                    new SelctionListItem("0", ">"),
                    new SelctionListItem("1", "<"),
                }
            };
        }


        /// <summary>
        /// Erzeugt die Liste für die Aktion bei Auftreten eines Störsignals
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        [DtmFunction("")]
        [UsedVariables("SubDeviceType")]
        [UsedFunctions("")]
        public virtual SelectionList StoersignalAktion(DtmMethodArgument arg)
        {
            SelectionList sl = new SelectionList();

            // The type comes from the SubDeviceType variable, and only its measuring type is used.
            ZalvarenSubDeviceId type = new ZalvarenSubDeviceId(arg.Variables.GetVariable("SubDeviceType").ValueStr);
            ZalvarenSubDeviceId.MeasuringTypes mes = type.MeasType;
            // Pulse and sonic devices get four entries in order 0, 1, 2, 3 with texts 2062, 2064,
            // 2071, 2070; flex shares the default label, so flex, capacitance, pressure and
            // unlisted types all get only keys 0 and 3.
            switch (mes)
            {
                case ZalvarenSubDeviceId.MeasuringTypes.puls:
                case ZalvarenSubDeviceId.MeasuringTypes.son:
                    sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("2062")));
                    sl.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("2064")));
                    sl.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("2071")));
                    sl.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("2070")));
                    break;
                // Radar
                case ZalvarenSubDeviceId.MeasuringTypes.flex:
                default:
                    sl.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("2062")));
                    sl.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("2070")));
                    break;
            }
            return sl;
        }

    }
}
