namespace DraneTia.Ctrl
{
    partial class CtrlFichaCli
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

        private void InitializeComponent()
        {
            this.m_dtV = new Resco.Controls.DetailView.DetailView();
            this.m_iName = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iMorada = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iLocal = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iCP = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iNIF = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iTelem = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iTelef = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iNrCli = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iNrFor = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iNrFil = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iVndHabitual = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iEmail = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iLatitude = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iLongitude = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iTipoSit = new Resco.Controls.DetailView.ItemLink();
            this.m_iSeparator11 = new Resco.Controls.DetailView.Item();
            this.m_iCPag = new Resco.Controls.DetailView.ItemLink();
            this.m_iSeparator3 = new Resco.Controls.DetailView.Item();
            this.m_iMExp = new Resco.Controls.DetailView.ItemLink();
            this.m_iPrcVenda = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iDescComer = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iDescComer1 = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iDescComer2 = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iSeparator4 = new Resco.Controls.DetailView.Item();
            this.m_iTpCliente = new Resco.Controls.DetailView.ItemLink();
            this.m_iSeparator5 = new Resco.Controls.DetailView.Item();
            this.m_iNegccAC = new Resco.Controls.DetailView.ItemLink();
            this.m_iSeparator6 = new Resco.Controls.DetailView.Item();
            this.m_iAltAddrss = new Resco.Controls.DetailView.ItemLink();
            this.m_iSeparator19 = new Resco.Controls.DetailView.Item();
            this.m_iCliIsencIVA = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iSeparator8 = new Resco.Controls.DetailView.Item();
            this.m_iFornIsencIVA = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iSeparator9 = new Resco.Controls.DetailView.Item();
            this.m_iObs = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iSeparator10 = new Resco.Controls.DetailView.Item();
            this.m_iCCFilial = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_iFlgEmpresa = new Resco.Controls.DetailView.ItemCheckBox();
            this.SuspendLayout();
            // 
            // m_dtV
            // 
            this.m_dtV.BackColor = System.Drawing.Color.LightGray;
            this.m_dtV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dtV.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.Vertical);
            this.m_dtV.Items.Add(this.m_iName);
            this.m_dtV.Items.Add(this.m_iMorada);
            this.m_dtV.Items.Add(this.m_iLocal);
            this.m_dtV.Items.Add(this.m_iCP);
            this.m_dtV.Items.Add(this.m_iNIF);
            this.m_dtV.Items.Add(this.m_iTelem);
            this.m_dtV.Items.Add(this.m_iTelef);
            this.m_dtV.Items.Add(this.m_iNrCli);
            this.m_dtV.Items.Add(this.m_iNrFor);
            this.m_dtV.Items.Add(this.m_iNrFil);
            this.m_dtV.Items.Add(this.m_iVndHabitual);
            this.m_dtV.Items.Add(this.m_iEmail);
            this.m_dtV.Items.Add(this.m_iLatitude);
            this.m_dtV.Items.Add(this.m_iLongitude);
            this.m_dtV.Items.Add(this.m_iTipoSit);
            this.m_dtV.Items.Add(this.m_iSeparator11);
            this.m_dtV.Items.Add(this.m_iCPag);
            this.m_dtV.Items.Add(this.m_iSeparator3);
            this.m_dtV.Items.Add(this.m_iMExp);
            this.m_dtV.Items.Add(this.m_iPrcVenda);
            this.m_dtV.Items.Add(this.m_iDescComer);
            this.m_dtV.Items.Add(this.m_iDescComer1);
            this.m_dtV.Items.Add(this.m_iDescComer2);
            this.m_dtV.Items.Add(this.m_iSeparator4);
            this.m_dtV.Items.Add(this.m_iTpCliente);
            this.m_dtV.Items.Add(this.m_iSeparator5);
            this.m_dtV.Items.Add(this.m_iNegccAC);
            this.m_dtV.Items.Add(this.m_iSeparator6);
            this.m_dtV.Items.Add(this.m_iAltAddrss);
            this.m_dtV.Items.Add(this.m_iSeparator19);
            this.m_dtV.Items.Add(this.m_iCliIsencIVA);
            this.m_dtV.Items.Add(this.m_iSeparator8);
            this.m_dtV.Items.Add(this.m_iFornIsencIVA);
            this.m_dtV.Items.Add(this.m_iSeparator9);
            this.m_dtV.Items.Add(this.m_iObs);
            this.m_dtV.Items.Add(this.m_iSeparator10);
            this.m_dtV.Items.Add(this.m_iCCFilial);
            this.m_dtV.Items.Add(this.m_iFlgEmpresa);
            this.m_dtV.LabelWidth = 87;
            this.m_dtV.Location = new System.Drawing.Point(0, 0);
            this.m_dtV.Name = "m_dtV";
            this.m_dtV.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Bottom;
            this.m_dtV.ScrollbarWidth = 0;
            this.m_dtV.Size = new System.Drawing.Size(240, 320);
            this.m_dtV.TabIndex = 1;
            this.m_dtV.TabStop = false;
            this.m_dtV.Tag = "";
            this.m_dtV.TouchScrolling = true;
            this.m_dtV.UseGradient = true;
            // 
            // m_iName
            // 
            this.m_iName.DataMember = "Nome";
            this.m_iName.Enabled = false;
            this.m_iName.Height = 20;
            this.m_iName.Label = "Nome:";
            this.m_iName.MaxLength = 64;
            this.m_iName.Name = "m_iName";
            // 
            // m_iMorada
            // 
            this.m_iMorada.DataMember = "Morada";
            this.m_iMorada.Enabled = false;
            this.m_iMorada.Height = 20;
            this.m_iMorada.Label = "Morada:";
            this.m_iMorada.MaxLength = 64;
            this.m_iMorada.MultiLine = true;
            this.m_iMorada.Name = "m_iMorada";
            // 
            // m_iLocal
            // 
            this.m_iLocal.DataMember = "Localid";
            this.m_iLocal.Enabled = false;
            this.m_iLocal.Height = 20;
            this.m_iLocal.Label = "Localidade:";
            this.m_iLocal.MaxLength = 32;
            this.m_iLocal.Name = "m_iLocal";
            // 
            // m_iCP
            // 
            this.m_iCP.DataMember = "CPostal";
            this.m_iCP.Enabled = false;
            this.m_iCP.Height = 20;
            this.m_iCP.Label = "Cod. Post.:";
            this.m_iCP.MaxLength = 60;
            this.m_iCP.Name = "m_iCP";
            // 
            // m_iNIF
            // 
            this.m_iNIF.DataMember = "NIF";
            this.m_iNIF.Enabled = false;
            this.m_iNIF.Height = 20;
            this.m_iNIF.Label = "NIF:";
            this.m_iNIF.MaxLength = 16;
            this.m_iNIF.Name = "m_iNIF";
            // 
            // m_iTelem
            // 
            this.m_iTelem.DataMember = "Telem";
            this.m_iTelem.Enabled = false;
            this.m_iTelem.Height = 20;
            this.m_iTelem.Label = "Telemóvel:";
            this.m_iTelem.MaxLength = 15;
            this.m_iTelem.Name = "m_iTelem";
            // 
            // m_iTelef
            // 
            this.m_iTelef.DataMember = "Telef";
            this.m_iTelef.Enabled = false;
            this.m_iTelef.Height = 20;
            this.m_iTelef.Label = "Telefone:";
            this.m_iTelef.MaxLength = 64;
            this.m_iTelef.Name = "m_iTelef";
            // 
            // m_iNrCli
            // 
            this.m_iNrCli.CharacterCasing = Resco.Controls.DetailView.ItemTextBoxCharacterCasing.Numbers;
            this.m_iNrCli.DataMember = "NrCli";
            this.m_iNrCli.DisplayFormat = "{0:D}";
            this.m_iNrCli.Enabled = false;
            this.m_iNrCli.Height = 20;
            this.m_iNrCli.Label = "Nr. Cli.:";
            this.m_iNrCli.Name = "m_iNrCli";
            // 
            // m_iNrFor
            // 
            this.m_iNrFor.CharacterCasing = Resco.Controls.DetailView.ItemTextBoxCharacterCasing.Numbers;
            this.m_iNrFor.DataMember = "NrFor";
            this.m_iNrFor.DisplayFormat = "{0:D}";
            this.m_iNrFor.Enabled = false;
            this.m_iNrFor.Height = 20;
            this.m_iNrFor.Label = "Nr. For.:";
            this.m_iNrFor.Name = "m_iNrFor";
            // 
            // m_iNrFil
            // 
            this.m_iNrFil.CharacterCasing = Resco.Controls.DetailView.ItemTextBoxCharacterCasing.Numbers;
            this.m_iNrFil.DataMember = "NrFil";
            this.m_iNrFil.DisplayFormat = "{0:D}";
            this.m_iNrFil.Enabled = false;
            this.m_iNrFil.Height = 20;
            this.m_iNrFil.Label = "Nr. Filial.:";
            this.m_iNrFil.Name = "m_iNrFil";
            // 
            // m_iVndHabitual
            // 
            this.m_iVndHabitual.CharacterCasing = Resco.Controls.DetailView.ItemTextBoxCharacterCasing.Numbers;
            this.m_iVndHabitual.DataMember = "VndHabitual";
            this.m_iVndHabitual.Enabled = false;
            this.m_iVndHabitual.Height = 20;
            this.m_iVndHabitual.Label = "Nr. Vendedor.:";
            this.m_iVndHabitual.Name = "m_iVndHabitual";
            // 
            // m_iEmail
            // 
            this.m_iEmail.DataMember = "Email";
            this.m_iEmail.Enabled = false;
            this.m_iEmail.Height = 20;
            this.m_iEmail.Label = "Email:";
            this.m_iEmail.MaxLength = 32;
            this.m_iEmail.Name = "m_iEmail";
            // 
            // m_iLatitude
            // 
            this.m_iLatitude.CharacterCasing = Resco.Controls.DetailView.ItemTextBoxCharacterCasing.Numbers;
            this.m_iLatitude.DataMember = "Latd";
            this.m_iLatitude.DisplayFormat = "{0:D}";
            this.m_iLatitude.Enabled = false;
            this.m_iLatitude.Height = 20;
            this.m_iLatitude.Label = "Latitude:";
            this.m_iLatitude.Name = "m_iLatitude";
            // 
            // m_iLongitude
            // 
            this.m_iLongitude.DataMember = "Long";
            this.m_iLongitude.DisplayFormat = "{0:D}";
            this.m_iLongitude.Enabled = false;
            this.m_iLongitude.Height = 20;
            this.m_iLongitude.Label = "Longitude:";
            this.m_iLongitude.Name = "m_iLongitude";
            // 
            // m_iTipoSit
            // 
            this.m_iTipoSit.ButtonLike = true;
            this.m_iTipoSit.DataMember = "Situacao";
            ((Resco.Controls.DetailView.ItemTextBox)this.m_iTipoSit).DisplayFormat = "{0:D}";
            this.m_iTipoSit.Height = 20;
            this.m_iTipoSit.Label = "Situação:";
            this.m_iTipoSit.Name = "m_iTipoSit";
            // 
            // m_iSeparator11
            // 
            this.m_iSeparator11.Enabled = false;
            this.m_iSeparator11.Height = 0;
            this.m_iSeparator11.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSeparator11.LabelHeight = 10;
            this.m_iSeparator11.Name = "m_iSeparator11";
            this.m_iSeparator11.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_iCPag
            // 
            this.m_iCPag.ButtonLike = true;
            this.m_iCPag.DataMember = "CPag";
            ((Resco.Controls.DetailView.ItemTextBox)this.m_iCPag).DisplayFormat = "{0:D}";
            this.m_iCPag.Enabled = false;
            this.m_iCPag.Height = 20;
            this.m_iCPag.Label = "Cond.Pag.:";
            this.m_iCPag.Name = "m_iCPag";
            // 
            // m_iSeparator3
            // 
            this.m_iSeparator3.Enabled = false;
            this.m_iSeparator3.Height = 0;
            this.m_iSeparator3.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSeparator3.LabelHeight = 10;
            this.m_iSeparator3.Name = "m_iSeparator3";
            this.m_iSeparator3.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_iMExp
            // 
            this.m_iMExp.ButtonLike = true;
            this.m_iMExp.DataMember = "MExp";
            ((Resco.Controls.DetailView.ItemTextBox)this.m_iMExp).DisplayFormat = "{0:D}";
            this.m_iMExp.Enabled = false;
            this.m_iMExp.Height = 20;
            this.m_iMExp.Label = "Mod. Exp.:";
            this.m_iMExp.Name = "m_iMExp";
            // 
            // m_iPrcVenda
            // 
            this.m_iPrcVenda.CharacterCasing = Resco.Controls.DetailView.ItemTextBoxCharacterCasing.Numbers;
            this.m_iPrcVenda.DataMember = "PrcVenda";
            this.m_iPrcVenda.Enabled = false;
            this.m_iPrcVenda.Height = 20;
            this.m_iPrcVenda.Label = "Preço Venda.:";
            this.m_iPrcVenda.Name = "m_iPrcVenda";
            // 
            // m_iDescComer
            // 
            this.m_iDescComer.CharacterCasing = Resco.Controls.DetailView.ItemTextBoxCharacterCasing.Numbers;
            this.m_iDescComer.DataMember = "DescComer";
            this.m_iDescComer.DisplayFormat = "{0:0.##}%";
            this.m_iDescComer.Enabled = false;
            this.m_iDescComer.Height = 20;
            this.m_iDescComer.Label = "Desc1.:";
            this.m_iDescComer.Name = "m_iDescComer";
            // 
            // m_iDescComer1
            // 
            this.m_iDescComer1.CharacterCasing = Resco.Controls.DetailView.ItemTextBoxCharacterCasing.Numbers;
            this.m_iDescComer1.DataMember = "DescComer1";
            this.m_iDescComer1.DisplayFormat = "{0:0.##}%";
            this.m_iDescComer1.Enabled = false;
            this.m_iDescComer1.Height = 20;
            this.m_iDescComer1.Label = "Desc2.:";
            this.m_iDescComer1.Name = "m_iDescComer1";
            // 
            // m_iDescComer2
            // 
            this.m_iDescComer2.CharacterCasing = Resco.Controls.DetailView.ItemTextBoxCharacterCasing.Numbers;
            this.m_iDescComer2.DataMember = "DescComer2";
            this.m_iDescComer2.DisplayFormat = "{0:0.##}%";
            this.m_iDescComer2.Enabled = false;
            this.m_iDescComer2.Height = 20;
            this.m_iDescComer2.Label = "Desc3.:";
            this.m_iDescComer2.Name = "m_iDescComer2";
            // 
            // m_iSeparator4
            // 
            this.m_iSeparator4.Enabled = false;
            this.m_iSeparator4.Height = 0;
            this.m_iSeparator4.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSeparator4.LabelHeight = 10;
            this.m_iSeparator4.Name = "m_iSeparator4";
            this.m_iSeparator4.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_iTpCliente
            // 
            this.m_iTpCliente.ButtonLike = true;
            this.m_iTpCliente.DataMember = "TpCli";
            ((Resco.Controls.DetailView.ItemTextBox)this.m_iTpCliente).DisplayFormat = "{0:D}";
            this.m_iTpCliente.Enabled = false;
            this.m_iTpCliente.Height = 20;
            this.m_iTpCliente.Label = "Dscnt.C/A.:";
            this.m_iTpCliente.Name = "m_iTpCliente";
            // 
            // m_iSeparator5
            // 
            this.m_iSeparator5.Enabled = false;
            this.m_iSeparator5.Height = 0;
            this.m_iSeparator5.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSeparator5.LabelHeight = 10;
            this.m_iSeparator5.Name = "m_iSeparator5";
            this.m_iSeparator5.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_iNegccAC
            // 
            this.m_iNegccAC.ButtonLike = true;
            this.m_iNegccAC.Enabled = false;
            this.m_iNegccAC.Height = 20;
            this.m_iNegccAC.Label = "Art. Negoc.:";
            this.m_iNegccAC.Name = "m_iNegccAC";
            // 
            // m_iSeparator6
            // 
            this.m_iSeparator6.Enabled = false;
            this.m_iSeparator6.Height = 0;
            this.m_iSeparator6.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSeparator6.LabelHeight = 10;
            this.m_iSeparator6.Name = "m_iSeparator6";
            this.m_iSeparator6.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_iAltAddrss
            // 
            this.m_iAltAddrss.ButtonLike = true;
            this.m_iAltAddrss.Enabled = false;
            this.m_iAltAddrss.Height = 20;
            this.m_iAltAddrss.Label = "Outras Moradas:";
            this.m_iAltAddrss.Name = "m_iAltAddrss";
            this.m_iAltAddrss.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_iSeparator19
            // 
            this.m_iSeparator19.Enabled = false;
            this.m_iSeparator19.Height = 0;
            this.m_iSeparator19.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSeparator19.LabelHeight = 10;
            this.m_iSeparator19.Name = "m_iSeparator19";
            this.m_iSeparator19.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_iCliIsencIVA
            // 
            this.m_iCliIsencIVA.DataMember = "CliIsencIVA";
            this.m_iCliIsencIVA.Enabled = false;
            this.m_iCliIsencIVA.Height = 20;
            this.m_iCliIsencIVA.Label = " Dec. Is. IVA:";
            this.m_iCliIsencIVA.MaxLength = 32;
            this.m_iCliIsencIVA.MultiLine = true;
            this.m_iCliIsencIVA.Name = "m_iCliIsencIVA";
            // 
            // m_iSeparator8
            // 
            this.m_iSeparator8.Enabled = false;
            this.m_iSeparator8.Height = 0;
            this.m_iSeparator8.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSeparator8.LabelHeight = 0;
            this.m_iSeparator8.Name = "m_iSeparator8";
            this.m_iSeparator8.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_iFornIsencIVA
            // 
            this.m_iFornIsencIVA.DataMember = "ForIsencIVA";
            this.m_iFornIsencIVA.Enabled = false;
            this.m_iFornIsencIVA.Height = 20;
            this.m_iFornIsencIVA.Label = "Isenção Imposto:";
            this.m_iFornIsencIVA.MaxLength = 32;
            this.m_iFornIsencIVA.MultiLine = true;
            this.m_iFornIsencIVA.Name = "m_iFornIsencIVA";
            // 
            // m_iSeparator9
            // 
            this.m_iSeparator9.Enabled = false;
            this.m_iSeparator9.Height = 0;
            this.m_iSeparator9.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSeparator9.LabelHeight = 0;
            this.m_iSeparator9.Name = "m_iSeparator9";
            this.m_iSeparator9.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_iObs
            // 
            this.m_iObs.DataMember = "Obs";
            this.m_iObs.Enabled = false;
            this.m_iObs.Height = 20;
            this.m_iObs.Label = "Obs.:";
            this.m_iObs.MaxLength = 64;
            this.m_iObs.MultiLine = true;
            this.m_iObs.Name = "m_iObs";
            // 
            // m_iSeparator10
            // 
            this.m_iSeparator10.Enabled = false;
            this.m_iSeparator10.Height = 0;
            this.m_iSeparator10.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSeparator10.LabelHeight = 10;
            this.m_iSeparator10.Name = "m_iSeparator10";
            this.m_iSeparator10.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_iCCFilial
            // 
            this.m_iCCFilial.Enabled = false;
            this.m_iCCFilial.ItemBorder = Resco.Controls.DetailView.ItemBorder.Underline;
            this.m_iCCFilial.ItemWidth = 240;
            this.m_iCCFilial.Label = "C.Corrente por filiais";
            this.m_iCCFilial.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iCCFilial.LabelWidth = 200;
            this.m_iCCFilial.Name = "m_iCCFilial";
            this.m_iCCFilial.QuickChange = true;
            this.m_iCCFilial.Style = Resco.Controls.DetailView.RescoItemStyle.LabelRight;
            this.m_iCCFilial.ThreeState = false;
            // 
            // m_iFlgEmpresa
            // 
            this.m_iFlgEmpresa.Enabled = false;
            this.m_iFlgEmpresa.ItemBorder = Resco.Controls.DetailView.ItemBorder.Underline;
            this.m_iFlgEmpresa.ItemWidth = 240;
            this.m_iFlgEmpresa.Label = "Empresa";
            this.m_iFlgEmpresa.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_iFlgEmpresa.LabelWidth = 200;
            this.m_iFlgEmpresa.Name = "m_iFlgEmpresa";
            this.m_iFlgEmpresa.QuickChange = true;
            this.m_iFlgEmpresa.Style = Resco.Controls.DetailView.RescoItemStyle.LabelRight;
            this.m_iFlgEmpresa.ThreeState = false;
            // 
            // CtrlFichaCli
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.m_dtV);
            this.Name = "CtrlFichaCli";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }

        #endregion

        private Resco.Controls.DetailView.DetailView m_dtV;
        private Resco.Controls.DetailView.ItemTextBox m_iName;
        private Resco.Controls.DetailView.ItemTextBox m_iMorada;
        private Resco.Controls.DetailView.ItemTextBox m_iLocal;
        private Resco.Controls.DetailView.ItemTextBox m_iCP;
        private Resco.Controls.DetailView.ItemTextBox m_iNIF;
        private Resco.Controls.DetailView.ItemTextBox m_iTelem;
        private Resco.Controls.DetailView.ItemTextBox m_iTelef;
        private Resco.Controls.DetailView.ItemTextBox m_iNrCli;
        private Resco.Controls.DetailView.ItemTextBox m_iNrFor;
        private Resco.Controls.DetailView.ItemTextBox m_iNrFil;
        private Resco.Controls.DetailView.ItemTextBox m_iVndHabitual;
        private Resco.Controls.DetailView.ItemTextBox m_iEmail;
        private Resco.Controls.DetailView.ItemTextBox m_iLatitude;
        private Resco.Controls.DetailView.ItemTextBox m_iLongitude;
        private Resco.Controls.DetailView.ItemLink m_iTipoSit;
        private Resco.Controls.DetailView.Item m_iSeparator11;
        private Resco.Controls.DetailView.ItemLink m_iCPag;
        private Resco.Controls.DetailView.Item m_iSeparator3;
        private Resco.Controls.DetailView.ItemLink m_iMExp;
        private Resco.Controls.DetailView.ItemTextBox m_iPrcVenda;
        private Resco.Controls.DetailView.ItemTextBox m_iDescComer;
        private Resco.Controls.DetailView.ItemTextBox m_iDescComer1;
        private Resco.Controls.DetailView.ItemTextBox m_iDescComer2;
        private Resco.Controls.DetailView.Item m_iSeparator4;
        private Resco.Controls.DetailView.ItemLink m_iTpCliente;
        private Resco.Controls.DetailView.Item m_iSeparator5;
        private Resco.Controls.DetailView.ItemLink m_iNegccAC;
        private Resco.Controls.DetailView.Item m_iSeparator6;
        private Resco.Controls.DetailView.ItemLink m_iAltAddrss;
        private Resco.Controls.DetailView.Item m_iSeparator19;
        private Resco.Controls.DetailView.ItemTextBox m_iCliIsencIVA;
        private Resco.Controls.DetailView.Item m_iSeparator8;
        private Resco.Controls.DetailView.ItemTextBox m_iFornIsencIVA;
        private Resco.Controls.DetailView.Item m_iSeparator9;
        private Resco.Controls.DetailView.ItemTextBox m_iObs;
        private Resco.Controls.DetailView.Item m_iSeparator10;
        private Resco.Controls.DetailView.ItemCheckBox m_iCCFilial;
        private Resco.Controls.DetailView.ItemCheckBox m_iFlgEmpresa;
    }
}
