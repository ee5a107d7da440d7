/*
 * Supplies lazily loaded reference data for a DtmContext, with one provider class per data set,
 * all sharing the loading flow of DataResourceProviderBase. A resource path given to the
 * constructor selects app mode, which reads a gzip-compressed XML stream from the static
 * GetStreamOfFileFunc hook. No path selects DTM mode, which reads an XML file from the xml folder
 * under the context's DtmPath. GetData runs the chosen loader only while _data is null, caches the
 * result and records in _isAvailable whether anything arrived, so an empty load is not repeated.
 * InitAll4Dtm attaches path-less providers to the context.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.IO.Compression;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.Tank;



namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{

    #region Base
    public abstract class DataResourceProviderBase : IDataResourceProvider
    {
        /// <summary>
        /// Cached result of the last load or SetData; null means nothing has been loaded yet or the
        /// load produced nothing.
        /// </summary>
        protected object _data;
        /// <summary>
        /// Supplies DtmPath, DtmFamily, DeviceTypeId and the OnError callback used by the DTM-mode
        /// loaders.
        /// </summary>
        protected DtmContext _context;
        /// <summary>
        /// 가져오려고 하는 리소스의 파일 경로
        /// </summary>
        protected string _resourcePath;

        /// <summary>
        /// DTM 버전의 로딩
        /// </summary>
        protected abstract void LoadData4Dtm();
        /// <summary>
        /// 앱 화면에서의 로딩
        /// </summary>
        protected abstract void LoadData4App();
        /// <summary>
        /// Cleared by GetData when a load leaves _data null, which stops further load attempts;
        /// SetData on the providers that have it sets this back to true.
        /// </summary>
        protected bool _isAvailable = true;

        /// <summary>
        /// Decides which loader GetData calls; fixed by the constructor and never changed
        /// afterwards.
        /// </summary>
        protected bool _isApp = true;


        public DataResourceProviderBase(DtmContext context, string resPath)
        {
            _context = context;
            _resourcePath = resPath;

            // For example, InitAll4Dtm passes no path, so resPath takes its default null and every
            // provider it creates loads in DTM mode.
            _isApp = _resourcePath != null;
        }
        /// <summary>
        /// Loads at most once per successful result: after a load that returns data, _data is
        /// non-null and later calls return the cached object without calling a loader.
        /// </summary>
        public object GetData()
        {
            if (_data == null && _isAvailable)
            {
                if (_isApp)
                {
                    LoadData4App();
                }
                else
                {
                    LoadData4Dtm();
                }
                // For example, a DTM-mode PictureInfos load whose file is absent leaves _data
                // null, so _isAvailable turns false and later calls return null without touching
                // the disk. If a loader throws instead, this line is skipped, _isAvailable stays
                // true and the next call tries again.
                _isAvailable = _data != null;
            }
            return _data;
        }


        /// <summary>
        /// Shared by every app-mode loader: it receives _resourcePath and returns a stream, or null
        /// when there is none. The loaders dispose the stream it returns. It must be assigned
        /// before any app-mode GetData call, because the loaders invoke it without checking.
        /// </summary>
        public static Func<string, Stream> GetStreamOfFileFunc
        {
            get;set;        
        }


        /// <summary>
        /// DTM 버전의 리소스 등록을 초기화 함
        /// </summary>
        /// <param name="co"></param>
        public static void InitAll4Dtm(DtmContext co)
        {
            // Only constructs the providers; no file is read until each one's GetData is first
            // called.
            co.DeviceErrorCodes = new DataResourceProvider4DeviceErrorCodes(co);
            co.AllPictureLabelInfos = new DataResourceProvider4AllPictureLabelInfos(co);
            co.PictureInfos = new DataResourceProvider4PictureInfos(co);
            co.IscoParshalFlumes = new DataResourceProvider4IscoParshalFlumes(co);
            co.MetApplications = new DataResourceProvider4MetApplications(co);
            co.EventListLabels = new DataResourceProvider4EventListLabels(co);
            co.EventListEnums = new DataResourceProvider4EventListEnums(co);
            co.TransactionsList = new DataResourceProvider4Transactions(co);
            co.ModbusRegister = new DataResourceProvider4ModbusRegister(co);
        }
    }

    #endregion
    #region Individual
    public class DataResourceProvider4DeviceErrorCodes : DataResourceProviderBase
    {
        public DataResourceProvider4DeviceErrorCodes(DtmContext co, string resPath = null) : base(co, resPath)
        {
        }

        protected override void LoadData4Dtm()
        {
            // The family name keeps the context value with every "23" replaced by "3" (e.g. "A23B"
            // becomes "A3B"), unless DeviceTypeId is non-empty, in which case the family name
            // derived from it replaces the value entirely.
            string dtmFamily = _context.DtmFamily;
            dtmFamily = dtmFamily.Replace("23", "3");
            if (_context.DeviceTypeId != "")
            {
                ZalvarenSubDeviceId deviceSubId = new ZalvarenSubDeviceId(_context.DeviceTypeId);
                dtmFamily = deviceSubId.FamilyName;
            }


            DeviceErrorCodes devErrCodes = null;
            try
            {
                // Reads xml/DeviceErrorCodes_<family>.xml under DtmPath. A failure is reported
                // through OnError and leaves devErrCodes null, so GetData marks the provider
                // unavailable.
                devErrCodes = (DeviceErrorCodes)GenericSerialization.ReadObjectFromXml(
                    Path.Combine(_context.DtmPath, Path.Combine("xml", "DeviceErrorCodes_" + dtmFamily + ".xml")),
                    typeof(DeviceErrorCodes));
            }
            catch (Exception e)
            {
                _context.OnError(e.Message);
            }

            _data = devErrCodes;
        }

        protected override void LoadData4App()
        {
            // Decompresses the gzip stream and deserializes the XML from it; the using blocks
            // dispose both the GZipStream and the source stream.
            using (Stream stream = GetStreamOfFileFunc(_resourcePath))
            {
                if (stream != null)
                {
                    using (GZipStream gs = new GZipStream(stream, CompressionMode.Decompress))
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(DeviceErrorCodes));
                        try
                        {
                            _data = (DeviceErrorCodes)ser.Deserialize(gs);
                        }
                        catch (Exception ex)
                        {
                            // Falls back to an empty object rather than null, so GetData treats
                            // the provider as available and will not retry; the missing-stream
                            // branch below does the same.
                            _data = new DeviceErrorCodes();
                        }
                    }
                }
                else
                {
                    _data = new DeviceErrorCodes();
                }
            }
        }
    }
    public class DataResourceProvider4PictureInfos : DataResourceProviderBase
    {
        public DataResourceProvider4PictureInfos(DtmContext co, string resPath = null) : base(co, resPath)
        {
        }

        protected override void LoadData4Dtm()
        {
            try
            {
                string path = Path.Combine(_context.DtmPath, Path.Combine("xml", "PictureInfos_" + _context.DtmFamily + ".xml"));
                // A missing file leaves _data null without calling OnError; only exceptions thrown
                // while reading are reported.
                if (System.IO.File.Exists(path))
                {
                    _data = (PictureInfos)GenericSerialization.ReadObjectFromXml(path, typeof(PictureInfos));
                }
            }
            catch (Exception ex)
            {
                _context.OnError(ex.Message);
            }
        }

        protected override void LoadData4App()
        {
            using (Stream stream = GetStreamOfFileFunc(_resourcePath))
            {
                if (stream != null)
                {
                    using (GZipStream gs = new GZipStream(stream, CompressionMode.Decompress))
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(PictureInfos));
                        try
                        {
                            // A deserialization failure is swallowed and leaves _data null, as
                            // does a null stream, so GetData marks the provider unavailable.
                            _data = (PictureInfos)ser.Deserialize(gs);
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
        }
    }
    public class DataResourceProvider4AllPictureLabelInfos : DataResourceProviderBase
    {
        public DataResourceProvider4AllPictureLabelInfos(DtmContext co, string resPath = null) : base(co, resPath)
        {

        }

        protected override void LoadData4Dtm()
        {
            // Has no try block: an exception from the read propagates out of GetData with
            // _isAvailable still true, so the next call reads the file again.
            AllPictureLabelInfos allPictureLabelInfos = (AllPictureLabelInfos)GenericSerialization.ReadObjectFromXml(
                Path.Combine(_context.DtmPath, Path.Combine("xml", "PictureLabelInfos.xml")), System.Text.Encoding.UTF8, typeof(AllPictureLabelInfos));
            _data = allPictureLabelInfos;
        }
        protected override void LoadData4App()
        {
            using (Stream stream = GetStreamOfFileFunc(_resourcePath))
            {
                if (stream != null)
                {
                    using (GZipStream gs = new GZipStream(stream, CompressionMode.Decompress))
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(AllPictureLabelInfos));
                        try
                        {
                            // A failure here or a null stream leaves _data null, and the provider
                            // then becomes unavailable until SetData is called.
                            _data = (AllPictureLabelInfos)ser.Deserialize(gs);
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Injects data directly and marks the provider available, so GetData returns it without
        /// loading, even after an earlier failed load.
        /// </summary>
        public void SetData(AllPictureLabelInfos infos)
        {
            _data = infos;
            _isAvailable = true;
        }
    }

    public class DataResourceProvider4IscoParshalFlumes : DataResourceProviderBase
    {
        public DataResourceProvider4IscoParshalFlumes(DtmContext co, string resPath = null) : base(co, resPath)
        {

        }

        protected override void LoadData4Dtm()
        {
            // Reads a single fixed file as UTF-8; as with the other unguarded DTM loads,
            // exceptions escape to the GetData caller and the read is retried on the next call.
            FlowChannelList flowChannelList2 = (FlowChannelList)GenericSerialization.ReadObjectFromXml(Path.Combine(_context.DtmPath, Path.Combine("xml", "IscoParshalFlumes.xml")), System.Text.Encoding.UTF8, typeof(FlowChannelList));
            _data = flowChannelList2;
        }

        protected override void LoadData4App()
        {
            using (Stream stream = GetStreamOfFileFunc(_resourcePath))
            {
                if (stream != null)
                {
                    using (GZipStream gs = new GZipStream(stream, CompressionMode.Decompress))
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(FlowChannelList));
                        try
                        {
                            // Failure or a null stream leaves _data null, and GetData then marks
                            // the provider unavailable.
                            _data = (FlowChannelList)ser.Deserialize(gs);
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
        }
    }
    public class DataResourceProvider4MetApplications : DataResourceProviderBase
    {
        public DataResourceProvider4MetApplications(DtmContext co, string resPath = null) : base(co, resPath)
        {

        }

        protected override void LoadData4Dtm()
        {
            // Uses one fixed file name regardless of family or device type; exceptions are not
            // caught here.
            _data = (MetApplications)GenericSerialization.ReadObjectFromXml(
                Path.Combine(_context.DtmPath, Path.Combine("xml", "Application_Met-v2G1.xml")), System.Text.Encoding.UTF8, typeof(MetApplications));
        }

        protected override void LoadData4App()
        {
            using (Stream stream = GetStreamOfFileFunc(_resourcePath))
            {
                if (stream != null)
                {
                    using (GZipStream gs = new GZipStream(stream, CompressionMode.Decompress))
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(MetApplications));
                        try
                        {
                            // Failure or a null stream leaves _data null, and GetData then marks
                            // the provider unavailable.
                            _data = (MetApplications)ser.Deserialize(gs);
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
        }
    }
    public class DataResourceProvider4EventListLabels : DataResourceProviderBase
    {
        public DataResourceProvider4EventListLabels(DtmContext co, string resPath = null) : base(co, resPath)
        {

        }

        protected override void LoadData4Dtm()
        {
            // The family name is derived as in the error-code loader; the bus type name stays
            // empty unless DeviceTypeId is non-empty.
            string dtmFamily = _context.DtmFamily;
            dtmFamily = dtmFamily.Replace("23", "3");
            string busTypeName = "";
            if (_context.DeviceTypeId != "")
            {
                ZalvarenSubDeviceId deviceSubId = new ZalvarenSubDeviceId(_context.DeviceTypeId);
                dtmFamily = deviceSubId.FamilyName;
                busTypeName = deviceSubId.BusTypeName;
            }

            EventListLabels eventListLabels = null;

            try
            {
                if (busTypeName == "Bluetooth")
                {
                    //블루투스 버전은 생산 메뉴가 모두 제거되므로
                    //생산 메뉴 파일은 제거되고
                    // 같은 경로에 파일 명에 사라지지 않는 것으로 읽어서 추가해본다.
                    eventListLabels = (EventListLabels)GenericSerialization.ReadObjectFromXml(
                        Path.Combine(_context.DtmPath, Path.Combine("xml", "EventListLabels_" + dtmFamily + ".xml")),
                        typeof(EventListLabels));
                }
                else
                {
                    // Other bus types first try the family-and-bus file. With an empty bus name
                    // this is EventListLabels_<family>_.xml.
                    eventListLabels = (EventListLabels)GenericSerialization.ReadObjectFromXml(
                        Path.Combine(_context.DtmPath, Path.Combine("xml", "EventListLabels_" + dtmFamily + "_" + busTypeName + ".xml")),
                        typeof(EventListLabels));

                    // The family-only file is read only when the first read returns null. An
                    // exception from the first read jumps straight to the catch, so this fallback
                    // is skipped.
                    if (eventListLabels == null)
                    {
                        eventListLabels = (EventListLabels)GenericSerialization.ReadObjectFromXml(
                            Path.Combine(_context.DtmPath, Path.Combine("xml", "EventListLabels_" + dtmFamily + ".xml")),
                            typeof(EventListLabels));
                    }
                }

            }
            catch (Exception e)
            {
                _context.OnError(e.Message);
            }
            _data = eventListLabels;
        }

        protected override void LoadData4App()
        {
            using (Stream stream = GetStreamOfFileFunc(_resourcePath))
            {
                if (stream != null)
                {
                    using (GZipStream gs = new GZipStream(stream, CompressionMode.Decompress))
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(EventListLabels));
                        try
                        {
                            _data = (EventListLabels)ser.Deserialize(gs);
                        }
                        catch (Exception ex)
                        {
                            // An empty object on failure or a missing stream keeps the provider
                            // marked available, so no reload is attempted.
                            _data = new EventListLabels();
                        }
                    }
                }
                else
                {
                    _data = new EventListLabels();
                }
            }
        }
    }
    public class DataResourceProvider4EventListEnums : DataResourceProviderBase
    {
        public DataResourceProvider4EventListEnums(DtmContext co, string resPath = null) : base(co, resPath)
        {

        }

        protected override void LoadData4Dtm()
        {
            string dtmFamily = _context.DtmFamily;
            dtmFamily = dtmFamily.Replace("23", "3");
            string busTypeName = "";
            if (_context.DeviceTypeId != "")
            {
                ZalvarenSubDeviceId deviceSubId = new ZalvarenSubDeviceId(_context.DeviceTypeId);
                dtmFamily = deviceSubId.FamilyName;
                busTypeName = deviceSubId.BusTypeName;
            }

            SelectionLists eventListEnums = null;
            try
            {
                // Unlike the label loader, this checks which file exists before reading. It
                // prefers Enums_<family>_<bus>.xml, then Enums_<family>.xml, and otherwise leaves
                // the result null, so the provider becomes unavailable.
                if (File.Exists(Path.Combine(_context.DtmPath, Path.Combine("xml", "Enums_" + dtmFamily + "_" + busTypeName + ".xml"))))
                {
                    eventListEnums = (SelectionLists)GenericSerialization.ReadObjectFromXml(
                        Path.Combine(_context.DtmPath, Path.Combine("xml", "Enums_" + dtmFamily + "_" + busTypeName + ".xml")),
                        typeof(SelectionLists));
                }
                else if (File.Exists(Path.Combine(_context.DtmPath, Path.Combine("xml", "Enums_" + dtmFamily + ".xml"))))
                {
                    eventListEnums = (SelectionLists)GenericSerialization.ReadObjectFromXml(
                        Path.Combine(_context.DtmPath, Path.Combine("xml", "Enums_" + dtmFamily + ".xml")),
                        typeof(SelectionLists));
                }
                else
                {
                    eventListEnums = null;
                }
            }
            catch (Exception e)
            {
                // A read error is reported and leaves eventListEnums null, which GetData treats
                // the same as a missing file.
                _context.OnError(e.Message);
            }
            _data = eventListEnums;
        }

        protected override void LoadData4App()
        {
            using (Stream stream = GetStreamOfFileFunc(_resourcePath))
            {
                if (stream != null)
                {
                    using (GZipStream gs = new GZipStream(stream, CompressionMode.Decompress))
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(SelectionLists));
                        try
                        {
                            _data = (SelectionLists)ser.Deserialize(gs);
                        }
                        catch (Exception ex)
                        {
                            // An empty SelectionLists on failure or a missing stream keeps the
                            // provider available, so no reload is attempted.
                            _data = new SelectionLists();
                        }
                    }
                }
                else
                {
                    _data = new SelectionLists();
                }
            }
        }
    }
    public class DataResourceProvider4Transactions : DataResourceProviderBase
    {
        public DataResourceProvider4Transactions(DtmContext co, string resPath = null) : base(co, resPath)
        {

        }

        protected override void LoadData4Dtm()
        {
            // The file name is keyed by DeviceTypeId rather than by family and is read as UTF-8.
            // There is no try block, so errors reach the GetData caller and the read is retried on
            // the next call.
            _data = (Transactions)GenericSerialization.ReadObjectFromXml(
                        Path.Combine(_context.DtmPath, Path.Combine("xml", "Transaction_" + _context.DeviceTypeId + ".xml")),
                        System.Text.Encoding.UTF8, typeof(Transactions));
        }

        protected override void LoadData4App()
        {
            using (Stream stream = GetStreamOfFileFunc(_resourcePath))
            {
                if (stream != null)
                {
                    using (GZipStream gs = new GZipStream(stream, CompressionMode.Decompress))
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(Transactions));
                        try
                        {
                            // Failure or a null stream leaves _data null, and GetData then marks
                            // the provider unavailable.
                            _data = (Transactions)ser.Deserialize(gs);
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the cached transactions and marks the provider available, so GetData returns
        /// this object instead of loading.
        /// </summary>
        public void SetData(Transactions data)
        {
            _data = data;
            _isAvailable = true;
        }
    }
    #endregion

}
