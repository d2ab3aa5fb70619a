/*
 * Shows articles from the local database in a scrollable list, with a search panel that filters by
 * name or by code and an optional on-screen keyboard. The constructor picks the template for the
 * active row: 1 has a "UnL" button and 2 has a select button. Load opens the connection and fills
 * the list. The combo box, the search button and the Enter key all end in ApplyColor, which marks
 * the typed text in the searched column and reloads the list with a filtered query. The select
 * button copies the row's code, designation and price into fields that callers read through the
 * properties, then closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using System.Data.SqlServerCe;

using TaltaNor.BD;
using TI_PDA.BD.Queries;
using TI_PDA.MsgBox;
using TI_PDA.Util;

namespace TaltaNor.Forms
{
    public class Form_Artigos : Form
    {
        #region private members

        /// <summary>
        /// Built when the field is initialised, from the registry path. Its SqlCmd feeds the list's
        /// connector, and it is passed to Form_ArtigosUnL, so it must stay open while the form is
        /// shown.
        /// </summary>
        private BDGest m_db = new BDGest(PDARegistry.GetFullDBPath());
        /// <summary>
        /// The result fields below stay "" and 0 unless ButtonCellSelect is clicked; callers read
        /// them after the form closes.
        /// </summary>
        private string m_CodArt = "";
        private string m_Design = "";
        private float m_Preco = 0;
        /// <summary>
        /// Placeholder text, identical to the designer's initial m_tBoxFilter text. GotFocus clears
        /// it, and ApplyColor treats it as "no filter".
        /// </summary>
        private const string m_sentence = "Escrever para procurar";

        /// <summary>
        /// Expected to be "Nome" or "Código". With any other value ApplyColor returns early and
        /// LoadDataView uses the Design column.
        /// </summary>
        private string m_searchType = "";

        /// <summary>
        /// Created in Load, not in the constructor, and only put into Controls by ShowKeyboard.
        /// </summary>
        private TI_PDA.SolmeRa.KeyBoard.SolmeRaKeyboard m_PnKeyboard;
        /// <summary>
        /// True while m_PnKeyboard is in this.Controls; ShowKeyboard and HideKeyboard check it so
        /// they never add or remove the panel twice.
        /// </summary>
        private bool m_isKeyBoardOn;

        #endregion

        #region Controlos

        private System.ComponentModel.IContainer components;
        private Resco.Controls.AdvancedList.AdvancedList m_advanceList;
        private Resco.Controls.CommonControls.ToolbarControl m_tBarWinMenuTop;
        private System.Windows.Forms.Panel m_panel_search;
        private System.Windows.Forms.TextBox m_tBoxFilter;
        private System.Windows.Forms.ComboBox m_cmb_tipoPesq;
        private System.Windows.Forms.PictureBox m_picBox;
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
        private Resco.Controls.AdvancedList.ButtonCell buttonCell1;
        private Resco.Controls.AdvancedList.TextCell textCell7;
        private Resco.Controls.AdvancedList.RowTemplate SelectedPesq;
        private Resco.Controls.AdvancedList.TextCell textCell8;
        private Resco.Controls.AdvancedList.ButtonCell buttonCell2;
        private Resco.Controls.AdvancedList.TextCell textCell9;
        private Resco.Controls.AdvancedList.TextCell textCell10;
        private Resco.Controls.AdvancedList.TextCell textCell11;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem1;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem2;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem3;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem4;
        private Resco.Controls.CommonControls.ToolbarItem toolbarItem5;

        #endregion

        #region Construtores

        /// <summary>
        /// Form que lista artigos
        /// </summary>
        /// <param name="search">
        /// true = pesquisa de artigos, false= seleccao de artigos
        /// </param>
        /// <param name="searchType">
        /// tipo de pesquisa (caixa combo): "Nome" ou "Código"
        /// </param>
        public Form_Artigos(bool search, string searchType)
        {
            // Must run first, because the lines below use the combo box and the list templates it
            // creates.
            InitializeComponent();

            // A static event, unsubscribed in Form_Artigos_Closing; otherwise it would keep a
            // reference to this form after it closes.
            Form_Inicial.EvtOrientationChanged += new EvtHandlerSimplyFuncion(Form_Inicial_EvtOrientationChanged);

            // These texts must match m_searchType and every switch in this form exactly, because
            // Load selects the item with IndexOf(m_searchType).
            m_cmb_tipoPesq.Items.Add("Nome");
            m_cmb_tipoPesq.Items.Add("Código");
            // Keeps the UnL cell of template 1 so RowSelect can remove it from the template and
            // add it back row by row.
            m_btnUnL = m_advanceList.Templates[1].CellTemplates["ButtonCellUnL"];
            // Index 1 is the Selected template with the UnL button; index 2 is SelectedPesq with
            // the select button.
            m_advanceList.SelectedTemplateIndex = (search == true) ? 1 : 2;
            m_searchType = searchType;
            PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width);
        }

        /// <summary>
        /// Returns 0 only to fit the delegate's int return type; it redraws the close button for
        /// the new width.
        /// </summary>
        private int Form_Inicial_EvtOrientationChanged()
        {
            PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width);
            return 0;
        }

        #endregion construtores

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Form_Artigos_Load(object sender, EventArgs e)
        {
            //user waits icon
            Cursor.Current = Cursors.WaitCursor;
            // Lets the wait cursor paint before the connection is opened.
            Application.DoEvents();
            
            //Liga à BD
            if (m_db.OpenConnection() != 0)
            {
                ShowMsgBox.ShowErr("Erro ao conectar a BD!");
                CloseThisForm();
                return;
            }
            else if (LoadDataView() == false)
            {
                ShowMsgBox.ShowErr("Erro ao carregar a lista de artigos!");
                CloseThisForm();
                return;
            }
            else
            {
                // The keyboard must exist before the next line. Setting SelectedIndex raises
                // SelectedIndexChanged, which calls SelectKeyboardLayout on m_PnKeyboard and runs
                // ApplyColor; with the placeholder still in the box, that reloads the list once
                // more through LoadDataView.
                m_PnKeyboard = new TI_PDA.SolmeRa.KeyBoard.SolmeRaKeyboard(true, this.Width);
                SelectKeyboardLayout(m_searchType);
                m_cmb_tipoPesq.SelectedIndex = m_cmb_tipoPesq.Items.IndexOf(m_searchType);
                m_advanceList.Focus();
                Cursor.Current = Cursors.Default;
            }
        } //Form_Artigos_Load

        #region Métodos/Propriedades Públicos

        /// <summary>
        /// Loads the unfiltered list. For "Código" the query comes from GetTBL_Art(new[] { "CodArt"
        /// }); for anything else it uses "Design". The shared SqlCmd is handed to the list
        /// connector, so the connection must already be open.
        /// </summary>
        private bool LoadDataView()
        {
            //Inicializar dataview
            string column;
            
            //Pesquisa por código artigo
            if (m_searchType == "Código") {
                column = "CodArt";
            }
            //Pesquisa por designação
            else {
                column = "Design";
            }

            m_db.SqlCmd.CommandText = SELECT_Queries.GetTBL_Art(new string[] {column});

            m_advanceList.DbConnector.Command = m_db.SqlCmd;
            m_advanceList.Reload();

            //Colocar o foco sobre o 1º elemento
            m_advanceList.ActiveRowIndex = 0;
            return true;
        }

        #region Properties

        /// <summary>
        /// Stays 0 unless a row was chosen with the select button.
        /// </summary>
        public float Preco
        {
            get { return m_Preco; }
        }

        public string CodArt
        {
            get { return m_CodArt; }
        }

        public string Design
        {
            get { return m_Design; }
        }

        /// <summary>
        /// Lets the caller lock the search-type combo box, keeping the type given to the
        /// constructor.
        /// </summary>
        public bool TipoPesquisaEnabled
        {
            set { m_cmb_tipoPesq.Enabled = value; }
            get { return m_cmb_tipoPesq.Enabled; }
        }

        #endregion

        #endregion

        /// <summary>
        /// On the CloseThisForm path the connection was already closed before Close, so
        /// CloseConnection runs twice there.
        /// </summary>
        private void Form_Artigos_Closing(object sender, CancelEventArgs e)
        {
            m_db.CloseConnection();
            Form_Inicial.EvtOrientationChanged -= Form_Inicial_EvtOrientationChanged;
        }

        /// <summary>
        /// The cast assumes the named cell is a TextCell. All three templates name their cells
        /// TextCellDesign and TextCellCodArt, so indices 0 to 2 find them.
        /// </summary>
        private void SetTemplateSelection(int template, string textCellName, string value)
        {
            (m_advanceList.Templates[template].CellTemplates[textCellName] as Resco.Controls.AdvancedList.TextCell).SelectedText = value;
        }

        private void ClearTemplateSelection(int template, string textCellName)
        {
            (m_advanceList.Templates[template].CellTemplates[textCellName] as Resco.Controls.AdvancedList.TextCell).SelectedText = "";
        }

        /// <summary>
        /// Works in two steps. First, in all three templates, it marks the filter text in the
        /// searched column and clears the mark in the other column. Then it reloads the list with a
        /// filtered query. Example: type "Código" with filter "12" marks "12" in TextCellCodArt,
        /// clears TextCellDesign, and sets CommandText from GetTBL_Art_Cod("12", false,
        /// {"CodArt"}).
        /// </summary>
        private void ApplyColor()
        {
            switch (m_searchType)
            {
                case "Nome":
                    // 3 is the number of templates InitializeComponent adds to the list: Normal,
                    // Selected and SelectedPesq.
                    for (int i = 0; i < 3; i++)
                    {
                        SetTemplateSelection(i, "TextCellDesign", m_tBoxFilter.Text);
                        ClearTemplateSelection(i, "TextCellCodArt");
                    }
                    break;

                case "Código":
                    for (int i = 0; i < 3; i++)
                    {
                        ClearTemplateSelection(i, "TextCellDesign");
                        SetTemplateSelection(i, "TextCellCodArt", m_tBoxFilter.Text);
                    }
                    break;

                default:
                    // An unknown search type leaves both the marks and the query unchanged.
                    return;
            }
            //Aplicar filtro

            if (m_tBoxFilter.Text.Equals(m_sentence) == false)
            {
                // Runs only when the box holds real text; the placeholder falls to the else
                // branch, which restores the full list.
                switch (m_searchType)
                {
                    case "Nome":
                        m_advanceList.DbConnector.CommandText = SELECT_Queries.GetTBL_Art_Descr(m_tBoxFilter.Text, false, new string[] { "Design" });
                        break;

                    case "Código":
                        m_advanceList.DbConnector.CommandText = SELECT_Queries.GetTBL_Art_Cod(m_tBoxFilter.Text, false, new string[] { "CodArt" });
                        break;

                    default:
                        break;
                }

                m_advanceList.Reload();
                //Colocar o foco sobre o 1º elemento

                m_advanceList.ActiveRowIndex = 0;
            }
            else
                LoadDataView();
        }

        /// <summary>
        /// Reads the chosen item into m_searchType, switches the keyboard layout, then reapplies
        /// the current filter text to the new column.
        /// </summary>
        private void m_cmb_tipoPesq_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_searchType = m_cmb_tipoPesq.Items[m_cmb_tipoPesq.SelectedIndex].ToString();

            SelectKeyboardLayout(m_searchType);
            ApplyColor();
            m_advanceList.ActiveRowIndex = 0;
        }

        /// <summary>
        /// Clears the placeholder on focus, so the user types into an empty black box.
        /// </summary>
        private void m_tbFilter_GotFocus(object sender, EventArgs e)
        {
            if (m_tBoxFilter.Text.Equals(m_sentence))
            {
                m_tBoxFilter.Text = "";
                m_tBoxFilter.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Puts the gray placeholder back whenever the box is left empty, so an empty filter reads
        /// as "no filter" in ApplyColor.
        /// </summary>
        private void m_tbFilter_LostFocus(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(m_tBoxFilter.Text))
            {
                m_tBoxFilter.Text = m_sentence;
                m_tBoxFilter.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// Enter searches; other keys go to Move, so Up and Down move the list row while the user
        /// is typing.
        /// </summary>
        private void m_tbFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                Search();
            else
                Move(e);
        }

        private void m_btn_search_Click(object sender, EventArgs e)
        {
            Search();            
        }

        private void Search()
        {
            ApplyColor();
            m_advanceList.ActiveRowIndex = 0;
        }

        private void m_advanceList_Click(object sender, EventArgs e)
        {
            m_advanceList.Focus();
        }

        /// <summary>
        /// Acts on the clicked cell's name. ButtonCellSelect exists only in template 2 and
        /// ButtonCellUnL only in template 1.
        /// </summary>
        private void m_advanceList_ButtonClick(object sender, Resco.Controls.AdvancedList.CellEventArgs e)
        {
            switch (e.Cell.Name)
            {
                case "ButtonCellSelect":
                    m_CodArt = e.DataRow["CodArt"].ToString();
                    m_Design = e.DataRow["Design"].ToString();
                    // Convert.ToSingle throws if the Preco column holds DBNull.
                    m_Preco = Convert.ToSingle(e.DataRow["Preco"]);
                    CloseThisForm();
                    break;

                case "ButtonCellUnL":
                    // Opens the unit dialog modally on the same m_db and the row's AI_Art. The
                    // using block disposes the dialog after ShowDialog returns.
                    using (Form_ArtigosUnL fAUnl = new Form_ArtigosUnL(m_db, Convert.ToInt32(e.DataRow["AI_Art"])))
                    {
                        fAUnl.ShowDialog();
                    }
                    break;
            }
        }

        Resco.Controls.AdvancedList.Cell m_btnUnL;

        /// <summary>
        /// Adds the UnL cell to template 1 only when ExisteCodigoUnl reports a unit code for the
        /// row's AI_Art. The Contains checks keep it from being added or removed twice.
        /// </summary>
        private void m_advanceList_RowSelect(object sender, Resco.Controls.AdvancedList.RowEventArgs e)
        {
            if (m_db.ExisteCodigoUnl(Convert.ToInt32(e.DataRow["AI_Art"])) == true)
            {
                if (m_advanceList.Templates[1].CellTemplates.Contains(m_btnUnL) == false)
                {
                    m_advanceList.Templates[1].CellTemplates.Add(m_btnUnL);
                }
            }
            else
            {
                if (m_advanceList.Templates[1].CellTemplates.Contains(m_btnUnL) == true)
                {
                    m_advanceList.Templates[1].CellTemplates.Remove(m_btnUnL);
                }
            }


            // Builds a summary from the article's flag bits. Example: bits 2 and 0 set give
            // "NrSerie " then "\ Lotes ", so "NrSerie \ Lotes ". Bit 0 alone gives " Lotes ",
            // because the separator argument is "" while the builder is still empty.
            StringBuilder strBuild = new StringBuilder();
            TI_PDA.BD.FTBLArt artAttr = m_db.GetArtInfoCod(Convert.ToInt32(e.DataRow["AI_Art"]));

            // When no article info is found the text stays empty, which clears the previous row's
            // summary.
            if (artAttr != null)
            {
                if (MyUtil.GetBit(artAttr.Flags, 2)) strBuild.Append("NrSerie ");
                if (MyUtil.GetBit(artAttr.Flags, 0)) strBuild.AppendFormat("{0} Lotes ", strBuild.Length > 0 ? @"\" : "");
                if (MyUtil.GetBit(artAttr.Flags, 1)) strBuild.AppendFormat("{0} DtValidade ", strBuild.Length > 0 ? @"\" : "");
                if (MyUtil.GetBit(artAttr.Flags, 3)) strBuild.AppendFormat("{0} Qtd Alt. ", strBuild.Length > 0 ? @"\" : "");
            }

            // Written to both active-row templates so either mode shows it; template 0 has no
            // TextCellAgreg cell.
            this.m_advanceList.Templates[1].CellTemplates["TextCellAgreg"].CellSource.ConstantData = strBuild.ToString();
            this.m_advanceList.Templates[2].CellTemplates["TextCellAgreg"].CellSource.ConstantData = strBuild.ToString();
        }

        private void m_advanceList_KeyDown(object sender, KeyEventArgs e)
        {
            Move(e);
        }

        /// <summary>
        /// Only Up and Down are handled. Marking them Handled stops the default handling from
        /// moving the row a second time.
        /// </summary>
        private void Move(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    MoveUp();
                    e.Handled = true;
                    break;

                case Keys.Down:
                    MoveDown();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Wraps around: with 5 rows, Up at index 0 goes to 4. With no rows it sets -1.
        /// </summary>
        private void MoveUp()
        {
            if (m_advanceList.ActiveRowIndex > 0)
                m_advanceList.ActiveRowIndex--;
            else
                m_advanceList.ActiveRowIndex = m_advanceList.DataRows.Count - 1;
        }

        /// <summary>
        /// Wraps around: with 5 rows, Down at index 4 goes back to 0.
        /// </summary>
        private void MoveDown()
        {
            if ((m_advanceList.DataRows.Count - 1) > m_advanceList.ActiveRowIndex)
                m_advanceList.ActiveRowIndex++;
            else
                m_advanceList.ActiveRowIndex = 0;
        }

        /// <summary>
        /// Closes the shared connection before closing the form.
        /// </summary>
        private void CloseThisForm()
        {
            m_db.CloseConnection();
            Close();
        }

        /// <summary>
        /// Only the m_tbItem_Close item acts; a SelectedIndex of -1 is ignored.
        /// </summary>
        private void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuTop.SelectedIndex >= 0 && m_tBarWinMenuTop.Items[m_tBarWinMenuTop.SelectedIndex].Name.Equals("m_tbItem_Close"))
            {
                CloseThisForm();
            }

        }


        /// <summary>
        /// Eventos da barra de ferramentas inferior
        /// </summary>
        private void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A SelectedIndex below zero means no item was entered.
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;

            switch (m_tBarWinMenuBottom.Items[m_tBarWinMenuBottom.SelectedIndex].Name)
            {
                case "m_tBarItem_KeyBoard":
                    //Teclado
                    if (IsKeyboardOn)
                    {
                        HideKeyboard();
                    }
                    else
                    {
                        ShowKeyboard();
                    }
                    break;

                case "m_tBarItem_Back":
                    CloseThisForm();
                    break;
            }
        }

        /// <summary>
        /// "Nome" gets the alphabetic layout and "Código" the numeric one; other values leave the
        /// layout as it was.
        /// </summary>
        private void SelectKeyboardLayout(string tpPesquisa)
        {
            switch (tpPesquisa)
            {
                case "Nome":
                    m_PnKeyboard.ChangeToAlfabetic();
                    break;
                case "Código":
                    m_PnKeyboard.ChangeToNumeric();
                    break;
                default:
                    break;
            }
        }

        private bool IsKeyboardOn { get { return m_isKeyBoardOn; } }

        /// <summary>
        /// Removes and re-adds the docked controls so that the keyboard sits between the filling
        /// list and the bars in Controls. The other controls keep the order InitializeComponent
        /// gave them.
        /// </summary>
        private void ShowKeyboard()
        {
            if (!m_isKeyBoardOn)
            {
                m_isKeyBoardOn = true;

                this.SuspendLayout();
                this.Controls.Remove(m_advanceList);
                this.Controls.Remove(m_tBarWinMenuBottom);
                this.Controls.Remove(m_panel_search);
                this.Controls.Remove(m_tBarWinMenuTop);
                this.Controls.Add(m_advanceList);
                this.Controls.Add(m_PnKeyboard);
                this.Controls.Add(m_tBarWinMenuBottom);
                this.Controls.Add(m_panel_search);
                this.Controls.Add(m_tBarWinMenuTop);

                this.ResumeLayout(false);

                PDAKeyboard.ShowKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard");
            }
        }

        /// <summary>
        /// Only the keyboard is removed; the remaining controls keep their order, so no re-adding
        /// is needed.
        /// </summary>
        private void HideKeyboard()
        {
            if (m_isKeyBoardOn)
            {
                this.SuspendLayout();
                this.Controls.Remove(m_PnKeyboard);
                this.ResumeLayout(false);

                m_isKeyBoardOn = false;

                PDAKeyboard.HideKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard");
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The order of Templates.Add fixes the indices used elsewhere: 0 Normal (40 high), 1
        /// Selected and 2 SelectedPesq (both 53 high, with TextCellAgreg at y 36). The items' Name
        /// values are what the toolbar handlers compare against.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Artigos));
            this.Normal = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.Selected = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell4 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell5 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell6 = new Resco.Controls.AdvancedList.TextCell();
            this.buttonCell1 = new Resco.Controls.AdvancedList.ButtonCell();
            this.textCell7 = new Resco.Controls.AdvancedList.TextCell();
            this.SelectedPesq = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell8 = new Resco.Controls.AdvancedList.TextCell();
            this.buttonCell2 = new Resco.Controls.AdvancedList.ButtonCell();
            this.textCell9 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell10 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell11 = new Resco.Controls.AdvancedList.TextCell();
            this.toolbarItem1 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem2 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem3 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem4 = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarItem5 = new Resco.Controls.CommonControls.ToolbarItem();
            this.m_advanceList = new Resco.Controls.AdvancedList.AdvancedList();
            this.m_tBarWinMenuTop = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_panel_search = new System.Windows.Forms.Panel();
            this.m_btn_search = new Resco.Controls.OutlookControls.ImageButton();
            this.m_tBoxFilter = new System.Windows.Forms.TextBox();
            this.m_cmb_tipoPesq = new System.Windows.Forms.ComboBox();
            this.m_picBox = new System.Windows.Forms.PictureBox();
            this.m_tBarWinMenuBottom = new Resco.Controls.CommonControls.ToolbarControl();
            this.m_panel_search.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_btn_search)).BeginInit();
            this.SuspendLayout();
            // 
            // Normal
            // 
            this.Normal.BackColor = System.Drawing.Color.Gainsboro;
            this.Normal.CellTemplates.Add(this.textCell1);
            this.Normal.CellTemplates.Add(this.textCell2);
            this.Normal.CellTemplates.Add(this.textCell3);
            this.Normal.Height = 40;
            this.Normal.Name = "Normal";
            // 
            // textCell1
            // 
            this.textCell1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textCell1.CellSource.ColumnName = "Design";
            this.textCell1.Location = new System.Drawing.Point(0, 4);
            this.textCell1.Name = "TextCellDesign";
            this.textCell1.SelectedBackColor = System.Drawing.Color.FromArgb(255, 207, 99);
            this.textCell1.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.textCell1.Size = new System.Drawing.Size(240, 16);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell2
            // 
            this.textCell2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textCell2.CellSource.ColumnName = "CodArt";
            this.textCell2.Location = new System.Drawing.Point(0, 20);
            this.textCell2.Name = "TextCellCodArt";
            this.textCell2.SelectedBackColor = System.Drawing.Color.FromArgb(255, 207, 99);
            this.textCell2.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            this.textCell2.Size = new System.Drawing.Size(200, 16);
            // 
            // textCell3
            // 
            this.textCell3.Alignment = Resco.Controls.AdvancedList.Alignment.TopCenter;
            this.textCell3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.textCell3.CellSource.ColumnName = "Preco";
            this.textCell3.FormatString = "{0:F}€";
            this.textCell3.Location = new System.Drawing.Point(200, 20);
            this.textCell3.Name = "TextCellPreco";
            this.textCell3.SelectedBackColor = System.Drawing.Color.Transparent;
            this.textCell3.SelectedForeColor = System.Drawing.Color.Transparent;
            this.textCell3.Size = new System.Drawing.Size(40, 16);
            // 
            // Selected
            // 
            this.Selected.BackColor = System.Drawing.Color.FromArgb(255, 207, 99);
            this.Selected.CellTemplates.Add(this.textCell4);
            this.Selected.CellTemplates.Add(this.textCell5);
            this.Selected.CellTemplates.Add(this.textCell6);
            this.Selected.CellTemplates.Add(this.buttonCell1);
            this.Selected.CellTemplates.Add(this.textCell7);
            this.Selected.Height = 53;
            this.Selected.Name = "Selected";
            // 
            // textCell4
            // 
            this.textCell4.CellSource.ColumnName = "Design";
            this.textCell4.Location = new System.Drawing.Point(6, 4);
            this.textCell4.Name = "TextCellDesign";
            this.textCell4.Size = new System.Drawing.Size(208, 16);
            this.textCell4.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell5
            // 
            this.textCell5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textCell5.CellSource.ColumnName = "CodArt";
            this.textCell5.Location = new System.Drawing.Point(0, 20);
            this.textCell5.Name = "TextCellCodArt";
            this.textCell5.Size = new System.Drawing.Size(200, 16);
            // 
            // textCell6
            // 
            this.textCell6.Alignment = Resco.Controls.AdvancedList.Alignment.TopCenter;
            this.textCell6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.textCell6.CellSource.ColumnName = "Preco";
            this.textCell6.FormatString = "{0:F}€";
            this.textCell6.Location = new System.Drawing.Point(200, 20);
            this.textCell6.Name = "TextCellPreco";
            this.textCell6.Size = new System.Drawing.Size(40, 16);
            // 
            // buttonCell1
            // 
            this.buttonCell1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCell1.Location = new System.Drawing.Point(214, 4);
            this.buttonCell1.Name = "ButtonCellUnL";
            this.buttonCell1.Selectable = true;
            this.buttonCell1.Size = new System.Drawing.Size(26, 17);
            this.buttonCell1.Text = "UnL";
            this.buttonCell1.TextAlignment = Resco.Controls.AdvancedList.Alignment.TopCenter;
            // 
            // textCell7
            // 
            this.textCell7.CellSource.ConstantData = "";
            this.textCell7.Location = new System.Drawing.Point(0, 36);
            this.textCell7.Name = "TextCellAgreg";
            this.textCell7.Size = new System.Drawing.Size(240, 17);
            // 
            // SelectedPesq
            // 
            this.SelectedPesq.BackColor = System.Drawing.Color.FromArgb(255, 207, 99);
            this.SelectedPesq.CellTemplates.Add(this.textCell8);
            this.SelectedPesq.CellTemplates.Add(this.buttonCell2);
            this.SelectedPesq.CellTemplates.Add(this.textCell9);
            this.SelectedPesq.CellTemplates.Add(this.textCell10);
            this.SelectedPesq.CellTemplates.Add(this.textCell11);
            this.SelectedPesq.Height = 53;
            this.SelectedPesq.Name = "SelectedPesq";
            // 
            // textCell8
            // 
            this.textCell8.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textCell8.CellSource.ColumnName = "Design";
            this.textCell8.Location = new System.Drawing.Point(0, 4);
            this.textCell8.Name = "TextCellDesign";
            this.textCell8.Size = new System.Drawing.Size(215, 16);
            this.textCell8.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // buttonCell2
            // 
            this.buttonCell2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCell2.AutoResizeImage = true;
            this.buttonCell2.BorderColor = System.Drawing.Color.Transparent;
            this.buttonCell2.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell2.ImageDefault")));
            this.buttonCell2.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell2.ImagePressed")));
            this.buttonCell2.Location = new System.Drawing.Point(214, 2);
            this.buttonCell2.Name = "ButtonCellSelect";
            this.buttonCell2.PressedBackColor = System.Drawing.Color.Transparent;
            this.buttonCell2.PressedBorderColor = System.Drawing.Color.Transparent;
            this.buttonCell2.PressedForeColor = System.Drawing.Color.Transparent;
            this.buttonCell2.Selectable = true;
            this.buttonCell2.Size = new System.Drawing.Size(26, 18);
            // 
            // textCell9
            // 
            this.textCell9.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textCell9.CellSource.ColumnName = "CodArt";
            this.textCell9.Location = new System.Drawing.Point(0, 20);
            this.textCell9.Name = "TextCellCodArt";
            this.textCell9.Size = new System.Drawing.Size(200, 16);
            // 
            // textCell10
            // 
            this.textCell10.Alignment = Resco.Controls.AdvancedList.Alignment.TopCenter;
            this.textCell10.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.textCell10.CellSource.ColumnName = "Preco";
            this.textCell10.FormatString = "{0:F}€";
            this.textCell10.Location = new System.Drawing.Point(200, 20);
            this.textCell10.Name = "TextCellPreco";
            this.textCell10.Size = new System.Drawing.Size(40, 16);
            // 
            // textCell11
            // 
            this.textCell11.CellSource.ConstantData = "";
            this.textCell11.Location = new System.Drawing.Point(0, 36);
            this.textCell11.Name = "TextCellAgreg";
            this.textCell11.Size = new System.Drawing.Size(239, 17);
            // 
            // toolbarItem1
            // 
            this.toolbarItem1.BackColor = System.Drawing.Color.Black;
            this.toolbarItem1.CustomSize = new System.Drawing.Size(210, 20);
            this.toolbarItem1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.toolbarItem1.ForeColor = System.Drawing.Color.White;
            this.toolbarItem1.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem1.Name = "m_tbItem_Title";
            this.toolbarItem1.Text = "Consulta de Artigos";
            this.toolbarItem1.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            // 
            // toolbarItem2
            // 
            this.toolbarItem2.BackColor = System.Drawing.Color.Black;
            this.toolbarItem2.CustomSize = new System.Drawing.Size(0, 0);
            this.toolbarItem2.ForeColor = System.Drawing.Color.White;
            this.toolbarItem2.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem2.ImageDefault")));
            this.toolbarItem2.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem2.ImagePressed")));
            this.toolbarItem2.Name = "m_tbItem_Close";
            this.toolbarItem2.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Button;
            // 
            // toolbarItem3
            // 
            this.toolbarItem3.BackColor = System.Drawing.Color.Transparent;
            this.toolbarItem3.CustomSize = new System.Drawing.Size(60, 25);
            this.toolbarItem3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.toolbarItem3.ForeColor = System.Drawing.Color.White;
            this.toolbarItem3.ImageAlignment = Resco.Controls.CommonControls.Alignment.TopLeft;
            this.toolbarItem3.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("toolbarItem3.ImagePressed")));
            this.toolbarItem3.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem3.Name = "m_tBarItem_Back";
            this.toolbarItem3.Text = "Voltar";
            this.toolbarItem3.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Button;
            // 
            // toolbarItem4
            // 
            this.toolbarItem4.CustomSize = new System.Drawing.Size(48, 0);
            this.toolbarItem4.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.toolbarItem4.Name = "m_tBarItemSep1";
            this.toolbarItem4.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Separator;
            // 
            // toolbarItem5
            // 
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
            this.toolbarItem5.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Button;
            // 
            // m_advanceList
            // 
            this.m_advanceList.AutoScroll = true;
            this.m_advanceList.BackColor = System.Drawing.Color.Black;
            this.m_advanceList.DataRows.Clear();
            this.m_advanceList.DataSource = null;
            this.m_advanceList.DelayLoad = true;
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
            this.m_advanceList.Templates.Add(this.SelectedPesq);
            this.m_advanceList.TouchScrolling = true;
            this.m_advanceList.ButtonClick += new Resco.Controls.AdvancedList.ButtonEventHandler(this.m_advanceList_ButtonClick);
            this.m_advanceList.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.m_advanceList_RowSelect);
            this.m_advanceList.Click += new System.EventHandler(this.m_advanceList_Click);
            this.m_advanceList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_advanceList_KeyDown);
            // 
            // m_tBarWinMenuTop
            // 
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
            this.m_tBarWinMenuTop.TabIndex = 16;
            this.m_tBarWinMenuTop.ItemEntered += new System.EventHandler(this.m_tBarWinMenuTop_ItemEntered);
            // 
            // m_panel_search
            // 
            this.m_panel_search.BackColor = System.Drawing.Color.Black;
            this.m_panel_search.Controls.Add(this.m_btn_search);
            this.m_panel_search.Controls.Add(this.m_tBoxFilter);
            this.m_panel_search.Controls.Add(this.m_cmb_tipoPesq);
            this.m_panel_search.Controls.Add(this.m_picBox);
            this.m_panel_search.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_panel_search.Location = new System.Drawing.Point(0, 29);
            this.m_panel_search.Name = "m_panel_search";
            this.m_panel_search.Size = new System.Drawing.Size(240, 28);
            // 
            // m_btn_search
            // 
            this.m_btn_search.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_btn_search.AutoTransparent = false;
            this.m_btn_search.BackColor = System.Drawing.SystemColors.Window;
            this.m_btn_search.BorderColor = System.Drawing.Color.Transparent;
            this.m_btn_search.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.ImageButton;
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
            this.m_btn_search.TabIndex = 20;
            this.m_btn_search.TextLocation = new System.Drawing.Point(-1, -1);
            this.m_btn_search.VistaButtonInflate = new System.Drawing.Size(-4, -4);
            this.m_btn_search.Click += new System.EventHandler(this.m_btn_search_Click);
            // 
            // m_tBoxFilter
            // 
            this.m_tBoxFilter.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_tBoxFilter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_tBoxFilter.ForeColor = System.Drawing.Color.Gray;
            this.m_tBoxFilter.Location = new System.Drawing.Point(20, 4);
            this.m_tBoxFilter.Name = "m_tBoxFilter";
            this.m_tBoxFilter.Size = new System.Drawing.Size(134, 21);
            this.m_tBoxFilter.TabIndex = 1;
            this.m_tBoxFilter.Text = "Escrever para procurar";
            this.m_tBoxFilter.GotFocus += new System.EventHandler(this.m_tbFilter_GotFocus);
            this.m_tBoxFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_tbFilter_KeyDown);
            this.m_tBoxFilter.LostFocus += new System.EventHandler(this.m_tbFilter_LostFocus);
            // 
            // m_cmb_tipoPesq
            // 
            this.m_cmb_tipoPesq.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.m_cmb_tipoPesq.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.m_cmb_tipoPesq.Location = new System.Drawing.Point(180, 3);
            this.m_cmb_tipoPesq.Name = "m_cmb_tipoPesq";
            this.m_cmb_tipoPesq.Size = new System.Drawing.Size(60, 20);
            this.m_cmb_tipoPesq.TabIndex = 3;
            this.m_cmb_tipoPesq.SelectedIndexChanged += new System.EventHandler(this.m_cmb_tipoPesq_SelectedIndexChanged);
            // 
            // m_picBox
            // 
            this.m_picBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.m_picBox.BackColor = System.Drawing.Color.White;
            this.m_picBox.Image = ((System.Drawing.Image)(resources.GetObject("m_picBox.Image")));
            this.m_picBox.Location = new System.Drawing.Point(0, 4);
            this.m_picBox.Name = "m_picBox";
            this.m_picBox.Size = new System.Drawing.Size(178, 18);
            // 
            // m_tBarWinMenuBottom
            // 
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
            this.m_tBarWinMenuBottom.TabIndex = 18;
            this.m_tBarWinMenuBottom.ItemEntered += new System.EventHandler(this.m_tBarWinMenuBottom_ItemEntered);
            // 
            // Form_Artigos
            // 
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
            this.Name = "Form_Artigos";
            this.Text = "Artigos";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Form_Artigos_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Artigos_Closing);
            this.m_panel_search.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_btn_search)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
