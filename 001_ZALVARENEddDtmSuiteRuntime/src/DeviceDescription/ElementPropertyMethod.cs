using System.Diagnostics;
using System.Xml.Serialization;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
{
    /// <summary>
    /// Property element of the PropertyList whose value a device function computes at runtime.
    /// </summary>
    [DebuggerDisplay("ElementPropertyMethod, Name={Name}, Function={Function}")]
    public class ElementPropertyMethod : ElementProperty
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ElementPropertyMethod()
            : base()
        {
            // Starts empty rather than null.
            this.Function = "";
        }

        /// <summary>
        /// Gets and Sets the name of the device function that yields the value
        /// </summary>
        [XmlAttribute]
        public string Function
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the value of the property: the function's result, or null where it gives none.
        /// blockType has no place in the method argument and is not passed on.
        /// </summary>
        public override object GetValue(DtmContext context, Variables.InstanceVariables deviceData, Runtime.Text.TextProvider dictionary, string blockType = null, int blockNo = 0, Parameters parameterList = null)
        {
            return GetValue(context, deviceData, dictionary, blockType, blockNo, parameterList, false, null);
        }

        /// <summary>
        /// Gets the value of the property with the assistant mode the function sees and the value
        /// returned when the function cannot be called.
        /// </summary>
        public object GetValue(DtmContext context, Variables.InstanceVariables deviceData, Runtime.Text.TextProvider dictionary, string blockType, int blockNo, Parameters parameterList, bool assistantMode, object defaultReturn)
        {
            DtmMethodArgument arg = new DtmMethodArgument(deviceData, context, dictionary, blockNo, parameterList);
            arg.AssistantMode = assistantMode;
            return Invoke(arg, defaultReturn);
        }

        /// <summary>
        /// Gets the value of the property for a ready method argument, which is passed on as it is.
        /// arg must not be null.
        /// </summary>
        public object GetValue(DtmMethodArgument arg)
        {
            return Invoke(arg, null);
        }

        /// <summary>
        /// Calls Function through the context's dispatcher. Without a context or a dispatcher
        /// defaultReturn is returned; an unknown function name is left to the dispatcher, which
        /// gets defaultReturn for that case.
        /// </summary>
        private object Invoke(DtmMethodArgument arg, object defaultReturn)
        {
            if (arg.Context == null || arg.Context.FunctionCall == null)
                return defaultReturn;

            return arg.Context.FunctionCall.InvokeFunction(this.Function, arg, defaultReturn);
        }
    }
}
