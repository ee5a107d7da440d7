namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table
{
    /// <summary>
    /// The values a table control shows: its columns with their cells, the number of rows and
    /// the buttons below the table.
    /// </summary>
    public class TableValues
    {
        private TableCol[] tableCols;
        private int rows;
        private TableButton[] buttons;

        public TableCol[] TableCols
        {
            get { return this.tableCols; }
            set { this.tableCols = value; }
        }

        /// <summary>
        /// The number of rows the table was made with.
        /// </summary>
        public int Rows
        {
            get { return this.rows; }
        }

        public TableButton[] Buttons
        {
            get { return this.buttons; }
            set { this.buttons = value; }
        }

        /// <summary>
        /// A table of cols columns with rows empty cells each and no buttons.
        /// </summary>
        public TableValues(int cols, int rows)
        {
            this.rows = rows;
            this.tableCols = new TableCol[cols];
            for (int i = 0; i < cols; i++)
            {
                this.tableCols[i] = new TableCol(rows);
            }
            this.buttons = new TableButton[0];
        }
    }
}
