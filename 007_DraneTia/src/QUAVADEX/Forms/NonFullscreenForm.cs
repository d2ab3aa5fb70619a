using System.Windows.Forms;

namespace QUAVADEX.Forms
{
    /// <summary>
    /// Janela de diálogo que não ocupa o ecrã todo: centrada sobre a janela que a abre.
    /// </summary>
    public class NonFullscreenForm : Form
    {
        public NonFullscreenForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ControlBox = false;
        }
    }
}
