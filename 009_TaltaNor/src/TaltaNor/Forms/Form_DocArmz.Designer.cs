namespace TaltaNor.Forms
{
    partial class Form_DocArmz
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_DocArmz));
            Resco.Controls.OutlookControls.Group m_grp_Venda = new Resco.Controls.OutlookControls.Group();
            Resco.Controls.OutlookControls.Group m_grp_Invent = new Resco.Controls.OutlookControls.Group();
            Resco.Controls.OutlookControls.Group m_grp_Recolha = new Resco.Controls.OutlookControls.Group();
            this.m_Rec_ImageList = new System.Windows.Forms.ImageList();
            this.toolbarItem1 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem2 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem3 = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_shortCutBar_Rec = new Resco.Controls.OutlookControls.OutlookShortcutBar();
            this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_tBarWinMenuBottom = new Resco.Controls.CommonControls.ToolbarControl();
            this.SuspendLayout();
            // 
            // m_Rec_ImageList
            // 
            this.m_Rec_ImageList.ImageSize = new System.Drawing.Size(48, 48);
            this.m_Rec_ImageList.Images.Clear();
            this.m_Rec_ImageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            // 
            // toolbarItem1
            // 
            this.toolbarItem1.BackColor = System.Drawing.Color.Black;
            this.toolbarItem1.CustomSize = new System.Drawing.Size(210, 20);
            this.toolbarItem1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.toolbarItem1.ForeColor = System.Drawing.Color.White;
            this.toolbarItem1.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            this.toolbarItem1.Name = "m_tbItem_Title";
            this.toolbarItem1.Text = "Logística";
            this.toolbarItem1.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            // 
            // toolbarItem2
            // 
            this.toolbarItem2.BackColor = System.Drawing.Color.Black;
            this.toolbarItem2.CustomSize = new System.Drawing.Size(0, 0);
            this.toolbarItem2.ForeColor = System.Drawing.Color.White;
            this.toolbarItem2.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem2.ImageDefault")));
            this.toolbarItem2.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem2.ImagePressed")));
            this.toolbarItem2.Name = "m_tbItem_Close";
            this.toolbarItem2.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWhenDown;
            // 
            // toolbarItem3
            // 
            this.toolbarItem3.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem3.CustomSize = new System.Drawing.Size(60, 25);
            this.toolbarItem3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem3.ForeColor = System.Drawing.Color.White;
            this.toolbarItem3.ImageAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.toolbarItem3.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem3.ImagePressed")));
            this.toolbarItem3.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            this.toolbarItem3.Name = "m_tBarItem_Back";
            this.toolbarItem3.Text = "Voltar";
            this.toolbarItem3.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleRight;
            this.toolbarItem3.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWhenDown;
            // 
            // m_shortCutBar_Rec
            // 
            this.m_shortCutBar_Rec.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_shortCutBar_Rec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_shortCutBar_Rec.GroupHeight = 35;
            m_grp_Venda.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.Horizontal);
            m_grp_Venda.Name = "m_grp_Venda";
            m_grp_Venda.SelShortcutsBackColor = System.Drawing.Color.SandyBrown;
            m_grp_Venda.ShortcutsBackColor = System.Drawing.Color.LightGray;
            m_grp_Venda.ShortcutsFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            m_grp_Venda.ShortcutsImageList = this.m_Rec_ImageList;
            m_grp_Venda.ShortcutsWidth = 70;
            m_grp_Venda.Text = "Venda";
            m_grp_Venda.UseGradient = true;
            m_grp_Invent.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.Horizontal);
            m_grp_Invent.Name = "m_grp_Invent";
            m_grp_Invent.SelShortcutsBackColor = System.Drawing.Color.SandyBrown;
            m_grp_Invent.ShortcutsBackColor = System.Drawing.Color.LightGray;
            m_grp_Invent.ShortcutsFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            m_grp_Invent.ShortcutsImageList = this.m_Rec_ImageList;
            m_grp_Invent.ShortcutsTextStyle = Resco.Controls.OutlookControls.TextStyle.TextOnly;
            m_grp_Invent.ShortcutsWidth = 70;
            m_grp_Invent.Text = "Inventário";
            m_grp_Invent.UseGradient = true;
            m_grp_Recolha.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.Horizontal);
            m_grp_Recolha.Name = "m_grp_Recolha";
            m_grp_Recolha.SelShortcutsBackColor = System.Drawing.Color.SandyBrown;
            m_grp_Recolha.SelShortcutsForeColor = System.Drawing.Color.Transparent;
            m_grp_Recolha.ShortcutsBackColor = System.Drawing.Color.LightGray;
            m_grp_Recolha.ShortcutsFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            m_grp_Recolha.ShortcutsImageList = this.m_Rec_ImageList;
            m_grp_Recolha.ShortcutsWidth = 70;
            m_grp_Recolha.Text = "Recolha";
            m_grp_Recolha.UseGradient = true;
            this.m_shortCutBar_Rec.Groups.Add(m_grp_Venda);
            this.m_shortCutBar_Rec.Groups.Add(m_grp_Invent);
            this.m_shortCutBar_Rec.Groups.Add(m_grp_Recolha);
            this.m_shortCutBar_Rec.GroupsBackColor = System.Drawing.SystemColors.Desktop;
            this.m_shortCutBar_Rec.GroupsFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.m_shortCutBar_Rec.GroupsForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_shortCutBar_Rec.Location = new System.Drawing.Point(0, 29);
            this.m_shortCutBar_Rec.Name = "m_shortCutBar_Rec";
            this.m_shortCutBar_Rec.SelGroupsBackColor = System.Drawing.Color.DarkOrange;
            this.m_shortCutBar_Rec.Size = new System.Drawing.Size(240, 266);
            this.m_shortCutBar_Rec.TabIndex = 4;
            this.m_shortCutBar_Rec.TouchScrolling = true;
            this.m_shortCutBar_Rec.TouchSensitivity = 0;
            this.m_shortCutBar_Rec.UseVistaStyle = true;
            this.m_shortCutBar_Rec.ShortcutEntered += new Resco.Controls.OutlookControls.SelectedIndexChangedEventHandler(this.m_OSBar_Rec_ShortcutEntered);
            // 
            // m_tBarWinMenuTop
            // 
            this.m_tBarWinMenuTop.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_tBarWinMenuTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tBarWinMenuTop.Items.Add(this.toolbarItem1);
            this.m_tBarWinMenuTop.Items.Add(this.toolbarItem2);
            this.m_tBarWinMenuTop.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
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
            this.m_tBarWinMenuBottom.TabIndex = 23;
            this.m_tBarWinMenuBottom.ItemEntered += new System.EventHandler(this.m_tBarWinMenuBottom_ItemEntered);
            // 
            // Form_DocArmz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_shortCutBar_Rec);
            this.Controls.Add(this.m_tBarWinMenuBottom);
            this.Controls.Add(this.m_tBarWinMenuTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_DocArmz";
            this.Text = "Doc. de Armazém";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_DocArmz_Closing);
            this.ResumeLayout(false);
        }

        private Resco.Controls.OutlookControls.OutlookShortcutBar m_shortCutBar_Rec;
        private System.Windows.Forms.ImageList m_Rec_ImageList;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuTop;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuBottom;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem1;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem2;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem3;
    }
}
