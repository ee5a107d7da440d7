namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table
{
    /// <summary>
    /// A button below a table control as the UI shows it, built from an ActionButton of the page.
    /// </summary>
    public class TableButton
    {
        private string id;
        private string label;
        private bool visible;
        private bool enabled;
        private int marginBottom;

        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public string Label
        {
            get { return this.label; }
            set { this.label = value; }
        }

        public bool Visible
        {
            get { return this.visible; }
            set { this.visible = value; }
        }

        public bool Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        public int MarginBottom
        {
            get { return this.marginBottom; }
            set { this.marginBottom = value; }
        }

        /// <summary>
        /// A visible, enabled button with no margin.
        /// </summary>
        public TableButton()
        {
            this.id = string.Empty;
            this.label = string.Empty;
            this.visible = true;
            this.enabled = true;
            this.marginBottom = 0;
        }
    }
}
