/*
 * Collects a quantity and an observation for one article and saves both through the database
 * object passed in. The constructor stores the article, the record and the database, focuses the
 * quantity box and puts the on-screen keyboard in numeric mode. Focus handlers switch the keyboard
 * between numeric and alphabetic input and track the active box, which the key handlers' catch
 * blocks use to restore focus. The Confirm item or Enter in the observation box runs
 * ConfirmButton, which validates, copies the values into the record and the article, inserts them
 * and closes the form.
 */
using System;
using System.Windows.Forms;
using Resco.Controls.DetailView;
using MelnoVex.BD;
using TI_PDA.BD;

namespace MelnoVex.Forms
{
    public partial class Form_QtdObsIrrArt : Form
    {
        //Components
        private TI_PDA.SolmeRa.KeyBoard.SolmeRaKeyboard m_PnKeyboard;
        /// <summary>
        /// Tracks whether the keyboard panel is in the form's controls, so ShowKeyboard and
        /// HideKeyboard each act only once per state change.
        /// </summary>
        private bool m_isKeyBoardOn;
        private MelnoVex.BD.BDGest m_db;
        private FTBLArt m_itemArt;
        private FTBLRecInv m_itemRec;

        //Textboxs
        private ItemTextBox m_CurrentTxtBox;

        public Form_QtdObsIrrArt(FTBLArt itemArt, FTBLRecInv itemRec, BDGest db)
        {
            InitializeComponent();

            //Subscribe TextBox Manager Events
            this.m_tBox_Qtd.GotFocus += new ItemEventHandler(m_tBox_Qtd_GotFocus);
            this.m_tBox_Obs.GotFocus += new ItemEventHandler(m_tBox_Obs_GotFocus);


            // Ten characters is exactly the length of the largest quantity ConfirmButton accepts,
            // "999999.999".
            m_tBox_Qtd.MaxLength = 10;

            m_db = db;
            m_itemArt = itemArt;
            m_itemRec = itemRec;

            //ToolBar Close Button
            TI_PDA.Util.PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width);

            //Keyboard
            m_PnKeyboard = new TI_PDA.SolmeRa.KeyBoard.SolmeRaKeyboard(false, this.Width);

            //TextBoxs
            this.m_tBox_Qtd.SetFocus();
            // Seeded here because GotFocus may not have fired yet when a catch block first needs a
            // box to refocus.
            m_CurrentTxtBox = this.m_tBox_Qtd;

            //Keyboard Numerico
            m_PnKeyboard.ChangeToNumeric();
        }



        /// <summary>
        /// Lets callers read the observation after the form closes, or prefill it before showing
        /// the form.
        /// </summary>
        public String Obs
        {
            get
            {
                return m_tBox_Obs.Text;
            }
            set
            {
                m_tBox_Obs.Text = value;
            }
        }

        #region Toolbars

        private void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuTop.SelectedIndex >= 0)
            {
                // Items are matched by their Name, set in the designer, rather than by index.
                switch (m_tBarWinMenuTop.Items[m_tBarWinMenuTop.SelectedIndex].Name)
                {
                    //Fechar Form
                    case "m_tbItem_Close":
                        this.Close();
                        break;
                }
            }
        }

        private void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;

            switch (m_tBarWinMenuBottom.Items[m_tBarWinMenuBottom.SelectedIndex].Name)
            {
                // Mostrar Teclado
                case "m_tBarItem_KeyBoard":
                    {
                        // The keyboard item toggles the panel; both methods also swap the item's
                        // icon.
                        if (m_isKeyBoardOn)
                            HideKeyboard();
                        else
                            ShowKeyboard();
                        break;
                    }

                //Fechar Form
                case "m_tBarItem_Cancel":
                    this.Close();
                    break;

                // Adicionar qtd e obs ao container
                case "m_tBarItem_AddQtd":
                    {
                        ConfirmButton();
                        break;
                    }
            }
        }

        private void ShowKeyboard()
        {
            if (!m_isKeyBoardOn)
            {
                m_isKeyBoardOn = true;

                // Removing and re-adding every control in this order places the keyboard between
                // the detail view and the two toolbars in the collection, which sets how the
                // docked controls share the form.
                this.SuspendLayout();
                this.Controls.Remove(this.m_dtV);
                this.Controls.Remove(this.m_tBarWinMenuBottom);
                this.Controls.Remove(this.m_tBarWinMenuTop);
                this.Controls.Add(this.m_dtV);
                this.Controls.Add(this.m_PnKeyboard);
                this.Controls.Add(this.m_tBarWinMenuBottom);
                this.Controls.Add(this.m_tBarWinMenuTop);
                this.ResumeLayout(false);
                TI_PDA.Util.PDAKeyboard.ShowKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard");
            }
        }

        private void HideKeyboard()
        {
            if (m_isKeyBoardOn)
            {
                this.SuspendLayout();
                this.Controls.Remove(m_PnKeyboard);
                this.ResumeLayout(false);
                m_isKeyBoardOn = false;
                TI_PDA.Util.PDAKeyboard.HideKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard");
            }
        }

        #endregion Toolbars

        #region Button's

        /// <summary>
        /// Valida valores antes de enviar para o container
        /// </summary>
        private void ConfirmButton()
        {
            // The -1 sentinel makes an empty box or a failed parse fall into the range check below
            // and be rejected.
            double _qtd = -1.0;

            try
            {
                //Validar quantidade
                if (!String.IsNullOrEmpty(m_tBox_Qtd.Text))
                    _qtd = TI_PDA.Util.convert.ToDouble(m_tBox_Qtd.Text);

            }
            catch
            {
                this.m_tBox_Qtd.SetFocus();
            }
            // Only values in (0, 999999.999] pass; for example "12.5" passes, while "0", "-3" or
            // unparsable text (still -1) show the message.
            if (_qtd <= 0 || _qtd > 999999.999)
            {
                TI_PDA.MsgBox.ShowMsgBox.Show("Qtd inválida!Insira novo valor");
                this.m_tBox_Qtd.SetFocus();
                return;
            }

            //Validar Obs
            if (String.IsNullOrEmpty(m_tBox_Obs.Text) || m_tBox_Obs.Text.Length == 0)
            {
                TI_PDA.MsgBox.ShowMsgBox.Show("Insira a descrição do artigo");
                m_tBox_Obs.SetFocus();
                return;
            }

            //Adicionar
            m_itemRec.Obs = m_tBox_Obs.Text.Trim(new char[] { '\r', '\n' });
            m_itemRec.Qtd = _qtd;
            
            //o desing da tblArtigos passa a ser a Obs preenchida, por ser artigo Desconheciido
            m_itemArt.Design = m_itemRec.Obs;

            // insere Artigo Desconhecido
            if (m_db.InsertIntoTblArt(m_itemArt) == 0)
            {
                //insere recolha
                m_itemRec.AI_Inv = m_db.InsertIntoTblInv(m_itemRec, false);
            }
            // The form closes after a valid confirm whatever the insert calls returned.
            this.Close();
        }

        #endregion Button's


        #region TextBox Manager
        private void m_tBox_Qtd_GotFocus(object sender, ItemEventArgs e)
        {
            m_PnKeyboard.ChangeToNumeric();
            // Selecting the integer part lets the next digits typed replace it.
            SetSelectionStart(m_tBox_Qtd);
            m_CurrentTxtBox = m_tBox_Qtd;
        }

        private void m_tBox_Obs_GotFocus(object sender, ItemEventArgs e)
        {
            m_PnKeyboard.ChangeToAlfabetic();
            m_CurrentTxtBox = m_tBox_Obs;
        }
        #endregion TextBox Manager

        private void m_dtV_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                switch (m_dtV.SelectedItem.Name)
                {
                    case "m_tBox_Qtd":
                        // Keys are filtered only while the quantity box is selected; the
                        // observation box relies on its designer MaxLength of 32.
                        TI_PDA.TI_MaskedTextBox_Extention.TI_MaskedTxtBoxExt.MaskDecimal(m_tBox_Qtd, e, 3);
                        break;
                }
            }
            catch
            {
                m_CurrentTxtBox.SetFocus();
            }
        }

        private void m_dtV_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                switch (m_dtV.SelectedItem.Name)
                {
                    case "m_tBox_Qtd":
                        if (e.KeyCode == Keys.Enter)
                        {
                            try
                            {
                                // Enter on a zero quantity keeps focus on the quantity box, and
                                // any other value moves focus to the observation box; text that
                                // fails to parse is ignored and focus stays put.
                                if (TI_PDA.Util.convert.ToDouble(m_tBox_Qtd.Text) == 0)
                                    m_tBox_Qtd.SetFocus();
                                else
                                    m_tBox_Obs.SetFocus();
                            }
                            catch
                            {                               
                            }
                        }
                            
                        break;

                    case "m_tBox_Obs":
                        // Enter in the observation box confirms at once, running the same
                        // validation as the toolbar button.
                        if (e.KeyCode == Keys.Enter)
                            this.ConfirmButton(); 
                    break;
                }
            }
            catch 
            {
                // Any failure while handling the key returns focus to the last box that received
                // focus.
                m_CurrentTxtBox.SetFocus();
            }
        }

        private void SetSelectionStart(Resco.Controls.DetailView.ItemTextBox tb)
        {
            tb.SelectionStart = 0;
            // For "12.500" the split gives "12", so characters 0 to 1 are selected; text without a
            // dot is selected in full.
            tb.SelectionLength = tb.Text.Split('.')[0].Length;
        }
        
    }
}
