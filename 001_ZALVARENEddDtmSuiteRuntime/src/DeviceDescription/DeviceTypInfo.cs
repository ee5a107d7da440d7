/*
 * Models one device type as a flat record of XML attributes plus a few nested elements, and keeps
 * lists of such records searchable. XmlSerializer builds each record through the parameterless
 * constructor and then applies the attributes found in the XML. The constructor's values are
 * therefore the defaults for any attribute left out, while fields the constructor skips stay null.
 * Clone builds a new record field by field. DeviceTypeInfoCollection finds records by Name, or by
 * SuiteDeviceName together with DeviceCharacteristic, and returns the first match in list order.
 */
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// XmlType gives the class the XML type name DeviceTypeInfo, so the serialized form does not
    /// use the class name VvoDeviceTypeInfo, and renaming the class does not change that name.
    /// </summary>
    [XmlType("DeviceTypeInfo")]
    public class VvoDeviceTypeInfo
    {
        /// <summary>
        /// XmlSerializer writes a member's name, such as PROFIBUS, as attribute text.
        /// GetItemBySuiteDeviceNameAndDeviceCharacteristic compares a caller string against the
        /// lower-cased member name. Renaming a member therefore changes both the XML format and the
        /// strings callers must pass.
        /// </summary>
        public enum DeviceCharacteristics
        {
            /// <summary>
            /// NONE is the zero value, but the constructor sets CURRENT. A record read from XML
            /// without a DeviceCharacteristic attribute therefore reports CURRENT, not NONE.
            /// </summary>
            NONE,
            CURRENT,
            HART,
            PROFIBUS,
            FF,
            MODBUS,
            SDI,
            IOLINK,
            PROFINET,
            ETHERNETIP
        };
        /// <summary>
        /// Sets the values XmlSerializer leaves in place when an attribute is missing. The strings
        /// it sets are empty rather than null. The fields it omits stay null and must be allowed
        /// for as null by readers, for example name, vendorName, progId, typeVersion,
        /// manufacturerId, deviceTypeId, the file names, the reference strings and all PDM fields.
        /// </summary>
        public VvoDeviceTypeInfo()
        {
            vendorToken = "";
            // A record is disabled unless its XML sets Enabled to true.
            enabled = false;
            functionNamespace = "";
            // There is no fieldbus element by default. fieldbusInformation stays null until it is
            // assigned or read from a nested element.
            fieldbusInformation = null;
            // An empty array rather than null lets code loop over CommChannels without a null
            // check when the XML holds no channel elements.
            CommChannels = new CommChannelInfo[0];
            generation = "";
            // Used whenever the XML omits ExportFileExtension.
            exportFileExtension = "export";
            singleInstanceParameterReference = "";
                singleDeviceParameterReference =""; 
            // Numeric culture identifiers joined by semicolons into one string. Callers must split
            // it on ';' to get the seven entries, and the XML replaces the whole list, not single
            // entries.
            supportedLanguages = "1031;1033;1034;1036;1040;1043;1049";// German, English, Spainish, French, Italiano, Dutch, Russia
                // A fixed UUID string serves as the default for Fdt121DtmDevTypeUuid, independent
                // of IsFdt121. Records that need another value must carry the attribute.
                fdt121dtmDevTypeUuid = "41AC4930-B617-11D4-9393-004033A0F806";
            vendorPrefix = "";
            helpfile = "";
            overlayID_Sirius = "";
            deviceType_Sirius = "";
            arch_Sirius = "";
            isReleased_WebOnlinehelp = false;
            suiteDeviceName = "";
            additionalPatches = "";
            // BuildDevice, ShowSubDeviceType, SupportedInApp, SupportedDTM and SupportedEDD
            // default to true, so the XML must state false to turn them off. Every other bool in
            // the class defaults to false.
            buildDevice = true;
            // UnitTable defaults to the text HART, set apart from DeviceCharacteristic, which
            // defaults to CURRENT. The two values are not linked by this class.
            unitTable = "HART";
            showSubDeviceType = true;
            devicesCfgEntry = "";
            approvalSIL = false;
            approvalWHG = false;
                dd_Code_PagesPrefix = string.Empty;
            infoTypeDescriptorText = ""; 

            note = "";
            gsd_BitmapDevice = "";
            gsd_BitmapDiag = "";
            gsd_BitmapSF = "";

                // Navigation and page definitions default to empty strings, so a record read
                // without them still yields non-null text.
                usedNavigationDefinition = string.Empty;
                usedPageDefinition = string.Empty;

                supportedWebUI = false;
                supportedInApp = true;
                supportedDTM = true;
                supportedDTM_FDT3 = false;
                supportedEDD = true;
                supportedIOTDD = false;
                supportedIOLinkDD = false;
                supportedDisplayTexte = false; 
                supportedKSP = false;       
                
                // All software-number strings and the FF toolkit device name start empty, so
                // comparisons on them work for records whose XML omits them.
                swNumberPDM = string.Empty;
                swNumberAMS = string.Empty;
                swNumberFCx75 = string.Empty;
                swNumberFCG = string.Empty;
                swNumberFDI = string.Empty;
                swNumberIOLINK = string.Empty;
                devicenameForFFToolkit = string.Empty;

                betaDevice = false;

                // CURRENT, not the enum's zero value NONE, is the starting characteristic for
                // every new or deserialized record.
                deviceCharacteristic = DeviceCharacteristics.CURRENT;

                // The EDD vendor and device names default to empty, not null, so matching code can
                // compare them without null checks on records from XML that lacks them.
                eddVendorName = string.Empty;
                eddDeviceName = string.Empty;
                iODDinfo = string.Empty;
                // Stored as the text "false", not as a bool. The attribute round-trips whatever
                // string the XML holds, and callers must interpret the text themselves.
                uses6DigitPlicscomPin = "false";

                // Creating fdt3 here lets Clone call fdt3.Clone() on a freshly constructed or
                // deserialized record. If this were removed, Clone would throw when the XML has no
                // FDT3 element.
                fdt3 = new DeviceTypeInfo_FDT3();
                // Gives DeviceListWith6DigitPin an instance when the XML lacks that element. A
                // nested element in the XML replaces this object.
                deviceListWith6DigitPin = new DeviceListWith6DigitPlicscomPinSupport();
                // These FDI values are auto-properties, so the constructor sets them through the
                // properties rather than through fields.
                FDIattachment_OperatingInstruction = string.Empty;
                FDIattachment_SpecificationSheet = string.Empty;
                FDIattachment_RegistrationCertificate = string.Empty;
                FDIattachment_OfficialFMA = string.Empty;
                FdiUuid = string.Empty;
                modbusProductCode = string.Empty;
            }

        /// <summary>
        /// Unlike DeviceCapabilities.Name, this setter stores the value untrimmed.
        /// DeviceTypeInfoCollection compares Name with ==, so " A" and "A" count as different
        /// entries.
        /// </summary>
        [XmlAttribute]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        [XmlAttribute]
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        [XmlAttribute]
        public string ProgId
        {
            get
            {
                return progId;
            }
            set
            {
                progId = value;
            }
        }

        [XmlAttribute]
        public string VendorName
        {
            get
            {
                return vendorName;
            }
            set
            {
                vendorName = value;
            }
        }

        [XmlAttribute]
        public string VendorToken
        {
            get
            {
                return vendorToken;
            }
            set
            {
                vendorToken = value;
            }
        }

        [XmlAttribute]
        public string TypeVersion
        {
            get
            {
                return typeVersion;
            }
            set
            {
                typeVersion = value;
            }
        }
        
        [XmlAttribute]
        public string ManufacturerId
        {
            get
            {
                return manufacturerId;
            }
            set
            {
                manufacturerId = value;
            }
        }


        [XmlAttribute]
        public string DeviceTypeId
        {
            get
            {
                return deviceTypeId;
            }
            set
            {
                deviceTypeId = value;
            }
        }

        [XmlAttribute]
        public string DevicesCfgEntry
        {
            get
            {
                return devicesCfgEntry;
            }
            set
            {
                devicesCfgEntry = value;
            }
        }

        [XmlAttribute]
        public string SubDeviceType
        {
            get
            {
                return subDeviceType;
            }
            set
            {
                subDeviceType = value;
            }
        }


        [XmlAttribute]
        public string DeviceDescriptionPostfix
        {
            get
            {
                return deviceDescriptionPostfix;
            }
            set
            {
                deviceDescriptionPostfix = value;
            }
        }

        [XmlAttribute]
        public string FunctionNamespace
        {
            get
            {
                return functionNamespace;
            }
            set
            {
                functionNamespace = value;
            }
        }

        [XmlAttribute]
        public string TypeDescriptorTextId
        {
            get
            {
                return typeDescriptorTextId;
            }
            set
            {
                typeDescriptorTextId = value;
            }
        }

        /// <summary>
        /// The XML attribute is named DtmInfoTypeDescriptorText after the property, although the
        /// field is infoTypeDescriptorText. The XML name follows the property name.
        /// </summary>
        [XmlAttribute]
        public string DtmInfoTypeDescriptorText
        {
            get
            {
                return infoTypeDescriptorText;
            }
            set
            {
                infoTypeDescriptorText = value;
            }
        }

        [XmlAttribute]
        public string FdtClassificationId
        {
            get
            {
                return fdtClassificationId;
            }
            set
            {
                fdtClassificationId = value;
            }
        }

        [XmlAttribute]
        public string YGsdFile
        {
            get
            {
                return yGsdFile;
            }
            set
            {
                yGsdFile = value;
            }
        }

        [XmlAttribute]
        public string GsdFile
        {
            get
            {
                return gsdFile;
            }
            set
            {
                gsdFile = value;
            }
        }

        [XmlAttribute]
        public string FieldbusInterface
        {
            get
            {
                return fieldbusInterface;
            }
            set
            {
                fieldbusInterface = value;
            }
        }

        [XmlAttribute]
        public string IconFile
        {
            get
            {
                return iconFile;
            }
            set
            {
                iconFile = value;
            }
        }

        [XmlAttribute]
        public string DeviceBitmapFile
        {
            get
            {
                return deviceBitmapFile;
            }
            set
            {
                deviceBitmapFile = value;
            }
        }

        [XmlAttribute]
        public string ExportedVariablesReference
        {
            get
            {
                return exportedVariablesReference;
            }
            set
            {
                exportedVariablesReference = value;
            }
        }

        [XmlAttribute]
        public string SingleDeviceParameterReference
        {
            get
            {
                return singleDeviceParameterReference;
            }
            set
            {
                singleDeviceParameterReference = value;
            }
        }

        /// <summary>
        /// The setter does no validation, so any text, including null, replaces the default list.
        /// </summary>
        [XmlAttribute]
        public string SupportedLanguages
        {
            get
            {
                return supportedLanguages;
            }
            set
            {
                supportedLanguages = value;
            }
        }


        [XmlAttribute]
        public string SingleInstanceParameterReference
        {
            get
            {
                return singleInstanceParameterReference;
            }
            set
            {
                singleInstanceParameterReference = value;
            }
        }

        [XmlAttribute]
        public string FieldbusInfoReference
        {
            get
            {
                return fieldbusInfoReference;
            }
            set
            {
                fieldbusInfoReference = value;
            }
        }

        [XmlAttribute]
        public string CommChannelInfoReference
        {
            get
            {
                return commChannelInfoReference;
            }
            set
            {
                commChannelInfoReference = value;
            }
        }

        [XmlAttribute]
        public string ReqProtocolsReference
        {
            get
            {
                return reqProtocolsReference;
            }
            set
            {
                reqProtocolsReference = value;
            }
        }

        /// <summary>
        /// Not set by the constructor, so it defaults to false. Fdt121DtmDevTypeUuid has its own
        /// default regardless of this flag.
        /// </summary>
        [XmlAttribute]
        public bool IsFdt121
        {
            get
            {
                return isFdt121;
            }
            set
            {
                isFdt121 = value;
            }
        }

        [XmlAttribute]
        public string DeviceCapsReference
        {
            get
            {
                return deviceCapsReference;
            }
            set
            {
                deviceCapsReference = value;
            }
        }

        [XmlAttribute]
        public string Generation
        {
            get
            {
                return generation;
            }
            set
            {
                generation = value;
            }
        }

        [XmlAttribute]
        public string Helpfile
        {
            get
            {
                return helpfile;
            }
            set
            {
                helpfile = value;
            }
        }
        
        [XmlAttribute]
        public string OverlayID_Sirius
        {
            get
            {
                return overlayID_Sirius;
            }
            set
            {
                overlayID_Sirius = value;
            }
        }

        /// <summary>
        /// Serialized as DeviceTypeSirius, without the underscore that its field deviceType_Sirius
        /// has. ArchSirius below follows the same pattern.
        /// </summary>
        [XmlAttribute]
        public string DeviceTypeSirius
        {
            get
            {
                return deviceType_Sirius;
            }
            set
            {
                deviceType_Sirius = value;
            }
        }

        [XmlAttribute]
        public string ArchSirius
        {
            get
            {
                return arch_Sirius;
            }
            set
            {
                arch_Sirius = value;
            }
        }

        [XmlAttribute]
        public bool IsReleased_WebOnlinehelp
        {
            get
            {
                return isReleased_WebOnlinehelp;
            }
            set
            {
                isReleased_WebOnlinehelp = value;
            }
        }

        [XmlAttribute]
        public string ExportFileExtension
        {
            get
            {
                return exportFileExtension;
            }
            set
            {
                exportFileExtension = value;
            }
        }

        [XmlAttribute]
        public string DeviceIdentificationInformation
        {
            get
            {
                return deviceIdentificationInformation;
            }
            set
            {
                deviceIdentificationInformation = value;
            }
        }

        [XmlAttribute]
        public string Fdt121DtmDevTypeUuid
        {
            get
            {
                return fdt121dtmDevTypeUuid;
            }
            set
            {
                fdt121dtmDevTypeUuid = value;
            }
        }

        [XmlAttribute]
        public string PDM_ObjectType
        {
            get
            {
                return pdm_ObjectType;
            }
            set
            {
                pdm_ObjectType = value;
            }
        }

        [XmlAttribute]
        public string PDM_Class
        {
            get
            {
                return pdm_Class;
            }
            set
            {
                pdm_Class = value;
            }
        }

        [XmlAttribute]
        public string PDM_Subclass
        {
            get
            {
                return pdm_Subclass;
            }
            set
            {
                pdm_Subclass = value;
            }
        }

        [XmlAttribute]
        public string PDM_Subclass2
        {
            get
            {
                return pdm_Subclass2;
            }
            set
            {
                pdm_Subclass2 = value;
            }
        }

        [XmlAttribute]
        public string PDM_ObjectType_Second
        {
            get
            {
                return pdm_ObjectType_Second;
            }
            set
            {
                pdm_ObjectType_Second = value;
            }
        }
        [XmlAttribute]
        public string PDM_Class_Second
        {
            get
            {
                return pdm_Class_Second;
            }
            set
            {
                pdm_Class_Second = value;
            }
        }
        [XmlAttribute]
        public string PDM_Subclass_Second
        {
            get
            {
                return pdm_Subclass_Second;
            }
            set
            {
                pdm_Subclass_Second = value;
            }
        }
        [XmlAttribute]
        public string PDM_Subclass2_Second
        {
            get
            {
                return pdm_Subclass2_Second;
            }
            set
            {
                pdm_Subclass2_Second = value;
            }
        }
        /// <summary>
        /// These five auto-properties have no named backing field. The constructor and Clone both
        /// reach them only through the properties.
        /// </summary>
        [XmlAttribute]
        public string FDIattachment_OperatingInstruction { get; set; }
        [XmlAttribute]
        public string FDIattachment_SpecificationSheet { get; set; }
        [XmlAttribute]
        public string FDIattachment_RegistrationCertificate { get; set; }
        [XmlAttribute]
        public string FDIattachment_OfficialFMA { get; set; }
        [XmlAttribute]
        public string FdiUuid { get; set; }

        [XmlAttribute]
        public string SwNumberPDM
        {
            get
            {
                return swNumberPDM;
            }
            set
            {
                swNumberPDM = value;
            }
        }

        [XmlAttribute]
        public string SwNumberAMS
        {
            get
            {
                return swNumberAMS;
            }
            set
            {
                swNumberAMS = value;
            }
        }
        [XmlAttribute]
        public string SwNumberFCx75
        {
            get
            {
                return swNumberFCx75;
            }
            set
            {
                swNumberFCx75 = value;
            }
        }
        [XmlAttribute]
        public string SwNumberFCG
        {
            get
            {
                return swNumberFCG;
            }
            set
            {
                swNumberFCG = value;
            }
        }
        [XmlAttribute]
        public string SwNumberFDI
        {
            get
            {
                return swNumberFDI;
            }
            set
            {
                swNumberFDI = value;
            }
        }
        [XmlAttribute]
        public string SwNumberIOLINK
        {
            get
            {
                return swNumberIOLINK;
            }
            set
            {
                swNumberIOLINK = value;
            }
        }
        [XmlAttribute]
        public string DevicenameForFFToolkit
        {
            get
            {
                return devicenameForFFToolkit;
            }
            set
            {
                devicenameForFFToolkit = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps VendorPrefix out of the XML entirely. After deserialization it holds the
        /// constructor's empty string, so only code that sets it in memory can give it another
        /// value.
        /// </summary>
        [XmlIgnore]
        public string VendorPrefix
        {
            get
            {
                return vendorPrefix;
            }
            set
            {
                vendorPrefix = value;
            }
        }

        /// <summary>
        /// Lookup key for GetItemBySuiteDeviceNameAndDeviceCharacteristic, which calls ToLower on
        /// it. Assigning null here makes that search throw when it reaches this record.
        /// </summary>
        [XmlAttribute]
        public string SuiteDeviceName
        {
            get
            {
                return suiteDeviceName;
            }
            set
            {
                suiteDeviceName = value;
            }
        }

        [XmlAttribute]
        public string AdditionalPatches
        {
            get
            {
                return additionalPatches;
            }
            set
            {
                additionalPatches = value;
            }
        }

        [XmlAttribute]
        public bool BuildDevice
        {
            get
            {
                return buildDevice;
            }
            set
            {
                buildDevice = value;
            }
        }
        [XmlAttribute]
        public string UnitTable
        {
            get
            {
                return unitTable;
            }
            set
            {
                unitTable = value;
            }
        }

        [XmlAttribute]
        public bool ShowSubDeviceType
        {
            get
            {
                return showSubDeviceType;
            }
            set
            {
                showSubDeviceType = value;
            }
        }

        [XmlAttribute]
        public bool ApprovalWHG
        {
            get
            {
                return approvalWHG;
            }
            set
            {
                approvalWHG = value;
            }
        }

        [XmlAttribute]
        public bool ApprovalSIL
        {
            get
            {
                return approvalSIL;
            }
            set
            {
                approvalSIL = value;
            }
        }

        [XmlAttribute]
        public string DD_Code_PagesPrefix
        {
            get
            {
                return dd_Code_PagesPrefix;
            }
            set
            {
                dd_Code_PagesPrefix = value;
            }
        }

        [XmlAttribute]
        public string Note
        {
            get
            {
                return note;
            }
            set
            {
                note = value;
            }
        }

        [XmlAttribute]
        public string GSD_BitmapDevice
        {
            get
            {
                return gsd_BitmapDevice;
            }
            set
            {
                gsd_BitmapDevice = value;
            }
        }
        [XmlAttribute]
        public string GSD_BitmapDiag
        {
            get
            {
                return gsd_BitmapDiag;
            }
            set
            {
                gsd_BitmapDiag = value;
            }
        }
        [XmlAttribute]
        public string GSD_BitmapSF
        {
            get
            {
                return gsd_BitmapSF;
            }
            set
            {
                gsd_BitmapSF = value;
            }
        }

        [XmlAttribute]
        public string UsedNavigationDefinition
        {
            get
            {
                return usedNavigationDefinition;
            }
            set
            {
                usedNavigationDefinition = value;
            }
        }
         
        [XmlAttribute]
        public string UsedPageDefinition
        {
            get
            {
                return usedPageDefinition;
            }
            set
            {
                usedPageDefinition = value;
            }
        }
        
        [XmlAttribute]
        public bool SupportedWebUI
        {
            get
            {
                return supportedWebUI;
            }
            set
            {
                supportedWebUI = value;
            }
        }

        [XmlAttribute]
        public bool SupportedInApp
        {
            get
            {
                return supportedInApp;
            }
            set
            {
                supportedInApp = value;
            }
        }

        [XmlAttribute]
        public bool SupportedDTM
        {
            get
            {
                return supportedDTM;
            }
            set
            {
                supportedDTM = value;
            }
        }

        [XmlAttribute]
        public bool SupportedDTM_FDT3
        {
            get
            {
                return supportedDTM_FDT3;
            }
            set
            {
                supportedDTM_FDT3 = value;
            }
        }

        [XmlAttribute]
        public bool SupportedEDD
        {
            get
            {
                return supportedEDD;
            }
            set
            {
                supportedEDD = value;
            }
        }

        [XmlAttribute]
        public bool SupportedIOLinkDD
        {
            get
            {
                return supportedIOLinkDD;
            }
            set
            {
                supportedIOLinkDD = value;
            }
        }

        [XmlAttribute]
        public bool SupportedIOTDD
        {
            get
            {
                return supportedIOTDD;
            }
            set
            {
                supportedIOTDD = value;
            }
        }

        [XmlAttribute]
        public bool SupportedDisplayTexte
        {
            get
            {
                return supportedDisplayTexte;
            }
            set
            {
                supportedDisplayTexte = value;
            }
        }
        [XmlAttribute]
        public bool SupportedKSP
        {
            get
            {
                return supportedKSP;
            }
            set
            {
                supportedKSP = value;
            }
        }

        /// <summary>
        /// The XML attribute is named Beta, while the field behind it is betaDevice.
        /// </summary>
        [XmlAttribute]
        public bool Beta
        {
            get
            {
                return betaDevice;
            }
            set
            {
                betaDevice = value;
            }
        }

        /// <summary>
        /// Written as the enum member name, for example DeviceCharacteristic="PROFIBUS". XML
        /// carrying a name that is not an enum member makes XmlSerializer fail to deserialize.
        /// </summary>
        [XmlAttribute]
        public DeviceCharacteristics DeviceCharacteristic
        {
            get
            {
                return deviceCharacteristic;
            }
            set
            {
                deviceCharacteristic = value;
            }
        }


        /// <summary>
        /// wird im eddinstaller etc verwendet um geraete zuzuordnen
        /// </summary>
        [XmlAttribute]
        public string EddVendorName
        {
            get
            {
                return eddVendorName;
            }
            set
            {
                eddVendorName = value;
            }
        }

        /// <summary>
        /// wird im eddinstaller etc verwendet um geraete zuzuordnen
        /// </summary>
        [XmlAttribute]
        public string EddDeviceName
        {
            get
            {
                return eddDeviceName;
            }
            set
            {
                eddDeviceName = value;
            }
        }


        [XmlAttribute]
        public string IODDinfo
        {
            get
            {
                return iODDinfo;
            }
            set
            {
                iODDinfo = value;
            }
        }
        [XmlAttribute]
        public string ModbusProductCode
        {
            get
            {
                return modbusProductCode;
            }
            set
            {
                modbusProductCode = value;
            }
        }

        [XmlAttribute]
        public string Uses6DigitPlicscomPin
        {
            get
            {
                return uses6DigitPlicscomPin;
            }
            set
            {
                uses6DigitPlicscomPin = value;
            }
        }

        /// <summary>
        /// A public field, so XmlSerializer writes it as a nested element. The four XmlElement
        /// attributes let it hold any of the four listed types and read each back as that same
        /// type. Null, the default, writes no element.
        /// </summary>
        [XmlElement(typeof(FieldbusInfo))]
        [XmlElement(typeof(FieldbusInfoPB))]
        [XmlElement(typeof(FieldbusInfoHART))]
        [XmlElement(typeof(FieldbusInfoModbus))]
        public FieldbusInfo fieldbusInformation;

        /// <summary>
        /// XmlElement on an array writes each channel as a sibling element directly under the
        /// record, with no wrapper element around the list.
        /// </summary>
        [XmlElement(typeof(CommChannelInfo))]
        public CommChannelInfo[] CommChannels;

        /// <summary>
        /// Having no XML attribute marker, FDT3 is read and written as a nested element. It must
        /// stay non-null for Clone to work.
        /// </summary>
        public DeviceTypeInfo_FDT3 FDT3
        {
            get
            {
                return fdt3;
            }
            set
            {
                fdt3 = value;
            }
        }

        /// <summary>
        /// Serialized as a nested element, like FDT3.
        /// </summary>
        public DeviceListWith6DigitPlicscomPinSupport DeviceListWith6DigitPin
        {
            get
            {
                return deviceListWith6DigitPin;
            }
            set
            {
                deviceListWith6DigitPin = value;
            }
        }

        /// <summary>
        /// Backing fields for the attribute properties above. Those the constructor does not set
        /// start as null.
        /// </summary>
        string name;
        string vendorName;
        string vendorToken;
        string typeVersion;
        string manufacturerId;
        string deviceTypeId;
        string devicesCfgEntry;
        string subDeviceType;
        string deviceDescriptionPostfix;
        string typeDescriptorTextId;
        string infoTypeDescriptorText;
        string fdtClassificationId;
        string yGsdFile;
        string gsdFile;
        string fieldbusInterface;
        string iconFile;
        string deviceBitmapFile;
        string exportedVariablesReference;
        string singleDeviceParameterReference;
        string singleInstanceParameterReference;
        string fieldbusInfoReference;
        string commChannelInfoReference;
        string deviceCapsReference;
        string reqProtocolsReference;
        bool isFdt121;
        string progId;
        bool enabled;
        string functionNamespace;
        string generation;
        string helpfile;
        string overlayID_Sirius;
        string deviceType_Sirius;
        string arch_Sirius;
        bool isReleased_WebOnlinehelp;
        string exportFileExtension;
        string supportedLanguages;
        string deviceIdentificationInformation;
        string fdt121dtmDevTypeUuid;
        string suiteDeviceName;
        string additionalPatches;
        bool buildDevice;
        string unitTable;
        bool approvalWHG;
        bool approvalSIL;
        string dd_Code_PagesPrefix;
        string note;
        string gsd_BitmapDevice;
        string gsd_BitmapDiag;
        string gsd_BitmapSF;
        string usedNavigationDefinition;
        string usedPageDefinition;

        DeviceCharacteristics deviceCharacteristic;

        DeviceTypeInfo_FDT3 fdt3;

        DeviceListWith6DigitPlicscomPinSupport deviceListWith6DigitPin;

        private bool supportedWebUI;
        private bool supportedInApp;
        private bool supportedIOLinkDD;
        private bool supportedDTM;
        private bool supportedDTM_FDT3;
        private bool supportedEDD;
        private bool supportedIOTDD; 
        private bool supportedDisplayTexte;
        private bool supportedKSP;
        private bool betaDevice;
        private string pdm_ObjectType;
        private string pdm_Class;
        private string pdm_Subclass;
        private string pdm_Subclass2;
        private string pdm_ObjectType_Second;
        private string pdm_Class_Second;
        private string pdm_Subclass_Second;
        private string pdm_Subclass2_Second;
        private string swNumberPDM;
        private string swNumberAMS;
        private string swNumberFCx75;
        private string swNumberFCG;
        private string swNumberFDI;
        private string swNumberIOLINK;
        private string eddVendorName;
        private string eddDeviceName;
        private string devicenameForFFToolkit;
        private string vendorPrefix;
        private bool showSubDeviceType;
        private string iODDinfo;
        /// <summary>
        /// Kept as text; see the constructor default "false".
        /// </summary>
        private string uses6DigitPlicscomPin;
        private string modbusProductCode;
        
        /// <summary>
        /// Copies every field into a new instance. Strings and value types are copied by value and
        /// fdt3 is cloned, but fieldbusInformation, CommChannels and deviceListWith6DigitPin are
        /// handled differently: all three are shared with the source, so changes to them show
        /// in both.
        /// </summary>
        public VvoDeviceTypeInfo Clone()
            {
                // Starting from the parameterless constructor creates default values and child
                // objects, which the assignments below overwrite. Any field without its own
                // assignment here would silently keep the constructor default in the copy, so a
                // new field needs a new line here.
                VvoDeviceTypeInfo clone = new VvoDeviceTypeInfo();
                clone.name = this.name;
                clone.vendorName = this.vendorName;
                clone.vendorToken = this.vendorToken;
                clone.typeVersion = this.typeVersion;
                clone.manufacturerId = this.manufacturerId;
                clone.deviceTypeId = this.deviceTypeId;
                clone.devicesCfgEntry = this.devicesCfgEntry;
                clone.subDeviceType = this.subDeviceType;
                clone.deviceDescriptionPostfix = this.deviceDescriptionPostfix;
                clone.typeDescriptorTextId = this.typeDescriptorTextId;
                clone.infoTypeDescriptorText = this.infoTypeDescriptorText;
                clone.fdtClassificationId = this.fdtClassificationId;
                clone.yGsdFile = this.yGsdFile;
                clone.gsdFile = this.gsdFile;
                clone.fieldbusInterface = this.fieldbusInterface;
                clone.iconFile = this.iconFile;
                clone.deviceBitmapFile = this.deviceBitmapFile;
                clone.exportedVariablesReference = this.exportedVariablesReference;
                clone.singleDeviceParameterReference = this.singleDeviceParameterReference;
                clone.singleInstanceParameterReference = this.singleInstanceParameterReference;
                clone.fieldbusInfoReference = this.fieldbusInfoReference;
                clone.commChannelInfoReference = this.commChannelInfoReference;
                clone.deviceCapsReference = this.deviceCapsReference;
                clone.reqProtocolsReference = this.reqProtocolsReference;
                clone.isFdt121 = this.isFdt121;
                clone.progId = this.progId;
                clone.enabled = this.enabled;
                clone.functionNamespace = this.functionNamespace;
                clone.generation = this.generation;
                clone.helpfile = this.helpfile;
                clone.overlayID_Sirius = this.overlayID_Sirius;
                clone.deviceType_Sirius = this.deviceType_Sirius;
                clone.arch_Sirius = this.arch_Sirius;
                clone.isReleased_WebOnlinehelp = this.isReleased_WebOnlinehelp;
                clone.exportFileExtension = this.exportFileExtension;
                clone.supportedLanguages = this.supportedLanguages;
                clone.deviceIdentificationInformation = this.deviceIdentificationInformation;
                clone.fdt121dtmDevTypeUuid = this.fdt121dtmDevTypeUuid;
                clone.suiteDeviceName = this.suiteDeviceName;
                clone.additionalPatches = this.additionalPatches;
                clone.buildDevice = this.buildDevice;
                clone.unitTable = this.unitTable;
                clone.approvalWHG = this.approvalWHG;
                clone.approvalSIL = this.approvalSIL;
                clone.dd_Code_PagesPrefix = this.dd_Code_PagesPrefix;
                clone.note = this.note;
                clone.gsd_BitmapDevice = this.gsd_BitmapDevice;
                clone.gsd_BitmapDiag = this.gsd_BitmapDiag;
                clone.gsd_BitmapSF = this.gsd_BitmapSF;
                clone.supportedWebUI = this.supportedWebUI;
                clone.supportedInApp = this.supportedInApp;
                clone.supportedDTM = this.supportedDTM;
                clone.supportedDTM_FDT3 = this.supportedDTM_FDT3;
                clone.supportedEDD = this.supportedEDD;
                clone.supportedIOLinkDD = this.supportedIOLinkDD;
                clone.supportedIOTDD = this.supportedIOTDD;
                clone.supportedDisplayTexte = this.supportedDisplayTexte;
                clone.supportedKSP = this.supportedKSP;
                clone.betaDevice = this.betaDevice;
                // Calls Clone on the source's fdt3, so the source's FDT3 must be non-null when
                // Clone is called.
                clone.fdt3 = this.fdt3.Clone(); 
                clone.pdm_ObjectType = this.pdm_ObjectType;
                clone.pdm_Class = this.pdm_Class;
                clone.pdm_Subclass = this.pdm_Subclass;
                clone.pdm_Subclass2 = this.pdm_Subclass2;
                clone.pdm_ObjectType_Second = this.pdm_ObjectType_Second;
                clone.pdm_Class_Second = this.pdm_Class_Second;
                clone.pdm_Subclass_Second = this.pdm_Subclass_Second;
                clone.pdm_Subclass2_Second = this.pdm_Subclass2_Second;
                // The FDI attachments and FdiUuid are copied through their auto-properties because
                // they have no separate field.
                clone.FDIattachment_SpecificationSheet = this.FDIattachment_SpecificationSheet;
                clone.FDIattachment_OperatingInstruction = this.FDIattachment_OperatingInstruction;
                clone.FDIattachment_OfficialFMA = this.FDIattachment_OfficialFMA;
                clone.FDIattachment_RegistrationCertificate = this.FDIattachment_RegistrationCertificate;
                clone.FdiUuid = this.FdiUuid;
                clone.swNumberPDM = this.swNumberPDM;
                clone.swNumberAMS = this.swNumberAMS;
                clone.swNumberFCx75 = this.swNumberFCx75;
                clone.swNumberFCG = this.swNumberFCG;
                clone.swNumberFDI = this.swNumberFDI;
                clone.swNumberIOLINK = this.swNumberIOLINK;
                clone.devicenameForFFToolkit = this.devicenameForFFToolkit;
                // vendorPrefix is copied even though the XML never carries it, so a copy keeps a
                // prefix that was set in memory.
                clone.vendorPrefix = this.vendorPrefix;
                clone.eddVendorName = this.eddVendorName;
                clone.eddDeviceName = this.eddDeviceName;
                clone.fieldbusInformation = this.fieldbusInformation;
                clone.CommChannels = this.CommChannels;
                clone.showSubDeviceType = this.showSubDeviceType;
                clone.usedNavigationDefinition = this.usedNavigationDefinition;
                clone.usedPageDefinition = this.usedPageDefinition;
                clone.deviceCharacteristic = this.deviceCharacteristic;
                clone.iODDinfo = this.iODDinfo; 
                clone.uses6DigitPlicscomPin = this.uses6DigitPlicscomPin;
                clone.deviceListWith6DigitPin = this.deviceListWith6DigitPin;
                // Assigned through the ModbusProductCode setter, which stores into
                // modbusProductCode exactly as a direct field copy would.
                clone.ModbusProductCode = this.modbusProductCode;
                return clone;
            }
        }

    /// <summary>
    /// A List of device type records with linear lookups by Name. Duplicate names are allowed, and
    /// each single-record lookup returns the first match in list order.
    /// </summary>
    public class DeviceTypeInfoCollection : System.Collections.Generic.List<VvoDeviceTypeInfo>
    {
        /// <summary>
        /// A string indexer beside the int indexer inherited from List. A string argument selects
        /// this one, and an int argument selects List's.
        /// </summary>
        public VvoDeviceTypeInfo this[string name]
        {
            get
            {
                // Returns null, not an exception, when no record has that Name.
                return GetItemByName(name);
            }

            // The key, not value.Name, chooses the slot. For example, coll["A"] = x replaces the
            // first record named A with x even when x.Name is "B". If no record is named A, x is
            // appended.
            set
            {
                for (int i = 0; i < this.Count; ++i)     // for performance
                {                                       // instead of foreach
                    if (this[i].Name == name)
                    {
                        // Only the first match is replaced; later records with the same Name stay
                        // in the list.
                        this[i] = value;
                        return;
                    }
                }
                // Reached only after scanning the whole list without a Name match.
                Add(value);
            }
        }

        /// <summary>
        /// Uses ordinal, case-sensitive comparison through ==. A null name matches records whose
        /// Name is null, and no match gives null.
        /// </summary>
        public VvoDeviceTypeInfo GetItemByName(string name)
        {
            for (int i = 0; i < this.Count; ++i)     // for performance
            {                                       // instead of foreach
                if (this[i].Name == name)
                {
                    return this[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Always returns a new collection, which is empty when nothing matches. It holds the same
        /// record objects, so changing one of them changes the record in this list too.
        /// </summary>
        public DeviceTypeInfoCollection GetItemsByName(string name)
        {
            DeviceTypeInfoCollection dev = new DeviceTypeInfoCollection();
            for (int i = 0; i < this.Count; ++i)     // for performance
            {                                       // instead of foreach
                if (this[i].Name == name)
                {
                    // Each match is added, so duplicate names all appear in the result in list
                    // order.
                    dev.Add(this[i]);
                }
            }
            return dev;
        }

        /// <summary>
        /// Finds the first record whose SuiteDeviceName equals name, ignoring case. A non-empty
        /// bustype also requires the lower-cased DeviceCharacteristic member name to match. For
        /// example, name "Sensor" with bustype "Hart" returns the first record named sensor in any
        /// case whose characteristic is HART.
        /// </summary>
        public VvoDeviceTypeInfo GetItemBySuiteDeviceNameAndDeviceCharacteristic(string name, string bustype)
        {
            for (int i = 0; i < this.Count; ++i)     // for performance
            {                                       // instead of foreach
                // ToLower is culture-sensitive and is called on both sides. name must not be null,
                // and each record's SuiteDeviceName checked before the match must be non-null.
                if (this[i].SuiteDeviceName.ToLower() == name.ToLower())
                {
                    // Only string.Empty turns the bus filter off. A null bustype passes this test
                    // and then throws at bustype.ToLower().
                    if (bustype != string.Empty)
                    {
                        // A record with the right name but another characteristic is skipped and
                        // the scan goes on, so a later record of the same name can still match.
                        if (this[i].DeviceCharacteristic.ToString().ToLower() == bustype.ToLower())
                        {
                            return this[i];
                        }
                    }
                    else
                    {
                        // With an empty bustype the first name match is returned at once, whatever
                        // its characteristic.
                        return this[i];
                    }
                }
            }
            // Returns null when no record meets both conditions.
            return null;
        }


    }

}
