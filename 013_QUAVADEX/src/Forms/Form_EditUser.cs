/*
 * Shows one user's record in a form whose mode decides which detail items appear, then writes the
 * edits back through CUsers. The constructor stores the mode, the record and the admin flag, and
 * builds the controls. It then shapes them for the mode in InitComponent, loads the user by ID
 * from the database and fills the items in BindData. Pressing the left bottom toolbar item runs
 * DoJob, which copies the option combo and every access checkbox into the record and then makes
 * the CUsers call for the mode. The DBObj and CUsers opened in the constructor stay open until the
 * form closes, when the Closing handler disposes them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QUAVADEX.Properties;
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Docum;
using RALTAREL.Msg;
using RALTAREL.Util;

namespace QUAVADEX.Forms
{
    public class Form_EditUser : Form_Base
    {
        private System.ComponentModel.IContainer components;
        private Resco.Controls.DetailView.DetailView m_dv;
        private Resco.Controls.DetailView.ItemTextBox m_dviUsrname;
        private Resco.Controls.DetailView.ItemTextBox m_dvinewname;
        private Resco.Controls.DetailView.ItemTextBox m_dvipwd;
        private Resco.Controls.DetailView.ItemTextBox m_dvinewpwd;
        private Resco.Controls.DetailView.ItemTextBox m_dviconfnewpwd;
        private Resco.Controls.DetailView.ItemComboBox m_dviOptinit;
        private Resco.Controls.DetailView.ItemCheckBox m_dviflag1TabDocumentos;
        private Resco.Controls.DetailView.ItemCheckBox m_dviflag2TabCCorrente;
        private Resco.Controls.DetailView.ItemCheckBox m_dviflag3TabArtigos;
        private Resco.Controls.DetailView.ItemCheckBox m_dviflag4TabTerceiros;
        private Resco.Controls.DetailView.ItemCheckBox m_dviflag5TabTabelas;
        private Resco.Controls.DetailView.ItemCheckBox m_dviflag6TabPrint;
        private Resco.Controls.DetailView.Item m_dviSeparator1;
        private Resco.Controls.DetailView.ItemCheckBox m_dviflag7TabUtil;
        private Resco.Controls.DetailView.ItemCheckBox m_dviflag8TUBtnConfig;
        private Resco.Controls.DetailView.ItemCheckBox m_dviflag9TUBtnSync;
        private Resco.Controls.DetailView.ItemCheckBox m_dviflag10TUBtnBD;
        private Resco.Controls.DetailView.ItemCheckBox m_dviflag11TUBtnStockControl;
        /// <summary>
        /// Connection opened in the constructor and shared with m_user; it is disposed in
        /// Form_EditUser_Closing after m_user.
        /// </summary>
        private RALTAREL.BD.DBObj m_db;
        /// <summary>
        /// Record passed to the constructor. DoJob writes the chosen option and access flags into
        /// it, and copies m_user.Record back after a successful password or name change.
        /// </summary>
        private UserRec m_userrec;
        /// <summary>
        /// Loaded by m_userrec.ID in the constructor. Every save in DoJob goes through it, and its
        /// GetLastError text is what the user sees on failure.
        /// </summary>
        private CUsers m_user;
        /// <summary>
        /// Decides which items InitComponent shows, how BindData fills them and which CUsers call
        /// DoJob makes; the constructor always overwrites this default.
        /// </summary>
        private EditUserMode m_mode = EditUserMode.ViewDetail;
        /// <summary>
        /// When true, ViewDetail mode enables editing and the Atualizar action even if the shown
        /// user is not an admin.
        /// </summary>
        private bool m_OpenedByAdmin;

        /// <summary>
        /// Releases only the designer components; the database objects are released in the Closing
        /// handler instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Windows Designer 支持所需的方法 - 不要使用
        /// 代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            m_dv = new Resco.Controls.DetailView.DetailView();
            m_dviUsrname = new Resco.Controls.DetailView.ItemTextBox();
            m_dvinewname = new Resco.Controls.DetailView.ItemTextBox();
            m_dvipwd = new Resco.Controls.DetailView.ItemTextBox();
            m_dvinewpwd = new Resco.Controls.DetailView.ItemTextBox();
            m_dviconfnewpwd = new Resco.Controls.DetailView.ItemTextBox();
            m_dviOptinit = new Resco.Controls.DetailView.ItemComboBox();
            m_dviSeparator1 = new Resco.Controls.DetailView.Item();
            m_dviflag1TabDocumentos = new Resco.Controls.DetailView.ItemCheckBox();
            m_dviflag2TabCCorrente = new Resco.Controls.DetailView.ItemCheckBox();
            m_dviflag3TabArtigos = new Resco.Controls.DetailView.ItemCheckBox();
            m_dviflag4TabTerceiros = new Resco.Controls.DetailView.ItemCheckBox();
            m_dviflag5TabTabelas = new Resco.Controls.DetailView.ItemCheckBox();
            m_dviflag6TabPrint = new Resco.Controls.DetailView.ItemCheckBox();
            m_dviflag7TabUtil = new Resco.Controls.DetailView.ItemCheckBox();
            m_dviflag8TUBtnConfig = new Resco.Controls.DetailView.ItemCheckBox();
            m_dviflag9TUBtnSync = new Resco.Controls.DetailView.ItemCheckBox();
            m_dviflag10TUBtnBD = new Resco.Controls.DetailView.ItemCheckBox();
            m_dviflag11TUBtnStockControl = new Resco.Controls.DetailView.ItemCheckBox();
            SuspendLayout();
            // 
            // m_dv
            // 
            m_dv.Dock = System.Windows.Forms.DockStyle.Fill;
            m_dv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(Color.White, Color.LightGray, Resco.Controls.DetailView.FillDirection.Horizontal);
            m_dv.Items.Add(m_dviUsrname);
            m_dv.Items.Add(m_dvinewname);
            m_dv.Items.Add(m_dvipwd);
            m_dv.Items.Add(m_dvinewpwd);
            m_dv.Items.Add(m_dviconfnewpwd);
            m_dv.Items.Add(m_dviOptinit);
            m_dv.Items.Add(m_dviSeparator1);
            m_dv.Items.Add(m_dviflag1TabDocumentos);
            m_dv.Items.Add(m_dviflag2TabCCorrente);
            m_dv.Items.Add(m_dviflag3TabArtigos);
            m_dv.Items.Add(m_dviflag4TabTerceiros);
            m_dv.Items.Add(m_dviflag5TabTabelas);
            m_dv.Items.Add(m_dviflag6TabPrint);
            m_dv.Items.Add(m_dviflag7TabUtil);
            m_dv.Items.Add(m_dviflag8TUBtnConfig);
            m_dv.Items.Add(m_dviflag9TUBtnSync);
            m_dv.Items.Add(m_dviflag10TUBtnBD);
            m_dv.Items.Add(m_dviflag11TUBtnStockControl);
            m_dv.Location = new System.Drawing.Point(0, 0);
            m_dv.Name = "m_dv";
            m_dv.ScrollbarWidth = 0;
            m_dv.Size = new Size(240, 320);
            m_dv.TabIndex = 0;
            m_dv.TouchScrolling = true;
            m_dv.UseGradient = true;
            // 
            // m_dviUsrname
            // 
            m_dviUsrname.Height = 20;
            m_dviUsrname.Label = "Utilizador";
            m_dviUsrname.LabelAlignment = HorizontalAlignment.Center;
            m_dviUsrname.Name = "m_dviUsrname";
            m_dviUsrname.Style = Resco.Controls.DetailView.RescoItemStyle.Red;
            // 
            // m_dvinewname
            // 
            m_dvinewname.Height = 20;
            m_dvinewname.Label = "Novo nome de utilizador";
            m_dvinewname.LabelAlignment = HorizontalAlignment.Center;
            m_dvinewname.Name = "m_dvinewname";
            m_dvinewname.Style = Resco.Controls.DetailView.RescoItemStyle.Red;
            // 
            // m_dvipwd
            // 
            m_dvipwd.Height = 20;
            m_dvipwd.Label = "Palavra passe";
            m_dvipwd.LabelAlignment = HorizontalAlignment.Center;
            m_dvipwd.Name = "m_dvipwd";
            m_dvipwd.PasswordChar = '*';
            m_dvipwd.Style = Resco.Controls.DetailView.RescoItemStyle.Red;
            // 
            // m_dvinewpwd
            // 
            m_dvinewpwd.Height = 20;
            m_dvinewpwd.Label = "Nova palavra passe";
            m_dvinewpwd.LabelAlignment = HorizontalAlignment.Center;
            m_dvinewpwd.Name = "m_dvinewpwd";
            m_dvinewpwd.PasswordChar = '*';
            m_dvinewpwd.Style = Resco.Controls.DetailView.RescoItemStyle.Red;
            // 
            // m_dviconfnewpwd
            // 
            m_dviconfnewpwd.Height = 20;
            m_dviconfnewpwd.Label = "Confirmar palavra passe";
            m_dviconfnewpwd.LabelAlignment = HorizontalAlignment.Center;
            m_dviconfnewpwd.Name = "m_dviconfnewpwd";
            m_dviconfnewpwd.PasswordChar = '*';
            m_dviconfnewpwd.Style = Resco.Controls.DetailView.RescoItemStyle.Red;
            // 
            // m_dviOptinit
            // 
            m_dviOptinit.Height = 20;
            m_dviOptinit.Label = "Opção Inicial:";
            m_dviOptinit.LabelWidth = 75;
            m_dviOptinit.Name = "m_dviOptinit";
            // 
            // m_dviSeparator1
            // 
            m_dviSeparator1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            m_dviSeparator1.LabelHeight = 5;
            m_dviSeparator1.Name = "m_dviSeparator1";
            m_dviSeparator1.Style = Resco.Controls.DetailView.RescoItemStyle.Red;
            // 
            // m_dviflag1TabDocumentos
            // 
            m_dviflag1TabDocumentos.Checked = true;
            m_dviflag1TabDocumentos.ItemBorder = Resco.Controls.DetailView.ItemBorder.Top;
            m_dviflag1TabDocumentos.LabelWidth = 0;
            m_dviflag1TabDocumentos.Name = "m_dviflag1TabDocumentos";
            m_dviflag1TabDocumentos.QuickChange = true;
            m_dviflag1TabDocumentos.Text = "Tab Documento";
            m_dviflag1TabDocumentos.ThreeState = false;
            // 
            // m_dviflag2TabCCorrente
            // 
            m_dviflag2TabCCorrente.Checked = true;
            m_dviflag2TabCCorrente.ItemBorder = Resco.Controls.DetailView.ItemBorder.Top;
            m_dviflag2TabCCorrente.LabelWidth = 0;
            m_dviflag2TabCCorrente.Name = "m_dviflag2TabCCorrente";
            m_dviflag2TabCCorrente.QuickChange = true;
            m_dviflag2TabCCorrente.Text = "Tab C.Corrente";
            m_dviflag2TabCCorrente.ThreeState = false;
            // 
            // m_dviflag3TabArtigos
            // 
            m_dviflag3TabArtigos.Checked = true;
            m_dviflag3TabArtigos.ItemBorder = Resco.Controls.DetailView.ItemBorder.Top;
            m_dviflag3TabArtigos.LabelWidth = 0;
            m_dviflag3TabArtigos.Name = "m_dviflag3TabArtigos";
            m_dviflag3TabArtigos.QuickChange = true;
            m_dviflag3TabArtigos.Text = "Tab Artigos";
            m_dviflag3TabArtigos.ThreeState = false;
            // 
            // m_dviflag4TabTerceiros
            // 
            m_dviflag4TabTerceiros.Checked = true;
            m_dviflag4TabTerceiros.ItemBorder = Resco.Controls.DetailView.ItemBorder.Top;
            m_dviflag4TabTerceiros.LabelWidth = 0;
            m_dviflag4TabTerceiros.Name = "m_dviflag4TabTerceiros";
            m_dviflag4TabTerceiros.QuickChange = true;
            m_dviflag4TabTerceiros.Text = "Tab Terceiros";
            m_dviflag4TabTerceiros.ThreeState = false;
            // 
            // m_dviflag5TabTabelas
            // 
            m_dviflag5TabTabelas.Checked = true;
            m_dviflag5TabTabelas.ItemBorder = Resco.Controls.DetailView.ItemBorder.Top;
            m_dviflag5TabTabelas.LabelWidth = 0;
            m_dviflag5TabTabelas.Name = "m_dviflag5TabTabelas";
            m_dviflag5TabTabelas.QuickChange = true;
            m_dviflag5TabTabelas.Text = "TabTabelas";
            m_dviflag5TabTabelas.ThreeState = false;
            // 
            // m_dviflag6TabPrint
            // 
            m_dviflag6TabPrint.Checked = true;
            m_dviflag6TabPrint.ItemBorder = Resco.Controls.DetailView.ItemBorder.Top;
            m_dviflag6TabPrint.LabelWidth = 0;
            m_dviflag6TabPrint.Name = "m_dviflag6TabPrint";
            m_dviflag6TabPrint.QuickChange = true;
            m_dviflag6TabPrint.Text = "Tab Impressão";
            m_dviflag6TabPrint.ThreeState = false;
            // 
            // m_dviflag7TabUtil
            // 
            m_dviflag7TabUtil.Checked = true;
            m_dviflag7TabUtil.ItemBorder = Resco.Controls.DetailView.ItemBorder.Top;
            m_dviflag7TabUtil.LabelWidth = 0;
            m_dviflag7TabUtil.Name = "m_dviflag7TabUtil";
            m_dviflag7TabUtil.QuickChange = true;
            m_dviflag7TabUtil.Text = "Tab Utilitários";
            m_dviflag7TabUtil.ThreeState = false;
            // 
            // m_dviflag8TUBtnConfig
            // 
            m_dviflag8TUBtnConfig.Checked = false;
            m_dviflag8TUBtnConfig.ItemBorder = Resco.Controls.DetailView.ItemBorder.Top;
            m_dviflag8TUBtnConfig.LabelWidth = 0;
            m_dviflag8TUBtnConfig.Name = "m_dviflag8TUBtnConfig";
            m_dviflag8TUBtnConfig.QuickChange = true;
            m_dviflag8TUBtnConfig.Text = "Botão de configuração";
            m_dviflag8TUBtnConfig.ThreeState = false;
            // 
            // m_dviflag9TUBtnSync
            // 
            m_dviflag9TUBtnSync.Checked = true;
            m_dviflag9TUBtnSync.ItemBorder = Resco.Controls.DetailView.ItemBorder.Top;
            m_dviflag9TUBtnSync.LabelWidth = 0;
            m_dviflag9TUBtnSync.Name = "m_dviflag9TUBtnSync";
            m_dviflag9TUBtnSync.QuickChange = true;
            m_dviflag9TUBtnSync.Text = "Botão de sincronização";
            m_dviflag9TUBtnSync.ThreeState = false;
            // 
            // m_dviflag10TUBtnBD
            // 
            m_dviflag10TUBtnBD.Checked = false;
            m_dviflag10TUBtnBD.ItemBorder = Resco.Controls.DetailView.ItemBorder.Top;
            m_dviflag10TUBtnBD.LabelWidth = 0;
            m_dviflag10TUBtnBD.Name = "m_dviflag10TUBtnBD";
            m_dviflag10TUBtnBD.QuickChange = true;
            m_dviflag10TUBtnBD.Text = "Botão de gestão da base de dados";
            m_dviflag10TUBtnBD.ThreeState = false;
            // 
            // m_dviflag11TUBtnStockControl
            // 
            m_dviflag11TUBtnStockControl.Checked = false;
            m_dviflag11TUBtnStockControl.ItemBorder = Resco.Controls.DetailView.ItemBorder.Top;
            m_dviflag11TUBtnStockControl.LabelWidth = 0;
            m_dviflag11TUBtnStockControl.Name = "m_dviflag11TUBtnStockControl";
            m_dviflag11TUBtnStockControl.QuickChange = true;
            m_dviflag11TUBtnStockControl.Text = "Botão controlo de stock";
            m_dviflag11TUBtnStockControl.ThreeState = false;
            // 
            // Form_EditUser
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScroll = true;
            ClientSize = new Size(240, 320);
            ControlBox = false;
            Controls.Add(m_dv);
            Location = new Point(0, 0);
            MinimizeBox = false;
            Name = "Form_EditUser";
            Text = "Form_EditUser";
            WindowState = FormWindowState.Maximized;
            Closing += new System.ComponentModel.CancelEventHandler(Form_EditUser_Closing);
            ResumeLayout(false);
        }

        #endregion
        /// <summary>
        /// 初始化 <see cref="Form_EditUser"/> 类的新实例。
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <param name="user">The user.</param>
        /// <param name="openedByAdmin">if set to <c>true</c> [opened by admin].</param>
        public Form_EditUser(EditUserMode mode, UserRec user, bool openedByAdmin)
            : base(user.UsrName)
        {
            // These fields must be set before InitComponent, which reads m_mode, m_userrec and
            // m_OpenedByAdmin. A null user already fails in the base call, which reads
            // user.UsrName.
            m_OpenedByAdmin = openedByAdmin;
            m_mode = mode;
            m_userrec = user;
            // InitializeComponent creates the items that InitComponent then hides, relabels or
            // enables for the mode.
            InitializeComponent();
            InitComponent();
            m_db = new DBObj(PDARegistry.DBPathFull);
            m_db.OpenConnection();
            m_user = new CUsers(m_db);
            // If the user cannot be loaded, the constructor throws with the CUsers error text, so
            // BindData only ever runs on a loaded record.
            if (!m_user.Get(m_userrec.ID))
            {
                throw new Exception(m_user.GetLastError());
            }
            BindData();
            // Set after InitComponent, so these three items stay hidden in every mode even though
            // ViewDetail makes two of them visible. DoJob still writes their checkbox state.
            m_dviflag2TabCCorrente.Visible = false;
            m_dviflag11TUBtnStockControl.Visible = false;
            m_dviflag6TabPrint.Visible = false;
        }

        /// <summary>
        /// Shapes the detail view for m_mode. It binds the combo to show Desc and return Opt, names
        /// the left bottom action, and hides or disables items. The ChangePwd, ChangeUsrName and
        /// ViewDetail cases first hide every item and then show only what the mode needs.
        /// </summary>
        private void InitComponent()
        {
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dv });
            HideTBarWinMenuBottomLeftIcon();
            m_dviOptinit.ValueMember = "Opt";
            m_dviOptinit.DisplayMember = "Desc";
            switch (m_mode)
            {
                // AddNew keeps the name, password and confirmation items plus the option combo and
                // flags, hiding only the new name and new password; DoJob takes m_dviconfnewpwd as
                // the confirmation.
                case EditUserMode.AddNew:
                    SetLeftBottomItem("m_OK", "Adicionar");
                    m_dvinewname.Visible = false;
                    m_dvinewpwd.Visible = false;
                    break;
                // Only the current, new and confirmation password items remain, and the password
                // label is changed to ask for the current one.
                case EditUserMode.ChangePwd:
                    SetLeftBottomItem("m_OK", "Alterar");
                    foreach (Resco.Controls.DetailView.Item item in m_dv.Items)
                    {
                        item.Visible = false;
                    }
                    m_dvipwd.Visible = true;
                    m_dvipwd.Label = "Palavra passe atual";
                    m_dvinewpwd.Visible = true;
                    m_dviconfnewpwd.Visible = true;
                    break;
                // Only the new name and current password items remain.
                case EditUserMode.ChangeUsrName:
                    SetLeftBottomItem("m_OK", "Alterar");
                    foreach (Resco.Controls.DetailView.Item item in m_dv.Items)
                    {
                        item.Visible = false;
                    }
                    m_dvinewname.Visible = true;
                    m_dvipwd.Visible = true;
                    m_dvipwd.Label = "Palavra passe atual";
                    break;
                // Every item is disabled first, so a non-admin viewer gets a read-only view with
                // no left action set.
                case EditUserMode.ViewDetail:
                    HideTBarWinMenuBottomKBIcon();
                    foreach (Resco.Controls.DetailView.Item item in m_dv.Items)
                    {
                        item.Visible = false;
                        item.Enabled = false;
                    }
                    m_dviUsrname.Visible = true;
                    m_dviOptinit.Visible = true;
                    m_dviflag1TabDocumentos.Visible = true;
                    m_dviflag2TabCCorrente.Visible = true;
                    m_dviflag3TabArtigos.Visible = true;
                    m_dviflag4TabTerceiros.Visible = true;
                    m_dviflag5TabTabelas.Visible = true;
                    m_dviflag7TabUtil.Visible = true;
                    m_dviflag8TUBtnConfig.Visible = true;
                    m_dviflag9TUBtnSync.Visible = true;
                    m_dviflag10TUBtnBD.Visible = true;
                    m_dviflag11TUBtnStockControl.Visible = true;
                    // An admin record or an admin caller turns on the Atualizar action and enables
                    // the option combo and all eleven flags.
                    if (m_userrec.IsAdmin() || m_OpenedByAdmin)
                    {
                        SetLeftBottomItem("m_OK", "Atualizar");
                        m_dviOptinit.Enabled = true;
                        m_dviflag1TabDocumentos.Enabled = true;
                        m_dviflag2TabCCorrente.Enabled = true;
                        m_dviflag3TabArtigos.Enabled = true;
                        m_dviflag4TabTerceiros.Enabled = true;
                        m_dviflag5TabTabelas.Enabled = true;
                        m_dviflag6TabPrint.Enabled = true;
                        m_dviflag7TabUtil.Enabled = true;
                        m_dviflag8TUBtnConfig.Enabled = true;
                        m_dviflag9TUBtnSync.Enabled = true;
                        m_dviflag10TUBtnBD.Enabled = true;
                        m_dviflag11TUBtnStockControl.Enabled = true;
                    }
                    break;
                // List and unknown modes leave the designer layout as it is.
                case EditUserMode.List:
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the option combo entries in ascending Opt order. BindData finds the stored option
        /// by binary search on Opt, so any new entry must keep that order.
        /// </summary>
        private static System.Collections.ArrayList GetOptInitList()
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            list.Add(new combobox(0, "Menu Inicial"));
            list.Add(new combobox(0, "Tab Documentos"));
            list.Add(new combobox(2, "Tab Artigos"));
            list.Add(new combobox(3, "Tab Terceiro"));
            list.Add(new combobox(4, "Tab Tabelas"));
            list.Add(new combobox(6, "Tab Utilitários"));
            list.Add(new combobox(7, "Tab Doc Grupo E"));
            list.Add(new combobox(8, "Tab Doc Grupo V"));
            list.Add(new combobox(9, "Tab Doc Grupo S"));
            list.Add(new combobox(10, "Tab Doc Grupo F"));
            list.Add(new combobox(11, "Tab Doc Grupo C"));
            return list;
        }

        /// <summary>
        /// A negative index means nothing is selected and is ignored. The left item saves through
        /// DoJob, and every other item keeps the base behaviour.
        /// </summary>
        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
            {
                return;
            }
            Form_Base.TBarBottom tbarbutn = (Form_Base.TBarBottom)m_tBarWinMenuBottom.SelectedIndex;
            if (tbarbutn == Form_Base.TBarBottom.iLeft)
            {
                DoJob();
            }
            else
            {
                base.m_tBarWinMenuBottom_ItemEntered(sender, e);
            }
        }

        /// <summary>
        /// Copies the form into m_userrec and runs the CUsers call for the mode. On failure it
        /// shows the error and stays open; on success it closes.
        /// </summary>
        private void DoJob()
        {
            // ValueMember is Opt, so the cast expects the selected entry's int Opt; with nothing
            // selected, the record keeps its old option.
            if (m_dviOptinit.Value != null)
            {
                m_userrec.OptInitial = (int)m_dviOptinit.Value;
            }
            // Items are matched by index against the known checkboxes, so each cast only meets a
            // checkbox. Hidden and disabled flags are copied too. In AddNew, where BindFlags never
            // runs, the designer defaults apply, so Tab C.Corrente and Tab Impressão go in checked
            // and stock control unchecked.
            foreach (Resco.Controls.DetailView.Item item in m_dv.Items)
            {
                if (item.Index == m_dviflag1TabDocumentos.Index)
                {
                    m_userrec.SetAccessTabDocumentos(((Resco.Controls.DetailView.ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag2TabCCorrente.Index)
                {
                    m_userrec.SetAccessTabCCorrente(((Resco.Controls.DetailView.ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag3TabArtigos.Index)
                {
                    m_userrec.SetAccessTabArtigos(((Resco.Controls.DetailView.ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag4TabTerceiros.Index)
                {
                    m_userrec.SetAccessTabTerceiros(((Resco.Controls.DetailView.ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag5TabTabelas.Index)
                {
                    m_userrec.SetAccessTabTabelas(((Resco.Controls.DetailView.ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag6TabPrint.Index)
                {
                    m_userrec.SetAccessTabImpresao(((Resco.Controls.DetailView.ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag7TabUtil.Index)
                {
                    m_userrec.SetAccessTabUtil(((Resco.Controls.DetailView.ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag8TUBtnConfig.Index)
                {
                    m_userrec.SetAccessUtil_BtnConfig(((Resco.Controls.DetailView.ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag9TUBtnSync.Index)
                {
                    m_userrec.SeAccessUtil_BtnSync(((Resco.Controls.DetailView.ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag10TUBtnBD.Index)
                {
                    m_userrec.SetAccessUtil_BtnDatabase(((Resco.Controls.DetailView.ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag11TUBtnStockControl.Index)
                {
                    m_userrec.SetAccessUtil_BtnStockControl(((Resco.Controls.DetailView.ItemCheckBox)item).Checked);
                }
            }
            // Starts true, so List and unknown modes fall through to Close without saving.
            bool retVal = true;
            switch (m_mode)
            {
                case EditUserMode.AddNew:
                    // The new user is created with the access bits and option just copied into
                    // m_userrec.
                    retVal = m_user.CreateUser(m_dviUsrname.Text, m_dvipwd.Text, m_dviconfnewpwd.Text, m_userrec.Access, 0, m_userrec.OptInitial);
                    if (retVal)
                    {
                        MsgBox.Info("O utilizador foi adicionado.");
                    }
                    break;
                case EditUserMode.ChangePwd:
                    retVal = m_user.ChangePwd(m_dvipwd.Text, m_dvinewpwd.Text, m_dviconfnewpwd.Text);
                    if (retVal)
                    {
                        MsgBox.Info("A palavra passe foi alterada.");
                        // The caller's record is refreshed from CUsers only after the change
                        // succeeds.
                        m_userrec.Copy(m_user.Record);
                    }
                    break;
                case EditUserMode.ChangeUsrName:
                    retVal = m_user.ChangeUsrName(m_dvinewname.Text, m_dvinewname.Text, m_dvipwd.Text);
                    if (retVal)
                    {
                        MsgBox.Info("O nome do utilizador foi alterado.");
                        m_userrec.Copy(m_user.Record);
                    }
                    break;
                case EditUserMode.ViewDetail:
                    // Saves only the access bits and the initial option for the loaded user.
                    retVal = m_user.ChangeAnotherField(0, m_userrec.Access, m_userrec.OptInitial);
                    if (retVal)
                    {
                        MsgBox.Info("Os dados foram atualizados.");
                    }
                    break;
                case EditUserMode.List:
                default:
                    break;
            }
            // On failure the form stays open with the entered values, so the user can try again.
            if (!retVal)
            {
                MsgBox.Err(m_user.GetLastError());
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Fills the option combo in every mode, then selects an entry. AddNew takes the first
        /// entry; the other editing modes select the entry matching the stored option and load the
        /// name and flags from the record.
        /// </summary>
        private void BindData()
        {
            System.Collections.ArrayList alight = GetOptInitList();
            m_dviOptinit.DataSource = alight;
            switch (m_mode)
            {
                case EditUserMode.AddNew:
                    m_dviOptinit.SelectedIndex = 0;
                    break;
                case EditUserMode.ViewDetail:
                case EditUserMode.ChangePwd:
                case EditUserMode.ChangeUsrName:
                    // BinarySearch with a null comparer uses combobox.CompareTo, so only Opt
                    // counts. For OptInitial 3 over Opt values 0,0,2,3,4,6,7,8,9,10,11, it probes
                    // index 5 (6), then 2 (2), then 3 and returns 3. For 5, which has no entry, it
                    // ends at insertion point 5 and returns its complement, -6.
                    int index = alight.BinarySearch(0, alight.Count, new combobox(m_userrec.OptInitial, string.Empty), null);
                    m_dviOptinit.SelectedIndex = index;
                    m_dviUsrname.Text = m_userrec.UsrName;
                    BindFlags();
                    break;
                case EditUserMode.List:
                default:
                    break;
            }
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindFlags()
        {
            // Each checkbox mirrors the matching CanAccess check on the record. DoJob writes them
            // back through the matching Set methods, so both lists must stay in step.
            m_dviflag1TabDocumentos.Checked = m_userrec.CanAccessTabDocumentos();
            m_dviflag2TabCCorrente.Checked = m_userrec.CanAccessTabCCorrente();
            m_dviflag3TabArtigos.Checked = m_userrec.CanAccessTabArtigos();
            m_dviflag4TabTerceiros.Checked = m_userrec.CanAccessTabTerceiros();
            m_dviflag5TabTabelas.Checked = m_userrec.CanAccessTabTabelas();
            m_dviflag6TabPrint.Checked = m_userrec.CanAccessTabImpresao();
            m_dviflag7TabUtil.Checked = m_userrec.CanAccessTabUtil();
            m_dviflag8TUBtnConfig.Checked = m_userrec.CanAccessUtil_BtnConfig();
            m_dviflag9TUBtnSync.Checked = m_userrec.CanAccessUtil_BtnSync();
            m_dviflag10TUBtnBD.Checked = m_userrec.CanAccessUtil_BtnDatabase();
            m_dviflag11TUBtnStockControl.Checked = m_userrec.CanAccessUtil_BtnStockControl();
        }


        /// <summary>
        /// Releases m_user before the m_db it was built on. Setting both to null stops a second
        /// Closing from disposing them again, and the IsDisposed checks skip objects already
        /// released.
        /// </summary>
        private void Form_EditUser_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_user != null && !m_user.IsDisposed)
            {
                m_user.Dispose();
                m_user = null;
            }
            if (m_db != null && !m_db.IsDisposed)
            {
                m_db.Dispose();
                m_db = null;
            }
        }

        /// <summary>
        /// Entry type for the option combo: Opt is the stored value and Desc the shown text,
        /// matching the ValueMember and DisplayMember set in InitComponent.
        /// </summary>
        public class combobox : IComparable
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="combobox"/> class.
            /// </summary>
            /// <param name="opt">The opt.</param>
            /// <param name="desc">The desc.</param>
            public combobox(int opt, string desc)
            {
                Opt = opt;
                Desc = desc;
            }
            /// <summary>
            /// Gets or sets the opt.
            /// </summary>
            /// <value>
            /// The opt.
            /// </value>
            public int Opt { get; set; }
            /// <summary>
            /// Gets or sets the desc.
            /// </summary>
            /// <value>
            /// The desc.
            /// </value>
            public string Desc { get; set; }

            /// <summary>
            /// Compares to.
            /// </summary>
            /// <param name="obj">The obj.</param>
            /// <returns></returns>
            /// <exception cref="System.ArgumentException">combobox.Comparable: obj is not the same type as this instance</exception>
            public int CompareTo(object obj)
            {
                // Orders by Opt alone and ignores Desc, which is why BindData can search with an
                // empty description. Anything that is not a combobox, null included, throws.
                combobox cb = obj as combobox;
                if (cb != null)
                {
                    if (Opt < cb.Opt)
                    {
                        return -1;
                    }
                    else if (Opt == cb.Opt)
                    {
                        return 0;
                    }
                    return 1;
                }
                throw new ArgumentException("combobox.Comparable: obj is not the same type as this instance");
            }
        }
    }
}
