/*
 * Abstract base for a device-description property: XML serialization stores Name and ReturnType as
 * attributes and patches as PatchValue items, while each subclass computes the value in GetValue
 * from the context, instance variables, text provider, block type, block number and parameter
 * list.
 */
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    public abstract class ElementProperty
    {
        #region Properties
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public ZALVAREN.EddDtmSuite.Editor.KnownProperty.AttributeReturnTypes ReturnType { get; set; }

        [XmlArrayItem(typeof(PatchValue))]
        public PatchValues patches;
        #endregion

        #region Methods
        public abstract object GetValue(DtmContext context, ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables deviceData, ZALVAREN.EddDtmSuite.Runtime.Text.TextProvider dictionary, string blockType, int blockNo, Parameters parameterList);
        #endregion

        /// <summary>
        /// XmlSerializer uses this constructor, so a property without these attributes keeps an
        /// empty name, the tString return type and an empty patch list that is never null.
        /// </summary>
        public ElementProperty()
        {
            Name = "";
            ReturnType = ZALVAREN.EddDtmSuite.Editor.KnownProperty.AttributeReturnTypes.tString;
            patches = new PatchValues();
        }
    }
}
