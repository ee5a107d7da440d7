/*
 * Turns a reset type number, passed as text, into one reset element for a reset job. The range the
 * number falls in picks the VVO3 structure, whose index Vvo3IndexNo gives for the device type. The
 * number's offset within that range becomes the written value, and each range sets its own upload
 * flag. Numbers up to 1000 yield an empty string, and a non-number makes int.Parse throw.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// The reset jobs of the P3 families: a reset type of their reset lists as the VVO3 structure
    /// of the family (Vvo3IndexNo) and the value written to it.
    /// </summary>
    public partial class P3Functions
    {
        [DtmFunction("XML Info für Reset-Job")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string ResetInformationXml(string resetTypeStr, DtmContext context)
        {
            int vvo3Index = 0;
            int paraNo = 1;
            // The checks run from the highest bound down, so each branch takes only numbers above
            // its bound and up to the previous one; reordering them would let a lower bound
            // swallow higher types.
            int resetType = int.Parse(resetTypeStr);
            int upload = 0;

            if (resetType > 8001)	// Signalverarbeitung zurücksetzen
            {
                vvo3Index = P3Functions.Vvo3IndexNo(Vvo3Struct.SignalProcessingReset, context.DeviceTypeId);
                // Example: 8003 gives value 2, while 8001 itself falls to the next branch.
                paraNo    = resetType - 8001;
            }
            else if (resetType > 8000)	// 8001: HART Reset-Konfiguration geändert
            {
                vvo3Index = P3Functions.Vvo3IndexNo(Vvo3Struct.HART_ResetConfigurationChanged, context.DeviceTypeId);
                paraNo    = 1;
            }
            else if (resetType > 7000)	// Ereignis-Speicher
            {
                vvo3Index = P3Functions.Vvo3IndexNo(Vvo3Struct.EventStorageReset, context.DeviceTypeId);
                paraNo    = 1;
            }
            else if (resetType > 4000)	// Schleppzeiger-Einzelwerte Reset
            {
                // Example: 5001 becomes 5000 and picks the electronic temperature reset; a number
                // matching no case keeps index 0, and the value is 1.
                switch (resetType - 1)	// VVO-Struct ist zeroBased
                {
                    case 5000: vvo3Index = P3Functions.Vvo3IndexNo(Vvo3Struct.ResetUserMinMaxElectronicTemperature, context.DeviceTypeId); break;
                    case 5005: vvo3Index = P3Functions.Vvo3IndexNo(Vvo3Struct.ResetUserMinMaxSensorTemperatureValue, context.DeviceTypeId); break;
                    case 5012: vvo3Index = P3Functions.Vvo3IndexNo(Vvo3Struct.ResetUserMinMaxValuePairAmplitude, context.DeviceTypeId); break;
                    case 5013: vvo3Index = P3Functions.Vvo3IndexNo(Vvo3Struct.ResetUserMinMaxValuePairFrequency, context.DeviceTypeId); break;
                }
                paraNo = 1;
            }
            else if (resetType > 3000)	// Trendspeicher
            {
                vvo3Index = P3Functions.Vvo3IndexNo(Vvo3Struct.TrendReset, context.DeviceTypeId);
                // Example: 3005 gives the TrendReset index, value 5 and upload 1.
                paraNo    = resetType - 3000;
                upload    = 1;
            }
            else if (resetType > 2000)	// Linearisierungskurve
            {
                vvo3Index = P3Functions.Vvo3IndexNo(Vvo3Struct.ResetLinearizationCurve, context.DeviceTypeId);
                paraNo    = resetType - 2000;
                upload    = 1;
            }
            else if (resetType > 1000)	// Resets
            {
                vvo3Index = P3Functions.Vvo3IndexNo(Vvo3Struct.ParameterReset, context.DeviceTypeId);
                paraNo    = resetType - 1000;
                upload    = 2;
            }
            else
                return "";	// Reset ohne Wirkung

            // Example: 1002 gives the ParameterReset index, value 2, id 1002 and upload 2.
            string resetXml = $"<reset index=\"{vvo3Index}\" value=\"{paraNo}\" id=\"{resetType}\" upload=\"{upload}\"/>";
            return resetXml;
        }
    }
}
