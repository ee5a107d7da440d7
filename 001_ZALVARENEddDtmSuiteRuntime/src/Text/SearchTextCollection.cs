using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.Text
{
    /// <summary>
    /// The search texts of one page.
    /// </summary>
    public class SearchTextCollection : List<SearchText>
    {
        /// <summary>
        /// An equality check, not an ordering. It is true only when both lists hold the same text
        /// ids and visible functions in the same order. obj must not be null.
        /// </summary>
        public bool CompareTo(SearchTextCollection obj)
        {
            if (this.Count != obj.Count)
            {
                return false;
            }

            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].TextId != obj[i].TextId)
                {
                    return false;
                }

                if (this[i].VisibleFunction != obj[i].VisibleFunction)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
