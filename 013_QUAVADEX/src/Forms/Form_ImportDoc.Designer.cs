namespace QUAVADEX.Forms
{
    partial class Form_ImportDoc
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Ctrl.CtrlDvImportDoc m_CtrlDvImportDocumento;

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
            this.m_CtrlDvImportDocumento = new QUAVADEX.Ctrl.CtrlDvImportDoc();
            this.SuspendLayout();
            // 
            // m_CtrlDvImportDocumento
            // 
            this.m_CtrlDvImportDocumento.BackColor = System.Drawing.SystemColors.Window;
            this.m_CtrlDvImportDocumento.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CtrlDvImportDocumento.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlDvImportDocumento.Name = "m_CtrlDvImportDocumento";
            this.m_CtrlDvImportDocumento.Size = new System.Drawing.Size(240, 320);
            this.m_CtrlDvImportDocumento.TabIndex = 0;
            // 
            // Form_ImportDocum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_CtrlDvImportDocumento);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_ImportDocum";
            this.Text = "Form_ImportDocum";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
