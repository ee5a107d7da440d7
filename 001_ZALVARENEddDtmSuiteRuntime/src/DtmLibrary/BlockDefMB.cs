namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Definition of a message block (MB, group "MB"): a message of mode MbModeSel on the value of
    /// block MbSourceBlock.
    /// </summary>
    public class BlockDefMB
    {
        protected BlockParameterCollection blockParameter = new BlockParameterCollection();

        public BlockDefMB(int modeSel, int sourceBlock)
        {
            Add("MbType", "0");
            Add("MbModeSel", modeSel.ToString());
            Add("MbSourceBlock", sourceBlock.ToString());
            Add("MessageListMessageType", "0");
            Add("MessagetListContentType", "0");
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
