#region File description
//-----------------------------------------------------------------------------------------
//------The File contains the Function Implementations for the Dtm FDT Functions ---------
//------This file hat to be written by the developer-----------------------------------
//-----------------------------------------------------------------------------------------
#endregion

using System;
using ZALVAREN.EddDtmSuite.Runtime.BlockCommunication;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    //! Class with dtm functions for the current dtm
    /*! 
    changes (select one or more types): 
    - [ ] new function
    - [ ] changed

    changes (select one or more categories):
    - [ ] new feature
    - [ ] adaptation of existing feature
    - [ ] design/usability change
    - [ ] bug fix
    - [ ] changed documentation
    - [ ] changed used engineering algorithm

    define error value(s) (if any; select one or more categories):

    - [ ] new
    - [ ] unchanged    
    */
    public partial class P3BarFunctions : P3Functions
    {
          //! Format info value for the jour unit
        /*!
			changes (select one or more types): 
			- [x] new function

			changes (select one or more categories):
			- [x] adaptation of existing feature

			Detailed description see: \ref QB266913_Formate_bzw_Nachkommastellen
	    */
        
        //! Get the format (comma position) for the device unit
        [DtmFunctionAttribute("Formatierung für die eingestellte Geräteeinheit")]
        [UsedVariables("DeviceUnits_FlowUnit,UserDefinedUnitFlow_BaseFactor")]
        [UsedFunctions("UnitList.GetHartUnit")]
        public int FormatInfoFlowUnit(DtmMethodArgument arg)
        {
            // The raw code read here is used for HART and every other bus type; only PROFIBUS and
            // FF replace it below. For example, code 70 gives 4-2 = 2 places, and an unlisted code
            // gives 4.
            int deviceUnit = arg.Variables.GetVariable("DeviceUnits_FlowUnit").ValueInt;
            ZalvarenSubDeviceId deviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);

            // On fieldbus devices the unit code is first translated through the PB/FF table into
            // its HART equivalent. This lets the switch below list HART unit codes only; without
            // the translation, fieldbus codes would fall to the default.
            switch (deviceId.BusType)
            {
                case ZalvarenSubDeviceId.BusTypes.pb:
                case ZalvarenSubDeviceId.BusTypes.ff:
                    UnitList unitList = new UnitList(UnitList.Table.PB_FF);
                    // The raw fieldbus code is read again here instead of being taken from
                    // deviceUnit. Both hold the same value at this point.
                    deviceUnit = unitList.GetHartUnit(arg.Variables.GetVariable("DeviceUnits_FlowUnit").ValueInt);
                    break;
                default:
                    break;
            }

            // START ------------------------------------------------------------------------    
            
            //Defaultwert 4
            int vkstndrd = 4;
            int dzp = 0;
            // Start from a standard of 4 decimal places and subtract per unit group. Unlisted
            // codes also get the standard.
            switch (deviceUnit)
            {
                //DZP standard-2
                case 70:
                case 71:
                case 72:
                    // These codes get 4-2 = 2 places.
                    dzp = vkstndrd-2;
                    break;
                
                //DZP standard-1
                case 15:
                case 16:
                case 17:
                case 18:
                case 22:
                case 24:
                case 26:
                case 27:
                case 30:
                case 31:
                case 73:
                case 74:
                case 75:
                case 76:
                case 80:
                case 81:
                case 82:
                case 83:
                case 130:
                case 132:
                case 133:
                case 134:
                case 135:
                case 136:
                case 137:
                case 138:
                case 235:
                    // These codes get 4-1 = 3 places.
                    dzp = vkstndrd-1;       
                    break;
                
                //DZP standard
				case 19:
                case 23:
                case 25:
				case 28:
                case 29:
				case 77:
				case 78:
                case 79:
				case 84:
				case 85:
				case 86:
                case 87:
				case 88:
                case 131:
					dzp = vkstndrd;
					break;
				
				// For the user-defined flow unit, the places depend on the magnitude of its base
				// factor rather than on a fixed unit code. The larger the factor, the fewer
				// decimal places.
				case 244:
					// If the factor is NaN, every comparison below is false, so no branch runs and
					// dzp keeps its initial 0. A negative factor counts as below 10 and keeps the
					// standard of 4.
					double UserDefinedUnitFlowBaseFactor = arg.Variables.GetVariable("UserDefinedUnitFlow_BaseFactor").ValueDbl;
				
					// A factor below 10 keeps the standard of 4 places. The checks are not
					// exclusive, so a larger factor falls through to the later ones.
					if(UserDefinedUnitFlowBaseFactor < 10)
					{
						dzp = vkstndrd;
					}
					if(UserDefinedUnitFlowBaseFactor >= 10)
					{
						dzp = vkstndrd-1;
					}
					if(UserDefinedUnitFlowBaseFactor >= 100)
					{
						dzp = vkstndrd-2;
					}
					if(UserDefinedUnitFlowBaseFactor >= 1000)
					{
						dzp = vkstndrd-3;
					}
					// Each threshold overwrites the previous one, so the checks must stay in
					// ascending order; the highest threshold the factor reaches decides. For
					// example, a factor of 250 passes 10 and 100 but not 1000, giving 4-2 = 2
					// places.
					if(UserDefinedUnitFlowBaseFactor >= 10000)
					{
						// A factor of 10000 or more gives 4-4 = 0 places, the fewest this case can
						// produce. For example, 12000 passes all five checks and ends here.
						dzp = vkstndrd-4;
					}
					break;	
				
				default:
					// The default gives the same 4 places as the standard group. Deleting a code
					// from that group therefore leaves its result at 4; only moving it to another
					// group changes it.
					dzp = vkstndrd;
					break;
			}
            // LESSTHAN ZERO ---------------------------------------------------------
			if (dzp < 0)
            	dzp = 0;

            // END --------------------------------------------------------------------

            return dzp;
        }

        /// <summary>
        /// This is the density counterpart of FormatInfoFlowUnit. The unit code is handed to
        /// FormatInfo as read, without the PB/FF translation used for flow.
        /// </summary>
        [DtmFunctionAttribute("Formatierung für die eingestellte Geräteeinheit")]
        [UsedVariables("DeviceUnits_DensityUnit")]
        [UsedFunctions("FormatInfo")]
        public int FormatInfoDensityValueUnit(DtmMethodArgument arg)
        {
            int deviceUnit = arg.Variables.GetVariable("DeviceUnits_DensityUnit").ValueInt;

            // The default of 3 decimal places is passed on to the shared FormatInfo for the
            // density unit.
            return FormatInfo(arg, deviceUnit, 3);
        }

        //! return the format (comma position) for a variable (Scaling_DecimalPlacesDisplay)
		/*!
			changes (select one or more types): 
			- [x] new function

			changes (select one or more categories):
			- [x] adaptation of existing feature

			Detailed description see: \ref QB266913_Formate_bzw_Nachkommastellen
	    */
        [DtmFunctionAttribute("Formatierung für die angegebene Einheit")]
        [UsedVariables("Level_Scaling_DecimalPlacesDisplay")]
        [UsedFunctions("")]
        public override int FormatInfoScaling(DtmMethodArgument arg, int dzpStandard)
        {

            // START --

            //Defaultwert 3
            int dzp = 3;
            
            // Any exception while reading variables is swallowed, and the default of 3 places is
            // returned. Fieldbus FF always keeps that default.
            try
            {

                switch (new ZalvarenSubDeviceId(arg.Context.DeviceTypeId).BusType)
                {
                    case ZalvarenSubDeviceId.BusTypes.pb:
                        // On PROFIBUS the decimal point comes from the output scale of the
                        // addressed function block. Block numbers other than 1 to 3 keep the
                        // default of 3.
                        switch (arg.BlockNo)
                        {
                            case 1:
                                // The assignment happens only after the read succeeds. If reading
                                // the variable throws, dzp still holds 3 when the catch swallows
                                // the exception.
                                dzp = arg.Variables.GetVariable("PA_FB1_OutScale_DecPoint").ValueInt;
                                break;
                            case 2:
                                dzp = arg.Variables.GetVariable("PA_FB2_OutScale_DecPoint").ValueInt;
                                break;
                            case 3:
                                dzp = arg.Variables.GetVariable("PA_FB3_OutScale_DecPoint").ValueInt;
                                break;
                            default:
                                break;
                        }
                        break;
                    case ZalvarenSubDeviceId.BusTypes.ff:
                        break;
                    default:
                        // For HART and all other bus types, the stored display setting is returned
                        // as read. This function does not limit its range.
                        dzp = arg.Variables.GetVariable("Level_Scaling_DecimalPlacesDisplay").ValueInt;
                        break;
                }
            }
            catch
            {
                
            }
            // --END
            return dzp;
        }

        //! before calling ScalingUnitsList the actual ScalingUnit is retrieved
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [x] changed

			changes (select one or more categories):
			- [ ] new feature
			- [ ] adaptation of existing feature
			- [x] bug fix

			Detailed description see: \ref QB264613_Sie_is_items_Selection_ist_leer
	    */
        [DtmFunctionAttribute("")]
        [UsedVariables("UnitGroup_ScalingUnitGroup,Scaling_ScalingUnit")]
        [UsedFunctions("ScalingUnitsList")]
        public override void PostEditScalingUnitGroup(DtmMethodArgument arg)
        {
            // Changing the unit group resets the scaling unit to the first entry of the new
            // group's list. This keeps the stored unit a member of the selected group.
            int unitGroupSel = arg.Variables.GetVariable("UnitGroup_ScalingUnitGroup").ValueInt;
            SelectionList items = this.ScalingUnitsList(arg, unitGroupSel);

            // This needs the list for the group to hold at least one item; an empty list throws
            // here.
            arg.Variables.GetVariable("Scaling_ScalingUnit").ValueInt = items.Items[0].NumValue;
            // The reset must be marked as an offline change so that it is treated as user-edited
            // data.
            arg.Variables.GetVariable("Scaling_ScalingUnit").SetOfflineChanged();
        }


        //! set integer value of surrogate variable, if device signals single reading datetime
        /*!
			changes (select one or more types): 
			- [x] new function
			- [ ] changed

			changes (select one or more categories):
			- [x] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
	    */
        [DtmFunctionAttribute("")]
        [UsedVariables("Scaling_ScalingUnit,UnitGroup_ScalingUnitGroup")]
        [UsedFunctions("ScalingUnitsList")]
        public override bool SetScalingUnitGroupSel(DtmMethodArgument arg)
        {
            int selGrp = 0;
            InstanceVariable var = arg.Variables.GetVariable("Scaling_ScalingUnit");

            // Without a scaling unit variable there is nothing to derive the group from, and the
            // group is left untouched.
            if (var == null)
            {
                return true;
            }

            SelectionList items = new SelectionList();
            // This scans groups 0 to 9 to find the one whose unit list contains the current
            // scaling unit. A later group that also contains it wins. If no group matches, group 0
            // is used.
            for (int i = 0; i < 10; i++)
            {
                // The group range is fixed at 0 to 9. A unit that appears in no list within that
                // range is never found, and the group falls back to 0.
                items = this.ScalingUnitsList(arg, i);

                // The inner loop does not stop at a match, so later items and groups are still
                // scanned. This is what lets a later group override an earlier one.
                for (int j = 0;
                     j < items.Items.Count;
                     j++)
                    if (var.ValueInt == items.Items[j].NumValue)
                    {
                        selGrp = i;
                    }
            }

            InstanceVariable unitGroup = arg.Variables.GetVariable("UnitGroup_ScalingUnitGroup");
            // The derived group is stored as loaded and unmodified, so deriving it does not itself
            // count as a user change.
            unitGroup.ValueInt = selGrp;
            unitGroup.Status = InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
            unitGroup.Modified = 0;

            // Every path returns true, including the missing-variable path. The result does not
            // tell the caller whether a group was found.
            return true;
        }

        //! Check for device supports restriction to SI units
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [x] changed

			changes (select one or more categories):
			- [x] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
	    */
         [DtmFunctionAttribute("Prüft ob das Gerät die Begrenzung auf SI-Einheiten unterstützt")]
         [UsedVariables("DeviceConfig_General_UnitLimitation")]
         [UsedFunctions("")]
        public override bool CheckSiUnit(DtmMethodArgument arg)
        {
            // Only the value 2 returns true. A missing variable or any other value returns false.
            bool hideUnitRestriction = false;
            InstanceVariable unitRestriction = arg.Variables.GetVariable("DeviceConfig_General_UnitLimitation");

            // Check device.dtm wether is prepared for SI unit limitation
            if (unitRestriction != null && unitRestriction.ValueInt == 2)
            {
                hideUnitRestriction = true;
            }

            return hideUnitRestriction;
        }

        //! Check for Configuration of the second current output
        /*!
			changes (select one or more types): 
			- [x] new function
			- [ ] changed

			changes (select one or more categories):
			- [x] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
	    */
        [DtmFunctionAttribute("Prüft ob ein zweiter Stromausgang möglich ist")]
        [UsedVariables("DeviceConfig_AdditionalElectronicsType")]
        [UsedFunctions("")]
        public override bool ShowConfigurationOutput2(DtmMethodArgument arg)
        {
            bool visible = false;
            ZalvarenSubDeviceId deviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);

            // START --

            switch (arg.Context.DeviceTypeId)
            {
                default:
                    // Only HART devices that expose the additional electronics type variable can
                    // show the second current output. The switch has just a default branch, so
                    // this applies to every device type.
                    if (this.IsHart(arg) &&
                        arg.Variables.GetVariable("DeviceConfig_AdditionalElectronicsType") != null)
                    {
                        visible = true;
                    }
                    break;
            }

            // --END

            return visible;
        }

        //! Label Id for the phys measured Value
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [x] changed

			changes (select one or more categories):
			- [x] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
			
			Detailed description see: \ref QB282007_SetLabelValuePhys
	    */
        [DtmFunctionAttribute("Label für den physikalischen Messwert")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("IsElDif,IsDif,IsDistanceUnit")]
        public string SetLabelValuePhys(DtmMethodArgument arg)
        {

            // Both sensor checks run up front for every bus type and application, so the slave
            // active variable is read on each call.
            bool elDifferentialPressure = this.IsElDif(arg);
            bool difPressure = this.IsDif(arg);
            string labelId = "0";
            ZalvarenSubDeviceId deviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            // HART devices use numeric text keys, while PROFIBUS and FF use editor string keys.
            // Other bus types return "0".
            switch (deviceId.BusType)
            {
                case ZalvarenSubDeviceId.BusTypes.hart4L:
                case ZalvarenSubDeviceId.BusTypes.hart2L1:
                case ZalvarenSubDeviceId.BusTypes.hart2L2:

                    // Application codes are 0 pressure, 1 differential pressure, 2 level, 3
                    // density, 4 interface and 5 flow, as the Is…Application checks below show.
                    // Code 6 shares the distance label with level in distance units. Unknown codes
                    // keep "0".
                    switch (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
                    {
                        case 0:
                            labelId = "2913";
                            break;

                        case 4:
                            labelId = "131";
                            break;

                        case 1:
                            labelId = "10139";
                            break;

                        case 3:
                            labelId = "2914";
                            break;

                        // Flow uses the differential label when a mechanical or electronic
                        // differential sensor is present, and the single-sensor label otherwise.
                        case 5:
                            if (elDifferentialPressure || difPressure)
                            {
                                labelId = "10139";
                            }
                            else
                            {
                                labelId = "10144";
                            }
                            break;

                        case 6:
                            labelId = "2003";
                            break;

                        case 2:
                            // level
                            if (this.IsDistanceUnit(arg))
                            {
                                // The distance unit check comes first. A differential device
                                // showing level in distance units still gets the distance label,
                                // the same one as code 6.
                                labelId = "2003";
                            }
                            else if (elDifferentialPressure || difPressure)
                            {
                                labelId = "10139";
                            }
                            else
                            {
                                labelId = "10144";
                            }
                            break;
                    }

                    break;

                // The fieldbus keys pair up like the HART ones. Differential pressure and flow or
                // level with a differential sensor share one key. Flow and level with a single
                // sensor share another. Code 6 shares its key with level in distance units.
                case ZalvarenSubDeviceId.BusTypes.pb:
                case ZalvarenSubDeviceId.BusTypes.ff:

                    switch (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
                    {
                        case 0:
                            labelId = "editorA_sId_140206_154738";
                            break;

                        case 4:
                            labelId = "editorA_sId_131030_141706";
                            break;

                        case 1:
                            labelId = "editorA_sId_131030_141205";
                            break;

                        case 3:
                            labelId = "editorA_sId_131030_142123";
                            break;

                        case 5:
                            if (elDifferentialPressure || difPressure)
                            {
                                labelId = "editorA_sId_131030_141205";
                            }
                            else
                            {
                                labelId = "editorA_sId_131030_134730";
                            }
                            break;

                        case 6:
                            labelId = "editorA_sId_131030_140649";
                            break;

                        case 2:
                            // level
                            if (this.IsDistanceUnit(arg))
                            {
                                labelId = "editorA_sId_131030_140649";
                            }
                            else if (elDifferentialPressure || difPressure)
                            {
                                labelId = "editorA_sId_131030_141205";
                            }
                            else
                            {
                                labelId = "editorA_sId_131030_134730";
                            }
                            break;
                    }

                    break;
            }

            return labelId;
        }

        //! Label Id for the phys measured Value
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [x] changed

			changes (select one or more categories):
			- [x] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
			
			Detailed description see: \ref QB282007_SetLabelValuePhys
	    */
        [DtmFunctionAttribute("Label für den physikalischen Messwert")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("IsElDif,IsDif,IsDistanceUnit")]
        public string SetLabelValuePercent(DtmMethodArgument arg)
        {

            // As in SetLabelValuePhys, both sensor checks run on every call, also on HART, where
            // the result does not depend on them.
            bool elDifferentialPressure = this.IsElDif(arg);
            bool difPressure = this.IsDif(arg);
            string labelId = "0";
            ZalvarenSubDeviceId deviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            // Bus types other than the three HART variants, PROFIBUS and FF match no case and
            // return "0".
            switch (deviceId.BusType)
            {
                case ZalvarenSubDeviceId.BusTypes.hart4L:
                case ZalvarenSubDeviceId.BusTypes.hart2L1:
                case ZalvarenSubDeviceId.BusTypes.hart2L2:
                    // All HART variants use one percent label, whatever the application.
                    labelId = "9";
                    break;

                case ZalvarenSubDeviceId.BusTypes.pb:
                case ZalvarenSubDeviceId.BusTypes.ff:

                    // The same pairing as in SetLabelValuePhys holds here. Differential pressure,
                    // flow and level with a differential sensor share a key, single-sensor flow
                    // and level share another, and code 6 matches level in distance units.
                    switch (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
                    {
                        case 0:
                            labelId = "editorA_sId_140207_085245";
                            break;

                        case 4:
                            labelId = "editorA_sId_140123_081823";
                            break;

                        case 1:
                            labelId = "editorA_sId_131030_141341";
                            break;

                        case 3:
                            labelId = "editorA_sId_140123_081702";
                            break;

                        case 5:
                            if (elDifferentialPressure || difPressure)
                            {
                                labelId = "editorA_sId_131030_141341";
                            }
                            else
                            {
                                labelId = "editorA_sId_131030_140254";
                            }
                            break;

                        case 6:
                            labelId = "editorA_sId_131030_140916";
                            break;

                        case 2:
                            // level
                            if (this.IsDistanceUnit(arg))
                            {
                                labelId = "editorA_sId_131030_140916";
                            }
                            else if (elDifferentialPressure || difPressure)
                            {
                                labelId = "editorA_sId_131030_141341";
                            }
                            else
                            {
                                labelId = "editorA_sId_131030_140254";
                            }
                            break;
                    }

                    break;
            }

            return labelId;
        }

        //! Label Id for the phys measured Value
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [x] changed

			changes (select one or more categories):
			- [x] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
			
			Detailed description see: \ref QB282007_SetLabelValuePhys
	    */
        [DtmFunctionAttribute("Label für den physikalischen Messwert")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("IsElDif,IsDif,IsDistanceUnit")]
        public string SetLabelValueLinPercent(DtmMethodArgument arg)
        {

            bool elDifferentialPressure = this.IsElDif(arg);
            bool difPressure = this.IsDif(arg);
            string labelId = "0";
            ZalvarenSubDeviceId deviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            // Bus types other than the three HART variants, PROFIBUS and FF match no case and
            // return "0".
            switch (deviceId.BusType)
            {
                case ZalvarenSubDeviceId.BusTypes.hart4L:
                case ZalvarenSubDeviceId.BusTypes.hart2L1:
                case ZalvarenSubDeviceId.BusTypes.hart2L2:
                    // All HART variants use one linearised percent label, whatever the
                    // application.
                    labelId = "11";
                    break;

                case ZalvarenSubDeviceId.BusTypes.pb:
                case ZalvarenSubDeviceId.BusTypes.ff:

                    // The same pairing as in SetLabelValuePhys holds here. Differential pressure,
                    // flow and level with a differential sensor share a key, single-sensor flow
                    // and level share another, and code 6 matches level in distance units.
                    switch (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
                    {
                        case 0:
                            labelId = "editorA_sId_140207_085835";
                            break;

                        case 4:
                            labelId = "editorA_sId_131030_142039";
                            break;

                        case 1:
                            labelId = "editorA_sId_131030_141517";
                            break;

                        case 3:
                            labelId = "editorA_sId_140123_081626";
                            break;

                        case 5:
                            if (elDifferentialPressure || difPressure)
                            {
                                labelId = "editorA_sId_131030_141517";
                            }
                            else
                            {
                                labelId = "editorA_sId_131030_140349";
                            }
                            break;

                        case 6:
                            labelId = "editorA_sId_131030_141023";
                            break;

                        case 2:

                            // level
                            if (this.IsDistanceUnit(arg))
                            {
                                labelId = "editorA_sId_131030_141023";
                            }
                            else if (elDifferentialPressure || difPressure)
                            {
                                labelId = "editorA_sId_131030_141517";
                            }
                            else
                            {
                                labelId = "editorA_sId_131030_140349";
                            }

                            break;
                    }

                    break;
            }

            return labelId;
        }

        //! Label Id for max. range
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [x] changed

			changes (select one or more categories):
			- [x] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
	    */
        [DtmFunctionAttribute("Label für den physikalischen Wert des oberen Abgleichpunkts")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("IsDistanceUnit")]
        public string SetLabelIdPeak(DtmMethodArgument arg)
        {
            // Application codes without a case keep "0".
            string labelId = "0";

            // The same key set is used for every bus type here, unlike the value labels above.
            switch (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
            {
                case 0:
                    labelId = "editorA_sId_130611_140612";
                    break;

                // Flow always shares the differential pressure key here. Unlike the value labels,
                // neither differential check is consulted.
                case 1:
                case 5:
                    labelId = "editorA_sId_130611_140627";
                    break;

                case 4:
                    labelId = "editorA_sId_130925_075336";
                    break;

                case 3:
                    labelId = "editorA_sId_130925_075800";
                    break;

                case 6:
                    labelId = "editorA_sId_130708_113843";
                    break;

                case 2:
                    // level
                    if (this.IsDistanceUnit(arg))
                    {
                        // As in the value labels, level in distance units uses the same key as
                        // code 6.
                        labelId = "editorA_sId_130708_113843";
                    }
                    else
                    {
                        labelId = "editorB_sId_130604_155335";
                    }
                    break;
            }

            return labelId;
        }

        //! Label Id for max. range
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [x] changed

			changes (select one or more categories):
			- [x] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
	    */
        [DtmFunctionAttribute("Label für den physikalischen Wert des oberen Abgleichpunkts")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("IsElDif,IsDistanceUnit")]
        public string SetLabelIdPeakActual(DtmMethodArgument arg)
        {
            string labelId = "0";

            switch (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
            {
                case 0:
                    labelId = "editorA_sId_130611_140830";
                    break;

                // Flow shares the differential pressure key whatever the sensor, as in
                // SetLabelIdPeak.
                case 1:
                case 5:
                    labelId = "editorA_sId_130611_140846";
                    break;

                case 4:
                    labelId = "editorA_sId_130924_160428";
                    break;

                case 3:
                    labelId = "editorA_sId_130924_160610";
                    break;

                case 6:
                    labelId = "editorA_sId_130322_161050";
                    break;

                case 2:
                    // level
                    if (this.IsDistanceUnit(arg))
                    {
                        labelId = "editorA_sId_130322_161050";
                    }
                    else
                    {
                        labelId = "editorA_sId_130611_140815";
                    }
                    break;
            }

            return labelId;
        }

        //! Label Id for the phys min range
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [x] changed

			changes (select one or more categories):
			- [x] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
			
			Detailed description see: \ref MeasuringRangeFrm.cs
	    */
        [DtmFunctionAttribute("Label für den physikalischen Wert des oberen Abgleichpunkts")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("IsDistanceUnit")]
        public string SetAdjustLabelIdMaxPhys(DtmMethodArgument arg)
        {

            string returnValue = "0";

            // START --
            switch (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
            {
                // Level without distance units falls back to this same key. Pressure, differential
                // pressure, flow and level then all share one upper adjustment label.
                case 0:
                case 1:
                case 5:
                    returnValue = "editorA_sId_46";
                    break;
				
				// Level switches between the code 6 key and the shared key, depending on the
				// distance unit check.
				case 2:
                	if(this.IsDistanceUnit(arg))
					{
						returnValue = "editorA_sId_130611_103650";
					}
					else
					{
						returnValue = "editorA_sId_46";
					}
					break;
					
                case 3:
                    returnValue = "editorA_sId_130605_133108";
                    break;
					
                case 4:
                    returnValue = "editorA_sId_130527_103738";
                    break;
                					
				case 6:
                    returnValue = "editorA_sId_130611_103650";
                    break;
				
                default:
                    break;
            }

            // --END

            return returnValue;
        }

        //! Label Id for the phys max range
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [x] changed

			changes (select one or more categories):
			- [x] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
			
			Detailed description see: \ref MeasuringRangeFrm.cs
	    */
        [DtmFunctionAttribute("Label für den physikalischen Wert des unteren Abgleichpunkts")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("IsDistanceUnit")]
        public string SetAdjustLabelIdMinPhys(DtmMethodArgument arg)
        {

            string returnValue = "0";

            // START --
            switch (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
            {
                // Level without distance units falls back to this same key. Pressure, differential
                // pressure, flow and level then all share one lower adjustment label.
                case 0:
                case 1:
                case 5:
                    returnValue = "editorA_sId_47";
                    break;
				
				case 2:
                	if(this.IsDistanceUnit(arg))
					{
						returnValue = "editorA_sId_130611_103304";
					}
					else
					{
						returnValue = "editorA_sId_47";
					}
					break;
					
                case 3:
                	returnValue = "editorA_sId_130605_133539";
                    break;
				
                case 4:
                	returnValue = "editorA_sId_130527_105550";
                    break;
                
				case 6:
                    returnValue = "editorA_sId_130611_103304";
                    break;
				
                default:
                    break;
            }

            // --END

            return returnValue;
        }

        [DtmFunctionAttribute("Label für den max. physikalischen Wert des Schleppzeigers")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("IsDistanceUnit")]
        public string SetMinMaxMaxPhysLabelId(DtmMethodArgument arg)
        {
            string labelId = "0";

            switch (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
            {
                case 0:
                    labelId = "editorA_sId_130611_142739";
                    break;
				// Level, density and code 6 reuse the keys of SetAdjustLabelIdMaxPhys. Only
				// pressure, differential pressure or flow, and interface have min/max keys of
				// their own.
				case 2:
                	if(this.IsDistanceUnit(arg))
					{
						labelId = "editorA_sId_130611_103650";
					}
					else
					{
						labelId = "editorA_sId_46";
					}
					break;
                // Flow shares the differential pressure key here without a sensor check.
                case 1:
                case 5:
                    labelId = "editorA_sId_130611_142833";
                    break;
                case 3:
                    labelId = "editorA_sId_130605_133108";
                    break;
                case 4:
                    labelId = "editorA_sId_130605_133406";
                    break;
                case 6:
                    labelId = "editorA_sId_130611_103650";
                    break;
            }

            return labelId;
        }

        [DtmFunctionAttribute("Label für den min. physikalischen Wert des Schleppzeigers")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("IsDistanceUnit")]
        public string SetMinMaxMinPhysLabelId(DtmMethodArgument arg)
        {
            string labelId = "0";

            switch (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
            {
                case 0:
                    labelId = "editorA_sId_130611_142931";
                    break;
				// Level, density and code 6 reuse the keys of SetAdjustLabelIdMinPhys. Only
				// pressure, differential pressure or flow, and interface have min/max keys of
				// their own.
				case 2:
                	if(this.IsDistanceUnit(arg))
					{
						labelId = "editorA_sId_130611_103304";
					}
					else
					{
						labelId = "editorA_sId_47";
					}
					break;
                case 1:
                case 5:
                    labelId = "editorA_sId_130611_142946";
                    break;
                case 3:
                    labelId = "editorA_sId_130605_133539";
                    break;
                case 4:
                    labelId = "editorA_sId_130605_133554";
                    break;
                case 6:
                    labelId = "editorA_sId_130611_103304";
                    break;
            }

            return labelId;
        }

        //! Label Id for the min/max displa label
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [x] changed

			changes (select one or more categories):
			- [x] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
				
	    */
        [DtmFunctionAttribute("Label für das Datum min. physikalischen Wert des Schleppzeigers")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("IsDistanceUnit,IsElDif")]
        public string SetMinMaxMinTimeLabelId(DtmMethodArgument arg)
        {
            string labelId = "0";

            switch (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
            {
                case 0:
                    labelId = "editorA_sId_130611_143101";
                    break;
					
				case 2:
                	if(this.IsDistanceUnit(arg))
					{
						labelId = "editorA_sId_130611_103434";
					}
					else
					{
						// Level without distance units shares this key with single-sensor flow.
						labelId = "editorB_sId_130604_162859";
					}
					break;
					
                // Differential pressure, density and interface share one time key. Flow also uses
                // it when an electronic differential sensor is present.
                case 1:
                case 3:
                case 4:
                    labelId = "editorA_sId_130611_143116";
                    break;
					
				case 5:
                    // In these time labels, flow follows only the electronic differential check; a
                    // mechanical differential device type alone falls to the single-sensor label.
                    if(IsElDif(arg))
					{
						labelId = "editorA_sId_130611_143116";
					}
					else
					{
						labelId = "editorB_sId_130604_162859";
					}
					break;
					
				case 6:
                    labelId = "editorA_sId_130611_103434";
                    break;
            }

            return labelId;
        }

        //! Label Id for the min/max displa label
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [x] changed

			changes (select one or more categories):
			- [x] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
				
	    */
        [DtmFunctionAttribute("Label für das Datum max. physikalischen Wert des Schleppzeigers")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("IsDistanceUnit,IsElDif")]
        public string SetMinMaxMaxTimeLabelId(DtmMethodArgument arg)
        {
            string labelId = "0";

            switch (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
            {
                case 0:
                    labelId = "editorA_sId_130611_143215";
                    break;
					
				case 2:
                	if(this.IsDistanceUnit(arg))
					{
						labelId = "editorA_sId_130611_103601";
					}
					else
					{
						labelId = "editorB_sId_130604_162929";
					}
					break;
					
                // Differential pressure, density and interface share one time key, as in the min
                // variant. Level without distance units shares its key with single-sensor flow.
                case 1:
                case 3:
                case 4:
                    labelId = "editorA_sId_130611_143229";
                    break;
					
				case 5:
					// As in SetMinMaxMinTimeLabelId, only the electronic differential check
					// decides here. A mechanical differential device type alone gets the
					// single-sensor key.
					if(IsElDif(arg))
					{
						labelId = "editorA_sId_130611_143229";
					}
					else
					{
						labelId = "editorB_sId_130604_162929";
					}
					break;
					
				case 6:
                    labelId = "editorA_sId_130611_103601";
                    break;
            }

            return labelId;
        }

        
        //! Zwei Sensoren werden für die Differenzdruckmessung verwendet
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [x] changed

			changes (select one or more categories):
			- [ ] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
	    */
        [DtmFunctionAttribute("Werden für die Differenzdruckmessung zwei Sensoren verwendet?")]
        [UsedVariables("SensorSystemConfig_IsSlaveActive")]
        [UsedFunctions("")]
        public bool IsElDif(DtmMethodArgument arg)
        {
            // Any value other than exactly 1 reads as no active slave sensor.
            bool isEldif = false;

            // The value 1 marks an active slave sensor, meaning two sensors form the differential
            // measurement.
            if (arg.Variables.GetVariable("SensorSystemConfig_IsSlaveActive").ValueInt == 1)
            {
                isEldif = true;
            }

            return isEldif;
        }

        //! Zwei Sensoren werden für die Differenzdruckmessung nicht verwendet
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [x] changed

			changes (select one or more categories):
			- [x] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
	    */
        [DtmFunctionAttribute("Werden für die Differenzdruckmessung zwei Sensoren verwendet?")]
        [UsedVariables("")]
        [UsedFunctions("IsElDif")]
        public bool IsNotElDif(DtmMethodArgument arg)
        {
            return !IsElDif(arg);
        }

        //! Prüft den Gerätetyp auf DIF
        /*!
			changes (select one or more types): 
			- [x] changed

			changes (select one or more categories):
			- [x] new feature
	    */
        [DtmFunctionAttribute("Gerätetyp Dif")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool IsDif(DtmMethodArgument arg)
        {
            // The comparison is exact ordinal string equality, so the id has to match one of these
            // strings character for character.
            string deviceTypeId = arg.Context.DeviceTypeId;

            // Device type ids that count as mechanical differential devices. A new differential
            // type must be added here so that the label and flow checks follow it.
            if (deviceTypeId == "80180" ||
                deviceTypeId == "81180" ||
                deviceTypeId == "81181" ||
                deviceTypeId == "82180" ||
                deviceTypeId == "84180")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //! Prüft den Gerätetyp auf nicht-DIF
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [x] changed

			changes (select one or more categories):
			- [ ] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
	    */
        [DtmFunctionAttribute("Gerätetyp Dif")]
        [UsedVariables("")]
        [UsedFunctions("IsDif")]
        public bool IsNotDif(DtmMethodArgument arg)
        {
            return !IsDif(arg);
        }

        //! Prüft auf mechanischen oder elektronischer Dif Sensor
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [x] changed

			changes (select one or more categories):
			- [ ] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
	    */
        [DtmFunctionAttribute("mechanischer oder elektronischer Dif Sensor")]
        [UsedVariables("")]
        [UsedFunctions("IsDif,IsElDif")]
        public bool IsDifOrEldif(DtmMethodArgument arg)
        {
            return IsDif(arg) || IsElDif(arg);
        }

        //! Prüft auf nicht-DIF und nicht-EL-DIF
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [x] changed

			changes (select one or more categories):
			- [ ] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
	    */
        [DtmFunctionAttribute("mechanischer oder elektronischer Dif Sensor")]
        [UsedVariables("")]
        [UsedFunctions("IsDif,IsElDif")]
        public bool IsNotDifOrEldif(DtmMethodArgument arg)
        {
            return !IsDif(arg) && !IsElDif(arg);
        }

        //! Prüft den Gerätetyp auf 80 Serie
        /*!
			changes (select one or more types): 
			- [x] changed

			changes (select one or more categories):
			- [x] new feature
	    */
        [DtmFunctionAttribute("VEGABAR/VEGADIF 80 series")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool Is4_20mADevice(DtmMethodArgument arg)
        {
            // Only these two device type ids count as 4 to 20 mA devices.
            return (arg.Context.DeviceTypeId == "50180" || arg.Context.DeviceTypeId == "80180");
        }

        //! Prüft ob der Barosensor verdrahtet ist
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [ ] changed


			changes (select one or more categories):
			- [ ] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
	    */
	   
        [DtmFunctionAttribute("El. Differenzdruck nicht möglich bei Klimakompensierte Druckmesszelle")]
        [UsedVariables("SensorSystemTopology_IsBarometerConnected")]
        [UsedFunctions("")]
        public bool IsBarometerConnected(DtmMethodArgument arg)
        {
            bool barometerConnected = false;

            // Only the value 1 counts as connected; any other value returns false.
            if (arg.Variables.GetVariable("SensorSystemTopology_IsBarometerConnected").ValueInt == 1)
            {
                barometerConnected = true;
            }

            return barometerConnected;
        }

        //! Prüft den Gerätetyp auf Bar Flowsensor und nicht Diff (nur im Online-Mode)
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [ ] changed


			changes (select one or more categories):
			- [ ] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
	    */
        [DtmFunctionAttribute("Gerätetyp Bar 81 oder Bar 82 (nur im Online-Mode) ")]
        [UsedVariables("SensorSystemInfoMaster_Type")]
        [UsedFunctions("IsOnline,IsNotDifOrEldif")]
        public bool IsBarIdFlow(DtmMethodArgument arg)
        {
            // This defaults to true. It becomes false only for a single-sensor device that is
            // online with master sensor type 81, 82 or 83. Offline it always stays true.
            bool result = true;

            // The && stops after the differential check, so IsOnline is called only for
            // single-sensor devices.
            if (IsNotDifOrEldif(arg) && IsOnline(arg))
            {
                if ((81 == arg.Variables.GetVariable("SensorSystemInfoMaster_Type").ValueInt) ||
                    (82 == arg.Variables.GetVariable("SensorSystemInfoMaster_Type").ValueInt) ||
                    (83 == arg.Variables.GetVariable("SensorSystemInfoMaster_Type").ValueInt))
                {
                    result = false;
                }
            }

            return result;
        }

        //! Prüft den Gerätetyp auf Bar Pressuresensor und nicht Diff (nur im Online-Mode)
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [ ] changed

			changes (select one or more categories):
			- [ ] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
	    */
        [DtmFunctionAttribute("Gerätetyp Bar 86 oder Bar 87 (nur im Online-Mode) ")]
        [UsedVariables("SensorSystemInfoMaster_Type")]
        [UsedFunctions("IsOnline,IsNotDifOrEldif")]
        public bool IsBarIdPressure(DtmMethodArgument arg)
        {
            // This is false for any differential device. Otherwise it is true, unless the device
            // is online and the master sensor type is 86 or 87.
            bool result = false;

            if (IsNotDifOrEldif(arg))
            {
                result = true;
                if (IsOnline(arg))
                {
                    if ((86 == arg.Variables.GetVariable("SensorSystemInfoMaster_Type").ValueInt) ||
                        (87 == arg.Variables.GetVariable("SensorSystemInfoMaster_Type").ValueInt))
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        //! Prüft ob Distanzeinheit ausgewählt ist
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [ ] changed

			changes (select one or more categories):
			- [ ] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
	    */
        [DtmFunctionAttribute("Distanzeinheit ausgewählt")]
        [UsedVariables("DeviceUnits_PhysicalValueUnit")]
        [UsedFunctions("")]
        public bool IsDistanceUnit(DtmMethodArgument arg)
        {
            bool isDistanceUnit = false;
            ZalvarenSubDeviceId deviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);

            // HART and fieldbus devices encode the physical value unit with different code sets,
            // so each bus type has its own list of distance unit codes.
            switch (deviceId.BusType)
            {
                case ZalvarenSubDeviceId.BusTypes.hart4L:
                case ZalvarenSubDeviceId.BusTypes.hart2L1:
                case ZalvarenSubDeviceId.BusTypes.hart2L2:
                    {
                        int value = arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt;
                        if ((value == 44) ||
                            (value == 45) ||
                            (value == 47) ||
                            (value == 48) ||
                            (value == 49))
                        {
                            isDistanceUnit = true;
                        }
                        break;
                    }

                // Every bus type that is not one of the three HART variants uses this list, not
                // only PROFIBUS and FF.
                default:
                    {
                        int value = arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt;
                        if ((value == 1010) ||
                            (value == 1012) ||
                            (value == 1013) ||
                            (value == 1018) ||
                            (value == 1019))
                        {
                            isDistanceUnit = true;
                        }
                        break;
                    }
            }

            return isDistanceUnit;
        }

        [DtmFunctionAttribute("Funktionserweiterungen für Bar implementiert")]
        [UsedVariables("FirmwareVersion")]
        [UsedFunctions("")]
        public bool IsBarRevision2(DtmMethodArgument arg)
        {
            // Set Minimum Firmware Revision
            int comparedVersion = 1020001;

            // Device types without a case keep the initial 1020001.
            switch (arg.Context.DeviceTypeId)
            {
                case "50180":
                case "80180":
                case "51180":
                case "81180":
                    comparedVersion = 1020001;
                    break;

                case "51181":
                case "81181":
                    comparedVersion = 1010001;
                    break;

                case "52180":
                case "82180":
                    comparedVersion = 1010001;
                    break;

                case "54180":
                case "84180":
                    comparedVersion = 1010001;
                    break;
            }

            // The composite firmware number is compared against a per-device-type minimum.
            // Revision 2 needs 1020001 on the 50/80/51/81180 types and 1010001 on the others.
            DeviceVersionInfo actualFirmware = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueInt, true);
            // For example, a composite value of 1015000 passes on the 51181, 52180 and 54180
            // groups but fails on the 50180 group.
            return actualFirmware.Composite >= comparedVersion;
        }

        public bool IsBarRevision3(DtmMethodArgument arg)
        {
            // Set Minimum Firmware Revision
            int comparedVersion = 1030001;

            // Device types without a case keep the initial 1030001.
            switch (arg.Context.DeviceTypeId)
            {
                case "50180":
                case "80180":
                case "51180":
                case "81180":
                    comparedVersion = 1030001;
                    break;

                case "51181":
                case "81181":
                    comparedVersion = 1020001;
                    break;

                case "52180":
                case "82180":
                    comparedVersion = 1020001;
                    break;

                case "54180":
                case "84180":
                    comparedVersion = 1020001;
                    break;
            }

            // Revision 3 thresholds are one step above those of revision 2 for each device type
            // group.
            DeviceVersionInfo actualFirmware = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueInt, true);
            // On any device type, a firmware that passes revision 3 also passes revision 2,
            // because each revision 3 threshold, including the fallback, is the higher of the two.
            return actualFirmware.Composite >= comparedVersion;
        }

        //! Elektroniktausch existiert für diesen Device-Type
        /*!
			changes (select one or more types): 
			- [ ] new function
			- [x] changed
			changes (select one or more categories):
			- [ ] new feature
			- [ ] adaptation of existing feature
			- [ ] bug fix
	    */
        [DtmFunctionAttribute("Elektronikaustausch existiert für diesen Device-Type")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool HardwareExchangeSupported(DtmContext context)
        {
            // The answer comes only from the vendor setting in the context; the device type id is
            // not consulted.
            return context.DtmVendor.HardwareExchangeFunction;
        }

        [DtmFunctionAttribute("Ist der Detailstatus für die jeweilige Geräteausführung gültig?")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool IsValidMetrologieStateNo(DtmMethodArgument arg, string detailedState)
        {

            // Status codes 4039, 4040 and 4052 apply only while slave labels are visible. Codes
            // 21001, 21002 and 21006 apply only while the second current output is visible. All
            // other codes are always valid.
            switch (detailedState)
            {
                case "4039":
                case "4040":
                case "4052":
                    if (!SlaveLabelVisible(arg)) //if not distance mode and not eldiff
                    {
                        return false;
                    }
                    break;

                case "21001":
                case "21002":
                case "21006":
                    if (!CurrentOutput2Visible(arg))
                    {
                        return false;
                    }
                    break;
            }

            return true; //state is valid and can be displayed
        }

        [DtmFunctionAttribute("Prozessdruckmessung")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("")]
        public bool IsPressureApplication(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == (int)Application.Pressure;
        }

        [DtmFunctionAttribute("Differenzdruckmessung")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("")]
        public bool IsDiffPressureApplication(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == (int)Application.DiffPressure;
        }

        [DtmFunctionAttribute("Füllstandmessung")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        public bool IsLevelApplication(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == (int)Application.Level;
        }

        [DtmFunctionAttribute("Dichtemessung")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("")]
        public bool IsDensityApplication(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == (int)Application.Density;
        }

        [DtmFunctionAttribute("Trennschichtmessung")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("")]
        public bool IsInterfaceApplication(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == (int)Application.Interface;
        }

        [DtmFunctionAttribute("Durchflussmessung:Massflow")]
        [UsedVariables("FlowUnitGroupSel")]
        [UsedFunctions("")]
        public bool IsFlowMassFlow(DtmMethodArgument arg)
        {
            // Flow unit group 8 means mass flow, and group 9 means volume flow.
            return arg.Variables.GetVariable("FlowUnitGroupSel").ValueInt == 8;
        }

        [DtmFunctionAttribute("Durchflussmessung:Volumeflow")]
        [UsedVariables("FlowUnitGroupSel")]
        [UsedFunctions("")]
        public bool IsFlowVolumeFlow(DtmMethodArgument arg)
        {
            return arg.Variables.GetVariable("FlowUnitGroupSel").ValueInt == 9;
        }

        [DtmFunctionAttribute("Durchflussmessung")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("")]
        public bool IsFlowApplication(DtmMethodArgument arg)
        {
            // Flow is matched on the literal code 5, as in the label switches above. A change to
            // the application numbering has to be carried here too.
            return (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == 5);
        }

        [DtmFunctionAttribute("Durchflussmessung mit Differenzdrucksensor (mechanischer oder elektronischer Diff Sensor)")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("IsElDif,IsDif")]
        public bool IsFlowApplicationWithDifferentialSensor(DtmMethodArgument arg)
        {
            // Both sensor checks run before the application test, so the slave active variable is
            // read even when the application is not flow.
            bool elDifferentialPressure = IsElDif(arg);
            bool difPressure = IsDif(arg);

            // Flow with a differential sensor, meaning application 5 on a mechanical or electronic
            // differential device.
            return (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == 5) &&
                (elDifferentialPressure || difPressure);
        }

        [DtmFunctionAttribute("Durchflussmessung mit Einfachsensor")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("IsElDif,IsDif")]
        public bool IsFlowApplicationWithSingleSensor(DtmMethodArgument arg)
        {
            // Both sensor checks run before the application test, so the slave active variable is
            // read even when the application is not flow.
            bool elDifferentialPressure = IsElDif(arg);
            bool difPressure = IsDif(arg);

            // Flow with a single sensor, meaning application 5 on a device that has neither
            // differential variant.
            return (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == 5) &&
                (!(elDifferentialPressure || difPressure));
        }
    }
}
