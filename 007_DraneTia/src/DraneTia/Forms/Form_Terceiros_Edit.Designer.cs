namespace DraneTia.Forms
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DraneTia.Ctrl;

    public partial class Form_Terceiros_Edit : QUAVADEX.Forms.Form_Base
    {
        #region Fields (4)

        private IContainer components = null;
        private CtrlFichaCli m_CtrlFichaCli;
        private Ctx m_Context;
        private long m_aiCli;

        #endregion Fields

        #region Methods (2)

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
            this.m_CtrlFichaCli = new DraneTia.Ctrl.CtrlFichaCli();
            this.SuspendLayout();

            // m_CtrlListDoc
            //
            this.m_CtrlFichaCli.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CtrlFichaCli.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlFichaCli.Name = "m_CtrlListDoc";
            this.m_CtrlFichaCli.Size = new System.Drawing.Size(240, 294);
            this.m_CtrlFichaCli.TabIndex = 2;

            // Form_FichaTerceiro
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.m_CtrlFichaCli);
            this.MinimizeBox = false;
            this.Name = "Form_FichaTerceiro";
            this.Text = "Form_FichaTerceiro";
            this.ResumeLayout(false);
        }

        #endregion Methods
    }
}
