/*
 * Shows a maximized, borderless form filled by a shortcut-bar control, with a wait cursor held
 * while the designer layout, toolbar changes and the control's Init run.
 */
using System.Windows.Forms;

using QUAVADEX.Ctrl;

using RALTAREL.BD;

namespace QUAVADEX.Forms
{
    public partial class Form_Database : Form_Base
    {
        public Form_Database() : base("Gestão B.D.")
        {
            Cursor.Current = Cursors.WaitCursor;

            InitializeComponent();
            // Must follow InitializeComponent, which creates the m_CtrlSCutBarDatabase that this
            // method uses.
            InitComponent();

            m_CtrlSCutBarDatabase.Init(null);

            Cursor.Current = Cursors.Default;
        }

        private void InitComponent()
        {
            HideTBarWinMenuBottomKBIcon();
            HideTBarWinMenuBottomLeftIcon();

            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_CtrlSCutBarDatabase });
        }
    }
}
