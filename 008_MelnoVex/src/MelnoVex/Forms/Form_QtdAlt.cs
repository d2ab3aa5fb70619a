/*
 * Adds an increment to the quantity and the alternative quantity of one inventory record. The
 * constructor wires focus handlers, fills both boxes and focuses the quantity box. Enter there
 * moves to the alternative box, and Enter in the alternative box or the Confirm item runs
 * ConfirmButton. ConfirmButton parses both boxes, asks for confirmation with current+added totals,
 * range-checks the totals and, when they are valid, adds to the record, saves it with
 * Update_TBL_RecInv and closes. m_CurrentTxtBox remembers the last focused box so focus can be
 * restored after dialogs or exceptions.
 */
using System;
using System.Windows.Forms;
using TI_PDA.Util;
using TI_PDA.BD;
using TI_PDA.MsgBox;

namespace MelnoVex.Forms
{
    public partial class Form_QtdAlt : Form
    {
        #region Constructor

        /// <summary>
        /// The record passed in is changed in place, and only when a confirm passes validation.
        /// </summary>
        public Form_QtdAlt(FTBLRecInv itemRec, BD.BDGest db)
        {
            InitializeComponent();

            // These handlers keep m_CurrentTxtBox and the integer-part selection in step with
            // whichever box gets focus.
            m_tBox_Qtd.GotFocus += new Resco.Controls.DetailView.ItemEventHandler(m_tBox_Qtd_GotFocus);
            m_tBox_QtdAlt.GotFocus += new Resco.Controls.DetailView.ItemEventHandler(m_tBox_QtdAlt_GotFocus);

            m_tBox_Qtd.MaxLength = 10;
            m_tBox_QtdAlt.MaxLength = 10;

            m_db = db;

            m_itemRec = itemRec;

            PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width);
            
            // The numeric keyboard panel is built here but only enters the form's Controls in
            // ShowKeyboard.
            m_PnKeyboard = new TI_PDA.SolmeRa.KeyBoard.SolmeRaKeyboard(true, this.Width);
            m_PnKeyboard.ChangeToNumeric();

            m_tBox_Qtd.Text = m_TxtBoxDefaultValue;
            m_tBox_QtdAlt.Text = "0";
            // This overrides the MaxLength of 10 set above, so the alternative box accepts at most
            // 6 characters.
            m_tBox_QtdAlt.MaxLength = 6;

            m_tBox_Qtd.SetFocus();
            // Set explicitly so m_CurrentTxtBox is never null before the first GotFocus event.
            m_CurrentTxtBox = m_tBox_Qtd;
        }

        #endregion


        #region ToolBar Help Menu

        /// <summary>
        /// Toolbar Bottom Entered
        /// </summary>
        private void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // -1 means no item is selected; returning avoids indexing Items with -1.
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
            {
                return;
            }
            // Dispatch is by item Name, so the separator items and their positions do not matter.
            switch (m_tBarWinMenuBottom.Items[m_tBarWinMenuBottom.SelectedIndex].Name)
            {
                case "m_tBarItem_AddQtd":
                    this.ConfirmButton();
                    break;
                case "m_tBarItem_KeyBoard":
                    if (m_IsKeyBoardOn)
                    {
                        HideKeyboard();
                    }
                    else
                    {
                        ShowKeyboard();
                    }
                break;

                case "m_tBarItem_Cancel":
                    this.Close();
                    break;
            }
        }

        private void ConfirmButton()
        {
            // Both default to 0, so an empty box adds nothing.
            double qtd = 0;
            int qtdAlt = 0;
            string resultado = "";

            try
            {
                // Qtd is parsed as a double and QtdAlt with Convert.ToInt32, so a decimal in the
                // alternative box throws. After an exception, the value that failed and any value
                // not yet parsed stay 0, and the confirmation still follows.
                if (!string.IsNullOrEmpty(m_tBox_Qtd.Text))
                {
                    qtd = TI_PDA.Util.convert.ToDouble(m_tBox_Qtd.Text);
                }
                if (!string.IsNullOrEmpty(m_tBox_QtdAlt.Text))
                {
                    qtdAlt = Convert.ToInt32(m_tBox_QtdAlt.Text);
                }
            }
            catch
            {
                m_tBox_Qtd.SetFocus();
            }

            // Example: record Qtd 5 and typed 2.5 give "Qtd.: 5+(2.5)", and the question then
            // shows a total of 7.5.
            resultado += string.Format("Qtd.: {0}+({1})\n", m_itemRec.Qtd, qtd);
            resultado += string.Format("Qtd.Alt.: {0}+({1})\n\n", m_itemRec.QtdAlt, qtdAlt);

            string pergunta = string.Format("Qtd.Total: {0}\nQtd.Alt. Total: {1}\n\nConfirma?", m_itemRec.Qtd + qtd, m_itemRec.QtdAlt + qtdAlt);

            if (resultado == "")
            {
                ShowMsgBox.Show("Preencha valores a adicionar!");
            }
            else if (ShowMsgBox.ShowQuest(resultado + pergunta) == DialogResult.Yes)
            {
                string resultadoAdd = "";
                // The quantity total must be above 0 and at most 999999.999. The alternative total
                // may be 0 but not negative. Example: Qtd 1 plus -1 gives 0, which is rejected.
                if ((m_itemRec.Qtd + qtd) <= 0 || (m_itemRec.Qtd + qtd) > 999999.999)
                {
                    resultadoAdd += "Qtd inválida!Inserir novo valor?";
                }
                if ((m_itemRec.QtdAlt + qtdAlt) < 0 || (m_itemRec.QtdAlt + qtdAlt) > 999999.999)
                {
                    resultadoAdd += "\nQtdAlt inválida!Inserir novo valor?";
                }

                if (resultadoAdd != "")
                {
                    // Yes returns to the quantity box without saving. No asks about cancelling:
                    // Yes closes without saving, and No returns to the quantity box.
                    if (ShowMsgBox.ShowQuest(resultadoAdd) == DialogResult.Yes)
                    {
                        m_tBox_Qtd.SetFocus();
                        return;
                    }
                    else
                    {
                        if (ShowMsgBox.ShowQuest("Tem a certeza que pretende cancelar a insecção") == DialogResult.Yes)
                        {
                            this.Close();
                            return;
                        }
                        else
                        {
                            m_tBox_Qtd.SetFocus();
                            return;
                        }
                    }
                }
                else
                {
                    // Both increments are applied to the record in memory before it is written to
                    // the database.
                    m_itemRec.Qtd += qtd;
                    m_itemRec.QtdAlt += qtdAlt;

                    m_db.Update_TBL_RecInv(m_itemRec);
                    this.Close();
                }
            }
            
            // Reached when the first confirmation is declined, putting the cursor back in the box
            // the user last used.
            SetFocusOnLastSelectedTxtBox();
        }

        #endregion

        #region Keyboard

        /// <summary>
        /// Show Keyboard
        /// </summary>
        private void ShowKeyboard()
        {
            // The guard stops a second panel insertion if ShowKeyboard is called while the
            // keyboard is already shown.
            if (m_IsKeyBoardOn == false)
            {
                m_IsKeyBoardOn = true;
                this.SuspendLayout();
                // All controls are removed and re-added so the keyboard panel sits between the
                // detail view and the two toolbars in Controls order. SuspendLayout makes this a
                // single layout pass.
                this.Controls.Remove(m_dtV);
                this.Controls.Remove(m_tBarWinMenuTop);
                this.Controls.Remove(m_tBarWinMenuBottom);
                this.Controls.Add(m_dtV);
                this.Controls.Add(m_PnKeyboard);
                this.Controls.Add(m_tBarWinMenuTop);
                this.Controls.Add(m_tBarWinMenuBottom);
                this.ResumeLayout(false);
                PDAKeyboard.ShowKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard");
            }
        }
        /// <summary>
        /// Hide Keyboard
        /// </summary>
        private void HideKeyboard()
        {
            if (m_IsKeyBoardOn == true)
            {
                this.SuspendLayout();
                // Only the panel is removed; the other controls keep their order.
                this.Controls.Remove(m_PnKeyboard);
                this.ResumeLayout(false);
                m_IsKeyBoardOn = false;
                PDAKeyboard.HideKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard");
            }
        }

        private void SetFocusOnLastSelectedTxtBox()
        {
            m_CurrentTxtBox.SetFocus();
        }

        #endregion

        #region Events TxtBox

        private void m_tBox_Qtd_GotFocus(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            m_CurrentTxtBox = m_tBox_Qtd;
            SetSelectionStart(m_tBox_Qtd);
        }
        private void m_tBox_QtdAlt_GotFocus(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            m_CurrentTxtBox = m_tBox_QtdAlt;
            SetSelectionStart(m_tBox_QtdAlt);
        }

        #endregion

        #region Mask TxtBox

        private void m_dtV_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The selected item's name picks the mask: quantity uses MaskDecimal with 3,
                // matching the three decimals of "0.000", and the alternative box uses
                // MaskNegAndPosNumbers. A null SelectedItem throws and is caught below.
                switch (m_dtV.SelectedItem.Name)
                {
                    case "m_tBox_Qtd":
                        TI_PDA.TI_MaskedTextBox_Extention.TI_MaskedTxtBoxExt.MaskDecimal(m_tBox_Qtd, e, 3);
                        break;
                    case "m_tBox_QtdAlt":
                        TI_PDA.TI_MaskedTextBox_Extention.TI_MaskedTxtBoxExt.MaskNegAndPosNumbers(m_tBox_QtdAlt, e);
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                SetFocusOnLastSelectedTxtBox();
            }
        }
        
        #region KeyUp comandos
        
        private void m_dtV_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                switch (m_dtV.SelectedItem.Name)
                {
                    case "m_tBox_Qtd":
                        // Enter in quantity moves to the alternative box, and Enter in the
                        // alternative box confirms.
                        if (e.KeyCode == Keys.Enter)
                        {
                            m_tBox_QtdAlt.SetFocus();
                        }
                        break;
                    case "m_tBox_QtdAlt":
                        if (e.KeyCode == Keys.Enter)
                        {
                            this.ConfirmButton();
                        }
                        break;
                }
            }
            catch
            {
                SetFocusOnLastSelectedTxtBox();
            }
        }

        

        #endregion

        private void SetSelectionStart(Resco.Controls.DetailView.ItemTextBox tb)
        {
            tb.SelectionStart = 0;
            // Selects the integer part: "12.500" splits to "12", selecting 2 characters from 0;
            // text with no '.' is selected whole.
            tb.SelectionLength = tb.Text.Split('.')[0].Length;
        }

        #endregion
    }
}
