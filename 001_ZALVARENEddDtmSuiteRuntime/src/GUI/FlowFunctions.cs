namespace ZALVAREN.EddDtmSuite.Runtime.GUI
{
    /// <summary>
    /// Settings of the flow measurement in open channels.
    /// </summary>
    public class FlowFunctions
    {
        /// <summary>
        /// Preselection of the channel type (FlowOpenChannelTypePreselection), the keys of
        /// P3PulsFlexFunctions.FlowOpenChannelTypePreselectionList: 1 outlets of vessels,
        /// 2 flumes, 3 Parshall flume, 4 Palmer-Bowlus flume, 5 flow calculation after Barton.
        /// </summary>
        public enum PresetOpenChannelType
        {
            type1 = 1,
            type2 = 2,
            type3 = 3,
            vowa = 4,
            Customer = 5
        }
    }
}
