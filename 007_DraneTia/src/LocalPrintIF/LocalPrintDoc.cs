/*
 * Loads one stored document for printing. Init finds the document's internal id, loads its header,
 * third party, custom-field definitions and lines through the table wrappers, and builds the
 * header, third-party and current-line records that the PrintDoc base exposes. After Init,
 * FirstLine, NextLine and PrevLine move a cursor over the loaded lines and rebuild LanRecord each
 * time. GetLanDocObs and GetListaLotes read extra data for whichever line the cursor is on. When
 * Init finds no header, third party or line, it sets HasDoc to false and the cursor methods then
 * return false. Terminate disposes and nulls the wrappers, so it belongs after every line read.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TelraNix;
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using DraneTia;

namespace LocalPrintIF
{
    public class LocalPrintDoc : PrintDoc
    {
        /// <summary>
        /// Database passed in by either constructor; every wrapper and scalar query in Init and the
        /// line methods runs against it.
        /// </summary>
        private BD_Base m_db;

        private DocHdr m_DocHdr;
        private DocLan m_DocLan;
        private DocTerc m_DocTerc;
        private DocCDU m_DocCDU;
        /// <summary>
        /// List-entry table used by SetDocObsLabel to swap a stored list index for that entry's
        /// description.
        /// </summary>
        private DocEnumDiv m_DocCampoTipoLista; //Campos Tipos Lista
        /// <summary>
        /// Alternative-address set of the document's third party, rebuilt on each
        /// GetMoradaAlternativa call.
        /// </summary>
        private AltAddrssData m_AltAddrssTerc;

        /// <summary>
        /// Rows the wrappers are currently on; m_DocLanRecord follows FirstLine, NextLine and
        /// PrevLine and is null once the cursor runs off either end.
        /// </summary>
        private TBLDocHdr.Record m_DocHdrRecord = null;
        private TBLDocLan.Record m_DocLanRecord = null;
        private TBLTerc.Record m_DocTerRecord = null;
		

        /// <summary>
        /// Stock document identifier set by ReadDocEntradaStock during Init, reset to empty at the
        /// start of each Init.
        /// </summary>
        private string m_listDocsE;
        public override string ListDocsE
        {
            get { return m_listDocsE; }
            protected set { m_listDocsE = value; }
        }

        /// <summary>
        /// Keys the document by type and number; Init turns these into the internal id because the
        /// id starts as 0.
        /// </summary>
        public LocalPrintDoc(BD_Base db, long tpdoc, long nrdoc)
            : base(tpdoc, nrdoc)
        {
            m_db = db;
        }

        /// <summary>
        /// Keys the document directly by internal id, so Init skips the type/number lookup.
        /// </summary>
        public LocalPrintDoc(BD_Base db, long aidoc)
            : base(aidoc)
        {
            m_db = db;
        }


        /// <summary>
        /// Seller number and name come from global config rather than the document; a null name is
        /// stored as empty.
        /// </summary>
        private void SetVendedor()
        {
            this.NrVendedor = Program.Config.Terc.NrVnd;
            this.NomeVendedor = string.IsNullOrEmpty(Program.Config.Terc.NomeVnd) ? string.Empty : Program.Config.Terc.NomeVnd;
        }


        public override void Init()
        {
            SetVendedor();

            ListDocsE = string.Empty;

            // An id of 0 means the type/number constructor was used; both parts must be nonzero or
            // Init throws before any query runs.
            if (m_aiDoc == 0)
            {
                if (m_nrDoc == 0 || m_tpDoc == 0)
                {
                    throw new System.ArgumentException("Tipo/Numero de documento inválido.");
                }

                string sSql = string.Format("SELECT {1} FROM {0} WHERE {2}={3} AND {4}={5};",
                                            "TBL_DocFch",
                                            "AI_Doc",
                                            "TpDoc", m_tpDoc,
                                            "NrDoc", m_nrDoc);

                m_aiDoc = m_db.ExecuteScalar<long>(sSql);
            }

            // Definitions and list entries are loaded before the header because SetDocObsLabel,
            // called below and from GetLanDocObs, reads them.
            m_DocCDU = new DocCDU(m_db);
            m_DocCDU.Load(DocBase.TIndex.TBLCDU_PK_Tab_NrTab_NrCampo);
            m_DocCampoTipoLista = new DocEnumDiv(m_db);
            m_DocCampoTipoLista.Load(DocBase.TIndex.TBLEnumDiv_PK_NrTab_NrCampo);

            object[] ixs = { m_aiDoc };

            m_DocHdr = new DocHdr(m_db);
            // Passing the same array as both bounds loads only the header whose id equals m_aiDoc.
            m_DocHdr.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc, ixs, ixs);

            m_DocHdrRecord = m_DocHdr.First();

            // With no header there is nothing to print, so HasDoc is cleared and the header,
            // third-party and line records are left unbuilt.
            if (m_DocHdrRecord == null) { HasDoc = false; return; }

            m_DocTerc = new DocTerc(m_db);
            object[] ix = { m_DocHdrRecord.AI_Terc };
            m_DocTerc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc, ix, ix);

            m_DocTerRecord = m_DocTerc.First();
            if (m_DocTerRecord == null) { HasDoc = false; return; }

            NrVias = m_DocHdr.TpDocRecord.NrVias;

            if (m_DocHdrRecord != null)
            {
                string docentradanum;
                ReadDocEntradaStock(m_db, out docentradanum);
                ListDocsE = docentradanum;
            }

            #region Obter descrição do meio de expedição
            // The shipping method, payment method and payment condition descriptions are each read
            // from their lookup table by the code in the header. A null result prints as empty in
            // the header record.
            string sSqlMeioExp = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};",
                                        "TBL_MExp",
                                        "Design",
                                        "MExp", m_DocHdrRecord.MExp);
            string designMeioExp = m_db.ExecuteScalar<string>(sSqlMeioExp);
            #endregion

            #region Obter descrição do meio de pagamento
            string sSqlMeioPag = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};",
                                            "TBL_MPag",
                                            "Design",
                                            "MPag", m_DocHdrRecord.MPag);
            string designMeioPag = m_db.ExecuteScalar<string>(sSqlMeioPag);
            #endregion

            #region Obter descrição da condição de pagamento
            string sSqlCondPag = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3};",
                                            "TBL_CPag",
                                            "Design",
                                            "CPag", m_DocHdrRecord.CPag);
            string designCondPag = m_db.ExecuteScalar<string>(sSqlCondPag);
            #endregion


            List<TBLDocObs.RecordEx> lstDocObs = null;
            // Document custom fields are read only when the document type names a custom-field
            // table. Otherwise lstDocObs stays null and the header leaves all its custom-field
            // slots empty.
            if (m_DocHdr.TpDocRecord.NrTabCDUDoc > 0)
            {
                lstDocObs = TBLDocObs.Get(1, m_DocHdrRecord.AI_Doc);
                SetDocObsLabel(lstDocObs, m_DocHdr.TpDocRecord.NrTabCDUDoc);
            }

            decimal decTotDesc = m_DocHdr.CalcTotalDesconto();

            HdrRecord = new LocalPrintDocHeaderRecord(m_DocHdrRecord, m_DocHdr, decTotDesc, designMeioExp, designMeioPag, designCondPag, lstDocObs);

            AltAddrssDataDataRecord raaTercRecord = GetMoradaAlternativa();

            Terceiro = new LocalPrintTercRecord(m_DocTerRecord, raaTercRecord);

            HdrRecord = new LocalPrintDocHeaderRecord(m_DocHdrRecord, m_DocHdr, decTotDesc, designMeioExp, designMeioPag, designCondPag, lstDocObs);

            // Lines are loaded by the header's id; this wrapper is the cursor FirstLine, NextLine
            // and PrevLine move over.
            m_DocLan = new DocLan(m_db, m_DocHdr, m_DocHdrRecord, m_DocHdr.TercRecord);
            object[] ixLan = { m_DocHdrRecord.AI_Doc };
            m_DocLan.Load(DocBase.TIndex.TBLDocLan_IX_AI_Doc, ixLan, ixLan);

            m_DocLanRecord = m_DocLan.First();

            // A document without lines counts as absent; otherwise LanRecord starts on the first
            // line.
            if (m_DocLanRecord == null) { HasDoc = false; return; }
            LanRecord = new LocalPrintDocLanRecord(m_DocLanRecord, m_DocLan.ArtRecord, this);
        }

        /// <summary>
        /// Sets docID to a stock document identifier that does not depend on the document being
        /// printed. It first takes the highest-numbered non-deleted document of type TpDocS. If
        /// there is none, it takes the lowest-numbered non-deleted document of type TpDocE and
        /// pairs that number with the TpDocS type. The result is the decoded type and number, or
        /// "type prefix/number" when the loaded type record has a prefix. docID stays empty when
        /// neither query finds a row.
        /// </summary>
        public static void ReadDocEntradaStock(BD_Base db, out string docID)
        {
            docID = string.Empty;

            using (DocHdr docHdrStock = new DocHdr(db))
            {
                // Descending order puts the highest NrDoc first, which is the row First() returns.
                string sSQLStock = string.Format("SELECT * FROM {0} WHERE {1}<>{2} AND {3}={4} ORDER BY {5} DESC;", "TBL_DocFch",
                                                                                                                    "Deleted", 1,
                                                                                                                    "TpDoc", Program.Config.Doc.TpDocS,
                                                                                                                    "NrDoc");
                docHdrStock.Load(sSQLStock, true);
                TBLDocHdr.Record dhRecord22 = docHdrStock.First();
                if ((dhRecord22 != null))
                {
                    if ((docHdrStock.TpDocRecord == null) || string.IsNullOrEmpty(docHdrStock.TpDocRecord.PrefSign))
                    {
                        docID = Docum.Decode((uint)dhRecord22.TpDoc, (ulong)dhRecord22.NrDoc);
                    }
                    else
                    {
                        docID = string.Format("{0} {1}/{2}", QUAVADEX.BD.TBL.Docum.Decode((uint)dhRecord22.TpDoc), docHdrStock.TpDocRecord.PrefSign, (ulong)dhRecord22.NrDoc);
                    }
                }
                else
                {
                    // Ascending order here, so First() returns the lowest-numbered TpDocE
                    // document.
                    sSQLStock = string.Format("SELECT * FROM {0} WHERE {1}<>{2} AND {3}={4} ORDER BY {5} ASC;", "TBL_DocFch",
                                                                                                                    "Deleted", 1,
                                                                                                                    "TpDoc", Program.Config.Doc.TpDocE,
                                                                                                                    "NrDoc");
                    docHdrStock.Load(sSQLStock, true);
                    dhRecord22 = docHdrStock.First();
                    if ((dhRecord22 != null))
                    {
                        if ((docHdrStock.TpDocRecord == null) || string.IsNullOrEmpty(docHdrStock.TpDocRecord.PrefSign))
                        {
                            docID = Docum.Decode((uint)Program.Config.Doc.TpDocS, (ulong)dhRecord22.NrDoc);
                        }
                        else
                        {
                            docID = string.Format("{0} {1}/{2}", QUAVADEX.BD.TBL.Docum.Decode((uint)Program.Config.Doc.TpDocS), docHdrStock.TpDocRecord.PrefSign, (ulong)dhRecord22.NrDoc);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each custom-field value, looks up its definition by (table, nrTbl, line) and sets
        /// Label to the definition's description, or empty when there is no definition. When the
        /// definition names a list table, Obs is replaced by that list entry's description. Obs is
        /// left unchanged when no entry matches. Example: Obs "2" looks up entry 3.
        /// </summary>
        private void SetDocObsLabel(List<TBLDocObs.RecordEx> lstDocObs, int nrTbl)
        {
            if (lstDocObs != null && lstDocObs.Count > 0)
            {
                TBLCDU.Record cduRecord = null;
                TBLEnumsDiversos.Record enumRecord;
                foreach (TBLDocObs.RecordEx doRecord in lstDocObs)
                {
                    cduRecord = m_DocCDU.Get(new object[] { doRecord.Tabela, nrTbl, doRecord.Linha });
                    doRecord.Label = string.Empty;
                    if (cduRecord != null)
                    {
                        doRecord.Label = string.IsNullOrEmpty(cduRecord.Descricao) ? string.Empty : cduRecord.Descricao;
                        // The stored value is the picked entry's index in the list, whose entries
                        // are numbered from 1 (as XmlDoc sends it, plus one).
                        if (cduRecord.Tabela != 0)
                        {
                            short idx = 0;
                            // An Obs that is not a valid short leaves idx at 0, so entry 1 is
                            // looked up.
                            short.TryParse(doRecord.Obs, out idx);
                            enumRecord = m_DocCampoTipoLista.Get(new object[] { cduRecord.Tabela, (short)(idx + 1) });
                            if (enumRecord != null)
                            {
                                doRecord.Obs = string.IsNullOrEmpty(enumRecord.Descricao) ? string.Empty : enumRecord.Descricao;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the alternative-address set for the header's third party, clearing any previous
        /// set first. Returns the entry the header's AltAddrssCli selects, or null when that value
        /// is not positive.
        /// </summary>
        private AltAddrssDataDataRecord GetMoradaAlternativa()
        {
            AltAddrssDataDataRecord raaTercRecord = null;
            if (m_AltAddrssTerc != null)
            {
                m_AltAddrssTerc.Clear();
                m_AltAddrssTerc = null;
                m_AltAddrssTerc = new AltAddrssData(m_db, m_DocHdr.TercRecord.AI_Terc);
            }
            else
            {
                m_AltAddrssTerc = new AltAddrssData(m_db, m_DocHdr.TercRecord.AI_Terc);
            }
            if (m_DocHdrRecord.AltAddrssCli > 0)
            {
                raaTercRecord = m_AltAddrssTerc.Find(m_DocHdrRecord.AltAddrssCli);
            }

            return raaTercRecord;
        }

        /// <summary>
        /// Disposes each wrapper that is still live and nulls it, so a repeated call skips them.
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
        /// Custom-field values of the current line, read only when the line's article names an
        /// additional-field table. Returns null otherwise, and also before Init or after the cursor
        /// has run off the end.
        /// </summary>
        public List<TBLDocObs.RecordEx> GetLanDocObs()
        {
            List<TBLDocObs.RecordEx> lstDocObsLan = null;
            if (m_DocLan != null && m_DocLanRecord != null && m_DocLan.ArtRecord.TabCpAdicArt > 0) //tabela pertence ao artigo
            {
                lstDocObsLan = TBLDocObs.Get(2, m_DocLanRecord.AI_Lan);
                SetDocObsLabel(lstDocObsLan, m_DocLan.ArtRecord.TabCpAdicArt);
            }

            return lstDocObsLan;
        }


        /// <summary>
        /// Comma-joined lot codes of the current line, for example "L1,L2". Returns empty when the
        /// article lacks the grouping flag, is not lot-controlled, or the line has no grouping
        /// rows. It reads m_DocLan, so Init must have run and Terminate must not have.
        /// </summary>
        public string GetListaLotes()
        {
            if (!m_DocLan.ArtRecord.HasAgrFlag() ||
                m_DocLan.ArtRecord.FMCtrl != TBLArt.FlgMainCtrl.Lote)
            {
                return string.Empty;
            }

            StringBuilder sbLotes = new StringBuilder();

            using (DocLanAgr dla = new DocLanAgr(m_db, m_DocHdr, m_DocHdrRecord, m_DocLanRecord, m_DocLan.ArtRecord))
            {
                object[] Indices = { m_DocLanRecord.AI_Lan };
                dla.Load(DocBase.TIndex.TBLDocLanAgr_IX_AI_Lan, Indices, Indices);

                TBLDocLanAgr.Record dlaRecord = null;
                if ((dlaRecord = dla.First()) == null)
                {
                    return string.Empty;
                }

                dlaRecord = dla.First();

                while (dlaRecord != null)
                {
                    // A comma goes only between lots, never before the first.
                    if (sbLotes.Length != 0)
                    {
                        sbLotes.Append(",");
                    }

                    // The lot text comes from dla.ArtAgrRecord, not from dlaRecord.
                    sbLotes.Append(dla.ArtAgrRecord.Lote);

                    dlaRecord = dla.Next();
                }
            }

            return sbLotes.Length > 0 ? sbLotes.ToString() : string.Empty;
        }

        /// <summary>
        /// Rewinds the line cursor and rebuilds LanRecord. Returns false when the document is
        /// absent or has no lines.
        /// </summary>
        public override bool FirstLine()
        {
            if (!HasDoc)
            {
                return false;
            }

            m_DocLanRecord = m_DocLan.First();
            if (m_DocLanRecord == null) { return false; }

            LanRecord = new LocalPrintDocLanRecord(m_DocLanRecord, m_DocLan.ArtRecord, this);

            return true;
        }

        /// <summary>
        /// Steps one line back. On false, m_DocLanRecord becomes null but LanRecord keeps the last
        /// line it was built from.
        /// </summary>
        public override bool PrevLine()
        {
            if (!HasDoc)
            {
                return false;
            }

            m_DocLanRecord = m_DocLan.Prev();
            if (m_DocLanRecord == null) { return false; }

            LanRecord = new LocalPrintDocLanRecord(m_DocLanRecord, m_DocLan.ArtRecord, this);

            return true;
        }

        /// <summary>
        /// Steps one line forward, with the same false behaviour as PrevLine: LanRecord keeps the
        /// last line it was built from.
        /// </summary>
        public override bool NextLine()
        {
            if (!HasDoc)
            {
                return false;
            }

            m_DocLanRecord = m_DocLan.Next();
            if (m_DocLanRecord == null) { return false; }

            LanRecord = new LocalPrintDocLanRecord(m_DocLanRecord, m_DocLan.ArtRecord, this);

            return true;
        }

        /// <summary>
        /// An entry document is recognised by its decoded identifier starting with 'E' or 'F'. This
        /// needs the header loaded by Init.
        /// </summary>
        public override bool IsDocEntrada()
        {
            char first_l = Docum.Decode((uint)m_DocHdrRecord.TpDoc, (ulong)m_DocHdrRecord.NrDoc)[0];
            return (first_l == 'E' || first_l == 'F');
        }

        public override bool IsTpDocCertificado()
        {
            return m_DocHdr.TpDocRecord.IsDocCertificado();
        }

        public override bool IsDocAnulado()
        {
            return m_DocHdr.IsAnulado();
        }
    }
}
