/*
 * Helpers for device-description functions, all working on the variables, parameter list and
 * context carried by a DtmMethodArgument rather than on instance fields. GetRangeValue resolves a
 * range property to a number and brings it into the parameter's own unit. The Init* methods read
 * tank geometry, adjustment, scaling and a 33-point linearization table from device variables and
 * hand back a linearization manager plus values through ref arguments. CreateBackupParameterset
 * copies a variable set and blanks its dynamic entries. The remaining members reset linearization
 * records, restore defaults, resolve property expressions, answer a colour lookup, or give base
 * answers that derived classes can override.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.Tank;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class DtmMethodsBase : IFunctionCall
    {
        /// <summary>
        /// Resolves the property named propertyName on par into rangeValue and converts it into the
        /// parameter's unit. A constant property is parsed. A reference property reads the
        /// referenced variable and takes its source unit from the referenced parameter's constant
        /// UnitCode. A method property is invoked and must return a parsable, non-NaN number.
        /// Returns false only when the property is missing, the referenced parameter or variable is
        /// missing, or the method result fails. A source unit of 0 leaves the value unconverted.
        /// </summary>
        public bool GetRangeValue(DtmMethodArgument arg, Parameter par, string propertyName, out double rangeValue, out int unitCode, ElementProperty unitCodeDef, UnitList unitList)
        {
            rangeValue = 0;
            unitCode = 0;
            // Both outputs start at 0, so every early false return leaves rangeValue and unitCode
            // at zero.
            ElementProperty propertyX0 = par.PropertyList.GetItemByName(propertyName);

            if (propertyX0 == null)
            {
                return false;
            }

            // The sub-device id built from the device type id gives the measuring type, which
            // fixes the source unit for constant and method values below.
            ZalvarenSubDeviceId zalvarenSubDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            int unitCodeSimple = 0;

            if (propertyX0 is ElementPropertyConst)
            {
                rangeValue = DoubleParse(((ElementPropertyConst)propertyX0).ConstValue);
                
                // Only when the unit definition references DeviceUnit or
                // DeviceUnits_PhysicalValueUnit does a constant get a source unit; any other
                // definition leaves unitCodeSimple at 0, which skips conversion.
                if (unitCodeDef is ElementPropertyReference && ((((ElementPropertyReference)(unitCodeDef)).VariableReference == "DeviceUnit") ||
                     (((ElementPropertyReference)(unitCodeDef)).VariableReference == "DeviceUnits_PhysicalValueUnit")))
                {
                    // The three bar measuring types share one fixed unit code, the cap type has
                    // another, and every other type falls back to a third.
                    if (zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barAbs || zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barRel || zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barDif)
                    {
                        unitCodeSimple = 7;
                    }
                    else if (zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.cap)
                    {
                        unitCodeSimple = 153;
                    }
                    else
                    {
                        unitCodeSimple = 45;
                    }
                }
            }
            else if (propertyX0 is ElementPropertyReference)
            {
                // The referenced name must exist both as a parameter definition and as an instance
                // variable; either lookup failing returns false.
                Parameter parameterX0 = arg.ParameterList.Items.GetItemByName(((ElementPropertyReference)propertyX0).VariableReference);
                
                if (parameterX0 == null)
                {
                    return false;
                }

                InstanceVariable datax0 = arg.Variables.GetVariable(((ElementPropertyReference)propertyX0).VariableReference);

                if (datax0 == null)
                {
                    return false;
                }

                rangeValue = datax0.ValueDbl;
                ElementProperty unitCodeX0 = parameterX0.PropertyList.GetItemByName("UnitCode");

                // A UnitCode that is itself a reference or method is not evaluated here, so such a
                // value keeps source unit 0 and stays unconverted.
                if (unitCodeX0 != null && unitCodeX0 is ElementPropertyConst)
                {
                    unitCodeSimple = IntParse(((ElementPropertyConst)unitCodeX0).ConstValue);
                }
            }
            else if (propertyX0 is ElementPropertyMethod)
            {
                // The function set is chosen by the context's function namespace. NaN is passed as
                // the default result, so a function that yields nothing fails the NaN check below.
                var q = GetFunctionsByNamespace(arg.Context.FunctionNameSpace);
                
                // The result is formatted with ToString and re-parsed with the invariant culture,
                // so a non-numeric result returns false just as NaN does.
                if (!double.TryParse(q.InvokeFunction(((ElementPropertyMethod)propertyX0).Function, arg, double.NaN).ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out rangeValue) || Double.IsNaN(rangeValue))
                {
                    return false;
                }

                if (unitCodeDef is ElementPropertyReference)
                {
                    if ((((ElementPropertyReference)unitCodeDef).VariableReference == "DeviceUnit") ||
                        (((ElementPropertyReference)unitCodeDef).VariableReference == "DeviceUnits_PhysicalValueUnit"))
                    {
                        if (zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barAbs ||
                            zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barRel ||
                            zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barDif)
                        {
                            unitCodeSimple = 7;
                        }
                        else if (zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.cap)
                        {
                            unitCodeSimple = 153;
                        }
                        else
                        {
                            unitCodeSimple = 45;
                        }
                    }
                }
            }

            // The target unit is read only when a unit definition is given; with a null
            // unitCodeDef, unitCode stays 0 and no conversion takes place.
            int unitCodeHart = 0;

            if (unitCodeDef != null)
            {
                // unitCode receives the raw UnitCode of par. On a PB unit table only the local
                // copy is mapped to HART, so callers get the PB code while conversion works in
                // HART codes.
                unitCodeHart = unitCode = (int)par.GetPropertyValue("UnitCode", 0, "", arg);

                if (arg.Context.TypeData.UnitTableSelection == "PB")
                {
                    unitCodeHart = unitList.GetHartUnit(unitCode);
                }
            }

            // Conversion needs both units known and different. For example, a constant with source
            // code 7 and a parameter unit that maps to 7 is returned unchanged.
            if (unitCodeSimple != 0 && unitCodeHart != 0 && unitCodeSimple != unitCodeHart)
            {
                InstanceVariable conversionDataDensity = null;
                
                // Density enters the conversion only on platform P2 and only for the bar measuring
                // types; in every other case the two-unit overload is used.
                if (arg.Context.Plattform == "P2")
                {
                    if (zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barAbs ||
                        zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barRel ||
                        zalvarenSubDeviceId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.barDif)
                    {
                        conversionDataDensity = arg.Variables.GetVariable("Density");
                    }
                }

                // The conversion always uses the HART table, matching the HART codes that
                // unitCodeSimple and unitCodeHart hold at this point.
                UnitList unitList2 = new UnitList(UnitList.Table.HART);
                if (conversionDataDensity != null)
                {
                    rangeValue = unitList2.ConvertUnit(rangeValue, unitCodeSimple, unitCodeHart, conversionDataDensity.ValueDbl);
                }
                else
                {
                    rangeValue = unitList2.ConvertUnit(rangeValue, unitCodeSimple, unitCodeHart);
                }
            }
            return true;
        }

        /// <summary>
        /// Resets the linearization record of the current device or block. On devices for which
        /// IsMet8xx is true, the variable name carries the two-digit block number, so BlockNo 3
        /// selects LinearizationDocu_03. A missing variable leaves everything unchanged.
        /// </summary>
        [DtmFunction("Rücksetzen der gespeicherten Informationen zur Linearisierung")]
        [UsedVariables("LinearizationDocu")]
        [UsedFunctions("")]
        public static void ClearLinearizationDocu(DtmMethodArgument arg)
        {
            InstanceVariable linearizationDocu;
            if (DtmMethodsBase.GetFunctionsByNamespace(arg.Context.FunctionNameSpace).IsMet8xx(arg))
            {
                linearizationDocu = arg.Variables.GetVariable("LinearizationDocu_" + arg.BlockNo.ToString("00"));
            }
            else
            {
                linearizationDocu = arg.Variables.GetVariable("LinearizationDocu");
            }

            if (linearizationDocu != null)
            {
                linearizationDocu.ValueStr = "0000000000000000000000000000000000000000000000000000000000000000";
                // Marking the variable offline-changed after overwriting it lets the reset be seen
                // as a pending change.
                linearizationDocu.SetOfflineChanged();
            }
        }

        [DtmFunction("Berechnet SHA256 Hash der linearisierungsrelevanten Parameter um z.B. nachträgliche Änderungen des Abgleichs zu erkennen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual byte[] GetHashOfLinearizationRelevantParameters(DtmMethodArgument arg)
        {
            // The base implementation always returns 32 zero bytes, the length of a SHA-256 hash.
            // P3Functions, whose families read the record back, overrides it with the real hash.
            return new byte[32];
        }

        /// <summary>
        /// Restores a parameter's value from its Default property, using the passed defaultValue
        /// only when the parameter defines none, and marks the status as default data. An unknown
        /// parameter name returns without touching any variable.
        /// </summary>
        [DtmFunction("Parameter/Status wieder mit Defaultwert belegen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public void SetParameterToDefaultValue(DtmMethodArgument arg, string paramName, string defaultValue)
        {
            // INPUT: Parametername
            // INPUT: Defaultwert (da die Argumente zur Zeit keinen Defaultwert bekommen siehe SOFTDTMFW-83)
            // IMPLEMENTATION: [Parameter->Default] oder übergebenerStringParameter

            Parameter par = arg.ParameterList.Items.GetItemByName(paramName);

            if (par == null)
            {
                return;
            }

            // Defaultwert
            string defValueX0 = (string)par.GetPropertyValue("Default", defaultValue);

            // Anzeigeformat
            int format = (int)par.GetPropertyValue("Format", 4);

            if (par.DtmDataType == InstanceVariables.InstanceDataTypes.Int)
            {
                arg.Variables.GetVariable(paramName).ValueInt = IntParse(defValueX0);
            }

            // Real parameters are parsed through DoubleParse; every non-Real type takes the
            // default text as a string.
            if (par.DtmDataType == InstanceVariables.InstanceDataTypes.Real)
            {
                arg.Variables.GetVariable(paramName).ValueDbl = DoubleParse(defValueX0);
            }
            else
            {
                arg.Variables.GetVariable(paramName).ValueStr = defValueX0;
            }

            arg.Variables.GetVariable(paramName).Status = InstanceVariables.InstanceDataStatusTypes.defaultData;
        }

        /// <summary>
        /// Builds the tank from LinAssist variables, validates it, and only on success computes the
        /// tank and sets up a linearization manager. Length values are scaled into adjustUnit and
        /// volume into the scaling unit. Returns the validation result; on failure every ref output
        /// except tank and lengthUnit keeps its incoming value.
        /// </summary>
        public static bool InitTankCalcDataV2(DtmMethodArgument arg, ref TankDefinitionBase tank, ref double emptyDistOrHeight, ref int lengthUnit, ref GUI.LinTabManagerPlicsLightBase ltm, ref float scaleMax, ref float adjustMax, ref float adjustMin, ref int scalingUnit, ref int scalingFormat, ref int adjustUnit)
        {
            UnitList ul = new UnitList(arg.Context.TypeData.UnitTableSelection);
            // scalingUnit is read as input only, to name the unit that the tank volume is scaled
            // into; scalingFormat is not touched here.
            string ScalingUnitStr = ul.Unit(scalingUnit);
            // The vessel unit is stored in the device's own table, so it is mapped to a HART code
            // before serving as a length unit.
            lengthUnit = ul.GetHartUnit(arg.Variables.GetVariable("LinAssist_VesselTypeUnit").ValueInt);            
            tank = TankDefinitionBase.GetTankFromVariables(arg.Variables, false, arg.Context);
            // A standing cylinder checks its ends against the total height only once they are initialised.
            tank.Initialize();
            bool validationOk = tank.Validate();
            
            if (validationOk)
            {
                tank.Calculate();
                double factor = TankDefinitionBase.VolumeFactor(tank.Unit, ScalingUnitStr);
                double lengthFactor = 1.0;
                // lengthFactor is the size of one tank length unit expressed in adjustUnit; if
                // that converts to 1000, a 2.0 tank height becomes 2000 for the manager. On the
                // PB_FF table the raw vessel unit is converted instead of the HART-mapped one.
                if (ul.UsedTable == UnitList.Table.PB_FF)
                {
                    lengthFactor = ul.ConvertUnit(1.0, arg.Variables.GetVariable("LinAssist_VesselTypeUnit").ValueInt, adjustUnit, 1.0);
                }
                else
                {
                    lengthFactor = ul.ConvertUnit(1.0, lengthUnit, adjustUnit, 1.0);
                }

                bool sa2Bar80 = false;

                // With a block number, FbSensorType 1 or 2 selects the Bar80 path; without one,
                // the device type decides.
                if (arg.BlockNo > 0)
                {
                    int mapping = arg.Variables.GetVariable("FbSensorType", "FB", arg.BlockNo).ValueInt;
                    if (mapping == 1 || mapping == 2)
                    {
                        sa2Bar80 = true;  // für ein Bar80 immer LinTabManagerPlicsLightForPressureMeasurement auswählen (auch wenn der Funktionsblock bereits eine Distanzmessung zugeordnet hat)
                    }
                }
                else if (P3Functions.IsBar80(arg.Context.DeviceTypeId))
                {
                    sa2Bar80 = true;
                }

                // The manager's concrete type, for distance or for pressure measurement, decides
                // which of the two branches below fills the adjustment values.
                ltm = GUI.LinTabManagerPlicsLightBase.GetManagerFromParameters(tank.Xp, tank.Yp, 1.0,
                    tank.HTotal * lengthFactor, tank.Vol_100 * factor,
                    arg.Variables.GetVariable("LinAssist_FadingOutH1").ValueDbl * lengthFactor,
                    arg.Variables.GetVariable("LinAssist_FadingOutH2").ValueDbl * lengthFactor,
                    sa2Bar80);

                // scaleMax is the span of the manager's scale, so a scale from 0 to 500 gives 500.
                scaleMax = ltm.Scale100 - ltm.Scale0;
                // Cleared first, so a manager of neither subtype returns an emptyDistOrHeight of 0
                // and leaves adjustMax and adjustMin unchanged.
                emptyDistOrHeight = 0;

                if (ltm is GUI.LinTabManagerPlicsLightForDistanceMeasurement)
                {
                    emptyDistOrHeight = arg.Variables.GetVariable("LinAssist_EmptyDistance").ValueDbl;

                    if (tank is TankDefinitionLy)
                    {
                        double inclinationAngle = arg.Variables.GetVariable("LinAssist_VesselSizeInclinationAngle").ValueDbl;

                        if (inclinationAngle > 0)  // Schutzrohr Formel z.Zt. nur anbieten wenn Neigungswinkel des Behälters angegeben wurde
                        {
                            // For a lying tank the empty distance becomes total height plus socket
                            // height minus the horizontal sensor offset times tan of the
                            // inclination. For example, height 2, socket 0.1, offset 1 and 45°
                            // give 2 + 0.1 − 1 = 1.1.
                            emptyDistOrHeight = tank.HTotal + ((TankDefinitionLy)tank).PhysicalSocketHeight -
                                ((TankDefinitionLy)tank).HorizontalSensorPosition * Math.Tan(inclinationAngle * Math.PI / 180);
                        }
                    }

                    ((GUI.LinTabManagerPlicsLightForDistanceMeasurement)ltm).SetMaxDistance((float)(emptyDistOrHeight * lengthFactor));
                    // The adjustment distances are read back from the manager after
                    // SetMaxDistance, since they depend on the distance just set.
                    adjustMax = ((GUI.LinTabManagerPlicsLightForDistanceMeasurement)ltm).AdjDist100;
                    adjustMin = ((GUI.LinTabManagerPlicsLightForDistanceMeasurement)ltm).AdjDist0;
                }

                if (ltm is GUI.LinTabManagerPlicsLightForPressureMeasurement)
                {
                    // In the pressure case the value is a sensor height, taken from the socket
                    // correction unless the inclined-tank formula applies.
                    emptyDistOrHeight = arg.Variables.GetVariable("LinAssist_SocketCorrection").ValueDbl;

                    if (tank is TankDefinitionLy)
                        {
                        double inclinationAngle = arg.Variables.GetVariable("LinAssist_VesselSizeInclinationAngle").ValueDbl;
                        
                        if (inclinationAngle > 0)  // Schutzrohr Formel z.Zt. nur anbieten wenn Neigungswinkel des Behälters angegeben wurde
                        {
                            // Here the offset term is added rather than subtracted: socket 0.1,
                            // offset 1 and 45° give 0.1 + 1 = 1.1.
                            emptyDistOrHeight = ((TankDefinitionLy)tank).PhysicalSocketHeight +
                                ((TankDefinitionLy)tank).HorizontalSensorPosition * Math.Tan(inclinationAngle * Math.PI / 180);
                        }
                    }

                    ((GUI.LinTabManagerPlicsLightForPressureMeasurement)ltm).SetSensorPosition((float)(emptyDistOrHeight * lengthFactor));
                    // As in the distance branch, the adjustment heights come from the manager
                    // after the sensor position is set.
                    adjustMax = ((GUI.LinTabManagerPlicsLightForPressureMeasurement)ltm).AdjHeight100;
                    adjustMin = ((GUI.LinTabManagerPlicsLightForPressureMeasurement)ltm).AdjHeight0;
                }
            }

            return validationOk;
        }

        /// <summary>
        /// Fills the ref outputs from the per-block FB variables of the block in arg.BlockNo, reads
        /// the stored 33-point linearization table, and builds a manager from it. Always returns
        /// true.
        /// </summary>
        public static bool InitLinTabManagerV2Met(DtmMethodArgument arg, ref double emptyDistOrHeight, ref GUI.LinTabManagerPlicsLightBase ltm, ref float scaleMax, ref float adjustMax, ref float adjustMin, ref int scalingUnit, ref int scalingFormat, ref int adjustUnit)
        {
            UnitList ul = new UnitList(arg.Context.TypeData.UnitTableSelection);
            string ScalingUnitStr = ul.Unit(scalingUnit);
            adjustUnit = arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo).ValueInt;
            bool sa2Bar80 = false;
            double empyOrDist = arg.Variables.GetVariable("LinAssist_EmptyDistance").ValueDbl;

            // With BlockNo 0 the distance flag is not written and the empty distance is used as
            // is.
            if (arg.BlockNo > 0)
            {
                int mapping = arg.Variables.GetVariable("FbSensorType", "FB", arg.BlockNo).ValueInt;
                if (mapping == 1 || mapping == 2)
                {
                    sa2Bar80 = true;

                    // die versteckte Datenhaltung muss konsistent sein, bei Non-Bar80 stets 0 vorgeblendet wird, dann 1 wenn abweichende Linearisierung erfolgt
                    arg.Variables.GetVariable("LinAssist_IsDistanceMeasurement").ValueInt = 0;
                    empyOrDist = arg.Variables.GetVariable("LinAssist_SocketCorrection").ValueDbl;
                }
                else
                {
                    arg.Variables.GetVariable("LinAssist_IsDistanceMeasurement").ValueInt = 1;
                }
            }

            emptyDistOrHeight = empyOrDist;
            adjustMax = (float)arg.Variables.GetVariable("FbAdjustMaxPhysical", "FB", arg.BlockNo).ValueDbl;
            adjustMin = (float)arg.Variables.GetVariable("FbAdjustMinPhysical", "FB", arg.BlockNo).ValueDbl;
            scaleMax = (float)arg.Variables.GetVariable("FbScalingMax", "FB", arg.BlockNo).ValueDbl;
            scalingUnit = arg.Variables.GetVariable("FbScalingUnitSel", "FB", arg.BlockNo).ValueInt;
            scalingFormat = arg.Variables.GetVariable("FbScalingFormat", "FB", arg.BlockNo).ValueInt;
            double[] sx = new double[33];
            double[] sy = new double[33];
            // BlockNo 1 gives offset 128, the first of the table arrays in the LT group.
            int arrOffset = arg.BlockNo + 127;
            InstanceVariableArray xArr = arg.Variables.GetVariable("LinTabX", "LT", arrOffset) as InstanceVariableArray; // Offset für eine Messstelle ist 128, da LinTabX_1 haben (128 bis 255)
            InstanceVariableArray yArr = arg.Variables.GetVariable("LinTabY", "LT", arrOffset) as InstanceVariableArray; // Offset für eine Messstelle ist 128, da LinTabY_1 haben (128 bis 255)

            // Points 0 to 32 are read by ID, as LinTabX0 to LinTabX32 and LinTabY0 to LinTabY32.
            for (int i = 0; i < 33; i++)
            {
                sx[i] = xArr.Variables.GetItemByID("LinTabX" + i.ToString()).ValueDbl;
                sy[i] = yArr.Variables.GetItemByID("LinTabY" + i.ToString()).ValueDbl;
            }

            // For adjustMin 0.5 and adjustMax 3 this gives −2.5; on the Bar80 path the order is
            // swapped and gives 2.5.
            double heightAboveSensor = adjustMin - adjustMax;  // belegt die Werte im Tankgrafikmanager nur falls c-ist/d-ist leer ist

            if (sa2Bar80)  // bei ausgeblendete Linearisierung gilt: d-ist = 2bar Wert und c-ist = 80bar Wert
            {
                heightAboveSensor = adjustMax - adjustMin;  // belegt die Werte im Tankgrafikmanager nur falls c-ist/d-ist leer ist
            }

            ltm = GUI.LinTabManagerPlicsLightBase.GetManagerFromParameters(sx, sy, empyOrDist, heightAboveSensor, scaleMax,
                arg.Variables.GetVariable("LinAssist_FadingOutH1").ValueDbl,
                arg.Variables.GetVariable("LinAssist_FadingOutH2").ValueDbl,
                sa2Bar80);

            return true;
        }

        /// <summary>
        /// Alt!!: [Update v2.99.31] wird nicht mehr für Met-Stream verwendet, separat geführt (InitLinTabManagerV2Met)
        /// Neu:   wird nur noch für PULSAR2 verwendet => SA2.LIN_FIXBENUTZER.003
        /// </summary>
        public static bool InitLinTabManagerV2(DtmMethodArgument arg, ref double emptyDistOrHeight, ref GUI.LinTabManagerPlicsLightBase ltm, ref float scaleMax, ref float adjustMax, ref float adjustMin, ref int scalingUnit, ref int scalingFormat, ref int adjustUnit)
        {
            // Reads fixed, non-block variable names and always treats the measurement as distance,
            // so the Bar80 flag stays false. Always returns true.
            adjustUnit = arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt;
            bool sa2Bar80 = false;
            double empyOrDist = arg.Variables.GetVariable("LinAssist_EmptyDistance").ValueDbl;  // [Update 18.11.2015] wird Distanz Linearisierung nicht mehr im IS Bereich angeboten

            arg.Variables.GetVariable("LinAssist_IsDistanceMeasurement").ValueInt = 1;
            emptyDistOrHeight = empyOrDist;
            adjustMax = (float)arg.Variables.GetVariable("Level_AdjustmentData_MaxPhysicalValue").ValueDbl;
            adjustMin = (float)arg.Variables.GetVariable("Level_AdjustmentData_MinPhysicalValue").ValueDbl;

            // PA devices take the scaling values from function block 1's output scale; all others
            // take them from the Level_Scaling variables.
            if (IsPa_Static(arg))
            {
                scaleMax = (float)arg.Variables.GetVariable("PA_FB1_OutScale_HiScale").ValueDbl;
                scalingUnit = arg.Variables.GetVariable("PA_FB1_OutScale_UnitCode").ValueInt;
                scalingFormat = arg.Variables.GetVariable("PA_FB1_OutScale_DecPoint").ValueInt;
            }
            else
            {
                scaleMax = (float)arg.Variables.GetVariable("Level_Scaling_MaxScaledValue").ValueDbl;
                scalingUnit = arg.Variables.GetVariable("Level_Scaling_ScalingUnit").ValueInt;
                scalingFormat = arg.Variables.GetVariable("Level_Scaling_DecimalPlacesDisplay").ValueInt;
            }

            double[] sx = new double[33];
            double[] sy = new double[33];
            InstanceVariableArray xArr = (InstanceVariableArray)arg.Variables.GetVariable("LinTabX");
            InstanceVariableArray yArr = (InstanceVariableArray)arg.Variables.GetVariable("LinTabY");

            for (int i = 0; i < 33; i++)
            {
                sx[i] = xArr.Variables.GetItemByID("LinTabX" + i.ToString()).ValueDbl;
                sy[i] = yArr.Variables.GetItemByID("LinTabY" + i.ToString()).ValueDbl;
            }

            // No Bar80 case exists here, so the height is always min minus max adjustment.
            double heightAboveSensor = adjustMin - adjustMax;  // belegt die Werte im Tankgrafikmanager nur falls c-ist/d-ist leer ist

            ltm = GUI.LinTabManagerPlicsLightBase.GetManagerFromParameters(sx, sy, empyOrDist, heightAboveSensor, scaleMax,
                arg.Variables.GetVariable("LinAssist_FadingOutH1").ValueDbl,
                arg.Variables.GetVariable("LinAssist_FadingOutH2").ValueDbl,
                sa2Bar80);

            return true;
        }

        /// <summary>
        /// Follows InitLinTabManagerV2 with a different set of variable names for adjustment and
        /// scaling, and never writes LinAssist_IsDistanceMeasurement. Always returns true.
        /// </summary>
        public static bool InitLinTabManagerV2PulsP3(DtmMethodArgument arg, ref double emptyDistOrHeight, ref GUI.LinTabManagerPlicsLightBase ltm, ref float scaleMax, ref float adjustMax, ref float adjustMin, ref int scalingUnit, ref int scalingFormat, ref int adjustUnit)
        {
            // The adjustment unit comes from the DeviceUnit variable rather than from a block
            // variable.
            adjustUnit = arg.Variables.GetVariable("DeviceUnit").ValueInt;
            bool sa2Bar80 = false;
            double empyOrDist = arg.Variables.GetVariable("LinAssist_EmptyDistance").ValueDbl;  // [Update 18.11.2015] wird Distanz Linearisierung nicht mehr im IS Bereich angeboten

            emptyDistOrHeight = empyOrDist;
            adjustMax = (float)arg.Variables.GetVariable("AdjustMaxPhysical").ValueDbl;
            adjustMin = (float)arg.Variables.GetVariable("AdjustMinPhysical").ValueDbl;

            // As in InitLinTabManagerV2, PA devices read their scaling from function block 1's
            // output scale.
            if (IsPa_Static(arg))
            {
                scaleMax = (float)arg.Variables.GetVariable("PA_FB1_OutScale_HiScale").ValueDbl;
                scalingUnit = arg.Variables.GetVariable("PA_FB1_OutScale_UnitCode").ValueInt;
                scalingFormat = arg.Variables.GetVariable("PA_FB1_OutScale_DecPoint").ValueInt;
            }
            else
            {
                scaleMax = (float)arg.Variables.GetVariable("MaxScaledValue").ValueDbl;
                scalingUnit = arg.Variables.GetVariable("ScaledValueUnit").ValueInt;
                scalingFormat = arg.Variables.GetVariable("ScalingFormat").ValueInt;
            }

            double[] sx = new double[33];
            double[] sy = new double[33];
            InstanceVariableArray xArr = (InstanceVariableArray)arg.Variables.GetVariable("LinTabX");
            InstanceVariableArray yArr = (InstanceVariableArray)arg.Variables.GetVariable("LinTabY");

            for (int i = 0; i < 33; i++)
            {
                sx[i] = xArr.Variables.GetItemByID("LinTabX" + i.ToString()).ValueDbl;
                sy[i] = yArr.Variables.GetItemByID("LinTabY" + i.ToString()).ValueDbl;
            }

            double heightAboveSensor = adjustMin - adjustMax;  // belegt die Werte im Tankgrafikmanager nur falls c-ist/d-ist leer ist

            ltm = GUI.LinTabManagerPlicsLightBase.GetManagerFromParameters(sx, sy, empyOrDist, heightAboveSensor, scaleMax,
                arg.Variables.GetVariable("LinAssist_FadingOutH1").ValueDbl,
                arg.Variables.GetVariable("LinAssist_FadingOutH2").ValueDbl,
                sa2Bar80);

            return true;
        }

        /// <summary>
        /// Reads the same per-block FB variables as InitLinTabManagerV2Met, including the Bar80
        /// switch and the distance flag. It does not read the LinTab arrays from the device. Always
        /// returns true.
        /// </summary>
        public static bool InitLinTabManagerPeilTabelle(DtmMethodArgument arg, ref double emptyDistOrHeight, ref GUI.LinTabManagerPlicsLightBase ltm, ref float scaleMax, ref float adjustMax, ref float adjustMin, ref int scalingUnit, ref int scalingFormat, ref int adjustUnit)
        {
            UnitList ul = new UnitList(arg.Context.TypeData.UnitTableSelection);
            string ScalingUnitStr = ul.Unit(scalingUnit);
            adjustUnit = arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo).ValueInt;
            bool sa2Bar80 = false;
            double empyOrDist = arg.Variables.GetVariable("LinAssist_EmptyDistance").ValueDbl;

            // FbSensorType 1 or 2 switches to socket correction and clears the distance flag; any
            // other value sets the flag to 1.
            if (arg.BlockNo > 0)
            {
                int mapping = arg.Variables.GetVariable("FbSensorType", "FB", arg.BlockNo).ValueInt;
                if (mapping == 1 || mapping == 2)
                {
                    sa2Bar80 = true;
                    arg.Variables.GetVariable("LinAssist_IsDistanceMeasurement").ValueInt = 0;
                    empyOrDist = arg.Variables.GetVariable("LinAssist_SocketCorrection").ValueDbl;
                }
                else
                {
                    arg.Variables.GetVariable("LinAssist_IsDistanceMeasurement").ValueInt = 1;
                }
            }

            emptyDistOrHeight = empyOrDist;
            adjustMax = (float)arg.Variables.GetVariable("FbAdjustMaxPhysical", "FB", arg.BlockNo).ValueDbl;
            adjustMin = (float)arg.Variables.GetVariable("FbAdjustMinPhysical", "FB", arg.BlockNo).ValueDbl;
            scaleMax = (float)arg.Variables.GetVariable("FbScalingMax", "FB", arg.BlockNo).ValueDbl;
            scalingUnit = arg.Variables.GetVariable("FbScalingUnitSel", "FB", arg.BlockNo).ValueInt;
            scalingFormat = arg.Variables.GetVariable("FbScalingFormat", "FB", arg.BlockNo).ValueInt;
            double[] sx = new double[33];
            double[] sy = new double[33];
            // Outside the Bar80 case the height is min minus max adjustment, as in
            // InitLinTabManagerV2Met.
            double heightAboveSensor = adjustMin - adjustMax;  // belegt die Werte im Tankgrafikmanager nur falls c-ist/d-ist leer ist

            if (sa2Bar80)  // bei ausgeblendete Linearisierung gilt: d-ist = 2bar Wert und c-ist = 80bar Wert
            {
                heightAboveSensor = adjustMax - adjustMin;  // belegt die Werte im Tankgrafikmanager nur falls c-ist/d-ist leer ist
            }

            ltm = GUI.LinTabManagerPlicsLightBase.GetManagerFromParameters(sx, sy, empyOrDist, heightAboveSensor, scaleMax,
                arg.Variables.GetVariable("LinAssist_FadingOutH1").ValueDbl,
                arg.Variables.GetVariable("LinAssist_FadingOutH2").ValueDbl,
                sa2Bar80);

            return true;
        }

        /// <summary>
        /// Evaluates a property as a method, reference or constant. The match uses the exact
        /// runtime type, so any other type yields null, and a null attr yields defaultReturn.
        /// </summary>
        public object ResolveFunction(ElementProperty attr, int blockNo, DtmMethodArgument arg, object defaultReturn)
        {
            if (attr == null)
            {
                return defaultReturn;
            }

            if (attr != null && attr.GetType() == typeof(ElementPropertyMethod))
            {
                // Only the method case receives blockNo, and only it replaces a null result with
                // defaultReturn.
                object res = ((ElementPropertyMethod)attr).GetValue(arg.Context, arg.Variables, arg.Dictionary, "", blockNo, arg.ParameterList);
                return res == null ? defaultReturn : res;
            }
            else if (attr != null && attr.GetType() == typeof(ElementPropertyReference))
            {
                // A reference result is returned as is, including null.
                return attr.GetValue(arg.Context, arg.Variables, arg.Dictionary, "", 0, arg.ParameterList);
            }
            else if (attr != null && attr.GetType() == typeof(ElementPropertyConst))
            {
                // A constant is evaluated without context, variables, dictionary or parameter
                // list.
                return attr.GetValue(null, null, null, "", 0, null);
            }
            return null;
        }

        /// <summary>
        /// Shows the lab-parameter page according to the Comtest flag in the start options of the
        /// specific function context.
        /// </summary>
        [DtmFunction("Seite Laborparameter anzeigen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool ComtestStartVisible(DtmMethodArgument arg)
        {
            // Default für PA/FD/FS/LS
            return arg.Context.SpecificFunctionContext.StartOptions.ComtestAvailable;
        }

        /// <summary>
        /// Produces a backup copy of devData by rebuilding a variable set from its serialized form,
        /// then blanks dynamic entries on that result and not on devData.
        /// </summary>
        public static InstanceVariables CreateBackupParameterset(InstanceVariables devData, DtmMethodArgument arg)
        {
            var res = InstanceVariables.DeSerialize(devData.Serialize());

            // Top-level variables are handled first, then the variables of every block in every
            // group.
            foreach (InstanceVariable gg in res.Variables)
            {
                PrepareParameterForBackup(arg, gg);
            }

            foreach (BlockGroup group in res.Groups)
            {
                foreach (Block block in group.Blocks)
                {
                    foreach (InstanceVariable gg in block.Variables)
                    {
                        PrepareParameterForBackup(arg, gg);
                    }
                }
            }

            // Every entry of the DeviceDetailsColA and DeviceDetailsColB arrays is emptied and
            // marked default; a missing array, or one that is not an InstanceVariableArray, is
            // skipped.
            InstanceVariableArray arr2 = res.Variables.GetItemByID("DeviceDetailsColA") as InstanceVariableArray;
            if (arr2 != null)
            {
                foreach (InstanceVariable gg in arr2.Variables)
                {
                    gg.ValueStr = "";
                    gg.Status = InstanceVariables.InstanceDataStatusTypes.defaultData;
                }
            }

            arr2 = res.Variables.GetItemByID("DeviceDetailsColB") as InstanceVariableArray;
            if (arr2 != null)
            {
                foreach (InstanceVariable gg in arr2.Variables)
                {
                    gg.ValueStr = "";
                    gg.Status = InstanceVariables.InstanceDataStatusTypes.defaultData;
                }
            }

            return res;
        }

        /// <summary>
        /// Blanks one variable when its parameter has Dynamic set to true or its ID is in
        /// whiteList. Int and Real parameters are set to "0"; every other case, including a listed
        /// ID with no parameter definition, is set to an empty string.
        /// </summary>
        private static void PrepareParameterForBackup(DtmMethodArgument arg, InstanceVariable iv)
        {
            string[] whiteList = { "ImpedanceCurve", "EchoCurve", "EchoCurveAddData", "EventHistory", "ComparisonEchoCurve", "ComparisonEchoCurveAddData", "ComparisonEchoData", "EchoData", "BackupAssistComment" };
            bool isDynamicParam = false;
            string defaultStr = "";
            Parameter par = arg.ParameterList.Items.GetItemByName(iv.ID);

            if (par != null)
            {
                // The Dynamic property is evaluated with default false, so parameters that lack it
                // count as static.
                if ((bool)par.GetPropertyValue("Dynamic", false, "", arg))
                {
                    isDynamicParam = true;
                }

                if (par.DtmDataType == InstanceVariables.InstanceDataTypes.Int || par.DtmDataType == InstanceVariables.InstanceDataTypes.Real)
                {
                    defaultStr = "0";
                }
            }

            // The list is matched against the exact, case-sensitive ID.
            foreach (string ss in whiteList)
            {
                if (ss == iv.ID)
                {
                    isDynamicParam = true;
                    break;
                }
            }

            if (isDynamicParam)
            {
                iv.ValueStr = defaultStr;
                iv.Status = InstanceVariables.InstanceDataStatusTypes.defaultData;
            }
        }
        

        /// <summary>
        /// The base class offers no SIL proof test; derived classes can override this to return
        /// true.
        /// </summary>
        [DtmFunction("Funktion: SIL Wiederholungsprüfung erstellen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool SILProofTestFunctionAvailable(DtmMethodArgument arg)
        {
            return false;
        }

        /// <summary>
        /// The base answer for the WHG proof test is also false.
        /// </summary>
        [DtmFunction("Funktion: SIL Wiederholungsprüfung erstellen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool WHGProofTestFunctionAvailable(DtmMethodArgument arg)
        {
            return false;
        }

        /// <summary>
        /// The device test is unavailable unless a derived class overrides this.
        /// </summary>
        [DtmFunction("Funktion: Gerätetest erstellen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool DeviceTestFunctionAvailable(DtmMethodArgument arg)
        {
            return false;
        }

        /// <summary>
        /// The function test is unavailable in the base class.
        /// </summary>
        [DtmFunction("Funktion: Funktionsprüfung ausführen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool DeviceFunctionTestFunctionAvailable(DtmMethodArgument arg)
        {
            return false;
        }

        /// <summary>
        /// The base class also reports the combined SIL/WHG function test as unavailable.
        /// </summary>
        [DtmFunction("Funktion: Funktionsprüfung ausführen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool DeviceFunctionSilWhgTestFunctionAvailable(DtmMethodArgument arg)
        {
            return false;
        }

        /// <summary>
        /// Returns one channel of the colour for a selection code 1 to 7. For example, selection 2
        /// with "green" returns 139. Codes outside 1 to 7 leave all channels at 255, and an unknown
        /// channel name returns the red channel.
        /// </summary>
        [DtmFunction("Parametername für Leuchtring Auswahlliste der Farbauswahl")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public int GetColourSelectionListColour(int ColourSelection, string rgbColour)
        {
            int R;
            int G;
            int B;
            int Default = 255;

            // initialization with default values
            R = Default;
            G = Default;
            B = Default;

            switch (ColourSelection)
            {
                case 1: // Red
                    R = 255;
                    G = 0;
                    B = 0;
                    break;
                case 2: // Orange
                    R = 255;
                    G = 139;
                    B = 0;
                    break;
                case 3: // Off/White
                    R = 255;
                    G = 255;
                    B = 255;
                    break;
                case 4: // Green
                    R = 0;
                    G = 255;
                    B = 0;
                    break;
                case 5: // Blue
                    R = 0;
                    G = 0;
                    B = 255;
                    break;
                case 6: // Yellow
                    R = 255;
                    G = 255;
                    B = 0;
                    break;
                case 7: // Deactivated/ White
                    R = 255;
                    G = 255;
                    B = 255;
                    break;
            }

            switch (rgbColour)
            {
                case "red": // Red
                    return R;
                case "green": // Green
                    return G;
                case "blue": // Blue
                    return B;
                default: // Red
                    return R;
            }
        }

        [DtmFunction("Liste der ausgewählten Farben für Menüpunkt Betriebszustände")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual List<string> DisplayAreasSelectedColors(DtmMethodArgument arg)
        {
            // A new, empty list is returned on each call, so the base class reports no selected
            // colours.
            return new List<string>();
        }
    }
}
