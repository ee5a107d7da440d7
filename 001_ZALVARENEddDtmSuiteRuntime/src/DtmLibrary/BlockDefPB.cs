namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Definition of a processing block (PB, group "PB") and the block it takes its value from
    /// (PbSourceBlock).
    /// </summary>
    public class BlockDefPB
    {
        protected BlockParameterCollection blockParameter = new BlockParameterCollection();

        public BlockDefPB(string sourceBlock)
        {
            Add("PbSourceBlock", sourceBlock);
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
