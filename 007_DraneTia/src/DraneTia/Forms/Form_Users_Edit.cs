/*
 * Shows one user record in a DetailView so it can be added, have its password or name changed, or
 * have its initial tab and access checkboxes viewed and, for admins, edited; the EditUserMode
 * given to the constructor picks which of these it does. The constructor builds the items,
 * InitComponent shows, hides, relabels and enables them for the mode, opens a database connection,
 * and BindData fills the combo and checkboxes from the record. Choosing the right bottom-bar item
 * runs DoJob, which packs the checkboxes into a bit field and gives the mode's work to a
 * UsrManager. On success it passes the manager's Usr to the record's SetField, except when adding,
 * and closes. The connection is disposed when the form closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.DetailView;
using TI_PDA.BD;
using TI_PDA.Msg;
using static TI_PDA.BD.TBL.TBLUsers;
using TI_PDA.Util;

namespace DraneTia.Forms
{
    /// <summary>
    /// Summary description for Form_EditUser.
    /// </summary>
    public class Form_Users_Edit : QUAVADEX.Forms.Form_Base
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds every item; the order they are added in InitializeComponent is their display order
        /// and the Index that DoJob matches against.
        /// </summary>
        private DetailView m_dv;
        private ItemTextBox m_dviUsrname;

        private ItemTextBox m_dvinewname;
        private ItemTextBox m_dvipwd;
        private ItemTextBox m_dvinewpwd;
        private ItemTextBox m_dviconfnewpwd;
        private ItemComboBox m_dviOptinit;
        private Item m_dviSeparator1;
        private ItemCheckBox m_dviflag12NaoVisualPrecoCusto;
        private ItemCheckBox m_dviflag1TabDocumentos;
        private ItemCheckBox m_dviflag2TabCCorrente;
        private ItemCheckBox m_dviflag3TabArtigos;
        private ItemCheckBox m_dviflag4TabTerceiros;
        private ItemCheckBox m_dviflag5TabTabelas;
        private ItemCheckBox m_dviflag6TabPrint;
        private ItemCheckBox m_dviflag7TabUtil;
        private ItemCheckBox m_dviflag8TUBtnConfig;
        private ItemCheckBox m_dviflag9TUBtnSync;
        private ItemCheckBox m_dviflag10TUBtnBD;
        private ItemCheckBox m_dviflag11TUBtnStockControl;

        /// <summary>
        /// Opened in the constructor and disposed and cleared in Form_EditUser_Closing, so it lives
        /// exactly as long as the form is open.
        /// </summary>
        private BD_Base m_db = null;
        /// <summary>
        /// The record the form binds from and is handed to every UsrManager; successful edits are
        /// written back into it through SetField.
        /// </summary>
        private RecordEx m_user;
        private EditUserMode m_mode = EditUserMode.ViewDetail;

        // Fica a TRUE se a adição/edição do utilizador provir do menu de utilizadores.
        private bool m_fromAdmin;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the database connection is released in
            // the Closing handler instead.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            m_dviflag12NaoVisualPrecoCusto = new Resco.Controls.DetailView.ItemCheckBox();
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
            m_dv.BackColor = SystemColors.Window;

            m_dv.Dock = DockStyle.Fill;
            m_dv.GradientBackColor = new GradientColor(Color.White, Color.LightGray, FillDirection.Diagonal);

            m_dv.Items.Add(m_dviUsrname);
            m_dv.Items.Add(m_dvinewname);
            m_dv.Items.Add(m_dvipwd);
            m_dv.Items.Add(m_dvinewpwd);
            m_dv.Items.Add(m_dviconfnewpwd);
            m_dv.Items.Add(m_dviOptinit);
            m_dv.Items.Add(m_dviSeparator1);
            m_dv.Items.Add(m_dviflag12NaoVisualPrecoCusto);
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
            m_dv.Location = new Point(0, 0);
            m_dv.Name = "m_dv";
            m_dv.ScrollbarWidth = 0;
            m_dv.Size = new Size(240, 320);
            m_dv.TabIndex = 0;
            m_dv.TabStop = false;
            m_dv.TouchScrolling = true;
            m_dv.UseGradient = true;
            // 
            // m_dviUsrname
            // 
            m_dviUsrname.Height = 20;
            m_dviUsrname.Label = "Utilizador";
            m_dviUsrname.LabelAlignment = HorizontalAlignment.Center;
            m_dviUsrname.Name = "m_dviUsrname";
            m_dviUsrname.Style = Resco.Controls.DetailView.RescoItemStyle.ColumnFillValue;
            // 
            // m_dvinewname
            // 
            m_dvinewname.Height = 20;
            m_dvinewname.Label = "Novo nome de utilizador";
            m_dvinewname.LabelAlignment = HorizontalAlignment.Center;
            m_dvinewname.Name = "m_dvinewname";
            m_dvinewname.Style = Resco.Controls.DetailView.RescoItemStyle.ColumnFillValue;
            // 
            // m_dvipwd
            // 
            m_dvipwd.Height = 20;
            m_dvipwd.Label = "Palavra passe";
            m_dvipwd.LabelAlignment = HorizontalAlignment.Center;
            m_dvipwd.Name = "m_dvipwd";
            m_dvipwd.PasswordChar = '*';
            m_dvipwd.Style = Resco.Controls.DetailView.RescoItemStyle.ColumnFillValue;
            // 
            // m_dvinewpwd
            // 
            m_dvinewpwd.Height = 20;
            m_dvinewpwd.Label = "Nova palavra passe";
            m_dvinewpwd.LabelAlignment = HorizontalAlignment.Center;
            m_dvinewpwd.Name = "m_dvinewpwd";
            m_dvinewpwd.PasswordChar = '*';
            m_dvinewpwd.Style = Resco.Controls.DetailView.RescoItemStyle.ColumnFillValue;
            // 
            // m_dviconfnewpwd
            // 
            m_dviconfnewpwd.Height = 20;
            m_dviconfnewpwd.Label = "Confirmar palavra passe";
            m_dviconfnewpwd.LabelAlignment = HorizontalAlignment.Center;
            m_dviconfnewpwd.Name = "m_dviconfnewpwd";
            m_dviconfnewpwd.PasswordChar = '*';
            m_dviconfnewpwd.Style = Resco.Controls.DetailView.RescoItemStyle.ColumnFillValue;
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
            m_dviSeparator1.ItemBorder = ItemBorder.Bottom;
            m_dviSeparator1.LabelHeight = 5;
            m_dviSeparator1.Name = "m_dviSeparator1";
            m_dviSeparator1.Style = Resco.Controls.DetailView.RescoItemStyle.ColumnFillValue;
            // 
            // m_dviflag12NaoVisualPrecoCusto
            // 
            m_dviflag12NaoVisualPrecoCusto.ItemBorder = ItemBorder.BottomLeftRight;
            m_dviflag12NaoVisualPrecoCusto.LabelWidth = 0;
            m_dviflag12NaoVisualPrecoCusto.Name = "m_dviflag12NaoVisualPrecoCusto";
            m_dviflag12NaoVisualPrecoCusto.QuickChange = true;
            m_dviflag12NaoVisualPrecoCusto.Text = "Permitir visualizar preço de custo";
            m_dviflag12NaoVisualPrecoCusto.ThreeState = false;
            // 
            // m_dviflag1TabDocumentos
            // 
            m_dviflag1TabDocumentos.Checked = true;
            m_dviflag1TabDocumentos.ItemBorder = ItemBorder.BottomLeftRight;
            m_dviflag1TabDocumentos.LabelWidth = 0;
            m_dviflag1TabDocumentos.Name = "m_dviflag1TabDocumentos";
            m_dviflag1TabDocumentos.QuickChange = true;
            m_dviflag1TabDocumentos.Text = "Tab Documento";
            m_dviflag1TabDocumentos.ThreeState = false;
            // 
            // m_dviflag2TabCCorrente
            // 
            m_dviflag2TabCCorrente.Checked = true;
            m_dviflag2TabCCorrente.ItemBorder = ItemBorder.BottomLeftRight;
            m_dviflag2TabCCorrente.LabelWidth = 0;
            m_dviflag2TabCCorrente.Name = "m_dviflag2TabCCorrente";
            m_dviflag2TabCCorrente.QuickChange = true;
            m_dviflag2TabCCorrente.Text = "Tab C.Corrente";
            m_dviflag2TabCCorrente.ThreeState = false;
            // 
            // m_dviflag3TabArtigos
            // 
            m_dviflag3TabArtigos.Checked = true;
            m_dviflag3TabArtigos.ItemBorder = ItemBorder.BottomLeftRight;
            m_dviflag3TabArtigos.LabelWidth = 0;
            m_dviflag3TabArtigos.Name = "m_dviflag3TabArtigos";
            m_dviflag3TabArtigos.QuickChange = true;
            m_dviflag3TabArtigos.Text = "Tab Artigos";
            m_dviflag3TabArtigos.ThreeState = false;
            // 
            // m_dviflag4TabTerceiros
            // 
            m_dviflag4TabTerceiros.Checked = true;
            m_dviflag4TabTerceiros.ItemBorder = ItemBorder.BottomLeftRight;
            m_dviflag4TabTerceiros.LabelWidth = 0;
            m_dviflag4TabTerceiros.Name = "m_dviflag4TabTerceiros";
            m_dviflag4TabTerceiros.QuickChange = true;
            m_dviflag4TabTerceiros.Text = "Tab Terceiros";
            m_dviflag4TabTerceiros.ThreeState = false;
            // 
            // m_dviflag5TabTabelas
            // 
            m_dviflag5TabTabelas.Checked = true;
            m_dviflag5TabTabelas.ItemBorder = ItemBorder.BottomLeftRight;
            m_dviflag5TabTabelas.LabelWidth = 0;
            m_dviflag5TabTabelas.Name = "m_dviflag5TabTabelas";
            m_dviflag5TabTabelas.QuickChange = true;
            m_dviflag5TabTabelas.Text = "TabTabelas";
            m_dviflag5TabTabelas.ThreeState = false;
            // 
            // m_dviflag6TabPrint
            // 
            m_dviflag6TabPrint.Checked = true;
            m_dviflag6TabPrint.ItemBorder = ItemBorder.BottomLeftRight;
            m_dviflag6TabPrint.LabelWidth = 0;
            m_dviflag6TabPrint.Name = "m_dviflag6TabPrint";
            m_dviflag6TabPrint.QuickChange = true;
            m_dviflag6TabPrint.Text = "Tab Impressão";
            m_dviflag6TabPrint.ThreeState = false;
            // 
            // m_dviflag7TabUtil
            // 
            m_dviflag7TabUtil.Checked = true;
            m_dviflag7TabUtil.ItemBorder = ItemBorder.BottomLeftRight;
            m_dviflag7TabUtil.LabelWidth = 0;
            m_dviflag7TabUtil.Name = "m_dviflag7TabUtil";
            m_dviflag7TabUtil.QuickChange = true;
            m_dviflag7TabUtil.Text = "Tab Utilitários";
            m_dviflag7TabUtil.ThreeState = false;
            // 
            // m_dviflag8TUBtnConfig
            // 
            m_dviflag8TUBtnConfig.ItemBorder = ItemBorder.BottomLeftRight;
            m_dviflag8TUBtnConfig.LabelWidth = 0;
            m_dviflag8TUBtnConfig.Name = "m_dviflag8TUBtnConfig";
            m_dviflag8TUBtnConfig.QuickChange = true;
            m_dviflag8TUBtnConfig.Text = "Botão de configuração";
            m_dviflag8TUBtnConfig.ThreeState = false;
            // 
            // m_dviflag9TUBtnSync
            // 
            m_dviflag9TUBtnSync.Checked = true;
            m_dviflag9TUBtnSync.ItemBorder = ItemBorder.BottomLeftRight;
            m_dviflag9TUBtnSync.LabelWidth = 0;
            m_dviflag9TUBtnSync.Name = "m_dviflag9TUBtnSync";
            m_dviflag9TUBtnSync.QuickChange = true;
            m_dviflag9TUBtnSync.Text = "Botão de sincronização";
            m_dviflag9TUBtnSync.ThreeState = false;
            // 
            // m_dviflag10TUBtnBD
            // 
            m_dviflag10TUBtnBD.ItemBorder = ItemBorder.BottomLeftRight;
            m_dviflag10TUBtnBD.LabelWidth = 0;
            m_dviflag10TUBtnBD.Name = "m_dviflag10TUBtnBD";
            m_dviflag10TUBtnBD.QuickChange = true;
            m_dviflag10TUBtnBD.Text = "Botão de gestão da base de dados";
            m_dviflag10TUBtnBD.ThreeState = false;
            // 
            // m_dviflag11TUBtnStockControl
            // 
            m_dviflag11TUBtnStockControl.ItemBorder = ItemBorder.BottomLeftRight;
            m_dviflag11TUBtnStockControl.LabelWidth = 0;
            m_dviflag11TUBtnStockControl.Name = "m_dviflag11TUBtnStockControl";
            m_dviflag11TUBtnStockControl.QuickChange = true;
            m_dviflag11TUBtnStockControl.Text = "Botão Consolidar Stock";
            m_dviflag11TUBtnStockControl.ThreeState = false;
            // 
            // Form_EditUser
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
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
            Closing += new CancelEventHandler(Form_EditUser_Closing);
            ResumeLayout(false);
        }
        #endregion

        #region Criacao/Closing
        /// <summary>
        /// The base title is built from user.UsrName before the body runs, so user must not be
        /// null. InitializeComponent must come before InitComponent and BindData, because both work
        /// on the items it creates.
        /// </summary>
        public Form_Users_Edit(EditUserMode mode, ref RecordEx user, bool fromAdmin)
            : base(String.Format("Utilizador {0}", user.UsrName))
        {
            this.m_fromAdmin = fromAdmin;
            m_mode = mode;
            m_user = user;

            InitializeComponent();
            InitComponent();

            m_db = new BD_Base(PDARegistry.DBPathFull);
            m_db.OpenConnection();

            BindData();

            // Runs after InitComponent, so for an admin record it overrides ViewDetail making this
            // checkbox visible; its Checked state still feeds bit 6 in DoJob.
            if (m_user.IsAdmin())
            {
                m_dviflag7TabUtil.Visible = false;
            }

        }

        private void InitComponent()
        {
            // Sets the stacking order of the base form's bars and keyboard panel relative to the
            // DetailView.
            SetChildIndex(new Control[] { this.m_tBarWinMenuTop, this.m_tBarWinMenuBottom, this.m_PnKB, this.m_dv });

            HideTBarWinMenuBottomLeftIconDeactivated();

            // These strings must match the property names of the nested combobox class, or the
            // combo cannot read value and text.
            m_dviOptinit.ValueMember = "Opt";
            m_dviOptinit.DisplayMember = "Desc";

            switch (m_mode)
            {
                case EditUserMode.AddNew:
                    {
                        // Bottom Bar do footer.
                        SetRightBottomItem("m_OK", "Adicionar");

                        // Nao permitir editar campos: novo nome e nova pwd
                        m_dvinewname.Visible = false;
                        // The name, password, confirmation, initial option and all checkboxes stay
                        // visible. BindData does not call BindFlags here, so the checkboxes start
                        // at their designer defaults: tabs 1 to 7 and the sync button are checked,
                        // the rest are not.
                        m_dvinewpwd.Visible = false;
                    }
                    break;
                case EditUserMode.ChangePwd:
                    {
                        // Bottom Bar do footer.
                        SetRightBottomItem("m_OK", "Gravar");

                        // Todos os items invisiveis excepto palavra passes
                        foreach (Item item in m_dv.Items)
                        {
                            // Hiding every item first, separator included, then re-showing three
                            // leaves only the current password, new password and confirmation
                            // fields; items remain enabled.
                            item.Visible = false;
                        }

                        m_dvipwd.Visible = true;
                        m_dvipwd.Label = "Palavra passe actual";
                        m_dvinewpwd.Visible = true;
                        m_dviconfnewpwd.Visible = true;
                    }
                    break;
                case EditUserMode.ChangeUsrName:
                    {
                        // Bottom Bar do footer.
                        SetRightBottomItem("m_OK", "Gravar");

                        // Todos os items invisiveis excepto novo utilizador e pwd
                        foreach (Item item in m_dv.Items)
                        {
                            // Leaves only the new name and current password visible; the
                            // confirmation field stays hidden here.
                            item.Visible = false;
                        }

                        m_dvinewname.Visible = true;
                        m_dvipwd.Visible = true;
                        m_dvipwd.Label = "Palavra passe actual";
                    }
                    break;
                case EditUserMode.ViewDetail:
                    {
                        // Todos os items invisiveis e nao editaveis.
                        foreach (Item item in m_dv.Items)
                        {
                            // Everything is hidden and disabled first, so a user who is neither
                            // admin nor opened from the admin menu only sees values and gets no OK
                            // item from this method.
                            item.Visible = false;
                            item.Enabled = false;
                        }

                        // Apenas items visiveis
                        m_dviUsrname.Visible = true;
                        m_dviOptinit.Visible = true;
                        m_dviflag1TabDocumentos.Visible = true;
                        m_dviflag2TabCCorrente.Visible = true;
                        m_dviflag3TabArtigos.Visible = true;
                        m_dviflag4TabTerceiros.Visible = true;
                        m_dviflag5TabTabelas.Visible = true;
                        m_dviflag6TabPrint.Visible = true;
                        m_dviflag7TabUtil.Visible = true;
                        m_dviflag8TUBtnConfig.Visible = true;
                        m_dviflag9TUBtnSync.Visible = true;
                        m_dviflag10TUBtnBD.Visible = true;
                        m_dviflag11TUBtnStockControl.Visible = true;
                        m_dviflag12NaoVisualPrecoCusto.Visible = true;

                        // Either the record being an admin or the form being opened from the user
                        // menu unlocks editing of the initial option and all twelve flags.
                        if (m_user.IsAdmin() || m_fromAdmin)
                        {
                            SetRightBottomItem("m_OK", "Gravar");
                            
                            // Editar a optinicial e as flags.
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
                            m_dviflag12NaoVisualPrecoCusto.Enabled = true;
                        }
                    }
                    break;
            }
        }
        #endregion

        #region Opcoes Iniciais
        /// <summary>
        /// Row type for the initial-option combo: Opt is the stored value and Desc the shown text.
        /// </summary>
        public class combobox
        {
            public combobox(int opt, string desc) { this.Opt = opt; this.Desc = desc; }
            public int Opt { get; set; }
            public string Desc { get; set; }
        }

        /// <summary>
        /// Each entry's position equals its Opt (0 to 6), which BindData relies on when it uses
        /// OptInitial directly as SelectedIndex.
        /// </summary>
        private static ArrayList GetOptInitList()
        {
            ArrayList ar = new ArrayList();
            ar.Add(new combobox(0, "Tab Documentos"));
            ar.Add(new combobox(1, "Tab Faturas"));
            ar.Add(new combobox(2, "Tab Artigos"));
            ar.Add(new combobox(3, "Tab Terceiro"));
            ar.Add(new combobox(4, "Tab Tabelas"));
            ar.Add(new combobox(5, "Tab Impressão"));
            ar.Add(new combobox(6, "Tab Utilitários"));
            return ar;
        }
        #endregion

        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A negative index means no bar item is selected, so nothing is done.
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;

            QUAVADEX.Forms.Form_Base.TBarBottom opt = (TBarBottom)m_tBarWinMenuBottom.SelectedIndex;

            // Only the right item runs DoJob; every other item keeps the base form's behaviour.
            if (opt == TBarBottom.iRight)
            {
                DoJob();
            }
            else
            {
                base.m_tBarWinMenuBottom_ItemEntered(sender, e);
            }
        }
        /// <summary>
        /// Starts from the record's current Access value, so bits other than positions 0 to 11 keep
        /// whatever the record already had. Each flag checkbox is passed with its Checked state to
        /// MUtil.SetBit at its number minus one, for example flag12 at position 11.
        /// </summary>
        private void DoJob()
        {
            // Construir o Flag com as checkbox activas
            ulong bitsFlag = (ulong)m_user.Access;

            // The Index comparison means only the twelve flag items are cast to ItemCheckBox;
            // text, combo and separator items never match. Hidden checkboxes still match, so their
            // current state is packed in every mode, even when the mode then ignores bitsFlag.
            foreach (Item item in m_dv.Items)
            {
                if (item.Index == m_dviflag1TabDocumentos.Index)
                {
                    MUtil.SetBit(ref bitsFlag, 0, ((ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag2TabCCorrente.Index)
                {
                    MUtil.SetBit(ref bitsFlag, 1, ((ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag3TabArtigos.Index)
                {
                    MUtil.SetBit(ref bitsFlag, 2, ((ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag4TabTerceiros.Index)
                {
                    MUtil.SetBit(ref bitsFlag, 3, ((ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag5TabTabelas.Index)
                {
                    MUtil.SetBit(ref bitsFlag, 4, ((ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag6TabPrint.Index)
                {
                    MUtil.SetBit(ref bitsFlag, 5, ((ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag7TabUtil.Index)
                {
                    MUtil.SetBit(ref bitsFlag, 6, ((ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag8TUBtnConfig.Index)
                {
                    MUtil.SetBit(ref bitsFlag, 7, ((ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag9TUBtnSync.Index)
                {
                    MUtil.SetBit(ref bitsFlag, 8, ((ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag10TUBtnBD.Index)
                {
                    MUtil.SetBit(ref bitsFlag, 9, ((ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag11TUBtnStockControl.Index)
                {
                    MUtil.SetBit(ref bitsFlag, 10, ((ItemCheckBox)item).Checked);
                }
                if (item.Index == m_dviflag12NaoVisualPrecoCusto.Index)
                {
                    MUtil.SetBit(ref bitsFlag, 11, ((ItemCheckBox)item).Checked);
                }
               
            }

            switch (m_mode)
            {
                case EditUserMode.AddNew:
                    {
                        // Obter o nome do utilizador a inserir juntamente
                        // com a pwd e confirmação.
                        int optini = (int)m_dviOptinit.Value;

                        // O utilizador a ser criado não será o utilizador do sistema.
                        // Se for chamada do administrador ele vai marcado com o 
                        // utilizador que o criou.
                        UsrManager usrman = new UsrManager(m_db, m_user);

                        // Arguments are the entered name, password, the confirmation field, the
                        // packed flags as long, a literal 0 and the initial option.
                        bool created = usrman.CreateUser(m_dviUsrname.Text, m_dvipwd.Text,
                                m_dviconfnewpwd.Text, (long)bitsFlag, 0, optini);

                        // ErrMsg is still read after Close when creation fails.
                        usrman.Close();

                        if (!created)
                        {
                            // On failure the form stays open with its entries, so the user can
                            // correct them and press again.
                            MsgBox.Err(usrman.ErrMsg);
                        }
                        else
                        {
                            MsgBox.Info("Utilizador adicionado com sucesso.");
                            this.Close();
                        }
                    }
                    break;
                case EditUserMode.ChangePwd:
                    {
                        UsrManager usrman = new UsrManager(m_db, m_user);

                        // Arguments are current password, new password and confirmation, in that
                        // order.
                        bool PwdChanged = usrman.ChangePwd(m_dvipwd.Text,
                                m_dvinewpwd.Text, m_dviconfnewpwd.Text);

                        usrman.Close();

                        if (!PwdChanged)
                        {
                            MsgBox.Err(usrman.ErrMsg);
                        }
                        else
                        {
                            MsgBox.Info("Palavra passe alterada com sucesso.");
                            // Passes the manager's updated user to the record so the caller's
                            // record reflects the change.
                            m_user.SetField(usrman.Usr);

                            this.Close();
                        }
                    }
                    break;
                case EditUserMode.ChangeUsrName:
                    {
                        UsrManager usrman = new UsrManager(m_db, m_user);

                        // The new-name field is passed as both the first and second argument, with
                        // the current password third.
                        bool NameChanged = usrman.ChangeUsrName(m_dvinewname.Text,
                                m_dvinewname.Text, m_dvipwd.Text);

                        usrman.Close();

                        if (!NameChanged)
                        {
                            MsgBox.Err(usrman.ErrMsg);
                        }
                        else
                        {
                            MsgBox.Info("Nome do utilizador alterado com sucesso.");
                            m_user.SetField(usrman.Usr);
                            this.Close();
                        }
                    }
                    break;
                case EditUserMode.ViewDetail:
                    {
                        int optIni = (int)m_dviOptinit.Value;

                        UsrManager usrman = new UsrManager(m_db, m_user);
                        // Sends a literal 0, the packed flags and the selected initial option;
                        // failure shows ErrMsg and keeps the form open.
                        bool AnyFieldChanged = usrman.ChangeAnotherField(0, (long)bitsFlag, optIni);
                        usrman.Close();

                        if (!AnyFieldChanged)
                        {
                            MsgBox.Err(usrman.ErrMsg);
                        }
                        else
                        {
                            MsgBox.Info("Dados actualizados com sucesso.");
                            m_user.SetField(usrman.Usr);
                            this.Close();
                        }
                    }
                    break;
            }
        }
        private void BindData()
        {
            // The data source is set before any SelectedIndex, since the index refers to this
            // list.
            ArrayList ar = GetOptInitList();
            m_dviOptinit.DataSource = ar;
            switch (m_mode)
            {
                case EditUserMode.AddNew:
                    {
                        // Primeiro como opt inicial
                        m_dviOptinit.SelectedIndex = 0;
                    }
                    break;
                case EditUserMode.ChangePwd:
                    {
                        // An OptInitial outside 0 to 6 would not match any entry of
                        // GetOptInitList.
                        m_dviOptinit.SelectedIndex = m_user.OptInitial;
                        BindFlags();
                    }
                    break;
                case EditUserMode.ChangeUsrName:
                    {
                        m_dviOptinit.SelectedIndex = m_user.OptInitial;
                        BindFlags();
                    }
                    break;
                case EditUserMode.ViewDetail:
                    {
                        m_dviOptinit.SelectedIndex = m_user.OptInitial;
                        // Only in this mode is the username field filled; in AddNew it starts
                        // empty for entry.
                        m_dviUsrname.Text = m_user.UsrName;
                        BindFlags();
                    }
                    break;
            }
        }

        /// <summary>
        /// Converte o bitfield para campos das CheckBox.
        /// </summary>
        private void BindFlags()
        {
            // Inverse of the packing in DoJob: each checkbox takes the value of the record
            // accessor whose name matches its own. The last checkbox, labelled as allowing cost
            // price, comes from IsPrcCustoEnabled.
            m_dviflag1TabDocumentos.Checked = m_user.CanAccessTabDocumentos();
            m_dviflag2TabCCorrente.Checked = m_user.CanAccessTabCCorrente();
            m_dviflag3TabArtigos.Checked = m_user.CanAccessTabArtigos();
            m_dviflag4TabTerceiros.Checked = m_user.CanAccessTabTerceiros();
            m_dviflag5TabTabelas.Checked = m_user.CanAccessTabTabelas();
            m_dviflag6TabPrint.Checked = m_user.CanAccessTabImpresao();
            m_dviflag7TabUtil.Checked = m_user.CanAccessTabUtilitarios();
            m_dviflag8TUBtnConfig.Checked = m_user.CanAccessTU_BtnConfig();
            m_dviflag9TUBtnSync.Checked = m_user.CanAccessTU_BtnSync();
            m_dviflag10TUBtnBD.Checked = m_user.CanAccessTU_BtnBD();
            m_dviflag11TUBtnStockControl.Checked = m_user.CanAccessTU_ConsolidarStock();
            m_dviflag12NaoVisualPrecoCusto.Checked = m_user.IsPrcCustoEnabled();
        }

        private void Form_EditUser_Closing(object sender, CancelEventArgs e)
        {
            // The null and IsDisposed checks keep a second Closing from disposing the connection
            // again; clearing the field marks it as released.
            if (m_db != null && !m_db.IsDisposed)
            {
                m_db.Dispose();
                m_db = null;
            }
        }
    }
}
