/*
 * Works out what a P3 pressure device shows, based on the active application and on how its
 * sensors are arranged: which label the physical value gets, which secondary channels appear, and
 * which applications and units are offered. The visibility tests do one of two things. Most read
 * ApplicationConfigPressure_ActiveApplication through ActiveApplication and compare it with one
 * Application member; the others ask the arrangement tests IsDif, IsElDif and IsDifOrEldif. The
 * lists are built item by item with AddExt, and one of these tests can be attached to an item as
 * its condition. FilterVisibleItems then keeps what the current argument allows. The four HART
 * variable lists pass their full code lists through ChannelsOfApplication.
 */
using ZALVAREN.EddDtmSuite.Runtime.BlockCommunication;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// What the active application (ApplicationConfigPressure_ActiveApplication) and the sensor
    /// arrangement (mechanical differential device IsDif, master with slave sensor IsElDif) make
    /// visible: the label of the physical value in the channel lists, the secondary channels,
    /// the applications and units offered.
    /// </summary>
    public partial class P3BarFunctions
    {
        /// <summary>
        /// This is the one place in this part that reads the active application. The integer is
        /// cast to Application without a range check, so a value that is no member still casts and
        /// then matches none of the comparisons below.
        /// </summary>
        private static Application ActiveApplication(DtmMethodArgument arg)
        {
            return (Application)arg.Variables.GetVariable("ApplicationConfigPressure_ActiveApplication").ValueInt;
        }

        #region Label of the physical value (one of the seven holds for each application)

        /// <summary>
        /// For the level application exactly one of this label and the height label holds. Level
        /// with a pressure unit gives the process pressure; level with a length unit gives the
        /// height. Any application for which IsFlowApplication is true also gets this label.
        /// </summary>
        [DtmFunction("Physikalischer Wert ist der Prozessdruck (Füllstand in Druckeinheit, Durchfluss)")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("HeightValueVisible,IsFlowApplication")]
        public bool ListItemPhysicalValueProcessPressureVisible(DtmMethodArgument arg)
        {
            return (ActiveApplication(arg) == Application.Level && !HeightValueVisible(arg)) || IsFlowApplication(arg);
        }

        [DtmFunction("Physikalischer Wert ist die Füllhöhe (Füllstand in Längeneinheit)")]
        [UsedVariables("")]
        [UsedFunctions("HeightValueVisible")]
        public bool ListItemPhysicalValueHeightVisible(DtmMethodArgument arg)
        {
            // Shares HeightValueVisible, so the height label and the height test below always
            // switch together.
            return HeightValueVisible(arg);
        }

        [DtmFunction("Physikalischer Wert ist der Druck")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("")]
        public bool ListItemPhysicalValuePressureVisible(DtmMethodArgument arg)
        {
            return ActiveApplication(arg) == Application.Pressure;
        }

        [DtmFunction("Physikalischer Wert ist der Differenzdruck")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("")]
        public bool ListItemPhysicalValueDiffPressureVisible(DtmMethodArgument arg)
        {
            return ActiveApplication(arg) == Application.DiffPressure;
        }

        [DtmFunction("Physikalischer Wert ist die Trennschicht")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("")]
        public bool ListItemPhysicalValueInterfaceVisible(DtmMethodArgument arg)
        {
            return ActiveApplication(arg) == Application.Interface;
        }

        [DtmFunction("Physikalischer Wert ist die Dichte")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("")]
        public bool ListItemPhysicalValueDensityVisible(DtmMethodArgument arg)
        {
            return ActiveApplication(arg) == Application.Density;
        }

        [DtmFunction("Physikalischer Wert ist die dichtekompensierte Füllhöhe")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("")]
        public bool ListItemPhysicalValueDensityCompHeightVisible(DtmMethodArgument arg)
        {
            return ActiveApplication(arg) == Application.DensityCompHeight;
        }

        #endregion

        #region Channels and labels

        [DtmFunction("Füllstandanwendung mit Längeneinheit: Höhenwert statt Prozessdruck")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("IsDistanceUnit")]
        public bool HeightValueVisible(DtmMethodArgument arg)
        {
            // Example: Level with a length unit gives true and Level with a pressure unit gives
            // false. Any other application gives false before IsDistanceUnit is asked, because &&
            // stops at the first false operand.
            return ActiveApplication(arg) == Application.Level && IsDistanceUnit(arg);
        }

        [DtmFunction("Kanal Differenzdruck: nur mit mechanischem oder elektronischem Differenzdruck")]
        [UsedVariables("")]
        [UsedFunctions("IsDifOrEldif")]
        public bool ChannelDiffPressureVisible(DtmMethodArgument arg)
        {
            return IsDifOrEldif(arg);
        }

        [DtmFunction("Kanal Dichte: bei Dichte und dichtekompensierter Füllhöhe")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("")]
        public bool IsDensityVisible(DtmMethodArgument arg)
        {
            // Read once so that both comparisons see the same value.
            Application application = ActiveApplication(arg);
            return application == Application.Density || application == Application.DensityCompHeight;
        }

        [DtmFunction("Kanal statischer Druck: nur bei mechanischem Differenzdruck")]
        [UsedVariables("")]
        [UsedFunctions("IsDif")]
        public bool StaticPressureVisible(DtmMethodArgument arg)
        {
            return IsDif(arg);
        }

        [DtmFunction("Beschriftungen des Slave-Sensors sichtbar")]
        [UsedVariables("")]
        [UsedFunctions("IsElDif,IsDistanceUnit")]
        public bool SlaveLabelVisible(DtmMethodArgument arg)
        {
            // As the caller notes: hidden when neither in distance mode nor with electronic
            // differential pressure.
            return IsElDif(arg) || IsDistanceUnit(arg);
        }

        [DtmFunction("Bustyp im Gerätenamen und beim Import prüfen")]
        [UsedVariables("")]
        [UsedFunctions("")]
        public bool BusVisible(DtmMethodArgument arg)
        {
            // A device type id whose bus type decodes as undefined gives false; every defined bus
            // type gives true.
            return new ZalvarenSubDeviceId(arg.Context.DeviceTypeId).BusType != ZalvarenSubDeviceId.BusTypes.undefined;
        }

        /// <summary>
        /// Kind of sensor for the adjustment pictures: 0 for sensor type 0, 1 for every other type.
        /// </summary>
        public int PictureSensorType(DtmMethodArgument arg, int sensorType)
        {
            // Example: sensor type 3 gives 1, and so does any negative type; only 0 maps to 0.
            return sensorType == 0 ? 0 : 1;
        }

        #endregion

        #region Lists

        [DtmFunction("Liste der Anwendungen")]
        [UsedVariables("")]
        [UsedFunctions("IsDifOrEldif,IsElDif")]
        [DDExportableList]
        public SelectionList DeviceApplicationList(DtmMethodArgument arg)
        {
            // Labelled with the texts of the measured quantity. Differential pressure needs a
            // differential device; density, interface and density compensated height need the
            // slave sensor.
            SelectionList sl = new SelectionList { Size = "2" };
            // Each value is the integer of its Application member as text, so a selection stores
            // exactly what ActiveApplication casts back. Level and pressure have no condition. The
            // conditioned items are dropped by FilterVisibleItems when their test is false.
            sl.Items.AddExt(new SelctionListItem(((int)Application.Level).ToString(), arg.Dictionary.Text("2003")));
            sl.Items.AddExt(new SelctionListItem(((int)Application.Pressure).ToString(), arg.Dictionary.Text("10144")));
            // Example: a device for which IsDifOrEldif and IsElDif are both false keeps only
            // level, pressure and the item with value 5.
            sl.Items.AddExt(new SelctionListItem(((int)Application.DiffPressure).ToString(), arg.Dictionary.Text("10139")), new BoolFunction(IsDifOrEldif), arg);
            sl.Items.AddExt(new SelctionListItem("5", arg.Dictionary.Text("57")));
            sl.Items.AddExt(new SelctionListItem(((int)Application.Density).ToString(), arg.Dictionary.Text("2914")), new BoolFunction(IsElDif), arg);
            sl.Items.AddExt(new SelctionListItem(((int)Application.Interface).ToString(), arg.Dictionary.Text("131")), new BoolFunction(IsElDif), arg);
            sl.Items.AddExt(new SelctionListItem(((int)Application.DensityCompHeight).ToString(), arg.Dictionary.Text("2003")), new BoolFunction(IsElDif), arg);
            return sl.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        [DtmFunction("Liste der Einheiten des physikalischen Werts (Abgleicheinheit) je nach Anwendung")]
        [UsedVariables("ApplicationConfigPressure_ActiveApplication")]
        [UsedFunctions("PressureUnitList,HeightUnitList,DensityUnitList")]
        [DDExportableUnitList]
        public SelectionList PhysicalUnitList(DtmMethodArgument arg)
        {
            // Density is adjusted in density units; level, interface and density compensated
            // height in pressure or length units; the others in pressure units.
            switch (ActiveApplication(arg))
            {
                // Density is the only application that returns a single list other than the
                // pressure units.
                case Application.Density:
                    return DensityUnitList(arg);
                case Application.Level:
                case Application.Interface:
                case Application.DensityCompHeight:
                    // The pressure list comes first and the length units are appended after it in
                    // their own order. Level, interface and density compensated height therefore
                    // get one list that holds both kinds of unit.
                    SelectionList sl = PressureUnitList(arg);
                    foreach (SelctionListItem item in HeightUnitList(arg).Items)
                    {
                        sl.Items.Add(item);
                    }
                    return sl;
                default:
                    // Pressure, differential pressure and any value that is no Application member
                    // all fall to the pressure units.
                    return PressureUnitList(arg);
            }
        }

        [DtmFunction("HART-Variable PV: Gerätevariablen der aktiven Anwendung")]
        [UsedVariables("")]
        [UsedFunctions("DeviceVariableCodeEventListPV")]
        [DDExportableList]
        public SelectionList DeviceVariableCodeListPV(DtmMethodArgument arg)
        {
            // The four HART variable lists share one filter; only the source list differs.
            return ChannelsOfApplication(DeviceVariableCodeEventListPV(arg), arg);
        }

        [DtmFunction("HART-Variable SV: Gerätevariablen der aktiven Anwendung")]
        [UsedVariables("")]
        [UsedFunctions("DeviceVariableCodeEventListSV")]
        [DDExportableList]
        public SelectionList DeviceVariableCodeListSV(DtmMethodArgument arg)
        {
            return ChannelsOfApplication(DeviceVariableCodeEventListSV(arg), arg);
        }

        [DtmFunction("HART-Variable TV: Gerätevariablen der aktiven Anwendung")]
        [UsedVariables("")]
        [UsedFunctions("DeviceVariableCodeEventListTV")]
        [DDExportableList]
        public SelectionList DeviceVariableCodeListTV(DtmMethodArgument arg)
        {
            return ChannelsOfApplication(DeviceVariableCodeEventListTV(arg), arg);
        }

        [DtmFunction("HART-Variable QV: Gerätevariablen der aktiven Anwendung")]
        [UsedVariables("")]
        [UsedFunctions("DeviceVariableCodeEventListQV")]
        [DDExportableList]
        public SelectionList DeviceVariableCodeListQV(DtmMethodArgument arg)
        {
            return ChannelsOfApplication(DeviceVariableCodeEventListQV(arg), arg);
        }

        /// <summary>
        /// The device variables of a full list that the device delivers in the active application:
        /// flow (19) and the totalizers (20, 21) only for flow, differential pressure (15), density
        /// (18) and static pressure (17) only where their channel is visible; the others always.
        /// </summary>
        private SelectionList ChannelsOfApplication(SelectionList all, DtmMethodArgument arg)
        {
            // The size of the full list is carried over to the filtered copy.
            SelectionList sl = new SelectionList { Size = all.Size };
            foreach (SelctionListItem item in all.Items)
            {
                // Items are matched by their value string, not by their label. An item whose code
                // is not listed here is added without a condition and stays visible in every
                // application.
                switch (item.Name)
                {
                    case "19":
                    case "20":
                    case "21":
                        // Example: with the density application on a device where IsDifOrEldif is
                        // false, 18 stays and 15 drops out; 19, 20 and 21 stay only where
                        // IsFlowApplication is true.
                        sl.Items.AddExt(item, new BoolFunction(IsFlowApplication), arg);
                        break;
                    case "15":
                        sl.Items.AddExt(item, new BoolFunction(ChannelDiffPressureVisible), arg);
                        break;
                    case "18":
                        sl.Items.AddExt(item, new BoolFunction(IsDensityVisible), arg);
                        break;
                    case "17":
                        sl.Items.AddExt(item, new BoolFunction(StaticPressureVisible), arg);
                        break;
                    default:
                        sl.Items.AddExt(item);
                        break;
                }
            }
            // Filtering runs after every item is added, so all conditions are evaluated against
            // the same arg.
            return sl.FilterVisibleItems(arg.GenerateMaxEnumList);
        }

        #endregion
    }
}
