using System;
using Resco.Controls.OutlookControls;

namespace DraneTia.Ctrl
{
    /// <summary>
    /// Extends the control to allow selecting none
    /// </summary>
    public class TIOutlookDateTimePicker : OutlookDateTimePicker
    {
        public TIOutlookDateTimePicker()
        {
        }

        /// <summary>
        /// Raises the none-selected event before setting IsNone, so handlers run while the previous
        /// value is still shown.
        /// </summary>
        public void SelectNone(EventArgs e)
        {
            base.OnNoneSelected(e);
            base.IsNone = true;
        }
    }
}
