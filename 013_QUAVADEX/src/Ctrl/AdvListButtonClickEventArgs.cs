/*
 * Carries the TemplateButton that was clicked, along with the cancel flag that CancelEventArgs
 * lets a handler set. The one-argument constructor chains to the two-argument one with cancel
 * false.
 */
using System.ComponentModel;

namespace QUAVADEX.Ctrl
{
    /// <summary>
    /// Classe AdvListButtonClickEventArgs. Usa-se para passar em OnButtonClicked
    /// </summary>
    public class AdvListButtonClickEventArgs : CancelEventArgs
    {

        public TemplateButton BtnClicked
        {
            get { return m_BtnClicked; }
            private set { m_BtnClicked = value; }
        }
        /// <summary>
        /// Both constructors overwrite the Pick default. The private setter keeps the button fixed
        /// after construction.
        /// </summary>
        private TemplateButton m_BtnClicked = TemplateButton.Pick;

        public AdvListButtonClickEventArgs(TemplateButton btnClicked, bool cancel)
            : base( cancel)
        {
            m_BtnClicked = btnClicked;
        }

        public AdvListButtonClickEventArgs(TemplateButton btnClicked):this(btnClicked,false)
        { 
        
        }


    }
}
