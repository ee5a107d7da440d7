namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class DtmMethodsBase
    {
        /// <summary>
        /// The user of the DTM is the maker's service (service level 1 or 2, not the customer);
        /// functions for the service only are shown to them.
        /// </summary>
        [DtmFunction("Benutzer ist ZALVAREN-Service")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool IsZalvarenService(DtmMethodArgument arg)
        {
            return arg.Context.DtmUser != DtmContext.DtmUsers.Kunde;
        }
    }
}
