using System;

namespace CyroTix.Util
{
    public static class Convert
    {
        /// <summary>
        /// Converte uma byte[] em string hexadecimal
        /// </summary>
        /// <param name="buff">byte[]</param>
        /// <param name="toUpper">tudo maiusculas</param>
        /// <returns>string hexadecimal</returns>
        public static string BinaryToStringHexa(byte[] buff, bool toUpper)
        {
            // Example: {0x0A, 0xFF} gives "0AFF", or "0aff" when toUpper is false.
            string text = BitConverter.ToString(buff).Replace("-", "");
            if (toUpper == false) return text.ToLower();
            return text.ToUpper();
        }
        /// <summary>
        /// Converte uma string hexadecimal em byte[]
        /// </summary>
        /// <param name="hexaString">string hexadecimal</param>
        /// <returns>byte[]</returns>
        public static byte[] StringHexaToBinary(string hexaString)
        {
            if (string.IsNullOrEmpty(hexaString)) throw new ArgumentNullException("hexaString");

            int strLength = hexaString.Length;
            // Pairs are taken from the end, so with odd length the first character is ignored.
            // Example: "ABC" gives {0xBC}.
            int byteStored = strLength / 2;
            if (byteStored <= 0)
                throw new ArgumentNullException("hexaString", "Invalid hexadecimal string.");

            byte[] array = new byte[byteStored];
            // The array is filled from the last byte back to the first.
            for (; --byteStored >= 0; )
            {
                char lsb_char = hexaString[--strLength];
                char msb_char = hexaString[--strLength];
                array[byteStored] = (byte)(
                                (SimpleCharHexaToByte(msb_char) << 4)
                                | SimpleCharHexaToByte(lsb_char)
                                          );
            }
            return array;
        }
        public static void ToDbPrct(ref short prct)
        {
            // Values under 100 in magnitude are taken as whole percent and scaled by 100. Example:
            // 15 becomes 1500, while 150 is kept. The largest scaled value, 9900, fits a short.
            prct = Math.Abs(prct) < 100 ? prct = (short)(prct * 100) : prct;
        }
        #region Metodos Auxiliares
        private static int SimpleCharHexaToByte(char c)
        {
            int res = 0;
            // Any character that is not a hex digit yields 0, with no error.
            if (c >= '0' && c <= '9') res = c - '0';
            else if (c >= 'a' && c <= 'f') res = (c - 'a' + 10);
            else if (c >= 'A' && c <= 'F') res = (c - 'A' + 10);
            return res;
        }
        #endregion

        #region Distance
        /// <summary>
        /// Converter kilometers em miles.
        /// </summary>
        /// <param name="kilometers">Kilometros</param>
        /// <returns>Miles</returns>
        public static double KilometersToMiles(double kilometers)
        {
            // one Kilometer is 0.621371192 Miles
            // one Mile is 1.609344 Kilometers
            return kilometers * 0.621371192; 
        }

        /// <summary>
        /// Converter Miles em Kilometros.
        /// </summary>
        /// <param name="miles">Miles</param>
        /// <returns>Kilometros</returns>
        public static double MilesToKilometers(double miles)
        {
            // one Mile is 1.609344 Kilometers
            // one Kilometer is 0.621371192 Miles
            return miles * 1.609344;
        }

        /// <summary>
        /// Converter angulo em graus para radianos.
        /// </summary>
        /// <param name="value">Angulo em Graus</param>
        /// <returns>Angulo em Radianos</returns>
        public static double DegreeToRadians(double value)
        {
            double result = 0;

            // Convert to radians:
            // 2(pi) radians = 360 degrees
            result = Math.PI * value / 180.0;

            return result;
        }
        #endregion
    }
}
