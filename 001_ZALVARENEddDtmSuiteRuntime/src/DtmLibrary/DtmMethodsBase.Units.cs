using System;
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class DtmMethodsBase
    {
        /// <summary>
        /// Words of unit texts (UnitList.Unit) that mark a unit outside the SI and metric units:
        /// feet, inches, yards, gallons, barrels, bushels, pounds, ounces, short and long tons,
        /// psi and the water/mercury columns in inches or feet, degrees Fahrenheit and Rankine.
        /// </summary>
        private static readonly HashSet<string> imperialUnitWords = new HashSet<string>(StringComparer.Ordinal)
        {
            "ft", "in", "yd", "gal", "ImpGal", "Mgal", "barrel", "bushel", "lb", "oz", "STon", "LTon",
            "psi", "inH", "inHg", "ftH", "F", "R"
        };

        /// <summary>
        /// The unit codes (of the device's unit table) that may be offered: all of them, or where
        /// the device restricts its units to SI units (CheckSiUnit), those that are not imperial.
        /// The order is kept.
        /// </summary>
        public int[] CheckSiLimited(int[] units, DtmMethodArgument arg)
        {
            if (units == null || !CheckSiUnit(arg))
            {
                return units;
            }

            UnitList unitList = GetUnitList(arg);
            List<int> result = new List<int>();
            foreach (int unit in units)
            {
                if (!IsImperialUnit(unitList.Unit(unit)))
                {
                    result.Add(unit);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// CheckSiLimited for a unit selection list: the items whose value is an imperial unit
        /// code are removed from the list where the device restricts its units to SI units. The
        /// list itself is returned.
        /// </summary>
        public SelectionList CheckListSiLimited(SelectionList list, DtmMethodArgument arg)
        {
            if (list == null || !CheckSiUnit(arg))
            {
                return list;
            }

            UnitList unitList = GetUnitList(arg);
            list.Items.RemoveAll(item => IsImperialUnit(unitList.Unit(item.NumValue)));
            return list;
        }

        private static bool IsImperialUnit(string unitText)
        {
            if (string.IsNullOrEmpty(unitText))
            {
                return false;
            }

            int start = -1;
            for (int i = 0; i <= unitText.Length; i++)
            {
                bool letter = i < unitText.Length && char.IsLetter(unitText[i]);
                if (letter && start < 0)
                {
                    start = i;
                }
                else if (!letter && start >= 0)
                {
                    if (imperialUnitWords.Contains(unitText.Substring(start, i - start)))
                    {
                        return true;
                    }
                    start = -1;
                }
            }
            return false;
        }
    }
}
