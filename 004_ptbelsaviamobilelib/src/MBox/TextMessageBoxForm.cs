/*
 * Builds a dialog showing the given text in a read-only, multi-line text box with both scroll
 * bars, filling the form above a docked OK button that returns DialogResult.OK and answers Enter;
 * the constructor sets the owner, and the dialog is centred on it.
 */
using System.Windows.Forms;

namespace pt.belsavia.mobile.lib.MBox
{
    /// <summary>
    /// Shows a long text, read only and scrollable, with an OK button.
    /// </summary>
    public class TextMessageBoxForm : Form
    {
        public TextMessageBoxForm(Form owner, string caption, string text)
        {
            Owner = owner;
            Text = caption;
            StartPosition = FormStartPosition.CenterParent;

            TextBox txt = new TextBox();
            txt.Multiline = true;
            txt.ReadOnly = true;
            txt.ScrollBars = ScrollBars.Both;
            txt.Dock = DockStyle.Fill;
            txt.Text = text;
            Button btn = new Button();
            btn.Text = "OK";
            btn.Dock = DockStyle.Bottom;
            btn.DialogResult = DialogResult.OK;
            Controls.Add(txt);
            Controls.Add(btn);
            AcceptButton = btn;
        }
    }
}
