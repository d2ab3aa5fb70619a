/*
 * Wraps the platform message box in one-line helpers that share a fixed caption and choose which
 * button is focused by default, and sets the default button labels used by MessageBoxEx. The
 * question helpers return the chosen result or reduce it to a yes/no boolean.
 */
using System.Windows.Forms;
using Resco.Controls.MessageBox;

namespace TI_PDA.Msg
{
    public static class MsgBox
    {
        /// <summary>
        /// Writes to the static DefaultButtonLabels table, so the label applies to every
        /// MessageBoxEx shown afterwards in the process.
        /// </summary>
        public static void SetDefaultButtonLabels(DialogResult button, string label)
        {
            MessageBoxEx.DefaultButtonLabels[button] = label;
        }

        /// <summary>
        /// Sets Portuguese labels for the seven DialogResult values listed, replacing any labels
        /// set earlier for them.
        /// </summary>
        public static void SetDefaultButtonLabelsPT()
        {
            MessageBoxEx.DefaultButtonLabels[DialogResult.Yes] = "Sim";
            MessageBoxEx.DefaultButtonLabels[DialogResult.No] = "Não";
            MessageBoxEx.DefaultButtonLabels[DialogResult.Abort] = "Abortar";
            MessageBoxEx.DefaultButtonLabels[DialogResult.Cancel] = "Cancelar";
            MessageBoxEx.DefaultButtonLabels[DialogResult.Ignore] = "Ignorar";
            MessageBoxEx.DefaultButtonLabels[DialogResult.Retry] = "Repetir";
            MessageBoxEx.DefaultButtonLabels[DialogResult.None] = "Nenhum";
        }

        #region Menssagens Comuns
        public static void Info(string txt)
        {
            MessageBox.Show(txt, "BELSAVIA", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }


        public static void Warning(string txt)
        {
            MessageBox.Show(txt, "BELSAVIA", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }


        public static void Err(string txt)
        {
            MessageBox.Show(txt, "BELSAVIA", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }


        /// <summary>
        /// Button2 makes No the default, so pressing Enter without choosing answers No.
        /// </summary>
        public static DialogResult YesNo(string txt)
        {
            return MessageBox.Show(txt, "BELSAVIA", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }


        /// <summary>
        /// True only when Yes is chosen; No or any other result gives false.
        /// </summary>
        public static bool YesAnswer(string txt)
        {
            return (MessageBox.Show(txt, "BELSAVIA", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes);
        }

        /// <summary>
        /// Same test as YesAnswer, but shown with a warning icon.
        /// </summary>
        public static bool YesAnswer_Critical(string txt)
        {
            return (MessageBox.Show(txt, "BELSAVIA", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes);
        }

        public static DialogResult YesNoCancel(string txt)
        {
            // Button3 makes Cancel the default answer.
            return MessageBox.Show(txt, "BELSAVIA", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
        }


        public static DialogResult RetryCancel(string txt)
        {
            // Button2 makes Cancel the default answer.
            return MessageBox.Show(txt, "BELSAVIA", MessageBoxButtons.RetryCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
        }
        #endregion
    }
}
