namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Definition of an input block (EB, group "EB"): the parameters BlockBuilder.CreateBlock
    /// gives a new block and their default values.
    /// </summary>
    public class BlockDefEB
    {
        /// <summary>
        /// The measured value an input block passes on (EbValueSel). 0 is the physical value, 5
        /// the Pt1000 temperature, 9 the distance (BlockBuilder.SetMstDefaultValuesMetV2); 11 to
        /// 14 are taken there by user-defined, tank code and raw HART data, 255 is none.
        /// </summary>
        public enum SensorValues
        {
            Phys = 0,
            Primary = 1,
            Secondary = 2,
            Third = 3,
            Forth = 4,
            Temp = 5,
            DistLevelFlex67 = 9,
            FlowOcmR10 = 15,
            FlowOcmR20 = 16,
            FlowOcmR50 = 17,
            FlowOcmR100 = 18,
            Undefined = 255
        }

        protected BlockParameterCollection blockParameter = new BlockParameterCollection();

        public BlockDefEB()
        {
            Add("EbType", "0");
            Add("EbSensorTypeSel", "0");
            Add("EbSensorTypeId", "0");
            Add("EbSensorAddress", "0");
            Add("EbSensorSerialnumber", "0");
            Add("EbSensorTag", "");
            Add("EbValueSel", "0");
            Add("EbUnitSel", "0");
            Add("EbRangeMin", "0");
            Add("EbRangeMax", "0");
        }

        protected void Add(string name, string defaultValue)
        {
            blockParameter[name] = new BlockParameter(name, "*", defaultValue);
        }

        public BlockParameterCollection GetBlockParameter()
        {
            return blockParameter;
        }
    }
}
