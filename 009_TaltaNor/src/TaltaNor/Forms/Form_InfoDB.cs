using System.Windows.Forms;
using Resco.Controls;
using Resco.Controls.CommonControls;
using Resco.Controls.DetailView;
using TI_PDA.SolmeRa.KeyBoard;
using TI_PDA.Util;
using TaltaNor.BD;

namespace TaltaNor.Forms
{
    /// <summary>
    /// Classe para visualizar a informação dos dados das tabelas 
    /// </summary>
    public partial class Form_InfoDB : Form
    {
        #region Atributos

        TI_PDA.SolmeRa.KeyBoard.SolmeRaKeyboard m_PnKeyboard;     // Handle para o painel do Teclado

        BDGest m_db;                    // BD
            
        #endregion
        /// <summary>
        /// Contrutor por defeito
        /// </summary>
        public Form_InfoDB(BDGest db)
        {
            // Mostra o icon da ampulheta, MODO ESPERA
            Cursor.Current = Cursors.WaitCursor;
            //Dá um tempo para que a janela se afirme
            Application.DoEvents();
            Application.DoEvents();
            InitializeComponent();

            m_db = db;
            
            Form_Inicial.EvtOrientationChanged += new EvtHandlerSimplyFuncion(Form_Inicial_EvtOrientationChanged);

            // Acerta a posição do botão de fecho!
            PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, Width);

            // Teclado
            m_PnKeyboard = new SolmeRaKeyboard(true, Width);

            // This must run after InitializeComponent, because it writes into the view items by
            // name.
            SetInfo();

            // Repoe o ícon do ponteiro do rato
            Cursor.Current = Cursors.Default;
        }

        #region Evento

        private int Form_Inicial_EvtOrientationChanged()
        {
            // Acerta a posição do botão de fecho!
            PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, Width);

            return 0;
        }

        /// <summary>
        /// Evento de fecho da janela
        /// </summary>
        private void Form_InfoDB_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The handler is on the static Form_Inicial event. It must be detached here, or the
            // closed form stays referenced and keeps receiving rotation calls. A new delegate
            // removes it because delegates compare by target and method.
            Form_Inicial.EvtOrientationChanged -= new EvtHandlerSimplyFuncion(Form_Inicial_EvtOrientationChanged);
        }

        /// <summary>
        /// Vai buscar info às tabelas
        /// </summary>
        private void SetInfo()
        {
            int num=0;

            num = m_db.CountRowsTblArt();
            // A count of -1 is shown as an empty field, not as "-1".
            m_dtV.Items["m_tB_Art"].Text = num == -1 ? "": num.ToString();

            num = 0;
            num = m_db.CountRowsTblUnL();
            m_dtV.Items["m_tB_UnL"].Text = num == -1  ? "": num.ToString();

            num = 0;
            // The collection and collection-detail counts are read only when the document count
            // succeeds; if it returns -1, those three fields keep their designer text, which is
            // empty.
            if ((num = m_db.CountRowsTblDocHdr()) != -1)
            {
                m_dtV.Items["m_tB_Doc"].Text = num.ToString();

                num=0;
                num = m_db.CountRowsTblRec();
                m_dtV.Items["m_tB_Rec"].Text = num == -1 ? "" : num.ToString();

                num = m_db.CountRowsTblRecDtEV();
                m_dtV.Items["m_tB_RecDtlh"].Text = num == -1 ? "" : num.ToString();
            }
        }


        /// <summary>
        /// Evento para detectar quando se selecciona o botão de "Fechar"
        /// </summary>
        private void m_tBarWinMenuTop_ItemEntered(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 when no item is selected, so the Items lookup is skipped.
            if (m_tBarWinMenuTop.SelectedIndex >= 0)
            {
                // Items are matched by their designer Name, such as "m_tbItem_Close", not by the
                // field name.
                if (m_tBarWinMenuTop.Items[m_tBarWinMenuTop.SelectedIndex].Name.Equals("m_tbItem_Close"))
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Evento do menu Inferior "ToolBar"
        /// </summary>
        private void m_tBarWinMenuBottom_ItemEntered(object sender, System.EventArgs e)
        {
            // Verifica se algum item foi selecionado
            if (m_tBarWinMenuBottom.SelectedIndex >= 0)
            {
                // Verifica o nome do item selecionado
                switch (m_tBarWinMenuBottom.Items[m_tBarWinMenuBottom.SelectedIndex].Name)
                {
                    case "m_tBarItem_KeyBoard":
                        if (IsKeyboardOn)
                            HideKeyboard();
                        else
                            ShowKeyboard();
                        break;
                    case "m_tBarItem_Back":
                        Close();
                        break;
                }
            }
        }

        #endregion


        #region Teclado

        private bool IsKeyboardOn
        {
            get { return m_isKeyBoardOn; }
        }
        private bool m_isKeyBoardOn = false;

        private void ShowKeyboard()
        {
            if (!m_isKeyBoardOn)
            {
                m_isKeyBoardOn = true;

                SuspendLayout();

                // Removing and re-adding in this order puts the keyboard panel between the view
                // and the bottom toolbar. Windows Forms docks the last-added controls first, so
                // the toolbars keep their edges and the view fills what is left.
                Controls.Remove(m_dtV);
                Controls.Remove(m_tBarWinMenuBottom);
                Controls.Remove(m_tBarWinMenuTop);
                Controls.Add(m_dtV);
                Controls.Add(m_PnKeyboard);
                Controls.Add(m_tBarWinMenuBottom);
                Controls.Add(m_tBarWinMenuTop);

                ResumeLayout(false);

                // Muda o icon para o botão do carro
                PDAKeyboard.ShowKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard");
            }
        }
        private void HideKeyboard()
        {
            if (m_isKeyBoardOn)
            {
                SuspendLayout();

                Controls.Remove(m_PnKeyboard);

                ResumeLayout(false);
                m_isKeyBoardOn = false;

                // Repõe o icon do teclado
                PDAKeyboard.HideKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard");

            }
        }

        #endregion
    }
}
