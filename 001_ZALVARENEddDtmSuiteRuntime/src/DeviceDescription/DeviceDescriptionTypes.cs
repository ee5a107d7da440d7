/*
 * Defines XML-serializable data types for icon mappings, generic selection lists (selection or
 * unit lists), their items and the conditions attached to items, plus List-based collections that
 * look items up by a string key. IconMapValue keeps its font icon color as a Color but writes it
 * to XML as a text attribute through SerializeColor and DeserializeColor. The model nests as
 * GenericSelectionLists, then GenericSelectionList, then GenericSelectionListItem, then Condition.
 * Equality checks run down that chain: a list's CompareTo calls each item's CompareTo, which calls
 * each condition's CompareTo. The collections' string indexers do linear scans; their setters
 * replace the first match or append.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Drawing;
using System.ComponentModel;
using System.Linq.Expressions;


namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    [Serializable]
    public class IconMapValue
    {
        [XmlAttribute()]
        public string NodeIconPng
        {
            get { return nodeIconPng; }
            set { nodeIconPng = value; }
        }

        [XmlAttribute()]
        public string FontIconUnicode
        {
            get { return fontIconUnicode; }
            set { fontIconUnicode = value; }
        }

        /// <summary>
        /// Not written to XML directly; XmlFontIconColor carries this value under the attribute
        /// name "FontIconColor".
        /// </summary>
        [XmlIgnore()]
        public Color FontIconColor
        {
            get { return fontIconColor; }
            set { fontIconColor = value; }
        }

        /// <summary>
        /// Text form of FontIconColor, e.g. "NamedColor:Red" or "ARGBColor:255:0:128:0". Reading
        /// the attribute formats the current color, and writing it parses the text and replaces the
        /// color.
        /// </summary>
        [XmlAttribute("FontIconColor")]
        public string XmlFontIconColor
        {
            get { return SerializeColor(FontIconColor); }
            set { FontIconColor = DeserializeColor(value); }
        }

        /// <summary>
        /// The member names are written as the first token of a serialized color and parsed back
        /// case-insensitively.
        /// </summary>
        public enum ColorFormat
        {
            NamedColor,
            ARGBColor
        }

        private string nodeIconPng;

        private string fontIconUnicode;
        private Color fontIconColor;

        /// <summary>
        /// fontIconColor keeps default(Color), which is Color.Empty; it is not a named color, so it
        /// serializes as "ARGBColor:0:0:0:0".
        /// </summary>
        public IconMapValue()
        {
            nodeIconPng = "";
            fontIconUnicode = "";
        }
        public IconMapValue(string nodeIconPng, string fontIconUnicode)
        {
            this.nodeIconPng = nodeIconPng;
            this.fontIconUnicode = fontIconUnicode;
        }

        /// <summary>
        /// Colors carrying a name (known colors or FromName results) are written by name; all
        /// others are written as four decimal components in A, R, G, B order.
        /// </summary>
        public static string SerializeColor(Color color)
        {
            if (color.IsNamedColor)
            {
                return String.Format("{0}:{1}", ColorFormat.NamedColor, color.Name);
            }
            else
            {
                return String.Format("{0}:{1}:{2}:{3}:{4}", ColorFormat.ARGBColor, color.A, color.R, color.G, color.B);
            }
        }

        /// <summary>
        /// Splits on ':' and picks the format from the first token. Enum.Parse throws on an unknown
        /// word, missing tokens throw IndexOutOfRangeException, and Byte.Parse throws on text that
        /// is not a number from 0 to 255. A numeric first token such as "5" parses to an undeclared
        /// enum value and falls to the default branch.
        /// </summary>
        public static Color DeserializeColor(string color)
        {
            string[] argbStrings = color.Split(':');

            switch ((ColorFormat)Enum.Parse(typeof(ColorFormat), argbStrings[0], true))
            {
                case ColorFormat.NamedColor:
                    return System.Drawing.Color.FromName(argbStrings[1]);
                case ColorFormat.ARGBColor:
                    byte a,r,g,b;
                    a = Byte.Parse(argbStrings[1]);
                    r = Byte.Parse(argbStrings[2]);
                    g = Byte.Parse(argbStrings[3]);
                    b = Byte.Parse(argbStrings[4]);
                    // Example: "ARGBColor:255:0:128:0" gives alpha 255, red 0, green 128, blue 0.
                    return System.Drawing.Color.FromArgb(a, r, g, b);
                default:
                    return System.Drawing.Color.Empty;
            }
        } 
    }

    /// <summary>
    /// Keyed by NodeIconPng. Keys are not kept unique, and lookups return the first match.
    /// </summary>
    [Serializable]
    public class MapValueCollection : List<IconMapValue>
    {
        public IconMapValue this[string name]
        {
            get
            {
                return GetItemByNodeIconPng(name);
            }
            // Replaces the first entry whose NodeIconPng equals name, or appends if there is none.
            // The new value's own NodeIconPng is not checked, so the stored key can differ from
            // name.
            set
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].NodeIconPng == name)
                    {
                        this[i] = value;
                        return;
                    }
                }
                this.Add(value);
            }
        }

        public IconMapValue GetItemByNodeIconPng(string name)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].NodeIconPng == name)
                    return this[i];
            }
            return null;
        }

        /// <summary>
        /// Exact, case-sensitive match on FontIconUnicode; returns null when nothing matches.
        /// </summary>
        public IconMapValue GetItemByFontIconUnicode(string unicode)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].FontIconUnicode == unicode)
                    return this[i];
            }
            return null;
        }
    }

    public class GenericSelectionLists
    {
        private string version;
        [XmlAttribute()]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        [XmlArrayItem(typeof(GenericSelectionList))]
        private GenericSelectionListCollection items;

        public GenericSelectionListCollection Items
        {
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// Starts with an empty list collection and version "0.0.0", so a fresh instance serializes
        /// without null members.
        /// </summary>
        public GenericSelectionLists()
        {
            this.Items = new GenericSelectionListCollection();
            version = "0.0.0";
        }

    }

    public class GenericSelectionList : INamedItem
    {
        public enum ListTypes
        {
            SelectionList,
            UnitList
        };

        private string name;
        [XmlAttribute()]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string description;
        [XmlAttribute()]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private bool bitEnum;
        [XmlAttribute()]
        public bool BitEnum
        {
            get { return bitEnum; }
            set { bitEnum = value; }
        }

        private ListTypes listType;
        [XmlAttribute()]
        public ListTypes ListType
        {
            get { return listType; }
            set { listType = value; }
        }

        private string size;
        [XmlAttribute()]
        public string Size
        {
            get { return size; }
            set { size = value; }
        }

        private string note;
        [XmlAttribute()]
        public string Note
        {
            get { return note; }
            set { note = value; }
        }

        private GenericSelectionListItemCollection items;
        [XmlArrayItem(typeof(GenericSelectionListItem))]
        public GenericSelectionListItemCollection Items
        {
            get { return items; }
            set { items = value; }
        }

        private ElementProperties propertyList;
        /// <summary>
        /// Listing each subtype lets XmlSerializer write and read the mixed element kinds held in
        /// this collection.
        /// </summary>
        [XmlArrayItem(typeof(ElementProperty)),
        XmlArrayItem(typeof(ElementPropertyConst)), 
        XmlArrayItem(typeof(ElementPropertyMethod)),
        XmlArrayItem(typeof(ElementPropertyReference))]
        public ElementProperties PropertyList
        {
            get { return propertyList; }
            set { propertyList = value; }
        }

        /// <summary>
        /// size is left null here, unlike the other string fields, which start empty.
        /// </summary>
        public GenericSelectionList()
        {
            name = "";
            description = "";
            bitEnum = false;
            listType = ListTypes.SelectionList;
            items = new GenericSelectionListItemCollection();
            note = "";

            propertyList = new ElementProperties();
        }

        /// <summary>
        /// Tests equality rather than ordering and returns true only when every checked field
        /// matches. Properties and items are compared position by position, so the same contents in
        /// a different order give false. A null obj throws NullReferenceException.
        /// </summary>
        public bool CompareTo(GenericSelectionList obj)
        {
            if (this.name != obj.Name)
                return false;
            if (this.description != obj.Description)
                return false;
            // Comparing the ToString forms gives the same result as comparing the bool and enum
            // values directly.
            if (this.bitEnum.ToString() != obj.BitEnum.ToString())
                return false;
            if (this.listType.ToString() != obj.ListType.ToString())
                return false;
            if (this.size != obj.Size)
                return false;
            if (this.note != obj.Note)
                return false;

            if (this.PropertyList.Count != obj.PropertyList.Count)
                return false;
            // Each pair must be of the same kind (const, reference or method), tried in that
            // order. Only the name, the return type and the kind's own value are compared. If
            // either element matches none of the three kinds, the result is false.
            for (int i = 0; i < this.PropertyList.Count; i++)
            {
                ElementPropertyConst eConst_0 = this.PropertyList[i] as ElementPropertyConst;
                ElementPropertyConst eConst_1 = obj.PropertyList[i] as ElementPropertyConst;
                if (eConst_0 != null && eConst_1 != null)
                {
                    if (eConst_0.Name != eConst_1.Name)
                        return false;

                    if (eConst_0.ReturnType.ToString() != eConst_1.ReturnType.ToString())
                        return false;

                    if (eConst_0.ConstValue != eConst_1.ConstValue)
                        return false;
                }
                else
                {
                    ElementPropertyReference eReference_0 = this.PropertyList[i] as ElementPropertyReference;
                    ElementPropertyReference eReference_1 = obj.PropertyList[i] as ElementPropertyReference;
                    if (eReference_0 != null && eReference_1 != null)
                    {
                        if (eReference_0.Name != eReference_1.Name)
                            return false;

                        if (eReference_0.ReturnType.ToString() != eReference_1.ReturnType.ToString())
                            return false;

                        if (eReference_0.VariableReference != eReference_1.VariableReference)
                            return false;
                    }
                    else
                    {
                        ElementPropertyMethod eMethod_0 = this.PropertyList[i] as ElementPropertyMethod;
                        ElementPropertyMethod eMethod_1 = obj.PropertyList[i] as ElementPropertyMethod;
                        if (eMethod_0 != null && eMethod_1 != null)
                        {
                            if (eMethod_0.Name != eMethod_1.Name)
                                return false;

                            if (eMethod_0.ReturnType.ToString() != eMethod_1.ReturnType.ToString())
                                return false;

                            if (eMethod_0.Function != eMethod_1.Function)
                                return false;
                        }
                        else
                            return false;
                    }
                }
            }

            // A position where either side is null is skipped, so null against non-null counts as
            // a match here.
            if (this.items.Count != obj.Items.Count)
                return false;
            for (int i = 0; i < this.items.Count; i++)
            {
                if (this.items[i] != null && obj.Items[i] != null)
                {
                    if (this.items[i].CompareTo(obj.Items[i]) == false)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Finds the highest number among IDs of the form "prefix_number" and returns "ID_" plus
        /// one more. Example: IDs "ID_3", "ID_7" and "X" give "ID_8", and an empty list gives
        /// "ID_1". The prefix is not checked, IDs without exactly one underscore are ignored, and a
        /// non-numeric second part makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public string CreateNewSelectionListItemId()
        {
            int max = 0;
            foreach (GenericSelectionListItem item in this.items)
            {
                string[] stringIdParts = item.ID.Split('_');
                if (stringIdParts.Length == 2)
                {
                    int id = Convert.ToInt32(stringIdParts[1]);
                    if (id > max)
                        max = id;
                }
            }
            return "ID_" + (max + 1).ToString();
        }
    }

    public class GenericSelectionListItem
    {
        public enum BusTypes
        {
            undefined,
            HART,
            PB,
            FF,
            PB_FF
        };

        private string id;
        [XmlAttribute()]
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        private string enumValue;
        [XmlAttribute()]
        public string EnumValue
        {
            get { return enumValue; }
            set { enumValue = value; }
        }

        private BusTypes busType;
        [XmlAttribute()]
        public BusTypes BusType
        {
            get { return busType; }
            set { busType = value; }
        }

        private string label;
        [XmlAttribute()]
        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        private string labelId;
        [XmlAttribute()]
        public string LabelId
        {
            get { return labelId; }
            set { labelId = value; }
        }

        /// <summary>
        /// The constructor body runs after this initializer and replaces the value with "*", so new
        /// items start with "*".
        /// </summary>
        private string fromVersion = "0.0.0";
        [XmlAttribute()]
        public string FromVersion
        {
            get { return fromVersion; }
            set { fromVersion = value; }
        }

        private ConditionListCollection conditions;
        public ConditionListCollection Conditions
        {
            get { return conditions; }
            set { conditions = value; }
        }

        public GenericSelectionListItem()
        {
            id = "";
            enumValue = "0";
            busType = BusTypes.undefined;
            label = "";
            labelId = "";
            fromVersion = "*";
            conditions = new ConditionListCollection();
        }

        /// <summary>
        /// Same pattern as the list comparison: scalar fields first, then conditions by position,
        /// skipping positions where either side is null.
        /// </summary>
        public bool CompareTo(GenericSelectionListItem obj)
        {
            if (this.id != obj.ID)
                return false;
            if (this.enumValue != obj.EnumValue)
                return false;
            if (this.busType.ToString() != obj.BusType.ToString())
                return false;
            if (this.label != obj.Label)
                return false;
            if (this.labelId != obj.LabelId)
                return false;
            if (this.fromVersion != obj.FromVersion)
                return false;

            if (this.conditions.Count != obj.Conditions.Count)
                return false;
            for (int i = 0; i < this.conditions.Count; i++)
            {
                if (this.conditions[i] != null && obj.Conditions[i] != null)
                {
                    if (this.conditions[i].CompareTo(obj.Conditions[i]) == false)
                        return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Pairs a property name with an expression kept as plain text; nothing here parses or
    /// evaluates the expression.
    /// </summary>
    public class Condition
    {
        private string propertyName;
        [XmlAttribute()]
        public string PropertyName
        {
            get { return propertyName; }
            set { propertyName = value; }
        }

        private string expressionString;
        [XmlAttribute()]
        public string ExpressionString
        {
            get { return expressionString; }
            set { expressionString = value; }
        }

        public Condition()
        {
            propertyName = String.Empty;
            expressionString = String.Empty;
        }

        /// <summary>
        /// Both strings are compared ordinally and case-sensitively, and a null obj throws.
        /// </summary>
        public bool CompareTo(Condition obj)
        {
            if (this.propertyName != obj.PropertyName)
                return false;
            if (this.expressionString != obj.expressionString)
                return false;

            return true;
        }
    }

    #region Collections
    /// <summary>
    /// Keyed by ID, with first-match lookup; IDs are not kept unique.
    /// </summary>
    public class GenericSelectionListItemCollection : List<GenericSelectionListItem>
    {
        public GenericSelectionListItem this[string id]
        {
            get
            {
                return GetItemByID(id);
            }
            // Replaces the first item whose ID equals id, or appends value if there is none;
            // value's own ID is not checked.
            set
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].ID == id)
                    {
                        this[i] = value;
                        return;
                    }
                }
                Add(value);
            }
        }

        /// <summary>
        /// Removes only the first item with the given ID and does nothing when there is no match.
        /// The int index in the loop selects the positional indexer, not the string one.
        /// </summary>
        public void Remove(string id)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].ID == id)
                {
                    base.Remove(this[i]);
                    return;
                }
            }
        }

        public GenericSelectionListItem GetItemByID(string id)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].ID == id)
                    return this[i];
            }
            return null;
        }

        /// <summary>
        /// Uses two passes: the first counts matches so the array can be sized exactly, and the
        /// second fills it in list order. Returns an empty array, never null, when nothing matches.
        /// </summary>
        public GenericSelectionListItem[] GetItemsByEnumerationValue(string enumValue)
        {
            int count = 0;
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].EnumValue == enumValue)
                    count++;
            }

            GenericSelectionListItem[] retVal = new GenericSelectionListItem[count];
            count = 0;

            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].EnumValue == enumValue)
                {
                    retVal[count] = this[i];
                    count++;
                }
            }
            return retVal;
        }
    }

    /// <summary>
    /// Keyed by Condition.PropertyName; the setter replaces the first match or appends, as in the
    /// other collections.
    /// </summary>
    public class ConditionListCollection : List<Condition>
    {
        public Condition this[string name]
        {
            get
            {
                return GetItemByName(name);
            }
            set
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if (this[i].PropertyName == name)
                    {
                        this[i] = value;
                        return;
                    }
                }
                Add(value);
            }
        }

        public Condition GetItemByName(string name)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].PropertyName == name)
                    return this[i];
            }
            return null;
        }
    }
    #endregion
}
