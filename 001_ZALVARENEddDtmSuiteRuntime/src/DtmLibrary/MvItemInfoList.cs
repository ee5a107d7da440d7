using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// The measured values a family lists for display (MeasValueList).
    /// </summary>
    public class MvItemInfoList
    {
        public List<MvItemInfo> Items { get; } = new List<MvItemInfo>();
    }
}
