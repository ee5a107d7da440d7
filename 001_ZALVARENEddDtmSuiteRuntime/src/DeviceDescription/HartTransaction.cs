using System;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    /// <summary>
    /// Represents one Parametercom block element of EDD file
    /// </summary>
    public class HartTransaction : Transaction
        {
        private int commandNumber;
        public HartTransaction()
            {
            // A new transaction carries command number 0.
            this.commandNumber = 0;
            }

        /// <summary>
        /// Gets the hart command number of the of this transaction
        /// </summary>
        [XmlAttribute]
        public int CommandNumber
            {
            get { return commandNumber; }
            set { commandNumber = value; }
            }


        /// <summary>
        /// Comparison between transactions
        /// </summary>
        /// <param name="obj">The object to compare with</param>
        /// <returns>comparison result</returns>
        public bool CompareTo(HartTransaction obj)
            {
            // obj must not be null. The inherited fields are checked first, and
            // CompareContensAndProperties runs only when every field matches.
            if (this.Name != obj.Name)
                return false;

            if (this.Protocol != obj.Protocol)
                return false;

            if (this.UsedByDtm != obj.UsedByDtm)
                return false;

            if (this.UsedByEdd != obj.UsedByEdd)
                return false;

            // CommandNumber is the only field this class adds to the comparison.
            if (this.CommandNumber != obj.CommandNumber)
                return false;

            if (CompareContensAndProperties(obj) == false)
                return false;

            return true;

            }
        }

    }
