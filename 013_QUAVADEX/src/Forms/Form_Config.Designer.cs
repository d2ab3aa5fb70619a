using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.DetailView;
using RALTAREL.Util;

namespace QUAVADEX.Forms
{
    partial class Form_Config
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
            this.m_openPlgFileDiag = new System.Windows.Forms.OpenFileDialog();
            this.m_dv = new Resco.Controls.DetailView.DetailView();
            this.m_pagArtiSeparator1 = new Resco.Controls.DetailView.Item();
            this.m_pagArtiSeparator2 = new Resco.Controls.DetailView.Item();
            this.m_pagArtiSeparator3 = new Resco.Controls.DetailView.Item();
            this.m_pagArtiLastSyncDate = new Resco.Controls.DetailView.ItemDateTime();
            this.m_pagArtiArm = new Resco.Controls.DetailView.ItemNumeric();
            this.m_pagArtiCode = new Resco.Controls.DetailView.ItemComboBox();
            this.m_pagArtiDescription = new Resco.Controls.DetailView.ItemComboBox();
            this.m_pagArtiPrice = new Resco.Controls.DetailView.ItemComboBox();
            this.m_pagArtiCodI = new Resco.Controls.DetailView.ItemTextBox();
            this.m_pagArtiCodF = new Resco.Controls.DetailView.ItemTextBox();
            this.m_pagArtigos = new Resco.Controls.DetailView.ItemPageBreak();
            this.m_pagTerciSeparator1 = new Resco.Controls.DetailView.Item();
            this.m_pagTerciSellerName = new Resco.Controls.DetailView.ItemTextBox();
            this.m_pagTerciSellerNnumber = new Resco.Controls.DetailView.ItemNumeric();
            this.m_pagTerciNrTercEmpresa = new Resco.Controls.DetailView.ItemNumeric();
            this.m_pagTerciNrDigitosCli = new Resco.Controls.DetailView.ItemNumeric();
            this.m_pagTerciNrDigitosFor = new Resco.Controls.DetailView.ItemNumeric();
            this.m_pagTerciNrDigitosFillial = new Resco.Controls.DetailView.ItemNumeric();
            this.m_pagTerciSeparator2 = new Resco.Controls.DetailView.Item();
            this.m_pagTerciSeparator3 = new Resco.Controls.DetailView.Item();
            this.m_pagTerciSeparator4 = new Resco.Controls.DetailView.Item();
            this.m_pagTerciLastSyncDate = new Resco.Controls.DetailView.ItemDateTime();
            this.m_pagTerc = new Resco.Controls.DetailView.ItemPageBreak();
            this.m_pagDociSeparator1 = new Resco.Controls.DetailView.Item();
            this.m_pagDociDocTipoEntrada = new Resco.Controls.DetailView.ItemMaskedTextBox();
            this.m_pagDociDocTipoSaida = new Resco.Controls.DetailView.ItemMaskedTextBox();
            this.m_pagDociNrHistoryDays = new Resco.Controls.DetailView.ItemNumeric();
            this.m_pagDociSeparator2 = new Resco.Controls.DetailView.Item();
            this.m_pagDociSeparator3 = new Resco.Controls.DetailView.Item();
            this.m_pagDociSeparator4 = new Resco.Controls.DetailView.Item();
            this.m_pagDociSeparator5 = new Resco.Controls.DetailView.Item();
            this.m_pagDociDocListAutoSyncInput = new Resco.Controls.DetailView.ItemTextBox();
            this.m_pagDociDocListAutoSyncOutput = new Resco.Controls.DetailView.ItemTextBox();
            this.m_pagDoc = new Resco.Controls.DetailView.ItemPageBreak();
            this.m_pagCCorrenteiSeparator1 = new Resco.Controls.DetailView.Item();
            this.m_pagCCorrenteiPrefixoConta = new Resco.Controls.DetailView.ItemTextBox();
            this.m_pagCCorrente = new Resco.Controls.DetailView.ItemPageBreak();
            this.m_pagBDiSeparator1 = new Resco.Controls.DetailView.Item();
            this.m_pagBDiPath = new Resco.Controls.DetailView.ItemTextBox();
            this.m_pagBD = new Resco.Controls.DetailView.ItemPageBreak();
            this.m_pagConniSeparator1 = new Resco.Controls.DetailView.Item();
            this.m_pagConniPort = new Resco.Controls.DetailView.ItemNumeric();
            this.m_pagConniServerIP = new Resco.Controls.DetailView.ItemTextBox();
            this.m_pagConniTimeOut = new Resco.Controls.DetailView.ItemNumeric();
            this.m_pagConniBtnConnTest = new Resco.Controls.DetailView.ItemLink();
            this.m_pagConn = new Resco.Controls.DetailView.ItemPageBreak();
            this.m_pagCompanyiSeparator1 = new Resco.Controls.DetailView.Item();
            this.m_pagCompanyiFlgAccDailyStock = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_pagCompany = new Resco.Controls.DetailView.ItemPageBreak();
            this.m_pagPrinteriBtnConfig = new Resco.Controls.DetailView.ItemLink();
            this.m_pagPrinteriSeparator1 = new Resco.Controls.DetailView.Item();
            this.m_pagPrinteriGrapicMode = new Resco.Controls.DetailView.ItemCheckBox();
            this.m_pagPrinter = new Resco.Controls.DetailView.ItemPageBreak();
            this.m_pagPlgiSeparator1 = new Resco.Controls.DetailView.Item();
            this.m_pagPlgiPlgName = new Resco.Controls.DetailView.ItemTextBox();
            this.m_pagPlgiBtnSelectFile = new Resco.Controls.DetailView.ItemLink();
            this.m_pagPlg = new Resco.Controls.DetailView.ItemPageBreak();
            this.m_pagDeviceiSeparator1 = new Resco.Controls.DetailView.Item();
            this.m_pagDeviceiLicense = new Resco.Controls.DetailView.ItemTextBox();
            this.m_pagDeviceiDeviceName = new Resco.Controls.DetailView.ItemTextBox();
            this.m_pagDeviceiBtnRegisterApp = new Resco.Controls.DetailView.ItemLink();
            this.m_pagDevice = new Resco.Controls.DetailView.ItemPageBreak();
            this.SuspendLayout();
            // 
            // m_openPlgFileDiag
            // 
            this.m_openPlgFileDiag.Filter = "Ficheiros dll|*.dll|Todos|*.*";
            // 
            // m_dv
            // 
            this.m_dv.BackColor = System.Drawing.Color.LightGray;
            this.m_dv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dv.GradientBackColor = new Resco.Controls.DetailView.GradientColor(System.Drawing.Color.White, System.Drawing.Color.LightGray, Resco.Controls.DetailView.FillDirection.ToBottom);
            this.m_dv.Items.Add(this.m_pagArtiSeparator1);
            this.m_dv.Items.Add(this.m_pagArtiSeparator2);
            this.m_dv.Items.Add(this.m_pagArtiSeparator3);
            this.m_dv.Items.Add(this.m_pagArtiLastSyncDate);
            this.m_dv.Items.Add(this.m_pagArtiArm);
            this.m_dv.Items.Add(this.m_pagArtiCode);
            this.m_dv.Items.Add(this.m_pagArtiDescription);
            this.m_dv.Items.Add(this.m_pagArtiPrice);
            this.m_dv.Items.Add(this.m_pagArtiCodI);
            this.m_dv.Items.Add(this.m_pagArtiCodF);
            this.m_dv.Items.Add(this.m_pagArtigos);
            this.m_dv.Items.Add(this.m_pagTerciSeparator1);
            this.m_dv.Items.Add(this.m_pagTerciSellerName);
            this.m_dv.Items.Add(this.m_pagTerciSellerNnumber);
            this.m_dv.Items.Add(this.m_pagTerciNrTercEmpresa);
            this.m_dv.Items.Add(this.m_pagTerciNrDigitosCli);
            this.m_dv.Items.Add(this.m_pagTerciNrDigitosFor);
            this.m_dv.Items.Add(this.m_pagTerciNrDigitosFillial);
            this.m_dv.Items.Add(this.m_pagTerciSeparator2);
            this.m_dv.Items.Add(this.m_pagTerciSeparator3);
            this.m_dv.Items.Add(this.m_pagTerciSeparator4);
            this.m_dv.Items.Add(this.m_pagTerciLastSyncDate);
            this.m_dv.Items.Add(this.m_pagTerc);
            this.m_dv.Items.Add(this.m_pagDociSeparator1);
            this.m_dv.Items.Add(this.m_pagDociDocTipoEntrada);
            this.m_dv.Items.Add(this.m_pagDociDocTipoSaida);
            this.m_dv.Items.Add(this.m_pagDociNrHistoryDays);
            this.m_dv.Items.Add(this.m_pagDociSeparator2);
            this.m_dv.Items.Add(this.m_pagDociSeparator3);
            this.m_dv.Items.Add(this.m_pagDociSeparator4);
            this.m_dv.Items.Add(this.m_pagDociSeparator5);
            this.m_dv.Items.Add(this.m_pagDociDocListAutoSyncInput);
            this.m_dv.Items.Add(this.m_pagDociDocListAutoSyncOutput);
            this.m_dv.Items.Add(this.m_pagDoc);
            this.m_dv.Items.Add(this.m_pagCCorrenteiSeparator1);
            this.m_dv.Items.Add(this.m_pagCCorrenteiPrefixoConta);
            this.m_dv.Items.Add(this.m_pagCCorrente);
            this.m_dv.Items.Add(this.m_pagBDiSeparator1);
            this.m_dv.Items.Add(this.m_pagBDiPath);
            this.m_dv.Items.Add(this.m_pagBD);
            this.m_dv.Items.Add(this.m_pagConniSeparator1);
            this.m_dv.Items.Add(this.m_pagConniPort);
            this.m_dv.Items.Add(this.m_pagConniServerIP);
            this.m_dv.Items.Add(this.m_pagConniTimeOut);
            this.m_dv.Items.Add(this.m_pagConniBtnConnTest);
            this.m_dv.Items.Add(this.m_pagConn);
            this.m_dv.Items.Add(this.m_pagCompanyiSeparator1);
            this.m_dv.Items.Add(this.m_pagCompanyiFlgAccDailyStock);
            this.m_dv.Items.Add(this.m_pagCompany);
            this.m_dv.Items.Add(this.m_pagPrinteriBtnConfig);
            this.m_dv.Items.Add(this.m_pagPrinteriSeparator1);
            this.m_dv.Items.Add(this.m_pagPrinteriGrapicMode);
            this.m_dv.Items.Add(this.m_pagPrinter);
            this.m_dv.Items.Add(this.m_pagPlgiSeparator1);
            this.m_dv.Items.Add(this.m_pagPlgiPlgName);
            this.m_dv.Items.Add(this.m_pagPlgiBtnSelectFile);
            this.m_dv.Items.Add(this.m_pagPlg);
            this.m_dv.Items.Add(this.m_pagDeviceiSeparator1);
            this.m_dv.Items.Add(this.m_pagDeviceiLicense);
            this.m_dv.Items.Add(this.m_pagDeviceiDeviceName);
            this.m_dv.Items.Add(this.m_pagDeviceiBtnRegisterApp);
            this.m_dv.Items.Add(this.m_pagDevice);
            this.m_dv.Location = new System.Drawing.Point(0, 0);
            this.m_dv.Name = "m_dv";
            this.m_dv.PagerHeight = 25;
            this.m_dv.PagesLocation = Resco.Controls.DetailView.RescoPagesLocation.Top;
            this.m_dv.ScrollbarWidth = 0;
            this.m_dv.SeparatorWidth = 1;
            this.m_dv.Size = new System.Drawing.Size(240, 320);
            this.m_dv.TabIndex = 19;
            this.m_dv.TabStop = false;
            this.m_dv.TouchScrolling = true;
            this.m_dv.UseGradient = true;
            // 
            // m_pagArtiSeparator1
            // 
            this.m_pagArtiSeparator1.Enabled = false;
            this.m_pagArtiSeparator1.Height = 0;
            this.m_pagArtiSeparator1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagArtiSeparator1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_pagArtiSeparator1.LabelBackColor = System.Drawing.Color.FromArgb(207, 95, 0);
            this.m_pagArtiSeparator1.LabelHeight = 3;
            this.m_pagArtiSeparator1.Name = "m_pagArtiSeparator1";
            this.m_pagArtiSeparator1.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
            // 
            // m_pagArtiSeparator2
            // 
            this.m_pagArtiSeparator2.Enabled = false;
            this.m_pagArtiSeparator2.Height = 0;
            this.m_pagArtiSeparator2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagArtiSeparator2.Label = "Sincronização";
            this.m_pagArtiSeparator2.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_pagArtiSeparator2.LabelBackColor = System.Drawing.Color.FromArgb(234, 186, 139);
            this.m_pagArtiSeparator2.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagArtiSeparator2.Name = "m_pagArtiSeparator2";
            this.m_pagArtiSeparator2.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
            // 
            // m_pagArtiSeparator3
            // 
            this.m_pagArtiSeparator3.Height = 10;
            this.m_pagArtiSeparator3.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagArtiSeparator3.LabelWidth = 0;
            this.m_pagArtiSeparator3.Name = "m_pagArtiSeparator3";
            this.m_pagArtiSeparator3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pagArtiLastSyncDate
            // 
            this.m_pagArtiLastSyncDate.DateTime = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.m_pagArtiLastSyncDate.DateTimeStyle = Resco.Controls.DetailView.RescoDateTimePickerStyle.LongDate;
            this.m_pagArtiLastSyncDate.Format = "yyyy-MM-dd";
            this.m_pagArtiLastSyncDate.Height = 20;
            this.m_pagArtiLastSyncDate.Label = "Última sinc.:";
            this.m_pagArtiLastSyncDate.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagArtiLastSyncDate.LabelWidth = 80;
            this.m_pagArtiLastSyncDate.Name = "m_pagArtiLastSyncDate";
            // 
            // m_pagArtiArm
            // 
            this.m_pagArtiArm.Height = 20;
            this.m_pagArtiArm.Label = "Armazém:";
            this.m_pagArtiArm.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagArtiArm.LabelWidth = 78;
            this.m_pagArtiArm.Maximum = new decimal(new int[] {
            90000,
            0,
            0,
            0});
            this.m_pagArtiArm.Name = "m_pagArtiArm";            
            this.m_pagArtiArm.NoneText = "";
            this.m_pagArtiArm.UpDownWidth = 10;
            // 
            // m_pagArtiCode
            // 
            this.m_pagArtiCode.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
            this.m_pagArtiCode.Height = 20;
            this.m_pagArtiCode.Label = "Código:";
            this.m_pagArtiCode.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_pagArtiCode.LabelWidth = 80;
            this.m_pagArtiCode.Name = "m_pagArtiCode";
            this.m_pagArtiCode.SelectedIndex = 1;            
            this.m_pagArtiCode.StringData = new string[] {
        "Principal",
        "Opcional"};
            this.m_pagArtiCode.Text = "Opcional";
            // 
            // m_pagArtiDescription
            // 
            this.m_pagArtiDescription.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
            this.m_pagArtiDescription.Height = 20;
            this.m_pagArtiDescription.Label = "Descrição:";
            this.m_pagArtiDescription.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagArtiDescription.LabelWidth = 80;
            this.m_pagArtiDescription.Name = "m_pagArtiDescription";
            this.m_pagArtiDescription.SelectedIndex = 0;
            this.m_pagArtiDescription.StringData = new string[] {
        "0",
        "1",
        "2",
        "3",
        "4"};
            this.m_pagArtiDescription.Text = "0";
            // 
            // m_pagArtiPrice
            // 
            this.m_pagArtiPrice.DropDownStyle = Resco.Controls.DetailView.RescoComboBoxStyle.DropDownList;
            this.m_pagArtiPrice.Height = 20;
            this.m_pagArtiPrice.Label = "Preço:";
            this.m_pagArtiPrice.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagArtiPrice.LabelWidth = 80;
            this.m_pagArtiPrice.Name = "m_pagArtiPrice";
            this.m_pagArtiPrice.SelectedIndex = 0;
            this.m_pagArtiPrice.StringData = new string[] {
        "0",
        "1",
        "2",
        "3",
        "4",
        "5",
        "6",
        "7",
        "8",
        "9"};
            this.m_pagArtiPrice.Text = "0";
            // 
            // m_pagArtiCodI
            // 
            this.m_pagArtiCodI.Height = 20;
            this.m_pagArtiCodI.Label = "CódigoI:";
            this.m_pagArtiCodI.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagArtiCodI.LabelWidth = 80;
            this.m_pagArtiCodI.Name = "m_pagArtiCodI";
            // 
            // m_pagArtiCodF
            // 
            this.m_pagArtiCodF.Height = 20;
            this.m_pagArtiCodF.Label = "CódigoF:";
            this.m_pagArtiCodF.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagArtiCodF.LabelWidth = 80;
            this.m_pagArtiCodF.Name = "m_pagArtiCodF";
            // 
            // m_pagArtigos
            // 
            this.m_pagArtigos.Name = "m_pagArtigos";
            this.m_pagArtigos.Text = "Artigos";
            this.m_pagArtigos.TextBackColor = System.Drawing.Color.LightGray;
            this.m_pagArtigos.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // m_pagTerciSeparator1
            // 
            this.m_pagTerciSeparator1.Height = 20;
            this.m_pagTerciSeparator1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagTerciSeparator1.LabelWidth = 0;
            this.m_pagTerciSeparator1.Name = "m_pagTerciSeparator1";
            this.m_pagTerciSeparator1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pagTerciSellerName
            // 
            this.m_pagTerciSellerName.Height = 20;
            this.m_pagTerciSellerName.Label = "Nome Vendedor:";
            this.m_pagTerciSellerName.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagTerciSellerName.LabelWidth = 105;
            this.m_pagTerciSellerName.Name = "m_pagTerciSellerName";
            // 
            // m_pagTerciSellerNnumber
            // 
            this.m_pagTerciSellerNnumber.Height = 20;
            this.m_pagTerciSellerNnumber.Label = "Nº Vendedor:";
            this.m_pagTerciSellerNnumber.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagTerciSellerNnumber.LabelWidth = 105;
            this.m_pagTerciSellerNnumber.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.m_pagTerciSellerNnumber.Name = "m_pagTerciSellerNnumber";                        
            this.m_pagTerciSellerNnumber.UpDownWidth = 10;
            // 
            // m_pagTerciNrTercEmpresa
            // 
            this.m_pagTerciNrTercEmpresa.Height = 20;
            this.m_pagTerciNrTercEmpresa.Label = "Nº Terc Empresa:";
            this.m_pagTerciNrTercEmpresa.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagTerciNrTercEmpresa.LabelWidth = 105;
            this.m_pagTerciNrTercEmpresa.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_pagTerciNrTercEmpresa.Name = "m_pagTerciNrTercEmpresa";            
            this.m_pagTerciNrTercEmpresa.UpDownWidth = 10;
            // 
            // m_pagTerciNrDigitosCli
            // 
            this.m_pagTerciNrDigitosCli.Height = 20;
            this.m_pagTerciNrDigitosCli.Label = "Nº Digitos Cliente.:";
            this.m_pagTerciNrDigitosCli.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagTerciNrDigitosCli.LabelWidth = 105;
            this.m_pagTerciNrDigitosCli.Name = "m_pagTerciNrDigitosCli";            
            this.m_pagTerciNrDigitosCli.UpDownWidth = 10;
            // 
            // m_pagTerciNrDigitosFor
            // 
            this.m_pagTerciNrDigitosFor.Height = 20;
            this.m_pagTerciNrDigitosFor.Label = "Nº Digitos Forn.:";
            this.m_pagTerciNrDigitosFor.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagTerciNrDigitosFor.LabelWidth = 105;
            this.m_pagTerciNrDigitosFor.Name = "m_pagTerciNrDigitosFor";            
            this.m_pagTerciNrDigitosFor.UpDownWidth = 10;
            // 
            // m_pagTerciNrDigitosFillial
            // 
            this.m_pagTerciNrDigitosFillial.Height = 20;
            this.m_pagTerciNrDigitosFillial.Label = "Nº Digitos Filial:";
            this.m_pagTerciNrDigitosFillial.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagTerciNrDigitosFillial.LabelWidth = 105;
            this.m_pagTerciNrDigitosFillial.Name = "m_pagTerciNrDigitosFillial";            
            this.m_pagTerciNrDigitosFillial.UpDownWidth = 10;
            // 
            // m_pagTerciSeparator2
            // 
            this.m_pagTerciSeparator2.Height = 10;
            this.m_pagTerciSeparator2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagTerciSeparator2.LabelWidth = 0;
            this.m_pagTerciSeparator2.Name = "m_pagTerciSeparator2";
            this.m_pagTerciSeparator2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pagTerciSeparator3
            // 
            this.m_pagTerciSeparator3.Enabled = false;
            this.m_pagTerciSeparator3.Height = 0;
            this.m_pagTerciSeparator3.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagTerciSeparator3.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_pagTerciSeparator3.LabelBackColor = System.Drawing.Color.FromArgb(207, 95, 0);
            this.m_pagTerciSeparator3.LabelHeight = 3;
            this.m_pagTerciSeparator3.Name = "m_pagTerciSeparator3";
            this.m_pagTerciSeparator3.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
            // 
            // m_pagTerciSeparator4
            // 
            this.m_pagTerciSeparator4.Enabled = false;
            this.m_pagTerciSeparator4.Height = 0;
            this.m_pagTerciSeparator4.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagTerciSeparator4.Label = "Sincronização";
            this.m_pagTerciSeparator4.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_pagTerciSeparator4.LabelBackColor = System.Drawing.Color.FromArgb(234, 186, 139);
            this.m_pagTerciSeparator4.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_pagTerciSeparator4.Name = "m_pagTerciSeparator4";
            this.m_pagTerciSeparator4.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
            // 
            // m_pagTerciLastSyncDate
            // 
            this.m_pagTerciLastSyncDate.CalendarTitleVistaStyle = true;
            this.m_pagTerciLastSyncDate.DateTime = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.m_pagTerciLastSyncDate.DateTimeStyle = Resco.Controls.DetailView.RescoDateTimePickerStyle.LongDate;
            this.m_pagTerciLastSyncDate.Format = "yyyy-MM-dd";
            this.m_pagTerciLastSyncDate.Height = 20;
            this.m_pagTerciLastSyncDate.Label = "Última sinc.:";
            this.m_pagTerciLastSyncDate.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagTerciLastSyncDate.LabelWidth = 80;
            this.m_pagTerciLastSyncDate.Name = "m_pagTerciLastSyncDate";
            // 
            // m_pagTerc
            // 
            this.m_pagTerc.Name = "m_pagTerc";
            this.m_pagTerc.TabPageColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_pagTerc.Text = "Terceiros";
            this.m_pagTerc.TextBackColor = System.Drawing.Color.LightGray;
            this.m_pagTerc.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // m_pagDociSeparator1
            // 
            this.m_pagDociSeparator1.Height = 20;
            this.m_pagDociSeparator1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagDociSeparator1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_pagDociSeparator1.Name = "m_pagDociSeparator1";
            // 
            // m_pagDociDocTipoEntrada
            // 
            this.m_pagDociDocTipoEntrada.Height = 20;
            this.m_pagDociDocTipoEntrada.Label = "Tipo Doc. Entrada Stock:";
            this.m_pagDociDocTipoEntrada.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagDociDocTipoEntrada.LabelWidth = 140;
            this.m_pagDociDocTipoEntrada.Mask = "A000";
            this.m_pagDociDocTipoEntrada.Name = "m_pagDociDocTipoEntrada";
            this.m_pagDociDocTipoEntrada.Text = "    ";
            // 
            // m_pagDociDocTipoSaida
            // 
            this.m_pagDociDocTipoSaida.Height = 20;
            this.m_pagDociDocTipoSaida.Label = "Tipo Doc. Saída Stock:";
            this.m_pagDociDocTipoSaida.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagDociDocTipoSaida.LabelWidth = 140;
            this.m_pagDociDocTipoSaida.Mask = "A000";
            this.m_pagDociDocTipoSaida.Name = "m_pagDociDocTipoSaida";
            this.m_pagDociDocTipoSaida.Text = "    ";
            // 
            // m_pagDociNrHistoryDays
            // 
            this.m_pagDociNrHistoryDays.Height = 20;
            this.m_pagDociNrHistoryDays.Label = "Nº Dias Histórico:";
            this.m_pagDociNrHistoryDays.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagDociNrHistoryDays.LabelWidth = 139;
            this.m_pagDociNrHistoryDays.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.m_pagDociNrHistoryDays.Name = "m_pagDociNrHistoryDays";            
            this.m_pagDociNrHistoryDays.NoneText = "";
            this.m_pagDociNrHistoryDays.UpDownWidth = 10;
            // 
            // m_pagDociSeparator2
            // 
            this.m_pagDociSeparator2.Enabled = false;
            this.m_pagDociSeparator2.Height = 0;
            this.m_pagDociSeparator2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagDociSeparator2.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_pagDociSeparator2.Name = "m_pagDociSeparator2";
            this.m_pagDociSeparator2.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
            // 
            // m_pagDociSeparator3
            // 
            this.m_pagDociSeparator3.Enabled = false;
            this.m_pagDociSeparator3.Height = 0;
            this.m_pagDociSeparator3.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagDociSeparator3.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_pagDociSeparator3.LabelBackColor = System.Drawing.Color.FromArgb(207, 95, 0);
            this.m_pagDociSeparator3.LabelHeight = 3;
            this.m_pagDociSeparator3.Name = "m_pagDociSeparator3";
            this.m_pagDociSeparator3.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
            // 
            // m_pagDociSeparator4
            // 
            this.m_pagDociSeparator4.Enabled = false;
            this.m_pagDociSeparator4.Height = 0;
            this.m_pagDociSeparator4.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagDociSeparator4.Label = "Sincronização automática";
            this.m_pagDociSeparator4.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_pagDociSeparator4.LabelBackColor = System.Drawing.Color.FromArgb(234, 186, 139);
            this.m_pagDociSeparator4.LabelFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_pagDociSeparator4.Name = "m_pagDociSeparator4";
            this.m_pagDociSeparator4.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
            // 
            // m_pagDociSeparator5
            // 
            this.m_pagDociSeparator5.Enabled = false;
            this.m_pagDociSeparator5.Height = 0;
            this.m_pagDociSeparator5.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagDociSeparator5.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_pagDociSeparator5.LabelHeight = 5;
            this.m_pagDociSeparator5.Name = "m_pagDociSeparator5";
            this.m_pagDociSeparator5.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
            // 
            // m_pagDociDocListAutoSyncInput
            // 
            this.m_pagDociDocListAutoSyncInput.Height = 20;
            this.m_pagDociDocListAutoSyncInput.Label = "Importar";
            this.m_pagDociDocListAutoSyncInput.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_pagDociDocListAutoSyncInput.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagDociDocListAutoSyncInput.Name = "m_pagDociDocListAutoSyncInput";
            this.m_pagDociDocListAutoSyncInput.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
            // 
            // m_pagDociDocListAutoSyncOutput
            // 
            this.m_pagDociDocListAutoSyncOutput.Height = 20;
            this.m_pagDociDocListAutoSyncOutput.Label = "Exportar";
            this.m_pagDociDocListAutoSyncOutput.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_pagDociDocListAutoSyncOutput.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagDociDocListAutoSyncOutput.Name = "m_pagDociDocListAutoSyncOutput";
            this.m_pagDociDocListAutoSyncOutput.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
            // 
            // m_pagDoc
            // 
            this.m_pagDoc.Name = "m_pagDoc";
            this.m_pagDoc.Text = "Documentos";
            this.m_pagDoc.TextBackColor = System.Drawing.Color.LightGray;
            this.m_pagDoc.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // m_pagCCorrenteiSeparator1
            // 
            this.m_pagCCorrenteiSeparator1.Height = 20;
            this.m_pagCCorrenteiSeparator1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagCCorrenteiSeparator1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_pagCCorrenteiSeparator1.Name = "m_pagCCorrenteiSeparator1";
            // 
            // m_pagCCorrenteiPrefixoConta
            // 
            this.m_pagCCorrenteiPrefixoConta.Height = 20;
            this.m_pagCCorrenteiPrefixoConta.Label = "Prefixo Conta:";
            this.m_pagCCorrenteiPrefixoConta.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagCCorrenteiPrefixoConta.LabelWidth = 85;
            this.m_pagCCorrenteiPrefixoConta.Name = "m_pagCCorrenteiPrefixoConta";            
            // 
            // m_pagCCorrente
            // 
            this.m_pagCCorrente.Name = "m_pagCCorrente";
            this.m_pagCCorrente.Text = "C. Corrente";
            this.m_pagCCorrente.TextBackColor = System.Drawing.Color.LightGray;
            this.m_pagCCorrente.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // m_pagBDiSeparator1
            // 
            this.m_pagBDiSeparator1.Height = 20;
            this.m_pagBDiSeparator1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagBDiSeparator1.LabelWidth = 0;
            this.m_pagBDiSeparator1.Name = "m_pagBDiSeparator1";
            this.m_pagBDiSeparator1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pagBDiPath
            // 
            this.m_pagBDiPath.Height = 20;
            this.m_pagBDiPath.Label = "Directoria da BD:";
            this.m_pagBDiPath.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_pagBDiPath.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagBDiPath.Name = "m_pagBDiPath";
            this.m_pagBDiPath.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
            // 
            // m_pagBD
            // 
            this.m_pagBD.Name = "m_pagBD";
            this.m_pagBD.Text = "Base de dados";
            this.m_pagBD.TextBackColor = System.Drawing.Color.LightGray;
            this.m_pagBD.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // m_pagConniSeparator1
            // 
            this.m_pagConniSeparator1.Height = 20;
            this.m_pagConniSeparator1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagConniSeparator1.LabelWidth = 0;
            this.m_pagConniSeparator1.Name = "m_pagConniSeparator1";
            this.m_pagConniSeparator1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pagConniPort
            // 
            this.m_pagConniPort.Height = 20;
            this.m_pagConniPort.Label = "Porto:";
            this.m_pagConniPort.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagConniPort.LabelWidth = 65;
            this.m_pagConniPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.m_pagConniPort.Name = "m_pagConniPort";
            this.m_pagConniPort.NoneText = "";
            this.m_pagConniPort.UpDownWidth = 10;
            // 
            // m_pagConniServerIP
            // 
            this.m_pagConniServerIP.Height = 20;
            this.m_pagConniServerIP.Label = "Servidor:";
            this.m_pagConniServerIP.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagConniServerIP.LabelWidth = 65;
            this.m_pagConniServerIP.Name = "m_pagConniServerIP";            
            // 
            // m_pagConniTimeOut
            // 
            this.m_pagConniTimeOut.ErrorBackground = default(Resco.Controls.DetailView.ErrorBackground);
            this.m_pagConniTimeOut.ErrorColor = System.Drawing.Color.Green;
            this.m_pagConniTimeOut.Height = 20;
            this.m_pagConniTimeOut.Label = "TimeOut:";
            this.m_pagConniTimeOut.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagConniTimeOut.LabelWidth = 65;
            this.m_pagConniTimeOut.Maximum = new decimal(new int[] {
            180000,
            0,
            0,
            0});
            this.m_pagConniTimeOut.Name = "m_pagConniTimeOut";            
            this.m_pagConniTimeOut.NoneText = "";
            this.m_pagConniTimeOut.UpDownWidth = 10;
            // 
            // m_pagConniBtnConnTest
            // 
            this.m_pagConniBtnConnTest.Border = true;
            this.m_pagConniBtnConnTest.ButtonLike = true;
            this.m_pagConniBtnConnTest.Height = 20;
            this.m_pagConniBtnConnTest.ItemBorder = Resco.Controls.DetailView.ItemBorder.Solid;
            this.m_pagConniBtnConnTest.LabelHeight = 10;
            this.m_pagConniBtnConnTest.Name = "m_pagConniBtnConnTest";
            this.m_pagConniBtnConnTest.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
            this.m_pagConniBtnConnTest.Text = "Testar Conexão";
            this.m_pagConniBtnConnTest.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pagConn
            // 
            this.m_pagConn.Name = "m_pagConn";
            this.m_pagConn.Text = "Ligação";
            this.m_pagConn.TextBackColor = System.Drawing.Color.LightGray;
            this.m_pagConn.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // m_pagCompanyiSeparator1
            // 
            this.m_pagCompanyiSeparator1.Height = 20;
            this.m_pagCompanyiSeparator1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagCompanyiSeparator1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_pagCompanyiSeparator1.Name = "m_pagCompanyiSeparator1";
            // 
            // m_pagCompanyiFlgAccDailyStock
            // 
            this.m_pagCompanyiFlgAccDailyStock.Height = 20;
            this.m_pagCompanyiFlgAccDailyStock.ItemBorder = Resco.Controls.DetailView.ItemBorder.Solid;
            this.m_pagCompanyiFlgAccDailyStock.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_pagCompanyiFlgAccDailyStock.LabelWidth = 0;
            this.m_pagCompanyiFlgAccDailyStock.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Middle;
            this.m_pagCompanyiFlgAccDailyStock.Name = "m_pagCompanyiFlgAccDailyStock";
            this.m_pagCompanyiFlgAccDailyStock.QuickChange = true;
            this.m_pagCompanyiFlgAccDailyStock.Style = Resco.Controls.DetailView.RescoItemStyle.Value;
            this.m_pagCompanyiFlgAccDailyStock.Text = "Acumular stock diário";
            this.m_pagCompanyiFlgAccDailyStock.ThreeState = false;
            // 
            // m_pagCompany
            // 
            this.m_pagCompany.Name = "m_pagCompany";
            this.m_pagCompany.Text = "Empresa";
            this.m_pagCompany.TextBackColor = System.Drawing.Color.LightGray;
            this.m_pagCompany.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // m_pagPrinteriBtnConfig
            // 
            this.m_pagPrinteriBtnConfig.Border = true;
            this.m_pagPrinteriBtnConfig.ButtonLike = true;
            this.m_pagPrinteriBtnConfig.Height = 20;
            this.m_pagPrinteriBtnConfig.ItemBorder = Resco.Controls.DetailView.ItemBorder.Solid;
            this.m_pagPrinteriBtnConfig.LabelHeight = 10;
            this.m_pagPrinteriBtnConfig.Name = "m_pagPrinteriBtnConfig";
            this.m_pagPrinteriBtnConfig.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
            this.m_pagPrinteriBtnConfig.Text = "Configurar Impressora";
            this.m_pagPrinteriBtnConfig.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pagPrinteriSeparator1
            // 
            this.m_pagPrinteriSeparator1.Enabled = false;
            this.m_pagPrinteriSeparator1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagPrinteriSeparator1.Name = "m_pagPrinteriSeparator1";
            // 
            // m_pagPrinteriGrapicMode
            // 
            this.m_pagPrinteriGrapicMode.Height = 20;
            this.m_pagPrinteriGrapicMode.ItemBorder = Resco.Controls.DetailView.ItemBorder.Solid;
            this.m_pagPrinteriGrapicMode.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.m_pagPrinteriGrapicMode.LabelWidth = 0;
            this.m_pagPrinteriGrapicMode.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Middle;
            this.m_pagPrinteriGrapicMode.Name = "m_pagPrinteriGrapicMode";
            this.m_pagPrinteriGrapicMode.QuickChange = true;
            this.m_pagPrinteriGrapicMode.Style = Resco.Controls.DetailView.RescoItemStyle.Value;
            this.m_pagPrinteriGrapicMode.Text = "Modo gráfico";
            this.m_pagPrinteriGrapicMode.ThreeState = false;
            // 
            // m_pagPrinter
            // 
            this.m_pagPrinter.Name = "m_pagPrinter";
            this.m_pagPrinter.Text = "Impressora";
            this.m_pagPrinter.TextBackColor = System.Drawing.Color.LightGray;
            this.m_pagPrinter.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // m_pagPlgiSeparator1
            // 
            this.m_pagPlgiSeparator1.Height = 20;
            this.m_pagPlgiSeparator1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagPlgiSeparator1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_pagPlgiSeparator1.Name = "m_pagPlgiSeparator1";
            // 
            // m_pagPlgiPlgName
            // 
            this.m_pagPlgiPlgName.Height = 20;
            this.m_pagPlgiPlgName.Label = "Ficheiro:";
            this.m_pagPlgiPlgName.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagPlgiPlgName.LabelWidth = 52;
            this.m_pagPlgiPlgName.Name = "m_pagPlgiPlgName";            
            // 
            // m_pagPlgiBtnSelectFile
            // 
            this.m_pagPlgiBtnSelectFile.ButtonLike = true;
            this.m_pagPlgiBtnSelectFile.Editable = true;
            this.m_pagPlgiBtnSelectFile.Height = 20;
            this.m_pagPlgiBtnSelectFile.ItemWidth = 50;
            this.m_pagPlgiBtnSelectFile.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagPlgiBtnSelectFile.LabelHeight = 0;
            this.m_pagPlgiBtnSelectFile.LineAlign = Resco.Controls.DetailView.VerticalAlignment.Bottom;
            this.m_pagPlgiBtnSelectFile.Name = "m_pagPlgiBtnSelectFile";
            this.m_pagPlgiBtnSelectFile.NewLine = false;
            this.m_pagPlgiBtnSelectFile.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
            this.m_pagPlgiBtnSelectFile.Text = "...";
            this.m_pagPlgiBtnSelectFile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pagPlg
            // 
            this.m_pagPlg.Name = "m_pagPlg";
            this.m_pagPlg.Text = "Plugin";
            this.m_pagPlg.TextBackColor = System.Drawing.Color.LightGray;
            this.m_pagPlg.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // m_pagDeviceiSeparator1
            // 
            this.m_pagDeviceiSeparator1.Height = 20;
            this.m_pagDeviceiSeparator1.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.m_pagDeviceiSeparator1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.m_pagDeviceiSeparator1.Name = "m_pagDeviceiSeparator1";
            // 
            // m_pagDeviceiLicense
            // 
            this.m_pagDeviceiLicense.Height = 20;
            this.m_pagDeviceiLicense.Label = "Licença: ";
            this.m_pagDeviceiLicense.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagDeviceiLicense.LabelWidth = 60;
            this.m_pagDeviceiLicense.MaxLength = 6;
            this.m_pagDeviceiLicense.Name = "m_pagDeviceiLicense";            
            // 
            // m_pagDeviceiDeviceName
            // 
            this.m_pagDeviceiDeviceName.Height = 20;
            this.m_pagDeviceiDeviceName.Label = "Nome:";
            this.m_pagDeviceiDeviceName.LabelFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.m_pagDeviceiDeviceName.LabelWidth = 60;
            this.m_pagDeviceiDeviceName.MaxLength = 16;
            this.m_pagDeviceiDeviceName.Name = "m_pagDeviceiDeviceName";            
            // 
            // m_pagDeviceiBtnRegisterApp
            // 
            this.m_pagDeviceiBtnRegisterApp.Border = true;
            this.m_pagDeviceiBtnRegisterApp.ButtonLike = true;
            this.m_pagDeviceiBtnRegisterApp.Height = 20;
            this.m_pagDeviceiBtnRegisterApp.ItemBorder = Resco.Controls.DetailView.ItemBorder.Solid;
            this.m_pagDeviceiBtnRegisterApp.LabelHeight = 10;
            this.m_pagDeviceiBtnRegisterApp.Name = "m_pagDeviceiBtnRegisterApp";
            this.m_pagDeviceiBtnRegisterApp.Style = Resco.Controls.DetailView.RescoItemStyle.Container;
            this.m_pagDeviceiBtnRegisterApp.Text = "Registar Dispositivo";
            this.m_pagDeviceiBtnRegisterApp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // m_pagDevice
            // 
            this.m_pagDevice.Name = "m_pagDevice";
            this.m_pagDevice.Text = "Dispositivo";
            this.m_pagDevice.TextBackColor = System.Drawing.Color.LightGray;
            this.m_pagDevice.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // Form_Config
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_dv);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_Config";
            this.Text = "Configuração";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.OpenFileDialog m_openPlgFileDiag;
        private DetailView m_dv;
        private Item m_pagArtiSeparator1;
        private Item m_pagArtiSeparator2;
        private Item m_pagArtiSeparator3;
        private ItemDateTime m_pagArtiLastSyncDate;
        private ItemNumeric m_pagArtiArm;
        private ItemComboBox m_pagArtiCode;
        private ItemComboBox m_pagArtiDescription;
        private ItemComboBox m_pagArtiPrice;
        private ItemTextBox m_pagArtiCodI;
        private ItemTextBox m_pagArtiCodF;
        private ItemPageBreak m_pagArtigos;
        private Item m_pagTerciSeparator1;
        private ItemTextBox m_pagTerciSellerName;
        private ItemNumeric m_pagTerciSellerNnumber;
        private ItemNumeric m_pagTerciNrTercEmpresa;
        private ItemNumeric m_pagTerciNrDigitosCli;
        private ItemNumeric m_pagTerciNrDigitosFor;
        private ItemNumeric m_pagTerciNrDigitosFillial;
        private Item m_pagTerciSeparator2;
        private Item m_pagTerciSeparator3;
        private Item m_pagTerciSeparator4;
        private ItemDateTime m_pagTerciLastSyncDate;
        private ItemPageBreak m_pagTerc;
        private Item m_pagDociSeparator1;
        private ItemMaskedTextBox m_pagDociDocTipoEntrada;
        private ItemMaskedTextBox m_pagDociDocTipoSaida;
        private ItemNumeric m_pagDociNrHistoryDays;
        private Item m_pagDociSeparator2;
        private Item m_pagDociSeparator3;
        private Item m_pagDociSeparator4;
        private Item m_pagDociSeparator5;
        private ItemTextBox m_pagDociDocListAutoSyncInput;
        private ItemTextBox m_pagDociDocListAutoSyncOutput;
        private ItemPageBreak m_pagDoc;
        private Item m_pagCCorrenteiSeparator1;
        private ItemTextBox m_pagCCorrenteiPrefixoConta;
        private ItemPageBreak m_pagCCorrente;
        private Item m_pagBDiSeparator1;
        private ItemTextBox m_pagBDiPath;
        private ItemPageBreak m_pagBD;
        private Item m_pagConniSeparator1;
        private ItemNumeric m_pagConniPort;
        private ItemTextBox m_pagConniServerIP;
        private ItemNumeric m_pagConniTimeOut;
        private ItemLink m_pagConniBtnConnTest;
        private ItemPageBreak m_pagConn;
        private Item m_pagCompanyiSeparator1;
        private ItemCheckBox m_pagCompanyiFlgAccDailyStock;
        private ItemPageBreak m_pagCompany;
        private ItemLink m_pagPrinteriBtnConfig;
        private Item m_pagPrinteriSeparator1;
        private ItemCheckBox m_pagPrinteriGrapicMode;
        private ItemPageBreak m_pagPrinter;
        private Item m_pagPlgiSeparator1;
        private ItemTextBox m_pagPlgiPlgName;
        private ItemLink m_pagPlgiBtnSelectFile;
        private ItemPageBreak m_pagPlg;
        private Item m_pagDeviceiSeparator1;
        private ItemTextBox m_pagDeviceiLicense;
        private ItemTextBox m_pagDeviceiDeviceName;
        private ItemLink m_pagDeviceiBtnRegisterApp;
        private ItemPageBreak m_pagDevice;

        public bool DBPathChanged { get; private set; }
        Dictionary<int, int> m_listOfItemChanged = new Dictionary<int, int>();


    }
}
