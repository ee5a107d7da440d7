using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.Text
{
    /// <summary>
    /// Texts of one language by text id.
    /// </summary>
    public class TextCollection : Dictionary<string, string>
    {
        /// <summary>
        /// The text of id, or null where the collection has none.
        /// </summary>
        public string GetText(string id)
        {
            string text;
            if (id != null && TryGetValue(id, out text))
                return text;
            return null;
        }
    }
}
