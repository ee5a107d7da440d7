/*
 * Builds the option lists that the configuration pages show for function blocks (FB), outputs (AB)
 * and the display. Each method reads instance variables through arg.Variables, usually by variable
 * name, block kind and arg.BlockNo, and returns a new SelectionList of value and label pairs.
 * Labels come either from arg.Dictionary.Text by text key or from UnitList.Unit by unit code. Many
 * lists drop entries based on approval state (IsWhgAB, ApprovalWhg, ApprovalSil), on firmware
 * through IsCompatibleVersion, on the device type id and on arg.AssistantMode. No state is kept
 * between calls. Most methods use GetVariable's result directly, while RelaisModeSelList checks it
 * for null and falls back to 0.
 */
using System;
using System.Collections.Generic;
using ZALVAREN.EddDtmSuite.Runtime.DtmLbHelpers;
using ZALVAREN.EddDtmSuite.Runtime.DtmLbHelpers.Attributes;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Diese Klasse enthaelt alle globalen Funktionen des MET, die keiner bestimmten Funktion oder Geraet zugeordnet sind.
    /// </summary>
    public partial class MetScanPrMethods : DtmMethodsBase
    {
        #region Funktionen fuer Liste Seite 116 Messaufgabe
        /// <summary>
        /// Stellt die Listeneintraege fuer die Auswahl der Messgroesse abhaengig von der Anwendung zur Verfuegung.
        /// </summary>
        /// <returns></returns>
        [DtmFunction("Messgr��enliste für die Seite Messaufgaben im Assistenten(MET624 u. MET 391")]
        [UsedVariables("FbApplication")]
        [UsedFunctions("")]
        public virtual SelectionList FbApplicationTypeList(DtmMethodArgument arg, int application)
        {
            // Builds the measurement-quantity choices for the assistant's measurement-task page.
            // The application argument picks the branch. 0 derives the choices from the connected
            // source block's measurement task and this FB's sensor type. 1 offers Flow, 2 offers
            // Distance and 3 offers Temperature. Any other value returns an empty list. Item
            // values are FbApplications codes, passed either as strings or as ints.
            SelectionList selList = new SelectionList();

            // The cases appear in the order 0, 3, 1, 2. Each one ends with break, so the order has
            // no effect on the result.
            switch (application)
            {
                // Case 0 follows a chain: this FB's FbSourceBlock gives an EB block number, and
                // that block's EbValueSel gives the measurement task.
                case 0:
                    // get estimated FB-type by means of the connected measurement task
                    int _sourceFB = int.Parse(arg.Variables.GetVariable("FbSourceBlock", "FB", arg.BlockNo).ValueStr);
                    // Both this read and the FbSourceBlock read above parse ValueStr with
                    // int.Parse. A non-numeric string throws FormatException here and does not
                    // fall through to a default.
                    BlockDefEB.SensorValues measTask = (BlockDefEB.SensorValues)int.Parse(arg.Variables.GetVariable("EbValueSel", "EB", _sourceFB).ValueStr);

                    // Only the Phys/DistLevelFlex67 group and the four open-channel flow tasks add
                    // entries. Any other measurement task leaves the list empty for application 0.
                    switch (measTask)
                    {
                        case BlockDefEB.SensorValues.Phys:
                        case BlockDefEB.SensorValues.DistLevelFlex67:
                            // For the Phys and DistLevelFlex67 tasks, the choice depends on this
                            // FB's sensor type, parsed from its string value. Example: a Cap
                            // sensor yields only Distance, while a Bar sensor yields Level alone
                            // or Distance plus Level, depending on ApplicationSel.
                            switch ((BlockDefFB.SensorTypes)int.Parse(arg.Variables.GetVariable("FbSensorType", "FB", arg.BlockNo).ValueStr))
                            {
                                case BlockDefFB.SensorTypes.Son:
                                case BlockDefFB.SensorTypes.Puls:
                                case BlockDefFB.SensorTypes.Flex:
                                    // Son, Puls and Flex sensors offer Distance as their only
                                    // choice.
                                    selList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Distance).ToString(), arg.Dictionary.Text("4331"))); // Abstand
                                    break;

                                case BlockDefFB.SensorTypes.InterfaceFlex:
                                    // Reads the same two variables as _sourceFB and measTask
                                    // above, this time through ValueInt rather than by parsing
                                    // ValueStr.
                                    int sourceFB = arg.Variables.GetVariable("FbSourceBlock", "FB", arg.BlockNo).ValueInt;
                                    int meastask = arg.Variables.GetVariable("EbValueSel", "EB", sourceFB).ValueInt;
                                    // A task value of 0 leads to the Interface choice, which is
                                    // gated by InterfaceMeasurementAllowed. When that returns
                                    // false, this sensor type adds nothing and the caller gets an
                                    // empty list. Any nonzero task offers Distance instead.
                                    if (meastask == 0) // Distanz
                                    {
                                        if (InterfaceMeasurementAllowed(arg))
                                          selList.Items.Add(new SelctionListItem((int)BlockDefFB.FbApplications.Interface, arg.Dictionary.Text("3517")));//5:Grenzschicht
                                    }
                                    else
                                    {
                                        selList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Distance).ToString(), arg.Dictionary.Text("4331")));// Abstand
                                    }
                                    break;

                                case BlockDefFB.SensorTypes.Bar:
                                    // ApplicationSel is read without a block kind or number, so
                                    // this test is device-wide and not per FB. If it equals
                                    // Pressuremplication, only Level is offered. Otherwise
                                    // Distance comes first and Level second.
                                    if (arg.Variables.GetVariable("ApplicationSel").ValueInt == (int)BlockDefFB.FbApplicationTypes.Pressuremplication)
                                    {
                                        selList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Level).ToString(), arg.Dictionary.Text("2913")));
                                    }
                                    else
                                    {
                                        selList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Distance).ToString(), arg.Dictionary.Text("4331")));
                                        selList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Level).ToString(), arg.Dictionary.Text("2913")));
                                    }

                                    break;

                                // Cap offers Distance as its only choice, whatever ApplicationSel
                                // or the approvals hold.
                                case BlockDefFB.SensorTypes.Cap:
                                    // nur abstand
                                    selList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Distance).ToString(), arg.Dictionary.Text("4331")));
                                    break;

                                case BlockDefFB.SensorTypes.Current:
                                    // ApprovalWhg is compared as the exact string "0". Any other
                                    // string hides the Pressure choice and leaves Distance and
                                    // Level. Example: "0" gives Pressure, Distance and Level,
                                    // three entries in that order.
                                    if (arg.Variables.GetVariable("ApprovalWhg").ValueStr == "0") // nicht nach WHG abgenommen
                                    {
                                        selList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Pressure).ToString(), arg.Dictionary.Text("6072")));
                                    }
                                    selList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Distance).ToString(), arg.Dictionary.Text("4331")));
                                    selList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Level).ToString(), arg.Dictionary.Text("2913")));
                                    break;

                                default:
                                    // An unlisted sensor type gets one placeholder item whose
                                    // value is the string "0".
                                    selList.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("4709")));//4709   // Messgroesse undefiniert - bitte waehlen
                                    break;
                            }
                            break;

                        case BlockDefEB.SensorValues.FlowOcmR10:
                        case BlockDefEB.SensorValues.FlowOcmR20:
                        case BlockDefEB.SensorValues.FlowOcmR50:
                        case BlockDefEB.SensorValues.FlowOcmR100:
                            // This code is reached only from the application 0 case, so this test
                            // holds and Pressure is added for the four open-channel flow tasks.
                            if (application == 0)
                            {
                                selList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Pressure).ToString(), arg.Dictionary.Text("6072")));
                            }
                            if (application == 1)
                            {
                                // Flow is listed only when FlowMeasurementAllowed returns true.
                                // Otherwise the Pressure entry is used in its place.
                                if (FlowMeasurementAllowed(arg))
                                    selList.Items.Add(new SelctionListItem((int)BlockDefFB.FbApplications.Flow, arg.Dictionary.Text("57")));//8:Durchfluss
                                else
                                    selList.Items.Add(new SelctionListItem(((int)BlockDefFB.FbApplications.Pressure).ToString(), arg.Dictionary.Text("6072")));
                            }
                            break;
                        // Measurement tasks outside the two groups above add nothing, so the
                        // returned list is empty.
                        default:
                            break;
                    }
                    break;


                // Cases 3, 1 and 2 ignore the block variables. Each offers at most one fixed
                // choice.
                case 3:
                    selList.Items.Add(new SelctionListItem((int)BlockDefFB.FbApplications.Temperature, arg.Dictionary.Text("19")));//6:Temperatur
                    break;


                case 1:
                    // Flow is listed only when FlowMeasurementAllowed returns true. Otherwise
                    // application 1 returns an empty list, unlike the open-channel branch above,
                    // which falls back to Pressure.
                    if (FlowMeasurementAllowed(arg))
                        selList.Items.Add(new SelctionListItem((int)BlockDefFB.FbApplications.Flow, arg.Dictionary.Text("57")));//8:Durchfluss
                    break;


                case 2:
                    selList.Items.Add(new SelctionListItem((int)BlockDefFB.FbApplications.Distance, arg.Dictionary.Text("4331")));
                    break;
            }

            // A new list is returned on every call. It can be empty for application 1, for unknown
            // application values and in several branches of case 0.
            return selList;
        }


        /// <summary>
        /// Erstellt die Listboxeintraege fuer die Auswahl der physikalischen Dimension des FB abhaengig von FB-Typ und Sensortyp.
        /// </summary>
        /// <returns></returns>
        [DtmFunction("Unit-Codes für FB-Typ+SensorTyp für Assistent: Seite Messaufgabe")]
        [UsedVariables("FbType,FbSensorType")]
        [UsedFunctions("")]
        public SelectionList FbApplicationUnitListPhys(DtmMethodArgument arg, int application, int openChannelType)
        {
            // Maps the FB type and sensor type to unit codes, then labels each code. units starts
            // as the single Number code. That code stays whenever no case below matches. For
            // example, an FbType of Distance or Mixing, or Pressure with a Son sensor, keeps it.
            // The application argument matters only for Bar sensors. openChannelType matters only
            // for Flow with a Bar sensor and application 1.
            int[] units = new int[1] { (int)UnitCodes.unit251_Number };
            // fbType is read from the current block arg.BlockNo and then cast to FbApplications in
            // the switch below.
            int fbType = arg.Variables.GetVariable("FbType", "FB", arg.BlockNo).ValueInt;
            // Unlike fbType, the sensor type is always taken from FB block 1, whatever arg.BlockNo
            // is. Every block is therefore filtered by block 1's sensor type.
            int fbSensorType = arg.Variables.GetVariable("FbSensorType", "FB", 1).ValueInt;

            switch ((BlockDefFB.FbApplications)fbType)
            {
                // Level and Interface share one table.
                case BlockDefFB.FbApplications.Level:
                case BlockDefFB.FbApplications.Interface:
                    switch ((BlockDefFB.SensorTypes)fbSensorType)
                    {
                        case BlockDefFB.SensorTypes.Son:
                        case BlockDefFB.SensorTypes.Puls:
                        case BlockDefFB.SensorTypes.Flex:
                        case BlockDefFB.SensorTypes.InterfaceFlex:
                            // Son, Puls, Flex and InterfaceFlex get feet then meter. Undefined,
                            // Dif and HART get the same pair further down.
                            units = new int[] { (int)UnitCodes.unit45_feet, (int)UnitCodes.unit44_meter };
                            break;

                        case BlockDefFB.SensorTypes.Bar:
                            //gueltig fuer (Mess-)Druckumformer(BD6) und HMW,T+P-Aufnehmer (PR7)
                            if (application == 2)
                            {
                                // With application 2, a Bar level offers these four codes. Any
                                // other application uses the list below, which appends ten more
                                // codes for fourteen in all.
                                units = new int[] { (int)UnitCodes.unit49_percent,
                                                    (int)UnitCodes.unit48_Linearisiert, 
                                                    (int)UnitCodes.unit45_feet,
                                                    (int)UnitCodes.unit44_meter };
                            }
                            else
                            {
                                units = new int[] {     (int)UnitCodes.unit49_percent,
                                                    (int)UnitCodes.unit48_Linearisiert, 
                                                    (int)UnitCodes.unit45_feet,
                                                    (int)UnitCodes.unit44_meter,
                                                    (int)UnitCodes.unit8_Temperatur__C, 
                                                    (int)UnitCodes.unit7_Abstand_Unsicherheit, 
                                                    (int)UnitCodes.unit11_Durchfluss,
                                                    (int)UnitCodes.unit12_Menge, 
                                                    (int)UnitCodes.unit237_Masse,
                                                    (int)UnitCodes.unit6_temperature_F,
                                                    (int)UnitCodes.unit4_temperature_K,
                                                    (int)UnitCodes.unit5_temperature_R,
                                                    (int)UnitCodes.unit1_pressure_inH2O,
                                                    (int)UnitCodes.unit2_pressore_mmH2O };
                            }
                            break;

                        // Cap sensors get the single unit153 code here, and the same holds in the
                        // Flow table.
                        case BlockDefFB.SensorTypes.Cap:
                            units = new int[1] { (int)UnitCodes.unit153_Durchfluss_weiter_Druckkompensiert };
                            break;

                        case BlockDefFB.SensorTypes.Undefined:
                        case BlockDefFB.SensorTypes.Dif:
                        case BlockDefFB.SensorTypes.HART:
                            units = new int[] { (int)UnitCodes.unit45_feet, (int)UnitCodes.unit44_meter };
                            break;

                        // A Current sensor offers only the mA code in every table where Current is
                        // handled: Level, Generic, Pressure, Temperature and Flow.
                        case BlockDefFB.SensorTypes.Current:
                            units = new int[] { (int)UnitCodes.unit39_mA };
                            break;
                    }
                    break;

                // Generic blocks with any listed sensor type other than Current get the broadest
                // table.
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

                            // Four entries in this table are plain integers rather than UnitCodes
                            // members. They are labelled by UnitList.Unit like the named codes.
                            // The table ends with the kilopascal, bar and torr codes that the
                            // Temperature case uses.
                            units = new int[] {(int)UnitCodes.unit49_percent,
                                                (int)UnitCodes.unit48_Linearisiert,
                                                (int)UnitCodes.unit45_feet,
                                                (int)UnitCodes.unit47_percent,
                                                (int)UnitCodes.unit44_meter,
                                                (int)UnitCodes.unit8_Temperatur__C,
                                                (int)UnitCodes.unit7_Abstand_Unsicherheit,
                                                (int)UnitCodes.unit11_Durchfluss,
                                                (int)UnitCodes.unit12_Menge,
                                                (int)UnitCodes.unit237_Masse,
                                                (int)UnitCodes.unit6_temperature_F,
                                                (int)UnitCodes.unit4_temperature_K,
                                                (int)UnitCodes.unit5_temperature_R,
                                                (int)UnitCodes.unit1_pressure_inH2O,
                                                (int)UnitCodes.unit3_pressure_inHg,
                                                (int)UnitCodes.unit2_pressore_mmH2O, 
                                                13,
                                                41,
                                                (int)UnitCodes.unit236_Math_,
                                                (int)UnitCodes.unit43_Neigungswinkel__ ,
                                                (int)UnitCodes.unit113_Dimensionslos,
                                                40,
                                                112,
                                                (int)UnitCodes.unit61_meter_per_second2, 
                                                (int)UnitCodes.unit62_foot_per_second2, 
                                                (int)UnitCodes.unit63_inch_per_second2,
                                                (int)UnitCodes.unit24_liter_per_second,
                                                (int)UnitCodes.unit17_liter_per_minute,
                                                (int)UnitCodes.unit138_liter_per_hour,
                                                (int)UnitCodes.unit28_cubicMeter_per_second_,
                                                (int)UnitCodes.unit131_cubicMeter_per_minut,
                                                (int)UnitCodes.unit19_cubicMeter_per_hour,
                                                (int)UnitCodes.unit73_cubicFoot_per_second,
                                                (int)UnitCodes.unit74_cubicFoot_per_minute, 
                                                (int)UnitCodes.unit75_cubicFoot_per_hour,
                                                (int)UnitCodes.unit80_gallonUsIQ_per_second, 
                                                (int)UnitCodes.unit81_gallonUSIQ_per_minute, 
                                                (int)UnitCodes.unit82_gallonUSIQ_per_hour,
                                                (int)UnitCodes.unit22_gallonUSliq_per_second,
                                                (int)UnitCodes.unit16_gallonUSliq_per_minute, 
                                                (int)UnitCodes.unit136_gallonUSliq_per_hour, 
                                                (int)UnitCodes.unit26_imperialGallon_per_second,
                                                (int)UnitCodes.unit15_imperialGallon_per_minute,
                                                (int)UnitCodes.unit130_imperialGallon_per_hour,
                                                (int)UnitCodes.unit39_mA,
                                                (int)UnitCodes.unit106_alpha,
                                                (int)UnitCodes.unit57_Durchfluss_unkompensiert_Einheitenlos, 
                                                (int)UnitCodes.unit251_Number ,
                                                (int)UnitCodes.unit153_Durchfluss_weiter_Druckkompensiert,
                                                (int)UnitCodes.unit32_kilopascal ,
                                                (int)UnitCodes.unit33_bar ,
                                                (int)UnitCodes.unit35_torr 
                        };
                            break;

                        case BlockDefFB.SensorTypes.Current:
                            units = new int[1] { (int)UnitCodes.unit39_mA };
                            break;
                    }
                    break;

                // Pressure blocks with Son, Puls, Flex, Cap or InterfaceFlex sensors match no case
                // here and keep the Number default.
                case BlockDefFB.FbApplications.Pressure:
                    switch ((BlockDefFB.SensorTypes)fbSensorType)
                    {
                        case BlockDefFB.SensorTypes.Undefined:
                        case BlockDefFB.SensorTypes.Bar:
                        case BlockDefFB.SensorTypes.Dif:
                        case BlockDefFB.SensorTypes.HART:
                            // This ten-code table is reused as the first ten codes of the Flow
                            // table for Undefined, Dif and HART.
                            units = new int[]{  (int)UnitCodes.unit8_Temperatur__C, 
                                                (int)UnitCodes.unit7_Abstand_Unsicherheit, 
                                                (int)UnitCodes.unit11_Durchfluss,
                                                (int)UnitCodes.unit12_Menge, 
                                                (int)UnitCodes.unit237_Masse,
                                                (int)UnitCodes.unit6_temperature_F,
                                                (int)UnitCodes.unit4_temperature_K,
                                                (int)UnitCodes.unit5_temperature_R,
                                                (int)UnitCodes.unit1_pressure_inH2O,
                                                (int)UnitCodes.unit2_pressore_mmH2O };
                            break;

                        case BlockDefFB.SensorTypes.Current:
                            units = new int[1] { (int)UnitCodes.unit39_mA };
                            break;
                    }
                    break;

                case BlockDefFB.FbApplications.Temperature:
                    // Temperature compares the raw sensor-type int with Current instead of
                    // switching. Every other value, including undefined ones, gets the kilopascal,
                    // bar and torr codes.
                    if (fbSensorType == (int)BlockDefFB.SensorTypes.Current)
                    {
                        units = new int[1] { (int)UnitCodes.unit39_mA };
                    }
                    else
                    {
                        units = new int[] { (int)UnitCodes.unit32_kilopascal, 
                                            (int)UnitCodes.unit33_bar, 
                                            (int)UnitCodes.unit35_torr 
                                                };
                    }
                    break;

                // Flow blocks handle every listed sensor type. Son, Puls, Flex and InterfaceFlex
                // get feet and meter. Cap gets unit153. Undefined, Dif and HART get the Pressure
                // codes followed by four level codes.
                case BlockDefFB.FbApplications.Flow:
                    switch ((BlockDefFB.SensorTypes)fbSensorType)
                    {
                        case BlockDefFB.SensorTypes.Son:
                        case BlockDefFB.SensorTypes.Puls:
                        case BlockDefFB.SensorTypes.Flex:
                        case BlockDefFB.SensorTypes.InterfaceFlex:
                            units = new int[] { (int)UnitCodes.unit45_feet, 
                                                (int)UnitCodes.unit44_meter };
                            break;

                        case BlockDefFB.SensorTypes.Bar:
                            // For a Bar sensor in a Flow block, the application picks among three
                            // tables. 1 with openChannelType 9 gives two codes. 1 with any other
                            // open-channel type, or 2, gives the same five level codes. Any other
                            // value gives fifteen codes.
                            switch (application)
                            {
                                case 1: //gerinne
                                    if (openChannelType == 9)// standardberechnung nach iso4359
                                    {
                                        units = new int[] { (int)UnitCodes.unit45_feet, 
                                                            (int)UnitCodes.unit44_meter };
                                    }
                                    else
                                    {
                                        units = new int[] { (int)UnitCodes.unit49_percent,
                                                            (int)UnitCodes.unit48_Linearisiert,
                                                            (int)UnitCodes.unit45_feet, 
                                                            (int)UnitCodes.unit47_percent, 
                                                            (int)UnitCodes.unit44_meter};
                                    }
                                    break;

                                case 2: //pumpschacht
                                    units = new int[] { (int)UnitCodes.unit49_percent,
                                                        (int)UnitCodes.unit48_Linearisiert,
                                                        (int)UnitCodes.unit45_feet, 
                                                        (int)UnitCodes.unit47_percent, 
                                                        (int)UnitCodes.unit44_meter };
                                    break;

                                default:
                                    // Fifteen codes: the five level codes followed by the ten
                                    // codes of the Pressure table.
                                    units = new int[] { (int)UnitCodes.unit49_percent, 
                                                        (int)UnitCodes.unit48_Linearisiert,
                                                        (int)UnitCodes.unit45_feet, 
                                                        (int)UnitCodes.unit47_percent, 
                                                        (int)UnitCodes.unit44_meter, 
                                                        (int)UnitCodes.unit8_Temperatur__C, 
                                                        (int)UnitCodes.unit7_Abstand_Unsicherheit, 
                                                        (int)UnitCodes.unit11_Durchfluss,
                                                        (int)UnitCodes.unit12_Menge, 
                                                        (int)UnitCodes.unit237_Masse,
                                                        (int)UnitCodes.unit6_temperature_F,
                                                        (int)UnitCodes.unit4_temperature_K,
                                                        (int)UnitCodes.unit5_temperature_R,
                                                        (int)UnitCodes.unit1_pressure_inH2O,
                                                        (int)UnitCodes.unit2_pressore_mmH2O };
                                    break;
                            }
                            break;

                        case BlockDefFB.SensorTypes.Cap:
                            units = new int[1] { (int)UnitCodes.unit153_Durchfluss_weiter_Druckkompensiert };
                            break;

                        case BlockDefFB.SensorTypes.Undefined:
                        case BlockDefFB.SensorTypes.Dif:
                        case BlockDefFB.SensorTypes.HART:
                            // Same ten codes as the Pressure table, with percent, Linearisiert,
                            // feet and meter appended, fourteen in all.
                            units = new int[] {(int)UnitCodes.unit8_Temperatur__C, 
                                                (int)UnitCodes.unit7_Abstand_Unsicherheit, 
                                                (int)UnitCodes.unit11_Durchfluss,
                                                (int)UnitCodes.unit12_Menge, 
                                                (int)UnitCodes.unit237_Masse,
                                                (int)UnitCodes.unit6_temperature_F,
                                                (int)UnitCodes.unit4_temperature_K,
                                                (int)UnitCodes.unit5_temperature_R,
                                                (int)UnitCodes.unit1_pressure_inH2O,
                                                (int)UnitCodes.unit2_pressore_mmH2O,
                                                (int)UnitCodes.unit49_percent, 
                                                (int)UnitCodes.unit48_Linearisiert,
                                                (int)UnitCodes.unit45_feet, 
                                                (int)UnitCodes.unit44_meter};
                            break;

                        case BlockDefFB.SensorTypes.Current:
                            units = new int[1] { (int)UnitCodes.unit39_mA };
                            break;
                    }
                    break;
            }

            //11.07.08 ersetzt durch siCheck speziell fuer Level-> wird verwendet fuer "Bar" und "InterfaceFlex"
            //so lange im MET688 die FusionsFB existieren wurde diese check-Methode in die Methode für UnitList mit assign don in MET 649 integriert---> für FB komplett!
            //aber nicht für die FB-Typ-Specific Steuerung der Anzeige im Assistent! Deshalb hier wieder drin.
           
            units = CheckSiLimited(units, arg);

            // The items are built from whatever array CheckSiLimited returned, not from the raw
            // table chosen above.
            SelectionList selList = new SelectionList();
            // UnitList is built here with the argument 2 only. FlowUnitList, VolumeFlowUnitList,
            // AdjustWellUnitList and FbUnitList also pass arg.Context.DeviceTypeId.
            UnitList unitList = new UnitList(2);

            for (int i = 0; i < units.Length; i++)
            {
                // The item value is the unit code as a string and the label is the unit text. The
                // order of units carries straight into the list.
                selList.Items.Add(new SelctionListItem(units[i].ToString(), unitList.Unit(units[i])));
            }

            return selList;
        }
        #endregion
         
        #region Einstellungen im Flow-Assi in K_BE

        /// <summary>
        /// Durchflusseinheit fuer Formeleingabe
        /// </summary>
        [DtmFunction("Durchflusseinheit für Formeleingabe")]
        [UsedVariables("")]
        [DDExportableUnitList]
        [UsedFunctions("")]
        public SelectionList FlowUnitList(DtmMethodArgument arg)
        {
            // Offers eighteen fixed flow-rate unit codes for formula input, without reading any
            // variable. The three cubic-foot rates come last. Item values are the int codes
            // themselves, through the int overload of SelctionListItem.
            SelectionList selectionList = new SelectionList();

            int[] unitItems = new int[0];
            unitItems = new int[] 
            { 
                            (int)UnitCodes.unit24_liter_per_second,
                            (int)UnitCodes.unit17_liter_per_minute,
                            (int)UnitCodes.unit138_liter_per_hour,
                            (int)UnitCodes.unit28_cubicMeter_per_second_,
                            (int)UnitCodes.unit131_cubicMeter_per_minut,
                            (int)UnitCodes.unit19_cubicMeter_per_hour,
                            (int)UnitCodes.unit80_gallonUsIQ_per_second,
                            (int)UnitCodes.unit81_gallonUSIQ_per_minute,
                            (int)UnitCodes.unit82_gallonUSIQ_per_hour,
                            (int)UnitCodes.unit22_gallonUSliq_per_second,
                            (int)UnitCodes.unit16_gallonUSliq_per_minute,
                            (int)UnitCodes.unit136_gallonUSliq_per_hour,
                            (int)UnitCodes.unit26_imperialGallon_per_second,
                            (int)UnitCodes.unit15_imperialGallon_per_minute,
                            (int)UnitCodes.unit130_imperialGallon_per_hour,

                            (int)UnitCodes.unit73_cubicFoot_per_second,
                            (int)UnitCodes.unit74_cubicFoot_per_minute, 
                            (int)UnitCodes.unit75_cubicFoot_per_hour
            };

            // Labels are looked up with the device type id as well as the argument 2.
            UnitList unitList = new UnitList(2, arg.Context.DeviceTypeId);

            for (int i = 0; i < unitItems.Length; i++)
            {
                selectionList.Items.Add(new SelctionListItem((unitItems[i]), unitList.Unit(unitItems[i])));
            }
            return selectionList;
        }

        /// <summary>
        /// Durchflusseinheit fuer Gerinne
        /// </summary>
        [DtmFunction("Durchflusseinheit für Gerinne")]
        [UsedVariables("")]
        [DDExportableUnitList]
        [UsedFunctions("")]
        public SelectionList VolumeFlowUnitList(DtmMethodArgument arg)
        {
            // Offers twelve fixed codes. These are FlowUnitList's codes without the unit80 to
            // unit82 gallon entries and the three cubic-foot rates. No variable is read.
            SelectionList selectionList = new SelectionList();

            int[] unitItems = new int[0];
            unitItems = new int[] 
            { 
                            (int)UnitCodes.unit24_liter_per_second,
                            (int)UnitCodes.unit17_liter_per_minute,
                            (int)UnitCodes.unit138_liter_per_hour,
                            (int)UnitCodes.unit28_cubicMeter_per_second_,
                            (int)UnitCodes.unit131_cubicMeter_per_minut,
                            (int)UnitCodes.unit19_cubicMeter_per_hour,
                            (int)UnitCodes.unit22_gallonUSliq_per_second,
                            (int)UnitCodes.unit16_gallonUSliq_per_minute,
                            (int)UnitCodes.unit136_gallonUSliq_per_hour,
                            (int)UnitCodes.unit26_imperialGallon_per_second,
                            (int)UnitCodes.unit15_imperialGallon_per_minute,
                            (int)UnitCodes.unit130_imperialGallon_per_hour
            };

            // Built the same way as in FlowUnitList, with the device type id.
            UnitList unitList = new UnitList(2, arg.Context.DeviceTypeId);

            for (int i = 0; i < unitItems.Length; i++)
            {
                selectionList.Items.Add(new SelctionListItem((unitItems[i]), unitList.Unit(unitItems[i])));
            }
            return selectionList;
        }

        /// <summary>
        /// Einheit fuer Brunnenmessung
        /// </summary>
        [DtmFunction("Einheit für Brunnenmessung")]
        [DDExportableUnitList]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList AdjustWellUnitList(DtmMethodArgument arg)
        {
            // Offers five fixed level codes, in the same order as the Flow/Bar application 2 table
            // in FbApplicationUnitListPhys.
            SelectionList selectionList = new SelectionList();
            int[] unitItems = new int[0];
            unitItems = new int[] 
            {   
                (int)UnitCodes.unit49_percent,
                (int)UnitCodes.unit48_Linearisiert,
                (int)UnitCodes.unit45_feet,
                (int)UnitCodes.unit47_percent,
                (int)UnitCodes.unit44_meter,
            };

            UnitList unitList = new UnitList(2, arg.Context.DeviceTypeId);
            for (int i = 0; i < unitItems.Length; i++)
            {
                selectionList.Items.Add(new SelctionListItem((unitItems[i]), unitList.Unit(unitItems[i])));
            }
            return selectionList;
        }
        #endregion Einstellungen im Flow-Assi in K_BE

        #region Ausgaenge Seite 347 350

        /// <summary>
        /// Builds the false-signal-mode options for output block arg.BlockNo, chosen by its AbType.
        /// Value 2, labelled by key 3572, is the only choice for unlisted types. Istwert and Show
        /// add it only when IsWhgAB is false. Example: a TankSymbol output for which IsWhgAB is
        /// true offers only the 22 mA entry, otherwise it offers seven entries.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("AbApprovalWhg")]
        [UsedFunctions("")]
        public virtual SelectionList AbFalseSignalModeList(DtmMethodArgument arg)
        {
            SelectionList selList = new SelectionList();
            // AbType is read for arg.BlockNo. The block's approval is checked through IsWhgAB only
            // in the Istwert, Show and TankSymbol branches.
            switch (arg.Variables.GetVariable("AbType", "AB", arg.BlockNo).ValueInt)
            {
                //Erweiterung MRx19 (Directorder)
                case (int) BlockDefAB.InputValues.OCM_AB_DIRECTORDER:
                    // Directorder outputs get one entry with value 0 and a literal label that is
                    // not looked up in the dictionary.
                    selList.Items.Add(new SelctionListItem(0, "0 mA"));
                    break;
                // Pressure outputs get only value 0 with key 6081, and no approval check is made.
                case (int)BlockDefAB.InputValues.OCM_AB_PRESSUREOUTPUT:
                    selList.Items.Add(new SelctionListItem(0, arg.Dictionary.Text("6081")));    // letzter Wert
                    break;
                case (int)BlockDefAB.InputValues.Istwert:
                case (int)BlockDefAB.InputValues.Show:
                    // Istwert and Show always start with the same value-0 entry that pressure
                    // outputs get. IsWhgAB decides whether value 2 follows.
                    selList.Items.Add(new SelctionListItem(0, arg.Dictionary.Text("6081")));    // letzter Wert

                    if (!IsWhgAB(arg.BlockNo, arg.Variables))
                    {
                        selList.Items.Add(new SelctionListItem(2, arg.Dictionary.Text("3572")));
                    }
                    break;

                case (int)BlockDefAB.InputValues.TankSymbol:
                    if (!IsWhgAB(arg.BlockNo, arg.Variables))
                    {
                        selList.Items.Add(new SelctionListItem(2, arg.Dictionary.Text("3572")));
                        // From here on, the values come from FalseSignalModes and the labels are
                        // literal current strings rather than dictionary texts.
                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.FalseSignalModes.Nullwert, "0 mA"));
                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.FalseSignalModes.FehlerUnten, "<3.6 mA"));
                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.FalseSignalModes.IstwertOben, "4 mA"));
                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.FalseSignalModes.IstwertUnten, "20 mA"));
                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.FalseSignalModes.FehlerOben, "20.5 mA"));
                    }
                    // This entry sits outside the IsWhgAB test, so a WHG tank-symbol output still
                    // has one selectable entry.
                    selList.Items.Add(new SelctionListItem((int)BlockDefAB.FalseSignalModes.FehlerObenMaxWert, "22 mA"));
                    break;
                default:
                    // Value 2 here is the same literal value used by the Istwert, Show and
                    // TankSymbol branches above.
                    selList.Items.Add(new SelctionListItem(2, arg.Dictionary.Text("3572")));    // Fehlerfall definiert im Kanal
                    break;
            }
            return selList;
        }

        /// <summary>
        /// Lists current-output operating modes. Device type "160662" gets exactly two entries,
        /// Grenzwert and Error, with no approval or version check. Every other device starts with
        /// Grenzwert and HoldLastValue. When IsWhgAB is false it adds Error and ErrorHART. When
        /// IsCompatibleVersion also accepts "C", it adds Simulation and HartMultiplex, six entries
        /// in all.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("AbApprovalWhg,FirmwareVersion")]
        [UsedFunctions("IsWhgAB,IsCompatibleVersion")]
        public virtual SelectionList AusgangsbetriebsartStrom(DtmMethodArgument arg)
        {
            SelectionList selList = new SelectionList();
            if (arg.Context.DeviceTypeId == "160662")
            {
                selList.Items.Add(new SelctionListItem(((int)BlockDefAB.FalseSignalModes.Grenzwert).ToString(), arg.Dictionary.Text("7059")));    // letzter gueltiger Wert 
                selList.Items.Add(new SelctionListItem(((int)BlockDefAB.FalseSignalModes.Error).ToString(), arg.Dictionary.Text("3570")));    // Fehlerfall definiert nach Namur
            }
            else
            {
                //POUT BA 'Letzter Wert' immer zeigen
                selList.Items.Add(new SelctionListItem(((int)BlockDefAB.FalseSignalModes.Grenzwert).ToString(), arg.Dictionary.Text("7059")));    // letzter gueltiger Wert 
                // HoldLastValue is added even for WHG outputs, together with Grenzwert.
                selList.Items.Add(new SelctionListItem(((int)BlockDefAB.FalseSignalModes.HoldLastValue).ToString(), arg.Dictionary.Text("devC_sId_180530_100523")));    // letzter gueltiger Wert HART 
                // All four following entries depend on the output not being WHG. A WHG output on a
                // non-"160662" device therefore has two choices.
                if (!IsWhgAB(arg.BlockNo, arg.Variables))
                {
                    selList.Items.Add(new SelctionListItem(((int)BlockDefAB.FalseSignalModes.Error).ToString(), arg.Dictionary.Text("3570")));    // Fehlerfall definiert nach Namur
                    selList.Items.Add(new SelctionListItem(((int)BlockDefAB.FalseSignalModes.ErrorHART).ToString(), arg.Dictionary.Text("devC_sId_180530_100612")));           // Fehlerstromstärke HART         
                    if (IsCompatibleVersion("C", arg.Variables))
                    {
                        selList.Items.Add(new SelctionListItem(((int)BlockDefAB.FalseSignalModes.Simulation).ToString(), arg.Dictionary.Text("6335")));         // En50227 / NAMUR-NE43
                        selList.Items.Add(new SelctionListItem(((int)BlockDefAB.FalseSignalModes.HartMultiplex).ToString(), arg.Dictionary.Text("6339")));      // symm. Multiplexmode
                    }
                }
            }
            return selList;
        }

        /// <summary>
        /// Lists relay modes for output block arg.BlockNo. Aktiviert is always present. WHG 0 with
        /// SIL 0 unlocks the full set. SIL 1 adds GrenzwertMP and, only for blocks 8 and 9, the
        /// further modes. Any other combination leaves Aktiviert alone, apart from the possible
        /// deactivation entry. Pump-control modes also need a channel of 4 or less and no assistant
        /// mode.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("AbApprovalWhg,FirmwareVersion")]
        [UsedFunctions("")]
        public virtual SelectionList RelaisModeSelList(DtmMethodArgument arg)
        {
            SelectionList selList = new SelectionList();
            int approvalWhg = 0;
            InstanceVariable inst = arg.Variables.GetVariable("AbApprovalWhg", "AB", arg.BlockNo);
            // A missing AbApprovalWhg variable leaves approvalWhg at 0, so it is treated like the
            // unapproved case below.
            if (inst != null)
            {
                approvalWhg = inst.ValueInt;
            }

            int approvalSil = 0;
            // ApprovalSil is looked up without a block kind or number, so it applies to every
            // output. AbApprovalWhg is read per block.
            inst = arg.Variables.GetVariable("ApprovalSil");
            if (inst != null)
            {
                approvalSil = inst.ValueInt;
            }

            bool isPossibleFaultRelaisAb = false;
            // channelNo is the channel item number for this output block on this device type. Only
            // channels numbered 4 or less can offer the pump-control modes.
            int channelNo = ItemNoFromBlockNo(arg.BlockNo, "AB", arg.Context.DeviceTypeId);


            // Only the block that GetPossibleFaultRelaisAb reports can offer the deactivated mode.
            if ((arg.BlockNo) == GetPossibleFaultRelaisAb(arg))
            {
                isPossibleFaultRelaisAb = true;
            }

            // same problem: we need to enable the possiblity to return to error state possibility after some other 
            // functionality because the dtm is not able to reset the binary output itself (relais no normal update
            // possibility) => this disable makes only sense for outputs, which are disabled with simulation, and FT is still not needed in the applications
            if (isPossibleFaultRelaisAb && !arg.AssistantMode)
            {
                // Outside the assistant only. In assistant mode this entry is left out even for
                // the fault relay block.
                selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.DeaktiviertMoeglichAb3, arg.Dictionary.Text("6076")));
            }
            // Aktiviert is added for every block and every approval state, so the list is never
            // empty.
            selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.Aktiviert, arg.Dictionary.Text("6077")));

            if (approvalWhg == 0)                   //nicht bauartgeprueft oder nicht nach WHG abgenommen
            {
                // Trace: WHG 0, SIL 0, channel 3, not in the assistant, device "160391", and both
                // version checks true. Aktiviert plus GrenzwertMP, Zweipunkt, Windowmode,
                // Simulation, HartMultiplex, ZeitAn, ZeitAus, both pump modes and both inverted
                // pump modes makes 12 entries, or 13 on the fault relay block.
                if (approvalSil == 0)   //bei Ap4-8620 nicht in der Fehlerrelaismode
                {
                    selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.GrenzwertMP, arg.Dictionary.Text("6078")));                   //mind. Puls
                    selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.Zweipunkt, arg.Dictionary.Text("6079")));                      //2 Schaltpunkte
                    selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.Windowmode, arg.Dictionary.Text("6080")));                     //2 Schaltpunkte
                    // Simulation and HartMultiplex are added before the time and pump entries,
                    // which fixes where they appear in the list.
                    if (IsCompatibleVersion("C", arg.Variables))
                    {
                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.Simulation, arg.Dictionary.Text("6335")));             //Enable and Set after Power off
                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.HartMultiplex, arg.Dictionary.Text("6339")));           //symm. Multiplexmode
                    }

                    if (IsCompatibleVersion("C", arg.Variables))
                    {
                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.ZeitAn, arg.Dictionary.Text("6393")));                //Zeit=>ein
                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.ZeitAus, arg.Dictionary.Text("6392")));              //Zeit=>aus
                        // The pump-control modes are left out in assistant mode even when the
                        // version check passes.
                        if (!arg.AssistantMode)
                        {
                            if (channelNo <= 4)
                            {
                                selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.Pumpensteuerung, arg.Dictionary.Text("devA_sId_510", "1")));      //Betriebsart 1
                                selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.PumpensteuerungMitReinigung, arg.Dictionary.Text("devA_sId_510", "2")));      //Betriebsart 2
                                // The inverted pump modes need device type "160391" or "161391"
                                // and version "O", on top of the checks above.
                                if (arg.Context.DeviceTypeId == "160391" || arg.Context.DeviceTypeId == "161391")
                                {
                                    if (IsCompatibleVersion("O", arg.Variables) == true)
                                    {
                                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.PumpensteuerungInvertiert, arg.Dictionary.Text("devA_sId_511", "3")));             //Betriebsart 1 invertiert
                                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.PumpensteuerungMitReinigungInvertiert, arg.Dictionary.Text("devA_sId_511", "4")));      //Betriebsart 2 invertiert
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // This test does not look at approvalWhg, so a SIL 1 output gets this branch even when
            // WHG-approved. SIL values other than 0 and 1 get only Aktiviert. Example: SIL 1 on
            // block 5 gives Aktiviert and GrenzwertMP only.
            if (approvalSil == 1)
            {
                selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.GrenzwertMP, arg.Dictionary.Text("6078")));   //mind. Puls
                // This compares the block number itself, not channelNo. Blocks 8 and 9 repeat the
                // full unapproved set, with the same version, assistant and channel conditions.
                if (arg.BlockNo == 8 || arg.BlockNo == 9)
                {
                    selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.Zweipunkt, arg.Dictionary.Text("6079")));         //2 Schaltpunkte
                    selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.Windowmode, arg.Dictionary.Text("6080")));    //2 Schaltpunkte

                    if (IsCompatibleVersion("C", arg.Variables))
                    {
                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.Simulation, arg.Dictionary.Text("6335")));            //Enable and Set after Power off
                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.HartMultiplex, arg.Dictionary.Text("6339")));          //symm. Multiplexmode
                    }

                    if (IsCompatibleVersion("C", arg.Variables))
                    {
                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.ZeitAn, arg.Dictionary.Text("6393")));               //Zeit=>ein
                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.ZeitAus, arg.Dictionary.Text("6392")));              //Zeit=>aus

                        if (!arg.AssistantMode)
                        {
                            // channelNo is still checked here, so blocks 8 and 9 offer pump modes
                            // only if their channel number is 4 or less.
                            if (channelNo <= 4)
                            {
                                selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.Pumpensteuerung, arg.Dictionary.Text("devA_sId_510", "1")));      //Betriebsart 1
                                selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.PumpensteuerungMitReinigung, arg.Dictionary.Text("devA_sId_510", "2")));      //Betriebsart 2
                                if (arg.Context.DeviceTypeId == "160391" || arg.Context.DeviceTypeId == "161391")
                                {
                                    if (IsCompatibleVersion("O", arg.Variables) == true)
                                    {
                                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.PumpensteuerungInvertiert, arg.Dictionary.Text("devA_sId_511", "3")));             //Betriebsart 1 invertiert
                                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.RelaisModes.PumpensteuerungMitReinigungInvertiert, arg.Dictionary.Text("devA_sId_511", "4")));      //Betriebsart 2 invertiert
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return selList;
        }

        #endregion Ausgaenge Seite 350

        #region Ausgaenge Seite 250
        /// <summary>
        /// Builds the value-selection options for output block arg.BlockNo, based on its AbType.
        /// Directorder and pressure outputs get only Withdrawal. Every other type starts with
        /// DistLevel and adds Withdrawal when IsWhgAB is false. Only Istwert and Show can also add
        /// ValueScaled.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("AbType,AbApprovalWhg")]
        [UsedFunctions("")]
        public virtual SelectionList AbValueSelection(DtmMethodArgument arg)
        {
            SelectionList selList = new SelectionList();
            switch (arg.Variables.GetVariable("AbType", "AB", arg.BlockNo).ValueInt)
            {
                case (int)BlockDefAB.InputValues.OCM_AB_DIRECTORDER:
                case (int)BlockDefAB.InputValues.OCM_AB_PRESSUREOUTPUT :
                    // Both output types offer only Withdrawal, with no approval check.
                    selList.Items.Add(new SelctionListItem((int)BlockDefAB.ValueSelections.Withdrawal, arg.Dictionary.Text("11")));
                    break;

                case (int)BlockDefAB.InputValues.Istwert:
                case (int)BlockDefAB.InputValues.Show:
                    selList.Items.Add(new SelctionListItem((int)BlockDefAB.ValueSelections.DistLevel, arg.Dictionary.Text("9")));
                    // WHG outputs lose the Withdrawal choice, which leaves DistLevel as the only
                    // guaranteed entry.
                    if (!IsWhgAB(arg.BlockNo, arg.Variables))
                    {
                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.ValueSelections.Withdrawal, arg.Dictionary.Text("11")));
                    }
                    //SPEZIAL: Stromausgang darf nicht skaliert werden beim 3-Punkt
                    if (RelaisValueScaledVisible(arg))     //beim Fuellst. immer auflieste
                    {
                        // ValueScaled is added last, and only when RelaisValueScaledVisible
                        // returns true.
                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.ValueSelections.ValueScaled, arg.Dictionary.Text("10")));
                    }
                    break;
                // Unlisted output types get DistLevel and, for non-WHG outputs, Withdrawal. They
                // never get ValueScaled.
                default:
                    selList.Items.Add(new SelctionListItem((int)BlockDefAB.ValueSelections.DistLevel, arg.Dictionary.Text("9")));
                    if (!IsWhgAB(arg.BlockNo, arg.Variables))
                    {
                        selList.Items.Add(new SelctionListItem((int)BlockDefAB.ValueSelections.Withdrawal, arg.Dictionary.Text("11")));
                    }
                    break;

            }

            return selList;
        }
        #endregion Ausgaenge Seite 250

        #region EXPERT FUNK-FAEHIG
        /// <summary>
        /// Fixed two-entry list. The values come from PumpMonitoringWithLevelLists and do not
        /// depend on the block or on any variable.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual SelectionList AbPumpMonitoringLevelList(DtmMethodArgument arg)
        {
            return new SelectionList()
            {
                Items =
				{
					new SelctionListItem((int)BlockDefAB.PumpMonitoringWithLevelLists.PresetSpeed, arg.Dictionary.Text("devB_sId_183")),
					new SelctionListItem((int)BlockDefAB.PumpMonitoringWithLevelLists.PumpSpeedFromOcm, arg.Dictionary.Text("devB_sId_182"))
				}
            };
        }

        /// <summary>
        /// Fixed two-entry list with the literal values 255 and 1, labelled by dictionary keys.
        /// Nothing is read from the variables.
        /// </summary>
        [DtmFunction("Verschiedene Pumpensteuerungsbetriebsarten")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual SelectionList AbRelaisOperationModeList(DtmMethodArgument arg)
        {
            return new SelectionList()
            {
                Items =
                {
                    new SelctionListItem(255, arg.Dictionary.Text("DevA_sId_150615_162233")),
                    new SelctionListItem(1, arg.Dictionary.Text("DevA_sId_150615_162250"))
                }
            };
        }
        #endregion


        #region ANZEIGE
        /// <summary>
        /// Offers display languages in a fixed order, with DisplayLanguages codes as string values.
        /// The list has six entries when IsCompatibleVersion rejects "B" and seven when it accepts
        /// it.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("FirmwareVersion")]
        [UsedFunctions("")]
        public virtual SelectionList DisplayLanguage(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList();
            list.Items.Add(new SelctionListItem(((int)BlockDefAB.DisplayLanguages.English).ToString(), arg.Dictionary.Text("2617")));
            list.Items.Add(new SelctionListItem(((int)BlockDefAB.DisplayLanguages.German).ToString(), arg.Dictionary.Text("2618")));
            list.Items.Add(new SelctionListItem(((int)BlockDefAB.DisplayLanguages.Spanish).ToString(), arg.Dictionary.Text("2619")));
            list.Items.Add(new SelctionListItem(((int)BlockDefAB.DisplayLanguages.French).ToString(), arg.Dictionary.Text("2620")));
            list.Items.Add(new SelctionListItem(((int)BlockDefAB.DisplayLanguages.Chinese).ToString(), arg.Dictionary.Text("2615")));

            // Russian is placed before Italian when present, so Italian's position in the list
            // depends on the version check.
            if (IsCompatibleVersion("B", arg.Variables))
            {
                list.Items.Add(new SelctionListItem(((int)BlockDefAB.DisplayLanguages.Russian).ToString(), arg.Dictionary.Text("2621")));
            }
            list.Items.Add(new SelctionListItem(((int)BlockDefAB.DisplayLanguages.Italian).ToString(), arg.Dictionary.Text("2622")));

            return list;
        }

        /// <summary>
        /// Offers what the display shows for arg.BlockNo. The four base modes are always present.
        /// CurrentValue is added as a fifth entry only when the version, the block and the sensor
        /// type all pass.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("FirmwareVersion,FbSensorType,FbType")]
        [UsedFunctions("")]
        public virtual SelectionList DisplayValueSelection(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList();
            list.Items.Add(new SelctionListItem((int)BlockDefAB.DisplayModes.BarChart, arg.Dictionary.Text("3804")));                      // Bargraph
            list.Items.Add(new SelctionListItem((int)BlockDefAB.DisplayModes.DistLevel, arg.Dictionary.Text("9")));                        // Abstand/Fuellstand
            list.Items.Add(new SelctionListItem((int)BlockDefAB.DisplayModes.Withdrawal, arg.Dictionary.Text("11")));                      // Entnahme
            list.Items.Add(new SelctionListItem((int)BlockDefAB.DisplayModes.ValueScaled, arg.Dictionary.Text("10")));                     // Messwert skaliert

            if (IsCompatibleVersion("B", arg.Variables))
            {
                // This holds for every block except 3. Block 3 qualifies only on device type
                // "160693".
                if ((arg.BlockNo != 3) || (arg.BlockNo == 3 && arg.Context.DeviceTypeId == "160693"))
                {
                    // Here the sensor type is read for arg.BlockNo itself, not for block 1 as
                    // FbApplicationUnitListPhys does.
                    int fbSensorType = arg.Variables.GetVariable("FbSensorType", "FB", arg.BlockNo).ValueInt;

                    // Example: sensor type 4 or 14 adds CurrentValue for five entries, while 2 or
                    // 6 leaves four.
                    if ((fbSensorType >= 3 && fbSensorType <= 5) ||
                        fbSensorType == 14)
                    {
                        list.Items.Add(new SelctionListItem((int)BlockDefAB.DisplayModes.CurrentValue, arg.Dictionary.Text("2003")));                      // aktueller Messwert
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Messwertauswahl Display fuer C62
        /// </summary>
        [DtmFunction("Messwertauswahl Display für C62")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList DisplayValueSelectionC62(DtmMethodArgument arg)
        {
            // Only device type "160662" gets entries, and any other id returns an empty list. The
            // output block is converted to its channel item and then to the FB block with that
            // item number. Each item value is that FB block number plus a selector constant, so
            // one value encodes both the block and the chosen quantity.
            SelectionList list = new SelectionList();
            if (arg.Context.DeviceTypeId == "160662")       //immer wahr auen beim erzeugen der List
            {
                int ipChannelNo = ItemNoFromBlockNo(arg.BlockNo, "AB", "160662");
                // The device id is passed as the fixed string rather than
                // arg.Context.DeviceTypeId. The test above has already required them to match.
                int fb_blockno = BlockNoFromItemNo(ipChannelNo, "FB", "", "160662");

                // FB blocks numbered AI13 or higher get no entries, and the list stays empty.
                if (fb_blockno < (int)BlockDefFB.BLOCKNO.AI13)  //immer wahr, idiotensicher
                {
                    // The four offsets share one base, fb_blockno. Values for different FB blocks
                    // differ by their block numbers.
                    list.Items.Add(new SelctionListItem(((int)fb_blockno + (int)BlockDefSC62OutputValueSelectorMenu.SensorValue), arg.Dictionary.Text("3804")));                      // Sensorwert
                    list.Items.Add(new SelctionListItem(((int)fb_blockno + (int)BlockDefSC62OutputValueSelectorMenu.DistLevel), arg.Dictionary.Text("9")));                        // Abstand/Fuellstand
                    list.Items.Add(new SelctionListItem(((int)fb_blockno + (int)BlockDefSC62OutputValueSelectorMenu.Withdrawal), arg.Dictionary.Text("11")));                      // Entnahme
                    list.Items.Add(new SelctionListItem(((int)fb_blockno + (int)BlockDefSC62OutputValueSelectorMenu.ValueScaled), arg.Dictionary.Text("10")));                     // Messwert skaliert
                }
            }
            return list;
        }

        /// <summary>
        /// Picks display views by device type id, compared as exact strings. Most values are
        /// BLOCKNO.AI1 plus a DisplayViews constant. "160693" uses literal values 10010 to 10014,
        /// and "160662" adds literal 10020. Device types "170610" and "170620" and all unlisted ids
        /// return an empty list.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual SelectionList DisplayView(DtmMethodArgument arg)
        {
            SelectionList list = new SelectionList();
            switch (arg.Context.DeviceTypeId)
            {
                case "160624":
                    // Einzel-Kanalanzeige
                    list.Items.Add(new SelctionListItem((int)BlockDefFB.BLOCKNO.AI1 + (int)BlockDefAB.DisplayViews.SingleChannelDisplay, arg.Dictionary.Text("devB_sId_194")));               //Einzelkanalanzeige
                    // Graphikanzeige
                    list.Items.Add(new SelctionListItem((int)BlockDefFB.BLOCKNO.AI1 + (int)BlockDefAB.DisplayViews.GraphicDisplay, arg.Dictionary.Text("devB_sId_195")));                  // Bildanzeige
                    break;

                // Both ids share this branch. The two basic views are always listed, and the
                // totalizer and pump-control views are added after them.
                case "160391":
                case "161391":
                    // Einzel-Kanalanzeige
                    list.Items.Add(new SelctionListItem((int)BlockDefFB.BLOCKNO.AI1 + (int)BlockDefAB.DisplayViews.SingleChannelDisplay, arg.Dictionary.Text("devB_sId_194")));               //Einzelkanalanzeige
                    // Graphikanzeige
                    list.Items.Add(new SelctionListItem((int)BlockDefFB.BLOCKNO.AI1 + (int)BlockDefAB.DisplayViews.GraphicDisplay, arg.Dictionary.Text("devB_sId_195")));                  // Bildanzeige

                    //Durchfluss Mengenzaehler
                    if (arg.Variables.GetVariable("FbType", "FB", 1).ValueInt == (int)BlockDefFB.FbApplications.Flow)
                    {
                        // The totalizer checks read FB block 1 regardless of arg.BlockNo, and the
                        // whole group requires block 1 to be a Flow block. One enabled totalizer
                        // adds FlowTotalizer.
                        if (arg.Variables.GetVariable("FbTotalizerEnabled", "FB", 1).ValueInt == (int)BlockDefFB.DisplayViews.ShowContent)
                        {
                            list.Items.Add(new SelctionListItem((int)BlockDefFB.DisplayViews.FlowTotalizer + (int)BlockDefFB.BLOCKNO.AI1, arg.Dictionary.Text("devB_sId_121")));
                        }
                        // FlowTotalizers needs version "V" and both totalizers enabled. When that
                        // holds, FlowTotalizer is also present, so both entries appear.
                        if (IsCompatibleVersion("V", arg.Variables) &&
                            arg.Variables.GetVariable("FbTotalizerEnabled", "FB", 1).ValueInt == (int)BlockDefFB.DisplayViews.ShowContent &&
                            arg.Variables.GetVariable("FbTotalizer2Enabled", "FB", 1).ValueInt == (int)BlockDefFB.DisplayViews.ShowContent)
                        {
                            list.Items.Add(new SelctionListItem((int)BlockDefFB.DisplayViews.FlowTotalizers + (int)BlockDefFB.BLOCKNO.AI1, arg.Dictionary.Text("DevA_sId_151001_153404")));
                        }
                    }

                    // Added last, after the totalizer entries, when DisplayGraphPunpControlVisible
                    // returns true.
                    if (DisplayGraphPunpControlVisible(arg))
                    {
                        list.Items.Add(new SelctionListItem(((int)BlockDefFB.BLOCKNO.AI1 + (int)BlockDefAB.DisplayViews.Graphic), arg.Dictionary.Text("devA_sId_120309_162755")));   //"Bildanzeige Pumpensteuerung"
                    }
                    break;

                // Five views. The three output groups share one key and differ only in the
                // parameter passed to Text.
                case "160625":
                    // Gesamte Bildanzeige
                    list.Items.Add(new SelctionListItem((int)BlockDefFB.BLOCKNO.AI1 + (int)BlockDefAB.DisplayViews.SC62OutputValues, arg.Dictionary.Text("6207")));                    // 1 oder 2 Kanaele
                    //Ausgangswerte
                    list.Items.Add(new SelctionListItem((int)BlockDefFB.BLOCKNO.AI1 + (int)BlockDefAB.DisplayViews.SC62OutputValue1To3, arg.Dictionary.Text("7142", "1"))); // Ausg.1-3
                    list.Items.Add(new SelctionListItem((int)BlockDefFB.BLOCKNO.AI1 + (int)BlockDefAB.DisplayViews.SC62OutputValue3To5, arg.Dictionary.Text("7142", "2"))); // Ausg.3-5
                    list.Items.Add(new SelctionListItem((int)BlockDefFB.BLOCKNO.AI1 + (int)BlockDefAB.DisplayViews.SC62OutputValue5To7, arg.Dictionary.Text("7142", "3"))); // Ausg.5-7
                    //RS COM
                    list.Items.Add(new SelctionListItem((int)BlockDefFB.BLOCKNO.AI1 + (int)BlockDefAB.DisplayViews.SC62RS485COM, arg.Dictionary.Text("sId_45")));            // RS485 Communikation
                    break;

                // These values are literals and not the AI1-plus-constant form used by the other
                // device types.
                case "160693":
                    // Ausgangswerte in Gruppen
                    list.Items.Add(new SelctionListItem(10010, arg.Dictionary.Text("7142", "1...3")));       // Ausg.1-3
                    list.Items.Add(new SelctionListItem(10011, arg.Dictionary.Text("7142", "4...6")));       // Ausg.4-6
                    list.Items.Add(new SelctionListItem(10012, arg.Dictionary.Text("7142", "7...9")));       // Ausg.7-9
                    list.Items.Add(new SelctionListItem(10013, arg.Dictionary.Text("7142", "10...12")));     // Ausg.10-12
                    list.Items.Add(new SelctionListItem(10014, arg.Dictionary.Text("7142", "13...15")));     // Ausg.13-15
                    break;

                // The group view here uses the SC62OutputValues constant for outputs 1 to 3, while
                // the second group uses literal 10020.
                case "160662":
                    // Ausgangswerte
                    list.Items.Add(new SelctionListItem((int)BlockDefFB.BLOCKNO.AI1 + (int)BlockDefAB.DisplayViews.SC62OutputValue1To3, arg.Dictionary.Text("7142", "1")));           // Ausg.1
                    list.Items.Add(new SelctionListItem((int)BlockDefFB.BLOCKNO.AI1 + (int)BlockDefAB.DisplayViews.SC62OutputValue3To5, arg.Dictionary.Text("7142", "2")));           // Ausg.2
                    list.Items.Add(new SelctionListItem((int)BlockDefFB.BLOCKNO.AI1 + (int)BlockDefAB.DisplayViews.SC62OutputValue5To7, arg.Dictionary.Text("7142", "3")));           // Ausg.3
                    //Gesamte Bildanzeige
                    list.Items.Add(new SelctionListItem((int)BlockDefFB.BLOCKNO.AI1 + (int)BlockDefAB.DisplayViews.SC62OutputValues, arg.Dictionary.Text("7142", "1...3")));       // Ausg.1-3   
                    list.Items.Add(new SelctionListItem(10020, arg.Dictionary.Text("7142", "4...6")));       // Ausg.4-6  
                    break;

                // Listed device types with no views. Like the default case, they return an empty
                // list.
                case "170610":
                    break;

                case "170620":
                    break;

                default:
                    break;
            }
            return list;
        }
        #endregion ANZEIGE

        /// <summary>
        /// Entsprechende Physikalischen Einheiten (abhaengig vom Messaufgaben-Type):
        /// Nur abhaengig von den Variablen FbSensorType und FbType
        /// </summary>
        /// <returns></returns>
        [DtmFunction("")]
        [UsedVariables("FbSensorType,FbType")]
        [UsedFunctions("")]
        public virtual SelectionList FbUnitList(DtmMethodArgument arg)
        {
            // Builds the unit list for FB block arg.BlockNo. FbType is parsed with Int32.Parse
            // from ValueStr, so a non-numeric string throws FormatException before any branch is
            // taken. Non-Mixing blocks delegate to FbUnitListPhys with the block's own type and
            // sensor type. Mixing blocks choose by FbValueSel, and the Physical and ScaledValue
            // branches read their inputs from FB block 1.
            SelectionList selList = new SelectionList();
            // The Number code is what an unmatched FbValueSel on a Mixing block leaves as the
            // single entry.
            int[] units = new int[] {(int)UnitCodes.unit251_Number };
            //============ FUSIONSFBs! ======================
            //Bei den Fusions-FBs treten vollkommen offsenichtlich absolut andere Bedingungn auf als bei allen anderen FBs!
            //1.) unterliegen die FBs normalerweise als Einheiten immer der Auswahl im Messaufgabenassi! Bei unmittelbarer Messung muss hier z.B. die Druckeinheit gewaehlt werden!
            //      wenn als Messaufgabe "Durchfluss und ValueSel="Messwert skaliert" da muss der Durchfluss angezeigt werden!
            //This matrix is okay for normal FBs, but NOT for Fusions-FBs!        
            //BD->1-NA, -- MESSAUFGABE, fester MESSEINHEIT--
            //OCM->2-Druck-Einheiten (Austausch in UnitAssignment)
            //OCM->3-Durchfluss-Einheiten (Austausch in UnitAssignment)
            //OCM->4-temperatur-Einheiten (Austausch in UnitAssignment)
            if (Int32.Parse(arg.Variables.GetVariable("FbType", "FB", arg.BlockNo).ValueStr) == (int)BlockDefFB.FbApplications.Mixing)
            {
                // FbValueSel is read from the current Mixing block, but the units for Physical and
                // ScaledValue come from block 1.
                switch (arg.Variables.GetVariable("FbValueSel", "FB", arg.BlockNo).ValueInt)   // measurement for this value desired?
                {
                    case (int)BlockDefFB.FbMixingValueSelections.Physical:
                        //skip standard settings due to fusion-fb specific measurement assistant (FbApplication to SensorType per block no. 1(evil solution 2.0k)
                        if (arg.Variables.GetVariable("ApplicationSel").ValueInt == (int)BlockDefFB.FbApplicationTypes.Pressuremplication)
                        {
                            // When ApplicationSel equals Pressuremplication, Distance is passed as
                            // the type, regardless of block 1's FbType. Block 1's sensor type is
                            // passed in both paths.
                            units = FbUnitListPhys(arg, (int)BlockDefFB.FbApplications.Distance, (int)arg.Variables.GetVariable("FbSensorType", "FB", 1).ValueInt); //Kana1
                        }
                        else
                        {
                            units = FbUnitListPhys(arg, (int)arg.Variables.GetVariable("FbType", "FB", 1).ValueInt, (int)arg.Variables.GetVariable("FbSensorType", "FB", 1).ValueInt);
                        }
                        break;
                    case (int)BlockDefFB.FbMixingValueSelections.Volumeflow:
                        // Volumeflow, Massflow and Temperature each use a fixed table that does
                        // not depend on any other variable.
                        units = new int[] { (int)UnitCodes.unit57_Durchfluss_unkompensiert_Einheitenlos };
                        break;

                    case (int)BlockDefFB.FbMixingValueSelections.Massflow:
                        units = new int[] { (int)UnitCodes.unit106_alpha };
                        break;
                    case (int)BlockDefFB.FbMixingValueSelections.ScaledValue:
                        // The list holds exactly the unit already chosen in block 1's
                        // FbScalingUnitSel, labelled by whatever UnitList.Unit returns for that
                        // code.
                        units = new int[] { arg.Variables.GetVariable("FbScalingUnitSel", "FB", 1).ValueInt }; //Kana1
                        break;
                    case (int)BlockDefFB.FbMixingValueSelections.Temperature:
                        // The same three codes that FbApplicationUnitListPhys gives a non-Current
                        // Temperature block.
                        units = new int[] { (int)UnitCodes.unit32_kilopascal, (int)UnitCodes.unit33_bar, (int)UnitCodes.unit35_torr };
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // FbType is read again here through ValueInt, after the Int32.Parse test above
                // read the same variable.
                units = FbUnitListPhys(arg, arg.Variables.GetVariable("FbType", "FB", arg.BlockNo).ValueInt, arg.Variables.GetVariable("FbSensorType", "FB", arg.BlockNo).ValueInt);
            }

            // Labels use the device-specific UnitList, like the fixed flow lists above.
            UnitList unitList = new UnitList(2, arg.Context.DeviceTypeId);
            for (int i = 0; i < units.Length; i++)
            {
                // The item value is the unit code as a string, as in FbApplicationUnitListPhys.
                selList.Items.Add(new SelctionListItem(units[i].ToString(), unitList.Unit(units[i])));
            }

            return selList;
        }
    }
}
