/*
 * Offers the same Decode and Code shapes as Docum, but as written Decode returns null for any
 * type, and Code returns 0 without reading the string or assigning nrDoc.
 */
using System;

namespace RALTAREL.Docum
{
    public static class DocumPoc
    {
        public static string Decode(UInt32 tpDoc,UInt64 nrDoc)
        {
            return null;
        }
        public static string Decode(UInt32 tpDoc)
        {
            return Decode(tpDoc, 0);
        }

        public static UInt32 Code(String tpdoc, ref UInt64 nrDoc)
        {
            UInt32 ret = 0;         
            return ret;
        }
        public static UInt32 Code(string s)
        {
            UInt64 dummy = 0;
            return Code(s, ref dummy);
        }
    }
}
