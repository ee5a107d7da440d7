using System;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// One variable that a transaction carries, with its wire data type. ArrayLength is the byte
    /// count of an ASCII content; 0 means not set (VariableHandling.UpdateTransactionContentLen
    /// fills it in).
    /// </summary>
    public class TransactionContent
    {
        private string parameterName;
        private VvoTransaction.VVODataTypes dataType;
        private int arrayLength;

        public TransactionContent()
        {
            parameterName = "";
            dataType = VvoTransaction.VVODataTypes.ASCII;
            arrayLength = 0;
        }

        /// <summary>
        /// Name of the variable; an array element is written with its index, e.g. "Level[2]".
        /// </summary>
        [XmlAttribute]
        public string ParameterName
        {
            get { return parameterName; }
            set { parameterName = value; }
        }

        [XmlAttribute]
        public VvoTransaction.VVODataTypes DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }

        [XmlAttribute]
        public int ArrayLength
        {
            get { return arrayLength; }
            set { arrayLength = value; }
        }
    }
}
