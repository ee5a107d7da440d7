/*
 * Builds the option lists (SelectionList objects whose item keys are numeric codes written as
 * strings) and the unit-code arrays used to configure FB blocks and their EB source blocks. Each
 * method reads the current settings from arg.Variables, usually by block number, and picks a fixed
 * set of codes. The choices chain together: EbValueList offers BlockDefEB.SensorValues keys,
 * FbTypeList switches on the stored EbValueSel to offer BlockDefFB.FbApplications keys, and
 * FbUnitListPhys, SensorCharacteristicsUnitList and SkalierungsMehListe turn application and
 * sensor type into unit codes. Unit arrays always pass through CheckSiLimited before they are
 * returned or labelled through UnitList. IsCompatibleVersion checks, the ApplicationSel and
 * approval variables, and MaxLtCount widen or narrow several lists.
 */
using System.Collections.Generic;
using System.Data.SqlTypes;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
	/// <summary>
	/// Methods of the DtmLibrary for a device, see help for details.
	/// </summary>
	public partial class MetScanPrMethods : DtmMethodsBase
    {
        #region Messwertauswahl Zeilessenor

        #region Messstellenparameter (Device Setup)

        /// <summary>
        /// FbUnitListPhys
        /// </summary>
        /// <param name="arg">Function Argument</param>
        /// <param name="fbType">FbType</param>
        /// <param name="fbSensorType">FbSensorType</param>
        /// <returns></returns>
        protected int[] FbUnitListPhys(DtmMethodArgument arg, int fbType, int fbSensorType)
        {
            // Fallback result: if no case below matches the application and sensor type, the
            // caller gets this single-element array (after CheckSiLimited). For example, the
            // Pressure application with a Son, Puls, Flex or Cap sensor matches no inner case and
            // ends here.
            var physicalUnits = new int[] { (int)Units.NONE };

            // Selection happens in two steps: first by FB application (the same FbApplications
            // values that FbTypeList offers as keys), then by sensor type. Temperature is the one
            // application that does not switch on the sensor enum.
            switch ((BlockDefFB.FbApplications)fbType)
            {
                // Level and Interface share one unit table. Within it, the Son, Puls, Flex and
                // InterfaceFlex sensors and the Undefined, Dif and HART sensors all receive the
                // same two-code list.
                case BlockDefFB.FbApplications.Level:
                case BlockDefFB.FbApplications.Interface:
                    switch ((BlockDefFB.SensorTypes)fbSensorType)
                    {
                        case BlockDefFB.SensorTypes.Son:
                        case BlockDefFB.SensorTypes.Puls:
                        case BlockDefFB.SensorTypes.Flex:
                        case BlockDefFB.SensorTypes.InterfaceFlex:
                            physicalUnits = new int[] { 45, 44 };
                            break;
                        // Bar sensors get the widest Level/Interface list: ten codes that also
                        // appear in the Pressure application list, followed by the four codes 49,
                        // 48, 45, 44.
                        case BlockDefFB.SensorTypes.Bar:
                            physicalUnits = new int[] {
                                      8, 7, 11, 12, 237, 6, 4, 5, 1, 2,
                                      49, 48, 45, 44
                                      };
                            break;

                        case BlockDefFB.SensorTypes.Cap:
                            physicalUnits = new int[] { 153 };
                            break;
                        case BlockDefFB.SensorTypes.Undefined:
                        case BlockDefFB.SensorTypes.Dif:
                        case BlockDefFB.SensorTypes.HART:
                            physicalUnits = new int[] { 45, 44 };
                            break;
                        case BlockDefFB.SensorTypes.Current:
                            physicalUnits = new int[] { 39 };
                            break;
                    }
                    break;

                // The Generic application gives all non-Current sensor types one shared list. The
                // list depends only on the firmware compatibility check, not on which sensor type
                // it is.
                case BlockDefFB.FbApplications.Generic:
                    switch ((BlockDefFB.SensorTypes)fbSensorType)
                    {
                        case BlockDefFB.SensorTypes.Undefined:
                        case BlockDefFB.SensorTypes.Bar:
                        case BlockDefFB.SensorTypes.Dif:
                        case BlockDefFB.SensorTypes.Son:
                        case BlockDefFB.SensorTypes.Puls:
                        case BlockDefFB.SensorTypes.Flex:
                        case BlockDefFB.SensorTypes.Cap:
                        case BlockDefFB.SensorTypes.HART:
                        case BlockDefFB.SensorTypes.InterfaceFlex:
                            // The version check runs on the MetScanPrMethods instance registered
                            // for the argument's function namespace, not on this. When it passes,
                            // the list gains the codes 92 to 106 and 240 and 241. Otherwise both
                            // lists hold the same codes.
                            if ((DtmMethodsBase.GetFunctionsByNamespace(arg.Context.FunctionNameSpace) as MetScanPrMethods).IsCompatibleVersion("S", arg.Variables))
                            {
                                physicalUnits = new int[]{49, 48, 45, 47, 44,
                                      8, 7, 11, 12, 237, 6, 4, 5, 1, 3, 2, 13,
                                      41, 236, 43, 113, 40, 112,
                                      61, 62, 63,
                                      24, 17, 138, 28, 131, 19, 73, 74, 75, 80, 81, 82, 22, 16, 136, 26, 15, 130,
                                      92, 96, 91, 95, 97, 94, 93, 98, 99, 101, 103, 102, 105, 106, 104,
                                      39, 57, 251, 240, 241, 153,
                                      32, 33, 35 };
                            }
                            else
                            {
                                // Same order as the "S" list, but without the block 92…104 and
                                // without 240 and 241.
                                physicalUnits = new int[]{49, 48, 45, 47, 44,
                                      8, 7, 11, 12, 237, 6, 4, 5, 1, 3, 2, 13,
                                      41, 236, 43, 113, 40, 112,
                                      61, 62, 63,
                                      24, 17, 138, 28, 131, 19, 73, 74, 75, 80, 81, 82, 22, 16, 136, 26, 15, 130,
                                      39, 57, 251, 153,
                                      32, 33, 35 };
                            }
                            break;
                        // Current sensors map to the single code 39 in every application that
                        // handles them: Level, Interface, Generic, Pressure and Flow.
                        case BlockDefFB.SensorTypes.Current:
                            physicalUnits = new int[] { 39 };
                            break;
                    };
                    break;
                // Pressure only handles Undefined, Bar, Dif, HART and Current. Any other sensor
                // type leaves the Units.NONE fallback in place.
                case BlockDefFB.FbApplications.Pressure:
                    switch ((BlockDefFB.SensorTypes)fbSensorType)
                    {
                        case BlockDefFB.SensorTypes.Undefined:
                        case BlockDefFB.SensorTypes.Bar:
                        case BlockDefFB.SensorTypes.Dif:
                        case BlockDefFB.SensorTypes.HART:
                            physicalUnits = new int[] { 8, 7, 11, 12, 237, 6, 4, 5, 1, 2 };
                            break;
                        case BlockDefFB.SensorTypes.Current:
                            physicalUnits = new int[] { 39 };
                            break;

                    };
                    break;

                case BlockDefFB.FbApplications.Flow:
                    switch ((BlockDefFB.SensorTypes)fbSensorType)
                    {
                        case BlockDefFB.SensorTypes.Son:
                        case BlockDefFB.SensorTypes.Puls:
                        case BlockDefFB.SensorTypes.Flex:
                        case BlockDefFB.SensorTypes.InterfaceFlex:
                            physicalUnits = new int[] { 45, 44 };
                            break;
                        // For a Bar sensor under Flow, the result of CheckIfDifDurchfluss decides
                        // the list. When it is true, the four leading codes 49, 48, 45, 44 are
                        // dropped, so only the ten pressure-table codes remain.
                        case BlockDefFB.SensorTypes.Bar:
                            if (CheckIfDifDurchfluss(arg))
                            {
                                physicalUnits = new int[] { 8, 7, 11, 12, 237, 6, 4, 5, 1, 2 };
                            }
                            else
                            {
                                physicalUnits = new int[] { 49, 48, 45, 44,
                                      8, 7, 11, 12, 237, 6, 4, 5, 1, 2 };
                            }
                            break;
                        case BlockDefFB.SensorTypes.Cap:
                            physicalUnits = new int[] { 153 };
                            break;
                        case BlockDefFB.SensorTypes.Undefined:
                        case BlockDefFB.SensorTypes.Dif:
                        case BlockDefFB.SensorTypes.HART:
                            physicalUnits = new int[] { 49, 48, 45, 44,
                                      8, 7, 11, 12, 237, 6, 4, 5, 1, 2 };
                            break;
                        case BlockDefFB.SensorTypes.Current:
                            physicalUnits = new int[] { 39 };
                            break;
                    };
                    break;

                // Temperature compares the raw fbSensorType with 10 instead of using the
                // SensorTypes enum. For example, fbSensorType 10 gives {39}, and any other value
                // gives the three codes 32, 33, 35.
                case BlockDefFB.FbApplications.Temperature:
                    if (fbSensorType == 10)
                    {
                        physicalUnits = new int[] { 39 };
                    }
                    else
                    {
                        physicalUnits = new int[] { 32, 33, 35 };
                    }
                    break;
            }

            // Every path, including the NONE fallback, goes through CheckSiLimited. Its result
            // replaces the array, so callers never see the unfiltered list.
            physicalUnits = this.CheckSiLimited(physicalUnits, arg);
            return physicalUnits;
        }

        /// <summary>
        /// Liste der möglichen Sensormessgrößen eines EBs zur Messstelle definiert durch arg.BlockNo(=FB-Nr!)
        /// </summary>
        /// <param name="arg">Funktion</param>
		/// <param name="application">Anwendung der Messstelle</param>
        /// <param name="openChannelType">Openchanneltyp</param>
        /// <returns></returns>
        [DtmFunction("")]
        [UsedVariables("FbType,FbApplication,FbOpenChannelType")]
        [UsedFunctions("")]
        public SelectionList SensorCharacteristicsUnitList(DtmMethodArgument arg, int application, int openChannelType)
        {
            // Builds the unit list for sensor characteristics. application and openChannelType
            // come from the caller, while fbType is read from the FB block arg.BlockNo. An
            // application value other than 0, 1 or 2, or application 0 with an fbType other than
            // Level, Pressure or Generic, leaves the Units.NONE fallback.
            SelectionList selectionList = new SelectionList();

            // ValueInt is read from the FbType variable of this block. The value is cast to
            // FbApplications below, so it must use the same numbering.
            int fbType = arg.Variables.GetVariable("FbType", VariableType.Fb, arg.BlockNo).ValueInt;
            var physicalUnits = new int[] { (int)Units.NONE };

            switch (application)
            {
                // Application 0 picks the list by FB application type. For example, a Level FB
                // gets the five codes 49, 48, 45, 47, 44, then twelve pressure-table codes, then
                // 39.
                case 0:
                    switch ((BlockDefFB.FbApplications)fbType)
                    {
                        case BlockDefFB.FbApplications.Level:
                            physicalUnits = new int[] { 49, 48, 45, 47, 44,
                                                        8, 7, 11, 12, 237, 6, 4, 5, 1, 3, 2, 13,
                                                        39 };
                            break;

                        case BlockDefFB.FbApplications.Pressure:
                            physicalUnits = new int[] { 8, 7, 11, 12, 237, 6, 4, 5, 1, 3, 2, 13,
                                                        39 };
                            break;

                        case BlockDefFB.FbApplications.Generic:
                            physicalUnits = new int[] { 49, 48, 45, 47, 44,
                                                        8, 7, 11, 12, 237, 6, 4, 5, 1, 3, 2, 13,
                                                        41, 236, 43, 113, 40, 112,
                                                        61, 62, 63,
                                                        24, 17, 138, 28, 131, 19, 73, 74, 75, 80, 81, 82, 22, 16, 136, 26, 15, 130,
                                                        39, 106, 57, 251, 153,
                                                        32, 33, 35 };
                            break;
                    }
                    break;
                case 1:
                    // Application 1 depends only on openChannelType. The value 9 narrows the list
                    // to {45, 44}; any other value gives five codes. 9 is the key
                    // FbOpenChannelTypeList offers for the Weir preselection.
                    if (openChannelType == 9)
                    {
                        physicalUnits = new int[] { 45,
                                                    44 };
                    }
                    else
                    {
                        physicalUnits = new int[] { 49,
                                                    48,
                                                    45,
                                                    47,
                                                    44 };
                    }
                    break;
                case 2:
                    // Application 2 returns a fixed list that does not depend on fbType or
                    // openChannelType.
                    physicalUnits = new int[] { 49, 48, 45, 47, 44,
                                                8, 7, 11, 12, 237, 6, 4, 5, 1, 2, 13 };
                    break;
            }
            physicalUnits = this.CheckSiLimited(physicalUnits, arg);
            // UnitList(2) supplies the display text. Every code becomes one item with the code
            // itself as its key, in array order. For example, {45, 44} gives the keys "45" then
            // "44".
            var unitList = new UnitList(2);
            for (int i = 0; i < physicalUnits.Length; i++)
            {
                selectionList.Items.Add(new SelctionListItem(physicalUnits[i].ToString(), unitList.Unit(physicalUnits[i])));
            }
            return selectionList;
        }
        #endregion

        #region Anwendung

        /// <summary>
        /// Liste der möglichen Sensormessgrößen eines EBs zur Messstelle definiert durch arg.BlockNo(=FB-Nr!)
        /// </summary>
        /// <param name="arg">Funktion</param>
		/// <returns>Liste ber FbTyp</returns>
		[DtmFunction("")]
        [UsedVariables("FbSourceBlock,EbValueSel")]
        [UsedFunctions("")]
        public virtual SelectionList FbTypeList(DtmMethodArgument arg)
        {
            // Offers the possible FB applications for the measuring point arg.BlockNo. It first
            // follows FbSourceBlock to the EB block and reads that block's EbValueSel. The item
            // keys are BlockDefFB.FbApplications values, which FbUnitListPhys later switches on as
            // fbType.
            SelectionList selectionList = new SelectionList();

            // Both lookups use int.Parse on ValueStr, so a stored value that is not an integer
            // string throws a FormatException instead of producing an empty list.
            int sourceBlock = int.Parse(arg.Variables.GetVariable("FbSourceBlock", VariableType.Fb, arg.BlockNo).ValueStr);
            // The EB variable is looked up under the source block number just parsed, not under
            // arg.BlockNo.
            int ebValue = int.Parse(arg.Variables.GetVariable("EbValueSel", VariableType.Eb, sourceBlock).ValueStr);
            switch ((BlockDefEB.SensorValues)ebValue)
            {
                // For physical values, and for DistLevelFlex67, the FB's own sensor type decides
                // which applications are offered. The other EB values ignore the sensor type.
                case BlockDefEB.SensorValues.DistLevelFlex67:
                case BlockDefEB.SensorValues.Phys:
                    int sensorType = int.Parse(arg.Variables.GetVariable("FbSensorType", VariableType.Fb, arg.BlockNo).ValueStr);
                    switch ((BlockDefFB.SensorTypes)sensorType)
                    {
                        // Son, Puls and Flex always offer Level, and offer Flow only when
                        // FlowMeasurementAllowed returns true.
                        case BlockDefFB.SensorTypes.Son:
                        case BlockDefFB.SensorTypes.Puls:
                        case BlockDefFB.SensorTypes.Flex:
                            selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Level).ToString(), arg.Dictionary.Text("4331")));
                            if (this.FlowMeasurementAllowed(arg))
                            {
                                selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Flow).ToString(), arg.Dictionary.Text("57")));
                            }

                            break;

                        // InterfaceFlex offers Interface instead of Flow. Interface is gated by
                        // InterfaceMeasurementAllowed.
                        case BlockDefFB.SensorTypes.InterfaceFlex:
                            selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Level).ToString(), arg.Dictionary.Text("4331")));
                            if (this.InterfaceMeasurementAllowed(arg))
                            {
                                selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Interface).ToString(), arg.Dictionary.Text("3517")));
                            }
                            break;

                        case BlockDefFB.SensorTypes.Bar:
                            // For Bar, the device-wide ApplicationSel restricts the choice. Both
                            // the interface and the pressure application types leave Pressure as
                            // the only entry. Any other setting offers Level and Pressure, plus
                            // Flow when FlowMeasurementAllowed returns true.
                            if (arg.Variables.GetVariable("ApplicationSel").ValueInt == (int)BlockDefFB.FbApplicationTypes.Interfacempplication)
                            {
                                selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Pressure).ToString(), arg.Dictionary.Text("2913")));
                            }
                            else if (arg.Variables.GetVariable("ApplicationSel").ValueInt == (int)BlockDefFB.FbApplicationTypes.Pressuremplication)
                            {
                                selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Pressure).ToString(), arg.Dictionary.Text("2913")));
                            }
                            else
                            {
                                selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Level).ToString(), arg.Dictionary.Text("4331")));
                                selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Pressure).ToString(), arg.Dictionary.Text("2913")));

                                if (this.FlowMeasurementAllowed(arg))
                                {
                                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Flow).ToString(), arg.Dictionary.Text("57")));
                                }
                            }

                            break;

                        case BlockDefFB.SensorTypes.Cap:
                            selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Level).ToString(), arg.Dictionary.Text("4331")));
                            if (this.FlowMeasurementAllowed(arg))
                            {
                                selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Flow).ToString(), arg.Dictionary.Text("57")));
                            }
                            break;
                        // Current offers Generic only when ApprovalWhg is stored as the string
                        // "0". Level and Pressure are always offered, and Flow is offered when
                        // allowed. Generic, when present, comes first.
                        case BlockDefFB.SensorTypes.Current:
                            if (arg.Variables.GetVariable("ApprovalWhg").ValueStr == "0")
                            {
                                selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Generic).ToString(), arg.Dictionary.Text("6072")));
                            }

                            selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Level).ToString(), arg.Dictionary.Text("4331")));
                            selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Pressure).ToString(), arg.Dictionary.Text("2913")));
                            if (this.FlowMeasurementAllowed(arg))
                            {
                                selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Flow).ToString(), arg.Dictionary.Text("57")));
                            }

                            break;
                        // Sensor types without a case here (Undefined, Dif, HART and any unknown
                        // value) produce a single Undefined entry, so the list is never empty for
                        // the Phys and DistLevelFlex67 values.
                        default:
                            selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Undefined).ToString(), arg.Dictionary.Text("4709")));
                            break;
                    }
                    break;
                // The four derived EB values offer Generic plus, when allowed, Flow. These items
                // pass the enum as an int rather than a string like the other branches, but they
                // use the same keys.
                case BlockDefEB.SensorValues.Primary:
                case BlockDefEB.SensorValues.Secondary:
                case BlockDefEB.SensorValues.Third:
                case BlockDefEB.SensorValues.Forth:
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Generic), arg.Dictionary.Text("6072")));
                    if (this.FlowMeasurementAllowed(arg))
                    {
                        selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Flow), arg.Dictionary.Text("57")));
                    }
                    break;
                // A temperature EB value allows only the Temperature application. EB values with
                // no case here return an empty list.
                case BlockDefEB.SensorValues.Temp:
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Temperature).ToString(), arg.Dictionary.Text("19")));
                    break;
            }
            return selectionList;
        }

        /// <summary>
        /// Messstelle: Anwendung=OpenChannel: OpenChannelType PreSelection
        /// </summary>
        /// <param name="arg">DtmMethodArgument</param>
        /// <returns>Liste</returns>
        public SelectionList FbOpenChannelTypePreSelectionList(DtmMethodArgument arg)
        {
            // Returns five fixed preselection entries with the keys "1" to "5". The chosen key is
            // passed as preselection to FbOpenChannelTypeList.
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("1", arg.Dictionary.Text("Jonas_sId_160301_082614")), //Berechnung
                    new SelctionListItem("2", arg.Dictionary.Text("Jonas_sId_160301_082630")), //Messung
                    new SelctionListItem("3", arg.Dictionary.Text("Jonas_sId_160301_082644")), //Gerinne
                    new SelctionListItem("4", arg.Dictionary.Text("Jonas_sId_160301_082704")),  // Wehr
                    new SelctionListItem("5", arg.Dictionary.Text("Jonas_sId_160301_082723")) // Externe
                }
            };
        }


        /// <summary>
        /// Formel anhand der Presellection und des Source Block Types auswählen
        /// </summary>
        /// <param name="arg"></param>
        /// <param name="preselection"></param>
        /// <returns></returns>
        public SelectionList FbOpenChannelTypeList(DtmMethodArgument arg, int preselection)
        {
            // Starts at 0 so that the Cap checks below pass when no FbType variable exists for
            // this block. In that case both the Slot and the Weir entries are offered.
            int measurmentType = 0;
            // GetVariable returning null is used here as the test for whether an FB block is
            // present. Only then is the sensor type read.
            if (arg.Variables.GetVariable("FbType", VariableType.Fb, arg.BlockNo) != null)
            {
                // The sensor type is taken from FB block 1, while the presence check above uses
                // arg.BlockNo.
                measurmentType = arg.Variables.GetVariable("FbSensorType", VariableType.Fb, 1).ValueInt;
            }

            var selectionList = new SelectionList();

            // preselection is compared with BlockDefFB.FbOpenChannelPreSelection values. An
            // unknown value gives an empty list.
            switch (preselection)
            {
                // Calculation offers four formula keys, and the item order (6, 5, 8, 3) is the
                // display order. Key 3 also appears in Linearisierung.
                case (int)BlockDefFB.FbOpenChannelPreSelection.Calculation:
                    selectionList.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("11062")));
                    selectionList.Items.Add(new SelctionListItem("5", arg.Dictionary.Text("11072"))); // Rechtecke mit Grundschwelle
                    selectionList.Items.Add(new SelctionListItem("8", arg.Dictionary.Text("3014"))); //Thomson-Wehr
                    selectionList.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("tobias_sId_48")));
                    break;

                case (int)BlockDefFB.FbOpenChannelPreSelection.Measurement:
                    selectionList.Items.Add(new SelctionListItem("241", arg.Dictionary.Text("Jonas_sId_160301_082432"))); // Venturi-Troppener ISO 4359 H5/DIN 19559 1-3
                    selectionList.Items.Add(new SelctionListItem("242", arg.Dictionary.Text("Jonas_sId_160301_082450"))); // Venturi-K.Spaeter ISO 4359
                    selectionList.Items.Add(new SelctionListItem("243", arg.Dictionary.Text("Jonas_sId_160301_165558"))); // Venturi-10-er (10HC)ISO 4359:
                    selectionList.Items.Add(new SelctionListItem("244", arg.Dictionary.Text("Jonas_sId_160301_082520"))); // Venturi-Limerinck ISO 4359
                    selectionList.Items.Add(new SelctionListItem("245", arg.Dictionary.Text("Jonas_sId_160301_082532"))); // Venturi-Parshall
                    selectionList.Items.Add(new SelctionListItem("246", arg.Dictionary.Text("Jonas_sId_160301_082545"))); // Venturi-Skhalin DIN 19559 1-3
                    break;

                // With a Cap sensor, Slot and Weir both yield an empty list. Otherwise each yields
                // a single formula key, 10 for Slot and 9 for Weir.
                case (int)BlockDefFB.FbOpenChannelPreSelection.Slot:
                    if (measurmentType != (int)BlockDefFB.SensorTypes.Cap)
                    {
                        selectionList.Items.Add(new SelctionListItem("10", arg.Dictionary.Text("tobias_sId_772"))); // Trapez
                    }

                    break;

                case (int)BlockDefFB.FbOpenChannelPreSelection.Weir:
                    if (measurmentType != (int)BlockDefFB.SensorTypes.Cap)
                    {
                        selectionList.Items.Add(new SelctionListItem("9", arg.Dictionary.Text("tobias_sId_771"))); // Vollkommener Überfall
                    }
                    break;

                case (int)BlockDefFB.FbOpenChannelPreSelection.External:
                    // One entry per external source, using keys starting at 128. For example,
                    // MaxLtCount 3 gives the keys "128", "129", "130", labelled with text "6007"
                    // filled with 1, 2 and 3. MaxLtCount 0 or less gives an empty list.
                    for (int i = 0; i < arg.Variables.GetVariable("MaxLtCount").ValueInt; i++)
                    {
                        //nur FB-Types als Signalquelle zulässig
                        string key = (128 + i).ToString();
                        selectionList.Items.Add(new SelctionListItem(key, arg.Dictionary.Text("6007", (i + 1).ToString()))); // LT
                    }

                    break;
            }
            return selectionList;
        }
        #endregion

        #region EB-Konfiguration

        /// <summary>
        /// Liste der möglichen Sensormessgrößen eines EBs zur Messstelle definiert durch arg.BlockNo(=FB-Nr!)
        /// </summary>
        /// <param name="arg">Funktion</param>
		/// <returns>ValueList</returns>
		[DtmFunction("Liste der möglichen Sensormessgrößen eines EBs zur Messstelle definiert durch arg.BlockNo(=FB-Nr!)")]
        [UsedVariables("FbSourceBlock,EbSensorTypeSel,ApplicationSel,ApprovalWhg")]
        [UsedFunctions("")]
        public virtual SelectionList EbValueList(DtmMethodArgument arg)
        {
            // Offers the selectable EB measured values for the EB block that FbSourceBlock points
            // to. The choice depends on that EB's EbSensorTypeSel. Each key is a
            // BlockDefEB.SensorValues value, the same set FbTypeList switches on when it reads
            // EbValueSel.
            SelectionList selectionList = new SelectionList();

            int sourceBlock = int.Parse(arg.Variables.GetVariable("FbSourceBlock", VariableType.Fb, arg.BlockNo).ValueStr);
            // Like in FbTypeList, both values go through int.Parse, and the sensor type is read
            // under the source block number, not arg.BlockNo.
            int typeSel = int.Parse(arg.Variables.GetVariable("EbSensorTypeSel", VariableType.Eb, sourceBlock).ValueStr);

            switch ((BlockDefFB.SensorTypes)typeSel)
            {
                // Son, Puls and Flex offer the physical value (text "8") followed by the four
                // derived values Primary to Forth.
                case BlockDefFB.SensorTypes.Son:
                case BlockDefFB.SensorTypes.Puls:
                case BlockDefFB.SensorTypes.Flex:
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Phys).ToString(), arg.Dictionary.Text("8")));
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Primary).ToString(), arg.Dictionary.Text("6112")));
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Secondary).ToString(), arg.Dictionary.Text("6113")));
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Third).ToString(), arg.Dictionary.Text("6114")));
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Forth).ToString(), arg.Dictionary.Text("6115")));
                    break;

                // For InterfaceFlex, the physical value appears only when this FB's FbApprovalWhg
                // is "0". DistLevelFlex67 and the four derived values are always offered.
                case BlockDefFB.SensorTypes.InterfaceFlex:
                    if (arg.Variables.GetVariable("FbApprovalWhg", VariableType.Fb, arg.BlockNo).ValueStr == "0")
                    {
                        selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Phys).ToString(), arg.Dictionary.Text("130")));
                    }

                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.DistLevelFlex67).ToString(), arg.Dictionary.Text("tobias_sId_825")));
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Primary).ToString(), arg.Dictionary.Text("6112")));
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Secondary).ToString(), arg.Dictionary.Text("6113")));
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Third).ToString(), arg.Dictionary.Text("6114")));
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Forth).ToString(), arg.Dictionary.Text("6115")));
                    break;

                // Bar labels its physical value with text "10144". A Temp entry is added between
                // the physical and derived values only when FbApprovalWhg is "0" and
                // ApplicationSel is not the interface application type.
                case BlockDefFB.SensorTypes.Bar:
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Phys).ToString(), arg.Dictionary.Text("10144")));
                    if (arg.Variables.GetVariable("FbApprovalWhg", VariableType.Fb, arg.BlockNo).ValueStr == "0" && arg.Variables.GetVariable("ApplicationSel").ValueInt != (int)BlockDefFB.FbApplicationTypes.Interfacempplication)
                    {
                        selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Temp).ToString(), arg.Dictionary.Text("19")));
                    }
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Primary).ToString(), arg.Dictionary.Text("6112")));
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Secondary).ToString(), arg.Dictionary.Text("6113")));
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Third).ToString(), arg.Dictionary.Text("6114")));
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Forth).ToString(), arg.Dictionary.Text("6115")));
                    break;

                case BlockDefFB.SensorTypes.Cap:
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Phys).ToString(), arg.Dictionary.Text("176")));
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Primary).ToString(), arg.Dictionary.Text("6112")));
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Secondary).ToString(), arg.Dictionary.Text("6113")));
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Third).ToString(), arg.Dictionary.Text("6114")));
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Forth).ToString(), arg.Dictionary.Text("6115")));
                    break;
                // Dif and HART offer no physical value, only the four derived values.
                case BlockDefFB.SensorTypes.Dif:
                case BlockDefFB.SensorTypes.HART:
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Primary).ToString(), arg.Dictionary.Text("6112")));
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Secondary).ToString(), arg.Dictionary.Text("6113")));
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Third).ToString(), arg.Dictionary.Text("6114")));
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Forth).ToString(), arg.Dictionary.Text("6115")));
                    break;
                // Current offers only its physical value, and Undefined offers only an Undefined
                // entry. A sensor type with no case returns an empty list.
                case BlockDefFB.SensorTypes.Current:
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Phys).ToString(), arg.Dictionary.Text("7059")));
                    break;
                case BlockDefFB.SensorTypes.Undefined:
                    selectionList.Items.Add(new SelctionListItem(((int)BlockDefEB.SensorValues.Undefined).ToString(), arg.Dictionary.Text("6071")));
                    break;
            }
            return selectionList;
        }

        #endregion

        #region Linearisierung
        /// <summary>
        /// Linearisierung
        /// </summary>
        /// <param name="arg">Funktion</param>     
		/// <returns>Übersicht über mögliche Linearisierungsarten</returns>     
		[DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override SelectionList Linearisierung(DtmMethodArgument arg)
        {
            
            // Lists the linearisation types. The set depends on CheckIfDifDurchfluss, and both
            // branches end with the external sources keyed 128 and up.
            SelectionList selectionList = new SelectionList();

            // When CheckIfDifDurchfluss is true, only linear, key 3 (when an FB block exists) and
            // the external sources are offered. The vessel, pulse and open-channel formula keys 1,
            // 2, 6, 5 and 8 are left out.
            if (CheckIfDifDurchfluss(arg))
            {
                selectionList.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("3003"))); // Linear (0-100)
                // As in FbOpenChannelTypeList, a null FbType lookup for arg.BlockNo means no FB
                // block, so key 3 is omitted.
                if (arg.Variables.GetVariable("FbType", VariableType.Fb, arg.BlockNo) != null)
                {
                    selectionList.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("tobias_sId_48")));
                }
                // Same key scheme as the External preselection: index i becomes the key 128+i, and
                // the label is text "6007" with i+1.
                for (int i = 0; i < arg.Variables.GetVariable("MaxLtCount").ValueInt; i++)
                {
                    //nur FB-Types als Signalquelle zulässig 
                    string key = (128 + i).ToString();
                    selectionList.Items.Add(new SelctionListItem(key, arg.Dictionary.Text("6007", (i + 1).ToString()))); // LT
                }
            }

            else
            {
                // Without the differential-flow case, keys 6, 5 and 8 match the Calculation
                // formulas in FbOpenChannelTypeList. Items appear in insertion order, not key
                // order.
                selectionList.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("3003"))); // Linear (0-100)
                selectionList.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("3004"))); // Behälter
                selectionList.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("1039"))); // Impulslinearisierung
                selectionList.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("11062")));
                selectionList.Items.Add(new SelctionListItem("5", arg.Dictionary.Text("11072"))); //Rechteckgerinne mit Grundschwelle
                if (arg.Variables.GetVariable("FbType", VariableType.Fb, arg.BlockNo) != null)
                {
                    selectionList.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("tobias_sId_48")));
                }
                selectionList.Items.Add(new SelctionListItem("8", arg.Dictionary.Text("3014"))); //Thomsonwehr
                for (int i = 0; i < arg.Variables.GetVariable("MaxLtCount").ValueInt; i++)
                {
                    //nur FB-Types als Signalquelle zulässig 
                    string key = (128 + i).ToString();
                    selectionList.Items.Add(new SelctionListItem(key, arg.Dictionary.Text("6007", (i + 1).ToString()))); // LT
                }
            }

            return selectionList;
        }
        /// <summary>
        /// Eingangszuordnung Differenzmessung
        /// </summary>
        /// <param name="arg">Funktion</param>     
		/// <returns>Übersicht über mögliche Referenzierungsarten</returns>
		[DtmFunction("Eingangszuordnung Differenzmessung")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual SelectionList FbDifferenceSelection(DtmMethodArgument arg)
        {
            // Relative input ("2") is always offered. Absolute input ("1") is added before it only
            // when ApplicationSel is neither the interface nor the pressure application type.
            SelectionList selectionList = new SelectionList();

            if (arg.Variables.GetVariable("ApplicationSel").ValueInt != (int)BlockDefFB.FbApplicationTypes.Interfacempplication && arg.Variables.GetVariable("ApplicationSel").ValueInt != (int)BlockDefFB.FbApplicationTypes.Pressuremplication)
            {
                selectionList.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("6073"))); //Messwerteingang absolut
            }

            selectionList.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("6095"))); //Messwerteingang relativ

            return selectionList;
        }
        /// <summary>
        /// Messwertauswahl Differenzmessung
        /// </summary>
        /// <param name="arg">DtmMethodArgument arg</param> 
		/// <returns>SelectionList &lt;int&gt;</returns> 
		[DtmFunction("Messwertauswahl Differenzmessung")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual SelectionList FbValueSelList(DtmMethodArgument arg)
        {
            // Builds the value choices for a difference measurement from EB blocks 1 and 2 and FB
            // blocks 1 and 2. Block numbers are fixed here, not taken from arg.BlockNo.
            SelectionList selectionList = new SelectionList();

            //Sekundärfunktion Differenzmessung
            if (arg.Context.DeviceTypeId != "160625")
            {
                // Any device type other than "160625" gets an empty list. That includes skipping
                // the scaling and temperature entries further down, because of this early return.
                return selectionList;
            }
            else
            {
                // Percent and linearised percent are always offered for this device type. Their
                // keys are MeasurementSelection values passed as ints, with fixed labels rather
                // than dictionary texts.
                selectionList.Items.Add(new SelctionListItem((int)MeasurementSelection.Percent, "%")); //Prozent
                selectionList.Items.Add(new SelctionListItem((int)MeasurementSelection.LinearisedPercent, "lin%")); //Prozent linearisiert

                // A direct difference is considered only when both EB inputs carry a physical
                // value: Phys or DistLevelFlex67 on each of EB blocks 1 and 2.
                if ((arg.Variables.GetVariable("EbValueSel", VariableType.Eb, 1).ValueInt == (int)BlockDefEB.SensorValues.Phys || (arg.Variables.GetVariable("EbValueSel", VariableType.Eb, 1).ValueInt == (int)BlockDefEB.SensorValues.DistLevelFlex67))
                    && (arg.Variables.GetVariable("EbValueSel", VariableType.Eb, 2).ValueInt == (int)BlockDefEB.SensorValues.Phys || (arg.Variables.GetVariable("EbValueSel", VariableType.Eb, 2).ValueInt == (int)BlockDefEB.SensorValues.DistLevelFlex67)))
                {
                    string key = "a"; // unbekannt
                    // Maps EB 1's sensor type to the dictionary key that names its physical
                    // quantity. Types without a case keep the sentinel "a".
                    switch (arg.Variables.GetVariable("EbSensorTypeSel", VariableType.Eb, 1).ValueInt)
                    {
                        case (int)BlockDefFB.SensorTypes.Bar:
                            key = "10144"; //Pressure
                            break;

                        case (int)BlockDefFB.SensorTypes.Cap:
                            key = "176"; //Es wird die Kapazität der Sensoren verglichen
                            break;

                        case (int)BlockDefFB.SensorTypes.Flex:
                        case (int)BlockDefFB.SensorTypes.InterfaceFlex:
                        case (int)BlockDefFB.SensorTypes.Puls:
                        case (int)BlockDefFB.SensorTypes.Son:
                            key = "8"; //Distance
                            break;
                    }
                    // EB 2 starts with a different sentinel ("b"), so two unmatched sensor types
                    // can never compare equal below.
                    string key2 = "b"; // unbekannt
                    switch (arg.Variables.GetVariable("EbSensorTypeSel", VariableType.Eb, 2).ValueInt)
                    {
                        case (int)BlockDefFB.SensorTypes.Bar:
                            key2 = "10144"; //Pressure
                            break;

                        case (int)BlockDefFB.SensorTypes.Cap:
                            key2 = "176"; //CapAbsolute
                            break;

                        case (int)BlockDefFB.SensorTypes.Flex:
                        case (int)BlockDefFB.SensorTypes.InterfaceFlex:
                        case (int)BlockDefFB.SensorTypes.Puls:
                        case (int)BlockDefFB.SensorTypes.Son:
                            key2 = "8"; //Distance
                            break;
                    }

                    // Diff is offered only when both sensors measure the same kind of quantity.
                    // For example, Flex and Son both map to "8", so Diff is added with that label.
                    // Bar and Cap give "10144" and "176", so no Diff entry is added.
                    if (key == key2)
                    {
                        selectionList.Items.Add(new SelctionListItem((int)MeasurementSelection.Diff, arg.Dictionary.Text(key)));
                    }
                }
                else if (arg.Variables.GetVariable("EbSensorTypeSel", VariableType.Eb, 1).ValueInt == (int)BlockDefFB.SensorTypes.HART
                    && arg.Variables.GetVariable("EbSensorTypeSel", VariableType.Eb, 2).ValueInt == (int)BlockDefFB.SensorTypes.HART)
                {
                    // When the physical-value condition fails but both EB sensors are HART, Diff
                    // is still offered, using text "3804".
                    selectionList.Items.Add(new SelctionListItem((int)MeasurementSelection.Diff, arg.Dictionary.Text("3804")));
                }
            }

            //Messstellen skalieren nicht möglich, wenn die Abgelichenen keine gleichen unit haben
            if (arg.Variables.GetVariable("FbScalingUnitSel", VariableType.Fb, 1).ValueInt == arg.Variables.GetVariable("FbScalingUnitSel", VariableType.Fb, 2).ValueInt)
            {
                // The scaled-signal entry depends only on FB blocks 1 and 2 having the same
                // FbScalingUnitSel value. It is added whether or not a Diff entry was added.
                selectionList.Items.Add(new SelctionListItem((int)MeasurementSelection.ScalingSig, arg.Dictionary.Text("6037"))); //skaliertes signal
            }

            // Temperature difference is offered only when both EB blocks select the Temp value.
            if (arg.Variables.GetVariable("EbValueSel", VariableType.Eb, 1).ValueInt == (int)BlockDefEB.SensorValues.Temp
                && arg.Variables.GetVariable("EbValueSel", VariableType.Eb, 2).ValueInt == (int)BlockDefEB.SensorValues.Temp)
            {
                selectionList.Items.Add(new SelctionListItem((int)MeasurementSelection.Temp, arg.Dictionary.Text("19"))); //Temperatur
            }

            return selectionList;
        }
        #endregion

        #region Skalierung
        /// <summary>
        /// Skalierungsgrößen
        /// </summary>
        /// <param name="arg">Funktion</param>
		/// <returns></returns>
        [DtmFunction("")]
        [UsedVariables("")]
        public override SelectionList SkalierungMessgroesse(DtmMethodArgument arg)
        {
            // Lists the scaling quantities. Keys 0 to 5 are always present, 7 needs the "N"
            // compatibility check and 10 needs "S". These keys are exactly the messgroesse cases
            // that SkalierungsMehListe handles.
            SelectionList selectionlist = new SelectionList();

            selectionlist.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("tobias_sId_130128_134710")));
            selectionlist.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("2611"))); //%Eingang linearisiert
            selectionlist.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("2610"))); //% Eingang unlinearisiert
            selectionlist.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("78"))); // Wert des empfangenen Signals
            selectionlist.Items.Add(new SelctionListItem("4", arg.Dictionary.Text("10144"))); // Druck (einer der Eingänge!)
            selectionlist.Items.Add(new SelctionListItem("5", arg.Dictionary.Text("57")));

            // The two version checks are independent, so a device can get 7, 10, both or neither.
            // When both apply, 7 is listed before 10.
            if (this.IsCompatibleVersion("N", arg.Variables))
            {
                selectionlist.Items.Add(new SelctionListItem("7", arg.Dictionary.Text("19"))); //Sensor-Temperatur (Sensor1 bei Differenz-messumformern)
            }

            if (this.IsCompatibleVersion("S", arg.Variables))
            {
                selectionlist.Items.Add(new SelctionListItem("10", arg.Dictionary.Text("2914")));
            }
            return selectionlist;
        }


        /// <summary>
        /// Skalierungseinheiten
        /// </summary>
        /// <param name="arg">Funktion</param>
        /// <param name="messgroesse">Messgröße für Skalierung</param>
        /// <param name="mode">Modus (offen, beziehungsweise Linearisierung-erfolgt)</param>
		/// <returns></returns>
		[DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("MetScanPrMethods.IsCompatibleVersion,CheckSiLimited")]
        public override SelectionList SkalierungsMehListe(DtmMethodArgument arg, int messgroesse, string mode)
        {
            // Turns the scaling quantity messgroesse (a key from SkalierungMessgroesse) into a
            // labelled unit list. Several cases add extra unit codes when the device passes an "S"
            // or "O" compatibility check. The mode parameter is not read.
            SelectionList selectionList = new SelectionList();

            // Start value only: every path through the switch below assigns a new array, and the
            // default case resets it to {0}.
            int[] physicalUnits = new int[] { 0 };
            ZalvarenSubDeviceId deviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            // Version checks below go through the instance registered for the function namespace.
            // CheckSiLimited is called on this instance.
            MetScanPrMethods m = DtmMethodsBase.GetFunctionsByNamespace(arg.Context.FunctionNameSpace) as MetScanPrMethods;

            switch (messgroesse)
            {
                case 0: //Sensor
                    // Sensor quantity: the "S" check adds 240, 241 and 242 after the base codes 57
                    // and 251.
                    if (m.IsCompatibleVersion("S", arg.Variables))
                    {
                        physicalUnits = new int[] { 57, 251, 240, 241, 242 };
                    }
                    else
                    {
                        physicalUnits = new int[] { 57, 251 };
                    }
                    break;

                case 1: //Sensor linearisiert
                    // Linearised quantity: with "O" the list gains 60, 64, 65 and 125 after the
                    // three base codes. Unlinearised (case 2) likewise gains five codes.
                    if (m.IsCompatibleVersion("O", arg.Variables))
                    {
                        physicalUnits = new int[] { 61, 62, 63, 60, 64, 65, 125 };
                    }
                    else
                    {
                        physicalUnits = new int[] { 61, 62, 63 };
                    }
                    break;

                case 2: //Sensor unlinearisiert
                    if (m.IsCompatibleVersion("O", arg.Variables))
                    {
                        physicalUnits = new int[] { 41, 236, 43, 113, 40, 112, 46, 42, 111, 124, 110 };
                    }
                    else
                    {
                        physicalUnits = new int[] { 41, 236, 43, 113, 40, 112 };
                    }
                    break;

                case 3: //Wert eines Eingangssignals 
                    physicalUnits = new int[] { 49, 48, 45, 47, 44 };
                    break;

                case 4: //Druck
                    physicalUnits = new int[] { 8, 7, 11, 12, 237, 6, 4, 5, 1, 3, 2, 13 };
                    break;

                // Quantity 5: with "O" the list has 44 codes. Otherwise it has 18, which are all
                // contained in the longer list but in a different order.
                case 5:
                    if (m.IsCompatibleVersion("O", arg.Variables))
                    {
                        physicalUnits = new int[] { 24, 17, 138, 25, 28, 131, 19, 29, 80, 81, 82, 83, 22, 16, 136, 235, 23, 26, 15, 130, 27, 132, 133, 134, 135, 137, 18, 30, 31, 70, 71, 72, 73, 74, 75, 76, 84, 85, 86, 87, 88, 77, 78, 79 };
                    }
                    else
                    {
                        physicalUnits = new int[] { 24, 17, 138, 28, 131, 19, 80, 81, 82, 22, 16, 136, 26, 15, 130, 73, 74, 75 };
                    }
                    break;

                case 7: //Temperatur-Sensor (Sensor1 bei Differenz-Messumformern). 
                    physicalUnits = new int[] { 32, 33, 35 };
                    break;

                case 10:
                    physicalUnits = new int[] { 92, 96, 91, 95, 97, 94, 93, 98, 99, 101, 103, 102, 105, 106, 104, 90 };
                    break;

                // An unknown quantity, including 6, 8 and 9, yields {0}, which still passes
                // through CheckSiLimited and becomes one labelled item.
                default:
                    physicalUnits = new int[] { 0 };
                    break;
            }

            physicalUnits = this.CheckSiLimited(physicalUnits, arg);
            // Unlike the other lists here, UnitList is also given the device type id, so labels
            // may differ per device.
            var unitList = new UnitList(2, arg.Context.DeviceTypeId);
            for (int i = 0; i < physicalUnits.Length; i++)
            {
                selectionList.Items.Add(new SelctionListItem(physicalUnits[i].ToString(), unitList.Unit(physicalUnits[i])));
            }

            return selectionList;
        }
        #endregion

        #region Summenzähler


        /// <summary>
        /// Nachkommastellen Summenzähler
        /// </summary>
        /// <returns></returns>
        [DtmFunction("Nachkommastellen Summenzähler")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList FbTotalizerDecimalPointSelList()
        {
            // The key is the number of decimal places of the totalizer display. Each mask holds
            // nine digits in total, so key 3 gives six integer digits and three decimals
            // ("######.###").
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", "#########"),
                    new SelctionListItem("1", "########.#"),
                    new SelctionListItem("2", "#######.##"),
                    new SelctionListItem("3", "######.###"),
                    new SelctionListItem("4", "#####.####")
                }

            };
        }

        /// <summary>
        /// Totalizer Einheiten
        /// </summary>
        /// <param name="arg">Funktion</param>
		/// <returns></returns>
		[DtmFunction("Totalizer Einheiten")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual SelectionList FbTotalizerUnitList(DtmMethodArgument arg)
        {
            // Totalizer units: six base codes, extended by twelve more when the "O" check passes.
            // Every value that ChangeTotalizerUnit can return (other than 0) is in the extended
            // list.
            SelectionList selectionList = new SelectionList();

            // The empty array is always replaced by one of the two branches below.
            int[] physicalUnits = new int[] { };

            if (this.IsCompatibleVersion("O", arg.Variables))
            {
                physicalUnits = new int[] { 41, 236, 43, 113, 40, 112, 46, 42, 111, 124, 110, 61, 62, 63, 60, 64, 65, 125 };
            }
            else
            {
                physicalUnits = new int[] { 41, 236, 43, 113, 40, 112 };
            }

            // Filtered through CheckSiLimited before labelling. A new UnitList(2) is created for
            // each item, and each code becomes one item in array order.
            physicalUnits = this.CheckSiLimited(physicalUnits, arg);
            for (int i = 0; i < physicalUnits.Length; i++)
            {
                var unitList = new UnitList(2);
                selectionList.Items.Add(new SelctionListItem(physicalUnits[i].ToString(), unitList.Unit(physicalUnits[i])));
            }
            return selectionList;
        }


        /// <summary>
        /// Totalizer Einheiten anpassen
        /// </summary>
        /// <param name="skalUnit">Skalierungseinheit</param>
		/// <returns></returns>
		[DtmFunction("Totalizer Einheiten")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public int ChangeTotalizerUnit(int skalUnit)
        {
            // Maps a scaling unit code onto the totalizer unit code of its group. Codes that are
            // already totalizer units map to themselves. For example, 24 returns 41, 29 returns
            // 43, and 236 returns 236.
            int totalizerUnit = 0;
            // Each group lists its target code among its own cases (41, 43, 40, 112, 61, 63, 62,
            // 64, 65), so feeding a result back in returns it unchanged.
            switch (skalUnit)
            {
                case 17:
                case 24:
                case 41:
                case 138:
                    totalizerUnit = 41;
                    break;

                case 19:
                case 28:
                case 29:
                case 43:
                case 131:
                    totalizerUnit = 43;
                    break;

                case 16:
                case 22:
                case 23:
                case 31:
                case 40:
                case 42:
                case 136:
                case 235:
                    totalizerUnit = 40;
                    break;

                case 15:
                case 26:
                case 27:
                case 112:
                case 130:
                    totalizerUnit = 112;
                    break;

                case 61:
                case 73:
                case 74:
                case 75:
                case 76:
                    totalizerUnit = 61;
                    break;

                case 63:
                case 80:
                case 81:
                case 82:
                case 83:
                    totalizerUnit = 63;
                    break;

                case 62:
                case 77:
                case 78:
                case 79:
                    totalizerUnit = 62;
                    break;

                case 64:
                case 84:
                case 85:
                case 86:
                    totalizerUnit = 64;
                    break;

                case 65:
                case 87:
                case 88:
                    totalizerUnit = 65;
                    break;

                // These four codes have no group and are returned as passed in.
                case 60:
                case 113:
                case 125:
                case 236:
                    totalizerUnit = skalUnit;
                    break;

                // Any code not listed above, such as 999, returns 0. This is the same value the
                // method starts with.
                default:
                    totalizerUnit = 0;
                    break;
            }

            return totalizerUnit;
        }


        #endregion

        #endregion
    }
}
