/*
 * Holds a device's event log as a fixed-size array of status, parameter and security entries,
 * together with the device's identity strings and a last-update time in seconds since 1970.
 * Entries come in two ways. The static Eval methods decode raw device bytes: each reads a count, a
 * format byte and then one item per slot. Deserialize reads back the XML that Serialize writes.
 * Add builds a new history joining two logs and changes neither one, and the GetLast…EventId
 * methods return the highest event id of one kind held.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    public class EventHistory
    {
        /// <summary>
        /// Slots may be null: the sized constructor and the Eval methods leave unread slots empty,
        /// and the readers in this class skip null entries.
        /// </summary>
        private EventHistoryItem[] items;
        /// <summary>
        /// Format number written as the root's version attribute; Deserialize uses it to choose how
        /// serialnumberAscii is read and whether items are rebuilt.
        /// </summary>
        private byte version;

        private string deviceTypeNo;
        private string deviceTag;
        private string deviceName;
        private string serialNumber;
        private string serialNumberAscii;
        private string dtmVersion;
        /// <summary>
        /// Seconds since 1970-01-01; the Eval methods fill it from DateTime.Now, so it counts from
        /// local time rather than UTC.
        /// </summary>
        private long lastUpdate;

        /// <summary>
        /// Set to empty at the start of Serialize(fileName) and to the exception message when that
        /// call fails.
        /// </summary>
        public string LastError = "";

        public EventHistory()
        {
            // Version 3 is the format that serializeToXml writes. Deserialize rebuilds items up to
            // version 3.
            this.version = 3;
            this.items = new EventHistoryItem[0];
            deviceTypeNo = "";
            deviceTag = "";
            deviceName = "";
            serialNumber = "";
            serialNumberAscii = "";
            dtmVersion = "";
            lastUpdate = 0;
        }

        /// <summary>
        /// Creates count empty slots for the indexer to fill; the array is never grown afterwards,
        /// only replaced by Deserialize.
        /// </summary>
        public EventHistory(int count, byte version, long lastUpdate)
        {
            this.version = version;
            this.items = new EventHistoryItem[count];
            for (int i = 0; i < count; i++)
            {
                items[i] = null;
            }
            deviceTypeNo = "";
            deviceTag = "";
            deviceName = "";
            serialNumber = "";
            serialNumberAscii = "";
            dtmVersion = "";

            this.lastUpdate = lastUpdate;
        }

        /// <summary>
        /// Get the entry count
        /// </summary>
        public int Count
        {
            get
            {
                return items.Length;
            }
        }

        public byte Version
        {
            get
            {
                return version;
            }
        }

        public string DeviceTypeNo
        {
            get
            {
                return deviceTypeNo;
            }
            set
            {
                deviceTypeNo = value;
            }
        }

        public string SerialNumber
        {
            get
            {
                return serialNumber;
            }
            set
            {
                serialNumber = value;
            }
        }

        public string SerialNumberAscii
        {
            get
            {
                return serialNumberAscii;
            }
            set
            {
                serialNumberAscii = value;
            }
        }

        public string DeviceTag
        {
            get
            {
                return deviceTag;
            }
            set
            {
                deviceTag = value;
            }
        }

        public string DeviceName
        {
            get
            {
                return deviceName;
            }
            set
            {
                deviceName = value;
            }
        }

        public string DtmVersion
        {
            get
            {
                return dtmVersion;
            }
            set
            {
                dtmVersion = value;
            }
        }

        public long LastUpdate
        {
            get
            {
                return lastUpdate;
            }
            set
            {
                lastUpdate = value;
            }
        }

        /// <summary>
        /// Converts without any time-zone step, so a value of 86400 shows as 2 January 1970
        /// 00:00:00 in the current culture's format.
        /// </summary>
        public string LastUpdateString 
        {  
            get
            {
                DateTime tmpDate = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds((double)lastUpdate);
                return tmpDate.ToString();
            }
        }

        /// <summary>
        /// Returns the highest EventId among status entries, or 0 when there are none; null slots
        /// and other entry kinds fail the as-cast and are skipped. Ids are compared by value, not
        /// position, so an id of 5 stored after an id of 9 still yields 9.
        /// </summary>
        public uint GetLastStatusEventId()
        {
            if (items.Length > 0)
            {
                uint maxVal = 0;
                foreach (EventHistoryItem item in items)
                {
                    EventHistoryStatusItem item2 = item as EventHistoryStatusItem;
                    if (item2 != null)
                    {
                        if (item2.EventId > maxVal)
                        {
                            maxVal = item2.EventId;
                        }
                    }
                }
                return maxVal;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same maximum search as for status entries, over parameter entries only.
        /// </summary>
        public uint GetLastParameterEventId()
        {
            if (items.Length > 0)
            {
                uint maxVal = 0;
                foreach (EventHistoryItem item in items)
                {
                    EventHistoryParameterItem item2 = item as EventHistoryParameterItem;
                    if (item2 != null)
                    {
                        if (item2.EventId > maxVal)
                        {
                            maxVal = item2.EventId;
                        }
                    }
                }
                return maxVal;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same maximum search, over security entries only.
        /// </summary>
        public uint GetLastSecurityEventId()
        {
            if (items.Length > 0)
            {
                uint maxVal = 0;
                foreach (EventHistoryItem item in items)
                {
                    EventHistorySecurityItem item2 = item as EventHistorySecurityItem;
                    if (item2 != null)
                    {
                        if (item2.EventId > maxVal)
                        {
                            maxVal = item2.EventId;
                        }
                    }
                }
                return maxVal;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads at or past Count return null, and writes there are ignored rather than throwing.
        /// </summary>
        public EventHistoryItem this[int index]
        {
            get
            {
                if (index < items.Length)
                {
                    return items[index];
                }
                return null;
            }
            set
            {
                if (index < items.Length)
                {
                    items[index] = value;
                }
            }
        }

        /// <summary>
        /// Returns a new history holding this history's entries followed by evh's, sharing the same
        /// item objects; neither input is changed. Version comes from this history but LastUpdate
        /// from evh. The identity strings are taken as one group from evh when its DeviceTypeNo is
        /// non-empty, else from this, so the fields of two devices are never mixed. Example: 3
        /// entries plus 2 gives 5 slots, with evh's first entry at index 3.
        /// </summary>
        public EventHistory Add(EventHistory evh)
        {
            EventHistory ret = new EventHistory(items.Length + evh.Count, this.version, evh.LastUpdate);
            for (int i = 0; i < items.Length; i++)
            {
                ret[i] = items[i];
            }
            for (int i = 0; i < evh.Count; i++)
            {
                ret[i + items.Length] = evh[i];
            }

            if (evh.DeviceTypeNo != "")
            {
                ret.DeviceName = evh.DeviceName;
                ret.DeviceTag = evh.DeviceTag;
                ret.DeviceTypeNo = evh.DeviceTypeNo;
                ret.SerialNumber = evh.SerialNumber;
                ret.SerialNumberAscii = evh.SerialNumberAscii;
                ret.DtmVersion = evh.DtmVersion;
            }
            else
            {
                ret.DeviceName = this.DeviceName;
                ret.DeviceTag = this.DeviceTag;
                ret.DeviceTypeNo = this.DeviceTypeNo;
                ret.SerialNumber = this.SerialNumber;
                ret.SerialNumberAscii = this.SerialNumberAscii;
                ret.DtmVersion = this.DtmVersion;
            }

            return ret;
        }

        /// <summary>
        /// Builds an EventHistory root carrying the header fields as attributes, plus one child per
        /// non-null entry whose d attribute holds that item's own Serialize text. The child name is
        /// a type letter (i status, k parameter, s security) followed by the slot index padded to
        /// three digits: a parameter entry in slot 7 becomes k007, and slot 1234 becomes k1234.
        /// Null slots write nothing. Deserialize sizes its array by child count and reads only the
        /// first letter, so entries come back compacted in their original order.
        /// </summary>
        private XmlDocument serializeToXml()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<EventHistory/>");

            doc.DocumentElement.SetAttribute("version", version.ToString());
            doc.DocumentElement.SetAttribute("serialnumber", serialNumber.ToString());
            doc.DocumentElement.SetAttribute("serialnumberAscii", SerialNumberAscii.ToString());
            doc.DocumentElement.SetAttribute("deviceid", deviceTypeNo.ToString());
            doc.DocumentElement.SetAttribute("devicetag", deviceTag.ToString());
            doc.DocumentElement.SetAttribute("devicename", deviceName.ToString());
            doc.DocumentElement.SetAttribute("dtmversion", dtmVersion.ToString());
            doc.DocumentElement.SetAttribute("lastUpdate", lastUpdate.ToString());

            for (int i = 0; i < items.Length; i++)
            {
                if (items[i] != null)
                {
                    if (items[i] is EventHistoryStatusItem)
                    {
                        XmlElement el = doc.CreateElement("i" + i.ToString("000"));
                        el.SetAttribute("d", items[i].Serialize());

                        doc.DocumentElement.AppendChild(el);
                    }

                    if (items[i] is EventHistoryParameterItem)
                    {
                        XmlElement el = doc.CreateElement("k" + i.ToString("000"));
                        el.SetAttribute("d", items[i].Serialize());

                        doc.DocumentElement.AppendChild(el);
                    }

                    if (items[i] is EventHistorySecurityItem)
                    {
                        XmlElement el = doc.CreateElement("s" + i.ToString("000"));
                        el.SetAttribute("d", items[i].Serialize());

                        doc.DocumentElement.AppendChild(el);
                    }
                }
            }

            return doc;
        }

        public string Serialize()
        {
            XmlDocument doc = serializeToXml();

            return doc.OuterXml;
        }

        /// <summary>
        /// Any exception while building or saving is caught; the method then returns false instead
        /// of throwing.
        /// </summary>
        public bool Serialize(string fileName)
        {
            this.LastError = "";
            try
            {
                XmlDocument doc = serializeToXml();
                doc.Save(fileName);
            }
            catch (Exception e)
            {
                this.LastError = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Decided by P3Functions.IsSwing from the current DeviceTypeNo; Deserialize copies the
        /// result into each rebuilt item's InterpreteEventDateAsNumber.
        /// </summary>
        public bool InterpreteEventDateAsOperatingHours
        {
            get
            {
                return P3Functions.IsSwing(DeviceTypeNo);
            }
        }

        /// <summary>
        /// Returns false for an empty string, malformed XML or a root element other than
        /// EventHistory. A missing or non-numeric version attribute, or a non-numeric lastUpdate,
        /// throws from Parse. Above version 3, the existing items are kept unchanged.
        /// </summary>
        public bool Deserialize(string xml)
        {
            if (xml == "") return false;
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(xml);
            }
            catch
            {
                return false;
            }
            if (doc.DocumentElement == null) return false;
            if (doc.DocumentElement.Name != "EventHistory") return false;
            // Header fields are assigned before the version test below, so a file whose version is
            // above 3 still replaces them.
            this.version = byte.Parse(doc.DocumentElement.GetAttribute("version"));
            this.serialNumber = doc.DocumentElement.GetAttribute("serialnumber");
            // From version 3 on, the ASCII serial number has its own attribute, accepted under
            // either spelling; older files have only serialnumber, which is copied instead.
            if (this.version >= 3)
            {
                this.serialNumberAscii = doc.DocumentElement.HasAttribute("serialnumberAscii")
                    ? doc.DocumentElement.GetAttribute("serialnumberAscii")
                    : doc.DocumentElement.GetAttribute("serialnumberascii");
            }
            else
            {
                this.serialNumberAscii = this.serialNumber;
            }

            // Must be set before InterpreteEventDateAsOperatingHours is read below, because that
            // flag is derived from the device type number.
            this.deviceTypeNo = doc.DocumentElement.GetAttribute("deviceid");
            this.deviceTag = doc.DocumentElement.GetAttribute("devicetag");
            this.deviceName = doc.DocumentElement.GetAttribute("devicename");
            this.dtmVersion = doc.DocumentElement.GetAttribute("dtmversion");
            // Files without a lastUpdate attribute load with 0.
            if (doc.DocumentElement.HasAttribute("lastUpdate"))
            {
                this.lastUpdate = long.Parse(doc.DocumentElement.GetAttribute("lastUpdate"));
            }
            else
            {
                this.lastUpdate = 0;
            }

            if (version <= 3)
            {
                // One slot per child node, so the previous array and its length are discarded
                // entirely.
                int c = doc.DocumentElement.ChildNodes.Count;
                this.items = new EventHistoryItem[c];
                for (int i = 0; i < c; i++)
                {
                    items[i] = null;
                }
                // Read once and applied to every item, since all items here share the one
                // DeviceTypeNo just loaded.
                bool interpreteEventAsOperatingHours = InterpreteEventDateAsOperatingHours;
                int j = 0;
                foreach (XmlElement n in doc.DocumentElement.ChildNodes)
                {
                    // The element name's first letter picks the item class and the digits after it
                    // are ignored; the history's version is passed to the item along with the d
                    // text.
                    EventHistoryItem item = EventHistoryItem.ReadItemFromXmlData(n.Name, n.GetAttribute("d"), this.version);
                    item.InterpreteEventDateAsNumber = interpreteEventAsOperatingHours;
                    this.items[j++] = item;
                }
            }
            return true;
        }


        /// <summary>
        /// Copies the list into an array and decodes it as parameter-change events.
        /// </summary>
        public static EventHistory EvalParameter(List<byte> eventData, DtmMethodArgument arg, Transactions transactions)
        {
            return EvalParameter(eventData.ToArray(), arg, transactions);
        }

        /// <summary>
        /// Decodes a parameter-change log. The first two bytes, read by ByteArray.BytesToLongVVO2,
        /// give the entry count and the third byte gives the format; only format 1 is decoded item
        /// by item. Any other format still returns a history of count null slots. The result is
        /// marked version 1 and stamped with the current local time as LastUpdate.
        /// </summary>
        public static EventHistory EvalParameter(byte[] eventData, DtmMethodArgument arg, Transactions transactions)
        {
            TimeSpan t = DateTime.Now.Subtract(new DateTime(1970, 1, 1, 0, 0, 0));
            long lastUpdate = (long)t.TotalSeconds;

            // ActualTimeDifference is optional; when the variable is missing or reading it throws,
            // each item gets 0.
            uint actualTimeDifference = 0;
            try
            {
                if (arg.Variables.GetVariable("ActualTimeDifference") != null)
                {
                    actualTimeDifference = (uint)arg.Variables.GetVariable("ActualTimeDifference").ValueLong;
                }
            }
            catch
            {
                actualTimeDifference = 0;
            }
            EventHistory ret = null;
            // Empty input returns null, not an empty history.
            if (eventData.Length > 0)
            {
                P3Functions p3Functions = DtmMethodsBase.GetFunctionsByNamespace(arg.Context.FunctionNameSpace) as P3Functions;

                int idx = 0;
                int el = (int)ByteArray.BytesToLongVVO2(eventData, idx, 2, false);
                idx += 2;
                byte version = eventData[idx];
                idx += 1;
                ret = new EventHistory(el, 1, lastUpdate);

                if (version == 1)
                {
                    for (int i = 0; i < el; i++)
                    {
                        EventHistoryParameterItem eh = new EventHistoryParameterItem();
                        eh.ActualTimeDifference = actualTimeDifference;
                        // ReadFromByteArray advances idx past the entry it reads; on a failed read
                        // decoding stops, and that slot and all later ones stay null.
                        if (!eh.ReadFromByteArray(eventData, ref idx))
                        {
                            break;
                        }
                        ret[i] = eh;
                    }
                }
                // Runs for any format byte, but only when the context's function namespace
                // resolves to a P3Functions instance; it receives a copy of arg with 0 as the
                // fourth constructor argument.
                if (p3Functions != null)
                {
                    p3Functions.EventListParameterValueCorrections(
                        new DtmMethodArgument(arg.Variables, arg.Context, arg.Dictionary, 0, arg.ParameterList), ret, transactions);
                }
            }
            return ret;
        }

        public static EventHistory EvalEvents(List<byte> eventData, DtmMethodArgument arg)
        {
            return EvalEvents(eventData.ToArray(), arg);
        }

        /// <summary>
        /// Decodes status events with the same header layout, null and failure rules as
        /// EvalParameter, but with no value-correction step afterwards.
        /// </summary>
        public static EventHistory EvalEvents(byte[] eventData, DtmMethodArgument arg)
        {
            TimeSpan t = DateTime.Now.Subtract(new DateTime(1970, 1, 1, 0, 0, 0));
            long lastUpdate = (long)t.TotalSeconds;
            EventHistory ret = null;

            uint actualTimeDifference = 0;
            try
            {
                if (arg.Variables.GetVariable("ActualTimeDifference") != null)
                {
                    actualTimeDifference = (uint)arg.Variables.GetVariable("ActualTimeDifference").ValueLong;
                }
            }
            catch
            {
                actualTimeDifference = 0;
            }

            if (eventData.Length > 0)
            {
                byte[] eventDataArray3 = eventData;
                int idx = 0;
                int el = (int)ByteArray.BytesToLongVVO2(eventDataArray3, idx, 2, false);
                idx += 2;
                byte version = eventDataArray3[idx];
                idx += 1;
                ret = new EventHistory(el, 1, lastUpdate);

                if (version == 1)
                {
                    for (int i = 0; i < el; i++)
                    {
                        EventHistoryItem eh = new EventHistoryStatusItem();
                        eh.ActualTimeDifference = actualTimeDifference;
                        if (!eh.ReadFromByteArray(eventDataArray3, ref idx))
                        {
                            break;
                        }
                        ret[i] = eh; 
                    }
                }
            }
            return ret;
        }

        public static EventHistory EvalSecurityEvents(List<byte> eventData, DtmMethodArgument arg)
        {
            return EvalSecurityEvents(eventData.ToArray(), arg);
        }

        /// <summary>
        /// Same layout and rules as EvalEvents, producing security entries.
        /// </summary>
        public static EventHistory EvalSecurityEvents(byte[] eventData, DtmMethodArgument arg)
        {
            TimeSpan t = DateTime.Now.Subtract(new DateTime(1970, 1, 1, 0, 0, 0));
            long lastUpdate = (long)t.TotalSeconds;
            EventHistory ret = null;

            uint actualTimeDifference = 0;
            try
            {
                if (arg.Variables.GetVariable("ActualTimeDifference") != null)
                {
                    actualTimeDifference = (uint)arg.Variables.GetVariable("ActualTimeDifference").ValueLong;
                }
            }
            catch
            {
                actualTimeDifference = 0;
            }

            if (eventData.Length > 0)
            {
                byte[] eventDataArray3 = eventData;
                int idx = 0;
                int el = (int)ByteArray.BytesToLongVVO2(eventDataArray3, idx, 2, false);
                idx += 2;
                byte version = eventDataArray3[idx];
                idx += 1;
                ret = new EventHistory(el, 1, lastUpdate);

                if (version == 1)
                {
                    for (int i = 0; i < el; i++)
                    {
                        EventHistorySecurityItem eh = new EventHistorySecurityItem();
                        eh.ActualTimeDifference = actualTimeDifference;
                        if (!eh.ReadFromByteArray(eventDataArray3, ref idx))
                        {
                            break;
                        }
                        ret[i] = eh;
                    }
                }
            }
            return ret;
        }

    }
}
