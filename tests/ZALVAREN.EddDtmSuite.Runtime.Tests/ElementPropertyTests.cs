/*
 * Reads property values of one parameter definition deserialized from XML, covering constant
 * entries and entries that name a function. Constants come back converted to their ReturnType,
 * such as the int 45 or the bool true. Method entries run only when the context carries a
 * dispatcher in FunctionCall. Without one, with an unknown function name, or for a property the
 * parameter lacks, the supplied default "none" is returned. The same lookup is checked through
 * three overloads: with context and data, context-free, and from a DtmMethodArgument.
 */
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
        const string Xml =
            "<Parameters><Items><Parameter Name='Level'><PropertyList>" +
            "<ElementPropertyConst Name='UnitCode' ReturnType='tInt' ConstValue='45' />" +
            "<ElementPropertyConst Name='UTC-Time' ReturnType='tBool' ConstValue='true' />" +
            "<ElementPropertyMethod Name='Visible' Function='AbPumpMonitoringDeviceVisible' />" +
            "<ElementPropertyMethod Name='Help' Function='NoSuchFunction' />" +
            "</PropertyList></Parameter></Items></Parameters>";

        [Theory]
        [InlineData("UnitCode", true, 45)]
        [InlineData("UTC-Time", true, true)]
        [InlineData("Visible", true, true)]
        [InlineData("Help", true, "none")]
        [InlineData("Visible", false, "none")]
        [InlineData("Missing", true, "none")]
        public void PropertyValuesOfAParameterDefinition(string property, bool withDispatcher, object expected)
        {
            var parameters = (Parameters)new XmlSerializer(typeof(Parameters)).Deserialize(new StringReader(Xml));
            var context = new DtmContext { FunctionNameSpace = "MetV2Functions" };
            if (withDispatcher)
                context.FunctionCall = DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace);
            // MET v2 shows the pump monitoring of relay block 2 (the block the property is asked for).
            var data = new InstanceVariables(true);
            var relay = new Block(2) { BlockType = "AB" };
            relay.Variables.Add(new InstanceVariable("AbPumpMonitoringActive", InstanceVariables.InstanceDataTypes.Int) { ValueStr = "1" });
            data.Groups["AB"].Blocks.Add(relay);
            // The lookup ignores case: "LEVEL" finds the parameter named Level.
            Parameter level = parameters.Items.GetItemByName("LEVEL");

            // Block number 2 is passed, so the Visible function reads the relay block holding
            // AbPumpMonitoringActive = 1 and answers true.
            Assert.Equal(expected, level.GetPropertyValue(property, context, data, null, "", 2, "none"));
            if (property != "UnitCode" && property != "Visible")
                return;
            // The context-free form gives the constant converted, or the function's name uncalled.
            Assert.Equal(property == "Visible" ? "AbPumpMonitoringDeviceVisible" : (object)45, level.GetPropertyValue(property, null));
            // The method-argument form hands the argument itself to the function.
            var arg = new DtmMethodArgument(data, context, null, 2, parameters);
            Assert.Equal(expected, level.GetPropertyValue(property, "none", "", arg));
        }
    }
}
