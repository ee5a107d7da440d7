/*
 * XML-serializable container for a list of GenericWizard entries, created empty so that Items is
 * non-null after construction.
 */
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription {
    public class GenericWizards {
        [XmlArrayItem(typeof(GenericWizard))]
        public GenericWizardCollection Items;

        public GenericWizards() {
            Items = new GenericWizardCollection();
        }
    }
}
