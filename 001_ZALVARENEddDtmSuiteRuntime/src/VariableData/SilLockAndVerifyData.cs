namespace ZALVAREN.EddDtmSuite.Runtime.VariableData
{
    /// <summary>
    /// State of the SIL verify-and-lock wizard, kept in the wizard step as application specific
    /// data: the step the user is on, the user's answer and whether a function check is required.
    /// </summary>
    public class SilLockAndVerifyData
    {
        private string currentStep;
        private string userResponse;
        private int functionCheckRequired;

        public SilLockAndVerifyData()
        {
            currentStep = "";
            userResponse = "";
            functionCheckRequired = 0;
        }

        /// <summary>
        /// Name of the wizard page the user is on.
        /// </summary>
        public string CurrentStep
        {
            get { return currentStep; }
            set { currentStep = value; }
        }

        /// <summary>
        /// The user's answer on the current page ("0", "1" or "2").
        /// </summary>
        public string UserResponse
        {
            get { return userResponse; }
            set { userResponse = value; }
        }

        /// <summary>
        /// 1 when a function check is required before the device is locked.
        /// </summary>
        public int FunctionCheckRequired
        {
            get { return functionCheckRequired; }
            set { functionCheckRequired = value; }
        }
    }
}
