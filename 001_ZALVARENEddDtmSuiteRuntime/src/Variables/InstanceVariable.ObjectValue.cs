using System;
using System.Globalization;

namespace ZALVAREN.EddDtmSuite.Runtime.Variables
{
    /// <summary>
    /// Setting a value whose type the caller leaves open (MetV2Functions.6.cs passes boxed int,
    /// double, string values).
    /// </summary>
    public partial class InstanceVariable
    {
        public void SetOfflineValue(object value)
        {
            switch (value)
            {
                case int i: SetOfflineValue(i); break;
                case double d: SetOfflineValue(d); break;
                case bool b: SetOfflineValue(b); break;
                default: SetOfflineValue(Convert.ToString(value, CultureInfo.InvariantCulture)); break;
            }
        }

        public void SetOnlineValue(object value)
        {
            switch (value)
            {
                case int i: SetOnlineValue(i); break;
                case double d: SetOnlineValue(d); break;
                case bool b: SetOnlineValue(b); break;
                default: SetOnlineValue(Convert.ToString(value, CultureInfo.InvariantCulture)); break;
            }
        }
    }
}
