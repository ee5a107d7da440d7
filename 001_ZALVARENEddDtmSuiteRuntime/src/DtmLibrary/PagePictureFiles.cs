namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Globalization;
    using global::System.Linq;
    using global::System.Reflection;
    using global::ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
    using global::ZALVAREN.EddDtmSuite.Runtime.Tank;
    using global::ZALVAREN.EddDtmSuite.Runtime.Text;
    using global::ZALVAREN.EddDtmSuite.Runtime.Variables;

    public class PagePictureFiles
    {
        /// <summary>
        /// This instance exists only as the target for reflective Invoke; every generator is
        /// static, so the target is ignored.
        /// </summary>
        private static PagePictureFiles instance = new PagePictureFiles();

        public static string GetPictureName(
            string pictureGenerator,
            InstanceVariables instData,
            DtmContext context,
            string pictureType,
            int blockIndex,
            bool assistantMode,
            out OverlayPictureSource[] overlayPictures,
            out PictureLabelInfos overlayLabels,
            out bool useDynamicPictureGenerator)
        {
            // Generators are found by reflection on this class, so a generator's method name is
            // its public key; renaming one breaks every page that names it.
            TypeInfo typeInfo = PagePictureFiles.instance.GetType().GetTypeInfo();
            overlayPictures = (OverlayPictureSource[])null;
            overlayLabels = (PictureLabelInfos)null;
            string name = pictureGenerator;
            // The selector key starts at index 24, right after the 24-character prefix; the length
            // test requires at least two characters of key.
            if (pictureGenerator.StartsWith("PictureOverlaySelection_") && pictureGenerator.Length > 25)
            {
                // The selector result is appended to "PictureOverlay_"; when it returns null the
                // generator id becomes just "PictureOverlay_", which the overlay generator cannot
                // find and so yields an empty name.
                pictureGenerator = "PictureOverlay_" + PagePictureFiles.PictureOverlaySelector(pictureGenerator.Substring(24), context, instData, blockIndex);
                // Both overlay forms run through PictureOverlayGenerator, which receives the
                // rewritten pictureGenerator as its generator id.
                name = "PictureOverlayGenerator";
            }
            else if (pictureGenerator.StartsWith("PictureOverlay_"))
                name = "PictureOverlayGenerator";
            // This is decided from the resolved method name, before the method runs, so it is set
            // even when the lookup below fails and null is returned.
            useDynamicPictureGenerator = PagePictureFiles.UseDynamicPictureGenerator(name, instData);
            IEnumerable<MethodInfo> declaredMethods = typeInfo.GetDeclaredMethods(name);
            if (declaredMethods == null)
                return (string)null;
            // The first overload whose parameters take the arguments below (a prefix of this list)
            // is used, so overloads with other parameter types are never chosen.
            Type[] argumentTypes = { typeof(InstanceVariables), typeof(DtmContext), typeof(string), typeof(int), typeof(List<OverlayPictureSource>), typeof(string), typeof(PictureLabelInfos), typeof(bool) };
            MethodInfo methodInfo = declaredMethods.FirstOrDefault<MethodInfo>(m => m.GetParameters().All(p => p.Position < argumentTypes.Length && p.ParameterType == argumentTypes[p.Position]));
            if ((object)methodInfo == null)
                return (string)null;
            // The argument list is chosen by parameter count alone, so a generator must take its
            // parameters in exactly this order: instance data, context, picture type, block index,
            // overlay list, generator id, labels, assistant mode. Counts 5 and 6 are not supported
            // and yield null.
            ParameterInfo[] parameters = methodInfo.GetParameters();
            if (parameters.Length == 1)
            {
                object[] parameters1 = new object[1]{ (object) instData };
                try
                {
                    // Any exception from the generator is swallowed and the call falls through to
                    // return null, the same as "no picture".
                    return methodInfo.Invoke((object)PagePictureFiles.instance, parameters1) as string;
                }
                catch (Exception ex)
                {
                }
            }
            else if (parameters.Length == 2)
            {
                object[] parameters2 = new object[2]
                {
          (object) instData,
          (object) context
                };
                try
                {
                    return methodInfo.Invoke((object)PagePictureFiles.instance, parameters2) as string;
                }
                catch (Exception ex)
                {
                }
            }
            else if (parameters.Length == 3)
            {
                object[] parameters3 = new object[3]
                {
          (object) instData,
          (object) context,
          (object) pictureType
                };
                try
                {
                    return methodInfo.Invoke((object)PagePictureFiles.instance, parameters3) as string;
                }
                catch (Exception ex)
                {
                }
            }
            else if (parameters.Length == 4)
            {
                object[] parameters4 = new object[4]
                {
          (object) instData,
          (object) context,
          (object) pictureType,
          (object) blockIndex
                };
                try
                {
                    return methodInfo.Invoke((object)PagePictureFiles.instance, parameters4) as string;
                }
                catch (Exception ex)
                {
                }
            }
            else if (parameters.Length == 7)
            {
                // The overlay list and label set are created fresh per call and handed out only
                // when the generator returns without throwing; on an exception both outputs stay
                // null.
                List<OverlayPictureSource> overlayPictureSourceList = new List<OverlayPictureSource>();
                PictureLabelInfos pictureLabelInfos = new PictureLabelInfos();
                object[] parameters5 = new object[7]
                {
          (object) instData,
          (object) context,
          (object) pictureType,
          (object) blockIndex,
          (object) overlayPictureSourceList,
          (object) pictureGenerator,
          (object) pictureLabelInfos
                };
                try
                {
                    string str = methodInfo.Invoke((object)PagePictureFiles.instance, parameters5) as string;
                    overlayPictures = overlayPictureSourceList.ToArray();
                    overlayLabels = pictureLabelInfos;
                    return str;
                }
                catch (Exception ex)
                {
                }
            }
            else if (parameters.Length == 8)
            {
                List<OverlayPictureSource> overlayPictureSourceList = new List<OverlayPictureSource>();
                PictureLabelInfos pictureLabelInfos = new PictureLabelInfos();
                object[] parameters6 = new object[8]
                {
          (object) instData,
          (object) context,
          (object) pictureType,
          (object) blockIndex,
          (object) overlayPictureSourceList,
          (object) pictureGenerator,
          (object) pictureLabelInfos,
          (object) assistantMode
                };
                try
                {
                    string str = methodInfo.Invoke((object)PagePictureFiles.instance, parameters6) as string;
                    overlayPictures = overlayPictureSourceList.ToArray();
                    overlayLabels = pictureLabelInfos;
                    return str;
                }
                catch (Exception ex)
                {
                }
            }
            return (string)null;
        }

        /// <summary>
        /// Linearisation generators switch to the dynamic generator only when the curve type is 128
        /// or more; the three curve generators listed last always do.
        /// </summary>
        private static bool UseDynamicPictureGenerator(
            string pictureGeneratorName,
            InstanceVariables instData)
        {
            if (!(pictureGeneratorName == "LinearisierungFmcw") && !(pictureGeneratorName == "LinearisierungPuls2x"))
            {
                if (!(pictureGeneratorName == "LinearisierungFlex80") && !(pictureGeneratorName == "Linearisierung") && !(pictureGeneratorName == "LinearisierungBar80"))
                {
                    return pictureGeneratorName == "ProtracLinearisationCurve" || pictureGeneratorName == "DynamicLinearisationCurve" || pictureGeneratorName == "PictureGeneratorTracLin";
                }
                // Same 128 threshold as the generators themselves use to select their "without
                // diagram" picture.
                return instData.GetVariable("LinearisationTypeSel").ValueInt >= 128;
            }
            return instData.GetVariable("LinarizationCurve_CurveType").ValueInt >= 128;
        }

        /// <summary>
        /// Maps an overlay selection key to the picture-info id suffix. Returns null for keys it
        /// does not know and for application types with no specific picture.
        /// </summary>
        public static string PictureOverlaySelector(
            string selection,
            DtmContext context,
            InstanceVariables instData,
            int blockNo)
        {
            string selection1 = (string)null;
            int valueInt1;
            // Checked with Exists first because the FB block may not be present for this block
            // number; then "Adjustment" is the fallback.
            if (selection == "MetAdjustment" && instData.Exists("FbApplicationType", "FB", blockNo))
            {
                selection1 = "Adjustment";
                valueInt1 = instData.GetVariable("FbApplicationType", "FB", blockNo).ValueInt;
                // Cases 2, 4, 6, 7, 134 and 135 deliberately keep the generic "Adjustment".
                switch (valueInt1)
                {
                    case 1:
                        selection1 = "AdjustmentUniversal";
                        break;
                    case 2:
                    case 4:
                    case 6:
                    case 7:
                    case 134:
                    case 135:
                        break;
                    case 3:
                        selection1 = "AdjustmentLevel";
                        break;
                    case 5:
                        selection1 = "AdjustmentHebewerk";
                        break;
                    case 8:
                        selection1 = "AdjustmentFlow";
                        break;
                    case 9:
                        selection1 = "AdjustmentBrunnen";
                        break;
                    case 10:
                        selection1 = "AdjustmentPumpstation";
                        break;
                    case 128:
                        // Block 1 has its own pressurized-vessel picture; every other block shares
                        // one.
                        selection1 = blockNo != 1 ? "AdjustmentPressurizedVessel" : "AdjustmentPressurizedVesselMst1";
                        break;
                    case 129:
                        selection1 = "AdjustmentRechen";
                        break;
                    case 130:
                    case 131:
                    case 132:
                        selection1 = "AdjustmentCalculation";
                        break;
                    case 133:
                        selection1 = "AdjustmentDensity";
                        break;
                    case 136:
                        selection1 = "AdjustmentCombinedSewerOverflow";
                        break;
                }
            }
            // Not an else-branch: when linearisation selection is 4 the key is rewritten to
            // "FlowAdjustment" so the flow block below handles it.
            if (selection == "P3Adjustment")
            {
                if (instData.GetVariable("LinAssist_LinSelection").ValueInt == 4)
                    selection = "FlowAdjustment";
                else
                    selection1 = "Adjustment";
            }
            // Channel groups other than 1 to 5 leave the result unchanged, which is null for a
            // direct "FlowLinType" request.
            if (selection == "FlowLinType" || selection == "FlowAdjustment")
            {
                valueInt1 = instData.GetVariable("LinAssist_Flow_OpenChannelTypeGroup").ValueInt;
                switch (valueInt1)
                {
                    case 1:
                    case 2:
                    case 5:
                        selection1 = selection == "FlowLinType" ? "FlowLinType" : "FlowLinTypeAdjustment";
                        break;
                    case 3:
                        selection1 = "FlowLinTypeFormula";
                        break;
                    case 4:
                        selection1 = "FlowLinTypeIsco";
                        break;
                }
            }
            // Runs last and overwrites any earlier result; it reads the FB block without an Exists
            // check.
            if (selection == "InputCalculation")
            {
                selection1 = "Application";
                valueInt1 = instData.GetVariable("FbApplicationType", "FB", blockNo).ValueInt;
                switch (valueInt1)
                {
                    case 128:
                    case 129:
                    case 130:
                        selection1 = "InputDifference";
                        break;
                    case 131:
                    case 132:
                        selection1 = "Application";
                        break;
                }
            }
            return selection1;
        }

        /// <summary>
        /// Picks the adjustment picture for the pressure series. Differential devices have no case
        /// 0, so that keeps the online-help default.
        /// </summary>
        [DtmFunction("PictureGeneratorAdjBar80")]
        public static string PictureGeneratorAdjBar80(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            string str = "PgBr_ADJ_5xx8x_Onlinehelp-1.png";
            P3BarFunctions p3BarFunctions = new P3BarFunctions();
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            bool isElDif = p3BarFunctions.IsElDif(arg);
            bool isDif = p3BarFunctions.IsDif(arg);
            // Sensor types are read before the null check below, so a null instData throws here
            // rather than returning the default.
            int num1 = p3BarFunctions.PictureSensorType(arg, instData.GetVariable("SensorSystemInfoMaster_Type").ValueInt);
            int num2 = p3BarFunctions.PictureSensorType(arg, instData.GetVariable("SensorSystemInfoSlave_Type").ValueInt);
            if (instData != null)
            {
                if (isDif)
                {
                    switch (instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
                    {
                        case 1:
                            str = "PgBr_ADJ_DIFF_8xx8x.png";
                            break;
                        case 2:
                            str = "PgBr_ADJ_Level_4_5xx8x.png";
                            break;
                        case 3:
                            str = "PgBR_ADJ_Density_4_5xx8x.png";
                            break;
                        case 4:
                            str = "PgBR_ADJ_Interface_4_5xx8x.png";
                            break;
                        case 5:
                            str = "PgBr_ADJ_FLOW_5xx8x.png";
                            break;
                    }
                }
                else
                {
                    switch (instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
                    {
                        case 0:
                            str = "PgBr_ADJ_ZS_5xx8x.png";
                            break;
                        case 1:
                            str = "PgBr_ADJ_DIFF_8xx8x.png";
                            break;
                        case 2:
                            // With electronic differential pressure the picture depends on both
                            // master and slave sensor types: both 0, only one 0, or neither.
                            if (isElDif)
                            {
                                if (num1 == 0)
                                {
                                    if (num2 == 0)
                                    {
                                        str = "PgBr_ADJ_Level_6_5xx8x.png";
                                        break;
                                    }
                                    str = "PgBR_ADJ_Level_2_5xx8x.png";
                                    break;
                                }
                                str = num2 != 0 ? "PgBR_ADJ_Level_7_5xx8x.png" : "PgBR_ADJ_Level_2_5xx8x.png";
                                break;
                            }
                            str = num1 != 0 ? "PgBR_ADJ_Level_5_5xx8x.png" : "PgBr_ADJ_MM_5xx8x.png";
                            break;
                        case 3:
                            if (num1 == 0)
                            {
                                if (num2 == 0)
                                {
                                    str = "PgBR_ADJ_Density_1_5xx8x.png";
                                    break;
                                }
                                str = "PgBR_ADJ_Density_2_5xx8x.png";
                                break;
                            }
                            str = num2 != 0 ? "PgBR_ADJ_Density_3_5xx8x.png" : "PgBR_ADJ_Density_2_5xx8x.png";
                            break;
                        case 4:
                            if (num1 == 0)
                            {
                                if (num2 == 0)
                                {
                                    str = "PgBR_ADJ_Interface_1_5xx8x.png";
                                    break;
                                }
                                str = "PgBR_ADJ_Interface_3_5xx8x.png";
                                break;
                            }
                            str = num2 != 0 ? "PgBR_ADJ_Interface_2_5xx8x.png" : "PgBR_ADJ_Interface_3_5xx8x.png";
                            break;
                        case 5:
                            // Flow uses a separate picture when the electronic differential
                            // variant is active.
                            str = !isElDif ? "PgBr_Adj_5xx8x_Durchfluss.png" : "PgBr_ADJ_FLOWEL_5xx8x.png";
                            break;
                        case 6:
                            str = "PgBR_ADJ_Level_DensityCompensated_5xx8x.png";
                            break;
                    }
                }
            }
            return str;
        }

        [DtmFunction("PictureGeneratorAdjFlexP3Level")]
        public static string PictureGeneratorAdjFlexP3Level(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            // The wrappers ignore their own pictureType and pass a fixed page kind instead.
            return PagePictureFiles.PictureGeneratorAdjFlexP3(instData, context, "Level");
        }

        [DtmFunction("PictureGeneratorAdjFlexP3Interface")]
        public static string PictureGeneratorAdjFlexP3Interface(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            return PagePictureFiles.PictureGeneratorAdjFlexP3(instData, context, "Interface");
        }

        /// <summary>
        /// pictureType doubles as page kind here: "Level", "Interface" or "Assistant". Any other
        /// value, and any unmatched application, keeps the storage tank default.
        /// </summary>
        [DtmFunction("PictureGeneratorAdjFlexP3")]
        public static string PictureGeneratorAdjFlexP3(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            string str = "PgFX_ADJ_3x08x_Lagertank.png";
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            P3PulsFlexFunctions pulsFlexFunctions = new P3PulsFlexFunctions();
            if (instData != null)
            {
                // Medium type 1 takes the silo picture regardless of application.
                if (instData.GetVariable("MediumType").ValueInt == 1)
                {
                    if (pictureType == "Assistant")
                        str = "PgFX_ADJ_3x08x_Silo_Assi.png";
                    else
                        str = "PgFX_ADJ_3x08x_Silo.png";
                }
                else
                {
                    switch (pictureType)
                    {
                        case "Level":
                            switch (instData.GetVariable("ApplicationTypeLiquids").ValueInt)
                            {
                                case 0:
                                case 4:
                                    str = "PgFX_ADJ_3x08x_Lagertank.png";
                                    break;
                                case 1:
                                    // Coax probes do not show a bypass, so they use the storage
                                    // tank picture.
                                    str = pulsFlexFunctions.ProbeTypeCoax(arg) || pulsFlexFunctions.ProbeTypeCoaxRef(arg) ? "PgFX_ADJ_3x08x_Lagertank.png" : "PgFX_ADJ_3x08x_Bypass.png";
                                    break;
                                case 2:
                                    str = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_ADJ_3x08x_Trennschicht_Gas.png" : "PgFX_ADJ_3x08x_AbgleichTrennschichtFuellstand.png";
                                    break;
                                case 3:
                                    if (pulsFlexFunctions.ProbeTypeCoax(arg) || pulsFlexFunctions.ProbeTypeCoaxRef(arg))
                                    {
                                        str = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_ADJ_3x08x_Trennschicht_Gas.png" : "PgFX_ADJ_3x08x_AbgleichTrennschicht.png";
                                        break;
                                    }
                                    str = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_ADJ_3x08x_Trennschicht_Bypass_Gas.png" : "PgFX_ADJ_3x08x_TrennschichtFuellstand_Bypass.png";
                                    break;
                            }
                            break;
                        case "Interface":
                            switch (instData.GetVariable("ApplicationTypeLiquids").ValueInt)
                            {
                                case 2:
                                    str = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_ADJ_3x08x_AbgleichTrennschicht_Gas.png" : "PgFX_ADJ_3x08x_AbgleichTrennschicht.png";
                                    break;
                                case 3:
                                    str = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_ADJ_3x08x_AbgleichTrennschicht_Bypass_Gas.png" : "PgFX_ADJ_3x08x_AbgleichTrennschicht_Bypass.png";
                                    break;
                            }
                            break;
                        case "Assistant":
                            switch (instData.GetVariable("ApplicationTypeLiquids").ValueInt)
                            {
                                case 0:
                                case 4:
                                    str = "PgFX_ADJ_3x08x_Lagertank_Assi.png";
                                    break;
                                case 1:
                                    str = "PgFX_ADJ_3x08x_Bypass_Assi.png";
                                    break;
                                case 2:
                                    if (instData.GetVariable("OverlappedGasPhase").ValueInt != 0)
                                    {
                                        // With a gas phase the assistant picture also depends on
                                        // whether the common adjustment is set; 0 selects the "not
                                        // identical" variant.
                                        str = instData.GetVariable("CommonAdjustment_CommonAdjustment").ValueInt != 0 ? "PgFX_ADJ_3x08x_Trennschicht_Gas_Assi.png" : "PgFX_ADJ_3x08x_Trennschicht_Gas_Assi_NichtIdentisch.png";
                                        break;
                                    }
                                    str = "PgFX_ADJ_3x08x_AbgleichTrennschicht_Assi.png";
                                    break;
                                case 3:
                                    if (instData.GetVariable("OverlappedGasPhase").ValueInt != 0)
                                    {
                                        str = instData.GetVariable("CommonAdjustment_CommonAdjustment").ValueInt != 0 ? "PgFX_ADJ_3x08x_Trennschicht_Bypass_Gas_Assi.png" : "PgFX_ADJ_3x08x_Trennschicht_Bypass_Gas_Assi_NichtIdentisch.png";
                                        break;
                                    }
                                    str = "PgFX_ADJ_3x08x_Trennschicht_Bypass_Assi.png";
                                    break;
                            }
                            break;
                    }
                }
            }
            return str;
        }

        [DtmFunction("PictureGeneratorAdjFmcw")]
        public static string PictureGeneratorAdjFmcw(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            string str = "PgPS_ADJ_1x169.png";
            if (instData != null)
            {
                // Only medium types 0 and 1 change the picture; other values keep the default.
                if (instData.GetVariable("Application_MediumType").ValueInt == 1)
                {
                    if (pictureType == "Assistant")
                        str = "PgPS_ADJ_1x169_Assi.png";
                    else
                        str = "PgPS_ADJ_1x169.png";
                }
                else if (instData.GetVariable("Application_MediumType").ValueInt == 0)
                {
                    if (pictureType == "Assistant")
                        str = "PgPS_ADJ_1x164_Assi.png";
                    else
                        str = "PgPS_ADJ_1x164.png";
                }
            }
            return str;
        }

        [DtmFunction("PictureGeneratorAdjPulsP3")]
        public static string PictureGeneratorAdjPulsP3(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            P3Functions p3Functions = new P3Functions();
            bool flag1 = p3Functions.IsWL61(context.DeviceTypeId);
            bool flag2 = p3Functions.IsWLS61(context.DeviceTypeId);
            string str1;
            if (flag1)
                str1 = "PgPSWL_ADJ_1x06x.png";
            else if (flag2)
                str1 = "PgPSWLS_ADJ_1x06x.png";
            else
                str1 = "PgPS_ADJ_1x06x.png";
            // The flow pictures apply only to liquids with application 10 on the two device
            // variants checked above.
            if (instData != null && instData.GetVariable("MediumType").ValueInt == 0 && instData.GetVariable("ApplicationTypeLiquids").ValueInt == 10 && (flag1 || flag2))
            {
                str1 = "PgMETxxx_ADJ_Flow.png";
                int valueInt = instData.GetVariable("FlowOpenChannelType").ValueInt;
                // The certified-flume pictures are used only with preselection 2; channel types
                // outside 241 to 246 keep the generic flow picture.
                if (instData.GetVariable("FlowOpenChannelTypePreselection").ValueInt == 2)
                {
                    switch (valueInt)
                    {
                        case 241:
                            str1 = "PgMCERT_ADJ_RectangularFlume.png";
                            break;
                        case 242:
                            str1 = "PgMCERT_ADJ_TrapezoidalFlume.png";
                            break;
                        case 243:
                            str1 = "PgMCERT_ADJ_UFlume.png";
                            break;
                        case 244:
                            str1 = "PgMCERT_ADJ_VNotchWeir.png";
                            break;
                        case 245:
                            str1 = "PgMCERT_ADJ_RectangularThinPlateWeir.png";
                            break;
                        case 246:
                            str1 = "PgMCERT_ADJ_RectangularBroadcrestedWeir.png";
                            break;
                    }
                }
            }
            return str1;
        }

        [DtmFunction("PictureGeneratorFlowAdjustFlumeType")]
        public static string PictureGeneratorFlowAdjustFlumeType(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "PgPSWL_APP_1x06x_OffeneGerinne.png";
            if (instData != null)
            {
                P3Functions p3Functions = new P3Functions();
                // The second check runs after the first and wins if both match.
                if (p3Functions.IsWL61(context.DeviceTypeId))
                    str = "PgPSWL_APP_1x06x_OffeneGerinne.png";
                if (p3Functions.IsWLS61(context.DeviceTypeId))
                    str = "PgPSWLS_APP_1x06x_OffeneGerinne.png";
            }
            return str;
        }

        [DtmFunction("PictureGeneratorFlowLinMcert")]
        public static string PictureGeneratorFlowLinMcert(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgPSWL_APP_1x06x_OffeneGerinne.png";
            if (instData != null)
            {
                DtmMethodsBase byNamespace = DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace);
                int pictureType;
                // Which variable holds the channel type depends on the device family; the name
                // itself comes from McertDefinitions.
                if (byNamespace.IsMet8xx(new DtmMethodArgument(instData, context, (TextProvider)null)))
                    pictureType = instData.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt;
                else if (P3Functions.IsPuls2x(context.DeviceTypeId) || P3Functions.IsAura(context.DeviceTypeId) || P3Functions.IsPuls4x(context.DeviceTypeId))
                    pictureType = instData.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt;
                else
                    pictureType = instData.GetVariable("FlowOpenChannelType").ValueInt;
                pictureName = McertDefinitions.GetPictureName(pictureType);
            }
            return pictureName;
        }

        [DtmFunction("PictureGeneratorAdjustmentPressureSensor")]
        public static string PictureGeneratorAdjustmentPressureSensor(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "PgBr_ADJ_MM_5xxxx.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(context.DeviceTypeId);
            // Differential pressure devices choose by application; others split into level (0,
            // with per-type variants) and everything else.
            if (zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barDif)
            {
                switch (instData.GetVariable("ApplicationTypeSel").ValueInt)
                {
                    case 0:
                        str = "PgBr_ADJ_MM_8xxxx.png";
                        break;
                    case 1:
                        str = "PgBr_ADJ_DIFF_8xxxx.png";
                        break;
                    case 2:
                        str = "PgBr_ADJ_FLOW_8xxxx.png";
                        break;
                }
            }
            else if (instData.GetVariable("ApplicationTypeSel").ValueInt == 0)
            {
                // Device type numbers are compared as strings, so "066" would not match "66".
                if (zalvarenSubDeviceId.DeviceTypeNo == "150")
                    str = "PgBr_ADJ_MM_5x15x.png";
                else
                    str = zalvarenSubDeviceId.DeviceTypeNo == "66" || zalvarenSubDeviceId.DeviceTypeNo == "67" ? "PgBr_ADJ_MM_5x066.png" : "PgBr_ADJ_MM_5xxxx.png";
            }
            else
                str = "PgBr_ADJ_ZS_5xxxx.png";
            return str;
        }

        [DtmFunction("PictureGeneratorApplicBar80")]
        public static string PictureGeneratorApplicBar80(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            string str = "PgBr_APP_5xx8x_Onlinehelp-1.png";
            P3BarFunctions p3BarFunctions = new P3BarFunctions();
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            bool isElDif = p3BarFunctions.IsElDif(arg);
            bool isDif = p3BarFunctions.IsDif(arg);
            int num1 = p3BarFunctions.PictureSensorType(arg, instData.GetVariable("SensorSystemInfoMaster_Type").ValueInt);
            int num2 = p3BarFunctions.PictureSensorType(arg, instData.GetVariable("SensorSystemInfoSlave_Type").ValueInt);
            // This null check comes after instData has already been dereferenced above.
            if (instData != null)
            {
                if (isDif)
                {
                    switch (instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
                    {
                        case 1:
                            str = "PgBr_APP_DIFF_8xxxx.png";
                            break;
                        case 2:
                            str = "PgBr_APP_LEVEL_8xxxx.png";
                            break;
                        case 3:
                            str = "PgBR_APP_Density_4_5xx8x.png";
                            break;
                        case 4:
                            str = "PgBR_APP_Interface_4_5xx8x.png";
                            break;
                        case 5:
                            str = "PgBr_APP_FLOW_8xxxxx.png";
                            break;
                    }
                }
                else
                {
                    switch (instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
                    {
                        case 0:
                            // Non-differential case 0 uses a different picture in the assistant
                            // than on the normal page.
                            str = pictureType == "Assistant" ? "PgBR_APP_ZS_5xx8x.png" : "PgBr_APP_ZS_5xxxxx.png";
                            break;
                        case 1:
                            str = "PgBr_APP_DIFFEL_5xx8x.png";
                            break;
                        case 2:
                            if (isElDif)
                            {
                                if (num1 == 0)
                                {
                                    if (num2 == 0)
                                    {
                                        str = "PgBR_APP_Level_3_5xx8x.png";
                                        break;
                                    }
                                    str = "PgBR_APP_Level_2_5xx8x.png";
                                    break;
                                }
                                str = num2 != 0 ? "PgBR_APP_Level_6_5xx8x.png" : "PgBR_APP_Level_2_5xx8x.png";
                                break;
                            }
                            // Without the electronic differential variant only the master sensor
                            // type decides.
                            if (num1 == 0)
                            {
                                str = "PgBr_APP_Level_5xxxxx.png";
                                break;
                            }
                            str = "PgBR_APP_Level_5x066.png";
                            break;
                        case 3:
                            if (num1 == 0)
                            {
                                if (num2 == 0)
                                {
                                    str = "PgBR_APP_Density_1_5xx8x.png";
                                    break;
                                }
                                str = "PgBR_APP_Density_2_5xx8x.png";
                                break;
                            }
                            str = num2 != 0 ? "PgBR_APP_Density_3_5xx8x.png" : "PgBR_APP_Density_2_5xx8x.png";
                            break;
                        case 4:
                            if (num1 == 0)
                            {
                                if (num2 == 0)
                                {
                                    str = "PgBR_APP_Interface_1_5xx8x.png";
                                    break;
                                }
                                str = "PgBR_APP_Interface_3_5xx8x.png";
                                break;
                            }
                            str = num2 != 0 ? "PgBR_APP_Interface_2_5xx8x.png" : "PgBR_APP_Interface_3_5xx8x.png";
                            break;
                        case 5:
                            str = !isElDif ? "PgBr_APP_5xx8x_Durchfluss.png" : "PgBr_APP_FLOWEL_5xx8x.png";
                            break;
                        case 6:
                            str = "PgBR_APP_Level_DensityCompensated.png";
                            break;
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// Builds the name from a medium prefix and an application suffix; unknown applications get
        /// a "not known" picture, and unknown media keep the empty-picture default.
        /// </summary>
        [DtmFunction("PictureGeneratorApplicFmcw")]
        public static string PictureGeneratorApplicFmcw(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            string str1 = "leer.bmp";
            string str2 = "";
            if (instData != null)
            {
                if (instData.GetVariable("Application_MediumType").ValueInt == 1)
                {
                    switch (instData.GetVariable("Application_ApplicationTypeSolids").ValueInt)
                    {
                        case 0:
                            str2 = "Silo.png";
                            break;
                        case 1:
                            str2 = "Bunker.png";
                            break;
                        case 2:
                            str2 = "BunkerSchnelleBefuellung.png";
                            break;
                        case 3:
                            str2 = "ProfilerfassungSchuettguthalden.png";
                            break;
                        case 4:
                            str2 = "Brecher.png";
                            break;
                        case 5:
                            // Only the demonstration application has a separate assistant picture.
                            str2 = pictureType != "Assistant" ? "DemonstrationTest.png" : "DemonstrationTest_Assi.png";
                            break;
                        default:
                            str2 = "NichtBekannt_sol.png";
                            break;
                    }
                    str1 = "PgPs_APP_1x169_" + str2;
                }
                else if (instData.GetVariable("Application_MediumType").ValueInt == 0)
                {
                    switch (instData.GetVariable("Application_ApplicationTypeLiquids").ValueInt)
                    {
                        case 0:
                            str2 = "Lagertank.png";
                            break;
                        case 1:
                            str2 = "Ruehrwerk.png";
                            break;
                        case 2:
                            str2 = "Schiff.png";
                            break;
                        case 3:
                            str2 = "Reaktion.png";
                            break;
                        case 4:
                            str2 = "Dosierbehaelter.png";
                            break;
                        case 7:
                            str2 = "Kunststofftank.png";
                            break;
                        case 8:
                            str2 = "MobilerKunststofftank.png";
                            break;
                        case 9:
                            str2 = "PegelGewaesser.png";
                            break;
                        case 10:
                            str2 = "OffeneGerinne.png";
                            break;
                        case 11:
                            str2 = "RegenwasserUeberfallWehr.png";
                            break;
                        case 12:
                            str2 = pictureType != "Assistant" ? "DemonstrationTest.png" : "DemonstrationTest_Assi.png";
                            break;
                        default:
                            str2 = "NichtBekannt_liq.png";
                            break;
                    }
                    str1 = "PgPs_APP_1x164_" + str2;
                }
            }
            return str1;
        }

        [DtmFunction("PictureGeneratorLinEmptyDistance")]
        public static string PictureGeneratorLinEmptyDistance(
            InstanceVariables instData,
            DtmContext context)
        {
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            return !P3Functions.IsFmcw(arg.Context.DeviceTypeId) ? "PgFX_ADJ_3x08x_EmptyDist_Assi.png" : "PgPS_ADJ_1x169_EmptyDist_Assi.png";
        }

        [DtmFunction("PictureGeneratorLinFadingOutRange")]
        public static string PictureGeneratorLinFadingOutRange(
            InstanceVariables instData,
            DtmContext context)
        {
            // The argument is built and discarded; the picture name is fixed.
            new DtmMethodArgument(instData, context, (TextProvider)null);
            return "PgXX_Fading_out_range_Assi.png";
        }

        [DtmFunction("PictureGeneratorLinCalcFadingOutLinMode2")]
        public static string PictureGeneratorLinCalcFadingOutLinMode2(
            InstanceVariables instData,
            DtmContext context)
        {
            return PagePictureFiles.PictureGeneratorLinFadingOutRange(instData, context);
        }

        /// <summary>
        /// The prefix comes from the device type number; for unlisted numbers it stays empty, and
        /// the final name is prefix plus suffix.
        /// </summary>
        [DtmFunction("PictureGeneratorApplicPuls2x")]
        public static string PictureGeneratorApplicPuls2x(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            string str1 = "PgPSC11_APP_Lagertank.png";
            string str2 = "";
            string str3 = "";
            // The sub-device id is read from instData before the null check, so null instData
            // throws here.
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    str3 = "PgPS11_APP_";
                    break;
                case "111":
                    str3 = "PgPSC11_APP_";
                    break;
                case "120":
                    str3 = "PgPS21_APP_";
                    break;
                case "121":
                    str3 = "PgPSC11_APP_";
                    break;
            }
            if (instData != null)
            {
                if (instData.GetVariable("Application_MediumType").ValueInt == 1)
                {
                    switch (instData.GetVariable("Application_ApplicationTypeSolids").ValueInt)
                    {
                        case 0:
                        case 1:
                        case 3:
                        case 4:
                            // These solid applications have no picture, so the result is only the
                            // prefix.
                            str2 = "";
                            break;
                        case 5:
                            str2 = "DemonstrationTest.png";
                            break;
                    }
                }
                else if (instData.GetVariable("Application_MediumType").ValueInt == 0)
                {
                    switch (instData.GetVariable("Application_ApplicationTypeLiquids").ValueInt)
                    {
                        case 0:
                            str2 = "Lagertank.png";
                            break;
                        case 1:
                            str2 = "RegenUeberlaufbecken.png";
                            break;
                        case 7:
                            str2 = "Kunststofftank.png";
                            break;
                        case 8:
                            str2 = "MobilerKunststofftank.png";
                            break;
                        case 9:
                            str2 = "PegelGewaesser.png";
                            break;
                        case 10:
                            str2 = "OffeneGerinne.png";
                            break;
                        case 11:
                            str2 = "RegenwasserUeberfallWehr.png";
                            break;
                        case 12:
                            str2 = "DemonstrationTest.png";
                            break;
                        case 13:
                            str2 = "Pumpstation.png";
                            break;
                        case 14:
                            str2 = "Faulbehaelter.png";
                            break;
                    }
                }
                // An unmatched application leaves the suffix empty, so the result is the bare
                // prefix.
                str1 = str3 + str2;
            }
            return str1;
        }

        /// <summary>
        /// Dispatches by platform and measuring type; combinations without a case return
        /// "leer.bmp".
        /// </summary>
        [DtmFunction("PictureGeneratorApplicPlics")]
        public static string PictureGeneratorApplicPlics(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(context.DeviceTypeId);
            string str1 = "leer.bmp";
            if (instData != null)
            {
                _ = zalvarenSubDeviceId.TypePictureNameKey;
                // P3 devices read MediumType, others ApplicationTypeSel, and pass that value to
                // the per-type helpers.
                if (zalvarenSubDeviceId.Plattform == "P3")
                {
                    InstanceVariable variable = instData.GetVariable("MediumType");
                    switch (zalvarenSubDeviceId.MeasType)
                    {
                        case ZalvarenSubDeviceId.MeasuringTypes.cap:
                        case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                        case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                        case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.flex:
                            str1 = PagePictureFiles.pictureNameFlexP3(instData, context, variable.ValueInt, pictureType);
                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.puls:
                            str1 = PagePictureFiles.pictureNamePulsP3(instData, context, variable.ValueInt);
                            break;
                    }
                }
                else
                {
                    InstanceVariable variable = instData.GetVariable("ApplicationTypeSel");
                    switch (zalvarenSubDeviceId.MeasType)
                    {
                        case ZalvarenSubDeviceId.MeasuringTypes.son:
                            str1 = PagePictureFiles.pictureNameSonP2(instData, variable.ValueInt);
                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                            str1 = PagePictureFiles.pictureNameDifP2(variable.ValueInt);
                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.flex:
                            str1 = PagePictureFiles.pictureNameFlexP2(variable.ValueInt);
                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.puls:
                            str1 = PagePictureFiles.pictureNamePulsP2(instData, variable.ValueInt);
                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                        case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                            str1 = PagePictureFiles.pictureNameBarP2(variable.ValueInt, zalvarenSubDeviceId);
                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.cap:
                            str1 = PagePictureFiles.pictureNameCalP2(instData.GetVariable("CalSensorTypeSel").ValueInt);
                            break;
                    }
                }
            }
            return str1;
        }

        /// <summary>
        /// ApplicationTypeSel 0 is solids and 1 liquids; any other value yields
        /// "PgPs_APP_1x06x_.png" with an empty middle.
        /// </summary>
        private static string pictureNamePulsP2(
            InstanceVariables instData,
            int applicationTypeSel)
        {
            string str = "";
            if (applicationTypeSel == 0)
            {
                switch (instData.GetVariable("VesselSolidSel").ValueInt)
                {
                    case 1:
                        str = "Silo";
                        break;
                    case 2:
                        str = "Bunker";
                        break;
                    default:
                        str = "NichtBekannt_sol";
                        break;
                }
            }
            if (applicationTypeSel == 1)
            {
                switch (instData.GetVariable("VesselLiquidSel").ValueInt)
                {
                    case 1:
                        str = "Lagertank";
                        break;
                    case 2:
                        str = "Standrohr";
                        break;
                    case 3:
                        str = "Bypass";
                        break;
                    case 4:
                        str = "Ruehrwerk";
                        break;
                    case 5:
                        str = "Reaktion";
                        break;
                    default:
                        str = "NichtBekannt_liq";
                        break;
                }
            }
            return "PgPs_APP_1x06x_" + str + ".png";
        }

        private static string pictureNameSonP2(
            InstanceVariables instData,
            int applicationTypeSel)
        {
            string str = "";
            if (applicationTypeSel == 0)
            {
                switch (instData.GetVariable("VesselSolidSel").ValueInt)
                {
                    case 1:
                        str = "Silo";
                        break;
                    case 2:
                        str = "Bunker";
                        break;
                    default:
                        str = "NichtBekannt_sol";
                        break;
                }
            }
            if (applicationTypeSel == 1)
            {
                switch (instData.GetVariable("VesselLiquidSel").ValueInt)
                {
                    case 1:
                        str = "Lagertank";
                        break;
                    case 2:
                        str = "Standrohr";
                        break;
                    case 3:
                        str = "Bypass";
                        break;
                    case 4:
                        str = "Ruehrwerksbehaelter";
                        break;
                    case 5:
                        str = "Reaktionsbehaelter";
                        break;
                    case 6:
                        str = "Offener_Behaelter";
                        break;
                    default:
                        str = "NichtBekannt_liq";
                        break;
                }
            }
            return "PgSn_APP_2x06x_" + str + ".png";
        }

        /// <summary>
        /// Applications outside 0 to 2 return an empty string.
        /// </summary>
        private static string pictureNameDifP2(int applicationTypeSel)
        {
            string str = "";
            switch (applicationTypeSel)
            {
                case 0:
                    str = "PgDF_APP_8x06x_Fuellstand.png";
                    break;
                case 1:
                    str = "PgDF_APP_8x06x_Filter.png";
                    break;
                case 2:
                    str = "PgDF_APP_8x06x_Blende.png";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Every value except 0 maps to the storage tank picture.
        /// </summary>
        private static string pictureNameFlexP2(int applicationTypeSel)
        {
            string str = "";
            if (applicationTypeSel == 0)
                str = "PgFX_APP_3x06x_Bunker.png";
            else
                str = "PgFX_APP_3x06x_Lagertank.png";
            return str;
        }

        private static string pictureNameBarP2(
            int applicationTypeSel,
            ZalvarenSubDeviceId id)
        {
            string str = "";
            switch (applicationTypeSel)
            {
                case 0:
                    str = "PgBR_APP_Level_5xxxxx.png";
                    // Type 150 is checked first, then 66/67 may overwrite it.
                    if (id.DeviceTypeNo == "150")
                        str = "PgBR_APP_Level_5x150.png";
                    if (id.DeviceTypeNo == "66" || id.DeviceTypeNo == "67")
                    {
                        str = "PgBR_APP_Level_5x066.png";
                        break;
                    }
                    break;
                case 1:
                    str = "PgBR_APP_ZS_5xxxxx.png";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Sensor type 2 or 4 selects the picture with the protective tube.
        /// </summary>
        private static string pictureNameCalP2(int huellrohr)
        {
            return huellrohr == 2 || huellrohr == 4 ? "PgCL_APP_6xxxx_Huellrohr.png" : "PgCL_APP_6xxxx.png";
        }

        /// <summary>
        /// Here 1 means solids and 0 liquids, the reverse of the P2 helpers. The infix is empty,
        /// "WL" or "WLS".
        /// </summary>
        private static string pictureNamePulsP3(
            InstanceVariables instData,
            DtmContext context,
            int applicationTypeSel)
        {
            string str1 = "";
            string str2 = "";
            P3Functions p3Functions = new P3Functions();
            if (p3Functions.IsWL61(context.DeviceTypeId))
                str2 = "WL";
            if (p3Functions.IsWLS61(context.DeviceTypeId))
                str2 = "WLS";
            if (applicationTypeSel == 1)
            {
                switch (instData.GetVariable("ApplicationTypeSolids").ValueInt)
                {
                    case 0:
                        str1 = "Silo.png";
                        break;
                    case 1:
                        str1 = "Bunker.png";
                        break;
                    case 2:
                        str1 = "BunkerSchnelleBefuellung.png";
                        break;
                    case 3:
                        str1 = "ProfilerfassungSchuettguthalden.png";
                        break;
                    case 4:
                        str1 = "Brecher.png";
                        break;
                    case 5:
                        str1 = "DemonstrationTest.png";
                        break;
                    default:
                        str1 = "NichtBekannt_sol.png";
                        break;
                }
            }
            if (applicationTypeSel == 0)
            {
                switch (instData.GetVariable("ApplicationTypeLiquids").ValueInt)
                {
                    case 0:
                        str1 = "Lagertank.png";
                        break;
                    case 1:
                        str1 = "Ruehrwerk.png";
                        break;
                    case 2:
                        str1 = "Schiff.png";
                        break;
                    case 3:
                        str1 = "Reaktion.png";
                        break;
                    case 4:
                        str1 = "Dosierbehaelter.png";
                        break;
                    case 5:
                        str1 = "Standrohr.png";
                        break;
                    case 6:
                        str1 = "Bypass.png";
                        break;
                    case 7:
                        str1 = "Kunststofftank.png";
                        break;
                    case 8:
                        str1 = "MobilerKunststofftank.png";
                        break;
                    case 9:
                        str1 = "PegelGewaesser.png";
                        break;
                    case 10:
                        str1 = "OffeneGerinne.png";
                        break;
                    case 11:
                        str1 = "RegenwasserUeberfallWehr.png";
                        break;
                    case 12:
                        str1 = "DemonstrationTest.png";
                        break;
                    default:
                        str1 = "NichtBekannt_liq.png";
                        break;
                }
            }
            return "PgPs" + str2 + "_APP_1x06x_" + str1;
        }

        /// <summary>
        /// Returns an empty string for media other than 0 and 1 and for unlisted applications.
        /// </summary>
        private static string pictureNameFlexP3(
            InstanceVariables instData,
            DtmContext context,
            int applicationTypeSel,
            string pictureType)
        {
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            P3PulsFlexFunctions pulsFlexFunctions = new P3PulsFlexFunctions();
            string str = "";
            if (applicationTypeSel == 1)
            {
                switch (instData.GetVariable("ApplicationTypeSolids").ValueInt)
                {
                    case 0:
                    case 1:
                        str = "PgFX_APP_3x08x_SiloMetall.png";
                        break;
                    case 2:
                        str = "PgFx_APP_3x08x_DemonstrationTest.png";
                        break;
                }
            }
            if (applicationTypeSel == 0)
            {
                switch (instData.GetVariable("ApplicationTypeLiquids").ValueInt)
                {
                    case 0:
                        str = "PgFX_APP_3x08x_Lagertank.png";
                        break;
                    case 1:
                        str = pulsFlexFunctions.ProbeTypeCoax(arg) || pulsFlexFunctions.ProbeTypeCoaxRef(arg) ? "PgFX_APP_3x08x_Lagertank.png" : "PgFX_APP_3x08x_Bypass.png";
                        break;
                    case 2:
                        str = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_APP_3x08x_Trennschicht_Gas.png" : "PgFX_APP_3x08x_Trennschicht.png";
                        break;
                    case 3:
                        if (pulsFlexFunctions.ProbeTypeCoax(arg) || pulsFlexFunctions.ProbeTypeCoaxRef(arg))
                        {
                            str = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_APP_3x08x_Trennschicht_Gas.png" : "PgFX_APP_3x08x_Trennschicht.png";
                            break;
                        }
                        str = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_APP_3x08x_Trennschicht_Bypass_Gas.png" : "PgFX_APP_3x08x_Trennschicht_Bypass.png";
                        break;
                    case 4:
                        str = pictureType != "Assistant" ? "PgFx_APP_3x08x_DemonstrationTest.png" : "PgFx_APP_3x08x_DemonstrationTest.png";
                        break;
                }
            }
            return str;
        }

        [DtmFunction("PictureGeneratorBaseSettings")]
        public static string PictureGeneratorBaseSettings(
            InstanceVariables instData,
            DtmContext context)
        {
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(context.DeviceTypeId);
            DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace);
            string str = "PgPS_GS_1x06x.png";
            // Only these function namespaces read the sub-device type for the WL/WLS variants.
            if (context.FunctionNameSpace == "P3" || context.FunctionNameSpace == "P3Bar" || (context.FunctionNameSpace == "P3FMCW" || context.FunctionNameSpace == "P3Bar1x"))
            {
                P3Functions p3Functions = new P3Functions();
                if (p3Functions.IsWL61(instData.GetVariable("SubDeviceType").ValueStr))
                    str = "PgPSWL_GS_1x06x.png";
                if (p3Functions.IsWLS61(instData.GetVariable("SubDeviceType").ValueStr))
                    str = "PgPSWLS_GS_1x06x.png";
            }
            else if (zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.proTrac)
                str = "PgPRO_Inbetriebnahme_7xxxx.png";
            return str;
        }

        [DtmFunction("PictureGeneratorChangeAddress")]
        public static string PictureGeneratorChangeAddress(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "PgPS_Hart_1x06xx.png";
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            DtmMethodsBase methodsBase = DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace);
            // HART is checked before Modbus; devices with neither use the PA/FF address picture.
            if (methodsBase.IsHart(arg))
            {
                if (context.Plattform == "P3")
                {
                    // The cast assumes a P3 namespace returns a P3Functions instance; any other
                    // type throws InvalidCastException.
                    P3Functions byNamespace = (P3Functions)DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace);
                    str = !byNamespace.IsWL61(instData.GetVariable("SubDeviceType").ValueStr) ? "PgPS_Hart_1x06xx.png" : "PgPSWL_Hart_1x06xx.png";
                }
                else
                    str = "PgPS_Hart_1x06xx.png";
            }
            else if (methodsBase.IsModbus(arg))
                str = context.Plattform != "P3" ? "PgMODBUS_Geraeteadresse.png" : "PgXX_Geraeteadresse_PA_FF.png";
            else if (context.Plattform == "P3")
            {
                P3Functions byNamespace = (P3Functions)DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace);
                str = !byNamespace.IsWL61(instData.GetVariable("SubDeviceType").ValueStr) ? "PgXX_Geraeteadresse_PA_FF.png" : "PgPSWL_Geraeteadresse_PA_FF.png";
            }
            else
                str = "PgXX_Geraeteadresse_PA_FF.png";
            return str;
        }

        [DtmFunction("PictureGeneratorDielectricCalcFlexP3")]
        public static string PictureGeneratorDielectricCalcFlexP3(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "PgFX_Distanz_DzAssi.png";
            // Non-interface applications get the distance picture; for interface, application 2
            // and the bypass form are split by gas phase.
            if (new P3PulsFlexFunctions().IsInterfaceApp(new DtmMethodArgument(instData, context, (TextProvider)null)))
            {
                str = "PgFX_APP_3x08x_ErCalculate_Trennschicht.png";
                if (instData != null)
                {
                    if (instData.GetVariable("ApplicationTypeLiquids").ValueInt == 2)
                        str = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_APP_3x08x_ErCalculate_Trennschicht_Gas.png" : "PgFX_APP_3x08x_ErCalculate_Trennschicht.png";
                    else
                        str = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_APP_3x08x_ErCalculate_Trennschicht_Bypass_Gas.png" : "PgFX_APP_3x08x_ErCalculate_Trennschicht_Bypass.png";
                }
            }
            else
                str = "PgFX_Distanz_DzAssi.png";
            return str;
        }

        [DtmFunction("PictureGeneratorDisplayP3")]
        public static string PictureGeneratorDisplayP3(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "PgXX_DIS_View1.png";
            // Falls back to the older page id variable when the newer display setting is absent.
            InstanceVariable variable = instData.GetVariable("DisplayConfig_PictureSelection") ?? instData.GetVariable("PlicscomPageIdSel");
            if (variable != null)
            {
                switch (variable.ValueInt)
                {
                    case 10002:
                        str = "PgXX_DIS_View2.png";
                        break;
                    case 10001:
                        str = "PgXX_DIS_View1.png";
                        break;
                    case 10003:
                        str = "PgXX_DIS_View3.png";
                        break;
                }
            }
            return str;
        }

        [DtmFunction("PictureGeneratorDisplayProTrac")]
        public static string PictureGeneratorDisplayProTrac(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "PgXX_DIS_View1.png";
            InstanceVariable variable = instData.GetVariable("DisplayConfig_PictureSelection") ?? instData.GetVariable("PlicscomPageIdSel");
            if (variable != null)
            {
                // Unlike the P3 variant, 10003 maps to view 4 and 10004 to view 3.
                switch (variable.ValueInt)
                {
                    case 10002:
                        str = "PgXX_DIS_View2.png";
                        break;
                    case 10001:
                        str = "PgXX_DIS_View1.png";
                        break;
                    case 10003:
                        str = "PgXX_DIS_View4.png";
                        break;
                    case 10004:
                        str = "PgXX_DIS_View3.png";
                        break;
                }
            }
            return str;
        }

        [DtmFunction("PictureGeneratorLockUnlock")]
        public static string PictureGeneratorLockUnlock(
            InstanceVariables instData,
            DtmContext context)
        {
            string str1 = "PgPS_Pin_1x06x.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(context.DeviceTypeId);
            if (context.Plattform == "P3")
            {
                P3Functions byNamespace = (P3Functions)DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace);
                // Measuring types listed with an empty case keep the default PIN picture.
                switch (zalvarenSubDeviceId.MeasType)
                {
                    case ZalvarenSubDeviceId.MeasuringTypes.son:
                    case ZalvarenSubDeviceId.MeasuringTypes.cap:
                    case ZalvarenSubDeviceId.MeasuringTypes.flex:
                    case ZalvarenSubDeviceId.MeasuringTypes.proTrac:
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.puls:
                        str1 = !byNamespace.IsWL61(context.DeviceTypeId) ? (!byNamespace.IsWLS61(context.DeviceTypeId) ? "PgPS_Pin_1x06x.png" : "PgPSWLS_Pin_1x06x.png") : "PgPSWL_Pin_1x06x.png";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.fmcw:
                        str1 = "PgPS_Pin_1x06x.png";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.fmcwV2:
                        str1 = PagePictureFiles.PictureGeneratorPinPuls2x(instData, context);
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                    case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                    case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                        str1 = !P3Functions.IsBar1x(context.DeviceTypeId) ? "PgPS_Pin_1x06x.png" : "PgBR2x_Pin_5x11x.png";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.point:
                        str1 = "PgPOINT_Pin_2x.png";
                        break;
                }
            }
            else
            {
                switch (zalvarenSubDeviceId.MeasType)
                {
                    case ZalvarenSubDeviceId.MeasuringTypes.puls:
                    case ZalvarenSubDeviceId.MeasuringTypes.flex:
                        str1 = "PgPS_Pin_1x06x.png";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.proTrac:
                        str1 = "PgPRO_Lock_7xxxx.png";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.Met6xx:
                        // Device type id "160820" gets the display lock picture; other devices of
                        // this type get the other lock picture.
                        str1 = !(context.DeviceTypeId == "160820") ? "PgMET391_Lock.png" : "PgDIS_Lock.png";
                        break;
                }
            }
            return str1;
        }

        [DtmFunction("PictureGeneratorAuthentification")]
        public static string PictureGeneratorAuthentification(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "PgPS_Pin_1x06x.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(context.DeviceTypeId);
            if (context.Plattform == "P3")
            {
                // Both checks run; if a device matched both, the second one would win.
                if (P3Functions.IsBar1x(context.DeviceTypeId))
                    str = PagePictureFiles.PictureGeneratorPinBar1x(instData, context);
                if (P3Functions.IsPuls2x(context.DeviceTypeId))
                    str = PagePictureFiles.PictureGeneratorPinPuls2x(instData, context);
            }
            return str;
        }

        [DtmFunction("PictureGeneratorLowFlowSupBar80")]
        public static string PictureGeneratorLowFlowSupBar80(
            InstanceVariables instData)
        {
            string str = "PgBR_Schleichmenge.png";
            if (instData != null)
            {
                switch (instData.GetVariable("LinearisationTypeSel").ValueInt)
                {
                    case 3:
                        str = "PgBR_Schleichmenge.png";
                        break;
                    case 10:
                        str = "PgBR_Schleichmenge_BI.png";
                        break;
                }
            }
            return str;
        }

        [DtmFunction("PictureGeneratorOffsetBar80")]
        public static string PictureGeneratorOffsetBar80(
            InstanceVariables instData,
            DtmContext context)
        {
            string str1 = "PgBr_Lagekorrektur_5xxxx.png";
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            P3BarFunctions p3BarFunctions = new P3BarFunctions();
            p3BarFunctions.IsElDif(arg);
            bool isDif = p3BarFunctions.IsDif(arg);
            if (instData != null)
            {
                if (isDif)
                {
                    switch (instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
                    {
                        case 2:
                        case 3:
                        case 4:
                            str1 = "PgBr_Offset_8xxxx.png";
                            break;
                        case 1:
                        case 5:
                            str1 = "PgBr_Offset_8xxxx_Flow.png";
                            break;
                    }
                }
                else
                    str1 = "PgBr_Lagekorrektur_5xxxx.png";
            }
            return str1;
        }

        [DtmFunction("PictureGeneratorOutputXRay")]
        public static string PictureGeneratorOutputXRay(
            InstanceVariables instData)
        {
            string str = "PgPRO_OutputXRay_7xxxx_SafeState.png";
            bool flag = false;
            // With version K or later and suppression enabled the safe-state picture is forced;
            // otherwise the alarm indication decides.
            if (new ProTracFunctions().IsCompatibleVersion("K", instData) && instData.GetVariable("OptXRaySuppression").ValueInt == 1)
                flag = true;
            if (flag)
            {
                str = "PgPRO_OutputXRay_7xxxx_SafeState.png";
            }
            else
            {
                switch (instData.GetVariable("XRayAlarmIndication").ValueInt)
                {
                    case 0:
                        str = "PgPRO_OutputXRay_7xxxx_Dithering.png";
                        break;
                    case 1:
                        str = "PgPRO_OutputXRay_7xxxx_SafeState.png";
                        break;
                }
            }
            return str;
        }

        [DtmFunction("PictureGeneratorPbAddValue")]
        public static string PictureGeneratorPbAddValue(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "PgPS_ADDPA_x2xxx.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(context.DeviceTypeId);
            switch (zalvarenSubDeviceId.MeasType)
            {
                case ZalvarenSubDeviceId.MeasuringTypes.flex:
                    if (zalvarenSubDeviceId.DeviceTypeNo == "67")
                    {
                        str = "PgFX_ADDPA_32067.png";
                        break;
                    }
                    break;
                case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                    str = "PgBR_ADDPA_x2xxx.png";
                    break;
            }
            return str;
        }

        [DtmFunction("PictureGeneratorProbeLenFlexP3")]
        public static string PictureGeneratorProbeLenFlexP3(
            InstanceVariables instData)
        {
            string str1 = "PgFX_Dichtflaeche_3x08x_Stab.png";
            if (instData != null)
            {
                int valueInt = instData.GetVariable("ProbeFlex_Type").ValueInt;
                // The probe type number's hundreds band selects rod (0-99), rope (100-199) or coax
                // (200-299); others keep the rod default, whose case differs.
                if (valueInt >= 0 && valueInt <= 99)
                    str1 = "PgFx_Dichtflaeche_3x08x_Stab.png";
                if (valueInt >= 100 && valueInt <= 199)
                    str1 = "PgFx_Dichtflaeche_3x08x_Seil.png";
                if (valueInt >= 200 && valueInt <= 299)
                    str1 = "PgFx_Dichtflaeche_3x08x_Koax.png";
            }
            return str1;
        }

        [DtmFunction("PictureGeneratorMeasuredTrigger")]
        public static string PictureGeneratorMeasuredTrigger(
            InstanceVariables instData,
            DtmContext context,
            string imageType,
            int blockNo)
        {
            // Mode 1 shows overshoot; otherwise source block 16 shows the battery state and
            // anything else undershoot.
            return instData.GetVariable("MbModeSel", "MB", blockNo).ValueInt != 1 ? instData.GetVariable("MbSourceBlock", "MB", blockNo).ValueInt != 16 ? "PgMET6xx_Messwertunterschreitung.png" : "PgPMOBILE2_AccuState.png" : "PgMET6xx_Messwertueberschreitung.png";
        }

        [DtmFunction("PictureGeneratorAccuStateVis")]
        public static string PictureGeneratorAccuStateVis(
            InstanceVariables instData,
            DtmContext context,
            string imageType,
            int blockNo)
        {
            return "PgPMOBILE2_AccuState.png";
        }

        [DtmFunction("PictureGeneratorProTracAdj")]
        public static string PictureGeneratorProTracAdj(
            InstanceVariables instData)
        {
            string str1 = "PgPRO_ADJ_Level.png";
            string str2 = "";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            ProTracFunctions proTracFunctions = new ProTracFunctions();
            string dtmStandardPicExt = proTracFunctions.GetStandardPicExtFromDevType(zalvarenSubDeviceId.DeviceTypeNo);
            // Only the "_Fiber" extension is kept for the weigh-scale pictures; other extensions
            // are dropped for them.
            if (dtmStandardPicExt == "_Fiber")
                str2 = dtmStandardPicExt;
            switch (instData.GetVariable("ApplicationTypeSel").ValueInt)
            {
                case 1:
                    // Types 202, 211 and 206 use the plain level picture without the extension.
                    str1 = !(zalvarenSubDeviceId.DeviceTypeNo == "202" || zalvarenSubDeviceId.DeviceTypeNo == "211" || zalvarenSubDeviceId.DeviceTypeNo == "206") ? "PgPRO_ADJ_Level" + dtmStandardPicExt + ".png" : "PgPRO_ADJ_Level.png";
                    break;
                case 2:
                    str1 = "PgPRO_APP_Density" + dtmStandardPicExt + ".png";
                    break;
                case 4:
                    str1 = "PgPRO_APP_MassFlow" + dtmStandardPicExt + ".png";
                    break;
                case 5:
                    str1 = "PgPRO_ADJ_WeighScale" + str2 + ".png";
                    break;
                case 8:
                    str1 = "PgPRO_APP_StdSlave" + dtmStandardPicExt + ".png";
                    break;
                case 3:
                    str1 = "PgPRO_ADJ_PointLevel" + dtmStandardPicExt + ".png";
                    break;
                case 6:
                    if (zalvarenSubDeviceId.DeviceTypeNo == "202" || zalvarenSubDeviceId.DeviceTypeNo == "211" || zalvarenSubDeviceId.DeviceTypeNo == "206")
                    {
                        str1 = "PgPRO_APP_SummSlave.png";
                        break;
                    }
                    str1 = "PgPRO_APP_SummSlave" + dtmStandardPicExt + ".png";
                    break;
                case 9:
                    str1 = "PgPRO_APP_VaporComp" + dtmStandardPicExt + ".png";
                    break;
                case 10:
                    str1 = "PgPRO_APP_WeighScale_SummSlave" + str2 + ".png";
                    break;
                case 7:
                    str1 = "PgPRO_APP_XRay" + dtmStandardPicExt + ".png";
                    break;
            }
            return str1;
        }

        [DtmFunction("ProtracLinearisationCurve")]
        public static string ProtracLinearisationCurve(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            // "None" returns an empty name; any other type returns null, which leaves the picture
            // to the dynamic generator.
            return pictureType == "None" ? string.Empty : (string)null;
        }

        [DtmFunction("PictureGeneratorTracLin")]
        public static string PictureGeneratorTracLin(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            return pictureType == "None" ? string.Empty : (string)null;
        }

        [DtmFunction("DynamicLinearisationCurve")]
        public static string DynamicLinearisationCurve(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            return pictureType == "None" ? string.Empty : (string)null;
        }

        [DtmFunction("PictureGeneratorProTracAdjPoint")]
        public static string PictureGeneratorProTracAdjPoint(
            InstanceVariables instData)
        {
            string str1 = "";
            switch (instData.GetVariable("ApplicationTypeSel").ValueInt)
            {
                case 3:
                    str1 = "PointLevel_";
                    // Mode 1 gives "2", anything else "1". An unlisted application leaves the mode
                    // part empty, e.g. "PgPRO_ADJ_PointLevel_Point" becomes
                    // "PgPRO_ADJ_Point<ext>.png".
                    str1 = instData.GetVariable("PointLevelAdjustMode").ValueInt != 1 ? str1 + "1" : str1 + "2";
                    break;
                case 7:
                    str1 = "XRAY_";
                    // Both branches append "2".
                    str1 = instData.GetVariable("XRayAdjustMode").ValueInt != 1 ? str1 + "2" : str1 + "2";
                    break;
                case 8:
                    str1 = "StdSlave_";
                    str1 = instData.GetVariable("PointLevelAdjustMode").ValueInt != 1 ? str1 + "1" : str1 + "2";
                    break;
            }
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            ProTracFunctions proTracFunctions = new ProTracFunctions();
            string dtmStandardPicExt = proTracFunctions.GetStandardPicExtFromDevType(zalvarenSubDeviceId.DeviceTypeNo);
            return "PgPRO_ADJ_" + str1 + "Point" + dtmStandardPicExt + ".png";
        }

        [DtmFunction("PictureGeneratorProTracApp")]
        public static string PictureGeneratorProTracApp(
            InstanceVariables instData,
            DtmContext context,
            string selectedItem)
        {
            return PagePictureFiles.PictureGeneratorProTracApplication(instData, context, selectedItem);
        }

        [DtmFunction("PictureGeneratorProTracApplication")]
        public static string PictureGeneratorProTracApplication(
            InstanceVariables instData,
            DtmContext context,
            string selectedItem)
        {
            string str1 = "PgPRO_APP_Level.png";
            string str2 = "";
            string str3 = "";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            double result;
            // A numeric selectedItem (invariant culture) previews that application; otherwise the
            // stored application type is used. The double is truncated, so "2.7" selects 2.
            if (!double.TryParse(selectedItem, NumberStyles.Float, (IFormatProvider)CultureInfo.InvariantCulture, out result))
                result = (double)instData.GetVariable("ApplicationTypeSel").ValueInt;
            ProTracFunctions proTracFunctions = new ProTracFunctions();
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            str3 = proTracFunctions.GetStandardPicExtFromDevType(zalvarenSubDeviceId.DeviceTypeNo);
            switch ((int)result)
            {
                case 1:
                    str1 = "PgPRO_APP_Level.png";
                    // The option key is a fixed-position bit string: Norm, XRay, Vapor, Std, Summ.
                    // Example: XRay and Summ on, version below J gives "01001" and
                    // "PgPRO_APP_Level_SummXRay<ext>.png". Norm is forced to 0 before version J.
                    str2 = !proTracFunctions.IsCompatibleVersion("J", arg.Variables) ? "0" : (instData.GetVariable("OptNormCompensation").ValueInt == 0 ? "0" : "1");
                    str2 = str2 + (instData.GetVariable("OptXRay").ValueInt == 0 ? "0" : "1") + (instData.GetVariable("OptVaporcomp").ValueInt == 0 ? "0" : "1") + (instData.GetVariable("InpAutostandardizeDig").ValueInt == 0 && instData.GetVariable("OptAutostandardize").ValueInt == 0 ? "0" : "1") + (instData.GetVariable("OptSummation").ValueInt == 0 ? "0" : "1");
                    // These device types never use the extension in level pictures.
                    if (zalvarenSubDeviceId.DeviceTypeNo == "202" || zalvarenSubDeviceId.DeviceTypeNo == "211" || zalvarenSubDeviceId.DeviceTypeNo == "206")
                        str3 = "";
                    switch (str2)
                    {
                        case "00000":
                            str1 = "PgPRO_APP_Level" + str3 + ".png";
                            break;
                        case "00001":
                            str1 = "PgPRO_APP_Level_Summ" + str3 + ".png";
                            break;
                        case "00010":
                            str1 = "PgPRO_APP_Level_Std" + str3 + ".png";
                            break;
                        case "00011":
                            str1 = "PgPRO_APP_Level_SummStd" + str3 + ".png";
                            break;
                        case "00100":
                            str1 = "PgPRO_APP_Level_Vapor" + str3 + ".png";
                            break;
                        case "00101":
                            str1 = "PgPRO_APP_Level_SummVapor" + str3 + ".png";
                            break;
                        case "00110":
                            str1 = "PgPRO_APP_Level_StdVapor" + str3 + ".png";
                            break;
                        case "00111":
                            str1 = "PgPRO_APP_Level_SummStdVapor" + str3 + ".png";
                            break;
                        case "01000":
                            str1 = "PgPRO_APP_Level_XRay" + str3 + ".png";
                            break;
                        case "01001":
                            str1 = "PgPRO_APP_Level_SummXRay" + str3 + ".png";
                            break;
                        case "01010":
                            str1 = "PgPRO_APP_Level_StdXRay" + str3 + ".png";
                            break;
                        case "01011":
                            str1 = "PgPRO_APP_Level_SummStdXRay" + str3 + ".png";
                            break;
                        case "01100":
                            str1 = "PgPRO_APP_Level_VaporXRay" + str3 + ".png";
                            break;
                        case "01101":
                            str1 = "PgPRO_APP_Level_SummVaporXRay" + str3 + ".png";
                            break;
                        case "01110":
                            str1 = "PgPRO_APP_Level_StdVaporXRay" + str3 + ".png";
                            break;
                        case "01111":
                            str1 = "PgPRO_APP_Level_SummStdVaporXRay" + str3 + ".png";
                            break;
                        case "10000":
                            str1 = "PgPRO_APP_LevelNorm" + str3 + ".png";
                            break;
                        case "10001":
                            str1 = "PgPRO_APP_Level_SummNorm" + str3 + ".png";
                            break;
                        // Two keys reuse pictures without Norm: "10010" and "10110".
                        case "10010":
                            str1 = "PgPRO_APP_Level_Std" + str3 + ".png";
                            break;
                        case "10011":
                            str1 = "PgPRO_APP_Level_SummStdNorm" + str3 + ".png";
                            break;
                        case "10100":
                            str1 = "PgPRO_APP_Level_VaporNorm" + str3 + ".png";
                            break;
                        case "10101":
                            str1 = "PgPRO_APP_Level_SummVaporNorm" + str3 + ".png";
                            break;
                        case "10110":
                            str1 = "PgPRO_APP_Level_StdVapor" + str3 + ".png";
                            break;
                        case "10111":
                            str1 = "PgPRO_APP_Level_SummStdVaporNorm" + str3 + ".png";
                            break;
                        case "11000":
                            str1 = "PgPRO_APP_Level_XRayNorm" + str3 + ".png";
                            break;
                        case "11001":
                            str1 = "PgPRO_APP_Level_SummXRayNorm" + str3 + ".png";
                            break;
                        case "11010":
                            str1 = "PgPRO_APP_Level_StdXRayNorm" + str3 + ".png";
                            break;
                        case "11011":
                            str1 = "PgPRO_APP_Level_SummStdXRayNorm" + str3 + ".png";
                            break;
                        case "11100":
                            str1 = "PgPRO_APP_Level_VaporXRayNorm" + str3 + ".png";
                            break;
                        case "11101":
                            str1 = "PgPRO_APP_Level_SummVaporXRayNorm" + str3 + ".png";
                            break;
                        case "11110":
                            str1 = "PgPRO_APP_Level_StdVaporXRayNorm" + str3 + ".png";
                            break;
                        case "11111":
                            str1 = "PgPRO_APP_Level_SummStdVaporXRayNorm" + str3 + ".png";
                            break;
                    }
                    break;
                case 2:
                    str2 = !proTracFunctions.IsCompatibleVersion("J", arg.Variables) ? "0" : (instData.GetVariable("OptNormCompensation").ValueInt == 0 ? "0" : "1");
                    // Density key order differs: Norm, Std, XRay, Temp. Example: Std and Temp on
                    // gives "0101".
                    str2 = str2 + (instData.GetVariable("InpAutostandardizeDig").ValueInt == 0 && instData.GetVariable("OptAutostandardize").ValueInt == 0 ? "0" : "1") + (instData.GetVariable("OptXRay").ValueInt == 0 ? "0" : "1") + (instData.GetVariable("OptTempcomp").ValueInt == 0 ? "0" : "1");
                    switch (str2)
                    {
                        case "0000":
                            str1 = "PgPRO_APP_Density" + str3 + ".png";
                            break;
                        case "0001":
                            str1 = "PgPRO_APP_DensityTemp" + str3 + ".png";
                            break;
                        case "0010":
                            str1 = "PgPRO_APP_DensityXRay" + str3 + ".png";
                            break;
                        case "0011":
                            str1 = "PgPRO_APP_DensityXRayTemp" + str3 + ".png";
                            break;
                        case "0100":
                            str1 = "PgPRO_APP_DensityStd" + str3 + ".png";
                            break;
                        case "0101":
                            str1 = "PgPRO_APP_DensityTempStd" + str3 + ".png";
                            break;
                        case "0110":
                            str1 = "PgPRO_APP_DensityXRayStd" + str3 + ".png";
                            break;
                        case "0111":
                            str1 = "PgPRO_APP_DensityXRayTempStd" + str3 + ".png";
                            break;
                        case "1000":
                            str1 = "PgPRO_APP_DensityNorm" + str3 + ".png";
                            break;
                        case "1001":
                            str1 = "PgPRO_APP_DensityTempNorm" + str3 + ".png";
                            break;
                        case "1010":
                            str1 = "PgPRO_APP_DensityXRayNorm" + str3 + ".png";
                            break;
                        case "1011":
                            str1 = "PgPRO_APP_DensityXRayTempNorm" + str3 + ".png";
                            break;
                        case "1100":
                            str1 = "PgPRO_APP_DensityStdNorm" + str3 + ".png";
                            break;
                        case "1101":
                            str1 = "PgPRO_APP_DensityTempStdNorm" + str3 + ".png";
                            break;
                        case "1110":
                            str1 = "PgPRO_APP_DensityXRayStdNorm" + str3 + ".png";
                            break;
                        case "1111":
                            str1 = "PgPRO_APP_DensityXRayTempStdNorm" + str3 + ".png";
                            break;
                    }
                    break;
                case 4:
                    // Mass flow has no Norm position: Std, XRay, Temp.
                    str2 = instData.GetVariable("InpAutostandardizeDig").ValueInt == 0 && instData.GetVariable("OptAutostandardize").ValueInt == 0 ? "0" : "1";
                    str2 = str2 + (instData.GetVariable("OptXRay").ValueInt == 0 ? "0" : "1") + (instData.GetVariable("OptTempcomp").ValueInt == 0 ? "0" : "1");
                    switch (str2)
                    {
                        case "000":
                            str1 = "PgPRO_APP_MassFlow" + str3 + ".png";
                            break;
                        case "001":
                            str1 = "PgPRO_APP_MassFlow_Temp" + str3 + ".png";
                            break;
                        case "010":
                            str1 = "PgPRO_APP_MassFlow_XRay" + str3 + ".png";
                            break;
                        case "011":
                            str1 = "PgPRO_APP_MassFlow_XRayTemp" + str3 + ".png";
                            break;
                        case "100":
                            str1 = "PgPRO_APP_MassFlowStd" + str3 + ".png";
                            break;
                        case "101":
                            str1 = "PgPRO_APP_MassFlow_TempStd" + str3 + ".png";
                            break;
                        case "110":
                            str1 = "PgPRO_APP_MassFlow_XRayStd" + str3 + ".png";
                            break;
                        case "111":
                            str1 = "PgPRO_APP_MassFlow_XRayTempStd" + str3 + ".png";
                            break;
                    }
                    break;
                case 5:
                    str1 = "PgPRO_APP_WeighScale.png";
                    str3 = "";
                    // Weigh scale pictures use only the fiber extension, set from the type number
                    // instead of the standard extension.
                    if (zalvarenSubDeviceId.DeviceTypeNo == "200" || zalvarenSubDeviceId.DeviceTypeNo == "223" || zalvarenSubDeviceId.DeviceTypeNo == "201" || zalvarenSubDeviceId.DeviceTypeNo == "222")
                        str3 = "_Fiber";
                    str2 = !proTracFunctions.IsCompatibleVersion("J", arg.Variables) ? "0" : (instData.GetVariable("OptNormCompensation").ValueInt == 0 ? "0" : "1");
                    // Key order: Norm, XRay, Summ, Moisture. Moisture counts only from version H
                    // and only on non-SIL devices.
                    str2 = str2 + (instData.GetVariable("OptXRay").ValueInt == 0 ? "0" : "1") + (instData.GetVariable("OptSummation").ValueInt == 0 ? "0" : "1") + (!proTracFunctions.IsCompatibleVersion("H", instData) || !proTracFunctions.IsNotSIL(arg) ? "0" : (instData.GetVariable("OptMoistcomp").ValueInt == 0 ? "0" : "1"));
                    switch (str2)
                    {
                        case "0000":
                            str1 = "PgPRO_APP_WeighScale" + str3 + ".png";
                            break;
                        case "0001":
                            str1 = "PgPRO_APP_WeighScale_Moisture" + str3 + ".png";
                            break;
                        case "0010":
                            str1 = "PgPRO_APP_WeighScale_Summ" + str3 + ".png";
                            break;
                        case "0011":
                            str1 = "PgPRO_APP_WeighScale_Summ_Moisture" + str3 + ".png";
                            break;
                        case "0100":
                            str1 = "PgPRO_APP_WeighScale_XRay" + str3 + ".png";
                            break;
                        case "0101":
                            str1 = "PgPRO_APP_WeighScale_XRay_Moisture" + str3 + ".png";
                            break;
                        case "0110":
                            str1 = "PgPRO_APP_WeighScale_SummXRay" + str3 + ".png";
                            break;
                        case "0111":
                            str1 = "PgPRO_APP_WeighScale_SummXRay_Moisture" + str3 + ".png";
                            break;
                        case "1000":
                            str1 = "PgPRO_APP_WeighScaleNorm" + str3 + ".png";
                            break;
                        case "1001":
                            str1 = "PgPRO_APP_WeighScale_MoistureNorm" + str3 + ".png";
                            break;
                        case "1010":
                            str1 = "PgPRO_APP_WeighScale_Summ_Norm" + str3 + ".png";
                            break;
                        case "1011":
                            str1 = "PgPRO_APP_WeighScale_Summ_MoistureNorm" + str3 + ".png";
                            break;
                        case "1100":
                            str1 = "PgPRO_APP_WeighScale_XRayNorm" + str3 + ".png";
                            break;
                        case "1101":
                            str1 = "PgPRO_APP_WeighScale_XRay_MoistureNorm" + str3 + ".png";
                            break;
                        case "1110":
                            str1 = "PgPRO_APP_WeighScale_SummXRayNorm" + str3 + ".png";
                            break;
                        case "1111":
                            str1 = "PgPRO_APP_WeighScale_SummXRay_MoistureNorm" + str3 + ".png";
                            break;
                    }
                    break;
                case 3:
                    str2 = instData.GetVariable("OptXRay").ValueInt != 0 ? "1" : "0";
                    str1 = !(str2 == "1") ? "PgPRO_APP_PointLevel" + str3 + ".png" : "PgPRO_APP_PointLevel_Xray" + str3 + ".png";
                    break;
                case 8:
                    str1 = "PgPRO_APP_StdSlave" + str3 + ".png";
                    break;
                case 6:
                    str2 = instData.GetVariable("InpAutostandardizeDig").ValueInt != 0 || instData.GetVariable("OptAutostandardize").ValueInt != 0 ? "1" : "0";
                    if (zalvarenSubDeviceId.DeviceTypeNo == "202" || zalvarenSubDeviceId.DeviceTypeNo == "211" || zalvarenSubDeviceId.DeviceTypeNo == "206")
                    {
                        str1 = !(str2 == "1") ? "PgPRO_APP_SummSlave.png" : "PgPRO_APP_SummSlaveStd.png";
                        break;
                    }
                    str1 = !(str2 == "1") ? "PgPRO_APP_SummSlave" + str3 + ".png" : "PgPRO_APP_SummSlaveStd" + str3 + ".png";
                    break;
                case 9:
                    str1 = "PgPRO_APP_VaporComp" + str3 + ".png";
                    break;
                case 10:
                    str3 = "";
                    if (zalvarenSubDeviceId.DeviceTypeNo == "200" || zalvarenSubDeviceId.DeviceTypeNo == "223" || zalvarenSubDeviceId.DeviceTypeNo == "201" || zalvarenSubDeviceId.DeviceTypeNo == "222")
                        str3 = "_Fiber";
                    str1 = "PgPRO_APP_WeighScale_SummSlave" + str3 + ".png";
                    break;
                case 7:
                    str1 = "PgPRO_APP_XRay" + str3 + ".png";
                    break;
            }
            return str1;
        }

        [DtmFunction("PictureGeneratorProTracAutoStandardization")]
        public static string PictureGeneratorProTracAutoStandardization(
            InstanceVariables instData)
        {
            string str1 = "PgPRO_Hintergrundstrahlung_Level_ST31.png";
            string str2 = "";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            new ProTracFunctions();
            // Unlisted type numbers fall back to "_MT31"; only applications 1, 2, 4 and 6 change
            // the name, 6 sharing the density picture.
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "202":
                case "211":
                    str2 = "_ST31";
                    break;
                case "203":
                case "210":
                    str2 = "_MT31";
                    break;
                case "206":
                case "204":
                case "209":
                case "197":
                case "196":
                    str2 = "_MT32";
                    break;
                case "223":
                case "200":
                case "222":
                case "201":
                    str2 = "_FT31";
                    break;
                default:
                    str2 = "_MT31";
                    break;
            }
            switch (instData.GetVariable("ApplicationTypeSel").ValueInt)
            {
                case 1:
                    str1 = "PgPRO_Istwertkorrektur_automatisch" + str2 + ".png";
                    break;
                case 2:
                    str1 = "PgPRO_Istwertkorrektur_Density_automatisch" + str2 + ".png";
                    break;
                case 4:
                    str1 = "PgPRO_Istwertkorrektur_MassFlow_automatisch" + str2 + ".png";
                    break;
                case 6:
                    str1 = "PgPRO_Istwertkorrektur_Density_automatisch" + str2 + ".png";
                    break;
            }
            return str1;
        }

        [DtmFunction("PictureGeneratorProTracBackgroundR")]
        public static string PictureGeneratorProTracBackgroundR(
            InstanceVariables instData)
        {
            string str1 = "PgPRO_Hintergrundstrahlung_Level_ST31.png";
            string str2 = "";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            ProTracFunctions proTracFunctions = new ProTracFunctions();
            // Each application maps device types to its own suffix; an unlisted type leaves the
            // suffix empty. Unlisted applications keep the ST31 level default.
            switch (instData.GetVariable("ApplicationTypeSel").ValueInt)
            {
                case 1:
                    switch (zalvarenSubDeviceId.DeviceTypeNo)
                    {
                        case "202":
                        case "211":
                        case "206":
                            str2 = "_ST31";
                            break;
                        case "203":
                        case "210":
                            str2 = "_MT31";
                            break;
                        case "196":
                        case "197":
                        case "204":
                        case "209":
                            str2 = "_MT32";
                            break;
                        case "200":
                        case "201":
                        case "222":
                        case "223":
                            str2 = "_Fiber";
                            break;
                    }
                    str1 = "PgPRO_Hintergrundstrahlung_Level" + str2 + ".png";
                    break;
                case 2:
                    str2 = proTracFunctions.GetStandardPicExtFromDevType(zalvarenSubDeviceId.DeviceTypeNo);
                    str1 = "PgPRO_Hintergrundstrahlung_Density" + str2 + ".png";
                    break;
                case 3:
                    switch (zalvarenSubDeviceId.DeviceTypeNo)
                    {
                        case "203":
                        case "210":
                            str2 = "_MT31";
                            break;
                        case "196":
                        case "197":
                            str2 = "_PT31";
                            break;
                        case "204":
                        case "209":
                        case "202":
                        case "206":
                        case "211":
                            str2 = "_MT32";
                            break;
                        case "200":
                        case "201":
                        case "222":
                        case "223":
                            str2 = "_Fiber";
                            break;
                    }
                    str1 = "PgPRO_Hintergrundstrahlung_PointLevel" + str2 + ".png";
                    break;
                case 4:
                    switch (zalvarenSubDeviceId.DeviceTypeNo)
                    {
                        case "203":
                        case "210":
                            str2 = "_MT31";
                            break;
                        case "196":
                        case "197":
                        case "204":
                        case "209":
                        case "202":
                        case "206":
                        case "211":
                            str2 = "_MT32";
                            break;
                        case "200":
                        case "201":
                        case "222":
                        case "223":
                            str2 = "_MT33";
                            break;
                    }
                    str1 = "PgPRO_Hintergrundstrahlung_MassFlow" + str2 + ".png";
                    break;
                case 5:
                    str2 = "";
                    if (zalvarenSubDeviceId.DeviceTypeNo == "200" || zalvarenSubDeviceId.DeviceTypeNo == "223" || zalvarenSubDeviceId.DeviceTypeNo == "201" || zalvarenSubDeviceId.DeviceTypeNo == "222")
                        str2 = "_Fiber";
                    str1 = "PgPRO_Hintergrundstrahlung_WeighScale" + str2 + ".png";
                    break;
                case 6:
                    switch (zalvarenSubDeviceId.DeviceTypeNo)
                    {
                        case "202":
                        case "211":
                        case "206":
                        case "196":
                        case "203":
                        case "210":
                        case "197":
                        case "204":
                        case "209":
                            str2 = "_ST31";
                            break;
                        case "200":
                        case "201":
                        case "222":
                        case "223":
                            str2 = "_Fiber";
                            break;
                    }
                    str1 = "PgPRO_Hintergrundstrahlung_SummSlave" + str2 + ".png";
                    break;
                case 8:
                    str2 = proTracFunctions.GetStandardPicExtFromDevType(zalvarenSubDeviceId.DeviceTypeNo);
                    str1 = "PgPRO_Hintergrundstrahlung_StdSlave" + str2 + ".png";
                    break;
                case 9:
                    str2 = proTracFunctions.GetStandardPicExtFromDevType(zalvarenSubDeviceId.DeviceTypeNo);
                    str1 = "PgPRO_Hintergrundstrahlung_VaporComp" + str2 + ".png";
                    break;
                case 10:
                    str2 = "";
                    if (zalvarenSubDeviceId.DeviceTypeNo == "200" || zalvarenSubDeviceId.DeviceTypeNo == "223" || zalvarenSubDeviceId.DeviceTypeNo == "201" || zalvarenSubDeviceId.DeviceTypeNo == "222")
                        str2 = "_Fiber";
                    str1 = "PgPRO_Hintergrundstrahlung_WeighScale_SummSlave" + str2 + ".png";
                    break;
            }
            return str1;
        }

        [DtmFunction("PictureGeneratorProTracNullRate")]
        public static string PictureGeneratorProTracNullRate(
            InstanceVariables instData)
        {
            string str1 = "";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            string str2 = zalvarenSubDeviceId.DeviceTypeNo;
            if (str2 == "200" || str2 == "223" || str2 == "201" || str2 == "222")
                str1 = "_Fiber";
            return "PgPRO_ZeroRate_WeighScale" + str1 + ".png";
        }

        [DtmFunction("PictureGeneratorProTracSensorSelection")]
        public static string PictureGeneratorProTracSensorSelection(
            InstanceVariables instData,
            string selectedItem)
        {
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            string str1 = "";
            string str2;
            // Unknown items return an empty string. The vapor picture always uses "_MT31".
            switch (selectedItem)
            {
                case "xRayAlarm":
                    ProTracFunctions proTracFunctions = new ProTracFunctions();
                    str1 = proTracFunctions.GetStandardPicExtFromDevType(zalvarenSubDeviceId.DeviceTypeNo);
                    str2 = "PgPRO_ADJ_XRay" + str1 + ".png";
                    break;
                case "vaporCompensation":
                    str1 = "_MT31";
                    str2 = "PgPRO_APP_VaporComp" + str1 + ".png";
                    break;
                case "stdSlave":
                    switch (zalvarenSubDeviceId.DeviceTypeNo)
                    {
                        case "203":
                        case "210":
                            str1 = "_MT31";
                            break;
                        case "196":
                        case "197":
                        case "204":
                        case "209":
                            str1 = "_MT32";
                            break;
                        case "202":
                        case "211":
                            str1 = "_ST31";
                            break;
                        case "200":
                        case "201":
                        case "222":
                        case "223":
                            str1 = "_FT31";
                            break;
                    }
                    str2 = "PgPRO_Istwertkorrektur_automatisch" + str1 + ".png";
                    break;
                case "summationSlave":
                case "normCompensation":
                    str2 = zalvarenSubDeviceId.DeviceTypeNo == "200" || zalvarenSubDeviceId.DeviceTypeNo == "223" || zalvarenSubDeviceId.DeviceTypeNo == "201" || zalvarenSubDeviceId.DeviceTypeNo == "222" ? "PgPRO_APP_Level_Summ_Fiber.png" : "PgPRO_APP_Level_Summ.png";
                    break;
                case "weighScaleSumSlave":
                    str2 = zalvarenSubDeviceId.DeviceTypeNo == "200" || zalvarenSubDeviceId.DeviceTypeNo == "223" || zalvarenSubDeviceId.DeviceTypeNo == "201" || zalvarenSubDeviceId.DeviceTypeNo == "222" ? "PgPRO_APP_WeighScale_SummSlave_Fiber.png" : "PgPRO_APP_WeighScale_SummSlave.png";
                    break;
                default:
                    str2 = "";
                    break;
            }
            return str2;
        }

        [DtmFunction("PictureGeneratorProTracStandardization")]
        public static string PictureGeneratorProTracStandardization(
            InstanceVariables instData)
        {
            string str1 = "PgPRO_Istwertkorrektur_Manuell_7xxxx.png";
            string str2 = "";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            ProTracFunctions proTracFunctions = new ProTracFunctions();
            if (instData.GetVariable("ApplicationTypeSel").ValueInt == 2)
            {
                str2 = proTracFunctions.GetStandardPicExtFromDevType(zalvarenSubDeviceId.DeviceTypeNo);
                str1 = "PgPRO_Istwertkorrektur_Density_Manuell" + str2 + ".png";
            }
            else
                str1 = "PgPRO_Istwertkorrektur_Manuell_7xxxx.png";
            return str1;
        }

        [DtmFunction("PictureGeneratorRelaisProTrac")]
        public static string PictureGeneratorRelaisProTrac(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "";
            ProTracFunctions proTracFunctions = new ProTracFunctions();
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            // Which selection variable is read depends on whether the first relay value selection
            // is visible; the second has fewer options.
            if (proTracFunctions.RelayValueSelVisible(arg))
            {
                switch (instData.GetVariable("RelayValueSel").ValueInt)
                {
                    case 0:
                        str = "PgPRO_StoermeldeRelais_Device.png";
                        break;
                    case 1:
                        str = "PgPRO_StoermeldeRelais_Temp.png";
                        break;
                    case 2:
                    case 3:
                    case 4:
                        str = "PgPRO_StoermeldeRelais_cts.png";
                        break;
                    case 5:
                        str = "PgPRO_StoermeldeRelais_Xray.png";
                        break;
                }
            }
            else
            {
                switch (instData.GetVariable("RelayValueSel2").ValueInt)
                {
                    case 0:
                        str = "PgPRO_StoermeldeRelais_Device.png";
                        break;
                    case 1:
                        str = "PgPRO_StoermeldeRelais_cts.png";
                        break;
                    case 5:
                        str = "PgPRO_StoermeldeRelais_Xray.png";
                        break;
                }
            }
            return str;
        }

        [DtmFunction("PictureGeneratorSchleichmengeDIF")]
        public static string PictureGeneratorSchleichmengeDIF(
            InstanceVariables instData)
        {
            string str = "PgDF_Schleichmenge.png";
            if (instData != null)
            {
                switch (instData.GetVariable("LinearisationTypeSel").ValueInt)
                {
                    case 3:
                        str = "PgDF_Schleichmenge.png";
                        break;
                    case 10:
                        str = "PgDF_Schleichmenge_BI.png";
                        break;
                }
            }
            return str;
        }

        /// <summary>
        /// Has no DtmFunction attribute; it is reached through the wrappers, which pass the name of
        /// the count-direction variable.
        /// </summary>
        public static string PictureGeneratorTotalizer(
            InstanceVariables instData,
            string parameter)
        {
            string str = "leer.bmp";
            if (instData != null)
            {
                switch (instData.GetVariable(parameter).ValueInt)
                {
                    case 0:
                        str = "PgBR_Totalize_Absolute_8xxxx.png";
                        break;
                    case 1:
                        str = "PgBR_Totalize_PosNeg_8xxxx.png";
                        break;
                    case 2:
                        str = "PgBR_Totalize_Pos_8xxxx.png";
                        break;
                }
            }
            return str;
        }

        [DtmFunction("PictureGeneratorTotalizerComplete")]
        public static string PictureGeneratorTotalizerComplete(
            InstanceVariables instData)
        {
            return PagePictureFiles.PictureGeneratorTotalizer(instData, "CountDirectionComplete");
        }

        [DtmFunction("PictureGeneratorTotalizerPart")]
        public static string PictureGeneratorTotalizerPart(
            InstanceVariables instData)
        {
            return PagePictureFiles.PictureGeneratorTotalizer(instData, "CountDirectionPart");
        }

        [DtmFunction("PictureGeneratorTotalizer1Bar80")]
        public static string PictureGeneratorTotalizer1Bar80(
            InstanceVariables instData)
        {
            return PagePictureFiles.PictureGeneratorTotalizer(instData, "ConfigTotalizer1_CountMode");
        }

        [DtmFunction("PictureGeneratorTotalizer2Bar80")]
        public static string PictureGeneratorTotalizer2Bar80(
            InstanceVariables instData)
        {
            return PagePictureFiles.PictureGeneratorTotalizer(instData, "ConfigTotalizer2_CountMode");
        }

        [DtmFunction("PictureGeneratorDisplayDis80")]
        public static string PictureGeneratorDisplayDis80(
            InstanceVariables instData)
        {
            string str = "";
            switch (instData.GetVariable("PlicscomPageIdSel").ValueInt)
            {
                case 10002:
                    str = "PgDIS_DIS_View2.png";
                    break;
                case 10001:
                    str = "PgDIS_DIS_View1.png";
                    break;
                case 10003:
                    str = "PgDIS_DIS_View3.png";
                    break;
                case 10004:
                    str = "PgDIS_DIS_View4.png";
                    break;
                case 10005:
                    str = "PgDIS_DIS_View5.png";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Output "2" reads the second analog channel's mode, limits and gradient; any other value
        /// uses the main output. Minimum 0 shows "38" and maximum 0 "202". Example: gradient 0 with
        /// both limits 0 gives "PgXX_Current_38_202_Grau.png".
        /// </summary>
        public static string PictureGeneratorStromP3(
            InstanceVariables instData,
            string currentOutput)
        {
            string str1 = "PgXX_Current_Grid.png";
            int valueInt1 = instData.GetVariable("LoopCurrentMode").ValueInt;
            int valueInt2 = instData.GetVariable("MainCurrentOutput_Configuration_GradientType").ValueInt;
            if (currentOutput == "2")
            {
                valueInt1 = instData.GetVariable("AnalogChannel2_LoopCurrentMode").ValueInt;
                valueInt2 = instData.GetVariable("AnalogChannel2_CurrentOutputData_GradientType").ValueInt;
            }
            int valueInt3 = instData.GetVariable("MainCurrentOutput_Configuration_MinCurrent").ValueInt;
            int valueInt4 = instData.GetVariable("MainCurrentOutput_Configuration_MaxCurrent").ValueInt;
            if (currentOutput == "2")
            {
                valueInt3 = instData.GetVariable("AnalogChannel2_CurrentOutputData_MinCurrent").ValueInt;
                valueInt4 = instData.GetVariable("AnalogChannel2_CurrentOutputData_MaxCurrent").ValueInt;
                valueInt2 = instData.GetVariable("AnalogChannel2_CurrentOutputData_GradientType").ValueInt;
            }
            string str2 = "4";
            if (valueInt3 == 0)
                str2 = "38";
            string str3 = "202";
            if (valueInt4 == 0)
                str3 = "20";
            // Loop current mode 0 means a fixed current and overrides the gradient.
            if (valueInt1 == 0)
            {
                str1 = "PgXX_Current_Fixed_Grau.png";
            }
            else
            {
                switch (valueInt2)
                {
                    case 0:
                        str1 = "PgXX_Current_" + str2 + "_" + str3 + "_Grau.png";
                        break;
                    case 1:
                        str1 = "PgXX_Current_" + str3 + "_" + str2 + "_Grau.png";
                        break;
                    case 2:
                        // Both ends use the max label with 4 in the middle, e.g.
                        // "PgXX_Current_202_4_202_Grau.png".
                        str1 = "PgXX_Current_" + str3 + "_4_" + str3 + "_Grau.png";
                        break;
                    case 3:
                        str1 = "PgXX_Current_" + str2 + "_20_" + str2 + "_Grau.png";
                        break;
                }
            }
            return str1;
        }

        [DtmFunction("PictureGeneratorStromBarP3")]
        public static string PictureGeneratorStromBarP3(
            InstanceVariables instData)
        {
            return PagePictureFiles.PictureGeneratorStromP3(instData, "1");
        }

        [DtmFunction("PictureGeneratorStromAusgang2BarP3")]
        public static string PictureGeneratorStromAusgang2BarP3(
            InstanceVariables instData)
        {
            return PagePictureFiles.PictureGeneratorStromP3(instData, "2");
        }

        [DtmFunction("PictureGeneratorStromFlexP3")]
        public static string PictureGeneratorStromFlexP3(
            InstanceVariables instData)
        {
            return PagePictureFiles.PictureGeneratorStromP3(instData, "1");
        }

        [DtmFunction("PictureGeneratorStromAusgang2FlexP3")]
        public static string PictureGeneratorStromAusgang2FlexP3(
            InstanceVariables instData)
        {
            return PagePictureFiles.PictureGeneratorStromP3(instData, "2");
        }

        [DtmFunction("PictureGeneratorStromFmcw")]
        public static string PictureGeneratorStromFmcw(
            InstanceVariables instData)
        {
            return PagePictureFiles.PictureGeneratorStromP3(instData, "1");
        }

        [DtmFunction("PictureGeneratorStromAusgang2Fmcw")]
        public static string PictureGeneratorStromAusgang2Fmcw(
            InstanceVariables instData)
        {
            return PagePictureFiles.PictureGeneratorStromP3(instData, "2");
        }

        [DtmFunction("PictureGeneratorStromPulsP3")]
        public static string PictureGeneratorStromPulsP3(
            InstanceVariables instData)
        {
            string str1 = "PgXX_Current_Grid.png";
            int valueInt1 = instData.GetVariable("LoopCurrentMode").ValueInt;
            int valueInt2 = instData.GetVariable("CurrentModeSel").ValueInt;
            int valueInt3 = instData.GetVariable("CurrentMinSel").ValueInt;
            int valueInt4 = instData.GetVariable("CurrentMaxSel").ValueInt;
            string str2 = "4";
            if (valueInt3 == 0)
                str2 = "38";
            string str3 = "202";
            if (valueInt4 == 0)
                str3 = "20";
            if (valueInt1 == 0)
            {
                str1 = "PgXX_Current_Fixed_Grau.png";
            }
            else
            {
                switch (valueInt2)
                {
                    case 0:
                        str1 = "PgXX_Current_" + str2 + "_" + str3 + "_Grau.png";
                        break;
                    case 1:
                        str1 = "PgXX_Current_" + str3 + "_" + str2 + "_Grau.png";
                        break;
                }
            }
            return str1;
        }

        [DtmFunction("StromAusgang")]
        public static string StromAusgang(
            InstanceVariables instData,
            DtmContext context)
        {
            string str1 = (string)null;
            bool flag = false;
            int valueInt = instData.GetVariable("CurrentModeSel").ValueInt;
            InstanceVariable variable = instData.GetVariable("HartAddress");
            // A non-zero HART address shows the fixed-current picture; without the variable the
            // flag stays false.
            if (variable != null)
                flag = variable.ValueInt != 0;
            if (flag)
            {
                str1 = "PgXX_Current_Fixed_Grau.png";
            }
            else
            {
                // Modes outside the listed codes return null.
                switch (valueInt)
                {
                    case 33:
                        str1 = "PgXX_Current_4_20_Grau.png";
                        break;
                    case 34:
                        str1 = "PgXX_Current_0_20_Grau.png";
                        break;
                    case 35:
                        str1 = "PgXX_Current_20_4_Grau.png";
                        break;
                    case 36:
                        str1 = "PgXX_Current_20_0_Grau.png";
                        break;
                    case 39:
                        str1 = "PgXX_Current_20_4_20_Grau.png";
                        break;
                    case 40:
                        str1 = "PgXX_Current_4_20_4_Grau.png";
                        break;
                }
            }
            return str1;
        }

        [DtmFunction("LinearisierungBar80")]
        public static string LinearisierungBar80(
            InstanceVariables instData,
            DtmContext context)
        {
            InstanceVariable variable = instData.GetVariable("LinearisationTypeSel");
            string str = (string)null;
            // 128 and above selects the upper-case picture name without a diagram.
            if (variable.ValueInt >= 128)
            {
                str = "PGBR_LIN_5XX8X_KUGELTANK_OHNEDIAGRAMM.PNG";
            }
            else
            {
                DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
                P3BarFunctions p3BarFunctions = new P3BarFunctions();
                bool isElDif = p3BarFunctions.IsElDif(arg);
                if (p3BarFunctions.IsDif(arg))
                {
                    // The curve type is compared as text here; a ValueStr of "03" would not match
                    // "3".
                    switch (variable.ValueStr)
                    {
                        case "0":
                            str = instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == 5 ? "PgBr_LIN_8xxxx_Linear_Grau.png" : "PgBr_LIN_8xxxx_Level_Grau.png";
                            break;
                        case "1":
                            str = "PgBr_LIN_Level_8xxxx_LiegenderRundtank_Grau.png";
                            break;
                        case "2":
                            str = "PgBr_LIN_Level_8xxxx_Kugeltank_Grau.png";
                            break;
                        case "3":
                            str = "PgBr_LIN_8xxxx_Rad_Grau.png";
                            break;
                        case "9":
                            str = "PgBr_LIN_8xxxx_BiLinear_Grau.png";
                            break;
                        case "10":
                            str = "PgBr_LIN_8xxxx_BiRad_Grau.png";
                            break;
                        default:
                            if (instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == 5)
                            {
                                str = "PgBr_LIN_8xxxx_Linear_OhneDiagramm.png";
                                break;
                            }
                            str = "PgBr_LIN_Level_8xxxx_Kugeltank_OhneDiagramm.png";
                            break;
                    }
                }
                else
                {
                    switch (variable.ValueStr)
                    {
                        case "0":
                            str = instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == 5 ? "PgBr_LIN_8xxxx_Linear_Grau.png" : "PgBR_LIN_5xx8x_Linear.png";
                            break;
                        case "1":
                        case "2":
                            str = "PgBR_LIN_5xx8x_Kugeltank_OhneDiagramm.png";
                            break;
                        case "3":
                            str = "PgBr_LIN_8xxxx_Rad_Grau.png";
                            break;
                        case "5":
                            str = "PgBR_LIN_5xx8x_Venturi_Korrektur.png";
                            break;
                        case "6":
                            str = "PgBR_LIN_5xx8x_Palmer_Korrektur.png";
                            break;
                        case "8":
                            str = "PgBR_LIN_5xx8x_VNotch_Korrektur.png";
                            break;
                        case "9":
                            str = "PgBr_LIN_8xxxx_BiLinear_Grau.png";
                            break;
                        case "10":
                            str = "PgBr_LIN_8xxxx_BiRad_Grau.png";
                            break;
                        default:
                            // Default: electronic differential flow uses the linear picture, other
                            // flow the Venturi picture, and everything else the spherical tank
                            // picture.
                            str = !isElDif || instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt != 5 ? (instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == 5 ? "PgBR_LIN_5xx8x_Venturi_Korrektur_OhneDiagramm.png" : "PgBR_LIN_5xx8x_Kugeltank_OhneDiagramm.png") : "PgBr_LIN_8xxxx_Linear_OhneDiagramm.png";
                            break;
                    }
                }
            }
            return str;
        }

        [DtmFunction("LinearisierungFlex80")]
        public static string LinearisierungFlex80(
            InstanceVariables instData,
            DtmContext context)
        {
            InstanceVariable variable = instData.GetVariable("LinearisationTypeSel");
            string str;
            if (variable.ValueInt >= 128)
            {
                str = "PGFX_LIN_3X08X_KUGELTANK_OHNEDIAGRAMM.PNG";
            }
            else
            {
                string plattform = "FX";
                string deviceTypeNo = "3x08x";
                string diagram;
                switch (variable.ValueStr)
                {
                    case "0":
                        diagram = "Linear";
                        break;
                    case "1":
                        diagram = "LiegenderRundtank";
                        break;
                    case "2":
                        diagram = "Kugeltank";
                        break;
                    case "3":
                        diagram = "Rad";
                        break;
                    case "5":
                        diagram = "Venturi";
                        break;
                    case "6":
                        diagram = "Palmer";
                        break;
                    case "8":
                        diagram = "VNotch";
                        break;
                    case "9":
                        diagram = "BiLinear";
                        break;
                    case "10":
                        diagram = "BiRad";
                        break;
                    default:
                        diagram = "Kugeltank_OhneDiagramm";
                        break;
                }
                // Example: curve type "3" gives "PgFX_LIN_3x08x_Rad.png".
                str = "Pg" + plattform + "_LIN_" + deviceTypeNo + "_" + diagram + ".png";
            }
            return str;
        }

        [DtmFunction("LinearisierungFmcw")]
        public static string LinearisierungFmcw(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            // Only this generator handles "None" itself; it returns an empty name before reading
            // any variable.
            if (pictureType == "None")
                return string.Empty;
            InstanceVariable variable = instData.GetVariable("LinarizationCurve_CurveType");
            string plattform = "PS";
            string deviceTypeNo = "1x169";
            string diagramm = "Linear";
            if (instData.GetVariable("Application_MediumType").ValueInt == 1)
            {
                switch (variable.ValueStr)
                {
                    case "0":
                        diagramm = "Linear_Grau";
                        break;
                    case "11":
                        diagramm = "zyl_konisch";
                        break;
                    case "12":
                        diagramm = "quad_pyramide";
                        break;
                    case "13":
                        diagramm = "quad_schraeg";
                        break;
                    case "128":
                        // Curve 128 shows the free-programmable picture on "Standard" pages and
                        // the table picture elsewhere.
                        diagramm = pictureType != "Standard" ? "Tabelle_1" : "FreiProgrammierbar";
                        break;
                    default:
                        diagramm = "Linear_OhneDiagramm";
                        break;
                }
            }
            else if (instData.GetVariable("Application_MediumType").ValueInt == 0)
            {
                deviceTypeNo = "1x164";
                switch (variable.ValueStr)
                {
                    case "0":
                        diagramm = "Linear";
                        break;
                    case "1":
                        diagramm = "LiegenderRundtank";
                        break;
                    case "2":
                        diagramm = "Kugeltank";
                        break;
                    case "5":
                        diagramm = "Venturi";
                        break;
                    case "6":
                        diagramm = "Palmer";
                        break;
                    case "8":
                        diagramm = "VNotch";
                        break;
                    case "128":
                        diagramm = pictureType != "Standard" ? "Tabelle_1" : "FreiProgrammierbar";
                        break;
                    default:
                        diagramm = "Linear_OhneDiagramm";
                        break;
                }
            }
            return "Pg" + plattform + "_LIN_" + deviceTypeNo + "_" + diagramm + ".png";
        }

        [DtmFunction("Linearisierung")]
        public static string Linearisierung(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            InstanceVariable variable = instData.GetVariable("LinearisationTypeSel");
            string str1 = zalvarenSubDeviceId.TypePictureNameKey;
            string str2;
            string deviceTypeNo = "1x06x";
            string str3 = "Linear";
            // From 128 up the picture depends only on measuring type.
            if (variable.ValueInt >= 128)
            {
                switch (zalvarenSubDeviceId.MeasType)
                {
                    case ZalvarenSubDeviceId.MeasuringTypes.son:
                        str2 = "PGSN_LIN_2X06X_KUGELTANK.PNG";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.cap:
                        str2 = "PGCL_LIN_6X06X_KUGELTANK.PNG";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.flex:
                        str2 = "PGFX_LIN_3X08X_LINEAR_OHNEDIAGRAMM.PNG";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                    case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                    case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                        str2 = "PGBR_LIN_5XX8X_KUGELTANK.PNG";
                        break;
                    default:
                        str2 = "PGXX_LIN_UNIVERSELL_KUGELTANK.PNG";
                        break;
                }
            }
            else if (zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barDif && instData.GetVariable("ApplicationTypeSel").ValueInt == 2)
            {
                switch (variable.ValueStr)
                {
                    case "0":
                        str3 = "PgBr_Lin_8xxxx_linear";
                        break;
                    case "3":
                        str3 = "PgBr_Lin_8xxxx_Rad";
                        break;
                    case "9":
                        str3 = "PgBr_Lin_8xxxx_BiLinear";
                        break;
                    case "10":
                        str3 = "PgBr_Lin_8xxxx_BiRad";
                        break;
                }
                str2 = str3 + ".png";
            }
            else if (zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barDif && instData.GetVariable("ApplicationTypeSel").ValueInt == 1)
            {
                str3 = "PgBr_Lin_8xxxx_DIFF";
                switch (variable.ValueStr)
                {
                    case "0":
                        str3 = "PgBr_LIN_8xxxx_DIFF";
                        break;
                    case "1":
                        str3 = "PgBr_LIN_8xxxx_DIFF_liegenderRundtank";
                        break;
                    case "2":
                        str3 = "PgBr_LIN_8xxxx_DIFF_Kugeltank";
                        break;
                }
                str2 = str3 + ".png";
            }
            else if (zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barDif && instData.GetVariable("ApplicationTypeSel").ValueInt == 0)
            {
                switch (variable.ValueStr)
                {
                    case "0":
                        str3 = "PgBr_Lin_8xxxx_Level";
                        break;
                    case "1":
                        str3 = "PgBr_Lin_Level_8xxxx_LiegenderRundtank";
                        break;
                    case "2":
                        str3 = "PgBr_Lin_Level_8xxxx_Kugeltank";
                        break;
                }
                str2 = str3 + ".png";
            }
            else
            {
                // Generic path: example flex P3 in the assistant with curve "2" gives
                // "Pg<key>_LIN_3x08x_Kugeltank_OhneDiagramm.png", with the key from the sub-device
                // id.
                string diagramSpecific = string.Empty;
                switch (variable.ValueStr)
                {
                    case "0":
                        str3 = "Linear";
                        break;
                    case "1":
                        str3 = "LiegenderRundtank";
                        break;
                    case "2":
                        str3 = "Kugeltank";
                        break;
                    case "3":
                        str3 = "Rad";
                        break;
                    case "5":
                        str3 = "Venturi";
                        break;
                    case "6":
                        str3 = "Palmer";
                        break;
                    case "8":
                        str3 = "VNotch";
                        break;
                    case "9":
                        str3 = "BiLinear";
                        break;
                    case "10":
                        str3 = "BiRad";
                        break;
                    default:
                        str3 = "Linear";
                        break;
                }
                switch (zalvarenSubDeviceId.MeasType)
                {
                    case ZalvarenSubDeviceId.MeasuringTypes.son:
                        deviceTypeNo = "2x06x";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.cap:
                        deviceTypeNo = "6x06x";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.flex:
                        if (zalvarenSubDeviceId.Plattform == "P3")
                        {
                            deviceTypeNo = "3x08x";
                            if (pictureType == "Assistant")
                            {
                                diagramSpecific = "_OhneDiagramm";
                                break;
                            }
                            break;
                        }
                        deviceTypeNo = "3x06x";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.puls:
                        deviceTypeNo = "1x06x";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                    case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                        deviceTypeNo = "5x06x";
                        if (zalvarenSubDeviceId.DeviceTypeNo == "150")
                            deviceTypeNo = "5x150";
                        // The 66/67 pictures exist only for these three curves; others keep the
                        // 5x06x or 5x150 part.
                        if ((zalvarenSubDeviceId.DeviceTypeNo == "66" || zalvarenSubDeviceId.DeviceTypeNo == "67") && (str3 == "Linear" || str3 == "LiegenderRundtank" || str3 == "Kugeltank"))
                        {
                            deviceTypeNo = "5x066";
                            break;
                        }
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                        deviceTypeNo = "8xxxx";
                        break;
                }
                str2 = "Pg" + str1 + "_LIN_" + deviceTypeNo + "_" + str3 + diagramSpecific + ".png";
            }
            return str2;
        }

        [DtmFunction("PictureGeneratorPowerManagement")]
        public static string PictureGeneratorPowerManagement(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "PgPMOBILE2_PowerManagement.png";
            switch (instData.GetVariable("PmContinous").ValueInt)
            {
                case 0:
                    str = "PgPMOBILE2_PowerManagement.png";
                    break;
                case 1:
                    str = "PgPMOBILE2_PowerManagement.png";
                    break;
                case 2:
                    str = "PgPMOBILE2_PowerManagementCombi.png";
                    break;
            }
            return str;
        }

        [DtmFunction("PictureGeneratorMetV2AssiOutputsRelayAssi")]
        public static string PictureGeneratorMetV2AssiOutputsRelayAssi(
            InstanceVariables instData,
            DtmContext context,
            string imageType,
            int blockNo)
        {
            // Only MetV2 namespaces have relay pictures; other namespaces get an empty name.
            MetV2Functions byNamespace = DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace) as MetV2Functions;
            if (byNamespace == null)
                return "";
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null, blockNo, (Parameters)null);
            string str = "";
            int valueInt1 = arg.Variables.GetVariable("AbSourceBlock", "AB", blockNo).ValueInt;
            // The application type comes from the FB block that feeds this relay's AB block; 10
            // chooses the pump-well variants.
            int valueInt2 = arg.Variables.GetVariable("FbApplicationType", "FB", valueInt1).ValueInt;
            switch (arg.Variables.GetVariable("AbRelaisModeLocalSel", "AB", blockNo).ValueInt)
            {
                case 0:
                    str = "leer.bmp";
                    break;
                case 1:
                    str = "M-REL-Ovp.png";
                    break;
                case 2:
                    str = "M-REL-Drp.png";
                    break;
                case 3:
                    str = "M-REL-WinOn.png";
                    break;
                case 4:
                    str = "M-REL-WinOff.png";
                    break;
                case 5:
                    str = "M-REL-TendR.png";
                    break;
                case 6:
                    str = "M-REL-TendF.png";
                    break;
                case 12:
                    str = "M-REL-FlowPulse.png";
                    break;
                case 13:
                    str = "M-REL-ProbePulse.png";
                    break;
                case 14:
                    str = valueInt2 != 10 ? "M-MET-Ass-Pump-Tank-fuellen-2.png" : "M-MET-Ass-Pump-fuellen-2.png";
                    break;
                case 15:
                    str = !byNamespace.IsAbPumpWeatherGroup(arg) ? (valueInt2 != 10 ? "M-MET-Ass-Pump-Tank-leeren-2.png" : "M-MET-Ass-Pump-leeren-2.png") : (valueInt2 != 10 ? "Assistent-09-07-Pumpensteuerung-Schoenwetterpumpe.png" : "M-MET-Ass-Pump-HiHi.png");
                    break;
                case 16:
                    str = valueInt2 != 10 ? "M-MET-Ass-Pump-Tank-fuellen-2.png" : "M-MET-Ass-Pump-fuellen-2.png";
                    break;
                case 17:
                    str = !byNamespace.IsAbPumpWeatherGroup(arg) ? (valueInt2 != 10 ? "M-MET-Ass-Pump-Tank-leeren-2.png" : "M-MET-Ass-Pump-leeren-2.png") : (valueInt2 != 10 ? "Assistent-09-07-Pumpensteuerung-Schoenwetterpumpe.png" : "M-MET-Ass-Pump-HiHi.png");
                    break;
            }
            return str;
        }

        [DtmFunction("PictureGeneratorMetV2AssiOutputsRelayMonitoring")]
        public static string PictureGeneratorMetV2AssiOutputsRelayMonitoring(
            InstanceVariables instData,
            DtmContext context,
            string imageType,
            int blockNo)
        {
            return PagePictureFiles.PictureGeneratorMetV2AssiOutputsRelayAssi(instData, context, imageType, blockNo);
        }

        [DtmFunction("PictureGeneratorMetV2AssiOutputsRelaySwitchingPointAssi")]
        public static string PictureGeneratorMetV2AssiOutputsRelaySwitchingPointAssi(
            InstanceVariables instData,
            DtmContext context,
            string imageType,
            int blockNo)
        {
            int relayBlockIndex = 8;
            int num1 = blockNo;
            MetV2Functions metV2Functions = new MetV2Functions();
            DtmMethodArgument arg1 = new DtmMethodArgument(instData, context, (TextProvider)null);
            int valueInt1 = instData.GetVariable("MaxRelaisCount").ValueInt;
            // Searches all relays for the last pump-control relay fed by this block; if none is
            // found the relay block 8 is used.
            for (int index = 1; index <= valueInt1; ++index)
            {
                int num2 = metV2Functions.BlockNoFromItemNo(index, "AB", "relais", arg1.Context.DeviceTypeId);
                InstanceVariable sourceBlock = arg1.Variables.GetVariable("AbSourceBlock", "AB", num2);
                if (metV2Functions.IsRelayPumpControl(arg1, num2) && sourceBlock.ValueInt == num1)
                    relayBlockIndex = num2;
            }
            return PagePictureFiles.PictureGeneratorMetV2AssiOutputsRelayAssi(instData, context, imageType, relayBlockIndex);
        }

        [DtmFunction("PictureGeneratorMetV2AssiOutputsRelayPumpWeatherPoint")]
        public static string PictureGeneratorMetV2AssiOutputsRelayPumpWeatherPoint(
            InstanceVariables instData,
            DtmContext context,
            string imageType,
            int blockNo)
        {
            return PagePictureFiles.PictureGeneratorMetV2AssiOutputsRelayAssi(instData, context, imageType, blockNo);
        }

        public static string PictureGeneratorStromMetV2(
            InstanceVariables instData,
            DtmContext context,
            string imageType,
            int blockNo)
        {
            string str = "";
            switch (instData.GetVariable("AbCurrentModeSel", "AB", blockNo).ValueInt)
            {
                case 12:
                    str = "M-REL-FlowPulse.png";
                    break;
                case 13:
                    str = "M-REL-ProbePulse.png";
                    break;
                case 33:
                    str = "M-Current_4_20.png";
                    break;
                case 34:
                    str = "M-Current_0_20.png";
                    break;
                case 35:
                    str = "M-Current_20_4.png";
                    break;
                case 36:
                    str = "M-Current_20_0.png";
                    break;
            }
            return str;
        }

        /// <summary>
        /// These attribute names include spaces and text, so the DtmFunction name need not match
        /// the method name that reflection looks up.
        /// </summary>
        [DtmFunction("Puls2x: Bild für Seite Statussignale")]
        public static string PictureGeneratorStateSignalsPuls2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "PgPSC11_StateSignals.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    str = "PgPS11_StateSignals.png";
                    break;
                case "111":
                    str = "PgPSC11_StateSignals.png";
                    break;
                case "120":
                    str = "PgPS21_StateSignals.png";
                    break;
                case "121":
                    str = "PgPSC11_StateSignals.png";
                    break;
            }
            return str;
        }

        [DtmFunction("Puls2x: Bild für Seite Abgleich")]
        public static string PictureGeneratorAdjPuls2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "PgPSC11_ADJ.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    str = "PgPS11_ADJ.png";
                    break;
                case "111":
                    str = "PgPSC11_ADJ.png";
                    break;
                case "120":
                    str = "PgPS21_ADJ.png";
                    break;
                case "121":
                    str = "PgPSC11_ADJ.png";
                    break;
            }
            return str;
        }

        [DtmFunction("Puls2x: Bild für allgemeine Seiten ")]
        public static string PictureGeneratorDevicePuls2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "PgPSC11_GS.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    str = "PgPS11_GS.png";
                    break;
                case "111":
                    str = "PgPSC11_GS.png";
                    break;
                case "120":
                    str = "PgPS21_GS.png";
                    break;
                case "121":
                    str = "PgPSC11_GS.png";
                    break;
            }
            return str;
        }

        [DtmFunction("Puls2x: Bild für Seite Einheiten")]
        public static string PictureGeneratorUnitsPuls2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "PgPSC11_GS.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    str = "PgPS11_GS.png";
                    break;
                case "111":
                    str = "PgPSC11_GS.png";
                    break;
                case "120":
                    str = "PgPS21_GS.png";
                    break;
                case "121":
                    str = "PgPSC11_GS.png";
                    break;
            }
            return str;
        }

        [DtmFunction("Puls2x: Bild für Seite Zugriffschutz")]
        public static string PictureGeneratorPinPuls2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "PgPSC11_Pin.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    str = "PgPS11_Pin.png";
                    break;
                case "111":
                    str = "PgPSC11_Pin.png";
                    break;
                case "112":
                    str = "L-Picture-A23.png";
                    break;
                case "120":
                    str = "PgPS21_Pin.png";
                    break;
                case "121":
                    str = "PgPSC11_Pin.png";
                    break;
                case "260":
                    str = "PgPS_Pin_1x06x.png";
                    break;
            }
            return str;
        }

        [DtmFunction("Puls2x: Bild für Seite HART Variablen")]
        public static string PictureGeneratorHartVarPuls2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "PgPSC11_Hart.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    str = "PgPS11_Hart.png";
                    break;
                case "111":
                    str = "PgPSC11_Hart.png";
                    break;
                case "120":
                    str = "PgPS21_Hart.png";
                    break;
                case "121":
                    str = "PgPSC11_Hart.png";
                    break;
            }
            return str;
        }

        [DtmFunction("Puls2x: Bild für Seite Reset")]
        public static string PictureGeneratorResetPuls2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "PgPSC11_Reset.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    str = "PgPS11_Reset.png";
                    break;
                case "111":
                    str = "PgPSC11_Reset.png";
                    break;
                case "120":
                    str = "PgPS21_Reset.png";
                    break;
                case "121":
                    str = "PgPSC11_Reset.png";
                    break;
            }
            return str;
        }

        [DtmFunction("Puls2x: Bild für Seite Info")]
        public static string PictureGeneratorInfoPuls2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "PgPSC11_Info.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    str = "PgPS11_Info.png";
                    break;
                case "111":
                    str = "PgPSC11_Info.png";
                    break;
                case "120":
                    str = "PgPS21_Info.png";
                    break;
                case "121":
                    str = "PgPSC11_Info.png";
                    break;
            }
            return str;
        }

        [DtmFunction("Puls2x: Bild für Seite Störsignalausblendung")]
        public static string PictureGeneratorFalseSignalPuls2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "PgPSC11_STSIG.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    str = "PgPS11_STSIG.png";
                    break;
                case "111":
                    str = "PgPSC11_STSIG.png";
                    break;
                case "120":
                    str = "PgPS21_STSIG.png";
                    break;
                case "121":
                    str = "PgPSC11_STSIG.png";
                    break;
            }
            return str;
        }

        [DtmFunction("Puls2x: Bild für Seite Linearisierung")]
        public static string LinearisierungPuls2x(
            InstanceVariables instData,
            DtmContext context,
            string imageType,
            int blockNo,
            List<OverlayPictureSource> overlay,
            string generatorId,
            PictureLabelInfos overlayLabels,
            bool assistantMode)
        {
            return PagePictureFiles.PictureOverlayGenerator(instData, context, imageType, blockNo, overlay, "Linearisierung", overlayLabels, assistantMode);
        }

        [DtmFunction("Bar1x: Bild für Seite Offsetkorrektur")]
        public static string PictureGeneratorSensorMountingBar1x(
            InstanceVariables instData,
            DtmContext context)
        {
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            P3Bar1xFunctions p3Bar1xFunctions = new P3Bar1xFunctions();
            string str;
            if (p3Bar1xFunctions.DisplayVisible(arg))
                str = "PgBR3x_Lagekorrektur_5x11x.png";
            else
                str = "PgBR2x_Lagekorrektur_5x11x.png";
            return str;
        }

        [DtmFunction("Bar1x: Bild für allgemeine Seiten")]
        public static string PictureGeneratorDeviceBar1x(
            InstanceVariables instData,
            DtmContext context)
        {
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            P3Bar1xFunctions p3Bar1xFunctions = new P3Bar1xFunctions();
            string str;
            if (p3Bar1xFunctions.DisplayVisible(arg))
                str = "PgBR3x_MeasurementLoopName_5x11x.png";
            else
                str = "PgBR2x_MeasurementLoopName_5x11x.png";
            return str;
        }

        [DtmFunction("Bar1x: Bild für Seite Reset")]
        public static string PictureGeneratorResetBar1x(
            InstanceVariables instData,
            DtmContext context)
        {
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            P3Bar1xFunctions p3Bar1xFunctions = new P3Bar1xFunctions();
            string str;
            if (p3Bar1xFunctions.DisplayVisible(arg))
                str = "PgBR3x_Reset_5x11x.png";
            else
                str = "PgBR2x_Reset_5x11x.png";
            return str;
        }

        [DtmFunction("Bar1x: Bild für Seite Info")]
        public static string PictureGeneratorInfoBar1x(
            InstanceVariables instData,
            DtmContext context)
        {
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            P3Bar1xFunctions p3Bar1xFunctions = new P3Bar1xFunctions();
            string str;
            if (p3Bar1xFunctions.DisplayVisible(arg))
                str = "PgBR3x_Info_5x11x.png";
            else
                str = "PgBR2x_Info_5x11x.png";
            return str;
        }

        [DtmFunction("Bar1x: Bild für Seite Service")]
        public static string PictureGeneratorServiceBar1x(
            InstanceVariables instData,
            DtmContext context)
        {
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            P3Bar1xFunctions p3Bar1xFunctions = new P3Bar1xFunctions();
            string str;
            if (p3Bar1xFunctions.DisplayVisible(arg))
                str = "PgBR3x_Service_5x11x.png";
            else
                str = "PgBR2x_Service_5x11x.png";
            return str;
        }

        [DtmFunction("Bar1x: Bild für Seite Zugriffschutz")]
        public static string PictureGeneratorPinBar1x(
            InstanceVariables instData,
            DtmContext context)
        {
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            P3Bar1xFunctions p3Bar1xFunctions = new P3Bar1xFunctions();
            string str;
            if (p3Bar1xFunctions.DisplayVisible(arg))
                str = "PgBR3x_AccessProtection_5x11x.png";
            else
                str = "PgBR1x_AccessProtection_5x11x.png";
            return str;
        }

        [DtmFunction("Bar1x: Bild für Seite Display")]
        public static string PictureGeneratorDisplayBar1x(
            InstanceVariables instData,
            DtmContext context)
        {
            string str1 = "";
            P3Bar1xFunctions p3Bar1xFunctions = new P3Bar1xFunctions();
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            bool flag = p3Bar1xFunctions.IsThreeWireVersion(arg);
            switch (instData.GetVariable("DisplayConfig_PictureSelection").ValueInt)
            {
                case 10001:
                    str1 = !flag ? "PgBR3x_DIS_View1.png" : "PgBR3x_DIS_View4.png";
                    break;
                case 10002:
                    str1 = !flag ? "PgBR3x_DIS_View2.png" : "PgBR3x_DIS_View4.png";
                    break;
                case 10003:
                    str1 = !flag ? "PgBR3x_DIS_View3.png" : "PgBR3x_DIS_View4.png";
                    break;
            }
            return str1;
        }

        [DtmFunction("Bar1x: Bild für Seite Ausgang")]
        public static string PictureGeneratorSwitchingOutputBar1x(
            InstanceVariables instData)
        {
            return PagePictureFiles.PictureGeneratorSwitchingOutputBar1x(instData, "0");
        }

        [DtmFunction("Bar1x: Bild für Seite Ausgang")]
        public static string PictureGeneratorSwitchingOutput1Bar1x(
            InstanceVariables instData)
        {
            return PagePictureFiles.PictureGeneratorSwitchingOutputBar1x(instData, "1");
        }

        [DtmFunction("Bar1x: Bild für Seite Ausgang")]
        public static string PictureGeneratorSwitchingOutput2Bar1x(
            InstanceVariables instData)
        {
            return PagePictureFiles.PictureGeneratorSwitchingOutputBar1x(instData, "2");
        }

        [DtmFunction("Bar1x: Bild für Seite Ausgang")]
        public static string PictureGeneratorSwitchingOutputBar1x(
            InstanceVariables instData,
            string switchingOutput)
        {
            string str1 = "";
            string str2 = "";
            string str3 = "";
            string str4 = "";
            // Outputs "0" and "1" both use switch 1. Any other output leaves the variable names
            // empty.
            if (switchingOutput == "0" || switchingOutput == "1")
            {
                str2 = "VDMAOutputMode1_mode";
                int valueInt = instData.GetVariable(str2).ValueInt;
                if (valueInt == 0 || valueInt == 1)
                {
                    str3 = "ConfigurationSwitch1_HNx_OnDelayTime_s";
                    str4 = "ConfigurationSwitch1_HNx_OffDelayTime_s";
                }
                else
                {
                    str3 = "ConfigurationSwitch1_FNx_OnDelayTime_s";
                    str4 = "ConfigurationSwitch1_FNx_OffDelayTime_s";
                }
            }
            else if (switchingOutput == "2")
            {
                str2 = "VDMAOutputMode2_mode";
                int valueInt = instData.GetVariable(str2).ValueInt;
                if (valueInt == 0 || valueInt == 1)
                {
                    str3 = "ConfigurationSwitch2_HNx_OnDelayTime_s";
                    str4 = "ConfigurationSwitch2_HNx_OffDelayTime_s";
                }
                else
                {
                    str3 = "ConfigurationSwitch2_FNx_OnDelayTime_s";
                    str4 = "ConfigurationSwitch2_FNx_OffDelayTime_s";
                }
            }
            // Two-character key: on-delay then off-delay, "1" when the delay is above 0. Example:
            // on 0 s and off 2 s gives "01", picture 4.
            string str5 = "";
            if (instData.GetVariable(str3).ValueInt > 0)
                str5 += "1";
            else
                str5 += "0";
            if (instData.GetVariable(str4).ValueInt > 0)
                str5 += "1";
            else
                str5 += "0";
            switch (instData.GetVariable(str2).ValueInt)
            {
                case 0:
                case 1:
                    switch (str5)
                    {
                        case "00":
                            str1 = "PgBR1x_Schaltausgang_Hysterese1.png";
                            break;
                        case "10":
                            str1 = "PgBR1x_Schaltausgang_Hysterese2.png";
                            break;
                        case "01":
                            str1 = "PgBR1x_Schaltausgang_Hysterese4.png";
                            break;
                        case "11":
                            str1 = "PgBR1x_Schaltausgang_Hysterese3.png";
                            break;
                    }
                    break;
                case 2:
                case 3:
                    switch (str5)
                    {
                        case "00":
                            str1 = "PgBR1x_Schaltausgang_Window1.png";
                            break;
                        case "10":
                            str1 = "PgBR1x_Schaltausgang_Window2.png";
                            break;
                        case "01":
                            str1 = "PgBR1x_Schaltausgang_Window4.png";
                            break;
                        case "11":
                            str1 = "PgBR1x_Schaltausgang_Window3.png";
                            break;
                    }
                    break;
            }
            return str1;
        }

        [DtmFunction("Point2x: Bild für Seite Anwendung u. Medium")]
        public static string PictureGeneratorApplicationPoint2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "";
            switch (instData.GetVariable("ApplicationImpedanceMeasure_Application").ValueInt)
            {
                case 0:
                    str = "PgPOINT_APP_LimitLevelDetection_MinMax_2x.png";
                    break;
                case 1:
                    str = "PgPOINT_APP_LimitLevelDetection_Overfill_2x.png";
                    break;
                case 2:
                    str = "PgPOINT_APP_LimitLevelDetection_DryRun_2x.png";
                    break;
                case 3:
                    str = "PgPOINT_APP_MediumDifferentiationInterfaceDetection__2x.png";
                    break;
                case 4:
                    str = "PgPOINT_APP_FoamDetection_2x.png";
                    break;
            }
            return str;
        }

        [DtmFunction("Point2x: Bild für Seite Stromausgang")]
        public static string PictureGeneratorCurrentOutputPoint2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "";
            int valueInt1 = instData.GetVariable("ConfigurationCurrentOutput_ErrorCurrentType").ValueInt;
            switch (instData.GetVariable("ConfigurationCurrentOutput_GradientType").ValueInt)
            {
                case 0:
                    if (valueInt1 == 0)
                    {
                        str = "PgXX_8-16-38.png";
                        break;
                    }
                    str = "PgXX_8-16-21.png";
                    break;
                case 1:
                    if (valueInt1 == 0)
                    {
                        str = "PgXX_16-8-38.png";
                        break;
                    }
                    str = "PgXX_16-8-21.png";
                    break;
            }
            return str;
        }

        [DtmFunction("Puls2x: Bild für Seite Stromausgang")]
        public static string PictureGeneratorStromFmcwV2(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "";
            int num1 = 1;
            // Without LoopCurrentMode the current is treated as not fixed.
            if (instData.Exists("LoopCurrentMode"))
                num1 = instData.GetVariable("LoopCurrentMode").ValueInt;
            int valueInt1 = instData.GetVariable("MainCurrentOutput_Configuration1_GradientType").ValueInt;
            int valueInt2 = instData.GetVariable("MainCurrentOutput_Configuration1_CurrentLimits").ValueInt;
            if (num1 != 0)
            {
                switch (valueInt1)
                {
                    case 0:
                        // Limits 0 show the 3.8/20.2 range picture, others 4/20.
                        str = valueInt2 != 0 ? "PGXX_CURRENT_4_20.PNG" : "PGXX_CURRENT_38_202.PNG";
                        break;
                    case 1:
                        str = valueInt2 != 0 ? "PGXX_CURRENT_20_4.PNG" : "PGXX_CURRENT_202_38.PNG";
                        break;
                }
            }
            else
                str = "PGXX_CURRENT_FIXED.PNG";
            return str;
        }

        [DtmFunction("Puls 6X: Bild für Seite Stromausgang")]
        public static string PictureGeneratorStrom2FmcwV2(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = "";
            int valueInt1 = instData.GetVariable("AnalogChannel2_CurrentOutputData_GradientType").ValueInt;
            int valueInt2 = instData.GetVariable("AnalogChannel2_CurrentOutputData_CurrentLimits").ValueInt;
            switch (valueInt1)
            {
                case 0:
                    str = valueInt2 != 0 ? "PGXX_CURRENT_4_20.PNG" : "PGXX_CURRENT_38_202.PNG";
                    break;
                case 1:
                    str = valueInt2 != 0 ? "PGXX_CURRENT_20_4.PNG" : "PGXX_CURRENT_202_38.PNG";
                    break;
            }
            return str;
        }

        [DtmFunction("PictureGeneratorLinCalcFadingOut")]
        public static string PictureGeneratorLinCalcFadingOut(
            InstanceVariables instData,
            DtmContext context)
        {
            string str = string.Empty;
            str = "TankAbglSt.png";
            // Only vessel type 2 uses the inclination picture; other vessels get the plain tank
            // picture.
            if (instData.GetVariable("LinAssist_VesselType").ValueInt == 2)
                str = !(instData.GetVariable("LinAssist_VesselSizeInclinationAngle").ValueDbl > 0.0) ? "PgXX_NotInclined_Fading_out_range_Assi.png" : "PgXX_Inclined_Fading_out_range_Assi_.png";
            return str;
        }

        [DtmFunction("PictureGeneratorLinCalcCenter")]
        public static string PictureGeneratorLinCalcCenter(
            InstanceVariables instData,
            DtmContext context)
        {
            TankDefinitionBase fromVariables = TankDefinitionBase.GetTankFromVariables(instData, false, context);
            string str = string.Empty;
            if (fromVariables is TankDefinitionLy)
                str = "tankCLy.png";
            else if (fromVariables is TankDefinitionSphere)
                str = "spherical.png";
            else if (fromVariables is TankDefinitionSt)
                str = (fromVariables as TankDefinitionSt).OptionHeight != 0 ? "tankCSt.png" : "tankCSt2.png";
            else
                str = "tankCSt.png";
            return str;
        }

        [DtmFunction("PictureGeneratorLinCalcUpperEnd")]
        public static string PictureGeneratorLinCalcUpperEnd(
            InstanceVariables instData,
            DtmContext context)
        {
            TankDefinitionBase fromVariables = TankDefinitionBase.GetTankFromVariables(instData, false, context);
            string str = string.Empty;
            // Any tank that is not TankDefinitionSt is cast to TankDefinitionLy; a sphere tank
            // makes that cast null and throws.
            switch ((!(fromVariables is TankDefinitionSt) ? (fromVariables as TankDefinitionLy).top.Bodentyp : (fromVariables as TankDefinitionSt).top.Bodentyp))
            {
                case TankEnd.CapType.Dkloepper:
                case TankEnd.CapType.Dkorb:
                case TankEnd.CapType.D6608:
                    str = "kloepper";
                    break;
                case TankEnd.CapType.Dflach:
                    str = "flat";
                    break;
                case TankEnd.CapType.Dkugel:
                    str = "sphere";
                    break;
                case TankEnd.CapType.Dkegel:
                    str = "cone";
                    break;
                case TankEnd.CapType.DSchraeg:
                    str = "slope";
                    break;
            }

            // The suffix case differs by tank class, "Top.png" versus "top.png".
            return str + (fromVariables is TankDefinitionSt ? "Top.png" : "top.png");
        }

        [DtmFunction("PictureGeneratorLinCalcLowerEnd")]
        public static string PictureGeneratorLinCalcLowerEnd(
            InstanceVariables instData,
            DtmContext context)
        {
            TankDefinitionBase fromVariables = TankDefinitionBase.GetTankFromVariables(instData, false, context);
            string str = string.Empty;
            switch ((!(fromVariables is TankDefinitionSt) ? (fromVariables as TankDefinitionLy).bottom.Bodentyp : (fromVariables as TankDefinitionSt).bottom.Bodentyp))
            {
                case TankEnd.CapType.Dkloepper:
                case TankEnd.CapType.Dkorb:
                case TankEnd.CapType.D6608:
                    str = "kloepper";
                    break;
                case TankEnd.CapType.Dflach:
                    str = "flat";
                    break;
                case TankEnd.CapType.Dkugel:
                    str = "sphere";
                    break;
                case TankEnd.CapType.Dkegel:
                    str = "cone";
                    break;
                case TankEnd.CapType.DSchraeg:
                    str = "slope";
                    break;
            }

            return str + "Bottom.png";
        }

        [DtmFunction("PictureGeneratorLinCalcEmptyDistance")]
        public static string PictureGeneratorLinCalcEmptyDistance(
            InstanceVariables instData,
            DtmContext context,
            string pictureType,
            int blockNo)
        {
            string str = string.Empty;
            bool flag = instData.GetVariable("LinAssist_VesselType").ValueInt == 3;
            int num;
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            // For non-Met8xx devices the sensor type is fixed, 5 for flex and 4 otherwise; vessel
            // type 3 selects the spherical variants.
            if (DtmMethodsBase.GetFunctionsByNamespace(arg.Context.FunctionNameSpace).IsMet8xx(arg))
                num = instData.GetVariable("FbSensorType", "FB", blockNo).ValueInt;
            else
                num = P3Functions.IsFlex(new ZalvarenSubDeviceId(arg.Context.DeviceTypeId)) ? 5 : 4;
            switch (num)
            {
                case 1:
                case 2:
                    str = "PgBR_LIN_5xx8x_Kugeltank_OhneDiagramm.png";
                    break;
                case 4:
                    str = flag ? "PgPS_ADJ_1x169_EmptyDist_Sph_Assi.png" : "PgPS_ADJ_1x169_EmptyDist_Assi.png";
                    break;
                case 5:
                case 14:
                    str = flag ? "PgFX_ADJ_3x08x_EmptyDist_Sph_Assi.png" : "PgFX_ADJ_3x08x_EmptyDist_Assi.png";
                    break;
            }
            return str;
        }

        [DtmFunction("PictureGeneratorLinCalcSocketCorrection")]
        public static string PictureGeneratorLinCalcSocketCorrection(
            InstanceVariables instData,
            DtmContext context)
        {
            // The tank is built only for its side effects or checks; the picture is fixed.
            TankDefinitionBase.GetTankFromVariables(instData, false, context);
            return "PgBR_LIN_5xx8x_Kugeltank_OhneDiagramm.png";
        }

        [DtmFunction("PictureGeneratorLinCalcHorizontalTankLevel")]
        public static string PictureGeneratorLinCalcHorizontalTankLevel(
            InstanceVariables instData,
            DtmContext context)
        {
            TankDefinitionBase.GetTankFromVariables(instData, false, context);
            return "PgXX_Inclined_Level_Assi.png";
        }

        [DtmFunction("PictureGeneratorLinCalcHorizontalTankPressure")]
        public static string PictureGeneratorLinCalcHorizontalTankPressure(
            InstanceVariables instData,
            DtmContext context)
        {
            TankDefinitionBase.GetTankFromVariables(instData, false, context);
            return "PgXX_Inclined_Pressure_Assi.png";
        }

        [DtmFunction("PictureGeneratorLinCalcVesselType")]
        public static string PictureGeneratorLinCalcVesselType(
            InstanceVariables instData,
            DtmContext context)
        {
            switch (instData.GetVariable("LinAssist_VesselType").ValueInt)
            {
                case 1:
                    return "Lin_lager.png";
                case 2:
                    return "Lin_liegend.png";
                case 3:
                    return "Lin_kugel.png";
                case 4:
                    return "LIN_seg.png";
                default:
                    return string.Empty;
            }
        }

        [DtmFunction("PictureGeneratorLinCalcSegmented")]
        public static string PictureGeneratorLinCalcSegmented(
            InstanceVariables instData,
            DtmContext context,
            string selectedItem)
        {
            string str = string.Empty;
            if (selectedItem != null)
            {
                switch (selectedItem)
                {
                    case "box":
                        str = "segBox.png";
                        break;
                    case "cone_dn":
                        str = "segCone.png";
                        break;
                    case "cone_up":
                        str = "segCone2.png";
                        break;
                    case "cylinder":
                        str = "segCyl.png";
                        break;
                    case "pyramid_up":
                        str = "segPyr.png";
                        break;
                    case "pyramid_dn":
                        str = "segPyr2.png";
                        break;
                }
            }
            return str;
        }

        [DtmFunction("Overlay PictureGenerator")]
        public static string PictureOverlayGenerator(
            InstanceVariables instData,
            DtmContext context,
            string imageType,
            int blockNo,
            List<OverlayPictureSource> overlay,
            string generatorId,
            PictureLabelInfos overlayLabels,
            bool assistantMode)
        {
            PictureInfos data = context.PictureInfos.GetData() as PictureInfos;
            if (data == null)
                return "";
            // An id longer than 16 drops its first 15 characters, the "PictureOverlay_" prefix.
            // Example: "PictureOverlay_LinTank" becomes "LinTank". Ids of 16 characters or fewer
            // stay unchanged.
            if (generatorId.Length > 16)
                generatorId = generatorId.Substring(15);
            PictureInfo itemById = data.Items.GetItemByID(generatorId);
            if (itemById == null)
                return "";
            // Labels are copied so those added by selections do not change the stored picture
            // info.
            List<PictureLabelInfo> pictureLabelInfoList = new List<PictureLabelInfo>((IEnumerable<PictureLabelInfo>)itemById.PictureLabelItems);
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null)
            {
                BlockNo = blockNo,
                AssistantMode = assistantMode
            };
            foreach (OverlayPicture overlayPictureItem in itemById.PictureOverlayItems)
            {
                if (overlayPictureItem is OverlayPictureSelection)
                {
                    OverlayPictureSelection pictureSelection = overlayPictureItem as OverlayPictureSelection;
                    // Each selection item runs its function; the first item whose id equals the
                    // result is used, and no match adds no overlay.
                    string imageId = context.FunctionCall.InvokeFunction(pictureSelection.Function, arg, "") as string;
                    OverlayPictureSelectionItem pictureSelectionItem = pictureSelection.Items.FirstOrDefault<OverlayPictureSelectionItem>((Func<OverlayPictureSelectionItem, bool>)(item => item.ID == imageId));
                    if (pictureSelectionItem != null)
                    {
                        if (string.IsNullOrEmpty(pictureSelectionItem.PictureGenerator))
                        {
                            // Without a generator the item is a static picture whose path is its
                            // upper-cased name.
                            overlay.Add(new OverlayPictureSource()
                            {
                                Path = "PagesV2." + pictureSelectionItem.Name.ToUpperInvariant()
                            });
                        }
                        else
                        {
                            overlay.Add(new OverlayPictureSource()
                            {
                                PictureGenerator = pictureSelectionItem.PictureGenerator
                            });
                        }
                        if (pictureSelectionItem.PictureLabelItems != null)
                            pictureLabelInfoList.AddRange((IEnumerable<PictureLabelInfo>)pictureSelectionItem.PictureLabelItems);
                    }
                }
                else
                {
                    overlay.Add(new OverlayPictureSource()
                    {
                        Path = "PagesV2." + overlayPictureItem.Name.ToUpperInvariant()
                    });
                }
            }
            // Labels are written only when there are some, so overlayLabels keeps no name
            // otherwise.
            if (pictureLabelInfoList != null && pictureLabelInfoList.Count > 0)
            {
                overlayLabels.Name = generatorId;
                overlayLabels.Items.AddRange((IEnumerable<PictureLabelInfo>)pictureLabelInfoList);
            }
            // The base picture name is always empty; the result is carried in the overlay list and
            // labels.
            return "";
        }
    }
}
