namespace QUAVADEX.Forms
{
    partial class Form_DocHeaderDetail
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
            this.m_CtrlDvDocumento = new QUAVADEX.Ctrl.CtrlDvDocHeader();
            this.SuspendLayout();
            // 
            // m_CtrlDvDocumento
            // 
            this.m_CtrlDvDocumento.BackColor = System.Drawing.SystemColors.Window;
            this.m_CtrlDvDocumento.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CtrlDvDocumento.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlDvDocumento.Name = "m_CtrlDvDocumento";
            this.m_CtrlDvDocumento.Size = new System.Drawing.Size(240, 320);
            this.m_CtrlDvDocumento.TabIndex = 0;
            // 
            // Form_DocHeaderDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_CtrlDvDocumento);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_CriateDocumento";
            this.Text = "Form_CriateDocumento";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        #endregion

        private QUAVADEX.Ctrl.CtrlDvDocHeader m_CtrlDvDocumento;
    }
}
