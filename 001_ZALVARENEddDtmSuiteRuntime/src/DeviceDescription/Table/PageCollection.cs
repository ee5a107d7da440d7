namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table
{
    /// <summary>
    /// The pages of a device description. GetItemByName finds a page by name without regard to
    /// case.
    /// </summary>
    public class PageCollection : NamedItemList<Page>
    {
    }
}
