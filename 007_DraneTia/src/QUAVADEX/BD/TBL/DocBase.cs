/*
 * Wraps one SQL Server Compact table or query in a single scrollable result set, so subclasses can
 * open it through an index or a query, move across rows, seek by key, insert and update. Each Load
 * drops the previous result set and binds fresh NewRecord and UpdateRecord helpers to the new one.
 * Subclasses wrap those helpers in typed records, so Load must run before any navigation or write.
 * Failures are mostly reported through ErrMsg, ErrCode and a null or false return rather than an
 * exception.
 */
using System;
using System.Data.SqlServerCe;
using System.Diagnostics;
using QUAVADEX.Util;

namespace QUAVADEX.BD.TBL
{
    public abstract class DocBase : Disposable, IError
    {
        protected BD_Base m_db;
        /// <summary>
        /// The only result set this instance owns; each Load replaces it, and ResetResultSet or
        /// Dispose releases it.
        /// </summary>
        private SqlCeResultSet m_rs;
        /// <summary>
        /// Both helpers read from m_rs: the first stages a new row, the second edits the current
        /// row. They are rebuilt on every Load so they never point at a disposed set.
        /// </summary>
        protected NewRecord m_NewBaseRecord;
        protected UpdateRecord m_UpdBaseRecord;
        protected string m_TblName;
        /// <summary>
        /// Set by Create_Ex and cleared by a successful Insert_Ex or Update_Ex.
        /// </summary>
        protected bool m_IsnewRecord;

        public bool IsnewRecord { get { return m_IsnewRecord; } }
        /// <summary>
        /// True only when the last index load received both a start and an end key; query loads
        /// always clear it.
        /// </summary>
        public bool Range { get; private set; }

        public DocBase(BD_Base db, string tblname)
        {
            // Trace.Assert only reports the failure and execution continues, so a null db is still
            // stored and fails later on first use.
            Trace.Assert(db != null, "[DocBase()] BD_Base must not be null.");
            ErrMsg = "";
            m_db = db;
            m_TblName = tblname;
        }

        public int CountRecord()
        {
            int count = 0;
            // The table name is bracketed, and the count covers the whole table, not the loaded
            // range.
            count = m_db.ExecuteScalar<int>(string.Format("SELECT COUNT(*) FROM [{0}];", m_TblName));
            return count;
        }

        /// <summary>
        /// Every Load calls this first so the earlier result set is disposed before a new one is
        /// opened; the helpers go with it because they read from that set.
        /// </summary>
        private void ResetResultSet()
        {
            m_NewBaseRecord = null;
            m_UpdBaseRecord = null;
            if (m_rs != null)
            {
                m_rs.Dispose();
                m_rs = null;
            }
        }

        /// <summary>
        /// Opens the table through the named index as an updatable, scrollable, sensitive set,
        /// limited to the start and end keys when both are given.
        /// </summary>
        protected void Load_Ex(TIndex idx, object[] start, object[] end)
        {
            ResetResultSet();
            CurrentIndex = idx;
            // Range only records whether both bounds were given; the bounds go to ExecResultSet as
            // passed either way.
            Range = start != null && end != null;
            m_rs = m_db.ExecResultSet(m_TblName, GetIndexName(idx), ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive, start, end);
            m_NewBaseRecord = new NewRecord(m_rs);
            m_UpdBaseRecord = new UpdateRecord(m_rs);
        }
        /// <summary>
        /// Opens a query instead of an index. The updattable flag adds Updatable to the options,
        /// otherwise the set is read-only but still scrollable and sensitive. CurrentIndex becomes
        /// None because no index applies.
        /// </summary>
        public virtual void Load(string qry, bool updattable)
        {
            ResetResultSet();
            CurrentIndex = TIndex.None;
            Range = false;
            if (updattable)
                m_rs = m_db.ExecResultSet(qry, ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive);
            else
                m_rs = m_db.ExecResultSet(qry, ResultSetOptions.Scrollable | ResultSetOptions.Sensitive);
            m_NewBaseRecord = new NewRecord(m_rs);
            m_UpdBaseRecord = new UpdateRecord(m_rs);
        }
        /// <summary>
        /// Opens the set without Updatable or Sensitive, so it cannot take inserts or updates.
        /// </summary>
        public virtual void Load(string qry)
        {
            ResetResultSet();
            CurrentIndex = TIndex.None;
            Range = false;
            m_rs = m_db.ExecResultSet(qry, ResultSetOptions.Scrollable);
            m_NewBaseRecord = new NewRecord(m_rs);
            m_UpdBaseRecord = new UpdateRecord(m_rs);
        }
        protected void Load_Ex(TIndex idx) { Load_Ex(idx, null, null); }

        public ResultSetView View
        {
            // Null before any Load and after Dispose, so binding code must check for it.
            get { return m_rs != null ? m_rs.ResultSetView : null; }
        }

        /// <summary>
        /// Deletes the row the set is positioned on; mode is ignored here and is for overrides. Any
        /// exception, including one from a set that was never loaded, becomes ErrMsg and false.
        /// </summary>
        public virtual bool Delete(DeleteMode mode)
        {
            try
            {
                m_rs.Delete();
                return true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                return false;
            }
        }

        public bool HasRows
        {
            get
            {
                // Reads m_rs directly, so calling this before Load throws once the assert has
                // reported.
                Trace.Assert(m_rs != null, "O resultset não deve ser nulo!");
                return m_rs.HasRows;
            }
        }

        /// <summary>
        /// Starts a new row through NewRecord.New and marks it as new; the row is written only by
        /// Insert_Ex.
        /// </summary>
        protected NewRecord Create_Ex()
        {
            m_IsnewRecord = true;
            return m_NewBaseRecord.New();
        }
        /// <summary>
        /// Maps a move result to the shared UpdateRecord on success or to null on failure.
        /// </summary>
        private UpdateRecord Get_Ex(bool condition) { return condition ? m_UpdBaseRecord : null; }
        protected UpdateRecord Get_Ex(params object[] value)
        {
            // Seek finds the first row equal to the key on the loaded index and Read makes it
            // current; both must succeed. For example, after loading by TBLTerc_PK_AI_Terc,
            // Get_Ex(5L) yields the record only if AI_Terc 5 exists.
            return Get_Ex(m_rs.Seek(DbSeekOptions.FirstEqual, value) && m_rs.Read());
        }
        public T Exist<T>(TIndex idx, params object[] value)
        {
            // The same key is passed as both range ends, so only exact matches count; T is the
            // scalar's type, which DocTerc asks for as long.
            return m_db.ExecuteScalar<T>(m_TblName, GetIndexName(idx), DbRangeOptions.Default, value, value);
        }
        /// <summary>
        /// Confirms a current row by reading its first column. A read that throws puts the
        /// exception text in ErrMsg, and a null value gives the fixed no-selection message.
        /// </summary>
        protected UpdateRecord Get_Ex()
        {
            try
            {
                object val = m_rs[0];
                if (val != null)
                    return m_UpdBaseRecord;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                return null;
            }
            ErrMsg = "Não foi seleccionado nenhum registo.";
            return null;
        }
        /// <summary>
        /// Each move uses the matching SqlCeResultSet read. Next past the last row or Prev before
        /// the first returns null.
        /// </summary>
        protected UpdateRecord Next_Ex() { return Get_Ex(m_rs.Read()); }
        protected UpdateRecord Prev_Ex() { return Get_Ex(m_rs.ReadPrevious()); }
        protected UpdateRecord First_Ex() { return Get_Ex(m_rs.ReadFirst()); }
        protected UpdateRecord Last_Ex() { return Get_Ex(m_rs.ReadLast()); }

        protected UpdateRecord Insert_Ex()
        {
            try
            {
                // A null result from Update counts as failure with a fixed message. ErrCode is set
                // only for SqlCeException, from its native error, and is never cleared here, so
                // callers reset it first as DocTerc does.
                if (m_NewBaseRecord.Update() == null)
                {
                    ErrMsg = "Erro ao inserir o resgisto";
                    return null;
                }
                // The staged row is now stored, so the new-row flag drops.
                m_IsnewRecord = false;
                return m_UpdBaseRecord;
            }
            catch (SqlCeException ex)
            {
                ErrCode = ex.NativeError;
                ErrMsg = ex.Message;
                return null;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                return null;
            }
        }
        protected UpdateRecord Update_Ex()
        {
            try
            {
                // Writes the edits of the current row, with the same error reporting as Insert_Ex.
                if (m_UpdBaseRecord.Update() == null)
                {
                    ErrMsg = "Erro ao actualizar o resgisto";
                    return null;
                }
                m_IsnewRecord = false;
                return m_UpdBaseRecord;
            }
            catch (SqlCeException ex)
            {
                ErrCode = ex.NativeError;
                ErrMsg = ex.Message;
                return null;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                return null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The IsDisposed guard keeps a second Dispose from touching the result set again;
            // base.Dispose still runs every time.
            if (!IsDisposed)
            {
                m_NewBaseRecord = null;
                m_UpdBaseRecord = null;
                if (m_rs != null)
                {
                    m_rs.Close();
                    m_rs.Dispose();
                    m_rs = null;
                }
            }
            base.Dispose(disposing);
        }

        public TIndex CurrentIndex { get; private set; }

        /// <summary>
        /// Translates the enum into index names. TBLArtAgr_IX_AI_Art and TBLUNL_IX_AI_Art share one
        /// name, told apart only by the table passed alongside. TIndex.None and any unlisted value
        /// assert and return null.
        /// </summary>
        public string GetIndexName(TIndex idx)
        {
            switch (idx)
            {
                case TIndex.TBLUsers_PK_ID: return "PK_TBL_Users";
                case TIndex.TBLUsers_IX_Username: return "IX_UsrName";
                case TIndex.TBLArt_PK_AI_Art: return "PK_TBL_Art";
                case TIndex.TBLArt_IX_CodArt: return "IX_CodArt";
                case TIndex.TBLArtAgr_PK_AI_Agr: return "PK_TBL_StkAgr";
                case TIndex.TBLArtAgr_IX_AI_Art: return "IX_AI_Art";
                case TIndex.TBLUnL_PK_CodUnL: return "PK_TBL_UnL";
                case TIndex.TBLUNL_IX_AI_Art: return "IX_AI_Art";
                case TIndex.TBLDocHdr_PK_AI_Doc: return "PK_TBL_DocFch";
                case TIndex.TBLDocHdr_IX_TpDocNrDoc: return "IX_TpDocNrDoc";
                case TIndex.TBLDocHdr_IX_AI_Doc_Deleted: return "IX_AI_DocDeleted";
                case TIndex.TBLDocHdr_IX_TpDocNrDocDeleted: return "IX_TpDocNrDocDeleted";
                case TIndex.TBLDocHdr_IX_Deleted: return "IX_Deleted";
                case TIndex.TBLDocHdr_IX_DtDoc_Deleted: return "IX_DtDocumDeleted";
                case TIndex.TBLDocHdr_IX_AI_Terc_Deleted: return "IX_AI_TercDeleted";
                case TIndex.TBLDocHdr_IX_AI_Doc_Anulado: return "IX_AI_DocAnulado";
                case TIndex.TBLDocLan_PK_AI_Lan: return "PK_TBL_DocLan";
                case TIndex.TBLDocLan_IX_AI_Doc: return "IX_AI_Doc";
                case TIndex.TBLDocLan_IX_MovStock: return "IX_MovStock";
                case TIndex.TBLDocLan_IX_AI_DocAI_LanMovStock: return "IX_AI_DocAI_LanMovStock";
                case TIndex.TBLDocLanAgr_PK_AI_LanAI_Agr: return "PK_TBL_DocLanAgr";
                case TIndex.TBLDocLanAgr_IX_AI_Lan: return "IX_AI_Lan";
                case TIndex.TBLTpDoc_PK_TpDoc: return "PK_TBL_TpDoc";
                case TIndex.TBLTerc_PK_AI_Terc: return "PK_TBL_Terc";
                case TIndex.TBLTerc_IX_NrCliNrFil: return "IX_NrCliNrFil";
                case TIndex.TBLTerc_IX_NIF: return "IX_NIF";
                case TIndex.TBLTpDocPoc_PK_TpDocPoc: return "PK_TBL_TpDocPoc";
                case TIndex.TBLCtaLan_PK_AI_CtLan: return "PK_TBL_CtaLan";
                case TIndex.TBLCtaLan_IX_TpDocPocNrDoc: return "IX_TpDocPocNrDoc";
                case TIndex.TBLCtaLan_IX_Conta: return "IX_AI_TercDtLctAI_Lct";
                case TIndex.TBLCtaLan_IX_AI_RegAI_Lct: return "IX_AI_RegAI_Lct";
                case TIndex.TBLCtaLan_IX_DtVenc: return "IX_DocSaldadoDtLimiteTpDocPocNrDoc";
                case TIndex.TBLCtaLan_IX_DocNaoSaldado: return "IX_AI_TercDocSaldadoTpDocPocNrDoc";
                case TIndex.TBLCtaLan_IX_DocEnviadoTpDocNrDoc: return "IX_DocEnviadoTpDocPocNrDoc";
                case TIndex.TBLMatDescnt_PK_TpCliTpArt: return "PK_TBL_MatDscnt";
                case TIndex.TBLNegcc_PK_AI_TercAI_ArtDtNeg: return "PK_TBL_Negociacoes";
                case TIndex.TBLMExp_PK_MExp: return "PK_TBL_MExp";
                case TIndex.TBLCPag_PK_CPag: return "PK_TBL_CPag";
                case TIndex.TBLMPag_PK_MPag: return "PK_TBL_MPag";
                case TIndex.TBLCDU_PK_Tab_NrTab_NrCampo: return "PK_TBL_CDU";
                case TIndex.TBLCDU_IX_TipoTabela: return "IX_TipoTabela";
                case TIndex.TBLEnumDiv_PK_NrTab_NrCampo: return "PK_TBL_EnumDiversos";
                case TIndex.TBLDocObs_PK_Tab_AIRec_TpLin_Linha: return "PK_TBL_DocObs";
                case TIndex.TBLTipoSituacao: return "PK_TBL_TipoSituacao";
                case TIndex.TBLRemoteQry_PK_ID: return "PK_TBL_RemoteQry";
                case TIndex.TBLTercMoradasAlt_PK_ID: return "PK_TBL_TercMoradasAlt";
                case TIndex.TBLArtGroup_PK_ID: return "PK_TBL_ArtGroup";
                case TIndex.TBLListCli_PK_ID: return "PK_ListCli";
                case TIndex.TBLListTabCli_PK_ID: return "PK_ListTablCli";
                case TIndex.TBLErrorSyncLog_PK_ID: return "PK_ErrorSyncLog";
                case TIndex.TBLFormulaMovimentacaoArtigo_PK_ID: return "PK_TBL_FormulaMovimentacaoArtigo";
                default:
                    Trace.Assert(false, "[DocBase.GetIndexName] índice inválido");
                    return null;
            }
        }

        public string ErrMsg { get; set; }
        public int ErrCode { get; set; }

        protected string Err(ErrCod err) { return Err(err, null); }
        /// <summary>
        /// Builds ErrMsg from the code's fixed text plus exc; codes other than ExistDoc and
        /// NotExistDoc add no text. Example: Err(ErrCod.NotExistDoc, "x") gives "O documento que
        /// pretende aceder não existe. x".
        /// </summary>
        protected string Err(ErrCod err, string exc)
        {
            ErrMsg = "";
            switch (err)
            {
                case ErrCod.ExistDoc:
                    ErrMsg = "O documento que pretende criar já existe. ";
                    break;
                case ErrCod.NotExistDoc:
                    ErrMsg = "O documento que pretende aceder não existe. ";
                    break;
            }
            ErrMsg = ErrMsg + (exc != null ? exc : "");
            return ErrMsg;
        }

        public enum DeleteMode : int
        {
            None = 0,
            ByUser = 1,
            ByDocSended = 2,
            ByHistoryDoc = 3,
        }

        /// <summary>
        /// Negative values are codes callers store in ErrCode, such as DocTerc for a duplicate NIF.
        /// </summary>
        public enum ErrCod : short
        {
            None = 0,
            ExistDoc = 1,
            NotExistDoc = 2,
            NoExistArt = -10,
            JaExisteCliComEsseNIF = -9,
            ArtigoSuspenso = -8,
        }

        /// <summary>
        /// These values must stay in step with GetIndexName; None marks a query load with no index.
        /// </summary>
        public enum TIndex : int
        {
            None = -1,
            TBLUsers_PK_ID = 0,
            TBLUsers_IX_Username = 1,
            TBLArt_PK_AI_Art = 2,
            TBLArt_IX_CodArt = 3,
            TBLArtAgr_PK_AI_Agr = 4,
            TBLArtAgr_IX_AI_Art = 5,
            TBLUnL_PK_CodUnL = 6,
            TBLUNL_IX_AI_Art = 7,
            TBLDocHdr_PK_AI_Doc = 8,
            TBLDocHdr_IX_TpDocNrDoc = 9,
            TBLDocHdr_IX_AI_Doc_Deleted = 10,
            TBLDocHdr_IX_TpDocNrDocDeleted = 11,
            TBLDocHdr_IX_Deleted = 12,
            TBLDocHdr_IX_DtDoc_Deleted = 13,
            TBLDocHdr_IX_AI_Terc_Deleted = 14,
            TBLDocHdr_IX_AI_Doc_Anulado = 15,
            TBLDocLan_PK_AI_Lan = 16,
            TBLDocLan_IX_AI_Doc = 17,
            TBLDocLan_IX_MovStock = 18,
            TBLDocLan_IX_AI_DocAI_LanMovStock = 19,
            TBLDocLanAgr_PK_AI_LanAI_Agr = 20,
            TBLDocLanAgr_IX_AI_Lan = 21,
            TBLTpDoc_PK_TpDoc = 22,
            TBLTerc_PK_AI_Terc = 23,
            TBLTerc_IX_NrCliNrFil = 24,
            TBLTerc_IX_NIF = 25,
            TBLTpDocPoc_PK_TpDocPoc = 26,
            TBLCtaLan_PK_AI_CtLan = 27,
            TBLCtaLan_IX_TpDocPocNrDoc = 28,
            TBLCtaLan_IX_Conta = 29,
            TBLCtaLan_IX_AI_RegAI_Lct = 30,
            TBLCtaLan_IX_DtVenc = 31,
            TBLCtaLan_IX_DocNaoSaldado = 32,
            TBLCtaLan_IX_DocEnviadoTpDocNrDoc = 33,
            TBLMatDescnt_PK_TpCliTpArt = 34,
            TBLNegcc_PK_AI_TercAI_ArtDtNeg = 35,
            TBLMExp_PK_MExp = 36,
            TBLCPag_PK_CPag = 37,
            TBLMPag_PK_MPag = 38,
            TBLCDU_PK_Tab_NrTab_NrCampo = 39,
            TBLCDU_IX_TipoTabela = 40,
            TBLEnumDiv_PK_NrTab_NrCampo = 41,
            TBLDocObs_PK_Tab_AIRec_TpLin_Linha = 42,
            TBLTipoSituacao = 43,
            TBLRemoteQry_PK_ID = 44,
            TBLTercMoradasAlt_PK_ID = 45,
            TBLArtGroup_PK_ID = 46,
            TBLListCli_PK_ID = 47,
            TBLListTabCli_PK_ID = 48,
            TBLErrorSyncLog_PK_ID = 49,
            TBLFormulaMovimentacaoArtigo_PK_ID = 50,
        }
    }
}
