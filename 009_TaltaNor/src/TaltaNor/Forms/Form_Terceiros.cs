/*
 * Shows a searchable list of third parties (clients and suppliers) read from the local database,
 * and lets the user pick one. The constructor fills the search-type combo and chooses the row
 * template. Load opens the database, binds a DataView built from a query chosen by m_searchType,
 * creates the on-screen keyboard and only then selects the matching combo entry, whose change
 * handler needs that keyboard. m_searchType is the shared switch that drives the query, keyboard
 * layout, allowed keys, cell highlight and RowFilter. A click on the select button copies the
 * row's name and numbers into fields and closes the form, so the caller reads NomeTerc, NrTercCli,
 * NrTercFor and TercSelected afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using Resco.Controls.CommonControls;
using Resco.Controls.OutlookControls;

using TI_PDA;
using TI_PDA.MsgBox;
using TI_PDA.Util;
using TI_PDA.BD.Queries;
using TI_PDA.SolmeRa.KeyBoard;
using TI_PDA.TI_MaskedTextBox_Extention;

using TaltaNor.BD;


namespace TaltaNor.Forms
{
    /// <summary>
    /// Form responsável por consultar terceiros
    /// </summary>
    public class Form_Terceiros : Form
    {

        #region constructor

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="search"></param>
        /// <param name="searchType"></param>
        public Form_Terceiros(bool search, string searchType)
        {
            // Must run first, because the combo, list and templates used below are created here.
            InitializeComponent();

            // These strings are the exact keys that every switch in the form compares m_searchType
            // against, and they are also passed to the query builder, so changing the text of an
            // entry changes behaviour.
            this.m_cmb_tipoPesq.Items.Add("Clientes");
            this.m_cmb_tipoPesq.Items.Add("Forncec.");
            this.m_cmb_tipoPesq.Items.Add("NrClientes");
            this.m_cmb_tipoPesq.Items.Add("NrFornec.");
            this.m_cmb_tipoPesq.Items.Add("NIF");

        
            // Templates are 0 Normal, 1 Selected and 2 SelectPesq; only template 2 has the
            // ButtonCellSelect button, so picking a row by button is only possible when search is
            // false.
            this.m_advanceList.SelectedTemplateIndex = (search) ? 1 : 2;
            // Load selects the combo entry equal to this value, so it should match one of the item
            // strings added above.
            this.m_searchType = searchType;
        }


        #endregion // constructor


        #region private fields

        /// <summary>
        /// Pesquisa por default, esta frase corresponde ao texto que fica na textbox de pesquisa por default e que
        /// ajuda o utilizador a perceber o que fazer.
        /// </summary>
        const string m_sentence = "Escrever para procurar";

        /// <summary>
        /// Objecto responsável por aceder à BD
        /// </summary>
        BDGest m_db = new BDGest(PDARegistry.GetFullDBPath());

        /// <summary>
        /// Objecto responsável por manter uma copia dos dados carregados da BD
        /// </summary>
        DataView m_dv;

        /// <summary>
        /// Painel do teclado
        /// </summary>
        SolmeRaKeyboard m_PnKeyboard;

        /// <summary>
        /// Tipo de pesquisa pretendido
        /// </summary>
        string m_searchType;

        /// <summary>
        /// Nome do Terceiro selecionado
        /// </summary>
        string m_NomeTer = "";

        /// <summary>
        /// Numero de Cliente do Terceiro selecionado
        /// </summary>
        int m_nrTerCli = 0;

        /// <summary>
        /// Numero de Fornecedor do Terceiro selecionado
        /// </summary>
        int m_nrTerFor = 0;

        /// <summary>
        /// Variavel que guarda o estado do Teclado
        /// </summary>
        bool m_isKeyBoardOn = false;

        #endregion // private fields


        #region public properties

        /// <summary>
        /// Nome do Terceiro selecionado
        /// </summary>
        public string NomeTerc
        {
            // Stays empty until a row is chosen with the select button.
            get { return this.m_NomeTer; }
        }

        /// <summary>
        /// Numero de Cliente do Terceiro selecionado
        /// </summary>
        public int NrTercCli
        {
            // Stays 0 until a row is chosen with the select button, or if converting NrCli fails.
            get { return this.m_nrTerCli; }
        }

        /// <summary>
        /// Numero de Fornecedor do Terceiro selecionado
        /// </summary>
        public int NrTercFor
        {
            // Stays 0 until a row is chosen and both NrCli and NrFor convert.
            get { return this.m_nrTerFor; }
        }

        /// <summary>
        /// Indica se o utilizador pode alterar o tipo de pesquisa
        /// </summary>
        public bool SeachTypeEnabled
        {
            // Only enables or disables the combo; the current m_searchType is unaffected.
            get { return this.m_cmb_tipoPesq.Enabled; }
            set { this.m_cmb_tipoPesq.Enabled = value; }
        }

        /// <summary>
        /// Indica se foi selecionado um Terceiro
        /// </summary>
        public bool TercSelected
        {
            // True when the name and at least one of the numbers are set, so a partner that is
            // only a client or only a supplier counts as picked.
            get { return this.m_NomeTer != "" && (this.m_nrTerCli != 0 || this.m_nrTerFor != 0); }
        }

        /// <summary>
        /// Metodo que limita a pesquisa a fornecedores
        /// </summary>
        public void SearchTercOnlyByFornec()
        {
            // Leaves only "Forncec." and "NrFornec." in the combo. If called before Load with a
            // client or NIF search type, IndexOf in Load returns -1 and the combo shows no
            // selection while m_searchType keeps its value.
            this.m_cmb_tipoPesq.Items.Remove("Clientes");
            this.m_cmb_tipoPesq.Items.Remove("NrClientes");
            this.m_cmb_tipoPesq.Items.Remove("NIF");
        }

        #endregion // public properties


        #region events

        /// <summary>
        /// Evento de load da form Terceiros, que efetua a ligação à BD e atualiza a lista de terceiros
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_Terceiros_Load(object sender, EventArgs e)
        {
            // A non-zero return is treated as failure; the return stops Load before any data or
            // keyboard is built.
            if (m_db.OpenConnection() != 0)
            {
                ShowMsgBox.ShowErr("Erro ao conectar a BD!");
                CloseThisForm();
                return;
            }

            // Focusing the list keeps the filter box from getting focus now, since its GotFocus
            // handler calls ShowKeyboard, which works with m_PnKeyboard, built only further down.
            this.m_advanceList.Focus();

            // The query depends on m_searchType, so the initial list matches the type passed to
            // the constructor.
            if (!this.LoadDataView())
            {
                ShowMsgBox.ShowErr("Erro ao carregar a lista de Terceiros!");
                CloseThisForm();
                return;
            }

            // The keyboard starts numeric or alphabetic according to the initial type. It must
            // exist before the next line, whose index change runs ChangeKeyboadLayout.
            this.m_PnKeyboard = new SolmeRaKeyboard(SelectKeyboardLayout(m_searchType), base.Width);

            // If the type is found, the index change raises SelectedIndexChanged; old and new type
            // are then equal, so the handler does not reload the list.
            this.m_cmb_tipoPesq.SelectedIndex = this.m_cmb_tipoPesq.Items.IndexOf(this.m_searchType);
        }


        /// <summary>
        /// Evento invocado quando a form Terceiros é fechada, que desliga a BD
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_Terceiros_Closed(object sender, EventArgs e)
        {
            // CloseThisForm already closed the connection before calling Close, so on that path
            // CloseConnection runs a second time here.
            m_db.CloseConnection();
        }


        /// <summary>
        /// Evento que ocorre sempre que se muda o estado do combobox da pesquisa.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_cmb_tipoPesq_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous type is kept to decide below whether the loaded data must change.
            string m_searchType_Old = this.m_searchType;

            // The item is the same string added in the constructor, so m_searchType stays one of
            // those keys.
            this.m_searchType = this.m_cmb_tipoPesq.Items[this.m_cmb_tipoPesq.SelectedIndex].ToString();

            // Switches the keyboard only when the new type needs the other layout.
            ChangeKeyboadLayout();

            // Reads m_searchType, already updated above; clears text that is not a whole number
            // when the new type is numeric, e.g. "Silva" is cleared on switching to "NIF".
            CheckTextInTxtBoxFilter(this.m_searchType);
            // Example: "Clientes" to "NrClientes" counts as the same category, so the list,
            // highlight and row filter stay as they are until the next Search; "Clientes" to "NIF"
            // reloads.
            if (!CheckSearchTypeCategory(m_searchType_Old, this.m_searchType))
            {
                // The reload gives a fresh DataView without a RowFilter, so ApplyColor reapplies
                // the current filter text to it.
                LoadDataView();
                ApplyColor();
            }
        }


        /// <summary>
        /// Evento que ocorre quando se carrega no advanceList
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_advanceList_Click(object sender, EventArgs e)
        {
            // Taking focus from the filter box fires its LostFocus, which hides the keyboard and
            // restores the placeholder if the box is empty.
            this.m_advanceList.Focus();
        }


        /// <summary>
        /// Evento que ocorre sempre que o texto da textbox filtro muda.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_tbFilter_TextChanged(object sender, EventArgs e)
        {
            // Clearing the box drops the filter and highlight at once; any other text is only
            // applied by Search (Enter or the search button), e.g. typing "Sil" does not filter
            // yet.
            if (string.IsNullOrEmpty(this.m_tBoxFilter.Text))
            {
                this.ApplyColor();
            }

            // Moves the active row back to the first row on every edit.
            this.m_advanceList.ActiveRowIndex = 0;
        }


        /// <summary>
        /// Evento que, nas pesquisas numericas, aceita apenas numeros na textbox filtro
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_tbFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Name searches accept any key; the three numeric types drop characters rejected by
            // OnlyNumber by marking the key handled.
            switch (this.m_searchType)
            {
                case "NIF":
                case "NrClientes":
                case "NrFornec.":
                    if (!TI_MaskedTxtBoxExt.OnlyNumber(e.KeyChar))
                        e.Handled = true;
                    break;
            }
        }


        /// <summary>
        /// Evento que é disparado sempre que se clica na textbox de pesquisa sem letras.
        /// Efetua a ultima atualizacao antes de clicar na textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_tbFilter_GotFocus(object sender, EventArgs e)
        {
            // Removing the placeholder sets Text to empty, which fires TextChanged, and through
            // ApplyColor the row filter is cleared.
            if (this.m_tBoxFilter.Text.Equals(m_sentence))
            {
                this.m_tBoxFilter.Text = "";
                this.m_tBoxFilter.ForeColor = System.Drawing.Color.Black;
            }

            // ShowKeyboard also checks the flag, so this test only avoids an extra call.
            if (!this.IsKeyboardOn)
            {
                this.ShowKeyboard();
            }
        }


        /// <summary>
        /// Evento que ocorre sempre que a tbFilter perde o foco.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_tbFilter_LostFocus(object sender, EventArgs e)
        {
            // The restored placeholder fires TextChanged, but a non-empty text does not reapply
            // the filter, so any filter set by Search stays in place.
            if (string.IsNullOrEmpty(this.m_tBoxFilter.Text))
            {
                this.m_tBoxFilter.Text = m_sentence;
                this.m_tBoxFilter.ForeColor = System.Drawing.Color.Gray;
            }

            // HideKeyboard does nothing if the keyboard is already hidden.
            this.HideKeyboard();
        }


        /// <summary>
        /// Evento que ocorre sempre que se clica no botão pesquisar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_btn_search_Click(object sender, EventArgs e)
        {
            // The button and the Enter key run the same search.
            Search();
        }



        /// <summary>
        /// Evento responsável por mover a barra na advanceList e efetuar pesquisas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_tbFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter searches and returns, so it never reaches Move.
            if (e.KeyCode == Keys.Enter)
            {
                Search();
                return;
            }

            // Up and Down typed in the filter box move the list's active row instead.
            this.Move(e);
        }


        /// <summary>
        /// Evento responsável por mover a barra na advanceList
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_advanceList_KeyDown(object sender, KeyEventArgs e)
        {
            // The list uses the same wrap-around movement as the filter box.
            Move(e);
        }


        /// <summary>
        /// Evento responsável por detetar cliques no botao select da advanceList e fechar a forma
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_advanceList_ButtonClick(object sender, CellEventArgs e)
        {
            // Only template 2 (SelectPesq) holds a cell with this name, so other cells and
            // templates are ignored.
            if (e.Cell.Name.Equals("ButtonCellSelect"))
            {
                // The name is stored before the conversions, so it is kept even if they fail.
                this.m_NomeTer = e.DataRow["Nome"].ToString();
                try
                {
                    // Convert.ToInt32 throws on DBNull or non-numeric values; if NrCli fails,
                    // NrFor is not read and keeps its previous value.
                    this.m_nrTerCli = Convert.ToInt32(e.DataRow["NrCli"]);
                    this.m_nrTerFor = Convert.ToInt32(e.DataRow["NrFor"]);
                }
                catch (Exception ex)
                {
                    ShowMsgBox.ShowErr(ex.Message);
                }
                // The form closes whether or not conversion succeeded; TercSelected tells the
                // caller whether the result is usable.
                CloseThisForm();
            }
        }


        /// <summary>
        /// Evento invocado quando se usa o botão fechar da barra de topo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no item is selected (the designer starts it at -1), so
            // indexing would fail.
            if (m_tBarWinMenuTop.SelectedIndex < 0)
                return;

            // Items are matched by Name, so the title item does nothing when entered.
            if (m_tBarWinMenuTop.Items[m_tBarWinMenuTop.SelectedIndex].Name.Equals("m_tbItem_Close"))
            {
                this.CloseThisForm();
            }
        }


        /// <summary>
        /// Evento invocado quando se usam os botões teclado e voltar da barra inferior
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // Same guard as the top bar: nothing selected means there is nothing to act on.
            if (this.m_tBarWinMenuBottom.SelectedIndex < 0)
                return;

            // The separator item has no case and is ignored.
            switch (this.m_tBarWinMenuBottom.Items[this.m_tBarWinMenuBottom.SelectedIndex].Name)
            {
                case "m_tBarItem_KeyBoard":
                    if (this.m_isKeyBoardOn)
                        HideKeyboard();
                    else
                        ShowKeyboard();
                    break;
                case "m_tBarItem_Back":
                    CloseThisForm();
                    break;
            }
        }

        #endregion // events


        #region private methods

        /// <summary>
        /// Metodo que carrega o advanceList com os dados da BD
        /// </summary>
        private bool LoadDataView()
        {
            // gets DataView
            System.Data.DataTable dt = this.m_db.LoadDataFromDB(SELECT_Queries.GetTBL_TercEV(this.m_searchType), "TB_TERCEIROS");

            // A new DataView starts with no RowFilter, so any filter from before a reload is
            // discarded.
            this.m_dv = new DataView(dt);
            if (m_dv == null) return false;

            // Rebinding replaces the rows the list shows; the active row is then put back at the
            // first row.
            m_advanceList.DataSource = m_dv;
            m_advanceList.ActiveRowIndex = 0;

            return true;
        }


        /// <summary>
        /// Metodo onde se altera o texto selecionado de uma texcell para a tbFilter
        /// </summary>
        /// <param name="template"></param>
        /// <param name="textCellName"></param>
        /// <param name="value"></param>
        private void SetTemplateSelection(int template, string textCellName, string value)
        {
            ((TextCell)this.m_advanceList.Templates[template].CellTemplates[textCellName]).SelectedText = value;
        }


        /// <summary>
        /// Metodo onde se limpa o texto de uma celula
        /// </summary>
        /// <param name="template"></param>
        /// <param name="textCellName"></param>
        private void ClearTemplateSelection(int template, string textCellName)
        {
            ((TextCell)this.m_advanceList.Templates[template].CellTemplates[textCellName]).SelectedText = "";
        }


        /// <summary>
        /// Metodo que dependendo do searchType pinta apenas os campos correspondentes à pesquisa
        /// e aplica o filtro à lista
        /// </summary>
        private void ApplyColor()
        {
            // First writes the filter text into SelectedText of the cell for the searched column
            // and blanks the others; only templates 0 and 1 are touched, and template 0 has only
            // the name cell.
            switch (this.m_searchType)
            {
                case "Clientes":
                case "Forncec.":
                    SetTemplateSelection(0, "TextCellNome", this.m_tBoxFilter.Text);
                    SetTemplateSelection(1, "TextCellNome", this.m_tBoxFilter.Text);
                    ClearTemplateSelection(1, "TextCellNrCli");
                    ClearTemplateSelection(1, "TextCellNrFor");
                    ClearTemplateSelection(1, "TextCellNrIdFisc");
                    break;
                case "NrClientes":
                    ClearTemplateSelection(0, "TextCellNome");
                    ClearTemplateSelection(1, "TextCellNome");
                    SetTemplateSelection(1, "TextCellNrCli", this.m_tBoxFilter.Text);
                    ClearTemplateSelection(1, "TextCellNrFor");
                    ClearTemplateSelection(1, "TextCellNrIdFisc");
                    break;
                case "NrFornec.":
                    ClearTemplateSelection(0, "TextCellNome");
                    ClearTemplateSelection(1, "TextCellNome");
                    ClearTemplateSelection(1, "TextCellNrCli");
                    SetTemplateSelection(1, "TextCellNrFor", this.m_tBoxFilter.Text);
                    ClearTemplateSelection(1, "TextCellNrIdFisc");
                    break;
                case "NIF":
                    ClearTemplateSelection(0, "TextCellNome");
                    ClearTemplateSelection(1, "TextCellNome");
                    ClearTemplateSelection(1, "TextCellNrCli");
                    ClearTemplateSelection(1, "TextCellNrFor");
                    SetTemplateSelection(1, "TextCellNrIdFisc", this.m_tBoxFilter.Text);
                    break;
                // An unknown search type leaves the cells and the row filter untouched.
                default:
                    return;
            }

            // Three outcomes: empty text clears the filter, placeholder text leaves the filter as
            // it is, any other text builds a filter for the current type.
            if (!this.m_tBoxFilter.Text.Equals(""))
            {
                if (!this.m_tBoxFilter.Text.Equals(m_sentence))
                {
                    switch (this.m_searchType)
                    {
                        case "Clientes":
                        case "Forncec.":
                            // Name search matches anywhere in Nome; e.g. "O'Neil*" becomes Nome
                            // LIKE '*O''Neil[*]*'.
                            this.m_dv.RowFilter = "Nome LIKE '*" + EscapeLikeValue(this.m_tBoxFilter.Text) + "*'";
                            break;
                        case "NrClientes":
                            // Number searches are exact matches, not partial: "12" gives NrCli =
                            // '12' and does not match 123.
                            this.m_dv.RowFilter = "NrCli = '" + EscapeFilterValue(this.m_tBoxFilter.Text) + "'";
                            break;
                        case "NrFornec.":
                            this.m_dv.RowFilter = "NrFor = '" + EscapeFilterValue(this.m_tBoxFilter.Text) + "'";
                            break;
                        case "NIF":
                            // NIF, unlike the other numbers, matches anywhere in NrIdFisc, e.g.
                            // "501" finds any NIF containing 501.
                            this.m_dv.RowFilter = "NrIdFisc LIKE '*" + EscapeLikeValue(this.m_tBoxFilter.Text) + "*'";
                            break;
                    }
                }
            }
            else
            {
                // Empty text shows every loaded row again.
                this.m_dv.RowFilter = "";
            }

            // After any filter change the first visible row becomes active.
            this.m_advanceList.ActiveRowIndex = 0;
        }


        /// <summary>
        /// Metodo que prepara um valor de texto para uma comparação no filtro
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            // Doubling each quote keeps the value inside the quoted literal of the filter
            // expression, e.g. "O'Brien" becomes "O''Brien".
            return value.Replace("'", "''");
        }


        /// <summary>
        /// Metodo que prepara um valor de texto para uma pesquisa LIKE no filtro
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            // Builds the value used between the * wildcards of a LIKE filter, one character at a
            // time.
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                // Wrapping * % [ ] in brackets makes LIKE match them as plain characters, e.g.
                // "50%" becomes "50[%]"; quotes are doubled as in EscapeFilterValue.
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                    sb.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    sb.Append("''");
                else
                    sb.Append(ch);
            }
            // Other characters, including spaces and accents, are copied unchanged.
            return sb.ToString();
        }


        /// <summary>
        /// Metodo que executa a pesquisa por filter
        /// </summary>
        private void Search()
        {
            // ApplyColor both updates the highlight and sets the row filter for the current text
            // and type.
            ApplyColor();
            // ApplyColor has already set this, except when the search type is unknown and it
            // returned early.
            this.m_advanceList.ActiveRowIndex = 0;
        }


        /// <summary>
        /// Metodo que verifica se existem apenas numeros na textbox filtro com a nova searchtype em numerica
        /// </summary>
        private void CheckTextInTxtBoxFilter(string searchType)
        {
            // Empty text and the placeholder have nothing to validate.
            if (string.IsNullOrEmpty(this.m_tBoxFilter.Text) || this.m_tBoxFilter.Text.Equals(m_sentence))
            {
                return;
            }

            try
            {
                // Only used as a test: letters or signs in the middle give FormatException, and
                // more digits than Int64 holds give OverflowException, both caught below.
                Convert.ToInt64(m_tBoxFilter.Text);
            }
            catch (Exception)
            {
                // The text is cleared only for the numeric types, e.g. "Silva" under NrClientes
                // becomes empty, and TextChanged then clears the row filter.
                switch (this.m_searchType)
                {
                    case "NIF":
                    case "NrClientes":
                    case "NrFornec.":
                        this.m_tBoxFilter.Text = "";
                        break;
                }
            }
        }


        /// <summary>
        /// Metdo que verifica se a searchType pertence à mesma categoria.
        /// </summary>
        private bool CheckSearchTypeCategory(string currentSearchType, string newSearchType)
        {
            // The same type never needs a reload.
            if (currentSearchType.Equals(newSearchType))
            {
                return true;
            }

            // && binds tighter than ||, so each line is one ordered pair; name and number searches
            // of clients share a category, so the loaded list is kept.
            if (currentSearchType.Equals("NrClientes") && newSearchType.Equals("Clientes") ||
                currentSearchType.Equals("Clientes") && newSearchType.Equals("NrClientes"))
            {
                return true;
            }

            // The supplier name and number searches are paired the same way.
            if (currentSearchType.Equals("NrFornec.") && newSearchType.Equals("Forncec.") ||
                currentSearchType.Equals("Forncec.") && newSearchType.Equals("NrFornec."))
            {
                return true;
            }

            // NIF pairs with nothing, so any switch to or from NIF, or between the client and
            // supplier groups, reloads the list.
            return false;
        }


        /// <summary>
        /// Metodo que move a barrita da lista para cima e para baixo, e se chegar ao fim ou inicio volta ao inicio ou fim respetivamente
        /// </summary>
        private void Move(KeyEventArgs e)
        {
            // Only Up and Down move the row; Right and every other key fall through unhandled.
            switch (e.KeyCode)
            {
                case Keys.Down:
                    MoveDown();
                    break;
                case Keys.Up:
                    MoveUp();
                    break;
                case Keys.Right:
                    return;
                default:
                    return;
            }

            // Marking the key handled stops the focused control from also acting on Up or Down.
            e.Handled = true;
        }


        /// <summary>
        /// Metodo que verifica se pode mover uma posição para cima
        /// </summary>
        private void MoveUp()
        {
            // Wraps around: with 5 rows, Up from row 0 goes to row 4.
            if (m_advanceList.ActiveRowIndex > 0)
                m_advanceList.ActiveRowIndex -= 1;
            else
                m_advanceList.ActiveRowIndex = m_advanceList.DataRows.Count - 1;
        }


        /// <summary>
        /// Metodo que verifica se pode mover uma posição para baixo
        /// </summary>
        private void MoveDown()
        {
            // Wraps around: with 5 rows, Down from row 4 goes back to row 0.
            if (m_advanceList.DataRows.Count - 1 > m_advanceList.ActiveRowIndex)
                m_advanceList.ActiveRowIndex += 1;
            else
                m_advanceList.ActiveRowIndex = 0;
        }


        /// <summary>
        /// Metodo que fecha a form Terceiros, e desliga a BD
        /// </summary>
        private void CloseThisForm()
        {
            // The connection is closed before Close, and the Closed handler then closes it again.
            this.m_db.CloseConnection();
            this.Close();
        }


        /// <summary>
        /// Metodo que verifica se o Layout do Teclado deve ser alterado.
        /// </summary>
        private void ChangeKeyboadLayout()
        {
            // Toggles only when the current layout differs from the one the type needs, e.g.
            // alphabetic and "NIF" switches to numeric, while "NrClientes" to "NIF" keeps the
            // numeric layout.
            if (this.m_PnKeyboard.IsKeyBoardNumeric != SelectKeyboardLayout(m_searchType))
            {
                if (m_PnKeyboard.IsKeyBoardNumeric)
                {
                    this.m_PnKeyboard.ChangeToAlfabetic();
                }
                else
                {
                    this.m_PnKeyboard.ChangeToNumeric();
                }
            }
        }


        /// <summary>
        /// Metodo que retorna um booolean, true se o layout deve ser numerico, e false caso nao seja
        /// </summary>
        /// <param name="tpPesquisa"></param>
        /// <returns></returns>
        private bool SelectKeyboardLayout(string tpPesquisa)
        {
            // Client and supplier names need letters; the three numeric types get the numeric
            // layout.
            switch (tpPesquisa)
            {
                case "Clientes":
                case "Forncec.":
                    return false;
                case "NrClientes":
                case "NrFornec.":
                case "NIF":
                    return true;
                default:
                    // Any type not listed falls back to the alphabetic layout.
                    return false;
            }
        }


        /// <summary>
        /// Propriedade que indica se o teclado está visivel
        /// </summary>
        private bool IsKeyboardOn
        {
            get { return this.m_isKeyBoardOn; }
        }


        /// <summary>
        /// Metodo que exibe o teclado
        /// </summary>
        private void ShowKeyboard()
        {
            // The flag guards against adding the keyboard panel twice.
            if (!this.m_isKeyBoardOn)
            {
                this.m_isKeyBoardOn = true;
                this.SuspendLayout();
                // remover todos os controlos desejados
                this.Controls.Remove(this.m_advanceList);
                // Everything is removed and added again, so the keyboard sits between the list and
                // the bottom toolbar in the collection; WinForms docks later-added controls first,
                // so the Fill list gets only the space left after the toolbars, search panel and
                // keyboard.
                this.Controls.Remove(this.m_tBarWinMenuBottom);
                this.Controls.Remove(this.m_panel_search);
                this.Controls.Remove(this.m_tBarWinMenuTop);

                // adicionar os controlos
                this.Controls.Add(this.m_advanceList);
                this.Controls.Add(this.m_PnKeyboard);
                this.Controls.Add(this.m_tBarWinMenuBottom);
                this.Controls.Add(this.m_panel_search);
                this.Controls.Add(this.m_tBarWinMenuTop);

                // retomar o layout
                this.ResumeLayout(false);

                // Updates the keyboard item's icon in the bottom bar to the shown state.
                PDAKeyboard.ShowKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard");
            }
        }


        /// <summary>
        /// Metodo que esconde o teletado
        /// </summary>
        private void HideKeyboard()
        {
            if (this.m_isKeyBoardOn)
            {
                this.SuspendLayout();
                // Removing only the keyboard keeps the order of the other controls, and the Fill
                // list grows back into the freed space.
                this.Controls.Remove(this.m_PnKeyboard);
                this.ResumeLayout(false);
                this.m_isKeyBoardOn = false;
                // Restores the keyboard item's icon to the hidden state.
                PDAKeyboard.HideKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard");
            }
        }


        #endregion // private methods


        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private Resco.Controls.AdvancedList.AdvancedList m_advanceList;
        private System.Windows.Forms.TextBox m_tBoxFilter;
        private System.Windows.Forms.PictureBox m_picBox;
        private System.Windows.Forms.ComboBox m_cmb_tipoPesq;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuTop;
        private System.Windows.Forms.Panel m_panel_search;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuBottom;
        private Resco.Controls.OutlookControls.ImageButton m_btn_search;
        private Resco.Controls.AdvancedList.RowTemplate Normal;
        private Resco.Controls.AdvancedList.TextCell textCell1;
        private Resco.Controls.AdvancedList.TextCell textCell2;
        private Resco.Controls.AdvancedList.TextCell textCell3;
        private Resco.Controls.AdvancedList.RowTemplate Selected;
        private Resco.Controls.AdvancedList.TextCell textCell4;
        private Resco.Controls.AdvancedList.TextCell textCell5;
        private Resco.Controls.AdvancedList.TextCell textCell6;
        private Resco.Controls.AdvancedList.TextCell textCell7;
        private Resco.Controls.AdvancedList.TextCell textCell8;
        private Resco.Controls.AdvancedList.TextCell textCell9;
        private Resco.Controls.AdvancedList.TextCell textCell10;
        private Resco.Controls.AdvancedList.TextCell textCell11;
        private Resco.Controls.AdvancedList.TextCell textCell12;
        private Resco.Controls.AdvancedList.TextCell textCell13;
        private Resco.Controls.AdvancedList.RowTemplate SelectPesq;
        private Resco.Controls.AdvancedList.TextCell textCell14;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell1;
        private Resco.Controls.AdvancedList.TextCell textCell15;
        private Resco.Controls.AdvancedList.TextCell textCell16;
        private Resco.Controls.AdvancedList.TextCell textCell17;
        private Resco.Controls.AdvancedList.TextCell textCell18;
        private Resco.Controls.AdvancedList.TextCell textCell19;
        private Resco.Controls.AdvancedList.TextCell textCell20;
        private Resco.Controls.AdvancedList.TextCell textCell21;
        private Resco.Controls.AdvancedList.TextCell textCell22;
        private Resco.Controls.AdvancedList.TextCell textCell23;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem1;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem2;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem3;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem4;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem5;

        /// <summary>
        /// components is never assigned in InitializeComponent, so here only base.Dispose does any
        /// work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three row templates in the order Normal, Selected, SelectPesq, which gives
        /// the indexes 0, 1 and 2 used by the constructor and ApplyColor. Cells with the same Name
        /// appear in several templates and are looked up per template, and every event handler of
        /// the form is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Terceiros));
            this.Normal = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.Selected = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell4 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell5 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell6 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell7 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell8 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell9 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell10 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell11 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell12 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell13 = new Resco.Controls.AdvancedList.TextCell();
            this.SelectPesq = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell14 = new Resco.Controls.AdvancedList.TextCell();
            this.buttonCell1 = new Resco.Controls.AdvancedList.ButtonCell();
            this.textCell15 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell16 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell17 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell18 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell19 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell20 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell21 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell22 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell23 = new Resco.Controls.AdvancedList.TextCell();
            this.toolbarItem1 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem2 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem3 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem4 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem5 = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_tBoxFilter = new System.Windows.Forms.TextBox();
            this.m_advanceList = new Resco.Controls.AdvancedList.AdvancedList();
            this.m_picBox = new System.Windows.Forms.PictureBox();
            this.m_cmb_tipoPesq = new System.Windows.Forms.ComboBox();
            this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_panel_search = new System.Windows.Forms.Panel();
            this.m_btn_search = new Resco.Controls.OutlookControls.ImageButton();
            this.m_tBarWinMenuBottom = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_panel_search.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_btn_search)).BeginInit();
            this.SuspendLayout();

            this.Normal.BackColor = System.Drawing.Color.Gainsboro;
            this.Normal.CellTemplates.Add(this.textCell1);
            this.Normal.CellTemplates.Add(this.textCell2);
            this.Normal.CellTemplates.Add(this.textCell3);
            this.Normal.Height = 40;
            this.Normal.Name = "Normal";

            this.textCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell1.CellSource.ColumnName = "Nome";
            this.textCell1.Location = new System.Drawing.Point(0, 4);
            this.textCell1.Name = "TextCellNome";
            this.textCell1.SelectedBackColor = System.Drawing.Color.FromArgb(255, 207, 99);
            this.textCell1.SelectedForeColor = System.Drawing.SystemColors.ControlText;
            this.textCell1.Size = new System.Drawing.Size(240, 16);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);

            this.textCell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell2.CellSource.ColumnName = "Morada";
            this.textCell2.ForeColor = System.Drawing.Color.Gray;
            this.textCell2.Location = new System.Drawing.Point(0, 20);
            this.textCell2.Name = "TextCellMorada";
            this.textCell2.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell2.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell2.Size = new System.Drawing.Size(180, 16);

            this.textCell3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell3.CellSource.ColumnName = "CPPais";
            this.textCell3.ForeColor = System.Drawing.Color.Gray;
            this.textCell3.Location = new System.Drawing.Point(180, 20);
            this.textCell3.Name = "TextCellCPPais";
            this.textCell3.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell3.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell3.Size = new System.Drawing.Size(60, 16);

            this.Selected.BackColor = System.Drawing.Color.FromArgb(255, 207, 99);
            this.Selected.CellTemplates.Add(this.textCell4);
            this.Selected.CellTemplates.Add(this.textCell5);
            this.Selected.CellTemplates.Add(this.textCell6);
            this.Selected.CellTemplates.Add(this.textCell7);
            this.Selected.CellTemplates.Add(this.textCell8);
            this.Selected.CellTemplates.Add(this.textCell9);
            this.Selected.CellTemplates.Add(this.textCell10);
            this.Selected.CellTemplates.Add(this.textCell11);
            this.Selected.CellTemplates.Add(this.textCell12);
            this.Selected.CellTemplates.Add(this.textCell13);
            this.Selected.Height = 88;
            this.Selected.Name = "Selected";

            this.textCell4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell4.CellSource.ColumnName = "Nome";
            this.textCell4.Location = new System.Drawing.Point(0, 4);
            this.textCell4.Name = "TextCellNome";
            this.textCell4.Size = new System.Drawing.Size(240, 16);
            this.textCell4.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);

            this.textCell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell5.CellSource.ColumnName = "Morada";
            this.textCell5.Location = new System.Drawing.Point(0, 20);
            this.textCell5.Name = "TextCellMorada";
            this.textCell5.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell5.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell5.Size = new System.Drawing.Size(120, 16);

            this.textCell6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell6.CellSource.ColumnName = "Localid";
            this.textCell6.Location = new System.Drawing.Point(120, 20);
            this.textCell6.Name = "TextCellLocalid";
            this.textCell6.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell6.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell6.Size = new System.Drawing.Size(60, 16);

            this.textCell7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell7.CellSource.ColumnName = "CPPais";
            this.textCell7.Location = new System.Drawing.Point(180, 20);
            this.textCell7.Name = "TextCellCPPais";
            this.textCell7.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell7.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell7.Size = new System.Drawing.Size(60, 16);

            this.textCell8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell8.BackColor = System.Drawing.Color.FromArgb(255, 231, 181);
            this.textCell8.CellSource.ColumnName = "NrCli";
            this.textCell8.FormatString = "Nr.Cli.: {0:D}";
            this.textCell8.Location = new System.Drawing.Point(4, 36);
            this.textCell8.Name = "TextCellNrCli";
            this.textCell8.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell8.Size = new System.Drawing.Size(116, 16);

            this.textCell9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell9.BackColor = System.Drawing.Color.FromArgb(255, 231, 181);
            this.textCell9.CellSource.ColumnName = "NrFor";
            this.textCell9.FormatString = "Nr.For.: {0:D}";
            this.textCell9.Location = new System.Drawing.Point(120, 36);
            this.textCell9.Name = "TextCellNrFor";
            this.textCell9.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell9.Size = new System.Drawing.Size(116, 16);

            this.textCell10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell10.BackColor = System.Drawing.Color.FromArgb(255, 231, 181);
            this.textCell10.CellSource.ColumnName = "NrIdFisc";
            this.textCell10.FormatString = "NIF: {0:G}";
            this.textCell10.Location = new System.Drawing.Point(4, 52);
            this.textCell10.Name = "TextCellNrIdFisc";
            this.textCell10.Size = new System.Drawing.Size(116, 16);

            this.textCell11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell11.BackColor = System.Drawing.Color.FromArgb(255, 231, 181);
            this.textCell11.CellSource.ColumnName = "NrFilial";
            this.textCell11.FormatString = "Nr.Filial: {0:D}";
            this.textCell11.Location = new System.Drawing.Point(120, 52);
            this.textCell11.Name = "TextCellNrFilial";
            this.textCell11.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell11.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell11.Size = new System.Drawing.Size(116, 16);

            this.textCell12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell12.BackColor = System.Drawing.Color.FromArgb(255, 231, 181);
            this.textCell12.CellSource.ColumnName = "NrTelef";
            this.textCell12.FormatString = "Telef.: {0:G}";
            this.textCell12.Location = new System.Drawing.Point(4, 68);
            this.textCell12.Name = "TextCellNrTelef";
            this.textCell12.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell12.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell12.Size = new System.Drawing.Size(116, 16);

            this.textCell13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell13.BackColor = System.Drawing.Color.FromArgb(255, 231, 181);
            this.textCell13.CellSource.ColumnName = "Telemov";
            this.textCell13.FormatString = "Tlm.: {0:G}";
            this.textCell13.Location = new System.Drawing.Point(120, 68);
            this.textCell13.Name = "TextCellTelemov";
            this.textCell13.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell13.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell13.Size = new System.Drawing.Size(116, 16);

            this.SelectPesq.BackColor = System.Drawing.Color.FromArgb(255, 207, 99);
            this.SelectPesq.CellTemplates.Add(this.textCell14);
            this.SelectPesq.CellTemplates.Add(this.buttonCell1);
            this.SelectPesq.CellTemplates.Add(this.textCell15);
            this.SelectPesq.CellTemplates.Add(this.textCell16);
            this.SelectPesq.CellTemplates.Add(this.textCell17);
            this.SelectPesq.CellTemplates.Add(this.textCell18);
            this.SelectPesq.CellTemplates.Add(this.textCell19);
            this.SelectPesq.CellTemplates.Add(this.textCell20);
            this.SelectPesq.CellTemplates.Add(this.textCell21);
            this.SelectPesq.CellTemplates.Add(this.textCell22);
            this.SelectPesq.CellTemplates.Add(this.textCell23);
            this.SelectPesq.Height = 98;
            this.SelectPesq.Name = "SelectPesq";

            this.textCell14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell14.CellSource.ColumnName = "Nome";
            this.textCell14.Location = new System.Drawing.Point(1, 8);
            this.textCell14.Name = "TextCellNome";
            this.textCell14.Size = new System.Drawing.Size(204, 16);
            this.textCell14.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);

            this.buttonCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCell1.AutoResizeImage = true;
            this.buttonCell1.BorderColor = System.Drawing.Color.Transparent;
            this.buttonCell1.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell1.ImageDefault")));
            this.buttonCell1.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell1.ImagePressed")));
            this.buttonCell1.Location = new System.Drawing.Point(212, 8);
            this.buttonCell1.Name = "ButtonCellSelect";
            this.buttonCell1.PressedBackColor = System.Drawing.Color.Transparent;
            this.buttonCell1.PressedBorderColor = System.Drawing.Color.Transparent;
            this.buttonCell1.PressedForeColor = System.Drawing.Color.Transparent;
            this.buttonCell1.Selectable = true;
            this.buttonCell1.Size = new System.Drawing.Size(24, 17);

            this.textCell15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell15.CellSource.ColumnName = "Morada";
            this.textCell15.Location = new System.Drawing.Point(0, 30);
            this.textCell15.Name = "TextCellMorada";
            this.textCell15.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell15.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell15.Size = new System.Drawing.Size(120, 16);

            this.textCell16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell16.CellSource.ColumnName = "Localid";
            this.textCell16.Location = new System.Drawing.Point(120, 30);
            this.textCell16.Name = "TextCellLocalid";
            this.textCell16.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell16.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell16.Size = new System.Drawing.Size(60, 16);

            this.textCell17.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell17.CellSource.ColumnName = "CPPais";
            this.textCell17.Location = new System.Drawing.Point(180, 30);
            this.textCell17.Name = "TextCellCPPais";
            this.textCell17.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell17.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell17.Size = new System.Drawing.Size(56, 16);

            this.textCell18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell18.BackColor = System.Drawing.Color.FromArgb(255, 231, 181);
            this.textCell18.CellSource.ColumnName = "NrCli";
            this.textCell18.FormatString = "Nr.Cli.: {0:G}";
            this.textCell18.Location = new System.Drawing.Point(4, 46);
            this.textCell18.Name = "TextCellNrCli";
            this.textCell18.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell18.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell18.Size = new System.Drawing.Size(116, 16);

            this.textCell19.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell19.BackColor = System.Drawing.Color.FromArgb(255, 231, 181);
            this.textCell19.CellSource.ColumnName = "NrFor";
            this.textCell19.FormatString = "Nr.For.: {0:G}";
            this.textCell19.Location = new System.Drawing.Point(120, 46);
            this.textCell19.Name = "TextCellNrFor";
            this.textCell19.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell19.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell19.Size = new System.Drawing.Size(116, 16);

            this.textCell20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell20.BackColor = System.Drawing.Color.FromArgb(255, 231, 181);
            this.textCell20.CellSource.ColumnName = "NrIdFisc";
            this.textCell20.FormatString = "NIF: {0:G}";
            this.textCell20.Location = new System.Drawing.Point(4, 62);
            this.textCell20.Name = "TextCellNrIdFisc";
            this.textCell20.Size = new System.Drawing.Size(116, 16);

            this.textCell21.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell21.BackColor = System.Drawing.Color.FromArgb(255, 231, 181);
            this.textCell21.CellSource.ColumnName = "NrFilial";
            this.textCell21.FormatString = "Nr.Filial: {0:D}";
            this.textCell21.Location = new System.Drawing.Point(120, 62);
            this.textCell21.Name = "TextCellNrFilial";
            this.textCell21.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell21.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell21.Size = new System.Drawing.Size(116, 16);

            this.textCell22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell22.BackColor = System.Drawing.Color.FromArgb(255, 231, 181);
            this.textCell22.CellSource.ColumnName = "NrTelef";
            this.textCell22.FormatString = "Telef.: {0:G}";
            this.textCell22.Location = new System.Drawing.Point(4, 78);
            this.textCell22.Name = "TextCellNrTelef";
            this.textCell22.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell22.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell22.Size = new System.Drawing.Size(116, 16);

            this.textCell23.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell23.BackColor = System.Drawing.Color.FromArgb(255, 231, 181);
            this.textCell23.CellSource.ColumnName = "Telemov";
            this.textCell23.FormatString = "Tlm.: {0:G}";
            this.textCell23.Location = new System.Drawing.Point(120, 78);
            this.textCell23.Name = "TextCellTelemov";
            this.textCell23.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell23.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell23.Size = new System.Drawing.Size(116, 16);

            this.toolbarItem1.BackColor = System.Drawing.Color.Black;
            this.toolbarItem1.CustomSize = new System.Drawing.Size(210, 20);
            this.toolbarItem1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.toolbarItem1.ForeColor = System.Drawing.Color.White;
            this.toolbarItem1.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            this.toolbarItem1.Name = "m_tbItem_Title";
            this.toolbarItem1.Text = "Consulta de Terceiros";
            this.toolbarItem1.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;

            this.toolbarItem2.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem2.CustomSize = new System.Drawing.Size(0, 0);
            this.toolbarItem2.ForeColor = System.Drawing.Color.White;
            this.toolbarItem2.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem2.ImageDefault")));
            this.toolbarItem2.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem2.ImagePressed")));
            this.toolbarItem2.Name = "m_tbItem_Close";
            this.toolbarItem2.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HyperLink;

            this.toolbarItem3.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem3.CustomSize = new System.Drawing.Size(60, 25);
            this.toolbarItem3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem3.ForeColor = System.Drawing.Color.White;
            this.toolbarItem3.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem3.ImagePressed")));
            this.toolbarItem3.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            this.toolbarItem3.Name = "m_tBarItem_Back";
            this.toolbarItem3.Text = "Voltar";
            this.toolbarItem3.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleRight;
            this.toolbarItem3.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HyperLink;

            this.toolbarItem4.CustomSize = new System.Drawing.Size(48, 0);
            this.toolbarItem4.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
            this.toolbarItem4.Name = "m_tBarItem_Sep1";
            this.toolbarItem4.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Normal;

            this.toolbarItem5.AutoTransparent = true;
            this.toolbarItem5.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem5.CustomSize = new System.Drawing.Size(24, 24);
            this.toolbarItem5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem5.ForeColor = System.Drawing.Color.White;
            this.toolbarItem5.ImageAlignment = Resco.Controls.CommonControls.Alignment.BottomCenter;
            this.toolbarItem5.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem5.ImageDefault")));
            this.toolbarItem5.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem5.ImagePressed")));
            this.toolbarItem5.Name = "m_tBarItem_KeyBoard";
            this.toolbarItem5.StretchImage = true;
            this.toolbarItem5.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.HyperLink;

            this.m_tBoxFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tBoxFilter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_tBoxFilter.ForeColor = System.Drawing.Color.Gray;
            this.m_tBoxFilter.Location = new System.Drawing.Point(20, 4);
            this.m_tBoxFilter.Name = "m_tBoxFilter";
            this.m_tBoxFilter.Size = new System.Drawing.Size(134, 21);
            this.m_tBoxFilter.TabIndex = 1;
            this.m_tBoxFilter.Text = m_sentence;
            this.m_tBoxFilter.TextChanged += new System.EventHandler(this.m_tbFilter_TextChanged);
            this.m_tBoxFilter.GotFocus += new System.EventHandler(this.m_tbFilter_GotFocus);
            this.m_tBoxFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_tbFilter_KeyDown);
            this.m_tBoxFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_tbFilter_KeyPress);
            this.m_tBoxFilter.LostFocus += new System.EventHandler(this.m_tbFilter_LostFocus);

            this.m_advanceList.BackColor = System.Drawing.Color.Black;
            this.m_advanceList.DataRows.Clear();
            this.m_advanceList.DataSource = null;
            this.m_advanceList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advanceList.GridColor = System.Drawing.Color.DimGray;
            this.m_advanceList.Location = new System.Drawing.Point(0, 57);
            this.m_advanceList.Name = "m_advanceList";
            this.m_advanceList.SelectedTemplateIndex = 1;
            this.m_advanceList.ShowScrollbar = false;
            this.m_advanceList.Size = new System.Drawing.Size(240, 238);
            this.m_advanceList.TabIndex = 0;
            this.m_advanceList.Templates.Add(this.Normal);
            this.m_advanceList.Templates.Add(this.Selected);
            this.m_advanceList.Templates.Add(this.SelectPesq);
            this.m_advanceList.TouchScrolling = true;
            this.m_advanceList.ButtonClick += new Resco.Controls.AdvancedList.ButtonEventHandler(this.m_advanceList_ButtonClick);
            this.m_advanceList.Click += new System.EventHandler(this.m_advanceList_Click);
            this.m_advanceList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_advanceList_KeyDown);

            this.m_picBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_picBox.BackColor = System.Drawing.Color.White;
            this.m_picBox.Image = ((System.Drawing.Image)(resources.GetObject("m_picBox.Image")));
            this.m_picBox.Location = new System.Drawing.Point(0, 4);
            this.m_picBox.Name = "m_picBox";
            this.m_picBox.Size = new System.Drawing.Size(178, 18);

            this.m_cmb_tipoPesq.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmb_tipoPesq.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.m_cmb_tipoPesq.Location = new System.Drawing.Point(180, 3);
            this.m_cmb_tipoPesq.Name = "m_cmb_tipoPesq";
            this.m_cmb_tipoPesq.Size = new System.Drawing.Size(60, 20);
            this.m_cmb_tipoPesq.TabIndex = 3;
            this.m_cmb_tipoPesq.SelectedIndexChanged += new System.EventHandler(this.m_cmb_tipoPesq_SelectedIndexChanged);

            this.m_tBarWinMenuTop.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_tBarWinMenuTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tBarWinMenuTop.Items.Add(this.toolbarItem1);
            this.m_tBarWinMenuTop.Items.Add(this.toolbarItem2);
            this.m_tBarWinMenuTop.ItemsAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            this.m_tBarWinMenuTop.Location = new System.Drawing.Point(0, 0);
            this.m_tBarWinMenuTop.Name = "m_tBarWinMenuTop";
            this.m_tBarWinMenuTop.SelectedIndex = -1;
            this.m_tBarWinMenuTop.Size = new System.Drawing.Size(240, 29);
            this.m_tBarWinMenuTop.TabIndex = 18;
            this.m_tBarWinMenuTop.ItemEntered += new System.EventHandler(this.m_tBarWinMenuTop_ItemEntered);

            this.m_panel_search.BackColor = System.Drawing.Color.Black;
            this.m_panel_search.Controls.Add(this.m_btn_search);
            this.m_panel_search.Controls.Add(this.m_cmb_tipoPesq);
            this.m_panel_search.Controls.Add(this.m_tBoxFilter);
            this.m_panel_search.Controls.Add(this.m_picBox);
            this.m_panel_search.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_panel_search.Location = new System.Drawing.Point(0, 29);
            this.m_panel_search.Name = "m_panel_search";
            this.m_panel_search.Size = new System.Drawing.Size(240, 28);

            this.m_btn_search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_search.AutoTransparent = false;
            this.m_btn_search.BackColor = System.Drawing.SystemColors.Window;
            this.m_btn_search.BorderColor = System.Drawing.Color.Transparent;
            this.m_btn_search.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.NormalButton;
            this.m_btn_search.Checked = false;
            this.m_btn_search.ForeColor = System.Drawing.Color.Black;
            this.m_btn_search.GradientColors = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.Black, Resco.Controls.OutlookControls.FillDirection.Vertical);
            this.m_btn_search.GradientColorsPressed = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.Black, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.Vertical);
            this.m_btn_search.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_btn_search.ImageDefault")));
            this.m_btn_search.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_btn_search.ImagePressed")));
            this.m_btn_search.Location = new System.Drawing.Point(154, 4);
            this.m_btn_search.MaxStretchImageSize = new System.Drawing.Size(-1, -1);
            this.m_btn_search.Name = "m_btn_search";
            this.m_btn_search.Size = new System.Drawing.Size(24, 18);
            this.m_btn_search.StretchImage = true;
            this.m_btn_search.TabIndex = 21;
            this.m_btn_search.TextLocation = new System.Drawing.Point(-1, -1);
            this.m_btn_search.VistaButtonInflate = new System.Drawing.Size(-4, -4);
            this.m_btn_search.Click += new System.EventHandler(this.m_btn_search_Click);

            this.m_tBarWinMenuBottom.BackColor = System.Drawing.Color.Black;
            this.m_tBarWinMenuBottom.BackgroundImage = ((System.Drawing.Bitmap)(resources.GetObject("m_tBarWinMenuBottom.BackgroundImage")));
            this.m_tBarWinMenuBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_tBarWinMenuBottom.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem3);
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem4);
            this.m_tBarWinMenuBottom.Items.Add(this.toolbarItem5);
            this.m_tBarWinMenuBottom.ItemsAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.m_tBarWinMenuBottom.Location = new System.Drawing.Point(0, 295);
            this.m_tBarWinMenuBottom.Name = "m_tBarWinMenuBottom";
            this.m_tBarWinMenuBottom.SelectedIndex = -1;
            this.m_tBarWinMenuBottom.Size = new System.Drawing.Size(240, 25);
            this.m_tBarWinMenuBottom.TabIndex = 19;
            this.m_tBarWinMenuBottom.ItemEntered += new System.EventHandler(this.m_tBarWinMenuBottom_ItemEntered);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.ControlBox = false;
            this.Controls.Add(this.m_advanceList);
            this.Controls.Add(this.m_tBarWinMenuBottom);
            this.Controls.Add(this.m_panel_search);
            this.Controls.Add(this.m_tBarWinMenuTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "Form_Terceiros";
            this.Text = "Terceiros";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form_Terceiros_Load);
            this.Closed += new System.EventHandler(this.Form_Terceiros_Closed);
            this.m_panel_search.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_btn_search)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
