using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class P3PulsFlexFunctions
    {
        /// <summary>
        /// The dielectric value of the medium is a level value of the FLEX devices (only FlexG3
        /// has a dielectricity simulation); in an interface application it is not shown, as in
        /// the simulation list of the FLEX devices (IsNotInterfaceApp).
        /// </summary>
        [DtmFunction("Dielektrizitätszahl als Messwert der Füllstandmessung sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("IsFlex,IsNotInterfaceApp")]
        public bool ERLevelValueVisible(DtmMethodArgument arg)
        {
            return IsFlex(arg.Context.DeviceTypeId) && IsNotInterfaceApp(arg);
        }

        /// <summary>
        /// The application settings may be changed unless the device carries a SIL approval; like
        /// the PV list (DeviceVariableCodeForPVEnabled) they are then fixed.
        /// </summary>
        [DtmFunction("Anwendung änderbar (nicht bei SIL-Zulassung)")]
        [UsedVariables("ApprovalSil")]
        [UsedFunctions("")]
        public bool ApplicationNotLocked(DtmMethodArgument arg)
        {
            InstanceVariable approvalSil = arg.Variables.GetVariable("ApprovalSil");
            return approvalSil == null || approvalSil.ValueStr != "1";
        }

        /// <summary>
        /// Range check of the minimum interface scaling value; as ScalingMinValidation it sets no
        /// limits and always passes.
        /// </summary>
        [DtmFunction(@"Überprüfen, ob sich der minimale Skalierungswert der Trennschicht noch im gültigen Bereich befindet")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool ScalingInterfaceMinValidation(DtmMethodArgument arg)
        {
            return true;
        }

        /// <summary>
        /// Range check of the maximum interface scaling value; as ScalingMaxValidation it sets no
        /// limits and always passes.
        /// </summary>
        [DtmFunction(@"Überprüfen, ob sich der maximale Skalierungswert der Trennschicht noch im gültigen Bereich befindet")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool ScalingInterfaceMaxValidation(DtmMethodArgument arg)
        {
            return true;
        }
    }
}
