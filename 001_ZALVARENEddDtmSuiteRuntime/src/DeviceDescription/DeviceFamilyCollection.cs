/*
 * Names a NamedItemList of DeviceFamily items as its own type, adding no members.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    public class DeviceFamilyCollection : NamedItemList<DeviceFamily>
    {
    }
}
