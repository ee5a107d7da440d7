namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    /// <summary>
    /// Label and Value start as null. Only ItemType has a default.
    /// </summary>
    public class AssistantSummaryItem
        {
        private string label;
        private string valueText;
        private SummaryType itemType;

        public enum SummaryType { Value, Text, Caption };

        public AssistantSummaryItem()
            {
            // New items are of type Value until set otherwise.
            this.ItemType = SummaryType.Value;
            }


        /// <summary>
        /// Gets or sets the item type
        /// </summary>
        public SummaryType ItemType
            {
            get { return this.itemType; }
            set { this.itemType = value; }
            }

        /// <summary>
        /// Gets or sets the text of the Label for this SummaryItem
        /// </summary>
        public string Label
            {
            get { return this.label; }
            set { this.label = value; }
            }


        /// <summary>
        /// Gets or sets the value string of this SummaryItem
        /// </summary>
        public string Value
            {
            get { return this.valueText; }
            set { this.valueText = value; }
            }
        }
    }
