/*
 * Handles payment, party selection, document copy, signature, extra fields and scanned-barcode
 * line entry for the document entry form. PayDocument is a static helper that lets the user pick a
 * payment method, makes sure a matching TpDocPoc row exists, and then asks the header table to
 * create the payment. A party code that is typed in or picked goes through m_aiTerc into
 * ChooseTerceiro. ChooseTerceiro checks the party's situation and then fills payment condition,
 * due date and shipping mode from the m_dvTi* fields. Code-column text starting with ]C1 is parsed
 * by Form_Ean128Ucc, and InserirLancUCC turns it into a line, plus an aggregation row through
 * InsertLanAgrUCC. Header changes are saved with Update(), whose returned record replaces the
 * cached one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using CtrlCommon   = Resco.Controls.CommonControls;
using CtrlSmart    = Resco.Controls.SmartGrid;
using CtrlSG       = Resco.Controls.SmartGrid;
using CtrlDV       = Resco.Controls.DetailView;
using CtrlAL       = Resco.Controls.AdvancedList;
using CtrlOLC      = Resco.Controls.OutlookControls;

using QUAVADEX.BD;
using QUAVADEX.Forms;
using TI_PDA.Msg;
using QUAVADEX.Ctrl;
using QUAVADEX.Util;


namespace DraneTia.Forms
{
    public partial class Form_DocLan : Form_Base
    {
        /// <summary>
        /// Returns true only when CriaPagamento succeeds. It returns false on a cancelled pick, a
        /// zero total, a declined confirmation, a signed document or a missing configuration. MPag
        /// may be null, in which case only the header record is changed.
        /// </summary>
        internal static bool PayDocument(BD_Base db, QUAVADEX.BD.TBL.DocHdr dHeader, CtrlDV.ItemLink MPag)
        {
            CtrlAL.Row row = null;
            // The picker runs modally in Show context. If it leaves SelRow null, nothing else
            // happens and false is returned.
            using (Form_InfoTBL pForm = new Form_InfoTBL(TI_PDA.BD.Enum.ETBL.MPag, QUAVADEX.Forms.Form_Base.Ctx.Show))
            {
                pForm.ShowDialog();
                row = pForm.SelRow;
            }
            if (row != null)
            {
                // The MPag column value is unboxed as short, so the row must hold exactly a short
                // there.
                short mpag = (short)row["MPag"];
                string design = row["Design"].ToString();
                string fmtPoc = row["TpDocPoc"].ToString();
                // The link update is kept in a delegate so the control only shows the new method
                // after the payment and the header update have succeeded. It is invoked on that
                // path alone.
                Action A = delegate()
                {
                    if (MPag != null)
                    {
                        MPag.Value = mpag;
                        MPag.Text = design;
                        MPag.DisplayFormat = "{0} - " + design;
                    }
                };
                QUAVADEX.BD.TBL.TBLDocHdr.Record hdr = dHeader.Get();

                // An empty TpDocPoc or the text "0" means the chosen method has no receipt type.
                // In that case payment is refused with the message at the end.
                if (!String.IsNullOrEmpty(fmtPoc) && !fmtPoc.Equals("0"))
                {
                    long tpDocPoc = TI_PDA.BD.TBL.DocTpDocPoc.Decode(fmtPoc);
                    // Payment needs the document to have a current account. Without one the user
                    // is told so and nothing is written.
                    if (dHeader.HasCCorrente())
                    {
                        // A zero total is rejected before asking. Any other total, including a
                        // negative one, goes to the confirmation with two decimals, e.g. 12.5
                        // shows as 12.50.
                        if (hdr.TotDoc == 0)
                        {
                            MsgBox.Info("Não é possível efetuar o pagamento no valor de  0.00");
                        }
                        else if (MsgBox.YesAnswer(String.Format("Pretende efectuar o pagamento no valor de {0:0.00}", hdr.TotDoc)))
                        {
                            // The signed check runs only after the user has confirmed. It returns
                            // false without touching the database.
                            if (dHeader.IsSigned())
                            {
                                MsgBox.Info("O documento já está assinado.");
                                return false;
                            }
                            //Verificar se existe o Poc defenido na paramêtrização
                            using (TI_PDA.BD.TBL.DocTpDocPoc tbl = new TI_PDA.BD.TBL.DocTpDocPoc(db))
                            {
                                object[] param = new object[] { tpDocPoc };
                                // Passing the same key as lower and upper bound limits the load to
                                // that one TpDocPoc.
                                tbl.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLTpDocPoc_PK_TpDocPoc, param, param);
                                TI_PDA.BD.TBL.TBLTpDocPoc.Record tpDocPocRecord = tbl.First();
                                if (tpDocPocRecord == null)
                                {
                                    // When no row exists, one is created so the payment has a
                                    // receipt type to use. Flags start from zero with
                                    // MUtil.SetBit(ref flags, 1, true) applied, the decoded
                                    // document type is appended to the description, and the form
                                    // name is left empty.
                                    tpDocPocRecord = tbl.Create();
                                    tpDocPocRecord.TpDocPoc = tpDocPoc;
                                    ulong flags = 0;
                                    MUtil.SetBit(ref flags, 1, true);
                                    tpDocPocRecord.Flags = (long)flags;
                                    tpDocPocRecord.Design = "Gerado por documento" + QUAVADEX.BD.TBL.Docum.Decode((uint)hdr.TpDoc);
                                    tpDocPocRecord.Formulario = String.Empty;
                                    tbl.Insert();
                                }
                            }
                            // The chosen method is stored on the header only after CriaPagamento
                            // succeeds. Update returns the refreshed record, which replaces hdr,
                            // and the delegate then updates the link. On failure the header's
                            // ErrMsg is shown and false is returned.
                            if (dHeader.CriaPagamento(tpDocPoc, hdr.Obs))
                            {
                                hdr.MPag = mpag;
                                hdr = dHeader.Update();
                                A();
                                return true;
                            }
                            MsgBox.Info(dHeader.ErrMsg);
                        }
                    }
                    else
                    {
                        MsgBox.Info("O documento não está associado a conta corrente.");
                    }
                }
                else
                {
                    MsgBox.Info("A tabela de Meios de pagamento não tem recibos.");
                }
            }
            return false;
        }

        /// <summary>
        /// Runs when the party code field loses focus; the text is either a number or
        /// number.branch. Each failure path (empty text, text that cannot be parsed, no matching
        /// party) clears the field and calls BindDataTerc(0).
        /// </summary>
        void m_dvHiTerc_LostFocus(object sender, CtrlDV.ItemEventArgs e)
        {
            // Nothing is done once m_dvT is null or disposed, so no controls are touched after
            // that point.
            if (m_dvT == null || m_dvT.IsDisposed)
            {
                return;
            }
            string hidrno = e.item.Text;
            if (String.IsNullOrEmpty(hidrno))
            {
                m_dvHiTerc.Value = null;
                BindDataTerc(0);
                return;
            }

            long nrDoc = 0;
            short nrFil = 0;
            try
            {
                // E.g. "123.4" gives nrDoc 123 and nrFil 4, while "123" leaves nrFil at 0. Text
                // that Convert cannot parse, or a branch beyond short range, throws and ends in
                // the catch below.
                string[] split = hidrno.Split('.');
                nrDoc = Convert.ToInt64(split[0]);
                if (split.Length > 1)
                {
                    nrFil = Convert.ToInt16(split[1]);
                }
                // For an incoming document this builds SELECT TOP (1) AI_Terc FROM TBL_Terc WHERE
                // NrFor=123 AND NrFil=4; otherwise the column is NrCli. Only the parsed numbers
                // are put into the statement, never the raw text.
                string sql = String.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3} AND {4}={5};", "TBL_Terc", "AI_Terc", m_isDocEntrada ? "NrFor" : "NrCli", nrDoc, "NrFil", nrFil);
                m_aiTerc = m_dbHdr.ExecuteScalar<long>(sql);
                // m_aiTerc is assigned even when nothing matches. A result of 0 is treated as no
                // match.
                if (m_aiTerc == 0)
                {
                    m_dvHiTerc.Value = null;
                    BindDataTerc(0);
                    return;
                }
                ChooseTerceiro();
            }
            catch
            {
                m_dvHiTerc.Value = null;
                BindDataTerc(0);
            }
        }

        /// <summary>
        /// Opens the party picker only when the code field is enabled. ChooseTerceiro runs in every
        /// case, so a cancelled or skipped pick applies again whatever m_aiTerc already holds.
        /// </summary>
        void HTercLinkClick(object sender, CtrlDV.ItemEventArgs e)
        {
            if (m_dvHiTerc.Enabled)
            {
                using (Form_Terceiros pForm = new Form_Terceiros(QUAVADEX.Forms.Form_Base.Ctx.Pick))
                {
                    // Incoming documents and supplier orders list suppliers only; all other
                    // document types list clients only.
                    if (QUAVADEX.BD.TBL.Docum.IsDocEntrada((uint)m_tpdoc) || QUAVADEX.BD.TBL.Docum.IsDocEncForn((uint)m_tpdoc))
                    {
                        pForm.ShowForOnly = true;
                    }
                    else
                    {
                        pForm.ShowCliOnly = true;
                    }
                    if (pForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        m_aiTerc = pForm.Cli.AiCli;
                    }
                }
            }
            ChooseTerceiro();
        }

        /// <summary>
        /// Loads the party for m_aiTerc and does nothing when it is 0 or not found. The situation
        /// checks run first, and any refusal or declined question returns before a header field is
        /// changed. Only after they pass are code, payment condition, due date and shipping mode
        /// filled.
        /// </summary>
        void ChooseTerceiro()
        {
            if (m_aiTerc != 0)
            {
                using (QUAVADEX.BD.TBL.DocTerc tbl = new QUAVADEX.BD.TBL.DocTerc(m_dbHdr))
                {
                    object[] param = new object[] { m_aiTerc };
                    tbl.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLTerc_PK_AI_Terc, param, param);
                    QUAVADEX.BD.TBL.TBLTerc.Record terc = tbl.First();
                    if (terc != null)
                    {
                        // accao stays -1 when the party's Situacao has no TipoSituacao row.
                        // Whatever value it ends with is passed to every Is* check below.
                        short accao = -1;
                        using (TI_PDA.BD.TBL.DocTipoSituacao tblA = new TI_PDA.BD.TBL.DocTipoSituacao(m_dbHdr))
                        {
                            object[] pA = new object[] { terc.Situacao };
                            tblA.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLTipoSituacao, pA, pA);
                            TI_PDA.BD.TBL.TBLTipoSituacao.Record record = tblA.First();
                            if (record != null)
                            {
                                accao = record.Accao;
                            }
                        }
                        string ent = m_isDocEntrada ? "Fornecedor" : "Cliente";
                        long code = m_isDocEntrada ? terc.NrFor : terc.NrCli;
                        // The three blocking states are tested in order, and each stops with a
                        // message. The four confirmation states below form an else-if chain, so at
                        // most one question is asked, for the first state that matches.
                        if (terc.IsRegistoInativo(accao))
                        {
                            MsgBox.Info(String.Format("O registo do {1} {0} está inativo, e não pode ser usado.", code, ent));
                            return;
                        }
                        if (terc.IsContaCortada(accao))
                        {
                            MsgBox.Info(String.Format("A conta do {1} {0} está suspensa, não podendo ser movimentada.", code, ent));
                            return;
                        }
                        if (terc.IsContaEmContencioso(accao))
                        {
                            MsgBox.Info(String.Format("A conta do {1} {0} está em contencioso, não podendo ser movimentada.", code, ent));
                            return;
                        }
                        if (terc.IsPlafondConfirmado(accao))
                        {
                            if (!MsgBox.YesAnswer(String.Format("{1} {0} está na situação plafond confirmado.Confirma a transação?", code, ent)))
                            {
                                return;
                            }
                        }
                        else if (terc.IsPlafondRigoroso(accao))
                        {
                            if (!MsgBox.YesAnswer(String.Format("{1} {0} está na situação plafond rigoroso.Autoriza a transação?", code, ent)))
                            {
                                return;
                            }
                        }
                        else if (terc.IsContaConfirmada(accao))
                        {
                            if (!MsgBox.YesAnswer(String.Format("A conta do cliente requer autorização.Confirma a elaboração deste documento para esta conta?")))
                            {
                                return;
                            }
                        }
                        else if (terc.IsContaEmAlerta(accao))
                        {
                            if (!MsgBox.YesAnswer(String.Format("Conta em alerta!Confirma a elaboração deste documento?")))
                            {
                                return;
                            }
                        }
                    }
                    if (terc == null)
                    {
                        return;
                    }
                    // This line only runs when the party record was found.
                    string hidrno = (m_isDocEntrada ? terc.NrFor : terc.NrCli).ToString();
                    if (terc.NrFil != 0)
                    {
                        hidrno += String.Format(".{0}", terc.NrFil);
                    }
                    m_dvHiTerc.Text = hidrno;
                    m_dvHiTerc.Value = hidrno;
                    BindDataTerc(m_aiTerc);

                    // The payment condition is copied from m_dvTiCPag, and its DiasPag is read
                    // from TBL_CPag to work out the due date.
                    m_dvHiCPag.Value = m_dvTiCPag.Value;
                    m_dvHiCPag.Text = m_dvTiCPag.Text;
                    m_dvHiCPag.DisplayFormat = "{0} - " + m_dvHiCPag.Text;
                    string sql = String.Format("SELECT TOP (1) {0} FROM {1} WHERE {2}={3}"
                        , "DiasPag"
                        , "TBL_CPag"
                        , "CPag"
                        , (short)m_dvTiCPag.Value);
                    short diasPag = m_dbHdr.ExecuteScalar<short>(sql);
                    // The due date is the document date plus DiasPag, e.g. the 1st plus 30 days
                    // gives the 31st. For types where IsDocEnc is true the limit date field is
                    // left unchanged.
                    DateTime d = m_dvHiDtDocum.DateTime;
                    d = d.AddDays(diasPag);
                    if (!QUAVADEX.BD.TBL.Docum.IsDocEnc((uint)m_tpdoc))
                    {
                        m_dvHiDtLimite.DateTime = d;
                    }
                    // The shipping mode is reset to 0 first. A value in m_dvTiMExp that cannot be
                    // converted to short is swallowed and leaves 0, which falls through to the
                    // company default.
                    short mexp = 0;
                    m_dvHiMExp.Value = mexp;
                    try
                    {
                        mexp = Convert.ToInt16(m_dvTiMExp.Value);
                    }
                    catch { }
                    if (mexp != 0)
                    {
                        m_dvHiMExp.Value = mexp;
                        m_dvHiMExp.Text = m_dvTiMExp.Text;
                        m_dvHiMExp.DisplayFormat = "{0} - " + m_dvHiMExp.Text;
                    }
                    else
                    {
                        using (QUAVADEX.BD.TBL.DocTpDoc tblT = new QUAVADEX.BD.TBL.DocTpDoc(m_dbHdr))
                        {
                            object[] pT = new object[] { m_tpdoc };
                            tblT.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLTpDoc_PK_TpDoc, pT, pT);
                            TI_PDA.BD.TBL.TBLTpDoc.Record rec = tblT.First();
                            // The company default MExpGeral is used only when the document type
                            // has the HasMExpGeral flag. Its design is looked up in TBL_MExp, and
                            // an empty result shows a configuration message instead. The sql
                            // variable is reused to hold that design.
                            if (rec != null && rec != null && rec.HasMExpGeral())
                            {
                                sql = String.Format("SELECT {0} FROM {1} WHERE {2}={3}"
                                    , "Design"
                                    , "TBL_MExp"
                                    , "MExp"
                                    , Program.Config.Company.MExpGeral);
                                sql = m_dbHdr.ExecuteScalar<string>(sql);
                                if (!String.IsNullOrEmpty(sql))
                                {
                                    m_dvHiMExp.Value = Program.Config.Company.MExpGeral;
                                    m_dvHiMExp.Text = sql;
                                    m_dvHiMExp.DisplayFormat = "{0} - " + m_dvHiMExp.Text;
                                }
                                else
                                {
                                    MsgBox.Info("Configurar o modo de expedição para ser usado por esta série de documentos.");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies a document chosen from the list filtered by the header's party and type. The list
        /// opens in View context when the grid holds more than one row, and in Pick otherwise.
        /// </summary>
        void TDocHistoryClick(object sender, CtrlDV.ItemEventArgs e)
        {
            if (m_HeaderRecord == null || m_Lan == null)
            {
                return;
            }
            QUAVADEX.Forms.Form_Base.Ctx open = m_sg.Rows.Count > 1 ? QUAVADEX.Forms.Form_Base.Ctx.View : QUAVADEX.Forms.Form_Base.Ctx.Pick;
            using (Form_DocHistory_List pForm = new Form_DocHistory_List(open, m_HeaderRecord.AI_Terc, m_HeaderRecord.TpDoc))
            {
                pForm.ShowDialog();
                if (pForm.DialogResult != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                if (pForm.SelRow == null)
                {
                    return;
                }
                long AIDoc = 0;
                try
                {
                    // The first column of the selected row must be a boxed long. A cast failure,
                    // or any exception from the copy, is shown through MsgBox.Err.
                    AIDoc = (long)pForm.SelRow[0];
                    // CopyDocument returns 0 on success. The grid is then emptied and rebuilt by
                    // BindDataLan, the header record is fetched again so the total label shows the
                    // new TotDoc, and the line tab is selected. Any other result shows the
                    // header's ErrMsg.
                    if (m_Header.CopyDocument(AIDoc) == 0)
                    {
                        MsgBox.Info("Documento copiado com sucesso");
                        m_sg.Rows.Clear();
                        BindDataLan();
                        m_HeaderRecord = m_Header.First();
                        SetTotBrutoLbl(m_HeaderRecord.TotDoc);

                        m_tbP.SelectedIndex = (int)TabIdx.Lan;
                    }
                    else
                    {
                        MsgBox.Err(m_Header.ErrMsg);
                    }
                }
                catch (Exception ex)
                {
                    MsgBox.Err(ex.Message);
                }
            }
        }

        /// <summary>
        /// Clears both the ink box and the stored image, then saves. The menu popup keeps this item
        /// disabled while m_HeaderRecord is null.
        /// </summary>
        void m_cmnuS_SignClear_Click(object sender, EventArgs e)
        {
            m_signBox.Clear();
            m_HeaderRecord.SignatureImage = null;
            m_HeaderRecord = m_Header.Update();
        }

        void m_cmnuS_SignSave_Click(object sender, EventArgs e)
        {
            SaveSignatureImage();
        }

        void m_CMnuSign_Popup(object sender, System.EventArgs e)
        {
            // Both items share one rule: a header record must exist, and either the ink box is not
            // empty or an image is already stored.
            m_cmnuS_SignClear.Enabled = m_HeaderRecord != null && (!m_signBox.IsEmpty || m_HeaderRecord.HasSignatureImage());
            m_cmnuS_SignSave.Enabled = m_HeaderRecord != null && (!m_signBox.IsEmpty || m_HeaderRecord.HasSignatureImage());
        }

        /// <summary>
        /// Writes the ink box as a BMP into a new MemoryStream, assigns that stream to the record
        /// and saves it. Any exception, including one from Update, only shows an error message, and
        /// m_HeaderRecord is then not reassigned.
        /// </summary>
        void SaveSignatureImage()
        {
            try
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                m_signBox.Save(ms, CtrlOLC.InkBox.BitmapType.Bmp, false);
                m_HeaderRecord.SignatureImage = ms;
                m_HeaderRecord = m_Header.Update();
            }
            catch (Exception)
            {
                MsgBox.Err("Ocorreu um erro ao gravar a digitalização da assinatura.");
            }
        }

        void LoadSignatureImage()
        {
            try
            {
                // The stored BMP is loaded only when m_SignScan is set and an image exists. Any
                // failure shows a message instead of propagating.
                if (m_SignScan && m_HeaderRecord.SignatureImage != null)
                {
                    m_signBox.Load(m_HeaderRecord.SignatureImage, CtrlOLC.InkBox.BitmapType.Bmp, false);
                }
            }
            catch (Exception)
            {
                MsgBox.Err("Ocorreu um erro ao carregar a digitalização da assinatura.");
            }
        }

        /// <summary>
        /// The extra-field tab is visible only when the document type's NrTabCDUDoc is above 0. In
        /// that case an empty header list is started and table type 1 is bound. Any exception is
        /// replaced by a new one asking to check the database version, so the original error is not
        /// carried along.
        /// </summary>
        private void BindDataCDU()
        {
            try
            {
                if (m_HeaderRecord != null)
                {
                    short tabCDU = m_Header.TpDocRecord.NrTabCDUDoc;
                    m_tbP_CDU.Visible = (tabCDU > 0);
                    if (tabCDU > 0)
                    {
                        m_HdrLstDocObs = new List<QUAVADEX.BD.TBL.TBLDocObs.RecordEx>();  //Document
                        LoadCDU(1, tabCDU);
                    }
                }
            }
            catch (Exception)
            {
                throw new Exception("Verifique a sua versão da Base de Dados.");
            }
        }

        /// <summary>
        /// The list, table number and type must be set on m_CDUcontrol before BoundControl. Its
        /// returned list replaces m_HdrLstDocObs, and LoadDataCDU then relies on that list.
        /// </summary>
        private void LoadCDU(short tblTp, short tblNr)
        {
            m_CDUcontrol.LstDocObs = m_HdrLstDocObs;
            m_CDUcontrol.TableNr = tblNr;
            m_CDUcontrol.TableTp = tblTp;
            m_HdrLstDocObs = m_CDUcontrol.BoundControl();
            LoadDataCDU();
        }

        /// <summary>
        /// Fills the bound fields with values stored for this document (type 1, keyed by m_aidoc).
        /// Stored values replace the bound list only when both counts match. Fields are filled only
        /// when the list and the DetailView items have equal length, matching item i to entry i by
        /// position.
        /// </summary>
        private void LoadDataCDU()
        {
            if (m_HdrLstDocObs.Count > 0)
            {
                List<QUAVADEX.BD.TBL.TBLDocObs.RecordEx> objs = QUAVADEX.BD.TBL.TBLDocObs.Get(1, m_aidoc);
                if (objs.Count == m_HdrLstDocObs.Count)
                {
                    m_HdrLstDocObs = objs;
                }
                // The DetailView is reached as the first child of the first child of the tab, so
                // the tab must keep that layout.
                CtrlDV.Item[] items = ((CtrlDV.DetailView)(m_tbP_CDU.Controls[0].Controls[0])).Items.All;
                if (m_HdrLstDocObs.Count != items.Length)
                {
                    return;
                }
                // Each Obs string is converted by item kind: text as is, numeric with
                // Convert.ToInt32, date with Convert.ToDateTime, and combo as a SelectedIndex.
                // Empty values leave the item untouched, and a value that cannot be parsed throws
                // out of this method.
                for (int i = 0; i < items.Length; i++)
                {
                    if (items[i] is CtrlDV.ItemTextBox)
                    {
                        if (!String.IsNullOrEmpty(m_HdrLstDocObs[i].Obs))
                        {
                            items[i].Value = Convert.ToString(m_HdrLstDocObs[i].Obs);
                        }
                    }
                    else if (items[i] is CtrlDV.ItemNumeric)
                    {
                        if (!String.IsNullOrEmpty(m_HdrLstDocObs[i].Obs))
                        {
                            items[i].Value = Convert.ToInt32(m_HdrLstDocObs[i].Obs);
                        }
                    }
                    else if (items[i] is CtrlDV.ItemDateTime)
                    {
                        if (!String.IsNullOrEmpty(m_HdrLstDocObs[i].Obs))
                        {
                            items[i].Value = Convert.ToDateTime(m_HdrLstDocObs[i].Obs);
                        }
                    }
                    else if (items[i] is CtrlDV.ItemComboBox)
                    {
                        if (!String.IsNullOrEmpty(m_HdrLstDocObs[i].Obs))
                        {
                            CtrlDV.ItemComboBox Combotem = (CtrlDV.ItemComboBox)(items[i]);
                            Combotem.SelectedIndex = Int32.Parse(m_HdrLstDocObs[i].Obs);
                            items[i] = Combotem;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For articles whose TabCpAdicArt is above 0, shows the stored extra fields of the current
        /// line (type 2, keyed by AI_Lan). OK hands the edited list to m_Lan.LstDocObs, and cancel
        /// sets it to null.
        /// </summary>
        void ShowLanDocObs()
        {
            if (m_Lan == null || m_LanRecord == null)
            {
                return;
            }
            if (m_Lan.ArtRecord.TabCpAdicArt > 0)
            {
                List<QUAVADEX.BD.TBL.TBLDocObs.RecordEx> objs = new List<QUAVADEX.BD.TBL.TBLDocObs.RecordEx>();
                objs = QUAVADEX.BD.TBL.TBLDocObs.Get(2, m_LanRecord.AI_Lan);
                using (Form_CDU pForm = new Form_CDU(2, m_Lan.ArtRecord.TabCpAdicArt))
                {
                    pForm.SetRecords(objs);
                    pForm.ShowDialog();
                    if (pForm.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        objs = pForm.GetRecords();
                        m_Lan.LstDocObs = objs;
                    }
                    else
                    {
                        m_Lan.LstDocObs = null;
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user link the current line to an existing document. Each document type that is
        /// not regularisation, incoming or outgoing by its own flags contributes its non-deleted
        /// numbers. Types with none are left out of the list.
        /// </summary>
        void ShowLigFatura()
        {
            if (m_Lan == null || m_LanRecord == null)
            {
                return;
            }
            BindingList<Form_DocLan.SerieENumero> lstTpDoc = new BindingList<Form_DocLan.SerieENumero>();
            using (QUAVADEX.BD.TBL.DocTpDoc tbl = new QUAVADEX.BD.TBL.DocTpDoc(m_dbHdr))
            {
                tbl.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLTpDoc_PK_TpDoc);
                TI_PDA.BD.TBL.TBLTpDoc.Record rec = null;
                rec = tbl.First();
                while (rec != null)
                {
                    if (!rec.IsDocRegularizacao() && !rec.IsDocEntrada() && !rec.IsDocSaida())
                    {
                        System.Collections.ArrayList lstDocHdr = new System.Collections.ArrayList();
                        using (QUAVADEX.BD.TBL.DocHdr hdr = new QUAVADEX.BD.TBL.DocHdr(m_dbHdr))
                        {
                            QUAVADEX.BD.TBL.TBLDocHdr.Record hdrRecord = null;
                            // The range 0 to Int64.MaxValue on the TpDoc/NrDoc index covers every
                            // number of that type. The TpDoc test inside the loop keeps only rows
                            // of that type.
                            object[] o1 = new object[] { rec.TpDoc, 0 };
                            object[] o2 = new object[] { rec.TpDoc, Int64.MaxValue };
                            hdr.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLDocHdr_IX_TpDocNrDoc, o1, o2);
                            hdrRecord = hdr.First();
                            while (hdrRecord != null)
                            {
                                if (hdrRecord.TpDoc == rec.TpDoc && hdrRecord.Deleted != 1)
                                {
                                    lstDocHdr.Add(hdrRecord.NrDoc);
                                }
                                hdrRecord = hdr.Next();
                            }
                        }
                        if (lstDocHdr.Count > 0)
                        {
                            Form_DocLan.SerieENumero serie = new Form_DocLan.SerieENumero();
                            serie.TpDoc = QUAVADEX.BD.TBL.Docum.Decode((uint)rec.TpDoc);
                            serie.NrDoc = (long[])lstDocHdr.ToArray(typeof(System.Int64));
                            lstTpDoc.Add(serie);
                        }
                    }
                    rec = tbl.Next();
                }
            }
            try
            {
                // SipShowIM(1) is called before the dialog and SipShowIM(0) in finally, so the
                // second call runs even if the dialog throws.
                Form_Base.SipShowIM(1);
                using (Form_TpDoc_List_MsgBox pForm = new Form_TpDoc_List_MsgBox(this, "Faturas", lstTpDoc))
                {
                    if (pForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // A link is stored only when the dialog returns OK with a type and a
                        // nonzero number. Any other outcome, cancel included, resets both link
                        // fields to 0.
                        if (!String.IsNullOrEmpty(pForm.TpDoc) && pForm.NrDoc != 0)
                        {
                            m_LanRecord.LinkFaturaTpDoc = QUAVADEX.BD.TBL.Docum.Code(pForm.TpDoc);
                            m_LanRecord.LinkFaturaNrDoc = pForm.NrDoc;
                        }
                        else
                        {
                            m_LanRecord.LinkFaturaTpDoc = 0;
                            m_LanRecord.LinkFaturaNrDoc = 0;
                        }
                    }
                    else
                    {
                        m_LanRecord.LinkFaturaTpDoc = 0;
                        m_LanRecord.LinkFaturaNrDoc = 0;
                    }
                }
            }
            finally
            {
                Form_Base.SipShowIM(0);
            }
        }

        /// <summary>
        /// Reacts only while the code column is being edited. Text starting with ]C1 opens
        /// Form_Ean128Ucc. The text is cleared when the line cannot be inserted (nonzero result) or
        /// the dialog is cancelled; on success InserirLancUCC has already put the article code
        /// there.
        /// </summary>
        private void EditingTextBox_TextChanged(object sender, EventArgs e)
        {
            if (m_sg.ActiveColumnIndex != c_codart.Index)
            {
                return;
            }
            if (m_sg.EditingTextBox.Text.StartsWith("]C1"))
            {
                using (Form_Ean128Ucc UCC = new Form_Ean128Ucc(m_sg.EditingTextBox.Text))
                {
                    UCC.ShowDialog();
                    if (UCC.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        List<Form_Ean128Ucc.IA128UCC> lstIA128UCC = UCC.GetValuesUCC();
                        if (InserirLancUCC(lstIA128UCC) != 0)
                        {
                            m_sg.EditingTextBox.Text = string.Empty;
                        }
                    }
                    else
                    {
                        m_sg.EditingTextBox.Text = string.Empty;
                    }
                }
            }
        }

        private void EditingTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (m_sg.ActiveColumnIndex != c_codart.Index)
            {
                return;
            }
            // The whole KeyData, modifiers included, is compared as an int with the configured
            // BrowseKey, so only that exact combination opens the article search.
            if ((int)e.KeyData == Program.Config.Company.BrowseKey)
            {//Fpress
                m_cmnuL_FindArt_Click(m_cmnuL_FindArt, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Builds and inserts a line from the parsed codes. It returns 0 on success and -1 after
        /// showing an error. When a code appears more than once, the last entry wins, and parse
        /// errors in numeric values are not caught here.
        /// </summary>
        private int InserirLancUCC(List<Form_Ean128Ucc.IA128UCC> lstIA128Ucc)
        {
            string lote = string.Empty;
            string ean = string.Empty;
            decimal qtdemb = 0;
            decimal qtd = 0;
            decimal pbruto = 0;
            Int64 qtdAlt = 0;
            Int64 lMult = 1;

            foreach (Form_Ean128Ucc.IA128UCC item in lstIA128Ucc)
            {
                if (item.CodIA == 2)
                    ean = item.valor;
                if (item.CodIA == 1)
                    lote = item.valor;
                if (item.CodIA == 30)
                    qtdemb = Decimal.Parse(item.valor);
                if (item.CodIA == 310)
                    pbruto = Decimal.Parse(item.valor);
                if (item.CodIA == 37)
                    lMult = Int64.Parse(item.valor);
            }
            // With an EAN the line is created from it, and the article must then have UnL_CodUnL
            // set. Without an EAN the lot value is used to create the line.
            if (!string.IsNullOrEmpty(ean))
            {
                m_LanRecord = m_Lan.Create(ean);
                if (m_LanRecord != null && String.IsNullOrEmpty(m_Lan.ArtRecord.UnL_CodUnL))
                {
                    MsgBox.Err("Código de Unidades Logísticas desconhecido.");
                    return -1;
                }
            }
            else
            {
                m_LanRecord = m_Lan.Create(lote);
            }
            if (m_LanRecord == null)
            {
                MsgBox.Err(m_Lan.ErrMsg);
                return -1;
            }
            if (m_LanRecord == null)
            {
                MsgBox.Err(m_Lan.ErrMsg);
                return -1;
            }
            // Worked example with an EAN, UnL_QtdL 12, multiplier 3 and the QtdA flag: qtdAlt is
            // 36 and Qtd becomes 36 × QtdA. Without the flag, Qtd becomes 3 × 12 = 36. Without an
            // EAN, the flag gives qtdAlt equal to the count (or 1) and Qtd = qtdAlt × QtdA;
            // otherwise Qtd is the count. A nonzero scanned pbruto is kept in every branch.
            if (!string.IsNullOrEmpty(ean))
            {
                qtd = m_Lan.ArtRecord.UnL_QtdL;
                if (m_Lan.ArtRecord.HasQtdAFlag())
                {
                    qtdAlt = 1;
                    if (lMult != 0)
                    {
                        qtdAlt = lMult;
                        // qtd is cast to long, so a fractional UnL_QtdL loses its decimals. A
                        // multiplier of 0 leaves qtdAlt at 1.
                        qtdAlt *= (long)qtd;
                    }
                    if (pbruto == 0)
                    {
                        pbruto = qtdAlt * m_Lan.ArtRecord.QtdA;
                    }
                }
                else if (pbruto == 0)
                {
                    pbruto = lMult;
                    pbruto *= qtd;
                }
            }
            else if (m_Lan.ArtRecord.HasQtdAFlag())
            {
                qtdAlt = 1;
                if (qtdemb != 0)
                {
                    qtdAlt = (long)qtdemb;
                }
                if (pbruto == 0)
                {
                    pbruto = qtdAlt * m_Lan.ArtRecord.QtdA;
                }
            }
            else if (pbruto == 0)
            {
                pbruto = qtdemb;
            }
            m_LanRecord.Qtd = pbruto;
            m_LanRecord.QtdA = qtdAlt;
            // Insert(true) returns the stored record, which replaces m_LanRecord and is the record
            // the aggregation row refers to.
            m_LanRecord = m_Lan.Insert(true);
            if (m_LanRecord == null)
            {
                MsgBox.Err(m_Lan.ErrMsg);
                return -1;
            }
            // The aggregation row is written only for articles with the Agr flag. It receives the
            // same Qtd and QtdA as the line.
            if (m_Lan.ArtRecord.HasAgrFlag() && InsertLanAgrUCC(lstIA128Ucc, pbruto, qtdAlt) != 0)
            {
                MsgBox.Err("Erro ao inserir as agregações do lançamento");
                return -1;
            }
            // After the insert the row is bound, a new empty row is added, m_LanRecord is cleared
            // for the next entry, and the active column moves to the one after c_End. The header
            // is then fetched again so the total label is current.
            InsertLanCDU();
            m_sg.EditingTextBox.Text = m_Lan.ArtRecord.CodArt;
            BindRow(m_sg.SelectedCell.Row);
            m_sg.AddEmptyRow();
            m_LanRecord = null;
            m_sg.ActiveColumnIndex = c_End.Index;
            m_sg.ActiveColumnIndex += 1;
            m_HeaderRecord = m_Header.Update();
            SetTotBrutoLbl(m_HeaderRecord.TotDoc);
            return 0;
        }

        /// <summary>
        /// Creates one aggregation row for the line just inserted and returns 0, or -1 after
        /// showing lanAgr.ErrMsg. The row is keyed by the article's FMCtrl: the EAN value for
        /// NrSerie, the lot for Lote, or the date value for DtVal.
        /// </summary>
        private int InsertLanAgrUCC(List<Form_Ean128Ucc.IA128UCC> lstIA128Ucc, decimal dQtdOutra, Int64 lQtdA)
        {
            string lote = string.Empty;
            string ean = string.Empty;
            Int64 lSofVal = 0;
            Int64 lShipVal = 0;
            Int64 lVal = 0;
            foreach (Form_Ean128Ucc.IA128UCC item in lstIA128Ucc)
            {
                if (item.CodIA == 10)
                    lote = item.valor;
                if (item.CodIA == 17)
                    lSofVal = Int64.Parse(item.valor);
                if (item.CodIA == 15)
                    lShipVal = Int64.Parse(item.valor);
                if (item.CodIA == 21)
                    ean = item.valor;
            }
            // The date value uses code 17 when it is positive and falls back to code 15 otherwise,
            // e.g. with 17 absent, 15's value is taken.
            lVal = lSofVal > 0 ? lSofVal : lShipVal;
            using (QUAVADEX.BD.TBL.DocLanAgr lanAgr = new QUAVADEX.BD.TBL.DocLanAgr(m_dbLan, m_Header, m_HeaderRecord, m_LanRecord, m_Lan.ArtRecord))
            {
                lanAgr.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLDocLanAgr_PK_AI_LanAI_Agr);
                QUAVADEX.BD.TBL.TBLDocLanAgr.Record record = null;
                // For any FMCtrl other than the three listed, record stays null and the error path
                // is taken.
                switch (m_Lan.ArtRecord.FMCtrl)
                {
                    case QUAVADEX.BD.TBL.TBLArt.FlgMainCtrl.NrSerie: record = lanAgr.Create(ean); break;
                    case QUAVADEX.BD.TBL.TBLArt.FlgMainCtrl.Lote: record = lanAgr.Create(lote); break;
                    case QUAVADEX.BD.TBL.TBLArt.FlgMainCtrl.DtVal: record = lanAgr.Create(lVal); break;
                }
                if (record == null)
                {
                    MsgBox.Err(lanAgr.ErrMsg);
                    return -1;
                }
                // The fields are then filled according to the article's own flags, independently
                // of the key chosen above, and Qtd always gets the line's quantity.
                if (m_Lan.ArtRecord.HasNrSerieFlag())
                {
                    record.NrSerie = ean;
                }
                if (m_Lan.ArtRecord.HasLoteFlag())
                {
                    record.Lote = lote;
                }
                if (m_Lan.ArtRecord.HasDtValFlag())
                {
                    record.DtVal = lVal;
                }
                if (m_Lan.ArtRecord.HasQtdAFlag())
                {
                    record.QtdA = lQtdA;
                }
                record.Qtd = dQtdOutra;
                // Insert returns the stored record, which InsertLanAgrCDU receives together with
                // the lot, EAN and date value.
                if ((record = lanAgr.Insert()) == null)
                {
                    MsgBox.Err(lanAgr.ErrMsg);
                    return -1;
                }
                InsertLanAgrCDU(lote, ean, lVal, record);
            }
            return 0;
        }
    }
}
