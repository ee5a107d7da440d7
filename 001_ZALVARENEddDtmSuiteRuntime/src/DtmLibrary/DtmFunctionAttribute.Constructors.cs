namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class DtmFunctionAttribute
    {
        public DtmFunctionAttribute() : this("")
        {
        }

        /// <summary>
        /// The second text is empty at every use and is not kept.
        /// </summary>
        public DtmFunctionAttribute(string descr, string unused) : this(descr)
        {
        }
    }
}
