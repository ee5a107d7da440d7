using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// One measured value that a family lists for display: the variable and its label.
    /// </summary>
    public class MvItemInfo
    {
        public MvItemInfo(string name, string label)
        {
            Name = name;
            Label = label;
        }

        /// <summary>
        /// The label comes from the parameter description: its LabelId looked up in the
        /// dictionary, else its Label; without a description the variable name.
        /// </summary>
        public MvItemInfo(string name, DtmMethodArgument arg) : this(name, name)
        {
            Parameter parameter = arg.ParameterList != null ? arg.ParameterList.Items.GetItemByName(name) : null;
            if (parameter == null)
                return;
            string labelId = parameter.GetPropertyValue("LabelId", "", "", arg) as string;
            if (!string.IsNullOrEmpty(labelId) && arg.Dictionary != null)
                Label = arg.Dictionary.Text(labelId);
            else
                Label = parameter.GetPropertyValue("Label", name, "", arg) as string ?? name;
        }

        public string Name { get; set; }

        public string Label { get; set; }
    }
}
