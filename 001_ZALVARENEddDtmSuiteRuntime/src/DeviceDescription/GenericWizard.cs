/*
 * Describes a configurable wizard as an ordered list of pages plus typed properties, and offers
 * field-by-field equality, deep copying and a worst-case step count. CompareTo and Clone both walk
 * PropertyList by testing each entry against the three property subclasses, then hand each page to
 * GenericWizardPage.CompareTo or Clone. CalculateMaxWizardSteps looks up the page named by the
 * StartPage constant and follows NextWizardPages depth-first through Items. It shares the fields
 * maxNumberOfSteps and terminationCriterion with its recursive helper, so one call must finish
 * before another starts on the same instance.
 */
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    /// <summary>
    /// Generic Wizard Descriptor
    /// </summary>
    public class GenericWizard : INamedItem
        {
        private string name;
        private string description;
        /// <summary>
        /// Runtime object attached to the wizard; it is kept out of XML and JSON, ignored by
        /// CompareTo and shared by reference in Clone.
        /// </summary>
        private object configurationContext;

        /// <summary>
        /// Stored value only; CalculateMaxWizardSteps returns its estimate and does not write it
        /// here.
        /// </summary>
        private int maxWizardSteps;

        private string note;
        private GenericWizardPageCollection items;
        private ElementProperties propertyList;
        /// <summary>
        /// Working state of the step estimate: the deepest count found so far, raised by the
        /// recursive helper. It is set to 1 only when a start page is found, so otherwise a call
        /// returns whatever an earlier call left, 0 for a new instance.
        /// </summary>
        private int maxNumberOfSteps;
        /// <summary>
        /// Cap copied from the CalculateMaxWizardSteps argument so the recursive helper can stop
        /// once the count reaches it.
        /// </summary>
        private int terminationCriterion;

        /// <summary>
        /// Gets the wizard name
        /// </summary>
        [XmlAttribute]
        public string Name
            {
            get { return name; }
            // Stored trimmed; Trim is called on the incoming value, so assigning null throws.
            set { name = value.Trim(); }
            }

        /// <summary>
        /// Gets the wizards description
        /// </summary>
        [XmlAttribute]
        public string Description
            {
            get { return description; }
            set { description = value; }
            }

        /// <summary>
        /// Gets the wizards configurationContext object
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public object ConfigurationContext
            {
            get { return configurationContext; }
            set { configurationContext = value; }
            }


        /// <summary>
        /// Gets the maxWizardSteps
        /// </summary>
        [XmlAttribute]
        public int MaxWizardSteps
            {
            get { return maxWizardSteps; }
            set { maxWizardSteps = value; }
            }


        /// <summary>
        /// Gets the wizards note
        /// </summary>
        [XmlAttribute]
        public string Note
            {
            get { return note; }
            set { note = value; }
            }

        /// <summary>
        /// Gets the items in the wizard
        /// </summary>
        [XmlArrayItem(typeof(GenericWizardPage))]
        public GenericWizardPageCollection Items
            {
            get { return items; }
            set { items = value; }
            }

        /// <summary>
        /// Gets the properties in the wizard descriptor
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
        /// Default constructor
        /// </summary>
        public GenericWizard()
            {
            name = string.Empty;
            description = string.Empty;
            configurationContext = null;
            this.MaxWizardSteps = 0;
            note = string.Empty;
            this.Items = new GenericWizardPageCollection();
            this.PropertyList = new ElementProperties();
            }


        /// <summary>
        /// Compares the parameter to this parameter
        /// </summary>
        /// <param name="obj">Method to be compared to this method</param>
        /// <returns></returns>
        public bool CompareTo(GenericWizard obj)
            {
            // Plain string and int equality, so text comparison is case-sensitive;
            // ConfigurationContext takes no part in equality.
            if (this.name != obj.Name)
                return false;
            if (this.description != obj.Description)
                return false;
            if (this.maxWizardSteps != obj.MaxWizardSteps)
                return false;
            if (this.note != obj.Note)
                return false;

            // Properties are paired by name rather than position, so the same entries in another
            // order still compare equal; the count check stops a longer obj list from passing.
            if (this.PropertyList.Count != obj.PropertyList.Count)
                return false;

            for (int i = 0; i < this.PropertyList.Count; i++)
                {
                ElementProperty pr2 = obj.PropertyList.GetItemByName(PropertyList[i].Name);
                if (pr2 == null)
                    return false;

                ElementPropertyConst prConst2 = pr2 as ElementPropertyConst;
                ElementPropertyConst prConst1 = PropertyList[i] as ElementPropertyConst;

                // Both entries must be constants with equal name, return type and constant value;
                // if they are not both constants, the method pair and then the reference pair are
                // tried.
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
                            // Reached when the two entries are not both of one of the three
                            // subclasses, for example a constant paired with a reference, which
                            // counts as a difference.
                            return false;
                            }
                        }
                    }
                }

            // Pages, unlike properties, are matched by position, so the same pages in another
            // order compare unequal.
            if (this.items.Count != obj.Items.Count)
                return false;

            for (int i = 0; i < this.items.Count; i++)
                if (items[i].CompareTo(obj.Items[i]) == false)
                    return false;

            return true;
            }

        /// <summary>
        /// Make a deep copy of the descriptor 
        /// </summary>
        /// <returns></returns>
        public GenericWizard Clone()
            {
            // Each property is rebuilt as a new object of its own subclass carrying name, return
            // type and payload; an entry of none of the three subclasses is not copied.
            GenericWizard obj = new GenericWizard();
            obj.Name = this.Name;
            obj.Description = this.Description;
            obj.MaxWizardSteps = this.MaxWizardSteps;
            // The context object is shared with the copy, not duplicated.
            obj.ConfigurationContext = this.ConfigurationContext;
            obj.Note = this.Note;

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

            // Pages are duplicated through GenericWizardPage.Clone and keep their order.
            foreach (GenericWizardPage item in this.items)
                obj.Items.Add(item.Clone());

            return obj;
            }

        /// <summary>
        /// Get wizard page names
        /// </summary>
        /// <returns>An arry with the names of all pages in the wizard</returns>
        public string[] GetWizardPageNames()
            {
            // Each entry holds a page's Page value, not its Name, in Items order; an empty wizard
            // gives an empty array.
            string[] wizNames = new string[this.Items.Count];
            for (int i = 0; i < this.Items.Count; i++)
                wizNames[i] = this.Items[i].Page;
            return wizNames;
            }

        /// <summary>
        /// Sets the number of steps in the device wizard for a worst case estimate
        /// </summary>
        /// <param name="terminationCriterion">Final maximum number if it exceeds this number (This is to prevent endless loops in FDT)</param>
        /// <returns>The number of steps if the case with most steps is chosen and the termination criterion isn't mets</returns>
        public int CalculateMaxWizardSteps(int terminationCriterion = 16)
            {
            // Stored in the field so the recursive helper can test it without passing it down.
            this.terminationCriterion = terminationCriterion;

            // Without a StartPage property that is a constant, or when its value names no page in
            // Items, no walk happens and the clamp below runs on the old field value.
            ElementPropertyConst prop = this.propertyList.GetItemByName("StartPage") as ElementPropertyConst;
            if (prop != null)
                {
                GenericWizardPage page = this.Items.GetItemByName(prop.ConstValue);
                if (page != null)
                    {
                    int recursiveDeep = 0;
                    // The start page itself counts as one step.
                    maxNumberOfSteps = 1;
                    // pageChain lists the pages on the current path, each followed by '#', and
                    // lets the walk recognise a jump back to a page already visited.
                    string pageChain = page.Name + "#";
                    foreach (NextWizardPage nPage in page.NextWizardPages)
                        {
                        // A start page that names itself as a next page is skipped rather than
                        // walked.
                        if (nPage.Page != page.Name)
                            RecursiveFindWizardDeep(nPage, pageChain, recursiveDeep);

                        // Once the cap is reached the remaining branches are not explored.
                        if (maxNumberOfSteps >= terminationCriterion)
                            break;
                        }
                    }
                }

            // Loop bonuses in the helper can push the count past the cap, so it is clamped here;
            // with the default 16 the result never exceeds 16.
            if (maxNumberOfSteps > terminationCriterion)
                maxNumberOfSteps = terminationCriterion;

            return maxNumberOfSteps;
            }

        /// <summary>
        /// Depth-first walk: recursiveDeep counts pages after the start, and maxNumberOfSteps
        /// tracks recursiveDeep + 1 to include the start page. Example: start S leads to R
        /// (SetupAssist_RangeSelection), R to B, B back to R and on to C; R gives count 2, B gives
        /// 3, B's jump back to R adds 2 to its depth, so C is reached at depth 5 and the result is
        /// 6.
        /// </summary>
        private void RecursiveFindWizardDeep(NextWizardPage nextPage, string pageChain, int recursiveDeep)
            {
            if (maxNumberOfSteps >= terminationCriterion)
                return;

            recursiveDeep++;
            if ((recursiveDeep + 1) > maxNumberOfSteps)
                maxNumberOfSteps = recursiveDeep + 1;

            // Strings are immutable and passed by value, so each branch extends its own copy of
            // the path and sibling branches do not see each other's pages.
            pageChain = pageChain + nextPage.Page + "#";

            GenericWizardPage page = this.Items.GetItemByName(nextPage.Page);
            if (page != null)
                {
                foreach (NextWizardPage nPage in page.NextWizardPages)
                    {
                    // A next page already on the path is a loop; instead of following it, the
                    // named pages add a fixed number of steps to stand for repeating them, and any
                    // other loop adds nothing. The bonus only reaches maxNumberOfSteps through
                    // later recursive calls from this page.
                    if (pageChain.Contains(nPage.Page + "#"))
                        {
                        switch (nPage.Page)
                            {
                            case "SetupAssist_RangeSelection":
                                recursiveDeep += 2;
                                break;
                            case "SetupAssist_SwitchPointSelection":
                                recursiveDeep += 8;
                                break;
                            case "ProofAssist_SilRangeSelection":
                                recursiveDeep += 4;
                                break;
                            default:
                                break;
                            }
                        }
                    }

                // Only next pages not yet on the path are followed, which keeps the recursion
                // finite; a name not found in Items ends that branch.
                foreach (NextWizardPage nPage in page.NextWizardPages)
                    {
                    if (pageChain.Contains(nPage.Page + "#") == false)
                        RecursiveFindWizardDeep(nPage, pageChain, recursiveDeep);
                    }
                }
            }
        }
    }
