// Stand-in for the print library's setup dialogs: a list to pick from, OK and Cancel.
using System;
using System.Windows.Forms;

static class PortDialog
{
    /// <summary>Returns the index picked, or -1 when cancelled.</summary>
    public static int Pick(IntPtr owner, string caption, string[] names, int current)
    {
        using (Form frm = new Form())
        {
            ComboBox cb = new ComboBox();
            cb.DropDownStyle = ComboBoxStyle.DropDownList;
            cb.Items.AddRange(names);
            cb.SelectedIndex = current >= 0 && current < names.Length ? current : 0;
            cb.Dock = DockStyle.Top;
            Button ok = new Button(), cancel = new Button();
            ok.Text = "OK"; ok.DialogResult = DialogResult.OK; ok.Dock = DockStyle.Left;
            cancel.Text = "Cancelar"; cancel.DialogResult = DialogResult.Cancel; cancel.Dock = DockStyle.Right;
            frm.Text = caption;
            frm.ClientSize = new System.Drawing.Size(200, 60);
            frm.Controls.AddRange(new Control[] { cb, ok, cancel });
            frm.AcceptButton = ok;
            frm.CancelButton = cancel;
            Control parent = Control.FromHandle(owner);
            return frm.ShowDialog(parent) == DialogResult.OK ? cb.SelectedIndex : -1;
        }
    }
}
