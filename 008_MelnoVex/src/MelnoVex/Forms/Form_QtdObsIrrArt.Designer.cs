namespace MelnoVex.Forms
{
    partial class Form_QtdObsIrrArt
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_QtdObsIrrArt));
            this.toolbarItem1 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem2 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem3 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem4 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem5 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem6 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem7 = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_tBarWinMenuBottom = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_dtV = new Resco.Controls.DetailView.DetailView();
            this.m_sep1 = new Resco.Controls.DetailView.Item();
            this.m_tBox_Qtd = new Resco.Controls.DetailView.ItemTextBox();
            this.m_sep2 = new Resco.Controls.DetailView.Item();
            this.m_tBox_Obs = new Resco.Controls.DetailView.ItemTextBox();
            this.m_sep3 = new Resco.Controls.DetailView.Item();
            this.SuspendLayout();
            // 
            // toolbarItem1
            // 
            this.toolbarItem1.BackColor = System.Drawing.Color.Black;
            this.toolbarItem1.CustomSize = new System.Drawing.Size(210, 20);
            this.toolbarItem1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.toolbarItem1.ForeColor = System.Drawing.Color.White;
            this.toolbarItem1.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem1.Name = "m_tbItem_Title";
            this.toolbarItem1.Text = "Obs Lançamento";
            this.toolbarItem1.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleRight;
            // 
            // toolbarItem2
            // 
            this.toolbarItem2.BackColor = System.Drawing.Color.Black;
            this.toolbarItem2.CustomSize = new System.Drawing.Size(0, 0);
            this.toolbarItem2.ForeColor = System.Drawing.Color.White;
            this.toolbarItem2.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem2.ImageDefault")));
            this.toolbarItem2.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem2.ImagePressed")));
            this.toolbarItem2.Name = "m_tbItem_Close";
            this.toolbarItem2.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Button;
            // 
            // toolbarItem3
            // 
            this.toolbarItem3.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem3.CustomSize = new System.Drawing.Size(75, 25);
            this.toolbarItem3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem3.ForeColor = System.Drawing.Color.White;
            this.toolbarItem3.ImageAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.toolbarItem3.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem3.ImagePressed")));
            this.toolbarItem3.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem3.Name = "m_tBarItem_AddQtd";
            this.toolbarItem3.Text = "Confirmar";
            this.toolbarItem3.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Button;
            // 
            // toolbarItem4
            // 
            this.toolbarItem4.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem4.CustomSize = new System.Drawing.Size(33, 0);
            this.toolbarItem4.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem4.Name = "m_tBarItem_Separator1";
            this.toolbarItem4.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.toolbarItem4.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.None;
            // 
            // toolbarItem5
            // 
            this.toolbarItem5.AutoTransparent = true;
            this.toolbarItem5.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem5.CustomSize = new System.Drawing.Size(24, 24);
            this.toolbarItem5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem5.ImageAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            this.toolbarItem5.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem5.ImageDefault")));
            this.toolbarItem5.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem5.ImagePressed")));
            this.toolbarItem5.Name = "m_tBarItem_KeyBoard";
            this.toolbarItem5.StretchImage = true;
            this.toolbarItem5.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.toolbarItem5.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Button;
            // 
            // toolbarItem6
            // 
            this.toolbarItem6.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem6.CustomSize = new System.Drawing.Size(45, 0);
            this.toolbarItem6.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem6.Name = "m_tBarItem_Separator2";
            this.toolbarItem6.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.toolbarItem6.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.None;
            // 
            // toolbarItem7
            // 
            this.toolbarItem7.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem7.CustomSize = new System.Drawing.Size(55, 25);
            this.toolbarItem7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem7.ForeColor = System.Drawing.Color.White;
            this.toolbarItem7.ImageAlignment = Resco.Controls.CommonControls.Alignment.TopRight;
            this.toolbarItem7.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem7.ImagePressed")));
            this.toolbarItem7.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem7.Name = "m_tBarItem_Cancel";
            this.toolbarItem7.Text = "Cancelar";
            this.toolbarItem7.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Button;
            // 
            // m_tBarWinMenuTop
            // 
            this.m_tBarWinMenuTop.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_tBarWinMenuTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tBarWinMenuTop.Items.Add(this.toolbarItem1);
            this.m_tBarWinMenuTop.Items.Add(this.toolbarItem2);
            this.m_tBarWinMenuTop.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleRight;
            this.m_tBarWinMenuTop.Location = new System.Drawing.Point(0, 0);
            this.m_tBarWinMenuTop.Name = "m_tBarWinMenuTop";
            this.m_tBarWinMenuTop.SelectedIndex = -1;
            this.m_tBarWinMenuTop.Size = new System.Drawing.Size(240, 29);
            this.m_tBarWinMenuTop.TabIndex = 21;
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
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem6);
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem7);
            this.m_tBarWinMenuBottom.ItemsAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.m_tBarWinMenuBottom.Location = new System.Drawing.Point(0, 295);
            this.m_tBarWinMenuBottom.Name = "m_tBarWinMenuBottom";
            this.m_tBarWinMenuBottom.SelectedIndex = -1;
            this.m_tBarWinMenuBottom.Size = new System.Drawing.Size(240, 25);
            this.m_tBarWinMenuBottom.TabIndex = 27;
            this.m_tBarWinMenuBottom.ItemEntered += new System.EventHandler(this.m_tBarWinMenuBottom_ItemEntered);
            // 
            // m_dtV
            // 
            this.m_dtV.BackColor = System.Drawing.Color.LightGray;
            this.m_dtV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dtV.Items.Add(this.m_sep1);
            this.m_dtV.Items.Add(this.m_tBox_Qtd);
            this.m_dtV.Items.Add(this.m_sep2);
            this.m_dtV.Items.Add(this.m_tBox_Obs);
            this.m_dtV.Items.Add(this.m_sep3);
            this.m_dtV.Location = new System.Drawing.Point(0, 29);
            this.m_dtV.Name = "m_dtV";
            this.m_dtV.ScrollbarWidth = 0;
            this.m_dtV.Size = new System.Drawing.Size(240, 266);
            this.m_dtV.TabIndex = 28;
            this.m_dtV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_dtV_KeyPress);
            this.m_dtV.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_dtV_KeyUp);
            // 
            // m_sep1
            // 
            this.m_sep1.Height = 40;
            this.m_sep1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep1.Name = "m_sep1";
            // 
            // m_tBox_Qtd
            // 
            this.m_tBox_Qtd.AutoHeight = true;
            this.m_tBox_Qtd.Height = 20;
            this.m_tBox_Qtd.Label = "Quantidade";
            this.m_tBox_Qtd.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tBox_Qtd.Name = "m_tBox_Qtd";
            this.m_tBox_Qtd.Style = Resco.Controls.DetailView.RescoItemStyle.Right;
            this.m_tBox_Qtd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_sep2
            // 
            this.m_sep2.Height = 30;
            this.m_sep2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep2.Name = "m_sep2";
            // 
            // m_tBox_Obs
            // 
            this.m_tBox_Obs.Height = 50;
            this.m_tBox_Obs.Label = "Observação";
            this.m_tBox_Obs.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tBox_Obs.MaxLength = 32;
            this.m_tBox_Obs.MultiLine = true;
            this.m_tBox_Obs.Name = "m_tBox_Obs";
            this.m_tBox_Obs.Style = Resco.Controls.DetailView.RescoItemStyle.Right;
            this.m_tBox_Obs.WordWrap = true;
            // 
            // m_sep3
            // 
            this.m_sep3.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep3.Name = "m_sep3";
            // 
            // Form_QtdObsIrrArt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_dtV);
            this.Controls.Add(this.m_tBarWinMenuBottom);
            this.Controls.Add(this.m_tBarWinMenuTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_QtdObsIrrArt";
            this.Text = "ObsLançamento";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        #endregion

        }

        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuBottom;
        private Resco.Controls.DetailView.DetailView m_dtV;
        private Resco.Controls.DetailView.Item m_sep1;
        private Resco.Controls.DetailView.ItemTextBox m_tBox_Qtd;
        private Resco.Controls.DetailView.Item m_sep2;
        private Resco.Controls.DetailView.ItemTextBox m_tBox_Obs;
        private Resco.Controls.DetailView.Item m_sep3;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem1;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem2;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem3;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem4;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem5;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem6;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem7;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuTop;

    }
}
