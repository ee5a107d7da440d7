/*
 * Defines a wizard property whose value is read at run time from the device variable named by
 * VariableReference and converted to the property's declared return type.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    /// <summary>
    /// Represents one property element of the PropertyList
    /// </summary>
    [DebuggerDisplay("ElementPropertyReference, Name={Name}, VariableReference={VariableReference}")]
    public class ElementPropertyReference : ElementProperty
        {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ElementPropertyReference()
            : base()
            {
            this.VariableReference = "";
            }




        /// <summary>
        /// Gets and Sets a value indicating the name of a parameter in the device driver block
        /// </summary>
        [XmlAttribute]
        public string VariableReference
            {
            get;
            set;
            }




        /// <summary>
        /// Gets the value of the property
        /// </summary>
        public override object GetValue(DtmContext context, Variables.InstanceVariables deviceData, Runtime.Text.TextProvider dictionary, string blockType = null, int blockNo = 0, Parameters parameterList = null)
            {
            Variables.InstanceVariable variable;
            // A positive blockNo selects the variable inside the given block type and block
            // instance; zero or a negative number falls back to the lookup by name alone.
            if (blockNo > 0)
                variable = deviceData.GetVariable(this.VariableReference, blockType, blockNo);
            else
                variable = deviceData.GetVariable(this.VariableReference);

            if (variable != null)
                {
                // tBool, tDouble and tInt go through the DtmUtil converters on the raw value
                // string; tString and any other return type give that string unchanged.
                switch (this.ReturnType)
                    {
                    case Editor.KnownProperty.AttributeReturnTypes.tBool:
                        return DtmUtil.ToBool(variable.ValueStr);
                    case Editor.KnownProperty.AttributeReturnTypes.tDouble:
                        return DtmUtil.ToDouble(variable.ValueStr);
                    case Editor.KnownProperty.AttributeReturnTypes.tInt:
                        return DtmUtil.ToInt(variable.ValueStr);
                    case Editor.KnownProperty.AttributeReturnTypes.tString:
                        return variable.ValueStr;
                    default:
                        return variable.ValueStr;
                    }
                }

            // When the lookup gives null, the result is null whatever the return type, so callers
            // must handle a null value.
            return null;
            }


    }
    }
