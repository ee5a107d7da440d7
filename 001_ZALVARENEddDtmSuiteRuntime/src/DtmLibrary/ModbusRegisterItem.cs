namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// One entry of the Modbus register map: the parameter, its register address, its Modbus data
    /// type and the number of registers it takes.
    /// </summary>
    public class ModbusRegisterItem
    {
        private string name;
        private int address;
        private string dataType;
        private int quantity;

        public ModbusRegisterItem()
        {
            name = "";
            dataType = "";
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int Address
        {
            get { return address; }
            set { address = value; }
        }

        public string DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }

        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }
    }
}
