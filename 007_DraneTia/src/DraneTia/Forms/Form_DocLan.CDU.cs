/*
 * Writes the user-defined field values of an offer line and of a stock line into the observation
 * table, and declares the nested types this form uses. Both insert methods follow one path: stop
 * when the article has no field table, load that table's field definitions and the record's
 * existing observation rows, then for each field take a value from the inputs or the article, fill
 * a default by data type when none was taken, and update or insert its row. They share m_dbLan for
 * every table access and read the article from m_Lan.ArtRecord. PluginExecute forwards edit
 * commands to a plugin loaded through ObjPlg.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using TI_PDA;
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using QUAVADEX.Forms;


namespace DraneTia.Forms {
    public partial class Form_DocLan : Form_Base {

        #region CDU

        /// <summary>
        /// Inserir os CDU de Lotes consoante a configuração da tabela de artigo.
        /// </summary>
        /// <param name="lote">Lote introduzido na utilização do atalho de lotes</param>
        /// <param name="dtValidade">Data de Validade do Lote</param>
        /// <param name="lanagrRecord">Record da linha de oferta.</param>
        private void InsertLanAgrCDU(string lote, string nrSerie, long dtValidade, QUAVADEX.BD.TBL.TBLDocLanAgr.Record lanagrRecord)
        {
            // A table number of zero or less ends the method at once, so nothing is loaded or
            // written.
            if (m_Lan.ArtRecord.TabCpAdicAgr <= 0)
                return;

            using (DocCDU docCampos = new DocCDU(m_dbLan))
            {
                QUAVADEX.BD.TBL.TBLCDU.Record record = null;
                // Loads the field definitions of table type 3 for the article's offer table, with
                // field numbers from 0 to 255, the whole byte range, so every field of that table
                // is visited.
                docCampos.Load(DocBase.TIndex.TBLCDU_PK_Tab_NrTab_NrCampo, new object[] { (short)3, m_Lan.ArtRecord.TabCpAdicAgr, (byte)0 }, new object[] { (short)3, m_Lan.ArtRecord.TabCpAdicAgr, (byte)255 });
                using (DocObs docObs = new DocObs(m_dbLan))
                {
                    QUAVADEX.BD.TBL.TBLDocObs.Record obsRecord = null;
                    docObs.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLDocObs_PK_Tab_AIRec_TpLin_Linha, new object[] { (short)3, lanagrRecord.AI_Agr, (byte)1, (short)0 }, new object[] { (short)3, lanagrRecord.AI_Agr, (byte)1, (short)32767 });
                    record = docCampos.First();
                    while (record != null)
                    {
                        // Only definitions that match table type 3 and this table number are
                        // written; any other row that the loaded range returns is passed over.
                        if (record.TipoTabela == 3 && record.NrTabela == m_Lan.ArtRecord.TabCpAdicAgr)
                        {
                            obsRecord = null;
                            // Each field becomes one observation row keyed by table 3, the offer's
                            // AI_Agr, line type 1 and the field number as line, e.g. field 4 of
                            // offer 120 goes to (3, 120, 1, 4).
                            QUAVADEX.BD.TBL.TBLDocObs.RecordEx localObsRecord = new QUAVADEX.BD.TBL.TBLDocObs.RecordEx();
                            localObsRecord.Tabela = 3;
                            localObsRecord.AIRec = lanagrRecord.AI_Agr;
                            localObsRecord.Linha = record.NrCampo;
                            localObsRecord.TpLin = 1;

                            // The field's AI selects the source value; fields with any other AI
                            // leave Obs unset and take the type default below.
                            switch ((EnumCamposCDU)record.AI)
                            {
                                case EnumCamposCDU.Lote:
                                    // A null or empty lot is replaced by the type default below,
                                    // as is an empty serial number.
                                    localObsRecord.Obs = lote;
                                    break;
                                case EnumCamposCDU.Serie:
                                    localObsRecord.Obs = nrSerie;
                                    break;
                                case EnumCamposCDU.DtFab:
                                case EnumCamposCDU.DtVal:
                                    // dtValidade must be an eight-digit yyyyMMdd number, e.g.
                                    // 20250131 becomes "2025-01-31"; a zero leaves the field to the
                                    // type default below, and any other shorter value makes
                                    // ParseExact throw and aborts the remaining fields.
                                    // Manufacture and expiry fields both receive this same date.
                                    if (dtValidade > 0)
                                        localObsRecord.Obs = DateTime.ParseExact(dtValidade.ToString(), "yyyyMMdd", new CultureInfo("pt-PT")).ToString("yyyy-MM-dd");
                                    break;
                            }
                            // When no value was taken, the default follows the field's data type:
                            // empty for text, "0" for numeric, today's date as yyyy-MM-dd for
                            // dates, and for combos a value read from the enumeration table; other
                            // types leave Obs as it is.
                            if (string.IsNullOrEmpty(localObsRecord.Obs))
                            {
                                switch ((TBLCDU.CDU_TipoDados)record.TipoDados)
                                {
                                    case TBLCDU.CDU_TipoDados.String:
                                        localObsRecord.Obs = "";
                                        break;
                                    case TBLCDU.CDU_TipoDados.Numerico:
                                        localObsRecord.Obs = "0";
                                        break;
                                    case TBLCDU.CDU_TipoDados.Data:
                                        localObsRecord.Obs = DateTime.Now.ToString("yyyy-MM-dd");
                                        break;
                                    case TBLCDU.CDU_TipoDados.Combo:
                                        using (DocEnumDiv DOCComboBox = new DocEnumDiv(m_dbLan))
                                        {
                                            DOCComboBox.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLEnumDiv_PK_NrTab_NrCampo);
                                            // Reads the entry keyed by (field table number, 0);
                                            // its Omissao is the index of a second entry, whose
                                            // own Omissao becomes the stored text, e.g. entry 0
                                            // with Omissao 2 leads to entry 2, and if that has
                                            // Omissao 5 the field gets "5". If either lookup
                                            // returns null, Obs is left unset.
                                            QUAVADEX.BD.TBL.TBLEnumsDiversos.Record recordCdu = DOCComboBox.Get(new object[] { record.NrTabela, 0 });
                                            if (recordCdu != null)
                                            {
                                                byte vidx = recordCdu.Omissao;
                                                recordCdu = DOCComboBox.Get(new object[] { record.NrTabela, vidx });
                                                if (recordCdu != null)
                                                {
                                                    localObsRecord.Obs = recordCdu.Omissao.ToString();
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                            // Looks up an existing row by the four key parts in index order:
                            // table, record id, line type, line.
                            obsRecord = docObs.Get(new object[] { localObsRecord.Tabela, localObsRecord.AIRec, localObsRecord.TpLin, localObsRecord.Linha });
                            if (obsRecord != null)
                            {
                                obsRecord.Observ = localObsRecord.Obs;
                                // Only Observ changes on an existing row, so its key stays the
                                // same; the record returned by Update replaces obsRecord.
                                obsRecord = docObs.Update();
                            }
                            else
                            {
                                // Create gives a blank record that must receive all four key parts
                                // and the text before Insert writes it.
                                obsRecord = docObs.Create();
                                obsRecord.Tabela = localObsRecord.Tabela;
                                obsRecord.AIRec = localObsRecord.AIRec;
                                obsRecord.Linha = localObsRecord.Linha;
                                obsRecord.TpLin = localObsRecord.TpLin;
                                obsRecord.Observ = localObsRecord.Obs;
                                obsRecord = docObs.Insert();
                            }
                        }
                        // Advances whether or not the row was written, so the loop ends when Next
                        // returns null.
                        record = docCampos.Next();
                    }
                }
            }
        }

        /// <summary>
        /// Inserir os CDU de Stocks consoante a configuração da tabela de artigo
        /// </summary>
        private void InsertLanCDU()
        {
            // Same flow as InsertLanAgrCDU, but for table type 2, the article's TabCpAdicArt and
            // the stock line; m_LanRecord must already hold the line's AI_Lan, because it keys
            // every row written.
            if (m_Lan.ArtRecord.TabCpAdicArt <= 0)
                return;

            using (DocCDU docCampos = new DocCDU(m_dbLan))
            {
                QUAVADEX.BD.TBL.TBLCDU.Record record = null;
                // Field numbers 0 to 255 span the whole byte range, so every field of the
                // article's table type 2 is loaded.
                docCampos.Load(DocBase.TIndex.TBLCDU_PK_Tab_NrTab_NrCampo, new object[] { (short)2, m_Lan.ArtRecord.TabCpAdicArt, (byte)0 }, new object[] { (short)2, m_Lan.ArtRecord.TabCpAdicArt, (byte)255 });
                using (DocObs docObs = new DocObs(m_dbLan))
                {
                    QUAVADEX.BD.TBL.TBLDocObs.Record obsRecord = null;
                    docObs.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLDocObs_PK_Tab_AIRec_TpLin_Linha, new object[] { (short)2, m_LanRecord.AI_Lan, (byte)1, (short)0 }, new object[] { (short)2, m_LanRecord.AI_Lan, (byte)1, (short)32767 });
                    record = docCampos.First();
                    while (record != null)
                    {
                        // Definitions from another table type or table number are passed over.
                        if (record.TipoTabela == 2 && record.NrTabela == m_Lan.ArtRecord.TabCpAdicArt)
                        {
                            obsRecord = null;
                            QUAVADEX.BD.TBL.TBLDocObs.RecordEx localObsRecord = new QUAVADEX.BD.TBL.TBLDocObs.RecordEx();
                            localObsRecord.Tabela = 2;
                            localObsRecord.AIRec = m_LanRecord.AI_Lan;
                            localObsRecord.Linha = record.NrCampo;
                            localObsRecord.TpLin = 1;

                            // Only the article code and the UnL code come from the article; every
                            // other field takes its type default, e.g. a numeric field gets "0"
                            // and a date field today's date.
                            switch ((EnumCamposCDU)record.AI)
                            {
                                case EnumCamposCDU.Art:
                                    localObsRecord.Obs = m_Lan.ArtRecord.CodArt;
                                    break;
                                case EnumCamposCDU.UnL:
                                    localObsRecord.Obs = m_Lan.ArtRecord.UnL_CodUnL;
                                    break;
                            }
                            if (string.IsNullOrEmpty(localObsRecord.Obs))
                            {
                                switch ((TBLCDU.CDU_TipoDados)record.TipoDados)
                                {
                                    case TBLCDU.CDU_TipoDados.String:
                                        localObsRecord.Obs = "";
                                        break;
                                    case TBLCDU.CDU_TipoDados.Numerico:
                                        localObsRecord.Obs = "0";
                                        break;
                                    case TBLCDU.CDU_TipoDados.Data:
                                        localObsRecord.Obs = DateTime.Now.ToString("yyyy-MM-dd");
                                        break;
                                    case TBLCDU.CDU_TipoDados.Combo:
                                        using (DocEnumDiv DOCComboBox = new DocEnumDiv(m_dbLan))
                                        {
                                            // Same two-step lookup as in InsertLanAgrCDU: the
                                            // Omissao of entry 0 picks the entry whose Omissao is
                                            // stored.
                                            DOCComboBox.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLEnumDiv_PK_NrTab_NrCampo);
                                            QUAVADEX.BD.TBL.TBLEnumsDiversos.Record recordCdu = DOCComboBox.Get(new object[] { record.NrTabela, 0 });
                                            if (recordCdu != null)
                                            {
                                                byte vidx = recordCdu.Omissao;
                                                recordCdu = DOCComboBox.Get(new object[] { record.NrTabela, vidx });
                                                if (recordCdu != null)
                                                {
                                                    localObsRecord.Obs = recordCdu.Omissao.ToString();
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                            // An existing row for this line and field is overwritten, otherwise a
                            // new one is inserted, so calling again rewrites the same rows.
                            obsRecord = docObs.Get(new object[] { localObsRecord.Tabela, localObsRecord.AIRec, localObsRecord.TpLin, localObsRecord.Linha });
                            if (obsRecord != null)
                            {
                                obsRecord.Observ = localObsRecord.Obs;
                                obsRecord = docObs.Update();
                            }
                            else
                            {
                                obsRecord = docObs.Create();
                                obsRecord.Tabela = localObsRecord.Tabela;
                                obsRecord.AIRec = localObsRecord.AIRec;
                                obsRecord.Linha = localObsRecord.Linha;
                                obsRecord.TpLin = localObsRecord.TpLin;
                                obsRecord.Observ = localObsRecord.Obs;
                                obsRecord = docObs.Insert();
                            }
                        }
                        // Moves to the next definition; null ends the loop.
                        record = docCampos.Next();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Pairs one document type string with an array of document numbers.
        /// </summary>
        public class SerieENumero
        {
            public string TpDoc { get; set; }
            public long[] NrDoc { get; set; }
        }

        #region enum
        /// <summary>
        /// Each member is a distinct bit, so a status can combine them, e.g. EM_ABERTO | ASSINADO
        /// is 5, and None (0) means no bit is set.
        /// </summary>
        [Flags]
        public enum DOCSTATUS
        {
            None = 0,
            EM_ABERTO = 1,
            PAGO = 2,
            ASSINADO = 4
        }

        enum TabIdx
        {
            /// <summary>
            /// None is -1, outside the 0 to 4 range of the other members.
            /// </summary>
            None = -1,
            Hdr = 0,
            Ter = 1,
            Lan = 2,
            Sign = 3,
            CDU = 4
        }


        /// <summary>
        /// Members run consecutively from 0 to 19, with EndLine last.
        /// </summary>
        public enum ERowIndex
        {
            CodArt = 0,
            Qtd = 1,
            QtdBonus = 2,
            UniB = 3,
            UniL = 4,
            QtdA = 5,
            Descnt = 6,
            Descnt1 = 7,
            Descnt2 = 8,
            Descnt3 = 9,
            Descnt4 = 10,
            Descnt5 = 11,
            Descnt6 = 12,
            Descnt7 = 13,
            TxIVA = 14,
            AI_Lan = 15,
            AI_Art = 16,
            Obs = 17,
            Design = 18,
            EndLine = 19
        }
        #endregion

        #region MovAuto
        /// <summary>
        /// A struct, so assigning it copies all seven fields instead of sharing one instance.
        /// </summary>
        private struct MovAuto
        {
            public Int64 PrevAI_Art;
            public decimal PrevQtd;
            public Int16 PrevTpMovAuto;
            public string CodMovAuto;
            public Int16 TpMovAuto;
            public decimal MultQtdOferta;
            public decimal QtdOferta;
        }
        #endregion

        #region Plugins
        /// <summary>
        /// Backed by UInt64 and passed as ulong to the plugin's Execute; each command is its own
        /// bit, 0x01 and 0x02.
        /// </summary>
        public enum PluginCmd : UInt64
        {
            OnBeginEdit = 0x01,
            OnEndEdit = 0x02
        };

        /// <summary>
        /// Passes the command, with the document type and id, to the plugin chosen in the
        /// configuration, loading it on first use.
        /// </summary>
        private void PluginExecute(PluginCmd cmd)
        {
            // Nothing happens without a plugin file. Otherwise the || short-circuits: an already
            // loaded plugin is used as it is, else a new ObjPlg tries LoadPlg, and a false result
            // skips the call without raising an error.
            if (m_HasPluginFile && (QUAVADEX.Plugin.ObjPlg.IsPlgLoaded() || new QUAVADEX.Plugin.ObjPlg().LoadPlg()))
                QUAVADEX.Plugin.ObjPlg.m_ObjPlugin.Execute((ulong)cmd, m_tpdoc, m_aidoc);
        }
        #endregion
    }
}
