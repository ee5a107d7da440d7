/*
 * Builds the two lists behind the simulation page for PULS and FLEX devices. The first is a typed
 * array of simulation items, each pairing a value name and a dictionary text key with an index for
 * the value and an index or range for its limits. The second is a selection list of keys and
 * localized labels for choosing the measured value to simulate. Both methods decode the device
 * type id into a ZalvarenSubDeviceId, branch on device family through two separate if tests, and
 * then switch on bus type. Neither method keeps state between calls, and conditional entries
 * depend only on helper functions applied to the same DtmMethodArgument.
 */
using System;
using System.Collections;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    // functions for PULS, FLEX devices
    public partial class P3PulsFlexFunctions : P3Functions
    {
        /// <summary>
        /// Returns every simulatable value for the current device. For each candidate it builds a
        /// SimulationItem from a name, a dictionary text key, and two indices obtained from
        /// Vvo3IndexNo for the device type. Optional entries are decided here and now by calling
        /// the visibility helpers, so the returned array contains only entries whose conditions
        /// held at call time. It never returns null: a device that matches neither family, or a bus
        /// type that neither switch lists, yields a zero-length array.
        /// </summary>
        [DtmFunction("simulierbare werte")]
        [UsedVariables("")]
        [UsedFunctions("IsPuls,CheckHartStandard,ERLevelValueVisible,CurrentOutput2Visible,GetPaFbOutSimulationRange,GetFfFbOutSimulationRange")]
        public override SimulationItem[] SimulationValuesList(DtmMethodArgument arg)
        {
            // The bus type read here selects the case in both switch statements below. Every index
            // lookup also passes the raw DeviceTypeId, so the same Vvo3Struct member can resolve
            // to different numbers for different device types.
            ZalvarenSubDeviceId id = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.BusTypes bus = id.BusType;

            // An untyped ArrayList collects the items in insertion order. It is copied into a
            // typed array at the end, so that order is also the order of the result.
            ArrayList simValues = new ArrayList();

            // The PULS and FLEX tests are independent if statements rather than if/else. A device
            // for which both tests returned true would receive both groups of items, one after the
            // other.
            if (P3Functions.IsPuls(id))
            {
                // Only the three hart variants, pb and ff are handled for PULS. Any other bus
                // value, modbus included, matches no case and adds nothing here.
                switch (bus)
                {
                    // The three hart bus variants fall through to one shared body, so they produce
                    // identical lists.
                    case ZalvarenSubDeviceId.BusTypes.hart4L:
                    case ZalvarenSubDeviceId.BusTypes.hart2L1:
                    case ZalvarenSubDeviceId.BusTypes.hart2L2:
                        simValues.Add(new SimulationItem(
                            "Distance",
                            "8",
                            Vvo3IndexNo(Vvo3Struct.SimulationPhysical, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationPhysicalLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "Percent",
                            "9",
                            Vvo3IndexNo(Vvo3Struct.SimulationPercent, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationPercentLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "LinPercent",
                            "11",
                            Vvo3IndexNo(Vvo3Struct.SimulationLinPercent, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationLinPercentLimits, arg.Context.DeviceTypeId)));

                        // Tested immediately, not deferred. When CheckHartStandard returns false a
                        // hart PULS device gets three items (Distance, Percent, LinPercent). When
                        // it returns true it gets four, with Current last.
                        if (CheckHartStandard(arg))
                        {
                            simValues.Add(new SimulationItem(
                                "Current",
                                "18",
                                Vvo3IndexNo(Vvo3Struct.SimulationCurrentOutput, arg.Context.DeviceTypeId),
                                Vvo3IndexNo(Vvo3Struct.SimulationCurrentOutputLimits, arg.Context.DeviceTypeId)));
                        }
                        break;
                    // The first two pb items reuse the physical and percent index pairs used for
                    // hart. The three function block outputs take their limits from
                    // GetPaFbOutSimulationRange with block numbers 1 to 3 rather than from a
                    // second Vvo3IndexNo lookup.
                    case ZalvarenSubDeviceId.BusTypes.pb:
                        simValues.Add(new SimulationItem(
                            "Distance",
                            "8",
                            Vvo3IndexNo(Vvo3Struct.SimulationPhysical, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationPhysicalLimits, arg.Context.DeviceTypeId)));

                        // Uses the SimulationPercent indices under a pb-specific name and text
                        // key. Changing those indices therefore affects the hart Percent entry as
                        // well.
                        simValues.Add(new SimulationItem(
                            "PA_TB1_SecondaryValue1_Value",
                            "47",
                            Vvo3IndexNo(Vvo3Struct.SimulationPercent, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationPercentLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "PA_FB1_Out_Value",
                            "devA_sId_512",
                            Vvo3IndexNo(Vvo3Struct.SimulationPaFb1, arg.Context.DeviceTypeId),
                            GetPaFbOutSimulationRange(arg, 1)));

                        simValues.Add(new SimulationItem(
                            "PA_FB2_Out_Value",
                            "devA_sId_513",
                            Vvo3IndexNo(Vvo3Struct.SimulationPaFb2, arg.Context.DeviceTypeId),
                            GetPaFbOutSimulationRange(arg, 2)));

                        simValues.Add(new SimulationItem(
                            "PA_FB3_Out_Value",
                            "devA_sId_514",
                            Vvo3IndexNo(Vvo3Struct.SimulationPaFb3, arg.Context.DeviceTypeId),
                            GetPaFbOutSimulationRange(arg, 3)));
                        break;
                    // Mirrors the pb case: the same physical and percent pairs, then three block
                    // outputs that use the ff structs and GetFfFbOutSimulationRange with block
                    // numbers 1 to 3.
                    case ZalvarenSubDeviceId.BusTypes.ff:
                        simValues.Add(new SimulationItem(
                            "Distance",
                            "8",
                            Vvo3IndexNo(Vvo3Struct.SimulationPhysical, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationPhysicalLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "FF_TB1_SecondaryValue1_Value",
                            "47",
                            Vvo3IndexNo(Vvo3Struct.SimulationPercent, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationPercentLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "FF_FB1_Out_Value",
                            "devA_sId_429",
                            Vvo3IndexNo(Vvo3Struct.SimulationFfFb1, arg.Context.DeviceTypeId),
                            GetFfFbOutSimulationRange(arg, 1)));

                        simValues.Add(new SimulationItem(
                            "FF_FB2_Out_Value",
                            "devA_sId_430",
                            Vvo3IndexNo(Vvo3Struct.SimulationFfFb2, arg.Context.DeviceTypeId),
                            GetFfFbOutSimulationRange(arg, 2)));

                        simValues.Add(new SimulationItem(
                            "FF_FB3_Out_Value",
                            "devA_sId_431",
                            Vvo3IndexNo(Vvo3Struct.SimulationFfFb3, arg.Context.DeviceTypeId),
                            GetFfFbOutSimulationRange(arg, 3)));
                        break;
                }
            }

            // The FLEX items are appended after any PULS items already in the list.
            if (P3Functions.IsFlex(id))
            {
                // Interface items are added only when IsInterfaceApp returns true, and they come
                // before the bus-specific level items. Several of them reuse the level limit
                // indices, for example SimulationPercentLimits or SimulationHeightLimits, paired
                // with interface-specific value indices.
                if (IsInterfaceApp(arg))
                {
                    simValues.Add(new SimulationItem(
                        "Interface_ProportionalValueAndLinValues_Value1",
                        "devA_sId_120312_175433",
                        Vvo3IndexNo(Vvo3Struct.SimulationInterfacePercent, arg.Context.DeviceTypeId),
                        Vvo3IndexNo(Vvo3Struct.SimulationPercentLimits, arg.Context.DeviceTypeId)));

                    simValues.Add(new SimulationItem(
                        "Interface_ProportionalValueAndLinValues_Value2",
                        "devA_sId_120312_175718",
                        Vvo3IndexNo(Vvo3Struct.SimulationInterfaceLinPercent, arg.Context.DeviceTypeId),
                        Vvo3IndexNo(Vvo3Struct.SimulationLinPercentLimits, arg.Context.DeviceTypeId)));

                    simValues.Add(new SimulationItem(
                        "Interface_PhysicalDistanceAndHeightValues_Value2",
                        "devA_sId_120312_175627",
                        Vvo3IndexNo(Vvo3Struct.SimulationInterfaceHeight, arg.Context.DeviceTypeId),
                        Vvo3IndexNo(Vvo3Struct.SimulationHeightLimits, arg.Context.DeviceTypeId)));

                    simValues.Add(new SimulationItem(
                        "Interface_PhysicalDistanceAndHeightValues_Value1",
                        "devA_sId_120104_163446",
                        Vvo3IndexNo(Vvo3Struct.SimulationInterfacePhysical, arg.Context.DeviceTypeId),
                        Vvo3IndexNo(Vvo3Struct.SimulationPhysicalLimits, arg.Context.DeviceTypeId)));

                    simValues.Add(new SimulationItem(
                        "Interface_ReliabilityValue_Value",
                        "devA_sId_120312_175828",
                        Vvo3IndexNo(Vvo3Struct.SimulationInterfaceReliability, arg.Context.DeviceTypeId),
                        Vvo3IndexNo(Vvo3Struct.SimulationReliabilityLimits, arg.Context.DeviceTypeId)));

                    simValues.Add(new SimulationItem(
                        "LayerThicknessValue_Value",
                        "devA_sId_120312_175900",
                        Vvo3IndexNo(Vvo3Struct.SimulationLayerThickness, arg.Context.DeviceTypeId),
                        Vvo3IndexNo(Vvo3Struct.SimulationLayerThicknessLimits, arg.Context.DeviceTypeId)));
                }

                // Unlike the PULS switch, this one also handles modbus. Any other bus value adds
                // no level items, leaving at most the interface items above.
                switch (bus)
                {
                    case ZalvarenSubDeviceId.BusTypes.hart4L:
                    case ZalvarenSubDeviceId.BusTypes.hart2L1:
                    case ZalvarenSubDeviceId.BusTypes.hart2L2:
                        // The hart list always has six fixed level and temperature entries. Up to
                        // three conditional ones follow: dielectricity, main current and second
                        // current. With every helper true that makes nine, plus six more if the
                        // interface block ran.
                        simValues.Add(new SimulationItem(
                            "Level_ProportionalValueAndLinValues_Value1",
                            "devA_sId_120313_080055",
                            Vvo3IndexNo(Vvo3Struct.SimulationPercent, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationPercentLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "Level_ProportionalValueAndLinValues_Value2",
                            "devA_sId_120313_080132",
                            Vvo3IndexNo(Vvo3Struct.SimulationLinPercent, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationLinPercentLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "Level_PhysicalDistanceAndHeightValues_Value2",
                            "devA_sId_120313_080236",
                            Vvo3IndexNo(Vvo3Struct.SimulationHeight, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationHeightLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "Level_PhysicalDistanceAndHeightValues_Value1",
                            "devA_sId_120105_151012",
                            Vvo3IndexNo(Vvo3Struct.SimulationPhysical, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationPhysicalLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "Level_ReliabilityValue_Value",
                            "devA_sId_120312_175803",
                            Vvo3IndexNo(Vvo3Struct.SimulationReliability, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationReliabilityLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "ElectronicTemperatureValue_Value",
                            "devB_sId_205",
                            Vvo3IndexNo(Vvo3Struct.SimulationTemperature, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationTemperatureLimits, arg.Context.DeviceTypeId)));

                        // Dielectricity is listed only when ERLevelValueVisible returns true. The
                        // same check guards this entry in the pb, ff and modbus cases.
                        if (ERLevelValueVisible(arg))
                        {
                            simValues.Add(new SimulationItem(
                                "DielectricityValue_Value",
                                "devA_sId_120105_160052",
                                Vvo3IndexNo(Vvo3Struct.SimulationDielectricity, arg.Context.DeviceTypeId),
                                Vvo3IndexNo(Vvo3Struct.SimulationDielectricityLimits, arg.Context.DeviceTypeId)));
                        }

                        // The main current entry depends on CheckHartStandard in the same way as
                        // the PULS Current entry, and uses the same current output index pair.
                        if (CheckHartStandard(arg))
                        {
                            simValues.Add(new SimulationItem(
                                "MainCurrentValue_Value",
                                "3502",
                                Vvo3IndexNo(Vvo3Struct.SimulationCurrentOutput, arg.Context.DeviceTypeId),
                                Vvo3IndexNo(Vvo3Struct.SimulationCurrentOutputLimits, arg.Context.DeviceTypeId)));
                        }

                        // The second current output has its own value index but shares
                        // SimulationCurrentOutputLimits with the main current. A change to that
                        // limit entry affects both entries.
                        if (CurrentOutput2Visible(arg))
                        {
                            simValues.Add(new SimulationItem(
                                "SecondCurrent_Value_Value",
                                "devA_sId_111021_162327",
                                Vvo3IndexNo(Vvo3Struct.SimulationSecondCurrentOutput, arg.Context.DeviceTypeId),
                                Vvo3IndexNo(Vvo3Struct.SimulationCurrentOutputLimits, arg.Context.DeviceTypeId)));
                        }
                        break;
                    // For pb, the two proportional level entries are replaced by PA transducer
                    // entries that point at the percent and lin-percent indices. No current
                    // entries are added, and the list ends with the three function block outputs,
                    // whose limits come from GetPaFbOutSimulationRange.
                    case ZalvarenSubDeviceId.BusTypes.pb:
                        simValues.Add(new SimulationItem(
                            "Level_PhysicalDistanceAndHeightValues_Value1",
                            "devA_sId_120105_151012",
                            Vvo3IndexNo(Vvo3Struct.SimulationPhysical, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationPhysicalLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "PA_TB1_SecondaryValue1_Value",
                            "devA_sId_130121_144114",
                            Vvo3IndexNo(Vvo3Struct.SimulationPercent, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationPercentLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "PA_TB1_PrimaryValue_Value",
                            "devA_sId_130121_144216",
                            Vvo3IndexNo(Vvo3Struct.SimulationLinPercent, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationLinPercentLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "Level_PhysicalDistanceAndHeightValues_Value2",
                            "devA_sId_120313_080236",
                            Vvo3IndexNo(Vvo3Struct.SimulationHeight, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationHeightLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "Level_ReliabilityValue_Value",
                            "devA_sId_120312_175803",
                            Vvo3IndexNo(Vvo3Struct.SimulationReliability, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationReliabilityLimits, arg.Context.DeviceTypeId)));

                        // The same ERLevelValueVisible guard as the hart case. Here dielectricity
                        // sits before temperature, whereas in the hart case it follows
                        // temperature.
                        if (ERLevelValueVisible(arg))
                        {
                            simValues.Add(new SimulationItem(
                                "DielectricityValue_Value",
                                "devA_sId_120105_160052",
                                Vvo3IndexNo(Vvo3Struct.SimulationDielectricity, arg.Context.DeviceTypeId),
                                Vvo3IndexNo(Vvo3Struct.SimulationDielectricityLimits, arg.Context.DeviceTypeId)));
                        }

                        simValues.Add(new SimulationItem(
                            "ElectronicTemperatureValue_Value",
                            "devB_sId_205",
                            Vvo3IndexNo(Vvo3Struct.SimulationTemperature, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationTemperatureLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "PA_FB1_Out_Value",
                            "devA_sId_512",
                            Vvo3IndexNo(Vvo3Struct.SimulationPaFb1, arg.Context.DeviceTypeId),
                            GetPaFbOutSimulationRange(arg, 1)));

                        simValues.Add(new SimulationItem(
                            "PA_FB2_Out_Value",
                            "devA_sId_513",
                            Vvo3IndexNo(Vvo3Struct.SimulationPaFb2, arg.Context.DeviceTypeId),
                            GetPaFbOutSimulationRange(arg, 2)));

                        simValues.Add(new SimulationItem(
                            "PA_FB3_Out_Value",
                            "devA_sId_514",
                            Vvo3IndexNo(Vvo3Struct.SimulationPaFb3, arg.Context.DeviceTypeId),
                            GetPaFbOutSimulationRange(arg, 3)));
                        break;
                    // The ff case follows the pb layout with ff names, the ff value structs and
                    // GetFfFbOutSimulationRange. The transducer entries reuse the same text keys
                    // as pb.
                    case ZalvarenSubDeviceId.BusTypes.ff:
                        simValues.Add(new SimulationItem(
                            "Level_PhysicalDistanceAndHeightValues_Value1",
                            "devA_sId_120105_151012",
                            Vvo3IndexNo(Vvo3Struct.SimulationPhysical, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationPhysicalLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "FF_TB1_SecondaryValue1_Value",
                            "devA_sId_130121_144114",
                            Vvo3IndexNo(Vvo3Struct.SimulationPercent, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationPercentLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "FF_TB1_PrimaryValue_Value",
                            "devA_sId_130121_144216",
                            Vvo3IndexNo(Vvo3Struct.SimulationLinPercent, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationLinPercentLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "Level_PhysicalDistanceAndHeightValues_Value2",
                            "devA_sId_120313_080236",
                            Vvo3IndexNo(Vvo3Struct.SimulationHeight, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationHeightLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "Level_ReliabilityValue_Value",
                            "devA_sId_120312_175803",
                            Vvo3IndexNo(Vvo3Struct.SimulationReliability, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationReliabilityLimits, arg.Context.DeviceTypeId)));

                        if (ERLevelValueVisible(arg))
                        {
                            simValues.Add(new SimulationItem(
                                "DielectricityValue_Value",
                                "devA_sId_120105_160052",
                                Vvo3IndexNo(Vvo3Struct.SimulationDielectricity, arg.Context.DeviceTypeId),
                                Vvo3IndexNo(Vvo3Struct.SimulationDielectricityLimits, arg.Context.DeviceTypeId)));
                        }

                        simValues.Add(new SimulationItem(
                            "ElectronicTemperatureValue_Value",
                            "devB_sId_205",
                            Vvo3IndexNo(Vvo3Struct.SimulationTemperature, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationTemperatureLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "FF_FB1_Out_Value",
                            "devA_sId_429",
                            Vvo3IndexNo(Vvo3Struct.SimulationFfFb1, arg.Context.DeviceTypeId),
                            GetFfFbOutSimulationRange(arg, 1)));

                        simValues.Add(new SimulationItem(
                            "FF_FB2_Out_Value",
                            "devA_sId_430",
                            Vvo3IndexNo(Vvo3Struct.SimulationFfFb2, arg.Context.DeviceTypeId),
                            GetFfFbOutSimulationRange(arg, 2)));

                        simValues.Add(new SimulationItem(
                            "FF_FB3_Out_Value",
                            "devA_sId_431",
                            Vvo3IndexNo(Vvo3Struct.SimulationFfFb3, arg.Context.DeviceTypeId),
                            GetFfFbOutSimulationRange(arg, 3)));
                        break;
                    // Modbus lists the same six fixed entries as hart, in the same order, plus the
                    // guarded dielectricity entry. It has no current outputs and no function block
                    // outputs.
                    case ZalvarenSubDeviceId.BusTypes.modbus:
                        simValues.Add(new SimulationItem(
                            "Level_ProportionalValueAndLinValues_Value1",
                            "devA_sId_120313_080055",
                            Vvo3IndexNo(Vvo3Struct.SimulationPercent, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationPercentLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "Level_ProportionalValueAndLinValues_Value2",
                            "devA_sId_120313_080132",
                            Vvo3IndexNo(Vvo3Struct.SimulationLinPercent, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationLinPercentLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "Level_PhysicalDistanceAndHeightValues_Value2",
                            "devA_sId_120313_080236",
                            Vvo3IndexNo(Vvo3Struct.SimulationHeight, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationHeightLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "Level_PhysicalDistanceAndHeightValues_Value1",
                            "devA_sId_120105_151012",
                            Vvo3IndexNo(Vvo3Struct.SimulationPhysical, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationPhysicalLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "Level_ReliabilityValue_Value",
                            "devA_sId_120312_175803",
                            Vvo3IndexNo(Vvo3Struct.SimulationReliability, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationReliabilityLimits, arg.Context.DeviceTypeId)));

                        simValues.Add(new SimulationItem(
                            "ElectronicTemperatureValue_Value",
                            "devB_sId_205",
                            Vvo3IndexNo(Vvo3Struct.SimulationTemperature, arg.Context.DeviceTypeId),
                            Vvo3IndexNo(Vvo3Struct.SimulationTemperatureLimits, arg.Context.DeviceTypeId)));

                        if (ERLevelValueVisible(arg))
                        {
                            simValues.Add(new SimulationItem(
                                "DielectricityValue_Value",
                                "devA_sId_120105_160052",
                                Vvo3IndexNo(Vvo3Struct.SimulationDielectricity, arg.Context.DeviceTypeId),
                                Vvo3IndexNo(Vvo3Struct.SimulationDielectricityLimits, arg.Context.DeviceTypeId)));
                        }
                        break;
                }
            }

            // The array is sized from Count, so an empty collection produces a zero-length array
            // rather than null.
            SimulationItem[] result = new SimulationItem[simValues.Count];
            simValues.CopyTo(result);
            return result;
        }

        /// <summary>
        /// Produces the key and label pairs for the measured value selector. Every entry is a
        /// SelctionListItem whose first argument is the stored key and whose label is looked up
        /// through arg.Dictionary.Text. Unlike SimulationValuesList, most optional entries are
        /// added with AddExt together with a BoolFunction and arg, handing the condition to the
        /// list instead of testing it here. The last step, FilterVisibleItems, receives
        /// GenerateMaxEnumList.
        /// </summary>
        [DtmFunction("Liste für simulierbare Messwerte auf Seite Simulation")]
        [UsedVariables("FirmwareVersion")]
        [UsedFunctions("IsInterfaceApp,CheckHartStandard,CurrentOutput2Visible")]
        [DDExportableList]
        public SelectionList Simulation_MeasuredValueList(DtmMethodArgument arg)
        {
            // Items are appended in the order written below. Keys are not sorted, so the display
            // order can differ from numeric key order.
            SelectionList simValues = new SelectionList();

            // Decoded the same way as in SimulationValuesList, so both methods branch on the same
            // family and bus values for a given DeviceTypeId.
            ZalvarenSubDeviceId id = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.BusTypes bus = id.BusType;
            ZalvarenSubDeviceId.MeasTypes meas = id.MeasType;

            // As above, PULS and FLEX are tested separately, and a bus type not listed in a switch
            // adds no items for that family.
            if (P3Functions.IsPuls(id))
            {
                switch (bus)
                {
                    case ZalvarenSubDeviceId.BusTypes.hart4L:
                    case ZalvarenSubDeviceId.BusTypes.hart2L1:
                    case ZalvarenSubDeviceId.BusTypes.hart2L2:
                        // Keys are fixed values, not positions. The hart list uses 0, 1, 2 and the
                        // conditional 4, leaving a gap at 3. A stored selection of 4 therefore
                        // means Current even when it is the fourth item.
                        simValues.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("8"))); // Distance
                        simValues.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("9"))); // Percent
                        simValues.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("11")));// LinPercent
                        // The current entry is attached with CheckHartStandard as its condition
                        // instead of being skipped here, so it stays in the list until
                        // FilterVisibleItems decides whether it is shown.
                        simValues.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("18")), new BoolFunction(CheckHartStandard), arg); // Current
                        break;
                    // The pb keys run 0, 1, 2 and then 7, 8, 9 for the three block outputs. The
                    // labels at keys 1 and 2 come from the same text keys that hart uses for other
                    // names.
                    case ZalvarenSubDeviceId.BusTypes.pb:
                        simValues.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("8"))); // Distance
                        simValues.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("47"))); // PA_TB1_SecondaryValue1_Value
                        simValues.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("48"))); // PA_TB1_PrimaryValue_Value
                        simValues.Items.Add(new SelctionListItem("7", arg.Dictionary.Text("devA_sId_512"))); // PA_FB1_Out_Value
                        simValues.Items.Add(new SelctionListItem("8", arg.Dictionary.Text("devA_sId_513"))); // PA_FB2_Out_Value
                        simValues.Items.Add(new SelctionListItem("9", arg.Dictionary.Text("devA_sId_514"))); // PA_FB3_Out_Value
                        break;
                    // Identical keys and dictionary text keys to the pb case, so the ff and pb
                    // selectors look the same and differ only in the value each key maps to
                    // elsewhere.
                    case ZalvarenSubDeviceId.BusTypes.ff:
                        simValues.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("8"))); // Distance
                        simValues.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("47"))); // FF_TB1_SecondaryValue1_Value
                        simValues.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("48"))); // FF_TB1_PrimaryValue_Value
                        simValues.Items.Add(new SelctionListItem("7", arg.Dictionary.Text("devA_sId_512"))); // FF_FB1_Out_Value
                        simValues.Items.Add(new SelctionListItem("8", arg.Dictionary.Text("devA_sId_513"))); // FF_FB2_Out_Value
                        simValues.Items.Add(new SelctionListItem("9", arg.Dictionary.Text("devA_sId_514"))); // FF_FB3_Out_Value
                        break;
                }
            }

            if (P3Functions.IsFlex(id))
            {
                // The flag is set when a maximal list is being generated, or otherwise when
                // IsInterfaceApp returns true. Because of the else-if, IsInterfaceApp is not
                // called at all when GenerateMaxEnumList is set.
                bool overrideInterfaceCondition = false;
                if (arg.GenerateMaxEnumList)
                {
                    overrideInterfaceCondition = true;
                }
                else if (IsInterfaceApp(arg))
                {
                    overrideInterfaceCondition = true;
                }

                // When a maximal list is requested, the interface entries are added even for
                // devices that are not interface applications, so the generated list covers every
                // key the selector might hold.
                if (overrideInterfaceCondition)
                {
                    // Interface keys fall in the range 13 to 19, which does not overlap the level
                    // keys 0 to 12 or key 20. Both groups can therefore be present together
                    // without duplicate keys.
                    simValues.Items.Add(new SelctionListItem("14", arg.Dictionary.Text("devA_sId_120312_175433"))); // Interface_ProportionalValueAndLinValues_Value1
                    simValues.Items.Add(new SelctionListItem("15", arg.Dictionary.Text("devA_sId_120312_175718"))); // Interface_ProportionalValueAndLinValues_Value2

                    simValues.Items.Add(new SelctionListItem("17", arg.Dictionary.Text("devA_sId_120312_175627"))); // Interface_PhysicalDistanceAndHeightValues_Value2
                    // Key 13 is appended after 17, so the interface block appears in the order 14,
                    // 15, 17, 13, 18, 19 rather than by key value.
                    simValues.Items.Add(new SelctionListItem("13", arg.Dictionary.Text("devA_sId_120104_163446"))); // Interface_PhysicalDistanceAndHeightValues_Value1

                    simValues.Items.Add(new SelctionListItem("18", arg.Dictionary.Text("devA_sId_120312_175828"))); // Interface_ReliabilityValue_Value

                    // Layer thickness is the only interface entry with its own condition. It needs
                    // IsFlexRevision3 in addition to the block being entered.
                    simValues.Items.AddExt(new SelctionListItem("19", arg.Dictionary.Text("devA_sId_120312_175900")), new BoolFunction(IsFlexRevision3), arg); // LayerThicknessValue_Value
                }

                // The switch covers the three hart variants, pb, ff and modbus. Any other bus
                // value leaves only the interface entries, if they were added.
                switch (bus)
                {
                    case ZalvarenSubDeviceId.BusTypes.hart4L:
                    case ZalvarenSubDeviceId.BusTypes.hart2L1:
                    case ZalvarenSubDeviceId.BusTypes.hart2L2:
                        // Keys 1 and 2 are added unconditionally here. Key 0 is added after the
                        // conditional key 6, so the order is 1, 2, 6, 0.
                        simValues.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("devA_sId_120313_080055"))); // Level_ProportionalValueAndLinValues_Value1
                        simValues.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("devA_sId_120313_080132"))); // Level_ProportionalValueAndLinValues_Value2

                        // Several FLEX entries (keys 6, 11, 5 and 19 above) carry IsFlexRevision3
                        // as their condition. Whether they appear is left to the final filter, not
                        // decided here.
                        simValues.Items.AddExt(new SelctionListItem("6", arg.Dictionary.Text("devA_sId_120313_080236")), new BoolFunction(IsFlexRevision3), arg); // Level_PhysicalDistanceAndHeightValues_Value2
                        simValues.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("devA_sId_120105_151012"))); // Level_PhysicalDistanceAndHeightValues_Value1

                        simValues.Items.AddExt(new SelctionListItem("11", arg.Dictionary.Text("devA_sId_120312_175803")), new BoolFunction(IsFlexRevision3), arg); // Level_ReliabilityValue_Value
                        simValues.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("devB_sId_205")), new BoolFunction(IsFlexRevision3), arg); // ElectronicTemperatureValue_Value
                        // Here dielectricity is conditioned on IsNotInterfaceApp.
                        // SimulationValuesList uses ERLevelValueVisible for the same entry
                        // instead.
                        simValues.Items.AddExt(new SelctionListItem("12", arg.Dictionary.Text("devA_sId_120105_160052")), new BoolFunction(IsNotInterfaceApp), arg); // DielectricityValue_Value
                        // Key 4 uses the same CheckHartStandard condition as the PULS current
                        // entry, and key 20 uses CurrentOutput2Visible, matching the checks
                        // SimulationValuesList applies immediately.
                        simValues.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("3502")), new BoolFunction(CheckHartStandard), arg); // MainCurrentValue_Value
                        simValues.Items.AddExt(new SelctionListItem("20", arg.Dictionary.Text("devA_sId_111021_162327")), new BoolFunction(CurrentOutput2Visible), arg); // SecondCurrent_Value_Value
                        break;
                    // The pb keys reuse 0, 1 and 2 for the physical and transducer entries and 7,
                    // 8, 9 for the block outputs. The revision-dependent keys 6, 11 and 5 and the
                    // dielectricity key 12 sit between them.
                    case ZalvarenSubDeviceId.BusTypes.pb:
                        simValues.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("devA_sId_120105_151012"))); // Level_PhysicalDistanceAndHeightValues_Value1
                        simValues.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("devA_sId_130121_144114"))); // PA_TB1_SecondaryValue1_Value
                        simValues.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("devA_sId_130121_144216"))); // PA_TB1_PrimaryValue_Value

                        simValues.Items.AddExt(new SelctionListItem("6", arg.Dictionary.Text("devA_sId_120313_080236")), new BoolFunction(IsFlexRevision3), arg); // Level_PhysicalDistanceAndHeightValues_Value2
                        simValues.Items.AddExt(new SelctionListItem("11", arg.Dictionary.Text("devA_sId_120312_175803")), new BoolFunction(IsFlexRevision3), arg); // Level_ReliabilityValue_Value
                        simValues.Items.AddExt(new SelctionListItem("12", arg.Dictionary.Text("devA_sId_120105_160052")), new BoolFunction(IsNotInterfaceApp), arg); // DielectricityValue_Value
                        simValues.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("devB_sId_205")), new BoolFunction(IsFlexRevision3), arg); // ElectronicTemperatureValue_Value
                        // These block output labels use different dictionary text keys from the pb
                        // block outputs in the PULS case above, even though the keys are the same
                        // 7, 8, 9.
                        simValues.Items.Add(new SelctionListItem("7", arg.Dictionary.Text("devA_sId_429"))); // PA_FB1_Out_Value
                        simValues.Items.Add(new SelctionListItem("8", arg.Dictionary.Text("devA_sId_430"))); // PA_FB2_Out_Value
                        simValues.Items.Add(new SelctionListItem("9", arg.Dictionary.Text("devA_sId_431"))); // PA_FB3_Out_Value
                        break;
                    // Same structure, keys and conditions as the pb case, with ff-specific
                    // comments only. The dictionary text keys are identical to pb.
                    case ZalvarenSubDeviceId.BusTypes.ff:
                        simValues.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("devA_sId_120105_151012"))); // Level_PhysicalDistanceAndHeightValues_Value1
                        simValues.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("devA_sId_130121_144114"))); // FF_TB1_SecondaryValue1_Value
                        simValues.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("devA_sId_130121_144216"))); // FF_TB1_PrimaryValue_Value

                        simValues.Items.AddExt(new SelctionListItem("6", arg.Dictionary.Text("devA_sId_120313_080236")), new BoolFunction(IsFlexRevision3), arg); // Level_PhysicalDistanceAndHeightValues_Value2
                        simValues.Items.AddExt(new SelctionListItem("11", arg.Dictionary.Text("devA_sId_120312_175803")), new BoolFunction(IsFlexRevision3), arg); // Level_ReliabilityValue_Value
                        simValues.Items.AddExt(new SelctionListItem("12", arg.Dictionary.Text("devA_sId_120105_160052")), new BoolFunction(IsNotInterfaceApp), arg); // DielectricityValue_Value
                        simValues.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("devB_sId_205")), new BoolFunction(IsFlexRevision3), arg); // ElectronicTemperatureValue_Value
                        simValues.Items.Add(new SelctionListItem("7", arg.Dictionary.Text("devA_sId_429"))); // FF_FB1_Out_Value
                        simValues.Items.Add(new SelctionListItem("8", arg.Dictionary.Text("devA_sId_430"))); // FF_FB2_Out_Value
                        simValues.Items.Add(new SelctionListItem("9", arg.Dictionary.Text("devA_sId_431"))); // FF_FB3_Out_Value
                        break;
                    // Modbus follows the hart ordering but has no current entries, so keys 4 and
                    // 20 never appear for a modbus device.
                    case ZalvarenSubDeviceId.BusTypes.modbus:
                        simValues.Items.Add(new SelctionListItem("1", arg.Dictionary.Text("devA_sId_120313_080055"))); // Level_ProportionalValueAndLinValues_Value1
                        simValues.Items.Add(new SelctionListItem("2", arg.Dictionary.Text("devA_sId_120313_080132"))); // Level_ProportionalValueAndLinValues_Value2

                        simValues.Items.AddExt(new SelctionListItem("6", arg.Dictionary.Text("devA_sId_120313_080236")), new BoolFunction(IsFlexRevision3), arg); // Level_PhysicalDistanceAndHeightValues_Value2
                        simValues.Items.Add(new SelctionListItem("0", arg.Dictionary.Text("devA_sId_120105_151012"))); // Level_PhysicalDistanceAndHeightValues_Value1

                        simValues.Items.AddExt(new SelctionListItem("11", arg.Dictionary.Text("devA_sId_120312_175803")), new BoolFunction(IsFlexRevision3), arg); // Level_ReliabilityValue_Value
                        // Only for modbus is dielectricity first checked here with
                        // ERLevelValueVisible. If that returns false, key 12 is never added. If it
                        // returns true, the entry still carries IsNotInterfaceApp for the final
                        // filter.
                        if (ERLevelValueVisible(arg))
                        {
                            simValues.Items.AddExt(new SelctionListItem("12", arg.Dictionary.Text("devA_sId_120105_160052")), new BoolFunction(IsNotInterfaceApp), arg); // DielectricityValue_Value
                        }
                        simValues.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("devB_sId_205")), new BoolFunction(IsFlexRevision3), arg); // ElectronicTemperatureValue_Value
                        break;
                }
            }

            // Conditions attached with AddExt are resolved here. GenerateMaxEnumList is passed
            // through so the filter can treat a maximal list request differently from a normal
            // call.
            return simValues.FilterVisibleItems(arg.GenerateMaxEnumList);
        }
    }
}
