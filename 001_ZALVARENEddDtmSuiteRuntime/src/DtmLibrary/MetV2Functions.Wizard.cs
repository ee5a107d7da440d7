/*
 * Wizard page hooks read and write device variables through arg.Variables, looked up by name,
 * block type string and block number. Pre-page methods load block values into shared local
 * variables or set defaults before a page shows. Post-page methods write edited values back, or
 * copy one relay's settings to the others in its group. Each Pre method and its Post counterpart
 * share locals such as AbValueSelLocal and AbUpperThresholdLocal, so the Post hook writes back
 * block values only if the Pre hook ran first. Two check methods return a bool by comparing stored
 * values against fixed expected values.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class MetV2Functions : MetScanPrMethods
    {
        [DtmFunction("Überprüfung der eingestellten Trendkurven")]
        [UsedVariables("")]
        [UsedFunctions("")]
        private bool CheckTrendAssistChanged(DtmMethodArgument arg)
        {
            // changed starts false, and each comparison below can only set it to true, never back
            // to false. The result is true as soon as any checked value on any of the three TB
            // items differs from its expected value.
            bool changed = false;
            // i runs over TB items 0, 1 and 2. The same fixed set of values is expected on each
            // item, with the per-item exceptions in the switch below.
            for (int i = 0; i < 3; i++)
            {
                // The application type is read from FB at arg.BlockNo, so it is the same on every
                // pass. Only when it is 136 are source block, value selection and sample rate
                // compared per item. For example, if item 1 has TrendSamplerateSel 900 while case
                // 1 expects 60, changed becomes true and stays true.
                if (arg.Variables.GetVariable("FbApplicationType", "FB", arg.BlockNo).ValueInt == 136)
                {
                    switch (i)
                    {
                        case 0:
                            changed = ((arg.Variables.GetVariable("TrendSourceBlock", "TB", i).ValueInt == 1) ? changed : true);
                            changed = ((arg.Variables.GetVariable("TrendValueSel", "TB", i).ValueInt == 3) ? changed : true);
                            changed = ((arg.Variables.GetVariable("TrendSamplerateSel", "TB", i).ValueInt == 900) ? changed : true);
                            break;
                        case 1:
                            changed = ((arg.Variables.GetVariable("TrendSourceBlock", "TB", i).ValueInt == 2) ? changed : true);
                            changed = ((arg.Variables.GetVariable("TrendValueSel", "TB", i).ValueInt == 3) ? changed : true);
                            changed = ((arg.Variables.GetVariable("TrendSamplerateSel", "TB", i).ValueInt == 60) ? changed : true);
                            break;
                        case 2:
                            changed = ((arg.Variables.GetVariable("TrendSourceBlock", "TB", i).ValueInt == 2) ? changed : true);
                            changed = ((arg.Variables.GetVariable("TrendValueSel", "TB", i).ValueInt == 19) ? changed : true);
                            changed = ((arg.Variables.GetVariable("TrendSamplerateSel", "TB", i).ValueInt == 60) ? changed : true);
                            break;
                    }
                }
                // These checks run for every item regardless of application type. Any item with
                // TrendActive other than 1 or TrendMaxMemory other than 33 marks the configuration
                // as changed.
                changed = ((arg.Variables.GetVariable("TrendActive", "TB", i).ValueInt == 1) ? changed : true);
                changed = ((arg.Variables.GetVariable("TrendModeSel", "TB", i).ValueInt == 0) ? changed : true);
                changed = ((arg.Variables.GetVariable("TrendSourceType", "TB", i).ValueInt == 2) ? changed : true);
                changed = ((arg.Variables.GetVariable("TrendTriggerDifference", "TB", i).ValueInt == 1) ? changed : true);
                changed = ((arg.Variables.GetVariable("TrendStartConditionSel", "TB", i).ValueInt == 0) ? changed : true);
                changed = ((arg.Variables.GetVariable("TrendStartConditionThreshold", "TB", i).ValueInt == 0) ? changed : true);
                changed = ((arg.Variables.GetVariable("TrendStartConditionEnabled", "TB", i).ValueInt == 0) ? changed : true);
                changed = ((arg.Variables.GetVariable("TrendStopConditionSel", "TB", i).ValueInt == 0) ? changed : true);
                changed = ((arg.Variables.GetVariable("TrendStopConditionThreshold", "TB", i).ValueInt == 0) ? changed : true);
                changed = ((arg.Variables.GetVariable("TrendStopConditionEnabled", "TB", i).ValueInt == 0) ? changed : true);
                changed = ((arg.Variables.GetVariable("TrendStopIfFull", "TB", i).ValueInt == 0) ? changed : true);
                changed = ((arg.Variables.GetVariable("TrendMaxMemory", "TB", i).ValueInt == 33) ? changed : true);
            }
            return changed;
        }

        [DtmFunction("Prüft, ob die Lin-Kurve von einer anderen Messstelle übernommen werden kann")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool CheckForLinearizationCopyMst(DtmMethodArgument arg)
        {
            // Block 3 never copies. Block 1 looks at block 2, and every other block looks at block
            // 1. For example, BlockNo 1 gives sourceBlockNo 2 and expectedLinType 129, so the result is true only when
            // block 2 has linearisation type 129.
            if (arg.BlockNo != 3)
            {
                int sourceBlockNo = 1;
                if (arg.BlockNo == 1)
                {
                    sourceBlockNo = 2;
                }
                // With block 2, or any other block except 3, the source is block 1 and the
                // expected type is 128.
                int expectedLinType = 127 + sourceBlockNo;
                int linearisationType = arg.Variables.GetVariable("FbLinearisationTypeSel", "FB", sourceBlockNo).ValueInt;
                if (expectedLinType == linearisationType)
                {
                    return true;
                }
            }
            return false;
        }

        [DtmFunction("Ausgewählte Einheit übernehmen")]
        [UsedVariables("FbUnitSel,AdjustmentUnit")]
        [UsedFunctions("")]
        public void PostPageAdjustmentUnit(DtmMethodArgument arg)
        {
            // The two-channel branch runs only in assistant mode when IsTwoChannelOneSensorApp
            // holds. It sets the adjust format of block 1 from block 1's unit, then copies that
            // unit to block 2.
            if (arg.AssistantMode && IsTwoChannelOneSensorApp(arg))
            {
                arg.Variables.GetVariable("FbAdjustFormat", "FB", 1).SetOfflineValue(FormatInfo(arg, arg.Variables.GetVariable("FbUnitSel", "FB", 1).ValueInt, 3));
                if (arg.AssistantMode)
                {
                    // Block 2's format is computed after this copy and from block 2's own unit, so
                    // both blocks end with the same unit and a format derived from it.
                    arg.Variables.GetVariable("FbUnitSel", "FB", 2).SetOfflineValue(arg.Variables.GetVariable("FbUnitSel", "FB", 1).ValueInt);
                    arg.Variables.GetVariable("FbAdjustFormat", "FB", 2).SetOfflineValue(FormatInfo(arg, arg.Variables.GetVariable("FbUnitSel", "FB", 2).ValueInt, 3));
                }
            }
            else
            {
                // In every other case only the current block is touched. Its adjust format comes
                // from FormatInfo applied to its own unit with argument 3.
                arg.Variables.GetVariable("FbAdjustFormat", "FB", arg.BlockNo).SetOfflineValue(FormatInfo(arg, arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo).ValueInt, 3));
            }
        }

        [DtmFunction("Ausgewählte Einheit in 2.Messstelle übernehmen")]
        [UsedVariables("FbUnitSel,AdjustmentUnit")]
        [UsedFunctions("")]
        public void PostPage2ChMetSensorValueSel(DtmMethodArgument arg)
        {
            // The unit and the already stored format of block 1 are copied to block 2 unchanged,
            // without calling FormatInfo. Outside assistant mode, or when IsTwoChannelOneSensorApp
            // is false, nothing is written.
            if (arg.AssistantMode && IsTwoChannelOneSensorApp(arg))
            {
                arg.Variables.GetVariable("FbUnitSel", "FB", 2).SetOfflineValue(arg.Variables.GetVariable("FbUnitSel", "FB", 1).ValueInt);
                arg.Variables.GetVariable("FbAdjustFormat", "FB", 2).SetOfflineValue(arg.Variables.GetVariable("FbAdjustFormat", "FB", 1).ValueInt);
            }
        }

        [DtmFunction("1.Relais der Pumpensteuerung wird auf alle anderen übertragen (Assistent: Seite Pumpensteuerung einrichten)")]
        [UsedVariables("MaxRelaisCount,AbRelaisModeLocalSel,AbRelaisOperationMode,AbPumpWeatherActive,AbPumpWeatherRelay")]
        [UsedFunctions("IsRelayPumpControl")]
        public void PostPageOutputsRelayPump(DtmMethodArgument arg)
        {
            // ItemNo must be numeric; int.Parse throws otherwise. editedBlockNo is the block of the relay
            // edited on the page and serves as the source for all copies.
            int editedBlockNo = int.Parse(arg.WizardData.ItemNo);
            // AbSourceBlock defines the group. Only relays whose AbSourceBlock equals the edited
            // relay's value receive copies.
            int sourceBlock = arg.Variables.GetVariable("AbSourceBlock", "AB", editedBlockNo).ValueInt;
            // Read before the loop because the loop also rewrites AbPumpWeatherActive on the
            // source block itself when relayBlockNo equals editedBlockNo. Reading it inside the loop could see an
            // already cleared flag.
            int editedWeatherActive = arg.Variables.GetVariable("AbPumpWeatherActive", "AB", editedBlockNo).ValueInt;
            int maxRelayCount = arg.Variables.GetVariable("MaxRelaisCount").ValueInt;
            // i is the relay item number (1..MaxRelaisCount) and relayBlockNo is its block number. Only
            // pump-control relays fed by the same source block as the edited relay are touched.
            for (int i = 1; i <= maxRelayCount; i++)
            {
                // i is an item number and relayBlockNo the block it maps to. AbPumpWeatherRelay is
                // compared against i, not against the block number.
                int relayBlockNo = BlockNoFromItemNo(i, "AB", "relais", arg.Context.DeviceTypeId);
                if (IsRelayPumpControl(arg, relayBlockNo) && arg.Variables.GetVariable("AbSourceBlock", "AB", relayBlockNo).ValueInt == sourceBlock)
                {
                    // The mode and group are written to every matching relay, including the edited
                    // relay itself. Its AbRelaisModeSel therefore also takes the value of its own
                    // AbRelaisModeLocalSel.
                    arg.Variables.GetVariable("AbRelaisModeSel", "AB", relayBlockNo).SetOfflineValue(arg.Variables.GetVariable("AbRelaisModeLocalSel", "AB", editedBlockNo).ValueInt);
                    arg.Variables.GetVariable("AbRelaisGroup", "AB", relayBlockNo).SetOfflineValue(arg.Variables.GetVariable("AbRelaisGroup", "AB", editedBlockNo).ValueInt);
                    // Within the group, only the relay whose item number equals AbPumpWeatherRelay
                    // keeps the weather flag, and all others are cleared. For example, with
                    // editedWeatherActive 1 and AbPumpWeatherRelay 3, item 3 gets 1 and the other
                    // matching items get 0. With editedWeatherActive 0, every matching relay gets
                    // 0.
                    int weatherActive = 0;
                    if (editedWeatherActive == 1 && arg.Variables.GetVariable("AbPumpWeatherRelay").ValueInt == i)
                    {
                        weatherActive = 1;
                    }
                    arg.Variables.GetVariable("AbPumpWeatherActive", "AB", relayBlockNo).SetOfflineValue(weatherActive);
                    // The local mode and operation mode are copied only to the other relays,
                    // because the edited relay is their source.
                    if (relayBlockNo != editedBlockNo && IsRelayPumpControl(arg, relayBlockNo))
                    {
                        arg.Variables.GetVariable("AbRelaisModeLocalSel", "AB", relayBlockNo).SetOfflineValue(arg.Variables.GetVariable("AbRelaisModeLocalSel", "AB", editedBlockNo).ValueInt);
                        arg.Variables.GetVariable("AbRelaisOperationMode", "AB", relayBlockNo).SetOfflineValue(arg.Variables.GetVariable("AbRelaisOperationMode", "AB", editedBlockNo).ValueInt);
                    }
                }
            }
        }

        [DtmFunction("1.Relais der Pumpensteuerung wird auf alle Relais der gleichen Messstelle übertragen (Assistent: Seite Pumpenüberwachung)")]
        [UsedVariables("MaxRelaisCount,AbRelaisModeLocalSel,AbRelaisOperationMode,AbPumpWeatherActive,AbPumpWeatherRelay")]
        [UsedFunctions("IsRelayPumpControl")]
        public void PostPageOutputsRelayMonitoring(DtmMethodArgument arg)
        {
            // ItemNo must parse as an integer, or int.Parse throws. The parsed value is the block
            // of the relay edited on the monitoring page.
            int editedBlockNo = int.Parse(arg.WizardData.ItemNo);
            int sourceBlock = arg.Variables.GetVariable("AbSourceBlock", "AB", editedBlockNo).ValueInt;
            int maxRelayCount = arg.Variables.GetVariable("MaxRelaisCount").ValueInt;
            for (int i = 1; i <= maxRelayCount; i++)
            {
                int relayBlockNo = BlockNoFromItemNo(i, "AB", "relais", arg.Context.DeviceTypeId);
                // The edited relay is skipped because it is the source. The other pump-control
                // relays with the same AbSourceBlock receive its monitoring settings.
                if (relayBlockNo != editedBlockNo && IsRelayPumpControl(arg, relayBlockNo) && arg.Variables.GetVariable("AbSourceBlock", "AB", relayBlockNo).ValueInt == sourceBlock)
                {
                    // Six settings are copied. AbPumpSwitchingForceTime is read and written as a
                    // double, and the rest as integers.
                    arg.Variables.GetVariable("AbPumpSwitchingForce", "AB", relayBlockNo).SetOfflineValue(arg.Variables.GetVariable("AbPumpSwitchingForce", "AB", editedBlockNo).ValueInt);
                    arg.Variables.GetVariable("AbPumpSwitchingForceTime", "AB", relayBlockNo).SetOfflineValue(arg.Variables.GetVariable("AbPumpSwitchingForceTime", "AB", editedBlockNo).ValueDbl);
                    arg.Variables.GetVariable("AbPumpMonitoringActive", "AB", relayBlockNo).SetOfflineValue(arg.Variables.GetVariable("AbPumpMonitoringActive", "AB", editedBlockNo).ValueInt);
                    arg.Variables.GetVariable("AbPumpMonitoringDevice", "AB", relayBlockNo).SetOfflineValue(arg.Variables.GetVariable("AbPumpMonitoringDevice", "AB", editedBlockNo).ValueInt);
                    arg.Variables.GetVariable("AbPumpMonitoringTime", "AB", relayBlockNo).SetOfflineValue(arg.Variables.GetVariable("AbPumpMonitoringTime", "AB", editedBlockNo).ValueInt);
                    arg.Variables.GetVariable("AbFalseSignalFunctionSel", "AB", relayBlockNo).SetOfflineValue(arg.Variables.GetVariable("AbFalseSignalFunctionSel", "AB", editedBlockNo).ValueInt);
                }
            }
        }

        [DtmFunction("Lokaler Parameter AdjustmentUnit richtig vorbelegen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public void PrePageAdjustemntAssiPressurizedVessel(DtmMethodArgument arg)
        {
            _ = new UnitList(arg.Context.TypeData.UnitTableSelection);
            // Block 1 is always the source here, whatever arg.BlockNo is. The local unit and
            // maximum are set by direct assignment, not by SetOfflineValue.
            arg.Variables.GetVariable("OverpressureUnit").ValueInt = arg.Variables.GetVariable("FbUnitSel", "FB", 1).ValueInt;
            arg.Variables.GetVariable("OverpressureMax").ValueDbl = arg.Variables.GetVariable("FbAdjustMaxPhysical", "FB", 1).ValueDbl;
        }

        [DtmFunction("Abgleichwerte richtig vorbelegen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public void PrePageAdjustment(DtmMethodArgument arg)
        {
            int measurementLoopNo = arg.WizardData.MeasurementLoopNo;
        }

        [DtmFunction("Abgleichwerte richtig übernehmen")]
        [UsedVariables("FbApplicationType,FbScalingMax,FbAdjustMinPhysical,FbScalingMin,FbAdjustMaxPhysical")]
        [UsedFunctions("")]
        public void PostPageAdjustment(DtmMethodArgument arg)
        {
            // The FB block is chosen by the wizard's measurement loop number, not by arg.BlockNo.
            int measurementLoopNo = arg.WizardData.MeasurementLoopNo;
            switch (arg.Variables.GetVariable("FbApplicationType", "FB", measurementLoopNo).ValueInt)
            {
                case 3:
                case 10:
                    {
                        // For application types 3 and 10, the scaling unit takes the adjustment
                        // unit, the scaling minimum is 0, and the scaling maximum is derived from
                        // the two adjustment points.
                        arg.Variables.GetVariable("FbScalingUnitSel", "FB", measurementLoopNo).SetOfflineValue(arg.Variables.GetVariable("FbUnitSel", "FB", measurementLoopNo).ValueDbl);
                        double adjustMin = arg.Variables.GetVariable("FbAdjustMinPhysical", "FB", measurementLoopNo).ValueDbl;
                        double adjustMax = arg.Variables.GetVariable("FbAdjustMaxPhysical", "FB", measurementLoopNo).ValueDbl;
                        double scalingMin = 0.0;
                        double scalingMax = arg.Variables.GetVariable("FbAdjustMinPhysical", "FB", measurementLoopNo).ValueDbl;
                        // With sensor type 1, the maximum is the sum of the adjustment points;
                        // otherwise it is their difference. For example, adjustMin 5 and adjustMax
                        // 1 give 6 for type 1 and 4 for any other type.
                        if (arg.Variables.GetVariable("FbSensorType", "FB", measurementLoopNo).ValueInt == 1)
                        {
                            scalingMax = adjustMax + adjustMin;
                        }
                        else
                        {
                            scalingMax = adjustMin - adjustMax;
                        }
                        arg.Variables.GetVariable("FbScalingMax", "FB", measurementLoopNo).SetOfflineValue(scalingMax);
                        arg.Variables.GetVariable("FbScalingMin", "FB", measurementLoopNo).SetOfflineValue(scalingMin);
                        // A fresh argument carries measurementLoopNo as its block number, so
                        // SetScalingUnitGroupSelMET works on the loop's block rather than on
                        // arg.BlockNo.
                        DtmMethodArgument loopArg = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, measurementLoopNo);
                        SetScalingUnitGroupSelMET(loopArg);
                        break;
                    }
                case 136:
                    {
                        // For type 136, scaling is set only on loop 1 with a distance unit, and it
                        // is inverted. For example, adjustMin 0.5 and adjustMax 3 give scaling max
                        // 0.5 and scaling min 3.
                        if (measurementLoopNo == 1 && IsDistanceUnit(arg))
                        {
                            arg.Variables.GetVariable("FbScalingUnitSel", "FB", measurementLoopNo).SetOfflineValue(arg.Variables.GetVariable("FbUnitSel", "FB", measurementLoopNo).ValueDbl);
                            arg.Variables.GetVariable("FbScalingMax", "FB", measurementLoopNo).SetOfflineValue(arg.Variables.GetVariable("FbAdjustMinPhysical", "FB", measurementLoopNo).ValueDbl);
                            arg.Variables.GetVariable("FbScalingMin", "FB", measurementLoopNo).SetOfflineValue(arg.Variables.GetVariable("FbAdjustMaxPhysical", "FB", measurementLoopNo).ValueDbl);
                        }
                        break;
                    }
            }
            // Both adjustment values are marked as changed offline for every application type,
            // including types the switch does not handle.
            arg.Variables.GetVariable("FbAdjustMinPhysical", "FB", measurementLoopNo).SetOfflineChanged();
            arg.Variables.GetVariable("FbAdjustMaxPhysical", "FB", measurementLoopNo).SetOfflineChanged();
        }

        [DtmFunction("Parameter für Relaisschaltpunkte der Pumpensteuerung bei angewählter Schönwetterpumpe vorbelegen")]
        [UsedVariables("AbRelaisModeSel,AbValueSel,AbPumpWeatherActive,AbUpperThreshold")]
        [UsedFunctions("MetAssistentv2Functions.PumpRelaisAbList")]
        public void PrePageOutputsRelayPumpWeatherPoint(DtmMethodArgument arg)
        {
            // PumpRelaisAbList supplies the AB block numbers of the pump relays checked here.
            int[] pumpRelayBlockNos = MetAssistentV2Functions.PumpRelaisAbList(arg);
            for (int i = 0; i < pumpRelayBlockNos.Length; i++)
            {
                // Only relays in mode 15 or 17 are read. All of them write into the same local
                // variables, so when several match, the last one in the list decides the values
                // shown.
                if (arg.Variables.GetVariable("AbRelaisModeSel", "AB", pumpRelayBlockNos[i]).ValueInt == 15 || arg.Variables.GetVariable("AbRelaisModeSel", "AB", pumpRelayBlockNos[i]).ValueInt == 17)
                {
                    arg.Variables.GetVariable("AbValueSelLocal").SetOfflineValue(arg.Variables.GetVariable("AbValueSel", "AB", pumpRelayBlockNos[i]).ValueInt);
                    arg.Variables.GetVariable("AbLowerThresholdLocal").SetOfflineValue(arg.Variables.GetVariable("AbLowerThreshold", "AB", pumpRelayBlockNos[i]).ValueDbl);
                    // The relay's weather flag decides which local receives its upper threshold.
                    // Two matching relays with different flags can therefore fill both locals.
                    if (arg.Variables.GetVariable("AbPumpWeatherActive", "AB", pumpRelayBlockNos[i]).ValueInt == 1)
                    {
                        arg.Variables.GetVariable("AbUpperThresholdWeatherLocal").SetOfflineValue(arg.Variables.GetVariable("AbUpperThreshold", "AB", pumpRelayBlockNos[i]).ValueDbl);
                    }
                    else
                    {
                        arg.Variables.GetVariable("AbUpperThresholdLocal").SetOfflineValue(arg.Variables.GetVariable("AbUpperThreshold", "AB", pumpRelayBlockNos[i]).ValueDbl);
                    }
                }
            }
        }

        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public void PrePageOutputsRelayPump(DtmMethodArgument arg)
        {
            int editedBlockNo = int.Parse(arg.WizardData.ItemNo);
            int maxRelayCount = arg.Variables.GetVariable("MaxRelaisCount").ValueInt;
            for (int i = 1; i <= maxRelayCount; i++)
            {
                int relayBlockNo = BlockNoFromItemNo(i, "AB", "relais", arg.Context.DeviceTypeId);
                // If any pump-control relay has its weather flag set, the edited relay is flagged
                // and AbPumpWeatherRelay stores that relay's item number. When several are
                // flagged, the highest item number wins. PostPageOutputsRelayPump reads both
                // values to decide which relay keeps the flag.
                if (IsRelayPumpControl(arg, relayBlockNo) && arg.Variables.GetVariable("AbPumpWeatherActive", "AB", relayBlockNo).ValueInt == 1)
                {
                    arg.Variables.GetVariable("AbPumpWeatherActive", "AB", editedBlockNo).ValueInt = 1;
                    arg.Variables.GetVariable("AbPumpWeatherRelay").ValueInt = i;
                }
            }
        }

        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public void PrePageOutputsRelaySwitchingPoint1(DtmMethodArgument arg)
        {
            // valueSel defaults to 1. The visibility checks run from relay 4 down to relay 1
            // (blocks 11 to 8), so the lowest-numbered visible relay provides the value. For
            // example, if relays 2 and 3 are visible, block 10's value is overwritten by block
            // 9's.
            int valueSel = 1;
            if (Relay4SwitchingPointVisible1(arg))
            {
                valueSel = arg.Variables.GetVariable("AbValueSel", "AB", 11).ValueInt;
            }
            if (Relay3SwitchingPointVisible1(arg))
            {
                valueSel = arg.Variables.GetVariable("AbValueSel", "AB", 10).ValueInt;
            }
            if (Relay2SwitchingPointVisible1(arg))
            {
                valueSel = arg.Variables.GetVariable("AbValueSel", "AB", 9).ValueInt;
            }
            if (Relay1SwitchingPointVisible1(arg))
            {
                valueSel = arg.Variables.GetVariable("AbValueSel", "AB", 8).ValueInt;
            }
            // The chosen value goes into the local and back into every visible relay's block, so
            // all visible relays start the page with the same selection. If none is visible, the
            // local is 1 and no block is written.
            arg.Variables.GetVariable("AbValueSelLocal").ValueInt = valueSel;
            if (Relay1SwitchingPointVisible1(arg))
            {
                arg.Variables.GetVariable("AbValueSel", "AB", 8).ValueInt = valueSel;
            }
            if (Relay2SwitchingPointVisible1(arg))
            {
                arg.Variables.GetVariable("AbValueSel", "AB", 9).ValueInt = valueSel;
            }
            if (Relay3SwitchingPointVisible1(arg))
            {
                arg.Variables.GetVariable("AbValueSel", "AB", 10).ValueInt = valueSel;
            }
            if (Relay4SwitchingPointVisible1(arg))
            {
                arg.Variables.GetVariable("AbValueSel", "AB", 11).ValueInt = valueSel;
            }
            // ChangeAbUnitValue runs after the blocks are aligned, with 1 for this page. The
            // second switching point page passes 2.
            ChangeAbUnitValue(arg, 1);
        }

        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public void PrePageOutputsRelaySwitchingPoint2(DtmMethodArgument arg)
        {
            // This uses the same scheme as the first switching point page, but with the Visible2
            // checks. The lowest-numbered visible relay provides the value, and the default is 1.
            int valueSel = 1;
            if (Relay4SwitchingPointVisible2(arg))
            {
                valueSel = arg.Variables.GetVariable("AbValueSel", "AB", 11).ValueInt;
            }
            if (Relay3SwitchingPointVisible2(arg))
            {
                valueSel = arg.Variables.GetVariable("AbValueSel", "AB", 10).ValueInt;
            }
            if (Relay2SwitchingPointVisible2(arg))
            {
                valueSel = arg.Variables.GetVariable("AbValueSel", "AB", 9).ValueInt;
            }
            if (Relay1SwitchingPointVisible2(arg))
            {
                valueSel = arg.Variables.GetVariable("AbValueSel", "AB", 8).ValueInt;
            }
            arg.Variables.GetVariable("AbValueSelLocal").ValueInt = valueSel;
            if (Relay1SwitchingPointVisible2(arg))
            {
                arg.Variables.GetVariable("AbValueSel", "AB", 8).ValueInt = valueSel;
            }
            if (Relay2SwitchingPointVisible2(arg))
            {
                arg.Variables.GetVariable("AbValueSel", "AB", 9).ValueInt = valueSel;
            }
            if (Relay3SwitchingPointVisible2(arg))
            {
                arg.Variables.GetVariable("AbValueSel", "AB", 10).ValueInt = valueSel;
            }
            if (Relay4SwitchingPointVisible2(arg))
            {
                arg.Variables.GetVariable("AbValueSel", "AB", 11).ValueInt = valueSel;
            }
            ChangeAbUnitValue(arg, 2);
        }

        [DtmFunction("Parameter für Relaisschaltpunkte der Pumpensteuerung bei angewählter Schönwetterpumpe zurückschreiben")]
        [UsedVariables("AbRelaisModeSel,AbValueSel,AbPumpWeatherActive,AbUpperThreshold")]
        [UsedFunctions("MetAssistentv2Functions.PumpRelaisAbList")]
        public void PostPageOutputsRelayPumpWeatherPoint(DtmMethodArgument arg)
        {
            // This is the reverse of the Pre hook: the shared locals are written to every pump
            // relay in mode 15 or 17. All such relays therefore end with the same value selection
            // and lower threshold.
            int[] pumpRelayBlockNos = MetAssistentV2Functions.PumpRelaisAbList(arg);
            for (int i = 0; i < pumpRelayBlockNos.Length; i++)
            {
                if (arg.Variables.GetVariable("AbRelaisModeSel", "AB", pumpRelayBlockNos[i]).ValueInt == 15 || arg.Variables.GetVariable("AbRelaisModeSel", "AB", pumpRelayBlockNos[i]).ValueInt == 17)
                {
                    arg.Variables.GetVariable("AbValueSel", "AB", pumpRelayBlockNos[i]).SetOfflineValue(arg.Variables.GetVariable("AbValueSelLocal").ValueInt);
                    arg.Variables.GetVariable("AbLowerThreshold", "AB", pumpRelayBlockNos[i]).SetOfflineValue(arg.Variables.GetVariable("AbLowerThresholdLocal").ValueDbl);
                    // Relays with the weather flag take the upper threshold from the weather
                    // local, and the others take it from the normal local.
                    if (arg.Variables.GetVariable("AbPumpWeatherActive", "AB", pumpRelayBlockNos[i]).ValueInt == 1)
                    {
                        arg.Variables.GetVariable("AbUpperThreshold", "AB", pumpRelayBlockNos[i]).SetOfflineValue(arg.Variables.GetVariable("AbUpperThresholdWeatherLocal").ValueDbl);
                    }
                    else
                    {
                        arg.Variables.GetVariable("AbUpperThreshold", "AB", pumpRelayBlockNos[i]).SetOfflineValue(arg.Variables.GetVariable("AbUpperThresholdLocal").ValueDbl);
                    }
                }
            }
        }

        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public void PostPageOutputsRelaySwitchingPoint1(DtmMethodArgument arg)
        {
            // The local selection is written by direct assignment to each relay that is visible
            // for switching point 1. Hidden relays keep their own value.
            if (Relay1SwitchingPointVisible1(arg))
            {
                arg.Variables.GetVariable("AbValueSel", "AB", 8).ValueInt = arg.Variables.GetVariable("AbValueSelLocal").ValueInt;
            }
            if (Relay2SwitchingPointVisible1(arg))
            {
                arg.Variables.GetVariable("AbValueSel", "AB", 9).ValueInt = arg.Variables.GetVariable("AbValueSelLocal").ValueInt;
            }
            if (Relay3SwitchingPointVisible1(arg))
            {
                arg.Variables.GetVariable("AbValueSel", "AB", 10).ValueInt = arg.Variables.GetVariable("AbValueSelLocal").ValueInt;
            }
            if (Relay4SwitchingPointVisible1(arg))
            {
                arg.Variables.GetVariable("AbValueSel", "AB", 11).ValueInt = arg.Variables.GetVariable("AbValueSelLocal").ValueInt;
            }
            // ChangeAbUnitValue is called again after the write-back, so it works on the values
            // just stored.
            ChangeAbUnitValue(arg, 1);
        }

        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public void PostPageOutputsRelaySwitchingPoint2(DtmMethodArgument arg)
        {
            // This is the same write-back as for switching point 1, gated by the Visible2 checks.
            if (Relay1SwitchingPointVisible2(arg))
            {
                arg.Variables.GetVariable("AbValueSel", "AB", 8).ValueInt = arg.Variables.GetVariable("AbValueSelLocal").ValueInt;
            }
            if (Relay2SwitchingPointVisible2(arg))
            {
                arg.Variables.GetVariable("AbValueSel", "AB", 9).ValueInt = arg.Variables.GetVariable("AbValueSelLocal").ValueInt;
            }
            if (Relay3SwitchingPointVisible2(arg))
            {
                arg.Variables.GetVariable("AbValueSel", "AB", 10).ValueInt = arg.Variables.GetVariable("AbValueSelLocal").ValueInt;
            }
            if (Relay4SwitchingPointVisible2(arg))
            {
                arg.Variables.GetVariable("AbValueSel", "AB", 11).ValueInt = arg.Variables.GetVariable("AbValueSelLocal").ValueInt;
            }
            ChangeAbUnitValue(arg, 2);
        }

        [DtmFunction("Default-Belegung der Skalierung der 2. Messstelle")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public void PrePage2ChScalingMst2(DtmMethodArgument arg)
        {
            // The application type is read at arg.BlockNo. For types 130 to 132, block 1's scaling
            // group, unit, user-defined unit text and format are copied to block 2. Other types
            // leave block 2 unchanged.
            switch (arg.Variables.GetVariable("FbApplicationType", "FB", arg.BlockNo).ValueInt)
            {
                case 130:
                case 131:
                case 132:
                    arg.Variables.GetVariable("FbScalingUnitGroupSel", "FB", 2).SetOfflineValue(arg.Variables.GetVariable("FbScalingUnitGroupSel", "FB", 1).ValueInt);
                    arg.Variables.GetVariable("FbScalingUnitSel", "FB", 2).SetOfflineValue(arg.Variables.GetVariable("FbScalingUnitSel", "FB", 1).ValueInt);
                    arg.Variables.GetVariable("FbScalingUserDefinedUnit", "FB", 2).SetOfflineValue(arg.Variables.GetVariable("FbScalingUserDefinedUnit", "FB", 1).ValueStr);
                    arg.Variables.GetVariable("FbScalingFormat", "FB", 2).SetOfflineValue(arg.Variables.GetVariable("FbScalingFormat", "FB", 1).ValueInt);
                    break;
            }
        }
    }
}
