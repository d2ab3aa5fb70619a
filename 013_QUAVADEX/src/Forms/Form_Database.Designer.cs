namespace QUAVADEX.Forms
{
    partial class Form_Database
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
            this.m_CtrlSCutBarDatabase = new QUAVADEX.Ctrl.CtrlSCutBarDatabase();
            this.SuspendLayout();
            // 
            // m_CtrlSCutBarDatabase
            // 
            this.m_CtrlSCutBarDatabase.BackColor = System.Drawing.SystemColors.Window;
            this.m_CtrlSCutBarDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CtrlSCutBarDatabase.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlSCutBarDatabase.Name = "m_CtrlSCutBarDatabase";
            this.m_CtrlSCutBarDatabase.SelectedGroupIndex = -1;
            this.m_CtrlSCutBarDatabase.Size = new System.Drawing.Size(240, 320);
            this.m_CtrlSCutBarDatabase.TabIndex = 0;
            // 
            // Form_Database
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_CtrlSCutBarDatabase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_Database";
            this.Text = "Gestão B.D.";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        #endregion

        QUAVADEX.Ctrl.CtrlSCutBarDatabase m_CtrlSCutBarDatabase;
    }
}
