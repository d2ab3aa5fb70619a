using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TI_PDA.BD.TBL;
using QUAVADEX.Forms;

namespace DraneTia.Forms
{
    public class Form_Users_Config : Form_Base
    {
        TBLUsers.RecordEx m_user;

        #region Windows Designer

        private IContainer components = null;
        private Resco.Controls.DetailView.DetailView m_dv;
        private Resco.Controls.DetailView.ItemLink m_dvUseriBtnAddUser;
        private Resco.Controls.DetailView.ItemLink m_dvUseriBtnListUser;
        private Resco.Controls.DetailView.ItemLink m_dvUseriBtnUserDetail;
        private Resco.Controls.DetailView.ItemLink m_dvUseriBtnChangePwd;
        private Resco.Controls.DetailView.ItemLink m_dvUseriBtnChangeUserName;

        public Form_Users_Config(ref TBLUsers.RecordEx user)
            : base("Utilizador " + user.UsrName)
        {
            m_user = user;

            InitializeComponent();
            InitComponent();
        }
        private void InitComponent()
        {
            HideTBarWinMenuBottomKBIcon();
            HideTBarWinMenuBottomLeftIcon();

            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dv });

            m_dvUseriBtnAddUser.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_dvUseriBtnAddUser_Clicked);
            m_dvUseriBtnListUser.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_dvUseriBtnListUser_Clicked);
            m_dvUseriBtnUserDetail.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_dvUseriBtnUserDetail_Clicked);
            m_dvUseriBtnChangePwd.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_dvUseriBtnChangePwd_Clicked);
            m_dvUseriBtnChangeUserName.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_dvUseriBtnChangeUserName_Clicked);

            if (m_user.IsAdmin() == false)
            {
                m_dvUseriBtnAddUser.Visible = false;
                m_dvUseriBtnListUser.Visible = false;
            }
        }

        void m_dvUseriBtnChangeUserName_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            using (var frm = new Form_Users_Edit(EditUserMode.ChangeUsrName, ref m_user, false))
                frm.ShowDialog();
        }

        void m_dvUseriBtnChangePwd_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            using (var frm = new Form_Users_Edit(EditUserMode.ChangePwd, ref m_user, false))
                frm.ShowDialog();
        }

        void m_dvUseriBtnUserDetail_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            using (var frm = new Form_Users_Edit(EditUserMode.ViewDetail, ref m_user, false))
                frm.ShowDialog();
        }

        void m_dvUseriBtnListUser_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            using (var frm = new Form_Users(ref m_user))
                frm.ShowDialog();
        }

        void m_dvUseriBtnAddUser_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            using (var frm = new Form_Users_Edit(EditUserMode.AddNew, ref m_user, false))
                frm.ShowDialog();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
                components.Dispose();
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_dv = new Resco.Controls.DetailView.DetailView();
            m_dvUseriBtnAddUser = new Resco.Controls.DetailView.ItemLink();
            m_dvUseriBtnListUser = new Resco.Controls.DetailView.ItemLink();
            m_dvUseriBtnUserDetail = new Resco.Controls.DetailView.ItemLink();
            m_dvUseriBtnChangePwd = new Resco.Controls.DetailView.ItemLink();
            m_dvUseriBtnChangeUserName = new Resco.Controls.DetailView.ItemLink();
            this.SuspendLayout();
            // 
            // m_dv
            // 
            this.m_dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.Vertical);
            this.m_dv.Items.Add(this.m_dvUseriBtnAddUser);
            this.m_dv.Items.Add(this.m_dvUseriBtnListUser);
            this.m_dv.Items.Add(this.m_dvUseriBtnUserDetail);
            this.m_dv.Items.Add(this.m_dvUseriBtnChangePwd);
            this.m_dv.Items.Add(this.m_dvUseriBtnChangeUserName);
            this.m_dv.Location = new System.Drawing.Point(0, 0);
            this.m_dv.Name = "m_dv";
            this.m_dv.Size = new System.Drawing.Size(240, 320);
            this.m_dv.TabIndex = 0;
            this.m_dv.UseGradient = true;
            // 
            // m_dvUseriBtnAddUser
            // 
            this.m_dvUseriBtnAddUser.ButtonLike = true;
            this.m_dvUseriBtnAddUser.Height = 20;
            this.m_dvUseriBtnAddUser.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvUseriBtnAddUser.Name = "m_dvUseriBtnAddUser";
            this.m_dvUseriBtnAddUser.Style = Resco.Controls.DetailView.RescoItemStyle.Button;
            this.m_dvUseriBtnAddUser.Text = "Adicionar";
            this.m_dvUseriBtnAddUser.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_dvUseriBtnListUser
            // 
            this.m_dvUseriBtnListUser.ButtonLike = true;
            this.m_dvUseriBtnListUser.Height = 20;
            this.m_dvUseriBtnListUser.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvUseriBtnListUser.Name = "m_dvUseriBtnListUser";
            this.m_dvUseriBtnListUser.Style = Resco.Controls.DetailView.RescoItemStyle.Button;
            this.m_dvUseriBtnListUser.Text = "Listar";
            this.m_dvUseriBtnListUser.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_dvUseriBtnUserDetail
            // 
            this.m_dvUseriBtnUserDetail.ButtonLike = true;
            this.m_dvUseriBtnUserDetail.Height = 20;
            this.m_dvUseriBtnUserDetail.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvUseriBtnUserDetail.Name = "m_dvUseriBtnUserDetail";
            this.m_dvUseriBtnUserDetail.Style = Resco.Controls.DetailView.RescoItemStyle.Button;
            this.m_dvUseriBtnUserDetail.Text = "Detalhe";
            this.m_dvUseriBtnUserDetail.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_dvUseriBtnChangePwd
            // 
            this.m_dvUseriBtnChangePwd.ButtonLike = true;
            this.m_dvUseriBtnChangePwd.Height = 20;
            this.m_dvUseriBtnChangePwd.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvUseriBtnChangePwd.Name = "m_dvUseriBtnChangePwd";
            this.m_dvUseriBtnChangePwd.Style = Resco.Controls.DetailView.RescoItemStyle.Button;
            this.m_dvUseriBtnChangePwd.Text = "Alterar palavra passe";
            this.m_dvUseriBtnChangePwd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_dvUseriBtnChangeUserName
            // 
            this.m_dvUseriBtnChangeUserName.ButtonLike = true;
            this.m_dvUseriBtnChangeUserName.Height = 20;
            this.m_dvUseriBtnChangeUserName.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvUseriBtnChangeUserName.Name = "m_dvUseriBtnChangeUserName";
            this.m_dvUseriBtnChangeUserName.Style = Resco.Controls.DetailView.RescoItemStyle.Button;
            this.m_dvUseriBtnChangeUserName.Text = "Alterar nome de utilizador";
            this.m_dvUseriBtnChangeUserName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Form_User
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_dv);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_User";
            this.Text = "Form_User";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
