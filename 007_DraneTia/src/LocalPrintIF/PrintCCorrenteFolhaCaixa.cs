using System;
using TelraNix;
using TI_PDA.BD.TBL;
using TI_PDA.BD;
using TI_PDA.Util;
using PDAApplication = DraneTia.Program;


namespace LocalPrintIF
{
    public class LocalPrintCCorrenteFolhaCaixaRecord : PrintCCorrenteFolhaCaixaRecord
    {
        /// <summary>
        /// Only one of these two records is set, depending on which constructor ran.
        /// </summary>
        private TBLTpDocPoc.Record m_DocPocRecord;
        private TBLCtaLan.Record m_CtaLanRecord;
        IFormatProvider m_fp = new System.Globalization.CultureInfo("pt-PT");

        public LocalPrintCCorrenteFolhaCaixaRecord(TBLTpDocPoc.Record rec)
            : base()
        {
            m_DocPocRecord = rec;
            SetDocPocValues();
        }

        public LocalPrintCCorrenteFolhaCaixaRecord(TBLCtaLan.Record rec)
            : base()
        {
            m_CtaLanRecord = rec;
            SetCtaLanValues();
        }

        /// <summary>
        /// A document-type row acts as a section line: it carries the type's text and Design, the
        /// DataLct placed on it by the caller, and zero amounts.
        /// </summary>
        private void SetDocPocValues()
        {
            Nome = m_DocPocRecord.TpDocPocSt;
            DtLan = m_DocPocRecord.DataLct;
            DtLim = String.Empty;
            NrDoc = 0;
            TpDoc = m_DocPocRecord.TpDocPocSt;
            Design = m_DocPocRecord.Design;
            Valor = 0;
            Saldo = 0;
            Obs = String.Empty;
        }

        /// <summary>
        /// Design and NrCli are read from the entry record, so the caller must fill them before
        /// construction. Obs is copied as is, including null.
        /// </summary>
        private void SetCtaLanValues()
        {
            Nome = DocTpDocPoc.Code((uint)m_CtaLanRecord.TpDocPoc,(int)m_CtaLanRecord.NrDoc);
            DtLan = m_CtaLanRecord.DtLct == 0 ? String.Empty : DateTime.ParseExact(m_CtaLanRecord.DtLct.ToString(), "yyyyMMdd", m_fp).ToString("yyyy-MM-dd");
            DtLim = m_CtaLanRecord.DtLimite == 0 ? String.Empty : DateTime.ParseExact(m_CtaLanRecord.DtLimite.ToString(), "yyyyMMdd", m_fp).ToString("yyyy-MM-dd");
            NrDoc = (int)m_CtaLanRecord.NrDoc;
            NrCli = m_CtaLanRecord.NrCli;
            TpDoc = DocTpDocPoc.Code((uint)m_CtaLanRecord.TpDocPoc);
            Design = m_CtaLanRecord.Design;
            Valor = m_CtaLanRecord.ValLct;
            Saldo = m_CtaLanRecord.SaldoDoc;
            Obs = m_CtaLanRecord.Obs;
        }
    }

    public class LocalPrintCCorrenteFolhaCaixa : PrintCCorrenteFolhaCaixa
    {
        /// <summary>
        /// The posting date as yyyy-MM-dd text. It stays empty when the date is zero.
        /// </summary>
        private string m_dataLanS = "";

        private DocTpDocPoc m_DocPocT;
        private TBLTpDocPoc.Record m_DocPocRecord;

        private BD_Base m_db;
        private long m_dataLan;

        private DocCtaLan m_DocCtaLan;
        private TBLCtaLan.Record m_DocCtaLanRecord;

        /// <summary>
        /// Running ValLct and SaldoDoc totals of the series being walked, where a series is a run
        /// of consecutive entries with the same TpDocPoc.
        /// </summary>
        protected decimal m_TotalVL = 0;
        protected decimal m_TotalSL = 0;
        /// <summary>
        /// Totals of the series that last ended. These are what the total getters return in the
        /// entry modes.
        /// </summary>
        protected decimal m_PrevTotalVL = 0;
        protected decimal m_PrevTotalSL = 0;
        /// <summary>
        /// True when the last NextLine closed a series, either because TpDocPoc changed or because
        /// the entries ran out.
        /// </summary>
        protected bool m_EndSerie = true;

        /// <summary>
        /// TpDocPoc of the series being totalled.
        /// </summary>
        protected long m_PrevSerieDoc = 0;

        public LocalPrintCCorrenteFolhaCaixa(BD_Base db, long datalan)
        {
            m_db = db;
            m_dataLan = datalan;

            if (m_dataLan != 0)
            {
                m_dataLanS = DateTime.ParseExact(datalan.ToString(), "yyyyMMdd", new System.Globalization.CultureInfo("pt-PT")).ToString("yyyy-MM-dd");
            }
        }

        public override PrintCCorrenteFolhaCaixaRecord CCRec
        {
            get;
            protected set;
        }
        public override string DataLanc
        {
            get;
            protected set;
        }

        public override void Init()
        {
            SetVendedor();
            // DataLanc gets the formatted date, which is empty when the date is zero.
            DataLanc = m_dataLanS;

            m_DocPocT = new DocTpDocPoc(m_db);

            // All document types are loaded through the TpDocPoc primary-key index.
            m_DocPocT.Load(DocBase.TIndex.TBLTpDocPoc_PK_TpDocPoc);

            // With no document types HasDoc is false and every line method returns false; the
            // entry cursor is still created so that SetMode can load it.
            if ((m_DocPocRecord = m_DocPocT.First()) == null)
            {
                HasDoc = false;
                m_DocCtaLan = new DocCtaLan(m_db, DocCtaLan.Contex.User);
                return;
            }

            m_DocCtaLan = new DocCtaLan(m_db, DocCtaLan.Contex.User);
        }

        private void SetVendedor()
        {
            NrVendedor = PDAApplication.Config.Terc.NrVnd;
            NomeVendedor = String.IsNullOrEmpty(PDAApplication.Config.Terc.NomeVnd) ? String.Empty : PDAApplication.Config.Terc.NomeVnd;
        }

        public override void Terminate()
        {
            if (m_DocPocT != null && !m_DocPocT.IsDisposed)
            {
                m_DocPocT.Dispose();
                m_DocPocT = null;
            }

            if (m_DocCtaLan != null && !m_DocCtaLan.IsDisposed)
            {
                m_DocCtaLan.Dispose();
                m_DocCtaLan = null;
            }
        }

        public override bool FirstLine()
        {
            if (!HasDoc)
            {
                return false;
            }

            switch (m_TipoListagem)
            {
                case TipoListagem.Todos:
                    if ((m_DocPocRecord = m_DocPocT.First()) == null)
                    {
                        return false;
                    }

                    // The sheet date is written onto the document-type record so that the built
                    // line shows it as DtLan.
                    m_DocPocRecord.DataLct = m_dataLanS;

                    CCRec = new LocalPrintCCorrenteFolhaCaixaRecord(m_DocPocRecord);

                    return true;
                case TipoListagem.EmAberto:
                case TipoListagem.Pagos:
                    {
                        // The entry cursor holds whatever SetMode last loaded. Before any SetMode
                        // into an entry mode it has nothing loaded.
                        if ((m_DocCtaLanRecord = m_DocCtaLan.First()) == null)
                        {
                            return false;
                        }

                        // Design and NrCli are looked up per entry and stored on the record before
                        // it is built, since the record constructor reads them from there.
                        m_DocCtaLanRecord.Design = GetDocDesign(m_DocCtaLanRecord.TpDocPoc);
                        m_DocCtaLanRecord.NrCli = GetNrCli(m_DocCtaLanRecord.AI_Terc);
                        CCRec = new LocalPrintCCorrenteFolhaCaixaRecord(m_DocCtaLanRecord);

                        // FirstLine opens a new series: the previous totals are cleared and the
                        // running totals start from this entry, rounded to the company's DecVal.
                        m_EndSerie = false;

                        m_PrevTotalSL = 0;
                        m_PrevTotalVL = 0;

                        m_TotalVL = convert.RoundX(m_DocCtaLanRecord.ValLct, PDAApplication.Config.Company.DecVal);
                        m_TotalSL = convert.RoundX(m_DocCtaLanRecord.SaldoDoc, PDAApplication.Config.Company.DecVal); ;
                        m_PrevSerieDoc = m_DocCtaLanRecord.TpDocPoc;

                        return true;
                    }
            }

            return false;
        }

        public override bool PrevLine()
        {
            if (!HasDoc)
            {
                return false;
            }

            switch (m_TipoListagem)
            {
                case TipoListagem.Todos:

                    if ((m_DocPocRecord = m_DocPocT.Prev()) == null)
                    {
                        return false;
                    }

                    m_DocPocRecord.DataLct = m_dataLanS;

                    CCRec = new LocalPrintCCorrenteFolhaCaixaRecord(m_DocPocRecord);

                    return true;

                case TipoListagem.EmAberto:
                case TipoListagem.Pagos:
                    {

                        // Moving backward updates only the line. Totals, series end and the
                        // current series are left as NextLine last set them.
                        if ((m_DocCtaLanRecord = m_DocCtaLan.Prev()) == null)
                        {
                            return false;
                        }

                        m_DocCtaLanRecord.Design = GetDocDesign(m_DocCtaLanRecord.TpDocPoc);
                        m_DocCtaLanRecord.NrCli = GetNrCli(m_DocCtaLanRecord.AI_Terc);
                        CCRec = new LocalPrintCCorrenteFolhaCaixaRecord(m_DocCtaLanRecord);

                        return true;
                    }
            }


            return false;
        }

        public override bool NextLine()
        {
            if (!HasDoc)
            {
                return false;
            }

            switch (m_TipoListagem)
            {
                case TipoListagem.Todos:

                    if ((m_DocPocRecord = m_DocPocT.Next()) == null)
                    {
                        return false;
                    }

                    m_DocPocRecord.DataLct = m_dataLanS;

                    CCRec = new LocalPrintCCorrenteFolhaCaixaRecord(m_DocPocRecord);

                    return true;

                case TipoListagem.EmAberto:
                case TipoListagem.Pagos:

                    // Running out of entries closes the last series. Its totals move to the
                    // previous totals so the getters can report them after this false return.
                    if ((m_DocCtaLanRecord = m_DocCtaLan.Next()) == null)
                    {
                        m_EndSerie = true;
                        m_PrevTotalVL = m_TotalVL;
                        m_PrevTotalSL = m_TotalSL;
                        return false;
                    }

                    m_DocCtaLanRecord.Design = GetDocDesign(m_DocCtaLanRecord.TpDocPoc);
                    m_DocCtaLanRecord.NrCli = GetNrCli(m_DocCtaLanRecord.AI_Terc);
                    CCRec = new LocalPrintCCorrenteFolhaCaixaRecord(m_DocCtaLanRecord);

                    // Example with entries of type 1, 1, 2 and ValLct 10, 5, 7. FirstLine gives a
                    // total of 10. The next call stays in type 1, so the total becomes 15 with no
                    // series end. The next call switches to type 2, so the series ends, the
                    // previous total becomes 15 and the running total restarts at 7. The final
                    // call returns false with the previous total at 7.
                    if (m_PrevSerieDoc == m_DocCtaLanRecord.TpDocPoc)
                    {
                        m_EndSerie = false;
                        m_TotalVL += convert.RoundX(m_DocCtaLanRecord.ValLct, PDAApplication.Config.Company.DecVal);
                        m_TotalSL += convert.RoundX(m_DocCtaLanRecord.SaldoDoc, PDAApplication.Config.Company.DecVal);
                    }
                    else
                    {
                        m_EndSerie = true;
                        m_PrevTotalVL = m_TotalVL;
                        m_PrevTotalSL = m_TotalSL;

                        m_PrevSerieDoc = m_DocCtaLanRecord.TpDocPoc;

                        // The new series starts from this entry's raw ValLct and SaldoDoc.
                        // FirstLine and the same-series branch apply convert.RoundX.
                        m_TotalVL = m_DocCtaLanRecord.ValLct;
                        m_TotalSL = m_DocCtaLanRecord.SaldoDoc;
                    }

                    

                    return true;
            }
            return false;
        }

        public override void SetMode(TipoListagem mode)
        {
            if (this.m_TipoListagem == mode)
            {
                return;
            }
            this.m_TipoListagem = mode;
            switch (mode)
            {
                case TipoListagem.EmAberto:
                    m_DocCtaLan.Load(DocCtaLan.Qry_GetDocsPendentesToPrint(m_dataLan).ToString(), true);
                    break;
                case TipoListagem.Pagos:
                    m_DocCtaLan.Load(DocCtaLan.Qry_GetDocsRegularizadosToPrint(m_dataLan).ToString(), true);
                    break;
                default:

                    break;
            }

        }

        public override decimal GetToTalSaldo()
        {
            string Qry;
            switch (m_TipoListagem)
            {
                case TipoListagem.Todos:
                    {
                        if (m_DocPocRecord == null)
                        {
                            return 0;
                        }

                        Qry = String.Format("SELECT SUM(ROUND({1},{6})) FROM {0} WHERE {2}={3} AND {4}={5}", "TBL_CtaLan", "SaldoDoc", "TpDocPoc", m_DocPocRecord.TpDocPoc, "DtLct", m_dataLan, PDAApplication.Config.Company.DecVal);
                        return m_db.ExecuteScalar<decimal>(Qry);
                    }
                case TipoListagem.EmAberto:
                case TipoListagem.Pagos:
                    {
                        return m_PrevTotalSL;
                    }
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Mirrors GetToTalSaldo over ValLct.
        /// </summary>
        public override decimal GetToTalValor()
        {
            string Qry;
            switch (m_TipoListagem)
            {
                case TipoListagem.Todos:
                    {
                        if (m_DocPocRecord == null)
                        {
                            return 0;
                        }

                        Qry = String.Format("SELECT SUM(ROUND({1},{6})) FROM {0} WHERE {2}={3} AND {4}={5}", "TBL_CtaLan", "ValLct", "TpDocPoc", m_DocPocRecord.TpDocPoc, "DtLct", m_dataLan, PDAApplication.Config.Company.DecVal);
                        return m_db.ExecuteScalar<decimal>(Qry);
                    }
                case TipoListagem.EmAberto:
                case TipoListagem.Pagos:
                    {
                        return m_PrevTotalVL;
                    }
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Design of a document type, or an empty string when the query returns null.
        /// </summary>
        private string GetDocDesign(long tpdocpoc)
        {
            string Qry = String.Format("SELECT {1} FROM {0} WHERE {2}={3}",
                                            "TBL_TpDocPoc",
                                            "Design",
                                            "TpDocPoc",
                                            tpdocpoc);
            String Design = m_db.ExecuteScalar<string>(Qry);
            return Design != null ? Design : "";
        }

        /// <summary>
        /// NrCli of a third party, read from TBL_Terc by AI_Terc.
        /// </summary>
        private long GetNrCli(long aiterc)
        {
            string Qry = String.Format("SELECT {1} FROM {0} WHERE {2}={3}",
                                            "TBL_Terc",
                                            "NrCli",
                                            "AI_Terc",
                                            aiterc);
            return m_db.ExecuteScalar<long>(Qry);
        }

        /// <summary>
        /// Read after NextLine to decide whether to print the totals of the series that just ended.
        /// </summary>
        public override bool IsEndSerie()
        {
            return m_EndSerie;
        }
    }
}
