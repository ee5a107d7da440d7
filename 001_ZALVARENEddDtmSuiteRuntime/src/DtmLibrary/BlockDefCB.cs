/*
 * Builds the default parameters of a configuration block: the constructor stores the given CbType,
 * and GetBlockParameter returns the collection that the constructor filled.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Definition of a configuration block (CB, group "CB").
    /// </summary>
    public class BlockDefCB
    {
        protected BlockParameterCollection blockParameter = new BlockParameterCollection();

        public BlockDefCB(string cbType)
        {
            // CbType is the only parameter this class adds, and cbType is stored as given, without
            // any check.
            Add("CbType", cbType);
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
