/*
 * Wraps System.Windows.Forms.MessageBox so that every dialog has the same fixed caption and the
 * first button as its default, and the dialogs differ only in their buttons and icon. The
 * information, error and warning variants show a single OK button and return nothing. The question
 * variant shows Yes and No and returns the user's choice. Each call is modal and blocks until the
 * user closes the dialog, and the class keeps no state.
 */
namespace TI_PDA.MsgBox {
    /// <summary>
    /// Mostra Message Boxes
    /// </summary>
    public static class ShowMsgBox {
        // ShowMessageBox Info
        public static void Show(string txt) {
            System.Windows.Forms.MessageBox.Show(txt, "BelsaVia",
                                 System.Windows.Forms.MessageBoxButtons.OK,
                                 System.Windows.Forms.MessageBoxIcon.Information,
                                 System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }
        // ShowMessageBox Error
        public static void ShowErr(string txt) {
            // Hand is the stop-sign icon used here for errors; otherwise the call matches Show.
            System.Windows.Forms.MessageBox.Show(txt, "BelsaVia",
                                 System.Windows.Forms.MessageBoxButtons.OK,
                                 System.Windows.Forms.MessageBoxIcon.Hand,
                                 System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }

        // ShowMessageBox Question
        public static System.Windows.Forms.DialogResult ShowQuest(string txt) {
            // Display a message box with specific buttons and information.
            return System.Windows.Forms.MessageBox.Show(txt, "BelsaVia",
                                System.Windows.Forms.MessageBoxButtons.YesNo,
                                System.Windows.Forms.MessageBoxIcon.Question,
                                System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }

        // ShowMessageBox Warning
        public static void Warning(string txt) {
            // Display a message box with specific buttons and information.
            System.Windows.Forms.MessageBox.Show(txt, "BelsaVia",
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Warning,
                                System.Windows.Forms.MessageBoxDefaultButton.Button1);
        }
    }
}
