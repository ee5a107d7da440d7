namespace ZALVAREN.EddDtmSuite.Runtime.Variables
{
    public partial class InstanceVariables
    {
        /// <summary>
        /// Values of the variable MediumType: 0 is a liquid (it goes with ApplicationTypeLiquids).
        /// </summary>
        public enum MediumTypeList
        {
            Liquid = 0
        }
    }
}
