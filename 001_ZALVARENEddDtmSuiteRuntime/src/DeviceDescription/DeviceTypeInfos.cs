using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// Container for VVOs.<br></br>
    /// Each DTM can have multiple VVOs.
    /// </summary>
    [XmlType("DeviceTypeInfos")]
    public class VvoDeviceTypeInfos
    {
        private string vendorName;
        private string dtmName;
        private string supportedLanguages;
        private bool plattformSupport;
        private string exportFileExtension;

        /// <summary>
        /// Container for all deliverable device types for this DTM.
        /// </summary>
        [XmlArrayItem(typeof(VvoDeviceTypeInfo))]
        public DeviceTypeInfoCollection Items;
              
        public VvoDeviceTypeInfos()
        {
            // XmlSerializer runs this constructor before reading, so these defaults remain for any
            // attribute missing from the XML.
            this.Items = new DeviceTypeInfoCollection();
            this.vendorName = "ZALVAREN";
            this.dtmName = "ZALVAREN plics DTM";
            // A semicolon-separated list of language IDs.
            this.supportedLanguages = "1031;1033;1034;1036;1040;1043;1049";
            this.plattformSupport = false;
        }
        
        /// <summary>
        /// Searches a VVO by specifying its device type.
        /// </summary> 
        public VvoDeviceTypeInfo GetDeviceType(string typeId)
        {
            VvoDeviceTypeInfo tf = null;

            foreach (VvoDeviceTypeInfo di in this.Items)
            {
                // The first entry in list order whose DeviceDescriptionPostfix equals typeId
                // (ordinal, case-sensitive) wins; null if there is none.
                if (di.DeviceDescriptionPostfix == typeId)
                {
                    tf = di;
                    break;
                }
            }

            return tf;
        }

        /// <summary>
        /// Searches a VVO by specifying the manufacturerId, deviceId and subDeviceId.
        /// </summary> 
        public VvoDeviceTypeInfo GetDeviceType(string manuId, string deviceId, string subDeviceId)
        {
            VvoDeviceTypeInfo tf = null;

            // Only the empty string drops the subtype from the match. The first entry with this
            // manufacturer and device ID is then returned, whatever its subtype. A null
            // subDeviceId goes to the exact branch.
            if (subDeviceId == "")
            {
                foreach (VvoDeviceTypeInfo di in this.Items)
                {
                    if (di.ManufacturerId == manuId && di.DeviceTypeId == deviceId)
                    {
                        tf = di;
                        break;
                    }
                }
            }
            else
            {
                foreach (VvoDeviceTypeInfo di in this.Items)
                {
                    if (di.ManufacturerId == manuId && di.SubDeviceType == subDeviceId && di.DeviceTypeId == deviceId)
                    {
                        tf = di;
                        break;
                    }
                }
            }

            return tf;
        }

        /// <summary>
        /// Searches a VVO by specifying the manufacturerId, deviceId and busType.
        /// </summary> 
        public VvoDeviceTypeInfo GetDeviceType(int manuId, int deviceId, string busType)
        {
            VvoDeviceTypeInfo tf = null;

            foreach (VvoDeviceTypeInfo di in this.Items)
            {
                // The ints are formatted as plain decimal, so manuId 98 finds "98" but not "098".
                // The bus type must match exactly.
                if (di.ManufacturerId == manuId.ToString() && di.DeviceTypeId == deviceId.ToString()
                    && di.FieldbusInterface == busType)
                {
                    tf = di;
                    break;
                }
            }

            return tf;
        }

        /// <summary>
        /// Searches a VVO by specifying its name and generation.<br></br> 
        /// Used for correct displaying of Bluetooth option.
        /// </summary>  
        public VvoDeviceTypeInfo GetDeviceTypeForGeneration(string name, string generation)
        {
            VvoDeviceTypeInfo tf = null;

            foreach (VvoDeviceTypeInfo di in this.Items)
            {
                // Both name and generation must match exactly; null if that combination is absent.
                if (di.Name == name && di.Generation == generation) 
                {
                    tf = di;
                    break;
                }
            }

            return tf;
        }

        #region Accessors

        /// <summary>
        /// Get or set supported languages. For ZALVAREN common languages: 
        /// 1031;1033;1034;1036;1040;1043;1049
        /// </summary>
        [XmlAttribute()]
        public string SupportedLanguages
        {
            get
            {
                return this.supportedLanguages;
            }
            set
            {
                this.supportedLanguages = value;
            }
        }

        /// <summary>
        /// Get or set the vendor name.
        /// </summary>
        [XmlAttribute()]
        public string VendorName
        {
            get
            {
                return this.vendorName;
            }
            set
            {
                this.vendorName = value;
            }
        }

        /// <summary>
        /// Get or set the DTM name.
        /// </summary>
        [XmlAttribute()]
        public string DtmName
        {
            get
            {
                return this.dtmName;
            }
            set
            {
                this.dtmName = value;
            }
        }

        /// <summary>
        /// Get or set if is a Plattform.
        /// </summary>
        [XmlAttribute()]
        public bool PlattformSupport
        {
            get
            {
                return this.plattformSupport;
            }
            set
            {
                this.plattformSupport = value;
            }
        }

        /// <summary>
        /// If this dtm supports exporting of values, the extension of the exportfile is attached in this property.
        /// </summary>
        [XmlAttribute()]
        public string ExportFileExtension
        {
            get { return exportFileExtension; }
            set { exportFileExtension = value; }
        }

        #endregion
    }

    /// <summary>
    /// Clone copies each entry through DeviceInfo_6DigitPin.Clone, so editing the copy's list or
    /// its entries leaves the original unchanged.
    /// </summary>
    public class DeviceListWith6DigitPlicscomPinSupport
    {
        public List<DeviceInfo_6DigitPin> Devices { get; set; }
        public DeviceListWith6DigitPlicscomPinSupport()
        {
            this.Devices = new List<DeviceInfo_6DigitPin>();
        }
        public DeviceListWith6DigitPlicscomPinSupport Clone()
        {
            DeviceListWith6DigitPlicscomPinSupport clone = new DeviceListWith6DigitPlicscomPinSupport();
            foreach (DeviceInfo_6DigitPin item in this.Devices)
            {
                clone.Devices.Add(item.Clone());
            }

            return clone;
        }
    }

    public class DeviceInfo_6DigitPin
    {
        [XmlAttribute()]
        public string Name { get; set; }

        [XmlAttribute()]
        public string ManufacturerID { get; set; }

        [XmlAttribute()]
        public string DeviceTypeID { get; set; }

        [XmlAttribute()]
        public string SubDeviceTypeID { get; set; }

        [XmlAttribute()]
        public bool Uses6DigitPin { get; set; }
        
        public DeviceInfo_6DigitPin()
        {
            this.Name = string.Empty;
            this.ManufacturerID = string.Empty;
            this.DeviceTypeID = string.Empty;
            this.SubDeviceTypeID = string.Empty;
            // A device entry without the Uses6DigitPin attribute reads as using the 6-digit PIN.
            this.Uses6DigitPin = true;
        }
        public DeviceInfo_6DigitPin Clone()
        {
            return new DeviceInfo_6DigitPin()
            {
                Name = this.Name,
                ManufacturerID = this.ManufacturerID,
                DeviceTypeID = this.DeviceTypeID,
                SubDeviceTypeID = this.SubDeviceTypeID,
                Uses6DigitPin = this.Uses6DigitPin
            };
        }
    }

    public class DeviceTypeInfo_FDT3
    {
        [XmlAttribute()]
        public string Name { get; set; }

        [XmlAttribute()]
        public string DtmDevTypeUuid { get; set; }

        public List<FunctionID> SupportedFunctionIds { get; set; }

        public DeviceTypeInfo_FDT3()
        {
            this.Name = string.Empty;
            this.DtmDevTypeUuid = string.Empty;
            this.SupportedFunctionIds = new List<FunctionID>();
        }

        /// <summary>
        /// Deep copy: function entries are cloned one by one, not shared with the original.
        /// </summary>
        public DeviceTypeInfo_FDT3 Clone()
        {
            DeviceTypeInfo_FDT3 clone = new DeviceTypeInfo_FDT3();
            clone.Name = this.Name;
            clone.DtmDevTypeUuid = this.DtmDevTypeUuid;
            foreach(FunctionID item in this.SupportedFunctionIds)
            {
                clone.SupportedFunctionIds.Add(item.Clone());
            }

            return clone;
        }
    }

    /// <summary>
    /// A function supported by a device type.
    /// </summary>
    public class FunctionID
    {
        [XmlAttribute()]
        public string ID { get; set; } = string.Empty;

        /// <summary>
        /// Resource location or identification of the function.
        /// </summary>
        [XmlAttribute()]
        public string EntryPoint { get; set; } = string.Empty;
        
        public FunctionID() { }

        public FunctionID Clone()
        {
            FunctionID clone = new FunctionID();
            clone.ID = ID;
            clone.EntryPoint = EntryPoint;

            return clone;
        }
    }

    /// <summary>
    /// Container for method descriptions. Every VVO has its own.
    /// </summary>
    public class DtmMethodDescriptions
    {
        /// <summary>
        /// Filenames of all source files the instance data have been taken from.
        /// </summary>
        public string[] SourceFilenames;

        /// <summary>
        /// Container for DTM methods.
        /// </summary>
        [XmlArrayItem(typeof(DtmMethodDescription))]
        public DtmMethodDescriptionCollection Items;

        public DtmMethodDescriptions()
        {
            this.Items = new DtmMethodDescriptionCollection();
            // Stays null until a list of source files is assigned, so readers must check for null.
            this.SourceFilenames = null;
        }
    }

    /// <summary>
    /// For a ZALVAREN specific device type, a method description is being used, 
    /// which contains all relevant methods for the configuration tool.
    /// </summary>
    public class DtmMethodDescription : INamedItem
    {
        private string id;
        private string name;
        private string csFilename;
        private string classname;
        private string[] arguments;
        private bool dtmFunctionAttributeDefined;
        private bool usedVariablesAttributeDefined;
        private bool usedFunctionsAttributeDefined;

        /// <summary>
        /// Get or set the ID.
        /// </summary>
        [XmlAttribute()]
        public string ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Get or set the name.
        /// </summary>
        [XmlAttribute()]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Get or set the name of the cs source file the DTM method is defined in.
        /// </summary>
        [XmlAttribute()]
        public string CsFilename
        {
            get
            {
                return this.csFilename;
            }
            set
            {
                this.csFilename = value;
            }
        }

        /// <summary>
        /// Gets of set the classname.
        /// </summary>
        [XmlAttribute()]
        public string Classname
        {
            get
            {
                return this.classname;
            }
            set
            {
                this.classname = value;
            }
        }

        /// <summary>
        /// Get or set the arguments.
        /// </summary>
        public string[] Arguments
        {
            get
            {
                return this.arguments;
            }
            set
            {
                this.arguments = value;
            }
        }

        [XmlAttribute()]
        public bool DtmFunctionAttributeDefined
        {
            get
            {
                return this.dtmFunctionAttributeDefined;
            }
            set
            {
                this.dtmFunctionAttributeDefined = value;
            }
        }

        [XmlAttribute()]
        public bool UsedVariablesAttributeDefined
        {
            get
            {
                return this.usedVariablesAttributeDefined;
            }
            set
            {
                this.usedVariablesAttributeDefined = value;
            }
        }

        [XmlAttribute()]
        public bool UsedFunctionsAttributeDefined
        {
            get
            {
                return this.usedFunctionsAttributeDefined;
            }
            set
            {
                this.usedFunctionsAttributeDefined = value;
            }
        }
        
        public DtmMethodDescription()
        {
            this.id = string.Empty;
            this.name = string.Empty;
            this.csFilename = string.Empty;
            this.classname = string.Empty;
            // Stays null when no arguments are set, so readers must check for null.
            this.arguments = null;
            this.dtmFunctionAttributeDefined = false;
            this.usedVariablesAttributeDefined = false;
            this.usedFunctionsAttributeDefined = false;
        }
    }

    /// <summary>
    /// Container for method descriptions.
    /// </summary>
    public class DtmMethodDescriptionCollection : NamedItemList<DtmMethodDescription>
    {
        public DtmMethodDescriptionCollection() :
            base()
        {
        }
    }

    //----------------------------------------------------------------------------------------

    /// <summary>
    /// Container for instance data.<br></br>
    /// Each device has its own instance data.
    /// </summary>
    public class Parameter : INamedItem
    {
        private string name;
        private string description;
        private bool valid;
        private Variables.InstanceVariables.InstanceDataTypes dtmDataType;
        
        private string fromVersion;
        private string toVersion;
        private string deviceTypes;

        private ImportableStates importOption;

        private string note;

        /// <summary>
        /// Contains predecessor configuration relations depending on device version and device type.
        /// </summary>
        [XmlArrayItem(typeof(Dependency))]
        public DependencyCollection versionDependency;

        /// <summary>
        /// Contains all further properties of this instance variable from this list.<br></br>
        /// The available properties are defined in <see cref="KnownProperty"/>.
        /// </summary>
        [XmlArrayItem(typeof(ElementProperty))]
        [XmlArrayItem(typeof(ElementPropertyConst))]
        [XmlArrayItem(typeof(ElementPropertyMethod))]
        [XmlArrayItem(typeof(ElementPropertyReference))]
        public ElementProperties PropertyList;

        /// <summary>
        /// Stored in ImportOption; CompareTo compares it by value.
        /// </summary>
        public enum ImportableStates
        {
            NotImportable,
            Importable,
            Conditional
        }

        public Parameter()
        {
            this.name = "";
            this.description = "";
            // "*" marks an open bound: any version for FromVersion and ToVersion, and any device
            // type. CheckVersion relies on this marker.
            this.fromVersion = "*";
            this.toVersion = "*";
            this.deviceTypes = "*";
            this.dtmDataType = Variables.InstanceVariables.InstanceDataTypes.Ascii;
            // A new parameter starts as not valid and not importable until these are set.
            this.valid = false;

            this.PropertyList = new ElementProperties();
            this.versionDependency = new DependencyCollection();

            this.importOption = Parameter.ImportableStates.NotImportable;
            this.note = "";
        }

        /// <summary>
        /// Get or set the name.
        /// </summary>
        [XmlAttribute()]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                // Stored names never carry leading or trailing whitespace, so " Level " and
                // "Level" compare equal in CompareTo and CompareNames. A null value throws, since
                // Trim is called on it.
                this.name = value.Trim();
            }
        }

        /// <summary>
        /// Get or set the description.
        /// </summary>
        [XmlAttribute()]
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Get or set whether this parameter is valid for this device.<br></br>
        /// In general, a parameter is available in each device.
        /// </summary>
        [XmlAttribute()]
        public bool Valid
        {
            get
            {
                return this.valid;
            }

            set
            {
                this.valid = value;
            }
        }

        /// <summary>
        /// Get or set the instance data type this parameter uses.
        /// </summary>
        [XmlAttribute()]
        public Variables.InstanceVariables.InstanceDataTypes DtmDataType
        {
            get
            {
                return this.dtmDataType;
            }

            set
            {
                this.dtmDataType = value;
            }
        }

        /// <summary>
        /// Get the name of the transaction this parameter is part of.
        /// </summary>
        [XmlIgnore()]
        [Newtonsoft.Json.JsonIgnore]
        public string TransactionName
        {
            get
            {
                // Empty string when there is no TransactionName entry. Because the context-free
                // overload is used, a method-type entry yields its function name here.
                return (string)GetPropertyValue("TransactionName", "");
            }
        }

        /// <summary>
        /// Get or set the first device version this parameter will be used.
        /// </summary>
        [XmlAttribute()]
        public string FromVersion
        {
            get
            {
                return this.fromVersion;
            }

            set
            {
                this.fromVersion = value;
            }
        }

        /// <summary>
        /// Get or set the last device version this parameter will be used.
        /// </summary>
        [XmlAttribute()]
        public string ToVersion
        {
            get
            {
                return this.toVersion;
            }

            set
            {
                this.toVersion = value;
            }
        }

        /// <summary>
        /// Get or set the device types this parameter is valid is.
        /// </summary>
        [XmlAttribute()]
        public string DeviceTypes
        {
            get
            {
                return this.deviceTypes;
            }

            set
            {
                this.deviceTypes = value;
            }
        }

        /// <summary>
        /// Is this parameter used by EDD (dtm_ui) or not?
        /// </summary>
        [XmlIgnore()]
        [Newtonsoft.Json.JsonIgnore]
        public bool UsedByEdd
        {
            get
            {
                // The flag lives in PropertyList as the const entry "UsedByEdd". It is therefore
                // serialized with the other properties, although this property itself is ignored
                // by XML and JSON. A missing entry reads as false.
                bool used = false;

                ElementPropertyConst prop =
                    this.PropertyList.GetItemByName("UsedByEdd") as ElementPropertyConst;

                if (prop != null)
                {
                    // ConstValue holds "True" or "False" as the setter writes it.
                    // Convert.ToBoolean accepts these in any letter case and returns false for
                    // null, but throws FormatException for other text.
                    used = (bool)Convert.ToBoolean(prop.ConstValue);
                }

                return used;
            }

            set
            {
                ElementPropertyConst prop =
                    this.PropertyList.GetItemByName("UsedByEdd") as ElementPropertyConst;

                if (prop != null)
                {
                    // Overwrites the existing entry, so the name appears only once in the list.
                    prop.ConstValue = value.ToString();
                }
                else
                {
                    // The first write creates the entry; reading alone never adds it.
                    prop = new ElementPropertyConst();
                    prop.Name = "UsedByEdd";
                    prop.ReturnType = Editor.KnownProperty.AttributeReturnTypes.tBool;
                    prop.ConstValue = value.ToString();
                    this.PropertyList.Add(prop);
                }
            }
        }

        /// <summary>
        /// Is this parameter used by ZALVAREN DTM (dtm) or not?
        /// </summary>
        [XmlIgnore()]
        [Newtonsoft.Json.JsonIgnore]
        public bool UsedByDtm
        {
            get
            {
                // Same storage rules as UsedByEdd, under the entry name "UsedByDtm".
                bool used = false;

                ElementPropertyConst prop =
                    this.PropertyList.GetItemByName("UsedByDtm") as ElementPropertyConst;

                if (prop != null)
                {
                    used = (bool)Convert.ToBoolean(prop.ConstValue);
                }

                return used;
            }

            set
            {
                ElementPropertyConst prop =
                    this.PropertyList.GetItemByName("UsedByDtm") as ElementPropertyConst;

                if (prop != null)
                {
                    prop.ConstValue = value.ToString();
                }
                else
                {
                    prop = new ElementPropertyConst();
                    prop.Name = "UsedByDtm";
                    prop.ReturnType = Editor.KnownProperty.AttributeReturnTypes.tBool;
                    prop.ConstValue = value.ToString();
                    this.PropertyList.Add(prop);
                }
            }
        }

        /// <summary>
        /// Get or set additionally added comment. (Should not be deleted, if possible!)
        /// </summary>
        [XmlAttribute()]
        public string Note
        {
            get
            {
                return this.note;
            }

            set
            {
                this.note = value;
            }
        }

        /// <summary>
        /// Get or set the current status of import states.
        /// </summary>
        [XmlAttribute()]
        public Parameter.ImportableStates ImportOption
        {
            get
            {
                return this.importOption;
            }

            set
            {
                this.importOption = value;
            }
        }


        /// <charValue>
        /// Determines the value of the specified property.
        /// <list type="number">
        ///   <item>
        ///   <strong>name</strong> - 
        ///   <description>
        ///   (required) Denotes the required property in our <see cref="PropertyList"/>.
        ///   </description>
        ///   </item>
        ///    
        ///   <item>
        ///   <strong>context</strong> - 
        ///   <description>(required) Context of this instance data.</description> 
        ///   </item>
        ///    
        ///   <item>
        ///   <strong>deviceData</strong> - 
        ///   <description>(required) This device's instance data.</description> 
        ///   </item>
        ///   
        ///   <item>
        ///   <strong>dictionary</strong> - 
        ///   <description>(required) Device-depending translation.</description> 
        ///   </item>
        ///   
        ///   <item>
        ///   <strong>blockType</strong> - 
        ///   <description>
        ///   (required) Specified block. I.e. "PARAMETER", "CONDITION", ...
        ///   </description> 
        ///   </item>
        ///   
        ///   <item>
        ///   <strong>BlockNo</strong> - 
        ///   <description>
        ///   (required) The block number (of the specified block above) where this 
        ///   instance data was defined.
        ///   </description> 
        ///   </item>
        ///   
        ///   <item>
        ///   <strong>defaultReturn</strong> - 
        ///   <description>(required) default return charValue</description>
        ///   </item>
        ///  </list>
        /// </charValue>
        ///
        /// <param name="name">The name of the property you want to read.</param>
        /// <param name="context">Context this parameter is defined in.</param>
        /// <param name="deviceData">Instance data.</param>
        /// <param name="dictionary">Used for translation.</param>
        /// <param name="blockType">Type of the current block this parameter is defined in.</param>
        /// <param name="blockNo">Number of the current block this parameter is defined in.</param>
        /// <param name="defaultReturn">The default return char value.</param>
        /// <returns>An object carrying the requested value. Same <c>defaultReturn</c>, if failed.</returns>
        public object
        GetPropertyValue
        (
            string name, 
            DtmContext context, 
            Variables.InstanceVariables deviceData, 
            Runtime.Text.TextProvider dictionary, 
            string blockType, 
            int blockNo, 
            object defaultReturn
        )
        {
            //Get element property
            ElementProperty property = this.PropertyList.GetItemByName(name);
            // Both a missing property and a null result give defaultReturn. The property is
            // evaluated without a parameter list.
            if (property == null)
            {
                return defaultReturn;
            }

            //Get value
            object result = property.GetValue(context, deviceData, dictionary, blockType, blockNo, null);
            if (result == null)
            {
                return defaultReturn;
            }
            return result;
        }

        /// <summary>
        /// Determines the value of the specified property (which needs a parameterlist as input).
        /// 
        /// <list type="number">
        ///   <item>
        ///   <strong>name</strong> - 
        ///   <description>
        ///   (required) Denotes the required property in our <see cref="PropertyList"/>.
        ///   </description>
        ///   </item>
        ///    
        ///   <item>
        ///   <strong>context</strong> - 
        ///   <description>(required) Context of this instance data.</description> 
        ///   </item>
        ///    
        ///   <item>
        ///   <strong>deviceData</strong> - 
        ///   <description>(required) This device's instance data.</description> 
        ///   </item>
        ///   
        ///   <item>
        ///   <strong>dictionary</strong> - 
        ///   <description>(required) Device-depending translation.</description> 
        ///   </item>
        ///   
        ///   <item>
        ///   <strong>blockType</strong> - 
        ///   <description>
        ///   (required) Specified block. I.e. "MENU_0", "CONDITION_3", ...
        ///   </description> 
        ///   </item>
        ///   
        ///   <item>
        ///   <strong>BlockNo</strong> - 
        ///   <description>
        ///   (required) The block number (of the specified block above) where this 
        ///   instance data was defined.
        ///   </description> 
        ///   </item>
        ///   
        ///   <item>
        ///   <strong>defaultReturn</strong> - 
        ///   <description>(required) default return charValue</description>
        ///   </item>
        ///   
        ///   <item>
        ///   <strong>parameterList</strong> - 
        ///   <description>(required) The parameterlist, the method expects as an input</description>
        ///   </item>
        /// </list>
        /// </summary>
        public object GetPropertyValue
        (
            string name,
            DtmContext context,
            Variables.InstanceVariables deviceData,
            Runtime.Text.TextProvider dictionary,
            string blockType,
            int blockNo,
            object defaultReturn,
            Parameters parameterList
        )
        {
            //Get element property
            ElementProperty property = this.PropertyList.GetItemByName(name);
            // Only a missing property falls back to defaultReturn here. The property receives
            // parameterList, and a null result from it is returned as null.
            if (property == null)
            {
                return defaultReturn;
            }

            //Get value
            return property.GetValue(context, deviceData, dictionary, blockType, blockNo, parameterList);
        }

        /// <charValue>
        /// Determines the value of the specified property. This is a simplified 
        /// version for external use only! 
        /// 
        /// <list type="number">
        ///   <item>
        ///   <strong>name</strong> - 
        ///   <description>
        ///   (required) Denotes the required property in our <see cref="PropertyList"/>.
        ///   </description>
        ///   </item>
        ///    
        ///   <item>
        ///   <strong>defaultReturn</strong> - 
        ///   <description>(required) default return charValue</description>
        ///   </item>
        /// </list>
        /// </charValue>
        ///
        /// <param name="name">The name of the property you want to read.</param>
        /// <param name="defaultReturn">The default return char value.</param>
        /// <returns>An object carrying the requested value. Same <c>defaultReturn</c>, if failed.</returns>
        public object GetPropertyValue(string name, object defaultReturn)
        {
            //Get element property
            ElementProperty property = this.PropertyList.GetItemByName(name);
            // This overload needs no device context. A constant is evaluated with null context,
            // data and dictionary. A method entry yields its function name without calling it, and
            // a reference yields the referenced variable name without resolving it.
            if (property == null)
            {
                return defaultReturn;
            }

            //Get value
            if (property is ElementPropertyConst)
            {
                //Constant value
                return property.GetValue(null, null, null, "", 0, null);
            }

            else if (property is ElementPropertyMethod)
            {
                //Get function name
                return (property as ElementPropertyMethod).Function;
            }

            else if (property is ElementPropertyReference)
            {
                //Get variable reference
                return (property as ElementPropertyReference).VariableReference;
            }


            // Reached for property kinds other than the three above. A constant that evaluates to
            // null is returned as null above, not replaced by defaultReturn.
            return defaultReturn;
        }

        /// <charValue>
        /// Determines the value of the specified property and puts in all information
        /// in a generic way.
        /// 
        /// <list type="number">
        ///   <item>
        ///   <strong>name</strong> - 
        ///   <description>
        ///   (required) Denotes the required property in our <see cref="PropertyList"/>.
        ///   </description>
        ///   </item>
        ///   
        ///   <item>
        ///   <strong>blockType</strong> - 
        ///   <description>
        ///   (required) Specified block. I.e. "PARAMETER", "CONDITION", ...
        ///   </description> 
        ///   </item>
        ///   
        ///   <item>
        ///   <strong>defaultReturn</strong> - 
        ///   <description>(required) default return charValue</description>
        ///   </item>
        ///   
        ///   <item>
        ///       <strong>arg</strong> - 
        ///       <description>(required) default return charValue</description>
        ///   </item>
        ///  </list>
        /// </charValue>
        ///
        /// <param name="name">The name of the property you want to read.</param>
        /// <param name="blockType">Type of the current block this parameter is defined in.</param>
        /// <param name="defaultReturn">The default return char value.</param>
        /// <param name="arg">All information</param>
        /// <returns>An object carrying the requested value. Same <c>defaultReturn</c>, if failed.</returns>
        public object
        GetPropertyValue(string name, object defaultReturn, string blockType, DtmMethodArgument arg)
        {
            //Get element property
            ElementProperty property = this.PropertyList.GetItemByName(name);
            if (property == null)
            {
                return defaultReturn;
            }

            //Get value
            object result;
            // Method entries get the whole argument object; all other kinds get its parts and no
            // parameter list. arg must not be null once the property exists.
            if (property is ElementPropertyMethod)
            {
                result = ((ElementPropertyMethod)property).GetValue(arg);
            }
            else
            {
                result = property.GetValue(
                    arg.Context,
                    arg.Variables,
                    arg.Dictionary,
                    blockType,
                    arg.BlockNo,
                    null);
            }
            // Null from either branch is replaced by defaultReturn.
            if (result == null)
            {
                return defaultReturn;
            }
            return result;
        }

        /// <summary>
        /// Specify the data type this parameter uses on (eCommunication).
        /// </summary>
        /// <param name="transactionList">Transaction list determines the name.</param>
        /// <returns>The data type.</returns>
        public VvoTransaction.VVODataTypes
        GetVvoDataType(Transactions transactionList)
        {
            // ASCII is the result whenever nothing better is found: an unlisted data type, a
            // transaction name missing from transactionList, or a transaction with no content for
            // this parameter.
            VvoTransaction.VVODataTypes dataType = VvoTransaction.VVODataTypes.ASCII;

            //Get the transaction name
            string transactionName = (string)this.GetPropertyValue("TransactionName", string.Empty);
            // The context-free GetPropertyValue overload is used, so no device context is needed.
            // Without a TransactionName entry the name is empty and transactionList is never
            // touched, so it may be null in that case.
            if (transactionName == string.Empty)
            {
                //Not part of a transaction, determine default type
                switch (this.dtmDataType)
                {
                    // Without a transaction the type follows DtmDataType: Int maps to LONG, Real
                    // to FLOAT, and everything else to ASCII.
                    case Variables.InstanceVariables.InstanceDataTypes.Int:
                        dataType = VvoTransaction.VVODataTypes.LONG;
                        break;
                    case Variables.InstanceVariables.InstanceDataTypes.Real:
                        dataType = VvoTransaction.VVODataTypes.FLOAT;
                        break;
                    default:
                        dataType = VvoTransaction.VVODataTypes.ASCII;
                        break;
                }
            }
            else
            {
                //Part of a transaction: get correct data type
                Transaction t = transactionList.Items.GetItemByName(transactionName);
                if (t != null)
                {
                    //Look for variables name in transaction
                    foreach (TransactionContent c in t.Content)
                    {
                        // Strips an array suffix before comparing, so content "Level[2]" matches a
                        // parameter named "Level". A name that starts with '[' (index 0) is
                        // compared unchanged.
                        int indexStart = c.ParameterName.IndexOf('[');
                        string cleanParamName;
                        if (indexStart > 0)
                            cleanParamName = c.ParameterName.Substring(0, indexStart);
                        else
                            cleanParamName = c.ParameterName;
                        // Ordinal compare against the trimmed Name; the first matching content
                        // entry decides the type.
                        if (cleanParamName == name)
                        {
                            //Get data type
                            dataType = c.DataType;
                            break;
                        }
                    }
                }
            }
            return dataType;
        }

        /// <summary>
        /// Returns the name of the enumeration function. If this parameter
        /// is not enumerated, null is returned.
        /// </summary>
        public string EnumerationName
        {
            get
            {
                // Only a method-type "ListFunction" entry counts; a constant or reference stored
                // under that name also gives null.
                ElementPropertyMethod enumeration = this.PropertyList.GetItemByName("ListFunction") as ElementPropertyMethod;
                if (enumeration == null)
                {
                    return null;
                }
                return enumeration.Function;
            }
        }
        /// <summary>
        /// Compares an instance data with another one.
        /// </summary>
        /// <param name="obj">Instance data of another device.</param>
        /// <returns>true, if the instance data is the same, false otherwise.</returns>
        public bool CompareTo(Parameter obj)
        {
            //Name
            if (this.name != obj.Name)
            {
                return false;
            }

            //Description
            if (this.description != obj.Description)
            {
                return false;
            }

            //Valid
            if (this.valid.ToString() != obj.Valid.ToString())
            {
                return false;
            }

            //DtmDataType
            if (this.dtmDataType.ToString() != obj.DtmDataType.ToString())
            {
                return false;
            }

            //Version Dependence Count
            if (this.versionDependency.Count != obj.versionDependency.Count)
            {
                return false;
            }
            else
            {
                // Dependencies are compared pairwise by position, so the same entries in another
                // order make the parameters unequal. Versions and device types are compared as
                // strings, so "*" and "0" differ.
                for (int i = 0; i < this.versionDependency.Count; i++)
                {
                    //Name
                    if (this.versionDependency[i].Name != obj.versionDependency[i].Name)
                    {
                        return false;
                    }

                    //FromVersion
                    if (this.versionDependency[i].FromVersion != obj.versionDependency[i].FromVersion)
                    {
                        return false;
                    }

                    //ToVersion
                    if (this.versionDependency[i].ToVersion != obj.versionDependency[i].ToVersion)
                    {
                        return false;
                    }

                    //DeviceTypes
                    if (this.versionDependency[i].DeviceTypes != obj.versionDependency[i].DeviceTypes)
                    {
                        return false;
                    }
                }
            }
            //ImportOption
            if (this.importOption.ToString() != obj.importOption.ToString()) 
            {
                return false;
            }

            //Note
            if (this.note != obj.note) 
            {
                return false;
            }

            //Property List Count
            if (this.PropertyList.Count != obj.PropertyList.Count)
            {
                return false;
            }
            else
            {
                //Iterate through ElementProperty
                for (int i = 0; i < this.PropertyList.Count; i++)
                {
                    //Attempt to cast as ElementPropertyConst
                    ElementPropertyConst thisConst = this.PropertyList[i] as
                        ElementPropertyConst;

                    // Properties are also compared by position. Each pair must be of the same kind
                    // among const, reference and method, and the name, return type and value field
                    // of that kind must match.
                    ElementPropertyConst objConst = obj.PropertyList[i] as
                        ElementPropertyConst;

                    if (thisConst != null && objConst != null)
                    {
                        //Name
                        if (thisConst.Name != objConst.Name)
                        {
                            return false;
                        }

                        //ReturnType
                        if (thisConst.ReturnType.ToString() != objConst.ReturnType.ToString())
                        {
                            return false;
                        }

                        //ConstValue
                        if (thisConst.ConstValue != objConst.ConstValue)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        //It is not ElementPropertyConst

                        //Attempt to cast as ElementPropertyReference
                        ElementPropertyReference thisReferen = this.PropertyList[i] as
                        ElementPropertyReference;

                        ElementPropertyReference objReferen = obj.PropertyList[i] as
                        ElementPropertyReference;

                        if (thisReferen != null && objReferen != null)
                        {
                            //Name
                            if (thisReferen.Name != objReferen.Name)
                            {
                                return false;
                            }

                            //ReturnType
                            if (thisReferen.ReturnType.ToString() != objReferen.ReturnType.ToString())
                            { 
                                return false;
                            }

                            //VariableReference
                            if (thisReferen.VariableReference != objReferen.VariableReference)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            //It is not ElementPropertyReference

                            //Attempt to cast as ElementPropertyMethod
                            ElementPropertyMethod thisMethod = this.PropertyList[i] as
                            ElementPropertyMethod;

                            ElementPropertyMethod objMethod = obj.PropertyList[i] as
                            ElementPropertyMethod;

                            // A pair of mixed kinds, or of any other property kind, makes the
                            // parameters unequal, even when both entries look alike.
                            if (thisMethod != null && objMethod != null)
                            {
                                //Name
                                if (thisMethod.Name != objMethod.Name)
                                {
                                    return false;
                                }

                                //ReturnType
                                if (thisMethod.ReturnType.ToString() != objMethod.ReturnType.ToString())
                                {
                                    return false;
                                }

                                //Function
                                if (thisMethod.Function != objMethod.Function)
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                //Return false if none succeded
                                return false;
                            }
                        }
                    }
                }
            }
            // Equal only if every check above passed. The parameter's own FromVersion, ToVersion
            // and DeviceTypes take no part in this comparison. obj must not be null.
            return true;
        }

        /// <summary>
        /// Compares the name of an instance data with another one.
        /// </summary>
        /// <param name="obj">Instance data of another device.</param>
        /// <returns>true, if the instance data has the same name, false otherwise.</returns>
        public bool CompareNames(Parameter obj)
        {
            //Name
            if (name != obj.Name)
            {
                // Ordinal, case-sensitive comparison; obj must not be null.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks, if parameter version is valid (formerly this was die VER() condition)
        /// </summary>
        /// <param name="version">Version to be checked.</param>
        /// <returns>true, if version is ok</returns>
        public bool CheckVersion(int version)
        {
            // Range rule: FromVersion is inclusive and ToVersion exclusive, and "*" leaves that
            // side open. With FromVersion "3" and ToVersion "5", versions 3 and 4 pass and 5
            // fails. With both set to "*", every version passes.
            bool ret = true;

            if (this.fromVersion != "*")
            {
                // FromVersion must be "*" or an integer string here, since int.Parse throws
                // FormatException for anything else, such as "1.2" or an empty string.
                if (version < int.Parse(this.fromVersion))
                    ret = false;
            }

            if (this.toVersion != "*")
            {
                // A version equal to ToVersion is already rejected. Adjacent ranges such as
                // "*".."5" and "5".."*" therefore never both accept the same version.
                if (version >= int.Parse(this.toVersion))
                    ret = false;
            }

            return ret;
        }
    }

    /// <summary>
    /// Container for instance data.
    /// </summary>
    public class ParameterCollection : NamedItemList<Parameter>
    {
        public ParameterCollection() :
            base()
        {
        }
    }

    /// <summary>
    /// Dependency function.
    /// </summary>
    public class Dependency : INamedItem
    {
        private string name;
        private string deviceTypes;
        private string fromVersion;
        private string toVersion;

        /// <summary>
        /// Get or set the instance data name.
        /// </summary>
        [XmlAttribute()]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Get or set the minimal device version.
        /// </summary>
        [XmlAttribute()]
        public string FromVersion
        {
            get
            {
                return this.fromVersion;
            }

            set
            {
                this.fromVersion = value;
            }
        }
        
        /// <summary>
        /// Get or set maximal device version.
        /// </summary>
        [XmlAttribute()]
        public string ToVersion
        {
            get
            {
                return this.toVersion;
            }

            set
            {
                this.toVersion = value;
            }
        }

        /// <summary>
        /// Get or set the device type, for which this dependency is valid.
        /// </summary>
        [XmlAttribute()]
        public string DeviceTypes
        {
            get
            {
                return this.deviceTypes;
            }

            set
            {
                this.deviceTypes = value;
            }
        }

        public Dependency()
        {
            // Open "*" defaults, as for Parameter. CompareTo compares these strings verbatim.
            this.fromVersion = "*";
            this.toVersion = "*";
            this.deviceTypes = "*";
        }
    }

    /// <summary>
    /// List of dependencies between the parameters.<br></br> 
    /// Each instance data may have predecessor parameters 
    /// that enable or disable this instance data.
    /// </summary>
    public class DependencyCollection : NamedItemList<Dependency>
    {
        /// <summary>
        /// Searches a dependency by its deviceType name.
        /// </summary> 
        public Dependency GetItemByDeviceType(string deviceType)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // Compares the whole DeviceTypes string case-insensitively through current-culture
                // ToLower, so a default "*" entry only matches a query of "*". deviceType must not
                // be null.
                if (base[i].DeviceTypes.ToLower() == deviceType.ToLower())
                {
                    return base[i];
                }
            }
            return null;
        }

        public DependencyCollection() :
            base()
        {
        }
    }

    /// <summary>
    /// Container for event list labels for an device type.
    /// </summary>
    public class EventListLabels
    {
        public enum VVOTypes
        {
            VVO1,
            VVO2,
            VVO3
        }

        private string version;
        private VVOTypes vvoType;

        /// <summary>
        /// Container for event list parameter labels.
        /// </summary>
        [XmlArrayItem(typeof(EventListParameterLabel))]
        public EventListParameterLabelCollection Items;

        public EventListLabels()
        {
            this.Items = new EventListParameterLabelCollection();
            // Defaults for a labels file that sets neither Version nor VVOType.
            this.version = "0.0.0";
            this.vvoType = VVOTypes.VVO3;
        }

        /// <summary>
        /// Get or set the version.
        /// </summary>
        [XmlAttribute()]
        public string Version
        {
            get
            {
                return this.version;
            }

            set
            {
                this.version = value;
            }
        }

        /// <summary>
        /// Get or set the VVO type.
        /// </summary>
        [XmlAttribute()]
        public VVOTypes VVOType
        {
            get
            {
                return this.vvoType;
            }

            set
            {
                this.vvoType = value;
            }
        }

        #region methods

        /// <summary>
        /// Returns a list of attribute labels of a vvo2 index. (Attribute labels are 
        /// the names of event list parameters).
        /// </summary>
        /// <param name="vvo2Index">Index to be looked for in collection.</param>
        /// <param name="vvo2SubIndices">Indices to be looked for in collection.</param>
        /// <param name="checkCompleteStringOfSubIndices"> : true, if SubIndices should
        /// be checked completly, false if only the numeric values allowed in scene 2 of EL
        /// shall be checked.</param>
        /// <returns>Label in suite, if found or null, if not found.</returns> 
        public EventListParameterLabel GetVVO2Item(string vvo2Index, string vvo2SubIndices, bool checkCompleteStringOfSubIndices)
        {
            //Filter vvo2 index collection
            EventListParameterLabelCollection vvo2collection = this.Items.GetAFilteredVVO2Collection(vvo2Index);

            //First, search complete String
            for (int i = 0; i < vvo2collection.Count; i++)
            {
                // First pass looks only at entries with this vvo2Index, and the whole sub-index
                // string must match exactly (ordinal, case-sensitive). An exact hit wins even when
                // a later entry would also pass the segment rules below.
                if (vvo2collection[i].Vvo2SubIndices == vvo2SubIndices)
                {
                    return vvo2collection[i];
                }
            }

            // Second pass runs only when checkCompleteStringOfSubIndices is false and compares
            // segments split at '.'. Table "3.x.5" matches input "3.7.5" and "3.*.5", but not
            // "3.7.6" or "3.7". Both the input and every stored Vvo2SubIndices of this index are
            // split here, so neither may be null.
            if (!checkCompleteStringOfSubIndices)
            {
                //Second, search only numeric String

                for (int i = 0; i < vvo2collection.Count; i++)
                {
                    //Split eventlist setting
                    string[] eventListTable = vvo2collection[i].Vvo2SubIndices.Split('.');

                    //Split eventlist content
                    string[] inputList = vvo2SubIndices.Split('.');

                    // Entries with a different number of segments never match, so "3.4" does not
                    // match "3.4.0".
                    if (eventListTable.Length == inputList.Length)
                    {
                        bool subidxSame = true;

                        //Compare every subidx, prefer table from FDD than from Eventlist 
                        for (int s = 0; s < eventListTable.Length; s++)
                        {
                            if (inputList[s] == "*" || !this.IsNumeric(eventListTable[s]))
                            {
                                //Wildcards and non-numeric table entries always match
                                continue;
                            }

                            //Numeric values have to be the same
                            if (!(this.IsNumeric(inputList[s])))
                            {
                                // A non-numeric input segment also matches any table segment. Only
                                // a numeric-against-numeric pair can make an entry fail.
                                continue;
                            }
                            // Both segments are numeric but are compared as strings, so "01" and
                            // "1" count as different.
                            if (eventListTable[s] != inputList[s])
                            {
                                subidxSame = false;
                                break;
                            }
                        }

                        if (subidxSame)
                        {
                            return vvo2collection[i];
                        }
                    }
                }
            }

            // Null when no entry has this vvo2Index, or when none passes either pass.
            return null;
        }

        /// <summary>
        /// Returns a list of attribute labels of a vvo2 index. (Attribute labels are 
        /// the names of event list parameters).
        /// </summary>
        /// <param name="vvo2Index">Index to be looked for in collection.</param>
        /// <param name="vvo2SubIndices">Indices to be looked for in collection.</param>
        /// <returns>Label in suite, if found or null, if not found.</returns>
        public EventListParameterLabel GetVVO2Item(string vvo2Index, string vvo2SubIndices, string busType)
        {
            // Exact match on all three keys; no segment or wildcard rules apply here.
            for (int i = 0; i < this.Items.Count; i++)
            {
                if (this.Items[i].Vvo2Index == vvo2Index
                    && this.Items[i].Vvo2SubIndices == vvo2SubIndices
                    && this.Items[i].BusType == busType)
                {
                    return this.Items[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a list of attribute labels of a VVO3 index.
        /// </summary>
        /// <param name="vvo3Index">Index to be looked for in collection.</param>
        /// <param name="vvo3SubIndex">SubIndex to be looked for in collection.</param>
        /// <returns>Label in suite, if found or null, if not found.</returns>
        public EventListParameterLabel GetItem(int vvo3Index, int vvo3SubIndex)
        {
            // BusType is ignored. When the same index and subindex exist under several bus types,
            // the first entry in list order is returned.
            for (int i = 0; i < this.Items.Count; i++)
            {
                if (this.Items[i].Vvo3Index == vvo3Index
                    && this.Items[i].Vvo3SubIndex == vvo3SubIndex)
                {
                    return this.Items[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Returns a list of attribute labels of a VVO3 index.
        /// </summary>
        /// <param name="vvo3Index">Index to be looked for in collection.</param>
        /// <param name="vvo3SubIndex">SubIndex to be looked for in collection.</param>
        /// <returns>Label in suite, if found or null, if not found.</returns>
        public EventListParameterLabel GetItem(int vvo3Index, int vvo3SubIndex, string busType)
        {
            // Same as the two-key lookup but limited to one bus type; "" matches only entries
            // without a bus type.
            for (int i = 0; i < this.Items.Count; i++)
            {
                if (this.Items[i].Vvo3Index == vvo3Index
                    && this.Items[i].Vvo3SubIndex == vvo3SubIndex
                    && this.Items[i].BusType == busType)
                {
                    return this.Items[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Returns a list of attribute labels of a VVO3 index.
        /// </summary>
        /// <param name="vvo3Index">Index to be looked for in collection.</param>
        /// <param name="vvo3SubIndex">SubIndex to be looked for in collection.</param>
        /// <returns>Label in suite, if found or null, if not found.</returns>
        public EventListParameterLabel GetVVO3Item(int vvo3Index, int vvo3SubIndex)
        {
            // Same result as GetItem with two keys.
            return this.GetItem(vvo3Index, vvo3SubIndex);
        }

        /// <summary>
        /// Returns a list of attribute labels of a VVO3 index.
        /// </summary>
        /// <param name="vvo3Index">Index to be looked for in collection.</param>
        /// <param name="vvo3SubIndex">SubIndex to be looked for in collection.</param>
        /// <returns>Label in suite, if found or null, if not found.</returns>
        public EventListParameterLabel GetVVO3Item(int vvo3Index, int vvo3SubIndex, string busType)
        {
            return this.GetItem(vvo3Index, vvo3SubIndex, busType);
        }


        /// <summary>
        /// Parses with the invariant culture and NumberStyles.Float, so "7", "-2", "+3" and "1e3"
        /// count as numeric, while "x" and "" do not. Only whether the parse succeeds matters; the
        /// parsed value is discarded.
        /// </summary>
        private Boolean IsNumeric(String InputStr)
        {
            Double Result;
            return Double.TryParse(InputStr, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Result);
        }
        #endregion
    }

    /// <summary>
    /// Container for event list parameter labels. Within one device, there are multiple
    /// label text resources for parameter subindices.
    /// </summary>
    public class EventListParameterLabel : INamedItem
    {
        private string vvo2Index;
        private string vvo2SubIndices;
        private int vvo3Index;
        private int vvo3SubIndex;

        private string context;
        private string labelId;
        private string label;
        private string labelReplaceText;

        private string selectionList;
        /// <summary>
        /// This selection list is for vvo3 event list, where key value pairs are 
        /// used instead of just a (key) value. In the suite this value is accessed 
        /// via vvo_get_event_list_parameters_keys(...).
        /// </summary>
        private string selectionListVVO3;
        private string displayMethodForValue;

        //BusType is necessary for VVO 2.0 Parameters.
        private string busType;

        /// <summary>
        /// Can be used by the suite to search for all relevant parameters of event list.
        /// </summary>
        private string suiteParametername;

        /// <summary>
        /// A buildup address for VEGAlog.
        /// </summary>
        private string vvoAdresse;
        
        private string note;
        
        public EventListParameterLabel()
        {
            // Text fields start empty and both VVO3 keys start at 0. An entry without VVO3
            // attributes therefore has the Name "0.0." followed by its bus type.
            this.vvo2Index = string.Empty;
            this.vvo2SubIndices = string.Empty;
            this.vvo3Index = 0;
            this.vvo3SubIndex = 0;
            this.context = "";
            this.labelId = "";
            this.label = "";
            this.selectionList = "";
            this.selectionListVVO3 = "";
            this.displayMethodForValue = "";
            this.labelReplaceText = "";
            this.busType = "";
            this.vvoAdresse = "";
            this.suiteParametername = "";
            this.note = "";
        }

        #region Accessors

            /// <summary>
            /// Get or set the VVO2.0 Index.
            /// </summary>
            [XmlAttribute()]
            public string Vvo2Index
            {
                get
                {
                    return this.vvo2Index;
                }

                set
                {
                    this.vvo2Index = value;
                }
            }
        
            /// <summary>
            /// Get or set the VVO2.0 SubIndices.
            /// </summary>
            [XmlAttribute()]
            public string Vvo2SubIndices
            {
                get
                {
                    return this.vvo2SubIndices;
                }

                set
                {
                    this.vvo2SubIndices = value;
                }
            }

            /// <summary>
            /// Get or set the VVO3.0 Index.
            /// </summary>
            [XmlAttribute()]
            public int Vvo3Index
            {
                get
                {
                    return this.vvo3Index;
                }

                set
                {
                    this.vvo3Index = value;
                }
            }

            /// <summary>
            /// Get or set the VVO3.0 SubIndex.
            /// </summary>
            [XmlAttribute()]
            public int Vvo3SubIndex
            {
                get
                {
                    return this.vvo3SubIndex;
                }

                set
                {
                    this.vvo3SubIndex = value;
                }
            }

            /// <summary>
            /// Get or set context. This is needed for translation.
            /// </summary>
            [XmlAttribute()]
            public string Context
            {
                get
                {
                    return this.context;
                }

                set
                {
                    this.context = value;
                }
            }

            /// <summary>
            /// Get or set the label id. This is needed for translation.
            /// </summary>
            [XmlAttribute()]
            public string LabelId
            {
                get
                {
                    return this.labelId;
                }

                set
                {
                    this.labelId = value;
                }
            }

            /// <summary>
            /// Get or set the label. Parameters with multiple entries are entering 
            /// multiple instances of this text.
            /// </summary>
            [XmlAttribute()]
            public string Label
            {
                get
                {
                    return this.label;
                }

                set
                {
                    this.label = value;
                }
            }

            /// <summary>
            /// Get or set the label replace text. This is needed for translation.
            /// </summary>
            [XmlAttribute()]
            public string LabelReplaceText
            {
                get
                {
                    return this.labelReplaceText;
                }

                set
                {
                    this.labelReplaceText = value;
                }
            }

            /// <summary>
            /// Get or set the selection list
            /// </summary>
            [XmlAttribute()]
            public string SelectionList
            {
                get
                {
                    return this.selectionList;
                }

                set
                {
                    this.selectionList = value;
                }
            }

            /// <summary>
            /// This selection list is for vvo3 event list, where key value pairs are 
            /// used instead of just a (key) value. In the suite this value is accessed 
            /// via vvo_get_event_list_parameters_keys(...).
            /// </summary>
            [XmlAttribute()]
            public string SelectionListVVO3
            {
                get
                {
                    return this.selectionListVVO3;
                }

                set
                {
                    this.selectionListVVO3 = value;
                }
            }

            /// <summary>
            /// Get or set the display method for value. These are all known strings 
            /// within ParameterHelper that will accept 8 bit selection lists. Known 
            /// values are:
            /// <para />
            /// - byte_04_05_index: the bit value is taken bit index 4 and 5
            /// - byte_03_00_index: the bit value is taken bit index 3, 2, 1 and 0
            /// - byte_07_00_index: the entire byte is taken
            /// </summary>
            [XmlAttribute()]
            public string DisplayMethodForValue
            {
                get
                {
                    return this.displayMethodForValue;
                }

                set
                {
                    this.displayMethodForValue = value;
                }
            }

            /// <summary>
            /// Get or set the suite parameter name.
            /// </summary>
            [XmlAttribute()]
            public string SuiteParametername
            {
                get
                {
                    return this.suiteParametername;
                }

                set
                {
                    this.suiteParametername = value;
                }
            }

            /// <summary>
            /// Get or set the vvo address.
            /// </summary>
            [XmlAttribute()]
            public string VvoAdresse
            {
                get
                {
                    return this.vvoAdresse;
                }

                set
                {
                    this.vvoAdresse = value;
                }
            }

            /// <summary>
            /// Get or set notes. Will not be exported in any way.
            /// </summary>
            [XmlAttribute()]
            public string Note
            {
                get
                {
                    return this.note;
                }

                set
                {
                    this.note = value;
                }
            }

            /// <summary>
            /// BusType is necessary for VVO 2.0 Parameters.
            /// </summary>
            [XmlAttribute()]
            public string BusType
            {
                get
                {
                    return this.busType;
                }
                set
                {
                    this.busType = value;
                }
            }

            /// <summary>
            /// For display purposes only. Not used per XML.
            /// </summary>
            [XmlIgnore()]
            [Newtonsoft.Json.JsonIgnore]
            public string Name
            {
                get
                {
                    // Built from the VVO3 keys and the bus type: index 12, subindex 3 and bus type
                    // "" give "12.3.". VVO2 indices do not appear in it.
                    return vvo3Index.ToString() + "." + vvo3SubIndex.ToString() + "." + busType; 
                }
            }

        #endregion
    }

    /// <summary>
    /// Container for event list parameter labels.
    /// </summary>
    public class EventListParameterLabelCollection : NamedItemList<EventListParameterLabel>
    {
        /// <summary>
        /// Filters the collection by certain vvo2 index.
        /// </summary>
        /// <param name="vvo2Index">Index has to be filtered.</param>
        /// <returns>Filtered collection.</returns>
        public EventListParameterLabelCollection GetAFilteredVVO2Collection(string vvo2Index)
        {
            // Always returns a new collection; an unknown index gives an empty one, never null.
            EventListParameterLabelCollection resultCollection = new EventListParameterLabelCollection();
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Vvo2Index == vvo2Index)
                {
                    resultCollection.Add(this[i]);
                }
            }
            return resultCollection;
        }

        /// <summary>
        /// Searches an event list item by using its suite event list name.
        /// </summary> 
        public EventListParameterLabel GetItemBySuiteParameterName(string parameterName)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // Case-insensitive through current-culture ToUpper; parameterName and every
                // SuiteParametername must be non-null.
                if (this[i].SuiteParametername.ToUpper() == parameterName.ToUpper())
                {
                    return this[i];
                }
            }

            return null;
        }
    }

    /// <summary>
    /// A simple parameter reference.
    /// </summary>
    public class FdtSingleParameter
    {
        /// <summary>
        /// Name of reference. E.g. in a group.
        /// </summary>
        [XmlAttribute()]
        public string Name = "";

        /// <summary>
        /// Referencing ID.
        /// </summary>
        [XmlAttribute()]
        public string Id = "";

        /// <summary>
        /// Information about semantics.
        /// </summary>
        [XmlAttribute()]
        public string SemanticInformation = "";

        /// <summary>
        /// Referenced data type.
        /// </summary>
        [XmlAttribute()]
        public string DataType = "";

        /// <summary>
        /// Referenced item type.
        /// </summary>
        [XmlAttribute()]
        public string ItemType = "";

        /// <summary>
        /// Referneced item Kind.
        /// </summary>
        [XmlAttribute()]
        public string ItemKind = "";

        /// <summary>
        /// Explicit reference name used in (for example) strings.
        /// </summary>
        [XmlAttribute()]
        public string ParameterReference = "";
    }

    /// <summary>
    /// A group of parameters.
    /// </summary>
    public class FdtSingleParameterGroup
    {
        /// <summary>
        /// Name of group. Only used for identification here.
        /// </summary>
        [XmlAttribute()]
        public string Name = "";

        /// <summary>
        /// GLabel ID of group. Used for (for example) headlines.
        /// </summary>
        [XmlAttribute()]
        public string LabelId = "";

        /// <summary>
        /// Sub-Groups.
        /// </summary>
        public FdtSingleParameterGroupCollection GroupItems;

        /// <summary>
        /// Parameter references of group.
        /// </summary>
        public FdtSingleParameterCollection Items;

        /// <summary>
        /// Groups nest through GroupItems to any depth, and both lists start empty rather than
        /// null.
        /// </summary>
        public FdtSingleParameterGroup()
        {
            this.GroupItems = new FdtSingleParameterGroupCollection();
            this.Items = new FdtSingleParameterCollection();
        }
    }

    /// <summary>
    /// Main data structure for single parameter resource file.
    /// 
    /// This contains all sub-parameters, references and groups references.
    /// A structure can be expected in the following form:
    /// - Reference
    /// - Groups (*n)
    /// </summary>
    public class FdtSingleParameterDefinition
    {
        public FdtSingleParameterGroupCollection Items;

        public FdtSingleParameterDefinition()
        {
            this.Items = new FdtSingleParameterGroupCollection();
        }
    }

    /// <summary>
    /// A collection of parameter references.
    /// </summary>
    public class FdtSingleParameterCollection : CollectionBase<FdtSingleParameter>
    {
        public FdtSingleParameter GetItemByName(string name)
        {
            // The first entry whose Name matches (ordinal) is returned; null if there is none.
            for (int i = 0; i < this.List.Count; i++)
            {
                if (this.List[i].Name == name)
                {
                    return List[i];
                }
            }
            return null;
        }
    }

    /// <summary>
    /// A collection of parameter groups.
    /// </summary>
    public class FdtSingleParameterGroupCollection : CollectionBase<FdtSingleParameterGroup>
    {
        public FdtSingleParameterGroup GetItemByName(string name)
        {
            // Searches this level only; groups nested in GroupItems are not searched.
            for (int i = 0; i < this.List.Count; i++)
            {
                if (this.List[i].Name == name)
                {
                    return List[i];
                }
            }
            return null;
        }
    }
}
