/*
 * Lists the aggregation stock rows of one article that still have a positive quantity, and in the
 * pick context lets the user choose one. The constructor must run InitializeComponent before
 * InitComponent, because InitComponent changes the cells created there. InitComponent reads the
 * flag bits to decide which search fields the combo offers, which cells are hidden and the initial
 * query. Search rebuilds that query from the combo choice and the filter text and reloads the
 * list. A button in the pick template stores the clicked row in SelectedRow and closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;

using QUAVADEX.Forms;

using Resco.Controls.AdvancedList;
using QUAVADEX.Util;

namespace DraneTia.Forms
{
    /// <summary>
    /// Formulario de pesquisa nos Stock de Agregação
    /// </summary>
    public partial class Form_ArtAgr : Form_Base_Search
    {
        /// <summary>
        /// Article id written straight into every query's WHERE clause.
        /// </summary>
        private Int64 m_AI_Art;
        /// <summary>
        /// Bit 0 enables Nr.Serie, bit 1 Lote and bit 2 Dt.Val, as read in InitComponent.
        /// </summary>
        private UInt16 m_Flag;
        /// <summary>
        /// Set only by the BtnSelect button, so it stays null when the form closes any other way.
        /// </summary>
        private Row m_SelectedRow;

        /// <summary>
        /// Construtor
        /// </summary>
        /// <param name="aiart">AI do artigo</param>
        /// <param name="codArt">Codigo do artigo</param>
        /// <param name="flag">Flag a indicar os campos que estão disponiveis e que controlam o stock. Nr.Serie/Lote/DtVal</param>
        /// <param name="ctx">Contexto em que se iniciou o formulario</param>
        public Form_ArtAgr(Int64 aiart, String codArt, UInt16 flag, Ctx ctx)
            : base(codArt)
        {
            m_ctx = ctx;

            System.Diagnostics.Trace.Assert(!String.IsNullOrEmpty(codArt), "[Form_UnL.Costrutor()] O codigo de artigo não pode ser nulo.");
            System.Diagnostics.Trace.Assert(aiart != 0, "[Form_UnL.Costrutor()] O ID de artigo não pode ser nulo.");

            m_AI_Art = aiart;
            m_Flag = flag;

            // The wait cursor covers both the template setup and the first load of the list.
            Cursor.Current = Cursors.WaitCursor;

            //
            // Mandatory NET CID Components - Do Not Change!  
            //
            InitializeComponent();

            InitComponent();

            BindData();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Linha selecionada
        /// </summary>
        public Row SelectedRow
        {
            get { return m_SelectedRow; }
            private set { m_SelectedRow = value; }
        }

        /// <summary>
        /// A field missing from the flag keeps -1, so it can never equal a real combo index the
        /// user picks.
        /// </summary>
        int CboxIndex_DtVal = -1;
        int CboxIndex_Lote = -1;
        int CboxIndex_NrSerie = -1;

        #region COMPONENT

        /// <summary>
        /// Inicia o componente
        /// </summary>
        private void InitComponent()
        {
            this.HideTBarWinMenuBottomLeftIconDeactivated();
            this.SetChildIndex(new Control[] { m_tBarWinMenuTop, m_panel_search, m_tBarWinMenuBottom, m_PnKB, m_advList });

            // One zero per configured decimal place: with three decimals the format becomes "Qtd.:
            // {0:#,0.000}", so 1234.5 shows as 1,234.500 under a culture that groups with commas.
            String dm = new String('0', Program.Config.Company.DecQtd);
            C_QtdN.FormatString = "Qtd.: {0:#,0." + dm + "}";
            C_QtdS.FormatString = "Qtd.: {0:#,0." + dm + "}";
            C_QtdP.FormatString = "Qtd.: {0:#,0." + dm + "}";

            m_advL = m_advList;
            m_advL.ScrollbarWidth = 3;
            m_advL.ShowScrollbar = true;
            m_advL.ButtonClick += new ButtonEventHandler(m_advList_ButtonClick);
            m_advL.DelayLoad = true;

            // Fields are checked as DtVal, then Lote, then NrSerie, so the last one present sets
            // both the ORDER BY and the default combo entry. With all three bits set, DtVal is
            // index 0, Lote 1, NrSerie 2, and rows are ordered by NrSerie.
            String field_ord = "";
            int count = -1;
            if (MUtil.GetBit(m_Flag, 2))
            {
                m_cmb_tpPesq.Items.Add("Dt.Val");
                CboxIndex_DtVal = ++count;
                field_ord = "DtVal";
            }
            else
                HideCell("C_DtVal");

            if (MUtil.GetBit(m_Flag, 1))
            {
                m_cmb_tpPesq.Items.Add("Lote");
                CboxIndex_Lote = ++count;
                field_ord = "Lote";
            }
            else
                HideCell("C_Lote");


            if (MUtil.GetBit(m_Flag, 0))
            {
                m_cmb_tpPesq.Items.Add("Nr.Série");
                CboxIndex_NrSerie = ++count;
                field_ord = "NrSerie";
            }
            else
                HideCell("C_NrSerie");

            // The pick context uses the template that carries the select button; otherwise a plain
            // highlighted template is used.
            m_advL.SelectedTemplateIndex = m_ctx == Ctx.Pick ? (int)TemplateIndex.PickRow : (int)TemplateIndex.Selected;

            // With no field enabled, field_ord stays empty and the query ends with ";" instead of
            // an ORDER BY.
            m_advL.DbConnector.Command =
            new System.Data.SqlServerCe.SqlCeCommand(
                String.Format("SELECT * FROM {0} WHERE {1}={2} AND {3}>0.0{4}",
            "TBL_StkAgr",
            "AI_Art",
            m_AI_Art,
            "Qtd",
            field_ord == "" ? ";" : " ORDER BY " + field_ord),
            new System.Data.SqlServerCe.SqlCeConnection(
            new TI_PDA.BD.ConnStr(QUAVADEX.Util.PDARegistry.DBPathFull).ConnString));

            // count is the index of the last item added, which matches the field chosen for
            // field_ord.
            m_cmb_tpPesq.SelectedIndex = count;

            this.m_advList.Click += new EventHandler(m_advList_Click);
        }

        #region private DBStkAgr_RemoveCell

        private void HideCell(String cellname)
        {
            // Looks a cell up by its Name in each of the three templates, so the name must exist
            // in all of them.
            m_advL.Templates[(int)TemplateIndex.Normal].CellTemplates[cellname].Visible = false;
            m_advL.Templates[(int)TemplateIndex.Selected].CellTemplates[cellname].Visible = false;
            m_advL.Templates[(int)TemplateIndex.PickRow].CellTemplates[cellname].Visible = false;
        }

        #endregion

        /// <summary>
        /// Liga a datasource aos compoenentes graficos
        /// </summary>
        private void BindData()
        {
            // Preenche o AdvancedList
            m_advL.Reload();
            // Puts the first loaded row into focus after every reload.
            m_advL.ActiveRowIndex = 0;
        }

        /// <summary>
        /// Abandona o menu atual
        /// </summary>
        private void Quit()
        {
            // Disposes the list and clears the field, after which Search returns without doing
            // anything.
            if (m_advL != null && !m_advL.IsDisposed)
            {
                m_advL.Dispose();
                m_advL = null;
            }
        }

        /// <summary>
        /// Faz dispose do advanced list associado ao form.
        /// </summary>
        private void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Quit();
        }

        /// <summary>
        /// Pesquisa os estoques de agregação
        /// do artigo
        /// </summary>
        protected override void Search(bool comboBoxndexChanded)
        {
            // Stops here once Quit has run, because the list is gone.
            if (m_advL == null || m_advL.IsDisposed)
                return;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendFormat("SELECT * FROM {0} WHERE {1}={2} AND {3}>0.0 ",
                "TBL_StkAgr",
                "AI_Art",
                m_AI_Art,
                "Qtd");

            // Removes the highlighting from the previous search before any new highlighting is
            // applied.
            base.ClearCellSelection();

            if (m_cmb_tpPesq.SelectedIndex == CboxIndex_NrSerie)
            {
                // No LIKE clause is added for empty text or text equal to m_sentence. Single
                // quotes are doubled so the text stays one SQL string literal.
                if (m_tb_Filter.Text != m_sentence && !String.IsNullOrEmpty(m_tb_Filter.Text))
                {
                    sb.AppendFormat("AND {0} LIKE '%{1}%' ", "NrSerie", m_tb_Filter.Text.Replace("'", "''"));
                    
                    // Highlights the match in all three templates, indexed 0 to 2 as in
                    // TemplateIndex.
                    SetCellSelection(0, "C_NrSerie", m_tb_Filter.Text);
                    SetCellSelection(1, "C_NrSerie", m_tb_Filter.Text);
                    SetCellSelection(2, "C_NrSerie", m_tb_Filter.Text);
                }

                sb.AppendFormat("ORDER BY {0};", "NrSerie");
            }
            else if (m_cmb_tpPesq.SelectedIndex == CboxIndex_Lote)
            {
                if (m_tb_Filter.Text != m_sentence && !String.IsNullOrEmpty(m_tb_Filter.Text))
                {
                    sb.AppendFormat("AND {0} LIKE '%{1}%' ", "Lote", m_tb_Filter.Text.Replace("'", "''"));
                    
                    SetCellSelection(0, "C_Lote", m_tb_Filter.Text);
                    SetCellSelection(1, "C_Lote", m_tb_Filter.Text);
                    SetCellSelection(2, "C_Lote", m_tb_Filter.Text);
                }

                sb.AppendFormat("ORDER BY {0};", "Lote");
            }
            else if (m_cmb_tpPesq.SelectedIndex == CboxIndex_DtVal)
            {
                if (m_tb_Filter.Text != m_sentence && !String.IsNullOrEmpty(m_tb_Filter.Text))
                {
                    try
                    {
                        // DtVal is matched exactly as a number, so text that does not parse as
                        // Int64 shows an error and leaves the list unchanged.
                        Convert.ToInt64(m_tb_Filter.Text);
                    }
                    catch
                    {
                        TI_PDA.Msg.MsgBox.Err("Número inválido");
                        return;
                    }

                    sb.AppendFormat("AND {0}={1} ", "DtVal", m_tb_Filter.Text);
                    
                    SetCellSelection(0, "C_DtVal", m_tb_Filter.Text);
                    SetCellSelection(1, "C_DtVal", m_tb_Filter.Text);
                    SetCellSelection(2, "C_DtVal", m_tb_Filter.Text);
                }

                sb.AppendFormat("ORDER BY {0};", "DtVal");
            }

            // Replaces only the command text; the connection set up in InitComponent is reused.
            m_advL.DbConnector.CommandText = sb.ToString();

            BindData();
        }

        /// <summary>
        /// Event handler registado na advList
        /// </summary>
        private void m_advList_ButtonClick(object sender, CellEventArgs e)
        {
            if (e.Cell.Name == "BtnSelect")
            {
                // The row is stored before Close so the caller can read SelectedRow once the form
                // has closed.
                m_SelectedRow = e.DataRow;
                this.Close();
            }
        }

        private void m_advList_ValidateData(object sender, ValidateDataArgs e)
        {
            // Column 4 holds the DtVal digits. Anything other than "0" is rewritten from YYYYMMDD
            // to YYYY-MM-DD before display, and "0" is shown as it is.
            String dt = e.DataRow[4].ToString();
            if (dt != "0")
                e.DataRow[4] = dt.Substring(0, 4) + "-" + dt.Substring(4, 2) + "-" + dt.Substring(6, 2);
        }

        #endregion

        #region enum TemplateIndex

        /// <summary>
        /// These values must match the order in which the designer adds Normal, Selected and
        /// SelectRow to the list's Templates.
        /// </summary>
        private enum TemplateIndex
        {
            /// <summary>Nenhuma template</summary>
            None = -1,
            /// <summary>Template normal</summary>
            Normal = 0,
            /// <summary>Template de row selecionada</summary>
            Selected = 1,
            /// <summary>Template de row a ser totalmente selecionada</summary>
            PickRow = 2
        }

        #endregion
    }
}
