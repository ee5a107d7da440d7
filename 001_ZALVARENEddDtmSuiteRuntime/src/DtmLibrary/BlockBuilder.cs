using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
	//Diese Klasse schreibt Blockdaten für ein Gerät um.
	public class BlockBuilder
	{
		public InstanceVariables variables;    //initiale Blockdaten
		
		private Parameters parameters;

		public BlockBuilder(InstanceVariables variables, Parameters parameters)
		{
			this.variables = variables;
			this.parameters = parameters;
		}

		public bool CreateBlock(int blockNo, object blockDef )
		{
			return CreateBlock(blockNo, blockDef, InstanceVariables.InstanceDataStatusTypes.defaultData);
		}

		public bool CreateBlock(int blockNo, object blockDef, InstanceVariables.InstanceDataStatusTypes initialState)
		{
			// Creates a block of parameters for the given block definition and registers it under
			// its block type, replacing any block with the same number. Returns false when the
			// definition is not one of the known block definition types; in that case nothing is
			// added or removed.
			Block block = new Block(blockNo);
			BlockParameterCollection bpc = null;
			string dtstr = variables.GetVariable("SubDeviceType").ValueStr;
			// Only the last three characters of the sub device type are matched against each
			// parameter's DeviceTypes list. A value shorter than three characters makes Substring
			// throw, and a missing variable makes the call above throw.
			dtstr = dtstr.Substring(dtstr.Length-3,3);
			//Abrufen der zum Device gehörende Parameterliste
			if (blockDef is BlockDefEB)
			{
				bpc = (blockDef as BlockDefEB).GetBlockParameter();
				block.BlockType = "EB";
			}
			if (blockDef is BlockDefEbHartPMobile2)
			{
				bpc = (blockDef as BlockDefEbHartPMobile2).GetBlockParameter();
				block.BlockType = "EB";
			}
			if (blockDef is BlockDefFB)
			{
				bpc = (blockDef as BlockDefFB).GetBlockParameter();
				block.BlockType = "FB";
			}
			if (blockDef is BlockDefFBC6X)
			{
				bpc = (blockDef as BlockDefFBC6X).GetBlockParameter();
				block.BlockType = "FB";
			}
			if (blockDef is BlockDefFBPMobile2)
			{
				bpc = (blockDef as BlockDefFBPMobile2).GetBlockParameter();
				block.BlockType = "FB";
			}
			
			if (blockDef is BlockDefFailureSignalAB)
			{
				bpc = (blockDef as BlockDefFailureSignalAB).GetBlockParameter();
				block.BlockType = "AB";
			}

			if (blockDef is BlockDefAB)
			{
				bpc = (blockDef as BlockDefAB).GetBlockParameter();
				block.BlockType = "AB";
			}

			if (blockDef is BlockDefPB)
			{
				bpc = (blockDef as BlockDefPB).GetBlockParameter();
				block.BlockType = "PB";
			}

			if (blockDef is BlockDefLT)
			{
				bpc = (blockDef as BlockDefLT).GetBlockParameter();
				block.BlockType = "LT";
			}

			if (blockDef is BlockDefTB)
			{
				bpc = (blockDef as BlockDefTB).GetBlockParameter();
				block.BlockType = "TB";
			}

			if (blockDef is BlockDefMB)
			{
				bpc = (blockDef as BlockDefMB).GetBlockParameter();
				block.BlockType = "MB";
			}

			if (blockDef is BlockDefCB)
			{
				bpc = (blockDef as BlockDefCB).GetBlockParameter();
				block.BlockType = "CB";
			}

			if (bpc != null) {
				//foreach Schleife über die Variablenliste des Device-Typs
				foreach(BlockParameter bp in bpc) 
				{
					// jetzt die Einträge suchen, die für den jeweiligen Gerätetyp zu nutzen sind
					if(bp.DeviceTypes=="*" || bp.DeviceTypes.IndexOf(dtstr)>=0) 
					{
						// hole das Parameter
						Parameter param = parameters.Items.GetItemByName(bp.Name);
						// Parameters without a description entry are skipped, so the block only
						// holds variables the description knows about.
						if (param != null) 
						{
							//hole die ArrayList
							ElementProperty ep = param.PropertyList.GetItemByName("Array"); 
							if (ep==null) 
							{
								// The variable is added to the block before its value and status
								// are set; the status must be set after the default value so that
								// the value assignment does not overrule the initial state.
								InstanceVariable iv = new InstanceVariable(bp.Name, param.DtmDataType, blockNo, block.BlockType );
								block.Variables.Add(iv);
								iv.ValueStr = bp.DefaultValue;
								iv.Status = initialState;
								// Only a block created as validModified is flagged for upload;
								// default data stays unflagged.
								if (initialState == InstanceVariables.InstanceDataStatusTypes.validModified)
								{
									iv.Modified = 1;
								}
							}
							else
							{
								// The Array property holds the element count as a string; a
								// non-numeric value makes int.Parse throw before the block is
								// registered.
								int anz = int.Parse( (string)ep.GetValue(null,null,null,"",0,null));									//Anzahl der Array Elemente
								// Array parameters are always created as Ascii, whatever data type
								// the parameter declares.
								InstanceVariableArray iv = new InstanceVariableArray(param.Name, InstanceVariables.InstanceDataTypes.Ascii);
								// The default value is set before InitVariableArray so that the
								// elements are initialised with it.
								iv.ValueStr = bp.DefaultValue;
								iv.InitVariableArray(anz);
								block.Variables.Add(iv);
								iv.Status = initialState;
								if (initialState == InstanceVariables.InstanceDataStatusTypes.validModified)
								{
									iv.Modified = 1;
								}
							}
						}
					}
				} // foreach Blockparameter

				// Removing first keeps one block per number in the group, so calling this again
				// for the same number replaces the old block instead of duplicating it.
				variables.Groups[block.BlockType].Blocks.RemoveByName(blockNo.ToString());
				variables.Groups[block.BlockType].Blocks.Add(block);
				return true;
			}

			return false;
		}
			
		//##############################################
		//Setzt die Parameter eines Eingangsblocks (EB) und der verknüpften MST (anhängige FB) zurück
		//parameter: 
		//	ebNo = Eingangsblocknummer; 
		//  mstNo = MST Blocknummer
		//  address = neue Geräteadresse
		//  newType = neue Devicetype
		//  newSnr = neue Seriennummer des MST
		//  DeviceData = Blockdaten bzw. Variablen
		static public void SetEbSensorType(int ebNo, int mstNo, int address, int newType, int newSnr, int newDevType, InstanceVariables devData)
		{
			// Set whenever the link or the sensor type changes; at the end it triggers a reset of
			// the dependent FB defaults.
			bool ChangeType = false;
			
			//Anbindung des MST prüfen, falls anders, dann auf offline setzen
			if(devData.GetVariable("FbSourceBlock","FB",mstNo).ValueInt!=ebNo)
			{
				// Relinking the FB to another input block counts as a type change, so its defaults
				// are rebuilt even if the sensor type stays the same.
				ChangeType = true;
				//neue Variablen mit offline Wert belegen
				devData.GetVariable("FbSourceBlock","FB",mstNo).ValueInt = ebNo;
				devData.GetVariable("FbSourceBlock","FB",mstNo).SetOfflineChanged();
			}
			
			//wenn es sich um den integrierten MST handelt, werden hier keine Änderungen vorgenommen
			if (ebNo == 16)
			{
				if (ChangeType)
					SetMstDefaultValues( mstNo, devData ) ;
				return;
			}
			
			//bei mehr als 2 Bytes im MST-Typ muss auch der MST-Typ beachtet werden
			bool TypeIdChanged = false;
			// EbSensorTypeId is optional; when it is absent only EbSensorTypeSel decides whether
			// the type changed.
			InstanceVariable ivEbDevType = devData.GetVariable("EbSensorTypeId","EB",ebNo);
			if(ivEbDevType!=null && devData.GetVariable("EbSensorTypeId","EB",ebNo).ValueInt!=newDevType)
			{
				TypeIdChanged = true;
				// Type ids above 255 are written as hex bytes and only the second byte is compared
				// and stored. Example: 0x1234 gives bytes 0x12, 0x34, so 0x34 (52) is the value
				// used.
				if (newDevType > 255) 
				{
					byte[] devTypeIdBytes = ByteArray.HexToBytes(newDevType.ToString("X"));
					if (devTypeIdBytes.Length > 1) 
					{
						int nextDevType = devTypeIdBytes[1];
						// If the second byte already equals the stored id, the id is treated as
						// unchanged and newDevType keeps its full value, though it is then not
						// stored.
						if (nextDevType == devData.GetVariable("EbSensorTypeId", "EB", ebNo).ValueInt)
						{
							TypeIdChanged = false;
						}
						else
							newDevType = nextDevType;
					}
				}
			}
		
			//MST-Typ
			if(devData.GetVariable("EbSensorTypeSel","EB",ebNo).ValueInt!=newType | TypeIdChanged)
			{
				ChangeType = true;
				//predefined Device erkennen, für MST Typ 1, 2 oder 13 den Eb-Typ umschreiben
				//der EB typ wird hier unabhängig ob der message format sich geändert hat umgeschrieben
				switch (newType)
				{
					case 13:
					case 14:
						devData.GetVariable("EbType","EB",ebNo).ValueInt = 4;
						devData.GetVariable("EbType","EB",ebNo).SetOfflineChanged();
						//neue Variablen mit offline Wert belegen
						devData.GetVariable("EbSensorTypeSel","EB",ebNo).ValueInt = newType;
						devData.GetVariable("EbSensorTypeSel","EB",ebNo).SetOfflineChanged();
						//zeichne den Online typ mit 'per online' auf
						if (ivEbDevType != null)
						{
							// The type id is stored without SetOfflineChanged, so it is recorded
							// locally but not flagged for upload.
							devData.GetVariable("EbSensorTypeId","EB",ebNo).ValueInt = newDevType;
						}
						break;
					
					case 1:
					case 2:
					case 3:
					case 4:
					case 5:
					case 6:
						devData.GetVariable("EbType","EB",ebNo).ValueInt = 4;
						devData.GetVariable("EbType","EB",ebNo).SetOfflineChanged();
						//neue Variablen mit offline Wert belegen
						devData.GetVariable("EbSensorTypeSel","EB",ebNo).ValueInt = newType;
						devData.GetVariable("EbSensorTypeSel","EB",ebNo).SetOfflineChanged();
						//zeichne den Online typ mit 'per online' auf
						if (ivEbDevType != null)
						{
							devData.GetVariable("EbSensorTypeId","EB",ebNo).ValueInt = newDevType;
						}
						break;
				}
				
				//wenn es sich um den Mst-Typ App Fall 2 handelt, kommt es darauf an, ob das MST-Device Function Vendor Data hat (User-defined Data)
				// -> keine Änderung, dann bleiben Wert msggen und msggenunit wie sie sind (user-defined Einheit)
				// -> drückt Mst-Typ hingegen keine User-defined Daten aus, dann EB auf mA/m umstellen (wie gehabt)
				switch (newType)
				{
					case 3:
					case 4:
					case 5:
					case 6:
					case 14:
						SetEbDefaults(newType,0,ebNo,devData);
						devData.GetVariable("EbSensorTag","EB",ebNo).ValueStr = "";
						devData.GetVariable("EbSensorTag","EB",ebNo).SetOfflineChanged();
						break;

					// User-defined Daten
					case 1:
						SetEbDefaults(newType,0,ebNo,devData);
						devData.GetVariable("EbSensorTag","EB",ebNo).ValueStr = "";
						devData.GetVariable("EbSensorTag","EB",ebNo).SetOfflineChanged();
						break;

					// mm, Tankcode
					case 2:
					case 13:
						//kein break, weil das für beides gleich ist
						SetEbDefaults(newType,11,ebNo,devData);
						devData.GetVariable("EbSensorTag","EB",ebNo).ValueStr = "";
						devData.GetVariable("EbSensorTag","EB",ebNo).SetOfflineChanged();
						break;
				}

			}

			//MST-Adresse
			// wenn der Sensor dynamisch adressiert ist oder Default of online offline, wird nur umgeschaltet
			if(newType!=10)		// dynAddressing
			{
				// The address is also written when it is equal but still has default status, so a
				// default address is turned into an explicitly changed one.
				if(devData.GetVariable("EbSensorAddress","EB",ebNo).ValueInt != address 
					|| devData.GetVariable("EbSensorAddress","EB",ebNo).Status == InstanceVariables.InstanceDataStatusTypes.defaultData)
				{						
					//neue Variablen mit offline Wert belegen
					devData.GetVariable("EbSensorAddress","EB",ebNo).ValueInt = address;
					devData.GetVariable("EbSensorAddress","EB",ebNo).SetOfflineChanged();

					// After an address change the FB values loaded from the device no longer
					// belong to this sensor, so they are flagged for upload; fbNo here is the
					// input block number.
					setOfflineAfterAddressChange(ebNo,devData);
				}
			}


			//MST-Seriennummer
			// Seriennummer kommt im Fall 1 ab 6.0 und im Fall 2 ab Software 4.x oder 5.x
			// im Falle von dynAddressing wird eine 0 übertragen
			switch(devData.GetVariable("EbSensorTypeSel","EB",ebNo).ValueInt)
			{
				case 10:				// Dynadressed
					break;
				case 2:					// Dynadressed
				case 13:				// Tank Code Protocol
				{	
					// Types 2 and 13 always have serial number 0.
					if(devData.GetVariable("EbSensorSerialnumber","EB",ebNo).ValueInt != 0)
					{
						//neue Variablen mit offline Wert belegen
						devData.GetVariable("EbSensorSerialnumber","EB",ebNo).ValueInt = 0;
						devData.GetVariable("EbSensorSerialnumber","EB",ebNo).SetOfflineChanged();
					}
					break;
				}
				// Every other type takes the given serial number.
				default: // von Generic ausgegangen
				{
					if (devData.GetVariable("EbSensorSerialnumber","EB",ebNo).ValueInt != newSnr )	
					{
						devData.GetVariable("EbSensorSerialnumber","EB",ebNo).ValueInt = newSnr;
						devData.GetVariable("EbSensorSerialnumber","EB",ebNo).SetOfflineChanged();
					}
					break;
				}
			}
				

			//die Default Einstellungen setzen
			if (ChangeType)
			{
				SetMstDefaultValues( mstNo, devData ) ;								
			}
		}
		//##############################################
		//##############################################
		//Setzt die Parameter eines Eingangsblocks (EB) und der verknüpften MST (anhängige FB) zurück
		//parameter: 
		//	ebNo = Eingangsblocknummer; 
		//  mstNo = MST Blocknummer
		//  address = neue Geräteadresse
		//  newType = neue Devicetype
		//  newSnr = neue Seriennummer des MST
		//  DeviceData = Blockdaten bzw. Variablen
		static public void SetEbSensorTypeV2(int ebNo, int mstNo, int address, int newType, string newSnr, int newDevType, InstanceVariables devData)
		{
			bool ChangeType = false;
			
			//Anbindung des MST prüfen, falls anders, dann auf offline setzen
			if(devData.GetVariable("FbSourceBlock","FB",mstNo).ValueInt!=ebNo)
			{
				ChangeType = true;
				//neue Variablen mit offline Wert belegen
				devData.GetVariable("FbSourceBlock","FB",mstNo).ValueInt = ebNo;
				devData.GetVariable("FbSourceBlock","FB",mstNo).SetOfflineChanged();
			}
			
			//wenn es sich um den integrierten MST handelt, werden hier keine Änderungen vorgenommen
			if (ebNo == 16 || ebNo == 17)
			{
				if (ChangeType)
					SetMstDefaultValuesMetV2( mstNo, devData ) ;
				return;
			}
			
			//bei mehr als 2 Bytes im MST-Typ muss auch der MST-Typ beachtet werden
			bool TypeIdChanged = false;
			InstanceVariable ivEbDevType = devData.GetVariable("EbSensorTypeId","EB",ebNo);
			if(ivEbDevType!=null && devData.GetVariable("EbSensorTypeId","EB",ebNo).ValueInt!=newDevType)
			{
				TypeIdChanged = true;
				if (newDevType > 255) 
				{
					byte[] devTypeIdBytes = ByteArray.HexToBytes(newDevType.ToString("X"));
					if (devTypeIdBytes.Length > 1) 
					{
						int nextDevType = devTypeIdBytes[1];
						if (nextDevType == devData.GetVariable("EbSensorTypeId", "EB", ebNo).ValueInt)
						{
							TypeIdChanged = false;
						}
						else
							newDevType = nextDevType;
					}
				}
			}
		
			//MST-Typ
			int oldType = devData.GetVariable("EbSensorTypeSel","EB",ebNo).ValueInt;
			bool logTypeChanged = false;
			// A change from 14 to 5 is not treated as a type change, so EbSensorTypeSel keeps 14
			// unless the type id also changed.
			if (oldType != newType )
			{
				// Ausnahme, weil beide den fast den gleichen Eb-Messages sendet
				if(!(oldType == 14 && newType == 5))	
					logTypeChanged = true;
			}
			if(logTypeChanged | TypeIdChanged)
			{
				ChangeType = true;
				//predefined Device erkennen, für MST Typ 1, 2 oder 13 den Eb-Typ umschreiben
				//der EB typ wird hier unabhängig ob der message format sich geändert hat umgeschrieben
				switch (newType)
				{
					case 13:
					case 14:
						devData.GetVariable("EbType","EB",ebNo).ValueInt = 4;
						devData.GetVariable("EbType","EB",ebNo).SetOfflineChanged();
						//neue Variablen mit offline Wert belegen
						devData.GetVariable("EbSensorTypeSel","EB",ebNo).ValueInt = newType;
						devData.GetVariable("EbSensorTypeSel","EB",ebNo).SetOfflineChanged();
						//zeichne den Online typ mit 'per online' auf
						if (ivEbDevType != null)
						{
							devData.GetVariable("EbSensorTypeId","EB",ebNo).ValueInt = newDevType;
						}
						break;
					
					case 1:
					case 2:
					case 3:
					case 4:
					case 5:
					case 6:
						devData.GetVariable("EbType","EB",ebNo).ValueInt = 4;
						devData.GetVariable("EbType","EB",ebNo).SetOfflineChanged();
						//neue Variablen mit offline Wert belegen
						devData.GetVariable("EbSensorTypeSel","EB",ebNo).ValueInt = newType;
						devData.GetVariable("EbSensorTypeSel","EB",ebNo).SetOfflineChanged();
						//zeichne den Online typ mit 'per online' auf
						if (ivEbDevType != null)
						{
							devData.GetVariable("EbSensorTypeId","EB",ebNo).ValueInt = newDevType;
						}
						break;
				}
				
				//wenn es sich um den Mst-Typ App Fall 2 handelt, kommt es darauf an, ob das MST-Device Function Vendor Data hat (User-defined Data)
				// -> keine Änderung, dann bleiben Wert msggen und msggenunit wie sie sind (user-defined Einheit)
				// -> drückt Mst-Typ hingegen keine User-defined Daten aus, dann EB auf mA/m umstellen (wie gehabt)
				switch (newType)
				{
					case 3:
					case 4:
					case 5:
					case 6:
					case 14:
						SetEbDefaults(newType,0,ebNo,devData);
						devData.GetVariable("EbSensorTag","EB",ebNo).ValueStr = "";
						devData.GetVariable("EbSensorTag","EB",ebNo).SetOfflineChanged();
						break;

					// User-defined Daten
					case 1:
						SetEbDefaults(newType,0,ebNo,devData);
						devData.GetVariable("EbSensorTag","EB",ebNo).ValueStr = "";
						devData.GetVariable("EbSensorTag","EB",ebNo).SetOfflineChanged();
						break;

					// mm, Tankcode
					case 2:
					case 13:
						//kein break, weil das für beides gleich ist
						SetEbDefaults(newType,11,ebNo,devData);
						devData.GetVariable("EbSensorTag","EB",ebNo).ValueStr = "";
						devData.GetVariable("EbSensorTag","EB",ebNo).SetOfflineChanged();
						break;
				}

			}

			//MST-Adresse
			// wenn der Sensor dynamisch adressiert ist oder Default of online offline, wird nur umgeschaltet
			if(newType!=10)		// dynAddressing
			{
				if(devData.GetVariable("EbSensorAddress","EB",ebNo).ValueInt != address 
					|| devData.GetVariable("EbSensorAddress","EB",ebNo).Status == InstanceVariables.InstanceDataStatusTypes.defaultData)
				{						
					//neue Variablen mit offline Wert belegen
					devData.GetVariable("EbSensorAddress","EB",ebNo).ValueInt = address;
					devData.GetVariable("EbSensorAddress","EB",ebNo).SetOfflineChanged();

					setOfflineAfterAddressChange(ebNo,devData);
				}
			}


			//MST-Seriennummer
			// Seriennummer kommt im Fall 1 ab 6.0 und im Fall 2 ab Software 4.x oder 5.x
			// im Falle von dynAddressing wird eine 0 übertragen
			switch(devData.GetVariable("EbSensorTypeSel","EB",ebNo).ValueInt)
			{
				case 10:				// Dynadressed
					break;
				case 2:					// Dynadressed
				case 13:				// Tank Code Protocol
				{	
					// The serial number is compared as a string, so "00" and "0" count as
					// different and "00" is replaced.
					if(devData.GetVariable("EbSensorSerialnumber","EB",ebNo).ValueStr != "0")
					{
						//neue Variablen mit offline Wert belegen
						devData.GetVariable("EbSensorSerialnumber","EB",ebNo).ValueStr = "0";
						devData.GetVariable("EbSensorSerialnumber","EB",ebNo).SetOfflineChanged();
					}
					break;
				}
				default: // von Generic ausgegangen
				{
					// Plain string comparison; a null newSnr differs from any stored text and is
					// written.
					if (devData.GetVariable("EbSensorSerialnumber","EB",ebNo).ValueStr != newSnr )	
					{
						devData.GetVariable("EbSensorSerialnumber","EB",ebNo).ValueStr = newSnr;
						devData.GetVariable("EbSensorSerialnumber","EB",ebNo).SetOfflineChanged();
					}
					break;
				}
			}
				

			//die Default Einstellungen setzen
			if (ChangeType)
			{
				SetMstDefaultValuesMetV2( mstNo, devData ) ;								
			}
		}
		//##############################################

		
		static public void SetEbDefaults(int newType, int newMsg, int EbNo, InstanceVariables deviceData)
		{
			switch (newMsg)
			{
				case 0:
				case 9:
					switch (newType)
					{
						// Df. LiSc
						case 3: 
						case 4: 
						case 5: 
						
						// Df. Pt1000
						case 14:
							deviceData.GetVariable("EbUnitSel","EB",EbNo).ValueInt = 45;
							deviceData.GetVariable("EbValueSel","EB",EbNo).ValueInt = newMsg;
							deviceData.GetVariable("EbUnitSel","EB",EbNo).SetOfflineChanged();
							deviceData.GetVariable("EbValueSel","EB",EbNo).SetOfflineChanged();
							break;

							
						case 1:
							deviceData.GetVariable("EbUnitSel","EB",EbNo).ValueInt = 7;
							deviceData.GetVariable("EbValueSel","EB",EbNo).ValueInt = newMsg;
							deviceData.GetVariable("EbUnitSel","EB",EbNo).SetOfflineChanged();
							deviceData.GetVariable("EbValueSel","EB",EbNo).SetOfflineChanged();
							break;
						case 6:
							deviceData.GetVariable("EbUnitSel","EB",EbNo).ValueInt = 153;
							deviceData.GetVariable("EbValueSel","EB",EbNo).ValueInt = newMsg;
							deviceData.GetVariable("EbUnitSel","EB",EbNo).SetOfflineChanged();
							deviceData.GetVariable("EbValueSel","EB",EbNo).SetOfflineChanged();
							break;
						case 2: 
						case 13:	//Tank Code
							deviceData.GetVariable("EbUnitSel","EB",EbNo).ValueInt = 251;
							deviceData.GetVariable("EbValueSel","EB",EbNo).ValueInt = newMsg;
							deviceData.GetVariable("EbUnitSel","EB",EbNo).SetOfflineChanged();
							deviceData.GetVariable("EbValueSel","EB",EbNo).SetOfflineChanged();
							break;
					}
					break;
				
				// Selectors 5 and 11 to 14 set the unit without looking at the sensor type.
				case 5:
					deviceData.GetVariable("EbUnitSel","EB",EbNo).ValueInt = 35;
					deviceData.GetVariable("EbValueSel","EB",EbNo).ValueInt = newMsg;
					deviceData.GetVariable("EbUnitSel","EB",EbNo).SetOfflineChanged();
					deviceData.GetVariable("EbValueSel","EB",EbNo).SetOfflineChanged();
					break;
				
				case 11:
				case 12:
				case 13:
				case 14:
					deviceData.GetVariable("EbUnitSel","EB",EbNo).ValueInt = 251;
					deviceData.GetVariable("EbValueSel","EB",EbNo).ValueInt = newMsg;
					deviceData.GetVariable("EbUnitSel","EB",EbNo).SetOfflineChanged();
					deviceData.GetVariable("EbValueSel","EB",EbNo).SetOfflineChanged();
					break;
				
				case 6:
				case 7:
				case 8:
				case 10:
					break;
			}
		}

		/// <summary>
		/// Flags the FB values that were loaded from the device so the changed address does not
		/// leave device values unsent.
		/// </summary>
		static private void setOfflineAfterAddressChange(int fbNo, InstanceVariables deviceData)
		{
			setOnlineToOffline("FbAdjustMinPhysical", fbNo, "FB", deviceData);
			setOnlineToOffline("FbAdjustMaxPhysical", fbNo, "FB", deviceData);
			setOnlineToOffline("FbType", fbNo, "FB", deviceData);
			setOnlineToOffline("FbSensorType", fbNo, "FB", deviceData);
			setOnlineToOffline("FbUnitSel", fbNo, "FB", deviceData);
			setOnlineToOffline("FbUnitSelC6x", fbNo, "FB", deviceData);
			setOnlineToOffline("FbAdjustMinPercent", fbNo, "FB", deviceData);
			setOnlineToOffline("FbAdjustMaxPercent", fbNo, "FB", deviceData);
			setOnlineToOffline("FbDensity", fbNo, "FB", deviceData);
			setOnlineToOffline("FbDensityUnitSel", fbNo, "FB", deviceData);
			setOnlineToOffline("FbSourceBlock", fbNo, "FB", deviceData);
			setOnlineToOffline("FbValueSel", fbNo, "FB", deviceData);
		}

		static private void setOnlineToOffline(string pName, int bNo, string bstTyp, InstanceVariables deviceData)
		{
			InstanceVariable iv;
			// An empty or "none" block type looks the parameter up by name only, without a block.
			if (bstTyp == "" || bstTyp == "none")
				iv = deviceData.GetVariable(pName);
			else
				iv = deviceData.GetVariable(pName, bstTyp,bNo);

			// Only values fully loaded from the device are flagged; default or already modified
			// values keep their status, and missing parameters are skipped.
			if(iv != null && iv.Status == InstanceVariables.InstanceDataStatusTypes.allDataLoaded)
				iv.SetOfflineChanged();
		}
		

		/// <summary>
		/// Rebuilds the FB defaults from the input block it is linked to and flags the main FB
		/// values for upload. The linked input block number is read from FbSourceBlock, so the link
		/// must be set before this is called.
		/// </summary>
		static public void SetMstDefaultValues(int mstNo, InstanceVariables devData) 
		{
			UnitList ul = new UnitList(2);
			int SensorType = devData.GetVariable("FbSourceBlock","FB",mstNo).ValueInt;
			
			// A NAMUR DO source gets a fixed 4 to 20 mA range regardless of the sensor type.
			if(devData.GetVariable("EbType","EB",SensorType ).ValueInt == 2)	//NAMUR-DO-Source
			{
				devData.GetVariable("FbSensorType","FB",mstNo).ValueInt = 10;				//neuer Fb-Typ (Namur DO)
				// FbApprovalWhg decides the FB type: 0 gives type 2, any other value type 1.
				if (devData.GetVariable("FbApprovalWhg","FB",mstNo).ValueInt == 0)
				{
					devData.GetVariable("FbType","FB",mstNo).ValueInt = 2;						//neuer Fb-Typ (Namur DO)
				}
				else
				{
					devData.GetVariable("FbType","FB",mstNo).ValueInt = 1;						//neuer Fb-Typ (Namur DO)
				}
				devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = "4";		
				devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "20";
				devData.GetVariable("FbAdjustMinPercent","FB",mstNo).ValueStr = "0";
				devData.GetVariable("FbAdjustMaxPercent","FB",mstNo).ValueStr = "100";
				devData.GetVariable("FbUnitSel","FB",mstNo).ValueInt = 39;					//mA
			}
			else
			{
				// Value selections not listed leave FbType, unit and ranges unchanged, but they
				// are still flagged for upload below.
				switch (devData.GetVariable("EbValueSel","EB",SensorType ).ValueInt) 
				{
					case 0:					//physical/primary value 
					{
						// Default f. L&S
						if(devData.GetVariable("EbSensorTypeSel","EB",SensorType ).ValueInt == 3		
							| devData.GetVariable("EbSensorTypeSel","EB",SensorType ).ValueInt == 4		
							| devData.GetVariable("EbSensorTypeSel","EB",SensorType ).ValueInt == 5)
						{
							// SetEbDefaults is called with mstNo as the input block number, so it
							// reads and writes the EB with the FB's number, not the linked one.
							SetEbDefaults(devData.GetVariable("EbSensorTypeSel","EB",mstNo ).ValueInt,
								devData.GetVariable("EbValueSel","EB",SensorType).ValueInt ,
								mstNo,
								devData);
							devData.GetVariable("FbType","FB",mstNo).ValueInt = 2;						//3.Wertpaar (FbType 2)
							devData.GetVariable("FbUnitSel","FB",mstNo).ValueInt =  ul.UnitNo("m");
							// Minimum physical is higher than maximum, so 0 % maps to 60 and 100 %
							// to 0, which inverts the scale.
							devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = "60";
							devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "0";
							devData.GetVariable("FbAdjustMinPercent","FB",mstNo).ValueStr = "0";
							devData.GetVariable("FbAdjustMaxPercent","FB",mstNo).ValueStr = "100";
						}
						// Default f. PT1000
						else if(devData.GetVariable("EbSensorTypeSel","EB",SensorType ).ValueInt == 14)		// Platin Temperaturdevice PT1000
						{
							SetEbDefaults(devData.GetVariable("EbSensorTypeSel","EB",mstNo ).ValueInt,
								devData.GetVariable("EbValueSel","EB",SensorType).ValueInt ,
								mstNo,
								devData);
							devData.GetVariable("FbType","FB",mstNo).ValueInt = 5;						//FbType 5
							devData.GetVariable("FbUnitSel","FB",mstNo).ValueInt =  ul.UnitNo("m");
							devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = "60";
							devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "0";
							devData.GetVariable("FbAdjustMinPercent","FB",mstNo).ValueStr = "0";
							devData.GetVariable("FbAdjustMaxPercent","FB",mstNo).ValueStr = "100";
						}
						// Default f. Luftdruck
						else if(devData.GetVariable("EbSensorTypeSel","EB",SensorType ).ValueInt == 1)	
						{
							SetEbDefaults(devData.GetVariable("EbSensorTypeSel","EB",mstNo ).ValueInt,
								devData.GetVariable("EbValueSel","EB",SensorType).ValueInt ,
								mstNo,
								devData);
							devData.GetVariable("FbType","FB",mstNo).ValueInt = 2;						//3.Wertpaar (FbType 2)
							devData.GetVariable("FbUnitSel","FB",mstNo).ValueInt = ul.UnitNo("bar");
							devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = "0";
							devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "1";
							devData.GetVariable("FbAdjustMinPercent","FB",mstNo).ValueStr = "0";
							devData.GetVariable("FbAdjustMaxPercent","FB",mstNo).ValueStr = "100";
							// Density values are set here but not flagged for upload by this
							// method.
							devData.GetVariable("FbDensity","FB",mstNo).ValueStr = "1";
							devData.GetVariable("FbDensityUnitSel","FB",mstNo).ValueStr = "96";
						}
						// Default f. Potentiometer Pegel
						else if(devData.GetVariable("EbSensorTypeSel","EB",SensorType ).ValueInt == 6)	
						{
							SetEbDefaults(devData.GetVariable("EbSensorTypeSel","EB",mstNo ).ValueInt,
								devData.GetVariable("EbValueSel","EB",SensorType).ValueInt ,
								mstNo,
								devData);
							devData.GetVariable("FbType","FB",mstNo).ValueInt = 2;						//3.Wertpaar (FbType 2)
							devData.GetVariable("FbUnitSel","FB",mstNo).ValueInt = 153;
							devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = "0";
							devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "3000";
							devData.GetVariable("FbAdjustMinPercent","FB",mstNo).ValueStr = "0";
							devData.GetVariable("FbAdjustMaxPercent","FB",mstNo).ValueStr = "100";
						}
																						
						devData.GetVariable("FbValueSel","FB",mstNo).ValueInt = 0;		//electric
						break;
					}
					case 9:						//distance
					{
						SetEbDefaults(devData.GetVariable("EbSensorTypeSel","EB",mstNo ).ValueInt,
							devData.GetVariable("EbValueSel","EB",SensorType).ValueInt ,
							mstNo,
							devData);
						devData.GetVariable("FbType","FB",mstNo).ValueInt = 2;						//3.Wertpaar (FbType 2)
						devData.GetVariable("FbUnitSel","FB",mstNo).ValueInt = ul.UnitNo("m");
						devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = "60";
						devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "0";
						devData.GetVariable("FbAdjustMinPercent","FB",mstNo).ValueStr = "0";
						devData.GetVariable("FbAdjustMaxPercent","FB",mstNo).ValueStr = "100";
						devData.GetVariable("FbValueSel","FB",mstNo).ValueInt = 0;		//electric
						break;
					}
					case 11:					//user-defined data
					case 12:					//user-defined data
					case 13:					//Tank Code protocol
					case 14:					//raw data from HART device
					{
						SetEbDefaults(devData.GetVariable("EbSensorTypeSel","EB",mstNo ).ValueInt, 
							devData.GetVariable("EbValueSel","EB",SensorType).ValueInt ,
							mstNo,
							devData);
						devData.GetVariable("FbType","FB",mstNo).ValueInt = 1;						//Namur DO (FbType 10)
						devData.GetVariable("FbUnitSel","FB",mstNo).ValueInt = 251;
						devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = "0";
						devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "100";
						devData.GetVariable("FbAdjustMinPercent","FB",mstNo).ValueStr = "0";
						devData.GetVariable("FbAdjustMaxPercent","FB",mstNo).ValueStr = "100";
						devData.GetVariable("FbValueSel","FB",mstNo).ValueInt = 0;		//electric
						break;
					}
					case 5:						//Pt1000 Temp (LT) oder Füllhöhe (PB)
					{
						SetEbDefaults(devData.GetVariable("EbSensorTypeSel","EB",mstNo ).ValueInt, 
							devData.GetVariable("EbValueSel","EB",SensorType).ValueInt ,
							mstNo,
							devData);
						devData.GetVariable("FbType","FB",mstNo).ValueInt = 6;						//3.Wertpaar mit Turndown (FbType 6)
						devData.GetVariable("FbUnitSel","FB",mstNo).ValueInt = 32;
						devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = "0";
						devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "100";
						devData.GetVariable("FbAdjustMinPercent","FB",mstNo).ValueStr = "0";
						devData.GetVariable("FbAdjustMaxPercent","FB",mstNo).ValueStr = "100";
						devData.GetVariable("FbValueSel","FB",mstNo).ValueInt = 0;		//electric
						break;
					}
				}
				
				// Written again so FbSourceBlock is set, and FbSensorType follows the linked EB
				// sensor type.
				devData.GetVariable("FbSourceBlock","FB",mstNo).ValueInt = SensorType;
				devData.GetVariable("FbSensorType","FB",mstNo).ValueInt = 
					devData.GetVariable("EbSensorTypeSel","EB",SensorType).ValueInt;
			}
			
			// Änderungen mit dem Status 'offline geändert' kennzeichnen (für Upload)
			devData.GetVariable("FbSensorType","FB",mstNo).SetOfflineChanged();
			devData.GetVariable("FbSourceBlock","FB",mstNo).SetOfflineChanged();
			devData.GetVariable("FbType","FB",mstNo).SetOfflineChanged();
			devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).SetOfflineChanged();
			devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).SetOfflineChanged();
			devData.GetVariable("FbAdjustMinPercent","FB",mstNo).SetOfflineChanged();
			devData.GetVariable("FbAdjustMaxPercent","FB",mstNo).SetOfflineChanged();
			devData.GetVariable("FbUnitSel","FB",mstNo).SetOfflineChanged();
		}

		/// <summary>
		/// Like SetMstDefaultValues, but with application type 8 selecting FbType 8, and for NAMUR
		/// DO sources it also writes EB range and unit, with FbSensorType deciding the values.
		/// </summary>
		static public void SetMstDefaultValuesMetV2(int mstNo, InstanceVariables devData) 
		{
			UnitList ul = new UnitList(2);
			int SensorType = devData.GetVariable("FbSourceBlock","FB",mstNo).ValueInt;
			
			if(devData.GetVariable("EbType","EB",SensorType ).ValueInt == 2)	//NAMUR-DO-Source
			{
				// The range is written to EB number mstNo + 15 while the unit goes to the linked
				// input block; example: FB 2 writes EB 17.
				devData.GetVariable("EbRangeMax","EB",mstNo + 15).ValueStr = "0";		
				// These values are defaults that every case below overwrites except types 3, 5 and
				// 14.
				devData.GetVariable("EbRangeMin","EB",mstNo + 15).ValueStr = "10";

				devData.GetVariable("FbAdjustMinPercent","FB",mstNo).ValueStr = "0";
				devData.GetVariable("FbAdjustMaxPercent","FB",mstNo).ValueStr = "100";

				switch ( devData.GetVariable("FbSensorType","FB",mstNo).ValueInt ) 
				{
					case 4:
						devData.GetVariable("EbUnitSel","EB",SensorType).ValueInt =  45;
						string msgrangemax = "15";

						// Application type 136 reduces the range to 10; otherwise it is 15.
						if (devData.GetVariable("FbApplicationType","FB",mstNo).ValueInt == 136) 
						{
							msgrangemax = "10";
						}
						
						devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = msgrangemax;
						devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "0";
						devData.GetVariable("EbRangeMax","EB",mstNo + 15).ValueStr = "0";
						devData.GetVariable("EbRangeMin","EB",mstNo + 15).ValueStr = msgrangemax;
						break;

					case 3:
					case 5:
					case 14:
						devData.GetVariable("EbUnitSel","EB",SensorType).ValueInt =  45;
						devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = "10";
						devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "0";
						break;

					case 1:
					case 2:
						devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = "0";
						devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "10";
						devData.GetVariable("EbUnitSel","EB",SensorType).ValueInt =  ul.UnitNo("bar");
						devData.GetVariable("EbRangeMax","EB",mstNo + 15).ValueStr = "1";
						devData.GetVariable("EbRangeMin","EB",mstNo + 15).ValueStr = "0";
						break;

					case 6:
						devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = "0";
						devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "20";
						devData.GetVariable("EbUnitSel","EB",SensorType).ValueInt =  153;
						devData.GetVariable("EbRangeMax","EB",mstNo + 15).ValueStr = "0";
						devData.GetVariable("EbRangeMin","EB",mstNo + 15).ValueStr = "20";
						break;

					default:
						devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = "4";
						devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "20";
						devData.GetVariable("EbUnitSel","EB",SensorType).ValueInt =  39;
						devData.GetVariable("EbRangeMax","EB",mstNo + 15).ValueStr = "20";
						devData.GetVariable("EbRangeMin","EB",mstNo + 15).ValueStr = "4";
						break;
				}
				
				devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).SetOfflineChanged();
				devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).SetOfflineChanged();
				devData.GetVariable("FbAdjustMinPercent","FB",mstNo).SetOfflineChanged();
				devData.GetVariable("FbAdjustMaxPercent","FB",mstNo).SetOfflineChanged();
				devData.GetVariable("EbUnitSel","EB",SensorType).SetOfflineChanged();
				// The range flags are set on the EB mstNo + 15 whose range was written above.
				devData.GetVariable("EbRangeMax","EB",mstNo + 15).SetOfflineChanged();
				devData.GetVariable("EbRangeMin","EB",mstNo + 15).SetOfflineChanged();
			}
			else
			{
				switch (devData.GetVariable("EbValueSel","EB",SensorType ).ValueInt) 
				{
					case 0:					//physical/primary value 
					{
						// Default f. L&S
						switch ( devData.GetVariable("EbSensorTypeSel","EB",SensorType ).ValueInt) 
						{
							case 3:
							case 4:
							case 5:
							case 14:
								// Default f. L&S oder PT1000
								SetEbDefaults(devData.GetVariable("EbSensorTypeSel","EB",mstNo ).ValueInt,
									devData.GetVariable("EbValueSel","EB",SensorType).ValueInt ,
									mstNo,
									devData);
								// für Füllhöheninterface (Sidrapad)
								if (devData.GetVariable("FbApplicationType","FB",mstNo).ValueInt == 8) 
								{
									devData.GetVariable("FbType","FB",mstNo).ValueInt = 8;						//3.Wertpaar mit Dichte (FbType 2)
								}else
								{
									devData.GetVariable("FbType","FB",mstNo).ValueInt = 2;						//3.Wertpaar (FbType 2)
								}
								devData.GetVariable("FbUnitSel","FB",mstNo).ValueInt =  ul.UnitNo("m");
								devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = "60";
								devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "0";
								devData.GetVariable("FbAdjustMinPercent","FB",mstNo).ValueStr = "0";
								devData.GetVariable("FbAdjustMaxPercent","FB",mstNo).ValueStr = "100";
								break;

							case 1:
								// Default f. Luftdruck
								SetEbDefaults(devData.GetVariable("EbSensorTypeSel","EB",mstNo ).ValueInt,
									devData.GetVariable("EbValueSel","EB",SensorType).ValueInt ,
									mstNo,
									devData);
								if (devData.GetVariable("FbApplicationType","FB",mstNo).ValueInt == 8) 
								{
									devData.GetVariable("FbType","FB",mstNo).ValueInt = 8;						//3.Wertpaar mit Dichte (FbType 2)
								}else
								{
									devData.GetVariable("FbType","FB",mstNo).ValueInt = 2;						//3.Wertpaar (FbType 2)
								}
								devData.GetVariable("FbUnitSel","FB",mstNo).ValueInt = ul.UnitNo("bar");
								devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = "0";
								devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "1";
								devData.GetVariable("FbAdjustMinPercent","FB",mstNo).ValueStr = "0";
								devData.GetVariable("FbAdjustMaxPercent","FB",mstNo).ValueStr = "100";
								devData.GetVariable("FbDensity","FB",mstNo).ValueStr = "1";
								devData.GetVariable("FbDensityUnitSel","FB",mstNo).ValueStr = "96";
								break;

							case 6:
								// Default f. Potentiometer Pegel
								SetEbDefaults(devData.GetVariable("EbSensorTypeSel","EB",mstNo ).ValueInt,
									devData.GetVariable("EbValueSel","EB",SensorType).ValueInt ,
									mstNo,
									devData);
								if (devData.GetVariable("FbApplicationType","FB",mstNo).ValueInt == 8) 
								{
									devData.GetVariable("FbType","FB",mstNo).ValueInt = 8;						//3.Wertpaar mit Dichte (FbType 2)
								}else
								{
									devData.GetVariable("FbType","FB",mstNo).ValueInt = 2;						//3.Wertpaar (FbType 2)
								}
								devData.GetVariable("FbUnitSel","FB",mstNo).ValueInt = 153;
								devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = "0";
								devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "3000";
								devData.GetVariable("FbAdjustMinPercent","FB",mstNo).ValueStr = "0";
								devData.GetVariable("FbAdjustMaxPercent","FB",mstNo).ValueStr = "100";
								break;
						}
						devData.GetVariable("FbValueSel","FB",mstNo).ValueInt = 0;		//electric
						break;
					}
					case 9:						//distance
					{
						SetEbDefaults(devData.GetVariable("EbSensorTypeSel","EB",mstNo ).ValueInt,
							devData.GetVariable("EbValueSel","EB",SensorType).ValueInt ,
							mstNo,
							devData);
						if (devData.GetVariable("FbApplicationType","FB",mstNo).ValueInt == 8) 
						{
							devData.GetVariable("FbType","FB",mstNo).ValueInt = 8;						//3.Wertpaar mit Dichte (FbType 2)
						}else
						{
							devData.GetVariable("FbType","FB",mstNo).ValueInt = 2;						//3.Wertpaar (FbType 2)
						}
						devData.GetVariable("FbUnitSel","FB",mstNo).ValueInt = ul.UnitNo("m");
						devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = "60";
						devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "0";
						devData.GetVariable("FbAdjustMinPercent","FB",mstNo).ValueStr = "0";
						devData.GetVariable("FbAdjustMaxPercent","FB",mstNo).ValueStr = "100";
						devData.GetVariable("FbValueSel","FB",mstNo).ValueInt = 0;		//electric
						break;
					}
					case 11:					//user-defined data
					case 12:					//user-defined data
					case 13:					//Tank Code protocol
					case 14:					//raw data from HART device
					{
						SetEbDefaults(devData.GetVariable("EbSensorTypeSel","EB",mstNo ).ValueInt, 
							devData.GetVariable("EbValueSel","EB",SensorType).ValueInt ,
							mstNo,
							devData);
						devData.GetVariable("FbType","FB",mstNo).ValueInt = 1;						//Namur DO (FbType 10)
						devData.GetVariable("FbUnitSel","FB",mstNo).ValueInt = 251;
						devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = "0";
						devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "100";
						devData.GetVariable("FbAdjustMinPercent","FB",mstNo).ValueStr = "0";
						devData.GetVariable("FbAdjustMaxPercent","FB",mstNo).ValueStr = "100";
						devData.GetVariable("FbValueSel","FB",mstNo).ValueInt = 0;		//electric
						break;
					}
					case 5:						//Pt1000 Temp (LT) oder Füllhöhe (PB)
					{
						SetEbDefaults(devData.GetVariable("EbSensorTypeSel","EB",mstNo ).ValueInt, 
							devData.GetVariable("EbValueSel","EB",SensorType).ValueInt ,
							mstNo,
							devData);
						devData.GetVariable("FbType","FB",mstNo).ValueInt = 6;						//3.Wertpaar mit Turndown (FbType 6)
						devData.GetVariable("FbUnitSel","FB",mstNo).ValueInt = 32;
						devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).ValueStr = "0";
						devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).ValueStr = "100";
						devData.GetVariable("FbAdjustMinPercent","FB",mstNo).ValueStr = "0";
						devData.GetVariable("FbAdjustMaxPercent","FB",mstNo).ValueStr = "100";
						devData.GetVariable("FbValueSel","FB",mstNo).ValueInt = 0;		//electric
						break;
					}
				}
				
				devData.GetVariable("FbSourceBlock","FB",mstNo).ValueInt = SensorType;
				devData.GetVariable("FbSensorType","FB",mstNo).ValueInt = 
					devData.GetVariable("EbSensorTypeSel","EB",SensorType).ValueInt;
			}
			
			// Änderungen mit dem Status 'offline geändert' kennzeichnen (für Upload)
			devData.GetVariable("FbSensorType","FB",mstNo).SetOfflineChanged();
			devData.GetVariable("FbSourceBlock","FB",mstNo).SetOfflineChanged();
			devData.GetVariable("FbType","FB",mstNo).SetOfflineChanged();
			devData.GetVariable("FbAdjustMinPhysical","FB",mstNo).SetOfflineChanged();
			devData.GetVariable("FbAdjustMaxPhysical","FB",mstNo).SetOfflineChanged();
			devData.GetVariable("FbAdjustMinPercent","FB",mstNo).SetOfflineChanged();
			devData.GetVariable("FbAdjustMaxPercent","FB",mstNo).SetOfflineChanged();
			devData.GetVariable("FbUnitSel","FB",mstNo).SetOfflineChanged();
			// Unlike SetMstDefaultValues, density and density unit are flagged here, even in
			// branches that do not set them.
			devData.GetVariable("FbDensity","FB",mstNo).SetOfflineChanged();
			devData.GetVariable("FbDensityUnitSel","FB",mstNo).SetOfflineChanged();
		}
	}
}
