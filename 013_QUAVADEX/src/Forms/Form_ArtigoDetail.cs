/*
 * Shows one article in a detail control that either creates a new article or updates an existing
 * one, depending on the context the control holds after initialisation. The constructor
 * initialises the control from a code alone or from an existing record plus context, then labels
 * the bottom-left button from that context. Pressing that button calls the control's create or
 * update routine and, on success, sets Updated so the opener can tell something was saved.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using RALTAREL.Msg;
using RALTAREL.Util;
using RALTAREL.BD;
using RALTAREL.BD.TBL;

using Resco.Controls.CommonControls;
using Resco.Controls.DetailView;

namespace QUAVADEX.Forms
{
    public class Form_ArtigoDetail : Form_Base
    {
        #region Variavel
        /// <summary>
        /// Database handle passed on to the detail control during initialisation; the form itself
        /// issues no queries with it.
        /// </summary>
        DBObj m_db;
        #endregion

        /// <summary>
        /// Only ever set to true, after a successful create or update, and never reset, so it stays
        /// true even if a later attempt fails.
        /// </summary>
        public bool Updated { get; private set; }

        /// <summary>
        /// The Ctx.New given here does not reach the control: with a null record the main
        /// constructor takes the code-only Init path.
        /// </summary>
        public Form_ArtigoDetail(DBObj db, string code)
            : this(db, null, Ctx.New, code)
        {
        }

        public Form_ArtigoDetail(DBObj db, ArtRec arec, Ctx ctx, string code)
            : base("Detalhe do artigo")
        {
            Cursor.Current = Cursors.WaitCursor;

            m_db = db;

            InitializeComponent();
            InitComponent();

            // Without a record the control loads from the code alone; otherwise it receives the
            // record and the caller's context.
            if (arec == null)
            {
                m_CtrlDvArtigo.Init(m_db, code);
            }
            else
            {
                m_CtrlDvArtigo.Init(m_db, arec, ctx);
            }

            // LoadView reads the control's Context, so it has to run after Init.
            LoadView();

            Cursor.Current = Cursors.Default;
        }

        private void LoadView()
        {
            // For any context other than Upd or New, no action label is set and the keyboard and
            // left bottom icons are hidden instead.
            if (m_CtrlDvArtigo.Context == Ctx.Upd)
            {
                SetLeftBottomItem("OK", "Atualizar");
            }
            else if (m_CtrlDvArtigo.Context == Ctx.New)
            {
                SetLeftBottomItem("OK", "Criar");
            }
            else
            {
                HideTBarWinMenuBottomKBIcon();
                HideTBarWinMenuBottomLeftIcon();
            }
            return;
        }
 

        private void InitComponent()
        {
            this.SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_CtrlDvArtigo });
        }



        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A negative index means no item is selected; returning early avoids casting it to
            // TBarBottom.
            if (m_tBarWinMenuBottom.SelectedIndex < 0) return;
            TBarBottom tBtn = (TBarBottom)m_tBarWinMenuBottom.SelectedIndex;

            if (tBtn == TBarBottom.iLeft)
            {
                switch (m_CtrlDvArtigo.Context)
                { 
                    case Ctx.New:
                        if (m_CtrlDvArtigo.Criar())
                        {
                            // LoadView runs again after creation so the button label follows
                            // whatever context the control has after Criar.
                            LoadView();
                            MsgBox.Info("O artigo foi criado.");
                            Updated = true;
                        }
                        break;
                    case Ctx.Upd:
                        if (m_CtrlDvArtigo.Actualizar())
                        {
                            MsgBox.Info("O artigo foi atualizado.");
                            Updated = true;
                        }
                        break;
                    default:
                        break;
                }
                
            }
            else
                base.m_tBarWinMenuBottom_ItemEntered(sender, e);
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
            this.m_CtrlDvArtigo = new QUAVADEX.Ctrl.CtrlDvArtigo();
            this.SuspendLayout();
            // 
            // m_CtrlDvArtigo
            // 
            this.m_CtrlDvArtigo.BackColor = System.Drawing.SystemColors.Window;
            this.m_CtrlDvArtigo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CtrlDvArtigo.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlDvArtigo.Name = "m_CtrlDvArtigo";
            this.m_CtrlDvArtigo.Size = new System.Drawing.Size(240, 320);
            this.m_CtrlDvArtigo.TabIndex = 0;
            // 
            // Form_ArtigoDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_CtrlDvArtigo);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_ArtigoDetail";
            this.Text = "Form_ArtigoDetail";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        private QUAVADEX.Ctrl.CtrlDvArtigo m_CtrlDvArtigo;

        #endregion


        #endregion

    }

}
