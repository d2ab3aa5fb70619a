namespace DraneTia.Forms
{
    partial class Form_MatDscnt
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Resco.Controls.ScrollBar.ScrollBarTrack m_ScrollTrack;
        private QUAVADEX.Ctrl.SGridCtrl m_sg;
        private Resco.Controls.SmartGrid.Column cTpCli;
        private Resco.Controls.SmartGrid.Column cTpArt;
        private Resco.Controls.SmartGrid.Column cPrct;
        private Resco.Controls.SmartGrid.Column cVal;
        private Resco.Controls.SmartGrid.Style m_C_A;
        private Resco.Controls.SmartGrid.Style m_Prct;
        private Resco.Controls.SmartGrid.Style m_Val;
        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Forms Designer

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_C_A = new Resco.Controls.SmartGrid.Style();
            this.m_Prct = new Resco.Controls.SmartGrid.Style();
            this.m_ScrollTrack = new Resco.Controls.ScrollBar.ScrollBarTrack();
            this.m_Val = new Resco.Controls.SmartGrid.Style();
            this.m_sg = new QUAVADEX.Ctrl.SGridCtrl();
            this.cTpCli = new Resco.Controls.SmartGrid.Column();
            this.cTpArt = new Resco.Controls.SmartGrid.Column();
            this.cPrct = new Resco.Controls.SmartGrid.Column();
            this.cVal = new Resco.Controls.SmartGrid.Column();
            this.SuspendLayout();
            // 
            // m_C_A
            // 
            this.m_C_A.Name = "m_C_A";
            this.m_C_A.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleCenter;
            // 
            // m_Prct
            // 
            this.m_Prct.FormatString = "{0:#.##}";
            this.m_Prct.Name = "m_Prct";
            this.m_Prct.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleRight;
            // 
            // m_ScrollTrack
            // 
            this.m_ScrollTrack.GradientColor = new Resco.Controls.ScrollBar.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, 50, 50, Resco.Controls.ScrollBar.FillDirection.Vertical);
            // 
            // m_Val
            // 
            this.m_Val.FormatString = "{0:#.##}";
            this.m_Val.Name = "m_Val";
            this.m_Val.TextAlignment = Resco.Controls.SmartGrid.Alignment.MiddleRight;
            // 
            // m_sg
            // 
            this.m_sg.AlternatingBackColor = System.Drawing.Color.LightGray;
            this.m_sg.BackColor = System.Drawing.Color.Gainsboro;
            this.m_sg.ColumnHeaderHeight = 25;
            this.m_sg.ColumnIdxToChangeEditMode = null;
            this.m_sg.Columns.Add(this.cTpCli);
            this.m_sg.Columns.Add(this.cTpArt);
            this.m_sg.Columns.Add(this.cPrct);
            this.m_sg.Columns.Add(this.cVal);
            this.m_sg.ColumnToActivate = -1;
            this.m_sg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_sg.EditingRow = false;
            this.m_sg.FullRowSelect = true;
            this.m_sg.HeaderVistaStyle = true;
            this.m_sg.KeyNavigation = true;
            this.m_sg.Location = new System.Drawing.Point(0, 0);
            this.m_sg.Name = "m_sg";
            this.m_sg.RowHeight = 20;
            this.m_sg.RowToActivate = -1;
            this.m_sg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_sg.ScrollVFullPage = true;
            this.m_sg.SelectionVistaStyle = true;
            this.m_sg.ShowToolTips = true;
            this.m_sg.Size = new System.Drawing.Size(240, 320);
            this.m_sg.Styles.Add(this.m_C_A);
            this.m_sg.Styles.Add(this.m_Prct);
            this.m_sg.Styles.Add(this.m_Val);
            this.m_sg.TabIndex = 0;
            this.m_sg.TouchScrollDirection = Resco.Controls.SmartGrid.TouchScrollDirection.Vertical;
            this.m_sg.TouchScrolling = true;
            // 
            // cTpCli
            // 
            this.cTpCli.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleCenter;
            this.cTpCli.AlternatingStyle = "m_C_A";
            this.cTpCli.DataMember = "TpCli";
            this.cTpCli.HeaderText = "C";
            this.cTpCli.Name = "cTpCli";
            this.cTpCli.SelectionStyle = "m_C_A";
            this.cTpCli.Style = "m_C_A";
            this.cTpCli.Width = 58;
            // 
            // cTpArt
            // 
            this.cTpArt.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleCenter;
            this.cTpArt.AlternatingStyle = "m_C_A";
            this.cTpArt.DataMember = "TpArt";
            this.cTpArt.HeaderText = "A";
            this.cTpArt.Name = "cTpArt";
            this.cTpArt.SelectionStyle = "m_C_A";
            this.cTpArt.Style = "m_C_A";
            this.cTpArt.Width = 59;
            // 
            // cPrct
            // 
            this.cPrct.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleCenter;
            this.cPrct.AlternatingStyle = "m_Prct";
            this.cPrct.HeaderText = "%";
            this.cPrct.Name = "cPrct";
            this.cPrct.SelectionStyle = "m_Prct";
            this.cPrct.Style = "m_Prct";
            this.cPrct.Width = 60;
            // 
            // cVal
            // 
            this.cVal.Alignment = Resco.Controls.SmartGrid.Alignment.MiddleCenter;
            this.cVal.AlternatingStyle = "m_Val";
            this.cVal.HeaderText = "Valor";
            this.cVal.Name = "cVal";
            this.cVal.SelectionStyle = "m_Val";
            this.cVal.Style = "m_Val";
            this.cVal.Width = 60;
            // 
            // Form_MatDscnt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_sg);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_MatDscnt";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
