using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.Text;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// The device functions and hooks that the families override, with what a family gets that
    /// does not: a feature it does not declare is not available or not visible, a list it does not
    /// declare is empty, a hook it does not need does nothing.
    /// </summary>
    public partial class DtmMethodsBase
    {
        #region Availability of DTM functions (by device type id)

        public virtual bool DtmTrendAvailable(string subDeviceTypeId)
        {
            return false;
        }

        public virtual bool EchoCurveAvailable(string subDeviceTypeId)
        {
            return false;
        }

        public virtual bool FalseSignalCurveAvailable(string subDeviceTypeId)
        {
            return false;
        }

        public virtual bool ServiceRecordingAvailable(string subDeviceTypeId)
        {
            return false;
        }

        public virtual bool HardwareExchangeSupported(DtmContext context)
        {
            return false;
        }

        /// <summary>
        /// Name of the configuration page of the family; "" where it has none.
        /// </summary>
        public virtual string ConfigPageName(DtmContext context)
        {
            return "";
        }

        /// <summary>
        /// The configuration page is shown where the family names one.
        /// </summary>
        public virtual bool ConfigPageVisible(DtmContext context)
        {
            return !string.IsNullOrEmpty(ConfigPageName(context));
        }

        /// <summary>
        /// Whether the device type is approved for WHG (TypeData.ApprovalWhg); the families narrow
        /// it down by bus and measuring principle.
        /// </summary>
        public virtual bool CheckWhg(DtmContext context, int version)
        {
            return context.TypeData != null && context.TypeData.ApprovalWhg;
        }

        #endregion

        #region Device functions: visibility and availability

        [DtmFunction("Funktion Echokurvenspeicher verfügbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool EchoCurveStorageAvailable(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Funktion Störsignalspeicher verfügbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool FalseEchoCurveStorageAvailable(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Gerätetausch SIL verfügbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool HwExchangeSILAvailable(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Gerätespeicher verfügbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool DeviceMemoryAvailable(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Echtzeituhr verfügbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool RealTimeClockAvailable(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Linearisierungsassistent verfügbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool LinearizationAssistentAvailable(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Seriennummer als Text verfügbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool SerialnumberAsciiAvailable()
        {
            return false;
        }

        [DtmFunction("Ereignisse Parameteränderung unterstützt")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool CheckParameterChangeEventsSupported(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Ereignisse Sicherheitsänderung unterstützt")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool CheckSecurityChangeEventsSupported(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Bedienmenü Hauptbedienung sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool MainOperationVisible(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Bargraph Messwert sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool IsMeasuredValueBarGraphVisible(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Bargraph Messwert Trennschicht sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool IsMeasuredValueInterfaceBarGraphVisible(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Simulationswert sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool SimulationValueVisible(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Auswahl des Simulationsmesswerts sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool SimulationMeasuredValueSelectionVisible(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Zusatzelektronik sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool AddElectronicsVisible(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Konfiguration Ausgang 2 anzeigen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool ShowConfigurationOutput2(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("HART sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool HartVisible(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("HART Burstmode sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool HartBurstmodeVisible(DtmMethodArgument arg)
        {
            return false;
        }

        public virtual bool HartBurstMsgTriggerValueVisible(DtmMethodArgument arg, int msgNo)
        {
            return false;
        }

        [DtmFunction("Einstellungen der Anzeigebereiche sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool DisplayAreasSettingsVisible(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Freigabemodus SIL im Prüfassistenten sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool ProofAssistApprovalModeSilVisible(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("APN des PPP-Modems änderbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool PppModemApnEnabled(DtmMethodArgument arg)
        {
            return false;
        }

        /// <summary>
        /// No interface (two-layer) measurement: true unless the family offers one.
        /// </summary>
        [DtmFunction("Keine Trennschichtanwendung")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool IsNotInterfaceApp(DtmMethodArgument arg)
        {
            return true;
        }

        /// <summary>
        /// Whether parName is a unit that is shown next to its min/max values.
        /// </summary>
        public virtual bool IsMinMaxUnitInfo(DtmMethodArgument arg, string parName)
        {
            return false;
        }

        /// <summary>
        /// Whether a detailed device state belongs to the states the metrology list shows; the
        /// families leave out the states their device cannot have.
        /// </summary>
        public virtual bool IsValidMetrologieStateNo(DtmMethodArgument arg, string detailedState)
        {
            return true;
        }

        #endregion

        #region Checks

        /// <summary>
        /// Units restricted to SI units (imperial units are then not offered).
        /// </summary>
        [DtmFunction("Einheiten auf SI-Einheiten beschränkt")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool CheckSiUnit(DtmMethodArgument arg)
        {
            return false;
        }

        /// <summary>
        /// Whether the device is a SIL device (TypeData.ApprovalSil); the families narrow it down
        /// by firmware.
        /// </summary>
        [DtmFunction("SIL-Gerät")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool CheckSilVersion(DtmMethodArgument arg)
        {
            return arg.Context.TypeData != null && arg.Context.TypeData.ApprovalSil;
        }

        /// <summary>
        /// Whether a download of the data set is allowed with respect to SIL.
        /// </summary>
        [DtmFunction("Download SIL zulässig")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool CheckSilDownload(DtmMethodArgument arg)
        {
            return true;
        }

        /// <summary>
        /// Whether the parameters are admissible for SIL; changeParameters lets the family correct
        /// them. The base has no SIL rules.
        /// </summary>
        protected virtual bool checkSilParameter(DtmMethodArgument arg, bool changeParameters)
        {
            return true;
        }

        /// <summary>
        /// Message on the connected device type, "" when it fits the DTM.
        /// </summary>
        public virtual string CheckDeviceType(DtmMethodArgument arg, VvoDeviceTypeInfo thisDeviceType, string lastCommError)
        {
            return "";
        }

        /// <summary>
        /// After a read: true when the device read has another serial number ("Serialnumber")
        /// than serialnumberOld, i.e. another device was connected and the data of the old one
        /// (curves, histories) no longer hold. The families clear that data.
        /// </summary>
        [DtmFunction("Seriennummer geändert --> anderes Gerät angeschlossen")]
        [UsedVariables("Serialnumber")]
        [UsedFunctions("")]
        public virtual bool PostReadCheckSerialNumber(string serialnumberOld, DtmMethodArgument arg)
        {
            InstanceVariable serialnumber = arg.Variables.GetVariable("Serialnumber");
            if (serialnumber == null)
            {
                return false;
            }
            return (serialnumber.ValueStr ?? "").Trim() != (serialnumberOld ?? "").Trim();
        }

        /// <summary>
        /// Whether the assistant enters the page named in arg.ValueToCheck from the page it is on.
        /// Without branching rules every page follows in its order.
        /// </summary>
        [DtmFunction("Funktion die bestimmt, welche nächste Assistentenseite betreten wird.")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool LinAssistBranchAction(DtmMethodArgument arg)
        {
            return true;
        }

        #endregion

        #region Import

        /// <summary>
        /// Checks whether importData fits the device of this DTM; result lists the checked items.
        /// The base has nothing to check: the data fit and the list is empty.
        /// </summary>
        public virtual bool CheckImportData(DtmMethodArgument arg, DtmMethodsBase.ImportMode mode, InstanceVariables importData, ref DtmMethodsBase.ImportCheckItem[] result)
        {
            result = new ImportCheckItem[0];
            return true;
        }

        /// <summary>
        /// Takes the values of import into the data set: each variable of import whose id the data
        /// set holds gets the imported value as an offline change. Returns false without data.
        /// </summary>
        public virtual bool ImportData(InstanceVariables import, DtmMethodArgument arg, DtmMethodsBase.ImportDataOptions options)
        {
            if (import == null || arg.Variables == null)
            {
                return false;
            }

            foreach (InstanceVariable source in import.Variables)
            {
                InstanceVariable target = arg.Variables.GetVariable(source.ID);
                if (target != null && target.ValueStr != source.ValueStr)
                {
                    target.SetOfflineValue(source.ValueStr);
                }
            }
            return true;
        }

        /// <summary>
        /// Converts the unit-bound values of an import to a new device unit; nothing is unit-bound
        /// in the base.
        /// </summary>
        public virtual void ImportDeviceUnitCorrection(InstanceVariables var, DtmMethodArgument arg, string NewDeviceUnitName, string NewDeviceUnit)
        {
        }

        #endregion

        #region Hooks of the data set

        public virtual void SetSpecialDefaultValues(DtmMethodArgument arg, VvoDeviceTypeInfo thisDeviceInfo)
        {
        }

        public virtual void ParameterInitCustomization(DtmContext context, InstanceVariables devData, Parameters parList)
        {
        }

        /// <summary>
        /// Builds the block configuration after device data were read; a data set without
        /// configurable blocks has none to build.
        /// </summary>
        public virtual void UpdateBlockConfig(DtmContext context, InstanceVariables devData, Parameters parList)
        {
        }

        /// <summary>
        /// Whether block blockNo of type blockType appears in the block tree below block
        /// parentBlockNo. A block whose source variable (AbSourceBlock for blockType "AB", as the
        /// data set spells it) names another block appears below that block only; a block without such
        /// a variable, or any block at the top of the tree (parentBlockNo 0), appears.
        /// </summary>
        public virtual bool BlockArrayNodeFilter(int blockNo, string blockType, string blockPhys, InstanceVariables devData, int parentBlockNo, DtmContext context)
        {
            if (parentBlockNo <= 0)
            {
                return true;
            }
            InstanceVariable source = devData.GetVariable(blockType.Substring(0, 1) + blockType.Substring(1).ToLower() + "SourceBlock", blockType, blockNo);
            return source == null || source.ValueInt == parentBlockNo;
        }

        [DtmFunction("Nachbearbeitung Skalierung Einheitengruppe")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual void PostEditScalingUnitGroup(DtmMethodArgument arg)
        {
        }

        [DtmFunction("Einheitengruppe der Skalierung setzen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool SetScalingUnitGroupSel(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Nachbearbeitung Kalibrierdatum")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual void PostReadCalibrationDate(DtmMethodArgument arg)
        {
        }

        [DtmFunction("Einheit des Trend-Triggers setzen")]
        [UsedVariables("")]
        [UsedFunctions("TrendTriggerUnitCode")]
        public virtual void SetTrendTriggerUnitCode(DtmMethodArgument arg)
        {
        }

        #endregion

        #region Lists

        [DtmFunction("Einheitenliste Dichte")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual SelectionList DensityUnitList(DtmMethodArgument arg)
        {
            return new SelectionList();
        }

        [DtmFunction("Auswahlliste Linearisierung")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual SelectionList Linearisierung(DtmMethodArgument arg)
        {
            return new SelectionList();
        }

        [DtmFunction("Auswahlliste Linearisierungstyp")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual SelectionList LTypeList(DtmMethodArgument arg)
        {
            return new SelectionList();
        }

        [DtmFunction("Auswahlliste Profibus Ident-Nummer")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual SelectionList PbIdentNumberSelector(DtmMethodArgument arg)
        {
            return new SelectionList();
        }

        [DtmFunction("Auswahlliste SIL-Parameter")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual SelectionList SilParameterList(DtmMethodArgument arg)
        {
            return new SelectionList();
        }

        [DtmFunction("Auswahlliste Skalierungsgröße")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual SelectionList SkalierungMessgroesse(DtmMethodArgument arg)
        {
            return new SelectionList();
        }

        public virtual SelectionList SkalierungsMehListe(DtmMethodArgument arg, int messgroesse, string mode)
        {
            return new SelectionList();
        }

        [DtmFunction("Auswahlliste Signalisierungsart")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual SelectionList SignalisationStyleList(DtmMethodArgument arg)
        {
            return new SelectionList();
        }

        [DtmFunction("Auswahlliste Modus Prüfassistent")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual SelectionList ProofAssistModeList(DtmMethodArgument arg)
        {
            return new SelectionList();
        }

        [DtmFunction("Liste der Simulationswerte")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual SimulationItem[] SimulationValuesList(DtmMethodArgument arg)
        {
            return new SimulationItem[0];
        }

        /// <summary>
        /// Variables of the page that change while it is shown (simulation, trend) and are read
        /// cyclically; none in the base.
        /// </summary>
        public virtual string[] DynVariablesListForPage(string pageId, DtmMethodArgument arg, bool simuActive, bool trendActive, Pages pages)
        {
            return new string[0];
        }

        /// <summary>
        /// Comma-separated names of the change counter variables of the data set (see
        /// ResetChangeCounters); none in the base.
        /// </summary>
        [DtmFunction("Liste der Änderungszähler")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual string GetChangeCounterList(DtmMethodArgument arg)
        {
            return "";
        }

        #endregion

        #region Texts and formats

        [DtmFunction("Überschrift Spalte 2")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual string SgHeaderTextCol2(DtmMethodArgument arg)
        {
            return "";
        }

        /// <summary>
        /// Firmware version as text: FirmwareVersion written as DeviceVersionInfo does (four parts on
        /// the P3 platform); "" without the variable.
        /// </summary>
        [DtmFunction("Firmwareversion als Text")]
        [UsedVariables("FirmwareVersion")]
        [UsedFunctions("")]
        public virtual string GetFirmwareVersionAscii(DtmMethodArgument arg)
        {
            InstanceVariable firmware = arg.Variables.GetVariable("FirmwareVersion");
            if (firmware == null)
            {
                return "";
            }
            return new DeviceVersionInfo(firmware.ValueStr, arg.Context.Plattform == "P3").ToString();
        }

        public virtual string GetStatusText(DtmMethodArgument arg, int statusNo)
        {
            return "";
        }

        public virtual string GetStatusId(DtmMethodArgument arg, int statusNo, int namurStatusNo)
        {
            return "";
        }

        public virtual StatusIconId GetNamurStatusIconIndex(DtmMethodArgument arg, string statusNo)
        {
            return StatusIconId.unvisible;
        }

        /// <summary>
        /// Label of a dynamic value; "" in the base.
        /// </summary>
        public virtual string DynValLabel(DtmMethodArgument arg, string sDynValueId)
        {
            return "";
        }

        public virtual string ResetInformationXml(string resetTypeStr, DtmContext context)
        {
            return "";
        }

        public virtual string ResetQuestionText(string resetInfo, InstanceVariables devData, TextProvider dictionary, DtmContext context)
        {
            return "";
        }

        /// <summary>
        /// Comparison sign of a trend trigger condition; "" in the base.
        /// </summary>
        public virtual string TriggerCondition(int iCondition)
        {
            return "";
        }

        /// <summary>
        /// Formatierung der angegebenen Einheit.
        /// </summary>
        /// <param name="mehX">Einheit.</param>
        /// <returns>Formatierung.</returns>
        [DtmFunction("Formatierung für die angegebene Einheit")]
        [UsedVariables("")]
        public virtual int FormatInfo(DtmMethodArgument arg, int mehX, int dzpStandard)
        {
            int dzp = 0;
            int dzp4 = 4; // für 4 geltende Nachkommastellen
            int dzp2 = 2;
            int dzp4Std = 4;
            // A non-zero standard decimal count replaces the base of 4 for the "Std" units and for
            // unit 153; the other units always use the base of 4.
            if (dzpStandard != 0)   // bei DZP-Standardeinheit
            {
                dzp2 = dzpStandard;
                dzp4Std = dzpStandard;
            }
            // AFO_D_#6347
            switch (mehX)
            {
                case 8:
                    dzp = (dzp4 - 2);
                    break;
                case 7:
                    dzp = dzp4;
                    break;
                case 6:
                    dzp = dzp4;
                    break;
                case 11:
                    dzp = (dzp4 - 4);
                    break;
                case 12:
                    dzp = (dzp4 - 1);
                    break;
                case 237:
                    dzp = dzp4;
                    break;
                case 1:
                    dzp = (dzp4 - 1);
                    break;
                case 3:
                    dzp = (dzp4 - 1);
                    break;
                case 4:
                    dzp = (dzp4 - 3);
                    break;
                case 2:
                    dzp = dzp4;
                    break;
                case 5:
                    dzp = (dzp4 - 1);
                    break;
                case 9:
                    dzp = (dzp4 - 3);
                    break;
                case 10:
                    dzp = (dzp4);
                    break;
                case 153:
                    dzp = (dzp2);
                    break;
                case 49:
                    dzp = (dzp4Std - 3);
                    break;
                case 48:
                    dzp = (dzp4Std - 2);
                    break;
                case 45:
                case 242:
                    dzp = (dzp4Std);
                    break;
                case 47:
                    dzp = (dzp4Std - 1);
                    break;
                case 44:
                    dzp = (dzp4Std);
                    break;
                case 57:
                    dzp = 2;
                    break;
                case 106:
                    dzp = 2;
                    break;
                case 39:
                    dzp = 3;
                    break;
                default:
                    dzp = (dzp4);
                    break;
            }
            // Subtracting from a small standard base can go negative, for example a base of 2 for
            // unit 49 gives -1, so the result is clamped to 0.
            if (dzp < 0)
            {
                dzp = 0;
            }
            return dzp;
        }

        /// <summary>
        /// Decimal places of the scaled value: the standard count dzpStandard in the base.
        /// </summary>
        public virtual int FormatInfoScaling(DtmMethodArgument arg, int dzpStandard)
        {
            return dzpStandard;
        }

        /// <summary>
        /// Decimal places of trend values: those of the scaled value, standard 4.
        /// </summary>
        [DtmFunction("Formatierung der Trendwerte")]
        [UsedVariables("")]
        [UsedFunctions("FormatInfoScaling")]
        public virtual int TrendValueFormat(DtmMethodArgument arg)
        {
            return FormatInfoScaling(arg, 4);
        }

        public virtual int GetTriggerClass(DtmMethodArgument arg, int primaryVariable)
        {
            return 0;
        }

        public virtual int GetTriggerUnit(DtmMethodArgument arg, int primaryVariable)
        {
            return 0;
        }

        public virtual int GetHartBurstmodeTriggerUnit(DtmMethodArgument arg, int msgNo)
        {
            return 0;
        }

        /// <summary>
        /// The scaled values at 0 % and 100 % and their unit, read from the scaling variables
        /// LinTableParameterNames names for the device (of block arg.BlockNo where it is not 0).
        /// False, with the outputs unchanged, where the device has no such variables.
        /// </summary>
        public virtual bool Scaled0And100PercentValues(DtmMethodArgument arg, ref double percent0, ref double percent100, ref int scalingUnit)
        {
            string scalingMinScaled;
            string scalingMaxScaled;
            string minPhysical;
            string maxPhysical;
            string scalingFormat;
            string scalingUnitName;
            LinTableParameterNames(arg, out scalingMinScaled, out scalingMaxScaled, out minPhysical, out maxPhysical, out scalingFormat, out scalingUnitName);
            if (scalingMinScaled == null || scalingMaxScaled == null || scalingUnitName == null)
            {
                return false;
            }

            InstanceVariable min = arg.BlockNo == 0 ? arg.Variables.GetVariable(scalingMinScaled) : arg.Variables.GetVariable(scalingMinScaled, "FB", arg.BlockNo);
            InstanceVariable max = arg.BlockNo == 0 ? arg.Variables.GetVariable(scalingMaxScaled) : arg.Variables.GetVariable(scalingMaxScaled, "FB", arg.BlockNo);
            InstanceVariable unit = arg.BlockNo == 0 ? arg.Variables.GetVariable(scalingUnitName) : arg.Variables.GetVariable(scalingUnitName, "FB", arg.BlockNo);
            if (min == null || max == null || unit == null)
            {
                return false;
            }

            percent0 = min.ValueDbl;
            percent100 = max.ValueDbl;
            scalingUnit = unit.ValueInt;
            return true;
        }

        #endregion

        #region Parameter names

        // The names the families read and write through these functions. Where the P3 families
        // share a name, the base gives it; where each family has its own, the base gives "".

        public virtual string GetParNameGlobalChangeYear()
        {
            return "GlobalChangeYear";
        }

        public virtual string GetParNameGlobalChangeMonth()
        {
            return "GlobalChangeMonth";
        }

        public virtual string GetParNameGlobalChangeDay()
        {
            return "GlobalChangeDay";
        }

        public virtual string GetParNameGlobalChangeHour()
        {
            return "GlobalChangeHour";
        }

        public virtual string GetParNameGlobalChangeMinute()
        {
            return "GlobalChangeMinute";
        }

        public virtual string GetParNameGlobalChangeSecond()
        {
            return "GlobalChangeSecond";
        }

        public virtual string GetParNameFirmwareVersionAscii()
        {
            return "DeviceSoftwareVersionAscii_VersionInfoAscii";
        }

        public virtual string GetParNameHwVersionAscii()
        {
            return "DeviceHardwareVersionAscii_VersionInfoAscii";
        }

        public virtual string ParamModifStorageStatus()
        {
            return "";
        }

        public virtual string GetParNameResetType()
        {
            return "ResetSel";
        }

        public virtual string GetParNameAddElectronicsSerialNo()
        {
            return "";
        }

        public virtual string GetParNameAddElectronicsVariant()
        {
            return "";
        }

        public virtual string GetParNameAddElectronicsVariantIndex()
        {
            return "";
        }

        public virtual string GetParNameTrendActivationStatus()
        {
            return "TrendStatus_ActivationStatus";
        }

        public virtual string GetParNameTrendRecordFirstTimeS()
        {
            return "TrendStatus_RecordFirstTime_s";
        }

        public virtual string GetParNameTrendRecordLastTimeS()
        {
            return "TrendStatus_RecordLastTime_s";
        }

        public virtual string GetParNameTrendMaxNumberRecordedDataSet()
        {
            return "TrendStatus_MaxNumberRecordedDataSet";
        }

        public virtual string GetParNameTrendNumberRecordedDataSet()
        {
            return "TrendStatus_NumberRecordedDataSet";
        }

        public virtual string GetParNamePAFB1StRev()
        {
            return "PA_FB1_StRev_Data";
        }

        public virtual string GetParNamePAFB2StRev()
        {
            return "PA_FB2_StRev_Data";
        }

        public virtual string GetParNamePAFB3StRev()
        {
            return "PA_FB3_StRev_Data";
        }

        // The echo curve storage status. No data set of the tree shows these variables; the names
        // follow the rule of the P3 names above, <VVO3 structure>_<member> (TrendStatus_RecordFirstTime_s
        // for GetParNameTrendRecordFirstTimeS), with the structure EchoCurveStorageRecordingStatus
        // of Vvo3Struct and the members the function names give.

        public virtual string GetParNameEchoStorageActivationStatus()
        {
            return "EchoCurveStorageRecordingStatus_ActivationStatus";
        }

        public virtual string GetParNameEchoStorageFirstEchoCurveTimes()
        {
            return "EchoCurveStorageRecordingStatus_FirstEchoCurveTimes";
        }

        public virtual string GetParNameEchoStorageLastEchoCurveTimes()
        {
            return "EchoCurveStorageRecordingStatus_LastEchoCurveTimes";
        }

        public virtual string GetParNameEchoStorageNumberRecordedEchoCurve()
        {
            return "EchoCurveStorageRecordingStatus_NumberRecordedEchoCurve";
        }

        public virtual string GetParNameEchoStorageComparisonEchoCurveTime_s()
        {
            return "EchoCurveStorageRecordingStatus_ComparisonEchoCurveTime_s";
        }

        public virtual string GetParNameSimulationTemperature()
        {
            return "";
        }

        public virtual string GetParNameLinPercent(ZalvarenSubDeviceId id)
        {
            return "";
        }

        public virtual string GetParNameScalingGroup(DtmMethodArgument arg)
        {
            return "";
        }

        public virtual string GetParNameSimulationPhysical(DtmMethodArgument arg)
        {
            return "SimulationPhysical";
        }

        public virtual string GetParNameSimulationPercent(DtmMethodArgument arg)
        {
            return "SimulationPercent";
        }

        public virtual string GetParNameSimulationLinPercent(DtmMethodArgument arg)
        {
            return "SimulationLinPercent";
        }

        public virtual string GetParNameSimulationCurrentOutput(DtmMethodArgument arg)
        {
            return "";
        }

        /// <summary>
        /// Parameter number of the system time (VVO); 0 where the family has none.
        /// </summary>
        public virtual int GetParNoSystemTime(DtmMethodArgument arg)
        {
            return 0;
        }

        public virtual int GetParNoSystemTimeFormat(DtmMethodArgument arg)
        {
            return 0;
        }

        #endregion

        #region Change status of pages

        /// <summary>
        /// modifed/invalid of a page: whether one of the variables it uses (Page.UsedVariables, of
        /// block blockNo where it is not 0 and the data set holds them there) was changed offline,
        /// or holds an invalid change.
        /// </summary>
        public virtual void GetChangedStatusForPage(ref bool modifed, ref bool invalid, Page pg, InstanceVariables devData, DtmContext context, Parameters paramList, int blockNo)
        {
            modifed = false;
            invalid = false;
            if (pg == null || pg.UsedVariables == null || devData == null)
            {
                return;
            }

            foreach (UsedVariable used in pg.UsedVariables)
            {
                InstanceVariable variable = devData.GetVariable(used.Name);
                if (variable == null && blockNo > 0)
                {
                    foreach (BlockGroup group in devData.Groups)
                    {
                        variable = devData.GetVariable(used.Name, group.BlockType, blockNo);
                        if (variable != null)
                        {
                            break;
                        }
                    }
                }
                GetChangedStatusForVariable(ref modifed, ref invalid, variable);
            }
        }

        /// <summary>
        /// Adds the state of one variable to modifed/invalid: a variable changed offline sets
        /// modifed, one with an invalid change sets both. A missing variable changes nothing.
        /// </summary>
        public void GetChangedStatusForVariable(ref bool modifed, ref bool invalid, InstanceVariable variable)
        {
            if (variable == null)
            {
                return;
            }
            if (variable.Modified != 0 || variable.Status == InstanceVariables.InstanceDataStatusTypes.validModified)
            {
                modifed = true;
            }
            if (variable.Status == InstanceVariables.InstanceDataStatusTypes.invalidModified)
            {
                modifed = true;
                invalid = true;
            }
        }

        #endregion
    }
}
