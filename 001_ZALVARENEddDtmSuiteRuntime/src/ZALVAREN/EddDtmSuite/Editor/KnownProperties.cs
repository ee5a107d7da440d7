/*
 * Holds an editor's catalog of property definitions and filters it by context. KnownProperty
 * stores one definition as XML attributes, with flags for where it may be used and which outputs
 * it targets. KnownPropertyCollection is a list that can also be read and written by name.
 * KnownProperties owns the catalog in Items and builds filtered collections from it, one per usage
 * flag, plus a name-based filter for device-support entries.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Editor
{ 
    public class KnownProperty
    {

        /// <summary>
        /// A new property becomes a general-target string entry usable in parameters, pages, edit
        /// fields and tree nodes, and nowhere else. It starts with no description and no default
        /// value and is not mandatory. XmlSerializer runs this constructor before applying
        /// attributes, so any attribute missing from the XML keeps these values.
        /// </summary>
        public KnownProperty()
        {
            name = "";
            description = "";
            mustBeFunction = false;
            usableInParameter = true;
            usableInTransaction = false;
            usableInPage = true;
            usableInEditField = true;
            usableInTreeNode = true;
            usableForParameterExceptions = false;
            usableInEnumeration = false;
            usableInEnumerationCondition = false;
            usableInWizard = false;
            usableInTable = false;
            mandatory = false;
            defaultValue = "";
            returnType = AttributeReturnTypes.tString;
            general_Target = true;
            suite_Target = false;
            onlinehelp_Target = false;
            edd_Target = false;
            dtm_Target = false;
            ksp_Target = false;
            iolink_Target = false;
        }

        /// <summary>
        /// Name is the key for KnownPropertyCollection's string indexer and GetItemByName, which
        /// compare it with exact, case-sensitive equality; GetPropertiesForDeviceSupport reads it
        /// lowercased.
        /// </summary>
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

        private bool mustBeFunction;
        [XmlAttribute()]
        public bool MustBeFunction
        {
            get { return mustBeFunction; }
            set { mustBeFunction = value; }
        }

        private bool usableInParameter; 
        [XmlAttribute()]
        public bool UsableInParameter
        {
            get { return usableInParameter; }
            set { usableInParameter = value; }
        }

        private bool usableInTransaction; 
        [XmlAttribute()]
          public bool UsableInTransaction
        {
            get { return usableInTransaction; }
            set { usableInTransaction = value; }
        }

        private bool usableForParameterExceptions; 
        [XmlAttribute()] 
        public bool UsableForParameterExceptions
        {
            get { return usableForParameterExceptions; }
            set { usableForParameterExceptions = value; }
        }
 
        private bool usableInPage;
        [XmlAttribute()] 
        public bool UsableInPage
        {
            get { return usableInPage; }
            set { usableInPage = value; }
        }

        /// <summary>
        /// This is the flag GetPropertiesForPageElements filters on; no separate page-element flag
        /// exists.
        /// </summary>
        private bool usableInEditField; 
        [XmlAttribute()] 
        public bool UsableInEditField
        {
            get { return usableInEditField; }
            set { usableInEditField = value; }
        }

        private bool usableInTreeNode;
        [XmlAttribute()]
        public bool UsableInTreeNode
        {
            get { return usableInTreeNode; }
            set { usableInTreeNode = value; }
        }

        private bool usableInEnumeration; 
        [XmlAttribute()]
        public bool UsableInEnumeration
        {
            get { return usableInEnumeration; }
            set { usableInEnumeration = value; }
        }

        private bool usableInEnumerationCondition;
        [XmlAttribute()]
        public bool UsableInEnumerationCondition
        {
            get { return usableInEnumerationCondition; }
            set { usableInEnumerationCondition = value; }
        }
 
        private bool usableInWizard; 
        [XmlAttribute()] 
        public bool UsableInWizard
        {
            get { return usableInWizard; }
            set { usableInWizard = value; }
        }

        private bool usableInTable; 
        [XmlAttribute()] 
        public bool UsableInTable
        {
            get { return usableInTable; }
            set { usableInTable = value; }
        }

        /// <summary>
        /// tUndefined is the enum's zero value, but it is not the default here because the
        /// constructor sets tString.
        /// </summary>
        public enum AttributeReturnTypes { tUndefined, tInt, tDouble, tString, tBool } 

        /// <summary>
        /// With no access modifier this field is private, like the other backing fields.
        /// </summary>
        AttributeReturnTypes returnType; 
        [XmlAttribute()]
        public AttributeReturnTypes ReturnType
        {
            get { return returnType; }
            set { returnType = value; }
        }
        /// <summary>
        /// Stored as a string whatever ReturnType says; nothing in this class converts it or checks
        /// it against ReturnType.
        /// </summary>
        private string defaultValue; 
        [XmlAttribute()] 
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        private bool mandatory; 
        [XmlAttribute()] 
        public bool Mandatory
        {
            get { return mandatory; }
            set { mandatory = value; }
        }

        /// <summary>
        /// Of the seven target flags, only General_Target starts true.
        /// </summary>
        private bool general_Target;
        [XmlAttribute()]
        public bool General_Target
        {
            get { return general_Target; }
            set { general_Target = value; }
        }

        private bool edd_Target;
        [XmlAttribute()]
        public bool EDD_Target
        {
            get { return edd_Target; }
            set { edd_Target = value; }
        }

        private bool dtm_Target;
        [XmlAttribute()]
        public bool DTM_Target
        {
            get { return dtm_Target; }
            set { dtm_Target = value; }
        }

        private bool onlinehelp_Target;
        [XmlAttribute()]
        public bool Onlinehelp_Target
        {
            get { return onlinehelp_Target; }
            set { onlinehelp_Target = value; }
        }

        private bool ksp_Target;
        [XmlAttribute()]
        public bool KSP_Target
        {
            get { return ksp_Target; }
            set { ksp_Target = value; }
        }

        private bool suite_Target;
        [XmlAttribute()]
        public bool Suite_Target
        {
            get { return suite_Target; }
            set { suite_Target = value; }
        }

        private bool iolink_Target;
        [XmlAttribute()]
        public bool IOLink_Target
        {
            get { return iolink_Target; }
            set { iolink_Target = value; }
        }
    }

    /// <summary>
    /// A KnownProperty list with an extra string indexer; the inherited int indexer still works,
    /// and lookups by name are linear scans.
    /// </summary>
    public class KnownPropertyCollection : List<KnownProperty>
    {
        public KnownProperty this[string name]
        {
            // Reading an unknown name yields null rather than throwing.
            get { return GetItemByName(name); }
            // Replaces the first entry whose Name equals the indexer's name, or appends value if
            // none matches. Matching uses the name argument, not value.Name, so after col["a"] = p
            // where p.Name is "b", col["a"] no longer finds p.
            set
            {
                for (int i = 0; i < this.Count; i++)
                {
                    if ((this[i].Name == name))
                    {
                        this[i] = value;
                        return;
                    }
                }
                this.Add(value);
            }
        }

        /// <summary>
        /// Returns the first entry whose Name matches by ordinal, case-sensitive equality, so later
        /// duplicates are unreachable by name; returns null when nothing matches or the list is
        /// empty.
        /// </summary>
        public KnownProperty GetItemByName(string name)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if ((this[i].Name == name))
                {
                    return (this[i]);
                }
            }

            return null;
        }
    }

    public class KnownProperties 
    {
        /// <summary>
        /// XmlArrayItem makes each list entry serialize as a KnownProperty element; the initializer
        /// makes a new catalog start empty rather than null.
        /// </summary>
        [XmlArrayItem(typeof(KnownProperty))]
        public KnownPropertyCollection Items = new KnownPropertyCollection();

        public KnownProperties()
        {
        }

        /// <summary>
        /// Each GetPropertiesFor method builds a new collection on every call, holding the Items
        /// entries whose flag is true, in catalog order. Adding to or removing from the result
        /// leaves Items unchanged, but editing an entry changes the catalog too, since both lists
        /// hold the same objects.
        /// </summary>
        public KnownPropertyCollection GetPropertiesForParameter()
        {
            KnownPropertyCollection retVal = new KnownPropertyCollection();
            foreach (KnownProperty attr in this.Items)
            {
                if (attr.UsableInParameter)
                {
                    retVal.Add(attr);
                }
            }
            return retVal;
        }



        public KnownPropertyCollection GetPropertiesForTransaction()
        {
            KnownPropertyCollection retVal = new KnownPropertyCollection();
            foreach (KnownProperty attr in this.Items)
            {
                if (attr.UsableInTransaction)
                {
                    retVal.Add(attr);
                }
            }
            return retVal;
        }


        public KnownPropertyCollection GetPropertiesForPages()
        {
            KnownPropertyCollection retVal = new KnownPropertyCollection();
            foreach (KnownProperty attr in this.Items)
            {
                if (attr.UsableInPage)
                {
                    retVal.Add(attr);
                }
            }
            return retVal;
        }





        /// <summary>
        /// Selects by UsableInEditField, which defaults to true, so every newly constructed
        /// property qualifies.
        /// </summary>
        public KnownPropertyCollection GetPropertiesForPageElements()
        {
            KnownPropertyCollection retVal = new KnownPropertyCollection();
            foreach (KnownProperty attr in this.Items)
            {
                if (attr.UsableInEditField)
                {
                    retVal.Add(attr);
                }
            }
            return retVal;
        }

        public KnownPropertyCollection GetPropertiesForTreeNode()
        {
            KnownPropertyCollection retVal = new KnownPropertyCollection();
            foreach (KnownProperty attr in this.Items)
            {
                if (attr.UsableInTreeNode)
                {
                    retVal.Add(attr);
                }
            }
            return retVal;
        }

        public KnownPropertyCollection GetPropertiesForEnumeration()
        {
            KnownPropertyCollection retVal = new KnownPropertyCollection();
            foreach (KnownProperty attr in this.Items)
            {
                if (attr.UsableInEnumeration)
                {
                    retVal.Add(attr);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Filters on the UsableForParameterExceptions flag.
        /// </summary>
        public KnownPropertyCollection GetPropertiesForDeviceExceptions()
        {
            KnownPropertyCollection retVal = new KnownPropertyCollection();
            foreach (KnownProperty attr in this.Items)
            {
                if (attr.UsableForParameterExceptions)
                {
                    retVal.Add(attr);
                }
            }
            return retVal;
        }

        public KnownPropertyCollection GetPropertiesForEnumerationConditions()
        {
            KnownPropertyCollection retVal = new KnownPropertyCollection();
            foreach (KnownProperty attr in this.Items)
            {
                if (attr.UsableInEnumerationCondition)
                {
                    retVal.Add(attr);
                }
            }
            return retVal;
        }
        

        /// <summary>
        /// Unlike the other filters, this one ignores every flag and selects by name. It lowercases
        /// each name, then keeps names that end in "devicesupport" but do not also start with it.
        /// Example: "PumpDeviceSupport" passes, while "DeviceSupport" fails because it both starts
        /// and ends with that text.
        /// </summary>
        public KnownPropertyCollection GetPropertiesForDeviceSupport()
        {
            KnownPropertyCollection retVal = new KnownPropertyCollection();
            foreach (KnownProperty attr in this.Items)
            {
                // The non-short-circuit & evaluates both tests for every name; Name must not be
                // null here or ToLower throws.
                if (attr.Name.ToLower().EndsWith("devicesupport") & !attr.Name.ToLower().StartsWith("devicesupport"))  
                {
                    retVal.Add(attr);
                }
            }
            return retVal;
        }



        public KnownPropertyCollection GetPropertiesForWizard()
        {
            KnownPropertyCollection retVal = new KnownPropertyCollection();
            foreach (KnownProperty attr in this.Items)
            {
                if (attr.UsableInWizard)
                {
                    retVal.Add(attr);
                }
            }
            return retVal;
        }
        

        /// <summary>
        /// Filters on UsableInTable, which defaults to false, so only entries that set it in the
        /// catalog appear.
        /// </summary>
        public KnownPropertyCollection GetPropertiesForUsableInTable()
        {
            KnownPropertyCollection retVal = new KnownPropertyCollection();
            foreach (KnownProperty attr in this.Items)
            {
                if (attr.UsableInTable)
                {
                    retVal.Add(attr);
                }
            }
            return retVal;
        }
    }
}
