/*
 * Lists the document types read from table TBL_TpDocPoc as shortcuts in the single group of a
 * shortcut bar, and opens a document list dialog for the chosen type and the current customer.
 * CreteDocSCCCorrente rebuilds that group. When collapsed, it skips types flagged as not
 * frequently used and appends a "+" toggle; when expanded, it shows every type and appends a "-"
 * toggle. Clicking a toggle rebuilds the list in the other mode. Clicking a type opens
 * Form_DocCC_List with AiCli, which stays 0 unless a caller sets it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TI_PDA.Util;
using TI_PDA.BD.TBL;
using DraneTia.Forms;
using TI_PDA.Msg;
using TI_PDA.BD;

namespace DraneTia.Ctrl
{
	public partial class CtrlStartCC : System.Windows.Forms.UserControl
	{
		private long m_aiCli = 0;

		#region Indexador das Propriedades...
		public long AiCli
		{
			set	{ m_aiCli = value; }
			get	{ return m_aiCli; }
		}
		#endregion

		#region Designer variables
		private System.ComponentModel.IContainer components = null;
		private Resco.Controls.OutlookControls.OutlookShortcutBar m_SCutBar_CC;
		private System.Windows.Forms.ImageList m_ImgList_48x48;
		#endregion

		#region Construtores
		public CtrlStartCC()
		{
			InitializeComponent();
		}
		#endregion

		#region Métodos públicos
		/// <summary>
		/// Adiciona as pastas
		/// </summary>
		public void CreteDocSCCCorrente(bool expandido)
		{
			m_SCutBar_CC.Groups[0].Visible = true;
			// Clearing first makes repeated calls replace the shortcuts instead of appending to
			// them; group 0 is the only group the designer creates.
			m_SCutBar_CC.Groups[0].Shortcuts.Clear();

			m_SCutBar_CC.SelectedIndex = 0;

			Resco.Controls.OutlookControls.Shortcut objOutShc = null;

			using (BD_Base objBD = new BD_Base(PDARegistry.DBPathFull))
			{
				bool novaSCC = false;

				objBD.OpenConnection();

				//*** Documento de Contas Correntes ***
				using (DocTpDocPoc objTpDoc = new DocTpDocPoc(objBD))
				{
					objTpDoc.Load(
						string.Format("SELECT * FROM {0} ORDER BY {1};",
						"TBL_TpDocPoc",
						"TpDocPoc"));

					this.SuspendLayout();
					m_SCutBar_CC.SuspendLayout();

					TBLTpDocPoc.Record tpdoc = objTpDoc.First();

					while (tpdoc != null)
					{
						// Set for any record, so the toggle appears whenever the table has at
						// least one row, even if every row was filtered out.
						novaSCC = true;

						if (!tpdoc.IsNotFreqUsed() || expandido)
						{
							// The decoded code is stored as the shortcut name so the click handler
							// can turn it back into a type with DocumPoc.Code.
							string code = DocumPoc.Decode((uint)tpdoc.TpDocPoc);

							objOutShc = new Resco.Controls.OutlookControls.Shortcut();
							objOutShc.Name = code;
							objOutShc.Text = code + " - " + tpdoc.Design;
							objOutShc.AutoTransparent = true;
							objOutShc.ImageIndex = 4;

							m_SCutBar_CC.Groups[0].Shortcuts.Add(objOutShc);
						}

						tpdoc = objTpDoc.Next();
					}

					if (novaSCC)
					{
						objOutShc = new Resco.Controls.OutlookControls.Shortcut();
						objOutShc.Name = expandido ? "less" : "more";
						objOutShc.Text = expandido ? "-" : "+";
						objOutShc.AutoTransparent = true;
						objOutShc.ImageIndex = 4;

						m_SCutBar_CC.Groups[0].Shortcuts.Add(objOutShc);
					}

					this.ResumeLayout(false);
					m_SCutBar_CC.ResumeLayout(false);
				}
			}
		}
		#endregion

		#region Controle de eventos

		private void m_OSBar_CC_ShortcutEntered(object sender, Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs e)
		{
			try
			{
				// Negative indices mean no shortcut was hit, so nothing runs.
				if (e.GroupIndex < 0 || e.ShortcutIndex < 0)
				{
					return;
				}

				Resco.Controls.OutlookControls.Shortcut soutMenu = m_SCutBar_CC.Groups[e.GroupIndex].Shortcuts[e.ShortcutIndex];

				// The toggle names are checked first, so they are never passed to DocumPoc.Code as
				// document codes.
				if (soutMenu.Name.Equals("more", StringComparison.OrdinalIgnoreCase))
				{
					CreteDocSCCCorrente(true);
				}
				else if (soutMenu.Name.Equals("less", StringComparison.OrdinalIgnoreCase))
				{
					CreteDocSCCCorrente(false);
				}
				else
				{
					using (Form_DocCC_List frm = new Form_DocCC_List(
						QUAVADEX.Forms.Form_Base.Ctx.POS,
						m_aiCli,
						TI_PDA.BD.TBL.DocumPoc.Code(soutMenu.Name),
						soutMenu.Text,
						false))
					{
						frm.ShowDialog();
					}
				}
			}
			catch (Exception ex)
			{
				// Failures from the database or the dialog appear in a message box instead of
				// escaping the event handler.
				MsgBox.Err(ex.Message);
			}
		}
		#endregion
	}
}
