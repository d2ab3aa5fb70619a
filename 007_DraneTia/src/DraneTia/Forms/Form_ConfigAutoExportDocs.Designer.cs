namespace DraneTia.Forms
{
    partial class Form_ConfigAutoExportDocs
    {
        private System.ComponentModel.IContainer components = null;
        private Resco.Controls.DetailView.DetailView m_dtV;
        private Resco.Controls.DetailView.Item m_iSepHeader;

        #region Disposer

        protected override void Dispose(bool disposing)
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form

        private void InitializeComponent()
        {
            this.m_dtV = new Resco.Controls.DetailView.DetailView();
            this.m_iSepHeader = new Resco.Controls.DetailView.Item();
            this.SuspendLayout();
            this.m_dtV.BackColor = System.Drawing.Color.LightGray;

            this.m_dtV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dtV.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.Horizontal);
            this.m_dtV.Items.Add(this.m_iSepHeader);
            this.m_dtV.Location = new System.Drawing.Point(0, 0);
            this.m_dtV.Name = "m_dtV";
            this.m_dtV.PagerHeight = 25;
            this.m_dtV.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Bottom;

            this.m_dtV.ScrollbarWidth = 3;
            this.m_dtV.SeparatorWidth = 1;
            this.m_dtV.Size = new System.Drawing.Size(240, 320);
            this.m_dtV.TabIndex = 0;
            this.m_dtV.TabStop = false;
            this.m_dtV.UseGradient = true;
            this.m_iSepHeader.Height = 0;
            this.m_iSepHeader.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSepHeader.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_iSepHeader.LabelHeight = 20;
            this.m_iSepHeader.Name = "m_iSepHeader";
            this.m_iSepHeader.Style = Resco.Controls.DetailView.RescoItemStyle.Office2003;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_dtV);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Export. automática";
            this.Text = "Documento";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;

            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Closing);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
