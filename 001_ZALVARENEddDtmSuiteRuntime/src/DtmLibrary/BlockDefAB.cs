namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Definition of an output block (AB, group "AB": current outputs, relays, display): the
    /// parameters BlockBuilder.CreateBlock gives a new block and their default values. The
    /// output kinds add their own parameters.
    /// </summary>
    public class BlockDefAB
    {
        /// <summary>
        /// Relay modes (AbRelaisModeSel). 5 and 6 are the time modes, 14 to 17 the pump controls
        /// (MetV2Functions.NewDefaultAbRelaisMode).
        /// </summary>
        public enum RelaisModes
        {
            DeaktiviertMoeglichAb3 = 0,
            Aktiviert = 1,
            GrenzwertMP = 2,
            Zweipunkt = 3,
            Windowmode = 4,
            ZeitAn = 5,
            ZeitAus = 6,
            Simulation = 7,
            HartMultiplex = 8,
            Pumpensteuerung = 14,
            PumpensteuerungMitReinigung = 15,
            PumpensteuerungInvertiert = 16,
            PumpensteuerungMitReinigungInvertiert = 17
        }

        /// <summary>
        /// The pump controls 1 to 4 a relay can serve (AbRelaisModeSel 14 to 17).
        /// </summary>
        public enum RelaisOutputModes
        {
            PumpSt1 = 14,
            PumpSt2 = 15,
            PumpSt3 = 16,
            PumpSt4 = 17
        }

        /// <summary>
        /// Behaviour of a current output on a fault (AbFalseSignalFunctionSel). The fault lists
        /// use 0 for "last value" and 2 for the channel-defined fault current beside these.
        /// </summary>
        public enum FalseSignalModes
        {
            Grenzwert = 0,
            Error = 1,
            Nullwert = 3,
            FehlerUnten = 4,
            IstwertOben = 5,
            IstwertUnten = 6,
            FehlerOben = 7,
            FehlerObenMaxWert = 8,
            HoldLastValue = 9,
            ErrorHART = 10,
            Simulation = 11,
            HartMultiplex = 12
        }

        /// <summary>
        /// Display views; a view's selection value is BlockDefFB.BLOCKNO.AI1 plus the view.
        /// </summary>
        public enum DisplayViews
        {
            SingleChannelDisplay = 0,
            GraphicDisplay = 1,
            Graphic = 2,
            SC62OutputValues = 3,
            SC62OutputValue1To3 = 4,
            SC62OutputValue3To5 = 5,
            SC62OutputValue5To7 = 6,
            SC62RS485COM = 7
        }

        /// <summary>
        /// Output kinds (AbType) of the MET624/391 outputs.
        /// </summary>
        public enum InputValues
        {
            Istwert = 0,
            Show = 1,
            TankSymbol = 2,
            OCM_AB_DIRECTORDER = 3,
            OCM_AB_PRESSUREOUTPUT = 4
        }

        public enum DisplayLanguages
        {
            English = 0,
            German = 1,
            Spanish = 2,
            French = 3,
            Chinese = 4,
            Russian = 5,
            Italian = 6
        }

        /// <summary>
        /// The value an output passes on (AbValueSel).
        /// </summary>
        public enum ValueSelections
        {
            DistLevel = 0,
            Withdrawal = 1,
            ValueScaled = 2
        }

        public enum DisplayModes
        {
            BarChart = 0,
            DistLevel = 1,
            Withdrawal = 2,
            ValueScaled = 3,
            CurrentValue = 4
        }

        public enum PumpMonitoringWithLevelLists
        {
            PresetSpeed = 0,
            PumpSpeedFromOcm = 1
        }

        protected BlockParameterCollection blockParameter = new BlockParameterCollection();

        /// <summary>
        /// sourceBlock is the function block (AbSourceBlock) whose value the output passes on.
        /// </summary>
        public BlockDefAB(string sourceBlock)
        {
            Add("AbType", "0");
            Add("AbSourceBlock", sourceBlock);
            Add("AbSourceType", "0");
            Add("AbValueSel", "0");
            Add("AbUnitSel", "0");
            Add("AbApprovalWhg", "0");
        }

        protected void Add(string name, string defaultValue)
        {
            blockParameter[name] = new BlockParameter(name, "*", defaultValue);
        }

        /// <summary>
        /// The parameters of a relay output.
        /// </summary>
        protected void AddRelais(string relaisMode)
        {
            Add("AbRelaisModeSel", relaisMode);
            Add("AbRelaisModeLocalSel", relaisMode);
            Add("AbRelaisOperationMode", "0");
            Add("AbRelaisGroup", "0");
            Add("AbUpperThreshold", "0");
            Add("AbLowerThreshold", "0");
        }

        /// <summary>
        /// The parameters of a current output.
        /// </summary>
        protected void AddCurrent(string currentMode)
        {
            Add("AbCurrentModeSel", currentMode);
            Add("AbCurrentLimitSel", "0");
            Add("AbFalseSignalFunctionSel", "0");
            Add("AbUpperThreshold", "0");
            Add("AbLowerThreshold", "0");
        }

        public BlockParameterCollection GetBlockParameter()
        {
            return blockParameter;
        }
    }
}
