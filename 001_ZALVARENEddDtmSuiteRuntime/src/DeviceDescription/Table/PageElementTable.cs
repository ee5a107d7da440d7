using System.Collections.Generic;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table
{
    /// <summary>
    /// A table on a page: a page element of type Table with its column definitions and the
    /// buttons below it. Pages hold it among their PageElements.
    /// </summary>
    public class PageElementTable : PageElement
    {
        [XmlArray(ElementName = "Columns"), XmlArrayItem(typeof(TableColumn))]
        public List<TableColumn> Columns;

        [XmlArray(ElementName = "Actions"), XmlArrayItem(typeof(ActionButton))]
        public List<ActionButton> Actions;

        public PageElementTable()
        {
            this.Type = PageElement.InputFieldType.Table;
            this.Columns = new List<TableColumn>();
            this.Actions = new List<ActionButton>();
        }
    }
}
