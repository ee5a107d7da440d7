/*
 * Models one node of a navigation tree. A node names a page, carries label, user and device-type
 * settings, holds child nodes in Items, and may hold block-array information in ArrayDef.
 * UsedByEdd and UsedByDtm are stored as named boolean constants in PropertyList, and both
 * serializers ignore the properties themselves, so their values are persisted only through that
 * list. FindSubPage searches the children depth first and GetPropertyValue evaluates a named
 * property. CompareTo tests two nodes without looking at their children, and Clone copies one node
 * without its children.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ZALVAREN.EddDtmSuite.Editor;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using ZALVAREN.EddDtmSuite.Runtime.Text;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    public class Treenode : INamedItem
    {
        #region Fields
        [XmlAttribute]
        private string name;

        /// <summary>
        /// Children of this Treenode
        /// </summary>
        [XmlArray(ElementName = "Items"), XmlArrayItem(typeof(Treenode))]
        public TreenodeCollection Items;

        /// <summary>
        /// Label of this Treenode
        /// </summary>
        private string label;

        /// <summary>
        /// Id of Label of this Treenode
        /// </summary>
        private string labelId;

        private string pageName;

        /// <summary>
        /// List of DeviceTypes that have access to this Treenode
        /// </summary>
        private string deviceTypes;

        /// <summary>
        /// List of DeviceTypes that have access to the onlinehelp of this Treenode
        /// </summary>
        private string deviceTypesForOnlinehelp;

        /// <summary>
        /// extra value for EddTable-Mirrorflag
        /// </summary>
        private bool partOfEddTable;

        private bool usedOnline;        // DTM

        private bool usedOffline;       // DTM

        /// <summary>
        /// DTM-only: This Treenode is invisible for the dtm-user
        /// </summary>
        private string dtmUser;

        /// <summary>
        /// FDT-only: This Treenode is invisible for the fdt-user
        /// </summary>
        private string fdtUser;

        /// <summary>
        /// Additional Doku
        /// </summary>
        private string note;

        /// <summary>
        /// List of ElementProperties
        /// </summary>
        [XmlArray(ElementName = "PropertyList"), XmlArrayItem(typeof(ElementProperty)), XmlArrayItem(typeof(ElementPropertyConst)), XmlArrayItem(typeof(ElementPropertyMethod)), XmlArrayItem(typeof(ElementPropertyReference))]
        public ElementProperties PropertyList;

        /// <summary>
        /// ArrayDef
        /// </summary>
        [XmlElement(typeof(BlockArrayDef))]        
        public BlockArrayDef ArrayDef;

        #endregion

        #region Constructors

        /// <summary>
        /// A new node has no children, an empty PropertyList, empty labels and user strings, "*"
        /// for both device-type lists, no ArrayDef, and false for every flag. Name and PageName
        /// stay null until they are set.
        /// </summary>
        public Treenode()
        {
            label = "";
            labelId = "";

            Items = new TreenodeCollection();
            PropertyList = new ElementProperties();

            dtmUser = "";
            fdtUser = "";

            deviceTypes = "*";
            deviceTypesForOnlinehelp = "*";

            ArrayDef = null;
            
            note = "";
            partOfEddTable = false;
        }
        #endregion

        #region DataProperties

        /// <summary>
        /// Label of this Treenode
        /// </summary>
        [XmlAttribute]
        public string Label
        {
            get { return (label); }
            set { label = value; }
        }

        /// <summary>
        /// LabelId of this Treenode (GroupTitle)
        /// </summary>
        [XmlAttribute]
        public string LabelId
        {
            get { return (labelId); }
            set { labelId = value; }
        }
        
        /// <summary>
        /// only dtm user has access to this page
        /// </summary>
        [XmlAttribute]
        public string DtmUser
        {
            get { return (dtmUser); }
            set { dtmUser = value; }
        }

        /// <summary>
        /// only fdt user has access to this page
        /// </summary>
        [XmlAttribute]
        public string FdtUser
        {
            get { return (fdtUser); }
            set { fdtUser = value; }
        }

        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Pages for Standard are used by Eddtool if 'visibleOnlineHelpOnly==false'
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public bool UsedByEdd
        {
            get 
            {
                // Reads the "UsedByEdd" constant and converts its text with Convert.ToBoolean, so
                // the "True" and "False" written by the setter read back correctly, while any
                // other non-boolean text makes the conversion throw. With no such entry, or an
                // entry that is not a constant, the result is false.
                ElementPropertyConst Ety = PropertyList.GetItemByName("UsedByEdd") as ElementPropertyConst;

                if (Ety != null)
                {
                    return (System.Convert.ToBoolean(Ety.ConstValue));
                }
                return false;
            }
            set 
            {
                // Updates an existing constant in place, or else appends a new tBool constant
                // named "UsedByEdd" that holds "True" or "False". If an entry with that name
                // exists but is not a constant, a second entry is added next to it.
                ElementPropertyConst Ety = PropertyList.GetItemByName("UsedByEdd") as ElementPropertyConst;
                if (Ety != null)
                {
                    // modify value
                    Ety.ConstValue = value.ToString();
                }
                else
                {
                    // create entry
                    Ety = new ElementPropertyConst();
                    Ety.Name = "UsedByEdd";
                    Ety.ReturnType = KnownProperty.AttributeReturnTypes.tBool;
                    Ety.ConstValue = value.ToString();

                    PropertyList.Add(Ety);
                }
            }
        }

        [XmlAttribute]
        public bool PartOfEddTable
        {
            get { return (partOfEddTable); }
            set { partOfEddTable = value; }
        }

        /// <summary>
        /// Show Page in DTM offline mode?
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public bool UsedByDtm
        {
            get 
            {
                // Same storage scheme as UsedByEdd, under the name "UsedByDtm".
                ElementPropertyConst Ety = PropertyList.GetItemByName("UsedByDtm") as ElementPropertyConst;

                if (Ety != null)
                {
                    return (System.Convert.ToBoolean(Ety.ConstValue));
                }
                return false;
            }
            set 
            {
                // Same rules as the UsedByEdd setter: update in place, or append a new tBool
                // constant.
                ElementPropertyConst Ety = PropertyList.GetItemByName("UsedByDtm") as ElementPropertyConst;
                if (Ety != null)
                {
                    // modify value
                    Ety.ConstValue = value.ToString();
                }
                else
                {
                    // create entry
                    Ety = new ElementPropertyConst();
                    Ety.Name = "UsedByDtm";
                    Ety.ReturnType = KnownProperty.AttributeReturnTypes.tBool;
                    Ety.ConstValue = value.ToString();

                    PropertyList.Add(Ety);
                }
            }
        }

        [XmlAttribute]
        public bool UsedOnline
        {
            get { return usedOnline; }
            set { usedOnline = value; }
        }

        [XmlAttribute]
        public bool UsedOffline
        {
            get { return usedOffline; }
            set { usedOffline = value; }
        }

        /// <summary>
        /// Id of Pages (for EDD) and Nodes (for DTM)
        /// </summary>
        [XmlAttribute]
        public string PageName
        {
            get { return pageName; }
            set { pageName = value; }
        }

        [XmlAttribute]
        public string DeviceTypes
        {
            get { return deviceTypes; }
            set { deviceTypes = value; }
        }

        [XmlAttribute]
        public string DeviceTypesForOnlineHelp
        {
            get { return deviceTypesForOnlinehelp; }
            set { deviceTypesForOnlinehelp = value; }
        }

        [XmlAttribute]
        public string Note
        {
            get { return note; }
            set { note = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Finds a subpage by its name.
        /// </summary>
        /// <param name="subPage">Page or Subpage</param>
        /// <returns>Page or null</returns>
        public Treenode FindSubPage(string subPage)
        {
            // Searches the descendants depth first in Items order and returns the first node whose
            // Name equals subPage; this node itself is never tested. A child's subtree is searched
            // before the next sibling. Example: children A, whose child X is named "n", and B,
            // also named "n", give X for "n". Null children are skipped, and null is returned when
            // nothing matches.
            Treenode returnVal = null;

            for (int index = 0; index < Items.Count; index++)
            {
                if (Items[index] != null)
                {
                    if (Items[index].Name == subPage)
                    {
                        returnVal = Items[index];
                        break;
                    }
                    else
                    {
                        // Recursion happens only for a child that has children of its own, and the
                        // loop stops as soon as a nested call finds a match.
                        if (Items[index].Items.Count > 0)
                        {
                            returnVal = Items[index].FindSubPage(subPage);
                            if (returnVal != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return (returnVal);
        }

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

            // The named entry evaluates itself with the given context, data, text provider and
            // block. defaultReturn is used only when no entry has that name.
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
        #endregion

        #region Operators

        /// <summary>
        /// Returns false at the first difference across the scalar fields, ArrayDef and
        /// PropertyList. Child nodes in Items are not compared, so two nodes with different
        /// subtrees can be equal. obj must not be null.
        /// </summary>
        public bool CompareTo(Treenode obj)
        {
            if (this.name != obj.Name)
            {
                return false;
            }

            if (this.label != obj.Label)
            {
                return false;
            }

            if (this.labelId != obj.LabelId)
            {
                return false;
            }

            if (this.dtmUser != obj.DtmUser)
            {
                return false;
            }

            if (this.fdtUser != obj.FdtUser)
            {
                return false;
            }

            if (this.pageName != obj.PageName)
            {
                return false;
            }

            if (this.deviceTypes != obj.DeviceTypes)
            {
                return false;
            }

            if (this.deviceTypesForOnlinehelp != obj.deviceTypesForOnlinehelp)
            {
                return false;
            }

            // The flags are compared through their string forms, which gives the same outcome as
            // comparing the bools.
            if (this.usedOnline.ToString() != obj.usedOnline.ToString())
            {
                return false;
            }

            if (this.usedOffline.ToString() != obj.usedOffline.ToString())
            {
                return false;
            }

            if (this.partOfEddTable.ToString() != obj.partOfEddTable.ToString())
            {
                return false;
            }

            // check Array
            if ((this.ArrayDef == null) && (obj.ArrayDef != null))
            {
                return false;
            }
            // Together with the check above, this requires ArrayDef to be present on both nodes or
            // on neither; two null ArrayDefs count as equal.
            if ((this.ArrayDef != null) && (obj.ArrayDef == null))
            {
                return false;
            }
            // When both nodes have an ArrayDef, they must agree on BlockType,
            // MaxBlockCountRefVariable, MaxCountFunction and BlockPhys.
            if ((this.ArrayDef != null) && (obj.ArrayDef != null))
            {
                if (this.ArrayDef.BlockType != obj.ArrayDef.BlockType)
                {
                    return false;
                }

                if (this.ArrayDef.MaxBlockCountRefVariable != obj.ArrayDef.MaxBlockCountRefVariable)
                {
                    return false;
                }

                if (this.ArrayDef.MaxCountFunction != obj.ArrayDef.MaxCountFunction)
                {
                    return false;
                }

                if (this.ArrayDef.BlockPhys != obj.ArrayDef.BlockPhys)
                {
                    return false;
                }
            }

            if (this.note != obj.note)
            {
                return false;
            }

            // check properties
            if (this.PropertyList.Count != obj.PropertyList.Count)
            {
                return false;
            }
            
            // Unlike Page.CompareTo, properties are paired by name: each entry here is looked up
            // in obj by its Name, so the same entries in another order still compare equal. With
            // equal counts and distinct names this reaches every entry of obj. The kind, then
            // Name, ReturnType and value must match, as in the other comparisons.
            for (int iii = 0; iii < this.PropertyList.Count; iii++)
            {
                ElementProperty itemFound = obj.PropertyList.GetItemByName(this.PropertyList[iii].Name);

                // A property name that is missing in obj makes the nodes unequal.
                if (itemFound == null)
                {
                    return (false);
                }

                ElementPropertyConst Ety1 = itemFound as ElementPropertyConst;
                ElementPropertyConst Ety2 = this.PropertyList[iii] as ElementPropertyConst;
                if ((Ety1 == null) || (Ety2 == null))
                {
                    ElementPropertyMethod Ety3 = itemFound as ElementPropertyMethod;
                    ElementPropertyMethod Ety4 = this.PropertyList[iii] as ElementPropertyMethod;
                    if ((Ety4 == null) || (Ety3 == null))
                    {
                        ElementPropertyReference Ety5 = itemFound as ElementPropertyReference;
                        ElementPropertyReference Ety6 = this.PropertyList[iii] as ElementPropertyReference;
                        if ((Ety6 == null) || (Ety5 == null))
                        {
                            // The entries found under this name are of different kinds, or of a
                            // kind outside the three.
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

            // True only after every scalar field, the ArrayDef fields and each property matched by
            // name agree.
            return (true);
        }

        /// <summary>
        /// Copies the scalar fields and rebuilds PropertyList from new property objects, so editing
        /// the clone's properties leaves this node untouched. Items is replaced by an empty
        /// collection, so children are not copied. ArrayDef is shared with the clone, not copied.
        /// </summary>
        public Treenode Clone()
        {
            Treenode ptr = new Treenode();
            ptr.Name = this.name;
            ptr.Label = this.label;
            ptr.LabelId = this.labelId;

            ptr.PageName = this.pageName;
            ptr.DeviceTypes = this.deviceTypes;
            ptr.DeviceTypesForOnlineHelp = this.deviceTypesForOnlinehelp;
            ptr.PartOfEddTable = this.partOfEddTable;
            ptr.UsedOnline = this.usedOnline;
            ptr.UsedOffline = this.usedOffline;
            ptr.DtmUser = this.dtmUser;
            ptr.FdtUser = this.fdtUser;
            ptr.Note = this.note;
            ptr.ArrayDef = this.ArrayDef;

            // The constructor already created empty collections, and these assignments replace
            // them with new empty ones. The clone therefore has no children, and its PropertyList
            // holds only what the loop below adds.
            ptr.Items = new TreenodeCollection();
            ptr.PropertyList = new ElementProperties();

            // Each entry is copied into a new object of its kind (constant, method or reference)
            // in the original order. An entry that is none of these kinds is left out of the
            // clone.
            foreach(ElementProperty label in this.PropertyList)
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

            // When every property is of the three kinds and the names are distinct, the clone
            // compares equal to this node under CompareTo. ArrayDef is the same object on both
            // nodes, and CompareTo ignores the children the clone lacks.
            return (ptr);
        }
        #endregion
    }
}
