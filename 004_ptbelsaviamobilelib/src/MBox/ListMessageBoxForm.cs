/*
 * Builds a dialog that lists the given strings one per row in a list box filling the form above a
 * docked OK button; that button, or Enter through AcceptButton, returns DialogResult.OK to
 * ShowDialog.
 */
using System.Windows.Forms;

namespace pt.belsavia.mobile.lib.MBox
{
    /// <summary>
    /// Shows a list of lines with an OK button.
    /// </summary>
    public class ListMessageBoxForm : Form
    {
        public ListMessageBoxForm(Form owner, string caption, string[] list)
        {
            Owner = owner;
            Text = caption;
            StartPosition = FormStartPosition.CenterParent;

            ListBox lst = new ListBox();
            lst.Dock = DockStyle.Fill;
            lst.Items.AddRange(list);
            Button btn = new Button();
            btn.Text = "OK";
            btn.Dock = DockStyle.Bottom;
            btn.DialogResult = DialogResult.OK;
            Controls.Add(lst);
            Controls.Add(btn);
            AcceptButton = btn;
        }
    }
}
