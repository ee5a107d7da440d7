using System;
using System.Collections.Generic;
using System.Text;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table;
using ZALVAREN.EddDtmSuite.Runtime.GUI;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

// ReSharper disable once CheckNamespace
namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.TableActions
{
    /// <summary>
    /// Table controller with no actions: every button click reports that no widget reload is
    /// needed, and finishing an edit or changing the enabled state leaves everything as it is.
    /// </summary>
    public class MinimalTableActionController : TableActionControllerBase
    {
        public MinimalTableActionController(Func<string, string, string, Action<string>, string> messagebox, Action<string, bool> startAssistent, Func<FileDialogInfo, string> fileDialog, DtmMethodArgument arg, Pages pages, Page page, PageElementTable pageElement)
        : base(messagebox, startAssistent, arg, fileDialog, pages, page, pageElement)
        {
        }

        /// <summary>
        /// Returning false tells the caller that the table widget does not need to be reloaded,
        /// whatever button id arrives.
        /// </summary>
        public override bool ButtonClick(string id, int index)
        {
            return false;
        }

        public override void EditFinished()
        {
        }

        public override void SetEnabled(int selectedIndex)
        {
        }
    }

    /// <summary>
    /// Edits a linearisation table stored as two parallel variable arrays, LinTabX and LinTabY, in
    /// the block chosen by linTabBlockNo. Button clicks either change the arrays directly (delete a
    /// point, reset, import) or fill the GenericTable* editor variables and start the
    /// "GenericTableEditor" assistant; EditFinished then turns the editor values back into a table
    /// point.
    /// </summary>
    public class TableActionControllerLintabMet : TableActionControllerBase
    {
        /// <summary>
        /// These four fields hold variable names, not values, as returned by
        /// LinTableParameterNames; each use looks the named variable up in the FB block
        /// arg.BlockNo.
        /// </summary>
        private string scalingMinScaled;
        private string scalingMaxScaled;
        private string minPhysical;
        private string maxPhysical;
        /// <summary>
        /// When true, EditFinished and PrepareAssistantParameter expect the physical range to run
        /// downwards (min above max), and the height factor is +1 instead of -1.
        /// </summary>
        private bool isDistanceAdjustment;
        private bool isScalingVisible;
        /// <summary>
        /// Block number used for every LinTabX/LinTabY read and write, as well as for the
        /// LintabManager read and write calls in this class.
        /// </summary>
        int linTabBlockNo;

        public TableActionControllerLintabMet(Func<string, string, string, Action<string>, string> messagebox, Action<string, bool> startAssistent, Func<FileDialogInfo, string> fileDialog, DtmMethodArgument arg, Pages pages, Page page, PageElementTable pageElement) : base(messagebox, startAssistent, arg, fileDialog, pages, page, pageElement)
        {
            // The 'as' cast requires the function library for this context's namespace to be a
            // MetScanPrMethods; for any other type funcLib is null and the next call throws.
            var funcLib = DtmMethodsBase.GetFunctionsByNamespace(arg.Context.FunctionNameSpace) as MetScanPrMethods;
            funcLib.LinTableParameterNames(arg, out string scalingMinScaled, out string scalingMaxScaled, out string minPhys, out string maxPhys, out string valuesX, out string valuesY);
            this.scalingMinScaled = scalingMinScaled;
            this.scalingMaxScaled = scalingMaxScaled;
            this.minPhysical = minPhys;
            this.maxPhysical = maxPhys;
            this.isDistanceAdjustment = MetScanPrMethods.IsMetDistanceAdjustment(arg); 
            this.isScalingVisible = funcLib.ScaledLinTabVisible(arg);
            // The current value of FbLinearisationTypeSel in the function block decides which LT
            // block holds the table, and it is read only once here, so a later change to that
            // variable is not picked up by this controller.
            this.linTabBlockNo = (int)this.arg.Variables.GetVariable("FbLinearisationTypeSel", "FB", arg.BlockNo).ValueInt;
        }

        public override bool ButtonClick(string id, int index)
        {
            var widgetReload = false;
            // The action id is stored so that EditFinished, which runs after the assistant closes,
            // can tell whether to append a point ("add") or overwrite the selected one ("edit").
            arg.Variables.GetVariable("GenericTableSelectedAction").ValueStr = id;
            switch (id)
            {
                case "add":
                    // The editor fields are zeroed so that a new point starts at 0 %, 0 % rather
                    // than at whatever the last edit left behind.
                    arg.Variables.GetVariable("GenericTableLtPercent").ValueDbl = 0;
                    arg.Variables.GetVariable("GenericTableLtLinPercent").ValueDbl = 0;
                    arg.Variables.GetVariable("GenericTableLtHeight").ValueDbl = 0;
                    arg.Variables.GetVariable("GenericTableLtScaled").ValueDbl = 0;

                    this.PrepareAssistantPage(null);
                    startAssistent("GenericTableEditor", false);
                    break;
                case "del":
                    // The confirmation can arrive in two ways: through the callback, which deletes
                    // the point, or as the returned answer. Only the synchronous "yes" answer also
                    // asks for a widget reload.
                    var answer = messagebox(arg.Dictionary.Text("4204"), arg.Dictionary.Text("devA_sId_2"), "yesNo", r =>
                    {
                        if (r == "yes")
                        {
                            DeleteLinPoint(index);
                        }
                    });

                    if (answer == "yes")
                    {
                        this.DeleteLinPoint(index);
                        widgetReload = true;
                    }
                    break;
                case "edit":
                    // For "edit" the editor page is built first and then filled with the selected
                    // row's values, so PrepareAssistantParameter's writes land in the same
                    // variables the page shows.
                    this.PrepareAssistantPage(null);
                    this.PrepareAssistantParameter(index);
                    startAssistent("GenericTableEditor", false);
                    break;
                case "reset":
                    var answerReset = messagebox(arg.Dictionary.Text("4204"), arg.Dictionary.Text("devA_sId_126") + "?", "yesNo", r =>
                    {
                        if (r == "yes")
                        {
                            DeleteLinTable();
                        }
                    });
                    if (answerReset == "yes")
                    {
                        DeleteLinTable();
                        widgetReload = true;
                    }
                    break;
                case "export":
                    if (this.fileDialog != null)
                    {
                        // An empty or null path, for example from a cancelled dialog, is caught
                        // inside ExportTable, which then writes nothing.
                        var exportPath = fileDialog(new FileSaveDialogInfo(arg.Dictionary.Text("5332"), "txt"));
                        this.ExportTable(exportPath);

                    }
                    break;
                case "import":
                    if (this.fileDialog != null)
                    {
                        var importPath = fileDialog(new FileOpenDialogInfo("", arg.Dictionary.Text("5331"), "txt"));
                        this.ImportTable(importPath);
                    }
                    // A reload is requested even when no file dialog exists or the import was
                    // cancelled or rejected, so the table is redrawn from the current arrays
                    // either way.
                    widgetReload = true;
                    break;
            }
            return widgetReload;
        }

        

        /// <summary>
        /// An index beyond the row count is turned into -1, meaning no selection, before the base
        /// class stores it; SetEnabled then disables delete and edit for that case.
        /// </summary>
        public override void SelectionChanged(int index)
        {
            if (index > TableValues.Rows)
            {
                index = -1;
            }
            base.SelectionChanged(index);
            this.SetEnabled(index);
        }


        /// <summary>
        /// Reads a text file with one "X Y" pair of percent values per line and replaces the whole
        /// table with them. Separators may be spaces, tabs or semicolons in any mix, and lines that
        /// are blank or start with '*' are skipped. A line with any other token count aborts the
        /// import and leaves the table untouched.
        /// </summary>
        void ImportTable(string path)
        {
            if (string.IsNullOrEmpty(path))
                return;

            string[] allLines = null;


            List<float> valuesX = new List<float>();
            List<float> valuesY = new List<float>();

            try
            {
                allLines = System.IO.File.ReadAllLines(path);
            }
            catch (Exception exp)
            {
                // A read failure shows the exception text in the message box and returns;
                // messagebox may be null, in which case the failure is silent.
                messagebox?.Invoke(arg.Dictionary.Text("6451"), exp.Message, "ok", null);
                return;
            }

            if (allLines == null || allLines.Length == 0)
            {
                messagebox?.Invoke(arg.Dictionary.Text("6451"), arg.Dictionary.Text("3337"), "ok", null);
                return;
            }

            var lintab = new LintabManagerPlicsLightPercentTable();

            foreach (var line in allLines)
            {
                // Example: "12.5;\t 40" becomes "12.5   40" after the replacements, and the loop
                // below keeps halving runs of spaces until nothing changes, giving "12.5 40",
                // which splits into exactly two tokens.
                var tmp = line.Replace(";", " ").Replace("\t", " ");
                string tmp2 = tmp.Replace("  ", " ");
                while (tmp2 != tmp)
                {
                    tmp = tmp2;
                    tmp2 = tmp.Replace("  ", " ");
                }
                tmp = tmp2.Trim();
                // This check runs after trimming, so a comment marker that follows leading
                // whitespace is still recognised.
                if (tmp == "" || tmp.StartsWith("*"))
                {
                    continue;
                }
                string[] line2 = tmp.Split(' ');
                if (line2.Length != 2)
                {
                    messagebox?.Invoke(arg.Dictionary.Text("6451"), arg.Dictionary.Text("3337"), "ok", null);
                    return;
                }


                // DtmMethodsBase.FloatParse handles the conversion; nothing here checks the values
                // for range or order before they reach the table.
                valuesX.Add(DtmMethodsBase.FloatParse(line2[0]));
                valuesY.Add(DtmMethodsBase.FloatParse(line2[1]));
            }

            // At least two points are required; a file with zero or one valid line shows the
            // format message and the existing table stays as it is.
            if (valuesX.Count > 1)
            {
                lintab.SetPercentTablePoints(valuesX.ToArray(), valuesY.ToArray());
                // The final argument of WriteLintabArray is passed as true here and in
                // EditFinished.
                lintab.WriteLintabArray(this.arg, linTabBlockNo, true);
            }
            else
            {
                messagebox?.Invoke(arg.Dictionary.Text("6451"), arg.Dictionary.Text("3337"), "ok", null);
            }
        }

        /// <summary>
        /// Writes the points from index 0 through LastValidPoint, one per line, each value with two
        /// decimals and a '.' decimal separator whatever the current culture. X is padded to 13
        /// characters and followed by a space, for example 5.5 and 20 give "5.50" plus nine spaces,
        /// a space, then "20.00". ImportTable accepts this layout again.
        /// </summary>
        void ExportTable(string path)
        {
            if (string.IsNullOrEmpty(path))
                return;

            StringBuilder builder = new StringBuilder();
            var lintab = new LintabManagerPlicsLightPercentTable();
            // The table is read fresh from the block's variables, so any pending offline changes
            // are included in the file.
            lintab.ReadLintabArray(this.arg, linTabBlockNo);

            for (int i = 0; i <= lintab.LastValidPoint; i++)
            {
                builder.AppendLine(lintab.GetXPercent(i).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadRight(13, ' ') + " " + lintab.GetYPercent(i).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
            }
            try
            {
                System.IO.File.WriteAllText(path, builder.ToString());
            }
            catch (Exception exp)
            {
                messagebox?.Invoke(arg.Dictionary.Text("6451"), exp.Message, "ok", null);
            }
        }

        /// <summary>
        /// Resets the table to its two-point default: entry 0 becomes (0, 0) and every later entry
        /// becomes (100, 100), so the table runs straight from 0 % to 100 %.
        /// </summary>
        void DeleteLinTable()
        {
            var linTabX = (InstanceVariableArray)arg.Variables.GetVariable("LinTabX", "LT", linTabBlockNo);
            var linTabY = (InstanceVariableArray)arg.Variables.GetVariable("LinTabY", "LT", linTabBlockNo);

            for (int i = 0; i < linTabX.Variables.Count; i++)
            {
                if (i == 0)
                {
                    linTabX.Variables["LinTabX" + i.ToString()].SetOfflineValue(0);
                    linTabY.Variables["LinTabY" + i.ToString()].SetOfflineValue(0);
                    linTabX.SetOfflineChanged();
                    linTabY.SetOfflineChanged();
                }
                else if (i >= 1)
                {
                    linTabX.Variables["LinTabX" + i.ToString()].SetOfflineValue(100);
                    linTabY.Variables["LinTabY" + i.ToString()].SetOfflineValue(100);
                    linTabX.SetOfflineChanged();
                    linTabY.SetOfflineChanged();
                }
            }

            // The provisional data set is marked valid-but-modified and Persistent is cleared,
            // which sets the same state that DeleteLinPoint sets after changing the arrays.
            arg.Variables.ProvDataSetState = InstanceVariables.InstanceDataStatusTypes.validModified;
            arg.Variables.Persistent = 0;

        }

        /// <summary>
        /// Fills the editor variables from row 'index'. Percent values are copied directly, and
        /// when scaling is visible they are also turned into a height and a scaled value. An index
        /// outside the array leaves x and y at 0.
        /// </summary>
        void PrepareAssistantParameter(int index)
        {
            var linTabX = (InstanceVariableArray)arg.Variables.GetVariable("LinTabX", "LT", linTabBlockNo);
            var linTabY = (InstanceVariableArray)arg.Variables.GetVariable("LinTabY", "LT", linTabBlockNo);
            double x = 0;
            double y = 0;
            if (index >= 0 && index < linTabX.Variables.Count)
            {
                x = linTabX.Variables.GetItemByID(string.Format("LinTabX{0}", index)).ValueDbl;
                y = linTabY.Variables.GetItemByID(string.Format("LinTabY{0}", index)).ValueDbl;
            }

            var physMin = arg.Variables.GetVariable(minPhysical, "FB", arg.BlockNo).ValueDbl;
            var physMax = arg.Variables.GetVariable(maxPhysical, "FB", arg.BlockNo).ValueDbl;
            // Example without distance adjustment: physMin 0, physMax 10, factor -1 and x 50 give
            // height -1 × (0 − 10) × 50 / 100 = 5. With distance adjustment, physMin 10 and
            // physMax 0 with factor +1 also give 5, so the height stays positive in both range
            // directions.
            double factor = this.isDistanceAdjustment ? 1 : -1;

            arg.Variables.GetVariable("GenericTableLtPercent").ValueDbl = x;
            arg.Variables.GetVariable("GenericTableLtLinPercent").ValueDbl = y;

            if (this.isScalingVisible)
            {
                var scaledMin = arg.Variables.GetVariable(scalingMinScaled, "FB", arg.BlockNo).ValueDbl;
                var scaledMax = arg.Variables.GetVariable(scalingMaxScaled, "FB", arg.BlockNo).ValueDbl;

                arg.Variables.GetVariable("GenericTableLtHeight").ValueDbl = factor * (physMin - physMax) * x / 100;
                // Linear mapping of the Y percent onto the scaled range, for example scaledMin 4,
                // scaledMax 20 and y 25 give 4 + 16 × 0.25 = 8. EditFinished applies the inverse
                // mapping.
                arg.Variables.GetVariable("GenericTableLtScaled").ValueDbl = scaledMin + (scaledMax - scaledMin) * y / 100;
            }
        }

        /// <summary>
        /// The edit-mode radio button is added only when a scaled range exists. Otherwise edit mode
        /// is forced off, so EditFinished always uses the percent fields.
        /// </summary>
        protected override void AddAdditionalEditPageControls(Page page)
        {
            if (this.isScalingVisible)
            {
                var element = new PageElement();
                element.Editable = true;
                element.ID = "GenericTableLinTableEditMode";
                element.Indent = 1;
                element.EditSize = 4;
                element.Type = PageElement.InputFieldType.RadioButton;
                page.PageElements.Add(element);
            }
            else
            {
                this.arg.Variables.GetVariable("GenericTableLinTableEditMode").ValueBool = false;

            }
        }

        /// <summary>
        /// Removes row 'index' by shifting every later entry down one slot. The last slot is not
        /// cleared, so it keeps its old value. For example, with 4 entries and index 1: X1 ← X2, X2
        /// ← X3, and X3 stays as it was; the same happens for Y.
        /// </summary>
        void DeleteLinPoint(int index)
        {
            var linTabX = (InstanceVariableArray)arg.Variables.GetVariable("LinTabX", "LT", linTabBlockNo);
            var linTabY = (InstanceVariableArray)arg.Variables.GetVariable("LinTabY", "LT", linTabBlockNo);

            for (int i = 0; i < linTabX.Variables.Count - 1; i++)
            {
                if (i >= index)
                {
                    linTabX.Variables["LinTabX" + i.ToString()].SetOfflineValue(linTabX.Variables["LinTabX" + (i + 1).ToString()].ValueDbl);
                    linTabY.Variables["LinTabY" + i.ToString()].SetOfflineValue(linTabY.Variables["LinTabY" + (i + 1).ToString()].ValueDbl);
                    linTabX.SetOfflineChanged();
                    linTabY.SetOfflineChanged();
                }
            }

            arg.Variables.ProvDataSetState = InstanceVariables.InstanceDataStatusTypes.validModified;
            arg.Variables.Persistent = 0;
        }

        /// <summary>
        /// Runs after the editor assistant closes. It reads the current table, works out the
        /// point's percent values from the editor fields, then appends the point or overwrites the
        /// selected one according to the action that ButtonClick stored, and writes the whole table
        /// back.
        /// </summary>
        public override void EditFinished()
        {
            var linearisationType = this.arg.Variables.GetVariable("GenericTableSelectedAction").ValueStr;
            // Edit mode counts only when scaling is visible, so the 0/1 defaults below are never
            // used for a conversion.
            bool isLinTabEditMode = this.arg.Variables.GetVariable("GenericTableLinTableEditMode").ValueBool && this.isScalingVisible;
            var lintab = new LintabManagerPlicsLightPercentTable();
            lintab.ReadLintabArray(this.arg, linTabBlockNo);

            float scalingMinScaled = 0f;
            float scalingMaxScaled = 1f;

            if (this.isScalingVisible)
            {
                scalingMinScaled = this.arg.Variables.GetVariable(this.scalingMinScaled, "FB", this.arg.BlockNo).ValueFloat;
                scalingMaxScaled = this.arg.Variables.GetVariable(this.scalingMaxScaled, "FB", this.arg.BlockNo).ValueFloat;
            }


            float physMin = this.arg.Variables.GetVariable(this.minPhysical, "FB", this.arg.BlockNo).ValueFloat;
            float physMax = this.arg.Variables.GetVariable(this.maxPhysical, "FB", this.arg.BlockNo).ValueFloat;

            float linTabXPercent = this.arg.Variables.GetVariable("GenericTableLtPercent").ValueFloat;
            float linTabYLinPercent = this.arg.Variables.GetVariable("GenericTableLtLinPercent").ValueFloat;

            if (this.isDistanceAdjustment)
            {
                if (isLinTabEditMode)
                {
                    // Height and scaled values are converted only when the scaled range increases
                    // and the physical range decreases. In any other case the percent fields
                    // entered by the user are used unchanged.
                    if (((scalingMaxScaled - scalingMinScaled) > 0) && ((physMax - physMin) < 0))
                    {
                        var height = this.arg.Variables.GetVariable("GenericTableLtHeight").ValueFloat;
                        var scaled = this.arg.Variables.GetVariable("GenericTableLtScaled").ValueFloat;
                        // Inverse of PrepareAssistantParameter's scaled mapping, clamped to ±110
                        // %. For example, scaled 8 on a range of 4..20 gives (8 − 4) / 16 × 100 =
                        // 25, while scaled 30 would give 162.5 and is limited to 110.
                        linTabYLinPercent = (float)Math.Max(-110d, Math.Min(110, ((scaled - scalingMinScaled) / (scalingMaxScaled - scalingMinScaled)) * 100));
                        // With physMin 10, physMax 0 and height 5 this gives 5 / 10 × 100 = 50 %,
                        // which matches the example in PrepareAssistantParameter.
                        linTabXPercent = ((float)height / (physMin - physMax)) * 100;
                    }
                }
            }
            else
            {
                if (isLinTabEditMode)
                {
                    // Without distance adjustment the physical range must increase instead; the X
                    // percent is height / (physMax − physMin) × 100, so 5 on 0..10 gives 50 %.
                    if (((scalingMaxScaled - scalingMinScaled) > 0) && ((physMax - physMin) > 0))
                    {
                        var height = this.arg.Variables.GetVariable("GenericTableLtHeight").ValueFloat;
                        var scaled = this.arg.Variables.GetVariable("GenericTableLtScaled").ValueFloat;
                        linTabYLinPercent = (float)Math.Max(-110d, Math.Min(110d, ((scaled - scalingMinScaled) / (scalingMaxScaled - scalingMinScaled)) * 100));
                        linTabXPercent = (float)(height / (physMax - physMin)) * 100;
                    }
                }
            }

            // Any action other than "add" or "edit" only writes back the table as it was read.
            if (linearisationType == "add")
            {
                lintab.AddPercentTablePoint(linTabXPercent, linTabYLinPercent);

            }
            else if (linearisationType == "edit")
            {
                // SelectedIndex comes from the base class, as last set through SelectionChanged.
                lintab.SetYPercent(this.SelectedIndex, linTabYLinPercent);
                lintab.SetXPercent(this.SelectedIndex, linTabXPercent);
            }

            lintab.WriteLintabArray(this.arg, linTabBlockNo, true);
        }

        /// <summary>
        /// Every button is enabled first and then disabled case by case. "add" is disabled when the
        /// table has more than 32 rows. "del" and "edit" are disabled for no selection, for the
        /// first row and for the last row, so for example with 5 rows only indices 1 to 3 can be
        /// deleted or edited. Buttons with other ids stay enabled.
        /// </summary>
        public override void SetEnabled(int selectedIndex)
        {
            if (this.TableValues.Buttons != null)
            {
                foreach (var button in this.TableValues.Buttons)
                {
                    button.Enabled = true;
                    switch (button.Id)
                    {
                        case "add":
                            if (this.TableValues.Rows > 32)
                            {
                                button.Enabled = false;
                            }
                            break;
                        case "del":
                            if (selectedIndex == 0 || selectedIndex >= this.TableValues.Rows - 1 || selectedIndex < 0)
                            {
                                button.Enabled = false;
                            }
                            break;
                        case "edit":
                            if (selectedIndex == 0 || selectedIndex >= this.TableValues.Rows - 1 || selectedIndex < 0)
                            {
                                button.Enabled = false;
                            }
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same table editing flow as the Met controller, but every variable is looked up by name
    /// alone, without a block type or number. Editor values are written with SetOnlineValue instead
    /// of assigned directly.
    /// </summary>
    public class TableActionControllerLintabP4 : TableActionControllerBase
    {
        private string scalingMinScaled;
        private string scalingMaxScaled;
        private string minPhysical;
        private string maxPhysical;
        private bool isDistanceAdjustment;
        private bool isScalingVisible;

        public TableActionControllerLintabP4(Func<string, string, string, Action<string>, string> messagebox, Action<string, bool> startAssistent, Func<FileDialogInfo, string> fileDialog, DtmMethodArgument arg, Pages pages, Page page, PageElementTable pageElement) : base(messagebox, startAssistent, arg, fileDialog, pages, page, pageElement)
        {
            // Unlike the Met controller there is no cast, so LinTableParameterNames is used from
            // the base function library type.
            var funcLib = DtmMethodsBase.GetFunctionsByNamespace(arg.Context.FunctionNameSpace);
            funcLib.LinTableParameterNames(arg, out string scalingMinScaled, out string scalingMaxScaled, out string minPhys, out string maxPhys, out string valuesX, out string valuesY);
            this.scalingMinScaled = scalingMinScaled;
            this.scalingMaxScaled = scalingMaxScaled;
            this.minPhysical = minPhys;
            this.maxPhysical = maxPhys;
            this.isDistanceAdjustment = DtmMethodsBase.IsDistanceAdjustment(arg);
            // Scaling counts as available when the variable named for the scaled minimum exists,
            // rather than being decided by a function library call.
            this.isScalingVisible = this.arg.Variables.Exists(scalingMinScaled);
        }


        public override bool ButtonClick(string id, int index)
        {
            var widgetReload = false;
            // The stored action id is read back by EditFinished to choose between appending a
            // point and overwriting one.
            arg.Variables.GetVariable("GenericTableSelectedAction").SetOnlineValue(id);
            switch (id)
            {
                case "add":
                    arg.Variables.GetVariable("GenericTableLtPercent").SetOnlineValue(0);
                    arg.Variables.GetVariable("GenericTableLtLinPercent").SetOnlineValue(0);
                    arg.Variables.GetVariable("GenericTableLtHeight").SetOnlineValue(0);
                    arg.Variables.GetVariable("GenericTableLtScaled").SetOnlineValue(0);

                    // The add and edit pages get different dictionary ids here, whereas the Met
                    // controller passes null for both.
                    this.PrepareAssistantPage("2089");
                    startAssistent("GenericTableEditor", false);
                    break;
                case "del":
                    // A "yes" delivered through the callback deletes the point; a synchronous
                    // "yes" deletes it and also asks the caller to reload the widget.
                    var answer = messagebox(arg.Dictionary.Text("4204"), arg.Dictionary.Text("devA_sId_2"), "yesNo", r =>
                    {
                        if (r == "yes")
                        {
                            DeleteLinPoint(index);
                        }
                    });

                    if (answer == "yes")
                    {
                        this.DeleteLinPoint(index);
                        widgetReload = true;
                    }
                    break;
                case "edit":
                    this.PrepareAssistantPage("devB_sId_200214_133301");
                    this.PrepareAssistantParameter(index);
                    startAssistent("GenericTableEditor", false);
                    break;
                case "reset":
                    var answerReset = messagebox(arg.Dictionary.Text("4204"), arg.Dictionary.Text("devA_sId_126") + "?", "yesNo", r =>
                    {
                        if (r == "yes")
                        {
                            DeleteLinTable();
                        }
                    });
                    if (answerReset == "yes")
                    {
                        DeleteLinTable();
                        widgetReload = true;
                    }
                    break;
                case "export":
                    if (this.fileDialog != null)
                    {
                        var exportPath = fileDialog(new FileSaveDialogInfo(arg.Dictionary.Text("5332"), "txt"));
                        this.ExportTable(exportPath);

                    }
                    break;
                case "import":
                    if (this.fileDialog != null)
                    {
                        var importPath = fileDialog(new FileOpenDialogInfo("", arg.Dictionary.Text("5331"), "txt"));
                        this.ImportTable(importPath);
                    }
                    // As in the Met controller, a reload is requested even when the dialog is
                    // missing or the import returns early.
                    widgetReload = true;
                    break;
            }
            return widgetReload;
        }

        /// <summary>
        /// Parses the same semicolon, tab or space separated "X Y" format as the Met controller's
        /// import and replaces the table when there are at least two points. It also marks the data
        /// set as valid-but-modified on an empty file and after the final point-count check,
        /// whether or not anything was written.
        /// </summary>
        void ImportTable(string path)
        {
            if (string.IsNullOrEmpty(path))
                return;

            string[] allLines = null;


            List<float> valuesX = new List<float>();
            List<float> valuesY = new List<float>();

            try
            {
                allLines = System.IO.File.ReadAllLines(path);
            }
            catch (Exception exp)
            {
                messagebox?.Invoke(arg.Dictionary.Text("6451"), exp.Message, "ok", null);
                return;
            }

            if (allLines == null || allLines.Length == 0)
            {
                messagebox?.Invoke(arg.Dictionary.Text("6451"), arg.Dictionary.Text("3337"), "ok", null);
                // On an empty file the data set state is still set to validModified, unlike the
                // Met controller's import.
                arg.Variables.ProvDataSetState = InstanceVariables.InstanceDataStatusTypes.validModified;
                arg.Variables.Persistent = 0;
                return;
            }

            var lintab = new LintabManagerPlicsLightPercentTable();

            foreach (var line in allLines)
            {
                var tmp = line.Replace(";", " ").Replace("\t", " ");
                string tmp2 = tmp.Replace("  ", " ");
                while (tmp2 != tmp)
                {
                    tmp = tmp2;
                    tmp2 = tmp.Replace("  ", " ");
                }
                tmp = tmp2.Trim();
                if (tmp == "" || tmp.StartsWith("*"))
                {
                    continue;
                }
                string[] line2 = tmp.Split(' ');
                if (line2.Length != 2)
                {
                    messagebox?.Invoke(arg.Dictionary.Text("6451"), arg.Dictionary.Text("3337"), "ok", null);
                    return;
                }


                valuesX.Add(DtmMethodsBase.FloatParse(line2[0]));
                valuesY.Add(DtmMethodsBase.FloatParse(line2[1]));
            }

            if (valuesX.Count > 1)
            {
                lintab.SetPercentTablePoints(valuesX.ToArray(), valuesY.ToArray());
                // This overload of WriteLintabArray takes no block number, matching the name-only
                // variable lookups in this class.
                lintab.WriteLintabArray(this.arg, true);
            }
            else
            {
                messagebox?.Invoke(arg.Dictionary.Text("6451"), arg.Dictionary.Text("3337"), "ok", null);
            }

            // This runs after both the write and the too-few-points message, but not after a read
            // error or a badly formed line, which return earlier.
            arg.Variables.ProvDataSetState = InstanceVariables.InstanceDataStatusTypes.validModified;
            arg.Variables.Persistent = 0;

        }

        void ExportTable(string path)
        {
            if (string.IsNullOrEmpty(path))
                return;

            StringBuilder builder = new StringBuilder();
            var lintab = new LintabManagerPlicsLightPercentTable();
            // Reads through the overload without a block number; the file layout is the same as
            // the Met controller's export, so either import can read it.
            lintab.ReadLintabArray(this.arg);

            for (int i = 0; i <= lintab.LastValidPoint; i++)
            {
                builder.AppendLine(lintab.GetXPercent(i).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture).PadRight(13, ' ') + " " + lintab.GetYPercent(i).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
            }
            try
            {
                System.IO.File.WriteAllText(path, builder.ToString());
            }
            catch (Exception exp)
            {
                messagebox?.Invoke(arg.Dictionary.Text("6451"), exp.Message, "ok", null);
            }
        }


        /// <summary>
        /// Loads row 'index' into the editor fields and, when a scaled range exists, also sets the
        /// derived height and scaled value. An index out of range leaves both percent values at 0.
        /// </summary>
        void PrepareAssistantParameter(int index)
        {
            var linTabX = (InstanceVariableArray)arg.Variables.GetVariable("LinTabX");
            var linTabY = (InstanceVariableArray)arg.Variables.GetVariable("LinTabY");
            double x = 0;
            double y = 0;
            if (index >= 0 && index < linTabX.Variables.Count)
            {
                x = linTabX.Variables.GetItemByID(string.Format("LinTabX{0}", index)).ValueDbl;
                y = linTabY.Variables.GetItemByID(string.Format("LinTabY{0}", index)).ValueDbl;
            }

            var physMin = arg.Variables.GetVariable(minPhysical).ValueDbl;
            var physMax = arg.Variables.GetVariable(maxPhysical).ValueDbl;
            // The sign factor keeps the height positive for both range directions; for example,
            // physMin 0, physMax 10, factor -1 and x 20 give height 2.
            double factor = this.isDistanceAdjustment ? 1 : -1;

            arg.Variables.GetVariable("GenericTableLtPercent").SetOnlineValue(x);
            arg.Variables.GetVariable("GenericTableLtLinPercent").SetOnlineValue(y);

            if (this.isScalingVisible)
            {
                var scaledMin = arg.Variables.GetVariable(scalingMinScaled).ValueDbl;
                var scaledMax = arg.Variables.GetVariable(scalingMaxScaled).ValueDbl;

                arg.Variables.GetVariable("GenericTableLtHeight").SetOnlineValue(factor * (physMin - physMax) * x / 100);
                arg.Variables.GetVariable("GenericTableLtScaled").SetOnlineValue(scaledMin + (scaledMax - scaledMin) * y / 100);
            }
        }

        /// <summary>
        /// Resets the arrays to (0, 0) at entry 0 and (100, 100) at every later entry, then marks
        /// the data set as modified and not persistent.
        /// </summary>
        void DeleteLinTable()
        {
            var linTabX = (InstanceVariableArray)arg.Variables.GetVariable("LinTabX");
            var linTabY = (InstanceVariableArray)arg.Variables.GetVariable("LinTabY");

            for (int i = 0; i < linTabX.Variables.Count; i++)
            {
                if (i == 0)
                {
                    linTabX.Variables["LinTabX" + i.ToString()].SetOfflineValue(0);
                    linTabY.Variables["LinTabY" + i.ToString()].SetOfflineValue(0);
                    linTabX.SetOfflineChanged();
                    linTabY.SetOfflineChanged();
                }
                else if (i >= 1)
                {
                    linTabX.Variables["LinTabX" + i.ToString()].SetOfflineValue(100);
                    linTabY.Variables["LinTabY" + i.ToString()].SetOfflineValue(100);
                    linTabX.SetOfflineChanged();
                    linTabY.SetOfflineChanged();
                }
            }

            arg.Variables.ProvDataSetState = InstanceVariables.InstanceDataStatusTypes.validModified;
            arg.Variables.Persistent = 0;

        }

        /// <summary>
        /// Shifts the entries after 'index' down by one. The final entry keeps its previous value,
        /// so the array length never changes.
        /// </summary>
        void DeleteLinPoint(int index)
        {
            var linTabX = (InstanceVariableArray)arg.Variables.GetVariable("LinTabX");
            var linTabY = (InstanceVariableArray)arg.Variables.GetVariable("LinTabY");

            for (int i = 0; i < linTabX.Variables.Count - 1; i++)
            {
                if (i >= index)
                {
                    linTabX.Variables["LinTabX" + i.ToString()].SetOfflineValue(linTabX.Variables["LinTabX" + (i + 1).ToString()].ValueDbl);
                    linTabY.Variables["LinTabY" + i.ToString()].SetOfflineValue(linTabY.Variables["LinTabY" + (i + 1).ToString()].ValueDbl);
                    linTabX.SetOfflineChanged();
                    linTabY.SetOfflineChanged();
                }
            }

            arg.Variables.ProvDataSetState = InstanceVariables.InstanceDataStatusTypes.validModified;
            arg.Variables.Persistent = 0;
        }

        /// <summary>
        /// Indices past the row count are treated as no selection (-1) before the base class and
        /// SetEnabled see them.
        /// </summary>
        public override void SelectionChanged(int index)
        {
            if (index > TableValues.Rows)
            {
                index = -1;
            }
            base.SelectionChanged(index);
            this.SetEnabled(index);
        }

        /// <summary>
        /// Both end rows and the no-selection case disable "del" and "edit", and "add" is disabled
        /// when there are more than 32 rows; the rules are the same as in the Met controller.
        /// </summary>
        public override void SetEnabled(int selectedIndex)
        {
            if (this.TableValues.Buttons != null)
            {
                foreach (var button in this.TableValues.Buttons)
                {
                    button.Enabled = true;
                    switch (button.Id)
                    {
                        case "add":
                            if (this.TableValues.Rows > 32)
                            {
                                button.Enabled = false;
                            }
                            break;
                        case "del":
                            if (selectedIndex == 0 || selectedIndex >= this.TableValues.Rows-1 || selectedIndex < 0)
                            {
                                button.Enabled = false;
                            }
                            break;
                        case "edit":
                            if (selectedIndex == 0 || selectedIndex >= this.TableValues.Rows - 1 || selectedIndex < 0)
                            {
                                button.Enabled = false;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Without a scaled range there is no edit-mode radio button, and the variable is set to
        /// false so that a value left over from earlier cannot switch EditFinished into
        /// height/scaled conversion.
        /// </summary>
        protected override void AddAdditionalEditPageControls(Page page)
        {
            if (this.isScalingVisible)
            {
                var element = new PageElement();
                element.Editable = true;
                element.ID = "GenericTableLinTableEditMode";
                element.Indent = 1;
                element.EditSize = 4;
                element.Type = PageElement.InputFieldType.RadioButton;
                page.PageElements.Add(element);
            }
            else
            {
                this.arg.Variables.GetVariable("GenericTableLinTableEditMode").ValueBool = false;

            }
        }

        /// <summary>
        /// Applies the editor result to the table: it reads the table, derives the percent values
        /// from height and scaled value when edit mode is on and the ranges point in the expected
        /// direction, then appends or overwrites and writes everything back.
        /// </summary>
        public override void EditFinished()
        {
            var linearisationType = this.arg.Variables.GetVariable("GenericTableSelectedAction").ValueStr;
            bool isLinTabEditMode = this.arg.Variables.GetVariable("GenericTableLinTableEditMode").ValueBool && this.isScalingVisible;
            var lintab = new LintabManagerPlicsLightPercentTable();
            lintab.ReadLintabArray(this.arg);

            // These defaults only matter when scaling is not visible, and then isLinTabEditMode is
            // already false, so no division uses them.
            float scalingMinScaled = 0f;
            float scalingMaxScaled = 1f;

            if (this.isScalingVisible)
            {
                scalingMinScaled = this.arg.Variables.GetVariable(this.scalingMinScaled).ValueFloat;
                scalingMaxScaled = this.arg.Variables.GetVariable(this.scalingMaxScaled).ValueFloat;
            }


            float physMin = this.arg.Variables.GetVariable(this.minPhysical).ValueFloat;
            float physMax = this.arg.Variables.GetVariable(this.maxPhysical).ValueFloat;

            float linTabXPercent = this.arg.Variables.GetVariable("GenericTableLtPercent").ValueFloat;
            float linTabYLinPercent = this.arg.Variables.GetVariable("GenericTableLtLinPercent").ValueFloat;

            if (this.isDistanceAdjustment)
            {
                if (isLinTabEditMode)
                {
                    // Distance adjustment expects a rising scaled range and a falling physical
                    // range; the clamp keeps the Y percent within -110 to 110.
                    if (((scalingMaxScaled - scalingMinScaled) > 0) && ((physMax - physMin) < 0))
                    {
                        var height = this.arg.Variables.GetVariable("GenericTableLtHeight").ValueFloat;
                        var scaled = this.arg.Variables.GetVariable("GenericTableLtScaled").ValueFloat;
                        linTabYLinPercent = (float)Math.Max(-110d, Math.Min(110, ((scaled - scalingMinScaled) / (scalingMaxScaled - scalingMinScaled)) * 100));
                        linTabXPercent = ((float)height / (physMin - physMax)) * 100;
                    }
                }
            }
            else
            {
                if (isLinTabEditMode)
                {
                    // In this branch the physical range must rise. For example, height 2 on
                    // physMin 0, physMax 10 gives an X of 20 %, and scaled 8 on 4..20 gives a Y of
                    // 25 %.
                    if (((scalingMaxScaled - scalingMinScaled) > 0) && ((physMax - physMin) > 0))
                    {
                        var height = this.arg.Variables.GetVariable("GenericTableLtHeight").ValueFloat;
                        var scaled = this.arg.Variables.GetVariable("GenericTableLtScaled").ValueFloat;
                        linTabYLinPercent = (float)Math.Max(-110d, Math.Min(110d, ((scaled - scalingMinScaled) / (scalingMaxScaled - scalingMinScaled)) * 100));
                        linTabXPercent = (float)(height / (physMax - physMin)) * 100;
                    }
                }
            }

            if (linearisationType == "add")
            {
                lintab.AddPercentTablePoint(linTabXPercent, linTabYLinPercent);

            }
            else if (linearisationType == "edit")
            {
                lintab.SetYPercent(this.SelectedIndex, linTabYLinPercent);
                lintab.SetXPercent(this.SelectedIndex, linTabXPercent);

            }

            // The table is written back even for an action that was neither "add" nor "edit"; in
            // that case it is unchanged apart from what ReadLintabArray and WriteLintabArray
            // themselves do.
            lintab.WriteLintabArray(this.arg, true);
        }
    }
}
