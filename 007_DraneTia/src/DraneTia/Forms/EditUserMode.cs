using System.Collections.Generic;
using Resco.Controls.DetailView;
using Resco.Controls.CommonControls;
using System.Windows.Forms;
using TI_PDA;

namespace DraneTia.Forms
{
    /// <summary>
    /// Defines if Must create USer or Editing view.
    /// </summary>
    public enum EditUserMode : short
    {
        /// <summary>
        /// AddNew is 0, so a default EditUserMode means adding a new record. Reordering members
        /// changes which mode the default selects.
        /// </summary>
        AddNew,         // Adding new Record
        List,           // Listing
        ViewDetail,     // Only view,  All fields Read Only, no save button
        ChangePwd,      // Mode Change Pwd, Disable All but pwd field
        ChangeUsrName,  // Change User Name
    }
}
