/*
 * Formats a numeric document type, with an optional document number, as a short text code. Bits 10
 * to 14 give the category, which picks a letter from a 16-entry table, and a negative type
 * lowercases that letter. The low 10 bits give the series, written as at least three digits.
 * Example: type 2053 with number 17 gives the letter at index 2 followed by "005/17"; type 0 gives
 * an empty string.
 */
using System;
using System.Text;
using TI_PDA.Util;

namespace TI_PDA.Util
{
    public static class Code
    {
        public static string DocID(short tpDoc, int nrDoc)
        {
            char[] documCh = { 'E', '?', 'S', '?', 'V', '?', 'R', '?', 'F', '?', 'C', '?', '?', '?', '?', '?' };
            uint t = (uint)(tpDoc & 1023);
            System.Text.StringBuilder res = new System.Text.StringBuilder();
            if (0 != tpDoc)
            {
                char c = documCh[MyUtil.GetCategDoc((uint)(tpDoc & 32767))];
                if (tpDoc < 0)
                {
                    c = Char.ToLower(c);
                }
                res.AppendFormat("{0}{1:000}", c, t);
                if (nrDoc != 0)
                {
                    res.AppendFormat("/{0}", nrDoc);
                }
            }
            return res.ToString();
        }

        public static string DocID(short tpDoc)
        {
            return DocID(tpDoc, 0);
        }
    }
}
