/*
 * Holds MET applications as a list and finds one by linear scan, returning the first whose AppNo
 * and AppId both match, or null when none does.
 */
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    /// <summary>
    /// MET-Applications
    /// </summary>
    public class ApplicationCollection : List<MetApplication>
        {
        public MetApplication GetItemByApp(int appNo, int appId)
            {
            for (int i = 0; i < this.Count; i++)
                {
                if ((this[i].AppNo == appNo) && (this[i].AppId == appId))
                    return this[i];
                }
            return null;
            }


        }
    }
