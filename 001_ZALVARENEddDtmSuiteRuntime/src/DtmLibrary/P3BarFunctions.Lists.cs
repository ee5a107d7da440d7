/*
 * Builds the selection lists and unit codes that this device family's DTM functions return, as one
 * part of a partial class. Most list methods fill a SelectionList with value/text pairs whose
 * texts come from arg.Dictionary. Many items carry a BoolFunction predicate that is evaluated
 * against the same arg, and the list is then reduced with
 * FilterVisibleItems(arg.GenerateMaxEnumList). Unit lists start from HART unit codes, convert them
 * into the unit table selected for the device type, and trim them with CheckSiLimited. The unit
 * functions choose which unit variable to read from a channel id or a device variable code.
 */
using System;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Boolean Funktionen, welche grafische Parameter steuern
    /// </summary>
    public partial class P3BarFunctions : P3Functions
    {
        #region FF Devices

        #region Liste

        /// <summary>
        /// Groups the channel choices by value ("2", "27", "1"), and each group holds one item per
        /// physical-value predicate. Several items therefore share a value. Which text stays in the
        /// returned list for a value depends on which of those predicates returns true for arg. The
        /// Temperature and User Defined items carry no predicate.
        /// </summary>
        [DtmFunction("Liste für Channel")]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.FF)]
        [UsedVariables("")]
        [UsedFunctions("ListItemPhysicalValueProcessPressureVisible," +
                       "ListItemPhysicalValueHeightVisible," +
                       "ListItemPhysicalValuePressureVisible,"+
                       "ListItemPhysicalValueDiffPressureVisible,"+
                       "ListItemPhysicalValueInterfaceVisible,"+
                       "ListItemPhysicalValueDensityVisible,"+
                       "ListItemPhysicalValueDensityCompHeightVisible," +
                       "ChannelDiffPressureVisible,"+
                       "StaticPressureVisible,"+
                       "IsFlowApplication,"+
                       "IsDensityVisible")]
        [DDExportableList]
        public SelectionList ChannelFFList(DtmMethodArgument arg)
        {
            // Size is set as the string "2", the same as most lists in this class that set it.
            var sl = new SelectionList { Size = "2" };
            // The negated flag is handed to the User Defined item's constructor below, so that
            // item depends on the call not being in assistant mode, not on a BoolFunction.
            var IsNotAssistantMode = !arg.AssistantMode;
            // --> prozess. Druck
            sl.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("jonas_sId_131030_134730")), new BoolFunction(ListItemPhysicalValueProcessPressureVisible), arg);
            // --> Eindimensionaler Levelsensor (Füllstand m)
            sl.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("jonas_sId_131030_140649")), new BoolFunction(ListItemPhysicalValueHeightVisible), arg);
            // --> (Druck)
            sl.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("jonas_sId_131030_134730")), new BoolFunction(ListItemPhysicalValuePressureVisible), arg);
            // --> (Druckdifferenz)
            sl.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("jonas_sId_131030_141205")), new BoolFunction(ListItemPhysicalValueDiffPressureVisible), arg);
            // --> (Schnittstellen)
            sl.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("jonas_sId_131030_141706")), new BoolFunction(ListItemPhysicalValueInterfaceVisible), arg);
            // --> (Dichte)
            sl.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("jonas_sId_131030_142123")), new BoolFunction(ListItemPhysicalValueDensityVisible), arg);
            // Reuses the text id of the height item with value "2", so the density-compensated
            // height case shows the same label under the same value.
            sl.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("jonas_sId_131030_140649")), new BoolFunction(ListItemPhysicalValueDensityCompHeightVisible), arg);

            //Zweidimensionaler Levelsensor
            sl.Items.AddExt(new SelctionListItem("27", arg.Dictionary.Text("jonas_sId_131030_140254")), new BoolFunction(ListItemPhysicalValueProcessPressureVisible), arg);
            // Same seven predicates as the "2" group, in the same order, but under value "27" with
            // its own set of text ids.
            sl.Items.AddExt(new SelctionListItem("27", arg.Dictionary.Text("jonas_sId_131030_140916")), new BoolFunction(ListItemPhysicalValueHeightVisible), arg);
            sl.Items.AddExt(new SelctionListItem("27", arg.Dictionary.Text("jonas_sId_131030_140254")), new BoolFunction(ListItemPhysicalValuePressureVisible), arg);
            sl.Items.AddExt(new SelctionListItem("27", arg.Dictionary.Text("jonas_sId_131030_141341")), new BoolFunction(ListItemPhysicalValueDiffPressureVisible), arg);
            sl.Items.AddExt(new SelctionListItem("27", arg.Dictionary.Text("jonas_sId_140123_081823")), new BoolFunction(ListItemPhysicalValueInterfaceVisible), arg);
            sl.Items.AddExt(new SelctionListItem("27", arg.Dictionary.Text("jonas_sId_140123_081702")), new BoolFunction(ListItemPhysicalValueDensityVisible), arg);
            sl.Items.AddExt(new SelctionListItem("27", arg.Dictionary.Text("jonas_sId_131030_140916")), new BoolFunction(ListItemPhysicalValueDensityCompHeightVisible), arg);

            // --> Differenzdruck
            sl.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("jonas_sId_131030_140349")), new BoolFunction(ListItemPhysicalValueProcessPressureVisible), arg);
            sl.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("jonas_sId_131030_141023")), new BoolFunction(ListItemPhysicalValueHeightVisible), arg);
            sl.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("jonas_sId_131030_140349")), new BoolFunction(ListItemPhysicalValuePressureVisible), arg);
            sl.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("jonas_sId_131030_141517")), new BoolFunction(ListItemPhysicalValueDiffPressureVisible), arg);
            sl.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("jonas_sId_131030_142039")), new BoolFunction(ListItemPhysicalValueInterfaceVisible), arg);
            sl.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("jonas_sId_140123_081626")), new BoolFunction(ListItemPhysicalValueDensityVisible), arg);
            sl.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("jonas_sId_131030_141023")), new BoolFunction(ListItemPhysicalValueDensityCompHeightVisible), arg);

            // --> Channel Differenzdruck(ProcessPressure PA)
            sl.Items.AddExt(new SelctionListItem("21", arg.Dictionary.Text("10139")), new BoolFunction(ChannelDiffPressureVisible), arg);

            // --> Channel Flow p (static Pressure)
            sl.Items.AddExt(new SelctionListItem("24", arg.Dictionary.Text("57")), new BoolFunction(IsFlowApplication), arg);
            // Value "28" is gated by IsDensityVisible and sits between the flow items, so its
            // position in the list follows this order of AddExt calls.
            sl.Items.AddExt(new SelctionListItem("28", arg.Dictionary.Text("2914")), new BoolFunction(IsDensityVisible), arg);
            // Value "23" depends on StaticPressureVisible, unlike the neighbouring items "24",
            // "25" and "26", which all depend on IsFlowApplication.
            sl.Items.AddExt(new SelctionListItem("23", arg.Dictionary.Text("jonas_sId_130522_135259")), new BoolFunction(StaticPressureVisible), arg);

            // --> Channel Flow QtPt (Process Pressure)
            sl.Items.AddExt(new SelctionListItem("25", arg.Dictionary.Text("jonas_sId_130522_080040")), new BoolFunction(IsFlowApplication), arg);

            // --> Channel Flow QtP (Process Pressure)
            sl.Items.AddExt(new SelctionListItem("26", arg.Dictionary.Text("jonas_sId_130522_080122")), new BoolFunction(IsFlowApplication), arg);

            // --> Channel Temperatur
            sl.Items.AddExt(new SelctionListItem("8", arg.Dictionary.Text("jonas_sId_130522_134418")));

            // --> User Defined
            sl.Items.AddExt(new SelctionListItem("7", arg.Dictionary.Text("mara_sId_205"), IsNotAssistantMode));

            // Items whose predicate was false are dropped here. arg.GenerateMaxEnumList is passed
            // through so the filter can treat a max-enum generation run differently.
            return sl.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        /// <summary>
        /// Only the result of PhysicalUnitList with the same arg is returned. The local unitList
        /// and sel built in this method do not affect that result.
        /// </summary>
        [DtmFunction("Liste der Einheiten für Secondary Value 1")]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.FF)]
        [UsedVariables("")]
        [UsedFunctions("PhysicalUnitList")]
        [DDExportableUnitList]
        public SelectionList FF_TB1_SecondaryValue1UnitList(DtmMethodArgument arg)
        {
            //PROFIBUS Flow methods should Reduce the Size of the SV Unit List, 2.Gen devices behaves diffrent. Write only Size 
            var unitList = new UnitList(UnitList.Table.PB_FF);
            var sel = new SelectionList();
            sel.Size = "2";
            // The returned list is exactly what PhysicalUnitList(arg) produces, so any change to
            // this unit list belongs in that method.
            return PhysicalUnitList(arg);
        }
        #endregion
        #endregion

        #region PNP Devices

        /// <summary>
        /// Returns three fixed entries with values "0", "1" and "2". None of them has a predicate
        /// and the list is not filtered, so every call yields all three.
        /// </summary>
        [DtmFunction("Liste zur Kalibrierung des Sensors (LRV,URV, Reset Calibration" )]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList SensorTrimList(DtmMethodArgument arg)
        {
            var sl = new SelectionList { Size = "2" };
            sl.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("jonas_sId_130830_112107")));
            sl.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("jonas_sId_130830_112121")));
            sl.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("jonas_sId_130830_112335")));
            return sl;
        }


        /// <summary>
        /// Offers length units for the linearization assistant and keeps the unit already stored in
        /// LinearizationAdjustUnit selectable, even when that unit is not among the generated
        /// choices.
        /// </summary>
        [DtmFunction("Liste von Längeneinheiten für den Berechnungsassistenten der Linearisierung")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList LinearizationAdjustUnitList(DtmMethodArgument arg)
        {
            var sl = new SelectionList { Size = "2" };
            // Unit texts are looked up in the table chosen by the device type's
            // UnitTableSelection. This is the same table the HART codes are converted into below,
            // so values and texts match.
            var unitList = new UnitList(arg.Context.TypeData.UnitTableSelection);
            // The current value is read before the list is built so the loop can test each
            // candidate against it.
            var prevSelValue = arg.Variables.GetVariable("LinearizationAdjustUnit").ValueInt;

            var units = new int[] { 44, 45, 47, 48, 49 };  // Millimeter, Zoll, Fuß, Meter, Zentimeter
            for (var i = 0; i < units.Length; i++)
            {
                // Each HART code is overwritten in place with its code in the selected unit table.
                // From here on the array holds table-specific codes, not HART codes.
                units[i] = UnitList.GetUnitCodeFromHart(units[i], arg.Context.TypeData.UnitTableSelection);
            }
            // The array returned by CheckSiLimited replaces units, so both the loop and the
            // alreadyExist test only see the codes it keeps.
            units = CheckSiLimited(units, arg);

            // alreadyExist turns true as soon as one listed code equals the stored value.
            // Duplicates in units would still produce only one match flag.
            var alreadyExist = false;
            for (var i = 0; i < units.Length; i++)
            {
                sl.Items.AddExt(new SelctionListItem(units[i].ToString(), unitList.Unit(units[i])));
                if (units[i] == prevSelValue)
                    alreadyExist = true;
            }

            // If the stored code was not listed, for example because CheckSiLimited removed it, it
            // is appended last with its own text. This keeps the current setting in the list. The
            // int overload of SelctionListItem is used here.
            if (alreadyExist == false)
                sl.Items.AddExt(new SelctionListItem(prevSelValue, unitList.Unit(prevSelValue)));

            return sl;
        }

        /// <summary>
        /// Builds a bit-enum list whose values are single bits, so selections can be combined. For
        /// example, 4194304 is 2^22, 1048576 is 2^20 and 1024 is 2^10. The subdevice bus type is
        /// computed but the items do not depend on it.
        /// </summary>
        [DtmFunction("Für die Ausgabe des Ereignisspeichers wird ein Ersatztext für die dynamischen Labels verwendet")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList TrendRecordedValuesEventList(DtmMethodArgument arg)
        {
            var m_subdevice = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            bool simpleFF = m_subdevice.BusType == ZalvarenSubDeviceId.BusTypes.ff;

            // BitEnum marks the values as flags. Each value below is a distinct power of two, so
            // no two items overlap in a combined value.
            var list = new SelectionList { BitEnum = true, Size = "2" };
            // 4194304 = 2^22. TrendTriggeredValueEventList gives the same text id "57" the plain
            // value 22.
            list.Items.AddExt(new SelctionListItem("4194304", arg.Dictionary.Text("57"))); // FLOW
            list.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("jonas_sId_140312_155400")));
            list.Items.AddExt(new SelctionListItem("1048576", arg.Dictionary.Text("10139"))); // PROCESS_PRESSURE
            list.Items.AddExt(new SelctionListItem("16777216", arg.Dictionary.Text("jonas_sId_130522_135259"))); // PRESSURE
            list.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("9"))); // PRIMARY_VALUE
            list.Items.AddExt(new SelctionListItem("16", arg.Dictionary.Text("10"))); // SECONDARY_VALUE
            list.Items.AddExt(new SelctionListItem("32", arg.Dictionary.Text("3502"))); // THIRD_VALUE
            list.Items.AddExt(new SelctionListItem("8", arg.Dictionary.Text("11"))); // 4TH_VALUE
            list.Items.AddExt(new SelctionListItem("2097152", arg.Dictionary.Text("jonas_sId_130522_134418"))); // TEMPERATURE
            list.Items.AddExt(new SelctionListItem("1024", arg.Dictionary.Text("mara_sId_205"))); // USER_DEFINED
            list.Items.AddExt(new SelctionListItem("524288", arg.Dictionary.Text("jonas_sId_111021_162327"))); // TOTALIZER

            // None of the items here has a predicate. The filter is still applied, with the same
            // GenerateMaxEnumList flag as the other filtered lists.
            return list.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        /// <summary>
        /// Plain enumeration counterpart of TrendRecordedValuesEventList. Each value here is the
        /// bit index of the matching flag there: for example, text "10" is 16 = 2^4 there and 4
        /// here, and "mara_sId_205" is 1024 = 2^10 there and 10 here. Text "2914" with value 23 has
        /// no flag in the recorded list.
        /// </summary>
        [DtmFunction("Für die Ausgabe des Ereignisspeichers wird ein Ersatztext für die dynamischen Labels verwendet")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList TrendTriggeredValueEventList(DtmMethodArgument arg)
        {
            var m_subdevice = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            bool simpleFF = m_subdevice.BusType == ZalvarenSubDeviceId.BusTypes.ff;

            // Unlike the recorded list, this one sets neither BitEnum nor Size and is returned
            // unfiltered.
            var list = new SelectionList();
            list.Items.AddExt(new SelctionListItem("22", arg.Dictionary.Text("57")));
            list.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("jonas_sId_140312_155400")));
            list.Items.AddExt(new SelctionListItem("20", arg.Dictionary.Text("10139")));
            list.Items.AddExt(new SelctionListItem("23", arg.Dictionary.Text("2914")));
            list.Items.AddExt(new SelctionListItem("24", arg.Dictionary.Text("jonas_sId_130522_135259")));
            list.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("9")));
            list.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("10")));
            list.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("3502")));
            list.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("11")));
            list.Items.AddExt(new SelctionListItem("21", arg.Dictionary.Text("jonas_sId_130522_134418")));
            list.Items.AddExt(new SelctionListItem("10", arg.Dictionary.Text("mara_sId_205")));
            list.Items.AddExt(new SelctionListItem("19", arg.Dictionary.Text("jonas_sId_111021_162327")));
            return list;
        }

        // The trend wizard and the name list read the recorded and triggered values through the
        // P3 list functions; P3Bar holds them as its event lists.
        [DtmFunction("Messwertspeicher: Auswahl Messwerte")]
        [UsedFunctions("TrendRecordedValuesEventList")]
        [DDExportableList]
        public override SelectionList TrendRecordedValuesList(DtmMethodArgument arg)
        {
            // The base-class override delegates, so the trend functions inherited from P3Functions
            // get the event list defined in this class.
            return TrendRecordedValuesEventList(arg);
        }

        [DtmFunction("Messwertspeicher: Auswahl Messwert für Trigger")]
        [UsedFunctions("TrendTriggeredValueEventList")]
        [DDExportableList]
        public override SelectionList TrendTriggeredValueList(DtmMethodArgument arg)
        {
            // Same delegation for the trigger selection. Changing TrendTriggeredValueEventList
            // changes what this override returns.
            return TrendTriggeredValueEventList(arg);
        }

        /// <summary>
        /// Fixed list of device variable codes for the PV slot. The same numbers appear as cases in
        /// DeviceVariableCodeUnit, so 18 there selects DeviceUnits_DensityUnit and 19 selects
        /// DeviceUnits_FlowUnit.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList DeviceVariableCodeEventListPV(DtmMethodArgument arg)
        {
            // No Size is set and no filter runs, so all ten entries are always returned.
            var list = new SelectionList();
            // PNP/MRF
            list.Items.AddExt(new SelctionListItem("19", arg.Dictionary.Text("57")));
            list.Items.AddExt(new SelctionListItem("22", arg.Dictionary.Text("jonas_sId_140312_155400")));
            list.Items.AddExt(new SelctionListItem("15", arg.Dictionary.Text("10139")));
            list.Items.AddExt(new SelctionListItem("18", arg.Dictionary.Text("2914")));
            list.Items.AddExt(new SelctionListItem("17", arg.Dictionary.Text("jonas_sId_130522_135259")));
            list.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("9")));
            list.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("10")));
            list.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("11")));
            list.Items.AddExt(new SelctionListItem("16", arg.Dictionary.Text("jonas_sId_130522_134418")));
            list.Items.AddExt(new SelctionListItem("14", arg.Dictionary.Text("mara_sId_205")));

            return list;
        }
        /// <summary>
        /// Holds the same ten codes and texts, in the same order, as the PV list. Edits to one list
        /// are not reflected in the other.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList DeviceVariableCodeEventListSV(DtmMethodArgument arg)
        {
            var list = new SelectionList();
            // PNP/MRF
            list.Items.AddExt(new SelctionListItem("19", arg.Dictionary.Text("57")));
            list.Items.AddExt(new SelctionListItem("22", arg.Dictionary.Text("jonas_sId_140312_155400")));
            list.Items.AddExt(new SelctionListItem("15", arg.Dictionary.Text("10139")));
            list.Items.AddExt(new SelctionListItem("18", arg.Dictionary.Text("2914")));
            list.Items.AddExt(new SelctionListItem("17", arg.Dictionary.Text("jonas_sId_130522_135259")));
            list.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("9")));
            list.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("10")));
            list.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("11")));
            list.Items.AddExt(new SelctionListItem("16", arg.Dictionary.Text("jonas_sId_130522_134418")));
            list.Items.AddExt(new SelctionListItem("14", arg.Dictionary.Text("mara_sId_205")));

            return list;
        }

        /// <summary>
        /// Extends the PV/SV code set with codes 20 and 21, which reuse the text ids of the "25"
        /// and "26" flow items in ChannelFFList.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList DeviceVariableCodeEventListTV(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList();
            // PNP/MRF
            list.Items.AddExt(new SelctionListItem("19", arg.Dictionary.Text("57")));
            list.Items.AddExt(new SelctionListItem("22", arg.Dictionary.Text("jonas_sId_140312_155400")));
            list.Items.AddExt(new SelctionListItem("15", arg.Dictionary.Text("10139")));
            list.Items.AddExt(new SelctionListItem("18", arg.Dictionary.Text("2914")));
            list.Items.AddExt(new SelctionListItem("17", arg.Dictionary.Text("jonas_sId_130522_135259")));
            list.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("9")));
            list.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("10")));
            list.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("11")));
            // Codes 20 and 21 map to ConfigTotalizer1_Unit and ConfigTotalizer2_Unit in
            // DeviceVariableCodeUnit.
            list.Items.AddExt(new SelctionListItem("20", arg.Dictionary.Text("jonas_sId_130522_080040")));
            list.Items.AddExt(new SelctionListItem("21", arg.Dictionary.Text("jonas_sId_130522_080122")));
            list.Items.AddExt(new SelctionListItem("16", arg.Dictionary.Text("jonas_sId_130522_134418")));
            list.Items.AddExt(new SelctionListItem("14", arg.Dictionary.Text("mara_sId_205")));

            return list;
        }

        /// <summary>
        /// The QV slot delegates to the TV list, so both slots always offer the same twelve
        /// entries.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("DeviceVariableCodeEventListTV")]
        [DDExportableList]
        public SelectionList DeviceVariableCodeEventListQV(DtmMethodArgument arg)
        {
            return DeviceVariableCodeEventListTV(arg);
        }


        /// <summary>
        /// Chooses the note text for the lin-assistant unit selection and passes the physical value
        /// unit's text to the dictionary as an argument.
        /// </summary>
        [DtmFunction("Note für die Auswahl der Abgleicheinheit des Gerätes im Lin-Assistent")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string LinAssistentMeasuredVariableLabel(DtmMethodArgument arg)
        {

            string retVal = "";

            // The unit text is resolved from the current DeviceUnits_PhysicalValueUnit code
            // through GetUnitList(arg) before any branch, so all three texts receive the same
            // unit.
            var unitList = GetUnitList(arg);
            var unit = unitList.Unit(arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt);

            // Hydrostatic
            if (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == 5)
            {
                // Only modes 0 and 1 have a case. Any other mode value leaves retVal as the empty
                // string; for example, ActiveApplication 5 with mode 2 returns "".
                switch (arg.Variables.GetVariable("LinAssistentMode").ValueInt)
                {
                    case 0:
                        retVal = arg.Dictionary.Text("Jonas_sId_150113_160546", unit);
                        break;
                    case 1:
                        retVal = arg.Dictionary.Text("Jonas_sId_150113_160415", unit);
                        break;
                }
            }
            else
            {
                // Every application value other than 5 gets one text, regardless of
                // LinAssistentMode.
                retVal = arg.Dictionary.Text("Jonas_sId_150113_080544", unit);
            }
            return retVal;
        }
        #endregion

        #region P3

        /// <summary>
        /// The three block overrides differ only in the block number string. That string becomes
        /// part of the channel variable name read by PvScaleUnit.
        /// </summary>
        [DtmFunction("Einheit 'Zusätzlicher PA-Wert' nach Auswahl des Channels freigeben")]
        [UsedVariables("")]
        [UsedFunctions("PvScaleUnit")]
        public override int PA_FB1_PvScaleUnit(DtmMethodArgument arg)
        {
            return PvScaleUnit(arg, "1");
        }

        [DtmFunction("Einheit 'Zusätzlicher PA-Wert' nach Auswahl des Channels freigeben")]
        [UsedVariables("")]
        [UsedFunctions("PvScaleUnit")]
        public override int PA_FB2_PvScaleUnit(DtmMethodArgument arg)
        {
            return PvScaleUnit(arg, "2");
        }

        [DtmFunction("Einheit 'Zusätzlicher PA-Wert' nach Auswahl des Channels freigeben")]
        [UsedVariables("")]
        [UsedFunctions("PvScaleUnit")]
        public override int PA_FB3_PvScaleUnit(DtmMethodArgument arg)
        {
            return PvScaleUnit(arg, "3");
        }

        [DtmFunction("Einheit 'Zusätzlicher PA-Wert' nach Auswahl des Channels freigeben")]
        [UsedVariables("PA_FB1_Channel_Channel,"+
                      "PA_FB2_Channel_Channel,"+
                      "PA_FB3_Channel_Channel,"+
                      "PA_TB1_PrimaryValueUnit_UnitCode,"+
                      "DeviceUnits_PhysicalValueUnit,"+
                      "DeviceUnits_TemperatureUnit,"+
                      "ConfigTotalizer1_Unit,"+
                      "ConfigTotalizer2_Unit,"+
                      "DeviceUnits_FlowUnit,"+
                      "DeviceUnits_PressureUnit,"+
                      "PA_TB1_AdjustedValueUnit_UnitCode")]
        [UsedFunctions("")]
        private int PvScaleUnit(DtmMethodArgument arg, String blockNo)
        {
            var retVal = 1999;
            // The variable name is assembled from blockNo, so "2" reads PA_FB2_Channel_Channel.
            // int.Parse throws on an empty or non-numeric ValueStr, so the channel variable must
            // hold an integer string.
            var channelId = int.Parse(arg.Variables.GetVariable("PA_FB" + blockNo + "_Channel_Channel").ValueStr);

            // Maps the channel number to the unit variable of the value that channel carries. For
            // example, channel 317 returns DeviceUnits_FlowUnit, and channels 283 and 316 share
            // the temperature unit.
            switch (channelId)
            {
                case 274: //PrimaryValue
                    retVal = arg.Variables.GetVariable("PA_TB1_PrimaryValueUnit_UnitCode").ValueInt;
                    break;
                case 285: //Device Var
                    retVal = arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt;
                    break;
                case 283: //Electronic Temperature
                case 316: //Sensor Temperature
                    retVal = arg.Variables.GetVariable("DeviceUnits_TemperatureUnit").ValueInt;
                    break;
                case 319: //Totalizer 1
                    retVal = arg.Variables.GetVariable("ConfigTotalizer1_Unit").ValueInt;
                    break;
                case 321: //Totalizer 2
                    retVal = arg.Variables.GetVariable("ConfigTotalizer2_Unit").ValueInt;
                    break;
                case 317: //Flow
                    retVal = arg.Variables.GetVariable("DeviceUnits_FlowUnit").ValueInt;
                    break;
                case 315: //Process Pressure
                    retVal = arg.Variables.GetVariable("DeviceUnits_PressureUnit").ValueInt;
                    break;
                case 323: //Adjusted Value
                    retVal = arg.Variables.GetVariable("PA_TB1_AdjustedValueUnit_UnitCode").ValueInt;
                    break;
                case 325: //Density
                    retVal = arg.Variables.GetVariable("DeviceUnits_DensityUnit").ValueInt;
                    break;
                // Channel 271 reads the same pressure unit as channel 315.
                case 271://Pressure Differential
                    retVal = arg.Variables.GetVariable("DeviceUnits_PressureUnit").ValueInt;
                    break;
                // Channels not listed fall back to the physical value unit, the same result as
                // channel 285.
                default:
                    retVal = arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt;
                    break;
            }
            return retVal;
        }

        //P3

        [DtmFunction("")]
        [UsedVariables("HartDynamicVariableChannel_DeviceVariableCodeForPV")]
        [UsedFunctions("DeviceVariableCodeUnit")]
        public override int DeviceVariableCodeForPVUnit(DtmMethodArgument arg)
        {
            // The PV code is read as a string and matched by text in DeviceVariableCodeUnit. SV
            // below works the same way with its own variable.
            return DeviceVariableCodeUnit(arg, arg.Variables.GetVariable("HartDynamicVariableChannel_DeviceVariableCodeForPV").ValueStr);
        }
        [DtmFunction("")]
        [UsedVariables("HartDynamicVariableChannel_DeviceVariableCodeForSV")]
        [UsedFunctions("DeviceVariableCodeUnit")]
        public override int DeviceVariableCodeForSVUnit(DtmMethodArgument arg)
        {
            return DeviceVariableCodeUnit(arg, arg.Variables.GetVariable("HartDynamicVariableChannel_DeviceVariableCodeForSV").ValueStr);
        }

        /// <summary>
        /// Returns a unit code for a device variable code given as a string. Matching is by exact
        /// text, so "03" does not match case "3".
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("DeviceUnits_PhysicalValueUnit,"+
                       "DeviceUnits_PressureUnit,"+
                       "Scaling_ScalingUnit,"+
                       "DeviceUnits_TemperatureUnit,"+
                       "DeviceUnits_DensityUnit,"+
                       "DeviceUnits_FlowUnit,"+
                       "ConfigTotalizer1_Unit,"+
                       "ConfigTotalizer2_Unit")]
        [UsedFunctions("")]
        public override int DeviceVariableCodeUnit(DtmMethodArgument arg, String id)
        {
            // Codes with no case, e.g. "7", return 57.
            var retVal = 57; //PASS_THROUGH 
            switch (id)
            {
                // "10", "22" and "4" all read the physical value unit, so PV-type codes follow
                // DeviceUnits_PhysicalValueUnit.
                case "10"://PROCESS_PRESSURE
                case "22": //PROCESS_PRESSURE PA 
                case "4": //PRIMARY_VALUE 
                    retVal = arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt;
                    break;
                case "17": //DIFFERENTIAL_PRESSURE
                case "15": // PRESSURE
                    retVal = arg.Variables.GetVariable("DeviceUnits_PressureUnit").ValueInt;
                    break;
                // Percent of range and loop current explicitly keep the pass-through value instead
                // of reading a variable.
                case "1": //PERCENT_OF_RANGE 
                case "2": //LOOP_CURRENT 
                    retVal = 57; //PASS_THROUGH 
                    break;
                // The secondary value takes its unit from Scaling_ScalingUnit, not from a
                // DeviceUnits variable.
                case "3": //SECONDARY_VALUE 
                    retVal = arg.Variables.GetVariable("Scaling_ScalingUnit").ValueInt;
                    break;
                case "14": //SENSOR_TEMPERATURE
                case "16": //TEMPERATURE
                    retVal = arg.Variables.GetVariable("DeviceUnits_TemperatureUnit").ValueInt;
                    break;
                case "18": //DENSITY
                    retVal = arg.Variables.GetVariable("DeviceUnits_DensityUnit").ValueInt;
                    break;
                case "19": //FLOW
                    retVal = arg.Variables.GetVariable("DeviceUnits_FlowUnit").ValueInt;
                    break;
                // Codes "20" and "21" pick totalizer 1 and totalizer 2 units respectively.
                case "20": //TOTALIZER
                    retVal = arg.Variables.GetVariable("ConfigTotalizer1_Unit").ValueInt;
                    break;
                case "21": //TOTALIZER 2
                    retVal = arg.Variables.GetVariable("ConfigTotalizer2_Unit").ValueInt;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Builds the flow unit list from HART codes. Mass-flow units are gated by IsFlowMassFlow
        /// and volume-flow units by IsFlowVolumeFlow, so normally only one family remains after
        /// filtering. The method is virtual and can be replaced in a subclass.
        /// </summary>
        [DtmFunction("")]
        [DDExportableUnitList]
        [UsedVariables("")]
        [UsedFunctions("IsFlowMassFlow,"+
                       "IsFlowVolumeFlow,"+
                       "UnitList.GetUnitCodeFromHartList,"+
                       "CheckListSiLimited")]
        public virtual SelectionList FlowUnitList(DtmMethodArgument arg)
        {
            // Texts are looked up in the HART table while the values are still HART codes. Values
            // are converted to the context's table only after all items exist.
            var unitList = new UnitList(UnitList.Table.HART);
            var sl = new SelectionList();
            sl.Size = "2";

            sl.Items.AddExt(new SelctionListItem("70", unitList.Unit(70)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("71", unitList.Unit(71)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("72", unitList.Unit(72)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("73", unitList.Unit(73)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("74", unitList.Unit(74)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("75", unitList.Unit(75)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("76", unitList.Unit(76)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("80", unitList.Unit(80)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("81", unitList.Unit(81)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("82", unitList.Unit(82)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("83", unitList.Unit(83)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("84", unitList.Unit(84)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("85", unitList.Unit(85)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("86", unitList.Unit(86)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("87", unitList.Unit(87)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("88", unitList.Unit(88)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("77", unitList.Unit(77)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("78", unitList.Unit(78)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("79", unitList.Unit(79)), new BoolFunction(IsFlowMassFlow), arg);
            sl.Items.AddExt(new SelctionListItem("24", unitList.Unit(24)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("17", unitList.Unit(17)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("138", unitList.Unit(138)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("25", unitList.Unit(25)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("28", unitList.Unit(28)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("131", unitList.Unit(131)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("19", unitList.Unit(19)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("29", unitList.Unit(29)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("22", unitList.Unit(22)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("16", unitList.Unit(16)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("136", unitList.Unit(136)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("235", unitList.Unit(235)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("23", unitList.Unit(23)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("26", unitList.Unit(26)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("15", unitList.Unit(15)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("130", unitList.Unit(130)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("27", unitList.Unit(27)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("132", unitList.Unit(132)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("133", unitList.Unit(133)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("134", unitList.Unit(134)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("135", unitList.Unit(135)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("137", unitList.Unit(137)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("18", unitList.Unit(18)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("30", unitList.Unit(30)), new BoolFunction(IsFlowVolumeFlow), arg);
            sl.Items.AddExt(new SelctionListItem("31", unitList.Unit(31)), new BoolFunction(IsFlowVolumeFlow), arg);
            // Value "244" has no predicate and uses a dictionary text instead of a unit table
            // entry, so it survives filtering whichever flow type is active.
            sl.Items.AddExt(new SelctionListItem("244", arg.Dictionary.Text("6359")));

            // Each step returns a new list that replaces sl. Conversion runs first, then
            // visibility filtering, then the SI limit check, so CheckListSiLimited only sees items
            // that passed their predicates.
            sl = UnitList.GetUnitCodeFromHartList(sl, arg.Context);
            sl = sl.FilterVisibleItems(arg.GenerateMaxEnumList);
            sl = CheckListSiLimited(sl, arg);

            return sl;
        }

        /// <summary>
        /// Same length codes and conversion as LinearizationAdjustUnitList, but without re-adding a
        /// stored value. The result contains only the codes CheckSiLimited keeps. The method is
        /// virtual and can be overridden.
        /// </summary>
        [DtmFunction("")]
        [DDExportableUnitList]
        [UsedVariables("")]
        [UsedFunctions("UnitList.GetUnitCodeFromHart,CheckSiLimited")]
        public virtual SelectionList HeightUnitList(DtmMethodArgument arg)
        {
            // Texts come from the selected unit table, matching the converted codes produced by
            // the loop below.
            var unitList = new UnitList(arg.Context.TypeData.UnitTableSelection);
            var sl = new SelectionList { Size = "2" };
            var units = new int[] { 44, 45, 47, 48, 49 };  // Millimeter, Zoll, Fuß, Meter, Zentimeter
            for (var i = 0; i < units.Length; i++)
            {
                units[i] = UnitList.GetUnitCodeFromHart(units[i], arg.Context.TypeData.UnitTableSelection);
            }
            // The array returned by CheckSiLimited replaces units, so only the codes it keeps
            // become list items.
            units = CheckSiLimited(units, arg);
            for (var i = 0; i < units.Length; i++)
            {
                sl.Items.AddExt(new SelctionListItem(units[i].ToString(), unitList.Unit(units[i])));
            }
            return sl;
        }

        /// <summary>
        /// Offers a fixed set of pressure units. The HART codes are converted into the device
        /// type's unit table and then trimmed by CheckSiLimited.
        /// </summary>
        [DtmFunction("")]
        [DDExportableUnitList]
        [UsedVariables("")]
        [UsedFunctions("CheckSiLimited")]
        public SelectionList PressureUnitList(DtmMethodArgument arg)
        {
            var unitList = new UnitList(arg.Context.TypeData.UnitTableSelection);
            var sl = new SelectionList();
            sl.Size = "2";
            // Array order sets the order of the list entries, because the items are added in index
            // order after conversion.
            var units = new int[] { 8, 7, 11, 12, 237, 6, 4, 5, 1, 2 };

            for (var i = 0; i < units.Length; i++)
            {
                units[i] = UnitList.GetUnitCodeFromHart(units[i], arg.Context.TypeData.UnitTableSelection);
            }
            // The array returned here replaces units, so no predicate or filter runs afterwards;
            // the returned list is exactly what CheckSiLimited keeps.
            units = CheckSiLimited(units, arg);
            for (var i = 0; i < units.Length; i++)
            {
                sl.Items.AddExt(new SelctionListItem(units[i].ToString(), unitList.Unit(units[i])));
            }
            return sl;
        }

        #endregion P3
    }
}
