/*
 * Defines the XML-serializable data model for fieldbus-specific device information. A
 * FieldbusInfos container holds a mixed list of base, PB, HART and Modbus entries, and each entry
 * carries process channel records stored as string attributes. The PB variant also holds modules
 * and builds a hex string for its bus master configuration from fixed templates, the device
 * identifiers and the modules' configuration data. CommChannelInfos keeps communication channels
 * and looks one up by name.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription {
    public class FieldbusInfos {
        /// <summary>
        /// Each listed subclass lets XmlSerializer read and write derived entries in the same list,
        /// with one element name per type; a new subclass needs its own entry here to be
        /// serialized.
        /// </summary>
        [XmlArrayItem(typeof(FieldbusInfo))]
        [XmlArrayItem(typeof(FieldbusInfoPB))]
        [XmlArrayItem(typeof(FieldbusInfoHART))]
        [XmlArrayItem(typeof(FieldbusInfoModbus))]
        public FieldbusInfoCollection Items;

        public FieldbusInfos() {
            // Starts with an empty collection, so a newly built container has a non-null list.
            Items = new FieldbusInfoCollection();
        }
    }

    public class FieldbusInfo : INamedItem {
        private string name;

        /// <summary>
        /// The base versions return an empty string, and FieldbusInfoPB, FieldbusInfoHART and
        /// FieldbusInfoModbus do not override them, so they yield an empty string too.
        /// </summary>
        public virtual string BusInformationXmlStructure() {
            return "";
        }

        public virtual string InternalTopologyXmlStructure() {
            return "";
        }

        public virtual string ExportedVariablesXmlStructure() {
            return "";
        }

        [XmlAttribute]
        public string Name {
            get { return name; }
            set { name = value; }
        }
    }

    public class FieldbusInfoCollection : NamedItemList<FieldbusInfo> {
    }

    public class FieldbusInfoPB : FieldbusInfo {
        private string busMasterConfigurationPart;

        [XmlArrayItem(typeof(PbProcessChannel))]
        public PbProcessChannel[] channels;

        [XmlArrayItem(typeof(PbModule))]
        public PbModule[] modules;

        /// <summary>
        /// Empty arrays and an empty configuration part let the module loop in
        /// BuildInitialBusMasterConfigurationPart run on a fresh instance without null checks.
        /// </summary>
        public FieldbusInfoPB() {
            channels = new PbProcessChannel[0];
            modules = new PbModule[0];

            BusMasterConfigurationPart = "";
        }

        [XmlAttribute]
        public string BusMasterConfigurationPart
        {
            get { return busMasterConfigurationPart; }
            set { busMasterConfigurationPart = value; }
        }

        /// <summary>
        /// Buildup initial "Bus Master Configuration".
        /// </summary>
        /// <param name="deviceTypeId"></param>
        /// <param name="subDeviceType"></param>
        /// <param name="generation"></param>
        /// <returns></returns>
        public string BuildInitialBusMasterConfigurationPart(string deviceTypeId, string subDeviceType, string generation) {
            // This is parsed first, so a null, empty, negative or non-numeric subDeviceType throws
            // here even when the generation is unknown.
            uint subDeviceTypeInt = uint.Parse(subDeviceType);

            string handNumOffset;
            string configDataDefault;
            // Sub device types 72000 to 72999 pick their templates here whatever the generation.
            // Outside that range the generation decides: with "P3", 12165 takes the first
            // configuration default, while 12170 falls in neither range and takes the second.
            if (subDeviceTypeInt >= 72000u && subDeviceTypeInt <= 72999u) {
                handNumOffset = "08640A0B$$$$000000080541000001";
                configDataDefault = "140E14030000000000000000";
            }
            else {
                switch (generation) {
                    case "P2":
                        handNumOffset = "08640A0B$$$$00000000";
                        configDataDefault = "0E0840030000000000000000";
                        break;
                    case "P3":
                        handNumOffset = "08640A0B$$$$000000080541000001";
                        if ((subDeviceTypeInt >= 12161u && subDeviceTypeInt <= 12168u) ||
                            (subDeviceTypeInt >= 12171u && subDeviceTypeInt <= 12172u)) {
                            configDataDefault = "140E14030000000000000000";
                        }
                        else {
                            configDataDefault = "1A1414030000000000000000";
                        }
                        break;
                    default:
                        // Any generation other than "P2" or "P3" stops here, before deviceTypeId
                        // is parsed, so a bad device type id gives an empty string instead of an
                        // exception.
                        return ""; //error
                }
            }


            //fixed content
            string typeFcn = "8C";
            string cmack = "00";


            //module conig data
            string subModuleLen = "",
                   commonConfig = "",
                   moduleConfig = "";

            // Module data is joined in array order with no separators; a module whose
            // ConfigurationData is null adds nothing.
            foreach (PbModule module in modules) {
                moduleConfig += module.ConfigurationData;
            }


            // int.Parse throws on non-numeric input. "{0:X4}" then writes at least four uppercase
            // hex digits in place of "$$$$": "4660" becomes "1234". A value above 65535 gives more
            // digits, and the length prefixes below still match because they use the actual string
            // length.
            int deviceTypeIdInt = int.Parse(deviceTypeId);

            //1. instanziiere Standartbeschraendkonfiguration
            string initialComputing = handNumOffset.Replace("$$$$", string.Format("{0:X4}", deviceTypeIdInt));

            //add header
            string busMasterConfigurationPart = typeFcn + cmack + configDataDefault;


            //append length for each part and data of each part
            busMasterConfigurationPart += string.Format("{0:X4}", (initialComputing.Length/2)+2) + initialComputing;
            // Each part is preceded by a four-digit hex length, which is its character count
            // halved (two hex characters per byte) plus 2 for the length field itself. For P2 the
            // 20-character template gives 10 + 2 = 12, written "000C", and the empty sub module
            // and common parts each get "0002".
            busMasterConfigurationPart += string.Format("{0:X4}", (moduleConfig.Length/2)+2) + moduleConfig;
            busMasterConfigurationPart += string.Format("{0:X4}", (subModuleLen.Length/2)+2) + subModuleLen;
            busMasterConfigurationPart += string.Format("{0:X4}", (commonConfig.Length/2)+2) + commonConfig;

            //finally append total length
            busMasterConfigurationPart = string.Format("{0:X4}", (busMasterConfigurationPart.Length/2)+2) + busMasterConfigurationPart;

            // The outer prefix counts the whole string, header and all parts, in the same way. The
            // value is only returned: the local busMasterConfigurationPart shadows the field, so
            // the property changes only if a caller assigns it.
            return busMasterConfigurationPart;
        }
    }

    public class FieldbusInfoHART : FieldbusInfo {
        /// <summary>
        /// Unlike FieldbusInfoPB, no constructor fills this array, so it stays null until it is set
        /// or deserialized.
        /// </summary>
        [XmlArrayItem(typeof(HARTProcessChannel))]
        public HARTProcessChannel[] channels;
    }

    public class FieldbusInfoModbus : FieldbusInfo {
        [XmlArrayItem(typeof(ModbusProcessChannel))]
        public ModbusProcessChannel[] channels;
    }

    /// <summary>
    /// Base for the bus-specific channel records; every value, numbers included, is kept as a
    /// string and serialized as an XML attribute.
    /// </summary>
    public class ProcessChannel {
        private string channelReference;
        private string statusChannel;
        private string dataType;
        private string signalType;

        [XmlAttribute]
        public string ChannelReference {
            get { return channelReference; }
            set { channelReference = value; }
        }

        [XmlAttribute]
        public string StatusChannel {
            get { return statusChannel; }
            set { statusChannel = value; }
        }

        [XmlAttribute]
        public string DataType {
            get { return dataType; }
            set { dataType = value; }
        }

        [XmlAttribute]
        public string SignalType {
            get { return signalType; }
            set { signalType = value; }
        }
    }

    public class PbProcessChannel : ProcessChannel {
        private string number;
        private string dpBitPosition;
        private string dpBitLength;
        private string dpv1Api;
        private string dpv1SlotNumber;
        private string dpv1Index;
        private string dpv1BitPosition;
        private string statusInformationLogic;

        [XmlAttribute]
        public string Number {
            get { return number; }
            set { number = value; }
        }

        [XmlAttribute]
        public string DpBitPosition {
            get { return dpBitPosition; }
            set { dpBitPosition = value; }
        }

        [XmlAttribute]
        public string DpBitLength {
            get { return dpBitLength; }
            set { dpBitLength = value; }
        }

        [XmlAttribute]
        public string Dpv1Api {
            get { return dpv1Api; }
            set { dpv1Api = value; }
        }

        [XmlAttribute]
        public string Dpv1SlotNumber {
            get { return dpv1SlotNumber; }
            set { dpv1SlotNumber = value; }
        }

        [XmlAttribute]
        public string Dpv1Index {
            get { return dpv1Index; }
            set { dpv1Index = value; }
        }

        [XmlAttribute]
        public string Dpv1BitPosition {
            get { return dpv1BitPosition; }
            set { dpv1BitPosition = value; }
        }

        [XmlAttribute]
        public string StatusInformationLogic {
            get { return statusInformationLogic; }
            set { statusInformationLogic = value; }
        }
    }

    public class HARTProcessChannel : ProcessChannel {
        private string byteLength;
        private string commandNumber;

        [XmlAttribute]
        public string ByteLength {
            get { return byteLength; }
            set { byteLength = value; }
        }

        [XmlAttribute]
        public string CommandNumber {
            get { return commandNumber; }
            set { commandNumber = value; }
        }
    }

    public class ModbusProcessChannel : ProcessChannel {
        private string iecDataType;
        private string modbusDataTypes;
        private string address;
        private string quantity;
        
        [XmlAttribute]
        public string IecDataType {
            get { return iecDataType; }
            set { iecDataType = value; }
        }

        [XmlAttribute]
        public string ModbusDataTypes {
            get { return modbusDataTypes; }
            set { modbusDataTypes = value; }
        }

        [XmlAttribute]
        public string Address {
            get { return address; }
            set { address = value; }
        }

        [XmlAttribute]
        public string Quantity {
            get { return quantity; }
            set { quantity = value; }
        }
    }

    public class PbModule {
        private string moduleId;
        private string name;
        private string configurationData;
        private string moduleTypeId;
        private string slot;

        /// <summary>
        /// The constructor fills this with an empty array, so a new module has a non-null list.
        /// </summary>
        public string[] channelReferences;

        public PbModule() {
            channelReferences = new string[0];
        }

        [XmlAttribute]
        public string ModuleId {
            get { return moduleId; }
            set { moduleId = value; }
        }

        [XmlAttribute]
        public string Name {
            get { return name; }
            set { name = value; }
        }

        [XmlAttribute]
        public string ConfigurationData {
            get { return configurationData; }
            set { configurationData = value; }
        }

        [XmlAttribute]
        public string ModuleTypeId {
            get { return moduleTypeId; }
            set { moduleTypeId = value; }
        }

        [XmlAttribute]
        public string Slot {
            get { return slot; }
            set { slot = value; }
        }
    }


    public class ExportedVariablesTable {

    }

    public class SingleDeviceParameter {

    }

    public class CommChannelInfo {
        private string name;
        private string channelReference;

        public string[] supportedProtocols;

        /// <summary>
        /// Excluded from XML, so after deserialization it holds the constructor's default of true
        /// rather than any earlier state.
        /// </summary>
        [XmlIgnore]
        public bool IsEnabled;

        public CommChannelInfo() {
            supportedProtocols = new string[0];

            IsEnabled = true;
        }

        [XmlAttribute]
        public string Name {
            get { return name; }
            set { name = value; }
        }

        [XmlAttribute]
        public string ChannelReference {
            get { return channelReference; }
            set { channelReference = value; }
        }
    }

    public class CommChannelInfos {
        [XmlArrayItem(typeof(CommChannelInfo))]
        public CommChannelInfo[] Items;

        public CommChannelInfos() {
            Items = new CommChannelInfo[0];
        }

        /// <summary>
        /// Compares names case-insensitively through ToLower and returns the first match, or null
        /// when none matches. A null ChannelName, or an item with a null Name, throws a
        /// NullReferenceException.
        /// </summary>
        public CommChannelInfo GetItemByName(string ChannelName) {
            foreach (CommChannelInfo info in Items) {
                if (info.Name.ToLower() == ChannelName.ToLower()) {
                    return info;
                }
            }

            return null;
        }
    }
}
