namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// The block groups of a data set as InstanceVariables.GetVariable(name, group, blockNo)
    /// takes them.
    /// </summary>
    public static class VariableType
    {
        public const string Eb = "EB";
        public const string Fb = "FB";
    }
}
