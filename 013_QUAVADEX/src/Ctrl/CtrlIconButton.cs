/*
 * Declares the click-handler delegate for AdvList buttons and the byte-backed set of button
 * templates.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QUAVADEX.Ctrl
{
    public delegate void OnButtonClick(object sender, AdvListButtonClickEventArgs e);

    /// <summary>
    /// Enumeration with the AdvList buttons templates
    /// </summary>
    public enum TemplateButton : byte
    {
        /// <summary>
        /// Implicit values run from 0 here to 9 for SendDoc.
        /// </summary>
        Edit,
        Send,
        Delete,
        Print,
        Sign,
        Pick,
        View,
        Detail,
        NewPickDoc,
        SendDoc
    }
}
