namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Conversion of fieldbus output status bytes to the VVO status that the documentation
    /// evaluates: bit 0 marks a value that is not good, bit 4 a value that can still be shown
    /// (uncertain); a status with bit 0 and without bit 4 hides the value.
    /// </summary>
    public partial class DtmMethodsBase
    {
        // The quality is in bits 7 and 6 of the status byte for PROFIBUS PA, PROFINET and
        // FOUNDATION fieldbus alike: 00 bad, 01 uncertain, 10 and 11 good.
        private static string FieldbusStatusToVvoStatus(string status)
        {
            int fieldbusStatus;
            if (!int.TryParse(status, out fieldbusStatus))
            {
                return status;
            }
            switch ((fieldbusStatus >> 6) & 3)
            {
                case 0:
                    return "1";
                case 1:
                    return "17";
                default:
                    return "0";
            }
        }

        [DtmFunction("PROFIBUS PA Status in VVO-Status wandeln")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string PaOutStatusToVvoStatus(string status)
        {
            return FieldbusStatusToVvoStatus(status);
        }

        [DtmFunction("PROFINET Status in VVO-Status wandeln")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string PnOutStatusToVvoStatus(string status)
        {
            return FieldbusStatusToVvoStatus(status);
        }

        [DtmFunction("FOUNDATION fieldbus Status in VVO-Status wandeln")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string FfOutStatusToVvoStatus(string status)
        {
            return FieldbusStatusToVvoStatus(status);
        }
    }
}
