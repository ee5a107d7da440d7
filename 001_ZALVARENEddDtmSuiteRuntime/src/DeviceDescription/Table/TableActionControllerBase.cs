using System;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table
{
    /// <summary>
    /// Acts on the buttons of a table page element (PageElementTable.Actions, shown as
    /// TableValues.Buttons). The frame creates the controller with its callbacks: messagebox
    /// (caption, text, buttons such as "yesNo" or "ok", a callback for the answer; returns the
    /// answer, e.g. "yes", where the box answers at once), startAssistent (name of the assistant
    /// page, a flag) and fileDialog (shows the dialog, hands back the chosen path or null). The
    /// frame hands it the table it shows (TableValues), reports the selected row
    /// (SelectionChanged) and button clicks (ButtonClick; true asks for a reload of the table),
    /// and calls EditFinished when the assistant that a button started is finished.
    /// </summary>
    public abstract class TableActionControllerBase
    {
        /// <summary>
        /// Name of the assistant page that edits one row.
        /// </summary>
        public const string EditPageName = "GenericTableEditor";

        protected Func<string, string, string, Action<string>, string> messagebox;
        protected Action<string, bool> startAssistent;
        protected Func<FileDialogInfo, string> fileDialog;
        protected DtmMethodArgument arg;
        protected Pages pages;
        protected Page page;
        protected PageElementTable pageElement;
        private TableValues tableValues;
        private int selectedIndex;
        private Page editPageTemplate;

        protected TableActionControllerBase(Func<string, string, string, Action<string>, string> messagebox, Action<string, bool> startAssistent, DtmMethodArgument arg, Func<FileDialogInfo, string> fileDialog, Pages pages, Page page, PageElementTable pageElement)
        {
            this.messagebox = messagebox;
            this.startAssistent = startAssistent;
            this.arg = arg;
            this.fileDialog = fileDialog;
            this.pages = pages;
            this.page = page;
            this.pageElement = pageElement;
            this.tableValues = new TableValues(0, 0);
            this.selectedIndex = -1;
        }

        /// <summary>
        /// The table as the frame shows it.
        /// </summary>
        public TableValues TableValues
        {
            get { return this.tableValues; }
            set { this.tableValues = value; }
        }

        /// <summary>
        /// The selected row; -1 for none.
        /// </summary>
        public int SelectedIndex
        {
            get { return this.selectedIndex; }
        }

        /// <summary>
        /// Handles a click on the button id with row index selected; true when the table must be
        /// reloaded.
        /// </summary>
        public abstract bool ButtonClick(string id, int index);

        /// <summary>
        /// Takes over the values of the finished assistant.
        /// </summary>
        public abstract void EditFinished();

        /// <summary>
        /// Enables the buttons for the selected row.
        /// </summary>
        public abstract void SetEnabled(int selectedIndex);

        public virtual void SelectionChanged(int index)
        {
            this.selectedIndex = index;
        }

        /// <summary>
        /// Adds the controls of the controller to the assistant page.
        /// </summary>
        protected virtual void AddAdditionalEditPageControls(Page page)
        {
        }

        /// <summary>
        /// Makes the assistant page EditPageName ready to start: a fresh copy of the page as the
        /// description holds it (a page with the percent fields where it holds none), with the
        /// header headerId (kept where null) and the controls of AddAdditionalEditPageControls.
        /// </summary>
        protected void PrepareAssistantPage(string headerId)
        {
            Page current = this.pages.getPageByName(EditPageName);
            if (this.editPageTemplate == null)
            {
                this.editPageTemplate = current != null ? current.Clone() : NewEditPage();
            }

            Page editPage = this.editPageTemplate.Clone();
            if (headerId != null)
            {
                editPage.HeaderId = headerId;
            }
            AddAdditionalEditPageControls(editPage);

            if (current != null)
            {
                this.pages.Items[this.pages.Items.IndexOf(current)] = editPage;
            }
            else
            {
                this.pages.Items.Add(editPage);
            }
        }

        private static Page NewEditPage()
        {
            Page editPage = new Page();
            editPage.Name = EditPageName;
            foreach (string id in new string[] { "GenericTableLtPercent", "GenericTableLtLinPercent" })
            {
                PageElement element = new PageElement();
                element.ID = id;
                element.Editable = true;
                element.Type = PageElement.InputFieldType.TextBox;
                editPage.PageElements.Add(element);
            }
            return editPage;
        }
    }
}
