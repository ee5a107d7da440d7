namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// Named subclass of the generic list, so XML serialisation sees a concrete non-generic type
    /// for transactions.
    /// </summary>
    public class TransactionCollection : NamedItemList<Transaction>
    {
    }
}
