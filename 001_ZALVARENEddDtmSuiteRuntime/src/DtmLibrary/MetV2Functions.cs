/*
 * Supplies device-specific logic over instance variables kept per block under the group names
 * "EB", "FB", "AB", "LT", "MB" and "TB". It reports changed and invalid state for a few
 * configuration pages, returns string indexes that pages use to choose a picture, and answers
 * whether a block belongs to the current application. SetNewApplicationToDefault is the main path.
 * It looks up preset EB, FB and AB lists in MetApplications by device type, block number and
 * application id. It rebuilds those blocks through a BlockBuilder, writes preset values as offline
 * values, creates default blocks where none exist, and then calls the helpers that derive the FB
 * list, counts, display view and MB type. DeleteApplication clears source links, and
 * NewDefaultAbRelaisMode picks the relay block variant for one AB entry.
 */
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class MetV2Functions : MetScanPrMethods
    {
        /// <summary>
        /// Compile-time constant, so its value is copied into every assembly that references it;
        /// changing it requires recompiling those callers.
        /// </summary>
        public const int UserDefinedUnitNo = 245;

        /// <summary>
        /// Parameterless so that SetNewApplicationToDefault can create a fresh instance just to
        /// call GetMetApplication.
        /// </summary>
        public MetV2Functions() : base()
        {
        }

        public override void GetChangedStatusForPage(ref bool modifed, ref bool invalid, Page pg, InstanceVariables devData, DtmContext context, Parameters paramList, int blockNo)
        {
            // Both flags are cleared first. Every later call to GetChangedStatusForVariable
            // receives the same ref flags, so the page result is whatever the successive calls
            // leave in them.
            modifed = false;
            invalid = false;
            int fbSel = 0;
            int linType;
            switch (pg.Name)
            {
                case "MetSensorSelectionV2":
                    // The FB block's FbSourceBlock value chooses which EB block is checked. For
                    // example, FbSourceBlock 16 on FB 1 means EbSensorAddress and EbValueSel of EB
                    // 16 are examined, followed by FbSourceBlock of FB 1 itself.
                    fbSel = devData.GetVariable("FbSourceBlock", "FB", blockNo).ValueInt;
                    GetChangedStatusForVariable(ref modifed, ref invalid, devData.GetVariable("EbSensorAddress", "EB", fbSel));  // #13306
                    GetChangedStatusForVariable(ref modifed, ref invalid, devData.GetVariable("EbValueSel", "EB", fbSel));
                    GetChangedStatusForVariable(ref modifed, ref invalid, devData.GetVariable("FbSourceBlock", "FB", blockNo)); // #13308
                    break;

                case "OutputsMetV2":
                    // Starts at AB block 2, so AB 1 is never checked. MaxAbCount is read again on
                    // every iteration, and block numbers without an AbSourceBlock variable are
                    // skipped by the null check.
                    for (int i = 2; i <= devData.GetVariable("MaxAbCount").ValueInt; i++)
                    {
                        InstanceVariable abSource = devData.GetVariable("AbSourceBlock", "AB", i);
                        if (abSource != null)
                            GetChangedStatusForVariable(ref modifed, ref invalid, abSource);    // use the function (and the appropriate device context) so that changes of the (default) value will be updated correcly
                    }
                    break;

                case "LinearisierungTabelleMetV2":
                    // Below 128 the FB variable FbLinearisationTypeSel names the LT block to
                    // check. Numbers 128 to 130 are LT block numbers themselves, matching the
                    // blocks CreateLtBlocks builds. For example, FB 1 with selection 129 checks
                    // LinTabX of LT 129.
                    if (blockNo < 128)
                        linType = devData.GetVariable("FbLinearisationTypeSel", "FB", blockNo).ValueInt;
                    else
                        linType = blockNo; // blocks 128..130
                    GetChangedStatusForVariable(ref modifed, ref invalid, devData.GetVariable("LinTabX", "LT", linType));
                    break;

                default:
                    // Any other page name falls back to the base class check.
                    base.GetChangedStatusForPage(ref modifed, ref invalid, pg, devData, context, paramList, blockNo);
                    break;
            }
        }

 		/// <summary>
		/// Übergibt die durch Komma getrennte Liste von Counter-Variablen, die durch speziell vorbereiteten UIs visuell hervorgehoben
        /// werden, z.B. durch einen Button. Die Namen der Counter-Variablen sind in der PMD-Datei nach der Schreibweise im Server anzugeben.#14178 
		/// </summary>
		/// <returns></returns>
		///
        public override string GetChangeCounterList(DtmMethodArgument arg)
        {
            // Fixed comma-separated list with no spaces, independent of arg and of any device
            // data.
            return "ChangeCounterAb,ChangeCounterEb,ChangeCounterFb,ChangeCounterSb,ChangeCounterTb,ChangeCounterMb,ChangeCounterLinTable";
        }

		/// <summary>
		/// Gibt die eindeutige DTM-Id aus. #12020
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		///
		[DtmFunction("DTM-Id ausgeben")]
		[UsedVariables()]
		[UsedFunctions()]
		public string GetMetDtmId(DtmMethodArgument arg)
        {
            // The id comes straight from the context; no variable is read.
            return arg.Context.DeviceTypeId;
        }
        public override string SgHeaderTextCol2(DtmMethodArgument arg)
        {
            // Overrides the base header text with an empty string, so column 2 shows no header
            // text.
            return "";
        }

		/// <summary>
		/// Versionsinformation (ASCII-6) des Projekts ausgeben. #12268
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		///
		[DtmFunction()]
		[UsedVariables("FirmwareVersionAscii")]
		[UsedFunctions()]
		public override string GetFirmwareVersionAscii(DtmMethodArgument arg)
        {
            // Stays empty when the variable does not exist at all. It becomes "---" when the
            // variable exists but its status is anything other than allDataLoaded.
            string resuFirmwareVersion = "";

            InstanceVariable firmwareVersion = arg.Variables.GetVariable("FirmwareVersionAscii");
            if (firmwareVersion != null)
            {
                if (firmwareVersion.Status == InstanceVariables.InstanceDataStatusTypes.allDataLoaded)
                    resuFirmwareVersion = firmwareVersion.ValueStr;
                else
                    resuFirmwareVersion = "---";
            }
            return resuFirmwareVersion;
        }

        ///#13971: Bild f Seite Anwendung
        /// <summary>
        /// Bild die Seite Anwendung ausgeben.
        /// </summary>
        /// <param name="arg"></param>
        /// <returns>String aus Zahl 0-19 </returns>
        [DtmFunction("Bild auf der Seite Anwendung ausgeben")]
        [UsedVariables("FbApplicationType")]
        [UsedFunctions()]
        public string GetPictureApplication(DtmMethodArgument arg)
        {
              // Returns the current block's FbApplicationType as its string form, and the page
              // uses it directly as the picture index.
              return arg.Variables.GetVariable("FbApplicationType", "FB", arg.BlockNo).ValueStr;
        }
		#region Sensor
		#region Messstellenname
		/// <summary>
		/// Bild die Seite Info-Messstellenname (Messstellenname) ausgeben. #13976
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		[DtmFunction("Bild auf der Seite Messstellenname ausgeben")]
        [UsedVariables("FbApplicationType")]
        [UsedFunctions()]
        public string GetPictureApplicationInfoMst(DtmMethodArgument arg)
        {
            // Same value as GetPictureApplication; only the page that calls it differs.
            return arg.Variables.GetVariable("FbApplicationType", "FB", arg.BlockNo).ValueStr;
        }
		#endregion
		#region Dichtesensor
		/// <summary>
		/// Bild die Seite Info-Messstellenname (Messstellenname) ausgeben. #13976
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		[DtmFunction("Bild auf der Seite Messstellenname ausgeben")]
		[UsedVariables("FbApplicationType")]
		[UsedFunctions()]
		public string GetPictureDensitySensor(DtmMethodArgument arg)
		{
			// Only two results are possible: "133" when FbApplicationType equals 133, otherwise
			// "0".
			int dens = 0;
			if (arg.Variables.GetVariable("FbApplicationType", "FB", arg.BlockNo).ValueInt == 133)
				dens = 133;
			return dens.ToString();
		}
		#endregion
		#endregion
		#region Abgleich/Rückmeldung
		/// <summary>
		/// Bild an Seite SensorCount ausgeben. #13978
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		[DtmFunction("Bild auf der Seite Anzahl Sensoren ausgeben")]
        [UsedVariables("SensorCounts")]
        [UsedFunctions()]
        public string GetPictureSensorCount(DtmMethodArgument arg)
        {
            // SensorCounts is read without a group or block number, so every block gets the same
            // picture.
            return arg.Variables.GetVariable("SensorCounts").ValueStr;
        }

		/// <summary>
		/// Das richtige Bild an Seite Abgleich ausgeben. #13981
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		/// 
		[DtmFunction("Bild auf der Seite Abgleich abhängig von der angezeigten Messstelle ausgeben")]
		[UsedVariables("FbSensorType")]
		[UsedFunctions()]
		public string GetPictureAdjRuebPfeile(DtmMethodArgument arg)
		{ //Choice^0^Bild/Grenzsch/GrenzschBild/Menue/Navigation
			int pic;
			// The picture index is built in two parts. Sensor types 0, 3, 4 and 5 give a base of 1
			// and all other types give 0. Block 2 then adds 2, so results range from "0" to "3".
			// For example, type 4 on block 2 gives "3", and type 1 on block 1 gives "0".
			int adj = arg.Variables.GetVariable("FbSensorType", "FB", arg.BlockNo).ValueInt;

			switch (adj)
			{
				case 3:
				case 4:
				case 5:
					pic = 1;
					break;

				case 0:
					pic = 1;
					break;

				default:
					pic = 0;
					break;
			}
			if (arg.BlockNo == 2)
				pic += 2;
			return pic.ToString();
		}

		#region EingangAuswahl
		/// <summary>
		/// Bild auf der Seite Sensoreingang ausgeben. #13978
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		[DtmFunction("Bild auf der Seite Sensoreingang ausgeben")]
        [UsedVariables("FbSourceBlock")]
        [UsedFunctions()]
        public string GetPictureInputSelection(DtmMethodArgument arg)
        {
            // Source 16 or 17 selects picture "0" and any other source gives "1". These are the
            // same EB numbers that SetNewApplicationToDefault fills with BlockDefEbStrom.
            int sensorAddress = arg.Variables.GetVariable("FbSourceBlock", "FB", arg.BlockNo).ValueInt;
            if (sensorAddress == 16 || sensorAddress == 17)
                return "0";

            return "1";
        }
		#endregion
		#endregion

		#region Leerdistanz
		/// <summary>
		/// Bild die Seite Leerdistanz ausgeben. #13979 #39227
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		[DtmFunction("Bild auf der Seite Leerdistanz ausgeben")]
		[UsedVariables()]
        [UsedFunctions("IsLinearisationQhTable,IsDistanceMeasurement")]
        public string GetPictureEmptyDistance(DtmMethodArgument arg)
        {
            // Two checks select one of four pictures. A QH table with distance measurement gives
            // "2" and a QH table alone gives "3". Without a QH table, distance measurement gives
            // "0" and neither gives "1".
            if (this.IsLinearisationQhTable(arg))
            {
                if (this.IsDistanceMeasurement(arg))
                    return "2";

                return "3";
            }
            if (this.IsDistanceMeasurement(arg))
                return "0";
            return "1";
        }
        #endregion
        #region Services / Funktionsblöcke etc.

        [DtmFunction()]
        [UsedVariables()]
        [UsedFunctions()]
        public MetApplications GetMetApplication(DtmMethodArgument arg)
        {
            // The null-conditional and the as-cast make this return null when no MetApplications
            // object is set or when its data is of another type.
            return arg.Context.MetApplications?.GetData() as MetApplications;
        }


        /// <summary>
        /// Bei 2-Kanalsensoren wird komplette Anwendung zurückgesetzt. #13555
        /// </summary>
        /// <param name="arg"></param>
        [DtmFunction("Alle/Ausgewählte Anwendungen zurücksetzen")]
        [UsedVariables("MaxFbCount,FbSourceBlock,AbSourceBlock,MaxAbCount,AbSourceType")]
        [UsedFunctions("IsTwoChannelType,IsTwoChannelApplication")]
        public void DeleteApplication(DtmMethodArgument arg, bool resetAll)
        {   // Either all or only selected application reset to default
            // The full reset runs when resetAll is set or when both two-channel checks are true.
            // It zeroes every FB source link and unlinks every AB. Otherwise only the current FB
            // and the ABs that point at it are reset.
            if (resetAll || (this.IsTwoChannelType(arg) && IsTwoChannelApplication(arg)))
            {
                for (int blNo = 1; blNo <= arg.Variables.GetVariable("MaxFbCount").ValueInt; blNo++)
                {
                    // Block numbers up to MaxFbCount may have no variable, hence the null check
                    // before writing.
                    if (arg.Variables.GetVariable("FbSourceBlock", "FB", blNo) != null)
                        arg.Variables.GetVariable("FbSourceBlock", "FB", blNo).SetOfflineValue(0);
                }
                for (int blNo = 1; blNo <= arg.Variables.GetVariable("MaxAbCount").ValueInt; blNo++)
                {
                    if (arg.Variables.GetVariable("AbSourceBlock", "AB", blNo) != null)
                    {
                        // AbSourceType goes through SetOfflineValue, whereas AbSourceBlock is
                        // assigned directly and then flagged with SetOfflineChanged. Both end up
                        // zeroed or reset and marked as changed.
                        arg.Variables.GetVariable("AbSourceType", "AB", blNo).SetOfflineValue(255);
                        arg.Variables.GetVariable("AbSourceBlock", "AB", blNo).ValueInt = 0;
                        arg.Variables.GetVariable("AbSourceBlock", "AB", blNo).SetOfflineChanged();
                    }
                }
            }
            else
            {   // only one application reset to default
                for (int blNo = 1; blNo <= arg.Variables.GetVariable("MaxFbCount").ValueInt; blNo++)
                {
                    // The loop walks every FB, but only the block equal to arg.BlockNo is written.
                    if (arg.Variables.GetVariable("FbSourceBlock", "FB", blNo) != null && blNo == arg.BlockNo)
                        arg.Variables.GetVariable("FbSourceBlock", "FB", blNo).SetOfflineValue(0);
                }
                for (int blNo = 1; blNo <= arg.Variables.GetVariable("MaxAbCount").ValueInt; blNo++)
                {
                    // The ABs reset here are those linked to the current block. For example, with
                    // current block 2, every AB whose AbSourceBlock is 2 gets source type 255 and
                    // source 0.
                    if (arg.Variables.GetVariable("AbSourceBlock", "AB", blNo) != null && arg.Variables.GetVariable("AbSourceBlock", "AB", blNo).ValueInt == arg.BlockNo)
                    {
                        arg.Variables.GetVariable("AbSourceType", "AB", blNo).SetOfflineValue(255);
                        arg.Variables.GetVariable("AbSourceBlock", "AB", blNo).ValueInt = 0;
                        arg.Variables.GetVariable("AbSourceBlock", "AB", blNo).SetOfflineChanged();
                    }
                }
            }
        }


        /// <summary>
        /// Setzt die Default-Anwendung #13555
        /// Entspricht DefaultModeFunctionBlock
        /// </summary>
        /// <param name="arg"></param>
        [DtmFunction("Ausgewählte Anwendung(arg.BlockNo) wieder auf Default-Anwendung (appId) zurücksetzen")]
        [UsedVariables("DeviceType,MaxEbCount,MaxFbCount,MaxAbCount,MaxMbCount,MaxTbCount,EbType,FbType,AbType,AbSourceBlock,AbSourceType")]
        [UsedFunctions("SetApplicationFbList,SetMaxRelaisCount,SetMaxCurrentCount,SetDefaultDisplayView,SetDefaultMbType")]
        public void SetNewApplicationToDefault(DtmMethodArgument arg, int appId)
        {   // Device and application dependent reset
            // An appId of 0 skips all block rebuilding and only recomputes the FB list. The
            // display view and MB type defaults at the end run in both cases.
            if (appId != 0)
            {   
                // The formatted DeviceType text is the key for the device entry in
                // MetApplications, so it must match the item names there exactly.
                string  devType = DocumentationUtil.FormattedVariableValue("DeviceType", arg);
                int     maxEbs = arg.Variables.GetVariable("MaxEbCount").ValueInt;
                int     maxFbs = arg.Variables.GetVariable("MaxFbCount").ValueInt;
                int     maxAbs = arg.Variables.GetVariable("MaxAbCount").ValueInt;
                int     maxMbs = arg.Variables.GetVariable("MaxMbCount").ValueInt;
                int     maxTbs = arg.Variables.GetVariable("MaxTbCount").ValueInt;
                // A separate instance is created only to call GetMetApplication, whose result
                // depends only on arg.
                MetV2Functions thisObject = new MetV2Functions();
                MetApplications met8xxApplications = thisObject.GetMetApplication(arg);
                // The same lookup runs three times to take the EB, FB and AB preset lists of the
                // application entry matching the current block and appId.
                EbList applEbList = met8xxApplications.Items.GetItemByName(devType).ApplicationList.GetItemByApp(arg.BlockNo, appId).EbList;
                FbList applFbList = met8xxApplications.Items.GetItemByName(devType).ApplicationList.GetItemByApp(arg.BlockNo, appId).FbList;
                AbList applAbList = met8xxApplications.Items.GetItemByName(devType).ApplicationList.GetItemByApp(arg.BlockNo, appId).AbList;
                // Blocks created with validModified are marked as modified. Calls without a status
                // argument use the builder's default status.
                BlockBuilder builder = new BlockBuilder(arg.Variables, arg.ParameterList);
                // EB blocks
                for (int blockNo = 1; blockNo <= applEbList.Count; blockNo++)
                {
                    // The loop index is a 1-based list position, whereas appBlockNo is the real
                    // block number from the preset. For example, a second entry with BlockNo 16
                    // builds EB 16 with BlockDefEbStrom.
                    int appBlockNo = applEbList[blockNo - 1].BlockNo;
                    // EB 1 and 2 use the HART definition only on a HART channel and otherwise fall
                    // to the Strom definition. EB 11 to 14 are digital, and all other numbers are
                    // Strom.
                    if ((appBlockNo == 1 || appBlockNo == 2) && IsHartChannel(arg))
                        builder.CreateBlock(appBlockNo, new BlockDefEbHart(), InstanceVariables.InstanceDataStatusTypes.validModified);
                    else if (appBlockNo >= 11 && appBlockNo <= 14)
                        builder.CreateBlock(appBlockNo, new BlockDefEbDigital(), InstanceVariables.InstanceDataStatusTypes.validModified);
                    else
                        builder.CreateBlock(appBlockNo, new BlockDefEbStrom(), InstanceVariables.InstanceDataStatusTypes.validModified);
                    // Preset values are written after the block is created, so the variables exist
                    // and the preset replaces what the definition set.
                    foreach (ParameterRef par in applEbList[blockNo - 1].Items)
                    {
                        arg.Variables.GetVariable(par.Name, "EB", appBlockNo).SetOfflineValue(par.AppValue);
                    }
                }
                // FB blocks
                for (int blockNo = 1; blockNo <= applFbList.Count; blockNo++)
                {
                    int appBlockNo = applFbList[blockNo - 1].BlockNo;
                    // Only FB 1, 2 and 3 have block definitions here. A preset entry with another
                    // number creates no block, but its parameters are still written.
                    switch (appBlockNo)
                    { 
                        case 1:
                            builder.CreateBlock(appBlockNo, new BlockDefFbStandardMet8xx("1", "TAG No. 1"), InstanceVariables.InstanceDataStatusTypes.validModified);
                            break;
                        case 2:
                            builder.CreateBlock(appBlockNo, new BlockDefFbStandardMet8xx("2", "TAG No. 2"), InstanceVariables.InstanceDataStatusTypes.validModified);
                            break;
                        case 3:
                            builder.CreateBlock(appBlockNo, new BlockDefFbDifferenceMet8xx("TAG No. 3"), InstanceVariables.InstanceDataStatusTypes.validModified);
                            break;
                    }
                    foreach (ParameterRef par in applFbList[blockNo - 1].Items)
                    {
                        // With a DictionaryId, the value is localized text from the dictionary,
                        // and an FbTag longer than 16 characters is cut to its first 16. Without a
                        // DictionaryId, the raw AppValue is written.
                        if (par.DictionaryId != null)
                        {
                            string appFbTag = arg.Dictionary.Text(par.DictionaryId);
                            if (par.Name == "FbTag" && appFbTag.Length > 16)
                                appFbTag = appFbTag.Substring(0, 16);
                            arg.Variables.GetVariable(par.Name, "FB", appBlockNo).SetOfflineValue(appFbTag);
                        }
                        else
                        {
                            arg.Variables.GetVariable(par.Name, "FB", appBlockNo).SetOfflineValue(par.AppValue);
                        }
                    }
                }
                // AB block
                for (int blockNo = 1; blockNo <= applAbList.Count; blockNo++)
                {
                    int appBlockNo = applAbList[blockNo - 1].BlockNo;
                    // Firmware is compared per AB entry. Composite must be at least the entry's
                    // Version parsed as an integer; otherwise the whole entry, block and
                    // parameters alike, is skipped.
                    DeviceVersionInfo devFirmware = new DeviceVersionInfo(arg.Variables.GetVariable("FirmwareVersion").ValueStr);
                    int isFirmwareCompatible = (devFirmware.Composite >= int.Parse(applAbList[blockNo - 1].Version)) ? 1 : 0;
                    if (isFirmwareCompatible == 1)
                    {
                        // AB 2 to 4 are rebuilt as current outputs with source "1". AB 1 and 8 to
                        // 13 get their relay variant from NewDefaultAbRelaisMode. Other numbers
                        // get no new block, though their existing parameters are still set.
                        switch (appBlockNo)
                        {
                            case 2:
                            case 3:
                            case 4:
                                builder.CreateBlock(appBlockNo, new BlockDefAbStromStd("1"), InstanceVariables.InstanceDataStatusTypes.validModified);
                                break;
                            case 1:
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 13:
                                NewDefaultAbRelaisMode(arg, appBlockNo, applAbList, blockNo);
                                break;
                        }
                        foreach (ParameterRef par in applAbList[blockNo - 1].Items)
                        {
                            // The Exists check limits writing to parameters the chosen block
                            // variant actually has.
                            if (arg.Variables.Exists(par.Name, "AB", appBlockNo))
                                arg.Variables.GetVariable(par.Name, "AB", appBlockNo).SetOfflineValue(par.AppValue);
                        }
                    }
                }
                // create EBs from preset values
                for (int blockNo = 1; blockNo <= maxEbs; blockNo++)
                {
                    // Gap filling: EB numbers still without EbType get a definition at the
                    // builder's default status. EB 1 and 2 are filled only on a HART channel, 11
                    // to 14 as digital, and 16 and 17 as Strom; all other numbers stay empty.
                    if (arg.Variables.GetVariable("EbType", "EB", blockNo) == null)
                    {
                        if (blockNo == 1 || blockNo == 2)
                        {
                            if (IsHartChannel(arg))
                                builder.CreateBlock(blockNo, new BlockDefEbHart());
                        }
                        if (blockNo >= 11 && blockNo <= 14)
                            builder.CreateBlock(blockNo, new BlockDefEbDigital());

                        if (blockNo == 16 || blockNo == 17)
                            builder.CreateBlock(blockNo, new BlockDefEbStrom());
                    }
                }
                // create FBs from preset values
                for (int blockNo = 1; blockNo <= maxFbs; blockNo++)
                {
                    // Any FB without FbType is created. FB 3 becomes a difference block marked
                    // validModified, and the rest become standard blocks named after their number.
                    // For example, FB 4 gets "4" and "TAG No. 4".
                    if (arg.Variables.GetVariable("FbType", "FB", blockNo) == null)
                    {
                        if (blockNo == 3)
                        {
                            builder.CreateBlock(blockNo, new BlockDefFbDifferenceMet8xx("TAG No. 3"), InstanceVariables.InstanceDataStatusTypes.validModified);
                        }
                        else
                        {
                            builder.CreateBlock(blockNo, new BlockDefFbStandardMet8xx(blockNo.ToString(), "TAG No. " + blockNo.ToString()));
                        }
                    }
                }
                // Reset FB if not preset and other parameters
                SetApplicationFbList(arg);
                // These run after SetApplicationFbList and before the AB loop, which reads
                // MaxStromCount and MaxRelaisCount as limits.
                SetMaxRelaisCount(arg);
                SetMaxCurrentCount(arg);
                // create ABs from preset values
                for (int blockNo = 1; blockNo <= maxAbs; blockNo++)
                {
                    if (arg.Variables.GetVariable("AbType", "AB", blockNo) == null)
                    {
                        switch (blockNo)
                        {
                            case 2:
                            case 3:
                            case 4:
                                // Current outputs are limited by MaxStromCount + 1. For example,
                                // MaxStromCount 2 creates AB 2 and 3 but not AB 4.
                                if (arg.Variables.GetVariable("MaxStromCount").ValueInt + 1 >= blockNo)
                                    builder.CreateBlock(blockNo, new BlockDefAbStromStd("0"));
                                break;
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 13:
                                // Relays are limited by MaxRelaisCount + 7. For example,
                                // MaxRelaisCount 3 allows AB 8, 9 and 10.
                                if (arg.Variables.GetVariable("MaxRelaisCount").ValueInt + 7 >= blockNo)
                                    builder.CreateBlock(blockNo, new BlockDefAbStandardRelais("0"));

                                break;
                        }
                    }
                    // Second pass: any AB that exists with AbSourceBlock 0 is rebuilt as modified
                    // under the same limits. This can include blocks created just above.
                    if (arg.Variables.GetVariable("AbSourceBlock", "AB", blockNo) != null && arg.Variables.GetVariable("AbSourceType", "AB", blockNo) != null && arg.Variables.GetVariable("AbSourceBlock", "AB", blockNo).ValueInt == 0)
                    {
                        switch (blockNo)
                        {
                            case 2:
                            case 3:
                            case 4:
                                if (arg.Variables.GetVariable("MaxStromCount").ValueInt + 1 >= blockNo)
                                    builder.CreateBlock(blockNo, new BlockDefAbStromStd("0"), InstanceVariables.InstanceDataStatusTypes.validModified);
                                break;
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 13:
                                if (arg.Variables.GetVariable("MaxRelaisCount").ValueInt + 7 >= blockNo)
                                    builder.CreateBlock(blockNo, new BlockDefAbStandardRelais("0"), InstanceVariables.InstanceDataStatusTypes.validModified);

                                break;
                        }
                        // Set for every unlinked AB that has a source type, whether or not a block
                        // was rebuilt, and assigned directly rather than as an offline value.
                        arg.Variables.GetVariable("AbSourceType", "AB", blockNo).ValueInt = 255;
                    }
                }
                // create MB-Block
                for (int blockNo = 1; blockNo <= maxMbs; blockNo++)
                {
                    // Only MB block 1 is created, and only when MaxMbCount is at least 1.
                    if (blockNo == 1)
                        builder.CreateBlock(blockNo, new BlockDefMBDataLogger());
                }
                // create TB-Blocks
                for (int blockNo = 1; blockNo <= maxTbs; blockNo++)
                {
                    // TB numbers are shifted down by one. With MaxTbCount 3, this creates TB 0
                    // with "34" and TB 1 and 2 with "33".
                    if (blockNo == 1)
                        builder.CreateBlock(blockNo - 1, new BlockDefTB("34"));
                    else
                        builder.CreateBlock(blockNo - 1, new BlockDefTB("33"));
                }
            }
            else
                SetApplicationFbList(arg);
            // All records need to set dependent on applicarion
            SetDefaultDisplayView(arg);
            SetDefaultMbType(arg);
        }

        [DtmFunction()]
        [UsedVariables("LinTabX,LinTabY")]
        [UsedFunctions()]
        public void CreateLtBlocks(DtmMethodArgument arg)
        {
            // Builds LT blocks 128, 129 and 130, the numbers GetChangedStatusForPage uses directly
            // for blocks at or above 128. The first point of LinTabX and LinTabY is then set to
            // 100 in each.
            BlockBuilder    builder = new BlockBuilder(arg.Variables, arg.ParameterList);
            for (int i = 128; i <= 130; i++)
            {
                builder.CreateBlock(i, new BlockDefLT());
                arg.Variables.GetVariable("LinTabX", "LT", i, 1).ValueDbl = 100;
                arg.Variables.GetVariable("LinTabY", "LT", i, 1).ValueDbl = 100;
            }
        }

        [DtmFunction()]
        [UsedVariables()]
        [UsedFunctions("SetMstDefaultValues")]
        public override bool NewEbValueSel(DtmMethodArgument arg)
        {
            // Defaults are applied to the current block number only, and the method always reports
            // true.
            BlockBuilder.SetMstDefaultValues(arg.BlockNo, arg.Variables);
            return true;
        }

        /// <summary>
        /// Falls der Datensatz schon vorhanden ist, dann neuen Block erstellen;
        /// falls noch nicht vorhanden ist dann nicht die Default-Erstellung aktivieren. #16880
        /// Selektion der RelaisModi #13027
        /// AB Ausgang abhängig von der ausgewählten Betriebsart #17064 ersetzt Trendgrenz + Meldeschleppzeiger Modus #13543
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        /// 
        [DtmFunction("Erzeugt neuen Relaisausgangs-AB falls Betriebsart umgeschaltet wurde")]
        [UsedVariables("AbType,AbRelaisModeLocalSel,AbSourceBlock,AbRelaisModeSel")]
        [UsedFunctions("BlockDefFailureSignalAB,BlockDefAbRelaisPulse,BlockDefAbRelaisTendence,BlockDefAbPumpStRelaisMoni,BlockDefAbStandardRelais")]
        public int NewDefaultAbRelaisMode(DtmMethodArgument arg, int blockNo, AbList abList, int blNo)
        {
            // blNo is the 1-based position in the preset list, whereas blockNo is the real AB
            // number. The preset AbType and AbRelaisModeLocalSel are parsed as integers.
            int             abType = int.Parse(abList[blNo - 1].Items.GetItemByName("AbType").AppValue);
            int             abRelaisMode = int.Parse(abList[blNo - 1].Items.GetItemByName("AbRelaisModeLocalSel").AppValue);
            BlockBuilder    builder = new BlockBuilder(arg.Variables, arg.ParameterList);
            string          abSourceBlock;
            // These are null when the AB block does not exist yet, and that null forces the block
            // to be created below.
            InstanceVariable abTypeAlloc = arg.Variables.GetVariable("AbType", "AB", blockNo);
            InstanceVariable abRelaisModeAlloc = arg.Variables.GetVariable("AbRelaisModeSel", "AB", blockNo);

            // A preset AbType of 6 always uses source "1"; other types take AbSourceBlock from the
            // preset.
            if (abType == 6)
                abSourceBlock = "1"; //as current output block 3 has another parameter for the EB sensor adress
            else
                abSourceBlock = abList[blNo - 1].Items.GetItemByName("AbSourceBlock").AppValue;

            // Mode 0 and modes 14 to 17 always rebuild their block. For modes 12 and 13 the pulse
            // block is skipped only when the preset AbType is 8 and the block already has an
            // AbType. For modes 5 and 6 the same applies with preset AbType 13.
            switch (abRelaisMode)
            {
                case 0:
                    builder.CreateBlock(blockNo, new BlockDefFailureSignalAB(), InstanceVariables.InstanceDataStatusTypes.validModified);
                    break;
                case 12:
                case 13: // impulse
                    if (abType != 8 || abTypeAlloc == null)
                        builder.CreateBlock(blockNo, new BlockDefAbRelaisPulse(abSourceBlock), InstanceVariables.InstanceDataStatusTypes.validModified);
                    break;
                case 5:
                case 6: //TxT
                    if (abType != 13 || abTypeAlloc == null)
                        builder.CreateBlock(blockNo, new BlockDefAbRelaisTendence(abSourceBlock), InstanceVariables.InstanceDataStatusTypes.validModified);
                    break;
                case 14:
                case 15:
                case 16:
                case 17: //Pumpenstand
                    builder.CreateBlock(blockNo, new BlockDefAbPumpStRelaisMoni(abSourceBlock, abRelaisMode), InstanceVariables.InstanceDataStatusTypes.validModified);
                    break;
                default:
                    // The standard relay block is kept only when the preset AbType is 1, the block
                    // exists and its AbRelaisModeSel already equals the mode. For example,
                    // existing mode 3 against preset mode 3 is kept, but existing mode 2 is
                    // rebuilt.
                    if (abType != 1 || abTypeAlloc == null || abRelaisModeAlloc == null || abRelaisModeAlloc.ValueInt != abRelaisMode)
                        builder.CreateBlock(blockNo, new BlockDefAbStandardRelais(abSourceBlock), InstanceVariables.InstanceDataStatusTypes.validModified);
                    break;
            }

            // Always returns 0, and SetNewApplicationToDefault ignores the result.
            return 0;
        }
        #endregion

        #region DTM-Framework-Aufrufe
        /// <summary>
        ///	Name der zu verwendenen Startseite. #13055
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        ///
        [DtmFunction()]
        [UsedVariables()]
        [UsedFunctions()]
        [ImplementationScope(ImplementationScope.Types.Prototype)]
        public override string ConfigPageName(DtmContext context)
        {
            // The start page name is fixed and does not depend on the context.
            return "Configuration";
        }
        #endregion
        #region EB Abhängigkeiten
        #region Sensoreingang
        /// <summary>
        /// Bezeichnung für den ausgewählten EB-Block #13718
        /// </summary>
        /// <param name="arg"></param>
        [DtmFunction("Bezeichnung für den ausgewählten EB-Block")]
        [UsedVariables()]
        [UsedFunctions("FormattedVariableValue")]
        public string GetEbBlockName(DtmMethodArgument arg, string varId, int blNo)
        {
            // Formats the variable named varId for the explicit block blNo instead of arg.BlockNo.
            // The parameter definition is found by the same name.
            return DocumentationUtil.FormattedVariableValue(varId, arg.Context, arg.Variables, arg.ParameterList.Items.GetItemByName(varId), arg.Dictionary, blNo);
        } 
        #endregion
        #endregion

        #region FB Abhängigkeiten
        /// <summary>
        /// Hilfsfunktionen. True wenn FB-Sensor in Anwendung benutzt wird. #13718 #13719
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        /// 
        [DtmFunction("EB-Block wird von der Anwendung benutzt?")]
        [UsedVariables()]
        [UsedFunctions("IsOneChannelApplication")]
        public bool IsEbApplicationElement(DtmMethodArgument arg, string[] fbSrc, int blNo)
        {   // Is EB-Block in Application selected?
            // Index 0 of fbSrc is never read. One-channel applications compare only fbSrc[1];
            // others accept a match at any index from 1. For example, with fbSrc {x, "16", "17"}
            // and blNo 17, the result is false for one channel and true otherwise.
            bool    ebApplicationConfiguration = false;

            if (IsOneChannelApplication(arg))
            {   // one sensor applications
                ebApplicationConfiguration = (fbSrc[1] == blNo.ToString());
            }
            else
            { // 2-, 3-sensor applications
                for (int fbBlock = 1; fbBlock < fbSrc.Length; fbBlock++)
                {
                    if (fbSrc[fbBlock] == blNo.ToString())
                        ebApplicationConfiguration = true;
                }
            }

            return ebApplicationConfiguration;
        }

		/// <summary>
        /// Hilfsfunktionen. True wenn FB-Sensor in Anwendung benutzt wird. #13718 #13719
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		///
		[DtmFunction("FB-Block wird von der Anwendung benutzt?")]
		[UsedVariables()]
		[UsedFunctions("IsOneChannelApplication")]
		public bool IsFbApplicationElement(DtmMethodArgument arg, int fbNo)
        {   // Is FB-Block in Application selected?
            bool    fbApplicationConfiguration = false;
            int     blockNo = arg.BlockNo;

            // In one-channel applications an FB counts only when fbNo is 1 or 2 and equals the
            // current block. In other applications every fbNo counts, except 3 when
            // IsMst3Available is false.
            if (IsOneChannelApplication(arg))
            {   // one sensor applications
                if ((fbNo == 1 && blockNo == 1) || (fbNo == 2 && blockNo == 2))
                    fbApplicationConfiguration = true;
            }
            else
            {   // 2-, 3-sensor applications
                if (fbNo == 3 && !IsMst3Available(arg))
                    fbApplicationConfiguration = false;
                else
                    fbApplicationConfiguration = true;
            }

            return fbApplicationConfiguration;
        }
        #endregion

        #region AB Abhängigkeiten
		/// <summary>
        /// Hilfsfunktionen. True wenn AB-Block von der Anwendung benutzt wird. #13718 #13720
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		///
		[DtmFunction("AB-Block wird von der Anwendung benutzt?")]
		[UsedVariables()]
		[UsedFunctions()]
		public bool IsAbApplicationElement(DtmMethodArgument arg, string[] abSrc, int blNo)
        {   // Is AB-Block in Application selected?
            bool abInApplication = false;
            int blockNo = arg.BlockNo;

            // A null entry always gives false. In one-channel applications the entry must equal
            // the current block, which holds only for blocks 1 and 2. In other applications any
            // entry "1", "2" or "3" counts.
            if (abSrc[blNo] != null)
            {   
                if (IsOneChannelApplication(arg))
                {   // one sensor applications
                    if (blockNo == 1 && abSrc[blNo] == "1")
                        abInApplication = true;
                    if (blockNo == 2 && abSrc[blNo] == "2")
                        abInApplication = true;
                }
                else
                {   // 2-, 3-sensor applications
                    if (abSrc[blNo] == "1" || abSrc[blNo] == "2" || abSrc[blNo] == "3")
                        abInApplication = true;
                }
            }

            return abInApplication;
        }

		/// <summary>
		/// Hilfsfunktionen. True wenn AB-Block von einer anderen Anwendung benutzt wird. #13718 #13720
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		///
		[DtmFunction("AB-Block wird von einer anderen Anwendung benutzt?")]
		[UsedVariables()]
		[UsedFunctions()]
		public bool IsAbBlockedApplicationElement(DtmMethodArgument arg, string[] abSrc, int blNo)
        {   // Is AB-Block in Application selected?
            bool blocked = false;
            int blockNo = arg.BlockNo;

            // The result becomes true only in one-channel applications, when the AB points at the
            // other of blocks 1 and 2. For example, current block 1 with entry "2" gives true. In
            // other applications it stays false.
            if (abSrc[blNo] != null)
            {
                if (IsOneChannelApplication(arg))
                {   // one sensor applications
                    if (blockNo == 1 && abSrc[blNo] == "2")
                        blocked = true;
                    if (blockNo == 2 && abSrc[blNo] == "1")
                        blocked = true;
                }
                else
                {   // 2-, 3sensor applications
                    if (abSrc[blNo] == "1" || abSrc[blNo] == "2" || abSrc[blNo] == "3")
                        blocked = false;
                }
            }
                    
            return blocked;
        }
        #endregion
    }
}
