/*
 * Checks how reference data reaches a DtmContext and how a data set is filled from a parameter
 * description. InitAll4Dtm sets up per-family providers that read their XML or JSON files on first
 * GetData. The tests point DtmPath either at the test output directory or at a temporary folder
 * built by Loaded. The device functions of namespace P3 then answer status and error queries from
 * those providers. VariableHandling.LoadDevData completes an existing or null data set from
 * Parameters defaults: it keeps existing values, routes underscore names to hidden variables,
 * skips block parameters and resets change counters when something was added.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Tank;
using ZALVAREN.EddDtmSuite.Runtime.Text;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class DataProviderTests
    {
        // Decodes to family FlexG3 with bus HART.
        const string DeviceTypeId = "31181";

        [Fact]
        public void InitAll4DtmLoadsTheReferenceDataOfTheFamilyFromXml()
        {
            // DtmPath is the test output directory, so the FlexG3 files copied there are the ones
            // read.
            var co = new DtmContext { DtmPath = AppContext.BaseDirectory, DeviceTypeId = DeviceTypeId, DtmFamily = "FlexG3" };
            DataResourceProviderBase.InitAll4Dtm(co);

            DeviceErrorCodes codes = VariableHandling.LoadDeviceErrorCodes(co);
            Assert.Equal(DeviceErrorCode.enErrorCategories.None, codes.Items.GetItemByErrorCode(0).Category);
            Assert.Null(codes.Items.GetItemByErrorCode(1));
            // LoadDeviceErrorCodes hands back the very instance the provider caches, not a fresh
            // copy.
            Assert.Same(codes, co.DeviceErrorCodes.GetData());

            var flumes = (FlowChannelList)co.IscoParshalFlumes.GetData();
            // After selecting l/s, the flume formula text is given in litres per second.
            flumes.SelectUnit(FlowUnit.LpS);
            Assert.Equal("Q[l/s] = 60.4 * h[m]^1.55", flumes.Flumes[0].Formula);
            Assert.Equal(0.015, flumes.Flumes[0].MinHeight);
            // Selection item names are the flume indexes as strings, starting at "0".
            Assert.Equal("0", flumes.FlumeSelectionList().Items[0].Name);

            Assert.IsType<PictureInfos>(co.PictureInfos.GetData());
            Assert.IsType<AllPictureLabelInfos>(co.AllPictureLabelInfos.GetData());
            Assert.IsType<MetApplications>(co.MetApplications.GetData());
            Assert.IsType<EventListLabels>(co.EventListLabels.GetData());
            Assert.IsType<SelectionLists>(co.EventListEnums.GetData());
            Assert.IsType<Transactions>(co.TransactionsList.GetData());
            Assert.IsType<ModbusRegister>(co.ModbusRegister.GetData());

            // A family without files: the providers that check for the file stay empty.
            var other = new DtmContext { DtmPath = AppContext.BaseDirectory, DtmFamily = "NoSuchFamily" };
            DataResourceProviderBase.InitAll4Dtm(other);
            Assert.Null(VariableHandling.LoadDeviceErrorCodes(other));
            Assert.Null(other.PictureInfos.GetData());
            Assert.Null(other.EventListEnums.GetData());
        }

        /// <summary>A context of DeviceTypeId whose xml/ holds the given file.</summary>
        static DtmContext Loaded(string file, string content)
        {
            // A fresh random folder per call keeps tests from seeing each other's files.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "xml"));
            File.WriteAllText(Path.Combine(dir, "xml", file), content);
            var co = new DtmContext { DtmPath = dir, DeviceTypeId = DeviceTypeId, FunctionNameSpace = "P3" };
            DataResourceProviderBase.InitAll4Dtm(co);
            // Both reads must happen before the folder is deleted below; a later first GetData
            // would find no file.
            co.DeviceErrorCodes.GetData();   // the providers read on first use
            co.ModbusRegister.GetData();
            Directory.Delete(dir, true);
            return co;
        }

        [Fact]
        public void StatusTextAndCategoryComeFromAnErrorCodeFileWithNamurCategories()
        {
            // The file carries the family FlexG3 that DeviceTypeId decodes to; the context sets no
            // DtmFamily, so the family comes from the id.
            var co = Loaded("DeviceErrorCodes_FlexG3.xml", "<DeviceErrorCodes><Items><DeviceErrorCode Category='Failure' ErrorCode='36' LabelId='TXT_F036' />" +
                "<DeviceErrorCode Category='MaintenanceRequired' ErrorCode='52' LabelId='TXT_M052' /></Items></DeviceErrorCodes>");
            var arg = new DtmMethodArgument(new InstanceVariables(true), co, new TextProvider("no texts"));
            var p3 = DtmMethodsBase.GetFunctionsByNamespace("P3");

            // With a TextProvider that has no texts, the status text comes back as the label id
            // itself.
            Assert.Equal("TXT_F036", p3.GetStatusText(arg, 36));
            Assert.Equal(DeviceErrorCode.enErrorCategories.MaintenanceRequired, p3.GetDeviceErrorCode(arg, 52).Category);
            // No status bit set: the main state stands with the category of the NAMUR state.
            Assert.Equal(DeviceErrorCode.enErrorCategories.Failure, p3.GetErrorList(arg, new byte[] { 0 }, 77, 4).Single().Category);
        }

        [Fact]
        public void ModbusRegisterIsFoundByNameAndByAddress()
        {
            // Two registers: PppRetry at 2100 taking 1 register and Level at 2102 taking 2.
            var co = Loaded("ModbusRegister.json", "{ \"Registers\": [ { \"Name\": \"PppRetry\", \"Address\": 2100, \"DataType\": \"UINT16\", \"Quantity\": 1 }," +
                " { \"Name\": \"Level\", \"Address\": 2102, \"DataType\": \"FLOAT\", \"Quantity\": 2 } ] }");
            var map = (ModbusRegister)co.ModbusRegister.GetData();

            Assert.Equal(2100, map.GetItemByName("PppRetry").Address);
            Assert.Equal("Level", map.GetItemByAddress(2102).Name);
            // 2101 is no register's start address (PppRetry covers only 2100), so the lookup finds
            // nothing.
            Assert.Null(map.GetItemByAddress(2101));
        }

        /// <summary>
        /// Defaults for a plain value, a number, a three-element array, an underscore-named
        /// parameter, a change counter starting at 7, and a parameter bound to the FB block group.
        /// </summary>
        const string Description =
            "<Parameters><Items>" +
            "<Parameter Name='Tag'><PropertyList><ElementPropertyConst Name='Default' ConstValue='new' /></PropertyList></Parameter>" +
            "<Parameter Name='Damping'><PropertyList><ElementPropertyConst Name='Default' ConstValue='1.5' /></PropertyList></Parameter>" +
            "<Parameter Name='LinTabX'><PropertyList><ElementPropertyConst Name='Default' ConstValue='0' />" +
            "<ElementPropertyConst Name='Array' ReturnType='tInt' ConstValue='3' /></PropertyList></Parameter>" +
            "<Parameter Name='_Pin'><PropertyList><ElementPropertyConst Name='Default' ConstValue='0000' /></PropertyList></Parameter>" +
            "<Parameter Name='ChangeCounterLinTable'><PropertyList><ElementPropertyConst Name='Default' ConstValue='7' /></PropertyList></Parameter>" +
            "<Parameter Name='FbValue'><PropertyList><ElementPropertyConst Name='BlockType' ConstValue='FB' /></PropertyList></Parameter>" +
            "</Items></Parameters>";

        [Fact]
        public void LoadDevDataCompletesADataSetFromTheParameterDescription()
        {
            var parameters = (Parameters)new XmlSerializer(typeof(Parameters)).Deserialize(new StringReader(Description));
            // MET v2 counts ChangeCounterLinTable among its change counters.
            var co = new DtmContext { FunctionNameSpace = "MetV2Functions" };
            co.FunctionCall = DtmMethodsBase.GetFunctionsByNamespace(co.FunctionNameSpace);
            var set = new InstanceVariables(true);
            set.Variables.Add(new InstanceVariable("Tag", InstanceVariables.InstanceDataTypes.Ascii) { ValueStr = "kept" });

            // Tag already exists with "kept", so only the parameters the set lacks are added from
            // their defaults.
            VariableHandling.LoadDevData(parameters, true, co, ref set, null);

            Assert.Equal("kept", set.GetVariable("Tag").ValueStr);
            Assert.Equal(1.5, set.GetVariable("Damping").ValueDbl);
            var lin = (InstanceVariableArray)set.GetVariable("LinTabX");
            // The array gets its declared length 3, but its elements come out as 0, 100, 0 rather
            // than the plain default 0 in each.
            Assert.Equal(new[] { 0.0, 100.0, 0.0 }, new[] { lin.Variables[0].ValueDbl, lin.Variables[1].ValueDbl, lin.Variables[2].ValueDbl });
            // A name starting with an underscore lands in HiddenVariables, never in the visible
            // Variables.
            Assert.Equal("0000", set.HiddenVariables.GetItemByID("_Pin").ValueStr);
            Assert.Null(set.Variables.GetItemByID("_Pin"));
            // A parameter bound to block type FB is not added as a top-level variable.
            Assert.Null(set.GetVariable("FbValue"));
            // Something was added, so the change counters start again from 0.
            Assert.Equal("0", set.GetVariable("ChangeCounterLinTable").ValueStr);

            // A null data set is created from the description alone.
            InstanceVariables fresh = null;
            // With an empty context and no FunctionCall, the counter is not reset and keeps its
            // default 7.
            VariableHandling.LoadDevData(parameters, true, new DtmContext(), ref fresh, null);
            Assert.Equal("new", fresh.GetVariable("Tag").ValueStr);
            Assert.Equal("7", fresh.GetVariable("ChangeCounterLinTable").ValueStr);
        }
    }
}
