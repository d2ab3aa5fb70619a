/*
 * Shows read-only device details in a full-screen detail view. The constructor builds the rows,
 * and the Load handler fills them with host name, operating system, IP address and application
 * version. It then hides the ID row and takes the DNS row out of the view.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
// TI
using TI_PDA.Msg;
using TI_PDA.Util;
using TI_PDA.BD;

namespace DraneTia.Forms
{
    public partial class Form_Aparelho : QUAVADEX.Forms.Form_Base
    {
        public Form_Aparelho() : base("Info. Aparelho") {
            
            InitializeComponent();
            // InitComponent must run after InitializeComponent, because it passes m_dtV to
            // SetChildIndex and m_dtV is only created there.
            InitComponent();
        }

        private void InitComponent() {
            /* OutlookShortCutBar aparenta ser do tipo Control, logo pode ter problemas se estiver a ser "engolido" 
             * pelos ToolBars.Visível em 320x320 e 640x480.Forçar posição para resolver */
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dtV });
            HideTBarWinMenuBottomKBIcon();
            HideTBarWinMenuBottomLeftIcon();
        }

        private void Form_Aparelho_Load(object sender, EventArgs e) {
            // The ID row stays in the item list but is hidden, whereas the DNS row below is
            // removed from the list outright.
            m_iDevID.Visible = false;
            m_iDevName.Text = Device.HostName;
            m_iOSName.Text = Device.OSName;
            m_iOSVersion.Text = Device.OSVersion;
            m_iIP.Text = Device.IP;
            Version ver = (new CtrlAppVersion()).AppVersion;
            // Build is zero-padded to three digits, so version 2.1.7 is shown as 2.1.007.
            m_iAppVersion.Text = String.Format("{0}.{1}.{2}", ver.Major, ver.Minor, ver.Build.ToString("000")); ;
            // Removing m_iDNS at load keeps the designer layout untouched while leaving the DNS
            // row off screen.
            m_dtV.Items.Remove(m_iDNS);
        } // Form_Aparelho_Load


        private void InitializeComponent()
        {
            this.m_dtV = new Resco.Controls.DetailView.DetailView();
            this.m_iSep = new Resco.Controls.DetailView.Item();
            this.m_iDevID = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iDevName = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iOSName = new Resco.Controls.DetailView.Item();
            this.m_iOSVersion = new Resco.Controls.DetailView.Item();
            this.m_iAppVersion = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iIP = new Resco.Controls.DetailView.Item();
            this.m_iDNS = new Resco.Controls.DetailView.Item();
            this.SuspendLayout();
            // 
            // m_dtV
            // 
            this.m_dtV.BackColor = System.Drawing.Color.LightGray;
            this.m_dtV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dtV.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.Vertical);
            this.m_dtV.Items.Add(this.m_iSep);
            this.m_dtV.Items.Add(this.m_iDevID);
            this.m_dtV.Items.Add(this.m_iDevName);
            this.m_dtV.Items.Add(this.m_iOSName);
            this.m_dtV.Items.Add(this.m_iOSVersion);
            this.m_dtV.Items.Add(this.m_iAppVersion);
            this.m_dtV.Items.Add(this.m_iIP);
            this.m_dtV.Items.Add(this.m_iDNS);
            this.m_dtV.LabelWidth = 65;
            this.m_dtV.Location = new System.Drawing.Point(0, 0);
            this.m_dtV.Name = "m_dtV";
            this.m_dtV.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Left;
            this.m_dtV.PagingStyle = Resco.Controls.DetailView.RescoPageStyle.Dots;
            this.m_dtV.ScrollbarWidth = 0;
            this.m_dtV.SeparatorWidth = 1;
            this.m_dtV.Size = new System.Drawing.Size(240, 320);
            this.m_dtV.TabIndex = 23;
            this.m_dtV.TabStop = false;
            this.m_dtV.TouchScrolling = true;
            this.m_dtV.UseGradient = true;
            // 
            // m_iSep
            // 
            this.m_iSep.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSep.Name = "m_iSep";
            // 
            // m_iDevID
            // 
            this.m_iDevID.AutoHeight = true;
            this.m_iDevID.Height = 20;
            this.m_iDevID.Label = "ID:";
            this.m_iDevID.MultiLine = true;
            this.m_iDevID.Name = "m_iDevID";
            this.m_iDevID.ReadOnly = true;
            this.m_iDevID.WordWrap = true;
            // 
            // m_iDevName
            // 
            this.m_iDevName.AutoHeight = true;
            this.m_iDevName.Height = 20;
            this.m_iDevName.Label = "Nome:";
            this.m_iDevName.MultiLine = true;
            this.m_iDevName.Name = "m_iDevName";
            this.m_iDevName.ReadOnly = true;
            this.m_iDevName.WordWrap = true;
            // 
            // m_iOSName
            // 
            this.m_iOSName.AutoHeight = true;
            this.m_iOSName.Height = 18;
            this.m_iOSName.Label = "O/S:";
            this.m_iOSName.Name = "m_iOSName";
            // 
            // m_iOSVersion
            // 
            this.m_iOSVersion.AutoHeight = true;
            this.m_iOSVersion.Height = 18;
            this.m_iOSVersion.Label = "Versão O/S:";
            this.m_iOSVersion.Name = "m_iOSVersion";
            // 
            // m_iAppVersion
            // 
            this.m_iAppVersion.Label = "Versão App:";
            this.m_iAppVersion.Name = "m_iAppVersion";
            this.m_iAppVersion.ReadOnly = true;
            // 
            // m_iIP
            // 
            this.m_iIP.Label = "IP:";
            this.m_iIP.Name = "m_iIP";
            // 
            // m_iDNS
            // 
            this.m_iDNS.Label = "DNS:";
            this.m_iDNS.Name = "m_iDNS";
            // 
            // Form_Aparelho
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_dtV);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_Aparelho";
            this.Text = "Aparelho";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form_Aparelho_Load);
            this.ResumeLayout(false);

        }

        /// Clean up any resources being used.
        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private Resco.Controls.DetailView.DetailView m_dtV;
        private Resco.Controls.DetailView.Item m_iSep;
        private Resco.Controls.DetailView.ItemTextBox m_iDevID;
        private Resco.Controls.DetailView.ItemTextBox m_iDevName;
        private Resco.Controls.DetailView.Item m_iOSName;
        private Resco.Controls.DetailView.Item m_iOSVersion;
        private Resco.Controls.DetailView.ItemTextBox m_iAppVersion;
        private Resco.Controls.DetailView.Item m_iIP;
        private Resco.Controls.DetailView.Item m_iDNS;

    }
}
