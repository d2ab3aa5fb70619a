using System;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.DetailView;
using Resco.Controls.OutlookControls;
using Resco.Controls.CommonControls;
using System.Data.SqlServerCe;
using Resco.Controls.NumericUpDown;
using TI_PDA.Ctrl;
using Resco.Controls.SmartGrid;
using QUAVADEX.Forms;

namespace DraneTia.Forms
{
    public partial class Form_DocLan : QUAVADEX.Forms.Form_Base
	{
        /// <summary>
        /// Initializes the form.
        /// </summary>
        private void InitializeComponent() 
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_DocLan));
            this.m_StyleQtd = new Resco.Controls.SmartGrid.Style();
            this.m_number = new Resco.Controls.SmartGrid.Style();
            this.m_dvH = new Resco.Controls.DetailView.DetailView();
            this.m_dvHiSeparator1 = new Resco.Controls.DetailView.Item();
            this.m_dvHiSeparator2 = new Resco.Controls.DetailView.Item();
            this.m_dvHiTerc = new Resco.Controls.DetailView.ItemLink();
            this.m_dvHiSeparator6 = new Resco.Controls.DetailView.Item();
            this.m_dvHiDtDocum = new Resco.Controls.DetailView.ItemDateTime();
            this.m_dvHiDtLimite = new Resco.Controls.DetailView.ItemDateTime();
            this.m_dvHiDescnt = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvHiDescnt1 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvHiCPag = new Resco.Controls.DetailView.ItemLink();
            this.m_dvHiSeparator4 = new Resco.Controls.DetailView.Item();
            this.m_dvHiMExp = new Resco.Controls.DetailView.ItemLink();
            this.m_dvHiSeparator5 = new Resco.Controls.DetailView.Item();
            this.m_dvHiMPag = new Resco.Controls.DetailView.ItemLink();
            this.m_dvHiSeparator8 = new Resco.Controls.DetailView.Item();
            this.m_dvHiSignature = new Resco.Controls.DetailView.ItemLink();
            this.m_dvHiSeparator7 = new Resco.Controls.DetailView.Item();
            this.m_dvHiObs = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvHiCodGuiaTransp = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvHiCodRegul = new Resco.Controls.DetailView.ItemComboBox();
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
            this.m_tbP_Lanc = new Resco.Controls.CommonControls.TabPage();
            this.m_sg = new QUAVADEX.Ctrl.SGridCtrl();
            this.c_codart = new Resco.Controls.SmartGrid.Column();
            this.c_qtd = new Resco.Controls.SmartGrid.Column();
            this.m_numQtd = new Resco.Controls.NumericUpDown.NumericUpDown();
            this.c_unib = new Resco.Controls.SmartGrid.Column();
            this.c_End = new Resco.Controls.SmartGrid.Column();
            this.m_vScrollBar = new Resco.Controls.ScrollBar.VScrollBar();
            this.m_ToolTip = new Resco.Controls.OutlookControls.ToolTip();
            this.m_StylePreco = new Resco.Controls.SmartGrid.Style();
            this.m_lbl_TotBruto = new System.Windows.Forms.Label();
            this.m_tbP = new Resco.Controls.CommonControls.TabControl();
            this.m_tbP_Header = new Resco.Controls.CommonControls.TabPage();
            this.m_tbP_Terc = new Resco.Controls.CommonControls.TabPage();
            this.m_dvT = new Resco.Controls.DetailView.DetailView();
            this.m_dvTiSeparator1 = new Resco.Controls.DetailView.Item();
            this.m_dvTiSeparator2 = new Resco.Controls.DetailView.Item();
            this.m_dvTiName = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvTiMorada = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvTiLocal = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvTiCP = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvTiNIF = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvTiTelem = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvTiTelef = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvTiNrCli = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvTiNrFor = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvTiNrFil = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvTiEmail = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvTiLatitude = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvTiLongitude = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvTiTipoSit = new Resco.Controls.DetailView.ItemLink();
            this.m_dvTiCPag = new Resco.Controls.DetailView.ItemLink();
            this.m_dvTiMExp = new Resco.Controls.DetailView.ItemLink();
            this.m_dvTiDescComer = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvTiDescComer1 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvTiDescComer2 = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvTiTpCli = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvTiVndHabitual = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvTiPrcVenda = new Resco.Controls.DetailView.ItemNumeric();
            this.m_dvTiDocHistory = new Resco.Controls.DetailView.ItemLink();
            this.m_dvTiObs = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvTiCliIsencIVA = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvTiFornIsencIVA = new Resco.Controls.DetailView.ItemTextBox();
            this.m_dvTiAltAddrss = new Resco.Controls.DetailView.ItemComboBox();
            this.m_tbP_Sign = new Resco.Controls.CommonControls.TabPage();
            this.m_signBox = new Resco.Controls.OutlookControls.InkBox();
            this.m_tbP_CDU = new Resco.Controls.CommonControls.TabPage();
            this.m_CDUcontrol = new QUAVADEX.Ctrl.CDUControl();
            this.m_CMnuLan = new System.Windows.Forms.ContextMenu();
            this.m_cmnuL_DeleteLan = new System.Windows.Forms.MenuItem();
            this.m_cmnuL_FindArt = new System.Windows.Forms.MenuItem();
            this.m_CMnuSign = new System.Windows.Forms.ContextMenu();
            this.m_cmnuS_SignSave = new System.Windows.Forms.MenuItem();
            this.m_cmnuS_SignClear = new System.Windows.Forms.MenuItem();
            this.m_tbP_Lanc.SuspendLayout();
            this.m_sg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tbP)).BeginInit();
            this.m_tbP.SuspendLayout();
            this.m_tbP_Header.SuspendLayout();
            this.m_tbP_Terc.SuspendLayout();
            this.m_tbP_Sign.SuspendLayout();
            this.m_tbP_CDU.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_StyleQtd
            // 
            m_StyleQtd.FormatString = "{0:0.000}";
            m_StyleQtd.Name = "m_StyleQtd";
            m_StyleQtd.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleCenter;
            // 
            // m_number
            // 
            m_number.Name = "m_number";
            m_number.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleCenter;
            // 
            // m_dvH
            // 
            this.m_dvH.BackColor = System.Drawing.Color.LightGray;
            this.m_dvH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dvH.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.Vertical);
            this.m_dvH.Items.Add(this.m_dvHiSeparator1);
            this.m_dvH.Items.Add(this.m_dvHiSeparator2);
            this.m_dvH.Items.Add(this.m_dvHiTerc);
            this.m_dvH.Items.Add(this.m_dvHiSeparator6);
            this.m_dvH.Items.Add(this.m_dvHiDtDocum);
            this.m_dvH.Items.Add(this.m_dvHiDtLimite);
            this.m_dvH.Items.Add(this.m_dvHiDescnt);
            this.m_dvH.Items.Add(this.m_dvHiDescnt1);
            this.m_dvH.Items.Add(this.m_dvHiCPag);
            this.m_dvH.Items.Add(this.m_dvHiSeparator4);
            this.m_dvH.Items.Add(this.m_dvHiMExp);
            this.m_dvH.Items.Add(this.m_dvHiSeparator5);
            this.m_dvH.Items.Add(this.m_dvHiMPag);
            this.m_dvH.Items.Add(this.m_dvHiSeparator8);
            this.m_dvH.Items.Add(this.m_dvHiSignature);
            this.m_dvH.Items.Add(this.m_dvHiSeparator7);
            this.m_dvH.Items.Add(this.m_dvHiObs);
            this.m_dvH.Items.Add(this.m_dvHiCodGuiaTransp);
            this.m_dvH.Items.Add(this.m_dvHiCodRegul);
            this.m_dvH.Items.Add(this.m_dvHiTotDoc);
            this.m_dvH.Items.Add(this.m_dvHiTotBrut);
            this.m_dvH.Items.Add(this.m_dvHiSeparator3);
            this.m_dvH.Items.Add(this.m_dvHiSepImposto);
            this.m_dvH.Items.Add(this.m_dvHiMnuImpposto);
            this.m_dvH.Items.Add(this.m_dvHiTx0);
            this.m_dvH.Items.Add(this.m_dvHiIncid0);
            this.m_dvH.Items.Add(this.m_idvHiIvavalor0);
            this.m_dvH.Items.Add(this.m_dvHiTx1);
            this.m_dvH.Items.Add(this.m_dvHiIncid1);
            this.m_dvH.Items.Add(this.m_idvHiIvavalor1);
            this.m_dvH.Items.Add(this.m_dvHiTx2);
            this.m_dvH.Items.Add(this.m_dvHiIncid2);
            this.m_dvH.Items.Add(this.m_idvHiIvavalor2);
            this.m_dvH.Items.Add(this.m_dvHiTx3);
            this.m_dvH.Items.Add(this.m_dvHiIncid3);
            this.m_dvH.Items.Add(this.m_idvHiIvavalor3);
            this.m_dvH.Items.Add(this.m_dvHiTx4);
            this.m_dvH.Items.Add(this.m_dvHiIncid4);
            this.m_dvH.Items.Add(this.m_idvHiIvavalor4);
            this.m_dvH.LabelWidth = 0;
            this.m_dvH.Location = new System.Drawing.Point(0, 0);
            this.m_dvH.Name = "m_dvH";
            this.m_dvH.ScrollbarWidth = 0;
            this.m_dvH.Size = new System.Drawing.Size(240, 268);
            this.m_dvH.TabIndex = 0;
            this.m_dvH.TabStop = false;
            this.m_dvH.TouchScrolling = true;
            this.m_dvH.UseGradient = true;
            // 
            // m_dvHiSeparator1
            // 
            this.m_dvHiSeparator1.Enabled = false;
            this.m_dvHiSeparator1.Height = 0;
            this.m_dvHiSeparator1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiSeparator1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_dvHiSeparator1.LabelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(207)), ((System.Byte)(95)), ((System.Byte)(0)));
            this.m_dvHiSeparator1.LabelHeight = 3;
            this.m_dvHiSeparator1.Name = "m_dvHiSeparator1";
            this.m_dvHiSeparator1.Style = Resco.Controls.DetailView.RescoItemStyle.Colors;
            // 
            // m_dvHiSeparator2
            // 
            this.m_dvHiSeparator2.Enabled = false;
            this.m_dvHiSeparator2.Height = 0;
            this.m_dvHiSeparator2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiSeparator2.Label = "Cabeçalho do documento";
            this.m_dvHiSeparator2.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_dvHiSeparator2.LabelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(186)), ((System.Byte)(139)));
            this.m_dvHiSeparator2.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_dvHiSeparator2.Name = "m_dvHiSeparator2";
            this.m_dvHiSeparator2.Style = Resco.Controls.DetailView.RescoItemStyle.Colors;
            // 
            // m_dvHiTerc
            // 
            this.m_dvHiTerc.DisplayFormat = "{0}";
            this.m_dvHiTerc.Editable = true;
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
            this.m_dvHiSeparator6.Style = Resco.Controls.DetailView.RescoItemStyle.Colors;
            // 
            // m_dvHiDtDocum
            // 
            this.m_dvHiDtDocum.CalendarTitleVistaStyle = true;
            this.m_dvHiDtDocum.DataMember = "DtDocum";
            this.m_dvHiDtDocum.DateTimeStyle = Resco.Controls.DetailView.RescoDateTimePickerStyle.DateOnly;
            this.m_dvHiDtDocum.Format = "yyyy-MM-dd";
            this.m_dvHiDtDocum.Height = 20;
            this.m_dvHiDtDocum.Label = "Data Doc.: ";
            this.m_dvHiDtDocum.LabelWidth = 75;
            this.m_dvHiDtDocum.Name = "m_dvHiDtDocum";
            this.m_dvHiDtDocum.NoneText = "";
            // 
            // m_dvHiDtLimite
            // 
            this.m_dvHiDtLimite.DataMember = "DtLimite";
            this.m_dvHiDtLimite.DateTimeStyle = Resco.Controls.DetailView.RescoDateTimePickerStyle.DateOnly;
            this.m_dvHiDtLimite.Format = "yyyy-MM-dd";
            this.m_dvHiDtLimite.Height = 20;
            this.m_dvHiDtLimite.Label = "Data Venc.:";
            this.m_dvHiDtLimite.LabelWidth = 75;
            this.m_dvHiDtLimite.Name = "m_dvHiDtLimite";
            this.m_dvHiDtLimite.NoneText = "";
            // 
            // m_dvHiDescnt
            // 
            this.m_dvHiDescnt.DecimalPlaces = 2;
            this.m_dvHiDescnt.DisplayFormat = "{0:0.00}";
            this.m_dvHiDescnt.Height = 20;
            this.m_dvHiDescnt.Label = "Desconto1:";
            this.m_dvHiDescnt.LabelWidth = 75;
            this.m_dvHiDescnt.Name = "m_dvHiDescnt";
            this.m_dvHiDescnt.NoneText = "";
            this.m_dvHiDescnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_dvHiDescnt.UpDownWidth = 0;
            // 
            // m_dvHiDescnt1
            // 
            this.m_dvHiDescnt1.DecimalPlaces = 2;
            this.m_dvHiDescnt1.DisplayFormat = "{0:0.00}";
            this.m_dvHiDescnt1.Height = 20;
            this.m_dvHiDescnt1.Label = "Desconto2:";
            this.m_dvHiDescnt1.LabelWidth = 75;
            this.m_dvHiDescnt1.Name = "m_dvHiDescnt1";
            this.m_dvHiDescnt1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_dvHiDescnt1.UpDownWidth = 0;
            // 
            // m_dvHiCPag
            // 
            this.m_dvHiCPag.ButtonLike = true;
            this.m_dvHiCPag.DataMember = "CPag";
            this.m_dvHiCPag.DisplayFormat = "{0:D}";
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
            this.m_dvHiSeparator4.Style = Resco.Controls.DetailView.RescoItemStyle.Colors;
            // 
            // m_dvHiMExp
            // 
            this.m_dvHiMExp.ButtonLike = true;
            this.m_dvHiMExp.DataMember = "MExp";
            this.m_dvHiMExp.DisplayFormat = "{0:D}";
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
            this.m_dvHiSeparator5.Style = Resco.Controls.DetailView.RescoItemStyle.Colors;
            // 
            // m_dvHiMPag
            // 
            this.m_dvHiMPag.ButtonLike = true;
            this.m_dvHiMPag.DataMember = "MPag";
            this.m_dvHiMPag.DisplayFormat = "{0:D}";
            this.m_dvHiMPag.Height = 20;
            this.m_dvHiMPag.Label = "Meio Pag.: ";
            this.m_dvHiMPag.LabelWidth = 75;
            this.m_dvHiMPag.Name = "m_dvHiMPag";
            // 
            // m_dvHiSeparator8
            // 
            this.m_dvHiSeparator8.Enabled = false;
            this.m_dvHiSeparator8.Height = 0;
            this.m_dvHiSeparator8.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiSeparator8.LabelHeight = 10;
            this.m_dvHiSeparator8.Name = "m_dvHiSeparator8";
            this.m_dvHiSeparator8.Style = Resco.Controls.DetailView.RescoItemStyle.Colors;
            // 
            // m_dvHiSignature
            // 
            this.m_dvHiSignature.ButtonLike = true;
            this.m_dvHiSignature.DataMember = "Signature";
            this.m_dvHiSignature.DisplayFormat = "{0}";
            this.m_dvHiSignature.Height = 20;
            this.m_dvHiSignature.Label = "Assinatura: ";
            this.m_dvHiSignature.LabelWidth = 75;
            this.m_dvHiSignature.Name = "m_dvHiSignature";
            // 
            // m_dvHiSeparator7
            // 
            this.m_dvHiSeparator7.Enabled = false;
            this.m_dvHiSeparator7.Height = 0;
            this.m_dvHiSeparator7.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiSeparator7.LabelHeight = 10;
            this.m_dvHiSeparator7.Name = "m_dvHiSeparator7";
            this.m_dvHiSeparator7.Style = Resco.Controls.DetailView.RescoItemStyle.Colors;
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
            // m_dvHiCodGuiaTransp
            // 
            this.m_dvHiCodGuiaTransp.DataMember = "CodGuiaTransp";
            this.m_dvHiCodGuiaTransp.Height = 20;
            this.m_dvHiCodGuiaTransp.Label = "Código AT:";
            this.m_dvHiCodGuiaTransp.LabelWidth = 75;
            this.m_dvHiCodGuiaTransp.MaxLength = 20;
            this.m_dvHiCodGuiaTransp.Name = "m_dvHiCodGuiaTransp";
            // 
            // m_dvHiCodRegul
            // 
            this.m_dvHiCodRegul.DataMember = "CodRegul";
            this.m_dvHiCodRegul.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
            this.m_dvHiCodRegul.Enabled = false;
            this.m_dvHiCodRegul.Label = "Tipo Regularização";
            this.m_dvHiCodRegul.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_dvHiCodRegul.LabelHeight = 23;
            this.m_dvHiCodRegul.LabelToolTip = true;
            this.m_dvHiCodRegul.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Middle;
            this.m_dvHiCodRegul.Name = "m_dvHiCodRegul";
            this.m_dvHiCodRegul.Style = Resco.Controls.DetailView.RescoItemStyle.Colors;
            // 
            // m_dvHiTotDoc
            // 
            this.m_dvHiTotDoc.DataMember = "TotDoc";
            this.m_dvHiTotDoc.DecimalPlaces = 2;
            this.m_dvHiTotDoc.DisplayFormat = "{0:0.00}€";
            this.m_dvHiTotDoc.Enabled = false;
            this.m_dvHiTotDoc.Height = 20;
            this.m_dvHiTotDoc.Label = "Total Doc.:";
            this.m_dvHiTotDoc.LabelWidth = 75;
            this.m_dvHiTotDoc.Maximum = new System.Decimal(new int[] {
                                                                         999999999,
                                                                         0,
                                                                         0,
                                                                         0});
            this.m_dvHiTotDoc.Minimum = new System.Decimal(new int[] {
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
            this.m_dvHiTotBrut.DecimalPlaces = 2;
            this.m_dvHiTotBrut.DisplayFormat = "{0:0.00}€";
            this.m_dvHiTotBrut.Enabled = false;
            this.m_dvHiTotBrut.Height = 20;
            this.m_dvHiTotBrut.Label = "Total Bruto:";
            this.m_dvHiTotBrut.LabelWidth = 75;
            this.m_dvHiTotBrut.Maximum = new System.Decimal(new int[] {
                                                                          999999999,
                                                                          0,
                                                                          0,
                                                                          0});
            this.m_dvHiTotBrut.Minimum = new System.Decimal(new int[] {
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
            this.m_dvHiSeparator3.Style = Resco.Controls.DetailView.RescoItemStyle.Colors;
            // 
            // m_dvHiSepImposto
            // 
            this.m_dvHiSepImposto.Height = 0;
            this.m_dvHiSepImposto.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvHiSepImposto.Label = "Imposto";
            this.m_dvHiSepImposto.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_dvHiSepImposto.LabelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(186)), ((System.Byte)(139)));
            this.m_dvHiSepImposto.Name = "m_dvHiSepImposto";
            this.m_dvHiSepImposto.Style = Resco.Controls.DetailView.RescoItemStyle.Colors;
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
            this.m_dvHiIncid0.DisplayFormat = "{0:0.00}";
            this.m_dvHiIncid0.Enabled = false;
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
            this.m_idvHiIvavalor0.DisplayFormat = "{0:0.00}";
            this.m_idvHiIvavalor0.Enabled = false;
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
            this.m_dvHiIncid1.DisplayFormat = "{0:0.00}";
            this.m_dvHiIncid1.Enabled = false;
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
            this.m_idvHiIvavalor1.DisplayFormat = "{0:0.00}";
            this.m_idvHiIvavalor1.Enabled = false;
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
            this.m_dvHiIncid2.DisplayFormat = "{0:0.00}";
            this.m_dvHiIncid2.Enabled = false;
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
            this.m_idvHiIvavalor2.DisplayFormat = "{0:0.00}";
            this.m_idvHiIvavalor2.Enabled = false;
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
            this.m_dvHiIncid3.DisplayFormat = "{0:0.00}";
            this.m_dvHiIncid3.Enabled = false;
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
            this.m_idvHiIvavalor3.DisplayFormat = "{0:0.00}";
            this.m_idvHiIvavalor3.Enabled = false;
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
            this.m_dvHiIncid4.DisplayFormat = "{0:0.00}";
            this.m_dvHiIncid4.Enabled = false;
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
            this.m_idvHiIvavalor4.DisplayFormat = "{0:0.00}";
            this.m_idvHiIvavalor4.Enabled = false;
            this.m_idvHiIvavalor4.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_idvHiIvavalor4.ItemWidth = 60;
            this.m_idvHiIvavalor4.LabelWidth = 0;
            this.m_idvHiIvavalor4.Name = "m_idvHiIvavalor4";
            this.m_idvHiIvavalor4.NewLine = false;
            this.m_idvHiIvavalor4.ReadOnly = true;
            // 
            // m_tbP_Lanc
            // 
            this.m_tbP_Lanc.BackColor = System.Drawing.Color.LightGray;
            this.m_tbP_Lanc.Controls.Add(this.m_sg);
            this.m_tbP_Lanc.Controls.Add(this.m_lbl_TotBruto);
            this.m_tbP_Lanc.Location = new System.Drawing.Point(0, 0);
            this.m_tbP_Lanc.Name = "m_tbP_Lanc";
            this.m_tbP_Lanc.Size = new System.Drawing.Size(240, 268);
            this.m_tbP_Lanc.TabItem.BackColor = System.Drawing.Color.Black;
            this.m_tbP_Lanc.TabItem.CustomSize = new System.Drawing.Size(48, 48);
            this.m_tbP_Lanc.TabItem.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tbP_Lanc.TabItem.ImageAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.m_tbP_Lanc.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault")));
            this.m_tbP_Lanc.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed")));
            this.m_tbP_Lanc.TabItem.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.m_tbP_Lanc.TabItem.Name = "";
            this.m_tbP_Lanc.TabItem.StretchImage = true;
            // 
            // m_sg
            // 
            this.m_sg.AlternatingBackColor = System.Drawing.Color.LightGray;
            this.m_sg.BackColor = System.Drawing.Color.Gainsboro;
            this.m_sg.ColumnIdxToChangeEditMode = new int[] {
                                                                0};
            this.m_sg.Columns.Add(this.c_codart);
            this.m_sg.Columns.Add(this.c_qtd);
            this.m_sg.Columns.Add(this.c_unib);
            this.m_sg.Columns.Add(this.c_End);
            this.m_sg.ColumnToActivate = -1;
            this.m_sg.Controls.Add(this.m_vScrollBar);
            this.m_sg.Controls.Add(this.m_ToolTip);
            this.m_sg.Controls.Add(this.m_numQtd);
            this.m_sg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_sg.EditingRow = false;
            this.m_sg.FullRowSelect = true;
            this.m_sg.HeaderVistaStyle = true;
            this.m_sg.KeyNavigation = true;
            this.m_sg.Location = new System.Drawing.Point(0, 15);
            this.m_sg.Name = "m_sg";
            this.m_sg.RowHeight = 30;
            this.m_sg.RowToActivate = -1;
            this.m_sg.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.m_sg.ScrollHeight = 0;
            this.m_sg.ScrollVFullPage = true;
            this.m_sg.ScrollWidth = 10;
            this.m_sg.SelectionVistaStyle = true;
            this.m_sg.ShowToolTips = true;
            this.m_sg.Size = new System.Drawing.Size(240, 253);
            this.m_sg.Styles.Add(this.m_StyleQtd);
            this.m_sg.Styles.Add(this.m_number);
            this.m_sg.Styles.Add(this.m_StylePreco);
            this.m_sg.TabIndex = 0;
            this.m_sg.TouchScrollDirection = Resco.Controls.SmartGrid.TouchScrollDirection.Vertical;
            this.m_sg.TouchScrolling = true;
            this.m_sg.VScrollBar = this.m_vScrollBar;
            this.m_sg.SelectionChanged += new System.EventHandler(this.m_sg_SelectionChanged);
            this.m_sg.DoubleClick += new System.EventHandler(this.m_sg_DoubleClick);
            this.m_sg.SelectionChanging += new Resco.Controls.SmartGrid.SelectionChangingHandler(this.m_sg_SelectionChanging);
            this.m_sg.CellClick += new Resco.Controls.SmartGrid.CellClickHandler(this.m_sg_CellClick);
            // 
            // c_codart
            // 
            this.c_codart.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.c_codart.CellEdit = Resco.Controls.SmartGrid.CellEditType.ComboBox;
            this.c_codart.DataMember = "CodArt";
            this.c_codart.HeaderText = "Código";
            this.c_codart.Name = "c_codart";
            this.c_codart.Width = 136;
            // 
            // c_qtd
            // 
            this.c_qtd.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.c_qtd.AlternatingStyle = "m_StyleQtd";
            this.c_qtd.CellEdit = Resco.Controls.SmartGrid.CellEditType.ComboBox;
            this.c_qtd.CellEditCustomControl = this.m_numQtd;
            this.c_qtd.DataMember = "Qtd";
            this.c_qtd.EditMode = Resco.Controls.SmartGrid.EditMode.LostFocus;
            this.c_qtd.HeaderText = "Qtd";
            this.c_qtd.Name = "c_qtd";
            this.c_qtd.SelectionStyle = "m_StyleQtd";
            this.c_qtd.Style = "m_StyleQtd";
            this.c_qtd.Width = 50;
            // 
            // m_numQtd
            // 
            this.m_numQtd.DecimalPlaces = 3;
            this.m_numQtd.Location = new System.Drawing.Point(118, 31);
            // 
            // m_numQtd.MinusButton
            // 
            this.m_numQtd.MinusButton.BorderStyle = Resco.Controls.NumericUpDown.RescoBorderStyle.Flat;
            this.m_numQtd.MinusButton.Visible = false;
            this.m_numQtd.Name = "m_numQtd";
            this.m_numQtd.NoneText = "0";
            // 
            // m_numQtd.PlusButton
            // 
            this.m_numQtd.PlusButton.BorderStyle = Resco.Controls.NumericUpDown.RescoBorderStyle.Flat;
            this.m_numQtd.PlusButton.Visible = false;
            this.m_numQtd.Size = new System.Drawing.Size(100, 22);
            this.m_numQtd.TabIndex = 1;
            this.m_numQtd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_numQtd.UpDownWidth = 0;
            // 
            // c_unib
            // 
            this.c_unib.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.c_unib.AlternatingStyle = "m_StylePreco";
            this.c_unib.CellEdit = Resco.Controls.SmartGrid.CellEditType.ComboBox;
            this.c_unib.DataMember = "UniB";
            this.c_unib.EditMode = Resco.Controls.SmartGrid.EditMode.LostFocus;
            this.c_unib.HeaderText = "€";
            this.c_unib.Name = "c_unib";
            this.c_unib.SelectionStyle = "m_StylePreco";
            this.c_unib.Style = "m_StylePreco";
            this.c_unib.Width = 50;
            // 
            // c_End
            // 
            this.c_End.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleCenter;
            this.c_End.CellEdit = Resco.Controls.SmartGrid.CellEditType.ComboBox;
            this.c_End.DataMember = "AI_Doc";
            this.c_End.EditMode = Resco.Controls.SmartGrid.EditMode.LostFocus;
            this.c_End.MinimumWidth = 0;
            this.c_End.Name = "c_End";
            this.c_End.Width = 0;
            // 
            // m_vScrollBar
            // 
            this.m_vScrollBar.BackColor = System.Drawing.Color.LightGray;
            this.m_vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_vScrollBar.ExtensionWidth = 10;
            this.m_vScrollBar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.m_vScrollBar.ForeColor = System.Drawing.Color.White;
            this.m_vScrollBar.LargeChange = 0;
            this.m_vScrollBar.Location = new System.Drawing.Point(230, 0);
            this.m_vScrollBar.Maximum = 0;
            this.m_vScrollBar.Name = "m_vScrollBar";
            this.m_vScrollBar.Size = new System.Drawing.Size(10, 253);
            this.m_vScrollBar.SmallChange = 0;
            this.m_vScrollBar.TabIndex = 2;
            this.m_vScrollBar.TabStop = false;
            // 
            // m_ToolTip
            // 
            this.m_ToolTip.ForeColor = System.Drawing.SystemColors.InfoText;
            this.m_ToolTip.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.Info, 50, 50, Resco.Controls.OutlookControls.FillDirection.Horizontal);
            this.m_ToolTip.Location = new System.Drawing.Point(40, 122);
            this.m_ToolTip.Name = "m_ToolTip";
            this.m_ToolTip.Size = new System.Drawing.Size(138, 38);
            this.m_ToolTip.Style = Resco.Controls.OutlookControls.ToolTipStyle.Colors;
            this.m_ToolTip.TabIndex = 4;
            this.m_ToolTip.Text = "10.000";
            this.m_ToolTip.UseGradient = true;
            // 
            // m_StylePreco
            // 
            m_StylePreco.FormatString = "{0:0.000}";
            m_StylePreco.Name = "m_StylePreco";
            m_StylePreco.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleCenter;
            // 
            // m_lbl_TotBruto
            // 
            this.m_lbl_TotBruto.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.m_lbl_TotBruto.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_lbl_TotBruto.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.m_lbl_TotBruto.ForeColor = System.Drawing.Color.White;
            this.m_lbl_TotBruto.Location = new System.Drawing.Point(0, 0);
            this.m_lbl_TotBruto.Name = "m_lbl_TotBruto";
            this.m_lbl_TotBruto.Size = new System.Drawing.Size(240, 15);
            this.m_lbl_TotBruto.Text = "Total Doc: 0";
            this.m_lbl_TotBruto.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_tbP
            // 
            this.m_tbP.BackColor = System.Drawing.Color.Black;
            this.m_tbP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbP.DockType = Resco.Controls.CommonControls.TabsDockType.Bottom;
            this.m_tbP.ForeColor = System.Drawing.Color.White;
            this.m_tbP.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            this.m_tbP.Location = new System.Drawing.Point(0, 0);
            this.m_tbP.Name = "m_tbP";
            this.m_tbP.SelectedIndex = 1;
            this.m_tbP.Size = new System.Drawing.Size(240, 320);
            this.m_tbP.TabIndex = 1;
            this.m_tbP.TabPages.Add(this.m_tbP_Header);
            this.m_tbP.TabPages.Add(this.m_tbP_Terc);
            this.m_tbP.TabPages.Add(this.m_tbP_Lanc);
            this.m_tbP.TabPages.Add(this.m_tbP_Sign);
            this.m_tbP.TabPages.Add(this.m_tbP_CDU);
            this.m_tbP.ToolbarSize = new System.Drawing.Size(240, 52);
            this.m_tbP.SelectedIndexChanged += new System.EventHandler(this.m_tbP_SelectedIndexChanged);
            // 
            // m_tbP_Header
            // 
            this.m_tbP_Header.BackColor = System.Drawing.Color.LightGray;
            this.m_tbP_Header.Controls.Add(this.m_dvH);
            this.m_tbP_Header.Location = new System.Drawing.Point(0, 0);
            this.m_tbP_Header.Name = "m_tbP_Header";
            this.m_tbP_Header.Size = new System.Drawing.Size(240, 268);
            this.m_tbP_Header.TabItem.BackColor = System.Drawing.Color.Black;
            this.m_tbP_Header.TabItem.CustomSize = new System.Drawing.Size(48, 48);
            this.m_tbP_Header.TabItem.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tbP_Header.TabItem.ImageAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.m_tbP_Header.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault1")));
            this.m_tbP_Header.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed1")));
            this.m_tbP_Header.TabItem.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.m_tbP_Header.TabItem.Name = "";
            this.m_tbP_Header.TabItem.StretchImage = true;
            // 
            // m_tbP_Terc
            // 
            this.m_tbP_Terc.BackColor = System.Drawing.Color.LightGray;
            this.m_tbP_Terc.Controls.Add(this.m_dvT);
            this.m_tbP_Terc.Location = new System.Drawing.Point(0, 0);
            this.m_tbP_Terc.Name = "m_tbP_Terc";
            this.m_tbP_Terc.Size = new System.Drawing.Size(240, 268);
            this.m_tbP_Terc.TabItem.BackColor = System.Drawing.Color.Black;
            this.m_tbP_Terc.TabItem.CustomSize = new System.Drawing.Size(48, 48);
            this.m_tbP_Terc.TabItem.ImageAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.m_tbP_Terc.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault2")));
            this.m_tbP_Terc.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed2")));
            this.m_tbP_Terc.TabItem.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.m_tbP_Terc.TabItem.Name = "";
            this.m_tbP_Terc.TabItem.StretchImage = true;
            // 
            // m_dvT
            // 
            this.m_dvT.BackColor = System.Drawing.Color.LightGray;
            this.m_dvT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dvT.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.Vertical);
            this.m_dvT.Items.Add(this.m_dvTiSeparator1);
            this.m_dvT.Items.Add(this.m_dvTiSeparator2);
            this.m_dvT.Items.Add(this.m_dvTiName);
            this.m_dvT.Items.Add(this.m_dvTiMorada);
            this.m_dvT.Items.Add(this.m_dvTiLocal);
            this.m_dvT.Items.Add(this.m_dvTiCP);
            this.m_dvT.Items.Add(this.m_dvTiNIF);
            this.m_dvT.Items.Add(this.m_dvTiTelem);
            this.m_dvT.Items.Add(this.m_dvTiTelef);
            this.m_dvT.Items.Add(this.m_dvTiNrCli);
            this.m_dvT.Items.Add(this.m_dvTiNrFor);
            this.m_dvT.Items.Add(this.m_dvTiNrFil);
            this.m_dvT.Items.Add(this.m_dvTiEmail);
            this.m_dvT.Items.Add(this.m_dvTiLatitude);
            this.m_dvT.Items.Add(this.m_dvTiLongitude);
            this.m_dvT.Items.Add(this.m_dvTiTipoSit);
            this.m_dvT.Items.Add(this.m_dvTiCPag);
            this.m_dvT.Items.Add(this.m_dvTiMExp);
            this.m_dvT.Items.Add(this.m_dvTiDescComer);
            this.m_dvT.Items.Add(this.m_dvTiDescComer1);
            this.m_dvT.Items.Add(this.m_dvTiDescComer2);
            this.m_dvT.Items.Add(this.m_dvTiTpCli);
            this.m_dvT.Items.Add(this.m_dvTiVndHabitual);
            this.m_dvT.Items.Add(this.m_dvTiPrcVenda);
            this.m_dvT.Items.Add(this.m_dvTiDocHistory);
            this.m_dvT.Items.Add(this.m_dvTiObs);
            this.m_dvT.Items.Add(this.m_dvTiCliIsencIVA);
            this.m_dvT.Items.Add(this.m_dvTiFornIsencIVA);
            this.m_dvT.Items.Add(this.m_dvTiAltAddrss);
            this.m_dvT.LabelWidth = 88;
            this.m_dvT.Location = new System.Drawing.Point(0, 0);
            this.m_dvT.Name = "m_dvT";
            this.m_dvT.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Bottom;
            this.m_dvT.ScrollbarWidth = 0;
            this.m_dvT.Size = new System.Drawing.Size(240, 268);
            this.m_dvT.TabIndex = 0;
            this.m_dvT.TabStop = false;
            this.m_dvT.Tag = "";
            this.m_dvT.TouchScrolling = true;
            this.m_dvT.UseGradient = true;
            // 
            // m_dvTiSeparator1
            // 
            this.m_dvTiSeparator1.Enabled = false;
            this.m_dvTiSeparator1.Height = 0;
            this.m_dvTiSeparator1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvTiSeparator1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_dvTiSeparator1.LabelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(207)), ((System.Byte)(95)), ((System.Byte)(0)));
            this.m_dvTiSeparator1.LabelHeight = 3;
            this.m_dvTiSeparator1.Name = "m_dvTiSeparator1";
            this.m_dvTiSeparator1.Style = Resco.Controls.DetailView.RescoItemStyle.Colors;
            // 
            // m_dvTiSeparator2
            // 
            this.m_dvTiSeparator2.Enabled = false;
            this.m_dvTiSeparator2.Height = 0;
            this.m_dvTiSeparator2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_dvTiSeparator2.Label = "Dados do  Terceiro";
            this.m_dvTiSeparator2.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_dvTiSeparator2.LabelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(234)), ((System.Byte)(186)), ((System.Byte)(139)));
            this.m_dvTiSeparator2.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_dvTiSeparator2.Name = "m_dvTiSeparator2";
            this.m_dvTiSeparator2.Style = Resco.Controls.DetailView.RescoItemStyle.Colors;
            // 
            // m_dvTiName
            // 
            this.m_dvTiName.AutoHeight = true;
            this.m_dvTiName.DataMember = "Nome";
            this.m_dvTiName.Enabled = false;
            this.m_dvTiName.Height = 20;
            this.m_dvTiName.Label = "Nome:";
            this.m_dvTiName.MaxLength = 64;
            this.m_dvTiName.Name = "m_dvTiName";
            // 
            // m_dvTiMorada
            // 
            this.m_dvTiMorada.AutoHeight = true;
            this.m_dvTiMorada.DataMember = "Morada";
            this.m_dvTiMorada.Enabled = false;
            this.m_dvTiMorada.Height = 20;
            this.m_dvTiMorada.Label = "Morada:";
            this.m_dvTiMorada.MaxLength = 64;
            this.m_dvTiMorada.MultiLine = true;
            this.m_dvTiMorada.Name = "m_dvTiMorada";
            // 
            // m_dvTiLocal
            // 
            this.m_dvTiLocal.AutoHeight = true;
            this.m_dvTiLocal.DataMember = "Localid";
            this.m_dvTiLocal.Enabled = false;
            this.m_dvTiLocal.Height = 20;
            this.m_dvTiLocal.Label = "Localidade:";
            this.m_dvTiLocal.MaxLength = 32;
            this.m_dvTiLocal.Name = "m_dvTiLocal";
            // 
            // m_dvTiCP
            // 
            this.m_dvTiCP.AutoHeight = true;
            this.m_dvTiCP.DataMember = "CPostal";
            this.m_dvTiCP.Enabled = false;
            this.m_dvTiCP.Height = 20;
            this.m_dvTiCP.Label = "Cod. Post.:";
            this.m_dvTiCP.MaxLength = 60;
            this.m_dvTiCP.Name = "m_dvTiCP";
            // 
            // m_dvTiNIF
            // 
            this.m_dvTiNIF.AutoHeight = true;
            this.m_dvTiNIF.DataMember = "NIF";
            this.m_dvTiNIF.Enabled = false;
            this.m_dvTiNIF.Height = 20;
            this.m_dvTiNIF.Label = "NIF:";
            this.m_dvTiNIF.MaxLength = 16;
            this.m_dvTiNIF.Name = "m_dvTiNIF";
            // 
            // m_dvTiTelem
            // 
            this.m_dvTiTelem.AutoHeight = true;
            this.m_dvTiTelem.DataMember = "Telem";
            this.m_dvTiTelem.Enabled = false;
            this.m_dvTiTelem.Height = 20;
            this.m_dvTiTelem.Label = "Telemóvel:";
            this.m_dvTiTelem.MaxLength = 15;
            this.m_dvTiTelem.Name = "m_dvTiTelem";
            // 
            // m_dvTiTelef
            // 
            this.m_dvTiTelef.AutoHeight = true;
            this.m_dvTiTelef.DataMember = "Telef";
            this.m_dvTiTelef.Enabled = false;
            this.m_dvTiTelef.Height = 20;
            this.m_dvTiTelef.Label = "Telefone:";
            this.m_dvTiTelef.MaxLength = 64;
            this.m_dvTiTelef.Name = "m_dvTiTelef";
            // 
            // m_dvTiNrCli
            // 
            this.m_dvTiNrCli.AutoHeight = true;
            this.m_dvTiNrCli.DataMember = "NrCli";
            this.m_dvTiNrCli.Enabled = false;
            this.m_dvTiNrCli.Height = 18;
            this.m_dvTiNrCli.Label = "Nr. Cli.:";
            this.m_dvTiNrCli.Maximum = new System.Decimal(new int[] {
                                                                        999999999,
                                                                        0,
                                                                        0,
                                                                        0});
            this.m_dvTiNrCli.Minimum = new System.Decimal(new int[] {
                                                                        999999999,
                                                                        0,
                                                                        0,
                                                                        -2147483648});
            this.m_dvTiNrCli.Name = "m_dvTiNrCli";
            this.m_dvTiNrCli.NoneText = "";
            this.m_dvTiNrCli.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Right;
            // 
            // m_dvTiNrFor
            // 
            this.m_dvTiNrFor.AutoHeight = true;
            this.m_dvTiNrFor.DataMember = "NrFor";
            this.m_dvTiNrFor.Enabled = false;
            this.m_dvTiNrFor.Height = 18;
            this.m_dvTiNrFor.Label = "Nr. For.:";
            this.m_dvTiNrFor.Maximum = new System.Decimal(new int[] {
                                                                        999999999,
                                                                        0,
                                                                        0,
                                                                        0});
            this.m_dvTiNrFor.Minimum = new System.Decimal(new int[] {
                                                                        999999999,
                                                                        0,
                                                                        0,
                                                                        -2147483648});
            this.m_dvTiNrFor.Name = "m_dvTiNrFor";
            this.m_dvTiNrFor.NoneText = "";
            this.m_dvTiNrFor.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Right;
            // 
            // m_dvTiNrFil
            // 
            this.m_dvTiNrFil.AutoHeight = true;
            this.m_dvTiNrFil.DataMember = "NrFil";
            this.m_dvTiNrFil.Enabled = false;
            this.m_dvTiNrFil.Height = 18;
            this.m_dvTiNrFil.Label = "Nr. Filial:";
            this.m_dvTiNrFil.Maximum = new System.Decimal(new int[] {
                                                                        999999999,
                                                                        0,
                                                                        0,
                                                                        0});
            this.m_dvTiNrFil.Name = "m_dvTiNrFil";
            this.m_dvTiNrFil.NoneText = "";
            this.m_dvTiNrFil.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Right;
            // 
            // m_dvTiEmail
            // 
            this.m_dvTiEmail.AutoHeight = true;
            this.m_dvTiEmail.DataMember = "Email";
            this.m_dvTiEmail.Enabled = false;
            this.m_dvTiEmail.Height = 20;
            this.m_dvTiEmail.Label = "Email:";
            this.m_dvTiEmail.MaxLength = 32;
            this.m_dvTiEmail.Name = "m_dvTiEmail";
            // 
            // m_dvTiLatitude
            // 
            this.m_dvTiLatitude.AutoHeight = true;
            this.m_dvTiLatitude.DataMember = "Latd";
            this.m_dvTiLatitude.Enabled = false;
            this.m_dvTiLatitude.Height = 18;
            this.m_dvTiLatitude.Label = "Latitude:";
            this.m_dvTiLatitude.Maximum = new System.Decimal(new int[] {
                                                                           999999999,
                                                                           0,
                                                                           0,
                                                                           0});
            this.m_dvTiLatitude.Minimum = new System.Decimal(new int[] {
                                                                           999999999,
                                                                           0,
                                                                           0,
                                                                           -2147483648});
            this.m_dvTiLatitude.Name = "m_dvTiLatitude";
            this.m_dvTiLatitude.NoneText = "";
            this.m_dvTiLatitude.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Right;
            // 
            // m_dvTiLongitude
            // 
            this.m_dvTiLongitude.AutoHeight = true;
            this.m_dvTiLongitude.DataMember = "Long";
            this.m_dvTiLongitude.Enabled = false;
            this.m_dvTiLongitude.Height = 18;
            this.m_dvTiLongitude.Label = "Longitude:";
            this.m_dvTiLongitude.Maximum = new System.Decimal(new int[] {
                                                                            999999999,
                                                                            0,
                                                                            0,
                                                                            0});
            this.m_dvTiLongitude.Minimum = new System.Decimal(new int[] {
                                                                            999999999,
                                                                            0,
                                                                            0,
                                                                            -2147483648});
            this.m_dvTiLongitude.Name = "m_dvTiLongitude";
            this.m_dvTiLongitude.NoneText = "";
            this.m_dvTiLongitude.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Right;
            // 
            // m_dvTiTipoSit
            // 
            this.m_dvTiTipoSit.AutoHeight = true;
            this.m_dvTiTipoSit.DataMember = "Situacao";
            this.m_dvTiTipoSit.DisplayFormat = "{0:D}";
            this.m_dvTiTipoSit.Enabled = false;
            this.m_dvTiTipoSit.Height = 20;
            this.m_dvTiTipoSit.Label = "Situação:";
            this.m_dvTiTipoSit.Name = "m_dvTiTipoSit";
            // 
            // m_dvTiCPag
            // 
            this.m_dvTiCPag.AutoHeight = true;
            this.m_dvTiCPag.DataMember = "CPag";
            this.m_dvTiCPag.DisplayFormat = "{0:D}";
            this.m_dvTiCPag.Enabled = false;
            this.m_dvTiCPag.Height = 20;
            this.m_dvTiCPag.Label = "Cond.Pag.:";
            this.m_dvTiCPag.Name = "m_dvTiCPag";
            // 
            // m_dvTiMExp
            // 
            this.m_dvTiMExp.AutoHeight = true;
            this.m_dvTiMExp.DataMember = "MExp";
            this.m_dvTiMExp.DisplayFormat = "{0:D}";
            this.m_dvTiMExp.Enabled = false;
            this.m_dvTiMExp.Height = 20;
            this.m_dvTiMExp.Label = "Mod. Exp.:";
            this.m_dvTiMExp.Name = "m_dvTiMExp";
            // 
            // m_dvTiDescComer
            // 
            this.m_dvTiDescComer.AutoHeight = true;
            this.m_dvTiDescComer.DataMember = "DescCom";
            this.m_dvTiDescComer.DecimalPlaces = 2;
            this.m_dvTiDescComer.DisplayFormat = "{0:0.##}%";
            this.m_dvTiDescComer.Enabled = false;
            this.m_dvTiDescComer.Height = 18;
            this.m_dvTiDescComer.Label = "Desc1.:";
            this.m_dvTiDescComer.Name = "m_dvTiDescComer";
            this.m_dvTiDescComer.NoneText = "";
            this.m_dvTiDescComer.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Right;
            // 
            // m_dvTiDescComer1
            // 
            this.m_dvTiDescComer1.AutoHeight = true;
            this.m_dvTiDescComer1.DataMember = "DescCom1";
            this.m_dvTiDescComer1.DecimalPlaces = 2;
            this.m_dvTiDescComer1.DisplayFormat = "{0:0.##}%";
            this.m_dvTiDescComer1.Enabled = false;
            this.m_dvTiDescComer1.Height = 18;
            this.m_dvTiDescComer1.Label = "Desc2.:";
            this.m_dvTiDescComer1.Name = "m_dvTiDescComer1";
            this.m_dvTiDescComer1.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Right;
            // 
            // m_dvTiDescComer2
            // 
            this.m_dvTiDescComer2.AutoHeight = true;
            this.m_dvTiDescComer2.DataMember = "DescCom2";
            this.m_dvTiDescComer2.DecimalPlaces = 2;
            this.m_dvTiDescComer2.DisplayFormat = "{0:0.##}%";
            this.m_dvTiDescComer2.Enabled = false;
            this.m_dvTiDescComer2.Height = 18;
            this.m_dvTiDescComer2.Label = "Desc3.:";
            this.m_dvTiDescComer2.Name = "m_dvTiDescComer2";
            this.m_dvTiDescComer2.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Right;
            // 
            // m_dvTiTpCli
            // 
            this.m_dvTiTpCli.AutoHeight = true;
            this.m_dvTiTpCli.DataMember = "TpCli";
            this.m_dvTiTpCli.Enabled = false;
            this.m_dvTiTpCli.Height = 18;
            this.m_dvTiTpCli.Label = "Dscnt.C/A.:";
            this.m_dvTiTpCli.Maximum = new System.Decimal(new int[] {
                                                                        250,
                                                                        0,
                                                                        0,
                                                                        0});
            this.m_dvTiTpCli.Name = "m_dvTiTpCli";
            this.m_dvTiTpCli.NoneText = "";
            this.m_dvTiTpCli.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Right;
            // 
            // m_dvTiVndHabitual
            // 
            this.m_dvTiVndHabitual.AutoHeight = true;
            this.m_dvTiVndHabitual.DataMember = "VndHabitual";
            this.m_dvTiVndHabitual.Enabled = false;
            this.m_dvTiVndHabitual.Height = 18;
            this.m_dvTiVndHabitual.Label = "Nr. Vendedor:";
            this.m_dvTiVndHabitual.Maximum = new System.Decimal(new int[] {
                                                                              99999999,
                                                                              0,
                                                                              0,
                                                                              0});
            this.m_dvTiVndHabitual.Minimum = new System.Decimal(new int[] {
                                                                              99999999,
                                                                              0,
                                                                              0,
                                                                              -2147483648});
            this.m_dvTiVndHabitual.Name = "m_dvTiVndHabitual";
            this.m_dvTiVndHabitual.NoneText = "";
            this.m_dvTiVndHabitual.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Right;
            // 
            // m_dvTiPrcVenda
            // 
            this.m_dvTiPrcVenda.AutoHeight = true;
            this.m_dvTiPrcVenda.DataMember = "PrcVenda";
            this.m_dvTiPrcVenda.Enabled = false;
            this.m_dvTiPrcVenda.Height = 18;
            this.m_dvTiPrcVenda.Label = "Preço Venda:";
            this.m_dvTiPrcVenda.Maximum = new System.Decimal(new int[] {
                                                                           255,
                                                                           0,
                                                                           0,
                                                                           0});
            this.m_dvTiPrcVenda.Minimum = new System.Decimal(new int[] {
                                                                           255,
                                                                           0,
                                                                           0,
                                                                           -2147483648});
            this.m_dvTiPrcVenda.Name = "m_dvTiPrcVenda";
            this.m_dvTiPrcVenda.NoneText = "";
            this.m_dvTiPrcVenda.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.Right;
            // 
            // m_dvTiDocHistory
            // 
            this.m_dvTiDocHistory.ButtonLike = true;
            this.m_dvTiDocHistory.Height = 20;
            this.m_dvTiDocHistory.Label = "Histórico Doc.:";
            this.m_dvTiDocHistory.Name = "m_dvTiDocHistory";
            this.m_dvTiDocHistory.Text = "...";
            this.m_dvTiDocHistory.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_dvTiObs
            // 
            this.m_dvTiObs.AutoHeight = true;
            this.m_dvTiObs.DataMember = "Obs";
            this.m_dvTiObs.Enabled = false;
            this.m_dvTiObs.Height = 20;
            this.m_dvTiObs.Label = "Obs:";
            this.m_dvTiObs.MaxLength = 64;
            this.m_dvTiObs.MultiLine = true;
            this.m_dvTiObs.Name = "m_dvTiObs";
            // 
            // m_dvTiCliIsencIVA
            // 
            this.m_dvTiCliIsencIVA.AutoHeight = true;
            this.m_dvTiCliIsencIVA.DataMember = "CliIsencIVA";
            this.m_dvTiCliIsencIVA.Enabled = false;
            this.m_dvTiCliIsencIVA.Height = 20;
            this.m_dvTiCliIsencIVA.Label = "Dec. Is. IVA:";
            this.m_dvTiCliIsencIVA.MaxLength = 32;
            this.m_dvTiCliIsencIVA.MultiLine = true;
            this.m_dvTiCliIsencIVA.Name = "m_dvTiCliIsencIVA";
            // 
            // m_dvTiFornIsencIVA
            // 
            this.m_dvTiFornIsencIVA.AutoHeight = true;
            this.m_dvTiFornIsencIVA.DataMember = "ForIsencIVA";
            this.m_dvTiFornIsencIVA.Enabled = false;
            this.m_dvTiFornIsencIVA.Height = 20;
            this.m_dvTiFornIsencIVA.Label = "Isenção Imposto:";
            this.m_dvTiFornIsencIVA.MaxLength = 32;
            this.m_dvTiFornIsencIVA.MultiLine = true;
            this.m_dvTiFornIsencIVA.Name = "m_dvTiFornIsencIVA";
            // 
            // m_dvTiAltAddrss
            // 
            this.m_dvTiAltAddrss.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
            this.m_dvTiAltAddrss.Height = 20;
            this.m_dvTiAltAddrss.ItemBorder = Resco.Controls.DetailView.ItemBorder.Bottom;
            this.m_dvTiAltAddrss.Label = "Morada Alt.:";
            this.m_dvTiAltAddrss.Name = "m_dvTiAltAddrss";
            // 
            // m_tbP_Sign
            // 
            this.m_tbP_Sign.BackColor = System.Drawing.Color.LightGray;
            this.m_tbP_Sign.Controls.Add(this.m_signBox);
            this.m_tbP_Sign.Location = new System.Drawing.Point(0, 0);
            this.m_tbP_Sign.Name = "m_tbP_Sign";
            this.m_tbP_Sign.Size = new System.Drawing.Size(240, 268);
            this.m_tbP_Sign.TabItem.BackColor = System.Drawing.Color.Black;
            this.m_tbP_Sign.TabItem.CustomSize = new System.Drawing.Size(48, 48);
            this.m_tbP_Sign.TabItem.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tbP_Sign.TabItem.ImageAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            this.m_tbP_Sign.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault3")));
            this.m_tbP_Sign.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed3")));
            this.m_tbP_Sign.TabItem.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.m_tbP_Sign.TabItem.Name = "";
            this.m_tbP_Sign.TabItem.StretchImage = true;
            // 
            // m_signBox
            // 
            this.m_signBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_signBox.Location = new System.Drawing.Point(0, 0);
            this.m_signBox.Name = "m_signBox";
            this.m_signBox.Size = new System.Drawing.Size(240, 268);
            this.m_signBox.TabIndex = 0;
            // 
            // m_tbP_CDU
            // 
            this.m_tbP_CDU.BackColor = System.Drawing.Color.LightGray;
            this.m_tbP_CDU.Controls.Add(this.m_CDUcontrol);
            this.m_tbP_CDU.Location = new System.Drawing.Point(0, 0);
            this.m_tbP_CDU.Name = "m_tbP_CDU";
            this.m_tbP_CDU.Size = new System.Drawing.Size(240, 268);
            this.m_tbP_CDU.TabItem.CustomSize = new System.Drawing.Size(0, 0);
            this.m_tbP_CDU.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault4")));
            this.m_tbP_CDU.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed4")));
            this.m_tbP_CDU.TabItem.Name = "";
            // 
            // m_CDUcontrol
            // 
            this.m_CDUcontrol.BackColor = System.Drawing.Color.LightGray;
            this.m_CDUcontrol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CDUcontrol.Location = new System.Drawing.Point(0, 0);
            this.m_CDUcontrol.Name = "m_CDUcontrol";
            this.m_CDUcontrol.Size = new System.Drawing.Size(240, 268);
            this.m_CDUcontrol.TabIndex = 0;
            this.m_CDUcontrol.TableNr = 0;
            this.m_CDUcontrol.TableTp = 0;
            // 
            // m_CMnuLan
            // 
            this.m_CMnuLan.MenuItems.Add(this.m_cmnuL_DeleteLan);
            this.m_CMnuLan.MenuItems.Add(this.m_cmnuL_FindArt);
            this.m_CMnuLan.Popup += new System.EventHandler(this.m_CMnuLan_Popup);
            // 
            // m_cmnuL_DeleteLan
            // 
            this.m_cmnuL_DeleteLan.Enabled = false;
            this.m_cmnuL_DeleteLan.Text = "Apagar Registo";
            this.m_cmnuL_DeleteLan.Click += new System.EventHandler(this.m_cmnuL_DeleteLan_Click);
            // 
            // m_cmnuL_FindArt
            // 
            this.m_cmnuL_FindArt.Enabled = false;
            this.m_cmnuL_FindArt.Text = "Pesquisar Artigo";
            this.m_cmnuL_FindArt.Click += new System.EventHandler(this.m_cmnuL_FindArt_Click);
            // 
            // m_CMnuSign
            // 
            this.m_CMnuSign.MenuItems.Add(this.m_cmnuS_SignSave);
            this.m_CMnuSign.MenuItems.Add(this.m_cmnuS_SignClear);
            this.m_CMnuSign.Popup += new System.EventHandler(this.m_CMnuSign_Popup);
            // 
            // m_cmnuS_SignSave
            // 
            this.m_cmnuS_SignSave.Enabled = false;
            this.m_cmnuS_SignSave.Text = "Gravar";
            this.m_cmnuS_SignSave.Click += new System.EventHandler(this.m_cmnuS_SignSave_Click);
            // 
            // m_cmnuS_SignClear
            // 
            this.m_cmnuS_SignClear.Enabled = false;
            this.m_cmnuS_SignClear.Text = "Limpar";
            this.m_cmnuS_SignClear.Click += new System.EventHandler(this.m_cmnuS_SignClear_Click);
            // 
            // Form_DocLan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_tbP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_DocLan";
            this.Text = "DocLan";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_DocLan_Closing);
            this.m_tbP_Lanc.ResumeLayout(false);
            this.m_sg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_tbP)).EndInit();
            this.m_tbP.ResumeLayout(false);
            this.m_tbP_Header.ResumeLayout(false);
            this.m_tbP_Terc.ResumeLayout(false);
            this.m_tbP_Sign.ResumeLayout(false);
            this.m_tbP_CDU.ResumeLayout(false);
            this.ResumeLayout(false);

        }
	}
}
