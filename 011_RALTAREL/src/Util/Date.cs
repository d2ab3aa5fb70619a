using System;
using System.Globalization;

namespace RALTAREL.Util
{
    /// <summary>
    /// Classe de suporte as operações com datas.
    /// </summary>
    public class Date
    {

        /// <summary>
        /// Formatos que podem ser lidos na conversão.
        /// </summary>
        public static String[] AllowableFormats = new string[] { "yyyyMMdd", "yyyy-MM-dd", "yyyy/MM/dd", "ddMMyyyy", "dd-MM-yyyy", "dd/MM/yyyy" };

        /// <summary>
        /// Formatos de string suportados pelas operações nesta classe.
        /// </summary>
        public static class Format
        {
            /// <summary>
            /// Eight zeros, the same width as a yyyyMMdd date.
            /// </summary>
            public const String DATE_MASK = "00000000";
            /// <summary>
            /// A fixed pt-PT culture, so parsing does not depend on the regional settings of the
            /// device.
            /// </summary>
            public static IFormatProvider FormatProvider = new CultureInfo("pt-PT");

            /// <summary>
            /// The names stand for the separators: _ means '-', Z means '/', and no marker means no
            /// separator. FmtToString maps each value to its format string.
            /// </summary>
            public enum Fmt
            {
                yyyyMMdd, 
                yyyy_MM_dd, 
                yyyyZMMZdd, 
                ddMMyyyy, 
                dd_MM_yyyy, 
                ddZMMZyyyy
            }
        }

        /// <summary>
        /// Converte os inteiros correspondentes ao ano, mês e dia para um valor representativo de uma data (para impressão maioritariamente).
        /// </summary>
        /// <param name="year">Inteiro representativo do ano</param>
        /// <param name="month">Inteiro representativo do mês</param>
        /// <param name="day">Inteiro representativo do dia</param>
        /// <returns>Data codificada como inteiro.</returns>
        public static long ToLong(int year, int month, int day)
        {
            // Packs a date as yyyymmdd. For example, 2024, 3 and 7 give 20240307. The parts are
            // not checked, so a month or day of 100 or more spills into the next field. The
            // arithmetic is done in int and can overflow before it is widened to long.
            return (year * 10000) + (month * 100) + day;
        }

        /// <summary>
        /// Obtem dos system settings a data presente em formato long (yyyymmdd)
        /// </summary>
        private long GetCurrentDate()
        {
            // The yyyyMMdd format yields only digits, so the result parses as a number of the same
            // form that ToLong produces.
            return Convert.ToInt64(System.DateTime.Now.ToString(Format.Fmt.yyyyMMdd.FmtToString()));
        }
    }

    /// <summary>
    /// Metodos de extensão para tratar as datas
    /// </summary>
    public static class DateExtention
    {
        /// <summary>
        /// Método de extensão (obtem a string a partir do enum do formato de data).
        /// </summary>
        /// <param name="fmt">Enum.</param>
        /// <returns>String de formatação.</returns>
        public static String FmtToString(this Date.Format.Fmt fmt)
        {
            switch (fmt)
            {
                case Date.Format.Fmt.yyyyMMdd:
                    return "yyyyMMdd";
                case Date.Format.Fmt.yyyy_MM_dd:
                    return "yyyy-MM-dd";
                case Date.Format.Fmt.yyyyZMMZdd:
                    return "yyyy/MM/dd";
                case Date.Format.Fmt.ddMMyyyy:
                    return "ddMMyyyy";
                case Date.Format.Fmt.dd_MM_yyyy:
                    return "dd-MM-yyyy";
                case Date.Format.Fmt.ddZMMZyyyy:
                    return "dd/MM/yyyy";
            }
            // Reached only for values that are not defined in Fmt.
            return null;
        }
    }
}
