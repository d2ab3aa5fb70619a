/*
 * Lets the user add stock to one inventory count record, entered as a number of complete packages
 * plus loose units. The constructor fills the display boxes from the package definition
 * (`FTBLArt_UnL`) and the count record (`FTBLRecInv`), then puts focus on the packages box. Enter
 * moves from packages to units, and Enter in units (or the confirm menu item) runs
 * `ConfirmButton`. `ConfirmButton` computes the new total and asks the user to confirm; if the
 * total is in range, it writes the record through `BDGest` and closes the form. The bottom menu
 * also cancels the form or docks and undocks a numeric keyboard panel, and `m_IsKeyBoardOn`
 * records whether that panel is currently shown.
 */
using System;
using System.Windows.Forms;
using TI_PDA.SolmeRa.KeyBoard;
using TI_PDA.Util;
using TI_PDA.MsgBox;
using TI_PDA.BD;


namespace MelnoVex.Forms
{
    public partial class Form_UnL : Form
    {
        /// <summary>
        /// Takes the package definition that supplies units per package, the count record whose
        /// `Qtd` is changed, and the database object used to save it.
        /// </summary>
        public Form_UnL(FTBLArt_UnL itemArtUnL,FTBLRecInv itemRec,BD.BDGest db)
        {
            InitializeComponent();

            /****************Register EVENTS********************/
            m_tBox_NrEmbCpl.GotFocus += new Resco.Controls.DetailView.ItemEventHandler(m_tBox_NrEmbCpl_GotFocus);
            m_tBox_NrUnid.GotFocus += new Resco.Controls.DetailView.ItemEventHandler(m_tBox_NrUnid_GotFocus);

            // Caps the typed length of each box: 6 characters for packages and 10 for units.
            m_tBox_NrEmbCpl.MaxLength = 6;
            m_tBox_NrUnid.MaxLength = 10;


            
            //Instance a new keyboard panel
            m_PnKeyboard = new SolmeRaKeyboard(true, base.Width);
            m_PnKeyboard.ChangeToNumeric();

            m_db = db;
            m_itemArtUnL = itemArtUnL;
            m_itemRec = itemRec;

            // Must run after the three fields above are assigned, because `SetInfo` reads
            // `m_itemArtUnL` and `m_itemRec`.
            SetInfo();
            
            m_PnKeyboard.ChangeToNumeric();
            m_tBox_NrEmbCpl.SetFocus();
            // Sets the tracked box directly, so it does not depend on the `GotFocus` handler
            // having run when a key handler's catch block later refocuses it.
            m_CurrentTxtBox = m_tBox_NrEmbCpl;
            m_tBox_NrEmbCpl.SetFocus();
        }

        private FTBLArt_UnL m_itemArtUnL;
        private FTBLRecInv m_itemRec;
        private BD.BDGest m_db;

        /// <summary>
        /// The input box that last had focus, kept by the two `GotFocus` handlers; the key handlers
        /// return focus here when their work throws.
        /// </summary>
        private Resco.Controls.DetailView.ItemTextBox m_CurrentTxtBox;
        private SolmeRaKeyboard m_PnKeyboard;
        /// <summary>
        /// True while `m_PnKeyboard` is in `Controls`; `ShowKeyboard` and `HideKeyboard` check it
        /// so the panel is never added or removed twice.
        /// </summary>
        private bool m_IsKeyBoardOn;

        #region SolmeRa_Methods




        private void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A negative index means no menu item is selected, so there is nothing to dispatch.
            if (m_tBarWinMenuBottom.SelectedIndex < 0) return;
            switch (m_tBarWinMenuBottom.Items[m_tBarWinMenuBottom.SelectedIndex].Name)
            {
                case "m_tBarItem_Cancel":
                    Close();
                    break;
                case "m_tBarItem_KeyBoard":
                    if (m_IsKeyBoardOn) HideKeyboard();
                    else ShowKeyboard();
                    break;
                
                case "m_tBarItem_AddQtd":
                    ConfirmButton();
                   
                    break;
            }
        }

        /// <summary>
        /// Parses both boxes, treating an empty box as 0, and adds them to the record's existing
        /// quantity. It shows a summary for confirmation, rejects totals outside (0, 999999.999],
        /// and otherwise saves and closes.
        /// </summary>
        private void ConfirmButton()
        {
            // Validações do input do user
            double qtdEmbCpl = 0;
            double qtdUnid = 0;
            double totUnid = 0;

            // If parsing fails, the confirmation stops and focus returns to the packages field.
            try
            {
                if (!string.IsNullOrEmpty(m_tBox_NrEmbCpl.Text))
                qtdEmbCpl = TI_PDA.Util.convert.ToDouble(m_tBox_NrEmbCpl.Text);
                if (!string.IsNullOrEmpty(m_tBox_NrUnid.Text))
                qtdUnid  = TI_PDA.Util.convert.ToDouble(m_tBox_NrUnid.Text);
            }
            catch
            {
                ShowMsgBox.Show("Valor inválido!");
                m_tBox_NrEmbCpl.SetFocus();
                return;
            }

            string strToAdd = "";
               
            strToAdd += string.Format("Embalagens Completas:{0}\n\n", m_tBox_NrEmbCpl.Text);
            strToAdd += string.Format("Número de unidades:{0}\n\n", qtdUnid);

            // With `Qtd` 10, `QtdL` 12, 2 packages and 3 units, the result is 10 + 12*2 + 3 = 37.
            totUnid = m_itemRec.Qtd + m_itemArtUnL.QtdL*qtdEmbCpl  + qtdUnid;
            string strTotal = string.Format("Total Unidades:{0}",totUnid);
           
            if (strToAdd == "")
            {
                ShowMsgBox.Show("Preencha valores a adicionar!");
            }
            else
            {
                if (ShowMsgBox.ShowQuest(strToAdd + strTotal) == System.Windows.Forms.DialogResult.Yes)
                {
                    // The record's existing quantity counts toward this check. With `Qtd` 0 and
                    // both boxes empty, the total is 0 and is refused, and the user is then asked
                    // whether to retry or cancel.
                    if (totUnid <= 0 || totUnid > 999999.999)
                    {
                        if (ShowMsgBox.ShowQuest("Qtd inválida!Inserir novo valor?") == System.Windows.Forms.DialogResult.Yes)
                        {
                            m_tBox_NrUnid.SetFocus();
                        }
                        else
                        {
                            if (ShowMsgBox.ShowQuest("Tem a certeza que pretende cancelar a insecção.") == System.Windows.Forms.DialogResult.Yes)
                            {
                                Close();
                            }
                            else
                            { 
                                m_tBox_NrUnid.SetFocus();
                            }
                        }
                    }
                    else
                    {
                        // The record object is changed in place before it is written. Nothing is
                        // saved on any path that ends with the in-range check failing.
                        m_itemRec.Qtd = totUnid;

                       m_db.Update_TBL_RecInv(m_itemRec);

                    
                       Close();
                    }
                
                }
            }
        }

        /// <summary>
        /// Removes both menu bars and adds them back after the keyboard panel. This puts them after
        /// the panel in the `Controls` collection, which fixes how they stack and dock around it.
        /// </summary>
        private void ShowKeyboard()
        {
            if (!m_IsKeyBoardOn)
            {
                m_IsKeyBoardOn = true;
                SuspendLayout();
                
                Controls.Remove(m_tBarWinMenuBottom);
                Controls.Remove(m_tBarWinMenuTop);
                Controls.Add(m_PnKeyboard);
                Controls.Add(m_tBarWinMenuBottom);
                Controls.Add(m_tBarWinMenuTop);
               
                ResumeLayout(false);
                PDAKeyboard.ShowKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard");                
            }
        }

        /// <summary>
        /// Only the keyboard panel is taken out; the menu bars keep their place.
        /// </summary>
        private void HideKeyboard()
        {
           
            if (m_IsKeyBoardOn)
            {
                SuspendLayout();
                Controls.Remove(m_PnKeyboard);
                ResumeLayout(false);
                m_IsKeyBoardOn = false;
                PDAKeyboard.HideKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard");
            }
        }

        #endregion

        /// <summary>
        /// `m_tBox_TotUnid` shows the record's quantity as it stands before anything is added.
        /// </summary>
        private void SetInfo()
        {
            m_tBox_UnL.Text = m_itemArtUnL.CodUnL;
            m_tBox_codP.Text = m_itemArtUnL.CodArt;
            m_tBox_EmbUnid.Text = m_itemArtUnL.QtdL.ToString();
            m_tBox_TotUnid.Text = m_itemRec.Qtd.ToString();
        }

        private void m_dtV_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Format input
            //Aceitar Só números
            try
            {
                // If no item is selected, `SelectedItem` is null and the switch throws. The catch
                // block then refocuses the tracked box.
                switch (m_dtV.SelectedItem.Name)
                {
                    case "m_tBox_NrEmbCpl":
                        TI_PDA.TI_MaskedTextBox_Extention.TI_MaskedTxtBoxExt.MaskNegAndPosNumbers(m_tBox_NrEmbCpl, e); ;
                        break;
                    case "m_tBox_NrUnid":
                        // The units box is filtered with `MaskDecimal` and an argument of 3, while
                        // the packages box uses a different helper.
                        TI_PDA.TI_MaskedTextBox_Extention.TI_MaskedTxtBoxExt.MaskDecimal(m_tBox_NrUnid, e, 3);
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
                    case "m_tBox_NrEmbCpl":
                        // Enter in the packages box moves focus to the units box, so both values
                        // can be entered without touching the screen.
                        if (e.KeyCode == Keys.Enter)
                        {
                            m_tBox_NrUnid.SetFocus();
                        }
                        break;
                    case "m_tBox_NrUnid":
                        if (e.KeyCode == Keys.Enter)
                        {
                            ConfirmButton();
                        }
                        break;
                }
            }
            catch
            {
                m_CurrentTxtBox.SetFocus();
            }
        }

        void m_tBox_NrEmbCpl_GotFocus(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            m_CurrentTxtBox = m_tBox_NrEmbCpl;
        }

        void m_tBox_NrUnid_GotFocus(object sender, Resco.Controls.DetailView.ItemEventArgs e)
        {
            m_CurrentTxtBox = m_tBox_NrUnid;
        }

        /// <summary>
        /// Puts "0" in the box and selects that single character, so the next key typed replaces
        /// it.
        /// </summary>
        private void InitTextBox(Resco.Controls.DetailView.ItemTextBox tb)
        {
            tb.Text = "0";
            tb.SelectionLength = 1;
            tb.SelectionStart = 0;
        }
    }
}
