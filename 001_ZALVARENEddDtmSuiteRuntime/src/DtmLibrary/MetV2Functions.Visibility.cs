/*
 * Supplies the boolean visibility predicates that the DTM runtime calls for pages, nodes and
 * fields. Each receives a DtmMethodArgument carrying the variable store, context, dictionary and a
 * block number. Most predicates read one or more instance variables by name, block type ("AB",
 * "FB", "TB") and block number, then compare integer values. Some scan every measuring point by
 * building a temporary DtmMethodArgument per mstNo. Thin wrappers fix a block number, item or mode
 * and delegate to shared helpers such as PumpControlListVisible, EbInputVisible and
 * AbRelaisVisible, while composite checks OR other predicates together. None of the shown methods
 * writes variables, so results depend only on current values and not on call order.
 */
using System.Collections.Generic;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class MetV2Functions : MetScanPrMethods
    {
        #region eingebaut


        #region AbPumpMonitoringDevice (1, 1, 95100003)
        /// <summary>Sichtbarkeit der Relaisüberwachung</summary>
        [DtmFunction("Sichtbarkeit der Relaisüberwachung")]
        [UsedVariables("AbPumpMonitoringActive")]
        [UsedFunctions("")]
        public bool AbPumpMonitoringDeviceVisible(DtmMethodArgument arg)
        {
            // The flag is read from the AB block at the caller's own block number. Only the exact
            // value 1 shows the element; 0 or any other value hides it.
            return arg.Variables.GetVariable("AbPumpMonitoringActive", "AB", arg.BlockNo).ValueInt == 1;
        }
        #endregion

        #region AbPumpMonitoringActive (1, 1, 95100004)
        /// <summary>Sichtbarkeit der Pumpenüberwachung nur bei Geräten mit HART</summary>
        [DtmFunction("Sichtbarkeit der Pumpenüberwachung nur bei Geräten mit HART")]
        [UsedVariables("DeviceType")]
        [UsedFunctions("")]
        public bool AbPumpMonitoringActiveVisible(DtmMethodArgument arg)
        {
            // DeviceType is read without a block type or number, so it is one device-wide value.
            // The same six codes appear in DeviceTrendVisible, and EbMwDigitalInputVisible labels
            // them as the 6x10 and 6x14 variants.
            int deviceType = arg.Variables.GetVariable("DeviceType").ValueInt;
            switch (deviceType)
            {
                case 2161:
                case 2162:
                case 2361:
                case 2362:
                case 2861:
                case 2862:
                    // Every listed code shows the pump monitoring choice. An unlisted code falls
                    // to default and hides it, so adding a device type means extending this list
                    // and the one in DeviceTrendVisible.
                    return true;
                default:
                    return false;
            }
        }
        #endregion


     

        #region AbPumpMonitoringTime (1, 1, 95100028)
        /// <summary>Relais: Rückmeldezeit sichtbar</summary>
        [DtmFunction("Relais: Rückmeldezeit sichtbar")]
        [UsedVariables("AbPumpMonitoringActive,")]
        [UsedFunctions("")]
        public bool AbPumpMonitoringTimeVisible(DtmMethodArgument arg)
        {
            // The condition is identical to AbPumpMonitoringDeviceVisible, so the feedback time
            // and the relay monitoring element always appear and disappear together.
            return arg.Variables.GetVariable("AbPumpMonitoringActive", "AB", arg.BlockNo).ValueInt == 1;
        }
        #endregion


        #region AbPumpMonitoringLevel (1, 1, 95100027)
        /// <summary>Relais: Signalpegel für Pumpenstörmeldung sichtbar</summary>
        [DtmFunction("Relais: Signalpegel für Pumpenstörmeldung sichtbar")]
        [UsedVariables("AbPumpMonitoringActive")]
        [UsedFunctions("IsZalvarenService")]
        public bool AbPumpMonitoringLevelVisible(DtmMethodArgument arg)
        {
            // The signal level additionally requires IsZalvarenService, so outside that case it
            // stays hidden even with monitoring on.
            return arg.Variables.GetVariable("AbPumpMonitoringActive", "AB", arg.BlockNo).ValueInt == 1 && IsZalvarenService(arg);
        }
        #endregion



        #region Relay1SwitchingPointVisible1 (1, 1, 95100030)
        /// <summary>Mst1-Relais 1: Relaisschaltpunkte der Pumpensteuerung sichtbar</summary>
        [DtmFunction("Mst1-Relais 1: Relaisschaltpunkte der Pumpensteuerung sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("IsRelayPumpControl")]
        public bool Relay1SwitchingPointVisible1(DtmMethodArgument arg)
        {
            // The block is fixed at 8 instead of arg.BlockNo, so the result is the same whichever
            // page block calls it. Blocks 8 to 11 stand for relays 1 to 4 here, in the Mst2
            // variants and in AbRelais1Visible to AbRelais4Visible.
            int blockNo = 8;
            InstanceVariable anb = arg.Variables.GetVariable("AbSourceBlock", "AB", blockNo);
            // If the AbSourceBlock variable does not exist for this block, the switching points
            // stay hidden and IsRelayPumpControl is never called.
            if (anb == null) return false;
            // Both conditions must hold: the block is in pump control, and its AbSourceBlock value
            // is 1, matching "Mst1" in the summary. For example, block 8 with AbSourceBlock 2
            // returns false here but can be true in Relay1SwitchingPointVisible2.
            return IsRelayPumpControl(arg, blockNo) && anb.ValueInt == 1;
        }
        #endregion

        #region Relay2SwitchingPointVisible1 (1, 1, 95100031)
        /// <summary>Mst1-Relais 2: Relaisschaltpunkte der Pumpensteuerung sichtbar</summary>
        [DtmFunction("Mst1-Relais 2: Relaisschaltpunkte der Pumpensteuerung sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("IsRelayPumpControl")]
        public bool Relay2SwitchingPointVisible1(DtmMethodArgument arg)
        {
            int blockNo = 9;
            InstanceVariable anb = arg.Variables.GetVariable("AbSourceBlock", "AB", blockNo);
            if (anb == null) return false;
            // Same rule as for relay 1, applied to block 9.
            return IsRelayPumpControl(arg, blockNo) && anb.ValueInt == 1;
        }
        #endregion

        #region Relay3SwitchingPointVisible1 (1, 1, 95100032)
        /// <summary>Mst1-Relais 3: Relaisschaltpunkte der Pumpensteuerung sichtbar</summary>
        [DtmFunction("Mst1-Relais 3: Relaisschaltpunkte der Pumpensteuerung sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("IsRelayPumpControl")]
        public bool Relay3SwitchingPointVisible1(DtmMethodArgument arg)
        {
            int blockNo = 10;
            InstanceVariable anb = arg.Variables.GetVariable("AbSourceBlock", "AB", blockNo);
            if (anb == null) return false;
            // Same rule as for relay 1, applied to block 10.
            return IsRelayPumpControl(arg, blockNo) && anb.ValueInt == 1;
        }
        #endregion

        #region Relay4SwitchingPointVisible1 (1, 1, 95100033)
        /// <summary>Mst1-Relais 4: Relaisschaltpunkte der Pumpensteuerung sichtbar</summary>
        [DtmFunction("Mst1-Relais 4: Relaisschaltpunkte der Pumpensteuerung sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("IsRelayPumpControl")]
        public bool Relay4SwitchingPointVisible1(DtmMethodArgument arg)
        {
            int blockNo = 11;
            InstanceVariable anb = arg.Variables.GetVariable("AbSourceBlock", "AB", blockNo);
            if (anb == null) return false;
            // Same rule as for relay 1, applied to block 11.
            return IsRelayPumpControl(arg, blockNo) && anb.ValueInt == 1;
        }
		#endregion

		#region Relay1SwitchingPointVisible2 (1, 1, 95100034)
		/// <summary>Mst2-Relais 1: Relaisschaltpunkte der Pumpensteuerung sichtbar</summary>
		[DtmFunction("Mst2-Relais 1: Relaisschaltpunkte der Pumpensteuerung sichtbar")]
		[UsedVariables("")]
		[UsedFunctions("IsRelayPumpControl")]
		public bool Relay1SwitchingPointVisible2(DtmMethodArgument arg)
		{
			int blockNo = 8;
			InstanceVariable anb = arg.Variables.GetVariable("AbSourceBlock", "AB", blockNo);
			if (anb == null) return false;
			// This differs from the Mst1 variant only in comparing with 2. For any given block, at
			// most one of Relay1SwitchingPointVisible1 and Relay1SwitchingPointVisible2 can be
			// true.
			return IsRelayPumpControl(arg, blockNo) && anb.ValueInt == 2;
		}
		#endregion

		#region Relay2SwitchingPointVisible2 (1, 1, 95100035)
		/// <summary>Mst2-Relais 2: Relaisschaltpunkte der Pumpensteuerung sichtbar</summary>
		[DtmFunction("Mst2-Relais 2: Relaisschaltpunkte der Pumpensteuerung sichtbar")]
		[UsedVariables("")]
		[UsedFunctions("IsRelayPumpControl")]
		public bool Relay2SwitchingPointVisible2(DtmMethodArgument arg)
		{
			int blockNo = 9;
			InstanceVariable anb = arg.Variables.GetVariable("AbSourceBlock", "AB", blockNo);
			if (anb == null) return false;
			// Block 9 compared with 2, as for relay 1 of Mst2.
			return IsRelayPumpControl(arg, blockNo) && anb.ValueInt == 2;
		}
		#endregion

		#region Relay3SwitchingPointVisible2 (1, 1, 95100036)
		/// <summary>Mst2-Relais 3: Relaisschaltpunkte der Pumpensteuerung sichtbar</summary>
		[DtmFunction("Mst2-Relais 3: Relaisschaltpunkte der Pumpensteuerung sichtbar")]
		[UsedVariables("")]
		[UsedFunctions("IsRelayPumpControl")]
		public bool Relay3SwitchingPointVisible2(DtmMethodArgument arg)
		{
			int blockNo = 10;
			InstanceVariable anb = arg.Variables.GetVariable("AbSourceBlock", "AB", blockNo);
			if (anb == null) return false;
			// Block 10 compared with 2, as for relay 1 of Mst2.
			return IsRelayPumpControl(arg, blockNo) && anb.ValueInt == 2;
		}
		#endregion

		#region Relay4SwitchingPointVisible2 (1, 1, 95100037)
		/// <summary>Mst2-Relais 4: Relaisschaltpunkte der Pumpensteuerung sichtbar</summary>
		[DtmFunction("Mst2-Relais 4: Relaisschaltpunkte der Pumpensteuerung sichtbar")]
		[UsedVariables("")]
		[UsedFunctions("IsRelayPumpControl")]
		public bool Relay4SwitchingPointVisible2(DtmMethodArgument arg)
		{
			int blockNo = 11;
			InstanceVariable anb = arg.Variables.GetVariable("AbSourceBlock", "AB", blockNo);
			if (anb == null) return false;
			// Block 11 compared with 2, as for relay 1 of Mst2.
			return IsRelayPumpControl(arg, blockNo) && anb.ValueInt == 2;
		}
		#endregion

		#region PumpReadinessVisible (1, 1, 95100029)
		/// <summary>Auswahl Ein (mit Pumpenbereitschaft) bei Pumpenüberwachung versionsabhängig sichtbar</summary>
		[DtmFunction("Auswahl Ein (mit Pumpenbereitschaft) bei Pumpenüberwachung versionsabhängig sichtbar")]
		[UsedVariables("")]
		[UsedFunctions("IsCompatibleVersion")]
		public bool PumpReadinessVisible(DtmMethodArgument arg)
		{
			// Only the version check against "D" decides visibility; arg.BlockNo and all device
			// variables are ignored.
			return IsCompatibleVersion("D", arg.Variables);
		}
        #endregion
		#endregion



		#region FalseSaveRelayInfoVisible (1, 1, 95100040)
		/// <summary>Sichtbarkeit der Info auf der Seite Störmelderelais</summary>
		[DtmFunction("Sichtbarkeit der Info auf der Seite Störmelderelais")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public bool FalseSaveRelayInfoVisible(DtmMethodArgument arg)
		{
			// This is the plain inverse of FalseSafeRelayActivateEnabled. The info text shows
			// exactly when activation is not enabled, so the two never show at the same time.
			return !FalseSafeRelayActivateEnabled(arg);
		}
		#endregion


		#region PumpControl1ListVisible (1, 1, 95100149)
		/// <summary>Sichtbarkeit der Pumpensteuerung 1 (Nur bei einer Messstelle sichtbar</summary>
		[DtmFunction("Sichtbarkeit der Pumpensteuerung 1 (Nur bei einer Messstelle sichtbar")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public bool PumpControl1ListVisible(DtmMethodArgument arg)
		{
			// Each of the four wrappers passes its own pump control mode to PumpControlListVisible
			// and otherwise behaves the same.
			return PumpControlListVisible(BlockDefAB.RelaisOutputModes.PumpSt1, arg);
		}
		#endregion


		#region PumpControl2ListVisible (1, 1, 95100150)
		/// <summary>Sichtbarkeit der Pumpensteuerung 2 (Nur bei einer Messstelle sichtbar</summary>
		[DtmFunction("Sichtbarkeit der Pumpensteuerung 2 (Nur bei einer Messstelle sichtbar")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public bool PumpControl2ListVisible(DtmMethodArgument arg)
		{
			return PumpControlListVisible(BlockDefAB.RelaisOutputModes.PumpSt2, arg);
		}
		#endregion


		#region PumpControl3ListVisible (1, 1, 95100151)
		/// <summary>Sichtbarkeit der Pumpensteuerung 3 (Nur bei einer Messstelle sichtbar</summary>
		[DtmFunction("Sichtbarkeit der Pumpensteuerung 3 (Nur bei einer Messstelle sichtbar")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public bool PumpControl3ListVisible(DtmMethodArgument arg)
		{
			return PumpControlListVisible(BlockDefAB.RelaisOutputModes.PumpSt3, arg);
		}
		#endregion


		#region PumpControl4ListVisible (1, 1, 95100152)
		/// <summary>Sichtbarkeit der Pumpensteuerung 4 (Nur bei einer Messstelle sichtbar</summary>
		[DtmFunction("Sichtbarkeit der Pumpensteuerung 4 (Nur bei einer Messstelle sichtbar")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public bool PumpControl4ListVisible(DtmMethodArgument arg)
		{
			return PumpControlListVisible(BlockDefAB.RelaisOutputModes.PumpSt4, arg);
		}
		#endregion


		#region PumpControlListVisible (1, 1, 95100151)
		/// <summary>Sichtbarkeit der Pumpensteuerung 4 (Nur bei einer Messstelle sichtbar</summary>
		[DtmFunction("Sichtbarkeit der Pumpensteuerung 4 (Nur bei einer Messstelle sichtbar")]
		[UsedVariables("")]
		[UsedFunctions("")]
		private bool PumpControlListVisible(BlockDefAB.RelaisOutputModes pumpControlNo, DtmMethodArgument arg)
		{
			// This is the measuring point that the current relay block is assigned to. The outer
			// loop skips it, so relays on the same Mst do not block one another from using a pump
			// control mode.
			int activeMstNo = arg.Variables.GetVariable("AbSourceBlock","AB",arg.BlockNo).ValueInt;
			// MaxMstCount is re-read on every iteration, and the range 1..MaxMstCount is
			// inclusive. If the count is 0 or negative the loop never runs and the method returns
			// true.
			for(int mstNo=1;mstNo<=arg.Variables.GetVariable("MaxMstCount").ValueInt;mstNo++)
			{
				// A temporary argument with mstNo as its block number lets IsMstActive judge that
				// measuring point against the same variables, context and dictionary.
				DtmMethodArgument tmp = new DtmMethodArgument(arg.Variables,arg.Context,arg.Dictionary, mstNo);
				if(IsMstActive(tmp) && mstNo != activeMstNo)
				{
					// For each other active Mst, every relay item from 1 to MaxRelaisCount is
					// examined, again re-reading the limit on each pass.
					for(int mstRelayNo=1;mstRelayNo<=arg.Variables.GetVariable("MaxRelaisCount").ValueInt;mstRelayNo++)
					{
						// The relay item number is translated into an AB block number for this
						// device type, so relay items need not map to consecutive block numbers.
						int blockNo = BlockNoFromItemNo(mstRelayNo, "AB", "relais", arg.Context.DeviceTypeId);
						InstanceVariable	ivAbSourceBlock = arg.Variables.GetVariable("AbSourceBlock","AB",blockNo);
						// One relay on another active Mst that already uses the same pump control
						// mode is enough to hide the mode for the current relay. For example, a
						// relay assigned to Mst 2 set to PumpSt1 hides PumpSt1 for a relay on Mst
						// 1. Relays with no AbSourceBlock variable are skipped.
						if(ivAbSourceBlock != null && ivAbSourceBlock.ValueInt == mstNo && arg.Variables.GetVariable("AbRelaisModeSel","AB",blockNo).ValueInt == (int)pumpControlNo) return false;
					}
				}
			}
			// No other active measuring point uses this pump control mode, so the entry is
			// offered.
			return true;
		}
		#endregion

		#region SensorInfoVisible (1, 1, 95100055)
		/// <summary>Sichtbarkeit der Info des angeschlossenen HART-Sensors</summary>
		[DtmFunction("Sichtbarkeit der Info des angeschlossenen HART-Sensors")]
		[UsedVariables("FbSourceBlock")]
		[UsedFunctions("")]
		public bool SensorInfoVisible(DtmMethodArgument arg)
		{
		    // The FB block at the caller's block number is compared with 16. A value of exactly 16
		    // or above hides the sensor info.
		    if(arg.Variables.GetVariable("FbSourceBlock", "FB", arg.BlockNo).ValueInt < 16)  // only for external inputs
			    return true;
		    else 
			    return false;
		}
		#endregion

		#region SensorCharacteristicsVisible (1, 1, 95100056)
		/// <summary>Sichtbarkeit der Seite Sensorkennwerte(4..20mA)</summary>
		[DtmFunction("Sichtbarkeit der Seite Sensorkennwerte(4..20mA)")]
		[UsedVariables("")]
		[UsedFunctions("IsCurrentInput")]
		public bool SensorCharacteristicsVisible(DtmMethodArgument arg)
		{
			// Three conditions must all hold: the input is a current input, the block is not 3,
			// and block 2 is excluded only in a two-channel-one-sensor application. For example,
			// block 2 with IsTwoChannelOneSensorApp true gives false; block 2 otherwise gives true
			// when the input is a current input; block 3 is always false.
			if(IsCurrentInput(arg) && arg.BlockNo != 3 && (!IsTwoChannelOneSensorApp(arg) || arg.BlockNo != 2))
				return true;
			else 
				return false;
		}
		#endregion

		#region MetSensorValueSelVisible (1, 1, 95100157)
		/// <summary>Sichtbarkeit der Seite Sensorkennwerte(HART-Gerät)</summary>
		[DtmFunction("Sichtbarkeit der Seite Sensorkennwerte(HART-Gerät)")]
		[UsedVariables("")]
		[UsedFunctions("IsHartInput")]
		public bool MetSensorValueSelVisible(DtmMethodArgument arg)
		{
			// Block 3 is excluded whatever the input type is, the same exclusion as for the 4..20
			// mA sensor page.
			if(IsHartInput(arg) && arg.BlockNo != 3)
				return true;
			else
				return false;
		}
		#endregion

		#region InputMst3Visible (1, 1, 95100075)
		/// <summary>Sichtbarkeit der Seite Eingang für Mst 3</summary>
		[DtmFunction("Sichtbarkeit der Seite Eingang für Mst 3")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public bool InputMst3Visible(DtmMethodArgument arg)
		{
			// Only block 3 shows this input page. It is the block that
			// SensorCharacteristicsVisible and MetSensorValueSelVisible always hide.
			if (arg.BlockNo == 3)
				return true;
			else
				return false;
		}
		#endregion


		#region EbInput1Visible (1, 1, 95100078)
		/// <summary>Eingang 1 an eine Messstelle angeschlossen?</summary>
		[DtmFunction("Eingang 1 an eine Messstelle angeschlossen?")]
		[UsedVariables("")]
		[UsedFunctions("EbInputVisible")]
		public bool EbInput1Visible(DtmMethodArgument arg)
		{
			// Input 1 is checked by the shared helper.
			int ebNo = 1;
			return EbInputVisible(arg, ebNo);
		}
		#endregion

        #region EbInput2Visible (1, 1, 95100079)
        /// <summary>Eingang 2 an eine Messstelle angeschlossen?</summary>
        [DtmFunction("Eingang 2 an eine Messstelle angeschlossen?")]
		[UsedVariables("")]
		[UsedFunctions("EbInputVisible")]
		public bool EbInput2Visible(DtmMethodArgument arg)
		{
			// Input 2 is checked by the shared helper.
			int ebNo = 2;
			return EbInputVisible(arg, ebNo);
		}
		#endregion


		#region EbInputVisible (1, 1, 95100075)
		/// <summary>Eingang an eine Messstelle angeschlossen?</summary>
		[DtmFunction("Eingang an eine Messstelle angeschlossen?")]
		[UsedVariables("MaxMstCount,FbSourceBlock")]
		[UsedFunctions("IsMstActive")]
		public bool EbInputVisible(DtmMethodArgument arg, int ebNo)
		{
			// Every measuring point from 1 to MaxMstCount is tried. With a count below 1 the
			// method falls straight through to false.
			for (int mstNo=1; mstNo<=arg.Variables.GetVariable("MaxMstCount").ValueInt; mstNo++)
			{
				// A fresh argument with mstNo as its block number is needed because IsMstActive
				// evaluates the block carried by its argument.
				DtmMethodArgument tmp = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, mstNo);
				// The FB block is addressed by mstNo, which treats FB block numbers as equal to
				// measuring point numbers. The check returns on the first active Mst whose source
				// is ebNo. An inactive Mst wired to this input does not count.
				if (IsMstActive(tmp) && arg.Variables.GetVariable("FbSourceBlock", "FB", mstNo).ValueInt == ebNo)
				{
					return true;
				}
			}
			
			// No active measuring point takes its signal from this input.
			return false;
		}
		#endregion


		#region AbMwStateMst1Visible (1, 1, 95100080)
		/// <summary>Messstelle 1: Sichtbarkeit der Relais/Stromausgänge auf den Seiten Diagnose/Messwerte</summary>
		[DtmFunction("Messstelle 1: Sichtbarkeit der Relais/Stromausgänge auf den Seiten Diagnose/Messwerte")]
		[UsedVariables("AbSourceBlock")]
		[UsedFunctions("")]
		public bool AbMwStateMst1Visible(DtmMethodArgument arg)
		{
			// The caller's AB block is shown on the Mst 1 diagnosis and measured-value pages only
			// when its AbSourceBlock equals 1. A missing variable hides it.
			int mstNo = 1;
			InstanceVariable abSourceBlock = arg.Variables.GetVariable("AbSourceBlock", "AB", arg.BlockNo);
			if (abSourceBlock == null)
				return false;
			return abSourceBlock.ValueInt == mstNo;
		}
		#endregion

		#region AbMwStateMst2Visible (1, 1, 95100081)
		/// <summary>Messstelle 2: Sichtbarkeit der Relais/Stromausgänge auf den Seiten Diagnose/Messwerte</summary>
		[DtmFunction("Messstelle 2: Sichtbarkeit der Relais/Stromausgänge auf den Seiten Diagnose/Messwerte")]
		[UsedVariables("AbSourceBlock")]
		[UsedFunctions("")]
		public bool AbMwStateMst2Visible(DtmMethodArgument arg)
		{
			// Same as the Mst 1 check, with target value 2.
			int mstNo = 2;
			InstanceVariable abSourceBlock = arg.Variables.GetVariable("AbSourceBlock", "AB", arg.BlockNo);
			if (abSourceBlock == null)
				return false;
			return abSourceBlock.ValueInt == mstNo;
		}
		#endregion

		#region AbMwStateMst2Visible (1, 1, 95100081)
		/// <summary>Messstelle 3: Sichtbarkeit der Relais/Stromausgänge auf den Seiten Diagnose/Messwerte</summary>
		[DtmFunction("Messstelle 3: Sichtbarkeit der Relais/Stromausgänge auf den Seiten Diagnose/Messwerte")]
		[UsedVariables("AbSourceBlock")]
		[UsedFunctions("")]
		public bool AbMwStateMst3Visible(DtmMethodArgument arg)
		{
			// Same as the Mst 1 check, with target value 3.
			int mstNo = 3;
			InstanceVariable abSourceBlock = arg.Variables.GetVariable("AbSourceBlock", "AB", arg.BlockNo);
			if (abSourceBlock == null)
				return false;
			return abSourceBlock.ValueInt == mstNo;
		}
		#endregion


		#region AbRelais1Visible (1, 1, 95100082)
		/// <summary>Sichtbarkeit der benutzten Relaisausgänge auf den Seiten Diagnose/Messwerte</summary>
		[DtmFunction("Sichtbarkeit der benutzten Relaisausgänge auf den Seiten Diagnose/Messwerte")]
		[UsedVariables("")]
		[UsedFunctions("AbRelaisVisible")]
		public bool AbRelais1Visible(DtmMethodArgument arg)
		{
			// Relay 1 is AB block 8, and relays 1 to 6 use blocks 8 to 13. The caller's block
			// number plays no part.
			int abNo = 8;
			return AbRelaisVisible(arg, abNo);
		}
		#endregion

        #region AbRelais1Visible (1, 1, 95100083)
        /// <summary>Sichtbarkeit der benutzten Relaisausgänge auf den Seiten Diagnose/Messwerte</summary>
        [DtmFunction("Sichtbarkeit der benutzten Relaisausgänge auf den Seiten Diagnose/Messwerte")]
		[UsedVariables("")]
		[UsedFunctions("AbRelaisVisible")]
		public bool AbRelais2Visible(DtmMethodArgument arg)
		{
			// Relay 2 uses AB block 9.
			int abNo = 9;
			return AbRelaisVisible(arg, abNo);
		}
        #endregion


        #region AbRelais1Visible (1, 1, 95100084)
        /// <summary>Sichtbarkeit der benutzten Relaisausgänge auf den Seiten Diagnose/Messwerte</summary>
        [DtmFunction("Sichtbarkeit der benutzten Relaisausgänge auf den Seiten Diagnose/Messwerte")]
		[UsedVariables("")]
		[UsedFunctions("AbRelaisVisible")]
		public bool AbRelais3Visible(DtmMethodArgument arg)
		{
			// Relay 3 uses AB block 10.
			int abNo = 10;
			return AbRelaisVisible(arg, abNo);
		}
        #endregion


        #region AbRelais1Visible (1, 1, 95100085)
        /// <summary>Sichtbarkeit der benutzten Relaisausgänge auf den Seiten Diagnose/Messwerte</summary>
        [DtmFunction("Sichtbarkeit der benutzten Relaisausgänge auf den Seiten Diagnose/Messwerte")]
		[UsedVariables("")]
		[UsedFunctions("AbRelaisVisible")]
		public bool AbRelais4Visible(DtmMethodArgument arg)
		{
			// Relay 4 uses AB block 11.
			int abNo = 11;
			return AbRelaisVisible(arg, abNo);
		}
		#endregion

        #region AbRelais1Visible (1, 1, 95100086)
        /// <summary>Sichtbarkeit der benutzten Relaisausgänge auf den Seiten Diagnose/Messwerte</summary>
        [DtmFunction("Sichtbarkeit der benutzten Relaisausgänge auf den Seiten Diagnose/Messwerte")]
		[UsedVariables("")]
		[UsedFunctions("AbRelaisVisible")]
		public bool AbRelais5Visible(DtmMethodArgument arg)
		{
			// Relay 5 uses AB block 12.
			int abNo = 12;
			return AbRelaisVisible(arg, abNo);
		}
		#endregion

        #region AbRelais1Visible (1, 1, 95100087)
        /// <summary>Sichtbarkeit der benutzten Relaisausgänge auf den Seiten Diagnose/Messwerte</summary>
        [DtmFunction("Sichtbarkeit der benutzten Relaisausgänge auf den Seiten Diagnose/Messwerte")]
		[UsedVariables("")]
		[UsedFunctions("AbRelaisVisible")]
		public bool AbRelais6Visible(DtmMethodArgument arg)
		{
			// Relay 6 uses AB block 13.
			int abNo = 13;
			return AbRelaisVisible(arg, abNo);
		}
		#endregion


		#region AbRelaisVisible (1, 1, 95100074)
		/// <summary>Sichtbarkeit der benutzten Relaisausgänge auf den Seiten Diagnose/Messwerte</summary>
		[DtmFunction("Sichtbarkeit der benutzten Relaisausgänge auf den Seiten Diagnose/Messwerte")]
		[UsedVariables("AbSourceBlock")]
		[UsedFunctions("")]
		public bool AbRelaisVisible(DtmMethodArgument arg, int abNo)
		{
			// The block is taken from abNo, not from arg.BlockNo, so the wrappers decide which
			// relay is tested.
			InstanceVariable abSourceBlock = arg.Variables.GetVariable("AbSourceBlock", "AB", abNo);
			if (abSourceBlock != null)
			{
				int value = abSourceBlock.ValueInt;
				// Only the source values 1, 2 and 3 mark the relay as in use, the same values that
				// AbMst1Visible to AbMst3Visible test one by one. Zero, negative values, values
				// above 3 and a missing variable all hide the relay.
				if (value == 1 || value == 2 || value == 3)
					return true;
			}

			return false;
		}
		#endregion


		#region AbCurrentOutputVisible (1, 1, 95100099)
		/// <summary>Sichtbarkeit der benutzten Stromausgänge auf der Seite Messwerte</summary>
		[DtmFunction("Sichtbarkeit der benutzten Stromausgänge auf der Seite Messwerte")]
		[UsedVariables("AbSourceBlock")]
		[UsedFunctions("")]
		public bool AbCurrentOutputVisible(DtmMethodArgument arg)
		{
			// This applies the same 1-to-3 rule as AbRelaisVisible, but to the caller's own block,
			// so MeasuredValuesCurrentOutputsVisible can probe blocks by passing different
			// arguments.
			InstanceVariable abSourceBlock = arg.Variables.GetVariable("AbSourceBlock", "AB", arg.BlockNo);
			if (abSourceBlock != null)
			{
				int value = abSourceBlock.ValueInt;
				if (value == 1 || value == 2 || value == 3)
					return true;
			}

			return false;
		}
		#endregion


		#region AbMstVisible (1, 1, 95100102)
		/// <summary>Sichtbarkeit der der benutzten Ausgänge der Messstelle 1</summary>
		[DtmFunction("Sichtbarkeit der der benutzten Ausgänge der Messstelle 1")]
		[UsedVariables("AbSourceBlock")]
		[UsedFunctions("")]
		public bool AbMst1Visible(DtmMethodArgument arg)
		{
			InstanceVariable abSourceBlock = arg.Variables.GetVariable("AbSourceBlock", "AB", arg.BlockNo);

			// Only the value 1 matches. AbMst2Visible and AbMst3Visible test 2 and 3, so at most
			// one of the three is true for a given block, and this one gives the same result as
			// AbMwStateMst1Visible.
			if (abSourceBlock != null && abSourceBlock.ValueInt == 1)
				return true;

			return false;
		}
		#endregion

		#region AbMstVisible (1, 1, 95100103)
		/// <summary>Sichtbarkeit der der benutzten Ausgänge der Messstelle 2</summary>
		[DtmFunction("Sichtbarkeit der der benutzten Ausgänge der Messstelle 2")]
		[UsedVariables("AbSourceBlock")]
		[UsedFunctions("")]
		public bool AbMst2Visible(DtmMethodArgument arg)
		{
			InstanceVariable abSourceBlock = arg.Variables.GetVariable("AbSourceBlock", "AB", arg.BlockNo);

			// The block is shown only for Mst 2.
			if (abSourceBlock != null && abSourceBlock.ValueInt == 2)
				return true;

			return false;
		}
		#endregion

		#region AbMstVisible (1, 1, 95100104)
		/// <summary>Sichtbarkeit der der benutzten Ausgänge der Messstelle 3</summary>
		[DtmFunction("Sichtbarkeit der der benutzten Ausgänge der Messstelle 3")]
		[UsedVariables("AbSourceBlock")]
		[UsedFunctions("")]
		public bool AbMst3Visible(DtmMethodArgument arg)
		{
			InstanceVariable abSourceBlock = arg.Variables.GetVariable("AbSourceBlock", "AB", arg.BlockNo);
			
			// The block is shown only for Mst 3.
			if (abSourceBlock != null && abSourceBlock.ValueInt == 3)
				return true;

			return false;
		}
		#endregion


		#region EbMwDigitalInputVisible (1, 1, 95100100)
		/// <summary>Sichtbarkeit der benutzten Digitaleingänge</summary>
		[DtmFunction("Sichtbarkeit der benutzten Digitaleingänge")]
		[UsedVariables("DeviceType")]
		[UsedFunctions("")]
		public bool EbMwDigitalInputVisible(DtmMethodArgument arg)
		{
			// The device type decides which block numbers count as digital inputs: blocks 11 to 12
			// for the 6x10 types, and 11 to 14 for the 6x14 types. Both bounds are inclusive.
			switch( arg.Variables.GetVariable("DeviceType").ValueInt)
			{
				case 2161:  // 6x10 EXi  (EF)
				case 2361:  // 6x10 Ex (ER)
				case 2861:  // 6x10 (EU3)
					if (arg.BlockNo >= 11 && arg.BlockNo <= 12)
						return true;
					// A block outside the range breaks out to the shared false at the end.
					// Unlisted device types reach the same false without any range check.
					break;

				case 2162:  // 6x14 Exi  (EH)
				case 2362:  // 6x14 Ex (ET)
				case 2862:  // 6x14 (EV3)
					if (arg.BlockNo >= 11 && arg.BlockNo <= 14)
						return true;
					break;
			}

			return false;
		}
		#endregion

		#region MeasuredValuesDigitalInputVisible (1, 1, 95100156)
		/// <summary>Sichtbarkeit der der Messwertseite Digitaleingänge</summary>
		[DtmFunction("Sichtbarkeit der der Messwertseite Digitaleingänge")]
		[UsedVariables("")]
		[UsedFunctions("AbPumpMonitoringActiveVisible")]
		public bool MeasuredValuesDigitalInputVisible(DtmMethodArgument arg)
		{
			// The digital input measured-value page uses the same six device types that allow pump
			// monitoring, so changing that list changes both.
			return AbPumpMonitoringActiveVisible(arg);
		}
		#endregion


		#region ColourBaseBlockNoVisible (1, 1, 95100108)
		/// <summary>Sichtbarkeit der Messstellenauswahl bei der Betriebsanzeige</summary>
		[DtmFunction("Sichtbarkeit der Messstellenauswahl bei der Betriebsanzeige")]
		[UsedVariables("ColourBaseSignalisation")]
		[UsedFunctions("")]
		public bool ColourBaseBlockNoVisible(DtmMethodArgument arg)
		{
			// Both the version check against "F" and the ColourBaseSignalisation value 49 are
			// required. The && evaluates the version check first and stops there if it fails.
			if (IsCompatibleVersion("F", arg.Variables) && arg.Variables.GetVariable("ColourBaseSignalisation").ValueInt == 49)
				return true;

			return false;
		}
		#endregion

		#region ColourSelectionBlinkingRelaysVisible (1, 1, 95100126)
		/// <summary>Sichtbarkeit 'Blinken' bei der Statusanzeige Relais</summary>
		[DtmFunction("Sichtbarkeit 'Blinken' bei der Statusanzeige Relais")]
		[UsedVariables("ColourBaseSignalisation,ColourSelectionRangeEnd")]
		[UsedFunctions("")]
		public bool ColourSelectionBlinkingRelaysVisible(DtmMethodArgument arg)
		{
			// ColourBaseSignalisation must be 50 and ColourSelectionRangeEnd must be anything
			// except 7.
			if(arg.Variables.GetVariable("ColourBaseSignalisation").ValueInt == 50 && arg.Variables.GetVariable("ColourSelectionRangeEnd").ValueInt != 7)
				return true;

			return false;
		}
		#endregion

		#region ColourBaseRelayVisible (1, 1, 95100107)
		/// <summary>Sichtbarkeit des Relais 1 bei der Betriebsanzeige</summary>
		[DtmFunction("Sichtbarkeit des Relais 1 bei der Betriebsanzeige")]
		[UsedVariables("ColourBaseSignalisation")]
		[UsedFunctions("")]
		public bool ColourBaseRelayVisible(DtmMethodArgument arg)
		{
			// Only ColourBaseSignalisation equal to 50 is checked, with no test of whether any
			// relay is in use.
			if (arg.Variables.GetVariable("ColourBaseSignalisation").ValueInt == 50)
				return true;

			return false;
		}
		#endregion

		#region ColourBaseRelay1Visible (1, 1, 95100110)
		/// <summary>Sichtbarkeit des Relais 1 bei der Betriebsanzeige</summary>
		[DtmFunction("Sichtbarkeit des Relais 1 bei der Betriebsanzeige")]
		[UsedVariables("ColourBaseSignalisation")]
		[UsedFunctions("AbRelais1Visible")]
		public bool ColourBaseRelay1Visible(DtmMethodArgument arg)
		{
			// This is the value-50 condition of ColourBaseRelayVisible, narrowed to relay 1 (block
			// 8) being assigned to Mst 1 to 3.
			if (arg.Variables.GetVariable("ColourBaseSignalisation").ValueInt == 50 && AbRelais1Visible(arg))
				return true;

			return false;
		}
		#endregion

		#region ColourBaseRelay2Visible (1, 1, 95100114)
		/// <summary>Sichtbarkeit des Relais 2 bei der Betriebsanzeige</summary>
		[DtmFunction("Sichtbarkeit des Relais 2 bei der Betriebsanzeige")]
		[UsedVariables("ColourBaseSignalisation")]
		[UsedFunctions("AbRelais2Visible")]
		public bool ColourBaseRelay2Visible(DtmMethodArgument arg)
		{
			// The same pattern, for relay 2 (block 9).
			if (arg.Variables.GetVariable("ColourBaseSignalisation").ValueInt == 50 && AbRelais2Visible(arg))
				return true;

			return false;
		}
		#endregion

		#region ColourBaseRelay3Visible (1, 1, 95100118)
		/// <summary>Sichtbarkeit des Relais 3 bei der Betriebsanzeige</summary>
		[DtmFunction("Sichtbarkeit des Relais 3 bei der Betriebsanzeige")]
		[UsedVariables("ColourBaseSignalisation")]
		[UsedFunctions("AbRelais3Visible")]
		public bool ColourBaseRelay3Visible(DtmMethodArgument arg)
		{
			// The same pattern, for relay 3 (block 10).
			if (arg.Variables.GetVariable("ColourBaseSignalisation").ValueInt == 50 && AbRelais3Visible(arg))
				return true;

			return false;
		}
		#endregion

		#region ColourBaseRelay4Visible (1, 1, 95100122)
		/// <summary>Sichtbarkeit des Relais 4 bei der Betriebsanzeige</summary>
		[DtmFunction("Sichtbarkeit des Relais 4 bei der Betriebsanzeige")]
		[UsedVariables("ColourBaseSignalisation")]
		[UsedFunctions("AbRelais4Visible")]
		public bool ColourBaseRelay4Visible(DtmMethodArgument arg)
		{
			// The same pattern, for relay 4 (block 11).
			if (arg.Variables.GetVariable("ColourBaseSignalisation").ValueInt == 50 && AbRelais4Visible(arg))
				return true;

			return false;
		}
		#endregion

		#region ColourBaseRelay5Visible (1, 1, 95100116)
		/// <summary>Sichtbarkeit des Relais 5 bei der Betriebsanzeige</summary>
		[DtmFunction("Sichtbarkeit des Relais 5 bei der Betriebsanzeige")]
		[UsedVariables("ColourBaseSignalisation")]
		[UsedFunctions("AbRelais5Visible")]
		public bool ColourBaseRelay5Visible(DtmMethodArgument arg)
		{
			// The same pattern, for relay 5 (block 12).
			if (arg.Variables.GetVariable("ColourBaseSignalisation").ValueInt == 50 && AbRelais5Visible(arg))
				return true;

			return false;
		}
		#endregion

		#region ColourBaseRelay6Visible (1, 1, 95100130)
		/// <summary>Sichtbarkeit des Relais 6 bei der Betriebsanzeige</summary>
		[DtmFunction("Sichtbarkeit des Relais 6 bei der Betriebsanzeige")]
		[UsedVariables("ColourBaseSignalisation")]
		[UsedFunctions("AbRelais6Visible")]
		public bool ColourBaseRelay6Visible(DtmMethodArgument arg)
		{
			// The same pattern, for relay 6 (block 13).
			if (arg.Variables.GetVariable("ColourBaseSignalisation").ValueInt == 50 && AbRelais6Visible(arg))
				return true;

			return false;
		}
		#endregion


		#region MeasuredValuesCurrentOutputsVisible (1, 1, 95100146)
		/// <summary>Sichtbarkeit der der Messwertseite Stromausgänge</summary>
		[DtmFunction("Sichtbarkeit der der Messwertseite Stromausgänge")]
		[UsedVariables("")]
		[UsedFunctions("IsGenericView,AbCurrentOutputVisible")]
		public bool MeasuredValuesCurrentOutputsVisible(DtmMethodArgument arg)
		{
			// AB blocks 2, 3 and 4 are probed in turn whatever arg.BlockNo is. The page shows as
			// soon as one of them has AbSourceBlock 1, 2 or 3.
			DtmMethodArgument td = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, 2);
			if (AbCurrentOutputVisible(td)) return true;
			td = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, 3);
			if (AbCurrentOutputVisible(td)) return true;
			td = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, 4);
			if (AbCurrentOutputVisible(td)) return true;

			// None of blocks 2 to 4 is assigned to a measuring point.
			return false;
		}
		#endregion

		#region MeasuredValuesRelayOutputsVisible (1, 1, 95100147)
		/// <summary>Sichtbarkeit der der Messwertseite Relaisausgänge</summary>
		[DtmFunction("Sichtbarkeit der der Messwertseite Relaisausgänge")]
		[UsedVariables("")]
		[UsedFunctions("IsGenericView,AbRelais1Visible,AbRelais2Visible,AbRelais3Visible,AbRelais4Visible,AbRelais5Visible,AbRelais6Visible")]
		public bool MeasuredValuesRelayOutputsVisible(DtmMethodArgument arg)
		{
			// The || stops at the first relay block among 8 to 13 that is in use. The page is
			// hidden only when all six are unassigned or missing.
			if (AbRelais1Visible(arg) || AbRelais2Visible(arg) || AbRelais3Visible(arg) || AbRelais4Visible(arg) || AbRelais5Visible(arg) || AbRelais6Visible(arg)) return true;

			return false;
		}
		#endregion

		#region IsDiagnoseCommStatisticsVisible (1, 1, 95100008)
		/// <summary>Sichtbarkeit der Diagnoseseite Kommunikationsstatistik</summary>
		[DtmFunction("Sichtbarkeit der Diagnoseseite Kommunikationsstatistik")]
		[UsedVariables("")]
		[UsedFunctions("IsHartChannel,EbInput1Visible,EbInput2Visible")]
		public bool IsDiagnoseCommStatisticsVisible(DtmMethodArgument arg)
		{
			// The channel must be a HART channel, and at least one of inputs 1 and 2 must be wired
			// to an active measuring point.
			if (IsHartChannel(arg) && (EbInput1Visible(arg) || EbInput2Visible(arg)))
				return true;

			return false;
		}
		#endregion


		#region RealtimeClockVisible (1, 1, 95100018)
		/// <summary>Sichtbarkeit der Echtzeituhr im Navigationsbaum</summary>
		[DtmFunction("Sichtbarkeit der Echtzeituhr im Navigationsbaum")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public bool RealtimeClockVisible(DtmMethodArgument arg)
		{
			// The clock node follows IsMet86x directly.
			return IsMet86x(arg);
		}
		#endregion


		#region TrendSamplerateSelVisible (1, 1, 95100014)
		/// <summary>Gerätetrend Assistent: Sichtbarkeit Auswahl Zeitraster</summary>
		[DtmFunction("Gerätetrend Assistent: Sichtbarkeit Auswahl Zeitraster")]
		[UsedVariables("DeviceTrendAssist_Samplerate")]
		[UsedFunctions("")]
		public bool TrendSamplerateSelVisible(DtmMethodArgument arg)
		{
			// Any nonzero value shows the sample-rate choice, including negative ones; only 0
			// hides it.
			return arg.Variables.GetVariable("DeviceTrendAssist_Samplerate").ValueInt != 0;
		}
		#endregion

		#region TrendTriggerDifferenceVisible (1, 1, 95100015)
		/// <summary>Gerätetrend Assistent: Sichtbarkeit Auswahl Messwertdifferenz</summary>
		[DtmFunction("Gerätetrend Assistent: Sichtbarkeit Auswahl Messwertdifferenz")]
		[UsedVariables("DeviceTrendAssist_Difference")]
		[UsedFunctions("")]
		public bool TrendTriggerDifferenceVisible(DtmMethodArgument arg)
		{
			// Any nonzero difference setting shows the selection; only 0 hides it.
			return arg.Variables.GetVariable("DeviceTrendAssist_Difference").ValueInt != 0;
		}
		#endregion

		#region TrendStartConditionVisible (1, 1, 95100153)
		/// <summary>Gerätetrend Assistent: Sichtbarkeit Auswahl Startbedingung</summary>
		[DtmFunction("Gerätetrend Assistent: Sichtbarkeit Auswahl Startbedingung")]
		[UsedVariables("TrendStartConditionEnabled")]
		[UsedFunctions("")]
		public bool TrendStartConditionVisible(DtmMethodArgument arg)
		{
			// The enable flag is read from the TB block at the caller's block number, and any
			// nonzero value shows the start condition.
			return arg.Variables.GetVariable("TrendStartConditionEnabled", "TB", arg.BlockNo).ValueInt != 0;
		}
		#endregion


		#region TrendStartConditionVisible (1, 1, 95100154)
		/// <summary>Gerätetrend Assistent: Sichtbarkeit Auswahl Stoppbedingung</summary>
		[DtmFunction("Gerätetrend Assistent: Sichtbarkeit Auswahl Stoppbedingung")]
		[UsedVariables("TrendStopConditionEnabled")]
		[UsedFunctions("")]
		public bool TrendStopConditionVisible(DtmMethodArgument arg)
		{
			// This mirrors the start condition, with its own TB flag.
			return arg.Variables.GetVariable("TrendStopConditionEnabled", "TB", arg.BlockNo).ValueInt != 0;
		}
		#endregion


		/// <summary>
		/// The scaled relay value is hidden for three AB types and shown for all others.
		/// </summary>
		public override bool RelaisValueScaledVisible(DtmMethodArgument arg)
		{
			int abType = arg.Variables.GetVariable("AbType", "AB", arg.BlockNo).ValueInt;
			
			// AbType 8, 10 or 13 hides the scaled value; every other type, including unknown ones,
			// returns true.
			if(abType == 8  || abType == 10 || abType == 13)
				return false;

			return true;
		}

		#region DeviceMemoryVisible (1, 1, 95100155)
		/// <summary>Sichtbarkeit des Knotens Gerätespeicher</summary>
		[DtmFunction("Sichtbarkeit des Knotens Gerätespeicher")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public bool DeviceMemoryVisible(DtmMethodArgument arg)
		{
			// The memory node is visible exactly when the device trend page is, which means for
			// the same six device types.
			return DeviceTrendVisible(arg);
		}
		#endregion

		#region DeviceTrendVisible (1, 1, 95100142)
		/// <summary>Sichtbarkeit der Seite Messwertspeicher (Geraet)</summary>
		[DtmFunction("Sichtbarkeit der Seite Messwertspeicher (Geraet)")]
		[UsedVariables("DeviceType")]
		[UsedFunctions("")]
		public bool DeviceTrendVisible(DtmMethodArgument arg)
		{
			// This uses the same six DeviceType codes as AbPumpMonitoringActiveVisible, so the two
			// lists must be kept in step.
			int deviceType = arg.Variables.GetVariable("DeviceType").ValueInt;
			switch (deviceType)
			{
				case 2161:
				case 2162:
				case 2361:
				case 2362:
				case 2861:
				case 2862:
					return true;
				default:
					return false;
			}
		}
		#endregion

		#region DeviceLockedNoteVisible (1, 1, 95100140)
		/// <summary>Info anzeigen, wenn das Gerät schon über einen anderen Kommunikationskanal belegt ist</summary>
		[DtmFunction("Info anzeigen, wenn das Gerät schon über einen anderen Kommunikationskanal belegt ist")]
		[UsedVariables("")]
		[UsedFunctions("DeviceLockedEnabled")]
		public bool DeviceLockedNoteVisible(DtmMethodArgument arg)
		{
			// The note is the inverse of DeviceLockedEnabled, so exactly one of the note and the
			// enabled state applies.
			return !DeviceLockedEnabled(arg);
		}
		#endregion

		#region SimulationValueVisible (1, 1, 95100046)
		/// <summary>Seite Simulation: Eingabe des Simulationswertes</summary>
		[DtmFunction("Seite Simulation: Eingabe des Simulationswertes")]
		[UsedVariables("")]
		[UsedFunctions("")]
		public override bool SimulationValueVisible(DtmMethodArgument arg)
		{
			// The initial false is always overwritten, because the if/else chain below covers
			// every value.
			bool returnValue = false;
			
			int simGroup = arg.Variables.GetVariable("SimulationGroup").ValueInt;
			// Both range bounds are exclusive. Values 10001 to 19999 show the input, as does the
			// final else branch. For example, 20000 is not above 20000 and 30000 is not above
			// 30000, so both land in the else branch and return true, like any value up to 10000.
			if (simGroup > 10000 && simGroup < 20000)
			{
				returnValue = true;
			}
			// Digitale eingabe für EIN und AUS
			else if (simGroup > 20000 && simGroup < 30000)
			{
				returnValue = false;
			}
			//Digitale Eingabe für High und Low und keine Active/Passive
			else if (simGroup > 30000)
			{
				returnValue = false;
			}
			else
			{
				returnValue = true;
			}
			
			// A simulation switched off (value 0) overrides every range result, so nothing is
			// entered while simulation is inactive.
			if (arg.Variables.GetVariable("MwSimulationActive").ValueInt == 0)
			{
				returnValue = false;
			}
			return returnValue;
		}
		#endregion

		#region SimulationValueDigitalListVisible (1, 1, 95100047)
		/// <summary>Seite Simulation:  Auswahl eines Simulationswertes aus einer Liste (High/Low)</summary>
		[DtmFunction("Seite Simulation:  Auswahl eines Simulationswertes aus einer Liste (High/Low)")]
		[UsedVariables("SimulationGroup,MwSimulationActive")]
		[UsedFunctions("")]
		public bool SimulationValueDigitalListVisible(DtmMethodArgument arg)
		{
			bool returnValue = false;


			// Only values above 30000 select the High/Low list; 30000 itself does not.
			if (arg.Variables.GetVariable("SimulationGroup").ValueInt > 30000)
			{
				returnValue = true;
			}

			//Schaue ob die Messwertsimulation überhaupt aktiv ist
			if (arg.Variables.GetVariable("MwSimulationActive").ValueInt == 0)
			{
				// MwSimulationActive equal to 0 hides the list even for a matching group.
				returnValue = false;
			}
			return returnValue;
		}
		#endregion

		#region SimulationValueListVisible (1, 1, 95100048)
		/// <summary>Seite Simulation: Auswahl eines Simulationswertes aus einer Liste (EIN/AUS)</summary>
		[DtmFunction("Seite Simulation: Auswahl eines Simulationswertes aus einer Liste (EIN/AUS)")]
		[UsedVariables("SimulationGroup,MwSimulationActive")]
		[UsedFunctions("")]
		public bool SimulationValueListVisible(DtmMethodArgument arg)
		{
			bool returnValue=false;

			int simGroup = arg.Variables.GetVariable("SimulationGroup").ValueInt;
			// Only 20001 to 29999 select the EIN/AUS list, the same range that
			// SimulationValueVisible hides.
			if (simGroup > 20000 && simGroup < 30000)
			{ 
				returnValue = true;
			}


			//Schaue ob die Messwertsimulation überhaupt aktiv ist
			if (arg.Variables.GetVariable("MwSimulationActive").ValueInt == 0)
			{
				returnValue = false;
			}
			// As in the other two simulation checks, an inactive simulation has already forced
			// false here.
			return returnValue;
		}
		#endregion

		#region SimulationValueButtonVisible (1, 1, 95100049)
		/// <summary>Seite Simulation: Button für Simulationswert übernehmen sichtbar?</summary>
		[DtmFunction("Seite Simulation: Button für Simulationswert übernehmen sichtbar?")]
		[UsedVariables("")]
		[UsedFunctions("SimulationValueVisible,SimulationValueDigitalListVisible,SimulationValueListVisible")]
		public bool SimulationValueButtonVisible(DtmMethodArgument arg)
		{
			// While MwSimulationActive is nonzero, every SimulationGroup value makes exactly one
			// of the three checks true: the value field for values up to 20000 and for exactly
			// 30000, the EIN/AUS list for 20001 to 29999, and the High/Low list above 30000. The
			// button therefore shows exactly when simulation is active.
			if (SimulationValueVisible(arg) || SimulationValueDigitalListVisible(arg) || SimulationValueListVisible(arg))
				return true;

			return false;
		}
		#endregion
	}
}
