/*
 * Models one page of a device description as an XML-serializable object. A page holds header and
 * picture attributes, an ordered list of page elements, and three side lists for typed properties,
 * used variables and search texts. The constructor sets every string to an empty string and
 * creates all four collections, so callers and the serializer start from a non-null page. Field
 * lookups walk PageElements in list order and return the first hit, and property lookups find an
 * entry in PropertyList by name and then evaluate or unwrap it. CompareTo and Clone walk the same
 * lists and hand each element to PageElement.CompareTo or PageElement.Clone.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using ZALVAREN.EddDtmSuite.Editor;
using ZALVAREN.EddDtmSuite.Runtime.Text;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    [DebuggerDisplay("Pages, Name={Name}, GenericPage={GenericPage}")]
    public class Page : INamedItem
    {
        #region Nested Classes and Structures

        /// <summary>
        /// Selects how online help applies to the page. A new page starts at NoHelp, and
        /// Pages.GetPagesWithAdditionalHelpProperty picks out the pages set to AdditionalHelp.
        /// </summary>
        public enum HelpMode
        {
            Standard,
            GlobalHelp,
            NoHelp,
            AdditionalHelp
        }

        #endregion

        #region Fields
        /// <summary>
        /// Elements/Attributes of this Page
        /// </summary>
        [XmlArray(ElementName = "PageElements"), XmlArrayItem(typeof(PageElement)), XmlArrayItem(typeof(Table.PageElementTable))]
        public PageElementCollection PageElements;

        private string pictureId;

        private string pictureGenerator;

        private string name;

        private string header;

        private string headerInfo;

        private string headerId;

        private string headerInfoId;

        private bool genericPage;

        private bool useGlobalHelp;

        private HelpMode onlineHelpMode;

        private string note;

        /// <summary>
        /// List of ElementProperties
        /// </summary>
        [XmlArray(ElementName = "PropertyList"), XmlArrayItem(typeof(ElementProperty)), XmlArrayItem(typeof(ElementPropertyConst)), XmlArrayItem(typeof(ElementPropertyMethod)), XmlArrayItem(typeof(ElementPropertyReference))]
        public ElementProperties PropertyList;

        /// <summary>
        /// Liste von globalen in der Device Description genutzten Variablen der Instanz oder Devicemanager
        /// Die Information wird genutzt, um bestimmte Funktionalitäten wie z.B. "key signal" zu triggern.
        /// </summary>
        [XmlArray(ElementName = "UsedVariables"), XmlArrayItem(typeof(UsedVariable))]
        public UsedVariableCollection UsedVariables;

        /// <summary>
        /// Liste der in der Device Description genutzten Texte für die Volltextsuche
        /// Die Information wird genutzt, um die Volltextsuche von Variablen zu ermöglichen
        /// </summary>
        [XmlArray(ElementName = "SearchTextList"), XmlArrayItem(typeof(SearchText))]
        public SearchTextCollection SearchTextList;

        #endregion

        #region Constructors

        /// <summary>
        /// Sets the defaults a page keeps for any value that is never assigned: empty strings,
        /// GenericPage true, UseGlobalHelp false and OnlineHelpMode NoHelp. XmlSerializer calls
        /// this constructor before it reads attributes, so an attribute missing from the XML also
        /// ends up at these values.
        /// </summary>
        public Page()
        {
            name = "";
            PageElements = new PageElementCollection();

            header = "";
            headerInfo = "";
            pictureGenerator = "";
            pictureId = "";

            headerId = "";
            headerInfoId = "";

            genericPage = true;
            useGlobalHelp = false;

            onlineHelpMode = HelpMode.NoHelp;
            note = "";

            // All three side lists exist from the start, so Clone can add straight into the
            // collections of a freshly constructed page.
            PropertyList = new ElementProperties();
            UsedVariables = new UsedVariableCollection();
            SearchTextList = new SearchTextCollection();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Search a field by its name
        /// </summary>
        /// <param name="Name">Name of the field</param>
        /// <returns>the field is exists, otherwise null</returns>
        public PageElement getFieldByName(string Name)
        {
            // Matches on Label, not on ID, using ordinal, case-sensitive string equality. The
            // first element in list order wins, so a later element with the same label is never
            // returned, and no match gives null.
            for (int i = 0; i < PageElements.Count; i++)
            {
                if (PageElements[i].Label == Name)
                {
                    return (PageElements[i]);
                }
            }
            return (null);
        }

        /// <summary>
        ///  Search a field by its id
        /// </summary>
        /// <param name="Id">if of the field</param>
        /// <returns>the field is exists, otherwise null</returns>
        public PageElement getFieldById(string Id, string BlockNo)
        {
            // When a block number is given, an element that carries a constant NodeBlockNo
            // property must match both the ID and that value, while an element without one matches
            // on ID alone. The first hit in list order wins. Example: with elements A (ID "x",
            // NodeBlockNo "2") and B (ID "x", no NodeBlockNo), a call with "x" and "3" skips A and
            // returns B, and a call with "x" and "2" returns A.
            if (BlockNo != null)
            {
                for (int i = 0; i < PageElements.Count; i++)
                {
                    // A NodeBlockNo entry that is not a constant property casts to null here, so
                    // that element is handled as if it had no block number.
                    ElementPropertyConst prop = PageElements[i].PropertyList.GetItemByName("NodeBlockNo") as ElementPropertyConst;

                    if (prop != null)   // Element is a NCS/NBS Element
                    {
                        if ((PageElements[i].ID == Id) && (prop.ConstValue == BlockNo))
                        {
                            return (PageElements[i]);
                        }
                    }
                    else                // Element is not a NCS/NBS Element
                    {
                        if (PageElements[i].ID == Id)
                        {
                            return (PageElements[i]);
                        }
                    }
                }
            }
            else
            {
                // Without a block number the NodeBlockNo property is ignored, so the first element
                // with a matching ID is returned, whatever block it belongs to.
                for (int i = 0; i < PageElements.Count; i++)
                {
                    if (PageElements[i].ID == Id)
                    {
                        return (PageElements[i]);
                    }
                }
            }
            // Reached when no element qualifies, which includes an empty PageElements list.
            return (null);
        }
        #endregion

        #region DataProperties

        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// A picture for this page
        /// </summary>
        [XmlAttribute]
        public string PictureId
        {
            get { return pictureId; }
            set { pictureId = value; }
        }

        [XmlAttribute]
        public string PictureGenerator
        {
            get { return pictureGenerator; }
            set { pictureGenerator = value; }
        }

        /// <summary>
        /// Header of this page
        /// </summary>
        [XmlAttribute]
        public string Header
        {
            get { return header; }
            set { header = value; }
        }

        /// <summary>
        /// An additional information about this page
        /// </summary>
        [XmlAttribute]
        public string HeaderInfo
        {
            get { return headerInfo; }
            set { headerInfo = value; }
        }

        [XmlAttribute]
        public bool GenericPage
        {
            get { return genericPage; }
            set { genericPage = value; }
        }

        [XmlAttribute]
        public string HeaderId
        {
            get { return headerId; }
            set { headerId = value; }
        }

        [XmlAttribute]
        public string HeaderInfoId
        {
            get { return headerInfoId; }
            set { headerInfoId = value; }
        }

        /// <summary>
        /// Is this page a generic/global page using the globlal page text file
        /// </summary>
        [XmlAttribute]
        public bool UseGlobalHelp
        {
            get { return useGlobalHelp; }
            set { useGlobalHelp = value; }
        }

        [XmlAttribute]
        public HelpMode OnlineHelpMode
        {
            get { return onlineHelpMode; }
            set { onlineHelpMode = value; }
        }

        [XmlAttribute]
        public string Note
        {
            get { return note; }
            set { note = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// gets the value of a property by its name
        /// if name not exist: defaultReturn is returned
        /// </summary>
        /// <param name="name"></param>
        /// <param name="context">DTM or Offline</param>
        /// <param name="deviceData"></param>        
        /// <param name="dictionary"></param>
        /// <param name="blockType"></param>
        /// <param name="blockNo"></param>
        /// <param name="defaultReturn"></param>
        /// <returns></returns>
        public object GetPropertyValue(string name, DtmContext context, InstanceVariables deviceData, TextProvider dictionary, string blockType, int blockNo, object defaultReturn)
        {
            ElementProperty property;

            // Looks up the entry by name and lets it evaluate itself against the given context,
            // instance data, text provider and block. defaultReturn is used only when no entry has
            // that name, not when the evaluation itself yields null.
            property = PropertyList.GetItemByName(name);
            if (property == null)
            {
                return defaultReturn;
            }
            else
            {
                return property.GetValue(context, deviceData, dictionary, blockType, blockNo, null);
            }
        }

        public object GetPropertyValue(string name, object defaultReturn)
        {
            ElementProperty property;

            // Resolves a property without any device context. A constant is evaluated with a null
            // context, data and dictionary, an empty block type and block number 0. A method entry
            // returns its Function text and a reference entry returns its VariableReference, and
            // neither is evaluated.
            property = PropertyList.GetItemByName(name);
            if (property == null)
            {
                return defaultReturn;
            }
            else
            {
                if (property is ElementPropertyConst)
                {
                    return (property.GetValue(null, null, null, "", 0, null));
                }
                if (property is ElementPropertyMethod)
                {
                    return ((property as ElementPropertyMethod).Function);
                }
                if (property is ElementPropertyReference)
                {
                    return ((property as ElementPropertyReference).VariableReference);
                }
            }
            // Reached only when an entry with the name exists but is none of the three kinds, for
            // example a plain ElementProperty. That entry then yields defaultReturn, as if it were
            // missing.
            return defaultReturn;
        }
        #endregion

        #region Operators

        /// <summary>
        /// Field-by-field equality test that returns false at the first difference. It compares
        /// Name, HeaderId, GenericPage, OnlineHelpMode, HeaderInfoId and Note, but not Header,
        /// HeaderInfo, PictureId, PictureGenerator or UseGlobalHelp, so two pages that differ only
        /// there compare equal. obj must not be null, because its members are read straight away.
        /// </summary>
        public bool CompareTo(Page obj)
        {
            if (this.name != obj.Name)
            {
                return (false);
            }

            if (this.headerId != obj.HeaderId)
            {
                return (false);
            }

            // The bool and enum values are compared through their string forms, which gives the
            // same result as comparing the values directly.
            if (this.genericPage.ToString() != obj.GenericPage.ToString())
            {
                return (false);
            }

            if (this.onlineHelpMode.ToString() != obj.onlineHelpMode.ToString())
            {
                return (false);
            }

            if (this.headerInfoId != obj.HeaderInfoId)
            {
                return (false);
            }

            if (this.note != obj.note)
            {
                return (false);
            }

            // check properties
            if (this.PropertyList.Count != obj.PropertyList.Count)
            {
                return (false);
            }

            // Properties are matched by position, so the same entries in a different order make
            // the pages unequal. At each index both sides must be the same kind, tried as
            // constant, then method, then reference. Name, ReturnType and the kind's own value
            // (ConstValue, Function or VariableReference) must then agree. Example: a constant at
            // index 0 here and a method at index 0 in obj fail the constant, method and reference
            // pairings in turn, giving false.
            for (int iii = 0; iii < this.PropertyList.Count; iii++)
            {
                ElementPropertyConst Ety1 = obj.PropertyList[iii] as ElementPropertyConst;
                ElementPropertyConst Ety2 = this.PropertyList[iii] as ElementPropertyConst;
                if ((Ety1 == null) || (Ety2 == null))
                {
                    ElementPropertyMethod Ety3 = obj.PropertyList[iii] as ElementPropertyMethod;
                    ElementPropertyMethod Ety4 = this.PropertyList[iii] as ElementPropertyMethod;
                    if ((Ety4 == null) || (Ety3 == null))
                    {
                        ElementPropertyReference Ety5 = obj.PropertyList[iii] as ElementPropertyReference;
                        ElementPropertyReference Ety6 = this.PropertyList[iii] as ElementPropertyReference;
                        if ((Ety6 == null) || (Ety5 == null))
                        {
                            // The two entries at this index are of different kinds, or at least
                            // one of them is none of the three kinds.
                            return (false);
                        }

                        if (Ety6.Name != Ety5.Name)
                        {
                            return (false);
                        }
                        if (Ety6.ReturnType != Ety5.ReturnType)
                        {
                            return (false);
                        }
                        if (Ety6.VariableReference != Ety5.VariableReference)
                        {
                            return (false);
                        }
                    }
                    else
                    {
                        if (Ety4.Name != Ety3.Name)
                        {
                            return (false);
                        }
                        if (Ety4.ReturnType != Ety3.ReturnType)
                        {
                            return (false);
                        }
                        if (Ety4.Function != Ety3.Function)
                        {
                            return (false);
                        }
                    }
                }
                else
                {
                    if (Ety2.Name != Ety1.Name)
                    {
                        return (false);
                    }
                    if (Ety2.ReturnType != Ety1.ReturnType)
                    {
                        return (false);
                    }
                    if (Ety2.ConstValue != Ety1.ConstValue)
                    {
                        return (false);
                    }
                }
            }

            // check pageElements
            if (this.PageElements.Count != obj.PageElements.Count)
            {
                return false;
            }

            // Elements are also compared by position, each pair through PageElement.CompareTo,
            // after the counts have been found equal.
            for (int iii = 0; iii < this.PageElements.Count; iii++)
            {
                if (this.PageElements[iii].CompareTo(obj.PageElements[iii]) == false)
                {
                    return (false);
                }
            }

            // check UsedVariables
            if ((UsedVariables != null) && (obj.UsedVariables != null))
            {
                // This check runs only when both pages have a list. A null list on either side
                // skips the check instead of making the pages unequal.
                if (!UsedVariables.CompareTo(obj.UsedVariables))
                {
                    return false;
                }
            }

            // check SearchTextList
            if ((SearchTextList != null) && (obj.SearchTextList != null))
            {
                // Same rule as for UsedVariables: the lists are compared only when both are
                // non-null.
                if (!SearchTextList.CompareTo(obj.SearchTextList))
                {
                    return false;
                }
            }

            // Equal only after every checked field, every property pair, every element pair and,
            // where present, both side lists have matched.
            return (true);
        }

        /// <summary>
        /// Builds a new page through the constructor and copies every scalar field, including those
        /// CompareTo ignores. Properties are rebuilt as new objects of the same kind, and elements
        /// are copied through PageElement.Clone. Used variables and search texts are recreated
        /// field by field, so adding to or removing from the clone's lists leaves this page's lists
        /// untouched.
        /// </summary>
        public Page Clone()
        {
            Page ptr = new Page();
            ptr.Name = this.name;
            ptr.GenericPage = this.genericPage;
            ptr.Header = this.header;
            ptr.HeaderId = this.headerId;
            ptr.HeaderInfo = this.headerInfo;
            ptr.HeaderInfoId = this.headerInfoId;
            ptr.Note = this.note;
            ptr.OnlineHelpMode = this.onlineHelpMode;
            ptr.PictureGenerator = this.pictureGenerator;
            ptr.PictureId = this.pictureId;
            ptr.UseGlobalHelp = this.useGlobalHelp;

            // Each entry is tested against all three kinds in turn. An entry that is none of them,
            // such as a plain ElementProperty, is not carried into the clone.
            foreach (var label in this.PropertyList)
            {
                ElementPropertyConst Ety1 = label as ElementPropertyConst;
                if (Ety1 != null)
                {
                    ElementPropertyConst Ety2 = new ElementPropertyConst();

                    Ety2.Name = Ety1.Name;
                    Ety2.ReturnType = Ety1.ReturnType;
                    Ety2.ConstValue = Ety1.ConstValue;

                    ptr.PropertyList.Add(Ety2);
                }

                ElementPropertyMethod Ety3 = label as ElementPropertyMethod;
                if (Ety3 != null)
                {
                    ElementPropertyMethod Ety4 = new ElementPropertyMethod();

                    Ety4.Name = Ety3.Name;
                    Ety4.ReturnType = Ety3.ReturnType;
                    Ety4.Function = Ety3.Function;

                    ptr.PropertyList.Add(Ety4);

                }
                ElementPropertyReference Ety5 = label as ElementPropertyReference;
                if (Ety5 != null)
                {
                    ElementPropertyReference Ety6 = new ElementPropertyReference();

                    Ety6.Name = Ety5.Name;
                    Ety6.ReturnType = Ety5.ReturnType;
                    Ety6.VariableReference = Ety5.VariableReference;

                    ptr.PropertyList.Add(Ety6);

                }
            }

            foreach (var item in this.PageElements)
            {
                // Keeps the element order, so the positional comparison in CompareTo pairs each
                // original element with its copy.
                ptr.PageElements.Add(item.Clone());
            }

            foreach (var usedVariable in this.UsedVariables)
            {
                // Only Name and CreationType are carried into each new UsedVariable.
                UsedVariable variable = new UsedVariable();

                variable.Name = usedVariable.Name;
                variable.CreationType = usedVariable.CreationType;

                ptr.UsedVariables.Add(variable);
            }

            foreach (var searchText in this.SearchTextList)
            {
                // Only TextId and VisibleFunction are carried into each new SearchText.
                SearchText text = new SearchText();

                text.TextId = searchText.TextId;
                text.VisibleFunction = searchText.VisibleFunction;

                ptr.SearchTextList.Add(text);
            }

            return (ptr);
        }
        #endregion
    }
}
