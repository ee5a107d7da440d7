using System.Xml.Serialization;
using ZALVAREN.EddDtmSuite.Runtime.Text;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// One entry of a SelectionList: the value written to the device (Name, as a number NumValue)
    /// and its label, either plain (Label) or looked up by text id (LabelId).
    /// </summary>
    public class SelctionListItem
    {
        private string name;
        private string label;
        private string labelId;
        private bool visible;

        public SelctionListItem()
        {
            name = "";
            label = "";
            labelId = "";
            visible = true;
        }

        public SelctionListItem(string name, string label) : this()
        {
            this.name = name;
            this.label = label;
        }

        public SelctionListItem(string name, string label, bool visible) : this(name, label)
        {
            this.visible = visible;
        }

        public SelctionListItem(int numValue, string label) : this(numValue.ToString(), label)
        {
        }

        public SelctionListItem(string name, string labelId, TextProvider dictionary) : this(name, dictionary != null ? dictionary.Text(labelId) : labelId)
        {
            this.labelId = labelId;
        }

        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        [XmlAttribute]
        public string Label
        {
            get { return label; }
            set { label = value; }
        }
        [XmlAttribute]
        public string LabelId
        {
            get { return labelId; }
            set { labelId = value; }
        }
        [XmlAttribute]
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }
        /// <summary>
        /// The name read as a whole number; 0 where it is none.
        /// </summary>
        [XmlIgnore]
        public int NumValue
        {
            get
            {
                int value;
                return int.TryParse(name, out value) ? value : 0;
            }
        }

        public bool CompareTo(SelctionListItem obj)
        {
            return name == obj.Name && label == obj.Label && labelId == obj.LabelId && visible == obj.Visible;
        }
    }
}
