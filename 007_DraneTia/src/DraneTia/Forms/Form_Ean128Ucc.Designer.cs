namespace DraneTia.Forms
{
    partial class Form_Ean128Ucc
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel m_panel;
        private System.Windows.Forms.TextBox txt_code;
        private Resco.Controls.SmartGrid.SmartGrid m_sgUcc;
        private Resco.Controls.SmartGrid.Column m_desc;
        private Resco.Controls.SmartGrid.Column m_campo;
        private Resco.Controls.SmartGrid.Column m_valor;
        private System.Windows.Forms.ContextMenu m_CMnu;
        private System.Windows.Forms.MenuItem m_CMnu_Clear;
        private System.Windows.Forms.MenuItem m_CMnu_Sair;
        private Resco.Controls.OutlookControls.ImageButton btnRead;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Ean128Ucc));
            this.m_panel = new System.Windows.Forms.Panel();
            this.btnRead = new Resco.Controls.OutlookControls.ImageButton();
            this.m_sgUcc = new Resco.Controls.SmartGrid.SmartGrid();
            this.m_desc = new Resco.Controls.SmartGrid.Column();
            this.m_campo = new Resco.Controls.SmartGrid.Column();
            this.m_valor = new Resco.Controls.SmartGrid.Column();
            this.txt_code = new System.Windows.Forms.TextBox();
            this.m_CMnu = new System.Windows.Forms.ContextMenu();
            this.m_CMnu_Clear = new System.Windows.Forms.MenuItem();
            this.m_CMnu_Sair = new System.Windows.Forms.MenuItem();
            this.m_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRead)).BeginInit();
            this.SuspendLayout();
            // 
            // m_panel
            // 
            this.m_panel.BackColor = System.Drawing.Color.LightGray;
            this.m_panel.Controls.Add(this.btnRead);
            this.m_panel.Controls.Add(this.m_sgUcc);
            this.m_panel.Controls.Add(this.txt_code);
            this.m_panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panel.Location = new System.Drawing.Point(0, 0);
            this.m_panel.Name = "m_panel";
            this.m_panel.Size = new System.Drawing.Size(240, 320);
            // 
            // btnRead
            // 
            this.btnRead.ImageDefault = ((System.Drawing.Image)(resources.GetObject("btnRead.ImageDefault")));
            this.btnRead.ImagePressed = ((System.Drawing.Image)(resources.GetObject("btnRead.ImagePressed")));
            this.btnRead.Location = new System.Drawing.Point(184, 4);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(30, 21);
            this.btnRead.StretchImage = true;
            this.btnRead.TabIndex = 2;
            // 
            // m_sgUcc
            // 
            this.m_sgUcc.AlternatingBackColor = System.Drawing.Color.LightGray;
            this.m_sgUcc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_sgUcc.BackColor = System.Drawing.Color.Gainsboro;
            this.m_sgUcc.Columns.Add(this.m_desc);
            this.m_sgUcc.Columns.Add(this.m_campo);
            this.m_sgUcc.Columns.Add(this.m_valor);
            this.m_sgUcc.FullRowSelect = true;
            this.m_sgUcc.HeaderVistaStyle = true;
            this.m_sgUcc.KeyNavigation = true;
            this.m_sgUcc.Location = new System.Drawing.Point(3, 30);
            this.m_sgUcc.Name = "m_sgUcc";
            this.m_sgUcc.RowHeight = 30;
            this.m_sgUcc.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.m_sgUcc.ScrollHeight = 0;
            this.m_sgUcc.ScrollVFullPage = true;
            this.m_sgUcc.SelectionVistaStyle = true;
            this.m_sgUcc.ShowToolTips = true;
            this.m_sgUcc.Size = new System.Drawing.Size(240, 287);
            this.m_sgUcc.TabIndex = 1;
            this.m_sgUcc.TouchScrollDirection = Resco.Controls.SmartGrid.TouchScrollDirection.Horizontal;
            this.m_sgUcc.TouchScrolling = true;
            // 
            // m_desc
            // 
            this.m_desc.HeaderText = "Descrição";
            this.m_desc.Name = "m_desc";
            this.m_desc.Width = 100;
            // 
            // m_campo
            // 
            this.m_campo.HeaderText = "Campo";
            this.m_campo.Name = "m_campo";
            // 
            // m_valor
            // 
            this.m_valor.HeaderText = "Valor";
            this.m_valor.Name = "m_valor";
            // 
            // txt_code
            // 
            this.txt_code.Location = new System.Drawing.Point(3, 4);
            this.txt_code.Name = "txt_code";
            this.txt_code.Size = new System.Drawing.Size(178, 21);
            this.txt_code.TabIndex = 0;
            // 
            // m_CMnu
            // 
            this.m_CMnu.MenuItems.Add(this.m_CMnu_Clear);
            this.m_CMnu.MenuItems.Add(this.m_CMnu_Sair);
            // 
            // m_CMnu_Clear
            // 
            this.m_CMnu_Clear.Text = "Limpar";
            this.m_CMnu_Clear.Click += new System.EventHandler(this.m_CMnu_Clear_Click);
            // 
            // m_CMnu_Sair
            // 
            this.m_CMnu_Sair.Text = "Sair";
            this.m_CMnu_Sair.Click += new System.EventHandler(this.m_CMnu_Sair_Click);
            // 
            // Form_Ean128Ucc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_panel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_Ean128Ucc";
            this.Text = "Form_Ean128Ucc";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.m_panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnRead)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
