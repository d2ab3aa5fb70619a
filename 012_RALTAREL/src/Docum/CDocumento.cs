/*
 * Wraps a cursor over document headers of one document type and attaches to it cursors for the
 * document's lines, its type and its third party, plus an optional list of pending lines for
 * reconciliation. The constructors position the base cursor over a key range or a query and then
 * open the type cursor. Helper cursors are created lazily, and OnAfterRead disposes them so they
 * are rebuilt for each newly read header. Setting Conf builds the pending-line list, which later
 * methods reload, scan or force into regularization.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlServerCe;
using System.Diagnostics;
using RALTAREL.BD;
using RALTAREL.BD.TBL;

namespace RALTAREL.Docum
{
    public class CDocumento : DocFchRecSet
    {
        #region construtor/destrutor

        /// <summary>
        /// Documentos do tipo, pelo índice IX_TpDocNrDoc (Get(tpdoc, nrdoc) procura um número).
        /// </summary>
        public CDocumento(TpDocRec tpdoc, DBObj db)
            : base(db, DocFch.Key.TpDocNrDoc, new object[] { tpdoc.TpDoc, 0L }, new object[] { tpdoc.TpDoc, long.MaxValue })
        {
            // The base cursor spans keys (TpDoc, 0) through (TpDoc, long.MaxValue), that is every
            // non-negative document number of this type; Init then opens the type cursor.
            this.Init(tpdoc);
        }

        /// <summary>
        /// O documento nrdoc do tipo.
        /// </summary>
        public CDocumento(TpDocRec tpdoc, long nrdoc, DBObj db)
            : base(db, DocFch.Key.TpDocNrDoc, new object[] { tpdoc.TpDoc, nrdoc }, new object[] { tpdoc.TpDoc, nrdoc })
        {
            // Start and end keys are equal, so the range holds at most the one document nrdoc of
            // this type.
            this.Init(tpdoc);
        }

        public CDocumento(TpDocRec tpdoc, string qry, DBObj db, params SqlCeParameter[] parameters)
            : base(qry, db, parameters) 
        {
            // Rows come from the given query and parameters instead of a key range; nothing here
            // checks that they belong to tpdoc until OnAfterRead asserts it on each read.
            this.Init(tpdoc);
        }

        #endregion

        /// <summary>
        /// Se, por algum motivo, retorno do M?odo 'Read()', o documento pertencer a um tipo diferente, ent? ? importante
        /// que esse tipo seja reflectido por esta classe.
        /// </summary>
        /// <param name="tpdoc"></param>
        private void Init(TpDocRec tpdoc)
        {
            // The given type is kept as the reference that OnAfterRead compares every read header
            // against and that CreateRecord copies into new headers.
            m_TipoDoc = tpdoc;
            object[] key = new object[] { tpdoc.TpDoc };
            // Start and end keys are both the type code, so Read positions this cursor on
            // PK_TBL_TpDoc at that single type row.
            m_HndCTipoDoc = new CTipoDoc(m_db, 
                                        "PK_TBL_TpDoc", key, key);
            m_HndCTipoDoc.Read();
        }

        public override DocFchRec CreateRecord()
        {
            // New headers get the type code and stock-movement flag from the document type;
            // without a type, the base record is returned unchanged.
            DocFchRec reg = base.CreateRecord();
            if (m_TipoDoc != null)
            {
                reg.TpDoc = m_TipoDoc.TpDoc;
                reg.MovStock = m_TipoDoc.MovStock();
            }
            return reg;
        }
        #region referencias
        private CTerceiro m_HndCTerceiro = null;
        private CTipoDoc m_HndCTipoDoc = null;
        private CLancamento m_HndCLancamento = null;
        private Conferencia m_Conferencia = null;
        private LanRecSet m_ConfList = null;
        private bool m_ImportedFromServer = false;
        #endregion

        #region private/protacted
        TpDocRec m_TipoDoc;
        #endregion
		
        /// <summary>
        /// Propriedade: Tipo de documento de Venda do documento POS ou do documento Visualizado
        /// </summary>
        public TpDocRec TipoDoc { get { return m_TipoDoc; } }

        /// <summary>
        /// Cabeçalho do documento corrente (o Record).
        /// </summary>
        public DocFchRec RecFchCabDoc { get { return m_record; } }

        /// <summary>
        /// Propriedade: Recordset com a Lista de documentos de um determinado tercceiro em igual 
        /// situacao de liquidacao dessesse terceiro, ou o talao do pagamento de um cliente POS.
        /// </summary>
        public LanRecSet ConfList { get { return m_ConfList; } }

        /// <summary>
        /// Retorna uma referencia do cursor de BD para um Recordset de Linhas de Documentos
        /// </summary>
        /// <returns>A referencia</returns>
        public CLancamento GetHndCLancamento()
        {
            // The line cursor is created once and reused. It needs a positioned header with AI_Doc
            // above 0, and OnAfterRead discards it so the next call builds one for the new header.
            Trace.Assert(m_record != null && m_record.AI_Doc > 0, "CDocumento.GetHndCLancamento: O cursor não está posicionado em nenhum registo.");
            if (m_HndCLancamento == null)
            {
                m_HndCLancamento = new CLancamento(this, m_db);
            }
            return m_HndCLancamento;
        }

        /// <summary>
        /// Retorna um cursor inicializado na tabela de tipos de documentos
        /// </summary>
        /// <returns>A referência para esse cursor</returns>
        public CTipoDoc GetHndCTipoDoc()
        {
            // After OnAfterRead has closed the cursor opened by Init, it is rebuilt here from the
            // type of the current header rather than from m_TipoDoc.
            if (m_HndCTipoDoc == null)
            {
                object[] key = new object[] { m_record.TpDoc };
                m_HndCTipoDoc = new CTipoDoc(m_db, 
                                            "PK_TBL_TpDoc", key, key);
                m_HndCTipoDoc.Read();
            }
            return m_HndCTipoDoc;
        }
        /// <summary>
        /// Met?o que elimita todos os registos de Linhas de documentos que tenham "RegraFecho.RF_Actualizar"
        /// com o valor "RegraFecho.VAL_RF_ACTUALIZAR_TOTAL", isto ?, todos os registos que sejam pertinentes
        /// ao cabec?ho do documento."
        /// </summary>
        /// <returns>Sucesso ou n?o</returns>
        public bool DeleteAllRegForcadaTotal()
        {
            using (CLancamento cl = new CLancamento(this, m_db))
            {
                for (bool ok = cl.First(); ok == true; ok = cl.Next())
                {
                    if (cl.Record.HasRegForcadaTotal())
                    {
                        // Only lines with a forced total regularization are deleted, with mode 0;
                        // the first failure stops the loop, and its error code and message become
                        // this object's last error.
                        if (!cl.Delete(0))
                        {
                            m_status = cl.GetLastErrorCode();
                            m_lastExceptionMessage = cl.GetLastError();
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Metodo que elimina um documento e todos os seus lancamentos agregados
        /// </summary>
        /// <param name="mode">Codigo de IsErased a escrever no cabecalho do documento perante uma eliminacao logica</param>
        /// <returns>Bolleano de sucesso</returns>
        public override bool Delete(int mode)
        {
            using (CLancamento cl = new CLancamento(this, m_db))
            {
                // Every line is deleted with the same mode before the header; if a line fails, its
                // error is copied and the header is not deleted.
                for (bool ok = cl.First(); ok == true; ok = cl.Next())
                {
                    if (!cl.Delete(mode))
                    {
                        m_status = cl.GetLastErrorCode();
                        m_lastExceptionMessage = cl.GetLastError();
                        return false;
                    }
                }
            }
            return base.Delete(mode);
        }


        public CTerceiro GetHndCTerceiro()
        {
            Trace.Assert(m_record != null && m_record.AI_Terc != 0, "CDocumento.GetHndCTerceiro: O cursor não está posicionado em nenhum registo.");
            if (m_HndCTerceiro == null)
            {
                // The third-party cursor is created once, but Get is repeated on every call so it
                // follows the current header's AI_Terc.
                m_HndCTerceiro = new CTerceiro(m_db);
            }

            // When the lookup fails, the cursor is disposed and the field cleared before it is
            // returned.
            if (!m_HndCTerceiro.Get(m_record.AI_Terc))
                this.CloseHndTerceiro();

            return m_HndCTerceiro;
        }
        public void SetHndCLancamento(CLancamento lan)
        {
            this.m_HndCLancamento = lan;
        }
		
        /// <summary>
        /// Reescrita do m?odo: valida se o documento lido pertence ao tipo 'm_TipoDoc'.
        /// </summary>
        protected override void OnAfterRead()
        {
            // The reconciliation list is dropped on each read and is not rebuilt here; it comes
            // back through Conf, ReloadConfList or HasLancamentoDeConferenciaPendente.
            this.CloseConfList();

            Trace.Assert(m_record != null && m_record.TpDoc > 0, "CDocumento.OnAferRead: O record não pode ser nulo/O tipo de documento tem de ser válido");
            Trace.Assert(m_TipoDoc.TpDoc == m_record.TpDoc, "CDocumento.OnAfterRead: o documento lido não pertence ao tipo de documento actual.");

            #region fechar referencias
            // Cached helper cursors refer to the previous header, so they are disposed before the
            // base class finishes the read.
            CloseHndTerceiro();
            CloseHndTipoDoc();
            CloseHndLancamento();
            #endregion 
            base.OnAfterRead();
        }

        #region Documento POS
        public Conferencia Conf
        {
            get { return m_Conferencia; }
            set
            {
                m_Conferencia = value;
                // Clearing the reconciliation disposes the list; any other value rebuilds it at
                // once with the query for that reconciliation.
                if (value == null) { this.CloseConfList(); return; }
                this.ReloadConfList();
            }
        }
        public bool ImportedFromServer 
        {
            get { return m_ImportedFromServer;}
            set { m_ImportedFromServer = value;}
        }
        public bool HasLancamentoDeConferenciaPendente()
        {
             // Returns false when no reconciliation is configured. Otherwise the list is built
             // from the current record when it is not built yet.
             bool hasRegPendente = ConferirLancamentos();
             if (hasRegPendente)
             {
                 if (m_ConfList == null) this.ReloadConfList();
                 // Reset so the result depends only on whether some line in the list is still
                 // flagged Pendente.
                 hasRegPendente = false;
                 for (bool ok = m_ConfList.First(); ok == true; ok = m_ConfList.Next())
                 {
                     if (m_ConfList.Record.Pendente)
                     {
                         hasRegPendente = true;
                         break;
                     }
                 }

             }
            return hasRegPendente;
        }
        public bool ConferirLancamentos()
        {
            return m_Conferencia != null && 
                   (
                    m_Conferencia.ConfPorDocumento() || m_Conferencia.ConfPorTerc()
                   );
        }
        private string GetQryConferenciaLancamento()
        {
            string qry = null;
            if(ConferirLancamentos())
            {
                if (m_Conferencia.ConfPorDocumento())
                {
                    StringBuilder sBuilder = new StringBuilder();
                    // By document, the query is built from the list; for documents 5 and 7 it
                    // reads SELECT * FROM [TBL_DocLan] WHERE [Pendente]='True' AND ( [AI_Doc]=5 OR
                    // [AI_Doc]=7);, since true formats as True.
                    sBuilder.AppendFormat("SELECT * FROM [{0}] WHERE", "TBL_DocLan");
                    sBuilder.AppendFormat(" [{0}]='{1}' AND (", "Pendente", true);
                    
                    int i = 0;
                    foreach(DocFchRec item in m_Conferencia.ListaDocRec)
                    {
                        sBuilder.AppendFormat(" {2}[{0}]={1}",
                                              "AI_Doc", item.AI_Doc,
                                              (i == 0) ? "" : "OR ");
                        i++;
                    }
                    sBuilder.AppendFormat(");");
                    qry = sBuilder.ToString();
                }
                else if (m_Conferencia.ConfPorTerc())
                {
                  // By third party, the query selects pending lines of documents other than the
                  // current one whose header in TBL_DocFch belongs to the reconciliation's third
                  // party and has Deleted 0.
                  string sqry = @"SELECT * FROM {0} L WHERE [{1}]='{2}' AND [{3}]<>{4} AND
EXISTS (SELECT [{3}],[{5}] FROM {6} D WHERE D.[{3}]=L.[{3}] AND D.[{5}]={7} AND D.[{8}]=0);";

                  qry = string.Format(sqry,
                                      "TBL_DocLan",
                                      "Pendente", true,
                                      "AI_Doc", this.m_record.AI_Doc,
                                      "AI_Terc",
                                      "TBL_DocFch",
                                      m_Conferencia.TercRec.AI_Terc,
                                      "Deleted"
                                     );
                }
            }
            return qry;
        }
        public void ReloadConfList()
        {
            if (!ConferirLancamentos())
            {
                CloseConfList();
                return;
            }
            
            string qry = GetQryConferenciaLancamento();

            this.CloseConfList();

            m_ConfList = new LanRecSet(qry, m_db);
        }

        public SortedList<long, LanRec> GetLancamentosDeConferenciaPendentes()
        {
            // Null when no reconciliation is set or the list has never been built; otherwise the
            // list is reloaded first so the scan sees current rows.
            if (!this.ConferirLancamentos() || m_ConfList == null) return null;

            SortedList<long, LanRec> reglist = new SortedList<long, LanRec>();

            this.ReloadConfList();

            for (bool ok = m_ConfList.First(); ok == true; ok = m_ConfList.Next())
            {
                if (m_ConfList.Record.Pendente)
                {
                    // Keyed by AI_Lan and cloned, so each entry is a separate record from the
                    // cursor's current one; SortedList.Add throws if the same AI_Lan appears
                    // twice.
                    reglist.Add(m_ConfList.Record.AI_Lan, (LanRec) m_ConfList.Record.Clone());
                }
            }

            if (reglist.Count <= 0) return null; 
     
            return reglist;
        }

        public bool ForcarRegularizacaoLancDeConferenciaPendentes(SortedList<long, LanRec> list, short motivo)
        {
            bool ok = false;
            if (list != null && list.Count > 0)
            {
                // A fresh cursor on the primary key re-reads each line, so a line regularized
                // since the list was built is skipped rather than forced again.
                using (LanRecSet _clanc = new LanRecSet(this.m_db, "PK_TBL_DocLan"))
                {
                    foreach (KeyValuePair<long, LanRec> item in list)
                    {
                        if (_clanc.Get(item.Value.AI_Lan) && _clanc.Record.Pendente)
                        {
                            // The loop stops at the first failure. The result is false for a null
                            // or empty list or when no line was still pending; otherwise it is the
                            // outcome of the last forced line, so a success followed by a skipped
                            // line still returns true.
                            if ((ok = _clanc.ForcarRegularizacao(motivo)) == false) break;
                        }
                    }
                }
            }
            return ok;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            this.CloseConfList();
            this.CloseHndLancamento();
            this.CloseHndTipoDoc();
            this.CloseHndTerceiro();
            base.Dispose(disposing);
        }

        #region m?odos privados
        private void CloseConfList()
        {
            // Each Close method disposes a cursor only if it is not already disposed and then
            // clears the field, so the lazy getters create a new one on their next call.
            if (m_ConfList != null && m_ConfList.IsDisposed == false)
            {
                m_ConfList.Dispose();
                m_ConfList = null;
            }
        }

        private void CloseHndTerceiro()
        {
            if (m_HndCTerceiro != null && m_HndCTerceiro.IsDisposed == false)
            {
                m_HndCTerceiro.Dispose();
                m_HndCTerceiro = null;
            }
        }

        private void CloseHndTipoDoc()
        {
            if (m_HndCTipoDoc != null && m_HndCTipoDoc.IsDisposed == false)
            {
                m_HndCTipoDoc.Dispose();
                m_HndCTipoDoc = null;
            }
        }

        private void CloseHndLancamento()
        {
            if (m_HndCLancamento != null && m_HndCLancamento.IsDisposed == false)
            {
                m_HndCLancamento.Dispose();
                m_HndCLancamento = null;
            }
        }

        #endregion

    }
}
