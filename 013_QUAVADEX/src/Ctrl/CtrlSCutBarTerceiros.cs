/*
 * Shortcut bar with a single group holding one shortcut, "Terc". Entering that shortcut first
 * checks the database, then opens a Form_ListTableData dialog over a newly opened DBObj, using the
 * Terceiro table template and the TERCEIRO context, with the name filter preselected and left
 * unlocked. Init must run before any shortcut can be entered, since it builds the group and the
 * shortcut whose names the handler switches on.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Resco.Controls.OutlookControls;
using Resco.Controls.AdvancedList;

using QUAVADEX.Forms;
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Msg;
using RALTAREL.Util;
using QUAVADEX.Util.DB;


namespace QUAVADEX.Ctrl
{
	public class CtrlSCutBarTerceiros: CtrlSCutBar
	{
		private IContainer components;

		// ======================
		//index dos grupos
		public enum GroupIdx
		{
			T = 0,
		}

		// ======================
		//index dos shortcuts
		public enum SCutIdxGroupT
		{
			Terc = 0,
		}

		public CtrlSCutBarTerceiros()
		{
			InitializeComponent();
			// The handler finds the shortcut by its Name, so the name given in Init must match the
			// switch cases below.
			m_SCutBar.ShortcutEntered += new Resco.Controls.OutlookControls.SelectedIndexChangedEventHandler(m_SCutBar_ShortcutEntered);
		}

		//------------------------
		private void m_SCutBar_ShortcutEntered(object sender, Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs e)
		{
			// Negative indices mean no group or shortcut was hit, so nothing happens.
			if ((e.GroupIndex >= 0) && (e.ShortcutIndex >= 0))
			{
				//BASE DE DADOS CORRETTA
				if (!DatabaseUtil.ChkeckDataBase())
				{
					MsgBox.Err(DatabaseUtil.ErrMsg);
					return;
				}

				GroupsCollection grupoCol      = m_SCutBar.Groups;
				ShortcutsCollection shortCuts  = grupoCol[e.GroupIndex].Shortcuts;
				GroupBase grupoBase            = grupoCol[e.GroupIndex];

				CtrlAdvListTableData.TableTemplate tableTemplateIdx = CtrlAdvListTableData.TableTemplate.Terceiro;
				//-------------
				//Especifica pesquisa
				Ctx ctx = Ctx.TERCEIRO;

				// Group 0 with shortcut "Terc" is the only handled case; any other group or name
				// shows an error and returns before a database is opened.
				switch (e.GroupIndex)
				{
					case (int)GroupIdx.T:
						switch (shortCuts[e.ShortcutIndex].Name)
						{
							//--------
							case "Terc":
								tableTemplateIdx = CtrlAdvListTableData.TableTemplate.Terceiro;
								break;
							default:
								MsgBox.Err("Tabela não definida");
								return;
						}

						// The connection lives only while the dialog is open; the form and then
						// the DBObj are disposed when ShowDialog returns.
						using (DBObj db = new DBObj(PDARegistry.DBPathFull))
						{
							db.OpenConnection();
							using (Form_ListTableData frm = new Form_ListTableData(db, ctx, tableTemplateIdx))
							{
								// Especifica opção de pesquisa inicial
								frm.m_filter = CtrlAdvListTableData.CboxIndex.TerNome;
								frm.m_lockfilter = false;

								frm.ShowDialog();
							}
						}

						break;
					default:
						MsgBox.Err("Grupo indefinido");
						return;
				}
			}
		}

		//------------------------
		public override void Init(DBObj db, UserRec usr)
		{
			base.Init(db, usr);

			// grupo
			AddGroup("m_groupT", "", m_ImgList_48x48, true);
			// Uses image index 8 of m_ImgList_48x48; the name "Terc", taken from the enum, is what
			// the handler matches.
			AddShortCut("m_groupT", SCutIdxGroupT.Terc.ToString(), "Terceiros", 8, true);

			//default
			SelectedGroupIndex = 0;
		}

		#region Component Designer generated code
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
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		}
		#endregion
	}
}
