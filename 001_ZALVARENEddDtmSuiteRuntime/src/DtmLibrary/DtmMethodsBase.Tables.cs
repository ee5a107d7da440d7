/*
 * Supplies part of DtmMethodsBase's callable functions, most marked with DtmFunction, that turn
 * device variables, context and page definitions into values for the user interface: test-result
 * colour and visibility, table columns and action buttons, linearisation-table edit modes and
 * variable names, service-recording contents, the BLE pin, real-time-clock defaults and
 * application checks. Most methods read state only through the DtmMethodArgument (Context,
 * Variables, Dictionary, BlockNo). The test-result methods also share the _metrologyTestResults
 * field, which they read only after calling GetMetrologyTestResults(arg). SetTableControlLabels
 * changes the passed table in place. ScalingUnit depends on LinTableParameterNames to choose which
 * variable holds the unit. The rest declares the import-option types and the status, reset and
 * icon enums that these functions and their callers use.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class DtmMethodsBase : IFunctionCall
    {
        #region Methods

        #region DateTime methods

        /// <summary>
        /// Delegate type that takes one DateTime and returns a DateTime; the methods shown here
        /// neither take nor raise it.
        /// </summary>
        public delegate DateTime UtcToLocalTimeEvent(DateTime timestamp);

        /// <summary>
        /// Only an explicit true counts as success: a flag that is null (no result) or false yields
        /// COLOR_TEST_FAILED, and only true yields COLOR_TEST_OK.
        /// </summary>
        [DtmFunction("Farbe des Icons für das Testergebnis", "")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string LabelIconColor_TestInternalOperatingVoltages(DtmMethodArgument arg)
        {
            // Refreshes the shared results for this argument before the field is read on the next
            // line.
            GetMetrologyTestResults(arg);
            // HasValue is checked first so that Value is never read on a null flag; null and false
            // take the same branch.
            if (!_metrologyTestResults.IsInternalSupplyVoltageTestSuccessfull.HasValue || !_metrologyTestResults.IsInternalSupplyVoltageTestSuccessfull.Value)
            {
                return COLOR_TEST_FAILED;
            }
            else
            {
                return COLOR_TEST_OK;
            }
        }

        [DtmFunction("Prüfung Elektroniktemperatur?", "")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool TestInternalOperatingVoltagesVisible(DtmMethodArgument arg)
        {
            // Three conditions must all hold for the row to show: the device test has finished,
            // the overall device test succeeded, and the supply-voltage flag has a value. A flag
            // that is false still shows the row, so a failed voltage result appears, while a flag
            // that was never set hides it.
            if (IsDeviceTestFinished(arg))
            {
                // Results are loaded only once the test is known to be finished, so an unfinished
                // test returns false without touching _metrologyTestResults.
                GetMetrologyTestResults(arg);
                if (_metrologyTestResults.IsDeviceTestSuccessfull)
                {
                    return _metrologyTestResults.IsInternalSupplyVoltageTestSuccessfull.HasValue;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Rewrites table in place from the page definition pge. Column i of pge.Columns is paired
        /// with table.TableCols[i], and each pair gets its header, visibility, value type,
        /// alignment, width and image flag. TableCols is then replaced by the visible subset, and
        /// Buttons is rebuilt from pge.Actions. The method returns true on every path that ends
        /// normally.
        /// </summary>
        public bool SetTableControlLabels(DtmMethodArgument arg, DeviceDescription.Table.TableValues table, DeviceDescription.Table.PageElementTable pge)
        {
            List<ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table.TableCol> newTableCols = new List<ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table.TableCol>();

            // The loop stops at the shorter of the two lists, so extra entries on either side are
            // never visited and never reach newTableCols. For example, 5 page columns against 4
            // table columns gives a result of at most 4 columns.
            for (int i=0; i < pge.Columns.Count && i < table.TableCols.Length; i++)
            {
                ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table.TableColumn tabColumn = pge.Columns[i];

                // Stays empty when the column has neither a LabelId nor a Label property.
                string columnHeader = "";

                // LabelId is a dictionary key. A constant key and a method-computed key are both
                // passed through arg.Dictionary.Text, and only one of the two casts can succeed
                // for the same property object.
                DeviceDescription.ElementProperty propLabelId = tabColumn.PropertyList.GetItemByName("LabelId");
                DeviceDescription.ElementPropertyConst labelIdPropConst = propLabelId as DeviceDescription.ElementPropertyConst;
                if (labelIdPropConst != null)
                {
                    columnHeader = arg.Dictionary.Text(labelIdPropConst.ConstValue);
                }
                DeviceDescription.ElementPropertyMethod labelIdPropMethod = propLabelId as DeviceDescription.ElementPropertyMethod;
                if (labelIdPropMethod != null)
                {
                    columnHeader = arg.Dictionary.Text((string)labelIdPropMethod.GetValue(arg.Context, arg.Variables, arg.Dictionary, "", arg.BlockNo, arg.ParameterList, arg.AssistantMode, ""));
                }

                // Label is checked after LabelId and overwrites it, so Label takes precedence. Its
                // text is used as given, with no dictionary lookup.
                DeviceDescription.ElementProperty propLabel = tabColumn.PropertyList.GetItemByName("Label");
                DeviceDescription.ElementPropertyConst labelPropConst = propLabel as DeviceDescription.ElementPropertyConst;
                if (labelPropConst != null)
                {
                    columnHeader = labelPropConst.ConstValue;
                }
                DeviceDescription.ElementPropertyMethod labelPropMethod = propLabel as DeviceDescription.ElementPropertyMethod;
                if (labelPropMethod != null)
                {
                    columnHeader = (string)labelPropMethod.GetValue(arg.Context, arg.Variables, arg.Dictionary, "", arg.BlockNo, arg.ParameterList, arg.AssistantMode, "");
                }

                // Visible counts only when it is a method property. A constant Visible property
                // fails this cast, so the column is kept as though Visible were absent.
                DeviceDescription.ElementPropertyMethod visiblePropMethod = tabColumn.PropertyList.GetItemByName("Visible") as DeviceDescription.ElementPropertyMethod;
                if (visiblePropMethod != null)
                {
                    // The default argument true is passed to the method evaluation, and a false
                    // result drops the column.
                    if ((bool)visiblePropMethod.GetValue(arg.Context, arg.Variables, arg.Dictionary, "", arg.BlockNo, arg.ParameterList, arg.AssistantMode, true))
                    {
                        newTableCols.Add(table.TableCols[i]);
                    }
                    else
                    {
                        // A hidden column is skipped before any of the writes below, so its
                        // header, type and alignment are left untouched; it is already absent from
                        // newTableCols.
                        continue;
                    }
                }
                else
                {
                    newTableCols.Add(table.TableCols[i]);
                }

                // Left is the default; only formats "1" and "2" switch to right alignment.
                DeviceDescription.Table.TableCol.Align align = DeviceDescription.Table.TableCol.Align.left;

                // Only a constant Format property is read. Without one, ValueType keeps whatever
                // value the column already had, while alignment still falls back to left.
                var propFormat = tabColumn.PropertyList.GetItemByName("Format") as DeviceDescription.ElementPropertyConst;
                if (propFormat != null)
                {
                    switch (propFormat.ConstValue)
                    {
                        case "1":  // ddsFormatNumeric
                        case "2":  // ddsFormatTemperature
                            align = ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table.TableCol.Align.right;
                            table.TableCols[i].ValueType = DeviceDescription.Table.TableCol.ValueTypes.numeric;
                            break;
                        // Formats "11" and "12" mark the column as holding date/time values, and
                        // their alignment stays left.
                        case "11":
                        case "12":
                            table.TableCols[i].ValueType = DeviceDescription.Table.TableCol.ValueTypes.dateTime;
                            break;
                        // Any other constant format string, including an empty one, makes the
                        // column plain text.
                        default:
                            table.TableCols[i].ValueType = DeviceDescription.Table.TableCol.ValueTypes.text;
                            break;
                    }
                }
                table.TableCols[i].Header = columnHeader;
                table.TableCols[i].Id = tabColumn.Id;
                table.TableCols[i].Width = tabColumn.Width;
                // IsImage comes from the page column's own Format member, which is separate from
                // the "Format" entry in its property list read above.
                table.TableCols[i].IsImage = tabColumn.Format == ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table.TableColumn.CellFormat.Image;
                table.TableCols[i].ValueAlign = align;
            }

            // Replaces the array with only the kept columns, in their original order.
            table.TableCols = newTableCols.ToArray();

            // When pge.Actions is null, table.Buttons is left exactly as it was on entry and is
            // not cleared.
            if (pge.Actions != null)
            {
                List<ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table.TableButton> newButtonList = new List<ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table.TableButton>();

                foreach (ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table.ActionButton actionBtn in pge.Actions)
                {
                    bool bEnabled = true;
                    bool bVisible = true; // Indikator, ob der Button aktuell sichtbar ist.
                    // The starting label is the dictionary text for the button's LabelId member.
                    // Later steps can override it, in this order: a method-valued LabelId property
                    // (looked up in the dictionary), then a constant Label, then a method Label,
                    // with the last one present winning.
                    string btnLabel = arg.Dictionary.Text(actionBtn.LabelId);

                    // Unlike columns, a constant LabelId property on a button is ignored, because
                    // only the method form is cast here.
                    DeviceDescription.ElementPropertyMethod propLabelId = actionBtn.PropertyList.GetItemByName("LabelId") as DeviceDescription.ElementPropertyMethod;
                    if (propLabelId != null)
                    {
                        btnLabel = arg.Dictionary.Text((string)propLabelId.GetValue(arg.Context, arg.Variables, arg.Dictionary, "", arg.BlockNo, arg.ParameterList, arg.AssistantMode, ""));
                    }

                    DeviceDescription.ElementProperty propLabel = actionBtn.PropertyList.GetItemByName("Label");
                    DeviceDescription.ElementPropertyConst labelPropConst = propLabel as DeviceDescription.ElementPropertyConst;
                    if (labelPropConst != null)
                    {
                        btnLabel = labelPropConst.ConstValue;
                    }
                    DeviceDescription.ElementPropertyMethod labelPropMethod = propLabel as DeviceDescription.ElementPropertyMethod;
                    if (labelPropMethod != null)
                    {
                        btnLabel = (string)labelPropMethod.GetValue(arg.Context, arg.Variables, arg.Dictionary, "", arg.BlockNo, arg.ParameterList, arg.AssistantMode, "");
                    }

                    // Visible and Enabled both default to true and are changed only by
                    // method-valued properties.
                    DeviceDescription.ElementPropertyMethod visiblePropMethod = actionBtn.PropertyList.GetItemByName("Visible") as DeviceDescription.ElementPropertyMethod;
                    if (visiblePropMethod != null)
                    {
                        bVisible = (bool)visiblePropMethod.GetValue(arg.Context, arg.Variables, arg.Dictionary, "", arg.BlockNo, arg.ParameterList, arg.AssistantMode, true);
                    }

                    DeviceDescription.ElementPropertyMethod enabledPropMethod = actionBtn.PropertyList.GetItemByName("Enabled") as DeviceDescription.ElementPropertyMethod;
                    if (enabledPropMethod != null)
                    {
                        bEnabled = (bool)enabledPropMethod.GetValue(arg.Context, arg.Variables, arg.Dictionary, "", arg.BlockNo, arg.ParameterList, arg.AssistantMode, true);
                    }

                    int marginBottom = 0;
                    // MarginBottom is read only as a constant and parsed with IntParse; without it
                    // the margin stays 0.
                    DeviceDescription.ElementPropertyConst marginBottomPropConst = actionBtn.PropertyList.GetItemByName("MarginBottom") as DeviceDescription.ElementPropertyConst;
                    if (marginBottomPropConst != null)
                    {
                        marginBottom = IntParse(marginBottomPropConst.ConstValue);
                    }
                    // Only the flag for the current host is checked: UsedByApp in the app,
                    // UsedByDtm otherwise. The comparison is case-insensitive against "false", so
                    // any other value leaves bVisible as it was. A "false" here hides the button
                    // even when its Visible method returned true.
                    if (arg.Context.IsApp)
                    {
                        DeviceDescription.ElementPropertyConst propUsedByApp = actionBtn.PropertyList.GetItemByName("UsedByApp") as DeviceDescription.ElementPropertyConst;
                        if (propUsedByApp != null && propUsedByApp.ConstValue.ToLower() == "false") { bVisible = false; }
                    }
                    else
                    {
                        DeviceDescription.ElementPropertyConst propUsedByDtm = actionBtn.PropertyList.GetItemByName("UsedByDtm") as DeviceDescription.ElementPropertyConst;
                        if (propUsedByDtm != null && propUsedByDtm.ConstValue.ToLower() == "false") { bVisible = false; }
                    }

                    // Hidden buttons are still added with Visible = false, whereas hidden columns
                    // are removed from the table.
                    ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table.TableButton tableButton = new ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table.TableButton() {
                            Id = actionBtn.Id,
                            Label = btnLabel,
                            Visible = bVisible,
                            Enabled = bEnabled,
                            MarginBottom = marginBottom
                            };

                    newButtonList.Add(tableButton);
                }

                table.Buttons = newButtonList.ToArray();
            }

            return true;
        }
        #endregion

        #region LinTable-Funktionalität (für Adjustierung etc.)

        /// <summary>
        /// Prüft den Variablen-Wert der Variablen 'GenericTableLinTableEditMode'
        /// ob der Linearisierungstabelleneditor auf Editiermodus 'Physikalische Werte'
        /// eingestellt ist.
        /// </summary>
        [DtmFunction("Auswahl Editiermodus Lin-Tabelle: Phys. Werte", "")]
        [UsedVariables("GenericTableLinTableEditMode")]
        [UsedFunctions("")]
        public bool GenericTableLinTableEditModePhys(DtmMethodArgument arg)
        {
            // True only for ValueInt 1; any value other than 0 or 1 makes both this check and
            // GenericTableLinTableEditModePercent return false.
            return (arg.Variables.GetVariable("GenericTableLinTableEditMode").ValueInt == 1);
        }

        /// <summary>
        /// Prüft den Variablen-Wert der Variablen 'GenericTableLinTableEditMode'
        /// ob der Linearisierungstabelleneditor auf Editiermodus 'Prozentwerte'
        /// eingestellt ist.
        /// </summary>
        [DtmFunction("Auswahl Editiermodus Lin-Tabelle: Prozent- Werte", "")]
        [UsedVariables("GenericTableLinTableEditMode")]
        [UsedFunctions("")]
        public bool GenericTableLinTableEditModePercent(DtmMethodArgument arg)
        {
            // True only for ValueInt 0, the counterpart of GenericTableLinTableEditModePhys.
            return (arg.Variables.GetVariable("GenericTableLinTableEditMode").ValueInt == 0);
        }

        /// <summary>
        /// Auswahlliste für Linearisierungstabelleneditormodus, Einstellmöglichkeiten für Anwender
        /// </summary>
        [DtmFunction("Auswahl Editiermodus Lin-Tabelle", "")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList LinTableEditModeList(DtmMethodArgument arg)
        {
            // The item values 0 and 1 are the codes tested by GenericTableLinTableEditModePercent
            // and GenericTableLinTableEditModePhys, so these numbers must stay in step with those
            // checks.
            SelectionList list = new SelectionList();

            list.Items.Add(new DtmLibrary.SelctionListItem(0, arg.Dictionary.Text("9"))); // Prozent;
            list.Items.Add(new DtmLibrary.SelctionListItem(1, arg.Dictionary.Text("84"))); // Physikalische Einheit;
            return list;
        }

        /// <summary>
        /// Decodes arg.Context.DeviceTypeId into a ZalvarenSubDeviceId and returns true only for
        /// the five measuring types listed; every other type, including ones added later, gives
        /// false.
        /// </summary>
        public static bool IsDistanceAdjustment(DtmMethodArgument arg)
        {
            ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);

            if (subDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.jumo ||
                subDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.son ||
                subDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.flex ||
                subDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.fmcw ||
                subDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.fmcwV2)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns variable names, not values, for the scaled range, the physical adjustment range,
        /// decimal format and unit, chosen by platform, device family and bus type. All six start
        /// as null and stay null in any branch that does not assign them. For example, on P2 with
        /// pb or ff bus, scalingFormat stays null, and a P3 device matching none of the family
        /// checks gets no names unless the MET check at the end applies.
        /// </summary>
        public void LinTableParameterNames(DtmMethodArgument arg, out string scalingMinScaled, out string scalingMaxScaled, out string minPhysical, out string maxPhysical, out string scalingFormat, out string scalingUnit)
        {
            scalingMinScaled = null;
            scalingMaxScaled = null;
            minPhysical = null;
            maxPhysical = null;
            scalingFormat = null;
            scalingUnit = null;

            ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            // Platform strings are compared exactly, so "p3" or any other value skips both
            // platform branches.
            if (arg.Context.Plattform == "P3")
            {
                if (P3Functions.IsPuls(arg.Context.DeviceTypeId))
                {
                    // The bus type here comes from the decoded sub-device id; the later P3 branch
                    // uses IsPa(arg) instead.
                    if (subDeviceId.BusType == ZalvarenSubDeviceId.BusTypes.pb)
                    {
                        scalingMinScaled = "PA_FB1_OutScale_LoScale";
                        scalingMaxScaled = "PA_FB1_OutScale_HiScale";
                        minPhysical = "AdjustMinPhysical";
                        maxPhysical = "AdjustMaxPhysical";
                        scalingFormat = "PA_FB1_OutScale_DecPoint";
                        scalingUnit = "PA_FB1_OutScale_UnitCode";
                    }
                    else if (subDeviceId.BusType == ZalvarenSubDeviceId.BusTypes.ff)
                    {
                        scalingMinScaled = "FF_FB1_OutScale_LoScale";
                        scalingMaxScaled = "FF_FB1_OutScale_HiScale";
                        minPhysical = "AdjustMinPhysical";
                        maxPhysical = "AdjustMaxPhysical";
                        scalingFormat = "FF_FB1_OutScale_DecPoint";
                        scalingUnit = "FF_FB1_OutScale_UnitCode";
                    }
                    else
                    {
                        // Bus types other than pb and ff, for example HART, fall through to the
                        // generic scaling variables.
                        scalingMinScaled = "MinScaledValue";
                        scalingMaxScaled = "MaxScaledValue";
                        minPhysical = "AdjustMinPhysical";
                        maxPhysical = "AdjustMaxPhysical";
                        scalingFormat = "ScalingFormat";
                        scalingUnit = "ScalingUnitSel";
                    }
                }
                // This is a separate if, not an else-if, so when a device also passed IsPuls the
                // names set here overwrite the earlier ones.
                if (P3Functions.IsPuls2x(arg.Context.DeviceTypeId) || P3Functions.IsAura(arg.Context.DeviceTypeId) || P3Functions.IsPuls4x(arg.Context.DeviceTypeId) || P3Functions.IsPuls42(arg.Context.DeviceTypeId))
                {
                    // Only PA is split out here, so an FF device of these families gets the
                    // Level_Scaling names in the else branch.
                    if (IsPa(arg))
                    {
                        scalingMinScaled = "PA_FB1_OutScale_LoScale";
                        scalingMaxScaled = "PA_FB1_OutScale_HiScale";
                        minPhysical = "Level_AdjustmentData_MinPhysicalValue";
                        maxPhysical = "Level_AdjustmentData_MaxPhysicalValue";
                        scalingFormat = "PA_FB1_OutScale_DecPoint";
                        scalingUnit = "PA_FB1_OutScale_UnitCode";
                    }
                    else
                    {
                        scalingMinScaled = "Level_Scaling_MinScaledValue";
                        scalingMaxScaled = "Level_Scaling_MaxScaledValue";
                        minPhysical = "Level_AdjustmentData_MinPhysicalValue";
                        maxPhysical = "Level_AdjustmentData_MaxPhysicalValue";
                        scalingFormat = "Level_Scaling_DecimalPlacesDisplay";
                        scalingUnit = "Level_Scaling_ScalingUnit";
                    }
                }
            }
            else if (arg.Context.Plattform == "P2")
            {
                // The jumo, flex and son branch and the branch for all other P2 measuring types
                // assign the same names for each bus type.
                if ((subDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.jumo) ||
                    (subDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.flex) ||
                    (subDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.son))
                {
                    minPhysical = "AdjustMinPhysical";
                    maxPhysical = "AdjustMaxPhysical";
                    if (subDeviceId.BusType == ZalvarenSubDeviceId.BusTypes.pb)
                    {
                        scalingMinScaled = "PaFbOutScaleMin";
                        scalingMaxScaled = "PaFbOutScaleMax";
                        scalingUnit = "PaFbOutScaleUnit";
                    }
                    else if (subDeviceId.BusType == ZalvarenSubDeviceId.BusTypes.ff)
                    {
                        scalingMinScaled = "FfFb1OutScaleMin";
                        scalingMaxScaled = "FfFb1OutScaleMax";
                        scalingUnit = "FfFb1OutScaleUnit";
                    }
                    else
                    {
                        scalingMinScaled = "ScalingMin";
                        scalingMaxScaled = "ScalingMax";
                        scalingFormat = "ScalingFormat";
                        scalingUnit = "ScalingUnitSel";
                    }
                }
                else
                {
                    minPhysical = "AdjustMinPhysical";
                    maxPhysical = "AdjustMaxPhysical";
                    if (subDeviceId.BusType == ZalvarenSubDeviceId.BusTypes.pb)
                    {
                        scalingMinScaled = "PaFbOutScaleMin";
                        scalingMaxScaled = "PaFbOutScaleMax";
                        scalingUnit = "PaFbOutScaleUnit";
                    }
                    else if (subDeviceId.BusType == ZalvarenSubDeviceId.BusTypes.ff)
                    {
                        scalingMinScaled = "FfFb1OutScaleMin";
                        scalingMaxScaled = "FfFb1OutScaleMax";
                        scalingUnit = "FfFb1OutScaleUnit";
                    }
                    else
                    {
                        scalingMinScaled = "ScalingMin";
                        scalingMaxScaled = "ScalingMax";
                        scalingFormat = "ScalingFormat";
                        scalingUnit = "ScalingUnitSel";
                    }

                }
            }
            // Applied last and independent of platform, so for MET devices all six names are
            // replaced and any earlier choice is discarded.
            if (IsMET(arg) || IsMet8xx(arg))
            {
                minPhysical = "FbAdjustMinPhysical";
                maxPhysical = "FbAdjustMaxPhysical";
                scalingMinScaled = "FbScalingMin";
                scalingMaxScaled = "FbScalingMax";
                scalingUnit = "FbScalingUnitSel";
                scalingFormat = "FbScalingFormat";
            }
        }
        [DtmFunction("Einheit für Skalierung 0%/100% ermitteln", "")]
        [UsedVariables("Level_Scaling_ScalingUnit,ScalingUnitSel")]
        [UsedFunctions("")]
        public virtual string ScalingUnit(DtmMethodArgument arg)
        {
            string scalingMinScaled;
            string scalingMaxScaled;
            string minPhysical;
            string maxPhysical;
            string scalingFormat;
            string scalingUnit;
            // Only the scalingUnit name is used; the other five outputs are requested because the
            // method's signature requires them.
            LinTableParameterNames(arg, out scalingMinScaled, out scalingMaxScaled, out minPhysical, out maxPhysical, out scalingFormat, out scalingUnit);
            // UnitList.Unit maps the stored integer code to its display text. For example, a P3
            // Puls2x non-PA device with BlockNo 0 reads Level_Scaling_ScalingUnit and passes its
            // ValueInt to this mapping.
            UnitList list = GetUnitList(arg);
            // Block 0 reads the plain variable; any other block number reads the same name within
            // function block "FB" with that number.
            if(arg.BlockNo == 0)
                return list.Unit(arg.Variables.GetVariable(scalingUnit).ValueInt);
            else
                return list.Unit(arg.Variables.GetVariable(scalingUnit, "FB", arg.BlockNo).ValueInt);
        }
        #endregion

        #region Service-Support
        [DtmFunction("Sichtbarkeit auf der Seite Kontakt zum Kundenservice bei Internetverbindung", "")]
        [UsedVariables("ServiceSupportInfoList")]
        [UsedFunctions("")]
        public string ServiceSupportGetServiceSupportInfo(DtmMethodArgument arg, int infoNo)
        {
            // Returns string.Empty whatever infoNo is; the method is not virtual, so derived
            // classes cannot replace this result.
            return string.Empty;
        }
        #endregion

        #region misc
        /// <summary>
        /// Turns a Unicode code point into its string form, which is two UTF-16 chars for code
        /// points above 0xFFFF. Char.ConvertFromUtf32 throws ArgumentOutOfRangeException for
        /// surrogate values or values above 0x10FFFF.
        /// </summary>
        public string GetFontIcon(int code)
        {
            return Char.ConvertFromUtf32(code);
        }

        #region BluetoothPin
        public void SetBlePinForPage(DtmMethodArgument arg, string pin)
        {
            // The null-conditional call makes this a silent no-op when no _BluetoothPin variable
            // exists.
            arg.Variables.GetVariable("_BluetoothPin")?.SetOnlineValue(pin);
        }
        #endregion

        [DtmFunction("BLE Pin für Zugriffsschutz Page", "")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string ValueFunctionBlePin(DtmMethodArgument arg)
        {
            // Reads the same variable that SetBlePinForPage writes, and shows "---" when it does
            // not exist.
            InstanceVariable pin = arg.Variables.GetVariable("_BluetoothPin");
            if (pin != null)
            {
                return pin.ValueStr;
            }
            else
            {
                return "---";
            }
        }

        [DtmFunction("Läuft eine Service-Aufzeichnung momentan?", "")]
        [UsedVariables("ServiceRecording_Active")]
        [UsedFunctions("")]
        public bool ServiceRecordingIsActive(DtmMethodArgument arg)
        {
            // With no ServiceRecording_Active variable, the default string "False" makes this
            // return false. The inactive check below is its exact negation, so exactly one of the
            // two is true.
            return arg.Variables.GetVariableOrDefault("ServiceRecording_Active", bool.FalseString).ValueBool;
        }

        [DtmFunction("Läuft eine Service-Aufzeichnung momentan?", "")]
        [UsedVariables("ServiceRecording_Active")]
        [UsedFunctions("")]
        public bool ServiceRecordingIsInactive(DtmMethodArgument arg)
        {
            return !arg.Variables.GetVariableOrDefault("ServiceRecording_Active", bool.FalseString).ValueBool;
        }

        /// <summary>
        /// Vorbelegung von Filterauswahl für Anzeige der App-Ereignisanzeige
        /// (ServiceEventsLogger).
        /// 
        /// Alle Ereigniskategorien (Wert 255)
        /// Nur Informationen (Wert 1)
        /// Nur Warnungen (Wert 2)
        /// </summary>
        [DtmFunction("Filterauswahl für Ereignisanzeige", "")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual SelectionList ErrorOverviewFilterSelectionList(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList();

            // Unlike LinTableEditModeList, the values here are strings ("255", "1", "2"), so
            // consumers compare text rather than integers.
            list.Items.Add(new DtmLibrary.SelctionListItem(255.ToString(), arg.Dictionary.Text("editor_sId_264"))); // Alle Ereigniskategorien
            list.Items.Add(new DtmLibrary.SelctionListItem(1.ToString(), arg.Dictionary.Text("editor_sId_265"))); // Nur Informationen
            list.Items.Add(new DtmLibrary.SelctionListItem(2.ToString(), arg.Dictionary.Text("editor_sId_266"))); // Nur Warnungen
            return list;
        }
        #endregion

        #region Service-Recording
        [DtmFunction("Elemente, die während der Serviceaufzeichnung gespeichert werden sollen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual ServiceRecordingElement[] ServiceRecordingGetElements(DtmMethodArgument arg)
        {
            // A parameter backup is always included and comes first. Echo curves, trend, peak
            // indicators and events are then appended in that order, each only when its check
            // passes.
            List<ServiceRecordingElement> serviceRecordingElements = new List<ServiceRecordingElement>() { ServiceRecordingElement.ParameterBackup };

            if(EchoCurveAvailable(arg.Context.DeviceTypeId))
            {
                serviceRecordingElements.Add(ServiceRecordingElement.EchoCurves);
            }
            if(DtmTrendAvailable(arg.Context.DeviceTypeId))
            {
                serviceRecordingElements.Add(ServiceRecordingElement.Trend);
            }
            // Peak indicators are included when any variable ID, compared in lower case, starts
            // with "peak", "userminmax" or "serviceminmax"; for example, an ID of "PeakValueMax"
            // qualifies.
            if(arg.Variables.Variables.Exists(v => v.ID.ToLower().StartsWith("peak") || v.ID.ToLower().StartsWith("userminmax") || v.ID.ToLower().StartsWith("serviceminmax")))
            {
                serviceRecordingElements.Add(ServiceRecordingElement.PeakIndicators);
            }
            // DtmEventsAvailable returns false in this class, so events are listed only when a
            // subclass overrides it.
            if(DtmEventsAvailable(arg.Context.DeviceTypeId))
            {
                serviceRecordingElements.Add(ServiceRecordingElement.Events);
            }

            return serviceRecordingElements.ToArray();
        }
        [DtmFunction("Dateierweiterungen der von einer Serviceaufzeichnung generierten Dateien")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual string ServiceRecordingGetFileExtension(DtmMethodArgument arg, ServiceRecordingElement serviceRecordingElement)
        {

            // Extensions are returned without a leading dot. ParameterBackup is not matched by any
            // case and falls to default, giving an empty string; ImpedanceCurve has an extension
            // even though ServiceRecordingGetElements never adds it.
            switch(serviceRecordingElement)
            {
                case ServiceRecordingElement.Events:
                    return "evl";
                case ServiceRecordingElement.EchoCurves:
                    // Only the exact platform "P2" gets "cr2"; every other platform value,
                    // including an empty one, gets "cr3".
                    if(arg.Context.Plattform == "P2")
                    {
                        return "cr2";
                    }
                    else
                    {
                        return "cr3";
                    }
                case ServiceRecordingElement.Trend:
                    return "tnd";
                case ServiceRecordingElement.PeakIndicators:
                    return "piv";
                case ServiceRecordingElement.ImpedanceCurve:
                    return "imp";
                default:
                    return string.Empty;
            }
        }

        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool DtmEventsAvailable(string subDeviceTypeId)
        {
            // Base answer is false for every sub-device type id; subclasses override it to enable
            // event recording.
            return false;
        }
        #endregion

        #region Echtzeituhr
        [DtmFunction("Vorbelegung der Parameter für Seite Datum/Uhrzeit", "")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool SetPageRealTimeClock(DtmMethodArgument arg, string systemDtTotalSeconds)
        {
            // The same string is written to both the date and the time variable, so each gets the
            // full value and is left to show its own part of it. The method then reports success
            // unconditionally.
            arg.Variables.GetVariable("RealTimeClockDate").SetOnlineValue(systemDtTotalSeconds);
            arg.Variables.GetVariable("RealTimeClockTime").SetOnlineValue(systemDtTotalSeconds);
            return true;
        }

        [DtmFunction("Die Uhrzeit und Infos zur Zeitzone u. Sommerzeit vom PC übernehmen", "")]
        [UsedVariables("RealTimeClockDate,RealTimeClockTime")]
        [UsedFunctions("")]
        public virtual bool RealTimeClockGetPcTime(DtmMethodArgument arg)
        {
            // Base implementation does nothing and reports false; subclasses override it to take
            // over the PC time.
            return false;
        }

        [DtmFunction("Daten für die Übernahme der Echtzeituhr", "")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual string GetSpecificDataRealTimeClock(DtmMethodArgument arg)
        {
            // Base implementation supplies no data; overrides provide the device-specific payload.
            return "";
        }
        #endregion

        #region Anwendung
        [DtmFunction("Applikation ist ein Sensor WEB-UI", "")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool IsSensorWebUi(DtmMethodArgument arg)
        {
            // Exact, case-sensitive comparison with "APL".
            return arg.Context.WebUiApplication == "APL";
        }

        public static bool IsDeviceWithIntegratedBle(DtmMethodArgument arg)
        {
            // Defaults to true, so any platform other than P2 or P3 counts as having integrated
            // BLE. P2 never does, and P3 does unless its function namespace is one of the five
            // listed; for example, "P3Trac" gives false and another P3 namespace gives true.
            bool integratedBle = true;
            if (arg.Context.Plattform == "P2")
            {
                integratedBle = false;
            }
            else if (arg.Context.Plattform == "P3")
            {
                string functionNameSpace = arg.Context.FunctionNameSpace;
                if (functionNameSpace == "P3Bar" || functionNameSpace == "P3" || functionNameSpace == "P3FMCW" || functionNameSpace == "PulsP4" || functionNameSpace == "P3Trac")
                {
                    integratedBle = false;
                }
            }
            return integratedBle;
        }

        [DtmFunction("Liste der Messwerte die im DTM angezeigt werden", "")]
        [UsedVariables("")]
        [UsedFunctions("IsAdjustmentValuesVisible")]
        public virtual MvItemInfoList MeasValueList(DtmMethodArgument arg)
        {
            // Base class returns null (no list); subclasses override it to supply the shown
            // measurement values.
            return null;
        }
        #endregion

        #region Options HART, SIL
        /// <summary>
        /// Modes for the import of device parameters.
        /// </summary>
        public enum ImportMode : int
        {
            /// <summary>
            /// No explicit numbers are given, so the values run from 0 (oldStyle) to 4
            /// (changedData) in declaration order. Reordering them changes the stored numbers.
            /// </summary>
            oldStyle,
            restoreBackup,
            cloneDevice,
            userDefined,
            changedData,
        }

        /// <summary>
        /// Imported items for import options.
        /// </summary>
        public partial class ImportCheckItem
        {
            /// <summary>
            /// Explicit values rank compatibility from error (0) up to ok (2).
            /// </summary>
            public enum CompatibilityState : int
            {
                error = 0,
                warning = 1,
                ok = 2
            }

            public string Label;
            public string ImportValue;
            public string CurrentValue;
            public bool IsRelevant;
            public CompatibilityState Compatibility;
            public string Message;
            /// <summary>
            /// Sensor = 0x01 <br />
            /// Transmitter = 0x02 <br />
            /// Device = 0x03
            /// </summary>
            public int MessageType;

            /// <summary>
            /// Konstruktor
            /// </summary>
            public ImportCheckItem()
            {
                // Defaults describe a neutral item: empty label, "---" for both values, not
                // relevant, compatible, and no message.
                Label = "";
                ImportValue = "---";
                CurrentValue = "---";
                IsRelevant = false;
                Compatibility = CompatibilityState.ok;
                Message = "";
                MessageType = 0;
            }
        }
        /// <summary>
        /// DTM options for the import of device parameters.
        /// </summary>
        public class ImportDataOptions
        {
            /// <summary>
            /// Selected tag option for import.
            /// This value is only used if "Old Style Import Mode" is selected
            /// </summary>
            private bool ImportTagForOldStyle;
            /// <summary>
            /// Selected tag option for import.
            /// This value is only used if "Old Style Import Mode" is selected
            /// </summary>
            private bool ImportMstTagForOldStyle;
            /// <summary>
            /// Flag for import of hostname.
            /// </summary>
            public bool ImportHostname;
            /// <summary>
            /// Flag for import of false echo.
            /// </summary>
            public bool ImportFalseEcho;
            /// <summary>
            /// Flag for import of special parameters.
            /// </summary>
            public bool ImportSpecialParameters;
            /// <summary>
            /// Flag for import of Lab parameters.
            /// </summary>
            public bool ImportLabParameters;
            /// <summary>
            /// Flag for import of probe type.
            /// </summary>
            public bool ImportProbeType;
            /// <summary>
            /// Flag for import of address.
            /// </summary>
            public bool ImportAddress;
            /// <summary>
            /// Import mode.
            /// </summary>
            public ImportMode ImportModeSelection;
            /// <summary>
            /// List of all variables that should be imported.
            /// This list may be added at initialisation, but has to be complete for the import function.
            /// This list ist used only in the import mode "userDefined".
            /// </summary>
            public ArrayList ImportVariables;

            #region Creator
            /// <summary>
            /// Constructor.
            /// </summary>
            public ImportDataOptions()
            {
                // The list starts empty and must be filled by the caller before a userDefined
                // import. Every bool flag starts false, since fields get their type's default.
                ImportVariables = new ArrayList();
                ImportModeSelection = ImportMode.oldStyle;
            }
            #endregion

            #region Gettter Setter
            /// <summary>
            /// Flag for import of tag.
            /// This flag is automatically set in case of Restore_Backup and NamurCloneDevice.
            /// </summary>
            public bool ImportTag
            {
                // The result depends on the mode: restoreBackup always imports the tag,
                // cloneDevice never does, and oldStyle, userDefined and changedData all return the
                // stored flag.
                get
                {
                    switch (ImportModeSelection)
                    {
                        case ImportMode.restoreBackup:
                            return true;

                        case ImportMode.cloneDevice:
                            return false;

                        default:
                            return ImportTagForOldStyle;
                    }
                }
                // The setter only stores the flag and never changes the mode, so a value set while
                // in restoreBackup or cloneDevice takes effect only after switching to another
                // mode.
                set 
                { 
                    ImportTagForOldStyle = value; 
                }
            }

            /// <summary>
            /// Flag for import of Mst-tag.
            /// This flag is automatically set in case of Restore_Backup and NamurCloneDevice.
            /// </summary>
            public bool ImportMstTag
            {
                // Same mode rules as ImportTag, applied to the Mst-tag: true for restoreBackup,
                // false for cloneDevice, and the stored flag otherwise.
                get
                {
                    switch (ImportModeSelection)
                    {
                        case ImportMode.restoreBackup:
                            return true;

                        case ImportMode.cloneDevice:
                            return false;

                        default:
                            return ImportMstTagForOldStyle;
                    }
                }
                set 
                { 
                    ImportMstTagForOldStyle = value; 
                }
            }
            #endregion
        }
        /// <summary>
        /// Plain value type with two integer fields, x and y, visible only within this assembly.
        /// </summary>
        internal struct LtPts
        {
            internal int x;
            internal int y;
        }
        #endregion
        #region Ressourcen für Statusanzeige
        /// <summary>
        /// Die empfohlene Darstellung des Status durch den NAMUR wird in diesem enum definiert.
        ///  Diese Bestandteile sind auch in die elektronische Geräte-Beschreibung enthalten.
        /// 
        /// Die Progress-Anzeige 0 - 100 (Prozent) läuft quer über die Statusangaben. Ein entsprechendes Flag
        /// für Progress steht im Variablenmodell zur Verfügung.
        ///  
        /// ElektrBeschreibung: Color depicts the status.Therefore the “Status Symbols” are 
        /// substituted by “Ampelsymbol”On top of “Ampelsymbol” there is the progress symbol. 
        /// Condition basic symbols “ok”, “failure” and “outofSpec” are always circles on 
        /// top of the corresponding “ampelsymbol”. The progress symbole is static for condition basic
        ///  symbols “ok”, “failure” and “outofSpec”. 
        /// for condition basic symbols “ok”, “failure” and “outofSpec”Condition basic 
        /// symbols “functionCheck” and “maintenance” substitute the symbol “minus” 
        /// or “wrench”. The symbol “minus” or “wrench” is to be 9located in the center 
        /// of the circle“Ampelsymbol”.Condition basic symbols “functionCheck” and “maintenance”
        /// are animated.Animation period is 2000msec, fade in and fade out..All symbols are 
        /// available as png-Elements with a size of 36x36.
        /// </summary>
        public enum NamurStatus : int
        {
            /// <summary>
            /// Values rise from good (0) to failure (4).
            /// </summary>
            good = 0,
            functionCheck = 1,
            maintenance = 2,
            outOfSpecification = 3,
            failure = 4
        }
        #endregion

        #region ConvertProzent2Phy / ConvertPhy2Prozent
        public enum ResetTypesP2 : int
        {
            /// <summary>
            /// The codes are explicit and not contiguous, and declaration order differs from
            /// numeric order; for example, restart = 6 is declared after factorySettings = 7. Code
            /// should use the values, not the position of a member.
            /// </summary>
            baseSettings = 1,
            historyMemory = 3,
            measLoopMet = 4,
            peakValueMv = 5,
            factorySettings = 7,
            restart = 6,
            peakValueTemp = 13,
            peakValuesProTrac = 15,
            measLoopC62 = 18,
            errorHandlerProTrac = 22,
            totalizer1Dif = 19,
            totalizer2Dif = 20,
            relaisPumpFailure = 21,
            commStatisticPM = 23,
            realValueCorrectionProTrac = 24,
            netStatisticPM = 26,
            deliveryState = 28,
            vaporCompCorrectionProTrac = 100,
            hartFlag = 500,
            t6xAutoKonfig = 1000,
            relaisTimeMet = 1500,
            totalizer1Met = 2000,
            totalizer2Met = 2001,
            totalizer3Met = 2002,
            totalizer4Met = 2003,
            totalizer5Met = 2004,
            totalizer6Met = 2005,
            pumpFailureSelection = 2100,
            measLoopSelection = 10000
        }
        #endregion
        /// <summary>
        /// Icons für den Status mit Festlegung der Icon-Nummer.
        /// </summary>
        public enum StatusIconId : int
        {
            /// <summary>
            /// Icon numbers 1 to 5 select the status icon, and 0 means no icon is shown.
            /// </summary>
            unvisible = 0,
            ok = 1,
            maintenance = 2,
            warning = 3,
            error = 4,
            temporarilyInvalid = 5
        }

        /// <summary>
        /// Icons für erweiterte Statusinformationen der Funksensoren. 
        /// Festlegung der Icon-Nummer für die Feldstärke bzw. Signalqualität.
        /// </summary>
        public enum SignalStrengthIconId : int
        {
            /// <summary>
            /// Signal icons use their own range from 10 to 15, which does not overlap
            /// StatusIconId's 1 to 5; both enums use 0 for "unvisible".
            /// </summary>
            unvisible = 0,
            noSignal = 10,
            veryBadSignal = 11,
            badSignal = 12,
            goodSignal = 13,
            veryGoodSignal = 14,
            bestSignal = 15
        }
        #endregion
    }
}
