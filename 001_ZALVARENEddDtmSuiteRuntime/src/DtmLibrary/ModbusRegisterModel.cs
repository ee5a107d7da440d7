using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Content of xml/ModbusRegister.json: the register map as a list.
    /// </summary>
    public class ModbusRegisterModel
    {
        private List<ModbusRegisterItem> registers;

        public ModbusRegisterModel()
        {
            registers = new List<ModbusRegisterItem>();
        }

        public List<ModbusRegisterItem> Registers
        {
            get { return registers; }
            set { registers = value; }
        }
    }
}
