namespace DraneTia.Forms
{
    partial class Form_DocHistory_List
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Resco.Controls.AdvancedList.AdvancedList m_advList;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_DocHistory_List));
            this.m_advList = new Resco.Controls.AdvancedList.AdvancedList();
            this.TercNormalTemplate = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell4 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell5 = new Resco.Controls.AdvancedList.TextCell();
            this.TercSelectedTemplate = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell6 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell7 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell8 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell9 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell10 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell11 = new Resco.Controls.AdvancedList.TextCell();
            this.TercSelectedTemplatePick = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell12 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell13 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell14 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell15 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell16 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell17 = new Resco.Controls.AdvancedList.TextCell();
            this.Cell_BtnPick = new Resco.Controls.AdvancedList.ButtonCell();
            this.SuspendLayout();
            // 
            // m_advList
            // 
            this.m_advList.AutoScroll = true;
            this.m_advList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.m_advList.DataRows.Clear();
            this.m_advList.DelayLoad = true;
            this.m_advList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advList.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
            this.m_advList.GridColor = System.Drawing.Color.DimGray;
            this.m_advList.KeyNavigation = true;
            this.m_advList.Location = new System.Drawing.Point(0, 0);
            this.m_advList.Name = "m_advList";
            this.m_advList.ScrollbarWidth = 5;
            this.m_advList.SelectedTemplateIndex = 1;
            this.m_advList.ShowScrollbar = false;
            this.m_advList.Size = new System.Drawing.Size(240, 320);
            this.m_advList.TabIndex = 3;
            this.m_advList.TemplateIndex = 3;
            this.m_advList.Templates.Add(this.TercNormalTemplate);
            this.m_advList.Templates.Add(this.TercSelectedTemplate);
            this.m_advList.Templates.Add(this.TercSelectedTemplatePick);
            this.m_advList.TouchScrolling = true;
            this.m_advList.ValidateData += new Resco.Controls.AdvancedList.ValidateDataEventHandler(this.m_advList_ValidateData);
            // 
            // TercNormalTemplate
            // 
            this.TercNormalTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.TercNormalTemplate.CellTemplates.Add(this.textCell1);
            this.TercNormalTemplate.CellTemplates.Add(this.textCell2);
            this.TercNormalTemplate.CellTemplates.Add(this.textCell3);
            this.TercNormalTemplate.CellTemplates.Add(this.textCell4);
            this.TercNormalTemplate.CellTemplates.Add(this.textCell5);
            this.TercNormalTemplate.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.TercNormalTemplate.Height = 70;
            this.TercNormalTemplate.Name = "TercNormalTemplate";
            // 
            // textCell1
            // 
            this.textCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell1.CellSource.ColumnName = "TpDoc";
            this.textCell1.DesignName = "textCell1";
            this.textCell1.ForeColor = System.Drawing.Color.Black;
            this.textCell1.FormatString = "Tipo Doc.   :{0}";
            this.textCell1.Location = new System.Drawing.Point(5, 5);
            this.textCell1.Name = "Cell_TpDoc";
            this.textCell1.Size = new System.Drawing.Size(171, 16);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell2
            // 
            this.textCell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell2.CellSource.ColumnName = "Obs";
            this.textCell2.DesignName = "textCell2";
            this.textCell2.ForeColor = System.Drawing.Color.Black;
            this.textCell2.FormatString = "Obs.           :{0}";
            this.textCell2.Location = new System.Drawing.Point(5, 52);
            this.textCell2.Name = "Cell_Obs";
            this.textCell2.Size = new System.Drawing.Size(233, 17);
            this.textCell2.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell3
            // 
            this.textCell3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell3.CellSource.ColumnName = "DtDocum";
            this.textCell3.DesignName = "textCell3";
            this.textCell3.FormatString = "Data Doc.   :{0}";
            this.textCell3.Location = new System.Drawing.Point(5, 20);
            this.textCell3.Name = "Cell_DtDoc";
            this.textCell3.Size = new System.Drawing.Size(233, 17);
            // 
            // textCell4
            // 
            this.textCell4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell4.CellSource.ColumnName = "DtLimite";
            this.textCell4.DesignName = "textCell4";
            this.textCell4.FormatString = "Data Venc. :{0}";
            this.textCell4.Location = new System.Drawing.Point(5, 36);
            this.textCell4.Name = "Cell_DtLim";
            this.textCell4.Size = new System.Drawing.Size(233, 17);
            // 
            // textCell5
            // 
            this.textCell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell5.CellSource.ColumnName = "NrArm";
            this.textCell5.DesignName = "textCell5";
            this.textCell5.FormatString = "Arm.:{0}";
            this.textCell5.Location = new System.Drawing.Point(175, 5);
            this.textCell5.Name = "Cell_Arm";
            this.textCell5.Size = new System.Drawing.Size(63, 16);
            // 
            // TercSelectedTemplate
            // 
            this.TercSelectedTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TercSelectedTemplate.CellTemplates.Add(this.textCell6);
            this.TercSelectedTemplate.CellTemplates.Add(this.textCell7);
            this.TercSelectedTemplate.CellTemplates.Add(this.textCell8);
            this.TercSelectedTemplate.CellTemplates.Add(this.textCell9);
            this.TercSelectedTemplate.CellTemplates.Add(this.textCell10);
            this.TercSelectedTemplate.CellTemplates.Add(this.textCell11);
            this.TercSelectedTemplate.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Moccasin, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.TercSelectedTemplate.Height = 85;
            this.TercSelectedTemplate.Name = "TercSelectedTemplate";
            // 
            // textCell6
            // 
            this.textCell6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell6.CellSource.ColumnName = "TpDoc";
            this.textCell6.DesignName = "textCell6";
            this.textCell6.ForeColor = System.Drawing.Color.Black;
            this.textCell6.FormatString = "Tipo Doc.   :{0}";
            this.textCell6.Location = new System.Drawing.Point(5, 5);
            this.textCell6.Name = "Cell_TpDoc";
            this.textCell6.Size = new System.Drawing.Size(171, 16);
            this.textCell6.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell7
            // 
            this.textCell7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell7.CellSource.ColumnName = "Obs";
            this.textCell7.DesignName = "textCell7";
            this.textCell7.ForeColor = System.Drawing.Color.Black;
            this.textCell7.FormatString = "Obs.           :{0}";
            this.textCell7.Location = new System.Drawing.Point(5, 68);
            this.textCell7.Name = "Cell_Obs";
            this.textCell7.Size = new System.Drawing.Size(233, 17);
            this.textCell7.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell8
            // 
            this.textCell8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell8.CellSource.ColumnName = "DtDocum";
            this.textCell8.DesignName = "textCell8";
            this.textCell8.FormatString = "Data Doc.   :{0}";
            this.textCell8.Location = new System.Drawing.Point(5, 20);
            this.textCell8.Name = "Cell_DtDoc";
            this.textCell8.Size = new System.Drawing.Size(233, 17);
            // 
            // textCell9
            // 
            this.textCell9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell9.CellSource.ColumnName = "DtLimite";
            this.textCell9.DesignName = "textCell9";
            this.textCell9.FormatString = "Data Venc. :{0}";
            this.textCell9.Location = new System.Drawing.Point(5, 36);
            this.textCell9.Name = "Cell_DtLim";
            this.textCell9.Size = new System.Drawing.Size(233, 17);
            // 
            // textCell10
            // 
            this.textCell10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell10.CellSource.ColumnName = "NrArm";
            this.textCell10.DesignName = "textCell10";
            this.textCell10.FormatString = "Arm.:{0}";
            this.textCell10.Location = new System.Drawing.Point(175, 5);
            this.textCell10.Name = "Cell_Arm";
            this.textCell10.Size = new System.Drawing.Size(63, 16);
            // 
            // textCell11
            // 
            this.textCell11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell11.CellSource.ColumnName = "TotDoc";
            this.textCell11.DesignName = "textCell11";
            this.textCell11.FormatString = "Total Doc :{0:#.##}€";
            this.textCell11.Location = new System.Drawing.Point(5, 52);
            this.textCell11.Name = "Cell_TotDoc";
            this.textCell11.Size = new System.Drawing.Size(233, 17);
            this.textCell11.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // TercSelectedTemplatePick
            // 
            this.TercSelectedTemplatePick.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.TercSelectedTemplatePick.CellTemplates.Add(this.textCell12);
            this.TercSelectedTemplatePick.CellTemplates.Add(this.textCell13);
            this.TercSelectedTemplatePick.CellTemplates.Add(this.textCell14);
            this.TercSelectedTemplatePick.CellTemplates.Add(this.textCell15);
            this.TercSelectedTemplatePick.CellTemplates.Add(this.textCell16);
            this.TercSelectedTemplatePick.CellTemplates.Add(this.textCell17);
            this.TercSelectedTemplatePick.CellTemplates.Add(this.Cell_BtnPick);
            this.TercSelectedTemplatePick.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Moccasin, Resco.Controls.AdvancedList.FillDirection.LeftToRight);
            this.TercSelectedTemplatePick.Height = 86;
            this.TercSelectedTemplatePick.Name = "TercSelectedTemplatePick";
            // 
            // textCell12
            // 
            this.textCell12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell12.CellSource.ColumnName = "TpDoc";
            this.textCell12.DesignName = "textCell12";
            this.textCell12.ForeColor = System.Drawing.Color.Black;
            this.textCell12.FormatString = "Tipo Doc.   :{0}";
            this.textCell12.Location = new System.Drawing.Point(5, 5);
            this.textCell12.Name = "Cell_TpDoc";
            this.textCell12.Size = new System.Drawing.Size(164, 16);
            this.textCell12.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell13
            // 
            this.textCell13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell13.CellSource.ColumnName = "Obs";
            this.textCell13.DesignName = "textCell13";
            this.textCell13.ForeColor = System.Drawing.Color.Black;
            this.textCell13.FormatString = "Obs.           :{0}";
            this.textCell13.Location = new System.Drawing.Point(5, 68);
            this.textCell13.Name = "Cell_Obs";
            this.textCell13.Size = new System.Drawing.Size(233, 17);
            this.textCell13.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell14
            // 
            this.textCell14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell14.CellSource.ColumnName = "DtDocum";
            this.textCell14.DesignName = "textCell14";
            this.textCell14.FormatString = "Data Doc.   :{0}";
            this.textCell14.Location = new System.Drawing.Point(5, 20);
            this.textCell14.Name = "Cell_DtDoc";
            this.textCell14.Size = new System.Drawing.Size(164, 17);
            // 
            // textCell15
            // 
            this.textCell15.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell15.CellSource.ColumnName = "DtLimite";
            this.textCell15.DesignName = "textCell15";
            this.textCell15.FormatString = "Data Venc. :{0}";
            this.textCell15.Location = new System.Drawing.Point(5, 36);
            this.textCell15.Name = "Cell_DtLim";
            this.textCell15.Size = new System.Drawing.Size(164, 17);
            // 
            // textCell16
            // 
            this.textCell16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell16.CellSource.ColumnName = "NrArm";
            this.textCell16.DesignName = "textCell16";
            this.textCell16.FormatString = "Arm.:{0}";
            this.textCell16.Location = new System.Drawing.Point(168, 5);
            this.textCell16.Name = "Cell_Arm";
            this.textCell16.Size = new System.Drawing.Size(70, 16);
            // 
            // textCell17
            // 
            this.textCell17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell17.CellSource.ColumnName = "TotDoc";
            this.textCell17.DesignName = "textCell17";
            this.textCell17.FormatString = "Total Doc :{0:#.##}€";
            this.textCell17.Location = new System.Drawing.Point(5, 52);
            this.textCell17.Name = "Cell_TotDoc";
            this.textCell17.Size = new System.Drawing.Size(233, 17);
            this.textCell17.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // Cell_BtnPick
            // 
            this.Cell_BtnPick.Border = Resco.Controls.AdvancedList.BorderType.FixedSingle;
            this.Cell_BtnPick.DesignName = "Cell_BtnPick";
            this.Cell_BtnPick.ImageAlignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
            this.Cell_BtnPick.ImageDefault = ((System.Drawing.Image)(resources.GetObject("Cell_BtnPick.ImageDefault")));
            this.Cell_BtnPick.ImagePressed = ((System.Drawing.Image)(resources.GetObject("Cell_BtnPick.ImagePressed")));
            this.Cell_BtnPick.Location = new System.Drawing.Point(168, 20);
            this.Cell_BtnPick.Name = "Cell_BtnPick";
            this.Cell_BtnPick.Selectable = true;
            this.Cell_BtnPick.Size = new System.Drawing.Size(70, 36);
            this.Cell_BtnPick.Text = "Copiar Doc.";
            this.Cell_BtnPick.TextAlignment = Resco.Controls.AdvancedList.Alignment.BottomLeft;
            // 
            // Form_DocHistory_List
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_advList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_DocHistory_List";
            this.Text = "Histórico";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Closing);
            this.ResumeLayout(false);

        }

        #endregion

        private Resco.Controls.AdvancedList.RowTemplate TercNormalTemplate;
        private Resco.Controls.AdvancedList.TextCell textCell1;
        private Resco.Controls.AdvancedList.TextCell textCell2;
        private Resco.Controls.AdvancedList.TextCell textCell3;
        private Resco.Controls.AdvancedList.TextCell textCell4;
        private Resco.Controls.AdvancedList.TextCell textCell5;
        private Resco.Controls.AdvancedList.RowTemplate TercSelectedTemplate;
        private Resco.Controls.AdvancedList.TextCell textCell6;
        private Resco.Controls.AdvancedList.TextCell textCell7;
        private Resco.Controls.AdvancedList.TextCell textCell8;
        private Resco.Controls.AdvancedList.TextCell textCell9;
        private Resco.Controls.AdvancedList.TextCell textCell10;
        private Resco.Controls.AdvancedList.TextCell textCell11;
        private Resco.Controls.AdvancedList.RowTemplate TercSelectedTemplatePick;
        private Resco.Controls.AdvancedList.TextCell textCell12;
        private Resco.Controls.AdvancedList.TextCell textCell13;
        private Resco.Controls.AdvancedList.TextCell textCell14;
        private Resco.Controls.AdvancedList.TextCell textCell15;
        private Resco.Controls.AdvancedList.TextCell textCell16;
        private Resco.Controls.AdvancedList.TextCell textCell17;
        private Resco.Controls.AdvancedList.ButtonCell Cell_BtnPick;
    }
}
