/*
 * Builds the selection lists and visibility predicates behind a device page for reset commands and
 * measured-value simulation, plus two range limits. Most methods parse a sub-device id from the
 * context's device type id and branch first on its measuring type, then on its bus type.
 * GetParNameSimulationEnableValues names the enable parameters that apply to the device, and
 * GetActiveSimulationName scans them for the first one holding 1. That result decides whether the
 * selection can still be edited, which value the pre-edit writes into
 * SimulationMeasuredValueSelection, and whether SimulationValueVisible hides the value parameters.
 * The string keys used in SimulationMeasuredValueList are the same strings the pre-edit writes and
 * SimulationValueVisible compares, so a key has to be renamed in all three places at once.
 */
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class PlicsMethods : DtmMethodsBase
    {
        /// <summary>
        /// Liste f�r CMD297 Reset Optionen
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("SubDeviceType,ApplicationType")]
        [UsedFunctions("TempValueVisible,ZalvarenSubDeviceId.IsHartDevice,ZalvarenSubDeviceId.IsSVersion")]
        public virtual SelectionList ResetAuswahl(DtmMethodArgument arg)
        {
            // Each item pairs a numeric option code with a localized text looked up by key. Items
            // appear in the order they are added, and the code, not the text, is what a selection
            // stores.
            SelectionList MSel = new SelectionList();
            // Unlike the other methods, which parse arg.Context.DeviceTypeId, this one parses the
            // string in the SubDeviceType variable. The reset list therefore follows whatever
            // value that variable currently holds.
            ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(arg.Variables.GetVariable("SubDeviceType").ValueStr);
            // Only the measuring type chooses the options here; the bus type is never consulted.
            switch (subDeviceId.MeasType)
            {
                // All three pressure types share this branch. Only barDif can add the flow entries
                // further down.
                case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                    MSel.Items.Add(new SelctionListItem(1, arg.Dictionary.Text("4550"))); //Kalibrierung auf Werkseinstellung zur�cksetzen
                    MSel.Items.Add(new SelctionListItem(5, arg.Dictionary.Text("3405"))); //auf F�llstand kalibrieren
                    // Option 13 is added only when TempValueVisible returns true for the current
                    // variable set. The son branch adds it without this check.
                    if (TempValueVisible(arg.Variables))
                    {
                        MSel.Items.Add(new SelctionListItem(13, arg.Dictionary.Text("3410")));//Temperatur simulieren   
                    }  
                    // Both conditions must hold. For example, barDif with ApplicationType 2 yields
                    // codes 1, 5, (13), 20, 19. barDif with any other application type, or barRel
                    // with ApplicationType 2, yields only 1, 5, (13).
                    if( subDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barDif && 
                        arg.Variables.GetVariable("ApplicationType").ValueInt == 2) //Applikation ist Durchfluss (V2)
                    {
                        // Code 20 is added before 19, so it is listed first.
                        MSel.Items.Add(new SelctionListItem(20, arg.Dictionary.Text("editor1_sId_57"))); //auf Durchflussquadratwurzel abgleichen
                        MSel.Items.Add(new SelctionListItem(19, arg.Dictionary.Text("editor1_sId_55"))); //lineare Durchflusskennlinie
                    }
                    break;
                // The cap list stops at the two base options: no temperature entry, no address
                // reset and no access-level check.
                case ZalvarenSubDeviceId.MeasuringTypes.cap:
                    MSel.Items.Add(new SelctionListItem(1, arg.Dictionary.Text("4550"))); //Kalibrierung auf Werkseinstellung zur�cksetzen
                    MSel.Items.Add(new SelctionListItem(5, arg.Dictionary.Text("3405"))); //auf F�llstand kalibrieren
                    break;
                // The son list always includes code 13 and code 7, and it adds code 3 only for
                // service users.
                case ZalvarenSubDeviceId.MeasuringTypes.son:
                    MSel.Items.Add(new SelctionListItem(1, arg.Dictionary.Text("4550"))); //Kalibrierung auf Werkseinstellung zur�cksetzen
                    MSel.Items.Add(new SelctionListItem(5, arg.Dictionary.Text("3405"))); //auf F�llstand kalibrieren
                    MSel.Items.Add(new SelctionListItem(13, arg.Dictionary.Text("3410"))); //Temperatur simulieren                    
                    MSel.Items.Add(new SelctionListItem(7, arg.Dictionary.Text("3346"))); //Adresse auf die Werkseinstellung zur�cksetzen
                    // Sensor reset, option 3, needs at least the ServiceEbene1 access level. Lower
                    // levels get the list without it.
                    if (arg.Context.DtmUser >= DtmContext.DtmUsers.ServiceEbene1)//check if service user
                    {
                        MSel.Items.Add(new SelctionListItem(3, arg.Dictionary.Text("3377"))); //Geber Reset (Neustart des Geber-Programms)
                    }

                    break;
                // flex shares its branch with default. Any measuring type not named above, such as
                // puls or proTrac, also gets codes 1, 5, 7, plus 3 for service users.
                case ZalvarenSubDeviceId.MeasuringTypes.flex:
                default:
                    MSel.Items.Add(new SelctionListItem(1, arg.Dictionary.Text("4550"))); //Kalibrierung auf Werkseinstellung zur�cksetzen
                    MSel.Items.Add(new SelctionListItem(5, arg.Dictionary.Text("3405"))); //auf F�llstand kalibrieren
                    MSel.Items.Add(new SelctionListItem(7, arg.Dictionary.Text("3346"))); //Adresse auf die Werkseinstellung zur�cksetzen
                    // The >= comparison relies on the ordering of the DtmUsers enum. Every level
                    // at or above ServiceEbene1 sees the sensor reset; lower levels get a
                    // three-item list.
                    if (arg.Context.DtmUser >= DtmContext.DtmUsers.ServiceEbene1)//check if service user
                    {
                        MSel.Items.Add(new SelctionListItem(3, arg.Dictionary.Text("3377"))); //Geber Reset (Neustart des Geber-Programms)
                    }
                    break;

            }
            // The list is returned unfiltered. No visibility predicates are attached here, unlike
            // in SimulationMeasuredValueList.
            return MSel;
        }

        #region Eigene Simulation

        /// <summary>
        /// Post Edit f�r die Auswahl des Simulationswertes
        /// </summary>
        [DtmFunction("Post Edit f�r die Auswahl des Simulationswertes")]
        [UsedVariables("SimulationChannelOutState,SimulationChannelOutValue")]
        [UsedFunctions("")]
        public void PostEditSimulationEnabled(DtmMethodArgument arg)
        {
            // Only the bus type matters here. Any bus other than pb matches no case, and the
            // method then changes nothing.
            ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);

            switch (subDeviceId.BusType)
            {
                case ZalvarenSubDeviceId.BusTypes.pb:
                    // Each lookup is checked for null, so a missing variable skips its step
                    // instead of throwing.
                    InstanceVariable varSimulationChannelOutState = arg.Variables.GetVariable("SimulationChannelOutState");
                    if (varSimulationChannelOutState != null)
                    { 
                        // The state is written first, independently of the value copy below. A
                        // missing PaOut still leaves the state set.
                        varSimulationChannelOutState.ValueInt = 72; // SimulationEnabled
                    }
                    // The present PaOut string is copied into the simulation value, seeding it
                    // with the current output. The copy is skipped if either variable is missing.
                    InstanceVariable varPaOut = arg.Variables.GetVariable("PaOut");
                    InstanceVariable varSimulationChannelOutValue = arg.Variables.GetVariable("SimulationChannelOutValue");
                    if (varPaOut != null && varSimulationChannelOutValue != null)
                    {
                        // The copy goes through ValueStr, so the value is transferred in its
                        // string form rather than through ValueInt.
                        varSimulationChannelOutValue.ValueStr = varPaOut.ValueStr;
                    }
                    break;
            }
        }

        /// <summary>
        /// Liste f�r simulierbare Messwerte auf Seite Simulation
        /// </summary>
        [DtmFunction("Liste f�r simulierbare Messwerte auf Seite Simulation")]
        [UsedVariables("")]
        [UsedFunctions("SimulationCurrentVisible,SimulationLevelInterfaceVisible,SimulationPhysicalCapVisible," +
                        "SimulationPhysicalCapLevelVisible,SimulationLevelVisible,SimulationLevelNotVisible,SimulationFlowVisible,SimulationFlowNotVisible," +
                        "SimulationBarDifQVisible,SimulationBarDifLinVisible")]
        [DDExportableList()]            
        public virtual SelectionList SimulationMeasuredValueList(DtmMethodArgument arg)
        {
            // Item keys such as "Physical" or "PaSecVal2" are the strings later stored in
            // SimulationMeasuredValueSelection. SimulationValueVisible compares against exactly
            // these strings.
            SelectionList MSel = new SelectionList();
            ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            // The outer switch is on measuring type and the inner switch on bus type. A
            // combination matched by neither adds nothing and yields an empty list, for example
            // proTrac or any unlisted bus.
            switch (subDeviceId.MeasType)
            {
                case ZalvarenSubDeviceId.MeasuringTypes.puls:
                case ZalvarenSubDeviceId.MeasuringTypes.son:
                case ZalvarenSubDeviceId.MeasuringTypes.flex:
                    // The three HART bus variants share one item set. PROFIBUS (pb) and Foundation
                    // Fieldbus (ff) each get their own keys, prefixed Pa and Ff.
                    switch (subDeviceId.BusType)
                    {
                        case ZalvarenSubDeviceId.BusTypes.hart4L:
                        case ZalvarenSubDeviceId.BusTypes.hart2L1:
                        case ZalvarenSubDeviceId.BusTypes.hart2L2:
                            MSel.Items.Add(new SelctionListItem("Physical", arg.Dictionary.Text("8")));   //Physikalischer Wert in F�llh�he
                            MSel.Items.Add(new SelctionListItem("Percent", arg.Dictionary.Text("9")));    //Prozentwert
                            MSel.Items.Add(new SelctionListItem("LinPercent", arg.Dictionary.Text("11")));   //lin Prozentwert  
                            // AddExt attaches a predicate that is evaluated with arg when the list
                            // is filtered at the end. Here Current survives only when
                            // SimulationCurrentVisible is true, i.e. HartAddress is 0 and the type
                            // is not proTrac.
                            MSel.Items.AddExt(new SelctionListItem("Current", arg.Dictionary.Text("18")), SimulationCurrentVisible, arg); //Stromwert nur bei HART anzeigen
                            break;
                        case ZalvarenSubDeviceId.BusTypes.pb:
                            MSel.Items.Add(new SelctionListItem("PaSecVal2", arg.Dictionary.Text("46"))); //F�llh�he  
                            MSel.Items.Add(new SelctionListItem("PaSecVal1", arg.Dictionary.Text("47"))); //Distanz 
                            MSel.Items.Add(new SelctionListItem("PaFbChannelVal", arg.Dictionary.Text("3764"))); //Kan�le  
                            break;
                        case ZalvarenSubDeviceId.BusTypes.ff:
                            MSel.Items.Add(new SelctionListItem("FfSecVal2", arg.Dictionary.Text("46")));  //F�llh�he
                            MSel.Items.Add(new SelctionListItem("FfSecVal1", arg.Dictionary.Text("47"))); //Distanz 
                            MSel.Items.Add(new SelctionListItem("FfPrimVal", arg.Dictionary.Text("48"))); //F�llstand prim�er Messwert 
                            break;
                    }
                    // This item is added after the bus switch, so it is a candidate for every bus
                    // type in this branch. Its predicate keeps it only for flex with DeviceTypeNo
                    // "67", so puls and son never show it.
                    MSel.Items.AddExt(new SelctionListItem("LevelInterface", arg.Dictionary.Text("2144")), SimulationLevelInterfaceVisible, arg); //Gesamtf�llstand
                    break;
                case ZalvarenSubDeviceId.MeasuringTypes.cap:
                    switch (subDeviceId.BusType)
                    {
                        case ZalvarenSubDeviceId.BusTypes.hart4L:
                        case ZalvarenSubDeviceId.BusTypes.hart2L1:
                        case ZalvarenSubDeviceId.BusTypes.hart2L2:
                            // Two items share the key "Physical" but carry complementary
                            // predicates. With DeviceUnit 153 the text from key "176" remains;
                            // with any other unit the text from "2003" remains. Either way the
                            // stored selection is "Physical".
                            MSel.Items.AddExt(new SelctionListItem("Physical", arg.Dictionary.Text("176")), SimulationPhysicalCapVisible, arg); //physikalischer Wert in F�llh�he  = Mittelwert f�r VEGACAL
                            MSel.Items.AddExt(new SelctionListItem("Physical", arg.Dictionary.Text("2003")), SimulationPhysicalCapLevelVisible,arg); //F�llh�he
                            MSel.Items.Add(new SelctionListItem("Percent", arg.Dictionary.Text("9")));   //Prozentwert
                            MSel.Items.Add(new SelctionListItem("LinPercent", arg.Dictionary.Text("11")));  //Prozentwert lin.
                            // For cap on HART, Percent and LinPercent are unconditional, while
                            // Current follows the same HartAddress rule as the other types.
                            MSel.Items.AddExt(new SelctionListItem("Current", arg.Dictionary.Text("18")), SimulationCurrentVisible, arg); //Stromwert 
                            break;
                        case ZalvarenSubDeviceId.BusTypes.pb:
                            MSel.Items.Add(new SelctionListItem("PaSecVal2", arg.Dictionary.Text("46"))); //Messwert 2 
                            MSel.Items.Add(new SelctionListItem("PaSecVal1", arg.Dictionary.Text("47"))); //Messwert 1  
                            MSel.Items.Add(new SelctionListItem("PaFbChannelVal", arg.Dictionary.Text("3764"))); //Kan�le  
                            break;
                        case ZalvarenSubDeviceId.BusTypes.ff:
                            MSel.Items.Add(new SelctionListItem("FfSecVal2", arg.Dictionary.Text("46"))); //Messwert 2 
                            MSel.Items.Add(new SelctionListItem("FfSecVal1", arg.Dictionary.Text("47"))); //Messwert 1  
                            MSel.Items.Add(new SelctionListItem("FfPrimVal", arg.Dictionary.Text("48"))); //prim�rer Messwert  
                            break;
                    }
                    break;
                // barRel and barAbs share one branch. barDif is handled separately because it has
                // extra flow and linearisation variants.
                case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                    switch (subDeviceId.BusType)
                    {
                        case ZalvarenSubDeviceId.BusTypes.hart4L:
                        case ZalvarenSubDeviceId.BusTypes.hart2L1:
                        case ZalvarenSubDeviceId.BusTypes.hart2L2:
                            // This is another complementary pair on "Physical". LevelValueVisible
                            // decides whether the level text ("2003") or the pressure text
                            // ("10144") is shown.
                            MSel.Items.AddExt(new SelctionListItem("Physical", arg.Dictionary.Text("2003")), SimulationLevelVisible, arg);  //F�llh�he
                            MSel.Items.AddExt(new SelctionListItem("Physical", arg.Dictionary.Text("10144")), SimulationLevelNotVisible, arg);//Differenzdruck
                            MSel.Items.Add(new SelctionListItem("Percent", arg.Dictionary.Text("9")));   //Prozentwert
                            MSel.Items.Add(new SelctionListItem("LinPercent", arg.Dictionary.Text("11")));  //Prozentwert lin.
                            MSel.Items.AddExt(new SelctionListItem("Current", arg.Dictionary.Text("18")), SimulationCurrentVisible, arg); //Stromwert
                            break;
                        case ZalvarenSubDeviceId.BusTypes.pb:
                            MSel.Items.Add(new SelctionListItem("PaSecVal2", arg.Dictionary.Text("46"))); //Messwert 2 
                            MSel.Items.Add(new SelctionListItem("PaSecVal1", arg.Dictionary.Text("47"))); //Messwert 1  
                            MSel.Items.Add(new SelctionListItem("PaFbChannelVal", arg.Dictionary.Text("3764"))); //Kan�le  
                            break;
                        case ZalvarenSubDeviceId.BusTypes.ff:
                            MSel.Items.Add(new SelctionListItem("FfSecVal2", arg.Dictionary.Text("46"))); //Messwert 2 
                            MSel.Items.Add(new SelctionListItem("FfSecVal1", arg.Dictionary.Text("47"))); //Messwert 1  
                            MSel.Items.Add(new SelctionListItem("FfPrimVal", arg.Dictionary.Text("48"))); //prim�rer Messwert  
                            break;
                    }
                    break;
                // barDif on HART has three complementary pairs. Physical switches on
                // LevelValueVisible, Percent on ApplicationType 2, and LinPercent on
                // LinearisationTypeSel. For example, ApplicationType 2 with LinearisationTypeSel 3
                // shows the flow text for Percent and the Q text for LinPercent.
                case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                    switch (subDeviceId.BusType)
                    {
                        case ZalvarenSubDeviceId.BusTypes.hart4L:
                        case ZalvarenSubDeviceId.BusTypes.hart2L1:
                        case ZalvarenSubDeviceId.BusTypes.hart2L2:                            
                            MSel.Items.AddExt(new SelctionListItem("Physical", arg.Dictionary.Text("2003")), SimulationLevelVisible, arg);  //F�llh�he
                            MSel.Items.AddExt(new SelctionListItem("Physical", arg.Dictionary.Text("10139")), SimulationLevelNotVisible, arg); //Differenzdruck
                            // SimulationFlowVisible also checks for barDif, which always holds in
                            // this branch, so only ApplicationType decides between this item and
                            // the next.
                            MSel.Items.AddExt(new SelctionListItem("Percent", arg.Dictionary.Text("editor2_sId_124")), SimulationFlowVisible, arg);   //Durchfluss
                            MSel.Items.AddExt(new SelctionListItem("Percent", arg.Dictionary.Text("9")), SimulationFlowNotVisible, arg);    //Prozentwert
                            MSel.Items.AddExt(new SelctionListItem("LinPercent", arg.Dictionary.Text("editor1_sId_52")), SimulationBarDifQVisible, arg);  //lin Prozentwert f�r ProcessValue f�r Q
                            MSel.Items.AddExt(new SelctionListItem("LinPercent", arg.Dictionary.Text("11")), SimulationBarDifLinVisible, arg);  //lin Prozentwert f�r Linearisation 
                            MSel.Items.AddExt(new SelctionListItem("Current", arg.Dictionary.Text("18")), SimulationCurrentVisible, arg); //Stromwert
                            break;
                        case ZalvarenSubDeviceId.BusTypes.pb:
                            // The keys match those of the other pressure types; only the display
                            // texts differ for barDif on pb.
                            MSel.Items.Add(new SelctionListItem("PaSecVal2", arg.Dictionary.Text("editor1_sId_130"))); //Messwert Q
                            MSel.Items.Add(new SelctionListItem("PaSecVal1", arg.Dictionary.Text("editor1_sId_129"))); //Messwert h  
                            MSel.Items.Add(new SelctionListItem("PaFbChannelVal", arg.Dictionary.Text("3764"))); //Kan�le  
                            break;
                        case ZalvarenSubDeviceId.BusTypes.ff:
                            MSel.Items.Add(new SelctionListItem("FfSecVal2", arg.Dictionary.Text("editor1_sId_130"))); //Messwert Q
                            MSel.Items.Add(new SelctionListItem("FfSecVal1", arg.Dictionary.Text("editor1_sId_129"))); //Messwert h  
                            // This ff pair shares the key "FfPrimVal". The Q predicate and its
                            // negation leave exactly one of the two texts, depending on
                            // ApplicationType and LinearisationTypeSel.
                            MSel.Items.AddExt(new SelctionListItem("FfPrimVal", arg.Dictionary.Text("editor1_sId_114")), SimulationBarDifQVisible, arg);   //Durchfluss
                            MSel.Items.AddExt(new SelctionListItem("FfPrimVal", arg.Dictionary.Text("editor1_sId_128")), SimulationBarDifLinVisible, arg);    //linearisierter F�llstand%
                            break;
                    }

                    break;
            }
            // Filtering evaluates every predicate attached through AddExt. It receives
            // arg.GenerateMaxEnumList, so whether hidden items are dropped also depends on that
            // flag.
            return MSel.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        /// <summary>
        /// Messwertauswahl vorbelegen
        /// </summary>
        [DtmFunction("Messwertauswahl vorbelegen")]
        [UsedVariables("SimulationMeasuredValueSelection")]
        [UsedFunctions("GetActiveSimulationName")]
        public virtual void PreEditSimulationMeasuredValueSelection(DtmMethodArgument arg)
        {
            // This pre-edit mirrors the simulation that is already running into the selection
            // variable. When none is running, the variable is left as it was.
            string strSimulationValueSelected;

            ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);

            // The result is null when no applicable enable parameter holds 1.
            string var = GetActiveSimulationName(arg);

            if (var != null)
            {
                // This starts as an empty string. An active enable name that matches none of the
                // cases below writes "" into the selection.
                strSimulationValueSelected = "";
                switch (var)
                {
                    case "SimulationPhysicalEnable":
                        strSimulationValueSelected = "Physical";
                        break;
                    case "SimulationPercentEnable":
                        strSimulationValueSelected = "Percent";
                        break;
                    case "SimulationLinPercentEnable":
                        strSimulationValueSelected = "LinPercent";
                        break;
                    case "SimulationCurrentEnable":
                        strSimulationValueSelected = "Current";
                        break;
                    case "SimulationLevelInterfaceEnable":
                        strSimulationValueSelected = "LevelInterface";
                        break;
                    case "SimulationFlowEnable":
                        strSimulationValueSelected = "Flow";
                        break;
                    // pb and ff share one enable parameter for secondary value 2. The bus type
                    // picks the prefix, and every non-pb bus falls to the Ff key.
                    case "SimulationPaFfSecVal2Enable":
                        if (subDeviceId.BusType == ZalvarenSubDeviceId.BusTypes.pb)
                        {
                            strSimulationValueSelected = "PaSecVal2"; 
                        }
                        else
                        {
                            strSimulationValueSelected = "FfSecVal2"; 
                        }
                        break;
                    case "SimulationPaFfSecVal1Enable":
                        if (subDeviceId.BusType == ZalvarenSubDeviceId.BusTypes.pb)
                        {
                            strSimulationValueSelected = "PaSecVal1"; 
                        }
                        else
                        {
                            strSimulationValueSelected = "FfSecVal1"; 
                        }
                        break;
                    // The channel-out enable appears only in the pb arrays, so it always maps to
                    // the pb-only key.
                    case "SimulationChannelOutEnable":
                        strSimulationValueSelected = "PaFbChannelVal";
                        break;
                    case "SimulationFfPrimValEnable":
                        strSimulationValueSelected = "FfPrimVal";
                        break;
                }
                // The value written here drives SimulationValueVisible. For example,
                // SimulationPercentEnable holding 1 writes "Percent", and only the Percent enable
                // and value parameters stay visible.
                arg.Variables.GetVariable("SimulationMeasuredValueSelection").ValueStr = strSimulationValueSelected;
            }
        }

        /// <summary>
        /// Gibt an ob Simulation l�uft
        /// </summary>
        [DtmFunction("Gibt an ob Simulation l�uft")]
        [UsedVariables("")]
        [UsedFunctions("GetActiveSimulationName")]
        public virtual bool SimulationMeasuredValueSelectionEnable(DtmMethodArgument arg)
        {
            // The selection can be edited only while no simulation is active. Once an enable
            // parameter holds 1, this returns false.
            return GetActiveSimulationName(arg) == null;
        }

        /// <summary>
        /// Gibt den Parameternamen der laufenden Simulation zur�ck
        /// </summary>
        [DtmFunction("Gibt den Parameternamen der laufenden Simulation zur�ck")]
        [UsedVariables("")]
        [UsedFunctions("GetParNameSimulationEnableValues")]
        private string GetActiveSimulationName(DtmMethodArgument arg)
        {
            // Array order decides the winner when more than one enable holds 1: the first match in
            // the array is returned. Names with no matching variable are skipped.
            foreach (string strVarName in GetParNameSimulationEnableValues(arg))
            {
                InstanceVariable varSimulationEnable = arg.Variables.GetVariable(strVarName);
                if (varSimulationEnable != null)
                {
                    // Only the exact value 1 counts as active. Other nonzero values are treated
                    // like 0.
                    if (varSimulationEnable.ValueInt == 1)
                    {
                        return strVarName;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Auswahl des Parameternames f�r den Simulationswert
        /// </summary>
        [DtmFunction("Auswahl des Parameternames f�r den Simulationswert")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual string[] GetParNameSimulationEnableValues(DtmMethodArgument arg)
        {
            // A new array is returned on every call. The names follow the same measuring-type and
            // bus-type grouping as the selection list, except that cap is grouped with barRel and
            // barAbs.
            ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            switch (subDeviceId.MeasType)
            {
                case ZalvarenSubDeviceId.MeasuringTypes.puls:
                case ZalvarenSubDeviceId.MeasuringTypes.son:
                case ZalvarenSubDeviceId.MeasuringTypes.flex:
                    switch (subDeviceId.BusType)
                    {
                        case ZalvarenSubDeviceId.BusTypes.hart4L:
                        case ZalvarenSubDeviceId.BusTypes.hart2L1:
                        case ZalvarenSubDeviceId.BusTypes.hart2L2:
                            // The LevelInterface enable is listed for every puls, son or flex
                            // device on HART, regardless of DeviceTypeNo.
                            return new string[]{"SimulationPhysicalEnable",
                                                "SimulationPercentEnable", 
                                                "SimulationLinPercentEnable",
                                                "SimulationCurrentEnable",
                                                "SimulationLevelInterfaceEnable"};
                        case ZalvarenSubDeviceId.BusTypes.pb:
                            return new string[]{"SimulationPaFfSecVal2Enable",
                                                "SimulationPaFfSecVal1Enable",
                                                "SimulationChannelOutEnable",
                                                "SimulationLevelInterfaceEnable"};
                        case ZalvarenSubDeviceId.BusTypes.ff:
                            return new string[]{"SimulationPaFfSecVal2Enable",
                                                "SimulationPaFfSecVal1Enable",
                                                "SimulationFfPrimValEnable",
                                                "SimulationLevelInterfaceEnable"};
                    }
                    // This break is reached when the bus type matches no case, and control then
                    // falls to the empty array at the end.
                    break;
                case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                case ZalvarenSubDeviceId.MeasuringTypes.cap:
                    switch (subDeviceId.BusType)
                    {
                        case ZalvarenSubDeviceId.BusTypes.hart4L:
                        case ZalvarenSubDeviceId.BusTypes.hart2L1:
                        case ZalvarenSubDeviceId.BusTypes.hart2L2:
                            return new string[]{"SimulationPhysicalEnable",
                                                "SimulationPercentEnable", 
                                                "SimulationLinPercentEnable",
                                                "SimulationCurrentEnable"};
                        case ZalvarenSubDeviceId.BusTypes.pb:
                            return new string[]{"SimulationPaFfSecVal2Enable",
                                                "SimulationPaFfSecVal1Enable",
                                                "SimulationChannelOutEnable"};
                        case ZalvarenSubDeviceId.BusTypes.ff:
                            return new string[]{"SimulationPaFfSecVal2Enable",
                                                "SimulationPaFfSecVal1Enable",
                                                "SimulationFfPrimValEnable"};
                    }
                    break;
                // barDif adds SimulationFlowEnable as the last name for every bus type. It is
                // therefore checked after the bus-specific enables.
                case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                    switch (subDeviceId.BusType)
                    {
                        case ZalvarenSubDeviceId.BusTypes.hart4L:
                        case ZalvarenSubDeviceId.BusTypes.hart2L1:
                        case ZalvarenSubDeviceId.BusTypes.hart2L2:
                            return new string[]{"SimulationPhysicalEnable",
                                                "SimulationPercentEnable", 
                                                "SimulationLinPercentEnable",
                                                "SimulationCurrentEnable",
                                                "SimulationFlowEnable"};
                        case ZalvarenSubDeviceId.BusTypes.pb:
                            return new string[]{"SimulationPaFfSecVal2Enable",
                                                "SimulationPaFfSecVal1Enable",
                                                "SimulationChannelOutEnable",
                                                "SimulationFlowEnable"};
                        case ZalvarenSubDeviceId.BusTypes.ff:
                            return new string[]{"SimulationPaFfSecVal2Enable",
                                                "SimulationPaFfSecVal1Enable",
                                                "SimulationFfPrimValEnable",
                                                "SimulationFlowEnable"};
                    }
                    break;
            }
            // An empty array makes GetActiveSimulationName return null. Such a device is never
            // seen as simulating, and its selection stays editable.
            return new string[0];
        }

        /// <summary>
        /// Auswahl Simulation Strom
        /// </summary>
        [DtmFunction("Auswahl Simulation Strom")]
        [UsedVariables("HartAddress")]
        [UsedFunctions("")]
        public bool SimulationCurrentVisible(DtmMethodArgument arg)
        {
            // Both conditions must hold: HartAddress 0 and a measuring type other than proTrac.
            // Any nonzero address hides the current entry.
            ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            if (arg.Variables.GetVariable("HartAddress").ValueInt == 0 &&                  //Hart 4L
                subDeviceId.MeasType != ZalvarenSubDeviceId.MeasuringTypes.proTrac) //nicht bei proTrac
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Auswahl Simulation Gesamtf�llstand Distanz
        /// </summary>
        [DtmFunction("Auswahl Simulation Gesamtf�llstand Distanz")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool SimulationLevelInterfaceVisible(DtmMethodArgument arg)
        {
            ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            // DeviceTypeNo is compared as a string, so only the exact text "67" together with flex
            // returns true.
            if (subDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.flex && subDeviceId.DeviceTypeNo == "67")
            {
                return true;
            }

            return false;
        }
                
        /// <summary>
        /// Auswahl Simulation Durchfluss
        /// </summary>
        [DtmFunction("Auswahl Simulation Durchfluss")]
        [UsedVariables("ApplicationType")]
        [UsedFunctions("")]
        public bool SimulationFlowVisible(DtmMethodArgument arg)
        {
            ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            // For example, barDif with ApplicationType 2 returns true. barRel with ApplicationType
            // 2, or barDif with any other application type, returns false.
            if (subDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barDif && arg.Variables.GetVariable("ApplicationType").ValueInt == 2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Auswahl Simulation Durchfluss
        /// </summary>
        [DtmFunction("Auswahl Simulation Durchfluss")]
        [UsedVariables("")]
        [UsedFunctions("SimulationFlowVisible")]
        public bool SimulationFlowNotVisible(DtmMethodArgument arg)
        {
            // This is the exact negation, so in a list exactly one of the flow and percent items
            // passes.
            return !SimulationFlowVisible(arg);
        }

        /// <summary>
        /// Auswahl Simulation Primary Value (Q%)
        /// </summary>
        [DtmFunction("Auswahl Simulation Primary Value (Q%)")]
        [UsedVariables("ApplicationType,LinearisationTypeSel")]
        [UsedFunctions("")]
        public bool SimulationBarDifQVisible(DtmMethodArgument arg)
        {
            // Only ApplicationType 2 can make this true. For example, LinearisationTypeSel 3 or 10
            // returns true, while LinearisationTypeSel 1 returns false.
            if (arg.Variables.GetVariable("ApplicationType").ValueInt == 2)         //Applikation ist Durchfluss
            {
                if (arg.Variables.GetVariable("LinearisationTypeSel").ValueInt == 3     //Linearisation Quadratische Wurzel 
                    || arg.Variables.GetVariable("LinearisationTypeSel").ValueInt == 10 //Linearisation ZALVAREN Prozesseinheit mit Q 
                    )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Auswahl Simulation Primary Value (lin%)
        /// </summary>
        [DtmFunction("Auswahl Simulation Primary Value (lin%)")]
        [UsedVariables("")]
        [UsedFunctions("SimulationFfPrimValQVisible")]
        public bool SimulationBarDifLinVisible(DtmMethodArgument arg)
        {
            // This is the exact negation of the Q predicate. The lin entry is therefore also shown
            // whenever ApplicationType is not 2.
            return !SimulationBarDifQVisible(arg);
        }

        /// <summary>
        /// Auswahl Simulation Physikalischer Wert in Kapazit�t (VEGACAL)
        /// </summary>
        [DtmFunction("Auswahl Simulation Physikalischer Wert in Kapazit�t (VEGACAL)")]
        [UsedVariables("DeviceUnit")]
        [UsedFunctions("")]
        public bool SimulationPhysicalCapVisible(DtmMethodArgument arg)
        {
            // Only DeviceUnit 153 returns true. Every other unit value selects the level text
            // through the complementary predicate.
            if (arg.Variables.GetVariable("DeviceUnit").ValueInt == 153)  //Pikofarad
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Auswahl Simulation Physikalischer Wert in F�llh�he (VEGACAL)
        /// </summary>
        [DtmFunction("Auswahl Simulation Physikalischer Wert in F�llh�he (VEGACAL)")]
        [UsedVariables("")]
        [UsedFunctions("SimulationPhysicalCapVisible")]
        public bool SimulationPhysicalCapLevelVisible(DtmMethodArgument arg)
        {
            // This is the exact negation, pairing with the capacitance predicate so one of the two
            // "Physical" texts survives filtering.
            return !SimulationPhysicalCapVisible(arg);
        }

        /// <summary>
        /// F�llh�he bei Drucksensoren nur anzeigen wenn L�ngeneinheit ausgew�hlt wurde
        /// </summary>
        [DtmFunction("F�llh�he bei Drucksensoren nur anzeigen wenn L�ngeneinheit ausgew�hlt wurde")]
        [UsedVariables("")]
        [UsedFunctions("LevelValueVisible")]
        public bool SimulationLevelVisible(DtmMethodArgument arg)
        {
            // The decision is delegated to LevelValueVisible over the variable collection. The
            // device id is not consulted here.
            return LevelValueVisible(arg.Variables);
        }

        /// <summary>
        /// Differenzdruck bei Drucksensoren nur anzeigen wenn keine L�ngeneinheit ausgew�hlt wurde
        /// </summary>
        [DtmFunction("Differenzdruck bei Drucksensoren nur anzeigen wenn keine L�ngeneinheit ausgew�hlt wurde")]
        [UsedVariables("SimulationMeasuredValueSelection")]
        [UsedFunctions("LevelValueVisible")]
        public bool SimulationLevelNotVisible(DtmMethodArgument arg)
        {
            // This is the exact negation of LevelValueVisible, so the level and pressure items
            // never both pass.
            return !LevelValueVisible(arg.Variables);
        }

        /// <summary>
        /// steuert Sichtbarkeit von Simulationswerten
        /// </summary>
        [DtmFunction("steuert Sichtbarkeit von Simulationswerten")]
        [UsedVariables("SimulationMeasuredValueSelection,PaSecondaryValue2Unit,")]
        [UsedFunctions("GetActiveSimulationName,GetParNameSimulationEnableValues,LevelValueVisible")]
        public override bool SimulationValueVisible(DtmMethodArgument arg)
        {
            //Simulation noch nicht gestartet
            bool bSimulationNotActive = (GetActiveSimulationName(arg) == null);

            // The active-simulation state is computed once before the branches, so every branch
            // uses the same snapshot.
            ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            string strSimulationValueSelected;

            // Each branch works in two steps. While no simulation is active, every value parameter
            // is hidden outright. After that, each enable or value parameter is visible only if it
            // belongs to the current selection string.
            switch (subDeviceId.MeasType)
            {
                case ZalvarenSubDeviceId.MeasuringTypes.puls:
                case ZalvarenSubDeviceId.MeasuringTypes.son:
                case ZalvarenSubDeviceId.MeasuringTypes.flex:
                    // Enable parameters are not in this list. They still fall through to the
                    // selection check, so the chosen enable stays visible before any simulation
                    // starts.
                    if (bSimulationNotActive)
                    {
                        switch (arg.ValueToCheck)
                        {
                            case "SimulationPhysicalValue":
                            case "SimulationPercentValue":
                            case "SimulationCurrentValue":
                            case "SimulationLinPercentValue":
                            case "SimulationChannelOutValue":
                            case "SimulationPaSecVal2Value":
                            case "SimulationFfSecVal2Value":
                            case "SimulationPaSecVal1Value":
                            case "SimulationFfSecVal1Value":
                            case "SimulationFfPrimValValue":
                            case "SimulationLevelInterfaceValue":
                                return false;
                        }
                    }


                    // For example, the selection "Physical" makes SimulationPhysicalEnable and
                    // SimulationPhysicalValue true and every other listed name false.
                    strSimulationValueSelected = arg.Variables.GetVariable("SimulationMeasuredValueSelection").ValueStr;
                    switch (arg.ValueToCheck)
                    {
                        case "SimulationPhysicalEnable":
                        case "SimulationPhysicalValue":
                            return (strSimulationValueSelected == "Physical");
                        case "SimulationPercentEnable":
                        case "SimulationPercentValue":
                            return (strSimulationValueSelected == "Percent");
                        case "SimulationLinPercentEnable":
                        case "SimulationLinPercentValue":
                            return (strSimulationValueSelected == "LinPercent");
                        case "SimulationCurrentEnable":
                        case "SimulationCurrentValue":
                            return (strSimulationValueSelected == "Current");
                        // The shared enable is visible for either bus prefix, while the value
                        // parameters are split per bus below.
                        case "SimulationPaFfSecVal2Enable":
                            return (strSimulationValueSelected == "PaSecVal2" || strSimulationValueSelected == "FfSecVal2");
                        case "SimulationPaSecVal2Value":
                            return (strSimulationValueSelected == "PaSecVal2");
                        case "SimulationFfSecVal2Value":
                            return (strSimulationValueSelected == "FfSecVal2");
                        case "SimulationPaFfSecVal1Enable":
                            return (strSimulationValueSelected == "PaSecVal1" || strSimulationValueSelected == "FfSecVal1");
                        case "SimulationPaSecVal1Value":
                            return (strSimulationValueSelected == "PaSecVal1");
                        case "SimulationFfSecVal1Value":
                            return (strSimulationValueSelected == "FfSecVal1");
                        case "SimulationChannelOutEnable":
                        case "SimulationChannelOutValue":
                            return (strSimulationValueSelected == "PaFbChannelVal");
                        case "SimulationFfPrimValValue":
                        case "SimulationFfPrimValEnable":
                            return (strSimulationValueSelected == "FfPrimVal");
                        case "SimulationLevelInterfaceEnable":
                        case "SimulationLevelInterfaceValue":
                            return (strSimulationValueSelected == "LevelInterface");
                    }
                    // A name not listed in this switch leaves through break and reaches the final
                    // return true, so it stays visible.
                    break;
                // For cap, secondary value 2 is split into capacitance and level value parameters,
                // chosen by the matching unit variable.
                case ZalvarenSubDeviceId.MeasuringTypes.cap:
                    if (bSimulationNotActive)
                    {
                        switch (arg.ValueToCheck)
                        {
                            case "SimulationPhysicalValue":
                            case "SimulationPercentValue":
                            case "SimulationCurrentValue":
                            case "SimulationLinPercentValue":
                            case "SimulationChannelOutValue":
                            case "SimulationPaSecVal2CapValue":
                            case "SimulationFfSecVal2CapValue":
                            case "SimulationPaSecVal2LevelValue":
                            case "SimulationFfSecVal2LevelValue":
                            case "SimulationPaSecVal1Value":
                            case "SimulationFfSecVal1Value":
                            case "SimulationFfPrimValValue":
                                return false;
                        }
                    }

                    strSimulationValueSelected = arg.Variables.GetVariable("SimulationMeasuredValueSelection").ValueStr;
                    switch (arg.ValueToCheck)
                    {
                        case "SimulationPhysicalEnable":
                        case "SimulationPhysicalValue":
                            return (strSimulationValueSelected == "Physical");
                        case "SimulationPercentEnable":
                        case "SimulationPercentValue":
                            return (strSimulationValueSelected == "Percent");
                        case "SimulationLinPercentEnable":
                        case "SimulationLinPercentValue":
                            return (strSimulationValueSelected == "LinPercent");
                        case "SimulationCurrentEnable":
                        case "SimulationCurrentValue":
                            return (strSimulationValueSelected == "Current");
                        case "SimulationPaFfSecVal2Enable":
                            return (strSimulationValueSelected == "PaSecVal2" || strSimulationValueSelected == "FfSecVal2");
                        case "SimulationPaSecVal2CapValue":
                            // For example, the selection "PaSecVal2" with unit 153 shows the Cap
                            // value and hides the Level value. Any other unit reverses the two.
                            return (strSimulationValueSelected == "PaSecVal2" && arg.Variables.GetVariable("PaSecondaryValue2Unit").ValueInt == 153); //Pikofarad
                        case "SimulationPaSecVal2LevelValue":
                            return (strSimulationValueSelected == "PaSecVal2" && arg.Variables.GetVariable("PaSecondaryValue2Unit").ValueInt != 153);//!(Pikofarad)
                        case "SimulationFfSecVal2CapValue":
                            // The ff cases read FfSecondaryValue2Unit, while the pb cases read
                            // PaSecondaryValue2Unit.
                            return (strSimulationValueSelected == "FfSecVal2" && arg.Variables.GetVariable("FfSecondaryValue2Unit").ValueInt == 153);    //Pikofarad
                        case "SimulationFfSecVal2LevelValue":
                            return (strSimulationValueSelected == "FfSecVal2" && arg.Variables.GetVariable("FfSecondaryValue2Unit").ValueInt != 153);    //!(Pikofarad)
                        case "SimulationPaFfSecVal1Enable":
                            return (strSimulationValueSelected == "PaSecVal1" || strSimulationValueSelected == "FfSecVal1");
                        case "SimulationPaSecVal1Value":
                            return (strSimulationValueSelected == "PaSecVal1");
                        case "SimulationFfSecVal1Value":
                            return (strSimulationValueSelected == "FfSecVal1");
                        case "SimulationChannelOutEnable":
                        case "SimulationChannelOutValue":
                            return (strSimulationValueSelected == "PaFbChannelVal");
                        case "SimulationFfPrimValValue":
                        case "SimulationFfPrimValEnable":
                            return (strSimulationValueSelected == "FfPrimVal");
                    }
                    break;
                case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                    // For the pressure types, secondary value 1 is split into level and pressure
                    // value parameters by LevelValueVisible.
                    if (bSimulationNotActive)
                    {
                        switch (arg.ValueToCheck)
                        {
                            case "SimulationPhysicalValue":
                            case "SimulationPercentValue":
                            case "SimulationCurrentValue":
                            case "SimulationLinPercentValue":
                            case "SimulationChannelOutValue":
                            case "SimulationPaSecVal2Value":
                            case "SimulationFfSecVal2Value":
                            case "SimulationFfPrimValValue":
                            case "SimulationPaSecVal1LevelValue":
                            case "SimulationFfSecVal1LevelValue":
                            case "SimulationPaSecVal1PressureValue":
                            case "SimulationFfSecVal1PressureValue":
                            case "SimulationFlowValue":
                                return false;
                        }
                    }

                    strSimulationValueSelected = arg.Variables.GetVariable("SimulationMeasuredValueSelection").ValueStr;
                    switch (arg.ValueToCheck)
                    {
                        case "SimulationPhysicalEnable":
                        case "SimulationPhysicalValue":
                            return (strSimulationValueSelected == "Physical");
                        case "SimulationPercentEnable":
                        case "SimulationPercentValue":
                            return (strSimulationValueSelected == "Percent");
                        case "SimulationLinPercentEnable":
                        case "SimulationLinPercentValue":
                            return (strSimulationValueSelected == "LinPercent");
                        case "SimulationCurrentEnable":
                        case "SimulationCurrentValue":
                            return (strSimulationValueSelected == "Current");
                        case "SimulationPaFfSecVal2Enable":
                            return (strSimulationValueSelected == "PaSecVal2" || strSimulationValueSelected == "FfSecVal2");
                        case "SimulationPaSecVal2Value":
                            return (strSimulationValueSelected == "PaSecVal2");
                        case "SimulationFfSecVal2Value":
                            return (strSimulationValueSelected == "FfSecVal2");
                        case "SimulationPaFfSecVal1Enable":
                            return (strSimulationValueSelected == "PaSecVal1" || strSimulationValueSelected == "FfSecVal1");
                        case "SimulationPaSecVal1LevelValue":
                            // For example, the selection "PaSecVal1" with LevelValueVisible true
                            // shows the Level value and hides the Pressure value.
                            return (strSimulationValueSelected == "PaSecVal1" && LevelValueVisible(arg.Variables));
                        case "SimulationPaSecVal1PressureValue":
                            return (strSimulationValueSelected == "PaSecVal1" && !LevelValueVisible(arg.Variables));
                        case "SimulationFfSecVal1LevelValue":
                            return (strSimulationValueSelected == "FfSecVal1" && LevelValueVisible(arg.Variables));
                        case "SimulationFfSecVal1PressureValue":
                            return (strSimulationValueSelected == "FfSecVal1" && !LevelValueVisible(arg.Variables));
                        case "SimulationChannelOutEnable":
                        case "SimulationChannelOutValue":
                            return (strSimulationValueSelected == "PaFbChannelVal");
                        case "SimulationFfPrimValValue":
                        case "SimulationFfPrimValEnable":
                            return (strSimulationValueSelected == "FfPrimVal");
                        // The Flow pair is handled only in this branch. For other measuring types
                        // the flow names reach the final return true.
                        case "SimulationFlowEnable":
                        case "SimulationFlowValue":
                            return (strSimulationValueSelected == "Flow");
                    }
                    break;
            }
            // The default is true. Any measuring type not handled here, such as proTrac, and any
            // parameter name not listed are shown.
            return true;
        }

        /// <summary>
        /// The maximum is returned as a string. ApprovalSil 1 gives "60"; any other value gives
        /// "65535".
        /// </summary>
        [DtmFunction("Grenzwert Uword37")]
        [UsedVariables("ApprovalSil")]
        [UsedFunctions("")]
        public string RangeMaxUword37(DtmMethodArgument arg)
        {
            // Only the exact value 1 selects the narrow limit.
            if (arg.Variables.GetVariable("ApprovalSil").ValueInt == 1)
            {
                return "60";
            }
            else
            {
                return "65535";
            }
        }

        /// <summary>
        /// Paired with RangeMaxUword37, ApprovalSil 1 gives both minimum and maximum "60", so the
        /// only allowed value is 60. Otherwise the range is 0 to 65535.
        /// </summary>
        [DtmFunction("Grenzwert Uword37")]
        [UsedVariables("ApprovalSil")]
        [UsedFunctions("")]
        public string RangeMinUword37(DtmMethodArgument arg)
        {
            // This uses the same check as the maximum, so both limits always switch together.
            if (arg.Variables.GetVariable("ApprovalSil").ValueInt == 1)
            {
                return "60";
            }
            else
            {
                return "0";
            }
        }
        #endregion
    }
}
