using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Tank;

namespace RKDevDev
{
    /// <summary>
    /// Replaces the class of that name which PulsP4Functions.PrePageActionLinAssistLinSelection uses
    /// from the namespace RKDevDev. It works on the device functions' own types (the method
    /// argument and the tank linearisation), so it lives in this assembly: the linearisation
    /// documentation of the block (variable LinearizationDocu_&lt;block&gt;) is read through
    /// TankDefinitionBase.ReadVariablesFromLinearizationDocu.
    /// </summary>
    public class LinearizationDataStorageV2
    {
        private readonly DtmMethodArgument arg;

        public LinearizationDataStorageV2(DtmMethodArgument arg)
        {
            this.arg = arg;
        }

        /// <summary>
        /// Fills the LinAssist_* variables from the stored documentation of the block. Returns 1
        /// when it was read and matches the current linearisation parameters, -1 when it was read
        /// but they have changed since, and 0 when there is no documentation.
        /// </summary>
        public int ReadVariablesFromLinearizationDocu()
        {
            return TankDefinitionBase.ReadVariablesFromLinearizationDocu(arg);
        }
    }
}
