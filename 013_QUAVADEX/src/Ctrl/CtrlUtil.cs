using System.Drawing;
using Resco.Controls.CommonControls;
using Resco.Controls.DetailView;
using Resco.Controls.SmartGrid;
namespace QUAVADEX.Ctrl
{
    /// <summary>
    /// <para> CLASSE 05-12-2012 11:57 </para>
    /// </summary>
    public static class CtrlUtil
    {
        /// <summary>
        /// An empty message clears any text shown on the item.
        /// </summary>
        public static void ClearToolTipInfo(Item item)
        {
            SetToolTipInfo(item, string.Empty);
        }

        public static void SetToolTipInfo(Item item, string msg)
        {//06-09-2012 Em vez de utilizar o ToolTip para mostrar a informação do rec utiliza de utilizar o item
            SetErrorParam(item, msg, Color.Green);
        }

        public static void SetToolTipErr(Item item, string msg)
        {
            SetErrorParam(item, msg, Color.Red);
        }

        /// <summary>
        /// Shows msg as the item's error text with no background highlight, so the colour alone
        /// tells info from error.
        /// </summary>
        public static void SetErrorParam(Item item, string msg, Color itemErr)
        {
            item.ErrorColor = itemErr;
            item.ErrorBackground = ErrorBackground.None;
            item.ErrorMessage = msg;
        }


    }
}
