/*
 * Shows a modal message box: a text label above a row of buttons built from a caption-to-result
 * map, after a system sound chosen from MessageBeepType plays. The constructor is private, so
 * callers go through the Show overloads. The short overload supplies a single OK button. Both
 * build the form, show it modally over owner, dispose it and return the DialogResult of the button
 * pressed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace pt.belsavia.mobile.lib.MBox
{
    /// <summary>
    /// Message box centred on its owner; buttons are added in the order of the map given.
    /// </summary>
    public class MessageBoxForm : Form
    {
        public enum MessageBeepType
        {
            SystemAsterisk,
            SystemExclamation,
            SystemHand,
            SystemQuestion
        }

        private MessageBoxForm(Form owner, string txt, string caption, Dictionary<string, DialogResult> buttons)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            ClientSize = new Size(220, 140);

            FlowLayoutPanel pnl = new FlowLayoutPanel();
            pnl.Dock = DockStyle.Bottom;
            pnl.Height = 32;
            pnl.FlowDirection = FlowDirection.RightToLeft;
            Label lbl = new Label();
            lbl.Dock = DockStyle.Fill;
            lbl.Text = txt;
            Controls.Add(lbl);
            Controls.Add(pnl);

            List<Button> btns = new List<Button>();
            foreach (KeyValuePair<string, DialogResult> b in buttons)
            {
                Button btn = new Button();
                btn.Text = b.Key;
                btn.DialogResult = b.Value;
                // Inserting at the front reverses the map's enumeration order, and the
                // right-to-left panel reverses it again, so for a map A, B, C the buttons read A,
                // B, C from left to right.
                btns.Insert(0, btn);
            }
            pnl.Controls.AddRange(btns.ToArray());
            // The last list element is the map's first entry (A above), so Enter picks it; the map
            // must hold at least one entry for this index to exist.
            AcceptButton = btns[btns.Count - 1];
        }

        public static DialogResult Show(Form owner, string txt, string caption, MessageBeepType icon)
        {
            Dictionary<string, DialogResult> buttons = new Dictionary<string, DialogResult>();
            buttons.Add("OK", DialogResult.OK);
            return Show(owner, txt, caption, icon, buttons);
        }

        public static DialogResult Show(Form owner, string txt, string caption, MessageBeepType icon, Dictionary<string, DialogResult> buttons)
        {
            switch (icon)
            {
                case MessageBeepType.SystemAsterisk: SystemSounds.Asterisk.Play(); break;
                case MessageBeepType.SystemExclamation: SystemSounds.Exclamation.Play(); break;
                case MessageBeepType.SystemHand: SystemSounds.Hand.Play(); break;
                // SystemQuestion and any value not listed above play the question sound.
                default: SystemSounds.Question.Play(); break;
            }
            using (MessageBoxForm frm = new MessageBoxForm(owner, txt, caption, buttons))
                return frm.ShowDialog(owner);
        }
    }
}
