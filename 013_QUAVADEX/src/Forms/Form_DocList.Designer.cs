namespace QUAVADEX.Forms
{
    partial class Form_DocList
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
            this.m_CtrlAdvListDoc = new QUAVADEX.Ctrl.CtrlAdvListDoc();
            this.SuspendLayout();
            // 
            // m_CtrlAdvListDoc
            // 
            this.m_CtrlAdvListDoc.BackColor = System.Drawing.SystemColors.Window;
            this.m_CtrlAdvListDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CtrlAdvListDoc.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlAdvListDoc.Name = "m_CtrlAdvListDoc";
            this.m_CtrlAdvListDoc.Size = new System.Drawing.Size(240, 320);
            this.m_CtrlAdvListDoc.TabIndex = 0;
            // 
            // Form_DocList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_CtrlAdvListDoc);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_Doumento_List";
            this.Text = "Form_Doumento_List";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        #endregion

        private QUAVADEX.Ctrl.CtrlAdvListDoc m_CtrlAdvListDoc;
    }
}
