/*
 * Checks that TextProvider reads Texts_<LanguageId>.xml from an "xml" folder under the context's
 * DtmPath and falls back to the id itself when a text is missing. It also checks that selection
 * list items added with AddExt keep their labels and are filtered by the visibility predicate
 * given at add time.
 */
using System.IO;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Text;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class TextAndSelectionListTests
    {
        private static TextProvider Dictionary()
        {
            // A new temporary directory is created for each call and is not removed.
            string dir = Directory.CreateTempSubdirectory().FullName;
            Directory.CreateDirectory(Path.Combine(dir, "xml"));
            File.WriteAllText(Path.Combine(dir, "xml", "Texts_1031.xml"), "<Texts><Text Id=\"100\">Meter</Text><Text Id=\"101\">Fuss</Text><Text Id=\"102\">Output {0}</Text></Texts>");
            return new TextProvider(new DtmContext { DtmPath = dir, LanguageId = "1031" });
        }

        [Fact]
        public void TextOfTheContextLanguageOrTheIdItself()
        {
            TextProvider texts = Dictionary();

            Assert.Equal("Meter", texts.Text("100"));
            Assert.Equal("999", texts.Text("999"));
            // Extra arguments fill the {0} placeholder.
            Assert.Equal("Output 2", texts.Text("102", "2"));
            // The collection itself returns null for a missing id; only Text falls back to the id.
            Assert.Null(texts.GetTextCollection.GetText("999"));
            // Without a readable file, lookups still return the id.
            Assert.Equal("7", new TextProvider(new DtmContext { DtmPath = "/nonexistent" }).Text("7"));
        }

        [Fact]
        public void SelectionListBuiltThroughAddExtAndLookedUpByName()
        {
            TextProvider texts = Dictionary();
            DtmMethodArgument arg = new DtmMethodArgument(null, new DtmContext(), texts);
            SelectionList list = new SelectionList();
            // The predicate runs with arg, so item 45 is visible; 44's predicate returns false; 49
            // has no predicate.
            list.Items.AddExt(new SelctionListItem("45", "100", texts), a => a.Dictionary == texts, arg);
            list.Items.AddExt(new SelctionListItem(44, texts.Text("101")), a => false, arg);
            list.Items.AddExt(new SelctionListItem("49", "mm"));

            Assert.Equal("Meter", list.GetLabelById(45, texts));
            // A label stored as plain text needs no dictionary.
            Assert.Equal("Fuss", list.GetLabelById(44, null));
            // The numeric constructor's value also serves as the name "44".
            Assert.Equal(44, list.Items.GetItemByName("44").NumValue);
            Assert.Null(list.Items.GetItemByName("48"));
            // Item 44 is dropped, and 49, added without a predicate, counts as visible.
            Assert.Equal(new[] { "45", "49" }, System.Array.ConvertAll(list.FilterVisibleItems(false).GetItemArray, i => i.Name));
        }
    }
}
