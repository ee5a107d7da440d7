/*
 * A list of BlockParameter items that can also be read and written by parameter name, matching
 * names without regard to case. The name getter hands off to GetItemByName, while the name setter
 * runs its own scan.
 */
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public class BlockParameterCollection : List<BlockParameter>
    {
        public BlockParameter this[string name]
        {
            get
            {
                return GetItemByName(name);
            }
            // Setting by name replaces the first match, compared ignoring case as the getter does,
            // or appends when there is none.
            set
            {
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Name == name || (this[i].Name != null && name != null && this[i].Name.ToUpper() == name.ToUpper()))
                    {
                        this[i] = value;
                        return;
                    }
                }
                Add(value);
            }
        }

        /// <summary>
        /// Scans in list order and returns the first item whose upper-cased name equals the
        /// upper-cased argument, so a later item with the same name is never reached by name.
        /// Returns null when nothing matches.
        /// </summary>
        public BlockParameter GetItemByName(string name)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Name.ToUpper() == name.ToUpper())
                {
                    return this[i];
                }
            }
            return null;
        }
    }
}
