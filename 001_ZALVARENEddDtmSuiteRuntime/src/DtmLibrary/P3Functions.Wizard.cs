/*
 * Carries the results of the linearisation wizard from a LinTabManager into device variables and
 * builds the wizard summary pages. It also checks the vessel inclination angle, prepares the HART
 * burst message summary and runs the proof-test assistant pages. Every method reads and writes
 * state only through the variable store in arg.Variables, so methods are coupled by variable names
 * rather than by calls. SaveLinTabManager writes the measuring range, the scaling values and the
 * LinTabX/LinTabY tables. LinAssistentWizzardSummary reads those same variables back, so a summary
 * built after the save shows the values that were just stored. Summary builders collect caption
 * and value rows in display order and return them as an array.
 */
using System;
using System.Collections;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.GUI;
using ZALVAREN.EddDtmSuite.Runtime.Tank;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using static ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{

    public partial class P3Functions : DtmMethodsBase
    {
        #region Parametrierung

        #region Linearisierungsassistent

        /// <summary>
        /// Copies the wizard result into the parameter set in four steps: measuring range and
        /// percent limits, scaling values, the linearisation point tables, and finally the
        /// curve-mode marker on the X table. ltmObject must be a LinTabManager, otherwise the cast
        /// throws before any variable is touched. Range values are rounded to the precision of the
        /// device unit before they are stored.
        /// </summary>
        [DtmFunction(@"Speichern der ermittelten Werte aus dem LinTabManager")]
        [UsedVariables("")]
        [UsedFunctions("GetLinAssistModeParameter")]
        public virtual void SaveLinTabManager(DtmMethodArgument arg, object ltmObject)
        {
            LinTabManager ltm = (LinTabManager)ltmObject;
            int decimalPlaces = FormatInfoDeviceUnit(arg);

            // Werte in die Variablen zurückspeichern
            // Bereichsstart für den Level
            arg.Variables.GetVariable(GetParNameMinPhysicalValue(arg)).SetOfflineValue(float.Parse(GetFormatedValue(ltm.AdjDist0, decimalPlaces)));
            arg.Variables.GetVariable(GetParNameMaxPhysicalValue(arg)).SetOfflineValue(float.Parse(GetFormatedValue(ltm.AdjDist100, decimalPlaces)));
            // The percent range is always stored as 0 to 100, whatever the table contents.
            arg.Variables.GetVariable(GetParNameMinPercentValue()).SetOfflineValue(0d);
            arg.Variables.GetVariable(GetParNameMaxPercentValue()).SetOfflineValue(100d);

            // The Interface_AdjustmentData copies are written only when that variable exists in
            // this device's set and IsInterfaceApp holds. Otherwise the later GetVariable calls on
            // those names are not reached.
            if (arg.Variables.GetVariable("Interface_AdjustmentData_MaxPhysicalValue") != null && IsInterfaceApp(arg))
            {
                arg.Variables.GetVariable("Interface_AdjustmentData_MinPhysicalValue").SetOfflineValue(float.Parse(GetFormatedValue(ltm.AdjDist0, decimalPlaces)));
                arg.Variables.GetVariable("Interface_AdjustmentData_MaxPhysicalValue").SetOfflineValue(float.Parse(GetFormatedValue(ltm.AdjDist100, decimalPlaces)));
                arg.Variables.GetVariable("Interface_AdjustmentData_MinPercentValue").SetOfflineValue(0d);
                arg.Variables.GetVariable("Interface_AdjustmentData_MaxPercentValue").SetOfflineValue(100d);
            }
            //Skalierung
            arg.Variables.GetVariable(GetParNameMinScale(arg)).SetOfflineValue(ltm.Scale0);
            arg.Variables.GetVariable(GetParNameMaxScale(arg)).SetOfflineValue(ltm.Scale100);
            arg.Variables.GetVariable("LinarizationCurve_SensorZeroToVesselTopDistance").SetOfflineValue(ltm.SocketH);
            arg.Variables.GetVariable("LinarizationCurve_VesselHeight").SetOfflineValue(ltm.VesselH);
            arg.Variables.GetVariable(GetParNameScalingFormat(arg)).SetOfflineValue(ltm.ScalingFormat);
            arg.Variables.GetVariable(GetParNameScalingUnit(arg)).SetOfflineValue(ltm.ScalingUnit);
            // Für HART müssen die "HMI/Bedienparameter" auf Füllstand umgestetzt werden.
            // Es ist über die HART-Application nicht möglich über die entsprechenden Bytes der Adjustment-Comamnds diese umzustellen.
            if (IsHart(arg) || IsModbus(arg))
            {
                SetScalingUnitGroupSel_Level(arg);
            }
            // Linearisierungstabelle setzen
            InstanceVariableArray linWorkTableX = (InstanceVariableArray)arg.Variables.GetVariable("LinTabX");
            InstanceVariableArray linWorkTableY = (InstanceVariableArray)arg.Variables.GetVariable("LinTabY");
            for (int i = 0; i < linWorkTableX.Variables.Count; i++)
            {
                // HART für NonToF-Geräte schreibt immer 32 Wertepaare in die Linearisierungstabelle.
                // Wertepaare, die nicht gültig sind, müssen hier mit 100 gefüllt werden.
                InstanceVariable ivarX = linWorkTableX.Variables.GetItemByID(GetLinTableItemName(linWorkTableX.ID, i));
                // Only indices below Pts.Count - 1 take a point from the manager. Every later
                // slot, including the slot of the manager's last point, is set to 100. Example:
                // with 5 points and 32 slots, slot 0 gets 0, slots 1 to 3 get Pts[1..3], and slots
                // 4 to 31 get 100.
                if (i < ltm.PercentTable.Pts.Count - 1)
                {
                    // Slot 0 is forced to 0 regardless of Pts[0].X. The Y table below does the
                    // same with Y.
                    ivarX.ValueDbl = (i == 0) ? 0 : ltm.PercentTable.Pts[i].X;
                }
                else
                {
                    ivarX.ValueDbl = 100;
                }
                // Each entry is marked validModified individually, and the whole array is marked
                // as well after the loop.
                ivarX.Status = InstanceVariables.InstanceDataStatusTypes.validModified;
                InstanceVariable ivarY = linWorkTableY.Variables.GetItemByID(GetLinTableItemName(linWorkTableY.ID, i));
                if (i < ltm.PercentTable.Pts.Count - 1)
                {
                    ivarY.ValueDbl = (i == 0) ? 0 : ltm.PercentTable.Pts[i].Y;
                }
                else
                {
                    ivarY.ValueDbl = 100;
                }
                ivarY.Status = InstanceVariables.InstanceDataStatusTypes.validModified;
            }
            linWorkTableX.Status = InstanceVariables.InstanceDataStatusTypes.validModified;
            linWorkTableY.Status = InstanceVariables.InstanceDataStatusTypes.validModified;

            // LinAssistMode in EcdStructure einstellen
            string linAssistMode = "";
            // The mode value selects a marker string stored in the X table's ValueStr: 1 gives the
            // offline curve, 2 the percent curve and 3 the online curve. Any other value leaves
            // ValueStr unchanged.
            int linWorkLinAssistMode = GetLinAssistModeParameter(arg).ValueInt;   //55.2.4
            switch (linWorkLinAssistMode)
            {

                case 1:
                    // Offline
                    linAssistMode = @"<OfflineCurve/>";
                    linWorkTableX.ValueStr = linAssistMode;
                    break;

                case 2:
                    // Prozent            
                    linAssistMode = @"<PercentCurve/>";
                    linWorkTableX.ValueStr = linAssistMode;
                    break;

                case 3:
                    // Online
                    linAssistMode = @"<OnlineCurve/>";
                    linWorkTableX.ValueStr = linAssistMode;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Shows the volume at heightMin together with the scaling unit in
        /// LinAssistentFadingOutVol. The number of decimals shrinks as the 100 % scale value grows.
        /// </summary>
        [DtmFunction(@"Gibt das ermittelte Volumen aus")]
        [UsedVariables("LinAssistentFadingOutVol")]
        [UsedFunctions("")]
        public virtual void GetLinAssistentFadingOutVol(DtmMethodArgument arg, object ltmObject, float heightMin)
        {
            LinTabManager ltm = (LinTabManager)ltmObject;
            UnitList units = new UnitList(arg.Context.TypeData.UnitTableSelection);
            // 3 minus the truncated base-10 logarithm of Scale100. Scale100 = 50 gives log 1.69,
            // truncated to 1, so 2 decimals. Scale100 = 2500 gives 3, so 0 decimals. Scale100 =
            // 0.5 gives log -0.30, which truncates toward zero to 0, so 3 decimals.
            int decimalPlaces = 3 - (int)Math.Log10(ltm.Scale100);
            // From Scale100 = 10000 upward the formula turns negative, so the value is clamped to
            // 0 decimals.
            if (decimalPlaces < 0)
            {
                decimalPlaces = 0;
            }
            string volString = DocumentationUtil.FormattedValue(ltm.GetVolume(heightMin), decimalPlaces);
            // The unit text comes from the ScalingUnit code of the manager, looked up in the
            // device's selected unit table.
            arg.Variables.GetVariable("LinAssistentFadingOutVol").ValueStr = volString + " " + units.Unit(ltm.ScalingUnit);
        }

        /// <summary>
        /// Validates a candidate inclination angle from arg.ValueToCheck by building a tank
        /// definition from the current variables with the candidate in place. Text that does not
        /// parse as a double is rejected at once, and no variable is changed.
        /// </summary>
        [DtmFunction(@"Überprüfung der Behältermaße")]
        [UsedVariables("LinAssist_VesselType,LinAssist_VesselSizeInnerDiameter,LinAssist_VesselSizeCylindricalPart,LinAssist_VesselSizeInnerHeight,LinAssist_VesselSizeInclinationAngle")]
        [UsedFunctions("IsDistanceUnit")]
        public virtual bool ValidationLinAssistCalcVesselAngle(DtmMethodArgument arg)
        {
            // The current angle is saved so it can be restored after the trial validation.
            double workValue = arg.Variables.GetVariable("LinAssist_VesselSizeInclinationAngle").ValueDbl;
            double asd;

            if (!double.TryParse(arg.ValueToCheck, out asd))
                return false;

            // The candidate is written temporarily, because GetTankFromVariables reads its
            // dimensions from the variable store rather than from the argument.
            arg.Variables.GetVariable("LinAssist_VesselSizeInclinationAngle").ValueDbl = asd;
            TankDefinitionBase tank = TankDefinitionBase.GetTankFromVariables(arg.Variables, true, arg.Context);
            bool retVal = tank.Validate();
            if (!retVal)
            {
                string errMsg = "";
                // All validation messages are translated and joined with ", ". Two messages A and
                // B give "A, B, ", and the trailing separator is then cut to "A, B".
                foreach (ErrorMessage s in tank.ValidationResult)
                {
                    errMsg += arg.Dictionary.Text(s.MessageText) + ", ";
                }
                int len = errMsg.Length;
                if (errMsg.Substring(len - 2, 2) == ", ")
                {
                    errMsg = errMsg.Substring(0, len - 2);
                }
                // The joined text is returned through OutParameter, and only when validation
                // failed.
                arg.OutParameter = errMsg;
            }
            // Restores the saved angle on both outcomes, so a check never commits the candidate;
            // committing is left to the caller.
            arg.Variables.GetVariable("LinAssist_VesselSizeInclinationAngle").ValueDbl = workValue;
            return retVal;
        }

        /// <summary>
        /// Builds the linearisation summary as a flat list: a dimensions caption and two rows, a
        /// range caption and its 100 % / 0 % rows, then a scaling block. The scaling block differs
        /// between HART/Modbus and the other protocol branch.
        /// </summary>
        [DtmFunction(@"Zusammenfassung des Linearisierungsassistenten")]
        [UsedVariables("LinarizationCurve_SensorZeroToVesselTopDistance, LinarizationCurve_VesselHeight,DeviceUnits_PhysicalValueUnit")]
        [UsedFunctions(
            "GetParNameDeviceUnit, FormatInfoDeviceUnit,GetParNameMaxPhysicalValue,GetParNameMinPhysicalValue,GetParNameScalingUnit,GetParNameScalingFormat,"
            + "GetParNamePAFB1ChannelData,GetParNamePAFB1PVscaleLoScale,GetParNamePAFB1PVScaleHiScale,GetParNamePAFB1LinType,GetParNameMinScale,GetParNameMaxScale")]
        public virtual AssistantSummaryItem[] LinAssistentWizzardSummary(DtmMethodArgument arg)
        {
            UnitList units = new UnitList(arg.Context.TypeData.UnitTableSelection);
            // Vessel dimensions and range values are all shown in the device's physical unit,
            // looked up from its unit code, with the device-unit number of decimals.
            string physLengthUnit = units.Unit(arg.Variables.GetVariable(GetParNameDeviceUnit()).ValueInt);
            int decimalPlaces = FormatInfoDeviceUnit(arg);

            ArrayList linWorkSummarylist = new ArrayList();

            // Maßeingabe
            AssistantSummaryItem linWorkasi = new AssistantSummaryItem();
            linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Caption;
            linWorkasi.Label = arg.Dictionary.Text("editorA_sId_121114_160359");
            linWorkSummarylist.Add(linWorkasi);

            linWorkasi = new AssistantSummaryItem();
            linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
            linWorkasi.Label = arg.Dictionary.Text("editorB_sId_130319_112538");
            linWorkasi.Value = GetFormatedValue(arg.Variables.GetVariable("LinarizationCurve_SensorZeroToVesselTopDistance").ValueDbl, decimalPlaces) + " " + physLengthUnit;
            linWorkSummarylist.Add(linWorkasi);

            linWorkasi = new AssistantSummaryItem();
            linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
            linWorkasi.Label = arg.Dictionary.Text("editorB_sId_130319_114939");
            linWorkasi.Value = GetFormatedValue(arg.Variables.GetVariable("LinarizationCurve_VesselHeight").ValueDbl, decimalPlaces) + " " + physLengthUnit;
            linWorkSummarylist.Add(linWorkasi);

            // Messbereichsanfang
            linWorkasi = new AssistantSummaryItem();
            linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Caption;
            linWorkasi.Label = arg.Dictionary.Text("3501");
            linWorkSummarylist.Add(linWorkasi);

            // The 100 % row is paired with the maximum physical value and the 0 % row with the
            // minimum, in that order.
            linWorkasi = new AssistantSummaryItem();
            linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
            linWorkasi.Label = arg.Dictionary.Text("e24");
            linWorkasi.Value = "100 %";
            linWorkSummarylist.Add(linWorkasi);

            linWorkasi = new AssistantSummaryItem();
            linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
            linWorkasi.Label = arg.Dictionary.Text("e3");
            linWorkasi.Value = GetFormatedValue(arg.Variables.GetVariable(GetParNameMaxPhysicalValue(arg)).ValueDbl, decimalPlaces) + " " + physLengthUnit;
            linWorkSummarylist.Add(linWorkasi);

            // Messbereichsende
            linWorkasi = new AssistantSummaryItem();
            linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
            linWorkasi.Label = arg.Dictionary.Text("e23");
            linWorkasi.Value = "0 %";
            linWorkSummarylist.Add(linWorkasi);

            linWorkasi = new AssistantSummaryItem();
            linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
            linWorkasi.Label = arg.Dictionary.Text("e4");
            linWorkasi.Value = GetFormatedValue(arg.Variables.GetVariable(GetParNameMinPhysicalValue(arg)).ValueDbl, decimalPlaces) + " " + physLengthUnit;
            linWorkSummarylist.Add(linWorkasi);

            // Skalierung
            linWorkasi = new AssistantSummaryItem();
            linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Caption;
            linWorkasi.Label = arg.Dictionary.Text("3904");
            linWorkSummarylist.Add(linWorkasi);

            // HART and Modbus show the scaling unit, format, 0 % and 100 % values. Any other
            // protocol takes the else branch with function-block channel, PV scale and
            // linearisation type.
            if (IsHart(arg) || IsModbus(arg))
            {
                // PA-Scaling-Übersicht wird nun auch im HART geschrieben
                string linWorkSelectedScalingUnit = units.Unit(arg.Variables.GetVariable(GetParNameScalingUnit(arg)).ValueInt);
                // The scaling format variable gives the number of decimals. A value of 2 yields
                // the pattern "0.00", so a minimum scale of 12.345 is shown as 12.35.
                string numberFormat = "0." + new string('0', arg.Variables.GetVariable(GetParNameScalingFormat(arg)).ValueInt);

                linWorkasi = new AssistantSummaryItem();
                linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
                linWorkasi.Label = arg.Dictionary.Text("2607");
                linWorkasi.Value = linWorkSelectedScalingUnit;
                linWorkSummarylist.Add(linWorkasi);

                linWorkasi = new AssistantSummaryItem();
                linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
                linWorkasi.Label = arg.Dictionary.Text("4616");
                // The format row shows '#' placeholders instead of digits: 2 decimals appear as
                // "#.##".
                linWorkasi.Value = "#." + new string('#', arg.Variables.GetVariable(GetParNameScalingFormat(arg)).ValueInt);
                linWorkSummarylist.Add(linWorkasi);

                linWorkasi = new AssistantSummaryItem();
                linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
                linWorkasi.Label = arg.Dictionary.Text("2623");
                linWorkasi.Value = arg.Variables.GetVariable(GetParNameMinScale(arg)).ValueDbl.ToString(numberFormat) + " " + linWorkSelectedScalingUnit;
                linWorkSummarylist.Add(linWorkasi);

                linWorkasi = new AssistantSummaryItem();
                linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
                linWorkasi.Label = arg.Dictionary.Text("2624");
                linWorkasi.Value = arg.Variables.GetVariable(GetParNameMaxScale(arg)).ValueDbl.ToString(numberFormat) + " " + linWorkSelectedScalingUnit;
                linWorkSummarylist.Add(linWorkasi);
            }
            else   //Profibus
            {
                // The PV scale values are shown in the unit from PA_FB1_PvScaleUnit, while the
                // scaling rows further down use the scaling unit variable.
                string pvscalesUnits = units.Unit(PA_FB1_PvScaleUnit(arg));
                string selectedScalingUnit = units.Unit(arg.Variables.GetVariable(GetParNameScalingUnit(arg)).ValueInt);

                linWorkasi = new AssistantSummaryItem();
                linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
                linWorkasi.Label = arg.Dictionary.Text("3903");
                linWorkasi.Value = DocumentationUtil.FormattedVariableValue(GetParNamePAFB1ChannelData(), arg);
                linWorkSummarylist.Add(linWorkasi);

                linWorkasi = new AssistantSummaryItem();
                linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
                linWorkasi.Label = arg.Dictionary.Text("2227");
                linWorkasi.Value = arg.Variables.GetVariable(GetParNamePAFB1PVscaleLoScale()).ValueStr + " " + pvscalesUnits;
                linWorkSummarylist.Add(linWorkasi);

                linWorkasi = new AssistantSummaryItem();
                linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
                linWorkasi.Label = arg.Dictionary.Text("2228");
                linWorkasi.Value = arg.Variables.GetVariable(GetParNamePAFB1PVScaleHiScale()).ValueStr + " " + pvscalesUnits;
                linWorkSummarylist.Add(linWorkasi);

                linWorkasi = new AssistantSummaryItem();
                linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
                linWorkasi.Label = arg.Dictionary.Text("editorB_sId_320");
                linWorkasi.Value = DocumentationUtil.FormattedVariableValue(GetParNamePAFB1LinType(), arg);
                linWorkSummarylist.Add(linWorkasi);

                linWorkasi = new AssistantSummaryItem();
                linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
                linWorkasi.Label = arg.Dictionary.Text("editorB_sId_319");
                linWorkasi.Value = selectedScalingUnit;
                linWorkSummarylist.Add(linWorkasi);

                //Skalierungsformat
                linWorkasi = new AssistantSummaryItem();
                linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
                linWorkasi.Label = arg.Dictionary.Text("4616");
                linWorkasi.Value = "#." + new string('#', arg.Variables.GetVariable(GetParNameScalingFormat(arg)).ValueInt);
                linWorkSummarylist.Add(linWorkasi);

                //Skalierung 0%
                linWorkasi = new AssistantSummaryItem();
                linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
                linWorkasi.Label = arg.Dictionary.Text("2229");
                // In this branch the scale values are shown as the variable's ValueStr text, not
                // formatted with the decimal pattern used in the HART branch.
                linWorkasi.Value = arg.Variables.GetVariable(GetParNameMinScale(arg)).ValueStr + " " + selectedScalingUnit;
                linWorkSummarylist.Add(linWorkasi);

                //Skalierung 100%
                linWorkasi = new AssistantSummaryItem();
                linWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
                linWorkasi.Label = arg.Dictionary.Text("2230");
                linWorkasi.Value = arg.Variables.GetVariable(GetParNameMaxScale(arg)).ValueStr + " " + selectedScalingUnit;
                linWorkSummarylist.Add(linWorkasi);
            }

            // The ArrayList is copied into a typed array in insertion order, which is the display
            // order.
            AssistantSummaryItem[] retVal = new AssistantSummaryItem[linWorkSummarylist.Count];
            linWorkSummarylist.CopyTo(retVal);
            return retVal;
        }

        #endregion

        #region Burst mode

        /// <summary>
        /// Builds one summary block for each of the three burst messages 0 to 2. Variable and
        /// parameter names are composed from the message index, such as
        /// HartBurstModeControl_Msg1_BurstCommandNumber.
        /// </summary>
        [DtmFunction(@"Einträge für die Zusammenfassung des Burst mode")]
        [UsedVariables("HartBurstModeControl_Msg0_BurstModeControlCode,HartBurstModeControl_Msg1_BurstModeControlCode,HartBurstModeControl_Msg2_BurstModeControlCode")]
        [UsedFunctions("HartBurstMsgTriggerValueVisible")]
        public AssistantSummaryItem[] WizzardSummaryBurstModeAssist(DtmMethodArgument arg)
        {
            UnitList units = new UnitList(arg.Context.TypeData.UnitTableSelection);

            ArrayList burstWorkSummarylist = new ArrayList();
            // werden alle burst messages durchgearbeitet 
            for (int i = 0; i <= 2; i++)
            {
                // Überschrift nach Burst Message
                AssistantSummaryItem burstWorkasi = new AssistantSummaryItem();
                burstWorkasi.ItemType = AssistantSummaryItem.SummaryType.Caption;
                // Each of the three indices has its own caption text key.
                if (i == 0)
                {
                    burstWorkasi.Label = arg.Dictionary.Text("editorC_sId_240206_085445");
                }
                else if (i == 1)
                {
                    burstWorkasi.Label = arg.Dictionary.Text("editorC_sId_240206_085530");
                }
                else
                {
                    burstWorkasi.Label = arg.Dictionary.Text("editorC_sId_240206_085643");
                }
                burstWorkSummarylist.Add(burstWorkasi);

                // Burstmode Control Code
                burstWorkasi = new AssistantSummaryItem();
                burstWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
                Parameter titParam = arg.ParameterList.Items.GetItemByName("HartBurstModeControl_Msg" + i + "_BurstModeControlCode");
                // Row labels come from each parameter's LabelId property, translated through the
                // dictionary. Values are formatted from the parameter definition.
                burstWorkasi.Label = arg.Dictionary.Text((string)titParam.GetPropertyValue("LabelId", "", "", arg));
                burstWorkasi.Value = DocumentationUtil.FormattedVariableValue("HartBurstModeControl_Msg" + i + "_BurstModeControlCode", arg.Context, arg.Variables, titParam, arg.Dictionary, arg.BlockNo);
                burstWorkSummarylist.Add(burstWorkasi);

                //wenn aktiv weitere Informationen anzeigen
                if (arg.Variables.GetVariable("HartBurstModeControl_Msg" + i + "_BurstModeControlCode").ValueInt != 0)
                {
                    //Burst Command Number
                    burstWorkasi = new AssistantSummaryItem();
                    titParam = arg.ParameterList.Items.GetItemByName("HartBurstModeControl_Msg" + i + "_BurstCommandNumber");
                    burstWorkasi.Label = arg.Dictionary.Text((string)titParam.GetPropertyValue("LabelId", "", "", arg));
                    burstWorkasi.Value = DocumentationUtil.FormattedVariableValue("HartBurstModeControl_Msg" + i + "_BurstCommandNumber", arg.Context, arg.Variables, titParam, arg.Dictionary, arg.BlockNo);
                    burstWorkSummarylist.Add(burstWorkasi);

                    //Burst Trigger
                    burstWorkasi = new AssistantSummaryItem();
                    titParam = arg.ParameterList.Items.GetItemByName("HartBurstModeControl_Msg" + i + "_BurstTriggerMode");
                    burstWorkasi.Label = arg.Dictionary.Text((string)titParam.GetPropertyValue("LabelId", "", "", arg));
                    burstWorkasi.Value = DocumentationUtil.FormattedVariableValue("HartBurstModeControl_Msg" + i + "_BurstTriggerMode", arg.Context, arg.Variables, titParam, arg.Dictionary, arg.BlockNo);
                    burstWorkSummarylist.Add(burstWorkasi);

                    //Update time
                    burstWorkasi = new AssistantSummaryItem();
                    titParam = arg.ParameterList.Items.GetItemByName("HartBurstModeControl_Msg" + i + "_UpdateTime_ms");
                    burstWorkasi.Label = arg.Dictionary.Text((string)titParam.GetPropertyValue("LabelId", "", "", arg));
                    // " s" is appended to the formatted update-time text, and the same applies to
                    // the maximum update time below.
                    burstWorkasi.Value = DocumentationUtil.FormattedVariableValue("HartBurstModeControl_Msg" + i + "_UpdateTime_ms", arg.Context, arg.Variables, titParam, arg.Dictionary, arg.BlockNo) + " s";
                    burstWorkSummarylist.Add(burstWorkasi);

                    //Max. Update time
                    burstWorkasi = new AssistantSummaryItem();
                    titParam = arg.ParameterList.Items.GetItemByName("HartBurstModeControl_Msg" + i + "_MaxUpdateTime_ms");
                    burstWorkasi.Label = arg.Dictionary.Text((string)titParam.GetPropertyValue("LabelId", "", "", arg));
                    burstWorkasi.Value = DocumentationUtil.FormattedVariableValue("HartBurstModeControl_Msg" + i + "_MaxUpdateTime_ms", arg.Context, arg.Variables, titParam, arg.Dictionary, arg.BlockNo) + " s";
                    burstWorkSummarylist.Add(burstWorkasi);

                    //Device Variables
                    if (arg.Variables.GetVariable("HartBurstModeControl_Msg" + i + "_BurstModeControlCode").ValueInt != 0)
                    {
                        // Device-variable slots are listed only for command numbers 9 and 33,
                        // after a blank separator row.
                        if (arg.Variables.GetVariable("HartBurstModeControl_Msg" + i + "_BurstCommandNumber").ValueInt == 9 ||
                           arg.Variables.GetVariable("HartBurstModeControl_Msg" + i + "_BurstCommandNumber").ValueInt == 33)
                        {
                            // leere Zeile
                            burstWorkasi = new AssistantSummaryItem();
                            burstWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
                            burstWorkasi.Label = "";
                            burstWorkasi.Value = "";
                            burstWorkSummarylist.Add(burstWorkasi);

                            //Ausgabe der Burst Messages
                            for (int j = 0; j <= 7; j++)
                            {
                                // All eight slots 0 to 7 are checked, and slots holding code 250
                                // are left out. Example: an active message with command 9 and
                                // three other slot codes yields 11 rows: caption, control, four
                                // detail rows, blank, three slots and a final blank.
                                if (arg.Variables.GetVariable("HartBurstModeControl_Msg" + i + "_DevVarCodeSlot_" + j).ValueInt != 250)
                                {
                                    burstWorkasi = new AssistantSummaryItem();
                                    burstWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
                                    titParam = arg.ParameterList.Items.GetItemByName("HartBurstModeControl_Msg" + i + "_DevVarCodeSlot_" + j);
                                    burstWorkasi.Label = arg.Dictionary.Text((string)titParam.GetPropertyValue("LabelId", "", "", arg));
                                    burstWorkasi.Value = DocumentationUtil.FormattedVariableValue("HartBurstModeControl_Msg" + i + "_DevVarCodeSlot_" + j, arg.Context, arg.Variables, titParam, arg.Dictionary, arg.BlockNo);
                                    burstWorkSummarylist.Add(burstWorkasi);
                                }
                            }
                        }
                    }
                }
                // Leerzeile am Ende
                burstWorkasi = new AssistantSummaryItem();
                burstWorkasi.ItemType = AssistantSummaryItem.SummaryType.Value;
                burstWorkasi.Label = "";
                burstWorkasi.Value = "";
                burstWorkSummarylist.Add(burstWorkasi);
            }
            AssistantSummaryItem[] retVal = new AssistantSummaryItem[burstWorkSummarylist.Count];
            burstWorkSummarylist.CopyTo(retVal);
            return retVal;
        }
        #endregion

        #region Skalierung

        //obsolete, portiert aus älterem P3Script-Stand für Rückwärtskompatibilität  
        [DtmFunction(@"Überprüfen, ob sich der maximale Skalierungswert noch im gültigen Bereich befindet")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool ScalingMaxValidation(DtmMethodArgument arg)
        {
            return true;
        }

        //obsolete, portiert aus älterem P3Script-Stand für Rückwärtskompatibilität  
        [DtmFunction(@"Überprüfen, ob sich der minimale Skalierungswert noch im gültigen Bereich befindet")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool ScalingMinValidation(DtmMethodArgument arg)
        {
            return true;
        }
        #endregion

        #endregion

        #region Membran-Überprüfungsassistent

        [DtmFunction(@"Gespeicherte Informationen für den Wiederholungstest auslesen")]
        [UsedVariables("")]
        public virtual void ProofAssistReadWorkInProgressData(DtmMethodArgument arg, string proofAssistData)
        {
        }

        [DtmFunction(@"Eingegebene Informationen für den Wiederholungstest speichern")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual byte[] ProofAssistWriteWorkInProgressData(DtmMethodArgument arg)
        {
            return null;
        }

        [DtmFunction(@"Text für die Meldung beim Abbrechen des Assistenten")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string ProofAssistCancelPageLabel(DtmMethodArgument arg)
        {
            // Returns the text key, not translated text, for the cancel message.
            return "editorC_sId_210924_075054";
        }

        [DtmFunction(@"")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string ProofAssistFinishNoteLabel(DtmMethodArgument arg)
        {
            return string.Empty;
        }

        [DtmFunction(@"Next-Button im Assistenten freigeben")]
        [UsedVariables("ProofAssist_Note")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistFinish(DtmMethodArgument arg)
        {
            // The next button stays enabled for any status of the note except invalidModified,
            // including an untouched note.
            return !(arg.Variables.GetVariable("ProofAssist_Note").Status == InstanceVariables.InstanceDataStatusTypes.invalidModified);
        }

        [DtmFunction(@"Next-Button im Assistenten auf Seite 'ProofAssist_CurrentValueUncovered' freigeben")]
        [UsedVariables("ProofAssist_CurrentValueUncoveredCheck")]
        [UsedFunctions("")]
        public bool AssistantNextButtonEnabled_ProofAssistCurrentValueUncovered(DtmMethodArgument arg)
        {
            // The button is enabled only once the confirmation checkbox holds a non-zero value.
            return arg.Variables.GetVariable("ProofAssist_CurrentValueUncoveredCheck").ValueInt != 0;
        }

        [DtmFunction(@"Vorbelegung des Parameters 'ProofAssist_ApprovalMode' beim Aufruf des Assistenten")]
        [UsedVariables("ApprovalSil,ApprovalWhg,ProofAssist_ApprovalMode,")]
        [UsedFunctions("")]
        public void PrePageProofAssistApprovalMode(DtmMethodArgument arg)
        {
            // Sets mode 1 when only the SIL approval is set and mode 2 when only the WHG approval
            // is set. When both or neither are set, ProofAssist_ApprovalMode keeps its previous
            // value.
            if (arg.Variables.GetVariable("ApprovalSil").ValueInt == 1 && arg.Variables.GetVariable("ApprovalWhg").ValueInt == 0)
                arg.Variables.GetVariable("ProofAssist_ApprovalMode").ValueInt = 1;
            if (arg.Variables.GetVariable("ApprovalSil").ValueInt == 0 && arg.Variables.GetVariable("ApprovalWhg").ValueInt == 1)
                arg.Variables.GetVariable("ProofAssist_ApprovalMode").ValueInt = 2;
        }

        [DtmFunction(@"Vorbelegung des Parameters 'Gerätecode' beim Aufruf des Assistenten")]
        [UsedVariables("ProofAssist_Pin")]
        [UsedFunctions("")]
        public void PrePageProofAssistPin(DtmMethodArgument arg)
        {
            string userPin = null;
            if (userPin != null && userPin != "")
            {
                arg.Variables.GetVariable("ProofAssist_Pin").ValueStr = userPin;
                return;
            }
            arg.Variables.GetVariable("ProofAssist_Pin").ValueStr = "";
        }

        [DtmFunction(@"Simulation in der Funktionsprüfung wird Ein/Ausgeschaltet")]
        [UsedVariables("ProofAssist_SimulationActive,ProofAssist_FaultCurrentMaxSimulationChecked")]
        [UsedFunctions("")]
        public void ProofAssistChangeCurrentMaxSimulation(DtmMethodArgument arg)
        {
            // Each call flips the simulation state. Switching on also sets the fault-current-max
            // checked flag, while switching off leaves that flag set. So once simulation has been
            // run, the flag stays 1, because these methods never clear it.
            if (arg.Variables.GetVariable("ProofAssist_SimulationActive").ValueInt == 0)
            {
                arg.Variables.GetVariable("ProofAssist_SimulationActive").SetOnlineValue(1);
                arg.Variables.GetVariable("ProofAssist_FaultCurrentMaxSimulationChecked").SetOnlineValue(1);
            }
            else
            {
                arg.Variables.GetVariable("ProofAssist_SimulationActive").SetOnlineValue(0);
            }
        }

        [DtmFunction(@"Simulation in der Funktionsprüfung wird Ein/Ausgeschaltet")]
        [UsedVariables("ProofAssist_SimulationActive,ProofAssist_LimitSignalSimulationChecked")]
        [UsedFunctions("")]
        public void ProofAssistChangeCurrentSimulation(DtmMethodArgument arg)
        {
            // Same toggle as above, but switching on marks the limit-signal simulation as checked.
            if (arg.Variables.GetVariable("ProofAssist_SimulationActive").ValueInt == 0)
            {
                arg.Variables.GetVariable("ProofAssist_SimulationActive").SetOnlineValue(1);
                arg.Variables.GetVariable("ProofAssist_LimitSignalSimulationChecked").SetOnlineValue(1);
            }
            else
            {
                arg.Variables.GetVariable("ProofAssist_SimulationActive").SetOnlineValue(0);
            }
        }

        [DtmFunction(@"Simulation in der Funktionsprüfung wird Ein/Ausgeschaltet")]
        [UsedVariables("ProofAssist_SimulationActive,ProofAssist_FaultCurrentMinSimulationChecked")]
        [UsedFunctions("")]
        public void ProofAssistChangeCurrentMinSimulation(DtmMethodArgument arg)
        {
            // Same toggle again, and switching on marks the fault-current-min simulation as
            // checked. All three methods share ProofAssist_SimulationActive, so a toggle on one
            // page can switch off a simulation started from another.
            if (arg.Variables.GetVariable("ProofAssist_SimulationActive").ValueInt == 0)
            {
                arg.Variables.GetVariable("ProofAssist_SimulationActive").SetOnlineValue(1);
                arg.Variables.GetVariable("ProofAssist_FaultCurrentMinSimulationChecked").SetOnlineValue(1);
            }
            else
            {
                arg.Variables.GetVariable("ProofAssist_SimulationActive").SetOnlineValue(0);
            }
        }

        #endregion //Proof-Assist-Functions
    }
}
