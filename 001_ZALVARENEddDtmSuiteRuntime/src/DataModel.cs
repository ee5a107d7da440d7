using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using ZALVAREN.EddDtmSuite.Runtime.FdtInterface.FdtTypes;

namespace ZALVAREN.EddDtmSuite.Runtime
{
    public class DtmContext
    {
        public DtmContext()
        {
            // 1033 is the Windows LCID for English (United States) and is used as the starting
            // language.
            languageId = "1033";  // default is german=1031  english=1033
            //PBU-telegram data
            fdtUser = ZALVAREN.EddDtmSuite.Runtime.FdtInterface.FdtTypes.FdtUsers.Observer;
            this.dtmUser = DtmContext.DtmUsers.Kunde;
            this.fdtAdminFlag = false;
            this.dtmSystemTag = "";
            this.systemGuiLabel = "";
            this.dtmState = FdtStates.zombie;
            this.typeData = new DeviceTypeRelatedData();
            this.deviceTypeId = "";
            functionNameSpace = "";
            this.onlineInfo = new OnlineDeviceTypeInfo();
            this.plattform = "";
            this.dtmProgId = "";
            this.connectionState = DtmContext.ConnectionStates.noCommSet;
            this.fdt121Frame = false;  // is set/unset at PCI connection time.
            this.deviceTypeDescriptionTextId = "";
            this.exportFileExtension = "";
            this.privateDialogEnabled = true;
            this.dtmVendor = new VendorInfo();
            this.myZalvarenLoggedIn = false;
            this.dtmCollection = "";
            this.frameName = "";
            this.dtmFamily = "";
            this.busTypeParent = "";
            this.parentDtmId = "";
            this.serviceRecordState = ServiceRecordStates.offline;
            this.serviceRecordFileName = "";
            this.serviceRecordFilePart = 0;
            this.connectedViaFieldbus = FieldbusProtocols.unknown;
            this.pactwareDirectMode = false;
            iFunc = null;
            // This must be created before any setter that mirrors into it, such as DtmSystemTag,
            // SystemGuiLabel or PrivateDialogEnabled, can run.
            this.specificFunctionContext = new EnvironmentSpecificContext();
            this.allPictureLabelInfos = null;
            this.metApplications = null;
            this.isApp = false;
            this.pictureInfos = null;
            this.iscoParshalFlumes = null;
            // Assigned through the auto-property because it has no backing field.
            WebUiApplication = "";
        }

        // some relations that must not be in the PBU data but must be in GUI tasks
        [XmlIgnore]
        [JsonIgnore]
        public IFunctionCall FunctionCall { get { return iFunc; } set { iFunc = value; } }

        // some runtime data that must not be in the PBU data but shall exist during the GUI tasks
        public EnvironmentSpecificContext SpecificFunctionContext { get { return specificFunctionContext; } set { specificFunctionContext = value; } }
        [XmlIgnore]
        public IDataResourceProvider AllPictureLabelInfos { get { return allPictureLabelInfos; } set { allPictureLabelInfos = value; } }
        [XmlIgnore]
        public IDataResourceProvider MetApplications { get { return metApplications; } set { metApplications = value; } }
        [XmlIgnore]
        public IDataResourceProvider PictureInfos { get { return pictureInfos; } set { pictureInfos = value; } }
        [XmlIgnore]
        public IDataResourceProvider DeviceErrorCodes { get { return deviceErrorCodes; } set { deviceErrorCodes = value; } }
        [XmlIgnore]
        public IDataResourceProvider IscoParshalFlumes { get { return iscoParshalFlumes; } set { iscoParshalFlumes = value; } }
        [XmlIgnore]
        public IDataResourceProvider EventListLabels { get { return eventListLabels; } set { eventListLabels = value; } }
        [XmlIgnore]
        public IDataResourceProvider EventListEnums { get { return eventListEnums; } set { eventListEnums = value; } }
        [XmlIgnore]
        public IDataResourceProvider TransactionsList { get { return transactionsList; } set { transactionsList = value; } }
        [XmlIgnore]
        public IDataResourceProvider ModbusRegister { get { return modbusRegister; } set { modbusRegister = value; } }

        // sections from here: typedata (this data are any times active, also in NOT active devices)

        public ZALVAREN.EddDtmSuite.Runtime.DeviceTypeRelatedData TypeData { get { return typeData; } set { typeData = value; } }

        // sections from here: onlineInfo (this data are only valid when connected to online devices)

        public ZALVAREN.EddDtmSuite.Runtime.OnlineDeviceTypeInfo OnlineInfo { get { return onlineInfo; } set { onlineInfo = value; } }

        // vendor and online device info for template functions

        public ZALVAREN.EddDtmSuite.Runtime.VendorInfo DtmVendor { get { return dtmVendor; } set { dtmVendor = value; } }

        // further values not in PBU data but important for other devices

        [XmlAttribute]
        public FdtStates DtmState { get { return dtmState; } set { dtmState = value; } }

        [XmlIgnore]
        [JsonIgnore]
        public bool CommunicationPossible
        {
            get
            {
                // The transition states also count, so callers may still act on the parent while
                // going online or offline.
                if (dtmState == FdtStates.online || dtmState == FdtStates.communication_set || dtmState == FdtStates.going_online || dtmState == FdtStates.going_offline)  // also in transition the operator may do something to parent
                    return true;
                else
                    return false;
            }
        }
        [XmlAttribute]
        public DtmContext.ConnectionStates ConnectionState { get { return connectionState; } set { connectionState = value; } }
        [XmlAttribute]
        public string BusTypeParent { get { return busTypeParent; } set { busTypeParent = value; } }
        [XmlAttribute]
        public string ParentDtmId { get { return parentDtmId; } set { parentDtmId = value; } }

        // special runtime attributes that must be known by other modules:

        [XmlAttribute]
        public string LanguageId { get { return languageId; } set { languageId = value; } }
        [XmlAttribute]
        public ZALVAREN.EddDtmSuite.Runtime.FdtInterface.FdtTypes.FdtUsers FdtUser { get { return fdtUser; } set { fdtUser = value; } }
        public bool FdtAdminFlag { get { return fdtAdminFlag; } set { fdtAdminFlag = value; } }
        [XmlAttribute]
        public DtmContext.DtmUsers DtmUser { get { return dtmUser; } set { dtmUser = value; } }
        [XmlAttribute]
        public string DtmSystemTag
        {
            get { return dtmSystemTag; }
            set
            {
                dtmSystemTag = value;
                // This is mirrored into the environment context so that code holding only the
                // context sees the current tag. The specific context must be non-null before this
                // setter runs, including during XML deserialization.
                this.SpecificFunctionContext.DtmSystemTag = value;
            }
        }
        [XmlAttribute]
        public string SystemGuiLabel
        {
            get { return systemGuiLabel; }
            set
            {
                systemGuiLabel = value;
                // Same mirroring as DtmSystemTag. It uses the field directly, so a null context
                // throws here.
                this.specificFunctionContext.SystemGuiLabel = value;
            }
        }
        [XmlAttribute]
        public string DtmPath { get { return dtmPath; } set { dtmPath = value; } }
        [XmlAttribute]
        public string SilPrinterPath { get { return silPrinterPath; } set { silPrinterPath = value; } }
        // paths      
        [XmlAttribute]
        public string ViewerPath { get { return viewerPath; } set { viewerPath = value; } }
        [XmlAttribute]
        public string ToolsDataViewerImportPath { get { return toolsDataViewerImportPath; } set { toolsDataViewerImportPath = value; } }
        [XmlAttribute]
        public string ToolsMyZalvarenClientPath { get { return toolsMyZalvarenClientPath; } set { toolsMyZalvarenClientPath = value; 
            } }
        [XmlAttribute]
        public string AssemblyPath { get { return assemblyPath; } set { assemblyPath = value; } }
        [XmlAttribute]
        public string DtmFamily { get { return dtmFamily; } set { dtmFamily = value; } }
        [XmlAttribute]
        public string WebUiApplication { get; set; }
        [XmlAttribute]
        public string HelpFile { get { return helpFile; } set { helpFile = value; } }
        [XmlAttribute]
        public bool MyZalvarenLoggedIn { get { return myZalvarenLoggedIn; } set { myZalvarenLoggedIn = value; } }
        [XmlAttribute]
        public string DtmCollection { get { return dtmCollection; } set { dtmCollection = value;  } }

        // some further useful data

        [XmlAttribute]
        public string FunctionNameSpace { get { return functionNameSpace; } set { functionNameSpace = value; } }
        [XmlAttribute]
        public string DeviceTypeId { get { return deviceTypeId; } set { deviceTypeId = value; } }
        [XmlAttribute]
        public string Plattform { get { return plattform; } set { plattform = value; } }
        [XmlAttribute]
        public bool PrivateDialogEnabled 
        { 
            get { return privateDialogEnabled; } 
            set 
            { 
                privateDialogEnabled = value;
                // This is mirrored into the environment context. The setter throws if
                // specificFunctionContext has been set to null.
                specificFunctionContext.PrivateDialogEnabled = value;
                }
        }
        [XmlAttribute]
        public bool FdtLock { get { return fdtLock; } set { fdtLock = value; } }
        [XmlAttribute]
        public bool FdtLockPossible { get { return fdtLockPossible; } set { fdtLockPossible = value; } }
        [XmlAttribute]
        public bool Fdt121Frame { get { return fdt121Frame; } set { fdt121Frame = value; } }
        [XmlAttribute]
        public string DeviceTypeDescriptionTextId { get { return deviceTypeDescriptionTextId; } set { deviceTypeDescriptionTextId = value; } }
        [XmlAttribute]
        public string ExportFileExtension { get { return exportFileExtension; } set { exportFileExtension = value; } }
        public string DtmProgId { get { return dtmProgId; } set { dtmProgId = value; } }
        public string DtmVersion { get { return dtmVersion; } set { dtmVersion = value; } }
        public string DtmDate { get { return dtmDate; } set { dtmDate = value; } }
        [XmlAttribute]
        public string FrameName { get { return frameName; } set { frameName = value; } }

        [XmlAttribute]
        public DtmContext.ServiceRecordStates ServiceRecordState { get { return serviceRecordState; } set { serviceRecordState = value; } }
        /// <summary>
        /// Excluded from XML and JSON because the getter adds the part suffix. Round-tripping it
        /// would add the suffix to the base again. The base and the part are stored separately
        /// instead.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public string ServiceRecordFileName
        {
            get
            {
                // Part 0 means no suffix. After NextServiceRecordFileNamePart has been called
                // twice, a base "Band_201" reads "Band_201(2)".
                if (this.ServiceRecordFilePart > 0)
                    return serviceRecordFileName + "(" + this.ServiceRecordFilePart.ToString() + ")";
                else
                    return serviceRecordFileName;
            }
            set
            {
                // Setting a new base always restarts numbering. ServiceRecordFileNameBase below
                // sets the base without the reset, so XML loading keeps the stored part.
                serviceRecordFileName = value; // device dtm sets the default file: Band_201_SN_12345678 or so
                serviceRecordFilePart = 0;
            }
        }
        /// <summary>
        /// Increments first, so the first call returns 1. Repeated calls are not checked for int
        /// overflow.
        /// </summary>
        public int NextServiceRecordFileNamePart()
        {
            this.serviceRecordFilePart++;
            return this.serviceRecordFilePart;
        }
        [XmlAttribute]
        public string ServiceRecordFileNameBase { get { return serviceRecordFileName; } set { serviceRecordFileName = value; } }
        [XmlAttribute]
        public int ServiceRecordFilePart { get { return serviceRecordFilePart; } set { serviceRecordFilePart = value; } }
        [XmlAttribute]
        public bool PactwareDirectMode { get { return pactwareDirectMode; } set { pactwareDirectMode = value; } }  // means this module is in charge of the connection to device at runtime, C55 connection and pactware don't need this property.

        // determine that the DTM is active connected to Fieldbus device
        [XmlAttribute]
        public FieldbusProtocols ConnectedViaFieldbus { get { return connectedViaFieldbus; } set { connectedViaFieldbus = value; } }

        [XmlAttribute]
        public bool IsApp { get { return isApp; } set { isApp = value; } }
        /// <summary>
        /// This shares the isApp field with IsApp. Both attributes are written to XML, and on load
        /// the one read last wins.
        /// </summary>
        [XmlAttribute]
        public bool IsFdt3 { get { return isApp; } set { isApp = value; } }  // obsolete

        public bool CheckUserLevel(string level)
        {
            // Matches the enum names exactly and case-sensitively. Any other level string,
            // including null or "", grants access. Access relies on the enum order Kunde <
            // ServiceEbene1 < ServiceEbene2.
            if (level == DtmContext.DtmUsers.Kunde.ToString())
                return ((int)dtmUser >= (int)DtmContext.DtmUsers.Kunde);
            else
                if (level == DtmContext.DtmUsers.ServiceEbene1.ToString())
                return ((int)dtmUser >= (int)DtmContext.DtmUsers.ServiceEbene1);
            else
                    if (level == DtmContext.DtmUsers.ServiceEbene2.ToString())
                        return ((int)dtmUser >= (int)DtmContext.DtmUsers.ServiceEbene2);
            else
                return true;
        }

        public void OnError(string message)
        {
            // Errors are silently dropped when no environment context is attached.
            if (specificFunctionContext != null)
                specificFunctionContext.OnError(message);
        }
        public bool DeviceUnLocked
        {
            get
            {
                // Only the two parameterization states count as unlocked. The states lockedNotSIL,
                // verifySIL and safeOperatingModeSIL do not. onlineInfo must not be null here.
                return ((this.onlineInfo.LockState == DeviceLockStates.parameterizationNotSIL) || (this.onlineInfo.LockState == DeviceLockStates.parameterizationSIL));
            }
        }
        public bool SynchronizedModeActive
        {
            get
            {
                // Synchronized mode is always on unless the function namespace is one of the five
                // listed. For those five, it follows the start option. A null
                // SpecificFunctionContext throws only when the namespace is one of the listed
                // ones, because of short-circuit evaluation.
                return  ((this.functionNameSpace != "P3") && (this.functionNameSpace != "P3Bar") && (this.functionNameSpace != "P3FMCW")  && (this.functionNameSpace != "PulsP4") && (this.functionNameSpace != "Puls2x")) || this.SpecificFunctionContext.StartOptions.SynchronizedMode;
            }
        }

        // new message box functions to notice user that we are in standalone mode
        public VvoMessageBox.VvoDialogResult VvoFdtMessageBox(string text, string caption, VvoMessageBox.VvoMessageBoxButtons buttons, VvoMessageBox.VvoMessageBoxIcon icon, VvoMessageBox.VvoMessageBoxDefaultButton defaultButton)
        {
            // Enums are passed to the environment as int, so the Vvo enum values must match what
            // SystemSpecificMessageBox expects.
            return VvoMessageBox.GetVvoDialogResult(this.SpecificFunctionContext.SystemSpecificMessageBox(text, caption, (int)buttons, (int)icon, (int)defaultButton));
        }
        public VvoMessageBox.VvoDialogResult VvoFdtMessageBox(string text, VvoMessageBox.VvoMessageBoxButtons buttons, VvoMessageBox.VvoMessageBoxIcon icon, VvoMessageBox.VvoMessageBoxDefaultButton defaultButton)
        {
            // The caption defaults to SystemGuiLabel in this overload and in all the helpers
            // below.
            return this.VvoFdtMessageBox(text, this.SystemGuiLabel, buttons, icon, defaultButton);
        }
        public VvoMessageBox.VvoDialogResult VvoFdtQuestionBox(string text, VvoMessageBox.VvoMessageBoxButtons buttons, VvoMessageBox.VvoMessageBoxDefaultButton defaultButton)
        {
            return this.VvoFdtMessageBox(text, this.SystemGuiLabel, buttons, VvoMessageBox.VvoMessageBoxIcon.Question, defaultButton);
        }
        public VvoMessageBox.VvoDialogResult VvoFdtQuestionBox(string text, VvoMessageBox.VvoMessageBoxButtons buttons)
        {
            return this.VvoFdtMessageBox(text, this.SystemGuiLabel, buttons, VvoMessageBox.VvoMessageBoxIcon.Question, VvoMessageBox.VvoMessageBoxDefaultButton.Button1);
        }
        public void VvoFdtInfoBox(string text)
        {
            this.VvoFdtMessageBox(text, this.SystemGuiLabel, VvoMessageBox.VvoMessageBoxButtons.OK, VvoMessageBox.VvoMessageBoxIcon.Information, VvoMessageBox.VvoMessageBoxDefaultButton.Button1);
        }
        public void VvoFdtExclamationBox(string text)
        {
            this.VvoFdtMessageBox(text, this.SystemGuiLabel, VvoMessageBox.VvoMessageBoxButtons.OK, VvoMessageBox.VvoMessageBoxIcon.Exclamation, VvoMessageBox.VvoMessageBoxDefaultButton.Button1);
        }


        // serialize/de-serializ support for saving/loading the frames topology  ///
        // and later for all other dtm infos which were done on a PC, so that a GUI engineer can
        // analyze all these data at his PC without a plugged device.
        public string Serialize()
        {
            // Only public read/write members are written. Members marked XmlIgnore, such as the
            // IDataResourceProvider sources and FunctionCall, are not kept. Their interface types
            // would also stop XmlSerializer from building.
            XmlSerializer s = new XmlSerializer(typeof(DtmContext));
            System.IO.StringWriter w = new System.IO.StringWriter();
            s.Serialize(w, this);
            return w.ToString();
        }
        public static DtmContext DeSerialize(string content)
        {
            XmlSerializer s = new XmlSerializer(typeof(DtmContext));
            System.IO.StringReader r = new System.IO.StringReader(content);
            // Runs the public constructor first, so defaults stay in place for attributes missing
            // from the content. An XML body that does not fit throws InvalidOperationException.
            return (DtmContext) s.Deserialize(r);
        }

        // sections. Variables from here

        public enum DtmUsers { Kunde, ServiceEbene1, ServiceEbene2 };
        public enum FieldbusProtocols { unknown, HART, PB, FF, MODBUS }
        public enum ServiceRecordStates { offline, online, goingOnline, goingOffline }
        public enum ConnectionStates { noCommSet, commSet, onlineCommError, onlineNotChecked, onlineChecked }
        /// <summary>
        /// The numeric values 0..4 come from the declaration order. Reordering these would break
        /// the mapping.
        /// </summary>
        public enum DeviceLockStates { parameterizationNotSIL, lockedNotSIL, parameterizationSIL, verifySIL, safeOperatingModeSIL }  // must match to DD set_locking_state 0..4

        // have this to be stored in device parameter file and be restarted with:
        private string languageId;
        private ZALVAREN.EddDtmSuite.Runtime.FdtInterface.FdtTypes.FdtUsers fdtUser;
        private bool fdtAdminFlag;
        private DtmContext.DtmUsers dtmUser;
        private string dtmSystemTag;
        private string systemGuiLabel;
        // paths
        private string dtmPath;
        private string viewerPath;
        private string toolsDataViewerImportPath;
        private string toolsMyZalvarenClientPath;
        private string silPrinterPath;
        private string assemblyPath;
        private FdtInterface.FdtTypes.FdtStates dtmState;
        //parameter stored 
        private ZALVAREN.EddDtmSuite.Runtime.DeviceTypeRelatedData typeData;
        // what is the current type (depends on online device info and the loaded DD)
        private string deviceTypeDescriptionTextId; // Delivered by the GMC-Type information. Needed in the FDT setDeviceTypeIdent method.
        private string functionNameSpace;
        private string deviceTypeId;
        //  parameter stored
        private OnlineDeviceTypeInfo onlineInfo;
        private string plattform;
        private bool privateDialogEnabled;
        private bool fdtLock;
        private string dtmProgId;
        private bool fdtLockPossible;
        private DtmContext.ConnectionStates connectionState;
        private string dtmVersion;
        private string dtmCollection;
        private string dtmDate;
        private bool fdt121Frame;
        private string helpFile;
        private string exportFileExtension;
        // sections from here
        private VendorInfo dtmVendor;
        private string dtmFamily;
        private bool myZalvarenLoggedIn;
        private string frameName;
        private string busTypeParent;
        private string parentDtmId;

        private DtmContext.ServiceRecordStates serviceRecordState;
        private string serviceRecordFileName;
        private int serviceRecordFilePart;  // for name extension of more than one file
                                            // determine that the DTM is active connected to Fieldbus device.
        private DtmContext.FieldbusProtocols connectedViaFieldbus;
        // flag holds info that an active pactware device dtm (pci connection) is able to diconnect/connect to device.
        private bool pactwareDirectMode;

        // sections from here: Fields not controlled by any other deciding information
        private IFunctionCall iFunc;  //IFunctionCall is in FDT interface, so that all functions are able to use it.
                                      // some values needed to transfer for environment specific services
        private EnvironmentSpecificContext specificFunctionContext;
        // some values only valid in P3web environment   GUID version
        private bool isApp;
        private IDataResourceProvider pictureInfos;
        private IDataResourceProvider deviceErrorCodes;
        private IDataResourceProvider allPictureLabelInfos;
        private IDataResourceProvider metApplications;
        private IDataResourceProvider iscoParshalFlumes;

        // event list data

        private IDataResourceProvider eventListLabels;
        private IDataResourceProvider eventListEnums;
        private IDataResourceProvider transactionsList;
        private IDataResourceProvider modbusRegister;
    }
    public class DeviceTypeRelatedData
    {
        public DeviceTypeRelatedData()
        {
            // The unit table defaults to HART until the device type selects another bus.
            this.unitTableSelection = "HART";
            this.plattformSupport = false;
        }
        //always valid, also in not connected state
        [XmlAttribute]
        public string UnitTableSelection { get { return unitTableSelection; } set { unitTableSelection = value; } }  // hART PA FF DP MOD  typically the GMC PBUS name like we have in xml source
        [XmlAttribute]
        public string DtmTypeName { get { return dtmTypeName; } set { dtmTypeName = value; } }                         // 168i DP PA 159S 167S FF LW700 LW800 Buoy B100 PuAx VC530 LPI MPT200 VC170 Fieldbus169s Pro Condu1xs Condu FF MPT PulsS33 P20 P20_2x Alpha W100 SiT SWR PulsS25 ReedS25
        [XmlAttribute]
        public bool PlattformSupport { get { return plattformSupport; } set { plattformSupport = value; } }
        [XmlAttribute]
        public bool ApprovalSil { get { return approvalSil; } set { approvalSil = value; } }
        [XmlAttribute]
        public bool ApprovalWhg { get { return approvalWhg; } set { approvalWhg = value; } }

        // fields
        private string unitTableSelection;
        private string dtmTypeName;
        private bool plattformSupport;
        private bool approvalSil;
        private bool approvalWhg;
    }

    public class OnlineDeviceTypeInfo
    {
        // online info
        public enum TypeCheckInfo { typeUnknown, checkedOk, checkedWrong }
       
        public OnlineDeviceTypeInfo()
        {
            typeCheckState = TypeCheckInfo.typeUnknown;
            fieldbusDeviceId = "";
            fieldbusMfrId = "";
            subDeviceType = "";
            deviceName = "";
            plattform = "";
            firmwareVersion = 0;
            firmwareVersionBoot = 0;
            fieldBusAddress = 0;
            whgDevice = 0;
            // The unlocked default means DeviceUnLocked reports true until a real lock state is
            // read.
            lockState = DtmContext.DeviceLockStates.parameterizationNotSIL;
            // 1 is treated as the not-yet-read value. Per the field note, 0 means an older
            // parameter set.
            vvo3ParameterVersion = 1;  //invalid
            serialNumber = "";
            isRunningBootPart = false;
            isDeviceConnected = false;
            isSimulationLocked = false;
        }
        //stored and used at the G40 integration time
        [XmlAttribute]
        public TypeCheckInfo TypeCheckState { get { return typeCheckState; } set { typeCheckState = value; } }
        [XmlAttribute]
        public string FieldbusDeviceId { get { return fieldbusDeviceId; } set { fieldbusDeviceId = value; } }  // accessed only once on GMC applikation call. HART: UID, PB: DeviceID, FF: mfr+devtype
        [XmlAttribute]
        public string FieldbusMfrId { get { return fieldbusMfrId; } set { fieldbusMfrId = value; } }  //used in HART and Profibus protokol as second identifying information
        [XmlAttribute]
        public string SubDeviceType { get { return subDeviceType; } set { subDeviceType = value; } }  //HART and Profibus needs this to detect the exact device variant, msb from V8 value, other word stay in FieldbusMfrId

        // stored in PBU file
        [XmlAttribute]
        public string DeviceName { get { return deviceName; } set { deviceName = value; } }     // device messages, info only
        [XmlAttribute]
        public int FirmwareVersion { get { return firmwareVersion; } set { firmwareVersion = value; } }  // GMC API needs this
        [XmlAttribute]
        public int FirmwareVersionBoot { get { return firmwareVersionBoot; } set { firmwareVersionBoot = value; } }  // GMC API needs this
        [XmlAttribute]
        public int Vvo3ParameterVersion { get { return vvo3ParameterVersion; } set { vvo3ParameterVersion = value; } }  // GMC API needs this

        [XmlAttribute]
        public int FieldBusAddress { get { return fieldBusAddress; } set { fieldBusAddress = value; } }  // GMC API needs this
        [XmlAttribute]
        public int WhgDevice { get { return whgDevice; } set { whgDevice = value; } }  //used In GMC DD language too
        [XmlAttribute]
        public int SilDevice { get { return silDevice; } set { silDevice = value; } }  //used In PACTware language too

        //the elements set at runtime are:
        [XmlAttribute]
        public string Plattform { get { return plattform; } set { plattform = value; } }  // holds information A,B,C or missing if not supported in the selected device.
        [XmlAttribute]
        public DtmContext.DeviceLockStates LockState { get { return lockState; } set { lockState = value; } }
        [XmlAttribute]
        public bool IsSpareElectronics { get { return isSpareElectronics; } set { isSpareElectronics = value; } }
        [XmlAttribute]
        public bool IsRunningBootPart { get { return isRunningBootPart; } set { isRunningBootPart = value; } }
        [XmlAttribute]
        public bool IsDeviceConnected { get { return isDeviceConnected; } set { isDeviceConnected = value; } }
        [XmlAttribute]
        public bool IsSimulationLocked { get { return isSimulationLocked; } set { isSimulationLocked = value; } }
        [XmlAttribute]
        public string SerialNumber { get { return serialNumber; } set { serialNumber = value; } }

        // some further data, only for FMCW and some Fieldbus common info:
        [XmlAttribute]
        public int P3MeasurementPrinciple { get { return measurementPrinciple; } set { measurementPrinciple = value; } }
        [XmlAttribute]
        public int P3DeviceRev { get { return deviceRev; } set { deviceRev = value; } }  //only for H012: 401, Hast: 601...
        /// <summary>
        /// Per the note here: 0 is HART, 1 is PA and 2 is DP.
        /// </summary>
        [XmlAttribute]
        public int P3BusTypeId { get { return busTypeId; } set { busTypeId = value; } }  // PA = 1 or DP=2, default = 0 on HART
        [XmlAttribute]
        public string BlePinCache { get; set; }
        
        // ignored flow control  ///////////////////////// layer to FDT ///////////////////////////////////

        public override bool Equals(object obj)
        {
            OnlineDeviceTypeInfo d = obj as OnlineDeviceTypeInfo;
            if (d == null)
                return false;

            // Compares only identity and firmware fields. Address, lock state, serial number and
            // the runtime flags are ignored, so two readings of the same device compare equal
            // across state changes.
            if (
            (typeCheckState == d.typeCheckState) &&
           (fieldbusDeviceId == d.fieldbusDeviceId) &&
           (fieldbusMfrId == d.fieldbusMfrId) &&
           (subDeviceType == d.subDeviceType) &&
           (deviceName == d.deviceName) &&
           (firmwareVersion == d.firmwareVersion) &&
           (vvo3ParameterVersion == d.vvo3ParameterVersion) &&
           (firmwareVersionBoot == d.firmwareVersionBoot)
           )
                return true;
            else
                return false;
        }

        public override int GetHashCode()
        {
            // The reference-based hash does not follow Equals. Two equal instances usually hash
            // differently, so hashed collections will not find them as duplicates.
            return base.GetHashCode();
        }

        // data
        private TypeCheckInfo typeCheckState;
        private string fieldbusDeviceId;       // "15B2";
        private string fieldbusMfrId;
        private string subDeviceType;    // SubDeviceType if existing   Xz
        private string deviceName;             // Pulsar Hart-compact ...
        private string plattform;              // empty, A, B, C
        private string serialNumber;
        private int firmwareVersion;           // 104 ..
        private int firmwareVersionBoot;       // 104 .. boot part
        private int vvo3ParameterVersion;      // 0 = old, G40 = 1..  range 0..3   valid is -> > 0, VVO3 = 2...
        private int fieldBusAddress;

        private int whgDevice;
        private int silDevice;
        private bool isSpareElectronics;       // 0 = has device own electronics, else true
        private bool isRunningBootPart;
        private bool isDeviceConnected;
        private bool isSimulationLocked;

        private DtmContext.DeviceLockStates lockState;

        //only used in P3
        private int measurementPrinciple;
        private int deviceRev;
        private int busTypeId;
    }

    //Helper class for all functions that all DTM modules need. (avoid multiple definition of properties

    public class DtmUtil
    {
        public DtmUtil() { }

    public string FormatTextForXML(string text)
    {
            if (text == null)
                return "";

            // HtmlEncode escapes <, >, &, quotes, and some characters above 127, so the result is
            // also usable inside XML text.
            return System.Web.HttpUtility.HtmlEncode(text);
    }

    public string FormatTextForHTML(string text)
    {
            //(1) Must handel the no utf style umlaute in a standard way for HTML report, ncrtoreference  "ä" etc
            // not very nice but ok, better to be changed to generic methods later
         
            // handle the first characters correctly, in UTF8 they are existing but not identical to plain HTML

            text = text.Replace("ä", "&auml;");
            text = text.Replace("ö", "&ouml;");
            text = text.Replace("ü", "&uuml;");
            text = text.Replace("Ä", "&Auml;");
            text = text.Replace("Ö", "&Ouml;");
            text = text.Replace("Ü", "&Uuml;");
            text = text.Replace("ß", "&szlig;");
           
            // Now all characters with codes greater 127 must handeled as "AsciiText?"

            char[] cx = text.ToCharArray();
            for (int i = 0; i < cx.Length; ++i)
            {
                // The test runs on the original array, but each Replace works on the whole current
                // text, so a repeated character is replaced at its first occurrence. Later hits
                // find nothing left to replace. Example: "€" (8364) becomes "&#8364;".
                if (cx[i] > 127)
                {
                    // handling first the characters that have valid HTML symbol, replace them first
                    text = text.Replace(cx[i].ToString(), "&#" + ((int)cx[i]).ToString() + ";");
                }
            }

            return text;
    }
        // needed at f.i. communicaton Invocation of remote methods only 
        // return types allowed are objects (int,string,bool) but not undefined
        // also another variant for bool and Int is allowed f.i. true could be 1 or "true" and sometimes "1"
        public static bool ToBool(object data)
    {
            // Int16 and Int64 are widened through double and then cast to int, so 2.9 gives true
            // and 0.4 gives false. A value outside the int range gives an unspecified int, not an
            // exception.
            if (data is int || data is Int16 || data is int || data is Int64 || data is double || data is float)
                return ((int)Convert.ToDouble(data) != 0);
            else
                if (data is string)
                {
                try 
                {
                    // ToLower uses the current culture. "True" and "TRUE" match here, and "1" or
                    // "0" go on to int.Parse. Null cannot reach this point because the "is string"
                    // test fails on null.
                    if (((string)data).ToLower() == "true")
                        return true;
                    else if (((string)data).ToLower() == "false")
                            return false;
                    else
                         return (int.Parse((string)data) != 0);
                } catch { return false; }
                }
            else
        if (data is bool)
                return (bool) data;
            else
                return false;
    }

    public static int ToInt(object data)
    {
            // Doubles are truncated toward zero by the cast, so 3.7 gives 3 and -3.7 gives -3. The
            // same double route is used as in ToBool.
            if (data is int || data is Int16 || data is int || data is Int64 || data is double || data is float)
                return (int)Convert.ToDouble(data);
            else
                if (data is string)
                    try
                    {
                        // Parse uses the current culture and accepts whole numbers only. "12.5",
                        // "", and values beyond int range throw and end up as 0.
                        return int.Parse((string)data);
                    }
                    catch { return 0; }
            else 
                if (data is bool)
                    return ((bool)data==true) ? 1: 0;
            else
                return 0;
    }

    /// <summary>
    /// A bool gives "1" or "0", not "True" or "False", so that ToBool and ToInt read the result
    /// back the same way. Null and unknown types give "".
    /// </summary>
    public static string ToString(object data)
    {
            // data.ToString() uses the current culture, so 1.5 may come out as "1,5" on a German
            // system.
            if (data is int || data is Int16 || data is int || data is Int64 || data is double || data is float)
                return data.ToString();
            else
                if (data is string)
                    return (string)data;
            else
                if (data is bool)
                    return ((bool)data == true) ? "1" : "0";
            else
                return "";
    }

    public static double ToDouble(object data)
    {
            // Unlike ToInt and ToBool, this string branch has no try. A non-numeric or null-free
            // but empty string throws FormatException to the caller. Parsing depends on the
            // current culture's decimal separator.
            if (data is int || data is Int16 || data is int || data is Int64 || data is double || data is float)
                return Convert.ToDouble(data);
            else
                if (data is string)
                   return double.Parse((string)data);
            else
                if (data is bool)
                    return ((bool)data == true) ? 1.0 : 0.0;
            else
                return 0.0;
        }
    }
}
