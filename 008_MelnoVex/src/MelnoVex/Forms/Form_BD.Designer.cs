namespace MelnoVex.Forms
{
    partial class Form_BD
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_BD));
            Resco.Controls.OutlookControls.Group m_grp_gest = new Resco.Controls.OutlookControls.Group();
            Resco.Controls.OutlookControls.Shortcut m_shortcut_Criar = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut m_shortcut_Destruir = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut m_shortcut_Info = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Group m_grp_Limp = new Resco.Controls.OutlookControls.Group();
            Resco.Controls.OutlookControls.Shortcut m_shcut_Artigos = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut m_shcut_Inv = new Resco.Controls.OutlookControls.Shortcut();
            this.imageList = new System.Windows.Forms.ImageList();
            this.m_shortCutBar_BD = new Resco.Controls.OutlookControls.OutlookShortcutBar();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageSize = new System.Drawing.Size(48, 48);
            this.imageList.Images.Clear();
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            this.imageList.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
            // 
            // m_shortCutBar_BD
            // 
            this.m_shortCutBar_BD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_shortCutBar_BD.GroupHeight = 35;
            m_grp_gest.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.Vertical);
            m_grp_gest.Name = "m_grp_gest";
            m_grp_gest.SelShortcutsBackColor = System.Drawing.Color.SandyBrown;
            m_shortcut_Criar.AutoTransparent = true;
            m_shortcut_Criar.ImageIndex = 0;
            m_shortcut_Criar.Name = "m_shortcut_Criar";
            m_shortcut_Criar.Text = "Criar";
            m_shortcut_Destruir.AutoTransparent = true;
            m_shortcut_Destruir.ImageIndex = 1;
            m_shortcut_Destruir.Name = "m_shortcut_Destruir";
            m_shortcut_Destruir.Text = "Destruir";
            m_shortcut_Info.AutoTransparent = true;
            m_shortcut_Info.ImageIndex = 3;
            m_shortcut_Info.Name = "m_shortcut_Info";
            m_shortcut_Info.Text = "Informação";
            m_grp_gest.Shortcuts.Add(m_shortcut_Criar);
            m_grp_gest.Shortcuts.Add(m_shortcut_Destruir);
            m_grp_gest.Shortcuts.Add(m_shortcut_Info);
            m_grp_gest.ShortcutsBackColor = System.Drawing.Color.LightGray;
            m_grp_gest.ShortcutsFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            m_grp_gest.ShortcutsImageList = this.imageList;
            m_grp_gest.ShortcutsWidth = 119;
            m_grp_gest.Text = "Gerir";
            m_grp_gest.UseGradient = true;
            m_grp_Limp.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.Vertical);
            m_grp_Limp.Name = "m_grp_Limp";
            m_grp_Limp.SelShortcutsBackColor = System.Drawing.Color.SandyBrown;
            m_shcut_Artigos.AutoTransparent = true;
            m_shcut_Artigos.ImageIndex = 2;
            m_shcut_Artigos.Name = "m_shcut_Artigos";
            m_shcut_Artigos.Text = "Tabela  Artigos";
            m_shcut_Inv.AutoTransparent = true;
            m_shcut_Inv.ImageIndex = 2;
            m_shcut_Inv.Name = "m_shcut_Inv";
            m_shcut_Inv.Text = "Tabela Inventários";
            m_grp_Limp.Shortcuts.Add(m_shcut_Artigos);
            m_grp_Limp.Shortcuts.Add(m_shcut_Inv);
            m_grp_Limp.ShortcutsBackColor = System.Drawing.Color.LightGray;
            m_grp_Limp.ShortcutsFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            m_grp_Limp.ShortcutsImageList = this.imageList;
            m_grp_Limp.ShortcutsWidth = 119;
            m_grp_Limp.Text = "Limpar Tabelas";
            m_grp_Limp.UseGradient = true;
            this.m_shortCutBar_BD.Groups.Add(m_grp_gest);
            this.m_shortCutBar_BD.Groups.Add(m_grp_Limp);
            this.m_shortCutBar_BD.GroupsBackColor = System.Drawing.SystemColors.Desktop;
            this.m_shortCutBar_BD.GroupsFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.m_shortCutBar_BD.GroupsForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_shortCutBar_BD.Location = new System.Drawing.Point(0, 0);
            this.m_shortCutBar_BD.Name = "m_shortCutBar_BD";
            this.m_shortCutBar_BD.SelGroupsBackColor = System.Drawing.Color.DarkOrange;
            this.m_shortCutBar_BD.Size = new System.Drawing.Size(240, 320);
            this.m_shortCutBar_BD.TabIndex = 0;
            this.m_shortCutBar_BD.Text = "outlookShortcutBar1";
            this.m_shortCutBar_BD.TouchScrolling = false;
            this.m_shortCutBar_BD.TouchSensitivity = 0;
            this.m_shortCutBar_BD.UseVistaStyle = true;
            this.m_shortCutBar_BD.ShortcutEntered += new Resco.Controls.OutlookControls.SelectedIndexChangedEventHandler(this.m_OSBar_BD_ShortcutEntered);
            // 
            // Form_BD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_shortCutBar_BD);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_BD";
            this.Text = "Gestão B.D.";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form_BD_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_BD_Closing);
            this.ResumeLayout(false);

        }

        #endregion

        private Resco.Controls.OutlookControls.OutlookShortcutBar m_shortCutBar_BD;
        private System.Windows.Forms.ImageList imageList;
    }
}
