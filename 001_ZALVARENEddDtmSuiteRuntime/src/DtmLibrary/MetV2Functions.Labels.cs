/*
 * Supplies the label, visibility, unit, format and post-edit functions that a device-description
 * runtime calls by name, each receiving a DtmMethodArgument that carries the instance variables,
 * the context, the text dictionary and a block number. Labels are built by passing a dictionary
 * text id and a number derived from BlockNo to Dictionary.Text. Whether a measuring point (FB
 * block) is active is one bit per block in the FbList string variable. IsMstActive and
 * BlockArrayNodeFilter read that bit, and ActivateMst and DeActivateMst write it back. Unit and
 * format helpers follow a TB or AB block to the FB block it names, then read that block's unit
 * selection. The post-edit handlers keep dependent variables consistent after a user edit, such as
 * the HART scan range bounds, the sensor type and unit, and the scaling unit group.
 */
using System;
using Newtonsoft.Json.Linq;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using System.Collections.Generic;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class MetV2Functions : MetScanPrMethods
    {
        /// <summary>
        /// Chooses the number inserted into the input label from the current FB block's
        /// FbSourceBlock: source 16 gives "1", source 17 gives "2", and any other source falls back
        /// to the FB block's own number. For example, BlockNo 3 with source 17 yields the text for
        /// input "2".
        /// </summary>
        [DtmFunction("Label für die Eingänge 1 u. 2")]
        [UsedVariables("FbSourceBlock")]
        [UsedFunctions("")]
        public string FbMwInputStateLabel(DtmMethodArgument arg)
        {
            // The three-argument GetVariable selects the copy of the variable that belongs to the
            // given group ("FB") and block number, not a device-wide value.
            int sourceBlock = arg.Variables.GetVariable("FbSourceBlock", "FB", arg.BlockNo).ValueInt;
            if (sourceBlock == 16)
                return arg.Dictionary.Text("devA_sId_119", "1");
            if (sourceBlock == 17)
                return arg.Dictionary.Text("devA_sId_119", "2");

            // Fallback for sources other than 16 and 17, so the label still carries a number
            // instead of being empty.
            return arg.Dictionary.Text("devA_sId_119", arg.BlockNo.ToString());
        }

        /// <summary>
        /// Turns the AB block number into a one-based index inside one of two block ranges, each
        /// with its own text id. Any other block number returns an empty string.
        /// </summary>
        [DtmFunction("Überschrift für ABs (Relais / Stromausgang")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string AbMwLabel(DtmMethodArgument arg)
        {
            string abMwLabel = "";
            int nameNo = 0;

            switch (arg.BlockNo)
            {
                // Blocks 2–4 map to 1–3 by subtracting 1. For example, BlockNo 4 gives
                // Text("6139", "3").
                case 2:
                case 3:
                case 4:
                    {
                        nameNo = arg.BlockNo - 1;
                        abMwLabel = arg.Dictionary.Text("6139", nameNo.ToString());
                        break;
                    }
                // Blocks 8–13 map to 1–6 by subtracting 7. For example, BlockNo 9 gives
                // Text("4347", "2").
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                    {
                        nameNo = arg.BlockNo - 7;
                        abMwLabel = arg.Dictionary.Text("4347", nameNo.ToString());
                        break;
                    }
            }
            return abMwLabel;
        }

        /// <summary>
        /// Only blocks 11–14 get a label, numbered 1–4 by subtracting 10. For example, BlockNo 13
        /// gives "3". Every other block falls to the default and returns an empty string.
        /// </summary>
        [DtmFunction("Überschrift für Digitale Eingänge")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string EbMwDigitalInputLabel(DtmMethodArgument arg)
        {
            string ebMwLabel = "";
            int nameNo = 0;

            switch (arg.BlockNo)
            {
                case 11:
                case 12:
                case 13:
                case 14:
                    {
                        nameNo = arg.BlockNo - 10;
                        ebMwLabel = arg.Dictionary.Text("sId_69", nameNo.ToString());
                        break;
                    }
                default:
                    break;
            }
            return ebMwLabel;
        }

        /// <summary>
        /// The block number is passed unchanged as the application number, so block 1 labels
        /// application 1.
        /// </summary>
        [DtmFunction("Label für die Anwendung 1 u. 2")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string FbApplicationTypeLabel(DtmMethodArgument arg)
        {
            return arg.Dictionary.Text("DevB_sId_190703_141631", arg.BlockNo.ToString());
        }

        /// <summary>
        /// Each of blocks 1–3 carries two totalizers, and this label names the odd one, 2·BlockNo−1
        /// (block 2 → totalizer 3). FbTotalizer2Label names the even one. Blocks outside 1–3 get an
        /// empty string.
        /// </summary>
        [DtmFunction("Label für die Summenzähler 1, 3 und 5")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string FbTotalizer1Label(DtmMethodArgument arg)
        {
            string txt = "";

            switch (arg.BlockNo)
            {
                case 1:
                    txt = arg.Dictionary.Text("DevB_sId_190710_145343", "1");   // Summenzähler 1
                    break;
                case 2:
                    txt = arg.Dictionary.Text("DevB_sId_190710_145343", "3");   // Summenzähler 3
                    break;
                case 3:
                    txt = arg.Dictionary.Text("DevB_sId_190710_145343", "5");   // Summenzähler 5
                    break;
            }

            return txt;
        }

        /// <summary>
        /// Counterpart for the even totalizer of each block, 2·BlockNo (block 3 → totalizer 6).
        /// Blocks outside 1–3 return an empty string.
        /// </summary>
        [DtmFunction("Label für die Summenzähler 2, 4 und 6")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string FbTotalizer2Label(DtmMethodArgument arg)
        {
            string txt = "";

            switch (arg.BlockNo)
            {
                case 1:
                    txt = arg.Dictionary.Text("DevB_sId_190710_145343", "2");   // Summenzähler 2
                    break;
                case 2:
                    txt = arg.Dictionary.Text("DevB_sId_190710_145343", "4");   // Summenzähler 4
                    break;
                case 3:
                    txt = arg.Dictionary.Text("DevB_sId_190710_145343", "6");   // Summenzähler 6
                    break;
            }

            return txt;
        }

        /// <summary>
        /// The wizard label switches on DeviceTrendAssist_Difference. Zero selects the "maximum
        /// number of values" text and any non-zero value selects the "maximum recording duration"
        /// text, so only one of the two captions is shown.
        /// </summary>
        [DtmFunction("Gerätetrend Assistent: Label für Max. Anzahl Messwerte/Max. Aufzeichnungsdauer")]
        [UsedVariables("TrendModeSel")]
        [UsedFunctions("")]
        public string DeviceTrendAssiMaxRecTimeLabel(DtmMethodArgument arg)
        {
            string text = "";
            if (arg.Variables.GetVariable("DeviceTrendAssist_Difference").ValueInt == 0)
            {
                // MaxAnzahl Messwerte
                text = arg.Dictionary.Text("3862");
            }
            else
            {
                // Max. Aufzeichnungsdauer
                text = arg.Dictionary.Text("devC_sId_293");
            }

            return text;
        }

        /// <summary>
        /// The header info exists only for blocks 1 and 2, mapping to totalizers 1 and 3. Block 3
        /// and higher return an empty string, unlike FbTotalizer1Label.
        /// </summary>
        [DtmFunction("HeaderInfo für die Summenzähler 1 u. 3")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string FbTotalizer1HeaderInfo(DtmMethodArgument arg)
        {
            string txt = "";

            switch (arg.BlockNo)
            {
                case 1:
                    txt = arg.Dictionary.Text("DevB_sId_190710_150810", "1");   // Summenzähler 1
                    break;
                case 2:
                    txt = arg.Dictionary.Text("DevB_sId_190710_150810", "3");   // Summenzähler 3
                    break;
            }

            return txt;
        }

        /// <summary>
        /// Even-numbered counterpart for blocks 1 and 2, mapping to totalizers 2 and 4. Other
        /// blocks return an empty string.
        /// </summary>
        [DtmFunction("HeaderInfo für die Summenzähler 2 u. 4")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string FbTotalizer2HeaderInfo(DtmMethodArgument arg)
        {
            string txt = "";

            switch (arg.BlockNo)
            {
                case 1:
                    txt = arg.Dictionary.Text("DevB_sId_190710_150810", "2");   // Summenzähler 2
                    break;
                case 2:
                    txt = arg.Dictionary.Text("DevB_sId_190710_150810", "4");   // Summenzähler 4
                    break;
            }

            return txt;
        }

        /// <summary>
        /// BlockNo is zero-based here, unlike most functions in this class. Blocks 0–2 map to
        /// trends 1–3, and any other value returns an empty string.
        /// </summary>
        [DtmFunction("Label für Speicherverwaltung")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public string TrendMaxMemoryLabel(DtmMethodArgument arg)
        {
            string txt = "";

            switch (arg.BlockNo)
            {
                case 0:
                    txt = arg.Dictionary.Text("sId_32", "1");   // Anzahl der Messwerte Trend 1
                    break;
                case 1:
                    txt = arg.Dictionary.Text("sId_32", "2");   // Anzahl der Messwerte Trend 2
                    break;
                case 2:
                    txt = arg.Dictionary.Text("sId_32", "3");   // Anzahl der Messwerte Trend 3
                    break;
            }

            return txt;
        }

        /// <summary>
        /// Resolves the display label of a dynamic parameter looked up by name. A non-empty LabelId
        /// is treated as a dictionary id and translated. An empty LabelId falls back to the literal
        /// Label property, which is not translated.
        /// </summary>
        [DtmFunction("Label der dynamischen Parameter")]
        [UsedVariables("")]
        [UsedFunctions("MeasValueList")]
        public override string DynValLabel(DtmMethodArgument arg, string sDynValueId)
        {
            string labelText = "";
            // Any exception raised during the lookup, the property reads or the string casts is
            // swallowed, so the caller receives an empty string instead of an error.
            try
            {
                Parameter parameter = arg.ParameterList.Items.GetItemByName(sDynValueId);
                // The cast to string throws if the property holds a non-string value, which lands
                // in the empty catch below.
                string sLabelId = (string)parameter.GetPropertyValue("LabelId", "", "", arg);

                if (sLabelId == "")
                {
                    sLabelId = (string)parameter.GetPropertyValue("Label", "", "", arg);
                }
                else
                {
                    sLabelId = arg.Dictionary.Text(sLabelId);
                }

                labelText = sLabelId;
            }
            catch
            { }

            return labelText;
        }

        /// <summary>
        /// Visible only while MwSimulationActive is exactly 0. SimulationStopVisible tests the
        /// opposite condition, so for any value exactly one of the start and stop buttons is shown.
        /// </summary>
        [DtmFunction("Sichtbarkeit: Simulation Button Simulation starten")]
        [UsedVariables("")]
        [UsedFunctions("MwSimulationActive")]
        public bool SimulationStartVisible(DtmMethodArgument arg)
        {
            InstanceVariable simAct = arg.Variables.GetVariable("MwSimulationActive");
            if (simAct.ValueInt == 0)
                return true;
            else
                return false;
        }


        /// <summary>
        /// True for any non-zero MwSimulationActive, not only 1, which mirrors the start button's
        /// test for 0.
        /// </summary>
        [DtmFunction("Sichtbarkeit: Simulation Button Simulation beenden")]
        [UsedVariables("")]
        [UsedFunctions("MwSimulationActive")]
        public bool SimulationStopVisible(DtmMethodArgument arg)
        {
            InstanceVariable simAct = arg.Variables.GetVariable("MwSimulationActive");
            if (simAct.ValueInt != 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// The nine DisplayMw{page}{position}Label functions fix the page (1–3) and the position on
        /// that page (1–3), then delegate to DisplayMwLabel. Page 1 positions map to value ids
        /// 18–20.
        /// </summary>
        [DtmFunction("Label für Messwerte auf Seite Messwertanzeige")]
        [UsedVariables("")]
        [UsedFunctions("DisplayMwLabel")]
        public string DisplayMw11Label(DtmMethodArgument arg)
        {
            return DisplayMwLabel(arg, 1, 1);
        }

        [DtmFunction("Label für Messwerte auf Seite Messwertanzeige")]
        [UsedVariables("")]
        [UsedFunctions("DisplayMwLabel")]
        public string DisplayMw12Label(DtmMethodArgument arg)
        {
            return DisplayMwLabel(arg, 1, 2);
        }

        [DtmFunction("Label für Messwerte auf Seite Messwertanzeige")]
        [UsedVariables("")]
        [UsedFunctions("DisplayMwLabel")]
        public string DisplayMw13Label(DtmMethodArgument arg)
        {
            return DisplayMwLabel(arg, 1, 3);
        }

        /// <summary>
        /// Page 2 maps to value ids 21–23 and yields text only when DisplayViews is at least 2.
        /// </summary>
        [DtmFunction("Label für Messwerte auf Seite Messwertanzeige")]
        [UsedVariables("")]
        [UsedFunctions("DisplayMwLabel")]
        public string DisplayMw21Label(DtmMethodArgument arg)
        {
            return DisplayMwLabel(arg, 2, 1);
        }

        [DtmFunction("Label für Messwerte auf Seite Messwertanzeige")]
        [UsedVariables("")]
        [UsedFunctions("DisplayMwLabel")]
        public string DisplayMw22Label(DtmMethodArgument arg)
        {
            return DisplayMwLabel(arg, 2, 2);
        }

        [DtmFunction("Label für Messwerte auf Seite Messwertanzeige")]
        [UsedVariables("")]
        [UsedFunctions("DisplayMwLabel")]
        public string DisplayMw23Label(DtmMethodArgument arg)
        {
            return DisplayMwLabel(arg, 2, 3);
        }

        /// <summary>
        /// Page 3 maps to value ids 24–26 and yields text only when DisplayViews equals 3.
        /// </summary>
        [DtmFunction("Label für Messwerte auf Seite Messwertanzeige")]
        [UsedVariables("")]
        [UsedFunctions("DisplayMwLabel")]
        public string DisplayMw31Label(DtmMethodArgument arg)
        {
            return DisplayMwLabel(arg, 3, 1);
        }

        [DtmFunction("Label für Messwerte auf Seite Messwertanzeige")]
        [UsedVariables("")]
        [UsedFunctions("DisplayMwLabel")]
        public string DisplayMw32Label(DtmMethodArgument arg)
        {
            return DisplayMwLabel(arg, 3, 2);
        }

        [DtmFunction("Label für Messwerte auf Seite Messwertanzeige")]
        [UsedVariables("")]
        [UsedFunctions("DisplayMwLabel")]
        public string DisplayMw33Label(DtmMethodArgument arg)
        {
            return DisplayMwLabel(arg, 3, 3);
        }


        /// <summary>
        /// Converts page and position into a consecutive value id: page 1 adds 17, page 2 adds 20
        /// and page 3 adds 23. For example, page 2 position 3 gives 23. Pages hidden by
        /// DisplayViews, and any mwPage outside 1–3, return an empty string.
        /// </summary>
        [DtmFunction("Label für Messwerte auf Seite Messwertanzeige")]
        [UsedVariables("DisplayViews")]
        [UsedFunctions("DisplayMwPageNoLabel")]
        private string DisplayMwLabel(DtmMethodArgument arg, int mwPage, int mwPageNo)
        {
            string txt = "";

            switch (mwPage)
            {
                case 1:
                    {
                        txt = DisplayMwPageNoLabel(arg, 17 + mwPageNo);
                        break;
                    }
                case 2:
                    {
                        int displayViews = arg.Variables.GetVariable("DisplayViews").ValueInt;
                        // With DisplayViews 1 only page 1 is filled. Values 2 and 3 both enable
                        // page 2.
                        if (displayViews >= 2)
                        {
                            txt = DisplayMwPageNoLabel(arg, 20 + mwPageNo);
                        }
                        break;
                    }
                case 3:
                    {
                        int displayViews = arg.Variables.GetVariable("DisplayViews").ValueInt;

                        // Page 3 needs exactly 3. Values above 3 would hide page 3 while page 2
                        // stays visible.
                        if (displayViews == 3)
                        {
                            txt = DisplayMwPageNoLabel(arg, 23 + mwPageNo);
                        }
                        break;
                    }
            }

            return txt;
        }

        [DtmFunction("Label für Messwerte auf Seite Messwertanzeige")]
        [UsedVariables("")]
        [UsedFunctions("")]
        private string DisplayMwPageNoLabel(DtmMethodArgument arg, int mwId)
        {
            string txt = "";

            // The value-type selection must be read first, because the measured-variables list
            // below is built from it.
            int selVal = arg.Variables.GetVariable("DisplayViewAb" + mwId.ToString() + "ValueSelection").ValueInt;
            // The loop does not stop at a match, so if several items share the selected NumValue,
            // the last one's label is kept. If none match, the first part stays empty.
            foreach (SelctionListItem item in DisplayViewSelectionList(arg).Items)
            {
                if (item.NumValue == selVal)
                {
                    txt = item.Label;
                }
            }
            // The separator is appended unconditionally, so the result is at least ": " even when
            // neither selection matches.
            txt += ": ";

            int selMv = arg.Variables.GetVariable("DisplayViewAb" + mwId.ToString() + "MeasuredVariables").ValueInt;
            SelectionList list = DisplayViewMeasuredVariablesList(arg, selVal);
            // Unlike the first loop, every matching item's label is appended, so duplicate
            // NumValues would concatenate labels.
            foreach (SelctionListItem item in list.Items)
            {
                if ((item as SelctionListItem).NumValue == selMv)
                {
                    txt += item.Label;
                }
            }

            return txt;
        }

        /// <summary>
        /// Block n is active when bit n−1 of FbList is set, so block 1 corresponds to bit 0. The
        /// bit index assumes BlockNo is one-based.
        /// </summary>
        [DtmFunction("Messstelle ist aktiv")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool IsMstActive(DtmMethodArgument arg)
        {
            int blockNo = arg.BlockNo;
            ByteArray fbList = new ByteArray(arg.Variables.GetVariable("FbList").ValueStr);

            return fbList.GetBit(blockNo - 1);
        }

        /// <summary>
        /// Ignores the caller's BlockNo and asks about block 1. The new argument reuses the
        /// variables, context and dictionary but is created with the four-argument constructor,
        /// which does not pass a ParameterList.
        /// </summary>
        [DtmFunction("Messstelle 1 ist aktiv")]
        [UsedVariables("")]
        [UsedFunctions("IsMstActive")]
        public virtual bool IsMst1Active(DtmMethodArgument arg)
        {
            int blockNo = 1;
            DtmMethodArgument newArg = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, blockNo);
            return IsMstActive(newArg);
        }

        /// <summary>
        /// Same as IsMst1Active, but for block 2.
        /// </summary>
        [DtmFunction("Messstelle 2 ist aktiv")]
        [UsedVariables("")]
        [UsedFunctions("IsMstActive")]
        public virtual bool IsMst2Active(DtmMethodArgument arg)
        {
            int blockNo = 2;
            DtmMethodArgument newArg = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, blockNo);
            return IsMstActive(newArg);
        }
        /// <summary>
        /// Same as IsMst1Active, but for block 3.
        /// </summary>
        [DtmFunction("Messstelle 3 ist aktiv")]
        [UsedVariables("")]
        [UsedFunctions("IsMstActive")]
        public virtual bool IsMst3Active(DtmMethodArgument arg)
        {
            int blockNo = 3;
            DtmMethodArgument newArg = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, blockNo);
            return IsMstActive(newArg);
        }

        /// <summary>
        /// Sets the current block's bit in FbList, but only for the six device type ids listed. For
        /// any other device type the call does nothing.
        /// </summary>
        [DtmFunction("Messstelle aktivieren")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override void ActivateMst(DtmMethodArgument arg)
        {
            int blockNo = arg.BlockNo;
            ByteArray fbList;

            string deviceTypeId = arg.Context.DeviceTypeId;
            if (deviceTypeId == "162140" || deviceTypeId == "162160" || deviceTypeId == "162340" || deviceTypeId == "162360" ||
                deviceTypeId == "162840" || deviceTypeId == "162860")
            {
                fbList = new ByteArray(arg.Variables.GetVariable("FbList").ValueStr);
                // The bit is written and the variable is marked offline-changed only on a real
                // transition from inactive to active. Activating an already active block leaves
                // FbList untouched.
                if (!fbList.GetBit(blockNo - 1))  //Aktivierung nur wenn Messstelle bisher nicht aktiv war
                {
                    fbList.SetBit(blockNo - 1, true);
                    // The modified ByteArray is serialized back through StringValue. Until this
                    // assignment the change exists only in the local copy.
                    arg.Variables.GetVariable("FbList").ValueStr = fbList.StringValue;
                    arg.Variables.GetVariable("FbList").SetOfflineChanged();
                }
            }
        }

        /// <summary>
        /// The parameterless entry point always uses the offline-value path.
        /// </summary>
        [DtmFunction("Messstelle deaktivieren")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override void DeActivateMst(DtmMethodArgument arg)
        {
            DeActivateMst(arg, true);
        }

        /// <summary>
        /// Clears the block's FbList bit for the listed device types and then resets the block's
        /// source type to 255, which is done for every device type. The flag chooses whether the
        /// reset goes through SetOfflineValue or through a direct ValueInt assignment.
        /// </summary>
        public void DeActivateMst(DtmMethodArgument arg, bool setOfflineChanged)
        {
            ByteArray fbList;
            int blockNo = arg.BlockNo;

            string deviceTypeId = arg.Context.DeviceTypeId;
            if (deviceTypeId == "162140" || deviceTypeId == "162160" || deviceTypeId == "162340" || deviceTypeId == "162360" ||
                deviceTypeId == "162840" || deviceTypeId == "162860")
            {
                fbList = new ByteArray(arg.Variables.GetVariable("FbList").ValueStr);
                // The bit is cleared, and the variable marked changed, only if the block was
                // active. Clearing an inactive block skips this part but still resets the source
                // type below.
                if (fbList.GetBit(blockNo - 1))   //Deaktivierung nur wenn Messstelle bisher auch aktiv war
                {
                    fbList.SetBit(blockNo - 1, false);
                    arg.Variables.GetVariable("FbList").ValueStr = fbList.StringValue;
                    arg.Variables.GetVariable("FbList").SetOfflineChanged();
                }
            }
            if (setOfflineChanged == true)
            {
                // Block 3 is the only block whose second source type, FbSourceType2, is reset as
                // well.
                arg.Variables.GetVariable("FbSourceType", "FB", blockNo).SetOfflineValue(255);      // undefined
                if (blockNo == 3)
                    arg.Variables.GetVariable("FbSourceType2", "FB", blockNo).SetOfflineValue(255);      // undefined

            }
            else
            {
                // Wird aufgerufen wenn durch Dtm-Up/Download das Gerät in einen neuen Zustand kommt.
                // In diesem Fall kann nicht mehr der Offlinewert verändert werden, da der  Onlinewert integriert worden ist und Offline-Werte nicht mehr ändert werden dürfen.
                arg.Variables.GetVariable("FbSourceType", "FB", blockNo).ValueInt = 255;      // undefined
                if (blockNo == 3)
                    arg.Variables.GetVariable("FbSourceType2", "FB", blockNo).ValueInt = 255;      // undefined
            }
        }

        /// <summary>
        /// For each FB block from 1 to MaxFbCount that has FbScalingUnitSel, finds which unit group
        /// (0–10) contains the selected scaling unit and stores that group in
        /// FbScalingUnitGroupSel. Blocks without the variable are skipped, and the method always
        /// returns true.
        /// </summary>
        [DtmFunction("Ermittelt die Skalierungsmessgröße")]
        [UsedVariables("MaxFbCount,FbScalingUnitSel,FbScalingUnitGroupSel")]
        [UsedFunctions("")]
        public override bool SetScalingUnitGroupSelMET(DtmMethodArgument arg)
        {
            int fbScalingUnitSel = 0;
            int fbScalingUnitGroupSel = 0;

            int maxBlockCount = arg.Variables.GetVariable("MaxFbCount").ValueInt;
            // Block ids are one-based and inclusive of MaxFbCount. With MaxFbCount 0 no block is
            // processed.
            for (int Id = 1; Id <= maxBlockCount; Id++)
            {
                //prüfen ob Index verfügbar ist
                if (arg.Variables.GetVariable("FbScalingUnitSel", "FB", Id) != null)
                {
                    fbScalingUnitSel = arg.Variables.GetVariable("FbScalingUnitSel", "FB", Id).ValueInt;

                    SelectionList list = new SelectionList();
                    // All 11 groups are tried without stopping at a match, so if a unit appears in
                    // several groups the highest matching index wins. If it appears in none, the
                    // group stays 0. For example, a unit listed only in group 4 yields 4.
                    for (int index = 0; index < 11; index++)
                    {
                        // The new argument carries block Id, so FbScalingUnitList is called for
                        // the block being examined rather than for arg.BlockNo.
                        DtmMethodArgument newArg = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, Id);

                        // The group index is written into the block's variable before
                        // FbScalingUnitList is called for it. The value left here after the loop
                        // is overwritten below.
                        arg.Variables.GetVariable("FbScalingUnitGroupSel", "FB", Id).ValueInt = index;
                        list = FbScalingUnitList(newArg);

                        for (int i = 0; i < list.Items.Count; i++)
                        {
                            if (fbScalingUnitSel == list.Items[i].NumValue)
                            {
                                fbScalingUnitGroupSel = index;
                            }
                        }
                    }
                    InstanceVariable var;
                    var = arg.Variables.GetVariable("FbScalingUnitGroupSel", "FB", Id);
                    var.ValueInt = fbScalingUnitGroupSel;

                    // Setting the status to allDataLoaded and Modified to 0 records the computed
                    // group as loaded data rather than as a pending user edit.
                    var.Status = InstanceVariables.InstanceDataStatusTypes.allDataLoaded;
                    var.Modified = 0;
                }
            }
            return true;
        }

        /// <summary>
        /// When the selected scaling unit code equals UserDefinedUnitNo, the block's free-text unit
        /// is returned. Otherwise the unit list's text for that code is returned.
        /// </summary>
        [DtmFunction("Einheit für Skalierung 0%/100% ermitteln")]
        [UsedVariables("FbScalingUnitSel, FbScalingUserDefinedUnit")]
        [UsedFunctions("")]
        public string FbScalingUnit(DtmMethodArgument arg)
        {
            if (arg.Variables.GetVariable("FbScalingUnitSel", "FB", arg.BlockNo).ValueInt == UserDefinedUnitNo)
            {
                return arg.Variables.GetVariable("FbScalingUserDefinedUnit", "FB", arg.BlockNo).ValueStr;
            }
            else
            {
                return GetUnitList(arg).Unit(arg.Variables.GetVariable("FbScalingUnitSel", "FB", arg.BlockNo).ValueInt);
            }
        }

        /// <summary>
        /// For a user-defined unit, the text is taken from the FB block named by this AB's
        /// AbSourceBlock. For example, AB block 8 with AbSourceBlock 2 returns
        /// FbScalingUserDefinedUnit of FB block 2.
        /// </summary>
        [DtmFunction("Einheit für Relaisschaltpunkte ermitteln")]
        [UsedVariables("AbUnitSel, AbSourceBlock, FbScalingUserDefinedUnit,")]
        [UsedFunctions("")]
        public string AbThresholdUnit(DtmMethodArgument arg)
        {
            if (arg.Variables.GetVariable("AbUnitSel", "AB", arg.BlockNo).ValueInt == UserDefinedUnitNo)
            {
                int sourceBlock = arg.Variables.GetVariable("AbSourceBlock", "AB", arg.BlockNo).ValueInt;
                return arg.Variables.GetVariable("FbScalingUserDefinedUnit", "FB", sourceBlock).ValueStr;
            }
            else
            {
                return GetUnitList(arg).Unit(arg.Variables.GetVariable("AbUnitSel", "AB", arg.BlockNo).ValueInt);
            }
        }

        /// <summary>
        /// Walks the AB block numbers from PumpRelaisAbList in order and returns the unit of the
        /// first one whose relay mode is 15 or 17. If none match, it returns 57, the same code
        /// DeviceTrendUnitCode uses for °C.
        /// </summary>
        [DtmFunction("Einheit für die Schaltpunkte der lokalen Parameter")]
        [UsedVariables("AbRelaisModeSel,AbUnitSel")]
        [UsedFunctions("")]
        public int AbThresholdLocalUnitCode(DtmMethodArgument arg)
        {
            int[] isList = MetAssistentV2Functions.PumpRelaisAbList(arg);
            for (int i = 0; i < isList.Length; i++)
            {
                // 15 == PumpedSuction
                // 17 == PumpPressure
                if (arg.Variables.GetVariable("AbRelaisModeSel", "AB", isList[i]).ValueInt == 15 || arg.Variables.GetVariable("AbRelaisModeSel", "AB", isList[i]).ValueInt == 17)
                {
                    return arg.Variables.GetVariable("AbUnitSel", "AB", isList[i]).ValueInt;
                }
            }
            return 57;
        }

        /// <summary>
        /// Follows the TB block's TrendSourceBlock to an FB block, then chooses which of that
        /// block's unit variables applies according to TrendValueSel. Temperatures return 57. The
        /// runtime selections 4–6 and any unlisted selection return 0.
        /// </summary>
        [DtmFunction("Gerätetrend Assistent: Einheit der ausgewählten Messstelle u. Messwerts ermitteln")]
        [UsedVariables("TrendSourceBlock,TrendValueSel,FbUnitSel,FbScalingUnitSel,FbTotalizerUnitSel,FbTotalizer2UnitSel")]
        [UsedFunctions("")]
        public int DeviceTrendUnitCode(DtmMethodArgument arg)
        {
            // A result of 0 means no unit; it is kept for the text-valued runtime selections and
            // for unlisted selections.
            int unitCode = 0;
            int trendBlockNo = arg.BlockNo;
            int sourceBlock = arg.Variables.GetVariable("TrendSourceBlock", "TB", trendBlockNo).ValueInt;

            switch (arg.Variables.GetVariable("TrendValueSel", "TB", trendBlockNo).ValueInt)
            {
                case 0: //FbMeasValue1Sel
                case 7: //FbMeasValue1ActSel
                    unitCode = arg.Variables.GetVariable("FbUnitSel", "FB", sourceBlock).ValueInt;
                    break;
                case 1: //TempElectronicsSel
                case 2: //TempSensorSel
                    unitCode = 57; // °C
                    break;
                case 3: //FbScalingMeasValueSel
                    unitCode = arg.Variables.GetVariable("FbScalingUnitSel", "FB", sourceBlock).ValueInt;
                    break;
                case 19: //FbMeasTotalizer
                    unitCode = arg.Variables.GetVariable("FbTotalizerUnitSel", "FB", sourceBlock).ValueInt;
                    break;
                case 20: //FbMeasTotalizer2
                    unitCode = arg.Variables.GetVariable("FbTotalizer2UnitSel", "FB", sourceBlock).ValueInt;
                    break;
                case 4: //Runtime1
                    // Text
                    break;
                case 5: //Runtime2
                    // Text
                    break;
                case 6: //Runtime3
                    // Text
                    break;
            }

            return unitCode;
        }

        /// <summary>
        /// Uses the same dispatch as DeviceTrendUnitCode, but turns the unit code into a display
        /// format through FormatInfo. Temperatures use a fixed format of 2.
        /// </summary>
        [DtmFunction("Gerätetrend Assistent: Format des ausgewählten Messwerts ermitteln")]
        [UsedVariables("TrendSourceBlock,TrendValueSel,FbUnitSel,FbScalingUnitSel,FbTotalizerUnitSel,FbTotalizer2UnitSel")]
        [UsedFunctions("formatInfo")]
        public override int TrendValueFormat(DtmMethodArgument arg)
        {
            // A format of 3 is the fallback for the runtime selections and for any unlisted
            // TrendValueSel.
            int frmt = 3;
            int trendBlockNo = arg.BlockNo;
            int sourceBlock = arg.Variables.GetVariable("TrendSourceBlock", "TB", trendBlockNo).ValueInt;

            switch (arg.Variables.GetVariable("TrendValueSel", "TB", trendBlockNo).ValueInt)
            {
                case 0: //FbMeasValue1Sel
                case 7: //FbMeasValue1ActSel
                    frmt = FormatInfo(arg, arg.Variables.GetVariable("FbUnitSel", "FB", sourceBlock).ValueInt);
                    break;
                case 1: //TempElectronicsSel
                case 2: //TempSensorSel
                    frmt = 2;
                    break;
                case 3: //FbScalingMeasValueSel
                    frmt = FormatInfo(arg, arg.Variables.GetVariable("FbScalingUnitSel", "FB", sourceBlock).ValueInt);
                    break;
                case 19: //FbMeasTotalizer
                    frmt = FormatInfo(arg, arg.Variables.GetVariable("FbTotalizerUnitSel", "FB", sourceBlock).ValueInt);
                    break;
                case 20: //FbMeasTotalizer2
                    frmt = FormatInfo(arg, arg.Variables.GetVariable("FbTotalizer2UnitSel", "FB", sourceBlock).ValueInt);
                    break;
                case 4: //Runtime1
                    // Text
                    break;
                case 5: //Runtime2
                    // Text
                    break;
                case 6: //Runtime3
                    // Text
                    break;
            }

            return frmt;
        }


        /// <summary>
        /// Returns the format for the device-wide SimulationUnit code, with no block lookup.
        /// </summary>
        [DtmFunction("Simulation: Formatierung des Simulationswertes")]
        [UsedVariables("SimulationUnit")]
        [UsedFunctions("formatInfo")]
        public int SimulationFormat(DtmMethodArgument arg)
        {
            return FormatInfo(arg, arg.Variables.GetVariable("SimulationUnit").ValueInt);
        }

        /// <summary>
        /// Returns the format for the device-wide OverpressureUnit code.
        /// </summary>
        [DtmFunction("Druckbeaufschlagter Behälter: Einheit für Überdruck")]
        [UsedVariables("OverpressureUnit")]
        [UsedFunctions("formatInfo")]
        public int OverpressureFormatInfo(DtmMethodArgument arg)
        {
            return FormatInfo(arg, arg.Variables.GetVariable("OverpressureUnit").ValueInt);
        }


        //Baumknotenfilter für verschiedene Blöcke in der Baumstruktur

        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public override bool BlockArrayNodeFilter(int blockNo, string blockType, string blockPhys, InstanceVariables devData, int parentBlockNo, DtmContext context)
        {
            // Starts hidden, so any blockType other than AB, PB, FB and TB is never shown.
            bool devBlockActive = false;
            InstanceVariable sourceBlockVar, typeVar, trendActiveVar;
            int sourceType;

            switch (blockType)
            {
                case "AB":
                    {
                        // AB sollen nur angezeigt werden, wenn sie einer aktivierten Messtelle zugeordnet sind
                        sourceBlockVar = devData.GetVariable("AbSourceBlock", "AB", blockNo);
                        // Both variables must exist and AbSourceBlock must equal the parent node's
                        // block number as text. Otherwise the AB node stays hidden whatever its
                        // type.
                        typeVar = devData.GetVariable("AbType", "AB", blockNo);

                        if (!devBlockActive && sourceBlockVar != null && typeVar != null && sourceBlockVar.ValueStr == parentBlockNo.ToString())
                        {
                            // AbType is parsed from its string value, so text that is not an
                            // integer makes Int32.Parse throw.
                            sourceType = Int32.Parse(typeVar.ValueStr);
                            // Each physical kind accepts only certain AbType values: relais
                            // accepts 1, 13 or 8, current accepts 3 or 10, and dis accepts 5. For
                            // example, a relais node with AbType 3 stays hidden.
                            switch (blockPhys)
                            {
                                case "relais":
                                    if ((sourceType == 1) || (sourceType == 13) || (sourceType == 8))
                                    {
                                        devBlockActive = true;
                                    }
                                    break;

                                case "current":
                                    if ((sourceType == 3) || (sourceType == 10))
                                    {
                                        devBlockActive = true;
                                    }
                                    break;

                                case "dis":
                                    if (sourceType == 5)
                                    {
                                        devBlockActive = true;
                                    }
                                    break;
                                default:
                                    // Bei unbekannten Bloecken wird bloc immer angezeigt.
                                    devBlockActive = true;
                                    break;
                            }
                        }
                        break;
                    }

                case "PB":
                    {
                        // PB sollen nur angezeigt werden, wenn sie einer aktivierten Messtelle zugeordnet sind
                        sourceBlockVar = devData.GetVariable("PbSourceBlock", "PB", blockNo);

                        // A PB node is shown only under the FB node whose number matches its
                        // PbSourceBlock text.
                        if (sourceBlockVar != null && sourceBlockVar.ValueStr == parentBlockNo.ToString())
                        {
                            devBlockActive = true;
                        }
                        break;
                    }

                case "FB":
                    {
                        // FB soll nur angezeigt werden, wenn er aktiviert ist
                        ByteArray fbList = new ByteArray(devData.GetVariable("FbList").ValueStr);
                        // Uses the same FbList bit mapping as IsMstActive (block n → bit n−1), so
                        // the tree and the activation checks agree.
                        devBlockActive = fbList.GetBit(blockNo - 1);
                        break;
                    }

                case "TB":
                    {
                        // TB soll nur angezeigt werden, wenn er aktiviert ist
                        trendActiveVar = devData.GetVariable("TrendActive", "TB", blockNo);
                        // Only a TrendActive value of exactly 1 shows the node. A missing variable
                        // or any other value hides it.
                        if (trendActiveVar != null && trendActiveVar.ValueInt == 1)
                        {
                            devBlockActive = true;
                        }
                        break;
                    }
            }
            return devBlockActive;
        }

        //Anlegen der neuen Statusvariablen im Block
        //Hinzufügen neuer Variablen ist erlaubt, aber man muss von dem Status DataLoaded in den Status DataOffline wechseln
        public override void UpdateBlockConfig(DtmContext context, InstanceVariables devData, Parameters parList)
        {
            // neue vorhandenen Blöcke ändern
            for (int blockNo = 1; blockNo <= devData.GetVariable("MaxFbCount").ValueInt; blockNo++)
            {
                // Looks up the FB block by its number as text. Numbers up to MaxFbCount with no
                // such block are skipped.
                Block block = devData.Groups.GetItemByType("FB").Blocks.GetItemByName(blockNo.ToString());

                if (block != null)
                {
                    string _var = "FbMwMstStateReasonTexte";
                    // Each variable is added only when absent, so repeated calls do not create
                    // duplicates and leave existing values alone.
                    if (block.Variables.GetItemByID(_var) == null)
                        block.Variables.Add(new InstanceVariable(_var, InstanceVariables.InstanceDataTypes.Ascii));

                    _var = "FbMwMstStateRemovalTexte";
                    if (block.Variables.GetItemByID(_var) == null)
                        block.Variables.Add(new InstanceVariable(_var, InstanceVariables.InstanceDataTypes.Ascii));
                }
            }
        }

        /// <summary>
        /// After the end address is edited, an end below the start pulls the start down to match,
        /// keeping start ≤ end. For example, start 5 and end 3 gives start 3. Only the changed
        /// start is marked offline-changed.
        /// </summary>
        [DtmFunction("PostEdit für HartScanAddrEnd")]
        [UsedVariables("HartScanAddrEnd,HartScanAddrStart")]
        [UsedFunctions("")]
        public override void ChangeHartScanAddrEnd(DtmMethodArgument arg)
        {
            if (arg.Variables.GetVariable("HartScanAddrEnd").ValueInt < arg.Variables.GetVariable("HartScanAddrStart").ValueInt)
            {
                arg.Variables.GetVariable("HartScanAddrStart").ValueInt = arg.Variables.GetVariable("HartScanAddrEnd").ValueInt;
                arg.Variables.GetVariable("HartScanAddrStart").SetOfflineChanged();
            }
        }

        /// <summary>
        /// After the start address is edited, a start above the end pushes the end up to match. For
        /// example, start 7 and end 4 gives end 7. Equal values are left unchanged.
        /// </summary>
        [DtmFunction("PostEdit für HartScanAddrStart")]
        [UsedVariables("HartScanAddrEnd,HartScanAddrStart")]
        [UsedFunctions("")]
        public override void ChangeHartScanAddrStart(DtmMethodArgument arg)
        {
            if (arg.Variables.GetVariable("HartScanAddrEnd").ValueInt < arg.Variables.GetVariable("HartScanAddrStart").ValueInt)
            {
                arg.Variables.GetVariable("HartScanAddrEnd").ValueInt = arg.Variables.GetVariable("HartScanAddrStart").ValueInt;
                arg.Variables.GetVariable("HartScanAddrEnd").SetOfflineChanged();
            }
        }

        /// <summary>
        /// Rebuilds the application setup each time the page is left. It deletes the application,
        /// sets FB block 1's application type to 1, applies that application's defaults, and does
        /// the same with type 1 for block 2 when IsApplication2Visible allows it.
        /// </summary>
        [DtmFunction("Beim Beenden der Seite anhand der Auswahl die Messstellen aktivieren")]
        [UsedVariables("FbApplicationType")]
        [UsedFunctions("DeleteApplication,IsApplication2Visible,SetNewApplicationToDefault")]
        public void PostEditConfigurationMet8xx(DtmMethodArgument arg)
        {
            // MST 1

            // bei jedem beenden der Seite wird die Anwendung gelöscht !
            DeleteApplication(arg, true);

            //wir starten immer mit der ersten Anwendung
            int blockNo = 1;
            // The type is written before the defaults are applied, and the line below reads it
            // back, so SetNewApplicationToDefault receives 1.
            arg.Variables.GetVariable("FbApplicationType", "FB", blockNo).ValueInt = 1;
            // This argument is built with the five-argument constructor so the ParameterList is
            // passed on, unlike the IsMst*Active helpers.
            DtmMethodArgument newArg = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, blockNo, arg.ParameterList);
            SetNewApplicationToDefault(newArg, arg.Variables.GetVariable("FbApplicationType", "FB", 1).ValueInt);

            // MST 2 nur einkanalige Geräte
            if (IsApplication2Visible(arg) == true)
            {
                blockNo = 2;
                newArg = new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, blockNo, arg.ParameterList);
                SetNewApplicationToDefault(newArg, 1);
            }

        }

        [DtmFunction("Nach dem ändern des Sensortyps muss die Defaulteinheit gesetzt werden")]
        [UsedVariables("FbUnitSel,EbUnitSel,FbAdjustFormat")]
        [UsedFunctions("EbNofromFbBlockNo,SetMstDefaultValuesMetV2")]
        public void PostEditFbSensorType(DtmMethodArgument arg)
        {
            // Block defaults are applied first, so the unit and format written below take
            // precedence over anything it sets for the same variables.
            BlockBuilder.SetMstDefaultValuesMetV2(arg.BlockNo, arg.Variables);

            // The EB block belonging to this FB block is resolved once and reused for reading the
            // EB unit and for the second-channel copy.
            int ebNo = EbNofromFbBlockNo(arg);
            int fbNo = arg.BlockNo;

            // Pressure sensors get unit code 45 for the FB. Other sensors take the EB block's unit
            // and a format derived from it with FormatInfo and a third argument of 3.
            if (IsSensorTypePressure(arg))
            {
                // Drucksensoreinheiten
                // bar
                // -> die defaulteinheit des jeweiligen SensorTypes wird durch die Voransicht gesetzt
                // hier wird nur auf bar gesetzt
                arg.Variables.GetVariable("FbUnitSel", "FB", arg.BlockNo).SetOfflineValue(45); // Einheit bar
            }
            else
            {
                arg.Variables.GetVariable("FbUnitSel", "FB", fbNo).SetOfflineValue(arg.Variables.GetVariable("EbUnitSel", "EB", ebNo).ValueInt);

                // Skala als Einheit gewählt
                // setzt die eingestellte Formatierung entsprechend
                // weiter ist dann der Benutzer verantwortlich, die Skalierungswerte und den AdjustFormat passend einzugeben
                arg.Variables.GetVariable("FbAdjustFormat", "FB", fbNo).SetOfflineValue(FormatInfo(arg, arg.Variables.GetVariable("EbUnitSel", "EB", ebNo).ValueInt, 3));
            }

            // bei einkanigen 8xx wird bei Assistentennutzung dem zweiten wert der SensorTypes des ersten Wertes zugewiesen
            if (arg.AssistantMode && IsTwoChannelOneSensorApp(arg))
            {
                // In assistant mode, for a two-channel one-sensor application, FB block 2 copies
                // block 1's sensor type directly and receives the EB unit through SetOfflineValue.
                // This happens even when the pressure branch set bar for the current block.
                arg.Variables.GetVariable("FbSensorType", "FB", 2).ValueInt = arg.Variables.GetVariable("FbSensorType", "FB", 1).ValueInt;
                arg.Variables.GetVariable("FbUnitSel", "FB", 2).SetOfflineValue(arg.Variables.GetVariable("EbUnitSel", "EB", ebNo).ValueInt);
            }
        }

        /// <summary>
        /// Unless the group is 10, switching the scaling unit group selects the first unit of the
        /// new group's list, which requires that list to be non-empty. Group 10 keeps the current
        /// unit. ChangeSkalUnit runs in both cases.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("FbScalingUnitGroupSel,FbScalingUnitSel")]
        [UsedFunctions("FbScalingUnitList")]
        public void PostEditFbScalingUnitGroup(DtmMethodArgument arg)
        {
            SelectionList scalingUnitList = FbScalingUnitList(arg);
            if (arg.Variables.GetVariable("FbScalingUnitGroupSel", "FB", arg.BlockNo).ValueInt != 10) //10 = Count
            {
                arg.Variables.GetVariable("FbScalingUnitSel", "FB", arg.BlockNo).ValueInt = scalingUnitList.Items[0].NumValue;
                arg.Variables.GetVariable("FbScalingUnitSel", "FB", arg.BlockNo).SetOfflineChanged();
            }

            ChangeSkalUnit(arg); // FbScalingUnitSel  PostEdit: CheckEbRange
        }

        /// <summary>
        /// Uses arg.BlockNo directly as the EB block number, without EbNofromFbBlockNo, and asks
        /// FormatInfo for the format with a third argument of 3.
        /// </summary>
        [DtmFunction("")]
        [UsedVariables("EbUnitSel")]
        [UsedFunctions("")]
        public int FormatInfoEbRange(DtmMethodArgument arg)
        {
            return FormatInfo(arg, arg.Variables.GetVariable("EbUnitSel", "EB", arg.BlockNo).ValueInt, 3);
        }

        /// <summary>
        /// Copies the EB sensor type selection from the EB block mapped to this FB block into the
        /// FB's FbSensorType. It then resets that EB block's EbValueSel to 0, so the first measured
        /// value is selected.
        /// </summary>
        [DtmFunction("Nach ändern des EbSensorTypes muss auch FbSensorType nachgezogen werden")]
        [UsedVariables("FbSensorType,EbSensorTypeSel")]
        [UsedFunctions("")]
        public void PostEditEbSensorTypeSel(DtmMethodArgument arg)
        {
            int ebNo = EbNofromFbBlockNo(arg);
            arg.Variables.GetVariable("FbSensorType", "FB", arg.BlockNo).SetOfflineValue(arg.Variables.GetVariable("EbSensorTypeSel", "EB", ebNo).ValueInt);
            // um den Bereichsfehler zu vermeiden, wird der Sensortypwechsel unterdrückt
            // -> wird bei Auswahl des Sensortypes auch gemacht
            arg.Variables.GetVariable("EbValueSel", "EB", ebNo).SetOfflineValue(0); // erster Messwert aktiv
        }
    }
}
