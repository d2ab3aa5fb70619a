namespace TaltaNor.Forms
{
    partial class Form_InfoDB
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_InfoDB));
            this.toolbarItem1 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem2 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem3 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem4 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem5 = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_tBarWinMenuBottom = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_dtV = new Resco.Controls.DetailView.DetailView();
            this.m_sep1 = new Resco.Controls.DetailView.Item();
            this.m_tB_Doc = new Resco.Controls.DetailView.Item();
            this.m_sep2 = new Resco.Controls.DetailView.Item();
            this.m_tB_Art = new Resco.Controls.DetailView.Item();
            this.m_tB_UnL = new Resco.Controls.DetailView.Item();
            this.m_sep3 = new Resco.Controls.DetailView.Item();
            this.m_tB_Rec = new Resco.Controls.DetailView.Item();
            this.m_tB_RecDtlh = new Resco.Controls.DetailView.Item();
            this.m_sep4 = new Resco.Controls.DetailView.Item();
            this.SuspendLayout();
            // 
            // toolbarItem1
            // 
            this.toolbarItem1.BackColor = System.Drawing.Color.Black;
            this.toolbarItem1.CustomSize = new System.Drawing.Size(210, 20);
            this.toolbarItem1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.toolbarItem1.ForeColor = System.Drawing.Color.White;
            this.toolbarItem1.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.FixedSize;
            this.toolbarItem1.Name = "m_tbItem_Title";
            this.toolbarItem1.Text = "Info. Dados Tabelas";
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
            this.toolbarItem2.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightOnly;
            // 
            // toolbarItem3
            // 
            this.toolbarItem3.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem3.CustomSize = new System.Drawing.Size(60, 25);
            this.toolbarItem3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem3.ForeColor = System.Drawing.Color.White;
            this.toolbarItem3.ImageAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.toolbarItem3.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem3.ImagePressed")));
            this.toolbarItem3.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.FixedSize;
            this.toolbarItem3.Name = "m_tBarItem_Back";
            this.toolbarItem3.Text = "Voltar";
            this.toolbarItem3.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightOnly;
            // 
            // toolbarItem4
            // 
            this.toolbarItem4.CustomSize = new System.Drawing.Size(48, 0);
            this.toolbarItem4.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.FixedSize;
            this.toolbarItem4.Name = "m_tBarItemSep1";
            this.toolbarItem4.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Normal;
            // 
            // toolbarItem5
            // 
            this.toolbarItem5.AutoTransparent = true;
            this.toolbarItem5.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem5.CustomSize = new System.Drawing.Size(24, 24);
            this.toolbarItem5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem5.ForeColor = System.Drawing.Color.White;
            this.toolbarItem5.ImageAlignment = Resco.Controls.CommonControls.Alignment.BottomCenter;
            this.toolbarItem5.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem5.ImageDefault")));
            this.toolbarItem5.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem5.ImagePressed")));
            this.toolbarItem5.Name = "m_tBarItem_KeyBoard";
            this.toolbarItem5.StretchImage = true;
            this.toolbarItem5.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightOnly;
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
            this.m_tBarWinMenuTop.TabIndex = 16;
            this.m_tBarWinMenuTop.ItemEntered += new System.EventHandler(this.m_tBarWinMenuTop_ItemEntered);
            // 
            // m_tBarWinMenuBottom
            // 
            this.m_tBarWinMenuBottom.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuBottom.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarWinMenuBottom.BackgroundImage")));
            this.m_tBarWinMenuBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tBarWinMenuBottom.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem3);
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem4);
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem5);
            this.m_tBarWinMenuBottom.ItemsAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.m_tBarWinMenuBottom.Location = new System.Drawing.Point(0, 295);
            this.m_tBarWinMenuBottom.Name = "m_tBarWinMenuBottom";
            this.m_tBarWinMenuBottom.SelectedIndex = -1;
            this.m_tBarWinMenuBottom.Size = new System.Drawing.Size(240, 25);
            this.m_tBarWinMenuBottom.TabIndex = 18;
            this.m_tBarWinMenuBottom.ItemEntered += new System.EventHandler(this.m_tBarWinMenuBottom_ItemEntered);
            // 
            // m_dtV
            // 
            this.m_dtV.BackColor = System.Drawing.Color.LightGray;
            this.m_dtV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dtV.Items.Add(this.m_sep1);
            this.m_dtV.Items.Add(this.m_tB_Doc);
            this.m_dtV.Items.Add(this.m_sep2);
            this.m_dtV.Items.Add(this.m_tB_Art);
            this.m_dtV.Items.Add(this.m_tB_UnL);
            this.m_dtV.Items.Add(this.m_sep3);
            this.m_dtV.Items.Add(this.m_tB_Rec);
            this.m_dtV.Items.Add(this.m_tB_RecDtlh);
            this.m_dtV.Items.Add(this.m_sep4);
            this.m_dtV.Location = new System.Drawing.Point(0, 29);
            this.m_dtV.Name = "m_dtV";
            this.m_dtV.Size = new System.Drawing.Size(240, 266);
            this.m_dtV.TabIndex = 19;
            // 
            // m_sep1
            // 
            this.m_sep1.Height = 20;
            this.m_sep1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_sep1.LabelWidth = 130;
            this.m_sep1.Name = "m_sep1";
            this.m_sep1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_Doc
            // 
            this.m_tB_Doc.Label = "Tabela de Documentos:";
            this.m_tB_Doc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_Doc.LabelWidth = 130;
            this.m_tB_Doc.Name = "m_tB_Doc";
            this.m_tB_Doc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_sep2
            // 
            this.m_sep2.Height = 20;
            this.m_sep2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep2.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_sep2.LabelWidth = 130;
            this.m_sep2.Name = "m_sep2";
            this.m_sep2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_Art
            // 
            this.m_tB_Art.Label = "Tabela de Artigos:";
            this.m_tB_Art.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_Art.LabelWidth = 130;
            this.m_tB_Art.Name = "m_tB_Art";
            this.m_tB_Art.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_UnL
            // 
            this.m_tB_UnL.Label = "Tabela de UnL:";
            this.m_tB_UnL.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_UnL.LabelWidth = 130;
            this.m_tB_UnL.Name = "m_tB_UnL";
            this.m_tB_UnL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_sep3
            // 
            this.m_sep3.Height = 20;
            this.m_sep3.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep3.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_sep3.LabelWidth = 130;
            this.m_sep3.Name = "m_sep3";
            this.m_sep3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_Rec
            // 
            this.m_tB_Rec.Label = "Tabela de Recolha:";
            this.m_tB_Rec.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_Rec.LabelWidth = 130;
            this.m_tB_Rec.Name = "m_tB_Rec";
            this.m_tB_Rec.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_tB_RecDtlh
            // 
            this.m_tB_RecDtlh.Label = "Tabela de Detalhe Rec.:";
            this.m_tB_RecDtlh.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_tB_RecDtlh.LabelWidth = 130;
            this.m_tB_RecDtlh.Name = "m_tB_RecDtlh";
            this.m_tB_RecDtlh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_sep4
            // 
            this.m_sep4.Height = 20;
            this.m_sep4.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep4.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_sep4.LabelWidth = 130;
            this.m_sep4.Name = "m_sep4";
            this.m_sep4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Form_InfoDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_dtV);
            this.Controls.Add(this.m_tBarWinMenuBottom);
            this.Controls.Add(this.m_tBarWinMenuTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_InfoDB";
            this.Text = "Informação";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_InfoDB_Closing);
            this.ResumeLayout(false);

        }

        #endregion

        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuTop;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuBottom;
        private Resco.Controls.DetailView.DetailView m_dtV;
        private Resco.Controls.DetailView.Item m_sep1;
        private Resco.Controls.DetailView.Item m_tB_Doc;
        private Resco.Controls.DetailView.Item m_sep2;
        private Resco.Controls.DetailView.Item m_tB_Art;
        private Resco.Controls.DetailView.Item m_tB_UnL;
        private Resco.Controls.DetailView.Item m_sep3;
        private Resco.Controls.DetailView.Item m_tB_Rec;
        private Resco.Controls.DetailView.Item m_tB_RecDtlh;
        private Resco.Controls.DetailView.Item m_sep4;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem1;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem2;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem3;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem4;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem5;
    }
}
