/*
 * Supplies device-specific logic that the runtime invokes by name for a family of level
 * instruments: change-counter parameter lists, selection lists, the check and correction of
 * parameters tied to the WHG approval flag, length-dependent unit switching, unit lookups for
 * device variables and XML requests for false-signal actions. Most methods read and write instance
 * variables by string name through arg.Variables and branch on a ZalvarenSubDeviceId that yields
 * bus type and measuring type. The WHG methods work in sequence: CheckWhg decides whether the flag
 * applies, PreChangeCheckWhg asks the user and tests the parameters without altering them, and
 * PostEditChangeWhg corrects them through CheckWhgParameter.
 */
using System;
using System.IO.Compression;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.BufferedData;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class P3PulsFlexFunctions : P3Functions
    {
        /// <summary>
        /// Returns a List of all Counterparametres
        /// </summary>
        /// <param name="arg">DtmMethodArgument</param>
        /// <returns>List of all Counterparametres</returns>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("IsHartDevice")]
        public override string GetChangeCounterList(DtmMethodArgument arg)
        {
            // Stays empty unless the online firmware is new enough; when filled it starts with a
            // comma, so it can be appended directly after the last name of whichever list is
            // returned below.
            string echoCurveAddPar = "";

            // Compares the firmware version read from the connected device against the minimum
            // version returned for this device type; an equal version counts as supported.
            if (arg.Context.OnlineInfo.FirmwareVersion >= VersionEchoCurveStorageSupported(arg.Context.DeviceTypeId))
            {
                // Example: on a supporting HART device the result ends in
                // ChangeCounterLabParameter followed by a comma and the echo-storage time
                // parameter name; on an older firmware it ends at ChangeCounterLabParameter.
                echoCurveAddPar = "," + GetParNameEchoStorageComparisonEchoCurveTime_s();
            }

            // Decodes bus type and measuring type from the context's device type id; the branches
            // below test bus type first, then measuring type.
            ZalvarenSubDeviceId subId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);

            // Branch order matters: the pb test runs before IsHartDevice, so a pb device never
            // gets the HART list. Measuring types with integer value 0 or 1, or flex, qualify on
            // pb, HART and ff; on modbus only flex qualifies. A pb device yields eight names plus
            // the optional echo entry. Any device matching no branch gets an empty string, even
            // when echoCurveAddPar was filled.
            if (subId.BusType == ZalvarenSubDeviceId.BusTypes.pb && ((int)subId.MeasType <= 1 || subId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.flex))
                return "ChangeCounterCustomerParameter," +
                        "ChangeCounterFalseSignalAdministrator," +
                        "ChangeCounterLinTable," +
                        "ChangeCounterLabParameter," +
                        "ChangeCounterFB1_Data," +
                        "ChangeCounterFB2_Data," +
                        "ChangeCounterFB3_Data," +
                        "PA_TB1_StRev_Data" +
                        echoCurveAddPar;
            else if (subId.IsHartDevice() && ((int)subId.MeasType <= 1 || subId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.flex))
                return "ChangeCounterCustomerParameter," +
                        "ChangeCounterFalseSignalAdministrator," +
                        "ChangeCounterLinTable," +
                        "ChangeCounterLabParameter" +
                        echoCurveAddPar;
            else if (subId.BusType == ZalvarenSubDeviceId.BusTypes.ff && ((int)subId.MeasType <= 1 || subId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.flex))
                return "ChangeCounterCustomerParameter," +
                        "ChangeCounterFalseSignalAdministrator," +
                        "ChangeCounterLinTable," +
                        "ChangeCounterLabParameter," +
                        "FF_FB1_StRev_Data," +
                        "FF_FB2_StRev_Data," +
                        "FF_FB3_StRev_Data," +
                        "FF_TB1_StRev_Data" +
                        echoCurveAddPar;
            else if (subId.BusType == ZalvarenSubDeviceId.BusTypes.modbus && (subId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.flex))
                return "ChangeCounterCustomerParameter," +
                        "ChangeCounterFalseSignalAdministrator," +
                        "ChangeCounterLinTable," +
                        "ChangeCounterLabParameter" +
                        echoCurveAddPar;
            else
                return "";
        }



        #region infDep

        /// <summary>
        /// Builds a three-entry selection list whose keys 0, 1 and 2 are the stored values and
        /// whose labels are looked up in the localized dictionary; a new list is created on every
        /// call.
        /// </summary>
        [DtmFunction("Auswahl Trennschichtecho")]
        [DDExportableList]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList InterfaceEchoSelectionList(DtmMethodArgument arg)
        {
            var selectionList = new SelectionList
            {
                Items = 	{
					new SelctionListItem("0", arg.Dictionary.Text("mira_sId_91")),
					new SelctionListItem("1", arg.Dictionary.Text("mira_sId_92")),
					new SelctionListItem("2", arg.Dictionary.Text("tobin_sId_141223_090716"))
			}
            };
            return selectionList;
        }

        /// <summary>
        /// Same shape as the interface echo list: keys 0 to 2 with dictionary labels, built fresh
        /// on every call.
        /// </summary>
        [DtmFunction("Sondenlänge automatisch bestimmen")]
        [DDExportableList]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList ProbeLengthCalculationActionList(DtmMethodArgument arg)
        {
            var selectionList = new SelectionList
            {
                Items = 	{
					new SelctionListItem("0", arg.Dictionary.Text("6178")),
					new SelctionListItem("1", arg.Dictionary.Text("tobin_sId_141223_110924")),
					new SelctionListItem("2", arg.Dictionary.Text("5323"))
			}
            };
            return selectionList;
        }

        #endregion infDep

        #region WHG

        /// <summary>
        /// Checks, and when changeParameters is true corrects, the parameter set required while the
        /// WHG flag is on; returns true only if no rule was broken. Every rule is evaluated even
        /// after one fails, so with changeParameters true all violations are corrected in one call,
        /// each marked with SetOfflineChanged. Rules depend on measuring type (only flex and puls
        /// have any) plus, for pb devices, a fixed set of function-block values checked regardless
        /// of measuring type.
        /// </summary>
        [DtmFunction("Prüft und ändert WHG Parameter")]
        [UsedVariables("SubDeviceType," +
                    "Level_AdjustmentData_MaxPhysicalValue," +
                    "AdjustMaxPhysical," +
                    "Level_AdjustmentData_MinPhysicalValue," +
                    "Level_AdjustmentData_MaxPercentValue," +
                    "Level_AdjustmentData_MinPercentValue," +
                    "Interface_AdjustmentData_MaxPhysicalValue," +
                    "Interface_AdjustmentData_MinPhysicalValue," +
                    "Interface_AdjustmentData_MaxPercentValue," +
                    "Interface_AdjustmentData_MinPercentValue," +
                    "EchoLossDetection_Mode," +
                    "EchoLossDetection_EchoLossTime," +
                    "MainCurrentOutput_Configuration_GradientType," +
                    "MainCurrentOutput_Configuration_ErrorCurrentType," +
                    "AnalogChannel2_CurrentOutputData_ErrorCurrentType," +
                    "AdjustMaxPhysical," +
                    "AdjustMinPhysical," +
                    "AdjustMaxPercent," +
                    "AdjustMinPercent," +
                    "EchoDecider_FaultSignalOnLossOfEcho," +
                    "EchoDecider_MaxTimeForInvisibleLevelEcho," +
                    "CurrentModeSel," +
                    "CurrentFailureModeSel," +
                    "PA_FB1_Channel_Data," +
                    "PA_FB1_OutScale_UnitCode," +
                    "PA_FB1_FSafeType," +
                    "PA_FB1_OutScale_HiScale," +
                    "PA_FB1_OutScale_LoScale," +
                    "PA_FB1_PVscale_HiScale," +
                    "PA_FB1_PVscale_LoScale")]
        [UsedFunctions("IsInterfaceApp")]
        public override bool CheckWhgParameter(DtmMethodArgument arg, bool changeParameters)
        {
            // Starts true and is only ever set to false; a false result with changeParameters true
            // still means the offending values were corrected during this call.
            bool retCode = true;
            double dTemp;
            // Unlike GetChangeCounterList, the sub-device id here is built from the SubDeviceType
            // variable's string value rather than from the context's device type id.
            ZalvarenSubDeviceId subId = new ZalvarenSubDeviceId(arg.Variables.GetVariable("SubDeviceType").ValueStr);
            switch (subId.MeasType)
            {
                // Flex rules cover the level adjustment pairs, the interface pairs for interface
                // applications, echo-loss handling and, on HART, both current outputs.
                case ZalvarenSubDeviceId.MeasuringTypes.flex:  //FLEX PCD2100, SR66

                    // Rule kept: the max physical adjustment value must be strictly smaller than
                    // the min physical value. Example: Max 0.5, Min 4.0 passes; Max 4.0, Min 0.5
                    // fails and is swapped to Max 0.5, Min 4.0. Equal values also fail, and
                    // swapping them leaves them equal.
                    if (arg.Variables.GetVariable("Level_AdjustmentData_MaxPhysicalValue").ValueDbl >= arg.Variables.GetVariable("Level_AdjustmentData_MinPhysicalValue").ValueDbl)
                    {
                        retCode = false;
                        if (changeParameters)
                        {
                            // The old max is held in dTemp because the max variable is overwritten
                            // before the min is assigned.
                            dTemp = arg.Variables.GetVariable("Level_AdjustmentData_MaxPhysicalValue").ValueDbl;
                            arg.Variables.GetVariable("Level_AdjustmentData_MaxPhysicalValue").ValueDbl = arg.Variables.GetVariable("Level_AdjustmentData_MinPhysicalValue").ValueDbl;
                            arg.Variables.GetVariable("Level_AdjustmentData_MaxPhysicalValue").SetOfflineChanged();
                            arg.Variables.GetVariable("Level_AdjustmentData_MinPhysicalValue").ValueDbl = dTemp;
                            arg.Variables.GetVariable("Level_AdjustmentData_MinPhysicalValue").SetOfflineChanged();
                        }
                    }
                    // The percent pair follows the opposite rule: max percent must be strictly
                    // greater than min percent. Example: Max 0, Min 100 fails and is swapped to
                    // Max 100, Min 0.
                    if (arg.Variables.GetVariable("Level_AdjustmentData_MaxPercentValue").ValueDbl <= arg.Variables.GetVariable("Level_AdjustmentData_MinPercentValue").ValueDbl)
                    {
                        retCode = false;
                        if (changeParameters)
                        {
                            dTemp = arg.Variables.GetVariable("Level_AdjustmentData_MaxPercentValue").ValueDbl;
                            arg.Variables.GetVariable("Level_AdjustmentData_MaxPercentValue").ValueDbl = arg.Variables.GetVariable("Level_AdjustmentData_MinPercentValue").ValueDbl;
                            arg.Variables.GetVariable("Level_AdjustmentData_MaxPercentValue").SetOfflineChanged();
                            arg.Variables.GetVariable("Level_AdjustmentData_MinPercentValue").ValueDbl = dTemp;
                            arg.Variables.GetVariable("Level_AdjustmentData_MinPercentValue").SetOfflineChanged();
                        }
                    }
                    // Interface adjustment values are checked only when IsInterfaceApp reports an
                    // interface application; otherwise they are ignored whatever they hold.
                    if (IsInterfaceApp(arg))
                    {
                        if (arg.Variables.GetVariable("Interface_AdjustmentData_MaxPhysicalValue").ValueDbl >= arg.Variables.GetVariable("Interface_AdjustmentData_MinPhysicalValue").ValueDbl)
                        {
                            retCode = false;
                            if (changeParameters)
                            {
                                dTemp = arg.Variables.GetVariable("Interface_AdjustmentData_MaxPhysicalValue").ValueDbl;
                                arg.Variables.GetVariable("Interface_AdjustmentData_MaxPhysicalValue").ValueDbl = arg.Variables.GetVariable("Interface_AdjustmentData_MinPhysicalValue").ValueDbl;
                                arg.Variables.GetVariable("Interface_AdjustmentData_MaxPhysicalValue").SetOfflineChanged();
                                arg.Variables.GetVariable("Interface_AdjustmentData_MinPhysicalValue").ValueDbl = dTemp;
                                arg.Variables.GetVariable("Interface_AdjustmentData_MinPhysicalValue").SetOfflineChanged();
                            }
                        }
                        if (arg.Variables.GetVariable("Interface_AdjustmentData_MaxPercentValue").ValueDbl <= arg.Variables.GetVariable("Interface_AdjustmentData_MinPercentValue").ValueDbl)
                        {
                            retCode = false;
                            if (changeParameters)
                            {
                                dTemp = arg.Variables.GetVariable("Interface_AdjustmentData_MaxPercentValue").ValueDbl;
                                arg.Variables.GetVariable("Interface_AdjustmentData_MaxPercentValue").ValueDbl = arg.Variables.GetVariable("Interface_AdjustmentData_MinPercentValue").ValueDbl;
                                arg.Variables.GetVariable("Interface_AdjustmentData_MaxPercentValue").SetOfflineChanged();
                                arg.Variables.GetVariable("Interface_AdjustmentData_MinPercentValue").ValueDbl = dTemp;
                                arg.Variables.GetVariable("Interface_AdjustmentData_MinPercentValue").SetOfflineChanged();
                            }
                        }
                    }
                    // Echo-loss detection mode must be exactly 1 and the echo-loss time exactly
                    // 15; any other value, larger or smaller, counts as a violation and is
                    // overwritten with that fixed value.
                    if (arg.Variables.GetVariable("EchoLossDetection_Mode").ValueInt != 1)
                    {
                        retCode = false;
                        if (changeParameters)
                        {
                            arg.Variables.GetVariable("EchoLossDetection_Mode").ValueInt = 1;
                            arg.Variables.GetVariable("EchoLossDetection_Mode").SetOfflineChanged();
                        }
                    }
                    if (arg.Variables.GetVariable("EchoLossDetection_EchoLossTime").ValueInt != 15)
                    {
                        retCode = false;
                        if (changeParameters)
                        {
                            arg.Variables.GetVariable("EchoLossDetection_EchoLossTime").ValueInt = 15;
                            arg.Variables.GetVariable("EchoLossDetection_EchoLossTime").SetOfflineChanged();
                        }
                    }
                    // Current output rules apply only on HART devices; other buses skip this whole
                    // block.
                    if (subId.IsHartDevice())
                    {
                        if (arg.Variables.GetVariable("MainCurrentOutput_Configuration_GradientType").ValueInt != 0)
                        {
                            retCode = false;
                            if (changeParameters)
                            {
                                arg.Variables.GetVariable("MainCurrentOutput_Configuration_GradientType").ValueInt = 0;
                                arg.Variables.GetVariable("MainCurrentOutput_Configuration_GradientType").SetOfflineChanged();
                            }
                        }
                        // Error current type accepts two values, 0 and 4; anything else is reset
                        // to 0, never to 4.
                        if (arg.Variables.GetVariable("MainCurrentOutput_Configuration_ErrorCurrentType").ValueInt != 0 && arg.Variables.GetVariable("MainCurrentOutput_Configuration_ErrorCurrentType").ValueInt != 4)
                        {
                            retCode = false;
                            if (changeParameters)
                            {
                                arg.Variables.GetVariable("MainCurrentOutput_Configuration_ErrorCurrentType").ValueInt = 0;
                                arg.Variables.GetVariable("MainCurrentOutput_Configuration_ErrorCurrentType").SetOfflineChanged();
                            }
                        }
                        // The gradient type of the second output is checked only when
                        // CurrentOutput2Visible is true, while its error current type below is
                        // checked on every HART flex device.
                        if (CurrentOutput2Visible(arg) && arg.Variables.GetVariable("AnalogChannel2_CurrentOutputData_GradientType").ValueInt != 0)
                        {
                            retCode = false;
                            if (changeParameters)
                            {
                                arg.Variables.GetVariable("AnalogChannel2_CurrentOutputData_GradientType").ValueInt = 0;
                                arg.Variables.GetVariable("AnalogChannel2_CurrentOutputData_GradientType").SetOfflineChanged();
                            }
                        }
                        if (arg.Variables.GetVariable("AnalogChannel2_CurrentOutputData_ErrorCurrentType").ValueInt != 0 && arg.Variables.GetVariable("AnalogChannel2_CurrentOutputData_ErrorCurrentType").ValueInt != 4)
                        {
                            retCode = false;
                            if (changeParameters)
                            {
                                arg.Variables.GetVariable("AnalogChannel2_CurrentOutputData_ErrorCurrentType").ValueInt = 0;
                                arg.Variables.GetVariable("AnalogChannel2_CurrentOutputData_ErrorCurrentType").SetOfflineChanged();
                            }
                        }
                    }
                    break;

                // Puls devices use a different set of variable names for the same kinds of rules:
                // adjustment pairs, echo-loss signalling and, on HART, current mode.
                case ZalvarenSubDeviceId.MeasuringTypes.puls:  //SR68, SR69
                    // Same ordering rules as the flex level pairs: max physical strictly below min
                    // physical, max percent strictly above min percent, with the pair swapped on
                    // violation.
                    if (arg.Variables.GetVariable("AdjustMaxPhysical").ValueDbl >= arg.Variables.GetVariable("AdjustMinPhysical").ValueDbl)
                    {
                        retCode = false;
                        if (changeParameters)
                        {
                            dTemp = arg.Variables.GetVariable("AdjustMaxPhysical").ValueDbl;
                            arg.Variables.GetVariable("AdjustMaxPhysical").ValueDbl = arg.Variables.GetVariable("AdjustMinPhysical").ValueDbl;
                            arg.Variables.GetVariable("AdjustMaxPhysical").SetOfflineChanged();
                            arg.Variables.GetVariable("AdjustMinPhysical").ValueDbl = dTemp;
                            arg.Variables.GetVariable("AdjustMinPhysical").SetOfflineChanged();
                        }
                    }
                    if (arg.Variables.GetVariable("AdjustMaxPercent").ValueDbl <= arg.Variables.GetVariable("AdjustMinPercent").ValueDbl)
                    {
                        retCode = false;
                        if (changeParameters)
                        {
                            dTemp = arg.Variables.GetVariable("AdjustMaxPercent").ValueDbl;
                            arg.Variables.GetVariable("AdjustMaxPercent").ValueDbl = arg.Variables.GetVariable("AdjustMinPercent").ValueDbl;
                            arg.Variables.GetVariable("AdjustMaxPercent").SetOfflineChanged();
                            arg.Variables.GetVariable("AdjustMinPercent").ValueDbl = dTemp;
                            arg.Variables.GetVariable("AdjustMinPercent").SetOfflineChanged();
                        }
                    }
                    // EchoDecider_FaultSignalOnLossOfEcho must be 1; any other value is replaced
                    // by 1.
                    if (arg.Variables.GetVariable("EchoDecider_FaultSignalOnLossOfEcho").ValueInt != 1)
                    {
                        retCode = false;
                        if (changeParameters)
                        {
                            arg.Variables.GetVariable("EchoDecider_FaultSignalOnLossOfEcho").ValueInt = 1;
                            arg.Variables.GetVariable("EchoDecider_FaultSignalOnLossOfEcho").SetOfflineChanged();
                        }
                    }
                    // Unlike the flex echo-loss time, this is only an upper bound: values up to
                    // and including 60 pass, so 45 is kept while 90 becomes 60. Values below zero
                    // are not checked.
                    if (arg.Variables.GetVariable("EchoDecider_MaxTimeForInvisibleLevelEcho").ValueInt > 60)
                    {
                        retCode = false;
                        if (changeParameters)
                        {
                            arg.Variables.GetVariable("EchoDecider_MaxTimeForInvisibleLevelEcho").ValueInt = 60;
                            arg.Variables.GetVariable("EchoDecider_MaxTimeForInvisibleLevelEcho").SetOfflineChanged();
                        }
                    }
                    // On HART puls devices the current mode must be 0 and the failure mode must be
                    // 1 or 2.
                    if (subId.IsHartDevice())
                    {
                        if (arg.Variables.GetVariable("CurrentModeSel").ValueInt != 0)
                        {
                            retCode = false;
                            if (changeParameters)
                            {
                                arg.Variables.GetVariable("CurrentModeSel").ValueInt = 0;
                                arg.Variables.GetVariable("CurrentModeSel").SetOfflineChanged();
                            }
                        }
                        // Accepts 1 or 2; any other value is reset to 1.
                        if (arg.Variables.GetVariable("CurrentFailureModeSel").ValueInt != 1 && arg.Variables.GetVariable("CurrentFailureModeSel").ValueInt != 2)
                        {
                            retCode = false;
                            if (changeParameters)
                            {
                                arg.Variables.GetVariable("CurrentFailureModeSel").ValueInt = 1;
                                arg.Variables.GetVariable("CurrentFailureModeSel").SetOfflineChanged();
                            }
                        }
                    }
                    break;

                // These measuring types have no rules of their own; only the pb block after the
                // switch can still make the result false. Measuring types not listed, such as son,
                // leave the switch the same way.
                case ZalvarenSubDeviceId.MeasuringTypes.cap:
                    break;

                case ZalvarenSubDeviceId.MeasuringTypes.res:
                    break;

                case ZalvarenSubDeviceId.MeasuringTypes.ch3:
                    break;

                case ZalvarenSubDeviceId.MeasuringTypes.ch8:
                    break;

                case ZalvarenSubDeviceId.MeasuringTypes.proTrac:
                    break;

                case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                    break;
            }

            // Runs after and independently of the measuring-type switch, so a pb flex or puls
            // device must meet both sets of rules.
            if (subId.BusType == ZalvarenSubDeviceId.BusTypes.pb)
            {
                // Channel selection, unit code, fail-safe type and both scale pairs must each
                // equal a fixed value; each is compared and reset on its own, so one wrong value
                // does not stop the others from being checked.
                if (arg.Variables.GetVariable("PA_FB1_Channel_Data").ValueInt != 0x108)
                {
                    retCode = false;
                    if (changeParameters)
                    {
                        arg.Variables.GetVariable("PA_FB1_Channel_Data").ValueInt = 0x108;
                        arg.Variables.GetVariable("PA_FB1_Channel_Data").SetOfflineChanged();
                    }
                }
                if (arg.Variables.GetVariable("PA_FB1_OutScale_UnitCode").ValueInt != 1342)  //Prozent
                {
                    retCode = false;
                    if (changeParameters)
                    {
                        arg.Variables.GetVariable("PA_FB1_OutScale_UnitCode").ValueInt = 1342;
                        arg.Variables.GetVariable("PA_FB1_OutScale_UnitCode").SetOfflineChanged();
                    }
                }
                if (arg.Variables.GetVariable("PA_FB1_FSafeType").ValueInt != 1)
                {
                    retCode = false;
                    if (changeParameters)
                    {
                        arg.Variables.GetVariable("PA_FB1_FSafeType").ValueInt = 1;
                        arg.Variables.GetVariable("PA_FB1_FSafeType").SetOfflineChanged();
                    }
                }
                // Both scale pairs are compared and written as integers through ValueInt and must
                // span exactly 0 to 100.
                if (arg.Variables.GetVariable("PA_FB1_OutScale_HiScale").ValueInt != 100)
                {
                    retCode = false;
                    if (changeParameters)
                    {
                        arg.Variables.GetVariable("PA_FB1_OutScale_HiScale").ValueInt = 100;
                        arg.Variables.GetVariable("PA_FB1_OutScale_HiScale").SetOfflineChanged();
                    }
                }
                if (arg.Variables.GetVariable("PA_FB1_OutScale_LoScale").ValueInt != 0)
                {
                    retCode = false;
                    if (changeParameters)
                    {
                        arg.Variables.GetVariable("PA_FB1_OutScale_LoScale").ValueInt = 0;
                        arg.Variables.GetVariable("PA_FB1_OutScale_LoScale").SetOfflineChanged();
                    }
                }
                if (arg.Variables.GetVariable("PA_FB1_PVscale_HiScale").ValueInt != 100)
                {
                    retCode = false;
                    if (changeParameters)
                    {
                        arg.Variables.GetVariable("PA_FB1_PVscale_HiScale").ValueInt = 100;
                        arg.Variables.GetVariable("PA_FB1_PVscale_HiScale").SetOfflineChanged();
                    }
                }
                if (arg.Variables.GetVariable("PA_FB1_PVscale_LoScale").ValueInt != 0)
                {
                    retCode = false;
                    if (changeParameters)
                    {
                        arg.Variables.GetVariable("PA_FB1_PVscale_LoScale").ValueInt = 0;
                        arg.Variables.GetVariable("PA_FB1_PVscale_LoScale").SetOfflineChanged();
                    }
                }
            }
            // True only if every applicable rule already held on entry; corrections made in this
            // call do not change the returned value.
            return retCode;
        }

        /// <summary>
        /// Always returns true, so any caller treats linearization as permitted with WHG regardless
        /// of firmware version or device.
        /// </summary>
        [DtmFunction("Ab bestimmten Firmwareversionen kann in WHG Geräten auch die Linearisierung verwendet werden")]
        [UsedVariables("")]
        [UsedFunctions("")]
        private bool linearizationWithWhgAllowed(DtmMethodArgument arg)
        {
            return true;
        }

        /// <summary>
        /// Prüft ob das Gerät WHG unterstützt
        /// </summary>
        /// <param name="context">DtmContext</param>
        /// <param name="version">Version der PAMeTOP-Datenbank</param>
        /// <returns>Gerät unterstützt WHG ja/nein</returns>
        [DtmFunction("Prüft ob das Gerät WHG unterstützt")]
        [UsedVariables("")]
        [UsedFunctions("IsSR68")]
        public override bool CheckWhg(DtmContext context, int version)
        {
            // Defaults to false, so a device type without the approval flag in its type data never
            // reports WHG support.
            bool isWhg = false;
            if (context.TypeData.ApprovalWhg)
            {
                isWhg = true;
                // Bus and measuring type come from the context's device type id; the bus exclusion
                // and the measuring-type exclusion can each turn the result back to false, and
                // nothing turns it true again.
                ZalvarenSubDeviceId subId = new ZalvarenSubDeviceId(context.DeviceTypeId);

                //FF und Modbus sind nie WHG-fähig
                if (subId.BusType == ZalvarenSubDeviceId.BusTypes.ff || subId.BusType == ZalvarenSubDeviceId.BusTypes.modbus)
                {
                    isWhg = false;
                }

                ZalvarenSubDeviceId.MeasuringTypes messType = subId.MeasType;
                // Only son, barDif and puls devices for which IsSR68 is true are excluded here;
                // every other measuring type keeps the value left by the bus check.
                switch (messType)
                {
                    case ZalvarenSubDeviceId.MeasuringTypes.son:
                    case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                        isWhg = false;
                        break;

                    case ZalvarenSubDeviceId.MeasuringTypes.puls:
                        if (IsSR68(context.DeviceTypeId))//SR68 nicht bei Schüttgut
                        {
                            isWhg = false;
                        }
                        break;
                }
            }
            // Example: a pb flex device with the approval flag returns true; an ff flex device
            // returns false from the bus check; a HART barDif device returns false from the
            // switch.
            return isWhg;
        }



        /// <summary>
        /// Runs before the WHG flag is edited and decides whether the edit may proceed: it returns
        /// true only when the user answers OK in every dialog shown. It never changes parameters
        /// itself, since CheckWhgParameter is called here with changeParameters false.
        /// </summary>
        [DtmFunction("Pre Edit Methode für WHG")]
        [UsedVariables("")]
        [UsedFunctions("CheckWhgParameter")]
        public virtual bool PreChangeCheckWhg(DtmMethodArgument arg)
        {
            // ValueToCheck holds the proposed new value as a string; only exactly "1" takes the
            // switching-on path, and every other string, including an empty one, takes the
            // switching-off confirmation below.
            if (arg.ValueToCheck == "1")
            {
                VvoMessageBox.VvoDialogResult result = arg.Context.VvoFdtQuestionBox(arg.Dictionary.Text("3403"), VvoMessageBox.VvoMessageBoxButtons.OKCancel);
                if (result == VvoMessageBox.VvoDialogResult.OK)
                {
                    // If all rules already hold, the second dialog is skipped and the edit is
                    // allowed after the first OK.
                    if (CheckWhgParameter(arg, false))
                    {
                        result = VvoMessageBox.VvoDialogResult.OK;
                    }
                    else
                    {
                        // Shown only when some rule is broken; answering OK allows the flag to be
                        // switched on anyway, leaving the broken parameters for PostEditChangeWhg
                        // to correct when it runs with the flag at 1.
                        result = arg.Context.VvoFdtQuestionBox(arg.Dictionary.Text("3404"), VvoMessageBox.VvoMessageBoxButtons.OKCancel);
                    }
                    if (result == VvoMessageBox.VvoDialogResult.OK)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            // Switching the flag to any value other than 1 needs a single confirmation and no
            // parameter check.
            VvoMessageBox.VvoDialogResult result2 = arg.Context.VvoFdtQuestionBox(arg.Dictionary.Text("3406"), VvoMessageBox.VvoMessageBoxButtons.OKCancel);
            if (result2 == VvoMessageBox.VvoDialogResult.OK)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prüft die WHG Parameter wenn in WHG geändert wird
        /// </summary>
        /// <param name="arg">DtmMethodArgument</param>
        [DtmFunction("Post Edit Methode für WHG")]
        [UsedVariables("ApprovalWhg")]
        [UsedFunctions("CheckWhgParameter")]
        public void PostEditChangeWhg(DtmMethodArgument arg)
        {
            // Corrects parameters only when the flag now reads 1; switching it off leaves every
            // parameter as it is. The boolean result of CheckWhgParameter is discarded.
            if (arg.Variables.GetVariable("ApprovalWhg").ValueInt == 1)
            {
                CheckWhgParameter(arg, true);
            }
        }
        #endregion

        #region Einheiten

        /// <summary>
        /// Re-evaluates both length-dependent units, the velocity unit and the damping unit,
        /// against the current device unit, applying any change through ChangeVariable.
        /// </summary>
        [DtmFunction("Längenabhängige Einheiten ändern und abh. Variablen umrechnen")]
        [UsedVariables("")]
        [UsedFunctions("ChangeLengthDependendUnit")]
        public void PostEditChangeLengthDependendUnits(DtmMethodArgument arg)
        {
            ChangeLengthDependendUnit(arg, "VelocityUnit", true);
            ChangeLengthDependendUnit(arg, "DampingUnit", true);
        }

        /// <summary>
        /// Picks the counterpart of a velocity or damping unit when the device unit is one of two
        /// given length units, as two mappings in opposite directions with codes obtained through
        /// UnitList.GetUnitCodeFromHart for the current context. Example: if VelocityUnit holds the
        /// code for 120 and DeviceUnit the code for 44, VelocityUnit becomes the code for 1004; if
        /// it holds 1004 and DeviceUnit is the code for 45, it becomes the code for 120.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("DeviceUnit")]
        [UsedFunctions("ChangeVariable")]
        private void ChangeLengthDependendUnit(DtmMethodArgument arg, string unitVar, bool changeVariables)
        {
            int DeviceUnit = arg.Variables.GetVariable("DeviceUnit").ValueInt;
            // Zero means no change; only a positive code leads to a write, so non-matching
            // combinations, unknown variable names and non-positive codes leave the unit
            // untouched.
            int newUnit = 0;

            InstanceVariable var = arg.Variables.GetVariable(unitVar);
            // A unit variable that does not exist in this instance data is skipped without any
            // write.
            if (var != null)
            {
                switch (unitVar)
                {
                    case "VelocityUnit":
                        if (var.ValueInt == UnitList.GetUnitCodeFromHart(120, arg.Context) && DeviceUnit == UnitList.GetUnitCodeFromHart(44, arg.Context))
                        {
                            newUnit = UnitList.GetUnitCodeFromHart(1004, arg.Context);
                        }
                        // Both conditions test the unchanged var value, since nothing is written
                        // before the switch ends; a later match would overwrite newUnit from an
                        // earlier one.
                        if (var.ValueInt == UnitList.GetUnitCodeFromHart(1004, arg.Context) && DeviceUnit == UnitList.GetUnitCodeFromHart(45, arg.Context))
                        {
                            newUnit = UnitList.GetUnitCodeFromHart(120, arg.Context);
                        }
                        break;

                    case "DampingUnit":
                        if (var.ValueInt == UnitList.GetUnitCodeFromHart(1007, arg.Context) && DeviceUnit == UnitList.GetUnitCodeFromHart(44, arg.Context))
                        {
                            newUnit = UnitList.GetUnitCodeFromHart(1008, arg.Context);
                        }
                        if (var.ValueInt == UnitList.GetUnitCodeFromHart(1008, arg.Context) && DeviceUnit == UnitList.GetUnitCodeFromHart(45, arg.Context))
                        {
                            newUnit = UnitList.GetUnitCodeFromHart(1007, arg.Context);
                        }
                        break;

                    default:
                        break;
                }
                if (newUnit > 0)
                {
                    // With changeVariables true the change goes through ChangeVariable with the
                    // string form of the code and the parameter list; otherwise only ValueInt is
                    // set. Both calls in PostEditChangeLengthDependendUnits pass true.
                    if (changeVariables)
                    {
                        ChangeVariable(unitVar, newUnit.ToString(), arg, arg.ParameterList);
                    }
                    else
                    {
                        var.ValueInt = newUnit;
                    }
                }
            }
        }
        #endregion

        #region dielectric

        /// <summary>
        /// Prüft ob alle Parameter zur Berechnung der Dielektrizitätskonstanten im Gerät vorhanden sind
        /// </summary>
        /// <param name="devData">InstanceVariables</param>
        /// <returns>True, wenn die benötigten Parameter vorhanden sind</returns>
        [DtmFunction("Sind alle zur Berechnung notwendigen Parameter im Gerät gespeichert?")]
        [UsedVariables("MediumType,ApplicationTypeLiquids")]
        [UsedFunctions("")]
        public bool StartDielectricAssiDn(InstanceVariables devData)
        {
            bool retCode = false;
            // Returns true when either MediumType or ApplicationTypeLiquids has a status other
            // than allDataLoaded, and false only when both are fully loaded. Example: MediumType
            // loaded but ApplicationTypeLiquids not loaded gives true.
            if (devData.GetVariable("MediumType").Status != InstanceVariables.InstanceDataStatusTypes.allDataLoaded || devData.GetVariable("ApplicationTypeLiquids").Status != InstanceVariables.InstanceDataStatusTypes.allDataLoaded)
            {
                retCode = true;
            }
            return retCode;
        }
        #endregion

        #region falseSignal
        /// <summary>
        /// Baut den xml-String für die Action-Function: FalseSignalActionFlexP3 auf
        /// </summary>
        /// <param name="devData">InstanceVariables</param>
        /// <returns>xml-String für die Action-Function: FalseSignalActionFlexP3</returns>
        [DtmFunction("xml-String für die Action-Function: FalseSignalActionFlexP3 aufbauen")]
        [UsedVariables("ProfileManualAction_Action,ProfileManualAction_Distance,DeviceUnit")]
        [UsedFunctions("")]
        public string FalseSignalActionFlexP3(InstanceVariables devData)
        {
            // Serializes a false-signal request for flex devices from the manual profile action
            // and distance plus the device unit, without the range values that the P3 variant
            // sends.
            RequestEchoCurvesP3 echoCurveReqence = new RequestEchoCurvesP3();
            echoCurveReqence.FalseSignal = true;
            echoCurveReqence.FalseSignalAction = devData.GetVariable("ProfileManualAction_Action").ValueInt;
            echoCurveReqence.FalseSignalFunctionDistance = devData.GetVariable("ProfileManualAction_Distance").ValueDbl;
            echoCurveReqence.UnitCode = devData.GetVariable("DeviceUnit").ValueInt;

            // Clears the modified mark on the two action inputs only after their values are copied
            // into the request; DeviceUnit keeps its mark.
            devData.GetVariable("ProfileManualAction_Action").ResetModified();
            devData.GetVariable("ProfileManualAction_Distance").ResetModified();

            // Returns the serialized request as a string for the calling action function to use.
            return echoCurveReqence.SerializeXml();
        }

        /// <summary>
        /// Baut den xml-String für die Action-Function: FalseSignalActionP3 auf
        /// </summary>
        /// <param name="devData">InstanceVariables</param>
        /// <returns>xml-String für die Action-Function: FalseSignalActionP3</returns>
        [DtmFunction("xml-String für die Action-Function: FalseSignalActionP3 aufbauen")]
        [UsedVariables("FalseSignalFunctionSel,FalseSignalFunctionRangeFrom,FalseSignalFunctionRangeTo,FalseSignalFunctionDistance,DeviceUnit")]
        [UsedFunctions("")]
        public string FalseSignalActionP3(InstanceVariables devData)
        {
            // Same request type as the flex variant but filled from the FalseSignalFunction
            // variables, including a from-to range alongside the single distance.
            RequestEchoCurvesP3 echoCurveReqence = new RequestEchoCurvesP3();
            echoCurveReqence.FalseSignal = true;
            echoCurveReqence.FalseSignalAction = devData.GetVariable("FalseSignalFunctionSel").ValueInt;
            echoCurveReqence.FalseSignalFunctionRangeFrom = devData.GetVariable("FalseSignalFunctionRangeFrom").ValueDbl;
            echoCurveReqence.FalseSignalFunctionRangeTo = devData.GetVariable("FalseSignalFunctionRangeTo").ValueDbl;
            echoCurveReqence.FalseSignalFunctionDistance = devData.GetVariable("FalseSignalFunctionDistance").ValueDbl;
            echoCurveReqence.UnitCode = devData.GetVariable("DeviceUnit").ValueInt;

            // All four inputs lose their modified mark once copied, as in the flex variant;
            // DeviceUnit again keeps its mark.
            devData.GetVariable("FalseSignalFunctionSel").ResetModified();
            devData.GetVariable("FalseSignalFunctionRangeFrom").ResetModified();
            devData.GetVariable("FalseSignalFunctionRangeTo").ResetModified();
            devData.GetVariable("FalseSignalFunctionDistance").ResetModified();

            return echoCurveReqence.SerializeXml();
        }

        #endregion

        #region DD-Units

        /// <summary>
        /// Reads the device-variable code mapped to PV as a string and resolves its unit through
        /// DeviceVariableCodeUnit; the SV variant below does the same for the SV mapping.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("DeviceVariableCodeForPV")]
        [UsedFunctions("DeviceVariableCodeUnit")]
        public override int DeviceVariableCodeForPVUnit(DtmMethodArgument arg)
        {
            return DeviceVariableCodeUnit(arg, arg.Variables.GetVariable("DeviceVariableCodeForPV").ValueStr);
        }

        [DtmFunction("")]
        [UsedVariables("DeviceVariableCodeForSV")]
        [UsedFunctions("DeviceVariableCodeUnit")]
        public override int DeviceVariableCodeForSVUnit(DtmMethodArgument arg)
        {
            return DeviceVariableCodeUnit(arg, arg.Variables.GetVariable("DeviceVariableCodeForSV").ValueStr);
        }

        /// <summary>
        /// Maps a device-variable code, given as a decimal string, to the unit code to report for
        /// it. Several codes take their unit from a variable, two groups use fixed codes, and any
        /// code not listed, including null, falls back to 57. Example: "9" returns the value of
        /// Interface_Scaling_ScalingUnit, "2" returns 57, "13" returns 0xFF and "15" returns 57.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("DeviceUnit," +
                        "Level_Scaling_ScalingUnit," +
                        "Interface_Scaling_ScalingUnit," +
                        "Level_ReliabilityValue_Unit," +
                        "Interface_ReliabilityValue_Unit," +
                        "TemperatureUnit")]
        [UsedFunctions("")]
        public override int DeviceVariableCodeUnit(DtmMethodArgument arg, string id)
        {
            int retValue = 57;
            // Matching is on exact strings, so "01" or " 1" matches no case and yields the
            // fallback.
            switch (id)
            {
                case "0":  //Primary_Value
                case "4":  //Secondary_Value
                case "6":  //Fourth_Value
                case "10":
                case "12":
                    // Codes 0, 4, 6, 10 and 12 all share the device length unit.
                    retValue = arg.Variables.GetVariable("DeviceUnit").ValueInt;
                    break;

                case "1":  //Loop Current Value
                case "2":  //Percent_of_Range
                case "7":  //AnalogChannel2_LoopCurrentValue
                case "8":  //AnalogChannel2_PercentOfRangeValue
                    retValue = 57;  //4 - 20mA - Unit
                    break;

                case "3":  //PhysicalLevelValue
                    retValue = arg.Variables.GetVariable("Level_Scaling_ScalingUnit").ValueInt;
                    break;

                case "9":  //PhysicalInterfaceValue
                    retValue = arg.Variables.GetVariable("Interface_Scaling_ScalingUnit").ValueInt;
                    break;

                case "5":  //Level_ReliabililtValue_Unit
                    retValue = arg.Variables.GetVariable("Level_ReliabilityValue_Unit").ValueInt;
                    break;

                case "11":  //Interface_ReliabililtValue_Unit
                    retValue = arg.Variables.GetVariable("Interface_ReliabilityValue_Unit").ValueInt;
                    break;

                case "13":  //CondensedStatus - no Unit
                    retValue = 0xFF;
                    break;

                case "14":  //Electronic_Temperature_Value
                    retValue = arg.Variables.GetVariable("TemperatureUnit").ValueInt;
                    break;
            }
            return retValue;
        }

        #endregion DD-Units

        #region Units

        /// <summary>
        /// Reports whether a parameter name is one of the unit parameters needed to read the
        /// min/max pointer values; flex devices and all others have different name sets, with only
        /// Level_ReliabilityValue_Unit in both.
        /// </summary>
        [DtmFunction("Parameter (Einheiten), die zum Auslesen der Schleppzeiger benötigt werden")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool IsMinMaxUnitInfo(DtmMethodArgument arg, string parName)
        {
            if (P3Functions.IsFlex(arg.Context.DeviceTypeId))
            {
                // Case-sensitive exact comparison; for flex, TemperatureUnit and DeviceUnit are
                // not in the set and therefore return false.
                if (parName == "Interface_PhysicalDistanceAndHeightValues_Unit1" ||
                    parName == "Interface_ReliabilityValue_Unit" ||
                    parName == "Level_PhysicalDistanceAndHeightValues_Unit1" ||
                    parName == "Level_ReliabilityValue_Unit" ||
                    parName == "ElectronicTemperatureValue_Unit")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if (parName == "TemperatureUnit" || parName == "DeviceUnit" || parName == "Level_ReliabilityValue_Unit")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion units


        #region Functions

        /// <summary>
        /// Post-edit hook that returns immediately without reading or changing any variable.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public void PostEditSecValueXUnit(DtmMethodArgument arg)
        {
            return;
        }

        #endregion

        #region Einsatzbedingungen

        /// <summary>
        /// Presets the overlapped gas phase to No when the liquid application and probe type
        /// exclude it; it never writes any other value and does nothing for media other than
        /// liquid.
        /// </summary>
        [DtmFunction("Überlagerte Gasphase vorbelegen")]
        [UsedVariables("MediumType,ApplicationTypeLiquids,OverlappedGasPhase")]
        [UsedFunctions("ProbeTypeCoaxRef,ProbeTypeCableRef")]
        public void PostEditApplicationTypeLiquids(DtmMethodArgument arg)
        {
            if (arg.Variables.GetVariable("MediumType").ValueInt == (int)InstanceVariables.MediumTypeList.Liquid)
            {
                bool setOverlappedGasPhaseToNo = false;
                // Coax probes exclude the gas phase for BuildUp and VeryFine applications, cable
                // probes only for VeryFine; both checks run, and either one can set the flag.
                if (ProbeTypeCoaxRef(arg))
                {
                    if (arg.Variables.GetVariable("ApplicationTypeLiquids").ValueInt == (int)MethodLibraryEnums.Level2ApplicationType.BuildUp ||
                    arg.Variables.GetVariable("ApplicationTypeLiquids").ValueInt == (int)MethodLibraryEnums.Level2ApplicationType.VeryFine)
                    { setOverlappedGasPhaseToNo = true; }
                }
                if (ProbeTypeCableRef(arg) && arg.Variables.GetVariable("ApplicationTypeLiquids").ValueInt == (int)MethodLibraryEnums.Level2ApplicationType.VeryFine)
                { setOverlappedGasPhaseToNo = true; }

                // Writes only when the value differs, so an existing No keeps its status; the
                // write sets the status to validModified directly instead of calling
                // SetOfflineChanged.
                if (setOverlappedGasPhaseToNo && arg.Variables.GetVariable("OverlappedGasPhase").ValueInt != (int)MethodLibraryEnums.Level2OverlappedGasPhase.No)
                {
                    arg.Variables.GetVariable("OverlappedGasPhase").ValueInt = (int)MethodLibraryEnums.Level2OverlappedGasPhase.No;
                    arg.Variables.GetVariable("OverlappedGasPhase").Status = InstanceVariables.InstanceDataStatusTypes.validModified;
                }
            }
        }
        /// <summary>
        /// Re-runs the gas phase preset after the probe type changes, because the probe type is one
        /// of its inputs.
        /// </summary>
        [DtmFunction("Überlagerte Gasphase vorbelegen")]
        [UsedVariables("")]
        [UsedFunctions("PostEditApplicationTypeLiquids")]
        public void PostEditProbeFlex_Type(DtmMethodArgument arg)
        {
            PostEditApplicationTypeLiquids(arg);
        }

        /// <summary>
        /// Instanzdaten nach DDD Vorgaben ändern
        /// </summary>
        /// <param name="arg">DtmMethodArgument</param>
        [DtmFunction("Minimale Durchflüsshöhe und Durchflussformel ermitteln")]
        [UsedVariables("")]
        [UsedFunctions("FlowIscoSetFlumeDetails")]
        public void PostEditFlowIscoDetails(DtmMethodArgument arg)
        {
            // Has no logic of its own; all work is done in FlowIscoSetFlumeDetails with the same
            // argument.
            FlowIscoSetFlumeDetails(arg);
        }

        #endregion Einsatzbedingungen
    }
}
