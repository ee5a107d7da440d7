namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Functions of the radiometric P3 family (function namespace "P3Trac"), application in
    /// Measurement_Application_ApplicationSelect, units in Units_*_Unit.
    /// </summary>
    public class P3TracFunctions : P3Functions
    {
        /// <summary>
        /// Values of Measurement_Application_ApplicationSelect that the calibration curve tells
        /// apart (numbered as ProTracFunctions.Applications; any other value is a density
        /// application).
        /// </summary>
        public enum Applications
        {
            level = 1,
            weighScale = 5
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
        /// Unit code of the Y values of the calibration table: % for level, the mass flow unit or kg
        /// for the weigh scale, the density unit otherwise.
        /// </summary>
        [DtmFunction("Einheit der Linearisierungstabelle")]
        [UsedVariables("Measurement_Application_ApplicationSelect,Units_MassFlowUnit_Unit,Units_DensityUnit_Unit")]
        [UsedFunctions("WeighAdjustUnitMassFlow")]
        public int GetLinTableUnit(DtmMethodArgument arg)
        {
            switch ((Applications)arg.Variables.GetVariable("Measurement_Application_ApplicationSelect").ValueInt)
            {
                case Applications.level:
                    return 57;
                case Applications.weighScale:
                    return WeighAdjustUnitMassFlow(arg) ? arg.Variables.GetVariable("Units_MassFlowUnit_Unit").ValueInt : 61;
                default:
                    return arg.Variables.GetVariable("Units_DensityUnit_Unit").ValueInt;
            }
        }
    }
}
