using System.IO;
using System.Xml.Serialization;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class ElementPropertyTests
    {
        /// <summary>Stands in for the device-function dispatcher: one known function, the default otherwise.</summary>
        class Functions : IFunctionCall
        {
            public object InvokeFunction(string name, object dtmMethodArgument, object defaultReturn)
            {
                var arg = (DtmMethodArgument)dtmMethodArgument;
                return name == "LevelLabel" ? "Level " + arg.BlockNo : defaultReturn;
            }
        }

        const string Xml =
            "<Parameters><Items><Parameter Name='Level'><PropertyList>" +
            "<ElementPropertyConst Name='UnitCode' ReturnType='tInt' ConstValue='45' />" +
            "<ElementPropertyConst Name='UTC-Time' ReturnType='tBool' ConstValue='true' />" +
            "<ElementPropertyMethod Name='Label' Function='LevelLabel' />" +
            "<ElementPropertyMethod Name='Help' Function='NoSuchFunction' />" +
            "</PropertyList></Parameter></Items></Parameters>";

        [Theory]
        [InlineData("UnitCode", true, 45)]
        [InlineData("UTC-Time", true, true)]
        [InlineData("Label", true, "Level 2")]
        [InlineData("Help", true, "none")]
        [InlineData("Label", false, "none")]
        [InlineData("Missing", true, "none")]
        public void PropertyValuesOfAParameterDefinition(string property, bool withDispatcher, object expected)
        {
            var parameters = (Parameters)new XmlSerializer(typeof(Parameters)).Deserialize(new StringReader(Xml));
            var context = new DtmContext();
            if (withDispatcher)
                context.FunctionCall = new Functions();
            Parameter level = parameters.Items.GetItemByName("LEVEL");

            Assert.Equal(expected, level.GetPropertyValue(property, context, new InstanceVariables(), null, "", 2, "none"));
            if (property != "UnitCode" && property != "Label")
                return;
            // The context-free form gives the constant converted, or the function's name uncalled.
            Assert.Equal(property == "Label" ? "LevelLabel" : (object)45, level.GetPropertyValue(property, null));
            // The method-argument form hands the argument itself to the function.
            var arg = new DtmMethodArgument(new InstanceVariables(), context, null, 2, parameters);
            Assert.Equal(expected, level.GetPropertyValue(property, "none", "", arg));
        }
    }
}
