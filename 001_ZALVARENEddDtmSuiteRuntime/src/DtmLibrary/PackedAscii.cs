using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Handles the conversion from ascii to packed ascii and back.
    /// </summary>
    public class PackedAscii
    {
        /// <summary>
        /// The four bytes overlay the 32-bit UL, so bit shifts on UL move data across the bytes.
        /// Byte3 is the most significant byte only on little-endian hardware.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        private struct ConvertUnion
        {
            [FieldOffset(0)]
            public byte Byte0;
            [FieldOffset(1)]
            public byte Byte1;
            [FieldOffset(2)]
            public byte Byte2;
            [FieldOffset(3)]
            public byte Byte3;
            [FieldOffset(0)]
            public uint UL;
        };

        /// <summary>
        /// Initializes the converter class.
        /// </summary>
        public PackedAscii()
        {

        }

        /// <summary>
        /// Je 3 Byte werden in 4 ASCII-Zeichen konvertiert.
        /// Restliche Bytes werden ignoriert.
        /// </summary>
        /// <param name="pck">Array mit allen Byte die in ASCII umgewandelt werden sollen.</param>
        /// <returns></returns>
        static public string PackedAsciiToAscii(byte[] pck)
        {
            int Inx = 0;
            ConvertUnion UN;

            if (pck == null)
                return ("");

            if (pck.Length < 3)
                return ("");

            string Ascii = "";

            do
            {
                // big endian (moto)

                UN = new ConvertUnion();
                // Three input bytes go into the top 24 bits in big-endian order; the low byte is
                // zero.
                UN.Byte3 = pck[Inx++];
                UN.Byte2 = pck[Inx++];
                UN.Byte1 = pck[Inx++];
                UN.Byte0 = 0;

                // The shift right by 2 puts the first 6-bit character in bits 0..5 of Byte3. Each
                // shift left by 6 then brings the next one there.
                UN.UL >>= 2;
                for (int i = 0; i < 4; i++)
                {
                    byte zeichen = UN.Byte3;
                    zeichen &= 0x3f;   // just 6 bit from the 8 bit
                    // A 6-bit code with bit 0x20 clear is mapped to 0x40..0x5F; with it set, to
                    // 0x20..0x3F. Example: 0x01 gives 'A', 0x20 gives space.
                    if ((zeichen & 0x20) == 0)
                    {
                        zeichen |= 64;
                    }
                    Ascii += ((char)zeichen).ToString();

                    UN.UL <<= 6;
                }
            } while (Inx + 2 < pck.Length);

            return (Ascii);
        }

        /// <summary>
        /// Converts an ascii string with exactly trimAsciiLen to a packed ascii array.
        /// If the string is shorter, the end is filled with whitespaces.
        /// If the string is longer, the end is truncated.
        /// Technical words in the packed ascii array are formated as big endian.
        /// </summary>
        /// <param name="ascii">Ascii string with exactly trimAsciiLen</param>
        /// <param name="trimAsciiLen">Number of chars of the ascii string.</param>
        /// <returns>Packed ascii array.</returns>
        public static byte[] AsciiToPackedAscii(string ascii, int trimAsciiLen)
        {
            // Throws if ascii is null; the result always holds trimAsciiLen characters before
            // packing.
            if (ascii.Length > trimAsciiLen)
            {
                ascii = ascii.Substring(0, trimAsciiLen);
            }
            else if (ascii.Length < trimAsciiLen)
            {
                ascii = ascii.PadRight(trimAsciiLen, ' ');
            }
            return (AsciiToPackedAscii(ascii));
        }

        /// <summary>
        /// Konvertiert einen ASCII-String in die entsprechende Anzahl an Bytes eines Packed-Ascii-Arrays.
        /// Grundsätzlich werden aus 4 ASCII-Zeichen 3 Bytes konvertiert und umgekehrt. Fehlen am Ende des Strings
        /// ASCII-Zeichen, so werden Leerzeichen angehängt, um dann 3 Bytes aus den 4 ASCII-Zeichen zu erzeugen
        /// </summary>
        /// <param name="ascii">String der konvertiert werden soll</param>
        /// <returns>Das Ergebnis der Umwandlung, ein Byte-Array</returns>
        static public byte[] AsciiToPackedAscii(string ascii)
        {
            // Upper case is needed because only the low 6 bits are kept, which would turn lower
            // case letters into other codes.
            ascii = ascii.ToUpper();

            int mod = ascii.Length % 4;
            if (mod > 0)
            {
                // Padding with spaces to a multiple of 4 gives 3 bytes per 4 characters. Example:
                // 5 characters become 8, so 6 bytes.
                ascii += new string(' ', 4 - mod);
            }

            char[] chars = new char[ascii.Length];
            ascii.CopyTo(0, chars, 0, ascii.Length);

            // 
            // Ascii must be in characters from 0 .. 63 (0x3F)
            // 
            ArrayList packedArrayList = new ArrayList();
            int Inx = 0;
            ConvertUnion UN;

            // An empty string still runs this loop once and reads chars[0], so it throws.
            do
            {
                UN = new ConvertUnion();

                for (int outterLoop = 0; outterLoop < 4; outterLoop++)
                {
                    chars[Inx] &= (char)0x3F;
                    UN.Byte0 |= (byte)chars[Inx++];
                    // After 4 characters the last shift leaves them in bits 6..29. The final shift
                    // by 2 moves them to bits 8..31, so Byte3, Byte2 and Byte1 hold the 3 packed
                    // bytes.
                    UN.UL <<= 6;
                }
                UN.UL <<= 2;

                packedArrayList.Add(UN.Byte3);
                packedArrayList.Add(UN.Byte2);
                packedArrayList.Add(UN.Byte1);
            } while (Inx + 3 < chars.Length);

            byte[] packed = new byte[packedArrayList.Count];
            packedArrayList.CopyTo(packed);

            return (packed);
        }
    }
}
