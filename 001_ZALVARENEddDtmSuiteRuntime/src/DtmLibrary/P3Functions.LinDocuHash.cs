using System.Text;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Hash of the linearisation documentation record (LinearizationDocu_xx, read back by
    /// TankDefinitionBase.ReadVariablesFromLinearizationDocu in the P3 families' assistant).
    /// </summary>
    public partial class P3Functions
    {
        /// <summary>
        /// SHA-256 of the device parameters the documented linearisation ended in: the adjustment
        /// (unit, min/max physical and percent values), the linearisation type and the table
        /// LinTabX/LinTabY. The record's own vessel values are not part of it: reading the record
        /// writes them back before the hash is compared, so only a later change of the device's
        /// linearisation makes the stored hash differ. Variables the data set lacks count as empty.
        /// </summary>
        public override byte[] GetHashOfLinearizationRelevantParameters(DtmMethodArgument arg)
        {
            string[] names = { GetParNameDeviceUnit(), GetParNameMinPhysicalValue(arg), GetParNameMaxPhysicalValue(arg), GetParNameMinPercentValue(),
                GetParNameMaxPercentValue(), "LinearisationTypeSel", "LinarizationCurve_CurveType", "LinTabX", "LinTabY" };
            StringBuilder text = new StringBuilder();
            foreach (string name in names)
            {
                InstanceVariable variable = arg.Variables.GetVariable(name);
                text.Append(name).Append('=');
                if (variable is InstanceVariableArray)
                {
                    foreach (InstanceVariable item in ((InstanceVariableArray)variable).Variables)
                        text.Append(item.ValueStr).Append(',');
                }
                else if (variable != null)
                {
                    text.Append(variable.ValueStr);
                }
                text.Append(';');
            }
            return Encryption.CreateHash(Encoding.UTF8.GetBytes(text.ToString()));
        }
    }
}
