/*
 * Supplies the rule functions a DTM host calls for this device: visibility predicates that show or
 * hide pages and fields, capability checks that gate features on bus type and firmware version,
 * and pre-edit and post-edit handlers that fill in dependent variables when a page opens or a
 * value changes. Every method reads and writes only through the passed DtmMethodArgument, using
 * its Variables collection, Context and BlockNo, so each call stands alone. Ordering matters only
 * where one handler writes a variable that another reads or also writes. Several predicates are
 * built from others, and some overrides replace the inherited answers with bus- or firmware-based
 * ones.
 */
using System;
using System.Runtime.InteropServices;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    // ReSharper disable once InconsistentNaming
    public partial class PulsP4Functions : P3FmcwFunctions
    {
        /// <summary>
        /// Visible only while the simulation-active flag is exactly 1. Any other value, including
        /// 0, hides the stop action.
        /// </summary>
        [DtmFunction("Simulation bei der Wiederholungsprüfung stoppen")]
        [UsedVariables("ProofAssist_SimulationActive")]
        [UsedFunctions("")]
        public bool ProofAssistCurrentSimulationStopVisible(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ProofAssist_SimulationActive").ValueInt == 1;
        }

        /// <summary>
        /// Reading several pending faults at once uses the same gate as the pipe applications,
        /// because this override returns whatever FirmwareVersion12Supported decides.
        /// </summary>
        [DtmFunction("Unterstützt das Auslesen mehrer gleichzeitig anstehender Fehler")]
        [UsedVariables("")]
        [UsedFunctions("FirmwareVersion12Supported")]
        public override bool IsDeviceZalvarenStatesSupported(DtmMethodArgument arg)
        {
            return FirmwareVersion12Supported(arg);
        }

        /// <summary>
        /// Always reports support, whatever the device's variables hold, and so replaces the
        /// inherited answer.
        /// </summary>
        [DtmFunction("Unterstützt die Eintragung eines erfolgreichen Gerätetests im Ereignisspeicher")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool IsTestResultSupported(DtmMethodArgument arg)
        {
            var lRetVal = true;

            return lRetVal;
        }

        /// <summary>
        /// Always reports support, with no dependence on bus type or firmware, unlike the
        /// firmware-gated capabilities further down.
        /// </summary>
        [DtmFunction("Unterstützt die Ausgabe aller anstehenden Fehler")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool IsSupportedAllDeviceStates(DtmMethodArgument arg)
        {
            var lRetVal = true;

            return lRetVal;
        }



        /// <summary>
        /// Needs HART to be active and a non-zero burst mode state. Because &amp;&amp;
        /// short-circuits, the burst state variable is read only when HartActiveVisible is true.
        /// </summary>
        [DtmFunction("gibt an ob der HART Burstmode unterstützt wird")]
        [UsedVariables("HartBurst_ModeState")]
        [UsedFunctions("HartActiveVisible")]
        public override bool IsHartBurstmodeAvailable(DtmMethodArgument arg)
        {
            return HartActiveVisible(arg) &&
                   arg.Variables.GetVariable("HartBurst_ModeState").ValueInt != 0;
        }

        /// <summary>
        /// Shares the FirmwareVersion12Supported gate, so changing that threshold also changes the
        /// multi-fault support above.
        /// </summary>
        [DtmFunction("Unterstützt die Anwendungen Standrohr u. Bypass")]
        [UsedVariables("")]
        [UsedFunctions("FirmwareVersion12Supported")]
        public bool ApplicationPipesSupported(DtmMethodArgument arg)
        {
            return FirmwareVersion12Supported(arg);
        }

        /// <summary>
        /// Decodes the bus type from the context's device type id. For pc, nfc and profinet it
        /// answers true at once and never reads FirmwareVersion. Every other bus type compares the
        /// device's composite version with 1020001, and that bound is inclusive: a composite of
        /// 1020000 gives false and 1020001 gives true.
        /// </summary>
        [DtmFunction("Unterstützt die Anwendungen Standrohr u. Bypass und das Auslesen mehrer gleichzeitig anstehender Fehler")]
        [UsedVariables("FirmwareVersion")]
        [UsedFunctions("ProfinetVisible")]
        public bool FirmwareVersion12Supported(DtmMethodArgument arg)
        {
            // The bus type comes from the DTM's own device type id, not from a device variable, so
            // it holds no matter what the device reports.
            var dtmContext = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            int fwVersionLower;

            switch (dtmContext.BusType)
            {
                // für diese Schnittstellen immer aktiv
                case ZalvarenSubDeviceId.BusTypes.pc:
                case ZalvarenSubDeviceId.BusTypes.nfc:
                case ZalvarenSubDeviceId.BusTypes.profinet:
                    return true;

                // sonst wird mit der Firmware-Version geprüft
                default:
                    fwVersionLower = 1020001;
                    break;
            }

            // The raw integer from the FirmwareVersion variable is wrapped so its Composite value
            // can be compared numerically with the lower bound.
            var devFwVersion = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueInt, true);

            if (devFwVersion.Composite >= fwVersionLower)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Same structure as FirmwareVersion12Supported, but the three fixed bus types are excluded
        /// instead of always allowed. Only the remaining bus types can qualify, and only with a
        /// composite version of at least 1030001.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("FirmwareVersion")]
        [UsedFunctions("")]
        public bool SilFunctionCheckCurveSupported(DtmMethodArgument arg)
        {
            var dtmContext = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            int fwVersionLower;

            switch (dtmContext.BusType)
            {
                // für diese Schnittstellen nicht unterstützt
                case ZalvarenSubDeviceId.BusTypes.pc:
                case ZalvarenSubDeviceId.BusTypes.nfc:
                case ZalvarenSubDeviceId.BusTypes.profinet:
                    return false;

                // sonst wird mit der Firmware-Version geprüft
                default:
                    fwVersionLower = 1030001;
                    break;
            }

            var devFwVersion = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueInt, true);

            if (devFwVersion.Composite >= fwVersionLower)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Same gate as FirmwareVersion12Supported with the bound raised to 1040001. For example, a
        /// composite of 1040000 on a bus type that is not pc, nfc or profinet returns false.
        /// </summary>
        [DtmFunction("Funktionen, die erst ab der Version 1.4.0.1 unterstützt werden")]
        [UsedVariables("FirmwareVersion")]
        [UsedFunctions("")]
        public bool FirmwareVersion14Supported(DtmMethodArgument arg)
        {
            var dtmContext = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId); 
            int fwVersionLower;

            switch (dtmContext.BusType)
            {
                // für diese Schnittstellen immer aktiv
                case ZalvarenSubDeviceId.BusTypes.pc:
                case ZalvarenSubDeviceId.BusTypes.nfc:
                case ZalvarenSubDeviceId.BusTypes.profinet:
                    return true;

                // sonst wird mit der Firmware-Version geprüft
                default:
                    fwVersionLower = 1040001;
                    break;
            }

            var devFwVersion = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueInt, true);

            if (devFwVersion.Composite >= fwVersionLower)
            {
                return true;
            }

            return false;
        }





        /// <summary>
        /// Reads the BusTypeId variable rather than the context's device type id. Only the values 7
        /// and 2 hide the page; every other value, including 0, leaves it visible.
        /// </summary>
        [DtmFunction("Seite Energieversorgung ist bei Profinet nicht sichtbar")]
        [UsedVariables("BusTypeId")]
        [UsedFunctions("")]
        public bool PowerSupplyModeVisible(DtmMethodArgument arg)
        {
            // Profinet
            if (arg.Variables.GetVariable("BusTypeId").ValueInt == 7)
            {
                return false;
            }

            // Foundation Fieldbus
            if (arg.Variables.GetVariable("BusTypeId").ValueInt == 2)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Visible only for medium type 0 combined with a liquid application type of 5 or 6.
        /// ApplicationMetalClosedVisible tests the same condition, so a change to one likely has to
        /// be made in both.
        /// </summary>
        [DtmFunction("Seite Anwendung, Rohrdurchmesser anzeigen")]
        [UsedVariables("Application_MediumType,Application_ApplicationTypeLiquids")]
        [UsedFunctions("")]
        public bool PipeDiameterVisible(DtmMethodArgument arg)
        {
            var lRetVal = false;

            if (arg.Variables.GetVariable("Application_MediumType").ValueInt == 0)
            {
                if (arg.Variables.GetVariable("Application_ApplicationTypeLiquids").ValueInt == 5 ||
                    arg.Variables.GetVariable("Application_ApplicationTypeLiquids").ValueInt == 6)
                {
                    lRetVal = true;
                }
            }

            return lRetVal;
        }

        /// <summary>
        /// The check is a strict equality with the variant variable, so every variant other than 0
        /// hides the field.
        /// </summary>
        [DtmFunction("Betriebsart ist nur bei W-Band sichtbar")]
        [UsedVariables("DeviceIdentificationPULSP4_Variant")]
        [UsedFunctions("")]
        public bool ModeOfOperationVisible(DtmMethodArgument arg)
        {
            // 0 = W-Band
            return arg.Variables.GetVariable("DeviceIdentificationPULSP4_Variant").ValueInt == 0;
        }

        /// <summary>
        /// The page stays visible while at least one of its two items is visible.
        /// PowerSupplyModeVisible runs only when the variant is not 0. For example, variant 1 with
        /// BusTypeId 7 hides the whole page.
        /// </summary>
        [DtmFunction("Seite Betriebsart ist nur sichtbar, wenn Betriebsart oder Spannungsversorgung sichtbar ist")]
        [UsedVariables("")]
        [UsedFunctions("ModeOfOperationVisible,PowerSupplyModeVisible")]
        public bool OperatingModeVisible(DtmMethodArgument arg)
        {
            return ModeOfOperationVisible(arg) || PowerSupplyModeVisible(arg);
        }


        /// <summary>
        /// The three page wrappers pass message numbers 0, 1 and 2 for burst message pages 1, 2 and
        /// 3, so the page number is one higher than msgNo.
        /// </summary>
        [DtmFunction("Seite Burst Message 1: Sichtbarkeit Trigger level")]
        [UsedVariables("")]
        [UsedFunctions("HartBurstMsgTriggerValueVisible")]
        public bool HartBurstMsg0TriggerValueVisible(DtmMethodArgument arg)
        {
            return HartBurstMsgTriggerValueVisible(arg, 0);
        }

        [DtmFunction("Seite Burst Message 2: Sichtbarkeit Trigger level")]
        [UsedVariables("")]
        [UsedFunctions("HartBurstMsgTriggerValueVisible")]
        public bool HartBurstMsg1TriggerValueVisible(DtmMethodArgument arg)
        {
            return HartBurstMsgTriggerValueVisible(arg, 1);
        }

        [DtmFunction("Seite Burst Message 3: Sichtbarkeit Trigger level")]
        [UsedVariables("")]
        [UsedFunctions("HartBurstMsgTriggerValueVisible")]
        public bool HartBurstMsg2TriggerValueVisible(DtmMethodArgument arg)
        {
            return HartBurstMsgTriggerValueVisible(arg, 2);
        }

        /// <summary>
        /// Builds both variable names from msgNo, so msgNo 1 reads
        /// HartBurstModeControl_Msg1_BurstTriggerMode and
        /// HartBurstModeControl_Msg1_BurstCommandNumber. The trigger level shows only when the
        /// trigger mode is not 1 and the command number is not 48. Either one of those values hides
        /// it. Only 0, 1 and 2 are passed in from this class.
        /// </summary>
        [DtmFunction("Seiten Burst Message: Sichtbarkeit Trigger level")]
        [UsedVariables("HartBurstModeControl_Msg0_BurstTriggerMode," + "HartBurstModeControl_Msg1_BurstTriggerMode," + "HartBurstModeControl_Msg2_BurstTriggerMode")]
        [UsedFunctions("")]
        public bool HartBurstMsgTriggerValueVisible(DtmMethodArgument arg, int msgNo)
        {
           return arg.Variables.GetVariable(string.Format("HartBurstModeControl_Msg{0}_BurstTriggerMode", msgNo)).ValueInt != 1 && arg.Variables.GetVariable(string.Format("HartBurstModeControl_Msg{0}_BurstCommandNumber", msgNo)).ValueInt != 48;
        }



        /// <summary>
        /// Needs HART active plus a composite firmware version of at least 1040000. The firmware
        /// bound is checked even on pc, nfc or profinet, because there is no bus-type shortcut
        /// here. Its bound is one lower than in FirmwareVersion14Supported, so a composite of
        /// exactly 1040000 passes this check but fails that one.
        /// </summary>
        [DtmFunction("Assistent HART-Burstmode ist ab Version 1.4.0.0 verfügbar")]
        [UsedVariables("FirmwareVersion")]
        [UsedFunctions("HartActiveVisible")]
        public override bool HartBurstmodeVisible(DtmMethodArgument arg)
        {
            if (HartActiveVisible(arg))
            {
                var fwVersionLower = 1040000;

                var devFwVersion = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueInt, true);

                if (devFwVersion.Composite >= fwVersionLower)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same condition as PipeDiameterVisible, written with early returns: medium type 0 and
        /// liquid application type 6 or 5. Everything else returns false.
        /// </summary>
        [DtmFunction("Aktivierung metallisch geschlossener Behälter anzeigen")]
        [UsedVariables("Application_MediumType, Application_ApplicationTypeLiquids")]
        [UsedFunctions("")]
        public bool ApplicationMetalClosedVisible(DtmMethodArgument arg)
        {
            if (arg.Variables.GetVariable("Application_MediumType").ValueInt == 0) //Flüssigkeiten
            {
                if ((arg.Variables.GetVariable("Application_ApplicationTypeLiquids").ValueInt == 6 || //EagleEye_20m_Bypass_Stilling
                            arg.Variables.GetVariable("Application_ApplicationTypeLiquids").ValueInt == 5)) //EagleFlux_1m_5_Bypass_Stilling
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Needs a HART device whose variant is 0 or 1. IsHart is evaluated first, so the variant
        /// variable is read only for HART devices.
        /// </summary>
        [DtmFunction("Sichtbarkeit 'Rauschmittelung bei langsamer Füllstandänderung' (BeatCurveAveraging_BeatCurveAveragingEnabled)")]
        [UsedVariables("DeviceIdentificationPULSP4_Variant")]
        [UsedFunctions("IsHart")]
        public bool BeatCurveAveragingVisible(DtmMethodArgument arg)
        {
            return (IsHart(arg) && (arg.Variables.GetVariable("DeviceIdentificationPULSP4_Variant").ValueInt  == 0 || //W-Band
                arg.Variables.GetVariable("DeviceIdentificationPULSP4_Variant").ValueInt == 1));    //k-Band
        }

        /// <summary>
        /// Runs before the flow page is built. It keeps the current open-channel type if that type
        /// already belongs to the selected group, and otherwise replaces it with the group's
        /// default. A group value outside 1 to 6 leaves every variable untouched.
        /// </summary>
        [DtmFunction("Beim Seitenaufbau wird basierend auf dem Lin-Typ der Gerinnetyp vorbelegt")]
        [UsedVariables("LinAssist_Flow_OpenChannelType,LinAssist_Flow_OpenChannelTypeGroup,DeviceUnits_PhysicalValueUnit,LinAssist_Flow_IscoFlowUnit")]
        [UsedFunctions("")]
        public void PreEditLinAssistFlowLinType(DtmMethodArgument arg)
        {
            var facType = arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt;
            var grpType = arg.Variables.GetVariable("LinAssist_Flow_OpenChannelTypeGroup").ValueInt;

            switch (grpType)
            {
                case 1: // In WHG §79 erlaubte Bauwerke
                    // Group 1 accepts exactly the types 3, 5, 6 and 8. For example, type 8 stays
                    // as it is, while type 9 is replaced by 6.
                    if (facType == 5 || facType == 6 || facType == 3 || facType == 8)
                    {
                        break;
                    }
                    arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt = 6; // Parshall flume, W = 22.86 cm (9 in)
                    break;

                case 2: // Palmer Bowlus Flume
                    // The accepted range for group 2 is 241 to 246 inclusive. A type of 243 is
                    // kept, and 240 or 250 becomes 241.
                    if (facType < 241 || facType > 246)
                    {
                        arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt = 241;
                    }
                    break;

                case 3: // Wehr nach Siemienow
                    if (facType != 10)
                    {
                        arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt = 10;
                    }
                    break;

                case 4: // V-Notch
                    if (facType != 9)
                    {
                        arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt = 9;
                    }
                    // The flow unit depends on the level unit. If the current level unit matches
                    // the unit codes resolved from HART codes 45, 48 or 49, the flow unit becomes
                    // the code resolved from 24; otherwise it becomes the code resolved from 26.
                    // The codes are resolved through UnitList with the current context, so the
                    // comparison uses the context's own unit numbering. This unit is rewritten on
                    // every pre-edit call, even when the type was already 9.
                    var unitM = UnitList.GetUnitCodeFromHart(45, arg.Context);   // m
                    var unitMm = UnitList.GetUnitCodeFromHart(49, arg.Context);  // mm
                    var unitCm = UnitList.GetUnitCodeFromHart(48, arg.Context);  // cm

                    var currentUnitCode = arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt;
                    if (currentUnitCode == unitM || currentUnitCode == unitCm || currentUnitCode == unitMm)
                    {
                        arg.Variables.GetVariable("LinAssist_Flow_IscoFlowUnit").ValueInt = UnitList.GetUnitCodeFromHart(24, arg.Context); // l/s
                    }
                    else
                    {
                        arg.Variables.GetVariable("LinAssist_Flow_IscoFlowUnit").ValueInt = UnitList.GetUnitCodeFromHart(26, arg.Context); // ft³/s
                    }
                    break;

                case 5: // Flumes and Weirs DIN 19559
                    if (facType != 11)
                    {
                        arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt = 11;
                    }
                    break;

                case 6: // Parshall flume, W = 7...
                    // Unlike the other groups, the type is always overwritten here and is taken
                    // from the block number: BlockNo 0 gives 127 and BlockNo 3 gives 130.
                    var firstParshallIdx = 127;
                    var val = firstParshallIdx + arg.BlockNo;
                    arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt = val;
                    break;
            }
        }

        /// <summary>
        /// Delegates to FlowIscoSetFlumeDetails. PostEditFlowIscoDetails makes the same call, so
        /// the derived flume details are computed both when the page opens and after an edit.
        /// </summary>
        [DtmFunction("Beim Seitenaufbau die minimale Durchflusshöhe u. Durchflussformel ermitteln")]
        [UsedVariables("")]
        [UsedFunctions("FlowIscoSetFlumeDetails")]
        public void PreEditLinAssistFlowIsco(DtmMethodArgument arg)
        {
            FlowIscoSetFlumeDetails(arg);
        }


        /// <summary>
        /// Converts the number of display views into source types for the three view slots Ab18,
        /// Ab21 and Ab24. A slot in use gets 2 and an unused slot gets 0xff. Any count outside 1 to
        /// 3, including 0, leaves all three at 0xff. For example, with count 2, Ab18 and Ab21 get
        /// 2, while Ab24, Ab25 and Ab26 get 0xff.
        /// </summary>
        [DtmFunction("Anzahl Messwertbilder auf Parameter verteilen")]
        [UsedVariables("DisplayViewAb18SourceType,DisplayViewAb21SourceType,DisplayViewAb22SourceType,DisplayViewAb23SourceType,DisplayViewAb24SourceType,DisplayViewAb25SourceType,DisplayViewAb26SourceType,DisplayViewAb18ValueSelection,DisplayViewAb21ValueSelection,DisplayViewAb24ValueSelection,DisplayViews")]
        [UsedFunctions("")]
        public void PostEditDisplayViews(DtmMethodArgument arg)
        {
            int value18 = 0xff;
            int value21 = 0xff;
            int value24 = 0xff;

            var measValueCount = arg.Variables.GetVariable("DisplayViews").ValueInt;

            switch (measValueCount)
            {
                case 1:
                    value18 = 2;
                    break;
                case 2:
                    value18 = 2;
                    value21 = 2;
                    break;
                case 3:
                    value18 = 2;
                    value21 = 2;
                    value24 = 2;
                    break;
            }

            arg.Variables.GetVariable("DisplayViewAb18SourceType").SetOfflineValue(value18);
            arg.Variables.GetVariable("DisplayViewAb21SourceType").SetOfflineValue(value21);
            // Ab22/Ab23 and Ab25/Ab26 are cleared only when their leading slot is unused. When a
            // view is in use, the sub-slot values set by that view's own measurement-count handler
            // are left as they are.
            if (value21 == 0xff)
            {
                arg.Variables.GetVariable("DisplayViewAb22SourceType").SetOfflineValue(value21);
                arg.Variables.GetVariable("DisplayViewAb23SourceType").SetOfflineValue(value21);
            }
            arg.Variables.GetVariable("DisplayViewAb24SourceType").SetOfflineValue(value24);
            if (value24 == 0xff)
            {
                arg.Variables.GetVariable("DisplayViewAb25SourceType").SetOfflineValue(value24);
                arg.Variables.GetVariable("DisplayViewAb26SourceType").SetOfflineValue(value24);
            }
            // For each view in use whose value selection is still 0, the selection is set to 1. A
            // selection the user already made, meaning any non-zero value, is kept.
            if (measValueCount >= 1 && arg.Variables.GetVariable("DisplayViewAb18ValueSelection").ValueInt == 0)
            {
                arg.Variables.GetVariable("DisplayViewAb18ValueSelection").SetOfflineValue(1);
            }
            if (measValueCount >= 2 && arg.Variables.GetVariable("DisplayViewAb21ValueSelection").ValueInt == 0)
            {
                arg.Variables.GetVariable("DisplayViewAb21ValueSelection").SetOfflineValue(1);
            }
            if (measValueCount >= 3 && arg.Variables.GetVariable("DisplayViewAb24ValueSelection").ValueInt == 0)
            {
                arg.Variables.GetVariable("DisplayViewAb24ValueSelection").SetOfflineValue(1);
            }
        }

        /// <summary>
        /// Applies the same count-to-source-type mapping inside view 1, using slots Ab18 to Ab20.
        /// PostEditDisplayViews also writes Ab18SourceType, so whichever of the two handlers runs
        /// last decides that value.
        /// </summary>
        [DtmFunction("Anzahl Messwerte (Messwertseite 1) auf Parameter verteilen")]
        [UsedVariables("DisplayViewAb18SourceType,DisplayViewAb19SourceType,DisplayViewAb20SourceType,DisplayViewAb18ValueSelection,DisplayViewAb19ValueSelection,DisplayViewAb20ValueSelection,DisplayView1MeasCount")]
        [UsedFunctions("")]
        public void PostEditDisplayView1MeasCount(DtmMethodArgument arg)
        {
            int value0 =0xff;
            int value1 =0xff;
            int value2 = 0xff;

            var measValueCount = arg.Variables.GetVariable("DisplayView1MeasCount").ValueInt;

            switch (measValueCount)
            {
                case 1:
                    value0 = 2;
                    break;
                case 2:
                    value0 = 2;
                    value1 = 2;
                    break;
                case 3:
                    value0 = 2;
                    value1 = 2;
                    value2 = 2;
                    break;
            }
            // All three slots are written every time, so lowering the count from 3 to 1 sets Ab19
            // and Ab20 back to 0xff.
            arg.Variables.GetVariable("DisplayViewAb18SourceType").SetOfflineValue(value0);
            arg.Variables.GetVariable("DisplayViewAb19SourceType").SetOfflineValue(value1);
            arg.Variables.GetVariable("DisplayViewAb20SourceType").SetOfflineValue(value2);
            if (measValueCount >= 1 && arg.Variables.GetVariable("DisplayViewAb18ValueSelection").ValueInt == 0)
            {
                arg.Variables.GetVariable("DisplayViewAb18ValueSelection").SetOfflineValue(1);
            }
            if (measValueCount >= 2 && arg.Variables.GetVariable("DisplayViewAb19ValueSelection").ValueInt == 0)
            {
                arg.Variables.GetVariable("DisplayViewAb19ValueSelection").SetOfflineValue(1);
            }
            if (measValueCount >= 3 && arg.Variables.GetVariable("DisplayViewAb20ValueSelection").ValueInt == 0)
            {
                arg.Variables.GetVariable("DisplayViewAb20ValueSelection").SetOfflineValue(1);
            }
        }



        /// <summary>
        /// View 2 equivalent covering slots Ab21 to Ab23. Ab21SourceType is also written by
        /// PostEditDisplayViews, and Ab22/Ab23 are written there as well when view 2 is unused.
        /// </summary>
        [DtmFunction("Anzahl Messwerte (Messwertseite 2) auf Parameter verteilen")]
        [UsedVariables("DisplayViewAb21SourceType,DisplayViewAb22SourceType,DisplayViewAb23SourceType,DisplayViewAb21ValueSelection,DisplayViewAb22ValueSelection,DisplayViewAb23ValueSelection,DisplayView2MeasCount")]
        [UsedFunctions("")]
        public void PostEditDisplayView2MeasCount(DtmMethodArgument arg)
        {
            int value0 = 0xff;
            int value1 = 0xff;
            int value2 = 0xff;

            var measValueCount = arg.Variables.GetVariable("DisplayView2MeasCount").ValueInt;

            switch (measValueCount)
            {
                case 1:
                    value0 = 2;
                    break;
                case 2:
                    value0 = 2;
                    value1 = 2;
                    break;
                case 3:
                    value0 = 2;
                    value1 = 2;
                    value2 = 2;
                    break;
            }
            arg.Variables.GetVariable("DisplayViewAb21SourceType").SetOfflineValue(value0);
            arg.Variables.GetVariable("DisplayViewAb22SourceType").SetOfflineValue(value1);
            arg.Variables.GetVariable("DisplayViewAb23SourceType").SetOfflineValue(value2);
            if (measValueCount >= 1 && arg.Variables.GetVariable("DisplayViewAb21ValueSelection").ValueInt == 0)
            {
                arg.Variables.GetVariable("DisplayViewAb21ValueSelection").SetOfflineValue(1);
            }
            if (measValueCount >= 2 && arg.Variables.GetVariable("DisplayViewAb22ValueSelection").ValueInt == 0)
            {
                arg.Variables.GetVariable("DisplayViewAb22ValueSelection").SetOfflineValue(1);
            }
            if (measValueCount >= 3 && arg.Variables.GetVariable("DisplayViewAb23ValueSelection").ValueInt == 0)
            {
                arg.Variables.GetVariable("DisplayViewAb23ValueSelection").SetOfflineValue(1);
            }
        }


        /// <summary>
        /// View 3 equivalent covering slots Ab24 to Ab26, with the same overlap with
        /// PostEditDisplayViews on Ab24, and on Ab25/Ab26 when view 3 is unused.
        /// </summary>
        [DtmFunction("Anzahl Messwerte (Messwertseite 3) auf Parameter verteilen")]
        [UsedVariables("DisplayViewAb24SourceType,DisplayViewAb25SourceType,DisplayViewAb26SourceType,DisplayViewAb24ValueSelection,DisplayViewAb25ValueSelection,DisplayViewAb26ValueSelection,DisplayView3MeasCount")]
        [UsedFunctions("")]
        public void PostEditDisplayView3MeasCount(DtmMethodArgument arg)
        {
            int value0 = 0xff;
            int value1 = 0xff;
            int value2 = 0xff;

            var measValueCount = arg.Variables.GetVariable("DisplayView3MeasCount").ValueInt;

            switch (measValueCount)
            {
                case 1:
                    value0 = 2;
                    break;
                case 2:
                    value0 = 2;
                    value1 = 2;
                    break;
                case 3:
                    value0 = 2;
                    value1 = 2;
                    value2 = 2;
                    break;
            }
          
            arg.Variables.GetVariable("DisplayViewAb24SourceType").SetOfflineValue(value0);
            arg.Variables.GetVariable("DisplayViewAb25SourceType").SetOfflineValue(value1);
            arg.Variables.GetVariable("DisplayViewAb26SourceType").SetOfflineValue(value2);
            if (measValueCount >= 1 && arg.Variables.GetVariable("DisplayViewAb24ValueSelection").ValueInt == 0)
            {
                arg.Variables.GetVariable("DisplayViewAb24ValueSelection").SetOfflineValue(1);
            }
            if (measValueCount >= 2 && arg.Variables.GetVariable("DisplayViewAb25ValueSelection").ValueInt == 0)
            {
                arg.Variables.GetVariable("DisplayViewAb25ValueSelection").SetOfflineValue(1);
            }
            if (measValueCount >= 3 && arg.Variables.GetVariable("DisplayViewAb26ValueSelection").ValueInt == 0)
            {
                arg.Variables.GetVariable("DisplayViewAb26ValueSelection").SetOfflineValue(1);
            }
        }


        /// <summary>
        /// Runs after the group selection changes. Unlike the pre-edit version, it overwrites the
        /// open-channel type with the group default unconditionally, discarding any type that would
        /// still have fit the new group. Group values outside 1 to 6 change nothing.
        /// </summary>
        [DtmFunction("Gerinnetyp anhand des ausgewählten Linearisierungstyps vorbelegen")]
        [UsedVariables("LinAssist_Flow_OpenChannelTypeGroup,LinAssist_Flow_OpenChannelType,DeviceUnits_PhysicalValueUnit,LinAssist_Flow_IscoFlowUnit")]
        [UsedFunctions("")]
        public void PostEditLinAssistFlowLinType(DtmMethodArgument arg)
        {
            var grpType = arg.Variables.GetVariable("LinAssist_Flow_OpenChannelTypeGroup").ValueInt;

            switch (grpType)
            {
                case 1: // In WHG §79 erlaubte Bauwerke
                    arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt = 6; // Parshall flume, W = 22.86 cm (9 in)
                    break;

                case 2: // Palmer Bowlus Flume
                    arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt = 241;
                    break;

                case 3: // Wehr nach Siemienow
                    arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt = 10;
                    break;

                case 4: // V-Notch
                    // The V-notch case also recomputes the flow unit from the level unit, using
                    // the same rule as in the pre-edit handler: a metric length unit (m, cm or mm)
                    // selects l/s, and anything else selects ft³/s.
                    arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt = 9;
                    var unitM = UnitList.GetUnitCodeFromHart(45, arg.Context);   // m
                    var unitMm = UnitList.GetUnitCodeFromHart(49, arg.Context);  // mm
                    var unitCm = UnitList.GetUnitCodeFromHart(48, arg.Context);  // cm

                    var currentUnitCode = arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt;
                    if (currentUnitCode == unitM || currentUnitCode == unitCm || currentUnitCode == unitMm)
                    {
                        arg.Variables.GetVariable("LinAssist_Flow_IscoFlowUnit").ValueInt = UnitList.GetUnitCodeFromHart(24, arg.Context); // l/s
                    }
                    else
                    {
                        arg.Variables.GetVariable("LinAssist_Flow_IscoFlowUnit").ValueInt = UnitList.GetUnitCodeFromHart(26, arg.Context); // ft³/s
                    }
                    break;

                case 5: // Flumes and Weirs DIN 19559
                    arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt = 11;
                    break;

                case 6: // Parshall flume, W = 7...
                    // Same block-number formula as in the pre-edit handler: the type is 127 plus
                    // BlockNo.
                    var firstParshallIdx = 127;
                    var val = firstParshallIdx + arg.BlockNo;
                    arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt = val;
                    break;
            }
        }


        /// <summary>
        /// Copies the adjust unit into DeviceUnits_PhysicalValueUnit as an offline value, so
        /// anything that depends on the physical unit sees the newly chosen unit.
        /// </summary>
        [DtmFunction("Nach einer Änderung des lokalen Parameters muss dieser wieder zurückgeschrieben werden (Wegen Sichtbarkeit Dichteeinheit, Dichtemedium")]
        [UsedVariables("DeviceUnits_PhysicalValueUnit,LinAssist_AdjustUnit")]
        [UsedFunctions("")]
        public void PostEditLinAssistAdjustUnit(DtmMethodArgument arg)
        {
            arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").SetOfflineValue(arg.Variables.GetVariable("LinAssist_AdjustUnit").ValueInt);
        }

        [DtmFunction("Minimale Durchflüsshöhe und Durchflussformel ermitteln")]
        [UsedVariables("")]
        [UsedFunctions("FlowIscoSetFlumeDetails")]
        public void PostEditFlowIscoDetails(DtmMethodArgument arg)
        {
            // Same call as PreEditLinAssistFlowIsco, so the flume details follow every edit of the
            // dependent fields.
            FlowIscoSetFlumeDetails(arg);
        }

        /// <summary>
        /// Acts only when the continue-test flag is exactly 1. It clears the flag first and then
        /// calls ProofAssistVariablesSetToDefault. When the flag holds any other value, nothing is
        /// written.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public void PostEditProofAssistApprovalMode(DtmMethodArgument arg)
        {
            if (arg.Variables.GetVariable("ProofAssist_ContinueTestActive").ValueInt == 1)
            {
                arg.Variables.GetVariable("ProofAssist_ContinueTestActive").ValueInt = 0;
                ProofAssistVariablesSetToDefault(arg);
            }
        }


        /// <summary>
        /// Each SetupAssist post-edit handler copies the current
        /// Level_ProportionalValueAndLinValues_Value2, read as a double, into its own page variable
        /// as an online value. This handler targets the measured-values check.
        /// </summary>
        [DtmFunction("Messwert von der Seite 'Überprüfung der Messergebnisse' übernehmen")]
        [UsedVariables("SetupAssist_MeasuredValuesValue,Level_ProportionalValueAndLinValues_Value2")]
        [UsedFunctions("")]
        public void PostEditSetupAssistMeasuredValuesCheck(DtmMethodArgument arg)
        {
            arg.Variables.GetVariable("SetupAssist_MeasuredValuesValue").SetOnlineValue(arg.Variables.GetVariable("Level_ProportionalValueAndLinValues_Value2").ValueDbl);
        }

        /// <summary>
        /// The copy happens only when this handler runs, so the stored value is whatever Value2
        /// held at that moment and does not follow later readings.
        /// </summary>
        [DtmFunction("Messwert von der Seite 'Anfahren unterhalb des Schaltpunktes' übernehmen")]
        [UsedVariables("SetupAssist_SwitchPointBelowValue,Level_ProportionalValueAndLinValues_Value2")]
        [UsedFunctions("")]
        public void PostEditSetupAssistSwitchPointBelowCheck(DtmMethodArgument arg)
        {
            arg.Variables.GetVariable("SetupAssist_SwitchPointBelowValue").SetOnlineValue(arg.Variables.GetVariable("Level_ProportionalValueAndLinValues_Value2").ValueDbl);
        }

        [DtmFunction("Messwert von der Seite 'Anfahren oberhalb des Schaltpunktes' übernehmen")]
        [UsedVariables("SetupAssist_SwitchPointAboveValue,Level_ProportionalValueAndLinValues_Value2")]
        [UsedFunctions("")]
        public void PostEditSetupAssistSwitchPointAboveCheck(DtmMethodArgument arg)
        {
            arg.Variables.GetVariable("SetupAssist_SwitchPointAboveValue").SetOnlineValue(arg.Variables.GetVariable("Level_ProportionalValueAndLinValues_Value2").ValueDbl);
        }

        /// <summary>
        /// The four range handlers from here on differ only in their target variable: above range,
        /// below range, and the upper, middle and lower in-range values. Each of them overwrites
        /// its target with the same source reading.
        /// </summary>
        [DtmFunction("Messwert von der Seite 'Anfahren definierter Füllstand: Oberhalb der oberen Bereichsgrenze' übernehmen")]
        [UsedVariables("SetupAssist_AboveRangeValue,Level_ProportionalValueAndLinValues_Value2")]
        [UsedFunctions("")]
        public void PostEditSetupAssistAboveRangeCheck(DtmMethodArgument arg)
        {
            arg.Variables.GetVariable("SetupAssist_AboveRangeValue").SetOnlineValue(arg.Variables.GetVariable("Level_ProportionalValueAndLinValues_Value2").ValueDbl);
        }

        [DtmFunction("Messwert von der Seite 'Anfahren definierter Füllstand: Unterhalb der unteren Bereichsgrenze' übernehmen")]
        [UsedVariables("SetupAssist_BelowRangeValue,Level_ProportionalValueAndLinValues_Value2")]
        [UsedFunctions("")]
        public void PostEditSetupAssistBelowRangeCheck(DtmMethodArgument arg)
        {
            arg.Variables.GetVariable("SetupAssist_BelowRangeValue").SetOnlineValue(arg.Variables.GetVariable("Level_ProportionalValueAndLinValues_Value2").ValueDbl);
        }

        [DtmFunction("Messwert von der Seite 'Anfahren definierter Füllstand: Innerhalb der Bereichsgrenzen (oberer Wert)' übernehmen")]
        [UsedVariables("SetupAssist_InRangeUpperValue,Level_ProportionalValueAndLinValues_Value2")]
        [UsedFunctions("")]
        public void PostEditSetupAssistInRangeUpperCheck(DtmMethodArgument arg)
        {
            arg.Variables.GetVariable("SetupAssist_InRangeUpperValue").SetOnlineValue(arg.Variables.GetVariable("Level_ProportionalValueAndLinValues_Value2").ValueDbl);
        }

        [DtmFunction("Messwert von der Seite 'Anfahren definierter Füllstand: Innerhalb der Bereichsgrenzen (mittlerer Wert)' übernehmen")]
        [UsedVariables("SetupAssist_InRangeMiddleValue,Level_ProportionalValueAndLinValues_Value2")]
        [UsedFunctions("")]
        public void PostEditSetupAssistInRangeMiddleCheck(DtmMethodArgument arg)
        {
            arg.Variables.GetVariable("SetupAssist_InRangeMiddleValue").SetOnlineValue(arg.Variables.GetVariable("Level_ProportionalValueAndLinValues_Value2").ValueDbl);
        }

        [DtmFunction("Messwert von der Seite 'Anfahren definierter Füllstand: Innerhalb der Bereichsgrenzen (unterer Wert)' übernehmen")]
        [UsedVariables("SetupAssist_InRangeLowerValue,Level_ProportionalValueAndLinValues_Value2")]
        [UsedFunctions("")]
        public void PostEditSetupAssistInRangeLowerCheck(DtmMethodArgument arg)
        {
            arg.Variables.GetVariable("SetupAssist_InRangeLowerValue").SetOnlineValue(arg.Variables.GetVariable("Level_ProportionalValueAndLinValues_Value2").ValueDbl);
        }

        /// <summary>
        /// Only acts when the context's device type id decodes to the pb bus type; for every other
        /// bus type the call does nothing. It passes the temperature unit's ValueDbl to
        /// SetOnlineValue on PA_TB1_TemperatureUnit_UnitCode.
        /// </summary>
        [DtmFunction("Bei Profibus: Beim Ändern der Temperatureinheit, diese auf PA_TB1_TemperatureUnit_UnitCode schreiben")]
        [UsedVariables("PA_TB1_TemperatureUnit_UnitCode,DeviceUnits_TemperatureUnit")]
        [UsedFunctions("")]
        public void PostEditTemperatureUnit(DtmMethodArgument arg)
        {
            var dtmContext = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);

            // Fall Bus-Schnittstelle: 3 (PB: 6.0)
            if (dtmContext.BusType == ZalvarenSubDeviceId.BusTypes.pb)
            {
                arg.Variables.GetVariable("PA_TB1_TemperatureUnit_UnitCode").SetOnlineValue(arg.Variables.GetVariable("DeviceUnits_TemperatureUnit").ValueDbl);
            }
        }
    }
}
