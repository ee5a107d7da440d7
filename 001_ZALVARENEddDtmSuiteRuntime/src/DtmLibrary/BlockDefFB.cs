namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Definition of a function block (FB, group "FB", one per measuring point): the parameters
    /// BlockBuilder.CreateBlock gives a new block and their default values.
    /// </summary>
    public class BlockDefFB
    {
        /// <summary>
        /// Sensor type of a measuring point (FbSensorType), numbered as GlobalEnums.SensorTypes. 10 is
        /// the 4-20 mA current input (DefaultBlockConfigMet624).
        /// </summary>
        public enum SensorTypes
        {
            Undefined = 0,
            Son = 3,
            Puls = 4,
            Flex = 5,
            Bar = 1,
            Cap = 6,
            Dif = 2,
            HART = 13,
            InterfaceFlex = 14,
            Current = 10
        }

        /// <summary>
        /// Measured variable of a measuring point (FbType). 0 is "undefined - please choose", 5
        /// interface, 6 temperature, 8 flow (the list comments of MetScanPrMethods).
        /// </summary>
        public enum FbApplications
        {
            Undefined = 0,
            Distance = 1,
            Level = 2,
            Pressure = 3,
            Generic = 4,
            Interface = 5,
            Temperature = 6,
            Mixing = 7,
            Flow = 8
        }

        /// <summary>
        /// The device application (ApplicationSel) that limits the measured variables.
        /// </summary>
        public enum FbApplicationTypes
        {
            Interfacempplication = 1,
            Pressuremplication = 2
        }

        /// <summary>
        /// Function block numbers of the analog inputs.
        /// </summary>
        public enum BLOCKNO
        {
            AI1 = 1,
            AI13 = 13
        }

        /// <summary>
        /// Display views of a function block; ShowContent is the value of an enabled
        /// FbTotalizerEnabled.
        /// </summary>
        public enum DisplayViews
        {
            ShowContent = 1,
            FlowTotalizer = 2,
            FlowTotalizers = 3
        }

        public enum FbMixingValueSelections
        {
            Physical = 0,
            Volumeflow = 1,
            Massflow = 2,
            ScaledValue = 3,
            Temperature = 4
        }

        public enum FbOpenChannelPreSelection
        {
            Calculation = 0,
            Measurement = 1,
            Slot = 2,
            Weir = 3,
            External = 4
        }

        protected BlockParameterCollection blockParameter = new BlockParameterCollection();

        /// <summary>
        /// sourceBlock is the input block (FbSourceBlock) the measuring point reads, tag its
        /// FbTag.
        /// </summary>
        public BlockDefFB(string sourceBlock, string tag)
        {
            Add("FbTag", tag);
            Add("FbType", "0");
            Add("FbSensorType", "0");
            Add("FbSourceBlock", sourceBlock);
            Add("FbSourceType", "0");
            Add("FbApplicationType", "0");
            Add("FbApprovalWhg", "0");
            Add("FbValueSel", "0");
            Add("FbUnitSel", "0");
            Add("FbAdjustMinPhysical", "0");
            Add("FbAdjustMaxPhysical", "0");
            Add("FbAdjustMinPercent", "0");
            Add("FbAdjustMaxPercent", "100");
            Add("FbAdjustFormat", "0");
            Add("FbDensity", "1");
            Add("FbDensityUnitSel", "0");
            Add("FbLinearisationTypeSel", "0");
            Add("FbScalingUnitGroupSel", "0");
            Add("FbScalingUnitSel", "0");
            Add("FbScalingUserDefinedUnit", "");
            Add("FbScalingMin", "0");
            Add("FbScalingMax", "0");
            Add("FbScalingFormat", "0");
        }

        protected void Add(string name, string defaultValue)
        {
            blockParameter[name] = new BlockParameter(name, "*", defaultValue);
        }

        /// <summary>
        /// The parameters of the flow totalizers (1 and 2).
        /// </summary>
        protected void AddTotalizers()
        {
            foreach (string no in new string[] { "", "2" })
            {
                Add("FbTotalizer" + no + "Enabled", "0");
                Add("FbTotalizer" + no + "UnitSel", "0");
                Add("FbTotalizer" + no + "DecimalPointSel", "0");
                Add("FbTotalizer" + no + "TotalDigits", "0");
                Add("FbTotalizer" + no + "PulseFactor", "1");
                Add("FbTotalizer" + no + "ResetIfContact", "0");
                Add("FbTotalizer" + no + "ResetAtTime", "0");
            }
        }

        public BlockParameterCollection GetBlockParameter()
        {
            return blockParameter;
        }
    }
}
