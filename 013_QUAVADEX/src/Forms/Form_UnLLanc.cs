/*
 * Dialog that enters a line's quantity as a count of logistic units. The label shows the unit code
 * and how much one unit holds. OK writes Qtd as units times QtdLogistica into the record and
 * closes with DialogResult.OK. Cancel closes without touching the record. For example, with
 * QtdLogistica 12 and 3 units, Qtd becomes 36.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RALTAREL.Docum;

namespace QUAVADEX.Forms
{
    /// <summary>
    /// Unidade logística do lançamento: o número de unidades dá a quantidade (unidades x QtdLogistica).
    /// </summary>
    public class Form_UnLLanc : Form_Base
    {
        private CLancamento m_lan;
        private Label m_lblUnL;
        private NumericUpDown m_nudUnidades;

        public Form_UnLLanc(CLancamento lan)
            : base("Unidade logística")
        {
            m_lan = lan;
            m_lblUnL = new Label();
            m_lblUnL.Location = new Point(4, 40);
            m_lblUnL.Size = new Size(232, 40);
            m_lblUnL.Text = string.Format("{0} ({1} por unidade)", lan.Record.CodUniLogistica, lan.Record.QtdLogistica);
            m_nudUnidades = new NumericUpDown();
            m_nudUnidades.Location = new Point(4, 84);
            m_nudUnidades.Size = new Size(100, 22);
            // The range is 0 to 99999 and starts at 1; setting Unidades outside that range throws
            // ArgumentOutOfRangeException.
            m_nudUnidades.Maximum = 99999;
            m_nudUnidades.Value = 1;
            this.Controls.Add(m_lblUnL);
            this.Controls.Add(m_nudUnidades);
            this.SetLeftBottomItem("m_OK", "OK");
            this.SetRightBottomItem("m_Cancel", "Cancelar");
            this.SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB });
        }

        public int Unidades
        {
            // With no decimal places set, the value is whole, so the cast loses nothing.
            get { return (int)m_nudUnidades.Value; }
            set { m_nudUnidades.Value = value; }
        }

        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A negative index means no item is selected, so nothing happens.
            if (this.m_tBarWinMenuBottom.SelectedIndex < 0)
                return;
            switch ((TBarBottom)this.m_tBarWinMenuBottom.SelectedIndex)
            {
                case TBarBottom.iLeft:
                    // Zero units gives a quantity of 0; the record changes only on this path.
                    m_lan.Record.Qtd = Unidades * m_lan.Record.QtdLogistica;
                    DialogResult = DialogResult.OK;
                    break;
                case TBarBottom.iRight:
                    DialogResult = DialogResult.Cancel;
                    break;
                default:
                    // Any other item falls back to the base form's handling.
                    base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                    break;
            }
        }
    }
}
