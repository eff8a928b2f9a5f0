namespace YAXLib
{
    #region [ Using Directives ]

    using System;
    using System.Globalization;

    #endregion

    /// <summary>
    /// Some static methods to facilitate the reading and writing process of primitive types (e.g. signed and unsigned integers)
    /// </summary>
    public static class PrimitiveValuesUtils
    {
        /// <summary>
        /// Writes an unsigned integer value
        /// </summary>
        /// <param name="value">The value to be written.</param>
        /// <param name="isHex">Indicates whether to write it as a hex value 
        /// (starting with '0x' followed by the 16-based representation of it)</param>
        /// <returning>the written string</returning>
        public static object WriteValue_Unsigned(ulong value, bool isHex)
        {
            // Non-hex values are returned as the boxed ulong rather than a string. Hex output uses
            // lowercase digits, e.g. 255 becomes "0xff".
            if (!isHex)

                return value;
            else
                return string.Format("0x{0}", value.ToString("x"));
        }

        /// <summary>
        /// Reads an unsigned integer value 
        /// </summary>
        /// <param name="value">The value to be read.</param>
        /// <returns>the read value</returns>
        public static object ReadValue_Unsigned(string value)
        {
            if (value == null)
                return value;

            if (value.Length == 0)
                return value;

            // Only a lowercase "0x" prefix marks hex. "0X1F" or plain "31" is returned unchanged.
            if (value.Length < 2 || value[1] != 'x' || value[0] != '0')
                return value;

            // The hex digits are returned as a decimal string, e.g. "0xff" gives "255". Parse
            // throws on non-hex digits or values above ulong range.
            return ulong.Parse(value.Split('x')[1], NumberStyles.HexNumber).ToString();
        }

        /// <summary>
        /// Writes a signed integer value
        /// </summary>
        /// <param name="value">The value to be written.</param>
        /// <param name="isHex">Indicates whether to write it as a hex value 
        /// (starting with '0x' followed by the 16-based representation of it)</param>
        /// <returning>the written string</returning>
        public static object WriteValue_Signed(long value, bool isHex)
        {
            // A negative value is written in two's complement, e.g. -1 becomes
            // "0xffffffffffffffff".
            if (!isHex)
                return value;
            else
                return string.Format("0x{0}", value.ToString("x"));
        }

        /// <summary>
        /// Reads a signed integer value 
        /// </summary>
        /// <param name="value">The value to be read.</param>
        /// <returns>the read value</returns>
        public static object ReadValue_Signed(string value)
        {
            if (value == null)
                return value;

            if (value.Length == 0)
                return value;

            if (value.Length < 2 || value[1] != 'x' || value[0] != '0')
                return value;

            // HexNumber parsing of long reads 16-digit two's-complement text back as negative, so
            // "0xffffffffffffffff" gives "-1".
            return long.Parse(value.Split('x')[1], NumberStyles.HexNumber).ToString();
        }
    }
}
