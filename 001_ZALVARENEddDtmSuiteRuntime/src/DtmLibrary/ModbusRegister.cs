namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// The loaded Modbus register map.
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
    }
}
