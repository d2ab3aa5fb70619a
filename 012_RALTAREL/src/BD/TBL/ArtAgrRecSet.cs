using System.Data.SqlServerCe;
using RALTAREL.Util;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Implementação de métodos para a utilização de objectos do tipo SqlCeResultSet.
    /// Normalmente esta implemetação é suficiente para se passar a trabalhar com objectos DBRecSet
    /// sem alterar o código já escrito
    /// </summary>
    public class ArtAgrRecSet : TableRecordSetObj<ArtAgrRec>
    {
        #region ---------- Public Methods -------------
        public ArtAgrRecSet(DBObj db, string indexname)
          : this(db, indexname, null, null)
        { }

        /// <summary>
        /// Without an explicit option set the cursor opens updatable, scrollable and sensitive. The
        /// SetKey methods below use the same set.
        /// </summary>
        public ArtAgrRecSet(DBObj db, string indexname, object[] start, object[] end)
            : this(db, indexname, start, end, ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive)
        { }

        public ArtAgrRecSet(DBObj db, string indexname, object[] start, object[] end, ResultSetOptions opt)
            : base(db, "TBL_StkAgr", indexname, start, end, opt)
        { }

        /// <summary>
        /// Builds the set from query text and parameters instead of from a table index.
        /// </summary>
        public ArtAgrRecSet(string qry, DBObj db, params SqlCeParameter[] parameters)
            : base(db, qry, parameters)
        { }

        #region ---------- Defenições de Travessia de Indices ---------

        /// <summary>
        /// Definições de Travessia do Indice PK_TBL_StkAgr
        /// </summary>
        /// <param name="aiagrI"></param>
        /// <param name="aiagrF"></param>        
        virtual public void SetKeyAIAgr(long aiagrI, long aiagrF)
        {
            const ResultSetOptions opt = ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive;
            SetKey("PK_TBL_StkAgr", new object[] { aiagrI }, new object[] { aiagrF }, opt);
        }

        /// <summary>
        /// Definições de Travessia do Indice IX_AI_Art
        /// </summary>
        /// <param name="aiartI"></param>        
        /// <param name="aiartF"></param>        
        virtual public void SetKeyAIArt(long aiartI, long aiartF)
        {
            const ResultSetOptions opt = ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive;
            SetKey("IX_AI_Art", new object[] { aiartI }, new object[] { aiartF }, opt);
        }
        #endregion
        #endregion

        #region ---------- Class Methods -------------

        /// <summary>
        /// Returns a negative id for a new TBL_StkAgr row, one below the smallest AI_Agr already
        /// stored, so it never takes a positive value. Example: smallest 5 gives -1, smallest -3
        /// gives -4, smallest 0 gives -1.
        /// </summary>
        public long NextID()
        {
            string sql = string.Format("SELECT MIN({1}) M FROM {0};", "TBL_StkAgr", "AI_Agr");
            long min = m_db.ExecScalar<long>(sql);
            if (min <= 0)
                return min -= 1;
            else
                return -1;
        }

        protected override string GetErrorPT(int code)
        {
            return base.GetErrorPT(code); 
        }
        #endregion
    }
}
