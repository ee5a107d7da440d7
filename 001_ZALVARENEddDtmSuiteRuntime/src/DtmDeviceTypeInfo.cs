/*
 * Groups Vvo info, parameter definitions and transaction definitions for one device type as plain
 * settable properties.
 */
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;

namespace ZALVAREN.EddDtmSuite.Runtime
{
    public class DtmDeviceTypeInfo
    {
        public VvoDeviceTypeInfo Vvo { get; set; }
        public Parameters ParameterDef { get; set; }
        public Transactions TransactionDef { get; set; }
    }
}
