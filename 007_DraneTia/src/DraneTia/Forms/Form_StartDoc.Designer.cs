using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraneTia.Ctrl;

namespace DraneTia.Forms
{
    partial class Form_StartDoc : QUAVADEX.Forms.Form_Base
    {
        private System.ComponentModel.IContainer components = null;
        private DraneTia.Ctrl.CtrlStartDoc m_CtrlListDoc;
        private long m_aiCli;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_CtrlListDoc = new DraneTia.Ctrl.CtrlStartDoc();
            this.SuspendLayout();
            // 
            // m_CtrlListDoc
            // 
            this.m_CtrlListDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CtrlListDoc.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlListDoc.Name = "m_CtrlListDoc";
            this.m_CtrlListDoc.Size = new System.Drawing.Size(240, 294);
            this.m_CtrlListDoc.TabIndex = 1;
            // 
            // Form_StartDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.m_CtrlListDoc);
            this.MinimizeBox = false;
            this.Name = "Form_StartDoc";
            this.Text = "Form_StartDoc";
            this.ResumeLayout(false);

        }

        #region Form Properties
        public long AiCli
        {
            get { return this.m_aiCli; }
            set { this.m_aiCli = value; this.m_CtrlListDoc.AiCli = value; }
        }
        #endregion
    }
}
