using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Resco.Controls.OutlookControls;
using Resco.Controls.CommonControls;
using Resco.Controls.AdvancedList;
using Resco.Controls.SmartGrid;
using Resco.Controls.DetailView;

namespace TaltaNor.Forms
{
    partial class Form_Aparelho
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuTop;
        private Resco.Controls.CommonControls.ToolbarItem m_tbItem_Title;
        private Resco.Controls.CommonControls.ToolbarItem m_tbItem_Close;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuBottom;
        private Resco.Controls.CommonControls.ToolbarItem m_tBarItem_Back;
        private Resco.Controls.DetailView.DetailView m_dtViewDevInfo;
        private Resco.Controls.DetailView.Item m_dtView_sep1;
        private Resco.Controls.DetailView.ItemTextBox m_dtView_lbl_DevName;
        private Resco.Controls.DetailView.Item m_dtView_lbl_OSName;
        private Resco.Controls.DetailView.Item m_dtView_lbl_OSVersion;
        private Item m_dtView_lbl_IP;
        private Item m_dtView_lbl_DNS;
        private Item m_dtView_lbl_AppVersion;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Aparelho));
            this.m_tbItem_Title = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_tbItem_Close = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_tBarItem_Back = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_tBarWinMenuBottom = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_dtViewDevInfo = new Resco.Controls.DetailView.DetailView();
            this.m_dtView_sep1 = new Resco.Controls.DetailView.Item();
            this.m_dtView_lbl_DevName = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dtView_lbl_OSName = new Resco.Controls.DetailView.Item();
            this.m_dtView_lbl_OSVersion = new Resco.Controls.DetailView.Item();
            this.m_dtView_lbl_IP = new Resco.Controls.DetailView.Item();
            this.m_dtView_lbl_DNS = new Resco.Controls.DetailView.Item();
            this.m_dtView_lbl_AppVersion = new Resco.Controls.DetailView.Item();
            this.SuspendLayout();
            // 
            // m_tbItem_Title
            // 
            this.m_tbItem_Title.BackColor = System.Drawing.Color.Black;
            this.m_tbItem_Title.CustomSize = new System.Drawing.Size(210, 20);
            this.m_tbItem_Title.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.m_tbItem_Title.ForeColor = System.Drawing.Color.White;
            this.m_tbItem_Title.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.m_tbItem_Title.Name = "m_tbItem_Title";
            this.m_tbItem_Title.Text = "Aparelho";
            this.m_tbItem_Title.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleRight;
            // 
            // m_tbItem_Close
            // 
            this.m_tbItem_Close.BackColor = System.Drawing.Color.Black;
            this.m_tbItem_Close.CustomSize = new System.Drawing.Size(0, 0);
            this.m_tbItem_Close.ForeColor = System.Drawing.Color.White;
            this.m_tbItem_Close.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("m_tbItem_Close.ImageDefault")));
            this.m_tbItem_Close.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("m_tbItem_Close.ImagePressed")));
            this.m_tbItem_Close.Name = "m_tbItem_Close";
            this.m_tbItem_Close.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.PressAndHold;
            // 
            // m_tBarItem_Back
            // 
            this.m_tBarItem_Back.AutoTransparent = true;
            this.m_tBarItem_Back.BackColor = System.Drawing.Color.Transparent;
            this.m_tBarItem_Back.CustomSize = new System.Drawing.Size(60, 25);
            this.m_tBarItem_Back.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_tBarItem_Back.ForeColor = System.Drawing.Color.White;
            this.m_tBarItem_Back.ImageAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            this.m_tBarItem_Back.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarItem_Back.ImagePressed")));
            this.m_tBarItem_Back.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.m_tBarItem_Back.Name = "m_tBarItem_Back";
            this.m_tBarItem_Back.Text = "Voltar";
            this.m_tBarItem_Back.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.PressAndHold;
            // 
            // m_tBarWinMenuTop
            // 
            this.m_tBarWinMenuTop.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_tBarWinMenuTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tBarWinMenuTop.Items.Add(this.m_tbItem_Title);
            this.m_tBarWinMenuTop.Items.Add(this.m_tbItem_Close);
            this.m_tBarWinMenuTop.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleRight;
            this.m_tBarWinMenuTop.Location = new System.Drawing.Point(0, 0);
            this.m_tBarWinMenuTop.Name = "m_tBarWinMenuTop";
            this.m_tBarWinMenuTop.SelectedIndex = -1;
            this.m_tBarWinMenuTop.Size = new System.Drawing.Size(240, 29);
            this.m_tBarWinMenuTop.TabIndex = 22;
            this.m_tBarWinMenuTop.ItemEntered += new EventHandler(this.m_tBarWinMenuTop_ItemEntered);

            // 
            // m_tBarWinMenuBottom
            // 
            this.m_tBarWinMenuBottom.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuBottom.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarWinMenuBottom.BackgroundImage")));
            this.m_tBarWinMenuBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tBarWinMenuBottom.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tBarWinMenuBottom.Items.Add(this.m_tBarItem_Back);
            this.m_tBarWinMenuBottom.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            this.m_tBarWinMenuBottom.Location = new System.Drawing.Point(0, 295);
            this.m_tBarWinMenuBottom.Name = "m_tBarWinMenuBottom";
            this.m_tBarWinMenuBottom.SelectedIndex = -1;
            this.m_tBarWinMenuBottom.Size = new System.Drawing.Size(240, 25);
            this.m_tBarWinMenuBottom.TabIndex = 21;
            this.m_tBarWinMenuBottom.ItemEntered += new EventHandler(this.m_tBarWinMenuBottom_ItemEntered);
            // 
            // m_dtViewDevInfo
            // 
            this.m_dtViewDevInfo.BackColor = System.Drawing.Color.LightGray;
            this.m_dtViewDevInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dtViewDevInfo.Items.Add(this.m_dtView_sep1);
            this.m_dtViewDevInfo.Items.Add(this.m_dtView_lbl_DevName);
            this.m_dtViewDevInfo.Items.Add(this.m_dtView_lbl_OSName);
            this.m_dtViewDevInfo.Items.Add(this.m_dtView_lbl_OSVersion);
            this.m_dtViewDevInfo.Items.Add(this.m_dtView_lbl_AppVersion);
            this.m_dtViewDevInfo.Items.Add(this.m_dtView_lbl_IP);
            this.m_dtViewDevInfo.Items.Add(this.m_dtView_lbl_DNS);
            this.m_dtViewDevInfo.LabelWidth = 65;
            this.m_dtViewDevInfo.Location = new System.Drawing.Point(0, 29);
            this.m_dtViewDevInfo.Name = "m_dtViewDevInfo";
            this.m_dtViewDevInfo.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Bottom;
            this.m_dtViewDevInfo.PagingStyle = Resco.Controls.DetailView.RescoPageStyle.ScrollButtons;
            this.m_dtViewDevInfo.ScrollbarWidth = 0;
            this.m_dtViewDevInfo.SeparatorWidth = 1;
            this.m_dtViewDevInfo.Size = new System.Drawing.Size(240, 266);
            this.m_dtViewDevInfo.TabIndex = 23;
            this.m_dtViewDevInfo.TabStop = false;
            this.m_dtViewDevInfo.TouchScrolling = true;
            // 
            // m_dtView_sep1
            // 
            this.m_dtView_sep1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dtView_sep1.Name = "m_dtView_sep1";
            // 
            // m_dtView_lbl_DevName
            // 
            this.m_dtView_lbl_DevName.AutoHeight = true;
            this.m_dtView_lbl_DevName.Height = 20;
            this.m_dtView_lbl_DevName.Label = "Nome:";
            this.m_dtView_lbl_DevName.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dtView_lbl_DevName.MultiLine = true;
            this.m_dtView_lbl_DevName.Name = "m_dtView_lbl_DevName";
            this.m_dtView_lbl_DevName.ReadOnly = true;
            this.m_dtView_lbl_DevName.WordWrap = true;
            // 
            // m_dtView_lbl_OSName
            // 
            this.m_dtView_lbl_OSName.AutoHeight = true;
            this.m_dtView_lbl_OSName.Height = 18;
            this.m_dtView_lbl_OSName.Label = "O/S:";
            this.m_dtView_lbl_OSName.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dtView_lbl_OSName.Name = "m_dtView_lbl_OSName";
            // 
            // m_dtView_lbl_OSVersion
            // 
            this.m_dtView_lbl_OSVersion.AutoHeight = true;
            this.m_dtView_lbl_OSVersion.Height = 18;
            this.m_dtView_lbl_OSVersion.Label = "Versão O/S:";
            this.m_dtView_lbl_OSVersion.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dtView_lbl_OSVersion.Name = "m_dtView_lbl_OSVersion";
            // 
            // m_dtView_lbl_IP
            // 
            this.m_dtView_lbl_IP.Label = "IP:";
            this.m_dtView_lbl_IP.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dtView_lbl_IP.Name = "m_dtView_lbl_IP";
            // 
            // m_dtView_lbl_DNS
            // 
            this.m_dtView_lbl_DNS.Label = "DNS:";
            this.m_dtView_lbl_DNS.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dtView_lbl_DNS.Name = "m_dtView_lbl_DNS";
            // 
            // m_dtView_lbl_AppVersion
            // 
            this.m_dtView_lbl_AppVersion.AutoHeight = true;
            this.m_dtView_lbl_AppVersion.Height = 18;
            this.m_dtView_lbl_AppVersion.Label = "Versão App:";
            this.m_dtView_lbl_AppVersion.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dtView_lbl_AppVersion.Name = "m_dtView_lbl_AppVersion";
            // 
            // Form_Aparelho
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_dtViewDevInfo);
            this.Controls.Add(this.m_tBarWinMenuTop);
            this.Controls.Add(this.m_tBarWinMenuBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_Aparelho";
            this.Text = "Aparelho";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form_Aparelho_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Aparelho_Closing);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
