namespace QUAVADEX.Ctrl
{
    partial class CtrlGridDocEnc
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
            this.m_CtrlSmartGrid = new QUAVADEX.Ctrl.CtrlSmartGrid();
            this.m_colDocID = new Resco.Controls.SmartGrid.Column();
            this.m_colDataDoc = new Resco.Controls.SmartGrid.Column();
            this.m_colDescricao = new Resco.Controls.SmartGrid.Column();
            this.m_colSelected = new Resco.Controls.SmartGrid.Column();
            this.m_style_int = new Resco.Controls.SmartGrid.Style();
            this.m_style_double = new Resco.Controls.SmartGrid.Style();
            this.m_colTerceiro = new Resco.Controls.SmartGrid.Column();
            this.SuspendLayout();
            // 
            // m_CtrlSmartGrid
            // 
            this.m_CtrlSmartGrid.Columns.Add(this.m_colSelected);
            this.m_CtrlSmartGrid.Columns.Add(this.m_colDocID);
            this.m_CtrlSmartGrid.Columns.Add(this.m_colDataDoc);
            this.m_CtrlSmartGrid.Columns.Add(this.m_colDescricao);
            this.m_CtrlSmartGrid.Columns.Add(this.m_colTerceiro);
            this.m_CtrlSmartGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CtrlSmartGrid.KeyNavigationEx = false;
            this.m_CtrlSmartGrid.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlSmartGrid.Name = "m_CtrlSmartGrid";
            this.m_CtrlSmartGrid.Size = new System.Drawing.Size(240, 320);
            this.m_CtrlSmartGrid.Styles.Add(this.m_style_int);
            this.m_CtrlSmartGrid.Styles.Add(this.m_style_double);
            this.m_CtrlSmartGrid.TabIndex = 1;
            // 
            // m_colDocID
            // 
            this.m_colDocID.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.m_colDocID.HeaderText = "Doc.";
            this.m_colDocID.Name = "m_colDocID";
            this.m_colDocID.Width = 65;
            // 
            // m_colDataDoc
            // 
            this.m_colDataDoc.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.m_colDataDoc.HeaderText = "Data";
            this.m_colDataDoc.Name = "m_colDataDoc";
            this.m_colDataDoc.Width = 65;
            // 
            // m_colDescricao
            // 
            this.m_colDescricao.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.m_colDescricao.HeaderText = "Descrição";
            this.m_colDescricao.Name = "m_colDescricao";
            // 
            // m_colSelected
            // 
            this.m_colSelected.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.m_colSelected.CellEdit = Resco.Controls.SmartGrid.CellEditType.Checkbox;
            this.m_colSelected.EditMode = Resco.Controls.SmartGrid.EditMode.OnClick;
            this.m_colSelected.HeaderText = "?";
            this.m_colSelected.Name = "m_colSelected";
            this.m_colSelected.Width = 30;
            // 
            // m_style_int
            // 
            this.m_style_int.Name = "m_style_int";
            this.m_style_int.TextAlignment = Resco.Controls.SmartGrid.Alignment.TopCenter;
            // 
            // m_style_double
            // 
            this.m_style_double.FormatString = "{0:0.000}";
            this.m_style_double.Name = "m_style_double";
            this.m_style_double.TextAlignment = Resco.Controls.SmartGrid.Alignment.TopCenter;
            // 
            // m_colTerceiro
            // 
            this.m_colTerceiro.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            this.m_colTerceiro.HeaderText = "Terceiro";
            this.m_colTerceiro.Name = "m_colTerceiro";
            this.m_colTerceiro.Width = 150;
            // 
            // CtrlGridDocEnc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.m_CtrlSmartGrid);
            this.Name = "CtrlGridDocEnc";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);

        }

        #endregion

        private CtrlSmartGrid m_CtrlSmartGrid;
        private Resco.Controls.SmartGrid.Column m_colDocID;
        private Resco.Controls.SmartGrid.Column m_colDataDoc;
        private Resco.Controls.SmartGrid.Column m_colDescricao;
        private Resco.Controls.SmartGrid.Column m_colSelected;
        private Resco.Controls.SmartGrid.Style m_style_int;
        private Resco.Controls.SmartGrid.Style m_style_double;
        private Resco.Controls.SmartGrid.Column m_colTerceiro;
    }
}
