/*
 * Shows either a grid of documents or a label naming the third party, both filling the same area,
 * and reports the selection for the current mode. Init stores the third party, fills the label and
 * the grid, and resets to document mode. SetMode switches which of the two is visible.
 * GetSelectedRow returns the grid's marked documents or the stored third party, depending on the
 * mode.
 */
using System.Drawing;
using System.Windows.Forms;
using RALTAREL.BD;
using RALTAREL.BD.TBL;

namespace QUAVADEX.Ctrl
{
    /// <summary>
    /// Escolha do modo de conferência: por documento (encomendas pendentes, CtrlGridDocEnc) ou por terceiro.
    /// </summary>
    public class CtrlModoConferencia : UserControl
    {
        public enum ConfMode
        {
            Doc,
            Terc
        }

        private CtrlGridDocEnc m_grid;
        private Label m_lblTerc;
        private TerceiroRec m_terc;
        private ConfMode m_mode = ConfMode.Doc;

        public CtrlModoConferencia()
        {
            m_grid = new CtrlGridDocEnc();
            m_grid.Dock = DockStyle.Fill;
            m_lblTerc = new Label();
            m_lblTerc.Dock = DockStyle.Fill;
            m_lblTerc.TextAlign = ContentAlignment.MiddleCenter;
            m_lblTerc.Visible = false;
            this.Controls.Add(m_grid);
            this.Controls.Add(m_lblTerc);
        }

        public void Init(DBObj db, TpDocRec tpdoc, TerceiroRec terc)
        {
            m_terc = terc;
            // A null third party leaves only the prefix text.
            m_lblTerc.Text = "Conferência por terceiro: " + (terc != null ? terc.Nome : string.Empty);
            m_grid.Init(db, tpdoc, terc);
            // Each Init returns to document mode, even if third-party mode was set before.
            SetMode(ConfMode.Doc);
        }

        public ConfMode GetConfMode()
        {
            return m_mode;
        }

        public void SetMode(ConfMode mode)
        {
            m_mode = mode;
            // Exactly one of the grid and the label is visible for either mode.
            m_grid.Visible = (mode == ConfMode.Doc);
            m_lblTerc.Visible = (mode == ConfMode.Terc);
        }

        /// <summary>
        /// Por documento: a lista dos documentos marcados (null sem nenhum); por terceiro: o terceiro.
        /// </summary>
        public object GetSelectedRow()
        {
            if (m_mode == ConfMode.Doc)
                return m_grid.GetDocParaRegularizar();
            return m_terc;
        }

        /// <summary>
        /// Only the grid is hidden; the label and the mode stay as they were.
        /// </summary>
        public void Close()
        {
            m_grid.Visible = false;
        }
    }
}
