using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class DtmMethodsBase
    {
        /// <summary>
        /// The value of a variable of data (an imported or the current data set) as the import
        /// check shows it: its text, a firmware version (data type Version) in the dotted form the
        /// P3 families show the current one in, "---" where data does not hold the variable, as an
        /// ImportCheckItem shows a value it has not got.
        /// </summary>
        public string getImportValue(string variableName, InstanceVariables data, DtmMethodArgument arg)
        {
            InstanceVariable variable = data != null ? data.GetVariable(variableName) : null;
            if (variable == null)
            {
                return "---";
            }
            if (variable.DataType == InstanceVariables.InstanceDataTypes.Version)
            {
                return new DeviceVersionInfo(variable.ValueInt, true).ToString();
            }
            return variable.ValueStr;
        }

        public partial class ImportCheckItem
        {
            /// <summary>
            /// How the message of a checked item is brought to the user (the value of
            /// MessageType): in a message box or in the status bar of the import dialog.
            /// </summary>
            public enum MessageTypes : int
            {
                info = 1,
                statusbar = 2
            }

            /// <summary>
            /// MessageType values of the compatibility check, as int constants for the field.
            /// </summary>
            public static class CompatibilityMessageType
            {
                public const int info = (int)MessageTypes.info;
            }
        }
    }
}
