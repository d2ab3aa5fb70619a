/*
 * Shortcut bar for the utilities group, whose entries open the configuration, synchronisation,
 * device, database and user dialogs. Init adds the group and then only the shortcuts the current
 * user may access, so shortcut positions shift with permissions, and the handler dispatches by
 * shortcut Name rather than by index. Every shortcut except Config needs the database check to
 * pass first. When configuration changes the database path, the tables are updated and
 * HndDatabasePathChaned is raised so the parent can react.
 */
using System;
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
	public class CtrlSCutBarUtils: CtrlSCutBar
	{
		private IContainer components;

		/// <summary>
		/// Raised only from ShowConfig after the dialog reports a changed database path;
		/// subscribers run after the table update attempt.
		/// </summary>
		public event Action HndDatabasePathChaned;

		// ======================
		//index dos grupos
		public enum GroupIdx
		{
			U = 0
		}

		// ======================
		//index dos shortcuts
		public enum SCutIdxGroupU
		{
			Config = 0,
			Sync,
			Device,
			DB,
			User
		}


		public CtrlSCutBarUtils()
		{
			InitializeComponent();
			m_SCutBar.ShortcutEntered += new Resco.Controls.OutlookControls.SelectedIndexChangedEventHandler(m_SCutBar_ShortcutEntered);
		}

		//------------------------
		private void m_SCutBar_ShortcutEntered(object sender, Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs e)
		{
			// Negative indices mean nothing was hit. Config is exempt from the database check
			// below, so a user can still reach it and change the database path when the check
			// fails.
			if ((e.GroupIndex < 0) || (e.ShortcutIndex < 0))
			{
				return;
			}

			//BASE DE DADOS CORRETTA
			if ((m_SCutBar.Groups[e.GroupIndex].Shortcuts[e.ShortcutIndex].Name != SCutIdxGroupU.Config.ToString()) && !DatabaseUtil.ChkeckDataBase())
			{
				MsgBox.Err(DatabaseUtil.ErrMsg);
				return;
			}

			GroupsCollection grupoCol      = m_SCutBar.Groups;
			ShortcutsCollection shortCuts  = grupoCol[e.GroupIndex].Shortcuts;
			GroupBase grupoBase            = grupoCol[e.GroupIndex];

			switch (e.GroupIndex)
			{
				case (int)GroupIdx.U:
					// The names come from SCutIdxGroupU through ToString in Init; for example,
					// SCutIdxGroupU.DB gives "DB".
					switch (shortCuts[e.ShortcutIndex].Name)
					{
						case "Config":
							ShowConfig();
							break;

						case "Sync":
							ShowSyncronization();
							break;

						case "Device":
							ShowDeviceInfo();
							break;

						case "DB":
							ShowDatabase();
							break;

						case "User":
							ShowUserProperties();
							break;

						default:
							MsgBox.Err("Shortcut indefinido");
							break;
					}
					break;

				default:
					MsgBox.Err("Grupo indefinido");
					break;
			}
		}

		//------------------------
		private void ShowUserProperties()
		{
			using (Form_User frm = new Form_User(m_user))
			{
				frm.ShowDialog();
			}
		}

		//------------------------
		private void ShowDeviceInfo()
		{
			using (Form_Device frm = new Form_Device())
			{
				frm.ShowDialog();
			}
		}

		//------------------------
		private void ShowDatabase()
		{
			using (Form_Database frm = new Form_Database())
			{
				frm.ShowDialog();
			}
		}

		//------------------------
		private void ShowSyncronization()
		{
			if (!DatabaseUtil.ChkeckDataBase())
			{
				MsgBox.Err(DatabaseUtil.ErrMsg);
				return;
			}

			using (Form_Syncronize frm = new Form_Syncronize())
			{
				frm.ShowDialog();
			}
		}

		//------------------------
		private void ShowConfig()
		{
			using (Form_Config frm = new Form_Config())
			{
				frm.ShowDialog();
				// DBPathChanged is read after the modal dialog closes but before the using block
				// disposes it.
				if (frm.DBPathChanged)
				{
					Cursor.Current = Cursors.WaitCursor;

					// correr update nas tables (por causa de outra db)
					if (DatabaseUtil.ChkeckDataBase())
					{
						// Tables are updated only when the new database passes the check. On
						// failure, the cursor is reset before the error box appears.
						if (!DatabaseUtil.UpdateTables())
						{
							Cursor.Current = Cursors.Default;
							MsgBox.Err(DatabaseUtil.ErrMsg);
						}
					}

					Cursor.Current = Cursors.Default;

					// mudar definições do filehistory (tem que ser no pai)
					if (HndDatabasePathChaned != null)
					{
						// Raised whether or not the check or the update succeeded, so the parent
						// learns of the new path either way.
						HndDatabasePathChaned();
					}
				}
			}
		}

		//------------------------
		public override void Init(DBObj db, UserRec usr)
		{
			base.Init(db, usr);

			// --------Util-------------
			AddGroup("m_groupU", "", m_ImgList_48x48, true);

			//DBCfg
			if (m_user.CanAccessUtil_BtnConfig())
			{
				// With Config and Sync both denied, Device becomes shortcut index 0, which is why
				// the handler matches names rather than positions.
				AddShortCut("m_groupU", SCutIdxGroupU.Config.ToString(), "Configuração", 10, true);
			}

			// Sincronização
			if (m_user.CanAccessUtil_BtnSync())
			{
				AddShortCut("m_groupU", SCutIdxGroupU.Sync.ToString(), "Sincronização", 9, true);
			}

			// Aparelho
			AddShortCut("m_groupU", SCutIdxGroupU.Device.ToString(), "Dispositivo", 7, true);

			//db
			if (m_user.CanAccessUtil_BtnDatabase())
			{
				AddShortCut("m_groupU", SCutIdxGroupU.DB.ToString(), "Base de dados", 2, true);
			}
			//user
			AddShortCut("m_groupU", SCutIdxGroupU.User.ToString(), "Utilizador", 11, true);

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
