using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace ZALVAREN.EddDtmSuite.Runtime.Text
{
    /// <summary>
    /// Looks up the user interface texts by id. The texts of a language are read from
    /// xml/Texts_&lt;LanguageId&gt;.xml under DtmPath: &lt;Texts&gt;&lt;Text Id="..."&gt;text&lt;/Text&gt;...&lt;/Texts&gt;.
    /// An id with no text comes back as the id itself.
    /// </summary>
    public class TextProvider
    {
        private TextCollection texts = new TextCollection();

        public TextProvider(DtmContext context)
            : this(Path.Combine(context.DtmPath ?? "", "xml", "Texts_" + context.LanguageId + ".xml"))
        {
        }

        public TextProvider(string fileName)
        {
            if (!File.Exists(fileName))
                return;
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            foreach (XmlElement text in doc.DocumentElement.SelectNodes("Text"))
                texts[text.GetAttribute("Id")] = text.InnerText;
        }

        public TextCollection GetTextCollection
        {
            get { return texts; }
        }

        public string Text(string id)
        {
            return texts.GetText(id) ?? id;
        }

        /// <summary>
        /// The text of id with its placeholders {0}, {1} ... filled by args, e.g. the number of a
        /// current output.
        /// </summary>
        public string Text(string id, params object[] args)
        {
            string text = Text(id);
            for (int i = 0; i < args.Length; i++)
                text = text.Replace("{" + i + "}", Convert.ToString(args[i], CultureInfo.InvariantCulture));
            return text;
        }
    }
}
