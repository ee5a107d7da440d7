using System;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Rules of the Plics family that its lists, simulation fields and post-edit methods share.
    /// </summary>
    public partial class PlicsMethods : DtmMethodsBase
    {
        /// <summary>
        /// Füllhöhe bei Drucksensoren nur anzeigen wenn Längeneinheit ausgewählt wurde: true when
        /// DeviceUnit holds a length unit (HART or PB/FF code), so the measured value is a level
        /// and not a pressure.
        /// </summary>
        [DtmFunction("Füllhöhe nur bei Längeneinheit anzeigen")]
        [UsedVariables("DeviceUnit")]
        [UsedFunctions("")]
        public static bool LevelValueVisible(InstanceVariables devData)
        {
            InstanceVariable unit = devData.GetVariable("DeviceUnit");
            if (unit == null)
            {
                return false;
            }
            UnitConversionTable.Entry e = UnitConversionTable.Find(unit.ValueInt, false) ?? UnitConversionTable.Find(unit.ValueInt, true);
            return e != null && e.Kind == UnitConversionTable.Quantity.Length;
        }

        /// <summary>
        /// Text id of the primary value of a differential pressure device: flow (Q) where the
        /// flow application uses a flow linearisation, the linearised level in percent otherwise.
        /// This is the Q/lin rule of SimulationBarDifQVisible.
        /// </summary>
        [DtmFunction("Text-Id für den Primärwert bei Differenzdruck")]
        [UsedVariables("ApplicationType,LinearisationTypeSel")]
        [UsedFunctions("SimulationBarDifQVisible")]
        public string GetDIFLabelIdPrimaryValue(DtmMethodArgument arg)
        {
            return SimulationBarDifQVisible(arg) ? "editor1_sId_114" : "editor1_sId_128";
        }

        [DtmFunction("Differenzdruck-Gerät")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool IsDifferenceMeasurement(DtmMethodArgument arg)
        {
            return new ZalvarenSubDeviceId(arg.Context.DeviceTypeId).MeasType == ZalvarenSubDeviceId.MeasuringTypes.barDif;
        }

        /// <summary>
        /// Keeps the current output characteristic (CurrentModeSel) within the ones that
        /// StromausgangKennlinie offers for the present application and linearisation: a value
        /// no longer offered is set to the first one offered.
        /// </summary>
        [DtmFunction("Stromausgangskennlinie an Linearisierung anpassen")]
        [UsedVariables("CurrentModeSel")]
        [UsedFunctions("StromausgangKennlinie")]
        public void PostEditCurrentModeSel(DtmMethodArgument arg)
        {
            SelectionList offered = StromausgangKennlinie(arg);
            InstanceVariable mode = arg.Variables.GetVariable("CurrentModeSel");
            if (mode == null || offered.Items.Count == 0 || offered.Items.GetItemByName(mode.ValueStr) != null)
            {
                return;
            }
            mode.ValueStr = offered.Items[0].Name;
            mode.SetOfflineChanged();
        }
    }
}
