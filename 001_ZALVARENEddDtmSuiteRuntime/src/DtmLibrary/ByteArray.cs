using System;
using System.Globalization;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Bytearray is a helper class for converting hexstring to a byte array.
    /// Additionally, there are some methods for converting bytes
    /// from and to normal variable types like string, char array, integers...
    /// To avoid import errors during conversions this class is implemented standalone.
    /// </summary>
    public class ByteArray
    {
        /// <summary>
        /// Every field has an explicit offset, so all composites share the same eight bytes. Byte0
        /// is the least significant byte of each composite only on a little-endian host, and the
        /// VVO2 and VVO3 conversions below rely on that layout.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public struct ConvertUnion
        {
            [FieldOffset(0)]
            public byte Byte0;
            [FieldOffset(1)]
            public byte Byte1;
            [FieldOffset(2)]
            public byte Byte2;
            [FieldOffset(3)]
            public byte Byte3;
            [FieldOffset(4)]
            public byte Byte4;
            [FieldOffset(5)]
            public byte Byte5;
            [FieldOffset(6)]
            public byte Byte6;
            [FieldOffset(7)]
            public byte Byte7;

            [FieldOffset(0)]
            public UInt64 CompositeULong;
            [FieldOffset(0)]
            public Int64  CompositeLong;
            [FieldOffset(0)]
            public Int32  CompositeInt;
            [FieldOffset(0)]
            public UInt32 CompositeUint;
            [FieldOffset(0)]
            public Int16 CompositeShort;
            [FieldOffset(0)]
            public ushort CompositeUShort;

            /// <summary>
            /// FloatValue overlays Byte0 to Byte3, so writing those bytes reinterprets their bit
            /// pattern as an IEEE 754 single with no numeric conversion.
            /// </summary>
            [FieldOffset(0)]
            public float FloatValue;
            /// <summary>
            /// CompositeSByte shares Byte0, which is how SByteToByte and ByteToSByte reinterpret
            /// the sign bit.
            /// </summary>
            [FieldOffset(0)]
            public sbyte CompositeSByte;
        }

        /// <summary>
        /// Never null after the parameterless or hex constructors; the byte[] constructor stores
        /// whatever it receives.
        /// </summary>
        private byte[] bytes;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ByteArray()
        {
            bytes = new byte[0];
        }
        /// <summary>
        /// Constructor to init byte array from byte array 
        /// </summary>
        /// <param name="bytes">Byte array</param>
        public ByteArray(byte[] bytes)
        {
            // Stores the caller's array reference, so SetBit changes the caller's array and the
            // caller's later writes show up here.
            this.bytes = bytes;
        }
        /// <summary>
        /// Constructor to init byte array from byte array 
        /// </summary>
        /// <param name="bytes">byte array</param>
        /// <param name="startIndex">Index to be used as start</param>
        /// <param name="length">Number of bytes to be copied</param>
        public ByteArray(byte[] bytes, int startIndex, int length)
        {
            // The result is always length bytes and positions past the end of the source stay
            // zero. Example: a 3-byte source with startIndex 2 and length 4 gives {src[2], 0, 0,
            // 0}.
            this.bytes = new byte[length];
            for (int i = 0; i < length; i++)
            {
                if (i + startIndex < bytes.Length)
                    this.bytes[i] = bytes[i + startIndex];
            }
        }
        /// <summary>
        /// Constructor to init byte array from hexstring 
        /// </summary>
        /// <param name="hex">Hex string</param>
        public ByteArray(string hex)
        {
            // Parses through HexToBytes, so an odd trailing character is dropped and an invalid
            // pair becomes 0.
            this.StringValue = hex;
        }
        /// <param name="idx">bit index</param>
        /// <returns>returns value of requested bit index</returns>
        public bool GetBit(int idx)
        {
            // Bit 0 is the least significant bit of byte 0. Example: idx 10 reads bit 2 of
            // bytes[1].
            int arrayIdx = idx / 8;
            int bitIdx   = idx % 8;
            
            // An index past the end of the array reads as false instead of throwing.
            return (arrayIdx < bytes.Length) && (((bytes[arrayIdx] >> bitIdx) & 0x01) == 1);
        }
        /// <param name="idx">bit index</param>
        /// <param name="bitValue">bit value</param>
        public void SetBit(int idx, bool bitValue)
        {
            int arrayIdx = idx / 8;
            int bitIdx   = idx % 8;
            
            // Setting a bit past the end of the array is silently ignored; the array never grows.
            if (arrayIdx < bytes.Length)
            {
                if (bitValue)
                    bytes[arrayIdx] |= ((byte)(1 << bitIdx));
                else
                    bytes[arrayIdx] &= ((byte)(~(1 << bitIdx)));
            }
        }
        /// <summary>
        /// StringValue is a property for byte array as a hexadecimal string.
        /// </summary>
        public string StringValue
        {
            // Two uppercase hex digits per byte with no separators, e.g. {0x0A, 0xFF} gives
            // "0AFF".
            get { return BytesToHex(this.bytes); }
            set { this.bytes = HexToBytes(value); }
        }
        /// <summary>
        /// Converts a byte array to hex string.
        /// </summary>
        /// <param name="bytes">Byte array containing data to be converted into a hex string</param>
        /// <returns>Hex string</returns>
        public static string BytesToHex(byte[] bytes)
        {
            StringBuilder hex = new StringBuilder();
            // A null array gives an empty string rather than throwing.
            if (null != bytes)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    hex.AppendFormat("{0:X2}", bytes[i]);
                }
                return hex.ToString();
            }
            else
                return string.Empty;
        }
        /// <summary>
        /// Converts a byte array to hex string.
        /// </summary>
        /// <param name="bytes">Byte array containing data to be converted into a hex string</param>
        /// <param name="len">Number of bytes to be converted</param>
        /// <returns>Hex string</returns>
        public static string BytesToHex(byte[] bytes, int len)
        {
            StringBuilder hex = new StringBuilder();
            if (bytes != null)
            {
                // Stops at whichever is shorter, len or the array, so a len larger than the array
                // is harmless.
                for (int i = 0; (i < bytes.Length) && (i < len); i++)
                {
                    hex.AppendFormat("{0:X2}", bytes[i]);
                }
                return hex.ToString();
            }
            else
                return string.Empty;
        }
        /// <summary>
        /// Converts a hex string to a byte array.
        /// </summary>
        /// <param name="hex">Hex string</param>
        public static byte[] HexToBytes(string hex)
        {
            // With an odd length the last character is ignored, e.g. "ABC" gives {0xAB}. A null
            // string throws.
            int iCount = hex.Length / 2;
            byte[] bytes = new byte[iCount];
            for (int i = 0; i < iCount; i++)
            {
                try
                {
                    // An unparsable pair becomes 0 instead of throwing. NumberStyles.HexNumber
                    // also accepts leading and trailing white space, so " A" parses as 0x0A.
                    bytes[i] = (byte)int.Parse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
                }
                catch (FormatException)   // Error in string recognized ?
                {
                    bytes[i] = 0;
                }
                catch (OverflowException)
                {
                    bytes[i] = 0;
                }
            }
            return bytes;
        }
        /// <summary>
        /// Converts a hex string to a byte array.
        /// </summary>
        /// <param name="len">Number of bytes in the resulting array</param>
        /// <param name="hex">Hex string</param>
        /// <param name="fillByte">fillbyte to be inserted if end of input string is reached</param>
        public static byte[] HexToBytes(string hex, int len, byte fillByte)
        {
            // The result is always len bytes. Longer text is cut off after len bytes and shorter
            // text is padded with fillByte. Example: "0102" with len 4 and fillByte 0xFF gives
            // {0x01, 0x02, 0xFF, 0xFF}.
            byte[] bytes = new byte[len];
            for (int i = 0; i < len; i++)
            {
                if ((i * 2) + 1 < hex.Length)        // hex content available ?
                {
                    try
                    {
                        bytes[i] = (byte)int.Parse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
                    }
                    catch (FormatException)   // Error in string recognized ?
                    {
                        bytes[i] = 0;
                    }
                    catch (OverflowException)
                    {
                        bytes[i] = 0;
                    }
                }
                else                     // fill with fillByte if not
                    bytes[i] = fillByte;
            }
            return bytes;
        }
        /// <summary>
        /// Converts byte array to ascii string.
        /// </summary>
        /// <param name="bytes">Byte array</param>
        public static string ByteArrayToAscii(byte[] bytes)
        {
            // Rewrites the passed array in place. Every byte after the first zero is cleared and
            // control characters other than 0x0A become spaces. Example: {0x41, 0x09, 0x42, 0x00,
            // 0x43} leaves the array as {0x41, 0x20, 0x42, 0x00, 0x00} and returns "A B".
            bool endReached=false;

            for (int i = 0; i < bytes.Length; i++)
            {
                if (endReached)                     // do we need to delete rest of bytes ?
                    bytes[i] = 0;
                else if (bytes[i] == 0)          // end reached ?
                    endReached = true;
                else if ((bytes[i] < 0x20) && (bytes[i] != 0x0A))     // only printable chars should be inside the string. Exception: 0x0a!
                    bytes[i] = 0x20;
            }
            // Each byte becomes the char with the same code. The trailing zeros cleared above are
            // trimmed, so the text ends at the first zero byte.
            char[] charArray = new char[bytes.Length];
            bytes.CopyTo(charArray, 0);
            return new string(charArray).TrimEnd(new char[1] { '\0' });
        }
        /// <summary>
        /// Convert a string containing ascii chars only to a byte array, 
        /// </summary>
        /// <param name="ascStr">String with ascii content</param>
        public static byte[] AsciiToByteArray(string ascStr)
        {
            // One byte per char. The cast keeps only the low eight bits, so chars above 0xFF lose
            // their upper bits. A null string throws.
            byte[] retVal = new byte[ascStr.Length];

            for (int i = 0; i <ascStr.Length; i++)
            {
                retVal[i] = (byte)(Convert.ToChar(ascStr.Substring(i, 1)));
            }
            return retVal;
        }
        /// <summary>
        /// Convert a string containing ascii chars only to a byte array, 
        /// number of bytes to be included in byte array and byte to be used
        /// to fill the array can be defined as parameter as well.
        /// Format: padding right with fillByte
        /// </summary>
        /// <param name="ascStr">String containing ascii content</param>
        /// <param name="len">Length of the new byte array</param>
        /// <param name="fillByte">Byte used to fill the array after the end of the string</param>
        public static byte[] AsciiToByteArray(string ascStr, int len, byte fillByte)
        {
            // Always len bytes: text longer than len is cut off and shorter text is padded right
            // with fillByte.
            byte[] retVal = new byte[len];

            for (int i = 0; i < len; i++)
            {
                if (i < ascStr.Length)        // ascii content available ?
                    retVal[i] = (byte)(Convert.ToChar(ascStr.Substring(i, 1)));
                else
                    retVal[i] = fillByte;
            }
            return retVal;
        }
        /// <summary>
        /// Setting accepts only dotted text and stores four bytes, or none when the text has no
        /// dot. Getting returns dotted decimal for up to four bytes and colon-separated hex for
        /// more.
        /// </summary>
        public string IpAddressString
        {
            set
            {
                this.StringValue = IpStringToHex(value);
            }
            get
            {
                return HexToIpString(this.StringValue);
            }
        }
        /// <summary>
        /// Converts a hex string to an ip address.
        /// Example HexIpAddress1IpAddress2IpAddress3IpAddressY ->  xxx.xxx.xxx.yyy, where X, Y are numbers between 1 and 254 
        /// Or HexIpAddress1IpAddress2IpAddress3IpAddress4IpAddress5IpAddress6 -> for Ipv6
        /// </summary>
        /// <param name="hex">Hex string to be converted</param>
        public static string HexToIpString(string hex)
        {
            int iLen = hex.Length/2;
            string ipString ="";
            for (int i = 0; i < iLen; i++)
            {
                if (iLen <= 4)
                {
                    ipString += int.Parse(hex.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber).ToString();
                    ipString += ".";
                }
                else
                {
                    ipString += hex.Substring(i * 2, 2);
                    ipString += ":";
                }
            }
            // Drops the trailing separator; an empty input returns an empty string.
            if (ipString.Length > 0)
                ipString = ipString.Substring(0, ipString.Length-1);
            return ipString;
        }
        /// <summary>
        /// Converts an Ip string to a hex string.
        /// </summary>
        /// <param name="ipString">String containing e.g. an ip address to be converted</param>
        public static string IpStringToHex(string ipString)
        {
            string hex ="";
            // Always four bytes: missing parts stay 0 and parts after the fourth are ignored.
            // Example: "10.1" gives "0A010000".
            byte[] bytes = new byte[4];

            string[] strArray = ipString.Split('.');
            // Text without a dot returns an empty string, so colon-separated addresses are not
            // converted here.
            if (strArray.Length != 1)
            {
                for(int i=0; (i<strArray.Length &&  i<4); i++)
                {
                    try
                    {
                        int value = int.Parse(strArray[i]);
                        // The cast keeps only the low eight bits, so 300 stores 44. Unparsable
                        // parts store 0.
                        bytes[i] = (byte)value;
                    }
                    catch
                    {
                        bytes[i] = 0;
                    }
                }
                hex = BytesToHex(bytes);
            }
            return hex;
        }
        /// <summary>
        /// Converts an Long string to a byte array in VVO2(Little Endian).
        /// </summary>
        /// <param name="longValue">long number to be converted</param>
        public static byte[] LongToBytesVVO2(string longValue)
        {
            // long.Parse throws on text that is not a whole number. Only the low four bytes are
            // returned, least significant first: "258" gives {0x02, 0x01, 0x00, 0x00} and "-1"
            // gives four 0xFF.
            ConvertUnion myConvert = new ConvertUnion();

            myConvert.CompositeLong = long.Parse(longValue);

            return new byte[] { myConvert.Byte0, myConvert.Byte1, myConvert.Byte2, myConvert.Byte3 };
        }
        /// <summary>
        /// Converts an byte array to unsigned integer VVO2(Little Endian).
        /// </summary>
        /// <param name="b">Byte array</param>
        public static long BytesToLongVVO2(byte[] b)
        {
            // The whole array length selects the width, so only arrays of exactly 2 or 4 bytes
            // give a non-zero result.
            return BytesToLongVVO2(b, 0, b.Length, false);
        }
        /// <summary>
        /// Converts an byte array to Long VVO2(Little Endian)
        /// </summary>
        /// <param name="b">Byte array</param>
        /// <param name="startOffset">Start offset</param>
        /// <param name="len">Length of data to be converted</param>
        public static long BytesToLongVVO2(byte[] b, int startOffset, int len, bool signed)
        {
            ConvertUnion myConvert = new ConvertUnion();

            // There is no bounds check here, so startOffset plus len must lie inside b. Lengths
            // other than 2 and 4 return 0.
            switch (len)
            {
                case 2:
                    myConvert.Byte0 = b[0 + startOffset];
                    myConvert.Byte1 = b[1 + startOffset];
                    // The short cast sign-extends: {0xFF, 0xFF} gives -1 when signed and 65535
                    // when unsigned.
                    if(signed) 
                        return (short)myConvert.CompositeUShort;
                    return (ushort)myConvert.CompositeUShort;
                case 4:
                    myConvert.Byte0 = b[0 + startOffset];
                    myConvert.Byte1 = b[1 + startOffset];
                    myConvert.Byte2 = b[2 + startOffset];
                    myConvert.Byte3 = b[3 + startOffset];
                    if (signed)
                        return (int)myConvert.CompositeInt;
                    return (uint)myConvert.CompositeUint;
            }
            return (uint)myConvert.CompositeUint;
        }
        /// <summary>
        /// Converts an byte array to unsigned integer VVO2(Little Endian).
        /// </summary>
        /// <param name="b">Byte array</param>
        /// <param name="startOffset">Start offset</param>
        public static ulong BytesToULongVVO2(byte[] b, int startOffset)
        {
            // Needs eight bytes from startOffset; a shorter array throws IndexOutOfRangeException.
            ConvertUnion myConvert = new ConvertUnion();

            myConvert.Byte0 = b[0 + startOffset];
            myConvert.Byte1 = b[1 + startOffset];
            myConvert.Byte2 = b[2 + startOffset];
            myConvert.Byte3 = b[3 + startOffset];
            myConvert.Byte4 = b[4 + startOffset];
            myConvert.Byte5 = b[5 + startOffset];
            myConvert.Byte6 = b[6 + startOffset];
            myConvert.Byte7 = b[7 + startOffset];

            return myConvert.CompositeULong;
        }
        /// <summary>
        /// Converts an byte array to unsigned integer VVO3(Big Endian).
        /// </summary>
        /// <param name="b">Byte array</param>
        /// <param name="startOffset">Start offset</param>
        public static ulong BytesToULongVVO3(byte[] b, int startOffset)
        {
            ConvertUnion myConvert = new ConvertUnion();

            // The first byte is most significant: {0, 0, 0, 0, 0, 0, 0, 1} gives 1.
            myConvert.Byte7 = b[0 + startOffset];
            myConvert.Byte6 = b[1 + startOffset];
            myConvert.Byte5 = b[2 + startOffset];
            myConvert.Byte4 = b[3 + startOffset];
            myConvert.Byte3 = b[4 + startOffset];
            myConvert.Byte2 = b[5 + startOffset];
            myConvert.Byte1 = b[6 + startOffset];
            myConvert.Byte0 = b[7 + startOffset];

            return myConvert.CompositeULong;
        }
        /// <summary>
        /// Merges 4 bytes into a long value
        /// Assumed data format is VVO2(Little Endian)
        /// </summary>
        /// <param name="b0">Byte 0</param>
        /// <param name="b1">Byte 1</param>
        /// <param name="b2">Byte 2</param>
        /// <param name="b3">Byte 3</param>
        public static long MergeBytesToLongVVO2(byte b0, byte b1, byte b2, byte b3)
        {
            ConvertUnion myConvert = new ConvertUnion();

            myConvert.Byte0 = b0;
            myConvert.Byte1 = b1;
            myConvert.Byte2 = b2;
            myConvert.Byte3 = b3;

            // The result is returned through the uint view, so it is never negative: {0xFF, 0xFF,
            // 0xFF, 0xFF} gives 4294967295.
            return myConvert.CompositeUint;
        }
        /// <summary>
        /// Converts an byte array to a float VVO2(Little Endian).
        /// </summary>
        /// <param name="b">Byte array</param>
        public static float BytesToFloatVVO2(byte[] b)
        {
            return BytesToFloatVVO2(b, 0);
        }
        /// <summary>
        /// Converts an byte array to a float VVO2(Little Endian).
        /// </summary>
        /// <param name="b">Byte array containing data to be converted</param>
        /// <param name="startOffset">First byte to be converted in Byte array</param>
        public static float BytesToFloatVVO2(byte[] b, int startOffset)
        {
            // Too few bytes return 0, which cannot be told apart from an encoded 0.0f. Example:
            // {0x00, 0x00, 0x80, 0x3F} gives 1.0f.
            if (startOffset + 4 > b.Length)
                return 0;

            ConvertUnion myConvert = new ConvertUnion();

            myConvert.Byte0 = b[0 + startOffset];
            myConvert.Byte1 = b[1 + startOffset];
            myConvert.Byte2 = b[2 + startOffset];
            myConvert.Byte3 = b[3 + startOffset];

            return myConvert.FloatValue;
        }
        /// <summary>
        /// Converts a float to a byte array VVO3(Big Endian).
        /// </summary>
        /// <param name="fValue">Value to be converted</param>
        /// <param name="bytes">Returning byte array</param>
        public static void FloatToBytesVVO3(float fValue, System.Collections.Generic.List<byte> bytes)
        {
            // Appends to the caller's list, most significant byte first; 1.0f appends {0x3F, 0x80,
            // 0x00, 0x00}. The list must not be null.
            ConvertUnion myConvert = new ConvertUnion();

            myConvert.FloatValue = fValue;

            bytes.Add(myConvert.Byte3);
            bytes.Add(myConvert.Byte2);
            bytes.Add(myConvert.Byte1);
            bytes.Add(myConvert.Byte0);
        }
        /// <summary>
        /// Converts a long to a byte array VVO3(Big Endian).
        /// </summary>
        /// <param name="iValue">Value to be converted</param>
        /// <param name="bytes">Returning byte array</param>
        public static void Int32ToBytesVVO3(long iValue, System.Collections.Generic.List<byte> bytes)
        {
            ConvertUnion myConvert = new ConvertUnion();

            // Only the low 32 bits are appended, most significant first: 0x12345678 appends {0x12,
            // 0x34, 0x56, 0x78}. Higher bits are dropped.
            myConvert.CompositeLong = iValue;

            bytes.Add(myConvert.Byte3);
            bytes.Add(myConvert.Byte2);
            bytes.Add(myConvert.Byte1);
            bytes.Add(myConvert.Byte0);
        }
        /// <summary>
        /// Converts a long to a byte array VVO3(Big Endian).
        /// </summary>
        /// <param name="iValue">Value to be converted</param>
        /// <param name="bytes">Returning byte array</param>
        public static void Int16ToBytesVVO3(long iValue, System.Collections.Generic.List<byte> bytes)
        {
            ConvertUnion myConvert = new ConvertUnion();

            // Only the low 16 bits are appended: 70000 (0x11170) appends {0x11, 0x70}.
            myConvert.CompositeLong = iValue;

            bytes.Add(myConvert.Byte1);
            bytes.Add(myConvert.Byte0);
        }
        /// <summary>
        /// Converts a signed byte to an unsigned byte.
        /// </summary>
        /// <param name="sb">Signed byte to be converted</param>
        public static byte SByteToByte(sbyte sb)
        {
            ConvertUnion myConvert = new ConvertUnion();

            // Reinterprets the bits, so -1 gives 255.
            myConvert.CompositeSByte = sb;
            return myConvert.Byte0;
        }
        /// <summary>
        /// Converts an unsigned byte to a signed byte.
        /// </summary>
        /// <param name="b">Unsigned byte to be converted</param>
        public static sbyte ByteToSByte(byte b)
        {
            ConvertUnion myConvert = new ConvertUnion();

            // Reinterprets the bits, so 200 gives -56.
            myConvert.Byte0 = b;
            return myConvert.CompositeSByte;
        }
        /// <summary>
        /// Converts an byte array to unsigned integer VVO3(Big Endian).
        /// </summary>
        /// <param name="b">Byte array</param>
        public static long BytesToLongVVO3(byte[] b)
        {
            // The whole array length selects the width, as in BytesToLongVVO2.
            return BytesToLongVVO3(b, 0, b.Length, false);
        }
        /// <summary>
        /// Converts an byte array to unsigned integer with length of 6 Bytes(48Bit)  VVO3(Big Endian).
        /// </summary>
        /// <param name="b">Byte array</param>
        /// <param name="startOffset">Start offset</param>
        public static ulong BytesToULong48VVO3(byte[] b, int startOffset)
        {
            ConvertUnion myConvert = new ConvertUnion();

            // Needs six bytes from startOffset, otherwise returns 0. The six bytes fill the low 48
            // bits and the top two bytes stay zero: {0, 0, 0, 0, 0x01, 0x00} gives 256.
            if (5 + startOffset >= b.Length)
                return 0;

            myConvert.Byte5 = b[0 + startOffset];
            myConvert.Byte4 = b[1 + startOffset];
            myConvert.Byte3 = b[2 + startOffset];
            myConvert.Byte2 = b[3 + startOffset];
            myConvert.Byte1 = b[4 + startOffset];
            myConvert.Byte0 = b[5 + startOffset];

            return myConvert.CompositeULong;
        }
        /// <summary>
        /// Converts an byte array to unsigned integer VVO3(Big Endian).
        /// </summary>
        /// <param name="b">Byte array</param>
        /// <param name="startOffset">Start offset</param>
        public static ushort BytesToUInt16VVO3(byte[] b, int startOffset)
        {
            // Returns 0 when fewer than two bytes remain after startOffset.
            return (ushort)BytesToLongVVO3(b, startOffset, 2, false);
        }
        /// <summary>
        /// Converts an byte array to Long VVO3(Big Endian)
        /// </summary>
        /// <param name="b">Byte array</param>
        /// <param name="startOffset">Start offset</param>
        /// <param name="len">Length of data to be converted</param>
        public static long BytesToLongVVO3(byte[] b, int startOffset, int len, bool signed)
        {
            ConvertUnion myConvert = new ConvertUnion();
            switch (len)
            {
                case 2:
                    // Short input returns 0 here instead of throwing.
                    if (1 + startOffset >= b.Length)
                        return 0;

                    myConvert.Byte1 = b[0 + startOffset];
                    myConvert.Byte0 = b[1 + startOffset];
                    // {0x80, 0x00} gives -32768 when signed and 32768 when unsigned.
                    if (signed)
                        return (short)myConvert.CompositeUShort;

                    return (ushort)myConvert.CompositeUShort;
                case 4:
                    if (3 + startOffset >= b.Length)
                        return 0;

                    myConvert.Byte3 = b[0 + startOffset];
                    myConvert.Byte2 = b[1 + startOffset];
                    myConvert.Byte1 = b[2 + startOffset];
                    myConvert.Byte0 = b[3 + startOffset];

                    if (signed)
                        return (int)myConvert.CompositeInt;

                    return (uint)myConvert.CompositeUint;
            }
            // Lengths other than 2 and 4 return 0.
            return (uint)myConvert.CompositeUint;
        }
        /// <summary>
        /// Converts an byte array to unsigned integer with length of 6 Bytes(48Bit)  VVO2(Little Endian).
        /// </summary>
        /// <param name="b">Byte array</param>
        /// <param name="startOffset">Start offset</param>
        public static ulong BytesToULong48VVO2(byte[] b, int startOffset)
        {
            ConvertUnion myConvert = new ConvertUnion();
            // Needs six bytes, otherwise returns 0. The first byte is least significant and the
            // top two bytes stay zero.
            if (5 + startOffset >= b.Length)
                return 0;

            myConvert.Byte0 = b[0 + startOffset];
            myConvert.Byte1 = b[1 + startOffset];
            myConvert.Byte2 = b[2 + startOffset];
            myConvert.Byte3 = b[3 + startOffset];
            myConvert.Byte4 = b[4 + startOffset];
            myConvert.Byte5 = b[5 + startOffset];

            return myConvert.CompositeULong;
        }
        /// <summary>
        /// Merges 4 bytes into a long value
        /// Assumed data format is VVO3(Big Endian)
        /// </summary>
        /// <param name="b0">Byte 0</param>
        /// <param name="b1">Byte 1</param>
        /// <param name="b2">Byte 2</param>
        /// <param name="b3">Byte 3</param>
        public static long MergeBytesToLongVVO3(byte b0, byte b1, byte b2, byte b3)
        {
            ConvertUnion myConvert = new ConvertUnion();

            // b0 is most significant: (0x00, 0x00, 0x01, 0x00) gives 256. The uint view keeps the
            // result non-negative.
            myConvert.Byte3 = b0;
            myConvert.Byte2 = b1;
            myConvert.Byte1 = b2;
            myConvert.Byte0 = b3;

            return myConvert.CompositeUint;
        }
        /// <summary>
        /// Converts an byte array to a float VVO3(Big Endian).
        /// </summary>
        /// <param name="b">Byte array</param>
        public static float BytesToFloatVVO3(byte[] b)
        {
            return BytesToFloatVVO3(b, 0);
        }
        /// <summary>
        /// Converts an byte array to a float VVO3(Big Endian).
        /// </summary>
        /// <param name="b">Byte array containing data to be converted</param>
        /// <param name="startOffset">First byte to be converted in Byte array</param>
        public static float BytesToFloatVVO3(byte[] b, int startOffset)
        {
            ConvertUnion myConvert = new ConvertUnion();

            // Too few bytes return 0. Example: {0x3F, 0x80, 0x00, 0x00} gives 1.0f.
            if (3 + startOffset >= b.Length)
                return 0;

            myConvert.Byte3 = b[0 + startOffset];
            myConvert.Byte2 = b[1 + startOffset];
            myConvert.Byte1 = b[2 + startOffset];
            myConvert.Byte0 = b[3 + startOffset];

            return myConvert.FloatValue;
        }
        /// <summary>
        /// Converts a string to reversed string.
        /// </summary>
        /// <param name="state">State</param>
        public static string ReverseString(string state)
        {
            string reverseString = "";

            // Reverses UTF-16 chars one by one, so a surrogate pair ends up with its halves
            // swapped.
            for (int i = state.Length - 1; i >= 0; i--)
            {
                reverseString += state.Substring(i, 1);
            }
            return reverseString;
        }
        /// <summary>
        /// Copy a portion of a byte array.
        /// </summary>
        /// <param name="src">source</param>
        /// <param name="start">start</param>
        /// <param name="length">length</param>
        public static byte[] Copy(byte[] src, int start, int length)
        {
            // Always length bytes; positions past the end of src stay zero. A negative start
            // throws.
            byte[] dest = new byte[length];

            for (int i = 0; i < length; i++)
            {
                if ((i + start) >= src.Length)
                    break;

                dest[i] = src[i + start];
            }
            return dest;
        }
        /// <summary>
        /// Copy a portion of a byte array.
        /// </summary>
        /// <param name="src">source</param>
        /// <param name="start">start</param>
        public static byte[] Copy(byte[] src, int start)
        {
            // A start at or past the end gives an empty array; otherwise the result is the rest of
            // src from start.
            if (start >= src.Length)
                return new byte[0];

            byte[] dest = new byte[src.Length - start];

            for (int i = 0; i < dest.Length; i++)
            {
                if ((i + start) >= src.Length)
                    break;

                dest[i] = src[i + start];
            }
            return dest;
        }
    }
}
