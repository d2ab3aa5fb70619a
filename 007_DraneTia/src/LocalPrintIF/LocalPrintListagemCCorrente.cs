/*
 * Prepares a listing of one third party's pending TBL_CtaLan entries up to m_dateEnd for the
 * PrintListagemCCorrente base. Init validates the third party, loads its TBLTerc record into
 * Terceiro and opens a cursor over the pending entries. FirstLine, PrevLine and NextLine then move
 * that cursor, rebuilding CCDoc as a non-header line each time. The two totals run their own
 * aggregate queries on the same third party and end date, so they do not depend on the cursor
 * position. Terminate disposes both cursors.
 */
using System;
using TI_PDA.BD;
using TelraNix;
using TI_PDA.BD.TBL;
using PDAApplication = DraneTia.Program;

namespace LocalPrintIF
{
    public class LocalPrintListagemCCorrente : PrintListagemCCorrente
    {
        private BD_Base m_db;

        private DocCtaLan m_DocLan;
        private TBLCtaLan.Record m_DocLanRecord;

        private DocTerc m_DocTerc;
        private TBLTerc.Record m_DocTerRecord;

        public LocalPrintListagemCCorrente(BD_Base db, long aiterc, TipoListagem tplistagem, long datebeg, long dateend)
            : base(aiterc, tplistagem, datebeg, dateend)
        {
            m_db = db;
        }

        public override void Init()
        {
            // A zero third-party id is rejected before any cursor is opened.
            if (m_aiTerc == 0)
            {
                throw new ArgumentException("Cliente/Fornecedor inválido.");
            }

            SetVendedor();

            m_DocTerc = new DocTerc(m_db);

            object[] tercKey = new object[] { m_aiTerc };
            m_DocTerc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc, tercKey, tercKey);

            if ((m_DocTerRecord = m_DocTerc.First()) == null)
            {
                // Terminate runs before throwing so that the third-party cursor opened just above
                // is disposed. The caller gets only the exception.
                Terminate();
                throw new Exception("Documento sem Terceiro.");
            }
            else
            {
                Terceiro = new LocalPrintTercRecord(m_DocTerRecord, null);
            }

            m_DocLan = new DocCtaLan(m_db, DocCtaLan.Contex.User);

            // Pending entries are selected by m_aiTerc and m_dateEnd. The cursor stays open for
            // the line methods.
            m_DocLan.Load(DocCtaLan.Qry_GetDocsPendentesTerceirosToPrint(m_aiTerc, m_dateEnd).ToString(), true);

            if ((m_DocLanRecord = m_DocLan.First()) == null)
            {
                HasDoc = false;
                return;
            }

            // NrVias is set to zero for the listing, where the document print reads it from the
            // document type.
            NrVias = 0;
            // The current line goes into CCDoc with isHeader false, so Valor comes from ValLctReg,
            // or from ValLct when ValLctReg is zero.
            CCDoc = new LocalPrintRecordCCorrente(m_DocLanRecord, GetDocDesign(m_DocLanRecord.TpDocPoc), false);
        }

        private void SetVendedor()
        {
            NrVendedor = PDAApplication.Config.Terc.NrVnd;
            NomeVendedor = String.IsNullOrEmpty(PDAApplication.Config.Terc.NomeVnd) ? String.Empty : PDAApplication.Config.Terc.NomeVnd;
        }

        /// <summary>
        /// Rewinds to the first pending entry. Returns false when Init set HasDoc false or nothing
        /// is pending.
        /// </summary>
        public override bool FirstLine()
        {
            if (!HasDoc)
            {
                return false;
            }

            if ((m_DocLanRecord = m_DocLan.First()) == null)
            {
                return false;
            }

            CCDoc = new LocalPrintRecordCCorrente(m_DocLanRecord, GetDocDesign(m_DocLanRecord.TpDocPoc), false);

            return true;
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
        /// PrevLine and NextLine return false at the edges of the cursor and leave CCDoc on the
        /// line last built.
        /// </summary>
        public override bool PrevLine()
        {
            if (!HasDoc)
            {
                return false;
            }

            if ((m_DocLanRecord = m_DocLan.Prev()) == null)
            {
                return false;
            }
            CCDoc = new LocalPrintRecordCCorrente(m_DocLanRecord, GetDocDesign(m_DocLanRecord.TpDocPoc), false);
            return true;
        }

        public override bool NextLine()
        {
            if (!HasDoc)
            {
                return false;
            }

            if ((m_DocLanRecord = m_DocLan.Next()) == null)
            {
                return false;
            }
            CCDoc = new LocalPrintRecordCCorrente(m_DocLanRecord, GetDocDesign(m_DocLanRecord.TpDocPoc), false);
            return true;
        }

        /// <summary>
        /// Uses the current line's TpDocPoc, so the answer can change as the cursor moves, and it
        /// needs a line to have been loaded. Categories A and B return true.
        /// </summary>
        public override bool IsCliente()
        {
            char categoria = DocTpDocPoc.GetCategoria((uint)m_DocLanRecord.TpDocPoc);
            return categoria == 'A' || categoria == 'B';
        }

        /// <summary>
        /// Disposes each live cursor once and clears its field, so Init's failure path and a later
        /// caller may both call it.
        /// </summary>
        public override void Terminate()
        {
            if (m_DocLan != null && !m_DocLan.IsDisposed)
            {
                m_DocLan.Dispose();
                m_DocLan = null;
            }

            if (m_DocTerc != null && !m_DocTerc.IsDisposed)
            {
                m_DocTerc.Dispose();
                m_DocTerc = null;
            }
        }

        /// <summary>
        /// Both totals are computed by the database over the same third party and end date as the
        /// listing query, not summed from the cursor.
        /// </summary>
        public override decimal ToTalSaldo()
        {
            string Qry = DocCtaLan.Qry_GetTotalSaldoDocsPendentesTerceirosToPrint(m_aiTerc, m_dateEnd).ToString();
            return m_db.ExecuteScalar<decimal>(Qry);
        }

        public override decimal ToTalValLct()
        {
            string Qry = DocCtaLan.Qry_GetTotalValLctDocsPendentesTerceirosToPrint(m_aiTerc, m_dateEnd).ToString();
            return m_db.ExecuteScalar<decimal>(Qry);
        }
    }
}
