/*
 * Names a NamedItemList of ParameterRef items as its own type, adding no members.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    public class ParameterRefCollection : NamedItemList<ParameterRef>
    {
    }
}
