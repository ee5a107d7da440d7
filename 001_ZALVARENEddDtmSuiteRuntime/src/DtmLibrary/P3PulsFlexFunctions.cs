/*
 * Answers capability and visibility questions for the Puls, Flex and Son measuring families. It
 * does this by checking the sub-device type id from the context and, where needed, instance
 * variables such as FirmwareVersion, MediumType and ApplicationTypeLiquids. Firmware-dependent
 * checks build a DeviceVersionInfo and compare its Composite against a per-family threshold, while
 * Flex devices often get a fixed answer before any version is read. Several predicates are built
 * on IsInterfaceApp, so changing its rule also shifts the negated, HART/Modbus, service and
 * page-visibility variants. MeasValueList parses the type id once into a ZalvarenSubDeviceId and
 * picks the displayed values first by measuring type, then by bus type.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    using System;
    using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
    using ZALVAREN.EddDtmSuite.Runtime.Variables;


	public partial class P3PulsFlexFunctions : P3Functions
	{
        /// <summary>
        /// Adds no setup of its own; all initialisation comes from the P3Functions base
        /// constructor.
        /// </summary>
        public P3PulsFlexFunctions() : base()
        {

        }

		
		#region DtmFunction Methods
		
        #region Allgemeine Funktionen, auch für JÜG

        /// <summary>
        /// Returns the lowest firmware Composite at which echo curve storage counts as present:
        /// Puls gets 4009902, a Flex HART sub-device 70001, any other Flex 0, and any other type
        /// 9999999. A caller's &gt;= comparison then fails for such a type unless Composite reaches
        /// 9999999. It is static, so EchoCurveStorageAvailable and FalseEchoCurveStorageAvailable
        /// both call it without an instance.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("IsPuls,IsFlex,IsHartDevice")]
        public static int VersionEchoCurveStorageSupported(string subDeviceId)
        {
            if (IsPuls(subDeviceId))
            {
                return 4009902;
            }
            else if (IsFlex(subDeviceId))
            {
                // The HART check needs the parsed id object, whereas IsPuls and IsFlex work on the
                // raw string.
                ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(subDeviceId);

                if (zalvarenSubDeviceId.IsHartDevice())
                {
                    return 70001;
                }
                else
                {
                    return 0;
                }
            }

            return 9999999;
        }

        /// <summary>
        /// Threshold for parameter change events. The shown caller consults it only for Puls
        /// devices, so there the Flex result of 0 and the fallback 9999999 are not reached.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("IsPuls,IsFlex")]
        private static int VersionParameterChangeEventsSupported(string subDeviceId)
        {
            if (IsPuls(subDeviceId))
            {
                return 4009902;
            }
            else if(IsFlex(subDeviceId))
            {
                return 0;
            }

            return 9999999;
        }

        /// <summary>
        /// Puls devices pass only when the firmware Composite reaches the threshold: for example,
        /// 4009902 gives true and 4009901 gives false. Flex devices get true without a version
        /// check, and every other type gets false.
        /// </summary>
        [DtmFunction("Prüft ob Parameteränderungsspeicher verfügbar ist")]
        [UsedVariables("FirmwareVersion")]
        [UsedFunctions("IsPuls,VersionParameterChangeEventsSupported,IsFlex")]
        public override bool CheckParameterChangeEventsSupported(DtmMethodArgument arg)
        {
            if (IsPuls(arg.Context.DeviceTypeId))
            {
                // This check passes the firmware variable's string value to DeviceVersionInfo,
                // while the echo-curve checks below pass its integer value.
                DeviceVersionInfo deviceVersion = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueStr, true);
                return deviceVersion.Composite >= VersionParameterChangeEventsSupported(arg.Context.DeviceTypeId);
            }
            else if (IsFlex(arg.Context.DeviceTypeId))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// When EchoCurveAvailable reports false, the answer is false before the firmware variable
        /// is read. A Flex type that passes that gate gets true with no version comparison.
        /// </summary>
        [DtmFunction("Prüft ob Echokurvenspeicher verfügbar ist")]
        [UsedVariables("FirmwareVersion")]
        [UsedFunctions("EchoCurveAvailable,IsFlex,VersionEchoCurveStorageSupported")]
        public override bool EchoCurveStorageAvailable(DtmMethodArgument arg)
        {

            if (!this.EchoCurveAvailable(arg.Context.DeviceTypeId))
            {
                return false;
            }

            if (IsFlex(arg.Context.DeviceTypeId))
            {
                return true;
            }
            // Only non-Flex types get here. A Puls device needs a Composite of at least 4009902; a
            // type that is neither family is compared against 9999999.
            DeviceVersionInfo deviceVersion = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueInt, true);
            return deviceVersion.Composite >= VersionEchoCurveStorageSupported(arg.Context.DeviceTypeId);
        }

        /// <summary>
        /// Uses the same EchoCurveAvailable gate and the same Puls firmware threshold as
        /// EchoCurveStorageAvailable. For Flex, the answer depends only on IsSIL: SIL devices get
        /// false and the rest get true.
        /// </summary>
        [DtmFunction("Prüft ob Störechokurvenspeicher verfügbar ist")]
        [UsedVariables("FirmwareVersion")]
        [UsedFunctions("EchoCurveAvailable,IsFlex,IsSIL")]
        public override bool FalseEchoCurveStorageAvailable(DtmMethodArgument arg)
        {
            if (!EchoCurveAvailable(arg.Context.DeviceTypeId))
            {
                return false;
            }

            if(P3Functions.IsFlex(arg.Context.DeviceTypeId))
            {
                if (this.IsSIL(arg))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            DeviceVersionInfo deviceVersion = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueInt, true);
            return deviceVersion.Composite >= P3PulsFlexFunctions.VersionEchoCurveStorageSupported(arg.Context.DeviceTypeId);
        }

        /// <summary>
        /// Because &amp;&amp; short-circuits, IsSIL is evaluated only for Flex types. The result is
        /// true only when both conditions hold.
        /// </summary>
        [DtmFunction("Prüft ob der Elektroniktausch für SIL-Geräte verfügbar ist")]
        [UsedVariables("")]
        [UsedFunctions("IsFlex,IsSIL")]
        public override bool HwExchangeSILAvailable(DtmMethodArgument arg)
        {
            if (IsFlex(arg.Context.DeviceTypeId) && IsSIL(arg))
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        #endregion
        #region NUR FÜR FLEX
        //only for FLEX

        [DtmFunction("Funktionserweiterung für FLEX implementiert")]
        [UsedVariables("FirmwareVersion")]
        [UsedFunctions("IsFlex")]
        public bool IsFlexRevision2(DtmMethodArgument arg)
        {
            // Non-Flex types return true before the firmware is read, so only Flex devices are
            // held to a threshold. The threshold is picked by exact type id, and a Flex id not
            // listed in the switch keeps the initial 1020000. Example: type "35180" with Composite
            // 30100 gives true, and 30099 gives false.
            int vergleichswert = 1020000;
                        
            if (IsFlex(arg.Context.DeviceTypeId))
            {
                switch(arg.Context.DeviceTypeId)
                {
                    case "31180": vergleichswert = 1020000; break;
                    case "31181": vergleichswert = 1010000; break;
                    case "32180": vergleichswert = 1010000; break;
                    case "34180": vergleichswert = 1020000; break;
                    case "35180": vergleichswert = 30100; break;
                }
            }
            else
            {
                return true;
            }

            // The firmware is read only on the Flex path, so a missing FirmwareVersion matters
            // only for Flex types.
            DeviceVersionInfo deviceVersion = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueInt, true);
            return deviceVersion.Composite >= vergleichswert;
        }

        [DtmFunction("Funktionserweiterung für FLEX implementiert")]
        [UsedVariables("FirmwareVersion")]
        [UsedFunctions("IsFlex")]
        public bool IsFlexRevision3(DtmMethodArgument arg)
        {
            // Same structure as IsFlexRevision2, with each threshold one step higher. For example,
            // "31181" goes from 1010000 to 1020000 and "35180" goes from 30100 to 30101. Unlisted
            // Flex ids keep 1030000, and non-Flex types return true.
            int vergleichswert = 1030000;

            if (IsFlex(arg.Context.DeviceTypeId))
            {
                switch (arg.Context.DeviceTypeId)
                {
                    case "31180": vergleichswert = 1030000; break;
                    case "31181": vergleichswert = 1020000; break;
                    case "32180": vergleichswert = 1020000; break;
                    case "34180": vergleichswert = 1030000; break;
                    case "35180": vergleichswert = 30101; break;
                }
            }
            else
            {
                return true;
            }

            DeviceVersionInfo deviceVersion = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueInt, true);
            return deviceVersion.Composite >= vergleichswert;
        }

        /// <summary>
        /// Because IsFlexRevision3 returns true for every non-Flex type, this returns false for
        /// them. It can be true only for a Flex device whose firmware is below its threshold.
        /// </summary>
        [DtmFunction("Funktionserweiterung für FLEX implementiert")]
        [UsedVariables("")]
        [UsedFunctions("IsFlexRevision3")]
        public bool IsNotFlexRevision3(DtmMethodArgument arg)
        {
            return !IsFlexRevision3(arg);
        }
        #endregion

        #region Allgemein

		/// <summary>
		/// Copies the type id of thisDeviceInfo, as a string, into the DeviceTypeId instance
		/// variable. If that variable is absent, nothing is written and no error is raised.
		/// </summary>
		[DtmFunction("Defaultwerte setzten die durch Spezialisierungen nicht möglich sind")]
		[UsedVariables("DeviceTypeId")]
		[UsedFunctions("")]
		public override void SetSpecialDefaultValues(DtmMethodArgument arg, VvoDeviceTypeInfo thisDeviceInfo)
		{
			InstanceVariable iv = arg.Variables.GetVariable("DeviceTypeId");
            if (iv != null)
            {
                iv.ValueStr = thisDeviceInfo.DeviceTypeId;
            }
		}

		/// <summary>
		/// Rührt vom aufgesplitteten Messprinzip her
		/// aut in DTM-Catalog -> wird verwendet als condition für ein Element
		/// </summary>
		[DtmFunction("Elektroniktausch existiert für diesen Device-Type")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public override bool HardwareExchangeSupported(DtmContext context)
		{
			// The three listed type ids report false whatever the vendor setting is. Every other
			// id returns the vendor's HardwareExchangeFunction flag, so excluding another type
			// means adding a case here.
			switch (context.DeviceTypeId)
			{
				case "11171":  //SR 68 Profibus
					return false;
				case "12171":  // SR 68 Foundation Fieldbus
					return false;
				case "14171":  // SR 68 Modbus
					return false;
				default:
					return context.DtmVendor.HardwareExchangeFunction;
			}
		}

		/// <summary>
		/// Function for checking whether the subDevice is a SR B68
		/// </summary>
		/// <returns>
		/// True - if SubDevice is a SR B68
		/// </returns>
		[DtmFunction("Gerätetyp Short Range Radar")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public bool IsSR68(string subDevTypeId)
		{
			// Takes a raw type id string rather than a context and matches it exactly against
			// three values. Any other string, including one that differs only in spacing, gives
			// false.
			switch (subDevTypeId)
			{
				case "11172":
				case "12172":
				case "14172":
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// true if the device is a FLEX, the medium is a liquid and the application is set to InterfaceMeasurement
		/// </summary>
		[DtmFunction("Anwendung Trennschichtmessung")]
		[UsedVariables("MediumType,ApplicationTypeLiquids")]
		[UsedFunctions("IsFlex")]
		public override bool IsInterfaceApp(DtmMethodArgument arg)
		{
			// Needs three things: a MediumType variable, a Flex type, and a Liquid medium. When
			// MediumType is missing, the method returns false without checking the device family.
			// Example: Flex, Liquid, ApplicationTypeLiquids 3 gives true; the same with 1 gives
			// false.
			InstanceVariable iv_mt = arg.Variables.GetVariable("MediumType");
            if (iv_mt != null)
            {
                if (P3Functions.IsFlex(arg.Context.DeviceTypeId))
                {
                    if (iv_mt.ValueInt == (int)InstanceVariables.MediumTypeList.Liquid)
                    {
                        int typeval = arg.Variables.GetVariable("ApplicationTypeLiquids").ValueInt;
                        // Only values 2 and 3 count. Any other value, including 0, falls through
                        // to false.
                        if (typeval == 2 || typeval == 3)
                        {
                            return true;
                        }
                    }
                }
            }
			return false;
		}

		
		[DtmFunction("Anwendung nicht Trennschichtmessung")]
		[UsedVariables("")]
		[UsedFunctions("IsInterfaceApp")]
		public override bool IsNotInterfaceApp(DtmMethodArgument arg)
		{
			// Also true for non-Flex devices and whenever MediumType is absent, since
			// IsInterfaceApp returns false in those cases.
			return !IsInterfaceApp(arg);
		}

		/// <summary>
		/// true if InterfaceMeasurement is set
		/// & HART- or Modbus-SubDevice
		/// </summary>
		[DtmFunction("Anwendung Trennschichtmessung & HART")]
		[UsedVariables("")]
		[UsedFunctions("IsInterfaceApp,IsHart,IsModbus")]
		public bool IsHartInterfaceApp(DtmMethodArgument arg)
		{
            // IsInterfaceApp is tested first, so IsHart and IsModbus are consulted only for a Flex
            // liquid device with an interface application.
            if(IsInterfaceApp(arg))
            {
                if (IsHart(arg) || IsModbus(arg))
                {
                    return true;
                }
            }
            return false;
		}

		/// <summary>
		/// true if InterfaceMeasurement is set
		/// & ZalvarenService
		/// </summary>
		[DtmFunction("Anwendung Trennschichtmessung & ZalvarenService")]
		[UsedVariables("")]
		[UsedFunctions("IsInterfaceApp,IsZalvarenService")]
		public bool IsZalvarenServiceInterfaceApp(DtmMethodArgument arg)
		{
            // Same nesting as IsHartInterfaceApp, but with IsZalvarenService as the second
            // condition.
            if(IsInterfaceApp(arg))
            {
                if(IsZalvarenService(arg))
                {
                    return true;
                }
            }

            return false;
		}

		[DtmFunction("Nur bei Anwendung Trennschichtmessung & App-Bedienung sichtbar")]
		[UsedVariables("")]
		[UsedFunctions("IsInterfaceApp,IsGenericView")]
		public bool MesswerteP3Group01Visible(DtmMethodArgument arg)
		{
            // Needs both the interface application and IsGenericView. The documentation variant
            // below drops the IsGenericView condition, so documentation shows the page whenever
            // interface measurement is active.
            if (IsInterfaceApp(arg))
            {
                if (IsGenericView(arg))
                {
                    return true;
                }
            }

            return false;
		}

		[DtmFunction("Sichtbarkeit der Messwertseite speziell für die Dokumentation bei Anwendung Trennschichtmessung")]
		[UsedVariables("")]
		[UsedFunctions("IsInterfaceApp")]
		public bool MesswerteP3Group01DocumentationVisible(DtmMethodArgument arg)
		{
            if(IsInterfaceApp(arg))
            {
                return true;
            }

			return false;
		}

		[DtmFunction("Prüft ob ein zweiter Stromausgang möglich ist")]
		[UsedVariables("DeviceConfig_AdditionalElectronicsType")]
		[UsedFunctions("IsFlex,IsHart")]
		public override bool ShowConfigurationOutput2(DtmMethodArgument arg)
		{
			// Only whether the DeviceConfig_AdditionalElectronicsType variable exists matters; its
			// value is never read. Example: a Flex HART device that has the variable gets true,
			// and one without it gets false.
			bool testValue = false;
			if (P3Functions.IsFlex(arg.Context.DeviceTypeId) && IsHart(arg))
			{
				if(arg.Variables.GetVariable("DeviceConfig_AdditionalElectronicsType")!=null)
                { testValue = true; }
			}

			return testValue;
		}

		[DtmFunction("Liste der Messwerte die im DTM angezeigt werden")]
		[UsedVariables("")]
		[UsedFunctions("IsHart,ERLevelValueVisible,CurrentOutput2Visible")]
		public override MvItemInfoList MeasValueList(DtmMethodArgument arg)
		{
			// Bus type and measuring type both come from this one parse of the context type id, so
			// every branch below depends on that id alone.
			ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.BusTypes bt = zalvarenSubDeviceId.BusType;
            ZalvarenSubDeviceId.MeasuringTypes mt = zalvarenSubDeviceId.MeasType;

			// Starts empty. A measuring type other than flex, puls or son leaves it empty, and the
			// method returns an empty list rather than null.
			MvItemInfoList retList = new MvItemInfoList();

            switch(mt)
            {
                case ZalvarenSubDeviceId.MeasuringTypes.flex:
                    #region Flex

                    //Trennschicht Blöcke ganz oben
                    if (IsInterfaceApp(arg))
                    {
                        // Items appear in the order they are added, so in interface mode the
                        // interface values come before the level values.
                        // Interface_ScaledValue_Value is added only for HART or Modbus.
                        retList.Items.Add(new MvItemInfo("Interface_PhysicalDistanceAndHeightValues_Value2", arg.Dictionary.Text("editor1_sId_120312_175627"))); //170
                        retList.Items.Add(new MvItemInfo("Interface_ProportionalValueAndLinValues_Value1", arg.Dictionary.Text("editor1_sId_120312_175433"))); //173
                        retList.Items.Add(new MvItemInfo("Interface_ProportionalValueAndLinValues_Value2", arg.Dictionary.Text("editor1_sId_120312_175718"))); //174
                        retList.Items.Add(new MvItemInfo("Interface_PhysicalDistanceAndHeightValues_Value1", arg.Dictionary.Text("editor1_sId_120104_163446"))); //175
                        if (IsHart(arg) || IsModbus(arg))
                        {
                            retList.Items.Add(new MvItemInfo("Interface_ScaledValue_Value", arg.Dictionary.Text("editor1_sId_120312_173130"))); //263
                        }
                        retList.Items.Add(new MvItemInfo("Interface_ReliabilityValue_Value", arg.Dictionary.Text("editor1_sId_120312_175828"))); //178
                        retList.Items.Add(new MvItemInfo("LayerThicknessValue_Value", arg.Dictionary.Text("editor1_sId_120312_175900"))); //179
                    }

                    //Grenzschichthöhenmessung hier die eine x beliebige Werte (auch wenn blockiert wegen condition)
                    switch (bt)
                    {//170
                        // The three HART bus types share one branch. Example: a HART Flex in
                        // interface mode gets 7 interface items plus 8 here, 15 in total. That
                        // rises to 17 when ERLevelValueVisible and CurrentOutput2Visible are both
                        // true.
                        case ZalvarenSubDeviceId.BusTypes.hart4L:
                        case ZalvarenSubDeviceId.BusTypes.hart2L1:
                        case ZalvarenSubDeviceId.BusTypes.hart2L2:
                            //siehe auch s(Interface)P3Group01, weil immer verwendet wenn anwendung aus hier auf "hard" zugegriffen wird
                            retList.Items.Add(new MvItemInfo("Level_PhysicalDistanceAndHeightValues_Value2", arg.Dictionary.Text("editor1_sId_120313_080236")));
                            retList.Items.Add(new MvItemInfo("Level_ProportionalValueAndLinValues_Value1", arg.Dictionary.Text("editor1_sId_120313_080055")));//183
                            retList.Items.Add(new MvItemInfo("Level_ProportionalValueAndLinValues_Value2", arg.Dictionary.Text("editor1_sId_120313_080132")));//184
                            retList.Items.Add(new MvItemInfo("Level_PhysicalDistanceAndHeightValues_Value1", arg.Dictionary.Text("editor1_sId_120105_151012")));//185
                            retList.Items.Add(new MvItemInfo("Level_ScaledValue_Value", arg.Dictionary.Text("editor1_sId_120313_080202")));//269
                            retList.Items.Add(new MvItemInfo("Level_ReliabilityValue_Value", arg.Dictionary.Text("editor1_sId_120312_175803")));//188
                            retList.Items.Add(new MvItemInfo("ElectronicTemperatureValue_Value", arg.Dictionary.Text("editor2_sId_205")));//206

                            if (this.ERLevelValueVisible(arg))
                            {
                                retList.Items.Add(new MvItemInfo("DielectricityValue_Value", arg.Dictionary.Text("editor1_sId_120105_160052")));
                            }
                            retList.Items.Add(new MvItemInfo("MainCurrentValue_Value", arg.Dictionary.Text("3502")));
                            if (this.CurrentOutput2Visible(arg))
                            {
                                retList.Items.Add(new MvItemInfo("SecondCurrent_Value_Value", arg.Dictionary.Text("editor1_sId_111021_162327")));
                            }
                            break;
                        // Profibus uses the PA_TB1 variables instead of the proportional,
                        // linearised and scaled level values, and adds no current values. The
                        // display texts are the same as in the FF branch.
                        case ZalvarenSubDeviceId.BusTypes.pb:
                            //siehe auch s(Interface)P3Group01
                            retList.Items.Add(new MvItemInfo("Level_PhysicalDistanceAndHeightValues_Value2", arg.Dictionary.Text("editor1_sId_120313_080236")));
                            retList.Items.Add(new MvItemInfo("PA_TB1_SecondaryValue1_Value", arg.Dictionary.Text("editor1_sId_130121_144114")));
                            retList.Items.Add(new MvItemInfo("PA_TB1_PrimaryValue_Value", arg.Dictionary.Text("editor1_sId_130121_144216")));
                            retList.Items.Add(new MvItemInfo("PA_TB1_SecondaryValue2_Value", arg.Dictionary.Text("editor1_sId_130121_144033")));
                            retList.Items.Add(new MvItemInfo("Level_ReliabilityValue_Value", arg.Dictionary.Text("editor1_sId_120312_175803")));

                            if (this.ERLevelValueVisible(arg))
                            {
                                retList.Items.Add(new MvItemInfo("DielectricityValue_Value", arg.Dictionary.Text("editor1_sId_120105_160052")));
                            }
                            retList.Items.Add(new MvItemInfo("ElectronicTemperatureValue_Value", arg.Dictionary.Text("editor2_sId_205")));
                            break;
                        // Mirrors the Profibus branch, with FF_TB1 variable names in place of
                        // PA_TB1.
                        case ZalvarenSubDeviceId.BusTypes.ff:
                            //siehe auch s(Interface)P3Group01
                            retList.Items.Add(new MvItemInfo("Level_PhysicalDistanceAndHeightValues_Value2", arg.Dictionary.Text("editor1_sId_120313_080236")));
                            retList.Items.Add(new MvItemInfo("FF_TB1_SecondaryValue1_Value", arg.Dictionary.Text("editor1_sId_130121_144114")));//183
                            retList.Items.Add(new MvItemInfo("FF_TB1_PrimaryValue_Value", arg.Dictionary.Text("editor1_sId_130121_144216")));//184
                            retList.Items.Add(new MvItemInfo("FF_TB1_SecondaryValue2_Value", arg.Dictionary.Text("editor1_sId_130121_144033")));//185
                            retList.Items.Add(new MvItemInfo("Level_ReliabilityValue_Value", arg.Dictionary.Text("editor1_sId_120312_175803")));//188

                            if (this.ERLevelValueVisible(arg))
                            {
                                retList.Items.Add(new MvItemInfo("DielectricityValue_Value", arg.Dictionary.Text("editor1_sId_120105_160052")));
                            }
                            retList.Items.Add(new MvItemInfo("ElectronicTemperatureValue_Value", arg.Dictionary.Text("editor2_sId_205")));
                            break;
                        // Matches the HART list without MainCurrentValue or the second current,
                        // and adds DielectricityValue after the temperature rather than before it.
                        case ZalvarenSubDeviceId.BusTypes.modbus:
                            retList.Items.Add(new MvItemInfo("Level_PhysicalDistanceAndHeightValues_Value2", arg.Dictionary.Text("editor1_sId_120313_080236"))); //170
                            retList.Items.Add(new MvItemInfo("Level_ProportionalValueAndLinValues_Value1", arg.Dictionary.Text("editor1_sId_120313_080055"))); //173
                            retList.Items.Add(new MvItemInfo("Level_ProportionalValueAndLinValues_Value2", arg.Dictionary.Text("editor1_sId_120313_080132"))); //174
                            retList.Items.Add(new MvItemInfo("Level_PhysicalDistanceAndHeightValues_Value1", arg.Dictionary.Text("editor1_sId_120105_151012"))); //175
                            retList.Items.Add(new MvItemInfo("Level_ScaledValue_Value", arg.Dictionary.Text("editor1_sId_120313_080202"))); //269
                            retList.Items.Add(new MvItemInfo("Level_ReliabilityValue_Value", arg.Dictionary.Text("editor1_sId_120312_175803"))); //176
                            retList.Items.Add(new MvItemInfo("ElectronicTemperatureValue_Value", arg.Dictionary.Text("editor2_sId_205")));

                            if (this.ERLevelValueVisible(arg))
                            {
                                retList.Items.Add(new MvItemInfo("DielectricityValue_Value", arg.Dictionary.Text("editor1_sId_120105_160052"))); //205
                            }
                            break;
                        // For any other bus type, a Flex device gets only the interface items, if
                        // any were added above.
                        default:
                            break;
                    }
                    #endregion
                    break;
                case ZalvarenSubDeviceId.MeasuringTypes.puls:
                case ZalvarenSubDeviceId.MeasuringTypes.son:
                    #region Puls/Son
                    // Ist default bei manchen Protokolltypen mit drinnen (hart, erweitert hart, 4L)
                    retList.Items.Add(new MvItemInfo("Level", arg.Dictionary.Text("2003")));

                    // Level has already been added for every Puls/Son bus type, so an unlisted bus
                    // type returns a list containing Level alone. Example: a Profibus Puls device
                    // gets Level, Distance and the six PA values, 8 items in total.
                    switch (bt)
                    {
                        case ZalvarenSubDeviceId.BusTypes.hart4L:
                        case ZalvarenSubDeviceId.BusTypes.hart2L1:
                        case ZalvarenSubDeviceId.BusTypes.hart2L2:
                            retList.Items.Add(new MvItemInfo("Distance", arg.Dictionary.Text("8")));
                            retList.Items.Add(new MvItemInfo("Current", arg.Dictionary.Text("18")));
                            retList.Items.Add(new MvItemInfo("Percent", arg.Dictionary.Text("9")));
                            retList.Items.Add(new MvItemInfo("LinPercent", arg.Dictionary.Text("11")));
                            retList.Items.Add(new MvItemInfo("Scaled", arg.Dictionary.Text("10")));
                            break;
                        case ZalvarenSubDeviceId.BusTypes.pb:
                            retList.Items.Add(new MvItemInfo("Distance", arg.Dictionary.Text("8")));
                            retList.Items.Add(new MvItemInfo("PA_TB1_SecondaryValue2_Value", arg.Dictionary.Text("46")));
                            retList.Items.Add(new MvItemInfo("PA_TB1_SecondaryValue1_Value", arg.Dictionary.Text("47")));
                            retList.Items.Add(new MvItemInfo("PA_TB1_PrimaryValue_Value", arg.Dictionary.Text("48")));
                            retList.Items.Add(new MvItemInfo("PA_FB1_Out_Value", arg.Dictionary.Text("editor1_sId_429")));
                            retList.Items.Add(new MvItemInfo("PA_FB2_Out_Value", arg.Dictionary.Text("editor1_sId_430")));
                            retList.Items.Add(new MvItemInfo("PA_FB3_Out_Value", arg.Dictionary.Text("editor1_sId_431")));
                            break;
                        case ZalvarenSubDeviceId.BusTypes.ff:
                            retList.Items.Add(new MvItemInfo("Distance", arg.Dictionary.Text("8")));
                            retList.Items.Add(new MvItemInfo("FF_TB1_SecondaryValue2_Value", arg.Dictionary.Text("46")));
                            retList.Items.Add(new MvItemInfo("FF_TB1_SecondaryValue1_Value", arg.Dictionary.Text("47")));
                            retList.Items.Add(new MvItemInfo("FF_TB1_PrimaryValue_Value", arg.Dictionary.Text("48")));
                            retList.Items.Add(new MvItemInfo("FF_FB1_Out_Value", arg.Dictionary.Text("editor1_sId_429")));
                            retList.Items.Add(new MvItemInfo("FF_FB2_Out_Value", arg.Dictionary.Text("editor1_sId_430")));
                            retList.Items.Add(new MvItemInfo("FF_FB3_Out_Value", arg.Dictionary.Text("editor1_sId_431")));
                            break;
                    }
                    #endregion
                    break;
            }
			// The caller gets the list in insertion order, with no sorting and no duplicate check.
			return retList;	
		}
		
		#endregion Allgemein

		#endregion DtmFunction Methods
	}
}
