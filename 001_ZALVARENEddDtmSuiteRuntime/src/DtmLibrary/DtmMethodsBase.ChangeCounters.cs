using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class DtmMethodsBase
    {
        /// <summary>
        /// Sets the change counters of the data set to 0. The counters are the variables named by
        /// the family's device function GetChangeCounterList (a comma-separated list); names the
        /// data set does not hold are skipped. Without a function call the list is empty.
        /// </summary>
        public static void ResetChangeCounters(DtmMethodArgument arg)
        {
            string list = "";
            if (arg.Context != null && arg.Context.FunctionCall != null)
            {
                list = arg.Context.FunctionCall.InvokeFunction("GetChangeCounterList", arg, "") as string;
            }
            if (string.IsNullOrEmpty(list))
            {
                return;
            }
            foreach (string name in list.Split(','))
            {
                InstanceVariable counter = arg.Variables.GetVariable(name.Trim());
                if (counter != null)
                {
                    counter.ValueStr = "0";
                }
            }
        }
    }
}
