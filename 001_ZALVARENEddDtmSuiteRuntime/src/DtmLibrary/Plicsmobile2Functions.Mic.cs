/*
 * Supplies device-specific behaviour for a DTM: it decides which function blocks appear in the
 * block tree, fills in block variables once device data has been read, and answers the many
 * visibility, enabled and text questions the user interface asks. All of these read device values
 * from an InstanceVariables set, either as global variables or per block in the CB, FB, MB and EB
 * groups. Apart from UpdateBlockConfig, which adds blocks and variables, and the PreEdit/PostEdit
 * pair, which copy a file number back and forth, every method only reads values and returns a
 * result. Several predicates build on others, for example BatteryAvailable, InputPinAvailable and
 * IsNotVisUsed, and the event-list predicates all work on the MB block given by arg.BlockNo.
 */
using System;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.Text;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Overrides hooks of MetScanPrMethods and adds DtmFunction-tagged methods; block variables are
    /// looked up with a name, a group name and a one-based block number, as the loops starting at 1
    /// show.
    /// </summary>
    public class Plicsmobile2Functions : MetScanPrMethods
    {
        public Plicsmobile2Functions()
        {
        }

        /// <summary>
        /// Only blocks of type "FB" can be included; every other block type returns false without
        /// looking at any data.
        /// </summary>
        public override bool BlockArrayNodeFilter(int blockNo, string blockType, string blockPhys, InstanceVariables devData, int parentBlockNo, DtmContext context)
        {
            bool IncludeNode = false;
            if (blockType == "FB")
            {
                ByteArray FbList = new ByteArray(devData.GetVariable("FbList").ValueStr);
                // The one-based block number is turned into a zero-based bit index, so FB block 3
                // is decided by bit 2 of the ByteArray built from the FbList string.
                IncludeNode = FbList.GetBit(blockNo - 1);
            }

            return IncludeNode;
        }

        [DtmFunction("Batterie ist angeschlossen und Online-Verbindung")]
        [UsedVariables("BatteryStatus")]
        [UsedFunctions("BatteryAvailable")]
        public bool BatteryExchangeVisible(DtmMethodArgument arg)
        {
            // BatteryAvailable is checked first, and because && short-circuits the communication
            // state is only consulted when a battery is reported.
            return BatteryAvailable(arg) && arg.Context.CommunicationPossible;
        }

        [DtmFunction("Batterie ist angeschlossen")]
        [UsedVariables("BatteryStatus")]
        [UsedFunctions("")]
        public bool BatteryAvailable(DtmMethodArgument arg)
        {
            // Only the exact string "-1" counts as no battery; any other value, an empty string
            // included, is treated as a connected battery.
            return  arg.Variables.GetVariable("BatteryStatus").ValueStr != "-1";
        }

        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("IsMstActive")]
        public string PM2MstActivationInfo(DtmMethodArgument arg)
        {
            // The "---" start value is always overwritten, since both branches below assign a
            // dictionary text.
            string retVal = "---";

            // The result depends only on IsMstActive: text "5253" when it returns true, text "156"
            // otherwise.
            if (IsMstActive(arg))
            {
                retVal = arg.Dictionary.Text("5253");
            }
            else
            {
                retVal = arg.Dictionary.Text("156");
            }

            return retVal;
        }

        /// <summary>
        /// Config blocks: all data is stored in blocks
        /// </summary>
        public override void UpdateBlockConfig(DtmContext context, InstanceVariables devData, Parameters parList)
        {
            // the base class create the Device internal structure for the instance variables in InitInstanceData.
            // At this time no device data is known.
            // In UpdateBlockConfig the data is already read. So the internal structure is updated.
            BlockBuilder blocks = new BlockBuilder(devData, parList);

            //Create Blocks CB
            for (int cbNo = 1; cbNo <= devData.GetVariable("MaxCbCount").ValueInt; cbNo++)
            {
                // A CB block is created only when its CbType variable is missing, so blocks
                // already built from device data are left alone and calling this again adds
                // nothing twice.
                if (devData.GetVariable("CbType", "CB", cbNo) == null)
                {
                    blocks.CreateBlock(cbNo, GetNewCbBlock(cbNo));
                }
            }

            // Each parameter gets its own try block, so a failure for one parameter is reported
            // and the loop goes on with the next one; an exception thrown inside the FB loop skips
            // that parameter's remaining FB blocks.
            foreach (Parameter p in parList.Items)
            {
                try {
                    //Create Block FB
                    for (int fbNo = 1; fbNo <= devData.GetVariable("MaxFbCount").ValueInt; fbNo++)
                    {
                        // BlockType is read separately for every FB number, so the same parameter
                        // may belong to FB in one block and to another type in the next; "none" is
                        // the fallback passed to the lookup.
                        var blockType = (string)p.GetPropertyValue("BlockType", null, null, null, "", fbNo, "none");
                        // A variable is only added when the parameter is an FB parameter and that
                        // FB block does not hold it yet, which keeps values read from the device
                        // intact.
                        if ((blockType == "FB") && (devData.GetVariable(p.Name, "FB", fbNo) == null))
                        {
                            // all have a Default property
                            string defValue = "";
                            // When the parameter has no Default property, the new variable starts
                            // with an empty string.
                            ElementProperty pDefault = p.PropertyList.GetItemByName("Default");
                            if (pDefault != null)
                                defValue = (string)pDefault.GetValue(context, devData, null, "", 0, null);

                            // Every added parameter is stored as an Ascii variable in group "FB",
                            // whatever its real data type is.
                            InstanceVariable fbParam = new InstanceVariable(p.Name, InstanceVariables.InstanceDataTypes.Ascii, fbNo, "FB"); // Attention, store all in block FB !!!
                            fbParam.ValueStr = defValue;
                            // Blocks is indexed from zero while block numbers start at one, so FB
                            // block 1 lives at Blocks[0]; the FB group must already contain at
                            // least fbNo blocks.
                            devData.Groups["FB"].Blocks[fbNo - 1].Variables.Add(fbParam);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The parameter name and the exception message are passed to the context's
                    // error handler and the exception is not rethrown.
                    context.OnError("Error while adding Parameter " + p.Name + "\n" + ex.Message);
                }
            }

            // Block 16 is handled on its own: when it has no FbTag variable after the loops, it is
            // created with a fixed BlockDefFBPMobile2 definition.
            if (devData.GetVariable("FbTag", "FB", 16) == null)
            {
                blocks.CreateBlock(16, new BlockDefFBPMobile2("16", "TAG No. 16"));
            }
        }

        [DtmFunction("")]
        [UsedVariables("FirmwareVersionAscii")]
        [UsedFunctions("")]
        public override string GetFirmwareVersionAscii(DtmMethodArgument arg)
        {
            // The result stays an empty string when the chosen version variable does not exist.
            string retVal = "";

            DeviceVersionInfo fwVersion = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueStr);
            // The composite version number picks the source: at 1000200 or above the device's own
            // ASCII version text is shown, below it the numeric FirmwareVersion is formatted by
            // DeviceVersionInfo.
            if (fwVersion.Composite >= 1000200)
            {
                var var = arg.Variables.GetVariable("FirmwareVersionAscii");
                if (var != null)
                {
                    // Until the variable's status is allDataLoaded, "---" is returned instead of a
                    // value that may not have been read yet.
                    if (var.Status == InstanceVariables.InstanceDataStatusTypes.allDataLoaded)
                    {
                        retVal = var.ValueStr;
                    }
                    else
                    {
                        retVal = "---";
                    }
                }
            }
            else
            {
                var var = arg.Variables.GetVariable("FirmwareVersion");
                if (var != null)
                {
                    if (var.Status == InstanceVariables.InstanceDataStatusTypes.allDataLoaded)
                    {
                        // Below the threshold the version text is produced by
                        // DeviceVersionInfo.ToString from the raw FirmwareVersion string.
                        retVal = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueStr).ToString();
                    }
                    else
                    {
                        retVal = "---";
                    }
                }
            }
            return retVal;
        }

        [DtmFunction("Mapping der Technologie für Man. Providereinstellungen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string GetManProviderTechnology(DtmMethodArgument arg, string technology)
        {
            // Dictionary text "6178" is the result for any code that the switch does not list.
            string retVal = arg.Dictionary.Text("6178");
            // Codes "0" to "7" map to fixed names, for example "2" gives "UMTS" and "7" gives
            // "LTE"; "8", an empty string or null keep the dictionary text.
            switch (technology)
            {
                case "0":
                    retVal = "GSM";
                    break;
                case "1":
                    retVal = "GSM COMPACT";
                    break;
                case "2":
                    retVal = "UMTS";
                    break;
                case "3":
                    retVal = "GSM with EDGE";
                    break;
                case "4":
                    retVal = "UTRAN with HSDPA";
                    break;
                case "5":
                    retVal = "UTRAN with HSUPA";
                    break;
                case "6":
                    retVal = "UTRAN with HSDPA and HSUPA";
                    break;
                case "7":
                    retVal = "LTE";
                    break;
            }
            return retVal;
        }
        [DtmFunction("Bluetooth PIN sichtbar")]
        [UsedVariables("BluetoothEnabled")]
        [UsedFunctions("")]
        public bool BluetoothPinVisible(DtmMethodArgument arg)
        {
            // Only the value 1 makes the PIN visible; 0 and any other value hide it.
            return arg.Variables.GetVariable("BluetoothEnabled").ValueInt == 1;
        }

        /// <summary>
        /// Disable the Configpage 
        /// All functions have to be migrated to DTM functions
        /// </summary>
        public override bool ConfigPageVisible(DtmContext context)
        {
            return false;
        }

        [DtmFunction("Button für Anwendung sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool StartSIMPinAssistent(DtmMethodArgument arg)
        {
            return true;
        }

        public override string SgHeaderTextCol2(DtmMethodArgument arg)
        {
            return "";
        }

        [DtmFunction("DTM Trend verfügbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool DtmTrendAvailable(string subDeviceTypeId)
        {
            return false;
        }

        [DtmFunction("")]
        [UsedVariables("MaxMbCount,MbType")]
        [UsedFunctions("")]
        public bool PowerSavingModeAvailable(DtmMethodArgument arg)
        {
            // Power saving starts as allowed and stays allowed when MaxMbCount is 0 or no MB block
            // has an MbType variable.
            bool retval = true;
            for (int mbNo = 1; mbNo <= arg.Variables.GetVariable("MaxMbCount").ValueInt; ++mbNo)
            {
                InstanceVariable type = arg.Variables.GetVariable("MbType", "MB", mbNo);
                if (type != null)
                {
                    // The first MB block with MbType 3, or with MbType 2 while no battery is
                    // present, turns the result to false and ends the search; with MbType 2 and a
                    // battery the loop carries on.
                    if (type.ValueInt == 3 || (type.ValueInt == 2 && !BatteryAvailable(arg)))
                    {
                        retval = false;
                        break;
                    }
                }
            }
            return retval;
        }

        //Kombibetrieb only for firmware range B
        // PSM-36469
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool CombiOperationAvailable(DtmMethodArgument arg)
        {

            // The result is exactly what IsCompatibleVersion returns for "B" and the current
            // variables.
            if (IsCompatibleVersion("B", arg.Variables))
            { return true; }
            return false;
        }

        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool HardwareExchangeSupported(DtmContext context)
        {
            return true;
        }

        [DtmFunction("Enabled für PppModemApn")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool PppModemApnEnabled(DtmMethodArgument arg)
        {
            return true;
        }

        [DtmFunction("Vorlaufzeit Sensor nur sichtbar im Energiesparmodus")]
        [UsedVariables("PmContinous")]
        [UsedFunctions("IsZalvarenService")]
        public bool SensorLeadTimeVisible(DtmMethodArgument arg)
        {
            bool retVal = false;
            // The service check is made on the function set found for the context's
            // FunctionNameSpace, not on this instance; PmContinous is only read when that check
            // passes, and it must then equal 1.
            if (GetFunctionsByNamespace(arg.Context.FunctionNameSpace).IsZalvarenService(arg) && (arg.Variables.GetVariable("PmContinous").ValueInt == 1))
            {
                retVal = true;
            }
            return retVal;
        }

        #region GPS

        [DtmFunction("GPS-Daten nur bei eingeschaltetem GPS und Online möglich")]
        [UsedVariables("GpsState")]
        [UsedFunctions("")]
        public bool GpsLocationVisible(DtmMethodArgument arg)
        {

            // Both conditions are required: an online connection and GpsState equal to 1; anything
            // else returns false.
            if (arg.Context.CommunicationPossible)
            {
                if (arg.Variables.GetVariable("GpsState").ValueInt == 1)
                {
                    return true;
                }
            }

            return false;
        }

        [DtmFunction("GPS-Daten in Maps nur bei eingeschaltetem GPS,Online und bei richtigen Werten möglich ")]
        [UsedVariables("GpsState, GPSPosition")]
        [UsedFunctions("")]
        public bool GpsLocationButtonEnabled(DtmMethodArgument arg)
        {

            if (arg.Context.CommunicationPossible)
            {


                // Besides GPS being on, the position must be neither empty nor "---", the text
                // this class also uses for values that are not loaded.
                if ((arg.Variables.GetVariable("GpsState").ValueInt == 1) &&
                    (arg.Variables.GetVariable("GPSPosition").ValueStr != "") &&
                    (arg.Variables.GetVariable("GPSPosition").ValueStr != "---"))
                {
                    return true;
                }
            }

            return false;
        }


        #endregion

        #region Router

        [DtmFunction("LUCOM-Mobilfunkrouter anwählbar?")]
        [UsedVariables("")]
        [UsedFunctions("IsCompatibleVersion,IsEthernetCommunication")]
        public override bool LucomRouterActiveVisible(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("LUCOM-Mobilfunkrouter Einstellungen sichtbar?")]
        [UsedVariables("LucomRouterActive")]
        [UsedFunctions("IsCompatibleVersion,IsZalvarenService,IsEthernetCommunication")]
        public override bool LucomRouterAdditionalVisible(DtmMethodArgument arg)
        {
            return false;
        }
        #endregion

        #region Login

        [DtmFunction("Keine SIM-Karte eingelegt?")]
        [UsedVariables("GsmState")]
        [UsedFunctions("")]
        public bool NoSimCardAvailable(DtmMethodArgument arg)
        {

            // Bit 4 (mask 0x10) of GsmState is isolated here; for GsmState 0x12 the result is
            // 0x10, for 0x02 it is 0.
            var testsiminstalled = arg.Variables.GetVariable("GsmState").ValueInt & (0x0001 << 4);
            // The masked bit is turned into the text "1" when set and "0" when clear.
            string GsmStateNoSimCard = testsiminstalled == (0x0001 << 4) ? "1" : "0";


            // Returns true when bit 4 is clear: GsmState 0x02 gives "0" and so true, GsmState 0x12
            // gives "1" and so false.
            return GsmStateNoSimCard == "0";
        }

        [DtmFunction("PIN in SIM-Karte nicht aktiviert")]
        [UsedVariables("GsmState")]
        [UsedFunctions("")]
        public bool NoSimCardPinActivated(DtmMethodArgument arg)
        {

            var gsmState = arg.Variables.GetVariable("GsmState").ValueInt;
            // Bit 6 (mask 0x40) is tested; the method returns true when it is clear, so GsmState
            // 0x40 gives false and 0x00 gives true.
            var simpinnotactivated = (gsmState & (0x0001 << 6)) == (0x0001 << 6);
            return !simpinnotactivated;
        }

        [DtmFunction("Login mit PIN anzeigen")]
        [UsedVariables("")]
        [UsedFunctions("NoSimCardAvailable,NoSimCardPinActivated")]
        public bool InputPinAvailable(DtmMethodArgument arg)
        {
            bool retval = false;
            // Both helpers must return false, which means bits 4 and 6 of GsmState must both be
            // set; GsmState 0x50 gives true, 0x10 or 0x40 gives false.
            if (!NoSimCardAvailable(arg) && !NoSimCardPinActivated(arg))
            {
                retval = true;
            }
            return retval;
        }

        [DtmFunction("Login mit PIN anzeigen")]
        [UsedVariables("SimCardPinRemaining")]
        [UsedFunctions("InputPinAvailable")]
        public bool StepEnterPin(DtmMethodArgument arg)
        {
            bool retval = false;

            int SimCardPinRemaining = (arg.Variables.GetVariable("SimCardPinRemaining")).ValueInt;
            // The PIN step needs PIN input to be possible and at least one remaining attempt; a
            // remaining count of 3 shows it, 0 hands over to StepEnterPuk.
            if (InputPinAvailable(arg) && SimCardPinRemaining > 0)
            {
                retval = true;
            }
            return retval;
        }

        [DtmFunction("Login mit PUK u. PIN anzeigen")]
        [UsedVariables("SimCardPinRemaining")]
        [UsedFunctions("InputPinAvailable")]
        public bool StepEnterPuk(DtmMethodArgument arg)
        {
            bool retval = false;

            int SimCardPinRemaining = (arg.Variables.GetVariable("SimCardPinRemaining")).ValueInt;
            // The PUK step is shown only when no PIN attempts remain; a negative remaining count
            // shows neither this step nor the PIN step.
            if (InputPinAvailable(arg) && SimCardPinRemaining == 0)
            {
                retval = true;
            }
            return retval;
        }

        #endregion

        #region Messageliste
        //PSM-36469
        [DtmFunction("Sichtbarkeit Ereignlisliste: Ereignistyp - Listeneintrag Messwert-/Zeitgesteuert")]
        [UsedVariables("MessageListMessageType")]
        [UsedFunctions("")]
        public bool EventTypeValueTimeVisible(DtmMethodArgument arg)
        {

            // A PmContinous value of 1 hides this entry before the message type of the current MB
            // block is even read.
            if (arg.Variables.GetVariable("PmContinous").ValueInt == 1)
            {
                return false;
            }

            else
            {
                // Otherwise the entry is visible for message types 2 and 3 of the MB block given
                // by arg.BlockNo.
                return ((arg.Variables.GetVariable("MessageListMessageType", "MB", arg.BlockNo).ValueInt == 2)
                   || (arg.Variables.GetVariable("MessageListMessageType", "MB", arg.BlockNo).ValueInt == 3));

            }
        }

        //PSM-36469
        [DtmFunction("Sichtbarkeit Ereignlisliste für VIS: Ereignistyp - Listeneintrag Messwertgesteuert/Zeitgesteuert")]
        [UsedVariables("MessageListMessageType,PmContinous,MbPowerScheme")]
        [UsedFunctions("")]
        public bool EventTypeValueMeasValueTimeVisible(DtmMethodArgument arg)
        {
            // Hidden when PmContinous is 1, and also when it is 2 while the current MB block's
            // MbPowerScheme is 2; every other combination shows it.
            if (arg.Variables.GetVariable("PmContinous").ValueInt == 1)
            {
                return false;
            }
            else if (arg.Variables.GetVariable("PmContinous").ValueInt == 2
                && arg.Variables.GetVariable("MbPowerScheme", "MB", arg.BlockNo).ValueInt == 2)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        //PSM-36469
        [DtmFunction("Sichtbarkeit Ereignlisliste: Ereignistyp - Listeneintrag Messwertgesteuert")]
        [UsedVariables("MessageListMessageType,PmContinous,MbPowerScheme")]
        [UsedFunctions("")]
        public bool EventTypeValueMeasValueVisible(DtmMethodArgument arg)
        {
            // Message types 2 and 3 always hide this entry, before any power or battery state is
            // looked at.
            if ((arg.Variables.GetVariable("MessageListMessageType", "MB", arg.BlockNo).ValueInt == 2)
                  || (arg.Variables.GetVariable("MessageListMessageType", "MB", arg.BlockNo).ValueInt == 3))
            {
                return false;
            }

            else if (arg.Variables.GetVariable("PmContinous").ValueInt == 1 && (!BatteryAvailable(arg)))
            {
                // With PmContinous 1 the entry is shown only while a battery is present.
                return false;
            }
            else if (arg.Variables.GetVariable("PmContinous").ValueInt == 2 && 
                arg.Variables.GetVariable("MbPowerScheme", "MB", arg.BlockNo).ValueInt == 2&& 
                (!BatteryAvailable(arg)))
            {
                // With PmContinous 2 and power scheme 2 the entry likewise needs a battery; with
                // PmContinous 2 and any other scheme it stays visible.
                return false;
            }
            else
            {
                
                
                return true;
            }
        }

        //PSM-36469
        [DtmFunction("Sichtbarkeit Ereignlisliste: Ereignistyp - Listeneintrag Statusgesteuert")]
        [UsedVariables("MessageListMessageType,PmContinous,MbPowerScheme")]
        [UsedFunctions("")]
        public bool EventTypeValueStatusVisible(DtmMethodArgument arg)
        {
            // Checked in order: message types 2 and 3 hide it, then PmContinous 1, then
            // PmContinous 2 together with power scheme 2; only what passes all three is visible.
            if ((arg.Variables.GetVariable("MessageListMessageType", "MB", arg.BlockNo).ValueInt == 2)
                  || (arg.Variables.GetVariable("MessageListMessageType", "MB", arg.BlockNo).ValueInt == 3))
            {
                return false;
            }
            else if (arg.Variables.GetVariable("PmContinous").ValueInt == 1)
            {
                return false;
            }
            else if (arg.Variables.GetVariable("PmContinous").ValueInt == 2 && 
                arg.Variables.GetVariable("MbPowerScheme", "MB", arg.BlockNo).ValueInt == 2)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        //PSM-36469
        [DtmFunction("Sichtbarkeit Ereignlisliste: Nachrichteninhalt Listeneintrag Messwert")]
        [UsedVariables("MessageListMessageType")]
        [UsedFunctions("")]
        public bool ContentTypeMeasuredValueVisible(DtmMethodArgument arg)
        {
            // Visible for message types 0 and 1 of the current MB block, which are exactly the
            // types that ContentTypeLogFilesVisible and ContentTypeStatusVisible split between
            // them.
            return ((arg.Variables.GetVariable("MessageListMessageType", "MB", arg.BlockNo).ValueInt == 0)
               || (arg.Variables.GetVariable("MessageListMessageType", "MB", arg.BlockNo).ValueInt == 1));

        }

        //PSM-36469
        [DtmFunction("Sichtbarkeit Ereignlisliste: Nachrichteninhalt Log-Dateien (Ereignislog, Debug.log...")]
        [UsedVariables("MessageListMessageType")]
        [UsedFunctions("IsZalvarenService")]
        public bool ContentTypeLogFilesVisible(DtmMethodArgument arg)
            // PSM-36469
        {
            // Needs message type 0 and a passing service check; the service check is skipped when
            // the type is not 0.
            return ((arg.Variables.GetVariable("MessageListMessageType", "MB", arg.BlockNo).ValueInt == 0)
               && IsZalvarenService(arg));
        }
        //PSM-36469
        [DtmFunction("Sichtbarkeit Ereignlisliste: Nachrichteninhalt Listeneintrag Status")]
        [UsedVariables("MessageListMessageType")]
        [UsedFunctions("")]
        public bool ContentTypeStatusVisible(DtmMethodArgument arg)
        {

            // This and the next two methods each show their element for a single message type: 1
            // here, 3 and 2 below.
            return ((arg.Variables.GetVariable("MessageListMessageType", "MB", arg.BlockNo).ValueInt == 1));

        }
        //PSM-36469
        [DtmFunction("Sichtbarkeit Ereignlisliste: Nachrichteninhalt VIS unverschlüsselt")]
        [UsedVariables("MessageListMessageType")]
        [UsedFunctions("")]
        public bool ContentTypeVisUncodedVisible(DtmMethodArgument arg)
        {

            return ((arg.Variables.GetVariable("MessageListMessageType", "MB", arg.BlockNo).ValueInt == 3));

        }

        //PSM-36469
        [DtmFunction("Sichtbarkeit Ereignlisliste: Nachrichteninhalt VIS")]
        [UsedVariables("MessageListMessageType")]
        [UsedFunctions("")]
        public bool ContentTypeVisVisible(DtmMethodArgument arg)
        {
            return ((arg.Variables.GetVariable("MessageListMessageType", "MB", arg.BlockNo).ValueInt == 2));

        }
        //PSM-36469
        [DtmFunction("Ereignisliste: Bedienbarkeit Nachrichteninhalt")]
        [UsedVariables("MessageListMessageType")]
        [UsedFunctions("")]
        public bool MessageListContentTypeEnabled(DtmMethodArgument arg)
        {
            bool retval = true;
            // Types 2 and 3 make the content type read-only.
            if ((arg.Variables.GetVariable("MessageListMessageType", "MB", arg.BlockNo).ValueInt == 2)
                || (arg.Variables.GetVariable("MessageListMessageType", "MB", arg.BlockNo).ValueInt == 3))
            {
                retval = false;
            }

            // Type 0 is editable only when the service check passes; this second check can only
            // turn the result to false, never back to true.
            if ((arg.Variables.GetVariable("MessageListMessageType", "MB", arg.BlockNo).ValueInt == 0) && !IsZalvarenService(arg))
            {
                retval = false;
            }

            return retval;

        }
        [DtmFunction("Ereignisliste: Auswahlmöglichkeit Nachrichtentyp: VIS")]
        [UsedVariables("MaxMbCount,MbFileType")]
        [UsedFunctions("")]
        public bool IsNotVisUsed(DtmMethodArgument arg)
        {
            //PSM-40195
            if (arg.Variables.GetVariable("PmContinous").ValueInt == 2)
            {
                // In this branch, other MB blocks that use a VIS file type are counted separately
                // for MbPowerScheme 1 and MbPowerScheme 2.
                int NoOfMbsWithVisMbPwrSchemeGraue = 0;
                int NoOfMbsWithVisMbPwrSchemeViolett = 0;

                for (int mbNo = 1; mbNo <= arg.Variables.GetVariable("MaxMbCount").ValueInt; ++mbNo)
                {
                    InstanceVariable type = arg.Variables.GetVariable("MbFileType", "MB", mbNo);
                    if (type != null)
                    {
                        // The block being edited (arg.BlockNo) is skipped, so its own VIS
                        // selection never blocks itself.
                        if ((mbNo != arg.BlockNo) && IsFileTypeVis(type.ValueInt))
                        {
                            type = arg.Variables.GetVariable("MbPowerScheme", "MB", mbNo);
                            if (type != null)
                            {
                                if (type.ValueInt == 1)
                                {
                                    NoOfMbsWithVisMbPwrSchemeGraue++;
                                }
                                if (type.ValueInt == 2)
                                {
                                    NoOfMbsWithVisMbPwrSchemeViolett++;
                                }
                            }
                            else
                            {
                                // An other VIS block without an MbPowerScheme variable is counted
                                // for both schemes, so it blocks VIS selection whatever the
                                // current block's scheme is.
                                NoOfMbsWithVisMbPwrSchemeGraue++;
                                NoOfMbsWithVisMbPwrSchemeViolett++;
                            }
                        }
                    }
                }

                // The current block's scheme picks the counter: with scheme 2 and one other VIS
                // block using scheme 1, the scheme-2 counter is 0 and VIS may be selected; a
                // scheme other than 1 or 2 always falls through to false.
                int mbPwrScheme = arg.Variables.GetVariable("MbPowerScheme", "MB", arg.BlockNo).ValueInt;
                if ((NoOfMbsWithVisMbPwrSchemeGraue == 0 && mbPwrScheme == 1)
                    || (NoOfMbsWithVisMbPwrSchemeViolett == 0 && mbPwrScheme == 2))
                {
                    return true;
                }
            }
            else
            {
                // Outside PmContinous 2 there is no split by scheme: any other MB block with a VIS
                // file type forbids VIS, and with none it is allowed.
                for (int mbNo = 1; mbNo <= arg.Variables.GetVariable("MaxMbCount").ValueInt; ++mbNo)
                {
                    InstanceVariable type = arg.Variables.GetVariable("MbFileType", "MB", mbNo);
                    if (type != null)
                    {
                        if ((mbNo != arg.BlockNo) && IsFileTypeVis(type.ValueInt))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }

            // Only reached from the PmContinous 2 branch when the current block's scheme already
            // has another VIS block.
            return false;
        }

        [DtmFunction("Ereignisliste: Auswahlmöglichkeit Nachrichtentyp: VIS")]
        [UsedVariables("")]
        [UsedFunctions("IsNotVisUsed,IsZalvarenService")]
        public bool IsNotVisUsedService(DtmMethodArgument arg)
        {

            // IsNotVisUsed is evaluated first, and the service check only runs when VIS is still
            // free.
            return IsNotVisUsed(arg) && IsZalvarenService(arg);
        }

        [DtmFunction("Ereignisliste: Ist VIS ausgewählt?")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool IsFileTypeVis(int MbFileType)
        {
            // Only the values 60, 61, 63 and 64 count as VIS; 62, which AccuStateVisAvailable
            // looks for, is not one of them.
            return (MbFileType == 60)
                || (MbFileType == 61)
                || (MbFileType == 63)
                || (MbFileType == 64);
        }

        //PSM-36469
        [DtmFunction("Sichtbarkeit Ereignlisliste: Nachrichteninhalt VIS")]
        [UsedVariables("MessageListMessageType")]
        [UsedFunctions("")]
        public bool MbIntervalVisVisible(DtmMethodArgument arg)
        {
            // Same test as ContentTypeVisVisible: only message type 2 of the current MB block
            // shows the interval.
            return (arg.Variables.GetVariable("MessageListMessageType", "MB", arg.BlockNo).ValueInt == 2);

        }

        //PSM-36469
        [DtmFunction("Ereignisliste: Dateinummer anzeigen(Nachrichteninhalt benutzerdefiniert auf generischer Seite (APP)")]
        [UsedVariables("MessagetListContentType,MessagetListFileNo")]
        [UsedFunctions("")]
        public bool MessageListFileNoVisible(DtmMethodArgument arg)
        {
            // Shown only for content type 10 of the current MB block.
            if (arg.Variables.GetVariable("MessagetListContentType", "MB", arg.BlockNo).ValueInt == 10)
            {
                return true;
            }
            return false;
        }

        [DtmFunction("Ereignisliste: Dateinummer vorbelegen")]
        [UsedVariables("MbFileType,MessagetListFileNo")]
        [UsedFunctions("")]
        public void PreEditMessageListFileNo(DtmMethodArgument arg)
        {
            // Blocks without an MbFileType variable are left alone, so nothing is copied.
            if (arg.Variables.GetVariable("MbFileType", "MB", arg.BlockNo) == null)
            {
                return;
            }
            // The block's file type is copied into the global MessagetListFileNo, which has no
            // block number and is therefore shared by all MB blocks while one of them is being
            // edited.
            arg.Variables.GetVariable("MessagetListFileNo").ValueInt = arg.Variables.GetVariable("MbFileType", "MB", arg.BlockNo).ValueInt;
        }

        //PSM-36469
        [DtmFunction("Ereignisliste: Dateinummer vorbelegen")]
        [UsedVariables("MbFileType,MessagetListFileNo")]
        [UsedFunctions("")]
        public void PostEditMessageListFileNo(DtmMethodArgument arg)
        {
            // Same guard as the pre-edit step: without an MbFileType variable on this block
            // nothing is written.
            if (arg.Variables.GetVariable("MbFileType", "MB", arg.BlockNo) == null)
            {
                return;
            }
            // The edited number goes back into the current block's MbFileType; if
            // PreEditMessageListFileNo did not run for this block first, the shared value from an
            // earlier edit of another block would be written.
            arg.Variables.GetVariable("MbFileType", "MB", arg.BlockNo).ValueInt = arg.Variables.GetVariable("MessagetListFileNo").ValueInt;
        }

        //PSM-36469
        [DtmFunction("Ereignisliste: Dateinummer anzeigen(Nachrichteninhalt benutzerdefiniert")]
        [UsedVariables("MessageListMessageType")]
        [UsedFunctions("")]
        public bool MbFileTypeVisible(DtmMethodArgument arg)
        {
            bool retVal = true;
            // A missing MbFileType variable hides the field before the switch reads its value.
            if (arg.Variables.GetVariable("MbFileType", "MB", arg.BlockNo) == null)
            {
                return false;
            }

            // Listed file types hide the field and every other value shows it; for example 62
            // shows it while 60 hides it.
            switch (arg.Variables.GetVariable("MbFileType", "MB", arg.BlockNo).ValueInt)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 11:
                case 13:
                case 60:
                case 61:
                case 63:
                case 64:
                case 100:
                case 224:
                case 225:
                case 238:
                case 240:
                case 241:
                case 242:
                    retVal = false;
                    break;
                default:
                    retVal = true;
                    break;
            }
            return retVal;

        }

        //PSM-36469
        [DtmFunction("Sichtbarkeit Notiz zur Abhängigkeit zwischen Energiesparmodus und Ereignisliste")]
        [UsedVariables("")]
        [UsedFunctions("PowerSavingModeAvailable")]
        public bool PowerSavingModeNoteVisible(DtmMethodArgument arg)
        {
            // Returns the opposite of PowerSavingModeAvailable, so the note appears exactly when
            // power saving is not allowed.
            if (PowerSavingModeAvailable(arg) == true)
            {
                return false;
            }
            return true;
        }

        [DtmFunction("Sichtbarkeit Ereignisliste-Versandzeit: Versand erfolgt alle")]
        [UsedVariables("MbModeSel")]
        [UsedFunctions("")]
        public bool MbIntervalVisible(DtmMethodArgument arg)
        {
            // Only MbModeSel 2 of the current MB block shows the interval setting.
            if (arg.Variables.GetVariable("MbModeSel", "MB", arg.BlockNo).ValueInt == 2)
            {
                return true;
            }
            return false;
        }

        [DtmFunction("Sichtbarkeit Ereignisliste-Messwertspeicher: Versand erfolgt alle")]
        [UsedVariables("MbModeSel")]
        [UsedFunctions("")]
        public bool MbMeasuredIntervalVisible(DtmMethodArgument arg)
        {
            // This check reads the global MbMeasuredMode, not a per-block value, and shows the
            // interval only for value 1.
            if (arg.Variables.GetVariable("MbMeasuredMode").ValueInt == 1)
            {
                return true;
            }
            return false;
        }

        [DtmFunction("Sichtbarkeit Ereignisliste-Versandzeitpunkt: Versandzeitpunkt bei Einstellung Zeitpunkt")]
        [UsedVariables("MbSendingTimeDay")]
        [UsedFunctions("")]
        public bool MbTriggerModeTimeVisible(DtmMethodArgument arg)
        {
            // MbModeSel 0 of the current block shows the fixed sending time.
            return (arg.Variables.GetVariable("MbModeSel", "MB", arg.BlockNo).ValueInt == 0);
        }

        [DtmFunction("Sichtbarkeit Ereignisliste-Versandzeitpunkt: Start- und Stopzeit bei Einstellung Zeitintervall")]
        [UsedVariables("MbSendingTimeDay,MbModeSel")]
        [UsedFunctions("")]
        public bool MbStartStopTimeVisible(DtmMethodArgument arg)
        {
            // Needs the global MbSendingTimeDay to be 0 and MbModeSel 2, so this is only ever
            // shown together with the interval from MbIntervalVisible.
            if (arg.Variables.GetVariable("MbSendingTimeDay").ValueInt == 0
                && arg.Variables.GetVariable("MbModeSel", "MB", arg.BlockNo).ValueInt == 2)
            {
                return true;
            }
            return false;
        }

        [DtmFunction("Sichtbarkeit Ereignisliste-Messwertgesteuerter Versand: Anzeige der Messwerte(Sensorwert/Prozent/Lin-Prozent/Skaliert)")]
        [UsedVariables("EbValueSel_0,MbSourceBlock")]
        [UsedFunctions("")]
        public bool MsgEbValue_0Visible(DtmMethodArgument arg)
        {
            // The current MB block's MbSourceBlock names an EB block, and EbValueSel_0 of that EB
            // block decides visibility; any value other than 255 shows it, and the next four
            // methods do the same for indices 7, 4, 5 and 6.
            int srcBlock = arg.Variables.GetVariable("MbSourceBlock", "MB", arg.BlockNo).ValueInt;
            return (arg.Variables.GetVariable("EbValueSel_0", "EB", srcBlock).ValueInt != 255);
        }

        [DtmFunction("Sichtbarkeit Ereignisliste-Messwertgesteuerter Versand: Anzeige der Messwerte(PV)")]
        [UsedVariables("EbValueSel_7,MbSourceBlock")]
        [UsedFunctions("")]
        public bool MsgEbValue_7Visible(DtmMethodArgument arg)
        {
            // Same lookup through MbSourceBlock, testing EbValueSel_7 of the source EB block
            // against 255.
            int srcBlock = arg.Variables.GetVariable("MbSourceBlock", "MB", arg.BlockNo).ValueInt;
            return (arg.Variables.GetVariable("EbValueSel_7", "EB", srcBlock).ValueInt != 255);
        }

        [DtmFunction("Sichtbarkeit Ereignisliste-Messwertgesteuerter Versand: Anzeige der Messwerte(SV)")]
        [UsedVariables("EbValueSel_4,MbSourceBlock")]
        [UsedFunctions("")]
        public bool MsgEbValue_4Visible(DtmMethodArgument arg)
        {
            int srcBlock = arg.Variables.GetVariable("MbSourceBlock", "MB", arg.BlockNo).ValueInt;
            return (arg.Variables.GetVariable("EbValueSel_4", "EB", srcBlock).ValueInt != 255);
        }

        [DtmFunction("Sichtbarkeit Ereignisliste-Messwertgesteuerter Versand: Anzeige der Messwerte(TV)")]
        [UsedVariables("EbValueSel_5,MbSourceBlock")]
        [UsedFunctions("")]
        public bool MsgEbValue_5Visible(DtmMethodArgument arg)
        {
            int srcBlock = arg.Variables.GetVariable("MbSourceBlock", "MB", arg.BlockNo).ValueInt;
            return (arg.Variables.GetVariable("EbValueSel_5", "EB", srcBlock).ValueInt != 255);
        }

        [DtmFunction("Sichtbarkeit Ereignisliste-Messwertgesteuerter Versand: Anzeige der Messwerte(QV)")]
        [UsedVariables("EbValueSel_6,MbSourceBlock")]
        [UsedFunctions("")]
        public bool MsgEbValue_6Visible(DtmMethodArgument arg)
        {
            int srcBlock = arg.Variables.GetVariable("MbSourceBlock", "MB", arg.BlockNo).ValueInt;
            return (arg.Variables.GetVariable("EbValueSel_6", "EB", srcBlock).ValueInt != 255);
        }

        [DtmFunction("Sichtbarkeit Ereignisliste-Format: Zusätzliche Statusdatei als Anhang)")]
        [UsedVariables("MbFileType")]
        [UsedFunctions("")]
        public bool MbFormatAddStateFileVisible(DtmMethodArgument arg)
        {
            int fileType = arg.Variables.GetVariable("MbFileType", "MB", arg.BlockNo).ValueInt;

            // File types 20 and 22 hide the extra status file option; every other value, 0
            // included, shows it.
            if (fileType == 20 || fileType == 22)
            {
                return false;
            }

            return true;
        }

        [DtmFunction("Bedienbarkeit Ereignisliste-Format: Zusätzliche Statusdatei als Anhang)")]
        [UsedVariables("MbFileType")]
        [UsedFunctions("")]
        public bool MbFormatAddStateFileEnabled(DtmMethodArgument arg)
        {

            // File type 0 leaves the option visible but disabled; MbFormatAddStateFileVisible
            // applies its own separate rule.
            if (arg.Variables.GetVariable("MbFileType", "MB", arg.BlockNo).ValueInt == 0)
            {
                return false;
            }
            return true;
        }

        //PSM-36469
        [DtmFunction("Sichtbarkeit der Umschaltschwellen bei Energieschema Kombibetrieb)")]
        [UsedVariables("PmContinous")]
        [UsedFunctions("")]
        public bool PowerManagementCombinationVisible(DtmMethodArgument arg)
        {
            // PmContinous 2 is the only value that shows these thresholds; MbPowerSchemeVisible
            // below uses the same condition.
            if (arg.Variables.GetVariable("PmContinous").ValueInt == 2)
            {
                return true;
            }
            return false;
        }

        //PSM-36469
        [DtmFunction("Sichtbarkeit des Energieschemas bei Kombibetrieb")]
        [UsedVariables("PmContinous")]
        [UsedFunctions("")]
        public bool MbPowerSchemeVisible(DtmMethodArgument arg)
        {
            if (arg.Variables.GetVariable("PmContinous").ValueInt == 2)
            {
                return true;
            }
            return false;
        }

        [DtmFunction("Sichtbarkeit für die Einstellung Akku/Batteriestatus bei VIS-Event")]
        [UsedVariables("PmContinous,MbPowerScheme")]
        [UsedFunctions("BatteryAvailable")]
        public bool AccuStateVis(DtmMethodArgument arg)
        {

            // Without a battery the setting is always hidden.
            if (BatteryAvailable(arg))
            {

                // With a battery and PmContinous other than 2 it is always shown.
                if (arg.Variables.GetVariable("PmContinous").ValueInt != 2)
                {
                    return true;
                }
                else
                {
                    var pwrScheme = arg.Variables.GetVariable("MbPowerScheme", "MB", arg.BlockNo);

                    // With PmContinous 2 the current MB block must have an MbPowerScheme variable
                    // equal to 2; a missing variable hides the setting.
                    if (pwrScheme != null && pwrScheme.ValueInt == 2)
                    {
                        return true;
                    }
                }

            }

            return false;
        }
         

        [DtmFunction("Eigener MB für Akku/Batteriestatus bei VIS-Event schon aktiviert?")]
        [UsedVariables("MaxMbCount,MbFileType")]
        [UsedFunctions("")]
        public int AccuStateVisAvailable(DtmMethodArgument arg)
        {
            // Searches MB blocks in ascending order and returns the number of the first one with
            // MbFileType 62.
            for (int mbNo = 1; mbNo <= arg.Variables.GetVariable("MaxMbCount").ValueInt; ++mbNo)
            {
                InstanceVariable type = arg.Variables.GetVariable("MbFileType", "MB", mbNo);
                if (type != null)
                {
                    if (type.ValueInt == 62)
                    {
                        return mbNo;
                    }
                }
            }
            // Block numbers start at 1, so 0 means no block with file type 62 was found, including
            // when MaxMbCount is 0.
            return 0;
        }

        //PSM-36479
        [DtmFunction("Abfrage, ob noch ein MB für das Akku/Batteriestatus beim VIS-Event verfügbar ist. Möglich nur im Kombibetrieb-Energiesparmodus")]
        [UsedVariables("MaxMbCount,MbType")]
        [UsedFunctions("")]
        public int AccuStateVisPossible(DtmMethodArgument arg)
        {
            // Returns the number of the first MB block whose MbType is 0, scanning from block 1
            // upward; blocks without an MbType variable are skipped.
            for (int mbNo = 1; mbNo <= arg.Variables.GetVariable("MaxMbCount").ValueInt; ++mbNo)
            {
                InstanceVariable type = arg.Variables.GetVariable("MbType", "MB", mbNo);
                if (type != null)
                {
                    if (type.ValueInt == 0)
                    {
                        return mbNo;
                    }
                }
            }
            // 0 means no MB block with MbType 0 exists, since a real block number is never 0.
            return 0;
        }

        #endregion

    }

}
