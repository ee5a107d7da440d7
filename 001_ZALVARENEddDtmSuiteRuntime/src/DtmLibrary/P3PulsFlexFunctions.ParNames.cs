/*
 * Builds the device-specific answers for a family of devices whose sub-device id, made from
 * arg.Context.DeviceTypeId, splits into a measuring type (flex or puls) and a bus type (three HART
 * variants, pb, ff, modbus). Most methods create a fresh ZalvarenSubDeviceId, branch on it and
 * either fill a SelectionList of key/text items, with texts from arg.Dictionary, or return the
 * name or number of a device parameter that callers then look up in arg.Variables. Only a few
 * methods touch variables: reading firmware version, scaling limits, channel preselection and
 * units, and one writing flume details back. The class keeps no fields, so everything travels
 * through the arg passed in. One ordering link exists: FlowOpenChannelTypeList switches on the
 * preselection variable whose keys 1 to 5 are the ones FlowOpenChannelTypePreselectionList offers.
 */
using System;
using System.Collections.Generic;
using ZALVAREN.EddDtmSuite.Runtime.Tank;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class P3PulsFlexFunctions:P3Functions
    {
        #region P3-Library

        #region DisplayMessgroessen

        /// <summary>
        /// Builds the display-value list first by measuring type, then by bus type, and the item
        /// order follows the Add calls. The key string is what gets stored, and the same key means
        /// different things per branch: "1" is current output 1 for a flex HART device but
        /// Linearisation for a puls HART device. A measuring type that is neither flex nor puls
        /// yields an empty list.
        /// </summary>
        [DtmFunction("Liste für den Anzeigewert auf Seite Display")]
        [UsedVariables("FirmwareVersion")]
        [UsedFunctions("IsInterfaceApp,CurrentOutput2Visible")]
        [DDExportableList]
        public override SelectionList DisplayMessgroessen(DtmMethodArgument arg)
        {
            var selectionList = new SelectionList();
            // Both switches below depend only on this sub id, so the list is fixed by the device
            // type plus the few runtime checks inside.
            var subId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            var busType = subId.BusType;
            var measType = subId.MeasType;

            switch(measType)
            {
                case ZalvarenSubDeviceId.MeasuringTypes.flex:
                    // The signal-analysis block is added when a maximal enum list is requested or
                    // the device is an interface application. For example, a flex HART device that
                    // is not an interface application gets only the bus-type items below, starting
                    // with key "1".
                    bool iftLinExists = false;                    
                    if(arg.GenerateMaxEnumList)
                    {
                            iftLinExists = true;
                    }
                    else if(IsInterfaceApp(arg))
                    {
                         iftLinExists = true;
                    }

                    if(iftLinExists)
                    {
                        selectionList.Items.Add(new SelctionListItem("14", arg.Dictionary.Text("anna_sId_120312_175433")));  //Signalanalyse Zählimpulse empfangen
                        selectionList.Items.Add(new SelctionListItem("15", arg.Dictionary.Text("anna_sId_120312_175718")));  //Signalanalyse Echo-Zuordnung
                        selectionList.Items.Add(new SelctionListItem("17", arg.Dictionary.Text("anna_sId_120312_175627")));  //Echoamplitude
                        selectionList.Items.Add(new SelctionListItem("13", arg.Dictionary.Text("anna_sId_120104_163446")));  //Signalanalyse Temperatur
                        // GenerateMaxEnumList does not force this item, so a maximal list built
                        // for a pb or ff flex device leaves out key 16.
                        if(IsHart(arg) || IsModbus(arg)) //Der Wert kann nur angezeigt werden wenn ein HART oder Modbus Gerät angeschlossen ist
                        {
                            selectionList.Items.Add(new SelctionListItem("16", arg.Dictionary.Text("anna_sId_120312_173130")));  //Statistik Grundecho Distanz
                        }
                        selectionList.Items.Add(new SelctionListItem("18", arg.Dictionary.Text("anna_sId_120312_175828")));  //Distanz Rohsignal
                        selectionList.Items.Add(new SelctionListItem("19", arg.Dictionary.Text("anna_sId_120312_175900")));  //Distanz Simulation 
                    }

                    // Bus-type items are appended after any signal-analysis items. A flex device
                    // with a bus type not handled here keeps only those signal-analysis items, or
                    // an empty list.
                    switch(busType)
                    {
                        case ZalvarenSubDeviceId.BusTypes.hart4L:
                        case ZalvarenSubDeviceId.BusTypes.hart2L1:    
                        case ZalvarenSubDeviceId.BusTypes.hart2L2:
                        { 
                            selectionList.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("anna_sId_120313_080055")));  //Stromausgang 1
                            selectionList.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("anna_sId_120313_080132")));  //Prozentausgang 1
                            selectionList.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("anna_sId_120313_080236")));  //Processvalue (Hart)
                            selectionList.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("anna_sId_120105_151012")));  //Durchfluss (Hart)
                            selectionList.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("anna_sId_120313_080202")));  //Digital Output (Hart)
                            selectionList.Items.Add(new SelctionListItem("11", arg.Dictionary.Text("anna_sId_120312_175803")));  //Distanz
                            selectionList.Items.Add(new SelctionListItem("5", arg.Dictionary.Text("marek_sId_205")));  //Totalizer
                            // Interface applications get the signal-analysis block but not key 12.
                            // The max-list flag does not add it back.
                            if(!IsInterfaceApp(arg))
                            {
                                selectionList.Items.Add(new SelctionListItem("12", arg.Dictionary.Text("anna_sId_120105_160052"))); //Hart kap. Kommunikation
                            }
                            selectionList.Items.Add(new SelctionListItem("4", arg.Dictionary.Text("3502")));  //Messwertkurve
                            // In max-list mode key 20 is always present, so the exported
                            // enumeration covers the second current output. Otherwise
                            // CurrentOutput2Visible decides per device.
                            if(arg.GenerateMaxEnumList)
                            {
                                selectionList.Items.Add(new SelctionListItem("20", arg.Dictionary.Text("anna_sId_111021_162327"))); //Stromausgang 2
                            }
                            else
                            {
                                if(CurrentOutput2Visible(arg)) //2. Stromausgang nur anzeigen, wenn er parametrierbar ist.
                                {
                                    selectionList.Items.Add(new SelctionListItem("20", arg.Dictionary.Text("anna_sId_111021_162327"))); //Stromausgang 2
                                }
                            }
                        }
                        break;
                        // pb and ff share one item set. Unlike HART they add key 10 and the three
                        // totalizer keys 7 to 9, and have no keys 3, 4 or 20.
                        case ZalvarenSubDeviceId.BusTypes.pb:
                        case ZalvarenSubDeviceId.BusTypes.ff:
                        {
                            selectionList.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("anna_sId_120105_151012"))); //Durchfluss
                            selectionList.Items.Add(new SelctionListItem("10", arg.Dictionary.Text("anna_sId_130121_144033"))); //Results of Bus-Input Blocks 
                            selectionList.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("anna_sId_130121_144114")));  //Total Flow % full scale
                            selectionList.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("anna_sId_130121_144216")));  //Flow % 4..20mA span
                            selectionList.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("anna_sId_120313_080236")));  //Processvalue (Hart)
                            selectionList.Items.Add(new SelctionListItem("11", arg.Dictionary.Text("anna_sId_120312_175803"))); //Distanz
                            if(!IsInterfaceApp(arg))
                            {
                                selectionList.Items.Add(new SelctionListItem("12", arg.Dictionary.Text("anna_sId_120105_160052"))); //Hart kap. Kommunikation
                            }
                            selectionList.Items.Add(new SelctionListItem("5", arg.Dictionary.Text("marek_sId_205"))); //Totalizer
                            selectionList.Items.Add(new SelctionListItem("7", arg.Dictionary.Text("anna_sId_429"))); //Totalizer 1
                            selectionList.Items.Add(new SelctionListItem("8", arg.Dictionary.Text("anna_sId_430"))); //Totalizer 2
                            selectionList.Items.Add(new SelctionListItem("9", arg.Dictionary.Text("anna_sId_431"))); //Totalizer 3

                        }
                        break;
                        // Modbus gets the HART items without keys 4 and 20, with the same
                        // interface-application rule for key 12.
                        case ZalvarenSubDeviceId.BusTypes.modbus:
                        {
                            selectionList.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("anna_sId_120313_080055"))); //Stromausgang 1
                            selectionList.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("anna_sId_120313_080132"))); //Prozentausgang 1
                            selectionList.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("anna_sId_120313_080236"))); //Processvalue (Hart)
                            selectionList.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("anna_sId_120105_151012"))); //Durchfluss (Hart)
                            selectionList.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("anna_sId_120313_080202"))); //Digital Output (Hart)
                            selectionList.Items.Add(new SelctionListItem("11", arg.Dictionary.Text("anna_sId_120312_175803"))); //Distanz
                            selectionList.Items.Add(new SelctionListItem("5", arg.Dictionary.Text("marek_sId_205"))); //Totalizer
                            if(!IsInterfaceApp(arg))
                            {
                                selectionList.Items.Add(new SelctionListItem("12", arg.Dictionary.Text("anna_sId_120105_160052"))); //Hart kap. Kommunikation
                            }
                        }
                        break;
                    }
                break;
                // Puls devices skip the interface-application and signal-analysis logic entirely.
                // Only the bus type matters here, and the modbus bus type adds nothing.
                case ZalvarenSubDeviceId.MeasuringTypes.puls:
                {
                    switch(busType)
                    {
                        case ZalvarenSubDeviceId.BusTypes.hart4L:
                        case ZalvarenSubDeviceId.BusTypes.hart2L1:    
                        case ZalvarenSubDeviceId.BusTypes.hart2L2:
                        { 
                            selectionList.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("8")));  //Level          
                            selectionList.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("2003"))); //Percent at 4..20mA
                            selectionList.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("9"))); //Linearisation
                            selectionList.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("11"))); //Absolute pressure
                            selectionList.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("10"))); //Volume %
                            selectionList.Items.Add(new SelctionListItem("4", arg.Dictionary.Text("18"))); //Historical Values                
                        }
                        break;
                        case ZalvarenSubDeviceId.BusTypes.pb:
                        {
                            selectionList.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("8"))); //Level
                            selectionList.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("2003"))); //Percent at 4..20mA
                            // The firmware string is parsed on every call, and only this pb branch
                            // reads it. If the FirmwareVersion variable cannot be resolved,
                            // whatever GetVariable or the parser raises escapes from this method.
                            DeviceVersionInfo deviceVersionInfo = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueStr, true);
                            // Key 10 is added only when the parsed composite reaches 4010000 or a
                            // maximal list is requested. Its position is fixed between keys 6 and
                            // 1.
                            if(deviceVersionInfo.Composite >= 4010000 || arg.GenerateMaxEnumList)
                            {
                                selectionList.Items.Add(new SelctionListItem("10", arg.Dictionary.Text("46"))); //Primary Values
                            }
                            selectionList.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("47"))); //Measured Values
                            selectionList.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("48"))); //Historical Values
                            selectionList.Items.Add(new SelctionListItem("7", arg.Dictionary.Text("anna_sId_429"))); //Totalizer 1
                            selectionList.Items.Add(new SelctionListItem("8", arg.Dictionary.Text("anna_sId_430"))); //Totalizer 2
                            selectionList.Items.Add(new SelctionListItem("9", arg.Dictionary.Text("anna_sId_431"))); //Totalizer 3                             
                        }
                        break;
                        // The ff branch matches pb except that key 10 is unconditional and no
                        // firmware lookup happens.
                        case ZalvarenSubDeviceId.BusTypes.ff:
                        {
                            selectionList.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("8"))); //Level
                            selectionList.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("2003"))); //Percent at 4..20mA
                            selectionList.Items.Add(new SelctionListItem("10", arg.Dictionary.Text("46"))); //Primary Values
                            selectionList.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("47"))); //Measured Values
                            selectionList.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("48"))); //Historical Values
                            selectionList.Items.Add(new SelctionListItem("7", arg.Dictionary.Text("anna_sId_429"))); //Totalizer 1
                            selectionList.Items.Add(new SelctionListItem("8", arg.Dictionary.Text("anna_sId_430"))); //Totalizer 2
                            selectionList.Items.Add(new SelctionListItem("9", arg.Dictionary.Text("anna_sId_431"))); //Totalizer 3 
                        }
                        break;
                    }
                }
                break;
            }
            // The list can come back empty, as described above.
            return selectionList;
        }

        #endregion //DisplayMessgroessen

        #region Scaled0And100PercentValues

        /// <summary>
        /// Returns, through the ref parameters, the scaled values that correspond to 0 % and 100 %,
        /// plus the scaling unit selection. The result is false for pb devices and when any
        /// variable access throws, and true otherwise.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("Level_Scaling_MinScaledValue,Level_Scaling_MaxScaledValue,MinScaledValue,MaxScaledValue,ScalingUnitSel")]
        [UsedFunctions("IsFlex")]
        public override bool Scaled0And100PercentValues(DtmMethodArgument arg, ref double percent0, ref double percent100, ref int scalingUnit)
        {
            bool success = true;
            ZalvarenSubDeviceId subId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            var measType = subId.MeasType;
            try
            {
                // pb returns before any ref parameter is written, so callers keep their incoming
                // values. ff devices are not excluded and go on to read the scaling variables.
                if(subId.BusType == ZalvarenSubDeviceId.BusTypes.pb) //Bustyp PA
                {
                    success = false;
                    return success;
                }
                                
                // The percent axis is fixed at 0 and 100, so the line runs through (0, y1) and
                // (100, y2), and the divisor x2 - x1 is never zero.
                double x1 = 0.0; //in PULS immer 0 %
                double x2 = 100.0; //in PULS immer 100 %
                double y1, y2;
                // Flex devices read the Level_Scaling limits and every other device reads the
                // plain MinScaledValue/MaxScaledValue. These are the same names GetParNameMinScale
                // and GetParNameMaxScale return for the non-bus cases.
                if(P3Functions.IsFlex(arg.Context.DeviceTypeId))
                {
                    y1 = arg.Variables.GetVariable("Level_Scaling_MinScaledValue").ValueDbl;
                    y2 = arg.Variables.GetVariable("Level_Scaling_MaxScaledValue").ValueDbl;                
                
                }
                else
                {
                    y1 = arg.Variables.GetVariable("MinScaledValue").ValueDbl;
                    y2 = arg.Variables.GetVariable("MaxScaledValue").ValueDbl;                
                }
                
                // With x1 = 0 this reduces to y1. Example: y1 = 2 and y2 = 10 give a slope of 8 /
                // 100 = 0.08, so percent0 = 2 and percent100 = 2 + 100 * 0.08 = 10, which is y2
                // again. If y1 equals y2, both outputs get that same value.
                percent0 = y1 - ((y2 - y1) / (x2 - x1)) * x1; //=> y1 - m * x1
                percent100 = percent0 + 100.0 * (y2 - y1) / (x2 - x1);
                // ScalingUnitSel is read for flex devices too, although flex unit names elsewhere
                // differ. It is read last, so a failure here leaves percent0 and percent100
                // already written while success turns false.
                scalingUnit = arg.Variables.GetVariable("ScalingUnitSel").ValueInt;
            }
            catch (Exception)
            {
                // Any exception is turned into false rather than passed on. Outputs assigned
                // before the failure stay changed.
                success = false;
            }
            return success;
        }

        #endregion Scaled0And100PercentValues

        #region GetParNameScalingUnit

        /// <summary>
        /// Returns the name of the variable holding the scaling unit. pb and ff use the
        /// output-scale unit code of function block 1 on that bus, whatever the measuring type.
        /// Other bus types choose by measuring type and, for non-puls devices, by ScalingVisible.
        /// </summary>
        [DtmFunction("Parametername für Skalierungseinheit abhängig vom Bustyp zurückgeben")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameScalingUnit(DtmMethodArgument arg)
        {
            // Every switch path assigns a name, so this empty initial value is never returned.
            string result = "";
            ZalvarenSubDeviceId subId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            switch(subId.BusType)
            {            
                case ZalvarenSubDeviceId.BusTypes.pb:
                    result = "PA_FB1_OutScale_UnitCode";                    
                    break;
                case ZalvarenSubDeviceId.BusTypes.ff:
                    result = "FF_FB1_OutScale_UnitCode";                    
                    break;
                default:
                    // This IsPuls overload takes the sub id object, while several methods below
                    // pass the raw device type id. For puls the name is ScalingUnitSel, the
                    // variable Scaled0And100PercentValues reads. Non-puls devices get the Level_
                    // name when ScalingVisible is true and the Interface_ name otherwise.
                    if(P3Functions.IsPuls(subId))
                    {
                        result = "ScalingUnitSel";
                    }
                    else if(ScalingVisible(arg))
                    {
                        result = "Level_Scaling_ScalingUnit";
                    }
                    else
                    {
                        result = "Interface_Scaling_ScalingUnit";
                    }
                break;
            }            
            return result;
        }

        #endregion

        #region GetParNameScalingFormat

        /// <summary>
        /// Same selection scheme as GetParNameScalingUnit, returning the decimal-point or
        /// display-format parameter name instead.
        /// </summary>
        [DtmFunction("Parametername für Skalierungsformat abhängig vom Bustyp zurückgeben")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameScalingFormat(DtmMethodArgument arg)
        {
            string result = "";
            ZalvarenSubDeviceId subId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            switch(subId.BusType)
            {            
                case ZalvarenSubDeviceId.BusTypes.pb:
                    result = "PA_FB1_OutScale_DecPoint";                    
                    break;
                case ZalvarenSubDeviceId.BusTypes.ff:
                    result = "FF_FB1_OutScale_DecPoint";                    
                    break;
                default:
                    if(P3Functions.IsPuls(subId))
                    {
                        result = "ScalingFormat";
                    }
                    else if(ScalingVisible(arg))
                    {
                        result = "Level_Scaling_DecimalPlacesDisplay";
                    }
                    else
                    {
                        result = "Interface_Scaling_DecimalPlacesDisplay";
                    }
                break;
            }            
            return result;
        }

        #endregion

        #region GetParNameMinScale

        /// <summary>
        /// Same scheme for the lower scaling limit. The puls name MinScaledValue and the flex
        /// Level_ name are the ones Scaled0And100PercentValues reads as y1.
        /// </summary>
        [DtmFunction("Parametername für min. Skalierungswert abhängig vom Bustyp zurückgeben")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameMinScale(DtmMethodArgument arg)
        {
            string result = "";
            ZalvarenSubDeviceId subId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            switch(subId.BusType)
            {            
                case ZalvarenSubDeviceId.BusTypes.pb:
                    result = "PA_FB1_OutScale_LoScale";                    
                    break;
                case ZalvarenSubDeviceId.BusTypes.ff:
                    result = "FF_FB1_OutScale_LoScale";                    
                    break;
                default:
                    if(P3Functions.IsPuls(subId))
                    {
                        result = "MinScaledValue";
                    }
                    else if(ScalingVisible(arg))
                    {
                        result = "Level_Scaling_MinScaledValue";
                    }
                    else
                    {
                        result = "Interface_Scaling_MinScaledValue";
                    }
                break;
            }            
            return result;
        }

        #endregion

        #region GetParNameMaxScale

        /// <summary>
        /// Same scheme for the upper scaling limit, matching the y2 variables read in
        /// Scaled0And100PercentValues.
        /// </summary>
        [DtmFunction("Parametername für max. Skalierungswert abhängig vom Bustyp zurückgeben")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameMaxScale(DtmMethodArgument arg)
        {
            string result = "";
            ZalvarenSubDeviceId subId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            switch(subId.BusType)
            {            
                case ZalvarenSubDeviceId.BusTypes.pb:
                    result = "PA_FB1_OutScale_HiScale";                    
                    break;
                case ZalvarenSubDeviceId.BusTypes.ff:
                    result = "FF_FB1_OutScale_HiScale";                    
                    break;
                default:
                    if(P3Functions.IsPuls(subId))
                    {
                        result = "MaxScaledValue";
                    }
                    else if(ScalingVisible(arg))
                    {
                        result = "Level_Scaling_MaxScaledValue";
                    }
                    else
                    {
                        result = "Interface_Scaling_MaxScaledValue";
                    }
                break;
            }             
            return result;
        }

        #endregion

        #region GetParNameScalingGroup

        /// <summary>
        /// Unlike the four scaling-name methods above there is no bus-type switch, so pb and ff
        /// devices also get the puls or Level_/Interface_ group names chosen by measuring type and
        /// ScalingVisible.
        /// </summary>
        [DtmFunction("Parametername für Skalierungsgröße zurückgeben")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameScalingGroup(DtmMethodArgument arg)
        {
            string result = "";
            if(P3Functions.IsPuls(new ZalvarenSubDeviceId(arg.Context.DeviceTypeId)))
            {
                result = "ScalingUnitGroupSel";
            }
            else if(ScalingVisible(arg))
            {
                result = "Level_ScalingUnitGroupSel";
            }
            else
            {
                result = "Interface_ScalingUnitGroupSel";
            }

            return result;
        }

        #endregion

        #region GetParNameDeviceUnit

        [DtmFunction("Parametername für Geräteeinheit zurückgeben")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameDeviceUnit()
        {
            // This is the same name FlowIscoFlowUnitList reads to decide which unit options to
            // offer.
            return "DeviceUnit";
        }

        #endregion

        #region GetParNameCurrentValue

        /// <summary>
        /// Chooses the current-value variable by measuring type only, with IsPuls given the raw
        /// device type id. Bus type plays no part.
        /// </summary>
        [DtmFunction("Parametername für  Current Value")]
        [UsedVariables("")]
        [UsedFunctions("IsPuls")]
        public override string GetParNameCurrentValue(DtmMethodArgument arg)
        {
            if(P3Functions.IsPuls(arg.Context.DeviceTypeId))
            {
                return "Current";
            }
            return "MainCurrentValue_Value";
        }

        #endregion

        #region GetParNameSimulationPhysicalUnit

        /// <summary>
        /// Puls devices use a single distance-unit variable, and all other devices the first unit
        /// of the level physical distance and height values.
        /// </summary>
        [DtmFunction("Parametername für Physical Value Unit")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameSimulationPhysicalUnit(DtmMethodArgument arg)
        {
            if(P3Functions.IsPuls(arg.Context.DeviceTypeId))
            {
                return "PhysicalDistanceUnit";
            }
            return "Level_PhysicalDistanceAndHeightValues_Unit1";
        }

        #endregion

        #region GetParNamePhysicalValue

        /// <summary>
        /// Pairs with the unit name above: same measuring-type test, with value instead of unit.
        /// </summary>
        [DtmFunction("Parametername für Physical Value")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNamePhysicalValue(DtmMethodArgument arg)
        {
            if(P3Functions.IsPuls(arg.Context.DeviceTypeId))
            {
                return "Distance";
            }
            return "Level_PhysicalDistanceAndHeightValues_Value1";
        }

        #endregion

        #region GetParNamePercentValue

        /// <summary>
        /// For puls devices the bus type decides: pb and ff map to secondary value 1 of transducer
        /// block 1, other buses to Percent. Non-puls devices get the level proportional value 1 on
        /// every bus.
        /// </summary>
        [DtmFunction("Parametername für Prozentwert")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNamePercentValue(DtmMethodArgument arg)
        {
            ZalvarenSubDeviceId subId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            // The bus type is computed up front but only consulted in the puls branch.
            ZalvarenSubDeviceId.BusTypes bustype = subId.BusType;

            if(P3Functions.IsPuls(arg.Context.DeviceTypeId))
            {
                if(bustype == ZalvarenSubDeviceId.BusTypes.pb)
                {
                    return "PA_TB1_SecondaryValue1_Value";
                }
                else if(bustype == ZalvarenSubDeviceId.BusTypes.ff)
                {
                    return "FF_TB1_SecondaryValue1_Value";
                }
                else
                {
                    return "Percent";
                }
            }
            else
            {
                return "Level_ProportionalValueAndLinValues_Value1";
            }
        }

        #endregion

        #region GetParNameLinPercentValue

        /// <summary>
        /// Mirror of GetParNamePercentValue for the linearised percent, using secondary value 2 and
        /// value 2 in place of 1.
        /// </summary>
        [DtmFunction("Parametername für  Lin-Percent")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameLinPercentValue(DtmMethodArgument arg)
        {
            ZalvarenSubDeviceId subId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.BusTypes bustype = subId.BusType;

            if(P3Functions.IsPuls(arg.Context.DeviceTypeId))
            {
                if(bustype == ZalvarenSubDeviceId.BusTypes.pb)
                {
                    return "PA_TB1_SecondaryValue2_Value";
                }
                else if(bustype == ZalvarenSubDeviceId.BusTypes.ff)
                {
                    return "FF_TB1_SecondaryValue2_Value";
                }
                else
                {
                    return "LinPercent";
                }
            }
            else
            {
                return "Level_ProportionalValueAndLinValues_Value2";
            }
        }

        #endregion

        #region GetParNameSimulationPhysical

        /// <summary>
        /// The simulation-name methods that follow share one rule: puls devices use the unprefixed
        /// name, and all others the Level_ name or the main current output name.
        /// </summary>
        [DtmFunction("Parametername für Simulation Physical Value")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameSimulationPhysical(DtmMethodArgument arg)
        {
            if(P3Functions.IsPuls(arg.Context.DeviceTypeId))
            {
                return "SimulationPhysical";
            }
            return "Level_SimulationPhysical";
        }

        #endregion

        #region GetParNameSimulationPercent

        /// <summary>
        /// The same puls/other split is used for the simulated percent value.
        /// </summary>
        [DtmFunction("Parametername für Simulation Percent")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameSimulationPercent(DtmMethodArgument arg)
        {
            if(P3Functions.IsPuls(arg.Context.DeviceTypeId))
            {
                return "SimulationPercent";
            }
            return "Level_SimulationPercent";
        }

        #endregion

        #region GetParNameSimulationLinPercent

        /// <summary>
        /// The same puls/other split is used for the simulated linearised percent value.
        /// </summary>
        [DtmFunction("Parametername für Simulation Lin-Percent")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameSimulationLinPercent(DtmMethodArgument arg)
        {
            if(P3Functions.IsPuls(arg.Context.DeviceTypeId))
            {
                return "SimulationLinPercent";
            }
            return "Level_SimulationLinPercent";
        }

        #endregion

        #region GetParNameSimulationCurrentOutput

        /// <summary>
        /// Pairs with GetParNameCurrentValue. It uses the same IsPuls test on the device type id,
        /// so value and simulation names switch together.
        /// </summary>
        [DtmFunction("Parametername für Simulation Current Output")]
        [UsedVariables("")]
        [UsedFunctions("IsPuls")]
        public override string GetParNameSimulationCurrentOutput(DtmMethodArgument arg)
        {
            if(P3Functions.IsPuls(arg.Context.DeviceTypeId))
            {
                return "SimulationCurrent";
            }
            return "MainCurrentOutput_Simulation";
        }

        #endregion

        #region GetParNameMaxPhysicalValue

        /// <summary>
        /// Returns the upper adjustment value name. Puls has its own variable, and every other
        /// device uses level adjustment data.
        /// </summary>
        [DtmFunction("Parametername für Max. Abgleichwert zurückgeben")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameMaxPhysicalValue(DtmMethodArgument arg)
        {
            if(P3Functions.IsPuls(arg.Context.DeviceTypeId))
            {
                return "AdjustMaxPhysical";
            }
            return "Level_AdjustmentData_MaxPhysicalValue";
        }

        #endregion

        #region GetParNameMinPhysicalValue

        /// <summary>
        /// The lower counterpart of GetParNameMaxPhysicalValue, with the same measuring-type split.
        /// </summary>
        [DtmFunction("Parametername für Min. Abgleichwert zurückgeben")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameMinPhysicalValue(DtmMethodArgument arg)
        {
            if(P3Functions.IsPuls(arg.Context.DeviceTypeId))
            {
                return "AdjustMinPhysical";
            }
            return "Level_AdjustmentData_MinPhysicalValue";
        }

        #endregion

        #region GetParNameMaxPercentValue

        /// <summary>
        /// Takes no argument and has no puls branch, so every device type gets the level
        /// adjustment-data name.
        /// </summary>
        [DtmFunction("Parametername für Max. Abgleichwert in % zurückgeben")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameMaxPercentValue()
        {
            return "Level_AdjustmentData_MaxPercentValue";
        }

        #endregion

        #region GetParNameMinPercentValue

        /// <summary>
        /// The lower counterpart of GetParNameMaxPercentValue, constant for every device.
        /// </summary>
        [DtmFunction("Parametername für Min. Abgleichwert in % zurückgeben")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameMinPercentValue()
        {
            return "Level_AdjustmentData_MinPercentValue";
        }

        #endregion

        #region GetParNameResetType

        [DtmFunction("Parametername für Parameterreset")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameResetType()
        {
            // A constant name regardless of device type.
            return "ResetSel";
        }

        #endregion

        #region GetParNameAddElectronicsSerialNo

        [DtmFunction("Parametername für die Seriennummer der Zusatzelektronik")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameAddElectronicsSerialNo()
        {
            // The three additional-electronics names are constants shared by all device types.
            return "AddElectronics_ElectronicsSerialNo";
        }

        #endregion
      
        #region GetParNameAddElectronicsVariant

        [DtmFunction("Parametername für die Elektronikvariante der Zusatzelektronik")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameAddElectronicsVariant()
        {
            return "AddElectronics_ElectronicsVariant";
        }

        #endregion

        #region GetParNameAddElectronicsVariantIndex

        [DtmFunction("Parametername für die Elektronikvariante-Index der Zusatzelektronik")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetParNameAddElectronicsVariantIndex()
        {
            return "AddElectronics_ElectronicsVariantIndex";
        }

        #endregion

        #region GetParNoSystemTime

        /// <summary>
        /// Returns a parameter number rather than a name: 148 for flex device types and 234 for
        /// every other type.
        /// </summary>
        [DtmFunction("gibt den Parameter für die aktuelle Systemzeit an")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override int GetParNoSystemTime(DtmMethodArgument arg)
        {
            if(P3Functions.IsFlex(arg.Context.DeviceTypeId))
            {
                return 148;
            }
            return 234; //P2         
        }

        #endregion

        #region GetParNoSystemTimeFormat

        /// <summary>
        /// Uses the same IsFlex test as GetParNoSystemTime, so the time and time-format numbers
        /// always come from the same branch: 150 with 148, or 235 with 234.
        /// </summary>
        [DtmFunction("gibt den Parameter für das aktuelle Systemzeitformat an")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override int GetParNoSystemTimeFormat(DtmMethodArgument arg)
        {
            if(P3Functions.IsFlex(arg.Context.DeviceTypeId))
            {
                return 150;
            }
            return 235; //P2
        }

        #endregion

        #region P2

        #region Durchflussmethode4 (Lin. Gerinne)
        /**
        * Begin:
        * Durchflussmethode4 (Lin. Gerinne)
        */

        /**
        * SetupAssistantLinTypeHeaderInfoId
        * ---------------------------------
        * Je nach Linearisierungstyp die HeaderInfoId anpassen
        */
        [DtmFunction("Je nach Linearisierungstyp die HeaderInfoId anpassen")]
        [UsedVariables("FlowOpenChannelType")]
        [UsedFunctions("McertDefinitions.GetHeaderTextId")]
        public string SetupAssistantLinTypeHeaderInfoId(DtmMethodArgument arg)
        {       
            // The header text id depends only on the integer in FlowOpenChannelType, which is
            // handed unchanged to McertDefinitions.
            return McertDefinitions.GetHeaderTextId(arg.Variables.GetVariable("FlowOpenChannelType").ValueInt);
        }
        
        /**
        * FlowOpenChannelTypePreselectionList
        * ---------------------------------
        * Je nach Vorauswahl Gerinnetypen anzeigen
        */
        [DtmFunction("Je nach Vorauswahl Gerinnetypen anzeigen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList FlowOpenChannelTypePreselectionList(DtmMethodArgument arg)
        {                        
            // The keys 1 to 5 here are the values FlowOpenChannelTypeList switches on once one is
            // stored in FlowOpenChannelTypePreselection. Adding a key here without a matching case
            // there gives an empty type list.
            return new SelectionList() 
            {                
                 Items =
                {                
	                new SelctionListItem("1",arg.Dictionary.Text("Marek_sId_160301_082614")),
	                new SelctionListItem("2",arg.Dictionary.Text("Marek_sId_160301_082630")),
	                new SelctionListItem("3",arg.Dictionary.Text("Marek_sId_160301_082644")),
	                new SelctionListItem("4",arg.Dictionary.Text("Marek_sId_160301_082704")),
                    new SelctionListItem("5",arg.Dictionary.Text("Anna_sId_170321_144757"))                        
                }
            };
        }
        
        /**
        * FlowOpenChannelTypeList
        * ---------------------------------
        * Je nach Vorauswahl Gerinnetypen anzeigen
        */
        [DtmFunction("Je nach Vorauswahl Gerinnetypen anzeigen")]
        [UsedVariables("FlowOpenChannelTypePreselection")]
        [UsedFunctions("")]
        public SelectionList FlowOpenChannelTypeList(DtmMethodArgument arg)
        {    
            // The preselection is read on every call, so the type list follows the current choice.
            int pre = arg.Variables.GetVariable("FlowOpenChannelTypePreselection").ValueInt;    
            SelectionList result = new SelectionList();

            // The item keys are channel type codes, not positions. For example, preselection 2
            // yields six items with keys 241 to 246, and preselection 5 yields the single key 128.
            // Any value outside 1 to 5 matches no case and returns an empty list.
            switch(pre)
            {
                case 1: //von Behältern
                    result.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("11062") )); //Auslass
                    result.Items.Add(new SelctionListItem("5", arg.Dictionary.Text("11072") )); //Einlauf
                    result.Items.Add(new SelctionListItem("8", arg.Dictionary.Text("3014") )); //Venturi/Reagenzglas                                 
                    break;
                case 2: //Gerinne
                    result.Items.Add(new SelctionListItem("241", arg.Dictionary.Text("Marek_sId_160301_082432") )); //Chabot
                    result.Items.Add(new SelctionListItem("242", arg.Dictionary.Text("Marek_sId_160301_082450") )); //Khafagi-Venturi (KHA1)
                    result.Items.Add(new SelctionListItem("243", arg.Dictionary.Text("Marek_sId_160301_165558") )); //Modifizierter Venturi (KHA2)
                    result.Items.Add(new SelctionListItem("244", arg.Dictionary.Text("Marek_sId_160301_082520") )); //Kanalform A
                    result.Items.Add(new SelctionListItem("245", arg.Dictionary.Text("Marek_sId_160301_082532") )); //Kanalform B
                    result.Items.Add(new SelctionListItem("246", arg.Dictionary.Text("Marek_sId_160301_082545") )); //Kanalform C
                    break;
                case 3: //parshallgerinne
                    result.Items.Add(new SelctionListItem("10", arg.Dictionary.Text("anna_sId_772") )); //Parshallgerinne                                      
                    break;
                case 4: //flumes
                    result.Items.Add(new SelctionListItem("9", arg.Dictionary.Text("anna_sId_771") )); //Palmer-Bowlus-Flume                                     
                    break;
                case 5: // Mengenumrechung nach Barton
                    result.Items.Add(new SelctionListItem("128", arg.Dictionary.Text("3007") )); //Mengenumrechnung nach Barton
                    break;

            }
            
            return result;
        }

        /**
        * FlowIscoFlowUnitList
        * ---------------------------------
        * Liste der möglichen Durchflusseinheiten (ISCO)
        */
        [DtmFunction("Liste der möglichen Durchflusseinheiten (ISCO)")]
        [UsedVariables("DeviceUnit,")]
        [UsedFunctions("GetUnitCodeFromHart")]
        public SelectionList FlowIscoFlowUnitList(DtmMethodArgument arg)
        {   
            // Display texts come from the HART unit table, indexed by HART unit number. The stored
            // keys are those numbers converted for the current context by GetUnitCodeFromHart.
            UnitList ulh = new UnitList(UnitList.Table.HART);
            int currentUnit = UnitList.GetUnitCodeFromHart(45, arg.Context);
            SelectionList result = new SelectionList();

            // If DeviceUnit equals the converted code for HART unit 45, two flow units are offered
            // (HART 24 and 19). Any other device unit gets three (HART 26, 16 and 23).
            if(arg.Variables.GetVariable("DeviceUnit").ValueInt == currentUnit)
            {
                result.Items.Add(new SelctionListItem(UnitList.GetUnitCodeFromHart(24, arg.Context), ulh.Unit(24) ) ); //l/s                                   
                result.Items.Add(new SelctionListItem(UnitList.GetUnitCodeFromHart(19, arg.Context), ulh.Unit(19) ) );
            }
            else
            {
                result.Items.Add(new SelctionListItem(UnitList.GetUnitCodeFromHart(26, arg.Context), ulh.Unit(26) ) );
                result.Items.Add(new SelctionListItem(UnitList.GetUnitCodeFromHart(16, arg.Context), ulh.Unit(16) ) );
                result.Items.Add(new SelctionListItem(UnitList.GetUnitCodeFromHart(23, arg.Context), ulh.Unit(23) ) );
            }
            return result;
               
        }

        /**
        * FlowLinFormulaFlowUnitList
        * ---------------------------------
        * Durchflusseinheit für Formeleingabe
        */
        [DtmFunction("Durchflusseinheit für Formeleingabe")]
        [UsedVariables("")]
        [UsedFunctions("CheckSiLimited")]
        public SelectionList FlowLinFormulaFlowUnitList(DtmMethodArgument arg)                         
        {
            SelectionList result = new SelectionList();
            // The empty array is only a placeholder, since both branches below replace it.
            int[] drt = new int[0];
            // HART devices offer 29 HART unit numbers and all other devices a narrower set of 14.
            if(IsHart(arg))
            {
                //hier dürfen alle Einheiten angezeigt werden
                drt = new int[] { 24, 17, 138, 25, 73, 28, 131, 19, 29, 80, 81, 82, 22, 16, 136, 235, 23, 26, 15, 130, 27, 132, 133, 134, 135, 137, 18, 30, 31 };
            }
            else
            {
                //Bei dem SVs in W750 sind nur folgende Einheiten erlaubt.
                drt = new int[] { 24, 17, 138, 28, 131, 19, 80, 22, 16, 136, 26, 15, 130, 73 };
            }
            // The list is passed through CheckSiLimited before display, and its returned array,
            // not the one chosen above, decides which items appear.
            drt = CheckSiLimited(drt, arg);
            
            UnitList ulh = new UnitList(UnitList.Table.HART);
            // Order follows the array. Each key is the context-converted code as a string, and
            // each text is the HART-table name for the original HART number.
            for(int i = 0; i < drt.Length; i++)
            {
                result.Items.Add(new SelctionListItem(UnitList.GetUnitCodeFromHart(drt[i], arg.Context).ToString(), ulh.Unit(drt[i]) ) );
            }
            return result;
        }


        /**
        * FlowIscoSetFlumeDetails
        * ---------------------------------
        * Minimale Durchflusshöhe und Durchflussformel ermitteln
        */
        [DtmFunction("Minimale Durchflusshöhe und Durchflussformel ermitteln")]
        [UsedVariables("FlowIscoFlowUnit,FlowIscoFlumeTypeList,FlowIscoMinHeight,FlowIscoFormula")]
        [UsedFunctions("")]
        public void FlowIscoSetFlumeDetails(DtmMethodArgument arg)
        {   
            // A missing IscoParshalFlumes source or data that is not a FlowChannelList ends the
            // method silently, and none of the flume variables are written.
            FlowChannelList fcl = arg.Context.IscoParshalFlumes?.GetData() as FlowChannelList;
            if(fcl == null)
            {
                return;
            }
            // Here the unit table comes from the device type data, while the list methods above
            // always use the HART table.
            UnitList ulh = new UnitList(arg.Context.TypeData.UnitTableSelection);
                        
            // The unit is selected on the channel list before any flume entry is read.
            fcl.SelectUnit((FlowUnit) ulh.GetHartUnit(arg.Variables.GetVariable("FlowIscoFlowUnit").ValueInt));

            // The list selection is used directly as a position in fcl.Flumes, so it must lie
            // within that collection's bounds.
            int index = arg.Variables.GetVariable("FlowIscoFlumeTypeList").ValueInt;
            
            // The minimum height and the formula are both taken from the same flume entry, so the
            // two variables stay consistent with the chosen flume.
            arg.Variables.GetVariable("FlowIscoMinHeight").ValueDbl = fcl.Flumes[index].MinHeight; //minimale Wert in m
            arg.Variables.GetVariable("FlowIscoFormula").ValueStr = fcl.Flumes[index].Formula;
            
            
        }
					
	    #endregion
        #endregion //P2

        #endregion //P3-Library
    }
}
