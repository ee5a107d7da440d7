using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class DtmMethodsBase
    {
        /// <summary>
        /// The property of a parameter definition that names the device function to run after the
        /// parameter was edited (as ListFunction names its list and ValidationFunction its check).
        /// </summary>
        public const string PostEditFunctionProperty = "PostEditFunction";

        /// <summary>
        /// Changes the variable name of arg's data set to value as an offline edit would, and runs
        /// the parameter's post-edit function from parameters, so that the values that depend on it
        /// follow (e.g. lengths converted to a new unit). The function gets a post-edit argument
        /// over the same data set with the old value in PostEditOldValue and the new one in
        /// ValueToCheck. A name the data set lacks changes nothing; a parameter without post-edit
        /// function is only set.
        /// </summary>
        public void ChangeVariable(string name, string value, DtmMethodArgument arg, Parameters parameters)
        {
            InstanceVariable variable = arg.Variables.GetVariable(name);
            if (variable == null)
            {
                return;
            }

            string oldValue = variable.ValueStr;
            variable.SetOfflineValue(value);

            Parameter parameter = parameters != null ? parameters.Items.GetItemByName(name) : null;
            ElementPropertyMethod postEdit = parameter != null ? parameter.PropertyList.GetItemByName(PostEditFunctionProperty) as ElementPropertyMethod : null;
            if (postEdit == null)
            {
                return;
            }

            DtmMethodArgument editArg = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, arg.BlockNo, parameters);
            editArg.Cause = DtmMethodArgument.MethodCause.postEdit;
            editArg.PostEditOldValue = oldValue;
            editArg.ValueToCheck = value;
            editArg.AssistantMode = arg.AssistantMode;
            InvokeFunction(postEdit.Function, editArg, null);
        }
    }
}
