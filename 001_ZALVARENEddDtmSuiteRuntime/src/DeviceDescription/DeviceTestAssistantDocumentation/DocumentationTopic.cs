namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.DeviceTestAssistantDocumentation
{
    /// <summary>
    /// One section of an assistant test report: a header text id and the items listed under it.
    /// The report puts the topics of the part Preconditions before the MeasuringResults, each part
    /// in the order the topics are given.
    /// </summary>
    public class DocumentationTopic
    {
        private DocuPart part;
        private string headerId;
        private string pageId;
        private string path;
        private DocumentationItem[] items = new DocumentationItem[0];

        /// <summary>
        /// Section of the report a topic belongs to.
        /// </summary>
        public enum DocuPart { Preconditions, MeasuringResults };

        /// <summary>
        /// Gets or sets the report section of this topic.
        /// </summary>
        public DocuPart Part
        {
            get { return this.part; }
            set { this.part = value; }
        }

        /// <summary>
        /// Gets or sets the text id of the topic header.
        /// </summary>
        public string HeaderId
        {
            get { return this.headerId; }
            set { this.headerId = value; }
        }

        /// <summary>
        /// Gets or sets the assistant page the topic's items are read from (null: each item names its own page).
        /// </summary>
        public string PageId
        {
            get { return this.pageId; }
            set { this.pageId = value; }
        }

        /// <summary>
        /// Gets or sets the assistant branch the topic belongs to (null: every branch).
        /// </summary>
        public string Path
        {
            get { return this.path; }
            set { this.path = value; }
        }

        /// <summary>
        /// Gets or sets the items of this topic, in report order.
        /// </summary>
        public DocumentationItem[] Items
        {
            get { return this.items; }
            set { this.items = value; }
        }
    }
}
