using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TI_PDA.Util;
using TI_PDA.BD.TBL;
using DraneTia.Forms;
using TI_PDA.Msg;
using TI_PDA.BD;

namespace DraneTia.Ctrl
{
	partial class CtrlStartCC
	{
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Resco.Controls.OutlookControls.Group group1 = new Resco.Controls.OutlookControls.Group();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlStartCC));
			this.m_SCutBar_CC = new Resco.Controls.OutlookControls.OutlookShortcutBar();
			this.m_ImgList_48x48 = new System.Windows.Forms.ImageList();
			this.SuspendLayout();
			// 
			// m_SCutBar_CC
			// 
			this.m_SCutBar_CC.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_SCutBar_CC.GroupHeight = 0;
			group1.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.White, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.LightGray, 50, 50, Resco.Controls.OutlookControls.FillDirection.LeftRight);
			group1.Name = "m_grp_A";
			group1.SelShortcutsBackColor = System.Drawing.Color.SandyBrown;
			group1.ShortcutsWidth = 119;
			group1.Text = "Débitos de Clientes";
			group1.UseGradient = true;
			this.m_SCutBar_CC.Groups.Add(group1);
			this.m_SCutBar_CC.GroupsBackColor = System.Drawing.Color.Black;
			this.m_SCutBar_CC.GroupsFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.m_SCutBar_CC.GroupsForeColor = System.Drawing.SystemColors.HighlightText;
			this.m_SCutBar_CC.Location = new System.Drawing.Point(0, 0);
			this.m_SCutBar_CC.Name = "m_SCutBar_CC";
			this.m_SCutBar_CC.SelGroupsBackColor = System.Drawing.Color.DarkOrange;
			this.m_SCutBar_CC.Size = new System.Drawing.Size(240, 320);
			this.m_SCutBar_CC.TabIndex = 3;
			this.m_SCutBar_CC.TouchSensitivity = 0;
			this.m_SCutBar_CC.UseVistaStyle = true;
			this.m_SCutBar_CC.ShortcutEntered += new Resco.Controls.OutlookControls.SelectedIndexChangedEventHandler(this.m_OSBar_CC_ShortcutEntered);
			// 
			// m_ImgList_48x48
			// 
			this.m_ImgList_48x48.ImageSize = new System.Drawing.Size(48, 48);
			this.m_ImgList_48x48.Images.Clear();
			this.m_ImgList_48x48.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.m_ImgList_48x48.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.m_ImgList_48x48.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			this.m_ImgList_48x48.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
			this.m_ImgList_48x48.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
			this.m_ImgList_48x48.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
			this.m_ImgList_48x48.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
			this.m_ImgList_48x48.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
			this.m_ImgList_48x48.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
			this.m_ImgList_48x48.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
			this.m_ImgList_48x48.Images.Add(((System.Drawing.Image)(resources.GetObject("resource10"))));
			this.m_ImgList_48x48.Images.Add(((System.Drawing.Image)(resources.GetObject("resource11"))));
			this.m_ImgList_48x48.Images.Add(((System.Drawing.Image)(resources.GetObject("resource12"))));
			this.m_ImgList_48x48.Images.Add(((System.Drawing.Image)(resources.GetObject("resource13"))));
			this.m_ImgList_48x48.Images.Add(((System.Drawing.Image)(resources.GetObject("resource14"))));
			this.m_ImgList_48x48.Images.Add(((System.Drawing.Image)(resources.GetObject("resource15"))));
			this.m_ImgList_48x48.Images.Add(((System.Drawing.Image)(resources.GetObject("resource16"))));
			this.m_ImgList_48x48.Images.Add(((System.Drawing.Image)(resources.GetObject("resource17"))));
			// 
			// CtrlListCC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.m_SCutBar_CC);
			this.Name = "CtrlListCC";
			this.Size = new System.Drawing.Size(240, 320);
			this.ResumeLayout(false);

		}
	}
}
