using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// The texts of a device error code for one context.
    /// </summary>
    public class ErrorTextKontextCollection : List<ErrorTextContext>
    {
    }
}
