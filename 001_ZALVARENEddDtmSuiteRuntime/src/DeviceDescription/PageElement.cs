/*
 * Describes one field shown on a page: the kind of input control, label and tooltip text ids,
 * layout numbers and an ordered list of typed properties, all held as XML attributes or arrays.
 * The constructor sets every default, and CompareTo tests two elements field by field and then
 * property by property in list order. Clone produces an element with the same values and newly
 * built property objects. Page calls CompareTo and Clone for each entry of its PageElements list
 * and reads Label, ID and the NodeBlockNo property in its lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ZALVAREN.EddDtmSuite.Editor;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    public class PageElement
    {
        #region Nested classes and structures

        /// <summary>
        /// The kind of control the element is rendered as; a new element starts as TextBox.
        /// XmlSerializer writes the value by member name in the Type attribute.
        /// </summary>
        public enum InputFieldType
        {
            TextBox,
            ListBox,
            CheckBox,
            Button,
            Label,
            Note,
            Bargraph,
            Gruppe,
            Messwertanzeige,
            Wochentage,
            MenuItem,
            RadioButton,
            PictureBox,
            TextBoxMultiline,
            DatePicker,
            TimePicker,
            DetailExpanderText,
            Table,
            Progress
        }

        /// <summary>
        /// Size steps for RepresentationSize. That property is an int, so it holds the numeric
        /// value of a member, None (0) for a new element.
        /// </summary>
        public enum enRepresentationSize
        {
            None,
            Xs,
            Sm,
            Md,
            Lg,
            Fullsize
        }

        #endregion

        #region Fields

        private string label;

        private string labelId;

        private string tooltipId;

        private string function;

        private InputFieldType type;

        private string helpLink;

        private bool editable;

        private string id;

        private string subId;

        private int indent;

        private int editSize;

        /// <summary>
        /// Kept as an int rather than as the enum, so any integer passes through XML unchanged,
        /// even one that matches no member.
        /// </summary>
        private int representationSize;

        private int format;

        private int formatInfo;

        private int errorType;

        private int numLines;

        private bool sorted;

        private string note;
        /// <summary>
        /// List of ElementProperties
        /// </summary>
        [XmlArray(ElementName = "PropertyList"), XmlArrayItem(typeof(ElementProperty)), XmlArrayItem(typeof(ElementPropertyConst)), XmlArrayItem(typeof(ElementPropertyMethod)), XmlArrayItem(typeof(ElementPropertyReference))]
        public ElementProperties PropertyList;
        #endregion

        #region Constructors

        /// <summary>
        /// Sets the defaults every element starts with, which XmlSerializer also leaves in place
        /// for attributes absent from the XML. These are empty strings, TextBox, editable,
        /// ErrorType -1, Indent and EditSize 1, Format 4, FormatInfo 3, zero lines, unsorted, and
        /// an empty PropertyList.
        /// </summary>
        public PageElement()
        {
            label = "";
            labelId = "";
            tooltipId = "";
            function = "";
            type = PageElement.InputFieldType.TextBox;
            helpLink = "";
            errorType = -1;
            id = "";
            subId = "";
            editable = true;

            indent = 1;
            editSize = 1;
            representationSize = (int)PageElement.enRepresentationSize.None;
            numLines = 0;
            format = 4;
            formatInfo = 3;

            this.PropertyList = new ElementProperties();
            this.sorted = false;
            note = "";
        }

        #endregion

        #region DataProperties

        [XmlAttribute]
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        [XmlAttribute]
        public string SubID
        {
            get { return subId; }
            set { subId = value; }
        }

        [XmlAttribute]
        public int Indent
        {
            get { return indent; }
            set { indent = value; }
        }

        [XmlAttribute]
        public int EditSize
        {
            get { return editSize; }
            set { editSize = value; }
        }

        [XmlAttribute]
        public int RepresentationSize
        {
            get { return representationSize; }
            set { representationSize = value; }
        }

        [XmlAttribute]
        public int Format
        {
            get { return format; }
            set { format = value; }
        }

        [XmlAttribute]
        public int FormatInfo
        {
            get { return formatInfo; }
            set { formatInfo = value; }
        }

        [XmlAttribute]
        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        [XmlAttribute]
        public string LabelId
        {
            get { return labelId; }
            set { labelId = value; }
        }

        [XmlAttribute]
        public string TooltipId
        {
            get { return tooltipId; }
            set { tooltipId = value; }
        }

        [XmlAttribute]
        public string Function
        {
            get { return function; }
            set { function = value; }
        }

        [XmlAttribute]
        public InputFieldType Type
        {
            get { return type; }
            set { type = value; }
        }

        [XmlAttribute]
        public string HelpLink
        {
            get { return helpLink; }
            set { helpLink = value; }
        }

        [XmlAttribute]
        public bool Editable
        {
            get { return editable; }
            set { editable = value; }
        }

        [XmlAttribute]
        public int ErrorType
        {
            get { return errorType; }
            set { errorType = value; }
        }

        [XmlAttribute]
        public int NumberOfLines
        {
            get { return numLines; }
            set { numLines = value; }
        }

        [XmlAttribute]
        public bool Sorted
        {
            get { return sorted; }
            set { sorted = value; }
        }

        [XmlAttribute]
        public string Note
        {
            get { return note; }
            set { note = value; }
        }
        #endregion

        #region Operators

        /// <summary>
        /// Returns false at the first differing field. Every scalar field takes part except
        /// TooltipId, so two elements that differ only in their tooltip text id compare equal, even
        /// though Clone does copy it. obj must not be null.
        /// </summary>
        public bool CompareTo(PageElement obj)
        {
            if (this.id != obj.ID)
            {
                return (false);
            }

            if (this.subId != obj.subId)
            {
                return (false);
            }

            if (this.indent != obj.Indent)
            {
                return (false);
            }

            if (this.editSize != obj.EditSize)
            {
                return (false);
            }

            if (this.representationSize != obj.RepresentationSize)
            {
                return (false);
            }

            if (this.format != obj.Format)
            {
                return (false);
            }

            if (this.formatInfo != obj.FormatInfo)
            {
                return (false);
            }

            if (this.label != obj.Label)
            {
                return (false);
            }

            if (this.labelId != obj.LabelId)
            {
                return (false);
            }

            if (this.function != obj.function)
            {
                return (false);
            }

            if (this.type != obj.Type)
            {
                return (false);
            }

            if (this.helpLink != obj.HelpLink)
            {
                return (false);
            }

            // Editable is compared through its string form, which gives the same outcome as
            // comparing the bools.
            if (this.editable.ToString() != obj.Editable.ToString())
            {
                return (false);
            }

            if (this.errorType != obj.errorType)
            {
                return (false);
            }

            if (this.numLines != obj.numLines)
            {
                return (false);
            }

            if (this.sorted != obj.sorted)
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

            // Same positional rule as Page.CompareTo. At each index both properties must be of one
            // kind, tried as constant, method and reference in turn, with equal Name, ReturnType
            // and value. Lists that hold the same entries in a different order compare unequal,
            // because index 0 is only ever paired with index 0.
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
                            // Reached when the entries at this index are of different kinds, or of
                            // a kind outside the three, which ends the comparison.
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
            // True once every compared field and every property pair agree. Two empty
            // PropertyLists pass the loop without any checks.
            return (true);
        }

        /// <summary>
        /// Copies every scalar field, TooltipId included, into an element made by the constructor.
        /// The PropertyList is rebuilt from new objects, so changing the clone's list or its
        /// entries does not reach this element.
        /// </summary>
        public PageElement Clone()
        {
            PageElement ptr = new PageElement();

            ptr.Editable = this.editable;
            ptr.EditSize  = this.editSize;
            ptr.RepresentationSize  = this.representationSize;
            ptr.ErrorType = this.errorType;
            ptr.Format = this.format;
            ptr.FormatInfo = this.formatInfo;
            ptr.Function = this.Function;
            ptr.HelpLink = this.helpLink;
            ptr.ID = this.id;
            ptr.Indent = this.indent;
            ptr.Label = this.label;
            ptr.LabelId = this.labelId;
            ptr.Note = this.note;
            ptr.NumberOfLines = this.numLines;
            ptr.Sorted = this.sorted;
            ptr.SubID = this.subId;
            ptr.TooltipId = this.tooltipId;
            ptr.Type = this.type;

            // An entry of none of the three kinds is skipped, so the clone's list holds only
            // constant, method and reference entries, in their original order.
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


            return (ptr);
        }

        #endregion
    }
}
