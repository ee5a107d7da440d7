namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class DtmMethodsBase
    {
        // Relative indices within the analog input function block of the fieldbus profiles: the
        // simulation parameter (SIMULATE) and the output scaling (OUT_SCALE). The function block
        // simulation indices of Vvo3IndexNo are the block's SIMULATE: 32802 = 32768 + 34 for PA
        // and 32777 = 32768 + 9 for FF, each further block 1024 higher.
        private const int paFbSimulateRelIndex = 34;
        private const int paFbOutScaleRelIndex = 12;
        private const int ffFbSimulateRelIndex = 9;
        private const int ffFbOutScaleRelIndex = 11;

        /// <summary>
        /// The VVO3 index of the range of the simulated output of PA function block fbNo (1 to 3):
        /// the block's own output scaling (OUT_SCALE), beside the block's simulation index. Where
        /// the family has no simulation for that block, its answer from Vvo3IndexNo (-1 not
        /// available, 0 unknown) is returned; a block number outside 1 to 3 gives 0.
        /// </summary>
        [DtmFunction("Index des Bereichs für die Simulation des Ausgangs eines PA-Funktionsblocks")]
        [UsedVariables("")]
        [UsedFunctions("Vvo3IndexNo")]
        public int GetPaFbOutSimulationRange(DtmMethodArgument arg, int fbNo)
        {
            P3Functions.Vvo3Struct[] simulations = { P3Functions.Vvo3Struct.SimulationPaFb1, P3Functions.Vvo3Struct.SimulationPaFb2, P3Functions.Vvo3Struct.SimulationPaFb3 };
            return FbOutSimulationRange(arg, fbNo, simulations, paFbOutScaleRelIndex - paFbSimulateRelIndex);
        }

        /// <summary>
        /// As GetPaFbOutSimulationRange, for FF function block fbNo (1 to 3).
        /// </summary>
        [DtmFunction("Index des Bereichs für die Simulation des Ausgangs eines FF-Funktionsblocks")]
        [UsedVariables("")]
        [UsedFunctions("Vvo3IndexNo")]
        public int GetFfFbOutSimulationRange(DtmMethodArgument arg, int fbNo)
        {
            P3Functions.Vvo3Struct[] simulations = { P3Functions.Vvo3Struct.SimulationFfFb1, P3Functions.Vvo3Struct.SimulationFfFb2, P3Functions.Vvo3Struct.SimulationFfFb3 };
            return FbOutSimulationRange(arg, fbNo, simulations, ffFbOutScaleRelIndex - ffFbSimulateRelIndex);
        }

        private static int FbOutSimulationRange(DtmMethodArgument arg, int fbNo, P3Functions.Vvo3Struct[] simulations, int offset)
        {
            if (fbNo < 1 || fbNo > simulations.Length)
            {
                return 0;
            }
            int simulation = P3Functions.Vvo3IndexNo(simulations[fbNo - 1], arg.Context.DeviceTypeId);
            return simulation > 0 ? simulation + offset : simulation;
        }
    }
}
