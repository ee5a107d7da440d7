using System.Globalization;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// ShortArray is a helper class for converting hexstring to a short array.
    /// Additionally, there are some methods for converting values
    /// from and to normal variable types like string, char array, integers...
    /// To avoid import errors during conversions this class is implemented standalone.
    /// </summary>
    public class ShortArray
    {
        /// <summary>
        /// Stores the array passed to the constructor without copying it.
        /// </summary>
        private short[] data;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ShortArray()
        {
            data = new short[0];
        }
        /// <summary>
        /// Constructor to init short array from short array 
        /// </summary>
        /// <param name="data">short array</param>
        public ShortArray(short[] data)
        {
            this.data = data;
        }
        /// <summary>
        /// Constructor to init short array from hex string 
        /// </summary>
        /// <param name="hex">Hex string</param>
        public ShortArray(string hex)
        {
            this.StringValue = hex;
        }
        /// <summary>
        /// StringValue is a property for short array as a hexadecimal string.
        /// </summary>
        public string StringValue
        {
            get { return ShortToHex(this.data); }
            set { this.data = HexToShort(value); }
        }
        /// <summary>
        /// Converts a short array to hex representation.
        /// </summary>
        /// <param name="data">short data array containing data to be converted into a hex representation</param>
        public static string ShortToHex(short[] data)
        {
            string helpString = string.Empty;

            for (int i = 0; i < data.Length; i++)
            {
                // Four uppercase hex digits per value. A negative short prints as its 16-bit
                // pattern, e.g. -1 gives "FFFF".
                helpString += string.Format("{0:X4}", data[i]);
            }
            return helpString;
        }
        /// <summary>
        /// Converts a hex string to a short array.
        /// </summary>
        /// <param name="hex">Hex string</param>
        public static short[] HexToShort(string hex)
        {
            // Four hex characters per value, and a trailing group shorter than four is ignored. An
            // invalid group throws FormatException here; it is not replaced by 0.
            int iCount = hex.Length / 4;
            short[] data = new short[iCount];
            for (int i = 0; i < iCount; i++)
            {
                // Parsed as int and cast down, so "FFFF" becomes -1 and round-trips through
                // ShortToHex.
                data[i] = (short)int.Parse(hex.Substring(i * 4, 4), System.Globalization.NumberStyles.HexNumber
                                           , CultureInfo.InvariantCulture);
            }
            return data;
        }
    }
}
