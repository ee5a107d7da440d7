using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.Text
{
    /// <summary>
    /// One text of a page for the full-text search: the text id, and the name of a function that
    /// tells whether the text is shown (empty means always shown).
    /// </summary>
    public class SearchText
    {
        private string textId;
        private string visibleFunction;

        [XmlAttribute]
        public string TextId
        {
            get { return this.textId; }
            set { this.textId = value; }
        }

        [XmlAttribute]
        public string VisibleFunction
        {
            get { return this.visibleFunction; }
            set { this.visibleFunction = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. Both strings start empty.
        /// </summary>
        public SearchText()
        {
            this.textId = string.Empty;
            this.visibleFunction = string.Empty;
        }
    }
}
