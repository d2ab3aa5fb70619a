/*
 * Prepares one document of the TBL_CtaLan entries for printing: its header entry, its third party,
 * its number of copies and the entries related to it, handed to the PrintDocCCorrente base as
 * CCDoc, TerRec and CCRec. Init must run first. It resolves the entry id, then loads the header,
 * third party and related entries through DocCtaLan and DocTerc cursors that stay open. FirstLine,
 * PrevLine and NextLine then move the related-entry cursor and rebuild CCRec from the current
 * entry, always passing the header record. Terminate disposes the cursors that Init opened.
 */
using System;
using TI_PDA.BD.TBL;
using TelraNix;
using TI_PDA.BD;
using PDAApplication = DraneTia.Program;
using TI_PDA.Util;

namespace LocalPrintIF
{
    public class LocalPrintDocCCorrente : PrintDocCCorrente
    {
        private BD_Base m_db;

        /// <summary>
        /// Cursor over the single header entry, loaded by its AI_Lct key. Its record is read again
        /// by IsCliente, by IsCredito and by every line the line methods build.
        /// </summary>
        private DocCtaLan m_DocHdr;
        private TBLCtaLan.Record m_DocHdrRecord;

        /// <summary>
        /// Cursor over the entries related to the header. The line methods move it, and
        /// m_DocLanRecord holds its current entry.
        /// </summary>
        private DocCtaLan m_DocLan;
        private TBLCtaLan.Record m_DocLanRecord;

        private DocTerc m_DocTerc;
        private TBLTerc.Record m_DocTerRecord;


        public LocalPrintDocCCorrente(BD_Base db, long tpdoc, long nrdoc)
            : base(tpdoc, nrdoc)
        {
            m_db = db;
        }

        public LocalPrintDocCCorrente(BD_Base db, long aidoc)
            : base(aidoc)
        {
            m_db = db;
        }

        public override void Init()
        {
            SetVendedor();

            string Qry;

            // m_aiDoc is zero only when the type/number constructor was used. The id is then
            // looked up in TBL_CtaLan by TpDocPoc and NrDoc, and both of those must be non-zero.
            if (m_aiDoc == 0)
            {
                if (m_nrDoc == 0 || m_tpDoc == 0)
                {
                    throw new ArgumentException("Tipo/Numero de documento inválido.");
                }

                Qry = String.Format("SELECT {1} FROM {0} WHERE {2}={3} AND {4}={5};",
                                                "TBL_CtaLan",
                                                "AI_Lct",
                                                "TpDocPoc",
                                                m_tpDoc,
                                                "NrDoc",
                                                m_nrDoc
                                    );

                m_aiDoc = m_db.ExecuteScalar<long>(Qry);
            }

            m_DocHdr = new DocCtaLan(m_db, DocCtaLan.Contex.User);

            object[] hdrKey = new object[] { m_aiDoc };
            m_DocHdr.Load(DocBase.TIndex.TBLCtaLan_PK_AI_CtLan, hdrKey, hdrKey);

            // A missing header, third party or related entry each end Init early with HasDoc
            // false. The fields that would be set after that point keep their earlier values.
            if ((m_DocHdrRecord = m_DocHdr.First()) == null)
            {
                HasDoc = false;
                return;
            }

            m_DocTerc = new DocTerc(m_db);

            object[] tercKey = new object[] { m_DocHdrRecord.AI_Terc };
            m_DocTerc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc, tercKey, tercKey);

            if ((m_DocTerRecord = m_DocTerc.First()) == null)
            {
                HasDoc = false;
                return;
            }

            Qry = String.Format("SELECT {0} FROM {1} WHERE {2}={3}",
                                    "NrVias",
                                    "TBL_TpDocPoc",
                                    "TpDocPoc",
                                    m_DocHdrRecord.TpDocPoc
                        );

            // NrVias of the header's document type is read as a long and narrowed to short.
            NrVias = (short)m_db.ExecuteScalar<long>(Qry);

            decimal ValorCalculado = DocCtaLan.GetValorDoc(m_db, m_DocHdrRecord, PDAApplication.Config.Company.DecVal);
            // ValLct is replaced by the computed document value only when that value's magnitude
            // is larger than the stored value after convert.RoundX. For example, a computed -12
            // against a stored 10 gives 12 > 10, so ValLct becomes -12. A computed 8 keeps the
            // stored 10.
            m_DocHdrRecord.ValLct = Math.Abs(ValorCalculado) > Math.Abs(convert.RoundX(m_DocHdrRecord.ValLct, PDAApplication.Config.Company.DecVal)) ? ValorCalculado : m_DocHdrRecord.ValLct;

            // The header is built with isHeader true, so its printed Valor and Saldo are made
            // non-negative.
            CCDoc = new LocalPrintRecordCCorrente(m_DocHdrRecord, GetDocDesign(m_DocHdrRecord.TpDocPoc), true);

            TerRec = new LocalPrintTercRecord(m_DocTerRecord,null);

            m_DocLan = new DocCtaLan(m_db, DocCtaLan.Contex.User);

            // Related entries are selected by the header's TpDocPoc, AI_Lct, AI_Terc and AI_Reg.
            // The cursor stays open for the line methods and is disposed in Terminate.
            m_DocLan.Load(DocCtaLan.Qry_GetDocsRelacionadosToPrint(m_DocHdrRecord.TpDocPoc,m_DocHdrRecord.AI_Lct,m_DocHdrRecord.AI_Terc,m_DocHdrRecord.AI_Reg).ToString(), true);

            if ((m_DocLanRecord = m_DocLan.First()) == null)
            {
                HasDoc = false;
                return;
            }

            // Passing the header lets a related entry whose ValLctReg is zero print the header's
            // ValLctReg negated.
            CCRec = new LocalPrintRecordCCorrente(m_DocLanRecord, GetDocDesign(m_DocLanRecord.TpDocPoc), false, m_DocHdrRecord);
        }

        private void SetVendedor()
        {
            NrVendedor = PDAApplication.Config.Terc.NrVnd;
            NomeVendedor = String.IsNullOrEmpty(PDAApplication.Config.Terc.NomeVnd) ? String.Empty : PDAApplication.Config.Terc.NomeVnd;
        }

        /// <summary>
        /// Rewinds to the first related entry and rebuilds CCRec. Returns false when Init set
        /// HasDoc false or the cursor is empty.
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

            CCRec = new LocalPrintRecordCCorrente(m_DocLanRecord, GetDocDesign(m_DocLanRecord.TpDocPoc), false, m_DocHdrRecord);

            return true;
        }

        /// <summary>
        /// Reads the Design of a document type from TBL_TpDocPoc, giving an empty string when the
        /// query returns null.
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
        /// Steps one entry back. At the start it returns false and leaves CCRec on the line last
        /// built.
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
            CCRec = new LocalPrintRecordCCorrente(m_DocLanRecord, GetDocDesign(m_DocLanRecord.TpDocPoc), false, m_DocHdrRecord);
            return true;
        }

        /// <summary>
        /// Steps one entry forward. At the end it returns false and leaves CCRec on the line last
        /// built.
        /// </summary>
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
            CCRec = new LocalPrintRecordCCorrente(m_DocLanRecord, GetDocDesign(m_DocLanRecord.TpDocPoc), false, m_DocHdrRecord);

            return true;
        }

        /// <summary>
        /// The category comes from the header's TpDocPoc, so this needs Init to have loaded a
        /// header. Categories A and B return true.
        /// </summary>
        public override bool IsCliente()
        {
            char categoria = DocTpDocPoc.GetCategoria((uint)m_DocHdrRecord.TpDocPoc);
            return categoria == 'A' || categoria == 'B';
        }

        /// <summary>
        /// Categories B and C return true, so a B document is true for both IsCliente and
        /// IsCredito.
        /// </summary>
        public override bool IsCredito()
        {
            char categoria = DocTpDocPoc.GetCategoria((uint)m_DocHdrRecord.TpDocPoc);
            return categoria == 'B' || categoria == 'C';
        }

        /// <summary>
        /// Each cursor that exists and is not yet disposed is disposed and its field cleared, so a
        /// second call to Terminate does nothing.
        /// </summary>
        public override void Terminate()
        {
            if (m_DocHdr != null && !m_DocHdr.IsDisposed)
            {
                m_DocHdr.Dispose();
                m_DocHdr = null;
            }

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
    }
}
