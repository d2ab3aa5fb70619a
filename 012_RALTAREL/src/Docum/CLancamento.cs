/*
 * Manages the lines of one document as a cursor over the line table and keeps article stock in
 * step with them. Init binds the document, opens lookup cursors for articles and logistic units,
 * and sets m_qmf, the sign applied to every stock change. Insert, Update and Delete write the line
 * through the base record set. They then add, adjust or remove the line's quantity plus bonus in
 * the article stock, using the article cursor that GetHndCArtigo positions. When the document
 * checks lines against a conference list, Insert first asks RegularizaLancamento which pending
 * lines the new one settles, possibly splitting it. The registered callbacks handle choices,
 * yes/no questions and negative-stock warnings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using RALTAREL.BD;
using RALTAREL.BD.TBL;

namespace RALTAREL.Docum
{
    public class CLancamento : LanRecSet
    {
        /// <summary>
        /// Called with the candidate pending lines when a new line could settle more than one of
        /// them.
        /// </summary>
        private OnRegularizaLançamento m_OnRegularizaLancamento;
        /// <summary>
        /// Raised after an Insert that wrote more than one line.
        /// </summary>
        private OnNewAutoLancAdded m_OnNewAutoLancAdded;
        /// <summary>
        /// Receives the warning text when an outgoing movement finds stock already negative.
        /// </summary>
        private ShowInfo m_OnNegativeStockControl;
        /// <summary>
        /// Asked yes/no questions; with no handler attached, every question counts as no.
        /// </summary>
        private Func<string, bool> m_OnQuestion;
        /// <summary>
        /// Aggregate helper created on demand and dropped on every read, so it only belongs to the
        /// current line.
        /// </summary>
        private CLancamentoAgr m_HndCLancamentoAgr;
        /// <summary>
        /// Cursor kept on the current line's article; stock changes are written through its Record.
        /// </summary>
        private CArtigo m_HndCArtigo;
        /// <summary>
        /// Separate article cursor for code and id lookups, so searches do not move the stock
        /// cursor.
        /// </summary>
        private CArtigo m_HndCArtigoSearch;
        private CUniLogistica m_HndUnLSearch;
        private CDocumento m_HndDocumento;

        public event OnRegularizaLançamento HndOnRegularizaLancamento
        {
            add
            {
                this.m_OnRegularizaLancamento += value;
            }
            remove
            {
                this.m_OnRegularizaLancamento -= value;
            }
        }

        public event OnNewAutoLancAdded HndOnNewAutoLancAdded
        {
            add
            {
                this.m_OnNewAutoLancAdded += value;
            }
            remove
            {
                this.m_OnNewAutoLancAdded -= value;
            }
        }

        public event ShowInfo HndOnNegativeStockControl
        {
            add
            {
                this.m_OnNegativeStockControl += value;
            }
            remove
            {
                this.m_OnNegativeStockControl -= value;
            }
        }

        public event Func<string, bool> HndQuestion
        {
            add
            {
                this.m_OnQuestion += value;
            }
            remove
            {
                this.m_OnQuestion -= value;
            }
        }

        /// <summary>
        /// Stock sign: +1 when the document type is a warehouse entry, -1 otherwise, and left at +1
        /// when the document has no type. Every stock change multiplies quantities by it.
        /// </summary>
        private double m_qmf = 1.0;

        public CDocumento HndDocumento
        {
            get { return this.m_HndDocumento; }
        }

        /// <summary>
        /// Lançamentos do documento, pelo índice IX_AI_DocAI_LanMovStock (Get(aidoc, ailan, movstock)).
        /// </summary>
        public CLancamento(CDocumento doc, DBObj db)
            : base(db, Lan.Key.AI_DocAI_LanMovStock,
                   new object[] { doc.Record.AI_Doc, 0L, (short)0 },
                   new object[] { doc.Record.AI_Doc, long.MaxValue, short.MaxValue })
        {
            this.Init(doc);
        }

        public CLancamento(CDocumento doc, string qry, DBObj db, params System.Data.SqlServerCe.SqlCeParameter[] parameters) : base(qry, db, parameters)
        {
            this.Init(doc);
        }


        private bool Question(string q) {
            return m_OnQuestion != null && m_OnQuestion(q);
        }

        /// <summary>
        /// Binds the document, opens the lookup cursors and derives m_qmf. Both constructors call
        /// it, so the cursors exist before any lookup.
        /// </summary>
        private void Init(CDocumento doc)
        {
            this.m_HndDocumento = doc;

            this.m_HndCArtigo = new CArtigo(this.m_db);
            this.m_HndCArtigoSearch = new CArtigo(this.m_db, "IX_CodArt", null, null);
            this.m_HndUnLSearch = new CUniLogistica(this.m_db);

            CTipoDoc tpd = doc.GetHndCTipoDoc();
            if (tpd != null) {
                m_qmf = (tpd.Record.IsDocEntradaArmazem()) ? 1 : -1;
            }
        }

        public override LanRec CreateRecord()
        {
            // Stamps each new line with the document key, the pending flag from the document type,
            // and MovStock as 1 or 0.
            LanRec rec = base.CreateRecord();

            if (this.m_HndDocumento != null)
            {
                rec.AI_Doc = this.m_HndDocumento.Record.AI_Doc;
                rec.Pendente = this.m_HndDocumento.TipoDoc.GerarLanIrregulares();
                rec.MovStock = (this.m_HndDocumento.TipoDoc.MovStock() ? (byte)1 : (byte)0);
            }

            return rec;
        }

        public CLancamentoAgr GetHndCLancamentoAgr()
        {
            Trace.Assert(this.m_record != null && this.m_record.AI_Doc > 0L && this.m_record.AI_Lan > 0L,
                "CLancamento.HndCLancamentoAgr: O cursor não está posicionado em nenhum registo.");

            // Built once per positioned line; OnAfterRead disposes it, so the next call rebuilds
            // it for the new line.
            if (this.m_HndCLancamentoAgr == null)
                this.m_HndCLancamentoAgr = new CLancamentoAgr(this, this.m_db);

            return this.m_HndCLancamentoAgr;
        }

        public CArtigo GetHndCArtigo()
        {
            if (this.m_HndCArtigo == null)
            {
                this.m_HndCArtigo = new CArtigo(this.m_db);
            }

            // Repositions on the current line's article on every call, so callers get the article
            // of m_record; m_record must not be null here.
            this.m_HndCArtigo.Get(new object[] { this.m_record.AI_Art });

            return this.m_HndCArtigo;
        }


        protected override void OnAfterRead()
        {
            Trace.Assert(this.m_HndDocumento.Record.AI_Doc == this.m_record.AI_Doc,
                "CLancamento.OnAfterRead: o lancamento lido não pertence ao documento actual.");

            // Keeps the stock cursor on the article of the line just read, once that cursor
            // exists.
            if (this.m_HndCArtigo != null)
            {
                this.m_HndCArtigo.Get(new object[] { this.m_record.AI_Art });
            }
            // Drops the aggregate helper of the previous line.
            this.CloseHndCLancamentoAgr();

            base.OnAfterRead();
        }

        /// <summary>
        /// Looks the code up as a logistic unit. Returns a copy of the row, so later cursor moves
        /// do not change it, or null when the code is absent.
        /// </summary>
        public UnLRec FindUnL(string code)
        {
            if (this.m_HndUnLSearch.Get(new object[] { code }))
            {
                return new UnLRec(this.m_HndUnLSearch.Record);
            }
            return null;
        }

        public ArtRec FindArt(string code)
        {
            // Narrows the search cursor's key range to this single code before reading; the range
            // stays in force until another FindArt call replaces it.
            this.m_HndCArtigoSearch.SetKeyCodArt(code, code);
            if (this.m_HndCArtigoSearch.Get(new object[] { code }))
            {
                return new ArtRec(this.m_HndCArtigoSearch.Record);
            }
            return null;
        }

        public ArtRec FindArt(Int64 ai)
        {
            // Switches the same cursor to the id key, so code searches and id searches can be
            // mixed.
            this.m_HndCArtigoSearch.SetKeyAIArt(ai, ai);
            if (this.m_HndCArtigoSearch.Get(new object[] { ai }))
            {
                return new ArtRec(this.m_HndCArtigoSearch.Record);
            }
            return null;
        }

        /// <summary>
        /// A scanned code is tried first as a logistic unit and then as an article code; if neither
        /// matches, ai stays 0 and is still passed on. When a unit matched, its unit code and
        /// logistic quantity are copied onto the new line, so a unit whose QtdL is 12 gives
        /// QtdLogistica 12.
        /// </summary>
        public LanRec CreateRecord(string CodArtOrCodUnL)
        {
            Int64 ai = 0;
            UnLRec rec = this.FindUnL(CodArtOrCodUnL);
            if (rec != null)
            {
                ai = rec.AI_Art;
            }
            else
            {
                ArtRec rec2 = this.FindArt(CodArtOrCodUnL);
                if (rec2 != null)
                {
                    ai = rec2.AI_Art;
                }
            }

            if (CreateRecord(ai) != null)
            {
                if (rec != null)
                {
                    this.m_record.CodUniLogistica = rec.CodUnL;
                    this.m_record.QtdLogistica = rec.QtdL;
                }
            }

            return m_record;
        }


        /// <summary>
        /// Clears m_record first, so null is returned when the article is not found by id or the
        /// stock cursor cannot be positioned on it.
        /// </summary>
        public LanRec CreateRecord(long aiart)
        {
            this.m_record = null;
            ArtRec rec = this.FindArt(aiart);
            if (rec != null)
            {
                // Positioning the stock cursor here lets CtrlQtdA be read below and leaves the
                // cursor on this article for the stock update in Insert.
                CArtigo sartigo = this.m_HndCArtigo;
                if (sartigo.Get(new object[] { aiart }))
                {
                    LanRec rec2 = this.CreateRecord();
                    rec2.AI_Art = rec.AI_Art;
                    rec2.AI_Doc = this.m_HndDocumento.Record.AI_Doc;
                    rec2.TxIVA = rec.TxIVA;
                    // Base and net unit price both start at the article price; the discount comes
                    // from the document header and the quantity defaults to 1.
                    rec2.UniB = rec.Preco;
                    rec2.UniL = rec.Preco;
                    rec2.Descnt = this.m_HndDocumento.Record.Descnt;
                    rec2.Qtd = 1.0;
                    // QtdA starts at 1 only for articles whose CtrlQtdA is set, otherwise at 0.
                    rec2.QtdA = (this.m_HndCArtigo.Record.CtrlQtdA()) ? 1 : 0;
                    this.m_record = rec2;
                }
            }
            return this.m_record;
        }

        /// <summary>
        /// Returns a line that already covers this article in a conference document, or null. The
        /// conference list is reloaded and its first line for the article is returned. Failing
        /// that, the first non-pending line of this document for the article is read by index and
        /// returned only if it settles another line (TransfDe not 0). Documents that do not check
        /// lines get null.
        /// </summary>
        public LanRec IsArtInConferencia(long ai_art)
        {
            if (this.m_HndDocumento.ConferirLancamentos())
            {
                this.m_HndDocumento.ReloadConfList();

                LanRecSet set = this.m_HndDocumento.ConfList;
                if (set.First())
                {
                    do
                    {
                        if (set.Record.AI_Art == ai_art)
                        {
                            return set.Record;
                        }
                    }
                    while (set.Next());
                }

                // Key bounds for the index Pendente, AI_Doc, AI_Art, AI_Lan: pending false, this
                // document and article, and any line id from 0 up to long.MaxValue.
                object[] objArray1 = new object[] { false, this.m_HndDocumento.Record.AI_Doc, ai_art, 0 };
                object[] objArray2 = new object[] { false, this.m_HndDocumento.Record.AI_Doc, ai_art, long.MaxValue };

                // The temporary record set is disposed when the using block ends, including when
                // the method returns from inside it.
                using (LanRecSet set2 = new LanRecSet(this.m_db, "IX_PendenteAI_DocAI_ArtAI_Lan", objArray1, objArray2))
                {
                    if (set2.First() && set2.Record.TransfDe != 0L)
                    {
                        return set2.Record;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Helpers are released before the base cursor is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.CloseHndCLancamentoAgr();
            this.CloseHndCArtigo();
            this.CloseHndCArtigoSearch();
            this.CloseHndUnLSearch();

            base.Dispose(disposing);
        }

        private void CloseHndCLancamentoAgr()
        {
            // Disposes once and clears the field, so later calls and a later Dispose do nothing.
            if (this.m_HndCLancamentoAgr != null && !this.m_HndCLancamentoAgr.IsDisposed)
            {
                this.m_HndCLancamentoAgr.Dispose();
                this.m_HndCLancamentoAgr = null;
            }
        }

        private void CloseHndCArtigo()
        {
            if (this.m_HndCArtigo != null && !this.m_HndCArtigo.IsDisposed)
            {
                this.m_HndCArtigo.Dispose();
                this.m_HndCArtigo = null;
            }
        }

        private void CloseHndCArtigoSearch()
        {
            if (this.m_HndCArtigoSearch != null && !this.m_HndCArtigoSearch.IsDisposed)
            {
                this.m_HndCArtigoSearch.Dispose();
                this.m_HndCArtigoSearch = null;
            }
        }

        private void CloseHndUnLSearch()
        {
            if (this.m_HndUnLSearch != null && !this.m_HndUnLSearch.IsDisposed)
            {
                this.m_HndUnLSearch.Dispose();
                this.m_HndUnLSearch = null;
            }
        }

        /// <summary>
        /// Forcing a regularization is allowed only when the document type generates irregular
        /// lines; otherwise false is returned without touching the base set.
        /// </summary>
        public override bool ForcarRegularizacao(short motivo)
        {
            bool ok = false;
            Trace.Assert(this.m_HndDocumento.TipoDoc != null,
                "CLancamento.ForcarRegularizacao: o objecto tipo de documento nao pode ser nulo.");
            Trace.Assert(this.m_HndDocumento.TipoDoc.TpDoc > 0L,
                "CLancamento.ForcarRegularizacao: Tipo de documento inválido.");

            if (this.m_HndDocumento.TipoDoc.GerarLanIrregulares())
            {
                ok = base.ForcarRegularizacao(motivo);
            }
            return ok;
        }

        /// <summary>
        /// Pending is recomputed from the open quantity on every update, or forced to false for
        /// document types without irregular lines. For lines that move stock, the stored version is
        /// read again before saving so that the difference can be applied to the article.
        /// </summary>
        public override bool Update()
        {
            if (this.m_HndDocumento.TipoDoc.GerarLanIrregulares())
            {
                this.m_record.Pendente = this.m_record.HasQtdEmAberto();
            }
            else
            {
                this.m_record.Pendente = false;
            }

            if (!m_record.MovimentaStock()) {
                return base.Update();
            }

            bool ok = false;
            // mantem uma copia do registo para actualizar o stock mais a frente
            LanRec oldrec=(LanRec)this.m_record.Clone();
            LanRec recforstock = null;

            // If the stored row cannot be read, recforstock stays null and the row is saved
            // without any stock change.
            if ((ok = this.Get(new object[] { this.m_record.AI_Doc, this.m_record.AI_Lan, this.m_record.MovStock })))
            {
                recforstock = (LanRec)this.m_record.Clone();
            }
            this.m_record = oldrec;
            if ((ok = base.Update()) && recforstock != null) {
                CArtigo art = GetHndCArtigo();
                ArtRec old = null;
                if (art != null && art.Record != null) {
                    bool upd = false;
                    old = (ArtRec)art.Record.Clone();
                    // The old quantity is taken out and the new one put in, both signed by m_qmf.
                    // Example: stored Qtd 5, edited Qtd 8. On an entry document stock goes -5 +8,
                    // a net +3; on an outgoing document it goes +5 -8, a net -3.
                    if (oldrec.Qtd != recforstock.Qtd) {
                        upd = true;
                        art.Record.Qtd -= recforstock.Qtd * m_qmf;
                        art.Record.Qtd += oldrec.Qtd * m_qmf;
                    }
                    // The bonus quantity is adjusted in the same way, independently of Qtd.
                    if (oldrec.QtdBonus != recforstock.QtdBonus) {
                        upd = true;
                        art.Record.Qtd -= recforstock.QtdBonus * m_qmf;
                        art.Record.Qtd += oldrec.QtdBonus * m_qmf;
                    }
                    if (upd) {
                        art.Update();
                        // Fires only for outgoing documents, and only when stock was already
                        // negative before this change. q is the change in absolute quantity, so
                        // going from 5 to 8 gives 3.
                        if (m_qmf < 0 && old.Qtd < 0 && m_OnNegativeStockControl != null) {
                            double q=Math.Abs(oldrec.Qtd) - Math.Abs(recforstock.Qtd);
                            m_OnNegativeStockControl(string.Format("Com o presente movimento {0:0.###} o saldo disponível {1:0.###} fica negativo {2:0.###}.", q, old.Qtd, art.Record.Qtd));
                        }
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// Inserts the current line, or the lines it is split into, and moves stock for each line
        /// written.
        /// </summary>
        public override bool Insert()
        {
            bool ok = false;
            int numnewlancs=0;

            bool CtrlIrregulares = m_HndDocumento.TipoDoc.GerarLanIrregulares();

            // Conference path: the new line is matched against the pending lines of the conference
            // list.
            if (this.m_HndDocumento != null && this.m_HndDocumento.ConferirLancamentos())
            {
                SortedList<long, LanRec> lst_rec = this.RegularizaLancamento();
                // With no match, or a zero quantity against a single candidate, the line is
                // written on its own with no origin line.
                if (lst_rec == null || lst_rec.Count == 0)
                {
                    if (CtrlIrregulares)
                    {
                        this.m_record.Pendente = this.m_record.HasQtdEmAberto();
                    }
                    else
                    {
                        this.m_record.Pendente = false;
                    }

                    this.m_record.TransfDe = 0L;
                    this.m_record.MotRegF = 0;
                    ok = base.Insert();
                }
                else
                {
                    // Each listed line is written in key order. It may be the current line linked
                    // to its origin, a remainder with TransfDe 0, or whatever the regularization
                    // handler left in the list, since the handler receives this same list.
                    foreach (KeyValuePair<long, LanRec> pair in lst_rec)
                    {
                        this.m_record = pair.Value;
                        if (!CtrlIrregulares)
                        {
                            this.m_record.Pendente = false;
                        }
                        if ((ok = base.Insert()))
                        {
                            numnewlancs++;
                            if (this.m_record.MovimentaStock())
                            {
                                // Stock is moved for each written line here, which is why the
                                // final update below is skipped once numnewlancs is positive.
                                this.UpdateStockInserted();
                            }
                            // After each insert the conference list is reloaded, and the origin
                            // line gets the written quantities added to QtdReg and QtdAReg. The
                            // scan stops at that line, and a line without an origin stops it at
                            // once.
                            this.m_HndDocumento.ReloadConfList();
                            LanRecSet confset = this.m_HndDocumento.ConfList;
                            if (confset.First())
                            {
                                do
                                {
                                    if (pair.Value.TransfDe <= 0L)
                                    {
                                        break;
                                    }
                                    if (pair.Value.TransfDe == confset.Record.AI_Lan)
                                    {
                                        confset.Record.QtdReg += pair.Value.Qtd;
                                        confset.Record.QtdAReg += pair.Value.QtdA;
                                        if (confset.Update())
                                        {
                                            break;
                                        }
                                        break;
                                    }
                                }
                                while (confset.Next());
                            }
                        }
                        else
                        {
                            // The first failed insert ends the loop; lines already written stay
                            // written and ok is false.
                            ok = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                // Outside the conference path, the line is pending exactly when the document type
                // generates irregular lines.
                this.m_record.Pendente = CtrlIrregulares;
                this.m_record.TransfDe = 0L;
                this.m_record.MotRegF = 0;
                ok = base.Insert();
            }


            // updata stock
            if (ok && numnewlancs == 0 && this.m_record.MovimentaStock()) {
                // Only the single-line paths get here, because the listed path has already moved
                // stock for each line it wrote.
                this.UpdateStockInserted();
            }

            // A count above 1 means the entry was split or written as several lines, so listeners
            // are told that extra lines were added.
            if (numnewlancs > 1 && m_OnNewAutoLancAdded != null)
            {
                m_OnNewAutoLancAdded();
            }
            return ok;
        }

        /// <summary>
        /// Adds the line's quantity and bonus, signed by m_qmf, to the article of m_record.
        /// Example: on an outgoing document with Qtd 2 and bonus 1, stock drops by 3, and a warning
        /// is raised if stock was already negative before.
        /// </summary>
        private void UpdateStockInserted()
        {
            CArtigo sartigo=GetHndCArtigo();
            ArtRec sartrec = null;
            if (sartigo != null && sartigo.Record != null) {
                sartrec=(ArtRec)sartigo.Record.Clone();
                sartigo.Record.Qtd += this.m_record.Qtd * this.m_qmf;
                sartigo.Record.Qtd += this.m_record.QtdBonus * this.m_qmf;
                sartigo.Update();
                if (m_qmf < 0 && sartrec.Qtd < 0 && m_OnNegativeStockControl!= null) {
                    m_OnNegativeStockControl(string.Format("Com o presente movimento {0:0.###} o saldo disponível {1:0.###} fica negativo {2:0.###}.", this.m_record.Qtd+this.m_record.QtdBonus, sartrec.Qtd, sartigo.Record.Qtd));
                }
            }
        }

        /// <summary>
        /// Returns copies of the pending conference lines for the current line's article, keyed by
        /// line id, or null when the document does not check lines. The conference list is read as
        /// it stands, without reloading it.
        /// </summary>
        public SortedList<long, LanRec> GetListaNaoRegularizados(bool ofcurrentRecord)
        {
            if (this.m_HndDocumento == null || !this.m_HndDocumento.ConferirLancamentos())
            {
                return null;
            }

            SortedList<long, LanRec> ret = new SortedList<long, LanRec>();
            LanRecSet set = this.m_HndDocumento.ConfList;
            if (set.First())
            {
                do
                {
                    if (this.m_record.AI_Art == set.Record.AI_Art && set.Record.Pendente)
                    {
                        if ((!ofcurrentRecord || this.m_record.AI_Art == set.Record.AI_Art))
                        {
                            ret.Add(set.Record.AI_Lan, (LanRec)set.Record.Clone());
                        }
                    }
                    continue;
                }
                while (set.Next());
            }

            return ret;
        }

        /// <summary>
        /// Decides which pending conference lines of the same article the current line settles. An
        /// exact match on open quantity wins at once: the current line is linked to that line and
        /// returned alone. Otherwise all candidates are gathered. One candidate gets the line
        /// linked to it, several go to m_OnRegularizaLancamento, and none gives an empty list.
        /// m_record is changed in place (TransfDe, and Qtd when the line is split).
        /// </summary>
        private SortedList<long, LanRec> RegularizaLancamento()
        {
            if (this.m_HndDocumento == null || !this.m_HndDocumento.ConferirLancamentos())
            {
                return null;
            }

            SortedList<long, LanRec> ret = new SortedList<long, LanRec>();
            LanRecSet set = this.m_HndDocumento.ConfList;

            if (set.First())
            {
                do
                {
                    if (this.m_record.AI_Art == set.Record.AI_Art && set.Record.Pendente)
                    {
                        // Exact floating-point comparison: 4.0 entered against 4.0 open matches,
                        // but a value that differs only by rounding does not.
                        if (this.m_record.Qtd == set.Record.QtdEmAberto)
                        {
                            ret.Clear();
                            this.m_record.TransfDe = set.Record.AI_Lan;
                            ret.Add(set.Record.AI_Lan, (LanRec)this.m_record.Clone());
                            return ret;
                        }
                        ret.Add(set.Record.AI_Lan, (LanRec)set.Record.Clone());
                    }
                    continue;
                }
                while (set.Next());
            }

            if (ret.Count == 1)
            {
                // A zero quantity with a single candidate returns null, so Insert writes the line
                // unlinked.
                if (this.m_record.Qtd == 0.0)
                {
                    ret = null;
                }
                else
                {
                    LanRec ReferenceLancamento = ret.Values[0];
                    LanRec RemainingLancamento = null;
                    // Any excess over the open quantity is split off. Example: open 4, entered 10.
                    // The current line becomes 4, linked to the candidate, and a remainder of 6 is
                    // prepared with no origin and QtdReg 0.
                    if (this.m_record.Qtd > ReferenceLancamento.QtdEmAberto)
                    {
                        double remaining = Math.Abs((double)(this.m_record.Qtd - ReferenceLancamento.QtdEmAberto));
                        this.m_record.Qtd = ReferenceLancamento.QtdEmAberto;
                        RemainingLancamento = (LanRec)this.m_record.Clone();
                        RemainingLancamento.Pendente = this.m_HndDocumento.TipoDoc.GerarLanIrregulares();
                        RemainingLancamento.Qtd = remaining;
                        RemainingLancamento.QtdReg = 0.0;
                        RemainingLancamento.TransfDe = 0;
                    }
                    this.m_record.TransfDe = ReferenceLancamento.AI_Lan;
                    ret.Clear();
                    // Keyed by the origin line id, as in the exact-match case.
                    ret.Add(this.m_record.TransfDe, (LanRec)this.m_record.Clone());
                    if (RemainingLancamento != null)
                    {
                        // The remainder is kept only if the user agrees; on no, the line stays
                        // capped at the open quantity and the excess is dropped.
                        if (Question("A quantidade introduzida é superior a quantidade pendente.Deseja separar o lançamento?"))
                        {
                            // The remainder is keyed 0, its TransfDe, so it sorts ahead of any
                            // positive key.
                            ret.Add(RemainingLancamento.TransfDe, RemainingLancamento);
                        }
                    }
                }
            }
            else if (ret.Count > 1)
            {
                // With several candidates, the handler receives the list and a copy of the line;
                // without a handler, the candidates themselves are returned.
                if (this.m_OnRegularizaLancamento != null)
                {
                    this.m_OnRegularizaLancamento(ret, (LanRec)this.m_record.Clone());
                }
            }
            return ret;
        }

        /// <summary>
        /// Removes a line and takes its quantity and bonus back out of stock, reversing
        /// UpdateStockInserted.
        /// </summary>
        public override bool Delete(int mode)
        {
            // The article cursor is positioned and the line copied before the delete, while
            // m_record is still the line being deleted.
            CArtigo cart=GetHndCArtigo();
            LanRec lk = (LanRec)m_record.Clone();

            bool ok = base.Delete(mode);
            if (ok && lk.MovimentaStock() && cart != null && cart.Record != null) {
                ArtRec old = (ArtRec)cart.Record.Clone();
                cart.Record.Qtd -= lk.Qtd*m_qmf;
                cart.Record.Qtd -= lk.QtdBonus*m_qmf;
                cart.Update();
            }
            return ok;
        }
    }
}
