/*
 * Holds per-revision device data and answers lookups over it: exact matches on revision or start
 * firmware version, the highest revision, and the best communication revision for a firmware
 * version and sub-device type. The collection methods only read the list and return either a
 * value, a shared entry or a new collection of the same entries. DeviceRevisionInfosBase carries
 * per-fieldbus revision numbers with fixed defaults. TestTableMin, TestCategory and TestItem nest
 * into a table of categories and items whose leaf values are marked for XmlSerializer as
 * attributes.
 */
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    #region Class DeviceRevisionCollection

    /// <summary>
    /// Ordered list of DeviceRevision entries; each lookup scans it from index 0, so the first
    /// matching entry wins when several qualify.
    /// </summary>
    public class DeviceRevisionCollection : List<DeviceRevision>
    {
        /// <summary>
        /// Needs both an equal Revision and UseForEddBuild set, so an entry with the right revision
        /// but the flag cleared is skipped; returns null when nothing matches.
        /// </summary>
        public DeviceRevision GetItemForEddBuildByDeviceRevision(int deviceRevision)
        {
            for (int ii = 0; ii < this.Count; ii++)
            {
                if (((DeviceRevision)this[ii]).Revision == deviceRevision && ((DeviceRevision)this[ii]).UseForEddBuild)
                {
                    return (DeviceRevision)this[ii];
                }
            }
            return null;
        }

        /// <summary>
        /// Exact equality on FromFirmwareVersion, not a range test; a firmware version between two
        /// entries' start values finds nothing and gives null.
        /// </summary>
        public DeviceRevision GetDeviceRevisionByFromFirmwareVersion(int fromFirmwareversion)
        {
            for (int ii = 0; ii < this.Count; ii++)
            {
                if (((DeviceRevision)this[ii]).FromFirmwareVersion == fromFirmwareversion)
                {
                    return (DeviceRevision)this[ii];
                }
            }
            return null;
        }

        /// <summary>
        /// Always returns a new collection, empty if no entry matches, holding the same entry
        /// objects rather than copies.
        /// </summary>
        public DeviceRevisionCollection GetItemsByDeviceRevision(int deviceRevision)
        {
            DeviceRevisionCollection items = new DeviceRevisionCollection();
            for (int ii = 0; ii < this.Count; ii++)
            {
                if (((DeviceRevision)this[ii]).Revision == deviceRevision)
                {
                    items.Add((DeviceRevision)this[ii]);
                }
            }
            return items;
        }


        /// <summary>
        /// Starts from 0, so an empty list or one whose revisions are all zero or negative returns
        /// 0.
        /// </summary>
        public int GetHighestDeviceRevision()
        {
            int highestDevRev = 0;
            for (int ii = 0; ii < this.Count; ii++)
            {
                if (((DeviceRevision)this[ii]).Revision > highestDevRev)
                {
                    highestDevRev = ((DeviceRevision)this[ii]).Revision;
                }
            }
            return highestDevRev;
        }

        /// <summary>
        /// Looks only at entries whose FromFirmwareVersion is at or below firmwareVersion and whose
        /// sub-device type is empty, "*" or equal to subDeviceTypeId, and returns their highest
        /// VvoCommunicationRevision, never less than 1. Example: entries (from 100, rev 2, "*") and
        /// (from 200, rev 3, "A"): firmware 150 gives 2, firmware 250 with "A" gives 3, and
        /// firmware 250 with "B" gives 2.
        /// </summary>
        public int GetVvoRevisionByFirmwareVersion(int firmwareVersion, string subDeviceTypeId)
        {
            int vvoRev = 1;
            for (int ii = 0; ii < this.Count; ii++)
            {
                if (firmwareVersion >= ((DeviceRevision)this[ii]).FromFirmwareVersion)
                {
                    int vvoDevRev = ((DeviceRevision)this[ii]).VvoCommunicationRevision;
                    string subDevTypeId = ((DeviceRevision)this[ii]).SubDeviceTypeId;

                    bool useThisDevRev = false;
                    // An empty or "*" sub-device type on an entry matches every requested type.
                    if ((subDevTypeId == "") || (subDevTypeId == "*") || subDevTypeId == subDeviceTypeId)
                    {
                        useThisDevRev = true;
                    }

                    if ((vvoDevRev > vvoRev) && useThisDevRev)
                    {
                        vvoRev = vvoDevRev;
                    }
                }
            }
            return vvoRev;
        }

        /// <summary>
        /// Same filter and maximum as GetVvoRevisionByFirmwareVersion, but returns the entry.
        /// Because the running best starts at 1 and must be strictly exceeded, an entry with
        /// revision 1 or lower is never returned, so a best result of 1 yields null; on a tie the
        /// earlier entry is kept.
        /// </summary>
        public DeviceRevision GetDeviceRevisionInfoByFirmwareVersionAndSubDeviceType(int firmwareVersion, string subDeviceTypeId)
        {
            int vvoRev = 1;
            int highestDevRevisionIndex = -1;
            for (int ii = 0; ii < this.Count; ii++)
            {
                if (firmwareVersion >= ((DeviceRevision)this[ii]).FromFirmwareVersion)
                {
                    int vvoDevRev = ((DeviceRevision)this[ii]).VvoCommunicationRevision;
                    string subDevTypeId = ((DeviceRevision)this[ii]).SubDeviceTypeId;

                    bool useThisDevRev = false;
                    if ((subDevTypeId == "") || (subDevTypeId == "*") || subDevTypeId == subDeviceTypeId)
                    {
                        useThisDevRev = true;
                    }

                    if ((vvoDevRev > vvoRev) && useThisDevRev)
                    {
                        vvoRev = vvoDevRev;
                        highestDevRevisionIndex = ii;
                    }
                }
            }
            if (highestDevRevisionIndex > -1)
            {
                return this[highestDevRevisionIndex];
            }
            else
            {
                return null;
            }
        }


    }

    #endregion Class DeviceRevisionCollection

    /// <summary>
    /// Plain container of device, DD revision and DD variant numbers for each fieldbus, plus a
    /// free-text note.
    /// </summary>
    public class DeviceRevisionInfosBase
    {
        public string Note;
        public int WithoutFieldbusDeviceRevision;
        public int WithoutFieldbusDDRevision;
        public int WithoutFieldbusDDVariant;
        public int HartDeviceRevision;
        public int HartDDRevision;
        public int HartDDVariant;
        public int HartSilDeviceRevision;
        public int HartSilDDRevision;
        public int HartSilDDVariant;
        public int PaDeviceRevision;
        public int PaDDRevision;
        public int PaDDVariant;
        public int FfDeviceRevision;
        public int FfDDRevision;
        public int FfDDVariant;
        public int ModbusDeviceRevision;
        public int ModbusDDRevision;
        public int ModbusDDVariant;
        public int IoLinkDeviceRevision;
        public int IoLinkDDRevision;
        public int IoLinkDDVariant;
        public int ProfinetDeviceRevision;
        public int ProfinetDDRevision;
        public int ProfinetDDVariant;
        public int EthernetIPDeviceRevision;
        public int EthernetIPDDRevision;
        public int EthernetIPDDVariant;

        public DeviceRevisionInfosBase()
        {
            Note = "";
            // The no-fieldbus triple starts at -1, while every fieldbus triple starts at 1.
            WithoutFieldbusDeviceRevision = -1;
            WithoutFieldbusDDRevision = -1;
            WithoutFieldbusDDVariant = -1;
            HartDeviceRevision = 1;
            HartDDRevision = 1;
            HartDDVariant = 1;
            HartSilDeviceRevision = 1;
            HartSilDDRevision = 1;
            HartSilDDVariant = 1;
            PaDeviceRevision = 1;
            PaDDRevision = 1;
            PaDDVariant = 1;
            FfDeviceRevision = 1;
            FfDDRevision = 1;
            FfDDVariant = 1;
            ModbusDeviceRevision = 1;
            ModbusDDRevision = 1;
            ModbusDDVariant = 1;
            IoLinkDeviceRevision = 1;
            IoLinkDDRevision = 1;
            IoLinkDDVariant = 1;
            ProfinetDeviceRevision = 1;
            ProfinetDDRevision = 1;
            ProfinetDDVariant = 1;
            EthernetIPDeviceRevision = 1;
            EthernetIPDDRevision = 1;
            EthernetIPDDVariant = 1;
        }
    }

    #region Class TestTableMin

    /// <summary>
    /// Root of the category and item table; Categories is not initialized by the constructor and
    /// stays null until it is set.
    /// </summary>
    public class TestTableMin
    {
        public List<TestCategory> Categories { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public TestTableMin()
        {
        }
    }

    #endregion Class TestTableMin

    #region Class TestCategory

    public class TestCategory
    {
        /// <summary>
        /// Read and written by XmlSerializer as an XML attribute of the category element rather
        /// than as a child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string TextId { get; set; }

        public List<TestItem> Items { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public TestCategory()
        {
        }
    }

    #endregion Class TestCategory

    #region Class TestItem

    /// <summary>
    /// One table row; its three string values are stored as XML attributes and, like Categories,
    /// start as null.
    /// </summary>
    public class TestItem
    {
        [System.Xml.Serialization.XmlAttribute()]
        public string Detail { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public string DetailTextTextId { get; set; }

        [System.Xml.Serialization.XmlAttribute()]
        public string DeviceTypes { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public TestItem()
        {
        }
    }

    #endregion Class TestItem

}
