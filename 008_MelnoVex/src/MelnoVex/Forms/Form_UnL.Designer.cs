namespace MelnoVex.Forms
{
    partial class Form_UnL
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuTop;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuBottom;

        private Resco.Controls.CommonControls.ToolbarItem toolbarItem13;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem14;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem15;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem16;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem17;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem18;
        private Resco.Controls.DetailView.DetailView m_dtV;
        private Resco.Controls.DetailView.Item m_sep1;
        private Resco.Controls.DetailView.ItemTextBox m_tBox_UnL;
        private Resco.Controls.DetailView.ItemTextBox m_tBox_codP;
        private Resco.Controls.DetailView.ItemTextBox m_tBox_EmbUnid;
        private Resco.Controls.DetailView.Item m_sep2;
        private Resco.Controls.DetailView.ItemTextBox m_tBox_NrEmbCpl;
        private Resco.Controls.DetailView.ItemTextBox m_tBox_NrUnid;
        private Resco.Controls.DetailView.ItemTextBox m_tBox_TotUnid;
        private Resco.Controls.DetailView.Item m_sep3;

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
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_UnL));
            this.toolbarItem13 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem14 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem15 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem16 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem17 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem18 = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_tBarWinMenuBottom = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_dtV = new Resco.Controls.DetailView.DetailView();
            this.m_sep1 = new Resco.Controls.DetailView.Item();
            this.m_tBox_UnL = new Resco.Controls.DetailView.ItemTextBox();
            this.m_tBox_codP = new Resco.Controls.DetailView.ItemTextBox();
            this.m_tBox_EmbUnid = new Resco.Controls.DetailView.ItemTextBox();
            this.m_sep2 = new Resco.Controls.DetailView.Item();
            this.m_tBox_NrEmbCpl = new Resco.Controls.DetailView.ItemTextBox();
            this.m_tBox_NrUnid = new Resco.Controls.DetailView.ItemTextBox();
            this.m_tBox_TotUnid = new Resco.Controls.DetailView.ItemTextBox();
            this.m_sep3 = new Resco.Controls.DetailView.Item();
            this.SuspendLayout();
            // 
            // toolbarItem13
            // 
            this.toolbarItem13.BackColor = System.Drawing.Color.Black;
            this.toolbarItem13.CustomSize = new System.Drawing.Size(210, 20);
            this.toolbarItem13.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.toolbarItem13.ForeColor = System.Drawing.Color.White;
            this.toolbarItem13.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.FixedToolbarItem;
            this.toolbarItem13.Name = "m_tbItem_Title";
            this.toolbarItem13.Text = "Unidades Logísticas";
            this.toolbarItem13.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            // 
            // toolbarItem14
            // 
            this.toolbarItem14.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem14.CustomSize = new System.Drawing.Size(75, 25);
            this.toolbarItem14.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem14.ForeColor = System.Drawing.Color.White;
            this.toolbarItem14.ImageAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.toolbarItem14.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem14.ImagePressed")));
            this.toolbarItem14.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.FixedToolbarItem;
            this.toolbarItem14.Name = "m_tBarItem_AddQtd";
            this.toolbarItem14.Text = "Confirmar";
            this.toolbarItem14.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Default;
            // 
            // toolbarItem15
            // 
            this.toolbarItem15.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem15.CustomSize = new System.Drawing.Size(33, 0);
            this.toolbarItem15.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.FixedToolbarItem;
            this.toolbarItem15.Name = "m_tBarItem_Separator1";
            this.toolbarItem15.TextAlignment = Resco.Controls.CommonControls.Alignment.BottomCenter;
            this.toolbarItem15.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Press;
            // 
            // toolbarItem16
            // 
            this.toolbarItem16.AutoTransparent = true;
            this.toolbarItem16.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem16.CustomSize = new System.Drawing.Size(24, 24);
            this.toolbarItem16.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem16.ImageAlignment = Resco.Controls.CommonControls.Alignment.TopCenter;
            this.toolbarItem16.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem16.ImageDefault")));
            this.toolbarItem16.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem16.ImagePressed")));
            this.toolbarItem16.Name = "m_tBarItem_KeyBoard";
            this.toolbarItem16.StretchImage = true;
            this.toolbarItem16.TextAlignment = Resco.Controls.CommonControls.Alignment.BottomCenter;
            this.toolbarItem16.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Default;
            // 
            // toolbarItem17
            // 
            this.toolbarItem17.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem17.CustomSize = new System.Drawing.Size(45, 0);
            this.toolbarItem17.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.FixedToolbarItem;
            this.toolbarItem17.Name = "m_tBarItem_Separator2";
            this.toolbarItem17.TextAlignment = Resco.Controls.CommonControls.Alignment.BottomCenter;
            this.toolbarItem17.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Press;
            // 
            // toolbarItem18
            // 
            this.toolbarItem18.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem18.CustomSize = new System.Drawing.Size(55, 25);
            this.toolbarItem18.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem18.ForeColor = System.Drawing.Color.White;
            this.toolbarItem18.ImageAlignment = Resco.Controls.CommonControls.Alignment.TopRight;
            this.toolbarItem18.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem18.ImagePressed")));
            this.toolbarItem18.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.FixedToolbarItem;
            this.toolbarItem18.Name = "m_tBarItem_Cancel";
            this.toolbarItem18.Text = "Cancelar";
            this.toolbarItem18.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Default;
            // 
            // m_tBarWinMenuTop
            // 
            this.m_tBarWinMenuTop.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_tBarWinMenuTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tBarWinMenuTop.Items.Add(this.toolbarItem13);
            this.m_tBarWinMenuTop.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            this.m_tBarWinMenuTop.Location = new System.Drawing.Point(0, 0);
            this.m_tBarWinMenuTop.Name = "m_tBarWinMenuTop";
            this.m_tBarWinMenuTop.SelectedIndex = -1;
            this.m_tBarWinMenuTop.Size = new System.Drawing.Size(240, 29);
            this.m_tBarWinMenuTop.TabIndex = 21;
            // 
            // m_tBarWinMenuBottom
            // 
            this.m_tBarWinMenuBottom.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuBottom.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarWinMenuBottom.BackgroundImage")));
            this.m_tBarWinMenuBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tBarWinMenuBottom.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem14);
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem15);
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem16);
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem17);
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem18);
            this.m_tBarWinMenuBottom.ItemsAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.m_tBarWinMenuBottom.Location = new System.Drawing.Point(0, 295);
            this.m_tBarWinMenuBottom.Name = "m_tBarWinMenuBottom";
            this.m_tBarWinMenuBottom.SelectedIndex = -1;
            this.m_tBarWinMenuBottom.Size = new System.Drawing.Size(240, 25);
            this.m_tBarWinMenuBottom.TabIndex = 22;
            this.m_tBarWinMenuBottom.ItemEntered += new System.EventHandler(this.m_tBarWinMenuBottom_ItemEntered);
            // 
            // m_dtV
            // 
            this.m_dtV.BackColor = System.Drawing.Color.LightGray;
            this.m_dtV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dtV.Items.Add(this.m_sep1);
            this.m_dtV.Items.Add(this.m_tBox_UnL);
            this.m_dtV.Items.Add(this.m_tBox_codP);
            this.m_dtV.Items.Add(this.m_tBox_EmbUnid);
            this.m_dtV.Items.Add(this.m_sep2);
            this.m_dtV.Items.Add(this.m_tBox_NrEmbCpl);
            this.m_dtV.Items.Add(this.m_tBox_NrUnid);
            this.m_dtV.Items.Add(this.m_tBox_TotUnid);
            this.m_dtV.Items.Add(this.m_sep3);
            this.m_dtV.LabelWidth = 30;
            this.m_dtV.Location = new System.Drawing.Point(0, 29);
            this.m_dtV.Name = "m_dtV";
            this.m_dtV.ScrollbarWidth = 0;
            this.m_dtV.Size = new System.Drawing.Size(240, 266);
            this.m_dtV.TabIndex = 23;
            this.m_dtV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_dtV_KeyPress);
            this.m_dtV.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_dtV_KeyUp);
            // 
            // m_sep1
            // 
            this.m_sep1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep1.Name = "m_sep1";
            // 
            // m_tBox_UnL
            // 
            this.m_tBox_UnL.AutoHeight = true;
            this.m_tBox_UnL.Height = 20;
            this.m_tBox_UnL.Label = "Unidade Logística";
            this.m_tBox_UnL.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tBox_UnL.LabelWidth = 95;
            this.m_tBox_UnL.Name = "m_tBox_UnL";
            this.m_tBox_UnL.ReadOnly = true;
            this.m_tBox_UnL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_tBox_UnL.WordWrap = true;
            // 
            // m_tBox_codP
            // 
            this.m_tBox_codP.AutoHeight = true;
            this.m_tBox_codP.Height = 20;
            this.m_tBox_codP.Label = "Código Principal";
            this.m_tBox_codP.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tBox_codP.LabelWidth = 95;
            this.m_tBox_codP.Name = "m_tBox_codP";
            this.m_tBox_codP.ReadOnly = true;
            this.m_tBox_codP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_tBox_codP.WordWrap = true;
            // 
            // m_tBox_EmbUnid
            // 
            this.m_tBox_EmbUnid.AutoHeight = true;
            this.m_tBox_EmbUnid.Height = 20;
            this.m_tBox_EmbUnid.Label = "Embalagens de(unidades):";
            this.m_tBox_EmbUnid.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tBox_EmbUnid.LabelWidth = 135;
            this.m_tBox_EmbUnid.Name = "m_tBox_EmbUnid";
            this.m_tBox_EmbUnid.ReadOnly = true;
            this.m_tBox_EmbUnid.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_tBox_EmbUnid.WordWrap = true;
            // 
            // m_sep2
            // 
            this.m_sep2.Height = 30;
            this.m_sep2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep2.Name = "m_sep2";
            // 
            // m_tBox_NrEmbCpl
            // 
            this.m_tBox_NrEmbCpl.AutoHeight = true;
            this.m_tBox_NrEmbCpl.Height = 20;
            this.m_tBox_NrEmbCpl.Label = "Embalagens Completas:";
            this.m_tBox_NrEmbCpl.LabelWidth = 138;
            this.m_tBox_NrEmbCpl.Name = "m_tBox_NrEmbCpl";
            this.m_tBox_NrEmbCpl.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_tBox_NrEmbCpl.WordWrap = true;
            // 
            // m_tBox_NrUnid
            // 
            this.m_tBox_NrUnid.AutoHeight = true;
            this.m_tBox_NrUnid.Height = 20;
            this.m_tBox_NrUnid.Label = "Unidades Adicionais:";
            this.m_tBox_NrUnid.LabelWidth = 138;
            this.m_tBox_NrUnid.Name = "m_tBox_NrUnid";
            this.m_tBox_NrUnid.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_tBox_NrUnid.WordWrap = true;
            // 
            // m_tBox_TotUnid
            // 
            this.m_tBox_TotUnid.AutoHeight = true;
            this.m_tBox_TotUnid.Height = 20;
            this.m_tBox_TotUnid.Label = "Total Unidades Recolhidas:";
            this.m_tBox_TotUnid.LabelWidth = 138;
            this.m_tBox_TotUnid.Name = "m_tBox_TotUnid";
            this.m_tBox_TotUnid.ReadOnly = true;
            this.m_tBox_TotUnid.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_tBox_TotUnid.WordWrap = true;
            // 
            // m_sep3
            // 
            this.m_sep3.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep3.Name = "m_sep3";
            // 
            // Form_UnL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_dtV);
            this.Controls.Add(this.m_tBarWinMenuTop);
            this.Controls.Add(this.m_tBarWinMenuBottom);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_UnL";
            this.Text = "Unidades Logísticas";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }
    }
}
