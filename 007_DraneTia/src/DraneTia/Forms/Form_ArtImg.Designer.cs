using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace DraneTia.Forms
{
    partial class Form_ArtImg
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox m_ImgBox;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_ArtImg));
            this.m_ImgBox = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // m_ImgBox
            // 
            this.m_ImgBox.BackColor = System.Drawing.Color.LightGray;
            this.m_ImgBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ImgBox.Image = ((System.Drawing.Image)(resources.GetObject("m_ImgBox.Image")));
            this.m_ImgBox.Location = new System.Drawing.Point(0, 0);
            this.m_ImgBox.Name = "m_ImgBox";
            this.m_ImgBox.Size = new System.Drawing.Size(240, 320);
            this.m_ImgBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // Form_ArtImg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_ImgBox);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_ArtImg";
            this.Text = "FormArtImg";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
    }
}
