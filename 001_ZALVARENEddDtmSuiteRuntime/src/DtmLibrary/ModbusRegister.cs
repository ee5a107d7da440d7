using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// The loaded Modbus register map, looked up by parameter name or by register address.
    /// </summary>
    public class ModbusRegister
    {
        private ModbusRegisterModel model;

        /// <summary>
        /// A null model (an empty json file) gives an empty map.
        /// </summary>
        public ModbusRegister(ModbusRegisterModel model)
        {
            this.model = model ?? new ModbusRegisterModel();
        }

        public List<ModbusRegisterItem> Registers
        {
            get { return model.Registers; }
        }

        /// <summary>
        /// First register entry of this parameter (ordinal comparison), or null.
        /// </summary>
        public ModbusRegisterItem GetItemByName(string name)
        {
            foreach (ModbusRegisterItem item in model.Registers)
            {
                if (item.Name == name)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Entry that starts at this register address, or null.
        /// </summary>
        public ModbusRegisterItem GetItemByAddress(int address)
        {
            foreach (ModbusRegisterItem item in model.Registers)
            {
                if (item.Address == address)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
