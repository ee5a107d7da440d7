/*
 * Describes one wizard page: its Page identifier, text fields, typed properties and the list of
 * pages that may follow it, which GenericWizard walks to estimate step counts. CompareTo and Clone
 * mirror the wizard-level versions, pairing properties by name and handling the constant, method
 * and reference subclasses. Both read Name through its getter, so the fallback from an empty name
 * to Page applies to them as well.
 */
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    /// <summary>
    /// Generic WizardPage Descriptor
    /// </summary>
    public class GenericWizardPage : INamedItem
        {
        private string name;
        private string page;
        private string description;
        private object configurationContext;

        private string note;
        private NextWizardPagesCollection nextWizardPages;
        private ElementProperties propertyList;

        /// <summary>
        /// Gets the wizard page name
        /// </summary>
        [XmlAttribute]
        public string Name
            {
            // An empty name is replaced by the Page value and kept, so the first read of a page
            // with no name fixes its name to the page identifier.
            get
            {
                if (this.name == string.Empty)
                    this.name = page;
                return name;
            }
            // Stored trimmed; assigning null throws because Trim is called on the value.
            set { name = value.Trim(); }
            }

        /// <summary>
        /// Gets the wizard page name
        /// </summary>
        [XmlAttribute]
        public string Page
            {
            get { return page; }
            // Stored trimmed, so lookups against Page values see no surrounding spaces.
            set { page = value.Trim(); }
            }

        /// <summary>
        /// Gets the wizard page description
        /// </summary>
        [XmlAttribute]
        public string Description
            {
            get { return description; }
            set { description = value; }
            }

        /// <summary>
        /// Gets the wizard pages configurationContext object
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public object ConfigurationContext
            {
            get { return configurationContext; }
            set { configurationContext = value; }
            }

        /// <summary>
        /// Gets the wizard page note
        /// </summary>
        [XmlAttribute]
        public string Note
            {
            get { return note; }
            set { note = value; }
            }

        /// <summary>
        /// Gets the properties in the wizard page sescriptor
        /// </summary>
        [XmlArrayItem(typeof(ElementProperty))]
        [XmlArrayItem(typeof(ElementPropertyConst))]
        [XmlArrayItem(typeof(ElementPropertyMethod))]
        [XmlArrayItem(typeof(ElementPropertyReference))]
        public ElementProperties PropertyList
            {
            get { return propertyList; }
            set { propertyList = value; }
            }


        /// <summary>
        /// Outgoing branches of this page; GenericWizard follows their Page values to find the next
        /// pages in its Items list.
        /// </summary>
        public NextWizardPagesCollection NextWizardPages
            {
            get { return nextWizardPages; }
            set { nextWizardPages = value; }
            }

        /// <summary>
        /// Default constructor
        /// </summary>
        public GenericWizardPage()
            {
            name = string.Empty;
            description = string.Empty;
            configurationContext = null;
            this.page = string.Empty;
            note = string.Empty;
            propertyList = new ElementProperties();
            nextWizardPages = new NextWizardPagesCollection();
            }


        /// <summary>
        /// Compares the parameter to this parameter
        /// </summary>
        /// <param name="obj">Method to be compared to this method</param>
        /// <returns></returns>
        public bool CompareTo(GenericWizardPage obj)
            {
            // Name goes through the getter, so a page with an empty name compares as if its name
            // were its Page value; text comparisons are case-sensitive and ConfigurationContext is
            // ignored.
            if (this.Name != obj.Name)
                return false;
            if (this.page != obj.Page)
                return false;

            if (this.description != obj.Description)
                return false;
            if (this.note != obj.Note)
                return false;

            // Properties are paired by name, so order does not matter, while the count check keeps
            // a longer obj list from matching.
            if (this.PropertyList.Count != obj.PropertyList.Count)
                return false;

            for (int i = 0; i < this.PropertyList.Count; i++)
                {
                ElementProperty pr2 = obj.PropertyList.GetItemByName(PropertyList[i].Name);
                if (pr2 == null)
                    return false;

                ElementPropertyConst prConst2 = pr2 as ElementPropertyConst;
                ElementPropertyConst prConst1 = PropertyList[i] as ElementPropertyConst;

                // If both are constants they must agree on name, return type and value; otherwise
                // the method pair and then the reference pair are tried.
                if ((prConst1 != null) && (prConst2 != null))
                    {

                    if (prConst1.Name != prConst2.Name)
                        return false;

                    if (prConst1.ReturnType != prConst2.ReturnType)
                        return false;

                    if (prConst1.ConstValue != prConst2.ConstValue)
                        return false;

                    }
                else
                    {
                    ElementPropertyMethod prMethod2 = pr2 as ElementPropertyMethod;
                    ElementPropertyMethod prMethod1 = PropertyList[i] as ElementPropertyMethod;

                    if ((prMethod1 != null) && (prMethod2 != null))
                        {

                        if (prMethod1.Name != prMethod2.Name)
                            return false;

                        if (prMethod1.ReturnType != prMethod2.ReturnType)
                            return false;

                        if (prMethod1.Function != prMethod2.Function)
                            return false;

                        }
                    else
                        {
                        ElementPropertyReference prReference2 = pr2 as ElementPropertyReference;
                        ElementPropertyReference prReference1 = PropertyList[i] as ElementPropertyReference;
                        if ((prReference1 != null) && (prReference2 != null))
                            {
                            if (prReference1.Name != prReference2.Name)
                                return false;

                            if (prReference1.ReturnType != prReference2.ReturnType)
                                return false;

                            if (prReference1.VariableReference != prReference2.VariableReference)
                                return false;
                            }
                        else
                            {
                            // Entries that are not both of one of the three subclasses count as a
                            // difference.
                            return false;
                            }
                        }
                    }
                }

            // Next pages are compared by position and only by their Page value, since
            // NextWizardPage.CompareTo checks nothing else.
            if (this.nextWizardPages.Count != obj.NextWizardPages.Count)
                return false;

            for (int i = 0; i < this.nextWizardPages.Count; i++)
                if (nextWizardPages[i].CompareTo(obj.NextWizardPages[i]) == false)
                    return false;

            return true;
            }

        /// <summary>
        /// Make a deep copy of the descriptor 
        /// </summary>
        /// <returns></returns>
        public GenericWizardPage Clone()
            {
            GenericWizardPage obj = new GenericWizardPage();
            // Reading Name here can also set the source's empty name to its Page value before
            // copying.
            obj.Name = this.Name;
            obj.Page = this.Page;
            obj.Description = this.Description;
            // The context object is shared with the copy, not duplicated.
            obj.ConfigurationContext = this.ConfigurationContext;
            obj.Note = this.Note;

            // Each property is rebuilt as a fresh object of its subclass; an entry of none of the
            // three subclasses is left out of the copy.
            foreach (ElementProperty pr in this.PropertyList)
                {
                ElementPropertyConst prConst = pr as ElementPropertyConst;
                if (prConst != null)
                    {
                    ElementPropertyConst prNew = new ElementPropertyConst();
                    prNew.Name = prConst.Name;
                    prNew.ReturnType = prConst.ReturnType;
                    prNew.ConstValue = prConst.ConstValue;
                    obj.PropertyList.Add(prNew);
                    }

                ElementPropertyMethod prMethod = pr as ElementPropertyMethod;
                if (prMethod != null)
                    {
                    ElementPropertyMethod prNew = new ElementPropertyMethod();
                    prNew.Name = prMethod.Name;
                    prNew.ReturnType = prMethod.ReturnType;
                    prNew.Function = prMethod.Function;
                    obj.PropertyList.Add(prNew);
                    }

                ElementPropertyReference prReference = pr as ElementPropertyReference;
                if (prReference != null)
                    {
                    ElementPropertyReference prNew = new ElementPropertyReference();
                    prNew.Name = prReference.Name;
                    prNew.ReturnType = prReference.ReturnType;
                    prNew.VariableReference = prReference.VariableReference;
                    obj.PropertyList.Add(prNew);
                    }
                }

            // Next pages are cloned one by one and keep their order.
            foreach (NextWizardPage nPage in this.nextWizardPages)
                obj.NextWizardPages.Add(nPage.Clone());

            return obj;
            }
        }
    }
