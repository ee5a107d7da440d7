namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.DeviceTestAssistantDocumentation
{
    /// <summary>
    /// One line of an assistant report topic: the parameter whose value is shown and the text id of its label.
    /// </summary>
    public class DocumentationItem
    {
        private string parameterId;
        private string pageId;
        private string labelId;
        private string enumListFunction;
        private bool isNumericValue;
        private bool isEchoGraphic;
        private ParameterListPart? parameterList;

        /// <summary>
        /// Which parameters a verification list item shows.
        /// </summary>
        public enum ParameterListPart { VerifySafetyParams, VerifyNonSafetyParams };

        /// <summary>
        /// Gets or sets the id of the parameter whose value is shown.
        /// </summary>
        public string ParameterId
        {
            get { return this.parameterId; }
            set { this.parameterId = value; }
        }

        /// <summary>
        /// Gets or sets the assistant page the value is read from (null: the page of the topic).
        /// </summary>
        public string PageId
        {
            get { return this.pageId; }
            set { this.pageId = value; }
        }

        /// <summary>
        /// Gets or sets the text id of the label.
        /// </summary>
        public string LabelId
        {
            get { return this.labelId; }
            set { this.labelId = value; }
        }

        /// <summary>
        /// Gets or sets the function that gives the enumeration texts of the value ("@parameter": those of the parameter).
        /// </summary>
        public string EnumListFunction
        {
            get { return this.enumListFunction; }
            set { this.enumListFunction = value; }
        }

        /// <summary>
        /// Gets or sets whether the value is shown as a number with its unit.
        /// </summary>
        public bool IsNumericValue
        {
            get { return this.isNumericValue; }
            set { this.isNumericValue = value; }
        }

        /// <summary>
        /// Gets or sets whether the item shows the echo curve instead of a value.
        /// </summary>
        public bool IsEchoGraphic
        {
            get { return this.isEchoGraphic; }
            set { this.isEchoGraphic = value; }
        }

        /// <summary>
        /// Gets or sets which verification parameter list the item shows (null: none).
        /// </summary>
        public ParameterListPart? ParameterList
        {
            get { return this.parameterList; }
            set { this.parameterList = value; }
        }
    }
}
