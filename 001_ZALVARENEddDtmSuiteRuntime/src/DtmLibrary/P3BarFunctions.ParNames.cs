/*
 * Supplies this device class's import logic and the fixed variable names that shared base-class
 * code looks up. ImportData first aligns the three device-unit variables through
 * ImportDeviceUnitCorrection. It then walks the import set and copies each value that passes
 * existence, status, selection, firmware and bus checks into the target variables, marking most
 * copies as offline changes. Most other overrides just return a fixed parameter name or number.
 * The three measured-value getters choose a name from the active application and bus type, where
 * later checks override earlier ones. The trend helpers map a trigger selector to a unit code and
 * a bitmask to a label list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security;
using ZALVAREN.EddDtmSuite.Runtime;
using ZALVAREN.EddDtmSuite.Runtime.BlockCommunication;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class P3BarFunctions: P3Functions
    {
        #region override Functions

        /// <summary>
        /// Copies an imported variable set into arg.Variables and always returns true, because no
        /// path in the body reports failure. The unit variables are handled before the copy loop,
        /// so any change ChangeVariable makes to either variable set is already in place when
        /// values are copied. Imported variables whose ID has no parameter in arg.ParameterList are
        /// skipped without error, so an import set with extra variables does not stop the import.
        /// </summary>
        [DtmFunction("")]
        [UsedFunctions("ImportDeviceUnitCorrection")]
        [UsedVariables("FirmwareVersion,SubDeviceType,DeviceUnits_PhysicalValueUnit,DeviceUnits_DensityUnit,DeviceUnits_FlowUnit,PA_PB_DeviceAddressWritability_Data")]
        public override bool ImportData(InstanceVariables import, DtmMethodArgument arg, DtmMethodsBase.ImportDataOptions options)
        {
            // The target's firmware version is read once and used in the loop to drop parameters
            // that Parameter.CheckVersion rejects for this firmware.
            int firmwareVersion = arg.Variables.GetVariable("FirmwareVersion").ValueInt;
            // Both sub-device ids are built from their SubDeviceType strings. The import id is
            // only used to compare platforms, while the target id also supplies the bus type for
            // the device address rule.
            ZalvarenSubDeviceId importSubdeviceId = new ZalvarenSubDeviceId(import.GetVariable("SubDeviceType").ValueStr);
            ZalvarenSubDeviceId thisSubdeviceId = new ZalvarenSubDeviceId(arg.Variables.GetVariable("SubDeviceType").ValueStr);

            // Whether the physical value unit is selected decides the direction. If it is, the
            // target's three unit variables receive the imported units. If not, the target's
            // current units are passed into the import set instead, so the unit step runs against
            // the import set before the loop reads it.
            if (options.ImportVariables.Contains("DeviceUnits_PhysicalValueUnit"))
            {
                // The density and flow units are corrected together with the physical value unit,
                // even if they are not listed in options.ImportVariables themselves.
                ImportDeviceUnitCorrection(arg.Variables, arg, "DeviceUnits_PhysicalValueUnit", import.GetVariable("DeviceUnits_PhysicalValueUnit").ValueStr);
                ImportDeviceUnitCorrection(arg.Variables, arg, "DeviceUnits_DensityUnit", import.GetVariable("DeviceUnits_DensityUnit").ValueStr);
                ImportDeviceUnitCorrection(arg.Variables, arg, "DeviceUnits_FlowUnit", import.GetVariable("DeviceUnits_FlowUnit").ValueStr);
            }
            else //Nur einzelene Variablen importieren
            {
                // Here the variable set given to ImportDeviceUnitCorrection is the import set, and
                // the unit strings come from the target, which is the reverse of the branch above.
                ImportDeviceUnitCorrection(import, arg, "DeviceUnits_PhysicalValueUnit", arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueStr);
                ImportDeviceUnitCorrection(import, arg, "DeviceUnits_DensityUnit", arg.Variables.GetVariable("DeviceUnits_DensityUnit").ValueStr);
                ImportDeviceUnitCorrection(import, arg, "DeviceUnits_FlowUnit", arg.Variables.GetVariable("DeviceUnits_FlowUnit").ValueStr);
            }

            // Every imported variable is visited once, in the order of import.Variables.
            foreach (InstanceVariable importInstanceVariable in import.Variables)
            {
                // Lookup is by the variable's ID, so a parameter is only found when the target's
                // parameter list uses exactly the same name.
                Parameter thisParameter = arg.ParameterList.Items.GetItemByName(importInstanceVariable.ID);
                
                //Nicht importieren wenn: Variable existiert auf Zielseite nicht oder Import ist nicht gewünscht (z.B. NfcSymbolParams, die aus einer Tag Datenbank kommen)
                //oder variable ist als nicht importierbar gekennzeichnet
                if (thisParameter != null)
                {
                    // A parameter description can exist while GetVariable still returns null; the
                    // condition below checks for that case before anything is written.
                    var thisInstanceVariable = arg.Variables.GetVariable(importInstanceVariable.ID);

                    // Imported values whose status is invalidModified are never copied.
                    bool variableIsInvalid = importInstanceVariable.Status == InstanceVariables.InstanceDataStatusTypes.invalidModified;

                    // All four conditions must hold: the variable exists on the target, its import
                    // status is not invalidModified, its ID is in the caller's selection list, and
                    // the firmware supports it. The selection check is what keeps variables
                    // missing from options.ImportVariables unchanged on the target.
                    if (thisInstanceVariable != null //Variable exisitiert für Zielgerät
                        && !variableIsInvalid
                        && options.ImportVariables.Contains(importInstanceVariable.ID) //Variablen ist über ImportVariablesList (options.ImportVariables) in Auswahl (Wichtig für NfcSymbolParams die nicht in der Liste sind)
                        && thisParameter.CheckVersion(firmwareVersion)) //Gerätefirmware unterstützt Variable
                    {
                        // A parameter whose ParameterClass property is "L" is skipped when its
                        // imported status is defaultData. Such default data therefore never
                        // replaces the target's entries, and it never reaches the platform-change
                        // branch below.
                        bool notImportableCauseLinTableProblem = (string)thisParameter.GetPropertyValue("ParameterClass", "") == "L" && importInstanceVariable.Status == InstanceVariables.InstanceDataStatusTypes.defaultData;
                                                                    
                        //PA_PB_DeviceAddress Variable darf nicht eingespielt werden wenn PB und ArrayInformation ReadOnly ist (PA_PB_DeviceAddressWritability ist 0)
                        bool notImportableCausePaPbDeviceAddressProblem =
                            importInstanceVariable.ID == "PA_PB_DeviceAddress_Data"
                            && thisSubdeviceId.BusType == ZalvarenSubDeviceId.BusTypes.pb
                            && arg.Variables.GetVariable("PA_PB_DeviceAddressWritability_Data").ValueInt == 0;

                        // Either special case skips the variable completely, including the array
                        // transfer at the end of the loop body.
                        if(notImportableCauseLinTableProblem 
                            || notImportableCausePaPbDeviceAddressProblem)
                        {
                            continue;
                        }

                        // variableIsDefined is true only for status defaultData. Example: the
                        // platforms differ and the import holds defaultData. The value string is
                        // then copied with no modified or offline-changed marking. In every other
                        // case the marking depends on the variable ID.
                        bool plattformChange = importSubdeviceId.Plattform != thisSubdeviceId.Plattform;
                        bool variableIsDefined = importInstanceVariable.Status == InstanceVariables.InstanceDataStatusTypes.defaultData;
                        if (plattformChange && variableIsDefined)
                        {
                            // In this branch the status of the target variable is left as it was.
                            thisInstanceVariable.ValueStr = importInstanceVariable.ValueStr;
                        }
                        else
                        {

                            //ValueStr auch ohne Modified-Kennzeichnung übernehmen
                            thisInstanceVariable.ValueStr = importInstanceVariable.ValueStr;

                            // FalseSignal is copied, but its modified flag is cleared and its
                            // status set to allDataLoaded, so it is not counted as an offline
                            // change.
                            if (importInstanceVariable.ID == "FalseSignal")
                            {
                                thisInstanceVariable.ResetModified();
                                // The status is set after ResetModified, so allDataLoaded is what
                                // remains on the variable.
                                thisInstanceVariable.Status = InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
                            }
                            else if (importInstanceVariable.ID == "HartAddress")
                            {
                                // HartAddress is marked as an offline change, and only then does
                                // AddressImportCorrections run over the whole target set, which
                                // already holds the new address value from the copy above.
                                thisInstanceVariable.SetOfflineChanged();

                                // AddressImportCorrections gets arg.Variables, not the import set,
                                // so its corrections land on the target.
                                AddressImportCorrections(arg.Variables, arg);
                            }
                            else
                            {
                                // Every other copied variable is marked as changed offline, so a
                                // later write step can tell it apart from data read from the
                                // device.
                                thisInstanceVariable.SetOfflineChanged();
                            }
                        }

                        //ValueStr Array aus importVariable in thisVariable eintragen
                        if (thisInstanceVariable is InstanceVariableArray)
                        {
                            (thisInstanceVariable as InstanceVariableArray).ImportFrom((InstanceVariableArray)importInstanceVariable, true);
                        }
                        
                    }
                }
            }

            // If the target variable is an InstanceVariableArray, the loop also moves element
            // values through ImportFrom after the value string. That step casts the imported
            // variable to an array, so an import-side variable that is not an array there would
            // make the cast throw.
            return true;
        }

        /// <summary>
        /// Runs the shared ChangeVariable step for one unit variable against whichever variable set
        /// is passed in, which need not be arg.Variables. ImportData relies on this to target
        /// either the device variables or the import set.
        /// </summary>
        [DtmFunction("")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override void ImportDeviceUnitCorrection(InstanceVariables var, DtmMethodArgument arg, string NewDeviceUnitName, string NewDeviceUnit)
        {
            // The new argument keeps arg's context, dictionary, block number and parameter list.
            // Only the variable set is swapped, so lookups inside ChangeVariable read and write
            // var.
            DtmMethodArgument newArg = new DtmMethodArgument(var, arg.Context, arg.Dictionary, arg.BlockNo, arg.ParameterList);
            // The cause is forced to postEdit whatever cause the caller's arg carried.
            newArg.Cause = DtmMethodArgument.MethodCause.postEdit;

            // The parameter list is passed separately as well as inside newArg; both refer to
            // arg.ParameterList.
            ChangeVariable(NewDeviceUnitName, NewDeviceUnit, newArg, arg.ParameterList);
        }

        /// <summary>
        /// The following getters return fixed names that shared code uses to find the global change
        /// counter and the fields of the change timestamp. They read no state, so renaming one of
        /// these device parameters means changing the matching string here.
        /// </summary>
        [DtmFunction("Parametername für GlobalChangeCounter")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameGlobalChangeCounter()
        {
            return "ParameterModificationInfo_GlobalChangeCounter";
        }

        [DtmFunction("Parametername für Änderungsdatum Jahr")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameGlobalChangeYear()
        {
            return "ParameterModificationInfo_GlobalChangeYear";
        }

        [DtmFunction("Parametername für Änderungsdatum Monat")] 
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameGlobalChangeMonth()
        {
            return "ParameterModificationInfo_GlobalChangeMonth";
        }

        [DtmFunction("Parametername für Änderungsdatum Tag")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameGlobalChangeDay()
        {
            return "ParameterModificationInfo_GlobalChangeDay";
        }

        [DtmFunction("Parametername für Änderungsdatum Stunde")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameGlobalChangeHour()
        {
            return "ParameterModificationInfo_GlobalChangeHour";
        }

        [DtmFunction("Parametername für Änderungsdatum Minute")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameGlobalChangeMinute()
        {
            return "ParameterModificationInfo_GlobalChangeMinute";
        }

        [DtmFunction("Parametername für Änderungsdatum Sekunde")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameGlobalChangeSecond()
        {
            return "ParameterModificationInfo_GlobalChangeSecond";
        }

        /// <summary>
        /// The firmware and hardware version getters both return the ASCII form of the version
        /// information.
        /// </summary>
        [DtmFunction("Parametername für Firmwareversion im ASCII-Format")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameFirmwareVersionAscii()
        {
            return "DeviceSoftwareVersionAscii_VersionInfoAscii";
        }

        [DtmFunction("Parametername für Hardwareversion im ASCII-Format")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameHwVersionAscii()
        {
            return "DeviceHardwareVersionAscii_VersionInfoAscii";
        }

        /// <summary>
        /// Unlike its neighbours it has no GetParName prefix, but it also just returns a fixed
        /// name.
        /// </summary>
        [DtmFunction("Parametername für Status Parameteränderungsspeicher")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string ParamModifStorageStatus()
        {
            return "StatusParamModifStorage_CurrentParameterModificationId";
        }
        
        /// <summary>
        /// Returns ResetSel as the name of the parameter used for parameter resets.
        /// </summary>
        [DtmFunction("Parametername für Parameterreset")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameResetType()
        {
            return "ResetSel";
        }

        /// <summary>
        /// The three additional-electronics getters share one prefix and differ only in the field
        /// suffix.
        /// </summary>
        [DtmFunction("Parametername für die Seriennummer der Zusatzelektronik")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameAddElectronicsSerialNo()
        {
            return "ElectronicsInformationAdditionalElectronics_ElectronicsSerialNo";
        }

        [DtmFunction("Parametername für die Elektronikvariante der Zusatzelektronik")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameAddElectronicsVariant()
        {
            return "ElectronicsInformationAdditionalElectronics_ElectronicsVariant";
        }

        [DtmFunction("Parametername für die Elektronikvariante-Index der Zusatzelektronik")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameAddElectronicsVariantIndex()
        {
            return "ElectronicsInformationAdditionalElectronics_ElectronicsVariantIndex";
        }

        /// <summary>
        /// Each trend getter returns exactly the name listed in its UsedVariables attribute.
        /// Although the attribute text mentions the sensor type, the returned name depends on
        /// nothing.
        /// </summary>
        [DtmFunction("Parametername für Gerätetrend abhängig vom Sensortyp zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("TrendStatus_ActivationStatus")]
        public override string GetParNameTrendActivationStatus()
        {
            return "TrendStatus_ActivationStatus";
        }

        [DtmFunction("Parametername für Gerätetrend abhängig vom Sensortyp zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("TrendStatus_RecordFirstTime_s")]
        public override string GetParNameTrendRecordFirstTimeS()
        {
            return "TrendStatus_RecordFirstTime_s";
        }

        [DtmFunction("Parametername für Gerätetrend abhängig vom Sensortyp zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("TrendStatus_RecordLastTime_s")]
        public override string GetParNameTrendRecordLastTimeS()
        {
            return "TrendStatus_RecordLastTime_s";
        }

        [DtmFunction("Parametername für Gerätetrend abhängig vom Sensortyp zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("TrendStatus_MaxNumberRecordedDataSet")]
        public override string GetParNameTrendMaxNumberRecordedDataSet()
        {
            return "TrendStatus_MaxNumberRecordedDataSet";
        }

        [DtmFunction("Parametername für Gerätetrend abhängig vom Sensortyp zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("TrendStatus_NumberRecordedDataSet")]
        public override string GetParNameTrendNumberRecordedDataSet()
        {
            return "TrendStatus_NumberRecordedDataSet";
        }

        [DtmFunction("Parametername für Gerätetrend abhängig vom Sensortyp zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("TrendBaseRecordSettings_SampleTime_ms")]
        public override string GetParNameTrendSampleTimeMs()
        {
            return "TrendBaseRecordSettings_SampleTime_ms";
        }

        [DtmFunction("Parametername für Gerätetrend abhängig vom Sensortyp zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("TrendExtendedRecordSettings_StartTrigger")]
        public override string GetParNameTrendStartTrigger()
        {
            return "TrendExtendedRecordSettings_StartTrigger";
        }

        [DtmFunction("Parametername für Gerätetrend abhängig vom Sensortyp zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("TrendBaseRecordSettings_RecordMode")]
        public override string GetParNameTrendRecordMode()
        {
            return "TrendBaseRecordSettings_RecordMode";
        }

        [DtmFunction("Parametername für Gerätetrend abhängig vom Sensortyp zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("TrendBaseRecordSettings_ValueDifference")]
        public override string GetParNameTrendValueDifference()
        {
            return "TrendBaseRecordSettings_ValueDifference";
        }

        [DtmFunction("Parametername für Gerätetrend abhängig vom Sensortyp zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("TrendBaseRecordSettings_TriggeredValue")]
        public override string GetParNameTrendTriggeredValue()
        {
            return "TrendBaseRecordSettings_TriggeredValue";
        }

        [DtmFunction("Parametername für Gerätetrend abhängig vom Sensortyp zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("TrendExtendedRecordSettings_StartTriggerValue")]
        public override string GetParNameTrendStartTriggerValue()
        {
            return "TrendExtendedRecordSettings_StartTriggerValue";
        }

        [DtmFunction("Parametername für Gerätetrend abhängig vom Sensortyp zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("TrendExtendedRecordSettings_StopTriggerValue")]
        public override string GetParNameTrendStopTriggerValue()
        {
            return "TrendExtendedRecordSettings_StopTriggerValue";
        }

        [DtmFunction("Parametername für Gerätetrend abhängig vom Sensortyp zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("TrendExtendedRecordSettings_StartTriggerCondition")]
        public override string GetParNameTrendStartTriggerCondition()
        {
            return "TrendExtendedRecordSettings_StartTriggerCondition";
        }

        [DtmFunction("Parametername für Gerätetrend abhängig vom Sensortyp zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("TrendExtendedRecordSettings_StopTriggerCondition")]
        public override string GetParNameTrendStopTriggerCondition()
        {
            return "TrendExtendedRecordSettings_StopTriggerCondition";
        }

        [DtmFunction("Parametername für Gerätetrend abhängig vom Sensortyp zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("TrendBaseRecordSettings_StopMemoryFull")]
        public override string GetParNameTrendStopMemoryFull()
        {
            return "TrendBaseRecordSettings_StopMemoryFull";
        }

        [DtmFunction("Parametername für Gerätetrend abhängig vom Sensortyp zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("TrendExtendedRecordSettings_StopTrigger")]
        public override string GetParNameTrendStopTrigger()
        {
            return "TrendExtendedRecordSettings_StopTrigger";
        }

        [DtmFunction("Parametername für Gerätetrend abhängig vom Sensortyp zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("TrendBaseRecordSettings_RecordedValues")]
        public override string GetParNameTrendRecordedValues()
        {
            return "TrendBaseRecordSettings_RecordedValues";
        }

        /// <summary>
        /// This is the same variable that ImportData corrects first and that
        /// GetParNameMWPhysicalValueUnit uses as its default.
        /// </summary>
        [DtmFunction("Parametername für Geräteeinheit zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("DeviceUnits_PhysicalValueUnit")]
        public override string GetParNameDeviceUnit()
        {
            return "DeviceUnits_PhysicalValueUnit";
        }

        /// <summary>
        /// arg is part of the override signature but is not read, so the name is fixed.
        /// </summary>
        [DtmFunction("Parametername für Max. Abgleichwert zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("AdjustmentData_MaxPhysicalValue")]
        public override string GetParNameMaxPhysicalValue(DtmMethodArgument arg)
        {
            return "AdjustmentData_MaxPhysicalValue";
        }

        /// <summary>
        /// Same as the maximum: arg is ignored.
        /// </summary>
        [DtmFunction("Parametername für Min. Abgleichwert zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("AdjustmentData_MinPhysicalValue")]
        public override string GetParNameMinPhysicalValue(DtmMethodArgument arg)
        {
            return "AdjustmentData_MinPhysicalValue";
        }

        /// <summary>
        /// The percent limits live in the same AdjustmentData group as the physical limits above.
        /// </summary>
        [DtmFunction("Parametername für Max. Abgleichwert in % zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("AdjustmentData_MaxPercentValue")]
        public override string GetParNameMaxPercentValue()
        {
            return "AdjustmentData_MaxPercentValue";
        }

        [DtmFunction("Parametername für Min. Abgleichwert in % zurückgeben")]
        [UsedFunctions("")]
        [UsedVariables("AdjustmentData_MinPercentValue")]
        public override string GetParNameMinPercentValue()
        {
            return "AdjustmentData_MinPercentValue";
        }

        /// <summary>
        /// The system time and its format are identified by fixed parameter numbers rather than
        /// names, and arg is not read.
        /// </summary>
        [DtmFunction("gibt den Parameter für die aktuelle Systemzeit an")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override int GetParNoSystemTime(DtmMethodArgument arg)
        {
            return 134;
        }

        [DtmFunction("gibt den Parameter für das aktuelle Systemzeitformat an")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override int GetParNoSystemTimeFormat(DtmMethodArgument arg)
        {
            return 136;
        }

        /// <summary>
        /// Picks the variable that holds the measured physical value. The checks run in sequence
        /// and each match overwrites retVal, so the last matching rule wins. Example: Density on
        /// the pb bus ends with PA_TB1_SecondaryValue1_Value. Level with HeightValueVisible true
        /// ends with Value2, because the final rule covers Level only when the height value is not
        /// visible.
        /// </summary>
        [DtmFunction("Parametername für Physikalischen Messwert zurückgeben ")]
        [UsedFunctions("HeightValueVisible,IsFlowApplication")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        public string GetParNameMWPhysicalValue(DtmMethodArgument arg)
        {
            // The bus type comes from the context's DeviceTypeId, not from the SubDeviceType
            // variable that ImportData uses.
            ZalvarenSubDeviceId thisSubDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.BusTypes busType = thisSubDeviceId.BusType;

            // The stored integer is cast directly to Application. A value with no named member
            // matches none of the application checks and keeps whatever the height and flow checks
            // chose.
            Application appType = (Application)arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt;


            // This default stands when no rule below matches.
            string retVal = "PhysicalPressureAndHeightValues_Value1";

            //Höhenanwendung: Prozess.Druck
            if (HeightValueVisible(arg))
            {
                // The height result can still be overwritten by any later rule.
                retVal = "PhysicalPressureAndHeightValues_Value2";
            }

            //Durchflussanwendung: Durchfluss
            if (IsFlowApplication(arg))
            {
                // A flow application sets Value1 again, even if the height check matched before.
                retVal = "PhysicalPressureAndHeightValues_Value1";
            }

            //Schnittstellenanwendung: Interface Value
            if (appType == Application.Interface)
            {
                // Interface overrides both the height and the flow result.
                retVal = "InterfaceValue_Value";
            }

            //Anwendung Dichtemessung: Dichte Value (SensorOption : 34084)
            if (appType == Application.Density)
            {
                // Only the density case depends on the bus. pb and ff read from their own
                // transducer block variables, and any other bus reads DensityValue_Value.
                if (busType == ZalvarenSubDeviceId.BusTypes.pb)
                {
                    retVal = "PA_TB1_SecondaryValue1_Value";
                }
                else if (busType == ZalvarenSubDeviceId.BusTypes.ff)
                {
                    //FF
                    retVal = "FF_TB1_SecondaryValue1_Value";
                }
                else
                {
                    retVal = "DensityValue_Value";
                }
            }

            //alle anderen: Prozess.Druck
            if (appType == Application.DiffPressure
                || appType == Application.Pressure
                || appType == Application.DensityCompHeight
                    || (appType == Application.Level && !HeightValueVisible(arg)))
            {
                // This final rule overrides everything above for the four listed cases. A height
                // or flow result therefore survives only for applications outside this list. For
                // Level, HeightValueVisible is called a second time here.
                retVal = "PhysicalPressureAndHeightValues_Value1";
            }


            return retVal;
        }

        /// <summary>
        /// Unit counterpart of GetParNameMWPhysicalValue, using the same rule order. The default is
        /// DeviceUnits_PhysicalValueUnit, and a flow application picks Unit1. Example: Interface
        /// gives InterfaceValue_Unit, Pressure gives Unit1, and Density on a bus other than pb or
        /// ff falls back to DeviceUnits_PhysicalValueUnit.
        /// </summary>
        [DtmFunction("Parametername für die Einheit des physikalischen Messwerts zurückgeben")]
        [UsedFunctions("HeightValueVisible,IsFlowApplication")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        public string GetParNameMWPhysicalValueUnit(DtmMethodArgument arg)
        {
            ZalvarenSubDeviceId thisSubDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.BusTypes busType = thisSubDeviceId.BusType;
            Application appType = (Application)arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt;

            string retVal = "DeviceUnits_PhysicalValueUnit";
            //Höhenanwendung: Prozess.Druck
            if (HeightValueVisible(arg))
            {
                // The height case uses Unit2, matching Value2 in the value getter.
                retVal = "PhysicalPressureAndHeightValues_Unit2";
            }

            //Durchflussanwendung: Durchfluss
            if (IsFlowApplication(arg))
            {
                // Flow uses Unit1, in line with Value1 chosen for flow by the value getter.
                retVal = "PhysicalPressureAndHeightValues_Unit1";
            }

            //Schnittstellenanwendung: Interface Value
            if (appType == Application.Interface)
            {
                // Interface overrides both the height and the flow unit.
                retVal = "InterfaceValue_Unit";
            }

            //Anwendung Dichtemessung: Dichte Value (SensorOption : 34084)
            if (appType == Application.Density)
            {
                if (busType == ZalvarenSubDeviceId.BusTypes.pb)
                {
                    // On pb the unit comes from the transducer block's unit code, just as the
                    // value does.
                    retVal = "PA_TB1_SecondaryValue1Unit_UnitCode";
                }
                else if (busType == ZalvarenSubDeviceId.BusTypes.ff)
                {
                    //FF
                    retVal = "FF_TB1_SecondaryValue1Unit_UnitCode";
                }
                else
                {
                    // On other buses the density case keeps the device's physical value unit, not
                    // DeviceUnits_DensityUnit.
                    retVal = "DeviceUnits_PhysicalValueUnit";
                }

            }

            //alle anderen: Prozess.Druck
            if (appType == Application.DiffPressure
                || appType == Application.Pressure
                || appType == Application.DensityCompHeight
                || (appType == Application.Level && !HeightValueVisible(arg)))
            {
                // Same final override as for the value: these four applications always end with
                // Unit1.
                retVal = "PhysicalPressureAndHeightValues_Unit1";
            }



            return retVal;
        }

        /// <summary>
        /// Status counterpart with the same rule order. A flow application gives FlowValue_Status
        /// here, while the value and unit getters pick Value1 and Unit1 for flow. Changing the
        /// rules in one of the three getters alone would pair a value with a status or unit from a
        /// different source.
        /// </summary>
        [DtmFunction("Parametername für Physikalischen Messwert-Status zurückgeben ")]
        [UsedFunctions("HeightValueVisible,IsFlowApplication")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        public string GetParNameMWPhysicalValueStatus(DtmMethodArgument arg)
        {
            ZalvarenSubDeviceId thisSubDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.BusTypes busType = thisSubDeviceId.BusType;
            Application appType = (Application)arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt;
            

            string retVal = "PhysicalPressureAndHeightValues_Status1";

            //Höhenanwendung: Prozess.Druck
            if (HeightValueVisible(arg))
            {
                // The height case uses Status2, matching Value2 and Unit2.
                retVal = "PhysicalPressureAndHeightValues_Status2";
            }

            //Durchflussanwendung: Durchfluss
            if (IsFlowApplication(arg))
            {
                // Unless the final rule below matches, the status for flow comes from FlowValue
                // rather than from the pressure and height group.
                retVal = "FlowValue_Status";
            }
            
            //Schnittstellenanwendung: Interface Value
            if (appType == Application.Interface)
            {
                // Interface overrides both the height and the flow status.
                retVal = "InterfaceValue_Status";
            }

            //Anwendung Dichtemessung: Dichte Value (SensorOption : 34084)
            if (appType == Application.Density)
            {
                if (busType == ZalvarenSubDeviceId.BusTypes.pb)
                {
                    // The pb and ff density cases read the transducer block status that belongs to
                    // the value chosen above.
                    retVal = "PA_TB1_SecondaryValue1_Status";
                }
                else if (busType == ZalvarenSubDeviceId.BusTypes.ff)
                {
                    retVal = "FF_TB1_SecondaryValue1_Status";
                }
                else
                {
                    retVal = "DensityValue_Status";
                }
            }

            //alle anderen: Prozess.Druck
            if (appType == Application.DiffPressure
                || appType == Application.Pressure
                || appType == Application.DensityCompHeight
                || (appType == Application.Level && !HeightValueVisible(arg)))
            {
                // These four applications always end with Status1, whatever matched earlier.
                retVal = "PhysicalPressureAndHeightValues_Status1";
            }

            return retVal;
        }

        #region PA Functions
        /// <summary>
        /// The PA getters return names for the FB1 to FB3 change counters and several FB1 settings.
        /// They are fixed strings and do not check the actual bus type.
        /// </summary>
        [DtmFunction("Parametername für Änderungszähler Profibus Fb1")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNamePAFB1StRev()
        {
            return "PA_FB1_StRev_Data";
        }

        [DtmFunction("Parametername für Änderungszähler Profibus Fb2")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNamePAFB2StRev()
        {
            return "PA_FB2_StRev_Data";
        }

        [DtmFunction("Parametername für Änderungszähler Profibus Fb3")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNamePAFB3StRev()
        {
            return "PA_FB3_StRev_Data";
        }

        [DtmFunction("Parametername für Channel Fb1")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNamePAFB1ChannelData()
        {
            return "PA_FB1_Channel_Channel";
        }

        [DtmFunction("Parametername für PV Scale (min.)")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNamePAFB1PVscaleLoScale()
        {
            return "PA_FB1_PVScale_LoScale";
        }

        [DtmFunction("Parametername für PV Scale (max.)")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNamePAFB1PVScaleHiScale()
        {
            return "PA_FB1_PVScale_HiScale";
        }

        [DtmFunction("Parametername für Lin. Type")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNamePAFB1LinType()
        {
            return "PA_FB1_LinType_LinType";
        }
        #endregion PA Functions

        #region Lin-Prozent Fuctions
        /// <summary>
        /// The sub-device id is ignored. GetParNameLinPercentValue returns the same name.
        /// </summary>
        [DtmFunction("Parametername für Lin.-Prozent Wert")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameLinPercent(ZalvarenSubDeviceId id)
        {
            return "ProportionalValueAndLinValues_Value2";
        }
        #endregion Lin-Prozent Functions

        #region Simulation Functions
        /// <summary>
        /// The three simulation getters return fixed names and do not read arg.
        /// </summary>
        [DtmFunction("Parametername für den Simulationswert Percent")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameSimulationPhysical(DtmMethodArgument arg)
        {
            return "SimulationPhysical";
        }

        [DtmFunction("Parametername für den Simulationswert Percent")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameSimulationPercent(DtmMethodArgument arg)
        {
            return "SimulationPercent";
        }

        [DtmFunction("Parametername für den Simulationswert LinPercent")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameSimulationLinPercent(DtmMethodArgument arg)
        {
            return "SimulationLinPercent";
        }

        /// <summary>
        /// Delegates to GetParNameMWPhysicalValue, so the name follows the active application and
        /// bus type at call time.
        /// </summary>
        [DtmFunction("Parametername für Physical Value")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNamePhysicalValue(DtmMethodArgument arg)
        {
            return GetParNameMWPhysicalValue(arg);
        }

        /// <summary>
        /// Delegates to the unit getter, so for the same arg the unit matches the variable that
        /// GetParNamePhysicalValue returns.
        /// </summary>
        [DtmFunction("Parametername für Physical Value Unit")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameSimulationPhysicalUnit(DtmMethodArgument arg)
        {
            return GetParNameMWPhysicalValueUnit(arg);
        }

        /// <summary>
        /// Percent uses Value1 of the group whose Value2 is returned for LinPercent.
        /// </summary>
        [DtmFunction("Parametername für  Percent")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNamePercentValue(DtmMethodArgument arg)
        {
            return "ProportionalValueAndLinValues_Value1";
        }

        /// <summary>
        /// Identical result to GetParNameLinPercent, but taken through a different signature.
        /// </summary>
        [DtmFunction("Parametername für  Lin-Percent")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameLinPercentValue(DtmMethodArgument arg)
        {
            return "ProportionalValueAndLinValues_Value2";
        }

        /// <summary>
        /// Fixed name, with no argument needed.
        /// </summary>
        [DtmFunction("Parametername für Simulation temperature")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string GetParNameSimulationTemperature()
        {
            return "Simulation_ElectronicTemperature";
        }
        #endregion Simulation Functions

        #region Trend Functions
        /// <summary>
        /// Maps the stored trigger condition to a comparison sign.
        /// </summary>
        [DtmFunction("Größer / Kleiner als für Trigger Werte")]
        [UsedFunctions("")]
        [UsedVariables("")]
        public override string TriggerCondition(int iCondition)
        {
            // Only 0 yields "<". Every other value, including negative ones, yields ">".
            if (iCondition == 0)
            {
                return "<";
            }
            else
            {
                return ">";
            }
        }

        /// <summary>
        /// Stores the result of TrendTriggerUnitCode in TrendTriggerUnit. It reads the selector and
        /// unit variables at call time, so it reflects only changes made before it runs.
        /// </summary>
        [DtmFunction("")]
        [UsedFunctions("TrendTriggerUnitCode")]
        [UsedVariables("TrendTriggerUnit")]
        public override void SetTrendTriggerUnitCode(DtmMethodArgument arg)
        {
            // TrendTriggerUnit is written without a null check, so it must exist in arg.Variables.
            arg.Variables.GetVariable("TrendTriggerUnit").ValueInt = TrendTriggerUnitCode(arg);
        }

        /// <summary>
        /// Returns the unit code for the value that currently triggers the trend, as chosen by
        /// TrendBaseRecordSettings_TriggeredValue. Most cases copy a unit code from another
        /// variable. Cases 2, 3, 5 and 19 translate a fixed HART code through UnitList for the
        /// context's unit table. Example: selector 9 has no case and keeps the physical value unit
        /// read first, or 0 if that variable is missing.
        /// </summary>
        [DtmFunction("Unit Code für Trend-Trigger")]
        [UsedFunctions("")]
        [UsedVariables("DeviceUnits_PhysicalValueUnit,TrendBaseRecordSettings_TriggeredValue," +
            "ScaledValue_Unit,PA_FB1_OutScale_UnitCode,FF_FB1_OutScale_UnitCode," +
            "PA_FB2_OutScale_UnitCode,FF_FB2_OutScale_UnitCode," +
            "PA_FB3_OutScale_UnitCode,FF_FB3_OutScale_UnitCode," +
            "ElectronicTemperatureValue_Unit,PressureValue_Unit,SensorTemperatureValue_Unit,FlowValue_Unit,SensorStaticPressureValue_Unit,DeviceUnits_DensityUnit," +
            "Totalizer1Value_Unit,Totalizer2Value_Unit")]
        public override int TrendTriggerUnitCode(DtmMethodArgument arg)
        {
            int i = 0;
            ZalvarenSubDeviceId thatSubDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            InstanceVariable v;
            ZalvarenSubDeviceId.BusTypes busType = thatSubDeviceId.BusType;

            // This first read makes the physical value unit the fallback both for selectors
            // without a case and for cases whose unit variable is missing.
            v = arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit");
            if (v != null)
            {
                i = v.ValueInt;
            }

            // The selector variable is read without a null check, so it must exist.
            switch (arg.Variables.GetVariable("TrendBaseRecordSettings_TriggeredValue").ValueInt)
            {
                case 0:
                    // Repeats the first read, so case 0 returns the same code as the fallback.
                    v = arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit");
                    if (v != null)
                    {
                        i = v.ValueInt;
                    }
                    break;
                case 2:
                case 3:
                    // Both selectors map to the same fixed HART code, translated by UnitList into
                    // a code of the selected unit table.
                    i = UnitList.GetUnitCodeFromHart(57, arg.Context.TypeData.UnitTableSelection);
                    break;
                case 4:
                    // If ScaledValue_Unit is missing, the physical value unit from the first read
                    // is returned instead.
                    v = arg.Variables.GetVariable("ScaledValue_Unit");
                    if (v != null)
                    {
                        i = v.ValueInt;
                    }
                    break;
                case 5:
                case 19:
                    // Selectors 5 and 19 share one fixed HART code in the same way.
                    i = UnitList.GetUnitCodeFromHart(39, arg.Context.TypeData.UnitTableSelection);
                    break;
                case 6:
                    // For FB1 to FB3, the pb bus reads the PA output scale unit, and every other
                    // bus, not only ff, reads the FF one.
                    if (busType == ZalvarenSubDeviceId.BusTypes.pb)
                        v = arg.Variables.GetVariable("PA_FB1_OutScale_UnitCode");
                    else
                        v = arg.Variables.GetVariable("FF_FB1_OutScale_UnitCode");

                    if (v != null)
                    {
                        i = v.ValueInt;
                    }
                    break;
                case 7:
                    if (busType == ZalvarenSubDeviceId.BusTypes.pb)
                        v = arg.Variables.GetVariable("PA_FB2_OutScale_UnitCode");
                    else
                        v = arg.Variables.GetVariable("FF_FB2_OutScale_UnitCode");

                    if (v != null)
                    {
                        i = v.ValueInt;
                    }
                    break;
                case 8:
                    if (busType == ZalvarenSubDeviceId.BusTypes.pb)
                        v = arg.Variables.GetVariable("PA_FB3_OutScale_UnitCode");
                    else
                        v = arg.Variables.GetVariable("FF_FB3_OutScale_UnitCode");

                    if (v != null)
                    {
                        i = v.ValueInt;
                    }
                    break;
                case 10:
                    // The remaining cases each copy the unit of their own measured value and fall
                    // back the same way when it is missing.
                    v = arg.Variables.GetVariable("ElectronicTemperatureValue_Unit");
                    if (v != null)
                    {
                        i = v.ValueInt;
                    }
                    break;
                case 20:
                    v = arg.Variables.GetVariable("PressureValue_Unit");
                    if (v != null)
                    {
                        i = v.ValueInt;
                    }
                    break;
                case 21:
                    v = arg.Variables.GetVariable("SensorTemperatureValue_Unit");
                    if (v != null)
                    {
                        i = v.ValueInt;
                    }
                    break;
                case 22:
                    v = arg.Variables.GetVariable("FlowValue_Unit");
                    if (v != null)
                    {
                        i = v.ValueInt;
                    }
                    break;
                case 23:
                    v = arg.Variables.GetVariable("DeviceUnits_DensityUnit");
                    if (v != null)
                    {
                        i = v.ValueInt;
                    }
                    break;
                case 24:
                    v = arg.Variables.GetVariable("SensorStaticPressureValue_Unit");
                    if (v != null)
                    {
                        i = v.ValueInt;
                    }
                    break;
                case 25:
                    v = arg.Variables.GetVariable("Totalizer1Value_Unit");
                    if (v != null)
                    {
                        i = v.ValueInt;
                    }
                    break;
                case 26:
                    v = arg.Variables.GetVariable("Totalizer2Value_Unit");
                    if (v != null)
                    {
                        i = v.ValueInt;
                    }
                    break;
                default:
                    break;
            }
            // i is 0 only when the physical value unit is missing and the chosen case supplies
            // nothing else, or when UnitList returns 0.
            return i;
        }

        /// <summary>
        /// Builds a comma-separated list of the trend value labels whose bit is set in selection.
        /// Each entry of TrendRecordedValuesList is tested with NumValue &amp; selection, so
        /// entries act as bit flags and the output follows the list order. Example: NumValue 1, 2
        /// and 4 labelled A, B and C with selection 5 give "A, C", with a line break after the
        /// comma when linebreaks is true. Selection 0 gives an empty string.
        /// </summary>
        [DtmFunction("Liste der Namen der ausgewählten Messwerte")]
        [UsedFunctions("TrendRecordedValuesList")]
        [UsedVariables("")]
        public override string GetTrendRecordedValuesNames(int selection, bool linebreaks, DtmMethodArgument arg)
        {
            // The list is built per call from arg, so its labels follow the current device state.
            SelectionList list = TrendRecordedValuesList(arg);
            string s = "";
            for (int i = 0; i < list.Items.Count; i++)
            {
                // An entry with NumValue 0 never matches, and an entry covering several bits
                // matches if any one of them is selected.
                if ((list.Items[i].NumValue & selection) != 0)
                {
                    // The separator goes before every entry but the first, so the result never
                    // ends with a comma.
                    if (s != "")
                    {
                        s += ", ";
                        if (linebreaks)
                        {
                            s += "\n";
                        }
                    }
                    // Labels are appended as they are, with no escaping of commas inside a label.
                    s += list.Items[i].Label;
                }
            }

            return s;
        }
        #endregion Trend Functions

        #endregion override Functions
    }
}
