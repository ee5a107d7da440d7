using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table
{
    /// <summary>
    /// Definition of a button of a table element on a page: its id, label text id and typed
    /// properties (LabelId, Label, Visible, Enabled, MarginBottom, UsedByApp, UsedByDtm).
    /// </summary>
    public class ActionButton
    {
        private string id;
        private string labelId;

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
        public string LabelId
        {
            get { return this.labelId; }
            set { this.labelId = value; }
        }

        public ActionButton()
        {
            this.id = string.Empty;
            this.labelId = string.Empty;
            this.PropertyList = new ElementProperties();
        }
    }
}
