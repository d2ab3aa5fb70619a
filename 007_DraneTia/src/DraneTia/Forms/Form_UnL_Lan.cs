using System.Windows.Forms;

namespace DraneTia.Forms
{
    /// <summary>
    /// Quantidade de uma linha lida por unidade logística: o número de unidades vezes a quantidade
    /// por unidade (UnL_QtdL do artigo) passa a ser a quantidade da linha. Cancel quando se desiste.
    /// </summary>
    public class Form_UnL_Lan : QUAVADEX.Forms.NonFullscreenForm
    {
        private TBLDocLan.Record m_lan;
        private TBLArt.Record m_art;
        private NumericUpDown m_NrUnL;
        private Label m_LblQtd;

        public bool Cancel { get; private set; }

        public Form_UnL_Lan(TBLDocLan.Record lan, TBLArt.Record art)
        {
            m_lan = lan;
            m_art = art;
            Cancel = true;
            Text = "Unidade logística " + art.UnL_CodUnL;
            ClientSize = new System.Drawing.Size(220, 110);

            Label lbl = new Label() { Text = string.Format("Nº de unidades ({0} x {1}):", art.UnL_CodUnL, art.UnL_QtdL), Left = 8, Top = 8, Width = 204 };
            m_NrUnL = new NumericUpDown() { Left = 8, Top = 30, Width = 100, Minimum = 1, Maximum = 99999, Value = 1 };
            m_LblQtd = new Label() { Left = 116, Top = 32, Width = 96 };
            m_NrUnL.ValueChanged += delegate { ShowQtd(); };
            Button ok = new Button() { Text = "OK", Left = 8, Top = 70, Width = 95, DialogResult = DialogResult.OK };
            Button cancel = new Button() { Text = "Cancelar", Left = 117, Top = 70, Width = 95, DialogResult = DialogResult.Cancel };
            ok.Click += delegate { Apply(); };
            Controls.AddRange(new Control[] { lbl, m_NrUnL, m_LblQtd, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ShowQtd();
        }

        public decimal Qtd { get { return m_NrUnL.Value * m_art.UnL_QtdL; } }

        private void ShowQtd()
        {
            m_LblQtd.Text = "Qtd: " + Qtd.ToString();
        }

        /// <summary> Passa a quantidade para a linha </summary>
        public void Apply()
        {
            m_lan.Qtd = Qtd;
            Cancel = false;
        }
    }
}
