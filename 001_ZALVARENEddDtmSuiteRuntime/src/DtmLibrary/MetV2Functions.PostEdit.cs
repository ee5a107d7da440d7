/*
 * Keeps dependent device variables consistent after a parameter is edited, a page is opened or
 * values are read in a device configuration tool. Each handler gets a DtmMethodArgument and reads
 * the edited value from arg.Variables, sometimes scoped to an FB, AB or MB block through
 * arg.BlockNo. It writes derived values back through SetOfflineValue, SetOnlineValue, or a direct
 * assignment followed by SetOfflineChanged. The linearisation-assistant handlers share the
 * LinAssist_ variables: a vessel-type change resets them, a unit change rescales them and the
 * serialized tank segments, and the PrePage handlers copy block values into them before a page is
 * built. The colour handlers pack single switches into bit fields, and they split or join
 * colon-separated RGB strings in matching edit and read pairs.
 */
using System.Diagnostics.CodeAnalysis;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Tank;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
  
  public partial class MetV2Functions : MetScanPrMethods
  {  
    /// <summary>
    /// Turns the number of values on display page 2 into three per-slot source types. Slots within
    /// the count get 2 and the rest get 255, so a count of 2 yields 2, 2, 255. A count of 0, a
    /// negative count or a count above 3 matches no setting case, so all three stay at 255. Then
    /// each slot within the count whose value selection is still 0 is set to 1, and a nonzero
    /// selection is kept.
    /// </summary>
    [DtmFunction("Anzahl Messwerte (Messwertseite 2) auf Parameter verteilen")]
    [UsedVariables("DisplayViewAb21SourceType,DisplayViewAb22SourceType,DisplayViewAb23SourceType,DisplayView2MeasCount")]
    [UsedFunctions("")]
     
    public void PostEditDisplayView2MeasCount(
      DtmMethodArgument arg)
    {
      // 255 is the value each slot keeps when it lies beyond the count.
      byte ViewAb21 = (byte)255;
      byte ViewAb22 = (byte)255;
      byte ViewAb23 = (byte)255;
      
      int measCount = arg.Variables.GetVariable("DisplayView2MeasCount").ValueInt;
      switch (measCount)
      {
        case 0:
          break;
        case 1:
          ViewAb21 = (byte)2;
          break;
        case 2:
          ViewAb21 = (byte)2;
          ViewAb22 = (byte)2;
          break;
        case 3:
          ViewAb21 = (byte)2;
          ViewAb22 = (byte)2;
          ViewAb23 = (byte)2;
          break;
      }
      // All three source types are written on every call, so lowering the count also resets the
      // slots that dropped out.
      arg.Variables.GetVariable("DisplayViewAb21SourceType").SetOfflineValue((int)ViewAb21);
      arg.Variables.GetVariable("DisplayViewAb22SourceType").SetOfflineValue((int)ViewAb22);
      arg.Variables.GetVariable("DisplayViewAb23SourceType").SetOfflineValue((int)ViewAb23);
      
      // These checks use >= rather than the switch, so a count above 3 still defaults all three
      // selections even though their source types stay at 255.
      if (measCount>= 1 && arg.Variables.GetVariable("DisplayViewAb21ValueSelection").ValueInt == 0)
      {
        // wenn Wert in 21 bisher 0, dann Default setzen, sonst den Angezeigten Wert einfach nicht übernehmen
        arg.Variables.GetVariable("DisplayViewAb21ValueSelection").SetOfflineValue(1);
      }
      if (measCount>= 2 && arg.Variables.GetVariable("DisplayViewAb22ValueSelection").ValueInt == 0)
      {
        // wenn Wert in 22 bisher 0, dann Default setzen, sonst den Angezeigten Wert einfach nicht übernehmen
        arg.Variables.GetVariable("DisplayViewAb22ValueSelection").SetOfflineValue(1);
      }
      if (measCount >= 3 && arg.Variables.GetVariable("DisplayViewAb23ValueSelection").ValueInt == 0)
      {
        // wenn Wert in 23 bisher 0, dann Default setzen, sonst den Angezeigten Wert einfach nicht übernehmen
        arg.Variables.GetVariable("DisplayViewAb23ValueSelection").SetOfflineValue(1);
      }
    }
    
    /// <summary>
    /// Same scheme as the page-2 handler, applied to slots 24 to 26 from DisplayView3MeasCount. For
    /// example, a count of 1 writes 2, 255, 255 and can default only the slot-24 selection.
    /// </summary>
    [DtmFunction("Anzahl Messwerte (Messwertseite 3) auf Parameter verteilen")]
    [UsedVariables("DisplayViewAb24SourceType,DisplayViewAb25SourceType,DisplayViewAb26SourceType,DisplayView3MeasCount")]
    [UsedFunctions("")]
     
    public void PostEditDisplayView3MeasCount(
      DtmMethodArgument arg)
    {
      byte ViewAb24 = (byte)255;
      byte ViewAb25 = (byte)255;
      byte ViewAb26 = (byte)255;
      
      int measCount = arg.Variables.GetVariable("DisplayView3MeasCount").ValueInt;
      switch (measCount)
      {
        case 0:
          break;
        case 1:
          ViewAb24 = (byte)2;
          break;
        case 2:
          ViewAb24 = (byte)2;
          ViewAb25 = (byte)2;
          break;
        case 3:
          ViewAb24 = (byte)2;
          ViewAb25 = (byte)2;
          ViewAb26 = (byte)2;
          break;
      }
      // Every slot is rewritten on each call, so slots beyond a lowered count return to 255.
      arg.Variables.GetVariable("DisplayViewAb24SourceType").SetOfflineValue((int)ViewAb24);
      arg.Variables.GetVariable("DisplayViewAb25SourceType").SetOfflineValue((int)ViewAb25);
      arg.Variables.GetVariable("DisplayViewAb26SourceType").SetOfflineValue((int)ViewAb26);
      
      if (measCount >= 1 && arg.Variables.GetVariable("DisplayViewAb24ValueSelection").ValueInt == 0)
      {
        // wenn Wert in 24 bisher 0, dann Default setzen, sonst den Angezeigten Wert einfach nicht übernehmen
        arg.Variables.GetVariable("DisplayViewAb24ValueSelection").SetOfflineValue(1);
      }
      if (measCount >= 2 && arg.Variables.GetVariable("DisplayViewAb25ValueSelection").ValueInt == 0)
      {
        // wenn Wert in 25 bisher 0, dann Default setzen, sonst den Angezeigten Wert einfach nicht übernehmen
        arg.Variables.GetVariable("DisplayViewAb25ValueSelection").SetOfflineValue(1);
      }
      if (measCount >= 3 && arg.Variables.GetVariable("DisplayViewAb26ValueSelection").ValueInt == 0)
      {
        // wenn Wert in 26 bisher 0, dann Default setzen, sonst den Angezeigten Wert einfach nicht übernehmen
        arg.Variables.GetVariable("DisplayViewAb26ValueSelection").SetOfflineValue(1);
      }
    }

    /// <summary>
    /// Copies the local LinAssist_AdjustUnit into the block's FbUnitSel, so the block parameter
    /// follows each edit of the assistant's unit. PrePageLinAssistAdjustmentUnit performs the
    /// reverse copy when the page is built.
    /// </summary>
    [DtmFunction("Nach einer Änderung des lokalen Parameters muss dieser wieder zurückgeschrieben werden (Wegen Sichtbarkeit Dichteeinheit, Dichtemedium")]
    [UsedVariables("FbUnitSel")]
    [UsedFunctions("")]
     
    public void PostEditLinAssistAdjustUnit(DtmMethodArgument arg)
    {
      int adjustUnit = arg.Variables.GetVariable("LinAssist_AdjustUnit").ValueInt;
      arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo).SetOfflineValue(adjustUnit);
    }
  
    /// <summary>
    /// Resets the vessel dimensions, end-shape parameters and adjust unit through
    /// SetParameterToDefaultValue after the vessel type changes, so values entered for one shape do
    /// not carry over. LinAssist_VesselTypeUnit is not reset. The socket and fading-out values that
    /// PostEditLinAssistVesselTypeUnit converts are not reset here either.
    /// </summary>
    [DtmFunction("Nach einer Änderung der Behälterform, müssen alle Lin.-Parameter auf Default gesetzt werden")]
    [UsedVariables("")]
    [UsedFunctions("")]
    public void PostEditLinAssistVesselType(DtmMethodArgument arg)
    {
      SetParameterToDefaultValue(arg, "LinAssist_AdjustUnit", "45");
      SetParameterToDefaultValue(arg, "LinAssist_OptVesselSize", "0");
      SetParameterToDefaultValue(arg, "LinAssist_VesselSizeInnerDiameter", "1");
      SetParameterToDefaultValue(arg, "LinAssist_VesselSizeCylindricalPart", "1");
      SetParameterToDefaultValue(arg, "LinAssist_VesselSizeInclinationAngle", "0");
      SetParameterToDefaultValue(arg, "LinAssist_VesselSizeInnerHeight", "1");
      SetParameterToDefaultValue(arg, "LinAssist_EmptyDistance", "1");
      SetParameterToDefaultValue(arg, "LinAssist_UpperEndSeries", "0");
      SetParameterToDefaultValue(arg, "LinAssist_UpperEndWallThk", "0");
      SetParameterToDefaultValue(arg, "LinAssist_UpperFlangeHeightH1", "0");
      SetParameterToDefaultValue(arg, "LinAssist_UpperConeD", "0.5");
      SetParameterToDefaultValue(arg, "LinAssist_UpperSphereConeL", "0.5");
      SetParameterToDefaultValue(arg, "LinAssist_LowerEndSeries", "0");
      SetParameterToDefaultValue(arg, "LinAssist_LowerEndWallThk", "0");
      SetParameterToDefaultValue(arg, "LinAssist_LowerFlangeHeightH1", "0");
      SetParameterToDefaultValue(arg, "LinAssist_LowerConeD", "0.5");
      SetParameterToDefaultValue(arg, "LinAssist_LowerSphereConeL", "0.5");
    }


        /// <summary>
        /// Rescales the LinAssist_ lengths from the previously selected unit to the newly selected
        /// one, then does the same for each segment of the serialized tank definition. The scalar
        /// conversions run first, so they are already applied even when the segment string is empty
        /// or cannot be read.
        /// </summary>
        [DtmFunction("Nach einer Änderung der Maßeinheit (LinAssist_VesselTypeUnit), müssen alle Maße umgerechnet werden")]
    [UsedVariables("")]
    [UsedFunctions("")]
    public void PostEditLinAssistVesselTypeUnit(DtmMethodArgument arg)
    {
      // The device type's unit table selection decides which table GetHartUnit and ConvertUnit
      // work from, so both unit codes and all conversions come from one table.
      UnitList unitList = new UnitList(arg.Context.TypeData.UnitTableSelection);
      // The previous selection comes in as text and is mapped through GetHartUnit as the source unit
      // code. A non-numeric old value makes int.Parse throw before anything is converted.
      int sourceUnit = unitList.GetHartUnit(int.Parse(arg.PostEditOldValue));
      // The new selection is mapped through GetHartUnit before conversion as well.
      int targetUnit = unitList.GetHartUnit(arg.Variables.GetVariable("LinAssist_VesselTypeUnit").ValueInt);
      // Inner diameter, cylindrical part and inner height are assigned through ValueDbl. The empty
      // distance and socket values below go through SetOfflineValue behind a null-conditional
      // lookup.
      arg.Variables.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl = unitList.ConvertUnit(arg.Variables.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl, sourceUnit, targetUnit);
      arg.Variables.GetVariable("LinAssist_VesselSizeCylindricalPart").ValueDbl = unitList.ConvertUnit(arg.Variables.GetVariable("LinAssist_VesselSizeCylindricalPart").ValueDbl, sourceUnit, targetUnit);
      arg.Variables.GetVariable("LinAssist_VesselSizeInnerHeight").ValueDbl = unitList.ConvertUnit(arg.Variables.GetVariable("LinAssist_VesselSizeInnerHeight").ValueDbl, sourceUnit, targetUnit);
      arg.Variables.GetVariable("LinAssist_EmptyDistance")?.SetOfflineValue(unitList.ConvertUnit(arg.Variables.GetVariable("LinAssist_EmptyDistance").ValueDbl, sourceUnit, targetUnit));
      arg.Variables.GetVariable("LinAssist_SocketCorrection")?.SetOfflineValue(unitList.ConvertUnit(arg.Variables.GetVariable("LinAssist_SocketCorrection").ValueDbl, sourceUnit, targetUnit));
      arg.Variables.GetVariable("LinAssist_SocketLength")?.SetOfflineValue(unitList.ConvertUnit(arg.Variables.GetVariable("LinAssist_SocketLength").ValueDbl, sourceUnit, targetUnit));
      arg.Variables.GetVariable("LinAssist_SocketPosition")?.SetOfflineValue(unitList.ConvertUnit(arg.Variables.GetVariable("LinAssist_SocketPosition").ValueDbl, sourceUnit, targetUnit));
      arg.Variables.GetVariable("LinAssist_UpperConeD").ValueDbl = unitList.ConvertUnit(arg.Variables.GetVariable("LinAssist_UpperConeD").ValueDbl, sourceUnit, targetUnit);
      arg.Variables.GetVariable("LinAssist_UpperSphereConeL").ValueDbl = unitList.ConvertUnit(arg.Variables.GetVariable("LinAssist_UpperSphereConeL").ValueDbl, sourceUnit, targetUnit);
      arg.Variables.GetVariable("LinAssist_UpperEndWallThk").ValueDbl = unitList.ConvertUnit(arg.Variables.GetVariable("LinAssist_UpperEndWallThk").ValueDbl, sourceUnit, targetUnit);
      arg.Variables.GetVariable("LinAssist_UpperFlangeHeightH1").ValueDbl = unitList.ConvertUnit(arg.Variables.GetVariable("LinAssist_UpperFlangeHeightH1").ValueDbl, sourceUnit, targetUnit);
      arg.Variables.GetVariable("LinAssist_LowerConeD").ValueDbl = unitList.ConvertUnit(arg.Variables.GetVariable("LinAssist_LowerConeD").ValueDbl, sourceUnit, targetUnit);
      arg.Variables.GetVariable("LinAssist_LowerSphereConeL").ValueDbl = unitList.ConvertUnit(arg.Variables.GetVariable("LinAssist_LowerSphereConeL").ValueDbl, sourceUnit, targetUnit);
      arg.Variables.GetVariable("LinAssist_LowerEndWallThk").ValueDbl = unitList.ConvertUnit(arg.Variables.GetVariable("LinAssist_LowerEndWallThk").ValueDbl, sourceUnit, targetUnit);
      arg.Variables.GetVariable("LinAssist_LowerFlangeHeightH1").ValueDbl = unitList.ConvertUnit(arg.Variables.GetVariable("LinAssist_LowerFlangeHeightH1").ValueDbl, sourceUnit, targetUnit);
      arg.Variables.GetVariable("LinAssist_FadingOutH1").ValueDbl = unitList.ConvertUnit(arg.Variables.GetVariable("LinAssist_FadingOutH1").ValueDbl, sourceUnit, targetUnit);
      arg.Variables.GetVariable("LinAssist_FadingOutH2").ValueDbl = unitList.ConvertUnit(arg.Variables.GetVariable("LinAssist_FadingOutH2").ValueDbl, sourceUnit, targetUnit);
      // Segment shapes are kept as one serialized string. When it is null or empty, nothing after
      // the scalar conversions runs.
      string segments = arg.Variables.GetVariable("LinAssist_Segments").ValueStr;
      if (string.IsNullOrEmpty(segments))
        return;
      TankDefinitionSegment tankDefinition = null;
      // Deserialization first tries LinCurveDefinition and keeps the result only if it is a
      // TankDefinitionSegment, then retries as TankDefinitionSegment. Any exception is swallowed
      // and leaves tankDefinition null, which ends the method with the string unchanged.
      try
      {
        tankDefinition = GenericSerialization.DeSerializeObjectFromString(segments, typeof (LinCurveDefinition)) as TankDefinitionSegment ?? GenericSerialization.DeSerializeObjectFromString(segments, typeof (TankDefinitionSegment)) as TankDefinitionSegment;
      }
      catch
      {
      }
      if (tankDefinition == null)
        return;
      // Height is converted for every segment. Each cast below is tested on its own, so a segment
      // that matches none of the four shapes only has its height scaled.
      foreach (TankSegment tankSegment in tankDefinition.Items)
      {
        tankSegment.Height = unitList.ConvertUnit(tankSegment.Height, sourceUnit, targetUnit);
        TankSegmentBox tankSegmentBox = tankSegment as TankSegmentBox;
        if (tankSegmentBox != null)
        {
          tankSegmentBox.XWidth = unitList.ConvertUnit(tankSegmentBox.XWidth, sourceUnit, targetUnit);
          tankSegmentBox.YWidth = unitList.ConvertUnit(tankSegmentBox.YWidth, sourceUnit, targetUnit);
        }
        TankSegmentCone tankSegmentCone = tankSegment as TankSegmentCone;
        if (tankSegmentCone != null)
        {
          tankSegmentCone.DiameterBottom = unitList.ConvertUnit(tankSegmentCone.DiameterBottom, sourceUnit, targetUnit);
          tankSegmentCone.DiameterTop = unitList.ConvertUnit(tankSegmentCone.DiameterTop, sourceUnit, targetUnit);
        }
        TankSegmentCylinder tankSegmentCylinder = tankSegment as TankSegmentCylinder;
        if (tankSegmentCylinder != null)
          tankSegmentCylinder.Diameter = unitList.ConvertUnit(tankSegmentCylinder.Diameter, sourceUnit, targetUnit);
        TankSegmentPyramid tankSegmentPyramid = tankSegment as TankSegmentPyramid;
        if (tankSegmentPyramid != null)
        {
          tankSegmentPyramid.XWidthBottom = unitList.ConvertUnit(tankSegmentPyramid.XWidthBottom, sourceUnit, targetUnit);
          tankSegmentPyramid.XWidthTop = unitList.ConvertUnit(tankSegmentPyramid.XWidthTop, sourceUnit, targetUnit);
          tankSegmentPyramid.YWidthBottom = unitList.ConvertUnit(tankSegmentPyramid.YWidthBottom, sourceUnit, targetUnit);
          tankSegmentPyramid.YWidthTop = unitList.ConvertUnit(tankSegmentPyramid.YWidthTop, sourceUnit, targetUnit);
        }
      }
      // The converted segments take effect only through this write-back, which replaces the whole
      // serialized string.
      arg.Variables.GetVariable("LinAssist_Segments").ValueStr = GenericSerialization.SerializeObjectToString(tankDefinition);
    }
    
    /// <summary>
    /// Presets the open channel type from the selected channel type group, and a group outside 1 to
    /// 6 leaves the type untouched. Group 6 depends on the block: with BlockNo 3, the type becomes
    /// 127 + 3 = 130.
    /// </summary>
    [DtmFunction("Gerinnetyp anhand des ausgewählten Linearisierungstyps vorbelegen")]
    [UsedVariables("LinAssist_Flow_OpenChannelTypeGroup,LinAssist_Flow_OpenChannelType")]
    [UsedFunctions("")]

    
    public void PostEditLinAssistFlowLinType(DtmMethodArgument arg)
    {
      new SelectionList();
      switch (arg.Variables.GetVariable("LinAssist_Flow_OpenChannelTypeGroup").ValueInt)
      {
        case 1:
          arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt = 6;
          break;
        case 2:
          arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt = 241;
          break;
        case 3:
          arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt = 10;
          break;
        // Group 4 also picks LinAssist_Flow_IscoFlowUnit. If the block's FbUnitSel equals the code
        // obtained for HART 45, 48 or 49 (unitM, unitCm, unitMm), the flow unit becomes the code
        // for HART 24; otherwise it becomes the code for HART 26.
        case 4:
          arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt = 9;
          // The three HART codes are translated through GetUnitCodeFromHart with the current
          // context before they are compared with FbUnitSel.
          int unitM = UnitList.GetUnitCodeFromHart(45, arg.Context);
          int unitMm = UnitList.GetUnitCodeFromHart(49, arg.Context);
          int unitCm = UnitList.GetUnitCodeFromHart(48, arg.Context);
          int adjustmentUnit = arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo).ValueInt;
          if (adjustmentUnit == unitM || adjustmentUnit == unitCm || adjustmentUnit == unitMm)
          {
            arg.Variables.GetVariable("LinAssist_Flow_IscoFlowUnit").ValueInt = UnitList.GetUnitCodeFromHart(24, arg.Context);
            // This break ends the case, so the fallback assignment below runs only when none of
            // the three codes matched.
            break;
          }
          arg.Variables.GetVariable("LinAssist_Flow_IscoFlowUnit").ValueInt = UnitList.GetUnitCodeFromHart(26, arg.Context);
          break;
        case 5:
          arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt = 11;
          break;
        case 6:
          arg.Variables.GetVariable("LinAssist_Flow_OpenChannelType").ValueInt = 127 + arg.BlockNo;
          break;
      }
    }
    
    /// <summary>
    /// Delegates entirely to FlowIscoSetFlumeDetails, which is the only function the attribute
    /// lists.
    /// </summary>
    [DtmFunction("Minimale Durchflüsshöhe und Durchflussformel ermitteln")]
    [UsedVariables("")]
    [UsedFunctions("FlowIscoSetFlumeDetails")]
    public void PostEditFlowIscoDetails(DtmMethodArgument arg)
    {
      FlowIscoSetFlumeDetails(arg);
    }
    
    /// <summary>
    /// Handles a change of the block's scaling unit. In assistant mode, the scaling min and max are
    /// first rescaled from the old unit to the new one. Then ChangeAbUnitValue runs for the block,
    /// and, if the totalizer is visible, both totalizer units are derived from the scaling unit and
    /// their pulse factors are set to 1.
    /// </summary>
    [DtmFunction("nach Umschalten der Skalierungseinheit müssen div. Werte neu gesetzt werden")]
    [UsedVariables("FbScalingUnitSel,FbScalingMin,FbScalingMax,FbTotalizerUnitSel,FbTotalizerPulseFactor,FbTotalizer2UnitSel,FbTotalizer2PulseFactor")]
    [UsedFunctions("ChangeAbUnitValue")]
    public void PostEditFbScalingUnitSel(DtmMethodArgument arg)
    {
      if (arg.AssistantMode)
      {
        // The old selection arrives as text, and a non-numeric value makes int.Parse throw before
        // anything changes.
        int sourceUnit = int.Parse(arg.PostEditOldValue);
        int targetUnit = arg.Variables.GetVariable("FbScalingUnitSel", "FB", arg.BlockNo).ValueInt;
        // An unchanged unit returns from the whole method, so ChangeAbUnitValue and the totalizer
        // updates are skipped as well. Outside assistant mode this check never runs, and those
        // steps always execute.
        if (sourceUnit == targetUnit)
          return;
        // Conversion here uses the HART table directly on the raw selections, with no GetHartUnit
        // mapping as in PostEditLinAssistVesselTypeUnit.
        UnitList unitList = new UnitList(UnitList.Table.HART);
        double scalingMin = arg.Variables.GetVariable("FbScalingMin", "FB", arg.BlockNo).ValueDbl;
        arg.Variables.GetVariable("FbScalingMin", "FB", arg.BlockNo).SetOfflineValue(unitList.ConvertUnit(scalingMin, sourceUnit, targetUnit));
        double scalingMax = arg.Variables.GetVariable("FbScalingMax", "FB", arg.BlockNo).ValueDbl;
        arg.Variables.GetVariable("FbScalingMax", "FB", arg.BlockNo).SetOfflineValue(unitList.ConvertUnit(scalingMax, sourceUnit, targetUnit));
      }
      ChangeAbUnitValue(arg, arg.BlockNo);
      // This is read after ChangeAbUnitValue, so the totalizers follow the scaling unit as it
      // stands after that call.
      int scalingUnit = arg.Variables.GetVariable("FbScalingUnitSel", "FB", arg.BlockNo).ValueInt;
      if (!FbTotalizerVisible(arg))
        return;
      InstanceVariable totalizerUnitSel = arg.Variables.GetVariable("FbTotalizerUnitSel", "FB", arg.BlockNo);
      // A result of 0 means no totalizer unit is derived. The first totalizer then keeps its unit
      // and pulse factor, but the second is still evaluated.
      int totalizerUnit1 = ChangeTotalizerUnit(scalingUnit);
      if (totalizerUnit1 != 0)
      {
        totalizerUnitSel.SetOfflineValue(totalizerUnit1);
        arg.Variables.GetVariable("FbTotalizerPulseFactor", "FB", arg.BlockNo).SetOfflineValue("1");
      }
      totalizerUnitSel = arg.Variables.GetVariable("FbTotalizer2UnitSel", "FB", arg.BlockNo);
      // ChangeTotalizerUnit gets the same input again, so both totalizers receive the same unit.
      // If it yields 0 here, the second totalizer is left as it is.
      int totalizerUnit2 = ChangeTotalizerUnit(scalingUnit);
      if (totalizerUnit2 == 0)
        return;
      totalizerUnitSel.SetOfflineValue(totalizerUnit2);
      arg.Variables.GetVariable("FbTotalizer2PulseFactor", "FB", arg.BlockNo).SetOfflineValue("1");
    }
    
    /// <summary>
    /// Keeps at least one trigger selected: clearing the sample rate to 0 sets the difference to 1.
    /// Any nonzero rate leaves the difference as it is.
    /// </summary>
    [DtmFunction("Entweder Zeitraster oder Messwertdifferenz muss ausgewählt sein")]
    [UsedVariables("DeviceTrendAssist_Samplerate,DeviceTrendAssist_Difference")]
    [UsedFunctions("")]

    public void PostEditDeviceTrendAssistSamplerate(DtmMethodArgument arg)
    {
      if (arg.Variables.GetVariable("DeviceTrendAssist_Samplerate").ValueInt != 0)
        return;
      arg.Variables.GetVariable("DeviceTrendAssist_Difference").SetOfflineValue(1);
    }
    
    /// <summary>
    /// Mirror of the sample-rate handler: a difference of 0 forces the sample rate to 1, and a
    /// nonzero difference changes nothing.
    /// </summary>
    [DtmFunction("Entweder Zeitraster oder Messwertdifferenz muss ausgewählt sein")]
    [UsedVariables("DeviceTrendAssist_Difference,DeviceTrendAssist_Samplerate")]
    [UsedFunctions("")]
    public void PostEditDeviceTrendAssistDifference(DtmMethodArgument arg)
    {
      if (arg.Variables.GetVariable("DeviceTrendAssist_Difference").ValueInt != 0)
        return;
      arg.Variables.GetVariable("DeviceTrendAssist_Samplerate").SetOfflineValue(1);
    }
    
    /// <summary>
    /// Maps the assistant's data logger switch onto MbType of MB block 1, which is fixed regardless
    /// of arg.BlockNo. A value of 1 gives MbType 1, and every other value gives 0.
    /// </summary>
    [DtmFunction("Datenlogger im Assistent aktivieren")]
    [UsedVariables("DataLoggerActivate")]
    [UsedFunctions("")]
    public void PostEditDataLoggerActivate(DtmMethodArgument arg)
    {
      int blockNo = 1;
      if (arg.Variables.GetVariable("DataLoggerActivate").ValueInt == 1)
        arg.Variables.GetVariable("MbType", "MB", blockNo).ValueInt = 1;
      else
        arg.Variables.GetVariable("MbType", "MB", blockNo).ValueInt = 0;
      // PostEditMbType runs after the new type is written, so its follow-up settings see the
      // updated value.
      PostEditMbType(arg);
    }
    
    /// <summary>
    /// After the scaling unit group changes, selects the first unit offered by
    /// SkalierungMasseinheit and then lets ChangeSkalUnit react to it. A BlockNo above 0 writes the
    /// FB block's FbScalingUnitSel, while 0 or below writes the device-level ScalingUnitSel.
    /// </summary>
    [DtmFunction("")]
    [UsedVariables("ScalingUnitSel,FbScalingUnitSel")]
    [UsedFunctions("SkalierungMasseinheit,ChangeSkalUnit")]
    public override void PostEditScalingUnitGroup(DtmMethodArgument arg)
    {
      SelectionList scalingUnits = SkalierungMasseinheit(arg);
      if (arg.BlockNo > 0)
      {
        // Items[0] needs the list to hold at least one entry. SetOfflineChanged follows the direct
        // assignment so the new value is marked as changed.
        arg.Variables.GetVariable("FbScalingUnitSel", "FB", arg.BlockNo).ValueInt = scalingUnits.Items[0].NumValue;
        arg.Variables.GetVariable("FbScalingUnitSel", "FB", arg.BlockNo).SetOfflineChanged();
      }
      else
      {
        arg.Variables.GetVariable("ScalingUnitSel").ValueInt = scalingUnits.Items[0].NumValue;
        arg.Variables.GetVariable("ScalingUnitSel").SetOfflineChanged();
      }
      ChangeSkalUnit(arg);
    }
    
    /// <summary>
    /// Only AB blocks 8 to 11 are handled. Other blocks, or a missing AbPumpSwitchingForce
    /// variable, return without change. A switching force of 0 sets the forced switching time to 0,
    /// and any other value sets it to 3600.
    /// </summary>
    [DtmFunction("")]
    [UsedVariables("AbPumpSwitchingForceTime,AbPumpSwitchingForce")]
    [UsedFunctions("")]

    public override void PostEditAbPumpSwitchingForce(DtmMethodArgument arg)
    {
      if (arg.BlockNo < 8 || arg.BlockNo > 11)
        return;
      InstanceVariable switchingForce = arg.Variables.GetVariable("AbPumpSwitchingForce", "AB", arg.BlockNo);
      if (switchingForce == null)
        return;
      if (switchingForce.ValueInt == 0)
      {
        arg.Variables.GetVariable("AbPumpSwitchingForceTime", "AB", arg.BlockNo).ValueInt = 0;
        arg.Variables.GetVariable("AbPumpSwitchingForceTime", "AB", arg.BlockNo).SetOfflineChanged();
      }
      else
      {
        arg.Variables.GetVariable("AbPumpSwitchingForceTime", "AB", arg.BlockNo).ValueInt = 3600;
        arg.Variables.GetVariable("AbPumpSwitchingForceTime", "AB", arg.BlockNo).SetOfflineChanged();
      }
    }
    
    /// <summary>
    /// Derives the simulation variable from the group code by its range. Values strictly between
    /// 10000 and 20000 give 10000, strictly between 20000 and 30000 give 20000, and above 30000
    /// give 30000, so 20500 gives 20000. The bases themselves, such as exactly 20000, and anything
    /// at or below 10000 fall through to 0.
    /// </summary>
    [DtmFunction("Nach dem ändern der Simulation Messstelle/Ausgänge, Messgröße aktualisieren")]
    [UsedVariables("SimulationGroup")]
    [UsedFunctions("")]
    public void PostEditSimulationGroup(DtmMethodArgument arg)
    {
      int firstGroupBase = 10000;
      int secondGroupBase = 20000;
      int thirdGroupBase = 30000;
      int simulationGroup = arg.Variables.GetVariable("SimulationGroup").ValueInt;
      if (simulationGroup > firstGroupBase && simulationGroup < secondGroupBase)
        arg.Variables.GetVariable("SimulationVariable").ValueInt = firstGroupBase;
      else if (simulationGroup > secondGroupBase && simulationGroup < thirdGroupBase)
        arg.Variables.GetVariable("SimulationVariable").ValueInt = secondGroupBase;
      else if (simulationGroup > thirdGroupBase)
        arg.Variables.GetVariable("SimulationVariable").ValueInt = thirdGroupBase;
      else
        arg.Variables.GetVariable("SimulationVariable").ValueInt = 0;
    }
    
    /// <summary>
    /// Packs the per-relay switches ColourSelectionRelay1, ColourSelectionRelay2 and so on into the
    /// ColourBaseRelaySelection byte array, with relay index i mapped to bit i - 1. Starting from
    /// the stored value keeps bits beyond MaxRelaisCount as they were. With a count of 0 the loop
    /// is skipped and no bit is set or cleared.
    /// </summary>
    [DtmFunction("Auswahl der ausgewählten Relais für die Anzeige Signalisierung")]
    [UsedVariables("ColourBaseRelaySelection, MaxRelaisCount")]
    [UsedFunctions("")]
    public void PostEditColourSelectionRelay(DtmMethodArgument arg)
    {
      ByteArray relaySelection = new ByteArray(arg.Variables.GetVariable("ColourBaseRelaySelection").ValueStr);
      for (int index = 1; index <= arg.Variables.GetVariable("MaxRelaisCount").ValueInt; ++index)
      {
        string name = "ColourSelectionRelay" + index.ToString();
        if (arg.Variables.GetVariable(name).ValueInt == 1)
          relaySelection.SetBit(index - 1, true);
        else
          relaySelection.SetBit(index - 1, false);
      }
      // The string value is written only once, after all bits have been updated.
      arg.Variables.GetVariable("ColourBaseRelaySelection").SetOfflineValue(relaySelection.StringValue);
    }

    /// <summary>
    /// Builds the blinking bit field from single switches. Ranges 1 to 4 go to bits 0 to 3, the
    /// state goes to bit 6 (64), and either the relay switch or the range-end switch goes to bit 7
    /// (128). Bits 4 and 5 keep their stored values. For example, starting from 0 with ranges 1 and
    /// 3 and the state switched on, the result is 1 + 4 + 64 = 69.
    /// </summary>
    [DtmFunction("Auswahl Blinken für Betriebszustände u. Fehlerstatus")]
    [UsedVariables("ColourSelectionBlinking")]
    [UsedFunctions("")]
    public void PostEditColourSelectionBlinking(DtmMethodArgument arg)
    {
      string name = "";
      int blinkingBits = arg.Variables.GetVariable("ColourSelectionBlinking").ValueInt;
      // Subtraction binds tighter than the shift, so 1 << index - 1 means 1 << (index - 1). Index
      // 3 therefore sets or clears the value 4.
      for (int index = 1; index <= 4; ++index)
      {
        name = "ColourSelectionBlinkingRange" + index.ToString();
        if (arg.Variables.GetVariable(name).ValueInt == 1)
          blinkingBits |= 1 << index - 1;
        else
          blinkingBits &= ~(1 << index - 1);
      }
      name = "ColourSelectionBlinkingState";
      // -65 is the bitwise complement of 64, so the &= clears only bit 6. Likewise, -129 below
      // clears only bit 7.
      if (arg.Variables.GetVariable(name).ValueInt == 1)
        blinkingBits |= 64;
      else
        blinkingBits &= -65;
      // Bit 7 follows the relay switch when ColourBaseSignalisation is 50 and the range-end switch
      // otherwise, so only one of the two ever counts.
      name = arg.Variables.GetVariable("ColourBaseSignalisation").ValueInt == 50 ? "ColourSelectionBlinkingRelais" : "ColourSelectionBlinkingRangeEnd";
      if (arg.Variables.GetVariable(name).ValueInt == 1)
        blinkingBits |= 128;
      else
        blinkingBits &= -129;
      arg.Variables.GetVariable("ColourSelectionBlinking").SetOfflineValue(blinkingBits);
    }

    /// <summary>
    /// A signalisation value of 49 points the colour base at block number 1 with block type 2. Any
    /// other value writes block number 0 and type 255.
    /// </summary>
    [DtmFunction("")]
    [UsedVariables("ColourBaseSignalisation,ColourBaseBlockType")]
    [UsedFunctions("")]
    public void PostEditColourBaseSignalisation(DtmMethodArgument arg)
    {
      if (arg.Variables.GetVariable("ColourBaseSignalisation").ValueInt == 49)
      {
        arg.Variables.GetVariable("ColourBaseBlockNo").SetOfflineValue(1);
        arg.Variables.GetVariable("ColourBaseBlockType").SetOfflineValue(2);
      }
      else
      {
        arg.Variables.GetVariable("ColourBaseBlockNo").SetOfflineValue(0);
        arg.Variables.GetVariable("ColourBaseBlockType").SetOfflineValue(255);
      }
    }
    
    
    /// <summary>
    /// Splits the colon-separated ColorConfigurationDeviceState, such as "10:20:30", into the three
    /// state RGB variables. Nothing is written when the variable is absent or the text does not
    /// split into exactly three parts. The parts are passed on as text with no numeric check.
    /// </summary>
    [DtmFunction("Post Edit für die Leuchtringfarbenauswahl (Störung)")]
    [UsedVariables("")]
    [UsedFunctions("")]
    public void PostEditLedColorDeviceState(DtmMethodArgument arg)
    {
      if (!arg.Variables.Exists("ColorConfigurationDeviceState"))
        return;
      string[] rgbParts = arg.Variables.GetVariable("ColorConfigurationDeviceState").ValueStr.Split(':');
      if (rgbParts.Length != 3)
        return;
      arg.Variables.GetVariable("ColourRgbValueState_Red").SetOfflineValue(rgbParts[0]);
      arg.Variables.GetVariable("ColourRgbValueState_Green").SetOfflineValue(rgbParts[1]);
      arg.Variables.GetVariable("ColourRgbValueState_Blue").SetOfflineValue(rgbParts[2]);
    }

    /// <summary>
    /// Reverse of PostEditLedColorDeviceState: after a read, it joins the three RGB values with
    /// colons and stores the result as the online value. For example, 10, 20 and 30 become
    /// "10:20:30".
    /// </summary>
    [DtmFunction("Farbring-RGB Werte in virt. Variablen kopieren (Störung)")]
    [UsedVariables("")]
    [UsedFunctions("")]
    public virtual void PostReadLedColorDeviceState(DtmMethodArgument arg)
    {
      if (!arg.Variables.Exists("ColorConfigurationDeviceState"))
        return;
      arg.Variables.GetVariable("ColorConfigurationDeviceState").SetOnlineValue(arg.Variables.GetVariable("ColourRgbValueState_Red").ValueStr + ":" + arg.Variables.GetVariable("ColourRgbValueState_Green").ValueStr + ":" + arg.Variables.GetVariable("ColourRgbValueState_Blue").ValueStr);
    }
    
    /// <summary>
    /// Same split as the device-state handler, applied to ColorConfigurationRelais and the
    /// range-end RGB variables, with the same three-part rule.
    /// </summary>
    [DtmFunction("Post Edit für die Leuchtringfarbenauswahl (Relais)")]
    [UsedVariables("ColorConfigurationRelais,ColourRgbValueRangeEnd_Red,ColourRgbValueRangeEnd_Green,ColourRgbValueRangeEnd_Blue")]
    [UsedFunctions("")]
    public void PostEditColourRgbValueRangeEnd(DtmMethodArgument arg)
    {
      if (!arg.Variables.Exists("ColorConfigurationRelais"))
        return;
      string[] rgbParts = arg.Variables.GetVariable("ColorConfigurationRelais").ValueStr.Split(':');
      if (rgbParts.Length != 3)
        return;
      arg.Variables.GetVariable("ColourRgbValueRangeEnd_Red").SetOfflineValue(rgbParts[0]);
      arg.Variables.GetVariable("ColourRgbValueRangeEnd_Green").SetOfflineValue(rgbParts[1]);
      arg.Variables.GetVariable("ColourRgbValueRangeEnd_Blue").SetOfflineValue(rgbParts[2]);
    }

    /// <summary>
    /// After a read, rebuilds ColorConfigurationRelais from the range-end RGB values as the
    /// counterpart of PostEditColourRgbValueRangeEnd. Nothing is written if the combined variable
    /// does not exist.
    /// </summary>
    [DtmFunction("Farbring-RGB Werte in virt. Variablen kopieren (Relais)")]
    [UsedVariables("ColorConfigurationRelais,ColourRgbValueRangeEnd_Red,ColourRgbValueRangeEnd_Green,ColourRgbValueRangeEnd_Blue")]
    [UsedFunctions("")]
    public virtual void PostReadColourRgbValueRangeEnd(DtmMethodArgument arg)
    {
      if (!arg.Variables.Exists("ColorConfigurationRelais"))
        return;
      arg.Variables.GetVariable("ColorConfigurationRelais").SetOnlineValue(arg.Variables.GetVariable("ColourRgbValueRangeEnd_Red").ValueStr + ":" + arg.Variables.GetVariable("ColourRgbValueRangeEnd_Green").ValueStr + ":" + arg.Variables.GetVariable("ColourRgbValueRangeEnd_Blue").ValueStr);
    }
    
    /// <summary>
    /// Before the page is built, copies the block's FbUnitSel into the local AdjustmentUnit. If the
    /// block unit is a pressure unit, FbUnitSel is first replaced by 45 and marked validModified,
    /// so both the block and the local copy end up at 45.
    /// </summary>
    [DtmFunction("Vor dem Aufbau der Seite den FB-Parameter 'FbUnitSel' in den lokalen Parameter 'AdjustmentUnit' schreiben")]
    [UsedVariables("AdjustmentUnit,FbUnitSel")]
    [UsedFunctions("")]
    public void PrePageAdjustmentUnit(DtmMethodArgument arg)
    {
      int blockUnit = arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo).ValueInt;
      new UnitList(arg.Context.TypeData.UnitTableSelection);
      if (UnitConversionTable.IsPressureUnit(blockUnit))
      {
        arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo).ValueInt = 45;
        arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo).Status = InstanceVariables.InstanceDataStatusTypes.validModified;
      }
      // The local unit takes the block unit and is marked as loaded.
      arg.Variables.GetVariable("AdjustmentUnit").ValueInt = arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo).ValueInt;
      arg.Variables.GetVariable("AdjustmentUnit").Status = InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
    }
    
    /// <summary>
    /// Same as PrePageAdjustmentUnit, but for LinAssist_AdjustUnit, and the local copy is marked
    /// with SetOfflineChanged instead of the allDataLoaded status.
    /// </summary>
    [DtmFunction("Vor dem Aufbau der Seite den FB-Parameter 'FbUnitSel' in den lokalen Parameter 'LinAssist_AdjustUnit' schreiben")]
    [UsedVariables("LinAssist_AdjustUnit,FbUnitSel")]
    [UsedFunctions("")]
    public void PrePageLinAssistAdjustmentUnit(DtmMethodArgument arg)
    {
      int blockUnit = arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo).ValueInt;
      new UnitList(arg.Context.TypeData.UnitTableSelection);
      if (UnitConversionTable.IsPressureUnit(blockUnit))
      {
        arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo).ValueInt = 45;
        arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo).Status = InstanceVariables.InstanceDataStatusTypes.validModified;
      }
      arg.Variables.GetVariable("LinAssist_AdjustUnit").ValueInt = arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo).ValueInt;
      arg.Variables.GetVariable("LinAssist_AdjustUnit").SetOfflineChanged();
    }
    
    /// <summary>
    /// Copies the block's physical min and max adjustment into the assistant's variables before the
    /// adjustment page is built. When FbAdjustmentPercentVisible holds, the percent range is set to
    /// 0 and 100 rather than taken from the block. The unit is copied last, with no pressure check
    /// and no status change.
    /// </summary>
    [DtmFunction("Vor dem Aufbau der Seite Abgleich im Assistenten müssen die beiden Abgleichparameter übernommen werden")]
    [UsedVariables("LinAssist_AdjustMaxPhysical,FbAdjustMaxPhysical,LinAssist_AdjustMinPhysical,FbAdjustMinPhysical,FbAdjustMaxPercent,FbAdjustMinPercent")]
    [UsedFunctions("")]
    public void PrePageLinAssistAdjustment(DtmMethodArgument arg)
    {
      arg.Variables.GetVariable("LinAssist_AdjustMaxPhysical").ValueDbl = arg.Variables.GetVariable("FbAdjustMaxPhysical", "FB", arg.BlockNo).ValueDbl;
      arg.Variables.GetVariable("LinAssist_AdjustMinPhysical").ValueDbl = arg.Variables.GetVariable("FbAdjustMinPhysical", "FB", arg.BlockNo).ValueDbl;
      if (FbAdjustmentPercentVisible(arg))
      {
        arg.Variables.GetVariable("LinAssist_AdjustMaxPercent").SetOfflineValue(100);
        arg.Variables.GetVariable("LinAssist_AdjustMinPercent").SetOfflineValue(0);
      }
      arg.Variables.GetVariable("LinAssist_AdjustUnit").ValueInt = arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo).ValueInt;
    }
  }
}
