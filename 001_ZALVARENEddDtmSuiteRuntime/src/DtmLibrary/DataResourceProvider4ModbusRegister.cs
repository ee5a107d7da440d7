/*
 * Loads Modbus register definitions from JSON into the inherited _data field, either from a file
 * under the DTM folder or from a stream found through the resource path; SetData supplies
 * ready-made data instead.
 */
using System.IO;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public class DataResourceProvider4ModbusRegister : DataResourceProviderBase
    {
        public DataResourceProvider4ModbusRegister(DtmContext co, string resPath = null) : base(co, resPath)
        {
        }

        protected override void LoadData4Dtm()
        {
            string fullFilename = Path.Combine(_context.DtmPath, Path.Combine("xml", "ModbusRegister.json"));
            // If the file is missing, _data stays as it was and no error is raised.
            if (File.Exists(fullFilename))
            {
                var container = GenericSerialization.ReadObjectAsJson<ModbusRegisterModel>(fullFilename);
                _data = new ModbusRegister(container);
            }
        }

        protected override void LoadData4App()
        {
            using (var stream = DataResourceProviderBase.GetStreamOfFileFunc(_resourcePath))
            {
                // If no stream is found for the resource path, _data is likewise left unchanged.
                if (stream != null)
                {
                    var container = GenericSerialization.DeserializeJson<ModbusRegisterModel>(new StreamReader(stream).ReadToEnd());
                    _data = new ModbusRegister(container);
                }
            }
        }

        /// <summary>
        /// Replaces the data and sets it as available without reading any file or stream.
        /// </summary>
        public void SetData(ModbusRegister mr)
        {
            _data = mr;
            _isAvailable = true;
        }
    }
}
