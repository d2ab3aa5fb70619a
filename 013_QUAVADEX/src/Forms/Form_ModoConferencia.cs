/*
 * Shows a maximized dialog that hosts CtrlModoConferencia, lets the user switch it between the Doc
 * and Terc modes from an options context menu, and returns the chosen row. The constructor hands
 * the database object, document type and third party to the control. The right bottom-bar item
 * copies the control's selected row into TipoConf and closes the form with OK. Closing the form
 * also closes the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUAVADEX;
using QUAVADEX.Ctrl; 
using Resco.Controls.AdvancedList;
using RALTAREL.BD;
using RALTAREL;
using RALTAREL.BD.TBL;
using RALTAREL.Msg;
using Resco.Controls.CommonControls;
using Resco.Controls.SmartGrid;

     
namespace QUAVADEX.Forms
{
    public class Form_ModoConferencia : Form_Base 
    {
        private System.ComponentModel.IContainer components;
        private CtrlModoConferencia m_CtrlModoConferencia;
        private ContextMenu m_CMnuOpc;
        private MenuItem m_cmnuOpc_Doc;
        private MenuItem m_cmnuOpc_Terc;
        private DBObj m_db;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_CtrlModoConferencia = new CtrlModoConferencia();
            this.m_CMnuOpc = new ContextMenu();
            this.m_cmnuOpc_Doc = new MenuItem();
            this.m_cmnuOpc_Terc = new MenuItem();
            this.SuspendLayout();
            // 
            // m_CtrlModoConferencia
            // 
            this.m_CtrlModoConferencia.BackColor = SystemColors.Window;
            this.m_CtrlModoConferencia.Dock = DockStyle.Fill;
            this.m_CtrlModoConferencia.Location = new Point(0, 0);
            this.m_CtrlModoConferencia.Name = "m_CtrlModoConferencia";
            this.m_CtrlModoConferencia.Size = new Size(240, 320);
            this.m_CtrlModoConferencia.TabIndex = 0;
            // 
            // m_CMnuOpc
            // 
            this.m_CMnuOpc.MenuItems.Add(this.m_cmnuOpc_Doc);
            this.m_CMnuOpc.MenuItems.Add(this.m_cmnuOpc_Terc);
            this.m_CMnuOpc.Popup += new EventHandler(this.m_CMnuOpc_Popup);
            // 
            // m_cmnuOpc_Doc
            // 
            this.m_cmnuOpc_Doc.Checked = true;
            this.m_cmnuOpc_Doc.Text = "Documento";
            this.m_cmnuOpc_Doc.Click += new EventHandler(this.m_cmnuOpc_Doc_Click);
            // 
            // m_cmnuOpc_Terc
            // 
            this.m_cmnuOpc_Terc.Text = "Terceiros";
            this.m_cmnuOpc_Terc.Click += new EventHandler(this.m_cmnuOpc_Terc_Click);
            // 
            // Form_ModoConferencia
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 320);
            this.Controls.Add(this.m_CtrlModoConferencia);
            this.Location = new Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_ModoConferencia";
            this.Text = "Form_ConfDocum";
            this.WindowState = FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_SelConfMode_Closing);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Stays null until the right bottom-bar item finds a selected row, so callers should read
        /// it only after an OK result.
        /// </summary>
        public object TipoConf { get; private set; }

        public Form_ModoConferencia(DBObj db, TpDocRec doctiporec, TerceiroRec terceiro)
            : base("Tipo de conferência")
        {
            Cursor.Current = Cursors.WaitCursor;
            m_db = db;
            this.TipoConf = null;
            // InitializeComponent must run first because InitComponent and the Init call below use
            // the controls it creates.
            this.InitializeComponent();
            this.InitComponent();

            m_CtrlModoConferencia.Init(m_db, doctiporec, terceiro);

            Cursor.Current = Cursors.Default;

        }

        void InitComponent()
        {
            this.SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, this.m_CtrlModoConferencia });

            SetLeftBottomItem("m_Opc", "Opções");
            
            // The keyboard item stays visible but is disabled and has no images.
            m_iKB.Visible = true;
            m_iKB.Enabled = false;
            m_iKB.ImageDefault = null;
            m_iKB.ImagePressed = null;

            SetRightBottomItem("m_InitReg", "Regularizar");
        }

        private void Form_SelConfMode_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            m_CtrlModoConferencia.Close();
        }

        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
		{
            // A negative index means no bottom-bar item is selected, so there is nothing to
            // handle.
            if (this.m_tBarWinMenuBottom.SelectedIndex < 0)
            {
                return;
            }

            switch ((TBarBottom)this.m_tBarWinMenuBottom.SelectedIndex)
            {
                case TBarBottom.iLeft:
                    ShowCtxMenu(m_CMnuOpc, 2, 0);
                    break;
                case TBarBottom.iRight:
                    this.TipoConf = m_CtrlModoConferencia.GetSelectedRow();
                    // With no selected row the form stays open and only shows a message.
                    if (this.TipoConf != null)
                    {
                        // Setting DialogResult to OK ends the modal dialog.
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MsgBox.Info("Não foi selecionado nehum registo");
                    }
                    break;
                default:
                    base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                    break;
            }

        }

        private void m_CMnuOpc_Popup(object sender, EventArgs e)
        {
            // Each time the menu opens, the item that matches the control's current mode is
            // checked. Modes other than Doc and Terc leave the checks unchanged.
            switch (m_CtrlModoConferencia.GetConfMode())
            {
                case CtrlModoConferencia.ConfMode.Doc:
                    m_CMnuOpc.MenuItems[0].Checked = true;
                    break;
                case CtrlModoConferencia.ConfMode.Terc:
                    m_CMnuOpc.MenuItems[1].Checked = true;
                    break;
                default:
                    break;
            }
        }

        private void UncheckItemMenu()
        {
            // Clears the check on every item. The Popup handler re-checks the active mode the next
            // time the menu opens.
            for (int i = 0; i < this.m_CMnuOpc.MenuItems.Count; i++)
            {
                this.m_CMnuOpc.MenuItems[i].Checked = false;
            }
        }

        private void m_cmnuOpc_Doc_Click(object sender, EventArgs e)
        {
            UncheckItemMenu();
            m_CtrlModoConferencia.SetMode(CtrlModoConferencia.ConfMode.Doc);
        }

        private void m_cmnuOpc_Terc_Click(object sender, EventArgs e)
        {
            UncheckItemMenu();
            m_CtrlModoConferencia.SetMode(CtrlModoConferencia.ConfMode.Terc);
        }
    }
} 
