/*
 * Builds the default parameter set of a trend block. The constructor fills the protected
 * collection through Add, and each entry is keyed by its name with device types "*" (all devices).
 * Only TrendSourceBlock takes the caller's value; every other default is "0". GetBlockParameter
 * hands back that same collection object, not a copy.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Definition of a trend block (TB, group "TB"): what is recorded, from which block
    /// (TrendSourceBlock), when and how often.
    /// </summary>
    public class BlockDefTB
    {
        protected BlockParameterCollection blockParameter = new BlockParameterCollection();

        public BlockDefTB(string sourceBlock)
        {
            Add("TrendActive", "0");
            Add("TrendSourceBlock", sourceBlock);
            Add("TrendSourceType", "0");
            Add("TrendValueSel", "0");
            Add("TrendValueUnit", "0");
            Add("TrendModeSel", "0");
            Add("TrendSamplerateSel", "0");
            Add("TrendTriggerDifference", "0");
            Add("TrendMaxMemory", "0");
            Add("TrendActionMw", "0");
            Add("TrendStopIfFull", "0");
            // The loop adds six entries, the Start and Stop forms of each condition name, for
            // example TrendStartConditionEnabled through TrendStopConditionThreshold.
            foreach (string condition in new string[] { "Start", "Stop" })
            {
                Add("Trend" + condition + "ConditionEnabled", "0");
                Add("Trend" + condition + "ConditionSel", "0");
                Add("Trend" + condition + "ConditionThreshold", "0");
            }
        }

        protected void Add(string name, string defaultValue)
        {
            blockParameter[name] = new BlockParameter(name, "*", defaultValue);
        }

        public BlockParameterCollection GetBlockParameter()
        {
            return blockParameter;
        }
    }
}
