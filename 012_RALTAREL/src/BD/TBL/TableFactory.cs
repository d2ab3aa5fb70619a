/*
 * Builds or upgrades the database schema by running each table object's CreateTable or UpdateTable
 * in one fixed sequence against a shared DBObj. Every table is handled inside its own
 * BeginTransaction/EndTransaction pair. The sequence stops at the first table that reports
 * failure. A failure stores an error code and that table's own message, which GetLastError returns
 * afterwards through the language-dependent GetError.
 */
using System;

using System.Data.SqlServerCe;

using RALTAREL.Error;
using RALTAREL.Language;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// CLASS
    /// </summary>
    public class TableFactory : IError, ILanguage
    {
        #region MEMBERS
        /// <summary>
        /// One code serves both creation and update failures, and GetErrorPT maps it to the stored
        /// table message.
        /// </summary>
        private static class ErrCode { public const int TABLE_CREATE_FAIL = -10000; }
        /// <summary>
        /// Set only when a table reports failure and never reset, so a later successful Create or
        /// Update still leaves the earlier code in place.
        /// </summary>
        protected int m_status = 0;
        /// <summary>
        /// With the default NONE, GetError returns a fixed text instead of the table message; set
        /// Language to PT to read it.
        /// </summary>
        protected LANGUAGE m_language = LANGUAGE.NONE; // language of error messages
        protected string m_lastExceptionMessage = String.Empty;
        private DBObj m_db;
        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="db"></param>
        public TableFactory(DBObj db)
        {
            m_db = db;
        }
        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Tables are created in this order, and the method returns false at the first failure,
        /// leaving the later tables untried. Tables before the failing one have already gone
        /// through their own transaction.
        /// </summary>
        public bool Create()
        {
            /* TABELAS * RELACIONAMENTO *************************************************************************/
            if (CreateTable<Art>(new Art(m_db)) == false) { return false; }
            if (CreateTable<UnL>(new UnL(m_db)) == false) { return false; }
            if (CreateTable<TipoLista>(new TipoLista(m_db)) == false) { return false; }
            if (CreateTable<CDU>(new CDU(m_db)) == false) { return false; }
            if (CreateTable<MotivoReg>(new MotivoReg(m_db)) == false) { return false; }
            if (CreateTable<ArtAgr>(new ArtAgr(m_db)) == false) { return false; }
            /* FIM TABELAS * RELACIONAMENTO **********************************************************************/
            /* TABELAS MEIOS DE PAGAMENTO*************************************************************************/
            if (CreateTable<MExp>(new MExp(m_db)) == false) { return false; }
            if (CreateTable<CPag>(new CPag(m_db)) == false) { return false; }
            if (CreateTable<MPag>(new MPag(m_db)) == false) { return false; }
            if (CreateTable<MDescontos>(new MDescontos(m_db)) == false) { return false; }
            /* FIM TABELAS MEIOS DE PAGAMENTO*********************************************************************/
            /* TABELAS TIPOS DE DOC E MOVIMENTOS*************************************************************************/
            if (CreateTable<Terceiro>(new Terceiro(m_db)) == false) { return false; }
            if (CreateTable<Negociac>(new Negociac(m_db)) == false) { return false; }
            if (CreateTable<TpDocPoc>(new TpDocPoc(m_db)) == false) { return false; }
            if (CreateTable<TpDoc>(new TpDoc(m_db)) == false) { return false; }
            if (CreateTable<CtaLan>(new CtaLan(m_db)) == false) { return false; }
            if (CreateTable<DocFch>(new DocFch(m_db)) == false) { return false; }
            if (CreateTable<Lan>(new Lan(m_db)) == false) { return false; }
            if (CreateTable<LanAgr>(new LanAgr(m_db)) == false) { return false; }
            if (CreateTable<DocObs>(new DocObs(m_db)) == false) { return false; }
            if (CreateTable<Users>(new Users(m_db)) == false) { return false; }
            
            /* FIM TIPOS DE DOC E MOVIMENTOS*****************************************************************************/
            return true;
        }

        /// <summary>
        /// Runs the same sequence as Create but calls UpdateTable, with the same
        /// stop-at-first-failure rule.
        /// </summary>
        public bool Update()
        {
            /* TABELAS * RELACIONAMENTO *************************************************************************/

            if(UpdateTable<Art>(new Art(m_db)) == false) { return false; }
            if (UpdateTable<UnL>(new UnL(m_db)) == false) { return false; }
            if (UpdateTable<TipoLista>(new TipoLista(m_db)) == false) { return false; }
            if (UpdateTable<CDU>(new CDU(m_db)) == false) { return false; }
            if (UpdateTable<MotivoReg>(new MotivoReg(m_db)) == false) { return false; }
            if (UpdateTable<ArtAgr>(new ArtAgr(m_db)) == false) { return false; }
            /* FIM TABELAS * RELACIONAMENTO **********************************************************************/
            /* TABELAS MEIOS DE PAGAMENTO*************************************************************************/
            if (UpdateTable<MExp>(new MExp(m_db)) == false) { return false; }
            if (UpdateTable<CPag>(new CPag(m_db)) == false) { return false; }
            if (UpdateTable<MPag>(new MPag(m_db)) == false) { return false; }
            if (UpdateTable<MDescontos>(new MDescontos(m_db)) == false) { return false; }
            /* FIM TABELAS MEIOS DE PAGAMENTO*********************************************************************/
            /* TABELAS TIPOS DE DOC E MOVIMENTOS*************************************************************************/
            if (UpdateTable<Terceiro>(new Terceiro(m_db)) == false) { return false; }
            if (UpdateTable<Negociac>(new Negociac(m_db)) == false) { return false; }
            if (UpdateTable<TpDocPoc>(new TpDocPoc(m_db)) == false) { return false; }
            if (UpdateTable<TpDoc>(new TpDoc(m_db)) == false) { return false; }
            if (UpdateTable<CtaLan>(new CtaLan(m_db)) == false) { return false; }
            if (UpdateTable<DocFch>(new DocFch(m_db)) == false) { return false; }
            if (UpdateTable<Lan>(new Lan(m_db)) == false) { return false; }
            if (UpdateTable<LanAgr>(new LanAgr(m_db)) == false) { return false; }
            if (UpdateTable<DocObs>(new DocObs(m_db)) == false) { return false; }
            if (UpdateTable<Users>(new Users(m_db)) == false) { return false; }
            
            /* FIM TIPOS DE DOC E MOVIMENTOS*****************************************************************************/
            return true;
        }
        #endregion

        #region PRIVATE METHODS
        private bool CreateTable<T>( T t ) where T : TableObj
        {
            // b starts false so that, if CreateTable throws, EndTransaction still receives false
            // in the finally block.
            bool b = false;

            m_db.BeginTransaction();
            try
            {
                b = t.CreateTable();
                if (b == false)
                {
                    m_status = ErrCode.TABLE_CREATE_FAIL;
                    m_lastExceptionMessage = t.GetLastError();
                }
            }
            catch { throw; }
            finally
            {
                // The transaction is closed with the outcome on every path. An exception is
                // rethrown unchanged and sets neither m_status nor the message.
                m_db.EndTransaction( b );
            }
            return b;
        }

        private bool UpdateTable<T>(T t) where T : TableObj
        {
            bool b = false;
            m_db.BeginTransaction();
            try
            {
                // Same transaction pattern as CreateTable. A failed update is recorded under the
                // create-failure code, with the table's own message.
                b = t.UpdateTable();
                if (b == false)
                {
                    m_status = ErrCode.TABLE_CREATE_FAIL;
                    m_lastExceptionMessage = t.GetLastError();
                }
            }
            catch { throw; }
            finally
            {
                m_db.EndTransaction(b);
            }
            return b;
        }
        #endregion

        #region IError Members

        /// <summary>
        /// Only PT produces messages. Any other language returns a fixed text whatever the code.
        /// </summary>
        public string GetError(int code)
        {
            LANGUAGE lang = this.Language;
            if (lang == LANGUAGE.PT)
            {
                return GetErrorPT(code);
            }
            return "TableFactory.GetError:IDIOMA NAO DEFINIDO";
        }

        protected virtual string GetErrorPT( int code )
        {
            // Code 0, as when no table has failed, matches no case and yields the generic
            // undefined-code text.
            switch (code)
            {
                case ErrCode.TABLE_CREATE_FAIL:    
                    return this.m_lastExceptionMessage;                    
            }
            return "TableFactory.GetErrorPT:Código de erro não definido.";
        }
        #endregion

        #region ILanguage Members

        public string GetLastError()
        {
            // Combines the stored code with GetError, so the result depends on the Language value
            // at call time.
            return this.GetError(this.GetLastErrorCode());
        }

        public int GetLastErrorCode()
        {
            return m_status;
        }
        public LANGUAGE Language
        {
            get
            {
                return this.m_language;
            }

            set
            {
                m_language = value;
            }
        }


        #endregion
    }
}
