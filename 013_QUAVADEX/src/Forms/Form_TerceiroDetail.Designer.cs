namespace QUAVADEX.Forms
{
    partial class Form_TerceiroDetail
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
            this.m_CtrlDvTerceiro = new QUAVADEX.Ctrl.CtrlDvTerceiro();
            this.SuspendLayout();
            // 
            // m_CtrlDvTerceiro
            // 
            this.m_CtrlDvTerceiro.BackColor = System.Drawing.SystemColors.Window;
            this.m_CtrlDvTerceiro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CtrlDvTerceiro.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlDvTerceiro.Name = "m_CtrlDvTerceiro";
            this.m_CtrlDvTerceiro.Size = new System.Drawing.Size(240, 320);
            this.m_CtrlDvTerceiro.TabIndex = 0;
            // 
            // Form_TerceiroDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_CtrlDvTerceiro);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_TerceiroDetail";
            this.Text = "Form_TerceiroDetail";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        #endregion

        QUAVADEX.Ctrl.CtrlDvTerceiro m_CtrlDvTerceiro;
    }
}
