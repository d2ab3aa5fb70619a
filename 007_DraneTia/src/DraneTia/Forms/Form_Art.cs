/*
 * Lists the articles of the local TBL_Art table in a Resco AdvancedList and lets the user filter
 * them, pick one, or open the detail, UnL and flag forms for a row. The constructors set m_ctx
 * first, then InitComponent builds the display formats, the search types and the default query,
 * and assigns m_advL, which LoadView then uses to choose the row template for the context. Search
 * rewrites the list's SQL from the filter box and the search type and reloads it. RowSelect
 * prepares the shared buttons of the selected template for the current row, and ButtonClick
 * dispatches on the cell that was pressed. m_advL and m_db are shared by all of these and are
 * released in Quit when the form closes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using System.Data;
using System.Data.SqlServerCe;
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using System.Drawing;
using TI_PDA.Util;
using TI_PDA.Msg;
using pt.belsavia.mobile.lib.Util;

namespace DraneTia.Forms
{
    public partial class Form_Art : Form_Base_Search
    {
        /// <summary>
        /// Categorias a usar na form
        /// </summary>
        private enum CboxIndex : int
        {
            /// <summary>
            /// Values follow the order in which InitComponent adds the items to m_cmb_tpPesq,
            /// because Search casts SelectedIndex straight to this enum.
            /// </summary>
            None = -1,
            CodArt = 0,
            Design = 1,
            Fam = 2,
            Grupo1 = 3,
            Grupo2 = 4,
            Grupo3 = 5,
        }

        /// <summary>
        /// Values follow the order in which the designer adds the Normal, Selected and SelectRow
        /// templates to the list, so PickRow refers to SelectRow.
        /// </summary>
        enum TemplateIndex : int
        {
            None = -1,
            Normal = 0,
            Selected = 1,
            PickRow = 2,
        }

        /// <summary>
        /// Código e designação do Artigo que foi retornado
        /// </summary>
        public string CodArt
        {
            // Set only when BtnSelect is pressed on an article that is not blocked. Otherwise it
            // keeps its default value after the form closes.
            get;
            private set;
        }

        #region Construtor

        /// <summary>
        /// Opens the form in Pick context.
        /// </summary>
        public Form_Art()
            : this(QUAVADEX.Forms.Form_Base.Ctx.Pick)
        {
        }

        /// <summary>
        /// m_ctx must be set before InitComponent, which reads it to choose the template and its
        /// buttons. InitComponent must also run before LoadView, because it assigns the m_advL that
        /// LoadView uses.
        /// </summary>
        public Form_Art(QUAVADEX.Forms.Form_Base.Ctx ctx)
            : base("Artigos")
        {
            Cursor.Current = Cursors.WaitCursor;
            m_ctx = ctx;

            InitializeComponent();
            InitComponent();
            LoadView();

            //abre conexão á bd
            m_db.OpenConnection();

            //Dá bind aos artigos
            BindData(-1);

            //Associa eventos
            m_advList.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(m_advList_RowSelect);

            //coloca a graelha no 1º item;
            m_advL.ActiveRowIndex = 0;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Same as the context constructor, but the rows come from the caller's query and the
        /// search panel is hidden.
        /// </summary>
        public Form_Art(QUAVADEX.Forms.Form_Base.Ctx ctx, string qry)
            : base("Artigos")
        {
            Cursor.Current = Cursors.WaitCursor;
            m_ctx = ctx;

            InitializeComponent();
            InitComponent();
            m_panel_search.Hide();
            // Has to follow InitComponent, which creates the Command whose text is replaced here.
            m_advL.DbConnector.Command.CommandText = qry;
            LoadView();

            //abre conexão á bd
            m_db.OpenConnection();

            //Dá bind aos artigos
            BindData(-1);

            //Associa eventos
            m_advList.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(m_advList_RowSelect);
            
            //coloca a graelha no 1º item;
            m_advL.ActiveRowIndex = 0;

            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region Desenhar Form

        /// <summary>
        /// Runs after InitializeComponent, so the format strings set here replace the designer
        /// values.
        /// </summary>
        private void InitComponent()
        {
            //altera a ordem de apresentação dos componentes
            this.SetChildIndex(new Control[] { m_tBarWinMenuTop, m_panel_search, m_tBarWinMenuBottom, m_PnKB, m_advList });

            // The number of decimals comes from the company settings. With DecQtd 3 this gives
            // "000", so the format becomes "Qtd.: {0:#,0.000}" and 1234.5 is shown with three
            // decimals and group separators.
            string q = new string('0', Program.Config.Company.DecQtd);
            C_QtdN.FormatString = "Qtd.: {0:#,0." + q + "}";
            C_QtdS.FormatString = "Qtd.: {0:#,0." + q + "}";
            C_QtdP.FormatString = "Qtd.: {0:#,0." + q + "}";

            // The warehouse number is padded to two digits, so 5 becomes "05" and the label reads
            // "Qtd.Arm 05: ...".
            string decAA = Program.Config.Company.NrArmOffline.ToString("00");
            C_QtdOfflineN.FormatString = " Qtd.Arm " + decAA + ": {0:#,0." + q + "}";
            C_QtdOfflineS.FormatString = "Qtd.Arm " + decAA + ": {0:#,0." + q + "}";
            C_QtdOfflineP.FormatString = "Qtd.Arm " + decAA + ": {0:#,0." + q + "}";

            // With no offline warehouse configured, the offline quantity cells are hidden and the
            // design cells are widened into the space they leave.
            if (Program.Config.Company.NrArmOffline == 0)
            {
                C_QtdOfflineN.Visible = false;
                C_QtdOfflineS.Visible = false;
                C_QtdOfflineP.Visible = false;

                C_DesignN.Size = new Size(194, 17);
                C_DesignS.Size = new Size(232, 17);
                C_DesignP.Size = new Size(232, 17);
            }

            // The price decimals follow DecPrec, which also replaces the N3 format that the
            // designer gives the pick template.
            q = new string('0', Program.Config.Company.DecPrec);
            C_PrecoS.FormatString = "Preço: {0:#,0." + q + "}€";
            C_PrecoP.FormatString = "Preço: {0:#,0." + q + "}€";
            
            
            //desenha layout
            m_advL = m_advList;
            m_advL.ScrollbarWidth = 3;
            m_advL.ShowScrollbar = true;
            m_advL.DelayLoad = true;

            m_cmb_tpPesq.Items.Add("Código");
            m_cmb_tpPesq.Items.Add("Descrição");
            m_cmb_tpPesq.Items.Add("Família");
            m_cmb_tpPesq.Items.Add("Grupo1");
            m_cmb_tpPesq.Items.Add("Grupo2");
            m_cmb_tpPesq.Items.Add("Grupo3");
            
            // The template has to be known here because the button cells just below are looked up
            // in it. LoadView later sets the same index for each context.
            m_advL.SelectedTemplateIndex = (m_ctx == QUAVADEX.Forms.Form_Base.Ctx.Pick ? (int)TemplateIndex.PickRow : (int)TemplateIndex.Selected);
            
            // The Selected and SelectRow templates both have cells named BtnFlag and BtnUnL. These
            // references point only to the cells of the template chosen above, and RowSelect and
            // ButtonClick compare against them.
            m_BtnCellFlag = (ButtonCell)m_advL.Templates[m_advL.SelectedTemplateIndex].CellTemplates["BtnFlag"];
            m_BtnCellUnL = (ButtonCell)m_advL.Templates[m_advL.SelectedTemplateIndex].CellTemplates["BtnUnL"];

            // Default list query: every TBL_Art row ordered by CodArt, on a new connection built
            // from the registry database path.
            m_advL.DbConnector.Command = new SqlCeCommand(
                string.Format("SELECT * FROM {0} ORDER BY {1}",
                    "TBL_Art",
                    "CodArt"),
                new SqlCeConnection(new ConnStr(PDARegistry.DBPathFull).ConnString));


            m_db.OpenConnection();
            
            // Searching starts by code. In Pick context, LoadView then switches it to description.
            m_cmb_tpPesq.SelectedIndex = (int)CboxIndex.CodArt;
            //Foca inicia na pesquisa
            m_tb_Filter.Focus();
        }

        /// <summary>
        /// Maps the context to a row template. Only Edit and Default get the "Opções" left menu
        /// item, which matches the contexts in which m_tBarWinMenuBottom_ItemEntered opens the
        /// options menu.
        /// </summary>
        private void LoadView()
        {
            switch (this.m_ctx)
            {
                case QUAVADEX.Forms.Form_Base.Ctx.Edit:
                case QUAVADEX.Forms.Form_Base.Ctx.Default:
                    m_advL.SelectedTemplateIndex = (int)TemplateIndex.Selected;
                    SetLeftBottomItem("m_Mnu", "Opções");
                    break;

                case QUAVADEX.Forms.Form_Base.Ctx.Pick:
                    m_advL.SelectedTemplateIndex = (int)TemplateIndex.PickRow;
                    m_cmb_tpPesq.SelectedIndex = (int)CboxIndex.Design;
                    break;

                case QUAVADEX.Forms.Form_Base.Ctx.Cli:
                    m_advL.SelectedTemplateIndex = (int)TemplateIndex.Selected;
                    break;

                default:
                    m_advL.SelectedTemplateIndex = (int)TemplateIndex.Selected;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Refresh dos registos
        /// </summary>
        private void BindData(int index)
        {
            // Reload runs the list's current command text again. The index -1 used by the
            // constructors leaves no active row until they set it to 0.
            m_advL.Reload();
            m_advL.ActiveRowIndex = index;
        }

        /// <summary>
        /// Encerramento do Form. Limpeza de objectos
        /// </summary>
        private void Quit()
        {
            // Each object is disposed once and then set to null. Search checks m_advL for null or
            // disposed before it touches the list.
            if (m_advL != null && !m_advL.IsDisposed)
            {
                m_advL.Dispose();
                m_advL = null;
            }

            if (m_db != null && !m_db.IsDisposed)
            {
                m_db.Dispose();
                m_db = null;
            }
        }

        /// <summary>
        /// Evento a decorrer no closing do Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Quit();
        }

        private ButtonCell m_BtnCellFlag;
        private ButtonCell m_BtnCellUnL;

        #endregion

        /// <summary>
        /// Database helper on the same path as the list's connection. It is used for the UnL lookup
        /// and for deleting articles, and it is disposed in Quit.
        /// </summary>
        private QUAVADEX.BD.BD_Base m_db = new QUAVADEX.BD.BD_Base(PDARegistry.DBPathFull);

        #region Evento das rows da Graelha

        /// <summary>
        /// e.DataRow[0] holds AI_Art and e.DataRow[3] holds the APFlag bitmask, as the casts in
        /// ButtonClick also assume.
        /// </summary>
        private void m_advList_RowSelect(object sender, Resco.Controls.AdvancedList.RowEventArgs e)
        {
            // For AI_Art 42 the query is "SELECT TOP (1) AI_Art FROM TBL_UnL WHERE AI_Art=42;".
            // The UnL button is shown only when the scalar result is non-zero.
            string qry = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {1}={2};", 
                "TBL_UnL", 
                "AI_Art",
                e.DataRow[0]
                );
            m_BtnCellUnL.Visible = m_db.ExecuteScalar<long>(qry) != 0; 

            // Labels for the set bits are joined with a backslash. With NSerie and Lote set, the
            // text becomes "NrSerie \ Lotes ". With only Lote set, it becomes " Lotes ".
            ushort flag = Convert.ToUInt16(e.DataRow[3]);
            m_BtnCellFlag.Visible = (flag != 0);
            if (m_BtnCellFlag.Visible)
            {
                StringBuilder text = new StringBuilder();
                if (MUtil.GetBit(flag, (ushort)TBLArt.APFlag.NSerie))
                {
                    text.Append("NrSerie ");
                }
                if (MUtil.GetBit(flag, (ushort)TBLArt.APFlag.Lote))
                {
                    text.AppendFormat("{0} Lotes ", text.Length == 0 ? "" : @"\");
                }
                if (MUtil.GetBit(flag, (ushort)TBLArt.APFlag.DtVal))
                {
                    text.AppendFormat("{0} DtVal ", text.Length == 0 ? "" : @"\");
                }
                if (MUtil.GetBit(flag, (ushort)TBLArt.APFlag.QtSugestAlt))
                {
                    text.AppendFormat("{0} Qtd Alt. ", text.Length == 0 ? "" : @"\");
                }
                m_BtnCellFlag.Text = text.ToString();

                // When the flag has bits set but none of the four checked here, the text stays
                // empty and the button is hidden again.
                if (string.IsNullOrEmpty(m_BtnCellFlag.Text))
                {
                    m_BtnCellFlag.Visible = false;
                }
            }
                
        }

        #endregion

        #region Eventos Base

        /// <summary>
        /// Rebuilds the SELECT from the filter text and the search type, then reloads at row 0.
        /// comboBoxndexChanded only changes the ORDER BY of the description search.
        /// </summary>
        protected override void Search(bool comboBoxndexChanded)
        {
            // In Cli context the method returns before building a query, so the rows already shown
            // stay unchanged.
            if (m_ctx == QUAVADEX.Forms.Form_Base.Ctx.Cli)
            {
                //quando é um form de CLIENTE, deixa de ser pesquisa dinamica
                return;
            }

            if (m_advL == null || m_advL.IsDisposed)
            {
                return;
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT * FROM {0} ", "TBL_Art");

            ClearCellSelection();
            // Single quotes are doubled because the filter goes inside a SQL string literal. The
            // highlight calls receive the raw text instead.
            string filter = m_tb_Filter.Text.Replace("'", "''");
            switch ((CboxIndex)m_cmb_tpPesq.SelectedIndex)
            {
                case CboxIndex.CodArt:
                    // The WHERE clause is added only when the text is non-empty and differs from
                    // m_sentence. Otherwise every article is listed.
                    if (m_tb_Filter.Text != m_sentence && !String.IsNullOrEmpty(m_tb_Filter.Text))
                    {
                        sb.AppendFormat("WHERE {0} LIKE '%{1}%' ", "CodArt", filter);
                        SetCellSelection((int)TemplateIndex.Normal, "C_CodArt", m_tb_Filter.Text);
                        SetCellSelection((int)TemplateIndex.Selected, "C_CodArt", m_tb_Filter.Text);
                        SetCellSelection((int)TemplateIndex.PickRow, "C_CodArt", m_tb_Filter.Text);
                    }
                    sb.AppendFormat("ORDER BY {0};", "CodArt");
                    break;

                case CboxIndex.Design:
                    if (m_tb_Filter.Text != m_sentence && !String.IsNullOrEmpty(m_tb_Filter.Text)) 
                    {
                        sb.AppendFormat("WHERE {0} LIKE '%{1}%' ", "Design", filter);
                        SetCellSelection((int)TemplateIndex.Normal, "C_Design", m_tb_Filter.Text);
                        SetCellSelection((int)TemplateIndex.Selected, "C_Design", m_tb_Filter.Text);
                        SetCellSelection((int)TemplateIndex.PickRow, "C_Design", m_tb_Filter.Text);
                    }
                    // After a change of search type the rows are ordered by CodArt, and while
                    // typing they are ordered by Design.
                    sb.AppendFormat("ORDER BY {0};", comboBoxndexChanded ? "CodArt" 
                                                                         : "Design");
                    break;

                // The family search is a prefix match on CodArt, so "AB" becomes LIKE 'AB%' while
                // the code search uses '%AB%'.
                case CboxIndex.Fam:
                    if (m_tb_Filter.Text != m_sentence && !String.IsNullOrEmpty(m_tb_Filter.Text))
                    {
                        sb.AppendFormat("WHERE {0} LIKE '{1}%' ", "CodArt", filter);
                        SetCellSelection((int)TemplateIndex.Normal, "C_CodArt", m_tb_Filter.Text);
                        SetCellSelection((int)TemplateIndex.Selected, "C_CodArt", m_tb_Filter.Text);
                        SetCellSelection((int)TemplateIndex.PickRow, "C_CodArt", m_tb_Filter.Text);
                    }
                    sb.AppendFormat("ORDER BY {0};", "CodArt");
                    break;

                // The label GrupoN maps to the column Grupo(N-1). No wildcards are added, so the
                // value must match whole unless the user types % or _.
                case CboxIndex.Grupo1:
                    if (m_tb_Filter.Text != m_sentence && !String.IsNullOrEmpty(m_tb_Filter.Text))
                    {
                        sb.AppendFormat("WHERE {0} LIKE '{1}' ", "Grupo0", filter);
                    }
                    sb.AppendFormat("ORDER BY {0};", "CodArt");
                    break;

                case CboxIndex.Grupo2:
                    if (m_tb_Filter.Text != m_sentence && !String.IsNullOrEmpty(m_tb_Filter.Text))
                    {
                        sb.AppendFormat("WHERE {0} LIKE '{1}' ", "Grupo1", filter);
                    }
                    sb.AppendFormat("ORDER BY {0};", "CodArt");
                    break;

                case CboxIndex.Grupo3:
                    if (m_tb_Filter.Text != m_sentence && !String.IsNullOrEmpty(m_tb_Filter.Text))
                    {
                        sb.AppendFormat("WHERE {0} LIKE '{1}' ", "Grupo2", filter);
                    }
                    sb.AppendFormat("ORDER BY {0};", "CodArt");
                    break;

                default:
                    System.Diagnostics.Debug.Assert(false);
                    break;
            }

            // The new text takes effect only on the Reload done by BindData.
            m_advL.DbConnector.CommandText = sb.ToString();
            //Dá bind aos artigos
            BindData(0);
        }

        #endregion


        /// <summary>
        /// UnL and flag cells are matched by reference to the stored cells, and the other buttons
        /// by cell name. After each dialog the row that was active before is restored.
        /// </summary>
        private void m_advList_ButtonClick(object sender, Resco.Controls.AdvancedList.CellEventArgs e)
        {
            int lastIndex = e.RowIndex;
            if (e.Cell == m_BtnCellUnL)
            { 
                // e.DataRow[0] is the long AI_Art and e.DataRow[1] is the CodArt string.
                using (Form_UnL frm = new Form_UnL((long)e.DataRow[0], (string)e.DataRow[1]))
                {
                    frm.ShowDialog();
                    m_advL.ActiveRowIndex = lastIndex;
                }
            }
            else if (e.Cell == m_BtnCellFlag) 
            {
                using (Form_ArtAgr frm = new Form_ArtAgr((long)e.DataRow[0]        //AI_Art
                                                    , (string)e.DataRow[1]  //CodArt
                                                    , Convert.ToUInt16(e.DataRow[3])  //APFlag
                                                    , Ctx.Default))
                {
                    frm.ShowDialog();
                    m_advL.ActiveRowIndex = lastIndex;
                }
            }
            else
            {
                
                if (e.Cell.Name == "BtnSelect")
                {
                    // A blocked article is refused with a message and CodArt stays unset.
                    ushort flag = Convert.ToUInt16(e.DataRow[3]);
                    bool btstop = BitManipulation.GetBit(flag, (ushort)TBLArt.APFlag.Bloqueado);
                    if (btstop)
                    {
                        MsgBox.Info("Este artigo está marcado como suspenso. Não pode ser movimentado");
                        return;
                    }

                    // CodArt is set before Close so the caller can read it once the form has
                    // closed.
                    CodArt = (string)e.DataRow[1];
                    this.Close();

                }
                else if (e.Cell.Name == "BtnDet")
                {

                    //apresenta o detalhe dos artigos
                    using (Form_Art_Edit frm = new Form_Art_Edit())
                    {
                        // An existing article (aiart > 0) opens in View context whatever this
                        // form's context is. Otherwise the form's own context is passed.
                        long aiart = (long)e.DataRow[0];
                        QUAVADEX.Forms.Form_Base.Ctx ctx = m_ctx;

                        if (aiart > 0)
                        {
                            ctx = QUAVADEX.Forms.Form_Base.Ctx.View;
                        }

                        CursorState(() =>
                        {
                            frm.LoadData(aiart, ctx);
                        }
                        );
                        frm.ShowDialog();

                        m_advL.ActiveRowIndex = lastIndex;
                    }
                }
            }
        }

        #region Opções dos Menus

        private MenuItem m_cmnuOpc_CreateSockOut;
        private MenuItem m_cmnuOpc_DelArt;
        private MenuItem m_cmnuOpc_UpdateStockOffline;

        /// <summary>
        /// Each option needs at least one row in the list. Creating a stock-out document also needs
        /// the company's movement type, and updating stock needs an offline warehouse number other
        /// than 0.
        /// </summary>
        private void m_CMnu_Prn_Popup(object sender, EventArgs e)
        {
            bool isData = m_advL.DataRows.Count > 0;
            m_cmnuOpc_CreateSockOut.Enabled = isData && Program.Config.Company.IsTipoMovStockAccStock();
            m_cmnuOpc_DelArt.Enabled = isData;
            m_cmnuOpc_UpdateStockOffline.Enabled = isData && Program.Config.Company.NrArmOffline != 0; 
        }

        private void m_cmnuOpc_DelArt_Click(object sender, EventArgs e)
        {
            DeleteArtigo();
        }

        private void m_cmnuOpc_UpdateStockOffline_Click(object sender, EventArgs e)
        {
            AtualizaStock();
        }
        #endregion

        /// <summary>
        /// Works on the selected row. After confirmation it loads the article by its AI_Art key
        /// through DocArt, reports an error if the article is missing or the delete fails, and
        /// otherwise reloads at row 0. Any exception, such as one from reading the selected row, is
        /// shown as an error message.
        /// </summary>
        private void DeleteArtigo()
        {
            try
            {
                long aiart = (long)m_advL.SelectedRow[0];
                string codart = (string)m_advL.SelectedRow[1];

                if (!MsgBox.YesAnswer_Critical("Apagar o artigo " + codart + " ?"))
                {
                    return;
                }

                using (DocArt doc = new DocArt(m_db))
                {
                    object[] pk = { aiart };
                    doc.Load(QUAVADEX.BD.TBL.DocBase.TIndex.TBLArt_PK_AI_Art, pk, pk);
                    TBLArt.Record rec = doc.First();
                    if (rec == null)
                    {
                        MsgBox.Err("Erro artigo inexistente.");
                        return;
                    }

                    // ByUser mode is passed to the delete, and on failure doc.ErrMsg is shown to
                    // the user.
                    if (!doc.Delete(QUAVADEX.BD.TBL.DocBase.DeleteMode.ByUser))
                    {
                        MsgBox.Err(doc.ErrMsg);
                        return;
                    }

                    BindData(0);

                    MsgBox.Info("Artigo apagado com sucesso.");
                }
            }
            catch (Exception exc)
            {
                MsgBox.Err(exc.Message);
            }

        }

        private void m_cmnuOpc_CreateSockOut_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The left item opens the options menu only in Edit and Default contexts and does nothing
        /// in the others. Every other item goes to the base handler.
        /// </summary>
        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
            {
                return;
            }

            // The negative index is already returned above, so the cast only sees real item
            // positions.
            TBarBottom indx = (TBarBottom)m_tBarWinMenuBottom.SelectedIndex;
            switch (indx)
            {
                case TBarBottom.iLeft:
                    switch (m_ctx)
                    {
                        case QUAVADEX.Forms.Form_Base.Ctx.Edit:
                        case QUAVADEX.Forms.Form_Base.Ctx.Default:
                            SetCtxMenu(m_CMnuOpc, 3, 0);
                            break;
                    }
                    break;

                default:
                    base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Asks for confirmation naming the offline warehouse, then imports its stock through
        /// Form_Sync. A result of 0 is treated as success, and the list is reloaded keeping the
        /// active row.
        /// </summary>
        private void AtualizaStock()
        {
            if (!MsgBox.YesAnswer(string.Format("Atualizar o Stock do armazém {0}?", Program.Config.Company.NrArmOffline)))
            {
                return;
            }

            Form_Sync frm = new Form_Sync(true, this);
            try
            {

                //inicializa server
                if (frm.ImportStockOffline(frm.InitServer()) == 0)
                {
                    int index = m_advL.ActiveRowIndex;
                    BindData(index);

                    MsgBox.Info("Stock atualizado.");
                }
            }
            finally
            {
                // Runs in finally, so the sync form is released even when InitServer or
                // ImportStockOffline throws.
                frm.Quit();
            }
        }
    }
}
