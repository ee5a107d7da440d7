using ZALVAREN.EddDtmSuite.Runtime.Variables;
using ZALVAREN.EddDtmSuite.Runtime.Variables.FormatVariables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Channels, applications and measuring points of the MET8xx (VEGAMET 141 ... 862, device
    /// types 162140 ... 162860). Applications (FbApplicationType) 1 to 10 use one channel, 128
    /// and above (offered on two-channel types only, Application1List) both channels; measuring
    /// point 3 is the one the two-channel applications compute.
    /// </summary>
    public partial class MetV2Functions
    {
        /// <summary>
        /// First application number of the two-channel applications.
        /// </summary>
        private const int FirstTwoChannelApplication = 128;

        /// <summary>
        /// EB 16 and 17 are the current inputs of the device; EB blocks below them are the
        /// external (HART) inputs.
        /// </summary>
        private const int FirstCurrentInputEb = 16;

        private static int IntOf(InstanceVariable variable)
        {
            return variable != null ? variable.ValueInt : 0;
        }

        /// <summary>
        /// The application of measuring point 1.
        /// </summary>
        private static int Application1(DtmMethodArgument arg)
        {
            return IntOf(arg.Variables.GetVariable("FbApplicationType", "FB", 1));
        }

        /// <summary>
        /// The relay of AB block blockNo serves a pump control (relay modes 14 to 17).
        /// </summary>
        public bool IsRelayPumpControl(DtmMethodArgument arg, int blockNo)
        {
            int mode = IntOf(arg.Variables.GetVariable("AbRelaisModeSel", "AB", blockNo));
            return mode >= (int)BlockDefAB.RelaisOutputModes.PumpSt1 && mode <= (int)BlockDefAB.RelaisOutputModes.PumpSt4;
        }

        /// <summary>
        /// The device is the two-channel variant of its type: DeviceType 2142, 2162, ... 2862
        /// (VEGAMET x42, x62; DeviceTypeList), the one-channel variant ends with 1.
        /// </summary>
        [DtmFunction("Zweikanaliges Gerät")]
        [UsedVariables("DeviceType")]
        [UsedFunctions("")]
        public bool IsTwoChannelType(DtmMethodArgument arg)
        {
            return IntOf(arg.Variables.GetVariable("DeviceType")) % 10 == 2;
        }

        [DtmFunction("Zweikanalige Anwendung")]
        [UsedVariables("FbApplicationType")]
        [UsedFunctions("")]
        public bool IsTwoChannelApplication(DtmMethodArgument arg)
        {
            return Application1(arg) >= FirstTwoChannelApplication;
        }

        [DtmFunction("Einkanalige Anwendung")]
        [UsedVariables("FbApplicationType")]
        [UsedFunctions("IsTwoChannelApplication")]
        public bool IsOneChannelApplication(DtmMethodArgument arg)
        {
            return !IsTwoChannelApplication(arg);
        }

        /// <summary>
        /// The two-channel applications that take both points from the sensor of point 1 (129,
        /// 134, 135: their point 3 is scaled from point 1 alone, PrePage2ChScalingMst3).
        /// </summary>
        [DtmFunction("Zweikanalige Anwendung mit einem Sensor")]
        [UsedVariables("FbApplicationType")]
        [UsedFunctions("")]
        public bool IsTwoChannelOneSensorApp(DtmMethodArgument arg)
        {
            int application = Application1(arg);
            return application == 129 || application == 134 || application == 135;
        }

        /// <summary>
        /// The device has a HART channel: its data set holds the HART scan addresses.
        /// </summary>
        [DtmFunction("HART-Kanal vorhanden")]
        [UsedVariables("HartScanAddrStart")]
        [UsedFunctions("")]
        public bool IsHartChannel(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("HartScanAddrStart") != null;
        }

        /// <summary>
        /// The measuring point reads an external (HART) input, EB 1 to 15.
        /// </summary>
        [DtmFunction("Messstelle an HART-Eingang")]
        [UsedVariables("FbSourceBlock")]
        [UsedFunctions("")]
        public bool IsHartInput(DtmMethodArgument arg)
        {
            int source = IntOf(arg.Variables.GetVariable("FbSourceBlock", "FB", arg.BlockNo));
            return source > 0 && source < FirstCurrentInputEb;
        }

        /// <summary>
        /// The measuring point reads a current input of the device, EB 16 or 17.
        /// </summary>
        [DtmFunction("Messstelle an Stromeingang")]
        [UsedVariables("FbSourceBlock")]
        [UsedFunctions("")]
        public bool IsCurrentInput(DtmMethodArgument arg)
        {
            return IntOf(arg.Variables.GetVariable("FbSourceBlock", "FB", arg.BlockNo)) >= FirstCurrentInputEb;
        }

        /// <summary>
        /// VEGAMET 861/862 (162860).
        /// </summary>
        [DtmFunction("MET86x")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool IsMet86x(DtmMethodArgument arg)
        {
            return arg.Context.DeviceTypeId == "162860";
        }

        /// <summary>
        /// Measuring point 3 exists while a two-channel application computes it.
        /// </summary>
        [DtmFunction("Messstelle 3 vorhanden")]
        [UsedVariables("FbApplicationType")]
        [UsedFunctions("IsTwoChannelApplication")]
        public bool IsMst3Available(DtmMethodArgument arg)
        {
            return IsTwoChannelApplication(arg);
        }

        /// <summary>
        /// Application 1 is not the pump station (application 10), so application 2 may be one of
        /// the pump applications.
        /// </summary>
        [DtmFunction("Anwendung 1 ist keine Pumpstation")]
        [UsedVariables("FbApplicationType")]
        [UsedFunctions("")]
        public bool IsNotApp1PumpStation(DtmMethodArgument arg)
        {
            return Application1(arg) != 10;
        }

        /// <summary>
        /// The pump station (application 10) is offered for point 2 while point 1 runs none of
        /// the pump applications 2, 9 and 10.
        /// </summary>
        [DtmFunction("Pumpstation für Anwendung 2 anwählbar")]
        [UsedVariables("FbApplicationType")]
        [UsedFunctions("")]
        public bool PumpstationListVisible(DtmMethodArgument arg)
        {
            int application = Application1(arg);
            return application != 2 && application != 9 && application != 10;
        }

        /// <summary>
        /// A second application (measuring point 2) exists on two-channel types running a
        /// one-channel application.
        /// </summary>
        [DtmFunction("Anwendung 2 sichtbar")]
        [UsedVariables("DeviceType,FbApplicationType")]
        [UsedFunctions("IsTwoChannelType,IsOneChannelApplication")]
        public bool IsApplication2Visible(DtmMethodArgument arg)
        {
            return IsTwoChannelType(arg) && IsOneChannelApplication(arg);
        }

        /// <summary>
        /// The measuring point is adjusted in a distance unit.
        /// </summary>
        [DtmFunction("Abgleich in Längeneinheit")]
        [UsedVariables("FbUnitSel")]
        [UsedFunctions("")]
        public bool IsDistanceUnit(DtmMethodArgument arg)
        {
            return IsHartDistanceUnit(IntOf(arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo)));
        }

        [DtmFunction("Distanzmessung")]
        [UsedVariables("FbUnitSel")]
        [UsedFunctions("IsDistanceUnit")]
        public bool IsDistanceMeasurement(DtmMethodArgument arg)
        {
            return IsDistanceUnit(arg);
        }

        /// <summary>
        /// The measuring point is linearised by its own Q/h table, LT 127 + point (the open
        /// channel type of group 6, PostEditLinAssistFlowLinType).
        /// </summary>
        [DtmFunction("Linearisierung über Q/h-Tabelle")]
        [UsedVariables("FbLinearisationTypeSel")]
        [UsedFunctions("")]
        public bool IsLinearisationQhTable(DtmMethodArgument arg)
        {
            return IntOf(arg.Variables.GetVariable("FbLinearisationTypeSel", "FB", arg.BlockNo)) == 127 + arg.BlockNo;
        }

        /// <summary>
        /// The sensor types 1 and 2 are the pressure sensors (their input gets a bar unit,
        /// BlockBuilder.SetMstDefaultValuesMetV2).
        /// </summary>
        [DtmFunction("Drucksensor")]
        [UsedVariables("FbSensorType")]
        [UsedFunctions("")]
        public bool IsSensorTypePressure(DtmMethodArgument arg)
        {
            int sensorType = IntOf(arg.Variables.GetVariable("FbSensorType", "FB", arg.BlockNo));
            return sensorType == 1 || sensorType == 2;
        }

        /// <summary>
        /// The density matters where a pressure sensor measures a level.
        /// </summary>
        [DtmFunction("Dichte sichtbar")]
        [UsedVariables("FbSensorType")]
        [UsedFunctions("IsSensorTypePressure")]
        public bool FbDensityVisible(DtmMethodArgument arg)
        {
            return IsSensorTypePressure(arg);
        }

        /// <summary>
        /// A totalizer counts flow rates only (scaling unit group rate).
        /// </summary>
        [DtmFunction("Summenzähler sichtbar")]
        [UsedVariables("FbScalingUnitGroupSel")]
        [UsedFunctions("")]
        public bool FbTotalizerVisible(DtmMethodArgument arg)
        {
            return IntOf(arg.Variables.GetVariable("FbScalingUnitGroupSel", "FB", arg.BlockNo)) == (int)FLowUnitGroup.rate;
        }

        /// <summary>
        /// The unit code an output gets for the scaling unit of its measuring point: a unit of
        /// the HART table as it is, any other (a user-defined scaling text) as the user-defined
        /// unit.
        /// </summary>
        public int GetAbUnitCode(int scalingUnit)
        {
            return UnitConversionTable.Find(scalingUnit, false) != null ? scalingUnit : UserDefinedUnitNo;
        }

        /// <summary>
        /// The input block (EB) the measuring point arg.BlockNo reads.
        /// </summary>
        public int EbNofromFbBlockNo(DtmMethodArgument arg)
        {
            return IntOf(arg.Variables.GetVariable("FbSourceBlock", "FB", arg.BlockNo));
        }

        /// <summary>
        /// The first measuring point that reads input block arg.BlockNo; measuring point 1 where
        /// none does.
        /// </summary>
        public int FbNofromEbNodeBlockNo(DtmMethodArgument arg)
        {
            foreach (Block block in arg.Variables.Groups["FB"].Blocks)
            {
                int fbNo = block.BlockNoInt;
                if (IntOf(arg.Variables.GetVariable("FbSourceBlock", "FB", fbNo)) == arg.BlockNo)
                    return fbNo;
            }
            return 1;
        }

        /// <summary>
        /// FbList, one bit a measuring point (bit 0 for FB 1), marks the points the application of
        /// arg.BlockNo uses (IsFbApplicationElement). A one-channel application sets only its own
        /// point and leaves the other one's; a two-channel application sets all of its points.
        /// </summary>
        [DtmFunction("Aktive Messstellen aus der Anwendung setzen")]
        [UsedVariables("FbList,MaxFbCount,FbApplicationType")]
        [UsedFunctions("IsFbApplicationElement,IsTwoChannelApplication")]
        public void SetApplicationFbList(DtmMethodArgument arg)
        {
            InstanceVariable fbListVar = arg.Variables.GetVariable("FbList");
            if (fbListVar == null)
                return;
            ByteArray fbList = new ByteArray(fbListVar.ValueStr);
            string before = fbList.StringValue;
            bool twoChannel = IsTwoChannelApplication(arg);
            int maxFb = IntOf(arg.Variables.GetVariable("MaxFbCount"));
            for (int fbNo = 1; fbNo <= maxFb; fbNo++)
            {
                if (IsFbApplicationElement(arg, fbNo))
                    fbList.SetBit(fbNo - 1, true);
                else if (twoChannel)
                    fbList.SetBit(fbNo - 1, false);
            }
            if (fbList.StringValue != before)
                fbListVar.SetOfflineValue(fbList.StringValue);
        }

        /// <summary>
        /// The relays are AB 8 to 13 (SetNewApplicationToDefault), as far as the device has AB
        /// blocks (MaxAbCount).
        /// </summary>
        [DtmFunction("Anzahl der Relais setzen")]
        [UsedVariables("MaxAbCount,MaxRelaisCount")]
        [UsedFunctions("")]
        public void SetMaxRelaisCount(DtmMethodArgument arg)
        {
            SetMaxOutputCount(arg, "MaxRelaisCount", 8, 13);
        }

        /// <summary>
        /// The current outputs are AB 2 to 4, as far as the device has AB blocks.
        /// </summary>
        [DtmFunction("Anzahl der Stromausgänge setzen")]
        [UsedVariables("MaxAbCount,MaxStromCount")]
        [UsedFunctions("")]
        public void SetMaxCurrentCount(DtmMethodArgument arg)
        {
            SetMaxOutputCount(arg, "MaxStromCount", 2, 4);
        }

        private static void SetMaxOutputCount(DtmMethodArgument arg, string countName, int firstAb, int lastAb)
        {
            InstanceVariable count = arg.Variables.GetVariable(countName);
            if (count == null)
                return;
            int maxAb = System.Math.Min(IntOf(arg.Variables.GetVariable("MaxAbCount")), lastAb);
            int value = System.Math.Max(0, maxAb - firstAb + 1);
            if (count.ValueInt != value)
                count.SetOfflineValue(value);
        }

        /// <summary>
        /// A new application starts with its totalizers off, so the display shows the view
        /// without totalizer (PostEditTotalizerEnabled, disabled).
        /// </summary>
        [DtmFunction("Anzeige der Anwendung vorbelegen")]
        [UsedVariables("DisplayViewAb20SourceType,DisplayViewAb23SourceType,DisplayView1MeasCount")]
        [UsedFunctions("")]
        public void SetDefaultDisplayView(DtmMethodArgument arg)
        {
            arg.Variables.GetVariable("DisplayViewAb20SourceType")?.SetOfflineValue(0);
            arg.Variables.GetVariable("DisplayViewAb23SourceType")?.SetOfflineValue(0);
            arg.Variables.GetVariable("DisplayView1MeasCount")?.SetOfflineValue(2);
        }

        /// <summary>
        /// A new application starts with the data logger (MB 1, MbType 1) off.
        /// </summary>
        [DtmFunction("Datenlogger der Anwendung vorbelegen")]
        [UsedVariables("MbType")]
        [UsedFunctions("")]
        public void SetDefaultMbType(DtmMethodArgument arg)
        {
            arg.Variables.GetVariable("MbType", "MB", 1)?.SetOfflineValue(0);
        }

        /// <summary>
        /// After the data logger was switched (MbType of MB 1), the new type is written to the
        /// device.
        /// </summary>
        [DtmFunction("PostEdit MbType")]
        [UsedVariables("MbType")]
        [UsedFunctions("")]
        public void PostEditMbType(DtmMethodArgument arg)
        {
            arg.Variables.GetVariable("MbType", "MB", 1)?.SetOfflineChanged();
        }

        /// <summary>
        /// The scaling units of the scaling unit group (FbScalingUnitGroupSel) of the measuring
        /// point.
        /// </summary>
        [DtmFunction("Skalierungseinheiten der Messstelle")]
        [UsedVariables("FbScalingUnitGroupSel")]
        [UsedFunctions("SkalierungsMehListe")]
        public SelectionList FbScalingUnitList(DtmMethodArgument arg)
        {
            return SkalierungsMehListe(arg, IntOf(arg.Variables.GetVariable("FbScalingUnitGroupSel", "FB", arg.BlockNo)), "");
        }

        /// <summary>
        /// The scaling units of the group chosen for a measuring point (block above 0) or for
        /// the device (ScalingUnitGroupSel).
        /// </summary>
        [DtmFunction("Skalierungseinheiten")]
        [UsedVariables("FbScalingUnitGroupSel,ScalingUnitGroupSel")]
        [UsedFunctions("FbScalingUnitList,SkalierungsMehListe")]
        public SelectionList SkalierungMasseinheit(DtmMethodArgument arg)
        {
            if (arg.BlockNo > 0)
                return FbScalingUnitList(arg);
            return SkalierungsMehListe(arg, IntOf(arg.Variables.GetVariable("ScalingUnitGroupSel")), "");
        }

        /// <summary>
        /// After the scaling unit of a measuring point changed, the outputs showing it take the
        /// new unit.
        /// </summary>
        [DtmFunction("Skalierungseinheit geändert")]
        [UsedVariables("FbScalingUnitSel")]
        [UsedFunctions("ChangeAbUnitValue")]
        public void ChangeSkalUnit(DtmMethodArgument arg)
        {
            if (arg.BlockNo > 0)
                ChangeAbUnitValue(arg, arg.BlockNo);
        }

        /// <summary>
        /// The values of measuring point mst a display can show, numbered as TrendValueSel
        /// (DeviceTrendUnitCode): 0 measured value, 3 scaled value, 19 and 20 the totalizers
        /// while they are on.
        /// </summary>
        public SelectionList DisplayViewMeasuredVariablesList(DtmMethodArgument arg, int mst)
        {
            SelectionList list = new SelectionList();
            list.Items.Add(new SelctionListItem(0, arg.Dictionary.Text("3804")));
            list.Items.Add(new SelctionListItem(3, arg.Dictionary.Text("10")));
            if (IntOf(arg.Variables.GetVariable("FbTotalizerEnabled", "FB", mst)) == 1)
                list.Items.Add(new SelctionListItem(19, arg.Dictionary.Text("devB_sId_121")));
            if (IntOf(arg.Variables.GetVariable("FbTotalizer2Enabled", "FB", mst)) == 1)
                list.Items.Add(new SelctionListItem(20, arg.Dictionary.Text("DevA_sId_151001_153404")));
            return list;
        }
    }
}
