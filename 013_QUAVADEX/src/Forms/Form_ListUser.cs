/*
 * Lists the rows of TBL_Users in a Resco AdvancedList that reads straight from a SQL CE command,
 * and lets the user view or delete the selected user. The constructor must run
 * InitializeComponent, then InitComponent, then BindData, because InitComponent sets m_advL and
 * its command before the first Reload. Search rebuilds the command text from the search type combo
 * and the filter box, then reloads at row 0. Selecting a row switches it to the taller template
 * that holds the Detalhe and Apagar buttons, whose clicks arrive in m_advList_ButtonClick.
 */
using System;
using System.ComponentModel;
using System.Text;

using System.Windows.Forms;
using System.Data.SqlServerCe;

using Resco.Controls.AdvancedList;
using RALTAREL.BD.TBL;
using RALTAREL.Msg;

using RALTAREL.BD;
using RALTAREL.Util;

using RALTAREL.Docum;

namespace QUAVADEX.Forms {
	public partial class Form_ListUser : Form_Base_Search {
		/// <summary>
		/// These strings are both combo items and cases in Search's switch, so renaming one changes
		/// both; m_ItemID is also the key column.
		/// </summary>
		private const String m_ItemID				= "ID";
		private const String m_ItemUtilizador		= "Utilizador";

		private UserRec		m_user;

		/// <summary>
		/// Normal and Selected are positions in m_advlist.Templates, so they must follow the order
		/// in which the designer adds RowTemplate and SelectedRowTemplate.
		/// </summary>
		private enum TemplateIndex {
			None = -1,

			Normal,
			Selected
		}

		#region INICIALIZA——O
		public Form_ListUser( UserRec user ) : base( "Utilizadores" ) {
			
			m_user		= user;

			Cursor.Current = Cursors.WaitCursor;

			this.InitializeComponent();
			this.InitComponent();
			this.BindData( 0 );

			Cursor.Current = Cursors.Default;
		}

		private void InitComponent() {
			SetChildIndex( new Control[] { m_tBarWinMenuTop, m_panel_search, m_tBarWinMenuBottom, m_PnKB, m_advlist } );

			this.m_iLeft.Enabled = false;
			this.m_iLeft.Text = String.Empty;

			// Search, BindData and Quit all work through m_advL, so this assignment must come
			// before any of them.
			m_advL = m_advlist;
			m_advL.DelayLoad = true;
			m_advL.TemplateIndex = ( Int32 ) TemplateIndex.Normal;
			m_advL.SelectedTemplateIndex = ( Int32 ) TemplateIndex.Selected;
			m_advL.Click += new EventHandler( m_advL_Click );

			this.m_cmb_tpPesq.Items.Add( m_ItemID );
			this.m_cmb_tpPesq.Items.Add( m_ItemUtilizador );

			String sel = String.Format(
						  "SELECT * FROM {0} ORDER BY {1};",
						  "TBL_Users",
						  "UsrName"
					);
			this.m_advL.DbConnector.Command = new SqlCeCommand( sel, new SqlCeConnection( new ConnStr( PDARegistry.DBPathFull ).ConnString ) );

			// Index 1 is m_ItemUtilizador, so searches filter by user name unless the user picks
			// otherwise.
			this.m_cmb_tpPesq.SelectedIndex = 1;

			m_advL.Focus();
		}
		#endregion

		private void m_advL_Click( object sender, EventArgs e ) {
			m_advL.Focus();
		}

		private void BindData( Int32 activerowindex ) {
			this.m_advL.Reload();
			this.m_advL.ActiveRowIndex = activerowindex; // para acertar o scrolling
		}

		private void m_advList_ButtonClick( object sender, CellEventArgs e ) {
			// A negative index means no row is selected, so there is no ID to read.
			if ( m_advL.SelectedRow.Index < 0 ) return;
			Int64 id = Convert.ToInt64( m_advL.SelectedRow[ m_ItemID ] );

			switch ( e.Cell.Name ) {
				case "m_btn_Detail":		// Ver detalhe
					using ( DBObj db = new DBObj( PDARegistry.DBPathFull ) ) {
						db.OpenConnection();
						using ( CUsers c_user = new CUsers( db ) ) {
							if ( c_user.Get( id ) ) {
								using ( Form_EditUser form = new Form_EditUser( EditUserMode.ViewDetail, ( UserRec ) c_user.Record.Clone(), true ) ) form.ShowDialog();
							}
						}
					}
					break;

				case "m_btn_Delete":		// Eliminar
					// Only the logged-in user, and only when that user is admin, is protected;
					// other users, admins included, can be deleted.
					if ( m_user.ID == id && m_user.IsAdmin() ) {
						MsgBox.Info( "Não é possível eliminar o Adminstrador." );
						return;
					}
					if ( !MsgBox.YesAnswer_Critical( "Tem a certeza de que pretende aliminar o utilizador?" ) ) return;

					using ( DBObj db = new DBObj( PDARegistry.DBPathFull ) ) {
						db.OpenConnection();
						String sql = String.Format(
										  "DELETE FROM {0} WHERE {1}={2};",
										  "TBL_Users",
										  m_ItemID,
										  id
									);

						// Any count of zero or more counts as success, so the list reloads from
						// row 0 even if no row matched.
						Boolean ok = db.ExecNonQuery( sql ) >= 0;

						if ( ok ) {
							this.BindData( 0 );
							MsgBox.Info( "O utilizador foi removido." );
						}
					}
					break;
			}
		}

		protected override void Search() {
			if ( m_advL == null || m_advL.IsDisposed ) return;

			StringBuilder _sql = new StringBuilder();
			_sql.AppendFormat( "SELECT * FROM {0} ", "TBL_Users" );
			this.ClearCellSelection();

			switch ( ( String ) m_cmb_tpPesq.SelectedItem ) {
				case m_ItemID:			this.SearchByID( _sql );			break;
				case m_ItemUtilizador:	this.SearchByUtilizador( _sql );	break;
			}

			m_advL.DbConnector.CommandText = _sql.ToString();
			this.BindData( 0 );
		}

		private void SearchByID( StringBuilder q ) {
			Int64 id = 0;

			// An empty filter, or text equal to m_sentence, adds no WHERE, so every user is
			// listed.
			if ( m_tb_Filter.Text != m_sentence && !String.IsNullOrEmpty( m_tb_Filter.Text ) ) {
				try {
					id = Convert.ToInt32( m_tb_Filter.Text );
				} catch {
					// On a parse failure the method returns before WHERE and ORDER BY are added,
					// so Search runs an unfiltered, unordered SELECT.
					MsgBox.Err( "Número inválido" );
					return;
				}

				q.AppendFormat( "WHERE {0}={1} ", m_ItemID, m_tb_Filter.Text );
				// Setting the match in both templates keeps the highlight when a row becomes
				// selected.
				SetCellSelection( ( Int32 ) TemplateIndex.Normal, "m_ID", m_tb_Filter.Text );
				SetCellSelection( ( Int32 ) TemplateIndex.Selected, "m_ID", m_tb_Filter.Text );
			}

			q.AppendFormat( "ORDER BY {0};", m_ItemID );
		}

		private void SearchByUtilizador( StringBuilder q ) {
			String pesq;

			if ( m_tb_Filter.Text != m_sentence && !String.IsNullOrEmpty( m_tb_Filter.Text ) ) {
				pesq = m_tb_Filter.Text;

				// Single quotes are doubled, so a name like O'Neil becomes LIKE '%O''Neil%'.
				q.AppendFormat( "WHERE {0} LIKE '%{1}%' ", "UsrName", pesq.Replace( "'", "''" ) );
				this.SetCellSelection( ( Int32 ) TemplateIndex.Normal, "m_UsrName", pesq );
				this.SetCellSelection( ( Int32 ) TemplateIndex.Selected, "m_UsrName", pesq );
			}

			q.AppendFormat( "ORDER BY {0};", "UsrName" );
		}

		/// <summary>
		/// Setting m_advL to null after disposing makes Search's null check stop any later search.
		/// </summary>
		private void Quit() {
			if ( m_advL != null && !m_advL.IsDisposed ) {
				this.m_advL.Dispose();
				m_advL = null;
			}
		}

		private void Form_Closing( object sender, CancelEventArgs e ) {
			Quit();
		}
	}
}
