/*
 * Shows a read-only screen of device details (name, OS name and version, IP, app version), filled
 * in once when the form loads. The constructor subscribes to the static Form_Inicial orientation
 * event so the top toolbar's close button is redrawn for the current width. Closing removes that
 * subscription, since the static event would otherwise keep a reference to the closed form. Both
 * toolbar handlers close the form when their close or back item is entered.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Resco.Controls.DetailView;
using System.ComponentModel;
using Resco.Controls.SmartGrid;


using RALTAREL.Util;
using TI_PDA.Util;

namespace TaltaNor.Forms
{
    public partial class Form_Aparelho : Form
    {
        public Form_Aparelho()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
            Form_Inicial.EvtOrientationChanged += Form_Inicial_EvtOrientationChanged;
            // Positions the close button for the starting width; the handler below repeats this
            // after each orientation change.
            PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width);
        }
        #region EVENTS
        /// <summary>
        /// Returns 0 only to match the event's int-returning delegate type.
        /// </summary>
        int Form_Inicial_EvtOrientationChanged()
    { PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width); return 0; }
        #endregion

        private void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            // Skips the -1 index (the designer's initial value) before indexing Items.
            if (m_tBarWinMenuTop.SelectedIndex >= 0)
            {
                if (m_tBarWinMenuTop.Items[m_tBarWinMenuTop.SelectedIndex].Name.Equals("m_tbItem_Close"))
                {
                    this.Close();
                }
            }
        }

        private void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuBottom.SelectedIndex < 0) { return; }

            switch (m_tBarWinMenuBottom.Items[m_tBarWinMenuBottom.SelectedIndex].Name)
            {
                case "m_tBarItem_Back":
                    this.Close();
                    
                    break;
                default:
                    break;
            }
        }

        private void Form_Aparelho_Load(object sender, EventArgs e)
        {
            m_dtView_lbl_DevName.Text = PDARegistry.GetDeviceName(true);
            m_dtView_lbl_OSName.Text = Device.OSName;
            m_dtView_lbl_OSVersion.Text = Device.OSVersion;
            m_dtView_lbl_IP.Text = Device.IP;
            // The DNS row is removed from the view before display and is never filled.
            m_dtViewDevInfo.Items.Remove(m_dtView_lbl_DNS);
            AppVersionCtrl Cltr = new AppVersionCtrl();
            Version Ver = Cltr.AppVersion;
            // Build is zero-padded to three digits, so version 2.1.7 shows as "2.1.007"; Revision
            // is not shown.
            m_dtView_lbl_AppVersion.Text = string.Format("{0}.{1}.{2}", Ver.Major, Ver.Minor, Ver.Build.ToString("000"));
        }

        private void Form_Aparelho_Closing(object sender, CancelEventArgs e)
        {
            // Must mirror the constructor's subscription.
            Form_Inicial.EvtOrientationChanged -= Form_Inicial_EvtOrientationChanged;
        }

    }
}
