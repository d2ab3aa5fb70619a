/*
 * Builds a UnL table object; the article overload reads the article's AI_Art and sets it as both
 * bounds of the AI_Art key range.
 */
using RALTAREL.DB;
using RALTAREL.Table;
using RALTAREL.Util;

namespace RALTAREL.Docum
{
    public class CUniLogistica : UnL
    {
        #region Constructors

        public CUniLogistica(IDatabase db)
            : base(db)
        {
        }


        public CUniLogistica(IDatabase db, CArtigo art)
            : base(db)
        {
            long aiart = art.RecordLocal.AI_Art;
            SetKeyArt(aiart,aiart);
        }

        #endregion Constructors
    }
}
