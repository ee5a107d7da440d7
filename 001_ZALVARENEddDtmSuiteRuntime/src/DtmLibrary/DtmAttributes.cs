/*
 * Declares method-level attributes and a set of XML-serializable selection-list types. Each
 * attribute stores the value passed to its constructor and returns it through a read-only
 * property, or stores nothing. The Is… flags always return true, so the only information they
 * carry is that the attribute is present. SelectionLists holds a versioned collection of
 * SelectionList entries. Each SelectionList turns a numeric id into label text: one label looked
 * up by name for plain lists, or every label whose bits overlap the id for bit enums, joined with
 * "; ".
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Attribute class for setting properties for DTM functions
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public partial class DtmFunctionAttribute : Attribute
    {
        /// <summary>
        /// Holds the constructor text unchanged; nothing trims, checks or translates it, and
        /// Description returns it as given.
        /// </summary>
        private string description;

        public DtmFunctionAttribute(string descr)
        {
            this.description = descr;
        }
        /// <summary>
        /// Always true, so reading it only confirms that the attribute is on the method.
        /// </summary>
        public bool IsDtmFunction
        {
            get
            {
                return true;
            }
        }
        public string Description
        {
            get
            {
                return this.description;
            }
        }
    }
    /// <summary>
    /// Attribute class for setting properties for DTM functions
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class DtmMethodInfo : Attribute
    {
        /// <summary>
        /// Same storage rule as DtmFunctionAttribute, but there is no flag property; only
        /// Description is exposed.
        /// </summary>
        private string description;

        public DtmMethodInfo(string descr)
        {
            this.description = descr;
        }
        public string Description
        {
            get
            {
                return this.description;
            }
        }
    }
    /// <summary>
    /// Attribute class for listing the used variables in the function
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public partial class UsedVariables : Attribute
    {
        private string list;

        /// <summary>
        /// The list is kept as one string with no splitting or validation, so any parsing of the
        /// names falls to the code that reads Variables.
        /// </summary>
        public UsedVariables(string variablesList)
        {
            this.list = variablesList;
        }
        public string Variables
        {
            get
            {
                return this.list;
            }
        }
    }
    /// <summary>
    /// Attribute class for listing the used functions
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public partial class UsedFunctions : Attribute
    {
        private string list;

        /// <summary>
        /// The function list is stored as a single string and read back through the property named
        /// Variables, exactly as UsedVariables does.
        /// </summary>
        public UsedFunctions(string variablesList)
        {
            this.list = variablesList;
        }
        public string Variables
        {
            get
            {
                return this.list;
            }
        }
    }
    /// <summary>
    /// Attribute class for setting properties for EDD functions
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class EddFunctionAttribute : Attribute
    {
        private string description;

        public EddFunctionAttribute(string descr)
        {
            this.description = descr;
        }
        /// <summary>
        /// Always true; only the presence of the attribute on a method carries meaning.
        /// </summary>
        public bool IsEddFunction
        {
            get
            {
                return true;
            }
        }
        public string Description
        {
            get
            {
                return this.description;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class DDExportableList : Attribute
    {
        public DDExportableList()
        {

        }
        /// <summary>
        /// This attribute has no data of its own; the flag is constant true.
        /// </summary>
        public bool IsDDExportableList
        {
            get
            {
                return true;
            }
        }
    }
    [AttributeUsage(AttributeTargets.Method)]
    public class DDExportableUnitList : Attribute
    {
        public DDExportableUnitList()
        {

        }
        /// <summary>
        /// Like DDExportableList, this attribute carries no data and the flag is constant true.
        /// </summary>
        public bool IsDDExportableUnitList
        {
            get
            {
                return true;
            }
        }
    }
    [AttributeUsage(AttributeTargets.Method)]
    public class DDExportableFieldbusType : Attribute
    {
        /// <summary>
        /// Every member has an explicit number from 0 to 10. Any code that converts these to or
        /// from int depends on them, so renumbering a member changes what an existing number means.
        /// </summary>
        public enum Types
        {
            Global = 0,
            HART = 1,
            Profibus = 2,
            FF = 3, 
            Profibus_FF = 4,
            Modbus = 5,
            Bluetooth = 6,
            SDI = 7,
            IOLINK = 8,
            PROFINET = 9,
            ETHERNETIP = 10
        };

        private Types fieldbusType;

        public DDExportableFieldbusType(Types type)
        {
            fieldbusType = type;
        }
        public Types FieldbusType
        {
            get
            {
                return fieldbusType;
            }
        }
    }
    [AttributeUsage(AttributeTargets.Method)]
    public class DDExportablePlattformType : Attribute
    {
        /// <summary>
        /// P2 is 0 and P3 is 1; an unset field of this type reads as P2.
        /// </summary>
        public enum Types
        {
            P2 = 0,
            P3 = 1,
        };

        private Types plattformType;

        public DDExportablePlattformType(Types type)
        {
            plattformType = type; 
        }
        public Types PlattformType
        {
            get
            {
                return plattformType;
            }
        }
    }
    [AttributeUsage(AttributeTargets.Method)]
    public class ImplementationScope : Attribute
    {
        /// <summary>
        /// Numbered explicitly from 0 (Prototype) to 5; the chosen value is read back through the
        /// property named PlattformType.
        /// </summary>
        public enum Types
        {
            Prototype = 0,
            Generic = 1,
            P2Only = 2,
            P3Only = 3,
            METOnly = 4,
            ProtracOnly = 5,
        };

        private Types plattformType;

        public ImplementationScope(Types type)
        {
            plattformType = type;
        }
        public Types PlattformType
        {
            get
            {
                return plattformType;
            }
        }
    }
    public class SelectionLists
    { 
        /// <summary>
        /// Starts as "0.0.0" from the constructor and is written as an XML attribute through
        /// Version.
        /// </summary>
        private string version;
        /// <summary>
        /// Items is a public field, so XmlSerializer includes it; this attribute gives
        /// SelectionList as the type of its elements.
        /// </summary>
        [XmlArrayItem(typeof(SelectionList))]
        public SelectionListCollection Items;
        
        /// <summary>
        /// Items is created here, so callers can add entries without a null check.
        /// </summary>
        public SelectionLists()
        {
            Items = new SelectionListCollection();
            version = "0.0.0";
        }
        [XmlAttribute]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }
    }
    public class SelectionList : ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.INamedItem
    {
        private string name;
        private string description;
        private bool bitEnum;
        private bool isUnitList;
        /// <summary>
        /// Unlike name and description, size gets no default and stays null until set; CompareTo
        /// treats null and "" as different.
        /// </summary>
        private string size;

        [XmlArrayItem(typeof(SelctionListItem))]
        public SelectionListItemCollection Items;

        public SelectionList()
        {
            name = "";
            description = "";
            Items = new SelectionListItemCollection();
            bitEnum = false;
            isUnitList = false;
        }
        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        [XmlAttribute]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        [XmlAttribute]
        public bool BitEnum
        {
            get { return bitEnum; }
            set{bitEnum = value;}
        }
        [XmlAttribute]
        public bool IsUnitList
        {
            get { return isUnitList; }
            set { isUnitList = value; }
        }
        [XmlAttribute]
        public string Size
        {
            get { return size; }
            set{size = value;}
        }
        /// <summary>
        /// Kept out of JSON output, so serialized JSON carries the items only through the Items
        /// field.
        /// </summary>
        [JsonIgnore]
        public SelctionListItem[] GetItemArray
        {
            get { return Items.ToArray(); }
        }
        /// <summary>
        /// Returns "" unless this is a bit enum. Otherwise every item whose NumValue shares a set
        /// bit with iId adds its Label, in Items order. Example: items 1 "A", 2 "B", 4 "C" and iId
        /// 5: 5&amp;1=1, 5&amp;2=0, 5&amp;4=4, so the result is "A; C". An iId of 0 matches nothing
        /// and gives "".
        /// </summary>
        public string GetBitEnumLabelsById(int iId)
        {
            string retValue = "";

            if (bitEnum)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if ((Items[i].NumValue & iId) != 0)
                    {
                        if (retValue != "")
                            retValue += "; ";

                        retValue += Items[i].Label;
                    }
                }
            }
            return retValue;
        }
        /// <summary>
        /// Same bit matching as the overload above, but an item with a non-empty LabelId is shown
        /// through texte.Text, so texte must not be null whenever such an item matches.
        /// </summary>
        public string GetBitEnumLabelsById(int iId, ZALVAREN.EddDtmSuite.Runtime.Text.TextProvider texte)
        {
            string retValue = "";

            if (bitEnum)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if ((Items[i].NumValue & iId) != 0)
                    {
                        if (retValue != "")
                            retValue += "; ";

                        if (Items[i].LabelId != "")
                            retValue += texte.Text(Items[i].LabelId);
                        else
                            retValue += Items[i].Label;
                    }
                }
            }
            return retValue;
        }
        /// <summary>
        /// Bit enums are handed to the overloads above, falling back to plain labels when texte is
        /// null. Plain lists look up one item whose name is the decimal text of iId, so 3 looks for
        /// "3". A missing item or empty labels gives "".
        /// </summary>
        public string GetLabelById(int iId, ZALVAREN.EddDtmSuite.Runtime.Text.TextProvider texte)
        {
            string retValue = "";

            if (this.BitEnum)
            {
                if (texte != null)
                    retValue = GetBitEnumLabelsById(iId, texte);
                else
                    retValue = GetBitEnumLabelsById(iId);
            }
            else
            {
                SelctionListItem item = this.Items.GetItemByName(iId.ToString());

                if (item != null)
                {
                    // LabelId wins only when a text provider is given; otherwise Label is used,
                    // and an empty Label leaves the result "".
                    if (item.LabelId != "" && texte != null)
                        retValue = texte.Text(item.LabelId);
                    else if (item.Label != "")
                        retValue = item.Label;
                }
            }

            return retValue;
        }
        /// <summary>
        /// Only Size and BitEnum are carried over; Name, Description and IsUnitList keep the
        /// constructor defaults of "" and false. With generateMaxList true every item is kept,
        /// whether visible or not.
        /// </summary>
        public SelectionList FilterVisibleItems(bool generateMaxList)
        {
            SelectionList newList = new SelectionList();

            newList.Size = this.size;
            newList.BitEnum = this.bitEnum;

            foreach (SelctionListItem item in this.GetItemArray)
            {
                if (item.Visible || generateMaxList)
                    newList.Items.Add(item);
            }
            return newList;
        }
        /// <summary>
        /// obj must not be null. Scalars are compared one by one, and the bools are compared
        /// through their text, which amounts to comparing their values.
        /// </summary>
        public bool CompareTo(SelectionList obj)
        {
            if (name != obj.Name)
                return false;

            if (description != obj.Description)
                return false;

            if (bitEnum.ToString() != obj.BitEnum.ToString())
                return false;

            if (isUnitList.ToString() != obj.IsUnitList.ToString())
                return false;

            if (this.size != obj.Size)
                return false;

            if (this.Items.Count != obj.Items.Count)
                return false;

            // Items are compared by position after the counts match. A position where either item
            // is null is skipped, so a null item counts as equal to anything in the same position.
            for (int i = 0; i < this.Items.Count; i++)
            {
                if(this.Items[i] != null && obj.Items[i] != null)
                    if(!this.Items[i].CompareTo(obj.Items[i]))
                        return false;
            }

            return true;
        }
    }
}
