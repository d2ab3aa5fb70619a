namespace QUAVADEX.Ctrl
{
	partial class CtrlDvArtigo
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
		private void InitializeComponent()
		{
			this.m_dv = new Resco.Controls.DetailView.DetailView();
			this.m_sep1 = new Resco.Controls.DetailView.Item();
			this.m_CodArt = new Resco.Controls.DetailView.ItemTextBox();
			this.m_Preco = new Resco.Controls.DetailView.ItemNumeric();
			this.m_Qtd = new Resco.Controls.DetailView.ItemNumeric();
			this.m_TxIVA = new Resco.Controls.DetailView.ItemNumeric();
			this.m_TpArtigo = new Resco.Controls.DetailView.ItemLink();
			this.m_NegccAC = new Resco.Controls.DetailView.ItemLink();
			this.m_Design = new Resco.Controls.DetailView.ItemTextBox();
			this.m_CDU_Linha = new Resco.Controls.DetailView.ItemTextBox();
			this.m_CDU_Agr = new Resco.Controls.DetailView.ItemTextBox();
			this.m_sep2 = new Resco.Controls.DetailView.Item();
			this.m_NrSerieCtrl = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_NrSerieMainCtrl = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_LoteCtrl = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_LoteMainCtrl = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_DtValCtrl = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_DtValMainCtrl = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_QtdACtrl = new Resco.Controls.DetailView.ItemCheckBox();
			this.m_TpDscntCtrl = new Resco.Controls.DetailView.ItemCheckBox();
			this.SuspendLayout();
			// 
			// m_dv
			// 
			this.m_dv.BackColor = System.Drawing.Color.LightGray;
			this.m_dv.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_dv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.ToRight);
			this.m_dv.Items.Add(this.m_sep1);
			this.m_dv.Items.Add(this.m_CodArt);
			this.m_dv.Items.Add(this.m_Preco);
			this.m_dv.Items.Add(this.m_Qtd);
			this.m_dv.Items.Add(this.m_TxIVA);
			this.m_dv.Items.Add(this.m_TpArtigo);
			this.m_dv.Items.Add(this.m_NegccAC);
			this.m_dv.Items.Add(this.m_Design);
			this.m_dv.Items.Add(this.m_CDU_Linha);
			this.m_dv.Items.Add(this.m_CDU_Agr);
			this.m_dv.Items.Add(this.m_sep2);
			this.m_dv.Items.Add(this.m_NrSerieCtrl);
			this.m_dv.Items.Add(this.m_NrSerieMainCtrl);
			this.m_dv.Items.Add(this.m_LoteCtrl);
			this.m_dv.Items.Add(this.m_LoteMainCtrl);
			this.m_dv.Items.Add(this.m_DtValCtrl);
			this.m_dv.Items.Add(this.m_DtValMainCtrl);
			this.m_dv.Items.Add(this.m_QtdACtrl);
			this.m_dv.Items.Add(this.m_TpDscntCtrl);
			this.m_dv.Location = new System.Drawing.Point(0, 0);
			this.m_dv.Name = "m_dv";
			this.m_dv.ScrollbarWidth = 0;
			this.m_dv.Size = new System.Drawing.Size(240, 320);
			this.m_dv.TabIndex = 3;
			this.m_dv.TabStop = false;
			this.m_dv.TouchScrolling = true;
			this.m_dv.UseGradient = true;
			// 
			// m_sep1
			// 
			this.m_sep1.Enabled = false;
			this.m_sep1.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
			this.m_sep1.LabelHeight = 0;
			this.m_sep1.Name = "m_sep1";
			this.m_sep1.Style = Resco.Controls.DetailView.RescoItemStyle.Panel;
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
			this.m_CodArt.Style = Resco.Controls.DetailView.RescoItemStyle.Panel;
			this.m_CodArt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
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
			this.m_Preco.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Stacked;
			// 
			// m_Qtd
			// 
			this.m_Qtd.DataMember = "Qtd";
			this.m_Qtd.DecimalPlaces = 3;
			this.m_Qtd.DisplayFormat = "{0:0.###}";
			this.m_Qtd.Height = 18;
			this.m_Qtd.Label = "Quantidade:";
			this.m_Qtd.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_Qtd.LabelWidth = 80;
			this.m_Qtd.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
			this.m_Qtd.Minimum = new decimal(new int[] {
            1215752192,
            23,
            0,
            -2147483648});
			this.m_Qtd.Name = "m_Qtd";
			this.m_Qtd.NoneText = "";
			this.m_Qtd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.m_Qtd.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Stacked;
			// 
			// m_TxIVA
			// 
			this.m_TxIVA.DataMember = "TxIVA";
			this.m_TxIVA.DisplayFormat = "{0}%";
			this.m_TxIVA.Height = 18;
			this.m_TxIVA.Label = "Taxa IVA:";
			this.m_TxIVA.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_TxIVA.LabelWidth = 80;
			this.m_TxIVA.Name = "m_TxIVA";
			this.m_TxIVA.NoneText = "";
			this.m_TxIVA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.m_TxIVA.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Stacked;
			// 
			// m_TpArtigo
			// 
			this.m_TpArtigo.ButtonLike = true;
			this.m_TpArtigo.DataMember = "TpArt";
			this.m_TpArtigo.DisplayFormat = "{0}";
			this.m_TpArtigo.Height = 19;
			this.m_TpArtigo.Label = "Dscnt. Art/Cli.:";
			this.m_TpArtigo.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_TpArtigo.LabelWidth = 80;
			this.m_TpArtigo.Name = "m_TpArtigo";
			this.m_TpArtigo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// m_NegccAC
			// 
			this.m_NegccAC.ButtonLike = true;
			this.m_NegccAC.Height = 18;
			this.m_NegccAC.Label = "Negoc. Art/Cli.:";
			this.m_NegccAC.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_NegccAC.LabelWidth = 80;
			this.m_NegccAC.Name = "m_NegccAC";
			this.m_NegccAC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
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
			// m_CDU_Linha
			// 
			this.m_CDU_Linha.DataMember = "TabCpAdicArt";
			this.m_CDU_Linha.Height = 18;
			this.m_CDU_Linha.Label = "CDU Linha:";
			this.m_CDU_Linha.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_CDU_Linha.LabelWidth = 80;
			this.m_CDU_Linha.Name = "m_CDU_Linha";
			this.m_CDU_Linha.ReadOnly = true;
			// 
			// m_CDU_Agr
			// 
			this.m_CDU_Agr.DataMember = "TabCpAdicAgr";
			this.m_CDU_Agr.Height = 18;
			this.m_CDU_Agr.Label = "CDU Agr.:";
			this.m_CDU_Agr.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_CDU_Agr.LabelWidth = 80;
			this.m_CDU_Agr.Name = "m_CDU_Agr";
			this.m_CDU_Agr.ReadOnly = true;
			// 
			// m_sep2
			// 
			this.m_sep2.Enabled = false;
			this.m_sep2.Height = 5;
			this.m_sep2.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
			this.m_sep2.Name = "m_sep2";
			this.m_sep2.Style = Resco.Controls.DetailView.RescoItemStyle.Panel;
			// 
			// m_NrSerieCtrl
			// 
			this.m_NrSerieCtrl.ItemBorder = Resco.Controls.DetailView.ItemBorder.All;
			this.m_NrSerieCtrl.ItemWidth = 100;
			this.m_NrSerieCtrl.Label = "Nr. Série";
			this.m_NrSerieCtrl.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_NrSerieCtrl.LabelWidth = 65;
			this.m_NrSerieCtrl.Name = "m_NrSerieCtrl";
			this.m_NrSerieCtrl.QuickChange = true;
			this.m_NrSerieCtrl.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
			this.m_NrSerieCtrl.ThreeState = false;
			// 
			// m_NrSerieMainCtrl
			// 
			this.m_NrSerieMainCtrl.Enabled = false;
			this.m_NrSerieMainCtrl.ItemBorder = Resco.Controls.DetailView.ItemBorder.All;
			this.m_NrSerieMainCtrl.ItemWidth = 105;
			this.m_NrSerieMainCtrl.Label = "Ctrl. Principal";
			this.m_NrSerieMainCtrl.LabelWidth = 75;
			this.m_NrSerieMainCtrl.Name = "m_NrSerieMainCtrl";
			this.m_NrSerieMainCtrl.NewLine = false;
			this.m_NrSerieMainCtrl.QuickChange = true;
			this.m_NrSerieMainCtrl.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
			this.m_NrSerieMainCtrl.ThreeState = false;
			// 
			// m_LoteCtrl
			// 
			this.m_LoteCtrl.ItemBorder = Resco.Controls.DetailView.ItemBorder.All;
			this.m_LoteCtrl.ItemWidth = 100;
			this.m_LoteCtrl.Label = "Lote";
			this.m_LoteCtrl.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_LoteCtrl.LabelWidth = 65;
			this.m_LoteCtrl.Name = "m_LoteCtrl";
			this.m_LoteCtrl.QuickChange = true;
			this.m_LoteCtrl.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
			this.m_LoteCtrl.ThreeState = false;
			// 
			// m_LoteMainCtrl
			// 
			this.m_LoteMainCtrl.Enabled = false;
			this.m_LoteMainCtrl.ItemBorder = Resco.Controls.DetailView.ItemBorder.All;
			this.m_LoteMainCtrl.ItemWidth = 105;
			this.m_LoteMainCtrl.Label = "Ctrl. Principal";
			this.m_LoteMainCtrl.LabelWidth = 75;
			this.m_LoteMainCtrl.Name = "m_LoteMainCtrl";
			this.m_LoteMainCtrl.NewLine = false;
			this.m_LoteMainCtrl.QuickChange = true;
			this.m_LoteMainCtrl.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
			this.m_LoteMainCtrl.ThreeState = false;
			// 
			// m_DtValCtrl
			// 
			this.m_DtValCtrl.ItemBorder = Resco.Controls.DetailView.ItemBorder.All;
			this.m_DtValCtrl.ItemWidth = 100;
			this.m_DtValCtrl.Label = "Dt. Validade";
			this.m_DtValCtrl.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_DtValCtrl.LabelWidth = 65;
			this.m_DtValCtrl.Name = "m_DtValCtrl";
			this.m_DtValCtrl.QuickChange = true;
			this.m_DtValCtrl.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
			this.m_DtValCtrl.ThreeState = false;
			// 
			// m_DtValMainCtrl
			// 
			this.m_DtValMainCtrl.Enabled = false;
			this.m_DtValMainCtrl.ItemBorder = Resco.Controls.DetailView.ItemBorder.All;
			this.m_DtValMainCtrl.ItemWidth = 105;
			this.m_DtValMainCtrl.Label = "Ctrl. Principal";
			this.m_DtValMainCtrl.LabelWidth = 75;
			this.m_DtValMainCtrl.Name = "m_DtValMainCtrl";
			this.m_DtValMainCtrl.NewLine = false;
			this.m_DtValMainCtrl.QuickChange = true;
			this.m_DtValMainCtrl.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
			this.m_DtValMainCtrl.ThreeState = false;
			// 
			// m_QtdACtrl
			// 
			this.m_QtdACtrl.ItemBorder = Resco.Controls.DetailView.ItemBorder.All;
			this.m_QtdACtrl.ItemWidth = 100;
			this.m_QtdACtrl.Label = "Qtd. Alt.";
			this.m_QtdACtrl.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_QtdACtrl.LabelWidth = 65;
			this.m_QtdACtrl.Name = "m_QtdACtrl";
			this.m_QtdACtrl.QuickChange = true;
			this.m_QtdACtrl.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
			this.m_QtdACtrl.ThreeState = false;
			// 
			// m_TpDscntCtrl
			// 
			this.m_TpDscntCtrl.ItemBorder = Resco.Controls.DetailView.ItemBorder.All;
			this.m_TpDscntCtrl.ItemWidth = 120;
			this.m_TpDscntCtrl.Label = "Dscnt. por valor";
			this.m_TpDscntCtrl.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.m_TpDscntCtrl.LabelWidth = 85;
			this.m_TpDscntCtrl.Name = "m_TpDscntCtrl";
			this.m_TpDscntCtrl.QuickChange = true;
			this.m_TpDscntCtrl.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
			this.m_TpDscntCtrl.ThreeState = false;
			// 
			// CtrlDvArtigo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.m_dv);
			this.Name = "CtrlDvArtigo";
			this.Size = new System.Drawing.Size(240, 320);
			this.ResumeLayout(false);

		}

		#endregion

		private Resco.Controls.DetailView.DetailView m_dv;
		private Resco.Controls.DetailView.Item m_sep1;
		private Resco.Controls.DetailView.ItemTextBox m_CodArt;
		private Resco.Controls.DetailView.ItemNumeric m_Preco;
		private Resco.Controls.DetailView.ItemNumeric m_Qtd;
		private Resco.Controls.DetailView.ItemNumeric m_TxIVA;
		private Resco.Controls.DetailView.ItemLink m_TpArtigo;
		private Resco.Controls.DetailView.ItemLink m_NegccAC;
		private Resco.Controls.DetailView.ItemTextBox m_Design;
		private Resco.Controls.DetailView.ItemTextBox m_CDU_Linha;
		private Resco.Controls.DetailView.ItemTextBox m_CDU_Agr;
		private Resco.Controls.DetailView.Item m_sep2;
		private Resco.Controls.DetailView.ItemCheckBox m_NrSerieCtrl;
		private Resco.Controls.DetailView.ItemCheckBox m_NrSerieMainCtrl;
		private Resco.Controls.DetailView.ItemCheckBox m_LoteCtrl;
		private Resco.Controls.DetailView.ItemCheckBox m_LoteMainCtrl;
		private Resco.Controls.DetailView.ItemCheckBox m_DtValCtrl;
		private Resco.Controls.DetailView.ItemCheckBox m_DtValMainCtrl;
		private Resco.Controls.DetailView.ItemCheckBox m_QtdACtrl;
		private Resco.Controls.DetailView.ItemCheckBox m_TpDscntCtrl;
	}
}
