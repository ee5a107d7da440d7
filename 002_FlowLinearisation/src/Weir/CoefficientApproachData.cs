namespace FlowLinearisation.Weir
{
    /// <summary>
    /// Scratch state for one broad-crested discharge evaluation, overwritten on every call.
    /// </summary>
    public class CoefficientApproachData
    {
        //param cwr
        public double weirToWatersurfaceHeight;

        /// <summary>
        /// len_Val;hgt_Val//sector hw/L und hw/H
        /// </summary>
        public double weirToWatersurfaceHeightToweirHeigtRatio;
        /// <summary>
        /// len_Val;hgt_Val//sector hw/L und hw/H
        /// </summary>
        public double weirToWatersurfaceHeightToweirLengthRatio;

        /// <summary>
        /// Truncated ratio times 10; the interpolation itself does not read these fields.
        /// </summary>
        public int weirToWatersurfaceHeightToweirHeigtIndex;
        public int weirToWatersurfaceHeightToweirLengthIndex;


        //decCwr
        public double dischargeCoefficient;

        //p_decCwr
        public double[,] dischargeCoefficientValues;


    }
}
