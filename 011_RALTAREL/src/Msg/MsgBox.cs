using System;
using System.Windows.Forms;

namespace RALTAREL.Msg
{
    /// <summary>
    /// Message boxes of the local server (PDAServerNET): error and yes/no question.
    /// </summary>
    public static class MsgBox
    {
        public static void Err(String txt)
        {
            MessageBox.Show(txt, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }

        public static bool YesAnswer(String txt)
        {
            return MessageBox.Show(txt, "Questão", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
        }
    }
}
