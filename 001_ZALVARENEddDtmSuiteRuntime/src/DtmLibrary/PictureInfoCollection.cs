using System.Collections.Generic;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public class PictureInfoCollection : List<PictureInfo>
    {
        /// <summary>
        /// First entry with this ID (ordinal comparison), or null.
        /// </summary>
        public PictureInfo GetItemByID(string id)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].ID == id)
                {
                    return this[i];
                }
            }
            return null;
        }
    }
}
