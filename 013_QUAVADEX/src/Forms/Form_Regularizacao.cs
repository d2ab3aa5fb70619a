/*
 * Hosts a control that regularises LanRec entries, either for a single record or for a forced pass
 * over a list, and turns the user's choice into a DialogResult for the caller. The constructor
 * sets the title by mode, initialises the control with the list and record, and, when a record is
 * given, replaces the title with that record's article code. The bottom-left button either
 * finalises the regularisation and closes with OK, or, after a confirmation, closes with Cancel
 * without finalising. The close button asks the same kind of question before passing control to
 * the base handler. Afterwards Record and ListaRegularizados expose the control's results.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Resco.Controls.AdvancedList;
using Resco.Controls.OutlookControls;

using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Util;
using RALTAREL.Msg;
using QUAVADEX.Ctrl;

namespace QUAVADEX.Forms
{
    public class Form_Regularizacao : Form_Base
    {
        #region Variavel
        /// <summary>
        /// Database handle given to the control and used for the article lookup in the constructor.
        /// </summary>
        DBObj m_db;
        #endregion

        public Form_Regularizacao(DBObj db, SortedList<long, LanRec> lista, LanRec record)
            : base((record == null) ? "Forçar regularização" : "Regularizar lançamento ")
        {
            Cursor.Current = Cursors.WaitCursor;

            m_db = db;

            InitializeComponent();
            InitComponent();

            m_CtrlRegularizacaoLanc.Init(m_db, lista, record);
          
            if (record != null)
            {
                // The article is looked up by the record's AI_Art through the PK_TBL_Art key; if
                // it is not found, the title keeps the text passed to the base constructor. The
                // using block disposes the record set right after the lookup.
                using (ArtRecSet artRs = new ArtRecSet(m_db, "PK_TBL_Art"))
                {
                    if (artRs.Get(record.AI_Art))
                    {
                        m_iTitle.Text = artRs.Record.CodArt;
                    }
                }

            }

            Cursor.Current = Cursors.Default;

        }

        private void InitComponent()
        {
            this.SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_CtrlRegularizacaoLanc });

            // Labels the left bottom button, which the bottom handler treats as the confirm
            // action.
            SetLeftBottomItem("m_OK", "Regularizar");

            HideTBarWinMenuBottomKBIcon();
        }

        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuBottom.SelectedIndex < 0) return;
            TBarBottom tBtn = (TBarBottom)m_tBarWinMenuBottom.SelectedIndex;

            if (tBtn == TBarBottom.iLeft)
            {
                switch (m_CtrlRegularizacaoLanc.Contex)
                {
                    case CtrlRegularizacaoLanc.Context.Regularizar:
                    case CtrlRegularizacaoLanc.Context.RegularizarZERO:
                        // With nothing regularised the user must confirm: answering no returns
                        // before Close and keeps the form open, while yes leads to Close with
                        // Cancel.
                        if (!m_CtrlRegularizacaoLanc.HasRegularizacao())
                        {
                            if (MsgBox.YesAnswer_Critical("Tem a certeza de que pretende inserir o lançamento sem efetuar a regularização?"))
                            {
                                this.DialogResult = DialogResult.Cancel;
                            }
                            else return;
                        }
                        else
                        {
                            m_CtrlRegularizacaoLanc.FinalizaRegularizacao();
                            this.DialogResult = DialogResult.OK;
                        }

                        break;
                    case CtrlRegularizacaoLanc.Context.ForcarRegularizacao:

                        if (!m_CtrlRegularizacaoLanc.HasRegularizacao())
                        {
                            if (MsgBox.YesAnswer_Critical("Tem a certeza de que pretende continuar com os lançamentos pendentes?"))
                            {
                                this.DialogResult = DialogResult.Cancel;
                            }
                            else return;
                        }
                        else
                        {
                            // When only some pending entries are regularised, the user must agree
                            // to finalise just the selected ones; declining returns and leaves the
                            // form open.
                            if ((!m_CtrlRegularizacaoLanc.IsAllRegularizado()) &&
                                (!MsgBox.YesAnswer_Critical("Existem lançamentos pendentes.Regularizar apenas os selecionados?"))) return;

                            m_CtrlRegularizacaoLanc.FinalizaRegularizacao();
                            this.DialogResult = DialogResult.OK;
                        }
                        break;
                    default:
                        break;
                }

                // Reached for every context that did not return, including unknown ones, which
                // close with DialogResult left unchanged.
                Close();
            }
            else
                base.m_tBarWinMenuBottom_ItemEntered(sender, e);
        }

        protected override void m_tBarWinMenuTop_ItemEntered(object sender, System.EventArgs e)
        {
            if (m_tBarWinMenuTop.SelectedIndex < 0) return;

            TBarTop tBtn = (TBarTop)m_tBarWinMenuTop.SelectedIndex;

            if (tBtn == TBarTop.iClose)
            {
                switch (m_CtrlRegularizacaoLanc.Contex)
                {
                    case CtrlRegularizacaoLanc.Context.Regularizar:
                    case CtrlRegularizacaoLanc.Context.RegularizarZERO:
                        // Unlike the bottom button, this asks even when regularisations exist, and
                        // a Cancel chosen here never calls FinalizaRegularizacao.
                        if (MsgBox.YesAnswer_Critical("Tem a certeza de que pretende inserir o lançamento sem efetuar a regularização?"))
                        {
                            this.DialogResult = DialogResult.Cancel;
                        }
                        else return;

                        break;
                    case CtrlRegularizacaoLanc.Context.ForcarRegularizacao:

                        if (!m_CtrlRegularizacaoLanc.HasRegularizacao())
                        {
                            if (MsgBox.YesAnswer_Critical("Tem a certeza de que pretende continuar com os lançamentos pendentes?"))
                            {
                                this.DialogResult = DialogResult.Cancel;
                            }
                            else return;
                        }
                        else
                        {
                            // With regularisations already chosen, closing cancels without asking
                            // and without finalising them.
                            this.DialogResult = DialogResult.Cancel;
                        }

                        break;
                    default:
                        break;
                }
            }

            // Every path that does not return ends here, so the close and the other top buttons
            // are handled by the base class once any confirmation has passed.
            base.m_tBarWinMenuTop_ItemEntered(sender, e);
        }

        /// <summary>
        /// Passes straight through to the control, so the value reflects the control's state when
        /// it is read, for example after the dialog has closed.
        /// </summary>
        public LanRec Record 
        {
            get { return m_CtrlRegularizacaoLanc.Record;  }
        
        }

        public SortedList<long, LanRec> ListaRegularizados
        {
            get { return m_CtrlRegularizacaoLanc.ListaRegularizados; }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_CtrlRegularizacaoLanc = new QUAVADEX.Ctrl.CtrlRegularizacaoLanc();
            this.SuspendLayout();
            // 
            // m_CtrlRegularizacaoLanc
            // 
            this.m_CtrlRegularizacaoLanc.BackColor = System.Drawing.SystemColors.Window;
            this.m_CtrlRegularizacaoLanc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CtrlRegularizacaoLanc.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlRegularizacaoLanc.Name = "m_CtrlRegularizacaoLanc";
            this.m_CtrlRegularizacaoLanc.Size = new System.Drawing.Size(240, 320);
            this.m_CtrlRegularizacaoLanc.TabIndex = 0;
            // 
            // Form_Regularizacao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_CtrlRegularizacaoLanc);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_Regularizacao";
            this.Text = "Form_Regularizacao";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        private QUAVADEX.Ctrl.CtrlRegularizacaoLanc m_CtrlRegularizacaoLanc;

        #endregion

        #endregion
    }
}
