/*
 * Static helpers that turn hex text into bytes and back, scale a percentage for storage, and
 * convert distances and angles. Each method stands alone and keeps no state.
 */
using System;

namespace CyroTix.Util {
    public static class Convert {

        #region String Hexa to Binary & Binary to String Hexa
        public static String BinaryToStringHexa(byte[] buff, bool toUpper) {
            // BitConverter separates the byte pairs with dashes, so {0x0A,0xFF} gives "0A-FF".
            // Removing the dashes gives "0AFF", and then the requested case is applied.
            string hex = System.BitConverter.ToString(buff).Replace("-", "");
            return toUpper ? hex.ToUpper() : hex.ToLower();
        }       

        public static byte[] StringHexaToBinary(String hexaString) {
            if (string.IsNullOrEmpty(hexaString))
                throw new ArgumentNullException("hexaString");
            int indice;
            int tam;
            int high;
            int low;
            byte[] buff;

            // indice walks backward from the end of the string while tam counts the bytes still to
            // fill. A one-character string gives tam 0 and throws.
            indice = tam = hexaString.Length;
            tam /= 2;
            if (tam <= 0)
                throw new ArgumentNullException("hexaString", "Invalid hexadecimal string.");
            buff = new byte[tam];
            for (; tam-- > 0; ) {
                low = hexaString[--indice];
                high = hexaString[--indice];
                // Each pair becomes high*16+low, so "a1" gives 10*16+1 = 161. Characters outside
                // 0-9, a-f and A-F count as 0.
                buff[tam] = (byte)(((high >= '0' && high <= '9') ? (high - '0') :
                    (high >= 'a' && high <= 'f') ? (high - 'a' + 10) : (high >= 'A' && high <= 'F') ? (high - 'A' + 10) : 0) * 16 +
                    ((low >= '0' && low <= '9') ? (low - '0') : (low >= 'a' && low <= 'f') ? (low - 'a' + 10) :
                    (low >= 'A' && low <= 'F') ? (low - 'A' + 10) : 0));
            }
            return buff;
        }
        #endregion

        #region Disc. value to database value


        /// <summary>
        /// Ao converter, percentagens são arrendondadas ás centécimas
        /// por exemplo:
        /// 90 = 90.00% (9000)
        /// 159 = 1.59% (159)
        /// </summary>
        /// <param name="prct"></param>
        public static void ToDbPrct(ref short prct) {
            // Magnitudes below 100 are scaled by 100, so 90 becomes 9000 and -5 becomes -500.
            // Values of 100 and above pass unchanged, so 159 stays 159. The largest scaled value
            // is 99, which gives 9900 and fits in a short.
            prct = Math.Abs(prct) < 100 ? prct *= 100 : prct;
        }
        #endregion

        #region Distance Convertion & Direction
        public static double KilometersToMiles(double kilometers) {
            return kilometers * 0.621371192;
        }

        public static double MilesToKilometers(double miles) {
            return miles * 1.609344;
        }

        public static double DegreeToRadians(double value) {
            return Math.PI * value / 180.0;
        }
        #endregion
    }
}
