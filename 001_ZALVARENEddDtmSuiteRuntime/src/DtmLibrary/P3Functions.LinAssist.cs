namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Page order of the linearisation assistant's tank calculation. The vessel type
    /// (LinAssist_VesselType) is the tank of GetTankFromVariables: 1 standing cylinder, 2 lying
    /// cylinder, 3 sphere, 4 tank built of segments.
    /// </summary>
    public partial class P3Functions
    {
        /// <summary>
        /// A tank of segments is described on the segment page; every other vessel on the vessel
        /// size page.
        /// </summary>
        [DtmFunction("Nächste Seite des Linearisierungsassistenten: Segmente")]
        [UsedVariables("LinAssist_VesselType")]
        [UsedFunctions("")]
        public bool CheckNextPageLinAssistSegments(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("LinAssist_VesselType").ValueInt == 4;
        }

        /// <summary>
        /// Standing and lying cylinders have ends (upper and lower end pages); a sphere has none.
        /// </summary>
        [DtmFunction("Nächste Seite des Linearisierungsassistenten: Abschlüsse des stehenden/liegenden Zylinders")]
        [UsedVariables("LinAssist_VesselType")]
        [UsedFunctions("")]
        public bool CheckNextPageLinAssistStLyTank(DtmMethodArgument arg)
        {
            int vesselType = arg.Variables.GetVariable("LinAssist_VesselType").ValueInt;
            return vesselType == 1 || vesselType == 2;
        }

        /// <summary>
        /// A lying cylinder with an inclination angle gets the level page of the inclined tank,
        /// where the empty distance follows from the tank height and the socket (position and
        /// length), as InitLinTabManager computes it.
        /// </summary>
        [DtmFunction("Nächste Seite des Linearisierungsassistenten: Füllstand des geneigten liegenden Behälters")]
        [UsedVariables("LinAssist_VesselType,LinAssist_VesselSizeInclinationAngle")]
        [UsedFunctions("")]
        public bool CheckNextPageLinAssistCalcHorizontalTankLevel(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("LinAssist_VesselType").ValueInt == 2
                && arg.Variables.GetVariable("LinAssist_VesselSizeInclinationAngle").ValueDbl > 0;
        }

        /// <summary>
        /// Every other vessel takes the empty distance (LinAssist_EmptyDistance) on its own page.
        /// </summary>
        [DtmFunction("Nächste Seite des Linearisierungsassistenten: Leerdistanz")]
        [UsedVariables("LinAssist_VesselType,LinAssist_VesselSizeInclinationAngle")]
        [UsedFunctions("CheckNextPageLinAssistCalcHorizontalTankLevel")]
        public bool CheckNextPageLinAssistCalcEmptyDistance(DtmMethodArgument arg)
        {
            return !CheckNextPageLinAssistCalcHorizontalTankLevel(arg);
        }

        /// <summary>
        /// Whether the assistant enters the page named in arg.ValueToCheck from the page it is on
        /// (arg.WizardData): after the vessel type either the segment page or the vessel size
        /// page; after the vessel size the end pages of cylinders, and the fading-out page; after
        /// the fading-out page either the empty distance or the inclined tank's level. Links of
        /// other pages follow in their order.
        /// </summary>
        [DtmFunction("Funktion die bestimmt, welche nächste Assistentenseite betreten wird.")]
        [UsedVariables("")]
        [UsedFunctions("CheckNextPageLinAssistSegments,CheckNextPageLinAssistStLyTank,CheckNextPageLinAssistCalcEmptyDistance,CheckNextPageLinAssistCalcHorizontalTankLevel")]
        public override bool LinAssistBranchAction(DtmMethodArgument arg)
        {
            string page = arg.WizardData != null ? arg.WizardData.Name : "";
            switch (page + ">" + arg.ValueToCheck)
            {
                case "LinAssist_Calc_VesselType>LinAssist_Calc_Segment":
                    return CheckNextPageLinAssistSegments(arg);
                case "LinAssist_Calc_VesselType>LinAssist_Calc_VesselSize":
                    return !CheckNextPageLinAssistSegments(arg);
                case "LinAssist_Calc_VesselSize>LinAssist_Calc_UpperEnd":
                    return CheckNextPageLinAssistStLyTank(arg);
                case "LinAssist_FadingOut>LinAssist_Calc_EmptyDistance":
                    return CheckNextPageLinAssistCalcEmptyDistance(arg);
                case "LinAssist_FadingOut>LinAssist_Calc_HorizontalTankLevel":
                    return CheckNextPageLinAssistCalcHorizontalTankLevel(arg);
                default:
                    return base.LinAssistBranchAction(arg);
            }
        }
    }
}
