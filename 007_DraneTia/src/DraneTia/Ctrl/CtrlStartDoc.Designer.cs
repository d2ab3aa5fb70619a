namespace DraneTia.Ctrl
{
    partial class CtrlStartDoc
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Resco.Controls.OutlookControls.OutlookShortcutBar m_SCutBar_Doc;
        private System.Windows.Forms.ImageList m_ImgList_48x48;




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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Resco.Controls.OutlookControls.Group resco_controls_outlookcontrols_group = new Resco.Controls.OutlookControls.Group();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlStartDoc));
            this.m_SCutBar_Doc = new Resco.Controls.OutlookControls.OutlookShortcutBar();
            this.m_ImgList_48x48 = new System.Windows.Forms.ImageList();
            this.SuspendLayout();
            // 
            // m_SCutBar_Doc
            // 
            this.m_SCutBar_Doc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_SCutBar_Doc.GroupHeight = 0;
            resco_controls_outlookcontrols_group.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.White, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.LightGray, 50, 50, Resco.Controls.OutlookControls.FillDirection.TopToBottom);
            resco_controls_outlookcontrols_group.Name = "m_grp_E";
            resco_controls_outlookcontrols_group.SelShortcutsBackColor = System.Drawing.Color.SandyBrown;
            resco_controls_outlookcontrols_group.ShortcutsBackColor = System.Drawing.Color.Transparent;
            resco_controls_outlookcontrols_group.ShortcutsWidth = 119;
            resco_controls_outlookcontrols_group.Text = "Entradas";
            resco_controls_outlookcontrols_group.UseGradient = true;
            this.m_SCutBar_Doc.Groups.Add(resco_controls_outlookcontrols_group);
            this.m_SCutBar_Doc.GroupsBackColor = System.Drawing.Color.Black;
            this.m_SCutBar_Doc.GroupsFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_SCutBar_Doc.GroupsForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_SCutBar_Doc.Location = new System.Drawing.Point(0, 0);
            this.m_SCutBar_Doc.Name = "m_SCutBar_Doc";
            this.m_SCutBar_Doc.SelGroupsBackColor = System.Drawing.Color.DarkOrange;
            this.m_SCutBar_Doc.Size = new System.Drawing.Size(240, 320);
            this.m_SCutBar_Doc.TabIndex = 2;
            this.m_SCutBar_Doc.TouchSensitivity = 0;
            this.m_SCutBar_Doc.UseVistaStyle = true;
            this.m_SCutBar_Doc.ShortcutEntered += new Resco.Controls.OutlookControls.SelectedIndexChangedEventHandler(this.m_OSBar_Doc_ShortcutEntered);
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
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

            this.Controls.Add(this.m_SCutBar_Doc);
            this.Name = "CtrlListDoc";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
