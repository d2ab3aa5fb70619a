using Resco.Controls.AdvancedList;

namespace DraneTia.Forms
{
    partial class Form_ArtAgr
    {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        #region dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_ArtAgr));
            this.m_advList = new Resco.Controls.AdvancedList.AdvancedList();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.C_QtdN = new Resco.Controls.AdvancedList.TextCell();
            this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell4 = new Resco.Controls.AdvancedList.TextCell();
            this.Normal = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell5 = new Resco.Controls.AdvancedList.TextCell();
            this.C_QtdS = new Resco.Controls.AdvancedList.TextCell();
            this.textCell7 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell8 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell6 = new Resco.Controls.AdvancedList.TextCell();
            this.Selected = new Resco.Controls.AdvancedList.RowTemplate();
            this.buttonCell1 = new Resco.Controls.AdvancedList.ButtonCell();
            this.textCell9 = new Resco.Controls.AdvancedList.TextCell();
            this.C_QtdP = new Resco.Controls.AdvancedList.TextCell();
            this.textCell11 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell12 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell10 = new Resco.Controls.AdvancedList.TextCell();
            this.SelectRow = new Resco.Controls.AdvancedList.RowTemplate();
            this.SuspendLayout();
            // 
            // m_advList
            // 
            this.m_advList.AutoScroll = true;
            this.m_advList.BackColor = System.Drawing.Color.Black;
            this.m_advList.DataRows.Clear();
            this.m_advList.DelayLoad = true;
            this.m_advList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advList.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.SystemColors.ControlLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.LightGray, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
            this.m_advList.GridColor = System.Drawing.Color.DimGray;
            this.m_advList.KeyNavigation = true;
            this.m_advList.Location = new System.Drawing.Point(0, 0);
            this.m_advList.Name = "m_advList";
            this.m_advList.ScrollbarWidth = 1;
            this.m_advList.SelectedTemplateIndex = 1;
            this.m_advList.ShowScrollbar = false;
            this.m_advList.Size = new System.Drawing.Size(240, 320);
            this.m_advList.TabIndex = 2;
            this.m_advList.Templates.Add(this.Normal);
            this.m_advList.Templates.Add(this.Selected);
            this.m_advList.Templates.Add(this.SelectRow);
            this.m_advList.TouchScrolling = true;
            this.m_advList.ValidateData += new Resco.Controls.AdvancedList.ValidateDataEventHandler(this.m_advList_ValidateData);
            // 
            // textCell1
            // 
            this.textCell1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textCell1.CellSource.ColumnName = "NrSerie";
            this.textCell1.DesignName = "textCell1";
            this.textCell1.FormatString = "Nr.Serie: {0}";
            this.textCell1.Location = new System.Drawing.Point(4, 20);
            this.textCell1.Name = "C_NrSerie";
            this.textCell1.SelectedForeColor = System.Drawing.SystemColors.ControlText;
            this.textCell1.Size = new System.Drawing.Size(232, 16);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // C_QtdN
            // 
            this.C_QtdN.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.C_QtdN.CellSource.ColumnName = "Qtd";
            this.C_QtdN.DesignName = "C_QtdN";
            this.C_QtdN.FormatString = "Qtd.: {0:#,###}";
            this.C_QtdN.Location = new System.Drawing.Point(4, 4);
            this.C_QtdN.Name = "C_Qtd";
            this.C_QtdN.Size = new System.Drawing.Size(232, 16);
            this.C_QtdN.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell3
            // 
            this.textCell3.CellSource.ColumnName = "Lote";
            this.textCell3.DesignName = "textCell3";
            this.textCell3.FormatString = "Lote: {0}";
            this.textCell3.Location = new System.Drawing.Point(4, 36);
            this.textCell3.Name = "C_Lote";
            this.textCell3.Size = new System.Drawing.Size(232, 16);
            this.textCell3.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell2
            // 
            this.textCell2.CellSource.ColumnName = "DtVal";
            this.textCell2.DesignName = "textCell2";
            this.textCell2.FormatString = "Dt. Val: {0}";
            this.textCell2.Location = new System.Drawing.Point(4, 52);
            this.textCell2.Name = "C_DtVal";
            this.textCell2.Size = new System.Drawing.Size(232, 16);
            this.textCell2.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell4
            // 
            this.textCell4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textCell4.CellSource.ColumnName = "QtdLog";
            this.textCell4.DesignName = "textCell4";
            this.textCell4.FormatString = "QtdA.: {0}";
            this.textCell4.Location = new System.Drawing.Point(4, 68);
            this.textCell4.Name = "C_QtdA";
            this.textCell4.Size = new System.Drawing.Size(232, 16);
            this.textCell4.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // Normal
            // 
            this.Normal.BackColor = System.Drawing.Color.Gainsboro;
            this.Normal.CellTemplates.Add(this.textCell1);
            this.Normal.CellTemplates.Add(this.C_QtdN);
            this.Normal.CellTemplates.Add(this.textCell3);
            this.Normal.CellTemplates.Add(this.textCell2);
            this.Normal.CellTemplates.Add(this.textCell4);
            this.Normal.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
            this.Normal.Height = 86;
            this.Normal.Name = "Normal";
            // 
            // textCell5
            // 
            this.textCell5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textCell5.CellSource.ColumnName = "NrSerie";
            this.textCell5.DesignName = "textCell5";
            this.textCell5.FormatString = "Nr.Serie: {0}";
            this.textCell5.Location = new System.Drawing.Point(4, 20);
            this.textCell5.Name = "C_NrSerie";
            this.textCell5.SelectedForeColor = System.Drawing.SystemColors.ControlText;
            this.textCell5.Size = new System.Drawing.Size(232, 16);
            this.textCell5.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // C_QtdS
            // 
            this.C_QtdS.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.C_QtdS.CellSource.ColumnName = "Qtd";
            this.C_QtdS.DesignName = "C_QtdS";
            this.C_QtdS.FormatString = "Qtd.: {0:#.###}";
            this.C_QtdS.Location = new System.Drawing.Point(4, 4);
            this.C_QtdS.Name = "C_Qtd";
            this.C_QtdS.Size = new System.Drawing.Size(232, 16);
            this.C_QtdS.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell7
            // 
            this.textCell7.CellSource.ColumnName = "Lote";
            this.textCell7.DesignName = "textCell7";
            this.textCell7.FormatString = "Lote: {0}";
            this.textCell7.Location = new System.Drawing.Point(4, 36);
            this.textCell7.Name = "C_Lote";
            this.textCell7.Size = new System.Drawing.Size(232, 16);
            this.textCell7.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell8
            // 
            this.textCell8.CellSource.ColumnName = "DtVal";
            this.textCell8.DesignName = "textCell8";
            this.textCell8.FormatString = "Dt. Val: {0}";
            this.textCell8.Location = new System.Drawing.Point(4, 52);
            this.textCell8.Name = "C_DtVal";
            this.textCell8.Size = new System.Drawing.Size(232, 16);
            this.textCell8.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell6
            // 
            this.textCell6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textCell6.CellSource.ColumnName = "QtdLog";
            this.textCell6.DesignName = "textCell6";
            this.textCell6.FormatString = "QtdA.: {0}";
            this.textCell6.Location = new System.Drawing.Point(4, 68);
            this.textCell6.Name = "C_QtdA";
            this.textCell6.Size = new System.Drawing.Size(232, 16);
            this.textCell6.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // Selected
            // 
            this.Selected.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.Selected.CellTemplates.Add(this.textCell5);
            this.Selected.CellTemplates.Add(this.C_QtdS);
            this.Selected.CellTemplates.Add(this.textCell7);
            this.Selected.CellTemplates.Add(this.textCell8);
            this.Selected.CellTemplates.Add(this.textCell6);
            this.Selected.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
            this.Selected.Height = 86;
            this.Selected.Name = "Selected";
            // 
            // buttonCell1
            // 
            this.buttonCell1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCell1.DesignName = "buttonCell1";
            this.buttonCell1.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell1.ImageDefault")));
            this.buttonCell1.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell1.ImagePressed")));
            this.buttonCell1.Location = new System.Drawing.Point(197, 6);
            this.buttonCell1.Name = "BtnSelect";
            this.buttonCell1.Selectable = true;
            this.buttonCell1.Size = new System.Drawing.Size(36, 30);
            // 
            // textCell9
            // 
            this.textCell9.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textCell9.CellSource.ColumnName = "NrSerie";
            this.textCell9.DesignName = "textCell9";
            this.textCell9.FormatString = "Nr.Serie: {0}";
            this.textCell9.Location = new System.Drawing.Point(4, 20);
            this.textCell9.Name = "C_NrSerie";
            this.textCell9.SelectedForeColor = System.Drawing.SystemColors.ControlText;
            this.textCell9.Size = new System.Drawing.Size(192, 16);
            this.textCell9.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // C_QtdP
            // 
            this.C_QtdP.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.C_QtdP.CellSource.ColumnName = "Qtd";
            this.C_QtdP.DesignName = "C_QtdP";
            this.C_QtdP.FormatString = "Qtd.: {0:#.###}";
            this.C_QtdP.Location = new System.Drawing.Point(4, 4);
            this.C_QtdP.Name = "C_Qtd";
            this.C_QtdP.Size = new System.Drawing.Size(192, 16);
            this.C_QtdP.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell11
            // 
            this.textCell11.CellSource.ColumnName = "Lote";
            this.textCell11.DesignName = "textCell11";
            this.textCell11.FormatString = "Lote: {0}";
            this.textCell11.Location = new System.Drawing.Point(4, 36);
            this.textCell11.Name = "C_Lote";
            this.textCell11.Size = new System.Drawing.Size(232, 16);
            this.textCell11.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell12
            // 
            this.textCell12.CellSource.ColumnName = "DtVal";
            this.textCell12.DesignName = "textCell12";
            this.textCell12.FormatString = "Dt. Val: {0}";
            this.textCell12.Location = new System.Drawing.Point(4, 52);
            this.textCell12.Name = "C_DtVal";
            this.textCell12.Size = new System.Drawing.Size(232, 16);
            this.textCell12.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell10
            // 
            this.textCell10.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textCell10.CellSource.ColumnName = "QtdLog";
            this.textCell10.DesignName = "textCell10";
            this.textCell10.FormatString = "QtdA.: {0}";
            this.textCell10.Location = new System.Drawing.Point(4, 68);
            this.textCell10.Name = "C_QtdA";
            this.textCell10.Size = new System.Drawing.Size(232, 16);
            this.textCell10.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // SelectRow
            // 
            this.SelectRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            this.SelectRow.CellTemplates.Add(this.buttonCell1);
            this.SelectRow.CellTemplates.Add(this.textCell9);
            this.SelectRow.CellTemplates.Add(this.C_QtdP);
            this.SelectRow.CellTemplates.Add(this.textCell11);
            this.SelectRow.CellTemplates.Add(this.textCell12);
            this.SelectRow.CellTemplates.Add(this.textCell10);
            this.SelectRow.GradientBackColor = new Resco.Controls.AdvancedList.GradientColor(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99))))), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Resco.Controls.AdvancedList.FillDirection.TopToBottom);
            this.SelectRow.Height = 86;
            this.SelectRow.Name = "SelectRow";
            // 
            // Form_ArtAgr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_advList);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_ArtAgr";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
        #endregion


        #endregion

        private Resco.Controls.AdvancedList.AdvancedList m_advList;

        private Resco.Controls.AdvancedList.RowTemplate Normal;
        private Resco.Controls.AdvancedList.TextCell textCell1;
        private Resco.Controls.AdvancedList.TextCell C_QtdN;
        private Resco.Controls.AdvancedList.TextCell textCell3;
        private Resco.Controls.AdvancedList.TextCell textCell2;
        private Resco.Controls.AdvancedList.TextCell textCell4;

        private Resco.Controls.AdvancedList.RowTemplate Selected;
        private Resco.Controls.AdvancedList.TextCell textCell5;
        private Resco.Controls.AdvancedList.TextCell C_QtdS;
        private Resco.Controls.AdvancedList.TextCell textCell7;
        private Resco.Controls.AdvancedList.TextCell textCell8;
        private Resco.Controls.AdvancedList.TextCell textCell6;

        private Resco.Controls.AdvancedList.RowTemplate SelectRow;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell1;
        private Resco.Controls.AdvancedList.TextCell textCell9;
        private Resco.Controls.AdvancedList.TextCell C_QtdP;
        private Resco.Controls.AdvancedList.TextCell textCell11;
        private Resco.Controls.AdvancedList.TextCell textCell12;
        private Resco.Controls.AdvancedList.TextCell textCell10;
    }
}
