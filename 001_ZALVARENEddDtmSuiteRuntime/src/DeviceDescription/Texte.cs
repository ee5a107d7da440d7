/*
 * Models, for one device type and firmware version, the verification texts that XmlSerializer
 * reads and writes: parameters, enumerations with their items, and groups. Each of these carries
 * per-language Text entries with a length limit. VerifyTexte owns one collection of each kind. The
 * collections find an item by linear scan, returning the first match or null, or they return a new
 * list of every match. VerifyParameter.CompareTo decides equality field by field, and for the text
 * lists entry by entry in list order.
 */
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    public class VerifyTexte
    {
        private string deviceType;
        private string firmwareVersion;
        private VerifyParameterCollection verifyParameterList;
        private VerifyEnumCollection verifyEnumsList;
        private VerifyGroupCollection verifyGroupList;

        [System.Xml.Serialization.XmlAttribute]
        public string DeviceType
        {
            get { return this.deviceType; }
            set { this.deviceType = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string FirmwareVersion
        {
            get { return this.firmwareVersion; }
            set { this.firmwareVersion = value; }
        }

        /// <summary>
        /// This property has no XmlAttribute marker, so XmlSerializer writes it and the other two
        /// lists as child elements, not attributes.
        /// </summary>
        public VerifyParameterCollection VerifyParameterList
        {
            get { return verifyParameterList; }
            set { verifyParameterList = value; }
        }

        public VerifyEnumCollection VerifyEnumsList
        {
            get { return verifyEnumsList; }
            set { verifyEnumsList = value; }
        }

        public VerifyGroupCollection VerifyGroupList
        {
            get { return this.verifyGroupList; }
            set { this.verifyGroupList = value; }
        }

        /// <summary>
        /// Starts each string as empty and each list as an empty collection, so a new instance can
        /// be filled without null checks; the setters let callers or the deserializer swap in whole
        /// lists.
        /// </summary>
        public VerifyTexte()
        {
            this.deviceType = string.Empty;
            this.firmwareVersion = string.Empty;

            this.verifyParameterList = new VerifyParameterCollection();
            this.verifyEnumsList = new VerifyEnumCollection();
            this.verifyGroupList = new VerifyGroupCollection();
        }
    }

    public class VerifyParameter
    {
        /// <summary>
        /// Verify Level
        /// </summary>
        public enum enVerifyLevel
        {
            /// <summary>
            /// None
            /// </summary>
            None = 0,
            /// <summary>
            /// No SIL-Verify
            /// </summary>
            NoneSIL = 1,
            /// <summary>
            /// SIL-verify
            /// </summary>
            SIL = 2,
        }

        private string id;
        private bool freeze;
        private string aliasName;
        private enVerifyLevel verifyLevel;
        private int orderNoInGroup;
        private string groupId;
        private string enumId;
        private string suiteParametername;
        private VerifyParameterName verifyParameterName;
        private VerifyLongText verifyLongText;

        [System.Xml.Serialization.XmlAttribute]
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public bool Freeze
        {
            get { return this.freeze; }
            set { this.freeze = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string SuiteParameterName
        {
            get { return this.suiteParametername; }
            set { this.suiteParametername = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string AliasName
        {
            get { return this.aliasName; }
            set { this.aliasName = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public enVerifyLevel VerifyLevel
        {
            get { return this.verifyLevel; }
            set { this.verifyLevel = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string GroupId
        {
            get { return this.groupId; }
            set { this.groupId = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int OrderNoInGroup
        {
            get { return this.orderNoInGroup; }
            set { this.orderNoInGroup = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string EnumId
        {
            get { return this.enumId; }
            set { this.enumId = value; }
        }

        public VerifyParameterName VerifyParameterName
        {
            get { return this.verifyParameterName; }
            set { this.verifyParameterName = value; }
        }

        public VerifyLongText VerifyLongText
        {
            get { return this.verifyLongText; }
            set { this.verifyLongText = value; }
        }

        /// <summary>
        /// Each parameter gets its own new name and long-text lists, so texts added to one instance
        /// made here never show up on another.
        /// </summary>
        public VerifyParameter()
        {
            this.id = string.Empty;
            this.freeze = false;
            this.aliasName = string.Empty;
            this.verifyLevel = enVerifyLevel.None;
            this.orderNoInGroup = 0;
            this.groupId = string.Empty;
            this.enumId = string.Empty;
            this.suiteParametername = string.Empty;
            this.verifyParameterName = new VerifyParameterName();
            this.verifyLongText = new VerifyLongText();
        }

        /// <summary>
        /// Returns true only when every field matches, including all name and long-text entries. A
        /// null argument, or a null text list on either side, throws NullReferenceException instead
        /// of returning false.
        /// </summary>
        public bool CompareTo(VerifyParameter obj)
        {
            if (this.id != obj.Id)
            {
                return false;
            }

            if (this.freeze != obj.Freeze)
            {
                return false;
            }

            if (this.aliasName != obj.aliasName)
            {
                return false;
            }

            // Both sides are formatted the same way, so these string comparisons agree with
            // comparing the enum and int values directly.
            if (this.verifyLevel.ToString() != obj.VerifyLevel.ToString())
            {
                return false;
            }

            if (this.orderNoInGroup.ToString() != obj.OrderNoInGroup.ToString())
            {
                return false;
            }

            if (this.enumId != obj.EnumId)
            {
                return false;
            }

            if (this.groupId != obj.GroupId)
            {
                return false;
            }

            if (this.suiteParametername != obj.SuiteParameterName)
            {
                return false;
            }

            // After a count check, the names are compared index by index on language, text and
            // limit. A DE/EN list and an EN/DE list with the same content therefore count as
            // different.
            if (this.verifyParameterName.Count != obj.VerifyParameterName.Count)
            {
                return false;
            }

            for (int i = 0; i < this.verifyParameterName.Count; i++)
            {
                if (this.verifyParameterName[i].Language.ToString() != obj.VerifyParameterName[i].Language.ToString())
                {
                    return false;
                }

                if (this.verifyParameterName[i].Textvalue != obj.VerifyParameterName[i].Textvalue)
                {
                    return false;
                }

                if (this.verifyParameterName[i].MaxCharacterLen.ToString() != obj.VerifyParameterName[i].MaxCharacterLen.ToString())
                {
                    return false;
                }
            }

            // Long texts follow the same rule as the names: equal count, then the same language,
            // text and limit at each position.
            if (this.verifyLongText.Count != obj.VerifyLongText.Count)
            {
                return false;
            }

            for (int i = 0; i < this.verifyLongText.Count; i++)
            {
                if (this.verifyLongText[i].Language.ToString() != obj.VerifyLongText[i].Language.ToString())
                {
                    return false;
                }

                if (this.verifyLongText[i].Textvalue != obj.VerifyLongText[i].Textvalue)
                {
                    return false;
                }

                if (this.verifyLongText[i].MaxCharacterLen.ToString() != obj.verifyLongText[i].MaxCharacterLen.ToString())
                {
                    return false;
                }
            }

            return true;
        }
    }

    public class VerifyParameterName : List<Text>
    {
        public VerifyParameterName() : base()
        { }

        /// <summary>
        /// Returns the first entry in the given language, or null when the list has none.
        /// </summary>
        public Text GetItemByLanguage(Text.enLanguage lan)
        {
            for (int i = 0; i < this.Count; ++i)
            {
                if (this[i].Language == lan)
                {
                    return this[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Appends a DE entry and then an EN entry, each with empty text and the Short limit of 19.
        /// Existing entries are not checked, so a second call leaves two entries per language, and
        /// GetItemByLanguage keeps returning the first of each.
        /// </summary>
        public void CreateDefaultLanguageItems()
        {
            Text germanText = new Text(Text.enLanguage.DE, string.Empty, (int)Text.enCharacterLengths.Short);
            this.Add(germanText);

            Text englishText = new Text(Text.enLanguage.EN, string.Empty, (int)Text.enCharacterLengths.Short);
            this.Add(englishText);

            return;
        }
    }

    public class Text
    {
        public enum enLanguage
        {
            DE,
            EN
        }

        /// <summary>
        /// The values are cast to int and stored in MaxCharacterLen (Short 19, Long 50). Nothing in
        /// Text checks Textvalue's length against that limit.
        /// </summary>
        public enum enCharacterLengths
        {
            Short = 19,
            Long = 50
        }

        private enLanguage language;
        private string text;
        private int maxCharacterLen;

        [System.Xml.Serialization.XmlAttribute]
        public enLanguage Language
        {
            get { return this.language; }
            set { this.language = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Textvalue
        {
            get { return this.text; }
            set { this.text = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int MaxCharacterLen
        {
            get { return this.maxCharacterLen; }
            set { this.maxCharacterLen = value; }
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it gives German, empty text and a
        /// limit of 19.
        /// </summary>
        public Text()
        {
            this.language = enLanguage.DE;
            this.text = string.Empty;
            this.maxCharacterLen = (int)enCharacterLengths.Short;
        }

        public Text(enLanguage language, string text, int maxLength)
        {
            this.language = language;
            this.text = text;
            this.maxCharacterLen = maxLength;
        }
    }

    /// <summary>
    /// Collection class of Verify-Parameters
    /// </summary>
    public class VerifyParameterCollection : List<VerifyParameter>
    {
        /// <summary>
        /// The single-item lookups in this list return the first item whose field equals the
        /// argument (ordinal, case-sensitive), or null. The methods that return collections give a
        /// new, possibly empty, list of all matches in list order.
        /// </summary>
        public VerifyParameter GetItemByID(string id)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Id == id)
                {
                    return this[i];
                }
            }
            return null;
        }

        public VerifyParameter GetItemBySuiteParametername(string name)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].SuiteParameterName == name)
                {
                    return this[i];
                }
            }
            return null;
        }

        public VerifyParameter GetItemByAliasname(string name)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].AliasName == name)
                {
                    return this[i];
                }
            }
            return null;
        }

        public VerifyParameterCollection GetItemsByEnumID(string enumID)
        {
            VerifyParameterCollection verifyParameterList = new VerifyParameterCollection();

            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].EnumId == enumID)
                {
                    verifyParameterList.Add(this[i]);
                }
            }

            return verifyParameterList;
        }

        /// <summary>
        /// Unlike GetItemByID, this returns every item with the given Id, so duplicates show up:
        /// two entries with Id "P1" give a list of two.
        /// </summary>
        public VerifyParameterCollection GetVerifyParametersByID(string ID)
        {
            VerifyParameterCollection verifyParameterList = new VerifyParameterCollection();

            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Id == ID)
                {
                    verifyParameterList.Add(this[i]);
                }
            }

            return verifyParameterList;
        }

        /// <summary>
        /// Matches on the German name only, ignoring case. English entries and the long texts are
        /// never searched.
        /// </summary>
        public VerifyParameterCollection GetVerifyParametersByGermanVerifyText(string germanVerifyText)
        {
            VerifyParameterCollection verifyParameterList = new VerifyParameterCollection();

            for (int i = 0; i < this.Count; i++)
            {
                foreach (Text text in this[i].VerifyParameterName)
                {
                    // The language test holds only for enLanguage.DE. Lower-casing both sides lets
                    // "Druck" find an entry stored as "DRUCK". A null Textvalue or argument
                    // throws. The inner loop does not stop after a hit, so a parameter with two
                    // matching DE entries is added twice.
                    if (text.Language.ToString().ToUpper() == "DE" && text.Textvalue.ToLower() == germanVerifyText.ToLower())
                    {
                        verifyParameterList.Add(this[i]);
                    }
                }
            }

            return verifyParameterList;
        }
    }

    public class VerifyGroupCollection : NamedItemList<VerifyGroup>
    {
        /// <summary>
        /// Linear search on the Id attribute, not on Name; returns the first match or null.
        /// </summary>
        public VerifyGroup GetItemById(string id)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Id == id)
                {
                    return this[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The name and id arrays line up by index with the collection, so element i of
        /// GetGroupNames and of GetGroupIDs describe the same group. An empty collection gives
        /// empty arrays.
        /// </summary>
        public string[] GetGroupNames()
        {
            string[] verifygroupList = new string[this.Count];

            for (int i = 0; i < this.Count; i++)
            {
                verifygroupList[i] = this[i].Name;
            }

            return verifygroupList;
        }

        public string[] GetGroupIDs()
        {
            string[] verifygroupList = new string[this.Count];

            for (int i = 0; i < this.Count; i++)
            {
                verifygroupList[i] = this[i].Id;
            }

            return verifygroupList;
        }
    }

    public class VerifyGroup : INamedItem
    {
        private string id;
        private string name;
        private int orderNo;
        private VerifyGroupName nameOfGroup;

        public VerifyGroup()
        {
            this.id = string.Empty;
            this.name = string.Empty;
            this.orderNo = 0;
            this.nameOfGroup = new VerifyGroupName();
        }

        /// <summary>
        /// Name stays empty here. The per-language group names are kept separately in
        /// VerifyGroupName, which starts as an empty list.
        /// </summary>
        public VerifyGroup(string id, int orderNo)
        {
            this.id = id;
            this.name = string.Empty;
            this.orderNo = orderNo;
            this.nameOfGroup = new VerifyGroupName();
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public int OrderNo
        {
            get { return this.orderNo; }
            set { this.orderNo = value; }
        }

        public VerifyGroupName VerifyGroupName
        {
            get { return nameOfGroup; }
            set { nameOfGroup = value; }
        }
    }

    public class VerifyEnum : INamedItem
    {
        private string name;
        private string id;
        private string idNo;
        private VerifyEnumItemCollection items;

        /// <summary>
        /// Each constructor sets any string it is not given to empty and gives the enum its own
        /// empty item list, so Items is never null on a new instance.
        /// </summary>
        public VerifyEnum()
        {
            this.id = string.Empty;
            this.idNo = string.Empty;
            this.name = string.Empty;
            this.items = new VerifyEnumItemCollection();
        }

        public VerifyEnum(string id)
        {
            this.id = id;
            this.idNo = string.Empty;
            this.name = string.Empty;
            this.items = new VerifyEnumItemCollection();
        }

        public VerifyEnum(string id, string name)
        {
            this.id = id;
            this.idNo = string.Empty;
            this.name = name;
            this.items = new VerifyEnumItemCollection();
        }

        public VerifyEnum(string id, string name, string idNo)
        {
            this.id = id;
            this.idNo = idNo;
            this.name = name;
            this.items = new VerifyEnumItemCollection();
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string IdNo
        {
            get { return this.idNo; }
            set { this.idNo = value; }
        }

        public VerifyEnumItemCollection Items
        {
            get { return this.items; }
            set { this.items = value; }
        }
    }

    public class VerifyEnumItem : INamedItem
    {
        private int index;
        private string id;
        private string name;
        private VerifyEnumerationName verifyEnumName;

        /// <summary>
        /// Unlike id, the name field is not set by either constructor. Name stays null until
        /// assigned, and XmlSerializer then writes no Name attribute.
        /// </summary>
        public VerifyEnumItem()
        {
            this.index = 0;
            this.id = string.Empty;
            this.verifyEnumName = new VerifyEnumerationName();
        }

        public VerifyEnumItem(int index)
        {
            this.index = index;
            this.id = string.Empty;
            this.verifyEnumName = new VerifyEnumerationName();
        }

        [System.Xml.Serialization.XmlAttribute]
        public int Index
        {
            get { return this.index; }
            set { this.index = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public VerifyEnumerationName VerifyEnumName
        {
            get { return this.verifyEnumName; }
            set { this.verifyEnumName = value; }
        }
    }

    public class VerifyEnumItemCollection : NamedItemList<VerifyEnumItem>
    {
        /// <summary>
        /// Matches the stored Index value, not the list position. For items with Index 5 and 7,
        /// GetItemByIndex(7) returns the second item and GetItemByIndex(1) returns null.
        /// </summary>
        public VerifyEnumItem GetItemByIndex(int index)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Index == index)
                {
                    return this[i];
                }
            }
            return null;
        }

        public VerifyEnumItem GetItemById(string id)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Id == id)
                {
                    return this[i];
                }
            }
            return null;
        }
    }
}
