/*
 * Groups enums shared across device descriptions: bit flags for event-list filters and weekdays,
 * plus plain codes for linearization choices, documentation types and sensor types.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    public class GlobalEnums
    {
        /// <summary>
        /// Each value is a single bit, so filters combine with bitwise OR; all sets every bit of
        /// the low byte.
        /// </summary>
        public enum EventListFilter
        {
            events = 0x01,
            parameter = 0x02,
            security = 0x04,
            all = 0xFF
        }
        public enum LinSelection
        {
            Calculation = 0,
            BearingTable,
            GaugingLitres,
            Import,
            Flow
        }
        public enum LinearizationDocuType
        {
            None,
            Mcert,
            TankSt,
            TankLy,
            TankSph,
            TankSegment,
            LinFormula,
            Isco,
            Import,
            Peiltabelle,
            Auslitern,
            QhTabelle
        }
        /// <summary>
        /// Values are set explicitly and are not in declaration order, so reordering members leaves
        /// their stored codes unchanged.
        /// </summary>
        public enum SensorTypes
        {
            Undefined = 0,
            Son = 3,
            Puls = 4,
            Flex = 5,
            Bar = 1,
            Dif = 2,
            Cap = 6,
            Switch = 7,
            Temp = 8,
            Current = 10,
            HART = 13,
            InterfaceFlex = 14
        }
        /// <summary>
        /// Coding for which days on schedule execution should be
        /// </summary>
        public enum Weekday
        {
            Sun = 0x01,
            Mon = 0x02,
            Tue = 0x04,
            Wed = 0x08,
            Thu = 0x10,
            Fri = 0x20,
            Sat = 0x40,
            /// <summary>
            /// All is 0x7F, the OR of the seven day bits 0x01 through 0x40; for example, Mon|Fri
            /// gives 0x22.
            /// </summary>
            All = 0x7F
        }
    }
}
