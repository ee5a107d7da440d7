/*
 * Supplies device-specific option lists, measured-value lists and small lookup helpers for a DTM
 * function class that extends P3FmcwFunctions, overriding several base members and adding new
 * ones. Most methods build a fresh SelectionList of value/text pairs, take each label from
 * arg.Dictionary by text id, attach a BoolFunction condition evaluated with arg to some items, and
 * finish by passing arg.GenerateMaxEnumList to FilterVisibleItems. The bus type, read from a
 * sub-device id built from arg.Context.DeviceTypeId, decides which entries a list gets. The
 * setup-assistant helpers read variables through arg.Variables and map them to strings. None of
 * these methods keeps state between calls; each result is built from arg and inherited helpers.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
	public partial class PulsP4Functions : P3FmcwFunctions
	{
		#region ADDED
		#region FUNCTIONS OVERWRITTEN

		/// <summary>
		/// Builds the display value choices per bus type. The three HART variants share one set, pb
		/// and ff share another, and profinet has its own. Any other bus type leaves the list empty
		/// before filtering.
		/// </summary>
		[DtmFunction("Liste für den Anzeigewert auf Seite Display")]
		[UsedVariables("")]
		[UsedFunctions("CurrentOutput2Visible")]
		[DDExportableList]
		public override SelectionList DisplayMessgroessen(DtmMethodArgument arg)
		{
			SelectionList SL = new SelectionList();

			// The sub-device id decodes arg.Context.DeviceTypeId. Only its BusType is used to
			// choose the entries below.
			var subDevice = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
			var busType = subDevice.BusType;
			var measType = subDevice.MeasType;

			switch (busType)
			{
				case ZalvarenSubDeviceId.BusTypes.hart4L:
				case ZalvarenSubDeviceId.BusTypes.hart2L1:
				case ZalvarenSubDeviceId.BusTypes.hart2L2:
				{
					// Item values are the codes stored for each choice and are not added in
					// ascending order; for example, value 0 is the fourth entry here. The order of
					// the AddExt calls is the order in which entries are added.
					SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("9")));  //Füllstand Füllstand in m
					SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("11")));  //Füllstand Per. Füllstand in m
					SL.Items.AddExt(new SelctionListItem("6", arg.Dictionary.Text("2003")));  //Volumen
					SL.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("8")));  //PV virtual variable       
					SL.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("10")));  //distance         
					SL.Items.AddExt(new SelctionListItem("11", arg.Dictionary.Text("4654")));  //PV-Organisationsnummer
					SL.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("editorC_sId_205")));  //Sd
					// The two current-output entries carry conditions, CurrentOutputVisible and
					// CurrentOutput2Visible, evaluated with arg. Every other HART entry is
					// unconditional.
					SL.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("3502")), new BoolFunction(CurrentOutputVisible), arg); //Current output			
					SL.Items.AddExt(new SelctionListItem("20", arg.Dictionary.Text("editorA_sId_111021_162327")), new BoolFunction(CurrentOutput2Visible), arg); //Current output 2	
					break;
				}

				case ZalvarenSubDeviceId.BusTypes.pb:
				case ZalvarenSubDeviceId.BusTypes.ff:
				{
					// The pb/ff set uses its own text ids for values 1 and 2. It replaces 0 and 3
					// with a single entry valued 10 and adds the three analog-input entries 7 to
					// 9. No entry in this set has a condition.
					SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("editorA_sId_131209_072503")));  // 1. Messwert in %
					SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("editorA_sId_131209_072532")));  // 2. Messwert in m                     
					SL.Items.AddExt(new SelctionListItem("6", arg.Dictionary.Text("2003")));  // Volumen
					SL.Items.AddExt(new SelctionListItem("10", arg.Dictionary.Text("editorA_sId_120705_134732")));  // Distance Wert  
					SL.Items.AddExt(new SelctionListItem("11", arg.Dictionary.Text("4654")));  // PV-Organisationsnummer
					SL.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("editorC_sId_205")));  // Sd
					SL.Items.AddExt(new SelctionListItem("7", arg.Dictionary.Text("editorA_sId_429")));  // Analog Input 1			
					SL.Items.AddExt(new SelctionListItem("8", arg.Dictionary.Text("editorA_sId_430")));  // Analog Input 2			
					SL.Items.AddExt(new SelctionListItem("9", arg.Dictionary.Text("editorA_sId_431")));  // Analog Input 3	
					break;
				}

				case ZalvarenSubDeviceId.BusTypes.profinet:
				{
					SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("9")));  //Füllstand Füllstand in m
					SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("11")));  //Füllstand Per. Füllstand in m
					SL.Items.AddExt(new SelctionListItem("6", arg.Dictionary.Text("2003")));  //Volumen
					SL.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("8")));  //PV virtual variable       
					SL.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("10")));  //distance         
					SL.Items.AddExt(new SelctionListItem("11", arg.Dictionary.Text("4654")));  //PV-Organisationsnummer
					SL.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("editorC_sId_205")));  //Sd
					// Profinet repeats the HART entries without the two current outputs and adds
					// value 29.
					SL.Items.AddExt(new SelctionListItem("29", arg.Dictionary.Text("editorB_sId_230309_151009")));  //Transducer1AndApp (Ultrasonic)     
					break;
				}
			}

			// Filtering comes last so that the conditions attached above are applied together with
			// the GenerateMaxEnumList flag from arg.
			return SL.FilterVisibleItems(arg.GenerateMaxEnumList);
		}

		/// <summary>
		/// Returns the reset choices without any filtering. The item values depend on
		/// arg.GenerateMaxEnumList. With the flag set there is a single entry valued 4; otherwise
		/// there are two entries valued 1004 and 5010, and the first of these uses the same text id
		/// as that single entry.
		/// </summary>
		[DtmFunction("Auswahlmöglichkeiten der verschiedenen möglichen Resets")]
		[UsedVariables("ShippingStateAvailable_IsShippingStateAvailable")]
		[UsedFunctions("")]
		[DDExportableList]
		public override SelectionList ResetSelectionList(DtmMethodArgument arg)
		{
			var SL = new SelectionList();

			if (arg.GenerateMaxEnumList)
			{
				SL.Items.AddExt(new SelctionListItem(4, arg.Dictionary.Text("editorB_sId_210224_064753"))); // Reset to factory set„
			}
			else
			{
				SL.Items.AddExt(new SelctionListItem(1004, arg.Dictionary.Text("editorB_sId_210224_064753"))); // Reset to factory set„
				SL.Items.AddExt(new SelctionListItem(5010, arg.Dictionary.Text("editorA_sId_131001_090346"))); // Delivery status
			}

			return SL;
		}

		/// <summary>
		/// Maps a measured-quantity index to unit choices. An index from 0 to 5 selects a fixed
		/// array of HART unit codes; any other index selects a one-element array. The array is
		/// converted to fieldbus codes and passed through CheckSiLimited. Each remaining code then
		/// becomes an item whose value is the code as text and whose label comes from a UnitList.
		/// </summary>
		[DtmFunction("")]
		[UsedVariables("")]
		[UsedFunctions("CheckSiLimited,UnitList.GetUnitCodeFromHart")]
		public override SelectionList ScalingUnitsList(DtmMethodArgument arg, int messgroesse)
		{
			var SL = new SelectionList();

			int[] UnitArray = new int[1];
			var SubDevice = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);

			switch (messgroesse)
			{
				// Only the length set contains UserDefinedUnitNo, so only index 0 can produce the
				// user-defined entry.
				case 0:    //Lenght                 
					UnitArray = new[] { 251, 39, 57, UserDefinedUnitNo };
					break;
				case 1:    //Mass
					UnitArray = new[] { 61, 62, 63, 60, 64, 65 };
					break;
				case 2:   //Flow
					UnitArray = new[] { 41, 236, 43, 113, 40, 112, 46 };
					break;
				// Example: index 3 starts with the five codes 49, 48, 45, 47, 44. If the
				// conversion and CheckSiLimited keep all of them, the list gets five items in the
				// order of the returned array.
				case 3:   //Speed
					UnitArray = new[] { 49, 48, 45, 47, 44 };
					break;
				case 4:   //Pressure
					UnitArray = new[] { 8, 7, 11, 12, 237, 6, 4, 5, 1, 3, 2, 13 };
					break;
				case 5:   //Volume
					UnitArray = new[] { 24, 17, 138, 25, 73, 28, 131, 19, 29, 80, 81, 82, 22, 16, 136, 235, 23, 26, 15, 130, 27, 132, 133, 134, 135, 137, 18, 30, 31 };
					break;

				// An index outside 0 to 5 still produces a one-element array, which goes through
				// the same conversion and check as the others.
				default:
					UnitArray = new int[1];
					break;
			}

			// Conversion runs before CheckSiLimited, so the SI check sees the converted codes. The
			// loop below walks whatever array these two calls return, using its length.
			UnitArray = HartUnitCodeArrayToFieldbusUnitCodeArray(UnitArray, arg);
			UnitArray = CheckSiLimited(UnitArray, arg);
			// Labels are looked up in the unit table selected by
			// arg.Context.TypeData.UnitTableSelection.
			var unitList = new UnitList(arg.Context.TypeData.UnitTableSelection);

			for (int i = 0; i < UnitArray.Length; i++)
			{
				// The comparison runs on the converted codes, so the dictionary text is used only
				// if UserDefinedUnitNo comes out of both calls unchanged. Any other code goes to
				// unitList.Unit for its label.
				if (UnitArray[i] == UserDefinedUnitNo)
				{
					SL.Items.AddExt(new SelctionListItem(UnitArray[i].ToString(), arg.Dictionary.Text("6359")));  // Benutzerdefiniert
				}
				else
				{
					SL.Items.AddExt(new SelctionListItem(UnitArray[i].ToString(), unitList.Unit(UnitArray[i])));
				}
			}

			return SL;
		}

		/// <summary>
		/// Names the measured values the DTM displays for the current bus type, one MvItemInfo per
		/// variable name. HART, pb, ff and profinet each have their own sequence, and any other bus
		/// type returns an empty list. There is no final filter here, so conditions are checked
		/// with if statements while the list is built.
		/// </summary>
		[DtmFunction("Liste der Messwerte die im DTM angezeigt werden")]
		[UsedVariables("")]
		[UsedFunctions("CurrentOutput2Visible")]
		public override MvItemInfoList MeasValueList(DtmMethodArgument arg)
		{
			var subDevice = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
			var busType = subDevice.BusType;
			var measType = subDevice.MeasType;

			MvItemInfoList list = new MvItemInfoList();

			switch (busType)
			{
				case ZalvarenSubDeviceId.BusTypes.hart4L:
				case ZalvarenSubDeviceId.BusTypes.hart2L1:
				case ZalvarenSubDeviceId.BusTypes.hart2L2:
				{
					// HART lists the distance/height pair with Value2 before Value1, then the
					// proportional and linearised values, the scaled value and reliability.
					list.Items.Add(new MvItemInfo("Level_PhysicalDistanceAndHeightValues_Value2", arg));
					list.Items.Add(new MvItemInfo("Level_PhysicalDistanceAndHeightValues_Value1", arg));
					list.Items.Add(new MvItemInfo("Level_ProportionalValueAndLinValues_Value1", arg));    //Blendet bei Kleinmotornivel die PV um, sonst wird nicht angezeigt in V7F00
					list.Items.Add(new MvItemInfo("Level_ProportionalValueAndLinValues_Value2", arg));    //Blendet bei Kleinmotornivel die PV um, sonst wird nicht angezeigt in V7F00
					list.Items.Add(new MvItemInfo("Level_ScaledValue_Value", arg));
					list.Items.Add(new MvItemInfo("Level_ReliabilityValue_Value", arg));

					/*
                             * For Device Variable Codes above 240...need read-back values
                             */
					list.Items.Add(new MvItemInfo("ElectronicTemperatureValue_Value", arg));
					list.Items.Add(new MvItemInfo("MeasurementRateValue_Value", arg));

					// Power supply, first current output and second current output are each added
					// only when their predicate returns true for arg.
					if (PowerSupplyVisible(arg))
					{
						list.Items.Add(new MvItemInfo("SensorInputVoltage_Value", arg));
					}

					if (CurrentOutputVisible(arg))
					{
						list.Items.Add(new MvItemInfo("MainCurrentValue_Value", arg));
					}

					if (CurrentOutput2Visible(arg))
					{
						list.Items.Add(new MvItemInfo("SecondCurrent_Value_Value", arg));
					}

					break;
				}

				case ZalvarenSubDeviceId.BusTypes.pb:
				{
					// pb starts with the PA transducer block values. It shares Value2,
					// reliability, temperature, rate and the optional voltage with HART, but adds
					// no current-output values.
					list.Items.Add(new MvItemInfo("PA_TB1_SecondaryValue1_Value", arg));
					list.Items.Add(new MvItemInfo("PA_TB1_PrimaryValue_Value", arg));
					list.Items.Add(new MvItemInfo("Level_PhysicalDistanceAndHeightValues_Value2", arg));
					list.Items.Add(new MvItemInfo("PA_TB1_SecondaryValue2_Value", arg));

					list.Items.Add(new MvItemInfo("Level_ReliabilityValue_Value", arg));

					/*
                             * For Device Variable Codes above 240...need read-back values
                             */
					list.Items.Add(new MvItemInfo("ElectronicTemperatureValue_Value", arg));
					list.Items.Add(new MvItemInfo("MeasurementRateValue_Value", arg));

					if (PowerSupplyVisible(arg))
					{
						list.Items.Add(new MvItemInfo("SensorInputVoltage_Value", arg));
					}

					break;
				}

				case ZalvarenSubDeviceId.BusTypes.ff:
				{
					// ff follows the same pattern as pb, using the FF transducer block names.
					list.Items.Add(new MvItemInfo("FF_TB1_SecondaryValue1_Value", arg));
					list.Items.Add(new MvItemInfo("FF_TB1_PrimaryValue_Value", arg));
					list.Items.Add(new MvItemInfo("Level_PhysicalDistanceAndHeightValues_Value2", arg));
					list.Items.Add(new MvItemInfo("FF_TB1_SecondaryValue2_Value", arg));
					list.Items.Add(new MvItemInfo("Level_ReliabilityValue_Value", arg));

					/*
                             * For Device Variable Codes above 240...need read-back values
                             */
					list.Items.Add(new MvItemInfo("ElectronicTemperatureValue_Value", arg));
					list.Items.Add(new MvItemInfo("MeasurementRateValue_Value", arg));

					// For ff the sensor input voltage is added without a PowerSupplyVisible check.
					list.Items.Add(new MvItemInfo("SensorInputVoltage_Value", arg));

					break;
				}



				case ZalvarenSubDeviceId.BusTypes.profinet:
				{
					list.Items.Add(new MvItemInfo("Level_PhysicalDistanceAndHeightValues_Value2", arg));
					list.Items.Add(new MvItemInfo("Level_PhysicalDistanceAndHeightValues_Value1", arg));
					list.Items.Add(new MvItemInfo("Level_ProportionalValueAndLinValues_Value1", arg));    //Blendet bei Kleinmotornivel die PV um, sonst wird nicht angezeigt in V7F00
					list.Items.Add(new MvItemInfo("Level_ProportionalValueAndLinValues_Value2", arg));    //Blendet bei Kleinmotornivel die PV um, sonst wird nicht angezeigt in V7F00
					list.Items.Add(new MvItemInfo("Level_ScaledValue_Value", arg));
					list.Items.Add(new MvItemInfo("Level_ReliabilityValue_Value", arg));
					list.Items.Add(new MvItemInfo("ElectronicTemperatureValue_Value", arg));
					list.Items.Add(new MvItemInfo("MeasurementRateValue_Value", arg));

					if (PowerSupplyVisible(arg))
					{
						list.Items.Add(new MvItemInfo("SensorInputVoltage_Value", arg));
					}

					// Profinet adds the APL signal-to-noise value unconditionally, after the
					// optional voltage.
					list.Items.Add(new MvItemInfo("APL_SignalNoiseRatioValue_Value", arg));

					break;
				}
			}

			return list;
		}

		/// <summary>
		/// Builds a bit-coded selection list of the values the trend recorder can store. Each item
		/// value is a single bit of the TrendRecordedValues mask, matching the Bit(n, value, ...)
		/// conditions quoted beside the items. Each label comes from TrendRecordedValuesTextId for
		/// the same bit, so label and bit stay paired.
		/// </summary>
		[DtmFunction("Messwertspeicher: Auswahl Messwerte")]
		[UsedVariables("")]
		[UsedFunctions("IsHartDevice,TrendRecordedValuesTextId,CurrentOutput2Visible")]
		[DDExportableList]
		public override SelectionList TrendRecordedValuesList(DtmMethodArgument arg)
		{
			// The bus type decides only whether the analog-input bits are offered.
			var SubDevice = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
			var busType = SubDevice.BusType;

			var SL = new SelectionList();
			// The values are distinct single bits, so a combination of entries is their sum. For
			// example, 4 (bit 2) plus 8 (bit 3) gives 12, and 268435456 is bit 28, as its quoted
			// Bit(28, ...) condition shows.
			SL.BitEnum = true;
			SL.Size = "2";

			//	Name="TrendRecordedValues_EnvelopeCurveValue_Value">										
			SL.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text(TrendRecordedValuesTextId(4, arg)))); //				<ItemInformation VisibilityCondition="Bit(1,4,TrendRecordedValues)">	
																											//	Name="FirstPrimaryVariable_Value">
			SL.Items.AddExt(new SelctionListItem("8", arg.Dictionary.Text(TrendRecordedValuesTextId(8, arg)))); //				<ItemInformation VisibilityCondition="Bit(0,8,TrendRecordedValues)">	
																											//	TrendRecordedValues_TemperatureValue_Value" BlockName="TrendRecordedValues_MeasuredValues">
			SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text(TrendRecordedValuesTextId(2, arg)))); //				<ItemInformation VisibilityCondition="Bit(1,2,TrendRecordedValues)">	
																											//	TrendRecordedValues_MeasurementRateValue_Value" BlockName="TrendRecordedValues_MeasuredValues">
			SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text(TrendRecordedValuesTextId(1, arg)))); //				<ItemInformation VisibilityCondition="Bit(0,1,TrendRecordedValues)">		
			// Items built with a BoolFunction keep the condition that the quoted And(...) notes
			// express. That covers ScalingValueVisible here and, further down, PowerSupplyVisible,
			// CurrentOutputVisible, CurrentOutput2Visible and ProfinetVisible. The other items
			// depend only on their bit.
			SL.Items.AddExt(new SelctionListItem("16", arg.Dictionary.Text(TrendRecordedValuesTextId(16, arg))), new BoolFunction(ScalingValueVisible), arg); //				<ItemInformation VisibilityCondition="And(Bit(0,16,TrendRecordedValues),ScalingValueVisible())">
																												  //	Name="TrendRecordedValues_SignalToNoiseRatioValue_Value" BlockName="TrendRecordedValues_MeasuredValues">
			SL.Items.AddExt(new SelctionListItem("512", arg.Dictionary.Text(TrendRecordedValuesTextId(512, arg)))); //				<ItemInformation VisibilityCondition="Bit(1,512,TrendRecordedValues)">	
																												 //	Name="TrendRecordedValues_ThresholdValue_Value" BlockName="TrendRecordedValues_MeasuredValues">
			SL.Items.AddExt(new SelctionListItem("1024", arg.Dictionary.Text(TrendRecordedValuesTextId(1024, arg)))); //				<ItemInformation VisibilityCondition="Bit(1,1024,TrendRecordedValues)">	
																												  //	Name="TrendRecordedValues_SignalPowerValue_Value" BlockName="TrendRecordedValues_MeasuredValues">   
			SL.Items.AddExt(new SelctionListItem("268435456", arg.Dictionary.Text(TrendRecordedValuesTextId(268435456, arg))), new BoolFunction(PowerSupplyVisible), arg);   //				<ItemInformation VisibilityCondition="And(Bit(28,268435456,TrendRecordedValues),PowerSupplyVisible())">		

			//	Fieldbus
			//	    Name="TrendRecordedValues_Analog_1_PrimaryValue_Value" BlockName="TrendRecordedValues_MeasuredValues">
			//      Name="TrendRecordedValues_Analog_2_PrimaryValue_Value" BlockName="TrendRecordedValues_MeasuredValues">
			//      Name="TrendRecordedValues_Analog_3_PrimaryValue_Value" BlockName="TrendRecordedValues_MeasuredValues">

			if (busType == ZalvarenSubDeviceId.BusTypes.pb || busType == ZalvarenSubDeviceId.BusTypes.ff)
			{
				// The analog-input bits 64, 128 and 256 are added only for pb and ff. This is
				// decided by the bus-type test when the list is built, not by a predicate.
				SL.Items.AddExt(new SelctionListItem("64", arg.Dictionary.Text(TrendRecordedValuesTextId(64, arg))));      // Analog_1_PrimaryValue
				SL.Items.AddExt(new SelctionListItem("128", arg.Dictionary.Text(TrendRecordedValuesTextId(128, arg))));    // Analog_2_PrimaryValue
				SL.Items.AddExt(new SelctionListItem("256", arg.Dictionary.Text(TrendRecordedValuesTextId(256, arg))));    // Analog_3_PrimaryValue
			}

			//    Name="TrendRecordedValues_MainCurrentValue_Value">
			SL.Items.AddExt(new SelctionListItem("32", arg.Dictionary.Text(TrendRecordedValuesTextId(32, arg))), new BoolFunction(CurrentOutputVisible), arg);  //                <ItemInformation VisibilityCondition="And(Bit(5,32,TrendRecordedValues),CurrentOutputVisible())">

			//	Name="TrendRecordedValues_SecondCurrentValue_Value">										
			SL.Items.AddExt(new SelctionListItem("524288", arg.Dictionary.Text(TrendRecordedValuesTextId(524288, arg))), new BoolFunction(CurrentOutput2Visible), arg); //				<ItemInformation VisibilityCondition="And(Bit(19,524288,TrendRecordedValues),CurrentOutput2Visible())">

			// Controller - Profinet IO	
			//    Name="TrendRecordedValues_PNAPL_ScaledSignalToNoiseRatioValue_Value" BlockName="TrendRecordedValues_MeasuredValues">
			SL.Items.AddExt(new SelctionListItem("536870912", arg.Dictionary.Text(TrendRecordedValuesTextId(536870912, arg))), new BoolFunction(ProfinetVisible), arg);//				<ItemInformation VisibilityCondition="And(Bit(29,536870912,TrendRecordedValues),ProfinetVisible())">


			// Filtering comes last so that every conditional item, including the profinet one, is
			// judged against arg.
			return SL.FilterVisibleItems(arg.GenerateMaxEnumList);
		}

		/// <summary>
		/// Returns a comma-separated list of change-counter variable names for the bus type. Every
		/// branch starts with the same four counters and ends with the name from
		/// GetParNameEchoStorageComparisonEchoCurveTime_s. pb and ff also add the revision data of
		/// three function blocks and one transducer block. Example for HART: four names, a comma,
		/// then that echo-curve name, with no trailing comma. A bus type that matches no branch
		/// yields an empty string.
		/// </summary>
		[DtmFunction("")]
		[UsedVariables("")]
		[UsedFunctions("IsHartDevice")]
		public override string GetChangeCounterList(DtmMethodArgument arg)
		{
			ZalvarenSubDeviceId ZalvarenSubDeviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);

			// pb is tested first, then IsHartDevice, then ff, then profinet. The first match
			// returns.
			if (ZalvarenSubDeviceId.BusType == ZalvarenSubDeviceId.BusTypes.pb)
			{
				return
					"ChangeCounterCustomerParameter," +
					"ChangeCounterFalseSignalAdministrator," +
					"ChangeCounterLinTable," +
					"ChangeCounterLabParameter," +
					"PA_FB1_StRev_Data," +
					"PA_FB2_StRev_Data," +
					"PA_FB3_StRev_Data," +
					"PA_TB1_StRev_Data" +
					"," + GetParNameEchoStorageComparisonEchoCurveTime_s();
			}
			else if (ZalvarenSubDeviceId.IsHartDevice())
			{
				return
					"ChangeCounterCustomerParameter," +
					"ChangeCounterFalseSignalAdministrator," +
					"ChangeCounterLinTable," +
					"ChangeCounterLabParameter" +
					"," + GetParNameEchoStorageComparisonEchoCurveTime_s();
			}
			else if (ZalvarenSubDeviceId.BusType == ZalvarenSubDeviceId.BusTypes.ff)
			{
				return
					"ChangeCounterCustomerParameter," +
					"ChangeCounterFalseSignalAdministrator," +
					"ChangeCounterLinTable," +
					"ChangeCounterLabParameter," +
					"FF_FB1_StRev_Data," +
					"FF_FB2_StRev_Data," +
					"FF_FB3_StRev_Data," +
					"FF_TB1_StRev_Data" +
					"," + GetParNameEchoStorageComparisonEchoCurveTime_s();
			}
			else if (ZalvarenSubDeviceId.BusType == ZalvarenSubDeviceId.BusTypes.profinet)
			{
				return
					"ChangeCounterCustomerParameter," +
					"ChangeCounterFalseSignalAdministrator," +
					"ChangeCounterLinTable," +
					"ChangeCounterLabParameter" +
					"," + GetParNameEchoStorageComparisonEchoCurveTime_s();
			}
			else
				return "";
		}

		/// <summary>
		/// Three fixed modes, values 0 to 2, with no conditions and no filtering.
		/// </summary>
		[DtmFunction("")]
		[UsedVariables("")]
		[UsedFunctions("")]
		[DDExportableList]
		public override SelectionList EchoLossDetection_ModeList(DtmMethodArgument arg)
		{
			var SL = new SelectionList();

			SL.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("editorA_sId_120109_100222")));
			SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("editorA_sId_120516_112200")));
			SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("editorA_sId_120516_112241")));
			return SL;
		}

		#endregion

		#region NEWLY ADDED FUNCTIONS

		/// <summary>
		/// Builds the linearisation choices. Values 0 and 128 have no condition. Entries 1, 2, 5, 6
		/// and 8 carry ApplicationLiquidsVisible, and 12, 11 and 13 carry ApplicationSolidsVisible.
		/// </summary>
		[UsedVariables("")]
		[UsedFunctions("ApplicationLiquidsVisible,ApplicationSolidsVisible")]
		[DtmFunction("Auswahlmöglichkeiten des Linearisierungstyps")]
		[DDExportableList]
		public override SelectionList Linearisierung(DtmMethodArgument arg)
		{
			SelectionList SL = new SelectionList();

			SL.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("3003")));       // Linear
			SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("3004")), new BoolFunction(this.ApplicationLiquidsVisible), arg);       // Silo appr.
			SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("1039")), new BoolFunction(this.ApplicationLiquidsVisible), arg);       // Horizontal cylintric
			SL.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("11072")), new BoolFunction(this.ApplicationLiquidsVisible), arg);       // Customer specific 1
			SL.Items.AddExt(new SelctionListItem("6", arg.Dictionary.Text("11062")), new BoolFunction(this.ApplicationLiquidsVisible), arg);       // Customer specific 2

			SL.Items.AddExt(new SelctionListItem("8", arg.Dictionary.Text("3014")), new BoolFunction(this.ApplicationLiquidsVisible), arg);       // Vessel

			// 12 is added before 11, so the solids entries are not added in numeric order.
			SL.Items.AddExt(new SelctionListItem("12", arg.Dictionary.Text("editorA_sId_140122_114009")), new BoolFunction(this.ApplicationSolidsVisible), arg);  // Cone
			SL.Items.AddExt(new SelctionListItem("11", arg.Dictionary.Text("editorA_sId_140122_114023")), new BoolFunction(this.ApplicationSolidsVisible), arg);  // Silo
			SL.Items.AddExt(new SelctionListItem("13", arg.Dictionary.Text("editorA_sId_243")), new BoolFunction(this.ApplicationSolidsVisible), arg);

			SL.Items.AddExt(new SelctionListItem("128", arg.Dictionary.Text("3007")));          // Table

			return SL.FilterVisibleItems(arg.GenerateMaxEnumList);
		}

		/// <summary>
		/// Three fixed medium choices, values 0 to 2, returned unfiltered.
		/// </summary>
		[DtmFunction("Auswahlmöglichkeit für das verwendete Medium bei Flüssigkeit")]
		[UsedVariables("")]
		[UsedFunctions("")]
		[DDExportableList]
        public override SelectionList MediumLiquids(DtmMethodArgument arg)
        {
			SelectionList SL = new SelectionList();
			SL.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("editorB_sId_210713_081953")));  // Standard
			SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("editorB_sId_210713_082342")));  // LPG
			SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("editorB_sId_210713_082417")));  // Ammonia
			return SL;
		}


        /// <summary>
        /// Same values and texts as DeviceVariableCodeList, but 5, 14 and 24 are gated by IsNotSIL.
        /// Entry 25 uses PowerSupplyPvVisible instead of PowerSupplyVisible. This is a new public
        /// method, not an override.
        /// </summary>
        [DtmFunction("Auswahlmöglichkeit für die HART-Variable: Primary Value PV")]
        [UsedVariables("")]
        [UsedFunctions("IsNotSIL")]
        [DDExportableList]
        public SelectionList DeviceVariableCodeListPv(DtmMethodArgument arg)
        {
            SelectionList SL = new SelectionList();

            // Values are device variable codes. Here the Volume text is valued 4 and the
            // editorC_sId_205 text 14, whereas DisplayMessgroessen uses 6 and 5 for the same
            // texts.
            SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("9")));	// distance          
            SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("11")));	// distance
            SL.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("2003")));	// Volume
            SL.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("8")));	// PV virtual variable
            SL.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("10")));	// distance
            SL.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("4654")), new BoolFunction(this.IsNotSIL), arg); // PV-Organisationsnummer
            SL.Items.AddExt(new SelctionListItem("14", arg.Dictionary.Text("editorC_sId_205")), new BoolFunction(this.IsNotSIL), arg);		//Sd
            SL.Items.AddExt(new SelctionListItem("24", arg.Dictionary.Text("editorB_sId_180320_102912")), new BoolFunction(this.IsNotSIL), arg); // Velocity
            SL.Items.AddExt(new SelctionListItem("25", arg.Dictionary.Text("editorB_sId_180320_103307")), new BoolFunction(this.PowerSupplyPvVisible), arg); // Sensor input voltage
 
            return SL.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

		/// <summary>
		/// Lists the HART device variables. Only the sensor input voltage (25) has a condition,
		/// PowerSupplyVisible.
		/// </summary>
		[DtmFunction("Auswahlmöglichkeit für die HART-Variablen")]
		[UsedVariables("")]
		[UsedFunctions("PowerSupplyVisible")]
		[DDExportableList]
		public override SelectionList DeviceVariableCodeList(DtmMethodArgument arg)
		{
			SelectionList SL = new SelectionList();

			SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("9")));	// distance          
			SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("11")));	// distance
			SL.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("2003")));	// Volume
			SL.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("8")));	// PV virtual variable
			SL.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("10")));	// distance
			SL.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("4654"))); // PV-Organisationsnummer
			SL.Items.AddExt(new SelctionListItem("14", arg.Dictionary.Text("editorC_sId_205")));		//Sd
			SL.Items.AddExt(new SelctionListItem("24", arg.Dictionary.Text("editorB_sId_180320_102912"))); // Velocity
			SL.Items.AddExt(new SelctionListItem("25", arg.Dictionary.Text("editorB_sId_180320_103307")), new BoolFunction(this.PowerSupplyVisible), arg); // Sensor input voltage

			return SL.FilterVisibleItems(arg.GenerateMaxEnumList);
		}

		/// <summary>
		/// Returns LinarizationCurve_CurveType as a string, except that curve type "0" combined
		/// with Application_MediumType 1 becomes "100". Example: curve "0" with medium 1 gives
		/// "100". Curve "0" with medium 0, or curve "8" with medium 1, pass through unchanged.
		/// </summary>
		[DtmFunction("")]
		[UsedVariables("LinarizationCurve_CurveType")]
		[UsedFunctions("")]
		public string GetLinearizationTypeNo(DtmMethodArgument arg)
		{
			string value = arg.Variables.GetVariable("LinarizationCurve_CurveType").ValueStr;

			// The comparison is on the string form, so only the exact text "0" triggers the
			// mapping.
			if (value == "0" && arg.Variables.GetVariable("Application_MediumType").ValueInt == 1)
			{
				value = "100";
			}

			return value;
		}

		/// <summary>
		/// Returns SetupAssist_FunctionTestMode as text. GetSetupAssistTestCheck below returns the
		/// same variable.
		/// </summary>
		[DtmFunction("Bild für die Seite 'Bewertung der Echokurvenqualität' im Inbetriebnahmeassistenten")]
		[UsedVariables("SetupAssist_FunctionTestMode")]
		[UsedFunctions("")]
		public string GetSetupAssistTestInfo(DtmMethodArgument arg)
		{
			return arg.Variables.GetVariable("SetupAssist_FunctionTestMode").ValueStr;
		}

		/// <summary>
		/// Gives the same result as GetSetupAssistTestInfo, reading the variable again on each
		/// call.
		/// </summary>
		[DtmFunction("Bild für die Seite 'Bewertung der Echokurvenqualität' im Inbetriebnahmeassistenten")]
		[UsedVariables("SetupAssist_FunctionTestMode")]
		[UsedFunctions("")]
		public string GetSetupAssistTestCheck(DtmMethodArgument arg)
		{
			return arg.Variables.GetVariable("SetupAssist_FunctionTestMode").ValueStr;
		}

		/// <summary>
		/// Returns SetupAssist_ChangeValueSelection as text, without any mapping.
		/// </summary>
		[DtmFunction("Bild für die Seite 'Schaltpunkt unterhalb/oberhalb anfahren' im Inbetriebnahmeassistenten")]
		[UsedVariables("SetupAssist_ChangeValueSelection")]
		[UsedFunctions("")]
		public string GetSetupAssistChangeValueSelection(DtmMethodArgument arg)
		{
			return arg.Variables.GetVariable("SetupAssist_ChangeValueSelection").ValueStr;
		}

		/// <summary>
		/// Maps SetupAssist_RangeSelection 1 to 5 onto curve numbers "2" to "6", but only when the
		/// check variable for that range equals 1. In every other case the result is an empty
		/// string. Example: selection 3 with SetupAssist_InRangeMiddleCheck 1 gives "4"; with that
		/// check at 0 it gives "".
		/// </summary>
		[DtmFunction("Echokurve speichern nach angefahrenem Füllstand")]
		[UsedVariables("SetupAssist_RangeSelection,SetupAssist_AboveRangeCheck,SetupAssist_InRangeUpperCheck,SetupAssist_InRangeMiddleCheck,SetupAssist_InRangeLowerCheck,SetupAssist_BelowRangeCheck")]
		[UsedFunctions("")]
		public string GetSetupAssistRangeValueCurveNo(DtmMethodArgument arg)
		{
			string value = "";

			// Only the check variable of the selected range is read; the other checks have no
			// effect on the result.
			switch (arg.Variables.GetVariable("SetupAssist_RangeSelection").ValueInt)
			{
				case 1: // Measuring range below the distance of not calibrated TB
					if (arg.Variables.GetVariable("SetupAssist_AboveRangeCheck").ValueInt == 1)
					{
						value = "2";
					}
					break;
				case 2: // Measuring range in the upper third (Close behind TB)
					if (arg.Variables.GetVariable("SetupAssist_InRangeUpperCheck").ValueInt == 1)
					{
						value = "3";
					}
					break;
				case 3: // Measuring range in the midth
					if (arg.Variables.GetVariable("SetupAssist_InRangeMiddleCheck").ValueInt == 1)
					{
						value = "4";
					}
					break;
				case 4: // Measuring range in the lower third
					if (arg.Variables.GetVariable("SetupAssist_InRangeLowerCheck").ValueInt == 1)
					{
						value = "5";
					}
					break;
				case 5: // Measuring range above the distance of spray pipe mounting
					if (arg.Variables.GetVariable("SetupAssist_BelowRangeCheck").ValueInt == 1)
					{
						value = "6";
					}
					break;
			}

			return value;
		}

		/// <summary>
		/// Follows the same scheme for switch points. Selection 1 gives "2" when
		/// SetupAssist_SwitchPointBelowCheck is 1, and selection 2 gives "3" when
		/// SetupAssist_SwitchPointAboveCheck is 1. Anything else gives an empty string.
		/// </summary>
		[DtmFunction("Echokurve speichern nach angefahrenem Schaltpunkt")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public string GetSetupAssistSwitchPointCurveNo(DtmMethodArgument arg)
		{
			string value = "";

			switch (arg.Variables.GetVariable("SetupAssist_SwitchPointSelection").ValueInt)
			{
				case 1: // Measuring range below the distance of not calibrated TB
					if (arg.Variables.GetVariable("SetupAssist_SwitchPointBelowCheck").ValueInt == 1)
					{
						value = "2";
					}
					break;
				case 2: // Measuring range in the upper third (Close behind TB)
					if (arg.Variables.GetVariable("SetupAssist_SwitchPointAboveCheck").ValueInt == 1)
					{
						value = "3";
					}
					break;
			}

			return value;
		}

		/// <summary>
		/// Two fixed answers, values 1 and 2, unfiltered.
		/// </summary>
		[DtmFunction("Auswahlmöglichkeit für eine unterbrochene Funktionsprüfung (Erstinbetriebnahmeassistent)")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public SelectionList SetupAssistFunctionTestCheckList(DtmMethodArgument arg)
		{
			var SL = new SelectionList();

			SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("editorB_sId_210825_115525")));      // Still in the alarm state
			SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("editorB_sId_210825_115608")));      // The alarm state is no longer present
			return SL;
		}

		/// <summary>
		/// Test-mode choices: 1 and 2 depend on FunctionTestModeEmptyVisible and
		/// FunctionTestModeFilledVisible, while 3 has no condition.
		/// </summary>
		[DtmFunction("Auswahlmöglichkeit für das Prüfverfahren für die Funktionsprüfung (Erstinbetriebnahmeassistent)")]
		[UsedVariables("")]
		[UsedFunctions("FunctionTestModeEmptyVisible,FunctionTestModeFilledVisible")]
		public SelectionList SetupAssistFunctionTestModeList(DtmMethodArgument arg)
		{
			var SL = new SelectionList();

			SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("editorB_sId_210826_104814")), new BoolFunction(this.FunctionTestModeEmptyVisible), arg);     // Empty tank
			SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("editorB_sId_210831_080644")), new BoolFunction(this.FunctionTestModeFilledVisible), arg);  // Filled tank
			SL.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("editorB_sId_210826_105411")));  // Func. test without changing of the level

			return SL.FilterVisibleItems(arg.GenerateMaxEnumList);
		}

		/// <summary>
		/// Two fixed result choices, values 1 and 2, unfiltered.
		/// </summary>
		[DtmFunction("Bewertung der Echokurvenqualität (offline momentan notwendig)")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public SelectionList SetupAssistFunctionTestResultList(DtmMethodArgument arg)
		{
			var SL = new SelectionList();

			SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("EditorC_sId_510")));      // After the test to be carried out manually an errorless DTM
			SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("editorB_sId_180926_111456"))); // Error exists in all cases
			return SL;
		}

		/// <summary>
		/// Three fixed choices, values 1 to 3, unfiltered.
		/// </summary>
		[DtmFunction("Messung mit Anfahren: Auswahl der Betriebsart der Prüfung")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public SelectionList SetupAssistChangeValueSelectionList(DtmMethodArgument arg)
		{
			var SL = new SelectionList();

			SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("editorB_sId_210913_134019")));      // Simulating the level
			SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("editorB_sId_210913_134053"))); // Switch point and fail-safe mode below
			SL.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("editorB_sId_210913_134144"))); // Switch point and fail-safe mode above
			return SL;
		}

		/// <summary>
		/// Lists the two switch points, values 1 and 2, and appends a marker text to each one whose
		/// check variable is 1. When SetupAssist_ChangeValueSelection is 1, the entry valued 1 is
		/// added first; for any other value, the entry valued 2 comes first. Example: selection 2
		/// with only SetupAssist_SwitchPointBelowCheck set gives item 2 plain, then item 1 with the
		/// marker.
		/// </summary>
		[DtmFunction("Messung mit Anfahren: Anfahren des Schaltpunktes")]
		[UsedVariables("SetupAssist_SwitchPointBelowCheck,SetupAssist_SwitchPointAboveCheck")]
		[UsedFunctions("")]
		public SelectionList SetupAssistSwitchPointSelectionList(DtmMethodArgument arg)
		{
			var SL = new SelectionList();

			var info = "    ---  " + arg.Dictionary.Text("editorB_sId_210914_085019"); // Last adjusted
			// The marker starts with a newline, so it follows the switch-point text after a line
			// break.
			info = "\n" + arg.Dictionary.Text("editorB_sId_210914_085019"); // Last adjusted


			// Only this selection value changes the order; the texts and the marker rule are
			// identical in both branches.
			if (arg.Variables.GetVariable("SetupAssist_ChangeValueSelection").ValueInt == 1) // Simulating the level: Switch point below
			{
				if (arg.Variables.GetVariable("SetupAssist_SwitchPointBelowCheck").ValueInt == 1) // This switch point has been adjusted
				{
					SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("editorB_sId_210913_140439") + info)); // Switch point below + Last adjusted
				}
				else
				{
					SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("editorB_sId_210913_140439"))); // Switch point below
				}

				if (arg.Variables.GetVariable("SetupAssist_SwitchPointAboveCheck").ValueInt == 1) // This switch point has been adjusted
				{
					SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("editorB_sId_210913_140509") + info)); // Switch point above + Last adjusted
				}
				else
				{
					SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("editorB_sId_210913_140509"))); // Switch point above
				}
			}
			else
			{
				// These are the same two entries as in the branch above, added in reverse order.
				if (arg.Variables.GetVariable("SetupAssist_SwitchPointAboveCheck").ValueInt == 1) // This switch point has been adjusted
				{
					SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("editorB_sId_210913_140509") + info)); // Switch point above + Last adjusted
				}
				else
				{
					SL.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("editorB_sId_210913_140509"))); // Switch point above
				}

				if (arg.Variables.GetVariable("SetupAssist_SwitchPointBelowCheck").ValueInt == 1) // This switch point has been adjusted
				{
					SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("editorB_sId_210913_140439") + info)); // Switch point below + Last adjusted
				}
				else
				{
					SL.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("editorB_sId_210913_140439"))); // Switch point below
				}
			}

			return SL;
		}



		#endregion
		#endregion
	}
}
