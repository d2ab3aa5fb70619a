namespace QUAVADEX.Ctrl
{
    partial class CtrlDvDocHeader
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_dv = new Resco.Controls.DetailView.DetailView();
            this.m_dvHiSeparator1 = new Resco.Controls.DetailView.Item();
            this.m_dvHiSeparator2 = new Resco.Controls.DetailView.Item();
            this.m_dvHiTerc = new Resco.Controls.DetailView.ItemLink();
            this.m_dvHiSeparator6 = new Resco.Controls.DetailView.Item();
            this.m_dvHiDtDocum = new Resco.Controls.DetailView.ItemDateTime();
            this.m_dvHiDtLimite = new Resco.Controls.DetailView.ItemDateTime();
            this.m_dvHiDescnt = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvHiCPag = new Resco.Controls.DetailView.ItemLink();
            this.m_dvHiSeparator4 = new Resco.Controls.DetailView.Item();
            this.m_dvHiMExp = new Resco.Controls.DetailView.ItemLink();
            this.m_dvHiSeparator5 = new Resco.Controls.DetailView.Item();
            this.m_dvHiMPag = new Resco.Controls.DetailView.ItemLink();
            this.m_dvHiSeparator7 = new Resco.Controls.DetailView.Item();
            this.m_dvHiObs = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvHiTotDoc = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvHiTotBrut = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvHiSeparator3 = new Resco.Controls.DetailView.Item();
            this.m_dvHiSepImposto = new Resco.Controls.DetailView.Item();
            this.m_dvHiMnuImpposto = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvHiTx0 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvHiIncid0 = new Resco.Controls.DetailView.ItemTextBox();
            this.m_idvHiIvavalor0 = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvHiTx1 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvHiIncid1 = new Resco.Controls.DetailView.ItemTextBox();
            this.m_idvHiIvavalor1 = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvHiTx2 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvHiIncid2 = new Resco.Controls.DetailView.ItemTextBox();
            this.m_idvHiIvavalor2 = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvHiTx3 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvHiIncid3 = new Resco.Controls.DetailView.ItemTextBox();
            this.m_idvHiIvavalor3 = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvHiTx4 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvHiIncid4 = new Resco.Controls.DetailView.ItemTextBox();
            this.m_idvHiIvavalor4 = new Resco.Controls.DetailView.ItemTextBox();
            this.SuspendLayout();
            // 
            // m_dv
            // 
            this.m_dv.BackColor = System.Drawing.Color.LightGray;
            this.m_dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.Vertical);
            this.m_dv.Items.Add(this.m_dvHiSeparator1);
            this.m_dv.Items.Add(this.m_dvHiSeparator2);
            this.m_dv.Items.Add(this.m_dvHiTerc);
            this.m_dv.Items.Add(this.m_dvHiSeparator6);
            this.m_dv.Items.Add(this.m_dvHiDtDocum);
            this.m_dv.Items.Add(this.m_dvHiDtLimite);
            this.m_dv.Items.Add(this.m_dvHiDescnt);
            this.m_dv.Items.Add(this.m_dvHiCPag);
            this.m_dv.Items.Add(this.m_dvHiSeparator4);
            this.m_dv.Items.Add(this.m_dvHiMExp);
            this.m_dv.Items.Add(this.m_dvHiSeparator5);
            this.m_dv.Items.Add(this.m_dvHiMPag);
            this.m_dv.Items.Add(this.m_dvHiSeparator7);
            this.m_dv.Items.Add(this.m_dvHiObs);
            this.m_dv.Items.Add(this.m_dvHiTotDoc);
            this.m_dv.Items.Add(this.m_dvHiTotBrut);
            this.m_dv.Items.Add(this.m_dvHiSeparator3);
            this.m_dv.Items.Add(this.m_dvHiSepImposto);
            this.m_dv.Items.Add(this.m_dvHiMnuImpposto);
            this.m_dv.Items.Add(this.m_dvHiTx0);
            this.m_dv.Items.Add(this.m_dvHiIncid0);
            this.m_dv.Items.Add(this.m_idvHiIvavalor0);
            this.m_dv.Items.Add(this.m_dvHiTx1);
            this.m_dv.Items.Add(this.m_dvHiIncid1);
            this.m_dv.Items.Add(this.m_idvHiIvavalor1);
            this.m_dv.Items.Add(this.m_dvHiTx2);
            this.m_dv.Items.Add(this.m_dvHiIncid2);
            this.m_dv.Items.Add(this.m_idvHiIvavalor2);
            this.m_dv.Items.Add(this.m_dvHiTx3);
            this.m_dv.Items.Add(this.m_dvHiIncid3);
            this.m_dv.Items.Add(this.m_idvHiIvavalor3);
            this.m_dv.Items.Add(this.m_dvHiTx4);
            this.m_dv.Items.Add(this.m_dvHiIncid4);
            this.m_dv.Items.Add(this.m_idvHiIvavalor4);
            this.m_dv.LabelWidth = 0;
            this.m_dv.Location = new System.Drawing.Point(0, 0);
            this.m_dv.Name = "m_dv";
            this.m_dv.ScrollbarWidth = 0;
            this.m_dv.Size = new System.Drawing.Size(240, 320);
            this.m_dv.TabIndex = 0;
            this.m_dv.TabStop = false;
            this.m_dv.TouchScrolling = true;
            this.m_dv.UseGradient = true;
            // 
            // m_dvHiSeparator1
            // 
            this.m_dvHiSeparator1.Enabled = false;
            this.m_dvHiSeparator1.Height = 0;
            this.m_dvHiSeparator1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiSeparator1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_dvHiSeparator1.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(95)))), ((int)(((byte)(0)))));
            this.m_dvHiSeparator1.LabelHeight = 3;
            this.m_dvHiSeparator1.Name = "m_dvHiSeparator1";
            this.m_dvHiSeparator1.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_dvHiSeparator2
            // 
            this.m_dvHiSeparator2.Enabled = false;
            this.m_dvHiSeparator2.Height = 0;
            this.m_dvHiSeparator2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiSeparator2.Label = "Cabeçalho do documento";
            this.m_dvHiSeparator2.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_dvHiSeparator2.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
            this.m_dvHiSeparator2.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_dvHiSeparator2.Name = "m_dvHiSeparator2";
            this.m_dvHiSeparator2.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_dvHiTerc
            // 
            this.m_dvHiTerc.ButtonLike = true;
            this.m_dvHiTerc.DataMember = "AI_Terc";
            this.m_dvHiTerc.Height = 20;
            this.m_dvHiTerc.Label = "Terceiro:";
            this.m_dvHiTerc.LabelWidth = 75;
            this.m_dvHiTerc.Name = "m_dvHiTerc";
            // 
            // m_dvHiSeparator6
            // 
            this.m_dvHiSeparator6.Enabled = false;
            this.m_dvHiSeparator6.Height = 0;
            this.m_dvHiSeparator6.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiSeparator6.LabelHeight = 10;
            this.m_dvHiSeparator6.Name = "m_dvHiSeparator6";
            this.m_dvHiSeparator6.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_dvHiDtDocum
            // 
            this.m_dvHiDtDocum.CalendarTitleVistaStyle = true;
            this.m_dvHiDtDocum.DataMember = "DtDocum";
            this.m_dvHiDtDocum.DateTimeStyle = Resco.Controls.DetailView.RescoDateTimePickerStyle.Vista;
            this.m_dvHiDtDocum.Format = "yyyy-MM-dd";
            this.m_dvHiDtDocum.Height = 20;
            this.m_dvHiDtDocum.Label = "Data Doc.: ";
            this.m_dvHiDtDocum.LabelWidth = 75;
            this.m_dvHiDtDocum.Name = "m_dvHiDtDocum";
            this.m_dvHiDtDocum.NoneText = "";
            // 
            // m_dvHiDtLimite
            // 
            this.m_dvHiDtLimite.DateTimeStyle = Resco.Controls.DetailView.RescoDateTimePickerStyle.Vista;
            this.m_dvHiDtLimite.DataMember = "DtLimite";
            this.m_dvHiDtLimite.Format = "yyyy-MM-dd";
            this.m_dvHiDtLimite.Height = 20;
            this.m_dvHiDtLimite.Label = "Data Venc.:";
            this.m_dvHiDtLimite.LabelWidth = 75;
            this.m_dvHiDtLimite.Name = "m_dvHiDtLimite";
            this.m_dvHiDtLimite.NoneText = "";
            // 
            // m_dvHiDescnt
            // 
            this.m_dvHiDescnt.DataMember = "Descnt";
            this.m_dvHiDescnt.Height = 20;
            this.m_dvHiDescnt.Label = "Desconto:";
            this.m_dvHiDescnt.LabelWidth = 75;
            this.m_dvHiDescnt.Name = "m_dvHiDescnt";
            this.m_dvHiDescnt.NoneText = "";
            this.m_dvHiDescnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_dvHiDescnt.UpDownWidth = 0;
            // 
            // m_dvHiCPag
            // 
            this.m_dvHiCPag.ButtonLike = true;
            this.m_dvHiCPag.DataMember = "CPag";
            this.m_dvHiCPag.Height = 20;
            this.m_dvHiCPag.Label = "Cond. Pag.: ";
            this.m_dvHiCPag.LabelWidth = 75;
            this.m_dvHiCPag.Name = "m_dvHiCPag";
            // 
            // m_dvHiSeparator4
            // 
            this.m_dvHiSeparator4.Enabled = false;
            this.m_dvHiSeparator4.Height = 0;
            this.m_dvHiSeparator4.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiSeparator4.LabelHeight = 10;
            this.m_dvHiSeparator4.Name = "m_dvHiSeparator4";
            this.m_dvHiSeparator4.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_dvHiMExp
            // 
            this.m_dvHiMExp.ButtonLike = true;
            this.m_dvHiMExp.DataMember = "MExp";
            this.m_dvHiMExp.Height = 20;
            this.m_dvHiMExp.Label = "Modo Exp.: ";
            this.m_dvHiMExp.LabelWidth = 75;
            this.m_dvHiMExp.Name = "m_dvHiMExp";
            // 
            // m_dvHiSeparator5
            // 
            this.m_dvHiSeparator5.Enabled = false;
            this.m_dvHiSeparator5.Height = 0;
            this.m_dvHiSeparator5.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiSeparator5.LabelHeight = 10;
            this.m_dvHiSeparator5.Name = "m_dvHiSeparator5";
            this.m_dvHiSeparator5.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_dvHiMPag
            // 
            this.m_dvHiMPag.ButtonLike = true;
            this.m_dvHiMPag.DataMember = "MPag";
            this.m_dvHiMPag.Height = 20;
            this.m_dvHiMPag.Label = "Meio Pag.: ";
            this.m_dvHiMPag.LabelWidth = 75;
            this.m_dvHiMPag.Name = "m_dvHiMPag";
            // 
            // m_dvHiSeparator7
            // 
            this.m_dvHiSeparator7.Enabled = false;
            this.m_dvHiSeparator7.Height = 0;
            this.m_dvHiSeparator7.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiSeparator7.LabelHeight = 10;
            this.m_dvHiSeparator7.Name = "m_dvHiSeparator7";
            this.m_dvHiSeparator7.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_dvHiObs
            // 
            this.m_dvHiObs.DataMember = "Obs";
            this.m_dvHiObs.Height = 30;
            this.m_dvHiObs.Label = "Obs.:";
            this.m_dvHiObs.LabelWidth = 75;
            this.m_dvHiObs.MaxLength = 20;
            this.m_dvHiObs.MultiLine = true;
            this.m_dvHiObs.Name = "m_dvHiObs";
            // 
            // m_dvHiTotDoc
            // 
            this.m_dvHiTotDoc.DataMember = "TotDoc";
            this.m_dvHiTotDoc.DecimalPlaces = 3;
            this.m_dvHiTotDoc.DisplayFormat = "{0:#,0.00}€";
            this.m_dvHiTotDoc.Enabled = false;
            this.m_dvHiTotDoc.Height = 20;
            this.m_dvHiTotDoc.Label = "Total Doc.:";
            this.m_dvHiTotDoc.LabelWidth = 75;
            this.m_dvHiTotDoc.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.m_dvHiTotDoc.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.m_dvHiTotDoc.Name = "m_dvHiTotDoc";
            this.m_dvHiTotDoc.NoneText = "";
            this.m_dvHiTotDoc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_dvHiTotDoc.UpDownWidth = 0;
            // 
            // m_dvHiTotBrut
            // 
            this.m_dvHiTotBrut.DataMember = "TotBruto";
            this.m_dvHiTotBrut.DecimalPlaces = 3;
            this.m_dvHiTotBrut.DisplayFormat = "{0:#,0.00}€";
            this.m_dvHiTotBrut.Enabled = false;
            this.m_dvHiTotBrut.Height = 20;
            this.m_dvHiTotBrut.Label = "Total Bruto:";
            this.m_dvHiTotBrut.LabelWidth = 75;
            this.m_dvHiTotBrut.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.m_dvHiTotBrut.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.m_dvHiTotBrut.Name = "m_dvHiTotBrut";
            this.m_dvHiTotBrut.NoneText = "";
            this.m_dvHiTotBrut.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_dvHiTotBrut.UpDownWidth = 0;
            // 
            // m_dvHiSeparator3
            // 
            this.m_dvHiSeparator3.Enabled = false;
            this.m_dvHiSeparator3.Height = 0;
            this.m_dvHiSeparator3.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiSeparator3.Name = "m_dvHiSeparator3";
            this.m_dvHiSeparator3.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_dvHiSepImposto
            // 
            this.m_dvHiSepImposto.Height = 0;
            this.m_dvHiSepImposto.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiSepImposto.Label = "Imposto";
            this.m_dvHiSepImposto.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_dvHiSepImposto.LabelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(186)))), ((int)(((byte)(139)))));
            this.m_dvHiSepImposto.Name = "m_dvHiSepImposto";
            this.m_dvHiSepImposto.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_dvHiMnuImpposto
            // 
            this.m_dvHiMnuImpposto.ItemWidth = 240;
            this.m_dvHiMnuImpposto.Label = "Tx            Tx             Incidência              IVA";
            this.m_dvHiMnuImpposto.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dvHiMnuImpposto.LabelWidth = 240;
            this.m_dvHiMnuImpposto.Name = "m_dvHiMnuImpposto";
            this.m_dvHiMnuImpposto.ReadOnly = true;
            // 
            // m_dvHiTx0
            // 
            this.m_dvHiTx0.DataMember = "TxIva0";
            this.m_dvHiTx0.Enabled = false;
            this.m_dvHiTx0.DisplayFormat = "{0}%";
            this.m_dvHiTx0.Height = 18;
            this.m_dvHiTx0.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiTx0.Label = "TxIv0";
            this.m_dvHiTx0.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dvHiTx0.LabelWidth = 38;
            this.m_dvHiTx0.Name = "m_dvHiTx0";
            this.m_dvHiTx0.NoneText = "";
            this.m_dvHiTx0.UpDownWidth = 0;
            // 
            // m_dvHiIncid0
            // 
            this.m_dvHiIncid0.DataMember = "IvaIncid0";
            this.m_dvHiIncid0.Enabled = false;
            this.m_dvHiIncid0.DisplayFormat = "{0:#,0.00}€";
            this.m_dvHiIncid0.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiIncid0.ItemWidth = 90;
            this.m_dvHiIncid0.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dvHiIncid0.LabelWidth = 0;
            this.m_dvHiIncid0.Name = "m_dvHiIncid0";
            this.m_dvHiIncid0.NewLine = false;
            this.m_dvHiIncid0.ReadOnly = true;
            // 
            // m_idvHiIvavalor0
            // 
            this.m_idvHiIvavalor0.DataMember = "IvaValor0";
            this.m_idvHiIvavalor0.Enabled = false;
            this.m_idvHiIvavalor0.DisplayFormat = "{0:#,0.00}€";
            this.m_idvHiIvavalor0.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_idvHiIvavalor0.ItemWidth = 60;
            this.m_idvHiIvavalor0.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_idvHiIvavalor0.LabelWidth = 0;
            this.m_idvHiIvavalor0.Name = "m_idvHiIvavalor0";
            this.m_idvHiIvavalor0.NewLine = false;
            this.m_idvHiIvavalor0.ReadOnly = true;
            // 
            // m_dvHiTx1
            // 
            this.m_dvHiTx1.DataMember = "TxIva1";
            this.m_dvHiTx1.Enabled = false;
            this.m_dvHiTx1.DisplayFormat = "{0}%";
            this.m_dvHiTx1.Height = 18;
            this.m_dvHiTx1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiTx1.Label = "TxIv1";
            this.m_dvHiTx1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dvHiTx1.LabelWidth = 38;
            this.m_dvHiTx1.Name = "m_dvHiTx1";
            this.m_dvHiTx1.NoneText = "";
            this.m_dvHiTx1.UpDownWidth = 0;
            // 
            // m_dvHiIncid1
            // 
            this.m_dvHiIncid1.DataMember = "IvaIncid1";
            this.m_dvHiIncid1.Enabled = false;
            this.m_dvHiIncid1.DisplayFormat = "{0:#,0.00}€";
            this.m_dvHiIncid1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiIncid1.ItemWidth = 90;
            this.m_dvHiIncid1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dvHiIncid1.LabelWidth = 0;
            this.m_dvHiIncid1.Name = "m_dvHiIncid1";
            this.m_dvHiIncid1.NewLine = false;
            this.m_dvHiIncid1.ReadOnly = true;
            // 
            // m_idvHiIvavalor1
            // 
            this.m_idvHiIvavalor1.DataMember = "IvaValor1";
            this.m_idvHiIvavalor1.Enabled = false;
            this.m_idvHiIvavalor1.DisplayFormat = "{0:#,0.00}€";
            this.m_idvHiIvavalor1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_idvHiIvavalor1.ItemWidth = 60;
            this.m_idvHiIvavalor1.LabelWidth = 0;
            this.m_idvHiIvavalor1.Name = "m_idvHiIvavalor1";
            this.m_idvHiIvavalor1.NewLine = false;
            this.m_idvHiIvavalor1.ReadOnly = true;
            // 
            // m_dvHiTx2
            // 
            this.m_dvHiTx2.DataMember = "TxIva2";
            this.m_dvHiTx2.Enabled = false;
            this.m_dvHiTx2.DisplayFormat = "{0}%";
            this.m_dvHiTx2.Height = 18;
            this.m_dvHiTx2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiTx2.Label = "TxIv2";
            this.m_dvHiTx2.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dvHiTx2.LabelWidth = 38;
            this.m_dvHiTx2.Name = "m_dvHiTx2";
            this.m_dvHiTx2.NoneText = "";
            this.m_dvHiTx2.UpDownWidth = 0;
            // 
            // m_dvHiIncid2
            // 
            this.m_dvHiIncid2.DataMember = "IvaIncid2";
            this.m_dvHiIncid2.Enabled = false;
            this.m_dvHiIncid2.DisplayFormat = "{0:#,0.00}€";
            this.m_dvHiIncid2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiIncid2.ItemWidth = 90;
            this.m_dvHiIncid2.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dvHiIncid2.LabelWidth = 0;
            this.m_dvHiIncid2.Name = "m_dvHiIncid2";
            this.m_dvHiIncid2.NewLine = false;
            this.m_dvHiIncid2.ReadOnly = true;
            // 
            // m_idvHiIvavalor2
            // 
            this.m_idvHiIvavalor2.DataMember = "IvaValor2";
            this.m_idvHiIvavalor2.Enabled = false;
            this.m_idvHiIvavalor2.DisplayFormat = "{0:#,0.00}€";
            this.m_idvHiIvavalor2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_idvHiIvavalor2.ItemWidth = 60;
            this.m_idvHiIvavalor2.LabelWidth = 0;
            this.m_idvHiIvavalor2.Name = "m_idvHiIvavalor2";
            this.m_idvHiIvavalor2.NewLine = false;
            this.m_idvHiIvavalor2.ReadOnly = true;
            // 
            // m_dvHiTx3
            // 
            this.m_dvHiTx3.DataMember = "TxIva3";
            this.m_dvHiTx3.Enabled = false;
            this.m_dvHiTx3.DisplayFormat = "{0}%";
            this.m_dvHiTx3.Height = 18;
            this.m_dvHiTx3.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiTx3.Label = "TxIv3";
            this.m_dvHiTx3.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dvHiTx3.LabelWidth = 38;
            this.m_dvHiTx3.Name = "m_dvHiTx3";
            this.m_dvHiTx3.NoneText = "";
            this.m_dvHiTx3.UpDownWidth = 0;
            // 
            // m_dvHiIncid3
            // 
            this.m_dvHiIncid3.DataMember = "IvaIncid3";
            this.m_dvHiIncid3.Enabled = false;
            this.m_dvHiIncid3.DisplayFormat = "{0:#,0.00}€";
            this.m_dvHiIncid3.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiIncid3.ItemWidth = 90;
            this.m_dvHiIncid3.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dvHiIncid3.LabelWidth = 0;
            this.m_dvHiIncid3.Name = "m_dvHiIncid3";
            this.m_dvHiIncid3.NewLine = false;
            this.m_dvHiIncid3.ReadOnly = true;
            // 
            // m_idvHiIvavalor3
            // 
            this.m_idvHiIvavalor3.DataMember = "IvaValor3";
            this.m_idvHiIvavalor3.Enabled = false;
            this.m_idvHiIvavalor3.DisplayFormat = "{0:#,0.00}€";
            this.m_idvHiIvavalor3.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_idvHiIvavalor3.ItemWidth = 60;
            this.m_idvHiIvavalor3.LabelWidth = 0;
            this.m_idvHiIvavalor3.Name = "m_idvHiIvavalor3";
            this.m_idvHiIvavalor3.NewLine = false;
            this.m_idvHiIvavalor3.ReadOnly = true;
            // 
            // m_dvHiTx4
            // 
            this.m_dvHiTx4.DataMember = "TxIva4";
            this.m_dvHiTx4.Enabled = false;
            this.m_dvHiTx4.DisplayFormat = "{0}%";
            this.m_dvHiTx4.Height = 18;
            this.m_dvHiTx4.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiTx4.Label = "TxIv4";
            this.m_dvHiTx4.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dvHiTx4.LabelWidth = 38;
            this.m_dvHiTx4.Name = "m_dvHiTx4";
            this.m_dvHiTx4.NoneText = "";
            this.m_dvHiTx4.UpDownWidth = 0;
            // 
            // m_dvHiIncid4
            // 
            this.m_dvHiIncid4.DataMember = "IvaIncid4";
            this.m_dvHiIncid4.Enabled = false;
            this.m_dvHiIncid4.DisplayFormat = "{0:#,0.00}€";
            this.m_dvHiIncid4.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiIncid4.ItemWidth = 90;
            this.m_dvHiIncid4.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_dvHiIncid4.LabelWidth = 0;
            this.m_dvHiIncid4.Name = "m_dvHiIncid4";
            this.m_dvHiIncid4.NewLine = false;
            this.m_dvHiIncid4.ReadOnly = true;
            // 
            // m_idvHiIvavalor4
            // 
            this.m_idvHiIvavalor4.DataMember = "IvaValor4";
            this.m_idvHiIvavalor4.Enabled = false;
            this.m_idvHiIvavalor4.DisplayFormat = "{0:#,0.00}€";
            this.m_idvHiIvavalor4.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_idvHiIvavalor4.ItemWidth = 60;
            this.m_idvHiIvavalor4.LabelWidth = 0;
            this.m_idvHiIvavalor4.Name = "m_idvHiIvavalor4";
            this.m_idvHiIvavalor4.NewLine = false;
            this.m_idvHiIvavalor4.ReadOnly = true;
            // 
            // CtrlDvDocHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.m_dv);
            this.Name = "CtrlDvDocumento";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }

        #endregion

        private Resco.Controls.DetailView.DetailView m_dv;
        private Resco.Controls.DetailView.Item m_dvHiSeparator1;
        private Resco.Controls.DetailView.Item m_dvHiSeparator2;
        private Resco.Controls.DetailView.ItemLink m_dvHiTerc;
        private Resco.Controls.DetailView.Item m_dvHiSeparator6;
        private Resco.Controls.DetailView.ItemDateTime m_dvHiDtDocum;
        private Resco.Controls.DetailView.ItemDateTime m_dvHiDtLimite;
        private Resco.Controls.DetailView.ItemNumeric m_dvHiDescnt;
        private Resco.Controls.DetailView.ItemLink m_dvHiCPag;
        private Resco.Controls.DetailView.Item m_dvHiSeparator4;
        private Resco.Controls.DetailView.ItemLink m_dvHiMExp;
        private Resco.Controls.DetailView.Item m_dvHiSeparator5;
        private Resco.Controls.DetailView.ItemLink m_dvHiMPag;
        private Resco.Controls.DetailView.Item m_dvHiSeparator7;
        private Resco.Controls.DetailView.ItemTextBox m_dvHiObs;
        private Resco.Controls.DetailView.ItemNumeric m_dvHiTotDoc;
        private Resco.Controls.DetailView.ItemNumeric m_dvHiTotBrut;
        private Resco.Controls.DetailView.Item m_dvHiSeparator3;
        private Resco.Controls.DetailView.Item m_dvHiSepImposto;
        private Resco.Controls.DetailView.ItemTextBox m_dvHiMnuImpposto;
        private Resco.Controls.DetailView.ItemNumeric m_dvHiTx0;
        private Resco.Controls.DetailView.ItemTextBox m_dvHiIncid0;
        private Resco.Controls.DetailView.ItemTextBox m_idvHiIvavalor0;
        private Resco.Controls.DetailView.ItemNumeric m_dvHiTx1;
        private Resco.Controls.DetailView.ItemTextBox m_dvHiIncid1;
        private Resco.Controls.DetailView.ItemTextBox m_idvHiIvavalor1;
        private Resco.Controls.DetailView.ItemNumeric m_dvHiTx2;
        private Resco.Controls.DetailView.ItemTextBox m_dvHiIncid2;
        private Resco.Controls.DetailView.ItemTextBox m_idvHiIvavalor2;
        private Resco.Controls.DetailView.ItemNumeric m_dvHiTx3;
        private Resco.Controls.DetailView.ItemTextBox m_dvHiIncid3;
        private Resco.Controls.DetailView.ItemTextBox m_idvHiIvavalor3;
        private Resco.Controls.DetailView.ItemNumeric m_dvHiTx4;
        private Resco.Controls.DetailView.ItemTextBox m_dvHiIncid4;
        private Resco.Controls.DetailView.ItemTextBox m_idvHiIvavalor4;
    }
}
