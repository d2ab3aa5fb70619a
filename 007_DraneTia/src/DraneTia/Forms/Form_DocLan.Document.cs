/*
 * Drives the document-lines form for one document: it configures the header detail view and the
 * line grid, creates the header record, and edits it. It also deletes lines, looks up payment
 * terms, shipping methods and articles, and pays the document. m_Header and m_HeaderRecord hold
 * the document header, and m_Lan and m_LanRecord walk its lines. Every change to the header goes
 * through m_Header.Update(), which returns the refreshed record or null, with the reason in
 * ErrMsg. In the grid, the last row is always the entry row for a new line, so line-level actions
 * skip it. Quit runs when the form closes: it checks the rules for a finished document and then
 * releases the grid data, the detail views and the database connections.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Resco.Controls;
using Resco.Controls.SmartGrid;
using Resco.Controls.DetailView;
using Resco.Controls.CommonControls;
using Resco.Controls.OutlookControls;
using Resco.Controls.AdvancedList;
using Resco.Controls.AdvancedComboBox;

using TI_PDA.BD;
using TI_PDA.BD.Enum;
using TI_PDA.BD.TBL;
using TI_PDA.Ctrl;
using TI_PDA.Msg;
using TI_PDA.Util;

namespace DraneTia.Forms
{
    public partial class Form_DocLan : QUAVADEX.Forms.Form_Base
    {

        #region "Smart Grid"

        /// <summary>
        /// Shows the tapped line's article designation in a tooltip. It only does this when
        /// m_IsHeaderCodArt is set and the cell is a data cell in the article-code column. Headers,
        /// the -1 indexes and the trailing entry row are ignored.
        /// </summary>
        private void m_sg_CellClick(object sender, Resco.Controls.SmartGrid.CellEventArgs e)
        {
            if (!m_IsHeaderCodArt)
            {
                return;
            }

            if (e.Cell.RowIndex == -1 || e.Cell.RowIndex == m_sg.Rows.Count - 1 || e.Cell.ColumnIndex == -1 || e.Cell.Header)
            {
                return;
            }

            if (e.Cell.ColumnIndex == c_codart.Index)
            {
                if (m_IsHeaderCodArt)
                {
                    // The "Design" value comes from the column mapping, where it sits at index 18.
                    m_ToolTip.Text = e.Cell.Row["Design"].ToString();
                    if (string.IsNullOrEmpty(m_ToolTip.Text))
                        m_ToolTip.Text = "Artigo sem designação";

                    m_ToolTip.Show();
                }
            }
        }

        #endregion

        /// <summary>
        /// Disables every header item and then re-enables only the items the document's state
        /// allows. The first condition reduces to "not assigned", so payment terms, payment method
        /// and due date become editable whenever the document is not assigned.
        /// </summary>
        private void HdrFieldsConfig()
        {
            for (int i = 0; i < m_dvH.Items.Count; i++ )
                m_dvH.Items[i].Enabled = false;

            if (!m_isDocAssigned || (!m_isDocAssigned && !m_isDocPago))
            {
                m_dvHiCPag.Enabled = m_dvHiMPag.Enabled = m_dvHiDtLimite.Enabled = true;
            }

            if (!m_isDocPago && !m_isDocAssigned) //Se o documento não se encontrar pago
            {
                m_dvHiMPag.Enabled = true;
            }

            // A null header record means the document is not created yet. The third party can then
            // be chosen in every context except Ctx.Cli, and both header discounts start at 0.
            if (m_HeaderRecord == null)
            {
                m_dvHiTerc.Enabled = m_ctx == Ctx.Cli ? false : true;
                m_dvHiDescnt.Enabled = true;
                m_dvHiDescnt1.Enabled = true;
                m_dvHiDescnt.Value = new decimal(0);
                m_dvHiDescnt1.Value = new decimal(0);
            }

            m_dvHiObs.Enabled = true;
            m_dvHiMExp.Enabled = true;
            m_dvHiSignature.Enabled = true;

            m_dvHiCodGuiaTransp.Enabled = true;
            m_dvHiCodRegul.Enabled = true;
        }

        /// <summary>
        /// The grid columns are named after the mapping names in ColMapping so that cells can be
        /// read by name, such as "AI_Lan" and "Design". Widths are percentages of the grid width.
        /// For a 240-pixel grid, the code column is 240*57*0.01 = 136.8, which rounds to 137, and
        /// quantity and unit price are 50.4 each, which round to 50.
        /// </summary>
        private void GridConfig()
        {
            c_codart.Name = "CodArt";
            c_qtd.Name = "Qtd";
            c_unib.Name = "UniB";
            c_End.Name = "AI_Doc";

            int width = m_sg.Width;

            // On an entry document when the user may not see cost prices, the unit-price column
            // gets width 0 and quantity takes its share: 42%, or 101 pixels on a 240-pixel grid.
            if (m_isDocEntrada && !Program.CurrUser.IsPrcCustoEnabled())
            {
                c_codart.Width = Convert.ToInt32(width * 57 * 0.01);
                c_qtd.Width = Convert.ToInt32(width * (2 * 21) * 0.01); //Dobro da quantidade ....
                c_unib.Width = 0;
            }
            else
            {
                c_codart.Width = Convert.ToInt32(width * 57 * 0.01);
                c_qtd.Width = Convert.ToInt32(width * 21 * 0.01);
                c_unib.Width = Convert.ToInt32(width * 21 * 0.01);
            }

            if (m_isDocEntrada)
            {
                if (!Program.CurrUser.IsPrcCustoEnabled())
                {
                    c_unib.EditMode = Resco.Controls.SmartGrid.EditMode.Locked;
                }
            }
            else
            {
                //Na saída nunca se pode modificar o custo
                c_unib.EditMode = Resco.Controls.SmartGrid.EditMode.Locked;
            }

            // The mapping and the type arrays are parallel: index i of ColMapping names the field,
            // and index i of ColType gives its type. Both must stay at 20 entries and in the same
            // order.
            m_sg.SetColMapping(ColMapping());
            m_sg.SetColType(ColType());
        }

        /// <summary>
        /// Gives the record field bound to each grid column, by position. Changing an entry here
        /// also needs the matching change in ColType.
        /// </summary>
        public string[] ColMapping()
        {
            const int col_num = 20;

            #region Colum Init

            string[] retVal = new string[col_num];

            retVal[0] = "CodArt";
            retVal[1] = "Qtd";
            retVal[2] = "QtdBonus";

            retVal[3] = "UniB";
            retVal[4] = "UniL";

            retVal[5] = "QtdA";
            retVal[6] = "Desconto";
            retVal[7] = "Desconto1";
            retVal[8] = "Desconto2";
            retVal[9] = "Desconto3";
            retVal[10] = "Desconto4";
            retVal[11] = "Desconto5";
            retVal[12] = "Desconto6";
            retVal[13] = "Desconto7";

            retVal[14] = "TxIVA";

            retVal[15] = "AI_Lan";
            retVal[16] = "AI_Art";

            retVal[17] = "Obs";
            retVal[18] = "Design";
            retVal[19] = "AI_Doc";

            return retVal;
            #endregion
        }

        /// <summary>
        /// Gives the .NET type of each column in ColMapping, position for position. For example,
        /// index 14, "TxIVA", is short, and index 19, "AI_Doc", is typed as object.
        /// </summary>
        public Type[] ColType()
        {
            const int col_num = 20;

            #region Colum Types

            Type[] retVal = new Type[col_num];

            retVal[0] = typeof(string);
            retVal[1] = typeof(decimal);
            retVal[2] = typeof(decimal);

            retVal[3] = typeof(decimal);
            retVal[4] = typeof(decimal);

            retVal[5] = typeof(long);
            retVal[6] = typeof(decimal);
            retVal[7] = typeof(decimal);
            retVal[8] = typeof(decimal);
            retVal[9] = typeof(decimal);
            retVal[10] = typeof(decimal);
            retVal[11] = typeof(decimal);

            retVal[12] = typeof(decimal);
            retVal[13] = typeof(decimal);

            retVal[14] = typeof(short);

            retVal[15] = typeof(long);
            retVal[16] = typeof(long);

            retVal[17] = typeof(string);
            retVal[18] = typeof(string);
            retVal[19] = typeof(object);

            return retVal;
            #endregion
        }

        /// <summary>
        /// Closing is cancelled while Quit reports that the document can't be left yet. Only after
        /// a successful Quit is the plugin told that editing has ended.
        /// </summary>
        private void Form_DocLan_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!Quit())
            {
                e.Cancel = true;
            }
            else
            {
                PluginExecute(PluginCmd.OnEndEdit);
            }
        }

        /// <summary>
        /// Validates and finishes the document before the form closes, then releases every data
        /// object. It returns false without releasing anything when the user must stay, so the form
        /// remains usable. Example: the user declines to delete an empty document.
        /// </summary>
        private bool Quit()
        {
            if (m_HeaderRecord != null)
            {
                // Saves the header one last time so that the checks below use up-to-date totals.
                m_HeaderRecord = m_Header.Update();
                System.Diagnostics.Trace.Assert(m_HeaderRecord != null, "[Form_DocLan.Quit()] m_HdrRecord não pode ser nulo.");
            }

            //Se foi inserido um documento ou só foi visualizado
            if (m_Header != null && m_HeaderRecord != null)
            {
                #region Documento sem lançamentos

                // A document with no lines is only a problem when its type's FlagAcesso forbids
                // documents without lines. The user then either deletes it or is sent back to the
                // lines tab.
                if (!m_Header.HasLancamento())
                {
                    using (QUAVADEX.BD.TBL.DocTpDoc tpdoc = new QUAVADEX.BD.TBL.DocTpDoc(m_dbHdr))
                    {
                        object[] key = new object[] { m_HeaderRecord.TpDoc };
                        tpdoc.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc, key, key);
                        TBLTpDoc.Record lastDocTpDoc = tpdoc.First();

                        //Está activada a opção "Não permite documentos sem lançamentos"
                        if (lastDocTpDoc != null && TBLTpDoc.NaoPermiteDocumentosSemLancamentos((ulong)lastDocTpDoc.FlagAcesso))
                        {
                            if (MsgBox.YesAnswer_Critical("O documento não tem lançamentos.Continuar e eliminar o documento?"))
                            {
                                m_Header.Delete(DocBase.DeleteMode.ByUser);
                            }
                            else
                            {
                                m_tbP.SelectedIndex = (int)TabIdx.Lan;
                                return false;
                            }
                        }
                    }
                }
                #endregion
                else
                {
                    #region Alteração da série para normal caso limite de documento +C2..

                    // SAFTTpDoc 9 marks a series that the prompt below calls a simplified invoice.
                    // Its incidence total is capped: the cap is 100 by default. The cap is 1000
                    // when the company is set up for retail or street vending, the customer is not
                    // a company, and no line's article is a service. Example: a total of 150 with
                    // the default cap gives 150 > 100, so the user is asked to switch series.
                    if (m_Header.TpDocRecord.SAFTTpDoc == 9)
                    {
                        decimal limiteFinal = 100;

                        if (Program.Config.Company.IsRetalho_VendAmbulante())
                        {
                            limiteFinal = 1000;
                            if (m_Header.TercRecord.IsEmpresa())
                            {
                                limiteFinal = 100;
                            }
                            else
                            {
                                // Walks the lines and stops at the first service article, which
                                // brings the cap back to 100. m_LanRecord is left null afterwards.
                                m_LanRecord = m_Lan.First();
                                while (m_LanRecord != null)
                                {
                                    if (m_Lan.ArtRecord.IsServico())
                                    {
                                        limiteFinal = 100;
                                        m_LanRecord = null;
                                        break;
                                    }
                                    m_LanRecord = m_Lan.Next();
                                }
                            }
                        }

                        decimal docTotal = m_HeaderRecord.TotIncidDoc();
                        //Vê as incidências ..
                        if (docTotal > limiteFinal)
                        {
                            if (!MsgBox.YesAnswer_Critical(string.Format("Esta série é de fatura simplificada e o total de incidências {0} utltrapassa o limite {1}. Alterar para uma fatura normal?", convert.RoundX(docTotal, 2), convert.RoundX(limiteFinal, 2))))
                                return false;

                            ArrayList docs = new ArrayList();

                            #region "Compila Lista de Documentos de Facturação Normal"

                            // Collects the decoded names of every document type outside SAFTTpDoc
                            // 9 in the same category as the current one. These are the series the
                            // document can move to.
                            using (QUAVADEX.BD.TBL.DocTpDoc tpdoc = new QUAVADEX.BD.TBL.DocTpDoc(m_dbHdr))
                            {
                                tpdoc.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc);
                                TBLTpDoc.Record rec = null;
                                #region "Compila Lista De Tipos de Documentos de Facturação normal"
                                rec = tpdoc.First();
                                while (rec != null)
                                {
                                    if (rec.SAFTTpDoc != 9
                                        && QUAVADEX.BD.TBL.Docum.GetCategDoc((uint)rec.TpDoc) == QUAVADEX.BD.TBL.Docum.GetCategDoc((uint)m_HeaderRecord.TpDoc)
                                        )
                                        docs.Add(QUAVADEX.BD.TBL.Docum.Decode((uint)rec.TpDoc));

                                    rec = tpdoc.Next();
                                }
                                #endregion "Compila Lista De Tipos de Documentos de Facturação normal"
                            }

                            #endregion

                            #region "Testa Se Existem Tipos de Documentos Normais"

                            if (docs.Count == 0)
                            {
                                MsgBox.Err("Não existe série de faturas normais.");
                                return false;
                            }

                            long tpdocSel = 0;

                            #endregion

                            // The user picks a series by its decoded name, and Docum.Code turns
                            // that name back into the numeric type. Cancelling or choosing nothing
                            // keeps the form open.
                            using (Form_TpDoc_List_MsgBox frm = new Form_TpDoc_List_MsgBox(this, "Faturas", (string[])docs.ToArray(typeof(string))))
                            {
                                frm.ShowNrdoc = false;
                                if (frm.ShowDialog() != DialogResult.OK)
                                    return false;

                                if (string.IsNullOrEmpty(frm.TpDoc))
                                    return false;

                                tpdocSel = QUAVADEX.BD.TBL.Docum.Code(frm.TpDoc);
                            }

                            // Changing the type also needs a new number from that series before
                            // the header is saved.
                            m_HeaderRecord.TpDoc = tpdocSel;
                            m_HeaderRecord.NrDoc = m_Header.GenerateNrDoc(tpdocSel);

                            m_HeaderRecord = m_Header.Update();
                            if (m_HeaderRecord == null)
                            {
                                MsgBox.Err(m_Header.ErrMsg);
                                return false;
                            }

                            MsgBox.Info(string.Format("A fatura foi alterada para {0}", Docum.Decode((uint)m_HeaderRecord.TpDoc, (ulong)m_HeaderRecord.NrDoc)));
                        }
                    }
                    #endregion

                    // On an unsigned entry document whose type is not certified, a stock figure
                    // that differs from m_QtdStock triggers OriginarDocSaida. The user is only
                    // told when it returns 0 with both output values non-zero.
                    if (m_Header.TpDocRecord.IsDocEntrada())
                    {
                        if (!m_HeaderRecord.IsAssinado() && !m_Header.TpDocRecord.IsDocCertificado())
                        {
                            #region Verifica se entram peças de serviço

                            decimal mystock = CalculaStock();
                            if (this.m_QtdStock != mystock)
                            {
                                long auxaidoc;
                                long auxaidoc_entrada;
                                string msg = string.Empty;

                                int gerarSaida = QUAVADEX.BD.TBL.DocHdr.OriginarDocSaida(out auxaidoc, out auxaidoc_entrada, ref msg);

                                if (gerarSaida == 0 && auxaidoc != 0 && auxaidoc_entrada != 0)
                                    MsgBox.Info(string.Format("Foi gerado o documento de stock {0}.", Docum.Decode((uint)auxaidoc, (ulong)auxaidoc_entrada)));
                            }

                            #endregion

                        }
                    }
                }
            }

            #region release DocLines

            // Releases the lines, the header, both detail views, the third-party recordset, and
            // then the two database objects. Each field is set to null after release, so the
            // checks skip it on any later call.
            if (m_Lan != null && !m_Lan.IsDisposed)
            {
                m_Lan.Dispose();
                m_Lan = null;
            }

            #endregion

            #region release DocRecord

            if (m_Header != null && !m_Header.IsDisposed)
            {
                m_Header.Dispose();
                m_Header = null;
            }

            #endregion

            if (m_dvT != null && !m_dvT.IsDisposed)
            {
                m_dvT.Dispose();
                m_dvT = null;
            }

            if (m_dvH != null && !m_dvH.IsDisposed)
            {
                m_dvH.Dispose();
                m_dvH = null;
            }

            if(m_rsTerc != null)
            {
                m_rsTerc.Close();
                m_rsTerc = null;
            }

            if (m_dbLan != null && !m_dbLan.IsDisposed)
            {
                m_dbLan.Dispose();
                m_dbLan = null;
            }

            if (m_dbHdr != null && !m_dbHdr.IsDisposed)
            {
                m_dbHdr.Dispose();
                m_dbHdr = null;
            }

            return true;
        }

        /// <summary>
        /// Copies the editable header items into m_HeaderRecord and saves it. An empty due date is
        /// stored as 0. Dates are stored as yyyyMMdd numbers.
        /// </summary>
        private void UpdateHeaderDoc()
        {

            #region Atribui os campos a Header

            if (string.IsNullOrEmpty(m_dvHiDtLimite.Text))
                m_HeaderRecord.DtLimite = 0;
            else
                m_HeaderRecord.DtLimite = Convert.ToInt64(m_dvHiDtLimite.DateTime.ToString("yyyyMMdd"));

            m_HeaderRecord.CPag = (short)m_dvHiCPag.Value;
            m_HeaderRecord.MExp = (short)m_dvHiMExp.Value;
            m_HeaderRecord.MPag = (short)m_dvHiMPag.Value;

            m_HeaderRecord.Obs = m_dvHiObs.Text;

            // The comparison must run before CodAT is overwritten on the next line. A non-empty
            // transport code that differs from the stored one is flagged as entered manually.
            if (!string.IsNullOrEmpty(m_dvHiCodGuiaTransp.Text) && m_dvHiCodGuiaTransp.Text != m_HeaderRecord.CodAT)
                m_HeaderRecord.SetManualCodAT(true);

            m_HeaderRecord.CodAT = m_dvHiCodGuiaTransp.Text;

            // Extra document fields are only gathered when the document type has a CDU table
            // configured.
            if (m_Header.TpDocRecord.NrTabCDUDoc > 0)
            {
                m_HdrLstDocObs = m_CDUcontrol.GetRecords();
                m_Header.LstDocObs = m_HdrLstDocObs;
            }

            // On a failed save, m_HeaderRecord keeps its previous value and the error is shown.
            QUAVADEX.BD.TBL.TBLDocHdr.Record tmpRecord = m_Header.Update();
            if (tmpRecord == null)
            {
                MsgBox.Err(m_Header.ErrMsg);
                return;
            }

            m_HeaderRecord = tmpRecord;

            // For a paid document, the notes are also offered to the payment entry through
            // UpdateObsPagamento.
            if (m_HeaderRecord != null && m_isDocPago) { this.UpdateObsPagamento(); }

            MsgBox.Info("Documento actualizado.");

            #endregion

        }

        /// <summary>
        /// Creates and inserts a new header from the detail view. It returns true only when the
        /// insert succeeds, and then it stores the new AI_Doc and calls OpenDoc. Required fields
        /// and a configured warehouse number are checked first, and nothing is written if either
        /// check fails.
        /// </summary>
        private bool CriaDocumento()
        {
            bool retVal = false;

            m_dvHiDtDocum.SetFocus();

            #region Valida preenchimento de campos de preenchimento obrigatório

            if (!RequiredFielsFilled())
                return retVal;

            if (Program.Config.Company.NrArm == 0)
            {
                MsgBox.Info("Não existe armazem nas configurações do dispositivo.");
                return retVal;
            }
            #endregion

            #region Cria Header Do Documento

            m_Header.Load(DocBase.TIndex.TBLDocHdr_PK_AI_Doc);
            TBLDocHdr.Record rec = m_Header.Create();

            rec.AI_Terc = m_aiTerc;

            // Dates are stored as yyyyMMdd numbers, and an empty document date defaults to today.
            if (string.IsNullOrEmpty(m_dvHiDtDocum.Text))
                rec.DtDocum = Convert.ToInt64(DateTime.Now.ToString("yyyyMMdd"));
            else
                rec.DtDocum = Convert.ToInt64(m_dvHiDtDocum.DateTime.ToString("yyyyMMdd"));

            // Exit documents that are not orders always get a due date, today when the field is
            // empty. Entry documents and orders store 0 when the field is empty.
            if (!m_isDocEntrada && !Docum.IsDocEnc((uint)m_tpdoc))
            {
                if (string.IsNullOrEmpty(m_dvHiDtLimite.Text))
                    rec.DtLimite = Convert.ToInt64(DateTime.Now.ToString("yyyyMMdd"));
                else
                    rec.DtLimite = Convert.ToInt64(m_dvHiDtLimite.DateTime.ToString("yyyyMMdd"));
            }
            else
            {
                if (string.IsNullOrEmpty(m_dvHiDtLimite.Text))
                    rec.DtLimite = 0;
                else
                    rec.DtLimite = Convert.ToInt64(m_dvHiDtLimite.DateTime.ToString("yyyyMMdd"));
            }

            // For a regularization series, the series' own code wins unless the user picked one.
            // When the series has code 0, the user's choice is required, and 0 or a negative value
            // is rejected. A value that fails to convert leaves selVal at 0.
            if (!Docum.IsDocEnc((uint)m_tpdoc))
            {
                short valRegul = 0;
                short selVal = 0;

                try
                {
                    selVal = Convert.ToInt16(m_dvHiCodRegul.Value);
                }
                catch
                {
                }

                if (this.IsSerieRegularizacao(m_tpdoc, ref valRegul)) //Série de Facturação de Regularização ...
                {
                    if (valRegul == 0) // O código regularização do documento tem que estar preenchido efectuar a sua escolha.
                    {
                        valRegul = selVal;

                        if(valRegul <= -1 || valRegul == 0)
                        {
                            MsgBox.Err("O campo \"Tipo Regularização\" é de preenchimento obrigatório");
                            return false;
                        }

                        rec.CodRegul = valRegul;
                    }
                    else
                    {
                        //Se for zero é porque a série tem o seu próprio código de regularização ...
                        //Se for zero, pois não pode seleccionar o "A Preencher"
                        rec.CodRegul = selVal == 0 ? valRegul : selVal;
                    }
                }
            }

            rec.NrArm = Program.Config.Company.NrArm;
            rec.TpDoc = m_tpdoc;
            // The number is generated from the chosen series before the insert.
            rec.NrDoc = m_Header.GenerateNrDoc(m_tpdoc);

            rec.CPag = Convert.ToInt16(m_dvHiCPag.Value);
            rec.MExp = Convert.ToInt16(m_dvHiMExp.Value);
            rec.MPag = Convert.ToInt16(m_dvHiMPag.Value);

            rec.Descnt = convert.ToDecimal(m_dvHiDescnt.Value);
            rec.Descnt1 = convert.ToDecimal(m_dvHiDescnt1.Value);

            // A new header starts with zero tax rates and with no signature, signature image or
            // system entry date and time. These are filled later, elsewhere.
            rec.TxIva0 = 0;
            rec.TxIva1 = 0;
            rec.TxIva2 = 0;
            rec.TxIva3 = 0;
            rec.TxIva4 = 0;

            rec.Obs = m_dvHiObs.Text;

            rec.Signature = "";
            rec.SignatureVersion = 0;
            rec.SystemEntryDate = 0;
            rec.SystemEntryTime = 0;
            rec.SignatureImage = null;
            rec.CodAT = m_dvHiCodGuiaTransp.Text;
            #endregion

            #region Testa se Insere o Header

            m_HeaderRecord = m_Header.Insert();
            if (m_HeaderRecord == null)
            {
                MsgBox.Err(m_Header.ErrMsg);
                return retVal;
            }
            m_aidoc = m_HeaderRecord.AI_Doc;
            OpenDoc();
            retVal = true;
            #endregion

            return retVal;
        }

        /// <summary>
        /// Reports whether the form's document type is a regularization series, and writes the
        /// series' CodRegul into codRegul. Orders always return false and leave codRegul unchanged.
        /// It opens its own connection to the database at PDARegistry.DBPathFull, and the lookup
        /// key is m_tpdoc.
        /// </summary>
        private bool IsSerieRegularizacao(long tpdoc, ref short codRegul)
        {
            if (!Docum.IsDocEnc((uint)tpdoc))
            {
                using (BD_Base baseDados = new BD_Base(PDARegistry.DBPathFull))
                {
                    baseDados.OpenConnection();
                    using (QUAVADEX.BD.TBL.DocTpDoc tpdocTbl = new QUAVADEX.BD.TBL.DocTpDoc(baseDados))
                    {
                        object[] key = new object[] { m_tpdoc };
                        tpdocTbl.Load(DocBase.TIndex.TBLTpDoc_PK_TpDoc, key, key);
                        TBLTpDoc.Record tpdocReg = tpdocTbl.First();
                        if (tpdocReg != null)
                        {
                            codRegul = tpdocReg.CodRegul;
                            return tpdocReg.IsDocRegularizacao();
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Lists every missing required field in one message, joined by "; ". For example, with no
        /// third party and no date, the list is "Terceiro; Data Doc.". It returns false whenever
        /// the list is not empty.
        /// </summary>
        private bool RequiredFielsFilled()
        {
            bool retVal = true;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string val = m_dvHiTerc.Value as string;

            if (string.IsNullOrEmpty(val))
                sb.Append("Terceiro");

            if (string.IsNullOrEmpty(m_dvHiDtDocum.Text))
                sb.AppendFormat("{0}{1}", (sb.Length > 0 ? "; " : ""), "Data Doc.");
            else
            {
                // Year*10000 + month*100 + day builds an eight-digit yyyyMMdd number. This lets an
                // integer comparison check the date against m_minDtDoc.
                long dt = Convert.ToInt64(m_dvHiDtDocum.DateTime.Year * 10000 + m_dvHiDtDocum.DateTime.Month * 100 + m_dvHiDtDocum.DateTime.Day);
                if (dt < m_minDtDoc)
                    sb.AppendFormat("{0}{1}", (sb.Length > 0 ? "; " : ""), "\"Data Doc.\" inferior que a data do documento anterior");
            }

            // The due date is only required on exit documents that are not orders, which matches
            // the defaulting in CriaDocumento.
            if (!m_isDocEntrada && !Docum.IsDocEnc((uint)m_tpdoc) && string.IsNullOrEmpty(m_dvHiDtLimite.Text))
                sb.AppendFormat("{0}{1}", (sb.Length > 0 ? "; " : ""), "Data Venc.");

            if (sb.Length > 0)
            {
                MsgBox.Info(string.Format("Existe(m) campo(s) obrigatório(s) por preencher: [{0}].", sb.ToString()));
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Clearing uses an empty message with the same color settings as SetErrorParam.
        /// </summary>
        private void ClearErrorParam(Item item)
        {
            SetErrorParam(item, "");
        }

        private void SetErrorParam(Item item, string msg)
        {
            item.ErrorColor = Color.Red;
            item.ErrorBackground = ErrorBackground.None;
            item.ErrorMessage = msg;
        }

        /// <summary>
        /// Any text change on an item clears its error mark.
        /// </summary>
        private void ItemText_Changed(object sender, ItemEventArgs e)
        {
            ClearErrorParam(e.item);
        }

        private void m_cmnuL_DeleteLan_Click(object sender, EventArgs e)
        {
            DeleteLanc(true);
        }

        /// <summary>
        /// On the entry row, the row and its edit box are cleared first. ENTER is sent before and
        /// after the article lookup, and the chosen code is typed into the grid's edit box. Leaving
        /// the lookup without a code changes nothing more.
        /// </summary>
        private void m_cmnuL_FindArt_Click(object sender, EventArgs e)
        {
            if (m_sg.ActiveRowIndex == m_sg.Rows.Count - 1)
            {
                m_sg.ClearRow(m_sg.ActiveRowIndex);
                m_sg.EditingTextBox.Text = string.Empty;
            }
            TI_PDA.Ctrl.Keyboard.SendKey(TI_PDA.Ctrl.Keyboard.KEY.ENTER);

            using (Form_Art frm = new Form_Art(Ctx.DocLan))
            {
                frm.ShowDialog();
                if (string.IsNullOrEmpty(frm.CodArt))
                    return;

                m_sg.EditingTextBox.Text = frm.CodArt;
                TI_PDA.Ctrl.Keyboard.SendKey(TI_PDA.Ctrl.Keyboard.KEY.ENTER);
            }
        }

        /// <summary>
        /// Deletes the selected line. The entry row and "no selection" are refused. The line record
        /// is found by walking m_Lan until its AI_Lan matches the grid row's "AI_Lan". The edit is
        /// ended before the delete, and the row is removed only when the database delete succeeds.
        /// </summary>
        private void DeleteLanc(bool ask)
        {
            bool remover = false;

            if (m_sg.ActiveRowIndex != -1 && m_sg.ActiveRowIndex != m_sg.Rows.Count - 1)
            {
                if (ask)
                    remover = MsgBox.YesAnswer_Critical("Tem a certeza que pretende eliminar o lançamento?");
                else
                    remover = true;

                if (remover)
                {
                    Resco.Controls.SmartGrid.Row sgRow = m_sg.SelectedCell.Row;
                    m_LanRecord = m_Lan.First();

                    while (m_LanRecord != null)
                    {
                        if (m_LanRecord.AI_Lan == (long)sgRow["AI_Lan"])
                        {
                            m_sg.EndEdit();
                            if (m_Lan.Delete(DocBase.DeleteMode.ByUser))
                            {
                                m_sg.RemoveRowAt(m_sg.ActiveRowIndex);
                                // Focus returns to the article column of the entry row. The header
                                // is saved again so that the gross-total label reflects the
                                // removed line.
                                m_sg.ActivateCell(m_sg.Rows.Count - 1, c_codart.Index);

                                QUAVADEX.BD.TBL.TBLDocHdr.Record tmpRecord = m_Header.Update();
                                if (tmpRecord != null)
                                {
                                    m_HeaderRecord = tmpRecord;
                                    SetTotBrutoLbl(m_HeaderRecord.TotDoc);
                                }
                                else
                                    MsgBox.Err(m_Header.ErrMsg);
                            }
                            else
                                MsgBox.Err(m_Lan.ErrMsg);

                            m_LanRecord = null;
                            return;
                        }
                        m_LanRecord = m_Lan.Next();
                    }
                    m_LanRecord = null;
                }
            }
            else
            {
                MsgBox.Info("Seleccione um lançamento.");
                return;
            }
        }

        /// <summary>
        /// Line actions are off for assigned or paid documents. Delete also needs a real line and a
        /// document type whose FlagAccess allows changes to lines. Article lookup is only offered
        /// on the entry row's code column.
        /// </summary>
        private void m_CMnuLan_Popup(object sender, EventArgs e)
        {
            if (m_isDocAssigned || m_isDocPago)
            {
                m_cmnuL_DeleteLan.Enabled = false;
                m_cmnuL_FindArt.Enabled = false;
            }
            else
            {
                bool canEdit = (m_sg.ActiveRowIndex != -1 && m_sg.ActiveRowIndex != m_sg.Rows.Count - 1);
                m_cmnuL_DeleteLan.Enabled = canEdit && !TBLTpDoc.NaoPodeModificarLancamentos(m_FlagAccess);
                m_cmnuL_FindArt.Enabled = (m_sg.ActiveRowIndex == m_sg.Rows.Count - 1) && (m_sg.ActiveColumnIndex == c_codart.Index);
            }
        }

        /// <summary>
        /// Applies the chosen payment term. When the document is not an order, the due date becomes
        /// the document date plus the term's DiasPag. Example: 30 days gives the document date plus
        /// 30.
        /// </summary>
        private void HCPagLinkClick(object sender, ItemEventArgs e)
        {
            using (Form_InfoTBL frm = new Form_InfoTBL(ETBL.CPag, Ctx.DocLan))
            {
                frm.ShowDialog();
                Resco.Controls.AdvancedList.Row row = frm.SelRow;

                if (row != null)
                {
                    short dias = (short)row["DiasPag"];
                    m_dvHiCPag.Value = (short)row["CPag"];
                    m_dvHiCPag.Text = row["Design"].ToString();
                    m_dvHiCPag.DisplayFormat = "{0} - " + m_dvHiCPag.Text;

                    DateTime dtLimite = m_dvHiDtDocum.DateTime;
                    dtLimite = dtLimite.AddDays(dias);

                    if (!Docum.IsDocEnc((uint)m_tpdoc))
                        m_dvHiDtLimite.DateTime = dtLimite;
                }
            }
        }

        /// <summary>
        /// Applies the chosen shipping method. The display format shows the code followed by the
        /// designation.
        /// </summary>
        private void HMExpLinkClick(object sender, ItemEventArgs e)
        {
            Resco.Controls.AdvancedList.Row row = null;

            using (Form_InfoTBL frm = new Form_InfoTBL(ETBL.MExp, Ctx.DocLan))
            {
                frm.ShowDialog();
                row = frm.SelRow;

                if (row != null)
                {
                    m_dvHiMExp.Value = (short)row["MExp"];
                    m_dvHiMExp.Text = row["Design"].ToString();
                    m_dvHiMExp.DisplayFormat = "{0} - " + m_dvHiMExp.Text;
                }
            }
        }

        /// <summary>
        /// Copies the header notes onto the payment entry of a paid document. It returns 0 on
        /// success. It returns -1 when the document is not paid, when the user declines, when no
        /// entry matches, or when the update fails.
        /// </summary>
        private int UpdateObsPagamento()
        {
            #region "Observação do Meio De Pagamento"

            if (m_isDocPago)
            {
                if (!MsgBox.YesAnswer("Actualizar a observação do meio de pagamanto?"))
                    return -1;

                long pk_cta = 0;

                //Obtém a última observação do documento ... Sendo o documento de Pagamento, vai para o último Meio de Pagamento ....
                string sqlExecuteDocPagamento = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3} AND {4}={5}",
                                                        "TBL_CtaLan",
                                                        "AI_Reg",
                                                        "TpDocPoc",
                                                        m_Header.TpDocRecord.TpDocPoc,
                                                        "NrDoc",
                                                        m_HeaderRecord.NrDoc
                                                        );

                string msg = "Não foi possível efectuar a alteração da observação do meio de pagamento.";

                // The scalar query returns AI_Reg from TBL_CtaLan for the type's TpDocPoc and the
                // document's NrDoc. A result of 0 is treated as "no payment entry found".
                pk_cta = m_dbHdr.ExecuteScalar<long>(sqlExecuteDocPagamento);

                if (pk_cta == 0)
                {
                    MsgBox.Info(msg);
                    return -1;
                }

                #region "Meios de pagamento ..."

                using (DocCtaLan ctaLan = new DocCtaLan(m_dbHdr, DocCtaLan.Contex.Auto)) //UpDate ...
                {
                    object[] key = new object[] { pk_cta };
                    ctaLan.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLCtaLan_PK_AI_CtLan, key, key);
                    TBLCtaLan.Record rec = ctaLan.First();

                    if (rec == null)
                    {
                        MsgBox.Info(msg);
                        return -1;
                    }

                    rec.Obs = m_HeaderRecord.Obs;

                    if (ctaLan.Update() == null)
                    {
                        MsgBox.Info(msg);
                        return -1;
                    }
                }
                #endregion

                return 0;
            }
            return -1;
            #endregion
        }

        private void HSignatureLinkClick(object sender, ItemEventArgs e)
        {
            if (!string.IsNullOrEmpty((string)m_dvHiSignature.Value))
            {
                MsgBox.Info(m_dvHiSignature.Value.ToString());
            }
        }

        /// <summary>
        /// Payment needs an existing header. When PayDocument succeeds, the document is marked paid
        /// and the view is reloaded in its paid layout.
        /// </summary>
        private void HMPagLinkClick(object sender, ItemEventArgs e)
        {
            if (m_HeaderRecord == null)
            {
                MsgBox.Info("Não é possivel seleccionar o modo de pagamento sem criar o documento.");
                return;
            }

            if (PayDocument(m_dbHdr, m_Header, m_dvHiMPag))  //Trata-se dos diálogos para o pagamento do documento ... 
            {
                m_isDocPago = true;
                LoadViewDocPagoOrDocAssinado();

                MsgBox.Info("Documento pago.");
            }
        }

    }
}
