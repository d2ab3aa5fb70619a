/*
 * Narrows ArtAgrRecSet to a set of constructors. By default it opens TBL_StkAgr on index
 * PK_TBL_StkAgr with no key range, updatable, scrollable and sensitive, while the query form
 * forwards the SQL and parameters unchanged.
 */
using System.Data.SqlServerCe;

using RALTAREL.BD;
using RALTAREL.BD.TBL;

namespace RALTAREL.Docum
{
    public class CArtigoAgr : ArtAgrRecSet
    {
        #region ------------- Class Methods --------------
        /// <summary>
        /// CArtigo creates it this way and then restricts it with SetKeyAIArt to a single AI_Art
        /// value.
        /// </summary>
        public CArtigoAgr(DBObj db)
            : this(db, "PK_TBL_StkAgr", null, null)
        {
        }


        public CArtigoAgr(DBObj db, string indexname, object[] start, object[] end)
            : this(db, indexname, start, end, ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive)
        {
        }

        public CArtigoAgr(DBObj db, string indexname, object[] start, object[] end, ResultSetOptions opt)
            : base(db, indexname, start, end, opt)
        {
        }

        public CArtigoAgr(string qry, DBObj db, params SqlCeParameter[] parameters)
            : base(qry, db, parameters)
        {
        }
        #endregion
    }
}
