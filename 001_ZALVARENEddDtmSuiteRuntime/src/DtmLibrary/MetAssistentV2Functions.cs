using System.Collections.Generic;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Functions of the MET8xx setup assistant.
    /// </summary>
    public static class MetAssistentV2Functions
    {
        /// <summary>
        /// The AB blocks of the pump control relays (relay modes 14 to 17) fed by measuring point
        /// arg.BlockNo, in relay order (relay n is AB 7 + n, up to MaxRelaisCount).
        /// </summary>
        public static int[] PumpRelaisAbList(DtmMethodArgument arg)
        {
            MetV2Functions functions = new MetV2Functions();
            List<int> result = new List<int>();
            InstanceVariable maxRelais = arg.Variables.GetVariable("MaxRelaisCount");
            int count = maxRelais != null ? maxRelais.ValueInt : 0;
            for (int i = 1; i <= count; i++)
            {
                int blockNo = functions.BlockNoFromItemNo(i, "AB", "relais", arg.Context.DeviceTypeId);
                InstanceVariable source = arg.Variables.GetVariable("AbSourceBlock", "AB", blockNo);
                if (source != null && source.ValueInt == arg.BlockNo && functions.IsRelayPumpControl(arg, blockNo))
                    result.Add(blockNo);
            }
            return result.ToArray();
        }
    }
}
