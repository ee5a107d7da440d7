using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Helpers of the P3 linearisation assistant and the scaling unit lists.
    /// </summary>
    public partial class P3Functions
    {
        /// <summary>
        /// Extends the adjustment (physical min at minPercent, physical max at maxPercent) to the
        /// physical values at 0 % and 100 %. Example: 10 m at 0 % and 2 m at 80 % give 10 m and
        /// 0 m. With equal percent values the adjustment gives no slope and adj0/adj100 keep their
        /// values.
        /// </summary>
        public static void NormalizePhysAdjTo100Percent(double minPhysical, double maxPhysical, double minPercent, double maxPercent,
            ref double adj0, ref double adj100)
        {
            if (maxPercent == minPercent)
            {
                return;
            }
            double perPercent = (maxPhysical - minPhysical) / (maxPercent - minPercent);
            adj0 = minPhysical - minPercent * perPercent;
            adj100 = minPhysical + (100d - minPercent) * perPercent;
        }

        /// <summary>
        /// ID of element index of a lin table array: the array ID followed by the index, e.g.
        /// "LinTabX3" (the element naming of InstanceVariables.GetVariable with array index).
        /// </summary>
        public static string GetLinTableItemName(string arrayId, int index)
        {
            return arrayId + index.ToString();
        }

        [DtmFunction("Parameter für den Modus des Linearisierungsassistenten (1: offline, 2: Prozent, 3: online)")]
        [UsedVariables("LinAssistMode")]
        [UsedFunctions("")]
        public virtual InstanceVariable GetLinAssistModeParameter(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("LinAssistMode");
        }

        [DtmFunction("Nachkommastellen der Geräteeinheit")]
        [UsedVariables("")]
        [UsedFunctions("GetParNameDeviceUnit,FormatInfo")]
        public int FormatInfoDeviceUnit(DtmMethodArgument arg)
        {
            int deviceUnit = arg.Variables.GetVariable(GetParNameDeviceUnit()).ValueInt;
            return FormatInfo(arg, deviceUnit, 3);
        }

        /// <summary>
        /// Scaling units of one unit group, as HART codes converted to the unit table of the device
        /// and limited for SIL devices: 0 without dimension (none, mA, %), 1 mass, 2 volume,
        /// 3 length, 4 pressure, 5 volume flow, 6 temperature. The lists are those of the P3 devices (PulsP4
        /// adds a user-defined unit). Any other group gives an empty list.
        /// </summary>
        [DtmFunction("Liste der Skalierungseinheiten einer Einheitengruppe")]
        [UsedVariables("")]
        [UsedFunctions("CheckSiLimited,UnitList.GetUnitCodeFromHart")]
        public virtual SelectionList ScalingUnitsList(DtmMethodArgument arg, int messgroesse)
        {
            SelectionList sl = new SelectionList();
            int[] hartUnits;
            switch (messgroesse)
            {
                case 0:
                    hartUnits = new[] { 251, 39, 57 };
                    break;
                case 1:
                    hartUnits = new[] { 61, 62, 63, 60, 64, 65 };
                    break;
                case 2:
                    hartUnits = new[] { 41, 236, 43, 113, 40, 112, 46 };
                    break;
                case 3:
                    hartUnits = new[] { 49, 48, 45, 47, 44 };
                    break;
                case 4:
                    hartUnits = new[] { 8, 7, 11, 12, 237, 6, 4, 5, 1, 3, 2, 13 };
                    break;
                case 5:
                    hartUnits = new[] { 24, 17, 138, 25, 73, 28, 131, 19, 29, 80, 81, 82, 22, 16, 136, 235, 23, 26, 15, 130, 27, 132, 133, 134, 135, 137, 18, 30, 31 };
                    break;
                case 6:
                    hartUnits = new[] { 32, 33, 35 };
                    break;
                default:
                    return sl;
            }

            int[] units = new int[hartUnits.Length];
            for (int i = 0; i < hartUnits.Length; i++)
            {
                units[i] = UnitList.GetUnitCodeFromHart(hartUnits[i], arg.Context);
            }
            units = CheckSiLimited(units, arg);

            UnitList unitList = new UnitList(arg.Context.TypeData.UnitTableSelection);
            for (int i = 0; i < units.Length; i++)
            {
                sl.Items.AddExt(new SelctionListItem(units[i].ToString(), unitList.Unit(units[i])));
            }
            return sl;
        }

        [DtmFunction("Liste aller Skalierungseinheiten")]
        [UsedVariables("")]
        [UsedFunctions("ScalingUnitsList")]
        public virtual SelectionList AllScalingUnitsSel(DtmMethodArgument arg)
        {
            // All groups one after the other; a unit found in an earlier group is not repeated.
            SelectionList all = new SelectionList();
            for (int group = 0; group <= 5; group++)
            {
                foreach (SelctionListItem item in ScalingUnitsList(arg, group).Items)
                {
                    if (all.Items.GetItemByName(item.Name) == null)
                    {
                        all.Items.AddExt(item);
                    }
                }
            }
            return all;
        }

        [DtmFunction("Einheitengruppe der Skalierung passend zur Skalierungseinheit setzen")]
        [UsedVariables("UnitGroup_ScalingUnitGroup")]
        [UsedFunctions("GetParNameScalingUnit,ScalingUnitsList")]
        public virtual void SetScalingUnitGroupSel_Level(DtmMethodArgument arg)
        {
            // The operating parameters follow the scaling the assistant has written: the unit group
            // becomes the group whose list holds the scaling unit. Without such a group, or
            // without the variables, nothing changes.
            InstanceVariable unit = arg.Variables.GetVariable(GetParNameScalingUnit(arg));
            InstanceVariable group = arg.Variables.GetVariable("UnitGroup_ScalingUnitGroup");
            if (unit == null || group == null)
            {
                return;
            }
            for (int i = 0; i <= 5; i++)
            {
                if (ScalingUnitsList(arg, i).Items.GetItemByName(unit.ValueInt.ToString()) != null)
                {
                    group.SetOfflineValue(i);
                    return;
                }
            }
        }
    }
}
