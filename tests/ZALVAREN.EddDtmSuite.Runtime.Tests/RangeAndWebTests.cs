/*
 * Tests checking parameter values against their ranges, validation run through a named function
 * namespace, and the web page search and menu model. The parameter description, pages and menu
 * tree are shared static fixtures deserialized from inline XML, while each test builds its own
 * texts and data set. Range checks and search both read labels and limits from the same
 * Description, so a change there affects several tests at once.
 */
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Text;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using ZALVAREN.EddDtmSuite.WebAPP;
using DT = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataTypes;
using St = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class RangeAndWebTests
    {
        /// <summary>
        /// XmlSerializer throws if the XML does not match the shape it expects for T, so a
        /// malformed fixture fails when the class is first used.
        /// </summary>
        static T Read<T>(string xml)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
        }

        /// <summary>
        /// Attributes use single quotes so the XML can be written inside C# strings; the arguments
        /// are pasted in unescaped and must not contain quotes or "&lt;".
        /// </summary>
        static string Par(string name, string dataType, string properties)
        {
            return "<Parameter Name='" + name + "' DtmDataType='" + dataType + "'><PropertyList>" + properties + "</PropertyList></Parameter>";
        }

        static string Const(string name, string type, string value)
        {
            return "<ElementPropertyConst Name='" + name + "' ReturnType='" + type + "' ConstValue='" + value + "' />";
        }

        /// <summary>
        /// Seven parameters. Height's RangeMax is a reference to the SensorMax variable instead of
        /// a constant, so its limit is read from the data set at check time. Level's LabelId is the
        /// text the search reports.
        /// </summary>
        static readonly Parameters Description = Read<Parameters>("<Parameters><Items>" +
            Par("Level", "Real", Const("UnitCode", "tInt", "45") + Const("RangeMin", "tString", "0") + Const("RangeMax", "tString", "10") + Const("LabelId", "tString", "TXT_LEVEL")) +
            Par("LevelCm", "Real", Const("UnitCode", "tInt", "48") + Const("RangeMin", "tString", "0") + Const("RangeMax", "tString", "10")) +
            Par("Count", "Int", Const("RangeMin", "tString", "1") + Const("RangeMax", "tString", "9.7")) +
            Par("SensorMax", "Real", Const("UnitCode", "tInt", "7")) +
            Par("Height", "Real", Const("UnitCode", "tInt", "45") + "<ElementPropertyReference Name='RangeMax' VariableReference='SensorMax' />") +
            Par("ProofTest", "Int", Const("LabelId", "tString", "TXT_PROOF")) +
            Par("PppRetry", "Int", Const("RangeMin", "tString", "0") + Const("RangeMax", "tString", "10")) +
            "</Items></Parameters>");

        /// <summary>
        /// The 'Unknown' element on Basic has no parameter in Description, and the "LEVEL" search
        /// finds just one hit, so that element is not listed. ProofTest and the Sil search text
        /// share the SilVisible visibility function.
        /// </summary>
        static readonly Pages Pages = Read<Pages>("<Pages><Items>" +
            "<Page Name='Basic'><PageElements><PageElement ID='Level' Type='TextBox' /><PageElement ID='Unknown' Type='TextBox' LabelId='TXT_LEVEL' /></PageElements></Page>" +
            "<Page Name='Sil'><PageElements><PageElement ID='ProofTest' Type='TextBox'><PropertyList>" +
            "<ElementPropertyMethod Name='Visible' ReturnType='tBool' Function='SilVisible' /></PropertyList></PageElement></PageElements>" +
            "<SearchTextList><SearchText TextId='TXT_SILCHECK' VisibleFunction='SilVisible' /></SearchTextList></Page>" +
            "</Items></Pages>");

        /// <summary>
        /// One top node, Setup, with children pointing at the Basic and Sil pages.
        /// </summary>
        static readonly Treenodes Menu = Read<Treenodes>("<Treenodes><Items><Treenode Name='Setup' LabelId='TXT_SETUP'><Items>" +
            "<Treenode Name='Basic' PageName='Basic' LabelId='TXT_BASIC' /><Treenode Name='Sil' PageName='Sil' LabelId='TXT_SAFETY' />" +
            "</Items></Treenode></Items></Treenodes>");

        /// <summary>
        /// The file is deleted right after construction, so every text used later comes from what
        /// the constructor read.
        /// </summary>
        static TextProvider Texts()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<Texts><Text Id='22'>Value out of range</Text><Text Id='dev_sId_31'>Range: {0}</Text>" +
                "<Text Id='TXT_LEVEL'>Level {0}</Text><Text Id='TXT_PROOF'>Proof test interval</Text><Text Id='TXT_SILCHECK'>Proof test checklist</Text>" +
                "<Text Id='TXT_SETUP'>Setup</Text><Text Id='TXT_BASIC'>Basic settings</Text><Text Id='TXT_SAFETY'>Safety</Text></Texts>");
            var texts = new TextProvider(file);
            File.Delete(file);
            return texts;
        }

        /// <summary>
        /// Each tuple becomes one variable with its value set as a string.
        /// </summary>
        static InstanceVariables Data(params (string name, DT type, string value)[] vars)
        {
            var data = new InstanceVariables(true);
            foreach (var v in vars)
                data.Variables.Add(new InstanceVariable(v.name, v.type) { ValueStr = v.value });
            return data;
        }

        [Theory]
        [InlineData("Level", "10", true, "")]
        [InlineData("Level", "-0,5", false, "Value out of range")]   // "," as the decimal separator
        [InlineData("Level", "abc", false, "8057")]
        [InlineData("Level", "10.5", false, "Value out of range")]
        [InlineData("LevelCm", "999", true, "")]     // 10 m shown in cm
        [InlineData("Count", "9", true, "")]         // 9.7 truncated for an integer
        [InlineData("Count", "10", false, "Value out of range")]
        [InlineData("Count", "1.5", false, "8057")]  // no text for the parse error: the id shows
        [InlineData("Height", "10.1", true, "")]     // 1 bar as water column: 10.197 m
        [InlineData("Height", "10.3", false, "Value out of range")]
        public void ValueIsCheckedAgainstTheRangeInTheUnitShown(string name, string value, bool ok, string message)
        {
            // The reference limit is 1 bar; the density, 1000 kg/m³, converts it into a height.
            var data = Data(("SensorMax", DT.Real, "1"), ("Density", DT.Real, "1000"), ("DensityUnitSel", DT.Int, "92"));
            // The checker gets Description so that Height's reference to SensorMax can be resolved
            // against the data set.
            var checker = new RangeChecker(new DtmContext(), Texts(), data, Description);
            Parameter parameter = Description.Items.GetItemByName(name);

            // A failing value leaves the text of id 22 in ErrorMessage, while a passing one leaves
            // it empty. The parse error id 8057 has no text in the file, so the id itself is
            // shown.
            Assert.Equal(ok, checker.CheckRanges(parameter, value));
            Assert.Equal(message, checker.ErrorMessage);
            // The range text fills "Range: {0}" (id dev_sId_31) with the limits in the shown unit:
            // 0...10 becomes 0...1000, which is why 999 passes.
            if (name == "LevelCm")
                Assert.Equal("Range: 0...1000", checker.GetRangeValueText(parameter, 0));
        }

        // Text that is not a number fails the check as one out of range does, and marks the variable invalid.
        [Theory]
        [InlineData("abc", false, St.invalidModified)]
        [InlineData("3", true, St.validModified)]
        public void PppRetryIsValidatedAgainstTheRangeOfItsParameter(string value, bool ok, St status)
        {
            // The variable starts valid at "2"; the validation rewrites its status.
            var data = Data(("PppRetry", DT.Int, "2"));
            // ValueToCheck holds the text under test, not the stored value.
            var arg = new DtmMethodArgument(data, new DtmContext(), Texts(), 0, Description) { ValueToCheck = value };

            // The function is looked up by namespace and name strings, so a renamed namespace or
            // function breaks only at run time.
            Assert.Equal(ok, DtmMethodsBase.GetFunctionsByNamespace("MetScanPrMethods").InvokeFunction("ValidationPppRetry", arg, null));
            // "3" lies in PppRetry's range 0..10 and gives validModified; "abc" gives
            // invalidModified.
            Assert.Equal(status, data.GetVariable("PppRetry").Status);
        }

        static WebPageSearchModel Search(bool silApproval, out NavMenuItem root)
        {
            // ApprovalSil is the only switch between the search cases, and it decides whether the
            // Sil items are visible.
            var context = new DtmContext { FunctionNameSpace = "RangeAndWebTests" };
            context.FunctionCall = DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace);
            context.TypeData.ApprovalSil = silApproval;
            TextProvider texts = Texts();

            // The frame's menu: one item a tree node, the page as its id.
            root = new NavMenuItem();
            // Recursion mirrors the tree: each node becomes a child whose id is its PageName and
            // whose label is its LabelId's text, and then its own items are added beneath it.
            void AddNodes(NavMenuItem parent, TreenodeCollection nodes)
            {
                foreach (Treenode node in nodes)
                    AddNodes(NavMenuItem.Add(parent, node.PageName, texts.Text(node.LabelId)), node.Items);
            }
            AddNodes(root, Menu.Items);

            // The search list is built from the menu, so the menu must be filled before
            // CreateSearchListItems runs.
            var model = new WebPageSearchModel(context, Pages, new InstanceVariables(true), texts, Description, false);
            model.CreateSearchListItems(root);
            return model;
        }

        /// <summary>
        /// "proof" finds both the ProofTest label and the Sil search text only with approval.
        /// "LEVEL" shows that matching ignores case. "safe" matches the Sil page's menu label even
        /// without approval.
        /// </summary>
        [Theory]
        [InlineData(true, "proof", "Safety: Proof test interval|Safety: Proof test checklist")]
        [InlineData(false, "proof", "")]
        [InlineData(false, "LEVEL", "Basic settings: Level 0")]
        [InlineData(false, "safe", "Safety: Safety")]
        public void SearchFindsParametersOfVisibleElementsOnly(bool silApproval, string text, string expected)
        {
            NavMenuItem root;
            var found = Search(silApproval, out root).GetFilteredList(text);

            // Each hit prints as its menu label, a colon and its own label, joined by "|"; no hits
            // give "".
            Assert.Equal(expected, string.Join("|", found.Select(i => i.NavigationItem.Label + ": " + i.Label)));
        }

        [Fact]
        public void MenuTreeGivesEveryPageWithItsRoute()
        {
            NavMenuItem root;
            var model = Search(false, out root);

            Assert.Equal("Setup", root.Children.Single().Label);
            // Child ids are the page names, in the menu's order.
            Assert.Equal(new[] { "Basic", "Sil" }, root.Children[0].Children.Select(c => c.Id));
            var pages = model.GetSearchItemsList().Where(i => i.ItemKind == ItemKind.Page);
            // A page's route lists the labels from the top node down to the page itself.
            Assert.Equal(new[] { "Setup > Basic settings", "Setup > Safety" },
                pages.Select(p => string.Join(" > ", p.RouteItems.Select(r => r.Label))));
        }
    }
}
