/*
 * Drives the application's start. On Load, InitApp checks the trial countdown, runs the first-use
 * setup and copies its values to the registry, creates and upgrades the database, and loads
 * Program.Config; if any step fails, the form closes. The login button calls Login, which sets
 * Program.CurrUser and Program.LoginOK, swaps the login panel for the tabs, builds the menu from
 * the user's access rights and starts the BackOfficeThread once. Each menu item carries a key name
 * that OpenMenuItem maps to the screen it opens modally. Program.m_Db, Program.Config and
 * Program.CurrUser are shared with the rest of the program and are set here in that order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DraneTia.Ctrl;
using QUAVADEX.Security;
using QUAVADEX.Util;
using TI_PDA.BD.Enum;
using TI_PDA.BD.TBL;
using TI_PDA.Msg;

namespace DraneTia.Forms
{
    /// <summary>
    /// Ecrã inicial: configuração da primeira utilização (Form_Inicial_Config), abertura ou criação da
    /// base de dados, leitura da configuração para Program.Config, entrada do utilizador (Program.CurrUser)
    /// e, depois da entrada, a lista de clientes (CtrlListCli) e o menu com os restantes ecrãs.
    /// hwnd é a janela de quem lançou a aplicação: volta a ser ativada quando esta fecha.
    /// </summary>
    public class Form_Inicial : QUAVADEX.Forms.Form_Base
    {
        private const uint WM_ACTIVATE = 0x0006;
        private const int WA_ACTIVE = 1;

        /// <summary>
        /// Launcher window handle; with IntPtr.Zero nothing is sent on close.
        /// </summary>
        private IntPtr m_hwnd;
        private Panel m_PnLogin;
        private TextBox m_TbUser;
        private TextBox m_TbPwd;
        private Label m_LblErr;
        private TabControl m_Tab;
        private CtrlListCli m_CtrlListCli;
        private ListView m_Menu;
        private ImageList m_ImgMenu;

        /// <summary> Mensagem do último erro de arranque ou de entrada </summary>
        public string ErrMsg { get; private set; }

        public Form_Inicial(IntPtr hwnd)
            : base("BELSAVIA")
        {
            m_hwnd = hwnd;
            InitComponent();
        }

        private void InitComponent()
        {
            SuspendLayout();
            // Entrada
            m_PnLogin = new Panel() { Dock = DockStyle.Fill, BackColor = Color.LightGray };
            m_PnLogin.Controls.Add(new Label() { Text = "Utilizador:", Left = 20, Top = 60, Width = 200 });
            m_TbUser = new TextBox() { Left = 20, Top = 78, Width = 200, Name = "m_TbUser" };
            m_PnLogin.Controls.Add(new Label() { Text = "Palavra passe:", Left = 20, Top = 106, Width = 200 });
            m_TbPwd = new TextBox() { Left = 20, Top = 124, Width = 200, PasswordChar = '*', Name = "m_TbPwd" };
            Button btnLogin = new Button() { Text = "Entrar", Left = 20, Top = 156, Width = 200, Name = "m_BtnLogin" };
            m_LblErr = new Label() { Left = 20, Top = 186, Width = 200, Height = 40, ForeColor = Color.DarkRed };
            // The handler reads both boxes when the button is clicked; Enter in either box fires
            // it too, through the AcceptButton set below.
            btnLogin.Click += delegate { Login(m_TbUser.Text, m_TbPwd.Text); };
            m_PnLogin.Controls.AddRange(new Control[] { m_TbUser, m_TbPwd, btnLogin, m_LblErr });
            AcceptButton = btnLogin;

            // Clientes e menu, visíveis depois da entrada
            m_Tab = new TabControl() { Dock = DockStyle.Fill, Visible = false };
            TabPage tpCli = new TabPage("Clientes");
            TabPage tpMenu = new TabPage("Menu");
            m_CtrlListCli = new CtrlListCli() { Dock = DockStyle.Fill, Owner = this };
            tpCli.Controls.Add(m_CtrlListCli);
            m_ImgMenu = new ImageList() { ImageSize = new Size(32, 32) };
            // Each item's Name is also its image key in m_ImgMenu, and ItemActivate passes that
            // Name to OpenMenuItem.
            m_Menu = new ListView() { Dock = DockStyle.Fill, View = View.LargeIcon, LargeImageList = m_ImgMenu, MultiSelect = false };
            // The count check keeps an empty selection from being indexed.
            m_Menu.ItemActivate += delegate { if (m_Menu.SelectedItems.Count > 0) OpenMenuItem(m_Menu.SelectedItems[0].Name); };
            tpMenu.Controls.Add(m_Menu);
            m_Tab.TabPages.Add(tpCli);
            m_Tab.TabPages.Add(tpMenu);

            // Both the tab control and the login panel fill the form; only one is visible at a
            // time, and Login switches them.
            Controls.Add(m_Tab);
            Controls.Add(m_PnLogin);
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_PnLogin, m_Tab });
            HideTBarWinMenuBottomKBIcon();
            SetLeftBottomItem("m_iBack", "Sair");
            ResumeLayout(false);
        }

        protected override void Form_Base_Load(object sender, EventArgs e)
        {
            base.Form_Base_Load(sender, e);
            // When the user cancels the first-use dialog, InitApp leaves ErrMsg empty, so the form
            // closes without a message.
            if (!InitApp())
            {
                if (!string.IsNullOrEmpty(ErrMsg))
                    MsgBox.Err(ErrMsg);
                // Fecha depois de a janela aparecer: fechar dentro de Load deixa Application.Run com a janela já destruída.
                BeginInvoke(new MethodInvoker(Close));
                return;
            }
            // Reached only when startup succeeded; the login panel is showing and the user name
            // box gets the caret.
            m_TbUser.Focus();
        }

        /// <summary>
        /// Configuração inicial, base de dados e Program.Config; false quando a aplicação não pode arrancar.
        /// </summary>
        public bool InitApp()
        {
            // Reset so that a message from an earlier call isn't shown when this call stops
            // without setting one.
            ErrMsg = string.Empty;
            // A negative countdown result ends startup before anything is written to the registry
            // or the database.
            if (ContagemDecrescente() < 0)
            {
                ErrMsg = GetFimExperimentacaoMsg();
                return false;
            }
            PDARegistry.AppOnOff = "1";

            // Primeira utilização: sem pasta da B.D. no registo
            bool firstRun = string.IsNullOrEmpty(PDARegistry.BDpath);
            // An empty BDpath in the registry marks first use. The setup dialog must end with OK
            // or startup stops; after OK, the values in Program.SrvInfo are copied to the
            // registry, with the port written as text.
            if (firstRun)
            {
                using (Form_Inicial_Config frm = new Form_Inicial_Config())
                {
                    if (frm.ShowDialog() != DialogResult.OK)
                        return false;
                }
                PDARegistry.BDpath = Program.SrvInfo.BdPath;
                PDARegistry.ServerAddr = Program.SrvInfo.ServerIP;
                PDARegistry.Port = Program.SrvInfo.ServerPort.ToString();
                PDARegistry.License = Program.SrvInfo.Licensa;
            }

            // Read only after the first-use block has written BDpath.
            string path = PDARegistry.DBPathFull;
            // Program.m_Db is replaced on every InitApp call; the rest of the session reaches the
            // database through it.
            Program.m_Db = new BD_Base(path);
            if (!Program.m_Db.Exists())
            {
                // A new file needs both the database and the tables from TBLFactory; if either
                // fails, startup ends with the database's error text.
                if (!Program.m_Db.CreateDB() || !TBLFactory.Create(Program.m_Db))
                {
                    ErrMsg = Program.m_Db.ErrMsg;
                    return false;
                }
                // The connection used for creation is closed here; CtrlDbVersion is given only the
                // path, and Program.m_Db is reopened after the check.
                Program.m_Db.CloseConnection();
            }

            CtrlDbVersion dbVersion = new CtrlDbVersion(path);
            bool ok = dbVersion.CheckAndUpdateDatabase();
            // The error text is read before Close, and the checker is closed on both outcomes
            // before the result is acted on.
            string err = dbVersion.ErrMsg;
            dbVersion.Close();
            if (!ok)
            {
                ErrMsg = err;
                return false;
            }

            // Reopened here whether or not the file was just created.
            Program.m_Db.OpenConnection();
            Program.Config = new TBLConfig.Configuration(Program.m_Db);
            Program.Config.Load();
            // On first use, the licence, warehouse and server values also go into the stored
            // configuration; because this runs after Load, they overwrite what was read, and
            // SaveAll persists them.
            if (firstRun)
            {
                Program.Config.Company.Licenca = Program.SrvInfo.Licensa;
                Program.Config.Company.NrArm = Program.SrvInfo.NrArm;
                Program.Config.Conn.ServerIP = Program.SrvInfo.ServerIP;
                Program.Config.Conn.ServerPort = Program.SrvInfo.ServerPort;
                Program.Config.SaveAll();
            }
            return true;
        }

        /// <summary>
        /// Entrada do utilizador: com sucesso fica em Program.CurrUser, com Program.LoginOK, e abre a lista
        /// de clientes e o menu; de outro modo ErrMsg diz porquê.
        /// </summary>
        public bool Login(string user, string pwd)
        {
            // UsrLogIn returns null on a refused login and leaves the reason in its ErrMsg, which
            // is shown under the button.
            UsrLogIn usrLogIn = new UsrLogIn(Program.m_Db);
            TBLUsers.RecordEx usr = usrLogIn.Login(user, pwd);
            if (usr == null)
            {
                ErrMsg = usrLogIn.ErrMsg;
                m_LblErr.Text = ErrMsg;
                // The password box is cleared on both outcomes.
                m_TbPwd.Text = string.Empty;
                return false;
            }

            Program.CurrUser = usr;
            Program.LoginOK = true;
            ErrMsg = string.Empty;
            m_TbPwd.Text = string.Empty;
            m_PnLogin.Visible = false;
            m_Tab.Visible = true;
            // The menu is built only now, because its items depend on the logged-in user's access
            // rights.
            CreateMenu();
            m_CtrlListCli.Load(Ctx.Default);
            // The BackOfficeThread is created only when BgProc is still null, so a later login
            // keeps the running one; its period is the configured BackOfficeScheduling in
            // milliseconds, so 60000 means one minute.
            if (Program.BgProc == null)
            {
                Program.BgProc = new QUAVADEX.Conn.BackOfficeThread(TimeSpan.FromMilliseconds(Program.Config.Conn.BackOfficeScheduling));
                Program.BgProc.Start();
            }
            return true;
        }

        #region Menu
        /// <summary>
        /// An item without access is not added at all, so its screen can't be reached from the
        /// menu. The image is stored under name, and the item uses name both as its image key and
        /// as its Name. A group is created the first time its key is used, with the key as its
        /// header, and is reused after that.
        /// </summary>
        private void AddMenuItem(string group, string name, string text, Image img, bool access)
        {
            if (!access)
                return;
            m_ImgMenu.Images.Add(name, img);
            ListViewItem it = new ListViewItem(text, name) { Name = name };
            it.Group = m_Menu.Groups[group] ?? m_Menu.Groups.Add(group, group);
            m_Menu.Items.Add(it);
        }

        /// <summary> Atalhos do menu, conforme os acessos do utilizador </summary>
        private void CreateMenu()
        {
            TBLUsers.RecordEx u = Program.CurrUser;
            // Items and images are cleared so that a new login rebuilds the menu for the new user;
            // groups are kept and found again by key.
            m_Menu.Items.Clear();
            m_ImgMenu.Images.Clear();
            AddMenuItem("Vendas", "AddClient", "Criar cliente", Properties.Resources.AddClient.ToBitmap(), u.CanAccessTabTerceiros());
            AddMenuItem("Vendas", "ListClients", "Clientes", Properties.Resources.ListClients.ToBitmap(), u.CanAccessTabTerceiros());
            AddMenuItem("Vendas", "AssociarCli", "Listas de clientes", Properties.Resources.AssociarCli.ToBitmap(), u.CanAccessTabTerceiros());
            AddMenuItem("Vendas", "Orcamento", "Documentos", Properties.Resources.Orcamento.ToBitmap(), u.CanAccessTabDocumentos());
            AddMenuItem("Vendas", "PreVenda", "C.Correntes", Properties.Resources.PreVenda.ToBitmap(), u.CanAccessTabCCorrente());
            AddMenuItem("Vendas", "download", "Artigos", Properties.Resources.download.ToBitmap(), u.CanAccessTabArtigos());
            AddMenuItem("Vendas", "sync", "Sincronizar", Properties.Resources.sync.ToBitmap(), u.CanAccessTU_BtnSync());
            AddMenuItem("Vendas", "SC", "Atalhos", Properties.Resources.SC.ToBitmap(), u.CanAccessTU_BtnConfig());

            // One settings image shared by the table and utility items that have no image of their
            // own.
            Image img = QUAVADEX.Resources.MainResources.Settings_new_48x48;
            AddMenuItem("Impressão", "PrintDoc", "Documentos", QUAVADEX.Resources.MainResources.invoice_new_48x48, u.CanAccessTabImpresao());
            AddMenuItem("Impressão", "PrintCC", "C.Correntes", QUAVADEX.Resources.MainResources.invoice_Clientes_48x48, u.CanAccessTabImpresao());
            AddMenuItem("Impressão", "PrintArt", "Artigos", QUAVADEX.Resources.MainResources.box_new_48x48, u.CanAccessTabImpresao());
            AddMenuItem("Impressão", "PrintTerc", "Clientes", QUAVADEX.Resources.MainResources.invoice_Armazem_48x48, u.CanAccessTabImpresao());

            AddMenuItem("Tabelas", "MPag", "Meios de pagamento", img, u.CanAccessTabTabelas());
            AddMenuItem("Tabelas", "CPag", "Condições de pagamento", img, u.CanAccessTabTabelas());
            AddMenuItem("Tabelas", "MExp", "Modos de expedição", img, u.CanAccessTabTabelas());
            AddMenuItem("Tabelas", "TipoSituacao", "Tipos de situação", img, u.CanAccessTabTabelas());
            AddMenuItem("Tabelas", "ArtGroup", "Grupos de artigos", img, u.CanAccessTabTabelas());
            AddMenuItem("Tabelas", "FormulaMovArtigo", "Fórmulas de movimentação", img, u.CanAccessTabTabelas());
            AddMenuItem("Tabelas", "CDU", "Campos do utilizador", img, u.CanAccessTabTabelas());
            AddMenuItem("Tabelas", "EDiv", "Enumerados diversos", img, u.CanAccessTabTabelas());

            AddMenuItem("Utilitários", "Config", "Configuração", img, u.CanAccessTU_BtnConfig());
            AddMenuItem("Utilitários", "BD", "Base de dados", QUAVADEX.Resources.MainResources.data_server_new, u.CanAccessTU_BtnBD());
            AddMenuItem("Utilitários", "TpDoc", "Tipos de documento", img, u.CanAccessTU_BtnConfig());
            AddMenuItem("Utilitários", "TpDocPoc", "Tipos de documento C.C.", img, u.CanAccessTU_BtnConfig());
            AddMenuItem("Utilitários", "Consolidacao", "Consolidação", img, u.CanAccessTU_ConsolidarStock());
            AddMenuItem("Utilitários", "RemoteQry", "Consultas online", QUAVADEX.Resources.MainResources.web_server_new, u.CanAccessTabUtilitarios());
            AddMenuItem("Utilitários", "LogBackOffice", "Log BackOffice", QUAVADEX.Resources.MainResources.web_server_new, u.CanAccessTabUtilitarios());
            // Users and Aparelho are added for every user.
            AddMenuItem("Utilitários", "Users", "Utilizador", QUAVADEX.Resources.MainResources.users_new_48x48, true);
            AddMenuItem("Utilitários", "Aparelho", "Aparelho", QUAVADEX.Resources.MainResources.PDA_new_48x48, true);
        }

        /// <summary> Abre o ecrã de um atalho do menu </summary>
        public void OpenMenuItem(string name)
        {
            // Names not listed fall to default and do nothing; each case that sets frm has the
            // form shown modally and disposed below.
            Form frm = null;
            switch (name)
            {
                case "AddClient":
                    Form_Terceiros_Edit fTerc = new Form_Terceiros_Edit();
                    fTerc.Context = Ctx.New;
                    frm = fTerc;
                    break;
                // Selects the Clientes tab instead of opening a form.
                case "ListClients": m_Tab.SelectedIndex = 0; return;
                case "AssociarCli": frm = new Form_Terceiros(Ctx.Default); break;
                case "Orcamento": frm = new Form_StartDoc(); break;
                case "PreVenda": frm = new Form_StartCC(); break;
                case "download": frm = new Form_Art(); break;
                // Sync runs in place. A visible Form_Sync owned by this form imports every table,
                // because the predicate accepts all of them, and Quit closes and disposes it even
                // if the import throws. If a server setting is missing, InitServer reports it and
                // returns null, and ImportTabelas then returns at once.
                case "sync":
                    Form_Sync fSync = new Form_Sync(false, this);
                    try { fSync.ImportTabelas(fSync.InitServer(), delegate { return true; }); }
                    finally { fSync.Quit(); }
                    return;
                case "SC": frm = new Form_ConfigStartMenuDocs(); break;
                case "PrintDoc": frm = new Form_Print(Form_Print.Categ.Doc); break;
                case "PrintCC": frm = new Form_Print(Form_Print.Categ.CC); break;
                case "PrintArt": frm = new Form_Print(Form_Print.Categ.Art); break;
                case "PrintTerc": frm = new Form_Print(Form_Print.Categ.Terc); break;
                case "MPag": frm = new Form_InfoTBL(ETBL.MPag); break;
                case "CPag": frm = new Form_InfoTBL(ETBL.CPag); break;
                case "MExp": frm = new Form_InfoTBL(ETBL.MExp); break;
                case "TipoSituacao": frm = new Form_InfoTBL(ETBL.TipoSituacao); break;
                case "ArtGroup": frm = new Form_InfoTBL(ETBL.ArtGroup); break;
                case "FormulaMovArtigo": frm = new Form_InfoTBL(ETBL.FormulaMovArtigo); break;
                case "CDU": frm = new Form_InfoTBL_Tree(ETBL.CDU); break;
                case "EDiv": frm = new Form_InfoTBL_Tree(ETBL.EDiv); break;
                case "Config": frm = new Form_Config(); break;
                case "BD": frm = new Form_BD(); break;
                case "TpDoc": frm = new Form_TpDoc_List(); break;
                case "TpDocPoc": frm = new Form_TpDocPoc_List(); break;
                case "Consolidacao": frm = new Form_Consolidacao(); break;
                case "RemoteQry": frm = new Form_RemoteQry(); break;
                case "LogBackOffice": frm = new Form_LogBackOffice(); break;
                // Passed by ref, so the screen can reassign Program.CurrUser.
                case "Users": frm = new Form_Users_Config(ref Program.CurrUser); break;
                case "Aparelho": frm = new Form_Aparelho(); break;
                default: return;
            }
            using (frm)
                frm.ShowDialog();
            // After these two screens, the client list on the first tab is reloaded.
            if (name == "AddClient" || name == "AssociarCli")
                m_CtrlListCli.LoadListaCli();
        }
        #endregion

        protected override void OnClosed(EventArgs e)
        {
            // The client list is closed before activation is handed back to the launcher; the
            // message is sent only when a launcher handle was given.
            m_CtrlListCli.Close();
            if (m_hwnd != IntPtr.Zero)
                Program.SendMessage(m_hwnd.ToInt32(), WM_ACTIVATE, WA_ACTIVE, 0);
            base.OnClosed(e);
        }
    }
}
