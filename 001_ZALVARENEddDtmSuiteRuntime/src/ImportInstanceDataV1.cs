using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using ZALVAREN.EddDtmSuite.Runtime.Text;

namespace ZALVAREN.EddDtmSuite.Runtime
{
    /// <summary>
    /// Import of instance variables in format version 1
    /// </summary>
    public class ImportInstanceDataV1
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ImportInstanceDataV1()
        {
        }
    }
}
