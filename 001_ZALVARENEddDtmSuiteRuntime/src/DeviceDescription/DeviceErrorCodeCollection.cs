/*
 * Device status entries as a list, adding a lookup by status number.
 */
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    public class DeviceErrorCodeCollection : List<DeviceErrorCode>
    {
        /// <summary>
        /// First entry with this status number, or null.
        /// </summary>
        public DeviceErrorCode GetItemByErrorCode(int errorCode)
        {
            // Linear scan in list order, so the list need not be sorted and the earliest duplicate
            // wins.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].ErrorCode == errorCode)
                {
                    return this[i];
                }
            }
            return null;
        }
    }
}
