namespace DraneTia.Forms
{
    partial class Form_BD
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            Resco.Controls.OutlookControls.Group group1 = new Resco.Controls.OutlookControls.Group();
            Resco.Controls.OutlookControls.Shortcut shortcut1 = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Group group2 = new Resco.Controls.OutlookControls.Group();
            Resco.Controls.OutlookControls.Shortcut shortcut2 = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcut3 = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcut4 = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcut5 = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcut6 = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcut7 = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcut8 = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcut9 = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcut10 = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcut11 = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcut12 = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcut13 = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcut14 = new Resco.Controls.OutlookControls.Shortcut();
            Resco.Controls.OutlookControls.Shortcut shortcut15 = new Resco.Controls.OutlookControls.Shortcut();
            this.imageList = new System.Windows.Forms.ImageList();
            this.m_SCutBar_BD = new Resco.Controls.OutlookControls.OutlookShortcutBar();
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
            // m_SCutBar_BD
            // 
            this.m_SCutBar_BD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_SCutBar_BD.GroupHeight = 35;
            group1.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.White, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.LightGray, 50, 50, Resco.Controls.OutlookControls.FillDirection.Vertical);
            group1.Name = "m_grp_gest";
            group1.SelShortcutsBackColor = System.Drawing.Color.SandyBrown;
            shortcut1.AutoTransparent = true;
            shortcut1.ImageIndex = 3;
            shortcut1.Name = "m_shortcut_Info";
            shortcut1.Text = "Informação";
            group1.Shortcuts.Add(shortcut1);
            group1.ShortcutsBackColor = System.Drawing.Color.Transparent;
            group1.ShortcutsImageList = this.imageList;
            group1.ShortcutsWidth = 119;
            group1.Text = "Gerir";
            group1.UseGradient = true;
            group2.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.White, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.LightGray, 50, 50, Resco.Controls.OutlookControls.FillDirection.Vertical);
            group2.Name = "m_grp_Limp";
            group2.SelShortcutsBackColor = System.Drawing.Color.SandyBrown;
            shortcut2.AutoTransparent = true;
            shortcut2.ImageIndex = 2;
            shortcut2.Name = "m_shortcut_MatDscnt";
            shortcut2.Text = "Matriz Desc. Cli/Art";
            shortcut3.AutoTransparent = true;
            shortcut3.ImageIndex = 2;
            shortcut3.Name = "m_shortcut_NegccArtCli";
            shortcut3.Text = "Negcc. Cli/Art";
            shortcut4.AutoTransparent = true;
            shortcut4.ImageIndex = 2;
            shortcut4.Name = "m_shortcut_CC";
            shortcut4.Text = "C.Corrente";
            shortcut5.AutoTransparent = true;
            shortcut5.ImageIndex = 2;
            shortcut5.Name = "m_shortcut_ArtGroup";
            shortcut5.Text = "Grupo Artigos";
            shortcut6.AutoTransparent = true;
            shortcut6.ImageIndex = 2;
            shortcut6.Name = "m_shortcut_RemoteQry";
            shortcut6.Text = "Consultas Online";
            shortcut7.AutoTransparent = true;
            shortcut7.ImageIndex = 2;
            shortcut7.Name = "m_shortcut_SituacaoCli";
            shortcut7.Text = "Situação Cli.";
            shortcut8.AutoTransparent = true;
            shortcut8.ImageIndex = 2;
            shortcut8.Name = "m_shortcut_AltAddrssCli";
            shortcut8.Text = "Morada Alt. Cli.";
            shortcut9.AutoTransparent = true;
            shortcut9.ImageIndex = 2;
            shortcut9.Name = "m_shortcut_CDU";
            shortcut9.Text = "CDU";
            shortcut10.AutoTransparent = true;
            shortcut10.ImageIndex = 2;
            shortcut10.Name = "m_shortcut_CLista";
            shortcut10.Text = "C.Lista";
            shortcut11.AutoTransparent = true;
            shortcut11.ImageIndex = 2;
            shortcut11.Name = "m_shortcut_MPagamento";
            shortcut11.Text = "P.Pagamento";
            shortcut12.AutoTransparent = true;
            shortcut12.ImageIndex = 2;
            shortcut12.Name = "m_shortcut_CPagamento";
            shortcut12.Text = "C.Pagamento";
            shortcut13.AutoTransparent = true;
            shortcut13.ImageIndex = 2;
            shortcut13.Name = "m_shortcut_MExpedicao";
            shortcut13.Text = "M.Expedição";
            shortcut14.AutoTransparent = true;
            shortcut14.ImageIndex = 2;
            shortcut14.Name = "m_shortcut_Terceiros";
            shortcut14.Text = "Terceiros";
            shortcut15.AutoTransparent = true;
            shortcut15.ImageIndex = 2;
            shortcut15.Name = "m_shortcut_Artigos";
            shortcut15.Text = "Artigos";
            group2.Shortcuts.Add(shortcut2);
            group2.Shortcuts.Add(shortcut3);
            group2.Shortcuts.Add(shortcut4);
            group2.Shortcuts.Add(shortcut5);
            group2.Shortcuts.Add(shortcut6);
            group2.Shortcuts.Add(shortcut7);
            group2.Shortcuts.Add(shortcut8);
            group2.Shortcuts.Add(shortcut9);
            group2.Shortcuts.Add(shortcut10);
            group2.Shortcuts.Add(shortcut11);
            group2.Shortcuts.Add(shortcut12);
            group2.Shortcuts.Add(shortcut13);
            group2.Shortcuts.Add(shortcut14);
            group2.Shortcuts.Add(shortcut15);
            group2.ShortcutsBackColor = System.Drawing.Color.Transparent;
            group2.ShortcutsImageList = this.imageList;
            group2.ShortcutsWidth = 119;
            group2.Text = "Limpar Tabelas";
            group2.UseGradient = true;
            this.m_SCutBar_BD.Groups.Add(group1);
            this.m_SCutBar_BD.Groups.Add(group2);
            this.m_SCutBar_BD.GroupsBackColor = System.Drawing.Color.Black;
            this.m_SCutBar_BD.GroupsFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_SCutBar_BD.GroupsForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_SCutBar_BD.Location = new System.Drawing.Point(0, 0);
            this.m_SCutBar_BD.Name = "m_SCutBar_BD";
            this.m_SCutBar_BD.SelGroupsBackColor = System.Drawing.Color.DarkOrange;
            this.m_SCutBar_BD.Size = new System.Drawing.Size(240, 320);
            this.m_SCutBar_BD.TabIndex = 0;
            this.m_SCutBar_BD.TouchSensitivity = 0;
            this.m_SCutBar_BD.UseVistaStyle = true;
            this.m_SCutBar_BD.ShortcutEntered += new Resco.Controls.OutlookControls.SelectedIndexChangedEventHandler(this.m_OSBar_BD_ShortcutEntered);
            // 
            // Form_BD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_SCutBar_BD);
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

        private Resco.Controls.OutlookControls.OutlookShortcutBar m_SCutBar_BD;
        private System.Windows.Forms.ImageList imageList;



    }
}
