/*
 * Works on a record set over the TBL_DocLan table, positioned through named indexes, and offers
 * operations on document entries and their regularization state. Each SetKey method limits the set
 * to a start/end range on one index, opened as scrollable, sensitive and updatable. The
 * regularization methods change the current record, m_record, and save it through Update. Delete
 * refuses an entry that other entries name as their transfer source. After a successful delete, it
 * opens the source named by TransfDe and reverses or removes the regularization the deleted entry
 * had applied to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data.SqlServerCe;

namespace RALTAREL.BD.TBL
{
    #region Lançamentos de documentos

    /// <summary>
    /// Conjunto de lançamentos de documentos.
    /// Disponibiliza funções de manipulação de lançamentos
    /// </summary>
    public class LanRecSet : TableRecordSetObj<LanRec>
    {
        public SortedList<long, LanAgrRec> m_ArrayLanAgrRec = null;

        /// <summary>
        /// Opens the whole index range (null start and end) with the default scrollable, sensitive
        /// and updatable options.
        /// </summary>
        public LanRecSet(DBObj db, string indexname) :
            this(db, indexname, null, null)
        {
        }
        public LanRecSet(DBObj db, string indexname, object[] start, object[] end) :
            this(db, indexname, start, end, ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable)
        {
        }
        /// <summary>
        /// The table name TBL_DocLan is fixed; only the index, the key range and the options vary.
        /// </summary>
        public LanRecSet(DBObj db, string indexname, object[] start, object[] end, ResultSetOptions opt) :
            base(db, "TBL_DocLan", indexname, start, end, opt)
        {
        }
        /// <summary>
        /// Builds the set from an SQL query and its parameters instead of from a table index.
        /// </summary>
        public LanRecSet(string qry, DBObj db, params System.Data.SqlServerCe.SqlCeParameter[] parameters) :
            base(db, qry, parameters)
        {
        }

        public virtual void SetKeyAILan(long ailanI, long ailanF)
        {
            System.Data.SqlServerCe.ResultSetOptions opt = ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable;
            // Uses the index name PK_TBL_DocLan, the same index Delete opens TBL_DocLan through
            // PK_TBL_DocLan.
            this.SetKey("PK_TBL_DocLan", new object[] { ailanI }, new object[] { ailanF }, opt);
        }

        /// <summary>
        /// Limits the set to entries whose key on IX_AI_Doc lies between aidocI and aidocF.
        /// </summary>
        public virtual void SetKeyAIDoc(long aidocI, long aidocF)
        {
            System.Data.SqlServerCe.ResultSetOptions opt = ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable;
            this.SetKey("IX_AI_Doc", new object[] { aidocI }, new object[] { aidocF }, opt);
        }

        /// <summary>
        /// The start and end arrays list the values as aidoc, ailan, movstock, in the order the
        /// index name gives, and both ends of the range must keep that order.
        /// </summary>
        public virtual void SetKeyAIDocAILanMovStock(long aidocI, long ailanI, Int16 movstockI, long aidocF, long ailanF, Int16 movstockF)
        {
            System.Data.SqlServerCe.ResultSetOptions opt = ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable;
            this.SetKey("IX_AI_DocAI_LanMovStock", new object[] { aidocI, ailanI, movstockI },
                new object[] { aidocF, ailanF, movstockF }, opt);
        }
        /// <summary>
        /// The range has four parts, starting with the pending flag, so a single value of pendI and
        /// pendF selects only pending or only settled entries.
        /// </summary>
        public virtual void SetKeyPendAIDocAIArtAILan(bool pendI, long aidocI, long aiartI, long ailanI, bool pendF, long aidocF, long aiartF, long ailanF)
        {
            System.Data.SqlServerCe.ResultSetOptions opt = ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable;
            this.SetKey("IX_PendenteAI_DocAI_ArtAI_Lan", new object[] { pendI, aidocI, aiartI, ailanI },
                new object[] { pendF, aidocF, aiartF, ailanF }, opt);
        }
        public void SetKeyMovStock(Int16 movstockI, Int16 movstockF)
        {
            System.Data.SqlServerCe.ResultSetOptions opt = ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable;
            this.SetKey("IX_MovStock", new object[] { movstockI }, new object[] { movstockF }, opt);
        }

        /// <summary>
        /// Força a regularização do lançamento actual com o motivo indicado.
        /// </summary>
        /// <returns></returns>
        public virtual bool ForcarRegularizacao(Int16 motivo)
        {
            bool ret = false;
            // A reason below 1 returns false before any check, so 0 can never mark a
            // regularization as forced.
            if (motivo < 1)
            {
                return ret;
            }

            Trace.Assert(m_record != null,
                "LanRecSet.ForcarRegularizacao: Não é possível forçar a regularização de " +
                " lançamento nulo.");
            Trace.Assert(m_record.AI_Lan > 0,
                "LanRecSet.ForcarRegularizacao: Não é possível forçar a regularização de " +
                " lançamento inexistente.");
            Trace.Assert(m_record.Pendente,
                "LanRecSet.ForcarRegularizacao: Não é possível forçar a regularização de " +
                " lançamento já regularizado.");

            // The asserts only report misuse; this guard decides. Only an existing entry that is
            // still pending gets MotRegF set and Pendente cleared, and these changes are saved
            // through Update.
            if (m_record != null && m_record.AI_Lan > 0 && m_record.Pendente)
            {
                m_record.MotRegF = motivo;
                m_record.Pendente = false;
                ret = base.Update();
            }
            return ret;
        }
        public virtual bool AnularRegularizacaoForcada()
        {
            bool ret = false;
            Trace.Assert(m_record != null,
                "LanRecSet.AnularRegularizacaoForcada: Não é possível anular regularização de " +
                " lançamento nulo.");
            Trace.Assert(m_record.AI_Lan > 0,
                "LanRecSet.AnularRegularizacaoForcada: Não é possível anular regularização de " +
                " lançamento inexistente.");
            Trace.Assert(!m_record.Pendente,
                "LanRecSet.AnularRegularizacaoForcada: Não é possível anular regularização de " +
                " lançamento não regularizado.");
            Trace.Assert(m_record.MotRegF > 0,
                "LanRecSet.AnularRegularizacaoForcada: Esta regulaarização não foi forçada\"Motivo inexistente\".");

            // Clearing MotRegF removes the forced reason. Pendente is then recomputed from whether
            // any quantity is still open, so an entry with nothing open stays not pending. MotRegF
            // > 0 is only asserted, not tested here.
            if (m_record != null && m_record.AI_Lan > 0 && !m_record.Pendente)
            {
                m_record.MotRegF = 0;
                m_record.Pendente = m_record.HasQtdEmAberto();
                ret = base.Update();
            }
            return ret;
        }

        /// <summary>
        /// Apagar os dados da regularização do artigo em causa.
        /// </summary>
        /// <returns></returns>
        public bool ApagarRegularizacao(double qtdreg)
        {
            // Pendente is saved before the quantities change. It is restored afterwards unless a
            // forced regularization exists, in which case the entry stays closed. Example: QtdReg
            // 5 and Qtd 10 with qtdreg 2 give QtdReg 3 and Qtd 8.
            bool RegPendAutomatica = m_record.Pendente;
            m_record.QtdReg -= qtdreg;
            m_record.Qtd -= qtdreg;
            if (m_record.HasRegForcada())
            {
                m_record.Pendente = false;
            }
            else
            {
                m_record.Pendente = RegPendAutomatica;
            }
            return this.Update();
        }

        /// <summary>
        /// Anula os dados da regularização do artigo em causa.
        /// </summary>
        /// <returns></returns>
        public bool AnularRegularizacao(double qtdreg)
        {
            // Unlike ApagarRegularizacao, only QtdReg drops while Qtd stays the same, and the
            // entry becomes pending again unless its regularization was forced.
            m_record.QtdReg -= qtdreg;
            if (m_record.HasRegForcada())
            {
                m_record.Pendente = false;
            }
            else
            {
                m_record.Pendente = true;
            }
            return this.Update();
        }

        public bool HasTrasfDeLancamentos()
        {
            // Formats to "SELECT TOP (1) [AI_Lan] FROM TBL_DocLan WHERE [TransfDe]=@AI_Lan", which
            // looks for an entry that names the current one as its transfer source. A non-zero
            // scalar result means such an entry exists.
            string query = "SELECT TOP (1) [{1}] FROM {0} WHERE [{2}]=@AI_Lan";
            string qry = string.Format(query, "TBL_DocLan",
                "AI_Lan", "TransfDe");
            return m_db.ExecScalar<long>(qry, new SqlCeParameter("@AI_Lan", m_record.AI_Lan)) != 0;
        }

        /// <summary>
        /// Apagar ou Anular um lançamento
        /// </summary>
        /// <param name="mode">ops=0 - anular, ops=1- apagar, ops=2 fechar dados</param>
        /// <returns></returns>
        public override bool Delete(int mode)
        {
            // An entry used as a transfer source cannot be deleted in any mode; status -9999 maps
            // to the message in GetErrorPT.
            if (HasTrasfDeLancamentos())
            {
                m_status = -9999;
                return false;
            }

            // The copy keeps the deleted entry's TransfDe and Qtd available for updating the
            // source afterwards.
            LanRec newrecord = (LanRec)m_record.Clone();
            bool ret = base.Delete(mode);
            if (ret)
            {
                if (newrecord.TransfDe > 0)
                {
                    // Opens the source entry by primary key; the using block disposes of that set
                    // on every path.
                    using (LanRecSet set = new LanRecSet(m_db, "PK_TBL_DocLan"))
                    {
                        ret = set.Get(newrecord.TransfDe);
                        if (ret && set.Record != null)
                        {
                            if (mode == 0)
                            {
                                // Mode 0 gives the regularized quantity back to the source and
                                // leaves its Qtd unchanged. Mode 1 leaves the source untouched.
                                ret = set.AnularRegularizacao(newrecord.Qtd);
                            }
                            else if (mode == 2)
                            {
                                // Mode 2 deletes a fully forced source outright, using mode 0,
                                // which runs this same Delete, transfer check included, on the
                                // source. Otherwise it removes the quantity from the source and
                                // deletes the source once HasQtd reports nothing left.
                                if (set.Record.HasRegForcadaTotal())
                                    ret = set.Delete(0);
                                else
                                {
                                    ret = set.ApagarRegularizacao(newrecord.Qtd);
                                    if (ret && !set.Record.HasQtd())
                                        ret = set.Delete(0);
                                }
                            }
                        }
                        // Copies the source set's error into this set so the caller sees why the
                        // operation failed. By this point the entry itself has already been
                        // deleted.
                        if (!ret)
                        {
                            m_status = set.GetLastErrorCode();
                            m_lastExceptionMessage = set.GetLastError();
                            return ret;
                        };
                    }
                }
            }

            return ret;
        }
        protected override string GetErrorPT(int code)
        {
            switch (code)
            {
                // Only -9999 has its own text here; every other code is passed to the base class.
                case -9999:
                    return "O lançamentos está a ser usado em transferências de documentos." +
                        "Não pode ser anulado.";
                default:
                    return base.GetErrorPT(code);
            }
        }
    }
    #endregion
}
