namespace DraneTia.Forms
{
    partial class Form_ArtCreate_Lan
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
            this.m_dtv = new Resco.Controls.DetailView.DetailView();
            this.m_sep1 = new Resco.Controls.DetailView.Item();
            this.m_CodArt = new Resco.Controls.DetailView.ItemTextBox();
            this.m_Preco = new Resco.Controls.DetailView.ItemNumeric();
            this.m_TxIVA = new Resco.Controls.DetailView.ItemNumeric();
            this.m_TpArt = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Design = new Resco.Controls.DetailView.ItemTextBox();
            this.m_sep2 = new Resco.Controls.DetailView.Item();
            this.m_NrSerieCtrl = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_LoteCtrl = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_DtValCtrl = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_QtdACtrl = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_TpDscntCtrl = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_LoteCtrlP = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_DtValCtrlP = new Resco.Controls.DetailView.ItemCheckBox();
            this.SuspendLayout();
            // 
            // m_dtv
            // 
            this.m_dtv.BackColor = System.Drawing.Color.LightGray;
            this.m_dtv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dtv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, ((Resco.Controls.DetailView.FillDirection)(1)));
            this.m_dtv.Items.Add(this.m_sep1);
            this.m_dtv.Items.Add(this.m_CodArt);
            this.m_dtv.Items.Add(this.m_Preco);
            this.m_dtv.Items.Add(this.m_TxIVA);
            this.m_dtv.Items.Add(this.m_TpArt);
            this.m_dtv.Items.Add(this.m_Design);
            this.m_dtv.Items.Add(this.m_sep2);
            this.m_dtv.Items.Add(this.m_NrSerieCtrl);
            this.m_dtv.Items.Add(this.m_LoteCtrl);
            this.m_dtv.Items.Add(this.m_LoteCtrlP);
            this.m_dtv.Items.Add(this.m_DtValCtrl);
            this.m_dtv.Items.Add(this.m_DtValCtrlP);
            this.m_dtv.Items.Add(this.m_QtdACtrl);
            this.m_dtv.Items.Add(this.m_TpDscntCtrl);
            this.m_dtv.Location = new System.Drawing.Point(0, 0);
            this.m_dtv.Name = "m_dtv";
            this.m_dtv.ScrollbarWidth = 0;
            this.m_dtv.Size = new System.Drawing.Size(240, 320);
            this.m_dtv.TabIndex = 3;
            this.m_dtv.TabStop = false;
            this.m_dtv.TouchScrolling = true;
            this.m_dtv.UseGradient = true;
            // 
            // m_sep1
            // 
            this.m_sep1.ItemBorder = ((Resco.Controls.DetailView.ItemBorder)(0));
            this.m_sep1.LabelHeight = 0;
            this.m_sep1.Name = "m_sep1";
            this.m_sep1.Style = ((Resco.Controls.DetailView.RescoItemStyle)(2));
            // 
            // m_CodArt
            // 
            this.m_CodArt.DataMember = "CodArt";
            this.m_CodArt.Height = 20;
            this.m_CodArt.Label = "Código de artigo";
            this.m_CodArt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_CodArt.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_CodArt.MaxLength = 18;
            this.m_CodArt.Name = "m_CodArt";
            this.m_CodArt.Style = ((Resco.Controls.DetailView.RescoItemStyle)(2));
            // 
            // m_Preco
            // 
            this.m_Preco.DataMember = "Preco";
            this.m_Preco.DecimalPlaces = 2;
            this.m_Preco.DisplayFormat = "{0:0.##}";
            this.m_Preco.Height = 18;
            this.m_Preco.Label = "Preço:";
            this.m_Preco.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_Preco.LabelWidth = 80;
            this.m_Preco.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_Preco.Name = "m_Preco";
            this.m_Preco.NoneText = "";
            this.m_Preco.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Preco.UpDownAlign = ((Resco.Controls.NumericUpDown.UpDownAlignment)(6));
            // 
            // m_TxIVA
            // 
            this.m_TxIVA.DataMember = "TxIVA";
            this.m_TxIVA.DisplayFormat = "{0}%";
            this.m_TxIVA.Label = "Taxa IVA:";
            this.m_TxIVA.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_TxIVA.LabelWidth = 80;
            this.m_TxIVA.Name = "m_TxIVA";
            this.m_TxIVA.NoneText = "";
            this.m_TxIVA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_TxIVA.UpDownAlign = ((Resco.Controls.NumericUpDown.UpDownAlignment)(6));
            // 
            // m_TpArt
            // 
            this.m_TpArt.DataMember = "TpArt";
            this.m_TpArt.Label = "Dscnt. Art/Cli.:";
            this.m_TpArt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_TpArt.LabelWidth = 80;
            this.m_TpArt.Name = "m_TpArt";
            this.m_TpArt.NoneText = "";
            this.m_TpArt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_TpArt.UpDownAlign = ((Resco.Controls.NumericUpDown.UpDownAlignment)(6));
            // 
            // m_Design
            // 
            this.m_Design.AutoHeight = true;
            this.m_Design.DataMember = "Design";
            this.m_Design.Height = 20;
            this.m_Design.Label = "Descrição:";
            this.m_Design.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_Design.LabelWidth = 80;
            this.m_Design.MaxLength = 32;
            this.m_Design.MultiLine = true;
            this.m_Design.Name = "m_Design";
            // 
            // m_sep2
            // 
            this.m_sep2.Height = 5;
            this.m_sep2.ItemBorder = ((Resco.Controls.DetailView.ItemBorder)(0));
            this.m_sep2.Name = "m_sep2";
            this.m_sep2.Style = ((Resco.Controls.DetailView.RescoItemStyle)(2));
            // 
            // m_NrSerieCtrl
            // 
            this.m_NrSerieCtrl.ItemBorder = ((Resco.Controls.DetailView.ItemBorder)(2));
            this.m_NrSerieCtrl.ItemWidth = 100;
            this.m_NrSerieCtrl.Label = "Nr. Série";
            this.m_NrSerieCtrl.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_NrSerieCtrl.LabelWidth = 65;
            this.m_NrSerieCtrl.Name = "m_NrSerieCtrl";
            this.m_NrSerieCtrl.QuickChange = true;
            this.m_NrSerieCtrl.Style = ((Resco.Controls.DetailView.RescoItemStyle)(4));
            this.m_NrSerieCtrl.ThreeState = false;
            // 
            // m_LoteCtrl
            // 
            this.m_LoteCtrl.ItemBorder = ((Resco.Controls.DetailView.ItemBorder)(2));
            this.m_LoteCtrl.ItemWidth = 110;
            this.m_LoteCtrl.Label = "Lote";
            this.m_LoteCtrl.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_LoteCtrl.LabelWidth = 75;
            this.m_LoteCtrl.Name = "m_LoteCtrl";
            this.m_LoteCtrl.QuickChange = true;
            this.m_LoteCtrl.Style = ((Resco.Controls.DetailView.RescoItemStyle)(4));
            this.m_LoteCtrl.ThreeState = false;
            // 
            // m_DtValCtrl
            // 
            this.m_DtValCtrl.ItemBorder = ((Resco.Controls.DetailView.ItemBorder)(2));
            this.m_DtValCtrl.ItemWidth = 110;
            this.m_DtValCtrl.Label = "Data Validade";
            this.m_DtValCtrl.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_DtValCtrl.LabelWidth = 75;
            this.m_DtValCtrl.Name = "m_DtValCtrl";
            this.m_DtValCtrl.QuickChange = true;
            this.m_DtValCtrl.Style = ((Resco.Controls.DetailView.RescoItemStyle)(4));
            this.m_DtValCtrl.ThreeState = false;
            // 
            // m_QtdACtrl
            // 
            this.m_QtdACtrl.ItemBorder = ((Resco.Controls.DetailView.ItemBorder)(2));
            this.m_QtdACtrl.ItemWidth = 100;
            this.m_QtdACtrl.Label = "Qtd. Alt.";
            this.m_QtdACtrl.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_QtdACtrl.LabelWidth = 65;
            this.m_QtdACtrl.Name = "m_QtdACtrl";
            this.m_QtdACtrl.QuickChange = true;
            this.m_QtdACtrl.Style = ((Resco.Controls.DetailView.RescoItemStyle)(4));
            this.m_QtdACtrl.ThreeState = false;
            // 
            // m_TpDscntCtrl
            // 
            this.m_TpDscntCtrl.ItemBorder = ((Resco.Controls.DetailView.ItemBorder)(2));
            this.m_TpDscntCtrl.ItemWidth = 120;
            this.m_TpDscntCtrl.Label = "Dscnt. por valor";
            this.m_TpDscntCtrl.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_TpDscntCtrl.LabelWidth = 85;
            this.m_TpDscntCtrl.Name = "m_TpDscntCtrl";
            this.m_TpDscntCtrl.QuickChange = true;
            this.m_TpDscntCtrl.Style = ((Resco.Controls.DetailView.RescoItemStyle)(4));
            this.m_TpDscntCtrl.ThreeState = false;
            // 
            // m_LoteCtrlP
            // 
            this.m_LoteCtrlP.ItemBorder = ((Resco.Controls.DetailView.ItemBorder)(2));
            this.m_LoteCtrlP.ItemWidth = 100;
            this.m_LoteCtrlP.Label = "Ctrl Principal";
            this.m_LoteCtrlP.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_LoteCtrlP.LabelWidth = 65;
            this.m_LoteCtrlP.Name = "m_LoteCtrlP";
            this.m_LoteCtrlP.NewLine = false;
            this.m_LoteCtrlP.QuickChange = true;
            this.m_LoteCtrlP.Style = ((Resco.Controls.DetailView.RescoItemStyle)(4));
            this.m_LoteCtrlP.ThreeState = false;
            // 
            // m_DtValCtrlP
            // 
            this.m_DtValCtrlP.ItemBorder = ((Resco.Controls.DetailView.ItemBorder)(2));
            this.m_DtValCtrlP.ItemWidth = 100;
            this.m_DtValCtrlP.Label = "Ctrl Principal";
            this.m_DtValCtrlP.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_DtValCtrlP.LabelWidth = 65;
            this.m_DtValCtrlP.Name = "m_DtValCtrlP";
            this.m_DtValCtrlP.NewLine = false;
            this.m_DtValCtrlP.QuickChange = true;
            this.m_DtValCtrlP.Style = ((Resco.Controls.DetailView.RescoItemStyle)(4));
            this.m_DtValCtrlP.ThreeState = false;
            // 
            // Form_ArtCreate_Lan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_dtv);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_ArtCreate_Lan";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        #endregion

        private Resco.Controls.DetailView.DetailView m_dtv;
        private Resco.Controls.DetailView.Item m_sep1;
        private Resco.Controls.DetailView.ItemTextBox m_CodArt;
        private Resco.Controls.DetailView.ItemNumeric m_Preco;
        private Resco.Controls.DetailView.ItemNumeric m_TxIVA;
        private Resco.Controls.DetailView.ItemNumeric m_TpArt;
        private Resco.Controls.DetailView.ItemTextBox m_Design;
        private Resco.Controls.DetailView.Item m_sep2;
        private Resco.Controls.DetailView.ItemCheckBox m_NrSerieCtrl;
        private Resco.Controls.DetailView.ItemCheckBox m_LoteCtrl;
        private Resco.Controls.DetailView.ItemCheckBox m_DtValCtrl;
        private Resco.Controls.DetailView.ItemCheckBox m_QtdACtrl;
        private Resco.Controls.DetailView.ItemCheckBox m_TpDscntCtrl;
        private Resco.Controls.DetailView.ItemCheckBox m_LoteCtrlP;
        private Resco.Controls.DetailView.ItemCheckBox m_DtValCtrlP;
    }
}
