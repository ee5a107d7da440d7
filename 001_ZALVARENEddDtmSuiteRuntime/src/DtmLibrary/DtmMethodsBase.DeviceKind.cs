using ZALVAREN.EddDtmSuite.Runtime.FdtInterface.FdtTypes;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// What kind of device the DTM serves, decoded from the device type id of the context
    /// (ZalvarenSubDeviceId: bus digit and measuring principle), and the state of the connection.
    /// </summary>
    public partial class DtmMethodsBase
    {
        [DtmFunction("HART-Gerät (2-Leiter oder 4-Leiter)")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool IsHart(DtmMethodArgument arg)
        {
            return new ZalvarenSubDeviceId(arg.Context.DeviceTypeId).IsHartDevice();
        }

        [DtmFunction("Profibus PA-Gerät")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool IsPa(DtmMethodArgument arg)
        {
            return IsPa_Static(arg);
        }

        /// <summary>
        /// IsPa for the static helpers of this class.
        /// </summary>
        public static bool IsPa_Static(DtmMethodArgument arg)
        {
            return new ZalvarenSubDeviceId(arg.Context.DeviceTypeId).BusType == ZalvarenSubDeviceId.BusTypes.pb;
        }

        [DtmFunction("Foundation Fieldbus-Gerät")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool IsFf(DtmMethodArgument arg)
        {
            return new ZalvarenSubDeviceId(arg.Context.DeviceTypeId).BusType == ZalvarenSubDeviceId.BusTypes.ff;
        }

        [DtmFunction("Modbus-Gerät")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool IsModbus(DtmMethodArgument arg)
        {
            return new ZalvarenSubDeviceId(arg.Context.DeviceTypeId).BusType == ZalvarenSubDeviceId.BusTypes.modbus;
        }

        /// <summary>
        /// A MET transmitter of the first generation (measuring principle "16", MetScanPr family),
        /// not one of the MET 8xx types (IsMet8xx).
        /// </summary>
        [DtmFunction("MET-Auswertgerät (MET 6xx)")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool IsMET(DtmMethodArgument arg)
        {
            return new ZalvarenSubDeviceId(arg.Context.DeviceTypeId).MeasType == ZalvarenSubDeviceId.MeasuringTypes.Met6xx && !IsMet8xx(arg);
        }

        /// <summary>
        /// A MET 8xx transmitter (the device types of the MetV2 family, P3Functions.IsMetV2). Their
        /// data sets keep per-block variables such as LinearizationDocu_01.
        /// </summary>
        [DtmFunction("MET-Auswertgerät der Reihe 8xx")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool IsMet8xx(DtmMethodArgument arg)
        {
            return P3Functions.IsMetV2(arg.Context.DeviceTypeId);
        }

        /// <summary>
        /// The data set is of a device with SIL approval switched on (ApprovalSil not 0); a data
        /// set without ApprovalSil is not.
        /// </summary>
        [DtmFunction("SIL-Zulassung aktiv")]
        [UsedVariables("ApprovalSil")]
        [UsedFunctions("")]
        public bool IsSIL(DtmMethodArgument arg)
        {
            InstanceVariable approvalSil = arg.Variables.GetVariable("ApprovalSil");
            return approvalSil != null && approvalSil.ValueInt != 0;
        }

        [DtmFunction("SIL-Zulassung nicht aktiv")]
        [UsedVariables("ApprovalSil")]
        [UsedFunctions("IsSIL")]
        public bool IsNotSIL(DtmMethodArgument arg)
        {
            return !IsSIL(arg);
        }

        /// <summary>
        /// The data set is of a device with WHG approval (overfill protection) switched on
        /// (ApprovalWhg not 0); a data set without ApprovalWhg is not.
        /// </summary>
        [DtmFunction("WHG-Zulassung aktiv")]
        [UsedVariables("ApprovalWhg")]
        [UsedFunctions("")]
        public bool IsWHG(DtmMethodArgument arg)
        {
            InstanceVariable approvalWhg = arg.Variables.GetVariable("ApprovalWhg");
            return approvalWhg != null && approvalWhg.ValueInt != 0;
        }

        [DtmFunction("WHG-Zulassung nicht aktiv")]
        [UsedVariables("ApprovalWhg")]
        [UsedFunctions("IsWHG")]
        public bool IsNotWHG(DtmMethodArgument arg)
        {
            return !IsWHG(arg);
        }

        /// <summary>
        /// The DTM is online with the device.
        /// </summary>
        [DtmFunction("DTM ist online")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool IsOnline(DtmMethodArgument arg)
        {
            return arg.Context.DtmState == FdtStates.online;
        }

        /// <summary>
        /// Whether the firmware of the data set is at least the firmware step named by a letter
        /// ("A" first release, "B" next, ...). The step of the device is the first letter of
        /// FirmwareVersion ("C.02" is step C); a version without letter is the packed number of
        /// DeviceVersionInfo, whose major part counts the steps (2.05.000 is step B). Without a
        /// FirmwareVersion variable, or with an empty letter, nothing is compatible.
        /// </summary>
        public bool IsCompatibleVersion(string version, InstanceVariables devData)
        {
            if (string.IsNullOrEmpty(version) || devData == null)
            {
                return false;
            }

            InstanceVariable firmware = devData.GetVariable("FirmwareVersion");
            if (firmware == null)
            {
                return false;
            }

            int required = char.ToUpperInvariant(version.Trim()[0]) - 'A' + 1;
            string text = firmware.ValueStr ?? "";
            foreach (char c in text)
            {
                if (char.IsLetter(c))
                {
                    return char.ToUpperInvariant(c) - 'A' + 1 >= required;
                }
            }
            return new DeviceVersionInfo(text).Composite / 1000000 >= required;
        }

        /// <summary>
        /// The unit table of the device type (TypeData.UnitTableSelection: HART, PB, FF ...).
        /// </summary>
        public UnitList GetUnitList(DtmMethodArgument arg)
        {
            return new UnitList(arg.Context.TypeData.UnitTableSelection);
        }
    }
}
