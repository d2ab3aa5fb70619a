namespace DraneTia.Forms
{
    partial class Form_Art
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Art));
            this.m_advList = new Resco.Controls.AdvancedList.AdvancedList();
            this.Normal = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.C_DesignN = new Resco.Controls.AdvancedList.TextCell();
            this.C_QtdN = new Resco.Controls.AdvancedList.TextCell();
            this.C_QtdOfflineN = new Resco.Controls.AdvancedList.TextCell();
            this.Selected = new Resco.Controls.AdvancedList.RowTemplate();
            this.C_PrecoS = new Resco.Controls.AdvancedList.TextCell();
            this.C_QtdS = new Resco.Controls.AdvancedList.TextCell();
            this.textCell5 = new Resco.Controls.AdvancedList.TextCell();
            this.C_DesignS = new Resco.Controls.AdvancedList.TextCell();
            this.buttonCell1 = new Resco.Controls.AdvancedList.ButtonCell();
            this.buttonCell2 = new Resco.Controls.AdvancedList.ButtonCell();
            this.textCell7 = new Resco.Controls.AdvancedList.TextCell();
            this.buttonCell3 = new Resco.Controls.AdvancedList.ButtonCell();
            this.C_QtdOfflineS = new Resco.Controls.AdvancedList.TextCell();
            this.SelectRow = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell8 = new Resco.Controls.AdvancedList.TextCell();
            this.C_DesignP = new Resco.Controls.AdvancedList.TextCell();
            this.C_PrecoP = new Resco.Controls.AdvancedList.TextCell();
            this.C_QtdP = new Resco.Controls.AdvancedList.TextCell();
            this.textCell12 = new Resco.Controls.AdvancedList.TextCell();
            this.buttonCell4 = new Resco.Controls.AdvancedList.ButtonCell();
            this.buttonCell5 = new Resco.Controls.AdvancedList.ButtonCell();
            this.buttonCell6 = new Resco.Controls.AdvancedList.ButtonCell();
            this.buttonCell7 = new Resco.Controls.AdvancedList.ButtonCell();
            this.C_QtdOfflineP = new Resco.Controls.AdvancedList.TextCell();
            this.m_CMnuOpc = new System.Windows.Forms.ContextMenu();
            this.m_cmnuOpc_DelArt = new System.Windows.Forms.MenuItem();
            this.m_cmnuOpc_CreateSockOut = new System.Windows.Forms.MenuItem();
            this.m_cmnuOpc_UpdateStockOffline = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // m_advList
            // 
            this.m_advList.AutoScroll = true;
            this.m_advList.BackColor = System.Drawing.Color.Black;
            this.m_advList.DataRows.Clear();
            this.m_advList.DelayLoad = true;
            this.m_advList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advList.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.LightGray, Resco.Controls.AdvancedList.FillDirection.Vertical);
            this.m_advList.GridColor = System.Drawing.Color.DimGray;
            this.m_advList.KeyNavigation = true;
            this.m_advList.Location = new System.Drawing.Point(0, 0);
            this.m_advList.Name = "m_advList";
            this.m_advList.ScrollbarWidth = 5;
            this.m_advList.SelectedTemplateIndex = 1;
            this.m_advList.ShowScrollbar = false;
            this.m_advList.Size = new System.Drawing.Size(240, 320);
            this.m_advList.TabIndex = 2;
            this.m_advList.Templates.Add(this.Normal);
            this.m_advList.Templates.Add(this.Selected);
            this.m_advList.Templates.Add(this.SelectRow);
            this.m_advList.TouchScrolling = true;
            this.m_advList.ButtonClick += new Resco.Controls.AdvancedList.ButtonEventHandler(this.m_advList_ButtonClick);
            // 
            // Normal
            // 
            this.Normal.BackColor = System.Drawing.Color.Gainsboro;
            this.Normal.CellTemplates.Add(this.textCell1);
            this.Normal.CellTemplates.Add(this.C_DesignN);
            this.Normal.CellTemplates.Add(this.C_QtdN);
            this.Normal.CellTemplates.Add(this.C_QtdOfflineN);
            this.Normal.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.Vertical);
            this.Normal.Height = 38;
            this.Normal.Name = "Normal";
            // 
            // textCell1
            // 
            this.textCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell1.CellSource.ColumnName = "CodArt";
            this.textCell1.DesignName = "textCell1";
            this.textCell1.FormatString = "Cód: {0}";
            this.textCell1.Location = new System.Drawing.Point(4, 4);
            this.textCell1.Name = "C_CodArt";
            this.textCell1.SelectedForeColor = System.Drawing.SystemColors.ControlText;
            this.textCell1.Size = new System.Drawing.Size(164, 16);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // C_DesignN
            // 
            this.C_DesignN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.C_DesignN.CellSource.ColumnName = "Design";
            this.C_DesignN.DesignName = "C_DesignN";
            this.C_DesignN.Location = new System.Drawing.Point(4, 19);
            this.C_DesignN.Name = "C_Design";
            this.C_DesignN.SelectedForeColor = System.Drawing.SystemColors.ControlText;
            this.C_DesignN.Size = new System.Drawing.Size(130, 17);
            // 
            // C_QtdN
            // 
            this.C_QtdN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.C_QtdN.CellSource.ColumnName = "Qtd";
            this.C_QtdN.DesignName = "C_QtdN";
            this.C_QtdN.FormatString = "Qtd.: {0:#,0.00}";
            this.C_QtdN.Location = new System.Drawing.Point(169, 4);
            this.C_QtdN.Name = "C_Qtd";
            this.C_QtdN.Size = new System.Drawing.Size(67, 16);
            // 
            // C_QtdOfflineN
            // 
            this.C_QtdOfflineN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.C_QtdOfflineN.CellSource.ColumnName = "QtdOffline";
            this.C_QtdOfflineN.DesignName = "C_QtdOfflineN";
            this.C_QtdOfflineN.FormatString = "Qtd.Arm X: {0:#,0.00}";
            this.C_QtdOfflineN.Location = new System.Drawing.Point(134, 19);
            this.C_QtdOfflineN.Name = "C_QtdOffline";
            this.C_QtdOfflineN.Size = new System.Drawing.Size(103, 17);
            // 
            // Selected
            // 
            this.Selected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.Selected.CellTemplates.Add(this.C_PrecoS);
            this.Selected.CellTemplates.Add(this.C_QtdS);
            this.Selected.CellTemplates.Add(this.textCell5);
            this.Selected.CellTemplates.Add(this.C_DesignS);
            this.Selected.CellTemplates.Add(this.buttonCell1);
            this.Selected.CellTemplates.Add(this.buttonCell2);
            this.Selected.CellTemplates.Add(this.textCell7);
            this.Selected.CellTemplates.Add(this.buttonCell3);
            this.Selected.CellTemplates.Add(this.C_QtdOfflineS);
            this.Selected.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.Vertical);
            this.Selected.Height = 73;
            this.Selected.Name = "Selected";
            // 
            // C_PrecoS
            // 
            this.C_PrecoS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.C_PrecoS.CellSource.ColumnName = "Preco";
            this.C_PrecoS.DesignName = "C_PrecoS";
            this.C_PrecoS.FormatString = "Preço: {0:#,0.00}€";
            this.C_PrecoS.Location = new System.Drawing.Point(4, 35);
            this.C_PrecoS.Name = "C_Preco";
            this.C_PrecoS.SelectedForeColor = System.Drawing.Color.Transparent;
            this.C_PrecoS.Size = new System.Drawing.Size(168, 17);
            // 
            // C_QtdS
            // 
            this.C_QtdS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.C_QtdS.CellSource.ColumnName = "Qtd";
            this.C_QtdS.DesignName = "C_QtdS";
            this.C_QtdS.FormatString = "Qtd.: {0:#,0.00}";
            this.C_QtdS.Location = new System.Drawing.Point(169, 4);
            this.C_QtdS.Name = "C_Qtd";
            this.C_QtdS.Size = new System.Drawing.Size(67, 16);
            // 
            // textCell5
            // 
            this.textCell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell5.CellSource.ColumnName = "CodArt";
            this.textCell5.DesignName = "textCell5";
            this.textCell5.FormatString = "Cód: {0}";
            this.textCell5.Location = new System.Drawing.Point(4, 4);
            this.textCell5.Name = "C_CodArt";
            this.textCell5.SelectedForeColor = System.Drawing.SystemColors.ControlText;
            this.textCell5.Size = new System.Drawing.Size(166, 16);
            this.textCell5.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // C_DesignS
            // 
            this.C_DesignS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.C_DesignS.CellSource.ColumnName = "Design";
            this.C_DesignS.DesignName = "C_DesignS";
            this.C_DesignS.Location = new System.Drawing.Point(4, 19);
            this.C_DesignS.Name = "C_Design";
            this.C_DesignS.SelectedForeColor = System.Drawing.SystemColors.ControlText;
            this.C_DesignS.Size = new System.Drawing.Size(130, 17);
            // 
            // buttonCell1
            // 
            this.buttonCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCell1.DesignName = "buttonCell1";
            this.buttonCell1.Location = new System.Drawing.Point(61, 51);
            this.buttonCell1.Name = "BtnFlag";
            this.buttonCell1.Selectable = true;
            this.buttonCell1.Size = new System.Drawing.Size(118, 16);
            this.buttonCell1.Text = "NrSerie/Lote/DtVal";
            // 
            // buttonCell2
            // 
            this.buttonCell2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCell2.DesignName = "buttonCell2";
            this.buttonCell2.Location = new System.Drawing.Point(178, 51);
            this.buttonCell2.Name = "BtnUnL";
            this.buttonCell2.Selectable = true;
            this.buttonCell2.Size = new System.Drawing.Size(58, 16);
            this.buttonCell2.Text = "UnL";
            // 
            // textCell7
            // 
            this.textCell7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell7.CellSource.ColumnName = "TxIVA";
            this.textCell7.DesignName = "textCell7";
            this.textCell7.FormatString = "IVA: {0}%";
            this.textCell7.Location = new System.Drawing.Point(171, 35);
            this.textCell7.Name = "C_IVA";
            this.textCell7.Size = new System.Drawing.Size(65, 17);
            // 
            // buttonCell3
            // 
            this.buttonCell3.DesignName = "buttonCell3";
            this.buttonCell3.Location = new System.Drawing.Point(4, 51);
            this.buttonCell3.Name = "BtnDet";
            this.buttonCell3.Selectable = true;
            this.buttonCell3.Size = new System.Drawing.Size(58, 16);
            this.buttonCell3.Text = "...";
            // 
            // C_QtdOfflineS
            // 
            this.C_QtdOfflineS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.C_QtdOfflineS.CellSource.ColumnName = "QtdOffline";
            this.C_QtdOfflineS.DesignName = "C_QtdOfflineS";
            this.C_QtdOfflineS.FormatString = "Qtd.Arm X: {0:#,0.00}";
            this.C_QtdOfflineS.Location = new System.Drawing.Point(134, 19);
            this.C_QtdOfflineS.Name = "C_QtdOffline";
            this.C_QtdOfflineS.Size = new System.Drawing.Size(103, 17);
            // 
            // SelectRow
            // 
            this.SelectRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.SelectRow.CellTemplates.Add(this.textCell8);
            this.SelectRow.CellTemplates.Add(this.C_DesignP);
            this.SelectRow.CellTemplates.Add(this.C_PrecoP);
            this.SelectRow.CellTemplates.Add(this.C_QtdP);
            this.SelectRow.CellTemplates.Add(this.textCell12);
            this.SelectRow.CellTemplates.Add(this.buttonCell4);
            this.SelectRow.CellTemplates.Add(this.buttonCell5);
            this.SelectRow.CellTemplates.Add(this.buttonCell6);
            this.SelectRow.CellTemplates.Add(this.buttonCell7);
            this.SelectRow.CellTemplates.Add(this.C_QtdOfflineP);
            this.SelectRow.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.Vertical);
            this.SelectRow.Height = 105;
            this.SelectRow.Name = "SelectRow";
            // 
            // textCell8
            // 
            this.textCell8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell8.CellSource.ColumnName = "CodArt";
            this.textCell8.DesignName = "textCell8";
            this.textCell8.FormatString = "Cód: {0}";
            this.textCell8.Location = new System.Drawing.Point(4, 4);
            this.textCell8.Name = "C_CodArt";
            this.textCell8.SelectedForeColor = System.Drawing.SystemColors.ControlText;
            this.textCell8.Size = new System.Drawing.Size(194, 16);
            this.textCell8.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // C_DesignP
            // 
            this.C_DesignP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.C_DesignP.CellSource.ColumnName = "Design";
            this.C_DesignP.DesignName = "C_DesignP";
            this.C_DesignP.Location = new System.Drawing.Point(4, 19);
            this.C_DesignP.Name = "C_Design";
            this.C_DesignP.SelectedForeColor = System.Drawing.SystemColors.ControlText;
            this.C_DesignP.Size = new System.Drawing.Size(194, 17);
            // 
            // C_PrecoP
            // 
            this.C_PrecoP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.C_PrecoP.CellSource.ColumnName = "Preco";
            this.C_PrecoP.DesignName = "C_PrecoP";
            this.C_PrecoP.FormatString = "Preço: {0:N3}€";
            this.C_PrecoP.Location = new System.Drawing.Point(4, 35);
            this.C_PrecoP.Name = "C_Preco";
            this.C_PrecoP.SelectedForeColor = System.Drawing.Color.Transparent;
            this.C_PrecoP.Size = new System.Drawing.Size(168, 17);
            // 
            // C_QtdP
            // 
            this.C_QtdP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.C_QtdP.CellSource.ColumnName = "Qtd";
            this.C_QtdP.DesignName = "C_QtdP";
            this.C_QtdP.FormatString = "Qtd.: {0:N3}";
            this.C_QtdP.Location = new System.Drawing.Point(4, 51);
            this.C_QtdP.Name = "C_Qtd";
            this.C_QtdP.Size = new System.Drawing.Size(229, 18);
            // 
            // textCell12
            // 
            this.textCell12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell12.CellSource.ColumnName = "TxIVA";
            this.textCell12.DesignName = "textCell12";
            this.textCell12.FormatString = "IVA: {0}%";
            this.textCell12.Location = new System.Drawing.Point(171, 36);
            this.textCell12.Name = "C_IVA";
            this.textCell12.Size = new System.Drawing.Size(62, 16);
            // 
            // buttonCell4
            // 
            this.buttonCell4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCell4.DesignName = "buttonCell4";
            this.buttonCell4.Location = new System.Drawing.Point(179, 85);
            this.buttonCell4.Name = "BtnUnL";
            this.buttonCell4.Selectable = true;
            this.buttonCell4.Size = new System.Drawing.Size(54, 16);
            this.buttonCell4.Text = "UnL";
            // 
            // buttonCell5
            // 
            this.buttonCell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCell5.DesignName = "buttonCell5";
            this.buttonCell5.Location = new System.Drawing.Point(62, 85);
            this.buttonCell5.Name = "BtnFlag";
            this.buttonCell5.Selectable = true;
            this.buttonCell5.Size = new System.Drawing.Size(118, 16);
            this.buttonCell5.Text = "NrSerie/Lote/DtVal";
            // 
            // buttonCell6
            // 
            this.buttonCell6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCell6.DesignName = "buttonCell6";
            this.buttonCell6.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell6.ImageDefault")));
            this.buttonCell6.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell6.ImagePressed")));
            this.buttonCell6.Location = new System.Drawing.Point(197, 4);
            this.buttonCell6.Name = "BtnSelect";
            this.buttonCell6.Selectable = true;
            this.buttonCell6.Size = new System.Drawing.Size(36, 33);
            // 
            // buttonCell7
            // 
            this.buttonCell7.DesignName = "buttonCell7";
            this.buttonCell7.Location = new System.Drawing.Point(4, 85);
            this.buttonCell7.Name = "BtnDet";
            this.buttonCell7.Selectable = true;
            this.buttonCell7.Size = new System.Drawing.Size(58, 16);
            this.buttonCell7.Text = "...";
            // 
            // C_QtdOfflineP
            // 
            this.C_QtdOfflineP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.C_QtdOfflineP.CellSource.ColumnName = "QtdOffline";
            this.C_QtdOfflineP.DesignName = "C_QtdOfflineP";
            this.C_QtdOfflineP.FormatString = "Qtd.Arm X: {0:N3}";
            this.C_QtdOfflineP.Location = new System.Drawing.Point(5, 68);
            this.C_QtdOfflineP.Name = "C_QtdOffline";
            this.C_QtdOfflineP.Size = new System.Drawing.Size(229, 18);
            // 
            // m_CMnuOpc
            // 
            this.m_CMnuOpc.MenuItems.Add(this.m_cmnuOpc_DelArt);
            this.m_CMnuOpc.MenuItems.Add(this.m_cmnuOpc_CreateSockOut);
            this.m_CMnuOpc.MenuItems.Add(this.m_cmnuOpc_UpdateStockOffline);
            this.m_CMnuOpc.Popup += new System.EventHandler(this.m_CMnu_Prn_Popup);
            // 
            // m_cmnuOpc_DelArt
            // 
            this.m_cmnuOpc_DelArt.Text = "Apagar Artigo";
            this.m_cmnuOpc_DelArt.Click += new System.EventHandler(this.m_cmnuOpc_DelArt_Click);
            // 
            // m_cmnuOpc_CreateSockOut
            // 
            this.m_cmnuOpc_CreateSockOut.Text = "Criar Doc. Saída Stock";
            this.m_cmnuOpc_CreateSockOut.Click += new System.EventHandler(this.m_cmnuOpc_CreateSockOut_Click);
            // 
            // m_cmnuOpc_UpdateStockOffline
            // 
            this.m_cmnuOpc_UpdateStockOffline.Text = "Atualizar Stock";
            this.m_cmnuOpc_UpdateStockOffline.Click += new System.EventHandler(this.m_cmnuOpc_UpdateStockOffline_Click);
            // 
            // Form_Art
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_advList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_Art";
            this.Text = "Artigos";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Closing);
            this.ResumeLayout(false);
        }

        private Resco.Controls.AdvancedList.AdvancedList m_advList;
        private System.Windows.Forms.ContextMenu m_CMnuOpc;
        private Resco.Controls.AdvancedList.RowTemplate Normal;
        private Resco.Controls.AdvancedList.TextCell textCell1;
        private Resco.Controls.AdvancedList.TextCell C_QtdN;
        private Resco.Controls.AdvancedList.TextCell C_QtdOfflineN;
        private Resco.Controls.AdvancedList.RowTemplate Selected;
        private Resco.Controls.AdvancedList.TextCell C_PrecoS;
        private Resco.Controls.AdvancedList.TextCell C_QtdS;
        private Resco.Controls.AdvancedList.TextCell textCell5;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell1;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell2;
        private Resco.Controls.AdvancedList.TextCell textCell7;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell3;
        private Resco.Controls.AdvancedList.TextCell C_QtdOfflineS;
        private Resco.Controls.AdvancedList.RowTemplate SelectRow;
        private Resco.Controls.AdvancedList.TextCell textCell8;
        private Resco.Controls.AdvancedList.TextCell C_PrecoP;
        private Resco.Controls.AdvancedList.TextCell C_QtdP;
        private Resco.Controls.AdvancedList.TextCell textCell12;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell4;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell5;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell6;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell7;
        private Resco.Controls.AdvancedList.TextCell C_QtdOfflineP;
        private Resco.Controls.AdvancedList.TextCell C_DesignN;
        private Resco.Controls.AdvancedList.TextCell C_DesignS;
        private Resco.Controls.AdvancedList.TextCell C_DesignP;
    }
}
