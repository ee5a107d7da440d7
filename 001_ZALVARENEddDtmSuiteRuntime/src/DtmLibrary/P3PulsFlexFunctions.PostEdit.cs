/*
 * Holds the hooks the runtime calls by name after an edit, after a read, before an edit and around
 * wizard pages for this device family, plus the pre-import compatibility check and the import
 * itself. Every hook gets a DtmMethodArgument and reads or writes instance variables in
 * arg.Variables by string id, so that variable store is the state the hooks share. Several hooks
 * change only a variable's Status or modified flag, which decides whether it counts as loaded,
 * changed offline or invalid. CheckImportData builds comparison rows and a success flag for an
 * import set; ImportData first aligns DeviceUnit through ImportDeviceUnitCorrection and then
 * copies the selected variables into the scanned set. The two linearisation page hooks rebuild a
 * LinTabManager from the variables, change it and save it back.
 */
using System;
using System.Collections;
using ZALVAREN.EddDtmSuite.Runtime;
using ZALVAREN.EddDtmSuite.Runtime.GUI;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Diese Klasse enthält alle Funktionen, der P3 Puls und Flex Geräte
    /// </summary>
    public partial class P3PulsFlexFunctions : P3Functions
    {

        #region PulsFlex Funktionen

        /// <summary>
        /// Turns the preselection choice into a raw FlowOpenChannelType value and writes it back;
        /// only the vowa case also sets FlowIscoFlowUnit. A preselection value that matches none of
        /// the cases leaves typeValueToSet at 0, so FlowOpenChannelType is then overwritten with 0
        /// rather than kept.
        /// </summary>
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("Gerinnetyp auf möglichen Defaultwert ändern")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("FlowOpenChannelTypePreselection,DeviceUnit,FlowIscoFlowUnit,FlowOpenChannelType")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("")]
        public void PostEditFlowOpenChannelTypePreselection(DtmMethodArgument arg)
        {
            // Gerinnetyp X aus der Preselection über HartCodier mappen
            int typeValueToSet = 0;
            // The stored integer is compared against PresetOpenChannelType members cast to int, so
            // the enum's underlying values must equal the values the selection variable holds.
            int preSelectType = arg.Variables.GetVariable("FlowOpenChannelTypePreselection").ValueInt;
            SelectionList fixQList = new SelectionList();
            switch (preSelectType)
            {
                case (int) (FlowFunctions.PresetOpenChannelType.type1):
                    typeValueToSet = 6;
                    break;
                case (int) (FlowFunctions.PresetOpenChannelType.type2):
                    typeValueToSet = 241;
                    break;
                case (int) (FlowFunctions.PresetOpenChannelType.type3):
                    typeValueToSet = 10;
                    break;
                case (int) (FlowFunctions.PresetOpenChannelType.vowa):
                    typeValueToSet = 9;
                    // Unit codes come from UnitList.GetUnitCodeFromHart with the current context
                    // rather than being written as literals, so the comparison and both
                    // assignments use the runtime's own unit codes; which of the two flow units is
                    // written depends only on whether DeviceUnit equals the code for hart code 45.
                    if ( arg.Variables.GetVariable("DeviceUnit").ValueInt == UnitList.GetUnitCodeFromHart(hartCode: 45,arg.Context)) {
                        arg.Variables.GetVariable("FlowIscoFlowUnit").ValueInt = UnitList.GetUnitCodeFromHart(hartCode: 24,arg.Context);
                    }
                    else {
                        arg.Variables.GetVariable("FlowIscoFlowUnit").ValueInt = UnitList.GetUnitCodeFromHart(hartCode: 26,arg.Context);
                    }
                    break;
                case (int) (FlowFunctions.PresetOpenChannelType.Customer):
                    typeValueToSet = 128;
                    break;
            }
            // Written after the switch in every case, including the 0 fallback for an unmatched
            // preselection.
            arg.Variables.GetVariable("FlowOpenChannelType").ValueInt = typeValueToSet;
        }



        /// <summary>
        /// Only when the PV mapping itself has status validModified are both range limits of analog
        /// channel 1 marked as changed offline, so they become offline changes together with the
        /// new mapping; any other status, such as a freshly loaded value, leaves the ranges
        /// untouched.
        /// </summary>
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("Post Edit für die Auswahl des Ersten HART-Wert(PV)")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("DeviceVariableCodeForPV,AnalogChannel1_AdjustmentConfig_MinRange,AnalogChannel1_AdjustmentConfig_MaxRange")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("")]
        public override void PostEditDeviceVariableCodeForPV(DtmMethodArgument arg)
        {
            ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes tstatus;
            tstatus = arg.Variables.GetVariable("DeviceVariableCodeForPV").Status;
            if (tstatus == InstanceVariables.InstanceDataStatusTypes.validModified) {
                arg.Variables.GetVariable("AnalogChannel1_AdjustmentConfig_MinRange").SetOfflineChanged();
                arg.Variables.GetVariable("AnalogChannel1_AdjustmentConfig_MaxRange").SetOfflineChanged();
            }
        }


        /// <summary>
        /// Same pattern as the PV hook, applied to the SV mapping and the two range limits of
        /// analog channel 2.
        /// </summary>
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("Post Edit für die Auswahl des Zweiten HART-Wert(SV)")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("DeviceVariableCodeForSV,AnalogChannel2_AdjustmentConfig_MinRange,AnalogChannel2_AdjustmentConfig_MaxRange")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("")]
        public override void PostEditDeviceVariableCodeForSV(DtmMethodArgument arg)
        {
            ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes tstatus;
            tstatus = arg.Variables.GetVariable("DeviceVariableCodeForSV").Status;
            if (tstatus == InstanceVariables.InstanceDataStatusTypes.validModified) {
                arg.Variables.GetVariable("AnalogChannel2_AdjustmentConfig_MinRange").SetOfflineChanged();
                arg.Variables.GetVariable("AnalogChannel2_AdjustmentConfig_MaxRange").SetOfflineChanged();
            }
        }


        /// <summary>
        /// Re-checks both scaled limits after a format change. For IsPuls device types the
        /// MinScaledValue/MaxScaledValue pair is used, for all others the Level_Scaling_ pair. A
        /// limit that passes and was flagged invalidModified goes back to validModified, while
        /// other statuses stay as they are; a limit that fails is forced to invalidModified with
        /// Modified set to 1. The method returns true in every case, so its result says that it
        /// ran, not that the values passed.
        /// </summary>
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("Bei Formatänderung überprüfen, ob die Werte sich noch im gültigen Bereich befinden")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("Level_Scaling_MinScaledValue,Level_Scaling_MaxScaledValue,MinScaledValue,MaxScaledValue")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("ScalingMinValidation,ScalingMaxValidation")]
        public override bool PostEditCheckScaling(DtmMethodArgument arg)
        {
            string varnameMin = "Level_Scaling_MinScaledValue";
            string varnameMax = "Level_Scaling_MaxScaledValue";
            if (IsPuls(arg.Context.DeviceTypeId)) {
                varnameMin = "MinScaledValue";
                varnameMax = "MaxScaledValue";
            }

            InstanceVariable scaledMin = arg.Variables.GetVariable(varnameMin);
            // The validators take the value from arg.ValueToCheck, so the text has to be placed
            // there before each call.
            arg.ValueToCheck = scaledMin.ValueStr;
            if (ScalingMinValidation(arg)) {
                if (scaledMin.Status == InstanceVariables.InstanceDataStatusTypes.invalidModified) {
                    scaledMin.Status = InstanceVariables.InstanceDataStatusTypes.validModified;
                }
            }
            else {
                // Setting Modified to 1 as well keeps a failed limit counted as a modified value
                // even if it was unchanged before the format change.
                scaledMin.Status = InstanceVariables.InstanceDataStatusTypes.invalidModified;
                scaledMin.Modified = 1;
            }

            InstanceVariable scaledMax = arg.Variables.GetVariable(varnameMax);
            // ValueToCheck is overwritten here with the max text, so the min check above must
            // already be finished.
            arg.ValueToCheck = scaledMax.ValueStr;
            if (ScalingMaxValidation(arg)) {
                if (scaledMax.Status == InstanceVariables.InstanceDataStatusTypes.invalidModified) {
                    scaledMax.Status = InstanceVariables.InstanceDataStatusTypes.validModified;
                }
            }
            else {
                scaledMax.Status = InstanceVariables.InstanceDataStatusTypes.invalidModified;
                scaledMax.Modified = 1;
            }
            return true;
        }


        /// <summary>
        /// Interface counterpart of PostEditCheckScaling: fixed Interface_Scaling_ variable names,
        /// ScalingInterfaceMinValidation and ScalingInterfaceMaxValidation as the checks, and the
        /// same status handling and constant true result.
        /// </summary>
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("Bei Formatänderung bei Trennschichtmessung (nur bei Flex80) überprüfen, ob die Werte sich noch im gültigen Bereich befinden")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("ScalingMinValidation,ScalingMaxValidation")]
        public bool PostEditCheckInterfaceScaling(DtmMethodArgument arg)
        {
            string varnameMin = "Interface_Scaling_MinScaledValue";
            string varnameMax = "Interface_Scaling_MaxScaledValue";

            InstanceVariable scaledMin = arg.Variables.GetVariable(varnameMin);
            arg.ValueToCheck = scaledMin.ValueStr;
            // As in PostEditCheckScaling, the validator reads the value just placed in
            // ValueToCheck.
            if (ScalingInterfaceMinValidation(arg)) {
                if (scaledMin.Status == InstanceVariables.InstanceDataStatusTypes.invalidModified) {
                    scaledMin.Status = InstanceVariables.InstanceDataStatusTypes.validModified;
                }
            }
            else {
                scaledMin.Status = InstanceVariables.InstanceDataStatusTypes.invalidModified;
                scaledMin.Modified = 1;
            }

            InstanceVariable scaledMax = arg.Variables.GetVariable(varnameMax);
            arg.ValueToCheck = scaledMax.ValueStr;
            if (ScalingInterfaceMaxValidation(arg)) {
                if (scaledMax.Status == InstanceVariables.InstanceDataStatusTypes.invalidModified) {
                    scaledMax.Status = InstanceVariables.InstanceDataStatusTypes.validModified;
                }
            }
            else {
                scaledMax.Status = InstanceVariables.InstanceDataStatusTypes.invalidModified;
                scaledMax.Modified = 1;
            }
            return true;
        }

        //**** Linearisation  */
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("Nach einer Änderung des lokalen Parameters muss dieser wieder zurückgeschrieben werden (Wegen Sichtbarkeit Dichteeinheit, Dichtemedium")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("DeviceUnit")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("")]
        public void PostEditLinAssistAdjustUnit(DtmMethodArgument arg)
        {
            // SetOfflineValue copies the unit chosen in the linearisation assistant into
            // DeviceUnit, so DeviceUnit follows LinAssist_AdjustUnit after each edit.
            arg.Variables.GetVariable("DeviceUnit").SetOfflineValue(arg.Variables.GetVariable("LinAssist_AdjustUnit").ValueInt);
        }


        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("Nur für EDD")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("")]
        public void PostWriteChangeLengthDependendUnits(DtmMethodArgument arg)
        {
        }

        /// <summary>
        /// Passes false as the third argument for both VelocityUnit and DampingUnit, matching the
        /// attribute text that dependent variables are not converted along with the unit.
        /// </summary>
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("Längenabhängige Einheiten ändern OHNE abh. Variablen umrechnen")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("ChangeLengthDependendUnit")]
        public void PostReadChangeLengthDependendUnits(DtmMethodArgument arg)
        {
            ChangeLengthDependendUnit(arg, "VelocityUnit", false);
            ChangeLengthDependendUnit(arg, "DampingUnit", false);
        }


        /// <summary>
        /// Builds LastModificationDate from six separate date and time variables whose names come
        /// from the GetParNameGlobalChange helpers. Each part is parsed from its text with
        /// Int32.Parse before the try block, so a non-numeric or empty part throws out of the
        /// method and LastModificationDate is not touched. Only the DateTime construction is
        /// guarded: an impossible combination such as month 13 or hour 24 makes the constructor
        /// throw, and 0 is stored instead of the converted value.
        /// </summary>
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("Berechnung des Änderungsdatums aus Einzelwerten")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("GlobalChangeYear,GlobalChangeMonth,GlobalChangeDay,GlobalChangeHour,GlobalChangeMinute,GlobalChangeSecond,LastModificationDate")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("")]
        public override void PostReadModificationDate(DtmMethodArgument arg)
        {
            string name1 = GetParNameGlobalChangeYear();
            string name2 = GetParNameGlobalChangeMonth();
            string name3 = GetParNameGlobalChangeDay();
            string name4 = GetParNameGlobalChangeHour();
            string name5 = GetParNameGlobalChangeMinute();
            string name6 = GetParNameGlobalChangeSecond();

            // Int32.Parse needs plain integer text; a value like "3.0" throws a FormatException
            // here.
            int year = Int32.Parse(arg.Variables.GetVariable(name1).ValueStr);
            int month = Int32.Parse(arg.Variables.GetVariable(name2).ValueStr);
            int day = Int32.Parse(arg.Variables.GetVariable(name3).ValueStr);
            int hour = Int32.Parse(arg.Variables.GetVariable(name4).ValueStr);
            int minute = Int32.Parse(arg.Variables.GetVariable(name5).ValueStr);
            int second = Int32.Parse(arg.Variables.GetVariable(name6).ValueStr);

            try {
                DateTime tid = new DateTime(year, month, day, hour, minute, second);
                // The DateTime is converted by OsSpecificMethods.ToOADate and stored as a double
                // in ValueDbl.
                arg.Variables.GetVariable("LastModificationDate").ValueDbl = OsSpecificMethods.ToOADate(tid);
            }
            catch (System.Exception) {
                arg.Variables.GetVariable("LastModificationDate").ValueDbl = 0;
            }
            // Status becomes allDataLoaded on both paths, so a failed conversion still marks the
            // date as loaded, with value 0.
            arg.Variables.GetVariable("LastModificationDate").Status = InstanceVariables.InstanceDataStatusTypes.allDataLoaded;

        }

        /// <summary>
        /// Runs the base serial number check first and returns false at once if it fails, leaving
        /// every variable below unchanged. Otherwise it clears the echo curve, the echo data, their
        /// two comparison copies and the event history, setting each to an empty string with status
        /// defaultData, and returns true.
        /// </summary>
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("Seriennummer geändert --> anderes Gerät angeschlossen --> Sensormerkmale etc.. löschen")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("EchoCurve,EchoData,EventHistory")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("PostReadCheckSerialNumber")]
        public override bool PostReadCheckSerialNumber(string serialnumberOld, DtmMethodArgument arg)
        {
            if (!base.PostReadCheckSerialNumber(serialnumberOld, arg))
            {
                return false;
            }

            
            // The four echo variables are looked up with a null check so sets without them are
            // skipped; EventHistory below is used without a check and must exist.
            InstanceVariable iv = arg.Variables.GetVariable("EchoCurve");
            if (iv != null)
            {
                iv.ValueStr = "";
                iv.Status = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.defaultData;
            }

            iv = arg.Variables.GetVariable("EchoData");
            if (iv != null)
            {
                iv.ValueStr = "";
                iv.Status = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.defaultData;
            }

            iv = arg.Variables.GetVariable("ComparisonEchoCurve");
            if (iv != null)
            {
                iv.ValueStr = "";
                iv.Status = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.defaultData;
            }

            iv = arg.Variables.GetVariable("ComparisonEchoData");
            if (iv != null)
            {
                iv.ValueStr = "";
                iv.Status = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.defaultData;
            }

            arg.Variables.GetVariable("EventHistory").ValueStr = "";
            arg.Variables.GetVariable("EventHistory").Status = InstanceVariables.InstanceDataStatusTypes.defaultData;

            return true;
        }

        /// <summary>
        /// Copies the effective Modbus address read from the device, as text, into TargetAddress.
        /// </summary>
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("Effektive Modbusadresse nach dem Upload in die TargetAdresse schreiben")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("TargetAddress,ModbusInfo_EffectiveModbusAddress")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("")]
        public void PostReadEffectiveModbusAddress(DtmMethodArgument arg)
        {
            arg.Variables.GetVariable("TargetAddress").ValueStr = arg.Variables.GetVariable("ModbusInfo_EffectiveModbusAddress").ValueStr;
        }

        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("")]
        public void PostReadDeviceUnit(DtmMethodArgument arg) {

        }

        /// <summary>
        /// Before editing, ERCharacteristics is reset to 0 and marked allDataLoaded, so the edit
        /// always starts from 0.
        /// </summary>
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("ERCharacteristics")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("")]
        public void PreEditActionERCharacteristics(DtmMethodArgument arg)
        {
            arg.Variables.GetVariable("ERCharacteristics").ValueInt = 0;
            arg.Variables.GetVariable("ERCharacteristics").Status = InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
        }

        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("ProfileManualAction_Action,ProbeLenCalcAuto")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("")]
        public void PreEditActionStoersignalausblendung(DtmMethodArgument arg)
        {
            // Which action value is preset depends only on IsFlexRevision3; the variable is then
            // marked allDataLoaded so the preset is not treated as a pending change.
            if (IsFlexRevision3(arg)) {
                arg.Variables.GetVariable("ProfileManualAction_Action").ValueInt = 9; // P3FlexStorefalsesignal -
            }
            else {
                arg.Variables.GetVariable("ProfileManualAction_Action").ValueInt = 1; // P3FlexStorefalsesignal
            }
            arg.Variables.GetVariable("ProfileManualAction_Action").Status = InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
            // ProbeLenCalcAuto auf default intialisieren, um Auspruch der Meldung zu verhindern
            arg.Variables.GetVariable("ProbeLenCalcAuto").ResetModified();
        }

        /// <summary>
        /// Resets ProbeLenCalcAuto to 0, marks it loaded and clears its modified flag, so opening
        /// the editor does not itself register as a change.
        /// </summary>
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("ProbeLenCalcAuto")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("")]
        public void PreEditActionProbeLenCalcAuto(DtmMethodArgument arg)
        { 
            arg.Variables.GetVariable("ProbeLenCalcAuto").ValueInt = 0;
            arg.Variables.GetVariable("ProbeLenCalcAuto").Status = InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
            arg.Variables.GetVariable("ProbeLenCalcAuto").ResetModified();
        }

        /// <summary>
        /// Keeps whatever value the user chose but sets the status to allDataLoaded and clears the
        /// modified flag, so the value is not reported as modified afterwards.
        /// </summary>
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("ProbeLenCalcAuto")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("")]
        public void PostEditProbeLenCalcAuto(DtmMethodArgument arg)
        {
            arg.Variables.GetVariable("ProbeLenCalcAuto").Status = InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
            arg.Variables.GetVariable("ProbeLenCalcAuto").ResetModified();
        }

        /// <summary>
        /// Returns false without changing anything when LinAssistentFadeOutRangeH1 does not exist.
        /// Otherwise a LinTabManager is loaded from the variables; unless LinAssistentMode is high,
        /// H1 is prefilled as VesselH minus Adj100Height and H2 as Adj0Height. Example: VesselH 10
        /// and Adj100Height 1.5 give H1 = 8.5, and Adj0Height 9 gives H2 = 9. In high mode the
        /// stored H1 and H2 stay as they are. GetLinAssistentFadingOutVol is then called with
        /// Adj0Height in every mode.
        /// </summary>
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("Die Ausblendbereiche aus den aktuellen Abgleichwerten übernehmen")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("LinAssistentFadeOutRangeH1,LinAssistentFadeOutRangeH2")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("GetLinAssistentFadingOutVol")]
        public bool PrePageFadingOutRange(DtmMethodArgument arg)
        {
            if (!arg.Variables.Exists("LinAssistentFadeOutRangeH1")) {
                return false;
            }
            LinTabManager lin_manager = new LinTabManager();
            InitLinTabManager(arg, lin_manager);

            // The mode is read here as a double and compared with the enum cast to double, while
            // PostPageFadingOutRange reads the same variable through ValueInt.
            if (arg.Variables.GetVariable("LinAssistentMode").ValueDbl != (double)LinAssistentModes.high) {
                // Adj100Height and Adj0Height are cast to float before they are stored in the
                // double variables.
                arg.Variables.GetVariable("LinAssistentFadeOutRangeH1").ValueDbl = lin_manager.VesselH - (float)lin_manager.Adj100Height;
                arg.Variables.GetVariable("LinAssistentFadeOutRangeH2").ValueDbl = (float)lin_manager.Adj0Height;
            }

            GetLinAssistentFadingOutVol(arg, lin_manager, lin_manager.Adj0Height);
            return true;
        }



        /// <summary>
        /// Reverse of PrePageFadingOutRange. In high and low mode it reads H1 and H2 back and calls
        /// ChangeHeight with MaxDistance, H2, and VesselH minus H1, turning H1 back from a distance
        /// into a height. With VesselH 10 and H1 8.5 the third argument is 1.5. Konus mode, and any
        /// mode not listed, changes nothing in the table, but SaveLinTabManager still writes the
        /// manager back and the method always returns true.
        /// </summary>
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("Die Leerdistanz in die Abgleichwerte übernehmen")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("LinAssistentMode,LinAssistentFadeOutRangeH1,LinAssistentFadeOutRangeH2")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("InitLinTabManager,SaveLinTabManager")]
        public bool PostPageFadingOutRange(DtmMethodArgument arg)
        {
            // Die Ausblendwerte aus den LinAssistent1 Variablen in die Tabelle einfügen
            LinTabManager lin_manager = new LinTabManager();
            InitLinTabManager(arg, lin_manager);

            // The stored integer is cast straight to LinAssistentModes; a value with no matching
            // member falls through the switch without a case.
            LinAssistentModes mod = (LinAssistentModes)arg.Variables.GetVariable("LinAssistentMode").ValueInt;

            switch (mod) {
                case LinAssistentModes.high:
                case LinAssistentModes.low:
                    float newFadeOutVoidDistance = (float)arg.Variables.GetVariable("LinAssistentFadeOutRangeH1").ValueDbl;
                    float newFadeInRange = (float)arg.Variables.GetVariable("LinAssistentFadeOutRangeH2").ValueDbl;
                    lin_manager.ChangeHeight(lin_manager.MaxDistance, newFadeInRange, lin_manager.VesselH - newFadeOutVoidDistance);
                    break;
                case LinAssistentModes.konus:
                    break;
            }

            // Saving happens after the switch in every mode, so the table is rewritten even when
            // it was not changed.
            SaveLinTabManager(arg, lin_manager);

            return true;
        }

        #endregion


        /// <summary>
        /// Builds the comparison rows shown before an import and returns false if any row is an
        /// error; warnings alone keep success true. Rows are added in this order: tag, serial
        /// number, device name, firmware, bus type, then address rows only when both bus types
        /// match, a SIL row only when the platform is "P3" and the scanned measuring type is flex,
        /// and the WHG row every time. Both sub-device ids are parsed from the SubDeviceType text,
        /// one from the import set and one from the scanned device. result is replaced by a new
        /// array holding exactly the collected rows.
        /// </summary>
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("SubDeviceType,DeviceTag,Serialnumber,DeviceName,FirmwareVersion,ApprovalSil,ApprovalWhg")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("ImportInstanceDataP2,getImportValue")]
        public override bool CheckImportData(DtmMethodArgument arg, DtmMethodsBase.ImportMode mode, ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables importData, ref DtmMethodsBase.ImportCheckItem[] result)
        {
            bool success = true;
            ArrayList checkItems = new ArrayList();
            ZalvarenSubDeviceId subDevImport = new ZalvarenSubDeviceId(importData.GetVariable("SubDeviceType").ValueStr);
            ZalvarenSubDeviceId subdevScanned = new ZalvarenSubDeviceId(arg.Variables.GetVariable("SubDeviceType").ValueStr);
            {
                // ---- Messstellenkennung ----
                DtmMethodsBase.ImportCheckItem checkItem = new DtmMethodsBase.ImportCheckItem();
                // The tag row only shows the two values; no compatibility state is set for it.
                checkItem.Label = arg.Dictionary.Text("devA_sId_235"); // "Messstellenkennung");
                checkItem.CurrentValue = arg.Variables.GetVariable("DeviceTag").ValueStr;
                checkItem.ImportValue = getImportValue("DeviceTag", importData, arg);
                checkItems.Add(checkItem);
            }

            {
                // ---- Geräteseriennummer ----
                DtmMethodsBase.ImportCheckItem checkItem = new DtmMethodsBase.ImportCheckItem();
                checkItem.Label = arg.Dictionary.Text("1099"); // "Geräteseriennummer");
                checkItem.CurrentValue = arg.Variables.GetVariable("Serialnumber").ValueStr;
                checkItem.ImportValue = getImportValue("Serialnumber", importData, arg);
                // A serial number mismatch only warns, and only in restoreBackup mode; in other
                // modes the row is added without a verdict.
                if (mode == DtmMethodsBase.ImportMode.restoreBackup) {
                    if (checkItem.CurrentValue != checkItem.ImportValue) {
                        checkItem.IsRelevant = true;
                        checkItem.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.warning;
                        checkItem.Message = arg.Dictionary.Text("devB_sId_200811_185355"); //"Die Seriennummer des Backups ist nicht identisch!")
                    }
                }
                checkItems.Add(checkItem);
            }

            {
                // ---- Device-Name und KompartibilityCheck ----
                DtmMethodsBase.ImportCheckItem checkItem = new DtmMethodsBase.ImportCheckItem();
                checkItem.Label = arg.Dictionary.Text("28"); // "Device name");
                string deviceName = arg.Variables.GetVariable("DeviceName").ValueStr;
                // For display, the scanned name gets its bus type name appended unless it already
                // ends with that name or with "SIL"; the import name gets its own bus type name
                // appended unless it already ends with it. Example: name "X" with bus type name
                // "B" is shown as "X B".
                if (!deviceName.EndsWith(subdevScanned.BusTypeName) && !deviceName.EndsWith("SIL")) {
                    checkItem.CurrentValue = arg.Variables.GetVariable("DeviceName").ValueStr + " " + subdevScanned.BusTypeName;
                }
                else {
                    checkItem.CurrentValue = arg.Variables.GetVariable("DeviceName").ValueStr;
                }
                deviceName = importData.GetVariable("DeviceName").ValueStr;
                if (!deviceName.EndsWith(subDevImport.BusTypeName)) {
                    checkItem.ImportValue = getImportValue("DeviceName", importData, arg) + " " + subDevImport.BusTypeName;
                }
                else {
                    checkItem.ImportValue = getImportValue("DeviceName", importData, arg);
                }
                // The device name row is always relevant, so any error set below shows up against
                // it.
                checkItem.IsRelevant = true;

                // diese Geräte sind überhaupt nicht Kompatibel: Radar und Sensor, Platine oder Display.
                if (subdevScanned.MeasType != ZalvarenSubDeviceId.MeasuringTypes.flex ) {
                    // Gerätetypnummern müssen je 2-stellig sein!
                    if (subDevImport.DeviceTypeNo.Length < 2 || subdevScanned.DeviceTypeNo.Length < 2) {
                        // For a scanned device that is not flex, the last two characters of both
                        // device type numbers must be equal: "123" and "23" match on "23", while
                        // "123" and "124" do not. Numbers shorter than two characters are rejected
                        // first, because Substring would otherwise throw.
                        checkItem.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.error;
                        success = false;
                    }
                    // 2 letzte Stellen des Gerätetyps müssen übereinstimmen == >> Gerätetyp muss übereinstimmen, wg Elektronik
                    else if (subDevImport.DeviceTypeNo.Substring( subDevImport.DeviceTypeNo.Length - 2, 2) != subdevScanned.DeviceTypeNo.Substring( subdevScanned.DeviceTypeNo.Length - 2, 2)) {
                        checkItem.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.error;
                        success = false;
                    }
                }

                // ---- prüfung bzgl. Radar <--> Sensor<--> Platine <--> Display<-->Anzeige
                if (subDevImport.MeasType != subdevScanned.MeasType) {
                    // Differing measuring types are an error whatever the check above found, so a
                    // flex device also fails when the import comes from a device that is not flex.
                    checkItem.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.error;
                    success = false;
                }
                checkItems.Add(checkItem);
            }

            {
                // ---- FirmwareVersion ----
                DtmMethodsBase.ImportCheckItem checkItem = new DtmMethodsBase.ImportCheckItem();
                checkItem.Label = arg.Dictionary.Text("2223"); // "Firmware version");
                // The scanned integer firmware version is formatted through DeviceVersionInfo so
                // that it can be compared as text with the imported value.
                DeviceVersionInfo sdvi = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueInt, true);
                checkItem.CurrentValue = sdvi.ToString();
                checkItem.ImportValue = getImportValue("FirmwareVersion", importData, arg);
                checkItem.IsRelevant = true;
                // Family names must be non-empty and equal once their last character is dropped,
                // so "ABC1" and "ABC2" both reduce to "ABC" and pass. Only if they pass is a
                // differing firmware version reported, and then only as an info-type warning, and
                // only when the scanned version is allDataLoaded. A different platform adds a
                // second line to that message.
                if (subDevImport.FamilyName.Length < 1 || subdevScanned.FamilyName.Length < 1) {
                    checkItem.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.error;
                    success = false;
                }
                else if (subDevImport.FamilyName.Substring( 0,subDevImport.FamilyName.Length - 1) != subdevScanned.FamilyName.Substring( 0,subdevScanned.FamilyName.Length - 1)) {
                    checkItem.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.error;
                    success = false;
                }
                else if (checkItem.CurrentValue != checkItem.ImportValue && arg.Variables.GetVariable("FirmwareVersion").Status == InstanceVariables.InstanceDataStatusTypes.allDataLoaded) {
                    checkItem.Message = arg.Dictionary.Text("devB_sId_22"); //"Andere Firmwareversion");
                    if (subDevImport.Plattform != subdevScanned.Plattform) {
                        checkItem.Message += "\r\n" + arg.Dictionary.Text("devC_sId_111215_144434"); //"HINWEIS: Damit Ihre Einstellungen beim Uploaden offline auf das neue Gerät korrekt übertragen werden können, muss hier die andere Software-Version ausgewählt sein. Die endgültige Version ist im Upload aber erst dann möglich, wenn das Gerät mit der dafür erforderlichen anderen Firmware  ausgestattet ist.");
                    }
                    checkItem.MessageType = DtmMethodsBase.ImportCheckItem.CompatibilityMessageType.info;
                    checkItem.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.warning;
                }
                checkItems.Add(checkItem);
            }

            {
                // ---- BusTypeName ----
                DtmMethodsBase.ImportCheckItem checkItem = new DtmMethodsBase.ImportCheckItem();
                checkItem.Label = arg.Dictionary.Text("devA_sId_204"); // "BusType");");
                checkItem.CurrentValue = subdevScanned.BusTypeName;
                checkItem.ImportValue = subDevImport.BusTypeName;
                checkItem.IsRelevant = true;
                // Any bus type difference is an error, and the address rows below are then
                // skipped.
                if (subDevImport.BusTypeName != subdevScanned.BusTypeName) {
                    checkItem.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.error;
                    success = false;
                }
                checkItems.Add(checkItem);
            }

            // Each address row compares only within the same bus type and only warns on a
            // mismatch, never clearing success. ImportValue is not assigned when the import set
            // lacks the variable, so it then differs from any non-null current value and the row
            // warns.
            if (subDevImport.BusTypeName == subdevScanned.BusTypeName) {
                // ---- Hart-Adresse ----
                if (IsHart(arg)) {
                    DtmMethodsBase.ImportCheckItem checkItem = new DtmMethodsBase.ImportCheckItem();
                    checkItem.Label = arg.Dictionary.Text("40"); // "Address");
                    checkItem.CurrentValue = arg.Variables.GetVariable("HartAddress").ValueStr;
                    if (importData.GetVariable("HartAddress") != null) {
                        checkItem.ImportValue = importData.GetVariable("HartAddress").ValueStr;
                    }
                    checkItem.IsRelevant = true;
                    if (checkItem.CurrentValue != checkItem.ImportValue) {
                        checkItem.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.warning;
                    }
                    checkItems.Add(checkItem);
                }

                // ---- Profibus-Adresse ----
                if (IsPa(arg) && subdevScanned.BusType == ZalvarenSubDeviceId.BusTypes.pb && arg.Variables.GetVariable("PA_PB_DeviceAddressWritability_Data").ValueInt != 0) {
                    // The Profibus address row appears only when the scanned bus type is pb and
                    // the device reports its address as writable, i.e.
                    // PA_PB_DeviceAddressWritability_Data is nonzero.
                    DtmMethodsBase.ImportCheckItem checkItem = new DtmMethodsBase.ImportCheckItem();
                    checkItem.Label = arg.Dictionary.Text("40"); // "Address");
                    checkItem.CurrentValue = arg.Variables.GetVariable("PA_PB_DeviceAddress_Data").ValueStr;
                    if (importData.GetVariable("PA_PB_DeviceAddress_Data") != null) {
                        checkItem.ImportValue = importData.GetVariable("PA_PB_DeviceAddress_Data").ValueStr;
                    }
                    checkItem.IsRelevant = true;
                    if (checkItem.CurrentValue != checkItem.ImportValue) {
                        checkItem.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.warning;
                    }
                    checkItems.Add(checkItem);
                }

                // ---- Modbus-Adresse ----
                if (IsModbus(arg) && arg.Variables.GetVariable("ModbusDeviceAddressInfo_HardwareModbusAddressValid").ValueStr == "0") {
                    // The Modbus address row is added only when HardwareModbusAddressValid reads
                    // exactly "0"; any other text, including an empty one, leaves the row out.
                    DtmMethodsBase.ImportCheckItem checkItem = new DtmMethodsBase.ImportCheckItem();
                    checkItem.Label = arg.Dictionary.Text("40"); // "Address");
                    checkItem.Label = arg.Dictionary.Text("devC_sId_110921_155237"); //"Modbus-Adresse");
                    checkItem.CurrentValue = arg.Variables.GetVariable("ModbusDeviceAddresses_ModbusAddress").ValueStr;
                    if (importData.GetVariable("ModbusDeviceAddresses_ModbusAddress") != null) {
                        checkItem.ImportValue = importData.GetVariable("ModbusDeviceAddresses_ModbusAddress").ValueStr;
                    }
                    checkItem.IsRelevant = true;
                    if (checkItem.CurrentValue != checkItem.ImportValue) {
                        checkItem.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.warning;
                    }
                    checkItems.Add(checkItem);
                }

                // ---- Modbus-Adresse Levelmaster ----
                if (IsModbus(arg) && arg.Variables.GetVariable("ModbusDeviceAddressInfo_HardwareLevelmasterAddressValid").ValueStr == "0") {
                    // Levelmaster address row under the same rule, keyed on
                    // HardwareLevelmasterAddressValid being "0".
                    DtmMethodsBase.ImportCheckItem checkItem = new DtmMethodsBase.ImportCheckItem();
                    checkItem.Label = arg.Dictionary.Text("devC_sId_110715_135951"); //"Modbus-Adresse Levelmaster"
                    checkItem.CurrentValue = arg.Variables.GetVariable("ModbusDeviceAddresses_LevelmasterAddress").ValueStr;
                    if (importData.GetVariable("ModbusDeviceAddresses_LevelmasterAddress") != null) {
                        checkItem.ImportValue = importData.GetVariable("ModbusDeviceAddresses_LevelmasterAddress").ValueStr;
                    }
                    checkItem.IsRelevant = true;
                    if (checkItem.CurrentValue != checkItem.ImportValue) {
                        checkItem.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.warning;
                    }
                    checkItems.Add(checkItem);
                }

            }

            // ---- SIL ----
            if (arg.Context.Plattform == "P3" && subdevScanned.MeasType == ZalvarenSubDeviceId.MeasuringTypes.flex) {
                // The SIL approval must match exactly, otherwise the row is an error. Both sides
                // go through getImportValue, the current side with arg.Variables as its source, so
                // both values are formatted the same way.
                DtmMethodsBase.ImportCheckItem checkItem = new DtmMethodsBase.ImportCheckItem();
                checkItem.Label = arg.Dictionary.Text("11065"); // "SIL"
                checkItem.CurrentValue = getImportValue("ApprovalSil", arg.Variables, arg);
                checkItem.ImportValue = getImportValue("ApprovalSil", importData, arg);
                checkItem.IsRelevant = true;
                if (checkItem.CurrentValue != checkItem.ImportValue) {
                    checkItem.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.error;
                    success = false;
                }
                checkItems.Add(checkItem);
            }

            // ---- WHG ----
            {
                // WHG approval is checked for every device, and a mismatch is an error just as for
                // SIL.
                DtmMethodsBase.ImportCheckItem checkItem = new DtmMethodsBase.ImportCheckItem();
                checkItem.Label = arg.Dictionary.Text("11066"); // "WHG"
                checkItem.CurrentValue = getImportValue("ApprovalWhg", arg.Variables, arg);
                checkItem.ImportValue = getImportValue("ApprovalWhg", importData, arg);
                checkItem.IsRelevant = true;
                if (checkItem.CurrentValue != checkItem.ImportValue) {
                    checkItem.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.error;
                    success = false;
                }
                checkItems.Add(checkItem);
            }
            // The ArrayList is copied into a new array of exactly its size, replacing whatever
            // result referred to before.
            result = new DtmMethodsBase.ImportCheckItem[checkItems.Count];
            checkItems.CopyTo(result);
            return success;
        }


        /// <summary>
        /// Copies selected variables from the import set into the scanned set and always returns
        /// true. DeviceUnit is aligned first: if DeviceUnit is selected for import,
        /// ImportDeviceUnitCorrection is applied to the scanned set with the imported unit;
        /// otherwise it is applied to the import set with the scanned unit. A variable is copied
        /// only if it has a parameter description, exists in the scanned set, is not
        /// invalidModified, is selected in options.ImportVariables and passes CheckVersion against
        /// the scanned firmware version.
        /// </summary>
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("FirmwareVersion,SubDeviceType,DeviceUnit,ProbetypePulsRadar,PA_PB_DeviceAddressWritability_Data")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("ImportDataOldStyle,ImportInstanceDataP2,ImportDeviceUnitCorrection,AddressImportCorrections")]
        public override bool ImportData(ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables import, DtmMethodArgument arg, DtmMethodsBase.ImportDataOptions options)
        {
            // The firmware version is read once, before any copying, so a FirmwareVersion value
            // imported later in the loop does not change which parameters pass CheckVersion.
            int firmwareVersion = arg.Variables.GetVariable("FirmwareVersion").ValueInt;
            ZalvarenSubDeviceId subDevImport = new ZalvarenSubDeviceId(import.GetVariable("SubDeviceType").ValueStr);
            ZalvarenSubDeviceId subdevScanned = new ZalvarenSubDeviceId(arg.Variables.GetVariable("SubDeviceType").ValueStr);

            if (options.ImportVariables.Contains("DeviceUnit")) {
                ImportDeviceUnitCorrection(arg.Variables, arg, "DeviceUnit", import.GetVariable("DeviceUnit").ValueStr);
            }
            else {
                ImportDeviceUnitCorrection(import, arg, "DeviceUnit", arg.Variables.GetVariable("DeviceUnit").ValueStr);
            }
            foreach (InstanceVariable iv in import.Variables ) {
                // Variables with no entry in the parameter list are never copied.
                DeviceDescription.Parameter par = arg.ParameterList.Items.GetItemByName(iv.ID);
                if (par != null) {
                    InstanceVariable scannedIv = arg.Variables.GetVariable(iv.ID);
                    if (scannedIv != null) {
                        // nur auswählbare Parameter übertragen
                        // auch überprüfen, ob der Parameter in der DTM-Version (Firmwareversion) angeboten wird
                        if (iv.Status != InstanceVariables.InstanceDataStatusTypes.invalidModified && options.ImportVariables.Contains(iv.ID) && par.CheckVersion(firmwareVersion)) {
                            // Skip list: a TubeDiameter of 0; a parameter of class "L" whose
                            // imported value is default data; the Sensorlength reset value unless
                            // both sides have ProbetypePulsRadar 3; FalseEchoCurveBlob when IsSIL
                            // holds; the Profibus address when the scanned pb device reports it as
                            // not writable; Pin when cloning onto an IsPuls device; and the two
                            // common adjustment and scaling blocks on IsFlexRevision3 devices.
                            // Because && binds tighter than ||, each condition is one separate
                            // reason to skip.
                            if (iv.ID == "TubeDiameter" && iv.ValueDbl == 0  ||
                                (string)par.GetPropertyValue("ParameterClass", "") == "L" && iv.Status == InstanceVariables.InstanceDataStatusTypes.defaultData   ||
                                iv.ID == "Sensorlength_ResetValueBehaelterhoehe" && (arg.Variables.GetVariable("ProbetypePulsRadar").ValueInt != 3 || import.GetVariable("ProbetypePulsRadar").ValueInt != 3) ||
                                iv.ID == "FalseEchoCurveBlob" && IsSIL(arg) ||
                                iv.ID == "PA_PB_DeviceAddress_Data" && subdevScanned.BusType == ZalvarenSubDeviceId.BusTypes.pb && arg.Variables.GetVariable("PA_PB_DeviceAddressWritability_Data").ValueInt == 0 ||
                                iv.ID == "Pin" && IsPuls(arg.Context.DeviceTypeId) && options.ImportModeSelection == DtmMethodsBase.ImportMode.cloneDevice ||
                                IsFlexRevision3(arg) && (iv.ID == "CommonAdjustment_CommonAdjustment" || iv.ID == "CommonScaling_CommonSettings")) {
                                continue;
                            }
                            // On the same platform, or for an imported value that is not default
                            // data, the value is copied and marked according to its id. Across
                            // platforms a default-data value is copied in the else branch without
                            // being flagged as changed offline.
                            if (subDevImport.Plattform == subdevScanned.Plattform || iv.Status != InstanceVariables.InstanceDataStatusTypes.defaultData) {
                                scannedIv.ValueStr = iv.ValueStr;
                                if (iv.ID == "FalseSignal") {
                                    // Die gerade beim Download interpolierte Echokurve soll nun als Ausbelendung gesetzt werden
                                    // Ggfs. wurden beim Download korrekturen durchgeführt, d.h das Aussehen der Kurve verändert sich etwas
                                    scannedIv.ResetModified(); // nicht unten nach masterReset, da sonst die Kurve gelöscht wird
                                    scannedIv.Status = InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
                                }
                                else if (iv.ID == "HartAddress") {
                                    // After the HART address is set, AddressImportCorrections runs
                                    // on the scanned set, so the corrections see the new address.
                                    scannedIv.SetOfflineChanged();
                                    AddressImportCorrections(arg.Variables, arg);
                                }
                                else {
                                    // Every other copied value is marked as changed offline.
                                    scannedIv.SetOfflineChanged();
                                }
                            }
                            else {
                                // andere Plattform u. defaultData -> Parameter korrigieren
                                scannedIv.ValueStr = iv.ValueStr;
                            }
                            // sind zusätzlich InstanceData älter als 1.02, dann muss die ASCII-Kodierung aus der DD beachtet werden
                            // sonst wird der ASCII-Wert durch den Integerparameter überschrieben und einige Zeichen fehlen im Tag!
                            if (scannedIv is InstanceVariableArray) {
                                ((InstanceVariableArray)scannedIv).ImportFrom((InstanceVariableArray)iv, true);
                            }
                        }
                    }
                }
            }
            return true;
        }

        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.DtmFunction("")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedVariables("")]
        [ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.UsedFunctions("ChangeVariable")]
        public override void ImportDeviceUnitCorrection(InstanceVariables @var, DtmMethodArgument arg, string NewDeviceUnitName, string NewDeviceUnit)
        {
            DtmMethodArgument newArg = new DtmMethodArgument(@var, arg.Context, arg.Dictionary, arg.BlockNo, arg.ParameterList);
            // ChangeVariable gets newArg with cause postEdit, not with the caller's cause.
            newArg.Cause = DtmMethodArgument.MethodCause.postEdit;

            // Because newArg wraps the given set, the change applies to that set instead of
            // arg.Variables; this lets ImportData correct either the import set or the scanned set
            // with the same call.
            ChangeVariable(NewDeviceUnitName, NewDeviceUnit, newArg, arg.ParameterList);
        }

    }

}
