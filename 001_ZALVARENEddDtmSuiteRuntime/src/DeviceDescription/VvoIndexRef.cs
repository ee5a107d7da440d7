using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// An index whose value is read from a variable of the data set when the request is sent.
    /// </summary>
    public class VvoIndexRef : VvoIndex
    {
        private string variableReference;

        public VvoIndexRef()
        {
            variableReference = "";
        }

        /// <summary>
        /// Name of the variable that holds the index.
        /// </summary>
        [XmlAttribute]
        public string VariableReference
        {
            get { return variableReference; }
            set { variableReference = value; }
        }
    }
}
