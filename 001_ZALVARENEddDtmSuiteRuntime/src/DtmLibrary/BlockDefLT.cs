namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Definition of a linearisation table block (LT, group "LT"): the x and y values of the
    /// table points.
    /// </summary>
    public class BlockDefLT
    {
        protected BlockParameterCollection blockParameter = new BlockParameterCollection();

        public BlockDefLT()
        {
            // Both are array parameters: the element count comes from the description.
            Add("LinTabX", "0");
            Add("LinTabY", "0");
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
