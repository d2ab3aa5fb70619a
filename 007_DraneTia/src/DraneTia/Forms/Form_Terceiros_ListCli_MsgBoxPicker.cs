/*
 * Modal picker that shows a list of numbered entries in a drop-down and returns the chosen key
 * through NrTbl. The public constructor chains to the private one for layout and button wiring,
 * then binds the list. OK stores the selected key and closes with OK; Cancel resets NrTbl to 0 and
 * closes with Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Resco.Controls.DetailView;
using pt.belsavia.mobile.lib.MBox;
using TI_PDA.BD.TBL;

namespace DraneTia.Forms {

    public partial class Form_Terceiros_ListCli_MsgBoxPicker : NonFullscreenForm {

        /// <summary>
        /// Number of table selected
        /// </summary>
        public Int16 NrTbl { get; private set; }

        public Form_Terceiros_ListCli_MsgBoxPicker(System.Windows.Forms.Form owner, string title, BindingList<KeyValuePair<Int16, string>> list)
            : this(owner, title) {
            // The height is scaled by the DPI factor; at 192 DPI the factor is 2, so 90 becomes
            // 180.
            Height = (int)(m_AutoScaleFactor.Height * 90);
            this.m_dviCbLista.DisplayMember = "Value";
            this.m_dviCbLista.ValueMember = "Key";
            this.m_dviCbLista.DataSource = list;
            // Preselects the first entry so OK has a value to return without the user touching the
            // list.
            this.m_dviCbLista.SelectedIndex = 0;
        }

        Form_Terceiros_ListCli_MsgBoxPicker(System.Windows.Forms.Form owner, string title) {
            InitializeComponent();

            this.Owner = owner;
            this.Text = title;

            // The factor is the form's auto-scale dimensions divided by the 96-DPI design base.
            m_AutoScaleFactor = new SizeF(this.AutoScaleDimensions.Width / 96.0f, this.AutoScaleDimensions.Height / 96.0f);
            this.Height = (int)(m_AutoScaleFactor.Height * 90);
            
            m_BtnOK.Clicked += new Resco.Controls.DetailView.ItemEventHandler(this.OnBtnOK);
            m_BtnCancel.Clicked += new Resco.Controls.DetailView.ItemEventHandler(this.OnBtnCancel);
        }

        void OnBtnOK(object sender, Resco.Controls.DetailView.ItemEventArgs e) {
            if (this.m_dviCbLista.SelectedIndex<0)
                return;
            // Value holds the selected pair's Key, since ValueMember is "Key".
            this.NrTbl = Convert.ToInt16(this.m_dviCbLista.Value);
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        void OnBtnCancel(object sender, Resco.Controls.DetailView.ItemEventArgs e) {
            NrTbl = 0;
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
