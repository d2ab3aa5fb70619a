/*
 * Shows a full-screen, searchable list of articles read from the local database. The user can pick
 * one, which closes the form and leaves its code and name in the public properties. On Load the
 * form opens its own database connection, loads the list and applies the starting search type. It
 * closes that connection in Closing. The search box, the Name/Code combo and the options menu all
 * rebuild the list's query from shared state: the search type, the listing mode (TipoPesquisa) and
 * the inventory number (NrInventario). In inventory mode, row buttons and a toolbar item can also
 * force counts to zero.
 */
namespace MelnoVex.Forms
{
    #region libs

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Data;
    using System.Text;

    using Resco.Controls.AdvancedList;
    using Resco.Controls.OutlookControls;
    using Resco.Controls.CommonControls;
    using Resco.Controls.SmartGrid;

    using TI_PDA.Resources;
    using TI_PDA.BD.Queries;
    using TI_PDA.Util;
    using TI_PDA.BD;
    using TI_PDA.MsgBox;

    #endregion

    /// <summary>
    /// Janela Artigos
    /// </summary>
    public class Form_Artigos : Form_Base
    {
        #region Atributos

        /// <summary>
        /// Placeholder shown in the filter box while it is empty. ApplyColor treats this exact text
        /// as "no filter" and skips the reload.
        /// </summary>
        private const string m_sentence         = "Escrever para procurar";
        /// <summary>
        /// Connection owned by this form. It is opened in Load, closed in Closing, and also handed
        /// to the UnL dialog.
        /// </summary>
        private MelnoVex.BD.BDGest m_db = new MelnoVex.BD.BDGest(PDARegistry.GetFullDBPath());
        /// <summary>
        /// Either "Nome" or "Código", matching the combo items. It picks the column that filters
        /// and orders the list, and the keyboard layout.
        /// </summary>
        private string m_searchType;
        /// <summary>
        /// Filled only when the row's select button is pressed, just before the form closes. The
        /// caller reads it through CodArt.
        /// </summary>
        private string m_CodArt                 = "";
        private string m_Design                 = "";
        private float  m_Preco                  = 0;
        /// <summary>
        /// A non-zero value switches row selection into inventory mode: the select button is shown
        /// and the zero-count actions become possible. It is also passed to every inventory query.
        /// </summary>
        private short m_NrInv;
        /// <summary>
        /// Holds a TpPesquisa value that chooses which query LoadDataView and ApplyColor build.
        /// </summary>
        private short m_TpPesquisa;       
        
        /// <summary>
        /// References to cells of the SearchSelected template, cached once in InitComponent so that
        /// RowSelect can add them to and remove them from that template's cell list.
        /// </summary>
        private Resco.Controls.AdvancedList.Cell m_btnUnL;
        private Resco.Controls.AdvancedList.Cell m_btnConfQtd0;
        private Resco.Controls.AdvancedList.Cell m_BtnSelPesq;

        private System.ComponentModel.IContainer components;
        private AdvancedList m_advanceList;
        private Panel m_panel_search;
        private TextBox m_tBoxFilter;
        private ComboBox m_cmb_tipoPesq;
        private PictureBox m_picBox;
        private ImageButton m_btn_search;
        private ContextMenu m_CtxMnu_Opc;
        private MenuItem menuItem_TodosArtigos;
        private MenuItem menuItem_TodosArtigosInvent;
        private MenuItem menuItem_InventCContag;
        private MenuItem menuItem_InventSContag;
        private MenuItem menuItem2;

        #endregion

        #region Construtor

        /// <summary>
        /// The search flag picks the template for the selected row: template 1 ("Selected") when
        /// true, template 2 ("m_SelPesq") when false. The search type is only stored here and is
        /// applied to the combo and keyboard in Load.
        /// </summary>
        public Form_Artigos(bool search, string searchType)
            : base("Artigos", false)
        {
            this.InitializeComponent();
            // Must run after InitializeComponent, because it reads the designer-built templates
            // and the toolbar item it hides on the next line.
            this.InitComponent();  

            HideTbarItems("m_tBarItem_ConfQtd0");

            m_advanceList.SelectedTemplateIndex = search ? 1 : 2;
            m_searchType = searchType;
        }

        private void InitComponent()
        {
            m_tBarWinMenuBottom.Items[PDAToolBar.GetItemIndex(m_tBarWinMenuBottom, "m_tBarItem_Sep2")].CustomSize = new System.Drawing.Size(30, 0);

            ToolbarItem item = new ToolbarItem();
            item.BackColor = System.Drawing.Color.LightGray;
            item.CustomSize = new System.Drawing.Size(70, 25);
            item.Enabled = true;
            item.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            item.BackColor = System.Drawing.Color.Transparent;
            item.ForeColor = System.Drawing.Color.White;
            item.ImageAlignment = Resco.Controls.CommonControls.Alignment.MiddleLeft;
            item.ImagePressed = MainResources.tBar_Icon1;
            item.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Custom;
            item.Name = "m_tBarItem_ConfQtd0";
            item.Text = "Conf. todos";
            item.TextAlignment = Resco.Controls.CommonControls.Alignment.BottomCenter;
            item.ToolbarItemBehavior = Resco.Controls.CommonControls.ToolbarItemBehaviorType.Pages;

            m_tBarWinMenuBottom.Items.Add(item);

            // The first bottom item is renamed so that the toolbar handler can recognise it by
            // name and open the options menu.
            m_tBarWinMenuBottom.Items[0].Name = "m_optMenu";
            m_tBarWinMenuBottom.Items[0].Text = "Opções";

            //tipo de pesquisa
            m_cmb_tipoPesq.Items.Add("Nome");
            // The text of these two items must match the strings compared in ApplyColor,
            // LoadDataView and SelectKeyboardLayout.
            m_cmb_tipoPesq.Items.Add("Código");

            // layout invent
            m_btnUnL          = m_advanceList.Templates[(int)TemplateType.SearchSelected].CellTemplates["ButtonCellUnL"];
            // The lookups are by cell name inside the SearchSelected template. The AddBtn and
            // RemoveBtn helpers later add and remove these same instances.
            m_btnConfQtd0     = m_advanceList.Templates[(int)TemplateType.SearchSelected].CellTemplates["BtnCellQtd0"];
            m_BtnSelPesq      = m_advanceList.Templates[(int)TemplateType.SearchSelected].CellTemplates["m_BtnSelPesq"];
            
            // Each call moves a control to index 0, so the final order puts the Fill-docked list
            // at index 0, laid out last, and the top toolbar at index 3.
            this.Controls.SetChildIndex(this.m_tBarWinMenuTop, 0);
            this.Controls.SetChildIndex(this.m_tBarWinMenuBottom, 0);
            this.Controls.SetChildIndex(this.m_panel_search, 0);
            this.Controls.SetChildIndex(this.m_advanceList, 0);
        }

        /// <summary>
        /// Ocultar o item da menu da Toolbar 
        /// </summary>
        /// <param name="itemname">Nome do Item que se pretende esconder</param>
        private void HideTbarItems(string itemname)
        {
            // Looks the item up by name through PDAToolBar and only changes its visibility, so it
            // can be shown again by ShowTbarItems.
            m_tBarWinMenuBottom.Items[PDAToolBar.GetItemIndex(m_tBarWinMenuBottom, itemname)].Visible = false;
        }

        private void ShowTbarItems(string itemname)
        {
            m_tBarWinMenuBottom.Items[PDAToolBar.GetItemIndex(m_tBarWinMenuBottom, itemname)].Visible = true;
        }

        /// <summary>
        /// The inventory number used by the inventory queries and the zero-count actions. Set it
        /// before the form loads, since Load already uses it.
        /// </summary>
        public short NrInventario
        {
            set { m_NrInv = value; }
            get { return m_NrInv; }
        }

        /// <summary>
        /// Setting this property does not reload the list. The menu handlers set it first and then
        /// call LoadDataView, which reads the stored value.
        /// </summary>
        public short TipoPesquisa
        {
            get
            {
                return m_TpPesquisa;
            }
            set
            {
                string txt;

                switch ((TpPesquisa)value)
                {
                    case TpPesquisa.ShowArtEmInven:
                        txt = "Artigos (em Inventário)" ;
                        break;
                    case TpPesquisa.ShowArtComCont:
                        txt = "Artigos (Invent.C/Contag.)";
                        break;
                    case TpPesquisa.ShowArtSemCont:
                        txt = "Artigos (Invent.S/Contag.)";
                        break;
                    default: //all artigos
                        txt = "Artigos (todos)";
                        break;
                }

                // Ticks the menu entry whose index equals the value. For example, ShowArtComCont
                // (3) ticks the fourth entry, "Artigos com contagem".
                CheckContextMenuOption(value);

                //atualiza a statusBar
                m_tBarWinMenuTop.Items[0].Text = txt;

                m_TpPesquisa = value;
            }
        }

        #endregion
        
        #region Eventos
        
        /// <summary>
        /// On a failed connection or load, the form reports the error and closes before the combo
        /// or keyboard is touched.
        /// </summary>
        private void Form_Artigos_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (m_db.OpenConnection() != BDReturn.ReturnSUCCESS)
            {
                ShowMsgBox.ShowErr("Erro ao conectar a BD!");
                this.Close();
                return;
            }
            if (!LoadDataView())
            {
                ShowMsgBox.ShowErr("Erro ao carregar a lista de artigos!");
                this.Close();
                return;
            }

            SelectKeyboardLayout(m_searchType);
            // Choosing the combo entry that matches the constructor's search type raises
            // SelectedIndexChanged, which in turn runs ApplyColor on the freshly loaded list.
            m_cmb_tipoPesq.SelectedIndex = m_cmb_tipoPesq.Items.IndexOf(m_searchType);

            // obtem foco
            m_advanceList.Focus();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Carrega os datas para a datagrid
        /// </summary>
        /// <returns>True caso tenha corrido tudo bem</returns>
        private bool LoadDataView()
        {
            // Only the plain all-articles query uses this column. The inventory variants pass null
            // for ordering and filter, so they list the inventory unfiltered.
            string where      = m_searchType == "Código" ? "CodArt" : "Design";
            string query      = "";
            string[] col      = { "Exist" };
            string[] templCol = { "AI_Art", "CodArt", "Design", "Preco" };

            // The three inventory modes differ only in the second argument: 0, 1 and -1 for
            // ShowArtEmInven, ShowArtComCont and ShowArtSemCont.
            switch ((TpPesquisa)m_TpPesquisa)
            {
                case TpPesquisa.ShowAllArtigos: //all Artigos
                    query = SELECT_Queries.GetTBL_Art(where);
                    break;
                case TpPesquisa.ShowArtEmInven:
                    query = SELECT_Queries.GetTBL_ArtANDTBL_RecInv(m_NrInv, 0, col, templCol, null, null, false);
                    break;
                case TpPesquisa.ShowArtComCont:
                    query = SELECT_Queries.GetTBL_ArtANDTBL_RecInv(m_NrInv, 1, col, templCol, null, null, false);
                    break;
                case TpPesquisa.ShowArtSemCont:
                    query = SELECT_Queries.GetTBL_ArtANDTBL_RecInv(m_NrInv, -1, col, templCol, null, null, false);
                    break;
            }

			m_db.SqlCmd.CommandText = query;
			// Attaches the form's command object to the list. ApplyColor later changes only the
			// command text, so this must have run first.
			m_advanceList.DbConnector.Command = m_db.SqlCmd;
            m_advanceList.Reload();
			// Resets the cursor to the first row after every reload, so a previous position never
			// points past the new rows.
			m_advanceList.ActiveRowIndex = 0;

			return true;
        }

        //proprieades publicas
        public float Preco
        {
            get
            {
                return m_Preco;
            }
        }

        public string CodArt
        {
            get
            {
                return m_CodArt;
            }
        }

        public string Design
        {
            get
            {
                return m_Design;
            }
        }

        /// <summary>
        /// Lets the caller lock the Name/Code combo so the search type stays fixed.
        /// </summary>
        public bool TipoPesquisaEnabled
        {
            get
            {
                return m_cmb_tipoPesq.Enabled;
            }
            set
            {
                m_cmb_tipoPesq.Enabled = value;
            }
        }

        /// <summary>
        /// Closes the connection opened in Load, whichever way the form is closed.
        /// </summary>
        private void Form_Artigos_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            m_db.CloseConnection();
        }

        #region Utilities

        /// <summary>
        /// Defenir uma determinada cor a uma determinada textCell
        /// </summary>
        /// <param name="template">Template onde a textCell está localizada</param>
        /// <param name="textCellName">Nome da textCell</param>
        /// <param name="value">Valor</param>
        private void SetTemplateSelection(int template, string textCellName, string value)
        {
            ((TextCell)m_advanceList.Templates[template].CellTemplates[textCellName]).SelectedText
                = value;
        }

        /// <summary>
        /// Limpar o Marcador de uma determinada textCell
        /// </summary>
        /// <param name="template">Template onde a textCell está localizada</param>
        /// <param name="textCellName">Nome da textCell</param>
        private void ClearTemplateSelection(int template, string textCellName)
        {
            ((TextCell)m_advanceList.Templates[template].CellTemplates[textCellName]).SelectedText
                = String.Empty;
        }

        /// <summary>
        /// Does two things. It puts the filter text into the marker of the Design or CodArt cell in
        /// all three templates (indices 0 to 2) and clears the other cell. It then reloads the
        /// list: the full list when the filter is empty, or a filtered query otherwise. Any search
        /// type other than "Nome" or "Código" returns before either step.
        /// </summary>
        private void ApplyColor()
        {
            switch (m_searchType)
            {
                //mete os datas da barra de pesquisa e limpa os codigos
                case "Nome":
                    for (int i = 0; i < 3; i++)
                    {
                        SetTemplateSelection(i, "TextCellDesign", m_tBoxFilter.Text);
                        ClearTemplateSelection(i, "TextCellCodArt");
                    }
                    break;

                    //limpa os datas da barra de pesquisa e mete os codigos
                case "Código":
                    for (int i = 0; i < 3; i++)
                    {
                        ClearTemplateSelection(i, "TextCellDesign");
                        SetTemplateSelection(i, "TextCellCodArt", m_tBoxFilter.Text);
                    }
                    break;
                default:
                    return;
            }


            // An empty box reloads the unfiltered list through LoadDataView. The placeholder text
            // leaves the current rows untouched.
            if (!m_tBoxFilter.Text.Equals(""))
            {
                if (!m_tBoxFilter.Text.Equals(m_sentence))
                {
                    string[] col = { "Exist" };
                    string[] templCol = { "AI_Art", "CodArt", "Design", "Preco" };
                    string orderBY = "Design";
                    string query = SELECT_Queries.GetTBL_Art_Descr(m_tBoxFilter.Text, false);
                    // For example, with "Código" and filter "123", the all-articles mode uses
                    // GetTBL_Art_Cod("123"). ShowArtComCont instead calls
                    // GetTBL_ArtANDTBL_RecInv(m_NrInv, 1, ..., "CodArt", "123", false).
                    if (m_searchType == "Código")
                    {
                        orderBY = "CodArt";
                        query = SELECT_Queries.GetTBL_Art_Cod(m_tBoxFilter.Text, false);
                    }
                    
                    // The modes without a case here, ShowAllArtigos and ShowArtSeparat, keep the
                    // name or code query built above.
                    switch (m_TpPesquisa)
                    {
                        case (int)TpPesquisa.ShowArtEmInven:
                            query = SELECT_Queries.GetTBL_ArtANDTBL_RecInv(m_NrInv, 0, col, templCol, orderBY, m_tBoxFilter.Text, false);
                            break;
                        case (int)TpPesquisa.ShowArtComCont:
                            query = SELECT_Queries.GetTBL_ArtANDTBL_RecInv(m_NrInv, 1, col, templCol, orderBY, m_tBoxFilter.Text, false);
                            break;
                        case (int)TpPesquisa.ShowArtSemCont:
                            query = SELECT_Queries.GetTBL_ArtANDTBL_RecInv(m_NrInv, -1, col, templCol, orderBY, m_tBoxFilter.Text, false);
                            break;
                    }
                    m_advanceList.DbConnector.CommandText = query;
                    m_advanceList.Reload();
                    m_advanceList.ActiveRowIndex = 0;
                }
            }
            else
            {
                LoadDataView();
            }
        }

        # endregion

        /// <summary>
        /// The combo, the keyboard and the list marker must switch together. ApplyColor also reruns
        /// the search with the current filter under the new column.
        /// </summary>
        private void m_cmb_tipoPesq_SelectedIndexChanged(object sender, EventArgs e)
        {
            //escolhe o tipo de pesquisa
            m_searchType = m_cmb_tipoPesq.Items[m_cmb_tipoPesq.SelectedIndex].ToString();
            SelectKeyboardLayout(m_searchType);
            ApplyColor();
            m_advanceList.ActiveRowIndex = 0;
        }

        /// <summary>
        /// Clears the placeholder on entry so that typing does not append to it, and switches to
        /// black text.
        /// </summary>
        private void m_tbFilter_GotFocus(object sender, EventArgs e)
        {
            //ao ganhas foco
            if (m_tBoxFilter.Text.Equals(m_sentence))
            {
                m_tBoxFilter.Text = "";
                m_tBoxFilter.ForeColor = System.Drawing.Color.Black;
            }
        }

        /// <summary>
        /// Restores the gray placeholder only when the box was left empty. Typed text is kept.
        /// </summary>
        private void m_tbFilter_LostFocus(object sender, EventArgs e)
        {
            //ao perder-se o foco
            if (String.IsNullOrEmpty(m_tBoxFilter.Text))
            {
                m_tBoxFilter.Text = m_sentence;
                m_tBoxFilter.ForeColor = System.Drawing.Color.Gray;
            }
        }

        private void m_tbFilter_KeyDown(object sender, KeyEventArgs e)
        {
            //quando se carrega na tecla enter
            if (e.KeyCode == Keys.Enter) Search();
            else Move(e);
        }

        private void m_btn_search_Click(object sender, EventArgs e)
        {
            //click to pesquisar bitmap
            Search();
        }

        /// <summary>
        /// Faz a pesquisa pelo código ou nome
        /// </summary>
        private void Search()
        {
            ApplyColor();
            m_advanceList.ActiveRowIndex = 0;
        }

        #region Lista

        private void m_advanceList_Click(object sender, EventArgs e)
        {
            m_advanceList.Focus();
        }

        /// <summary>
        /// Carregou num botão da list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_advanceList_ButtonClick(object sender, Resco.Controls.AdvancedList.CellEventArgs e)
        {
            // Any failure, including a row without a convertible AI_Art, is shown in a message box
            // instead of propagating.
            try
            {
                int ai_Art = Convert.ToInt32(e.DataRow["AI_Art"]);
                switch (e.Cell.Name)
                {
                    // Stores the row's code and name before closing, so the caller can read CodArt
                    // and Design once ShowDialog returns.
                    case "m_BtnSelPesq":
                        m_CodArt = e.DataRow["CodArt"].ToString();
                        m_Design = e.DataRow["Design"].ToString();
                        this.Close();
                        break;
                    case "ButtonCellUnL":
                        // The dialog shares this form's open connection, and the using block
                        // disposes it when it closes.
                        using (Form_ArtigosUnL UnL = new Form_ArtigosUnL(m_db, ai_Art))
                        {
                            UnL.ShowDialog();
                        }
                        break;
                    case "BtnCellQtd0":
                        if (ShowMsgBox.ShowQuest("Tem a certeza que pretende validar contagem do artigo a zero?") == DialogResult.Yes)
                        {
                            // Needs the inventory record of this article in m_NrInv. On a
                            // successful reset, the row is removed from the list shown, without a
                            // reload.
                            FTBLRecInv recInv = m_db.GetRecInvInfo(ai_Art, m_NrInv);
                            if (recInv != null)
                            {
                                if (m_db.ResetRecInv(m_NrInv, recInv.AI_Inv, false) == BDReturn.ReturnSUCCESS)
                                    m_advanceList.DataRows[e.RowIndex].Delete();
                            }
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                ShowMsgBox.ShowErr(ex.Message);
            }
        }

        /// <summary>
        /// Evento disparado ao clicar numa linha da Advanced List
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_advanceList_RowSelect(object sender, RowEventArgs e)
        {
            //se não existe no UnL
            if (!m_db.ExisteCodigoUnl(Convert.ToInt32(e.DataRow["AI_Art"])))
            {
                AddBtnUnL((int)TemplateType.SearchSelected);
            }
            else
            {
                //adiciona o botao 
                RemoveBtnUnL((int)TemplateType.SearchSelected);
            }

            //se é invent 
            if (m_NrInv != 0)
            {
                AddBtnSelPesq((int)TemplateType.SearchSelected);

                // The single and bulk zero-count actions are offered only in inventory mode and
                // only when listing articles without a count.
                if (m_TpPesquisa == (short)TpPesquisa.ShowArtSemCont)
                {
                    AddBtnCongQtd0((int)TemplateType.SearchSelected);
                    ShowTbarItems("m_tBarItem_ConfQtd0");
                }
                else
                {
                    RemoveBtnCongQtd0((int)TemplateType.SearchSelected);
                    HideTbarItems("m_tBarItem_ConfQtd0");
                }
            }
            else
            {
                RemoveBtnSelPesq((int)TemplateType.SearchSelected);
                RemoveBtnCongQtd0((int)TemplateType.SearchSelected);
                HideTbarItems("m_tBarItem_ConfQtd0");
            }

            // The parts are joined with a backslash. For example, with the NrSerie and Lotes flags
            // set the text is "NrSerie \ Lotes ". With no flags, or no article found, the text is
            // empty.
            StringBuilder layoutInfo = new StringBuilder();
            FTBLArt art = m_db.GetArtInfoCod(Convert.ToInt32(e.DataRow["AI_Art"]));
            if (art != null)
            {
                if (MyUtil.GetBit(art.Flags, (int)Flags.NrSerie)) layoutInfo.Append("NrSerie ");
                if (MyUtil.GetBit(art.Flags, (int)Flags.Lotes)) layoutInfo.AppendFormat("{0} Lotes ", layoutInfo.Length != 0 ? @"\" : "");
                if (MyUtil.GetBit(art.Flags, (int)Flags.DtValidade)) layoutInfo.AppendFormat("{0} DtValidade ", layoutInfo.Length != 0 ? @"\" : "");
                if (MyUtil.GetBit(art.Flags, (int)Flags.Variantes)) layoutInfo.AppendFormat("{0} Qtd Alt. ", layoutInfo.Length != 0 ? @"\" : "");
            }
            m_advanceList.Templates[(int)TemplateType.SearchUnselected].CellTemplates["TextCellAgreg"].CellSource.ConstantData = layoutInfo.ToString();
            m_advanceList.Templates[(int)TemplateType.SearchSelected].CellTemplates["TextCellAgreg"].CellSource.ConstantData = layoutInfo.ToString();
        }

        /// <summary>
        /// The Contains check keeps the same cell from being added twice when rows are selected
        /// repeatedly.
        /// </summary>
        private void AddBtnSelPesq(int template)
        {
            if (!m_advanceList.Templates[template].CellTemplates.Contains(m_BtnSelPesq))
                m_advanceList.Templates[template].CellTemplates.Add(m_BtnSelPesq);
        }
        private void RemoveBtnSelPesq(int template)
        {
            if (m_advanceList.Templates[template].CellTemplates.Contains(m_BtnSelPesq))
                m_advanceList.Templates[template].CellTemplates.Remove(m_BtnSelPesq);
        }
        private void RemoveBtnCongQtd0(int template)
        {
            if (m_advanceList.Templates[template].CellTemplates.Contains(m_btnConfQtd0))
                m_advanceList.Templates[template].CellTemplates.Remove(m_btnConfQtd0);
        }
        private void AddBtnCongQtd0(int template)
        {
            if (!m_advanceList.Templates[template].CellTemplates.Contains(m_btnConfQtd0))
                m_advanceList.Templates[template].CellTemplates.Add(m_btnConfQtd0);

        }
        private void RemoveBtnUnL(int template)
        {
            if (!m_advanceList.Templates[template].CellTemplates.Contains(m_btnUnL))
                m_advanceList.Templates[template].CellTemplates.Add(m_btnUnL);
        }
        private void AddBtnUnL(int template)
        {
            if (m_advanceList.Templates[template].CellTemplates.Contains(m_btnUnL))
                m_advanceList.Templates[template].CellTemplates.Remove(m_btnUnL);
        }

        private void m_advanceList_KeyDown(object sender, KeyEventArgs e)
        {
            Move(e);
        }

        #endregion

        /// <summary>
        /// Up and Down move the cursor with wrap-around and are marked handled, so the control's
        /// own key handling does not run as well. Other keys pass through.
        /// </summary>
        private void Move(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Down:
                    MoveDown();
                    e.Handled = true;
                    break;
                case Keys.Up:
                    MoveUp();
                    e.Handled = true;
                    break;
                case Keys.Right:
                    break;
            }
        }

        /// <summary>
        /// Move cima
        /// </summary>
        private void MoveUp()
        {
            if (m_advanceList.ActiveRowIndex > 0)
                m_advanceList.ActiveRowIndex--;
            else
                m_advanceList.ActiveRowIndex = m_advanceList.DataRows.Count - 1;
        }

        /// <summary>
        /// Move baixo
        /// </summary>
        private void MoveDown()
        {
            if (m_advanceList.DataRows.Count - 1 > m_advanceList.ActiveRowIndex)
                m_advanceList.ActiveRowIndex++;
            else
                m_advanceList.ActiveRowIndex = 0;
        }

        #endregion

        # region ToolBar

        /// <summary>
        /// Sobreponto ao metdo da toolbar temos que reagir aos eventos da toolbar
        /// </summary>
        /// <param name="sender">Objecto que activou o evento</param>
        /// <param name="e">Argumentos do evento</param>
        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {

            // A negative SelectedIndex means no item is selected, so the code returns before it
            // indexes the item list.
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;

            switch (m_tBarWinMenuBottom.Items[m_tBarWinMenuBottom.SelectedIndex].Name)
            {
                case "m_optMenu":
                    this.SetContextMenu();
                    break;

                case "m_tBarItem_ConfQtd0":
                    // Resets the counts of the whole inventory m_NrInv at once, then rebuilds the
                    // list in the current mode.
                    if (ShowMsgBox.ShowQuest("Tem a certeza que pretende forçar a zero a contagem de todos artigos não inventariados?") == DialogResult.Yes)
                    {
                        if (m_db.ResetRecInv(m_NrInv, false) == BDReturn.ReturnSUCCESS)
                            this.LoadDataView();
                    }
                    break;

                case "m_tBarItem_Keyboard":
                    // m_isKeyBoardOn and the show and hide calls come from the base form, and
                    // pressing the item toggles between them.
                    if (m_isKeyBoardOn) HideKeyboard();
                    else ShowKeyboard();
                    break;
            }
        }

        private void SetContextMenu()
        {

            int itemLocationX = m_tBarWinMenuBottom.Location.X;
            int itemLocationY = this.Height - m_tBarWinMenuBottom.Height;

            int menuHeight = m_CtxMnu_Opc.MenuItems.Count;

            // The menu is attached only long enough to show it just below the toolbar top, at
            // offset (0, 25), and is then detached again.
            m_tBarWinMenuBottom.ContextMenu = m_CtxMnu_Opc;
            m_tBarWinMenuBottom.ContextMenu.Show(m_tBarWinMenuBottom, new System.Drawing.Point(0, 25));
            m_tBarWinMenuBottom.ContextMenu = null;
        }

        /// <summary>
        /// The four menu handlers set the mode before reloading, because LoadDataView reads
        /// m_TpPesquisa.
        /// </summary>
        private void menuItem_TodosArtigos_Click(object sender, EventArgs e)
        {
            TipoPesquisa = (short)TpPesquisa.ShowAllArtigos;
            LoadDataView();
        }

        private void menuItem_TodosArtigosInvent_Click(object sender, EventArgs e)
        {
            TipoPesquisa = (short)TpPesquisa.ShowArtEmInven;
            LoadDataView();
        }

        private void menuItem_InventCContag_Click(object sender, EventArgs e)
        {
            TipoPesquisa = (short)TpPesquisa.ShowArtComCont;
            LoadDataView();
        }

        private void menuItem_InventSContag_Click(object sender, EventArgs e)
        {
            TipoPesquisa = (short)TpPesquisa.ShowArtSemCont;
            LoadDataView();
        }

        private void CheckContextMenuOption(int tpPesquisa)
        {
            // Goes through indices 0 to 4, which are all five entries including the separator at
            // index 2, and ticks only the entry whose index equals the given mode.
            for (int i = 0; i <= (int)TpPesquisa.ShowArtSemCont; i++)
            {
                m_CtxMnu_Opc.MenuItems[i].Checked = (i == tpPesquisa);
            }
        }

        #endregion

        #region SIP

        /// <summary>
        /// Any text other than the two combo items leaves the on-screen keyboard as it is.
        /// </summary>
        private void SelectKeyboardLayout(string tpPesquisa)
        {
            switch (tpPesquisa)
            {
                case "Nome": m_PnKeyboard.ChangeToAlfabetic(); break;
                case "Código": m_PnKeyboard.ChangeToNumeric(); break;
            }            
        }

        #endregion

        #region Inicializaçoes
        #region Enum

        /// <summary>
        /// The values match the positions in the options menu. ShowArtSeparat (2) sits at the
        /// separator's index and has no handler of its own.
        /// </summary>
        public enum TpPesquisa : int
        {
            ShowAllArtigos      = 0,
            ShowArtEmInven      = 1,
            ShowArtSeparat      = 2,
            ShowArtComCont      = 3,
            ShowArtSemCont      = 4
        }

        #endregion
        /// <summary>
        /// Frees the designer components before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three row templates in this order: index 0 "Normal", index 1 "Selected" and index
        /// 2 "m_SelPesq". The constructor and ApplyColor rely on these indices. The button and text
        /// cell names set here are the names InitComponent and the ButtonClick switch look up.
        /// </summary>
        private void InitializeComponent()
        {
            Resco.Controls.AdvancedList.RowTemplate rowTemplate1 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell cell1 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell cell2 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell cell3 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.RowTemplate rowTemplate2 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell cell4 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell cell5 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell cell6 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.ButtonCell cell7 = new Resco.Controls.AdvancedList.ButtonCell();
            Resco.Controls.AdvancedList.TextCell cell8 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.ButtonCell cell9 = new Resco.Controls.AdvancedList.ButtonCell();
            Resco.Controls.AdvancedList.ButtonCell cell10 = new Resco.Controls.AdvancedList.ButtonCell();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Artigos));
            Resco.Controls.AdvancedList.RowTemplate rowTemplate3 = new Resco.Controls.AdvancedList.RowTemplate();
            Resco.Controls.AdvancedList.TextCell cell11 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.ButtonCell cell12 = new Resco.Controls.AdvancedList.ButtonCell();
            Resco.Controls.AdvancedList.TextCell cell13 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell cell14 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.TextCell cell15 = new Resco.Controls.AdvancedList.TextCell();
            Resco.Controls.AdvancedList.ButtonCell cell16 = new Resco.Controls.AdvancedList.ButtonCell();
            this.m_advanceList = new Resco.Controls.AdvancedList.AdvancedList();
            this.m_panel_search = new System.Windows.Forms.Panel();
            this.m_btn_search = new Resco.Controls.OutlookControls.ImageButton();
            this.m_tBoxFilter = new System.Windows.Forms.TextBox();
            this.m_cmb_tipoPesq = new System.Windows.Forms.ComboBox();
            this.m_picBox = new System.Windows.Forms.PictureBox();
            this.m_CtxMnu_Opc = new System.Windows.Forms.ContextMenu();
            this.menuItem_TodosArtigos = new System.Windows.Forms.MenuItem();
            this.menuItem_TodosArtigosInvent = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem_InventCContag = new System.Windows.Forms.MenuItem();
            this.menuItem_InventSContag = new System.Windows.Forms.MenuItem();
            this.m_panel_search.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_btn_search)).BeginInit();
            this.SuspendLayout();
            // 
            // m_advanceList
            // 
            this.m_advanceList.AutoScroll = true;
            this.m_advanceList.BackColor = System.Drawing.Color.Black;
            this.m_advanceList.DataRows.Clear();
            this.m_advanceList.DelayLoad = true;
            this.m_advanceList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advanceList.GridColor = System.Drawing.Color.DimGray;
            this.m_advanceList.Location = new System.Drawing.Point(0, 28);
            this.m_advanceList.Name = "m_advanceList";
            this.m_advanceList.SelectedTemplateIndex = 1;
            this.m_advanceList.ShowScrollbar = false;
            this.m_advanceList.Size = new System.Drawing.Size(240, 292);
            this.m_advanceList.TabIndex = 0;
            rowTemplate1.BackColor = System.Drawing.Color.Gainsboro;
            cell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            cell1.CellSource.ColumnName = "Design";
            cell1.Location = new System.Drawing.Point(0, 4);
            cell1.Name = "TextCellDesign";
            cell1.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            cell1.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            cell1.Size = new System.Drawing.Size(240, 16);
            cell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            cell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            cell2.CellSource.ColumnName = "CodArt";
            cell2.Location = new System.Drawing.Point(0, 20);
            cell2.Name = "TextCellCodArt";
            cell2.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            cell2.SelectedForeColor = System.Drawing.SystemColors.WindowText;
            cell2.Size = new System.Drawing.Size(200, 16);
            cell3.Alignment = Resco.Controls.AdvancedList.Alignment.Right;
            cell3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            cell3.CellSource.ColumnName = "Exist";
            cell3.Location = new System.Drawing.Point(200, 20);
            cell3.Name = "TextCellExist";
            cell3.SelectedBackColor = System.Drawing.Color.Transparent;
            cell3.SelectedForeColor = System.Drawing.Color.Transparent;
            cell3.Size = new System.Drawing.Size(40, 16);
            rowTemplate1.CellTemplates.Add(cell1);
            rowTemplate1.CellTemplates.Add(cell2);
            rowTemplate1.CellTemplates.Add(cell3);
            rowTemplate1.Height = 40;
            rowTemplate1.Name = "Normal";
            rowTemplate2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            cell4.CellSource.ColumnName = "Design";
            cell4.Location = new System.Drawing.Point(2, 3);
            cell4.Name = "TextCellDesign";
            cell4.Size = new System.Drawing.Size(180, 17);
            cell4.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            cell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            cell5.CellSource.ColumnName = "CodArt";
            cell5.Location = new System.Drawing.Point(0, 20);
            cell5.Name = "TextCellCodArt";
            cell5.Size = new System.Drawing.Size(200, 16);
            cell6.Alignment = Resco.Controls.AdvancedList.Alignment.Right;
            cell6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            cell6.CellSource.ColumnName = "Exist";
            cell6.Location = new System.Drawing.Point(76, 53);
            cell6.Name = "TextCellExist";
            cell6.Size = new System.Drawing.Size(75, 17);
            cell7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            cell7.Location = new System.Drawing.Point(1, 53);
            cell7.Name = "ButtonCellUnL";
            cell7.Selectable = true;
            cell7.Size = new System.Drawing.Size(60, 17);
            cell7.Text = "UnL";
            cell8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            cell8.CellSource.ConstantData = "";
            cell8.Location = new System.Drawing.Point(0, 36);
            cell8.Name = "TextCellAgreg";
            cell8.Size = new System.Drawing.Size(180, 17);
            cell9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            cell9.Location = new System.Drawing.Point(179, 53);
            cell9.Name = "BtnCellQtd0";
            cell9.Selectable = true;
            cell9.Size = new System.Drawing.Size(60, 17);
            cell9.Text = "ConfQtd";
            cell10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            cell10.BorderColor = System.Drawing.Color.Transparent;
            cell10.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell3.ImageDefault")));
            cell10.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell3.ImagePressed")));
            cell10.Location = new System.Drawing.Point(200, 19);
            cell10.Name = "m_BtnSelPesq";
            cell10.PressedBackColor = System.Drawing.Color.Transparent;
            cell10.PressedBorderColor = System.Drawing.Color.Transparent;
            cell10.PressedForeColor = System.Drawing.Color.Transparent;
            cell10.Selectable = true;
            cell10.Size = new System.Drawing.Size(40, 17);
            rowTemplate2.CellTemplates.Add(cell4);
            rowTemplate2.CellTemplates.Add(cell5);
            rowTemplate2.CellTemplates.Add(cell6);
            rowTemplate2.CellTemplates.Add(cell7);
            rowTemplate2.CellTemplates.Add(cell8);
            rowTemplate2.CellTemplates.Add(cell9);
            rowTemplate2.CellTemplates.Add(cell10);
            rowTemplate2.Height = 75;
            rowTemplate2.Name = "Selected";
            rowTemplate3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(207)))), ((int)(((byte)(99)))));
            cell11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            cell11.CellSource.ColumnName = "Design";
            cell11.Location = new System.Drawing.Point(0, 4);
            cell11.Name = "TextCellDesign";
            cell11.Size = new System.Drawing.Size(200, 17);
            cell11.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            cell12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            cell12.AutoResizeImage = true;
            cell12.BorderColor = System.Drawing.Color.Transparent;
            cell12.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell4.ImageDefault")));
            cell12.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell4.ImagePressed")));
            cell12.Location = new System.Drawing.Point(200, 3);
            cell12.Name = "m_BtnSelPesq";
            cell12.PressedBackColor = System.Drawing.Color.Transparent;
            cell12.PressedBorderColor = System.Drawing.Color.Transparent;
            cell12.PressedForeColor = System.Drawing.Color.Transparent;
            cell12.Selectable = true;
            cell12.Size = new System.Drawing.Size(40, 17);
            cell13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            cell13.CellSource.ColumnName = "CodArt";
            cell13.Location = new System.Drawing.Point(0, 20);
            cell13.Name = "TextCellCodArt";
            cell13.Size = new System.Drawing.Size(200, 16);
            cell14.Alignment = Resco.Controls.AdvancedList.Alignment.Right;
            cell14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            cell14.CellSource.ColumnName = "Exist";
            cell14.Location = new System.Drawing.Point(200, 20);
            cell14.Name = "TextCellExist";
            cell14.Size = new System.Drawing.Size(40, 16);
            cell15.CellSource.ConstantData = "";
            cell15.Location = new System.Drawing.Point(0, 36);
            cell15.Name = "TextCellAgreg";
            cell15.Size = new System.Drawing.Size(180, 17);
            cell16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            cell16.Location = new System.Drawing.Point(180, 36);
            cell16.Name = "BtnCellQtd0";
            cell16.Selectable = true;
            cell16.Size = new System.Drawing.Size(60, 17);
            cell16.Text = "ConfQtd";
            rowTemplate3.CellTemplates.Add(cell11);
            rowTemplate3.CellTemplates.Add(cell12);
            rowTemplate3.CellTemplates.Add(cell13);
            rowTemplate3.CellTemplates.Add(cell14);
            rowTemplate3.CellTemplates.Add(cell15);
            rowTemplate3.CellTemplates.Add(cell16);
            rowTemplate3.Height = 53;
            rowTemplate3.Name = "m_SelPesq";
            this.m_advanceList.Templates.Add(rowTemplate1);
            this.m_advanceList.Templates.Add(rowTemplate2);
            this.m_advanceList.Templates.Add(rowTemplate3);
            this.m_advanceList.TouchScrolling = true;
            this.m_advanceList.ButtonClick += new Resco.Controls.AdvancedList.ButtonEventHandler(this.m_advanceList_ButtonClick);
            this.m_advanceList.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.m_advanceList_RowSelect);
            this.m_advanceList.Click += new System.EventHandler(this.m_advanceList_Click);
            this.m_advanceList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_advanceList_KeyDown);
            // 
            // m_panel_search
            // 
            this.m_panel_search.BackColor = System.Drawing.Color.Black;
            this.m_panel_search.Controls.Add(this.m_btn_search);
            this.m_panel_search.Controls.Add(this.m_tBoxFilter);
            this.m_panel_search.Controls.Add(this.m_cmb_tipoPesq);
            this.m_panel_search.Controls.Add(this.m_picBox);
            this.m_panel_search.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_panel_search.Location = new System.Drawing.Point(0, 0);
            this.m_panel_search.Name = "m_panel_search";
            this.m_panel_search.Size = new System.Drawing.Size(240, 28);
            // 
            // m_btn_search
            // 
            this.m_btn_search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btn_search.AutoTransparent = false;
            this.m_btn_search.BackColor = System.Drawing.SystemColors.Window;
            this.m_btn_search.BorderColor = System.Drawing.Color.Transparent;
            this.m_btn_search.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.Image;
            this.m_btn_search.Checked = false;
            this.m_btn_search.FocusedColor = System.Drawing.Color.Black;
            this.m_btn_search.ForeColor = System.Drawing.Color.Black;
            this.m_btn_search.GradientColors = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.Black, Resco.Controls.OutlookControls.FillDirection.TopToBottom);
            this.m_btn_search.GradientColorsPressed = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.Black, System.Drawing.Color.LightGray, Resco.Controls.OutlookControls.FillDirection.TopToBottom);
            this.m_btn_search.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_btn_search.ImageDefault")));
            this.m_btn_search.ImageLocation = new System.Drawing.Point(-1, -1);
            this.m_btn_search.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_btn_search.ImagePressed")));
            this.m_btn_search.Location = new System.Drawing.Point(154, 4);
            this.m_btn_search.MaxStretchImageSize = new System.Drawing.Size(-1, -1);
            this.m_btn_search.Name = "m_btn_search";
            this.m_btn_search.PressedBackColor = System.Drawing.Color.PowderBlue;
            this.m_btn_search.PressedBorderColor = System.Drawing.Color.SteelBlue;
            this.m_btn_search.Size = new System.Drawing.Size(24, 18);
            this.m_btn_search.StretchImage = true;
            this.m_btn_search.TabIndex = 20;
            this.m_btn_search.TextLocation = new System.Drawing.Point(-1, -1);
            this.m_btn_search.VistaButtonInflate = new System.Drawing.Size(-4, -4);
            this.m_btn_search.Click += new System.EventHandler(this.m_btn_search_Click);
            // 
            // m_tBoxFilter
            // 
            this.m_tBoxFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.m_cmb_tipoPesq.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmb_tipoPesq.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.m_cmb_tipoPesq.Location = new System.Drawing.Point(180, 3);
            this.m_cmb_tipoPesq.Name = "m_cmb_tipoPesq";
            this.m_cmb_tipoPesq.Size = new System.Drawing.Size(60, 20);
            this.m_cmb_tipoPesq.TabIndex = 3;
            this.m_cmb_tipoPesq.SelectedIndexChanged += new System.EventHandler(this.m_cmb_tipoPesq_SelectedIndexChanged);
            // 
            // m_picBox
            // 
            this.m_picBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_picBox.BackColor = System.Drawing.Color.White;
            this.m_picBox.Image = ((System.Drawing.Image)(resources.GetObject("m_picBox.Image")));
            this.m_picBox.Location = new System.Drawing.Point(0, 4);
            this.m_picBox.Name = "m_picBox";
            this.m_picBox.Size = new System.Drawing.Size(178, 18);
            // 
            // m_CtxMnu_Opc
            // 
            this.m_CtxMnu_Opc.MenuItems.Add(this.menuItem_TodosArtigos);
            this.m_CtxMnu_Opc.MenuItems.Add(this.menuItem_TodosArtigosInvent);
            this.m_CtxMnu_Opc.MenuItems.Add(this.menuItem2);
            this.m_CtxMnu_Opc.MenuItems.Add(this.menuItem_InventCContag);
            this.m_CtxMnu_Opc.MenuItems.Add(this.menuItem_InventSContag);
            // 
            // menuItem_TodosArtigos
            // 
            this.menuItem_TodosArtigos.Checked = true;
            this.menuItem_TodosArtigos.Text = "Todos artigos";
            this.menuItem_TodosArtigos.Click += new System.EventHandler(this.menuItem_TodosArtigos_Click);
            // 
            // menuItem_TodosArtigosInvent
            // 
            this.menuItem_TodosArtigosInvent.Text = "Artigos em Inventariação";
            this.menuItem_TodosArtigosInvent.Click += new System.EventHandler(this.menuItem_TodosArtigosInvent_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "-";
            // 
            // menuItem_InventCContag
            // 
            this.menuItem_InventCContag.Text = "Artigos com contagem";
            this.menuItem_InventCContag.Click += new System.EventHandler(this.menuItem_InventCContag_Click);
            // 
            // menuItem_InventSContag
            // 
            this.menuItem_InventSContag.Text = "Artigos sem contagem";
            this.menuItem_InventSContag.Click += new System.EventHandler(this.menuItem_InventSContag_Click);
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
            this.Controls.Add(this.m_panel_search);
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
