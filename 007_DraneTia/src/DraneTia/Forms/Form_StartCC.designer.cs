namespace DraneTia.Forms
{
    public class Form_StartCC : QUAVADEX.Forms.Form_Base
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DraneTia.Ctrl.CtrlStartCC m_CtrlListCC;

        private long m_aiCli = 0;
        /// <summary>
        /// Código do Cliente
        /// </summary>
        public long AiCli
        {
            get
            {
                return m_aiCli;
            }
            set
            {
                m_aiCli = value;
                m_CtrlListCC.AiCli = value;
            }
        }

        public Form_StartCC()
            : base("C.Correntes")
        {
            InitializeComponent();
            InitComponent();
        }

        private void InitComponent()
        {
            SetChildIndex(new System.Windows.Forms.Control[] 
            { 
                m_tBarWinMenuTop
                ,m_tBarWinMenuBottom
                ,m_PnKB
                ,m_CtrlListCC
            });
            HideTBarWinMenuBottomKBIcon();
            HideTBarWinMenuBottomLeftIcon();
        }

        protected override void Form_Base_Load(object sender, System.EventArgs e)
        {
            base.Form_Base_Load(sender, e);
            m_CtrlListCC.CreteDocSCCCorrente(false);
        }

        public void ReloadIcons()
        {
            m_CtrlListCC.CreteDocSCCCorrente(false);
        }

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

        #region Código gerado pelo Windows Form Designer

        /// <summary> 
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_CtrlListCC = new DraneTia.Ctrl.CtrlStartCC();
            this.SuspendLayout();
            // 
            // m_CtrlListCC
            // 
            this.m_CtrlListCC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_CtrlListCC.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlListCC.Name = "m_CtrlListCC";
            this.m_CtrlListCC.Size = new System.Drawing.Size(240, 294);
            this.m_CtrlListCC.TabIndex = 1;
            // 
            // Form_StartCC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.m_CtrlListCC);
            this.MinimizeBox = false;
            this.Name = "Form_StartCC";
            this.Text = "Form_StartCC";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
