namespace QUAVADEX.Ctrl {
    partial class CtrlDvImportDoc {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.m_dv = new Resco.Controls.DetailView.DetailView();
            this.m_iSep1 = new Resco.Controls.DetailView.Item();
            this.m_iDocList = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iNrDoc = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iSep2 = new Resco.Controls.DetailView.Item();
            this.m_iFlagArt = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlagTerc = new Resco.Controls.DetailView.ItemCheckBox();
            this.SuspendLayout();
            // 
            // m_dv
            // 
            this.m_dv.BackColor = System.Drawing.Color.LightGray;
            this.m_dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.ToBottom);
            this.m_dv.Items.Add(this.m_iSep1);
            this.m_dv.Items.Add(this.m_iDocList);
            this.m_dv.Items.Add(this.m_iNrDoc);
            this.m_dv.Items.Add(this.m_iSep2);
            this.m_dv.Items.Add(this.m_iFlagArt);
            this.m_dv.Items.Add(this.m_iFlagTerc);
            this.m_dv.LabelWidth = 0;
            this.m_dv.Location = new System.Drawing.Point(0, 0);
            this.m_dv.Name = "m_dv";
            this.m_dv.ScrollbarWidth = 0;
            this.m_dv.Size = new System.Drawing.Size(240, 320);
            this.m_dv.TabIndex = 3;
            this.m_dv.TabStop = false;
            this.m_dv.TouchScrolling = true;
            this.m_dv.UseGradient = true;
            // 
            // m_iSep1
            // 
            this.m_iSep1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSep1.LabelHeight = 0;
            this.m_iSep1.Name = "m_iSep1";
            this.m_iSep1.Style = Resco.Controls.DetailView.RescoItemStyle.Separator;
            // 
            // m_iDocList
            // 
            this.m_iDocList.Height = 20;
            this.m_iDocList.Label = "Documentos:";
            this.m_iDocList.LabelWidth = 68;
            this.m_iDocList.Name = "m_iDocList";
            this.m_iDocList.ReadOnly = true;
            // 
            // m_iNrDoc
            // 
            this.m_iNrDoc.Height = 20;
            this.m_iNrDoc.Label = "Número:";
            this.m_iNrDoc.LabelWidth = 68;
            this.m_iNrDoc.Maximum = new decimal(new int[] {
            1874919423,
            2328306,
            0,
            0});
            this.m_iNrDoc.Name = "m_iNrDoc";
            this.m_iNrDoc.NoneText = "";
            this.m_iNrDoc.UpDownWidth = 10;
            // 
            // m_iSep2
            // 
            this.m_iSep2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSep2.Name = "m_iSep2";
            // 
            // m_iFlagArt
            // 
            this.m_iFlagArt.Checked = true;
            this.m_iFlagArt.ItemBorder = Resco.Controls.DetailView.ItemBorder.Box;
            this.m_iFlagArt.ItemWidth = 90;
            this.m_iFlagArt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlagArt.LabelHeight = 0;
            this.m_iFlagArt.Name = "m_iFlagArt";
            this.m_iFlagArt.QuickChange = true;
            this.m_iFlagArt.Style = Resco.Controls.DetailView.RescoItemStyle.NET;
            this.m_iFlagArt.Text = "Artigos";
            this.m_iFlagArt.ThreeState = false;
            // 
            // m_iFlagTerc
            // 
            this.m_iFlagTerc.Checked = true;
            this.m_iFlagTerc.ItemBorder = Resco.Controls.DetailView.ItemBorder.Box;
            this.m_iFlagTerc.ItemWidth = 90;
            this.m_iFlagTerc.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlagTerc.LabelHeight = 0;
            this.m_iFlagTerc.Name = "m_iFlagTerc";
            this.m_iFlagTerc.QuickChange = true;
            this.m_iFlagTerc.Style = Resco.Controls.DetailView.RescoItemStyle.NET;
            this.m_iFlagTerc.Text = "Terceiros";
            this.m_iFlagTerc.ThreeState = false;
            // 
            // CtrlDvImportDocumento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.m_dv);
            this.Name = "CtrlDvImportDocumento";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }

        #endregion

        private Resco.Controls.DetailView.DetailView m_dv;
        private Resco.Controls.DetailView.Item m_iSep1;
        private Resco.Controls.DetailView.ItemTextBox m_iDocList;
        private Resco.Controls.DetailView.ItemNumeric m_iNrDoc;
        private Resco.Controls.DetailView.Item m_iSep2;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlagArt;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlagTerc;
    }
}
