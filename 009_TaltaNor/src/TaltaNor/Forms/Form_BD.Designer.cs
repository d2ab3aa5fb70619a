using Resco.Controls.CommonControls;
using System.Windows.Forms;
namespace TaltaNor.Forms
{
    partial class Form_BD
    {
        private System.ComponentModel.IContainer components;
        private Resco.Controls.OutlookControls.OutlookShortcutBar m_shortCutBar_BD;
        private ToolbarControl m_tBarWinMenuTop;
        private ImageList imageList;
        private ToolbarControl m_tBarWinMenuBottom;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem1;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem2;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_BD));
            Resco.Controls.OutlookControls.Group groupBD = new Resco.Controls.OutlookControls.Group();
            Resco.Controls.OutlookControls.Shortcut shortcut1 = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcut2 = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcut3 = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Group groupLimpeza = new Resco.Controls.OutlookControls.Group();
            Resco.Controls.OutlookControls.Shortcut shortcut4 = new Resco.Controls.OutlookControls.Shortcut();
            this.imageList = new System.Windows.Forms.ImageList();
            this.toolbarItem1 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem2 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem3 = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_shortCutBar_BD = new Resco.Controls.OutlookControls.OutlookShortcutBar();
            this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_tBarWinMenuBottom = new Resco.Controls.CommonControls.ToolbarControl();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageSize = new System.Drawing.Size(48, 48);
            this.imageList.Images.Clear();
            this.imageList.Images.Add(((System.Drawing.Image)((System.Resources.ResourceManager)(resources)).GetObject("resource")));
            this.imageList.Images.Add(((System.Drawing.Image)((System.Resources.ResourceManager)(resources)).GetObject("resource1")));
            this.imageList.Images.Add(((System.Drawing.Image)((System.Resources.ResourceManager)(resources)).GetObject("resource2")));
            this.imageList.Images.Add(((System.Drawing.Image)((System.Resources.ResourceManager)(resources)).GetObject("resource3")));
            // 
            // toolbarItem1
            // 
            this.toolbarItem1.BackColor = System.Drawing.Color.Black;
            this.toolbarItem1.CustomSize = new System.Drawing.Size(210, 20);
            this.toolbarItem1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.toolbarItem1.ForeColor = System.Drawing.Color.White;
            this.toolbarItem1.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.AutoSize;
            this.toolbarItem1.Name = "m_tbItem_Title";
            this.toolbarItem1.Text = "Gestão da BD";
            this.toolbarItem1.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            // 
            // toolbarItem2
            // 
            this.toolbarItem2.BackColor = System.Drawing.Color.Black;
            this.toolbarItem2.CustomSize = new System.Drawing.Size(0, 0);
            this.toolbarItem2.ForeColor = System.Drawing.Color.White;
            this.toolbarItem2.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem2.ImageDefault")));
            this.toolbarItem2.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem2.ImagePressed")));
            this.toolbarItem2.Name = "m_tbItem_Close";
            this.toolbarItem2.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.CommandButton;
            // 
            // toolbarItem3
            // 
            this.toolbarItem3.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem3.CustomSize = new System.Drawing.Size(60, 25);
            this.toolbarItem3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem3.ForeColor = System.Drawing.Color.White;
            this.toolbarItem3.ImageAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.toolbarItem3.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem3.ImagePressed")));
            this.toolbarItem3.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.AutoSize;
            this.toolbarItem3.Name = "m_tBarItem_Back";
            this.toolbarItem3.Text = "Voltar";
            this.toolbarItem3.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleRight;
            this.toolbarItem3.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.CommandButton;
            // 
            // m_shortCutBar_BD
            // 
            this.m_shortCutBar_BD.Dock = System.Windows.Forms.DockStyle.Fill;

            this.m_shortCutBar_BD.GroupHeight = 35;
            
            groupBD.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.Horizontal);
            groupBD.Name = "m_grp_gest";
            groupBD.SelShortcutsBackColor = System.Drawing.Color.SandyBrown;
            shortcut1.AutoTransparent = true;
            shortcut1.ImageIndex = 0;
            shortcut1.Name = "m_shortcut_Criar";
            shortcut1.Text = "Criar";
            shortcut2.AutoTransparent = true;
            shortcut2.ImageIndex = 1;
            shortcut2.Name = "m_shortcut_Destruir";
            shortcut2.Text = "Destruir";
            shortcut3.AutoTransparent = true;
            shortcut3.ImageIndex = 3;
            shortcut3.Name = "m_shortcut_Info";
            shortcut3.Text = "Informação";
            groupBD.Shortcuts.Add(shortcut1);
            groupBD.Shortcuts.Add(shortcut2);
            groupBD.Shortcuts.Add(shortcut3);
            groupBD.ShortcutsBackColor = System.Drawing.Color.LightGray;
            groupBD.ShortcutsFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            groupBD.ShortcutsImageList = this.imageList;
            groupBD.ShortcutsWidth = 119;
            groupBD.Text = "Gerir";
            groupBD.UseGradient = true;

            groupLimpeza.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.Horizontal);
            groupLimpeza.Name = "m_grp_Limp";
            groupLimpeza.SelShortcutsBackColor = System.Drawing.Color.SandyBrown;
            shortcut4.AutoTransparent = true;
            shortcut4.ImageIndex = 2;
            shortcut4.Name = "m_shcut_Artigos";
            shortcut4.Text = "Tabela de Artigos";
            groupLimpeza.Shortcuts.Add(shortcut4);
            groupLimpeza.ShortcutsBackColor = System.Drawing.Color.LightGray;
            groupLimpeza.ShortcutsFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            groupLimpeza.ShortcutsImageList = this.imageList;
            groupLimpeza.ShortcutsWidth = 119;
            groupLimpeza.Text = "Limpar Tabelas";
            groupLimpeza.UseGradient = true;

            this.m_shortCutBar_BD.Groups.Add(groupBD);
            this.m_shortCutBar_BD.Groups.Add(groupLimpeza);
            this.m_shortCutBar_BD.GroupsBackColor = System.Drawing.SystemColors.Desktop;
            this.m_shortCutBar_BD.GroupsFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.m_shortCutBar_BD.GroupsForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_shortCutBar_BD.Location = new System.Drawing.Point(0, 29);
            this.m_shortCutBar_BD.Name = "m_shortCutBar_BD";
            this.m_shortCutBar_BD.SelGroupsBackColor = System.Drawing.Color.DarkOrange;
            this.m_shortCutBar_BD.Size = new System.Drawing.Size(240, 266);
            this.m_shortCutBar_BD.TabIndex = 0;
            this.m_shortCutBar_BD.Text = "outlookShortcutBar1";
            this.m_shortCutBar_BD.TouchScrolling = false;
            this.m_shortCutBar_BD.TouchSensitivity = 0;
            this.m_shortCutBar_BD.UseVistaStyle = true;
            this.m_shortCutBar_BD.ShortcutEntered += new Resco.Controls.OutlookControls.SelectedIndexChangedEventHandler(this.m_OSBar_BD_ShortcutEntered);

            // 
            // m_tBarWinMenuTop
            // 
            this.m_tBarWinMenuTop.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_tBarWinMenuTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tBarWinMenuTop.Items.Add(this.toolbarItem1);
            this.m_tBarWinMenuTop.Items.Add(this.toolbarItem2);
            this.m_tBarWinMenuTop.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.m_tBarWinMenuTop.Location = new System.Drawing.Point(0, 0);
            this.m_tBarWinMenuTop.Name = "m_tBarWinMenuTop";
            this.m_tBarWinMenuTop.SelectedIndex = -1;
            this.m_tBarWinMenuTop.Size = new System.Drawing.Size(240, 29);
            this.m_tBarWinMenuTop.TabIndex = 17;
            this.m_tBarWinMenuTop.ItemEntered += new System.EventHandler(this.m_tBarWinMenuTop_ItemEntered);
            // 
            // m_tBarWinMenuBottom
            // 
            this.m_tBarWinMenuBottom.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuBottom.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarWinMenuBottom.BackgroundImage")));
            this.m_tBarWinMenuBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tBarWinMenuBottom.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem3);
            this.m_tBarWinMenuBottom.ItemsAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.m_tBarWinMenuBottom.Location = new System.Drawing.Point(0, 295);
            this.m_tBarWinMenuBottom.Name = "m_tBarWinMenuBottom";
            this.m_tBarWinMenuBottom.SelectedIndex = -1;
            this.m_tBarWinMenuBottom.Size = new System.Drawing.Size(240, 25);
            this.m_tBarWinMenuBottom.TabIndex = 22;
            this.m_tBarWinMenuBottom.ItemEntered += new System.EventHandler(this.m_tBarWinMenuBottom_ItemEntered);
            // 
            // Form_BD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_shortCutBar_BD);
            this.Controls.Add(this.m_tBarWinMenuBottom);
            this.Controls.Add(this.m_tBarWinMenuTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_BD";
            this.Text = "Gestão da Base de Dados";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form_BD_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_BD_Closing);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
