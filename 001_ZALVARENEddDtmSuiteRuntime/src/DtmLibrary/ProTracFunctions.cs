namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Functions of the ProTrac family (function namespace "protrac"): radiometric level, density
    /// and weigh-scale measurement, application in ApplicationTypeSel.
    /// </summary>
    public class ProTracFunctions : DtmMethodsBase
    {
        /// <summary>
        /// Values of ApplicationTypeSel (the numbering of PagePictureFiles.PictureGeneratorProTracAdj;
        /// any other value is a density application).
        /// </summary>
        public enum Applications
        {
            level = 1,
            weighScale = 5,
            summationSlave = 6,
            weighScaleSumSlave = 10
        }

        /// <summary>
        /// The weigh scale is calibrated in mass flow (points in WeighCalibrationPointFlow) where the
        /// data set holds flow points, otherwise in mass (WeighCalibrationPointMass).
        /// </summary>
        [DtmFunction("Abgleich der Bandwaage in Massedurchfluss")]
        [UsedVariables("WeighCalibrationPointFlow")]
        [UsedFunctions("")]
        public bool WeighAdjustUnitMassFlow(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("WeighCalibrationPointFlow") != null;
        }

        /// <summary>
        /// HART unit code of the Y values of the calibration table: % for level, kg/h or kg for the
        /// weigh scale (the null rate is kept in kg/h), the density unit (DensityUnitSel) otherwise.
        /// </summary>
        [DtmFunction("Einheit der Linearisierungstabelle")]
        [UsedVariables("ApplicationTypeSel,DensityUnitSel")]
        [UsedFunctions("WeighAdjustUnitMassFlow")]
        public int GetLinTableUnit(DtmMethodArgument arg)
        {
            switch ((Applications)arg.Variables.GetVariable("ApplicationTypeSel").ValueInt)
            {
                case Applications.level:
                case Applications.summationSlave:
                    return 57;
                case Applications.weighScale:
                case Applications.weighScaleSumSlave:
                    return WeighAdjustUnitMassFlow(arg) ? 75 : 61;
                default:
                    return arg.Variables.GetVariable("DensityUnitSel").ValueInt;
            }
        }

        /// <summary>
        /// Suffix of the standard pictures of the detector a device type number (the last three
        /// digits of SubDeviceType) belongs to, as the ProTrac picture generators of PagePictureFiles
        /// group them: 202/211 "_ST31", 203/210 "_MT31", 196/197/204/206/209 "_MT32" and the fiber
        /// detectors 200/201/222/223 "_Fiber". Another number gets the plain picture ("").
        /// </summary>
        [DtmFunction("Bildendung der Standardbilder zum Gerätetyp")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string GetStandardPicExtFromDevType(string deviceTypeNo)
        {
            switch (deviceTypeNo)
            {
                case "202":
                case "211":
                    return "_ST31";
                case "203":
                case "210":
                    return "_MT31";
                case "196":
                case "197":
                case "204":
                case "206":
                case "209":
                    return "_MT32";
                case "200":
                case "201":
                case "222":
                case "223":
                    return "_Fiber";
                default:
                    return "";
            }
        }

        /// <summary>
        /// The fault relay is set with RelayValueSel (device, temperature, three count-rate
        /// sources, X-ray) where the data set holds it; a device whose description has only the
        /// shorter RelayValueSel2 (device, count rate, X-ray) is set with that one.
        /// </summary>
        [DtmFunction("Auswahl Relaiswert sichtbar")]
        [UsedVariables("RelayValueSel")]
        [UsedFunctions("")]
        public bool RelayValueSelVisible(DtmMethodArgument arg)
        {
            return arg.Variables.Exists("RelayValueSel");
        }
    }
}
