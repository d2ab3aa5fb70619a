using System;
using System.Globalization;

namespace RALTAREL.Util
{
    /// <summary>
    /// Conversão e formatação de números.
    /// </summary>
    public struct Numbers
    {
        #region FIELD
        /// <summary>
        /// Definição do formato dos números.
        /// </summary>
        public static NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;
        #endregion

        #region METHOD

        /// <summary>
        /// All conversions use en-US rules whatever the device culture is: "." is the decimal
        /// separator and "," groups thousands, so "1.5" gives 1.5.
        /// </summary>
        public static float ToSingle(object value)
        {
            return Convert.ToSingle(value, nfi);
        }
        public static double ToDouble(object value)
        {
            return Convert.ToDouble(value, nfi);
        }
        public static decimal ToDecimal(object value)
        {
            return Convert.ToDecimal(value, nfi);
        }
        public static string ToString(object value)
        {
            return Convert.ToString(value, nfi);
        }

        /// <summary>
        /// Retorna uma string que representa o formato de um número. 
        /// Ex. Numbers.GetStringFormat(2) ->0.00
        /// </summary>
        /// <param name="decimals"></param>
        /// <returns></returns>
        public static string GetStringFormat(int decimals)
        {
            // With decimals 0 the result is "0.". A negative count throws from the string
            // constructor.
            string format = "0.";

            string decs = new string('0', decimals);

            return format + decs;
        }
        #region GetStringFormatPrice
        /// <summary>
        /// Retorna uma string que representa o formato de um preço. 
        /// Ex. Numbers.GetStringFormatPrice() ->#,0.00
        /// </summary>
        public static string GetStringFormatPrice()
        {
            // Formatting 1234.5 with an en-US provider gives "1,234.50". The separators come from
            // the provider used at the call.
            string format = "#,0.";

            string decs = new string('0', 2);

            return format + decs;
        }
        #endregion


        #region GetStringFormatQtd
        /// <summary>
        /// Retorna uma string que representa o formato da quantidade. 
        /// Ex. Numbers.GetStringFormatQtd() ->0.000
        /// </summary>
        public static string GetStringFormatQtd()
        {
            // Three fixed decimals, so 2.5 is shown as "2.500".
            string format = "0.";

            string decs = new string('0', 3);

            return format + decs;
        }
        #endregion
        #endregion
    }
}
