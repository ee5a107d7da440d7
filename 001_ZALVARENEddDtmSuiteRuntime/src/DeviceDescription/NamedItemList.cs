using System;
using System.Collections.Generic;


namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    /// <summary>
    /// Collections of INameditems
    /// </summary>
    public class NamedItemList<T> : List<T> where T : INamedItem
        {
        /// <summary>
        /// Get item by name. Performs a non-case sensitive comparison
        /// </summary>
        /// <param name="name">The method name</param>
        /// <returns></returns>
        public T GetItemByName(string name)
            {
            // A null name returns default(T), which is null for reference types, instead of
            // throwing.
            if (name == null)
                return default(T);

            for (int i = 0; i < this.Count; i++)
                {
                var item = this[i];
                // Compares with culture-dependent ToUpper. An item with a null Name throws, and
                // the first match wins, so entries that differ only in case hide later ones.
                if (item.Name.ToUpper() == name.ToUpper())
                    return this[i];
                }
            return default(T);
            }

        }
    }
