namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// The engineering units of one unit code table, HART or PB/FF, as the device uses it: unit
    /// texts, codes and conversion. Codes are mapped between the tables through HART. The data is
    /// the one table in UnitConversionTable.
    /// </summary>
    public class UnitList
    {
        /// <summary>
        /// The unit code tables. The numbers are the table numbers of new UnitList(int).
        /// </summary>
        public enum Table
        {
            PB_FF = 1,
            HART = 2
        }

        private Table usedTable;

        public UnitList(Table table)
        {
            usedTable = table;
        }

        /// <summary>
        /// table is a table number of the enum Table (2 is HART).
        /// </summary>
        public UnitList(int table) : this((Table)table)
        {
        }

        /// <summary>
        /// The unit texts and codes are the same for every device type, so deviceTypeId changes
        /// nothing.
        /// </summary>
        public UnitList(int table, string deviceTypeId) : this((Table)table)
        {
        }

        /// <summary>
        /// unitTable is DtmContext.TypeData.UnitTableSelection: "PB" (also "PA", "FF") selects the
        /// PB/FF table, anything else the HART table.
        /// </summary>
        public UnitList(string unitTable) : this(TableOf(unitTable))
        {
        }

        public Table UsedTable
        {
            get { return usedTable; }
        }

        private bool Fieldbus
        {
            get { return usedTable == Table.PB_FF; }
        }

        private static Table TableOf(string unitTable)
        {
            switch ((unitTable ?? "").ToUpperInvariant())
            {
                case "PB":
                case "PA":
                case "FF":
                case "PB_FF":
                    return Table.PB_FF;
                default:
                    return Table.HART;
            }
        }

        /// <summary>
        /// The text of a unit code of this table; the code itself as text where the table has no
        /// such unit.
        /// </summary>
        public string Unit(int unitCode)
        {
            UnitConversionTable.Entry e = UnitConversionTable.Find(unitCode, Fieldbus);
            return e != null ? e.Text : unitCode.ToString();
        }

        /// <summary>
        /// The code of this table for a unit text (as Unit gives it); 0 for an unknown text.
        /// </summary>
        public int UnitNo(string unitText)
        {
            UnitConversionTable.Entry e = UnitConversionTable.FindText(unitText, Fieldbus);
            if (e != null)
            {
                return Fieldbus ? e.Fieldbus : e.Hart;
            }
            int code;
            return int.TryParse(unitText, out code) ? code : 0;
        }

        /// <summary>
        /// Converts value between two unit codes (see UnitConversionTable.ConvertUnit); density in
        /// kg/l lets pressure and length convert into each other.
        /// </summary>
        public double ConvertUnit(double value, int fromUnit, int toUnit, double? density = null)
        {
            return UnitConversionTable.ConvertUnit(value, fromUnit, toUnit, density);
        }

        /// <summary>
        /// The HART code of a unit code of this table; a code with no HART counterpart comes back
        /// unchanged.
        /// </summary>
        public int GetHartUnit(int unitCode)
        {
            if (!Fieldbus)
            {
                return unitCode;
            }
            UnitConversionTable.Entry e = UnitConversionTable.Find(unitCode, true);
            return e != null && e.Hart >= 0 ? e.Hart : unitCode;
        }

        /// <summary>
        /// The code in the unit table unitTable (see UnitList(string)) of a HART code; a code with no
        /// counterpart there comes back unchanged.
        /// </summary>
        public static int GetUnitCodeFromHart(int hartCode, string unitTable)
        {
            if (TableOf(unitTable) == Table.HART)
            {
                return hartCode;
            }
            UnitConversionTable.Entry e = UnitConversionTable.Find(hartCode, false);
            return e != null && e.Fieldbus >= 0 ? e.Fieldbus : hartCode;
        }

        /// <summary>
        /// The code in the unit table of the device of context for a HART code.
        /// </summary>
        public static int GetUnitCodeFromHart(int hartCode, DtmContext context)
        {
            return GetUnitCodeFromHart(hartCode, context.TypeData.UnitTableSelection);
        }

        /// <summary>
        /// Maps the values of the items of a list made with HART codes to the unit table of the
        /// device; items whose value is not a number are left as they are. Returns the same list.
        /// </summary>
        public static SelectionList GetUnitCodeFromHartList(SelectionList list, DtmContext context)
        {
            foreach (SelctionListItem item in list.Items)
            {
                int hartCode;
                if (int.TryParse(item.Name, out hartCode))
                {
                    item.Name = GetUnitCodeFromHart(hartCode, context).ToString();
                }
            }
            return list;
        }
    }
}
