/*
 * Resolves a Vvo3Struct member to a hard-coded integer for one device family, chosen from a
 * sub-device identifier string. Vvo3IndexNo builds a ZalvarenSubDeviceId from the string and
 * switches on its FamilyName against twelve literal family labels. Inside the matching family
 * block it switches again on the structure and returns either a positive number or an explicit -1.
 * When the family string matches no label, or the matched block has no label for the structure,
 * control leaves both switches and the method returns 0. The method is static, reads no shared
 * state and does no arithmetic, so calls are independent and need no particular order.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class P3Functions : DtmMethodsBase
    {
        #region struct enum

        /// <summary>
        /// The result comes from two nested lookups: family first, then structure, with each number
        /// written literally in a return statement. Changing one family's index is therefore an
        /// edit to one line in that family's block, and it cannot affect another family. A caller
        /// can get three kinds of result: a positive number from a table, -1 written explicitly for
        /// a structure inside a recognised family, or 0 from the final return when nothing matches.
        /// Positive results range from 78 up to 60042.
        /// </summary>
        public static int Vvo3IndexNo(P3Functions.Vvo3Struct structure, string subDeviceId)
        {
            // The identifier string goes straight into the ZalvarenSubDeviceId constructor, and
            // afterwards only its FamilyName is read. No check on subDeviceId is made here before
            // that call, so how null or empty input behaves depends entirely on that constructor.
            // The subDevice object lives only for the length of this call and is not stored
            // anywhere.
            var subDevice = new ZalvarenSubDeviceId(subDeviceId);
            // A C# switch on a string uses ordinal, case-sensitive equality, so FamilyName must
            // match a label exactly. For example, pulsg3 in lower case, or PulsG3 with a trailing
            // space, matches nothing and the method returns 0. A null FamilyName matches no
            // constant label either and reaches the same final return. The labels are all
            // distinct, so at most one family block runs per call, and the order in which the
            // blocks are listed has no effect on which one is chosen.
            switch (subDevice.FamilyName)
            {
                // In the PulsG3 block most numbers lie between 130 and 394. The exceptions are
                // 60038 for HART_ResetConfigurationChanged and the PaFb/FfFb simulation labels,
                // which are above 32000. Its echo-curve transfer occupies 160 to 165 and its
                // EventStorage group 331 to 337, with the reset at 343 outside that run. Several
                // later blocks share DeviceState 213, but this family returns 249 for it.
                case "PulsG3":
                    // This inner switch is on the enum value. Each matched label returns at once,
                    // so no label can fall through into the next. A structure with no label here,
                    // including an integer cast to Vvo3Struct that names no member, completes the
                    // inner switch without returning and reaches the break at the end of the
                    // block.
                    switch (structure)
                    {
                        // The header labels differ in almost every family. Here DeviceState is 249
                        // and WhgApproval 319. FlexG3, FmcwG3 and several later blocks give 213
                        // and 168 for the same two, and BarG3 gives 157 and 156.
                        case P3Functions.Vvo3Struct.DeviceState: return 249;
						case P3Functions.Vvo3Struct.WhgApproval: return 319;
						// ParameterizationState 195 and Action_Parameterization 194 are adjacent
						// numbers, but in the reverse order of their labels. BarG3 shows the same
						// reversal with 138 and 139.
						case P3Functions.Vvo3Struct.ParameterizationState: return 195;
						case P3Functions.Vvo3Struct.Action_Parameterization: return 194;
						// Display_ReadWriteHartParameter is 313 here. FlexG3 and most later blocks
						// return 555 for it, BarG3 527 and SwingG3 450. Bar1xG3 and PointG3 return
						// -1.
						case P3Functions.Vvo3Struct.Display_ReadWriteHartParameter: return 313;
						// DeviceUnits 131 sits directly above PhysicalValues 130, which is the
						// lowest number in this block. FlexG3 puts DeviceUnits at 146, next to
						// ModificationCounter 145.
						case P3Functions.Vvo3Struct.DeviceUnits: return 131;
						// EchoCurveStorageRecordingStatus 377 lies inside the echo-curve storage
						// range that runs from 372 to 385 further down. In this block it sits just
						// above StoreCurve 375 and StoreCurveState 376.
						case P3Functions.Vvo3Struct.EchoCurveStorageRecordingStatus: return 377;
						case P3Functions.Vvo3Struct.LinarizationPoints1And2: return 205;
						// The reset labels in this block are scattered rather than grouped
						// together: ParameterReset 179, SignalProcessingReset 304,
						// ResetMinMaxPhysicalValue 310, ResetLinearizationCurve 311,
						// ResetUserMinMaxElectronicTemperature 325, TrendReset 342 and
						// EventStorageReset 343. Puls-P4G3 and FlexG3 use 144, 582, 248, 259, 250,
						// 289 and 566 for the same seven labels.
						case P3Functions.Vvo3Struct.ParameterReset: return 179;
						case P3Functions.Vvo3Struct.SignalProcessingReset: return 304;
						case P3Functions.Vvo3Struct.ResetLinearizationCurve: return 311;
						case P3Functions.Vvo3Struct.ResetMinMaxPhysicalValue: return 310;
						case P3Functions.Vvo3Struct.ResetUserMinMaxElectronicTemperature: return 325;
						// FalseSignalCmds has a number only in this family; no other block gives
						// it one. Its value 147 begins a short run with the FalseSignalCmd labels
						// further down: CreateExtend 148, DeleteManualFalseEcho 149, DeleteRegion
						// 150, AddManualFalseEcho 151 and CmdState 152.
						case P3Functions.Vvo3Struct.FalseSignalCmds: return 147;
						case P3Functions.Vvo3Struct.TrendReset: return 342;
						case P3Functions.Vvo3Struct.EventStorageReset: return 343;
						// 60038 is returned unchanged for this label by PulsG3, FlexG3, BarG3,
						// FmcwG3, Fmcw-v2G3, Puls-P4G3, TracG3 and SwingG3. Bar1xG3, PointG3,
						// AuraG3 and Fa-radarG3 return -1 instead. It lies far outside the
						// family's other numbers, so it follows no pattern of its neighbours.
						case P3Functions.Vvo3Struct.HART_ResetConfigurationChanged: return 60038;
						// In number order, this family's EventStorage group is Status 331, Request
						// 332, RequestStatus 333, PacketCount 334, PacketPointer 335, PacketRead
						// 336 and TransmissionFinished 337. The other families that have this
						// group put TransmissionFinished right after PacketCount and PacketPointer
						// last; in FlexG3, for example, Count is 562, Finished 563, Read 564 and
						// Pointer 565. A layout taken from one family therefore does not predict
						// these numbers.
						case P3Functions.Vvo3Struct.EventStoragePacketCount: return 334;
						case P3Functions.Vvo3Struct.EventStoragePacketPointer: return 335;
						case P3Functions.Vvo3Struct.EventStoragePacketRead: return 336;
						case P3Functions.Vvo3Struct.EventStorageRequest: return 332;
						case P3Functions.Vvo3Struct.EventStorageRequestStatus: return 333;
						case P3Functions.Vvo3Struct.EventStorageStatus: return 331;
						case P3Functions.Vvo3Struct.EventStorageTransmissionFinished: return 337;
						// ParamModifStorage labels run from 348 to 355 in the order Status,
						// Request, RequestStatus, PacketCount, TransmissionFinished, PacketRead,
						// PacketPointer, Reset. That relative layout is the one FlexG3 uses at 573
						// to 580 and SwingG3 at 816 to 823. So, unlike the event group above, here
						// the reset is the last step of the run.
						case P3Functions.Vvo3Struct.ParamModifStoragePacketCount: return 351;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketPointer: return 354;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketRead: return 353;
						case P3Functions.Vvo3Struct.ParamModifStorageRequest: return 349;
						case P3Functions.Vvo3Struct.ParamModifStorageReset: return 355;
						case P3Functions.Vvo3Struct.ParamModifStorageStatus: return 348;
						case P3Functions.Vvo3Struct.ParamModifStorageTransmissionFinished: return 352;
						case P3Functions.Vvo3Struct.ParamModiftStorageRequestStatus: return 350;
						// This family returns -1 for all eight SecurityStorage labels. Only
						// Puls-P4G3 and TracG3 (1015 to 1022) and SwingG3 (808 to 815) give them
						// numbers. The -1 comes from the case itself, so it stays distinct from
						// the 0 the method returns when no label matches at all.
						case P3Functions.Vvo3Struct.SecurityStoragePacketCount: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketPointer: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketRead: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageRequest: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageReset: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageStatus: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageRequestStatus: return -1;
						// The echo-curve transfer labels form one run here: Request 160, Status
						// 161, NumberOfPackages 162, TransmissionFinished 163, Read 164, Seek 165.
						// FlexG3, FmcwG3, Fmcw-v2G3, AuraG3, Puls-P4G3 and Fa-radarG3 keep the
						// same relative order from Status 237 to Seek 241, but place Request apart
						// at 547.
						case P3Functions.Vvo3Struct.EchoCurveNumberOfPackages: return 162;
						case P3Functions.Vvo3Struct.EchoCurveRead: return 164;
						case P3Functions.Vvo3Struct.EchoCurveSeek: return 165;
						case P3Functions.Vvo3Struct.EchoCurveRequest: return 160;
						case P3Functions.Vvo3Struct.EchoCurveStatus: return 161;
						case P3Functions.Vvo3Struct.EchoCurveTransmissionFinished: return 163;
						// PhysicalValues 130 and LevelProportionalValues 295 are numbered here.
						// LevelEchoInfo is also numbered, as 246. FlexG3 returns -1 for
						// LevelEchoInfo, while FmcwG3, Fmcw-v2G3, AuraG3, Puls-P4G3 and Fa-radarG3
						// give 602.
						case P3Functions.Vvo3Struct.PhysicalValues: return 130;
						case P3Functions.Vvo3Struct.LevelProportionalValues: return 295;
						case P3Functions.Vvo3Struct.LevelEchoInfo: return 246;
						// FlexG3 is the only family that numbers the two Profile labels, as 132
						// and 133. This block returns -1 for both.
						case P3Functions.Vvo3Struct.ProfileManualAction: return -1;
						case P3Functions.Vvo3Struct.ProfileActionErrorcode: return -1;
						// The simulation labels come in value and limits pairs. Here the values
						// are grouped at 135 and 143 to 145, and the limits at 278 to 281:
						// Physical 135/278, Percent 143/279, LinPercent 144/280, CurrentOutput
						// 145/281. No single offset links a value to its limits, since 278 - 135 =
						// 143 but 281 - 145 = 136, so each pair has to be read as written.
						case P3Functions.Vvo3Struct.SimulationCurrentOutput: return 145;
						case P3Functions.Vvo3Struct.SimulationCurrentOutputLimits: return 281;
						case P3Functions.Vvo3Struct.SimulationPhysical: return 135;
						case P3Functions.Vvo3Struct.SimulationPhysicalLimits: return 278;
						// Height, Reliability, LayerThickness, Temperature, Dielectricity and all
						// the interface simulations return -1 in this block. FlexG3 is the only
						// family that gives a number to every one of them, including
						// LayerThickness 264/277 and Dielectricity 265/278.
						case P3Functions.Vvo3Struct.SimulationHeight: return -1;
						case P3Functions.Vvo3Struct.SimulationHeightLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationPercent: return 143;
						case P3Functions.Vvo3Struct.SimulationPercentLimits: return 279;
						case P3Functions.Vvo3Struct.SimulationLinPercent: return 144;
						case P3Functions.Vvo3Struct.SimulationLinPercentLimits: return 280;
						case P3Functions.Vvo3Struct.SimulationReliability: return -1;
						case P3Functions.Vvo3Struct.SimulationReliabilityLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationLayerThickness: return -1;
						case P3Functions.Vvo3Struct.SimulationLayerThicknessLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationTemperature: return -1;
						case P3Functions.Vvo3Struct.SimulationTemperatureLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationDielectricity: return -1;
						case P3Functions.Vvo3Struct.SimulationDielectricityLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePhysical: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceHeight: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceLinPercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceReliability: return -1;
						// The six SimulationPaFb and SimulationFfFb values are the same in PulsG3,
						// FlexG3, BarG3 and FmcwG3. Within each set the step is 1024: PaFb1 32802,
						// then 32802 + 1024 = 33826, then 33826 + 1024 = 34850. The FfFb set
						// 32777, 33801, 34825 steps the same way, and each value sits 25 below the
						// matching PaFb one.
						case P3Functions.Vvo3Struct.SimulationPaFb1: return 32802;
						case P3Functions.Vvo3Struct.SimulationPaFb2: return 33826;
						case P3Functions.Vvo3Struct.SimulationPaFb3: return 34850;
						case P3Functions.Vvo3Struct.SimulationFfFb1: return 32777;
						case P3Functions.Vvo3Struct.SimulationFfFb2: return 33801;
						case P3Functions.Vvo3Struct.SimulationFfFb3: return 34825;
						// This family's trend labels split into settings at 284 to 288 and curve
						// transfer at 288 to 294. Settings: BaseRecordSettings 284,
						// ExtendedRecordSettings 285, Activation 286, TrendStatus 287. Curve
						// transfer: RequestStartStopTime 288, PacketPointer 289,
						// RequestStartTimeNumber 290, CurveStatus 291, PacketCount 292,
						// TransmissionFinished 293, PacketRead 294. TrendReset is separate, at
						// 342.
						case P3Functions.Vvo3Struct.TrendActivation: return 286;
						case P3Functions.Vvo3Struct.TrendBaseRecordSettings: return 284;
						case P3Functions.Vvo3Struct.TrendCurvePacketCount: return 292;
						case P3Functions.Vvo3Struct.TrendCurvePacketPointer: return 289;
						case P3Functions.Vvo3Struct.TrendCurvePacketRead: return 294;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartStopTime: return 288;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartTimeNumber: return 290;
						case P3Functions.Vvo3Struct.TrendCurveStatus: return 291;
						case P3Functions.Vvo3Struct.TrendCurveTransmissionFinished: return 293;
						case P3Functions.Vvo3Struct.TrendExtendedRecordSettings: return 285;
						case P3Functions.Vvo3Struct.TrendStatus: return 287;
						// The verification labels here are Name 199, Value 224, TextCount 225 and
						// TextPointer 226, so Name stands apart from the other three. The request,
						// control and string variants further down return -1 in this family,
						// whereas FlexG3 numbers both sets.
						case P3Functions.Vvo3Struct.VerificationName: return 199;
						case P3Functions.Vvo3Struct.VerificationTextCount: return 225;
						case P3Functions.Vvo3Struct.VerificationTextPointer: return 226;
						case P3Functions.Vvo3Struct.VerificationValue: return 224;
						// The FalseSignalData transfer runs 365 to 370: Request 365, RequestStatus
						// 366, PacketCount 367, TransmissionFinished 368, Packet 369,
						// PacketPointer 370. FlexG3 uses 567 to 572 in the same relative order, so
						// each of the six FlexG3 numbers is this one plus 202; for example 365 +
						// 202 = 567.
						case P3Functions.Vvo3Struct.FalseSignalDataPacket: return 369;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketCount: return 367;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketPointer: return 370;
						case P3Functions.Vvo3Struct.FalseSignalDataRequest: return 365;
						case P3Functions.Vvo3Struct.FalseSignalDataRequestStatus: return 366;
						case P3Functions.Vvo3Struct.FalseSignalDataTransmissionFinished: return 368;
						// FalseSignalCmdState 152 closes the 147-to-152 command run. No other
						// family gives this label a number.
						case P3Functions.Vvo3Struct.FalseSignalCmdState: return 152;
						// ModificationCounter and the four order-text labels are numbered in every
						// family. Here they are 190 and 169 to 172: PartialName 169, PartialValue
						// 170, NameOrderTextPointer 171, ValueOrderTextPointer 172. BarG3,
						// Bar1xG3, PointG3 and SwingG3 use 133 and 129 to 132; FlexG3 and the
						// blocks that share its numbers use 145 and 307 to 310.
						case P3Functions.Vvo3Struct.ModificationCounter: return 190;
						case P3Functions.Vvo3Struct.PartialNameOrderText: return 169;
						case P3Functions.Vvo3Struct.PartialValueOrderText: return 170;
						// StoreCurve 375 and StoreCurveState 376 sit just below RecordingStatus
						// 377 in the echo-curve storage range. The Plicscom pair is lower, with
						// Request 317 and Limits 318.
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurveState: return 376;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomLimits: return 318;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomRequest: return 317;
						// CreateExtend 148 and DeleteRegion 150 belong to the command run that
						// starts at 147. No other family numbers DeleteRegion. CreateExtend is
						// also numbered, as 718, in FmcwG3, Fmcw-v2G3, AuraG3, Puls-P4G3 and
						// Fa-radarG3.
						case P3Functions.Vvo3Struct.FalseSignalCmdCreateExtend: return 148;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteRegion: return 150;
						case P3Functions.Vvo3Struct.NameOrderTextPointer: return 171;
						case P3Functions.Vvo3Struct.ValueOrderTextPointer: return 172;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurve: return 375;
						// Of the five level and interface min/max reset labels, only LevelDistance
						// has a number here. It is 310, the same value returned for
						// ResetMinMaxPhysicalValue above, so both labels yield one number in this
						// family. FlexG3 and several later blocks follow the same pattern,
						// returning 248 for both labels.
						case P3Functions.Vvo3Struct.ResetUserMinMaxDielectricity: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceDistance: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceReliability: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelDistance: return 310;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelReliability: return -1;
						// The manual false-echo commands are numbered here as Get 263, Add 151,
						// Delete 149 and Edit 262. No other family numbers Add, Delete or Edit.
						// The families that number Get use 733 for it, together with the two
						// separate action labels at 732 and 720; those action labels are -1 in
						// this family.
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoes: return 263;
						case P3Functions.Vvo3Struct.FalseSignalCmdAddManualFalseEcho: return 151;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteManualFalseEcho: return 149;
						case P3Functions.Vvo3Struct.FalseSignalCmdEditManualFalseEcho: return 262;
						// The echo-curve storage labels fill 372 to 385, with 375 to 377 taken by
						// StoreCurve, StoreCurveState and RecordingStatus. In order: BaseRecording
						// 372, ExtendedRecording 373, EnableRecording 374, RingBuffer 378,
						// ComparisonCurve 379, TransmissionStatus 380, PacketCount 381,
						// FinishTransmission 382, Packet 383, PacketPointer 384, Reset 385. FlexG3
						// places Finish after Pointer instead (Count 632, Packet 633, Pointer 634,
						// Finish 635).
						case P3Functions.Vvo3Struct.EchoCurveStorageBaseRecordingConfiguration: return 372;
						case P3Functions.Vvo3Struct.EchoCurveStorageComparisonCurveTransmissionConfiguration: return 379;
						case P3Functions.Vvo3Struct.EchoCurveStorageEnableRecording: return 374;
						case P3Functions.Vvo3Struct.EchoCurveStorageExtendedRecordingConfiguration: return 373;
						case P3Functions.Vvo3Struct.EchoCurveStorageRingBufferTransmissionConfiguration: return 378;
						case P3Functions.Vvo3Struct.EchoCurveStorageFinishTransmission: return 382;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacket: return 383;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketCount: return 381;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketPointer: return 384;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionStatus: return 380;
						case P3Functions.Vvo3Struct.EchoCurveStorageReset: return 385;
						// The three additional-electronics labels take consecutive numbers, 392 to
						// 394, the highest in this block below 60038. FlexG3, FmcwG3, Puls-P4G3
						// and TracG3 use 320 to 322 for them, and BarG3 uses 153 to 155, in the
						// same order.
						case P3Functions.Vvo3Struct.ElectronicsInformationAdditionalElectronics: return 392;
						case P3Functions.Vvo3Struct.SoftwareVersionAdditionalElectronics: return 393;
						case P3Functions.Vvo3Struct.HardwareVersionAdditionalElectronics: return 394;
						// DeviceIdentificationSet is 248 here. FlexG3, FmcwG3, Fmcw-v2G3, AuraG3,
						// Puls-P4G3, Fa-radarG3 and TracG3 give 501, and BarG3 gives 502. Bar1xG3,
						// PointG3 and SwingG3 return -1.
						case P3Functions.Vvo3Struct.DeviceIdentificationSet: return 248;
						// The probe-length and upper ER calculations return -1 here. Only FlexG3
						// numbers them: UpperER 164, ProbeLength 165, UpperER result 166,
						// ProbeLength result 167.
						case P3Functions.Vvo3Struct.ProbeLengthCalculation: return -1;
						case P3Functions.Vvo3Struct.ProbeLengthCalculationResult: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculation: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculationResult: return -1;
						// From SimulationSecondCurrentOutput down to ProofTestResult this family
						// returns -1. FlexG3, BarG3, FmcwG3, Puls-P4G3 and TracG3 give numbers to
						// the verification request and string labels in this stretch.
						case P3Functions.Vvo3Struct.SimulationSecondCurrentOutput: return -1;
						case P3Functions.Vvo3Struct.VerifyString: return -1;
						case P3Functions.Vvo3Struct.SerialNumberString: return -1;
						case P3Functions.Vvo3Struct.VerificationControl: return -1;
						case P3Functions.Vvo3Struct.VerificationRequest: return -1;
						case P3Functions.Vvo3Struct.VerificationRequestState: return -1;
						case P3Functions.Vvo3Struct.VerificationParameterID: return -1;
						case P3Functions.Vvo3Struct.VerificationTextCountString: return -1;
						case P3Functions.Vvo3Struct.ProofTest: return -1;
						case P3Functions.Vvo3Struct.ProofTestResult: return -1;
						// The pressure, flow, sensor and totalizer labels down to
						// SimulationDifferntialPressureLimits are all -1 here. BarG3 gives a
						// number to each of them; for example SimulationFlow is 263 there, with
						// limits at 264.
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationFlow: return -1;
						case P3Functions.Vvo3Struct.SimulationFlowLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferentialPressure: return -1;
						case P3Functions.Vvo3Struct.SensorSystemConfig: return -1;
						case P3Functions.Vvo3Struct.SensorLinearizationPoints1And2: return -1;
						case P3Functions.Vvo3Struct.Totalizer1Reset: return -1;
						case P3Functions.Vvo3Struct.Totalizer2Reset: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferntialPressureLimits: return -1;
						// Warmstart has a number in every family. It is 231 here, and 541 in
						// FlexG3, FmcwG3, Fmcw-v2G3, AuraG3, Puls-P4G3, Fa-radarG3 and TracG3.
						// BarG3 uses 510, Bar1xG3 and PointG3 143, and SwingG3 60042.
						case P3Functions.Vvo3Struct.Warmstart: return 231;
						// Both manual false-echo action labels are -1 here, even though this
						// family numbers the Get, Add, Delete and Edit commands through their own
						// labels above.
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoesAction: return -1;
						case P3Functions.Vvo3Struct.FalseSignalManualEntriesAction: return -1;
						// The density simulations are -1 in this block. Only BarG3 numbers both of
						// them (627/628), and TracG3 numbers the value alone (5810).
						case P3Functions.Vvo3Struct.SimulationDensityValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorDensityValueLimits: return -1;
						// Pin is 196 here. Elsewhere it is 227 in FlexG3 and FmcwG3, 150 in BarG3,
						// 134 in Bar1xG3, and 78 in TracG3 and SwingG3. PointG3, Fmcw-v2G3,
						// AuraG3, Puls-P4G3 and Fa-radarG3 return -1.
						case P3Functions.Vvo3Struct.Pin: return 196;
						case P3Functions.Vvo3Struct.SimulationSwitchingState1: return -1;
						case P3Functions.Vvo3Struct.SimulationSwitchingState2: return -1;
						// AbortCounter is 269 here, and 511 in FlexG3, FmcwG3, Fmcw-v2G3, AuraG3,
						// Puls-P4G3 and Fa-radarG3. BarG3, Bar1xG3, PointG3, TracG3 and SwingG3
						// return -1.
						case P3Functions.Vvo3Struct.AbortCounter: return 269;
						// Every label from here to the end of the block returns -1 for PulsG3.
						// Later blocks give numbers to some of them: PointG3 numbers the impedance
						// curve and value-pair resets. Fmcw-v2G3, AuraG3, Puls-P4G3, Fa-radarG3
						// and TracG3 number the persistent storage labels at 873 to 878, and
						// Puls-P4G3 numbers the scaling and APL labels.
						case P3Functions.Vvo3Struct.ResetUserMinMaxSupplyVoltage: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxMeasurementRate: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketCount: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketPointer: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketRead: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveRequest: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveStatus: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairAmplitude: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairFrequency: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionRequest: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionStatus: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketCount: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacket: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketPointer: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageOut2P24: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageP24: return -1;
						case P3Functions.Vvo3Struct.SimulationScalingLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorInputVoltageLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationScaling: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRate: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRateLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInputVoltage: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelHeight: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxAplSnr: return -1;
						case P3Functions.Vvo3Struct.APL_StatisticsCountersReset: return -1;
						case P3Functions.Vvo3Struct.MinMax_CountrateResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_PmtTemperatureResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_HighVoltageResetUser: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorInputVoltage: return -1;
						case P3Functions.Vvo3Struct.Simulation_StageLimits: return -1;
						case P3Functions.Vvo3Struct.Level_SimulationStage: return -1;
						// SimulationFrequencyValue is numbered only in SwingG3, where it is 702.
						case P3Functions.Vvo3Struct.SimulationFrequencyValue: return -1;
					}
					// This break is reached only when the inner switch matched no label, because
					// every matched label returns. It leaves the family switch and leads to the
					// return 0 at the end. C# does not allow falling from one case section into
					// the next, so the section needs this break to compile.
					break; 
                // FlexG3 uses a numbering that FmcwG3, Fmcw-v2G3, AuraG3, Puls-P4G3, Fa-radarG3
                // and TracG3 largely share, starting with DeviceState 213, WhgApproval 168 and
                // ParameterizationState 147. It numbers more labels than any of those blocks,
                // including the Profile pair, the layer-thickness, dielectricity and interface
                // simulations, and all five level and interface min/max resets. It also numbers
                // the probe-length and upper ER calculations and ProofTest.
                case "FlexG3":
                    // As in PulsG3, each label returns directly, and any structure not listed
                    // drops to the break at the end of the block.
                    switch (structure)
                    {
						// The header group here is DeviceState 213, WhgApproval 168,
						// ParameterizationState 147, Action_Parameterization 216,
						// Display_ReadWriteHartParameter 555 and DeviceUnits 146. FmcwG3 and
						// Puls-P4G3 repeat all six. Fmcw-v2G3, AuraG3 and Fa-radarG3 repeat them
						// except Action_Parameterization, which is -1 there, and TracG3 also
						// returns -1 for DeviceUnits.
						case P3Functions.Vvo3Struct.DeviceState: return 213;
						case P3Functions.Vvo3Struct.WhgApproval: return 168;
						case P3Functions.Vvo3Struct.ParameterizationState: return 147;
						case P3Functions.Vvo3Struct.Action_Parameterization: return 216;
						case P3Functions.Vvo3Struct.Display_ReadWriteHartParameter: return 555;
						case P3Functions.Vvo3Struct.DeviceUnits: return 146;
						// RecordingStatus 626 sits inside the 623-to-636 echo-curve storage range
						// listed further down. The same value appears in FmcwG3 and Puls-P4G3.
						case P3Functions.Vvo3Struct.EchoCurveStorageRecordingStatus: return 626;
						// LinarizationPoints1And2 is 183 here and in FmcwG3, Fmcw-v2G3 and AuraG3.
						// Puls-P4G3 gives 176, while Fa-radarG3 and TracG3 return -1.
						case P3Functions.Vvo3Struct.LinarizationPoints1And2: return 183;
						// ParameterReset 144 and ResetUserMinMaxElectronicTemperature 250 recur in
						// every block that uses this numbering. ResetMinMaxPhysicalValue 248 is
						// also the number of the LevelDistance min/max reset further down.
						// ResetLinearizationCurve 259 directly precedes SimulationHeight 260.
						case P3Functions.Vvo3Struct.ParameterReset: return 144;
						case P3Functions.Vvo3Struct.SignalProcessingReset: return 582;
						case P3Functions.Vvo3Struct.ResetLinearizationCurve: return 259;
						case P3Functions.Vvo3Struct.ResetMinMaxPhysicalValue: return 248;
						case P3Functions.Vvo3Struct.ResetUserMinMaxElectronicTemperature: return 250;
						case P3Functions.Vvo3Struct.FalseSignalCmds: return -1;
						// TrendReset 289 comes right after the trend settings at 285 to 288.
						// EventStorageReset 566 ends the EventStorage run 559 to 566, whereas in
						// PulsG3 the event reset sits apart from its group.
						case P3Functions.Vvo3Struct.TrendReset: return 289;
						case P3Functions.Vvo3Struct.EventStorageReset: return 566;
						case P3Functions.Vvo3Struct.HART_ResetConfigurationChanged: return 60038;
						// EventStorage fills 559 to 565 in the order Status, Request,
						// RequestStatus, PacketCount, TransmissionFinished, PacketRead,
						// PacketPointer, and Reset 566 follows. FmcwG3, AuraG3, Puls-P4G3 and
						// TracG3 use the same numbers. BarG3 shifts the layout down by 28, to 531
						// to 538, and SwingG3 places it at 800 to 807.
						case P3Functions.Vvo3Struct.EventStoragePacketCount: return 562;
						case P3Functions.Vvo3Struct.EventStoragePacketPointer: return 565;
						case P3Functions.Vvo3Struct.EventStoragePacketRead: return 564;
						case P3Functions.Vvo3Struct.EventStorageRequest: return 560;
						case P3Functions.Vvo3Struct.EventStorageRequestStatus: return 561;
						case P3Functions.Vvo3Struct.EventStorageStatus: return 559;
						case P3Functions.Vvo3Struct.EventStorageTransmissionFinished: return 563;
						// ParamModifStorage uses 573 to 580 in the same eight-step layout, so each
						// ParamModif number equals the EventStorage number for the same step plus
						// 14. For example, Status is 559 + 14 = 573 and Reset is 566 + 14 = 580.
						// FalseSignalData occupies 567 to 572 between the two runs.
						case P3Functions.Vvo3Struct.ParamModifStoragePacketCount: return 576;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketPointer: return 579;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketRead: return 578;
						case P3Functions.Vvo3Struct.ParamModifStorageRequest: return 574;
						case P3Functions.Vvo3Struct.ParamModifStorageReset: return 580;
						case P3Functions.Vvo3Struct.ParamModifStorageStatus: return 573;
						case P3Functions.Vvo3Struct.ParamModifStorageTransmissionFinished: return 577;
						case P3Functions.Vvo3Struct.ParamModiftStorageRequestStatus: return 575;
						// All eight SecurityStorage labels return -1 in this family.
						case P3Functions.Vvo3Struct.SecurityStoragePacketCount: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketPointer: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketRead: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageRequest: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageReset: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageStatus: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageRequestStatus: return -1;
						// The echo-curve transfer is Status 237, NumberOfPackages 238,
						// TransmissionFinished 239, Read 240 and Seek 241, with Request apart at
						// 547. These six numbers recur unchanged in FmcwG3, Fmcw-v2G3, AuraG3,
						// Puls-P4G3 and Fa-radarG3.
						case P3Functions.Vvo3Struct.EchoCurveNumberOfPackages: return 238;
						case P3Functions.Vvo3Struct.EchoCurveRead: return 240;
						case P3Functions.Vvo3Struct.EchoCurveSeek: return 241;
						case P3Functions.Vvo3Struct.EchoCurveRequest: return 547;
						case P3Functions.Vvo3Struct.EchoCurveStatus: return 237;
						case P3Functions.Vvo3Struct.EchoCurveTransmissionFinished: return 239;
						// PhysicalValues 200 and LevelProportionalValues 202 recur in FmcwG3,
						// Fmcw-v2G3, AuraG3, Puls-P4G3 and Fa-radarG3. LevelEchoInfo is -1 here,
						// but each of those five blocks gives it 602.
						case P3Functions.Vvo3Struct.PhysicalValues: return 200;
						case P3Functions.Vvo3Struct.LevelProportionalValues: return 202;
						case P3Functions.Vvo3Struct.LevelEchoInfo: return -1;
						// This is the only family that gives numbers to the two Profile labels.
						case P3Functions.Vvo3Struct.ProfileManualAction: return 132;
						case P3Functions.Vvo3Struct.ProfileActionErrorcode: return 133;
						// The simulation value and limits pairs here are CurrentOutput 142/280,
						// Physical 172/272, Height 260/273, Percent 173/274, LinPercent 174/275,
						// Reliability 261/276, LayerThickness 264/277, Temperature 266/279 and
						// Dielectricity 265/278. The limits fill the whole run 272 to 280, while
						// the values are split between 142, 172 to 174 and 260 to 266, so no
						// single offset links a value to its limits.
						case P3Functions.Vvo3Struct.SimulationCurrentOutput: return 142;
						case P3Functions.Vvo3Struct.SimulationCurrentOutputLimits: return 280;
						case P3Functions.Vvo3Struct.SimulationPhysical: return 172;
						case P3Functions.Vvo3Struct.SimulationPhysicalLimits: return 272;
						case P3Functions.Vvo3Struct.SimulationHeight: return 260;
						case P3Functions.Vvo3Struct.SimulationHeightLimits: return 273;
						case P3Functions.Vvo3Struct.SimulationPercent: return 173;
						case P3Functions.Vvo3Struct.SimulationPercentLimits: return 274;
						case P3Functions.Vvo3Struct.SimulationLinPercent: return 174;
						case P3Functions.Vvo3Struct.SimulationLinPercentLimits: return 275;
						case P3Functions.Vvo3Struct.SimulationReliability: return 261;
						case P3Functions.Vvo3Struct.SimulationReliabilityLimits: return 276;
						case P3Functions.Vvo3Struct.SimulationLayerThickness: return 264;
						case P3Functions.Vvo3Struct.SimulationLayerThicknessLimits: return 277;
						case P3Functions.Vvo3Struct.SimulationTemperature: return 266;
						case P3Functions.Vvo3Struct.SimulationTemperatureLimits: return 279;
						case P3Functions.Vvo3Struct.SimulationDielectricity: return 265;
						case P3Functions.Vvo3Struct.SimulationDielectricityLimits: return 278;
						// The interface simulations are Physical 178, Height 262, Percent 179,
						// LinPercent 180 and Reliability 263, and none of them has a limits label
						// in this switch. No other family gives a number to any of these five.
						case P3Functions.Vvo3Struct.SimulationInterfacePhysical: return 178;
						case P3Functions.Vvo3Struct.SimulationInterfaceHeight: return 262;
						case P3Functions.Vvo3Struct.SimulationInterfacePercent: return 179;
						case P3Functions.Vvo3Struct.SimulationInterfaceLinPercent: return 180;
						case P3Functions.Vvo3Struct.SimulationInterfaceReliability: return 263;
						// These are the same six values as in PulsG3, including the 1024 step
						// within each set and the gap of 25 between the two sets.
						case P3Functions.Vvo3Struct.SimulationPaFb1: return 32802;
						case P3Functions.Vvo3Struct.SimulationPaFb2: return 33826;
						case P3Functions.Vvo3Struct.SimulationPaFb3: return 34850;
						case P3Functions.Vvo3Struct.SimulationFfFb1: return 32777;
						case P3Functions.Vvo3Struct.SimulationFfFb2: return 33801;
						case P3Functions.Vvo3Struct.SimulationFfFb3: return 34825;
						// Trend settings sit at 285 to 288: TrendStatus 285, BaseRecordSettings
						// 286, ExtendedRecordSettings 287, Activation 288. Curve transfer sits at
						// 614 to 620: RequestStartStopTime 614, RequestStartTimeNumber 615,
						// CurveStatus 616, PacketCount 617, TransmissionFinished 618, PacketRead
						// 619, PacketPointer 620. Fmcw-v2G3 and AuraG3 keep the curve numbers but
						// return -1 for the four settings labels.
						case P3Functions.Vvo3Struct.TrendActivation: return 288;
						case P3Functions.Vvo3Struct.TrendBaseRecordSettings: return 286;
						case P3Functions.Vvo3Struct.TrendCurvePacketCount: return 617;
						case P3Functions.Vvo3Struct.TrendCurvePacketPointer: return 620;
						case P3Functions.Vvo3Struct.TrendCurvePacketRead: return 619;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartStopTime: return 614;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartTimeNumber: return 615;
						case P3Functions.Vvo3Struct.TrendCurveStatus: return 616;
						case P3Functions.Vvo3Struct.TrendCurveTransmissionFinished: return 618;
						case P3Functions.Vvo3Struct.TrendExtendedRecordSettings: return 287;
						case P3Functions.Vvo3Struct.TrendStatus: return 285;
						// The verification labels fill 217 to 226: Name 217, ParameterID 218,
						// Value 219, TextCount 220, TextPointer 221, Request 222, RequestState
						// 223, VerifyString 224, SerialNumberString 225, TextCountString 226.
						// VerificationControl sits apart at 325. Puls-P4G3 and TracG3 reuse the
						// run but return -1 for VerificationControl.
						case P3Functions.Vvo3Struct.VerificationName: return 217;
						case P3Functions.Vvo3Struct.VerificationTextCount: return 220;
						case P3Functions.Vvo3Struct.VerificationTextPointer: return 221;
						case P3Functions.Vvo3Struct.VerificationValue: return 219;
						// The FalseSignalData transfer sits at 567 to 572, between the
						// EventStorage and ParamModif runs, in the order Request, RequestStatus,
						// PacketCount, TransmissionFinished, Packet, PacketPointer.
						// FalseSignalCmdState returns -1 in this family.
						case P3Functions.Vvo3Struct.FalseSignalDataPacket: return 571;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketCount: return 569;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketPointer: return 572;
						case P3Functions.Vvo3Struct.FalseSignalDataRequest: return 567;
						case P3Functions.Vvo3Struct.FalseSignalDataRequestStatus: return 568;
						case P3Functions.Vvo3Struct.FalseSignalDataTransmissionFinished: return 570;
						case P3Functions.Vvo3Struct.FalseSignalCmdState: return -1;
						// ModificationCounter 145 lies between ParameterReset 144 and DeviceUnits
						// 146. The order-text labels take 307 to 310 in the order PartialName,
						// PartialValue, NameOrderTextPointer, ValueOrderTextPointer.
						case P3Functions.Vvo3Struct.ModificationCounter: return 145;
						case P3Functions.Vvo3Struct.PartialNameOrderText: return 307;
						case P3Functions.Vvo3Struct.PartialValueOrderText: return 308;
						// StoreCurve 302 and StoreCurveState 303 are numbered outside the
						// 623-to-636 storage run. The Plicscom pair comes just before them, with
						// Request 296 and Limits 297.
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurveState: return 303;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomLimits: return 297;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomRequest: return 296;
						// Both FalseSignalCmd labels are -1 here. FmcwG3 and several later blocks
						// give CreateExtend 718.
						case P3Functions.Vvo3Struct.FalseSignalCmdCreateExtend: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteRegion: return -1;
						case P3Functions.Vvo3Struct.NameOrderTextPointer: return 309;
						case P3Functions.Vvo3Struct.ValueOrderTextPointer: return 310;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurve: return 302;
						// This is the only family that numbers all five level and interface
						// min/max resets: LevelDistance 248, InterfaceDistance 249, Dielectricity
						// 251, LevelReliability 252, InterfaceReliability 253. FmcwG3, Fmcw-v2G3,
						// AuraG3, Puls-P4G3 and Fa-radarG3 keep 248 and 252 for the two level
						// labels and return -1 for the other three.
						case P3Functions.Vvo3Struct.ResetUserMinMaxDielectricity: return 251;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceDistance: return 249;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceReliability: return 253;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelDistance: return 248;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelReliability: return 252;
						// All four manual false-echo commands return -1 in FlexG3.
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoes: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdAddManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdEditManualFalseEcho: return -1;
						// Echo-curve storage uses 623 to 636: BaseRecording 623, ExtendedRecording
						// 624, EnableRecording 625, RecordingStatus 626 (listed near the top),
						// RingBuffer 629, ComparisonCurve 630, TransmissionStatus 631, PacketCount
						// 632, Packet 633, PacketPointer 634, FinishTransmission 635, Reset 636.
						// No label in this block returns 627 or 628; BarG3 uses those two numbers
						// for its density simulations.
						case P3Functions.Vvo3Struct.EchoCurveStorageBaseRecordingConfiguration: return 623;
						case P3Functions.Vvo3Struct.EchoCurveStorageComparisonCurveTransmissionConfiguration: return 630;
						case P3Functions.Vvo3Struct.EchoCurveStorageEnableRecording: return 625;
						case P3Functions.Vvo3Struct.EchoCurveStorageExtendedRecordingConfiguration: return 624;
						case P3Functions.Vvo3Struct.EchoCurveStorageRingBufferTransmissionConfiguration: return 629;
						case P3Functions.Vvo3Struct.EchoCurveStorageFinishTransmission: return 635;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacket: return 633;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketCount: return 632;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketPointer: return 634;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionStatus: return 631;
						case P3Functions.Vvo3Struct.EchoCurveStorageReset: return 636;
						// The additional-electronics information, software version and hardware
						// version take 320 to 322. SimulationSecondCurrentOutput follows them at
						// 323.
						case P3Functions.Vvo3Struct.ElectronicsInformationAdditionalElectronics: return 320;
						case P3Functions.Vvo3Struct.SoftwareVersionAdditionalElectronics: return 321;
						case P3Functions.Vvo3Struct.HardwareVersionAdditionalElectronics: return 322;
						// DeviceIdentificationSet is 501, shared with every block that uses this
						// numbering. BarG3 gives 502.
						case P3Functions.Vvo3Struct.DeviceIdentificationSet: return 501;
						// Only FlexG3 numbers these four. Each calculation and its result are two
						// apart: UpperERCalculation 164 with result 166, and
						// ProbeLengthCalculation 165 with result 167.
						case P3Functions.Vvo3Struct.ProbeLengthCalculation: return 165;
						case P3Functions.Vvo3Struct.ProbeLengthCalculationResult: return 167;
						case P3Functions.Vvo3Struct.UpperERCalculation: return 164;
						case P3Functions.Vvo3Struct.UpperERCalculationResult: return 166;
						// SimulationSecondCurrentOutput 323 also appears in FmcwG3 and Puls-P4G3.
						// BarG3 gives 170, between its current-output simulation at 169 and that
						// simulation's limits at 171.
						case P3Functions.Vvo3Struct.SimulationSecondCurrentOutput: return 323;
						case P3Functions.Vvo3Struct.VerifyString: return 224;
						case P3Functions.Vvo3Struct.SerialNumberString: return 225;
						case P3Functions.Vvo3Struct.VerificationControl: return 325;
						case P3Functions.Vvo3Struct.VerificationRequest: return 222;
						case P3Functions.Vvo3Struct.VerificationRequestState: return 223;
						case P3Functions.Vvo3Struct.VerificationParameterID: return 218;
						case P3Functions.Vvo3Struct.VerificationTextCountString: return 226;
						// ProofTest 326 and ProofTestResult 327 follow VerificationControl 325. No
						// other family numbers either label.
						case P3Functions.Vvo3Struct.ProofTest: return 326;
						case P3Functions.Vvo3Struct.ProofTestResult: return 327;
						// The pressure, flow, sensor and totalizer labels all return -1 in FlexG3.
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationFlow: return -1;
						case P3Functions.Vvo3Struct.SimulationFlowLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferentialPressure: return -1;
						case P3Functions.Vvo3Struct.SensorSystemConfig: return -1;
						case P3Functions.Vvo3Struct.SensorLinearizationPoints1And2: return -1;
						case P3Functions.Vvo3Struct.Totalizer1Reset: return -1;
						case P3Functions.Vvo3Struct.Totalizer2Reset: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferntialPressureLimits: return -1;
						// Warmstart 541 and AbortCounter 511 recur in FmcwG3, Fmcw-v2G3, AuraG3,
						// Puls-P4G3 and Fa-radarG3. TracG3 keeps Warmstart 541 but returns -1 for
						// AbortCounter.
						case P3Functions.Vvo3Struct.Warmstart: return 541;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoesAction: return -1;
						case P3Functions.Vvo3Struct.FalseSignalManualEntriesAction: return -1;
						case P3Functions.Vvo3Struct.SimulationDensityValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorDensityValueLimits: return -1;
						// Pin 227 is shared only with FmcwG3.
						case P3Functions.Vvo3Struct.Pin: return 227;
						case P3Functions.Vvo3Struct.SimulationSwitchingState1: return -1;
						case P3Functions.Vvo3Struct.SimulationSwitchingState2: return -1;
						case P3Functions.Vvo3Struct.AbortCounter: return 511;
						// From ResetUserMinMaxSupplyVoltage to the end of the block, FlexG3
						// returns -1 for each label.
						case P3Functions.Vvo3Struct.ResetUserMinMaxSupplyVoltage: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxMeasurementRate: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketCount: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketPointer: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketRead: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveRequest: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveStatus: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairAmplitude: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairFrequency: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionRequest: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionStatus: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketCount: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacket: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketPointer: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageOut2P24: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageP24: return -1;
						case P3Functions.Vvo3Struct.SimulationScalingLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorInputVoltageLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationScaling: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRate: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRateLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInputVoltage: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelHeight: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxAplSnr: return -1;
						case P3Functions.Vvo3Struct.APL_StatisticsCountersReset: return -1;
						case P3Functions.Vvo3Struct.MinMax_CountrateResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_PmtTemperatureResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_HighVoltageResetUser: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorInputVoltage: return -1;
						case P3Functions.Vvo3Struct.Simulation_StageLimits: return -1;
						case P3Functions.Vvo3Struct.Level_SimulationStage: return -1;
						case P3Functions.Vvo3Struct.SimulationFrequencyValue: return -1;
					}
					// This break works as it does for PulsG3: an unmatched structure leaves the
					// family switch and the method returns 0.
					break; 
				// BarG3 has its own numbering, mostly between 129 and 282, with further runs in
				// the 500s for storage, trend transfer and sensor linearization, and 627/628 for
				// density. It gives numbers to the pressure, flow, density and totalizer labels,
				// which most families do not. Every echo-curve, false-signal and echo-curve
				// storage label returns -1 here.
				case "BarG3":  
                    // Each label returns directly, and an unlisted structure falls to the break
                    // after this switch.
                    switch (structure)
                    {
                        // The header here is DeviceState 157, WhgApproval 156,
                        // ParameterizationState 138, Action_Parameterization 139,
                        // Display_ReadWriteHartParameter 527 and DeviceUnits 183. The adjacent
                        // pairs 156/157 and 138/139 run in the reverse order of their labels.
                        case P3Functions.Vvo3Struct.DeviceState: return 157;
						case P3Functions.Vvo3Struct.WhgApproval: return 156;
						case P3Functions.Vvo3Struct.ParameterizationState: return 138;
						case P3Functions.Vvo3Struct.Action_Parameterization: return 139;
						case P3Functions.Vvo3Struct.Display_ReadWriteHartParameter: return 527;
						case P3Functions.Vvo3Struct.DeviceUnits: return 183;
						case P3Functions.Vvo3Struct.EchoCurveStorageRecordingStatus: return -1;
						// LinarizationPoints1And2 is 206; SensorLinearizationPoints1And2 further
						// down is 557. The resets are ParameterReset 160, ResetLinearizationCurve
						// 224, ElectronicTemperature 242 and ResetMinMaxPhysicalValue 244. The
						// sensor temperature and static pressure min/max resets follow below at
						// 246 and 248.
						case P3Functions.Vvo3Struct.LinarizationPoints1And2: return 206;
						case P3Functions.Vvo3Struct.ParameterReset: return 160;
						case P3Functions.Vvo3Struct.SignalProcessingReset: return -1;
						case P3Functions.Vvo3Struct.ResetLinearizationCurve: return 224;
						case P3Functions.Vvo3Struct.ResetMinMaxPhysicalValue: return 244;
						case P3Functions.Vvo3Struct.ResetUserMinMaxElectronicTemperature: return 242;
						case P3Functions.Vvo3Struct.FalseSignalCmds: return -1;
						// TrendReset 269 comes directly after the trend settings at 265 to 268.
						// EventStorageReset 538 ends the EventStorage run 531 to 538.
						case P3Functions.Vvo3Struct.TrendReset: return 269;
						case P3Functions.Vvo3Struct.EventStorageReset: return 538;
						case P3Functions.Vvo3Struct.HART_ResetConfigurationChanged: return 60038;
						// EventStorage sits at 531 to 537 in the same relative order as FlexG3,
						// and each number is the FlexG3 one minus 28. For example, PacketCount is
						// 562 - 28 = 534 and PacketPointer is 565 - 28 = 537.
						case P3Functions.Vvo3Struct.EventStoragePacketCount: return 534;
						case P3Functions.Vvo3Struct.EventStoragePacketPointer: return 537;
						case P3Functions.Vvo3Struct.EventStoragePacketRead: return 536;
						case P3Functions.Vvo3Struct.EventStorageRequest: return 532;
						case P3Functions.Vvo3Struct.EventStorageRequestStatus: return 533;
						case P3Functions.Vvo3Struct.EventStorageStatus: return 531;
						case P3Functions.Vvo3Struct.EventStorageTransmissionFinished: return 535;
						// ParamModifStorage follows straight on at 539 to 546 in the same layout.
						// Each ParamModif number is the EventStorage number for the same step plus
						// 8: Status is 531 + 8 = 539 and Reset is 538 + 8 = 546.
						case P3Functions.Vvo3Struct.ParamModifStoragePacketCount: return 542;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketPointer: return 545;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketRead: return 544;
						case P3Functions.Vvo3Struct.ParamModifStorageRequest: return 540;
						case P3Functions.Vvo3Struct.ParamModifStorageReset: return 546;
						case P3Functions.Vvo3Struct.ParamModifStorageStatus: return 539;
						case P3Functions.Vvo3Struct.ParamModifStorageTransmissionFinished: return 543;
						case P3Functions.Vvo3Struct.ParamModiftStorageRequestStatus: return 541;
						// The security storage labels and the six echo-curve transfer labels all
						// return -1 in BarG3.
						case P3Functions.Vvo3Struct.SecurityStoragePacketCount: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketPointer: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketRead: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageRequest: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageReset: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageStatus: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageRequestStatus: return -1;
						case P3Functions.Vvo3Struct.EchoCurveNumberOfPackages: return -1;
						case P3Functions.Vvo3Struct.EchoCurveRead: return -1;
						case P3Functions.Vvo3Struct.EchoCurveSeek: return -1;
						case P3Functions.Vvo3Struct.EchoCurveRequest: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStatus: return -1;
						case P3Functions.Vvo3Struct.EchoCurveTransmissionFinished: return -1;
						// PhysicalValues is 230. LevelProportionalValues and LevelEchoInfo return
						// -1.
						case P3Functions.Vvo3Struct.PhysicalValues: return 230;
						case P3Functions.Vvo3Struct.LevelProportionalValues: return -1;
						case P3Functions.Vvo3Struct.LevelEchoInfo: return -1;
						case P3Functions.Vvo3Struct.ProfileManualAction: return -1;
						case P3Functions.Vvo3Struct.ProfileActionErrorcode: return -1;
						// Most simulation pairs here use adjacent numbers: CurrentOutput 169 with
						// limits 171 (170 being SimulationSecondCurrentOutput), Physical 253/254,
						// Percent 255/256, LinPercent 257/258. Temperature is 249 with limits 252.
						// The sensor simulations below continue the run: static pressure 259/260,
						// pressure 261/262, flow 263/264.
						case P3Functions.Vvo3Struct.SimulationCurrentOutput: return 169;
						case P3Functions.Vvo3Struct.SimulationCurrentOutputLimits: return 171;
						case P3Functions.Vvo3Struct.SimulationPhysical: return 253;
						case P3Functions.Vvo3Struct.SimulationPhysicalLimits: return 254;
						case P3Functions.Vvo3Struct.SimulationHeight: return -1;
						case P3Functions.Vvo3Struct.SimulationHeightLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationPercent: return 255;
						case P3Functions.Vvo3Struct.SimulationPercentLimits: return 256;
						case P3Functions.Vvo3Struct.SimulationLinPercent: return 257;
						case P3Functions.Vvo3Struct.SimulationLinPercentLimits: return 258;
						case P3Functions.Vvo3Struct.SimulationReliability: return -1;
						case P3Functions.Vvo3Struct.SimulationReliabilityLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationLayerThickness: return -1;
						case P3Functions.Vvo3Struct.SimulationLayerThicknessLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationTemperature: return 249;
						case P3Functions.Vvo3Struct.SimulationTemperatureLimits: return 252;
						case P3Functions.Vvo3Struct.SimulationDielectricity: return -1;
						case P3Functions.Vvo3Struct.SimulationDielectricityLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePhysical: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceHeight: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceLinPercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceReliability: return -1;
						// These are the same six values as in PulsG3 and FlexG3.
						case P3Functions.Vvo3Struct.SimulationPaFb1: return 32802;
						case P3Functions.Vvo3Struct.SimulationPaFb2: return 33826;
						case P3Functions.Vvo3Struct.SimulationPaFb3: return 34850;
						case P3Functions.Vvo3Struct.SimulationFfFb1: return 32777;
						case P3Functions.Vvo3Struct.SimulationFfFb2: return 33801;
						case P3Functions.Vvo3Struct.SimulationFfFb3: return 34825;
						// Trend settings sit at 265 to 268 (TrendStatus 265, BaseRecordSettings
						// 266, ExtendedRecordSettings 267, Activation 268), each 20 below FlexG3.
						// The curve transfer sits at 548 to 554, each 66 below FlexG3; for
						// example, PacketCount is 617 - 66 = 551.
						case P3Functions.Vvo3Struct.TrendActivation: return 268;
						case P3Functions.Vvo3Struct.TrendBaseRecordSettings: return 266;
						case P3Functions.Vvo3Struct.TrendCurvePacketCount: return 551;
						case P3Functions.Vvo3Struct.TrendCurvePacketPointer: return 554;
						case P3Functions.Vvo3Struct.TrendCurvePacketRead: return 553;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartStopTime: return 548;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartTimeNumber: return 549;
						case P3Functions.Vvo3Struct.TrendCurveStatus: return 550;
						case P3Functions.Vvo3Struct.TrendCurveTransmissionFinished: return 552;
						case P3Functions.Vvo3Struct.TrendExtendedRecordSettings: return 267;
						case P3Functions.Vvo3Struct.TrendStatus: return 265;
						// The verification labels are Name 140, ParameterID 141, Value 142,
						// TextCount 143, TextPointer 144, Request 145, RequestState 146,
						// VerifyString 147, SerialNumberString 148 and TextCountString 149, with
						// Pin at 150. Each of these eleven is the FlexG3 number minus 77; for
						// example, 217 - 77 = 140 and 227 - 77 = 150. VerificationControl 152 does
						// not follow that offset.
						case P3Functions.Vvo3Struct.VerificationName: return 140;
						case P3Functions.Vvo3Struct.VerificationTextCount: return 143;
						case P3Functions.Vvo3Struct.VerificationTextPointer: return 144;
						case P3Functions.Vvo3Struct.VerificationValue: return 142;
						// Every FalseSignal data and command label returns -1 in BarG3.
						case P3Functions.Vvo3Struct.FalseSignalDataPacket: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketCount: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketPointer: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataRequest: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataRequestStatus: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdState: return -1;
						// ModificationCounter is 133, with the order-text labels at 129 to 132.
						// Bar1xG3, PointG3 and SwingG3 use the same five numbers.
						case P3Functions.Vvo3Struct.ModificationCounter: return 133;
						case P3Functions.Vvo3Struct.PartialNameOrderText: return 129;
						case P3Functions.Vvo3Struct.PartialValueOrderText: return 130;
						// The echo-curve storage, Plicscom, level min/max and manual false-echo
						// labels all return -1 here.
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurveState: return -1;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomLimits: return -1;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomRequest: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdCreateExtend: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteRegion: return -1;
						case P3Functions.Vvo3Struct.NameOrderTextPointer: return 131;
						case P3Functions.Vvo3Struct.ValueOrderTextPointer: return 132;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurve: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxDielectricity: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceDistance: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceReliability: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelDistance: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelReliability: return -1;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoes: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdAddManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdEditManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageBaseRecordingConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageComparisonCurveTransmissionConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageEnableRecording: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageExtendedRecordingConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageRingBufferTransmissionConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageFinishTransmission: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacket: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketCount: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketPointer: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionStatus: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageReset: return -1;
						// The additional-electronics labels 153 to 155 come after
						// VerificationControl 152 and before WhgApproval 156.
						// DeviceIdentificationSet is 502, one above the 501 used by the
						// FlexG3-numbered blocks.
						case P3Functions.Vvo3Struct.ElectronicsInformationAdditionalElectronics: return 153;
						case P3Functions.Vvo3Struct.SoftwareVersionAdditionalElectronics: return 154;
						case P3Functions.Vvo3Struct.HardwareVersionAdditionalElectronics: return 155;
						case P3Functions.Vvo3Struct.DeviceIdentificationSet: return 502;
						case P3Functions.Vvo3Struct.ProbeLengthCalculation: return -1;
						case P3Functions.Vvo3Struct.ProbeLengthCalculationResult: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculation: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculationResult: return -1;
						// At 170 this sits between SimulationCurrentOutput 169 and its limits at
						// 171. The verification request and string labels that follow are covered
						// by the minus-77 relation noted above.
						case P3Functions.Vvo3Struct.SimulationSecondCurrentOutput: return 170;
						case P3Functions.Vvo3Struct.VerifyString: return 147;
						case P3Functions.Vvo3Struct.SerialNumberString: return 148;
						case P3Functions.Vvo3Struct.VerificationControl: return 152;
						case P3Functions.Vvo3Struct.VerificationRequest: return 145;
						case P3Functions.Vvo3Struct.VerificationRequestState: return 146;
						case P3Functions.Vvo3Struct.VerificationParameterID: return 141;
						case P3Functions.Vvo3Struct.VerificationTextCountString: return 149;
						case P3Functions.Vvo3Struct.ProofTest: return -1;
						case P3Functions.Vvo3Struct.ProofTestResult: return -1;
						// BarG3 gives a number to each label from here down to
						// SimulationDifferntialPressureLimits. The min/max resets are 248 (static
						// pressure) and 246 (sensor temperature). The sensor temperature
						// simulation is 250 and SensorSystemConfig 270. The differential pressure
						// simulation is 279 with limits 280, the totalizer resets are 281 and 282,
						// and SensorLinearizationPoints1And2 is 557.
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorStaticPressureValue: return 248;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorTemperatureValue: return 246;
						case P3Functions.Vvo3Struct.SimulationFlow: return 263;
						case P3Functions.Vvo3Struct.SimulationFlowLimits: return 264;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValue: return 259;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValueLimits: return 260;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValue: return 261;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValueLimits: return 262;
						case P3Functions.Vvo3Struct.SimulationSensorTemperatureValue: return 250;
						case P3Functions.Vvo3Struct.SimulationDifferentialPressure: return 279;
						case P3Functions.Vvo3Struct.SensorSystemConfig: return 270;
						case P3Functions.Vvo3Struct.SensorLinearizationPoints1And2: return 557;
						case P3Functions.Vvo3Struct.Totalizer1Reset: return 281;
						case P3Functions.Vvo3Struct.Totalizer2Reset: return 282;
						case P3Functions.Vvo3Struct.SimulationDifferntialPressureLimits: return 280;
						// Warmstart is 510 in this family.
						case P3Functions.Vvo3Struct.Warmstart: return 510;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoesAction: return -1;
						case P3Functions.Vvo3Struct.FalseSignalManualEntriesAction: return -1;
						// The density simulation value 627 and limits 628 are the two numbers that
						// FlexG3's echo-curve storage run skips. TracG3 numbers only the value, as
						// 5810.
						case P3Functions.Vvo3Struct.SimulationDensityValue: return 627;
						case P3Functions.Vvo3Struct.SimulationSensorDensityValueLimits: return 628;
						case P3Functions.Vvo3Struct.Pin: return 150;
						case P3Functions.Vvo3Struct.SimulationSwitchingState1: return -1;
						case P3Functions.Vvo3Struct.SimulationSwitchingState2: return -1;
						// AbortCounter and every label after it return -1 in BarG3.
						case P3Functions.Vvo3Struct.AbortCounter: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSupplyVoltage: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxMeasurementRate: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketCount: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketPointer: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketRead: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveRequest: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveStatus: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairAmplitude: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairFrequency: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionRequest: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionStatus: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketCount: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacket: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketPointer: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageOut2P24: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageP24: return -1;
						case P3Functions.Vvo3Struct.SimulationScalingLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorInputVoltageLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationScaling: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRate: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRateLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInputVoltage: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelHeight: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxAplSnr: return -1;
						case P3Functions.Vvo3Struct.APL_StatisticsCountersReset: return -1;
						case P3Functions.Vvo3Struct.MinMax_CountrateResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_PmtTemperatureResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_HighVoltageResetUser: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorInputVoltage: return -1;
						case P3Functions.Vvo3Struct.Simulation_StageLimits: return -1;
						case P3Functions.Vvo3Struct.Level_SimulationStage: return -1;
						case P3Functions.Vvo3Struct.SimulationFrequencyValue: return -1;
                    }
                    // An unmatched structure for BarG3 ends up here and then at the final return
                    // 0.
                    break;
				// FmcwG3 repeats FlexG3's numbers for most labels. It returns -1 for the Profile
				// pair, the layer-thickness, dielectricity and interface simulations, the
				// interface and dielectricity min/max resets, the probe-length and upper ER
				// calculations, and ProofTest. It adds LevelEchoInfo 602,
				// FalseSignalCmdCreateExtend 718, FalseSignalGetManualFalseEchoes 733, and the two
				// manual false-echo action labels at 732 and 720.
				case "FmcwG3":
                    // The labels here are listed in the same order as in FlexG3, which makes a
                    // line-by-line comparison of the two blocks straightforward.
                    switch (structure)
                    {
						// The header group is the same as in FlexG3 and Puls-P4G3: 213, 168, 147,
						// 216, 555 and 146.
						case P3Functions.Vvo3Struct.DeviceState: return 213;
						case P3Functions.Vvo3Struct.WhgApproval: return 168;
						case P3Functions.Vvo3Struct.ParameterizationState: return 147;
						case P3Functions.Vvo3Struct.Action_Parameterization: return 216;
						case P3Functions.Vvo3Struct.Display_ReadWriteHartParameter: return 555;
						case P3Functions.Vvo3Struct.DeviceUnits: return 146;
						// RecordingStatus is 626 here, as in FlexG3 and Puls-P4G3. Fmcw-v2G3,
						// AuraG3, Fa-radarG3 and TracG3 return -1 for it.
						case P3Functions.Vvo3Struct.EchoCurveStorageRecordingStatus: return 626;
						case P3Functions.Vvo3Struct.LinarizationPoints1And2: return 183;
						case P3Functions.Vvo3Struct.ParameterReset: return 144;
						case P3Functions.Vvo3Struct.SignalProcessingReset: return 582;
						case P3Functions.Vvo3Struct.ResetLinearizationCurve: return 259;
						case P3Functions.Vvo3Struct.ResetMinMaxPhysicalValue: return 248;
						case P3Functions.Vvo3Struct.ResetUserMinMaxElectronicTemperature: return 250;
						case P3Functions.Vvo3Struct.FalseSignalCmds: return -1;
						case P3Functions.Vvo3Struct.TrendReset: return 289;
						case P3Functions.Vvo3Struct.EventStorageReset: return 566;
						case P3Functions.Vvo3Struct.HART_ResetConfigurationChanged: return 60038;
						// EventStorage at 559 to 566 and ParamModif at 573 to 580 are the same as
						// in FlexG3, including the plus-14 relation between the two runs.
						case P3Functions.Vvo3Struct.EventStoragePacketCount: return 562;
						case P3Functions.Vvo3Struct.EventStoragePacketPointer: return 565;
						case P3Functions.Vvo3Struct.EventStoragePacketRead: return 564;
						case P3Functions.Vvo3Struct.EventStorageRequest: return 560;
						case P3Functions.Vvo3Struct.EventStorageRequestStatus: return 561;
						case P3Functions.Vvo3Struct.EventStorageStatus: return 559;
						case P3Functions.Vvo3Struct.EventStorageTransmissionFinished: return 563;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketCount: return 576;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketPointer: return 579;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketRead: return 578;
						case P3Functions.Vvo3Struct.ParamModifStorageRequest: return 574;
						case P3Functions.Vvo3Struct.ParamModifStorageReset: return 580;
						case P3Functions.Vvo3Struct.ParamModifStorageStatus: return 573;
						case P3Functions.Vvo3Struct.ParamModifStorageTransmissionFinished: return 577;
						case P3Functions.Vvo3Struct.ParamModiftStorageRequestStatus: return 575;
						case P3Functions.Vvo3Struct.SecurityStoragePacketCount: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketPointer: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketRead: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageRequest: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageReset: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageStatus: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageRequestStatus: return -1;
						// The echo-curve transfer is at 237 to 241, with Request apart at 547, as
						// in FlexG3.
						case P3Functions.Vvo3Struct.EchoCurveNumberOfPackages: return 238;
						case P3Functions.Vvo3Struct.EchoCurveRead: return 240;
						case P3Functions.Vvo3Struct.EchoCurveSeek: return 241;
						case P3Functions.Vvo3Struct.EchoCurveRequest: return 547;
						case P3Functions.Vvo3Struct.EchoCurveStatus: return 237;
						case P3Functions.Vvo3Struct.EchoCurveTransmissionFinished: return 239;
						case P3Functions.Vvo3Struct.PhysicalValues: return 200;
						case P3Functions.Vvo3Struct.LevelProportionalValues: return 202;
						// LevelEchoInfo 602 is where this block first departs from FlexG3, which
						// returns -1 for it. The Profile pair that FlexG3 numbers returns -1 here.
						case P3Functions.Vvo3Struct.LevelEchoInfo: return 602;
						case P3Functions.Vvo3Struct.ProfileManualAction: return -1;
						case P3Functions.Vvo3Struct.ProfileActionErrorcode: return -1;
						// The simulation pairs match FlexG3 for CurrentOutput, Physical, Height,
						// Percent, LinPercent, Reliability and Temperature. LayerThickness,
						// Dielectricity and the interface labels return -1, so this block never
						// returns 264, 265, 277 or 278.
						case P3Functions.Vvo3Struct.SimulationCurrentOutput: return 142;
						case P3Functions.Vvo3Struct.SimulationCurrentOutputLimits: return 280;
						case P3Functions.Vvo3Struct.SimulationPhysical: return 172;
						case P3Functions.Vvo3Struct.SimulationPhysicalLimits: return 272;
						case P3Functions.Vvo3Struct.SimulationHeight: return 260;
						case P3Functions.Vvo3Struct.SimulationHeightLimits: return 273;
						case P3Functions.Vvo3Struct.SimulationPercent: return 173;
						case P3Functions.Vvo3Struct.SimulationPercentLimits: return 274;
						case P3Functions.Vvo3Struct.SimulationLinPercent: return 174;
						case P3Functions.Vvo3Struct.SimulationLinPercentLimits: return 275;
						case P3Functions.Vvo3Struct.SimulationReliability: return 261;
						case P3Functions.Vvo3Struct.SimulationReliabilityLimits: return 276;
						case P3Functions.Vvo3Struct.SimulationLayerThickness: return -1;
						case P3Functions.Vvo3Struct.SimulationLayerThicknessLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationTemperature: return 266;
						case P3Functions.Vvo3Struct.SimulationTemperatureLimits: return 279;
						case P3Functions.Vvo3Struct.SimulationDielectricity: return -1;
						case P3Functions.Vvo3Struct.SimulationDielectricityLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePhysical: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceHeight: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceLinPercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceReliability: return -1;
						// These are the same six values as in PulsG3, FlexG3 and BarG3.
						case P3Functions.Vvo3Struct.SimulationPaFb1: return 32802;
						case P3Functions.Vvo3Struct.SimulationPaFb2: return 33826;
						case P3Functions.Vvo3Struct.SimulationPaFb3: return 34850;
						case P3Functions.Vvo3Struct.SimulationFfFb1: return 32777;
						case P3Functions.Vvo3Struct.SimulationFfFb2: return 33801;
						case P3Functions.Vvo3Struct.SimulationFfFb3: return 34825;
						// The trend settings at 285 to 288 and the curve transfer at 614 to 620
						// are identical to FlexG3.
						case P3Functions.Vvo3Struct.TrendActivation: return 288;
						case P3Functions.Vvo3Struct.TrendBaseRecordSettings: return 286;
						case P3Functions.Vvo3Struct.TrendCurvePacketCount: return 617;
						case P3Functions.Vvo3Struct.TrendCurvePacketPointer: return 620;
						case P3Functions.Vvo3Struct.TrendCurvePacketRead: return 619;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartStopTime: return 614;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartTimeNumber: return 615;
						case P3Functions.Vvo3Struct.TrendCurveStatus: return 616;
						case P3Functions.Vvo3Struct.TrendCurveTransmissionFinished: return 618;
						case P3Functions.Vvo3Struct.TrendExtendedRecordSettings: return 287;
						case P3Functions.Vvo3Struct.TrendStatus: return 285;
						// The verification labels 217 to 226 and VerificationControl 325 are
						// numbered here exactly as in FlexG3.
						case P3Functions.Vvo3Struct.VerificationName: return 217;
						case P3Functions.Vvo3Struct.VerificationTextCount: return 220;
						case P3Functions.Vvo3Struct.VerificationTextPointer: return 221;
						case P3Functions.Vvo3Struct.VerificationValue: return 219;
						// FalseSignalData keeps FlexG3's run 567 to 572.
						case P3Functions.Vvo3Struct.FalseSignalDataPacket: return 571;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketCount: return 569;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketPointer: return 572;
						case P3Functions.Vvo3Struct.FalseSignalDataRequest: return 567;
						case P3Functions.Vvo3Struct.FalseSignalDataRequestStatus: return 568;
						case P3Functions.Vvo3Struct.FalseSignalDataTransmissionFinished: return 570;
						case P3Functions.Vvo3Struct.FalseSignalCmdState: return -1;
						case P3Functions.Vvo3Struct.ModificationCounter: return 145;
						case P3Functions.Vvo3Struct.PartialNameOrderText: return 307;
						case P3Functions.Vvo3Struct.PartialValueOrderText: return 308;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurveState: return 303;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomLimits: return 297;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomRequest: return 296;
						// CreateExtend is numbered here as 718, while FlexG3 returns -1 for it.
						// DeleteRegion stays -1.
						case P3Functions.Vvo3Struct.FalseSignalCmdCreateExtend: return 718;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteRegion: return -1;
						case P3Functions.Vvo3Struct.NameOrderTextPointer: return 309;
						case P3Functions.Vvo3Struct.ValueOrderTextPointer: return 310;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurve: return 302;
						case P3Functions.Vvo3Struct.ResetUserMinMaxDielectricity: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceDistance: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceReliability: return -1;
						// The two level min/max resets keep FlexG3's 248 and 252. The interface
						// and dielectricity resets return -1.
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelDistance: return 248;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelReliability: return 252;
						// FalseSignalGetManualFalseEchoes is 733. Its two companion action labels
						// are 732 and 720 further down, and the Add, Delete and Edit commands stay
						// -1.
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoes: return 733;
						case P3Functions.Vvo3Struct.FalseSignalCmdAddManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdEditManualFalseEcho: return -1;
						// The full echo-curve storage set at 623 to 636 is the same as in FlexG3.
						case P3Functions.Vvo3Struct.EchoCurveStorageBaseRecordingConfiguration: return 623;
						case P3Functions.Vvo3Struct.EchoCurveStorageComparisonCurveTransmissionConfiguration: return 630;
						case P3Functions.Vvo3Struct.EchoCurveStorageEnableRecording: return 625;
						case P3Functions.Vvo3Struct.EchoCurveStorageExtendedRecordingConfiguration: return 624;
						case P3Functions.Vvo3Struct.EchoCurveStorageRingBufferTransmissionConfiguration: return 629;
						case P3Functions.Vvo3Struct.EchoCurveStorageFinishTransmission: return 635;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacket: return 633;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketCount: return 632;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketPointer: return 634;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionStatus: return 631;
						case P3Functions.Vvo3Struct.EchoCurveStorageReset: return 636;
						case P3Functions.Vvo3Struct.ElectronicsInformationAdditionalElectronics: return 320;
						case P3Functions.Vvo3Struct.SoftwareVersionAdditionalElectronics: return 321;
						case P3Functions.Vvo3Struct.HardwareVersionAdditionalElectronics: return 322;
						case P3Functions.Vvo3Struct.DeviceIdentificationSet: return 501;
						// The probe-length and upper ER calculations, which FlexG3 numbers, return
						// -1 here. ProofTest and ProofTestResult below do too.
						case P3Functions.Vvo3Struct.ProbeLengthCalculation: return -1;
						case P3Functions.Vvo3Struct.ProbeLengthCalculationResult: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculation: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculationResult: return -1;
						// SimulationSecondCurrentOutput 323 and the verification string and
						// request labels at 218 to 226, together with VerificationControl 325, all
						// match FlexG3.
						case P3Functions.Vvo3Struct.SimulationSecondCurrentOutput: return 323;
						case P3Functions.Vvo3Struct.VerifyString: return 224;
						case P3Functions.Vvo3Struct.SerialNumberString: return 225;
						case P3Functions.Vvo3Struct.VerificationControl: return 325;
						case P3Functions.Vvo3Struct.VerificationRequest: return 222;
						case P3Functions.Vvo3Struct.VerificationRequestState: return 223;
						case P3Functions.Vvo3Struct.VerificationParameterID: return 218;
						case P3Functions.Vvo3Struct.VerificationTextCountString: return 226;
						case P3Functions.Vvo3Struct.ProofTest: return -1;
						case P3Functions.Vvo3Struct.ProofTestResult: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationFlow: return -1;
						case P3Functions.Vvo3Struct.SimulationFlowLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferentialPressure: return -1;
						case P3Functions.Vvo3Struct.SensorSystemConfig: return -1;
						case P3Functions.Vvo3Struct.SensorLinearizationPoints1And2: return -1;
						case P3Functions.Vvo3Struct.Totalizer1Reset: return -1;
						case P3Functions.Vvo3Struct.Totalizer2Reset: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferntialPressureLimits: return -1;
						case P3Functions.Vvo3Struct.Warmstart: return 541;
						// These two action labels are numbered in FmcwG3, Fmcw-v2G3, AuraG3,
						// Puls-P4G3 and Fa-radarG3, as 732 and 720 in each of them.
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoesAction: return 732;
						case P3Functions.Vvo3Struct.FalseSignalManualEntriesAction: return 720;
						case P3Functions.Vvo3Struct.SimulationDensityValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorDensityValueLimits: return -1;
						// Pin 227 and AbortCounter 511 below match FlexG3.
						case P3Functions.Vvo3Struct.Pin: return 227;
						case P3Functions.Vvo3Struct.SimulationSwitchingState1: return -1;
						case P3Functions.Vvo3Struct.SimulationSwitchingState2: return -1;
						case P3Functions.Vvo3Struct.AbortCounter: return 511;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSupplyVoltage: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxMeasurementRate: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketCount: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketPointer: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketRead: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveRequest: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveStatus: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairAmplitude: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairFrequency: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionRequest: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionStatus: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketCount: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacket: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketPointer: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageOut2P24: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageP24: return -1;
						case P3Functions.Vvo3Struct.SimulationScalingLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorInputVoltageLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationScaling: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRate: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRateLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInputVoltage: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelHeight: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxAplSnr: return -1;
						case P3Functions.Vvo3Struct.APL_StatisticsCountersReset: return -1;
						case P3Functions.Vvo3Struct.MinMax_CountrateResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_PmtTemperatureResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_HighVoltageResetUser: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorInputVoltage: return -1;
						case P3Functions.Vvo3Struct.Simulation_StageLimits: return -1;
						case P3Functions.Vvo3Struct.Level_SimulationStage: return -1;
						case P3Functions.Vvo3Struct.SimulationFrequencyValue: return -1;
                    }
                    // An unmatched structure for FmcwG3 leaves the family switch here.
                    break;  
				// Bar1xG3 gives numbers to a small set of labels: header and reset entries,
				// physical values, current, physical and percent simulations, the order texts,
				// warmstart, pin and the two switching-state simulations. Its ModificationCounter
				// and order-text numbers match BarG3, but most of its other numbers differ. Every
				// storage, echo-curve, trend and verification label returns -1.
				case "Bar1xG3":  
                    switch (structure)
                    {
                        // The header is DeviceState 136, WhgApproval 135, ParameterizationState
                        // 404, Action_Parameterization 510 and DeviceUnits 304, and
                        // Display_ReadWriteHartParameter is -1. PointG3 repeats 136, 135, 404 and
                        // 304.
                        case P3Functions.Vvo3Struct.DeviceState: return 136;
						case P3Functions.Vvo3Struct.WhgApproval: return 135;
						case P3Functions.Vvo3Struct.ParameterizationState: return 404;
						case P3Functions.Vvo3Struct.Action_Parameterization: return 510;
						case P3Functions.Vvo3Struct.Display_ReadWriteHartParameter: return -1;
						case P3Functions.Vvo3Struct.DeviceUnits: return 304;
						case P3Functions.Vvo3Struct.EchoCurveStorageRecordingStatus: return -1;
						case P3Functions.Vvo3Struct.LinarizationPoints1And2: return -1;
						// ParameterReset is 128, ResetMinMaxPhysicalValue 384 and
						// ResetUserMinMaxElectronicTemperature 390. The sensor temperature min/max
						// reset further down is 386.
						case P3Functions.Vvo3Struct.ParameterReset: return 128;
						case P3Functions.Vvo3Struct.SignalProcessingReset: return -1;
						case P3Functions.Vvo3Struct.ResetLinearizationCurve: return -1;
						case P3Functions.Vvo3Struct.ResetMinMaxPhysicalValue: return 384;
						case P3Functions.Vvo3Struct.ResetUserMinMaxElectronicTemperature: return 390;
						case P3Functions.Vvo3Struct.FalseSignalCmds: return -1;
						case P3Functions.Vvo3Struct.TrendReset: return -1;
						case P3Functions.Vvo3Struct.EventStorageReset: return -1;
						// HART_ResetConfigurationChanged is -1 here, while PulsG3, FlexG3, BarG3
						// and FmcwG3 return 60038. The event, parameter-change and security
						// storage groups all return -1 in this family.
						case P3Functions.Vvo3Struct.HART_ResetConfigurationChanged: return -1;
						case P3Functions.Vvo3Struct.EventStoragePacketCount: return -1;
						case P3Functions.Vvo3Struct.EventStoragePacketPointer: return -1;
						case P3Functions.Vvo3Struct.EventStoragePacketRead: return -1;
						case P3Functions.Vvo3Struct.EventStorageRequest: return -1;
						case P3Functions.Vvo3Struct.EventStorageRequestStatus: return -1;
						case P3Functions.Vvo3Struct.EventStorageStatus: return -1;
						case P3Functions.Vvo3Struct.EventStorageTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketCount: return -1;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketPointer: return -1;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketRead: return -1;
						case P3Functions.Vvo3Struct.ParamModifStorageRequest: return -1;
						case P3Functions.Vvo3Struct.ParamModifStorageReset: return -1;
						case P3Functions.Vvo3Struct.ParamModifStorageStatus: return -1;
						case P3Functions.Vvo3Struct.ParamModifStorageTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ParamModiftStorageRequestStatus: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketCount: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketPointer: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketRead: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageRequest: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageReset: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageStatus: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageRequestStatus: return -1;
						case P3Functions.Vvo3Struct.EchoCurveNumberOfPackages: return -1;
						case P3Functions.Vvo3Struct.EchoCurveRead: return -1;
						case P3Functions.Vvo3Struct.EchoCurveSeek: return -1;
						case P3Functions.Vvo3Struct.EchoCurveRequest: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStatus: return -1;
						case P3Functions.Vvo3Struct.EchoCurveTransmissionFinished: return -1;
						// PhysicalValues 305 directly follows DeviceUnits 304.
						case P3Functions.Vvo3Struct.PhysicalValues: return 305;
						case P3Functions.Vvo3Struct.LevelProportionalValues: return -1;
						case P3Functions.Vvo3Struct.LevelEchoInfo: return -1;
						case P3Functions.Vvo3Struct.ProfileManualAction: return -1;
						case P3Functions.Vvo3Struct.ProfileActionErrorcode: return -1;
						// The simulations are CurrentOutput 262 with limits 513, Physical 309 with
						// limits 511, and Percent 261, whose limits label is -1. PointG3 shares
						// the current-output pair 262/513.
						case P3Functions.Vvo3Struct.SimulationCurrentOutput: return 262;
						case P3Functions.Vvo3Struct.SimulationCurrentOutputLimits: return 513;
						case P3Functions.Vvo3Struct.SimulationPhysical: return 309;
						case P3Functions.Vvo3Struct.SimulationPhysicalLimits: return 511;
						case P3Functions.Vvo3Struct.SimulationHeight: return -1;
						case P3Functions.Vvo3Struct.SimulationHeightLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationPercent: return 261;
						case P3Functions.Vvo3Struct.SimulationPercentLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationLinPercent: return -1;
						case P3Functions.Vvo3Struct.SimulationLinPercentLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationReliability: return -1;
						case P3Functions.Vvo3Struct.SimulationReliabilityLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationLayerThickness: return -1;
						case P3Functions.Vvo3Struct.SimulationLayerThicknessLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationTemperature: return -1;
						case P3Functions.Vvo3Struct.SimulationTemperatureLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationDielectricity: return -1;
						case P3Functions.Vvo3Struct.SimulationDielectricityLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePhysical: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceHeight: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceLinPercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceReliability: return -1;
						// This family returns -1 for all six PaFb and FfFb simulations, as do
						// PointG3, Fmcw-v2G3, AuraG3, Fa-radarG3, TracG3 and SwingG3.
						case P3Functions.Vvo3Struct.SimulationPaFb1: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb2: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb3: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb1: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb2: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb3: return -1;
						case P3Functions.Vvo3Struct.TrendActivation: return -1;
						case P3Functions.Vvo3Struct.TrendBaseRecordSettings: return -1;
						case P3Functions.Vvo3Struct.TrendCurvePacketCount: return -1;
						case P3Functions.Vvo3Struct.TrendCurvePacketPointer: return -1;
						case P3Functions.Vvo3Struct.TrendCurvePacketRead: return -1;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartStopTime: return -1;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartTimeNumber: return -1;
						case P3Functions.Vvo3Struct.TrendCurveStatus: return -1;
						case P3Functions.Vvo3Struct.TrendCurveTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.TrendExtendedRecordSettings: return -1;
						case P3Functions.Vvo3Struct.TrendStatus: return -1;
						case P3Functions.Vvo3Struct.VerificationName: return -1;
						case P3Functions.Vvo3Struct.VerificationTextCount: return -1;
						case P3Functions.Vvo3Struct.VerificationTextPointer: return -1;
						case P3Functions.Vvo3Struct.VerificationValue: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataPacket: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketCount: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketPointer: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataRequest: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataRequestStatus: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdState: return -1;
						// ModificationCounter 133 and the order texts at 129 to 132 are the same
						// as in BarG3, PointG3 and SwingG3.
						case P3Functions.Vvo3Struct.ModificationCounter: return 133;
						case P3Functions.Vvo3Struct.PartialNameOrderText: return 129;
						case P3Functions.Vvo3Struct.PartialValueOrderText: return 130;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurveState: return -1;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomLimits: return -1;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomRequest: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdCreateExtend: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteRegion: return -1;
						case P3Functions.Vvo3Struct.NameOrderTextPointer: return 131;
						case P3Functions.Vvo3Struct.ValueOrderTextPointer: return 132;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurve: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxDielectricity: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceDistance: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceReliability: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelDistance: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelReliability: return -1;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoes: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdAddManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdEditManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageBaseRecordingConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageComparisonCurveTransmissionConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageEnableRecording: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageExtendedRecordingConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageRingBufferTransmissionConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageFinishTransmission: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacket: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketCount: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketPointer: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionStatus: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageReset: return -1;
						case P3Functions.Vvo3Struct.ElectronicsInformationAdditionalElectronics: return -1;
						case P3Functions.Vvo3Struct.SoftwareVersionAdditionalElectronics: return -1;
						case P3Functions.Vvo3Struct.HardwareVersionAdditionalElectronics: return -1;
						case P3Functions.Vvo3Struct.DeviceIdentificationSet: return -1;
						case P3Functions.Vvo3Struct.ProbeLengthCalculation: return -1;
						case P3Functions.Vvo3Struct.ProbeLengthCalculationResult: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculation: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculationResult: return -1;
						case P3Functions.Vvo3Struct.SimulationSecondCurrentOutput: return -1;
						case P3Functions.Vvo3Struct.VerifyString: return -1;
						case P3Functions.Vvo3Struct.SerialNumberString: return -1;
						case P3Functions.Vvo3Struct.VerificationControl: return -1;
						case P3Functions.Vvo3Struct.VerificationRequest: return -1;
						case P3Functions.Vvo3Struct.VerificationRequestState: return -1;
						case P3Functions.Vvo3Struct.VerificationParameterID: return -1;
						case P3Functions.Vvo3Struct.VerificationTextCountString: return -1;
						case P3Functions.Vvo3Struct.ProofTest: return -1;
						case P3Functions.Vvo3Struct.ProofTestResult: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorStaticPressureValue: return -1;
						// ResetUserMinMaxSensorTemperatureValue 386 is shared with PointG3.
						// SwingG3 gives 914 and BarG3 246.
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorTemperatureValue: return 386;
						case P3Functions.Vvo3Struct.SimulationFlow: return -1;
						case P3Functions.Vvo3Struct.SimulationFlowLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferentialPressure: return -1;
						case P3Functions.Vvo3Struct.SensorSystemConfig: return -1;
						case P3Functions.Vvo3Struct.SensorLinearizationPoints1And2: return -1;
						case P3Functions.Vvo3Struct.Totalizer1Reset: return -1;
						case P3Functions.Vvo3Struct.Totalizer2Reset: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferntialPressureLimits: return -1;
						// Warmstart is 143 here. Pin 134 below is numbered in this family but is
						// -1 in PointG3.
						case P3Functions.Vvo3Struct.Warmstart: return 143;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoesAction: return -1;
						case P3Functions.Vvo3Struct.FalseSignalManualEntriesAction: return -1;
						case P3Functions.Vvo3Struct.SimulationDensityValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorDensityValueLimits: return -1;
						case P3Functions.Vvo3Struct.Pin: return 134;
						// Only this family and PointG3 number both switching-state simulations, as
						// 276 and 277. SwingG3 numbers only the first, as 706.
						case P3Functions.Vvo3Struct.SimulationSwitchingState1: return 276;
						case P3Functions.Vvo3Struct.SimulationSwitchingState2: return 277;
						case P3Functions.Vvo3Struct.AbortCounter: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSupplyVoltage: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxMeasurementRate: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketCount: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketPointer: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketRead: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveRequest: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveStatus: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairAmplitude: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairFrequency: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionRequest: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionStatus: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketCount: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacket: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketPointer: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageOut2P24: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageP24: return -1;
						case P3Functions.Vvo3Struct.SimulationScalingLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorInputVoltageLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationScaling: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRate: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRateLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInputVoltage: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelHeight: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxAplSnr: return -1;
						case P3Functions.Vvo3Struct.APL_StatisticsCountersReset: return -1;
						case P3Functions.Vvo3Struct.MinMax_CountrateResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_PmtTemperatureResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_HighVoltageResetUser: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorInputVoltage: return -1;
						case P3Functions.Vvo3Struct.Simulation_StageLimits: return -1;
						case P3Functions.Vvo3Struct.Level_SimulationStage: return -1;
						case P3Functions.Vvo3Struct.SimulationFrequencyValue: return -1;
                    }
                    // An unmatched structure for Bar1xG3 leaves the family switch here.
                    break;  
				// PointG3 uses Bar1xG3's numbers wherever both families give one. It returns -1
				// for several labels that Bar1xG3 numbers: Action_Parameterization,
				// ResetMinMaxPhysicalValue, PhysicalValues, the physical and percent simulations,
				// and Pin. It is the only family that numbers the impedance curve transfer and the
				// two degree-of-coverage min/max resets.
				case "PointG3":  
                    // Each label returns at once, and an unlisted structure reaches the break
                    // after this switch.
                    switch (structure)
                    {
                        // DeviceState, WhgApproval, ParameterizationState and DeviceUnits are the
                        // same as in Bar1xG3: 136, 135, 404 and 304.
                        case P3Functions.Vvo3Struct.DeviceState: return 136;
						case P3Functions.Vvo3Struct.WhgApproval: return 135;
						case P3Functions.Vvo3Struct.ParameterizationState: return 404;
						case P3Functions.Vvo3Struct.Action_Parameterization: return -1;
						case P3Functions.Vvo3Struct.Display_ReadWriteHartParameter: return -1;
						case P3Functions.Vvo3Struct.DeviceUnits: return 304;
						case P3Functions.Vvo3Struct.EchoCurveStorageRecordingStatus: return -1;
						case P3Functions.Vvo3Struct.LinarizationPoints1And2: return -1;
						// ParameterReset 128 and the electronic temperature min/max reset 390
						// match Bar1xG3. ResetMinMaxPhysicalValue returns -1 here.
						case P3Functions.Vvo3Struct.ParameterReset: return 128;
						case P3Functions.Vvo3Struct.SignalProcessingReset: return -1;
						case P3Functions.Vvo3Struct.ResetLinearizationCurve: return -1;
						case P3Functions.Vvo3Struct.ResetMinMaxPhysicalValue: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxElectronicTemperature: return 390;
						case P3Functions.Vvo3Struct.FalseSignalCmds: return -1;
						case P3Functions.Vvo3Struct.TrendReset: return -1;
						case P3Functions.Vvo3Struct.EventStorageReset: return -1;
						case P3Functions.Vvo3Struct.HART_ResetConfigurationChanged: return -1;
						case P3Functions.Vvo3Struct.EventStoragePacketCount: return -1;
						case P3Functions.Vvo3Struct.EventStoragePacketPointer: return -1;
						case P3Functions.Vvo3Struct.EventStoragePacketRead: return -1;
						case P3Functions.Vvo3Struct.EventStorageRequest: return -1;
						case P3Functions.Vvo3Struct.EventStorageRequestStatus: return -1;
						case P3Functions.Vvo3Struct.EventStorageStatus: return -1;
						case P3Functions.Vvo3Struct.EventStorageTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketCount: return -1;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketPointer: return -1;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketRead: return -1;
						case P3Functions.Vvo3Struct.ParamModifStorageRequest: return -1;
						case P3Functions.Vvo3Struct.ParamModifStorageReset: return -1;
						case P3Functions.Vvo3Struct.ParamModifStorageStatus: return -1;
						case P3Functions.Vvo3Struct.ParamModifStorageTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ParamModiftStorageRequestStatus: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketCount: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketPointer: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketRead: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageRequest: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageReset: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageStatus: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageRequestStatus: return -1;
						case P3Functions.Vvo3Struct.EchoCurveNumberOfPackages: return -1;
						case P3Functions.Vvo3Struct.EchoCurveRead: return -1;
						case P3Functions.Vvo3Struct.EchoCurveSeek: return -1;
						case P3Functions.Vvo3Struct.EchoCurveRequest: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStatus: return -1;
						case P3Functions.Vvo3Struct.EchoCurveTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.PhysicalValues: return -1;
						case P3Functions.Vvo3Struct.LevelProportionalValues: return -1;
						case P3Functions.Vvo3Struct.LevelEchoInfo: return -1;
						case P3Functions.Vvo3Struct.ProfileManualAction: return -1;
						case P3Functions.Vvo3Struct.ProfileActionErrorcode: return -1;
						// Only the current-output simulation is numbered in this family, with the
						// same 262 and 513 as Bar1xG3.
						case P3Functions.Vvo3Struct.SimulationCurrentOutput: return 262;
						case P3Functions.Vvo3Struct.SimulationCurrentOutputLimits: return 513;
						case P3Functions.Vvo3Struct.SimulationPhysical: return -1;
						case P3Functions.Vvo3Struct.SimulationPhysicalLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationHeight: return -1;
						case P3Functions.Vvo3Struct.SimulationHeightLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationPercent: return -1;
						case P3Functions.Vvo3Struct.SimulationPercentLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationLinPercent: return -1;
						case P3Functions.Vvo3Struct.SimulationLinPercentLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationReliability: return -1;
						case P3Functions.Vvo3Struct.SimulationReliabilityLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationLayerThickness: return -1;
						case P3Functions.Vvo3Struct.SimulationLayerThicknessLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationTemperature: return -1;
						case P3Functions.Vvo3Struct.SimulationTemperatureLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationDielectricity: return -1;
						case P3Functions.Vvo3Struct.SimulationDielectricityLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePhysical: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceHeight: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceLinPercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceReliability: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb1: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb2: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb3: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb1: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb2: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb3: return -1;
						case P3Functions.Vvo3Struct.TrendActivation: return -1;
						case P3Functions.Vvo3Struct.TrendBaseRecordSettings: return -1;
						case P3Functions.Vvo3Struct.TrendCurvePacketCount: return -1;
						case P3Functions.Vvo3Struct.TrendCurvePacketPointer: return -1;
						case P3Functions.Vvo3Struct.TrendCurvePacketRead: return -1;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartStopTime: return -1;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartTimeNumber: return -1;
						case P3Functions.Vvo3Struct.TrendCurveStatus: return -1;
						case P3Functions.Vvo3Struct.TrendCurveTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.TrendExtendedRecordSettings: return -1;
						case P3Functions.Vvo3Struct.TrendStatus: return -1;
						case P3Functions.Vvo3Struct.VerificationName: return -1;
						case P3Functions.Vvo3Struct.VerificationTextCount: return -1;
						case P3Functions.Vvo3Struct.VerificationTextPointer: return -1;
						case P3Functions.Vvo3Struct.VerificationValue: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataPacket: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketCount: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketPointer: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataRequest: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataRequestStatus: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdState: return -1;
						// ModificationCounter 133 and the order texts at 129 to 132 are the same
						// as in the other BarG3-style blocks.
						case P3Functions.Vvo3Struct.ModificationCounter: return 133;
						case P3Functions.Vvo3Struct.PartialNameOrderText: return 129;
						case P3Functions.Vvo3Struct.PartialValueOrderText: return 130;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurveState: return -1;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomLimits: return -1;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomRequest: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdCreateExtend: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteRegion: return -1;
						case P3Functions.Vvo3Struct.NameOrderTextPointer: return 131;
						case P3Functions.Vvo3Struct.ValueOrderTextPointer: return 132;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurve: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxDielectricity: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceDistance: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceReliability: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelDistance: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelReliability: return -1;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoes: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdAddManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdEditManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageBaseRecordingConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageComparisonCurveTransmissionConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageEnableRecording: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageExtendedRecordingConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageRingBufferTransmissionConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageFinishTransmission: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacket: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketCount: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketPointer: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionStatus: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageReset: return -1;
						case P3Functions.Vvo3Struct.ElectronicsInformationAdditionalElectronics: return -1;
						case P3Functions.Vvo3Struct.SoftwareVersionAdditionalElectronics: return -1;
						case P3Functions.Vvo3Struct.HardwareVersionAdditionalElectronics: return -1;
						case P3Functions.Vvo3Struct.DeviceIdentificationSet: return -1;
						case P3Functions.Vvo3Struct.ProbeLengthCalculation: return -1;
						case P3Functions.Vvo3Struct.ProbeLengthCalculationResult: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculation: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculationResult: return -1;
						case P3Functions.Vvo3Struct.SimulationSecondCurrentOutput: return -1;
						case P3Functions.Vvo3Struct.VerifyString: return -1;
						case P3Functions.Vvo3Struct.SerialNumberString: return -1;
						case P3Functions.Vvo3Struct.VerificationControl: return -1;
						case P3Functions.Vvo3Struct.VerificationRequest: return -1;
						case P3Functions.Vvo3Struct.VerificationRequestState: return -1;
						case P3Functions.Vvo3Struct.VerificationParameterID: return -1;
						case P3Functions.Vvo3Struct.VerificationTextCountString: return -1;
						case P3Functions.Vvo3Struct.ProofTest: return -1;
						case P3Functions.Vvo3Struct.ProofTestResult: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorStaticPressureValue: return -1;
						// The sensor temperature min/max reset is 386, as in Bar1xG3.
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorTemperatureValue: return 386;
						case P3Functions.Vvo3Struct.SimulationFlow: return -1;
						case P3Functions.Vvo3Struct.SimulationFlowLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferentialPressure: return -1;
						case P3Functions.Vvo3Struct.SensorSystemConfig: return -1;
						case P3Functions.Vvo3Struct.SensorLinearizationPoints1And2: return -1;
						case P3Functions.Vvo3Struct.Totalizer1Reset: return -1;
						case P3Functions.Vvo3Struct.Totalizer2Reset: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferntialPressureLimits: return -1;
						// Warmstart 143 matches Bar1xG3. Pin below returns -1.
						case P3Functions.Vvo3Struct.Warmstart: return 143;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoesAction: return -1;
						case P3Functions.Vvo3Struct.FalseSignalManualEntriesAction: return -1;
						case P3Functions.Vvo3Struct.SimulationDensityValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorDensityValueLimits: return -1;
						case P3Functions.Vvo3Struct.Pin: return -1;
						// The switching-state simulations are 276 and 277, as in Bar1xG3.
						case P3Functions.Vvo3Struct.SimulationSwitchingState1: return 276;
						case P3Functions.Vvo3Struct.SimulationSwitchingState2: return 277;
						case P3Functions.Vvo3Struct.AbortCounter: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSupplyVoltage: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxMeasurementRate: return -1;
						// The impedance curve transfer runs 430 to 435: Request 430, Status 431,
						// PacketCount 432, TransmissionFinished 433, PacketRead 434, PacketPointer
						// 435. No other family gives these six labels a number.
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketCount: return 432;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketPointer: return 435;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketRead: return 434;
						case P3Functions.Vvo3Struct.ImpedanceCurveRequest: return 430;
						case P3Functions.Vvo3Struct.ImpedanceCurveStatus: return 431;
						case P3Functions.Vvo3Struct.ImpedanceCurveTransmissionFinished: return 433;
						// The value-pair min/max resets are frequency 415 and amplitude 417.
						// SwingG3 numbers the same two labels as 908 and 910, also two apart with
						// frequency first.
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairAmplitude: return 417;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairFrequency: return 415;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionRequest: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionStatus: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketCount: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacket: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketPointer: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionTransmissionFinished: return -1;
						// The degree-of-coverage min/max resets are 421 for P24 and 428 for
						// Out2P24. No other block gives these labels a number.
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageOut2P24: return 428;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageP24: return 421;
						case P3Functions.Vvo3Struct.SimulationScalingLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorInputVoltageLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationScaling: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRate: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRateLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInputVoltage: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelHeight: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxAplSnr: return -1;
						case P3Functions.Vvo3Struct.APL_StatisticsCountersReset: return -1;
						case P3Functions.Vvo3Struct.MinMax_CountrateResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_PmtTemperatureResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_HighVoltageResetUser: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorInputVoltage: return -1;
						case P3Functions.Vvo3Struct.Simulation_StageLimits: return -1;
						case P3Functions.Vvo3Struct.Level_SimulationStage: return -1;
						case P3Functions.Vvo3Struct.SimulationFrequencyValue: return -1;
                    }
                    // An unmatched structure for PointG3 leaves the family switch here.
                    break;  
				// Fmcw-v2G3 uses FlexG3's numbers for the labels it has, but returns -1 for many
				// of them: Action_Parameterization, the linearization-curve and physical min/max
				// resets, event and parameter-change storage, trend settings, verification, the
				// PaFb/FfFb simulations and several echo-curve storage configuration labels. It
				// adds the supply-voltage and measurement-rate min/max resets (836, 835) and the
				// persistent storage transfer at 873 to 878. It is the only family that numbers
				// the two simulation stage labels, at 906 and 907.
				case "Fmcw-v2G3":  
                    // Each label returns at once, and an unlisted structure reaches the break
                    // after this switch.
                    switch (structure)
                    {
						// The header numbers are the same as in FlexG3, except that
						// Action_Parameterization is -1 here, as it is in AuraG3, Fa-radarG3 and
						// TracG3.
						case P3Functions.Vvo3Struct.DeviceState: return 213;
						case P3Functions.Vvo3Struct.WhgApproval: return 168;
						case P3Functions.Vvo3Struct.ParameterizationState: return 147;
						case P3Functions.Vvo3Struct.Action_Parameterization: return -1;
						case P3Functions.Vvo3Struct.Display_ReadWriteHartParameter: return 555;
						case P3Functions.Vvo3Struct.DeviceUnits: return 146;
						// RecordingStatus is -1 here, although the echo-curve storage transfer
						// labels further down are numbered. LinarizationPoints1And2 keeps 183.
						case P3Functions.Vvo3Struct.EchoCurveStorageRecordingStatus: return -1;
						case P3Functions.Vvo3Struct.LinarizationPoints1And2: return 183;
						case P3Functions.Vvo3Struct.ParameterReset: return 144;
						case P3Functions.Vvo3Struct.SignalProcessingReset: return 582;
						case P3Functions.Vvo3Struct.ResetLinearizationCurve: return -1;
						case P3Functions.Vvo3Struct.ResetMinMaxPhysicalValue: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxElectronicTemperature: return 250;
						case P3Functions.Vvo3Struct.FalseSignalCmds: return -1;
						// TrendReset and EventStorageReset are -1, while
						// HART_ResetConfigurationChanged keeps 60038. AuraG3 does the opposite for
						// the last two: it gives EventStorageReset 566 and returns -1 for HART.
						case P3Functions.Vvo3Struct.TrendReset: return -1;
						case P3Functions.Vvo3Struct.EventStorageReset: return -1;
						case P3Functions.Vvo3Struct.HART_ResetConfigurationChanged: return 60038;
						// Every event, parameter-change and security storage label returns -1 in
						// this family.
						case P3Functions.Vvo3Struct.EventStoragePacketCount: return -1;
						case P3Functions.Vvo3Struct.EventStoragePacketPointer: return -1;
						case P3Functions.Vvo3Struct.EventStoragePacketRead: return -1;
						case P3Functions.Vvo3Struct.EventStorageRequest: return -1;
						case P3Functions.Vvo3Struct.EventStorageRequestStatus: return -1;
						case P3Functions.Vvo3Struct.EventStorageStatus: return -1;
						case P3Functions.Vvo3Struct.EventStorageTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketCount: return -1;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketPointer: return -1;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketRead: return -1;
						case P3Functions.Vvo3Struct.ParamModifStorageRequest: return -1;
						case P3Functions.Vvo3Struct.ParamModifStorageReset: return -1;
						case P3Functions.Vvo3Struct.ParamModifStorageStatus: return -1;
						case P3Functions.Vvo3Struct.ParamModifStorageTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ParamModiftStorageRequestStatus: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketCount: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketPointer: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketRead: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageRequest: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageReset: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageStatus: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageRequestStatus: return -1;
						// The echo-curve transfer numbers 237 to 241 and 547 are the same as in
						// FlexG3.
						case P3Functions.Vvo3Struct.EchoCurveNumberOfPackages: return 238;
						case P3Functions.Vvo3Struct.EchoCurveRead: return 240;
						case P3Functions.Vvo3Struct.EchoCurveSeek: return 241;
						case P3Functions.Vvo3Struct.EchoCurveRequest: return 547;
						case P3Functions.Vvo3Struct.EchoCurveStatus: return 237;
						case P3Functions.Vvo3Struct.EchoCurveTransmissionFinished: return 239;
						// PhysicalValues 200, LevelProportionalValues 202 and LevelEchoInfo 602
						// are the same as in FmcwG3.
						case P3Functions.Vvo3Struct.PhysicalValues: return 200;
						case P3Functions.Vvo3Struct.LevelProportionalValues: return 202;
						case P3Functions.Vvo3Struct.LevelEchoInfo: return 602;
						case P3Functions.Vvo3Struct.ProfileManualAction: return -1;
						case P3Functions.Vvo3Struct.ProfileActionErrorcode: return -1;
						// The simulation pairs match FmcwG3: CurrentOutput 142/280, Physical
						// 172/272, Height 260/273, Percent 173/274, LinPercent 174/275,
						// Reliability 261/276 and Temperature 266/279.
						case P3Functions.Vvo3Struct.SimulationCurrentOutput: return 142;
						case P3Functions.Vvo3Struct.SimulationCurrentOutputLimits: return 280;
						case P3Functions.Vvo3Struct.SimulationPhysical: return 172;
						case P3Functions.Vvo3Struct.SimulationPhysicalLimits: return 272;
						case P3Functions.Vvo3Struct.SimulationHeight: return 260;
						case P3Functions.Vvo3Struct.SimulationHeightLimits: return 273;
						case P3Functions.Vvo3Struct.SimulationPercent: return 173;
						case P3Functions.Vvo3Struct.SimulationPercentLimits: return 274;
						case P3Functions.Vvo3Struct.SimulationLinPercent: return 174;
						case P3Functions.Vvo3Struct.SimulationLinPercentLimits: return 275;
						case P3Functions.Vvo3Struct.SimulationReliability: return 261;
						case P3Functions.Vvo3Struct.SimulationReliabilityLimits: return 276;
						case P3Functions.Vvo3Struct.SimulationLayerThickness: return -1;
						case P3Functions.Vvo3Struct.SimulationLayerThicknessLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationTemperature: return 266;
						case P3Functions.Vvo3Struct.SimulationTemperatureLimits: return 279;
						case P3Functions.Vvo3Struct.SimulationDielectricity: return -1;
						case P3Functions.Vvo3Struct.SimulationDielectricityLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePhysical: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceHeight: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceLinPercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceReliability: return -1;
						// All six PaFb and FfFb simulations return -1 here, unlike FmcwG3.
						case P3Functions.Vvo3Struct.SimulationPaFb1: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb2: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb3: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb1: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb2: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb3: return -1;
						// The four trend settings labels are -1, but the curve transfer keeps 614
						// to 620, as in AuraG3.
						case P3Functions.Vvo3Struct.TrendActivation: return -1;
						case P3Functions.Vvo3Struct.TrendBaseRecordSettings: return -1;
						case P3Functions.Vvo3Struct.TrendCurvePacketCount: return 617;
						case P3Functions.Vvo3Struct.TrendCurvePacketPointer: return 620;
						case P3Functions.Vvo3Struct.TrendCurvePacketRead: return 619;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartStopTime: return 614;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartTimeNumber: return 615;
						case P3Functions.Vvo3Struct.TrendCurveStatus: return 616;
						case P3Functions.Vvo3Struct.TrendCurveTransmissionFinished: return 618;
						case P3Functions.Vvo3Struct.TrendExtendedRecordSettings: return -1;
						case P3Functions.Vvo3Struct.TrendStatus: return -1;
						// Verification Name, TextCount, TextPointer and Value are -1 here, and so
						// are the request and string variants below.
						case P3Functions.Vvo3Struct.VerificationName: return -1;
						case P3Functions.Vvo3Struct.VerificationTextCount: return -1;
						case P3Functions.Vvo3Struct.VerificationTextPointer: return -1;
						case P3Functions.Vvo3Struct.VerificationValue: return -1;
						// FalseSignalData keeps 567 to 572, and CreateExtend below keeps 718.
						case P3Functions.Vvo3Struct.FalseSignalDataPacket: return 571;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketCount: return 569;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketPointer: return 572;
						case P3Functions.Vvo3Struct.FalseSignalDataRequest: return 567;
						case P3Functions.Vvo3Struct.FalseSignalDataRequestStatus: return 568;
						case P3Functions.Vvo3Struct.FalseSignalDataTransmissionFinished: return 570;
						case P3Functions.Vvo3Struct.FalseSignalCmdState: return -1;
						case P3Functions.Vvo3Struct.ModificationCounter: return 145;
						case P3Functions.Vvo3Struct.PartialNameOrderText: return 307;
						case P3Functions.Vvo3Struct.PartialValueOrderText: return 308;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurveState: return 303;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomLimits: return 297;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomRequest: return 296;
						case P3Functions.Vvo3Struct.FalseSignalCmdCreateExtend: return 718;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteRegion: return -1;
						case P3Functions.Vvo3Struct.NameOrderTextPointer: return 309;
						case P3Functions.Vvo3Struct.ValueOrderTextPointer: return 310;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurve: return 302;
						case P3Functions.Vvo3Struct.ResetUserMinMaxDielectricity: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceDistance: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceReliability: return -1;
						// The level min/max resets are 248 and 252, and
						// FalseSignalGetManualFalseEchoes is 733, as in FmcwG3.
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelDistance: return 248;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelReliability: return 252;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoes: return 733;
						case P3Functions.Vvo3Struct.FalseSignalCmdAddManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdEditManualFalseEcho: return -1;
						// Of the echo-curve storage labels, only
						// ComparisonCurveTransmissionConfiguration 630 and the transfer labels 631
						// to 636 are numbered. BaseRecording, ExtendedRecording, EnableRecording
						// and RingBuffer configuration return -1, as does RecordingStatus near the
						// top. AuraG3 follows the same pattern.
						case P3Functions.Vvo3Struct.EchoCurveStorageBaseRecordingConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageComparisonCurveTransmissionConfiguration: return 630;
						case P3Functions.Vvo3Struct.EchoCurveStorageEnableRecording: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageExtendedRecordingConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageRingBufferTransmissionConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageFinishTransmission: return 635;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacket: return 633;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketCount: return 632;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketPointer: return 634;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionStatus: return 631;
						case P3Functions.Vvo3Struct.EchoCurveStorageReset: return 636;
						// The additional-electronics labels are -1 in this family, while
						// DeviceIdentificationSet keeps 501.
						case P3Functions.Vvo3Struct.ElectronicsInformationAdditionalElectronics: return -1;
						case P3Functions.Vvo3Struct.SoftwareVersionAdditionalElectronics: return -1;
						case P3Functions.Vvo3Struct.HardwareVersionAdditionalElectronics: return -1;
						case P3Functions.Vvo3Struct.DeviceIdentificationSet: return 501;
						case P3Functions.Vvo3Struct.ProbeLengthCalculation: return -1;
						case P3Functions.Vvo3Struct.ProbeLengthCalculationResult: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculation: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculationResult: return -1;
						case P3Functions.Vvo3Struct.SimulationSecondCurrentOutput: return -1;
						case P3Functions.Vvo3Struct.VerifyString: return -1;
						case P3Functions.Vvo3Struct.SerialNumberString: return -1;
						case P3Functions.Vvo3Struct.VerificationControl: return -1;
						case P3Functions.Vvo3Struct.VerificationRequest: return -1;
						case P3Functions.Vvo3Struct.VerificationRequestState: return -1;
						case P3Functions.Vvo3Struct.VerificationParameterID: return -1;
						case P3Functions.Vvo3Struct.VerificationTextCountString: return -1;
						case P3Functions.Vvo3Struct.ProofTest: return -1;
						case P3Functions.Vvo3Struct.ProofTestResult: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationFlow: return -1;
						case P3Functions.Vvo3Struct.SimulationFlowLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferentialPressure: return -1;
						case P3Functions.Vvo3Struct.SensorSystemConfig: return -1;
						case P3Functions.Vvo3Struct.SensorLinearizationPoints1And2: return -1;
						case P3Functions.Vvo3Struct.Totalizer1Reset: return -1;
						case P3Functions.Vvo3Struct.Totalizer2Reset: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferntialPressureLimits: return -1;
						// Warmstart 541 and the two manual false-echo action labels 732 and 720
						// are the same as in FmcwG3.
						case P3Functions.Vvo3Struct.Warmstart: return 541;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoesAction: return 732;
						case P3Functions.Vvo3Struct.FalseSignalManualEntriesAction: return 720;
						case P3Functions.Vvo3Struct.SimulationDensityValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorDensityValueLimits: return -1;
						case P3Functions.Vvo3Struct.Pin: return -1;
						case P3Functions.Vvo3Struct.SimulationSwitchingState1: return -1;
						case P3Functions.Vvo3Struct.SimulationSwitchingState2: return -1;
						// AbortCounter is 511. The supply-voltage and measurement-rate min/max
						// resets are 836 and 835. AuraG3 repeats both, Fa-radarG3 keeps only 835,
						// and Puls-P4G3 gives 972 for the supply-voltage label.
						case P3Functions.Vvo3Struct.AbortCounter: return 511;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSupplyVoltage: return 836;
						case P3Functions.Vvo3Struct.ResetUserMinMaxMeasurementRate: return 835;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketCount: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketPointer: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketRead: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveRequest: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveStatus: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairAmplitude: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairFrequency: return -1;
						// The persistent storage transfer runs in the order Request 873, Status
						// 874, PacketCount 875, Packet 876, PacketPointer 877,
						// TransmissionFinished 878. AuraG3, Puls-P4G3, Fa-radarG3 and TracG3
						// return exactly the same six numbers.
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionRequest: return 873;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionStatus: return 874;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketCount: return 875;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacket: return 876;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketPointer: return 877;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionTransmissionFinished: return 878;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageOut2P24: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageP24: return -1;
						case P3Functions.Vvo3Struct.SimulationScalingLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorInputVoltageLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationScaling: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRate: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRateLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInputVoltage: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelHeight: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxAplSnr: return -1;
						case P3Functions.Vvo3Struct.APL_StatisticsCountersReset: return -1;
						case P3Functions.Vvo3Struct.MinMax_CountrateResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_PmtTemperatureResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_HighVoltageResetUser: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorInputVoltage: return -1;
						// No other family gives a number to Simulation_StageLimits 907 or
						// Level_SimulationStage 906.
						case P3Functions.Vvo3Struct.Simulation_StageLimits: return 907;
						case P3Functions.Vvo3Struct.Level_SimulationStage: return 906;
						case P3Functions.Vvo3Struct.SimulationFrequencyValue: return -1;
                    }
                    // An unmatched structure for Fmcw-v2G3 leaves the family switch here.
                    break;  
				// AuraG3 matches Fmcw-v2G3 label for label, with these exceptions. It numbers
				// EventStorageReset and the event and parameter-change storage groups, at 559 to
				// 566 and 573 to 580. It returns -1 for HART_ResetConfigurationChanged. It also
				// returns -1 for the two simulation stage labels.
				case "AuraG3":  
                    // Each label returns at once, and an unlisted structure reaches the break
                    // after this switch.
                    switch (structure)
                    {
						// The header is the same as in Fmcw-v2G3, including -1 for
						// Action_Parameterization.
						case P3Functions.Vvo3Struct.DeviceState: return 213;
						case P3Functions.Vvo3Struct.WhgApproval: return 168;
						case P3Functions.Vvo3Struct.ParameterizationState: return 147;
						case P3Functions.Vvo3Struct.Action_Parameterization: return -1;
						case P3Functions.Vvo3Struct.Display_ReadWriteHartParameter: return 555;
						case P3Functions.Vvo3Struct.DeviceUnits: return 146;
						case P3Functions.Vvo3Struct.EchoCurveStorageRecordingStatus: return -1;
						case P3Functions.Vvo3Struct.LinarizationPoints1And2: return 183;
						case P3Functions.Vvo3Struct.ParameterReset: return 144;
						case P3Functions.Vvo3Struct.SignalProcessingReset: return 582;
						case P3Functions.Vvo3Struct.ResetLinearizationCurve: return -1;
						case P3Functions.Vvo3Struct.ResetMinMaxPhysicalValue: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxElectronicTemperature: return 250;
						case P3Functions.Vvo3Struct.FalseSignalCmds: return -1;
						case P3Functions.Vvo3Struct.TrendReset: return -1;
						// EventStorageReset is 566 and HART_ResetConfigurationChanged is -1, the
						// opposite of Fmcw-v2G3 for this pair.
						case P3Functions.Vvo3Struct.EventStorageReset: return 566;
						case P3Functions.Vvo3Struct.HART_ResetConfigurationChanged: return -1;
						// EventStorage at 559 to 565 and ParamModif at 573 to 580 use FlexG3's
						// numbers and layout, so each ParamModif entry is 14 above the
						// EventStorage entry for the same step.
						case P3Functions.Vvo3Struct.EventStoragePacketCount: return 562;
						case P3Functions.Vvo3Struct.EventStoragePacketPointer: return 565;
						case P3Functions.Vvo3Struct.EventStoragePacketRead: return 564;
						case P3Functions.Vvo3Struct.EventStorageRequest: return 560;
						case P3Functions.Vvo3Struct.EventStorageRequestStatus: return 561;
						case P3Functions.Vvo3Struct.EventStorageStatus: return 559;
						case P3Functions.Vvo3Struct.EventStorageTransmissionFinished: return 563;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketCount: return 576;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketPointer: return 579;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketRead: return 578;
						case P3Functions.Vvo3Struct.ParamModifStorageRequest: return 574;
						case P3Functions.Vvo3Struct.ParamModifStorageReset: return 580;
						case P3Functions.Vvo3Struct.ParamModifStorageStatus: return 573;
						case P3Functions.Vvo3Struct.ParamModifStorageTransmissionFinished: return 577;
						case P3Functions.Vvo3Struct.ParamModiftStorageRequestStatus: return 575;
						// The security storage labels return -1 in AuraG3.
						case P3Functions.Vvo3Struct.SecurityStoragePacketCount: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketPointer: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketRead: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageRequest: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageReset: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageStatus: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageRequestStatus: return -1;
						// The echo-curve transfer labels 237 to 241 and 547 are the same as in
						// Fmcw-v2G3.
						case P3Functions.Vvo3Struct.EchoCurveNumberOfPackages: return 238;
						case P3Functions.Vvo3Struct.EchoCurveRead: return 240;
						case P3Functions.Vvo3Struct.EchoCurveSeek: return 241;
						case P3Functions.Vvo3Struct.EchoCurveRequest: return 547;
						case P3Functions.Vvo3Struct.EchoCurveStatus: return 237;
						case P3Functions.Vvo3Struct.EchoCurveTransmissionFinished: return 239;
						// PhysicalValues 200, LevelProportionalValues 202 and LevelEchoInfo 602
						// are the same as in Fmcw-v2G3.
						case P3Functions.Vvo3Struct.PhysicalValues: return 200;
						case P3Functions.Vvo3Struct.LevelProportionalValues: return 202;
						case P3Functions.Vvo3Struct.LevelEchoInfo: return 602;
						case P3Functions.Vvo3Struct.ProfileManualAction: return -1;
						case P3Functions.Vvo3Struct.ProfileActionErrorcode: return -1;
						// The simulation pairs are the same as in Fmcw-v2G3. LayerThickness,
						// Dielectricity, the interface simulations and PaFb/FfFb return -1.
						case P3Functions.Vvo3Struct.SimulationCurrentOutput: return 142;
						case P3Functions.Vvo3Struct.SimulationCurrentOutputLimits: return 280;
						case P3Functions.Vvo3Struct.SimulationPhysical: return 172;
						case P3Functions.Vvo3Struct.SimulationPhysicalLimits: return 272;
						case P3Functions.Vvo3Struct.SimulationHeight: return 260;
						case P3Functions.Vvo3Struct.SimulationHeightLimits: return 273;
						case P3Functions.Vvo3Struct.SimulationPercent: return 173;
						case P3Functions.Vvo3Struct.SimulationPercentLimits: return 274;
						case P3Functions.Vvo3Struct.SimulationLinPercent: return 174;
						case P3Functions.Vvo3Struct.SimulationLinPercentLimits: return 275;
						case P3Functions.Vvo3Struct.SimulationReliability: return 261;
						case P3Functions.Vvo3Struct.SimulationReliabilityLimits: return 276;
						case P3Functions.Vvo3Struct.SimulationLayerThickness: return -1;
						case P3Functions.Vvo3Struct.SimulationLayerThicknessLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationTemperature: return 266;
						case P3Functions.Vvo3Struct.SimulationTemperatureLimits: return 279;
						case P3Functions.Vvo3Struct.SimulationDielectricity: return -1;
						case P3Functions.Vvo3Struct.SimulationDielectricityLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePhysical: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceHeight: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceLinPercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceReliability: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb1: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb2: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb3: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb1: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb2: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb3: return -1;
						// The trend settings return -1, while the curve transfer keeps 614 to 620.
						case P3Functions.Vvo3Struct.TrendActivation: return -1;
						case P3Functions.Vvo3Struct.TrendBaseRecordSettings: return -1;
						case P3Functions.Vvo3Struct.TrendCurvePacketCount: return 617;
						case P3Functions.Vvo3Struct.TrendCurvePacketPointer: return 620;
						case P3Functions.Vvo3Struct.TrendCurvePacketRead: return 619;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartStopTime: return 614;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartTimeNumber: return 615;
						case P3Functions.Vvo3Struct.TrendCurveStatus: return 616;
						case P3Functions.Vvo3Struct.TrendCurveTransmissionFinished: return 618;
						case P3Functions.Vvo3Struct.TrendExtendedRecordSettings: return -1;
						case P3Functions.Vvo3Struct.TrendStatus: return -1;
						case P3Functions.Vvo3Struct.VerificationName: return -1;
						case P3Functions.Vvo3Struct.VerificationTextCount: return -1;
						case P3Functions.Vvo3Struct.VerificationTextPointer: return -1;
						case P3Functions.Vvo3Struct.VerificationValue: return -1;
						// FalseSignalData at 567 to 572 and CreateExtend 718 below match
						// Fmcw-v2G3.
						case P3Functions.Vvo3Struct.FalseSignalDataPacket: return 571;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketCount: return 569;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketPointer: return 572;
						case P3Functions.Vvo3Struct.FalseSignalDataRequest: return 567;
						case P3Functions.Vvo3Struct.FalseSignalDataRequestStatus: return 568;
						case P3Functions.Vvo3Struct.FalseSignalDataTransmissionFinished: return 570;
						case P3Functions.Vvo3Struct.FalseSignalCmdState: return -1;
						case P3Functions.Vvo3Struct.ModificationCounter: return 145;
						case P3Functions.Vvo3Struct.PartialNameOrderText: return 307;
						case P3Functions.Vvo3Struct.PartialValueOrderText: return 308;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurveState: return 303;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomLimits: return 297;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomRequest: return 296;
						case P3Functions.Vvo3Struct.FalseSignalCmdCreateExtend: return 718;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteRegion: return -1;
						case P3Functions.Vvo3Struct.NameOrderTextPointer: return 309;
						case P3Functions.Vvo3Struct.ValueOrderTextPointer: return 310;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurve: return 302;
						case P3Functions.Vvo3Struct.ResetUserMinMaxDielectricity: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceDistance: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceReliability: return -1;
						// The level min/max resets 248 and 252 and FalseSignalGetManualFalseEchoes
						// 733 match Fmcw-v2G3.
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelDistance: return 248;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelReliability: return 252;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoes: return 733;
						case P3Functions.Vvo3Struct.FalseSignalCmdAddManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdEditManualFalseEcho: return -1;
						// The echo-curve storage pattern is the same as in Fmcw-v2G3:
						// ComparisonCurve 630 and transfer 631 to 636 are numbered, and the four
						// configuration labels are -1.
						case P3Functions.Vvo3Struct.EchoCurveStorageBaseRecordingConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageComparisonCurveTransmissionConfiguration: return 630;
						case P3Functions.Vvo3Struct.EchoCurveStorageEnableRecording: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageExtendedRecordingConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageRingBufferTransmissionConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageFinishTransmission: return 635;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacket: return 633;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketCount: return 632;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketPointer: return 634;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionStatus: return 631;
						case P3Functions.Vvo3Struct.EchoCurveStorageReset: return 636;
						case P3Functions.Vvo3Struct.ElectronicsInformationAdditionalElectronics: return -1;
						case P3Functions.Vvo3Struct.SoftwareVersionAdditionalElectronics: return -1;
						case P3Functions.Vvo3Struct.HardwareVersionAdditionalElectronics: return -1;
						case P3Functions.Vvo3Struct.DeviceIdentificationSet: return 501;
						case P3Functions.Vvo3Struct.ProbeLengthCalculation: return -1;
						case P3Functions.Vvo3Struct.ProbeLengthCalculationResult: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculation: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculationResult: return -1;
						case P3Functions.Vvo3Struct.SimulationSecondCurrentOutput: return -1;
						case P3Functions.Vvo3Struct.VerifyString: return -1;
						case P3Functions.Vvo3Struct.SerialNumberString: return -1;
						case P3Functions.Vvo3Struct.VerificationControl: return -1;
						case P3Functions.Vvo3Struct.VerificationRequest: return -1;
						case P3Functions.Vvo3Struct.VerificationRequestState: return -1;
						case P3Functions.Vvo3Struct.VerificationParameterID: return -1;
						case P3Functions.Vvo3Struct.VerificationTextCountString: return -1;
						case P3Functions.Vvo3Struct.ProofTest: return -1;
						case P3Functions.Vvo3Struct.ProofTestResult: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationFlow: return -1;
						case P3Functions.Vvo3Struct.SimulationFlowLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferentialPressure: return -1;
						case P3Functions.Vvo3Struct.SensorSystemConfig: return -1;
						case P3Functions.Vvo3Struct.SensorLinearizationPoints1And2: return -1;
						case P3Functions.Vvo3Struct.Totalizer1Reset: return -1;
						case P3Functions.Vvo3Struct.Totalizer2Reset: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferntialPressureLimits: return -1;
						// Warmstart 541 and the action labels 732 and 720 match Fmcw-v2G3.
						case P3Functions.Vvo3Struct.Warmstart: return 541;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoesAction: return 732;
						case P3Functions.Vvo3Struct.FalseSignalManualEntriesAction: return 720;
						case P3Functions.Vvo3Struct.SimulationDensityValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorDensityValueLimits: return -1;
						case P3Functions.Vvo3Struct.Pin: return -1;
						case P3Functions.Vvo3Struct.SimulationSwitchingState1: return -1;
						case P3Functions.Vvo3Struct.SimulationSwitchingState2: return -1;
						// AbortCounter 511, supply voltage 836 and measurement rate 835 match
						// Fmcw-v2G3.
						case P3Functions.Vvo3Struct.AbortCounter: return 511;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSupplyVoltage: return 836;
						case P3Functions.Vvo3Struct.ResetUserMinMaxMeasurementRate: return 835;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketCount: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketPointer: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketRead: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveRequest: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveStatus: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairAmplitude: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairFrequency: return -1;
						// The persistent storage numbers 873 to 878 are the same as in every other
						// family that numbers this group.
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionRequest: return 873;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionStatus: return 874;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketCount: return 875;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacket: return 876;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketPointer: return 877;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionTransmissionFinished: return 878;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageOut2P24: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageP24: return -1;
						case P3Functions.Vvo3Struct.SimulationScalingLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorInputVoltageLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationScaling: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRate: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRateLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInputVoltage: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelHeight: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxAplSnr: return -1;
						case P3Functions.Vvo3Struct.APL_StatisticsCountersReset: return -1;
						case P3Functions.Vvo3Struct.MinMax_CountrateResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_PmtTemperatureResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_HighVoltageResetUser: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorInputVoltage: return -1;
						// Both stage labels return -1 here, although Fmcw-v2G3 numbers them.
						case P3Functions.Vvo3Struct.Simulation_StageLimits: return -1;
						case P3Functions.Vvo3Struct.Level_SimulationStage: return -1;
						case P3Functions.Vvo3Struct.SimulationFrequencyValue: return -1;
                    }
                    // An unmatched structure for AuraG3 leaves the family switch here.
                    break;
				// Puls-P4G3 has FlexG3's header, echo-curve storage, trend, verification and
				// additional-electronics numbers. It also has the persistent storage and
				// measurement-rate reset numbers found in Fmcw-v2G3. It numbers the security
				// storage group at 1015 to 1022, the scaling, measurement-rate and input-voltage
				// simulations at 969 to 981, the APL statistics reset 1073 and the APL SNR min/max
				// reset 1104.
				case "Puls-P4G3": 
                    // The last labels in this block are listed in a different order from the other
                    // blocks, for example with APL_StatisticsCountersReset before
                    // ResetUserMinMaxAplSnr. Case order has no effect, because each label is
                    // matched by its value.
                    switch (structure)
                    {
						// The header is the same as in FlexG3 and FmcwG3: 213, 168, 147, 216, 555
						// and 146.
						case P3Functions.Vvo3Struct.DeviceState: return 213;
						case P3Functions.Vvo3Struct.WhgApproval: return 168;
						case P3Functions.Vvo3Struct.ParameterizationState: return 147;
						case P3Functions.Vvo3Struct.Action_Parameterization: return 216;
						case P3Functions.Vvo3Struct.Display_ReadWriteHartParameter: return 555;
						case P3Functions.Vvo3Struct.DeviceUnits: return 146;
						case P3Functions.Vvo3Struct.EchoCurveStorageRecordingStatus: return 626;
						// LinarizationPoints1And2 is 176 here, compared with 183 in FlexG3,
						// FmcwG3, Fmcw-v2G3 and AuraG3. The entries from ParameterReset to
						// EventStorageReset match FlexG3.
						case P3Functions.Vvo3Struct.LinarizationPoints1And2: return 176;
						case P3Functions.Vvo3Struct.ParameterReset: return 144;
						case P3Functions.Vvo3Struct.SignalProcessingReset: return 582;
						case P3Functions.Vvo3Struct.ResetLinearizationCurve: return 259;
						case P3Functions.Vvo3Struct.ResetMinMaxPhysicalValue: return 248;
						case P3Functions.Vvo3Struct.ResetUserMinMaxElectronicTemperature: return 250;
						case P3Functions.Vvo3Struct.FalseSignalCmds: return -1;
						case P3Functions.Vvo3Struct.TrendReset: return 289;
						case P3Functions.Vvo3Struct.EventStorageReset: return 566;
						// HART 60038, EventStorage at 559 to 565 and ParamModif at 573 to 580 are
						// the same as in FlexG3.
						case P3Functions.Vvo3Struct.HART_ResetConfigurationChanged: return 60038;
						case P3Functions.Vvo3Struct.EventStoragePacketCount: return 562;
						case P3Functions.Vvo3Struct.EventStoragePacketPointer: return 565;
						case P3Functions.Vvo3Struct.EventStoragePacketRead: return 564;
						case P3Functions.Vvo3Struct.EventStorageRequest: return 560;
						case P3Functions.Vvo3Struct.EventStorageRequestStatus: return 561;
						case P3Functions.Vvo3Struct.EventStorageStatus: return 559;
						case P3Functions.Vvo3Struct.EventStorageTransmissionFinished: return 563;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketCount: return 576;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketPointer: return 579;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketRead: return 578;
						case P3Functions.Vvo3Struct.ParamModifStorageRequest: return 574;
						case P3Functions.Vvo3Struct.ParamModifStorageReset: return 580;
						case P3Functions.Vvo3Struct.ParamModifStorageStatus: return 573;
						case P3Functions.Vvo3Struct.ParamModifStorageTransmissionFinished: return 577;
						case P3Functions.Vvo3Struct.ParamModiftStorageRequestStatus: return 575;
						// The security storage group sits at 1015 to 1022, in the same eight-step
						// layout as the other storage groups: Status, Request, RequestStatus,
						// PacketCount, TransmissionFinished, PacketRead, PacketPointer, Reset.
						// TracG3 returns the same eight numbers. SwingG3 uses 808 to 815, each 207
						// lower; for example, 1015 - 207 = 808.
						case P3Functions.Vvo3Struct.SecurityStoragePacketCount: return 1018;
						case P3Functions.Vvo3Struct.SecurityStoragePacketPointer: return 1021;
						case P3Functions.Vvo3Struct.SecurityStoragePacketRead: return 1020;
						case P3Functions.Vvo3Struct.SecurityStorageRequest: return 1016;
						case P3Functions.Vvo3Struct.SecurityStorageReset: return 1022;
						case P3Functions.Vvo3Struct.SecurityStorageStatus: return 1015;
						case P3Functions.Vvo3Struct.SecurityStorageTransmissionFinished: return 1019;
						case P3Functions.Vvo3Struct.SecurityStorageRequestStatus: return 1017;
						// The echo-curve transfer numbers 237 to 241 and 547 are the same as in
						// FlexG3.
						case P3Functions.Vvo3Struct.EchoCurveNumberOfPackages: return 238;
						case P3Functions.Vvo3Struct.EchoCurveRead: return 240;
						case P3Functions.Vvo3Struct.EchoCurveSeek: return 241;
						case P3Functions.Vvo3Struct.EchoCurveRequest: return 547;
						case P3Functions.Vvo3Struct.EchoCurveStatus: return 237;
						case P3Functions.Vvo3Struct.EchoCurveTransmissionFinished: return 239;
						// PhysicalValues 200, LevelProportionalValues 202 and LevelEchoInfo 602
						// match FmcwG3.
						case P3Functions.Vvo3Struct.PhysicalValues: return 200;
						case P3Functions.Vvo3Struct.LevelProportionalValues: return 202;
						case P3Functions.Vvo3Struct.LevelEchoInfo: return 602;
						case P3Functions.Vvo3Struct.ProfileManualAction: return -1;
						case P3Functions.Vvo3Struct.ProfileActionErrorcode: return -1;
						// The simulation pairs match FmcwG3. LayerThickness, Dielectricity and the
						// interface simulations return -1.
						case P3Functions.Vvo3Struct.SimulationCurrentOutput: return 142;
						case P3Functions.Vvo3Struct.SimulationCurrentOutputLimits: return 280;
						case P3Functions.Vvo3Struct.SimulationPhysical: return 172;
						case P3Functions.Vvo3Struct.SimulationPhysicalLimits: return 272;
						case P3Functions.Vvo3Struct.SimulationHeight: return 260;
						case P3Functions.Vvo3Struct.SimulationHeightLimits: return 273;
						case P3Functions.Vvo3Struct.SimulationPercent: return 173;
						case P3Functions.Vvo3Struct.SimulationPercentLimits: return 274;
						case P3Functions.Vvo3Struct.SimulationLinPercent: return 174;
						case P3Functions.Vvo3Struct.SimulationLinPercentLimits: return 275;
						case P3Functions.Vvo3Struct.SimulationReliability: return 261;
						case P3Functions.Vvo3Struct.SimulationReliabilityLimits: return 276;
						case P3Functions.Vvo3Struct.SimulationLayerThickness: return -1;
						case P3Functions.Vvo3Struct.SimulationLayerThicknessLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationTemperature: return 266;
						case P3Functions.Vvo3Struct.SimulationTemperatureLimits: return 279;
						case P3Functions.Vvo3Struct.SimulationDielectricity: return -1;
						case P3Functions.Vvo3Struct.SimulationDielectricityLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePhysical: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceHeight: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceLinPercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceReliability: return -1;
						// Five of the six PaFb/FfFb simulations have the same values as in PulsG3.
						// SimulationPaFb3 returns -1 in this family, while SimulationFfFb3 keeps
						// 34825.
						case P3Functions.Vvo3Struct.SimulationPaFb1: return 32802;
						case P3Functions.Vvo3Struct.SimulationPaFb2: return 33826;
						case P3Functions.Vvo3Struct.SimulationPaFb3: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb1: return 32777;
						case P3Functions.Vvo3Struct.SimulationFfFb2: return 33801;
						case P3Functions.Vvo3Struct.SimulationFfFb3: return 34825;
						// The trend settings at 285 to 288 and the curve transfer at 614 to 620
						// are the same as in FlexG3.
						case P3Functions.Vvo3Struct.TrendActivation: return 288;
						case P3Functions.Vvo3Struct.TrendBaseRecordSettings: return 286;
						case P3Functions.Vvo3Struct.TrendCurvePacketCount: return 617;
						case P3Functions.Vvo3Struct.TrendCurvePacketPointer: return 620;
						case P3Functions.Vvo3Struct.TrendCurvePacketRead: return 619;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartStopTime: return 614;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartTimeNumber: return 615;
						case P3Functions.Vvo3Struct.TrendCurveStatus: return 616;
						case P3Functions.Vvo3Struct.TrendCurveTransmissionFinished: return 618;
						case P3Functions.Vvo3Struct.TrendExtendedRecordSettings: return 287;
						case P3Functions.Vvo3Struct.TrendStatus: return 285;
						// Verification Name, TextCount, TextPointer and Value use FlexG3's numbers
						// 217, 220, 221 and 219.
						case P3Functions.Vvo3Struct.VerificationName: return 217;
						case P3Functions.Vvo3Struct.VerificationTextCount: return 220;
						case P3Functions.Vvo3Struct.VerificationTextPointer: return 221;
						case P3Functions.Vvo3Struct.VerificationValue: return 219;
						// FalseSignalData at 567 to 572 and CreateExtend 718 below are the same as
						// in FmcwG3.
						case P3Functions.Vvo3Struct.FalseSignalDataPacket: return 571;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketCount: return 569;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketPointer: return 572;
						case P3Functions.Vvo3Struct.FalseSignalDataRequest: return 567;
						case P3Functions.Vvo3Struct.FalseSignalDataRequestStatus: return 568;
						case P3Functions.Vvo3Struct.FalseSignalDataTransmissionFinished: return 570;
						case P3Functions.Vvo3Struct.FalseSignalCmdState: return -1;
						case P3Functions.Vvo3Struct.ModificationCounter: return 145;
						case P3Functions.Vvo3Struct.PartialNameOrderText: return 307;
						case P3Functions.Vvo3Struct.PartialValueOrderText: return 308;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurveState: return 303;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomLimits: return 297;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomRequest: return 296;
						case P3Functions.Vvo3Struct.FalseSignalCmdCreateExtend: return 718;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteRegion: return -1;
						case P3Functions.Vvo3Struct.NameOrderTextPointer: return 309;
						case P3Functions.Vvo3Struct.ValueOrderTextPointer: return 310;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurve: return 302;
						case P3Functions.Vvo3Struct.ResetUserMinMaxDielectricity: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceDistance: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceReliability: return -1;
						// The level min/max resets 248 and 252 and FalseSignalGetManualFalseEchoes
						// 733 are the same as in FmcwG3.
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelDistance: return 248;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelReliability: return 252;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoes: return 733;
						case P3Functions.Vvo3Struct.FalseSignalCmdAddManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdEditManualFalseEcho: return -1;
						// The full echo-curve storage set 623 to 636 is the same as in FlexG3 and
						// FmcwG3. Fmcw-v2G3 and AuraG3, by contrast, return -1 for the four
						// configuration labels.
						case P3Functions.Vvo3Struct.EchoCurveStorageBaseRecordingConfiguration: return 623;
						case P3Functions.Vvo3Struct.EchoCurveStorageComparisonCurveTransmissionConfiguration: return 630;
						case P3Functions.Vvo3Struct.EchoCurveStorageEnableRecording: return 625;
						case P3Functions.Vvo3Struct.EchoCurveStorageExtendedRecordingConfiguration: return 624;
						case P3Functions.Vvo3Struct.EchoCurveStorageRingBufferTransmissionConfiguration: return 629;
						case P3Functions.Vvo3Struct.EchoCurveStorageFinishTransmission: return 635;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacket: return 633;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketCount: return 632;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketPointer: return 634;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionStatus: return 631;
						case P3Functions.Vvo3Struct.EchoCurveStorageReset: return 636;
						// The additional-electronics labels at 320 to 322 and
						// DeviceIdentificationSet 501 match FlexG3.
						case P3Functions.Vvo3Struct.ElectronicsInformationAdditionalElectronics: return 320;
						case P3Functions.Vvo3Struct.SoftwareVersionAdditionalElectronics: return 321;
						case P3Functions.Vvo3Struct.HardwareVersionAdditionalElectronics: return 322;
						case P3Functions.Vvo3Struct.DeviceIdentificationSet: return 501;
						case P3Functions.Vvo3Struct.ProbeLengthCalculation: return -1;
						case P3Functions.Vvo3Struct.ProbeLengthCalculationResult: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculation: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculationResult: return -1;
						// SimulationSecondCurrentOutput 323 and the verification string and
						// request labels at 218 to 226 match FlexG3. VerificationControl is -1
						// here.
						case P3Functions.Vvo3Struct.SimulationSecondCurrentOutput: return 323;
						case P3Functions.Vvo3Struct.VerifyString: return 224;
						case P3Functions.Vvo3Struct.SerialNumberString: return 225;
						case P3Functions.Vvo3Struct.VerificationControl: return -1;
						case P3Functions.Vvo3Struct.VerificationRequest: return 222;
						case P3Functions.Vvo3Struct.VerificationRequestState: return 223;
						case P3Functions.Vvo3Struct.VerificationParameterID: return 218;
						case P3Functions.Vvo3Struct.VerificationTextCountString: return 226;
						case P3Functions.Vvo3Struct.ProofTest: return -1;
						case P3Functions.Vvo3Struct.ProofTestResult: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationFlow: return -1;
						case P3Functions.Vvo3Struct.SimulationFlowLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferentialPressure: return -1;
						case P3Functions.Vvo3Struct.SensorSystemConfig: return -1;
						case P3Functions.Vvo3Struct.SensorLinearizationPoints1And2: return -1;
						case P3Functions.Vvo3Struct.Totalizer1Reset: return -1;
						case P3Functions.Vvo3Struct.Totalizer2Reset: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferntialPressureLimits: return -1;
						// Warmstart 541 and the manual false-echo action labels 732 and 720 match
						// FmcwG3.
						case P3Functions.Vvo3Struct.Warmstart: return 541;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoesAction: return 732;
						case P3Functions.Vvo3Struct.FalseSignalManualEntriesAction: return 720;
						case P3Functions.Vvo3Struct.SimulationDensityValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorDensityValueLimits: return -1;
						case P3Functions.Vvo3Struct.Pin: return -1;
						case P3Functions.Vvo3Struct.SimulationSwitchingState1: return -1;
						case P3Functions.Vvo3Struct.SimulationSwitchingState2: return -1;
						// AbortCounter 511 and ResetUserMinMaxMeasurementRate 835 are as in
						// Fmcw-v2G3. ResetUserMinMaxSupplyVoltage is 972 here rather than 836.
						case P3Functions.Vvo3Struct.AbortCounter: return 511;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSupplyVoltage: return 972;
						case P3Functions.Vvo3Struct.ResetUserMinMaxMeasurementRate: return 835;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketCount: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketPointer: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketRead: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveRequest: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveStatus: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairAmplitude: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairFrequency: return -1;
						// The persistent storage transfer uses 873 to 878, in the same order as in
						// Fmcw-v2G3.
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionRequest: return 873;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionStatus: return 874;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketCount: return 875;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacket: return 876;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketPointer: return 877;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionTransmissionFinished: return 878;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageOut2P24: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageP24: return -1;
						// The simulations numbered here are InputVoltage 969,
						// SensorInputVoltageLimits 970, MeasurementRate 976, Scaling 977,
						// MeasurementRateLimits 980 and ScalingLimits 981. TracG3 gives the same
						// 970 for SensorInputVoltageLimits but 5831 for ScalingLimits, and returns
						// -1 for the other four.
						case P3Functions.Vvo3Struct.SimulationScalingLimits: return 981;
						case P3Functions.Vvo3Struct.SimulationSensorInputVoltageLimits: return 970;
						case P3Functions.Vvo3Struct.SimulationScaling: return 977;
						case P3Functions.Vvo3Struct.SimulationMeasurementRate: return 976;
						case P3Functions.Vvo3Struct.SimulationMeasurementRateLimits: return 980;
						case P3Functions.Vvo3Struct.SimulationInputVoltage: return 969;
						// No other family numbers APL_StatisticsCountersReset 1073 or
						// ResetUserMinMaxAplSnr 1104. The three MinMax_*ResetUser labels below
						// return -1 here; only TracG3 gives them numbers.
						case P3Functions.Vvo3Struct.APL_StatisticsCountersReset: return 1073;
						case P3Functions.Vvo3Struct.ResetUserMinMaxAplSnr: return 1104;
						case P3Functions.Vvo3Struct.MinMax_CountrateResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_PmtTemperatureResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_HighVoltageResetUser: return -1;
						// The sensor input voltage min/max reset is 972, the same as in TracG3.
						// The labels after it return -1.
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorInputVoltage: return 972;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelHeight: return -1;
						case P3Functions.Vvo3Struct.Simulation_StageLimits: return -1;
						case P3Functions.Vvo3Struct.Level_SimulationStage: return -1;
						case P3Functions.Vvo3Struct.SimulationFrequencyValue: return -1;
                    }
                    // An unmatched structure for Puls-P4G3 leaves the family switch here.
                    break;  
				// Fa-radarG3 follows Fmcw-v2G3's numbering, with these differences. It returns -1
				// for LinarizationPoints1And2, HART_ResetConfigurationChanged, the trend curve
				// transfer, StoreCurve and StoreCurveState, every echo-curve storage label except
				// ComparisonCurveTransmissionConfiguration, the supply-voltage reset and the stage
				// labels. It uses 1023 and 1025 for the current-output simulation. No other family
				// numbers ResetUserMinMaxLevelHeight, which is 1131 here.
				case "Fa-radarG3": 
                    // Each label returns at once, and an unlisted structure reaches the break
                    // after this switch.
                    switch (structure)
                    {
						// The header is the same as in Fmcw-v2G3, including -1 for
						// Action_Parameterization.
						case P3Functions.Vvo3Struct.DeviceState: return 213;
						case P3Functions.Vvo3Struct.WhgApproval: return 168;
						case P3Functions.Vvo3Struct.ParameterizationState: return 147;
						case P3Functions.Vvo3Struct.Action_Parameterization: return -1;
						case P3Functions.Vvo3Struct.Display_ReadWriteHartParameter: return 555;
						case P3Functions.Vvo3Struct.DeviceUnits: return 146;
						case P3Functions.Vvo3Struct.EchoCurveStorageRecordingStatus: return -1;
						// LinarizationPoints1And2 is -1 here, while ParameterReset 144,
						// SignalProcessingReset 582 and the electronic temperature reset 250 keep
						// FlexG3's numbers.
						case P3Functions.Vvo3Struct.LinarizationPoints1And2: return -1;
						case P3Functions.Vvo3Struct.ParameterReset: return 144;
						case P3Functions.Vvo3Struct.SignalProcessingReset: return 582;
						case P3Functions.Vvo3Struct.ResetLinearizationCurve: return -1;
						case P3Functions.Vvo3Struct.ResetMinMaxPhysicalValue: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxElectronicTemperature: return 250;
						case P3Functions.Vvo3Struct.FalseSignalCmds: return -1;
						case P3Functions.Vvo3Struct.TrendReset: return -1;
						case P3Functions.Vvo3Struct.EventStorageReset: return -1;
						// HART_ResetConfigurationChanged and every event, parameter-change and
						// security storage label return -1 in this family.
						case P3Functions.Vvo3Struct.HART_ResetConfigurationChanged: return -1;
						case P3Functions.Vvo3Struct.EventStoragePacketCount: return -1;
						case P3Functions.Vvo3Struct.EventStoragePacketPointer: return -1;
						case P3Functions.Vvo3Struct.EventStoragePacketRead: return -1;
						case P3Functions.Vvo3Struct.EventStorageRequest: return -1;
						case P3Functions.Vvo3Struct.EventStorageRequestStatus: return -1;
						case P3Functions.Vvo3Struct.EventStorageStatus: return -1;
						case P3Functions.Vvo3Struct.EventStorageTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketCount: return -1;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketPointer: return -1;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketRead: return -1;
						case P3Functions.Vvo3Struct.ParamModifStorageRequest: return -1;
						case P3Functions.Vvo3Struct.ParamModifStorageReset: return -1;
						case P3Functions.Vvo3Struct.ParamModifStorageStatus: return -1;
						case P3Functions.Vvo3Struct.ParamModifStorageTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ParamModiftStorageRequestStatus: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketCount: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketPointer: return -1;
						case P3Functions.Vvo3Struct.SecurityStoragePacketRead: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageRequest: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageReset: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageStatus: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.SecurityStorageRequestStatus: return -1;
						// The echo-curve transfer numbers 237 to 241 and 547 are the same as in
						// Fmcw-v2G3.
						case P3Functions.Vvo3Struct.EchoCurveNumberOfPackages: return 238;
						case P3Functions.Vvo3Struct.EchoCurveRead: return 240;
						case P3Functions.Vvo3Struct.EchoCurveSeek: return 241;
						case P3Functions.Vvo3Struct.EchoCurveRequest: return 547;
						case P3Functions.Vvo3Struct.EchoCurveStatus: return 237;
						case P3Functions.Vvo3Struct.EchoCurveTransmissionFinished: return 239;
						case P3Functions.Vvo3Struct.PhysicalValues: return 200;
						case P3Functions.Vvo3Struct.LevelProportionalValues: return 202;
						case P3Functions.Vvo3Struct.LevelEchoInfo: return 602;
						case P3Functions.Vvo3Struct.ProfileManualAction: return -1;
						case P3Functions.Vvo3Struct.ProfileActionErrorcode: return -1;
						// The current-output simulation uses 1023, with limits at 1025. No other
						// family uses either number; most FlexG3-numbered blocks give 142 and 280.
						// The other simulation pairs below keep Fmcw-v2G3's values.
						case P3Functions.Vvo3Struct.SimulationCurrentOutput: return 1023;
						case P3Functions.Vvo3Struct.SimulationCurrentOutputLimits: return 1025;
						case P3Functions.Vvo3Struct.SimulationPhysical: return 172;
						case P3Functions.Vvo3Struct.SimulationPhysicalLimits: return 272;
						case P3Functions.Vvo3Struct.SimulationHeight: return 260;
						case P3Functions.Vvo3Struct.SimulationHeightLimits: return 273;
						case P3Functions.Vvo3Struct.SimulationPercent: return 173;
						case P3Functions.Vvo3Struct.SimulationPercentLimits: return 274;
						case P3Functions.Vvo3Struct.SimulationLinPercent: return 174;
						case P3Functions.Vvo3Struct.SimulationLinPercentLimits: return 275;
						case P3Functions.Vvo3Struct.SimulationReliability: return 261;
						case P3Functions.Vvo3Struct.SimulationReliabilityLimits: return 276;
						case P3Functions.Vvo3Struct.SimulationLayerThickness: return -1;
						case P3Functions.Vvo3Struct.SimulationLayerThicknessLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationTemperature: return 266;
						case P3Functions.Vvo3Struct.SimulationTemperatureLimits: return 279;
						case P3Functions.Vvo3Struct.SimulationDielectricity: return -1;
						case P3Functions.Vvo3Struct.SimulationDielectricityLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePhysical: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceHeight: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceLinPercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceReliability: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb1: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb2: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb3: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb1: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb2: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb3: return -1;
						// Unlike Fmcw-v2G3 and AuraG3, the trend curve transfer is -1 here too, so
						// no trend label has a number in this family.
						case P3Functions.Vvo3Struct.TrendActivation: return -1;
						case P3Functions.Vvo3Struct.TrendBaseRecordSettings: return -1;
						case P3Functions.Vvo3Struct.TrendCurvePacketCount: return -1;
						case P3Functions.Vvo3Struct.TrendCurvePacketPointer: return -1;
						case P3Functions.Vvo3Struct.TrendCurvePacketRead: return -1;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartStopTime: return -1;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartTimeNumber: return -1;
						case P3Functions.Vvo3Struct.TrendCurveStatus: return -1;
						case P3Functions.Vvo3Struct.TrendCurveTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.TrendExtendedRecordSettings: return -1;
						case P3Functions.Vvo3Struct.TrendStatus: return -1;
						case P3Functions.Vvo3Struct.VerificationName: return -1;
						case P3Functions.Vvo3Struct.VerificationTextCount: return -1;
						case P3Functions.Vvo3Struct.VerificationTextPointer: return -1;
						case P3Functions.Vvo3Struct.VerificationValue: return -1;
						// FalseSignalData at 567 to 572 is the same as in Fmcw-v2G3.
						case P3Functions.Vvo3Struct.FalseSignalDataPacket: return 571;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketCount: return 569;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketPointer: return 572;
						case P3Functions.Vvo3Struct.FalseSignalDataRequest: return 567;
						case P3Functions.Vvo3Struct.FalseSignalDataRequestStatus: return 568;
						case P3Functions.Vvo3Struct.FalseSignalDataTransmissionFinished: return 570;
						case P3Functions.Vvo3Struct.FalseSignalCmdState: return -1;
						case P3Functions.Vvo3Struct.ModificationCounter: return 145;
						case P3Functions.Vvo3Struct.PartialNameOrderText: return 307;
						case P3Functions.Vvo3Struct.PartialValueOrderText: return 308;
						// StoreCurveState returns -1, while the Plicscom pair keeps 296 and 297,
						// and CreateExtend keeps 718.
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurveState: return -1;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomLimits: return 297;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomRequest: return 296;
						case P3Functions.Vvo3Struct.FalseSignalCmdCreateExtend: return 718;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteRegion: return -1;
						case P3Functions.Vvo3Struct.NameOrderTextPointer: return 309;
						case P3Functions.Vvo3Struct.ValueOrderTextPointer: return 310;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurve: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxDielectricity: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceDistance: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceReliability: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelDistance: return 248;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelReliability: return 252;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoes: return 733;
						case P3Functions.Vvo3Struct.FalseSignalCmdAddManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdEditManualFalseEcho: return -1;
						// Of the echo-curve storage labels, only
						// ComparisonCurveTransmissionConfiguration is numbered, as 630. Every
						// other storage configuration and transfer label returns -1.
						case P3Functions.Vvo3Struct.EchoCurveStorageBaseRecordingConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageComparisonCurveTransmissionConfiguration: return 630;
						case P3Functions.Vvo3Struct.EchoCurveStorageEnableRecording: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageExtendedRecordingConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageRingBufferTransmissionConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageFinishTransmission: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacket: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketCount: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketPointer: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionStatus: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageReset: return -1;
						case P3Functions.Vvo3Struct.ElectronicsInformationAdditionalElectronics: return -1;
						case P3Functions.Vvo3Struct.SoftwareVersionAdditionalElectronics: return -1;
						case P3Functions.Vvo3Struct.HardwareVersionAdditionalElectronics: return -1;
						case P3Functions.Vvo3Struct.DeviceIdentificationSet: return 501;
						case P3Functions.Vvo3Struct.ProbeLengthCalculation: return -1;
						case P3Functions.Vvo3Struct.ProbeLengthCalculationResult: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculation: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculationResult: return -1;
						case P3Functions.Vvo3Struct.SimulationSecondCurrentOutput: return -1;
						case P3Functions.Vvo3Struct.VerifyString: return -1;
						case P3Functions.Vvo3Struct.SerialNumberString: return -1;
						case P3Functions.Vvo3Struct.VerificationControl: return -1;
						case P3Functions.Vvo3Struct.VerificationRequest: return -1;
						case P3Functions.Vvo3Struct.VerificationRequestState: return -1;
						case P3Functions.Vvo3Struct.VerificationParameterID: return -1;
						case P3Functions.Vvo3Struct.VerificationTextCountString: return -1;
						case P3Functions.Vvo3Struct.ProofTest: return -1;
						case P3Functions.Vvo3Struct.ProofTestResult: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationFlow: return -1;
						case P3Functions.Vvo3Struct.SimulationFlowLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferentialPressure: return -1;
						case P3Functions.Vvo3Struct.SensorSystemConfig: return -1;
						case P3Functions.Vvo3Struct.SensorLinearizationPoints1And2: return -1;
						case P3Functions.Vvo3Struct.Totalizer1Reset: return -1;
						case P3Functions.Vvo3Struct.Totalizer2Reset: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferntialPressureLimits: return -1;
						// Warmstart 541 and the action labels 732 and 720 match Fmcw-v2G3.
						case P3Functions.Vvo3Struct.Warmstart: return 541;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoesAction: return 732;
						case P3Functions.Vvo3Struct.FalseSignalManualEntriesAction: return 720;
						case P3Functions.Vvo3Struct.SimulationDensityValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorDensityValueLimits: return -1;
						case P3Functions.Vvo3Struct.Pin: return -1;
						case P3Functions.Vvo3Struct.SimulationSwitchingState1: return -1;
						case P3Functions.Vvo3Struct.SimulationSwitchingState2: return -1;
						// AbortCounter is 511 and the measurement-rate reset 835. The
						// supply-voltage reset returns -1.
						case P3Functions.Vvo3Struct.AbortCounter: return 511;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSupplyVoltage: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxMeasurementRate: return 835;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketCount: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketPointer: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketRead: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveRequest: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveStatus: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairAmplitude: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairFrequency: return -1;
						// The persistent storage numbers 873 to 878 are the same as in every other
						// family that numbers them.
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionRequest: return 873;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionStatus: return 874;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketCount: return 875;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacket: return 876;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketPointer: return 877;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionTransmissionFinished: return 878;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageOut2P24: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageP24: return -1;
						case P3Functions.Vvo3Struct.SimulationScalingLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorInputVoltageLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationScaling: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRate: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRateLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInputVoltage: return -1;
						// This is the only family that gives ResetUserMinMaxLevelHeight a number,
						// 1131.
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelHeight: return 1131;
						case P3Functions.Vvo3Struct.ResetUserMinMaxAplSnr: return -1;
						case P3Functions.Vvo3Struct.APL_StatisticsCountersReset: return -1;
						case P3Functions.Vvo3Struct.MinMax_CountrateResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_PmtTemperatureResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_HighVoltageResetUser: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorInputVoltage: return -1;
						case P3Functions.Vvo3Struct.Simulation_StageLimits: return -1;
						case P3Functions.Vvo3Struct.Level_SimulationStage: return -1;
						case P3Functions.Vvo3Struct.SimulationFrequencyValue: return -1;
                    }
                    // An unmatched structure for Fa-radarG3 leaves the family switch here.
                    break;  
				// TracG3 shares FlexG3's numbers for most header, reset, event, parameter-change,
				// trend, verification and additional-electronics labels, and Puls-P4G3's security
				// storage numbers. Every echo-curve, false-signal and level label returns -1. Its
				// own numbers run into the thousands: SimulationHeight 5832 with limits 5833,
				// SimulationDensityValue 5810, SimulationScalingLimits 5831, and the three
				// MinMax_*ResetUser labels at 6003 to 6007.
				case "TracG3": 
                    // Each label returns at once, and an unlisted structure reaches the break
                    // after this switch.
                    switch (structure)
                    {
						// The header matches FlexG3, except that Action_Parameterization and
						// DeviceUnits return -1.
						case P3Functions.Vvo3Struct.DeviceState: return 213;
						case P3Functions.Vvo3Struct.WhgApproval: return 168;
						case P3Functions.Vvo3Struct.ParameterizationState: return 147;
						case P3Functions.Vvo3Struct.Action_Parameterization: return -1;
						case P3Functions.Vvo3Struct.Display_ReadWriteHartParameter: return 555;
						case P3Functions.Vvo3Struct.DeviceUnits: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageRecordingStatus: return -1;
						case P3Functions.Vvo3Struct.LinarizationPoints1And2: return -1;
						case P3Functions.Vvo3Struct.ParameterReset: return 144;
						case P3Functions.Vvo3Struct.SignalProcessingReset: return 582;
						case P3Functions.Vvo3Struct.ResetLinearizationCurve: return -1;
						case P3Functions.Vvo3Struct.ResetMinMaxPhysicalValue: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxElectronicTemperature: return 250;
						case P3Functions.Vvo3Struct.FalseSignalCmds: return -1;
						// TrendReset 289, EventStorageReset 566 and HART 60038, together with
						// EventStorage at 559 to 565 and ParamModif at 573 to 580, are the same as
						// in FlexG3.
						case P3Functions.Vvo3Struct.TrendReset: return 289;
						case P3Functions.Vvo3Struct.EventStorageReset: return 566;
						case P3Functions.Vvo3Struct.HART_ResetConfigurationChanged: return 60038;
						case P3Functions.Vvo3Struct.EventStoragePacketCount: return 562;
						case P3Functions.Vvo3Struct.EventStoragePacketPointer: return 565;
						case P3Functions.Vvo3Struct.EventStoragePacketRead: return 564;
						case P3Functions.Vvo3Struct.EventStorageRequest: return 560;
						case P3Functions.Vvo3Struct.EventStorageRequestStatus: return 561;
						case P3Functions.Vvo3Struct.EventStorageStatus: return 559;
						case P3Functions.Vvo3Struct.EventStorageTransmissionFinished: return 563;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketCount: return 576;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketPointer: return 579;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketRead: return 578;
						case P3Functions.Vvo3Struct.ParamModifStorageRequest: return 574;
						case P3Functions.Vvo3Struct.ParamModifStorageReset: return 580;
						case P3Functions.Vvo3Struct.ParamModifStorageStatus: return 573;
						case P3Functions.Vvo3Struct.ParamModifStorageTransmissionFinished: return 577;
						case P3Functions.Vvo3Struct.ParamModiftStorageRequestStatus: return 575;
						// The security storage group at 1015 to 1022 is the same as in Puls-P4G3.
						case P3Functions.Vvo3Struct.SecurityStoragePacketCount: return 1018;
						case P3Functions.Vvo3Struct.SecurityStoragePacketPointer: return 1021;
						case P3Functions.Vvo3Struct.SecurityStoragePacketRead: return 1020;
						case P3Functions.Vvo3Struct.SecurityStorageRequest: return 1016;
						case P3Functions.Vvo3Struct.SecurityStorageReset: return 1022;
						case P3Functions.Vvo3Struct.SecurityStorageStatus: return 1015;
						case P3Functions.Vvo3Struct.SecurityStorageTransmissionFinished: return 1019;
						case P3Functions.Vvo3Struct.SecurityStorageRequestStatus: return 1017;
						// All echo-curve transfer labels, PhysicalValues and the level value
						// structures return -1 in TracG3.
						case P3Functions.Vvo3Struct.EchoCurveNumberOfPackages: return -1;
						case P3Functions.Vvo3Struct.EchoCurveRead: return -1;
						case P3Functions.Vvo3Struct.EchoCurveSeek: return -1;
						case P3Functions.Vvo3Struct.EchoCurveRequest: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStatus: return -1;
						case P3Functions.Vvo3Struct.EchoCurveTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.PhysicalValues: return -1;
						case P3Functions.Vvo3Struct.LevelProportionalValues: return -1;
						case P3Functions.Vvo3Struct.LevelEchoInfo: return -1;
						case P3Functions.Vvo3Struct.ProfileManualAction: return -1;
						case P3Functions.Vvo3Struct.ProfileActionErrorcode: return -1;
						// The current-output simulation keeps 142 and 280. The height simulation
						// uses 5832 with limits 5833, numbers no other family gives it.
						case P3Functions.Vvo3Struct.SimulationCurrentOutput: return 142;
						case P3Functions.Vvo3Struct.SimulationCurrentOutputLimits: return 280;
						case P3Functions.Vvo3Struct.SimulationPhysical: return -1;
						case P3Functions.Vvo3Struct.SimulationPhysicalLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationHeight: return 5832;
						case P3Functions.Vvo3Struct.SimulationHeightLimits: return 5833;
						case P3Functions.Vvo3Struct.SimulationPercent: return -1;
						case P3Functions.Vvo3Struct.SimulationPercentLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationLinPercent: return -1;
						case P3Functions.Vvo3Struct.SimulationLinPercentLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationReliability: return -1;
						case P3Functions.Vvo3Struct.SimulationReliabilityLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationLayerThickness: return -1;
						case P3Functions.Vvo3Struct.SimulationLayerThicknessLimits: return -1;
						// The temperature simulation keeps 266 and 279. The other simulations in
						// this stretch return -1.
						case P3Functions.Vvo3Struct.SimulationTemperature: return 266;
						case P3Functions.Vvo3Struct.SimulationTemperatureLimits: return 279;
						case P3Functions.Vvo3Struct.SimulationDielectricity: return -1;
						case P3Functions.Vvo3Struct.SimulationDielectricityLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePhysical: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceHeight: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceLinPercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceReliability: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb1: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb2: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb3: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb1: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb2: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb3: return -1;
						// The trend settings at 285 to 288 and the curve transfer at 614 to 620
						// are the same as in FlexG3.
						case P3Functions.Vvo3Struct.TrendActivation: return 288;
						case P3Functions.Vvo3Struct.TrendBaseRecordSettings: return 286;
						case P3Functions.Vvo3Struct.TrendCurvePacketCount: return 617;
						case P3Functions.Vvo3Struct.TrendCurvePacketPointer: return 620;
						case P3Functions.Vvo3Struct.TrendCurvePacketRead: return 619;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartStopTime: return 614;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartTimeNumber: return 615;
						case P3Functions.Vvo3Struct.TrendCurveStatus: return 616;
						case P3Functions.Vvo3Struct.TrendCurveTransmissionFinished: return 618;
						case P3Functions.Vvo3Struct.TrendExtendedRecordSettings: return 287;
						case P3Functions.Vvo3Struct.TrendStatus: return 285;
						// Verification Name, TextCount, TextPointer and Value use 217, 220, 221
						// and 219.
						case P3Functions.Vvo3Struct.VerificationName: return 217;
						case P3Functions.Vvo3Struct.VerificationTextCount: return 220;
						case P3Functions.Vvo3Struct.VerificationTextPointer: return 221;
						case P3Functions.Vvo3Struct.VerificationValue: return 219;
						// Every FalseSignal data and command label returns -1 in TracG3.
						case P3Functions.Vvo3Struct.FalseSignalDataPacket: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketCount: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketPointer: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataRequest: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataRequestStatus: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdState: return -1;
						case P3Functions.Vvo3Struct.ModificationCounter: return 145;
						case P3Functions.Vvo3Struct.PartialNameOrderText: return 307;
						case P3Functions.Vvo3Struct.PartialValueOrderText: return 308;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurveState: return -1;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomLimits: return -1;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomRequest: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdCreateExtend: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteRegion: return -1;
						case P3Functions.Vvo3Struct.NameOrderTextPointer: return 309;
						case P3Functions.Vvo3Struct.ValueOrderTextPointer: return 310;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurve: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxDielectricity: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceDistance: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceReliability: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelDistance: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelReliability: return -1;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoes: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdAddManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdEditManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageBaseRecordingConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageComparisonCurveTransmissionConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageEnableRecording: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageExtendedRecordingConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageRingBufferTransmissionConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageFinishTransmission: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacket: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketCount: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketPointer: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionStatus: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageReset: return -1;
						// The additional-electronics labels at 320 to 322 and
						// DeviceIdentificationSet 501 match FlexG3.
						case P3Functions.Vvo3Struct.ElectronicsInformationAdditionalElectronics: return 320;
						case P3Functions.Vvo3Struct.SoftwareVersionAdditionalElectronics: return 321;
						case P3Functions.Vvo3Struct.HardwareVersionAdditionalElectronics: return 322;
						case P3Functions.Vvo3Struct.DeviceIdentificationSet: return 501;
						case P3Functions.Vvo3Struct.ProbeLengthCalculation: return -1;
						case P3Functions.Vvo3Struct.ProbeLengthCalculationResult: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculation: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculationResult: return -1;
						case P3Functions.Vvo3Struct.SimulationSecondCurrentOutput: return -1;
						// The verification string and request labels at 218 to 226 match FlexG3,
						// and VerificationControl returns -1, as in Puls-P4G3.
						case P3Functions.Vvo3Struct.VerifyString: return 224;
						case P3Functions.Vvo3Struct.SerialNumberString: return 225;
						case P3Functions.Vvo3Struct.VerificationControl: return -1;
						case P3Functions.Vvo3Struct.VerificationRequest: return 222;
						case P3Functions.Vvo3Struct.VerificationRequestState: return 223;
						case P3Functions.Vvo3Struct.VerificationParameterID: return 218;
						case P3Functions.Vvo3Struct.VerificationTextCountString: return 226;
						case P3Functions.Vvo3Struct.ProofTest: return -1;
						case P3Functions.Vvo3Struct.ProofTestResult: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationFlow: return -1;
						case P3Functions.Vvo3Struct.SimulationFlowLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferentialPressure: return -1;
						case P3Functions.Vvo3Struct.SensorSystemConfig: return -1;
						case P3Functions.Vvo3Struct.SensorLinearizationPoints1And2: return -1;
						case P3Functions.Vvo3Struct.Totalizer1Reset: return -1;
						case P3Functions.Vvo3Struct.Totalizer2Reset: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferntialPressureLimits: return -1;
						case P3Functions.Vvo3Struct.Warmstart: return 541;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoesAction: return -1;
						case P3Functions.Vvo3Struct.FalseSignalManualEntriesAction: return -1;
						// The density simulation value is 5810, while its limits label returns -1.
						// Pin is 78, shared with SwingG3.
						case P3Functions.Vvo3Struct.SimulationDensityValue: return 5810;
						case P3Functions.Vvo3Struct.SimulationSensorDensityValueLimits: return -1;
						case P3Functions.Vvo3Struct.Pin: return 78;
						case P3Functions.Vvo3Struct.SimulationSwitchingState1: return -1;
						case P3Functions.Vvo3Struct.SimulationSwitchingState2: return -1;
						case P3Functions.Vvo3Struct.AbortCounter: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSupplyVoltage: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxMeasurementRate: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketCount: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketPointer: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketRead: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveRequest: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveStatus: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairAmplitude: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairFrequency: return -1;
						// The persistent storage numbers 873 to 878 are the same as in Fmcw-v2G3.
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionRequest: return 873;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionStatus: return 874;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketCount: return 875;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacket: return 876;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketPointer: return 877;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionTransmissionFinished: return 878;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageOut2P24: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageP24: return -1;
						// ScalingLimits is 5831, close to the height simulation numbers 5832 and
						// 5833. SensorInputVoltageLimits 970 is shared with Puls-P4G3.
						case P3Functions.Vvo3Struct.SimulationScalingLimits: return 5831;
						case P3Functions.Vvo3Struct.SimulationSensorInputVoltageLimits: return 970;
						case P3Functions.Vvo3Struct.SimulationScaling: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRate: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRateLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInputVoltage: return -1;
						case P3Functions.Vvo3Struct.APL_StatisticsCountersReset: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxAplSnr: return -1;
						// Only TracG3 numbers these three, two apart each: PmtTemperature 6003,
						// Countrate 6005, HighVoltage 6007. ResetUserMinMaxSensorInputVoltage 972
						// below is shared with Puls-P4G3.
						case P3Functions.Vvo3Struct.MinMax_CountrateResetUser: return 6005;
						case P3Functions.Vvo3Struct.MinMax_PmtTemperatureResetUser: return 6003;
						case P3Functions.Vvo3Struct.MinMax_HighVoltageResetUser: return 6007;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorInputVoltage: return 972;
						case P3Functions.Vvo3Struct.Simulation_StageLimits: return -1;
						case P3Functions.Vvo3Struct.Level_SimulationStage: return -1;
						case P3Functions.Vvo3Struct.SimulationFrequencyValue: return -1;
                    }
                    // An unmatched structure for TracG3 leaves the family switch here.
                    break;  
				// SwingG3 shares ModificationCounter and the order-text numbers with BarG3, and
				// DeviceState and WhgApproval with Bar1xG3 and PointG3. Otherwise it uses its own
				// numbers: the three storage groups in one run from 800 to 823, min/max resets at
				// 908 to 914, and simulations in the 700s. Its Warmstart number, 60042, is the
				// only value in the method above 60038.
				case "SwingG3":  
                    // Each label returns at once, and an unlisted structure reaches the break
                    // after this switch.
                    switch (structure)
                    {
                        // The header is DeviceState 136, WhgApproval 135, ParameterizationState
                        // 405, Display_ReadWriteHartParameter 450 and DeviceUnits 404, and
                        // Action_Parameterization is -1.
                        case P3Functions.Vvo3Struct.DeviceState: return 136;
						case P3Functions.Vvo3Struct.WhgApproval: return 135;
						case P3Functions.Vvo3Struct.ParameterizationState: return 405;
						case P3Functions.Vvo3Struct.Action_Parameterization: return -1;
						case P3Functions.Vvo3Struct.Display_ReadWriteHartParameter: return 450;
						case P3Functions.Vvo3Struct.DeviceUnits: return 404;
						case P3Functions.Vvo3Struct.EchoCurveStorageRecordingStatus: return -1;
						case P3Functions.Vvo3Struct.LinarizationPoints1And2: return -1;
						// ParameterReset 128 matches the BarG3-style blocks, and the electronic
						// temperature min/max reset is 912.
						case P3Functions.Vvo3Struct.ParameterReset: return 128;
						case P3Functions.Vvo3Struct.SignalProcessingReset: return -1;
						case P3Functions.Vvo3Struct.ResetLinearizationCurve: return -1;
						case P3Functions.Vvo3Struct.ResetMinMaxPhysicalValue: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxElectronicTemperature: return 912;
						case P3Functions.Vvo3Struct.FalseSignalCmds: return -1;
						case P3Functions.Vvo3Struct.TrendReset: return -1;
						// The three storage groups form one unbroken run: EventStorage 800 to 807,
						// SecurityStorage 808 to 815, ParamModifStorage 816 to 823. Each uses the
						// order Status, Request, RequestStatus, PacketCount, TransmissionFinished,
						// PacketRead, PacketPointer, Reset, so an entry equals its group's Status
						// number plus the step. For example, ParamModif PacketPointer is 816 + 6 =
						// 822.
						case P3Functions.Vvo3Struct.EventStorageReset: return 807;
						case P3Functions.Vvo3Struct.HART_ResetConfigurationChanged: return 60038;
						case P3Functions.Vvo3Struct.EventStoragePacketCount: return 803;
						case P3Functions.Vvo3Struct.EventStoragePacketPointer: return 806;
						case P3Functions.Vvo3Struct.EventStoragePacketRead: return 805;
						case P3Functions.Vvo3Struct.EventStorageRequest: return 801;
						case P3Functions.Vvo3Struct.EventStorageRequestStatus: return 802;
						case P3Functions.Vvo3Struct.EventStorageStatus: return 800;
						case P3Functions.Vvo3Struct.EventStorageTransmissionFinished: return 804;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketCount: return 819;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketPointer: return 822;
						case P3Functions.Vvo3Struct.ParamModifStoragePacketRead: return 821;
						case P3Functions.Vvo3Struct.ParamModifStorageRequest: return 817;
						case P3Functions.Vvo3Struct.ParamModifStorageReset: return 823;
						case P3Functions.Vvo3Struct.ParamModifStorageStatus: return 816;
						case P3Functions.Vvo3Struct.ParamModifStorageTransmissionFinished: return 820;
						case P3Functions.Vvo3Struct.ParamModiftStorageRequestStatus: return 818;
						// SecurityStorage continues the run at 808 to 815, each number 8 above the
						// EventStorage entry for the same step.
						case P3Functions.Vvo3Struct.SecurityStoragePacketCount: return 811;
						case P3Functions.Vvo3Struct.SecurityStoragePacketPointer: return 814;
						case P3Functions.Vvo3Struct.SecurityStoragePacketRead: return 813;
						case P3Functions.Vvo3Struct.SecurityStorageRequest: return 809;
						case P3Functions.Vvo3Struct.SecurityStorageReset: return 815;
						case P3Functions.Vvo3Struct.SecurityStorageStatus: return 808;
						case P3Functions.Vvo3Struct.SecurityStorageTransmissionFinished: return 812;
						case P3Functions.Vvo3Struct.SecurityStorageRequestStatus: return 810;
						// Every echo-curve, physical value and level label returns -1 in SwingG3.
						case P3Functions.Vvo3Struct.EchoCurveNumberOfPackages: return -1;
						case P3Functions.Vvo3Struct.EchoCurveRead: return -1;
						case P3Functions.Vvo3Struct.EchoCurveSeek: return -1;
						case P3Functions.Vvo3Struct.EchoCurveRequest: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStatus: return -1;
						case P3Functions.Vvo3Struct.EchoCurveTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.PhysicalValues: return -1;
						case P3Functions.Vvo3Struct.LevelProportionalValues: return -1;
						case P3Functions.Vvo3Struct.LevelEchoInfo: return -1;
						case P3Functions.Vvo3Struct.ProfileManualAction: return -1;
						case P3Functions.Vvo3Struct.ProfileActionErrorcode: return -1;
						// The current-output simulation is 707, and its limits label returns -1.
						// SwitchingState1 706 and SimulationFrequencyValue 702 are the other two
						// simulations numbered in this family.
						case P3Functions.Vvo3Struct.SimulationCurrentOutput: return 707;
						case P3Functions.Vvo3Struct.SimulationCurrentOutputLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationPhysical: return -1;
						case P3Functions.Vvo3Struct.SimulationPhysicalLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationHeight: return -1;
						case P3Functions.Vvo3Struct.SimulationHeightLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationPercent: return -1;
						case P3Functions.Vvo3Struct.SimulationPercentLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationLinPercent: return -1;
						case P3Functions.Vvo3Struct.SimulationLinPercentLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationReliability: return -1;
						case P3Functions.Vvo3Struct.SimulationReliabilityLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationLayerThickness: return -1;
						case P3Functions.Vvo3Struct.SimulationLayerThicknessLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationTemperature: return -1;
						case P3Functions.Vvo3Struct.SimulationTemperatureLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationDielectricity: return -1;
						case P3Functions.Vvo3Struct.SimulationDielectricityLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePhysical: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceHeight: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfacePercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceLinPercent: return -1;
						case P3Functions.Vvo3Struct.SimulationInterfaceReliability: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb1: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb2: return -1;
						case P3Functions.Vvo3Struct.SimulationPaFb3: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb1: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb2: return -1;
						case P3Functions.Vvo3Struct.SimulationFfFb3: return -1;
						case P3Functions.Vvo3Struct.TrendActivation: return -1;
						case P3Functions.Vvo3Struct.TrendBaseRecordSettings: return -1;
						case P3Functions.Vvo3Struct.TrendCurvePacketCount: return -1;
						case P3Functions.Vvo3Struct.TrendCurvePacketPointer: return -1;
						case P3Functions.Vvo3Struct.TrendCurvePacketRead: return -1;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartStopTime: return -1;
						case P3Functions.Vvo3Struct.TrendCurveRequestStartTimeNumber: return -1;
						case P3Functions.Vvo3Struct.TrendCurveStatus: return -1;
						case P3Functions.Vvo3Struct.TrendCurveTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.TrendExtendedRecordSettings: return -1;
						case P3Functions.Vvo3Struct.TrendStatus: return -1;
						case P3Functions.Vvo3Struct.VerificationName: return -1;
						case P3Functions.Vvo3Struct.VerificationTextCount: return -1;
						case P3Functions.Vvo3Struct.VerificationTextPointer: return -1;
						case P3Functions.Vvo3Struct.VerificationValue: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataPacket: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketCount: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataPacketPointer: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataRequest: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataRequestStatus: return -1;
						case P3Functions.Vvo3Struct.FalseSignalDataTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdState: return -1;
						// ModificationCounter 133 and the order texts at 129 to 132 are the same
						// as in BarG3, Bar1xG3 and PointG3.
						case P3Functions.Vvo3Struct.ModificationCounter: return 133;
						case P3Functions.Vvo3Struct.PartialNameOrderText: return 129;
						case P3Functions.Vvo3Struct.PartialValueOrderText: return 130;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurveState: return -1;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomLimits: return -1;
						case P3Functions.Vvo3Struct.EchoCurvePlicscomRequest: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdCreateExtend: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteRegion: return -1;
						case P3Functions.Vvo3Struct.NameOrderTextPointer: return 131;
						case P3Functions.Vvo3Struct.ValueOrderTextPointer: return 132;
						case P3Functions.Vvo3Struct.EchoCurveStorageStoreCurve: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxDielectricity: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceDistance: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxInterfaceReliability: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelDistance: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxLevelReliability: return -1;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoes: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdAddManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdDeleteManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.FalseSignalCmdEditManualFalseEcho: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageBaseRecordingConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageComparisonCurveTransmissionConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageEnableRecording: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageExtendedRecordingConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageRingBufferTransmissionConfiguration: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageFinishTransmission: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacket: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketCount: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionPacketPointer: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageTransmissionStatus: return -1;
						case P3Functions.Vvo3Struct.EchoCurveStorageReset: return -1;
						case P3Functions.Vvo3Struct.ElectronicsInformationAdditionalElectronics: return -1;
						case P3Functions.Vvo3Struct.SoftwareVersionAdditionalElectronics: return -1;
						case P3Functions.Vvo3Struct.HardwareVersionAdditionalElectronics: return -1;
						case P3Functions.Vvo3Struct.DeviceIdentificationSet: return -1;
						case P3Functions.Vvo3Struct.ProbeLengthCalculation: return -1;
						case P3Functions.Vvo3Struct.ProbeLengthCalculationResult: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculation: return -1;
						case P3Functions.Vvo3Struct.UpperERCalculationResult: return -1;
						case P3Functions.Vvo3Struct.SimulationSecondCurrentOutput: return -1;
						case P3Functions.Vvo3Struct.VerifyString: return -1;
						case P3Functions.Vvo3Struct.SerialNumberString: return -1;
						case P3Functions.Vvo3Struct.VerificationControl: return -1;
						case P3Functions.Vvo3Struct.VerificationRequest: return -1;
						case P3Functions.Vvo3Struct.VerificationRequestState: return -1;
						case P3Functions.Vvo3Struct.VerificationParameterID: return -1;
						case P3Functions.Vvo3Struct.VerificationTextCountString: return -1;
						case P3Functions.Vvo3Struct.ProofTest: return -1;
						case P3Functions.Vvo3Struct.ProofTestResult: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorStaticPressureValue: return -1;
						// The min/max resets here are even numbers two apart: ValuePairFrequency
						// 908, ValuePairAmplitude 910, ElectronicTemperature 912,
						// SensorTemperature 914.
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorTemperatureValue: return 914;
						case P3Functions.Vvo3Struct.SimulationFlow: return -1;
						case P3Functions.Vvo3Struct.SimulationFlowLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorStaticPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorPressureValueLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorTemperatureValue: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferentialPressure: return -1;
						case P3Functions.Vvo3Struct.SensorSystemConfig: return -1;
						case P3Functions.Vvo3Struct.SensorLinearizationPoints1And2: return -1;
						case P3Functions.Vvo3Struct.Totalizer1Reset: return -1;
						case P3Functions.Vvo3Struct.Totalizer2Reset: return -1;
						case P3Functions.Vvo3Struct.SimulationDifferntialPressureLimits: return -1;
						// Warmstart is 60042, four above the 60038 used for
						// HART_ResetConfigurationChanged.
						case P3Functions.Vvo3Struct.Warmstart: return 60042;
						case P3Functions.Vvo3Struct.FalseSignalGetManualFalseEchoesAction: return -1;
						case P3Functions.Vvo3Struct.FalseSignalManualEntriesAction: return -1;
						case P3Functions.Vvo3Struct.SimulationDensityValue: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorDensityValueLimits: return -1;
						// Pin 78 is shared with TracG3.
						case P3Functions.Vvo3Struct.Pin: return 78;
						// Only the first switching-state simulation is numbered, as 706, while
						// SimulationSwitchingState2 returns -1.
						case P3Functions.Vvo3Struct.SimulationSwitchingState1: return 706;
						case P3Functions.Vvo3Struct.SimulationSwitchingState2: return -1;
						case P3Functions.Vvo3Struct.AbortCounter: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSupplyVoltage: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxMeasurementRate: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketCount: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketPointer: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurvePacketRead: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveRequest: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveStatus: return -1;
						case P3Functions.Vvo3Struct.ImpedanceCurveTransmissionFinished: return -1;
						// The value-pair resets 910 and 908 are numbered in the same order as
						// PointG3's 417 and 415, with frequency two below amplitude.
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairAmplitude: return 910;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValuePairFrequency: return 908;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionRequest: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionStatus: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketCount: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacket: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionPacketPointer: return -1;
						case P3Functions.Vvo3Struct.PersistentStorageDTMPartitionTransmissionFinished: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageOut2P24: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxValueDegreeOfCoverageP24: return -1;
						case P3Functions.Vvo3Struct.SimulationScalingLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationSensorInputVoltageLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationScaling: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRate: return -1;
						case P3Functions.Vvo3Struct.SimulationMeasurementRateLimits: return -1;
						case P3Functions.Vvo3Struct.SimulationInputVoltage: return -1;
						case P3Functions.Vvo3Struct.APL_StatisticsCountersReset: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxAplSnr: return -1;
						case P3Functions.Vvo3Struct.MinMax_CountrateResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_PmtTemperatureResetUser: return -1;
						case P3Functions.Vvo3Struct.MinMax_HighVoltageResetUser: return -1;
						case P3Functions.Vvo3Struct.ResetUserMinMaxSensorInputVoltage: return -1;
						case P3Functions.Vvo3Struct.Simulation_StageLimits: return -1;
						case P3Functions.Vvo3Struct.Level_SimulationStage: return -1;
						// No other family gives SimulationFrequencyValue a number; here it is 702.
						case P3Functions.Vvo3Struct.SimulationFrequencyValue: return 702;
                    }
                    // An unmatched structure for SwingG3 leaves the family switch here.
                    break;  
			}
			// This line is reached when FamilyName matches none of the twelve family labels, or
			// when the matched family has no label for the structure. No case above returns 0, so
			// a 0 result can only come from here, while -1 only ever comes from an explicit case.
			return 0;
		}        

        #endregion
    }
}
