using System.Data.SqlServerCe;

using RALTAREL.BD;
using RALTAREL.BD.TBL;

namespace RALTAREL.Docum
{
    /// <summary>
    /// Article cursor that also keeps child cursors, opened on demand, for the current article's
    /// grouping rows and logistic units. They are closed whenever this cursor reads another row or
    /// is disposed.
    /// </summary>
    public class CArtigo : ArtRecSet
    {
        #region ------------- Private Members -------------
        private CArtigoAgr m_HndArtigoAgr;
        private CUniLogistica m_HndUniL;
        #endregion

        #region ------------- Public Properties ------------
        public CArtigoAgr HndAgr
        {
            get
            {
                return m_HndArtigoAgr;
            }
            private set
            {
                m_HndArtigoAgr = value;
            }
        }

        public CUniLogistica HndUniL
        {
            get
            {
                return m_HndUniL;
            }
            private set
            {
                m_HndUniL = value;
            }
        }        
        #endregion

        #region ------------- Class Methods -------------
        public CArtigo(DBObj db)
            : this(db, "PK_TBL_Art", null, null)
        {
        }


        public CArtigo(DBObj db, string indexname)
            : this(db, indexname, null, null)
        {
        }

        public CArtigo(DBObj db, string indexname, object[] start, object[] end)
            : this(db, indexname, start, end, ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive)
        {
        }

        public CArtigo(DBObj db, string indexname, object[] start, object[] end, ResultSetOptions opt)
            : base(db, indexname, start, end, opt)
        {
        }

        public CArtigo(string qry, DBObj db, params SqlCeParameter[] parameters)
            : base(qry, db, parameters)
        {
        }
        #endregion

        #region --------- Class Methods ------------
        /// <summary>
        /// Adquire um cursor sobre a tabela TBL_StkAgr se esta ainda não tiver sido hadquirido e válido.
        /// IMPORTANTE: o cursor só é válido até a travessia do cursor. Ex. Read() ou MoveFirst() 
        /// </summary>
        /// <returns>Retorna a referência do cursor adquirido.</returns>
        public CArtigoAgr GetCHndCArtigoAgr()
        {
            // Requires a current record with AI_Art above 0.
            System.Diagnostics.Trace.Assert(m_record != null && m_record.AI_Art > 0, "CDocumento.GetCHndCArtigoAgr: O cursor não está posicionado em nenhum registo.");

            // Opened once per article, with both range ends set to the current AI_Art.
            if (m_HndArtigoAgr == null)
            {
                m_HndArtigoAgr = new CArtigoAgr(m_db);
                m_HndArtigoAgr.SetKeyAIArt(m_record.AI_Art, m_record.AI_Art);
            }
            // Each call advances the child cursor by one row. When no row is left the cursor is
            // closed, and null is returned.
            if (!m_HndArtigoAgr.Read())
                CloseHndArtigoAgr();
            return m_HndArtigoAgr;
        }

        /// <summary>
        /// Adquire um cursor sobre a tabela TBL_UnL se esta ainda não tiver sido hadquirido e válido.
        /// IMPORTANTE: o cursor só é válido até a travessia do cursor. Ex. Read() ou MoveFirst() 
        /// </summary>
        /// <returns>Retorna a referência do cursor adquirido.</returns>
        public CUniLogistica GetCHndCUnL()
        {
            System.Diagnostics.Trace.Assert(m_record != null && m_record.AI_Art > 0, "CDocumento.GetCHndCUnL: O cursor não está posicionado em nenhum registo.");
            if (m_HndUniL == null)
            {
                m_HndUniL = new CUniLogistica(m_db);
                m_HndUniL.SetKeyAIArt(m_record.AI_Art, m_record.AI_Art);
            }
            if (!m_HndUniL.Read())
                CloseHndUnL();
            return m_HndUniL;
        }

        protected override void Dispose(bool disposing)
        {
            // Child cursors are closed before the base cursor is released.
            CloseHndArtigoAgr();
            CloseHndUnL();
            base.Dispose(disposing);
        }

        void CloseHndArtigoAgr()
        {
            if (m_HndArtigoAgr != null && !m_HndArtigoAgr.IsDisposed)
            {
                m_HndArtigoAgr.Dispose();
                m_HndArtigoAgr = null;
            }
        }

        void CloseHndUnL()
        {
            if (m_HndUniL != null && !m_HndUniL.IsDisposed)
            {
                m_HndUniL.Dispose();
                m_HndUniL = null;
            }
        }
        #endregion

        protected override void OnAfterRead()
        {
            // Closing here drops cursors bound to the previous article, so the next Get call opens
            // them for the new one.
            long id = m_record.AI_Art;
            CloseHndArtigoAgr();
            CloseHndUnL();
            base.OnAfterRead();
        }
    }
}
