using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public class SelectionListItemCollection : List<SelctionListItem>
    {
        public void AddExt(SelctionListItem item)
        {
            Add(item);
        }

        /// <summary>
        /// Adds the item; where a visibility function is given, the item is visible only while it
        /// answers true for arg.
        /// </summary>
        public void AddExt(SelctionListItem item, BoolFunction visible, DtmMethodArgument arg)
        {
            if (visible != null)
                item.Visible = visible(arg);
            Add(item);
        }

        public SelctionListItem GetItemByName(string name)
        {
            return Find(item => item.Name == name);
        }
    }
}
