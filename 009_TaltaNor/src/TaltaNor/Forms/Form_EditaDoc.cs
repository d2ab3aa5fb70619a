/*
 * Lists the document headers of one document type from the local database and lets the user
 * delete, view or edit, or send each one to the server, and create a new one. The constructor cuts
 * a four-character type code from the caption and decodes it into the short type used for queries
 * and new headers. Load opens the database connection, closes the form if that fails, and
 * otherwise fills the list through RefreshDtView. Every action that can change the data calls
 * RefreshDtView again afterwards. The orientation handler subscribed in the constructor is removed
 * again in Closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Resco.Controls.CommonControls;
using Resco.Controls.AdvancedList;
using TaltaNor.BD;

using TI_PDA.Util;
using TI_PDA.BD.Queries;

using TI_PDA.BD;
using TI_PDA.InfoMsgs;
using TI_PDA.MsgBox;

namespace TaltaNor.Forms
{
    public partial class Form_EditaDoc : Form
    {
        /// <summary>
        /// The connection is opened in Form_EditaDoc_Load; every query and update below relies on
        /// it being open.
        /// </summary>
        BDGest m_db = new BDGest(PDARegistry.GetFullDBPath());
        DataView m_dv;

        /// <summary>
        /// Four-character type code taken from the caption, shown in row labels and in messages.
        /// </summary>
        private string m_tpDoc = ""; // "RLOC"
        /// <summary>
        /// Set from the row whose button was pressed, together with m_AiDocSel, before any button
        /// action runs.
        /// </summary>
        private short m_TpDocSel;
        private short m_TpDoc;

        private int m_AiDocSel = -1;
        /// <summary>
        /// Holds the id returned by CreateDocHeader, where -1 means the header was not created.
        /// </summary>
        private int m_AiDoc = -1; // nº do doc da nova recolha


        /// <summary>
        /// The caption must have at least four characters, or Substring throws
        /// ArgumentOutOfRangeException. With code "RLOC" and AI_Doc 12, both row templates then
        /// show "Doc.: RLOC/12".
        /// </summary>
        public Form_EditaDoc(string doc)
        {
            InitializeComponent();
            m_tpDoc = doc.Substring(0, 4);
            Form_Inicial.EvtOrientationChanged += Form_Inicial_EvtOrientationChanged;
            m_TpDoc = Decode.DocumEx(m_tpDoc);
            this.m_tBarWinMenuTop.Items[0].Text = doc;
            // Adaptar HEADER CloseButton
            PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width);

            // Mudar os títulos
            ((TextCell)this.m_advanceList.Templates["Normal"]["TextCellAiDoc"]).FormatString = "Doc.: " + m_tpDoc +"/{0}";
            ((TextCell)this.m_advanceList.Templates["Selected"]["TextCellAiDoc"]).FormatString = "Doc.: " + m_tpDoc + "/{0}";
        }
        
        /// <summary>
        /// Moves the close button to match the new form width; the returned 0 carries nothing else.
        /// </summary>
        private int Form_Inicial_EvtOrientationChanged()
        {
            // Adaptar HEADER CloseButton
            PDAToolBar.ReDrawFormCloseBtn(this.m_tBarWinMenuTop, 0, this.Width);

            return 0;
        }

        private void Form_EditaDoc_Load(object sender, EventArgs e)
        {
            // A nonzero result means the connection failed, so the form closes before any query is
            // run.
            if (m_db.OpenConnection() != 0)
            {
                m_db.CloseConnection();
                this.Close();
                return;
            }
            RefreshDtView();
        }
        /// <summary>
        /// Esta função refresca a DateView que esta ligada ao UI.
        /// </summary>
        private void RefreshDtView()
        {
            // Fazer refresh da ExtAssociaForm
            if (m_dv != null)
            {
                // The old view is disposed and unbound before the new one is bound, so the list
                // never points at a disposed view.
                this.m_dv.Dispose();
                this.m_dv = null;
                this.m_advanceList.DataSource = null;
            }
            // vai buscar dados à BD
            m_dv = new DataView(m_db.LoadDataFromDB(SELECT_Queries.GetTBL_Doc(m_TpDoc), "TBL_DocHdr"));

            this.m_advanceList.DataSource = m_dv;
            // With index -1 no row is active, so every row draws with the Normal template until
            // one is touched.
            this.m_advanceList.ActiveRowIndex = -1;
        }

        #region Scroll PDA Buttons

        private void m_advanceList_KeyDown(object sender, KeyEventArgs e)
        {
            Move(e);
        }

        /// <summary>
        /// Only Up and Down are consumed and marked Handled; every other key is left to the default
        /// handling.
        /// </summary>
        private void Move(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Down: MoveDown(); break;
                case Keys.Up: MoveUp(); break;
                case Keys.Right: return;
                default: return;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Wraps around: from the first row, or from no active row, it jumps to the last row. On an
        /// empty list that sets -1.
        /// </summary>
        private void MoveUp()
        {
            if (m_advanceList.ActiveRowIndex > 0)
                m_advanceList.ActiveRowIndex--;
            else
                m_advanceList.ActiveRowIndex = m_advanceList.DataRows.Count - 1;// para ir para o fim.
        }

        /// <summary>
        /// Wraps to the first row after the last. With 5 rows and row 4 active, the index becomes
        /// 0.
        /// </summary>
        private void MoveDown()
        {
            if (this.m_advanceList.DataRows.Count - 1 > m_advanceList.ActiveRowIndex)
                m_advanceList.ActiveRowIndex++;
            else
                m_advanceList.ActiveRowIndex = 0;// para ir para o inicio.
        }
        #endregion

        /// <summary>
        /// The casts unbox the row values, so AI_Doc must be stored as int and TpDoc as short, or
        /// an InvalidCastException is thrown. The case labels match the Name values of the button
        /// cells in the Selected template.
        /// </summary>
        private void m_advanceList_ButtonClick(object sender, CellEventArgs e)
        {
            m_AiDocSel = (int)e.DataRow["AI_Doc"];
            m_TpDocSel = (short)e.DataRow["TpDoc"];

            switch (e.Cell.Name)
            {
                #region Apagar documento HEADER
                case "BtnCellApagar":
                    // Mensagem a confirmar apagar doc
                    if ( ShowMsgBox.ShowQuest(Form_EditaDoc_Msgs.GetMsg(Form_EditaDoc_MsgsCode.DeleteDoc, m_tpDoc + "/" + e.DataRow["AI_Doc"].ToString())) 
                        != DialogResult.Yes)
                        break;

                    // A nonzero return means the delete failed; the row list is then left as it
                    // was.
                    if (0 != m_db.RemoveRowTblDocHdr(m_AiDocSel))
                    {
                        ShowMsgBox.Show(Form_EditaDoc_Msgs.GetMsg(Form_EditaDoc_MsgsCode.DeleteDocE, e.DataRow["TpDoc"].ToString()));
                        break;
                    }

                    // APAGOU REFRESCA O FORM
                    ShowMsgBox.Show(Form_EditaDoc_Msgs.GetMsg(Form_EditaDoc_MsgsCode.DocDeleted));
                    // Clears the selection, since the deleted row no longer exists.
                    m_AiDocSel  = 0;
                    m_TpDocSel = 0;
                    RefreshDtView();
                    break;

                #endregion

                #region Mostrar e/ou Editar Doc HEADER (Modo Ficha Estatica)

                case "BtnCellEditar":
                    // Opens the header for the pressed row under the same caption. A DBNull Obs is
                    // passed to the form as null.
                    using (Form_InfoDoc frmInfoDoc = new Form_InfoDoc(new FTBLDocHdr(
                                                                      m_AiDocSel,
                                                                      m_TpDocSel,
                                                                      null), this.m_tBarWinMenuTop.Items[0].Text))
                    {
                        frmInfoDoc.ObsDoc = e.DataRow["Obs"].Equals(DBNull.Value) ? null : (string)e.DataRow["Obs"];
                        frmInfoDoc.ShowDialog();
                    }
                    // Refreshes after the dialog closes, because it may have changed the header.
                    RefreshDtView();
                    break;
                #endregion
                #region Enviar Doc p/ Server

                case "BtnCellEnviar":
                    if (ShowMsgBox.ShowQuest(Form_EditaDoc_Msgs.GetMsg(Form_EditaDoc_MsgsCode.SendRec)) ==
                                                            DialogResult.Yes)
                    {
                        // Mandar para o Server
                        ExportDocRecolha(m_AiDocSel, m_TpDocSel);
                    }
                    break;

                #endregion
            }
        }
        private void ExportDocRecolha(int aiDoc, short tpDoc)
        {
            // The overlay is shown at 40 and then 100 before the send. After that the server
            // connection reports progress through HndPbar.
            TI_PDA.SolmeRa.ProgressBar.SolmeRaProgressBar ppBar = AddTIPBarPanel();
            ppBar.SetVals(40, "A conectar ao servidor...");

            TaltaNor.Conn.ServerConnection svrConn = new TaltaNor.Conn.ServerConnection(m_db);

            ppBar.SetVals(100, null);
            // fazer set da prog BAR

            svrConn.HndPbar = ppBar.SetVals;


            // The list is refreshed only when the send returns 0; the overlay is removed in both
            // cases.
            if (0 == svrConn.SendDocRecolha(aiDoc) )
            {
                RefreshDtView();
            }

            RemoveTIPBarPanel(ppBar);
        }

        /// <summary>
        /// Layout is resumed and Update forces a repaint, so the overlay is visible before the
        /// blocking server call starts.
        /// </summary>
        private TI_PDA.SolmeRa.ProgressBar.SolmeRaProgressBar AddTIPBarPanel()
        {
            this.SuspendLayout();

            TI_PDA.SolmeRa.ProgressBar.SolmeRaProgressBar ppBar = new TI_PDA.SolmeRa.ProgressBar.SolmeRaProgressBar(this.Width, this.Height);            


            this.Controls.Add(ppBar);
            ppBar.BringToFront();

            this.ResumeLayout(false);
            this.Update();
            return ppBar;
        }

        private void RemoveTIPBarPanel(TI_PDA.SolmeRa.ProgressBar.SolmeRaProgressBar ppBar)
        {
            this.SuspendLayout();
            
            this.Controls.Remove(ppBar);
            ppBar.Dispose();
            this.ResumeLayout(false);
            this.Update();
        }

        #region MENUS ToolBars
        /// <summary>
        /// Matches the item Name set in the designer for the "Nova Recolha" button. A new header is
        /// created first, and the dialog opens only when CreateDocHeader did not return -1.
        /// </summary>
        private void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;
            if (m_tBarWinMenuBottom.Items[m_tBarWinMenuBottom.SelectedIndex].Name.Equals("m_tBarItem_newRec"))
            {
                // Criar Header c/ Tp Doc adequado
                if ((m_AiDoc = m_db.CreateDocHeader(m_TpDoc, null)) == -1)
                    return;

                using (Form_InfoDoc frmInfoDoc = new Form_InfoDoc(new FTBLDocHdr(
                                                                            m_AiDoc,
                                                                            m_TpDoc,
                                                                            null), this.m_tBarWinMenuTop.Items[0].Text))
                {
                    frmInfoDoc.ShowDialog();
                }
                RefreshDtView();
            }          
        }

        /// <summary>
        /// Only the item named m_tbItem_Close acts; a negative SelectedIndex means nothing is
        /// selected.
        /// </summary>
        private void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuTop.SelectedIndex < 0)
                return;
            if (m_tBarWinMenuTop.Items[m_tBarWinMenuTop.SelectedIndex].Name.Equals("m_tbItem_Close"))
            {
                this.Close();
            }
        }
        #endregion


        /// <summary>
        /// Removes the handler from the static event, so a closed form is not kept alive and called
        /// when the orientation changes.
        /// </summary>
        private void Form_EditaDoc_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Form_Inicial.EvtOrientationChanged -= Form_Inicial_EvtOrientationChanged;            
        }

        private void m_advanceList_CellEntered(object sender, CellEnteredMainEventArgs e)
        {
        }

        private void SetCellConstData(RowEnteredEventArgs e, int template)
        {


        }
    }
}
