/*
 * Checks the InstanceVariables data set on its own: XML save and load, merging two sets, and the
 * overall status. Var and AddBlock build top-level variables and variables inside a numbered block
 * of a named group. Each test then checks the values read back through GetVariable with name,
 * group, block and element, so both top-level and block variables are covered.
 */
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using DT = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataTypes;
using St = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class DataSetTests
    {
        static InstanceVariable Var(InstanceVariableCollection list, string id, DT type, string value)
        {
            var v = new InstanceVariable(id, type) { ValueStr = value };
            list.Add(v);
            return v;
        }

        /// <summary>
        /// Groups are indexed by their type name; the new block is added to that group's block
        /// list.
        /// </summary>
        static Block AddBlock(InstanceVariables set, string type, int no)
        {
            var blk = new Block(no) { BlockType = type };
            set.Groups[type].Blocks.Add(blk);
            return blk;
        }

        [Fact]
        public void DataSetSurvivesXmlSaveAndLoad()
        {
            var set = new InstanceVariables(true) { DataSetState = 3, UploadState = 2 };
            // SetOfflineValue marks the variable validModified with Modified 1, and both survive
            // the round trip.
            Var(set.Variables, "Range", DT.Int, "").SetOfflineValue(-42);
            // Infinity and text holding a tab and the XML characters < & > must come back
            // unchanged.
            Var(set.Variables, "Damping", DT.Real, "").SetOnlineValue(double.NegativeInfinity);
            Var(set.Variables, "Tag", DT.Ascii, "a\tb <&>");
            // The array is sized after its ValueStr is set; only element 2 is given a value of its
            // own.
            var arr = new InstanceVariableArray("Lin", DT.Real) { ValueStr = "0" };
            arr.InitVariableArray(3);
            arr.Variables[2].ValueDbl = 2.5;
            set.Variables.Add(arr);
            Var(AddBlock(set, "FB", 1).Variables, "Enable", DT.Bool, "").ValueBool = true;

            var back = InstanceVariables.DeSerialize(set.Serialize());

            Assert.Equal(new[] { 3, 2 }, new[] { back.DataSetState, back.UploadState });
            // The loaded set has 10 groups, although only FB was given a block.
            Assert.Equal(10, back.Groups.Count);
            var range = back.GetVariable("Range");
            Assert.Equal((-42, DT.Int, St.validModified, 1), (range.ValueInt, range.DataType, range.Status, range.Modified));
            Assert.Equal(double.NegativeInfinity, back.GetVariable("Damping").ValueDbl);
            Assert.Equal("a\tb <&>", back.GetVariable("Tag").ValueStr);
            // Top-level variables are reached with group "none" and block 0; the last argument
            // picks array element 2.
            Assert.Equal(2.5, back.GetVariable("Lin", "none", 0, 2).ValueDbl);
            Assert.True(back.GetVariable("Enable", "FB", 1).ValueBool);
            Assert.Null(back.GetVariable("Enable", "FB", 2));
            // Malformed XML yields null instead of an exception.
            Assert.Null(InstanceVariables.DeSerialize("<no data set"));
        }

        [Fact]
        public void MergeTakesSourceAndCanKeepOfflineEdits()
        {
            var dest = new InstanceVariables(true);
            Var(dest.Variables, "A", DT.Int, "1").SetOfflineChanged();
            Var(dest.Variables, "B", DT.Int, "2");
            var src = new InstanceVariables(true) { DataSetState = 3 };
            Var(src.Variables, "A", DT.Int, "10");
            Var(src.Variables, "C", DT.Int, "3");
            Var(AddBlock(src, "EB", 2).Variables, "X", DT.Int, "7");

            var kept = new InstanceVariables(true);
            kept.Merge(dest);
            // With these flags, A keeps 1 because it was marked offline-changed, B stays, C and
            // the block variable X are added, and DataSetState stays 1 instead of the source's 3.
            kept.Merge(src, true, false, false, true);
            Assert.Equal(new[] { 1, 2, 3, 7, 1 }, new[] { kept.GetVariable("A").ValueInt, kept.GetVariable("B").ValueInt,
                kept.GetVariable("C").ValueInt, kept.GetVariable("X", "EB", 2).ValueInt, kept.DataSetState });

            // A plain merge takes the source's values and state: A becomes 10, B (present only in
            // dest) is removed, and DataSetState becomes 3.
            dest.Merge(src);
            Assert.Equal(new[] { 10, 3, 7, 3 }, new[] { dest.GetVariable("A").ValueInt, dest.GetVariable("C").ValueInt,
                dest.GetVariable("X", "EB", 2).ValueInt, dest.DataSetState });
            Assert.False(dest.Exists("B"));
        }

        /// <summary>
        /// The rank runs invalidModified over validModified over allDataLoaded over defaultData; an
        /// empty set yields defaultData.
        /// </summary>
        [Theory]
        [InlineData(new St[0], St.defaultData)]
        [InlineData(new[] { St.allDataLoaded, St.defaultData }, St.allDataLoaded)]
        [InlineData(new[] { St.validModified, St.allDataLoaded }, St.validModified)]
        [InlineData(new[] { St.invalidModified, St.validModified }, St.invalidModified)]
        public void DatasetStatusIsTheHighestRankedOne(St[] statuses, St expected)
        {
            var set = new InstanceVariables(true);
            var blk = AddBlock(set, "AB", 1);
            // The first variable goes to the top level and the rest into block AB, so the status
            // must count both places.
            for (int i = 0; i < statuses.Length; i++)
                Var(i == 0 ? set.Variables : blk.Variables, "V" + i, DT.Int, "0").Status = statuses[i];

            Assert.Equal(expected, set.BuildDatasetStatus());
            // After the reset, every variable counts as defaultData again.
            set.ResetStateOfAllParameters();
            Assert.Equal(St.defaultData, set.BuildDatasetStatus());
        }
    }
}
