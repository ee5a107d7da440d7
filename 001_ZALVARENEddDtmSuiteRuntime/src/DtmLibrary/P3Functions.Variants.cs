/*
 * Supplies P3Functions members that the EDD runtime reaches through their DtmFunction attributes:
 * selection-list builders, visibility and enable predicates, an import hook, a pre-edit hook and
 * static checks on device type ids. Each list builder makes a new SelectionList from fixed values,
 * with labels looked up in arg.Dictionary. Each predicate reads device variables through
 * arg.Variables and returns a flag. Some members hand work to others: the three burst trigger-mode
 * pages pass a message index to one shared builder, and the SV enable check inverts
 * CurrentOutput2Visible. The static checks identify a device variant either by the MeasType of a
 * ZalvarenSubDeviceId built from a string or by an exact match against fixed id strings.
 */
using System.Linq;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Klasse mit P3-spezifischen Funktionen zur Verwendung im EDD
    /// </summary>
    public partial class P3Functions : DtmMethodsBase
    {
        #region "Lists"

        /// <summary>
        /// Offers the output modes "0" and "1". The labels come from arg.Dictionary, so they follow
        /// the dictionary's language, and a new list is built on every call.
        /// </summary>
        [DtmFunction("Liste f�r den Ausgangsmode")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList OutputModeList(DtmMethodArgument arg)
        {
            // The nested collection initializer calls Add on the Items collection that
            // SelectionList already holds; it does not assign a new collection.
            var sl = new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("userA_sId_120419_142113")),
                    new SelctionListItem("1", arg.Dictionary.Text("userA_sId_120419_142134"))
                }
            };
            return sl;
        }

        /// <summary>
        /// Holds only the value "1", so the mode of the second current output has exactly one
        /// choice whatever the device state.
        /// </summary>
        [DtmFunction("Liste f�r den Ausgangsmode von Stromausgang 2 (fixe Einstellung)")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList OutputMode2List(DtmMethodArgument arg)
        {
            var sl = new SelectionList
            {
                Items =
                {
                    new SelctionListItem("1", arg.Dictionary.Text("userA_sId_120313_134601"))
                }
            };
            return sl;
        }

        /// <summary>
        /// Unlike the dictionary-backed lists, the two labels are literal strings and are not
        /// translated. "0" and "1" are the stored values.
        /// </summary>
        [DtmFunction("Funktionsweise des Ausgangs")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList VDMATransistorModeList(DtmMethodArgument arg)
        {
            var sl = new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", "pnp"),
                    new SelctionListItem("1", "npn")
                }
            };
            return sl;
        }

        #endregion "Lists"

        #region "Special functions"

        /// <summary>
        /// Decides multidrop from one of two sources. If LoopCurrentMode is absent, any HartAddress
        /// other than 0 means multidrop, and a missing HartAddress counts as "0". If
        /// LoopCurrentMode exists, it alone decides: value 0 means multidrop, and HartAddress is
        /// not read.
        /// </summary>
        [DtmFunction("Pr�ft ob das Ger�t im HART Multidrop-Betrieb (Adresse!= 0) arbeitet")]
        [UsedVariables("LoopCurrentMode,HartAddress")]
        [UsedFunctions("")]
        public bool CheckHartMultidropP3(DtmMethodArgument arg)
        {
            var ret = false;

            // Trace: with no LoopCurrentMode and HartAddress 5 the result is true. With
            // LoopCurrentMode present and set to 1 the result is false, even when HartAddress is
            // 5.
            if (arg.Variables.GetVariable("LoopCurrentMode") == null)
            {
                if (arg.Variables.GetVariableOrDefault("HartAddress", "0").ValueInt != 0)
                    ret = true;
            }
            else if (arg.Variables.GetVariable("LoopCurrentMode").ValueInt == 0)
                ret = true;

            return ret;
        }

        /// <summary>
        /// True only when both IsNotSIL and CheckHartStandard hold. The &amp;&amp; stops once
        /// IsNotSIL returns false, so CheckHartStandard is then not called. The method is virtual,
        /// so a subclass can change the rule.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("IsNotSIL,CheckHartStandardP3")]
        public virtual bool CurrentOutputAdjVisible(DtmMethodArgument arg)
        {
            var ret = false;

            if (IsNotSIL(arg) && CheckHartStandard(arg))
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Shows the colour choice only when the global signalisation style and the device-state
        /// colour assignment are both 0. The existence check returns false early, before
        /// GetVariable is used on the style variable.
        /// </summary>
        [DtmFunction("Anzeige der Farbauswahl f�r 'Individuelle Signalisierung St�rung'")]
        [UsedVariables("GlobalSignalisationStyle_SignalisationStyle,ColorAssignmentStates_DeviceState")]
        [UsedFunctions("")]
        public virtual bool ColorAdjustmentStateVisible(DtmMethodArgument arg)
        {
            if (!arg.Variables.Exists("GlobalSignalisationStyle_SignalisationStyle"))
                return false;

            var ret = false;
            // Both values must be exactly 0. For example, style 0 with device state 1 hides the
            // colour choice, and so does style 1 with device state 0.
            if (arg.Variables.GetVariable("GlobalSignalisationStyle_SignalisationStyle").ValueInt == 0 &&
                arg.Variables.GetVariable("ColorAssignmentStates_DeviceState").ValueInt == 0)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Unlike ColorAdjustmentStateVisible, the global style is not read here. Only the
        /// device-state assignment decides, and a missing assignment variable hides the colour
        /// choice.
        /// </summary>
        [DtmFunction("Anzeige der Farbauswahl f�r 'Individuelle Signalisierung St�rung' f�r Seite mit Messwertbereichen")]
        [UsedVariables("GlobalSignalisationStyle_SignalisationStyle,ColorAssignmentStates_DeviceState")]
        [UsedFunctions("")]
        public virtual bool ColorAdjustmentStateAreaVisible(DtmMethodArgument arg)
        {
            if (!arg.Variables.Exists("ColorAssignmentStates_DeviceState"))
                return false;

            if (arg.Variables.GetVariable("ColorAssignmentStates_DeviceState").ValueInt == 0)
                return true;

            return false;
        }

        /// <summary>
        /// Follows the same rule as ColorAdjustmentStateVisible, applied to the first switching
        /// state: the style variable must exist, and it and the switching-state assignment must
        /// both be 0.
        /// </summary>
        [DtmFunction("Anzeige der Farbauswahl f�r 'Individuelle Signalisierung Schaltausgang'")]
        [UsedVariables("GlobalSignalisationStyle_SignalisationStyle,ColorAssignmentStates_SwitchingState1")]
        [UsedFunctions("")]
        public virtual bool ColorAdjustmentSwitchingStateVisible(DtmMethodArgument arg)
        {
            if (!arg.Variables.Exists("GlobalSignalisationStyle_SignalisationStyle"))
                return false;

            var ret = false;
            if (arg.Variables.GetVariable("GlobalSignalisationStyle_SignalisationStyle").ValueInt == 0 &&
                arg.Variables.GetVariable("ColorAssignmentStates_SwitchingState1").ValueInt == 0)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Follows the same rule again for the operation state: the style variable must exist, and
        /// both values must be 0.
        /// </summary>
        [DtmFunction("Anzeige der Farbauswahl f�r 'Individuelle Signalisierung Betriebszustand'")]
        [UsedVariables("GlobalSignalisationStyle_SignalisationStyle,ColorAssignmentStates_OperationState")]
        [UsedFunctions("")]
        public virtual bool ColorAdjustmentOperateVisible(DtmMethodArgument arg)
        {
            if (!arg.Variables.Exists("GlobalSignalisationStyle_SignalisationStyle"))
                return false;

            var ret = false;
            if (arg.Variables.GetVariable("GlobalSignalisationStyle_SignalisationStyle").ValueInt == 0 &&
                arg.Variables.GetVariable("ColorAssignmentStates_OperationState").ValueInt == 0)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Returns the inverse of CurrentOutput2Visible, so SV stays editable only while the second
        /// current output is not shown.
        /// </summary>
        [DtmFunction("SV nur editierbar, wenn keine Zusatzelektronik f�r den 2. Stromausgang benutzt wird")]
        [UsedVariables("")]
        [UsedFunctions("CurrentOutput2Visible")]
        public bool DeviceVariableCodeForSVEnabled(DtmMethodArgument arg)
        {
            var ret = true;

            if (CurrentOutput2Visible(arg))
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Writes into the InstanceVariables passed in, not into arg.Variables. When the parent bus
        /// is HART, TargetAddress takes the value of HartAddress, or 0 if HartAddress is absent.
        /// For any other bus type nothing is changed.
        /// </summary>
        [DtmFunction("Import der HART-Adresse")]
        [UsedVariables("HartAddress,LoopCurrentMode,TargetAddress")]
        [UsedFunctions("")]
        public void AddressImportCorrections(InstanceVariables var, DtmMethodArgument arg)
        {
            // ToUpper runs before the comparison, so "hart" or "Hart" from the context matches as
            // well as "HART".
            if (arg.Context.BusTypeParent.ToUpper() == "HART")
            {
                var.GetVariable("TargetAddress").ValueInt =
                    var.GetVariableOrDefault("HartAddress", "0").ValueInt;
            }
        }

        /// <summary>
        /// Lists "4" before "3". Items appear in the order they are added and are not sorted by
        /// value.
        /// </summary>
        [DtmFunction("Auswahlm�glichkeit f�r das Diagnoseverhalten der Elektroniktemperatur")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList ElectronicTemperatureCategoryList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("4", arg.Dictionary.Text("userA_sId_451")),
                    new SelctionListItem("3", arg.Dictionary.Text("userB_sId_23")),
                }
            };
        }

        /// <summary>
        /// Values 0, 1 and 2, each with its own dictionary label, in ascending order.
        /// </summary>
        [DtmFunction("Liste der g�ltigen Linearisierungspunkte")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList LinTabBothValidList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("userC_sId_220")),
                    new SelctionListItem("1", arg.Dictionary.Text("userC_sId_221")),
                    new SelctionListItem("2", arg.Dictionary.Text("userC_sId_222")),
                }
            };
        }

        /// <summary>
        /// Values 1 to 10. Options 1 and 2 use the same dictionary keys as SilActionList, and
        /// option 3 uses the same key as AccessProtectionList, so those labels match across the
        /// lists.
        /// </summary>
        [DtmFunction("SIL Aktionen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList ActionParameterizationList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("1", arg.Dictionary.Text("userB_sId_201")),
                    new SelctionListItem("2", arg.Dictionary.Text("userB_sId_202")),

                    new SelctionListItem("3", arg.Dictionary.Text("userB_sId_236")),
                    new SelctionListItem("4", arg.Dictionary.Text("userB_sId_4")),

                    new SelctionListItem("5", arg.Dictionary.Text("userB_sId_237")),
                    new SelctionListItem("6", arg.Dictionary.Text("userB_sId_522")),
                    new SelctionListItem("7", arg.Dictionary.Text("userB_sId_523")),

                    new SelctionListItem("8", arg.Dictionary.Text("userA_sId_140409_161844")),
                    new SelctionListItem("9", arg.Dictionary.Text("userA_sId_140520_090046")),
                    new SelctionListItem("10", arg.Dictionary.Text("userA_sId_140520_085955")),
                }
            };
        }

        /// <summary>
        /// Holds only values 1 and 2, with the same labels as the first two entries of
        /// ActionParameterizationList.
        /// </summary>
        [DtmFunction("SIL Aktivieren/Deaktivieren")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList SilActionList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("1", arg.Dictionary.Text("userB_sId_201")),
                    new SelctionListItem("2", arg.Dictionary.Text("userB_sId_202")),
                }
            };
        }

        /// <summary>
        /// Holds values 3 and 4. Value 3 has the same label as in ActionParameterizationList, but
        /// value 4 is labelled from a different dictionary key than value 4 there.
        /// </summary>
        [DtmFunction("SIL Aktivieren/Deaktivieren")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList AccessProtectionList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("3", arg.Dictionary.Text("userB_sId_236")),
                    new SelctionListItem("4", arg.Dictionary.Text("userD_sId_121129_154908")),
                }
            };
        }

        /// <summary>
        /// Every reset list below starts with value "0", labelled from the same dictionary key,
        /// followed by its reset actions numbered from 1.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList ResetLinearizationCurveSelectionList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("6178")),
                    new SelctionListItem("1", arg.Dictionary.Text("userB_sId_269")),
                }
            };
        }

        /// <summary>
        /// Value 0, as in the other reset lists, plus a single reset action at 1.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList ResetTrendSelectionList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("6178")),
                    new SelctionListItem("1", arg.Dictionary.Text("userB_sId_271")),
                }
            };
        }

        /// <summary>
        /// Values 0 to 3. Value 0 has the same label as in the other reset lists.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList ResetMinMaxPhysicalValueSelectionList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("6178")),
                    new SelctionListItem("1", arg.Dictionary.Text("userB_sId_373")),
                    new SelctionListItem("2", arg.Dictionary.Text("userC_sId_293")),
                    new SelctionListItem("3", arg.Dictionary.Text("userC_sId_294")),
                }
            };
        }

        /// <summary>
        /// Uses the same 0 to 3 layout as ResetMinMaxPhysicalValueSelectionList, with its own
        /// labels for 1 to 3.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList ResetUserMinMaxElectronicTemperatureSelectionList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("6178")),
                    new SelctionListItem("1", arg.Dictionary.Text("userB_sId_374")),
                    new SelctionListItem("2", arg.Dictionary.Text("userC_sId_296")),
                    new SelctionListItem("3", arg.Dictionary.Text("userC_sId_297")),
                }
            };
        }

        /// <summary>
        /// Values 0 to 5, the longest of the reset lists. Value 0 has the shared label.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList ResetParameterSelectionList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("6178")),
                    new SelctionListItem("1", arg.Dictionary.Text("userC_sId_241")),
                    new SelctionListItem("2", arg.Dictionary.Text("userB_sId_239")),
                    new SelctionListItem("3", arg.Dictionary.Text("userB_sId_268")),
                    new SelctionListItem("4", arg.Dictionary.Text("userB_sId_238")),
                    new SelctionListItem("5", arg.Dictionary.Text("userC_sId_242"))
                }
            };
        }

        /// <summary>
        /// Value 0 plus a single reset action at 1.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList ResetEventStorageSelectionList(DtmMethodArgument arg)
        {
            return new SelectionList
            {
                Items =
                {
                    new SelctionListItem("0", arg.Dictionary.Text("6178")),
                    new SelctionListItem("1", arg.Dictionary.Text("userB_sId_412"))
                }
            };
        }
        /// <summary>
        /// Uses the integer overload of SelctionListItem. The values 1, 2, 3, 9, 33 and 48 are not
        /// contiguous. Setting a message's command to 48 shortens that message's trigger-mode list
        /// in BurstTriggerModeList.
        /// </summary>
        [DtmFunction("Liste f�r die m�glichen 'Burst command'")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList BurstCommandList(DtmMethodArgument arg)
        {
            var sl = new SelectionList
            {
                Items =
                {
                    new SelctionListItem(1, arg.Dictionary.Text("userE_sId_240206_142426")),
                    new SelctionListItem(2, arg.Dictionary.Text("userE_sId_240206_144528")),
                    new SelctionListItem(3, arg.Dictionary.Text("userE_sId_240206_144707")),
                    new SelctionListItem(9, arg.Dictionary.Text("userE_sId_240206_144757")),
                    new SelctionListItem(33, arg.Dictionary.Text("userE_sId_240206_144842")),
                    new SelctionListItem(48, arg.Dictionary.Text("userE_sId_240206_145039"))
                }
            };
            return sl;
        }

        /// <summary>
        /// Page 1 maps to message index 0. Each of the three wrappers passes its page number minus
        /// one.
        /// </summary>
        [DtmFunction("Seite Burst Message 1: Liste f�r die m�glichen 'Trigger Mode'")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList BurstTriggerModeListMsg0(DtmMethodArgument arg)
        {
            return BurstTriggerModeList(arg, 0);
        }

        /// <summary>
        /// Page 2 uses message index 1.
        /// </summary>
        [DtmFunction("Seite Burst Message 2: Liste f�r die m�glichen 'Trigger Mode'")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList BurstTriggerModeListMsg1(DtmMethodArgument arg)
        {
            return BurstTriggerModeList(arg, 1);
        }

        /// <summary>
        /// Page 3 uses message index 2.
        /// </summary>
        [DtmFunction("Seite Burst Message 3: Liste f�r die m�glichen 'Trigger Mode'")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList BurstTriggerModeListMsg2(DtmMethodArgument arg)
        {
            return BurstTriggerModeList(arg, 2);
        }

        /// <summary>
        /// Always offers trigger mode 0. Modes 1 to 4 are added when a maximal enum list is
        /// requested, or when the message's burst command number is not 48. A message set to
        /// command 48 therefore offers only mode 0 in normal use.
        /// </summary>
        [DtmFunction("Liste f�r die m�glichen 'Trigger Mode'")]
        [UsedVariables("HartBurstModeControl_Msg0_BurstCommandNumber,HartBurstModeControl_Msg1_BurstCommandNumber,HartBurstModeControl_Msg2_BurstCommandNumber")]
        [UsedFunctions("")]
        public SelectionList BurstTriggerModeList(DtmMethodArgument arg, int msgNo)
        {
            // Built step by step, unlike the other lists, because part of its content depends on a
            // variable.
            var sl = new SelectionList();
            sl.Items.Add(new SelctionListItem(0, arg.Dictionary.Text("userE_sId_240206_145249")));
            // The variable name is built from msgNo; for example, msgNo 2 reads
            // "HartBurstModeControl_Msg2_BurstCommandNumber". Because || short-circuits, the
            // variable is not read at all while GenerateMaxEnumList is set.
            if (arg.GenerateMaxEnumList || arg.Variables.GetVariable("HartBurstModeControl_Msg"+msgNo+"_BurstCommandNumber").ValueInt != 48)
            {
                sl.Items.Add(new SelctionListItem(1, arg.Dictionary.Text("userE_sId_240206_145328")));
                sl.Items.Add(new SelctionListItem(2, arg.Dictionary.Text("userE_sId_240206_145359")));
                sl.Items.Add(new SelctionListItem(3, arg.Dictionary.Text("userE_sId_240206_145442")));
                sl.Items.Add(new SelctionListItem(4, arg.Dictionary.Text("userE_sId_240206_145506")));
            }
            return sl;
        }

        /// <summary>
        /// Values 0, 64 and 69, each with a dictionary label. The gaps between them are kept as
        /// given.
        /// </summary>
        [DtmFunction("Liste f�r die m�glichen 'Trigger Class'")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList BurstTriggerClassList(DtmMethodArgument arg)
        {
            var sl = new SelectionList
            {
                Items =
                {
                    new SelctionListItem(0, arg.Dictionary.Text("userE_sId_240408_084539")),
                    new SelctionListItem(64, arg.Dictionary.Text("19")),
                    new SelctionListItem(69, arg.Dictionary.Text("userE_sId_240408_084739"))
                }
            };
            return sl;
        }

        /// <summary>
        /// Gets the function object registered for the context's namespace and casts it to
        /// P3Functions, so a subclass's DeviceVariableCodeList is the one used.
        /// </summary>
        [DtmFunction("Liste f�r die m�glichen 'Trigger Mode'")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList DeviceVariableCodeBurstList(DtmMethodArgument arg)
        {
            // Value 250 is appended to the list this call returns. A null result is passed back
            // unchanged and gets no extra entry.
            var sl = ((P3Functions)GetFunctionsByNamespace(arg.Context.FunctionNameSpace)).DeviceVariableCodeList(arg);
            if (sl != null)
                sl.Items.Add(new SelctionListItem(250, arg.Dictionary.Text("2245")));
            return sl;
        }
  
        /// <summary>
        /// Maps an electronics-variant code to a fixed name string. Codes 1 to 38, 42 to 46, 48,
        /// 50, 64 and 66 to 69 have names. Any other value, such as 0, 39 or 47, returns "---". The
        /// method is static, so it needs no DtmMethodArgument.
        /// </summary>
        [DtmFunction("Bezeichnung der Elektronikvariante (VVO3 Parameter 233 EnumElectronicsVariant)")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public static string ElectronicsVariantName(int i)
        {

            // The checks run in ascending order and the first match returns. Each code has exactly
            // one branch, so the order does not change the result.
            if (i == 1)
            {
                return "PS60HC";
            }
            else if (i == 2)
            {
                return "PS60HK";
            }
            else if (i == 3)
            {
                return "PS60HS";
            }
            else if (i == 4)
            {
                return "PS60PAC";
            }
            else if (i == 5)
            {
                return "PS60PAK";
            }
            else if (i == 6)
            {
                return "PS60PAS";
            }
            else if (i == 7)
            {
                return "PS60FFC";
            }
            else if (i == 8)
            {
                return "PS60FFK";
            }
            else if (i == 9)
            {
                return "PS60FFS";
            }
            else if (i == 10)
            {
                return "PLICSZEBVL";
            }
            else if (i == 11)
            {
                return "PLICSZEBVH";
            }
            else if (i == 12)
            {
                return "PS60WLH";
            }
            else if (i == 13)
            {
                return "PS60WLPA";
            }
            else if (i == 14)
            {
                return "PS60WLFF";
            }
            else if (i == 15)
            {
                return "FX80H";
            }
            else if (i == 16)
            {
                return "FX80HSIL";
            }
            else if (i == 17)
            {
                return "FX80PA";
            }
            else if (i == 18)
            {
                return "FX80FF";
            }
            else if (i == 19)
            {
                return "PLICSZEZSA";
            }
            else if (i == 20)
            {
                return "BR80H";
            }
            else if (i == 21)
            {
                return "BR80HSIL";
            }
            else if (i == 22)
            {
                return "BR80PA";
            }
            else if (i == 23)
            {
                return "BR80FF";
            }
            else if (i == 24)
            {
                return "BR80Z";
            }
            else if (i == 25)
            {
                return "BR80HK";
            }
            else if (i == 26)
            {
                return "BR80HKSIL";
            }
            else if (i == 27)
            {
                return "BR80PAK";
            }
            else if (i == 28)
            {
                return "BR80FFK";
            }
            else if (i == 29)
            {
                return "BR80ZK";
            }
            else if (i == 30)
            {
                return "PS60HW";
            }
            else if (i == 31)
            {
                return "PS60PAW";
            }
            else if (i == 32)
            {
                return "PS60FFW";
            }
            else if (i == 33)
            {
                return "FX80MB";
            }
            else if (i == 34)
            {
                return "PS64HW";
            }
            else if (i == 35)
            {
                return "BRPL-2L";
            }
            else if (i == 36)
            {
                return "BR18-2LE";
            }
            else if (i == 37)
            {
                return "BRPL-2LEB";
            }
            else if (i == 38)
            {
                return "BRPL-3L";
            }
            else if (i == 42)
            {
                return "DF80HSIL";
            }
            else if (i == 43)
            {
                return "DF80PA";
            }
            else if (i == 44)
            {
                return "DF80FF";
            }
            else if (i == 45)
            {
                return "DF80Z";
            }
            else if (i == 46)
            {
                return "BRPL-3LB";
            }
            else if (i == 48)
            {
                return "IMP-2LB";
            }
            else if (i == 50)
            {
                return "IMP-3LB";
            }
            else if (i == 64)
            {
                return "P24-3LB";
            }
            else if (i == 66)
            {
                return "TRAC80-H-SIL";
            }
            else if (i == 67)
            {
                return "PULSP4W-H-SIL";
            }
            else if (i == 68)
            {
                return "PULSP4K-H-SIL";
            }
            else if (i == 69)
            {
                return "PULSP4C-H-SIL";
            }
            // Fallback for every code without a branch, including negative numbers and codes above
            // 69.
            return "---";
        }

        /// <summary>
        /// Preselects Simulation_MeasuredValueSelection to match the active simulation. If
        /// GetActiveSimulationName returns null, the variable is left as it is.
        /// </summary>
        [DtmFunction("Messwertauswahl vorbelegen")]
        [UsedVariables("Simulation_MeasuredValueSelection")]
        [UsedFunctions("GetActiveSimulationName")]
        public virtual void PreEditSimulationMeasuredValueSelection(DtmMethodArgument arg)
        {
            var simName = GetActiveSimulationName(arg);
            if (simName != null)
            {
                // Default used when the active name matches no case: 0, or 31 for device types
                // recognised by IsTrac, or 37 for those recognised by IsSwing. IsSwing is checked
                // second, so it wins if both match. These defaults equal the codes the switch
                // gives to Simulation_PmtCounts_Enable and SimulationFrequencyValue_Enable.
                var sel = 0;
                if (IsTrac(arg.Context.DeviceTypeId)) sel = 31;
                if (IsSwing(arg.Context.DeviceTypeId)) sel = 37;
                // A matching name replaces the default. For example, an active
                // "Level_SimulationHeight_Enable" sets 6 on any device type, even where the
                // default was 31 or 37. Names for the same quantity in different device families
                // share a code; both "SimulationCurrent_Enable" and
                // "MainCurrentOutput_Simulation_Enable" give 4. Codes 10, 16, 23 and 46 to 48 are
                // never assigned here.
                switch (simName)
                {
                    case "SimulationPhysical_Enable":
                    case "Level_SimulationPhysical_Enable":
                        sel = 0; break;
                    case "SimulationPercent_Enable":
                    case "Level_SimulationPercent_Enable":
                        sel = 1; break;
                    case "SimulationLinPercent_Enable":
                    case "Level_SimulationLinPercent_Enable":
                        sel = 2; break;
                    case "Level_SimulationScaling_Enable":
                        sel = 3; break;
                    case "SimulationCurrent_Enable":
                    case "SimulationCurrentOutput_Enable":
                    case "MainCurrentOutput_Simulation_Enable":
                        sel = 4; break;
                    case "Simulation_ElectronicTemperature_Enable":
                    case "Simulation_Temperature_Enable":
                        sel = 5; break;
                    case "Level_SimulationHeight_Enable":
                    case "Simulation_Level_Enable":
                        sel = 6; break;
                    case "FF_FB1_Simulate_EnableDisable":
                    case "PA_FB1_Simulate_Enabled":
                        sel = 7; break;
                    case "FF_FB2_Simulate_EnableDisable":
                    case "PA_FB2_Simulate_Enabled":
                        sel = 8; break;
                    case "FF_FB3_Simulate_EnableDisable":
                    case "PA_FB3_Simulate_Enabled":
                        sel = 9; break;
                    case "Level_SimulationReliability_Enable":
                        sel = 11; break;
                    case "Simulation_Dielectricity_Enable":
                        sel = 12; break;
                    case "Interface_SimulationPhysical_Enable":
                        sel = 13; break;
                    case "Interface_SimulationPercent_Enable":
                        sel = 14; break;
                    case "Interface_SimulationLinPercent_Enable":
                        sel = 15; break;
                    case "Interface_SimulationHeight_Enable":
                        sel = 17; break;
                    case "Interface_SimulationReliability_Enable":
                        sel = 18; break;
                    case "Simulation_LayerThickness_Enable":
                        sel = 19; break;
                    case "SecondCurrentOutput_Simulation_Enable":
                        sel = 20; break;
                    case "SimulationSensorStaticPressureValue_Enable":
                        sel = 21; break;
                    case "SimulationFlow_Enable":
                        sel = 22; break;
                    case "Level_SimulationMeasurementRate_Enable":
                        sel = 24; break;
                    case "SimulationDensityValue_Enable":
                        sel = 25; break;
                    case "SimulationSensorTemperatureValue_Enable":
                        sel = 26; break;
                    case "SimulationDifferentialPressure_Enable":
                        sel = 27; break;
                    case "SimulationSwitchingState1_Enable":
                        sel = 28; break;
                    case "SimulationSwitchingState2_Enable":
                        sel = 29; break;
                    case "SensorInputVoltageSimulation_Enable":
                        sel = 30; break;
                    case "Simulation_PmtCounts_Enable":
                        sel = 31; break;
                    case "Simulation_ProcessValue_Enable":
                        sel = 32; break;
                    case "Simulation_PmtTemperature_Enable":
                        sel = 33; break;
                    case "Simulation_AplSignalNoiseRatio_Enable":
                        sel = 34; break;
                    case "Level_SimulationStage_Enable":
                        sel = 35; break;
                    case "SimulationCoverageState_Enable":
                        sel = 36; break;
                    case "SimulationFrequencyValue_Enable":
                        sel = 37; break;
                    case "SimulationAmplitude1ValuePercent_Enable":
                        sel = 38; break;
                    case "PN_FB_Distance_Simulate_Enable":
                        sel = 39; break;
                    case "PN_FB_Level_Simulate_Enable":
                        sel = 40; break;
                    case "PN_FB_Volume_Simulate_Enable":
                        sel = 41; break;
                    case "PN_FB_Percent_Simulate_Enable":
                        sel = 42; break;
                    case "PN_FB_LinPercent_Simulate_Enable":
                        sel = 43; break;
                    case "Simulation_Density_Enable":
                        sel = 44; break;
                    case "Simulation_MassFlow_Enable":
                        sel = 45; break;
                    case "Simulation_VolumeFlowRate_Enable":
                        sel = 49; break;
                    case "Simulation_Load_Enable":
                        sel = 50; break;
                    case "Simulation_BeltSpeed":
                        sel = 51; break;
                    case "Simulation_HighVoltage_Enable":
                        sel = 52; break;
                }
                // Written even when sel keeps its default, so while any simulation is active the
                // previous selection is always replaced.
                arg.Variables.GetVariable("Simulation_MeasuredValueSelection").ValueInt = sel;
            }
        }

        /// <summary>
        /// Maps the name of a measured-value variable to the name of the enable flag that shows its
        /// simulation is on. Any name not listed returns an empty string.
        /// </summary>
        [DtmFunction("Eigene Parameter zur �berpr�fung f�r eine eingeschaltete Simulation")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual string GetSimulationValueName(DtmMethodArgument arg, string MwSimulationName)
        {
            var ret = "";
            switch (MwSimulationName)
            {
                // This is the only case that asks a method for the name,
                // GetParNameSimulationPhysicalEnabled. Every other case returns a fixed string.
                case "Level_PhysicalDistanceAndHeightValues_Value1":
                    ret = GetParNameSimulationPhysicalEnabled();
                    break;
                case "Level_ProportionalValueAndLinValues_Value1":
                    ret = "Level_SimulationPercent_Enable";
                    break;
                case "Level_ProportionalValueAndLinValues_Value2":
                    ret = "Level_SimulationLinPercent_Enable";
                    break;
                case "MainCurrentValue_Value":
                    ret = "MainCurrentOutput_Simulation_Enable";
                    break;
                case "CurrentValue_Value":
                    ret = "SimulationCurrentOutput_Enable";
                    break;
                case "Level_StageValue_Value":
                    ret = "Level_SimulationStage_Enable";
                    break;
                case "SwitchingState1_Value":
                    ret = "SimulationSwitchingState1_Enable";
                    break;
                case "SwitchingState2_Value":
                    ret = "SimulationSwitchingState2_Enable";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// While a maximal enum list is being generated, returns every scaling unit through
        /// AllScalingUnitsSel without reading the unit group.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("UnitGroup_ScalingUnitGroup")]
        [UsedFunctions("AllScalingUnitsSel,ScalingUnitsList")]
        [DDExportableUnitList]
        public virtual SelectionList ScalingUnitSel(DtmMethodArgument arg)
        {
            if (arg.GenerateMaxEnumList)
            {
                return AllScalingUnitsSel(arg);
            }
            // In normal use, lists only the units of the group stored in
            // UnitGroup_ScalingUnitGroup.
            var gruppe = arg.Variables.GetVariable("UnitGroup_ScalingUnitGroup").ValueInt;
            return ScalingUnitsList(arg, gruppe);
        }

        #endregion "Special functions"

        #region Ger�tevariante: Pulse
        /// <summary>
        /// Pr�ft ob die Ger�tevariante "Pulse" vorliegt
        /// </summary>
        public static bool IsPuls(ZalvarenSubDeviceId id)
        {
            // The result depends on MeasType alone; nothing else in the id is compared.
            if (id.MeasType == ZalvarenSubDeviceId.MeasuringTypes.puls)
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Pr�ft ob die Ger�tevariante "Pulse" vorliegt
        /// </summary>
        public static bool IsPuls(string subDeviceId)
        {
            // This builds a new ZalvarenSubDeviceId from the string on every call. The same
            // applies to the other string overloads.
            return IsPuls(new ZalvarenSubDeviceId(subDeviceId));
        }



        /// <summary>
        /// Pr�ft ob die Ger�tevariante "Flex" vorliegt
        /// </summary>
        public static bool IsFlex(ZalvarenSubDeviceId id)
        {
            if (id.MeasType == ZalvarenSubDeviceId.MeasuringTypes.flex)
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Pr�ft ob die Ger�tevariante "Bar" vorliegt
        /// </summary>
        public static bool IsBar(ZalvarenSubDeviceId id)
        {
            // True for any of the three measuring types barAbs, barDif and barRel.
            if (id.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barAbs || id.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barDif || id.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barRel)
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Pr�ft ob die Ger�tevariante "Flex" vorliegt
        /// </summary>
        public static bool IsFlex(string subDeviceId)
        {
            return IsFlex(new ZalvarenSubDeviceId(subDeviceId));
        }

        /// <summary>
        /// Pr�ft ob die Ger�tevariante "Bar" vorliegt
        /// </summary>
        public static bool IsBar(string subDeviceId)
        {
            return IsBar(new ZalvarenSubDeviceId(subDeviceId));
        }

        /// <summary>
        /// Pr�ft ob die Ger�tevariante "BAR1x" vorliegt
        /// </summary>
        public static bool IsBar1x(string subDevTypeId)
        {
            // Exact, case-sensitive match against two ids. A null id compares unequal and returns
            // false.
            if (subDevTypeId == "50110" || subDevTypeId == "51110")
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// �berpr�fen ob ein BARtrac vorliegt.
        /// </summary>
        public static bool IsBar80(string subDevTypeId)
        {
            // Returns true for exactly four ids; any other string, including null, returns false.
            if (subDevTypeId == "50180" || subDevTypeId == "51180" || subDevTypeId == "51181" || subDevTypeId == "52180")
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// �berpr�fen ob ein DIFtrac vorliegt.
        /// </summary>
        public static bool IsDif80(string subDevTypeId)
        {
            // Returns true for exactly five ids; any other string, including null, returns false.
            if (subDevTypeId == "80180" || subDevTypeId == "84180" || subDevTypeId == "81180" || subDevTypeId == "81181" || subDevTypeId == "82180")
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// pr�ft auf "Lock Unlock" V2 siehe Doc 87 "Funktionen der Parameter" Nummer 217 IsLockUnlockV2() / Anleitung HART V2
        /// </summary>
        public static bool IsLockUnlockV2(string subDevTypeId)
        {
            // True as soon as any of the listed checks matches. The checks run left to right and
            // stop at the first true, and each receives the same unparsed id string.
            if (IsPuls2x(subDevTypeId) || IsAura(subDevTypeId) || IsBar1x(subDevTypeId) || IsPuls4x(subDevTypeId) || IsPuls42(subDevTypeId) ||
                IsPoint2x(subDevTypeId) || IsSwing(subDevTypeId) || IsIotTerminal(subDevTypeId) || IsMetV2(subDevTypeId) || IsTrac(subDevTypeId) || IsSwing(subDevTypeId) || IsAirG2(subDevTypeId))
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// pr�ft auf POINT LevelFlex und Level Interface
        /// </summary>
        public static bool IsPoint2x(string subDevTypeId)
        {
            // Includes "1000024", so every id that IsPoint24 accepts is accepted here too.
            if (subDevTypeId == "1000010" || subDevTypeId == "1000020" || subDevTypeId == "1000024")
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// pr�ft auf POINT Level Interface
        /// </summary>
        public static bool IsPoint24(string subDevTypeId)
        {
            // Matches one id only; it is a subset of IsPoint2x.
            if (subDevTypeId == "1000024")
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// pr�ft auf SWING
        /// </summary>
        public static bool IsSwing(string subDevTypeId)
        {
            // Matches exactly one id. PreEditSimulationMeasuredValueSelection also uses this check
            // to pick its default of 37.
            if (subDevTypeId == "1011110")
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// pr�ft auf IotTerminal
        /// </summary>
        public static bool IsIotTerminal(string subDevTypeId)
        {
            // Matches exactly one id; any other string, including null, returns false.
            if (subDevTypeId == "163011")
            {
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Pr�ft ob die Ger�tevariante "FMCW" vorliegt
        /// </summary>
        public static bool IsFmcw(ZalvarenSubDeviceId id)
        {
            if (id.MeasType == ZalvarenSubDeviceId.MeasuringTypes.fmcw)
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Pr�ft ob die Ger�tevariante "FMCW" vorliegt
        /// </summary>
        public static bool IsFmcw(string subDeviceId)
        {
            return IsFmcw(new ZalvarenSubDeviceId(subDeviceId));
        }

        /// <summary>
        /// True when the id equals one of six fixed strings. The array is created on every call.
        /// </summary>
        public static bool IsMetV2(string subDeviceId)
        {
            var arrayMetV2IDs = new string[]
            {
                "162140",
                "162160",
                "162340",
                "162360",
                "162840",
                "162860"
            };

            // Enumerable.Contains from System.Linq compares with the default string equality,
            // which is ordinal and case-sensitive. A null id finds no match and returns false.
            return arrayMetV2IDs.Contains(subDeviceId);
        }
        #endregion
    }
}
