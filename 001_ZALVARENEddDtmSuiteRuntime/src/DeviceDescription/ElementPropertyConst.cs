using System.Diagnostics;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// Property element of the PropertyList whose value is written in the description itself.
    /// </summary>
    [DebuggerDisplay("ElementPropertyConst, Name={Name}, ConstValue={ConstValue}")]
    public class ElementPropertyConst : ElementProperty
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ElementPropertyConst()
            : base()
        {
            // Starts empty rather than null.
            this.ConstValue = "";
        }

        /// <summary>
        /// Gets and Sets the value as text; ReturnType tells how GetValue hands it out.
        /// </summary>
        [XmlAttribute]
        public string ConstValue
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the value of the property. Context, device data and parameter list are not needed,
        /// so callers pass null for them. The text is converted as ElementPropertyReference
        /// converts a variable's text: a boxed bool, double or int for tBool, tDouble and tInt,
        /// the text itself for every other return type.
        /// </summary>
        public override object GetValue(DtmContext context, Variables.InstanceVariables deviceData, Runtime.Text.TextProvider dictionary, string blockType = null, int blockNo = 0, Parameters parameterList = null)
        {
            switch (this.ReturnType)
            {
                case Editor.KnownProperty.AttributeReturnTypes.tBool:
                    return DtmUtil.ToBool(this.ConstValue);
                case Editor.KnownProperty.AttributeReturnTypes.tDouble:
                    return DtmUtil.ToDouble(this.ConstValue);
                case Editor.KnownProperty.AttributeReturnTypes.tInt:
                    return DtmUtil.ToInt(this.ConstValue);
                default:
                    return this.ConstValue;
            }
        }
    }
}
