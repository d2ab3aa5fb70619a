using System;
namespace MelnoVex.Forms
{
    partial class Form_QtdAlt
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_QtdAlt));
            this.toolbarItem1 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem2 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem3 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem4 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem5 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem6 = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_tBarWinMenuBottom = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_dtV = new Resco.Controls.DetailView.DetailView();
            this.m_sep3 = new Resco.Controls.DetailView.Item();
            this.m_tBox_Qtd = new Resco.Controls.DetailView.ItemTextBox();
            this.m_sep1 = new Resco.Controls.DetailView.Item();
            this.m_tBox_QtdAlt = new Resco.Controls.DetailView.ItemTextBox();
            this.m_sep2 = new Resco.Controls.DetailView.Item();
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
            this.toolbarItem1.Text = "Quantidades Alternativas";
            this.toolbarItem1.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            // 
            // toolbarItem2
            // 
            this.toolbarItem2.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem2.CustomSize = new System.Drawing.Size(75, 25);
            this.toolbarItem2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem2.ForeColor = System.Drawing.Color.White;
            this.toolbarItem2.ImageAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.toolbarItem2.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem2.ImagePressed")));
            this.toolbarItem2.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem2.Name = "m_tBarItem_AddQtd";
            this.toolbarItem2.Text = "Confirmar";
            this.toolbarItem2.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Click;
            // 
            // toolbarItem3
            // 
            this.toolbarItem3.CustomSize = new System.Drawing.Size(33, 0);
            this.toolbarItem3.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem3.Name = "m_tBarItem_Separator1";
            this.toolbarItem3.TextAlignment = Resco.Controls.CommonControls.Alignment.BottomRight;
            this.toolbarItem3.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Default;
            // 
            // toolbarItem4
            // 
            this.toolbarItem4.AutoTransparent = true;
            this.toolbarItem4.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem4.CustomSize = new System.Drawing.Size(24, 24);
            this.toolbarItem4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem4.ImageAlignment = Resco.Controls.CommonControls.Alignment.TopCenter;
            this.toolbarItem4.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem4.ImageDefault")));
            this.toolbarItem4.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem4.ImagePressed")));
            this.toolbarItem4.Name = "m_tBarItem_KeyBoard";
            this.toolbarItem4.StretchImage = true;
            this.toolbarItem4.TextAlignment = Resco.Controls.CommonControls.Alignment.BottomRight;
            this.toolbarItem4.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Click;
            // 
            // toolbarItem5
            // 
            this.toolbarItem5.CustomSize = new System.Drawing.Size(45, 0);
            this.toolbarItem5.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem5.Name = "m_tBarItem_Separator2";
            this.toolbarItem5.TextAlignment = Resco.Controls.CommonControls.Alignment.BottomRight;
            this.toolbarItem5.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Default;
            // 
            // toolbarItem6
            // 
            this.toolbarItem6.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem6.CustomSize = new System.Drawing.Size(55, 25);
            this.toolbarItem6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem6.ForeColor = System.Drawing.Color.White;
            this.toolbarItem6.ImageAlignment = Resco.Controls.CommonControls.Alignment.TopRight;
            this.toolbarItem6.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem6.ImagePressed")));
            this.toolbarItem6.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem6.Name = "m_tBarItem_Cancel";
            this.toolbarItem6.Text = "Cancelar";
            this.toolbarItem6.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Click;
            // 
            // m_tBarWinMenuTop
            // 
            this.m_tBarWinMenuTop.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_tBarWinMenuTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tBarWinMenuTop.Items.Add(this.toolbarItem1);
            this.m_tBarWinMenuTop.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.m_tBarWinMenuTop.Location = new System.Drawing.Point(0, 0);
            this.m_tBarWinMenuTop.Name = "m_tBarWinMenuTop";
            this.m_tBarWinMenuTop.SelectedIndex = -1;
            this.m_tBarWinMenuTop.Size = new System.Drawing.Size(240, 29);
            this.m_tBarWinMenuTop.TabIndex = 23;
            // 
            // m_tBarWinMenuBottom
            // 
            this.m_tBarWinMenuBottom.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuBottom.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarWinMenuBottom.BackgroundImage")));
            this.m_tBarWinMenuBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tBarWinMenuBottom.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem2);
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem3);
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem4);
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem5);
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem6);
            this.m_tBarWinMenuBottom.ItemsAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.m_tBarWinMenuBottom.Location = new System.Drawing.Point(0, 295);
            this.m_tBarWinMenuBottom.Name = "m_tBarWinMenuBottom";
            this.m_tBarWinMenuBottom.SelectedIndex = -1;
            this.m_tBarWinMenuBottom.Size = new System.Drawing.Size(240, 25);
            this.m_tBarWinMenuBottom.TabIndex = 24;
            this.m_tBarWinMenuBottom.ItemEntered += new System.EventHandler(this.m_tBarWinMenuBottom_ItemEntered);
            // 
            // m_dtV
            // 
            this.m_dtV.BackColor = System.Drawing.Color.LightGray;
            this.m_dtV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dtV.Items.Add(this.m_sep3);
            this.m_dtV.Items.Add(this.m_tBox_Qtd);
            this.m_dtV.Items.Add(this.m_sep1);
            this.m_dtV.Items.Add(this.m_tBox_QtdAlt);
            this.m_dtV.Items.Add(this.m_sep2);
            this.m_dtV.Location = new System.Drawing.Point(0, 29);
            this.m_dtV.Name = "m_dtV";
            this.m_dtV.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Right;
            this.m_dtV.ScrollbarWidth = 0;
            this.m_dtV.Size = new System.Drawing.Size(240, 266);
            this.m_dtV.TabIndex = 25;
            this.m_dtV.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_dtV_KeyPress);
            this.m_dtV.KeyUp += new System.Windows.Forms.KeyEventHandler(this.m_dtV_KeyUp);
            // 
            // m_sep3
            // 
            this.m_sep3.Height = 60;
            this.m_sep3.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep3.Name = "m_sep3";
            // 
            // m_tBox_Qtd
            // 
            this.m_tBox_Qtd.AutoHeight = true;
            this.m_tBox_Qtd.Height = 20;
            this.m_tBox_Qtd.Label = "Quantidade";
            this.m_tBox_Qtd.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tBox_Qtd.Name = "m_tBox_Qtd";
            this.m_tBox_Qtd.Style = Resco.Controls.DetailView.RescoItemStyle.FlatWithLabel;
            this.m_tBox_Qtd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_sep1
            // 
            this.m_sep1.Height = 20;
            this.m_sep1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep1.Name = "m_sep1";
            // 
            // m_tBox_QtdAlt
            // 
            this.m_tBox_QtdAlt.AutoHeight = true;
            this.m_tBox_QtdAlt.Height = 20;
            this.m_tBox_QtdAlt.Label = "Quantidade Alternativa";
            this.m_tBox_QtdAlt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_tBox_QtdAlt.Name = "m_tBox_QtdAlt";
            this.m_tBox_QtdAlt.Style = Resco.Controls.DetailView.RescoItemStyle.FlatWithLabel;
            this.m_tBox_QtdAlt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // m_sep2
            // 
            this.m_sep2.Height = 20;
            this.m_sep2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep2.Name = "m_sep2";
            // 
            // Form_QtdAlt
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
            this.Name = "Form_QtdAlt";
            this.Text = "Quantidade Alternativa";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        #endregion

        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuTop;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuBottom;
        private Resco.Controls.DetailView.DetailView m_dtV;
        private Resco.Controls.DetailView.Item m_sep3;
        private Resco.Controls.DetailView.ItemTextBox m_tBox_Qtd;
        private Resco.Controls.DetailView.Item m_sep1;
        private Resco.Controls.DetailView.ItemTextBox m_tBox_QtdAlt;
        private Resco.Controls.DetailView.Item m_sep2;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem1;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem2;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem3;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem4;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem5;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem6;
        private Resco.Controls.DetailView.ItemTextBox m_CurrentTxtBox;
        private TI_PDA.SolmeRa.KeyBoard.SolmeRaKeyboard m_PnKeyboard;
        private bool m_IsKeyBoardOn;
        private TI_PDA.BD.FTBLRecInv m_itemRec;
        private MelnoVex.BD.BDGest m_db;

        
        private string m_TxtBoxDefaultValue = "0.000";


    }
}
