using System.Windows.Forms;

namespace QUAVADEX.Forms
{
    /// <summary>
    /// Janela de diálogo que não ocupa o ecrã todo; com CenterFormOnScreen fica ao centro do ecrã,
    /// senão sobre a janela que a abre.
    /// </summary>
    public class NonFullscreenForm : Form
    {
        /// <summary> Estados do painel de entrada (Form_Base.SipShowIM) </summary>
        public static class IM
        {
            public const int Disable = 0;
            public const int Enable = 1;
        }

        public NonFullscreenForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ControlBox = false;
        }

        public bool CenterFormOnScreen
        {
            get { return StartPosition == FormStartPosition.CenterScreen; }
            set { StartPosition = value ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent; }
        }
    }
}
