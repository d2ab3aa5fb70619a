namespace QUAVADEX.Ctrl
{
    partial class CtrlRegularizacaoLanc
    {
        private System.ComponentModel.IContainer components = null;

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
            this.m_panel_Info = new System.Windows.Forms.Panel();
            this.m_lbl_QtdPendente = new System.Windows.Forms.Label();
            this.m_lbl_CodArt = new System.Windows.Forms.Label();
            this.m_CtrlSmartGrid = new CtrlSmartGrid();
            this.m_colDocID = new Resco.Controls.SmartGrid.Column();
            this.m_colDataDoc = new Resco.Controls.SmartGrid.Column();
            this.m_colCodArt = new Resco.Controls.SmartGrid.Column();
            this.m_colQtd = new Resco.Controls.SmartGrid.Column();
            this.m_colQtdReg = new Resco.Controls.SmartGrid.Column();
            this.m_colPendente = new Resco.Controls.SmartGrid.Column();
            this.m_colDesign = new Resco.Controls.SmartGrid.Column();
            this.m_style_int = new Resco.Controls.SmartGrid.Style();
            this.m_style_double = new Resco.Controls.SmartGrid.Style();
            this.m_panel_Info.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panel_Info
            // 
            this.m_panel_Info.BackColor = System.Drawing.Color.LightGray;
            this.m_panel_Info.Controls.Add(this.m_lbl_QtdPendente);
            this.m_panel_Info.Controls.Add(this.m_lbl_CodArt);
            this.m_panel_Info.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_panel_Info.Location = new System.Drawing.Point(0, 0);
            this.m_panel_Info.Name = "m_panel_Info";
            this.m_panel_Info.Size = new System.Drawing.Size(240, 47);
            // 
            // m_lbl_QtdPendente
            // 
            this.m_lbl_QtdPendente.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_lbl_QtdPendente.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.m_lbl_QtdPendente.Location = new System.Drawing.Point(0, 20);
            this.m_lbl_QtdPendente.Name = "m_lbl_QtdPendente";
            this.m_lbl_QtdPendente.Size = new System.Drawing.Size(240, 20);
            this.m_lbl_QtdPendente.Text = "12.36";
            this.m_lbl_QtdPendente.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_lbl_CodArt
            // 
            this.m_lbl_CodArt.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_lbl_CodArt.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.m_lbl_CodArt.Location = new System.Drawing.Point(0, 0);
            this.m_lbl_CodArt.Name = "m_lbl_CodArt";
            this.m_lbl_CodArt.Size = new System.Drawing.Size(240, 20);
            this.m_lbl_CodArt.Text = "000000KERQJ";
            this.m_lbl_CodArt.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_CtrlSmartGrid
            // 
            this.m_CtrlSmartGrid.Columns.Add(this.m_colDocID);
            this.m_CtrlSmartGrid.Columns.Add(this.m_colDataDoc);
            this.m_CtrlSmartGrid.Columns.Add(this.m_colCodArt);
            this.m_CtrlSmartGrid.Columns.Add(this.m_colQtd);
            this.m_CtrlSmartGrid.Columns.Add(this.m_colQtdReg);
            this.m_CtrlSmartGrid.Columns.Add(this.m_colPendente);
            this.m_CtrlSmartGrid.Columns.Add(this.m_colDesign);
            this.m_CtrlSmartGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CtrlSmartGrid.KeyNavigationEx = false;
            this.m_CtrlSmartGrid.Location = new System.Drawing.Point(0, 47);
            this.m_CtrlSmartGrid.Name = "m_CtrlSmartGrid";
            this.m_CtrlSmartGrid.Size = new System.Drawing.Size(240, 273);
            this.m_CtrlSmartGrid.Styles.Add(this.m_style_int);
            this.m_CtrlSmartGrid.Styles.Add(this.m_style_double);
            this.m_CtrlSmartGrid.TabIndex = 0;
            // 
            // m_colDocID
            // 
            this.m_colDocID.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.m_colDocID.HeaderText = "Doc.";
            this.m_colDocID.Name = "m_colDocID";
            this.m_colDocID.Width = 65;
            // 
            // m_colDataDoc
            // 
            this.m_colDataDoc.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.m_colDataDoc.HeaderText = "Data";
            this.m_colDataDoc.MinimumWidth = 0;
            this.m_colDataDoc.Name = "m_colDataDoc";
            this.m_colDataDoc.Width = 0;
            // 
            // m_colCodArt
            // 
            this.m_colCodArt.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.m_colCodArt.HeaderText = "Referência";
            this.m_colCodArt.Name = "m_colCodArt";
            // 
            // m_colQtd
            // 
            this.m_colQtd.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.m_colQtd.AlternatingStyle = "m_style_double";
            this.m_colQtd.HeaderText = "Qtd";
            this.m_colQtd.Name = "m_colQtd";
            this.m_colQtd.SelectionStyle = "m_style_double";
            this.m_colQtd.Style = "m_style_double";
            this.m_colQtd.Width = 50;
            // 
            // m_colQtdReg
            // 
            this.m_colQtdReg.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.m_colQtdReg.AlternatingStyle = "m_style_double";
            this.m_colQtdReg.HeaderText = "Reg";
            this.m_colQtdReg.MinimumWidth = 0;
            this.m_colQtdReg.Name = "m_colQtdReg";
            this.m_colQtdReg.SelectionStyle = "m_style_double";
            this.m_colQtdReg.Style = "m_style_double";
            this.m_colQtdReg.Width = 47;
            // 
            // m_colPendente
            // 
            this.m_colPendente.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.m_colPendente.CellEdit = Resco.Controls.SmartGrid.CellEditType.CheckBox;
            this.m_colPendente.EditMode = Resco.Controls.SmartGrid.EditMode.Auto;
            this.m_colPendente.HeaderText = "?";
            this.m_colPendente.MinimumWidth = 0;
            this.m_colPendente.Name = "m_colPendente";
            this.m_colPendente.Width = 0;
            // 
            // m_colDesign
            // 
            this.m_colDesign.Alignment = Resco.Controls.SmartGrid.Alignment.Left;
            this.m_colDesign.HeaderText = "Descrição";
            this.m_colDesign.Name = "m_colDesign";
            this.m_colDesign.Width = 150;
            // 
            // m_style_int
            // 
            this.m_style_int.Name = "m_style_int";
            this.m_style_int.TextAlignment = Resco.Controls.SmartGrid.Alignment.Right;
            // 
            // m_style_double
            // 
            this.m_style_double.FormatString = "{0:0.000}";
            this.m_style_double.Name = "m_style_double";
            this.m_style_double.TextAlignment = Resco.Controls.SmartGrid.Alignment.Right;
            // 
            // CtrlRegularizacaoLanc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.m_CtrlSmartGrid);
            this.Controls.Add(this.m_panel_Info);
            this.Name = "CtrlRegularizacaoLanc";
            this.Size = new System.Drawing.Size(240, 320);
            this.m_panel_Info.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CtrlSmartGrid m_CtrlSmartGrid;
        private System.Windows.Forms.Panel m_panel_Info;
        private System.Windows.Forms.Label m_lbl_QtdPendente;
        private System.Windows.Forms.Label m_lbl_CodArt;
        private Resco.Controls.SmartGrid.Column m_colCodArt;
        private Resco.Controls.SmartGrid.Column m_colQtd;
        private Resco.Controls.SmartGrid.Column m_colPendente;
        private Resco.Controls.SmartGrid.Style m_style_int;
        private Resco.Controls.SmartGrid.Style m_style_double;
        private Resco.Controls.SmartGrid.Column m_colQtdReg;
        private Resco.Controls.SmartGrid.Column m_colDocID;
        private Resco.Controls.SmartGrid.Column m_colDataDoc;
        private Resco.Controls.SmartGrid.Column m_colDesign;
    }
}
