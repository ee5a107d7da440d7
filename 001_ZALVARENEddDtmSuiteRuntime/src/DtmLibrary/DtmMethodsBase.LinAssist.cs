/*
 * Serves the device-description runtime, which calls these methods to produce status lists,
 * selection lists, visibility flags and test result labels. The first group turns device error
 * codes into translated text and into a list of active states decoded from a status bit field. The
 * second group supplies the choices and show/hide decisions for the linearization assistant's
 * vessel, tank-end and flume pages. Most of these methods read named variables through
 * arg.Variables and return a value without changing any state. The device-test methods all share
 * one cached result object. GetMetrologyTestResults rebuilds that cache whenever the stored JSON
 * string changes, so every icon, colour and visibility method calls it before reading
 * _metrologyTestResults.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    using System;
    using System.Collections.Generic;

    using ZALVAREN.EddDtmSuite.Runtime.Tank;
    using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
    using Newtonsoft.Json;

    public partial class DtmMethodsBase : IFunctionCall
    {
        /// <summary>
        /// List with XXX_ErrorTextLabelIds
        /// </summary>
        public static List<string> ErrorInfoTextIdListFunction(string variableName, DtmMethodArgument arg, Func<DeviceErrorCode, ErrorTextKontextCollection> textCollectionSelection)
        {
            // Finds the error code whose number is stored as text in the named variable and
            // returns the label ids of the text collection that the caller's selector picks from
            // it. An unknown code, a null collection and an empty collection all give null, so
            // callers never get an empty list.
            List<string> errorInfos = new List<string>();

            DeviceErrorCodes deviceErrorCodes = VariableHandling.LoadDeviceErrorCodes(arg.Context);
            // The value is read as a string and parsed with int.Parse. A non-numeric or empty
            // value makes int.Parse throw FormatException, and nothing in this method catches it.
            string eventNumberStr = arg.Variables.GetVariable(variableName).ValueStr;
            DeviceErrorCode deviceErrorCode = deviceErrorCodes.Items.GetItemByErrorCode(int.Parse(eventNumberStr));

            if (deviceErrorCode == null)
            {
                return null;
            }

            // The selector gets the matched error code and chooses which of its text collections
            // to use; it may return null, which leads to the null result below.
            ErrorTextKontextCollection textCollectionForKontext = textCollectionSelection(deviceErrorCode);

            if (textCollectionForKontext != null)
            {
                if (textCollectionForKontext.Count > 0)
                {
                    foreach (ErrorTextContext etk in textCollectionForKontext)
                    {
                        // Label ids are added in the collection's enumeration order, and
                        // ErrorInfoTextValueFunction keeps that order when it joins the texts.
                        errorInfos.Add(etk.LabelId);
                    }

                    return errorInfos;
                }
            }

            return null;
        }


        public static string ErrorInfoTextValueFunction(string variableName, DtmMethodArgument arg, Func<DeviceErrorCode, ErrorTextKontextCollection> textCollectionSelection)
        {
            // Translates each label id through arg.Dictionary and joins the results. Each entry
            // starts with " - ", and entries after the first are separated by CRLF. For example,
            // ids A and B give " - textA\r\n - textB". When the lookup returns null the result is
            // the empty string, never null.
            string resultText = "";

            List<string> resultTextLabelIdList = ErrorInfoTextIdListFunction(variableName, arg, textCollectionSelection);

            if (resultTextLabelIdList != null)
            {
                for (int ii = 0; ii < resultTextLabelIdList.Count; ii++)
                {
                    // The separator check relies on every appended entry starting with " - ".
                    // After the first pass resultText is therefore non-empty, even when a
                    // translated text is itself empty.
                    if (resultText != "")
                    {
                        resultText += "\r\n";
                    }

                    resultText += " - " + arg.Dictionary.Text(resultTextLabelIdList[ii]);
                }
            }

            return resultText;
        }

        [DtmFunction("Aktuelle Gerätestatus-Liste ausgeben")]
        [UsedVariables("ZalvarenStates_Active,ZalvarenState")]
        [UsedFunctions("")]
        public List<DeviceErrorCode> GetErrorList(DtmMethodArgument arg, byte[] activeStates, int activeMainState, int namurState)
        {
            // Decodes a status bit field into error code entries. Each set bit forms the key
            // "byteIndex_bitIndex", and the first code whose BusSpecificBitMapping_VVO equals that
            // key is used. For example, activeStates[2] = 0x05 has bits 0 and 2 set, which gives
            // the keys "2_0" and "2_2".
            DeviceErrorCodes deviceErrorCodes = VariableHandling.LoadDeviceErrorCodes(arg.Context);

            List<DeviceErrorCode> listErrors = new List<DeviceErrorCode>();

            // The masks are indexed by bit position, so subIndex n tests the value 1 << n,
            // covering bit 0 to bit 7 of each byte.
            byte[] bitMask = new byte[] { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80 };

            // Without loaded error codes the result is an empty list, even when bits are set and
            // namurState is non-zero.
            if (deviceErrorCodes == null)
            {
                return listErrors;
            }

            // The entry whose ErrorCode equals activeMainState is kept aside so it can be put
            // first after sorting. If several set bits map to such entries, the last one found
            // replaces the earlier ones, which are then dropped.
            DeviceErrorCode mainErrors = null;

            for (int index = 0; index < activeStates.Length; index++)
            {
                for (int subIndex = 0; subIndex < 8; subIndex++)
                {
                    if ((activeStates[index] & bitMask[subIndex]) != 0x00)
                    {
                        string variableToFind = string.Format("{0}_{1}", index, subIndex);

                        DeviceErrorCode buildErrorCode = null;

                        // Linear search through all codes for each set bit; only the first code
                        // with the matching key is used.
                        foreach (DeviceErrorCode d in deviceErrorCodes.Items)
                        {
                            if (d.BusSpecificBitMapping_VVO == variableToFind)
                            {
                                buildErrorCode = d;
                                break;
                            }
                        }

                        if (buildErrorCode != null)
                        {
                            if (buildErrorCode.ErrorCode == activeMainState)
                            {
                                mainErrors = buildErrorCode;
                            }
                            else
                            {
                                listErrors.Add(buildErrorCode);
                            }
                        }
                        else
                        {
                            // A set bit with no mapped code still produces an entry: category
                            // None, code -1, label id "27024" and text "?". A bit that is on
                            // therefore always adds a line to the list.
                            listErrors.Add(new DeviceErrorCode(DeviceErrorCode.enErrorCategories.None, -1, "27024", "?"));
                        }
                    }
                }
            }

            // The order comes from DeviceErrorCode's own comparison. Sorting happens before the
            // main entry is inserted, so the main entry stays at index 0 whatever its sort key.
            listErrors.Sort();

            if (mainErrors != null)
            {
                listErrors.Insert(0, mainErrors);
            }

            // Fallback entry: it is added only when no bit produced an entry and both namurState
            // and activeMainState are non-zero. It is built from the category derived from
            // namurState and the code activeMainState, with empty texts. With namurState 0 the
            // list stays empty.
            if (listErrors.Count == 0 && namurState != 0 && activeMainState != 0)
            {
                listErrors.Add(new DeviceErrorCode(DeviceErrorCode.GetDeviceErrorCode(namurState), activeMainState, string.Empty, ""));
            }

            return listErrors;
        }

        [DtmFunction("Sucht Status in Gerätestatus-Liste")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public DeviceErrorCode GetDeviceErrorCode(DtmMethodArgument arg, int errorCode)
        {
            // Linear search by ErrorCode that returns the first match. The result is null both
            // when no codes are loaded and when no code matches, so callers cannot tell these two
            // cases apart.
            DeviceErrorCodes deviceErrorCodes = VariableHandling.LoadDeviceErrorCodes(arg.Context);

            if (deviceErrorCodes == null)
            {
                return null;
            }

            foreach (DeviceErrorCode d in deviceErrorCodes.Items)
            {
                if (d.ErrorCode == errorCode)
                {
                    return d;
                }
            }

            return null;
        }

        [DtmFunction("Liste für ISCO-Parshall Gerinnetyp")]
        [UsedVariables("LinAssist_Flow_IscoFlowUnit")]
        [UsedFunctions("FlumeSelectionList")]
        public SelectionList FlowIscoFlumeTypeList(DtmMethodArgument arg)
        {
            // The null-conditional access and the "as" cast make a missing flume source, or data
            // of a different type, return null instead of throwing.
            FlowChannelList flowChannelList = arg.Context.IscoParshalFlumes?.GetData() as FlowChannelList;

            if (flowChannelList == null)
            {
                return null;
            }

            // The unit table is chosen from the device type data, so the same stored unit value
            // can map differently for different device types.
            UnitList unitList = new UnitList(arg.Context.TypeData.UnitTableSelection);

            // The stored unit value is mapped through that table, cast to FlowUnit and applied to
            // the channel list. This has to happen before FlumeSelectionList is called so the list
            // reflects the chosen unit.
            flowChannelList.SelectUnit((FlowUnit)unitList.GetHartUnit(arg.Variables.GetVariable("LinAssist_Flow_IscoFlowUnit").ValueInt));

            return flowChannelList.FlumeSelectionList();
        }

        [DtmFunction("Liste der möglichen Behälterformen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList LinAssistVesselTypeList(DtmMethodArgument arg)
        {
            // Values 1 to 4 are what LinAssist_VesselType holds. The visibility methods below
            // compare against these numbers: 1 enables the preset-size choice, 2 always shows the
            // cylindrical-part height, and 3 hides it.
            return new SelectionList() { Items = 
			{ 
				new SelctionListItem(1, arg.Dictionary.Text("101550000"  )), 
				new SelctionListItem(2, arg.Dictionary.Text("3004"       )), 			
				new SelctionListItem(3, arg.Dictionary.Text("1039"       )),
				new SelctionListItem(4, arg.Dictionary.Text("104950000"  )),
			} 
			};
        }

        [DtmFunction("Liste der möglichen Maßeinheiten zur Erfassung der Behältermaße")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList LinAssistVesselTypeUnitList(DtmMethodArgument arg)
        {
            // Metres and millimetres are always offered; feet and inches are added only when
            // CheckSiUnit returns false. The items are first built with HART unit codes. The list
            // returned by UnitList.GetUnitCodeFromHartList for this context then replaces the one
            // built here.
            SelectionList list = new SelectionList();

            list.Items.Add(new SelctionListItem((int)enHartUnits.U_DIST_M, "m"));
            list.Items.Add(new SelctionListItem((int)enHartUnits.U_DIST_MM, "mm"));

            if (!CheckSiUnit(arg))
            {
                list.Items.Add(new SelctionListItem((int)enHartUnits.U_DIST_FT, "ft"));
                list.Items.Add(new SelctionListItem((int)enHartUnits.U_DIST_IN, "in"));
            }

            list = UnitList.GetUnitCodeFromHartList(list, arg.Context);
            return list;
        }

        [DtmFunction("Liste der möglichen Maßeinheiten zur Erfassung der Behältermaße")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList LinAssistOptVesselSizeList(DtmMethodArgument arg)
        {
            // The values 0 and 1 are stored in LinAssist_OptVesselSize. With vessel type 1, value
            // 0 shows the inner-height field and value 1 shows the cylindrical-part height field.
            return new SelectionList() { Items = 
			{ 
				new SelctionListItem(0, arg.Dictionary.Text("Karl_sId_150925_131052" )), 
				new SelctionListItem(1, arg.Dictionary.Text("Karl_sId_150925_140026" )), 			
			} 
			};
        }
        [DtmFunction("Liste der möglichen Bauformen des unteren Abschlusses")]
        [UsedVariables("LinAssist_VesselType")]
        [UsedFunctions("")]
        public SelectionList LinAssistLowerEndSeries(DtmMethodArgument arg)
        {
            // The item values are the codes that the visibility methods cast to TankEnd.CapType.
            // Value 3 is not offered, and value 7 is the one LinAssistLowerConeDVisible tests for.
            SelectionList selectionList = new SelectionList();

            selectionList.Items.Add(new SelctionListItem(0, arg.Dictionary.Text("peter_sId_70")));
            selectionList.Items.Add(new SelctionListItem(1, arg.Dictionary.Text("peter_sId_71")));
            selectionList.Items.Add(new SelctionListItem(2, arg.Dictionary.Text("peter_sId_72")));
            selectionList.Items.Add(new SelctionListItem(4, arg.Dictionary.Text("102050000")));
            selectionList.Items.Add(new SelctionListItem(5, arg.Dictionary.Text("106550000")));

            selectionList.Items.Add(new SelctionListItem(7, arg.Dictionary.Text("peter_sId_67")));

            // Value 6 is offered only for vessel type 1, or when GenerateMaxEnumList asks for
            // every possible value. In that case the full enumeration includes it whatever vessel
            // is currently selected.
            if (arg.Variables.GetVariable("LinAssist_VesselType").ValueInt == 1 || arg.GenerateMaxEnumList) // tank sizes only visible for cylindrical tanks
            {
                selectionList.Items.Add(new SelctionListItem(6, arg.Dictionary.Text("karl_sId_243")));
            }

            return selectionList;
        }
        [DtmFunction("Liste der möglichen Bauformen des oberen Abschlusses")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList LinAssistUpperEndSeries(DtmMethodArgument arg)
        {
            // Same codes and texts as the lower-end list, but value 6 is never offered here,
            // whatever the vessel type.
            return new SelectionList() { Items = 
			{ 
				new SelctionListItem(0, arg.Dictionary.Text("peter_sId_70")), 
				new SelctionListItem(1, arg.Dictionary.Text("peter_sId_71")), 			
				new SelctionListItem(2, arg.Dictionary.Text("peter_sId_72")),
				new SelctionListItem(4, arg.Dictionary.Text("102050000")),
				new SelctionListItem(5, arg.Dictionary.Text("106550000")),
				new SelctionListItem(7, arg.Dictionary.Text("peter_sId_67")),
			} 
			};
        }
        [DtmFunction("Vorauswahlliste für Gerinnetypen auf Assistentenseite 'Anwendung'")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public SelectionList LinAssistFlowLinTypeList(DtmMethodArgument arg)
        {
            // Unlike the other lists here, the values are the strings "1" to "5", not integers, so
            // whatever reads the selection receives text values.
            return new SelectionList() { Items = 
			{ 
				new SelctionListItem("1", arg.Dictionary.Text("Peter_sId_160301_082614" )), //Vioc Gerinne
				new SelctionListItem("2", arg.Dictionary.Text("Peter_sId_160301_082630" )), //ISCO-Parshall-Gerinne
				new SelctionListItem("3", arg.Dictionary.Text("Peter_sId_160301_082644" )), //Messwehr
				new SelctionListItem("4", arg.Dictionary.Text("Peter_sId_160301_082704" )), //Venturigerinne
				new SelctionListItem("5", arg.Dictionary.Text("HuberK_sId_200519_104900" )), //Gerinneform der Neigungsregelung
			} 
			};
        }

        [DtmFunction("Vorauswahl der bekannten Behältermaße")]
        [UsedVariables("LinAssist_VesselType")]
        [UsedFunctions("")]
        public bool LinAssistOptVesselSizeVisible(DtmMethodArgument arg)
        {
            // True only for vessel type 1. This is the same condition under which the lower-end
            // list adds option 6.
            if (arg.Variables.GetVariable("LinAssist_VesselType").ValueInt == 1) // Cylindrical Tank
            {
                return true;
            }

            return false;
        }

        [DtmFunction("Höhe des zylindrischen Teils")]
        [UsedVariables("LinAssist_VesselType,LinAssist_OptVesselSize")]
        [UsedFunctions("")]
        public bool LinAssistVesselSizeCylindricalPartVisible(DtmMethodArgument arg)
        {
            // The height of the cylindrical part is shown in two cases. The first is when preset
            // size 1 is chosen and the vessel type is not 3. The second is whenever the vessel
            // type is 2, whatever the preset. For example, type 2 with preset 0 is shown by the
            // second check, while type 3 with preset 1 is hidden.
            if (arg.Variables.GetVariable("LinAssist_VesselType").ValueInt != 3 &&
                arg.Variables.GetVariable("LinAssist_OptVesselSize").ValueInt == 1) // Cylindrical Tank ty(=0; Ende ; neu ; hoehe)
            {
                return true;
            }

            if (arg.Variables.GetVariable("LinAssist_VesselType").ValueInt == 2) // Horizontal Cylinder
            {
                return true;
            }

            return false;
        }
        [DtmFunction("Sichtbarkeit des Neigungswinkels")]
        [UsedVariables("LinAssist_VesselType")]
        [UsedFunctions("")]
        public bool LinAssistVesselSizeInclinationAngleVisible(DtmMethodArgument arg)
        {
            // Hidden for vessel types 1 and 3, and shown for every other value, including 2, 4 and
            // an unset 0.
            if (arg.Variables.GetVariable("LinAssist_VesselType").ValueInt == 1 ||
                arg.Variables.GetVariable("LinAssist_VesselType").ValueInt == 3) // Cylindrical Tank oder sonstige
            {
                return false;
            }

            return true;
        }
        [DtmFunction("Sichtbarkeit Gesamthöhe (Innenmaß)")]
        [UsedVariables("LinAssist_VesselType,LinAssist_OptVesselSize")]
        [UsedFunctions("")]
        public bool LinAssistVesselSizeInnerHeightVisible(DtmMethodArgument arg)
        {
            // Shown only for vessel type 1 with preset 0. For type 1 this is the reverse of the
            // cylindrical-part check: preset 0 shows the inner height and preset 1 shows the
            // cylindrical part. A preset other than 0 or 1 shows neither.
            if (arg.Variables.GetVariable("LinAssist_VesselType").ValueInt == 1 &&
                arg.Variables.GetVariable("LinAssist_OptVesselSize").ValueInt == 0) // Cylindrical Tank ty(=0; Ende ; neu ; hoehe)
            {
                return true;
            }

            return false;
        }
        [DtmFunction("Sichtbarkeit Oberer Abschluss H1")]
        [UsedVariables("LinAssist_UpperEndSeries")]
        [UsedFunctions("")]
        public bool LinAssistUpperEndWallThkVisible(DtmMethodArgument arg)
        {
            // The raw integer is cast to CapType without a range check. A value with no named
            // member just fails every comparison and gives false.
            TankEnd.CapType cap = (TankEnd.CapType)arg.Variables.GetVariable("LinAssist_UpperEndSeries").ValueInt;

            if (cap == TankEnd.CapType.D6608    ||    // gewoelbt
                cap == TankEnd.CapType.Dkugel  ||    // spherial
                cap == TankEnd.CapType.Dkloepper ||
                cap == TankEnd.CapType.Dkorb)
            {
                return true;
            }

            return false;
        }

        [DtmFunction("Sichtbarkeit Oberer Abschluss H1")]
        [UsedVariables("LinAssist_LowerEndSeries")]
        [UsedFunctions("")]
        public bool LinAssistLowerEndWallThkVisible(DtmMethodArgument arg)
        {
            // Uses the same four cap types as the upper-end wall-thickness check, but reads the
            // lower-end variable.
            TankEnd.CapType cap = (TankEnd.CapType)arg.Variables.GetVariable("LinAssist_LowerEndSeries").ValueInt;

            if (cap == TankEnd.CapType.D6608    ||    // gewoelbt
                cap == TankEnd.CapType.Dkugel  ||    // spherial
                cap == TankEnd.CapType.Dkloepper ||
                cap == TankEnd.CapType.Dkorb)
            {
                return true;
            }

            return false;
        }

        [DtmFunction("Sichtbarkeit Unterer Abschluss-Bordhöhe (h1)")]
        [UsedVariables("LinAssist_LowerEndSeries")]
        [UsedFunctions("")]
        public bool LinAssistLowerFlangeHeightH1Visible(DtmMethodArgument arg)
        {
            // The flange height fields on both ends are shown for the same four cap types as the
            // wall-thickness fields, so all four methods agree for a given end.
            TankEnd.CapType cap = (TankEnd.CapType)arg.Variables.GetVariable("LinAssist_LowerEndSeries").ValueInt;

            if (cap == TankEnd.CapType.D6608    ||    // gewoelbt
                cap == TankEnd.CapType.Dkugel  ||    // spherial
                cap == TankEnd.CapType.Dkloepper ||
                cap == TankEnd.CapType.Dkorb)
            {
                return true;
            }

            return false;
        }

        [DtmFunction("Sichtbarkeit Oberer Abschluss-Bordhöhe (h1)")]
        [UsedVariables("LinAssist_UpperEndSeries")]
        [UsedFunctions("")]
        public bool LinAssistUpperFlangeHeightH1Visible(DtmMethodArgument arg)
        {
            // Same four-type test as the lower-end flange check, applied to
            // LinAssist_UpperEndSeries.
            TankEnd.CapType cap = (TankEnd.CapType)arg.Variables.GetVariable("LinAssist_UpperEndSeries").ValueInt;

            if (cap == TankEnd.CapType.D6608    ||    // gewoelbt
                cap == TankEnd.CapType.Dkugel  ||    // spherial
                cap == TankEnd.CapType.Dkloepper ||
                cap == TankEnd.CapType.Dkorb)
            {
                return true;
            }

            return false;
        }

        [DtmFunction("Sichtbarkeit Unterer Abschluss-Kugel/Kegel/Schraeg-L")]
        [UsedVariables("LinAssist_LowerEndSeries")]
        [UsedFunctions("")]
        public bool LinAssistLowerSphereConeLVisible(DtmMethodArgument arg)
        {
            // The sphere, cone and slope length field uses a different set of three cap types,
            // which overlaps the wall-thickness set only in Dkugel.
            TankEnd.CapType cap = (TankEnd.CapType)arg.Variables.GetVariable("LinAssist_LowerEndSeries").ValueInt;

            if (cap == TankEnd.CapType.Dkugel ||     // spherial
                cap == TankEnd.CapType.Dkegel ||        // conical
                cap == TankEnd.CapType.DSchraeg)    // slopeL
            {
                return true;
            }

            return false;
        }

        [DtmFunction("Sichtbarkeit Oberer Abschluss-Kugel/Kegel/Schraeg-L")]
        [UsedVariables("LinAssist_UpperEndSeries")]
        [UsedFunctions("")]
        public bool LinAssistUpperSphereConeLVisible(DtmMethodArgument arg)
        {
            // Same three-type test as the lower-end check, applied to LinAssist_UpperEndSeries.
            TankEnd.CapType cap = (TankEnd.CapType)arg.Variables.GetVariable("LinAssist_UpperEndSeries").ValueInt;

            if (cap == TankEnd.CapType.Dkugel ||     // spherial
                cap == TankEnd.CapType.Dkegel ||        // conical
                cap == TankEnd.CapType.DSchraeg)    // slopeL
            {
                return true;
            }

            return false;
        }

        [DtmFunction("Sichtbarkeit Unterer Abschluss-Kegel-D")]
        [UsedVariables("LinAssist_LowerEndSeries")]
        [UsedFunctions("")]
        public bool LinAssistLowerConeDVisible(DtmMethodArgument arg)
        {
            // Compares the raw integer 7, not a CapType member; 7 is the last value that both
            // end-series lists offer.
            if (arg.Variables.GetVariable("LinAssist_LowerEndSeries").ValueInt == 7)
            {
                return true;
            }

            return false;
        }

        [DtmFunction("Sichtbarkeit Oberer Abschluss-Kegel-D")]
        [UsedVariables("LinAssist_UpperEndSeries")]
        [UsedFunctions("")]
        public bool LinAssistUpperConeDVisible(DtmMethodArgument arg)
        {
            // Same check as the lower-end cone diameter, applied to the upper-end variable.
            if (arg.Variables.GetVariable("LinAssist_UpperEndSeries").ValueInt == 7)
            {
                return true;
            }

            return false;
        }

        [DtmFunction("Sichtbarkeit WHG")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool WhgVisible(DtmMethodArgument arg)
        {
            // Reads the approval flag straight from the device type data, so visibility depends
            // only on the device type and not on any variable.
            return arg.Context.TypeData.ApprovalWhg;
        }

        [DtmFunction("Sichtbarkeit SIL")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool SilVisible(DtmMethodArgument arg)
        {
            // Like the flag above, comes from the type data and does not change with any parameter
            // value.
            return arg.Context.TypeData.ApprovalSil;
        }

        public static bool IsHartDistanceUnit(int unitCode)
        {
            // Returns true for exactly five codes: ft and m from the first switch, and in, cm and
            // mm from the second. The four units offered by LinAssistVesselTypeUnitList are all
            // among them.
            bool isHartUnit = false;

            // einfache Distanz-Einheiten
            switch (unitCode)
            {
                case (int)enHartUnits.U_DIST_FT:
                case (int)enHartUnits.U_DIST_M:
                    isHartUnit = true;
                    break;
            }

            switch (unitCode)
            {
                case (int)enHartUnits.U_DIST_IN:
                case (int)enHartUnits.U_DIST_CM:
                case (int)enHartUnits.U_DIST_MM:
                    isHartUnit = true;
                    break;
            }

            return isHartUnit;
        }

        public static bool IsHartPressureUnit(int unitCode)
        {
            // Returns true for the twelve pressure codes listed, and false for every other code,
            // including distance codes.
            switch (unitCode)
            {
                // einfache Druck-Einheiten
                case (int)enHartUnits.U_PRESS_PSI:    // PSI
                case (int)enHartUnits.U_PRESS_BAR:    // BAR
                case (int)enHartUnits.U_PRESS_MMH2O:  // mmH2O
                case (int)enHartUnits.U_PRESS_MMHG:   // mmHg
                case (int)enHartUnits.U_PRESS_PA:     // Pa
                case (int)enHartUnits.U_PRESS_KPA:    // kPa
                case (int)enHartUnits.U_PRESS_TORR:   // Torr
                case (int)enHartUnits.U_PRESS_FTH2O:  // ftH2O
                case (int)enHartUnits.U_PRESS_MPA:    // Mpa
                case (int)enHartUnits.U_PRESS_INH2O:  // inH2O
                case (int)enHartUnits.U_PRESS_INHG:   // inHg
                case (int)enHartUnits.U_PRESS_MBAR:   // mbar
                    return true;
            }
            return false;
        }

        [DtmFunction("Optinen für Linearisierunsassistent freigeben/sperren")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool LinAssistModeTankCalculationEnabled(DtmMethodArgument arg)
        {
            // In the base class the tank calculation, flow curve and offline table modes are
            // always enabled, the import mode is never enabled, and the online table depends on
            // communication. All five are virtual so a derived class can change them.
            return true;
        }

        [DtmFunction("Optinen für Linearisierunsassistent freigeben/sperren")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool LinAssistModeFlowCurveEnabled(DtmMethodArgument arg)
        {
            return true;
        }
        [DtmFunction("Optinen für Linearisierunsassistent freigeben/sperren")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool LinAssistModeOfflineTableEnabled(DtmMethodArgument arg)
        {
            return true;
        }
        [DtmFunction("Optinen für Linearisierunsassistent freigeben/sperren")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool LinAssistModeOnlineTableEnabled(DtmMethodArgument arg)
        {
            // The online table mode follows the context's CommunicationPossible flag, so it is
            // only enabled while the device can be reached.
            return arg.Context.CommunicationPossible;
        }

        [DtmFunction("Optinen für Linearisierunsassistent freigeben/sperren")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool LinAssistModeImportTableEnabled(DtmMethodArgument arg)
        {
            return false;
        }


        /// <summary>
        /// The body is empty, so a call changes no state and has no effect.
        /// </summary>
        [DtmFunction("Dummy: Wird wg. EDD benötigt")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public void PostReadDeviceName(DtmMethodArgument arg)
        {

        }

        public MetrologyTestResults GetMetrologyTestResults(DtmMethodArgument arg)
        {
            // A missing variable is read as an empty string. The cache is rebuilt only when it is
            // empty or the stored string differs, so repeated calls with unchanged JSON return the
            // same instance without parsing again.
            string resultsSerialized = arg.Variables.GetVariableOrDefault("DeviceTest_Result", string.Empty).ValueStr;
            if (_metrologyTestResults == null || _metrologyTestResultsSerialized != resultsSerialized)
            {
                // A fresh empty result is set first, so an empty string leaves a default object in
                // the cache, never null.
                _metrologyTestResults = new MetrologyTestResults();
                _metrologyTestResultsSerialized = resultsSerialized;
                if (!string.IsNullOrEmpty(_metrologyTestResultsSerialized))
                {
                    try
                    {
                        // Deserializing the JSON literal "null" gives null, so an empty result
                        // object is stored in its place.
                        _metrologyTestResults = JsonConvert.DeserializeObject<MetrologyTestResults>(_metrologyTestResultsSerialized) ?? new MetrologyTestResults();
                    }
                    catch
                    {
                        // Any parse exception is swallowed and an empty result is cached. The bad
                        // string is still stored, so later calls with the same string do not try
                        // to parse it again.
                        _metrologyTestResults = new MetrologyTestResults();
                    }
                }
            }
            return _metrologyTestResults;
        }

        [DtmFunction("SIL-Wiederholungstest oder Gerätetest?")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool IsSilProofTest(DtmMethodArgument arg)
        {
            // Reads a plain boolean variable with GetVariable. Unlike the JSON result, no default
            // is given for a missing variable here.
            return arg.Variables.GetVariable("DeviceTest_IsSilTest").ValueBool;
        }

        [DtmFunction("Ist der Gerätetest bzw. SIL-Wiederholungstest fertig?")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool IsDeviceTestFinished(DtmMethodArgument arg)
        {
            // The finished flag is a separate variable from the JSON results, so the visibility
            // checks below read both sources.
            return arg.Variables.GetVariable("DeviceTest_IsTestFinished").ValueBool;
        }

        [DtmFunction("Läuft der Gerätetest bzw. SIL-Wiederholungstest noch?")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool IsDeviceTestRunning(DtmMethodArgument arg)
        {
            // There is no running variable; running simply means the finished flag is false.
            return !IsDeviceTestFinished(arg);
        }

        [DtmFunction("Label des Gerätetestergebnis")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual string LabelIdDeviceTest(DtmMethodArgument arg)
        {
            // The return value is ignored. The call is needed because it refreshes
            // _metrologyTestResults, which the next line reads.
            GetMetrologyTestResults(arg);
            bool successfull = _metrologyTestResults.IsDeviceTestSuccessfull;

            if (!successfull)
            {
                // Only the overall success flag decides the label; the individual test flags are
                // not consulted.
                return "HuberK_sId_180926_111456"; // Mindestens ein Gerätetest ist fehlgeschlagen
            }

            return "Peter_sId_510"; // Gerätetest in Ordnung
        }

        [DtmFunction("Icon für das Gerätetestergebnis")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string LabelIconDeviceTest(DtmMethodArgument arg)
        {
            GetMetrologyTestResults(arg);
            bool successfull = _metrologyTestResults.IsDeviceTestSuccessfull;

            if (!successfull)
            {
                // The failed and passed glyphs come from the same two code points in every icon
                // method here, so changing one pair should be matched in the others.
                return GetFontIcon(0xE995); // Test failed
            }
            return GetFontIcon(0xE95E); // Test sucessfull
        }

        [DtmFunction("Farbe des Icons für das Gerätetestergebnis")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string LabelIconColorDeviceTest(DtmMethodArgument arg)
        {
            GetMetrologyTestResults(arg);
            bool successfull = _metrologyTestResults.IsDeviceTestSuccessfull;

            if (!successfull)
            {
                // Returns one of the class's COLOR_TEST_FAILED and COLOR_TEST_OK constants, chosen
                // by the same overall flag as the label and icon above.
                return COLOR_TEST_FAILED; // Test failed
            }
            return COLOR_TEST_OK; // Test sucessfull
        }

        [DtmFunction("Icon für das Gerätetestergebnis")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string LabelIconDeviceTest_TestStatusSignals(DtmMethodArgument arg)
        {
            GetMetrologyTestResults(arg);
            // The status-signals flag is tested as a plain boolean, unlike the nullable per-test
            // flags below, where a missing result counts as failed.
            if (!_metrologyTestResults.IsStatusSignalsTestSuccessfull)
            {
                return GetFontIcon(0xE995); // Test failed
            }
            return GetFontIcon(0xE95E); // Test sucessfull
        }
        [DtmFunction("Icon für das Gerätetestergebnis")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string LabelIconColor_TestStatusSignals(DtmMethodArgument arg)
        {
            GetMetrologyTestResults(arg);
            if (!_metrologyTestResults.IsStatusSignalsTestSuccessfull)
            {
                return COLOR_TEST_FAILED; // Test failed
            }
            return COLOR_TEST_OK; // Test sucessfull
        }

        [DtmFunction("Icon für das Gerätetestergebnis")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string LabelIconDeviceTest_TestCurrentOutput(DtmMethodArgument arg)
        {
            GetMetrologyTestResults(arg);
            // The current-output result is nullable. Null, meaning no result was reported, shows
            // the failed icon just as false does.
            if (_metrologyTestResults.IsCurrentTestSuccessfull == null || !_metrologyTestResults.IsCurrentTestSuccessfull.Value)
            {
                return GetFontIcon(0xE995); // Test failed
            }
            return GetFontIcon(0xE95E); // Test sucessfull
        }

        [DtmFunction("Farbe des Icons für das Testergebnis")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string LabelIconColor_TestCurrentOutput(DtmMethodArgument arg)
        {
            GetMetrologyTestResults(arg);
            // Uses the same null-or-false rule as the icon method, so the icon and its colour
            // always match.
            if (_metrologyTestResults.IsCurrentTestSuccessfull == null || !_metrologyTestResults.IsCurrentTestSuccessfull.Value)
            {
                return COLOR_TEST_FAILED; // Test failed
            }
            return COLOR_TEST_OK; // Test sucessfull
        }

        [DtmFunction("Prüfung Stromausgang?")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool TestCurrentOutputVisible(DtmMethodArgument arg)
        {
            // Shown only when the test has finished, the overall result is successful and a
            // current-output result exists. For example, finished, overall true and a current
            // result of false gives visible with the failed icon.
            if (IsDeviceTestFinished(arg))
            {
                GetMetrologyTestResults(arg);
                if (_metrologyTestResults.IsDeviceTestSuccessfull)
                {
                    return _metrologyTestResults.IsCurrentTestSuccessfull != null;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        [DtmFunction("Icon für das Gerätetestergebnis")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string LabelIconDeviceTest_TestLogicalProgramFlowControl(DtmMethodArgument arg)
        {
            GetMetrologyTestResults(arg);
            // A null logical-flow result is treated as failed, following the same pattern as the
            // current-output check.
            if (_metrologyTestResults.IsLogicalFlowControlTestSuccessfull == null || !_metrologyTestResults.IsLogicalFlowControlTestSuccessfull.Value)
            {
                return GetFontIcon(0xE995); // Test failed
            }
            return GetFontIcon(0xE95E); // Test sucessfull
        }

        [DtmFunction("Farbe des Icons für das Testergebnis")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string LabelIconColor_TestLogicalProgramFlowControl(DtmMethodArgument arg)
        {
            GetMetrologyTestResults(arg);
            // The colour follows the icon's null-or-false rule for the logical program flow
            // control result.
            if (_metrologyTestResults.IsLogicalFlowControlTestSuccessfull == null || !_metrologyTestResults.IsLogicalFlowControlTestSuccessfull.Value)
            {
                return COLOR_TEST_FAILED; // Test failed
            }
            return COLOR_TEST_OK; // Test sucessfull
        }

        [DtmFunction("Prüfung logische Programmablaufsteuerung?")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool TestLogicalProgramFlowControlVisible(DtmMethodArgument arg)
        {
            // Visible only after the test finishes with overall success and a logical-flow result
            // is present, whatever its value.
            if (IsDeviceTestFinished(arg))
            {
                GetMetrologyTestResults(arg);
                if (_metrologyTestResults.IsDeviceTestSuccessfull)
                {
                    return _metrologyTestResults.IsLogicalFlowControlTestSuccessfull != null;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        [DtmFunction("Icon für das Gerätetestergebnis")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string LabelIconDeviceTest_TestRamMemory(DtmMethodArgument arg)
        {
            GetMetrologyTestResults(arg);
            // The RAM result counts as failed when it is either null or false.
            if (_metrologyTestResults.IsRamTestSuccessfull == null || !_metrologyTestResults.IsRamTestSuccessfull.Value)
            {
                return GetFontIcon(0xE995); // Test failed
            }
            return GetFontIcon(0xE95E); // Test sucessfull
        }

        [DtmFunction("Farbe des Icons für das Testergebnis")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string LabelIconColor_TestRamMemory(DtmMethodArgument arg)
        {
            GetMetrologyTestResults(arg);
            // The colour uses the same rule as the RAM icon, so a missing RAM result is shown in
            // the failed colour.
            if (_metrologyTestResults.IsRamTestSuccessfull == null || !_metrologyTestResults.IsRamTestSuccessfull.Value)
            {
                return COLOR_TEST_FAILED; // Test failed
            }
            return COLOR_TEST_OK; // Test sucessfull
        }

        [DtmFunction("Prüfung RAM-Speicher?")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool TestRamMemoryVisible(DtmMethodArgument arg)
        {
            // Same three-step gate as the other per-test rows: finished, then overall success,
            // then a non-null RAM result.
            if (IsDeviceTestFinished(arg))
            {
                GetMetrologyTestResults(arg);
                if (_metrologyTestResults.IsDeviceTestSuccessfull)
                {
                    return _metrologyTestResults.IsRamTestSuccessfull != null;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        [DtmFunction("Icon für das Gerätetestergebnis")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string LabelIconDeviceTest_TestElectronicsTemperature(DtmMethodArgument arg)
        {
            GetMetrologyTestResults(arg);
            // The electronics temperature icon reads its own nullable flag; null shows the failed
            // glyph.
            if (_metrologyTestResults.IsElectronicTemperatureTestSuccessfull == null || !_metrologyTestResults.IsElectronicTemperatureTestSuccessfull.Value)
            {
                return GetFontIcon(0xE995); // Test failed
            }
            return GetFontIcon(0xE95E); // Test sucessfull
        }

        [DtmFunction("Farbe des Icons für das Testergebnis")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string LabelIconColor_TestElectronicsTemperature(DtmMethodArgument arg)
        {
            GetMetrologyTestResults(arg);
            // The colour mirrors the electronics temperature icon's rule.
            if (_metrologyTestResults.IsElectronicTemperatureTestSuccessfull == null || !_metrologyTestResults.IsElectronicTemperatureTestSuccessfull.Value)
            {
                return COLOR_TEST_FAILED; // Test failed
            }
            return COLOR_TEST_OK; // Test sucessfull
        }

        [DtmFunction("Prüfung Elektroniktemperatur?")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool TestElectronicsTemperatureVisible(DtmMethodArgument arg)
        {
            // Visible only after a successful finished test that includes an electronics
            // temperature result.
            if (IsDeviceTestFinished(arg))
            {
                GetMetrologyTestResults(arg);
                if (_metrologyTestResults.IsDeviceTestSuccessfull)
                {
                    return _metrologyTestResults.IsElectronicTemperatureTestSuccessfull != null;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        [DtmFunction("Icon für das Gerätetestergebnis")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string LabelIconDeviceTest_TestSensorModuleQuartzFrequency(DtmMethodArgument arg)
        {
            GetMetrologyTestResults(arg);
            // The quartz frequency row reads IsClockControlTestSuccessfull; null or false gives
            // the failed glyph.
            if (_metrologyTestResults.IsClockControlTestSuccessfull == null || !_metrologyTestResults.IsClockControlTestSuccessfull.Value)
            {
                return GetFontIcon(0xE995); // Test failed
            }
            return GetFontIcon(0xE95E); // Test sucessfull
        }

        [DtmFunction("Farbe des Icons für das Testergebnis")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string LabelIconColor_TestSensorModuleQuartzFrequency(DtmMethodArgument arg)
        {
            GetMetrologyTestResults(arg);
            // The colour mirrors the icon's rule for the clock control result.
            if (_metrologyTestResults.IsClockControlTestSuccessfull == null || !_metrologyTestResults.IsClockControlTestSuccessfull.Value)
            {
                return COLOR_TEST_FAILED; // Test failed
            }
            return COLOR_TEST_OK; // Test sucessfull
        }

        [DtmFunction("Prüfung Echtzeituhr?")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool TestSensorModuleQuartzFrequencyVisible(DtmMethodArgument arg)
        {
            // Unlike the other rows, this does not check whether the clock control result exists.
            // The row is visible whenever the test is finished and successful overall, even if
            // that result is null, and the icon then shows failed.
            GetMetrologyTestResults(arg);

            // Because of the && short-circuit, the finished flag is read only when the overall
            // result is successful.
            return _metrologyTestResults.IsDeviceTestSuccessfull && IsDeviceTestFinished(arg);
        }

        [DtmFunction("Icon für das Gerätetestergebnis")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string LabelIconDeviceTest_TestInternalOperatingVoltages(DtmMethodArgument arg)
        {
            // The internal supply voltage result follows the same nullable rule: a missing result
            // shows the failed glyph.
            GetMetrologyTestResults(arg);
            if (_metrologyTestResults.IsInternalSupplyVoltageTestSuccessfull == null || !_metrologyTestResults.IsInternalSupplyVoltageTestSuccessfull.Value)
            {
                return GetFontIcon(0xE995); // Test failed
            }
            return GetFontIcon(0xE95E); // Test sucessfull
        }
    }


}
