using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlServerCe;
using TelraNix;
using QUAVADEX.BD.TBL;

namespace LocalPrintIF
{
    /// <summary>
    /// Adapts either a stored article row or an aggregated ArtToPrint into the printable article
    /// fields; Agr starts null in both cases and is filled later by the listing's detail methods.
    /// </summary>
    public class LocalPrintArtigoRecord : PrintArtigoRecord
    {
        private QUAVADEX.BD.TBL.TBLArt.Record m_record;

        public LocalPrintArtigoRecord( QUAVADEX.BD.TBL.TBLArt.Record rec )
        {
            m_record = rec;
            SetValues();
        }

        public LocalPrintArtigoRecord( ArtToPrint artigo )
        {
            CodArt = artigo.Codigo;
            DesignArt = artigo.Descricao;
            DesignArt01 = String.Empty;
            TxIVA = 0;
            Qtd = 0;
            QtdA = 0;
            QtdLog = 0;
            Preco = 0;
            QtdV = artigo.QV;
            QtdE = artigo.QE;
            QtdS = artigo.QS;
            Agr = null; 
        }

        /// <summary>
        /// Copies the stored row into the base fields, turning null or empty designations into
        /// empty strings so the printer never sees null text; Preco takes the row's Preco0 column.
        /// </summary>
        private void SetValues()
        {
            CodArt = m_record.CodArt;
            DesignArt = String.IsNullOrEmpty( m_record.Design ) ? String.Empty : m_record.Design;
            DesignArt01 = String.IsNullOrEmpty(m_record.Design01) ? String.Empty : m_record.Design01;
            TxIVA = m_record.TxIVA;
            Qtd = m_record.Qtd;
            QtdA = m_record.QtdA;
            QtdLog = m_record.QtdLog;
            Preco = m_record.Preco0;

            Agr = null;
        }        
    }

    /// <summary>
    /// Wraps one group record of an article, normalising null serial number and lot to empty
    /// strings and reformatting the validity date.
    /// </summary>
    public class LocalPrintArtigoAgrRecord : PrintArtigoAgrRecord
    {
        private QUAVADEX.BD.TBL.TBLArtAgr.Record m_record;

        public LocalPrintArtigoAgrRecord(QUAVADEX.BD.TBL.TBLArtAgr.Record rec)
        {
            m_record = rec;
            SetValues();
        }

        private void SetValues()
        {
            NrSerie = (m_record.NrSerie == null) ? String.Empty : m_record.NrSerie;
            Lote = (m_record.Lote == null) ? String.Empty : m_record.Lote;
            // DtVal is stored as a number in yyyyMMdd form; 0 means no date and prints as an empty
            // string.
            long l = m_record.DtVal;
            if (l != 0 )
            {
                // The number is padded to eight digits, parsed exactly as yyyyMMdd and rewritten
                // as yyyy-MM-dd; a value that is not a real date makes ParseExact throw.
                DateTime d = DateTime.ParseExact(l.ToString("00000000"), "yyyyMMdd", new System.Globalization.CultureInfo("pt-PT"));
                DtVal = d.ToString("yyyy-MM-dd");
            }
            else
                DtVal = String.Empty;
            Qtd = m_record.Qtd;
            QtdLog = m_record.QtdLog;
        }
    }

    public struct ArtToPrint
    {
        public long AI_Art;
        public string Codigo;
        public string Descricao;
        public decimal QV, QS, QE;
        /// <summary>
        /// The argument is ignored; this constructor sets the text fields to empty strings instead
        /// of the null a default struct would hold, and zeroes the id and quantities.
        /// </summary>
        public ArtToPrint(int x) : this()
        {
            AI_Art = 0;
            Codigo = string.Empty;
            Descricao = String.Empty;
            QV = QS = QE = 0;
        }
    }

    public class LocalPrintListagemArtigos : PrintListagemArtigos
    {
        private long  m_dtListagemBeg,m_dtListagemEnd;
        protected long DtListagemBeg {
            get { return m_dtListagemBeg; }
            set { m_dtListagemBeg = value;}
        }
        protected long DtListagemEnd
        {
            get { return m_dtListagemEnd; }
            set { m_dtListagemEnd = value; }
        }
        public override string ListDocsE
        {
            get;
            protected set;
        }
        private TI_PDA.BD.TBL.DocArt  m_DocArt;
        private QUAVADEX.BD.TBL.TBLArt.Record m_ArtRecord;

        private QUAVADEX.BD.TBL.DocArtAgr m_DocArtAgr;
        private QUAVADEX.BD.TBL.TBLArtAgr.Record m_ArtAgrRecord;

        private QUAVADEX.BD.BD_Base m_db;
        private SortedList<string, ArtToPrint> m_list = new SortedList<string, ArtToPrint>();
        private SqlCeResultSet m_rs;
        private IEnumerator<KeyValuePair<string,ArtToPrint>> m_listEnum;
        public decimal m_TQV,m_TQS,m_TQE;
        public decimal m_TQVN,m_TQSN,m_TQEN;

        public LocalPrintListagemArtigos(QUAVADEX.BD.BD_Base db,long dtB,long dtE)
        {
            m_db = db;
            m_dtListagemBeg = dtB;
            m_dtListagemEnd = dtE;
        }
        public LocalPrintListagemArtigos(QUAVADEX.BD.BD_Base db)
            : this(db, 0, 0)
        { }

        /// <summary>
        /// Reads the seller from the global configuration, turning a null or empty name into an
        /// empty string.
        /// </summary>
        private void SetVendedor()
        {
            NrVendedor = DraneTia.Program.Config.Terc.NrVnd;
            NomeVendedor = String.IsNullOrEmpty(DraneTia.Program.Config.Terc.NomeVnd) ? String.Empty : DraneTia.Program.Config.Terc.NomeVnd;
        }
        
        public override void Init()
        {
            HasDoc = true;

            SetVendedor();

            if (m_TipoListagem == TpListArt.colectas)
            {
                ListDocsE = String.Empty;

                m_DocArt = new TI_PDA.BD.TBL.DocArt(m_db);
                m_DocArtAgr = new QUAVADEX.BD.TBL.DocArtAgr(m_db);

                // Colectas lists only articles whose Qtd is above zero; if none, HasDoc becomes
                // false and the document-list step is skipped.
                string q = String.Format(@"SELECT * FROM {0} WHERE {1}>0",TBLArt.TableName, TBLArt.FieldNames.Qtd);
                m_DocArt.Load(q, true);
                if ((m_ArtRecord = m_DocArt.First()) == null)
                {
                    HasDoc = false;
                    return;
                }


                // Argument {3} is the literal 1, so the query keeps headers whose Deleted field is
                // not 1 and whose TpDoc lies from 1 to 999.
                string query = String.Format(@"SELECT * FROM {0} WHERE {1}<>{3} AND {2} BETWEEN 1 AND 999;",
                    TBLDocHdr.TableName, TBLDocHdr.FieldNames.Deleted, TBLDocHdr.FieldNames.TpDoc, 1);
                using (DocHdr docHdr = new DocHdr(m_db))
                {
                    docHdr.Load(query, true);
                    TBLDocHdr.Record rec = null;
                    int c = 0;

                    StringBuilder sb = new StringBuilder();
                    
                    rec = docHdr.First();
                    while (rec != null)
                    {
                        // Only headers for which HasLancamento returns true are listed; the
                        // counter c puts a semicolon before every entry except the first, so two
                        // such headers give "A;B".
                        if (docHdr.HasLancamento())
                        {
                            if (c!=0)
                                sb.Append(";");
                            sb.Append(Docum.Decode((uint)rec.TpDoc, (ulong)rec.NrDoc));
                            c++;
                        }
                        rec = docHdr.Next();
                    }

                    ListDocsE = sb.ToString();
                }
            }
            else if (m_TipoListagem == TpListArt.todos)
            {

                if (m_rs == null)
                {

                    // Joins each document line to its article and to its header, keeping headers
                    // with Anulado 0 and a DtDocum inside the date range.
                    string query = String.Format(@"SELECT L.{3}, A.{4}, A.{5}, D.{6},L.{8},L.{9} FROM 
{0} L JOIN {1} A ON L.{3}=A.{3} JOIN {2} D ON L.{7}=D.{7} AND D.{13}=0 AND {10} BETWEEN {11} AND {12};",
                        TBLDocLan.TableName, TBLArt.TableName, TBLDocHdr.TableName,
                        TBLDocLan.FieldNames.AI_Art, TBLArt.FieldNames.CodArt, TBLArt.FieldNames.Design,
                        TBLDocHdr.FieldNames.TpDoc, TBLDocLan.FieldNames.AI_Doc, TBLDocLan.FieldNames.Qtd,
                        TBLDocLan.FieldNames.QtdBonus, TBLDocHdr.FieldNames.DtDocum,
                        m_dtListagemBeg, m_dtListagemEnd, TBLDocHdr.FieldNames.Anulado);
                    m_rs = m_db.ExecResultSet(query, ResultSetOptions.Scrollable);

                    long aiDoc = 0;
                    decimal qt = 0;
                    while (m_rs.Read())
                    {
                        ArtToPrint item = new ArtToPrint(0);
                        item.AI_Art = m_rs.GetInt64(0);
                        item.Codigo = m_rs.GetString(1);
                        item.Descricao = m_rs.GetString(2);
                        // Column 3 is the header's TpDoc, and it is what the document-kind checks
                        // below receive.
                        aiDoc = m_rs.GetInt64(3);
                        // A line's quantity is its Qtd plus its QtdBonus.
                        qt =  m_rs.GetDecimal(4) + m_rs.GetDecimal(5);

                        // The checks run in order and the first match wins; a line matching none
                        // still creates or keeps the article entry but adds nothing to it.
                        if (QUAVADEX.BD.TBL.Docum.IsDocEntrada((uint)aiDoc))                            
                            item.QE = qt;
                        else if (QUAVADEX.BD.TBL.Docum.IsDocVenda((uint)aiDoc)) 
                           item.QV = qt;
                        else if (QUAVADEX.BD.TBL.Docum.IsDocSaida((uint)aiDoc))
                            item.QS = qt;
                        // Lines are merged per article code: an entry line of 5 and a sale line of
                        // 3 for the same code give one item with QE 5 and QV 3. The struct copy is
                        // stored back, otherwise the sums would be lost.
                        if (m_list.ContainsKey(item.Codigo))
                        {
                            ArtToPrint oItem = m_list[item.Codigo];
                            
                            oItem.QE += item.QE;
                            oItem.QV += item.QV;
                            oItem.QS += item.QS;
                            m_list[item.Codigo] = oItem;
                        }
                        else
                            m_list.Add(item.Codigo, item);
                            
                    }
                    m_listEnum = m_list.GetEnumerator();

                    HasDoc = (m_list.Count > 0);
                }
            }
            else
                HasDoc = false;
        }

        /// <summary>
        /// Disposes the two table wrappers once, guarded by IsDisposed, and nulls them; after this
        /// the colectas navigation cannot be used without another Init.
        /// </summary>
        public override void Terminate()
        {
            if (m_DocArt != null && !m_DocArt.IsDisposed)
            {
                m_DocArt.Dispose();
                m_DocArt = null;
            }
            if (m_DocArtAgr != null && !m_DocArtAgr.IsDisposed)
            {
                m_DocArtAgr.Dispose();
                m_DocArtAgr = null;
            }
        }

        /// <summary>
        /// Restarts navigation. In colectas it repositions on the first article and loads its group
        /// records; it returns true even when that article has no group record, leaving Artigos.Agr
        /// null.
        /// </summary>
        public override bool FirstLine()
        {
            if (!HasDoc)
                return false;

            if (m_TipoListagem == TpListArt.colectas)
            {
                if ((m_ArtRecord = m_DocArt.First()) == null)
                {
                    return false;
                }
                Artigos = new LocalPrintArtigoRecord(m_ArtRecord);
                FirstLineDetalhe();
            }
            else if (m_TipoListagem == TpListArt.todos)
            {
                // Reset rewinds the enumerator to before the first item so FirstLine can be called
                // again after walking the list.
                m_listEnum.Reset();
                if (m_listEnum.MoveNext())
                {
                    // Totals restart from the first item's values. For QE values 4 and then -2,
                    // FirstLine gives m_TQE 4 and m_TQEN 0, and the next NextLine gives 2 and -2.
                    m_TQE = m_listEnum.Current.Value.QE;
                    m_TQV = m_listEnum.Current.Value.QV;
                    m_TQS = m_listEnum.Current.Value.QS;

                    m_TQEN = m_TQVN = m_TQSN = 0;
                    if (m_listEnum.Current.Value.QE < 0)
                        m_TQEN = m_listEnum.Current.Value.QE;
                    if (m_listEnum.Current.Value.QV < 0)
                        m_TQVN = m_listEnum.Current.Value.QV;
                    if (m_listEnum.Current.Value.QS < 0)
                        m_TQSN = m_listEnum.Current.Value.QS;

                    Artigos = new LocalPrintArtigoRecord(m_listEnum.Current.Value);
                    return true;
                }
                
                return false;
            }
            else
                return false;
            return true;
        }

        public override bool PrevLine()
        {
            if (!HasDoc)
                return false;

            if (m_TipoListagem == TpListArt.colectas)
            {
                if (PrevLineDetalhe())
                    return true;

                if ((m_ArtRecord = m_DocArt.Prev()) == null)
                    return false;
                Artigos = new LocalPrintArtigoRecord(m_ArtRecord);
                FirstLineDetalhe();
            }
            else if (m_TipoListagem == TpListArt.todos)
            {
                return false;
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// In colectas each call yields the next group record of the current article, or, once
        /// those run out, the next article with its first group record.
        /// </summary>
        public override bool NextLine()
        {
            if (!HasDoc)
                return false;

            if (m_TipoListagem == TpListArt.colectas)
            {
                if (NextLineDetalhe())
                    return true;

                if ((m_ArtRecord = m_DocArt.Next()) == null)
                    return false;
                Artigos = new LocalPrintArtigoRecord(m_ArtRecord);
                FirstLineDetalhe();
            }
            else if (m_TipoListagem == TpListArt.todos)
            {
                // Totals grow only as lines are visited forward, so the GetTotal methods give the
                // full sums only after NextLine has returned false.
                if (m_listEnum.MoveNext())
                {
                    m_TQE += m_listEnum.Current.Value.QE;
                    m_TQV += m_listEnum.Current.Value.QV;
                    m_TQS += m_listEnum.Current.Value.QS;

                    if (m_listEnum.Current.Value.QE < 0)
                        m_TQEN += m_listEnum.Current.Value.QE;
                    if (m_listEnum.Current.Value.QV < 0)
                        m_TQVN += m_listEnum.Current.Value.QV;
                    if (m_listEnum.Current.Value.QS < 0)
                        m_TQSN += m_listEnum.Current.Value.QS;                    

                    Artigos = new LocalPrintArtigoRecord(m_listEnum.Current.Value);
                    return true;
                }
            
                return false;
            }
            else
                return false;
            return true;
        }

        public override decimal GetTotalQtdE()
        {
            return m_TQE;
        }
        public override decimal GetTotalQtdEN()
        {
            return m_TQEN;
        }
        public override decimal GetTotalQtdS()
        {
            return m_TQS;
        }
        public override decimal GetTotalQtdSN()
        {
            return m_TQSN;
        }
        public override decimal GetTotalQtdV()
        {
            return m_TQV;
        }
        public override decimal GetTotalQtdVN()
        {
            return m_TQVN;
        }

        /// <summary>
        /// Reloads m_DocArtAgr with the group records of the current article that have positive Qtd
        /// and attaches the first one to Artigos; it returns false if there is none or no article
        /// line yet.
        /// </summary>
        public override bool FirstLineDetalhe()
        {
            if (!HasDoc)
                return false;

            if (m_ArtRecord == null)
                return false;

            string qryAgr = String.Format(@"SELECT * FROM {0} WHERE {1}={2} AND {3}>0", 
                TBLArtAgr.TableName, TBLArtAgr.FieldNames.AI_Art, m_ArtRecord.AI_Art, TBLArtAgr.FieldNames.Qtd);
            m_DocArtAgr.Load(qryAgr, true);

            m_ArtAgrRecord = m_DocArtAgr.First();
            if (m_ArtAgrRecord != null && m_ArtRecord != null && Artigos != null)
            {
                Artigos.Agr = new LocalPrintArtigoAgrRecord(m_ArtAgrRecord);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Moves within the group records loaded by FirstLineDetalhe; it returns false at the start
        /// so PrevLine can fall back to the previous article.
        /// </summary>
        public override bool PrevLineDetalhe()
        {
            if (!HasDoc)
                return false;
            
            m_ArtAgrRecord = m_DocArtAgr.Prev();
            if (m_ArtAgrRecord != null && m_ArtRecord != null && Artigos != null)
            {
                Artigos.Agr = new LocalPrintArtigoAgrRecord(m_ArtAgrRecord);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns false past the last group record, which is the signal NextLine uses to advance
        /// to the next article.
        /// </summary>
        public override bool NextLineDetalhe()
        {
            if (!HasDoc)
                return false;
            
            m_ArtAgrRecord = m_DocArtAgr.Next();
            if (m_ArtAgrRecord != null && m_ArtRecord != null && Artigos != null)
            {
                Artigos.Agr = new LocalPrintArtigoAgrRecord(m_ArtAgrRecord);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Only stores the mode; it takes effect on the next Init and the navigation calls that
        /// follow it.
        /// </summary>
        public override void SetTpListagem( TpListArt tpListagem)
        {
            m_TipoListagem = tpListagem;
        }
    }

    /// <summary>
    /// Transport-guide source: each article line gets a fresh per-document result set, and the
    /// detail methods read that set into GuiaTrnp.
    /// </summary>
    public class LocalPrintGuiaTrasporte : PrintGuiaTransporte
    {
        private TI_PDA.BD.TBL.DocArt  m_DocArt;
        private QUAVADEX.BD.TBL.TBLArt.Record m_ArtRecord;

        private QUAVADEX.BD.BD_Base  m_db;
        private SqlCeResultSet m_rs = null;

        public LocalPrintGuiaTrasporte(QUAVADEX.BD.BD_Base db)
        {
            m_db = db;
        }

        private void SetVendedor()
        {
            NrVendedor = DraneTia.Program.Config.Terc.NrVnd;
            NomeVendedor = String.IsNullOrEmpty(DraneTia.Program.Config.Terc.NomeVnd) ? String.Empty : DraneTia.Program.Config.Terc.NomeVnd;
        }

        /// <summary>
        /// GuiaTrnp is created once here and overwritten by every detail read. The article query
        /// keeps articles that have at least one document line whose header TpDoc is between 1 and
        /// 999.
        /// </summary>
        public override void Init()
        {
            SetVendedor();

            GuiaTrnp = new PrintGuiaTranspDetRecord();

            m_DocArt = new TI_PDA.BD.TBL.DocArt(m_db);
            string q = String.Format(@"SELECT * FROM {0} A WHERE EXISTS(
SELECT {1} FROM {2} L JOIN {3} D ON D.{5}=L.{5} WHERE D.{4} BETWEEN 1 AND 999 AND L.{1}=A.{1});", TBLArt.TableName, TBLArt.FieldNames.AI_Art,
                TBLDocLan.TableName, TBLDocHdr.TableName, TBLDocHdr.FieldNames.TpDoc, TBLDocHdr.FieldNames.AI_Doc);

            m_DocArt.Load(q, true);
            if ((m_ArtRecord = m_DocArt.First()) == null)
                HasDoc = false;
        }

        /// <summary>
        /// Closes the previous article's result set before opening the next, so at most one is
        /// open; with no current article it leaves m_rs null.
        /// </summary>
        private void ProcessDetalhe()
        {
            if (m_rs!=null)
            {
                m_rs.Close();
                m_rs = null;
            }
            if (m_ArtRecord != null)
            {
                // Groups the article's lines by header type and number, summing Qtd and the QtdA
                // column, for headers whose Deleted field is not 1 and whose Anulado is 0, joined
                // to the document-type table.
                string q = String.Format(@"SELECT D.{5},D.{6},SUM(L.{0}),SUM(L.{12}) Q FROM {1} L 
JOIN {8} D ON L.{4}=D.{4} JOIN {9} T ON D.{5}=T.{5}
WHERE L.{2}={3} AND D.{10}<>{13} AND D.{11}=0 GROUP BY D.{5},D.{6};",   TBLDocLan.FieldNames.Qtd, TBLDocLan.TableName,
                   TBLDocLan.FieldNames.AI_Art, m_ArtRecord.AI_Art, TBLDocLan.FieldNames.AI_Doc,TBLDocHdr.FieldNames.TpDoc,
                   TBLDocHdr.FieldNames.NrDoc,TBLArt.FieldNames.Design,TBLDocHdr.TableName, TBLTpDoc.NAME,TBLDocHdr.FieldNames.Deleted,
                   TBLDocHdr.FieldNames.Anulado,"QtdA",1);

            m_rs = m_db.ExecResultSet(q, ResultSetOptions.Scrollable);

            }
        }

        /// <summary>
        /// Closes both the table wrapper and any open result set, each only once.
        /// </summary>
        public override void Terminate()
        {
            if (m_DocArt != null && !m_DocArt.IsDisposed)
            {
                m_DocArt.Dispose();
                m_DocArt = null;
            }
            if (m_rs != null)
            {
                m_rs.Close();
                m_rs = null;
            }
        }

        /// <summary>
        /// Each line method moves the article cursor, rebuilds the detail result set for the new
        /// article and replaces Artigos; it returns false when there is no document or no article
        /// in that direction.
        /// </summary>
        public override bool FirstLine()
        {
            if (!HasDoc)
                return false;

            m_ArtRecord = m_DocArt.First();
            if (m_ArtRecord == null)
                return false;

            ProcessDetalhe();
            Artigos = new LocalPrintArtigoRecord(m_ArtRecord);
            
            return true;
        }

        public override bool PrevLine()
        {
            if (!HasDoc)
                return false;
            m_ArtRecord = m_DocArt.Prev();
            if (m_ArtRecord == null)
                return false;

            ProcessDetalhe();
            Artigos = new LocalPrintArtigoRecord(m_ArtRecord);
            return true;
        }

        public override bool NextLine()
        {
            if (!HasDoc )
                return false;
            m_ArtRecord = m_DocArt.Next();
            if (m_ArtRecord == null)
                return false;

            ProcessDetalhe();
            Artigos = new LocalPrintArtigoRecord(m_ArtRecord);
            return true;
        }

        /// <summary>
        /// Detail methods only read the result set built by the last line move, and return false
        /// before any line has been read.
        /// </summary>
        public override bool FirstLineDetalhe()
        {
            if (m_rs == null)
                return false;

            if (m_rs.ReadFirst())
                return SetDetFields();

            return false;
        }

        /// <summary>
        /// Columns are TpDoc, NrDoc, summed Qtd and summed QtdA. For documents that count as sale
        /// or exit both sums change sign, so a sale totalling 3 prints as -3.
        /// </summary>
        private bool SetDetFields()
        {
            long tpDoc = m_rs.GetInt64(0);
            int nrDoc = (int)m_rs.GetInt64(1);
            decimal qt = m_rs.GetDecimal(2);
            long qb = m_rs.GetInt64(3);

            GuiaTrnp.Doc = Docum.Decode((uint)tpDoc, (ulong)nrDoc);
            GuiaTrnp.Qtd = Docum.IsDocVenda((uint)tpDoc) || Docum.IsDocSaida((uint)tpDoc) ? qt * -1 : qt;
            GuiaTrnp.QtdLog = (Docum.IsDocVenda((uint)tpDoc) || Docum.IsDocSaida((uint)tpDoc)) && qb != 0 ? qb * -1 : qb;

            return true;
        }

        /// <summary>
        /// Read advances one row, so right after a line move it returns the first row, the same one
        /// FirstLineDetalhe gives.
        /// </summary>
        public override bool NextLineDetalhe()
        {
            if (m_rs == null)
                return false;

            if (m_rs.Read())
                return SetDetFields();

            return false;
        }

        /// <summary>
        /// ReadPrevious relies on the scrollable option used when the result set was opened.
        /// </summary>
        public override bool PrevLineDetalhe()
        {
            if (m_rs == null)
                return false;

            if (m_rs.ReadPrevious())
                return SetDetFields();

            return false;
        }
    }

}
