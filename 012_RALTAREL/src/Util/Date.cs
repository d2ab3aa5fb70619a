/*
 * Builds dates as numbers laid out as yyyyMMdd and maps named format choices to the pattern
 * strings ToString expects. Date.Format holds the Fmt enumeration, whose alias names share the
 * values of six base layouts. DateExtention.FmtToString turns any Fmt value into its pattern
 * string.
 */
using System;
using System.Timers;
using RALTAREL.BD;
using RALTAREL.BD.TBL;

namespace RALTAREL.Util
{
	public class Date

	{

        /// <summary>
        /// Packs the parts into decimal digits as year*10000 + month*100 + day, so month 12 and day
        /// 31 contribute 1231. Month and day must stay below 100, or they overlap the neighbouring
        /// digits.
        /// </summary>
        public static long ToLong(int year, int month, int day)
        {
            return year * 10000 + month * 100 + day;
        }

		
		/// <summary>
		/// Devolve a data actual no formato yyyyMMdd
		/// </summary>
		/// <returns></returns>
		public long GetCurrentDate()
		{
			// Uses local time and, unlike ToLong, needs a Date instance.
			return Convert.ToInt64(DateTime.Now.ToString("yyyyMMdd"));
		}

        #region Format

		/// <summary>
		/// Formatos de data para conversão utilizando o método ToString
		/// </summary>
        public static class Format
        {
            public const string DATE_MASK = "00000000";

            /// <summary>
            /// Portuguese culture for parsing and formatting.
            /// </summary>
            public static IFormatProvider FormatProvider = new System.Globalization.CultureInfo("pt-PT");

            /// <summary>
            /// Aliases reuse the base values, so FmtToString needs cases for the six base layouts
            /// only.
            /// </summary>
            public enum Fmt { yyyyMMdd = 0, yyyy_MM_dd, yyyyZMMZdd, ddMMyyyy, dd_MM_yyyy, ddZMMZyyyy,
                // Nomes usados pelos ecrãs: a data numérica das tabelas e a data mostrada.
                YYYYMMDD = yyyyMMdd, AAAAMMDD = yyyyMMdd, Ymd = yyyyMMdd, DataCurtaAlt = yyyyMMdd, FMT_ONLYDATE_NOSYSTEM = yyyyMMdd, Year2Last = yyyyMMdd,
                DD_MM_YYYY = dd_MM_yyyy, Dmy = dd_MM_yyyy, DDMMMYYYY = dd_MM_yyyy, FMT_ONLYDATE = ddZMMZyyyy }

        }

        #endregion
    }

    public static class DateExtention
    {
        public static string FmtToString(this Date.Format.Fmt fmt)
        {
            switch (fmt)
            {
                case Date.Format.Fmt.yyyyMMdd: return "yyyyMMdd";
                case Date.Format.Fmt.yyyy_MM_dd: return "yyyy-MM-dd";
                case Date.Format.Fmt.yyyyZMMZdd: return "yyyy/MM/dd";
                case Date.Format.Fmt.ddMMyyyy: return "ddMMyyyy";
                case Date.Format.Fmt.dd_MM_yyyy: return "dd-MM-yyyy";
                case Date.Format.Fmt.ddZMMZyyyy: return "dd/MM/yyyy";
                // Values outside the six base layouts give null.
                default:
                    return null;
            }
        }
    }
}
