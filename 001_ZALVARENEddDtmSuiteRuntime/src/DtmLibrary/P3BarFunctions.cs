/*
 * Builds the option lists and measured-value lists for this device family's parameters, each one
 * freshly from a DtmMethodArgument. Labels come from arg.Dictionary.Text, bus type comes from
 * decoding arg.Context.DeviceTypeId with ZalvarenSubDeviceId, and visibility comes from predicates
 * inherited from P3Functions, such as IsFlowApplication, which are paired with list entries.
 * Selection lists are filled with AddExt, and the ones built with predicates pass through
 * FilterVisibleItems before they are returned. The shown methods keep no state between calls and
 * do not depend on one another's call order, so each call's result depends only on its argument.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
	public partial class P3BarFunctions : P3Functions
	{
		/// <summary>
		/// Nothing is initialised here; every method in this part builds its result from the
		/// argument it receives, with no fields involved.
		/// </summary>
		public P3BarFunctions()
		{
		}

		/// <summary>
		/// Three fixed entries with values "0", "1" and "2". None has a visibility predicate, so
		/// the list is the same for every device; only the label language changes through
		/// arg.Dictionary.
		/// </summary>
		[DtmFunction("Liste der Möglichkeiten, wie die Geräteadresse eingestellt ist")]
		[UsedVariables("")]
		[UsedFunctions("")]
		[DDExportableList()]
		public SelectionList DeviceAddressWritabilityList(DtmMethodArgument arg)
		{
			// Unlike most lists below, no Size is set on this one.
			SelectionList sl = new SelectionList();

			// Each AddExt call here passes null for both the predicate and its argument, so the
			// entry carries no visibility condition.
			sl.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("authorA_sId_640")), null, null);
			sl.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("authorA_sId_641")), null, null);
			sl.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("authorA_sId_642")), null, null);

			return sl;
		}

		/// <summary>
		/// Values are the decimal forms of the ident numbers noted in the comments below; for
		/// example, 0x007F becomes "127" and 0x00F1 becomes "241". The list always has five
		/// entries, plus a sixth for a single vendor short name.
		/// </summary>
		[DtmFunction("Auswahl Profibus Ident Number")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList()]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.Profibus)]
        public override SelectionList PbIdentNumberSelector(DtmMethodArgument arg)
		{
			// Entries are appended in display order, and the order is fixed regardless of the
			// device.
			SelectionList l = new SelectionList();

			//[0x0001	PA Profile 3.0 ist unterstützt]
			//[0x007F	Herstellerspezifische Ident Number]
			//[0x00F0	Normale Standard-GSD (#917/0x394)]
			//[0x00F1	Standard-GSD ohne Betriebsanleitung (#921/0x399)]
			l.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("authorB_sId_494")), null, null); // 0x0001
			l.Items.AddExt(new SelctionListItem("127", arg.Dictionary.Text("authorB_sId_499")), null, null); // 0x007F
			l.Items.AddExt(new SelctionListItem("240", arg.Dictionary.Text("authorB_sId_495")), null, null); // 0x00F0
			l.Items.AddExt(new SelctionListItem("241", arg.Dictionary.Text("authorB_sId_496")), null, null); // 0x00F1
			l.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("authorA_sId_639")), null, null); // use device ident
			// The extra ident entry is offered only when the vendor short name is exactly
			// "ZALVAREN"; the comparison is case-sensitive, so any other spelling or casing leaves
			// the list with five entries.
			if (arg.Context.DtmVendor.ShortName == "ZALVAREN")
			{
				l.Items.AddExt(new SelctionListItem("249", arg.Dictionary.Text("authorA_sId_140128_114822")), null, null);
			}

			return l;
		}

        /// <summary>
        /// Unit codes come from a fixed array that CheckSiLimited may narrow first. Each remaining
        /// code becomes one entry whose value is the code as a decimal string and whose label is
        /// that code's name in the PB_FF unit table.
        /// </summary>
        [DtmFunction("Liste der Einheiten für Out Scale Unit")]
        [UsedVariables("")]
        [UsedFunctions("CheckSiLimited")]
        [DDExportableUnitList()]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.Profibus)]
        public override SelectionList PaOutscaleUnitList(DtmMethodArgument arg)
		{
            ZalvarenSubDeviceId vId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);

            // The PB_FF table turns a numeric unit code into its display text; the same table is
            // used for every unit list in this file.
            UnitList Units = new UnitList(UnitList.Table.PB_FF);

            SelectionList l = new SelectionList();
            l.Size = "2";

            // The codes are kept in ascending order, and the loop keeps whatever order
            // CheckSiLimited returns.
            int[] ipPaOutscaleArray = { 1000, 1001, 1002, 1010, 1012, 1013, 1018, 1019, 1020, 1034, 1035, 1036, 1037, 1038, 1041, 1042, 1043, 1044, 1048, 1049, 1050, 1051, 1052, 1088, 1089, 1092, 1093, 1094, 1097, 1099, 1100, 1103, 1105, 1130, 1132, 1133, 1136, 1137, 1138, 1141, 1144, 1145, 1146, 1149, 1152, 1155, 1157, 1318, 1319, 1320, 1321, 1322, 1323, 1324, 1325, 1326, 1327, 1328, 1329, 1330, 1331, 1332, 1333, 1342, 1347, 1348, 1349, 1350, 1351, 1352, 1353, 1354, 1356, 1357, 1358, 1359, 1362, 1363, 1364, 1365, 1366, 1367, 1368, 1369, 1370, 1371, 1372, 1373, 1374 };
            // The array is replaced by the returned one, so the loop below sees only what
            // CheckSiLimited hands back; an empty result yields an empty list.
            ipPaOutscaleArray = CheckSiLimited(ipPaOutscaleArray, arg);
            for (int i = 0; i < ipPaOutscaleArray.Length; i++)
            {
                // For example, code 1000 becomes an entry with value "1000" and the label
                // Units.Unit(1000).
                l.Items.AddExt(new SelctionListItem((ipPaOutscaleArray[i]).ToString(), Units.Unit(ipPaOutscaleArray[i])), null, null);
            }
            return l;
        }

        /// <summary>
        /// The result is exactly the shared PhysicalUnitList for this argument, with no entries
        /// added or removed.
        /// </summary>
        [DtmFunction("Liste der Einheiten für Secondary Value 1")]
        [UsedVariables("")]
        [UsedFunctions("PhysicalUnitList")]
        [DDExportableUnitList()]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.Profibus)]
        public override SelectionList PA_TB1_SecondaryValue1UnitList(DtmMethodArgument arg)
        {
            UnitList Units = new UnitList(UnitList.Table.PB_FF);

            SelectionList l = new SelectionList();
            l.Size = "2";

			// Standard-Einheitenliste erstellen
			return PhysicalUnitList(arg);
        }

        /// <summary>
        /// Starts from the shared PhysicalUnitList and appends one further unit code at the end.
        /// </summary>
        [DtmFunction("Liste der Einheiten für Secondary Value 2")]
        [UsedVariables("")]
        [UsedFunctions("PhysicalUnitList")]
        [DDExportableUnitList()]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.Profibus)]
        public override SelectionList PA_TB1_SecondaryValue2UnitList(DtmMethodArgument arg)
        {
            UnitList Units = new UnitList(UnitList.Table.PB_FF);

            SelectionList l = new SelectionList();
            l.Size = "2";

			// Standard-Einheitenliste erstellen
			SelectionList l2 = PhysicalUnitList(arg);
            // This uses the integer overload of SelctionListItem instead of the string overload
            // used elsewhere. The entry goes after all entries from PhysicalUnitList, so it shows
            // last.
            l2.Items.AddExt(new SelctionListItem(1342, Units.Unit(1342)), null, null);
            return l2;
        }

		/// <summary>
		/// Liste Units für Parameter PA[] FB[] AdjustedValue (ids.10490)
		/// </summary>
		/// <param name="arg">Methodenargument</param>
		/// <returns>erzeugte Einheitenliste</returns>
		[DtmFunction("Liste der Einheiten für Secondary Value 2 (abgeglichener Wert)")]
		[UsedVariables("")]
		[UsedFunctions("PhysicalUnitList")]
		[DDExportableUnitList()]
		[DDExportableFieldbusType(DDExportableFieldbusType.Types.Profibus)]
		public SelectionList PA_TB1_AdjustedValueUnitList(DtmMethodArgument arg)
		{
			UnitList Units = new UnitList(UnitList.Table.PB_FF);
			SelectionList SL = new SelectionList();
			SL.Size = "2";

			// Standard-Einheitenliste erstellen (um die Parameter Unit ergänzt)
			SelectionList l = PhysicalUnitList(arg);
            // The same extra code is appended here as for Secondary Value 2, which keeps the
            // adjusted-value list identical to the Secondary Value 2 list.
            l.Items.AddExt(new SelctionListItem(1342, Units.Unit(1342)), null, null);
            return l;
        }

        /// <summary>
        /// Six fixed unit codes, in the order written, not sorted. Unlike the Out Scale list, these
        /// codes are not passed through CheckSiLimited, so the full set always appears.
        /// </summary>
        [DtmFunction("Liste der Einheiten für Primary Value die im DTM angezeigt werden")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableUnitList()]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.Profibus)]
        public override SelectionList PA_TB1_PrimaryValueUnitList(DtmMethodArgument arg)
        {
            UnitList Units = new UnitList(UnitList.Table.PB_FF);

            SelectionList l = new SelectionList();
            l.Size = "2";

			// Order matters: 1013 is the first entry and 1342 the last in the returned list.
			int[] ipPaOutscaleArray = { 1013, 1012, 1010, 1019, 1018, 1342 };
            for (int i = 0; i < ipPaOutscaleArray.Length; i++)
            {
                // Each code turns into one entry with its decimal string as the value and its
                // PB_FF unit text as the label.
                l.Items.AddExt(new SelctionListItem((ipPaOutscaleArray[i]).ToString(), Units.Unit(ipPaOutscaleArray[i])), null, null);
            }
            return l;
        }

        /// <summary>
        /// Offers the source value for scaling as channel codes. The PV, SV1 and SV2 channels each
        /// get seven candidate entries, which share one value but differ in label and predicate, so
        /// the visible variant decides the label shown for that stored code. The UsedFunctions
        /// attribute names the same predicates that the body passes.
        /// </summary>
        [DtmFunction("Liste für Quelle für Skalierung")]
        [UsedVariables("")]
        [UsedFunctions("ListItemPhysicalValueProcessPressureVisible,ListItemPhysicalValueHeightVisible,ListItemPhysicalValuePressureVisible,ListItemPhysicalValueDiffPressureVisible,ListItemPhysicalValueInterfaceVisible,ListItemPhysicalValueDensityVisible,ListItemPhysicalValueDensityCompHeightVisible,ChannelDiffPressureVisible,IsFlowApplication,IsDensityVisible,StaticPressureVisible")]
        [DDExportableList()]
        [DDExportableFieldbusType(DDExportableFieldbusType.Types.Profibus)]
        public override SelectionList ChannelList(DtmMethodArgument arg)
        {
            ZalvarenSubDeviceId vId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.MeasTypes mt = vId.MeasType;

            SelectionList l = new SelectionList();
            l.Size = "2";

            // True outside assistant mode and false inside it; only the simulation entry at the
            // end receives it.
            bool als = !arg.AssistantMode;

            // The next seven entries all carry value "285". This one and the Pressure variant
            // below use the same text id but different predicates, and the Height and
            // DensityCompHeight variants also share a text id.
            l.Items.AddExt(new SelctionListItem("285", arg.Dictionary.Text("authorA_sId_131030_134730")), new BoolFunction(ListItemPhysicalValueProcessPressureVisible), arg); // PV
            l.Items.AddExt(new SelctionListItem("285", arg.Dictionary.Text("authorA_sId_131030_140649")), new BoolFunction(ListItemPhysicalValueHeightVisible), arg); // PV
            l.Items.AddExt(new SelctionListItem("285", arg.Dictionary.Text("authorA_sId_131030_134730")), new BoolFunction(ListItemPhysicalValuePressureVisible), arg); // PV
            l.Items.AddExt(new SelctionListItem("285", arg.Dictionary.Text("authorA_sId_131030_141205")), new BoolFunction(ListItemPhysicalValueDiffPressureVisible), arg); // PV
			l.Items.AddExt(new SelctionListItem("285", arg.Dictionary.Text("authorA_sId_131030_141706")), new BoolFunction(ListItemPhysicalValueInterfaceVisible), arg); // PV
            l.Items.AddExt(new SelctionListItem("285", arg.Dictionary.Text("authorA_sId_131030_142123")), new BoolFunction(ListItemPhysicalValueDensityVisible), arg); // PV
            l.Items.AddExt(new SelctionListItem("285", arg.Dictionary.Text("authorA_sId_131030_140649")), new BoolFunction(ListItemPhysicalValueDensityCompHeightVisible), arg); // PV
            // SV1 entries with value "323" use the same seven predicates as the PV entries, in the
            // same order, each paired with its own SV1 label.
            l.Items.AddExt(new SelctionListItem("323", arg.Dictionary.Text("authorA_sId_131030_140254")), new BoolFunction(ListItemPhysicalValueProcessPressureVisible), arg); // SV1
			l.Items.AddExt(new SelctionListItem("323", arg.Dictionary.Text("authorA_sId_131030_140916")), new BoolFunction(ListItemPhysicalValueHeightVisible), arg); // SV1
            l.Items.AddExt(new SelctionListItem("323", arg.Dictionary.Text("authorA_sId_131030_140254")), new BoolFunction(ListItemPhysicalValuePressureVisible), arg); // SV1
            l.Items.AddExt(new SelctionListItem("323", arg.Dictionary.Text("authorA_sId_131030_141341")), new BoolFunction(ListItemPhysicalValueDiffPressureVisible), arg); // SV1
            l.Items.AddExt(new SelctionListItem("323", arg.Dictionary.Text("authorA_sId_140123_081823")), new BoolFunction(ListItemPhysicalValueInterfaceVisible), arg); // SV1
            l.Items.AddExt(new SelctionListItem("323", arg.Dictionary.Text("authorA_sId_140123_081702")), new BoolFunction(ListItemPhysicalValueDensityVisible), arg); // SV1
            l.Items.AddExt(new SelctionListItem("323", arg.Dictionary.Text("authorA_sId_131030_140916")), new BoolFunction(ListItemPhysicalValueDensityCompHeightVisible), arg); // SV1
            // SV2 entries with value "274" repeat the predicate pattern once more.
            l.Items.AddExt(new SelctionListItem("274", arg.Dictionary.Text("authorA_sId_131030_140349")), new BoolFunction(ListItemPhysicalValueProcessPressureVisible), arg); // SV2
			l.Items.AddExt(new SelctionListItem("274", arg.Dictionary.Text("authorA_sId_131030_141023")), new BoolFunction(ListItemPhysicalValueHeightVisible), arg); // SV2
            l.Items.AddExt(new SelctionListItem("274", arg.Dictionary.Text("authorA_sId_131030_140349")), new BoolFunction(ListItemPhysicalValuePressureVisible), arg); // SV2
            l.Items.AddExt(new SelctionListItem("274", arg.Dictionary.Text("authorA_sId_131030_141517")), new BoolFunction(ListItemPhysicalValueDiffPressureVisible), arg); // SV2
			l.Items.AddExt(new SelctionListItem("274", arg.Dictionary.Text("authorA_sId_131030_142039")), new BoolFunction(ListItemPhysicalValueInterfaceVisible), arg); // SV2
            l.Items.AddExt(new SelctionListItem("274", arg.Dictionary.Text("authorA_sId_140123_081626")), new BoolFunction(ListItemPhysicalValueDensityVisible), arg); // SV2
            l.Items.AddExt(new SelctionListItem("274", arg.Dictionary.Text("authorA_sId_131030_141023")), new BoolFunction(ListItemPhysicalValueDensityCompHeightVisible), arg); // SV2
            // From here on, each channel has only one candidate entry, gated by a single predicate
            // or by none.
            l.Items.AddExt(new SelctionListItem("271", arg.Dictionary.Text("10139")), new BoolFunction(ChannelDiffPressureVisible), arg); // TV
            l.Items.AddExt(new SelctionListItem("317", arg.Dictionary.Text("57")), new BoolFunction(IsFlowApplication), arg); // QV
            l.Items.AddExt(new SelctionListItem("325", arg.Dictionary.Text("2914")), new BoolFunction(IsDensityVisible), arg); // Density
            l.Items.AddExt(new SelctionListItem("315", arg.Dictionary.Text("authorA_sId_130522_135259")), new BoolFunction(StaticPressureVisible), arg); // Static Pressure
            // Both totalizer channels use the same flow predicate as QV, so all three appear or
            // disappear together.
            l.Items.AddExt(new SelctionListItem("319", arg.Dictionary.Text("authorA_sId_130522_080040")), new BoolFunction(IsFlowApplication), arg); // Totalizer_0
            l.Items.AddExt(new SelctionListItem("321", arg.Dictionary.Text("authorA_sId_130522_080122")), new BoolFunction(IsFlowApplication), arg); // Totalizier_1
            // The sensor temperature entry has no predicate, so it is not tied to any application
            // condition.
            l.Items.AddExt(new SelctionListItem("283", arg.Dictionary.Text("authorA_sId_130522_134418")), null, null); // Sensor Temperature
            // This entry uses the three-argument constructor, and its third argument comes from
            // the assistant-mode check above.
            l.Items.AddExt(new SelctionListItem("316", arg.Dictionary.Text("authorB_sId_205"), als), null, null); // simulation

            // Filtering happens only after every candidate is added. The predicates shown here
            // take effect through FilterVisibleItems, together with the GenerateMaxEnumList flag
            // from the argument.
            return l.FilterVisibleItems(arg.GenerateMaxEnumList);
		}

        /// <summary>
        /// Three fixed entries with values "10001" to "10003", with no predicates.
        /// </summary>
        [DtmFunction("Display: Darstellung")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList()]
        public override SelectionList DisplayDarstellung(DtmMethodArgument arg)
        {
            SelectionList l = new SelectionList();
            l.Size = "2";

            l.Items.AddExt(new SelctionListItem("10001", arg.Dictionary.Text("38")), null, null);
            l.Items.AddExt(new SelctionListItem("10002", arg.Dictionary.Text("authorA_sId_131128_132405")), null, null);
            l.Items.AddExt(new SelctionListItem("10003", arg.Dictionary.Text("authorA_sId_131128_132538")), null, null);

            return l;
        }

        /// <summary>
        /// Language list with fixed values. With the IsBarRevision2 check false there are eleven
        /// entries; with it true there are thirteen.
        /// </summary>
        [DtmFunction("Liste für die Sprachauswahl")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList()]
        public override SelectionList DisplaySprache(DtmMethodArgument arg)
        {
            SelectionList l = new SelectionList();
            // Entry values are not contiguous or sorted, so the order of these calls is the
            // display order.
            l.Items.AddExt(new SelctionListItem("49", arg.Dictionary.Text("2617")), null, null);
            l.Items.AddExt(new SelctionListItem("44", arg.Dictionary.Text("2618")), null, null); // BAR-642
            l.Items.AddExt(new SelctionListItem("33", arg.Dictionary.Text("2619")), null, null);
            l.Items.AddExt(new SelctionListItem("34", arg.Dictionary.Text("2620")), null, null);
            l.Items.AddExt(new SelctionListItem("35", arg.Dictionary.Text("authorA_sId_120206_080650")), null, null);
            l.Items.AddExt(new SelctionListItem("39", arg.Dictionary.Text("2621")), null, null); // BAR-642
            l.Items.AddExt(new SelctionListItem("31", arg.Dictionary.Text("2622")), null, null);
            l.Items.AddExt(new SelctionListItem("7", arg.Dictionary.Text("2615")), null, null);
            // The two extra entries are inserted between value "7" and value "48" instead of at
            // the end, which keeps their place in the order.
            if (IsBarRevision2(arg))
            {
                l.Items.AddExt(new SelctionListItem("86", arg.Dictionary.Text("2633")), null, null);
                l.Items.AddExt(new SelctionListItem("81", arg.Dictionary.Text("2634")), null, null); // BAR-642
            }
            l.Items.AddExt(new SelctionListItem("48", arg.Dictionary.Text("authorA_sId_130417_115348")), null, null);
            l.Items.AddExt(new SelctionListItem("42", arg.Dictionary.Text("authorA_sId_130417_115356")), null, null); // BAR-642
            l.Items.AddExt(new SelctionListItem("90", arg.Dictionary.Text("authorA_sId_130417_115252")), null, null);
            return l;
        }

        /// <summary>
        /// Display value list whose codes depend on bus type. The HART variants use one code set
        /// and PB and FF share another, so the meaning of a stored code depends on which branch
        /// built the list. A bus type not named in the switch leaves the list empty before
        /// filtering.
        /// </summary>
        [DtmFunction("Liste für den Anzeigewert auf Seite Display")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("IsFlowApplication,ListItemPhysicalValueProcessPressureVisible,ListItemPhysicalValuePressureVisible,ListItemPhysicalValueDiffPressureVisible,ListItemPhysicalValueDensityVisible,ListItemPhysicalValueInterfaceVisible,ListItemPhysicalValueHeightVisible,ListItemPhysicalValueDensityCompHeightVisible,ChannelDiffPressureVisible,IsDensityVisible,StaticPressureVisible,CurrentOutput2Visible")]
        [DDExportableList()]
        public override SelectionList DisplayMessgroessen(DtmMethodArgument arg)
        {
            SelectionList l = new SelectionList();

            // Only the bus type decoded from the device type id is used here to choose the branch.
            ZalvarenSubDeviceId vId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.BusTypes bt = vId.BusType;

            switch (bt)
            {
                // All three HART bus variants share one branch and therefore get the same entries.
                case ZalvarenSubDeviceId.BusTypes.hart2L1:
                case ZalvarenSubDeviceId.BusTypes.hart2L2:
                case ZalvarenSubDeviceId.BusTypes.hart4L:
                    {
                        l.Items.AddExt(new SelctionListItem("22", arg.Dictionary.Text("57")), new BoolFunction(IsFlowApplication), arg);    // Durchfluss

                        // The primary value uses code "0" in seven variants, and the predicate
                        // decides which label shows. This one and the DensityCompHeight variant
                        // below share text id "2003" for Height.
                        l.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("2913")), new BoolFunction(ListItemPhysicalValueProcessPressureVisible), arg); // Wert P+H für PV
                        l.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("10144")), new BoolFunction(ListItemPhysicalValuePressureVisible), arg); // Wert P+H für PV
                        l.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("10139")), new BoolFunction(ListItemPhysicalValueDiffPressureVisible), arg); // Wert P+H für PV
                        l.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("2914")), new BoolFunction(ListItemPhysicalValueDensityVisible), arg); // Wert P+H für PV
                        l.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("131")), new BoolFunction(ListItemPhysicalValueInterfaceVisible), arg); // Wert P+H für PV
                        l.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("2003")), new BoolFunction(ListItemPhysicalValueHeightVisible), arg); // Wert P+H für PV
                        l.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("2003")), new BoolFunction(ListItemPhysicalValueDensityCompHeightVisible), arg); // Wert P+H für PV

                        l.Items.AddExt(new SelctionListItem("27", arg.Dictionary.Text("10139")), new BoolFunction(ChannelDiffPressureVisible), arg); // Differenzdruck

                        l.Items.AddExt(new SelctionListItem("25", arg.Dictionary.Text("2914")), new BoolFunction(IsDensityVisible), arg);   // Dichte

                        l.Items.AddExt(new SelctionListItem("21", arg.Dictionary.Text("authorA_sId_130522_135259")), new BoolFunction(StaticPressureVisible), arg);   // Druck
                        // This entry and several below have no predicate, so they take no part in
                        // the application checks.
                        l.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("9")), null, null);   // Füllhöhe

                        l.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("10")), null, null);   // Sensortemperatur
                        l.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("3502")), null, null);  // Elektroniktemperatur
                        l.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("11")), null, null);   // Wert P1
                        l.Items.AddExt(new SelctionListItem("23", arg.Dictionary.Text("authorA_sId_130522_080040")), new BoolFunction(IsFlowApplication), arg);     // Zähler_0
                        l.Items.AddExt(new SelctionListItem("24", arg.Dictionary.Text("authorA_sId_130522_080122")), new BoolFunction(IsFlowApplication), arg);     // Zähler_1

                        l.Items.AddExt(new SelctionListItem("26", arg.Dictionary.Text("authorA_sId_130522_134418")), null, null); // Sensortemperatur Festkommawert
                        l.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("authorB_sId_205")), null, null);  // Simulation
                        l.Items.AddExt(new SelctionListItem("20", arg.Dictionary.Text("authorA_sId_111021_162327")), new BoolFunction(CurrentOutput2Visible), arg); // Stromausgang 2
                        break;
                    }
                // PB and FF share this branch, so both bus types get identical display codes.
                case ZalvarenSubDeviceId.BusTypes.pb:
                case ZalvarenSubDeviceId.BusTypes.ff:
					{
						// In this branch, codes "0", "1" and "2" stand for PV, SV1 and SV2, each
						// in seven predicate-selected variants. In the HART branch, code "1" and
						// code "2" carry other labels.
						l.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("authorA_sId_131030_134730")), new BoolFunction(ListItemPhysicalValueProcessPressureVisible), arg); // PV
						l.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("authorA_sId_131030_140649")), new BoolFunction(ListItemPhysicalValueHeightVisible), arg); // PV
						l.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("authorA_sId_131030_134730")), new BoolFunction(ListItemPhysicalValuePressureVisible), arg); // PV
						l.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("authorA_sId_131030_141205")), new BoolFunction(ListItemPhysicalValueDiffPressureVisible), arg); // PV
						l.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("authorA_sId_131030_141706")), new BoolFunction(ListItemPhysicalValueInterfaceVisible), arg); // PV
						l.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("authorA_sId_131030_142123")), new BoolFunction(ListItemPhysicalValueDensityVisible), arg); // PV
						l.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("authorA_sId_131030_140649")), new BoolFunction(ListItemPhysicalValueDensityCompHeightVisible), arg); // PV

						l.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("authorA_sId_131030_140254")), new BoolFunction(ListItemPhysicalValueProcessPressureVisible), arg); // SV1
						l.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("authorA_sId_131030_140916")), new BoolFunction(ListItemPhysicalValueHeightVisible), arg); // SV1
						l.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("authorA_sId_131030_140254")), new BoolFunction(ListItemPhysicalValuePressureVisible), arg); // SV1
						l.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("authorA_sId_131030_141341")), new BoolFunction(ListItemPhysicalValueDiffPressureVisible), arg); // SV1
						l.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("authorA_sId_140123_081823")), new BoolFunction(ListItemPhysicalValueInterfaceVisible), arg); // SV1
						l.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("authorA_sId_140123_081702")), new BoolFunction(ListItemPhysicalValueDensityVisible), arg); // SV1
						l.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("authorA_sId_131030_140916")), new BoolFunction(ListItemPhysicalValueDensityCompHeightVisible), arg); // SV1

						l.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("authorA_sId_131030_140349")), new BoolFunction(ListItemPhysicalValueProcessPressureVisible), arg); // SV2
						l.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("authorA_sId_131030_141023")), new BoolFunction(ListItemPhysicalValueHeightVisible), arg); // SV2
						l.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("authorA_sId_131030_140349")), new BoolFunction(ListItemPhysicalValuePressureVisible), arg); // SV2
						l.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("authorA_sId_131030_141517")), new BoolFunction(ListItemPhysicalValueDiffPressureVisible), arg); // SV2
						l.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("authorA_sId_131030_142039")), new BoolFunction(ListItemPhysicalValueInterfaceVisible), arg); // SV2
						l.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("authorA_sId_140123_081626")), new BoolFunction(ListItemPhysicalValueDensityVisible), arg); // SV2
						l.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("authorA_sId_131030_141023")), new BoolFunction(ListItemPhysicalValueDensityCompHeightVisible), arg); // SV2

						// These entries reuse codes from the HART branch, such as "22" for flow
						// and "27" for differential pressure, with the same predicates.
						l.Items.AddExt(new SelctionListItem("22", arg.Dictionary.Text("57")), new BoolFunction(IsFlowApplication), arg);    // Durchfluss
						l.Items.AddExt(new SelctionListItem("27", arg.Dictionary.Text("10139")), new BoolFunction(ChannelDiffPressureVisible), arg); // Differenzdruck
						l.Items.AddExt(new SelctionListItem("25", arg.Dictionary.Text("2914")), new BoolFunction(IsDensityVisible), arg);   // Dichte
						l.Items.AddExt(new SelctionListItem("21", arg.Dictionary.Text("authorA_sId_130522_135259")), new BoolFunction(StaticPressureVisible), arg);   // Druck
						l.Items.AddExt(new SelctionListItem("23", arg.Dictionary.Text("authorA_sId_130522_080040")), new BoolFunction(IsFlowApplication), arg);     // Zähler_0
						l.Items.AddExt(new SelctionListItem("24", arg.Dictionary.Text("authorA_sId_130522_080122")), new BoolFunction(IsFlowApplication), arg);     // Zähler_1
						l.Items.AddExt(new SelctionListItem("26", arg.Dictionary.Text("authorA_sId_130522_134418")), null, null); // Sensortemperatur Festkommawert
						l.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("authorB_sId_205")), null, null);  // Simulation

						// Codes "7", "8" and "9" exist only in this branch and carry no predicate.
						l.Items.AddExt(new SelctionListItem("7", arg.Dictionary.Text("authorA_sId_429")), null, null);
						l.Items.AddExt(new SelctionListItem("8", arg.Dictionary.Text("authorA_sId_430")), null, null);
						l.Items.AddExt(new SelctionListItem("9", arg.Dictionary.Text("authorA_sId_431")), null, null);
						break;
					}
            }
            // As in ChannelList, the predicates take effect here, after both branches have
            // finished adding entries.
            return l.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        /// <summary>
        /// Builds the ordered list of measured-value variable names for the device view. The HART,
        /// PB and FF branches each add a fixed core, plus optional items gated by the same
        /// predicates as the selection lists. The PB and FF branches differ only in their PA_ and
        /// FF_ name prefixes, and any other bus type returns an empty list.
        /// </summary>
        [DtmFunction("Liste der Messwerte die im DTM angezeigt werden")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("IsFlowApplication,StaticPressureVisible,ChannelDiffPressureVisible,IsDensityVisible,CurrentOutput2Visible")]
        public override MvItemInfoList MeasValueList(DtmMethodArgument arg)
        {
            ZalvarenSubDeviceId vId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
            ZalvarenSubDeviceId.BusTypes bt = vId.BusType;
            ZalvarenSubDeviceId.MeasTypes mt = vId.MeasType;

            MvItemInfoList l = new MvItemInfoList();

            // Application
            int aa = arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt;

            // There is no default case, so an unlisted bus type falls through and returns an empty
            // MvItemInfoList.
            switch (bt)
            {
                case ZalvarenSubDeviceId.BusTypes.hart2L1:
                case ZalvarenSubDeviceId.BusTypes.hart2L2:
                case ZalvarenSubDeviceId.BusTypes.hart4L:
                    {
                        // Items are added directly, with no later filtering, so each predicate is
                        // checked once at this point and the add order is the display order.
                        if (IsFlowApplication(arg)) { l.Items.Add(new MvItemInfo("FlowValue_Value", arg)); }
                        l.Items.Add(new MvItemInfo("PhysicalPressureAndHeightValues_Value1", arg));
                        if (ChannelDiffPressureVisible(arg)) { l.Items.Add(new MvItemInfo("PressureValue_Value", arg)); }
                        if (IsDensityVisible(arg)) { l.Items.Add(new MvItemInfo("DensityValue_Value", arg)); }
                        if (StaticPressureVisible(arg)) { l.Items.Add(new MvItemInfo("SensorStaticPressureValue_Value", arg)); }
                        l.Items.Add(new MvItemInfo("ProportionalValueAndLinValues_Value1", arg));
                        l.Items.Add(new MvItemInfo("ScaledValue_Value", arg));
                        l.Items.Add(new MvItemInfo("ProportionalValueAndLinValues_Value2", arg));
                        l.Items.Add(new MvItemInfo("MainCurrentValue_Value", arg));
                        if (CurrentOutput2Visible(arg)) { l.Items.Add(new MvItemInfo("SecondCurrent_Value_Value", arg)); }
                        // IsFlowApplication is checked a second time here, and both totalizers are
                        // added together, after the current outputs and before the temperatures.
                        if (IsFlowApplication(arg)) { l.Items.Add(new MvItemInfo("Totalizer1Value_Value", arg)); l.Items.Add(new MvItemInfo("Totalizer2Value_Value", arg)); }
                        l.Items.Add(new MvItemInfo("SensorTemperatureValue_Value", arg));
                        l.Items.Add(new MvItemInfo("ElectronicTemperatureValue_Value", arg));
                    }
                    break;
                // The PB branch begins with the three transducer block values and ends with the
                // three function block outputs and the two temperatures; the optional items sit
                // between them.
                case ZalvarenSubDeviceId.BusTypes.pb:
                    {
						// ids.10490: PA[] FB[] AdjustedValue -> in DTM: Sekundärwert 2
                        l.Items.Add(new MvItemInfo("PA_TB1_SecondaryValue1_Value", arg));   // ids.10502: PA[] FB[] SecondaryValue 1
						l.Items.Add(new MvItemInfo("PA_TB1_AdjustedValue_Value", arg));     // ids.10490: PA[] FB[] Adjusted -> in DTM: Sekundärwert 2
						l.Items.Add(new MvItemInfo("PA_TB1_PrimaryValue_Value", arg));      // ids.10526: PA[] FB[] PrimaryValue
						if (IsFlowApplication(arg)) { l.Items.Add(new MvItemInfo("FlowValue_Value", arg)); }
                        if (ChannelDiffPressureVisible(arg)) { l.Items.Add(new MvItemInfo("PressureValue_Value", arg)); }
                        if (IsDensityVisible(arg)) { l.Items.Add(new MvItemInfo("DensityValue_Value", arg)); }
                        if (StaticPressureVisible(arg)) { l.Items.Add(new MvItemInfo("SensorStaticPressureValue_Value", arg)); }
                        if (IsFlowApplication(arg)) { l.Items.Add(new MvItemInfo("Totalizer1Value_Value", arg)); l.Items.Add(new MvItemInfo("Totalizer2Value_Value", arg)); }
                        l.Items.Add(new MvItemInfo("PA_FB1_Out_Value", arg));
                        l.Items.Add(new MvItemInfo("PA_FB2_Out_Value", arg));
                        l.Items.Add(new MvItemInfo("PA_FB3_Out_Value", arg));
                        l.Items.Add(new MvItemInfo("SensorTemperatureValue_Value", arg));
                        l.Items.Add(new MvItemInfo("ElectronicTemperatureValue_Value", arg));
                    }
                    break;
                // This mirrors the PB branch item for item. Only the FF_ prefixes on the
                // transducer and function block names differ, so changes to one branch usually
                // need the same change in the other.
                case ZalvarenSubDeviceId.BusTypes.ff:
                    {
						// ids.10490: PA[] FB[] AdjustedValue -> in DTM: Sekundärwert 2
						l.Items.Add(new MvItemInfo("FF_TB1_SecondaryValue1_Value", arg));   // ids.10502: PA[] FB[] SecondaryValue 1
						l.Items.Add(new MvItemInfo("FF_TB1_AdjustedValue_Value", arg));     // ids.10490: PA[] FB[] Adjusted -> in DTM: Sekundärwert 2
						l.Items.Add(new MvItemInfo("FF_TB1_PrimaryValue_Value", arg));      // ids.10526: PA[] FB[] PrimaryValue
						if (IsFlowApplication(arg)) { l.Items.Add(new MvItemInfo("FlowValue_Value", arg)); }
                        if (ChannelDiffPressureVisible(arg)) { l.Items.Add(new MvItemInfo("PressureValue_Value", arg)); }
                        if (IsDensityVisible(arg)) { l.Items.Add(new MvItemInfo("DensityValue_Value", arg)); }
                        if (StaticPressureVisible(arg)) { l.Items.Add(new MvItemInfo("SensorStaticPressureValue_Value", arg)); }
                        if (IsFlowApplication(arg)) { l.Items.Add(new MvItemInfo("Totalizer1Value_Value", arg)); l.Items.Add(new MvItemInfo("Totalizer2Value_Value", arg)); }
                        l.Items.Add(new MvItemInfo("FF_FB1_Out_Value", arg));
                        l.Items.Add(new MvItemInfo("FF_FB2_Out_Value", arg));
                        l.Items.Add(new MvItemInfo("FF_FB3_Out_Value", arg));
                        l.Items.Add(new MvItemInfo("SensorTemperatureValue_Value", arg));
                        l.Items.Add(new MvItemInfo("ElectronicTemperatureValue_Value", arg));
                    }
                    break;
            }

            // The shared temperature items close every non-empty list, whatever the bus type.
            return l;
        }

        /// <summary>
        /// Seven fixed entries with contiguous values "0" to "6" and no predicates, so the list is
        /// the same for every device.
        /// </summary>
        [DtmFunction("Skalierung: Liste Skalierungsgröße")]
        [UsedVariables("")]
        [UsedFunctions("")]
        [DDExportableList()]
        public override SelectionList SkalierungMessgroesse(DtmMethodArgument arg)
        {
            SelectionList l = new SelectionList();
            // Value order here matches list position, so the value "3" entry is the fourth item.
            l.Items.AddExt(new SelctionListItem("0", arg.Dictionary.Text("authorA_sId_130128_134710")), null, null);
            l.Items.AddExt(new SelctionListItem("1", arg.Dictionary.Text("2611")), null, null);
            l.Items.AddExt(new SelctionListItem("2", arg.Dictionary.Text("2610")), null, null);
            l.Items.AddExt(new SelctionListItem("3", arg.Dictionary.Text("78")), null, null);
            l.Items.AddExt(new SelctionListItem("4", arg.Dictionary.Text("10144")), null, null);
            l.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("57")), null, null);
            l.Items.AddExt(new SelctionListItem("6", arg.Dictionary.Text("19")), null, null);
            return l;
        }
	}
}
