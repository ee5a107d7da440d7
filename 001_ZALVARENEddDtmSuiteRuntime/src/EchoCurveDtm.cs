using System;
using System.Collections.Generic;
using System.Linq;
using ZALVAREN.EddDtmSuite.Runtime.Text;
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.IO;
using System.IO.Compression;

namespace ZALVAREN.EddDtmSuite.Runtime
{
  #region vendor info class
  /// <summary>
  /// This class provides information about the vendor of the DTMs.
  /// </summary>
  public class VendorInfo
  {
    private string shortName;
    private string fullName;
    private string address;
    private string bitmap;
    private string menuWebLinkLabelId;
    private string menuWebLinkDe;
    private string menuWebLinkEn;
    private string mailAddress;
    private bool webDeviceDoku;

    private string collectionName;

    private string homepage;

    private bool hardwareExchangeFunction;
    private bool showServiceLogin;
    private bool keyStorage;

    private string copyright;

    /// <summary>
    /// Every field gets a default here, so a serializer that builds the object and then applies
    /// only the attributes present keeps these values for any attribute that is missing.
    /// </summary>
    public VendorInfo()
    {
      shortName = "ZALVAREN";
      fullName = "ZALVAREN Example KG";
      // The address lines are separated by bare newline characters, and the whole block is stored
      // in one XML attribute.
      address = "ZALVAREN Example KG\nExample Street 1\n00000 Example City\nTel. 00000 00-0\nFax 00000 00-1";
      bitmap = "ZALVAREN.png";
      homepage = "https://www.vendor.example/";
      // This holds a label identifier kept as a string, not display text; the menu entry text is
      // looked up under this id.
      menuWebLinkLabelId = "151";
      menuWebLinkDe = "https://www.vendor.example/de/Software_DTM_Newsletterformular_DTM.aspx";
      menuWebLinkEn = "https://www.vendor.example/en/Software_DTM_Newsletterformular_DTM.aspx";
      // These switches all default to true, so a feature is turned off only by setting false
      // explicitly.
      webDeviceDoku = true;
      mailAddress = "info@vendor.example";
      collectionName = "ZALVAREN DTM Collection";
      hardwareExchangeFunction = true;
      showServiceLogin = true;
      keyStorage = true;
      copyright = "© 2008-2023 ZALVAREN Example KG";
    }
    /// <summary>
    /// The Shortname of the DTM Vendor.
    /// </summary>
    [XmlAttribute]
    public string ShortName
    {
      get { return shortName; }
      set { shortName = value; }
    }

    /// <summary>
    /// Full Name from the vendor of the DTM.
    /// </summary>
    [XmlAttribute]
    public string FullName
    {
      get { return fullName; }
      set { fullName = value; }
    }

    /// <summary>
    /// Address of the vendor company.
    /// </summary>
    [XmlAttribute]
    public string Address
    {
      get { return address; }
      set { address = value; }
    }

    /// <summary>
    /// The logo of the vendor company.
    /// </summary>
    [XmlAttribute]
    public string Bitmap
    {
      get { return bitmap; }
      set { bitmap = value; }
    }

    /// <summary>
    /// Homepage of the vendor company.
    /// </summary>
    [XmlAttribute]
    public string Homepage
    {
      get { return homepage; }
      set { homepage = value; }
    }

    /// <summary>
    /// The LabelId of the menuweblink in the projektroot.bin.textstream.
    /// </summary>
    [XmlAttribute]
    public string MenuWebLinkLabelId
    {
      get { return menuWebLinkLabelId; }
      set { menuWebLinkLabelId = value; }
    }
    /// <summary>
    /// German web link of the menu entry in the Dtm library menu.
    /// </summary>
    [XmlAttribute]
    public string MenuWebLinkDe
    {
      get { return menuWebLinkDe; }
      set { menuWebLinkDe = value; }
    }

    /// <summary>
    /// English web link of the menu entry in the Dtm library menu.
    /// </summary>
    [XmlAttribute]
    public string MenuWebLinkEn
    {
      get { return menuWebLinkEn; }
      set { menuWebLinkEn = value; }
    }
    /// <summary>
    /// Should the webbrowser be opened and navigated to the webdevice docu.
    /// </summary>
    [XmlAttribute]
    public bool WebDeviceDoku
    {
      get { return webDeviceDoku; }
      set { webDeviceDoku = value; }
    }
    /// <summary>
    /// The mail address for the help mail.
    /// </summary>
    [XmlAttribute]
    public string MailAddress
    {
      get { return mailAddress; }
      set { mailAddress = value; }
    }
    /// <summary>
    /// Name of the DTMs
    /// </summary>
    [XmlAttribute]
    public string CollectionName
    {
      get { return collectionName; }
      set { collectionName = value; }
    }
    /// <summary>
    /// security feature of RRM to activate dongle key
    /// </summary>
    [XmlAttribute]
    public bool HardwareExchangeFunction
    {
      get { return hardwareExchangeFunction; }
      set { hardwareExchangeFunction = value; }
    }
    /// <summary>
    /// secure service access with security key and activation code
    /// </summary>
    [XmlAttribute]
    public bool ShowServiceLogin
    {
      get { return showServiceLogin; }
      set { showServiceLogin = value; }
    }
    /// <summary>
    /// key storage for storing the safety master passwords
    /// </summary>
    [XmlAttribute]
    public bool KeyStorage
    {
      get { return keyStorage; }
      set { keyStorage = value; }
    }
    /// <summary>
    /// Copyright text of the DTMs
    /// </summary>
    [XmlAttribute]
    public string Copyright
    {
      get { return copyright; }
      set { copyright = value; }
    }
  }

  #endregion

  #region echo file class

  /// <summary>
  /// This class holds the full echo file and brings methods to open, read and save the echo file.
  /// This is the base class for the other wich handle the different file formats.
  /// </summary>
  abstract public class EchoFileBase
  {
    /// <summary>
    /// The P2 and P3 formats each have their own version constant, even though both are currently
    /// 8; a format change should raise only the constant that belongs to it.
    /// </summary>
    public static readonly Int32 CurrentFileVersionP2 = 8;
    public static readonly Int32 CurrentFileVersionP3 = 8;
    /// <summary>
    /// There are three separate extensions, one for the base curve format and one each for the P2
    /// and P3 formats; derived classes choose which one applies.
    /// </summary>
    public static readonly string EchoCurveExt = ".crv";
    public static readonly string EchoCurveP2Ext = ".cr2";
    public static readonly string EchoCurveP3Ext = ".cr3";

    protected string filename;
    protected string filepath;
    protected string fileext;
    protected string filenameTemp;
    protected string filepathTemp;
    /// <summary>
    /// This stays null until ClearLastError or a derived class assigns it, so callers reading
    /// LastError on a fresh object may get null rather than an empty string.
    /// </summary>
    protected string lastError;
    private EchoSensorInfo sensorInfo;
    private EchoFileInfo fileInfo;
    protected TextProvider dictionary;
    protected bool bStoredCurvesFromDevice;
    /// <summary>
    /// This is never set in this class; FileLength reports zero until a derived class assigns it.
    /// </summary>
    protected long fileLength;

    public EchoSensorInfo SensorInfo
    {
      get { return sensorInfo; }
    }

    public EchoFileInfo FileInfo
    {
      get { return fileInfo; }
    }

    public string Filename
    {
      get { return filename; }
      set { filename = value; }
    }

    public string Filepath
    {
      get { return filepath; }
      set { filepath = value; }
    }

    public string Fileext
    {
      get { return fileext; }
      set { fileext = value; }
    }

    public string FilenameTemp
    {
      get { return filenameTemp; }
      set { filenameTemp = value; }
    }

    public string FilepathTemp
    {
      get { return filepathTemp; }
      set { filepathTemp = value; }
    }

    public string LastError
    {
      get { return lastError; }
    }

    public TextProvider Dictionary
    {
      set { dictionary = value; }
    }

    public bool StoredCurvesFromDevice
    {
      set { bStoredCurvesFromDevice = value; }
    }

    public abstract double CurveTimeFirst
    {
      get;
    }
    public abstract double CurveTimeLast
    {
      get;
    }
    public abstract int Length
    {
      get;
    }

    /// <summary>
    /// Path and name fields start as empty strings rather than null, and the info objects are
    /// created here so SensorInfo and FileInfo are never null after construction.
    /// </summary>
    public EchoFileBase()
    {
      filename = "";
      filepath = "";
      fileext = "";
      filenameTemp = "";
      filepathTemp = "";
      fileInfo = new EchoFileInfo();
      sensorInfo = new EchoSensorInfo();
      // By default the file is treated as not holding curves read from a device; the write-only
      // StoredCurvesFromDevice setter is the only way to change this from outside.
      bStoredCurvesFromDevice = false;
    }

    abstract public long GetIdxForTime(double timeVal);
    abstract public bool AddShot(EchoShot shot);
    abstract public bool Open();
    abstract public bool Create();
    abstract public void Close();
    abstract public bool SaveAs(string sFilename);
    abstract public bool IsOpened();

    abstract public int CurrentIndex
    {
      get; set;
    }

    abstract public EchoShot CurrentData
    {
      get;
    }

    /// <summary>
    /// esiToLoad chooses which parts of a shot to read; the params form means a caller may pass
    /// none, and the meaning of an empty list is left to each implementation.
    /// </summary>
    abstract protected EchoShot loadDataFromIndex(int index, params EchoShot.EchoShotItems[] esiToLoad);

    public void ClearLastError()
    {
      lastError = "";
    }

    /// <summary>
    /// This is virtual so a derived class can add caching or checks, but by default it hands both
    /// arguments straight to loadDataFromIndex.
    /// </summary>
    public virtual EchoShot GetEchoShotFromIndex(int iIndex, params EchoShot.EchoShotItems[] esiToLoad)
    {
      return loadDataFromIndex(iIndex, esiToLoad);
    }

    /// <summary>
    /// This is read-write by default; formats that cannot be written should override it.
    /// </summary>
    public virtual bool IsReadOnly()
    {
      return false;
    }

    /// <summary>
    /// By default deletion is not supported and reports failure without touching the file.
    /// </summary>
    virtual public bool Delete()
    {
      return false;
    }

    public long FileLength
    {
      get
      {
        return fileLength;
      }
    }

  }

  #endregion
}
