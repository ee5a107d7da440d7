using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Channels and blocks of the MET: item numbers of inputs and outputs, the features a
    /// measuring point or output may use, and the communication of the device.
    /// </summary>
    public partial class MetScanPrMethods
    {
        /// <summary>
        /// First AB block of the relays (relay 1 is AB 8) and of the current outputs (current
        /// output 1 is AB 2).
        /// </summary>
        private const int FirstRelaisAb = 8;
        private const int FirstCurrentAb = 2;
        private const int LastCurrentAb = 4;

        /// <summary>
        /// The C62 (160662) gives each 4-20 mA input four FB blocks in a row, one per value it
        /// offers (PbValueSelectionC62List).
        /// </summary>
        private const int C62BlocksPerInput = 4;

        /// <summary>
        /// Decimals of the unit mehX with no standard decimal count.
        /// </summary>
        public int FormatInfo(DtmMethodArgument arg, int mehX)
        {
            return FormatInfo(arg, mehX, 0);
        }

        /// <summary>
        /// Decimals of the scaled value with no standard decimal count.
        /// </summary>
        public int FormatInfoScaling(DtmMethodArgument arg)
        {
            return FormatInfoScaling(arg, 0);
        }

        /// <summary>
        /// The item number (1, 2, ... as the user counts them) of block blockNo of the group
        /// blockType: relay n is AB 7 + n, current output n is AB 1 + n, measuring point n is FB n
        /// (on the C62 the first of its four FB blocks).
        /// </summary>
        public int ItemNoFromBlockNo(int blockNo, string blockType, string deviceTypeId)
        {
            if (blockType == "AB")
            {
                if (blockNo >= FirstRelaisAb)
                    return blockNo - FirstRelaisAb + 1;
                if (blockNo >= FirstCurrentAb && blockNo <= LastCurrentAb)
                    return blockNo - FirstCurrentAb + 1;
                return blockNo;
            }
            if (blockType == "FB" && deviceTypeId == "160662")
                return (blockNo - 1) / C62BlocksPerInput + 1;
            return blockNo;
        }

        /// <summary>
        /// The block number of item itemNo of the group blockType; kind "relais" counts the relays
        /// of the AB group, any other kind its current outputs.
        /// </summary>
        public int BlockNoFromItemNo(int itemNo, string blockType, string kind, string deviceTypeId)
        {
            if (blockType == "AB")
            {
                if (kind == "relais")
                    return FirstRelaisAb + itemNo - 1;
                return FirstCurrentAb + itemNo - 1;
            }
            if (blockType == "FB" && deviceTypeId == "160662")
                return (itemNo - 1) * C62BlocksPerInput + 1;
            return itemNo;
        }

        /// <summary>
        /// The output is approved under WHG (AbApprovalWhg not 0); a missing variable counts as
        /// no approval.
        /// </summary>
        public bool IsWhgAB(int blockNo, InstanceVariables devData)
        {
            InstanceVariable approval = devData.GetVariable("AbApprovalWhg", "AB", blockNo);
            return approval != null && approval.ValueInt != 0;
        }

        /// <summary>
        /// Flow is a measured variable of the MET391 (160391, 161391), the types whose display
        /// shows the flow totalizers (DisplayView).
        /// </summary>
        [DtmFunction("Durchflussmessung möglich")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool FlowMeasurementAllowed(DtmMethodArgument arg)
        {
            return arg.Context.DeviceTypeId == "160391" || arg.Context.DeviceTypeId == "161391";
        }

        /// <summary>
        /// An interface can be measured when the measuring point has an interface sensor.
        /// </summary>
        [DtmFunction("Trennschichtmessung möglich")]
        [UsedVariables("FbSensorType")]
        [UsedFunctions("")]
        public bool InterfaceMeasurementAllowed(DtmMethodArgument arg)
        {
            InstanceVariable sensorType = arg.Variables.GetVariable("FbSensorType", "FB", arg.BlockNo);
            return sensorType != null && sensorType.ValueInt == (int)BlockDefFB.SensorTypes.InterfaceFlex;
        }

        /// <summary>
        /// The measuring point measures flow from a differential pressure: a flow measuring point
        /// whose sensor is the difference of two sensors.
        /// </summary>
        [DtmFunction("Durchfluss über Differenzdruck")]
        [UsedVariables("FbType,FbSensorType")]
        [UsedFunctions("")]
        public bool CheckIfDifDurchfluss(DtmMethodArgument arg)
        {
            InstanceVariable fbType = arg.Variables.GetVariable("FbType", "FB", arg.BlockNo);
            InstanceVariable sensorType = arg.Variables.GetVariable("FbSensorType", "FB", arg.BlockNo);
            return fbType != null && sensorType != null
                && fbType.ValueInt == (int)BlockDefFB.FbApplications.Flow
                && sensorType.ValueInt == (int)BlockDefFB.SensorTypes.Dif;
        }

        /// <summary>
        /// The AB block of the relay that may serve as fault relay: the last relay of the device
        /// (161391 has two relays, the others four).
        /// </summary>
        public int GetPossibleFaultRelaisAb(DtmMethodArgument arg)
        {
            int maxRelais = arg.Context.DeviceTypeId == "161391" ? 2 : 4;
            return BlockNoFromItemNo(maxRelais, "AB", "relais", arg.Context.DeviceTypeId);
        }

        /// <summary>
        /// The relay is one of the pump relays of its measuring point (same AbSourceBlock, relay
        /// mode 14 to 17) of which one is the fair-weather pump (AbPumpWeatherActive 1).
        /// </summary>
        [DtmFunction("Relais gehört zu einer Pumpengruppe mit Schönwetterpumpe")]
        [UsedVariables("AbSourceBlock,AbRelaisModeSel,AbPumpWeatherActive")]
        [UsedFunctions("BlockNoFromItemNo")]
        public bool IsAbPumpWeatherGroup(DtmMethodArgument arg)
        {
            InstanceVariable source = arg.Variables.GetVariable("AbSourceBlock", "AB", arg.BlockNo);
            if (source == null || !IsPumpRelais(arg.Variables, arg.BlockNo))
                return false;
            InstanceVariable maxRelais = arg.Variables.GetVariable("MaxRelaisCount");
            int count = maxRelais != null ? maxRelais.ValueInt : 4;
            for (int i = 1; i <= count; i++)
            {
                int blockNo = BlockNoFromItemNo(i, "AB", "relais", arg.Context.DeviceTypeId);
                InstanceVariable otherSource = arg.Variables.GetVariable("AbSourceBlock", "AB", blockNo);
                InstanceVariable weather = arg.Variables.GetVariable("AbPumpWeatherActive", "AB", blockNo);
                if (otherSource != null && weather != null && otherSource.ValueInt == source.ValueInt
                    && IsPumpRelais(arg.Variables, blockNo) && weather.ValueInt == 1)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The relay of AB block blockNo is in one of the pump modes 14 to 17.
        /// </summary>
        private static bool IsPumpRelais(InstanceVariables devData, int blockNo)
        {
            InstanceVariable mode = devData.GetVariable("AbRelaisModeSel", "AB", blockNo);
            return mode != null && mode.ValueInt >= (int)BlockDefAB.RelaisModes.Pumpensteuerung
                && mode.ValueInt <= (int)BlockDefAB.RelaisModes.PumpensteuerungMitReinigungInvertiert;
        }

        /// <summary>
        /// The frame talks to the device through Ethernet (DtmContext.BusTypeParent, the bus of
        /// the parent communication DTM).
        /// </summary>
        public bool IsEthernetCommunication(DtmMethodArgument arg)
        {
            return (arg.Context.BusTypeParent ?? "").ToUpperInvariant().Contains("ETHERNET");
        }

        /// <summary>
        /// The frame talks to the device through RS-232 (DtmContext.BusTypeParent).
        /// </summary>
        public bool IsRs232Communication(DtmMethodArgument arg)
        {
            return (arg.Context.BusTypeParent ?? "").ToUpperInvariant().Replace("-", "").Contains("RS232");
        }

        /// <summary>
        /// The device is reached through one of its communication interfaces (Ethernet or
        /// RS-232) rather than through the service interface.
        /// </summary>
        public bool IsCommunication(DtmMethodArgument arg)
        {
            return IsEthernetCommunication(arg) || IsRs232Communication(arg);
        }

        /// <summary>
        /// A new configuration block cbNo; its CbType is the block number.
        /// </summary>
        public object GetNewCbBlock(int cbNo)
        {
            return new BlockDefCB(cbNo.ToString());
        }
    }
}
