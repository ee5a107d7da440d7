using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Device variant checks, HART burst pages and the running simulation of the P3 family.
    /// </summary>
    public partial class P3Functions
    {
        #region Gerätevarianten

        /// <summary>
        /// PLICSMOBILE 2 is served by the MET family (Plicsmobile2Functions); no sub device type id
        /// of the P3 family belongs to it.
        /// </summary>
        [DtmFunction("PLICSMOBILE 2 angeschlossen?")]
        [UsedVariables()]
        [UsedFunctions()]
        public static bool IsPlicsMobile2(string subDevTypeId)
        {
            return false;
        }

        /// <summary>
        /// HART standard operation: a HART device that is not in multidrop mode, so its loop
        /// current carries the measured value.
        /// </summary>
        [DtmFunction("HART-Standardbetrieb (Stromausgang aktiv)")]
        [UsedVariables("LoopCurrentMode,HartAddress")]
        [UsedFunctions("IsHart,CheckHartMultidropP3")]
        public virtual bool CheckHartStandard(DtmMethodArgument arg)
        {
            return IsHart(arg) && !CheckHartMultidropP3(arg);
        }

        /// <summary>
        /// The second current output is shown when the device family has one (its VVO3 table gives
        /// an index for the second current output simulation) and the data set holds its value.
        /// </summary>
        [DtmFunction("2. Stromausgang sichtbar")]
        [UsedVariables("SecondCurrent_Value_Value")]
        [UsedFunctions("Vvo3IndexNo")]
        public virtual bool CurrentOutput2Visible(DtmMethodArgument arg)
        {
            return Vvo3IndexNo(Vvo3Struct.SimulationSecondCurrentOutput, arg.Context.DeviceTypeId) > 0
                && arg.Variables.Exists("SecondCurrent_Value_Value");
        }

        /// <summary>
        /// The P3 level devices have no interface measurement; device classes that offer it
        /// override this.
        /// </summary>
        [DtmFunction("Anwendung Trennschichtmessung")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool IsInterfaceApp(DtmMethodArgument arg)
        {
            return false;
        }

        /// <summary>
        /// The P3 devices have the real-time clock that GetSpecificDataRealTimeClock reads; a
        /// device class without one (SwingP4) overrides this.
        /// </summary>
        [DtmFunction("gibt an ob eine Echtzeituhr vorhanden ist")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool RealTimeClockAvailable(DtmMethodArgument arg)
        {
            return true;
        }

        #endregion

        #region HART Burst

        // A burst message is on when its burst mode control code is not 0, and it carries device
        // variables with the burst commands 9 and 33 (as in WizzardSummaryBurstModeAssist).
        private static bool BurstModeEnabled(DtmMethodArgument arg, int msgNo)
        {
            InstanceVariable v = arg.Variables.GetVariable("HartBurstModeControl_Msg" + msgNo + "_BurstModeControlCode");
            return v != null && v.ValueInt != 0;
        }

        private static bool BurstDeviceVariablesVisible(DtmMethodArgument arg, int msgNo)
        {
            InstanceVariable v = arg.Variables.GetVariable("HartBurstModeControl_Msg" + msgNo + "_BurstCommandNumber");
            return v != null && (v.ValueInt == 9 || v.ValueInt == 33);
        }

        [DtmFunction("Burst Message 1 eingeschaltet")]
        [UsedVariables("HartBurstModeControl_Msg0_BurstModeControlCode")]
        [UsedFunctions("")]
        public bool BurstModeMsg0Enabled(DtmMethodArgument arg)
        {
            return BurstModeEnabled(arg, 0);
        }

        [DtmFunction("Burst Message 2 eingeschaltet")]
        [UsedVariables("HartBurstModeControl_Msg1_BurstModeControlCode")]
        [UsedFunctions("")]
        public bool BurstModeMsg1Enabled(DtmMethodArgument arg)
        {
            return BurstModeEnabled(arg, 1);
        }

        [DtmFunction("Burst Message 3 eingeschaltet")]
        [UsedVariables("HartBurstModeControl_Msg2_BurstModeControlCode")]
        [UsedFunctions("")]
        public bool BurstModeMsg2Enabled(DtmMethodArgument arg)
        {
            return BurstModeEnabled(arg, 2);
        }

        [DtmFunction("Burst Message 1: Gerätevariablen sichtbar")]
        [UsedVariables("HartBurstModeControl_Msg0_BurstCommandNumber")]
        [UsedFunctions("")]
        public bool BurstDeviceVariablesMsg0Visible(DtmMethodArgument arg)
        {
            return BurstDeviceVariablesVisible(arg, 0);
        }

        [DtmFunction("Burst Message 2: Gerätevariablen sichtbar")]
        [UsedVariables("HartBurstModeControl_Msg1_BurstCommandNumber")]
        [UsedFunctions("")]
        public bool BurstDeviceVariablesMsg1Visible(DtmMethodArgument arg)
        {
            return BurstDeviceVariablesVisible(arg, 1);
        }

        [DtmFunction("Burst Message 3: Gerätevariablen sichtbar")]
        [UsedVariables("HartBurstModeControl_Msg2_BurstCommandNumber")]
        [UsedFunctions("")]
        public bool BurstDeviceVariablesMsg2Visible(DtmMethodArgument arg)
        {
            return BurstDeviceVariablesVisible(arg, 2);
        }

        #endregion

        #region Simulation

        /// <summary>
        /// Name of the first simulation enable parameter (GetParNameSimulationEnableValues) whose
        /// value is 1; null when no simulation runs. Names the data set lacks are skipped.
        /// </summary>
        [DtmFunction("Gibt den Parameternamen der laufenden Simulation zurück")]
        [UsedVariables("")]
        [UsedFunctions("GetParNameSimulationEnableValues")]
        public string GetActiveSimulationName(DtmMethodArgument arg)
        {
            foreach (string name in GetParNameSimulationEnableValues(arg))
            {
                InstanceVariable enable = arg.Variables.GetVariable(name);
                if (enable != null && enable.ValueInt == 1)
                {
                    return name;
                }
            }
            return null;
        }

        #endregion
    }
}
