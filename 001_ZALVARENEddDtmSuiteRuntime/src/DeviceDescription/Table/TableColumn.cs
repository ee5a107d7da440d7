using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table
{
    /// <summary>
    /// Definition of a column of a table element on a page: its id, width, cell format and typed
    /// properties (LabelId, Label, Visible, Format).
    /// </summary>
    public class TableColumn
    {
        /// <summary>
        /// How the cells of the column are shown. Written to XML by member name.
        /// </summary>
        public enum CellFormat
        {
            Text,
            Image
        }

        private string id;
        private int width;
        private CellFormat format;

        /// <summary>
        /// List of ElementProperties
        /// </summary>
        [XmlArray(ElementName = "PropertyList"), XmlArrayItem(typeof(ElementProperty)), XmlArrayItem(typeof(ElementPropertyConst)), XmlArrayItem(typeof(ElementPropertyMethod)), XmlArrayItem(typeof(ElementPropertyReference))]
        public ElementProperties PropertyList;

        [XmlAttribute]
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [XmlAttribute]
        public int Width
        {
            get { return this.width; }
            set { this.width = value; }
        }

        [XmlAttribute]
        public CellFormat Format
        {
            get { return this.format; }
            set { this.format = value; }
        }

        public TableColumn()
        {
            this.id = string.Empty;
            this.width = 0;
            this.format = CellFormat.Text;
            this.PropertyList = new ElementProperties();
        }
    }
}
