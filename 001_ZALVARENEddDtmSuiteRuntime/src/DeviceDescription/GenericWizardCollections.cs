/*
 * Declares named-item lists for wizards and their pages, each adding no members.
 */
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    public class GenericWizardCollection : NamedItemList<GenericWizard>
    {
    }

    public class GenericWizardPageCollection : NamedItemList<GenericWizardPage>
    {
    }
}
