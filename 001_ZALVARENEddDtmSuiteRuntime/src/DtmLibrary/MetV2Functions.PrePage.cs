/*
 * Fills in default values for scaling, relay, and trend settings by reading device variables
 * through arg.Variables.GetVariable (name, block type, index) and writing them back with
 * SetOfflineValue. Measurement block 3 of type "FB" is derived from blocks 1 and 2, or from its
 * own adjustment values, depending on a numeric application type. Relay thresholds of an "AB"
 * output are then computed from the same scaling values. The relay method reads the block-3 unit
 * and, for application 128, the block-3 range, so its result depends on whether
 * PrePage2ChScalingMst3 has already written them. The trend method either seeds a "TB" block with
 * defaults or keeps its current values, and then sets two assist flags from the trend mode.
 */
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class MetV2Functions : MetScanPrMethods
    {
        /// <summary>
        /// Writes the unit, format and range of block 3 according to the application type. Every
        /// write targets index 3, whatever arg.BlockNo is. Application types not listed in the
        /// switch leave block 3 unchanged, apart from the reset of its minimum.
        /// </summary>
        [DtmFunction("Default-Belegung der beiden Skalierungswerte")]
        [UsedVariables(@"FbScalingMax,FbScalingMin,FbApplicationType,FbScalingUnitSel,FbScalingUnitGroupSel,FbAdjustMaxPhysical,FbAdjustMinPhysical,FbUnitSel,FbScalingUserDefinedUnit")]
        [UsedFunctions(@"")]
        public void PrePage2ChScalingMst3(DtmMethodArgument arg)
        {
            // Only cases 131 and 132 use this value; it holds the block-3 maximum they compute.
            double myMaxGlobal = 0;
            // Resets the block-3 minimum before the switch. Cases 131 and 132 never write
            // FbScalingMin, so their range always starts at 0. The same reset is all that happens
            // when blocks 1 and 2 have different units.
            arg.Variables.GetVariable("FbScalingMin", "FB", 3).SetOfflineValue(0);
            // The application type is read from the calling block, unlike the values below, which
            // are read from fixed indices.
            int myApplication = arg.Variables.GetVariable("FbApplicationType", "FB", arg.BlockNo).ValueInt;
            switch (myApplication)
            {
                case 130:
                    // Cases 130 to 132 derive block 3 only when blocks 1 and 2 use the same
                    // scaling unit. Otherwise nothing except the minimum reset above is written.
                    if (arg.Variables.GetVariable("FbScalingUnitSel", "FB", 1).ValueInt ==
                        arg.Variables.GetVariable("FbScalingUnitSel", "FB", 2).ValueInt)
                    {

                        // Block 3 takes over the unit group, unit, user-defined unit and format of
                        // block 1. FbUnitSel is also set to block 1's scaling unit, so both unit
                        // fields of block 3 agree.
                        arg.Variables.GetVariable("FbScalingUnitGroupSel", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbScalingUnitGroupSel", "FB", 1).ValueInt);
                        arg.Variables.GetVariable("FbScalingUnitSel", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbScalingUnitSel", "FB", 1).ValueInt);
                        arg.Variables.GetVariable("FbScalingUserDefinedUnit", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbScalingUserDefinedUnit", "FB", 1).ValueStr);
                        arg.Variables.GetVariable("FbScalingFormat", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbScalingFormat", "FB", 1).ValueInt);
                        arg.Variables.GetVariable("FbUnitSel", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbScalingUnitSel", "FB", 1).ValueInt);

                        arg.Variables.GetVariable("FbScalingMax", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbScalingMax", "FB", 1).ValueDbl);
                        // The range runs from minus block 2's maximum up to block 1's maximum. For
                        // example, with maxima of 10 and 4, the range is -4 to 10.
                        arg.Variables.GetVariable("FbScalingMin", "FB", 3).SetOfflineValue(-arg.Variables.GetVariable("FbScalingMax", "FB", 2).ValueDbl);

                        // The physical adjustment range of block 3 is set to the same bounds as
                        // its scaling range.
                        arg.Variables.GetVariable("FbAdjustMaxPhysical", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbScalingMax", "FB", 1).ValueDbl);
                        arg.Variables.GetVariable("FbAdjustMinPhysical", "FB", 3).SetOfflineValue(-arg.Variables.GetVariable("FbScalingMax", "FB", 2).ValueDbl);
                    }
                    break;
                case 131:
                    if (arg.Variables.GetVariable("FbScalingUnitSel", "FB", 1).ValueInt ==
                        arg.Variables.GetVariable("FbScalingUnitSel", "FB", 2).ValueInt)
                    {
                        arg.Variables.GetVariable("FbScalingUnitGroupSel", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbScalingUnitGroupSel", "FB", 1).ValueInt);
                        arg.Variables.GetVariable("FbScalingUnitSel", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbScalingUnitSel", "FB", 1).ValueInt);
                        arg.Variables.GetVariable("FbScalingUserDefinedUnit", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbScalingUserDefinedUnit", "FB", 1).ValueStr);
                        arg.Variables.GetVariable("FbScalingFormat", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbScalingFormat", "FB", 1).ValueInt);
                        arg.Variables.GetVariable("FbUnitSel", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbScalingUnitSel", "FB", 1).ValueInt);
                        // The maximum is the sum of both maxima. For example, 10 + 4 gives a range
                        // of 0 to 14, and the adjustment range is set to match.
                        myMaxGlobal = arg.Variables.GetVariable("FbScalingMax", "FB", 1).ValueDbl + arg.Variables.GetVariable("FbScalingMax", "FB", 2).ValueDbl;
                        arg.Variables.GetVariable("FbScalingMax", "FB", 3).SetOfflineValue(myMaxGlobal);

                        arg.Variables.GetVariable("FbAdjustMinPhysical", "FB", 3).SetOfflineValue(0.0);
                        arg.Variables.GetVariable("FbAdjustMaxPhysical", "FB", 3).SetOfflineValue(myMaxGlobal);
                    }
                    break;
                case 132:
                    if (arg.Variables.GetVariable("FbScalingUnitSel", "FB", 1).ValueInt ==
                        arg.Variables.GetVariable("FbScalingUnitSel", "FB", 2).ValueInt)
                    {
                        arg.Variables.GetVariable("FbScalingUnitGroupSel", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbScalingUnitGroupSel", "FB", 1).ValueInt);
                        arg.Variables.GetVariable("FbScalingUnitSel", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbScalingUnitSel", "FB", 1).ValueInt);
                        arg.Variables.GetVariable("FbScalingUserDefinedUnit", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbScalingUserDefinedUnit", "FB", 1).ValueStr);
                        arg.Variables.GetVariable("FbScalingFormat", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbScalingFormat", "FB", 1).ValueInt);
                        arg.Variables.GetVariable("FbUnitSel", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbScalingUnitSel", "FB", 1).ValueInt);

                        // The maximum is the mean of both maxima. For example, (10 + 4) / 2 gives
                        // a range of 0 to 7.
                        myMaxGlobal = (arg.Variables.GetVariable("FbScalingMax", "FB", 1).ValueDbl + arg.Variables.GetVariable("FbScalingMax", "FB", 2).ValueDbl) / 2.0;
                        arg.Variables.GetVariable("FbScalingMax", "FB", 3).SetOfflineValue(myMaxGlobal);

                        arg.Variables.GetVariable("FbAdjustMinPhysical", "FB", 3).SetOfflineValue(0);
                        arg.Variables.GetVariable("FbAdjustMaxPhysical", "FB", 3).SetOfflineValue(myMaxGlobal);
                    }
                    break;
                case 128:
                    // The unit group is fixed at 3. The unit and range are taken from block 3's
                    // own unit selection and physical adjustment values, not from blocks 1 and 2.
                    arg.Variables.GetVariable("FbScalingUnitGroupSel", "FB", 3).SetOfflineValue(3);
                    arg.Variables.GetVariable("FbScalingUnitSel", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbUnitSel", "FB", 3).ValueInt);
                    arg.Variables.GetVariable("FbScalingMin", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbAdjustMinPhysical", "FB", 3).ValueDbl);
                    arg.Variables.GetVariable("FbScalingMax", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbAdjustMaxPhysical", "FB", 3).ValueDbl);
                    break;
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 129:
                case 134:
                case 135:
                    // These application types copy the physical adjustment range of block 1, not
                    // block 3, into the block-3 scaling range. Unit and format of block 3 are left
                    // as they are.
                    arg.Variables.GetVariable("FbScalingMax", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbAdjustMaxPhysical", "FB", 1).ValueDbl);
                    arg.Variables.GetVariable("FbScalingMin", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("FbAdjustMinPhysical", "FB", 1).ValueDbl);

                    break;
                case 133:
                    arg.Variables.GetVariable("FbScalingUnitGroupSel", "FB", 3).SetOfflineValue(10);  //10=Dichte
                    // The values come from the AdjDensity variables, which are looked up by name
                    // alone, with no block type or index.
                    arg.Variables.GetVariable("FbScalingUnitSel", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("AdjDensityUnit").ValueDbl);
                    arg.Variables.GetVariable("FbScalingMax", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("AdjDensityMaxDensity").ValueDbl);
                    arg.Variables.GetVariable("FbScalingMin", "FB", 3).SetOfflineValue(arg.Variables.GetVariable("AdjDensityMinDensity").ValueDbl);
                    break;
            }
        }

        /// <summary>
        /// Sets the unit and the upper and lower switching thresholds of one relay output. It does
        /// this only when the calling block is 3 and blocks 1 and 2 share a scaling unit; in any
        /// other case no variable is written. The unit always comes from block 3.
        /// </summary>
        [DtmFunction("Default-Belegung der beiden Relaisschaltpunkte für Mst. 3")]
        [UsedVariables(@"FbApplicationType,FbScalingUnitSel,AbUnitSel,FbDifferenceOrder,FbScalingMax,AbUpperThreshold,AbLowerThreshold")]
        [UsedFunctions(@"")]
        public void PrePageMstOutputsRelay(DtmMethodArgument arg)
        {
            int myMstNo = arg.BlockNo;
            // The application type is read from the wizard's measurement loop number, while
            // myMstNo comes from arg.BlockNo.
            int myApplicationType = arg.Variables.GetVariable("FbApplicationType", "FB", arg.WizardData.MeasurementLoopNo).ValueInt;
            // The wizard item number selects the "AB" output index. int.Parse throws a
            // FormatException if it is not a whole number.
            int myOutputNum = int.Parse(arg.WizardData.ItemNo);

            double myMax = 0.0;
            double myMin = 0.0;

            if ((myMstNo == 3) && (arg.Variables.GetVariable("FbScalingUnitSel", "FB", 1).ValueInt ==
                arg.Variables.GetVariable("FbScalingUnitSel", "FB", 2).ValueInt))
            {
                switch (myApplicationType)
                {
                    case 130:
                        #region mit Vorzeichen

                        arg.Variables.GetVariable("AbUnitSel", "AB", myOutputNum).SetOfflineValue(arg.Variables.GetVariable("FbScalingUnitSel", "FB", 3).ValueInt);
                        // FbDifferenceOrder of the calling block decides whose maximum becomes the
                        // negative lower bound. For example, with block 1 = 10 and block 2 = 4,
                        // order 1 gives myMin = -4 and another order gives myMin = -10.
                        if (arg.Variables.GetVariable("FbDifferenceOrder", "FB", myMstNo).ValueInt == 1)
                        {
                            myMin = -1.0 * arg.Variables.GetVariable("FbScalingMax", "FB", 2).ValueDbl;
                        }
                        else
                        {
                            myMin = -1.0 * arg.Variables.GetVariable("FbScalingMax", "FB", 1).ValueDbl;
                        }
                        // myMax is the sum of both maxima, not the span between myMin and myMax.
                        // With 10 and 4, myMax = 14, so the upper threshold is 11.2. The lower
                        // threshold is then -4 + 2.8 = -1.2 for order 1, or -10 + 2.8 = -7.2
                        // otherwise.
                        myMax = arg.Variables.GetVariable("FbScalingMax", "FB", 2).ValueDbl + arg.Variables.GetVariable("FbScalingMax", "FB", 1).ValueDbl;

                        arg.Variables.GetVariable("AbUpperThreshold", "AB", myOutputNum).SetOfflineValue(0.8 * myMax);
                        arg.Variables.GetVariable("AbLowerThreshold", "AB", myOutputNum).SetOfflineValue(myMin + 0.2 * myMax);
                        #endregion mit Vorzeichen

                        break;

                    // Types 129 and 131 share one rule: the upper threshold equals the sum of both
                    // maxima, and the lower threshold is 0. For example, 10 and 4 give 14 and 0.
                    // Type 129 is handled here even though the scaling method treats it by copying
                    // block 1's adjustment values.
                    case 129:
                    case 131:
                        #region ohne Vorzeichen

                        arg.Variables.GetVariable("AbUnitSel", "AB", myOutputNum).SetOfflineValue(arg.Variables.GetVariable("FbScalingUnitSel", "FB", 3).ValueInt);
                        myMax = arg.Variables.GetVariable("FbScalingMax", "FB", 1).ValueDbl + arg.Variables.GetVariable("FbScalingMax", "FB", 2).ValueDbl;

                        arg.Variables.GetVariable("AbUpperThreshold", "AB", myOutputNum).SetOfflineValue(myMax);
                        arg.Variables.GetVariable("AbLowerThreshold", "AB", myOutputNum).SetOfflineValue(0.0);
                        #endregion ohne Vorzeichen

                        break;

                    case 132:
                        #region Sum

                        arg.Variables.GetVariable("AbUnitSel", "AB", myOutputNum).SetOfflineValue(arg.Variables.GetVariable("FbScalingUnitSel", "FB", 3).ValueInt);
                        // The upper threshold is the mean of both maxima, for example 7 for 10 and
                        // 4, and the lower threshold is 0.
                        myMax = (arg.Variables.GetVariable("FbScalingMax", "FB", 1).ValueDbl + arg.Variables.GetVariable("FbScalingMax", "FB", 2).ValueDbl) / 2.0;

                        arg.Variables.GetVariable("AbUpperThreshold", "AB", myOutputNum).SetOfflineValue(myMax);
                        arg.Variables.GetVariable("AbLowerThreshold", "AB", myOutputNum).SetOfflineValue(0.0);
                        #endregion Sum

                        break;

                    case 128:
                        #region Tank

                        arg.Variables.GetVariable("AbUnitSel", "AB", myOutputNum).SetOfflineValue(arg.Variables.GetVariable("FbScalingUnitSel", "FB", 3).ValueInt);
                        // Type 128 uses the block-3 range as it stands. For example, a range of 0
                        // to 100 gives an upper threshold of 80 and a lower threshold of 20. If
                        // that range has not yet been set, whatever block 3 currently holds is
                        // used.
                        myMin = arg.Variables.GetVariable("FbScalingMin", "FB", 3).ValueDbl;
                        myMax = arg.Variables.GetVariable("FbScalingMax", "FB", 3).ValueDbl;

                        arg.Variables.GetVariable("AbUpperThreshold", "AB", myOutputNum).SetOfflineValue(0.8 * myMax);
                        arg.Variables.GetVariable("AbLowerThreshold", "AB", myOutputNum).SetOfflineValue(myMin + 0.2 * myMax);
                        #endregion Tank

                        break;
                }
            }
        }

        /// <summary>
        /// Chooses a source block for a trend, then either writes a full set of defaults or keeps
        /// the existing settings. Finally it sets the two assist flags from the trend mode.
        /// </summary>
        [DtmFunction("Default-Belegung der Geräte-Trend Einstellungen")]
        [UsedVariables(@"")]
        [UsedFunctions(@"")]
        public void PrePageDeviceTrendSourceType(DtmMethodArgument arg)
        {
            #region Falls MstAct.1=Aus und Falls irgendein Mst aktiv ist, gehe auf den ersten aktiven Mst

            // Stays 0 when no active block is found.
            int defaultSourceBlock = 0;
            int blockNo = arg.BlockNo;
            // The block numbered one above the trend block is checked first. The same argument
            // values are reused, with only the block number changed.
            var mstArg = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, (blockNo + 1), arg.ParameterList);

            if (IsMstActive(mstArg))
                defaultSourceBlock = arg.BlockNo + 1;
            else
            {
                // If that block is inactive, blocks 1 to MaxMstCount are scanned in order and the
                // first active one is taken. When MaxMstCount is below 1, the loop does not run
                // and the default stays 0.
                for (int i = 1; i <= arg.Variables.GetVariable("MaxMstCount").ValueInt; i++)
                {
                    mstArg = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, i, arg.ParameterList);

                    if (IsMstActive(mstArg))
                    {
                        defaultSourceBlock = i;
                        break;
                    }
                }
            }
            #endregion Falls MstAct.1=Aus und Falls irgendein Mst aktiv ist, gehe auf den ersten aktiven Mst

            // Defaults are written only while the trend is off. Doing so switches the trend on and
            // sets the chosen source block, sample mode, a sample rate selection of 60 and a
            // trigger difference of 1. All start and stop conditions are cleared.
            if (arg.Variables.GetVariable("TrendActive", "TB", blockNo).ValueInt == 0)
            {
                arg.Variables.GetVariable("TrendActive", "TB", blockNo).SetOfflineValue(1);
                arg.Variables.GetVariable("TrendSourceBlock", "TB", blockNo).SetOfflineValue(defaultSourceBlock);
                arg.Variables.GetVariable("TrendValueSel", "TB", blockNo).SetOfflineValue(1);
                arg.Variables.GetVariable("TrendModeSel", "TB", blockNo).SetOfflineValue(0);
                arg.Variables.GetVariable("TrendSamplerateSel", "TB", blockNo).SetOfflineValue(60);
                arg.Variables.GetVariable("TrendTriggerDifference", "TB", blockNo).SetOfflineValue(1);
                arg.Variables.GetVariable("TrendStartConditionSel", "TB", blockNo).SetOfflineValue(0);
                arg.Variables.GetVariable("TrendStartConditionThreshold", "TB", blockNo).SetOfflineValue(0);
                arg.Variables.GetVariable("TrendStartConditionEnabled", "TB", blockNo).SetOfflineValue(0);
                arg.Variables.GetVariable("TrendStopConditionSel", "TB", blockNo).SetOfflineValue(0);
                arg.Variables.GetVariable("TrendStopConditionThreshold", "TB", blockNo).SetOfflineValue(0);
                arg.Variables.GetVariable("TrendStopConditionEnabled", "TB", blockNo).SetOfflineValue(0);
                arg.Variables.GetVariable("TrendStopIfFull", "TB", blockNo).SetOfflineValue(0);
            }
            else
            {
                // An active trend keeps its values. Each setting only has its status set to
                // validModified, so the values in place are treated as changed.
                arg.Variables.GetVariable("TrendActive", "TB", blockNo).Status = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.validModified;
                arg.Variables.GetVariable("TrendSourceBlock", "TB", blockNo).Status = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.validModified;
                arg.Variables.GetVariable("TrendValueSel", "TB", blockNo).Status = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.validModified;
                arg.Variables.GetVariable("TrendModeSel", "TB", blockNo).Status = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.validModified;
                arg.Variables.GetVariable("TrendSamplerateSel", "TB", blockNo).Status = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.validModified;
                arg.Variables.GetVariable("TrendTriggerDifference", "TB", blockNo).Status = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.validModified;
                arg.Variables.GetVariable("TrendStartConditionSel", "TB", blockNo).Status = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.validModified;
                arg.Variables.GetVariable("TrendStartConditionThreshold", "TB", blockNo).Status = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.validModified;
                arg.Variables.GetVariable("TrendStartConditionEnabled", "TB", blockNo).Status = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.validModified;
                arg.Variables.GetVariable("TrendStopConditionSel", "TB", blockNo).Status = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.validModified;
                arg.Variables.GetVariable("TrendStopConditionThreshold", "TB", blockNo).Status = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.validModified;
                arg.Variables.GetVariable("TrendStopConditionEnabled", "TB", blockNo).Status = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.validModified;
                arg.Variables.GetVariable("TrendStopIfFull", "TB", blockNo).Status = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.validModified;
            }

            // The mode is read after the branch above, so a freshly defaulted trend always lands
            // in the sample case. Unknown modes are treated as sample mode as well.
            switch (arg.Variables.GetVariable("TrendModeSel", "TB", blockNo).ValueInt)
            {
                case 0: //Sample
                    // The assist flags are assigned through ValueInt directly rather than with
                    // SetOfflineValue like the trend settings above.
                    arg.Variables.GetVariable("DeviceTrendAssist_Samplerate").ValueInt = 1;
                    arg.Variables.GetVariable("DeviceTrendAssist_Difference").ValueInt = 0;
                    break;
                case 1: //Difference
                    arg.Variables.GetVariable("DeviceTrendAssist_Samplerate").ValueInt = 0;
                    arg.Variables.GetVariable("DeviceTrendAssist_Difference").ValueInt = 1;
                    break;
                case 2: //Sample and Difference
                    arg.Variables.GetVariable("DeviceTrendAssist_Samplerate").ValueInt = 1;
                    arg.Variables.GetVariable("DeviceTrendAssist_Difference").ValueInt = 1;
                    break;
                default: //Sample
                    arg.Variables.GetVariable("DeviceTrendAssist_Samplerate").ValueInt = 1;
                    arg.Variables.GetVariable("DeviceTrendAssist_Difference").ValueInt = 0;
                    break;
            }
        }

        /// <summary>
        /// Returns the fixed variable name of the global change counter. Unlike the other methods,
        /// it takes no argument and reads no variable.
        /// </summary>
        [DtmFunction("Parametername für GlobalChangeCounter")]
        [UsedVariables(@"")]
        [UsedFunctions(@"")]
        public string GetParNameGlobalChangeCounter()
        {
            return "ParameterModificationInfo_GlobalChangeCounter";
        }           
    }
}
