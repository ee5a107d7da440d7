/*
 * Checks how ZalvarenSubDeviceId splits a device type id string into measuring type, bus type,
 * family, platform and device type number. It also checks what an empty or non-numeric id yields,
 * and how DeviceVersionInfo packs firmware versions into a comparable Composite integer. The
 * expected values in the rows are the reference for the decoding; the firmware thresholds come
 * from the device functions named in the comments.
 */
using System;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class DeviceIdentityTests
    {
        /// <summary>
        /// Each row maps one id to its decoded parts; the seven-digit id parses as well. An
        /// undefined bus gives an empty bus name, and IsHartDevice is true exactly where the bus
        /// name is HART.
        /// </summary>
        [Theory]
        [InlineData("51180", ZalvarenSubDeviceId.MeasuringTypes.barRel, ZalvarenSubDeviceId.BusTypes.hart2L1, "HART", "BarG3", "P3", "180")]
        [InlineData("84180", ZalvarenSubDeviceId.MeasuringTypes.barDif, ZalvarenSubDeviceId.BusTypes.ff, "FF", "BarG3", "P3", "180")]
        [InlineData("32180", ZalvarenSubDeviceId.MeasuringTypes.flex, ZalvarenSubDeviceId.BusTypes.pb, "PA", "FlexG3", "P3", "180")]
        [InlineData("31067", ZalvarenSubDeviceId.MeasuringTypes.flex, ZalvarenSubDeviceId.BusTypes.hart2L1, "HART", "FlexG2", "P2", "67")]
        [InlineData("18260", ZalvarenSubDeviceId.MeasuringTypes.fmcw, ZalvarenSubDeviceId.BusTypes.profinet, "Profinet", "Puls-P4G3", "P3", "260")]
        [InlineData("10110", ZalvarenSubDeviceId.MeasuringTypes.fmcwV2, ZalvarenSubDeviceId.BusTypes.undefined, "", "Fmcw-v2G3", "P3", "110")]
        [InlineData("1021180", ZalvarenSubDeviceId.MeasuringTypes.proTrac, ZalvarenSubDeviceId.BusTypes.hart2L1, "HART", "TracG3", "P3", "180")]
        public void IdDecodesFamilyBusAndMeasuringType(string id, ZalvarenSubDeviceId.MeasuringTypes measType,
            ZalvarenSubDeviceId.BusTypes busType, string busTypeName, string familyName, string plattform, string deviceTypeNo)
        {
            var subId = new ZalvarenSubDeviceId(id);

            Assert.Equal(measType, subId.MeasType);
            Assert.Equal(busType, subId.BusType);
            Assert.Equal(busTypeName, subId.BusTypeName);
            Assert.Equal(familyName, subId.FamilyName);
            Assert.Equal(plattform, subId.Plattform);
            Assert.Equal(deviceTypeNo, subId.DeviceTypeNo);
            Assert.Equal(busTypeName == "HART", subId.IsHartDevice());
            Assert.False(subId.IsSVersion());
        }

        [Fact]
        public void PulsAndFmcwAreTheRadarTypesAndKeepTheirPictureKey()
        {
            // P3 PULS 6x is puls; PULS 64 and 69 (the "1x169" pictures) are fmcw.
            Assert.Equal(ZalvarenSubDeviceId.MeasuringTypes.puls, new ZalvarenSubDeviceId("11161").MeasType);
            Assert.Equal(ZalvarenSubDeviceId.MeasuringTypes.fmcw, new ZalvarenSubDeviceId("11169").MeasType);
            Assert.Equal("FmcwG3", new ZalvarenSubDeviceId("11169").FamilyName);
            Assert.True((int)new ZalvarenSubDeviceId("11161").MeasType <= 1);
            Assert.Equal("PS", new ZalvarenSubDeviceId("11061").TypePictureNameKey);
            Assert.Equal("BR", new ZalvarenSubDeviceId("51066").TypePictureNameKey);
            Assert.Equal("66", new ZalvarenSubDeviceId("51066").DeviceTypeNo);

            // MeasType has its own type, MeasTypes, which converts to MeasuringTypes by a cast.
            ZalvarenSubDeviceId.MeasTypes meas = new ZalvarenSubDeviceId("31180").MeasType;
            Assert.Equal(ZalvarenSubDeviceId.MeasuringTypes.flex, (ZalvarenSubDeviceId.MeasuringTypes)meas);
            // A trailing S on the id marks the S version.
            Assert.True(new ZalvarenSubDeviceId("21061S").IsSVersion());
        }

        [Theory]
        [InlineData("")]
        [InlineData("PS60H")]
        public void IdThatDoesNotParseGivesUndefinedValues(string id)
        {
            // An id that does not parse leaves MeasType outside the defined values and every
            // string part empty, instead of throwing.
            var subId = new ZalvarenSubDeviceId(id);

            Assert.False(Enum.IsDefined(typeof(ZalvarenSubDeviceId.MeasuringTypes), subId.MeasType));
            Assert.Equal(ZalvarenSubDeviceId.BusTypes.undefined, subId.BusType);
            Assert.Equal("", subId.DeviceTypeNo);
            Assert.Equal("", subId.FamilyName);
            Assert.Equal("", subId.BusTypeName);
            Assert.Equal("", subId.Plattform);
            Assert.False(subId.IsHartDevice());
        }

        [Fact]
        public void FirmwareVersionsCompareThroughComposite()
        {
            // PulsP4Functions.FirmwareVersion14Supported: from 1.4.0.1 (1040001) on.
            var older = new DeviceVersionInfo(1030001, true);
            var newer = new DeviceVersionInfo(1040001, true);
            Assert.False(older.Composite >= 1040001);
            Assert.True(newer.Composite >= 1040001);
            Assert.True(newer.Composite > older.Composite);
            // With the flag set, the number prints as four parts; 1030001 reads as 1.3.0.1.
            Assert.Equal("1.3.0.1", older.ToString());
            Assert.Equal("1.4.0.1", newer.ToString());

            // PlicsMethods: the "< 3.6 mA" entry from 3.25.0 (3025000) on, read from the text value.
            Assert.False(new DeviceVersionInfo("3022004").Composite >= 3025000);
            Assert.True(new DeviceVersionInfo("3025002").Composite >= 3025000);
            // Without the flag, the number prints as three parts: 3025002 gives 3.25.2, so 3022004
            // (3.22.4) falls below the 3025000 threshold.
            Assert.Equal("3.25.2", new DeviceVersionInfo("3025002").ToString());
            Assert.Equal(4009902, new DeviceVersionInfo("4009902", true).Composite);
            // Empty text gives Composite 0, which is below any threshold.
            Assert.Equal(0, new DeviceVersionInfo("").Composite);
        }
    }
}
