/*
 * Holds three XML-serializable description types: a block-array definition made of four string
 * attributes, a named variable marked as created manually or automatically, and a list of such
 * variables. The list can split its items by creation type into new lists. It can also compare
 * itself with another list position by position.
 */
using System.Linq;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    public class BlockArrayDef
    {
        private string blockType;
        private string maxBlockCountRefVariable;
        private string maxCountFunction;
        private string blockPhys;

        /// <summary>
        /// Creates a new instance of class BlockArrayDef
        /// </summary>
        public BlockArrayDef()
        {
            // All four attributes start as empty strings rather than null, so XmlSerializer writes
            // each of them as an empty attribute instead of leaving it out.
            this.blockType = "";
            this.maxBlockCountRefVariable = "";
            this.blockPhys = "";
            this.maxCountFunction = "";
        }

        [System.Xml.Serialization.XmlAttribute]
        public string BlockType
        {
            get { return this.blockType; }
            set { this.blockType = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string MaxBlockCountRefVariable
        {
            get { return this.maxBlockCountRefVariable; }
            set { this.maxBlockCountRefVariable = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string MaxCountFunction
        {
            get { return this.maxCountFunction; }
            set { this.maxCountFunction = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public string BlockPhys
        {
            get { return this.blockPhys; }
            set { this.blockPhys = value; }
        }
    }

    public class UsedVariable : INamedItem
    {
        /// <summary>
        /// Erstellungsart
        /// </summary>
        public enum enCreationType
        {
            /// <summary>
            /// Anwender
            /// </summary>
            manual = 0,
            /// <summary>
            /// Program
            /// </summary>
            automatic = 1
        }

        private string name;
        private enCreationType creationType;

        [System.Xml.Serialization.XmlAttribute]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public enCreationType CreationType
        {
            get { return this.creationType; }
            set { this.creationType = value; }
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it sets an empty name and the manual
        /// creation type, which is also the enum's zero value.
        /// </summary>
        public UsedVariable()
        {
            this.name = string.Empty;
            this.creationType = enCreationType.manual;
        }

        public UsedVariable(string parameterName, enCreationType creationType)
        {
            this.name = parameterName;
            this.creationType = creationType;
        }
    }

    public class UsedVariableCollection : NamedItemList<UsedVariable>
    {
        public UsedVariableCollection GetItemsCreatedManually()
        {
            // Returns a new list, never null, holding the items whose creation type is manual; the
            // list is empty when nothing matches or the collection is empty.
            UsedVariableCollection verifyParameterList = new UsedVariableCollection();

            for (int i = 0; i < this.Count; i++)
            {
                // Comparing the enum member names as strings gives the same result as comparing
                // the values, since each member has its own name.
                if (this[i].CreationType.ToString() == UsedVariable.enCreationType.manual.ToString())
                {
                    verifyParameterList.Add(this[i]);
                }
            }

            return verifyParameterList;
        }

        public UsedVariableCollection GetItemsCreatedAutomatically()
        {
            // Mirror of GetItemsCreatedManually that keeps only the items marked automatic; an
            // empty result is an empty list, not null.
            UsedVariableCollection verifyParameterList = new UsedVariableCollection();

            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].CreationType.ToString() == UsedVariable.enCreationType.automatic.ToString())
                {
                    verifyParameterList.Add(this[i]);
                }
            }

            return verifyParameterList;
        }

        /// <summary>
        /// Counts as equal only with the same count and, at each index, the same name (ordinal,
        /// case-sensitive) and creation type. The same variables in a different order compare as
        /// unequal, and a null argument throws when its Count is read.
        /// </summary>
        public bool CompareTo(UsedVariableCollection obj)
        {
            if (this.Count != obj.Count)
            {
                return false;
            }

            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Name != obj[i].Name)
                {
                    return false;
                }

                if (this[i].CreationType.ToString() != obj[i].CreationType.ToString())
                {
                    return false;
                }
            }

            return true;
        }
    }
}
