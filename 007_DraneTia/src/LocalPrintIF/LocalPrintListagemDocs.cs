using System;
using System.Collections.Generic;
using System.Diagnostics;
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using TI_PDA.Util;
using DraneTia;
using TelraNix;

namespace LocalPrintIF
{
    /// <summary>
    /// Extrai o conteúdo que será impresso numa listagem de documentos. Provê acesso à linha atual (última linha lida)
    /// e varre na sequência as linhas dos documentos solicitados.
    /// </summary>
    public class LocalPrintListagemDocs : PrintListagemDocs
    {
        /// <summary>
        /// Ligação à última adossagem feita na base de dados
        /// </summary>
        private BD_Base m_db;

        /// <summary>
        /// Cursor na tabela ligado ao SELECT de header dos documentos a serem listados
        /// </summary>
        private DocHdr m_DocHdr;

        /// <summary>
        /// Cursor para a tabela TBLCDU
        /// </summary>
        private DocCDU m_DocCDU;

        /// <summary>
        /// Cursor para a tabela de enumerados diversos
        /// </summary>
        private DocEnumDiv m_DocCampoTipoLista;

        /// <summary>
        /// Cursor para morada alternativa do cliente
        /// </summary>
        private AltAddrssData m_AltAddrssTerc;

        /// <summary>
        /// Apontador para o Record da linha de header do documento. O acesso mais comum é pelos dados da linha do ecrã atual, apontado por m_DocHdr.Record
        /// Para dados num EOF ou BOF ler/ou-posicionar este buffer.
        /// </summary>
        TBLDocHdr.Record m_DocHdrRecord;

        /// <summary>
        /// Total de Totais Liquidos da serie atual
        /// </summary>
        protected decimal m_TotalSerieDoc;

        /// <summary>
        /// Total de Totais Liquidos da serie anterior. Válido se é o final da serie (IsEndSerie() é true)
        /// </summary>
        protected decimal m_PrevTotalSerieDoc;

        /// <summary>
        /// Serie do documento anterior. Usado para detectar a troca de serie.
        /// </summary>
        protected long m_PrevSerieDoc;

        /// <summary>
        /// Lista de documentos de entrada de stock
        /// </summary>
        public override string ListDocsE { get; protected set; }

        /// <summary>
        /// Starts true so that before any document is read the series is reported as ended, with a
        /// previous series total of zero.
        /// </summary>
        protected bool m_EndSerie = true;

        /// <summary>
        /// Inicializa o objeto para imprimir a lista de documentos de determinado tipo num determinado período de tempo.
        /// </summary>
        /// <param name="db">ligação à base de dados na qual recuperar os documentos</param>
        /// <param name="datebeg">data de início da pesquisa (em formato de 64bits)</param>
        /// <param name="dateend">data de fim da pesquisa (em formato de 64bits).</param>
        public LocalPrintListagemDocs(BD_Base db, long datebeg, long dateend)
            : base(datebeg, dateend, TpListDoc.Todos)
        {
            m_db = db;
        }

        /// <summary>
        /// Inicializa. 
        /// -cria a ligação à tabela TBLDocHdr e executa a query de pesquisa.
        /// Se não houver nada ou ocorrer algum erro marca HasDoc como false.
        /// Se tudo correr bem positiona-se no primeiro record.
        ///</summary>
        public override void Init()
        {
            // Seller data comes from the configuration, not from the documents, so it is the same
            // on every page of the listing.
            SetVendedor();
            HasDoc = true;
            this.ListDocsE = string.Empty;

            // Dates are embedded directly as numbers, so m_dateBeg and m_dateEnd must already be
            // in the stored DtDocum format. Ordering by TpDoc then NrDoc groups each series
            // together, which the series totals in NextLine rely on.
            string sql = String.Format("SELECT * FROM {0} WHERE {4}<>{7} AND {1} BETWEEN {2} AND {3} ORDER BY {5},{6};",
                "TBL_DocFch", "DtDocum", m_dateBeg, m_dateEnd, "Deleted", "TpDoc", "NrDoc", 1);

            // The cancelled listing keeps Anulado <> 0 rows (documents marked as cancelled), and
            // the next one keeps Anulado = 0 rows.
            if (m_TipoListagem == TpListDoc.Anulados)
                sql = String.Format("SELECT * FROM {0} WHERE {4}<>{8} AND {1} BETWEEN {2} AND {3} AND {5}<>0 ORDER BY {6},{7};",
                "TBL_DocFch", "DtDocum", m_dateBeg, m_dateEnd, "Deleted", "Anulado", "TpDoc", "NrDoc", 1);

            if (m_TipoListagem == TpListDoc.NaoAnulados)
                sql = String.Format("SELECT * FROM {0} WHERE {4}<>{8} AND {1} BETWEEN {2} AND {3} AND {5}=0 ORDER BY {6},{7};",
                "TBL_DocFch", "DtDocum", m_dateBeg, m_dateEnd, "Deleted", "Anulado", "TpDoc", "NrDoc", 1);

            // The custom-field and list-type cursors must be loaded before the first header is
            // processed, because SetDocObsLabel looks rows up in them.
            m_DocCDU = new DocCDU(m_db);
            m_DocCDU.Load(DocCDU.TIndex.TBLCDU_PK_Tab_NrTab_NrCampo);

            m_DocCampoTipoLista = new DocEnumDiv(m_db);
            m_DocCampoTipoLista.Load(DocEnumDiv.TIndex.TBLEnumDiv_PK_NrTab_NrCampo);

            m_DocHdr = new DocHdr(m_db);
            m_DocHdr.Load(sql, true);
            // With no rows HasDoc stays false, so every navigation method returns false without
            // touching m_DocHdr.
            if ((m_DocHdrRecord = m_DocHdr.First()) == null)
            {
                HasDoc = false;
                return;
            }

            ///Primeira linha esta bem, ProcessaHeaderRecord utiliza m_DocHdr.Record, e positiona essa variável
            ///de classe na primeira linha utilizável que encontrar.
            if (m_DocHdrRecord != null)
            {
                string UltimoERecDocNr;
                // The entry-document list is read once per Init, not per document.
                LocalPrintDoc.ReadDocEntradaStock(m_db, out UltimoERecDocNr);
                this.ListDocsE = UltimoERecDocNr;
            }
            
            // FirstLine rewinds the cursor itself and skips deleted rows, and it also resets the
            // series totals.
            FirstLine();
        }

        /// <summary>
        /// Vai buscar os dados do vendedor.
        /// </summary>
        void SetVendedor()
        {
            NrVendedor = Program.Config.Terc.NrVnd;
            NomeVendedor = (string.IsNullOrEmpty(Program.Config.Terc.NomeVnd)) ? string.Empty : Program.Config.Terc.NomeVnd;
        }

        /// <summary>
        /// Converte um record com a informação de header da query da tabela TBLDocHdr num record
        /// com os dados para imprimir (HdrRecord). O HdrRecord é agregado com todos os campos no record lidos da tabela TBLDocHdr.
        ///</summary>
        void ProcessaHeaderRecord()
        {
            // The type, shipping, payment and payment-condition designations are each fetched with
            // a separate query for every document visited.
            string sql = String.Format("SELECT {0} FROM {1} WHERE {2}={3};", "Design", "TBL_TpDoc", "TpDoc", m_DocHdrRecord.TpDoc);
            string TpDocDesign = m_db.ExecuteScalar<string>(sql);

            decimal totDesconto = m_DocHdr.CalcTotalDesconto();


            ///TERMINOLOGIA DE EXPEDICAO
            sql = String.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};", "TBL_MExp", "Design", "MExp", m_DocHdrRecord.MExp);
            string MExpDesign = m_db.ExecuteScalar<string>(sql);

            ///TERMINOLOGIA DE PAGAMENTO
            sql = String.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};", "TBL_MPag", "Design", "MPag", m_DocHdrRecord.MPag);
            string MPagDesign = m_db.ExecuteScalar<string>(sql);

            sql = String.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};", "TBL_CPag", "Design", "CPag", m_DocHdrRecord.CPag);
            string CPagDesign = m_db.ExecuteScalar<string>(sql);


            List<TBLDocObs.RecordEx> lstDocObs = null;
            // Header observations are read only when the document type has a custom-field table;
            // otherwise the header gets a null list.
            if (m_DocHdr.TpDocRecord.NrTabCDUDoc > 0)
            {
                lstDocObs = TBLDocObs.Get(TBLDocObs.TIPODOCOBS.HEADER, m_DocHdrRecord.AI_Doc);
                SetDocObsLabel(lstDocObs, m_DocHdr.TpDocRecord.NrTabCDUDoc);
            }


            HdrRecord = new LocalPrintDocHeaderRecord(m_DocHdrRecord, m_DocHdr, totDesconto,
                MExpDesign, MPagDesign, CPagDesign, lstDocObs);
        }


        /// <summary>
        /// Procura pela Designação do Campo.
        /// Caso não o encontre, vai buscar pelo tipo de lista para obter a Descrição.
        /// </summary>
        private void SetDocObsLabel(List<TBLDocObs.RecordEx> lstDocObs, int nrTbl)
        {
            if (lstDocObs != null && lstDocObs.Count > 0)
            {
                TBLCDU.Record rec = null;
                TBLEnumsDiversos.Record recEnum = null;
                foreach (TBLDocObs.RecordEx rec2 in lstDocObs)
                {
                    // The custom-field definition is keyed by observation table, table number and
                    // line. When none exists the label stays empty and the observation text is
                    // left unchanged.
                    rec = m_DocCDU.Get(new object[] { rec2.Tabela, nrTbl, rec2.Linha });
                    rec2.Label = string.Empty;
                    if (rec != null)
                    {
                        rec2.Label = string.IsNullOrEmpty(rec.Descricao) ? string.Empty :  rec.Descricao; 

                        ///CAMPO TIPO LISTA
                        // The observation holds the picked entry's index in the list, whose
                        // entries are numbered from 1 (as XmlDoc sends it, plus one).
                        if (rec.Tabela != 0)
                        {
                            recEnum = null;
                            short idx = 0;
                            short.TryParse(rec2.Obs, out idx);
                            recEnum = m_DocCampoTipoLista.Get(new object[] { rec.Tabela, (short)(idx + 1) });
                            if (recEnum != null)
                            {
                                rec2.Obs = string.IsNullOrEmpty(recEnum.Descricao) ? string.Empty: recEnum.Descricao;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Termina a ligação aos objetos da base de dados alocadas na querie
        ///</summary>
        public override void Terminate()
        {
            // Each cursor is disposed only once and then set to null, so Terminate may run again
            // (SetTpListagem calls it before Init). The alternative-address cursor is not disposed
            // here.
            if (m_DocHdr != null && !m_DocHdr.IsDisposed)
            {
                m_DocHdr.Dispose();
                m_DocHdr = null;
            }

            if (m_DocCDU != null && !m_DocCDU.IsDisposed)
            {
                m_DocCDU.Dispose();
                m_DocCDU = null;
            }

            if (m_DocCampoTipoLista != null && !m_DocCampoTipoLista.IsDisposed)
            {
                m_DocCampoTipoLista.Dispose();
                m_DocCampoTipoLista = null;
            }
        }
        

        /// <summary>
        /// Vai para a primeira linha válida e atualiza as variáveis HdrRecord e LanRecords o conteudo a imprimir com os dados do documento atual.
        ///</summary>
        /// <returns>Retorn falso se não tiver nada para imprimir</returns>
        public override bool FirstLine()
        {
            if (!HasDoc)
                return false;

            m_DocHdrRecord = m_DocHdr.First();

            // Deleted rows are skipped even though the query already excludes them.
            while (m_DocHdrRecord != null && m_DocHdrRecord.Deleted == 1)
                m_DocHdrRecord = m_DocHdr.Next();

            if (m_DocHdrRecord == null)
                return false;

            AltAddrssDataDataRecord newAltAddrss = GetMoradaAlternativa();

            Terceiro = new LocalPrintTercRecord(m_DocHdr.TercRecord, newAltAddrss);
            ProcessaHeaderRecord();

            // The first document opens its series: the previous total is 0 and the running total
            // starts with this document's net total.
            m_EndSerie = false;
            m_PrevTotalSerieDoc = 0;
            m_TotalSerieDoc = HdrRecord.TotLiqui;
            m_PrevSerieDoc = m_DocHdrRecord.TpDoc;

            return true;
        }


        /// <summary>
        /// Procura pela Morada Alternativa do Cliente/Fornecedor.
        /// </summary>
        private AltAddrssDataDataRecord GetMoradaAlternativa()
        {
            AltAddrssDataDataRecord newAltAddrss = null;
            ///ALTERNATIVE ADDRESS

            if(m_AltAddrssTerc != null)
            {
                // The alternative-address cursor is rebuilt for the current customer on every
                // move, since it is bound to a single AI_Terc.
                m_AltAddrssTerc.Clear();
                m_AltAddrssTerc = null;
                m_AltAddrssTerc = new AltAddrssData(m_db, m_DocHdr.TercRecord.AI_Terc);
            }
            else
                m_AltAddrssTerc = new AltAddrssData(m_db, m_DocHdr.TercRecord.AI_Terc);

            // Zero or negative AltAddrssCli means no alternative address, and the third party gets
            // a null address.
            if (m_DocHdrRecord.AltAddrssCli > 0)
                newAltAddrss = m_AltAddrssTerc.Find(m_DocHdrRecord.AltAddrssCli);


            return newAltAddrss;
        }

        /// <summary>
        /// Vai para a linha anterior válida e atualiza as variáveis HdrRecord e LanRecords.
        ///</summary>
        /// <returns>Retorn falso se não tiver nada para imprimir na linha anterior</returns>
        public override bool PrevLine()
        {
            if (!HasDoc)
                return false;

            // Moving backwards does not update the series state, so the series totals are only
            // correct when the listing is walked forward from FirstLine.
            m_DocHdrRecord = m_DocHdr.Prev();

            while (m_DocHdrRecord != null && m_DocHdrRecord.Deleted == 1)
                m_DocHdrRecord = m_DocHdr.Prev();

            if (m_DocHdrRecord == null)
                return false;


            AltAddrssDataDataRecord newAltAddrss = GetMoradaAlternativa();

            Terceiro = new LocalPrintTercRecord(m_DocHdr.TercRecord, newAltAddrss);
            ProcessaHeaderRecord();

            return true;
        }

        /// <summary>
        /// Vai para a próxima linha não apagada e atualiza as variáveis HdrRecord e LanRecords.
        ///</summary>
        /// <returns>Retorn falso se não tiver nada para imprimir na linha seguinte</returns>
        public override bool NextLine()
        {
            if (!HasDoc)
                return false;

            m_DocHdrRecord = m_DocHdr.Next();

            while (m_DocHdrRecord != null && m_DocHdrRecord.Deleted == 1)
                m_DocHdrRecord = m_DocHdr.Next();

            // Passing the last row closes the final series: IsEndSerie becomes true and the
            // previous total holds the last series' sum.
            if (m_DocHdrRecord == null)
            {
                m_EndSerie = true;
                m_PrevTotalSerieDoc = m_TotalSerieDoc;
                return false;
            }

            AltAddrssDataDataRecord newAltAddrss = GetMoradaAlternativa();

            Terceiro = new LocalPrintTercRecord(m_DocHdr.TercRecord, newAltAddrss);
            ProcessaHeaderRecord();

            // A series change sets EndSerie on the first document of the new series. PrevTotal
            // then holds the finished series, e.g. type 1 docs of 10 and 5 give 15, and the
            // running total restarts at this document's value.
            if (m_PrevSerieDoc == m_DocHdrRecord.TpDoc)
            {
                m_EndSerie = false;
                m_TotalSerieDoc += HdrRecord.TotLiqui;
            }
            else
            {
                m_EndSerie = true;
                m_PrevTotalSerieDoc = m_TotalSerieDoc;
                m_PrevSerieDoc = m_DocHdrRecord.TpDoc;
                m_TotalSerieDoc = HdrRecord.TotLiqui;
            }

            return true;
        }



        /// <summary>
        /// Verifica se se trata de uma listagem de documentos de cliente
        /// Faz esta verificação pela serie e número do documento.
        ///</summary>
        /// <returns>Retorna verdadeiro se for uma linha para documento de cliente</returns>
        public override bool IsCliente()
        {
            Trace.Assert(m_DocHdrRecord != null, "LocalPrintListagemDocs.IsCliente.m_DocHdrRecord naõ pode ser nulo.");
            if (m_DocHdrRecord == null)
                return false;

            // The document counts as a customer document when the first character of the decoded
            // type and number is 'E' or 'F'. Decode is called twice on the same values.
            return (Docum.Decode((uint)m_DocHdrRecord.TpDoc, (ulong)m_DocHdrRecord.NrDoc)[0] == 'E' ||
                    Docum.Decode((uint)m_DocHdrRecord.TpDoc, (ulong)m_DocHdrRecord.NrDoc)[0] == 'F');

        }

        /// <summary>
        /// Escolhe o método exato utilizado para efetiar a pesquisa na tabela TBLDocHdr. Essa query é guardada na variável
        /// sql e ligado ao mecanismo de pesquisa m_DocHdr, através do método Load(sql). Após a modificação do método é
        /// necessário inicializar o objeto chamando novamente o método Init().
        ///</summary>
        /// <param name="tpListDoc">Tipo de listagem de documentos: TpListDoc.Todos, TpListDoc.Anulados, TpListDoc.NaoAnulados</param>
        public override void SetTpListagem(PrintListagemDocs.TpListDoc tpListDoc)
        {
            m_TipoListagem = tpListDoc;
            // The cursors are closed and the query rebuilt, so the position returns to the first
            // document.
            Terminate();
            Init();
        }

        /// <summary>
        /// Soma os descontos do documento atual.
        ///</summary>
        /// <returns>Valor acumulado dos descontos do documento atual</returns>
        public override decimal TotalDesconto()
        {
            decimal total = 0;
            if (m_DocHdr != null && m_DocHdrRecord != null)
            {
                total = m_DocHdr.CalcTotalDesconto();
            }
            return total;
        }

        /// <summary>
        /// Calcula o total do Iva Incidente do documento atual.
        ///</summary>
        public override decimal TotalIVAIncidente()
        {
            decimal totIVAIncid = 0;
            if (m_DocHdr != null && m_DocHdrRecord != null)
            {
                totIVAIncid = m_DocHdrRecord.IvaIncid0 + m_DocHdrRecord.IvaIncid1 + m_DocHdrRecord.IvaIncid2 + m_DocHdrRecord.IvaIncid3 + m_DocHdrRecord.IvaIncid4;
            }

            // The five VAT bases are summed and then rounded to the company's value decimals.
            return convert.RoundX(totIVAIncid, Program.Config.Company.DecVal);
        }

        /// <summary>
        /// Calcula o Total do Valor do Iva do documento atual.
        ///</summary>
        public override decimal TotalIVAValor()
        {
            decimal totIVAValor = 0;
            if (m_DocHdr != null && m_DocHdrRecord != null)
            {
                totIVAValor = m_DocHdrRecord.IvaValor0 + m_DocHdrRecord.IvaValor1 + m_DocHdrRecord.IvaValor2 + m_DocHdrRecord.IvaValor3 + m_DocHdrRecord.IvaValor4;
            }

            return convert.RoundX(totIVAValor, Program.Config.Company.DecVal);
        }

        /// <summary>
        /// Calcula o Total Bruto do documento actual.
        ///</summary>
        public override decimal TotalTotalBruto()
        {
            decimal total = 0;
            return total;
        }

        /// <summary>
        /// Calcula o Total do documento actual.
        ///</summary>
        public override decimal TotalTotalDoc()
        {
            decimal total = 0;
            return total;
        }

        /// <summary>
        /// Calcula o Total Liquido do documento atual.
        ///</summary>
        public override decimal TotalTotalLiquido()
        {
            if (m_TipoListagem == TpListDoc.NaoAnulados || m_TipoListagem == TpListDoc.Anulados)
            {
                return m_PrevTotalSerieDoc;
            }
            else
                return 0;
        }

        /// <summary>
        /// Verifica se é Total de fim de série
        /// </summary>
        /// <returns>Retorno true se é Total de fim de série.</returns>
        public override bool IsEndSerie()
        {
            return m_EndSerie;
        }
    }
}
