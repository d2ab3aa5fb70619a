/*
 * Builds a SQL SELECT for the table the control shows, from the search type chosen in m_cmb_tpPesq
 * and the text in m_tb_Filter, stores it in m_query and calls BindData to load the list. Search
 * picks a base query from m_tbl, then passes the StringBuilder to one helper, which appends the
 * filter clause, if any, and an ORDER BY. Each helper also marks matching cells through
 * SetCellSelection, after Search has cleared the old marks. Numeric helpers show an error and
 * return -1 when the text does not convert, and Search then returns without rebinding. SearchTerc
 * and SearchArt fill the filter box from outside and run Search again.
 */
using System;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using QUAVADEX.Forms;
using RALTAREL.BD;
using RALTAREL.Msg;
using RALTAREL.BD.TBL;
using System.Drawing;
using System.Text;

namespace QUAVADEX.Ctrl
{
    public partial class CtrlAdvListTableData : CtrlAdvList
    {
        protected override void Search()
        {
            // Nothing is built or bound once the list control is gone or disposed.
            if (m_advList == null || m_advList.IsDisposed)
                return;

            StringBuilder q = new StringBuilder();

            // Clearing happens before any validation, so an aborted numeric search leaves no cell
            // marked while the list keeps its previous rows.
            ClearCellSelection();
            // Terceiro and Artigo base queries have no WHERE, so their helpers open one. UnL and
            // ArtigoAgr queries already filter by the current article's AI_Art, so their helpers
            // append AND. A helper reused for another table must match this prefix. If the
            // selected search type matches no case, the bare SELECT without ORDER BY is still
            // bound.
            switch (this.m_tbl)
            {
                case TableTemplate.Terceiro:
                    q.AppendFormat("SELECT * FROM {0} ", "TBL_Terc");
                    switch ((string)m_cmb_tpPesq.SelectedItem)
                    {
                        case SEARCHFILTERNIF:
                            SearchByNIF(q);
                            break;
                        case SEARCHFILTERNOME:
                            SearchByNome(q);
                            break;
                        case SEARCHFILTERNRCLI:
                            // A nonzero return means the text failed the numeric check and a
                            // message was shown; returning here skips storing m_query and
                            // BindData.
                            if (SearchByNrCli(q) != 0) return;
                            break;
                        case SEARCHFILTERNRFOR:
                            if (SearchByNrFor(q) != 0) return;
                            break;
                    }
                    break;
                case TableTemplate.Artigo:
                    q.AppendFormat("SELECT * FROM {0} ", "TBL_Art");
                    switch ((string)m_cmb_tpPesq.SelectedItem)
                    {
                        case "Código":
                            SearchByCodArt(q);
                            break;
                        case SEARCHFILTER_ARTDESCRICAO:
                            SearchByDescription(q);
                            break;
                    }
                    break;
                case TableTemplate.UnL:
                    // Needs m_ArtRec set, and its AI_Art is written into the query unquoted; for
                    // example, AI_Art 7 gives WHERE [field]=7, followed by the helper's AND and
                    // ORDER BY.
                    q.AppendFormat("SELECT * FROM {0} WHERE [{1}]={2} ", "TBL_UnL", UnLRec.CampoAI_Art, this.m_ArtRec.AI_Art);
                    switch ((string)m_cmb_tpPesq.SelectedItem)
                    {
                        case "Código":
                            SearchByCodUnL(q);
                            break;
                    }
                    break;
                case TableTemplate.ArtigoAgr:
                    q.AppendFormat("SELECT * FROM {0} WHERE [{1}]={2} ", "TBL_StkAgr", ArtAgrRec.CampoAI_Art,this.m_ArtRec.AI_Art);
                    switch ((string)m_cmb_tpPesq.SelectedItem)
                    {
                        case SEARCHFILTER_AGRNRSERIE:
                            SearchAgrByNrSerie(q);
                            break;
                        case SEARCHFILTER_AGRLOTE:
                            SearchAgrByLotes(q);
                            break;
                        case SEARCHFILTER_AGRDTVAL:
                            if (SearchAgrByDtVal(q) != 0) return;
                            break;
                    }
                    break;
            }

            // m_query is replaced only when the selected helper succeeds; BindData then loads rows
            // from it.
            this.m_query = q.ToString();
            this.BindData();
        }

        /// <summary>
        /// Doubles each single quote so the typed text stays inside the quoted LIKE literal; O'Neil
        /// becomes O''Neil.
        /// </summary>
        private static string EscapeSql(string text)
        {
            return text.Replace("'", "''");
        }

        private int SearchAgrByDtVal(StringBuilder q)
        {
            // Empty text, or text equal to m_sentence, counts as no filter; then only the ORDER BY
            // is added and every row for the article is listed.
            if (m_tb_Filter.Text != m_sentence && !string.IsNullOrEmpty(m_tb_Filter.Text))
            {
                try
                {
                    // The converted value is discarded; only the success of the conversion
                    // matters, and the text itself is what goes into the query.
                    Int64 tmp = Convert.ToInt64(m_tb_Filter.Text);
                }
                catch
                {
                    MsgBox.Err("Número inválido");
                    return -1;
                }
                // An exact, unquoted comparison, unlike the LIKE helpers; for example, filter 123
                // gives AND [field]=123.
                q.AppendFormat("AND [{0}]={1} ", ArtAgrRec.CampoDtVal,this.m_tb_Filter.Text);
                // The same column and text are marked under ids 23, 24 and 25, as in every
                // ArtigoAgr helper.
                SetCellSelection(23, "m_tcDtVal", this.m_tb_Filter.Text);
                SetCellSelection(24, "m_tcDtVal", this.m_tb_Filter.Text);
                SetCellSelection(25, "m_tcDtVal", this.m_tb_Filter.Text);
            }
            q.AppendFormat("ORDER BY {0};", ArtAgrRec.CampoDtVal);
            return 0;
        }

        private void SearchAgrByLotes(StringBuilder q)
        {
            if (m_tb_Filter.Text != m_sentence && !string.IsNullOrEmpty(m_tb_Filter.Text))
            {
                // SEARCHFILTER_AGRLOTE is both the combo entry matched in Search and the column
                // name here; with a substring match, filter ab matches any value containing ab.
                q.AppendFormat("AND {0} LIKE '%{1}%' ", SEARCHFILTER_AGRLOTE, EscapeSql(this.m_tb_Filter.Text));
                SetCellSelection(23, "m_tcLote", this.m_tb_Filter.Text);
                SetCellSelection(24, "m_tcLote", this.m_tb_Filter.Text);
                SetCellSelection(25, "m_tcLote", this.m_tb_Filter.Text);
            }
            q.AppendFormat("ORDER BY [{0}];", SEARCHFILTER_AGRLOTE);
        }

        private void SearchAgrByNrSerie(StringBuilder q)
        {
            if (m_tb_Filter.Text != m_sentence && !string.IsNullOrEmpty(m_tb_Filter.Text))
            {
                q.AppendFormat("AND {0} LIKE '%{1}%' ", ArtAgrRec.CampoNrSerie, EscapeSql(this.m_tb_Filter.Text));
                SetCellSelection(23, "m_tcNrSerie", this.m_tb_Filter.Text);
                SetCellSelection(24, "m_tcNrSerie", this.m_tb_Filter.Text);
                SetCellSelection(25, "m_tcNrSerie", this.m_tb_Filter.Text);
            }
            q.AppendFormat("ORDER BY [{0}];", ArtAgrRec.CampoNrSerie);
        }

        private void SearchByCodUnL(StringBuilder q)
        {
            if (m_tb_Filter.Text != m_sentence && !string.IsNullOrEmpty(m_tb_Filter.Text))
            {
                q.AppendFormat("AND {0} LIKE '%{1}%' ", UnLRec.CampoCodUnL, EscapeSql(this.m_tb_Filter.Text));
                // UnL searches mark ids 26 to 28.
                SetCellSelection(26, "m_tcCodUnL", this.m_tb_Filter.Text);
                SetCellSelection(27, "m_tcCodUnL", this.m_tb_Filter.Text);
                SetCellSelection(28, "m_tcCodUnL", this.m_tb_Filter.Text);
            }
            q.AppendFormat("ORDER BY {0};", UnLRec.CampoCodUnL);
        }

        private void SearchByDescription(StringBuilder q)
        {
            if (m_tb_Filter.Text != m_sentence && !string.IsNullOrEmpty(m_tb_Filter.Text))
            {
                // Opens the WHERE because the Artigo base query has none; for example, filter ab'c
                // gives WHERE field LIKE '%ab''c%' ORDER BY field;
                q.AppendFormat("WHERE {0} LIKE '%{1}%' ", ArtRec.CampoDesign, EscapeSql(this.m_tb_Filter.Text));
                SetCellSelection(20, "m_tcDesign", this.m_tb_Filter.Text);
                SetCellSelection(21, "m_tcDesign", this.m_tb_Filter.Text);
                SetCellSelection(22, "m_tcDesign", this.m_tb_Filter.Text);
            }
            q.AppendFormat("ORDER BY {0};", ArtRec.CampoDesign);
        }

        private void SearchByCodArt(StringBuilder q)
        {
            if (m_tb_Filter.Text != m_sentence && !string.IsNullOrEmpty(m_tb_Filter.Text))
            {
                q.AppendFormat("WHERE {0} LIKE '%{1}%' ", ArtRec.CampoCodArt, EscapeSql(this.m_tb_Filter.Text));
                // Artigo searches mark ids 20 to 22.
                SetCellSelection(20, "m_tcCodArt", this.m_tb_Filter.Text);
                SetCellSelection(21, "m_tcCodArt", this.m_tb_Filter.Text);
                SetCellSelection(22, "m_tcCodArt", this.m_tb_Filter.Text);
            }
            q.AppendFormat("ORDER BY {0};", ArtRec.CampoCodArt);
        }

        private int SearchByNrFor(StringBuilder q)
        {
            if (m_tb_Filter.Text != m_sentence && !string.IsNullOrEmpty(m_tb_Filter.Text))
            {
                try
                {
                    // Text that Convert.ToInt32 rejects, such as 12a or a value beyond Int32
                    // range, is caught here and ends the search with -1.
                    Int32 tmp = Convert.ToInt32(m_tb_Filter.Text);
                }
                catch
                {
                    MsgBox.Err("Número inválido");
                    return -1;
                }
                // SEARCHFILTERNRFOR serves as both the combo label and the column name.
                q.AppendFormat("WHERE {0}={1} ", SEARCHFILTERNRFOR, this.m_tb_Filter.Text);
                SetCellSelection(13, "m_tcNrFor", this.m_tb_Filter.Text);
                SetCellSelection(14, "m_tcNrFor", this.m_tb_Filter.Text);
            }
            else {
                // With no filter, only rows whose SEARCHFILTERNRFOR column is not 0 are listed, so
                // this search type never shows rows where it is 0.
                q.AppendFormat("WHERE {0}<>0 ", SEARCHFILTERNRFOR);
            }
            q.AppendFormat("ORDER BY {0};", SEARCHFILTERNRFOR);
            return 0;
        }

        private int SearchByNrCli(StringBuilder q)
        {
            if (m_tb_Filter.Text != m_sentence && !string.IsNullOrEmpty(m_tb_Filter.Text))
            {
                try
                {
                    Int32 tmp = Convert.ToInt32(m_tb_Filter.Text);
                }
                catch
                {
                    MsgBox.Err("Número inválido");
                    return -1;
                }
                // Exact match, the same as SearchByNrFor, but on the SEARCHFILTERNRCLI column.
                q.AppendFormat("WHERE {0}={1} ", SEARCHFILTERNRCLI, this.m_tb_Filter.Text);
                SetCellSelection(13, "m_tcNrCli", this.m_tb_Filter.Text);
                SetCellSelection(14, "m_tcNrCli", this.m_tb_Filter.Text);
            }


            else {
                // With no filter, rows whose SEARCHFILTERNRCLI column is 0 are left out.
                q.AppendFormat("WHERE {0}<>0 ", SEARCHFILTERNRCLI);
            }
            q.AppendFormat("ORDER BY {0};", SEARCHFILTERNRCLI);
            return 0;

        }

        private void SearchByNome(StringBuilder q)
        {
            if (m_tb_Filter.Text != m_sentence && !string.IsNullOrEmpty(m_tb_Filter.Text))
            {
                q.AppendFormat("WHERE {0} LIKE '%{1}%' ", SEARCHFILTERNOME, EscapeSql(this.m_tb_Filter.Text));
                // m_CBoxFilter adds a second condition: TerNrCli keeps only rows with a nonzero
                // SEARCHFILTERNRCLI, and TerNrFor keeps only rows with a nonzero
                // SEARCHFILTERNRFOR. Any other value leaves the name match alone.
                if (m_CBoxFilter == CboxIndex.TerNrCli)
                    q.AppendFormat("AND {0}<>0 ", SEARCHFILTERNRCLI);
                else if (m_CBoxFilter == CboxIndex.TerNrFor)
                    q.AppendFormat("AND {0}<>0 ", SEARCHFILTERNRFOR);

                // A name search marks ids 12 to 14, one more than the other Terceiro helpers.
                SetCellSelection(12, "m_tcNome", this.m_tb_Filter.Text);
                SetCellSelection(13, "m_tcNome", this.m_tb_Filter.Text);
                SetCellSelection(14, "m_tcNome", this.m_tb_Filter.Text);
            }
            else
            {
                // Without filter text, the same restriction must open the WHERE itself; with
                // neither text nor restriction, all TBL_Terc rows are listed by name.
                if (m_CBoxFilter == CboxIndex.TerNrCli)
                    q.AppendFormat("WHERE {0}<>0 ", SEARCHFILTERNRCLI);
                else if (m_CBoxFilter == CboxIndex.TerNrFor)
                    q.AppendFormat("WHERE {0}<>0 ", SEARCHFILTERNRFOR);
            }
            q.AppendFormat("ORDER BY {0};", SEARCHFILTERNOME);
        }

        private void SearchByNIF(StringBuilder q)
        {
            if (m_tb_Filter.Text != m_sentence && !string.IsNullOrEmpty(m_tb_Filter.Text))
            {
                // The NIF is matched as a substring of text, not numerically, so a partial number
                // also matches.
                q.AppendFormat("WHERE {0} LIKE '%{1}%' ", SEARCHFILTERNIF, EscapeSql(this.m_tb_Filter.Text));
                SetCellSelection(13, "m_tcNIF", this.m_tb_Filter.Text);
                SetCellSelection(14, "m_tcNIF", this.m_tb_Filter.Text);
            }
            q.AppendFormat("ORDER BY {0};", SEARCHFILTERNIF);
        }

        public void SearchTerc(TerceiroRec tercrec)
        {
            // The box is filled from the record field that matches the current search type, so
            // Search then finds that record; for example, with SEARCHFILTERNRCLI selected and
            // NrCli 42, the box holds "42". If no case matches, the box keeps its old text.
            switch (m_cmb_tpPesq.Items[m_cmb_tpPesq.SelectedIndex].ToString())
            {
                case SEARCHFILTERNIF:
                    this.m_tb_Filter.Text = tercrec.NIF;
                    break;
                case SEARCHFILTERNOME:
                    this.m_tb_Filter.Text = tercrec.Nome;
                    break;
                case SEARCHFILTERNRCLI:
                    this.m_tb_Filter.Text = tercrec.NrCli.ToString();
                    break;
                case SEARCHFILTERNRFOR:
                    this.m_tb_Filter.Text = tercrec.NrFor.ToString();
                    break;
            }
            // Text set from code gets a black fore color before Search runs on it.
            m_tb_Filter.ForeColor = Color.Black;
            Search();
        }

        public void SearchArt( string codartOrDesc)
        {
                // The same text serves as either code or description; which one it is matched
                // against depends on the search type already selected in m_cmb_tpPesq.
                this.m_tb_Filter.Text = codartOrDesc;
             m_tb_Filter.ForeColor = Color.Black;
             Search();
        }
    }
}
