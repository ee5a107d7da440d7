/*
 * Keeps the flow, totalizer, application and display settings of a device instance consistent with
 * each other, and supplies the unit lists, format lists, parameter names and import checks that
 * the runtime asks for. The PostEdit methods share one pattern. Each reads the current value of an
 * instance variable and looks it up in a selection list built by another list function. When the
 * value is missing, it writes a fallback and flags the variable with SetOfflineChanged. Most unit
 * codes are written as HART codes and passed through UnitList.GetUnitCodeFromHart or
 * GetUnitCodeFromHartList to get the code of the active unit table before they are stored or
 * returned. CheckImportData compares the current instance with the imported variables item by item
 * and returns false when any item is marked as an error.
 */
using System;
using System.Collections;

// Common Runtime Files
using ZALVAREN.EddDtmSuite.Runtime;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
	public partial class P3BarFunctions : P3Functions
	{
		#region Einmalige Ausführung von Funktionen
		/// <summary>
		/// PostEdit-Funktion zum Setzen der DeviceUnits_FlowUnit mit Berücksichtigung von UserDefinedUnit für Vegamag
		/// </summary>
		[DtmFunction("")]
		[UsedVariables("DeviceUnits_FlowUnit,FlowUnitGroupSel,ConfigTotalizer1_Unit,ConfigTotalizer2_Unit,UserDefinedUnitFlow_BaseUnit")]
		[UsedFunctions("FlowUnitList")]
		public void PostEditFlowUnitGroup(DtmMethodArgument arg)
		{
			SelectionList lstFlowUnit = new SelectionList();
			lstFlowUnit = FlowUnitList(arg);

			// The flow unit is reset to the first entry of FlowUnitList on every call, without
			// checking whether the old unit is still valid; the list must hold at least one item
			// or Items[0] throws.
			arg.Variables.GetVariable("DeviceUnits_FlowUnit").ValueInt = lstFlowUnit.Items[0].NumValue;
			arg.Variables.GetVariable("DeviceUnits_FlowUnit").SetOfflineChanged();

			// The three group checks are separate ifs on the same value. A group value that
			// matches none of them leaves both totalizer units as they were, though they are still
			// flagged as changed at the end.
			if (arg.Variables.GetVariable("FlowUnitGroupSel").ValueInt == (int)FLUnitGroup.MedienAbhaengige)
			{
				// Summenzähler-Einheit auf Masseneinheit ändern wenn ZalvarenMag aktiviert wurde
				arg.Variables.GetVariable("ConfigTotalizer1_Unit").ValueInt = UnitList.GetUnitCodeFromHart(60, arg.Context);
				arg.Variables.GetVariable("ConfigTotalizer2_Unit").ValueInt = UnitList.GetUnitCodeFromHart(60, arg.Context);
				// Grundeinheit für ZalvarenMag fix auf 73 setzen
				arg.Variables.GetVariable("UserDefinedUnitFlow_BaseUnit").ValueInt = UnitList.GetUnitCodeFromHart(73, arg.Context);
				arg.Variables.GetVariable("UserDefinedUnitFlow_BaseUnit").SetOfflineChanged();
			}
			if (arg.Variables.GetVariable("FlowUnitGroupSel").ValueInt == (int)FLUnitGroup.Benutzerdefinierbare)
			{
				// Summenzähler-Einheit auf Volumeneinheit ändern wenn ZalvarenMag deaktiviert wurde
				arg.Variables.GetVariable("ConfigTotalizer1_Unit").ValueInt = UnitList.GetUnitCodeFromHart(112, arg.Context);
				arg.Variables.GetVariable("ConfigTotalizer2_Unit").ValueInt = UnitList.GetUnitCodeFromHart(112, arg.Context);
				arg.Variables.GetVariable("UserDefinedUnitFlow_BaseUnit").ValueInt = UnitList.GetUnitCodeFromHart(28, arg.Context);
				arg.Variables.GetVariable("UserDefinedUnitFlow_BaseUnit").SetOfflineChanged();
			}
			if (arg.Variables.GetVariable("FlowUnitGroupSel").ValueInt == (int)FLUnitGroup.AlleEinheiten)
			{
				// Summenzähler-Einheit auf einen Standartwert zurückstellen
				arg.Variables.GetVariable("ConfigTotalizer1_Unit").ValueInt = UnitList.GetUnitCodeFromHart(251, arg.Context);
				arg.Variables.GetVariable("ConfigTotalizer2_Unit").ValueInt = UnitList.GetUnitCodeFromHart(251, arg.Context);
			}
			// Both totalizer units are flagged on every call, including when no group branch ran.
			arg.Variables.GetVariable("ConfigTotalizer1_Unit").SetOfflineChanged();
			arg.Variables.GetVariable("ConfigTotalizer2_Unit").SetOfflineChanged();
		}
		#endregion


		#region Live-List-Funktionen
		/// <summary>
		/// Ermittelt die Einheitengruppe aus der aktuellen Durchflusseinheit und setzt FlowUnitGroupSel; liefert immer true
		/// </summary>
		[DtmFunction("")]
		[UsedVariables("DeviceUnits_FlowUnit,UserDefinedUnitFlow_BaseUnit,FlowUnitGroupSel")]
		[UsedFunctions("FlowUnitGroup")]
		public virtual bool SetFlowUnitGroupSel(DtmMethodArgument arg)
		{
			int AktuelleEinheit = 0;
			int Messgroesse = 0;
			// The group is found by searching the group lists for the stored flow unit;
			// Messgroesse keeps its initial 0 when nothing matches.
			AktuelleEinheit = arg.Variables.GetVariable("DeviceUnits_FlowUnit").ValueInt;
			// HART code 244 is compared after conversion to the active table. For that code no
			// group list is searched, and the group is derived from the user-defined base unit
			// instead.
			if (AktuelleEinheit != UnitList.GetUnitCodeFromHart(244, arg.Context)) // user specific
			{
				SelectionList lstFlowUnitGroup = new SelectionList();
				// The loop walks every enum value from MedienAbhaengige up to
				// Benutzerdefinierbare, so it relies on their numeric order. If a unit appears in
				// more than one list, the last group searched wins, because the inner loop does
				// not stop on a match.
				for (int i = (int)FLUnitGroup.MedienAbhaengige; i <= (int)FLUnitGroup.Benutzerdefinierbare; i++)
				{
					lstFlowUnitGroup = FlowUnitGroup(arg, i);
					for (int j = 0; j < lstFlowUnitGroup.Items.Count; j++)
					{
						if (AktuelleEinheit == lstFlowUnitGroup.Items[j].NumValue)
						{
							Messgroesse = i;
						}
					}
				}
			}
			else
			{
				// Example: a base unit equal to the converted code 73, as written by
				// PostEditFlowUnitGroup for MedienAbhaengige, yields that group; any other base
				// unit yields Benutzerdefinierbare.
				if (arg.Variables.GetVariable("UserDefinedUnitFlow_BaseUnit").ValueInt == UnitList.GetUnitCodeFromHart(73, arg.Context))
				{
					Messgroesse = (int)FLUnitGroup.MedienAbhaengige;
				}
				else
				{
					Messgroesse = (int)FLUnitGroup.Benutzerdefinierbare;
				}
			}

			// set and flag as loaded
			InstanceVariable v = arg.Variables.GetVariable("FlowUnitGroupSel");
			v.ValueInt = Messgroesse;
			// The derived group is marked allDataLoaded rather than flagged with
			// SetOfflineChanged, unlike the values written by the PostEdit methods.
			v.Status = InstanceVariables.InstanceDataStatusTypes.allDataLoaded;

			return true;
		}

		/// <summary>
		/// Liste der Einheiten für Gesamtsummenzähler. Viewflags für Durchfluss werden anders als üblich verwaltet!!
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		[DtmFunction("Liste der Einheiten für Gesamt/Teilsummenzähler")]
		[UsedVariables("")]
		[UsedFunctions("IsFlowMassFlow,IsFlowVolumeFlow,CheckListSiLimited")]
		[DDExportableUnitList]
		public virtual SelectionList TotalizerUnitList(DtmMethodArgument arg)
		{
			// Items are built with HART codes as values and names from the HART unit table.
			// Conversion to the active unit table happens only after filtering.
			UnitList all_Einheiten = new UnitList(UnitList.Table.HART);
			SelectionList lst_Einheiten = new SelectionList();
			lst_Einheiten.Size = "2";

			// masse mit sensorik
			lst_Einheiten.Items.AddExt(new SelctionListItem("61", all_Einheiten.Unit(61)), new BoolFunction(IsFlowMassFlow), arg);
			lst_Einheiten.Items.AddExt(new SelctionListItem("62", all_Einheiten.Unit(62)), new BoolFunction(IsFlowMassFlow), arg);
			lst_Einheiten.Items.AddExt(new SelctionListItem("63", all_Einheiten.Unit(63)), new BoolFunction(IsFlowMassFlow), arg);
			lst_Einheiten.Items.AddExt(new SelctionListItem("60", all_Einheiten.Unit(60)), new BoolFunction(IsFlowMassFlow), arg);
			lst_Einheiten.Items.AddExt(new SelctionListItem("64", all_Einheiten.Unit(64)), new BoolFunction(IsFlowMassFlow), arg);
			lst_Einheiten.Items.AddExt(new SelctionListItem("65", all_Einheiten.Unit(65)), new BoolFunction(IsFlowMassFlow), arg);
			lst_Einheiten.Items.AddExt(new SelctionListItem("125", all_Einheiten.Unit(125)), new BoolFunction(IsFlowMassFlow), arg);
			// volumen mit sensorik
			lst_Einheiten.Items.AddExt(new SelctionListItem("41", all_Einheiten.Unit(41)), new BoolFunction(IsFlowVolumeFlow), arg);
			lst_Einheiten.Items.AddExt(new SelctionListItem("236", all_Einheiten.Unit(236)), new BoolFunction(IsFlowVolumeFlow), arg);
			lst_Einheiten.Items.AddExt(new SelctionListItem("43", all_Einheiten.Unit(43)), new BoolFunction(IsFlowVolumeFlow), arg);
			lst_Einheiten.Items.AddExt(new SelctionListItem("113", all_Einheiten.Unit(113)), new BoolFunction(IsFlowVolumeFlow), arg);
			lst_Einheiten.Items.AddExt(new SelctionListItem("40", all_Einheiten.Unit(40)), new BoolFunction(IsFlowVolumeFlow), arg);
			lst_Einheiten.Items.AddExt(new SelctionListItem("112", all_Einheiten.Unit(112)), new BoolFunction(IsFlowVolumeFlow), arg);
			lst_Einheiten.Items.AddExt(new SelctionListItem("46", all_Einheiten.Unit(46)), new BoolFunction(IsFlowVolumeFlow), arg);
			lst_Einheiten.Items.AddExt(new SelctionListItem("42", all_Einheiten.Unit(42)), new BoolFunction(IsFlowVolumeFlow), arg);
			lst_Einheiten.Items.AddExt(new SelctionListItem("111", all_Einheiten.Unit(111)), new BoolFunction(IsFlowVolumeFlow), arg);
			lst_Einheiten.Items.AddExt(new SelctionListItem("124", all_Einheiten.Unit(124)), new BoolFunction(IsFlowVolumeFlow), arg);
			lst_Einheiten.Items.AddExt(new SelctionListItem("110", all_Einheiten.Unit(110)), new BoolFunction(IsFlowVolumeFlow), arg);
			// Hidden entries are dropped here; arg.GenerateMaxEnumList is handed to the filter,
			// which decides how it affects the result.
			lst_Einheiten = lst_Einheiten.FilterVisibleItems(arg.GenerateMaxEnumList);

			// The order is: filter, convert the HART codes to the active table, then apply
			// CheckListSiLimited. FlowUnitGroup uses the same order.
			lst_Einheiten = UnitList.GetUnitCodeFromHartList(lst_Einheiten, arg.Context);

			lst_Einheiten = CheckListSiLimited(lst_Einheiten, arg);

			return lst_Einheiten;
		}
		#endregion

		#region PostEdit-Funktionen
		/// <summary>
		/// Beim Ändern der Anwendung Aktives Bundle anpassen
		/// </summary>
		[DtmFunction("Beim ändern 'Master mit Slave' muss die Anwendung u. Einheiten nachgezogen werden")]
		[UsedVariables("ApplicationConfigPressure_ActiveApplication,HartDynamicVariableChannel_DeviceVariableCodeForPV,HartDynamicVariableChannel_DeviceVariableCodeForSV,HartDynamicVariableChannel_DeviceVariableCodeForTV,HartDynamicVariableChannel_DeviceVariableCodeForQV,DisplayConfig_DisplayedValue")]
		[UsedFunctions("DeviceApplicationList, IsHart, DeviceVariableCodeListPV, DeviceVariableCodeListSV, DeviceVariableCodeListTV, DeviceVariableCodeListQV,DisplayMessgroessen, PostEditActiveDeviceApplication")]
		public void PostEditActivateSlave(DtmMethodArgument arg)
		{
			// All corrections run only offline; online the method does nothing. The application is
			// corrected first, so that the final call to PostEditActiveDeviceApplication picks the
			// physical unit for the corrected application.
			if(!IsOnline(arg))   // Wenn offline ist führt bei Liste ergibt sonst Fehler bis der DD wieder neu gestartet wurde
			{
				bool found = false;
				// 1. Anwendung nachziehen
				int actualAppVal = arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt;
				SelectionList list_Application= new SelectionList();
				// Each block below searches a list for the current value and stops at the first
				// match. Only a value missing from the list is replaced and flagged with
				// SetOfflineChanged.
				list_Application = DeviceApplicationList(arg);
				for (int ii = 0; ii < list_Application.Items.Count && !found; ii++)
				{
					if (actualAppVal == list_Application.Items[ii].NumValue)
					{ 
						found = true;
					}
				}
				if (!found)
				{
					// An unknown application falls back to the first entry of
					// DeviceApplicationList, which must then contain at least one item.
					arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt = list_Application.Items[0].NumValue;
					arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").SetOfflineChanged();
				}
				found = false;
				// 2. Einheiten nachziehen
				int actualVal = 0;
				// The four dynamic variable codes are checked only for HART. Their fallbacks are 2
				// for PV and SV, 16 for TV and 14 for QV, written as plain values without unit
				// table conversion.
				if (IsHart(arg))	// Nur für HArt-Nutzung
				{
					found = false;
					actualVal = arg.Variables.GetVariable("HartDynamicVariableChannel_DeviceVariableCodeForPV").ValueInt;
					list_Application = new SelectionList();
					list_Application = DeviceVariableCodeListPV(arg);
					for (int ii = 0; ii < list_Application.Items.Count && !found; ii++)
					{
						if (actualVal == list_Application.Items[ii].NumValue)
						{
							found = true;
						}
					}
					if (!found)
					{
						arg.Variables.GetVariable("HartDynamicVariableChannel_DeviceVariableCodeForPV").ValueInt = 2;
						arg.Variables.GetVariable("HartDynamicVariableChannel_DeviceVariableCodeForPV").SetOfflineChanged();
					}
					found = false;
					actualVal = arg.Variables.GetVariable("HartDynamicVariableChannel_DeviceVariableCodeForSV").ValueInt;
					list_Application = new SelectionList();
					list_Application = DeviceVariableCodeListSV(arg);
					for (int ii = 0; ii < list_Application.Items.Count && !found; ii++)
					{
						if (actualVal == list_Application.Items[ii].NumValue)
						{
							found = true;
						}
					}
					if (!found)
					{
						arg.Variables.GetVariable("HartDynamicVariableChannel_DeviceVariableCodeForSV").ValueInt = 2;
						arg.Variables.GetVariable("HartDynamicVariableChannel_DeviceVariableCodeForSV").SetOfflineChanged();
					}
					found = false;
					actualVal = arg.Variables.GetVariable("HartDynamicVariableChannel_DeviceVariableCodeForTV").ValueInt;
					list_Application = new SelectionList();
					list_Application = DeviceVariableCodeListTV(arg);
					for (int ii = 0; ii < list_Application.Items.Count && !found; ii++)
					{
						if (actualVal == list_Application.Items[ii].NumValue)
						{
							found = true;
						}
					}
					if (!found)
					{
						arg.Variables.GetVariable("HartDynamicVariableChannel_DeviceVariableCodeForTV").ValueInt = 16;
						arg.Variables.GetVariable("HartDynamicVariableChannel_DeviceVariableCodeForTV").SetOfflineChanged();
					}
					found = false;
					actualVal = arg.Variables.GetVariable("HartDynamicVariableChannel_DeviceVariableCodeForQV").ValueInt;
					list_Application = new SelectionList();
					list_Application = DeviceVariableCodeListQV(arg);
					for (int ii = 0; ii < list_Application.Items.Count && !found; ii++)
					{
						if (actualVal == list_Application.Items[ii].NumValue)
						{
							found = true;
						}
					}
					if (!found)
					{
						arg.Variables.GetVariable("HartDynamicVariableChannel_DeviceVariableCodeForQV").ValueInt = 14;
						arg.Variables.GetVariable("HartDynamicVariableChannel_DeviceVariableCodeForQV").SetOfflineChanged();
					}
				}
				// 3. Display-Messgrößen anpassen
				found = false;
				// Both display values are checked against a list from DisplayMessgroessen. The
				// first falls back to 0 and the second to 26.
				actualVal = arg.Variables.GetVariable("DisplayConfig_DisplayedValue").ValueInt;
				list_Application = new SelectionList();
				list_Application = DisplayMessgroessen(arg);
				for (int ii = 0; ii < list_Application.Items.Count && !found; ii++)
				{
					if (actualVal == list_Application.Items[ii].NumValue)
					{
						found = true;
					}
				}
				if (!found)
				{
					arg.Variables.GetVariable("DisplayConfig_DisplayedValue").ValueInt = 0;
					arg.Variables.GetVariable("DisplayConfig_DisplayedValue").SetOfflineChanged();
				}
				found = false;
				actualVal = arg.Variables.GetVariable("DisplayConfig_DisplayedValue2").ValueInt;
				list_Application = new SelectionList();
				list_Application = DisplayMessgroessen(arg);
				for (int ii = 0; ii < list_Application.Items.Count && !found; ii++)
				{
					if (actualVal == list_Application.Items[ii].NumValue)
					{
						found = true;
					}
				}
				if (!found)
				{
					arg.Variables.GetVariable("DisplayConfig_DisplayedValue2").ValueInt = 26;
					arg.Variables.GetVariable("DisplayConfig_DisplayedValue2").SetOfflineChanged();
				}
				// 4. Abgleicheinheit des Gerätes anpassen:
				PostEditActiveDeviceApplication(arg);
			}
		}
		// 4. Abgleicheinheit des Gerätes anpassen bei Anwendungsumschaltung
		/// <summary>
		/// Passt die Abgleicheinheit des Gerätes bei Anwendungsumschaltung an
		/// </summary>
		/// <param name="arg"></param>
		[DtmFunction("Beim Ändern der Anwendung Abgleicheinheit des Gerätes anpassen")]
		[UsedVariables("DeviceUnits_PhysicalValueUnit,ApplicationConfigPressure_ActiveApplication")]
		[UsedFunctions("PhysicalUnitList")]
		public void PostEditActiveDeviceApplication(DtmMethodArgument arg)
		{
			bool found = false;
			// The physical unit is kept while PhysicalUnitList still contains it; only a missing
			// unit is replaced by a default chosen from the active application.
			int actualVal = arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt;
			SelectionList list_Application = new SelectionList();
			list_Application = PhysicalUnitList(arg);
			for (int ii = 0; ii < list_Application.Items.Count && !found; ii++)
			{
				if (actualVal == list_Application.Items[ii].NumValue)
				{
					found = true;
				}
			}
			if (!found)
			{
				// Application values outside 0 to 6 match no case, so the unit keeps its old value
				// but is still flagged as changed below.
				switch (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
				{
					case 0:  // level + level condensat
						arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt = UnitList.GetUnitCodeFromHart(8, arg.Context);
						break;
					case 1: // Fuellstand + Trennschichterkennung
						arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt = UnitList.GetUnitCodeFromHart(8, arg.Context);
						break;
					case 2: // Flow linear or square
						// Applications 2, 4 and 6 fall back to HART code 49, 3 to code 96, and 0, 1 and
						// 5 to code 8; these codes are converted to the active unit table.
						arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt = UnitList.GetUnitCodeFromHart(49, arg.Context);
						break;
					case 3: // Density
						arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt = UnitList.GetUnitCodeFromHart(96, arg.Context); // kg/l
						break;
					case 4: // Hydrostatic pressure value
						arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt = UnitList.GetUnitCodeFromHart(49, arg.Context);
						break;
					case 5: // fuellstand + Trennschicht
						arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt = UnitList.GetUnitCodeFromHart(8, arg.Context);
						break;
					case 6: // fuellstand + Differenzdruck
						arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt = UnitList.GetUnitCodeFromHart(49, arg.Context);
						break;
				}
				arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").SetOfflineChanged();
			}
		}
		#endregion


		#region Dynamische Einheitenlistenfunktionen
		/// <summary>
		/// Richtige Einheit für den Abstand der Sensoren ermitteln
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		[DtmFunction("Beim ändern der Anwendung Einheit für Abstand der Sensoren anpassen")]
		[UsedVariables("DeviceUnits_PhysicalValueUnit,ApplicationConfigPressure_ActiveApplication")]
		[UsedFunctions("")]
		public int DensityDistanceBetweenSensorUnit(DtmMethodArgument arg)
		{
			// The HART length code defaults to 45. Only applications 3 and 6 change the outcome;
			// every other application returns the converted code 45.
			int unitToGet = 45;

			if (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == 3)
			{
				// Abgleicheinheit ist kg/l -> metrische Längeneinheit nehmen
				if (arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt == UnitList.GetUnitCodeFromHart(96, arg.Context.TypeData.UnitTableSelection)) // 96 = kg/l
				{
					unitToGet = 45; // m
				}
				else  // ansonsten Fuß nehmen
				{
					// Example: application 3 with any physical unit other than the converted code
					// 96 gives HART code 44, which is converted at the end before it is returned.
					unitToGet = 44; // ft
				}
			}
			if (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt == 6)
			{
				// Anwendung Füllstand und Differenzdruck - Einheit ist die Füllstandseinheit
				return arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt;
			}

			unitToGet = UnitList.GetUnitCodeFromHart(unitToGet, arg.Context.TypeData.UnitTableSelection);
			return unitToGet;
		}

		/// <summary>
		/// Beim Ändern der Linearisierung die Strom-Ausgangskennlinie anpassen
		/// </summary>
		[DtmFunction("Beim ändern der Linearisierung die Strom-Ausgangskennlinie anpassen")]
		[UsedVariables("MainCurrentOutput_Configuration_GradientType")]
		[UsedFunctions("CurrentModeList")]
		public void PostEditLinerisationTypeSel(DtmMethodArgument arg)
		{
			// Only HART devices are adjusted. The gradient type keeps its value while
			// CurrentModeList contains it; otherwise it takes the list's first item, so that list
			// must not be empty.
			if (IsHart(arg))    // Nur für Hart-Nutzung
			{
				bool found = false;
				// 1. CurrentMode nachziehen
				int actualAppVal = arg.Variables.GetVariable("MainCurrentOutput_Configuration_GradientType").ValueInt;
				SelectionList list = CurrentModeList(arg);
				for (int ii = 0; ii < list.Items.Count && !found; ii++)
				{
					if (actualAppVal == list.Items[ii].NumValue)
					{
						found = true;
					}
				}
				if (!found)
				{
					arg.Variables.GetVariable("MainCurrentOutput_Configuration_GradientType").ValueInt = list.Items[0].NumValue;
					arg.Variables.GetVariable("MainCurrentOutput_Configuration_GradientType").SetOfflineChanged();
				}
			}
		}

		#endregion

		#region Fixe Listen

		/// <summary>
		/// Fixe Auflistung für Totalizer wird nicht von usermode beeinflusst
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		[DtmFunction("")]
		[UsedVariables("")]
		[UsedFunctions("")]
		[DDExportableList]
		public SelectionList TotalizerFormat(DtmMethodArgument arg)
		{
			// Item value n stands for a format with n digits after the point, from 0 to 8. No
			// visibility function or argument is passed, and no unit or mode variable is read.
			SelectionList list = new SelectionList();
			list.Items.AddExt(new SelctionListItem("0", "#"), null, null);
			list.Items.AddExt(new SelctionListItem("1", "#.#"), null, null);
			list.Items.AddExt(new SelctionListItem("2", "#.##"), null, null);
			list.Items.AddExt(new SelctionListItem("3", "#.###"), null, null);
			list.Items.AddExt(new SelctionListItem("4", "#.####"), null, null);
			list.Items.AddExt(new SelctionListItem("5", "#.#####"), null, null);
			list.Items.AddExt(new SelctionListItem("6", "#.######"), null, null);
			list.Items.AddExt(new SelctionListItem("7", "#.#######"), null, null);
			list.Items.AddExt(new SelctionListItem("8", "#.########"), null, null);
			return list;
		}
		#endregion

		#region Variablenfunktionen
		/// <summary>
		/// Richtige Einheiten für die MinMaxIndication Variablen ermitteln
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		[DtmFunction("")]
		[UsedVariables("ApplicationConfigPressure_ActiveApplication,DeviceUnits_PhysicalValueUnit,DeviceUnits_DensityUnit")]
		[UsedFunctions("")]
		public int AdjustMinMaxValueUnitCode(DtmMethodArgument arg)
		{
			// The fallback 7 is returned unconverted for any application value outside 0 to 6.
			int unitToUse = 7;
			switch (arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt)
			{
				case 0:  // level + level condensat
				case 1: // Fuellstand + Trennschichterkennung
				case 2: // Flow linear or square
				case 4: // Hydrostatic pressure value
				case 5: // fuellstand + Trennschicht
				case 6: // Füllstand + Differenzdruck
					// Six applications share the physical value unit; only density, application 3,
					// uses DeviceUnits_DensityUnit. Both are returned as stored, without table
					// conversion.
					unitToUse = arg.Variables.GetVariable("DeviceUnits_PhysicalValueUnit").ValueInt;
					break;
				case 3: // Density
					unitToUse = arg.Variables.GetVariable("DeviceUnits_DensityUnit").ValueInt;
					break;
			}
			return unitToUse;
		}
		#endregion

		#region Funktionen für Einheitssystemsteuerung
		/// <summary>
		/// Liefert die Liste der Durchflusseinheiten für Einheitengruppen
		/// </summary>
		/// <param name="arg"></param> 
		/// <param name="messgroesse"> Anzeigemessgröße</param>
		/// <returns></returns>
		[DtmFunction("")]
		[UsedVariables("")]
		[UsedFunctions("GetUnitCodeFromHartList,CheckListSiLimited")]
		public virtual SelectionList FlowUnitGroup(DtmMethodArgument arg, int messgroesse)
		{
			SelectionList list = new SelectionList();
			// This array holds the HART codes of the group; the one-element array created here is
			// replaced in every switch branch.
			int[] visa_einheiten = new int[1]; // Liste der sichtbaren Einheiten

			ZalvarenSubDeviceId SubId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
			/// initialisieren durch Anlegen eines zufälligen Arrayobjektes
			switch (messgroesse)
			{
				case (int)FLUnitGroup.MedienAbhaengige:
					// The order of each array sets the order of the returned list.
					visa_einheiten = new int[] { 70, 71, 72, 73, 74, 75, 76, 80, 81, 82, 83, 84, 85, 86, 87, 88, 77, 78, 79 };
					break;
				case (int)FLUnitGroup.Benutzerdefinierbare:
					visa_einheiten = new int[] { 24, 17, 138, 25, 28, 131, 19, 29, 22, 16, 136, 235, 23, 26, 15, 130, 27, 132, 133, 134, 135, 137, 18, 30, 31 };
					break;
				default:
					// Any other messgroesse yields a one-element array holding 0, so the list gets
					// a single entry for HART code 0 rather than being empty.
					visa_einheiten = new int[1];
					break;
			}

			// Names come from a UnitList built with 2 and the device type id, while the item
			// values stay HART codes until the conversion below.
			UnitList all_Einheiten = new UnitList(2, arg.Context.DeviceTypeId); //alle Einheiten
			for (int ii = 0; ii < visa_einheiten.Length; ii++)
			{
				list.Items.AddExt(new SelctionListItem(visa_einheiten[ii].ToString(), all_Einheiten.Unit(visa_einheiten[ii])), null, null);
			}
			list = UnitList.GetUnitCodeFromHartList(list, arg.Context);
			// The SI limitation is applied to the converted codes, as in TotalizerUnitList.
			list = CheckListSiLimited(list, arg);

			return list;
		}

		/// <summary>
		/// Parameter (Einheiten), die zum Auslesen der Schleppzeiger benötigt werden
		/// 
		/// Seit HFX wird die Einheiten-Überpüfung dynamisch aufgebaut.
		/// Wird immer die Einheiten des Sensors benötigt, so kann true zurückgegeben werden. 
		/// 
		/// </summary>
		/// <param name="parName"></param>
		/// <returns></returns>
		[DtmFunction("Parameter (Einheiten), die zum Auslesen der Schleppzeiger benötigt werden")]
		[UsedVariables ("")]
		[UsedFunctions("")]
		public override bool IsMinMaxUnitInfo(DtmMethodArgument arg, string parName)
		{
			// Exactly these three parameter names report true. The comparison is ordinal and
			// case-sensitive, and any other name, including null, gives false.
			if (parName == "DeviceUnits_PhysicalValueUnit" ||
			   parName == "ElectronicTemperatureValue_Unit" ||
			   parName == "SensorStaticPressureValue_Unit")
			{
				return true;
			}
			return false;
		}
		/// <summary>
		///    Auswertung der Skalierung 0% / 100% 
		///    (wird für die Signalbetrachtung ausgewertet)
		/// </summary>
		/// <param name="arg"></param>
		/// <param name="percent0">0% Wert</param>
		/// <param name="percent100">100% Wert</param>
		/// <returns> ret_val == true:  die 0%/100%-Werte sind im DTM korrekt abgelegt </returns> 
		[DtmFunction("")]
		[UsedVariables("Scaling_MinScaledValue,Scaling_MaxScaledValue,Scaling_ScalingUnit")]
		[UsedFunctions("")]
		public override bool Scaled0And100PercentValues(DtmMethodArgument arg, ref double percent0, ref double percent100, ref int scalingUnit)
		{
			bool ret_val = true;
			ZalvarenSubDeviceId SubDevId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
			ZalvarenSubDeviceId.MeasuringTypes measType = SubDevId.MeasType;

			try
			{
				// Sub-devices with bus type pb return false and leave the three ref arguments
				// unchanged.
				if (SubDevId.BusType == ZalvarenSubDeviceId.BusTypes.pb)
				{
					ret_val = false;
				}
				else
				{
					//Soll-Propagation der skalierten Werte 
					double minPercentValue = 0;
					double maxPercentValue = 100;
					//Ist-Propagation der skalierten Werte 
					double minScale = arg.Variables.GetVariable("Scaling_MinScaledValue").ValueDbl;
					double maxScale = arg.Variables.GetVariable("Scaling_MaxScaledValue").ValueDbl;

					// With minPercentValue 0 and maxPercentValue 100, the formulas reduce to
					// percent0 = minScale and percent100 = maxScale. Example: minScale 10 and
					// maxScale 50 give percent0 = 10 - (40 / 100) * 0 = 10 and percent100 = 10 +
					// 100 * 40 / 100 = 50.
					percent0 = minScale - ((maxScale - minScale) / (maxPercentValue - minPercentValue)) * minPercentValue;
					percent100 = percent0 + maxPercentValue * (maxScale - minScale) / (maxPercentValue - minPercentValue);
					scalingUnit = arg.Variables.GetVariable("Scaling_ScalingUnit").ValueInt;
				}

			}
			catch (Exception)
			{
				// Any exception while reading the variables turns the result into false; ref
				// values assigned before the exception stay assigned.
				ret_val = false;
			}
			return ret_val;
		}
		#endregion
		#region Funktionen zum Skalierungsratgeber

		/// <summary>
		/// Liefert den Namen der Skalierungsanzeigeeinheit auf Basis des aktuell vorliegenden SubDevice zurück
		/// </summary>
		[DtmFunction("Parametername für Skalierungseinheit abhängig vom Bustyp zurückgeben")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public override string GetParNameScalingUnit(DtmMethodArgument arg)
		{
			string parname = "";
			ZalvarenSubDeviceId SubDevId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);

			// The bus type chooses between the pb and ff function block parameter names; every
			// other bus type uses the name of the plain Scaling variable.
			switch (SubDevId.BusType)
			{
				case ZalvarenSubDeviceId.BusTypes.pb: parname = "PA_FB1_OutScale_UnitCode";
					break;
				case ZalvarenSubDeviceId.BusTypes.ff: parname = "FF_FB1_OutScale_UnitCode";
					break;
				default: parname = "Scaling_ScalingUnit";
					break;
			}
			return parname;
		}

		/// <summary>
		/// Liefert den Namen der Skalierungsdezimalstellentabelle auf Basis des aktuell vorliegenden SubDevice zurück
		/// </summary>
		[DtmFunction("Parametername für Skalierungsformat abhängig vom Bustyp zurückgeben")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public override string GetParNameScalingFormat(DtmMethodArgument arg)
		{
			string parname = "";
			ZalvarenSubDeviceId SubDevId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);

			// This uses the same three-way bus type choice as GetParNameScalingUnit, here for the
			// decimal places parameter.
			switch (SubDevId.BusType)
			{
				case ZalvarenSubDeviceId.BusTypes.pb: parname = "PA_FB1_OutScale_DecPoint";
					break;
				case ZalvarenSubDeviceId.BusTypes.ff: parname = "FF_FB1_OutScale_DecPoint";
					break;
				default: parname = "Scaling_DecimalPlacesDisplay";
					break;
			}
			return parname;
		}

		/// <summary>
		/// Liefert den Namen der Minimalwerttabelle auf Basis des aktuell vorliegenden SubDevice zurück
		/// </summary>
		[DtmFunction("Parametername für min. Skalierungswert abhängig vom Bustyp zurückgeben")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public override string GetParNameMinScale(DtmMethodArgument arg)
		{
			string parname = "";
			ZalvarenSubDeviceId SubDevId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);

			// This uses the same three-way bus type choice, here for the lower scaling value.
			switch (SubDevId.BusType)
			{
				case ZalvarenSubDeviceId.BusTypes.pb: parname = "PA_FB1_OutScale_LoScale";
					break;
				case ZalvarenSubDeviceId.BusTypes.ff: parname = "FF_FB1_OutScale_LoScale";
					break;
				default: parname = "Scaling_MinScaledValue";
					break;
			}
			return parname;
		}

		/// <summary>
		/// Liefert den Namen der Maximalwerttabelle auf Basis des aktuell vorliegenden SubDevice zurück
		/// </summary>
		[DtmFunction("Parametername für max. Skalierungswert abhängig vom Bustyp zurückgeben")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public override string GetParNameMaxScale(DtmMethodArgument arg)
		{
			string parname = "";
			ZalvarenSubDeviceId SubDevId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);

			// This uses the same three-way bus type choice, here for the upper scaling value.
			switch (SubDevId.BusType)
			{
				case ZalvarenSubDeviceId.BusTypes.pb: parname = "PA_FB1_OutScale_HiScale";
					break;
				case ZalvarenSubDeviceId.BusTypes.ff: parname = "FF_FB1_OutScale_HiScale";
					break;
				default: parname = "Scaling_MaxScaledValue";
					break;
			}
			return parname;
		}
		#endregion

		#region Geräteimport
		/// <summary>
		/// Einlesen und auswerten einer zu importierenden Geräteinstanz 
		/// </summary>
		/// <param name="arg"></param>
		/// <param name="mode"></param>
		/// <param name="importData"></param>
		/// <param name="result"></param>
		/// <returns></returns>
		[DtmFunction("")]
		[UsedVariables("SubDeviceType,DeviceTag,Serialnumber,DeviceName,FirmwareVersion")]
		[UsedFunctions("getImportValue")]
		public override bool CheckImportData(DtmMethodArgument arg, DtmMethodsBase.ImportMode mode, InstanceVariables importData, ref DtmMethodsBase.ImportCheckItem[] result)
		{
			// compatible is cleared whenever an item is marked as an error, and it is the return
			// value; warnings and messages do not affect it.
			bool compatible = true;
			ArrayList items = new ArrayList();

			// Both sub-device ids are parsed from their SubDeviceType strings. They drive the
			// device type, measurement type, family, platform and bus type checks below.
			ZalvarenSubDeviceId enteredDevice = new ZalvarenSubDeviceId(importData.GetVariable("SubDeviceType").ValueStr);
			ZalvarenSubDeviceId currentDevice = new ZalvarenSubDeviceId(arg.Variables.GetVariable("SubDeviceType").ValueStr);

			// A fresh ImportCheckItem is created before each entry is filled, because the
			// ArrayList holds references and reusing one object would change entries already
			// added.
			DtmMethodsBase.ImportCheckItem item = new DtmMethodsBase.ImportCheckItem();
			// TAG
			item.Label = arg.Dictionary.Text("editorA_sId_235");
			item.CurrentValue = arg.Variables.GetVariable("DeviceTag").ValueStr;
			item.ImportValue = getImportValue("DeviceTag", importData, arg);
			items.Add(item);
			// SN
			item = new DtmMethodsBase.ImportCheckItem();
			item.Label = arg.Dictionary.Text("1099");
			item.CurrentValue = arg.Variables.GetVariable("Serialnumber").ValueStr;
			item.ImportValue = getImportValue("Serialnumber", importData, arg);
			// A differing serial number is only a warning, and only in restoreBackup mode; in
			// other modes this item gets no compatibility state here.
			if (mode == DtmMethodsBase.ImportMode.restoreBackup && item.CurrentValue != item.ImportValue)
			{
				item.IsRelevant = true;
				item.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.warning;
				item.Message = arg.Dictionary.Text("editorB_sId_200811_185355");
			}
			items.Add(item);
			// Devicename
			item = new DtmMethodsBase.ImportCheckItem();
			item.Label = arg.Dictionary.Text("28");
			item.CurrentValue = "";
			item.ImportValue = "";

			string deviceName = "";
			deviceName = arg.Variables.GetVariable("DeviceName").ValueStr;
			// An empty current name leaves the empty strings set above. When the bus is visible,
			// the bus type name is appended unless the name already ends with it or with SIL; for
			// example, name X with bus name B becomes X B.
			if (deviceName != "")
			{
				item.CurrentValue = deviceName;
				if (BusVisible(arg))
				{
					if (!(deviceName.EndsWith(currentDevice.BusTypeName) || deviceName.EndsWith("SIL")))
					{
						item.CurrentValue = deviceName + " " + currentDevice.BusTypeName;
					}
				}
			}
			deviceName = importData.GetVariable("DeviceName").ValueStr;
			if (deviceName != "")
			{
				item.ImportValue = deviceName;
				// The imported name is extended when the second character of the imported
				// SubDeviceType is not 0; Substring(1, 1) needs that string to have at least two
				// characters. BusVisible is not consulted for the imported side.
				if (importData.GetVariable("SubDeviceType").ValueStr.Substring(1, 1) != "0") // not islot
				{
					if (!deviceName.EndsWith(enteredDevice.BusTypeName))
					{
						item.ImportValue = deviceName + " " + enteredDevice.BusTypeName;
					}
				}
			}
			item.IsRelevant = true;

			// fehler bei nicht kompatiblen geräten:
			// Voraussetzung: DeviceTypeString oder MeasuringType bildet den Identifier auf Geräteseite
			if (currentDevice.MeasType != ZalvarenSubDeviceId.MeasuringTypes.flex)
			{
				if (enteredDevice.DeviceTypeNo.Length < 2 || currentDevice.DeviceTypeNo.Length < 2)
				{
					item.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.error;
					compatible = false;
				}
				else if (enteredDevice.DeviceTypeNo.Substring(enteredDevice.DeviceTypeNo.Length - 2, 2) != currentDevice.DeviceTypeNo.Substring(currentDevice.DeviceTypeNo.Length - 2, 2))
				{
					item.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.error;
					compatible = false;
				}
			}
			// The measurement types must match in every case, including flex; a mismatch marks the
			// same device name item as an error.
			if (enteredDevice.MeasType != currentDevice.MeasType)
			{
				item.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.error;
				compatible = false;
			}
			items.Add(item);
			// Version
			item = new DtmMethodsBase.ImportCheckItem();
			item.Label = arg.Dictionary.Text("2223");
			// The current version is built from the stored FirmwareVersion integer through
			// DeviceVersionInfo, while the import side comes from getImportValue; both are
			// compared as strings.
			DeviceVersionInfo ownVersion = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueInt, true);
			item.CurrentValue = ownVersion.ToString();
			item.ImportValue = getImportValue("FirmwareVersion", importData, arg);
			item.IsRelevant = true;

			// fehler bei nicht kompatiblen familien:
			// Voraussetzung: die Family wird dem Device als FamilyName zugeordnet
			if (enteredDevice.FamilyName.Length < 1 || currentDevice.FamilyName.Length < 1)
			{
				item.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.error;
				compatible = false;
			}
			else if (enteredDevice.FamilyName.Substring(0, enteredDevice.FamilyName.Length - 1) != currentDevice.FamilyName.Substring(0, currentDevice.FamilyName.Length - 1))
			{
				item.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.error;
				compatible = false;
			}
			else if (item.CurrentValue != item.ImportValue && arg.Variables.GetVariable("FirmwareVersion").Status == InstanceVariables.InstanceDataStatusTypes.allDataLoaded) // Version a.b; c kommt in den Status außer Variable
			{
				// A version difference is only a warning, and only when the current
				// FirmwareVersion has status allDataLoaded. The message goes to the status bar and
				// gets a second line when the platforms differ.
				item.Message = arg.Dictionary.Text("editorB_sId_22");
				if (enteredDevice.Plattform != currentDevice.Plattform)
				{
					item.Message = item.Message + "\r\n" + arg.Dictionary.Text("editorC_sId_111215_144434");
				}

				item.MessageType = (int)DtmMethodsBase.ImportCheckItem.MessageTypes.statusbar;
				item.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.warning;
			}
			items.Add(item);
			// bustype
			if (BusVisible(arg))
			{
				// The bus type item and the address items exist only when BusVisible returns true;
				// a differing bus type name is an error.
				item = new DtmMethodsBase.ImportCheckItem();
				item.Label = arg.Dictionary.Text("editorA_sId_204");
				item.CurrentValue = currentDevice.BusTypeName;
				// When the imported SubDeviceType has 0 as its second character, ImportValue is
				// not set here, but the error check still compares the parsed bus type names.
				if (importData.GetVariable("SubDeviceType").ValueStr.Substring(1, 1) != "0") // not islot
				{
					item.ImportValue = enteredDevice.BusTypeName;
				}
				item.IsRelevant = true;
				if (enteredDevice.BusTypeName != currentDevice.BusTypeName)
				{
					item.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.error;
					compatible = false;
				}
				items.Add(item);
				// Addresses are listed only when the bus types agree. Each address item becomes a
				// warning on mismatch, never an error, so it never changes the return value.
				if (enteredDevice.BusTypeName == currentDevice.BusTypeName)
				{
					// geräteadresse auf anzeigen unabhängig vom bus
					if (IsHart(arg) && arg.Variables.GetVariable("HartAddress") != null) // geräteadresse
					{
						item = new DtmMethodsBase.ImportCheckItem();
						item.Label = arg.Dictionary.Text("40");
						item.CurrentValue = arg.Variables.GetVariable("HartAddress").ValueStr;
						if (importData.GetVariable("HartAddress") != null)
						{
							item.ImportValue = importData.GetVariable("HartAddress").ValueStr;
						}
						item.IsRelevant = true;
						if (item.CurrentValue != item.ImportValue)
						{
							item.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.warning;
						}
						items.Add(item);
					}
					// The pb device address is shown only when PA_PB_DeviceAddressWritability_Data
					// is nonzero.
					if (IsPa(arg) && (currentDevice.BusType == ZalvarenSubDeviceId.BusTypes.pb) && (arg.Variables.GetVariable("PA_PB_DeviceAddressWritability_Data").ValueInt != 0)) //geräteadresse
					{
						item = new DtmMethodsBase.ImportCheckItem();
						item.Label = arg.Dictionary.Text("40");
						item.CurrentValue = arg.Variables.GetVariable("PA_PB_DeviceAddress_Data").ValueStr;
						if (importData.GetVariable("PA_PB_DeviceAddress_Data") != null)
						{
							item.ImportValue = importData.GetVariable("PA_PB_DeviceAddress_Data").ValueStr;
						}
						item.IsRelevant = true;
						if (item.CurrentValue != item.ImportValue)
						{
							item.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.warning;
						}
						items.Add(item);
					}
				}
			}
			// SIL?
			item = new DtmMethodsBase.ImportCheckItem();
			item.Label = arg.Dictionary.Text("11065");
			// The current SIL value is read with the same getImportValue helper as the imported
			// value, and any difference between them is an error.
			item.CurrentValue = getImportValue("ApprovalSil", arg.Variables, arg);
			item.ImportValue = getImportValue("ApprovalSil", importData, arg);
			item.IsRelevant = true;
			if (item.CurrentValue != item.ImportValue)
			{
				item.Compatibility = DtmMethodsBase.ImportCheckItem.CompatibilityState.error;
				compatible = false;
			}
			items.Add(item);

			// ItemList
			result = new DtmMethodsBase.ImportCheckItem[items.Count];
			// The result array keeps the order in which items were added: tag, serial number,
			// device name, version, the optional bus type and address items, then SIL.
			items.CopyTo(result);

			// (export parameter) funktions-ergebnis der DTM-Prüfung
			return compatible;
		}
		#endregion //Geräteimport
	}
}
