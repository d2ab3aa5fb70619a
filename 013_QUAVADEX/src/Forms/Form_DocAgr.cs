/*
 * Maximized form, titled with the article code and designation, that hosts a CtrlLancamentoAgr for
 * the given database, document and context. The control is initialised in the constructor, loaded
 * with its grid refreshed on form load, and closed when the form is closing, so Init, Load and
 * Close run in that order. The bottom-left toolbar item opens an options menu whose only entry
 * deletes the active grid row through the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;

using Resco.Controls.AdvancedList;

using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Docum;
using RALTAREL.Msg;
using QUAVADEX.Util.DB;
using QUAVADEX.Ctrl;
using RALTAREL.Util;

namespace QUAVADEX.Forms
{
	/// <summary>
	/// Apresenta InfoDoc
	/// </summary>
	public class Form_DocAgr: Form_Base
	{
		private IContainer components;
		private QUAVADEX.Ctrl.CtrlLancamentoAgr m_CtrlLancamentoAgr;
		private System.Windows.Forms.ContextMenu m_CMnuOpc;
		private System.Windows.Forms.MenuItem m_cmnuDelete;

		private Ctx			m_ctx = Ctx.TERCEIRO;
        private DBObj      m_db;
        private CDocumento m_doc;
        private ArtRec     m_ArtRec;
        
		public Form_DocAgr(DBObj db, CDocumento doc, ArtRec artRec, Ctx ctx)
			: base(artRec.CodArt + "-" + artRec.Design)
		{
			Cursor.Current = Cursors.WaitCursor;
			
            m_db     = db;
			m_ctx	 = ctx;
			m_doc	 = doc;
            m_ArtRec = artRec;

			InitializeComponent();
			InitComponent();

			// Init uses the designer-created control, so it must follow InitializeComponent.
			m_CtrlLancamentoAgr.Init(m_db, m_doc, m_ctx);

			this.Closing += new System.ComponentModel.CancelEventHandler(Form_DocAgr_Closing);
			
			Cursor.Current = Cursors.Default;
		}

		//---------------------------
		private void InitComponent()
		{
			//Todos os controlos no elemento Form, são herdados para o KB
			//Logo o z-order dos que foram criados numa classe derivada, sobrepõe os controlos do KB
			SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_CtrlLancamentoAgr });

			SetLeftBottomItem("m_Menu", "Opções");
		}

		//------------------------------
		protected override void Form_Base_Load(object sender, EventArgs e)
		{
			// The base load runs first; then the control loads its data and the grid is repainted.
			base.Form_Base_Load(sender, e);

			m_CtrlLancamentoAgr.Load();
			m_CtrlLancamentoAgr.m_CtrlSmartGrid.Refresh();
		}

		//------------------------------
		private void Form_DocAgr_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			m_CtrlLancamentoAgr.Close();
		}

		//------------------------------
		protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
		{
			if (m_tBarWinMenuBottom.SelectedIndex < 0)
			{
				return;
			}

			switch ((TBarBottom)m_tBarWinMenuBottom.SelectedIndex)
			{
				case TBarBottom.iLeft:
					// The left item pops up the options menu at offset (1, 0). The right item is
					// consumed with no action, and any other index falls back to the base handler.
					ShowCtxMenu(m_CMnuOpc, 1, 0);
					break;

				case TBarBottom.iRight:
					break;

				default:
					base.m_tBarWinMenuBottom_ItemEntered(sender, e);
					break;
			}
		}

		//------------------------------
		private void m_CMnuOpc_Popup(object sender, EventArgs e)
		{
			int rowIdx   = m_CtrlLancamentoAgr.m_CtrlSmartGrid.ActiveRowIndex;
			int rowInput = m_CtrlLancamentoAgr.IdxRowInput;

			// Delete needs a selected row and is never offered for the entry row, the last grid
			// row in IN and CO; with 5 rows and an entry row, only indices 0 to 3 qualify.
			m_cmnuDelete.Enabled = (rowIdx >= 0) && (rowIdx < rowInput);
		}

		//------------------------------
		private void m_cmnuL_DeleteLan_Click(object sender, EventArgs e)
		{
			// Reached only when the Popup handler has enabled the item for a row before the entry
			// row.
			m_CtrlLancamentoAgr.DeleteRow(true);
		}

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.m_CtrlLancamentoAgr = new QUAVADEX.Ctrl.CtrlLancamentoAgr();
            this.m_CMnuOpc = new System.Windows.Forms.ContextMenu();
            this.m_cmnuDelete = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // m_CtrlLancamentoAgr
            // 
            this.m_CtrlLancamentoAgr.BackColor = System.Drawing.SystemColors.Window;
            this.m_CtrlLancamentoAgr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CtrlLancamentoAgr.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlLancamentoAgr.Name = "m_CtrlLancamentoAgr";
            this.m_CtrlLancamentoAgr.Size = new System.Drawing.Size(240, 320);
            this.m_CtrlLancamentoAgr.TabIndex = 0;
            // 
            // m_CMnuOpc
            // 
            this.m_CMnuOpc.MenuItems.Add(this.m_cmnuDelete);
            this.m_CMnuOpc.Popup += new System.EventHandler(this.m_CMnuOpc_Popup);
            // 
            // m_cmnuDelete
            // 
            this.m_cmnuDelete.Enabled = false;
            this.m_cmnuDelete.Text = "&Apagar registo";
            this.m_cmnuDelete.Click += new System.EventHandler(this.m_cmnuL_DeleteLan_Click);
            // 
            // Form_DocAgr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_CtrlLancamentoAgr);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_DocAgr";
            this.Text = "Form_DocAgr";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
		#endregion
	}
}
