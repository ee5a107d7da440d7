using System;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// One transaction of a device description: a named exchange with the device whose contents
    /// are variables of the data set. The base class gives the HART form of the EDD request and
    /// response; VvoTransaction and VvoArrayTransaction override them.
    /// </summary>
    public class Transaction : INamedItem
    {
        #region Fields

        private string name;
        private string protocol;
        private string note;
        private bool isCommand;
        private string ffRecordName;
        private bool usedByEdd;
        private bool usedByDtm;

        /// <summary>
        /// The variables the transaction carries, in the order they travel.
        /// </summary>
        [XmlArray(ElementName = "Content"), XmlArrayItem(typeof(TransactionContent))]
        public TransactionContent[] Content;

        #endregion

        #region Constructor

        /// <summary>
        /// Strings start empty rather than null. Protocol starts as "hart", the form the base class
        /// writes; VvoTransaction sets "vvo" in its own constructor.
        /// </summary>
        public Transaction()
        {
            name = "";
            protocol = "hart";
            note = "";
            ffRecordName = "";
            isCommand = false;
            usedByEdd = false;
            usedByDtm = false;
            Content = new TransactionContent[0];
        }

        #endregion

        #region DataProperties

        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlAttribute]
        public string Protocol
        {
            get { return protocol; }
            set { protocol = value; }
        }

        /// <summary>
        /// Additional documentation
        /// </summary>
        [XmlAttribute]
        public string Note
        {
            get { return note; }
            set { note = value; }
        }

        /// <summary>
        /// A command sends its contents to the device; otherwise the transaction only reads them.
        /// </summary>
        [XmlAttribute]
        public bool IsCommand
        {
            get { return isCommand; }
            set { isCommand = value; }
        }

        /// <summary>
        /// Name of the fieldbus (FF) record that carries the same contents.
        /// </summary>
        [XmlAttribute]
        public string FFrecordName
        {
            get { return ffRecordName; }
            set { ffRecordName = value; }
        }

        [XmlAttribute]
        public bool UsedByEdd
        {
            get { return usedByEdd; }
            set { usedByEdd = value; }
        }

        [XmlAttribute]
        public bool UsedByDtm
        {
            get { return usedByDtm; }
            set { usedByDtm = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The request data: a command sends its contents, so contents A and B give "varA, varB";
        /// a transaction that only reads sends nothing and gives "".
        /// </summary>
        public virtual string EddGetRequest()
        {
            if (isCommand)
            {
                return GetContentList();
            }
            return "";
        }

        /// <summary>
        /// A transaction without an array has no element to address, so index is ignored.
        /// </summary>
        public virtual string EddGetRequest(int index)
        {
            return EddGetRequest();
        }

        /// <summary>
        /// The response carries every content, read or echoed back: contents A and B give
        /// "varA, varB". An empty Content gives "".
        /// </summary>
        public virtual string EddGetResponse()
        {
            return GetContentList();
        }

        /// <summary>
        /// A transaction without an array has no element to address, so index is ignored.
        /// </summary>
        public virtual string EddGetResponse(int index)
        {
            return EddGetResponse();
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// The EDD variable of content X is named "varX"; the names are joined with ", ".
        /// </summary>
        private string GetContentList()
        {
            string retVal = "";
            for (int i = 0; i < Content.Length; i++)
            {
                if (i > 0)
                {
                    retVal += ", ";
                }
                retVal += "var" + Content[i].ParameterName;
            }
            return retVal;
        }

        /// <summary>
        /// True when both transactions hold the same contents in the same order (name, data type
        /// and array length) and the same flags and texts of this class. Name and Protocol are left
        /// to the callers, which compare them first. obj must not be null.
        /// </summary>
        protected bool CompareContensAndProperties(Transaction obj)
        {
            if (this.Note != obj.Note) return false;
            if (this.IsCommand != obj.IsCommand) return false;
            if (this.FFrecordName != obj.FFrecordName) return false;
            if (this.UsedByEdd != obj.UsedByEdd) return false;
            if (this.UsedByDtm != obj.UsedByDtm) return false;

            if (this.Content.Length != obj.Content.Length) return false;
            for (int i = 0; i < this.Content.Length; i++)
            {
                if (this.Content[i].ParameterName != obj.Content[i].ParameterName) return false;
                if (this.Content[i].DataType != obj.Content[i].DataType) return false;
                if (this.Content[i].ArrayLength != obj.Content[i].ArrayLength) return false;
            }
            return true;
        }

        #endregion
    }
}
