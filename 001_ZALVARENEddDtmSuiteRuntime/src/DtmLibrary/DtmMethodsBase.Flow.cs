using ZALVAREN.EddDtmSuite.Runtime.Tank;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class DtmMethodsBase
    {
        /// <summary>
        /// Shows the details of the ISCO Parshall flume selected in the lin assistant: its
        /// minimum head (m) in LinAssist_Flow_IscoMinHeight and its discharge formula, in the flow
        /// unit LinAssist_Flow_IscoFlowUnit, in LinAssist_Flow_IscoFormula. The flume is the
        /// entry LinAssist_Flow_IscoFlumeType of the flume list (FlowIscoFlumeTypeList). Without
        /// flume data, with a selection outside the list, or where the data set lacks one of the
        /// variables, the variables concerned are left as they are.
        /// </summary>
        [DtmFunction("Minimale Durchflusshöhe und Durchflussformel des ISCO-Parshall Gerinnes ermitteln")]
        [UsedVariables("LinAssist_Flow_IscoFlumeType,LinAssist_Flow_IscoFlowUnit,LinAssist_Flow_IscoMinHeight,LinAssist_Flow_IscoFormula")]
        [UsedFunctions("")]
        public void FlowIscoSetFlumeDetails(DtmMethodArgument arg)
        {
            FlowChannelList flowChannelList = arg.Context.IscoParshalFlumes?.GetData() as FlowChannelList;
            InstanceVariable flumeType = arg.Variables.GetVariable("LinAssist_Flow_IscoFlumeType");
            InstanceVariable flowUnit = arg.Variables.GetVariable("LinAssist_Flow_IscoFlowUnit");
            if (flowChannelList == null || flumeType == null || flowUnit == null)
            {
                return;
            }

            int index = flumeType.ValueInt;
            if (index < 0 || index >= flowChannelList.Flumes.Count)
            {
                return;
            }

            // As in FlowIscoFlumeTypeList, the unit code of the device table is taken as HART code.
            flowChannelList.SelectUnit((FlowUnit)GetUnitList(arg).GetHartUnit(flowUnit.ValueInt));
            FlowChannel flume = flowChannelList.Flumes[index];

            InstanceVariable minHeight = arg.Variables.GetVariable("LinAssist_Flow_IscoMinHeight");
            if (minHeight != null)
            {
                minHeight.ValueDbl = flume.MinHeight;
            }

            InstanceVariable formula = arg.Variables.GetVariable("LinAssist_Flow_IscoFormula");
            if (formula != null)
            {
                formula.ValueStr = flume.Formula;
            }
        }
    }
}
