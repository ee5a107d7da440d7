/*
 * Named list of GenericSelectionList items; all of its behaviour comes from NamedItemList.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription {
    public class GenericSelectionListCollection : NamedItemList<GenericSelectionList> {
    }
}
