/*
 * Shows a modal input dialog and returns the user's answer as a string. Show builds a borderless
 * form with a top toolbar holding a title and OK and Close buttons, plus a detail view with one
 * input item whose kind is picked by TpInput. ConfigTB builds the toolbar and ConfigDv fills the
 * view, and both depend on state that Show sets first. The toolbar's ItemEntered handler stores
 * the answer in a shared static field and closes the form. ShowDialog then returns, and Show hands
 * that field back to the caller.
 */
namespace TI_PDA.InputMsg {
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using Resco.Controls.CommonControls;
    using Resco.Controls.DetailView;
    using TI_PDA.MsgBox;
    using TI_PDA.Resources;

    public static class ShowInputBox {
        private const int MAX_FORM_WIDTH = 195;
        private const int MAX_FORM_HEIGTH = 165;
        private const int MAX_TOOLBAR_HEIGTH = 29;

        /// <summary>
        /// Copied from Show's TpInput so that ConfigDv's switch casts ItemGeral to the same subtype
        /// Show created (0 text, 1 numeric, 2 combo, 3 date, 4 link).
        /// </summary>
        private static int m_TpInput;
        /// <summary>
        /// A spacer row with no label, placed above the question; it also takes focus when OK is
        /// pressed.
        /// </summary>
        private static Item m_BlankItem;

        /// <summary>
        /// The pressed button is found by the Name of the selected toolbar item. Close sets the
        /// answer to null; OK sets it to the item's Text.
        /// </summary>
        private static void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e) {
            if (m_tBarWinMenuTop.Items[m_tBarWinMenuTop.SelectedIndex].Name.Equals("m_tbItem_Close")) {
                m_Resposta = null;
                FormInput.Close();
            }
            if (m_tBarWinMenuTop.Items[m_tBarWinMenuTop.SelectedIndex].Name.Equals("m_tbItem_Ok")) {
                // Moves focus off ItemGeral to the spacer before ItemGeral.Text is read.
                m_BlankItem.SetFocus();
                m_Resposta = ItemGeral.Text;
                // An empty answer becomes null, so the caller gets the same value for a blank OK
                // as for Close.
                if (m_Resposta == "") {
                    m_Resposta = null;
                }
                FormInput.Close();
            }
        }

        private static void ConfigTB(string titulo) {
            m_tBarWinMenuTop = new ToolbarControl();
            m_tBarWinMenuTop.BackColor = Color.Black;
            m_tBarWinMenuTop.BorderStyle = BorderStyle.Fixed3D;
            m_tBarWinMenuTop.Dock = DockStyle.Top;
            m_tBarWinMenuTop.Height = MAX_TOOLBAR_HEIGTH;
            m_tBarWinMenuTop.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleRight;
            m_tBarWinMenuTop.Name = "m_tBarWinMenuTop";
            // Starts with no item selected.
            m_tBarWinMenuTop.SelectedIndex = -1;
            m_tBarWinMenuTop.TabIndex = 23;
            m_tBarWinMenuTop.ItemEntered += new EventHandler(m_tBarWinMenuTop_ItemEntered);

            ToolbarItem titleItem = new ToolbarItem();
            titleItem.BackColor = Color.Black;
            // The title fills whatever width the two button images leave. For example, with two
            // 29-pixel buttons it is 195 - 29 - 29 = 137.
            int titleWidth = MAX_FORM_WIDTH - MainResources.OkBtn.Width - MainResources.closeBtn.Width;
            titleItem.CustomSize = new Size(titleWidth, MAX_TOOLBAR_HEIGTH);
            // Disabled so the title cannot be selected, which keeps the handler's name checks
            // limited to the two buttons.
            titleItem.Enabled = false;
            titleItem.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            titleItem.ForeColor = Color.White;
            titleItem.ItemSizeType = ToolbarItemSizeType.ByCustomSize;
            titleItem.Name = "m_tbItem_Title";
            titleItem.Text = titulo;
            titleItem.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            m_tBarWinMenuTop.Items.Add(titleItem);

            ToolbarItem okItem = new ToolbarItem();
            okItem.BackColor = Color.Black;
            okItem.Enabled = true;
            okItem.ForeColor = Color.Transparent;
            okItem.ImageDefault = MainResources.OkBtn;
            okItem.ImagePressed = MainResources.OkBtnPress;
            okItem.Name = "m_tbItem_Ok";
            okItem.ToolbarItemBehavior = ToolbarItemBehaviorType.PushButton;
            m_tBarWinMenuTop.Items.Add(okItem);

            ToolbarItem closeItem = new ToolbarItem();
            closeItem.BackColor = Color.Black;
            closeItem.Enabled = true;
            closeItem.ForeColor = Color.Transparent;
            closeItem.ImageDefault = MainResources.closeBtn;
            closeItem.ImagePressed = MainResources.closeBtnPress;
            closeItem.Name = "m_tbItem_Close";
            closeItem.ToolbarItemBehavior = ToolbarItemBehaviorType.PushButton;
            m_tBarWinMenuTop.Items.Add(closeItem);

            panel.Controls.Add(m_tBarWinMenuTop);
        }

        /// <summary>
        /// ItemGeral must already exist, since each case casts it to the subtype Show created.
        /// ComboBoxPar is used only for combo input.
        /// </summary>
        private static void ConfigDv(string Pergunta, string DefaultResp, params string[] ComboBoxPar) {
            m_BlankItem = new Item();
            m_BlankItem.Height = 39;
            m_BlankItem.ItemBorder = ItemBorder.None;
            m_BlankItem.LabelWidth = 0;
            m_BlankItem.Name = "m_BlankItem";

            DetailViewBox1 = new Resco.Controls.DetailView.DetailView();
            DetailViewBox1.Dock = DockStyle.Fill;

            ItemGeral.Height = 26;
            ItemGeral.Label = Pergunta;
            ItemGeral.LabelAlignment = HorizontalAlignment.Center;
            ItemGeral.LabelFont = new Font("Tahoma", 10f, FontStyle.Regular);
            ItemGeral.Style = RescoItemStyle.LabelTop;

            switch (m_TpInput) {
            case 0:
                ItemGeral.Name = "itemTextBox1";
                ItemGeral.Text = DefaultResp;
                break;
            case 3:
                ItemDateTime dateItem = (ItemDateTime)ItemGeral;
                dateItem.CalendarTitleVistaStyle = true;
                dateItem.DateTimeStyle = RescoDateTimePickerStyle.Date;
                dateItem.Name = "DtTimePicker";
                dateItem.Format = "dd-MM-yyyy";
                // The default is read in pt-PT culture, so the day comes before the month. An
                // empty or null default uses the current date and time.
                dateItem.DateTime = string.IsNullOrEmpty(DefaultResp) ? DateTime.Now : DateTime.Parse(DefaultResp, new CultureInfo("pt-PT", true));
                break;
            case 2:
                ItemComboBox comboItem = (ItemComboBox)ItemGeral;
                comboItem.Name = "comboItem";
                // For combo input, DefaultResp is the index of the option to select, not its text.
                comboItem.StringData = ComboBoxPar;
                try {
                    // A value that cannot be converted to an int shows an error and falls back to
                    // the first option.
                    comboItem.SelectedIndex = Convert.ToInt32(DefaultResp);
                } catch (Exception) {
                    ShowMsgBox.ShowErr("Erro ao converter o parametro DefaultResposta!");
                    comboItem.SelectedIndex = 0;
                }
                break;
            case 4:
                ItemLink linkItem = (ItemLink)ItemGeral;
                linkItem.Name = "LinkItem";
                linkItem.Editable = true;
                linkItem.Text = DefaultResp;
                break;
            case 1:
                ItemNumeric numericItem = (ItemNumeric)ItemGeral;
                numericItem.Name = "NumericItem";
                numericItem.AllowNoneValue = false;
                numericItem.UpDownWidth = 16;
                try {
                    // Converted with the current culture. A value that cannot be converted shows
                    // an error and the numeric value becomes zero.
                    numericItem.NumericValue = Convert.ToDecimal(DefaultResp);
                } catch (Exception) {
                    ShowMsgBox.ShowErr("Erro ao converter o parametro DefaultResposta!");
                    numericItem.NumericValue = 0m;
                }
                break;
            }

            // Added in this order, so the spacer sits above the question.
            DetailViewBox1.Items.Add(m_BlankItem);
            DetailViewBox1.Items.Add(ItemGeral);
            panel.Controls.Add(DetailViewBox1);
        }

        private static void CenterForm() {
            Rectangle screen = Screen.PrimaryScreen.Bounds;
            // Uses integer division. For example, a 240x320 screen gives left (240 - 195) / 2 = 22
            // and top (320 - 165) / 2 = 77.
            int left = (screen.Width - MAX_FORM_WIDTH) / 2;
            int top = (screen.Height - MAX_FORM_HEIGTH) / 2;
            FormInput.Location = new Point(left, top);
        }

        /// <summary>
        /// Blocks until the user presses OK or Close. The result is null on Close or an empty
        /// answer, and otherwise the item's text.
        /// </summary>
        public static string Show(string strTit, int TpInput, string Pergunta, string DefaultResp, params string[] ComboOptions) {
            FormInput = new Form();
            FormInput.SuspendLayout();

            panel = new Panel();
            panel.Name = "m_KBpanel";
            panel.BackColor = Color.Black;
            panel.Dock = DockStyle.Fill;
            panel.BackColor = Color.LightGray;
            panel.AutoScroll = false;
            panel.ContextMenu = null;

            // Must be set before ConfigDv runs, because ConfigDv branches on this copy.
            m_TpInput = TpInput;
            switch (TpInput) {
            case 0:
                ItemGeral = new ItemTextBox();
                break;
            case 3:
                ItemGeral = new ItemDateTime();
                break;
            case 4:
                ItemGeral = new ItemLink();
                break;
            case 2:
                ItemGeral = new ItemComboBox();
                break;
            case 1:
                ItemGeral = new ItemNumeric();
                break;
            }

            // Runs after ItemGeral is created, because ConfigDv uses it. The toolbar is added to
            // the panel before the detail view.
            ConfigTB(strTit);
            ConfigDv(Pergunta, DefaultResp, ComboOptions);

            FormInput.AutoScaleMode = AutoScaleMode.Dpi;
            FormInput.AutoScroll = false;
            FormInput.BackColor = Color.White;
            FormInput.ClientSize = new Size(MAX_FORM_WIDTH, MAX_FORM_HEIGTH);
            FormInput.Controls.Add(panel);
            FormInput.ControlBox = false;
            FormInput.MinimizeBox = false;
            FormInput.Name = "Form_Input";
            FormInput.Text = "Input";
            FormInput.FormBorderStyle = FormBorderStyle.None;

            CenterForm();
            // The view was added after the toolbar. Bringing it to the front makes WinForms lay
            // out the Fill-docked view last, so it takes only the space below the Top-docked
            // toolbar.
            DetailViewBox1.BringToFront();
            FormInput.ResumeLayout(false);
            ItemGeral.SetFocus();
            // Returns once the toolbar handler calls Close.
            FormInput.ShowDialog();
            return m_Resposta;
        }

        /// <summary>
        /// Static fields are shared by every call, and each Show replaces the form, panel, toolbar,
        /// view and item.
        /// </summary>
        private static string m_Resposta = "";
        private static Item ItemGeral = null;
        private static Form FormInput = null;
        private static Panel panel = null;
        private static Resco.Controls.DetailView.DetailView DetailViewBox1 = null;
        private static ToolbarControl m_tBarWinMenuTop = null;
    }
}
