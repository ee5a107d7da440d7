/*
 * Drives a TableActionControllerLintabP4 the way a frame would, over a data set that LinTableArg
 * builds, and checks the LinTabX and LinTabY arrays afterwards. The controller gets three
 * callbacks: a message box that always answers "yes", an assistant start that records the page it
 * is asked to open, and a file dialog that returns a temporary path. Null is passed for any
 * callback a test does not use. Each test writes the editor variables first, commits them with
 * EditFinished or ButtonClick, and then reads the table back through Column.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.TableActions;
using ZALVAREN.EddDtmSuite.Runtime.Text;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using DT = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataTypes;
using Status = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    /// <summary>
    /// The lin-table editor as the frame drives it: a TableActionControllerLintabP4 on the page of
    /// the device table LinTabX/LinTabY, with the frame's message box, assistant start and file dialog.
    /// </summary>
    public class LinTableEditorTests
    {
        // A pressure sensor's (51066) data set with a 33-slot lin table holding the points (x, y, x, y, ...).
        static DtmMethodArgument LinTableArg(params double[] points)
        {
            var set = new InstanceVariables(true);
            set.Variables.Add(new InstanceVariable("SubDeviceType", DT.Ascii) { ValueStr = "51066" });
            set.Variables.Add(new InstanceVariable("GenericTableSelectedAction", DT.Ascii));
            // All the editor variables are Real and start at 0, except AdjustMaxPhysical, which
            // starts at 10.
            foreach (string name in "AdjustMinPhysical AdjustMaxPhysical GenericTableLtPercent GenericTableLtLinPercent GenericTableLtHeight GenericTableLtScaled GenericTableLinTableEditMode".Split(' '))
                set.Variables.Add(new InstanceVariable(name, DT.Real) { ValueStr = name == "AdjustMaxPhysical" ? "10" : "0" });
            foreach (string name in new[] { "LinTabX", "LinTabY" })
            {
                // Each of the 33 slots takes x or y from its pair, and slots past the given pairs
                // are filled with 100. For example, LinTableArg(0, 0, 100, 100) gives slot 0 the
                // values 0/0 and slots 1 to 32 the value 100. The values must come in pairs: an
                // odd count makes the last y read past the end of points.
                var array = new InstanceVariableArray(name, DT.Real, 33);
                for (int i = 0; i < 33; i++)
                    array.Variables[i].ValueDbl = 2 * i < points.Length ? points[2 * i + (name == "LinTabX" ? 0 : 1)] : 100;
                set.Variables.Add(array);
            }
            var context = new DtmContext { DeviceTypeId = "51066", Plattform = "P2" };
            // The text provider gets its own context, whose DtmPath names a directory that does
            // not exist.
            return new DtmMethodArgument(set, context, new TextProvider(new DtmContext { DtmPath = "/nonexistent" }));
        }

        /// <summary>
        /// Reads the first count values of the named array. The cast expects an
        /// InstanceVariableArray, which is what LinTableArg creates for LinTabX and LinTabY.
        /// </summary>
        static double[] Column(DtmMethodArgument arg, string name, int count) =>
            ((InstanceVariableArray)arg.Variables.GetVariable(name)).Variables.Take(count).Select(v => v.ValueDbl).ToArray();

        [Fact]
        public void EditorAddsAPointInOrderAndFlagsOneThatBreaksTheRisingOrder()
        {
            var arg = LinTableArg(0, 0, 100, 100);
            string started = null;
            var controller = new TableActionControllerLintabP4((caption, text, buttons, answered) => "yes", (page, flag) => started = page, null,
                arg, new Pages(), new Page(), new PageElementTable());

            // With row -1, "add" returns false and only opens the GenericTableEditor page through
            // the assistant callback. The point itself enters the table at EditFinished.
            Assert.False(controller.ButtonClick("add", -1));
            Assert.Equal("GenericTableEditor", started);
            arg.Variables.GetVariable("GenericTableLtPercent").ValueDbl = 50;
            arg.Variables.GetVariable("GenericTableLtLinPercent").ValueDbl = 30;
            controller.EditFinished();
            // 50/30 lies between 0/0 and 100/100, so it is expected in slot 1, and 100/100 moves
            // down to slot 2.
            Assert.Equal(new double[] { 0, 50, 100 }, Column(arg, "LinTabX", 3));
            Assert.Equal(new double[] { 0, 30, 100 }, Column(arg, "LinTabY", 3));

            // The frame shows the three rows, the user selects the middle one and moves it to 0 %.
            controller.TableValues = new TableValues(5, 3);
            controller.SelectionChanged(1);
            // "edit" on the selected row loads that row's x value, 50, into GenericTableLtPercent.
            controller.ButtonClick("edit", 1);
            Assert.Equal(50, arg.Variables.GetVariable("GenericTableLtPercent").ValueDbl);
            arg.Variables.GetVariable("GenericTableLtPercent").ValueDbl = 0;
            controller.EditFinished();
            var x = ((InstanceVariableArray)arg.Variables.GetVariable("LinTabX")).Variables;
            // At x = 0, slot 1 equals slot 0 and the rising order breaks. The value is still
            // stored, but it is marked invalidModified, while slot 0 stays validModified.
            Assert.Equal((0.0, Status.invalidModified), (x[1].ValueDbl, x[1].Status));
            Assert.Equal(Status.validModified, x[0].Status);
        }

        [Fact]
        public void ExportedTableImportsBackAfterAReset()
        {
            // The Guid keeps the file name unique, so test runs do not share a file.
            string path = Path.Combine(Path.GetTempPath(), "lintab-" + Guid.NewGuid() + ".txt");
            var arg = LinTableArg(0, 0, 40, 10, 70, 50, 100, 100);
            var dialogs = new List<FileDialogInfo>();
            var messages = new List<string>();
            var controller = new TableActionControllerLintabP4((caption, text, buttons, answered) => { messages.Add(text); return "yes"; }, null,
                info => { dialogs.Add(info); return path; }, arg, new Pages(), new Page(), new PageElementTable());
            try
            {
                controller.ButtonClick("export", -1);
                Assert.IsType<FileSaveDialogInfo>(dialogs[0]);
                Assert.Equal(new[] { "txt" }, dialogs[0].FileExtensions);
                Assert.Equal("40.00         10.00", File.ReadAllLines(path)[1]);

                // After reset, the first three slots read 0, 100, 100: the table falls back to the
                // two end points and the fill.
                Assert.True(controller.ButtonClick("reset", -1));
                Assert.Equal(new double[] { 0, 100, 100 }, Column(arg, "LinTabX", 3));

                Assert.True(controller.ButtonClick("import", -1));
                // The import restores the four exported points, and slot 4 keeps the fill value
                // 100.
                Assert.Equal(new double[] { 0, 40, 70, 100, 100 }, Column(arg, "LinTabX", 5));
                Assert.Equal(new double[] { 0, 10, 50, 100, 100 }, Column(arg, "LinTabY", 5));

                // A line without two values rejects the whole file and leaves the table as it was.
                File.WriteAllText(path, "* level  volume\n0 0\n50\n100 100\n");
                controller.ButtonClick("import", -1);
                // The message box is expected to receive the text 3337. The first four x values
                // stay as the earlier import left them.
                Assert.Equal("3337", messages.Last());
                Assert.Equal(new double[] { 0, 40, 70, 100 }, Column(arg, "LinTabX", 4));
            }
            finally
            {
                // The delete runs in finally, so the temporary file is removed even when an
                // assertion fails.
                File.Delete(path);
            }
        }
    }
}
