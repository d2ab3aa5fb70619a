namespace DraneTia.Forms
{
    partial class Form_Art_Edit
    {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.m_dtv = new Resco.Controls.DetailView.DetailView();
            this.m_sep1 = new Resco.Controls.DetailView.Item();
            this.m_CodArt = new Resco.Controls.DetailView.ItemTextBox();
            this.m_Qtd = new Resco.Controls.DetailView.ItemNumeric();
            this.m_QtdA = new Resco.Controls.DetailView.ItemNumeric();
            this.m_TxIVA = new Resco.Controls.DetailView.ItemNumeric();
            this.m_TpArtigo = new Resco.Controls.DetailView.ItemLink();
            this.m_NegccAC = new Resco.Controls.DetailView.ItemLink();
            this.m_Design = new Resco.Controls.DetailView.ItemTextBox();
            this.m_Design01 = new Resco.Controls.DetailView.ItemTextBox();
            this.m_CDU_Linha = new Resco.Controls.DetailView.ItemTextBox();
            this.m_CDU_Agr = new Resco.Controls.DetailView.ItemTextBox();
            this.m_Preco = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Preco1 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Preco2 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Preco3 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Preco4 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Preco5 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Preco6 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Preco7 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Preco8 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Preco9 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_PrecoCusto = new Resco.Controls.DetailView.ItemNumeric();
            this.m_QtdEmb = new Resco.Controls.DetailView.ItemNumeric();
            this.m_Img = new Resco.Controls.DetailView.ItemLink();
            this.m_SAFT = new Resco.Controls.DetailView.ItemComboBox();
            this.m_sep2 = new Resco.Controls.DetailView.Item();
            this.Item28 = new Resco.Controls.DetailView.Item();
            this.Item29 = new Resco.Controls.DetailView.Item();
            this.m_TpMovAuto = new Resco.Controls.DetailView.ItemComboBox();
            this.m_CodMovAuto = new Resco.Controls.DetailView.ItemTextBox();
            this.m_MultQtd = new Resco.Controls.DetailView.ItemNumeric();
            this.m_QtdOferta = new Resco.Controls.DetailView.ItemNumeric();
            this.m_sep4 = new Resco.Controls.DetailView.Item();
            this.Item30 = new Resco.Controls.DetailView.Item();
            this.Item31 = new Resco.Controls.DetailView.Item();
            this.m_Grupo0 = new Resco.Controls.DetailView.ItemLink();
            this.m_Grupo1 = new Resco.Controls.DetailView.ItemLink();
            this.m_Grupo2 = new Resco.Controls.DetailView.ItemLink();
            this.m_sep3 = new Resco.Controls.DetailView.Item();
            this.m_NrSerieCtrl = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_LoteCtrl = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_DtValCtrl = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_QtdACtrl = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_TpDscntCtrl = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_FlgSuspenso = new Resco.Controls.DetailView.ItemCheckBox();            
            this.SuspendLayout();
            // 
            // m_dtv
            // 
            this.m_dtv.BackColor = System.Drawing.Color.LightGray;
            this.m_dtv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dtv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.Vertical);
            this.m_dtv.Items.Add(this.m_sep1);
            this.m_dtv.Items.Add(this.m_CodArt);
            this.m_dtv.Items.Add(this.m_Qtd);
            this.m_dtv.Items.Add(this.m_QtdA);
            this.m_dtv.Items.Add(this.m_TxIVA);
            this.m_dtv.Items.Add(this.m_TpArtigo);
            this.m_dtv.Items.Add(this.m_NegccAC);
            this.m_dtv.Items.Add(this.m_Design);
            this.m_dtv.Items.Add(this.m_Design01);
            this.m_dtv.Items.Add(this.m_CDU_Linha);
            this.m_dtv.Items.Add(this.m_CDU_Agr);
            this.m_dtv.Items.Add(this.m_Preco);
            this.m_dtv.Items.Add(this.m_Preco1);
            this.m_dtv.Items.Add(this.m_Preco2);
            this.m_dtv.Items.Add(this.m_Preco3);
            this.m_dtv.Items.Add(this.m_Preco4);
            this.m_dtv.Items.Add(this.m_Preco5);
            this.m_dtv.Items.Add(this.m_Preco6);
            this.m_dtv.Items.Add(this.m_Preco7);
            this.m_dtv.Items.Add(this.m_Preco8);
            this.m_dtv.Items.Add(this.m_Preco9);
            this.m_dtv.Items.Add(this.m_PrecoCusto);
            this.m_dtv.Items.Add(this.m_QtdEmb);
            this.m_dtv.Items.Add(this.m_Img);
            this.m_dtv.Items.Add(this.m_SAFT);
            this.m_dtv.Items.Add(this.m_sep2);
            this.m_dtv.Items.Add(this.Item28);
            this.m_dtv.Items.Add(this.Item29);
            this.m_dtv.Items.Add(this.m_TpMovAuto);
            this.m_dtv.Items.Add(this.m_CodMovAuto);
            this.m_dtv.Items.Add(this.m_MultQtd);
            this.m_dtv.Items.Add(this.m_QtdOferta);
            this.m_dtv.Items.Add(this.m_sep4);
            this.m_dtv.Items.Add(this.Item30);
            this.m_dtv.Items.Add(this.Item31);
            this.m_dtv.Items.Add(this.m_Grupo0);
            this.m_dtv.Items.Add(this.m_Grupo1);
            this.m_dtv.Items.Add(this.m_Grupo2);
            this.m_dtv.Items.Add(this.m_sep3);
            this.m_dtv.Items.Add(this.m_NrSerieCtrl);
            this.m_dtv.Items.Add(this.m_LoteCtrl);
            this.m_dtv.Items.Add(this.m_DtValCtrl);
            this.m_dtv.Items.Add(this.m_QtdACtrl);
            this.m_dtv.Items.Add(this.m_TpDscntCtrl);
            this.m_dtv.Items.Add(this.m_FlgSuspenso);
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
            this.m_sep1.Enabled = false;
            this.m_sep1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep1.LabelHeight = 0;
            this.m_sep1.Name = "m_sep1";
            this.m_sep1.Style = Resco.Controls.DetailView.RescoItemStyle.Value2XXP;
            // 
            // m_CodArt
            // 
            this.m_CodArt.DataMember = "CodArt";
            this.m_CodArt.Enabled = false;
            this.m_CodArt.Height = 20;
            this.m_CodArt.Label = "Código de artigo";
            this.m_CodArt.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_CodArt.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_CodArt.MaxLength = 18;
            this.m_CodArt.Name = "m_CodArt";
            this.m_CodArt.Style = Resco.Controls.DetailView.RescoItemStyle.Value2XXP;
            this.m_CodArt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_Qtd
            // 
            this.m_Qtd.DataMember = "Qtd";
            this.m_Qtd.DecimalPlaces = 3;
            this.m_Qtd.DisplayFormat = "{0:0.###}";
            this.m_Qtd.Enabled = false;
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
            this.m_Qtd.ReadOnly = true;
            this.m_Qtd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Qtd.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.FromThere;
            // 
            // m_QtdA
            // 
            this.m_QtdA.DataMember = "QtdLog";
            this.m_QtdA.Enabled = false;
            this.m_QtdA.Height = 18;
            this.m_QtdA.Label = "Quantidade Alt.:";
            this.m_QtdA.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_QtdA.LabelWidth = 80;
            this.m_QtdA.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_QtdA.Minimum = new decimal(new int[] {
            1215752192,
            23,
            0,
            -2147483648});
            this.m_QtdA.Name = "m_QtdA";
            this.m_QtdA.NoneText = "";
            this.m_QtdA.ReadOnly = true;
            this.m_QtdA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_QtdA.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.FromThere;
            // 
            // m_TxIVA
            // 
            this.m_TxIVA.DataMember = "TxIVA";
            this.m_TxIVA.DisplayFormat = "{0}%";
            this.m_TxIVA.Enabled = false;
            this.m_TxIVA.Height = 18;
            this.m_TxIVA.Label = "Taxa IVA:";
            this.m_TxIVA.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_TxIVA.LabelWidth = 80;
            this.m_TxIVA.Name = "m_TxIVA";
            this.m_TxIVA.NoneText = "";
            this.m_TxIVA.ReadOnly = true;
            this.m_TxIVA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_TxIVA.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.FromThere;
            // 
            // m_TpArtigo
            // 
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
            this.m_Design.Enabled = false;
            this.m_Design.Height = 20;
            this.m_Design.Label = "Descrição 1:";
            this.m_Design.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_Design.LabelWidth = 80;
            this.m_Design.MaxLength = 32;
            this.m_Design.MultiLine = true;
            this.m_Design.Name = "m_Design";
            // 
            // m_Design01
            // 
            this.m_Design01.AutoHeight = true;
            this.m_Design01.DataMember = "Design01";
            this.m_Design01.Enabled = false;
            this.m_Design01.Height = 20;
            this.m_Design01.Label = "Descrição 2:";
            this.m_Design01.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_Design01.LabelWidth = 80;
            this.m_Design01.MaxLength = 32;
            this.m_Design01.MultiLine = true;
            this.m_Design01.Name = "m_Design01";
            // 
            // m_CDU_Linha
            // 
            this.m_CDU_Linha.DataMember = "TabCpAdicArt";
            this.m_CDU_Linha.Enabled = false;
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
            this.m_CDU_Agr.Enabled = false;
            this.m_CDU_Agr.Height = 18;
            this.m_CDU_Agr.Label = "CDU Agr.:";
            this.m_CDU_Agr.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_CDU_Agr.LabelWidth = 80;
            this.m_CDU_Agr.Name = "m_CDU_Agr";
            this.m_CDU_Agr.ReadOnly = true;
            // 
            // m_Preco
            // 
            this.m_Preco.DataMember = "Preco";
            this.m_Preco.DecimalPlaces = 2;
            this.m_Preco.DisplayFormat = "{0:0.##}";
            this.m_Preco.Enabled = false;
            this.m_Preco.Height = 18;
            this.m_Preco.Label = "Preço0:";
            this.m_Preco.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_Preco.LabelWidth = 80;
            this.m_Preco.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_Preco.Name = "m_Preco";
            this.m_Preco.NoneText = "";
            this.m_Preco.ReadOnly = true;
            this.m_Preco.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Preco.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.FromThere;
            // 
            // m_Preco1
            // 
            this.m_Preco1.DataMember = "Preco1";
            this.m_Preco1.DecimalPlaces = 2;
            this.m_Preco1.DisplayFormat = "{0:0.##}";
            this.m_Preco1.Enabled = false;
            this.m_Preco1.Height = 18;
            this.m_Preco1.Label = "Preço1:";
            this.m_Preco1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_Preco1.LabelWidth = 80;
            this.m_Preco1.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_Preco1.Name = "m_Preco1";
            this.m_Preco1.NoneText = "";
            this.m_Preco1.ReadOnly = true;
            this.m_Preco1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Preco1.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.FromThere;
            // 
            // m_Preco2
            // 
            this.m_Preco2.DataMember = "Preco2";
            this.m_Preco2.DecimalPlaces = 2;
            this.m_Preco2.DisplayFormat = "{0:0.##}";
            this.m_Preco2.Enabled = false;
            this.m_Preco2.Height = 18;
            this.m_Preco2.Label = "Preço2:";
            this.m_Preco2.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_Preco2.LabelWidth = 80;
            this.m_Preco2.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_Preco2.Name = "m_Preco2";
            this.m_Preco2.NoneText = "";
            this.m_Preco2.ReadOnly = true;
            this.m_Preco2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Preco2.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.FromThere;
            // 
            // m_Preco3
            // 
            this.m_Preco3.DataMember = "Preco3";
            this.m_Preco3.DecimalPlaces = 2;
            this.m_Preco3.DisplayFormat = "{0:0.##}";
            this.m_Preco3.Enabled = false;
            this.m_Preco3.Height = 18;
            this.m_Preco3.Label = "Preço3:";
            this.m_Preco3.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_Preco3.LabelWidth = 80;
            this.m_Preco3.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_Preco3.Name = "m_Preco3";
            this.m_Preco3.NoneText = "";
            this.m_Preco3.ReadOnly = true;
            this.m_Preco3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Preco3.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.FromThere;
            // 
            // m_Preco4
            // 
            this.m_Preco4.DataMember = "Preco4";
            this.m_Preco4.DecimalPlaces = 2;
            this.m_Preco4.DisplayFormat = "{0:0.##}";
            this.m_Preco4.Enabled = false;
            this.m_Preco4.Height = 18;
            this.m_Preco4.Label = "Preço4:";
            this.m_Preco4.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_Preco4.LabelWidth = 80;
            this.m_Preco4.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_Preco4.Name = "m_Preco4";
            this.m_Preco4.NoneText = "";
            this.m_Preco4.ReadOnly = true;
            this.m_Preco4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Preco4.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.FromThere;
            // 
            // m_Preco5
            // 
            this.m_Preco5.DataMember = "Preco5";
            this.m_Preco5.DecimalPlaces = 2;
            this.m_Preco5.DisplayFormat = "{0:0.##}";
            this.m_Preco5.Enabled = false;
            this.m_Preco5.Height = 18;
            this.m_Preco5.Label = "Preço5:";
            this.m_Preco5.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_Preco5.LabelWidth = 80;
            this.m_Preco5.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_Preco5.Name = "m_Preco5";
            this.m_Preco5.NoneText = "";
            this.m_Preco5.ReadOnly = true;
            this.m_Preco5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Preco5.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.FromThere;
            // 
            // m_Preco6
            // 
            this.m_Preco6.DataMember = "Preco6";
            this.m_Preco6.DecimalPlaces = 2;
            this.m_Preco6.DisplayFormat = "{0:0.##}";
            this.m_Preco6.Enabled = false;
            this.m_Preco6.Height = 18;
            this.m_Preco6.Label = "Preço6:";
            this.m_Preco6.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_Preco6.LabelWidth = 80;
            this.m_Preco6.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_Preco6.Name = "m_Preco6";
            this.m_Preco6.NoneText = "";
            this.m_Preco6.ReadOnly = true;
            this.m_Preco6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Preco6.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.FromThere;
            // 
            // m_Preco7
            // 
            this.m_Preco7.DataMember = "Preco7";
            this.m_Preco7.DecimalPlaces = 2;
            this.m_Preco7.DisplayFormat = "{0:0.##}";
            this.m_Preco7.Enabled = false;
            this.m_Preco7.Height = 18;
            this.m_Preco7.Label = "Preço7:";
            this.m_Preco7.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_Preco7.LabelWidth = 80;
            this.m_Preco7.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_Preco7.Name = "m_Preco7";
            this.m_Preco7.NoneText = "";
            this.m_Preco7.ReadOnly = true;
            this.m_Preco7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Preco7.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.FromThere;
            // 
            // m_Preco8
            // 
            this.m_Preco8.DataMember = "Preco8";
            this.m_Preco8.DecimalPlaces = 2;
            this.m_Preco8.DisplayFormat = "{0:0.##}";
            this.m_Preco8.Enabled = false;
            this.m_Preco8.Height = 18;
            this.m_Preco8.Label = "Preço8:";
            this.m_Preco8.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_Preco8.LabelWidth = 80;
            this.m_Preco8.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_Preco8.Name = "m_Preco8";
            this.m_Preco8.NoneText = "";
            this.m_Preco8.ReadOnly = true;
            this.m_Preco8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Preco8.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.FromThere;
            // 
            // m_Preco9
            // 
            this.m_Preco9.DataMember = "Preco9";
            this.m_Preco9.DecimalPlaces = 2;
            this.m_Preco9.DisplayFormat = "{0:0.##}";
            this.m_Preco9.Enabled = false;
            this.m_Preco9.Height = 18;
            this.m_Preco9.Label = "Preço9:";
            this.m_Preco9.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_Preco9.LabelWidth = 80;
            this.m_Preco9.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_Preco9.Name = "m_Preco9";
            this.m_Preco9.NoneText = "";
            this.m_Preco9.ReadOnly = true;
            this.m_Preco9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_Preco9.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.FromThere;
            // 
            // m_PrecoCusto
            // 
            this.m_PrecoCusto.DataMember = "PrecoCusto";
            this.m_PrecoCusto.DecimalPlaces = 2;
            this.m_PrecoCusto.DisplayFormat = "{0:0.##}";
            this.m_PrecoCusto.Enabled = false;
            this.m_PrecoCusto.Height = 18;
            this.m_PrecoCusto.Label = "Preço Custo:";
            this.m_PrecoCusto.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_PrecoCusto.LabelWidth = 80;
            this.m_PrecoCusto.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_PrecoCusto.Name = "m_PrecoCusto";
            this.m_PrecoCusto.ReadOnly = true;
            this.m_PrecoCusto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_PrecoCusto.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.FromThere;
            // 
            // m_QtdEmb
            // 
            this.m_QtdEmb.DataMember = "QtdEmb";
            this.m_QtdEmb.DecimalPlaces = 3;
            this.m_QtdEmb.DisplayFormat = "{0:0.###}";
            this.m_QtdEmb.Enabled = false;
            this.m_QtdEmb.Height = 18;
            this.m_QtdEmb.Label = "Qtd.Embalagem:";
            this.m_QtdEmb.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_QtdEmb.LabelWidth = 80;
            this.m_QtdEmb.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_QtdEmb.Minimum = new decimal(new int[] {
            1215752192,
            23,
            0,
            -2147483648});
            this.m_QtdEmb.Name = "m_QtdEmb";
            this.m_QtdEmb.ReadOnly = true;
            this.m_QtdEmb.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_QtdEmb.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.FromThere;
            // 
            // m_Img
            // 
            this.m_Img.ButtonLike = true;
            this.m_Img.Height = 23;
            this.m_Img.Label = "Imagem:";
            this.m_Img.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_Img.LabelWidth = 80;
            this.m_Img.Name = "m_Img";
            this.m_Img.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_SAFT
            // 
            this.m_SAFT.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
            this.m_SAFT.Enabled = false;
            this.m_SAFT.Height = 18;
            this.m_SAFT.ItemBorder = Resco.Controls.DetailView.ItemBorder.Box;
            this.m_SAFT.Label = "SAF-T PT:";
            this.m_SAFT.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_SAFT.LabelWidth = 80;
            this.m_SAFT.Name = "m_SAFT";
            this.m_SAFT.StringData = new string[] {
        "",
        "P - Produtos",
        "S - Serviços",
        "O - Outros",
        "I - Impostos",
        " taxas e enc"};
            // 
            // m_sep2
            // 
            this.m_sep2.Enabled = false;
            this.m_sep2.Height = 5;
            this.m_sep2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep2.Name = "m_sep2";
            this.m_sep2.Style = Resco.Controls.DetailView.RescoItemStyle.Value2XXP;
            // 
            // Item28
            // 
            this.Item28.Height = 0;
            this.Item28.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.Item28.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
            this.Item28.LabelHeight = 3;
            this.Item28.Name = "Item28";
            this.Item28.Style = Resco.Controls.DetailView.RescoItemStyle.Value2XXP;
            // 
            // Item29
            // 
            this.Item29.Height = 0;
            this.Item29.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.Item29.Label = "Relação com outros artigos";
            this.Item29.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.Item29.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
            this.Item29.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Item29.Name = "Item29";
            this.Item29.Style = Resco.Controls.DetailView.RescoItemStyle.Value2XXP;
            // 
            // m_TpMovAuto
            // 
            this.m_TpMovAuto.DataMember = "TpMovAuto";
            this.m_TpMovAuto.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
            this.m_TpMovAuto.Enabled = false;
            this.m_TpMovAuto.Height = 18;
            this.m_TpMovAuto.ItemBorder = Resco.Controls.DetailView.ItemBorder.Box;
            this.m_TpMovAuto.Label = "Tipo movimento:";
            this.m_TpMovAuto.LabelWidth = 80;
            this.m_TpMovAuto.Name = "m_TpMovAuto";
            this.m_TpMovAuto.StringData = new string[] {
        "",
        "Grosso",
        "Retalho",
        "Ofertas"};
            // 
            // m_CodMovAuto
            // 
            this.m_CodMovAuto.DataMember = "CodMovAuto";
            this.m_CodMovAuto.Enabled = false;
            this.m_CodMovAuto.Height = 18;
            this.m_CodMovAuto.Label = "Cod. de artigo:";
            this.m_CodMovAuto.LabelWidth = 80;
            this.m_CodMovAuto.Name = "m_CodMovAuto";
            // 
            // m_MultQtd
            // 
            this.m_MultQtd.DataMember = "MultQtdOferta";
            this.m_MultQtd.DecimalPlaces = 3;
            this.m_MultQtd.DisplayFormat = "{0:0.###}";
            this.m_MultQtd.Enabled = false;
            this.m_MultQtd.Height = 18;
            this.m_MultQtd.Label = "Mult. de Qtd.:";
            this.m_MultQtd.LabelWidth = 80;
            this.m_MultQtd.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_MultQtd.Minimum = new decimal(new int[] {
            1215752192,
            23,
            0,
            -2147483648});
            this.m_MultQtd.Name = "m_MultQtd";
            this.m_MultQtd.ReadOnly = true;
            this.m_MultQtd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_MultQtd.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.FromThere;
            // 
            // m_QtdOferta
            // 
            this.m_QtdOferta.DataMember = "QtdOferta";
            this.m_QtdOferta.DecimalPlaces = 3;
            this.m_QtdOferta.DisplayFormat = "{0:0.###}";
            this.m_QtdOferta.Enabled = false;
            this.m_QtdOferta.Height = 18;
            this.m_QtdOferta.Label = "Qtd. Oferta:";
            this.m_QtdOferta.LabelWidth = 80;
            this.m_QtdOferta.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_QtdOferta.Minimum = new decimal(new int[] {
            1215752192,
            23,
            0,
            -2147483648});
            this.m_QtdOferta.Name = "m_QtdOferta";
            this.m_QtdOferta.ReadOnly = true;
            this.m_QtdOferta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_QtdOferta.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.FromThere;
            // 
            // m_sep4
            // 
            this.m_sep4.Enabled = false;
            this.m_sep4.Height = 5;
            this.m_sep4.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep4.Name = "m_sep4";
            this.m_sep4.Style = Resco.Controls.DetailView.RescoItemStyle.Value2XXP;
            // 
            // Item30
            // 
            this.Item30.Enabled = false;
            this.Item30.Height = 0;
            this.Item30.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.Item30.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
            this.Item30.LabelHeight = 3;
            this.Item30.Name = "Item30";
            this.Item30.Style = Resco.Controls.DetailView.RescoItemStyle.Value2XXP;
            // 
            // Item31
            // 
            this.Item31.Enabled = false;
            this.Item31.Height = 0;
            this.Item31.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.Item31.Label = "Grupo de artigos";
            this.Item31.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.Item31.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
            this.Item31.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Item31.Name = "Item31";
            this.Item31.Style = Resco.Controls.DetailView.RescoItemStyle.Value2XXP;
            // 
            // m_Grupo0
            // 
            this.m_Grupo0.ButtonLike = true;
            this.m_Grupo0.DataMember = "Grupo0";
            this.m_Grupo0.Height = 23;
            this.m_Grupo0.Label = "Grupo1:";
            this.m_Grupo0.LabelWidth = 80;
            this.m_Grupo0.Name = "m_Grupo0";
            this.m_Grupo0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_Grupo1
            // 
            this.m_Grupo1.ButtonLike = true;
            this.m_Grupo1.DataMember = "Grupo1";
            this.m_Grupo1.Height = 23;
            this.m_Grupo1.Label = "Grupo2:";
            this.m_Grupo1.LabelWidth = 80;
            this.m_Grupo1.Name = "m_Grupo1";
            this.m_Grupo1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_Grupo2
            // 
            this.m_Grupo2.ButtonLike = true;
            this.m_Grupo2.DataMember = "Grupo2";
            this.m_Grupo2.Height = 23;
            this.m_Grupo2.Label = "Grupo3:";
            this.m_Grupo2.LabelWidth = 80;
            this.m_Grupo2.Name = "m_Grupo2";
            this.m_Grupo2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_sep3
            // 
            this.m_sep3.Enabled = false;
            this.m_sep3.Height = 5;
            this.m_sep3.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_sep3.Name = "m_sep3";
            this.m_sep3.Style = Resco.Controls.DetailView.RescoItemStyle.Value2XXP;
            // 
            // m_NrSerieCtrl
            // 
            this.m_NrSerieCtrl.Enabled = false;
            this.m_NrSerieCtrl.ItemBorder = Resco.Controls.DetailView.ItemBorder.Box;
            this.m_NrSerieCtrl.ItemWidth = 100;
            this.m_NrSerieCtrl.Label = "Nr. Série";
            this.m_NrSerieCtrl.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_NrSerieCtrl.LabelWidth = 65;
            this.m_NrSerieCtrl.Name = "m_NrSerieCtrl";
            this.m_NrSerieCtrl.QuickChange = true;
            this.m_NrSerieCtrl.Style = Resco.Controls.DetailView.RescoItemStyle.Value2X2X;
            this.m_NrSerieCtrl.ThreeState = false;
            // 
            // m_LoteCtrl
            // 
            this.m_LoteCtrl.Enabled = false;
            this.m_LoteCtrl.ItemBorder = Resco.Controls.DetailView.ItemBorder.Box;
            this.m_LoteCtrl.ItemWidth = 100;
            this.m_LoteCtrl.Label = "Lote";
            this.m_LoteCtrl.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_LoteCtrl.LabelWidth = 65;
            this.m_LoteCtrl.Name = "m_LoteCtrl";
            this.m_LoteCtrl.QuickChange = true;
            this.m_LoteCtrl.Style = Resco.Controls.DetailView.RescoItemStyle.Value2X2X;
            this.m_LoteCtrl.ThreeState = false;
            // 
            // m_DtValCtrl
            // 
            this.m_DtValCtrl.Enabled = false;
            this.m_DtValCtrl.ItemBorder = Resco.Controls.DetailView.ItemBorder.Box;
            this.m_DtValCtrl.ItemWidth = 110;
            this.m_DtValCtrl.Label = "Data Validade";
            this.m_DtValCtrl.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_DtValCtrl.LabelWidth = 75;
            this.m_DtValCtrl.Name = "m_DtValCtrl";
            this.m_DtValCtrl.QuickChange = true;
            this.m_DtValCtrl.Style = Resco.Controls.DetailView.RescoItemStyle.Value2X2X;
            this.m_DtValCtrl.ThreeState = false;
            // 
            // m_QtdACtrl
            // 
            this.m_QtdACtrl.Enabled = false;
            this.m_QtdACtrl.ItemBorder = Resco.Controls.DetailView.ItemBorder.Box;
            this.m_QtdACtrl.ItemWidth = 100;
            this.m_QtdACtrl.Label = "Qtd. Alt.";
            this.m_QtdACtrl.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_QtdACtrl.LabelWidth = 65;
            this.m_QtdACtrl.Name = "m_QtdACtrl";
            this.m_QtdACtrl.QuickChange = true;
            this.m_QtdACtrl.Style = Resco.Controls.DetailView.RescoItemStyle.Value2X2X;
            this.m_QtdACtrl.ThreeState = false;
            // 
            // m_TpDscntCtrl
            // 
            this.m_TpDscntCtrl.Enabled = false;
            this.m_TpDscntCtrl.ItemBorder = Resco.Controls.DetailView.ItemBorder.Box;
            this.m_TpDscntCtrl.ItemWidth = 120;
            this.m_TpDscntCtrl.Label = "Dscnt. por valor";
            this.m_TpDscntCtrl.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_TpDscntCtrl.LabelWidth = 85;
            this.m_TpDscntCtrl.Name = "m_TpDscntCtrl";
            this.m_TpDscntCtrl.QuickChange = true;
            this.m_TpDscntCtrl.Style = Resco.Controls.DetailView.RescoItemStyle.Value2X2X;
            this.m_TpDscntCtrl.ThreeState = false;
            // 
            // m_FlgSuspenso
            // 
            this.m_FlgSuspenso.Enabled = false;
            this.m_FlgSuspenso.ItemBorder = Resco.Controls.DetailView.ItemBorder.Box;
            this.m_FlgSuspenso.ItemWidth = 120;
            this.m_FlgSuspenso.Label = "Suspenso";
            this.m_FlgSuspenso.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_FlgSuspenso.LabelWidth = 85;            
            this.m_FlgSuspenso.Name = "m_FlgSuspenso";
            this.m_FlgSuspenso.QuickChange = true;
            this.m_FlgSuspenso.Style = Resco.Controls.DetailView.RescoItemStyle.Value2X2X;
            this.m_FlgSuspenso.ThreeState = false;            
            // 
            // Form_Art_Edit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;            
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_dtv);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_Art_Edit";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }

        #endregion

        private Resco.Controls.DetailView.DetailView m_dtv;
        private Resco.Controls.DetailView.Item m_sep1;
        private Resco.Controls.DetailView.ItemTextBox m_CodArt;
        private Resco.Controls.DetailView.ItemNumeric m_Qtd;
        private Resco.Controls.DetailView.ItemNumeric m_QtdA;
        private Resco.Controls.DetailView.ItemNumeric m_TxIVA;
        private Resco.Controls.DetailView.ItemLink m_TpArtigo;
        private Resco.Controls.DetailView.ItemLink m_NegccAC;
        private Resco.Controls.DetailView.ItemTextBox m_Design;
        private Resco.Controls.DetailView.ItemTextBox m_Design01;
        private Resco.Controls.DetailView.ItemTextBox m_CDU_Linha;
        private Resco.Controls.DetailView.ItemTextBox m_CDU_Agr;
        private Resco.Controls.DetailView.ItemNumeric m_Preco;
        private Resco.Controls.DetailView.ItemNumeric m_Preco1;
        private Resco.Controls.DetailView.ItemNumeric m_Preco2;
        private Resco.Controls.DetailView.ItemNumeric m_Preco3;
        private Resco.Controls.DetailView.ItemNumeric m_Preco4;
        private Resco.Controls.DetailView.ItemNumeric m_Preco5;
        private Resco.Controls.DetailView.ItemNumeric m_Preco6;
        private Resco.Controls.DetailView.ItemNumeric m_Preco7;
        private Resco.Controls.DetailView.ItemNumeric m_Preco8;
        private Resco.Controls.DetailView.ItemNumeric m_Preco9;
        private Resco.Controls.DetailView.ItemNumeric m_PrecoCusto;
        private Resco.Controls.DetailView.ItemNumeric m_QtdEmb;
        private Resco.Controls.DetailView.ItemLink m_Img;
        private Resco.Controls.DetailView.ItemComboBox m_SAFT;
        private Resco.Controls.DetailView.Item m_sep2;
        private Resco.Controls.DetailView.Item Item28;
        private Resco.Controls.DetailView.Item Item29;
        private Resco.Controls.DetailView.ItemComboBox m_TpMovAuto;
        private Resco.Controls.DetailView.ItemTextBox m_CodMovAuto;
        private Resco.Controls.DetailView.ItemNumeric m_MultQtd;
        private Resco.Controls.DetailView.ItemNumeric m_QtdOferta;
        private Resco.Controls.DetailView.Item m_sep4;
        private Resco.Controls.DetailView.Item Item30;
        private Resco.Controls.DetailView.Item Item31;
        private Resco.Controls.DetailView.ItemLink m_Grupo0;
        private Resco.Controls.DetailView.ItemLink m_Grupo1;
        private Resco.Controls.DetailView.ItemLink m_Grupo2;
        private Resco.Controls.DetailView.Item m_sep3;
        private Resco.Controls.DetailView.ItemCheckBox m_NrSerieCtrl;
        private Resco.Controls.DetailView.ItemCheckBox m_LoteCtrl;
        private Resco.Controls.DetailView.ItemCheckBox m_DtValCtrl;
        private Resco.Controls.DetailView.ItemCheckBox m_QtdACtrl;
        private Resco.Controls.DetailView.ItemCheckBox m_TpDscntCtrl;  
        private Resco.Controls.DetailView.ItemCheckBox m_FlgSuspenso;
    }
}
