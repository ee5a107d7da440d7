/*
 * Round-trips the encoding helpers against fixed hex: packed ASCII, little-endian (VVO2) and
 * big-endian (VVO3) numbers, ByteArray hex, IP and bit access, and hex to short arrays. It also
 * covers string encryption with hashing, and XML and JSON serialization of an InstanceVariables
 * set. Each test encodes known values, compares the encoded form with fixed hex, and decodes it
 * back. SampleSet and AssertSample are shared by the serialization tests, so every path checks the
 * same scalar and array variable.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Variables;
using BA = ZALVAREN.EddDtmSuite.Runtime.DtmLibrary.ByteArray;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class EncodingTests
    {
        /// <summary>
        /// Each character takes six bits, so 4 characters pack into 3 bytes and 8 into 6. Short
        /// text is upper-cased and padded with spaces to len, and long text is cut to len.
        /// </summary>
        [Theory]
        [InlineData("ABCD", 4, "0420C4", "ABCD")]
        [InlineData("tag", 8, "5011E0820820", "TAG     ")]
        [InlineData("TooLongTag", 8, "50F3CC3CE1D4", "TOOLONGT")]
        public void PackedAsciiBothWays(string text, int len, string packedHex, string back)
        {
            var packed = PackedAscii.AsciiToPackedAscii(text, len);
            Assert.Equal(packedHex, BA.BytesToHex(packed));
            Assert.Equal(back, PackedAscii.PackedAsciiToAscii(packed));
        }

        [Fact]
        public void VvoByteOrdersBothWays()
        {
            // -2 as four little-endian bytes is FE FF FF FF. Reading only the first two bytes
            // unsigned gives 0xFFFE, while reading all four signed gives -2 back.
            byte[] le = BA.LongToBytesVVO2("-2");
            Assert.Equal("FEFFFFFF", BA.BytesToHex(le));
            Assert.Equal(-2, BA.BytesToLongVVO2(le, 0, 4, true));
            Assert.Equal(0xFFFEL, BA.BytesToLongVVO2(le, 0, 2, false));

            var be = new List<byte>();
            BA.Int32ToBytesVVO3(0x12345678, be);
            BA.Int16ToBytesVVO3(-32768, be);
            BA.FloatToBytesVVO3(1.5f, be);
            Assert.Equal("12345678" + "8000" + "3FC00000", BA.BytesToHex(be.ToArray()));
            Assert.Equal(0x12345678L, BA.BytesToLongVVO3(be.ToArray(), 0, 4, false));
            // 0x8000 read signed from offset 4 is sign-extended to -32768. The float starts at
            // offset 6, after the 4 + 2 integer bytes.
            Assert.Equal(-32768L, BA.BytesToLongVVO3(be.ToArray(), 4, 2, true));
            Assert.Equal(1.5f, BA.BytesToFloatVVO3(be.ToArray(), 6));
            Assert.Equal(1.5f, BA.BytesToFloatVVO2(new byte[] { 0, 0, 0xC0, 0x3F }));

            byte[] six = { 1, 2, 3, 4, 5, 6 };
            Assert.Equal(0x010203040506UL, BA.BytesToULong48VVO3(six, 0));
            Assert.Equal(0x060504030201UL, BA.BytesToULong48VVO2(six, 0));
        }

        [Fact]
        public void HexIpAndShortHexBothWays()
        {
            var ip = new ByteArray { IpAddressString = "192.168.0.10" };
            // Each octet becomes one hex byte: 192 = C0, 168 = A8, 0 = 00, 10 = 0A.
            Assert.Equal("C0A8000A", ip.StringValue);
            Assert.Equal("192.168.0.10", new ByteArray("C0A8000A").IpAddressString);
            // Six bytes come out as colon-separated hex pairs.
            Assert.Equal("00:11:22:33:44:55", BA.HexToIpString("001122334455"));

            var bits = new ByteArray("0001");
            // Bit n lives in byte n / 8 at position n % 8. Bit 0 sets the low bit of byte 0 and
            // bit 8 clears the low bit of byte 1, which turns 00 01 into 01 00.
            bits.SetBit(0, true);
            bits.SetBit(8, false);
            Assert.Equal("0100", bits.StringValue);

            // Each 2-byte group is read high byte first as a signed short, so FFFF is -1.
            Assert.Equal(new short[] { 1, -1 }, ShortArray.HexToShort("0001FFFF"));
            Assert.Equal("0001FFFF", new ShortArray(new short[] { 1, -1 }).StringValue);
        }

        [Fact]
        public void EncryptionRoundTripAndHash()
        {
            string cipher = Encryption.EncryptString("geheim äö", "pw");
            Assert.NotEqual("geheim äö", cipher);
            Assert.Equal("geheim äö", Encryption.DecryptString(cipher, "pw"));
            // The hash of a fixed input is a fixed 32-byte value, shown as 64 hex digits.
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD",
                BA.BytesToHex(Encryption.CreateHash(Encoding.ASCII.GetBytes("abc"))));
            Assert.Equal(16, Encryption.CreateRandomNumber(16).Length);
        }

        static InstanceVariables SampleSet()
        {
            var set = new InstanceVariables();
            set.Variables.Add(new InstanceVariable("Tag", InstanceVariables.InstanceDataTypes.Ascii) { ValueStr = "LT-1" });
            set.Variables.Add(new InstanceVariableArray("Lin", InstanceVariables.InstanceDataTypes.Real, 2));
            return set;
        }

        static void AssertSample(InstanceVariables set)
        {
            Assert.Equal("LT-1", set.GetVariable("Tag").ValueStr);
            Assert.Equal(2, Assert.IsType<InstanceVariableArray>(set.GetVariable("Lin")).Variables.Count);
        }

        [Fact]
        public void GenericXmlRoundTrip()
        {
            string xml = GenericSerialization.SerializeObjectToString(SampleSet());
            AssertSample((InstanceVariables)GenericSerialization.DeSerializeObjectFromString(xml, typeof(InstanceVariables)));
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            AssertSample((InstanceVariables)GenericSerialization.ReadObjectFromXml(path, typeof(InstanceVariables)));
            File.Delete(path);
            // Malformed XML gives null instead of an exception.
            Assert.Null(GenericSerialization.DeSerializeObjectFromString("<x", typeof(InstanceVariables)));
        }

        [Fact]
        public void GenericJsonRoundTrip()
        {
            AssertSample(GenericSerialization.DeserializeJson<InstanceVariables>(GenericSerialization.SerializeJson(SampleSet())));
            string path = Path.GetTempFileName();
            GenericSerialization.SaveObjectAsJson(SampleSet(), path);
            AssertSample(GenericSerialization.ReadObjectAsJson<InstanceVariables>(path));
            File.Delete(path);
        }
    }
}
