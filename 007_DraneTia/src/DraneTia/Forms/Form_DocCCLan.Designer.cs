namespace DraneTia.Forms
{
    partial class Form_DocCCLan
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_DocCCLan));
            this.m_decimal = new Resco.Controls.SmartGrid.Style();
            this.m_number = new Resco.Controls.SmartGrid.Style();
            this.m_dvHdr = new Resco.Controls.DetailView.DetailView();
            this.m_idvHSepHdr = new Resco.Controls.DetailView.Item();
            this.m_idvHSepHdr2 = new Resco.Controls.DetailView.Item();
            this.m_idvHTerc = new Resco.Controls.DetailView.ItemLink();
            this.m_idvHSepHdr3 = new Resco.Controls.DetailView.Item();
            this.m_idvHNrDoc = new Resco.Controls.DetailView.ItemNumeric();
            this.m_idvHDtLct = new Resco.Controls.DetailView.ItemDateTime();
            this.m_idvHDtLimite = new Resco.Controls.DetailView.ItemDateTime();
            this.m_idvHValorLct = new Resco.Controls.DetailView.ItemNumeric();
            this.m_idvHVendedor = new Resco.Controls.DetailView.ItemNumeric();
            this.m_idvHRef = new Resco.Controls.DetailView.ItemTextBox();
            this.m_idvHObs = new Resco.Controls.DetailView.ItemTextBox();
            this.m_idvHSep3 = new Resco.Controls.DetailView.Item();
            this.m_tbP_Lanc = new Resco.Controls.CommonControls.TabPage();
            this.m_sg = new QUAVADEX.Ctrl.SGridCtrl();
            this.c_ailan = new Resco.Controls.SmartGrid.Column();
            this.c_aiterc = new Resco.Controls.SmartGrid.Column();
            this.c_tpdocpoc = new Resco.Controls.SmartGrid.Column();
            this.c_nrdoc = new Resco.Controls.SmartGrid.Column();
            this.c_dtlct = new Resco.Controls.SmartGrid.Column();
            this.c_dtlim = new Resco.Controls.SmartGrid.Column();
            this.c_saldolct = new Resco.Controls.SmartGrid.Column();
            this.c_vallct = new Resco.Controls.SmartGrid.Column();
            this.c_docsaldado = new Resco.Controls.SmartGrid.Column();
            this.c_ref = new Resco.Controls.SmartGrid.Column();
            this.c_obs = new Resco.Controls.SmartGrid.Column();
            this.c_aireg = new Resco.Controls.SmartGrid.Column();
            this.m_moneyPT = new Resco.Controls.SmartGrid.Style();
            this.m_lbl_DocPendente = new System.Windows.Forms.Label();
            this.m_numQtd = new Resco.Controls.NumericUpDown.NumericUpDown();
            this.m_tbP = new Resco.Controls.CommonControls.TabControl();
            this.m_tbP_Header = new Resco.Controls.CommonControls.TabPage();
            this.m_tbP_Terc = new Resco.Controls.CommonControls.TabPage();
            this.m_dvCli = new Resco.Controls.DetailView.DetailView();
            this.m_idvTSep1 = new Resco.Controls.DetailView.Item();
            this.m_idvTSep2 = new Resco.Controls.DetailView.Item();
            this.m_idvTName = new Resco.Controls.DetailView.ItemTextBox();
            this.m_idvTMorada = new Resco.Controls.DetailView.ItemTextBox();
            this.m_idvTLocal = new Resco.Controls.DetailView.ItemTextBox();
            this.m_idvTCP = new Resco.Controls.DetailView.ItemTextBox();
            this.m_idvTNIF = new Resco.Controls.DetailView.ItemTextBox();
            this.m_idvTTelem = new Resco.Controls.DetailView.ItemTextBox();
            this.m_idvTTelef = new Resco.Controls.DetailView.ItemTextBox();
            this.m_idvTNrCli = new Resco.Controls.DetailView.ItemNumeric();
            this.m_idvTNrFor = new Resco.Controls.DetailView.ItemNumeric();
            this.m_idvTNrFil = new Resco.Controls.DetailView.ItemNumeric();
            this.m_idvTEmail = new Resco.Controls.DetailView.ItemTextBox();
            this.m_idvTLatitude = new Resco.Controls.DetailView.ItemNumeric();
            this.m_idvTLongitude = new Resco.Controls.DetailView.ItemNumeric();
            this.m_idvTCPag = new Resco.Controls.DetailView.ItemLink();
            this.m_idvTMExp = new Resco.Controls.DetailView.ItemLink();
            this.m_idvTDescComer = new Resco.Controls.DetailView.ItemNumeric();
            this.m_idvTTpCli = new Resco.Controls.DetailView.ItemNumeric();
            this.m_idvTObs = new Resco.Controls.DetailView.ItemTextBox();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.m_lbl_ValDoc = new System.Windows.Forms.Label();
            this.m_lbl_SaldoDoc = new System.Windows.Forms.Label();
            this.m_tbP_Lanc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbP)).BeginInit();
            this.m_tbP.SuspendLayout();
            this.m_tbP_Header.SuspendLayout();
            this.m_tbP_Terc.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_decimal
            // 
            this.m_decimal.FormatString = "{0:#,0.000}";
            this.m_decimal.Name = "m_decimal";
            this.m_decimal.TextAlignment = (Resco.Controls.SmartGrid.Alignment)1;
            // 
            // m_number
            // 
            this.m_number.Name = "m_number";
            this.m_number.TextAlignment = (Resco.Controls.SmartGrid.Alignment)1;
            // 
            // m_dvHdr
            // 
            this.m_dvHdr.BackColor = System.Drawing.Color.LightGray;
            this.m_dvHdr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dvHdr.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, (Resco.Controls.DetailView.FillDirection)1);
            this.m_dvHdr.Items.Add(this.m_idvHSepHdr);
            this.m_dvHdr.Items.Add(this.m_idvHSepHdr2);
            this.m_dvHdr.Items.Add(this.m_idvHTerc);
            this.m_dvHdr.Items.Add(this.m_idvHSepHdr3);
            this.m_dvHdr.Items.Add(this.m_idvHNrDoc);
            this.m_dvHdr.Items.Add(this.m_idvHDtLct);
            this.m_dvHdr.Items.Add(this.m_idvHDtLimite);
            this.m_dvHdr.Items.Add(this.m_idvHValorLct);
            this.m_dvHdr.Items.Add(this.m_idvHVendedor);
            this.m_dvHdr.Items.Add(this.m_idvHRef);
            this.m_dvHdr.Items.Add(this.m_idvHObs);
            this.m_dvHdr.Items.Add(this.m_idvHSep3);
            this.m_dvHdr.LabelWidth = 0;
            this.m_dvHdr.Location = new System.Drawing.Point(0, 0);
            this.m_dvHdr.Name = "m_dvHdr";
            this.m_dvHdr.ScrollbarWidth = 0;
            this.m_dvHdr.Size = new System.Drawing.Size(240, 268);
            this.m_dvHdr.TabIndex = 0;
            this.m_dvHdr.TabStop = false;
            this.m_dvHdr.TouchScrolling = true;
            this.m_dvHdr.UseGradient = true;
            // 
            // m_idvHSepHdr
            // 
            this.m_idvHSepHdr.Enabled = false;
            this.m_idvHSepHdr.Height = 0;
            this.m_idvHSepHdr.ItemBorder = (Resco.Controls.DetailView.ItemBorder)0;
            this.m_idvHSepHdr.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_idvHSepHdr.LabelBackColor = System.Drawing.Color.FromArgb(207, 95, 0);
            this.m_idvHSepHdr.LabelHeight = 3;
            this.m_idvHSepHdr.Name = "m_idvHSepHdr";
            this.m_idvHSepHdr.Style = (Resco.Controls.DetailView.RescoItemStyle)2;
            // 
            // m_idvHSepHdr2
            // 
            this.m_idvHSepHdr2.Enabled = false;
            this.m_idvHSepHdr2.Height = 0;
            this.m_idvHSepHdr2.ItemBorder = (Resco.Controls.DetailView.ItemBorder)0;
            this.m_idvHSepHdr2.Label = "Info. Lançamento";
            this.m_idvHSepHdr2.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_idvHSepHdr2.LabelBackColor = System.Drawing.Color.FromArgb(234, 186, 139);
            this.m_idvHSepHdr2.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_idvHSepHdr2.Name = "m_idvHSepHdr2";
            this.m_idvHSepHdr2.Style = (Resco.Controls.DetailView.RescoItemStyle)2;
            // 
            // m_idvHTerc
            // 
            this.m_idvHTerc.ButtonLike = true;
            this.m_idvHTerc.DataMember = "AI_Terc";
            this.m_idvHTerc.DisplayFormat = "{0}";
            this.m_idvHTerc.Height = 20;
            this.m_idvHTerc.Label = "Terceiro:";
            this.m_idvHTerc.LabelWidth = 75;
            this.m_idvHTerc.Name = "m_idvHTerc";
            // 
            // m_idvHSepHdr3
            // 
            this.m_idvHSepHdr3.Enabled = false;
            this.m_idvHSepHdr3.Height = 0;
            this.m_idvHSepHdr3.ItemBorder = (Resco.Controls.DetailView.ItemBorder)0;
            this.m_idvHSepHdr3.LabelHeight = 10;
            this.m_idvHSepHdr3.Name = "m_idvHSepHdr3";
            this.m_idvHSepHdr3.Style = (Resco.Controls.DetailView.RescoItemStyle)2;
            // 
            // m_idvHNrDoc
            // 
            this.m_idvHNrDoc.DataMember = "NrDoc";
            this.m_idvHNrDoc.Height = 20;
            this.m_idvHNrDoc.Label = "Nº Doc.:";
            this.m_idvHNrDoc.LabelWidth = 75;
            this.m_idvHNrDoc.Maximum = 999999999M;
            this.m_idvHNrDoc.Minimum = 1M;
            this.m_idvHNrDoc.Name = "m_idvHNrDoc";
            this.m_idvHNrDoc.NoneText = "";
            this.m_idvHNrDoc.NumericValue = 1M;
            this.m_idvHNrDoc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_idvHNrDoc.UpDownAlign = (Resco.Controls.NumericUpDown.UpDownAlignment)6;
            this.m_idvHNrDoc.UpDownWidth = 10;
            // 
            // m_idvHDtLct
            // 
            this.m_idvHDtLct.CalendarTitleVistaStyle = true;
            this.m_idvHDtLct.DateTimeStyle = (Resco.Controls.DetailView.RescoDateTimePickerStyle)1;
            this.m_idvHDtLct.Format = "yyyy-MM-dd";
            this.m_idvHDtLct.Height = 20;
            this.m_idvHDtLct.Label = "Data Doc.: ";
            this.m_idvHDtLct.LabelWidth = 75;
            this.m_idvHDtLct.Name = "m_idvHDtLct";
            this.m_idvHDtLct.NoneText = "";
            // 
            // m_idvHDtLimite
            // 
            this.m_idvHDtLimite.CalendarTitleVistaStyle = true;
            this.m_idvHDtLimite.DateTimeStyle = (Resco.Controls.DetailView.RescoDateTimePickerStyle)1;
            this.m_idvHDtLimite.Format = "yyyy-MM-dd";
            this.m_idvHDtLimite.Height = 20;
            this.m_idvHDtLimite.Label = "Data Venc.:";
            this.m_idvHDtLimite.LabelWidth = 75;
            this.m_idvHDtLimite.Name = "m_idvHDtLimite";
            this.m_idvHDtLimite.NoneText = "";
            // 
            // m_idvHValorLct
            // 
            this.m_idvHValorLct.DataMember = "ValLctInternal";
            this.m_idvHValorLct.DecimalPlaces = 2;
            this.m_idvHValorLct.DisplayFormat = "{0:#,0.00}";
            this.m_idvHValorLct.Height = 20;
            this.m_idvHValorLct.Label = "Valor.:";
            this.m_idvHValorLct.LabelWidth = 75;
            this.m_idvHValorLct.Maximum = 999999999999999M;
            this.m_idvHValorLct.Minimum = -999999999999999M;
            this.m_idvHValorLct.Name = "m_idvHValorLct";
            this.m_idvHValorLct.NoneText = "";
            this.m_idvHValorLct.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_idvHValorLct.UpDownAlign = (Resco.Controls.NumericUpDown.UpDownAlignment)6;
            this.m_idvHValorLct.UpDownWidth = 10;
            // 
            // m_idvHVendedor
            // 
            this.m_idvHVendedor.Height = 20;
            this.m_idvHVendedor.Label = "Vendedor:";
            this.m_idvHVendedor.LabelWidth = 75;
            this.m_idvHVendedor.Maximum = 999999999M;
            this.m_idvHVendedor.Minimum = -999999999M;
            this.m_idvHVendedor.Name = "m_idvHVendedor";
            this.m_idvHVendedor.NoneText = "";
            this.m_idvHVendedor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_idvHVendedor.UpDownAlign = (Resco.Controls.NumericUpDown.UpDownAlignment)6;
            this.m_idvHVendedor.UpDownWidth = 10;
            // 
            // m_idvHRef
            // 
            this.m_idvHRef.DataMember = "Ref";
            this.m_idvHRef.Height = 20;
            this.m_idvHRef.Label = "Referência:";
            this.m_idvHRef.LabelWidth = 75;
            this.m_idvHRef.Name = "m_idvHRef";
            // 
            // m_idvHObs
            // 
            this.m_idvHObs.DataMember = "Obs";
            this.m_idvHObs.Height = 30;
            this.m_idvHObs.Label = "Obs.:";
            this.m_idvHObs.LabelWidth = 75;
            this.m_idvHObs.MaxLength = 20;
            this.m_idvHObs.MultiLine = true;
            this.m_idvHObs.Name = "m_idvHObs";
            // 
            // m_idvHSep3
            // 
            this.m_idvHSep3.Height = 0;
            this.m_idvHSep3.ItemBorder = (Resco.Controls.DetailView.ItemBorder)0;
            this.m_idvHSep3.Name = "m_idvHSep3";
            this.m_idvHSep3.Style = (Resco.Controls.DetailView.RescoItemStyle)2;
            // 
            // m_tbP_Lanc
            // 
            this.m_tbP_Lanc.BackColor = System.Drawing.Color.LightGray;
            this.m_tbP_Lanc.Controls.Add(this.m_sg);
            this.m_tbP_Lanc.Controls.Add(this.m_lbl_SaldoDoc);
            this.m_tbP_Lanc.Controls.Add(this.m_lbl_ValDoc);
            this.m_tbP_Lanc.Controls.Add(this.m_lbl_DocPendente);
            this.m_tbP_Lanc.Location = new System.Drawing.Point(0, 0);
            this.m_tbP_Lanc.Name = "m_tbP_Lanc";
            this.m_tbP_Lanc.Size = new System.Drawing.Size(240, 268);
            this.m_tbP_Lanc.TabItem.BackColor = System.Drawing.Color.Black;
            this.m_tbP_Lanc.TabItem.CustomSize = new System.Drawing.Size(48, 48);
            this.m_tbP_Lanc.TabItem.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tbP_Lanc.TabItem.ImageAlignment = (Resco.Controls.CommonControls.Alignment)6;
            this.m_tbP_Lanc.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault")));
            this.m_tbP_Lanc.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed")));
            this.m_tbP_Lanc.TabItem.ItemSizeType = (Resco.Controls.CommonControls.ToolbarItemSizeType)2;
            this.m_tbP_Lanc.TabItem.Name = "";
            this.m_tbP_Lanc.TabItem.StretchImage = true;
            // 
            // m_sg
            // 
            this.m_sg.AlternatingBackColor = System.Drawing.Color.LightGray;
            this.m_sg.BackColor = System.Drawing.Color.Gainsboro;
            this.m_sg.ColumnIdxToChangeEditMode = new int[] { 0 };
            this.m_sg.Columns.Add(this.c_ailan);
            this.m_sg.Columns.Add(this.c_aiterc);
            this.m_sg.Columns.Add(this.c_tpdocpoc);
            this.m_sg.Columns.Add(this.c_nrdoc);
            this.m_sg.Columns.Add(this.c_dtlct);
            this.m_sg.Columns.Add(this.c_dtlim);
            this.m_sg.Columns.Add(this.c_saldolct);
            this.m_sg.Columns.Add(this.c_vallct);
            this.m_sg.Columns.Add(this.c_docsaldado);
            this.m_sg.Columns.Add(this.c_ref);
            this.m_sg.Columns.Add(this.c_obs);
            this.m_sg.Columns.Add(this.c_aireg);
            this.m_sg.ColumnToActivate = -1;
            this.m_sg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_sg.EditingRow = false;
            this.m_sg.FullRowSelect = true;
            this.m_sg.HeaderVistaStyle = true;
            this.m_sg.KeyNavigation = true;
            this.m_sg.Location = new System.Drawing.Point(0, 45);
            this.m_sg.Name = "m_sg";
            this.m_sg.RowHeight = 30;
            this.m_sg.RowToActivate = -1;
            this.m_sg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_sg.ScrollHeight = 10;
            this.m_sg.ScrollVFullPage = true;
            this.m_sg.ScrollWidth = 0;
            this.m_sg.SelectionVistaStyle = true;
            this.m_sg.ShowToolTips = true;
            this.m_sg.Size = new System.Drawing.Size(240, 223);
            this.m_sg.Styles.Add(this.m_decimal);
            this.m_sg.Styles.Add(this.m_number);
            this.m_sg.Styles.Add(this.m_moneyPT);
            this.m_sg.TabIndex = 0;
            this.m_sg.TouchScrollDirection = (Resco.Controls.SmartGrid.TouchScrollDirection)1;
            this.m_sg.TouchScrolling = true;
            // 
            // c_ailan
            // 
            this.c_ailan.Alignment = (Resco.Controls.SmartGrid.Alignment)0;
            this.c_ailan.AlternatingStyle = "m_number";
            this.c_ailan.DataMember = "AI_Lct";
            this.c_ailan.HeaderText = "Lanc";
            this.c_ailan.MinimumWidth = 0;
            this.c_ailan.Name = "c_ailan";
            this.c_ailan.SelectionStyle = "m_number";
            this.c_ailan.Style = "m_number";
            this.c_ailan.Width = 0;
            // 
            // c_aiterc
            // 
            this.c_aiterc.Alignment = (Resco.Controls.SmartGrid.Alignment)2;
            this.c_aiterc.DataMember = "AI_Terc";
            this.c_aiterc.HeaderText = "Terceiro";
            this.c_aiterc.MinimumWidth = 0;
            this.c_aiterc.Name = "c_aiterc";
            this.c_aiterc.Width = 0;
            // 
            // c_tpdocpoc
            // 
            this.c_tpdocpoc.Alignment = (Resco.Controls.SmartGrid.Alignment)0;
            this.c_tpdocpoc.DataMember = "TpDocPoc";
            this.c_tpdocpoc.HeaderText = "TpDoc";
            this.c_tpdocpoc.Name = "c_tpdocpoc";
            this.c_tpdocpoc.Width = 60;
            // 
            // c_nrdoc
            // 
            this.c_nrdoc.Alignment = (Resco.Controls.SmartGrid.Alignment)0;
            this.c_nrdoc.AlternatingStyle = "m_number";
            this.c_nrdoc.DataMember = "NrDoc";
            this.c_nrdoc.HeaderText = "NºDoc";
            this.c_nrdoc.MinimumWidth = 0;
            this.c_nrdoc.Name = "c_nrdoc";
            this.c_nrdoc.SelectionStyle = "m_number";
            this.c_nrdoc.Style = "m_number";
            this.c_nrdoc.Width = 0;
            // 
            // c_dtlct
            // 
            this.c_dtlct.Alignment = (Resco.Controls.SmartGrid.Alignment)0;
            this.c_dtlct.DataMember = "DtLct";
            this.c_dtlct.HeaderText = "DtLanc";
            this.c_dtlct.Name = "c_dtlct";
            this.c_dtlct.Width = 61;
            // 
            // c_dtlim
            // 
            this.c_dtlim.Alignment = (Resco.Controls.SmartGrid.Alignment)0;
            this.c_dtlim.DataMember = "DtLimite";
            this.c_dtlim.HeaderText = "DtVenc";
            this.c_dtlim.MinimumWidth = 0;
            this.c_dtlim.Name = "c_dtlim";
            this.c_dtlim.Width = 0;
            // 
            // c_saldolct
            // 
            this.c_saldolct.Alignment = (Resco.Controls.SmartGrid.Alignment)0;
            this.c_saldolct.AlternatingStyle = "m_moneyPT";
            this.c_saldolct.DataMember = "SaldoDoc";
            this.c_saldolct.HeaderText = "Saldo";
            this.c_saldolct.Name = "c_saldolct";
            this.c_saldolct.SelectionStyle = "m_moneyPT";
            this.c_saldolct.Style = "m_moneyPT";
            this.c_saldolct.Width = 50;
            // 
            // c_vallct
            // 
            this.c_vallct.Alignment = (Resco.Controls.SmartGrid.Alignment)0;
            this.c_vallct.AlternatingStyle = "m_moneyPT";
            this.c_vallct.DataMember = "ValLct";
            this.c_vallct.HeaderText = "Valor";
            this.c_vallct.Name = "c_vallct";
            this.c_vallct.SelectionStyle = "m_moneyPT";
            this.c_vallct.Style = "m_moneyPT";
            this.c_vallct.Width = 50;
            // 
            // c_docsaldado
            // 
            this.c_docsaldado.Alignment = (Resco.Controls.SmartGrid.Alignment)0;
            this.c_docsaldado.CellEdit = (Resco.Controls.SmartGrid.CellEditType)2;
            this.c_docsaldado.DataMember = "DocSaldado";
            this.c_docsaldado.HeaderText = "?";
            this.c_docsaldado.MinimumWidth = 0;
            this.c_docsaldado.Name = "c_docsaldado";
            this.c_docsaldado.Width = 16;
            // 
            // c_ref
            // 
            this.c_ref.Alignment = (Resco.Controls.SmartGrid.Alignment)0;
            this.c_ref.DataMember = "Ref";
            this.c_ref.HeaderText = "Ref";
            this.c_ref.MinimumWidth = 0;
            this.c_ref.Name = "c_ref";
            this.c_ref.Width = 0;
            // 
            // c_obs
            // 
            this.c_obs.Alignment = (Resco.Controls.SmartGrid.Alignment)0;
            this.c_obs.DataMember = "Obs";
            this.c_obs.HeaderText = "Obs";
            this.c_obs.Name = "c_obs";
            this.c_obs.Width = 0;
            // 
            // c_aireg
            // 
            this.c_aireg.AlternatingStyle = "m_number";
            this.c_aireg.DataMember = "AI_Reg";
            this.c_aireg.MinimumWidth = 0;
            this.c_aireg.Name = "c_aireg";
            this.c_aireg.SelectionStyle = "m_number";
            this.c_aireg.Style = "m_number";
            this.c_aireg.Width = 0;
            // 
            // m_moneyPT
            // 
            this.m_moneyPT.FormatString = "{0:#,0.00}";
            this.m_moneyPT.Name = "m_moneyPT";
            this.m_moneyPT.TextAlignment = (Resco.Controls.SmartGrid.Alignment)1;
            // 
            // m_lbl_DocPendente
            // 
            this.m_lbl_DocPendente.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lbl_DocPendente.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_lbl_DocPendente.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.m_lbl_DocPendente.ForeColor = System.Drawing.Color.White;
            this.m_lbl_DocPendente.Location = new System.Drawing.Point(0, 0);
            this.m_lbl_DocPendente.Name = "m_lbl_DocPendente";
            this.m_lbl_DocPendente.Size = new System.Drawing.Size(240, 15);
            this.m_lbl_DocPendente.Text = "Documentos pendentes";
            this.m_lbl_DocPendente.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_numQtd
            // 
            this.m_numQtd.DecimalPlaces = 3;
            this.m_numQtd.Location = new System.Drawing.Point(118, 31);
            this.m_numQtd.MinusButton.BorderStyle = (Resco.Controls.NumericUpDown.RescoBorderStyle)1;
            this.m_numQtd.Name = "m_numQtd";
            this.m_numQtd.NoneText = "0";
            this.m_numQtd.PlusButton.BorderStyle = (Resco.Controls.NumericUpDown.RescoBorderStyle)1;
            this.m_numQtd.Size = new System.Drawing.Size(100, 22);
            this.m_numQtd.TabIndex = 1;
            this.m_numQtd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_numQtd.UpDownWidth = 0;
            // 
            // m_tbP
            // 
            this.m_tbP.BackColor = System.Drawing.Color.Black;
            this.m_tbP.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_tbP.BackgroundImage")));
            this.m_tbP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbP.DockType = (Resco.Controls.CommonControls.TabsDockType)3;
            this.m_tbP.ForeColor = System.Drawing.Color.White;
            this.m_tbP.ItemsAlignment = (Resco.Controls.CommonControls.Alignment)0;
            this.m_tbP.Location = new System.Drawing.Point(0, 0);
            this.m_tbP.Name = "m_tbP";
            this.m_tbP.SelectedIndex = 0;
            this.m_tbP.Size = new System.Drawing.Size(240, 320);
            this.m_tbP.TabIndex = 1;
            this.m_tbP.TabPages.Add(this.m_tbP_Header);
            this.m_tbP.TabPages.Add(this.m_tbP_Terc);
            this.m_tbP.TabPages.Add(this.m_tbP_Lanc);
            this.m_tbP.ToolbarSize = new System.Drawing.Size(240, 52);
            this.m_tbP.SelectedIndexChanged += new System.EventHandler(this.m_tbP_SelectedIndexChanged);
            // 
            // m_tbP_Header
            // 
            this.m_tbP_Header.BackColor = System.Drawing.Color.LightGray;
            this.m_tbP_Header.Controls.Add(this.m_dvHdr);
            this.m_tbP_Header.Location = new System.Drawing.Point(0, 0);
            this.m_tbP_Header.Name = "m_tbP_Header";
            this.m_tbP_Header.Size = new System.Drawing.Size(240, 268);
            this.m_tbP_Header.TabItem.BackColor = System.Drawing.Color.Black;
            this.m_tbP_Header.TabItem.CustomSize = new System.Drawing.Size(48, 48);
            this.m_tbP_Header.TabItem.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tbP_Header.TabItem.ImageAlignment = (Resco.Controls.CommonControls.Alignment)6;
            this.m_tbP_Header.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault1")));
            this.m_tbP_Header.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed1")));
            this.m_tbP_Header.TabItem.ItemSizeType = (Resco.Controls.CommonControls.ToolbarItemSizeType)2;
            this.m_tbP_Header.TabItem.Name = "";
            this.m_tbP_Header.TabItem.StretchImage = true;
            // 
            // m_tbP_Terc
            // 
            this.m_tbP_Terc.BackColor = System.Drawing.Color.LightGray;
            this.m_tbP_Terc.Controls.Add(this.m_dvCli);
            this.m_tbP_Terc.Location = new System.Drawing.Point(0, 0);
            this.m_tbP_Terc.Name = "m_tbP_Terc";
            this.m_tbP_Terc.Size = new System.Drawing.Size(240, 268);
            this.m_tbP_Terc.TabItem.BackColor = System.Drawing.Color.Black;
            this.m_tbP_Terc.TabItem.CustomSize = new System.Drawing.Size(48, 48);
            this.m_tbP_Terc.TabItem.ImageAlignment = (Resco.Controls.CommonControls.Alignment)6;
            this.m_tbP_Terc.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault2")));
            this.m_tbP_Terc.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed2")));
            this.m_tbP_Terc.TabItem.ItemSizeType = (Resco.Controls.CommonControls.ToolbarItemSizeType)2;
            this.m_tbP_Terc.TabItem.Name = "";
            this.m_tbP_Terc.TabItem.StretchImage = true;
            // 
            // m_dvCli
            // 
            this.m_dvCli.BackColor = System.Drawing.Color.LightGray;
            this.m_dvCli.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dvCli.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.LightGray, (Resco.Controls.DetailView.FillDirection)1);
            this.m_dvCli.Items.Add(this.m_idvTSep1);
            this.m_dvCli.Items.Add(this.m_idvTSep2);
            this.m_dvCli.Items.Add(this.m_idvTName);
            this.m_dvCli.Items.Add(this.m_idvTMorada);
            this.m_dvCli.Items.Add(this.m_idvTLocal);
            this.m_dvCli.Items.Add(this.m_idvTCP);
            this.m_dvCli.Items.Add(this.m_idvTNIF);
            this.m_dvCli.Items.Add(this.m_idvTTelem);
            this.m_dvCli.Items.Add(this.m_idvTTelef);
            this.m_dvCli.Items.Add(this.m_idvTNrCli);
            this.m_dvCli.Items.Add(this.m_idvTNrFor);
            this.m_dvCli.Items.Add(this.m_idvTNrFil);
            this.m_dvCli.Items.Add(this.m_idvTEmail);
            this.m_dvCli.Items.Add(this.m_idvTLatitude);
            this.m_dvCli.Items.Add(this.m_idvTLongitude);
            this.m_dvCli.Items.Add(this.m_idvTCPag);
            this.m_dvCli.Items.Add(this.m_idvTMExp);
            this.m_dvCli.Items.Add(this.m_idvTDescComer);
            this.m_dvCli.Items.Add(this.m_idvTTpCli);
            this.m_dvCli.Items.Add(this.m_idvTObs);
            this.m_dvCli.LabelWidth = 62;
            this.m_dvCli.Location = new System.Drawing.Point(0, 0);
            this.m_dvCli.Name = "m_dvCli";
            this.m_dvCli.PagesLocation = (Resco.Controls.DetailView.RescoPagesLocation)1;
            this.m_dvCli.ScrollbarWidth = 0;
            this.m_dvCli.Size = new System.Drawing.Size(240, 268);
            this.m_dvCli.TabIndex = 0;
            this.m_dvCli.TabStop = false;
            this.m_dvCli.Tag = "";
            this.m_dvCli.TouchScrolling = true;
            this.m_dvCli.UseGradient = true;
            // 
            // m_idvTSep1
            // 
            this.m_idvTSep1.Enabled = false;
            this.m_idvTSep1.Height = 0;
            this.m_idvTSep1.ItemBorder = (Resco.Controls.DetailView.ItemBorder)0;
            this.m_idvTSep1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_idvTSep1.LabelBackColor = System.Drawing.Color.FromArgb(207, 95, 0);
            this.m_idvTSep1.LabelHeight = 3;
            this.m_idvTSep1.Name = "m_idvTSep1";
            this.m_idvTSep1.Style = (Resco.Controls.DetailView.RescoItemStyle)2;
            // 
            // m_idvTSep2
            // 
            this.m_idvTSep2.Enabled = false;
            this.m_idvTSep2.Height = 0;
            this.m_idvTSep2.ItemBorder = (Resco.Controls.DetailView.ItemBorder)0;
            this.m_idvTSep2.Label = "Info. Terceiro";
            this.m_idvTSep2.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_idvTSep2.LabelBackColor = System.Drawing.Color.FromArgb(234, 186, 139);
            this.m_idvTSep2.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_idvTSep2.Name = "m_idvTSep2";
            this.m_idvTSep2.Style = (Resco.Controls.DetailView.RescoItemStyle)2;
            // 
            // m_idvTName
            // 
            this.m_idvTName.AutoHeight = true;
            this.m_idvTName.DataMember = "Nome";
            this.m_idvTName.Height = 20;
            this.m_idvTName.Label = "Nome:";
            this.m_idvTName.MaxLength = 64;
            this.m_idvTName.Name = "m_idvTName";
            this.m_idvTName.ReadOnly = true;
            // 
            // m_idvTMorada
            // 
            this.m_idvTMorada.AutoHeight = true;
            this.m_idvTMorada.DataMember = "Morada";
            this.m_idvTMorada.Height = 20;
            this.m_idvTMorada.Label = "Morada:";
            this.m_idvTMorada.MaxLength = 64;
            this.m_idvTMorada.MultiLine = true;
            this.m_idvTMorada.Name = "m_idvTMorada";
            this.m_idvTMorada.ReadOnly = true;
            // 
            // m_idvTLocal
            // 
            this.m_idvTLocal.AutoHeight = true;
            this.m_idvTLocal.DataMember = "Localid";
            this.m_idvTLocal.Height = 20;
            this.m_idvTLocal.Label = "Localidade:";
            this.m_idvTLocal.MaxLength = 32;
            this.m_idvTLocal.Name = "m_idvTLocal";
            this.m_idvTLocal.ReadOnly = true;
            // 
            // m_idvTCP
            // 
            this.m_idvTCP.AutoHeight = true;
            this.m_idvTCP.DataMember = "CPostal";
            this.m_idvTCP.Height = 20;
            this.m_idvTCP.Label = "Cod. Post.:";
            this.m_idvTCP.MaxLength = 60;
            this.m_idvTCP.Name = "m_idvTCP";
            this.m_idvTCP.ReadOnly = true;
            // 
            // m_idvTNIF
            // 
            this.m_idvTNIF.AutoHeight = true;
            this.m_idvTNIF.DataMember = "NIF";
            this.m_idvTNIF.Height = 20;
            this.m_idvTNIF.Label = "NIF:";
            this.m_idvTNIF.MaxLength = 16;
            this.m_idvTNIF.Name = "m_idvTNIF";
            this.m_idvTNIF.ReadOnly = true;
            // 
            // m_idvTTelem
            // 
            this.m_idvTTelem.AutoHeight = true;
            this.m_idvTTelem.DataMember = "Telem";
            this.m_idvTTelem.Height = 20;
            this.m_idvTTelem.Label = "Telemóvel:";
            this.m_idvTTelem.MaxLength = 15;
            this.m_idvTTelem.Name = "m_idvTTelem";
            this.m_idvTTelem.ReadOnly = true;
            // 
            // m_idvTTelef
            // 
            this.m_idvTTelef.AutoHeight = true;
            this.m_idvTTelef.DataMember = "Telef";
            this.m_idvTTelef.Height = 20;
            this.m_idvTTelef.Label = "Telefone:";
            this.m_idvTTelef.MaxLength = 64;
            this.m_idvTTelef.Name = "m_idvTTelef";
            this.m_idvTTelef.ReadOnly = true;
            // 
            // m_idvTNrCli
            // 
            this.m_idvTNrCli.AutoHeight = true;
            this.m_idvTNrCli.DataMember = "NrCli";
            this.m_idvTNrCli.Enabled = false;
            this.m_idvTNrCli.Height = 18;
            this.m_idvTNrCli.Label = "Nr. Cli.:";
            this.m_idvTNrCli.Maximum = 999999999M;
            this.m_idvTNrCli.Minimum = -999999999M;
            this.m_idvTNrCli.Name = "m_idvTNrCli";
            this.m_idvTNrCli.NoneText = "";
            this.m_idvTNrCli.UpDownAlign = (Resco.Controls.NumericUpDown.UpDownAlignment)6;
            // 
            // m_idvTNrFor
            // 
            this.m_idvTNrFor.AutoHeight = true;
            this.m_idvTNrFor.DataMember = "NrFor";
            this.m_idvTNrFor.Enabled = false;
            this.m_idvTNrFor.Height = 18;
            this.m_idvTNrFor.Label = "Nr. For.:";
            this.m_idvTNrFor.Maximum = 999999999M;
            this.m_idvTNrFor.Minimum = -999999999M;
            this.m_idvTNrFor.Name = "m_idvTNrFor";
            this.m_idvTNrFor.NoneText = "";
            this.m_idvTNrFor.UpDownAlign = (Resco.Controls.NumericUpDown.UpDownAlignment)6;
            // 
            // m_idvTNrFil
            // 
            this.m_idvTNrFil.AutoHeight = true;
            this.m_idvTNrFil.DataMember = "NrFil";
            this.m_idvTNrFil.Enabled = false;
            this.m_idvTNrFil.Height = 18;
            this.m_idvTNrFil.Label = "Nr. Filial:";
            this.m_idvTNrFil.Maximum = 999999999M;
            this.m_idvTNrFil.Name = "m_idvTNrFil";
            this.m_idvTNrFil.NoneText = "";
            this.m_idvTNrFil.UpDownAlign = (Resco.Controls.NumericUpDown.UpDownAlignment)6;
            // 
            // m_idvTEmail
            // 
            this.m_idvTEmail.AutoHeight = true;
            this.m_idvTEmail.DataMember = "Email";
            this.m_idvTEmail.Height = 20;
            this.m_idvTEmail.Label = "Email:";
            this.m_idvTEmail.MaxLength = 32;
            this.m_idvTEmail.Name = "m_idvTEmail";
            this.m_idvTEmail.ReadOnly = true;
            // 
            // m_idvTLatitude
            // 
            this.m_idvTLatitude.AutoHeight = true;
            this.m_idvTLatitude.DataMember = "Latd";
            this.m_idvTLatitude.Enabled = false;
            this.m_idvTLatitude.Height = 18;
            this.m_idvTLatitude.Label = "Latitude:";
            this.m_idvTLatitude.Maximum = 999999999M;
            this.m_idvTLatitude.Minimum = -999999999M;
            this.m_idvTLatitude.Name = "m_idvTLatitude";
            this.m_idvTLatitude.NoneText = "";
            this.m_idvTLatitude.UpDownAlign = (Resco.Controls.NumericUpDown.UpDownAlignment)6;
            // 
            // m_idvTLongitude
            // 
            this.m_idvTLongitude.AutoHeight = true;
            this.m_idvTLongitude.DataMember = "Long";
            this.m_idvTLongitude.Enabled = false;
            this.m_idvTLongitude.Height = 18;
            this.m_idvTLongitude.Label = "Longitude:";
            this.m_idvTLongitude.Maximum = 999999999M;
            this.m_idvTLongitude.Minimum = -999999999M;
            this.m_idvTLongitude.Name = "m_idvTLongitude";
            this.m_idvTLongitude.NoneText = "";
            this.m_idvTLongitude.UpDownAlign = (Resco.Controls.NumericUpDown.UpDownAlignment)6;
            // 
            // m_idvTCPag
            // 
            this.m_idvTCPag.AutoHeight = true;
            this.m_idvTCPag.DataMember = "CPag";
            this.m_idvTCPag.DisplayFormat = "{0:D}";
            this.m_idvTCPag.Enabled = false;
            this.m_idvTCPag.Height = 20;
            this.m_idvTCPag.Label = "Cond.Pag.:";
            this.m_idvTCPag.Name = "m_idvTCPag";
            this.m_idvTCPag.ReadOnly = true;
            // 
            // m_idvTMExp
            // 
            this.m_idvTMExp.AutoHeight = true;
            this.m_idvTMExp.DataMember = "MExp";
            this.m_idvTMExp.DisplayFormat = "{0:D}";
            this.m_idvTMExp.Enabled = false;
            this.m_idvTMExp.Height = 20;
            this.m_idvTMExp.Label = "Mod. Exp.:";
            this.m_idvTMExp.Name = "m_idvTMExp";
            this.m_idvTMExp.ReadOnly = true;
            // 
            // m_idvTDescComer
            // 
            this.m_idvTDescComer.AutoHeight = true;
            this.m_idvTDescComer.DataMember = "DescCom";
            this.m_idvTDescComer.DecimalPlaces = 2;
            this.m_idvTDescComer.DisplayFormat = "{0:#.##}%";
            this.m_idvTDescComer.Enabled = false;
            this.m_idvTDescComer.Height = 18;
            this.m_idvTDescComer.Label = "Desc.Com.:";
            this.m_idvTDescComer.Name = "m_idvTDescComer";
            this.m_idvTDescComer.NoneText = "";
            this.m_idvTDescComer.UpDownAlign = (Resco.Controls.NumericUpDown.UpDownAlignment)6;
            // 
            // m_idvTTpCli
            // 
            this.m_idvTTpCli.AutoHeight = true;
            this.m_idvTTpCli.DataMember = "TpCli";
            this.m_idvTTpCli.Enabled = false;
            this.m_idvTTpCli.Height = 18;
            this.m_idvTTpCli.Label = "Dscnt.C/A.:";
            this.m_idvTTpCli.Maximum = 250M;
            this.m_idvTTpCli.Name = "m_idvTTpCli";
            this.m_idvTTpCli.NoneText = "";
            this.m_idvTTpCli.UpDownAlign = (Resco.Controls.NumericUpDown.UpDownAlignment)6;
            // 
            // m_idvTObs
            // 
            this.m_idvTObs.AutoHeight = true;
            this.m_idvTObs.DataMember = "Obs";
            this.m_idvTObs.Height = 20;
            this.m_idvTObs.Label = "Obs.:";
            this.m_idvTObs.MaxLength = 64;
            this.m_idvTObs.MultiLine = true;
            this.m_idvTObs.Name = "m_idvTObs";
            this.m_idvTObs.ReadOnly = true;
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "";
            // 
            // m_lbl_ValDoc
            // 
            this.m_lbl_ValDoc.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lbl_ValDoc.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_lbl_ValDoc.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.m_lbl_ValDoc.ForeColor = System.Drawing.Color.White;
            this.m_lbl_ValDoc.Location = new System.Drawing.Point(0, 15);
            this.m_lbl_ValDoc.Name = "m_lbl_ValDoc";
            this.m_lbl_ValDoc.Size = new System.Drawing.Size(240, 15);
            this.m_lbl_ValDoc.Text = "Valor Doc:";
            // 
            // m_lbl_SaldoDoc
            // 
            this.m_lbl_SaldoDoc.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lbl_SaldoDoc.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_lbl_SaldoDoc.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.m_lbl_SaldoDoc.ForeColor = System.Drawing.Color.White;
            this.m_lbl_SaldoDoc.Location = new System.Drawing.Point(0, 30);
            this.m_lbl_SaldoDoc.Name = "m_lbl_SaldoDoc";
            this.m_lbl_SaldoDoc.Size = new System.Drawing.Size(240, 15);
            this.m_lbl_SaldoDoc.Text = "Saldo Doc:";
            // 
            // Form_DocCCLan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_tbP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_DocCCLan";
            this.Text = "DocLan";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_DocLan_Closing);
            this.m_tbP_Lanc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbP)).EndInit();
            this.m_tbP.ResumeLayout(false);
            this.m_tbP_Header.ResumeLayout(false);
            this.m_tbP_Terc.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Resco.Controls.DetailView.DetailView m_dvHdr;
        private Resco.Controls.CommonControls.TabPage m_tbP_Lanc;
        private Resco.Controls.CommonControls.TabControl m_tbP;
        private Resco.Controls.CommonControls.TabPage m_tbP_Header;
        private QUAVADEX.Ctrl.SGridCtrl m_sg;
        private Resco.Controls.SmartGrid.Column c_ailan;
        private Resco.Controls.SmartGrid.Column c_docsaldado;
        private Resco.Controls.SmartGrid.Column c_tpdocpoc;
        private Resco.Controls.SmartGrid.Column c_nrdoc;
        private Resco.Controls.SmartGrid.Column c_dtlct;
        private Resco.Controls.SmartGrid.Column c_dtlim;
        private Resco.Controls.SmartGrid.Column c_saldolct;
        private Resco.Controls.SmartGrid.Column c_obs;
        private Resco.Controls.SmartGrid.Column c_vallct;
        private Resco.Controls.SmartGrid.Column c_ref;
        private Resco.Controls.SmartGrid.Column c_aiterc;
        private Resco.Controls.NumericUpDown.NumericUpDown m_numQtd;
        private Resco.Controls.CommonControls.TabPage m_tbP_Terc;
        private Resco.Controls.DetailView.DetailView m_dvCli;
        private System.Windows.Forms.Label m_lbl_DocPendente;
        private Resco.Controls.SmartGrid.Style m_decimal;
        private Resco.Controls.SmartGrid.Style m_number;
        private Resco.Controls.DetailView.Item m_idvHSepHdr;
        private Resco.Controls.DetailView.Item m_idvHSepHdr2;
        private Resco.Controls.DetailView.ItemLink m_idvHTerc;
        private Resco.Controls.DetailView.ItemNumeric m_idvHNrDoc;
        private Resco.Controls.DetailView.ItemDateTime m_idvHDtLct;
        private Resco.Controls.DetailView.ItemDateTime m_idvHDtLimite;
        private Resco.Controls.DetailView.ItemNumeric m_idvHValorLct;
        private Resco.Controls.DetailView.ItemNumeric m_idvHVendedor;
        private Resco.Controls.DetailView.ItemTextBox m_idvHRef;
        private Resco.Controls.DetailView.ItemTextBox m_idvHObs;
        private Resco.Controls.DetailView.Item m_idvHSep3;
        private Resco.Controls.DetailView.Item m_idvTSep1;
        private Resco.Controls.DetailView.Item m_idvTSep2;
        private Resco.Controls.DetailView.ItemTextBox m_idvTName;
        private Resco.Controls.DetailView.ItemTextBox m_idvTMorada;
        private Resco.Controls.DetailView.ItemTextBox m_idvTLocal;
        private Resco.Controls.DetailView.ItemTextBox m_idvTCP;
        private Resco.Controls.DetailView.ItemTextBox m_idvTNIF;
        private Resco.Controls.DetailView.ItemTextBox m_idvTTelem;
        private Resco.Controls.DetailView.ItemTextBox m_idvTTelef;
        private Resco.Controls.DetailView.ItemNumeric m_idvTNrCli;
        private Resco.Controls.DetailView.ItemNumeric m_idvTNrFor;
        private Resco.Controls.DetailView.ItemNumeric m_idvTNrFil;
        private Resco.Controls.DetailView.ItemTextBox m_idvTEmail;
        private Resco.Controls.DetailView.ItemNumeric m_idvTLatitude;
        private Resco.Controls.DetailView.ItemNumeric m_idvTLongitude;
        private Resco.Controls.DetailView.ItemLink m_idvTCPag;
        private Resco.Controls.DetailView.ItemLink m_idvTMExp;
        private Resco.Controls.DetailView.ItemNumeric m_idvTDescComer;
        private Resco.Controls.DetailView.ItemNumeric m_idvTTpCli;
        private Resco.Controls.DetailView.ItemTextBox m_idvTObs;
        private Resco.Controls.SmartGrid.Style m_moneyPT;
        private Resco.Controls.SmartGrid.Column c_aireg;
        private System.Windows.Forms.MenuItem menuItem3;
        private Resco.Controls.DetailView.Item m_idvHSepHdr3;
        private System.Windows.Forms.Label m_lbl_SaldoDoc;
        private System.Windows.Forms.Label m_lbl_ValDoc;
    }
}
