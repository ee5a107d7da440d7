/*
 * Tests the MET-family block configuration and device functions against a device description built
 * in memory, together with an InstanceVariables data set of global values. Description collects
 * every parameter name that the chosen block definitions return and deserialises them as
 * Parameters. A block created through BlockBuilder therefore gets variables only for the
 * parameters listed there. Met8xx wires a DtmContext to the MetV2Functions namespace and to an
 * application provider whose DtmPath is the test's base directory. Each test creates blocks, sets
 * the variables that drive a function, calls that function directly or by name through
 * InvokeFunction, and reads the results per group and block number with Int or GetVariable.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Text;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using DT = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataTypes;
using St = ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class MetTests
    {
        static readonly TextProvider Texts = new TextProvider("no texts");

        // A device description holding every parameter the block definitions name (FbDensity
        // left out), LinTabX/Y as arrays of 3 and DeviceType listed by DeviceTypeList.
        static Parameters Description()
        {
            var defs = new object[] { new BlockDefEbHartPMobile2(), new BlockDefFbDifferenceMet8xx(""), new BlockDefAbPumpStRelaisMoni("0", 14),
                new BlockDefAbStromPulse("0"), new BlockDefTB("0"), new BlockDefPB("0"), new BlockDefMBDataLogger(), new BlockDefCB("0") };
            // Calls each definition's GetBlockParameter through reflection. Every object in defs
            // must therefore have a public parameterless method of that name that returns a
            // BlockParameterCollection. Distinct drops names that several blocks share.
            var names = defs.SelectMany(d => ((BlockParameterCollection)d.GetType().GetMethod("GetBlockParameter").Invoke(d, null)).Select(p => p.Name))
                .Distinct().Where(n => n != "FbDensity");
            // Names containing "Tag" become Ascii parameters, and all others become Int.
            string xml = "<Parameters><Items>" + string.Concat(names.Select(n => "<Parameter Name='" + n + "' DtmDataType='" + (n.Contains("Tag") ? "Ascii" : "Int") + "'><PropertyList /></Parameter>"))
                + string.Concat(new[] { "LinTabX", "LinTabY" }.Select(n => "<Parameter Name='" + n + "' DtmDataType='Real'><PropertyList><ElementPropertyConst Name='Array' ReturnType='tString' ConstValue='3' /></PropertyList></Parameter>"))
                + "<Parameter Name='DeviceType' DtmDataType='Int'><PropertyList><ElementPropertyMethod Name='ListFunction' Function='DeviceTypeList' /></PropertyList></Parameter>"
                + "</Items></Parameters>";
            // The root element must be Parameters for XmlSerializer to accept the text. Element
            // and attribute names follow that type's serialization mapping.
            return (Parameters)new XmlSerializer(typeof(Parameters)).Deserialize(new StringReader(xml));
        }

        static InstanceVariables DataSet(params (string name, string value)[] globals)
        {
            var set = new InstanceVariables(true);
            // SubDeviceType and every name starting with F, such as FbList and FirmwareVersion,
            // are Ascii, and the rest are Int. This is why "2.05.000" stays text, while a value
            // like "17" is parsed as a number.
            foreach (var (name, value) in globals)
                set.Variables.Add(new InstanceVariable(name, name == "SubDeviceType" || name.StartsWith("F") ? DT.Ascii : DT.Int) { ValueStr = value });
            return set;
        }

        /// <summary>
        /// Dereferences the result of GetVariable. A name the block lacks, which GetVariable
        /// returns as null (see FbDensity below), throws NullReferenceException here.
        /// </summary>
        static int Int(InstanceVariables set, string name, string group, int blockNo)
        {
            return set.GetVariable(name, group, blockNo).ValueInt;
        }

        [Fact]
        public void Met624DefaultConfigurationCreatesTheBlocksOfEachGroup()
        {
            // Only SubDeviceType is given, and DefaultBlockConfigMet624 builds the whole
            // configuration from it.
            var set = DataSet(("SubDeviceType", "160624"));
            new DefaultBlockConfigMet624(set, Description()).CreateConfiguration();

            // Lists every group in the data set with its block count, including the empty SB and
            // FFB groups.
            Assert.Equal("SB:0 EB:2 FB:1 AB:8 LT:3 PB:6 MB:15 FFB:0 TB:3 CB:1", string.Join(" ", set.Groups.Select(g => g.BlockType + ":" + g.Blocks.Count)));
            Assert.Equal((2, 16, "TAG No. 1", 100), (Int(set, "FbType", "FB", 1), Int(set, "FbSourceBlock", "FB", 1),
                set.GetVariable("FbTag", "FB", 1).ValueStr, Int(set, "FbAdjustMaxPercent", "FB", 1)));
            // Relays 8 (fed by measuring point 1) to 10, current outputs 2 to 4 of type 10.
            Assert.Equal(new[] { 1, 1, 1, 0, 10, 1 }, new[] { Int(set, "AbType", "AB", 8), Int(set, "AbSourceBlock", "AB", 8),
                Int(set, "AbType", "AB", 9), Int(set, "AbSourceBlock", "AB", 9), Int(set, "AbType", "AB", 4), Int(set, "PbSourceBlock", "PB", 1) });
            // LT block 129 exists, and its LinTabX entry reads 100.
            Assert.Equal(100.0, set.GetVariable("LinTabX", "LT", 129, 1).ValueDbl);
            // Blocks that the default configuration creates carry the defaultData status, unlike a
            // block created with an explicit validModified status.
            Assert.Equal(St.defaultData, set.GetVariable("AbType", "AB", 2).Status);
        }

        [Fact]
        public void CreateBlockReplacesABlockAndSkipsWhatTheDescriptionLacks()
        {
            var set = DataSet(("SubDeviceType", "162140"), ("MaxCbCount", "2"), ("MaxFbCount", "0"));
            var builder = new BlockBuilder(set, Description());
            // The second call on block 9 replaces the first: the AB group ends with a single block
            // 9, which has the type, status and Modified count of the second call.
            Assert.True(builder.CreateBlock(9, new BlockDefAbStandardRelais("1")));
            Assert.True(builder.CreateBlock(9, new BlockDefAbRelaisPulse("2"), St.validModified));
            // A plain string is not a block definition, so CreateBlock returns false and adds no
            // block 10.
            Assert.False(builder.CreateBlock(10, "no block definition"));

            Assert.Equal(new[] { "9" }, set.Groups["AB"].Blocks.Select(b => b.BlockNo));
            var type = set.GetVariable("AbType", "AB", 9);
            // AbSourceBlock is 2, the value given to BlockDefAbRelaisPulse.
            Assert.Equal((8, St.validModified, 1, 2), (type.ValueInt, type.Status, type.Modified, Int(set, "AbSourceBlock", "AB", 9)));
            builder.CreateBlock(1, new BlockDefFbStandardMet8xx("1", "A"));
            // FbDensity was left out of Description, so the FB block has no such variable.
            Assert.Null(set.GetVariable("FbDensity", "FB", 1));

            // PLICSMOBILE 2: a CB block a configuration block count, FB 16 on its own sensor.
            new Plicsmobile2Functions().UpdateBlockConfig(new DtmContext(), set, Description());
            // UpdateBlockConfig creates CB 1 and CB 2 to match MaxCbCount 2, and it creates FB 16
            // even though MaxFbCount is 0.
            Assert.Equal((1, 2, 16, "TAG No. 16"), (Int(set, "CbType", "CB", 1), Int(set, "CbType", "CB", 2),
                Int(set, "FbSourceBlock", "FB", 16), set.GetVariable("FbTag", "FB", 16).ValueStr));
        }

        /// <summary>
        /// Builds the argument for a 162140 device. FunctionCall is the MetV2Functions object
        /// resolved by namespace, the description is passed as the parameter list, and blockNo
        /// defaults to 1.
        /// </summary>
        static DtmMethodArgument Met8xx(InstanceVariables set, int blockNo = 1)
        {
            var context = new DtmContext { DtmPath = AppContext.BaseDirectory, DeviceTypeId = "162140", FunctionNameSpace = "MetV2Functions" };
            context.FunctionCall = DtmMethodsBase.GetFunctionsByNamespace(context.FunctionNameSpace);
            context.MetApplications = new DataResourceProvider4MetApplications(context);
            return new DtmMethodArgument(set, context, Texts, blockNo, Description());
        }

        [Fact]
        public void ApplicationFromTheListBuildsAMeasuringPointAndDeleteReleasesIt()
        {
            // MaxStromCount and MaxRelaisCount start at 0 and FbList at "00", so every change the
            // application makes shows up in the assertions below.
            var set = DataSet(("SubDeviceType", "162140"), ("DeviceType", "2142"), ("MaxEbCount", "17"), ("MaxFbCount", "3"), ("MaxAbCount", "8"),
                ("MaxMbCount", "1"), ("MaxTbCount", "1"), ("MaxStromCount", "0"), ("MaxRelaisCount", "0"), ("FirmwareVersion", "2.05.000"), ("FbList", "00"));
            var met = new MetV2Functions();
            var arg = Met8xx(set);
            met.SetNewApplicationToDefault(arg, 1);

            // Application 1 of the VEGAMET 142 (xml/Application_Met-v2G1.xml): point 1 on current input 16,
            // output 2 showing it; the digital and current inputs, 3 current outputs and relay 8
            // as MaxAbCount 8 allows.
            Assert.Equal("EB:11,12,13,14,16,17 FB:1,2,3 AB:2,3,4,8 MB:1 TB:0", string.Join(" ", set.Groups.Where(g => g.Blocks.Count > 0 && g.BlockType != "SB")
                .Select(g => g.BlockType + ":" + string.Join(",", g.Blocks.Select(b => b.BlockNo)))));
            // After the application loads, point 1 reads input 16 with application type 1 and
            // output 2 follows point 1. MaxStromCount has risen to 3 and MaxRelaisCount to 1.
            Assert.Equal(new[] { 16, 1, 1, 3, 1 }, new[] { Int(set, "FbSourceBlock", "FB", 1), Int(set, "FbApplicationType", "FB", 1),
                Int(set, "AbSourceBlock", "AB", 2), set.GetVariable("MaxStromCount").ValueInt, set.GetVariable("MaxRelaisCount").ValueInt });
            // FbList moves from "00" to "01", and the source block written by the application
            // carries validModified.
            Assert.Equal(("01", St.validModified), (set.GetVariable("FbList").ValueStr, set.GetVariable("FbSourceBlock", "FB", 1).Status));
            // DeviceType 2142 counts as two-channel while running a one-channel application, and
            // in that case application 2 is visible.
            Assert.True(met.IsTwoChannelType(arg) && met.IsOneChannelApplication(arg) && met.IsApplication2Visible(arg));

            met.DeleteApplication(arg, false);
            // Deleting clears the source blocks of FB 1 and AB 2 to 0 and sets AbSourceType to
            // 255.
            Assert.Equal(new[] { 0, 0, 255 }, new[] { Int(set, "FbSourceBlock", "FB", 1), Int(set, "AbSourceBlock", "AB", 2), Int(set, "AbSourceType", "AB", 2) });
        }

        [Fact]
        public void UnitsFollowTheScalingGroupAndTheDecimalsTheUnit()
        {
            var set = DataSet(("SubDeviceType", "162140"), ("FirmwareVersion", "2.05.000"));
            var arg = Met8xx(set);
            new BlockBuilder(set, arg.ParameterList).CreateBlock(1, new BlockDefFbStandardMet8xx("1", "A"));
            var met = (MetV2Functions)DtmMethodsBase.GetFunctionsByNamespace("MetV2Functions");

            set.GetVariable("FbScalingUnitGroupSel", "FB", 1).ValueInt = 4;
            // Unit group 4 starts its unit list at 8 and hides the totalizer, while group 5 starts
            // at 24 and shows it.
            Assert.Equal((8, false), (met.FbScalingUnitList(arg).Items[0].NumValue, met.FbTotalizerVisible(arg)));
            set.GetVariable("FbScalingUnitGroupSel", "FB", 1).ValueInt = 5;
            Assert.Equal((24, true), (met.FbScalingUnitList(arg).Items[0].NumValue, met.FbTotalizerVisible(arg)));
            // A known code such as 7 passes through unchanged, and 9999 falls back to
            // UserDefinedUnitNo.
            Assert.Equal((7, MetV2Functions.UserDefinedUnitNo), (met.GetAbUnitCode(7), met.GetAbUnitCode(9999)));
            // Decimals of a unit: without a standard count 4 less 3 for code 49, clamped at 0 below;
            // code 153 takes the standard count, 2 without one.
            Assert.Equal(new[] { 1, 0, 2, 5 }, new[] { met.FormatInfo(arg, 49), met.FormatInfo(arg, 49, 2), met.FormatInfo(arg, 153), met.FormatInfo(arg, 153, 5) });
        }

        [Fact]
        public void PostEditsRecomputeTheDependentParameters()
        {
            // The scan start, 5, lies above the end, 3, so the HART scan range starts out
            // inverted.
            var set = DataSet(("SubDeviceType", "162140"), ("HartScanAddrStart", "5"), ("HartScanAddrEnd", "3"));
            var arg = Met8xx(set);
            var builder = new BlockBuilder(set, arg.ParameterList);
            // FB 1 is given the source "2", so it follows the HART input created as EB 2.
            builder.CreateBlock(1, new BlockDefFbStandardMet8xx("2", "A"));
            builder.CreateBlock(2, new BlockDefEbHart());
            set.GetVariable("EbSensorTypeSel", "EB", 2).ValueInt = 13;
            set.GetVariable("EbValueSel", "EB", 2).ValueInt = 9;
            var functions = DtmMethodsBase.GetFunctionsByNamespace("MetV2Functions");

            // The sensor type edit copies 13 into FB 1, the point fed by EB 2, and resets
            // EbValueSel from 9 to 0.
            functions.InvokeFunction("PostEditEbSensorTypeSel", arg, null);
            // Editing the end address pulls the start address down to it, giving 3.
            functions.InvokeFunction("ChangeHartScanAddrEnd", arg, null);

            Assert.Equal((13, 0, St.validModified), (Int(set, "FbSensorType", "FB", 1), Int(set, "EbValueSel", "EB", 2), set.GetVariable("FbSensorType", "FB", 1).Status));
            Assert.Equal(3, set.GetVariable("HartScanAddrStart").ValueInt);
        }

        // The start passes no parameter description (DocumentationUtil and BlockBuilder need one)
        // and no block number, so the named block functions run here.
        [Fact]
        public void ConfigurationPageBuildsEachPointOfTheTypeAndDeactivateReleasesOne()
        {
            // FirmwareVersion is written without dots here, and the MB and TB maxima are 0.
            var set = DataSet(("SubDeviceType", "162140"), ("DeviceType", "2142"), ("MaxEbCount", "17"), ("MaxFbCount", "3"), ("MaxAbCount", "8"),
                ("MaxMbCount", "0"), ("MaxTbCount", "0"), ("MaxStromCount", "0"), ("MaxRelaisCount", "0"), ("FirmwareVersion", "2005000"), ("FbList", "00"));
            var arg = Met8xx(set);
            new BlockBuilder(set, arg.ParameterList).CreateBlock(1, new BlockDefFbStandardMet8xx("1", "A"));
            var met = DtmMethodsBase.GetFunctionsByNamespace("MetV2Functions");

            // A two-channel type running a one-channel application also gets point 2: second
            // current input, output 3 (AppNo 2 of xml/Application_Met-v2G1.xml).
            met.InvokeFunction("PostEditConfigurationMet8xx", arg, null);
            // FbList becomes "03": FB 1 stays on input 16, FB 2 is added on input 17, and AB 3
            // follows point 2.
            Assert.Equal(("03", 16, 17, 2), (set.GetVariable("FbList").ValueStr, Int(set, "FbSourceBlock", "FB", 1), Int(set, "FbSourceBlock", "FB", 2), Int(set, "AbSourceBlock", "AB", 3)));
            // DeActivateMst works on arg.BlockNo, so block 1 has to be selected before the call.
            arg.BlockNo = 1;
            met.InvokeFunction("DeActivateMst", arg, null);
            // Deactivating point 1 turns FbList into "02" and sets its FbSourceType to 255.
            Assert.Equal(("02", 255), (set.GetVariable("FbList").ValueStr, Int(set, "FbSourceType", "FB", 1)));
        }

        [Theory]
        [InlineData("2141", 1, "1 2 3 9 10 5 8 | 0 1 2 8 3 9 10")]
        [InlineData("2142", 10, "1 2 3 130 131 132 9 10 5 129 8 133 128 136 | 0 1 8 3")]
        public void ApplicationListsFollowTheChannelsAndThePumpStation(string deviceType, int application1, string expected)
        {
            var set = DataSet(("SubDeviceType", "162140"), ("DeviceType", deviceType), ("FirmwareVersion", "2005000"));
            var arg = Met8xx(set);
            new BlockBuilder(set, arg.ParameterList).CreateBlock(1, new BlockDefFbStandardMet8xx("1", "A"));
            // The application of point 1 is set before the lists are read, because
            // Application2List is expected to depend on it.
            set.GetVariable("FbApplicationType", "FB", 1).ValueInt = application1;
            var met = new MetV2Functions();

            // Each list becomes its NumValues joined by spaces, and the two lists are joined by "
            // | ".
            Assert.Equal(expected, string.Join(" | ", new[] { met.Application1List(arg), met.Application2List(arg) }
                .Select(l => string.Join(" ", l.Items.Select(i => i.NumValue)))));
        }

        [Fact]
        public void ApplicationTypeListFollowsTheSensorTypeNumbering()
        {
            // Point 1 on input 16 giving its physical value: a pressure sensor (1) offers distance
            // and level, a radar (4) distance, an interface sensor (14) interface.
            var set = DataSet(("SubDeviceType", "162140"), ("ApplicationSel", "0"));
            var arg = Met8xx(set);
            var builder = new BlockBuilder(set, arg.ParameterList);
            builder.CreateBlock(1, new BlockDefFbStandardMet8xx("16", "A"));
            builder.CreateBlock(16, new BlockDefEbHart());
            // Met8xx stored the MetV2Functions object in the context, so this cast holds.
            var met = (MetV2Functions)arg.Context.FunctionCall;

            Assert.Equal("1 2 | 1 | 5", string.Join(" | ", new[] { 1, 4, 14 }.Select(sensorType =>
            {
                // The same FB 1 is reused for each sensor type, and the list is asked for with 0
                // each time.
                set.GetVariable("FbSensorType", "FB", 1).ValueInt = sensorType;
                return string.Join(" ", met.FbApplicationTypeList(arg, 0).Items.Select(i => i.NumValue));
            })));
        }

        [Fact]
        public void ChangeSkalUnitSetsOnlyTheOutputsOfItsMeasuringPoint()
        {
            // Current output 2 shows point 1, output 3 point 2; point 1's scaling unit is now 33.
            var set = DataSet(("SubDeviceType", "162140"));
            var arg = Met8xx(set);
            var builder = new BlockBuilder(set, arg.ParameterList);
            builder.CreateBlock(1, new BlockDefFbStandardMet8xx("16", "A"));
            foreach (int ab in new[] { 2, 3 })
            {
                builder.CreateBlock(ab, new BlockDefAbStromPulse((ab - 1).ToString()));
                // Both outputs are set to AbValueSel 3. Only their source blocks, 1 and 2, tell
                // them apart.
                set.GetVariable("AbValueSel", "AB", ab).ValueInt = 3;
            }
            set.GetVariable("FbScalingUnitSel", "FB", 1).ValueInt = 33;

            arg.Context.FunctionCall.InvokeFunction("ChangeSkalUnit", arg, null);
            // AB 3 follows point 2, for which no FB block exists, so its unit stays 0.
            Assert.Equal((33, 0), (Int(set, "AbUnitSel", "AB", 2), Int(set, "AbUnitSel", "AB", 3)));
        }

        [Fact]
        public void MetScanPrResetListOffersTheResetsItAsksAbout()
        {
            // The data set is empty and the block number is 0, so the reset list depends only on
            // the device type.
            var arg = new DtmMethodArgument(DataSet(), new DtmContext { DeviceTypeId = "160391" }, Texts, 0, Description());
            var list = (SelectionList)DtmMethodsBase.GetFunctionsByNamespace("MetScanPrMethods").InvokeFunction("ResetAuswahl", arg, null);

            Assert.Equal("1 4 6 18 21 2000 2001 2002 2003 2004 2005", string.Join(" ", list.Items.Select(i => i.Name)));
            // The first label is expected to be "editorB_sId_239" and the second "6121".
            Assert.Equal(("editorB_sId_239", "6121"), (list.Items[0].Label, list.Items[1].Label));
        }

        [Fact]
        public void C62MeasuredValueListOffersTheBlocksOfTheSourceInput()
        {
            var set = DataSet(("SubDeviceType", "160662"));
            new BlockBuilder(set, Description()).CreateBlock(1, new BlockDefPB("0"));
            // PB 1 reads input block 5, and the list is expected to offer blocks 5 to 8 with their
            // labels.
            set.GetVariable("PbSourceBlock", "PB", 1).ValueInt = 5;
            var arg = new DtmMethodArgument(set, new DtmContext { DeviceTypeId = "160662" }, Texts, 1, Description());
            var list = (SelectionList)DtmMethodsBase.GetFunctionsByNamespace("MetScanPrMethods").InvokeFunction("PbValueSelectionC62List", arg, null);

            Assert.Equal("5:3804 6:9 7:11 8:10", string.Join(" ", list.Items.Select(i => i.Name + ":" + i.Label)));
        }

        [Fact]
        public void LinTableEditConvertsPercentAndHeightOfADistanceAdjustment()
        {
            // MET391 point 1: a distance sensor (type 4) adjusted 5 m at min to 1 m at max, scaled 10 to 30.
            var set = DataSet(("GenericTableLinTableEditMode", "0"));
            // The FB block is built by hand, with every variable Real, so BlockBuilder and the
            // description play no part.
            var block = new Block(1) { BlockType = "FB" };
            foreach (var (name, value) in new[] { ("FbSensorType", "4"), ("FbType", "2"), ("FbUnitSel", "45"), ("FbAdjustMinPhysical", "5"),
                ("FbAdjustMaxPhysical", "1"), ("FbScalingMin", "10"), ("FbScalingMax", "30") })
                block.Variables.Add(new InstanceVariable(name, DT.Real, 1, "FB") { ValueStr = value });
            set.Groups["FB"].Blocks.Add(block);
            foreach (var (name, value) in new[] { ("GenericTableLtPercent", "50"), ("GenericTableLtLinPercent", "25"), ("GenericTableLtHeight", "0"), ("GenericTableLtScaled", "0") })
                set.Variables.Add(new InstanceVariable(name, DT.Real) { ValueStr = value });
            var arg = new DtmMethodArgument(set, new DtmContext { DeviceTypeId = "160391" }, Texts, 1, Description());
            var functions = DtmMethodsBase.GetFunctionsByNamespace("MetScanPrMethods");

            functions.InvokeFunction("PostEditGenericTableLinTableEdit", arg, null);
            // The span is |5 − 1| = 4 m, so 50 % gives a height of 2. The scaled value is 10 + 25
            // % × (30 − 10) = 15.
            Assert.Equal((2.0, 15.0), (set.GetVariable("GenericTableLtHeight").ValueDbl, set.GetVariable("GenericTableLtScaled").ValueDbl));
            // Back from height and scaled value to the two percentages.
            set.GetVariable("GenericTableLinTableEditMode").ValueInt = 1;
            set.GetVariable("GenericTableLtHeight").ValueDbl = 3;
            set.GetVariable("GenericTableLtScaled").ValueDbl = 20;
            functions.InvokeFunction("PostEditGenericTableLinTableEdit", arg, null);
            // In mode 1 the conversion runs backwards: a height of 3 out of 4 gives 75 %, and (20
            // − 10) / 20 gives 50 %.
            Assert.Equal((75.0, 50.0), (set.GetVariable("GenericTableLtPercent").ValueDbl, set.GetVariable("GenericTableLtLinPercent").ValueDbl));
        }

        [Theory]
        [InlineData("MetScanPrMethods", "160391", "FlowMeasurementAllowed", true)]
        [InlineData("MetScanPrMethods", "160624", "FlowMeasurementAllowed", false)]
        [InlineData("Plicsmobile2Functions", "", "BatteryAvailable", false)]
        public void EachMetFamilyAnswersByName(string functionNamespace, string deviceTypeId, string function, object expected)
        {
            var set = DataSet(("DeviceType", "2142"), ("BatteryStatus", "-1"));
            var arg = new DtmMethodArgument(set, new DtmContext { DeviceTypeId = deviceTypeId }, Texts, 1, Description());

            // Assert.Equal compares the boxed results with Equals, so the function must return a
            // bool to match.
            Assert.Equal(expected, DtmMethodsBase.GetFunctionsByNamespace(functionNamespace).InvokeFunction(function, arg, "none"));
        }
    }
}
