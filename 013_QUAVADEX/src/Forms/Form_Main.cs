/*
 * Startup form. On Load it checks the key and opens the database, and if either fails it closes
 * itself. A login panel takes the user name and password; a successful Login adds one tab per area
 * the user may access. Each tab holds a shortcut bar initialised with the shared DBObj and
 * UserRec. The form owns the DBObj: reopening disposes the previous one and Dispose releases it.
 * When the utilities bar reports a new database path, the database is reopened and every tab is
 * initialised again. OpenDatabase must succeed before Login, which returns false while there is no
 * database.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUAVADEX.Ctrl;
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Docum;
using RALTAREL.Msg;
using RALTAREL.Util;

namespace QUAVADEX.Forms
{
    /// <summary>
    /// Formulário de arranque: abre a base de dados (pede a directoria quando não há nenhuma e cria as
    /// tabelas num ficheiro novo), valida a licença, autentica o utilizador e mostra os separadores a
    /// que este tem acesso, cada um com a sua barra de atalhos.
    /// </summary>
    public class Form_Main : Form_Base
    {
        private IntPtr m_hwndHost;
        /// <summary>
        /// Owned by this form and replaced by each OpenDatabase; the shortcut bars only receive it
        /// through Init.
        /// </summary>
        private DBObj m_db;
        /// <summary>
        /// Null until a login succeeds; LoadTabs and AddTab depend on it being set.
        /// </summary>
        private UserRec m_user;

        private Panel m_pnLogin;
        private TextBox m_tbUser;
        private TextBox m_tbPwd;
        private Button m_btnLogin;
        private TabControl m_tabs;

        public Form_Main(IntPtr hwndHost)
            : base("QUAVADEX")
        {
            m_hwndHost = hwndHost;
            InitComponent();
        }

        private void InitComponent()
        {
            m_pnLogin = new Panel();
            m_pnLogin.Dock = DockStyle.Fill;
            Label lblUser = new Label();
            lblUser.Text = "Utilizador";
            lblUser.Location = new Point(10, 60);
            lblUser.Size = new Size(220, 18);
            m_tbUser = new TextBox();
            m_tbUser.Location = new Point(10, 80);
            m_tbUser.Size = new Size(220, 21);
            // Pre-fills the user name stored in the registry, so usually only the password needs
            // typing.
            m_tbUser.Text = PDARegistry.UsrName;
            Label lblPwd = new Label();
            lblPwd.Text = "Palavra-passe";
            lblPwd.Location = new Point(10, 110);
            lblPwd.Size = new Size(220, 18);
            m_tbPwd = new TextBox();
            m_tbPwd.Location = new Point(10, 130);
            m_tbPwd.Size = new Size(220, 21);
            m_tbPwd.PasswordChar = '*';
            m_btnLogin = new Button();
            m_btnLogin.Text = "Entrar";
            m_btnLogin.Location = new Point(130, 165);
            m_btnLogin.Size = new Size(100, 25);
            m_btnLogin.Click += new EventHandler(m_btnLogin_Click);
            m_pnLogin.Controls.AddRange(new Control[] { lblUser, m_tbUser, lblPwd, m_tbPwd, m_btnLogin });

            m_tabs = new TabControl();
            m_tabs.Dock = DockStyle.Fill;
            // Stays hidden until Login succeeds, which hides the login panel and shows the tabs.
            m_tabs.Visible = false;

            this.Controls.Add(m_pnLogin);
            this.Controls.Add(m_tabs);
            // Makes Enter in either text box press Entrar and attempt a login.
            this.AcceptButton = m_btnLogin;
            HideTBarWinMenuBottomKBIcon();
            HideTBarWinMenuBottomLeftIcon();
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_pnLogin, m_tabs });
        }

        public DBObj DB { get { return m_db; } }

        public UserRec User { get { return m_user; } }

        public TabControl Tabs { get { return m_tabs; } }

        protected override void Form_Base_Load(object sender, EventArgs e)
        {
            base.Form_Base_Load(sender, e);

            // Because of short-circuit evaluation, the database is not touched when the key check
            // fails.
            if (!HasValidKey() || !OpenDatabase())
            {
                // Close() dentro de Load deixaria Application.Run com a janela já destruída
                BeginInvoke(new MethodInvoker(Close));
            }
        }

        /// <summary>
        /// Abre a B.D. em PDARegistry.DBPathFull; sem directoria definida pede-a, e num ficheiro novo
        /// cria as tabelas (a de utilizadores traz a conta do administrador).
        /// </summary>
        public bool OpenDatabase()
        {
            // The directory is asked for only when none is stored; cancelling the dialog returns
            // false, which closes the form when called from Load.
            if (string.IsNullOrEmpty(PDARegistry.DBPath))
            {
                using (Form_InputDatabasePath frm = new Form_InputDatabasePath())
                {
                    if (frm.ShowDialog() != DialogResult.OK)
                        return false;
                    PDARegistry.DBPath = frm.Path;
                }
                // Checked again after assignment: when the stored path is still empty,
                // PDARegistry.ErrMsg is shown and opening stops.
                if (string.IsNullOrEmpty(PDARegistry.DBPath))
                {
                    MsgBox.Err(PDARegistry.ErrMsg);
                    return false;
                }
            }

            // Disposes the previous connection before replacing it, so reopening after a path
            // change does not leave it open.
            if (m_db != null)
                m_db.Dispose();
            m_db = new DBObj(PDARegistry.DBPathFull);
            // Captured before CreateDB, because afterwards Exists would be true and the tables
            // would never be created for a new file.
            bool isNew = !m_db.Exists();
            if (isNew && !m_db.CreateDB())
            {
                MsgBox.Err(m_db.GetLastError());
                return false;
            }
            if (!m_db.OpenConnection())
            {
                MsgBox.Err(m_db.GetLastError());
                return false;
            }
            // Tables are created only for a file made just now, and only after OpenConnection has
            // succeeded.
            if (isNew)
            {
                TableFactory factory = new TableFactory(m_db);
                if (!factory.Create())
                {
                    MsgBox.Err(factory.GetLastError());
                    return false;
                }
            }
            return true;
        }

        private void m_btnLogin_Click(object sender, EventArgs e)
        {
            Login(m_tbUser.Text, m_tbPwd.Text);
        }

        /// <summary>
        /// Autentica com CUsers.Login e, se aceite, mostra os separadores permitidos ao utilizador.
        /// </summary>
        public bool Login(string usrname, string pwd)
        {
            if (m_db == null)
                return false;
            // The user record is built from users.Record inside the using block, while the CUsers
            // object is still alive.
            using (CUsers users = new CUsers(m_db))
            {
                if (!users.Login(usrname, pwd))
                {
                    MsgBox.Err(users.GetLastError());
                    // The password is cleared on failure as well as on success, so it never stays
                    // in the box.
                    m_tbPwd.Text = string.Empty;
                    return false;
                }
                m_user = new UserRec(users.Record);
            }
            m_tbPwd.Text = string.Empty;
            LoadTabs();
            m_pnLogin.Visible = false;
            m_tabs.Visible = true;
            return true;
        }

        private void LoadTabs()
        {
            // Clearing first keeps a second login from adding duplicate tabs.
            m_tabs.TabPages.Clear();
            if (m_user.CanAccessTabDocumentos())
                AddTab("Documentos", new CtrlSCutBarDocumentos());
            if (m_user.CanAccessTabCCorrente())
                AddTab("C.Corrente", new CtrlSCutBarCCorrente());
            if (m_user.CanAccessTabArtigos())
                AddTab("Artigos", new CtrlSCutBarArtigos());
            if (m_user.CanAccessTabTerceiros())
                AddTab("Terceiros", new CtrlSCutBarTerceiros());
            if (m_user.CanAccessTabTabelas())
                AddTab("Tabelas", new CtrlSCutBarTabelas());
            if (m_user.CanAccessTabUtil())
            {
                // Only the utilities bar is subscribed to the path-change event, so only that tab
                // can trigger a reopen.
                CtrlSCutBarUtils utils = new CtrlSCutBarUtils();
                utils.HndDatabasePathChaned += new Action(utils_HndDatabasePathChaned);
                AddTab("Utilitários", utils);
            }
        }

        private void AddTab(string text, CtrlSCutBar bar)
        {
            TabPage page = new TabPage(text);
            bar.Dock = DockStyle.Fill;
            page.Controls.Add(bar);
            m_tabs.TabPages.Add(page);
            // Init runs after the page is added, with whatever m_db and m_user hold at that
            // moment.
            bar.Init(m_db, m_user);
        }

        /// <summary>
        /// A directoria da B.D. mudou na configuração: reabre-a e volta a preencher os separadores.
        /// </summary>
        private void utils_HndDatabasePathChaned()
        {
            if (OpenDatabase())
            {
                // The cast holds because AddTab puts exactly one control, the bar, on each page.
                // For example, with three tabs all three bars receive the new DBObj.
                foreach (TabPage page in m_tabs.TabPages)
                    ((CtrlSCutBar)page.Controls[0]).Init(m_db, m_user);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The database is released only on explicit disposal, never from a finalizer.
            if (disposing && m_db != null)
            {
                m_db.Dispose();
                m_db = null;
            }
            base.Dispose(disposing);
        }
    }
}
