namespace ZALVAREN.EddDtmSuite.Runtime.Variables.FormatVariables
{
    /// <summary>
    /// The block groups of a data set as the device functions name them in
    /// InstanceVariables.GetVariable(name, group, blockNo).
    /// </summary>
    public static class MethodParameter
    {
        public const string EB = "EB";
        public const string FB = "FB";
        public const string AB = "AB";
        public const string MB = "MB";
        public const string TB = "TB";
    }
}
