/*
 * Drives a database-backed list whose table, chosen by m_tbl, sets its row templates, its SQL text
 * and its search options; button cells in the rows become calls to HndButtonClick, and some are
 * followed by a detail, edit or delete dialog. SetTemplateIndex has to run before BindData, which
 * reads the two template indices it sets, takes its query from GetQry and reloads. GetQry prefers
 * m_query, which AddItemsToSearcFilter writes for ArtigoAgr, so that query only counts if the
 * search is set up before binding. ValidateData turns raw column values into display text row by
 * row, and the delete button reads the TpDoc text it produces back into a key. RowSelect works
 * through m_artigo, which Close disposes.
 */
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using QUAVADEX.Forms;
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Docum;
using RALTAREL.Msg;
using RALTAREL.Util;

namespace QUAVADEX.Ctrl
{
    public partial class CtrlAdvListTableData : CtrlAdvList
    {
        /// <summary>
        /// Each button cell is matched by its template cell name. For most buttons the selected row
        /// and an args object go to HndButtonClick when HndButtonClick is set, and nothing else happens here. The situation
        /// pick button returns without doing anything.
        /// </summary>
        private void m_advList_ButtonClick(object sender, CellEventArgs e)
        {
            // The pick buttons (CPag, MPag, MExp, Terc, MRegF, Art_P, ArtAgr_P, UNLPick_P) all
            // take the same path: a new Pick args object and the selected row go to the handler,
            // and Cancel is never read afterwards.
            if (e.Cell.Name.Equals(m_BtnPickCPag.Name))
            {
                AdvListButtonClickEventArgs e2 = new AdvListButtonClickEventArgs(TemplateButton.Pick);
                if (HndButtonClick != null)
                {
                    HndButtonClick(GetSelectedRow(), e2);
                }
            }
            else if (e.Cell.Name.Equals(m_BtnPickMPag.Name))
            {
                AdvListButtonClickEventArgs e3 = new AdvListButtonClickEventArgs(TemplateButton.Pick);
                if (HndButtonClick != null)
                {
                    HndButtonClick(GetSelectedRow(), e3);
                }
            }
            else if (e.Cell.Name.Equals(m_BtnPickMExp.Name))
            {
                AdvListButtonClickEventArgs e4 = new AdvListButtonClickEventArgs(TemplateButton.Pick);
                if (HndButtonClick != null)
                {
                    HndButtonClick(GetSelectedRow(), e4);
                }
            }
            else
            {
                // This button exits before any args object is built, so HndButtonClick is not
                // called for it.
                if (e.Cell.Name.Equals(m_BtnPickSituacao.Name))
                {
                    return;
                }
                if (e.Cell.Name.Equals(m_Btn_PickTerc.Name))
                {
                    AdvListButtonClickEventArgs e5 = new AdvListButtonClickEventArgs(TemplateButton.Pick);
                    if (HndButtonClick != null)
                    {
                        HndButtonClick(GetSelectedRow(), e5);
                    }
                }
                else if (e.Cell.Name.Equals(m_Btn_EditDocTipo.Name))
                {
                    // The args are passed to HndButtonClick before the dialog opens, and the dialog is skipped
                    // if Cancel is set afterwards. It is also skipped when the selected row is not
                    // a TpDocRec.
                    AdvListButtonClickEventArgs advListButtonClickEventArgs = new AdvListButtonClickEventArgs(TemplateButton.Edit);
                    // The as cast yields null when the selected row is not a TpDocRec, and the
                    // handler is still called with that null.
                    TpDocRec tpDocRec = GetSelectedRow() as TpDocRec;
                    if (HndButtonClick != null)
                    {
                        HndButtonClick(tpDocRec, advListButtonClickEventArgs);
                    }
                    if (!advListButtonClickEventArgs.Cancel && tpDocRec != null)
                    {
                        using (Form_DocTipoDetail form_DocTipoDetail = new Form_DocTipoDetail(m_db, tpDocRec))
                        {
                            form_DocTipoDetail.ShowDialog();
                            // Reload is called only after the modal dialog closes and is given the
                            // clicked row index, so whatever the dialog changed is read again from
                            // the database.
                            Reload(e.RowIndex);
                        }
                    }
                }
                else if (e.Cell.Name.Equals(m_Btn_DeleteDocTip.Name))
                {
                    AdvListButtonClickEventArgs e6 = new AdvListButtonClickEventArgs(TemplateButton.Delete);
                    // ValidateData has already replaced the numeric TpDoc in this row with its
                    // Docum.Decode text, so the value is read here as a string and turned back
                    // into the numeric key with Docum.Code. If the column still held a long, this
                    // cast would throw.
                    string arg = (string)e.DataRow["TpDoc"];
                    long num = Docum.Code(arg);
                    // The same code goes into both key arrays of the PK_TBL_TpDoc lookup. The
                    // using block disposes the set on every exit, early returns included.
                    using (TpDocRecSet tpDocRecSet = new TpDocRecSet(m_db, "PK_TBL_TpDoc", new object[1]
                    {
                        num
                    }, new object[1]
                    {
                        num
                    }))
                    {
                        // When no record matches the code, the method returns silently, before the
                        // handler sees anything.
                        if (!tpDocRecSet.Read())
                        {
                            return;
                        }
                        if (HndButtonClick != null)
                        {
                            // The handler gets a new TpDocRec built from the record just read, not
                            // the list's selected row object.
                            HndButtonClick(new TpDocRec(tpDocRecSet.Record), e6);
                        }
                        // The confirmation comes after HndButtonClick has had its chance to cancel. A refusal
                        // leaves the table untouched.
                        if (!e6.Cancel)
                        {
                            if (!MsgBox.YesAnswer_Critical("Tem a certeza de que pretende eliminar a série e todos os documentos associados?"))
                            {
                                return;
                            }
                            // On success the list is reloaded with -1 instead of the clicked
                            // index, since that row no longer exists. On failure the set's last
                            // error is shown and the list is left as it was.
                            if (tpDocRecSet.Delete(0))
                            {
                                Reload(-1);
                                MsgBox.Info("A Série de documento foi eliminada.");
                            }
                            else
                            {
                                MsgBox.Err(tpDocRecSet.GetLastError());
                            }
                        }
                    }
                }
                else if (e.Cell.Name.Equals(m_BtnPickMRegF.Name))
                {
                    AdvListButtonClickEventArgs e7 = new AdvListButtonClickEventArgs(TemplateButton.Pick);
                    if (HndButtonClick != null)
                    {
                        HndButtonClick(GetSelectedRow(), e7);
                    }
                }
                else if (e.Cell.Name.Equals(m_BtnPickArt_P.Name))
                {
                    AdvListButtonClickEventArgs e8 = new AdvListButtonClickEventArgs(TemplateButton.Pick);
                    if (HndButtonClick != null)
                    {
                        HndButtonClick(GetSelectedRow(), e8);
                    }
                }
                else if (e.Cell.Name.Equals(m_BtnDetailArt_S.Name) || e.Cell.Name.Equals(m_BtnDetailArt_P.Name))
                {
                    // The S and P variants of the detail button share this branch. As with the
                    // edit button, the form opens only when the handler leaves Cancel false and
                    // the row is an ArtRec.
                    AdvListButtonClickEventArgs advListButtonClickEventArgs2 = new AdvListButtonClickEventArgs(TemplateButton.Detail);
                    ArtRec artRec = GetSelectedRow() as ArtRec;
                    if (HndButtonClick != null)
                    {
                        HndButtonClick(artRec, advListButtonClickEventArgs2);
                    }
                    if (!advListButtonClickEventArgs2.Cancel && artRec != null)
                    {
                        using (Form_ArtigoDetail form_ArtigoDetail = new Form_ArtigoDetail(m_db, artRec, (Ctx)0, null))
                        {
                            form_ArtigoDetail.ShowDialog();
                        }
                    }
                }
                else if (e.Cell.Name.Equals(m_BtnUnLArt_S.Name) || e.Cell.Name.Equals(m_BtnUnLArt_P.Name))
                {
                    AdvListButtonClickEventArgs advListButtonClickEventArgs3 = new AdvListButtonClickEventArgs(TemplateButton.Detail);
                    ArtRec artRec2 = GetSelectedRow() as ArtRec;
                    if (HndButtonClick != null)
                    {
                        HndButtonClick(artRec2, advListButtonClickEventArgs3);
                    }
                    if (!advListButtonClickEventArgs3.Cancel && artRec2 != null)
                    {
                        // The article, the search filter and an unlocked filter are set on the
                        // child list after construction but before ShowDialog. In this control the
                        // UnL and ArtigoAgr queries read m_ArtRec.AI_Art, so those tables need
                        // m_ArtRec set.
                        using (Form_ListTableData form_ListTableData = new Form_ListTableData(m_db, (Ctx)0, TableTemplate.UnL))
                        {
                            form_ListTableData.m_ArtRec = artRec2;
                            form_ListTableData.m_filter = CboxIndex.UnLCodUnl;
                            form_ListTableData.m_lockfilter = false;
                            form_ListTableData.ShowDialog();
                        }
                    }
                }
                else if (e.Cell.Name.Equals(m_BtnFlagArt_S.Name) || e.Cell.Name.Equals(m_BtnFlagArt_P.Name))
                {
                    AdvListButtonClickEventArgs advListButtonClickEventArgs4 = new AdvListButtonClickEventArgs(TemplateButton.Detail);
                    ArtRec artRec3 = GetSelectedRow() as ArtRec;
                    if (HndButtonClick != null)
                    {
                        HndButtonClick(artRec3, advListButtonClickEventArgs4);
                    }
                    if (!advListButtonClickEventArgs4.Cancel && artRec3 != null)
                    {
                        using (Form_ListTableData form_ListTableData2 = new Form_ListTableData(m_db, (Ctx)0, TableTemplate.ArtigoAgr))
                        {
                            form_ListTableData2.m_ArtRec = artRec3;
                            // In this control, InitSearch for ArtigoAgr replaces a requested
                            // filter with the article's main control type when it has one, so
                            // AgrNrSerie here is only the fallback.
                            form_ListTableData2.m_filter = CboxIndex.AgrNrSerie;
                            form_ListTableData2.m_lockfilter = false;
                            form_ListTableData2.ShowDialog();
                        }
                    }
                }
                else if (e.Cell.Name.Equals(m_BtnPickArtAgr_P.Name))
                {
                    AdvListButtonClickEventArgs e9 = new AdvListButtonClickEventArgs(TemplateButton.Pick);
                    if (HndButtonClick != null)
                    {
                        HndButtonClick(GetSelectedRow(), e9);
                    }
                }
                else if (e.Cell.Name.Equals(m_BtnUNLPick_P.Name))
                {
                    AdvListButtonClickEventArgs e10 = new AdvListButtonClickEventArgs(TemplateButton.Pick);
                    if (HndButtonClick != null)
                    {
                        HndButtonClick(GetSelectedRow(), e10);
                    }
                }
            }
        }

        /// <summary>
        /// Maps m_tbl to a pair of list templates: the active one for rows and a selected one,
        /// which has an alternative whenever m_ctx equals (Ctx)4. For example, MPag gives active 0
        /// with selected 1, or active 0 with selected 6 under (Ctx)4. DocTipo always uses 16.
        /// Tables not handled here leave both indices as they were.
        /// </summary>
        private void SetTemplateIndex()
        {
            switch (m_tbl)
            {
                case TableTemplate.MPag:
                    // Terceiro, Artigo, ArtigoAgr and UnL are the only handled tables that keep
                    // the search panel; every other handled table hides it.
                    ShowHideSearchPanel(hide: true);
                    m_SelTemplateIndex = ((m_ctx != (Ctx)4) ? 1 : 6);
                    m_ActiveTemplateIndex = 0;
                    break;
                case TableTemplate.CPag:
                    ShowHideSearchPanel(hide: true);
                    m_SelTemplateIndex = ((m_ctx != (Ctx)4) ? 3 : 7);
                    m_ActiveTemplateIndex = 2;
                    break;
                case TableTemplate.MExp:
                    ShowHideSearchPanel(hide: true);
                    m_SelTemplateIndex = ((m_ctx != (Ctx)4) ? 5 : 8);
                    m_ActiveTemplateIndex = 4;
                    break;
                case TableTemplate.TipoSituacao:
                    ShowHideSearchPanel(hide: true);
                    m_SelTemplateIndex = ((m_ctx != (Ctx)4) ? 10 : 11);
                    m_ActiveTemplateIndex = 9;
                    break;
                case TableTemplate.Terceiro:
                    m_SelTemplateIndex = ((m_ctx != (Ctx)4) ? 13 : 14);
                    m_ActiveTemplateIndex = 12;
                    break;
                case TableTemplate.DocTipo:
                    ShowHideSearchPanel(hide: true);
                    m_SelTemplateIndex = 16;
                    m_ActiveTemplateIndex = 15;
                    break;
                case TableTemplate.MRegF:
                    ShowHideSearchPanel(hide: true);
                    m_SelTemplateIndex = ((m_ctx != (Ctx)4) ? 18 : 19);
                    m_ActiveTemplateIndex = 17;
                    break;
                case TableTemplate.Artigo:
                    m_SelTemplateIndex = ((m_ctx != (Ctx)4) ? 21 : 22);
                    m_ActiveTemplateIndex = 20;
                    break;
                case TableTemplate.ArtigoAgr:
                    m_SelTemplateIndex = ((m_ctx != (Ctx)4) ? 24 : 25);
                    m_ActiveTemplateIndex = 23;
                    break;
                case TableTemplate.UnL:
                    m_SelTemplateIndex = ((m_ctx != (Ctx)4) ? 27 : 28);
                    m_ActiveTemplateIndex = 26;
                    break;
                case TableTemplate.DocPocTipo:
                case TableTemplate.CDU:
                case TableTemplate.CampoTipoLista:
                case TableTemplate.User:
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows or hides the search panel
        /// </summary>
        public void ShowHideSearchPanel(bool hide)
        {
            // Layout is suspended so that the visibility, position and size changes are applied as
            // one batch. Hidden puts the list at y 0 with height 320; shown puts it at y 28 with
            // height 291, leaving room for the panel. ResumeLayout(false) does not force an
            // immediate layout pass.
            SuspendLayout();
            m_panel_search.Visible = !hide;
            m_advList.Dock = DockStyle.Fill;
            m_advList.Location = new System.Drawing.Point(0, hide ? 0 : 28);
            m_advList.Size = new System.Drawing.Size(240, hide ? 320 : 291);
            ResumeLayout(false);
        }

        private void BindData()
        {
            // Both templates are assigned before the command text and the reload, so rows are
            // drawn with the indices that SetTemplateIndex chose.
            m_advList.TemplateIndex = m_ActiveTemplateIndex;
            m_advList.SelectedTemplateIndex = m_SelTemplateIndex;
            m_advList.DbConnector.CommandText = GetQry();
            Reload(m_ActiveRowIdx);
        }

        private string GetQry()
        {
            // A non-empty m_query overrides the per-table query entirely. For ArtigoAgr it is set
            // in AddItemsToSearcFilter with an ORDER BY clause.
            if (!string.IsNullOrEmpty(m_query))
            {
                return m_query;
            }
            return GetBaseQry();
        }

        /// <summary>
        /// Simple tables give just "SELECT * FROM &lt;table&gt; ", with no WHERE clause and no
        /// ordering. Terceiro, Artigo, ArtigoAgr and UnL return their own full statements instead.
        /// </summary>
        private string GetBaseQry()
        {
            string text = string.Empty;
            switch (m_tbl)
            {
                case TableTemplate.MPag:
                    text = "TBL_MPag";
                    break;
                case TableTemplate.CPag:
                    text = "TBL_CPag";
                    break;
                case TableTemplate.MExp:
                    text = "TBL_MExp";
                    break;
                case TableTemplate.Terceiro:
                    {
                        // A TerNrFor filter selects suppliers by the SEARCHFILTERNRFOR column. Any
                        // other filter falls back to the SEARCHFILTERNRCLI column. Rows whose
                        // chosen number is 0 are excluded, and the rest are sorted by that number.
                        string arg = (m_CBoxFilter == CboxIndex.TerNrFor) ? SEARCHFILTERNRFOR : SEARCHFILTERNRCLI;
                        return $"SELECT * FROM {"TBL_Terc"} WHERE [{arg}]<>0 ORDER BY [{arg}];";
                    }
                case TableTemplate.DocTipo:
                    text = "TBL_TpDoc";
                    break;
                case TableTemplate.MRegF:
                    text = "TBL_MotReg";
                    break;
                case TableTemplate.Artigo:
                    return $"SELECT * FROM {"TBL_Art"} ORDER BY [{"CodArt"}];";
                case TableTemplate.ArtigoAgr:
                    // AI_Art is placed into the SQL text directly, so m_ArtRec must be non-null
                    // before this query is built; the same holds for UnL below.
                    return $"SELECT * FROM {"TBL_StkAgr"} WHERE[{"AI_Art"}]={m_ArtRec.AI_Art};";
                case TableTemplate.UnL:
                    return $"SELECT * FROM {"TBL_UnL"} WHERE[{"AI_Art"}]={m_ArtRec.AI_Art} ORDER BY [{"CodUnL"}];";
            }
            return $"SELECT * FROM {text} ";
        }

        private void m_advList_ValidateData(object sender, ValidateDataArgs e)
        {
            switch (m_tbl)
            {
                case TableTemplate.MPag:
                    {
                        // The TpDocPoc value is read here, but neither branch changes the row.
                        long num2 = (long)e.DataRow["TpDocPoc"];
                        if (num2 <= 0)
                        {
                            break;
                        }
                        return;
                    }
                case TableTemplate.DocTipo:
                    {
                        // A positive TpDoc code is replaced in the row by its Docum.Decode text;
                        // zero or a negative value becomes an empty string. The delete button
                        // relies on this text form.
                        long num3 = (long)e.DataRow["TpDoc"];
                        if (num3 > 0)
                        {
                            e.DataRow["TpDoc"] = Docum.Decode((uint)num3);
                        }
                        else
                        {
                            e.DataRow["TpDoc"] = string.Empty;
                        }
                        break;
                    }
                case TableTemplate.ArtigoAgr:
                    {
                        // DtVal holds the date as an eight-digit yyyyMMdd number, which is
                        // rewritten as yyyy-MM-dd text. ParseExact throws if the digits are not a
                        // valid date, and 0 or less shows as empty.
                        long num = (long)e.DataRow["DtVal"];
                        if (num > 0)
                        {
                            e.DataRow["DtVal"] = System.DateTime.ParseExact(num.ToString(), "yyyyMMdd", Date.Format.FormatProvider).ToString("yyyy-MM-dd");
                            break;
                        }
                        e.DataRow["DtVal"] = string.Empty;
                        break;
                    }
            }
        }

        /// <summary>
        /// Releases the article record set before closing.
        /// </summary>
        public override void Close()
        {
            // Disposing and nulling m_artigo makes a second Close skip it, and it makes
            // RowSelect's null check stop using it.
            if (m_artigo != null && !m_artigo.IsDisposed)
            {
                m_artigo.Dispose();
                m_artigo = null;
            }
            base.Close();
        }

        /// <summary>
        /// Only article lists react. The selected row's AI_Art is loaded into m_artigo; if m_artigo
        /// is null or the lookup fails, the buttons keep whatever state they had. The unit button
        /// is visible only when the article has logistic units, and the flag button only when it
        /// has groupings.
        /// </summary>
        private void m_advList_RowSelect(object sender, RowEventArgs e)
        {
            switch (m_tbl)
            {
                case TableTemplate.Artigo:
                    long num = (long)e.DataRow["AI_Art"];
                    if (m_artigo != null && m_artigo.Get(new object[] { num }))
                    {
                        m_BtnUnLArt_S.Visible = m_artigo.HasUniLogistica();
                        m_BtnUnLArt_P.Visible = m_BtnUnLArt_S.Visible;
                        m_BtnFlagArt_S.Visible = m_artigo.Record.HasAgr();
                        m_BtnFlagArt_P.Visible = m_BtnFlagArt_S.Visible;
                        // The caption lists the control types in a fixed order, with each one
                        // after the first preceded by a backslash. NrSerie plus Lotes gives
                        // "NrSerie \ Lotes "; Lotes alone gives " Lotes " with a leading space.
                        if (m_BtnFlagArt_S.Visible)
                        {
                            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                            if (m_artigo.Record.CtrlNrSerie())
                            {
                                stringBuilder.Append("NrSerie ");
                            }
                            if (m_artigo.Record.CtrlLotes())
                            {
                                stringBuilder.AppendFormat("{0} Lotes ", (stringBuilder.Length != 0) ? "\\" : "");
                            }
                            if (m_artigo.Record.CtrlDtVal())
                            {
                                stringBuilder.AppendFormat("{0} DtVal ", (stringBuilder.Length != 0) ? "\\" : "");
                            }
                            m_BtnFlagArt_P.Text = (m_BtnFlagArt_S.Text = stringBuilder.ToString());
                            // If the article reports groupings but none of the three controls is
                            // set, the caption is empty and both flag buttons are hidden anyway.
                            if (string.IsNullOrEmpty(m_BtnFlagArt_S.Text))
                            {
                                m_BtnFlagArt_S.Visible = (m_BtnFlagArt_P.Visible = false);
                            }
                        }
                    }
                    break;
            }
        }
        #region Search Panel
        /// <summary>
        /// Setting this only stores the flag. The combo's enabled state changes only when
        /// LockCboxSearcFilter is called.
        /// </summary>
        public bool LockFilter
        {
            get
            {
                return m_LockFilter;
            }
            set
            {
                m_LockFilter = value;
            }
        }

        private void InitSearch(CboxIndex filter, bool lockfilter)
        {
            // For ArtigoAgr the article's main control decides the filter, checked in the order
            // serial number, then lot, then expiry date. The caller's filter is kept only when
            // none of them applies.
            if (m_tbl == TableTemplate.ArtigoAgr)
            {
                if (m_ArtRec.IsNrSerieMainCtrl())
                {
                    filter = CboxIndex.AgrNrSerie;
                }
                else if (m_ArtRec.IsLoteMainCtrl())
                {
                    filter = CboxIndex.AgrLote;
                }
                else if (m_ArtRec.IsDtValMainCtrl())
                {
                    filter = CboxIndex.AgrDtVal;
                }
            }
            m_CBoxFilter = filter;
            m_LockFilter = lockfilter;
            // Items have to be added before the index is set, because SetCboxTpPesquisaIndex finds
            // entries by their text.
            AddItemsToSearcFilter();
            SetCboxTpPesquisaIndex(m_CBoxFilter);
            LockCboxSearcFilter(m_LockFilter);
            m_tb_Filter.Focus();
            m_tb_Filter.Text = string.Empty;
        }

        /// <summary>
        /// Items are appended to whatever the combo already holds. Each table offers only the
        /// search fields that match its columns, and tables not listed here add nothing.
        /// </summary>
        private void AddItemsToSearcFilter()
        {
            switch (m_tbl)
            {
                case TableTemplate.Terceiro:
                    // With the filter locked, Terceiro offers only Nome plus the locked number
                    // field. A locked filter of any other kind adds no items.
                    if (m_LockFilter)
                    {
                        if (m_CBoxFilter == CboxIndex.TerNrCli)
                        {
                            m_cmb_tpPesq.Items.Add("Nome");
                            m_cmb_tpPesq.Items.Add("NrCli");
                        }
                        else if (m_CBoxFilter == CboxIndex.TerNrFor)
                        {
                            m_cmb_tpPesq.Items.Add("Nome");
                            m_cmb_tpPesq.Items.Add("NrFor");
                        }
                    }
                    else
                    {
                        m_cmb_tpPesq.Items.Add("NIF");
                        m_cmb_tpPesq.Items.Add("Nome");
                        m_cmb_tpPesq.Items.Add("NrCli");
                        m_cmb_tpPesq.Items.Add("NrFor");
                    }
                    break;
                case TableTemplate.Artigo:
                    m_cmb_tpPesq.Items.Add("Código");
                    m_cmb_tpPesq.Items.Add("Descrição");
                    break;
                case TableTemplate.UnL:
                    m_cmb_tpPesq.Items.Add("Código");
                    break;
                case TableTemplate.ArtigoAgr:
                    {
                        // Each control type the article has adds its item, and text ends up as the
                        // last one found. The sort order therefore prefers NrSerie, then Lote,
                        // then DtVal: with lots and expiry dates it sorts by Lote. With none, the
                        // query ends in ";" and has no ORDER BY.
                        string text = string.Empty;
                        if (m_ArtRec.CtrlDtVal())
                        {
                            m_cmb_tpPesq.Items.Add("DtValidade");
                            text = "DtVal";
                        }
                        if (m_ArtRec.CtrlLotes())
                        {
                            m_cmb_tpPesq.Items.Add("Lote");
                            text = "Lote";
                        }
                        if (m_ArtRec.CtrlNrSerie())
                        {
                            m_cmb_tpPesq.Items.Add("NrSérie");
                            text = "NrSerie";
                        }
                        m_query = $"SELECT * FROM {"TBL_StkAgr"} WHERE [{"AI_Art"}]={m_ArtRec.AI_Art} {((text == string.Empty)?";":("ORDER BY " + text))}";
                        break;
                    }
            }
        }

        public void LockCboxSearcFilter(bool lockfilter)
        {
            switch (m_tbl)
            {
                case TableTemplate.Terceiro:
                    // Under a locked NrCli or NrFor filter, the combo's Enabled state is left
                    // untouched by this call.
                    if (m_CBoxFilter != CboxIndex.TerNrCli && m_CBoxFilter != CboxIndex.TerNrFor)
                    {
                        m_cmb_tpPesq.Enabled = !lockfilter;
                    }
                    break;
                case TableTemplate.Artigo:
                    m_cmb_tpPesq.Enabled = !lockfilter;
                    break;
                default:
                    m_cmb_tpPesq.Enabled = !lockfilter;
                    break;
            }
        }

        private void InitSearchComponents()
        {
            // Attaches the search panel handlers; each call adds them once more.
            m_cmb_tpPesq.SelectedIndexChanged += new System.EventHandler(m_cmb_tpPesq_SelectedIndexChanged);
            m_btn_search.Click += new System.EventHandler(m_btn_search_Click);
            m_tb_Filter.LostFocus += new System.EventHandler(m_tb_Filter_LostFocus);
            m_tb_Filter.GotFocus += new System.EventHandler(m_tb_Filter_GotFocus);
            m_tb_Filter.KeyDown += new System.Windows.Forms.KeyEventHandler(m_tb_Filter_KeyDown);
        }

        protected void m_tb_Filter_GotFocus(object sender, System.EventArgs e)
        {
            // m_sentence serves as grey placeholder text. Focus clears it only when the box still
            // shows exactly that text, so typed input stays.
            if (m_tb_Filter.Text.Equals(m_sentence))
            {
                m_tb_Filter.Text = string.Empty;
                m_tb_Filter.ForeColor = System.Drawing.Color.Black;
            }
        }

        protected void m_tb_Filter_LostFocus(object sender, System.EventArgs e)
        {
            // Only an empty box gets the placeholder back, and only in that case is CursorState
            // called with Search.
            if (string.IsNullOrEmpty(m_tb_Filter.Text))
            {
                m_tb_Filter.Text = m_sentence;
                m_tb_Filter.ForeColor = System.Drawing.Color.Gray;
                CursorState(Search);
            }
        }

        /// <summary>
        /// Selects the combo entry by its visible text; ArtCodArt and UnLCodUnl both map to
        /// "Código". If that text was never added, IndexOf returns -1 and the combo ends up with no
        /// selection. Values not listed leave the selection unchanged.
        /// </summary>
        public void SetCboxTpPesquisaIndex(CboxIndex idx)
        {
            switch (idx)
            {
                case CboxIndex.TerNIF:
                    m_cmb_tpPesq.SelectedIndex = m_cmb_tpPesq.Items.IndexOf("NIF");
                    break;
                case CboxIndex.TerNome:
                    m_cmb_tpPesq.SelectedIndex = m_cmb_tpPesq.Items.IndexOf("Nome");
                    break;
                case CboxIndex.TerNrCli:
                    m_cmb_tpPesq.SelectedIndex = m_cmb_tpPesq.Items.IndexOf("NrCli");
                    break;
                case CboxIndex.TerNrFor:
                    m_cmb_tpPesq.SelectedIndex = m_cmb_tpPesq.Items.IndexOf("NrFor");
                    break;
                case CboxIndex.ArtCodArt:
                    m_cmb_tpPesq.SelectedIndex = m_cmb_tpPesq.Items.IndexOf("Código");
                    break;
                case CboxIndex.ArtDesign:
                    m_cmb_tpPesq.SelectedIndex = m_cmb_tpPesq.Items.IndexOf("Descrição");
                    break;
                case CboxIndex.UnLCodUnl:
                    m_cmb_tpPesq.SelectedIndex = m_cmb_tpPesq.Items.IndexOf("Código");
                    break;
                case CboxIndex.AgrNrSerie:
                    m_cmb_tpPesq.SelectedIndex = m_cmb_tpPesq.Items.IndexOf("NrSérie");
                    break;
                case CboxIndex.AgrLote:
                    m_cmb_tpPesq.SelectedIndex = m_cmb_tpPesq.Items.IndexOf("Lote");
                    break;
                case CboxIndex.AgrDtVal:
                    m_cmb_tpPesq.SelectedIndex = m_cmb_tpPesq.Items.IndexOf("DtValidade");
                    break;
            }
        }
        #endregion
    }
}
