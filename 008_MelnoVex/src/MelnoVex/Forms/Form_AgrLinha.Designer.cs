namespace MelnoVex.Forms
{
    partial class Form_AgrLinha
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Resco.Controls.CommonControls.ToolbarItem toolbarItem1 = new Resco.Controls.CommonControls.ToolbarItem();
            Resco.Controls.CommonControls.ToolbarItem toolbarItem2 = new Resco.Controls.CommonControls.ToolbarItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_AgrLinha));
            Resco.Controls.CommonControls.ToolbarItem toolbarItem3 = new Resco.Controls.CommonControls.ToolbarItem();
            Resco.Controls.CommonControls.ToolbarItem toolbarItem4 = new Resco.Controls.CommonControls.ToolbarItem();
            Resco.Controls.CommonControls.ToolbarItem toolbarItem5 = new Resco.Controls.CommonControls.ToolbarItem();
            Resco.Controls.SmartGrid.Style style1 = new Resco.Controls.SmartGrid.Style();
            Resco.Controls.SmartGrid.Style style2 = new Resco.Controls.SmartGrid.Style();
            Resco.Controls.SmartGrid.Style style3 = new Resco.Controls.SmartGrid.Style();
            Resco.Controls.SmartGrid.Style style4 = new Resco.Controls.SmartGrid.Style();
            Resco.Controls.SmartGrid.Style style5 = new Resco.Controls.SmartGrid.Style();
            this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_tBarWinMenuBottom = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_GridCtxtMnu_Opc = new System.Windows.Forms.ContextMenu();
            this.m_cmnu_Apagar_Registo = new System.Windows.Forms.MenuItem();
            this.m_Panel_lbl = new System.Windows.Forms.Panel();
            this.m_lbl_valor = new System.Windows.Forms.Label();
            this.m_lbl_design = new System.Windows.Forms.Label();
            this.m_TIsg = new TI_PDA.TI_Grid.TI_SmartGrid();
            this.m_ToolTip = new Resco.Controls.OutlookControls.ToolTip();
            this.m_Panel_lbl.SuspendLayout();
            this.m_TIsg.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tBarWinMenuTop
            // 
            this.m_tBarWinMenuTop.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_tBarWinMenuTop.Dock = System.Windows.Forms.DockStyle.Top;
            toolbarItem1.BackColor = System.Drawing.Color.Black;
            toolbarItem1.CustomSize = new System.Drawing.Size(210, 20);
            toolbarItem1.Enabled = true;
            toolbarItem1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            toolbarItem1.ForeColor = System.Drawing.Color.White;
            toolbarItem1.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            toolbarItem1.Name = "m_tbItem_Title";
            toolbarItem1.Text = "Lotes";
            toolbarItem1.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            toolbarItem2.BackColor = System.Drawing.Color.Black;
            toolbarItem2.CustomSize = new System.Drawing.Size(0, 0);
            toolbarItem2.Enabled = true;
            toolbarItem2.ForeColor = System.Drawing.Color.White;
            toolbarItem2.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem2.ImageDefault")));
            toolbarItem2.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem2.ImagePressed")));
            toolbarItem2.Name = "m_tbItem_Close";
            toolbarItem2.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
            this.m_tBarWinMenuTop.Items.Add(toolbarItem1);
            this.m_tBarWinMenuTop.Items.Add(toolbarItem2);
            this.m_tBarWinMenuTop.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            this.m_tBarWinMenuTop.Location = new System.Drawing.Point(0, 0);
            this.m_tBarWinMenuTop.Name = "m_tBarWinMenuTop";
            this.m_tBarWinMenuTop.SelectedIndex = -1;
            this.m_tBarWinMenuTop.Size = new System.Drawing.Size(240, 29);
            this.m_tBarWinMenuTop.TabIndex = 26;
            this.m_tBarWinMenuTop.ItemEntered += new System.EventHandler(this.m_tBarWinMenuTop_ItemEntered);
            // 
            // m_tBarWinMenuBottom
            // 
            this.m_tBarWinMenuBottom.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuBottom.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarWinMenuBottom.BackgroundImage")));
            this.m_tBarWinMenuBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tBarWinMenuBottom.ForeColor = System.Drawing.SystemColors.HighlightText;
            toolbarItem3.BackColor = System.Drawing.Color.LightGray;
            toolbarItem3.CustomSize = new System.Drawing.Size(60, 25);
            toolbarItem3.Enabled = true;
            toolbarItem3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            toolbarItem3.BackColor = System.Drawing.Color.Transparent;
            toolbarItem3.ForeColor = System.Drawing.Color.White;
            toolbarItem3.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            toolbarItem3.Name = "m_tBarItem_OptionsMenu";
            toolbarItem3.Text = "Opções";
            toolbarItem3.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
            toolbarItem4.CustomSize = new System.Drawing.Size(48, 0);
            toolbarItem4.Enabled = true;
            toolbarItem4.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            toolbarItem4.Name = "m_tBarItem_Sep1";
            toolbarItem4.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Normal;
            toolbarItem5.AutoTransparent = true;
            toolbarItem5.CustomSize = new System.Drawing.Size(24, 24);
            toolbarItem5.Enabled = true;
            toolbarItem5.BackColor = System.Drawing.Color.Transparent;
            toolbarItem5.ImageAlignment = Resco.Controls.CommonControls.Alignment.BottomCenter;
            toolbarItem5.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem5.ImageDefault")));
            toolbarItem5.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem5.ImagePressed")));
            toolbarItem5.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            toolbarItem5.Name = "m_tBarItem_KeyBoard";
            toolbarItem5.StretchImage = true;
            toolbarItem5.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
            this.m_tBarWinMenuBottom.Items.Add(toolbarItem3);
            this.m_tBarWinMenuBottom.Items.Add(toolbarItem4);
            this.m_tBarWinMenuBottom.Items.Add(toolbarItem5);
            this.m_tBarWinMenuBottom.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            this.m_tBarWinMenuBottom.Location = new System.Drawing.Point(0, 295);
            this.m_tBarWinMenuBottom.Name = "m_tBarWinMenuBottom";
            this.m_tBarWinMenuBottom.SelectedIndex = -1;
            this.m_tBarWinMenuBottom.Size = new System.Drawing.Size(240, 25);
            this.m_tBarWinMenuBottom.TabIndex = 25;
            this.m_tBarWinMenuBottom.ItemEntered += new System.EventHandler(this.m_tBarWinMenuBottom_ItemEntered);
            // 
            // m_GridCtxtMnu_Opc
            // 
            this.m_GridCtxtMnu_Opc.MenuItems.Add(this.m_cmnu_Apagar_Registo);
            this.m_GridCtxtMnu_Opc.Popup += new System.EventHandler(this.m_GridContextMenu_Opcoes_Popup);
            // 
            // m_cmnu_Apagar_Registo
            // 
            this.m_cmnu_Apagar_Registo.Enabled = false;
            this.m_cmnu_Apagar_Registo.Text = "Anular Contagem";
            this.m_cmnu_Apagar_Registo.Click += new System.EventHandler(this.m_cmnu_Apagar_Registo_Click);
            // 
            // m_Panel_lbl
            // 
            this.m_Panel_lbl.BackColor = System.Drawing.Color.LightGray;
            this.m_Panel_lbl.Controls.Add(this.m_lbl_valor);
            this.m_Panel_lbl.Controls.Add(this.m_lbl_design);
            this.m_Panel_lbl.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_Panel_lbl.Location = new System.Drawing.Point(0, 29);
            this.m_Panel_lbl.Name = "m_Panel_lbl";
            this.m_Panel_lbl.Size = new System.Drawing.Size(240, 46);
            // 
            // m_lbl_valor
            // 
            this.m_lbl_valor.BackColor = System.Drawing.Color.LightGray;
            this.m_lbl_valor.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_lbl_valor.Location = new System.Drawing.Point(0, 20);
            this.m_lbl_valor.Name = "m_lbl_valor";
            this.m_lbl_valor.Size = new System.Drawing.Size(240, 22);
            this.m_lbl_valor.Text = "0,00€";
            this.m_lbl_valor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_lbl_design
            // 
            this.m_lbl_design.BackColor = System.Drawing.Color.LightGray;
            this.m_lbl_design.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_lbl_design.Location = new System.Drawing.Point(0, 0);
            this.m_lbl_design.Name = "m_lbl_design";
            this.m_lbl_design.Size = new System.Drawing.Size(240, 20);
            this.m_lbl_design.Text = "Codigo do Artigo";
            this.m_lbl_design.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_TIsg
            // 
            this.m_TIsg.BackColor = System.Drawing.Color.White;
            this.m_TIsg.BackgroundColor = System.Drawing.Color.LightGray;
            this.m_TIsg.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_TIsg.Controls.Add(this.m_ToolTip);
            this.m_TIsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TIsg.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.m_TIsg.FullRowSelect = true;
            this.m_TIsg.HeaderBackColor = System.Drawing.Color.FromArgb(201, 220, 233);
            this.m_TIsg.HeaderForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_TIsg.HeaderVistaStyle = true;
            this.m_TIsg.KeyNavigation = true;
            this.m_TIsg.Location = new System.Drawing.Point(0, 75);
            this.m_TIsg.Name = "m_TIsg";
            this.m_TIsg.RowHeight = 18;
            this.m_TIsg.RowMapping = null;
            this.m_TIsg.ScrollHeight = 0;
            this.m_TIsg.ScrollWidth = -1;
            this.m_TIsg.ShowToolTips = true;
            this.m_TIsg.Size = new System.Drawing.Size(240, 220);
            style1.BackColor = System.Drawing.SystemColors.ScrollBar;
            style1.ForeColor = System.Drawing.Color.White;
            style1.Name = "Header";
            style1.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            style2.BackColor = System.Drawing.Color.Silver;
            style2.FormatString = "{0:0.000}";
            style2.Name = "Double";
            style2.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleRight;
            style3.BackColor = System.Drawing.Color.Silver;
            style3.ForeColor = System.Drawing.Color.Red;
            style3.FormatString = "{0:0.000}";
            style3.Name = "Double_neg";
            style3.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleRight;
            style4.BackColor = System.Drawing.Color.Silver;
            style4.Name = "Data";
            style4.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleLeft;
            style5.BackColor = System.Drawing.Color.Silver;
            style5.Name = "Int";
            style5.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleRight;
            this.m_TIsg.Styles.Add(style1);
            this.m_TIsg.Styles.Add(style2);
            this.m_TIsg.Styles.Add(style3);
            this.m_TIsg.Styles.Add(style4);
            this.m_TIsg.Styles.Add(style5);
            this.m_TIsg.TabIndex = 24;
            this.m_TIsg.TouchScrolling = true;
            this.m_TIsg.TextBoxEdit += new Resco.Controls.SmartGrid.TextBoxEditHandler(this.m_TIsg_TextBoxEdit);
            this.m_TIsg.SelectionChanging += new Resco.Controls.SmartGrid.SelectionChangingHandler(this.m_TIsg_SelectionChanging);
            // 
            // m_ToolTip
            // 
            this.m_ToolTip.ForeColor = System.Drawing.SystemColors.InfoText;
            this.m_ToolTip.Location = new System.Drawing.Point(44, 149);
            this.m_ToolTip.Name = "m_ToolTip";
            this.m_ToolTip.Size = new System.Drawing.Size(152, 23);
            this.m_ToolTip.TabIndex = 27;
            this.m_ToolTip.Visible = false;
            // 
            // Form_AgrLinha
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_TIsg);
            this.Controls.Add(this.m_Panel_lbl);
            this.Controls.Add(this.m_tBarWinMenuTop);
            this.Controls.Add(this.m_tBarWinMenuBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_AgrLinha";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form_GridLotes_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_GridLotes_Closing);
            this.m_Panel_lbl.ResumeLayout(false);
            this.m_TIsg.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuTop;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuBottom;
        private TI_PDA.TI_Grid.TI_SmartGrid m_TIsg;
        private System.Windows.Forms.ContextMenu m_GridCtxtMnu_Opc;
        private System.Windows.Forms.MenuItem m_cmnu_Apagar_Registo;
        private System.Windows.Forms.Panel m_Panel_lbl;
        private System.Windows.Forms.Label m_lbl_valor;
        private System.Windows.Forms.Label m_lbl_design;
        private Resco.Controls.OutlookControls.ToolTip m_ToolTip;
    }
}
