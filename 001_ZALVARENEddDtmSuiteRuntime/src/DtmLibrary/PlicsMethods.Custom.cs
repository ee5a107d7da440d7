/*
 * Answers device-dependent questions for a family of level and pressure sensors by decoding a
 * sub-device id, taken from the context's DeviceTypeId or the SubDeviceType variable, into a
 * measuring type and a bus type, then branching on them and on firmware version thresholds. Most
 * methods read and write named instance variables in arg.Variables; a write sets the value and
 * then either a Status or SetOfflineChanged. SetLinTableValues and PostReadLinTable map between
 * the LinearisationTypeSel selection and the stored LinearisationType plus the LinTabX/LinTabY
 * tables, in opposite directions. checkSilParameter and CheckWhgParameter share one pattern: every
 * rule is checked, the result turns false on any mismatch, and values are corrected only when
 * changeParameters is true. PostEditChangeWhg runs the WHG check in correcting mode, and the last
 * group of predicates decides which curves and recordings are offered per sub-device id.
 */
using System;

using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
	/// <summary>
	/// Device-specific methods for level and pressure sensors. The measuring type and bus type come
	/// from a ZalvarenSubDeviceId, built either from the context's DeviceTypeId or from the
	/// SubDeviceType variable, depending on the method.
	/// </summary>
	public partial class PlicsMethods: DtmMethodsBase
	{
		public PlicsMethods()
		{
		}


        #region Methoden für Anwenderfunktionen
        /// <summary>
        /// Returns a comma-separated list of change-counter variable names for the context's
        /// measuring type. The three radar/ultrasonic/guided-wave types add
        /// ChangeCounterFalseEchos, capacitive omits it, and pressure types use
        /// ChangeCounterSensLin instead of the lab counter. Any other type yields an empty string.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override string GetChangeCounterList(DtmMethodArgument arg)
		{
			ZalvarenSubDeviceId zalvarenId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
			switch(zalvarenId.MeasType)
			{
				case ZalvarenSubDeviceId.MeasuringTypes.puls:
				case ZalvarenSubDeviceId.MeasuringTypes.son:
                case ZalvarenSubDeviceId.MeasuringTypes.flex:
					return "ChangeCounterUserParameter,ChangeCounterLinTable,ChangeCounterFalseEchos,ChangeCounterLabParameter";
				case ZalvarenSubDeviceId.MeasuringTypes.cap:
					return "ChangeCounterUserParameter,ChangeCounterLinTable,ChangeCounterLabParameter";
				case ZalvarenSubDeviceId.MeasuringTypes.barRel:
				case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
				case ZalvarenSubDeviceId.MeasuringTypes.barDif:
					return "ChangeCounterUserParameter,ChangeCounterLinTable,ChangeCounterSensLin";
				default:
					return "";
			}
		
		}

		/// <summary>
		/// Builds the second header column only for differential-pressure devices: dictionary text
		/// "2224", a colon and the formatted ApplicationType value. For every other measuring type
		/// the header stays the empty string it was initialised with.
		/// </summary>
		[DtmFunction("")]
		[UsedVariables("ApplicationType")]
		[UsedFunctions("DocumentationUtil.FormattedVariableValue")]
		public override string SgHeaderTextCol2(DtmMethodArgument arg)
		{
			string header="";
			ZalvarenSubDeviceId zalvarenId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
			if(zalvarenId.MeasType==ZalvarenSubDeviceId.MeasuringTypes.barDif)
			{
				header = arg.Dictionary.Text("2224") + ": " +
					DocumentationUtil.FormattedVariableValue(arg.Variables.GetVariable("ApplicationType"),arg.Context, arg.Variables,
					arg.ParameterList.Items.GetItemByName("ApplicationType"),arg.Dictionary,arg.BlockNo,"");
			}
	
			return header;
		}

		/// <summary>
		/// Turns the user's LinearisationTypeSel choice into the stored LinearisationType and, for
		/// the table-based choices, fills the linearisation tables. It is the write-side
		/// counterpart of PostReadLinTable, which later recovers the selection from the same
		/// variables.
		/// </summary>
		[DtmFunction("Setzt Tabellenwerte f�r Durchflusstabellen")]
		[UsedVariables("LinearisationTypeSel,LinearisationType,LinTabX,LinTabY")]
		[UsedFunctions("SpecialLinTable,IsHart,IsDifferenceMeasurement,PostEditCurrentModeSel")]
		public bool SetLinTableValues(DtmMethodArgument arg)
		{
			int linTableValue=0;
			 
			linTableValue = arg.Variables.GetVariable("LinearisationTypeSel").ValueInt;
			// Selections 5, 6 and 8 are stored as LinearisationType 128, with the actual curve
			// carried only by the table contents.
			if(linTableValue==5 || linTableValue==6 || linTableValue==8)
			{
				arg.Variables.GetVariable("LinearisationType").ValueInt = 128;
				arg.Variables.GetVariable("LinearisationType").Status = InstanceVariables.InstanceDataStatusTypes.validModified;
				InstanceVariableArray ar0 = arg.Variables.GetVariable("LinTabX") as InstanceVariableArray;
				InstanceVariableArray ar1 = arg.Variables.GetVariable("LinTabY")as InstanceVariableArray;
				// Table points are stored as integers scaled by 100, so a point with x = 2550 is
				// written as 25.5.
				LtPts[] pts = SpecialLinTable(linTableValue);
				// The loop length comes from LinTabX, so LinTabY must have at least as many
				// elements. Entries beyond the predefined points are zeroed, so no values from an
				// earlier table survive.
				for(int i=0;i<ar0.Variables.Count;i++)
				{
					if(i<pts.Length)
					{
						ar0.Variables[i].ValueDbl=pts[i].x/100.0;
						ar1.Variables[i].ValueDbl=pts[i].y/100.0;
					}
					else
					{
						ar0.Variables[i].ValueDbl=0.0;
						ar1.Variables[i].ValueDbl=0.0;
					}
				}
				ar0.Status = InstanceVariables.InstanceDataStatusTypes.validModified;
				ar1.Status = InstanceVariables.InstanceDataStatusTypes.validModified;
			}
			else if(linTableValue==128)
			{
				arg.Variables.GetVariable("LinearisationType").ValueInt = 128;
				arg.Variables.GetVariable("LinearisationType").SetOfflineChanged();
			}
			else
			{
				arg.Variables.GetVariable("LinearisationType").ValueInt = linTableValue;
				arg.Variables.GetVariable("LinearisationType").SetOfflineChanged();

			}

			// Runs only after LinearisationType has been updated, so PostEditCurrentModeSel sees
			// the new linearisation.
			if(IsHart(arg)&&IsDifferenceMeasurement(arg))
			{
				PostEditCurrentModeSel(arg);
			}
			return true;
		}

		/// <summary>
		/// Derives LinearisationTypeSel after a read. A plain LinearisationType is copied across.
		/// Type 128 is first shown as 128, then matched against the predefined tables 5 through 8
		/// in order, and the first table that matches is selected.
		/// </summary>
		[DtmFunction("Setzt laoale Variable LinearisationTypeSel f�r Durchflusskurven")]
		[UsedVariables("LinearisationType,LinearisationTypeSel,LinTabX,LinTabY")]
		[UsedFunctions("SpecialLinTable")]
		public void PostReadLinTable(DtmMethodArgument arg)
		{
			// Only type 128 can hide one of the predefined tables, so only this branch compares
			// table contents.
			if(arg.Variables.GetVariable("LinearisationType").ValueInt==128)
			{
				arg.Variables.GetVariable("LinearisationTypeSel").ValueInt = 128;
				arg.Variables.GetVariable("LinearisationTypeSel").Status= InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
				// Candidates are tried in ascending order and the first match returns, so when two
				// predefined tables coincide in their leading points, the lower number wins.
				for(int linTableValue=5;linTableValue<=8;linTableValue++)
				{
					bool isOk = true;
					LtPts[] pts = SpecialLinTable(linTableValue);
					// Only as many entries as the candidate has points are compared; device
					// entries past that length are ignored. A missing element (null) is skipped
					// rather than counted as a mismatch.
					for(int i=0;i<pts.Length;i++)
					{
						InstanceVariable v = arg.Variables.GetVariable("LinTabX","",0,i);
						if(v!=null)
						{
							// The stored double is scaled back by 100 and rounded before
							// comparing, so a stored 12.34 gives 1234 and float noise such as
							// 12.3399999 does not cause a mismatch.
							if((int)Math.Round(v.ValueDbl*100.0,0)!=pts[i].x)
							{
								isOk = false;
								// This break leaves only the point loop. isOk stays false, so the
								// next candidate table is tried.
								break;
							}
						}
						v = arg.Variables.GetVariable("LinTabY","",0,i);
						if(v!=null)
						{
							if((int)Math.Round(v.ValueDbl*100.0,0)!=pts[i].y)
							{
								isOk = false;
								break;
							}
						}

					}
					if(isOk)
					{
						arg.Variables.GetVariable("LinearisationTypeSel").ValueInt = linTableValue;
						arg.Variables.GetVariable("LinearisationTypeSel").Status= InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
						// Modified is cleared so the derived selection does not count as a user
						// change. If no candidate matches, the selection stays 128 with Modified
						// untouched.
						arg.Variables.GetVariable("LinearisationTypeSel").Modified = 0;
						return;
					}
				}
			}
			else 
			{
				arg.Variables.GetVariable("LinearisationTypeSel").ValueInt =arg.Variables.GetVariable("LinearisationType").ValueInt;
				arg.Variables.GetVariable("LinearisationTypeSel").Status= InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
				arg.Variables.GetVariable("LinearisationTypeSel").Modified = 0;
			}
		}

		/// <summary>
		/// Supplies the values and unit that correspond to 0 % and 100 %. Profibus devices
		/// extrapolate them from the function-block scaling; all other bus types read ScalingMin,
		/// ScalingMax and ScalingUnitSel directly. Any exception while reading turns the result
		/// into false, and the ref outputs may then already be partly written.
		/// </summary>
		[DtmFunction("")]
		[UsedVariables("PaFbPvScale0,PaFbPvScale100,PaFbOutScaleMin,PaFbOutScaleMax,PaFbOutScaleUnit,ScalingMin,ScalingMax,ScalingUnitSel")]
		[UsedFunctions("")]
		public override bool Scaled0And100PercentValues(DtmMethodArgument arg,ref double percent0, ref double percent100,ref int scalingUnit)
		{
			bool retVal= true;

			ZalvarenSubDeviceId zalvarenId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);

			double range=100.0;
			
			try
			{
				if(zalvarenId.BusType==ZalvarenSubDeviceId.BusTypes.pb)
				{
					double hart100Factor,hart0Factor,pb100Factor, pb0Factor;
					double grenzwert;
				
					pb0Factor = arg.Variables.GetVariable("PaFbPvScale0").ValueDbl;
					pb100Factor=arg.Variables.GetVariable("PaFbPvScale100").ValueDbl;
					grenzwert = arg.Variables.GetVariable("PaFbOutScaleMin").ValueDbl;
					hart100Factor=arg.Variables.GetVariable("PaFbOutScaleMax").ValueDbl;

					// range is the output span, later divided by the PV span to get the output
					// change per PV unit.
					range = hart100Factor-grenzwert;

					
					// Linear extrapolation back to PV = 0 and forward to PV = 100. Example:
					// PaFbPvScale0 = 20, PaFbPvScale100 = 80, OutScaleMin = 10, OutScaleMax = 70
					// gives range 60 and slope 1. percent0 = 10 - 20 = -10 and percent100 = -10 +
					// 100 = 90. Equal PV scale values divide by zero in double arithmetic, which
					// gives non-finite results and does not throw.
					hart0Factor = grenzwert-(range/(pb100Factor-pb0Factor)*pb0Factor);
					hart100Factor = hart0Factor + 100.0 * range/(pb100Factor-pb0Factor);

					percent0 = hart0Factor;
					percent100 = hart100Factor;
					scalingUnit = arg.Variables.GetVariable("PaFbOutScaleUnit").ValueInt;
				}
				else
				{
					percent0=arg.Variables.GetVariable("ScalingMin").ValueDbl;
					percent100=arg.Variables.GetVariable("ScalingMax").ValueDbl;
					scalingUnit=arg.Variables.GetVariable("ScalingUnitSel").ValueInt;
				}
			}
			catch(Exception)
			{
				retVal = false;
			}

			return retVal;
		}

		/// <summary>
		/// True when the SubDeviceType variable decodes to the flex measuring type and the
		/// DeviceType variable equals 67. It reads variables, not the context, so it reflects the
		/// connected device's data.
		/// </summary>
		[DtmFunction("Trennschichtmessung Flex 67??")]
		[UsedVariables("SubDeviceType,DeviceType")]
		[UsedFunctions("")]
		public bool IsInterfaceFlex(DtmMethodArgument arg)
		{
			bool retVal=false;
			ZalvarenSubDeviceId zalvarenId = new ZalvarenSubDeviceId(arg.Variables.GetVariable("SubDeviceType").ValueStr);
			if(zalvarenId.MeasType == ZalvarenSubDeviceId.MeasuringTypes.flex && arg.Variables.GetVariable("DeviceType").ValueInt==67)
			{
				retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// Plain negation of IsInterfaceFlex, kept as its own method so the combined predicates
		/// below can reference it by name.
		/// </summary>
		[DtmFunction("Angeschlossenes Ger�t ist kein Trennschicht-Flex")]
		[UsedVariables("")]
		[UsedFunctions("IsInterfaceFlex")]
		public bool IsNotInterfaceFlex(DtmMethodArgument arg)
		{
			if(!IsInterfaceFlex(arg))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The six methods from here on each combine one bus predicate (HART, PA or FF) with
		/// IsInterfaceFlex or its negation. All of them short-circuit, so the variable lookups in
		/// IsInterfaceFlex run only when the bus check passes.
		/// </summary>
		[DtmFunction("Trennschichtmessung Flex 67??")]
		[UsedVariables("")]
		[UsedFunctions("IsHart,IsNotInterfaceFlex")]
		public bool IsHartNotInterfaceFlex(DtmMethodArgument arg)
		{
			bool retVal = false;
			if(IsHart(arg)&&IsNotInterfaceFlex(arg))
			{
				retVal = true;
			}
			return retVal;
		}

		[DtmFunction("Trennschichtmessung Flex 67??")]
		[UsedVariables("")]
		[UsedFunctions("IsHart,IsInterfaceFlex")]
		public bool IsHartInterfaceFlex(DtmMethodArgument arg)
		{
			bool retVal = false;
			if(IsHart(arg)&&IsInterfaceFlex(arg))
			{
				retVal = true;
			}
			return retVal;
		}

		[DtmFunction("Trennschichtmessung Flex 67??")]
		[UsedVariables("")]
		[UsedFunctions("IsPa,IsNotInterfaceFlex")]
		public bool IsPaNotInterfaceFlex(DtmMethodArgument arg)
		{
			bool retVal = false;
			if(IsPa(arg)&&IsNotInterfaceFlex(arg))
			{
				retVal = true;
			}
			return retVal;
		}

		[DtmFunction("Trennschichtmessung Flex 67??")]
		[UsedVariables("")]
		[UsedFunctions("IsPa,IsInterfaceFlex")]
		public bool IsPaInterfaceFlex(DtmMethodArgument arg)
		{
			bool retVal = false;
			if(IsPa(arg)&&IsInterfaceFlex(arg))
			{
				retVal = true;
			}
			return retVal;
		}

		[DtmFunction("Trennschichtmessung Flex 67??")]
		[UsedVariables("")]
		[UsedFunctions("IsFf,IsNotInterfaceFlex")]
		public bool IsFfNotInterfaceFlex(DtmMethodArgument arg)
		{
			bool retVal = false;
			if(IsFf(arg)&&IsNotInterfaceFlex(arg))
			{
				retVal = true;
			}
			return retVal;
		}

		[DtmFunction("Trennschichtmessung Flex 67??")]
		[UsedVariables("")]
		[UsedFunctions("IsFf,IsInterfaceFlex")]
		public bool IsFfInterfaceFlex(DtmMethodArgument arg)
		{
			bool retVal = false;
			if(IsFf(arg)&&IsInterfaceFlex(arg))
			{
				retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// Visible only for the interface-flex case and only when the firmware's composite version
		/// is at least 3030000. Below that threshold, or for any other device, it returns false.
		/// </summary>
		[DtmFunction("DK-Wert Messung bei Flex 67??")]
		[UsedVariables("FirmwareVersion")]
		[UsedFunctions("IsInterfaceFlex")]
		public bool Flex67DcCalculateVisible(DtmMethodArgument arg)
		{
			bool retVal=false;
			if(IsInterfaceFlex(arg))
			{
				DeviceVersionInfo verInfo = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueStr);
				if(verInfo.Composite>=3030000)
				{
					retVal = true;
				}				
			}
			return retVal;
		}
		
		/// <summary>
		/// Chooses between two curve-loading paths. Flex devices always use the newer one; other
		/// devices use it only when their firmware composite version is at least 3009010.
		/// </summary>
		[DtmFunction("Unterscheidung der Funktion zum Laden der Ger�tekurven")]
		[UsedVariables("SubDeviceType,FirmwareVersion")]
		[UsedFunctions("")]
		public bool NewEcholoaderVersion(DtmMethodArgument arg)
		{
			bool retVal=false;
			ZalvarenSubDeviceId zalvarenId = new ZalvarenSubDeviceId(arg.Variables.GetVariable("SubDeviceType").ValueStr);
			if(zalvarenId.MeasType==ZalvarenSubDeviceId.MeasuringTypes.flex)
			{
				retVal = true;
			}
			else
			{
				DeviceVersionInfo firmwareVersion = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueStr);
				if(firmwareVersion.Composite>=3009010)
				{
					retVal = true;
				}
			}
			return retVal;
		}
		#endregion


		#region Methoden nur von internen zug�nglich
		#region SIL/WHG/TAG/DV(PTB)

		/// <summary>
		/// Decides whether the device qualifies for SIL. It requires the type data's SIL approval
		/// and a HART device, then checks per measuring type and device-type number that both the
		/// application and the boot firmware reach a type-specific minimum composite version.
		/// Unlisted combinations stay false. DeviceTypeNo and RadarFrequency go through
		/// Int32.Parse, which throws on non-numeric text.
		/// </summary>
		[DtmFunction("Zur Kontrolle der SIL-Zul�ssigkeit bei  ParameterDownload m�ssen die OnlineParameter f�r 'FirmwareVersion,FirmwareVersionBoot' benutzt werden.")]
		[UsedVariables("FirmwareVersion,FirmwareVersionBoot,SubDeviceType,RadarFrequency,MeasRangeMax")]
		[UsedFunctions("")]
		public override bool CheckSilVersion(DtmMethodArgument arg)
		{
			DeviceVersionInfo firmwareVersion = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueStr);
			DeviceVersionInfo firmwareVersionBoot = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersionBoot").ValueStr);
			ZalvarenSubDeviceId subDeviceType = new ZalvarenSubDeviceId(arg.Variables.GetVariable("SubDeviceType").ValueStr);
			bool retVal = false;

			if(arg.Context.TypeData.ApprovalSil == true)
			{
				if(subDeviceType.IsHartDevice())
				{
					switch(subDeviceType.MeasType)
					{
						case ZalvarenSubDeviceId.MeasuringTypes.puls:
							// Number 67 passes without any firmware check.
							switch(Int32.Parse(subDeviceType.DeviceTypeNo))
							{
								case 67:
									retVal=true;
									break;
								case 61:
								case 62:
								case 63:
								case 68:
									// RadarFrequency 4 raises the minimum from 3022000 to 3025000.
									// A break inside these ifs exits the inner switch with retVal
									// still false.
									if (Int32.Parse(arg.Variables.GetVariable("RadarFrequency").ValueStr) == 4) 
									{
										if (firmwareVersion.Composite < 3025000 || firmwareVersionBoot.Composite < 3025000)
										{
											break;
										}
									}
									else if (firmwareVersion.Composite < 3022000 || firmwareVersionBoot.Composite < 3022000)
									{
										break;
									}
									retVal=true;
									break;
								case 65:
								case 66:
									if (firmwareVersion.Composite < 3022000 || firmwareVersionBoot.Composite < 3022000)
									{
										break;
									}
									retVal=true;
									break;
								default:
									break;
							}
							break;
						case ZalvarenSubDeviceId.MeasuringTypes.son:
							// S versions never qualify, so the device-number check is skipped for
							// them.
							if(subDeviceType.IsSVersion())
							{
								break;
							}
							switch(Int32.Parse(subDeviceType.DeviceTypeNo))
							{
								case 61:
								case 62:
								case 63:
									if (firmwareVersion.Composite < 3026000 || firmwareVersionBoot.Composite < 3026000)
									{
										break;
									}
									retVal=true;
									break;
								default:
									break;
							}
							break;
						case ZalvarenSubDeviceId.MeasuringTypes.flex:
							switch(Int32.Parse(subDeviceType.DeviceTypeNo))
							{
								case 61:
								case 62:
								case 63:
								case 65:
								case 66:
									if (firmwareVersion.Composite < 3023000 || firmwareVersionBoot.Composite < 3023000)
									{
										break;
									}
									retVal=true;
									break;
								default:
									break;

							}
							break;
						case ZalvarenSubDeviceId.MeasuringTypes.barRel:
						case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
							switch(Int32.Parse(subDeviceType.DeviceTypeNo))
							{
								case 51:
								case 52:
								case 54:
								case 55:
								case 61:
								case 64:
								case 65:
								case 66:
								case 67:
									if (firmwareVersion.Composite < 3022000 || firmwareVersionBoot.Composite < 3022000)
									{
										break;
									}
									retVal = true;
									break;
								case 53:
								case 63: // PC-Bar
									// These two numbers also need MeasRangeMax at or below 1000.0.
									// Because the test is negated, a NaN range value also fails.
									if (firmwareVersion.Composite < 3022000 || firmwareVersionBoot.Composite < 3022000 || !(DoubleParse(arg.Variables.GetVariable("MeasRangeMax").ValueStr) <= 1000.0))
									{
										break;
									}
									retVal = true;
									break;
								default:
									break;
							}
							break;
						case ZalvarenSubDeviceId.MeasuringTypes.cap: 
							switch(Int32.Parse(subDeviceType.DeviceTypeNo))
							{
								case 62:
								case 63:
								case 64:
								case 65:
								case 66:
								case 69:
									// Capacitive devices use their own, much lower version
									// threshold of 1001000.
									if (firmwareVersion.Composite < 1001000 || firmwareVersionBoot.Composite < 1001000)
									{
										break;
									}
									retVal = true;
									break;
								default:
									break;
							}
							break;
						// This measuring type qualifies on SIL approval and HART alone, without a
						// version check.
						case ZalvarenSubDeviceId.MeasuringTypes.proTrac:
							retVal = true;
							break;
						default:
							break;
					}
				}
			}

			return retVal;
		}

				
		/// <summary>
		/// WHG support starts from the type data's approval and is then withdrawn for FF bus
		/// devices and for the son and barDif measuring types. Without the approval the result is
		/// false whatever the sub-device id.
		/// </summary>
		[DtmFunction("Pr�ft ob das Ger�t WHG unterst�tzt")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public override bool CheckWhg(DtmContext context, int version)
		{
			bool retVal = false;

			if(context.TypeData.ApprovalWhg)
			{
				retVal=true;

				ZalvarenSubDeviceId subDeviceType = new ZalvarenSubDeviceId(context.DeviceTypeId);

				if(subDeviceType.BusType==ZalvarenSubDeviceId.BusTypes.ff)
				{
					retVal=false;
				}

				switch(subDeviceType.MeasType)
				{
					case ZalvarenSubDeviceId.MeasuringTypes.son: // Ultraschallger�te sind nicht WHG f�hig!!
					case ZalvarenSubDeviceId.MeasuringTypes.barDif: // DPT50 ist im Moment noch kein WHG-Ger�t!!
						retVal = false;
						break;
					default:
						break;
				}
			}
			return retVal;
		}

		/// <summary>
		/// Runs after an edit. When the ApprovalWhg variable is 1, it calls CheckWhgParameter in
		/// correcting mode, so the parameters that conflict with WHG are reset at once; its return
		/// value is discarded.
		/// </summary>
		[DtmFunction("Post Edit Methode f�r WHG")]
		[UsedVariables("ApprovalWhg")]
		[UsedFunctions("CheckWhgParameter")]
		public virtual void PostEditChangeWhg(DtmMethodArgument arg)
		{
			 if(arg.Variables.GetVariable("ApprovalWhg").ValueInt==1)
			{
				// WHG-Pr�fung muss durchgef�hrt werden 
				CheckWhgParameter(arg,true);
			}
		}

		[DtmFunction("Pre Edit Methode f�r WHG")]
		[UsedVariables("")]
		[UsedFunctions("CheckWhgParameter")]
		public virtual bool PreChangeCheckWhg(DtmMethodArgument arg)
		{
			return true;
		}

		#endregion


		/// <summary>
		/// Static visibility rule for the temperature value, driven only by SubDeviceType. Relative
		/// and absolute pressure devices show it unless their number is 51, 55, 61 or 65;
		/// differential pressure always shows it; every other type hides it. Int32.Parse runs only
		/// in the pressure branch.
		/// </summary>
		[DtmFunction("Temperatur bei Drucksensoren nur bei bestimmten Sensoren anzeigen")]
		[UsedVariables("SubDeviceType")]
		[UsedFunctions("")]
		public static bool TempValueVisible(InstanceVariables devData)
		{
			ZalvarenSubDeviceId zalvarenId = new ZalvarenSubDeviceId(devData.GetVariable("SubDeviceType").ValueStr);

			switch(zalvarenId.MeasType)
			{
				case ZalvarenSubDeviceId.MeasuringTypes.barRel:
				case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
					switch(Int32.Parse(zalvarenId.DeviceTypeNo))
					{
						case 51:
						case 55:
						case 61:
						case 65:
							return false;
						default:
							return true;
					}
				case ZalvarenSubDeviceId.MeasuringTypes.barDif:
					return true;
				default:
					return false;
			}
		}


		/// <summary>
		/// Checks, and with changeParameters also corrects, the parameters a SIL device must have.
		/// It returns false if any checked value was wrong, even when it was corrected in the same
		/// call. The first switch fixes the current failure mode, the second fixes two lab
		/// parameters for the echo-based types.
		/// </summary>
		[DtmFunction("Pr�ft und �ndert SIL Parameter")]
		[UsedVariables("CurrentFailureModeSel,FirmwareVersion,SubDeviceType,ApprovalWhg,LabParamUbyte61,LabParamUword37")]
		[UsedFunctions("")]
		protected override bool checkSilParameter(DtmMethodArgument arg, bool changeParameters)
		{
			bool retVal = true;

			InstanceVariable failureMode = arg.Variables.GetVariable("CurrentFailureModeSel");

			DeviceVersionInfo firmwareVersion = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueStr);

			ZalvarenSubDeviceId subDeviceType = new ZalvarenSubDeviceId(arg.Variables.GetVariable("SubDeviceType").ValueStr);

			switch(subDeviceType.MeasType)
			{
				case ZalvarenSubDeviceId.MeasuringTypes.puls:
				case ZalvarenSubDeviceId.MeasuringTypes.son:
				case ZalvarenSubDeviceId.MeasuringTypes.barRel:
				case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
				case ZalvarenSubDeviceId.MeasuringTypes.flex:
				case ZalvarenSubDeviceId.MeasuringTypes.barDif:
					// The comparison is <=, so firmware at exactly 3025000 still requires mode 1.
					// From 3025001 on, mode 6 is required unless ApprovalWhg is 1, which always
					// forces mode 1.
					if(firmwareVersion.Composite <= 3025000 || arg.Variables.GetVariable("ApprovalWhg").ValueInt == 1)
					{
						// niedriger -> default
						if(failureMode.ValueInt!=1)
						{
							retVal = false;
							if(changeParameters)
							{
								failureMode.ValueInt=1;
								failureMode.SetOfflineChanged();
							}
						}
					}
					else
					{
						// m�ssen 21,6mA aktiv sein (als PL)
						if(failureMode.ValueInt!=6)
						{
							retVal = false;
							if(changeParameters)
							{
								failureMode.ValueInt=6;
								failureMode.SetOfflineChanged();
							}
						}
					}
					break;

				case ZalvarenSubDeviceId.MeasuringTypes.cap:
					// Capacitive devices skip the firmware comparison; only ApprovalWhg decides
					// between mode 1 and mode 6.
					if(arg.Variables.GetVariable("ApprovalWhg").ValueInt == 1)
					{
						// niedriger -> default
						if(failureMode.ValueInt!=1)
						{
							retVal = false;
							if(changeParameters)
							{
								failureMode.ValueInt=1;
								failureMode.SetOfflineChanged();
							}
						}
					}
					else
					{
						// m�ssen 21,6mA aktiv sein (als PL)
						if(failureMode.ValueInt!=6)
						{
							retVal = false;
							if(changeParameters)
							{
								failureMode.ValueInt=6;
								failureMode.SetOfflineChanged();
							}
						}
					}
					break;
				default:
					break;

			}

			// Dynamikparameter Pr�fen
			switch(subDeviceType.MeasType)
			{
				case ZalvarenSubDeviceId.MeasuringTypes.puls:
				case ZalvarenSubDeviceId.MeasuringTypes.son:
				case ZalvarenSubDeviceId.MeasuringTypes.flex:
					
					// failureMode is reused here as a plain handle for the lab parameters; the
					// failure-mode variable is not touched again.
					failureMode = arg.Variables.GetVariable("LabParamUbyte61");
					if(failureMode.ValueInt!=1)
					{
						retVal = false;
						if(changeParameters)
						{
							failureMode.ValueInt=1;
							failureMode.SetOfflineChanged();
						}
					}

					failureMode = arg.Variables.GetVariable("LabParamUword37");
					if(failureMode.ValueInt!=60)
					{
						retVal = false;
						if(changeParameters)
						{
							failureMode.ValueInt=60;
							failureMode.SetOfflineChanged();
						}
					}

					break;
				default:
					break;

			}

			return retVal;
		}

		
		/// <summary>
		/// Checks, and with changeParameters corrects, every parameter WHG constrains. Each rule
		/// runs even after an earlier one failed, so a single correcting call fixes all violations,
		/// and the result is false if any rule failed. Which adjustment rules apply depends on the
		/// measuring type; the linearisation rule applies to every type and the current-output
		/// rules to HART devices.
		/// </summary>
		[DtmFunction("Pr�ft und �ndert WHG Parameter")]
		[UsedVariables("SubDeviceType,AdjustMaxPhysical,AdjustMinPhysical,OperationRangeMin,OperationRangeMax,AdjustMaxPercent,AdjustMinPercent,LabParamUbyte61,LabParamUword37,AdjustZeroPhysical,AdjustSpanPhysical,MeasRangeMin,MeasRangeMax,DeviceUnit,LinearisationType,CurrentModeSel,CurrentFailureModeSel")]
		[UsedFunctions("linearizationWithWhgAllowed")]
		public virtual bool CheckWhgParameter(DtmMethodArgument arg,bool changeParameters)
		{
			bool retVal = true;

			ZalvarenSubDeviceId subDeviceType = new ZalvarenSubDeviceId(arg.Variables.GetVariable("SubDeviceType").ValueStr);


			// nur etwas ist bei den puls/niveau/son-Devices der Fall
			switch(subDeviceType.MeasType)
			{
				case ZalvarenSubDeviceId.MeasuringTypes.puls:
				case ZalvarenSubDeviceId.MeasuringTypes.son:
				case ZalvarenSubDeviceId.MeasuringTypes.flex:
					// For these echo-based types the valid order is AdjustMaxPhysical below
					// AdjustMinPhysical, the reverse of the pressure and capacitive branches. On a
					// violation the two are set to OperationRangeMin and OperationRangeMax
					// respectively, which restores that order.
					if(arg.Variables.GetVariable("AdjustMaxPhysical").ValueDbl >= arg.Variables.GetVariable("AdjustMinPhysical").ValueDbl)
					{
						retVal = false;
						// diese Parameter sind dann an die Grenzen des Operating Range zu legen
						if(changeParameters)
						{
							arg.Variables.GetVariable("AdjustMaxPhysical").ValueDbl = arg.Variables.GetVariable("OperationRangeMin").ValueDbl;
							arg.Variables.GetVariable("AdjustMaxPhysical").SetOfflineChanged();
							arg.Variables.GetVariable("AdjustMinPhysical").ValueDbl = arg.Variables.GetVariable("OperationRangeMax").ValueDbl;
							arg.Variables.GetVariable("AdjustMinPhysical").SetOfflineChanged();
						}
					}

					// Equal percent values also count as invalid, and the pair is reset to 100 and
					// 0.
					if(arg.Variables.GetVariable("AdjustMaxPercent").ValueDbl <= arg.Variables.GetVariable("AdjustMinPercent").ValueDbl)
					{
						retVal = false;
						// diese Parameter sind dann an die Grenzen des Operating Range zu legen
						if(changeParameters)
						{
							arg.Variables.GetVariable("AdjustMaxPercent").ValueDbl = 100.0;
							arg.Variables.GetVariable("AdjustMaxPercent").SetOfflineChanged();
							arg.Variables.GetVariable("AdjustMinPercent").ValueDbl = 0.0;
							arg.Variables.GetVariable("AdjustMinPercent").SetOfflineChanged();
						}
					}

					if(arg.Variables.GetVariable("LabParamUbyte61").ValueInt!=1)
					{
						retVal = false;
						if(changeParameters)
						{
							arg.Variables.GetVariable("LabParamUbyte61").ValueInt=1;
							arg.Variables.GetVariable("LabParamUbyte61").SetOfflineChanged();
						}
					}

					if(arg.Variables.GetVariable("LabParamUword37").ValueInt!=60)
					{
						retVal = false;
						if(changeParameters)
						{
							arg.Variables.GetVariable("LabParamUword37").ValueInt=60;
							arg.Variables.GetVariable("LabParamUword37").SetOfflineChanged();
						}
					}

					break;
				case ZalvarenSubDeviceId.MeasuringTypes.barRel:
				case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
				case ZalvarenSubDeviceId.MeasuringTypes.barDif:
					// DeviceTypeNo is compared as text, so only the exact string "150" skips the
					// zero/span rule.
					if(subDeviceType.DeviceTypeNo != "150")
					{
						if(arg.Variables.GetVariable("AdjustZeroPhysical").ValueDbl >= arg.Variables.GetVariable("AdjustSpanPhysical").ValueDbl)
						{
							retVal = false;
							// diese Parameter sind dann an die Grenzen des Operating Range zu legen
							if(changeParameters)
							{
								// A failed zero/span order resets span to MeasRangeMax and zero to
								// 0.
								arg.Variables.GetVariable("AdjustSpanPhysical").ValueDbl = arg.Variables.GetVariable("MeasRangeMax").ValueDbl;
								arg.Variables.GetVariable("AdjustSpanPhysical").SetOfflineChanged();
								arg.Variables.GetVariable("AdjustZeroPhysical").ValueDbl = 0.0;
								arg.Variables.GetVariable("AdjustZeroPhysical").SetOfflineChanged();
							}
						}
					}

					if(arg.Variables.GetVariable("AdjustMinPhysical").ValueDbl >= arg.Variables.GetVariable("AdjustMaxPhysical").ValueDbl)
					{
						retVal = false;
						// diese Parameter sind dann an die Grenzen des Operating Range zu legen
						if(changeParameters)
						{
							arg.Variables.GetVariable("AdjustMaxPhysical").ValueDbl = arg.Variables.GetVariable("MeasRangeMax").ValueDbl;
							arg.Variables.GetVariable("AdjustMaxPhysical").SetOfflineChanged();
							arg.Variables.GetVariable("AdjustMinPhysical").ValueDbl = arg.Variables.GetVariable("MeasRangeMin").ValueDbl;
							arg.Variables.GetVariable("AdjustMinPhysical").SetOfflineChanged();
						}
					}

					if(arg.Variables.GetVariable("AdjustMaxPercent").ValueDbl <= arg.Variables.GetVariable("AdjustMinPercent").ValueDbl)
					{
						retVal = false;
						// diese Parameter sind dann an die Grenzen des Operating Range zu legen
						if(changeParameters)
						{
							arg.Variables.GetVariable("AdjustMaxPercent").ValueDbl = 100.0;
							arg.Variables.GetVariable("AdjustMaxPercent").SetOfflineChanged();
							arg.Variables.GetVariable("AdjustMinPercent").ValueDbl = 0.0;
							arg.Variables.GetVariable("AdjustMinPercent").SetOfflineChanged();
						}
					}

				
					break;
				case ZalvarenSubDeviceId.MeasuringTypes.cap:
					if(arg.Variables.GetVariable("AdjustMinPhysical").ValueDbl >= arg.Variables.GetVariable("AdjustMaxPhysical").ValueDbl)
					{
						retVal = false;
						// diese Parameter sind dann an die Grenzen des Operating Range zu legen
						if(changeParameters)
						{
							// evt. muss die Unit umgestellt werden

							if(arg.Variables.GetVariable("DeviceUnit").ValueInt==153)
							{
								// hier wird der 3000er Wert gew�hlt
								arg.Variables.GetVariable("AdjustMaxPhysical").ValueDbl = 3000;
								arg.Variables.GetVariable("AdjustMaxPhysical").SetOfflineChanged();
							}
							else
							{
								arg.Variables.GetVariable("AdjustMaxPhysical").ValueDbl = 32;
								arg.Variables.GetVariable("AdjustMaxPhysical").SetOfflineChanged();
								arg.Variables.GetVariable("DeviceUnit").ValueInt = 45;
								arg.Variables.GetVariable("DeviceUnit").SetOfflineChanged();
							}

							arg.Variables.GetVariable("AdjustMinPhysical").ValueDbl = 0;
							arg.Variables.GetVariable("AdjustMinPhysical").SetOfflineChanged();
						}
					}
					break;			
				default:
					break;
			}

			// A non-zero LinearisationType survives only when linearizationWithWhgAllowed accepts
			// the firmware; otherwise it is reset to 0.
			if(arg.Variables.GetVariable("LinearisationType").ValueInt != 0 && !linearizationWithWhgAllowed(arg))
			{
				retVal = false;
				if(changeParameters)
				{
					arg.Variables.GetVariable("LinearisationType").ValueInt = 0;
					arg.Variables.GetVariable("LinearisationType").SetOfflineChanged();
				}
			}

			if(subDeviceType.IsHartDevice())
			{
				if(arg.Variables.GetVariable("CurrentModeSel").ValueInt!= 33)
				{
					retVal = false;
					if(changeParameters)
					{
						arg.Variables.GetVariable("CurrentModeSel").ValueInt= 33;
						arg.Variables.GetVariable("CurrentModeSel").SetOfflineChanged();
					}
				}

				
				// Failure modes 1 and 5 are both accepted; any other value is replaced by 1.
				if(arg.Variables.GetVariable("CurrentFailureModeSel").ValueInt!=1 && arg.Variables.GetVariable("CurrentFailureModeSel").ValueInt!=5)
				{
					retVal = false;
					if(changeParameters)
					{
						// wenn es nicht info/hold ist, muss es auf FAULT gestellt werden
						arg.Variables.GetVariable("CurrentFailureModeSel").ValueInt=1;
						arg.Variables.GetVariable("CurrentFailureModeSel").SetOfflineChanged();
					}
				}
				
			}

			return retVal;
		}

        /// <summary>
        /// Returns whether the firmware's composite version reaches the minimum for the measuring
        /// type at which linearisation may stay active under WHG. For example, a flex device at
        /// 3025001 gets false and at 3025002 gets true. Unlisted types keep a threshold of 0, so
        /// the test reduces to Composite &gt;= 0.
        /// </summary>
        [DtmFunction("Ab bestimmten Firmwareversionen kann in WHG Ger�ten auch die Linearisierung verwendet werden")]
		[UsedVariables("SubDeviceType,FirmwareVersion")]
		[UsedFunctions("")]
		private bool linearizationWithWhgAllowed(DtmMethodArgument arg)
		{
			ZalvarenSubDeviceId subDeviceType = new ZalvarenSubDeviceId(arg.Variables.GetVariable("SubDeviceType").ValueStr);
			DeviceVersionInfo firmwareVersion = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueStr);
			int compositeVersion =0;
			// nur etwas ist bei den puls/niveau/son-Devices der Fall
			switch(subDeviceType.MeasType)
			{
				case ZalvarenSubDeviceId.MeasuringTypes.puls:
				case ZalvarenSubDeviceId.MeasuringTypes.son:
				case ZalvarenSubDeviceId.MeasuringTypes.flex:
					compositeVersion = 3025002;
					break;
				case ZalvarenSubDeviceId.MeasuringTypes.barRel:
				case ZalvarenSubDeviceId.MeasuringTypes.barAbs:
				case ZalvarenSubDeviceId.MeasuringTypes.barDif:
					// The same "150" text comparison as in CheckWhgParameter selects a much lower
					// threshold.
					if(subDeviceType.DeviceTypeNo=="150")
					{
						compositeVersion = 1000000;
					}
					else
					{
						compositeVersion = 3022004;
					}
					break;			
				case ZalvarenSubDeviceId.MeasuringTypes.cap:
					compositeVersion = 1000004;
					break;
				default:
					break;
			}

			return firmwareVersion.Composite>=compositeVersion;
		}
		#endregion

	

		#region (virtuelle) Methoden zur Pr�fung, ob Echo/Falschsignal-Kurve verf�gbar ist        

		/// <summary>
		/// Echo curves are offered only for the flex, puls and son measuring types, decoded from
		/// the passed id rather than from variables.
		/// </summary>
		[DtmFunction("")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public override bool EchoCurveAvailable(string subDeviceTypeId)
        {
            ZalvarenSubDeviceId subDeviceType = new ZalvarenSubDeviceId(subDeviceTypeId);

            return (   subDeviceType.MeasType == ZalvarenSubDeviceId.MeasuringTypes.flex
                    || subDeviceType.MeasType == ZalvarenSubDeviceId.MeasuringTypes.puls
                    || subDeviceType.MeasType == ZalvarenSubDeviceId.MeasuringTypes.son);
        }

		/// <summary>
		/// Returns true for every id; the argument is not evaluated.
		/// </summary>
		[DtmFunction("")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public override bool DtmTrendAvailable(string subDeviceTypeId)
		{
			return true;
		}

		/// <summary>
		/// Also returns true for every id; EchoCurveAvailable is not called here.
		/// </summary>
		[DtmFunction("")]
		[UsedVariables("")]
		[UsedFunctions("EchoCurveAvailable")]
		public override bool ServiceRecordingAvailable(string subDeviceTypeId)
		{
			return true;
		}

		/// <summary>
		/// The false-signal curve is offered for puls and son only, so unlike EchoCurveAvailable it
		/// excludes flex.
		/// </summary>
		[DtmFunction("")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public override bool FalseSignalCurveAvailable(string subDeviceTypeId)
        {
            ZalvarenSubDeviceId subDeviceType = new ZalvarenSubDeviceId(subDeviceTypeId);

            return (   subDeviceType.MeasType == ZalvarenSubDeviceId.MeasuringTypes.puls
                    || subDeviceType.MeasType == ZalvarenSubDeviceId.MeasuringTypes.son);
        }


		#endregion

	}
}
