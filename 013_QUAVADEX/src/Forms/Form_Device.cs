/*
 * Read-only dialog that lists the device host name, operating system name and version, IP address
 * and application version in a DetailView. The designer code builds all rows, including ID and
 * DNS. The Load handler fills them from RALTAREL.Util.Device and AppVersionCtrl, hides the ID row
 * and removes the DNS row, so neither is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;

using Resco.Controls.OutlookControls;
using Resco.Controls.DetailView;
using Resco.Controls.CommonControls;

using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Docum;
using RALTAREL.Msg;
using RALTAREL.Util;
using QUAVADEX.Util.DB;
using QUAVADEX.Ctrl;

namespace QUAVADEX.Forms
{
	/// <summary>
	/// Apresenta informações do dispositivo
	/// </summary>
	public class Form_Device: Form_Base
	{
		private IContainer components;
	
		private Resco.Controls.DetailView.DetailView m_dv;
		private Resco.Controls.DetailView.Item m_iSep;
		private Resco.Controls.DetailView.ItemTextBox m_iDevID;
		private Resco.Controls.DetailView.ItemTextBox m_iDevName;
		private Resco.Controls.DetailView.Item m_iOSName;
		private Resco.Controls.DetailView.Item m_iOSVersion;
		private Resco.Controls.DetailView.ItemTextBox m_iAppVersion;
		private Resco.Controls.DetailView.Item m_iIP;
		private Resco.Controls.DetailView.Item m_iDNS;

		//---------------------------
		//CTOR
		public Form_Device()
			: base("Info. Aparelho")
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Runs after InitializeComponent because it reorders m_dv, which exists only once the
			// designer code has created it.
			InitComponent();
		}
		
		private void InitComponent()
		{
			//Todos os controlos no elemento Form, são herdados para o KB
			//Logo o z-order dos que foram criados numa classe derivada, sobrepõe os controlos do KB
			SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_dv });

			HideTBarWinMenuBottomKBIcon();
			HideTBarWinMenuBottomLeftIcon();
			//-----------------------

		}

		//---------------------------------------------
		private void Form_Aparelho_Load(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			m_iDevID.Visible = false;
			m_iDevName.Text = RALTAREL.Util.Device.HostName;

			m_iOSName.Text = RALTAREL.Util.Device.OSName;
			m_iOSVersion.Text = RALTAREL.Util.Device.OSVersion;

			m_iIP.Text = RALTAREL.Util.Device.IP;
             
			//Obtem versão da aplicação
			var appVersionCtrl = new AppVersionCtrl();
			Version appVersion = appVersionCtrl.AppVersion;
			// The build number is padded to three digits, so version 2.1.7 shows as "2.1.007".
			m_iAppVersion.Text = string.Format("{0}.{1}.{2}", appVersion.Major, appVersion.Minor, appVersion.Build.ToString("000"));
			// m_iDNS is taken out of the item list rather than hidden, unlike m_iDevID above.
			m_dv.Items.Remove(m_iDNS);

			Cursor.Current = Cursors.Default;
		}

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.m_dv = new Resco.Controls.DetailView.DetailView();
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
            // m_dv
            // 
            this.m_dv.BackColor = System.Drawing.Color.LightGray;
            this.m_dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.Vertical);
            this.m_dv.Items.Add(this.m_iSep);
            this.m_dv.Items.Add(this.m_iDevID);
            this.m_dv.Items.Add(this.m_iDevName);
            this.m_dv.Items.Add(this.m_iOSName);
            this.m_dv.Items.Add(this.m_iOSVersion);
            this.m_dv.Items.Add(this.m_iAppVersion);
            this.m_dv.Items.Add(this.m_iIP);
            this.m_dv.Items.Add(this.m_iDNS);
            this.m_dv.LabelWidth = 65;
            this.m_dv.Location = new System.Drawing.Point(0, 0);
            this.m_dv.Name = "m_dtV";
            this.m_dv.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Left;
            this.m_dv.PagingStyle = Resco.Controls.DetailView.RescoPageStyle.FullScreen;
            this.m_dv.ScrollbarWidth = 0;
            this.m_dv.SeparatorWidth = 1;
            this.m_dv.Size = new System.Drawing.Size(240, 320);
            this.m_dv.TabIndex = 23;
            this.m_dv.TabStop = false;
            this.m_dv.TouchScrolling = true;
            this.m_dv.UseGradient = true;
            // 
            // m_iSep
            // 
            this.m_iSep.ItemBorder = Resco.Controls.DetailView.ItemBorder.Flat;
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
            // Form_Device
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_dv);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_Aparelho";
            this.Text = "Aparelho";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form_Aparelho_Load);
            this.ResumeLayout(false);
        }
		#endregion
	}
}
