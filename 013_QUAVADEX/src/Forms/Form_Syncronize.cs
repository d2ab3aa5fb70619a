/*
 * Shows a maximized, scrollable form with no control box, filled by a shortcut-bar control; the
 * constructor hides two bottom toolbar icons and calls the control's Init under a wait cursor.
 */
using System.Windows.Forms;

using QUAVADEX.Ctrl;

using RALTAREL.BD;

namespace QUAVADEX.Forms
{
    public partial class Form_Syncronize : Form_Base
    {
        public Form_Syncronize()
            : base("Sincronização de dados")
        {
            Cursor.Current = Cursors.WaitCursor;

            InitializeComponent();
            // InitializeComponent runs first because it creates m_CtrlSCutBarSyncronize, which
            // this method uses.
            InitComponent();

            m_CtrlSCutBarSyncronize.Init(null);

            Cursor.Current = Cursors.Default;
        }

        private void InitComponent()
        {
            HideTBarWinMenuBottomKBIcon();
            HideTBarWinMenuBottomLeftIcon();

            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_CtrlSCutBarSyncronize });
        }
    }
}
