using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QUAVADEX.Ctrl
{
    partial class CtrlProgressBar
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
            this.m_ProgressBar = new Resco.Controls.ProgressBar.ProgressBar();
            this.m_BtnCancel = new Resco.Controls.OutlookControls.ImageButton();
            this.m_lbl_info = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_BtnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ProgressBar
            // 
            this.m_ProgressBar.BackgroundColor = System.Drawing.SystemColors.Window;
            this.m_ProgressBar.BackgroundGradientColor = new Resco.Controls.ProgressBar.GradientColor(System.Drawing.Color.WhiteSmoke, System.Drawing.Color.Gainsboro, System.Drawing.Color.Silver, System.Drawing.Color.Gray, 40, 40, Resco.Controls.ProgressBar.FillDirection.Vertical);
            this.m_ProgressBar.BarColor = System.Drawing.SystemColors.GrayText;
            this.m_ProgressBar.BarGradientColor = new Resco.Controls.ProgressBar.GradientColor(System.Drawing.Color.Honeydew, System.Drawing.Color.LightGreen, System.Drawing.Color.LimeGreen, System.Drawing.Color.Green, 40, 40, Resco.Controls.ProgressBar.FillDirection.Vertical);
            this.m_ProgressBar.BarStyle = Resco.Controls.ProgressBar.ProgressBarBarStyle.Left;
            this.m_ProgressBar.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_ProgressBar.BorderStyle = Resco.Controls.ProgressBar.ProgressBarBorderStyle.FixedSingle;
            this.m_ProgressBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_ProgressBar.Location = new System.Drawing.Point(0, 0);
            this.m_ProgressBar.Maximum = 234;
            this.m_ProgressBar.Name = "m_ProgressBar";
            this.m_ProgressBar.ShowText = true;
            this.m_ProgressBar.Size = new System.Drawing.Size(240, 23);
            this.m_ProgressBar.TabIndex = 13;
            this.m_ProgressBar.Text = "43%";
            this.m_ProgressBar.Value = 100;
            // 
            // m_BtnCancel
            // 
            this.m_BtnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.m_BtnCancel.BorderColor = System.Drawing.Color.LightGray;
            this.m_BtnCancel.BorderEnabled = true;
            this.m_BtnCancel.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.Custom;
            this.m_BtnCancel.GradientColors = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.White, System.Drawing.Color.Black, Resco.Controls.OutlookControls.FillDirection.Horizontal);
            this.m_BtnCancel.GradientColorsPressed = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.Black, System.Drawing.Color.White, Resco.Controls.OutlookControls.FillDirection.Horizontal);
            this.m_BtnCancel.Location = new System.Drawing.Point(144, 50);
            this.m_BtnCancel.Name = "m_BtnCancel";
            this.m_BtnCancel.Size = new System.Drawing.Size(93, 31);
            this.m_BtnCancel.TabIndex = 14;
            this.m_BtnCancel.Text = "Cancelar";
            // 
            // m_lbl_info
            // 
            this.m_lbl_info.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_lbl_info.Location = new System.Drawing.Point(0, 23);
            this.m_lbl_info.Name = "m_lbl_info";
            this.m_lbl_info.Size = new System.Drawing.Size(240, 27);
            this.m_lbl_info.Text = "Importaçao de artigos...";
            // 
            // CtrlProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.m_lbl_info);
            this.Controls.Add(this.m_BtnCancel);
            this.Controls.Add(this.m_ProgressBar);
            this.Name = "CtrlProgressBar";
            this.Size = new System.Drawing.Size(240, 84);
            ((System.ComponentModel.ISupportInitialize)(this.m_BtnCancel)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        public Resco.Controls.ProgressBar.ProgressBar m_ProgressBar;
        private Resco.Controls.OutlookControls.ImageButton m_BtnCancel;
        public System.Windows.Forms.Label m_lbl_info;
    }
}
