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
    }
}
