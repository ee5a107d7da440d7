using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// Root of a transaction file (xml/Transaction_&lt;DeviceTypeId&gt;.xml). XmlArrayItem names
    /// every transaction class, so each entry is read back as the class it was written from.
    /// </summary>
    public class Transactions
    {
        [XmlArray(ElementName = "Items")]
        [XmlArrayItem(typeof(Transaction))]
        [XmlArrayItem(typeof(HartTransaction))]
        [XmlArrayItem(typeof(VvoTransaction))]
        [XmlArrayItem(typeof(VvoArrayTransaction))]
        public TransactionCollection Items;

        public Transactions()
        {
            Items = new TransactionCollection();
        }
    }
}
