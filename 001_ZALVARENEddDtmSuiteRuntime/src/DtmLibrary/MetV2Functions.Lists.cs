/*
 * Supplies named callbacks for a device-parameterization runtime: predicates that return true when
 * a field may be edited, post-edit handlers that rewrite dependent instance variables after a user
 * change, and builders of selection lists for drop-downs. Every method reads and writes state only
 * through the DtmMethodArgument: its Variables store, addressed by variable name, group ("FB",
 * "AB", "TB") and block number, plus Context, Dictionary for localized texts and BlockNo of the
 * block being handled. TotalizerEnabled and PostEditTotalizerEnabled branch on the same
 * block-1-or-two-channel-block-2 test. NewAbCurrentMode rebuilds an output block and then calls
 * ChangeAbUnitValue so the rebuilt block's unit follows its source FB block. Many lists register
 * items with AddExt and a predicate, then pass arg.GenerateMaxEnumList to FilterVisibleItems
 * before returning.
 */
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Library methods for DTM VEGAMET2xx
    /// </summary>
    public partial class MetV2Functions : MetScanPrMethods
    {
        #region Summenz�hler

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Aktivierter Summenz�hler im Assistent ausgrauen")]
        [UsedVariables("FbTotalizerEnabled")]
        [UsedFunctions("")]
        public bool TotalizerEnabled(DtmMethodArgument arg)//<Name%>TotalizerEnabled</Name>
        {
            //<Diag%>Hilfsmethode Enable Summenz�hler im Assistent nicht f�r gleichzeitig aktivierte Summenz�hler anzeigen</Diag>

            if (arg.AssistantMode)
            {

                // The test accepts block 1 unconditionally and block 2 only when
                // IsTwoChannelApplication holds; any other block skips the check and ends at
                // return true, e.g. BlockNo 3 in assistant mode is always editable.
                if (arg.BlockNo == 1 || (arg.BlockNo == 2 && IsTwoChannelApplication(arg)))
                {
                    // Reads the totalizer flag of the same FB block; a value of exactly 1 greys
                    // the field out, while 0 or any other value leaves it editable.
                    if (arg.Variables.GetVariable("FbTotalizerEnabled", "FB", arg.BlockNo).ValueInt == 1)
                    {
                        return false;
                    }
                }
            }
            // Outside assistant mode, or when the flag is not 1, the field stays editable.
            return true;
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("FbTotalizerEnabled,FbTotalizer2Enabled")]
        [UsedFunctions("")]
        public override void PostEditTotalizerEnabled(DtmMethodArgument arg)
        {
            // The assistant-only part configures a display view before the unconditional part
            // below runs, so any value written here can be overwritten further down in the same
            // call.
            if (arg.AssistantMode)//<Name%>PostEditTotalizerEnabled</Name>
            {

                // Same block test as in TotalizerEnabled; it decides whether display view 20 or
                // display view 23 is configured.
                if (arg.BlockNo == 1 || (arg.BlockNo == 2 && IsTwoChannelApplication(arg)))
                {
                    // View 20 is only written when the totalizer is switched on; switching it off
                    // leaves view 20 to the reset further down.
                    if (arg.Variables.GetVariable("FbTotalizerEnabled", "FB", arg.BlockNo).ValueInt == 1)
                    {
                        // The five writes set source type, measurement count, value selection,
                        // measured variable and format of view 20 through SetOfflineValue; the
                        // value selection takes the block number, so block 1 writes 1 and block 2
                        // writes 2.
                        arg.Variables.GetVariable("DisplayViewAb20SourceType").SetOfflineValue(2);
                        arg.Variables.GetVariable("DisplayView1MeasCount").SetOfflineValue(3);
                        arg.Variables.GetVariable("DisplayViewAb20ValueSelection").SetOfflineValue(arg.BlockNo);
                        // Writing 19 here makes DisplayViewAbFormatEnabled return false for view
                        // 20, because 19 is one of the values it treats as non-editable format.
                        arg.Variables.GetVariable("DisplayViewAb20MeasuredVariables").SetOfflineValue(19);
                        arg.Variables.GetVariable("DisplayViewAb20MeasuredVariableFormat").SetOfflineValue(255);
                    }
                }
                else
                {
                    // This branch runs for every other block regardless of the totalizer flag, and
                    // the value selection of view 23 is fixed to 2 instead of following the block
                    // number.
                    arg.Variables.GetVariable("DisplayViewAb23SourceType").SetOfflineValue(2);
                    arg.Variables.GetVariable("DisplayView1MeasCount").SetOfflineValue(3);
                    arg.Variables.GetVariable("DisplayViewAb23ValueSelection").SetOfflineValue(2);
                    arg.Variables.GetVariable("DisplayViewAb23MeasuredVariables").SetOfflineValue(19);
                    arg.Variables.GetVariable("DisplayViewAb23MeasuredVariableFormat").SetOfflineValue(255);
                }
            }

            // Runs in every mode, after the assistant block; when the flag is 0 the writes below
            // win over earlier ones, e.g. block 3 in assistant mode with flag 0 first gets view 23
            // source type 2 and count 3, then source type 0 and count 2.
            if (arg.Variables.GetVariable("FbTotalizerEnabled", "FB", arg.BlockNo).ValueInt == 0)
            {
                // Switching totalizer 1 off also forces totalizer 2 of the same FB block to 0; the
                // direct ValueInt assignment is followed by SetOfflineChanged on the same
                // variable, unlike SetOfflineValue calls which take the value as argument.
                arg.Variables.GetVariable("FbTotalizer2Enabled", "FB", arg.BlockNo).ValueInt = 0;
                arg.Variables.GetVariable("FbTotalizer2Enabled", "FB", arg.BlockNo).SetOfflineChanged();

                // The same block test picks which view's source type is reset to 0; the
                // measurement count is reset to 2 in both branches.
                if (arg.BlockNo == 1 || (arg.BlockNo == 2 && IsTwoChannelApplication(arg)))
                {
                    arg.Variables.GetVariable("DisplayViewAb20SourceType").SetOfflineValue(0);
                    arg.Variables.GetVariable("DisplayView1MeasCount").SetOfflineValue(2);
                }
                else
                {
                    arg.Variables.GetVariable("DisplayViewAb23SourceType").SetOfflineValue(0);
                    arg.Variables.GetVariable("DisplayView1MeasCount").SetOfflineValue(2);
                }
            }
            else
            {
                // Switching the totalizer on writes default strings through ValueStr, pulse factor
                // "1" and total digits "9", each followed by SetOfflineChanged.
                arg.Variables.GetVariable("FbTotalizerPulseFactor", "FB", arg.BlockNo).ValueStr = "1";
                arg.Variables.GetVariable("FbTotalizerPulseFactor", "FB", arg.BlockNo).SetOfflineChanged();


                // Unit, decimal point and scale keep their current values; they only receive
                // SetOfflineChanged.
                arg.Variables.GetVariable("FbTotalizerUnitSel", "FB", arg.BlockNo).SetOfflineChanged();
                arg.Variables.GetVariable("FbTotalizerDecimalPointSel", "FB", arg.BlockNo).SetOfflineChanged();
                arg.Variables.GetVariable("FbTotalizerScale", "FB", arg.BlockNo).SetOfflineChanged();
                arg.Variables.GetVariable("FbTotalizerTotalDigits", "FB", arg.BlockNo).ValueStr = "9";
                arg.Variables.GetVariable("FbTotalizerTotalDigits", "FB", arg.BlockNo).SetOfflineChanged();

                arg.Variables.GetVariable("FbTotalizerPulseFactor", "FB", arg.BlockNo).ValueStr = "1";
                arg.Variables.GetVariable("FbTotalizerPulseFactor", "FB", arg.BlockNo).SetOfflineChanged();
            }
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("FbTotalizer2Enabled,FbTotalizerEnabled")]
        [UsedFunctions("")]
        public override void PostEditTotalizer2Enabled(DtmMethodArgument arg)
        {//<Name%>PostEditTotalizer2Enabled</Name>
            // Runs on every edit of the totalizer 2 flag, whether it was switched on or off, and
            // writes the same defaults as the enabled branch of PostEditTotalizerEnabled: pulse
            // factor "1" and total digits "9" as strings, with unit and decimal point only
            // flagged; no scale variable is touched here.
            arg.Variables.GetVariable("FbTotalizer2PulseFactor", "FB", arg.BlockNo).ValueStr = "1";
            arg.Variables.GetVariable("FbTotalizer2PulseFactor", "FB", arg.BlockNo).SetOfflineChanged();
            arg.Variables.GetVariable("FbTotalizer2UnitSel", "FB", arg.BlockNo).SetOfflineChanged();
            arg.Variables.GetVariable("FbTotalizer2DecimalPointSel", "FB", arg.BlockNo).SetOfflineChanged();
            arg.Variables.GetVariable("FbTotalizer2TotalDigits", "FB", arg.BlockNo).ValueStr = "9";
            arg.Variables.GetVariable("FbTotalizer2TotalDigits", "FB", arg.BlockNo).SetOfflineChanged();
            arg.Variables.GetVariable("FbTotalizer2PulseFactor", "FB", arg.BlockNo).ValueStr = "1";
            arg.Variables.GetVariable("FbTotalizer2PulseFactor", "FB", arg.BlockNo).SetOfflineChanged();
        }

        #endregion

        #region Anzeige
        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Zeigt an ob AbFalseSignalFunctionSel editierbar ist")]
        [UsedVariables("AbRelaisModeLocalSel")]
        [UsedFunctions("")]
        public override bool AbFalseSignalFunctionSelEnabled(DtmMethodArgument arg)//<Name%>AbFalseSignalFunctionSel</Name>
        {
            // Only AB blocks 8 through 11 inclusive are checked; any other block returns true
            // without reading the relay mode.
            if (arg.BlockNo >= 8 && arg.BlockNo <= 11) //Falschsignal f�r Grenzkontakte
            {
                // Relay modes 14 through 17 inclusive make the field read-only, e.g. block 9 with
                // mode 15 gives false, block 9 with mode 13 or block 12 with mode 15 gives true.
                int relaisMode = arg.Variables.GetVariable("AbRelaisModeLocalSel", "AB", arg.BlockNo).ValueInt;
                if (relaisMode >= 14 && relaisMode <= 17)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Erzeugt neuen Stromausgangs-AB falls Betriebsart umgeschaltet wurde")]
        [UsedVariables("AbType,AbSourceBlock,AbCurrentModeSel,AbCurrentLimitSel")]
        [UsedFunctions("ChangeAbUnitValue")]
        public override int NewAbCurrentMode(DtmMethodArgument arg)
        {//<Name%>NewAbCurrentMode</Name>
            // The source block number is read as a string and later turned into an int with
            // int.Parse, which throws FormatException if the stored text is not numeric.
            int abType = arg.Variables.GetVariable("AbType", "AB", arg.BlockNo).ValueInt;
            // Stays 0 when the type is neither 3 nor 10; the switch then has no matching case and
            // nothing is changed.
            int abCurrentMode = 0;
            string abSourceBlock = arg.Variables.GetVariable("AbSourceBlock", "AB", arg.BlockNo).ValueStr;
            switch (abType)
            {
                //Impulsausgang
                case 3:
                    // The selected mode is read before CreateBlock and assigned again right after
                    // it, so the block holds the user's selection after the rebuild.
                    abCurrentMode = arg.Variables.GetVariable("AbCurrentModeSel", "AB", arg.BlockNo).ValueInt;
                    // Only modes 12 and 13 rebuild the block with the pulse-output definition; any
                    // other mode only flags AbCurrentLimitSel with SetOfflineChanged.
                    if ((abCurrentMode == 12) || (abCurrentMode == 13))
                    {
                        // A new BlockBuilder is created over the variable store and parameter
                        // list; CreateBlock rebuilds the block at this same block number from a
                        // definition built with the source block string and marks it
                        // validModified.
                        var blkBuilder0 = new BlockBuilder(arg.Variables, arg.ParameterList);
                        blkBuilder0.CreateBlock(arg.BlockNo, new BlockDefAbStromPulse(abSourceBlock), ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.validModified);
                        arg.Variables.GetVariable("AbCurrentModeSel", "AB", arg.BlockNo).ValueInt = abCurrentMode;
                        // The unit update runs only when the source FB block has a
                        // FbScalingUnitSel variable; passing false restricts ChangeAbUnitValue to
                        // the AB block equal to arg.BlockNo instead of all AB blocks linked to
                        // that FB.
                        if (arg.Variables.GetVariable("FbScalingUnitSel", "FB", int.Parse(abSourceBlock)) != null)
                        {
                            ChangeAbUnitValue(arg, int.Parse(abSourceBlock), false);
                        }
                    }
                    else
                    {
                        arg.Variables.GetVariable("AbCurrentLimitSel", "AB", arg.BlockNo).SetOfflineChanged();
                    }
                    break;
                //Stromausgang
                case 10:
                    abCurrentMode = arg.Variables.GetVariable("AbCurrentModeSel", "AB", arg.BlockNo).ValueInt;
                    // Modes 33 through 36 inclusive rebuild the block with the standard
                    // current-output definition; unlike case 3 there is no unit update and no else
                    // branch.
                    if (abCurrentMode >= 33 && abCurrentMode <= 36)
                    {
                        var blkBuilder0 = new BlockBuilder(arg.Variables, arg.ParameterList);
                        blkBuilder0.CreateBlock(arg.BlockNo, new BlockDefAbStromStd(abSourceBlock), ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.validModified);
                        arg.Variables.GetVariable("AbCurrentModeSel", "AB", arg.BlockNo).ValueInt = abCurrentMode;
                    }
                    break;
            }
            // The return value is 0 on every path, whatever was rebuilt.
            return 0;
        }
        #endregion

        #region Ausg�nge
        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Einheiten f�r Ausgaenge ermitteln")]
        [UsedVariables("FbScalingUnitSel,AbType,AbUnitSel,AbValueSel")]
        [UsedFunctions("")]
        public override void ChangeAbUnitValue(DtmMethodArgument arg, int fbNo)
        {
            // The overridden two-argument form updates every AB block linked to fbNo by passing
            // changeAllAb as true.
            ChangeAbUnitValue(arg, fbNo, true);
        }

        /// <summary>
        /// Walks all blocks of the "AB" group and sets AbUnitSel in priority order: on a SIL device
        /// blocks 10 and 11 get 39; otherwise types 8 and 10 get GetAbUnitCode of the FB scaling
        /// unit; any other type is set from AbValueSel. Values of AbValueSel outside 1 to 4 leave
        /// the unit as it was.
        /// </summary>
        public void ChangeAbUnitValue(DtmMethodArgument arg, int fbNo, bool changeAllAb)//<Name%>ChangeAbUnitValue</Name>
        {
            ZALVAREN.EddDtmSuite.Runtime.Variables.BlockGroup abGroup = arg.Variables.Groups["AB"];//<%Start>341</%>
            foreach (ZALVAREN.EddDtmSuite.Runtime.Variables.Block block in abGroup.Blocks)
            {
                // Block numbers are stored as strings and parsed to int for the filter and the
                // block-number comparison.
                int abId = int.Parse(block.BlockNo);
                // Only AB blocks accepted by the base class's BlockArrayNodeFilter for this fbNo
                // are changed; others are skipped entirely.
                if (base.BlockArrayNodeFilter(abId, "AB", "", arg.Variables, fbNo, arg.Context))
                {
                    // With changeAllAb false only the block equal to arg.BlockNo is updated, e.g.
                    // NewAbCurrentMode on block 5 changes block 5 and leaves other outputs of the
                    // same FB as they were.
                    if (changeAllAb || abId == arg.BlockNo)
                    {
                        ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariable abTypeVariable = arg.Variables.GetVariable("AbType", "AB", abId);
                        ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariable abUnitVariable = arg.Variables.GetVariable("AbUnitSel", "AB", abId);
                        // Blocks missing either the type or the unit variable are skipped without
                        // error.
                        if (abUnitVariable != null && abTypeVariable != null)
                        {
                            int abType = abTypeVariable.ValueInt;
                            // The string comparison on "10" and "11" matches abId 10 and 11; this
                            // check comes before the type test, so these two blocks get 39 on a
                            // SIL device whatever their type.
                            if (arg.Context.OnlineInfo.SilDevice == 1 && (block.BlockNo == "10" || block.BlockNo == "11"))
                            {
                                abUnitVariable.ValueInt = 39;
                            }
                            else
                            {
                                if (abType == 8 || abType == 10)
                                {
                                    // For types 8 and 10 the FB scaling unit is translated by
                                    // GetAbUnitCode rather than copied; the result is also written
                                    // into AbFlowPulseValUnit when that variable exists for the
                                    // block.
                                    int unitCode = this.GetAbUnitCode(arg.Variables.GetVariable("FbScalingUnitSel", "FB", fbNo).ValueInt);
                                    abUnitVariable.ValueInt = unitCode;

                                    if (arg.Variables.GetVariable("AbFlowPulseValUnit", "AB", abId) != null)
                                    {
                                        arg.Variables.GetVariable("AbFlowPulseValUnit", "AB", abId).SetOfflineValue(abUnitVariable.ValueInt);
                                    }
                                }
                                else
                                {
                                    ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariable abValSelVariable = arg.Variables.GetVariable("AbValueSel", "AB", abId);
                                    if (abValSelVariable != null)
                                    {

                                        int valueSel = abValSelVariable.ValueInt;
                                        // Example: a value selection of 2 sets 57, a value of 3
                                        // copies the FB scaling unit unchanged, and a value of 0
                                        // or 5 matches no case and keeps the previous unit.
                                        switch (valueSel)
                                        {
                                            case 3: //Messwertausgang
                                                // Copied without GetAbUnitCode, unlike the type 8
                                                // and 10 branch above.
                                                abUnitVariable.ValueInt = arg.Variables.GetVariable("FbScalingUnitSel", "FB", fbNo).ValueInt;
                                                break;
                                            case 1:
                                            case 2:
                                                abUnitVariable.ValueInt = 57;  //Prozent
                                                break;
                                            case 4:
                                                abUnitVariable.ValueInt = 39;  //Kein
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }
        #endregion

        #region HS_Speicher

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Bedienbarkeit der Speicherbereiche")]
        [UsedVariables("TrendActionMw")]
        [UsedFunctions("")]
        public bool TrendMaxMemoryEnabled(DtmMethodArgument arg)//<Name%>TrendMaxMemoryEnabled</Name>
        {
            // Reads the TB block's action value; any nonzero value locks the memory fields, only 0
            // leaves them editable.
            int trendActionb = arg.Variables.GetVariable("TrendActionMw", "TB", arg.BlockNo).ValueInt;
            if (trendActionb != 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region Abgleich

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("�nderungen �ber verschiedene Kommunikationskan�le sollen nicht zeitgleich m�glich sein")]
        [UsedVariables("ParameterizationState_ConnectionState,ParameterizationState_State")]
        [UsedFunctions("DeviceLocked")]
        public bool DeviceLockedEnabled(DtmMethodArgument arg)//<Name%>DeviceLockedEnabled</Name>
        {
            // DeviceLocked is evaluated first; the null check on
            // ParameterizationState_ConnectionState protects the ValueInt read below when the
            // variable does not exist.
            if (DeviceLocked(arg) && arg.Variables.GetVariable("ParameterizationState_ConnectionState") != null)
            {
                // Only a locked device whose connection state is 1 returns false; a locked device
                // with any other state, or an unlocked device, returns true.
                int state = arg.Variables.GetVariable("ParameterizationState_ConnectionState").ValueInt;
                int setup = arg.Variables.GetVariable("ParameterizationState_State").ValueInt;
                if (state == 1)//Lokal
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Aktueller Messwert auf Seite Abgleich im Online-Mode nicht editierbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool AdjCurrentValueEnabled(DtmMethodArgument arg)//<Name%>AdjCurrentValueEnabled</Name>
        {
            // Returns false exactly when the DTM state equals online; every other state allows
            // editing the current value.
            return !(arg.Context.DtmState == ZALVAREN.EddDtmSuite.Runtime.FdtInterface.FdtTypes.FdtStates.online);
        }

        #endregion

        #region Anzeige
        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Bei der Auswahl skaliert oder Summenz�hler soll das Format auf Einstellung 'automatisch' nicht �nderbar sein")]
        [UsedVariables("DisplayViewAb18MeasuredVariables")]
        [UsedFunctions("DisplayViewAbFormatEnabled")]
        public bool DisplayViewAb18FormatEnabled(DtmMethodArgument arg)
        {
            // Each of the view 18 to 26 wrappers passes its own view number to
            // DisplayViewAbFormatEnabled, which builds the variable name from it.
            return DisplayViewAbFormatEnabled(arg, 18);
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Bei der Auswahl skaliert oder Summenz�hler soll das Format auf Einstellung 'automatisch' nicht �nderbar sein")]
        [UsedVariables("DisplayViewAb19MeasuredVariables")]
        [UsedFunctions("DisplayViewAbFormatEnabled")]
        public bool DisplayViewAb19FormatEnabled(DtmMethodArgument arg)
        {
            return DisplayViewAbFormatEnabled(arg, 19);
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Bei der Auswahl skaliert oder Summenz�hler soll das Format auf Einstellung 'automatisch' nicht �nderbar sein")]
        [UsedVariables("DisplayViewAb20MeasuredVariables")]
        [UsedFunctions("DisplayViewAbFormatEnabled")]
        public bool DisplayViewAb20FormatEnabled(DtmMethodArgument arg)
        {
            return DisplayViewAbFormatEnabled(arg, 20);
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Bei der Auswahl skaliert oder Summenz�hler soll das Format auf Einstellung 'automatisch' nicht �nderbar sein")]
        [UsedVariables("DisplayViewAb21MeasuredVariables")]
        [UsedFunctions("DisplayViewAbFormatEnabled")]
        public bool DisplayViewAb21FormatEnabled(DtmMethodArgument arg)
        {
            return DisplayViewAbFormatEnabled(arg, 21);
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Bei der Auswahl skaliert oder Summenz�hler soll das Format auf Einstellung 'automatisch' nicht �nderbar sein")]
        [UsedVariables("DisplayViewAb22MeasuredVariables")]
        [UsedFunctions("DisplayViewAbFormatEnabled")]
        public bool DisplayViewAb22FormatEnabled(DtmMethodArgument arg)
        {
            return DisplayViewAbFormatEnabled(arg, 22);
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Bei der Auswahl skaliert oder Summenz�hler soll das Format auf Einstellung 'automatisch' nicht �nderbar sein")]
        [UsedVariables("DisplayViewAb23MeasuredVariables")]
        [UsedFunctions("DisplayViewAbFormatEnabled")]
        public bool DisplayViewAb23FormatEnabled(DtmMethodArgument arg)
        {
            return DisplayViewAbFormatEnabled(arg, 23);
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Bei der Auswahl skaliert oder Summenz�hler soll das Format auf Einstellung 'automatisch' nicht �nderbar sein")]
        [UsedVariables("DisplayViewAb24MeasuredVariables")]
        [UsedFunctions("DisplayViewAbFormatEnabled")]
        public bool DisplayViewAb24FormatEnabled(DtmMethodArgument arg)
        {
            return DisplayViewAbFormatEnabled(arg, 24);
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Bei der Auswahl skaliert oder Summenz�hler soll das Format auf Einstellung 'automatisch' nicht �nderbar sein")]
        [UsedVariables("DisplayViewAb25MeasuredVariables")]
        [UsedFunctions("DisplayViewAbFormatEnabled")]
        public bool DisplayViewAb25FormatEnabled(DtmMethodArgument arg)
        {
            return DisplayViewAbFormatEnabled(arg, 25);
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Bei der Auswahl skaliert oder Summenz�hler soll das Format auf Einstellung 'automatisch' nicht �nderbar sein")]
        [UsedVariables("DisplayViewAb26MeasuredVariables")]
        [UsedFunctions("DisplayViewAbFormatEnabled")]
        public bool DisplayViewAb26FormatEnabled(DtmMethodArgument arg)
        {
            return DisplayViewAbFormatEnabled(arg, 26);
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Bei der Auswahl skaliert oder Summenz�hler soll das Format auf Einstellung 'automatisch' nicht �nderbar sein")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool DisplayViewAbFormatEnabled(DtmMethodArgument arg, int mwId)//<Name%>DisplayViewAbFormatEnabled</Name>
        {
            // The name is built from the view number, e.g. mwId 20 reads
            // "DisplayViewAb20MeasuredVariables"; values 3, 19 and 20 make the format read-only,
            // any other value leaves it editable, and the variable is looked up afresh for each
            // comparison.
            if ((arg.Variables.GetVariable("DisplayViewAb" + mwId.ToString() + "MeasuredVariables").ValueInt == 3) ||
                (arg.Variables.GetVariable("DisplayViewAb" + mwId.ToString() + "MeasuredVariables").ValueInt == 19) ||
                (arg.Variables.GetVariable("DisplayViewAb" + mwId.ToString() + "MeasuredVariables").ValueInt == 20))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region Liste-ColourBand


        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Liste aller verf�gbaren Messstellen")]
        [UsedVariables("MaxMstCount")]
        [UsedFunctions("")]
        [DDExportableList()]
        public SelectionList ColourBaseBlockNoList(DtmMethodArgument arg)//<Name%>ColourBaseBlockNoList</Name>
        {
            // Builds one entry per active measurement point, keyed by its block number as a
            // string.
            SelectionList selectionList = new SelectionList();
            // The loop bound is inclusive; a MaxMstCount of 0 or below leaves the list empty.
            int maxBlocksAgg = arg.Variables.GetVariable("MaxMstCount").ValueInt;

            for (int blockNo = 1; blockNo <= maxBlocksAgg; blockNo++)
            {
                // A separate argument is created for each candidate block so that IsMstActive
                // evaluates that block number instead of arg.BlockNo.
                DtmMethodArgument argCase1 = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, blockNo);

                if (IsMstActive(argCase1))
                {
                    // The label comes from dictionary text "7142" with the block number passed as
                    // second argument, so block 3 yields key "3" with that text for 3.
                    selectionList.Items.Add(new SelctionListItem(
                                                 blockNo.ToString()
                                                 , arg.Dictionary.Text("7142", blockNo.ToString())));
                }
            }
            // The finished list goes through FilterVisibleItems with arg.GenerateMaxEnumList
            // before it is returned.
            return selectionList.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Liste aller verf�gbaren Messwerte")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList()]
        public SelectionList ColourBaseFbValueList(DtmMethodArgument arg)//<Name%>ColourBaseFbValueList</Name>
        {
            SelectionList selectionList = new SelectionList();

            // Four fixed keys "0" to "3"; the dictionary text ids are not in key order.
            selectionList.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("3804")));
            selectionList.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("9")));
            selectionList.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("11")));
            selectionList.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("10")));
            return selectionList.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Liste aller verf�gbaren Betriebszust�nde")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList()]
        public SelectionList ColourSelectionRangeList(DtmMethodArgument arg)//<Name%>CSelectionRangeCount</Name>
        {
            SelectionList selectionList = new SelectionList();

            // The displayed label is always the key plus one, e.g. key "0" shows "1" and key "4"
            // shows "5".
            selectionList.Items.Add(new SelctionListItem("0", "1"));
            selectionList.Items.Add(new SelctionListItem("1", "2"));
            selectionList.Items.Add(new SelctionListItem("2", "3"));
            selectionList.Items.Add(new SelctionListItem("3", "4"));
            selectionList.Items.Add(new SelctionListItem("4", "5"));

            return selectionList.FilterVisibleItems(arg.GenerateMaxEnumList);
        }
        #endregion

        #region Liste

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Signalisierung Hintergrundbeleuchtung")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList()]
        public SelectionList ColourBaseSignalisationList(DtmMethodArgument arg)//<Name%>ColorSignalisationList</Name>
        {
            SelectionList selectionList = new SelectionList();

            // Keys are the strings "48", "49" and "50", each with its own dictionary text.
            selectionList.Items.Add(new SelctionListItem("48", arg.Dictionary.Text("EditorA_sId_180515_100956")));
            selectionList.Items.Add(new SelctionListItem("49", arg.Dictionary.Text("38")));
            selectionList.Items.Add(new SelctionListItem("50", arg.Dictionary.Text("6075")));

            return selectionList.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        #endregion

        #region Anzeige
        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Liste f�r Pumpen�berwachung")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList()]
        public SelectionList AbPumpMonitoringActiveList(DtmMethodArgument arg)//<Name%>AbPumpMonitoringActiveList</Name>
        {
            SelectionList selectionList = new SelectionList();
            selectionList.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("31164")));
            selectionList.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("EditorA_sId_200724_143424")));
            // Key "3" is added through AddExt with PumpReadinessVisible as its condition; there is
            // no key "2", so the keys are 0, 1 and 3.
            selectionList.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("EditorA_sId_200724_143433")), new BoolFunction(PumpReadinessVisible), arg);

            return selectionList.FilterVisibleItems(arg.GenerateMaxEnumList);
        }
        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Liste anzeigen mit den Eintr�gen 'EIN'u. 'AUS' f�r den automatischen Wechsel der Messwertbilder")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList()]
        public SelectionList DisplayAutoChangeList(DtmMethodArgument arg)//<Name%>DisplayAutoChangeList</Name>
        {
            SelectionList selectionList = new SelectionList();
            selectionList.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("31164")));
            selectionList.Items.Add(new SelctionListItem("5", arg.Dictionary.Text("31310")));

            // Returned without FilterVisibleItems; both items are plain entries, so the list
            // always holds keys "0" and "5".
            return selectionList;
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Liste anzeigen mit den Eintr�gen 'EIN'u. 'AUS' f�r den automatischen Wechsel der Messwertbilder")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList()]
        public SelectionList DisplayAutoTurnOffList(DtmMethodArgument arg)//<Name%>DisplayAutoTurnOffList</Name>
        {
            SelectionList selectionList = new SelectionList();
            selectionList.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("EditorA_sId_190412_095958")));
            // Only keys "0" and "120" are offered, returned unfiltered.
            selectionList.Items.Add(new SelctionListItem("120", arg.Dictionary.Text("EditorA_sId_190412_100037")));

            return selectionList;
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Liste anzeigen f�r die Auswahl Kontrast des Displays")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList()]
        public SelectionList DisplayBrightnessList(DtmMethodArgument arg)//<Name%>DisplayBrightnessList</Name>
        {
            SelectionList selectionList = new SelectionList();
            // Integer keys equal the percentage in the label, eleven entries from 0 to 100 in
            // steps of 10.
            selectionList.Items.Add(new SelctionListItem(0, "0%"));
            selectionList.Items.Add(new SelctionListItem(10, "10%"));
            selectionList.Items.Add(new SelctionListItem(20, "20%"));
            selectionList.Items.Add(new SelctionListItem(30, "30%"));
            selectionList.Items.Add(new SelctionListItem(40, "40%"));
            selectionList.Items.Add(new SelctionListItem(50, "50%"));
            selectionList.Items.Add(new SelctionListItem(60, "60%"));
            selectionList.Items.Add(new SelctionListItem(70, "70%"));
            selectionList.Items.Add(new SelctionListItem(80, "80%"));
            selectionList.Items.Add(new SelctionListItem(90, "90%"));
            selectionList.Items.Add(new SelctionListItem(100, "100%"));

            return selectionList;
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Liste anzeigen f�r die Auswahl Kontrast des Displays")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList()]
        public SelectionList DisplayContrastList(DtmMethodArgument arg)//<Name%>DisplayContrastList</Name>
        {
            SelectionList selectionList = new SelectionList();
            // Keys fall as labels rise: from -5 to 0 the key drops by 4 (140 to 120), from 0 to +5
            // by 16, e.g. +1 is 120 - 16 = 104 and +5 is 120 - 5 × 16 = 40.
            selectionList.Items.Add(new SelctionListItem(140, "-5"));
            selectionList.Items.Add(new SelctionListItem(136, "-4"));
            selectionList.Items.Add(new SelctionListItem(132, "-3"));
            selectionList.Items.Add(new SelctionListItem(128, "-2"));
            selectionList.Items.Add(new SelctionListItem(124, "-1"));
            selectionList.Items.Add(new SelctionListItem(120, "0"));
            selectionList.Items.Add(new SelctionListItem(104, "+1"));
            selectionList.Items.Add(new SelctionListItem(88, "+2"));
            selectionList.Items.Add(new SelctionListItem(72, "+3"));
            selectionList.Items.Add(new SelctionListItem(56, "+4"));
            selectionList.Items.Add(new SelctionListItem(40, "+5"));

            return selectionList;
        }


        #endregion


        #region MET142
        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Auswahlliste f�r gew�hlten Eingangskanal")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList DeviceTypeList(DtmMethodArgument arg)//<Name%>DeviceTypeList</Name>
        {
            SelectionList selectionList = new SelectionList();
            // The list depends on the DeviceTypeId string; an id outside the six cases returns an
            // empty list.
            switch (arg.Context.DeviceTypeId)
            {
                // Each recognised id yields two entries whose integer key is 2000 plus the
                // three-digit number at the end of the label, e.g. 2141 for the label ending in
                // 141.
                case "162140":
                    {
                        selectionList.Items.Add(new SelctionListItem(2141, "VEGAMET 141"));
                        selectionList.Items.Add(new SelctionListItem(2142, "VEGAMET 142"));
                        break;
                    }
                case "162160":
                    {
                        selectionList.Items.Add(new SelctionListItem(2161, "VEGAMET 161"));
                        selectionList.Items.Add(new SelctionListItem(2162, "VEGAMET 162"));
                        break;
                    }
                case "162340":
                    {
                        selectionList.Items.Add(new SelctionListItem(2341, "VEGAMET 341"));
                        selectionList.Items.Add(new SelctionListItem(2342, "VEGAMET 342"));
                        break;
                    }
                case "162360":
                    {
                        selectionList.Items.Add(new SelctionListItem(2361, "VEGAMET 361"));
                        selectionList.Items.Add(new SelctionListItem(2362, "VEGAMET 362"));
                        break;
                    }
                case "162840":
                    {
                        selectionList.Items.Add(new SelctionListItem(2841, "VEGAMET 841"));
                        selectionList.Items.Add(new SelctionListItem(2842, "VEGAMET 842"));
                        break;
                    }
                case "162860":
                    {
                        selectionList.Items.Add(new SelctionListItem(2861, "VEGAMET 861"));
                        selectionList.Items.Add(new SelctionListItem(2862, "VEGAMET 862"));
                        break;
                    }
            }
            return selectionList;
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Auswahlliste f�r Reset")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override SelectionList ResetAuswahl(DtmMethodArgument arg)//<Name%>ResetAuswahl</Name>
        {
            // Only keys 1 and 6 are offered, each with its own dictionary text.
            SelectionList selectionList = new SelectionList();
            selectionList.Items.Add(new SelctionListItem(1, arg.Dictionary.Text("editorB_sId_239")));
            selectionList.Items.Add(new SelctionListItem(6, arg.Dictionary.Text("editorC_sId_264")));

            return selectionList;
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Anwendungsliste f�r die Anzeige der Anwendung")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override SelectionList FbApplicationList(DtmMethodArgument arg)//<Name%>FbApplicationList</Name>
        {
            // Holds every application code without conditions or filtering, including those that
            // Application1List and Application2List hide by predicate; the order follows the
            // insertion, not the key values.
            SelectionList selectionList = new SelectionList();

            selectionList.Items.Add(
                new SelctionListItem(0, arg.Dictionary.Text("30041")));
            selectionList.Items.Add(
                new SelctionListItem(1, arg.Dictionary.Text("6072")));
            selectionList.Items.Add(
                new SelctionListItem(2, arg.Dictionary.Text("EditorA_sId_180104_142626")));
            selectionList.Items.Add(
                new SelctionListItem(3, arg.Dictionary.Text("EditorA_sId_210226_113543")));
            selectionList.Items.Add(
                new SelctionListItem(130, arg.Dictionary.Text("EditorA_sId_180104_143057")));
            selectionList.Items.Add(
                new SelctionListItem(131, arg.Dictionary.Text("EditorA_sId_180104_143156")));
            selectionList.Items.Add(
                new SelctionListItem(132, arg.Dictionary.Text("EditorA_sId_180104_143309")));
            selectionList.Items.Add(
                new SelctionListItem(9, arg.Dictionary.Text("EditorB_sId_520")));
            selectionList.Items.Add(
                new SelctionListItem(10, arg.Dictionary.Text("EditorA_sId_180104_150842")));
            selectionList.Items.Add(
                new SelctionListItem(5, arg.Dictionary.Text("EditorA_sId_180104_142854")));
            selectionList.Items.Add(
                new SelctionListItem(129, arg.Dictionary.Text("EditorA_sId_180104_143006")));
            selectionList.Items.Add(
                new SelctionListItem(8, arg.Dictionary.Text("EditorA_sId_180104_143654")));
            selectionList.Items.Add(
                new SelctionListItem(136, arg.Dictionary.Text("EditorC_sId_170619_144445")));
            selectionList.Items.Add(
                new SelctionListItem(133, arg.Dictionary.Text("2914")));
            selectionList.Items.Add(
                new SelctionListItem(128, arg.Dictionary.Text("10154")));

            return selectionList;
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Auswahlliste f�r die Anwendung 1")]
        [UsedVariables("")]
        [UsedFunctions("IsTwoChannelType")]
        public SelectionList Application1List(DtmMethodArgument arg)//<Name%>Application1List</Name>
        {
            // Key 0 is absent here, unlike FbApplicationList and Application2List.
            SelectionList selectionList = new SelectionList();

            selectionList.Items.Add(new SelctionListItem(1, arg.Dictionary.Text("6072")));
            selectionList.Items.Add(new SelctionListItem(2, arg.Dictionary.Text("EditorA_sId_180104_142626")));
            selectionList.Items.Add(new SelctionListItem(3, arg.Dictionary.Text("EditorA_sId_210226_113543")));

            // Codes 130, 129, 133, 128 and 136 are conditional on IsTwoChannelType through AddExt;
            // the remaining entries are always kept.
            selectionList.Items.AddExt(new SelctionListItem(130, arg.Dictionary.Text("EditorA_sId_180104_143057")), new BoolFunction(IsTwoChannelType), arg);
            // This version check runs while the list is built, not at filter time, so without
            // compatibility with "B" keys 131 and 132 are never added even when
            // GenerateMaxEnumList is set.
            if (IsCompatibleVersion("B", arg.Variables))
            {
                selectionList.Items.AddExt(new SelctionListItem(131, arg.Dictionary.Text("EditorA_sId_180104_143156")), new BoolFunction(IsTwoChannelType), arg);
                selectionList.Items.AddExt(new SelctionListItem(132, arg.Dictionary.Text("EditorA_sId_180104_143309")), new BoolFunction(IsTwoChannelType), arg);
            }
            selectionList.Items.Add(new SelctionListItem(9, arg.Dictionary.Text("EditorB_sId_520")));
            selectionList.Items.Add(new SelctionListItem(10, arg.Dictionary.Text("EditorA_sId_180104_150842")));
            selectionList.Items.Add(new SelctionListItem(5, arg.Dictionary.Text("EditorA_sId_180104_142854")));
            selectionList.Items.AddExt(new SelctionListItem(129, arg.Dictionary.Text("EditorA_sId_180104_143006")), new BoolFunction(IsTwoChannelType), arg);
            selectionList.Items.Add(new SelctionListItem(8, arg.Dictionary.Text("EditorA_sId_180104_143654")));
            selectionList.Items.AddExt(new SelctionListItem(133, arg.Dictionary.Text("2914")), new BoolFunction(IsTwoChannelType), arg);
            selectionList.Items.AddExt(new SelctionListItem(128, arg.Dictionary.Text("10154")), new BoolFunction(IsTwoChannelType), arg);
            selectionList.Items.AddExt(new SelctionListItem(136, arg.Dictionary.Text("EditorC_sId_170619_144445")), new BoolFunction(IsTwoChannelType), arg);

            // The list goes through FilterVisibleItems with arg.GenerateMaxEnumList, which applies
            // the IsTwoChannelType conditions registered above.
            return selectionList.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Auswahlliste f�r die Anwendung 2")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList Application2List(DtmMethodArgument arg)//<Name%>Application2List</Name>
        {
            SelectionList selectionList = new SelectionList();

            // Keys 0, 1, 8 and 3 are always present.
            selectionList.Items.Add(new SelctionListItem(0, arg.Dictionary.Text("30041")));
            selectionList.Items.Add(new SelctionListItem(1, arg.Dictionary.Text("6072")));

            // Keys 2 and 9 depend on IsNotApp1PumpStation and key 10 on PumpstationListVisible;
            // all three go through FilterVisibleItems.
            selectionList.Items.AddExt(new SelctionListItem(2, arg.Dictionary.Text("EditorA_sId_180104_142626")), new BoolFunction(IsNotApp1PumpStation), arg);
            selectionList.Items.Add(new SelctionListItem(8, arg.Dictionary.Text("EditorA_sId_180104_143654")));
            selectionList.Items.Add(new SelctionListItem(3, arg.Dictionary.Text("EditorA_sId_210226_113543")));
            selectionList.Items.AddExt(new SelctionListItem(9, arg.Dictionary.Text("EditorB_sId_520")), new BoolFunction(IsNotApp1PumpStation), arg);
            selectionList.Items.AddExt(new SelctionListItem(10, arg.Dictionary.Text("EditorA_sId_180104_150842")), new BoolFunction(PumpstationListVisible), arg);

            return selectionList.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Sprachauswahl f�r das Display")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override SelectionList DisplayLanguage(DtmMethodArgument arg)//<Name%>DisplayLanguage</Name>
        {
            // Language keys are strings; without compatibility with "D" the list holds six
            // entries, with it eleven.
            SelectionList selectionList = new SelectionList();

            selectionList.Items.Add(new SelctionListItem("49", arg.Dictionary.Text("2617")));
            selectionList.Items.Add(new SelctionListItem("44", arg.Dictionary.Text("2618")));
            selectionList.Items.Add(new SelctionListItem("33", arg.Dictionary.Text("2619")));
            selectionList.Items.Add(new SelctionListItem("34", arg.Dictionary.Text("2620")));

            // Key "35" is inserted at this position, so it sits between "34" and "39" when
            // present.
            if (IsCompatibleVersion("D", arg.Variables))
            {
                selectionList.Items.Add(new SelctionListItem("35", arg.Dictionary.Text("editorC_sId_120206_080650")));
            }

            selectionList.Items.Add(new SelctionListItem("39", arg.Dictionary.Text("2621")));
            selectionList.Items.Add(new SelctionListItem("31", arg.Dictionary.Text("2622")));

            // The second check uses the same "D" test, so both optional groups are present or
            // absent together.
            if (IsCompatibleVersion("D", arg.Variables))
            {
                selectionList.Items.Add(new SelctionListItem("7", arg.Dictionary.Text("2615")));
                selectionList.Items.Add(new SelctionListItem("86", arg.Dictionary.Text("2633")));
                selectionList.Items.Add(new SelctionListItem("81", arg.Dictionary.Text("2634")));
                selectionList.Items.Add(new SelctionListItem("90", arg.Dictionary.Text("editorC_sId_130417_115252")));
            }

            return selectionList;
        }
        #endregion


        #region Anzeige
        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Auswahl der m�glichen Anzeigen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList DisplayViewsList(DtmMethodArgument arg)//<Name%>DisplayViewsList</Name>
        {
            SelectionList selectionList = new SelectionList();

            // Three fixed entries whose keys equal their labels, returned unfiltered.
            selectionList.Items.Add(new SelctionListItem("1", "1"));
            selectionList.Items.Add(new SelctionListItem("2", "2"));
            selectionList.Items.Add(new SelctionListItem("3", "3"));

            return selectionList;
        }

        /// <summary>
        /// <baseClass:name>MetV2Functions</baseClass:name>
        /// </summary>
        [DtmFunction("Auswahlliste f�r die Anzeigen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList DisplayViewSelectionList(DtmMethodArgument arg)//<Name%>DisplayViewSelectionList</Name>
        {
            SelectionList selectionList = new SelectionList();
            // Key "1" is always present; key "2" depends on IsMst2Active and key "3" on
            // IsMst3Available through AddExt.
            selectionList.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("editorC_sId_404")));

            // if MST2 is active, add measurement line 2
            selectionList.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("editorC_sId_405")), new BoolFunction(IsMst2Active), arg);
            // if MST3 is available, add measurement line 3
            selectionList.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("EditorA_sId_180104_115215")), new BoolFunction(IsMst3Available), arg);

            // The list goes through FilterVisibleItems with arg.GenerateMaxEnumList before it is
            // returned.
            return selectionList.FilterVisibleItems(arg.GenerateMaxEnumList);
        }
        #endregion

    }
}
