using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// Property list of a description element (parameter, page, node, wizard). The XML serialiser
    /// fills it; the entries are the ElementProperty subclasses named by the XmlArrayItem attributes
    /// of the owning member.
    /// </summary>
    public class ElementProperties : List<ElementProperty>
    {
        /// <summary>
        /// Non-case sensitive lookup as in NamedItemList; the first match wins. Returns null for a
        /// null name or when nothing matches.
        /// </summary>
        public ElementProperty GetItemByName(string name)
        {
            if (name == null)
                return null;

            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Name.ToUpper() == name.ToUpper())
                    return this[i];
            }
            return null;
        }
    }
}
