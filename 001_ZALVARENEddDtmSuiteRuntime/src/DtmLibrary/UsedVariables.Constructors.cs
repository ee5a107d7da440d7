/*
 * Adds a parameterless constructor that passes an empty string to the string constructor.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class UsedVariables
    {
        public UsedVariables() : this("")
        {
        }
    }
}
