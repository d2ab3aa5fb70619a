/*
 * Parses codes in the layout written by Code.DocID back into a document type and number. The first
 * letter, with case ignored, is looked up in the same table to get the category, and characters 1
 * to 3 give the series. When a slash is present, the number is read from position 5 onward. An
 * empty string or an unknown letter returns 0, with number 0.
 */
using System;

namespace TI_PDA.Util
{
    public static class Decode
    {
        public static short DocumEx(string s, ref int nrDoc)
        {
            short res = 0;
            nrDoc = 0;
            if (s.Length != 0)
            {
                char[] documCh = { 'E', '?', 'S', '?', 'V', '?', 'R', '?', 'F', '?', 'C', '?', '?', '?', '?', '?' };
                char i = '\0';
                char c = Char.ToUpper(s[0]);
                for (i = '\0'; i < 16 && documCh[i] != c; i++) { }
                if (i < 16)
                {
                    res = (short)MyUtil.MakeTipoDoc(i, (uint)Convert.ToInt32(s.Substring(1, 3)));
                    if (s.Contains("/"))
                    {
                        nrDoc = Convert.ToInt32(s.Substring(5));
                    }
                }
            }
            return res;
        }

        public static short DocumEx(string s)
        {
            int doc = 0;
            return DocumEx(s, ref doc);
        }
    }
}
