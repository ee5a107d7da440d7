using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// collection-type of class PageElement
    /// </summary>
    public class PageElementCollection : List<PageElement>
    {
        /// <summary>
        /// get an item with a given id
        /// </summary>
        /// <param name="id">identification of the requested item</param>
        /// <returns>Element of the collection with id == requested id</returns>
        public PageElement this[string id]
        {
            get
            {
                return GetItemByName(id);
            }
            // Replaces the first element whose ID or SubID equals id. When none matches, value is
            // appended, so assigning to an unknown id grows the list.
            set
            {
                for (int i = 0; i < Count; ++i)
                {
                    if ((this[i].ID == id) || (this[i].SubID == id))
                    {
                        this[i] = value;
                        return;
                    }
                }
                Add(value);
            }
        }
        /// <summary>
        /// search an item with a given id
        /// </summary>
        /// <param name="id">identification of the requested item</param>
        /// <returns>Element of the collection with id == requested id; null if not found</returns>
        public PageElement GetItemByName(string id)
        {
            // The first element matching on ID or SubID wins, so with duplicates the list order
            // decides. Returns null when nothing matches.
            for (int i = 0; i < Count; ++i)
            {
                if ((this[i].ID == id) || (this[i].SubID == id))
                {
                    return this[i];
                }
            }
            return null;
        }

        /// <summary>
        /// search all items with a given id
        /// </summary>
        /// <param name="id">identification of the requested item</param>
        /// <returns>Elements of the collection with id == requested id; empty if not found</returns>
        public PageElementCollection GetItemsByName(string id)
        {
            PageElementCollection pec = new PageElementCollection();

            // Matches on ID only, not SubID, unlike GetItemByName. With no match the result is an
            // empty collection, never null.
            for (int i = 0; i < Count; ++i)
            {
                if (this[i].ID == id)
                {
                    pec.Add(this[i]);
                }
            }

            return pec;
        }

        public int NumberOfItemsWithSameId(string id)
        {
            int occurences = 0;
            for (int i = 0; i < Count; i++)
            {
                if (this[i].ID == id)
                {
                    occurences++;
                }
            }
            return occurences;
        }
    }
}
