using System;

namespace QUAVADEX.Util
{
    /// <summary>
    /// Formas de extensão usadas pelo código: valor.RoundX(n), flags.GetBit(n) e data.ToLong() (data como número aaaaMMdd, a forma de DtDocum).
    /// </summary>
    public static class ConvertExtension
    {
        public static decimal RoundX(this decimal v, int arred)
        {
            return convert.RoundX(v, arred);
        }

        public static bool GetBit(this ushort v, ushort pos)
        {
            return MUtil.GetBit(v, pos);
        }

        public static long ToLong(this DateTime d)
        {
            return d.Year * 10000L + d.Month * 100 + d.Day;
        }
    }
}
