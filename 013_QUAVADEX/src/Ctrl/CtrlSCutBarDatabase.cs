/*
 * Shortcut bar that offers database actions: creating or deleting the database file, and showing
 * information about its tables. Init builds two groups and their shortcuts, and must run before
 * the bar has anything to select. Entering a shortcut reads the database path from the registry
 * helper and wraps it in a DBObj for that one action. The handler then dispatches on the group and
 * shortcut indexes, treating them as the enum values below. The DBObj is disposed when the action,
 * including any modal dialog, returns.
 */
using Resco.Controls.OutlookControls;

using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Msg;
using System.ComponentModel;



namespace QUAVADEX.Ctrl
{
    public class CtrlSCutBarDatabase : CtrlSCutBar
    {

        #region INDEX CONST
        /// <summary>
        /// The handler compares these values with e.GroupIndex. Init uses their ToString names,
        /// "Database" and "Tables", as the group keys.
        /// </summary>
        public enum GroupIdx
        {
            Database = 0,
            Tables = 1
        }

        /// <summary>
        /// Shortcut indexes inside the Database group. Criate pairs with the "Criar" shortcut and
        /// Delete with "Eliminar".
        /// </summary>
        public enum SCutIdxGroupDatabase
        {
            Criate = 0,
            Delete = 1
        }

        /// <summary>
        /// The Tables group has only one shortcut, so any other index there reaches the "Shortcut
        /// indefinido" branch.
        /// </summary>
        public enum SCutIdxGroupTables
        {
            Info = 0
        }
        #endregion

        #region VARS
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor

        public CtrlSCutBarDatabase()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Subscribed after InitializeComponent, on the m_SCutBar that the base class provides.
            m_SCutBar.ShortcutEntered += new Resco.Controls.OutlookControls.SelectedIndexChangedEventHandler(m_SCutBar_ShortcutEntered);
       }
        #endregion

        #region Events & Overrides

        /// <summary>
        /// Runs once per entered shortcut and creates a fresh DBObj each time, so no connection
        /// outlives a single action.
        /// </summary>
        private void m_SCutBar_ShortcutEntered(object sender, Resco.Controls.OutlookControls.SelectedIndexChangedEventArgs e)
        {
            // Só os itens com indices definidos
            if (e.GroupIndex< 0   || e.ShortcutIndex< 0  ) return ; // sem item com indice indefinido
                
            // Base de dados       
            string sDbPath = RALTAREL.Util.PDARegistry.DBPathFull; 
            // With no configured path, the registry helper's error text is shown and no DBObj is
            // created.
            if (string.IsNullOrEmpty(sDbPath))
            {
                MsgBox.Info(RALTAREL.Util.PDARegistry.ErrMsg);
                return;
            }
            using (DBObj db = new DBObj(sDbPath))
            {
                switch (e.GroupIndex)
                {
    
                    // BASE DE DADOS
                    case (int)CtrlSCutBarDatabase.GroupIdx.Database:
                        // Create and Delete receive the DBObj unopened and without an Exists
                        // check, because they act on the database file itself.
                        switch (e.ShortcutIndex)
                        {
                               case (int)CtrlSCutBarDatabase.SCutIdxGroupDatabase.Criate:
                                    CreateDatabase(db);
                                    break;

                                case (int)CtrlSCutBarDatabase.SCutIdxGroupDatabase.Delete:
                                    DeleteDatabase(db);
                                    break;

                                default:
                                    MsgBox.Err("Shortcut indefinido");
                                    break;
 
            
                            }
                        break;

                    // TABELAS
                        case (int)CtrlSCutBarDatabase.GroupIdx.Tables:
                        // Table actions need an existing database. The message for code -9997
                        // comes from DBObj.GetError.
                        if(!db.Exists()) 
                        {
                            MsgBox.Err(db.GetError(-9997));
                            return;
                        }
                        // Opened here so the info form can query the tables through the same
                        // DBObj.
                        db.OpenConnection();
                        switch (e.ShortcutIndex)
                        {
                            case (int)CtrlSCutBarDatabase.SCutIdxGroupTables.Info:
                                {
                                    ShowTablesInformation(db);
                                    break;
                                }
                            default:
                                {
                                    MsgBox.Err("Shortcut indefinido");
                                    break;
                                }
                        }
                            break;

                        // Outros
                        default:
                            MsgBox.Err("Grupo indefinido");
                            break;
                }
            }
        }

        /// <summary>
        /// The dialog is modal, so the enclosing using in the handler keeps db alive until the form
        /// closes. The form itself is disposed as soon as ShowDialog returns.
        /// </summary>
        private void ShowTablesInformation(DBObj db)
        {
            using (Forms.Form_InfoTables info = new Forms.Form_InfoTables(db))
            {
                info.ShowDialog (); 
            }
 
        }

        /// <summary>
        /// Asks for two critical confirmations in a row; answering no to either returns before
        /// DeleteDB runs.
        /// </summary>
        private void DeleteDatabase(DBObj db)
        {

            if (!MsgBox.YesAnswer_Critical("Tem a certeza de que pretende eliminar a base de dados?")) return;
            if (!MsgBox.YesAnswer_Critical("Todos os dados serão eliminados.Continuar?")) return;
            if (db.DeleteDB()) 
            {
                MsgBox.Info("A base de dados foi eliminada.");
                return; 
            }
             // Reached only when DeleteDB returned false.
             MsgBox.Err(db.GetLastError()) ;
        }

        /// <summary>
        /// Shows the wait cursor before creating the database. Each of the three outcome branches
        /// restores the default cursor before showing its message box.
        /// </summary>
        private void CreateDatabase(DBObj db)
        {

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            if (db.CreateDB())
            { 
                // Opened only after CreateDB succeeds, so that TableFactory can build the tables
                // over this connection.
                db.OpenConnection();
                TableFactory tableFactory = new TableFactory (db ) ;
                if (tableFactory.Create())
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    MsgBox.Info("A base da dados foi criada com sucesso.");
 
                }
                else
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    // The tables failed but the database file from CreateDB remains, and the user
                    // sees only the factory's error.
                    MsgBox.Err(tableFactory.GetLastError());
                }
            }
            else
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                MsgBox.Err(db.GetLastError());
            }
                           
        }

        #endregion

        #region Public Members

        /// <summary>
        /// base.Init runs first so the base state is set before any groups are added. Groups are
        /// added before shortcuts because AddShortCut locates its group by the key string.
        /// </summary>
        public override void Init(DBObj db, UserRec usr)
        {
            base.Init(db, usr);

            SetDefaultGroupHeight();

            //Grupo Base de Dados
            AddGroup(CtrlSCutBarDatabase.GroupIdx.Database.ToString(), "Base de dados", m_ImgList_48x48, true);
            // Grupo Tabelas
            AddGroup(CtrlSCutBarDatabase.GroupIdx.Tables.ToString(), "Tabelas", m_ImgList_48x48,  true);
            
            // Criar
            AddShortCut(CtrlSCutBarDatabase.GroupIdx.Database.ToString(), "m_scutCreate", "Criar", 2, true);
            // Eliminar
            AddShortCut(CtrlSCutBarDatabase.GroupIdx.Database.ToString(), "m_scutDelete", "Eliminar", 3, true);

            // Informação
            AddShortCut(CtrlSCutBarDatabase.GroupIdx.Tables.ToString(), "m_scutInfo", "Informação", 2, true);
          
            // default
            SelectedGroupIndex = (int)CtrlSCutBarDatabase.GroupIdx.Database;

        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }
        #endregion
    }
}
