/*
 * Post-edit, post-read and pre-page handlers for P3 device parameters. Each handler gets a
 * DtmMethodArgument and works only through its variables, parameter list, context and text
 * dictionary. The range checks read RangeMin/RangeMax from an adjustment parameter and convert
 * them out of HART unit 45 when the device unit differs. Two of them also cap the range at the
 * vessel height from a LinTabManager filled by InitLinTabManager. On a rejected value they put a
 * range message in OutParameter and reset the variable. Other handlers split or join "R:G:B" LED
 * colour strings, derive the loop current mode, reset vessel geometry, or convert every vessel
 * dimension and the serialized tank segments after a unit change.
 */
using System;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using Parameter = ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Parameter;
using ZALVAREN.EddDtmSuite.Runtime.GUI;
using System.Collections.Generic;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using static ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables;
using static System.String;
using ZALVAREN.EddDtmSuite.Runtime.Tank;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Namespace with functions used by P3 devices
    /// </summary>
    public partial class P3Functions : DtmMethodsBase
    {
        #region Post Edit

        /// <summary>
        /// Checks the fade-out height H1 against the range of the max physical adjustment
        /// parameter, capped at the vessel height. Returns false with no message when the parameter
        /// name is null or the variable does not exist.
        /// </summary>
        [DtmFunction("Check für Ausblendbereich H1")]
        [UsedVariables("LinAssistentFadeOutRangeH1")]
        [UsedFunctions("GetParNameDeviceUnit,GetParNameMaxPhysicalValue,GetUnitCodeFromHart")]
        public virtual bool PostEditFadeOutRangeH1(DtmMethodArgument arg)
        {
            // The parameter name is looked up twice, here and again for the parameter itself. A
            // null name stops the check before any LinTabManager or UnitList is built.
            if (GetParNameMaxPhysicalValue(arg) == null || !arg.Variables.Exists("LinAssistentFadeOutRangeH1"))
            {
                return false;
            }

            // A fresh LinTabManager is filled from the current variables, so VesselH and
            // Adj100Height reflect the present adjustment and linearisation table.
            LinTabManager ltm = new LinTabManager();
            InitLinTabManager(arg, ltm);
            Parameter maxPhys = arg.ParameterList.Items.GetItemByName(GetParNameMaxPhysicalValue(arg));

            // Both limits are string properties of the parameter, parsed with DoubleParse. They
            // are taken as values in HART unit 45.
            double minV = DoubleParse((string)maxPhys.GetPropertyValue("RangeMin", arg.Context, arg.Variables, arg.Dictionary, "", 0, "0.0"));
            double maxV = DoubleParse((string)maxPhys.GetPropertyValue("RangeMax", arg.Context, arg.Variables, arg.Dictionary, "", 0, "75.0"));
            // The cap is applied once here and again after the unit conversion. Example: RangeMax
            // 75 and VesselH 10 give maxV 10 before conversion.
            if (maxV > ltm.VesselH) maxV = ltm.VesselH;


            UnitList unitList = new UnitList(arg.Context.TypeData.UnitTableSelection);
            int unit = arg.Variables.GetVariable(GetParNameDeviceUnit()).ValueInt;
            // Conversion happens only when the device unit maps to a HART unit other than 45. Both
            // limits are converted from the platform code for HART 45 into the device unit code.
            if ((int)unitList.GetHartUnit(unit) != 45)
            {
                minV = unitList.ConvertUnit(minV, UnitList.GetUnitCodeFromHart(45, arg.Context), unit);
                maxV = unitList.ConvertUnit(maxV, UnitList.GetUnitCodeFromHart(45, arg.Context), unit);
            }
            // The second cap compares the converted maximum with VesselH, so the upper limit never
            // exceeds VesselH.
            if (maxV > ltm.VesselH) maxV = ltm.VesselH;

            // The stored double is narrowed to float before it is compared with the double limits.
            float val = (float)arg.Variables.GetVariable("LinAssistentFadeOutRangeH1").ValueDbl;
            bool isValid = true;
            // Clamping only flags the value. Example: minV 0, maxV 10 and an entry of 12 give val
            // 10 and isValid false.
            if (val < minV)
            {
                val = (float)minV;
                isValid = false;
            }
            if (val > maxV)
            {
                val = (float)maxV;
                isValid = false;
            }

            if (!isValid)
            {
                // Message from dictionary key editor_sId_31, with the limits formatted to at most
                // three decimals, e.g. "0...10". The variable is reset to VesselH minus
                // Adj100Height, not to the clamped value.
                arg.OutParameter = arg.Dictionary.Text("editor_sId_31", Format("{0:0.###}", minV) + "..." + Format("{0:0.###}", maxV));
                arg.Variables.GetVariable("LinAssistentFadeOutRangeH1").ValueDbl = (ltm.VesselH - ltm.Adj100Height);
            }

            // True means the entered value lies inside [minV, maxV] and was left unchanged.
            return isValid;

        }

        /// <summary>
        /// Same range check as H1, on the fade-out height H2. On success it also passes the
        /// accepted value to GetLinAssistentFadingOutVol; on failure it resets H2 to the manager's
        /// Adj0Height.
        /// </summary>
        [DtmFunction("Check für Ausblendbereich H2")]
        [UsedVariables("LinAssistentFadeOutRangeH2")]
        [UsedFunctions("GetLinAssistentFadingOutVol,GetParNameDeviceUnit,GetParNameMaxPhysicalValue,GetUnitCodeFromHart")]
        public virtual bool PostEditFadeOutRangeH2(DtmMethodArgument arg)
        {
            // A null max-physical parameter name or a missing H2 variable returns false before any
            // LinTabManager or UnitList is built.
            if (GetParNameMaxPhysicalValue(arg) == null || !arg.Variables.Exists("LinAssistentFadeOutRangeH2"))
            {
                return false;
            }

            LinTabManager ltm = new LinTabManager();
            InitLinTabManager(arg, ltm);
            Parameter maxPhys = arg.ParameterList.Items.GetItemByName(GetParNameMaxPhysicalValue(arg));

            double minV = DoubleParse((string)maxPhys.GetPropertyValue("RangeMin", arg.Context, arg.Variables, arg.Dictionary, "", 0, "0.0"));
            double maxV = DoubleParse((string)maxPhys.GetPropertyValue("RangeMax", arg.Context, arg.Variables, arg.Dictionary, "", 0, "75.0"));
            // As for H1, the maximum is capped at VesselH before and after the conversion out of
            // HART unit 45.
            if (maxV > ltm.VesselH) maxV = ltm.VesselH;


            UnitList unitList = new UnitList(arg.Context.TypeData.UnitTableSelection);
            int unit = arg.Variables.GetVariable(GetParNameDeviceUnit()).ValueInt;
            if ((int)unitList.GetHartUnit(unit) != 45)
            {
                minV = unitList.ConvertUnit(minV, UnitList.GetUnitCodeFromHart(45, arg.Context), unit);
                maxV = unitList.ConvertUnit(maxV, UnitList.GetUnitCodeFromHart(45, arg.Context), unit);
            }
            if (maxV > ltm.VesselH) maxV = ltm.VesselH;

            float val = (float)arg.Variables.GetVariable("LinAssistentFadeOutRangeH2").ValueDbl;
            bool isValid = true;
            if (val < minV)
            {
                val = (float)minV;
                isValid = false;
            }
            if (val > maxV)
            {
                val = (float)maxV;
                isValid = false;
            }

            // On this branch no clamp fired, so val still equals the stored H2 value.
            if (isValid)
            {
                // The same ltm that supplied VesselH for the cap is reused here, so the volume
                // calculation sees the same adjustment state as the check.
                GetLinAssistentFadingOutVol(arg, ltm, val);
            }
            else
            {
                arg.OutParameter = arg.Dictionary.Text("editor_sId_31", Format("{0:0.###}", minV) + "..." + Format("{0:0.###}", maxV));
                // A rejected H2 entry falls back to Adj0Height, while H1 falls back to VesselH
                // minus Adj100Height.
                arg.Variables.GetVariable("LinAssistentFadeOutRangeH2").ValueDbl = ltm.Adj0Height;
            }

            return isValid;
        }

        /// <summary>
        /// Checks the empty distance against the range of the min physical adjustment parameter.
        /// Unlike the fade-out checks, it has no vessel-height cap and uses no LinTabManager.
        /// </summary>
        [DtmFunction("Eingabe der Leerdistanz überprüfen")]
        [UsedVariables("LinAssistentEmptyDistance")]
        [UsedFunctions("GetParNameMinPhysicalValue,GetParNameDeviceUnit,GetUnitCodeFromHart")]
        public virtual bool PostEditLinAssistentEmptyDistance(DtmMethodArgument arg)
        {
            // The function set for the context's namespace is cast to P3Functions. Calls to the
            // virtual name getters on it therefore dispatch to that object's overrides.
            P3Functions newFunc = (P3Functions)GetFunctionsByNamespace(arg.Context.FunctionNameSpace);
            Parameter minPhys = arg.ParameterList.Items.GetItemByName(newFunc.GetParNameMinPhysicalValue(arg));

            // Checked only after the lookup. A null parameter or a missing
            // LinAssistentEmptyDistance variable returns false without a message.
            if (minPhys == null || !arg.Variables.Exists("LinAssistentEmptyDistance"))
            {
                return false;
            }

            double minV = DoubleParse((string)minPhys.GetPropertyValue("RangeMin", arg.Context, arg.Variables, arg.Dictionary, "", 0, "0.0"));
            double maxV = DoubleParse((string)minPhys.GetPropertyValue("RangeMax", arg.Context, arg.Variables, arg.Dictionary, "", 0, "75.0"));

            UnitList unitList = new UnitList(arg.Context.TypeData.UnitTableSelection);
            int unit = arg.Variables.GetVariable(newFunc.GetParNameDeviceUnit()).ValueInt;
            // Same rule as the fade-out checks: the limits are converted from HART unit 45 only
            // when the device unit maps to another HART unit.
            if ((int)unitList.GetHartUnit(unit) != 45)
            {
                minV = unitList.ConvertUnit(minV, UnitList.GetUnitCodeFromHart(45, arg.Context), unit);
                maxV = unitList.ConvertUnit(maxV, UnitList.GetUnitCodeFromHart(45, arg.Context), unit);
            }

            // Any exception while reading the variable is swallowed, leaving val at 0, which is
            // then compared with minV like any entry.
            float val = 0;
            try
            {
                val = (float)arg.Variables.GetVariable("LinAssistentEmptyDistance").ValueDbl;
            }
            catch { }

            bool isValid = true;
            if (val < minV)
            {
                val = (float)minV;
                isValid = false;
            }
            if (val > maxV)
            {
                val = (float)maxV;
                isValid = false;
            }

            // On a rejected entry the clamped value is written back. Example: range 0...75 and an
            // entry of 80 store 75 and return false.
            if (!isValid)
            {
                string err = arg.Dictionary.Text("22") + arg.Dictionary.Text("editor_sId_31", Format("{0:0.###}", minV) + "..." + Format("{0:0.###}", maxV));
				arg.Variables.GetVariable("LinAssistentEmptyDistance").ValueDbl = val;
            }

            return isValid;
        }

        /// <summary>
        /// The string is a colon-separated triple, e.g. "255:0:0". When it splits into exactly
        /// three parts, they go unchanged as offline values into the red, green and blue variables;
        /// any other count changes nothing.
        /// </summary>
        [DtmFunction("Post Edit für die Leuchtringfarbenauswahl (Störung)")]
        [UsedVariables("ColorConfigurationDeviceState,LedColourAdjustmentState_Red,LedColourAdjustmentState_Green,LedColourAdjustmentState_Blue")]
        [UsedFunctions("")]
        public virtual void PostEditLedColorDeviceState(DtmMethodArgument arg)
        {
            // A missing colour variable means the device has no colour ring, so there is nothing
            // to split.
            if (!arg.Variables.Exists("ColorConfigurationDeviceState"))
            {
                //device without color ring
                return;
            }

            var colors = arg.Variables.GetVariable("ColorConfigurationDeviceState").ValueStr.Split(':');
            if (colors.Length == 3)
            {
                arg.Variables.GetVariable("LedColourAdjustmentState_Red").SetOfflineValue(colors[0]);
                arg.Variables.GetVariable("LedColourAdjustmentState_Green").SetOfflineValue(colors[1]);
                arg.Variables.GetVariable("LedColourAdjustmentState_Blue").SetOfflineValue(colors[2]);
            }
        }

        /// <summary>
        /// Same "R:G:B" split as the device-state handler, applied to the switching-state colour
        /// and its three component variables.
        /// </summary>
        [DtmFunction("Post Edit für die Leuchtringfarbenauswahl (Schaltausgang)")]
        [UsedVariables("ColorConfigurationSwitchingState,LedColourAdjustmentSwitchingState_Red,LedColourAdjustmentSwitchingState_Green,LedColourAdjustmentSwitchingState_Blue")]
        [UsedFunctions("")]
        public virtual void PostEditLedColorSwitchingState(DtmMethodArgument arg)
        {
            if (!arg.Variables.Exists("ColorConfigurationSwitchingState"))
            {
                //device without color ring
                return;
            }

            var colors = arg.Variables.GetVariable("ColorConfigurationSwitchingState").ValueStr.Split(':');
            if (colors.Length == 3)
            {
                arg.Variables.GetVariable("LedColourAdjustmentSwitchingState_Red").SetOfflineValue(colors[0]);
                arg.Variables.GetVariable("LedColourAdjustmentSwitchingState_Green").SetOfflineValue(colors[1]);
                arg.Variables.GetVariable("LedColourAdjustmentSwitchingState_Blue").SetOfflineValue(colors[2]);
            }
        }

        /// <summary>
        /// Same "R:G:B" split as the other colour handlers, applied to the operation-state colour
        /// and the LedColourAdjustmentOperate components.
        /// </summary>
        [DtmFunction("Post Edit für die Leuchtringfarbenauswahl (Betriebzustand)")]
        [UsedVariables("ColorConfigurationOperationState,LedColourAdjustmentOperate_Red,LedColourAdjustmentOperate_Green,LedColourAdjustmentOperate_Blue")]
        [UsedFunctions("")]
        public virtual void PostEditLedColorOperationState(DtmMethodArgument arg)
        {
            if (!arg.Variables.Exists("ColorConfigurationOperationState"))
            {
                //device without color ring
                return;
            }

            var colors = arg.Variables.GetVariable("ColorConfigurationOperationState").ValueStr.Split(':');
            if (colors.Length == 3)
            {
                arg.Variables.GetVariable("LedColourAdjustmentOperate_Red").SetOfflineValue(colors[0]);
                arg.Variables.GetVariable("LedColourAdjustmentOperate_Green").SetOfflineValue(colors[1]);
                arg.Variables.GetVariable("LedColourAdjustmentOperate_Blue").SetOfflineValue(colors[2]);
            }
        }

        /// <summary>
        /// Accepts every format change unconditionally by returning true.
        /// </summary>
        [DtmFunction("Bei Formatänderung überprüfen, ob die Werte sich noch im gültigen Bereich befinden")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool PostEditCheckScaling(DtmMethodArgument arg)
        {
            return true;
        }

        /// <summary>
        /// Derives LoopCurrentMode from HartAddress. If ApprovalSil exists and is 1, the mode is
        /// forced to 1. Otherwise address 0 sets the mode to 1 and any other address sets it to 0.
        /// </summary>
        [DtmFunction("Geräteadresse ändern soll 'Loop current mode' mit beeinflussen (in APP)")]
        [UsedVariables("HartAddress, LoopCurrentMode")]
        [UsedFunctions("")]
        public virtual void PostEditHartAddress(DtmMethodArgument arg)
        {
            var hartAddress = arg.Variables.GetVariable("HartAddress");
            var loopCurrentMode = arg.Variables.GetVariable("LoopCurrentMode");
            var apprSil = arg.Variables.GetVariable("ApprovalSil");

            // Both HartAddress and LoopCurrentMode must exist. ApprovalSil is optional and is only
            // consulted when present.
            if (hartAddress == null || loopCurrentMode == null)
                return;

            // The SIL rule wins over the address, so with ApprovalSil 1 an address of 5 still
            // yields mode 1.
            if (apprSil != null && apprSil.ValueInt == 1)
            {
                loopCurrentMode.SetOfflineValue(1);
                return;
            }


            if (hartAddress.ValueInt == 0)
            {
                loopCurrentMode.SetOfflineValue(1);
            }
            else
            {
                loopCurrentMode.SetOfflineValue(0);
            }
        }

        /// <summary>
        /// After a vessel type change, every LinAssist geometry parameter is reset to a fixed
        /// default through SetParameterToDefaultValue.
        /// </summary>
        [DtmFunction("Nach einer Änderung der Behälterform, müssen alle Lin.-Parameter auf Default gesetzt werden")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public void PostEditLinAssistVesselType(DtmMethodArgument arg)
        {
            // Both unit parameters default to "45", or to "1010" when IsPa(arg) is true.
            string defaultUnitCode = "45";
            if (IsPa(arg))
            {
                defaultUnitCode = "1010";
            }


            // The two unit parameters are reset first, before the dimension defaults that follow.
            SetParameterToDefaultValue(arg, "LinAssist_AdjustUnit", defaultUnitCode);
            SetParameterToDefaultValue(arg, "LinAssist_VesselTypeUnit", defaultUnitCode);
            SetParameterToDefaultValue(arg, "LinAssist_OptVesselSize", "0");
            SetParameterToDefaultValue(arg, "LinAssist_VesselSizeInnerDiameter", "1");
            SetParameterToDefaultValue(arg, "LinAssist_VesselSizeCylindricalPart", "1");
            SetParameterToDefaultValue(arg, "LinAssist_VesselSizeInclinationAngle", "0");
            SetParameterToDefaultValue(arg, "LinAssist_VesselSizeInnerHeight", "1");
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
        /// Converts every stored vessel dimension from the previous unit to the newly selected
        /// LinAssist_VesselTypeUnit. Each value is passed through UnitList.ConvertUnit from old to
        /// new code.
        /// </summary>
        [DtmFunction("Nach einer Änderung der Maßeinheit (LinAssist_VesselTypeUnit), müssen alle Maße umgerechnet werden")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public void PostEditLinAssistVesselTypeUnit(DtmMethodArgument arg)
        {
            UnitList ul = new UnitList(arg.Context.TypeData.UnitTableSelection);
            // The old unit code comes from PostEditOldValue. int.Parse throws on an empty or
            // non-numeric string, so the previous value must be a numeric unit code.
            int oldUnitCode = int.Parse(arg.PostEditOldValue);
            int newUnitCode = arg.Variables.GetVariable("LinAssist_VesselTypeUnit").ValueInt;

            //------------------------------------------
            //Innendurchmesser 
            arg.Variables.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl = ul.ConvertUnit(arg.Variables.GetVariable("LinAssist_VesselSizeInnerDiameter").ValueDbl, oldUnitCode, newUnitCode);

            //Anschlusshöhe
            arg.Variables.GetVariable("LinAssist_VesselSizeCylindricalPart").ValueDbl = ul.ConvertUnit(arg.Variables.GetVariable("LinAssist_VesselSizeCylindricalPart").ValueDbl, oldUnitCode, newUnitCode);

            //Zylinderhöhe
            arg.Variables.GetVariable("LinAssist_VesselSizeInnerHeight").ValueDbl = ul.ConvertUnit(arg.Variables.GetVariable("LinAssist_VesselSizeInnerHeight").ValueDbl, oldUnitCode, newUnitCode);

            //Leerdistanz
            arg.Variables.GetVariable("LinAssist_EmptyDistance")?.SetOfflineValue(ul.ConvertUnit(arg.Variables.GetVariable("LinAssist_EmptyDistance").ValueDbl, oldUnitCode, newUnitCode));

            //Hilfsparameter für Leerdistanz Anzeige auf der P3-Seite
            arg.Variables.GetVariable("LinAssist_SocketCorrection")?.SetOfflineValue(ul.ConvertUnit(arg.Variables.GetVariable("LinAssist_SocketCorrection").ValueDbl, oldUnitCode, newUnitCode));

            //Konusdurchmesser -- Oben
            arg.Variables.GetVariable("LinAssist_UpperConeD").ValueDbl = ul.ConvertUnit(arg.Variables.GetVariable("LinAssist_UpperConeD").ValueDbl, oldUnitCode, newUnitCode);

            //Konuslänge -- Oben
            arg.Variables.GetVariable("LinAssist_UpperSphereConeL").ValueDbl = ul.ConvertUnit(arg.Variables.GetVariable("LinAssist_UpperSphereConeL").ValueDbl, oldUnitCode, newUnitCode);

            //Wandstärke -- Oben
            arg.Variables.GetVariable("LinAssist_UpperEndWallThk").ValueDbl = ul.ConvertUnit(arg.Variables.GetVariable("LinAssist_UpperEndWallThk").ValueDbl, oldUnitCode, newUnitCode);

            //Flanschhöhe H1 -- Oben
            arg.Variables.GetVariable("LinAssist_UpperFlangeHeightH1").ValueDbl = ul.ConvertUnit(arg.Variables.GetVariable("LinAssist_UpperFlangeHeightH1").ValueDbl, oldUnitCode, newUnitCode);

            //Konusdurchmesser -- Unten
            arg.Variables.GetVariable("LinAssist_LowerConeD").ValueDbl = ul.ConvertUnit(arg.Variables.GetVariable("LinAssist_LowerConeD").ValueDbl, oldUnitCode, newUnitCode);

            //Konuslänge -- Unten
            arg.Variables.GetVariable("LinAssist_LowerSphereConeL").ValueDbl = ul.ConvertUnit(arg.Variables.GetVariable("LinAssist_LowerSphereConeL").ValueDbl, oldUnitCode, newUnitCode);

            //Wandstärke -- Unten
            arg.Variables.GetVariable("LinAssist_LowerEndWallThk").ValueDbl = ul.ConvertUnit(arg.Variables.GetVariable("LinAssist_LowerEndWallThk").ValueDbl, oldUnitCode, newUnitCode);

            //Flanschhöhe H1 -- Unten
            arg.Variables.GetVariable("LinAssist_LowerFlangeHeightH1").ValueDbl = ul.ConvertUnit(arg.Variables.GetVariable("LinAssist_LowerFlangeHeightH1").ValueDbl, oldUnitCode, newUnitCode);

            //Fadingbereich an H1 Position
            arg.Variables.GetVariable("LinAssist_FadingOutH1").ValueDbl = ul.ConvertUnit(arg.Variables.GetVariable("LinAssist_FadingOutH1").ValueDbl, oldUnitCode, newUnitCode);

            //Fadingbereich an H2 Position
            arg.Variables.GetVariable("LinAssist_FadingOutH2").ValueDbl = ul.ConvertUnit(arg.Variables.GetVariable("LinAssist_FadingOutH2").ValueDbl, oldUnitCode, newUnitCode);

            //Lin Behältersegmente müssen ebenfalls angepasst werden
            string strXmlSegments = arg.Variables.GetVariable("LinAssist_Segments").ValueStr;

            // The segment list is stored as a serialized string. An empty or null string leaves
            // the segments untouched.
            if (!IsNullOrEmpty(strXmlSegments))
            {
                TankDefinitionSegment tDef = null;
                try
                {
                    // The string is first deserialized as LinCurveDefinition and accepted only if
                    // that object is a TankDefinitionSegment. Otherwise it is deserialized again
                    // as TankDefinitionSegment.
                    tDef = GenericSerialization.DeSerializeObjectFromString(strXmlSegments, typeof(LinCurveDefinition)) as TankDefinitionSegment;
                    if (tDef == null)
                    {
                        tDef = GenericSerialization.DeSerializeObjectFromString(strXmlSegments, typeof(TankDefinitionSegment)) as TankDefinitionSegment;
                    }
                }
                catch { }

                // If both attempts fail or throw, tDef stays null and the stored string is left as
                // it was.
                if (tDef != null)
                {
                    // Every segment's Height is converted. The independent type checks then
                    // convert the widths or diameters that belong to that segment shape.
                    foreach (TankSegment curTs in tDef.Items)
                    {
                        curTs.Height = ul.ConvertUnit(curTs.Height, oldUnitCode, newUnitCode);

                        if (curTs is TankSegmentBox box)
                        {
                            box.XWidth = ul.ConvertUnit(box.XWidth, oldUnitCode, newUnitCode);
                            box.YWidth = ul.ConvertUnit(box.YWidth, oldUnitCode, newUnitCode);
                        }
                        if (curTs is TankSegmentCone cone)
                        {
                            cone.DiameterBottom = ul.ConvertUnit(cone.DiameterBottom, oldUnitCode, newUnitCode);
                            cone.DiameterTop = ul.ConvertUnit(cone.DiameterTop, oldUnitCode, newUnitCode);
                        }
                        if (curTs is TankSegmentCylinder cylinder)
                        {
                            cylinder.Diameter = ul.ConvertUnit(cylinder.Diameter, oldUnitCode, newUnitCode);
                        }
                        if (curTs is TankSegmentPyramid pyramid)
                        {
                            pyramid.XWidthBottom = ul.ConvertUnit(pyramid.XWidthBottom, oldUnitCode, newUnitCode);
                            pyramid.XWidthTop = ul.ConvertUnit(pyramid.XWidthTop, oldUnitCode, newUnitCode);
                            pyramid.YWidthBottom = ul.ConvertUnit(pyramid.YWidthBottom, oldUnitCode, newUnitCode);
                            pyramid.YWidthTop = ul.ConvertUnit(pyramid.YWidthTop, oldUnitCode, newUnitCode);
                        }
                    }

                    // Writes the converted segments back by re-serializing the whole definition.
                    // This happens only when deserialization succeeded.
                    arg.Variables.GetVariable("LinAssist_Segments").ValueStr = GenericSerialization.SerializeObjectToString(tDef);
                }
            }
        }

        /// <summary>
        /// Changing the event-memory view should not count as a user edit.
        /// </summary>
        [DtmFunction("Seite Ereignisspeicher: Das Ändern der Darstellung soll nicht als geänderter Wert erscheinen")]
        [UsedVariables("ErrorOverviewFilterSelection")]
        [UsedFunctions("")]
        public void PostEditOverviewFilterSelection(DtmMethodArgument arg)
        {
            // Only a validModified value is touched. It is stored again through SetOnlineValue
            // with its own current integer value.
            if (arg.Variables.GetVariable("ErrorOverviewFilterSelection").Status == InstanceDataStatusTypes.validModified)
            {
                arg.Variables.GetVariable("ErrorOverviewFilterSelection").SetOnlineValue(arg.Variables.GetVariable("ErrorOverviewFilterSelection").ValueInt);
            }
        }

        /// <summary>
        /// Returns true unconditionally and changes no variable.
        /// </summary>
        [DtmFunction("Wird derzeit bei BAR80 und FMCW genutzt um lokale DD-Variablen mit Werten zu versorgen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool UpdateHealthStatus(DtmMethodArgument arg)
        {
            return true;
        }

        #endregion

        #region Post Read

        /// <summary>
        /// Reverse of PostEditLedColorDeviceState: the three component strings are joined with ':'
        /// and set as the online value of the combined variable. Only the combined variable's
        /// existence is checked.
        /// </summary>
        [DtmFunction("Farbring-RGB Werte in virt. Variablen kopieren (Störung)")]
        [UsedVariables("LedColourAdjustmentOperate_Red,LedColourAdjustmentOperate_Green,LedColourAdjustmentOperate_Blue,ColorConfigurationOperationState")]
        [UsedFunctions("")]
        public virtual void PostReadLedColorDeviceState(DtmMethodArgument arg)
        {
            if (arg.Variables.Exists("ColorConfigurationDeviceState"))
            {
                //device with color ring
                arg.Variables.GetVariable("ColorConfigurationDeviceState").SetOnlineValue(arg.Variables.GetVariable("LedColourAdjustmentState_Red").ValueStr + ":" + arg.Variables.GetVariable("LedColourAdjustmentState_Green").ValueStr + ":" + arg.Variables.GetVariable("LedColourAdjustmentState_Blue").ValueStr);
            }
        }

        /// <summary>
        /// Joins the three switching-state component strings with ':' into
        /// ColorConfigurationSwitchingState as an online value.
        /// </summary>
        [DtmFunction("Farbring-RGB Werte in virt. Variablen kopieren (Schaltausgang)")]
        [UsedVariables("LedColourAdjustmentOperate_Red,LedColourAdjustmentOperate_Green,LedColourAdjustmentOperate_Blue,ColorConfigurationOperationState")]
        [UsedFunctions("")]
        public virtual void PostReadLedColorSwitchingState(DtmMethodArgument arg)
        {
            if (arg.Variables.Exists("ColorConfigurationSwitchingState"))
            {
                //device with color ring
                arg.Variables.GetVariable("ColorConfigurationSwitchingState").SetOnlineValue(arg.Variables.GetVariable("LedColourAdjustmentSwitchingState_Red").ValueStr + ":" + arg.Variables.GetVariable("LedColourAdjustmentSwitchingState_Green").ValueStr + ":" + arg.Variables.GetVariable("LedColourAdjustmentSwitchingState_Blue").ValueStr);
            }
        }

        /// <summary>
        /// Joins the three operation-state component strings with ':' into
        /// ColorConfigurationOperationState as an online value.
        /// </summary>
        [DtmFunction("Farbring-RGB Werte in virt. Variablen kopieren (Betriebzustand)")]
        [UsedVariables("LedColourAdjustmentOperate_Red,LedColourAdjustmentOperate_Green,LedColourAdjustmentOperate_Blue,ColorConfigurationOperationState")]
        [UsedFunctions("")]
        public virtual void PostReadLedColorOperateState(DtmMethodArgument arg)
        {
            if (arg.Variables.Exists("ColorConfigurationOperationState"))
            {
                //device with color ring
                arg.Variables.GetVariable("ColorConfigurationOperationState").SetOnlineValue(arg.Variables.GetVariable("LedColourAdjustmentOperate_Red").ValueStr + ":" + arg.Variables.GetVariable("LedColourAdjustmentOperate_Green").ValueStr + ":" + arg.Variables.GetVariable("LedColourAdjustmentOperate_Blue").ValueStr);
            }
        }

        /// <summary>
        /// The two order number parts are concatenated with no separator. Example: "AB" and "12"
        /// give "AB12".
        /// </summary>
        [DtmFunction("Der angezeigte Bestellcode wird aus zwei Parametern zusammengesetzt")]
        [UsedVariables("OrderNumberComplete,OrderNumberPart_1_PartialString,OrderNumberPart_2_PartialString")]
        [UsedFunctions("")]
        public void PostReadOrderNumberPart(DtmMethodArgument arg)
        {
            arg.Variables.GetVariable("OrderNumberComplete").SetOnlineValue(arg.Variables.GetVariable("OrderNumberPart_1_PartialString").ValueStr + arg.Variables.GetVariable("OrderNumberPart_2_PartialString").ValueStr);
        }

        #endregion

        #region Pre-Page

        /// <summary>
        /// Returns true unconditionally and sets no simulation value.
        /// </summary>
        [DtmFunction("Defaultwert für Simulation")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool PrePageSimulationP3Generic(DtmMethodArgument arg)
        {
            return true;
        }

        /// <summary>
        /// Fills a LinTabManager from the current variables and then calculates the scaled tank.
        /// The object argument is cast to LinTabManager, so any other type throws
        /// InvalidCastException.
        /// </summary>
        [DtmFunction("LinTabManager starten u. mit aktuellen Werten belegen")]
        [UsedVariables("LinarizationCurve_SensorZeroToVesselTopDistance,LinarizationCurve_VesselHeight")]
        [UsedFunctions("GetParNameMinPhysicalValue,GetParNameMaxPhysicalValue,GetParNameMinPercentValue,GetParNameMaxPercentValue,GetParNameScalingUnit,GetParNameScalingFormat,GetParNameMinScale,GetParNameMaxScale,CalculateToScaledTank")]
        public virtual void InitLinTabManager(DtmMethodArgument arg, object ltmObject)
        {
            LinTabManager ltm = (LinTabManager)ltmObject;

            // 0 and 100 are the starting values for the ref outputs of
            // NormalizePhysAdjTo100Percent. That call receives the min/max physical and min/max
            // percent adjustment values.
            double adj0Value = 0;
            double adj100Value = 100;

            NormalizePhysAdjTo100Percent(
                                    arg.Variables.GetVariable(GetParNameMinPhysicalValue(arg)).ValueDbl
                                    , arg.Variables.GetVariable(GetParNameMaxPhysicalValue(arg)).ValueDbl
                                    , arg.Variables.GetVariable(GetParNameMinPercentValue()).ValueDbl
                                    , arg.Variables.GetVariable(GetParNameMaxPercentValue()).ValueDbl
                                    , ref adj0Value, ref adj100Value);

            ltm.AdjDist0 = (float)adj0Value;
            ltm.AdjDist100 = (float)adj100Value;

            ltm.ScalingUnit = arg.Variables.GetVariable(GetParNameScalingUnit(arg)).ValueInt;
            ltm.ScalingFormat = arg.Variables.GetVariable(GetParNameScalingFormat(arg)).ValueInt;
            ltm.Scale0 = (float)arg.Variables.GetVariable(GetParNameMinScale(arg)).ValueDbl;
            ltm.Scale100 = (float)arg.Variables.GetVariable(GetParNameMaxScale(arg)).ValueDbl;
            ltm.SocketH = (float)arg.Variables.GetVariable("LinarizationCurve_SensorZeroToVesselTopDistance").ValueDbl;
            ltm.VesselH = (float)arg.Variables.GetVariable("LinarizationCurve_VesselHeight").ValueDbl;
            // NaN scale values are replaced with 0 after the narrowing cast, so the manager never
            // gets NaN limits.
            if (float.IsNaN(ltm.Scale0))
                ltm.Scale0 = 0;
            if (float.IsNaN(ltm.Scale100))
                ltm.Scale100 = 0;

            // LinTabX and LinTabY are read as parallel arrays by index. The loop count comes from
            // the X array only.
            InstanceVariableArray array1 = (InstanceVariableArray)arg.Variables.GetVariable("LinTabX");
            InstanceVariableArray array2 = (InstanceVariableArray)arg.Variables.GetVariable("LinTabY");

            for (int i = 0; i < array1.Variables.Count; i++)
            {
                float x = (float)array1.Variables[i].ValueDbl;
                float y = (float)array2.Variables[i].ValueDbl;

                // Each point is stored at its index before the break check, so the first point
                // with x at or above 100 is still included. Example: X = 0, 50, 100, 0 stores
                // indices 0, 1 and 2.
                ltm.InitPercentTablePoint(x, y, i);

                if (x >= 100f)
                    break;
            }

            // Runs after all table points and adjustment values are set, since the scaled tank is
            // calculated from them.
            ltm.CalculateToScaledTank();
        }


        #endregion

    }
}
