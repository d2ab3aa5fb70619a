namespace QUAVADEX.Ctrl
{
    partial class CtrlDvTerceiro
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
            this.m_iSeparator1 = new Resco.Controls.DetailView.Item();
            this.m_iSeparator2 = new Resco.Controls.DetailView.Item();
            this.m_iName = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iMorada = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iLocal = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iCP = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iNIF = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iTelem = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iTelef = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iNrCli = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iNrFor = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iNrFil = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iEmail = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iLatitude = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iLongitude = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iSituacao = new Resco.Controls.DetailView.ItemLink();
            this.m_iSeparator11 = new Resco.Controls.DetailView.Item();
            this.m_iCPag = new Resco.Controls.DetailView.ItemLink();
            this.m_iSeparator3 = new Resco.Controls.DetailView.Item();
            this.m_iMExp = new Resco.Controls.DetailView.ItemLink();
            this.m_iDescComer = new Resco.Controls.DetailView.ItemNumeric();
            this.m_iSeparator4 = new Resco.Controls.DetailView.Item();
            this.m_iTpCliente = new Resco.Controls.DetailView.ItemLink();
            this.m_iSeparator5 = new Resco.Controls.DetailView.Item();
            this.m_iNegccAC = new Resco.Controls.DetailView.ItemLink();
            this.m_iSeparator6 = new Resco.Controls.DetailView.Item();
            this.m_iDocHistory = new Resco.Controls.DetailView.ItemLink();
            this.m_iSeparator7 = new Resco.Controls.DetailView.Item();
            this.m_iCliIsencIVA = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iSeparator8 = new Resco.Controls.DetailView.Item();
            this.m_iFornIsencIVA = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iSeparator9 = new Resco.Controls.DetailView.Item();
            this.m_iObs = new Resco.Controls.DetailView.ItemTextBox();
            this.m_iSeparator10 = new Resco.Controls.DetailView.Item();
            this.m_iCCFilial = new Resco.Controls.DetailView.ItemCheckBox();
            this.SuspendLayout();
            // 
            // m_dv
            // 
            this.m_dv.BackColor = System.Drawing.Color.LightGray;
            this.m_dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.Vertical);
            this.m_dv.Items.Add(this.m_iSeparator1);
            this.m_dv.Items.Add(this.m_iSeparator2);
            this.m_dv.Items.Add(this.m_iName);
            this.m_dv.Items.Add(this.m_iMorada);
            this.m_dv.Items.Add(this.m_iLocal);
            this.m_dv.Items.Add(this.m_iCP);
            this.m_dv.Items.Add(this.m_iNIF);
            this.m_dv.Items.Add(this.m_iTelem);
            this.m_dv.Items.Add(this.m_iTelef);
            this.m_dv.Items.Add(this.m_iNrCli);
            this.m_dv.Items.Add(this.m_iNrFor);
            this.m_dv.Items.Add(this.m_iNrFil);
            this.m_dv.Items.Add(this.m_iEmail);
            this.m_dv.Items.Add(this.m_iLatitude);
            this.m_dv.Items.Add(this.m_iLongitude);
            this.m_dv.Items.Add(this.m_iSituacao);
            this.m_dv.Items.Add(this.m_iSeparator11);
            this.m_dv.Items.Add(this.m_iCPag);
            this.m_dv.Items.Add(this.m_iSeparator3);
            this.m_dv.Items.Add(this.m_iMExp);
            this.m_dv.Items.Add(this.m_iDescComer);
            this.m_dv.Items.Add(this.m_iSeparator4);
            this.m_dv.Items.Add(this.m_iTpCliente);
            this.m_dv.Items.Add(this.m_iSeparator5);
            this.m_dv.Items.Add(this.m_iNegccAC);
            this.m_dv.Items.Add(this.m_iSeparator6);
            this.m_dv.Items.Add(this.m_iDocHistory);
            this.m_dv.Items.Add(this.m_iSeparator7);
            this.m_dv.Items.Add(this.m_iCliIsencIVA);
            this.m_dv.Items.Add(this.m_iSeparator8);
            this.m_dv.Items.Add(this.m_iFornIsencIVA);
            this.m_dv.Items.Add(this.m_iSeparator9);
            this.m_dv.Items.Add(this.m_iObs);
            this.m_dv.Items.Add(this.m_iSeparator10);
            this.m_dv.Items.Add(this.m_iCCFilial);
            this.m_dv.LabelWidth = 87;
            this.m_dv.Location = new System.Drawing.Point(0, 0);
            this.m_dv.Name = "m_dv";
            this.m_dv.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Bottom;
            this.m_dv.ScrollbarWidth = 0;
            this.m_dv.Size = new System.Drawing.Size(240, 320);
            this.m_dv.TabIndex = 0;
            this.m_dv.TabStop = false;
            this.m_dv.Tag = "";
            this.m_dv.TouchScrolling = true;
            this.m_dv.UseGradient = true;
            // 
            // m_iSeparator1
            // 
            this.m_iSeparator1.Enabled = false;
            this.m_iSeparator1.Height = 0;
            this.m_iSeparator1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSeparator1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_iSeparator1.LabelBackColor = System.Drawing.Color.FromArgb(207, 95, 0);
            this.m_iSeparator1.LabelHeight = 3;
            this.m_iSeparator1.Name = "m_iSeparator1";
            this.m_iSeparator1.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_iSeparator2
            // 
            this.m_iSeparator2.Enabled = false;
            this.m_iSeparator2.Height = 0;
            this.m_iSeparator2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSeparator2.Label = "Dados do  Terceiro";
            this.m_iSeparator2.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_iSeparator2.LabelBackColor = System.Drawing.Color.FromArgb(234, 186, 139);
            this.m_iSeparator2.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_iSeparator2.Name = "m_iSeparator2";
            this.m_iSeparator2.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_iName
            // 
            this.m_iName.DataMember = "Nome";
            this.m_iName.Height = 20;
            this.m_iName.Label = "Nome:";
            this.m_iName.MaxLength = 64;
            this.m_iName.Name = "m_iName";
            this.m_iName.ReadOnly = true;
            // 
            // m_iMorada
            // 
            this.m_iMorada.DataMember = "Morada";
            this.m_iMorada.Height = 20;
            this.m_iMorada.Label = "Morada:";
            this.m_iMorada.MaxLength = 64;
            this.m_iMorada.MultiLine = true;
            this.m_iMorada.Name = "m_iMorada";
            this.m_iMorada.ReadOnly = true;
            // 
            // m_iLocal
            // 
            this.m_iLocal.DataMember = "Localid";
            this.m_iLocal.Height = 20;
            this.m_iLocal.Label = "Localidade:";
            this.m_iLocal.MaxLength = 32;
            this.m_iLocal.Name = "m_iLocal";
            this.m_iLocal.ReadOnly = true;
            // 
            // m_iCP
            // 
            this.m_iCP.DataMember = "CPostal";
            this.m_iCP.Height = 20;
            this.m_iCP.Label = "Cod. Post.:";
            this.m_iCP.MaxLength = 60;
            this.m_iCP.Name = "m_iCP";
            this.m_iCP.ReadOnly = true;
            // 
            // m_iNIF
            // 
            this.m_iNIF.DataMember = "NIF";
            this.m_iNIF.Height = 20;
            this.m_iNIF.Label = "NIF:";
            this.m_iNIF.MaxLength = 16;
            this.m_iNIF.Name = "m_iNIF";
            this.m_iNIF.ReadOnly = true;
            // 
            // m_iTelem
            // 
            this.m_iTelem.DataMember = "Telem";
            this.m_iTelem.Height = 20;
            this.m_iTelem.Label = "Telemóvel:";
            this.m_iTelem.MaxLength = 15;
            this.m_iTelem.Name = "m_iTelem";
            this.m_iTelem.ReadOnly = true;
            // 
            // m_iTelef
            // 
            this.m_iTelef.DataMember = "Telef";
            this.m_iTelef.Height = 20;
            this.m_iTelef.Label = "Telefone:";
            this.m_iTelef.MaxLength = 64;
            this.m_iTelef.Name = "m_iTelef";
            this.m_iTelef.ReadOnly = true;
            // 
            // m_iNrCli
            // 
            this.m_iNrCli.DataMember = "NrCli";
            this.m_iNrCli.Height = 20;
            this.m_iNrCli.Label = "Nr. Cli.:";
            this.m_iNrCli.Maximum = 999999999M;
            this.m_iNrCli.Minimum = -999999999M;
            this.m_iNrCli.Name = "m_iNrCli";
            this.m_iNrCli.NoneText = "";
            this.m_iNrCli.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.None;
            // 
            // m_iNrFor
            // 
            this.m_iNrFor.DataMember = "NrFor";
            this.m_iNrFor.Height = 20;
            this.m_iNrFor.Label = "Nr. For.:";
            this.m_iNrFor.Maximum = 999999999M;
            this.m_iNrFor.Minimum = -999999999M;
            this.m_iNrFor.Name = "m_iNrFor";
            this.m_iNrFor.NoneText = "";
            this.m_iNrFor.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.None;
            // 
            // m_iNrFil
            // 
            this.m_iNrFil.DataMember = "NrFil";
            this.m_iNrFil.Height = 20;
            this.m_iNrFil.Label = "Nr. Filial:";
            this.m_iNrFil.Maximum = 999999999M;
            this.m_iNrFil.Name = "m_iNrFil";
            this.m_iNrFil.NoneText = "";
            this.m_iNrFil.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.None;
            // 
            // m_iEmail
            // 
            this.m_iEmail.DataMember = "Email";
            this.m_iEmail.Height = 20;
            this.m_iEmail.Label = "Email:";
            this.m_iEmail.MaxLength = 32;
            this.m_iEmail.Name = "m_iEmail";
            this.m_iEmail.ReadOnly = true;
            // 
            // m_iLatitude
            // 
            this.m_iLatitude.DataMember = "Latd";
            this.m_iLatitude.Height = 20;
            this.m_iLatitude.Label = "Latitude:";
            this.m_iLatitude.Maximum = 999999999M;
            this.m_iLatitude.Minimum = -999999999M;
            this.m_iLatitude.Name = "m_iLatitude";
            this.m_iLatitude.NoneText = "";
            this.m_iLatitude.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.None;
            // 
            // m_iLongitude
            // 
            this.m_iLongitude.DataMember = "Long";
            this.m_iLongitude.Height = 20;
            this.m_iLongitude.Label = "Longitude:";
            this.m_iLongitude.Maximum = 999999999M;
            this.m_iLongitude.Minimum = -999999999M;
            this.m_iLongitude.Name = "m_iLongitude";
            this.m_iLongitude.NoneText = "";
            this.m_iLongitude.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.None;
            // 
            // m_iSituacao
            // 
            this.m_iSituacao.ButtonLike = true;
            this.m_iSituacao.DataMember = "Situacao";
            this.m_iSituacao.DisplayFormat = "{0:D}";
            this.m_iSituacao.Height = 20;
            this.m_iSituacao.Label = "Situação:";
            this.m_iSituacao.Name = "m_iSituacao";
            this.m_iSituacao.ReadOnly = true;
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
            this.m_iCPag.Height = 20;
            this.m_iCPag.Label = "Cond.Pag.:";
            this.m_iCPag.Name = "m_iCPag";
            this.m_iCPag.ReadOnly = true;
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
            this.m_iMExp.Height = 20;
            this.m_iMExp.Label = "Mod. Exp.:";
            this.m_iMExp.Name = "m_iMExp";
            this.m_iMExp.ReadOnly = true;
            // 
            // m_iDescComer
            // 
            this.m_iDescComer.DataMember = "Descnt";
            this.m_iDescComer.DecimalPlaces = 2;
            this.m_iDescComer.Height = 20;
            this.m_iDescComer.Label = "Desc.Com.:";
            this.m_iDescComer.Name = "m_iDescComer";
            this.m_iDescComer.NoneText = "";
            this.m_iDescComer.UpDownAlign = Resco.Controls.NumericUpDown.UpDownAlignment.None;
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
            this.m_iTpCliente.DisplayFormat = "{0:D}";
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
            // m_iDocHistory
            // 
            this.m_iDocHistory.ButtonLike = true;
            this.m_iDocHistory.Height = 20;
            this.m_iDocHistory.Label = "Histórico Doc.:";
            this.m_iDocHistory.Name = "m_iDocHistory";
            // 
            // m_iSeparator7
            // 
            this.m_iSeparator7.Enabled = false;
            this.m_iSeparator7.Height = 0;
            this.m_iSeparator7.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_iSeparator7.LabelHeight = 10;
            this.m_iSeparator7.Name = "m_iSeparator7";
            this.m_iSeparator7.Style = Resco.Controls.DetailView.RescoItemStyle.LabelTop;
            // 
            // m_iCliIsencIVA
            // 
            this.m_iCliIsencIVA.DataMember = "CliIsencIVA";
            this.m_iCliIsencIVA.Height = 20;
            this.m_iCliIsencIVA.Label = " Dec. Is. IVA:";
            this.m_iCliIsencIVA.MaxLength = 32;
            this.m_iCliIsencIVA.MultiLine = true;
            this.m_iCliIsencIVA.Name = "m_iCliIsencIVA";
            this.m_iCliIsencIVA.ReadOnly = true;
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
            this.m_iFornIsencIVA.Height = 20;
            this.m_iFornIsencIVA.Label = "Isenção Imposto:";
            this.m_iFornIsencIVA.MaxLength = 32;
            this.m_iFornIsencIVA.MultiLine = true;
            this.m_iFornIsencIVA.Name = "m_iFornIsencIVA";
            this.m_iFornIsencIVA.ReadOnly = true;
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
            this.m_iObs.Height = 20;
            this.m_iObs.Label = "Obs.:";
            this.m_iObs.MaxLength = 64;
            this.m_iObs.MultiLine = true;
            this.m_iObs.Name = "m_iObs";
            this.m_iObs.ReadOnly = true;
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
            // CtrlDvTerceiro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.m_dv);
            this.Name = "CtrlDvTerceiro";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);
        }

        #endregion

        private Resco.Controls.DetailView.DetailView m_dv;
        private Resco.Controls.DetailView.Item m_iSeparator1;
        private Resco.Controls.DetailView.Item m_iSeparator2;
        private Resco.Controls.DetailView.ItemTextBox m_iName;
        private Resco.Controls.DetailView.ItemTextBox m_iMorada;
        private Resco.Controls.DetailView.ItemTextBox m_iLocal;
        private Resco.Controls.DetailView.ItemTextBox m_iCP;
        private Resco.Controls.DetailView.ItemTextBox m_iNIF;
        private Resco.Controls.DetailView.ItemTextBox m_iTelem;
        private Resco.Controls.DetailView.ItemTextBox m_iTelef;
        private Resco.Controls.DetailView.ItemNumeric m_iNrCli;
        private Resco.Controls.DetailView.ItemNumeric m_iNrFor;
        private Resco.Controls.DetailView.ItemNumeric m_iNrFil;
        private Resco.Controls.DetailView.ItemTextBox m_iEmail;
        private Resco.Controls.DetailView.ItemNumeric m_iLatitude;
        private Resco.Controls.DetailView.ItemNumeric m_iLongitude;
        private Resco.Controls.DetailView.ItemLink m_iSituacao;
        private Resco.Controls.DetailView.Item m_iSeparator11;
        private Resco.Controls.DetailView.ItemLink m_iCPag;
        private Resco.Controls.DetailView.Item m_iSeparator3;
        private Resco.Controls.DetailView.ItemLink m_iMExp;
        private Resco.Controls.DetailView.ItemNumeric m_iDescComer;
        private Resco.Controls.DetailView.Item m_iSeparator4;
        private Resco.Controls.DetailView.ItemLink m_iTpCliente;
        private Resco.Controls.DetailView.Item m_iSeparator5;
        private Resco.Controls.DetailView.ItemLink m_iNegccAC;
        private Resco.Controls.DetailView.Item m_iSeparator6;
        private Resco.Controls.DetailView.ItemLink m_iDocHistory;
        private Resco.Controls.DetailView.Item m_iSeparator7;
        private Resco.Controls.DetailView.ItemTextBox m_iCliIsencIVA;
        private Resco.Controls.DetailView.Item m_iSeparator8;
        private Resco.Controls.DetailView.ItemTextBox m_iFornIsencIVA;
        private Resco.Controls.DetailView.Item m_iSeparator9;
        private Resco.Controls.DetailView.ItemTextBox m_iObs;
        private Resco.Controls.DetailView.Item m_iSeparator10;
        private Resco.Controls.DetailView.ItemCheckBox m_iCCFilial;
    }
}
