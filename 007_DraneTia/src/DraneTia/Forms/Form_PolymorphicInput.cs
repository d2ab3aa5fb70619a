/*
 * A borderless dialog that asks for a single value: free text, numeric text, a date, or a choice
 * from a list of strings. The constructor picks the input item from TpPesquisa and inserts it at
 * the top of the DetailView, above a spacer item and the OK and Cancel links, then wires the two
 * links. OK stores the value in Result and sets DialogResult to OK; Cancel clears Result. The
 * on-screen keyboard is enabled while the dialog is active.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.DetailView;
using TI_PDA.Msg;
using pt.belsavia.mobile.lib.MBox;

namespace DraneTia.Forms
{
    public class Form_PolymorphicInput : NonFullscreenForm
    {
        private System.ComponentModel.IContainer components;
        private DetailView m_dv;
        private Item item1;
        private ItemLink m_BtnOK;
        private ItemLink m_BtnCancel;
        private SizeF m_AutoScaleFactor;
        private TpPesquisa m_TpPesquisa;
        private Item m_input;

        /// <summary>
        /// The type depends on TpPesquisa: a string for text or numeric, a DateTime for date, and
        /// the int selected index for combo. It is null after Cancel, and it is set only when OK is
        /// accepted.
        /// </summary>
        public object Result { get; private set; }

        public enum TpPesquisa { TP_PESQUISA_TEXTO, TP_PESQUISA_NUMER, TP_PESQUISA_COMBO, TP_PESQUISA_DATA };

        public Form_PolymorphicInput(Form owner, string title, TpPesquisa tp, params string [] cboBoxData)
        {
            InitializeComponent();

            m_TpPesquisa = tp;

            Owner = owner;

            Text = title;

            // This is the ratio of AutoScaleDimensions to 96. InitializeComponent sets both to 96,
            // so as shown the factor is 1 on each axis.
            m_AutoScaleFactor = new SizeF(AutoScaleDimensions.Width / 96F, AutoScaleDimensions.Height / 96F);

            SuspendLayout();

            // Each declared TpPesquisa value assigns m_input, and the shared settings after the
            // switch rely on that.
            switch (m_TpPesquisa)
            {
                case TpPesquisa.TP_PESQUISA_TEXTO:
                case TpPesquisa.TP_PESQUISA_NUMER:
                    m_input = new ItemTextBox();
                    if (m_TpPesquisa == TpPesquisa.TP_PESQUISA_NUMER)
                    {
                        ((ItemTextBox)m_input).CharacterCasing = ItemTextBoxCharacterCasing.Numeric;
                    }
                    break;
                case TpPesquisa.TP_PESQUISA_DATA:
                    m_input = new ItemDateTime();
                    ((ItemDateTime)m_input).DateTimeStyle = RescoDateTimePickerStyle.DateOnly;
                    ((ItemDateTime)m_input).Format = "yyyy-MM-dd";
                    ((ItemDateTime)m_input).DateTime = DateTime.Now;
                    break;
                case TpPesquisa.TP_PESQUISA_COMBO:
                    m_input = new ItemComboBox();
                    ((ItemComboBox)m_input).DropDownStyle = RescoComboBoxStyle.DropDownList;
                    ((ItemComboBox)m_input).StringData = cboBoxData;
                    ((ItemComboBox)m_input).SelectedIndex = cboBoxData.Length > 0 ? 0 : -1;
                    break;
            }

            m_input.Height = 20;
            m_input.ItemWidth = 200;
            m_input.LabelAlignment = HorizontalAlignment.Center;
            m_input.LabelFont = new Font("Tahoma", 8.25F, FontStyle.Bold);
            m_input.Name = "m_input";
            m_input.Style = RescoItemStyle.YesNo;

            // Index 0 places the input above item1 and the two buttons that InitializeComponent
            // added.
            m_dv.Items.Insert(0, m_input);

            ResumeLayout(false);

            if (m_TpPesquisa == TpPesquisa.TP_PESQUISA_DATA)
            {
                // The date picker needs a taller form, at 150 scaled pixels against the 90 used by
                // the other kinds.
                Height = (int)(m_AutoScaleFactor.Height * 150);

                // The spacer item1 takes up the leftover height. For example, if m_dv is 150 high
                // with 20-high buttons and item1, it becomes 150 - 60 - 20 = 70.
                item1.Height = m_dv.Height - 3 * m_BtnOK.Height - item1.Height;
            }

            m_BtnOK.Clicked += new ItemEventHandler(OnBtnOK);

            m_BtnCancel.Clicked += new ItemEventHandler(OnBtnCancel);

            m_input.SetFocus();
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // The input method is turned on while this dialog is active, and it is turned off
            // again in OnDeactivate.
            Form_Base.SipShowIM(IM.Enable);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            Form_Base.SipShowIM(IM.Disable);

            base.OnDeactivate(e);
        }

        private void OnBtnOK(object sender, ItemEventArgs e)
        {
            switch (m_TpPesquisa)
            {
                case TpPesquisa.TP_PESQUISA_TEXTO:
                case TpPesquisa.TP_PESQUISA_NUMER:
                    string value = ((ItemTextBox)m_input).Text;

                    // Empty text leaves the dialog open and Result unchanged.
                    if (String.IsNullOrEmpty(value))
                    {
                        return;
                    }

                    Result = value;
                    break;
                case TpPesquisa.TP_PESQUISA_DATA:
                    Result = ((ItemDateTime)m_input).DateTime;
                    break;
                case TpPesquisa.TP_PESQUISA_COMBO:
                    // With no selected item, OK does nothing, so the dialog stays open.
                    if (((ItemComboBox)m_input).SelectedIndex < 0)
                    {
                        return;
                    }
                    Result = ((ItemComboBox)m_input).SelectedIndex;
                    break;
            }

            // Setting DialogResult ends a ShowDialog call, after which the caller reads Result.
            DialogResult = DialogResult.OK;
        }

        private void OnBtnCancel(object sender, ItemEventArgs e)
        {
            Result = null;

            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            m_dv = new DetailView();
            item1 = new Item();
            m_BtnOK = new ItemLink();
            m_BtnCancel = new ItemLink();
            SuspendLayout();
            //
            // m_dv
            //
            m_dv.BackColor = SystemColors.Window;
            m_dv.Dock = DockStyle.Fill;
            m_dv.GradientBackColor = new GradientColor(Color.White, Color.Gainsboro, FillDirection.Vertical);
            m_dv.Items.Add(item1);
            m_dv.Items.Add(m_BtnOK);
            m_dv.Items.Add(m_BtnCancel);
            m_dv.Location = new Point(0, 0);
            m_dv.Name = "m_dv";
            m_dv.PagesLocation = RescoPagesLocation.Bottom;
            m_dv.Size = new Size(200, 90);
            m_dv.TabIndex = 0;
            m_dv.TabStop = false;
            m_dv.UseGradient = true;
            //
            // item1
            //
            item1.Height = 20;
            item1.ItemBorder = ItemBorder.None;
            item1.Name = "item1";
            //
            // m_BtnOK
            //
            m_BtnOK.ButtonLike = true;
            m_BtnOK.Height = 20;
            m_BtnOK.ItemWidth = 100;
            m_BtnOK.LabelWidth = 0;
            m_BtnOK.Name = "m_BtnOK";
            m_BtnOK.Text = "OK";
            m_BtnOK.TextAlign = HorizontalAlignment.Center;
            //
            // m_BtnCancel
            //
            m_BtnCancel.ButtonLike = true;
            m_BtnCancel.Height = 20;
            m_BtnCancel.ItemWidth = 100;
            m_BtnCancel.LabelWidth = 0;
            m_BtnCancel.Name = "m_BtnCancel";
            m_BtnCancel.NewLine = false;
            m_BtnCancel.Text = "Cancel";
            m_BtnCancel.TextAlign = HorizontalAlignment.Center;
            //
            // Form_PolymorphicInput
            //
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScroll = true;
            CenterFormOnScreen = true;
            ClientSize = new Size(200, 90);
            ControlBox = false;
            Controls.Add(m_dv);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Form_DynamicInput";
            Text = "DynamicForm:";
            ResumeLayout(false);
        }
    }
}
