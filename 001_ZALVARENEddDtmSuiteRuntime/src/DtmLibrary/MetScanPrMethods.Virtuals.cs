using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// The device functions of the MET devices that MetV2Functions overrides, with what a MET
    /// family gets that does not (Plicsmobile2Functions, the MetScanPr devices): a hook it does
    /// not need does nothing, a list it does not declare is empty, a feature it does not declare
    /// is not enabled.
    /// </summary>
    public partial class MetScanPrMethods
    {
        #region Measuring points

        /// <summary>
        /// The measuring point arg.BlockNo is active: its bit (BlockNo - 1) is set in FbList. A
        /// data set without FbList has no active point.
        /// </summary>
        [DtmFunction("Messstelle ist aktiv")]
        [UsedVariables("FbList")]
        [UsedFunctions("")]
        public virtual bool IsMstActive(DtmMethodArgument arg)
        {
            InstanceVariable fbList = arg.Variables.GetVariable("FbList");
            if (fbList == null || arg.BlockNo < 1)
            {
                return false;
            }
            return new ByteArray(fbList.ValueStr).GetBit(arg.BlockNo - 1);
        }

        [DtmFunction("Messstelle aktivieren")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual void ActivateMst(DtmMethodArgument arg)
        {
        }

        [DtmFunction("Messstelle deaktivieren")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual void DeActivateMst(DtmMethodArgument arg)
        {
        }

        [DtmFunction("Ermittelt die Skalierungsmessgröße")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool SetScalingUnitGroupSelMET(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Neue Auswahl des Eingangswerts")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool NewEbValueSel(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Dichte editierbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool FbDensityEnabled(DtmMethodArgument arg)
        {
            return false;
        }

        [DtmFunction("Auswahlliste der Anwendungen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual SelectionList FbApplicationList(DtmMethodArgument arg)
        {
            return new SelectionList();
        }

        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual void PostEditTotalizerEnabled(DtmMethodArgument arg)
        {
        }

        [DtmFunction("")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual void PostEditTotalizer2Enabled(DtmMethodArgument arg)
        {
        }

        #endregion

        #region Outputs

        /// <summary>
        /// The scaled value is offered as relay value; only output types that must not be scaled
        /// (families that know them override this) hide it.
        /// </summary>
        [DtmFunction("Skalierter Wert als Relaiswert wählbar")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual bool RelaisValueScaledVisible(DtmMethodArgument arg)
        {
            return true;
        }

        [DtmFunction("Erzeugt neuen Stromausgangs-AB falls Betriebsart umgeschaltet wurde")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual int NewAbCurrentMode(DtmMethodArgument arg)
        {
            return 0;
        }

        [DtmFunction("Einheiten für Ausgänge ermitteln")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual void ChangeAbUnitValue(DtmMethodArgument arg, int fbNo)
        {
        }

        [DtmFunction("Nachbearbeitung Zwangsumschaltung der Pumpen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual void PostEditAbPumpSwitchingForce(DtmMethodArgument arg)
        {
        }

        #endregion

        #region Device

        /// <summary>
        /// The resets ResetQuestionText asks about. 1 and 6 carry the labels of the MetV2Functions
        /// list, the others the text of their question.
        /// </summary>
        [DtmFunction("Auswahlliste für Reset")]
        [UsedVariables("")]
        [UsedFunctions("ResetQuestionText")]
        public virtual SelectionList ResetAuswahl(DtmMethodArgument arg)
        {
            SelectionList selectionList = new SelectionList();
            foreach (int resetNo in new int[] { 1, 4, 6, 18, 21, 2000, 2001, 2002, 2003, 2004, 2005 })
            {
                string label = resetNo == 1 ? arg.Dictionary.Text("editorB_sId_239") : resetNo == 6 ? arg.Dictionary.Text("editorC_sId_264")
                    : ResetQuestionText("<Reset id=\"" + resetNo + "\" />", arg.Variables, arg.Dictionary, arg.Context);
                selectionList.Items.Add(new SelctionListItem(resetNo, label));
            }
            return selectionList;
        }

        [DtmFunction("PostEdit für HartScanAddrStart")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual void ChangeHartScanAddrStart(DtmMethodArgument arg)
        {
        }

        [DtmFunction("PostEdit für HartScanAddrEnd")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public virtual void ChangeHartScanAddrEnd(DtmMethodArgument arg)
        {
        }

        #endregion
    }
}
