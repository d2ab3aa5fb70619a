/*
 * Shows modal message dialogs through MessageBoxForm.Show, picking a system beep type by severity:
 * asterisk for info, exclamation for warnings and critical questions, hand for errors, and
 * question for the other prompts. Each prompting method builds a map from a localized button label
 * in Resource to the DialogResult that button yields, and returns whatever the form gives back.
 * ShowList and ShowText open separate list and text forms instead.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Util.Resource;


namespace pt.belsavia.mobile.lib.MBox
{
    public static class MsgBox
    {
        /// <summary>
        /// Info, Warning and Err differ only in beep type, and they call the Show overload that
        /// takes no button map.
        /// </summary>
        public static void Info(Form owner, string txt, string caption)
        {
            MessageBoxForm.Show(owner, txt, caption, MessageBoxForm.MessageBeepType.SystemAsterisk);
        }

        public static void Warning(Form owner, string txt, string caption)
        {
            MessageBoxForm.Show(owner, txt, caption, MessageBoxForm.MessageBeepType.SystemExclamation);
        }

        public static void Err(Form owner, string txt, string caption)
        {
            MessageBoxForm.Show(owner, txt, caption, MessageBoxForm.MessageBeepType.SystemHand);
        }

        /// <summary>
        /// This private core is shared by YesNo and YesAnswer_Critical, and the beep type is the
        /// only thing the callers vary.
        /// </summary>
        private static DialogResult YesNo(Form owner, string txt, string caption, MessageBoxForm.MessageBeepType icon)
        {
            // The keys are the displayed labels, so if Resource.Yes and Resource.No were the same
            // string, the second Add would throw ArgumentException.
            Dictionary<string, DialogResult> buttons = new Dictionary<string, DialogResult>();

            buttons.Add(Resource.Yes, DialogResult.Yes);
            buttons.Add(Resource.No, DialogResult.No);

            return MessageBoxForm.Show(owner, txt, caption, icon, buttons);
        }

        public static DialogResult YesNo(Form owner, string txt, string caption)
        {
            return YesNo(owner, txt, caption, MessageBoxForm.MessageBeepType.SystemQuestion);
        }

        /// <summary>
        /// This is true only for DialogResult.Yes, and both No and any other result the form
        /// returns give false.
        /// </summary>
        public static bool YesAnswer(Form owner, string txt, string caption)
        {
            return YesNo(owner, txt, caption) == DialogResult.Yes;
        }

        /// <summary>
        /// It makes the same Yes test as YesAnswer but uses the exclamation beep that Warning uses.
        /// </summary>
        public static bool YesAnswer_Critical(Form owner, string txt, string caption)
        {
            return YesNo(owner, txt, caption, MessageBoxForm.MessageBeepType.SystemExclamation) == DialogResult.Yes;
        }

        /// <summary>
        /// This adds a Cancel label mapped to DialogResult.Cancel, so callers get one of three
        /// mapped outcomes rather than two.
        /// </summary>
        public static DialogResult YesNoCancel(Form owner, string txt, string caption)
        {
            Dictionary<string, DialogResult> buttons = new Dictionary<string, DialogResult>();

            buttons.Add(Resource.Yes, DialogResult.Yes);
            buttons.Add(Resource.No, DialogResult.No);
            buttons.Add(Resource.Cancel, DialogResult.Cancel);

            return MessageBoxForm.Show(owner, txt, caption, MessageBoxForm.MessageBeepType.SystemQuestion, buttons);
        }

        /// <summary>
        /// Retry prompts keep the question beep rather than the error beep, and the result is Retry
        /// or Cancel as mapped here.
        /// </summary>
        public static DialogResult RetryCancel(Form owner, string txt, string caption)
        {
            Dictionary<string, DialogResult> buttons = new Dictionary<string, DialogResult>();

            buttons.Add(Resource.Retry, DialogResult.Retry);
            buttons.Add(Resource.Cancel, DialogResult.Cancel);

            return MessageBoxForm.Show(owner, txt, caption, MessageBoxForm.MessageBeepType.SystemQuestion, buttons);
        }


        /// <summary>
        /// Because of params, callers may pass the lines as separate arguments or as one array, and
        /// ShowDialog blocks until the list form closes.
        /// </summary>
        public static void ShowList(Form owner, string caption, params string[] list)
        {
            ListMessageBoxForm frm = new ListMessageBoxForm(owner, caption, list);
            frm.ShowDialog();
        }

        /// <summary>
        /// Like ShowList, this blocks in ShowDialog until the user closes the text form.
        /// </summary>
        public static void ShowText(Form owner, string caption, string text)
        {
            TextMessageBoxForm frm = new TextMessageBoxForm(owner, caption, text);
            frm.ShowDialog();
        }
    }
}
