/*
 * Works out which picture file a device configuration page shows, from the device's instance
 * variables and its DTM context. GetPictureName looks up a static method of this class by name
 * through reflection. It calls that method with as many leading items of a fixed argument list as
 * the method declares, and returns the method's string. Generator names that begin with
 * "PictureOverlaySelection_" or "PictureOverlay_" go to PictureOverlayGenerator instead. That
 * method fills the caller's overlay list and label set from the context's PictureInfos and returns
 * an empty string. The other methods are independent decision tables over variable values, device
 * type numbers and helper predicates, and most build file names from fixed prefixes and suffixes.
 * No state is shared beyond the one static instance that reflection uses.
 */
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

    /// <summary>
    /// Every method declared here is static; one instance exists only so that GetPictureName has a
    /// runtime type to search and an object to pass to Invoke.
    /// </summary>
    public class PagePictureFiles
    {
        /// <summary>
        /// Used by GetPictureName as the source of the declared-method list and as the Invoke
        /// target, which reflection ignores for the static methods found here.
        /// </summary>
        private static PagePictureFiles instance = new PagePictureFiles();

        /// <summary>
        /// Returns the called method's string, or null in these cases: no declared method has that
        /// name, none passes the type check, its parameter count is not 1, 2, 3, 4, 7 or 8, or the
        /// call throws. overlayPictures and overlayLabels stay null unless a seven- or
        /// eight-parameter method finishes without an exception. useDynamicPictureGenerator is set
        /// before any return, so it is defined on every path.
        /// </summary>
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
            // Only methods declared directly on PagePictureFiles are searched, so a generator must
            // be written in this class to be reachable by name.
            TypeInfo typeInfo = PagePictureFiles.instance.GetType().GetTypeInfo();
            overlayPictures = null;
            overlayLabels = null;
            // name is the method to look up. pictureGenerator keeps the generator id that seven-
            // and eight-parameter methods receive as their generatorId argument, and for overlay
            // ids the two differ from here on.
            string name = pictureGenerator;
            // The prefix "PictureOverlaySelection_" has 24 characters, so Substring(24) is the
            // selection key, and Length > 25 demands at least two characters after the prefix.
            // Example: "PictureOverlaySelection_InputCalculation" with FbApplicationType 129 in
            // the block becomes "PictureOverlay_InputDifference", and the method called is
            // PictureOverlayGenerator.
            if (pictureGenerator.StartsWith("PictureOverlaySelection_") && pictureGenerator.Length > 25)
            {
                // If the selector returns null, the concatenation gives just "PictureOverlay_".
                // PictureOverlayGenerator then uses that id without stripping, because it is not
                // longer than 16 characters.
                pictureGenerator = "PictureOverlay_" + PagePictureFiles.PictureOverlaySelector(pictureGenerator.Substring(24), context, instData, blockIndex);
                name = "PictureOverlayGenerator";
            }
            else if (pictureGenerator.StartsWith("PictureOverlay_"))
                name = "PictureOverlayGenerator";
            // Computed from the method name, so every overlay call, whose name is
            // "PictureOverlayGenerator", reports false. It is computed before the lookup so the
            // out value is assigned even when null is returned early.
            useDynamicPictureGenerator = PagePictureFiles.UseDynamicPictureGenerator(name, instData);
            // All overloads sharing the name are returned. For example,
            // "PictureGeneratorSwitchingOutputBar1x" yields both the one-parameter overload and
            // the (InstanceVariables, string) overload.
            IEnumerable<MethodInfo> declaredMethods = typeInfo.GetDeclaredMethods(name);
            if (declaredMethods == null)
                return null;
            // The first overload whose parameters take the arguments below (a prefix of this list)
            // is used, so overloads with other parameter types are never chosen.
            Type[] argumentTypes = { typeof(InstanceVariables), typeof(DtmContext), typeof(string), typeof(int), typeof(List<OverlayPictureSource>), typeof(string), typeof(PictureLabelInfos), typeof(bool) };
            // Each parameter must sit at a position inside the list and have exactly the type
            // listed there. Example: the (InstanceVariables, string) overload of
            // PictureGeneratorSwitchingOutputBar1x fails at position 1, because string is not
            // DtmContext, so the one-parameter overload is picked. For the same reason
            // PictureGeneratorTotalizer and PictureGeneratorProTracSensorSelection can never be
            // chosen here.
            MethodInfo methodInfo = declaredMethods.FirstOrDefault(m => m.GetParameters().All(p => p.Position < argumentTypes.Length && p.ParameterType == argumentTypes[p.Position]));
            if (methodInfo == null)
                return null;
            // The parameter count alone decides how many leading arguments are built. A matching
            // method with 0, 5, 6 or more than 8 parameters falls through every branch to the
            // final null.
            ParameterInfo[] parameters = methodInfo.GetParameters();
            if (parameters.Length == 1)
            {
                object[] arguments = new object[1]{ instData };
                // An exception thrown inside the generator reaches here wrapped by reflection and
                // is swallowed, so control continues to the final return null; every branch below
                // does the same.
                try
                {
                    // The as-cast passes a generator's null through unchanged.
                    // ProtracLinearisationCurve, for instance, returns null for any picture type
                    // other than "None".
                    return methodInfo.Invoke((object)PagePictureFiles.instance, arguments) as string;
                }
                catch (Exception ex)
                {
                }
            }
            else if (parameters.Length == 2)
            {
                object[] arguments = new object[2]
                {
          instData,
          context
                };
                try
                {
                    return methodInfo.Invoke((object)PagePictureFiles.instance, arguments) as string;
                }
                catch (Exception ex)
                {
                }
            }
            else if (parameters.Length == 3)
            {
                // pictureType is passed as received; generators such as PictureGeneratorAdjFlexP3
                // compare it with "Assistant", "Level" and "Interface".
                object[] arguments = new object[3]
                {
          instData,
          context,
          pictureType
                };
                try
                {
                    return methodInfo.Invoke((object)PagePictureFiles.instance, arguments) as string;
                }
                catch (Exception ex)
                {
                }
            }
            else if (parameters.Length == 4)
            {
                // blockIndex lets four-parameter generators such as
                // PictureGeneratorMeasuredTrigger read block-scoped "MB" variables.
                object[] arguments = new object[4]
                {
          instData,
          context,
          pictureType,
          blockIndex
                };
                try
                {
                    return methodInfo.Invoke((object)PagePictureFiles.instance, arguments) as string;
                }
                catch (Exception ex)
                {
                }
            }
            else if (parameters.Length == 7)
            {
                // New collections are made for each call. The overlay generator appends to them,
                // and they reach the caller only after Invoke returns without throwing.
                List<OverlayPictureSource> overlayPictureSourceList = new List<OverlayPictureSource>();
                PictureLabelInfos pictureLabelInfos = new PictureLabelInfos();
                // The sixth argument is the possibly rewritten pictureGenerator, for example
                // "PictureOverlay_InputDifference", not the method name.
                object[] arguments = new object[7]
                {
          instData,
          context,
          pictureType,
          blockIndex,
          overlayPictureSourceList,
          pictureGenerator,
          pictureLabelInfos
                };
                try
                {
                    string pictureName = methodInfo.Invoke((object)PagePictureFiles.instance, arguments) as string;
                    // ToArray copies whatever the generator appended; when it appended nothing the
                    // caller gets an empty array rather than null.
                    overlayPictures = overlayPictureSourceList.ToArray();
                    overlayLabels = pictureLabelInfos;
                    // For PictureOverlayGenerator this name is always the empty string, and the
                    // page content comes from the two out values.
                    return pictureName;
                }
                catch (Exception ex)
                {
                }
            }
            else if (parameters.Length == 8)
            {
                // Same as the seven-parameter branch plus assistantMode, which
                // PictureOverlayGenerator puts into the argument object it passes to selection
                // functions.
                List<OverlayPictureSource> overlayPictureSourceList = new List<OverlayPictureSource>();
                PictureLabelInfos pictureLabelInfos = new PictureLabelInfos();
                object[] arguments = new object[8]
                {
          instData,
          context,
          pictureType,
          blockIndex,
          overlayPictureSourceList,
          pictureGenerator,
          pictureLabelInfos,
          assistantMode
                };
                try
                {
                    string pictureName = methodInfo.Invoke((object)PagePictureFiles.instance, arguments) as string;
                    overlayPictures = overlayPictureSourceList.ToArray();
                    overlayLabels = pictureLabelInfos;
                    return pictureName;
                }
                catch (Exception ex)
                {
                }
            }
            // Reached when the matched method's parameter count has no branch above, or when the
            // invoked method threw.
            return null;
        }

        /// <summary>
        /// Decides from the generator name whether the caller should treat the page's picture as
        /// generated dynamically. LinearisationTypeSel &gt;= 128 is also the condition under which
        /// LinearisierungBar80, LinearisierungFlex80 and Linearisierung return their fixed
        /// upper-case names. ProtracLinearisationCurve, DynamicLinearisationCurve and
        /// PictureGeneratorTracLin always report true, and every other name reports false.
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
                // Example: name "LinearisierungFlex80" with LinearisationTypeSel 130 gives true;
                // with 3 it gives false.
                return instData.GetVariable("LinearisationTypeSel").ValueInt >= 128;
            }
            // Applies to LinearisierungFmcw and LinearisierungPuls2x. Example: curve type 128
            // reports true, while LinearisierungFmcw itself maps the string "128" to a table
            // picture or a free-programmable picture.
            return instData.GetVariable("LinarizationCurve_CurveType").ValueInt >= 128;
        }

        /// <summary>
        /// Turns a selection key and block-scoped variables into an overlay picture id, which
        /// GetPictureName prefixes with "PictureOverlay_". The four key tests run in order and are
        /// not exclusive: "P3Adjustment" can rewrite selection to "FlowAdjustment" so that the flow
        /// block also runs. An unknown key, or a path on which no branch assigns, returns null.
        /// </summary>
        public static string PictureOverlaySelector(
            string selection,
            DtmContext context,
            InstanceVariables instData,
            int blockNo)
        {
            string overlayId = null;
            int typeCode;
            // Runs only when the block has FbApplicationType in group "FB"; otherwise
            // "MetAdjustment" returns null.
            if (selection == "MetAdjustment" && instData.Exists("FbApplicationType", "FB", blockNo))
            {
                overlayId = "Adjustment";
                typeCode = instData.GetVariable("FbApplicationType", "FB", blockNo).ValueInt;
                // "Adjustment" stays in place for codes 2, 4, 6, 7, 134 and 135 and for any code
                // not listed; every other listed code overrides it.
                switch (typeCode)
                {
                    case 1:
                        overlayId = "AdjustmentUniversal";
                        break;
                    case 2:
                    case 4:
                    case 6:
                    case 7:
                    case 134:
                    case 135:
                        break;
                    case 3:
                        overlayId = "AdjustmentLevel";
                        break;
                    case 5:
                        overlayId = "AdjustmentHebewerk";
                        break;
                    case 8:
                        overlayId = "AdjustmentFlow";
                        break;
                    case 9:
                        overlayId = "AdjustmentBrunnen";
                        break;
                    case 10:
                        overlayId = "AdjustmentPumpstation";
                        break;
                    case 128:
                        // Code 128 has its own picture for block number 1; every other block
                        // number gets the general pressurized-vessel overlay.
                        overlayId = blockNo != 1 ? "AdjustmentPressurizedVessel" : "AdjustmentPressurizedVesselMst1";
                        break;
                    case 129:
                        overlayId = "AdjustmentRechen";
                        break;
                    case 130:
                    case 131:
                    case 132:
                        overlayId = "AdjustmentCalculation";
                        break;
                    case 133:
                        overlayId = "AdjustmentDensity";
                        break;
                    case 136:
                        overlayId = "AdjustmentCombinedSewerOverflow";
                        break;
                }
            }
            // LinAssist_LinSelection 4 turns the key into "FlowAdjustment" so the next block picks
            // the id. Any other value fixes "Adjustment", and the flow block then skips because
            // selection is unchanged.
            if (selection == "P3Adjustment")
            {
                if (instData.GetVariable("LinAssist_LinSelection").ValueInt == 4)
                    selection = "FlowAdjustment";
                else
                    overlayId = "Adjustment";
            }
            // Example: "P3Adjustment" with LinSelection 4 and group 2 gives
            // "FlowLinTypeAdjustment". A group outside 1 to 5 leaves overlayId unassigned, which
            // is null on every path into this block.
            if (selection == "FlowLinType" || selection == "FlowAdjustment")
            {
                typeCode = instData.GetVariable("LinAssist_Flow_OpenChannelTypeGroup").ValueInt;
                switch (typeCode)
                {
                    case 1:
                    case 2:
                    case 5:
                        // Groups 1, 2 and 5 share one id whose wording depends on the key; groups
                        // 3 and 4 give the same id for either key.
                        overlayId = selection == "FlowLinType" ? "FlowLinType" : "FlowLinTypeAdjustment";
                        break;
                    case 3:
                        overlayId = "FlowLinTypeFormula";
                        break;
                    case 4:
                        overlayId = "FlowLinTypeIsco";
                        break;
                }
            }
            // Unlike "MetAdjustment", this path reads FbApplicationType without an Exists check.
            if (selection == "InputCalculation")
            {
                overlayId = "Application";
                typeCode = instData.GetVariable("FbApplicationType", "FB", blockNo).ValueInt;
                // "Application" is both the preset and the result for 131 and 132; codes 128 to
                // 130 switch to "InputDifference", and unlisted codes keep "Application".
                switch (typeCode)
                {
                    case 128:
                    case 129:
                    case 130:
                        overlayId = "InputDifference";
                        break;
                    case 131:
                    case 132:
                        overlayId = "Application";
                        break;
                }
            }
            return overlayId;
        }

        /// <summary>
        /// Adjustment-page picture for pressure devices. When IsDif is true, one table covers
        /// ActiveApplication values 1 to 5. Otherwise a table covers 0 to 6, and for level, density
        /// and interface it also looks at whether the master and slave sensor types are zero.
        /// Unlisted application values keep the online-help default.
        /// </summary>
        [DtmFunction("PictureGeneratorAdjBar80")]
        public static string PictureGeneratorAdjBar80(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            string pictureName = "PgBr_ADJ_5xx8x_Onlinehelp-1.png";
            P3BarFunctions p3BarFunctions = new P3BarFunctions();
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            bool isElDif = p3BarFunctions.IsElDif(arg);
            bool isDif = p3BarFunctions.IsDif(arg);
            // Both sensor codes pass through PictureSensorType before any branch, so the tables
            // below only compare the mapped values with 0.
            int masterSensorType = p3BarFunctions.PictureSensorType(arg, instData.GetVariable("SensorSystemInfoMaster_Type").ValueInt);
            int slaveSensorType = p3BarFunctions.PictureSensorType(arg, instData.GetVariable("SensorSystemInfoSlave_Type").ValueInt);
            if (instData != null)
            {
                // Differential devices ignore the sensor types entirely; only ActiveApplication
                // matters.
                if (isDif)
                {
                    switch (instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
                    {
                        case 1:
                            pictureName = "PgBr_ADJ_DIFF_8xx8x.png";
                            break;
                        case 2:
                            pictureName = "PgBr_ADJ_Level_4_5xx8x.png";
                            break;
                        case 3:
                            pictureName = "PgBR_ADJ_Density_4_5xx8x.png";
                            break;
                        case 4:
                            pictureName = "PgBR_ADJ_Interface_4_5xx8x.png";
                            break;
                        case 5:
                            pictureName = "PgBr_ADJ_FLOW_5xx8x.png";
                            break;
                    }
                }
                else
                {
                    switch (instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
                    {
                        case 0:
                            pictureName = "PgBr_ADJ_ZS_5xx8x.png";
                            break;
                        case 1:
                            pictureName = "PgBr_ADJ_DIFF_8xx8x.png";
                            break;
                        case 2:
                            // Level with IsElDif true: both types 0 gives Level_6, exactly one
                            // non-zero gives Level_2, both non-zero gives Level_7. Without IsElDif
                            // only the master type matters: 0 gives the MM picture, non-zero gives
                            // Level_5.
                            if (isElDif)
                            {
                                if (masterSensorType == 0)
                                {
                                    if (slaveSensorType == 0)
                                    {
                                        pictureName = "PgBr_ADJ_Level_6_5xx8x.png";
                                        break;
                                    }
                                    pictureName = "PgBR_ADJ_Level_2_5xx8x.png";
                                    break;
                                }
                                pictureName = slaveSensorType != 0 ? "PgBR_ADJ_Level_7_5xx8x.png" : "PgBR_ADJ_Level_2_5xx8x.png";
                                break;
                            }
                            pictureName = masterSensorType != 0 ? "PgBR_ADJ_Level_5_5xx8x.png" : "PgBr_ADJ_MM_5xx8x.png";
                            break;
                        case 3:
                            // Density: both 0 gives Density_1, exactly one non-zero gives
                            // Density_2, both non-zero gives Density_3.
                            if (masterSensorType == 0)
                            {
                                if (slaveSensorType == 0)
                                {
                                    pictureName = "PgBR_ADJ_Density_1_5xx8x.png";
                                    break;
                                }
                                pictureName = "PgBR_ADJ_Density_2_5xx8x.png";
                                break;
                            }
                            pictureName = slaveSensorType != 0 ? "PgBR_ADJ_Density_3_5xx8x.png" : "PgBR_ADJ_Density_2_5xx8x.png";
                            break;
                        case 4:
                            // Interface: both 0 gives Interface_1, exactly one non-zero gives
                            // Interface_3, both non-zero gives Interface_2.
                            if (masterSensorType == 0)
                            {
                                if (slaveSensorType == 0)
                                {
                                    pictureName = "PgBR_ADJ_Interface_1_5xx8x.png";
                                    break;
                                }
                                pictureName = "PgBR_ADJ_Interface_3_5xx8x.png";
                                break;
                            }
                            pictureName = slaveSensorType != 0 ? "PgBR_ADJ_Interface_2_5xx8x.png" : "PgBR_ADJ_Interface_3_5xx8x.png";
                            break;
                        case 5:
                            // Flow uses the FLOWEL picture when IsElDif is true and the Durchfluss
                            // picture otherwise.
                            pictureName = !isElDif ? "PgBr_Adj_5xx8x_Durchfluss.png" : "PgBr_ADJ_FLOWEL_5xx8x.png";
                            break;
                        case 6:
                            pictureName = "PgBR_ADJ_Level_DensityCompensated_5xx8x.png";
                            break;
                    }
                }
            }
            return pictureName;
        }

        /// <summary>
        /// Passes the fixed type "Level" in place of the caller's pictureType, so the result always
        /// comes from the level table of PictureGeneratorAdjFlexP3.
        /// </summary>
        [DtmFunction("PictureGeneratorAdjFlexP3Level")]
        public static string PictureGeneratorAdjFlexP3Level(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            return PagePictureFiles.PictureGeneratorAdjFlexP3(instData, context, "Level");
        }

        /// <summary>
        /// Passes the fixed type "Interface", so only ApplicationTypeLiquids 2 and 3 change the
        /// storage-tank default.
        /// </summary>
        [DtmFunction("PictureGeneratorAdjFlexP3Interface")]
        public static string PictureGeneratorAdjFlexP3Interface(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            return PagePictureFiles.PictureGeneratorAdjFlexP3(instData, context, "Interface");
        }

        /// <summary>
        /// Adjustment picture for flex devices on P3. MediumType 1 short-circuits to the silo
        /// picture, with an "_Assi" variant when pictureType is "Assistant". Otherwise pictureType
        /// selects one of three tables over ApplicationTypeLiquids, refined by probe tests and
        /// OverlappedGasPhase. Any other pictureType, or an unlisted application code, keeps the
        /// storage-tank default.
        /// </summary>
        [DtmFunction("PictureGeneratorAdjFlexP3")]
        public static string PictureGeneratorAdjFlexP3(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            string pictureName = "PgFX_ADJ_3x08x_Lagertank.png";
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            P3PulsFlexFunctions pulsFlexFunctions = new P3PulsFlexFunctions();
            if (instData != null)
            {
                // The silo check comes first, so the level, interface and assistant tables apply
                // only when MediumType is not 1.
                if (instData.GetVariable("MediumType").ValueInt == 1)
                {
                    if (pictureType == "Assistant")
                        pictureName = "PgFX_ADJ_3x08x_Silo_Assi.png";
                    else
                        pictureName = "PgFX_ADJ_3x08x_Silo.png";
                }
                else
                {
                    // The switch uses ordinal string equality, so "level" in lower case matches no
                    // case and keeps the default.
                    switch (pictureType)
                    {
                        case "Level":
                            switch (instData.GetVariable("ApplicationTypeLiquids").ValueInt)
                            {
                                case 0:
                                case 4:
                                    pictureName = "PgFX_ADJ_3x08x_Lagertank.png";
                                    break;
                                case 1:
                                    // Code 1 uses the storage-tank picture when ProbeTypeCoax or
                                    // ProbeTypeCoaxRef is true, and the bypass picture when both
                                    // are false.
                                    pictureName = pulsFlexFunctions.ProbeTypeCoax(arg) || pulsFlexFunctions.ProbeTypeCoaxRef(arg) ? "PgFX_ADJ_3x08x_Lagertank.png" : "PgFX_ADJ_3x08x_Bypass.png";
                                    break;
                                case 2:
                                    pictureName = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_ADJ_3x08x_Trennschicht_Gas.png" : "PgFX_ADJ_3x08x_AbgleichTrennschichtFuellstand.png";
                                    break;
                                case 3:
                                    // Code 3 splits first by the probe tests and then by
                                    // OverlappedGasPhase. Example: both probe tests false with gas
                                    // phase 0 gives the TrennschichtFuellstand_Bypass picture.
                                    if (pulsFlexFunctions.ProbeTypeCoax(arg) || pulsFlexFunctions.ProbeTypeCoaxRef(arg))
                                    {
                                        pictureName = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_ADJ_3x08x_Trennschicht_Gas.png" : "PgFX_ADJ_3x08x_AbgleichTrennschicht.png";
                                        break;
                                    }
                                    pictureName = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_ADJ_3x08x_Trennschicht_Bypass_Gas.png" : "PgFX_ADJ_3x08x_TrennschichtFuellstand_Bypass.png";
                                    break;
                            }
                            break;
                        // The interface table covers only codes 2 and 3. The bypass variant
                        // depends on the application code here, not on the probe tests.
                        case "Interface":
                            switch (instData.GetVariable("ApplicationTypeLiquids").ValueInt)
                            {
                                case 2:
                                    pictureName = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_ADJ_3x08x_AbgleichTrennschicht_Gas.png" : "PgFX_ADJ_3x08x_AbgleichTrennschicht.png";
                                    break;
                                case 3:
                                    pictureName = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_ADJ_3x08x_AbgleichTrennschicht_Bypass_Gas.png" : "PgFX_ADJ_3x08x_AbgleichTrennschicht_Bypass.png";
                                    break;
                            }
                            break;
                        case "Assistant":
                            switch (instData.GetVariable("ApplicationTypeLiquids").ValueInt)
                            {
                                case 0:
                                case 4:
                                    pictureName = "PgFX_ADJ_3x08x_Lagertank_Assi.png";
                                    break;
                                case 1:
                                    pictureName = "PgFX_ADJ_3x08x_Bypass_Assi.png";
                                    break;
                                case 2:
                                    // With a gas phase, CommonAdjustment_CommonAdjustment decides
                                    // the picture: non-zero gives the plain _Gas_Assi picture,
                                    // zero gives the _NichtIdentisch variant. Without a gas phase
                                    // the picture is fixed.
                                    if (instData.GetVariable("OverlappedGasPhase").ValueInt != 0)
                                    {
                                        pictureName = instData.GetVariable("CommonAdjustment_CommonAdjustment").ValueInt != 0 ? "PgFX_ADJ_3x08x_Trennschicht_Gas_Assi.png" : "PgFX_ADJ_3x08x_Trennschicht_Gas_Assi_NichtIdentisch.png";
                                        break;
                                    }
                                    pictureName = "PgFX_ADJ_3x08x_AbgleichTrennschicht_Assi.png";
                                    break;
                                case 3:
                                    if (instData.GetVariable("OverlappedGasPhase").ValueInt != 0)
                                    {
                                        pictureName = instData.GetVariable("CommonAdjustment_CommonAdjustment").ValueInt != 0 ? "PgFX_ADJ_3x08x_Trennschicht_Bypass_Gas_Assi.png" : "PgFX_ADJ_3x08x_Trennschicht_Bypass_Gas_Assi_NichtIdentisch.png";
                                        break;
                                    }
                                    pictureName = "PgFX_ADJ_3x08x_Trennschicht_Bypass_Assi.png";
                                    break;
                            }
                            break;
                    }
                }
            }
            return pictureName;
        }

        /// <summary>
        /// Application_MediumType 1 or 0 picks between two device pictures, each with an "_Assi"
        /// variant for pictureType "Assistant". Any other medium value, or null instData, keeps the
        /// non-assistant 1x169 default.
        /// </summary>
        [DtmFunction("PictureGeneratorAdjFmcw")]
        public static string PictureGeneratorAdjFmcw(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            string pictureName = "PgPS_ADJ_1x169.png";
            if (instData != null)
            {
                // The medium variable is read twice, once per test; a value of 2, for example,
                // fails both tests and keeps the default.
                if (instData.GetVariable("Application_MediumType").ValueInt == 1)
                {
                    if (pictureType == "Assistant")
                        pictureName = "PgPS_ADJ_1x169_Assi.png";
                    else
                        pictureName = "PgPS_ADJ_1x169.png";
                }
                else if (instData.GetVariable("Application_MediumType").ValueInt == 0)
                {
                    if (pictureType == "Assistant")
                        pictureName = "PgPS_ADJ_1x164_Assi.png";
                    else
                        pictureName = "PgPS_ADJ_1x164.png";
                }
            }
            return pictureName;
        }

        /// <summary>
        /// The base picture depends on whether the device type id counts as WL61, WLS61 or neither,
        /// and WL61 is tested first. Only liquids (MediumType 0) with ApplicationTypeLiquids 10 on
        /// a WL61 or WLS61 device switch to flow pictures.
        /// </summary>
        [DtmFunction("PictureGeneratorAdjPulsP3")]
        public static string PictureGeneratorAdjPulsP3(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            P3Functions p3Functions = new P3Functions();
            // Both tests are made on the context's device type id, not on the SubDeviceType
            // variable.
            bool isWL61 = p3Functions.IsWL61(context.DeviceTypeId);
            bool isWLS61 = p3Functions.IsWLS61(context.DeviceTypeId);
            string pictureName;
            if (isWL61)
                pictureName = "PgPSWL_ADJ_1x06x.png";
            else if (isWLS61)
                pictureName = "PgPSWLS_ADJ_1x06x.png";
            else
                pictureName = "PgPS_ADJ_1x06x.png";
            // The instData null check guards only this refinement; the base name above is decided
            // without instance variables.
            if (instData != null && instData.GetVariable("MediumType").ValueInt == 0 && instData.GetVariable("ApplicationTypeLiquids").ValueInt == 10 && (isWL61 || isWLS61))
            {
                pictureName = "PgMETxxx_ADJ_Flow.png";
                int openChannelType = instData.GetVariable("FlowOpenChannelType").ValueInt;
                // Only preselection 2 looks at FlowOpenChannelType. Channel types 241 to 246 each
                // select one specific picture, and any other type keeps PgMETxxx_ADJ_Flow.
                if (instData.GetVariable("FlowOpenChannelTypePreselection").ValueInt == 2)
                {
                    switch (openChannelType)
                    {
                        case 241:
                            pictureName = "PgMCERT_ADJ_RectangularFlume.png";
                            break;
                        case 242:
                            pictureName = "PgMCERT_ADJ_TrapezoidalFlume.png";
                            break;
                        case 243:
                            pictureName = "PgMCERT_ADJ_UFlume.png";
                            break;
                        case 244:
                            pictureName = "PgMCERT_ADJ_VNotchWeir.png";
                            break;
                        case 245:
                            pictureName = "PgMCERT_ADJ_RectangularThinPlateWeir.png";
                            break;
                        case 246:
                            pictureName = "PgMCERT_ADJ_RectangularBroadcrestedWeir.png";
                            break;
                    }
                }
            }
            return pictureName;
        }

        /// <summary>
        /// Starts from the WL picture and replaces it only for WLS61 device ids. If both tests were
        /// true, WLS would win because it is assigned last.
        /// </summary>
        [DtmFunction("PictureGeneratorFlowAdjustFlumeType")]
        public static string PictureGeneratorFlowAdjustFlumeType(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgPSWL_APP_1x06x_OffeneGerinne.png";
            if (instData != null)
            {
                P3Functions p3Functions = new P3Functions();
                if (p3Functions.IsWL61(context.DeviceTypeId))
                    pictureName = "PgPSWL_APP_1x06x_OffeneGerinne.png";
                // Both tests run independently; there is no else between them.
                if (p3Functions.IsWLS61(context.DeviceTypeId))
                    pictureName = "PgPSWLS_APP_1x06x_OffeneGerinne.png";
            }
            return pictureName;
        }

        /// <summary>
        /// The open-channel type code is read from LinAssist_Flow_OpenChannelType for Met8xx
        /// namespaces and for Puls2x, Aura and Puls4x device ids, and from FlowOpenChannelType
        /// otherwise. McertDefinitions.GetPictureName then maps the code to a file name.
        /// </summary>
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
                // The namespace test is made first, so a Met8xx namespace uses the LinAssist
                // variable whatever its device type id.
                if (byNamespace.IsMet8xx(new DtmMethodArgument(instData, context, (TextProvider)null)))
                    pictureType = instData.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt;
                else if (P3Functions.IsPuls2x(context.DeviceTypeId) || P3Functions.IsAura(context.DeviceTypeId) || P3Functions.IsPuls4x(context.DeviceTypeId))
                    pictureType = instData.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt;
                else
                    pictureType = instData.GetVariable("FlowOpenChannelType").ValueInt;
                // The local named pictureType holds the channel type code, not a page picture
                // type.
                pictureName = McertDefinitions.GetPictureName(pictureType);
            }
            return pictureName;
        }

        /// <summary>
        /// barDif devices pick by ApplicationTypeSel 0 to 2 and keep the 5xxxx MM default for other
        /// values. Other devices treat ApplicationTypeSel 0 as the MM case, refined by device
        /// number, and any non-zero value as the ZS case.
        /// </summary>
        [DtmFunction("PictureGeneratorAdjustmentPressureSensor")]
        public static string PictureGeneratorAdjustmentPressureSensor(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgBr_ADJ_MM_5xxxx.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(context.DeviceTypeId);
            // The measuring type is parsed from the context's device type id.
            if (zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barDif)
            {
                switch (instData.GetVariable("ApplicationTypeSel").ValueInt)
                {
                    case 0:
                        pictureName = "PgBr_ADJ_MM_8xxxx.png";
                        break;
                    case 1:
                        pictureName = "PgBr_ADJ_DIFF_8xxxx.png";
                        break;
                    case 2:
                        pictureName = "PgBr_ADJ_FLOW_8xxxx.png";
                        break;
                }
            }
            else if (instData.GetVariable("ApplicationTypeSel").ValueInt == 0)
            {
                // Device numbers are compared as exact strings, so "150" and "66" or "67" are
                // separate cases, and any other number gets the generic MM picture.
                if (zalvarenSubDeviceId.DeviceTypeNo == "150")
                    pictureName = "PgBr_ADJ_MM_5x15x.png";
                else
                    pictureName = zalvarenSubDeviceId.DeviceTypeNo == "66" || zalvarenSubDeviceId.DeviceTypeNo == "67" ? "PgBr_ADJ_MM_5x066.png" : "PgBr_ADJ_MM_5xxxx.png";
            }
            else
                pictureName = "PgBr_ADJ_ZS_5xxxx.png";
            return pictureName;
        }

        /// <summary>
        /// Application-page counterpart of PictureGeneratorAdjBar80, using the same IsDif, IsElDif
        /// and sensor-type tests with APP file names. pictureType matters only for
        /// ActiveApplication 0 on non-differential devices.
        /// </summary>
        [DtmFunction("PictureGeneratorApplicBar80")]
        public static string PictureGeneratorApplicBar80(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            string pictureName = "PgBr_APP_5xx8x_Onlinehelp-1.png";
            P3BarFunctions p3BarFunctions = new P3BarFunctions();
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            bool isElDif = p3BarFunctions.IsElDif(arg);
            bool isDif = p3BarFunctions.IsDif(arg);
            // The sensor types are read and mapped before the instData null check, just as in the
            // adjustment generator.
            int masterSensorType = p3BarFunctions.PictureSensorType(arg, instData.GetVariable("SensorSystemInfoMaster_Type").ValueInt);
            int slaveSensorType = p3BarFunctions.PictureSensorType(arg, instData.GetVariable("SensorSystemInfoSlave_Type").ValueInt);
            if (instData != null)
            {
                if (isDif)
                {
                    switch (instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
                    {
                        case 1:
                            pictureName = "PgBr_APP_DIFF_8xxxx.png";
                            break;
                        case 2:
                            pictureName = "PgBr_APP_LEVEL_8xxxx.png";
                            break;
                        case 3:
                            pictureName = "PgBR_APP_Density_4_5xx8x.png";
                            break;
                        case 4:
                            pictureName = "PgBR_APP_Interface_4_5xx8x.png";
                            break;
                        case 5:
                            pictureName = "PgBr_APP_FLOW_8xxxxx.png";
                            break;
                    }
                }
                else
                {
                    switch (instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
                    {
                        case 0:
                            // Only the "Assistant" type selects the 5xx8x ZS picture; every other
                            // pictureType value gets the 5xxxxx one.
                            pictureName = pictureType == "Assistant" ? "PgBR_APP_ZS_5xx8x.png" : "PgBr_APP_ZS_5xxxxx.png";
                            break;
                        case 1:
                            pictureName = "PgBr_APP_DIFFEL_5xx8x.png";
                            break;
                        case 2:
                            // Level with IsElDif true: both types 0 gives Level_3, exactly one
                            // non-zero gives Level_2, both non-zero gives Level_6. Without IsElDif
                            // a master of 0 gives the generic level picture and any other master
                            // gives the 5x066 one.
                            if (isElDif)
                            {
                                if (masterSensorType == 0)
                                {
                                    if (slaveSensorType == 0)
                                    {
                                        pictureName = "PgBR_APP_Level_3_5xx8x.png";
                                        break;
                                    }
                                    pictureName = "PgBR_APP_Level_2_5xx8x.png";
                                    break;
                                }
                                pictureName = slaveSensorType != 0 ? "PgBR_APP_Level_6_5xx8x.png" : "PgBR_APP_Level_2_5xx8x.png";
                                break;
                            }
                            if (masterSensorType == 0)
                            {
                                pictureName = "PgBr_APP_Level_5xxxxx.png";
                                break;
                            }
                            pictureName = "PgBR_APP_Level_5x066.png";
                            break;
                        case 3:
                            if (masterSensorType == 0)
                            {
                                if (slaveSensorType == 0)
                                {
                                    pictureName = "PgBR_APP_Density_1_5xx8x.png";
                                    break;
                                }
                                pictureName = "PgBR_APP_Density_2_5xx8x.png";
                                break;
                            }
                            pictureName = slaveSensorType != 0 ? "PgBR_APP_Density_3_5xx8x.png" : "PgBR_APP_Density_2_5xx8x.png";
                            break;
                        case 4:
                            if (masterSensorType == 0)
                            {
                                if (slaveSensorType == 0)
                                {
                                    pictureName = "PgBR_APP_Interface_1_5xx8x.png";
                                    break;
                                }
                                pictureName = "PgBR_APP_Interface_3_5xx8x.png";
                                break;
                            }
                            pictureName = slaveSensorType != 0 ? "PgBR_APP_Interface_2_5xx8x.png" : "PgBR_APP_Interface_3_5xx8x.png";
                            break;
                        case 5:
                            // Flow: IsElDif true gives FLOWEL, false gives Durchfluss.
                            // ActiveApplication 6 gives the density-compensated level picture.
                            pictureName = !isElDif ? "PgBr_APP_5xx8x_Durchfluss.png" : "PgBr_APP_FLOWEL_5xx8x.png";
                            break;
                        case 6:
                            pictureName = "PgBR_APP_Level_DensityCompensated.png";
                            break;
                    }
                }
            }
            return pictureName;
        }

        /// <summary>
        /// Joins a prefix chosen by medium with an application file name. Example: MediumType 0 and
        /// ApplicationTypeLiquids 9 give "PgPs_APP_1x164_PegelGewaesser.png". Unknown application
        /// codes map to the NichtBekannt_sol or NichtBekannt_liq picture.
        /// </summary>
        [DtmFunction("PictureGeneratorApplicFmcw")]
        public static string PictureGeneratorApplicFmcw(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            // A medium other than 0 or 1, or null instData, returns "leer.bmp", because the prefix
            // is only added inside the two medium branches.
            string pictureName = "leer.bmp";
            string applicationPicture = "";
            if (instData != null)
            {
                if (instData.GetVariable("Application_MediumType").ValueInt == 1)
                {
                    switch (instData.GetVariable("Application_ApplicationTypeSolids").ValueInt)
                    {
                        case 0:
                            applicationPicture = "Silo.png";
                            break;
                        case 1:
                            applicationPicture = "Bunker.png";
                            break;
                        case 2:
                            applicationPicture = "BunkerSchnelleBefuellung.png";
                            break;
                        case 3:
                            applicationPicture = "ProfilerfassungSchuettguthalden.png";
                            break;
                        case 4:
                            applicationPicture = "Brecher.png";
                            break;
                        case 5:
                            applicationPicture = pictureType != "Assistant" ? "DemonstrationTest.png" : "DemonstrationTest_Assi.png";
                            break;
                        default:
                            applicationPicture = "NichtBekannt_sol.png";
                            break;
                    }
                    // Solids use the 1x169 prefix. The demonstration picture has an "_Assi"
                    // variant for pictureType "Assistant".
                    pictureName = "PgPs_APP_1x169_" + applicationPicture;
                }
                else if (instData.GetVariable("Application_MediumType").ValueInt == 0)
                {
                    switch (instData.GetVariable("Application_ApplicationTypeLiquids").ValueInt)
                    {
                        case 0:
                            applicationPicture = "Lagertank.png";
                            break;
                        case 1:
                            applicationPicture = "Ruehrwerk.png";
                            break;
                        case 2:
                            applicationPicture = "Schiff.png";
                            break;
                        case 3:
                            applicationPicture = "Reaktion.png";
                            break;
                        case 4:
                            applicationPicture = "Dosierbehaelter.png";
                            break;
                        case 7:
                            applicationPicture = "Kunststofftank.png";
                            break;
                        case 8:
                            applicationPicture = "MobilerKunststofftank.png";
                            break;
                        case 9:
                            applicationPicture = "PegelGewaesser.png";
                            break;
                        case 10:
                            applicationPicture = "OffeneGerinne.png";
                            break;
                        case 11:
                            applicationPicture = "RegenwasserUeberfallWehr.png";
                            break;
                        case 12:
                            applicationPicture = pictureType != "Assistant" ? "DemonstrationTest.png" : "DemonstrationTest_Assi.png";
                            break;
                        default:
                            applicationPicture = "NichtBekannt_liq.png";
                            break;
                    }
                    // Liquids use the 1x164 prefix. Codes 5 and 6 are not listed, so they fall to
                    // NichtBekannt_liq.
                    pictureName = "PgPs_APP_1x164_" + applicationPicture;
                }
            }
            return pictureName;
        }

        /// <summary>
        /// Only the device type id matters: ids for which IsFmcw is true get the PS picture, and
        /// all others get the FX picture.
        /// </summary>
        [DtmFunction("PictureGeneratorLinEmptyDistance")]
        public static string PictureGeneratorLinEmptyDistance(
            InstanceVariables instData,
            DtmContext context)
        {
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            return !P3Functions.IsFmcw(arg.Context.DeviceTypeId) ? "PgFX_ADJ_3x08x_EmptyDist_Assi.png" : "PgPS_ADJ_1x169_EmptyDist_Assi.png";
        }

        /// <summary>
        /// Returns the same assistant picture for every device and variable state.
        /// </summary>
        [DtmFunction("PictureGeneratorLinFadingOutRange")]
        public static string PictureGeneratorLinFadingOutRange(
            InstanceVariables instData,
            DtmContext context)
        {
            new DtmMethodArgument(instData, context, (TextProvider)null);
            return "PgXX_Fading_out_range_Assi.png";
        }

        /// <summary>
        /// Delegates, so this generator name and PictureGeneratorLinFadingOutRange always yield the
        /// same picture.
        /// </summary>
        [DtmFunction("PictureGeneratorLinCalcFadingOutLinMode2")]
        public static string PictureGeneratorLinCalcFadingOutLinMode2(
            InstanceVariables instData,
            DtmContext context)
        {
            return PagePictureFiles.PictureGeneratorLinFadingOutRange(instData, context);
        }

        /// <summary>
        /// Joins a device prefix, taken from the device number in SubDeviceType, with an
        /// application file name. Example: device number 120, MediumType 0 and
        /// ApplicationTypeLiquids 13 give "PgPS21_APP_Pumpstation.png".
        /// </summary>
        [DtmFunction("PictureGeneratorApplicPuls2x")]
        public static string PictureGeneratorApplicPuls2x(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            string pictureName = "PgPSC11_APP_Lagertank.png";
            string applicationPicture = "";
            string devicePrefix = "";
            // The device prefix comes from the SubDeviceType variable, not from the context.
            // Numbers 111 and 121 share the PgPSC11_APP_ prefix, and an unknown number leaves the
            // prefix empty.
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    devicePrefix = "PgPS11_APP_";
                    break;
                case "111":
                    devicePrefix = "PgPSC11_APP_";
                    break;
                case "120":
                    devicePrefix = "PgPS21_APP_";
                    break;
                case "121":
                    devicePrefix = "PgPSC11_APP_";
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
                            applicationPicture = "";
                            break;
                        case 5:
                            applicationPicture = "DemonstrationTest.png";
                            break;
                    }
                }
                else if (instData.GetVariable("Application_MediumType").ValueInt == 0)
                {
                    switch (instData.GetVariable("Application_ApplicationTypeLiquids").ValueInt)
                    {
                        case 0:
                            applicationPicture = "Lagertank.png";
                            break;
                        case 1:
                            applicationPicture = "RegenUeberlaufbecken.png";
                            break;
                        case 7:
                            applicationPicture = "Kunststofftank.png";
                            break;
                        case 8:
                            applicationPicture = "MobilerKunststofftank.png";
                            break;
                        case 9:
                            applicationPicture = "PegelGewaesser.png";
                            break;
                        case 10:
                            applicationPicture = "OffeneGerinne.png";
                            break;
                        case 11:
                            applicationPicture = "RegenwasserUeberfallWehr.png";
                            break;
                        case 12:
                            applicationPicture = "DemonstrationTest.png";
                            break;
                        case 13:
                            applicationPicture = "Pumpstation.png";
                            break;
                        case 14:
                            applicationPicture = "Faulbehaelter.png";
                            break;
                    }
                }
                // The final name is prefix plus file part. Unlisted codes, and solids codes 0, 1,
                // 3 and 4, add no file part to the prefix.
                pictureName = devicePrefix + applicationPicture;
            }
            return pictureName;
        }

        /// <summary>
        /// Splits by the platform parsed from the device type id. On P3, the MediumType value is
        /// passed as the selector to the flex and puls helpers, and cap, barRel, barAbs and barDif
        /// keep "leer.bmp". On other platforms ApplicationTypeSel is the selector, except that cap
        /// devices pass CalSensorTypeSel.
        /// </summary>
        [DtmFunction("PictureGeneratorApplicPlics")]
        public static string PictureGeneratorApplicPlics(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(context.DeviceTypeId);
            string pictureName = "leer.bmp";
            if (instData != null)
            {
                _ = zalvarenSubDeviceId.TypePictureNameKey;
                // The platform is compared as the exact string "P3".
                if (zalvarenSubDeviceId.Plattform == "P3")
                {
                    // This variable holds MediumType, but the helpers receive its value under the
                    // parameter name applicationTypeSel.
                    InstanceVariable variable = instData.GetVariable("MediumType");
                    switch (zalvarenSubDeviceId.MeasType)
                    {
                        case ZalvarenSubDeviceId.MeasuringTypes.cap:
                        case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                        case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                        case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.flex:
                            pictureName = PagePictureFiles.pictureNameFlexP3(instData, context, variable.ValueInt, pictureType);
                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.puls:
                            pictureName = PagePictureFiles.pictureNamePulsP3(instData, context, variable.ValueInt);
                            break;
                    }
                }
                else
                {
                    // ApplicationTypeSel is read before the switch, even for measuring types that
                    // have no case and so keep "leer.bmp".
                    InstanceVariable variable = instData.GetVariable("ApplicationTypeSel");
                    switch (zalvarenSubDeviceId.MeasType)
                    {
                        case ZalvarenSubDeviceId.MeasuringTypes.son:
                            pictureName = PagePictureFiles.pictureNameSonP2(instData, variable.ValueInt);
                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                            pictureName = PagePictureFiles.pictureNameDifP2(variable.ValueInt);
                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.flex:
                            pictureName = PagePictureFiles.pictureNameFlexP2(variable.ValueInt);
                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.puls:
                            pictureName = PagePictureFiles.pictureNamePulsP2(instData, variable.ValueInt);
                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                        case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                            pictureName = PagePictureFiles.pictureNameBarP2(variable.ValueInt, zalvarenSubDeviceId);
                            break;
                        case ZalvarenSubDeviceId.MeasuringTypes.cap:
                            // cap devices ignore ApplicationTypeSel and pass the sensor type
                            // selection instead.
                            pictureName = PagePictureFiles.pictureNameCalP2(instData.GetVariable("CalSensorTypeSel").ValueInt);
                            break;
                    }
                }
            }
            return pictureName;
        }

        /// <summary>
        /// Selector 0 reads the solids vessel and 1 the liquids vessel, and an unknown vessel code
        /// gives a NichtBekannt name. Example: selector 1 with VesselLiquidSel 3 gives
        /// "PgPs_APP_1x06x_Bypass.png".
        /// </summary>
        private static string pictureNamePulsP2(
            InstanceVariables instData,
            int applicationTypeSel)
        {
            string vesselName = "";
            if (applicationTypeSel == 0)
            {
                switch (instData.GetVariable("VesselSolidSel").ValueInt)
                {
                    case 1:
                        vesselName = "Silo";
                        break;
                    case 2:
                        vesselName = "Bunker";
                        break;
                    default:
                        vesselName = "NichtBekannt_sol";
                        break;
                }
            }
            // The two tests are separate ifs. Only one can match, and any other selector leaves
            // vesselName empty.
            if (applicationTypeSel == 1)
            {
                switch (instData.GetVariable("VesselLiquidSel").ValueInt)
                {
                    case 1:
                        vesselName = "Lagertank";
                        break;
                    case 2:
                        vesselName = "Standrohr";
                        break;
                    case 3:
                        vesselName = "Bypass";
                        break;
                    case 4:
                        vesselName = "Ruehrwerk";
                        break;
                    case 5:
                        vesselName = "Reaktion";
                        break;
                    default:
                        vesselName = "NichtBekannt_liq";
                        break;
                }
            }
            // With an empty vessel name the result is "PgPs_APP_1x06x_.png".
            return "PgPs_APP_1x06x_" + vesselName + ".png";
        }

        /// <summary>
        /// Same selection scheme as pictureNamePulsP2, with the PgSn_APP_2x06x_ prefix and its own
        /// liquid vessel names, including code 6.
        /// </summary>
        private static string pictureNameSonP2(
            InstanceVariables instData,
            int applicationTypeSel)
        {
            string vesselName = "";
            if (applicationTypeSel == 0)
            {
                switch (instData.GetVariable("VesselSolidSel").ValueInt)
                {
                    case 1:
                        vesselName = "Silo";
                        break;
                    case 2:
                        vesselName = "Bunker";
                        break;
                    default:
                        vesselName = "NichtBekannt_sol";
                        break;
                }
            }
            if (applicationTypeSel == 1)
            {
                switch (instData.GetVariable("VesselLiquidSel").ValueInt)
                {
                    case 1:
                        vesselName = "Lagertank";
                        break;
                    case 2:
                        vesselName = "Standrohr";
                        break;
                    case 3:
                        vesselName = "Bypass";
                        break;
                    case 4:
                        vesselName = "Ruehrwerksbehaelter";
                        break;
                    case 5:
                        vesselName = "Reaktionsbehaelter";
                        break;
                    case 6:
                        vesselName = "Offener_Behaelter";
                        break;
                    default:
                        vesselName = "NichtBekannt_liq";
                        break;
                }
            }
            // An empty vessel name for selectors other than 0 and 1 gives "PgSn_APP_2x06x_.png".
            return "PgSn_APP_2x06x_" + vesselName + ".png";
        }

        /// <summary>
        /// Selectors 0 to 2 map to fixed pictures; any other selector returns an empty string.
        /// </summary>
        private static string pictureNameDifP2(int applicationTypeSel)
        {
            string pictureName = "";
            switch (applicationTypeSel)
            {
                case 0:
                    pictureName = "PgDF_APP_8x06x_Fuellstand.png";
                    break;
                case 1:
                    pictureName = "PgDF_APP_8x06x_Filter.png";
                    break;
                case 2:
                    pictureName = "PgDF_APP_8x06x_Blende.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Only 0 selects the bunker picture; any other value, including negative ones, gives the
        /// storage-tank picture.
        /// </summary>
        private static string pictureNameFlexP2(int applicationTypeSel)
        {
            string pictureName = "";
            if (applicationTypeSel == 0)
                pictureName = "PgFX_APP_3x06x_Bunker.png";
            else
                pictureName = "PgFX_APP_3x06x_Lagertank.png";
            return pictureName;
        }

        /// <summary>
        /// Selector 0 gives the level picture, refined by device number. Selector 1 gives ZS, and
        /// other selectors return an empty string.
        /// </summary>
        private static string pictureNameBarP2(
            int applicationTypeSel,
            ZalvarenSubDeviceId id)
        {
            string pictureName = "";
            switch (applicationTypeSel)
            {
                case 0:
                    pictureName = "PgBR_APP_Level_5xxxxx.png";
                    // "150" and "66"/"67" are distinct exact values, so at most one refinement
                    // replaces the generic 5xxxxx level picture.
                    if (id.DeviceTypeNo == "150")
                        pictureName = "PgBR_APP_Level_5x150.png";
                    if (id.DeviceTypeNo == "66" || id.DeviceTypeNo == "67")
                    {
                        pictureName = "PgBR_APP_Level_5x066.png";
                        break;
                    }
                    break;
                case 1:
                    pictureName = "PgBR_APP_ZS_5xxxxx.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// The argument is the CalSensorTypeSel value. Codes 2 and 4 pick the Huellrohr picture,
        /// and every other code picks the plain 6xxxx picture.
        /// </summary>
        private static string pictureNameCalP2(int huellrohr)
        {
            return huellrohr == 2 || huellrohr == 4 ? "PgCL_APP_6xxxx_Huellrohr.png" : "PgCL_APP_6xxxx.png";
        }

        /// <summary>
        /// The selector is the MediumType value: 1 reads ApplicationTypeSolids and 0 reads
        /// ApplicationTypeLiquids. The infix is "WLS" when the device id counts as WLS61 (tested
        /// last), "WL" for WL61, and empty otherwise.
        /// </summary>
        private static string pictureNamePulsP3(
            InstanceVariables instData,
            DtmContext context,
            int applicationTypeSel)
        {
            string applicationPicture = "";
            string deviceInfix = "";
            P3Functions p3Functions = new P3Functions();
            if (p3Functions.IsWL61(context.DeviceTypeId))
                deviceInfix = "WL";
            if (p3Functions.IsWLS61(context.DeviceTypeId))
                deviceInfix = "WLS";
            // Any other selector leaves the file part empty, so the result ends in "_APP_1x06x_".
            if (applicationTypeSel == 1)
            {
                switch (instData.GetVariable("ApplicationTypeSolids").ValueInt)
                {
                    case 0:
                        applicationPicture = "Silo.png";
                        break;
                    case 1:
                        applicationPicture = "Bunker.png";
                        break;
                    case 2:
                        applicationPicture = "BunkerSchnelleBefuellung.png";
                        break;
                    case 3:
                        applicationPicture = "ProfilerfassungSchuettguthalden.png";
                        break;
                    case 4:
                        applicationPicture = "Brecher.png";
                        break;
                    case 5:
                        applicationPicture = "DemonstrationTest.png";
                        break;
                    default:
                        applicationPicture = "NichtBekannt_sol.png";
                        break;
                }
            }
            if (applicationTypeSel == 0)
            {
                switch (instData.GetVariable("ApplicationTypeLiquids").ValueInt)
                {
                    case 0:
                        applicationPicture = "Lagertank.png";
                        break;
                    case 1:
                        applicationPicture = "Ruehrwerk.png";
                        break;
                    case 2:
                        applicationPicture = "Schiff.png";
                        break;
                    case 3:
                        applicationPicture = "Reaktion.png";
                        break;
                    case 4:
                        applicationPicture = "Dosierbehaelter.png";
                        break;
                    case 5:
                        applicationPicture = "Standrohr.png";
                        break;
                    case 6:
                        applicationPicture = "Bypass.png";
                        break;
                    case 7:
                        applicationPicture = "Kunststofftank.png";
                        break;
                    case 8:
                        applicationPicture = "MobilerKunststofftank.png";
                        break;
                    case 9:
                        applicationPicture = "PegelGewaesser.png";
                        break;
                    case 10:
                        applicationPicture = "OffeneGerinne.png";
                        break;
                    case 11:
                        applicationPicture = "RegenwasserUeberfallWehr.png";
                        break;
                    case 12:
                        applicationPicture = "DemonstrationTest.png";
                        break;
                    default:
                        applicationPicture = "NichtBekannt_liq.png";
                        break;
                }
            }
            // Example: a WL61 device with selector 0 and ApplicationTypeLiquids 10 gives
            // "PgPsWL_APP_1x06x_OffeneGerinne.png".
            return "PgPs" + deviceInfix + "_APP_1x06x_" + applicationPicture;
        }

        /// <summary>
        /// The selector is the MediumType value. Solids codes 0 and 1 share the metal silo picture.
        /// Liquids codes 1 and 3 depend on the probe tests, as in the adjustment generator, and
        /// codes 2 and 3 on OverlappedGasPhase. Unlisted codes or selectors return an empty string.
        /// </summary>
        private static string pictureNameFlexP3(
            InstanceVariables instData,
            DtmContext context,
            int applicationTypeSel,
            string pictureType)
        {
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            P3PulsFlexFunctions pulsFlexFunctions = new P3PulsFlexFunctions();
            string pictureName = "";
            if (applicationTypeSel == 1)
            {
                switch (instData.GetVariable("ApplicationTypeSolids").ValueInt)
                {
                    case 0:
                    case 1:
                        pictureName = "PgFX_APP_3x08x_SiloMetall.png";
                        break;
                    case 2:
                        pictureName = "PgFx_APP_3x08x_DemonstrationTest.png";
                        break;
                }
            }
            if (applicationTypeSel == 0)
            {
                switch (instData.GetVariable("ApplicationTypeLiquids").ValueInt)
                {
                    case 0:
                        pictureName = "PgFX_APP_3x08x_Lagertank.png";
                        break;
                    case 1:
                        // Liquids code 1 uses the storage-tank picture when ProbeTypeCoax or
                        // ProbeTypeCoaxRef is true, and the bypass picture otherwise.
                        pictureName = pulsFlexFunctions.ProbeTypeCoax(arg) || pulsFlexFunctions.ProbeTypeCoaxRef(arg) ? "PgFX_APP_3x08x_Lagertank.png" : "PgFX_APP_3x08x_Bypass.png";
                        break;
                    case 2:
                        pictureName = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_APP_3x08x_Trennschicht_Gas.png" : "PgFX_APP_3x08x_Trennschicht.png";
                        break;
                    case 3:
                        if (pulsFlexFunctions.ProbeTypeCoax(arg) || pulsFlexFunctions.ProbeTypeCoaxRef(arg))
                        {
                            pictureName = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_APP_3x08x_Trennschicht_Gas.png" : "PgFX_APP_3x08x_Trennschicht.png";
                            break;
                        }
                        pictureName = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_APP_3x08x_Trennschicht_Bypass_Gas.png" : "PgFX_APP_3x08x_Trennschicht_Bypass.png";
                        break;
                    case 4:
                        pictureName = pictureType != "Assistant" ? "PgFx_APP_3x08x_DemonstrationTest.png" : "PgFx_APP_3x08x_DemonstrationTest.png";
                        break;
                }
            }
            return pictureName;
        }

        /// <summary>
        /// For the four P3 function namespaces the variant comes from the SubDeviceType variable,
        /// and WLS61 wins over WL61 because it is tested last. Other namespaces use the device type
        /// id only to detect proTrac.
        /// </summary>
        [DtmFunction("PictureGeneratorBaseSettings")]
        public static string PictureGeneratorBaseSettings(
            InstanceVariables instData,
            DtmContext context)
        {
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(context.DeviceTypeId);
            DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace);
            string pictureName = "PgPS_GS_1x06x.png";
            // Namespace names are compared exactly. A namespace outside these four that is not
            // proTrac keeps the PgPS_GS default.
            if (context.FunctionNameSpace == "P3" || context.FunctionNameSpace == "P3Bar" || (context.FunctionNameSpace == "P3FMCW" || context.FunctionNameSpace == "P3Bar1x"))
            {
                P3Functions p3Functions = new P3Functions();
                if (p3Functions.IsWL61(instData.GetVariable("SubDeviceType").ValueStr))
                    pictureName = "PgPSWL_GS_1x06x.png";
                if (p3Functions.IsWLS61(instData.GetVariable("SubDeviceType").ValueStr))
                    pictureName = "PgPSWLS_GS_1x06x.png";
            }
            else if (zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.proTrac)
                pictureName = "PgPRO_Inbetriebnahme_7xxxx.png";
            return pictureName;
        }

        /// <summary>
        /// Devices for which IsHart is true get the HART picture. Devices for which IsModbus is
        /// true get the Modbus picture off P3 and the PA_FF picture on P3. All others get the PA_FF
        /// address picture. On platform "P3" a WL61 result from SubDeviceType adds the WL variant.
        /// </summary>
        [DtmFunction("PictureGeneratorChangeAddress")]
        public static string PictureGeneratorChangeAddress(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgPS_Hart_1x06xx.png";
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            DtmMethodsBase methodsBase = DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace);
            // IsHart is tested before IsModbus, so a device answering true to both gets the HART
            // picture.
            if (methodsBase.IsHart(arg))
            {
                if (context.Plattform == "P3")
                {
                    // The cast requires the functions object of a P3 namespace to be a
                    // P3Functions; any other type makes the cast throw InvalidCastException.
                    P3Functions byNamespace = (P3Functions)DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace);
                    pictureName = !byNamespace.IsWL61(instData.GetVariable("SubDeviceType").ValueStr) ? "PgPS_Hart_1x06xx.png" : "PgPSWL_Hart_1x06xx.png";
                }
                else
                    pictureName = "PgPS_Hart_1x06xx.png";
            }
            else if (methodsBase.IsModbus(arg))
                pictureName = context.Plattform != "P3" ? "PgMODBUS_Geraeteadresse.png" : "PgXX_Geraeteadresse_PA_FF.png";
            else if (context.Plattform == "P3")
            {
                P3Functions byNamespace = (P3Functions)DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace);
                pictureName = !byNamespace.IsWL61(instData.GetVariable("SubDeviceType").ValueStr) ? "PgXX_Geraeteadresse_PA_FF.png" : "PgPSWL_Geraeteadresse_PA_FF.png";
            }
            else
                pictureName = "PgXX_Geraeteadresse_PA_FF.png";
            return pictureName;
        }

        /// <summary>
        /// Interface applications get the calculation pictures: ApplicationTypeLiquids 2 uses the
        /// plain variant and any other code the bypass variant, each with a gas-phase version.
        /// Non-interface applications get the distance picture.
        /// </summary>
        [DtmFunction("PictureGeneratorDielectricCalcFlexP3")]
        public static string PictureGeneratorDielectricCalcFlexP3(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgFX_Distanz_DzAssi.png";
            if (new P3PulsFlexFunctions().IsInterfaceApp(new DtmMethodArgument(instData, context, (TextProvider)null)))
            {
                pictureName = "PgFX_APP_3x08x_ErCalculate_Trennschicht.png";
                if (instData != null)
                {
                    // Every code other than 2, including code 3, takes the bypass branch.
                    if (instData.GetVariable("ApplicationTypeLiquids").ValueInt == 2)
                        pictureName = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_APP_3x08x_ErCalculate_Trennschicht_Gas.png" : "PgFX_APP_3x08x_ErCalculate_Trennschicht.png";
                    else
                        pictureName = instData.GetVariable("OverlappedGasPhase").ValueInt != 0 ? "PgFX_APP_3x08x_ErCalculate_Trennschicht_Bypass_Gas.png" : "PgFX_APP_3x08x_ErCalculate_Trennschicht_Bypass.png";
                }
            }
            else
                pictureName = "PgFX_Distanz_DzAssi.png";
            return pictureName;
        }

        /// <summary>
        /// Page ids 10001 to 10003 map to views 1 to 3; any other id keeps view 1.
        /// </summary>
        [DtmFunction("PictureGeneratorDisplayP3")]
        public static string PictureGeneratorDisplayP3(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgXX_DIS_View1.png";
            // DisplayConfig_PictureSelection is preferred. PlicscomPageIdSel is read only when the
            // first lookup gives null, and when both are null the default view is returned.
            InstanceVariable variable = instData.GetVariable("DisplayConfig_PictureSelection") ?? instData.GetVariable("PlicscomPageIdSel");
            if (variable != null)
            {
                switch (variable.ValueInt)
                {
                    case 10002:
                        pictureName = "PgXX_DIS_View2.png";
                        break;
                    case 10001:
                        pictureName = "PgXX_DIS_View1.png";
                        break;
                    case 10003:
                        pictureName = "PgXX_DIS_View3.png";
                        break;
                }
            }
            return pictureName;
        }

        /// <summary>
        /// Same variable lookup as PictureGeneratorDisplayP3, but this table also knows 10004, and
        /// maps 10003 to view 4 and 10004 to view 3.
        /// </summary>
        [DtmFunction("PictureGeneratorDisplayProTrac")]
        public static string PictureGeneratorDisplayProTrac(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgXX_DIS_View1.png";
            InstanceVariable variable = instData.GetVariable("DisplayConfig_PictureSelection") ?? instData.GetVariable("PlicscomPageIdSel");
            if (variable != null)
            {
                switch (variable.ValueInt)
                {
                    case 10002:
                        pictureName = "PgXX_DIS_View2.png";
                        break;
                    case 10001:
                        pictureName = "PgXX_DIS_View1.png";
                        break;
                    case 10003:
                        pictureName = "PgXX_DIS_View4.png";
                        break;
                    case 10004:
                        pictureName = "PgXX_DIS_View3.png";
                        break;
                }
            }
            return pictureName;
        }

        /// <summary>
        /// On P3 the measuring type picks the picture, and son, cap, flex and proTrac keep the
        /// default. Off P3 only puls, flex, proTrac and Met6xx change it. The P3 cast has the same
        /// precondition as in PictureGeneratorChangeAddress.
        /// </summary>
        [DtmFunction("PictureGeneratorLockUnlock")]
        public static string PictureGeneratorLockUnlock(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgPS_Pin_1x06x.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(context.DeviceTypeId);
            if (context.Plattform == "P3")
            {
                P3Functions byNamespace = (P3Functions)DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace);
                switch (zalvarenSubDeviceId.MeasType)
                {
                    case ZalvarenSubDeviceId.MeasuringTypes.son:
                    case ZalvarenSubDeviceId.MeasuringTypes.cap:
                    case ZalvarenSubDeviceId.MeasuringTypes.flex:
                    case ZalvarenSubDeviceId.MeasuringTypes.proTrac:
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.puls:
                        // WL61 is tested first; the WLS61 picture applies only when WL61 is false.
                        pictureName = !byNamespace.IsWL61(context.DeviceTypeId) ? (!byNamespace.IsWLS61(context.DeviceTypeId) ? "PgPS_Pin_1x06x.png" : "PgPSWLS_Pin_1x06x.png") : "PgPSWL_Pin_1x06x.png";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.fmcw:
                        pictureName = "PgPS_Pin_1x06x.png";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.fmcwV2:
                        // fmcwV2 devices reuse the Puls2x access page picture, which is chosen by
                        // the device number in SubDeviceType.
                        pictureName = PagePictureFiles.PictureGeneratorPinPuls2x(instData, context);
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                    case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                    case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                        // The three pressure types share one test: Bar1x device ids get the BR2x
                        // picture and all others the default.
                        pictureName = !P3Functions.IsBar1x(context.DeviceTypeId) ? "PgPS_Pin_1x06x.png" : "PgBR2x_Pin_5x11x.png";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.point:
                        pictureName = "PgPOINT_Pin_2x.png";
                        break;
                }
            }
            else
            {
                switch (zalvarenSubDeviceId.MeasType)
                {
                    case ZalvarenSubDeviceId.MeasuringTypes.puls:
                    case ZalvarenSubDeviceId.MeasuringTypes.flex:
                        pictureName = "PgPS_Pin_1x06x.png";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.proTrac:
                        pictureName = "PgPRO_Lock_7xxxx.png";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.Met6xx:
                        // Met6xx compares the whole device type id with "160820"; any other id
                        // gets the MET391 lock picture.
                        pictureName = !(context.DeviceTypeId == "160820") ? "PgMET391_Lock.png" : "PgDIS_Lock.png";
                        break;
                }
            }
            return pictureName;
        }

        /// <summary>
        /// Only platform "P3" changes the picture. Bar1x ids get the Bar1x access picture and
        /// Puls2x ids the Puls2x pin picture; all else keeps the default pin picture.
        /// </summary>
        [DtmFunction("PictureGeneratorAuthentification")]
        public static string PictureGeneratorAuthentification(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgPS_Pin_1x06x.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(context.DeviceTypeId);
            if (context.Plattform == "P3")
            {
                if (P3Functions.IsBar1x(context.DeviceTypeId))
                    pictureName = PagePictureFiles.PictureGeneratorPinBar1x(instData, context);
                // Tested after Bar1x, so an id matching both tests ends with the Puls2x picture.
                if (P3Functions.IsPuls2x(context.DeviceTypeId))
                    pictureName = PagePictureFiles.PictureGeneratorPinPuls2x(instData, context);
            }
            return pictureName;
        }

        /// <summary>
        /// Only LinearisationTypeSel 10 switches to the _BI picture; 3 and every other value give
        /// the plain picture.
        /// </summary>
        [DtmFunction("PictureGeneratorLowFlowSupBar80")]
        public static string PictureGeneratorLowFlowSupBar80(
            InstanceVariables instData)
        {
            string pictureName = "PgBR_Schleichmenge.png";
            if (instData != null)
            {
                switch (instData.GetVariable("LinearisationTypeSel").ValueInt)
                {
                    case 3:
                        pictureName = "PgBR_Schleichmenge.png";
                        break;
                    case 10:
                        pictureName = "PgBR_Schleichmenge_BI.png";
                        break;
                }
            }
            return pictureName;
        }

        /// <summary>
        /// Differential devices pick by ActiveApplication: 2 to 4 share the offset picture, 1 and 5
        /// the flow offset picture, and other values keep the Lagekorrektur default.
        /// Non-differential devices always get that default.
        /// </summary>
        [DtmFunction("PictureGeneratorOffsetBar80")]
        public static string PictureGeneratorOffsetBar80(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgBr_Lagekorrektur_5xxxx.png";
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
                            pictureName = "PgBr_Offset_8xxxx.png";
                            break;
                        case 1:
                        case 5:
                            pictureName = "PgBr_Offset_8xxxx_Flow.png";
                            break;
                    }
                }
                else
                    pictureName = "PgBr_Lagekorrektur_5xxxx.png";
            }
            return pictureName;
        }

        /// <summary>
        /// Suppression counts only when IsCompatibleVersion("K", instData) is true and
        /// OptXRaySuppression equals 1. It then returns the safe-state picture without reading
        /// XRayAlarmIndication.
        /// </summary>
        [DtmFunction("PictureGeneratorOutputXRay")]
        public static string PictureGeneratorOutputXRay(
            InstanceVariables instData)
        {
            string pictureName = "PgPRO_OutputXRay_7xxxx_SafeState.png";
            bool isXRaySuppressed = false;
            // IsCompatibleVersion is evaluated first, so OptXRaySuppression is read only for
            // compatible versions.
            if (new ProTracFunctions().IsCompatibleVersion("K", instData) && instData.GetVariable("OptXRaySuppression").ValueInt == 1)
                isXRaySuppressed = true;
            if (isXRaySuppressed)
            {
                pictureName = "PgPRO_OutputXRay_7xxxx_SafeState.png";
            }
            else
            {
                // XRayAlarmIndication 0 gives the dithering picture; 1 and any other value give
                // the safe-state default.
                switch (instData.GetVariable("XRayAlarmIndication").ValueInt)
                {
                    case 0:
                        pictureName = "PgPRO_OutputXRay_7xxxx_Dithering.png";
                        break;
                    case 1:
                        pictureName = "PgPRO_OutputXRay_7xxxx_SafeState.png";
                        break;
                }
            }
            return pictureName;
        }

        /// <summary>
        /// flex devices with device number "67" get their own picture. barRel, barAbs and barDif
        /// share the BR picture, and everything else keeps the PS default.
        /// </summary>
        [DtmFunction("PictureGeneratorPbAddValue")]
        public static string PictureGeneratorPbAddValue(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgPS_ADDPA_x2xxx.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(context.DeviceTypeId);
            switch (zalvarenSubDeviceId.MeasType)
            {
                case ZalvarenSubDeviceId.MeasuringTypes.flex:
                    if (zalvarenSubDeviceId.DeviceTypeNo == "67")
                    {
                        pictureName = "PgFX_ADDPA_32067.png";
                        break;
                    }
                    break;
                case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                    pictureName = "PgBR_ADDPA_x2xxx.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// ProbeFlex_Type is grouped by hundreds: 0 to 99 gives the _Stab picture, 100 to 199 the
        /// _Seil picture, 200 to 299 the _Koax picture. Example: 150 gives
        /// "PgFx_Dichtflaeche_3x08x_Seil.png".
        /// </summary>
        [DtmFunction("PictureGeneratorProbeLenFlexP3")]
        public static string PictureGeneratorProbeLenFlexP3(
            InstanceVariables instData)
        {
            string pictureName = "PgFX_Dichtflaeche_3x08x_Stab.png";
            if (instData != null)
            {
                int probeType = instData.GetVariable("ProbeFlex_Type").ValueInt;
                // The ranges do not overlap, so at most one assignment runs, and a value outside 0
                // to 299 keeps the initial name.
                if (probeType >= 0 && probeType <= 99)
                    pictureName = "PgFx_Dichtflaeche_3x08x_Stab.png";
                if (probeType >= 100 && probeType <= 199)
                    pictureName = "PgFx_Dichtflaeche_3x08x_Seil.png";
                if (probeType >= 200 && probeType <= 299)
                    pictureName = "PgFx_Dichtflaeche_3x08x_Koax.png";
            }
            return pictureName;
        }

        /// <summary>
        /// Reads the "MB" variables of the given block. MbModeSel 1 selects the Ueberschreitung
        /// picture. Otherwise MbSourceBlock 16 selects the accu-state picture, and any other source
        /// block the Unterschreitung picture.
        /// </summary>
        [DtmFunction("PictureGeneratorMeasuredTrigger")]
        public static string PictureGeneratorMeasuredTrigger(
            InstanceVariables instData,
            DtmContext context,
            string imageType,
            int blockNo)
        {
            // The outer condition is MbModeSel; MbSourceBlock is read only when the mode is not 1.
            return instData.GetVariable("MbModeSel", "MB", blockNo).ValueInt != 1 ? instData.GetVariable("MbSourceBlock", "MB", blockNo).ValueInt != 16 ? "PgMET6xx_Messwertunterschreitung.png" : "PgPMOBILE2_AccuState.png" : "PgMET6xx_Messwertueberschreitung.png";
        }

        /// <summary>
        /// Returns the accu-state picture for every block and variable state.
        /// </summary>
        [DtmFunction("PictureGeneratorAccuStateVis")]
        public static string PictureGeneratorAccuStateVis(
            InstanceVariables instData,
            DtmContext context,
            string imageType,
            int blockNo)
        {
            return "PgPMOBILE2_AccuState.png";
        }

        /// <summary>
        /// Application types not listed keep "PgPRO_ADJ_Level.png". Most cases append the suffix
        /// returned by GetStandardPicExtFromDevType for the SubDeviceType device number.
        /// </summary>
        [DtmFunction("PictureGeneratorProTracAdj")]
        public static string PictureGeneratorProTracAdj(
            InstanceVariables instData)
        {
            string pictureName = "PgPRO_ADJ_Level.png";
            string fiberExtension = "";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            // The suffix depends only on the device number, as worked out by ProTracFunctions.
            string dtmStandardPicExt = new ProTracFunctions().GetStandardPicExtFromDevType(zalvarenSubDeviceId.DeviceTypeNo);
            // The weigh-scale cases 5 and 10 use fiberExtension, which holds the suffix only when
            // it is exactly "_Fiber" and is empty otherwise.
            if (dtmStandardPicExt == "_Fiber")
                fiberExtension = dtmStandardPicExt;
            switch (instData.GetVariable("ApplicationTypeSel").ValueInt)
            {
                case 1:
                    pictureName = !(zalvarenSubDeviceId.DeviceTypeNo == "202" || zalvarenSubDeviceId.DeviceTypeNo == "211" || zalvarenSubDeviceId.DeviceTypeNo == "206") ? "PgPRO_ADJ_Level" + dtmStandardPicExt + ".png" : "PgPRO_ADJ_Level.png";
                    break;
                case 2:
                    pictureName = "PgPRO_APP_Density" + dtmStandardPicExt + ".png";
                    break;
                case 4:
                    pictureName = "PgPRO_APP_MassFlow" + dtmStandardPicExt + ".png";
                    break;
                case 5:
                    // Example: a suffix of "_Fiber" gives "PgPRO_ADJ_WeighScale_Fiber.png"; any
                    // other suffix gives "PgPRO_ADJ_WeighScale.png".
                    pictureName = "PgPRO_ADJ_WeighScale" + fiberExtension + ".png";
                    break;
                case 8:
                    pictureName = "PgPRO_APP_StdSlave" + dtmStandardPicExt + ".png";
                    break;
                case 3:
                    pictureName = "PgPRO_ADJ_PointLevel" + dtmStandardPicExt + ".png";
                    break;
                case 6:
                    if (zalvarenSubDeviceId.DeviceTypeNo == "202" || zalvarenSubDeviceId.DeviceTypeNo == "211" || zalvarenSubDeviceId.DeviceTypeNo == "206")
                    {
                        pictureName = "PgPRO_APP_SummSlave.png";
                        break;
                    }
                    pictureName = "PgPRO_APP_SummSlave" + dtmStandardPicExt + ".png";
                    break;
                case 9:
                    pictureName = "PgPRO_APP_VaporComp" + dtmStandardPicExt + ".png";
                    break;
                case 10:
                    pictureName = "PgPRO_APP_WeighScale_SummSlave" + fiberExtension + ".png";
                    break;
                case 7:
                    pictureName = "PgPRO_APP_XRay" + dtmStandardPicExt + ".png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Returns "" for pictureType "None" and null for every other type. GetPictureName reports
        /// useDynamicPictureGenerator as true for this name, so the caller gets null together with
        /// that flag.
        /// </summary>
        [DtmFunction("ProtracLinearisationCurve")]
        public static string ProtracLinearisationCurve(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            return pictureType == "None" ? string.Empty : null;
        }

        /// <summary>
        /// Same rule as ProtracLinearisationCurve: "" for "None", otherwise null, with the dynamic
        /// flag set by GetPictureName.
        /// </summary>
        [DtmFunction("PictureGeneratorTracLin")]
        public static string PictureGeneratorTracLin(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            return pictureType == "None" ? string.Empty : null;
        }

        /// <summary>
        /// Same rule again: "" for "None", otherwise null; GetPictureName also reports this name as
        /// dynamic.
        /// </summary>
        [DtmFunction("DynamicLinearisationCurve")]
        public static string DynamicLinearisationCurve(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            return pictureType == "None" ? string.Empty : null;
        }

        /// <summary>
        /// Builds "PgPRO_ADJ_" + mode part + "Point" + suffix. Application types other than 3, 7
        /// and 8 leave the mode part empty, giving "PgPRO_ADJ_Point" + suffix + ".png".
        /// </summary>
        [DtmFunction("PictureGeneratorProTracAdjPoint")]
        public static string PictureGeneratorProTracAdjPoint(
            InstanceVariables instData)
        {
            string modePart = "";
            switch (instData.GetVariable("ApplicationTypeSel").ValueInt)
            {
                case 3:
                    modePart = "PointLevel_";
                    // Example: ApplicationTypeSel 3 with PointLevelAdjustMode 1 gives
                    // "PgPRO_ADJ_PointLevel_2Point" + suffix + ".png"; any other mode gives "_1".
                    modePart = instData.GetVariable("PointLevelAdjustMode").ValueInt != 1 ? modePart + "1" : modePart + "2";
                    break;
                case 7:
                    modePart = "XRAY_";
                    modePart = instData.GetVariable("XRayAdjustMode").ValueInt != 1 ? modePart + "2" : modePart + "2";
                    break;
                case 8:
                    modePart = "StdSlave_";
                    modePart = instData.GetVariable("PointLevelAdjustMode").ValueInt != 1 ? modePart + "1" : modePart + "2";
                    break;
            }
            // The suffix is looked up after the switch, so it applies to every application type,
            // including the ones with an empty mode part.
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            string dtmStandardPicExt = new ProTracFunctions().GetStandardPicExtFromDevType(zalvarenSubDeviceId.DeviceTypeNo);
            return "PgPRO_ADJ_" + modePart + "Point" + dtmStandardPicExt + ".png";
        }

        /// <summary>
        /// Delegates, so both generator names choose by the same selectedItem and variable rules.
        /// </summary>
        [DtmFunction("PictureGeneratorProTracApp")]
        public static string PictureGeneratorProTracApp(
            InstanceVariables instData,
            DtmContext context,
            string selectedItem)
        {
            return PagePictureFiles.PictureGeneratorProTracApplication(instData, context, selectedItem);
        }

        /// <summary>
        /// Unlisted application types keep "PgPRO_APP_Level.png". For level, density, mass flow and
        /// weigh scale, a key of "0"/"1" characters, one per option flag, picks the name from a
        /// fixed table.
        /// </summary>
        [DtmFunction("PictureGeneratorProTracApplication")]
        public static string PictureGeneratorProTracApplication(
            InstanceVariables instData,
            DtmContext context,
            string selectedItem)
        {
            string pictureName = "PgPRO_APP_Level.png";
            string optionKey = "";
            string picExtension = "";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            double result;
            // selectedItem, when it parses as an invariant-culture number, overrides the stored
            // ApplicationTypeSel. Null or non-numeric text falls back to the variable.
            if (!double.TryParse(selectedItem, NumberStyles.Float, (IFormatProvider)CultureInfo.InvariantCulture, out result))
                result = (double)instData.GetVariable("ApplicationTypeSel").ValueInt;
            ProTracFunctions proTracFunctions = new ProTracFunctions();
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            picExtension = proTracFunctions.GetStandardPicExtFromDevType(zalvarenSubDeviceId.DeviceTypeNo);
            // The cast to int truncates toward zero, so "2.9" selects case 2 and "-0.5" selects 0,
            // which has no case.
            switch ((int)result)
            {
                case 1:
                    pictureName = "PgPRO_APP_Level.png";
                    // The level key reads, from left to right: norm compensation, XRay, vapor
                    // compensation, standardisation, summation. Norm is forced to "0" unless
                    // IsCompatibleVersion("J") is true, and standardisation is set when either
                    // InpAutostandardizeDig or OptAutostandardize is non-zero. Example: 0, 1, 0,
                    // 1, 1 gives "01011" and PgPRO_APP_Level_SummStdXRay.
                    optionKey = !proTracFunctions.IsCompatibleVersion("J", arg.Variables) ? "0" : (instData.GetVariable("OptNormCompensation").ValueInt == 0 ? "0" : "1");
                    optionKey = optionKey + (instData.GetVariable("OptXRay").ValueInt == 0 ? "0" : "1") + (instData.GetVariable("OptVaporcomp").ValueInt == 0 ? "0" : "1") + (instData.GetVariable("InpAutostandardizeDig").ValueInt == 0 && instData.GetVariable("OptAutostandardize").ValueInt == 0 ? "0" : "1") + (instData.GetVariable("OptSummation").ValueInt == 0 ? "0" : "1");
                    // Device numbers 202, 211 and 206 drop the suffix for the level pictures only.
                    if (zalvarenSubDeviceId.DeviceTypeNo == "202" || zalvarenSubDeviceId.DeviceTypeNo == "211" || zalvarenSubDeviceId.DeviceTypeNo == "206")
                        picExtension = "";
                    switch (optionKey)
                    {
                        case "00000":
                            pictureName = "PgPRO_APP_Level" + picExtension + ".png";
                            break;
                        case "00001":
                            pictureName = "PgPRO_APP_Level_Summ" + picExtension + ".png";
                            break;
                        case "00010":
                            pictureName = "PgPRO_APP_Level_Std" + picExtension + ".png";
                            break;
                        case "00011":
                            pictureName = "PgPRO_APP_Level_SummStd" + picExtension + ".png";
                            break;
                        case "00100":
                            pictureName = "PgPRO_APP_Level_Vapor" + picExtension + ".png";
                            break;
                        case "00101":
                            pictureName = "PgPRO_APP_Level_SummVapor" + picExtension + ".png";
                            break;
                        case "00110":
                            pictureName = "PgPRO_APP_Level_StdVapor" + picExtension + ".png";
                            break;
                        case "00111":
                            pictureName = "PgPRO_APP_Level_SummStdVapor" + picExtension + ".png";
                            break;
                        case "01000":
                            pictureName = "PgPRO_APP_Level_XRay" + picExtension + ".png";
                            break;
                        case "01001":
                            pictureName = "PgPRO_APP_Level_SummXRay" + picExtension + ".png";
                            break;
                        case "01010":
                            pictureName = "PgPRO_APP_Level_StdXRay" + picExtension + ".png";
                            break;
                        case "01011":
                            pictureName = "PgPRO_APP_Level_SummStdXRay" + picExtension + ".png";
                            break;
                        case "01100":
                            pictureName = "PgPRO_APP_Level_VaporXRay" + picExtension + ".png";
                            break;
                        case "01101":
                            pictureName = "PgPRO_APP_Level_SummVaporXRay" + picExtension + ".png";
                            break;
                        case "01110":
                            pictureName = "PgPRO_APP_Level_StdVaporXRay" + picExtension + ".png";
                            break;
                        case "01111":
                            pictureName = "PgPRO_APP_Level_SummStdVaporXRay" + picExtension + ".png";
                            break;
                        case "10000":
                            pictureName = "PgPRO_APP_LevelNorm" + picExtension + ".png";
                            break;
                        case "10001":
                            pictureName = "PgPRO_APP_Level_SummNorm" + picExtension + ".png";
                            break;
                        case "10010":
                            pictureName = "PgPRO_APP_Level_Std" + picExtension + ".png";
                            break;
                        case "10011":
                            pictureName = "PgPRO_APP_Level_SummStdNorm" + picExtension + ".png";
                            break;
                        case "10100":
                            pictureName = "PgPRO_APP_Level_VaporNorm" + picExtension + ".png";
                            break;
                        case "10101":
                            pictureName = "PgPRO_APP_Level_SummVaporNorm" + picExtension + ".png";
                            break;
                        case "10110":
                            pictureName = "PgPRO_APP_Level_StdVapor" + picExtension + ".png";
                            break;
                        case "10111":
                            pictureName = "PgPRO_APP_Level_SummStdVaporNorm" + picExtension + ".png";
                            break;
                        case "11000":
                            pictureName = "PgPRO_APP_Level_XRayNorm" + picExtension + ".png";
                            break;
                        case "11001":
                            pictureName = "PgPRO_APP_Level_SummXRayNorm" + picExtension + ".png";
                            break;
                        case "11010":
                            pictureName = "PgPRO_APP_Level_StdXRayNorm" + picExtension + ".png";
                            break;
                        case "11011":
                            pictureName = "PgPRO_APP_Level_SummStdXRayNorm" + picExtension + ".png";
                            break;
                        case "11100":
                            pictureName = "PgPRO_APP_Level_VaporXRayNorm" + picExtension + ".png";
                            break;
                        case "11101":
                            pictureName = "PgPRO_APP_Level_SummVaporXRayNorm" + picExtension + ".png";
                            break;
                        case "11110":
                            pictureName = "PgPRO_APP_Level_StdVaporXRayNorm" + picExtension + ".png";
                            break;
                        case "11111":
                            pictureName = "PgPRO_APP_Level_SummStdVaporXRayNorm" + picExtension + ".png";
                            break;
                    }
                    break;
                case 2:
                    // The density key uses a different order: norm, standardisation, XRay,
                    // temperature compensation. Example: norm 0, standardisation 1, XRay 0,
                    // temperature 1 gives "0101" and PgPRO_APP_DensityTempStd.
                    optionKey = !proTracFunctions.IsCompatibleVersion("J", arg.Variables) ? "0" : (instData.GetVariable("OptNormCompensation").ValueInt == 0 ? "0" : "1");
                    optionKey = optionKey + (instData.GetVariable("InpAutostandardizeDig").ValueInt == 0 && instData.GetVariable("OptAutostandardize").ValueInt == 0 ? "0" : "1") + (instData.GetVariable("OptXRay").ValueInt == 0 ? "0" : "1") + (instData.GetVariable("OptTempcomp").ValueInt == 0 ? "0" : "1");
                    switch (optionKey)
                    {
                        case "0000":
                            pictureName = "PgPRO_APP_Density" + picExtension + ".png";
                            break;
                        case "0001":
                            pictureName = "PgPRO_APP_DensityTemp" + picExtension + ".png";
                            break;
                        case "0010":
                            pictureName = "PgPRO_APP_DensityXRay" + picExtension + ".png";
                            break;
                        case "0011":
                            pictureName = "PgPRO_APP_DensityXRayTemp" + picExtension + ".png";
                            break;
                        case "0100":
                            pictureName = "PgPRO_APP_DensityStd" + picExtension + ".png";
                            break;
                        case "0101":
                            pictureName = "PgPRO_APP_DensityTempStd" + picExtension + ".png";
                            break;
                        case "0110":
                            pictureName = "PgPRO_APP_DensityXRayStd" + picExtension + ".png";
                            break;
                        case "0111":
                            pictureName = "PgPRO_APP_DensityXRayTempStd" + picExtension + ".png";
                            break;
                        case "1000":
                            pictureName = "PgPRO_APP_DensityNorm" + picExtension + ".png";
                            break;
                        case "1001":
                            pictureName = "PgPRO_APP_DensityTempNorm" + picExtension + ".png";
                            break;
                        case "1010":
                            pictureName = "PgPRO_APP_DensityXRayNorm" + picExtension + ".png";
                            break;
                        case "1011":
                            pictureName = "PgPRO_APP_DensityXRayTempNorm" + picExtension + ".png";
                            break;
                        case "1100":
                            pictureName = "PgPRO_APP_DensityStdNorm" + picExtension + ".png";
                            break;
                        case "1101":
                            pictureName = "PgPRO_APP_DensityTempStdNorm" + picExtension + ".png";
                            break;
                        case "1110":
                            pictureName = "PgPRO_APP_DensityXRayStdNorm" + picExtension + ".png";
                            break;
                        case "1111":
                            pictureName = "PgPRO_APP_DensityXRayTempStdNorm" + picExtension + ".png";
                            break;
                    }
                    break;
                case 4:
                    // The mass-flow key has three characters (standardisation, XRay, temperature)
                    // and no norm option. Example: "110" gives PgPRO_APP_MassFlow_XRayStd.
                    optionKey = instData.GetVariable("InpAutostandardizeDig").ValueInt == 0 && instData.GetVariable("OptAutostandardize").ValueInt == 0 ? "0" : "1";
                    optionKey = optionKey + (instData.GetVariable("OptXRay").ValueInt == 0 ? "0" : "1") + (instData.GetVariable("OptTempcomp").ValueInt == 0 ? "0" : "1");
                    switch (optionKey)
                    {
                        case "000":
                            pictureName = "PgPRO_APP_MassFlow" + picExtension + ".png";
                            break;
                        case "001":
                            pictureName = "PgPRO_APP_MassFlow_Temp" + picExtension + ".png";
                            break;
                        case "010":
                            pictureName = "PgPRO_APP_MassFlow_XRay" + picExtension + ".png";
                            break;
                        case "011":
                            pictureName = "PgPRO_APP_MassFlow_XRayTemp" + picExtension + ".png";
                            break;
                        case "100":
                            pictureName = "PgPRO_APP_MassFlowStd" + picExtension + ".png";
                            break;
                        case "101":
                            pictureName = "PgPRO_APP_MassFlow_TempStd" + picExtension + ".png";
                            break;
                        case "110":
                            pictureName = "PgPRO_APP_MassFlow_XRayStd" + picExtension + ".png";
                            break;
                        case "111":
                            pictureName = "PgPRO_APP_MassFlow_XRayTempStd" + picExtension + ".png";
                            break;
                    }
                    break;
                case 5:
                    pictureName = "PgPRO_APP_WeighScale.png";
                    // Weigh scale ignores the standard suffix. Only device numbers 200, 223, 201
                    // and 222 get "_Fiber", and all others get none.
                    picExtension = "";
                    if (zalvarenSubDeviceId.DeviceTypeNo == "200" || zalvarenSubDeviceId.DeviceTypeNo == "223" || zalvarenSubDeviceId.DeviceTypeNo == "201" || zalvarenSubDeviceId.DeviceTypeNo == "222")
                        picExtension = "_Fiber";
                    optionKey = !proTracFunctions.IsCompatibleVersion("J", arg.Variables) ? "0" : (instData.GetVariable("OptNormCompensation").ValueInt == 0 ? "0" : "1");
                    // The key reads norm, XRay, summation, moisture. Moisture counts only when
                    // IsCompatibleVersion("H") and IsNotSIL are both true, and OptMoistcomp is not
                    // read otherwise. Example: "0011" gives PgPRO_APP_WeighScale_Summ_Moisture.
                    optionKey = optionKey + (instData.GetVariable("OptXRay").ValueInt == 0 ? "0" : "1") + (instData.GetVariable("OptSummation").ValueInt == 0 ? "0" : "1") + (!proTracFunctions.IsCompatibleVersion("H", instData) || !proTracFunctions.IsNotSIL(arg) ? "0" : (instData.GetVariable("OptMoistcomp").ValueInt == 0 ? "0" : "1"));
                    switch (optionKey)
                    {
                        case "0000":
                            pictureName = "PgPRO_APP_WeighScale" + picExtension + ".png";
                            break;
                        case "0001":
                            pictureName = "PgPRO_APP_WeighScale_Moisture" + picExtension + ".png";
                            break;
                        case "0010":
                            pictureName = "PgPRO_APP_WeighScale_Summ" + picExtension + ".png";
                            break;
                        case "0011":
                            pictureName = "PgPRO_APP_WeighScale_Summ_Moisture" + picExtension + ".png";
                            break;
                        case "0100":
                            pictureName = "PgPRO_APP_WeighScale_XRay" + picExtension + ".png";
                            break;
                        case "0101":
                            pictureName = "PgPRO_APP_WeighScale_XRay_Moisture" + picExtension + ".png";
                            break;
                        case "0110":
                            pictureName = "PgPRO_APP_WeighScale_SummXRay" + picExtension + ".png";
                            break;
                        case "0111":
                            pictureName = "PgPRO_APP_WeighScale_SummXRay_Moisture" + picExtension + ".png";
                            break;
                        case "1000":
                            pictureName = "PgPRO_APP_WeighScaleNorm" + picExtension + ".png";
                            break;
                        case "1001":
                            pictureName = "PgPRO_APP_WeighScale_MoistureNorm" + picExtension + ".png";
                            break;
                        case "1010":
                            pictureName = "PgPRO_APP_WeighScale_Summ_Norm" + picExtension + ".png";
                            break;
                        case "1011":
                            pictureName = "PgPRO_APP_WeighScale_Summ_MoistureNorm" + picExtension + ".png";
                            break;
                        case "1100":
                            pictureName = "PgPRO_APP_WeighScale_XRayNorm" + picExtension + ".png";
                            break;
                        case "1101":
                            pictureName = "PgPRO_APP_WeighScale_XRay_MoistureNorm" + picExtension + ".png";
                            break;
                        case "1110":
                            pictureName = "PgPRO_APP_WeighScale_SummXRayNorm" + picExtension + ".png";
                            break;
                        case "1111":
                            pictureName = "PgPRO_APP_WeighScale_SummXRay_MoistureNorm" + picExtension + ".png";
                            break;
                    }
                    break;
                case 3:
                    // Point level has a single XRay flag, which chooses between the plain and the
                    // _Xray picture.
                    optionKey = instData.GetVariable("OptXRay").ValueInt != 0 ? "1" : "0";
                    pictureName = !(optionKey == "1") ? "PgPRO_APP_PointLevel" + picExtension + ".png" : "PgPRO_APP_PointLevel_Xray" + picExtension + ".png";
                    break;
                case 8:
                    pictureName = "PgPRO_APP_StdSlave" + picExtension + ".png";
                    break;
                case 6:
                    // Uses the standardisation flag only. The three device numbers 202, 211 and
                    // 206 get pictures without a suffix.
                    optionKey = instData.GetVariable("InpAutostandardizeDig").ValueInt != 0 || instData.GetVariable("OptAutostandardize").ValueInt != 0 ? "1" : "0";
                    if (zalvarenSubDeviceId.DeviceTypeNo == "202" || zalvarenSubDeviceId.DeviceTypeNo == "211" || zalvarenSubDeviceId.DeviceTypeNo == "206")
                    {
                        pictureName = !(optionKey == "1") ? "PgPRO_APP_SummSlave.png" : "PgPRO_APP_SummSlaveStd.png";
                        break;
                    }
                    pictureName = !(optionKey == "1") ? "PgPRO_APP_SummSlave" + picExtension + ".png" : "PgPRO_APP_SummSlaveStd" + picExtension + ".png";
                    break;
                case 9:
                    pictureName = "PgPRO_APP_VaporComp" + picExtension + ".png";
                    break;
                case 10:
                    picExtension = "";
                    if (zalvarenSubDeviceId.DeviceTypeNo == "200" || zalvarenSubDeviceId.DeviceTypeNo == "223" || zalvarenSubDeviceId.DeviceTypeNo == "201" || zalvarenSubDeviceId.DeviceTypeNo == "222")
                        picExtension = "_Fiber";
                    pictureName = "PgPRO_APP_WeighScale_SummSlave" + picExtension + ".png";
                    break;
                case 7:
                    pictureName = "PgPRO_APP_XRay" + picExtension + ".png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// The suffix comes from its own device-number table, with "_MT31" for unknown numbers, and
        /// not from GetStandardPicExtFromDevType. Application types other than 1, 2, 4 and 6 keep
        /// the ST31 background default.
        /// </summary>
        [DtmFunction("PictureGeneratorProTracAutoStandardization")]
        public static string PictureGeneratorProTracAutoStandardization(
            InstanceVariables instData)
        {
            string pictureName = "PgPRO_Hintergrundstrahlung_Level_ST31.png";
            string picExtension = "";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            new ProTracFunctions();
            // Device numbers are matched as exact strings from the SubDeviceType variable.
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "202":
                case "211":
                    picExtension = "_ST31";
                    break;
                case "203":
                case "210":
                    picExtension = "_MT31";
                    break;
                case "206":
                case "204":
                case "209":
                case "197":
                case "196":
                    picExtension = "_MT32";
                    break;
                case "223":
                case "200":
                case "222":
                case "201":
                    picExtension = "_FT31";
                    break;
                default:
                    picExtension = "_MT31";
                    break;
            }
            // The suffix is chosen before the application type is known, so every case below
            // shares it.
            switch (instData.GetVariable("ApplicationTypeSel").ValueInt)
            {
                case 1:
                    pictureName = "PgPRO_Istwertkorrektur_automatisch" + picExtension + ".png";
                    break;
                case 2:
                    pictureName = "PgPRO_Istwertkorrektur_Density_automatisch" + picExtension + ".png";
                    break;
                case 4:
                    pictureName = "PgPRO_Istwertkorrektur_MassFlow_automatisch" + picExtension + ".png";
                    break;
                // Application type 6 reuses the density picture name.
                case 6:
                    pictureName = "PgPRO_Istwertkorrektur_Density_automatisch" + picExtension + ".png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Each application type chooses its suffix from its own device-number table, or from
        /// GetStandardPicExtFromDevType for types 2, 8 and 9. Numbers missing from a table get no
        /// suffix, and unlisted application types keep the ST31 level default.
        /// </summary>
        [DtmFunction("PictureGeneratorProTracBackgroundR")]
        public static string PictureGeneratorProTracBackgroundR(
            InstanceVariables instData)
        {
            string pictureName = "PgPRO_Hintergrundstrahlung_Level_ST31.png";
            string picExtension = "";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            ProTracFunctions proTracFunctions = new ProTracFunctions();
            // Example: type 4 with device number 200 gives
            // "PgPRO_Hintergrundstrahlung_MassFlow_MT33.png".
            switch (instData.GetVariable("ApplicationTypeSel").ValueInt)
            {
                case 1:
                    switch (zalvarenSubDeviceId.DeviceTypeNo)
                    {
                        case "202":
                        case "211":
                        case "206":
                            picExtension = "_ST31";
                            break;
                        case "203":
                        case "210":
                            picExtension = "_MT31";
                            break;
                        case "196":
                        case "197":
                        case "204":
                        case "209":
                            picExtension = "_MT32";
                            break;
                        case "200":
                        case "201":
                        case "222":
                        case "223":
                            picExtension = "_Fiber";
                            break;
                    }
                    pictureName = "PgPRO_Hintergrundstrahlung_Level" + picExtension + ".png";
                    break;
                case 2:
                    // Only these cases use GetStandardPicExtFromDevType; the table cases never
                    // call it.
                    picExtension = proTracFunctions.GetStandardPicExtFromDevType(zalvarenSubDeviceId.DeviceTypeNo);
                    pictureName = "PgPRO_Hintergrundstrahlung_Density" + picExtension + ".png";
                    break;
                case 3:
                    switch (zalvarenSubDeviceId.DeviceTypeNo)
                    {
                        case "203":
                        case "210":
                            picExtension = "_MT31";
                            break;
                        case "196":
                        case "197":
                            picExtension = "_PT31";
                            break;
                        case "204":
                        case "209":
                        case "202":
                        case "206":
                        case "211":
                            picExtension = "_MT32";
                            break;
                        case "200":
                        case "201":
                        case "222":
                        case "223":
                            picExtension = "_Fiber";
                            break;
                    }
                    pictureName = "PgPRO_Hintergrundstrahlung_PointLevel" + picExtension + ".png";
                    break;
                case 4:
                    switch (zalvarenSubDeviceId.DeviceTypeNo)
                    {
                        case "203":
                        case "210":
                            picExtension = "_MT31";
                            break;
                        case "196":
                        case "197":
                        case "204":
                        case "209":
                        case "202":
                        case "206":
                        case "211":
                            picExtension = "_MT32";
                            break;
                        case "200":
                        case "201":
                        case "222":
                        case "223":
                            picExtension = "_MT33";
                            break;
                    }
                    pictureName = "PgPRO_Hintergrundstrahlung_MassFlow" + picExtension + ".png";
                    break;
                case 5:
                    picExtension = "";
                    if (zalvarenSubDeviceId.DeviceTypeNo == "200" || zalvarenSubDeviceId.DeviceTypeNo == "223" || zalvarenSubDeviceId.DeviceTypeNo == "201" || zalvarenSubDeviceId.DeviceTypeNo == "222")
                        picExtension = "_Fiber";
                    pictureName = "PgPRO_Hintergrundstrahlung_WeighScale" + picExtension + ".png";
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
                            picExtension = "_ST31";
                            break;
                        case "200":
                        case "201":
                        case "222":
                        case "223":
                            picExtension = "_Fiber";
                            break;
                    }
                    pictureName = "PgPRO_Hintergrundstrahlung_SummSlave" + picExtension + ".png";
                    break;
                case 8:
                    picExtension = proTracFunctions.GetStandardPicExtFromDevType(zalvarenSubDeviceId.DeviceTypeNo);
                    pictureName = "PgPRO_Hintergrundstrahlung_StdSlave" + picExtension + ".png";
                    break;
                case 9:
                    picExtension = proTracFunctions.GetStandardPicExtFromDevType(zalvarenSubDeviceId.DeviceTypeNo);
                    pictureName = "PgPRO_Hintergrundstrahlung_VaporComp" + picExtension + ".png";
                    break;
                case 10:
                    picExtension = "";
                    if (zalvarenSubDeviceId.DeviceTypeNo == "200" || zalvarenSubDeviceId.DeviceTypeNo == "223" || zalvarenSubDeviceId.DeviceTypeNo == "201" || zalvarenSubDeviceId.DeviceTypeNo == "222")
                        picExtension = "_Fiber";
                    pictureName = "PgPRO_Hintergrundstrahlung_WeighScale_SummSlave" + picExtension + ".png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Device numbers 200, 223, 201 and 222 get the "_Fiber" variant; all others get the plain
        /// zero-rate picture.
        /// </summary>
        [DtmFunction("PictureGeneratorProTracNullRate")]
        public static string PictureGeneratorProTracNullRate(
            InstanceVariables instData)
        {
            string fiberExtension = "";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            string deviceTypeNo = zalvarenSubDeviceId.DeviceTypeNo;
            if (deviceTypeNo == "200" || deviceTypeNo == "223" || deviceTypeNo == "201" || deviceTypeNo == "222")
                fiberExtension = "_Fiber";
            return "PgPRO_ZeroRate_WeighScale" + fiberExtension + ".png";
        }

        /// <summary>
        /// Picks the picture from the selected option name. An unknown name, including null,
        /// returns an empty string.
        /// </summary>
        [DtmFunction("PictureGeneratorProTracSensorSelection")]
        public static string PictureGeneratorProTracSensorSelection(
            InstanceVariables instData,
            string selectedItem)
        {
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            string picExtension = "";
            string pictureName;
            // The string switch is case-sensitive, so only these exact names match.
            switch (selectedItem)
            {
                case "xRayAlarm":
                    picExtension = new ProTracFunctions().GetStandardPicExtFromDevType(zalvarenSubDeviceId.DeviceTypeNo);
                    pictureName = "PgPRO_ADJ_XRay" + picExtension + ".png";
                    break;
                case "vaporCompensation":
                    picExtension = "_MT31";
                    pictureName = "PgPRO_APP_VaporComp" + picExtension + ".png";
                    break;
                case "stdSlave":
                    switch (zalvarenSubDeviceId.DeviceTypeNo)
                    {
                        case "203":
                        case "210":
                            picExtension = "_MT31";
                            break;
                        case "196":
                        case "197":
                        case "204":
                        case "209":
                            picExtension = "_MT32";
                            break;
                        case "202":
                        case "211":
                            picExtension = "_ST31";
                            break;
                        case "200":
                        case "201":
                        case "222":
                        case "223":
                            picExtension = "_FT31";
                            break;
                    }
                    pictureName = "PgPRO_Istwertkorrektur_automatisch" + picExtension + ".png";
                    break;
                case "summationSlave":
                case "normCompensation":
                    // "summationSlave" and "normCompensation" share the summation level picture,
                    // with a fiber variant for the same four device numbers as elsewhere.
                    pictureName = zalvarenSubDeviceId.DeviceTypeNo == "200" || zalvarenSubDeviceId.DeviceTypeNo == "223" || zalvarenSubDeviceId.DeviceTypeNo == "201" || zalvarenSubDeviceId.DeviceTypeNo == "222" ? "PgPRO_APP_Level_Summ_Fiber.png" : "PgPRO_APP_Level_Summ.png";
                    break;
                case "weighScaleSumSlave":
                    pictureName = zalvarenSubDeviceId.DeviceTypeNo == "200" || zalvarenSubDeviceId.DeviceTypeNo == "223" || zalvarenSubDeviceId.DeviceTypeNo == "201" || zalvarenSubDeviceId.DeviceTypeNo == "222" ? "PgPRO_APP_WeighScale_SummSlave_Fiber.png" : "PgPRO_APP_WeighScale_SummSlave.png";
                    break;
                default:
                    pictureName = "";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Only ApplicationTypeSel 2 produces a density picture with the standard suffix; every
        /// other type returns the manual 7xxxx picture.
        /// </summary>
        [DtmFunction("PictureGeneratorProTracStandardization")]
        public static string PictureGeneratorProTracStandardization(
            InstanceVariables instData)
        {
            string pictureName = "PgPRO_Istwertkorrektur_Manuell_7xxxx.png";
            string picExtension = "";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            ProTracFunctions proTracFunctions = new ProTracFunctions();
            // GetStandardPicExtFromDevType is called only on the density path.
            if (instData.GetVariable("ApplicationTypeSel").ValueInt == 2)
            {
                picExtension = proTracFunctions.GetStandardPicExtFromDevType(zalvarenSubDeviceId.DeviceTypeNo);
                pictureName = "PgPRO_Istwertkorrektur_Density_Manuell" + picExtension + ".png";
            }
            else
                pictureName = "PgPRO_Istwertkorrektur_Manuell_7xxxx.png";
            return pictureName;
        }

        /// <summary>
        /// Unlisted codes in either table return an empty string.
        /// </summary>
        [DtmFunction("PictureGeneratorRelaisProTrac")]
        public static string PictureGeneratorRelaisProTrac(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "";
            ProTracFunctions proTracFunctions = new ProTracFunctions();
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            // When RelayValueSelVisible is true, RelayValueSel is read with codes 0 to 5.
            // Otherwise RelayValueSel2 is read with codes 0, 1 and 5.
            if (proTracFunctions.RelayValueSelVisible(arg))
            {
                switch (instData.GetVariable("RelayValueSel").ValueInt)
                {
                    case 0:
                        pictureName = "PgPRO_StoermeldeRelais_Device.png";
                        break;
                    case 1:
                        pictureName = "PgPRO_StoermeldeRelais_Temp.png";
                        break;
                    case 2:
                    case 3:
                    case 4:
                        pictureName = "PgPRO_StoermeldeRelais_cts.png";
                        break;
                    case 5:
                        pictureName = "PgPRO_StoermeldeRelais_Xray.png";
                        break;
                }
            }
            else
            {
                // In this table code 1 maps to the _cts picture, not the _Temp picture used by the
                // first table.
                switch (instData.GetVariable("RelayValueSel2").ValueInt)
                {
                    case 0:
                        pictureName = "PgPRO_StoermeldeRelais_Device.png";
                        break;
                    case 1:
                        pictureName = "PgPRO_StoermeldeRelais_cts.png";
                        break;
                    case 5:
                        pictureName = "PgPRO_StoermeldeRelais_Xray.png";
                        break;
                }
            }
            return pictureName;
        }

        /// <summary>
        /// Same rule as PictureGeneratorLowFlowSupBar80 with the DF pictures: only
        /// LinearisationTypeSel 10 selects the _BI variant.
        /// </summary>
        [DtmFunction("PictureGeneratorSchleichmengeDIF")]
        public static string PictureGeneratorSchleichmengeDIF(
            InstanceVariables instData)
        {
            string pictureName = "PgDF_Schleichmenge.png";
            if (instData != null)
            {
                switch (instData.GetVariable("LinearisationTypeSel").ValueInt)
                {
                    case 3:
                        pictureName = "PgDF_Schleichmenge.png";
                        break;
                    case 10:
                        pictureName = "PgDF_Schleichmenge_BI.png";
                        break;
                }
            }
            return pictureName;
        }

        /// <summary>
        /// The second parameter is a string, not a DtmContext, so GetPictureName's type check never
        /// selects this method; the four wrappers below fix the variable name.
        /// </summary>
        public static string PictureGeneratorTotalizer(
            InstanceVariables instData,
            string parameter)
        {
            string pictureName = "leer.bmp";
            if (instData != null)
            {
                // Reads the variable named by parameter: 0 gives Absolute, 1 PosNeg, 2 Pos. Other
                // values, or null instData, give "leer.bmp".
                switch (instData.GetVariable(parameter).ValueInt)
                {
                    case 0:
                        pictureName = "PgBR_Totalize_Absolute_8xxxx.png";
                        break;
                    case 1:
                        pictureName = "PgBR_Totalize_PosNeg_8xxxx.png";
                        break;
                    case 2:
                        pictureName = "PgBR_Totalize_Pos_8xxxx.png";
                        break;
                }
            }
            return pictureName;
        }

        /// <summary>
        /// Uses the count direction variable for the complete totalizer.
        /// </summary>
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

        /// <summary>
        /// Page ids 10001 to 10005 map to views 1 to 5; any other id returns an empty string.
        /// </summary>
        [DtmFunction("PictureGeneratorDisplayDis80")]
        public static string PictureGeneratorDisplayDis80(
            InstanceVariables instData)
        {
            string pictureName = "";
            switch (instData.GetVariable("PlicscomPageIdSel").ValueInt)
            {
                case 10002:
                    pictureName = "PgDIS_DIS_View2.png";
                    break;
                case 10001:
                    pictureName = "PgDIS_DIS_View1.png";
                    break;
                case 10003:
                    pictureName = "PgDIS_DIS_View3.png";
                    break;
                case 10004:
                    pictureName = "PgDIS_DIS_View4.png";
                    break;
                case 10005:
                    pictureName = "PgDIS_DIS_View5.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Builds a current-output picture name. currentOutput "2" reads the AnalogChannel2
        /// variables, and any other value reads the main output. Example: main output, loop mode 1,
        /// MinCurrent 0, MaxCurrent 1, gradient 1 gives "PgXX_Current_202_38_Grau.png". It has no
        /// attribute and its second parameter is a string, so the wrappers below are the entry
        /// points.
        /// </summary>
        public static string PictureGeneratorStromP3(
            InstanceVariables instData,
            string currentOutput)
        {
            string pictureName = "PgXX_Current_Grid.png";
            int loopCurrentMode = instData.GetVariable("LoopCurrentMode").ValueInt;
            int gradientType = instData.GetVariable("MainCurrentOutput_Configuration_GradientType").ValueInt;
            // The loop mode and gradient of output 2 replace the main-output values read just
            // above.
            if (currentOutput == "2")
            {
                loopCurrentMode = instData.GetVariable("AnalogChannel2_LoopCurrentMode").ValueInt;
                gradientType = instData.GetVariable("AnalogChannel2_CurrentOutputData_GradientType").ValueInt;
            }
            int minCurrent = instData.GetVariable("MainCurrentOutput_Configuration_MinCurrent").ValueInt;
            int maxCurrent = instData.GetVariable("MainCurrentOutput_Configuration_MaxCurrent").ValueInt;
            // The limits are overwritten the same way, so output "2" never mixes channel and
            // main-output limits.
            if (currentOutput == "2")
            {
                minCurrent = instData.GetVariable("AnalogChannel2_CurrentOutputData_MinCurrent").ValueInt;
                maxCurrent = instData.GetVariable("AnalogChannel2_CurrentOutputData_MaxCurrent").ValueInt;
                gradientType = instData.GetVariable("AnalogChannel2_CurrentOutputData_GradientType").ValueInt;
            }
            // Each label depends only on whether the limit variable is zero: MinCurrent 0 gives
            // "38" and any other value "4"; MaxCurrent 0 gives "20" and any other value "202".
            string minLabel = "4";
            if (minCurrent == 0)
                minLabel = "38";
            string maxLabel = "202";
            if (maxCurrent == 0)
                maxLabel = "20";
            // Loop current mode 0 overrides the gradient and returns the fixed-current picture;
            // unlisted gradient types keep the grid default.
            if (loopCurrentMode == 0)
            {
                pictureName = "PgXX_Current_Fixed_Grau.png";
            }
            else
            {
                switch (gradientType)
                {
                    case 0:
                        pictureName = "PgXX_Current_" + minLabel + "_" + maxLabel + "_Grau.png";
                        break;
                    case 1:
                        pictureName = "PgXX_Current_" + maxLabel + "_" + minLabel + "_Grau.png";
                        break;
                    case 2:
                        // Gradient 2 puts the max label at both ends around a fixed "4"; gradient
                        // 3 puts the min label at both ends around a fixed "20".
                        pictureName = "PgXX_Current_" + maxLabel + "_4_" + maxLabel + "_Grau.png";
                        break;
                    case 3:
                        pictureName = "PgXX_Current_" + minLabel + "_20_" + minLabel + "_Grau.png";
                        break;
                }
            }
            return pictureName;
        }

        /// <summary>
        /// "1" selects the main current output; bar, flex and FMCW devices all share
        /// PictureGeneratorStromP3.
        /// </summary>
        [DtmFunction("PictureGeneratorStromBarP3")]
        public static string PictureGeneratorStromBarP3(
            InstanceVariables instData)
        {
            return PagePictureFiles.PictureGeneratorStromP3(instData, "1");
        }

        /// <summary>
        /// "2" selects the AnalogChannel2 variables.
        /// </summary>
        [DtmFunction("PictureGeneratorStromAusgang2BarP3")]
        public static string PictureGeneratorStromAusgang2BarP3(
            InstanceVariables instData)
        {
            return PagePictureFiles.PictureGeneratorStromP3(instData, "2");
        }

        /// <summary>
        /// Same mapping as the bar wrapper for the main output.
        /// </summary>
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

        /// <summary>
        /// Like PictureGeneratorStromP3 but it reads CurrentModeSel, CurrentMinSel and
        /// CurrentMaxSel, and knows only directions 0 and 1. Any other direction keeps the grid
        /// default.
        /// </summary>
        [DtmFunction("PictureGeneratorStromPulsP3")]
        public static string PictureGeneratorStromPulsP3(
            InstanceVariables instData)
        {
            string pictureName = "PgXX_Current_Grid.png";
            int loopCurrentMode = instData.GetVariable("LoopCurrentMode").ValueInt;
            int currentMode = instData.GetVariable("CurrentModeSel").ValueInt;
            int minCurrent = instData.GetVariable("CurrentMinSel").ValueInt;
            int maxCurrent = instData.GetVariable("CurrentMaxSel").ValueInt;
            string minLabel = "4";
            if (minCurrent == 0)
                minLabel = "38";
            string maxLabel = "202";
            if (maxCurrent == 0)
                maxLabel = "20";
            if (loopCurrentMode == 0)
            {
                pictureName = "PgXX_Current_Fixed_Grau.png";
            }
            else
            {
                // Example: LoopCurrentMode 1, CurrentModeSel 0, CurrentMinSel 1, CurrentMaxSel 0
                // gives "PgXX_Current_4_20_Grau.png".
                switch (currentMode)
                {
                    case 0:
                        pictureName = "PgXX_Current_" + minLabel + "_" + maxLabel + "_Grau.png";
                        break;
                    case 1:
                        pictureName = "PgXX_Current_" + maxLabel + "_" + minLabel + "_Grau.png";
                        break;
                }
            }
            return pictureName;
        }

        /// <summary>
        /// When no HART address is set, CurrentModeSel codes 33 to 36, 39 and 40 map to fixed
        /// pictures. Any other code returns null, whereas the other current generators fall back to
        /// a default picture.
        /// </summary>
        [DtmFunction("StromAusgang")]
        public static string StromAusgang(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = null;
            bool hasHartAddress = false;
            int currentMode = instData.GetVariable("CurrentModeSel").ValueInt;
            InstanceVariable variable = instData.GetVariable("HartAddress");
            // A non-zero HART address shows the fixed-current picture; without the variable
            // hasHartAddress stays false.
            if (variable != null)
                hasHartAddress = variable.ValueInt != 0;
            if (hasHartAddress)
            {
                pictureName = "PgXX_Current_Fixed_Grau.png";
            }
            else
            {
                // Example: code 39 gives the 20-4-20 picture and code 40 the 4-20-4 picture.
                switch (currentMode)
                {
                    case 33:
                        pictureName = "PgXX_Current_4_20_Grau.png";
                        break;
                    case 34:
                        pictureName = "PgXX_Current_0_20_Grau.png";
                        break;
                    case 35:
                        pictureName = "PgXX_Current_20_4_Grau.png";
                        break;
                    case 36:
                        pictureName = "PgXX_Current_20_0_Grau.png";
                        break;
                    case 39:
                        pictureName = "PgXX_Current_20_4_20_Grau.png";
                        break;
                    case 40:
                        pictureName = "PgXX_Current_4_20_4_Grau.png";
                        break;
                }
            }
            return pictureName;
        }

        /// <summary>
        /// LinearisationTypeSel of 128 or more returns a fixed upper-case name, the same condition
        /// under which GetPictureName reports this generator as dynamic. Below that, the variable's
        /// string value selects from a differential or a non-differential table, and
        /// ActiveApplication 5 changes several entries.
        /// </summary>
        [DtmFunction("LinearisierungBar80")]
        public static string LinearisierungBar80(
            InstanceVariables instData,
            DtmContext context)
        {
            InstanceVariable variable = instData.GetVariable("LinearisationTypeSel");
            string pictureName = null;
            // The threshold uses the numeric value, while the tables below match the string form
            // of the same variable.
            if (variable.ValueInt >= 128)
            {
                pictureName = "PGBR_LIN_5XX8X_KUGELTANK_OHNEDIAGRAMM.PNG";
            }
            else
            {
                DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
                P3BarFunctions p3BarFunctions = new P3BarFunctions();
                bool isElDif = p3BarFunctions.IsElDif(arg);
                // IsElDif is computed on both paths, but only the non-differential fallback uses
                // it.
                if (p3BarFunctions.IsDif(arg))
                {
                    switch (variable.ValueStr)
                    {
                        case "0":
                            // Value "0": ActiveApplication 5 picks the linear picture, and any
                            // other application the level picture.
                            pictureName = instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == 5 ? "PgBr_LIN_8xxxx_Linear_Grau.png" : "PgBr_LIN_8xxxx_Level_Grau.png";
                            break;
                        case "1":
                            pictureName = "PgBr_LIN_Level_8xxxx_LiegenderRundtank_Grau.png";
                            break;
                        case "2":
                            pictureName = "PgBr_LIN_Level_8xxxx_Kugeltank_Grau.png";
                            break;
                        case "3":
                            pictureName = "PgBr_LIN_8xxxx_Rad_Grau.png";
                            break;
                        case "9":
                            pictureName = "PgBr_LIN_8xxxx_BiLinear_Grau.png";
                            break;
                        case "10":
                            pictureName = "PgBr_LIN_8xxxx_BiRad_Grau.png";
                            break;
                        // Unlisted values fall back to an OhneDiagramm picture: linear for
                        // ActiveApplication 5, Kugeltank otherwise.
                        default:
                            if (instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == 5)
                            {
                                pictureName = "PgBr_LIN_8xxxx_Linear_OhneDiagramm.png";
                                break;
                            }
                            pictureName = "PgBr_LIN_Level_8xxxx_Kugeltank_OhneDiagramm.png";
                            break;
                    }
                }
                else
                {
                    // Values "1" and "2" share one Kugeltank picture here, unlike the differential
                    // table, which has one picture for each.
                    switch (variable.ValueStr)
                    {
                        case "0":
                            pictureName = instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == 5 ? "PgBr_LIN_8xxxx_Linear_Grau.png" : "PgBR_LIN_5xx8x_Linear.png";
                            break;
                        case "1":
                        case "2":
                            pictureName = "PgBR_LIN_5xx8x_Kugeltank_OhneDiagramm.png";
                            break;
                        case "3":
                            pictureName = "PgBr_LIN_8xxxx_Rad_Grau.png";
                            break;
                        case "5":
                            pictureName = "PgBR_LIN_5xx8x_Venturi_Korrektur.png";
                            break;
                        case "6":
                            pictureName = "PgBR_LIN_5xx8x_Palmer_Korrektur.png";
                            break;
                        case "8":
                            pictureName = "PgBR_LIN_5xx8x_VNotch_Korrektur.png";
                            break;
                        case "9":
                            pictureName = "PgBr_LIN_8xxxx_BiLinear_Grau.png";
                            break;
                        case "10":
                            pictureName = "PgBr_LIN_8xxxx_BiRad_Grau.png";
                            break;
                        default:
                            // Fallback: IsElDif true with ActiveApplication 5 gives the linear
                            // OhneDiagramm picture. Otherwise ActiveApplication 5 gives the
                            // Venturi OhneDiagramm picture, and any other application the
                            // Kugeltank one.
                            pictureName = !isElDif || instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt != 5 ? (instData.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == 5 ? "PgBR_LIN_5xx8x_Venturi_Korrektur_OhneDiagramm.png" : "PgBR_LIN_5xx8x_Kugeltank_OhneDiagramm.png") : "PgBr_LIN_8xxxx_Linear_OhneDiagramm.png";
                            break;
                    }
                }
            }
            return pictureName;
        }

        /// <summary>
        /// Below the 128 threshold the name is built from fixed parts. Example:
        /// LinearisationTypeSel "3" gives "PgFX_LIN_3x08x_Rad.png", and unlisted values give
        /// "PgFX_LIN_3x08x_Kugeltank_OhneDiagramm.png".
        /// </summary>
        [DtmFunction("LinearisierungFlex80")]
        public static string LinearisierungFlex80(
            InstanceVariables instData,
            DtmContext context)
        {
            InstanceVariable variable = instData.GetVariable("LinearisationTypeSel");
            string pictureName;
            // 128 or more returns the fixed upper-case picture, matching GetPictureName's dynamic
            // test for this name.
            if (variable.ValueInt >= 128)
            {
                pictureName = "PGFX_LIN_3X08X_KUGELTANK_OHNEDIAGRAMM.PNG";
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
                pictureName = "Pg" + plattform + "_LIN_" + deviceTypeNo + "_" + diagram + ".png";
            }
            return pictureName;
        }

        /// <summary>
        /// Solids (medium 1) use the 1x169 table and liquids (medium 0) the 1x164 table. Any other
        /// medium returns "PgPS_LIN_1x169_Linear.png".
        /// </summary>
        [DtmFunction("LinearisierungFmcw")]
        public static string LinearisierungFmcw(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            // "None" returns the empty string before any variable is read.
            if (pictureType == "None")
                return string.Empty;
            InstanceVariable variable = instData.GetVariable("LinarizationCurve_CurveType");
            string plattform = "PS";
            string deviceTypeNo = "1x169";
            string diagramm = "Linear";
            // The curve type is matched as a string, so only exact forms such as "128" hit their
            // cases.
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
                        // Curve "128" gives "FreiProgrammierbar" only for pictureType "Standard"
                        // and "Tabelle_1" for every other type. Example: liquids with "Assistant"
                        // gives "PgPS_LIN_1x164_Tabelle_1.png".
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

        /// <summary>
        /// Four paths. LinearisationTypeSel of 128 or more gives a fixed upper-case name for each
        /// measuring type. barDif devices with ApplicationTypeSel 2, 1 or 0 use their own small
        /// diagram tables. Every other device builds "Pg" + TypePictureNameKey + "_LIN_" + device
        /// code + "_" + diagram + optional suffix.
        /// </summary>
        [DtmFunction("Linearisierung")]
        public static string Linearisierung(
            InstanceVariables instData,
            DtmContext context,
            string pictureType)
        {
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            InstanceVariable variable = instData.GetVariable("LinearisationTypeSel");
            // The picture-name key and the measuring type both come from the SubDeviceType
            // variable, not from the context.
            string pictureNameKey = zalvarenSubDeviceId.TypePictureNameKey;
            string pictureName;
            string deviceTypeNo = "1x06x";
            string diagram = "Linear";
            // Measuring types without a case here, such as puls, get the universal Kugeltank
            // picture.
            if (variable.ValueInt >= 128)
            {
                switch (zalvarenSubDeviceId.MeasType)
                {
                    case ZalvarenSubDeviceId.MeasuringTypes.son:
                        pictureName = "PGSN_LIN_2X06X_KUGELTANK.PNG";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.cap:
                        pictureName = "PGCL_LIN_6X06X_KUGELTANK.PNG";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.flex:
                        pictureName = "PGFX_LIN_3X08X_LINEAR_OHNEDIAGRAMM.PNG";
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.barRel:
                    case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
                    case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                        pictureName = "PGBR_LIN_5XX8X_KUGELTANK.PNG";
                        break;
                    default:
                        pictureName = "PGXX_LIN_UNIVERSELL_KUGELTANK.PNG";
                        break;
                }
            }
            else if (zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barDif && instData.GetVariable("ApplicationTypeSel").ValueInt == 2)
            {
                switch (variable.ValueStr)
                {
                    case "0":
                        diagram = "PgBr_Lin_8xxxx_linear";
                        break;
                    case "3":
                        diagram = "PgBr_Lin_8xxxx_Rad";
                        break;
                    case "9":
                        diagram = "PgBr_Lin_8xxxx_BiLinear";
                        break;
                    case "10":
                        diagram = "PgBr_Lin_8xxxx_BiRad";
                        break;
                }
                pictureName = diagram + ".png";
            }
            else if (zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barDif && instData.GetVariable("ApplicationTypeSel").ValueInt == 1)
            {
                diagram = "PgBr_Lin_8xxxx_DIFF";
                switch (variable.ValueStr)
                {
                    case "0":
                        diagram = "PgBr_LIN_8xxxx_DIFF";
                        break;
                    case "1":
                        diagram = "PgBr_LIN_8xxxx_DIFF_liegenderRundtank";
                        break;
                    case "2":
                        diagram = "PgBr_LIN_8xxxx_DIFF_Kugeltank";
                        break;
                }
                pictureName = diagram + ".png";
            }
            else if (zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barDif && instData.GetVariable("ApplicationTypeSel").ValueInt == 0)
            {
                switch (variable.ValueStr)
                {
                    case "0":
                        diagram = "PgBr_Lin_8xxxx_Level";
                        break;
                    case "1":
                        diagram = "PgBr_Lin_Level_8xxxx_LiegenderRundtank";
                        break;
                    case "2":
                        diagram = "PgBr_Lin_Level_8xxxx_Kugeltank";
                        break;
                }
                pictureName = diagram + ".png";
            }
            else
            {
                // diagramSpecific is set only for P3 flex devices with pictureType "Assistant",
                // which adds "_OhneDiagramm".
                string diagramSpecific = string.Empty;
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
                        diagram = "Linear";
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
                        // The platform test makes flex devices on P3 use "3x08x"; all other flex
                        // devices use "3x06x".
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
                        // "150" and "66"/"67" are distinct values, so at most one override
                        // applies. 66 and 67 switch only for the Linear, LiegenderRundtank and
                        // Kugeltank diagrams.
                        if (zalvarenSubDeviceId.DeviceTypeNo == "150")
                            deviceTypeNo = "5x150";
                        if ((zalvarenSubDeviceId.DeviceTypeNo == "66" || zalvarenSubDeviceId.DeviceTypeNo == "67") && (diagram == "Linear" || diagram == "LiegenderRundtank" || diagram == "Kugeltank"))
                        {
                            deviceTypeNo = "5x066";
                            break;
                        }
                        break;
                    case ZalvarenSubDeviceId.MeasuringTypes.barDif:
                        deviceTypeNo = "8xxxx";
                        break;
                }
                // Example: a barRel device with number "66" and value "1" gives "Pg" + key +
                // "_LIN_5x066_LiegenderRundtank.png". With value "3" the device code stays
                // "5x06x".
                pictureName = "Pg" + pictureNameKey + "_LIN_" + deviceTypeNo + "_" + diagram + diagramSpecific + ".png";
            }
            return pictureName;
        }

        /// <summary>
        /// Only PmContinous 2 selects the Combi picture; 0, 1 and any other value give the plain
        /// one.
        /// </summary>
        [DtmFunction("PictureGeneratorPowerManagement")]
        public static string PictureGeneratorPowerManagement(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgPMOBILE2_PowerManagement.png";
            switch (instData.GetVariable("PmContinous").ValueInt)
            {
                case 0:
                    pictureName = "PgPMOBILE2_PowerManagement.png";
                    break;
                case 1:
                    pictureName = "PgPMOBILE2_PowerManagement.png";
                    break;
                case 2:
                    pictureName = "PgPMOBILE2_PowerManagementCombi.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// blockNo is the relay ("AB") block. Its AbSourceBlock names the measuring ("FB") block,
        /// whose FbApplicationType decides between the two pump picture families.
        /// AbRelaisModeLocalSel then picks the picture: mode 0 gives "leer.bmp", and unlisted modes
        /// give an empty string.
        /// </summary>
        [DtmFunction("PictureGeneratorMetV2AssiOutputsRelayAssi")]
        public static string PictureGeneratorMetV2AssiOutputsRelayAssi(
            InstanceVariables instData,
            DtmContext context,
            string imageType,
            int blockNo)
        {
            // Returns an empty string unless the namespace's functions object is a MetV2Functions,
            // which IsAbPumpWeatherGroup needs below.
            MetV2Functions byNamespace = DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace) as MetV2Functions;
            if (byNamespace == null)
                return "";
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null, blockNo, (Parameters)null);
            string pictureName = "";
            // The source block number read here selects the "FB" block whose application type is
            // read next.
            int sourceBlockNo = arg.Variables.GetVariable("AbSourceBlock", "AB", blockNo).ValueInt;
            int applicationType = arg.Variables.GetVariable("FbApplicationType", "FB", sourceBlockNo).ValueInt;
            switch (arg.Variables.GetVariable("AbRelaisModeLocalSel", "AB", blockNo).ValueInt)
            {
                case 0:
                    pictureName = "leer.bmp";
                    break;
                case 1:
                    pictureName = "M-REL-Ovp.png";
                    break;
                case 2:
                    pictureName = "M-REL-Drp.png";
                    break;
                case 3:
                    pictureName = "M-REL-WinOn.png";
                    break;
                case 4:
                    pictureName = "M-REL-WinOff.png";
                    break;
                case 5:
                    pictureName = "M-REL-TendR.png";
                    break;
                case 6:
                    pictureName = "M-REL-TendF.png";
                    break;
                case 12:
                    pictureName = "M-REL-FlowPulse.png";
                    break;
                case 13:
                    pictureName = "M-REL-ProbePulse.png";
                    break;
                case 14:
                    // Modes 14 and 16 share pictures, as do 15 and 17. Application type 10 picks
                    // the names without "Tank", and 15 and 17 also switch to other pictures when
                    // IsAbPumpWeatherGroup is true.
                    pictureName = applicationType != 10 ? "M-MET-Ass-Pump-Tank-fuellen-2.png" : "M-MET-Ass-Pump-fuellen-2.png";
                    break;
                case 15:
                    pictureName = !byNamespace.IsAbPumpWeatherGroup(arg) ? (applicationType != 10 ? "M-MET-Ass-Pump-Tank-leeren-2.png" : "M-MET-Ass-Pump-leeren-2.png") : (applicationType != 10 ? "Assistent-09-07-Pumpensteuerung-Schoenwetterpumpe.png" : "M-MET-Ass-Pump-HiHi.png");
                    break;
                case 16:
                    pictureName = applicationType != 10 ? "M-MET-Ass-Pump-Tank-fuellen-2.png" : "M-MET-Ass-Pump-fuellen-2.png";
                    break;
                case 17:
                    pictureName = !byNamespace.IsAbPumpWeatherGroup(arg) ? (applicationType != 10 ? "M-MET-Ass-Pump-Tank-leeren-2.png" : "M-MET-Ass-Pump-leeren-2.png") : (applicationType != 10 ? "Assistent-09-07-Pumpensteuerung-Schoenwetterpumpe.png" : "M-MET-Ass-Pump-HiHi.png");
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Delegates with the same block number, so monitoring pages show the same relay picture.
        /// </summary>
        [DtmFunction("PictureGeneratorMetV2AssiOutputsRelayMonitoring")]
        public static string PictureGeneratorMetV2AssiOutputsRelayMonitoring(
            InstanceVariables instData,
            DtmContext context,
            string imageType,
            int blockNo)
        {
            return PagePictureFiles.PictureGeneratorMetV2AssiOutputsRelayAssi(instData, context, imageType, blockNo);
        }

        /// <summary>
        /// Treats blockNo as the measuring block and searches relays 1 to MaxRelaisCount for a
        /// pump-control relay whose AbSourceBlock equals it. The picture of that relay block is
        /// then returned.
        /// </summary>
        [DtmFunction("PictureGeneratorMetV2AssiOutputsRelaySwitchingPointAssi")]
        public static string PictureGeneratorMetV2AssiOutputsRelaySwitchingPointAssi(
            InstanceVariables instData,
            DtmContext context,
            string imageType,
            int blockNo)
        {
            int relayBlockIndex = 8;
            int sourceBlockNo = blockNo;
            MetV2Functions metV2Functions = new MetV2Functions();
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            int maxRelayCount = instData.GetVariable("MaxRelaisCount").ValueInt;
            // Each later hit overwrites relayBlockIndex, so the highest-numbered matching relay
            // wins. With no match, or a MaxRelaisCount of 0 or less, block 8 is used.
            for (int index = 1; index <= maxRelayCount; ++index)
            {
                int relayBlockNo = metV2Functions.BlockNoFromItemNo(index, "AB", "relais", arg.Context.DeviceTypeId);
                InstanceVariable sourceBlock = arg.Variables.GetVariable("AbSourceBlock", "AB", relayBlockNo);
                // AbSourceBlock is read for every relay, but only relays for which
                // IsRelayPumpControl is true can match.
                if (metV2Functions.IsRelayPumpControl(arg, relayBlockNo) && sourceBlock.ValueInt == sourceBlockNo)
                    relayBlockIndex = relayBlockNo;
            }
            return PagePictureFiles.PictureGeneratorMetV2AssiOutputsRelayAssi(instData, context, imageType, relayBlockIndex);
        }

        /// <summary>
        /// Delegates with the block number as given, so blockNo must already be a relay block.
        /// </summary>
        [DtmFunction("PictureGeneratorMetV2AssiOutputsRelayPumpWeatherPoint")]
        public static string PictureGeneratorMetV2AssiOutputsRelayPumpWeatherPoint(
            InstanceVariables instData,
            DtmContext context,
            string imageType,
            int blockNo)
        {
            return PagePictureFiles.PictureGeneratorMetV2AssiOutputsRelayAssi(instData, context, imageType, blockNo);
        }

        /// <summary>
        /// It has no attribute, but its four parameters match the leading argument types, so
        /// GetPictureName can call it by name. It reads AbCurrentModeSel of the given "AB" block,
        /// and unlisted modes return an empty string.
        /// </summary>
        public static string PictureGeneratorStromMetV2(
            InstanceVariables instData,
            DtmContext context,
            string imageType,
            int blockNo)
        {
            string pictureName = "";
            switch (instData.GetVariable("AbCurrentModeSel", "AB", blockNo).ValueInt)
            {
                case 12:
                    pictureName = "M-REL-FlowPulse.png";
                    break;
                case 13:
                    pictureName = "M-REL-ProbePulse.png";
                    break;
                case 33:
                    pictureName = "M-Current_4_20.png";
                    break;
                case 34:
                    pictureName = "M-Current_0_20.png";
                    break;
                case 35:
                    pictureName = "M-Current_20_4.png";
                    break;
                case 36:
                    pictureName = "M-Current_20_0.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Device number from SubDeviceType: 110, 111, 120 and 121 map to three picture families,
        /// with 111 and 121 sharing PgPSC11. Unknown numbers keep the PgPSC11 default. The
        /// following Puls2x page generators use the same table with their own page suffix.
        /// </summary>
        [DtmFunction("Puls2x: Bild für Seite Statussignale")]
        public static string PictureGeneratorStateSignalsPuls2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgPSC11_StateSignals.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    pictureName = "PgPS11_StateSignals.png";
                    break;
                case "111":
                    pictureName = "PgPSC11_StateSignals.png";
                    break;
                case "120":
                    pictureName = "PgPS21_StateSignals.png";
                    break;
                case "121":
                    pictureName = "PgPSC11_StateSignals.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Same device-number table as the state-signal page, with the _ADJ suffix.
        /// </summary>
        [DtmFunction("Puls2x: Bild für Seite Abgleich")]
        public static string PictureGeneratorAdjPuls2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgPSC11_ADJ.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    pictureName = "PgPS11_ADJ.png";
                    break;
                case "111":
                    pictureName = "PgPSC11_ADJ.png";
                    break;
                case "120":
                    pictureName = "PgPS21_ADJ.png";
                    break;
                case "121":
                    pictureName = "PgPSC11_ADJ.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Same table with the _GS suffix; PictureGeneratorUnitsPuls2x returns the same names.
        /// </summary>
        [DtmFunction("Puls2x: Bild für allgemeine Seiten ")]
        public static string PictureGeneratorDevicePuls2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgPSC11_GS.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    pictureName = "PgPS11_GS.png";
                    break;
                case "111":
                    pictureName = "PgPSC11_GS.png";
                    break;
                case "120":
                    pictureName = "PgPS21_GS.png";
                    break;
                case "121":
                    pictureName = "PgPSC11_GS.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Returns the same _GS names as PictureGeneratorDevicePuls2x for every device number.
        /// </summary>
        [DtmFunction("Puls2x: Bild für Seite Einheiten")]
        public static string PictureGeneratorUnitsPuls2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgPSC11_GS.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    pictureName = "PgPS11_GS.png";
                    break;
                case "111":
                    pictureName = "PgPSC11_GS.png";
                    break;
                case "120":
                    pictureName = "PgPS21_GS.png";
                    break;
                case "121":
                    pictureName = "PgPSC11_GS.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Extends the usual table with device numbers 112 and 260. PictureGeneratorLockUnlock
        /// (fmcwV2) and PictureGeneratorAuthentification (Puls2x ids) also call it.
        /// </summary>
        [DtmFunction("Puls2x: Bild für Seite Zugriffschutz")]
        public static string PictureGeneratorPinPuls2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgPSC11_Pin.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    pictureName = "PgPS11_Pin.png";
                    break;
                case "111":
                    pictureName = "PgPSC11_Pin.png";
                    break;
                case "112":
                    pictureName = "L-Picture-A23.png";
                    break;
                case "120":
                    pictureName = "PgPS21_Pin.png";
                    break;
                case "121":
                    pictureName = "PgPSC11_Pin.png";
                    break;
                case "260":
                    pictureName = "PgPS_Pin_1x06x.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Same device-number table with the _Hart suffix.
        /// </summary>
        [DtmFunction("Puls2x: Bild für Seite HART Variablen")]
        public static string PictureGeneratorHartVarPuls2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgPSC11_Hart.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    pictureName = "PgPS11_Hart.png";
                    break;
                case "111":
                    pictureName = "PgPSC11_Hart.png";
                    break;
                case "120":
                    pictureName = "PgPS21_Hart.png";
                    break;
                case "121":
                    pictureName = "PgPSC11_Hart.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Same device-number table with the _Reset suffix.
        /// </summary>
        [DtmFunction("Puls2x: Bild für Seite Reset")]
        public static string PictureGeneratorResetPuls2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgPSC11_Reset.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    pictureName = "PgPS11_Reset.png";
                    break;
                case "111":
                    pictureName = "PgPSC11_Reset.png";
                    break;
                case "120":
                    pictureName = "PgPS21_Reset.png";
                    break;
                case "121":
                    pictureName = "PgPSC11_Reset.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Same device-number table with the _Info suffix.
        /// </summary>
        [DtmFunction("Puls2x: Bild für Seite Info")]
        public static string PictureGeneratorInfoPuls2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgPSC11_Info.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    pictureName = "PgPS11_Info.png";
                    break;
                case "111":
                    pictureName = "PgPSC11_Info.png";
                    break;
                case "120":
                    pictureName = "PgPS21_Info.png";
                    break;
                case "121":
                    pictureName = "PgPSC11_Info.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Same device-number table with the _STSIG suffix.
        /// </summary>
        [DtmFunction("Puls2x: Bild für Seite Störsignalausblendung")]
        public static string PictureGeneratorFalseSignalPuls2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "PgPSC11_STSIG.png";
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(instData.GetVariable("SubDeviceType").ValueStr);
            switch (zalvarenSubDeviceId.DeviceTypeNo)
            {
                case "110":
                    pictureName = "PgPS11_STSIG.png";
                    break;
                case "111":
                    pictureName = "PgPSC11_STSIG.png";
                    break;
                case "120":
                    pictureName = "PgPS21_STSIG.png";
                    break;
                case "121":
                    pictureName = "PgPSC11_STSIG.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// It has eight parameters, so GetPictureName supplies new overlay and label collections.
        /// The generatorId argument is replaced by "Linearisierung", which has only 14 characters
        /// and is used as the PictureInfos id without stripping.
        /// </summary>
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

        /// <summary>
        /// When DisplayVisible is true the BR3x picture is used, otherwise the BR2x picture. The
        /// other Bar1x page generators below follow the same rule with their own page names.
        /// </summary>
        [DtmFunction("Bar1x: Bild für Seite Offsetkorrektur")]
        public static string PictureGeneratorSensorMountingBar1x(
            InstanceVariables instData,
            DtmContext context)
        {
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            P3Bar1xFunctions p3Bar1xFunctions = new P3Bar1xFunctions();
            string pictureName;
            if (p3Bar1xFunctions.DisplayVisible(arg))
                pictureName = "PgBR3x_Lagekorrektur_5x11x.png";
            else
                pictureName = "PgBR2x_Lagekorrektur_5x11x.png";
            return pictureName;
        }

        /// <summary>
        /// Same DisplayVisible rule, for the measurement loop name page.
        /// </summary>
        [DtmFunction("Bar1x: Bild für allgemeine Seiten")]
        public static string PictureGeneratorDeviceBar1x(
            InstanceVariables instData,
            DtmContext context)
        {
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            P3Bar1xFunctions p3Bar1xFunctions = new P3Bar1xFunctions();
            string pictureName;
            if (p3Bar1xFunctions.DisplayVisible(arg))
                pictureName = "PgBR3x_MeasurementLoopName_5x11x.png";
            else
                pictureName = "PgBR2x_MeasurementLoopName_5x11x.png";
            return pictureName;
        }

        /// <summary>
        /// Same DisplayVisible rule, for the reset page.
        /// </summary>
        [DtmFunction("Bar1x: Bild für Seite Reset")]
        public static string PictureGeneratorResetBar1x(
            InstanceVariables instData,
            DtmContext context)
        {
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            P3Bar1xFunctions p3Bar1xFunctions = new P3Bar1xFunctions();
            string pictureName;
            if (p3Bar1xFunctions.DisplayVisible(arg))
                pictureName = "PgBR3x_Reset_5x11x.png";
            else
                pictureName = "PgBR2x_Reset_5x11x.png";
            return pictureName;
        }

        /// <summary>
        /// Same DisplayVisible rule, for the info page.
        /// </summary>
        [DtmFunction("Bar1x: Bild für Seite Info")]
        public static string PictureGeneratorInfoBar1x(
            InstanceVariables instData,
            DtmContext context)
        {
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            P3Bar1xFunctions p3Bar1xFunctions = new P3Bar1xFunctions();
            string pictureName;
            if (p3Bar1xFunctions.DisplayVisible(arg))
                pictureName = "PgBR3x_Info_5x11x.png";
            else
                pictureName = "PgBR2x_Info_5x11x.png";
            return pictureName;
        }

        /// <summary>
        /// Same DisplayVisible rule, for the service page.
        /// </summary>
        [DtmFunction("Bar1x: Bild für Seite Service")]
        public static string PictureGeneratorServiceBar1x(
            InstanceVariables instData,
            DtmContext context)
        {
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            P3Bar1xFunctions p3Bar1xFunctions = new P3Bar1xFunctions();
            string pictureName;
            if (p3Bar1xFunctions.DisplayVisible(arg))
                pictureName = "PgBR3x_Service_5x11x.png";
            else
                pictureName = "PgBR2x_Service_5x11x.png";
            return pictureName;
        }

        /// <summary>
        /// When DisplayVisible is false this page uses BR1x rather than BR2x.
        /// </summary>
        [DtmFunction("Bar1x: Bild für Seite Zugriffschutz")]
        public static string PictureGeneratorPinBar1x(
            InstanceVariables instData,
            DtmContext context)
        {
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            P3Bar1xFunctions p3Bar1xFunctions = new P3Bar1xFunctions();
            string pictureName;
            if (p3Bar1xFunctions.DisplayVisible(arg))
                pictureName = "PgBR3x_AccessProtection_5x11x.png";
            else
                pictureName = "PgBR1x_AccessProtection_5x11x.png";
            return pictureName;
        }

        /// <summary>
        /// Three-wire versions always get View4 for ids 10001 to 10003. Other ids, in either
        /// version, return an empty string.
        /// </summary>
        [DtmFunction("Bar1x: Bild für Seite Display")]
        public static string PictureGeneratorDisplayBar1x(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "";
            P3Bar1xFunctions p3Bar1xFunctions = new P3Bar1xFunctions();
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            bool isThreeWire = p3Bar1xFunctions.IsThreeWireVersion(arg);
            switch (instData.GetVariable("DisplayConfig_PictureSelection").ValueInt)
            {
                case 10001:
                    pictureName = !isThreeWire ? "PgBR3x_DIS_View1.png" : "PgBR3x_DIS_View4.png";
                    break;
                case 10002:
                    pictureName = !isThreeWire ? "PgBR3x_DIS_View2.png" : "PgBR3x_DIS_View4.png";
                    break;
                case 10003:
                    pictureName = !isThreeWire ? "PgBR3x_DIS_View3.png" : "PgBR3x_DIS_View4.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Outputs "0" and "1" both read the switch 1 variables in the overload below, so this page
        /// and output 1 always show the same picture.
        /// </summary>
        [DtmFunction("Bar1x: Bild für Seite Ausgang")]
        public static string PictureGeneratorSwitchingOutputBar1x(
            InstanceVariables instData)
        {
            return PagePictureFiles.PictureGeneratorSwitchingOutputBar1x(instData, "0");
        }

        /// <summary>
        /// Selects switch 1.
        /// </summary>
        [DtmFunction("Bar1x: Bild für Seite Ausgang")]
        public static string PictureGeneratorSwitchingOutput1Bar1x(
            InstanceVariables instData)
        {
            return PagePictureFiles.PictureGeneratorSwitchingOutputBar1x(instData, "1");
        }

        /// <summary>
        /// Selects switch 2 and its VDMAOutputMode2_mode variable.
        /// </summary>
        [DtmFunction("Bar1x: Bild für Seite Ausgang")]
        public static string PictureGeneratorSwitchingOutput2Bar1x(
            InstanceVariables instData)
        {
            return PagePictureFiles.PictureGeneratorSwitchingOutputBar1x(instData, "2");
        }

        /// <summary>
        /// Chooses the mode variable for the output and, from its value, the delay variable pair:
        /// HNx for modes 0 and 1, FNx otherwise. Each delay above 0 adds "1" to a two-character
        /// key, on-delay first. Mode 0 or 1 uses the hysteresis pictures, and mode 2 or 3 the
        /// window pictures. Example: mode 2, on-delay 0, off-delay 5 gives "01" and Window4.
        /// </summary>
        [DtmFunction("Bar1x: Bild für Seite Ausgang")]
        public static string PictureGeneratorSwitchingOutputBar1x(
            InstanceVariables instData,
            string switchingOutput)
        {
            string pictureName = "";
            string outputModeVariable = "";
            string onDelayVariable = "";
            string offDelayVariable = "";
            // "0" and "1" are treated the same; only "2" reads the switch 2 variables.
            if (switchingOutput == "0" || switchingOutput == "1")
            {
                outputModeVariable = "VDMAOutputMode1_mode";
                int outputMode = instData.GetVariable(outputModeVariable).ValueInt;
                if (outputMode == 0 || outputMode == 1)
                {
                    onDelayVariable = "ConfigurationSwitch1_HNx_OnDelayTime_s";
                    offDelayVariable = "ConfigurationSwitch1_HNx_OffDelayTime_s";
                }
                else
                {
                    onDelayVariable = "ConfigurationSwitch1_FNx_OnDelayTime_s";
                    offDelayVariable = "ConfigurationSwitch1_FNx_OffDelayTime_s";
                }
            }
            else if (switchingOutput == "2")
            {
                outputModeVariable = "VDMAOutputMode2_mode";
                int outputMode = instData.GetVariable(outputModeVariable).ValueInt;
                if (outputMode == 0 || outputMode == 1)
                {
                    onDelayVariable = "ConfigurationSwitch2_HNx_OnDelayTime_s";
                    offDelayVariable = "ConfigurationSwitch2_HNx_OffDelayTime_s";
                }
                else
                {
                    onDelayVariable = "ConfigurationSwitch2_FNx_OnDelayTime_s";
                    offDelayVariable = "ConfigurationSwitch2_FNx_OffDelayTime_s";
                }
            }
            string delayKey = "";
            // Only a positive value counts, so a delay of 0 or below adds "0".
            if (instData.GetVariable(onDelayVariable).ValueInt > 0)
                delayKey += "1";
            else
                delayKey += "0";
            if (instData.GetVariable(offDelayVariable).ValueInt > 0)
                delayKey += "1";
            else
                delayKey += "0";
            // Modes other than 0 to 3 return an empty string.
            switch (instData.GetVariable(outputModeVariable).ValueInt)
            {
                case 0:
                case 1:
                    switch (delayKey)
                    {
                        case "00":
                            pictureName = "PgBR1x_Schaltausgang_Hysterese1.png";
                            break;
                        case "10":
                            pictureName = "PgBR1x_Schaltausgang_Hysterese2.png";
                            break;
                        case "01":
                            pictureName = "PgBR1x_Schaltausgang_Hysterese4.png";
                            break;
                        case "11":
                            pictureName = "PgBR1x_Schaltausgang_Hysterese3.png";
                            break;
                    }
                    break;
                case 2:
                case 3:
                    switch (delayKey)
                    {
                        case "00":
                            pictureName = "PgBR1x_Schaltausgang_Window1.png";
                            break;
                        case "10":
                            pictureName = "PgBR1x_Schaltausgang_Window2.png";
                            break;
                        case "01":
                            pictureName = "PgBR1x_Schaltausgang_Window4.png";
                            break;
                        case "11":
                            pictureName = "PgBR1x_Schaltausgang_Window3.png";
                            break;
                    }
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Application codes 0 to 4 map to fixed pictures; any other code returns an empty string.
        /// </summary>
        [DtmFunction("Point2x: Bild für Seite Anwendung u. Medium")]
        public static string PictureGeneratorApplicationPoint2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "";
            switch (instData.GetVariable("ApplicationImpedanceMeasure_Application").ValueInt)
            {
                case 0:
                    pictureName = "PgPOINT_APP_LimitLevelDetection_MinMax_2x.png";
                    break;
                case 1:
                    pictureName = "PgPOINT_APP_LimitLevelDetection_Overfill_2x.png";
                    break;
                case 2:
                    pictureName = "PgPOINT_APP_LimitLevelDetection_DryRun_2x.png";
                    break;
                case 3:
                    pictureName = "PgPOINT_APP_MediumDifferentiationInterfaceDetection__2x.png";
                    break;
                case 4:
                    pictureName = "PgPOINT_APP_FoamDetection_2x.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Gradient 0 or 1 sets the order of the first two labels, and ErrorCurrentType 0 versus
        /// non-zero picks the last label. Example: gradient 1 with error type 2 gives
        /// "PgXX_16-8-21.png". Other gradients return an empty string.
        /// </summary>
        [DtmFunction("Point2x: Bild für Seite Stromausgang")]
        public static string PictureGeneratorCurrentOutputPoint2x(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "";
            int errorCurrentType = instData.GetVariable("ConfigurationCurrentOutput_ErrorCurrentType").ValueInt;
            switch (instData.GetVariable("ConfigurationCurrentOutput_GradientType").ValueInt)
            {
                case 0:
                    if (errorCurrentType == 0)
                    {
                        pictureName = "PgXX_8-16-38.png";
                        break;
                    }
                    pictureName = "PgXX_8-16-21.png";
                    break;
                case 1:
                    if (errorCurrentType == 0)
                    {
                        pictureName = "PgXX_16-8-38.png";
                        break;
                    }
                    pictureName = "PgXX_16-8-21.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// A non-zero CurrentLimits gives the 4/20 picture and zero gives the 38/202 picture, and
        /// the gradient decides the direction. Unlisted gradients return an empty string.
        /// </summary>
        [DtmFunction("Puls2x: Bild für Seite Stromausgang")]
        public static string PictureGeneratorStromFmcwV2(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "";
            int loopCurrentMode = 1;
            // LoopCurrentMode defaults to 1 when Exists reports it missing, so such devices never
            // get the fixed picture.
            if (instData.Exists("LoopCurrentMode"))
                loopCurrentMode = instData.GetVariable("LoopCurrentMode").ValueInt;
            int gradientType = instData.GetVariable("MainCurrentOutput_Configuration1_GradientType").ValueInt;
            int currentLimits = instData.GetVariable("MainCurrentOutput_Configuration1_CurrentLimits").ValueInt;
            if (loopCurrentMode != 0)
            {
                switch (gradientType)
                {
                    case 0:
                        pictureName = currentLimits != 0 ? "PGXX_CURRENT_4_20.PNG" : "PGXX_CURRENT_38_202.PNG";
                        break;
                    case 1:
                        pictureName = currentLimits != 0 ? "PGXX_CURRENT_20_4.PNG" : "PGXX_CURRENT_202_38.PNG";
                        break;
                }
            }
            else
                pictureName = "PGXX_CURRENT_FIXED.PNG";
            return pictureName;
        }

        /// <summary>
        /// Second channel: no loop-current check, same gradient and limit table, read from the
        /// AnalogChannel2 variables.
        /// </summary>
        [DtmFunction("Puls 6X: Bild für Seite Stromausgang")]
        public static string PictureGeneratorStrom2FmcwV2(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = "";
            int gradientType = instData.GetVariable("AnalogChannel2_CurrentOutputData_GradientType").ValueInt;
            int currentLimits = instData.GetVariable("AnalogChannel2_CurrentOutputData_CurrentLimits").ValueInt;
            switch (gradientType)
            {
                case 0:
                    pictureName = currentLimits != 0 ? "PGXX_CURRENT_4_20.PNG" : "PGXX_CURRENT_38_202.PNG";
                    break;
                case 1:
                    pictureName = currentLimits != 0 ? "PGXX_CURRENT_20_4.PNG" : "PGXX_CURRENT_202_38.PNG";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Vessel type 2 picks the inclined picture when LinAssist_VesselSizeInclinationAngle is
        /// above 0.0, and the not-inclined picture otherwise, which includes zero and negative
        /// angles. Other vessel types keep TankAbglSt.png.
        /// </summary>
        [DtmFunction("PictureGeneratorLinCalcFadingOut")]
        public static string PictureGeneratorLinCalcFadingOut(
            InstanceVariables instData,
            DtmContext context)
        {
            string pictureName = string.Empty;
            pictureName = "TankAbglSt.png";
            if (instData.GetVariable("LinAssist_VesselType").ValueInt == 2)
                pictureName = !(instData.GetVariable("LinAssist_VesselSizeInclinationAngle").ValueDbl > 0.0) ? "PgXX_NotInclined_Fading_out_range_Assi.png" : "PgXX_Inclined_Fading_out_range_Assi_.png";
            return pictureName;
        }

        /// <summary>
        /// Builds the tank model from the variables and picks the picture by its runtime type. A
        /// TankDefinitionSt with OptionHeight 0 gets tankCSt2; other St tanks and unknown types get
        /// tankCSt.
        /// </summary>
        [DtmFunction("PictureGeneratorLinCalcCenter")]
        public static string PictureGeneratorLinCalcCenter(
            InstanceVariables instData,
            DtmContext context)
        {
            TankDefinitionBase fromVariables = TankDefinitionBase.GetTankFromVariables(instData, false, context);
            string pictureName = string.Empty;
            if (fromVariables is TankDefinitionLy)
                pictureName = "tankCLy.png";
            else if (fromVariables is TankDefinitionSphere)
                pictureName = "spherical.png";
            else if (fromVariables is TankDefinitionSt)
                pictureName = (fromVariables as TankDefinitionSt).OptionHeight != 0 ? "tankCSt.png" : "tankCSt2.png";
            else
                pictureName = "tankCSt.png";
            return pictureName;
        }

        /// <summary>
        /// Expects a TankDefinitionSt or a TankDefinitionLy; any other type makes the as-cast null,
        /// and reading top then throws NullReferenceException. Example: an St tank with a Dkegel
        /// top gives "coneTop.png", and an Ly tank with the same top gives "conetop.png".
        /// </summary>
        [DtmFunction("PictureGeneratorLinCalcUpperEnd")]
        public static string PictureGeneratorLinCalcUpperEnd(
            InstanceVariables instData,
            DtmContext context)
        {
            TankDefinitionBase fromVariables = TankDefinitionBase.GetTankFromVariables(instData, false, context);
            string capName = string.Empty;
            // Dkloepper, Dkorb and D6608 share "kloepper". Cap types without a case leave the
            // prefix empty, giving just "Top.png" or "top.png".
            switch ((!(fromVariables is TankDefinitionSt) ? (fromVariables as TankDefinitionLy).top.Bodentyp : (fromVariables as TankDefinitionSt).top.Bodentyp))
            {
                case TankEnd.CapType.Dkloepper:
                case TankEnd.CapType.Dkorb:
                case TankEnd.CapType.D6608:
                    capName = "kloepper";
                    break;
                case TankEnd.CapType.Dflach:
                    capName = "flat";
                    break;
                case TankEnd.CapType.Dkugel:
                    capName = "sphere";
                    break;
                case TankEnd.CapType.Dkegel:
                    capName = "cone";
                    break;
                case TankEnd.CapType.DSchraeg:
                    capName = "slope";
                    break;
            }

            return capName + (fromVariables is TankDefinitionSt ? "Top.png" : "top.png");
        }

        /// <summary>
        /// Same tank-type precondition as the upper end, reading bottom instead of top. The suffix
        /// is "Bottom.png" for both tank types.
        /// </summary>
        [DtmFunction("PictureGeneratorLinCalcLowerEnd")]
        public static string PictureGeneratorLinCalcLowerEnd(
            InstanceVariables instData,
            DtmContext context)
        {
            TankDefinitionBase fromVariables = TankDefinitionBase.GetTankFromVariables(instData, false, context);
            string capName = string.Empty;
            switch ((!(fromVariables is TankDefinitionSt) ? (fromVariables as TankDefinitionLy).bottom.Bodentyp : (fromVariables as TankDefinitionSt).bottom.Bodentyp))
            {
                case TankEnd.CapType.Dkloepper:
                case TankEnd.CapType.Dkorb:
                case TankEnd.CapType.D6608:
                    capName = "kloepper";
                    break;
                case TankEnd.CapType.Dflach:
                    capName = "flat";
                    break;
                case TankEnd.CapType.Dkugel:
                    capName = "sphere";
                    break;
                case TankEnd.CapType.Dkegel:
                    capName = "cone";
                    break;
                case TankEnd.CapType.DSchraeg:
                    capName = "slope";
                    break;
            }

            return capName + "Bottom.png";
        }

        /// <summary>
        /// Vessel type 3 selects the _Sph variant of the empty-distance picture. Sensor types 1 and
        /// 2 get a Kugeltank picture regardless of vessel, and unlisted types return an empty
        /// string.
        /// </summary>
        [DtmFunction("PictureGeneratorLinCalcEmptyDistance")]
        public static string PictureGeneratorLinCalcEmptyDistance(
            InstanceVariables instData,
            DtmContext context,
            string pictureType,
            int blockNo)
        {
            string pictureName = string.Empty;
            bool isSphere = instData.GetVariable("LinAssist_VesselType").ValueInt == 3;
            int sensorType;
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null);
            // Met8xx namespaces read FbSensorType from the given block. Other devices are treated
            // as 5 when the device id is a flex device and as 4 otherwise, which routes them to
            // the FX or PS pictures.
            if (DtmMethodsBase.GetFunctionsByNamespace(arg.Context.FunctionNameSpace).IsMet8xx(arg))
                sensorType = instData.GetVariable("FbSensorType", "FB", blockNo).ValueInt;
            else
                sensorType = P3Functions.IsFlex(new ZalvarenSubDeviceId(arg.Context.DeviceTypeId)) ? 5 : 4;
            switch (sensorType)
            {
                case 1:
                case 2:
                    pictureName = "PgBR_LIN_5xx8x_Kugeltank_OhneDiagramm.png";
                    break;
                case 4:
                    pictureName = isSphere ? "PgPS_ADJ_1x169_EmptyDist_Sph_Assi.png" : "PgPS_ADJ_1x169_EmptyDist_Assi.png";
                    break;
                case 5:
                case 14:
                    pictureName = isSphere ? "PgFX_ADJ_3x08x_EmptyDist_Sph_Assi.png" : "PgFX_ADJ_3x08x_EmptyDist_Assi.png";
                    break;
            }
            return pictureName;
        }

        /// <summary>
        /// Returns the same Kugeltank picture for every tank.
        /// </summary>
        [DtmFunction("PictureGeneratorLinCalcSocketCorrection")]
        public static string PictureGeneratorLinCalcSocketCorrection(
            InstanceVariables instData,
            DtmContext context)
        {
            TankDefinitionBase.GetTankFromVariables(instData, false, context);
            return "PgBR_LIN_5xx8x_Kugeltank_OhneDiagramm.png";
        }

        /// <summary>
        /// Returns the inclined-level assistant picture for every tank.
        /// </summary>
        [DtmFunction("PictureGeneratorLinCalcHorizontalTankLevel")]
        public static string PictureGeneratorLinCalcHorizontalTankLevel(
            InstanceVariables instData,
            DtmContext context)
        {
            TankDefinitionBase.GetTankFromVariables(instData, false, context);
            return "PgXX_Inclined_Level_Assi.png";
        }

        /// <summary>
        /// Returns the inclined-pressure assistant picture for every tank.
        /// </summary>
        [DtmFunction("PictureGeneratorLinCalcHorizontalTankPressure")]
        public static string PictureGeneratorLinCalcHorizontalTankPressure(
            InstanceVariables instData,
            DtmContext context)
        {
            TankDefinitionBase.GetTankFromVariables(instData, false, context);
            return "PgXX_Inclined_Pressure_Assi.png";
        }

        /// <summary>
        /// Vessel types 1 to 4 map to fixed pictures; any other type returns an empty string.
        /// </summary>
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

        /// <summary>
        /// A null or unlisted segment name returns an empty string.
        /// </summary>
        [DtmFunction("PictureGeneratorLinCalcSegmented")]
        public static string PictureGeneratorLinCalcSegmented(
            InstanceVariables instData,
            DtmContext context,
            string selectedItem)
        {
            string pictureName = string.Empty;
            if (selectedItem != null)
            {
                switch (selectedItem)
                {
                    case "box":
                        pictureName = "segBox.png";
                        break;
                    case "cone_dn":
                        pictureName = "segCone.png";
                        break;
                    case "cone_up":
                        pictureName = "segCone2.png";
                        break;
                    case "cylinder":
                        pictureName = "segCyl.png";
                        break;
                    case "pyramid_up":
                        pictureName = "segPyr.png";
                        break;
                    case "pyramid_dn":
                        pictureName = "segPyr2.png";
                        break;
                }
            }
            return pictureName;
        }

        /// <summary>
        /// Always returns "": the result is delivered by appending to overlay and overlayLabels. It
        /// returns early, with both untouched, when the context has no PictureInfos data or no
        /// entry for the id.
        /// </summary>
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
            // Uses the as-cast, so data of any other type counts as missing.
            PictureInfos data = context.PictureInfos.GetData() as PictureInfos;
            if (data == null)
                return "";
            // "PictureOverlay_" has 15 characters, so longer ids lose that prefix; for example
            // "PictureOverlay_AdjustmentLevel" becomes "AdjustmentLevel". Ids of 16 characters or
            // fewer are used unchanged.
            if (generatorId.Length > 16)
                generatorId = generatorId.Substring(15);
            PictureInfo itemById = data.Items.GetItemByID(generatorId);
            if (itemById == null)
                return "";
            // Starts from a copy of the entry's own labels, so that appending selection labels
            // does not change the PictureInfos entry.
            List<PictureLabelInfo> pictureLabelInfoList = new List<PictureLabelInfo>((IEnumerable<PictureLabelInfo>)itemById.PictureLabelItems);
            // BlockNo and AssistantMode are set once here and reach every selection function
            // called in the loop.
            DtmMethodArgument arg = new DtmMethodArgument(instData, context, (TextProvider)null)
            {
                BlockNo = blockNo,
                AssistantMode = assistantMode
            };
            // Sources are appended in the order of the entry's overlay items, and the list order
            // is kept in the array the caller receives.
            foreach (OverlayPicture overlayPictureItem in itemById.PictureOverlayItems)
            {
                if (overlayPictureItem is OverlayPictureSelection)
                {
                    OverlayPictureSelection pictureSelection = overlayPictureItem as OverlayPictureSelection;
                    // Each selection item calls its named function through the context with this
                    // argument object. The string result is matched against the item IDs, and no
                    // match adds nothing for this item.
                    string imageId = context.FunctionCall.InvokeFunction(pictureSelection.Function, arg, "") as string;
                    OverlayPictureSelectionItem pictureSelectionItem = pictureSelection.Items.FirstOrDefault<OverlayPictureSelectionItem>((Func<OverlayPictureSelectionItem, bool>)(item => item.ID == imageId));
                    if (pictureSelectionItem != null)
                    {
                        // A chosen item without its own generator is referenced as a "PagesV2."
                        // path built from its upper-cased name. Otherwise only its generator name
                        // is passed on, for the caller to resolve.
                        if (string.IsNullOrEmpty(pictureSelectionItem.PictureGenerator))
                        {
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
                    // Items that are not selections always add a "PagesV2." path.
                    overlay.Add(new OverlayPictureSource()
                    {
                        Path = "PagesV2." + overlayPictureItem.Name.ToUpperInvariant()
                    });
                }
            }
            // overlayLabels is changed only when at least one label was collected. Its Name then
            // becomes the stripped generator id, and the labels are appended, so the instance
            // passed in must not be null in that case.
            if (pictureLabelInfoList != null && pictureLabelInfoList.Count > 0)
            {
                overlayLabels.Name = generatorId;
                overlayLabels.Items.AddRange((IEnumerable<PictureLabelInfo>)pictureLabelInfoList);
            }
            return "";
        }
    }
}
