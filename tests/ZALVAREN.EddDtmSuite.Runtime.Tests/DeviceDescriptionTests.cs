/*
 * Reads device-description tables from XML with XmlSerializer and checks their lookups. It covers
 * the device type catalogue with its fieldbus data, revision choice by firmware and sub-device,
 * and the page table with its menu tree. The tests show which lookups ignore case, which return
 * null on a miss, and how a cloned page stays independent of the original. The last test links a
 * tree node to its page through the node's PageName.
 */
using System.IO;
using System.Xml.Serialization;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.Table;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class DeviceDescriptionTests
    {
        static T Read<T>(string xml)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
        }

        [Fact]
        public void DeviceTypeCatalogueAndFieldbusLookup()
        {
            var infos = Read<VvoDeviceTypeInfos>(
                "<DeviceTypeInfos><Items>" +
                "<DeviceTypeInfo Name='PS60 HART' DeviceDescriptionPostfix='PS60H' ManufacturerId='98' DeviceTypeId='4' FieldbusInterface='HART' SuiteDeviceName='PS60' DeviceCharacteristic='HART'>" +
                "<FieldbusInfoHART Name='HART' /></DeviceTypeInfo>" +
                "<DeviceTypeInfo Name='PS60 PA' DeviceDescriptionPostfix='PS60P' ManufacturerId='98' DeviceTypeId='4' FieldbusInterface='PA' SuiteDeviceName='PS60' DeviceCharacteristic='PROFIBUS'>" +
                "<FieldbusInfoPB Name='Profibus' /></DeviceTypeInfo>" +
                "</Items></DeviceTypeInfos>");

            // A device type can be found by description postfix, by manufacturer id, type id and
            // interface, or by suite name and characteristic; the last ignores case.
            VvoDeviceTypeInfo pa = infos.GetDeviceType("PS60P");
            Assert.Equal("PS60 PA", pa.Name);
            Assert.Same(pa, infos.GetDeviceType(98, 4, "PA"));
            Assert.Same(pa, infos.Items.GetItemBySuiteDeviceNameAndDeviceCharacteristic("ps60", "profibus"));
            // With an empty interface, the string overload returns the HART entry.
            Assert.Equal("PS60 HART", infos.GetDeviceType("98", "4", "").Name);
            Assert.Null(infos.GetDeviceType("PS61"));

            // The fieldbus data type follows the element name, here FieldbusInfoPB.
            var pb = Assert.IsType<FieldbusInfoPB>(pa.fieldbusInformation);
            // P2, device type 1, no modules: the length-prefixed parts the comments work out.
            Assert.Equal("00228C000E0840030000000000000000000C08640A0B000100000000000200020002",
                pb.BuildInitialBusMasterConfigurationPart("1", "0", "P2"));

            var buses = new FieldbusInfos();
            buses.Items.Add(infos.Items[0].fieldbusInformation);
            buses.Items.Add(pb);
            // Fieldbus infos are found by name regardless of case: "PROFIBUS" matches 'Profibus'.
            Assert.Same(pb, buses.Items.GetItemByName("PROFIBUS"));
        }

        [Theory]
        [InlineData(350, "A", 3)]
        [InlineData(350, "B", 2)]
        [InlineData(100, "A", 2)]
        public void RevisionLookupByFirmware(int firmware, string subDevice, int vvoRevision)
        {
            // Revision 1 applies from firmware 0 to any sub-device ('*') with VVO revision 2;
            // revision 2 applies from 300 only to sub-device A with VVO revision 3. So 350/A gives
            // 3, 350/B falls back to 2, and 100/A is below 300 and gives 2.
            var revisions = Read<DeviceRevisionCollection>(
                "<ArrayOfDeviceRevision>" +
                "<DeviceRevision Revision='1' FromFirmwareVersion='0' VvoCommunicationRevision='2' SubDeviceTypeId='*' UseForEddBuild='true' />" +
                "<DeviceRevision Revision='2' FromFirmwareVersion='300' VvoCommunicationRevision='3' SubDeviceTypeId='A' />" +
                "</ArrayOfDeviceRevision>");

            Assert.Equal(vvoRevision, revisions.GetVvoRevisionByFirmwareVersion(firmware, subDevice));
            Assert.Equal(vvoRevision, revisions.GetDeviceRevisionInfoByFirmwareVersionAndSubDeviceType(firmware, subDevice).VvoCommunicationRevision);
            Assert.Equal(2, revisions.GetHighestDeviceRevision());
            // Only revision 1 is marked for the EDD build, so asking for revision 2 gives null.
            Assert.Equal(0, revisions.GetItemForEddBuildByDeviceRevision(1).FromFirmwareVersion);
            Assert.Null(revisions.GetItemForEddBuildByDeviceRevision(2));
        }

        [Fact]
        public void PageTableAndMenuTreeLookupFromXml()
        {
            var pages = Read<Pages>(
                "<Pages Version='1.0.0'><Items>" +
                "<Page Name='Setup' />" +
                "<Page Name='Linearisation'><PageElements>" +
                "<PageElement ID='Damping' Type='TextBox' />" +
                "<PageElementTable ID='LinTab' Type='Table'><Columns><TableColumn Id='X' Width='80' /><TableColumn Id='Img' Format='Image' /></Columns>" +
                "<Actions><ActionButton Id='add' LabelId='TXT_ADD' /></Actions></PageElementTable>" +
                "</PageElements><SearchTextList><SearchText TextId='TXT_LIN' VisibleFunction='IsLinVisible' /></SearchTextList></Page>" +
                "</Items></Pages>");

            // Page names are matched regardless of case; an unknown name gives null.
            Page page = pages.getPageByName("LINEARISATION");
            Assert.Equal(new[] { "Setup", "Linearisation" }, pages.GetPageNames());
            Assert.Null(pages.getPageByName("Missing"));

            var table = Assert.IsType<PageElementTable>(page.PageElements["LinTab"]);
            Assert.Equal(PageElement.InputFieldType.Table, table.Type);
            // A column without a Format attribute reads as Text.
            Assert.Equal(new[] { TableColumn.CellFormat.Text, TableColumn.CellFormat.Image }, table.Columns.ConvertAll(c => c.Format).ToArray());
            Assert.Equal("TXT_ADD", table.Actions[0].LabelId);
            Assert.Equal("IsLinVisible", page.SearchTextList[0].VisibleFunction);

            Page copy = page.Clone();
            Assert.True(page.CompareTo(copy));
            // Changing the clone's search text must make the pages differ, so the clone does not
            // share its SearchTextList with the original.
            copy.SearchTextList[0].TextId = "TXT_OTHER";
            Assert.False(page.CompareTo(copy));

            var tree = Read<Treenodes>(
                "<Treenodes><Items><Treenode Name='Setup' PageName='Setup'><Items>" +
                "<Treenode Name='Lin' PageName='Linearisation' LabelId='TXT_LIN' />" +
                "</Items></Treenode></Items></Treenodes>");
            Treenode node = tree.FindNode("Lin");
            Assert.Same(node, tree.DeepFindNodeByName("Lin", tree.Items));
            Assert.Same(node, tree.Items[0].FindSubPage("Lin"));
            // GetItemByPage returns the LabelId of the child node showing that page.
            Assert.Equal("TXT_LIN", tree.Items[0].Items.GetItemByPage("Linearisation"));
            Assert.Same(page, pages.getPageByName(node.PageName));
        }
    }
}
