namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table
{
    /// <summary>
    /// One column of the values of a table control: header, id, width, how its values are shown,
    /// and its cells from top to bottom.
    /// </summary>
    public class TableCol
    {
        /// <summary>
        /// Alignment of the values in the column.
        /// </summary>
        public enum Align
        {
            left,
            right
        }

        /// <summary>
        /// Kind of the values in the column.
        /// </summary>
        public enum ValueTypes
        {
            text,
            numeric,
            dateTime
        }

        private string id;
        private string header;
        private int width;
        private bool isImage;
        private Align valueAlign;
        private ValueTypes valueType;
        private TableCell[] tableRows;

        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public string Header
        {
            get { return this.header; }
            set { this.header = value; }
        }

        public int Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        /// <summary>
        /// The cells hold images instead of text.
        /// </summary>
        public bool IsImage
        {
            get { return this.isImage; }
            set { this.isImage = value; }
        }

        public Align ValueAlign
        {
            get { return this.valueAlign; }
            set { this.valueAlign = value; }
        }

        public ValueTypes ValueType
        {
            get { return this.valueType; }
            set { this.valueType = value; }
        }

        /// <summary>
        /// The cells of this column, one a row.
        /// </summary>
        public TableCell[] TableRows
        {
            get { return this.tableRows; }
            set { this.tableRows = value; }
        }

        /// <summary>
        /// A left-aligned text column with room for rows cells, which stay null until they are
        /// set.
        /// </summary>
        public TableCol(int rows)
        {
            this.id = string.Empty;
            this.header = string.Empty;
            this.width = 0;
            this.isImage = false;
            this.valueAlign = Align.left;
            this.valueType = ValueTypes.text;
            this.tableRows = new TableCell[rows];
        }
    }
}
