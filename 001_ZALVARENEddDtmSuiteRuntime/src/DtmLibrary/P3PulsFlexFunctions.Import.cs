/*
 * Supplies selection lists and visibility predicates for device parameters, and maps parameter
 * values from an imported data set onto the current variables. ProbeTypeListAll builds the probe
 * list by pairing every entry with one of the IsProbeType predicates. Each predicate reads the
 * ProbeFlex_Type variable through arg.Variables and tests it against a fixed set of ProbeTypesFlex
 * members. The two other list builders return short fixed lists, and one of them adds a third
 * entry only when IsNotSIL is true. SpecialImport is the per-variable conversion step: for each
 * old and new InstanceVariable, and using the imported set importP2 for context, it copies value
 * and status, renumbers changed selection codes, converts units, or hands arrays on to
 * SpecialImportArray.
 */
using System;
using System.Collections.Generic;
using SD = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes;
using Annotations = System.Diagnostics.CodeAnalysis.SuppressMessageAttribute;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using ZALVAREN.EddDtmSuite.Runtime;


namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Functions for Pulsar Flex (DD Version 1 bis 8) (PF8x, PF8xx)
    /// P1/P2 Software
    /// 
    /// </summary>
    public partial class P3PulsFlexFunctions : P3Functions
    {
        /// <summary>
        /// Returns every known probe type entry, each handed to AddExt together with the predicate
        /// and arg that belong to it. The list order follows the predicate groups, not the numeric
        /// IDs, so 0 is followed by 100, 101, 107 and 106. The UsedFunctions attribute names each
        /// predicate referenced below, so it stays accurate only while it matches the AddExt calls.
        /// </summary>
        [DtmFunction("Sondenliste komplett")]
        [UsedVariables("")]
        [UsedFunctions("IsProbeTypeGroup1,IsProbeTypeCable_dia_4mmVisible,IsProbeTypeGroup2,IsProbeTypeGroup3,IsProbeTypeGroup4,IsProbeTypeGroup5,IsProbeTypeGroup6,IsProbeTypeGroup7,IsProbeTypeGroup8,IsProbeTypeGroup9,IsProbeTypeGroup10,IsProbeTypeGroup14,IsProbeTypeGroup11,IsProbeTypeGroup12,IsProbeTypeGroup13")]
        public SelectionList ProbeTypeListAll(DtmMethodArgument arg)
        {
            SelectionList l = new SelectionList();
            // IDs 0, 100, 101, 107 and 106 share IsProbeTypeGroup1, so for any ProbeFlex_Type
            // value all five get the same predicate result.
            l.Items.AddExt(new SelctionListItem(0, arg.Dictionary.Text("welsalio_sId_120119_085149")), IsProbeTypeGroup1, arg);
            l.Items.AddExt(new SelctionListItem(100, arg.Dictionary.Text("welsalio_sId_120119_091220")), IsProbeTypeGroup1, arg);
            l.Items.AddExt(new SelctionListItem(101, arg.Dictionary.Text("welsalio_sId_120119_091308")), IsProbeTypeGroup1, arg);
            l.Items.AddExt(new SelctionListItem(107, arg.Dictionary.Text("welsalio_sId_120119_091448")), IsProbeTypeGroup1, arg);
            l.Items.AddExt(new SelctionListItem(106, arg.Dictionary.Text("welsalio_sId_120119_091433")), IsProbeTypeGroup1, arg);
            // Entry 117 uses IsProbeTypeCable_dia_4mmVisible, which tests the same six probe types
            // as IsProbeTypeGroup1 but also requires IsFlexRevision2, so its result can differ
            // from its neighbours only through the revision check.
            l.Items.AddExt(new SelctionListItem(117, arg.Dictionary.Text("Welsalio_sId_141217_083241")), IsProbeTypeCable_dia_4mmVisible, arg);
            l.Items.AddExt(new SelctionListItem(4, arg.Dictionary.Text("welsalio_sId_120119_085308")), IsProbeTypeGroup2, arg);
            l.Items.AddExt(new SelctionListItem(114, arg.Dictionary.Text("welsalio_sId_120423_112720")), IsProbeTypeGroup2, arg);
            l.Items.AddExt(new SelctionListItem(116, arg.Dictionary.Text("welsalio_sId_120423_112836")), IsProbeTypeGroup2, arg);
            l.Items.AddExt(new SelctionListItem(112, arg.Dictionary.Text("welsalio_sId_120423_112621")), IsProbeTypeGroup3, arg);
            l.Items.AddExt(new SelctionListItem(115, arg.Dictionary.Text("welsalio_sId_120423_112751")), IsProbeTypeGroup3, arg);
            l.Items.AddExt(new SelctionListItem(5, arg.Dictionary.Text("welsalio_sId_120423_103347")), IsProbeTypeGroup4, arg);
            l.Items.AddExt(new SelctionListItem(102, arg.Dictionary.Text("welsalio_sId_120119_091322")), IsProbeTypeGroup4, arg);
            l.Items.AddExt(new SelctionListItem(103, arg.Dictionary.Text("welsalio_sId_120119_091404")), IsProbeTypeGroup4, arg);
            l.Items.AddExt(new SelctionListItem(109, arg.Dictionary.Text("welsalio_sId_120423_112454")), IsProbeTypeGroup4, arg);
            l.Items.AddExt(new SelctionListItem(108, arg.Dictionary.Text("welsalio_sId_120423_112227")), IsProbeTypeGroup4, arg);
            l.Items.AddExt(new SelctionListItem(6, arg.Dictionary.Text("welsalio_sId_120423_103448")), IsProbeTypeGroup5, arg);
            l.Items.AddExt(new SelctionListItem(104, arg.Dictionary.Text("welsalio_sId_120119_091350")), IsProbeTypeGroup5, arg);
            l.Items.AddExt(new SelctionListItem(105, arg.Dictionary.Text("welsalio_sId_120119_091417")), IsProbeTypeGroup5, arg);
            l.Items.AddExt(new SelctionListItem(110, arg.Dictionary.Text("welsalio_sId_120423_112523")), IsProbeTypeGroup5, arg);
            l.Items.AddExt(new SelctionListItem(111, arg.Dictionary.Text("welsalio_sId_120423_112550")), IsProbeTypeGroup5, arg);
            l.Items.AddExt(new SelctionListItem(1, arg.Dictionary.Text("welsalio_sId_120119_085208")), IsProbeTypeGroup6, arg);
            l.Items.AddExt(new SelctionListItem(2, arg.Dictionary.Text("welsalio_sId_120119_085221")), IsProbeTypeGroup7, arg);
            l.Items.AddExt(new SelctionListItem(3, arg.Dictionary.Text("welsalio_sId_120119_085242")), IsProbeTypeGroup8, arg);
            l.Items.AddExt(new SelctionListItem(113, arg.Dictionary.Text("welsalio_sId_120423_112647")), IsProbeTypeGroup9, arg);
            // From here on the IDs start at 200; entry 204 sits between 200 and 201 and is tied to
            // IsProbeTypeGroup14, which is declared last below.
            l.Items.AddExt(new SelctionListItem(200, arg.Dictionary.Text("welsalio_sId_120119_091500")), IsProbeTypeGroup10, arg);
            l.Items.AddExt(new SelctionListItem(204, arg.Dictionary.Text("Welsalio_sId_141217_074132")), IsProbeTypeGroup14, arg);
            l.Items.AddExt(new SelctionListItem(201, arg.Dictionary.Text("welsalio_sId_120119_091514")),IsProbeTypeGroup11, arg);
            l.Items.AddExt(new SelctionListItem(202, arg.Dictionary.Text("welsalio_sId_120119_091527")), IsProbeTypeGroup12, arg);
            l.Items.AddExt(new SelctionListItem(203, arg.Dictionary.Text("welsalio_sId_120119_091544")), IsProbeTypeGroup13, arg);
            return l;
        }

        /// <summary>
        /// Returns true when ProbeFlex_Type holds one of six probe types. The stored integer is
        /// cast to ProbeTypesFlex without validation, so an integer with no matching member falls
        /// through the switch and gives false.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public virtual bool IsProbeTypeGroup1(DtmMethodArgument arg)
        {
            ProbeTypesFlex val = (ProbeTypesFlex)arg.Variables.GetVariable("ProbeFlex_Type").ValueInt;
            bool flag = false;
            switch (val)
            {
                case ProbeTypesFlex.Rod_dia_8mm:
                case ProbeTypesFlex.Cable_dia_2mm_CW:
                case ProbeTypesFlex.Cable_dia_2mm_GW:
                case ProbeTypesFlex.Cable_dia_4mm_CW:
                case ProbeTypesFlex.Cable_dia_4mm_GW:
                case ProbeTypesFlex.Cable_dia_4mm:
                    flag = true;
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Uses the same six-member test as IsProbeTypeGroup1, but only when IsFlexRevision2
        /// returns true. Otherwise ProbeFlex_Type is never read and the result is false, whatever
        /// probe type is stored.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("IsFlexRevision2")]
        public virtual bool IsProbeTypeCable_dia_4mmVisible(DtmMethodArgument arg)
        {
            bool isVisible = false;
            if (IsFlexRevision2(arg))
            {
                ProbeTypesFlex val = (ProbeTypesFlex)arg.Variables.GetVariable("ProbeFlex_Type").ValueInt;
                switch (val)
                {
                    case ProbeTypesFlex.Rod_dia_8mm:
                    case ProbeTypesFlex.Cable_dia_2mm_CW:
                    case ProbeTypesFlex.Cable_dia_2mm_GW:
                    case ProbeTypesFlex.Cable_dia_4mm_CW:
                    case ProbeTypesFlex.Cable_dia_4mm_GW:
                    case ProbeTypesFlex.Cable_dia_4mm:
                        isVisible = true;
                        break;
                }
            }
            return isVisible;
        }

        /// <summary>
        /// Matches three probe types. As in every group, any other value, including an undefined
        /// integer, gives false.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public virtual bool IsProbeTypeGroup2(DtmMethodArgument arg)
        {
            ProbeTypesFlex val = (ProbeTypesFlex)arg.Variables.GetVariable("ProbeFlex_Type").ValueInt;
            bool flag = false;
            switch (val)
            {
                case ProbeTypesFlex.Rod_dia_16mm:
                case ProbeTypesFlex.Cable_dia_6mm_solids_GW:
                case ProbeTypesFlex.Cable_dia_11mm_coated_GW:
                    flag = true;
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Matches two probe types, neither of which appears in groups 1 or 2.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public virtual bool IsProbeTypeGroup3(DtmMethodArgument arg)
        {
            ProbeTypesFlex val = (ProbeTypesFlex)arg.Variables.GetVariable("ProbeFlex_Type").ValueInt;
            bool flag = false;
            switch (val)
            {
                case ProbeTypesFlex.Cable_dia_4mm_solids_GW:
                case ProbeTypesFlex.Cable_dia_6mm_coated_GW:
                    flag = true;
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Holds the HT variants of the rod and cable types. Group 5 holds the HT_Ref variants, and
        /// the two sets share no member, so a given probe type makes at most one of them true.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public virtual bool IsProbeTypeGroup4(DtmMethodArgument arg)
        {
            ProbeTypesFlex val = (ProbeTypesFlex)arg.Variables.GetVariable("ProbeFlex_Type").ValueInt;
            bool flag = false;

            switch (val)
            {
                case ProbeTypesFlex.Rod_dia_16mm_HT:
                case ProbeTypesFlex.Cable_dia_2mm_CW_HT:
                case ProbeTypesFlex.Cable_dia_2mm_GW_HT:
                case ProbeTypesFlex.Cable_dia_4mm_CW_HT:
                case ProbeTypesFlex.Cable_dia_4mm_GW_HT:
                    flag = true;
                    break;
            }
            return flag;
        }

        /// <summary>
        /// HT_Ref counterpart of group 4, with the same five rod and cable sizes.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public virtual bool IsProbeTypeGroup5(DtmMethodArgument arg)
        {
            ProbeTypesFlex val = (ProbeTypesFlex)arg.Variables.GetVariable("ProbeFlex_Type").ValueInt;
            bool flag = false;

            switch (val)
            {
                case ProbeTypesFlex.Rod_dia_16mm_HT_Ref:
                case ProbeTypesFlex.Cable_dia_2mm_CW_HT_Ref:
                case ProbeTypesFlex.Cable_dia_2mm_GW_HT_Ref:
                case ProbeTypesFlex.Cable_dia_4mm_CW_HT_Ref:
                case ProbeTypesFlex.Cable_dia_4mm_GW_HT_Ref:
                    flag = true;
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Groups 6 to 14 each match exactly one probe type. They compare the raw integer with the
        /// enum member cast to int, which gives the same result as a single-case switch.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public virtual bool IsProbeTypeGroup6(DtmMethodArgument arg)
        {
            bool flag = false;
            if (arg.Variables.GetVariable("ProbeFlex_Type").ValueInt == (int)ProbeTypesFlex.Rod_dia_8mm_hygienic)
            {
                flag = true;
            }
            return flag;
        }
        [DtmFunction("")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public virtual bool IsProbeTypeGroup7(DtmMethodArgument arg)
        {
            bool flag = false;
            if (arg.Variables.GetVariable("ProbeFlex_Type").ValueInt == (int)ProbeTypesFlex.Rod_dia_10mm_coated)
            {
                flag = true;
            }
            return flag;
        }
        [DtmFunction("")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public virtual bool IsProbeTypeGroup8(DtmMethodArgument arg)
        {
            bool flag = false;
            if (arg.Variables.GetVariable("ProbeFlex_Type").ValueInt == (int)ProbeTypesFlex.Rod_dia_12mm)
            {
                flag = true;
            }
            return flag;
        }
        [DtmFunction("")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public virtual bool IsProbeTypeGroup9(DtmMethodArgument arg)
        {
            bool flag = false;
            if (arg.Variables.GetVariable("ProbeFlex_Type").ValueInt == (int)ProbeTypesFlex.Cable_dia_4mm_coated_GW)
            {
                flag = true;
            }
            return flag;
        }
        [DtmFunction("")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public virtual bool IsProbeTypeGroup10(DtmMethodArgument arg)
        {
            bool flag = false;
            if (arg.Variables.GetVariable("ProbeFlex_Type").ValueInt == (int)ProbeTypesFlex.Coax_dia_21x8mm)
            {
                flag = true;
            }
            return flag;
        }
        /// <summary>
        /// Groups 11, 12 and 13 separate the plain, HT and HT_Ref variants of one coax size, in the
        /// same way as the split between groups 4 and 5.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public virtual bool IsProbeTypeGroup11(DtmMethodArgument arg)
        {
            bool flag = false;
            if (arg.Variables.GetVariable("ProbeFlex_Type").ValueInt == (int)ProbeTypesFlex.Coax_dia_42x16mm)
            {
                flag = true;
            }
            return flag;
        }
        [DtmFunction("")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public virtual bool IsProbeTypeGroup12(DtmMethodArgument arg)
        {
            bool flag = false;
            if (arg.Variables.GetVariable("ProbeFlex_Type").ValueInt == (int)ProbeTypesFlex.Coax_dia_42x16mm_HT)
            {
                flag = true;
            }
            return flag;
        }
        [DtmFunction("")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public virtual bool IsProbeTypeGroup13(DtmMethodArgument arg)
        {
            bool flag = false;
            if (arg.Variables.GetVariable("ProbeFlex_Type").ValueInt == (int)ProbeTypesFlex.Coax_dia_42x16mm_HT_Ref)
            {
                flag = true;
            }
            return flag;
        }
        /// <summary>
        /// Matches Coax_dia_21x6mm_HT and decides list entry 204 in ProbeTypeListAll.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("ProbeFlex_Type")]
        [UsedFunctions("")]
        public virtual bool IsProbeTypeGroup14(DtmMethodArgument arg)
        {
            bool flag = false;
            if (arg.Variables.GetVariable("ProbeFlex_Type").ValueInt == (int)ProbeTypesFlex.Coax_dia_21x6mm_HT)
            {
                flag = true;
            }
            return flag;
        }
 
        /// <summary>
        /// Builds a fixed two-entry list keyed by the strings "0" and "1", whereas ProbeTypeListAll
        /// uses integer IDs. It reads no variables, so its content depends only on the dictionary
        /// texts.
        /// </summary>
        [DtmFunction("Liste für die bekannten Eigenschaften des oberen Mediums (bei Trennschicht)")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList ERCharacteristicsList(DtmMethodArgument arg)
        {
            // The collection initializer adds both items, in the order shown, to the Items
            // collection that the constructor provides.
            SelectionList l = new SelectionList()
            {
                Items = 
                {    
                    new SelctionListItem("0", arg.Dictionary.Text("welsalio_sId_120104_163400")),
                    new SelctionListItem("1", arg.Dictionary.Text("welsalio_sId_120104_163446"))
                }
            };

            return l;
        }
        
        /// <summary>
        /// Builds a mode list in which entries "0" and "1" are always present and entry "2" appears
        /// only when IsNotSIL(arg) returns true, so the list holds two or three items.
        /// </summary>
        [DtmFunction("Liste für die bekannten Eigenschaften des oberen Mediums (bei Trennschicht)")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList]
        public SelectionList EndOfProbeDecissionMode_ModeList(DtmMethodArgument arg)
        {
            SelectionList l = new SelectionList();

            l.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("31164")));         // Cable
            l.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("31310")));         // Rod
            if (IsNotSIL(arg))
            {
                l.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("welsalio_sId_533")));     // Software switch
            }
            return l;
        }

        /// <summary>
        /// Carries one imported variable ivOld over into its current counterpart ivNew, choosing
        /// the method by variable ID: conditional copy by bus type, arithmetic shift,
        /// selection-code remapping, unit conversion, array copy, or plain copy. importP2 is read
        /// for SubDeviceType, DeviceUnit and TubeDiameterUnit. The result is always true, so
        /// callers cannot tell from it whether the catch fallback was used.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("SubDeviceType,DeviceUnit,TubeDiameterUnit")]
        [UsedFunctions("UnitConversionTable.ConvertUnit,UnitList.GetUnitCodeFromHart")]
        private bool SpecialImport(InstanceVariable ivOld, InstanceVariable ivNew, InstanceVariables importP2, DtmMethodArgument arg)
        {
            // This method converts changed variable types into new variable types without loosing the variable value.
            // Changes can be type (float, uint, selection,...) or default value, or range.

            int iValueOld = 0;
            // Both locals start at 0 on every call. In each remapping switch, an old code that
            // matches no case leaves iValueNew at 0, so unknown codes become 0 rather than being
            // copied.
            int iValueNew = 0;

            // Any exception inside the switch, for example from a variable lookup, from
            // ZalvarenSubDeviceId or from the unit conversion, lands in the catch below, and the
            // variable is then copied unchanged.
            try
            {
                switch (ivOld.ID)
                {
                    // Taken over only when the imported SubDeviceType reports pb and the old
                    // string is non-empty. In every other case ivNew is left as it was and keeps
                    // its current value and status.
                    case "PaSkalFormat":
                        if (new ZalvarenSubDeviceId(importP2.GetVariable("SubDeviceType").ValueStr).BusType == ZalvarenSubDeviceId.BusTypes.pb)
                        {
                            if (ivOld.ValueStr != "")
                            {
                                ivNew.ValueStr = ivOld.ValueStr;
                                ivNew.Status = ivOld.Status;
                            }
                        }
                        break;

                    // The reverse of PaSkalFormat: copied for every bus type except pb, again only
                    // when the old string is non-empty.
                    case "ScalingFormat":
                        if (new ZalvarenSubDeviceId(importP2.GetVariable("SubDeviceType").ValueStr).BusType != ZalvarenSubDeviceId.BusTypes.pb)
                        {
                            if (ivOld.ValueStr != "")
                            {
                                ivNew.ValueStr = ivOld.ValueStr;
                                ivNew.Status = ivOld.Status;
                            }
                        }
                        break;

                    // Taken over only for ff devices with a non-empty old string; PaTbOffset just
                    // below is the pb counterpart.
                    case "FfTbOffset":
                        if (new ZalvarenSubDeviceId(importP2.GetVariable("SubDeviceType").ValueStr).BusType == ZalvarenSubDeviceId.BusTypes.ff)
                        {
                            if (ivOld.ValueStr != "")
                            {
                                ivNew.ValueStr = ivOld.ValueStr;
                                ivNew.Status = ivOld.Status;
                            }
                        }
                        break;

                    case "PaTbOffset":
                        if (new ZalvarenSubDeviceId(importP2.GetVariable("SubDeviceType").ValueStr).BusType == ZalvarenSubDeviceId.BusTypes.pb)
                        {
                            if (ivOld.ValueStr != "")
                            {
                                ivNew.ValueStr = ivOld.ValueStr;
                                ivNew.Status = ivOld.Status;
                            }
                        }
                        break;

                    // Old codes are shifted down by one, so 4 becomes 3. No range check is made
                    // here, so an old 0 gives -1.
                    case "CurrentMinSel":
                        ivNew.ValueInt = ivOld.ValueInt - 1;
                        ivNew.Status = ivOld.Status;
                        break;

                    // Old codes are shifted down by three, so 5 becomes 2.
                    case "CurrentMaxSel":
                        ivNew.ValueInt = ivOld.ValueInt - 3;
                        ivNew.Status = ivOld.Status;
                        break;

                    case "VesselLiquidSel":
                        // Selection list changed
                        iValueOld = ivOld.ValueInt;
                        // Old 1 to 5 map to 0, 5, 6, 3 and 3, so old 4 and 5 both end as 3; old 2,
                        // for example, gives 5.
                        switch (iValueOld)
                        {
                            case 1: iValueNew = 0; break;
                            case 2: iValueNew = 5; break;
                            case 3: iValueNew = 6; break;
                            case 4: iValueNew = 3; break;
                            case 5: iValueNew = 3; break;

                            default: break;
                        }
                        ivNew.ValueInt = iValueNew;
                        ivNew.Status = ivOld.Status;
                        break;

                    case "VesselSolidSel":
                        // Selection list changed
                        iValueOld = ivOld.ValueInt;
                        // Old 1 and 2 become 0 and 1, one less than before; any other value gives
                        // 0.
                        switch (iValueOld)
                        {
                            case 1: iValueNew = 0; break;
                            case 2: iValueNew = 1; break;

                            default: break;
                        }
                        ivNew.ValueInt = iValueNew;
                        ivNew.Status = ivOld.Status;
                        break;

                    case "TubeDiameter":
                        // Unit conversion mm/inches
                        int iUnitOld = importP2.GetVariable("DeviceUnit").ValueInt;
                        int iUnitNew = importP2.GetVariable("TubeDiameterUnit").ValueInt;
                        // Both unit codes are read from importP2, not from arg.Variables. The
                        // diameter is converted between TubeDiameterUnit and DeviceUnit, and the
                        // order of the arguments passed to ConvertUnit decides the direction.
                        ivNew.ValueDbl = UnitConversionTable.ConvertUnit(ivOld.ValueDbl, iUnitNew, iUnitOld);
                        ivNew.Status = ivOld.Status;
                        break;

                    case "CurrentModeSel":
                        // Selection list changed
                        iValueOld = ivOld.ValueInt;
                        // Only old codes 33 and 35 have cases; they become 0 and 1. Every other
                        // code also becomes 0, the same as 33.
                        switch (iValueOld)
                        {
                            case 33: iValueNew = 0; break;
                            case 35: iValueNew = 1; break;

                            default: break;
                        }
                        ivNew.ValueInt = iValueNew;
                        ivNew.Status = ivOld.Status;
                        break;

                    // The string value is copied first, then SpecialImportArray copies each
                    // element with its status. LinTabY below is handled the same way.
                    case "LinTabX":
                        ivNew.ValueStr = ivOld.ValueStr;
                        ivNew.Status = ivOld.Status;
                        SpecialImportArray(ivOld, ivNew, importP2, arg);
                        break;

                    case "LinTabY":
                        ivNew.ValueStr = ivOld.ValueStr;
                        ivNew.Status = ivOld.Status;
                        SpecialImportArray(ivOld, ivNew, importP2, arg);
                        break;

                    case "CurrentFailureModeSel":
                        // Selection list changed
                        iValueOld = ivOld.ValueInt;
                        // Old 1, 2, 5 and 6 become 2, 3, 1 and 0. Old 3 and 4 have no case and
                        // give 0, the same result as old 6.
                        switch (iValueOld)
                        {
                            case 1: iValueNew = 2; break;
                            case 2: iValueNew = 3; break;
                            case 5: iValueNew = 1; break;
                            case 6: iValueNew = 0; break;

                            default: break;
                        }
                        ivNew.ValueInt = iValueNew;
                        ivNew.Status = ivOld.Status;
                        break;

                    case "ApplicationTypeSel":
                        // Selection values changed
                        iValueOld = ivOld.ValueInt;
                        // The two values swap, so 0 becomes 1 and 1 becomes 0; any other value
                        // gives 0.
                        switch (iValueOld)
                        {
                            case 0: iValueNew = 1; break;
                            case 1: iValueNew = 0; break;

                            default: break;
                        }
                        ivNew.ValueInt = iValueNew;
                        ivNew.Status = ivOld.Status;
                        break;

                    case "MediumLiquidSel":
                        // Selection list changed
                        iValueOld = ivOld.ValueInt;
                        // Old 1 to 3 each drop by one, and anything else gives 0. MediumSolidSel
                        // below uses the same mapping.
                        switch (iValueOld)
                        {
                            case 1: iValueNew = 0; break;
                            case 2: iValueNew = 1; break;
                            case 3: iValueNew = 2; break;

                            default: break;
                        }
                        ivNew.ValueInt = iValueNew;
                        ivNew.Status = ivOld.Status;
                        break;

                    case "MediumSolidSel":
                        // Selection list changed
                        iValueOld = ivOld.ValueInt;
                        switch (iValueOld)
                        {
                            case 1: iValueNew = 0; break;
                            case 2: iValueNew = 1; break;
                            case 3: iValueNew = 2; break;

                            default: break;
                        }
                        ivNew.ValueInt = iValueNew;
                        ivNew.Status = ivOld.Status;
                        break;

                    // Variable containing the engineering unit variable should be used as source for the value of variable using the unit.

                    case "DeviceUnit":
                    case "PaSecondaryValue1Unit":
                    case "PaSecondaryValue2Unit":
                    case "PaPrimaryValueUnit":
                    case "PaFbOutScaleUnit":
                        // All five unit variables take this path, and the bus type of the imported
                        // SubDeviceType decides whether the code is translated or only copied.
                        if (new ZalvarenSubDeviceId(importP2.GetVariable("SubDeviceType").ValueStr).BusType == ZalvarenSubDeviceId.BusTypes.pb)
                        {
                            // Profibus: translate old engineering unit code to universal engineering unit codes
                            ivNew.ValueStr = ivOld.ValueStr;
                            ivNew.Status = ivOld.Status;
                            // The string is copied before ValueInt is overwritten, so the
                            // translated code is the one that remains. An empty old string skips
                            // translation and ivNew keeps the copied empty value.
                            if (ivOld.ValueStr != "")
                            {
                                ivNew.ValueInt = UnitList.GetUnitCodeFromHart(ivOld.ValueInt, arg.Context);
                            }
                        }
                        else
                        {
                            // Other bus systems: copy unit code
                            ivNew.ValueStr = ivOld.ValueStr;
                            ivNew.Status = ivOld.Status;
                        }
                        break;

                    case "DisplayValueSel":
                        // Copy variable as is...
                        ivNew.ValueStr = ivOld.ValueStr;
                        ivNew.Status = ivOld.Status;
                        // For devices other than pb, the plain copy above is final. For pb with a
                        // non-empty value the code is remapped: 0 goes to 10, 6 and 7 swap, 1 and
                        // 2 stay, and any other code, such as 3, becomes 0.
                        if (new ZalvarenSubDeviceId(importP2.GetVariable("SubDeviceType").ValueStr).BusType == ZalvarenSubDeviceId.BusTypes.pb)
                        {
                            // ... then change if necessary.
                            // Selection list changed.
                            if (ivOld.ValueStr != "")
                            {
                                iValueOld = ivOld.ValueInt;
                                switch (iValueOld)
                                {
                                    case 0: iValueNew = 10; break;
                                    case 1: iValueNew = 1; break;
                                    case 2: iValueNew = 2; break;
                                    case 6: iValueNew = 7; break;
                                    case 7: iValueNew = 6; break;

                                    default: break;
                                }
                                ivNew.ValueInt = iValueNew;
                            }
                        }
                        break;

                    // DeviceType is not taken over, so ivNew keeps its current value and status.
                    case "DeviceType":
                        break;

                    // Every variable ID not listed above is copied by string value together with
                    // its status, which is also what the catch block does.
                    default:
                        ivNew.ValueStr = ivOld.ValueStr;
                        ivNew.Status =  ivOld.Status;
                        break;
                }
            }
            catch
            {
                // Fallback copy of value and status. It lies outside the try, so if it throws as
                // well, the exception leaves SpecialImport.
                ivNew.ValueStr = ivOld.ValueStr;
                ivNew.Status = ivOld.Status;
            }

            return true;
        }

        /// <summary>
        /// Copies element by element between two array variables, sized by the target. With 3
        /// source and 5 target elements, indices 0 to 2 are copied and 3 and 4 are cleared; source
        /// elements beyond the target length are dropped.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        private bool SpecialImportArray(InstanceVariable ivOld, InstanceVariable ivNew, InstanceVariables importP2, DtmMethodArgument arg)
        {
            // If either variable is not an InstanceVariableArray, nothing changes and the method
            // still returns true.
            if ((ivOld is InstanceVariableArray) && (ivNew is InstanceVariableArray))
            {
                InstanceVariableArray ivaSrc = ivOld as InstanceVariableArray;
                InstanceVariableArray ivaTarget = ivNew as InstanceVariableArray;

                int intCount = ivaSrc.Variables.Count;
                int intValues = ivaTarget.Variables.Count;

                // The loop bound is the target count, so the target never grows or shrinks; only
                // its existing elements are written.
                for (int i = 0; i < intValues; i++)
                {
                    if (i < intCount)
                    {
                        ivaTarget.Variables[i].ValueStr = ivaSrc.Variables[i].ValueStr;
                        ivaTarget.Variables[i].Status = ivaSrc.Variables[i].Status;
                    }
                    else
                    {
                        // Surplus target elements get an empty string and defaultData status, so
                        // values the target held before the import do not remain beside the
                        // imported ones.
                        ivaTarget.Variables[i].ValueStr = "";
                        ivaTarget.Variables[i].Status = InstanceVariables.InstanceDataStatusTypes.defaultData;
                    }
                }
            }
            // Always true, whatever the element counts or types, so the return value tells the
            // caller nothing about what was copied.
            return true;
        }
    }
}
