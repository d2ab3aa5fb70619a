/*
 * Shows a menu form for one user as a DetailView of five button-like links, each opening a modal
 * dialog for the user passed to the constructor. Four links open Form_EditUser in a matching mode
 * (add, view detail, change password, change user name), and the list link opens Form_ListUser.
 * Each dialog is disposed as soon as ShowDialog returns. The add and list links are hidden unless
 * the user is an admin. InitializeComponent must run before InitComponent, because InitComponent
 * attaches events to the links that InitializeComponent creates.
 */
#region IMPORTS
using System.Windows.Forms;
using System.Drawing;
using QUAVADEX.Ctrl;
using Resco.Controls.AdvancedList;
using Resco.Controls.OutlookControls;
using Resco.Controls.DetailView;
using RALTAREL.Util;
using RALTAREL.BD.TBL;
using RALTAREL.Msg;
#endregion IMPORTS
namespace QUAVADEX.Forms
{
    /// <summary>
    /// Summary description for Form_User.
    /// </summary>
    public class Form_User : Form_Base
    {
        private System.ComponentModel.IContainer components;
        private Resco.Controls.DetailView.DetailView m_dv;
        private Resco.Controls.DetailView.ItemLink m_dvUseriBtnAddUser;
        private Resco.Controls.DetailView.ItemLink m_dvUseriBtnListUser;
        private Resco.Controls.DetailView.ItemLink m_dvUseriBtnUserDetail;
        private Resco.Controls.DetailView.ItemLink m_dvUseriBtnChangePwd;
        private Resco.Controls.DetailView.ItemLink m_dvUseriBtnChangeUserName;

        /// <summary>
        /// This is the user the form acts for. It is used for the admin check and passed unchanged
        /// to every dialog.
        /// </summary>
        private UserRec m_user;

        #region CONSTRUCTOR_DISPOSE
        /// <summary>
        /// The base title reads user.UsrName before the body runs, so a null user throws a
        /// NullReferenceException before m_user is set.
        /// </summary>
        public Form_User(UserRec user)
            : base("Utilizador " + user.UsrName)
        {
            m_user = user;
            InitializeComponent();
            InitComponent();
        }

        private void InitComponent()
        {
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dv });
            //Menu
            HideTBarWinMenuBottomKBIcon();
            HideTBarWinMenuBottomLeftIcon();
            //Events
            m_dvUseriBtnAddUser.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_dvUseriBtnAddUser_Clicked);
            m_dvUseriBtnListUser.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_dvUseriBtnListUser_Clicked);
            m_dvUseriBtnUserDetail.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_dvUseriBtnUserDetail_Clicked);
            m_dvUseriBtnChangePwd.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_dvUseriBtnChangePwd_Clicked);
            m_dvUseriBtnChangeUserName.Clicked += new Resco.Controls.DetailView.ItemEventHandler(m_dvUseriBtnChangeUserName_Clicked);

            #region USERREC
            // if user is not Admin hide the user management options
            if (!m_user.IsAdmin())
            {
                // Only the visibility changes and the handlers stay attached, so showing these
                // links again later would make them work for a non-admin user.
                m_dvUseriBtnAddUser.Visible = false;
                m_dvUseriBtnListUser.Visible = false;
            }
            #endregion USERREC
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion CONSTRUCTOR_DISPOSE

        #region EVENTS
        private void m_dvUseriBtnChangeUserName_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            // All Form_EditUser calls here pass m_user and false and differ only in the
            // EditUserMode value.
            using (Form_EditUser f = new Form_EditUser(EditUserMode.ChangeUsrName, m_user, false))
            {
                f.ShowDialog();
            }
        }

        private void m_dvUseriBtnChangePwd_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            using (Form_EditUser f = new Form_EditUser(EditUserMode.ChangePwd, m_user, false))
            {
                f.ShowDialog();
            }
        }
        private void m_dvUseriBtnUserDetail_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            using (Form_EditUser f = new Form_EditUser(EditUserMode.ViewDetail, m_user, false))
            {
                f.ShowDialog();
            }
        }
        private void m_dvUseriBtnListUser_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            // Form_ListUser receives the current user, not a selected one; the list link is
            // visible only to admins.
            using (Form_ListUser f = new Form_ListUser(m_user))
            {
                f.ShowDialog();
            }
        }
        private void m_dvUseriBtnAddUser_Clicked(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            using (Form_EditUser f = new Form_EditUser(EditUserMode.AddNew, m_user, false))
            {
                f.ShowDialog();
            }
        }
        #endregion EVENTS

        #region Windows Form Designer generated code
        ///<summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            this.m_dv = new Resco.Controls.DetailView.DetailView();
            this.m_dvUseriBtnAddUser = new Resco.Controls.DetailView.ItemLink();
            this.m_dvUseriBtnListUser = new Resco.Controls.DetailView.ItemLink();
            this.m_dvUseriBtnUserDetail = new Resco.Controls.DetailView.ItemLink();
            this.m_dvUseriBtnChangePwd = new Resco.Controls.DetailView.ItemLink();
            this.m_dvUseriBtnChangeUserName = new Resco.Controls.DetailView.ItemLink();
            this.SuspendLayout();
            // 
            // m_dv
            // 
            this.m_dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.ForwardDiagonal);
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
            this.m_dvUseriBtnAddUser.Style = Resco.Controls.DetailView.RescoItemStyle.Blue;
            this.m_dvUseriBtnAddUser.Text = "Adicionar";
            this.m_dvUseriBtnAddUser.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_dvUseriBtnListUser
            // 
            this.m_dvUseriBtnListUser.ButtonLike = true;
            this.m_dvUseriBtnListUser.Height = 20;
            this.m_dvUseriBtnListUser.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvUseriBtnListUser.Name = "m_dvUseriBtnListUser";
            this.m_dvUseriBtnListUser.Style = Resco.Controls.DetailView.RescoItemStyle.Blue;
            this.m_dvUseriBtnListUser.Text = "Listar";
            this.m_dvUseriBtnListUser.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_dvUseriBtnUserDetail
            // 
            this.m_dvUseriBtnUserDetail.ButtonLike = true;
            this.m_dvUseriBtnUserDetail.Height = 20;
            this.m_dvUseriBtnUserDetail.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvUseriBtnUserDetail.Name = "m_dvUseriBtnUserDetail";
            this.m_dvUseriBtnUserDetail.Style = Resco.Controls.DetailView.RescoItemStyle.Blue;
            this.m_dvUseriBtnUserDetail.Text = "Detalhe";
            this.m_dvUseriBtnUserDetail.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_dvUseriBtnChangePwd
            // 
            this.m_dvUseriBtnChangePwd.ButtonLike = true;
            this.m_dvUseriBtnChangePwd.Height = 20;
            this.m_dvUseriBtnChangePwd.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvUseriBtnChangePwd.Name = "m_dvUseriBtnChangePwd";
            this.m_dvUseriBtnChangePwd.Style = Resco.Controls.DetailView.RescoItemStyle.Blue;
            this.m_dvUseriBtnChangePwd.Text = "Alterar palavra passe";
            this.m_dvUseriBtnChangePwd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_dvUseriBtnChangeUserName
            // 
            this.m_dvUseriBtnChangeUserName.ButtonLike = true;
            this.m_dvUseriBtnChangeUserName.Height = 20;
            this.m_dvUseriBtnChangeUserName.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvUseriBtnChangeUserName.Name = "m_dvUseriBtnChangeUserName";
            this.m_dvUseriBtnChangeUserName.Style = Resco.Controls.DetailView.RescoItemStyle.Blue;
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
