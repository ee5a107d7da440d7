using System;
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /*! \addtogroup DtmLibrary
     *  @{
     */

    /**************************************************************************//**
    Klasse mit dem Regler-Code
    \brief Hier werden alle Dtm-Modul-Callbackmethode für den Regler implementiert.

    \sa DtmFunctionType
    ******************************************************************************/

    public partial class PlicsMethods : DtmMethodsBase
    {
        /******************************************************************//**
        \brief Methode zum Erstellen der Secondary Value 2 Auswahlliste
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext
        \returns CallBackObject Liste der Einheiten
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>SecondaryValue2List</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste der Einheiten für Secondary Value 2")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableUnitList]
        [DDExportablePlattformType(DDExportablePlattformType.Types.P2)]
        public SelectionList SecondaryValue2List(DtmMethodArgument arg)
        {
            // UnitList(2) is used for every unit list in this class. The ids are unit codes
            // resolved to display text through it, and the array order is the display order.
            UnitList l = new UnitList(2);
            SelectionList li = new SelectionList();
            // This holds the same five ids as FfSecondaryValue2List, but 49 and 48 are swapped, so
            // the display order differs between PA and FF.
            int[] unitIdList = { 49, 48, 45, 47, 44 };
            
            for (int i = 0; i < unitIdList.Length; i++)
            {
                li.Items.Add(new SelctionListItem(unitIdList[i].ToString(), l.Unit(unitIdList[i])));
            }
            return li;
        }
        /******************************************************************//**
        \brief Methode zum Erstellen der Out Scale Unit Auswahlliste
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext
        \returns CallBackObject Liste der Einheiten
        \sa DtmFunction

        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>PaOutscaleUnitList</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste der Einheiten für Out Scale Unit")]
        [UsedVariables("ApprovalWhg")]
        [UsedFunctions("")]
        public virtual SelectionList PaOutscaleUnitList(DtmMethodArgument arg)
        {
            // WHG is detected by comparing the string value with "1". Any other value, including
            // an empty string, selects the full unit list.
            bool bWhg = (arg.Variables.GetVariable("ApprovalWhg").ValueStr == "1");
            SelectionList li = new SelectionList();

            int[] unitIdList;

            if (bWhg)
            {
                // With WHG approval the unit list is cut down to a leading subset of the non-WHG
                // list, in the same order. The first twelve ids are shared between the two lists.
                unitIdList = new int[] { 251, 57, 8, 7, 11, 12, 237, 6, 4, 5, 1, 2 };
            }
            else
            {
                unitIdList = new int[] { 251, 57, 8, 7, 11, 12, 237, 6, 4, 5, 1, 2, 24, 17, 138, 28, 131, 19, 80, 22, 16, 136, 26, 15, 130, 41, 236, 43, 113, 40, 112, 61, 62, 63, 73, 39, 49, 48, 45, 47, 44 };
            }


            for (int i = 0; i < unitIdList.Length; i++)
            {
                // A new UnitList(2) is created on every iteration, unlike the other unit lists,
                // which create it once. The result is the same, provided Unit has no side effects.
                UnitList l = new UnitList(2);
                li.Items.Add(new SelctionListItem(unitIdList[i].ToString(), l.Unit(unitIdList[i])));
            }
            return li;
        }

        /******************************************************************//**
        \brief Methode zum Erstellen der Out Scale Unit Auswahlliste FB2 Temperatur
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext
        \returns CallBackObject Liste der Einheiten
        \sa DtmFunction

        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>PaOutscaleTemperatureUnitList</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste der Einheiten für Out Scale Unit Temperaturmessstelle FB2")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableUnitList]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.Profibus)]
        [DDExportablePlattformType(DDExportablePlattformType.Types.P2)]
        public SelectionList PaOutscaleTemperatureUnitList(DtmMethodArgument arg)
        {
            UnitList l = new UnitList(2);
            SelectionList li = new SelectionList();
            // Only three ids are offered, for the temperature block, so none of the level or
            // volume units appear here.
            int[] unitIdList = { 32, 33, 35 };

            for (int i = 0; i < unitIdList.Length; i++)
            {
                li.Items.Add(new SelctionListItem(unitIdList[i].ToString(), l.Unit(unitIdList[i])));
            }
            return li;
        }



        /***********************************************************************/
        /************************** Listen aus der Plics-Gui ********************/
        /***********************************************************************/

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "Fail Safe Mode"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "Fail Safe Mode"
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>FailSafeTypeList</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste für Fail Safe Mode die im DTM angezeigt werden")]
        [UsedVariables("")]
        [UsedFunctions("IsWHG,IsNotWHG")]
        [DDExportableList]
        public SelectionList FailSafeTypeList(DtmMethodArgument arg)
        {
            SelectionList li = new SelectionList();           
            // The WHG case offers only key 1, and the non-WHG case offers keys 0, 1 and 2. IsWHG
            // and IsNotWHG decide which entries survive, so key 1 is defined twice but only one
            // copy should remain after filtering.
            li.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("3733")), IsWHG, arg);
            //3735 = <CR91=32:32> Unterdrückung
            li.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("3735")), IsNotWHG, arg);
            //3733 = <CR40=32:32> Errormax
            li.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("3733")), IsNotWHG, arg);
            //3734 = <CR40=32:32> Errormin
            li.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("3734")), IsNotWHG, arg);
            // FilterVisibleItems drops entries whose condition is false. GenerateMaxEnumList is
            // passed through, presumably so export can keep every entry, as the flag name
            // suggests.
            return li.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "Target Mode"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "Target Mode"
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>TargetModeList</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste für Target Mode die im DTM angezeigt werden")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList TargetModeList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("8", arg.Dictionary.Text("3737")),      //In out
                    new SelctionListItem("16", arg.Dictionary.Text("3738")),     //In/Out + Pts
                    new SelctionListItem("128", arg.Dictionary.Text("3739")),    //Variable map Zone
                }
            };
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "Sensor Ident-Nr"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "Sensor Ident-Nr"
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>PaIdentNumberList</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste für Sensor-Ident-Nr")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList PaIdentNumberList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("2942")),  //Kurze Ident-Nr
                    new SelctionListItem("1", arg.Dictionary.Text("2943")),   //Ausführliche Ident-Nr
                }
            };
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "Zusätzlicher Pa-Wert"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "Zusätzlicher Pa-Wert"
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>PaAddValueSelectList</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste für zusätzlicher PA-Wert")]
        [UsedVariables("")]
        [UsedFunctions("IsInterfaceFlex,GetDIFLabelIdPrimaryValue")]
        public SelectionList PaAddValueSelectList(DtmMethodArgument arg)
        {
            // The measuring type comes from Context.DeviceTypeId, the device being configured, and
            // not from a device variable.
            ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            var type = subDeviceId.MeasType;
            SelectionList li = new SelectionList();

            // For barDif devices the three keys 2, 1 and 0 get different labels, and the label for
            // key 0 depends on GetDIFLabelIdPrimaryValue. Other devices use fixed labels and may
            // add key 4.
            if (type == ZalvarenSubDeviceId.MeasuringTypes.barDif)
            {
                li.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("editorA_sId_130"))); //Abgel. Bereit
                li.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("editorA_sId_129"))); //Sollwert
                li.Items.Add(new SelctionListItem("0", arg.Dictionary.Text(this.GetDIFLabelIdPrimaryValue(arg)))); //PA Wert dif-wert
            }
            else
            {
                li.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("46")));
                //46 = Abgleich-Bereit        <x1dc=111:46><ident>&lt;PA2NA_MODE=64:2&gt; Ableich-bereit</ident><t>46</t></i>
                li.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("47")));
                //47 = Abgleich-Distanz       <x1dc=111:47><ident>&lt;PA2NA_MODE=64:1&gt; Abgleich-Distanz</ident><t>47</t></i>
                li.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("48")));
                //48 = Messw-Distanz          <x1dc=111:48><ident>&lt;PA2NA_MODE=64:0&gt; MesswDistanz</ident><t>48</t></i>

                if (IsInterfaceFlex(arg))
                {
                    // Key 4 exists only for interface-capable flex devices, so no other device is
                    // offered a value outside keys 0 to 2.
                    li.Items.Add(new SelctionListItem("4", arg.Dictionary.Text("editorA_sId_825"))); //Echoamplitude
                }
            }
            return li;
        }
        /******************************************************************//**
        \brief Methode zum Erstellen der FF PA Value Auswahlliste
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext
        \returns CallBackObject Liste der Einheiten
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>FfPrimaryValueList</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste der Einheiten für FF Primary Value")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableUnitList]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.FF)]
        [DDExportablePlattformType(DDExportablePlattformType.Types.P2)]
        public SelectionList FfPrimaryValueList(DtmMethodArgument arg)
        {
            SelectionList li = new SelectionList();

            UnitList l = new UnitList(2);
            int[] unitIdList = { 57 };

            for (int i = 0; i < unitIdList.Length; i++)
            {
                li.Items.Add(new SelctionListItem(unitIdList[i].ToString(), l.Unit(unitIdList[i])));
            }
            return li;
        }
        /******************************************************************//**
        \brief Methode zum Erstellen der FF Secondary Value 1 Auswahlliste
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext
        \returns CallBackObject Liste der Einheiten
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>FfSecondaryValue1List</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste der Einheiten für FF Secondary Value 1")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableUnitList]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.FF)]
        [DDExportablePlattformType(DDExportablePlattformType.Types.P2)]
        public SelectionList FfSecondaryValue1List(DtmMethodArgument arg)
        {
            UnitList l = new UnitList(2);
            SelectionList li = new SelectionList();
            int[] unitIdList = { 57 };

            for (int i = 0; i < unitIdList.Length; i++)
            {
                li.Items.Add(new SelctionListItem(unitIdList[i].ToString(), l.Unit(unitIdList[i])));
            }
            return li;
        }
        /******************************************************************//**
        \brief Methode zum Erstellen der FF Secondary Value 2 Auswahlliste
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext
        \returns CallBackObject Liste der Einheiten
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>FfSecondaryValue2List</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste der Einheiten für FF Secondary Value 2")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableUnitList]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.FF)]
        [DDExportablePlattformType(DDExportablePlattformType.Types.P2)]
        public SelectionList FfSecondaryValue2List(DtmMethodArgument arg)
        {
            UnitList l = new UnitList(2);
            SelectionList li = new SelectionList();
            int[] unitIdList = { 48, 49, 45, 47, 44 };

            for (int i = 0; i < unitIdList.Length; i++)
            {
                li.Items.Add(new SelctionListItem(unitIdList[i].ToString(), l.Unit(unitIdList[i])));
            }
            return li;
        }
        /******************************************************************//**
        \brief Methode zum Erstellen der FF Out Scale Unit Auswahlliste
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext
        \returns CallBackObject Liste der Einheiten
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>FfOutScaleUnitList</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste der Einheiten für FF Out Scale Unit")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableUnitList]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.FF)]
        [DDExportablePlattformType(DDExportablePlattformType.Types.P2)]
        public SelectionList FfOutScaleUnitList(DtmMethodArgument arg)
        {
            UnitList l = new UnitList(2);
            SelectionList li = new SelectionList();
            // FfOutScaleUnitList and FfXdScaleUnitList hold the identical id sequence. A change to
            // one normally needs the same change in the other.
            int[] unitIdList = { 48, 49, 45, 47, 44, 8, 7, 11, 12, 237, 6, 4, 5, 1, 2 };

            for (int i = 0; i < unitIdList.Length; i++)
            {
                li.Items.Add(new SelctionListItem(unitIdList[i].ToString(), l.Unit(unitIdList[i])));
            }
            return li;
        }
        /******************************************************************//**
        \brief Methode zum Erstellen der FF Xd Scale Unit Auswahlliste
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext
        \returns CallBackObject Liste der Einheiten
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>FfXdScaleUnitList</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste der Einheiten für FF Xd Scale Unit")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableUnitList]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.FF)]
        [DDExportablePlattformType(DDExportablePlattformType.Types.P2)]
        public SelectionList FfXdScaleUnitList(DtmMethodArgument arg)
        {
            UnitList l = new UnitList(2);
            SelectionList li = new SelectionList();
            int[] unitIdList = { 48, 49, 45, 47, 44, 8, 7, 11, 12, 237, 6, 4, 5, 1, 2 };

            for (int i = 0; i < unitIdList.Length; i++)
            {
                li.Items.Add(new SelctionListItem(unitIdList[i].ToString(), l.Unit(unitIdList[i])));
            }
            return li;
        }

        /******************************************************************//**
        \brief Methode zum Erstellen der Auswahliste "Netzteilversion"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "Netzteilversion"
        \sa DtmFunction

        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>PowerSupplyList</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste für Netzteilversion")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList PowerSupplyList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("1062")),   //Standard
                    //1062 = <C674=68:42> Standard
                    new SelctionListItem("1", arg.Dictionary.Text("1063")),   //AC Niederspannung
                    //1063 = <C674=68:43> AC Niederspannung
                    new SelctionListItem("2", arg.Dictionary.Text("1064")),   //AC/DC Hochspannung
                    //1064 = <C674=68:44> AC/DC Hochspannung
                    new SelctionListItem("3", arg.Dictionary.Text("1065")),   //DC Niederspannung
                    //1065 = <C674=68:45> DC Niederspannung
                    new SelctionListItem("5", arg.Dictionary.Text("1067")),
                    //1067 = <C674=68:47> DC Hochspannung

                    new SelctionListItem("6", arg.Dictionary.Text("1116")),
                    //6=Single Compartment Housing (2808571C01)
                }
            };
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "Verwendeter Messwertfilter mit Hysterese(Byte7)
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "Verwendeter Messwertfilter mit Hysterese(Byte7)
        \sa DtmFunction

        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
        <Method xsi:type="IPARAM_METH">
        <Name>LabParamByte7List</Name>
        </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste anzeigen 'Umschaltbarer Messwertfilter mit Hysterese(Byte7)")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList LabParamByte7List(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("1557")),
                    new SelctionListItem("1", arg.Dictionary.Text("3737")),
                    new SelctionListItem("2", arg.Dictionary.Text("1559")),
                    
                    new SelctionListItem("3", arg.Dictionary.Text("31164")),
                    new SelctionListItem("4", arg.Dictionary.Text("1558")),                   
                }
            };
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "RadarFrequency(Radar-Frequenz)
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "RadarFrequency(Radar-Frequenz)
        \sa DtmFunction

        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
        <Method xsi:type="IPARAM_METH">
        <Name>RadarFrequencyList</Name>
        </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste anzeigen für 'Radar-Frequenz(RadarFrequency)")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList RadarFrequencyList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("31371")), //26 GHz
                    new SelctionListItem("1", arg.Dictionary.Text("31371")),   //26 GHz
                    new SelctionListItem("2", arg.Dictionary.Text("31370")), //10 GHz
                    new SelctionListItem("3", arg.Dictionary.Text("31370")),   //10 GHz
                    new SelctionListItem("4", arg.Dictionary.Text("31370"))    //10 GHz
                }
            };
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "Fixing(Abspannung)
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "Fixing(Abspannung)
        \sa DtmFunction

        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
        <Method xsi:type="IPARAM_METH">
        <Name>FixingList</Name>
        </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste anzeigen für 'Abspannung'(nur für Flex)")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList FixingList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("4709")), //nicht verwendet
                    new SelctionListItem("1", arg.Dictionary.Text("1561")), //außen
                    new SelctionListItem("2", arg.Dictionary.Text("1562")), //innen
                    new SelctionListItem("3", arg.Dictionary.Text("1563"))  //beidseitig     
               
                }
            };
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "LabParamByte20(nur für Flex)
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "LabParamByte20(nur für Flex)
        \sa DtmFunction

        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
        <Method xsi:type="IPARAM_METH">
        <Name>LabParamByte20List</Name>
        </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste anzeigen für 'LabParamByte20'(nur für Flex)")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList LabParamByte20List(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("31164")),
                    new SelctionListItem("1", arg.Dictionary.Text("31362")),
                    new SelctionListItem("2", arg.Dictionary.Text("31363")),
                    new SelctionListItem("3", arg.Dictionary.Text("3737"))
                }
            };
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "AntennaType(Antennentyp)
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "AntennaType(Antennentyp)
        \sa DtmFunction

        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
        <Method xsi:type="IPARAM_METH">
        <Name>AntennaTypeList</Name>
        </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste anzeigen für 'Antennentyp(AntennaType)")]
        [UsedVariables("SubDeviceType,AntennaType")]
        [UsedFunctions("")]
        public SelectionList AntennaTypeList(DtmMethodArgument arg)
        {
            SelectionList li = new SelectionList();
            // The sub device here is built from the SubDeviceType variable, not from
            // Context.DeviceTypeId as in the other methods. A measuring type other than puls or
            // flex gives an empty list.
            ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(arg.Variables.GetVariable("SubDeviceType").ValueStr);
            switch (subDeviceId.MeasType)
            {
                case ZalvarenSubDeviceId.MeasuringTypes.puls:
                    // For puls devices no unknown filter applies: all four codes are always
                    // offered, including 0.
                    li.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("4709")));
                    //4709 = <C287=31:7> unbekannt
                    li.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("31367")));
                    //31367 = <C287=31:31367> PP20
                    li.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("31368")));
                    //31368 = <C287=31:31368> PP40-30
                    li.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("31369")));
                    //31369 = <C287=31:31369> PP40-50
                    break;
                case ZalvarenSubDeviceId.MeasuringTypes.flex:
                    // These local constants are the numeric antenna codes stored in AntennaType.
                    // The list items pass them as int keys rather than strings.
                    const int TYPE_KEGELANTENNE = 0;
                    const int TYPE_STAB_NORMAL = 1;
                    const int TYPE_STAB_SCHMAL = 2;
                    const int TYPE_SEIL_NORMAL = 3;
                    const int TYPE_SEIL_REIN = 4;
                    const int TYPE_COAXIAL = 5;

                    // int.Parse throws if DeviceTypeNo is not numeric. Flex device numbers not
                    // listed below fall through to default and give an empty list.
                    switch (int.Parse(subDeviceId.DeviceTypeNo))
                    {
                        case 61:
                        case 63:

                            // Falls UNBEKANNTE Antenne, wird diese auch angezeigt!
                            if (arg.Variables.GetVariable("AntennaType").ValueInt == TYPE_KEGELANTENNE)
                            {
                                // The unknown cone entry is added only when the device already
                                // reports type 0. This keeps the current value displayable without
                                // offering it as a choice for other devices.
                                li.Items.Add(new SelctionListItem(TYPE_KEGELANTENNE, arg.Dictionary.Text("4709")));
                                //4709 = Kegel-Antenne mit Abdichtung
                            }

                            li.Items.Add(new SelctionListItem(TYPE_STAB_NORMAL, arg.Dictionary.Text("4704")));
                            //4704 = Stab-Antenne 32mm 
                                    
                            li.Items.Add(new SelctionListItem(TYPE_SEIL_NORMAL, arg.Dictionary.Text("4706"))); 
                            //4706 = Seil-Antenne 4mm
                            break;

                        case 62:
                            
                            // Falls UNBEKANNTE Antenne, wird diese auch angezeigt!
                            if (arg.Variables.GetVariable("AntennaType").ValueInt == TYPE_KEGELANTENNE)
                            {
                                li.Items.Add(new SelctionListItem(TYPE_KEGELANTENNE, arg.Dictionary.Text("4709")));
                                //4709 = Kegel-Antenne mit Abdichtung
                            }
                            li.Items.Add(new SelctionListItem(TYPE_STAB_SCHMAL, arg.Dictionary.Text("4705")));
                            //4705 = Stab-Antenne 16 mm
                            li.Items.Add(new SelctionListItem(TYPE_SEIL_REIN, arg.Dictionary.Text("4707")));
                            //4707 = Seil-Antenne 6 mm

                            break;

                        case 65:
                            // Device 65 offers only the coaxial antenna and never the unknown
                            // entry, even when AntennaType is 0.
                            li.Items.Add(new SelctionListItem(TYPE_COAXIAL, arg.Dictionary.Text("4710")));
                            //4710 = Coax 24mm
                            break;
                        case 66:
                            
                            // Falls UNBEKANNTE Antenne, wird diese auch angezeigt!
                            if (arg.Variables.GetVariable("AntennaType").ValueInt == TYPE_KEGELANTENNE)
                            {
                                li.Items.Add(new SelctionListItem(TYPE_KEGELANTENNE, arg.Dictionary.Text("4709")));
                                //4709 = Kegel-Antenne mit Abdichtung
                            }
                            li.Items.Add(new SelctionListItem(TYPE_STAB_NORMAL, arg.Dictionary.Text("4704")));
                            //4704 = Stab-Antenne 32mm
                            li.Items.Add(new SelctionListItem(TYPE_STAB_SCHMAL, arg.Dictionary.Text("4705")));
                            //4705 = Stab-Antenne 16 mm
                            li.Items.Add(new SelctionListItem(TYPE_SEIL_NORMAL, arg.Dictionary.Text("4706")));
                            //4706 = Seil-Antenne 4mm
                            li.Items.Add(new SelctionListItem(TYPE_SEIL_REIN, arg.Dictionary.Text("4707")));
                            //4707 = Seil-Antenne 6 mm
                            li.Items.Add(new SelctionListItem(TYPE_COAXIAL, arg.Dictionary.Text("4710")));
                            //4710 = Coax 24mm
                            break;
                        
                        case 67:

                            // Falls UNBEKANNTE Antenne, wird diese auch angezeigt!
                            if (arg.Variables.GetVariable("AntennaType").ValueInt == TYPE_KEGELANTENNE)
                            {
                                li.Items.Add(new SelctionListItem(TYPE_KEGELANTENNE, arg.Dictionary.Text("4709")));
                                //4709 = Kegel-Antenne mit Abdichtung
                            }
                            li.Items.Add(new SelctionListItem(TYPE_STAB_NORMAL, arg.Dictionary.Text("4704")));
                            //4704 = Stab-Antenne 32mm 
                           
                            li.Items.Add(new SelctionListItem(TYPE_SEIL_NORMAL, arg.Dictionary.Text("4706")));
                            //4706 = Seil-Antenne 4mm
                            li.Items.Add(new SelctionListItem(TYPE_COAXIAL, arg.Dictionary.Text("4710")));
                            //4710 = Coax 24mm
                            break;
                        
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            return li;
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "Hart"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "Hart"
        \sa DtmFunction

        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
        <Method xsi:type="IPARAM_METH">
        <Name>HartList</Name>
        </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste anzeigen für HART")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList HartList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("31164")), //nicht verwendet
                    new SelctionListItem("1", arg.Dictionary.Text("31310")), //Vl aktiv
                    new SelctionListItem("2", arg.Dictionary.Text("editorA_sId_81")), //Pa aktiv
                }
            };
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahlliste "Ubyte61"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "Ubyte61"
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>Ubyte61List</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("")]
        [UsedVariables("ApprovalSil")]
        [UsedFunctions("")]
        public SelectionList Ubyte61List(DtmMethodArgument arg)
        {
            SelectionList li = new SelectionList();
            // Any ApprovalSil value other than 1, including 0 or an unset value, counts as a
            // general approval and also offers key 0. Key 1 is always present.
            bool bGeneralApproval = arg.Variables.GetVariable("ApprovalSil").ValueInt != 1;

            if (bGeneralApproval)
            {
                li.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("2"))); 
                //durchgehend
            }

            li.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("1"))); 
            //bis SIL/WHG freigabe

            return li;
        }


        /******************************************************************//**
        \brief Methode zum Erstellen der Linearisierungsmethoden
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext
        \returns CallBackObject SelectionList die ausgewählte Linearisierungsmethode
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>Linearisierung</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("")]
        [UsedVariables("SubDeviceType,ApprovalWhg,ApplicationType")]
        [UsedFunctions("linearizationWithWhgAllowed")]
        public override SelectionList Linearisierung(DtmMethodArgument arg)
        {
            // The sub device comes from the SubDeviceType variable. Key 0 for "none" is always
            // present, so the list is never empty.
            ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(arg.Variables.GetVariable("SubDeviceType").ValueStr);
            bool bWhg = false;

            SelectionList li = new SelectionList();
            li.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("3003"))); //<CR_3157=8007:0> Keine
            //3003 = <sem:1> Keine
            //3008 = <sem:3> Keine


            // Wasserhaltungsfall
            if (arg.Variables.GetVariable("ApprovalWhg").ValueInt == 1)
            {
                // WHG approval restricts the list to "none" alone, unless
                // linearizationWithWhgAllowed lifts that restriction.
                bWhg = true;

                // Aber zus�tzlich die WHG Grenzdaten verwendet-> volle Linearisierung zulassen
                if (linearizationWithWhgAllowed(arg))
                {
                    // Linearisierung nicht auf Keine beschr�nken
                    bWhg = false;
                }
            }
            
            // Bei WHG-Fall Hashmarks/Volumen/Punkte nicht erlauben
            if (!bWhg)
            {
                // Differenzmessung
                if (subDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barDif)
                {
                    // DIF (Grenze + Linearisierung = 3)
                    int intApplicationType = arg.Variables.GetVariable("ApplicationType").ValueInt;
                    // Only ApplicationType 0, 1 and 2 add entries. Any other value leaves barDif
                    // devices with "none" only.
                    switch (intApplicationType)
                    {
                    case 0:
                    case 1:
                        // Entries 1, 2 and 128 appear for application types 0 and 1. Type 2
                        // replaces the first two with keys 3, 9 and 10.
                        li.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("3004"))); //sg bzw. DE: Hashmarken (1041) + TW: Hashmarks (1311)
                        //Hashmarken: Bezeichnung kommt aus dem DE Glossar mit Status "done"
          	            li.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("1039")));
                        //Volumen
                        li.Items.Add(new SelctionListItem("128", arg.Dictionary.Text("3007")));
                        //Variable Breite
                        break;
                    case 2:
                        li.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("editorA_sId_48")));
                        //Menge
                        li.Items.Add(new SelctionListItem("9", arg.Dictionary.Text("editorA_sId_49")));
                        //Masse
                        li.Items.Add(new SelctionListItem("10", arg.Dictionary.Text("editorA_sId_50")));
                        //Masse
                        li.Items.Add(new SelctionListItem("128", arg.Dictionary.Text("3007")));
                        //Variable Breite
                        break;
                    }
                }
                else // Sonstige Messungen
                {
                    li.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("3004")));
                    //sg bzw. DE: Hashmarken (1041) + TW: Hashmarks (1311)
                    //Hashmarken: Bezeichnung kommt aus dem DE Glossar mit Status "done"
          	        li.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("1039")));
                    //Volumen
                    if (!arg.Context.IsApp)
                    {
                        li.Items.Add(new SelctionListItem("5", arg.Dictionary.Text("11072")));
                        //Zeitdifferenz
                        li.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("11062")));
                        //Abstandsdifferenz
                        li.Items.Add(new SelctionListItem("8", arg.Dictionary.Text("3014")));
                        //Variable Tabelle
                    }
                    li.Items.Add(new SelctionListItem("128", arg.Dictionary.Text("3007")));
                    //Variable Breite
                }
            }
            return li;
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "FlowUnitGroup"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "FlowUnitGroup"
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>FlowUnitGroupList</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public virtual SelectionList FlowUnitGroupList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("77")),
                    new SelctionListItem("8", arg.Dictionary.Text("editorA_sId_53")),
                    new SelctionListItem("9", arg.Dictionary.Text("editorA_sId_54")),
                }
            };
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "AD-Wandler Aufl�sung"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "AD-Wandler Aufl�sung"
        \sa DtmFunction
            
        Beispiel f�r DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>AdConverterResolutionList</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Aufl�sung AD-Wandler (SON)")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList AdConverterResolutionList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("31307")), //Hohe Auflösung
                    new SelctionListItem("1", arg.Dictionary.Text("31308")), //Niedrige Auflösung
                }
            };
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "Empfänger Empfindlichkeit"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "Empfänger Empfindlichkeit"
        \sa DtmFunction
            
        Beispiel f�r DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>ReceiverSensitivityList</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Empfindlichkeit des Empf�ngers (SON)")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList ReceiverSensitivityList(DtmMethodArgument arg)
        {
            SelectionList li = new SelectionList();


            ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            // DeviceTypeNo is compared as a string, so "64", "65" and "66" must match exactly.
            // These devices get the extra key 1 entry, and all other devices skip key 1 but keep
            // keys 0, 2 and 10.
            if (subDeviceId.DeviceTypeNo == "64" || subDeviceId.DeviceTypeNo == "65" || subDeviceId.DeviceTypeNo == "66")
            {
                // Flex ssm, coax und optimod
                li.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("1541")));
                //1541 = Hoch
                li.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("1544")));
                //1544 = Niedrig (St�rb�nder)
                li.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("1542")));
                //1542 = Mittel
                li.Items.Add(new SelctionListItem("10", arg.Dictionary.Text("1543")));
                //1543 = Niedrig
            }
            else
            {
                // SON 35, Flex puls, SR 61-63
                li.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("1541")));
                //1541 = Hoch
                li.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("1542")));
                //1542 = Mittel
                li.Items.Add(new SelctionListItem("10", arg.Dictionary.Text("1543")));
                //1543 = Niedrig
            }

            return li;
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "L-Type"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "L-Type"
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>LTypeList</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Linearization Type (L Type) nur bei FF")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override SelectionList LTypeList(DtmMethodArgument arg)
        {
            // Gesamte Liste der L-Typen accoridng device Variables Tabelle 2.17
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("3915")), //Direct string
                    new SelctionListItem("1", arg.Dictionary.Text("3916")),  //Profile string
                    new SelctionListItem("2", arg.Dictionary.Text("3917")), //Pooly linear string
                    new SelctionListItem("3", arg.Dictionary.Text("3918")) //Pooly root extraction string
                }
            };
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "PhaseAngle"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "PhaseAngle"
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>PhaseAngleList</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste für den Phasenwinkel")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList PhaseAngleList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("4541")), // -1800 ... 0
                    new SelctionListItem("1", arg.Dictionary.Text("4542")),  // 0 ... 1800
                }
            };
        }


        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "Ubyte58"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "Ubyte58"
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>Ubyte58List</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste 'Erstes gro�es Echo wird als Distanz ausgegeben' speziell f�r Flex67 anpassen")]
        [UsedVariables("")]
        [UsedFunctions("YesNoList")]
        public SelectionList Ubyte58List(DtmMethodArgument arg)
        {
            ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.MeasuringTypes type = subDeviceId.MeasType;
            SelectionList li = new SelectionList();

            // Only flex devices with DeviceTypeNo "67" get the four-entry list. Every other device
            // reuses the shared yes/no list.
            if (type == ZalvarenSubDeviceId.MeasuringTypes.flex && subDeviceId.DeviceTypeNo == "67")
            {
                li.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("31164")));//Zaehler
                li.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("editorB_sId_91")));//Reflexionsfunktion
                li.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("editorB_sId_92")));//Abstand+1.Zaehler
                li.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("editorB_sId_93")));//spez abzugl 1.ZAehler
            }
            else
            {
                // The shared list replaces li outright, so nothing added above would survive for
                // those devices.
                li = YesNoList(arg);//31164 = <C50=10:32> Nein, 31274 = <C50=10:33> Ja
            }
            return li;
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "Barp2MeasurementType"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "Barp2MeasurementType"
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>BarP2MeasurementTypeList</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste der Druckmessungsarten")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList BarP2MeasurementTypeList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                { 
                    new SelctionListItem("2", arg.Dictionary.Text("85")), //Absolutdruck-Messzelle
                    new SelctionListItem("3", arg.Dictionary.Text("84")), //Relativdruck-Messzelle
                    new SelctionListItem("10", arg.Dictionary.Text("6152")), //Differenzdruck-Messzelle (BASE)
                }
            };
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "Anwendungstyp (Messart)"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "Anwendungstyp (Messart)"
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>AnwendungMediumtyp</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList AnwendungMediumtyp(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items = 
                {
                    new SelctionListItem("0", arg.Dictionary.Text("3203")), //1237 = Fl�ssigkeiten
                    new SelctionListItem("1", arg.Dictionary.Text("3204")), //1236 = Sch�tt
                }
            };
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "Anwendung Medium"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "Anwendung Medium"
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>AnwendungMedium</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("")]
        [UsedVariables("ApplicationTypeSel")]
        [UsedFunctions("")]
        public virtual SelectionList AnwendungMedium(DtmMethodArgument arg)
        {
            string type = arg.Variables.GetVariable("ApplicationTypeSel").ValueStr;
            SelectionList li = new SelectionList();

            // ApplicationTypeSel "1" selects the liquid media. Every other value, including an
            // empty one, falls to bulk solids.
            if (type == "1")
            {
                // Fluessigkeiten
                li.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("4509"))); //4509 = Standard
                li.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("4510"))); //4510 = Ruhige Oberfl�che
                li.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("4511"))); //4511 = Bewegte Oberfl�che
                li.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("4512"))); //4512 = Sch�umend
            }
            else
            {
                // Schuettungen
                li.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("4509"))); //4509 = Standard
                li.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("4513"))); //4513 = Grobk�rniges Sch�ttgut
                li.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("4514"))); //4514 = Feink�rnges Sch�ttgut
                li.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("4515"))); //4515 = Pulverf�rmige Sch�ttg�ter
            }

            return li;
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "Anwendung Behaelterform"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "Anwendung Behaelterform"
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>AnwendungBehForm</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("")]
        [UsedVariables("AppllicationTypeSel")]
        [UsedFunctions("")]
        public virtual SelectionList AnwendungBehForm(DtmMethodArgument arg)
        {
            // The same "1" test applies here. The attribute names AppllicationTypeSel, but the
            // code reads ApplicationTypeSel.
            string type = arg.Variables.GetVariable("ApplicationTypeSel").ValueStr;
            ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            SelectionList li = new SelectionList();

            if (type == "1")
            {
                // Fluessigkeiten
                // Sonderfall! SON35 keine PF 5280 (Metallbehälter)
                if (subDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.son)
                {
                    li.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("4509"))); //4509 = Standard
                    li.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("4516"))); //4516 = Dom/gew�lbte Decke
                    li.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("4517"))); //4517 = Rohr
                    li.Items.Add(new SelctionListItem("4", arg.Dictionary.Text("4519"))); //4519 = Nicht abgeschrage Bodenm�ndung
                    li.Items.Add(new SelctionListItem("6", arg.Dictionary.Text("4532"))); //4532 = Plastikbeh�lter
                }
                else
                {
                    li.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("4509"))); //4509 = Standard
                    li.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("4516"))); //4516 = Dom/gew�lbte Decke
                    li.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("4517"))); //4517 = Rohr
                    li.Items.Add(new SelctionListItem("3", arg.Dictionary.Text("4518"))); //4518 = Rohr mit Konus
                    li.Items.Add(new SelctionListItem("4", arg.Dictionary.Text("4519"))); //4519 = Nicht abgeschrage Bodenm�ndung
                    li.Items.Add(new SelctionListItem("5", arg.Dictionary.Text("4520"))); //4520 = Freier Kanal
                }
            }
            else
            {
                // Schuettguter
                li.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("4509"))); //4509 = Standard
                li.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("4521"))); //4521 = Bunker
                li.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("4522"))); //4522 = Silo
            }
            return li;
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "Anwendung Erw. Einstellungen"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "Anwendung Erw. Einstellungen"
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>AnwendungErwEinstellungen</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList AnwendungErwEinstellungen(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items = 
                {
                    new SelctionListItem("0", arg.Dictionary.Text("6178")), //6178 = unver�ndert (nur f�r externe Beh�lteranalyse)
                    new SelctionListItem("1", arg.Dictionary.Text("4524")), //4524 = ewB anwenden
                }
            };
        }


        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "DielectricConstUsed"(Empfindlichkeit nur für FLEX)
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der  "DielectricConstUsed"(Empfindlichkeit nur für FLEX)
        \sa DtmFunction

        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
        <Method xsi:type="IPARAM_METH">
        <Name>DielectricConstList</Name>
        </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("Liste anzeigen für Empfindlichkeit (nur Flex)")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList DielectricConstList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items = 
                {
                    new SelctionListItem("0", arg.Dictionary.Text("4547")), //4547 = "niedrig" (Dielektrizitätskonstante: 1,6 ... 3,0)
                    new SelctionListItem("1", arg.Dictionary.Text("4548")), //4548 = "hoch" (Dielektrizitätskonstante: 3,0 ... 100)
                }
            };
        }

        /******************************************************************//**
        \brief Methode zum erstellen der Auswahliste "Display.Sprch"
        \param[in] arg Argumentobjekt, in welchem alle Daten zum Aufrufkontext sind
        \returns CallBackObject Liste der "Display.Sprch"
        \sa DtmFunction
            
        Beispiel für DDXML-Code:
        <ValueList xsi:type="DTMDDMethodValueList">
            <Method xsi:type="IPARAM_METH">
                <Name>DisplaySprache</Name>
            </Method>
        </ValueList>
        ***********************************************************************/
        [DtmFunction("")]
        [UsedVariables("FirmwareVersion,UserInterfaceHw")]
        [UsedFunctions("")]
        public virtual SelectionList DisplaySprache(DtmMethodArgument arg)
        {
            SelectionList li = new SelectionList();

            // The item keys are fixed language codes that are written to the device, not positions
            // in the list. Their order here only sets the display order.
            li.Items.Add(new SelctionListItem("49", arg.Dictionary.Text("2617"))); //1-Deutsch
            li.Items.Add(new SelctionListItem("44", arg.Dictionary.Text("2618"))); //2-Englisch
            li.Items.Add(new SelctionListItem("33", arg.Dictionary.Text("2619"))); //3-Französisch
            li.Items.Add(new SelctionListItem("34", arg.Dictionary.Text("2620"))); //4-Italienisch
            li.Items.Add(new SelctionListItem("7", arg.Dictionary.Text("2615"))); //5-Niederländisch
            li.Items.Add(new SelctionListItem("39", arg.Dictionary.Text("2621"))); //6-Spanisch
            li.Items.Add(new SelctionListItem("31", arg.Dictionary.Text("2622"))); //7-Polnisch

            
            ZalvarenSubDeviceId subDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.MeasuringTypes type = subDeviceId.MeasType;
            
            // The firmware version string is turned into a single comparable integer, and the
            // thresholds below are compared against DevVersion.Composite.
            DeviceVersionInfo DevVersion = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueStr);


            // Only cap and barDif are handled explicitly. Every other measuring type falls into
            // default and is gated on both firmware and user interface hardware.
            switch (type)
            {
                case ZalvarenSubDeviceId.MeasuringTypes.cap:

                    // Cap devices are gated on firmware alone, at a lower threshold of 1002000
                    // than the default branch, and UserInterfaceHw is not consulted for them.
                    if (DevVersion.Composite >= 1002000)
                    {
                        li.Items.Add(new SelctionListItem("86", arg.Dictionary.Text("2633"))); //9-Russisch
                        li.Items.Add(new SelctionListItem("81", arg.Dictionary.Text("2634"))); //10-Japanisch	
                    }
                    break;
                // BarDif devices deliberately get no languages beyond the seven base entries,
                // whatever the firmware.
                case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                    // keine weiteren Sprachen f�r Bar
                    break;
                default:

                    // int.Parse throws when UserInterfaceHw holds an empty or non-numeric string.
                    // This parse runs only in the default branch, so cap and barDif devices never
                    // read the variable.
                    int userInterfaceHw = int.Parse(arg.Variables.GetVariable("UserInterfaceHw").ValueStr);

                    // Extra languages are offered only when both conditions hold: a firmware
                    // composite of at least 3026007 and a UserInterfaceHw value of 1 or more. If
                    // either one fails, the list keeps the seven base languages.
                    if (DevVersion.Composite >= 3026007 && userInterfaceHw >= 1)
                    {
                        //Version 3.1 unterst�tzt weitere Sprachen
                        li.Items.Add(new SelctionListItem("86", arg.Dictionary.Text("2633"))); //9-Russisch
                        li.Items.Add(new SelctionListItem("81", arg.Dictionary.Text("2634"))); //10-Japanisch
                    }
                    break;
            }

            return li;   
        }

        /**********************************************************************/
        /************************* Ende der Listen ****************************/
        /**********************************************************************/
    }

    /*! @} */ // end of group DtmLibrary
}
