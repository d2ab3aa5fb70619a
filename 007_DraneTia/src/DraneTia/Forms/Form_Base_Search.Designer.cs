namespace DraneTia.Forms
{
    partial class Form_Base_Search
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Base_Search));
            this.m_tb_Filter = new System.Windows.Forms.TextBox();
            this.m_btn_search = new Resco.Controls.OutlookControls.ImageButton();
            this.m_panel_search = new System.Windows.Forms.Panel();
            this.m_cmb_tpPesq = new System.Windows.Forms.ComboBox();
            this.m_picBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_btn_search)).BeginInit();
            this.m_panel_search.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_PnKB
            // 
            this.m_PnKB.Location = new System.Drawing.Point(0, 139);
            this.m_PnKB.Size = new System.Drawing.Size(240, 153);
            // 
            // m_tb_Filter
            // 
            this.m_tb_Filter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tb_Filter.BackColor = System.Drawing.Color.White;
            this.m_tb_Filter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_tb_Filter.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.m_tb_Filter.ForeColor = System.Drawing.Color.DarkGray;
            this.m_tb_Filter.Location = new System.Drawing.Point(20, 4);
            this.m_tb_Filter.Name = "m_tb_Filter";
            this.m_tb_Filter.Size = new System.Drawing.Size(134, 23);
            this.m_tb_Filter.TabIndex = 1;
            this.m_tb_Filter.Text = m_sentence;
            // 
            // m_btn_search
            // 
            this.m_btn_search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_search.AutoTransparent = false;
            this.m_btn_search.BackColor = System.Drawing.Color.Black;
            this.m_btn_search.BorderColor = System.Drawing.Color.Transparent;
            this.m_btn_search.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.Normal;
            this.m_btn_search.Checked = false;
            this.m_btn_search.ForeColor = System.Drawing.Color.Black;
            this.m_btn_search.GradientColors = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.Black, Resco.Controls.OutlookControls.FillDirection.Vertical);
            this.m_btn_search.GradientColorsPressed = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.Black, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.Vertical);
            this.m_btn_search.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_btn_search.ImageDefault")));
            this.m_btn_search.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_btn_search.ImagePressed")));
            this.m_btn_search.Location = new System.Drawing.Point(154, 2);
            this.m_btn_search.MaxStretchImageSize = new System.Drawing.Size(-1, -1);
            this.m_btn_search.Name = "m_btn_search";
            this.m_btn_search.Size = new System.Drawing.Size(24, 21);
            this.m_btn_search.StretchImage = true;
            this.m_btn_search.TabIndex = 21;
            this.m_btn_search.TextLocation = new System.Drawing.Point(-1, -1);
            this.m_btn_search.VistaButtonInflate = new System.Drawing.Size(-4, -4);
            // 
            // m_panel_search
            // 
            this.m_panel_search.BackColor = System.Drawing.Color.Black;
            this.m_panel_search.Controls.Add(this.m_btn_search);
            this.m_panel_search.Controls.Add(this.m_cmb_tpPesq);
            this.m_panel_search.Controls.Add(this.m_tb_Filter);
            this.m_panel_search.Controls.Add(this.m_picBox);
            this.m_panel_search.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_panel_search.Location = new System.Drawing.Point(0, 31);
            this.m_panel_search.Name = "m_panel_search";
            this.m_panel_search.Size = new System.Drawing.Size(240, 28);
            // 
            // m_cmb_tpPesq
            // 
            this.m_cmb_tpPesq.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmb_tpPesq.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.m_cmb_tpPesq.Location = new System.Drawing.Point(179, 3);
            this.m_cmb_tpPesq.Name = "m_cmb_tpPesq";
            this.m_cmb_tpPesq.Size = new System.Drawing.Size(60, 20);
            this.m_cmb_tpPesq.TabIndex = 3;
            // 
            // m_picBox
            // 
            this.m_picBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_picBox.BackColor = System.Drawing.Color.Black;
            this.m_picBox.Image = ((System.Drawing.Image)(resources.GetObject("m_picBox.Image")));
            this.m_picBox.Location = new System.Drawing.Point(0, 4);
            this.m_picBox.Name = "m_picBox";
            this.m_picBox.Size = new System.Drawing.Size(178, 21);
            // 
            // Form_Base_Search
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_panel_search);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_Base_Search";
            this.Text = "Form_Base_Search";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.m_tBarWinMenuTop, 0);
            this.Controls.SetChildIndex(this.m_panel_search, 0);
            this.Controls.SetChildIndex(this.m_tBarWinMenuBottom, 0);
            this.Controls.SetChildIndex(this.m_PnKB, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_btn_search)).EndInit();
            this.m_panel_search.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
