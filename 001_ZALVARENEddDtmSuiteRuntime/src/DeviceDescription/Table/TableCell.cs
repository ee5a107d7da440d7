namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table
{
    /// <summary>
    /// One cell of a table control: the text shown and the state of the value behind it.
    /// </summary>
    public class TableCell
    {
        private string text;
        private bool isChanged;
        private bool isDefault;
        private bool isValid;

        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        /// <summary>
        /// The value was changed and not yet written to the device.
        /// </summary>
        public bool IsChanged
        {
            get { return this.isChanged; }
            set { this.isChanged = value; }
        }

        /// <summary>
        /// The value is still the default data.
        /// </summary>
        public bool IsDefault
        {
            get { return this.isDefault; }
            set { this.isDefault = value; }
        }

        public bool IsValid
        {
            get { return this.isValid; }
            set { this.isValid = value; }
        }

        /// <summary>
        /// An empty cell that is valid, unchanged and not default.
        /// </summary>
        public TableCell()
        {
            this.text = string.Empty;
            this.isChanged = false;
            this.isDefault = false;
            this.isValid = true;
        }
    }
}
