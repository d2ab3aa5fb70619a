/*
 * Static helpers that show a message box with one fixed caption and a preset icon, button set and
 * default button, plus setters for the button captions kept in MessageBoxEx's shared
 * DefaultButtonLabels table.
 */
using System;
using System.Windows.Forms;
using Resco.Controls.MessageBox;

namespace RALTAREL.Msg
{
    /// <summary>
    /// Message boxes all titled "BelsaVia"; question boxes default to the last button, the safest
    /// answer.
    /// </summary>
    public static class MsgBox
    {
        /// <summary>
        /// Replaces the caption for one button kind; the table is static, so the change applies to
        /// every later dialog that reads it.
        /// </summary>
        public static void SetDefaultButtonLabels(DialogResult button, String label)
        {
            Resco.Controls.MessageBox.MessageBoxEx.DefaultButtonLabels[button] = label;
        }

        /// <summary>
        /// Fills Portuguese captions for seven button kinds, None included, in one call.
        /// </summary>
        public static void SetDefaultButtonLabelsPT()
        {
            Resco.Controls.MessageBox.MessageBoxEx.DefaultButtonLabels[DialogResult.Yes] = "Sim";
            Resco.Controls.MessageBox.MessageBoxEx.DefaultButtonLabels[DialogResult.No] = "Não";
            Resco.Controls.MessageBox.MessageBoxEx.DefaultButtonLabels[DialogResult.Abort] = "Abortar";
            Resco.Controls.MessageBox.MessageBoxEx.DefaultButtonLabels[DialogResult.Cancel] = "Cancelar";
            Resco.Controls.MessageBox.MessageBoxEx.DefaultButtonLabels[DialogResult.Ignore] = "Ignorar";
            Resco.Controls.MessageBox.MessageBoxEx.DefaultButtonLabels[DialogResult.Retry] = "Repetir";
            Resco.Controls.MessageBox.MessageBoxEx.DefaultButtonLabels[DialogResult.None] = "Nenhum";
        }

        /// <summary>
        /// Info, Warning and Err differ only in icon; each shows a single OK button.
        /// </summary>
        public static void Info(String txt)
        {
            MessageBox.Show(txt, "BelsaVia", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }
        public static void Warning(String txt)
        {
            MessageBox.Show(txt, "BelsaVia", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }
        public static void Err(String txt)
        {
            MessageBox.Show(txt, "BelsaVia", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// Returns the raw DialogResult for callers that branch on it rather than on a bool.
        /// </summary>
        public static DialogResult YesNo(String txt)
        {
            return MessageBox.Show(txt, "BelsaVia", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }
        /// <summary>
        /// True only for Yes; No or any other result gives false.
        /// </summary>
        public static bool YesAnswer(String txt)
        {
            return (MessageBox.Show(txt, "BelsaVia", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes);
        }
        /// <summary>
        /// Same as YesAnswer except for the warning icon in place of the question icon.
        /// </summary>
        public static bool YesAnswer_Critical(String txt)
        {
            return (MessageBox.Show(txt, "BelsaVia", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes);
        }
        /// <summary>
        /// Three-way answer with Cancel as the preselected button.
        /// </summary>
        public static DialogResult YesNoCancel(String txt)
        {
            return MessageBox.Show(txt, "BelsaVia", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
        }
        /// <summary>
        /// Uses the question icon and preselects Cancel.
        /// </summary>
        public static DialogResult RetryCancel(String txt)
        {
            return MessageBox.Show(txt, "BelsaVia", MessageBoxButtons.RetryCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }
    }
}
