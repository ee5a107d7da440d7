/*
 * Answers visibility and enablement questions for configuration pages and assistant steps, and
 * builds display colours, by reading instance variables through arg.Variables. The variables are
 * addressed by name, and optionally by block kind (FB, MB, TB, AB, EB) and block number. Most
 * predicates take the block from arg.BlockNo, while some pin block 1, 2 or 3 and build a fresh
 * DtmMethodArgument to query another measuring point. Several results chain: colour-state
 * visibility builds on UserDefinedColorSelectionActive, each DisplayMwNxVisible delegates to
 * DisplayMwVisible and then DisplayMwPageNoVisible, and FbTotalizerActive combines the per-block
 * totalizer checks. GetRangeColour and the Get*RangeName helpers share one rule: a range index
 * equal to the area count maps to the "End" variable family, and any other index is appended as a
 * number.
 */
using System;
using System.Collections.Generic;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using static ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables;
using ZALVAREN.EddDtmSuite.Runtime.Variables.FormatVariables;
using ZALVAREN.EddDtmSuite.Runtime.BlockCommunication;
using Newtonsoft.Json.Linq;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
	public partial class MetV2Functions : MetScanPrMethods
	{
		/// <summary>
		/// Visible only when the version check for "D" passes and MeasuredValuesDigitalInputVisible
		/// also returns true; either one failing hides the reset options.
		/// </summary>
		[DtmFunction("Seite Summenzähler: Summenzähler rücksetzen mit Digitaleingang/ zu Zeitpunkt")]
		[UsedVariables("")]
		[UsedFunctions("IsCompatibleVersion,MeasuredValuesDigitalInputVisible")]
		public bool FbTotalizerResetVisible(DtmMethodArgument arg)
		{
			if (IsCompatibleVersion("D", arg.Variables) &&
				MeasuredValuesDigitalInputVisible(arg))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// These four predicates read the reset flag of the current FB block, so each totalizer
		/// page shows its own sub-options. Only the value 1 counts as set; 0 or any other value
		/// hides them.
		/// </summary>
		[DtmFunction("Seite Summenzähler 1: Sichtbare Unterpunkte von Rücksetzen mit Digitaleingang ")]
		[UsedVariables("FbTotalizerResetIfContact")]
		[UsedFunctions("")]
		public bool FbTotalizerResetContactVisible(DtmMethodArgument arg)
		{
			return arg.Variables.GetVariable("FbTotalizerResetIfContact", MethodParameter.FB, arg.BlockNo).ValueInt == 1;
		}

		[DtmFunction("Seite Summenzähler 1: Sichtbare Unterpunkte von Rücksetzen zu Zeitpunkt ")]
		[UsedVariables("FbTotalizerResetAtTime")]
		[UsedFunctions("")]
		public bool FbTotalizerResetTimeVisible(DtmMethodArgument arg)
		{
			return arg.Variables.GetVariable("FbTotalizerResetAtTime", MethodParameter.FB, arg.BlockNo).ValueInt == 1;
		}

		[DtmFunction("Seite Summenzähler 2: Sichtbare Unterpunkte von Rücksetzen mit Digitaleingang ")]
		[UsedVariables("FbTotalizer2ResetIfContact")]
		[UsedFunctions("")]
		public bool FbTotalizer2ResetContactVisible(DtmMethodArgument arg)
		{
			return arg.Variables.GetVariable("FbTotalizer2ResetIfContact", MethodParameter.FB, arg.BlockNo).ValueInt == 1;
		}

		[DtmFunction("Seite Summenzähler 2: Sichtbare Unterpunkte von Rücksetzen zu Zeitpunkt ")]
		[UsedVariables("FbTotalizer2ResetAtTime")]
		[UsedFunctions("")]
		public bool FbTotalizer2ResetTimeVisible(DtmMethodArgument arg)
		{
			return arg.Variables.GetVariable("FbTotalizer2ResetAtTime", MethodParameter.FB, arg.BlockNo).ValueInt == 1;
		}

		/// <summary>
		/// Uses the null-conditional access, so a missing MbType variable yields a null value,
		/// which never equals 1, and the result is false instead of an exception.
		/// </summary>
		[DtmFunction("Sichtbarkeit der Elemente wenn Datenlogger aktiviert/deaktiviert ")]
		[UsedVariables("MbFileType")]
		[UsedFunctions("")]
		public bool MbTypeActivated(DtmMethodArgument arg)
		{
			//blockId 1, weil nur ein Filetype je Messseite vorhanden ist
			var value = arg.Variables.GetVariable("MbType", MethodParameter.MB, 1)?.ValueInt;
			return value == 1;
		}

		/// <summary>
		/// Uses the same version letter as the totalizer reset page and additionally requires
		/// DeviceTrendVisible.
		/// </summary>
		[DtmFunction("Sichtbarkeit der Seite Datenlogger")]
		[UsedVariables("")]
		[UsedFunctions("IsCompatibleVersion")]
		public bool DataLoggerVisible(DtmMethodArgument arg)
		{
			return IsCompatibleVersion("D", arg.Variables) &&
				DeviceTrendVisible(arg);
		}

		/// <summary>
		/// True when the formatted FbApplicationType text of block 1 is empty. For a two-channel
		/// type with a non-empty block 1, the decision passes to block 2 instead. For example,
		/// block 1 "X" and block 2 "" returns true, while a single-channel device with block 1 "X"
		/// returns false.
		/// </summary>
		[DtmFunction("Sichtbarkeit der Notiz für Unbekannte Anwendung")]
		[UsedVariables("")]
		[UsedFunctions("IsCompatibleVersion")]
		public bool UnknownApplication(DtmMethodArgument arg)
		{
			// A separate argument pinned to block 1 is built, so the check does not depend on
			// which block the caller is showing; the ParameterList is carried along.
			var args = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, 1, arg.ParameterList);
			var value = DocumentationUtil.FormattedVariableValue("FbApplicationType", args);
			if (IsTwoChannelType(arg) && value != "")
			{
				args = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, 2, arg.ParameterList);
				value = DocumentationUtil.FormattedVariableValue("FbApplicationType", args);
			}

			return value == "";
		}
		/// <summary>
		/// Always reads block 1, so every block gets the same answer, driven by whether block 1's
		/// application type equals 136.
		/// </summary>
		[DtmFunction("Sichtbarkeit der Seite Anzahl Sensoren")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public bool SensorCountPageVisible(DtmMethodArgument arg)
		{
			return arg.Variables.GetVariable("FbApplicationType", MethodParameter.FB, 1).ValueInt == 136;
		}

		/// <summary>
		/// Only block 3 can be hidden, and only when block 1's application type is 136, the same
		/// value that shows the sensor count page. All other blocks are always visible.
		/// </summary>
		[DtmFunction("Sichtbarkeit der TAGs auf der Seite Messstellennamen")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public bool FbTagVisible(DtmMethodArgument arg)
		{
			if (arg.BlockNo == 3 && arg.Variables.GetVariable("FbApplicationType", MethodParameter.FB, 1).ValueInt == 136)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same test as MbTypeActivated, but without the null guard, so a missing MbType variable
		/// would fault here rather than return false.
		/// </summary>
		[DtmFunction("Sichtbarkeit der Info zu den aktivierten Kurven bei Aktivierung des Datenlogger im Assistent")]
		[UsedVariables("MbType")]
		[UsedFunctions("")]
		public bool DataLoggerActivateVisible(DtmMethodArgument arg)
		{
			var blockId = 1;
			if (arg.Variables.GetVariable("MbType", MethodParameter.MB, blockId).ValueInt == 1)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Visibility of the fault colour selection follows the base signalisation alone; any value
		/// other than 48 shows it.
		/// </summary>
		[DtmFunction("Sichtbarkeit der Farbauswahl für Störung")]
		[UsedVariables("")]
		[UsedFunctions("UserDefinedColorSelectionActive")]
		public bool ColourSelectionStateVisible(DtmMethodArgument arg)
		{
			return UserDefinedColorSelectionActive(arg);
		}
		/// <summary>
		/// Needs user-defined colour selection, and ColourSelectionState must not be 7. With state
		/// 7 the blinking option disappears even though the colour choice itself stays visible.
		/// </summary>
		[DtmFunction("Sichtbarkeit Blinken für Störung")]
		[UsedVariables("ColourSelectionState")]
		[UsedFunctions("UserDefinedColorSelectionActive")]
		public bool ColourSelectionBlinkingStateVisible(DtmMethodArgument arg)
		{
			return UserDefinedColorSelectionActive(arg) && !(arg.Variables.GetVariable("ColourSelectionState").ValueInt == 7);
		}
		/// <summary>
		/// Shown only when colour selection is user-defined and ColourSelectionState is 0. Any
		/// non-zero state overrides the first result to false.
		/// </summary>
		[DtmFunction("Sichtbarkeit der individuellen Farbauswahl für Störung")]
		[UsedVariables("ColourSelectionState")]
		[UsedFunctions("UserDefinedColorSelectionActive")]
		public bool ColourSelectionStateIndividualVisible(DtmMethodArgument arg)
		{
			var visible = UserDefinedColorSelectionActive(arg);
			if (arg.Variables.GetVariable("ColourSelectionState").ValueInt != 0)
				visible = false;

			return visible;
		}

		/// <summary>
		/// Both conditions must hold: base signalisation 50 and the end range set to 0, the same
		/// value GetRangeColour treats as "read individual RGB values".
		/// </summary>
		[DtmFunction("Sichtbarkeit der individuellen Farbauswahl für Relais")]
		[UsedVariables("ColourSelectionRangeEnd,ColourBaseSignalisation")]
		[UsedFunctions("")]
		public bool ColourIndividualForRelayVisible(DtmMethodArgument arg)
		{
			if ((arg.Variables.GetVariable("ColourBaseSignalisation").ValueInt == 50) &&
				(arg.Variables.GetVariable("ColourSelectionRangeEnd").ValueInt == 0))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Only base signalisation 49 shows the operating-state hint. Unlike
		/// UserDefinedColorSelectionActive, this is a single-value match, not an exclusion.
		/// </summary>
		[DtmFunction("Sichtbarkeit der Info auf Einstellung der Betriebszustände")]
		[UsedVariables("ColourBaseSignalisation")]
		[UsedFunctions("")]
		public bool ColourBaseOperatingStateVisible(DtmMethodArgument arg)
		{
			if (arg.Variables.GetVariable("ColourBaseSignalisation").ValueInt == 49)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The twelve DisplayMwNxVisible wrappers map a fixed (view, slot) pair onto
		/// DisplayMwVisible. Slot 0 is the view itself and slots 1 to 3 are its individual measured
		/// values.
		/// </summary>
		[DtmFunction("Sichtbarkeit der Messwerte auf Seite Messwertanzeige")]
		[UsedVariables("")]
		[UsedFunctions("DisplayMwVisible")]
		public bool DisplayMw1Visible(DtmMethodArgument arg)
		{
			return DisplayMwVisible(arg, 1, 0);
		}

		[DtmFunction("Sichtbarkeit der Messwerte auf Seite Messwertanzeige")]
		[UsedVariables("")]
		[UsedFunctions("DisplayMwVisible")]
		public bool DisplayMw11Visible(DtmMethodArgument arg)
		{
			return DisplayMwVisible(arg, 1, 1);
		}

		[DtmFunction("Sichtbarkeit der Messwerte auf Seite Messwertanzeige")]
		[UsedVariables("")]
		[UsedFunctions("DisplayMwVisible")]
		public bool DisplayMw12Visible(DtmMethodArgument arg)
		{
			return DisplayMwVisible(arg, 1, 2);
		}

		[DtmFunction("Sichtbarkeit der Messwerte auf Seite Messwertanzeige")]
		[UsedVariables("")]
		[UsedFunctions("DisplayMwVisible")]
		public bool DisplayMw13Visible(DtmMethodArgument arg)
		{
			return DisplayMwVisible(arg, 1, 3);
		}

		[DtmFunction("Sichtbarkeit der Messwerte auf Seite Messwertanzeige")]
		[UsedVariables("")]
		[UsedFunctions("DisplayMwVisible")]
		public bool DisplayMw2Visible(DtmMethodArgument arg)
		{
			return DisplayMwVisible(arg, 2, 0);
		}

		[DtmFunction("Sichtbarkeit der Messwerte auf Seite Messwertanzeige")]
		[UsedVariables("")]
		[UsedFunctions("DisplayMwVisible")]
		public bool DisplayMw21Visible(DtmMethodArgument arg)
		{
			return DisplayMwVisible(arg, 2, 1);
		}

		[DtmFunction("Sichtbarkeit der Messwerte auf Seite Messwertanzeige")]
		[UsedVariables("")]
		[UsedFunctions("DisplayMwVisible")]
		public bool DisplayMw22Visible(DtmMethodArgument arg)
		{
			return DisplayMwVisible(arg, 2, 2);
		}

		[DtmFunction("Sichtbarkeit der Messwerte auf Seite Messwertanzeige")]
		[UsedVariables("")]
		[UsedFunctions("DisplayMwVisible")]
		public bool DisplayMw23Visible(DtmMethodArgument arg)
		{
			return DisplayMwVisible(arg, 2, 3);
		}

		[DtmFunction("Sichtbarkeit der Messwerte auf Seite Messwertanzeige")]
		[UsedVariables("")]
		[UsedFunctions("DisplayMwVisible")]
		public bool DisplayMw3Visible(DtmMethodArgument arg)
		{
			return DisplayMwVisible(arg, 3, 0);
		}

		[DtmFunction("Sichtbarkeit der Messwerte auf Seite Messwertanzeige")]
		[UsedVariables("")]
		[UsedFunctions("DisplayMwVisible")]
		public bool DisplayMw31Visible(DtmMethodArgument arg)
		{
			return DisplayMwVisible(arg, 3, 1);
		}

		[DtmFunction("Sichtbarkeit der Messwerte auf Seite Messwertanzeige")]
		[UsedVariables("")]
		[UsedFunctions("DisplayMwVisible")]
		public bool DisplayMw32Visible(DtmMethodArgument arg)
		{
			return DisplayMwVisible(arg, 3, 2);
		}

		[DtmFunction("Sichtbarkeit der Messwerte auf Seite Messwertanzeige")]
		[UsedVariables("")]
		[UsedFunctions("DisplayMwVisible")]
		public bool DisplayMw33Visible(DtmMethodArgument arg)
		{
			return DisplayMwVisible(arg, 3, 3);
		}

		/// <summary>
		/// View 1 is always considered present. View 2 needs DisplayViews of at least 2, and view 3
		/// needs DisplayViews exactly 3. A view outside 1 to 3, or a view switched off, returns
		/// false for every slot. Example: DisplayViews 2 and DisplayView2MeasCount 2 makes
		/// DisplayMw2, DisplayMw21 and DisplayMw22 true, DisplayMw23 false and every DisplayMw3x
		/// false.
		/// </summary>
		[DtmFunction("Sichtbarkeit der Messwerte auf Seite Messwertanzeige")]
		[UsedVariables("")]
		[UsedFunctions("")]
		private bool DisplayMwVisible(DtmMethodArgument arg, int mwPage, int mwPageNo)
		{
			var visible = false;
			switch (mwPage)
			{
				case 1:
					{
						var mwCount = arg.Variables.GetVariable("DisplayView1MeasCount").ValueInt;
						visible = DisplayMwPageNoVisible(mwCount, mwPageNo);
						break;
					}
				case 2:
					{
						// The view count gates the per-view measurement count, so a stale
						// DisplayView2MeasCount is ignored while only one view is configured.
						if (arg.Variables.GetVariable("DisplayViews").ValueInt >= 2)
						{
							var mwCount = arg.Variables.GetVariable("DisplayView2MeasCount").ValueInt;
							visible = DisplayMwPageNoVisible(mwCount, mwPageNo);
						}
						break;
					}
				case 3:
					{
						if (arg.Variables.GetVariable("DisplayViews").ValueInt == 3)
						{
							var mwCount = arg.Variables.GetVariable("DisplayView3MeasCount").ValueInt;
							visible = DisplayMwPageNoVisible(mwCount, mwPageNo);
						}
						break;
					}
			}

			return visible;
		}

		/// <summary>
		/// Slot 0 is shown unconditionally. Slot n for n from 1 to 3 is shown when mwCount is at
		/// least n. Any other slot number stays hidden. Example: mwCount 1 shows slots 0 and 1
		/// only.
		/// </summary>
		[DtmFunction("Sichtbarkeit der einzelnen Messwerte auf Seite Messwertanzeige")]
		[UsedVariables("")]
		[UsedFunctions("")]
		private bool DisplayMwPageNoVisible(int mwCount, int mwPageNo)
		{
			var visible = false;
			switch (mwPageNo)
			{
				case 0:
					visible = true;
					break;
				case 1:
					if (mwCount >= 1)
					{
						visible = true;
					}
					break;
				case 2:
					if (mwCount >= 2)
					{
						visible = true;
					}
					break;
				case 3:
					if (mwCount >= 3)
					{
						visible = true;
					}
					break;
			}
			return visible;
		}

		/// <summary>
		/// SdCardAvailable and SdCardNotAvailable each match one enum value exactly, so a
		/// SdCardPlugged state that is neither Usable nor Unusable makes both return false.
		/// </summary>
		[DtmFunction("SD-Karte gesteckt und schreibbar?")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public bool SdCardAvailable(DtmMethodArgument arg)
		{
			return arg.Variables.GetVariable("SdCardPlugged").ValueInt == (int)SdCardPlugged.Usable;
		}

		[DtmFunction("SD-Karte nicht gesteckt oder nicht schreibbar?")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public bool SdCardNotAvailable(DtmMethodArgument arg)
		{
			return arg.Variables.GetVariable("SdCardPlugged").ValueInt == (int)SdCardPlugged.Unusable;
		}

		/// <summary>
		/// Requires the version check for "E", one letter later than the data logger page's "D",
		/// plus DeviceTrendVisible.
		/// </summary>
		[DtmFunction("Seite SD-Karte sichtbar")]
		[UsedVariables("")]
		[UsedFunctions("IsCompatibleVersion,IsMet86x")]
		public bool SdCardVisible(DtmMethodArgument arg)
		{
			return IsCompatibleVersion("E", arg.Variables) &&
				DeviceTrendVisible(arg);
		}

		/// <summary>
		/// Evaluates exactly the same condition as SdCardVisible, so the manual copy option and the
		/// SD card page appear and disappear together.
		/// </summary>
		[DtmFunction("Seite Datenlogger: Manuelles kopieren sichtbar")]
		[UsedVariables("")]
		[UsedFunctions("IsMet86x")]
		public bool DataLoggerManualCopyVisible(DtmMethodArgument arg)
		{
			return IsCompatibleVersion("E", arg.Variables) &&
				DeviceTrendVisible(arg);
		}

		/// <summary>
		/// Allowed only on devices where IsMet86x holds and whose firmware Composite value reaches
		/// minCompositeVersion. It then returns true as soon as any TB block from 0 up to
		/// MaxTbCount - 1 has TrendStopConditionEnabled equal to 1. A MaxTbCount of 0 or less skips
		/// the loop and gives false.
		/// </summary>
		public bool TrendStopConditionBreakAvailable(DtmMethodArgument arg)
		{
			var functions = GetFunctionsByNamespace(arg.Context.FunctionNameSpace);

			//Nur ab ArtiVersion 1.12.0 darf abgebrochen werden
			int minCompositeVersion = 1012000;
			// The raw integer FirmwareVersion is wrapped in DeviceVersionInfo, so it can be
			// compared through its Composite property against the fixed threshold.
			DeviceVersionInfo firmVersion = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueInt, true);
			if (IsMet86x(arg) && firmVersion.Composite >= minCompositeVersion)
			{
				int maxTbCount = arg.Variables.GetVariable("MaxTbCount").ValueInt;
				//Prüfen welche der Messserien aktiviert ist
				for (int i = 0; i < maxTbCount; i++)
				{
					if (arg.Variables.GetVariable("TrendStopConditionEnabled", MethodParameter.TB, i).ValueInt == 1)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Requires version "G" and is never shown for block 3. Outside the assistant it is always
		/// shown. Inside the assistant it appears only once the max/min percentages differ from
		/// their 100/0 defaults. Example: assistant mode with max 100 and min 0 gives false, while
		/// max 95 gives true.
		/// </summary>
		[DtmFunction("Seite Abgleich: Sichtbarkeit des Max./Min.-Prozent-Wertes")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public bool FbAdjustmentPercentVisible(DtmMethodArgument arg)
		{
			var result = false;
			if (IsCompatibleVersion("G", arg.Variables))
			{
				if (arg.BlockNo != 3)
				{
					result = !arg.AssistantMode;
					if ((arg.Variables.GetVariable("FbAdjustMaxPercent", MethodParameter.FB, arg.BlockNo).ValueDbl != 100) ||
						(arg.Variables.GetVariable("FbAdjustMinPercent", MethodParameter.FB, arg.BlockNo).ValueDbl != 0))
					{
						result = true;
					}
				}
			}
			return result;
		}

		[DtmFunction("Seite Abgleich: Sichtbarkeit des Max./Min.-Prozent-Wertes")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public bool FbAdjustmentNoteVisible(DtmMethodArgument arg)
		{
			// The inverse of the non-default test used above: the note is shown while max is
			// exactly 100 and min exactly 0. This check has no version or block-3 restriction.
			var result = true;
			if ((arg.Variables.GetVariable("FbAdjustMaxPercent", MethodParameter.FB, arg.BlockNo).ValueDbl != 100) ||
				(arg.Variables.GetVariable("FbAdjustMinPercent", MethodParameter.FB, arg.BlockNo).ValueDbl != 0))
			{
				result = false;
			}
			return result;
		}
		/// <summary>
		/// Base signalisation 48 is the only value that disables user-defined colours; every other
		/// value, including 49 and 50, counts as active.
		/// </summary>
		[DtmFunction("Farbauswahl per Messwert oder Relais")]
		[UsedVariables("ColourBaseSignalisation")]
		[UsedFunctions("")]
		public bool UserDefinedColorSelectionActive(DtmMethodArgument arg)
		{
			return !(arg.Variables.GetVariable("ColourBaseSignalisation").ValueInt == 48);
		}
		/// <summary>
		/// Returns one channel (0 to 255 by the defaults) of the colour for a range. The range's
		/// selection value decides the source: 0 reads the three individual RGB variables, 1 to 7
		/// take the fixed list colour, and any other value leaves white (255, 255, 255). An unknown
		/// rgbColour string falls back to the red channel. Example: range 2, endRange 5,
		/// ColourSelectionRange2 = 0 reads ColourRgbValueRange2_Red, _Green and _Blue.
		/// </summary>
		[DtmFunction("Farbe für die Anzeige zurückgeben")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public int GetRangeColour(DtmMethodArgument arg, int range, string rgbColour, int endRange)
		{
			var red = 255; var green = 255; var blue = 255;
		   
			int rangeName;
			// The last range has its own "End" variable rather than a numbered one, so range must
			// be compared with endRange before building the name.
			if (range == endRange)
			{
				rangeName = arg.Variables.GetVariable("ColourSelectionRangeEnd").ValueInt;
			}
			else
			{
				rangeName = arg.Variables.GetVariable(String.Format("ColourSelectionRange{0}", range)).ValueInt;
			}
			if (rangeName == 0)
			{
				var rgbValueName = "";
				if (range == endRange)
				{
					rgbValueName = "ColourRgbValueRangeEnd";
				}
				else
				{
					rgbValueName = "ColourRgbValueRange" + (range).ToString();
				}
				red = arg.Variables.GetVariable(rgbValueName + "_Red").ValueInt;
				green = arg.Variables.GetVariable(rgbValueName + "_Green").ValueInt;
				blue = arg.Variables.GetVariable(rgbValueName + "_Blue").ValueInt;
			}
			else if ((rangeName >= 1) && (rangeName < 8))
			{
				red = GetColourSelectionListColour(rangeName, "red");
				green = GetColourSelectionListColour(rangeName, "green");
				blue = GetColourSelectionListColour(rangeName, "blue");
			}
			
			switch (rgbColour)
			{
				case "red":
				{
					return red;
				}
				case "green":
				{
					return green;
				}
				case "blue":
				{
					return blue;
				}
			}
			return red;
		}

		/// <summary>
		/// These four name builders share one rule: index equal to maxAreas maps to the
		/// "...RangeEnd" variable, and every other index is appended unchanged as a decimal suffix,
		/// with no offset applied.
		/// </summary>
		public string GetColorSelectionRangeName(int i, int maxAreas)
		{
			if (i == maxAreas)
			{
				return "ColourSelectionRangeEnd";
			}
			else
			{
				return String.Format("ColourSelectionRange{0}", i);
			}
		}

		public string GetBlinkRangeName(int i, int maxAreas)
		{
			if (i == maxAreas)
			{
				return "ColourSelectionBlinkingRangeEnd";
			}
			else
			{
				return String.Format("ColourSelectionBlinkingRange{0}", i);
			}
		}

		public string GetUpperRangeValueName(int i, int maxAreas)
		{
			if (i == maxAreas)
			{
				return "ColourSelectionUpperValueRangeEnd";
			}
			else
			{
				return String.Format("ColourSelectionUpperValueRange{0}", i);
			}
		}

		public string GetColourRgbValueRangeName(int i, int maxAreas)
		{
			if (i == maxAreas)
			{
				return "ColourRgbValueRangeEnd";
			}
			else
			{
				return "ColourRgbValueRange" + i;
			}
		}
		/// <summary>
		/// Builds one colour string per configured range plus the end range, in order. A count of 3
		/// yields entries for Range1, Range2, Range3 and RangeEnd, four in total. The variables are
		/// read only when ColourSelectionRangeCount exists and its status is allDataLoaded;
		/// otherwise an empty list is returned.
		/// </summary>
		[DtmFunction("Liste der ausgewählten Farben für Menüpunkt Betiebszustände")]
		[UsedVariables("GlobalSignalisationStyleCurrentOutput_SignalisationStyle")]
		[UsedFunctions("")]
		public override List<string> DisplayAreasSelectedColors(DtmMethodArgument arg)
		{
			
			var rangeCountVariable = arg.Variables.GetVariable("ColourSelectionRangeCount");
			if (rangeCountVariable != null && rangeCountVariable.Status == InstanceDataStatusTypes.allDataLoaded)
			{
				var result = new List<string>(rangeCountVariable.ValueInt);
				string defaultRange = "255:255:255:00";
				// The loop runs count + 1 times. The variable suffix is i + 1 for the numbered
				// ranges, so numbering starts at 1, and the final pass uses "End".
				for (int i = 0; i < rangeCountVariable.ValueInt + 1; i++)
				{
					var count = i == rangeCountVariable.ValueInt ? "End" : String.Format("{0}", i + 1);
					var range = arg.Variables.GetVariable("ColourSelectionRange" + count);
					// A single missing range variable discards everything gathered so far and
					// returns an empty list rather than a partial one.
					if (range == null)
					{
						return new List<string>();
					}
					switch (range.ValueInt)
					{
						// Selection 0 joins the three stored RGB strings with colons. If any
						// channel variable is missing, the default entry is added instead, and the
						// break leaves only the switch, so the loop continues with the next range.
						case 0:
							{
								var red = arg.Variables.GetVariable("ColourRgbValueRange" + count + "_Red");
								var green = arg.Variables.GetVariable("ColourRgbValueRange" + count + "_Green");
								var blue = arg.Variables.GetVariable("ColourRgbValueRange" + count + "_Blue");
								if (red == null || green == null || blue == null)
								{
									result.Add(defaultRange);
									break;
								}
								result.Add(red.ValueStr + ":" + green.ValueStr + ":" + blue.ValueStr);
							}
							break;
						case 7:
							{
								//DD liefert Schwarz, wird so nicht verarbeitet und weiter sortiert
								result.Add(defaultRange);
							}
							break;
						// Every remaining selection value goes to GetColourSelectionListColour per
						// channel. Unlike GetRangeColour, there is no 1 to 7 bound check here.
						default:
							{
								//Es sind immer Standardeinträge
								var rangeColourNumber = GetColourSelectionListColour(range.ValueInt, "red");
								var rangeColourGreen = GetColourSelectionListColour(range.ValueInt, "green");
								var rangeColourBlue = GetColourSelectionListColour(range.ValueInt, "blue");
								result.Add((rangeColourNumber).ToString() + ":" + (rangeColourGreen).ToString() + ":" + (rangeColourBlue).ToString());
								break;
							}
					}
				}
				return result;
			}
			return new List<string>();
		}

		/// <summary>
		/// The tank, flow curve and offline table modes all depend only on whether an FbUnitSel
		/// variable exists for the current FB block. If it is absent, the option is locked.
		/// </summary>
		[DtmFunction("Optinen für Linearisierunsassistent freigeben/sperren")]
		[UsedVariables("FbUnitSel,FbSensorType")]
		[UsedFunctions("")]
		public override bool LinAssistModeTankCalculationEnabled(DtmMethodArgument arg)
		{
			if (arg.Variables.GetVariable("FbUnitSel", MethodParameter.FB, arg.BlockNo) == null)
				return false;
			return true;
		}

		[DtmFunction("Optinen für Linearisierunsassistent freigeben/sperren")]
		[UsedVariables("")]
		[UsedFunctions("LinAssistModeTankCalculationEnabled")]
		public override bool LinAssistModeFlowCurveEnabled(DtmMethodArgument arg)
		{
			if (arg.Variables.GetVariable("FbUnitSel", MethodParameter.FB, arg.BlockNo) == null)
				return false;
			return true;
		}

		[DtmFunction("Optinen für Linearisierunsassistent freigeben/sperren")]
		[UsedVariables("")]
		[UsedFunctions("LinAssistModeTankCalculationEnabled")]
		public override bool LinAssistModeOfflineTableEnabled(DtmMethodArgument arg)
		{
			if (arg.Variables.GetVariable("FbUnitSel", MethodParameter.FB, arg.BlockNo) == null)
				return false;
			return true;
		}

		[DtmFunction("Optinen für Linearisierunsassistent freigeben/sperren")]
		[UsedVariables("")]
		[UsedFunctions("LinAssistModeTankCalculationEnabled")]
		public override bool LinAssistModeOnlineTableEnabled(DtmMethodArgument arg)
		{
			// Beyond the FbUnitSel presence check, the online table mode also requires that
			// communication with the device is currently possible.
			if (arg.Variables.GetVariable("FbUnitSel", MethodParameter.FB, arg.BlockNo) == null)
				return false;
			return arg.Context.CommunicationPossible;
		}

		[DtmFunction("Optinen für Linearisierunsassistent freigeben/sperren")]
		[UsedVariables("FbUnitSel")]
		[UsedFunctions("")]
		public override bool LinAssistModeImportTableEnabled(DtmMethodArgument arg)
		{
			//ist noch nicht unterstützt offline
			return false;
		}
		/// <summary>
		/// SimulationEnabled and SimulationValueEnabled are exact complements on
		/// MwSimulationActive: 0 enables the measuring point settings, and any non-zero value
		/// enables the simulation value controls instead.
		/// </summary>
		[DtmFunction("Seite Simulation: Einstellungen Messstelle u. Messgröße nur einstellbar, wenn Simulation nicht aktiv ist")]
		[UsedVariables("MwSimulationActive")]
		[UsedFunctions("")]
		public bool SimulationEnabled(DtmMethodArgument arg)
		{
			return arg.Variables.GetVariable("MwSimulationActive").ValueInt == 0;
		}
		[DtmFunction("Seite Simulation: Button Simulation starten, wenn Simulation schon aktiv ist")]
		[UsedVariables("MwSimulationActive")]
		[UsedFunctions("")]
		public bool SimulationValueEnabled(DtmMethodArgument arg)
		{
			return arg.Variables.GetVariable("MwSimulationActive").ValueInt != 0;
		}

		/// <summary>
		/// The configuration page remains editable until DeviceName reaches the allDataLoaded
		/// status. Any other status, such as data not yet read from the device, keeps it editable.
		/// </summary>
		[DtmFunction("Seite Configuration nur editierbar, wenn noch nie Verbindung zum Gerät aufgenommen wurde")]
		[UsedVariables("DeviceName")]
		[UsedFunctions("")]
		public bool ConfigurationMet8xxEnabled(DtmMethodArgument arg)
		{
			return !(arg.Variables.GetVariable("DeviceName").Status == InstanceDataStatusTypes.allDataLoaded);
		}
		/// <summary>
		/// Never available while running inside the assistant. Outside it, the current FB block
		/// needs an FbLinearisationTypeSel whose value is at or above LinType.flow; a missing
		/// variable gives false.
		/// </summary>
		[DtmFunction("gibt an ob Linearisierugsassistent ausgeführt werden kann")]
		[UsedVariables("FbLinearisationTypeSel")]
		[UsedFunctions("")]
		public override bool LinearizationAssistentAvailable(DtmMethodArgument arg)
		{
			if (!arg.AssistantMode)
			{
				var linTypeSel = arg.Variables.GetVariable("FbLinearisationTypeSel", MethodParameter.FB, arg.BlockNo);
				if (linTypeSel != null)
				{
					if (linTypeSel.ValueInt >= (int)LinType.flow)
						return true;
				}
			}
			return false;
		}
		/// <summary>
		/// If FalseSafeRelayActivate is 1, editing is allowed directly. Otherwise the relay count
		/// is used as the item number to look up an AB block. When that block's AbSourceBlock
		/// points at a measuring point that IsMstActive reports active, editing is locked. A
		/// missing AbSourceBlock leaves editing allowed.
		/// </summary>
		[DtmFunction("Ermöglicht das ändern des Störmelderelais")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public bool FalseSafeRelayActivateEnabled(DtmMethodArgument arg)
		{
			if (arg.Variables.GetVariable("FalseSafeRelayActivate").ValueInt == 1)
			{
				return true;
			}

			//Relaisquelle finden, wenn Fehlermeldung auf einem Relais, entsprechenden Wert holen bei 1 User darf editieren sonst nicht
			var relayList = arg.Variables.GetVariable("MaxRelaisCount").ValueInt;
			var blockNo = BlockNoFromItemNo(relayList, "AB", "relais", arg.Context.DeviceTypeId);
			arg.Variables.GetVariable("AbSourceBlock", MethodParameter.AB, blockNo);
			if (arg.Variables.GetVariable("AbSourceBlock", MethodParameter.AB, blockNo) != null)
			{
				var mstNo = arg.Variables.GetVariable("AbSourceBlock", MethodParameter.AB, blockNo).ValueInt;
				// The source block value becomes the block number of a new argument, so
				// IsMstActive evaluates the referenced measuring point rather than the current
				// one.
				var funcArgs = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, mstNo);
				if (IsMstActive(funcArgs))
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// The FB block is derived from the current EB block through FbNofromEbNodeBlockNo, so both
		/// the application type and the EB unit describe the same channel. Only the combination of
		/// Universal with EB unit 39 disables the range.
		/// </summary>
		[DtmFunction("Bei der Anwendung 'Universell' und Einheit 'mA' sollen die beiden Werte disabled sein")]
		[UsedVariables("FbApplicationType,FbUnitSel")]
		[UsedFunctions("")]
		public bool EbRangeEnabled(DtmMethodArgument arg)
		{
			var blockId = FbNofromEbNodeBlockNo(arg);
			var application = arg.Variables.GetVariable("FbApplicationType", MethodParameter.FB, blockId);
			if (application.ValueInt == (int)Application.Universal && arg.Variables.GetVariable("EbUnitSel", MethodParameter.EB, arg.BlockNo).ValueInt == 39)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Restrictions apply only in assistant mode and only to blocks 1 and 2; every other case
		/// returns true. Application types 130 to 132 lock block 2 only, while 8 and 136 lock both
		/// blocks.
		/// </summary>
		[DtmFunction("Die Skalierung der 2. Messstelle soll nicht überall frei eingestellt werden können (nur im Assistenten)")]
		[UsedVariables("FbApplicationType")]
		[UsedFunctions("")]
		public bool FbScalingUnitGroupEnabled(DtmMethodArgument arg)
		{
			if (arg.AssistantMode)
			{
				if (arg.BlockNo == 1 || arg.BlockNo == 2)
				{
					var application = arg.Variables.GetVariable("FbApplicationType", MethodParameter.FB, arg.BlockNo).ValueInt;
					switch (application)
					{
						case 130:
						case 131:
						case 132:
							if (arg.BlockNo == 2)
							{
								return false;
							}
							break;
						case 8:
						case 136:
							{
								return false;
							}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Also limited to assistant mode on blocks 1 and 2. Block 1 is locked only for type 136,
		/// and block 2 only for types 130 to 132. Unlike the group check, type 8 leaves the unit
		/// editable.
		/// </summary>
		[DtmFunction("Die Skalierung der 2. Messstelle soll nicht überall frei eingestellt werden können (nur im Assistenten)")]
		[UsedVariables("FbApplicationType")]
		[UsedFunctions("")]
		public bool FbScalingUnitEnabled(DtmMethodArgument arg)
		{
			if (arg.AssistantMode)
			{
				if (arg.BlockNo == 1 || arg.BlockNo == 2)
				{
					var application = arg.Variables.GetVariable("FbApplicationType", MethodParameter.FB, arg.BlockNo).ValueInt;
					if (arg.BlockNo == 1)
					{
						if (application == 136)
						{
							return false;
						}
					}
					else if (arg.BlockNo == 2)
					{
						switch (application)
						{
							case 130:
							case 131:
							case 132:
								return false;
						}
					}
				}
			}
			return true;
		}
		
		/// <summary>
		/// Enabled only when FbDensityVisible holds for the same argument and the current block's
		/// FbUnitSel is one of 44, 45, 47, 48 or 49. Unit 46 is not in the set.
		/// </summary>
		[DtmFunction("")]
		[UsedVariables("FbSensorType,FbType,FbUnitSel")]
		[UsedFunctions("")]
		public override bool FbDensityEnabled(DtmMethodArgument arg)
		{
			if (FbDensityVisible(arg))
			{
				var unit = arg.Variables.GetVariable("FbUnitSel", MethodParameter.FB, arg.BlockNo).ValueInt;
				if (unit == 44 || unit == 45 || unit == 47 || unit == 48 || unit == 49)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Both settings predicates return false when the enable variable is missing for the block,
		/// and also for any value other than 1.
		/// </summary>
		[DtmFunction("Einstellung für Summenzähler 1 nur änderbar, wenn S1 aktiviert ist")]
		[UsedVariables("FbTotalizerEnabled")]
		[UsedFunctions("")]
		public bool FbTotalizerSettingsEnabled(DtmMethodArgument arg)
		{
			InstanceVariable totalizer = arg.Variables.GetVariable("FbTotalizerEnabled", MethodParameter.FB, arg.BlockNo);
			if (totalizer != null)
			{
				if (totalizer.ValueInt == 1)
				{
					return true;
				}
			}
			return false;
		}

		[DtmFunction("Einstellung für Summenzähler 2 nur änderbar, wenn S2 aktiviert ist")]
		[UsedVariables("FbTotalizer2Enabled")]
		[UsedFunctions("")]
		public bool FbTotalizer2SettingsEnabled(DtmMethodArgument arg)
		{
			InstanceVariable totalizer = arg.Variables.GetVariable("FbTotalizer2Enabled", MethodParameter.FB, arg.BlockNo);
			if (totalizer != null)
			{
				if (totalizer.ValueInt == 1)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Ignores arg.BlockNo and checks blocks 1, 2 and 3 in turn, stopping at the first active
		/// totalizer. Short-circuit evaluation means the second call in each pair runs only when
		/// the first returns false.
		/// </summary>
		[DtmFunction("Summenzähler aktiv?")]
		[UsedVariables("FbType, FbTotalizerEnabled")]
		[UsedFunctions("")]
		public bool FbTotalizerActive(DtmMethodArgument arg)
		{
			var blockNo = 1;
			var args = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, blockNo);
			if (FbTotalizer1Active(args) || FbTotalizer2Active(args))
			{
				return true;
			}
			blockNo = 2;
			args = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, blockNo);
			if (FbTotalizer2Active(args) || FbTotalizer1Active(args))
			{
				return true;
			}
			blockNo = 3;
			args = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, blockNo);
			if (FbTotalizer2Active(args) || FbTotalizer1Active(args))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Block 2 or 3 counts only if its measuring point is active; block 1 skips that test. The
		/// block's scaling unit group must then be the rate group, and FbTotalizerEnabled must
		/// equal 1. FbTotalizer2Active applies the same chain to FbTotalizer2Enabled.
		/// </summary>
		[DtmFunction("Summenzähler 1 aktiv?")]
		[UsedVariables("FbType, FbTotalizerEnabled")]
		[UsedFunctions("")]
		public bool FbTotalizer1Active(DtmMethodArgument arg)
		{
			if (arg.BlockNo == (int)Mst.Mst2 && !IsMst2Active(arg))
			{
				return false;
			}
			else if (arg.BlockNo == (int)Mst.Mst3 && !IsMst3Active(arg))
			{
				return false;
			}
			else if (arg.Variables.GetVariable("FbScalingUnitGroupSel", MethodParameter.FB, arg.BlockNo).ValueInt == (int)FLowUnitGroup.rate)
			{
				InstanceVariable totalizer = arg.Variables.GetVariable("FbTotalizerEnabled", MethodParameter.FB, arg.BlockNo);
				if (totalizer != null)
				{
					if (totalizer.ValueInt == 1)
					{
						return true;
					}
				}
			}
			return false;
		}

		[DtmFunction("Summenzähler 2 aktiv?")]
		[UsedVariables("FbType,FbTotalizer2Enabled")]
		[UsedFunctions("")]
		public bool FbTotalizer2Active(DtmMethodArgument arg)
		{
			if (arg.BlockNo == (int)Mst.Mst2 && !IsMst2Active(arg))
			{
				return false;
			}
			else if (arg.BlockNo == (int)Mst.Mst3 && !IsMst3Active(arg))
			{
				return false;
			}
			else if (arg.Variables.GetVariable("FbScalingUnitGroupSel", MethodParameter.FB, arg.BlockNo).ValueInt == (int)FLowUnitGroup.rate)
			{
				InstanceVariable totalizer = arg.Variables.GetVariable("FbTotalizer2Enabled", MethodParameter.FB, arg.BlockNo);
				if (totalizer != null)
				{
					if (totalizer.ValueInt == 1)
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
