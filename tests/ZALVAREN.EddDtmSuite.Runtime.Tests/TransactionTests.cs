/*
 * Builds one HART transaction and two VVO transactions over five ASCII instance variables,
 * serializes the list with XmlSerializer and reads it back. It then checks that each copy still
 * compares equal to its source and renders the expected EDD request and response text. Each item
 * must keep its derived type through the round trip, since the checks cast the items found by name
 * or position. The last steps change the copies in place, so they come after every comparison
 * against the originals.
 */
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using VT = ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.VvoTransaction.VVODataTypes;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class TransactionTests
    {
        /// <summary>
        /// Builds one content entry pairing a parameter name with its data type, used to fill the
        /// Content arrays below.
        /// </summary>
        static TransactionContent C(string name, VT type)
        {
            return new TransactionContent { ParameterName = name, DataType = type };
        }

        [Fact]
        public void HartAndVvoTransactionsRoundTripOverTheDataSetVariables()
        {
            var set = new InstanceVariables(true);
            foreach (var id in new[] { "Tag", "Level", "Unit", "Point", "Lin" })
                set.Variables.Add(new InstanceVariable(id, InstanceVariables.InstanceDataTypes.Ascii));
            var hart = new HartTransaction { Name = "WriteTag", CommandNumber = 18, IsCommand = true, UsedByDtm = true,
                Content = new[] { C("Tag", VT.ASCII) } };
            var vvo = new VvoTransaction { Name = "ReadLevel", Number = 786, Escape = 1, FFrecordName = "LevelRec",
                IndexList = new VvoIndex[] { new VvoIndexConst { IndexValue = 5 }, new VvoIndexRef { VariableReference = "Point" } },
                Content = new[] { C("Level", VT.FLOAT), C("Unit", VT.UWORD) } };
            var arr = new VvoArrayTransaction { Name = "ReadLin", Number = 40, ArrayLen = 32,
                IndexList = new VvoIndex[] { new VvoIndexEnum { Offset = 1 } }, Content = new[] { C("Lin", VT.FLOAT) } };
            var list = new Transactions();
            list.Items.AddRange(new Transaction[] { hart, vvo, arr });

            // Written and read back the way DataResourceProvider reads xml/Transaction_<id>.xml.
            var ser = new XmlSerializer(typeof(Transactions));
            var sw = new StringWriter();
            ser.Serialize(sw, list);
            var back = (Transactions)ser.Deserialize(new StringReader(sw.ToString()));

            // The lowercase name still finds WriteTag, so lookup by name is expected to ignore
            // case.
            var h = Assert.IsType<HartTransaction>(back.Items.GetItemByName("writetag"));
            Assert.True(h.CompareTo(hart));
            Assert.Equal(("varTag", "varTag"), (h.EddGetRequest(), h.EddGetResponse()));
            var v = Assert.IsType<VvoTransaction>(back.Items.GetItemByName("ReadLevel"));
            Assert.True(v.CompareTo(vvo));
            // 786 shows up as 18 and 3 (3 × 256 + 18). The constant index 5 is sent as its value,
            // and the reference index is sent as the named variable.
            Assert.Equal(("0xfe,18, 3, 5, varPoint(INFO)", "varLevel, varUnit"), (v.EddGetRequest(), v.EddGetResponse()));
            // DataLength 6 matches 4 bytes for the FLOAT plus 2 for the UWORD.
            Assert.Equal((6, 5, "P<786>.I<5>.I<Point>"), (v.DataLength, v.IndexCount, v.GetDescriptionString()));
            var a = Assert.IsType<VvoArrayTransaction>(back.Items[2]);
            Assert.True(a.CompareTo(arr));
            // Element index 2 plus the enum index Offset of 1 gives the 3 in the request, and the
            // response addresses element 2 of the array variable.
            Assert.Equal(("40, 3", "varLin[2]"), (a.EddGetRequest(2), a.EddGetResponse(2)));

            // Every variable that a request or response names is one of the data set.
            var named = Regex.Matches(string.Join(", ", v.EddGetRequest(), v.EddGetResponse(), h.EddGetResponse(), a.EddGetResponse()), @"var(\w+)");
            // Point, Level, Unit, Tag and Lin each appear once, which gives five matches.
            Assert.Equal(5, named.Count);
            foreach (Match m in named)
                Assert.NotNull(set.GetVariable(m.Groups[1].Value));

            // A transaction that only reads sends no data; a changed content breaks equality.
            h.IsCommand = false;
            // Only IsCommand changed, so the response still names Tag.
            Assert.Equal(("", "varTag"), (h.EddGetRequest(), h.EddGetResponse()));
            v.Content[1].DataType = VT.WORD;
            // Changing the type of the second content entry breaks equality, so the comparison
            // covers content data types.
            Assert.False(v.CompareTo(vvo));
        }
    }
}
