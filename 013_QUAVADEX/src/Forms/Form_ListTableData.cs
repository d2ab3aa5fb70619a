/*
 * Shows one lookup table in a full-screen list, either to let the user pick a row or, in create
 * and modify contexts, to manage document series, Terceiro and Artigo records. The constructor
 * chooses the title and wires the list's button event, but the list itself is only initialised on
 * Load, from fields the caller may set in between. A pick ends the dialog with the chosen row in
 * SelectedRow. The bottom toolbar's left item opens a per-table context menu. Its popup handler
 * enables entries, and its click handlers open detail forms, delete records, or import and export
 * a file, then reload the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QUAVADEX.Ctrl;
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using RALTAREL.Docum;
using RALTAREL.Msg;
using RALTAREL.Util;

namespace QUAVADEX.Forms {
    public partial class Form_ListTableData : Form_Base {
        private DBObj m_db;
        private Ctx m_ctx; // configura conforme os botões de acçăo exibidos

        /// <summary>
        /// The caller sets this after construction and before the form loads, together with
        /// m_ArtRec and m_filter; Form_Base_Load passes all three to the list's Init.
        /// </summary>
        public Boolean m_lockfilter;
        public ArtRec m_ArtRec;

        /// <summary>
        /// Holds the row object the list passes as sender on a pick, or null after a pick with no
        /// sender; nothing else changes it.
        /// </summary>
        public Object SelectedRow {
            get;
            private set;
        }

        private CtrlAdvListTableData.TableTemplate m_currtable =
            CtrlAdvListTableData.TableTemplate.CPag;
        public CtrlAdvListTableData.CboxIndex m_filter =
            CtrlAdvListTableData.CboxIndex.TerNrCli;

        /// <summary>
        /// The title is chosen from the table before the designer components are built; a table
        /// value with no case here leaves the title as it was.
        /// </summary>
        public Form_ListTableData(
            DBObj db,
            Ctx ctx,
            CtrlAdvListTableData.TableTemplate table
            ) {
                Cursor.Current = Cursors.WaitCursor;

                m_db = db;
                m_ctx = ctx;
                m_currtable = table;
                switch (table) {
                case CtrlAdvListTableData.TableTemplate.CPag:
                    m_iTitle.Text = "Condiçoes de pagamento";
                    break;
                case CtrlAdvListTableData.TableTemplate.MPag:
                    m_iTitle.Text = "Meios  de pagamento";
                    break;
                case CtrlAdvListTableData.TableTemplate.MExp:
                    m_iTitle.Text = "Modos de expedição";
                    break;
                case CtrlAdvListTableData.TableTemplate.DocTipo:
                    m_iTitle.Text = "Séries de documentos";
                    break;
                case CtrlAdvListTableData.TableTemplate.Terceiro:
                    m_iTitle.Text = "Terceiros";
                    break;
                case CtrlAdvListTableData.TableTemplate.TipoSituacao:
                    m_iTitle.Text = "Tipos de situação de Terceiros";
                    break;
                case CtrlAdvListTableData.TableTemplate.MRegF:
                    m_iTitle.Text = "Motivos de regularização forçada";
                    break;
                case CtrlAdvListTableData.TableTemplate.Artigo:
                    m_iTitle.Text = "Artigos";
                    break;
                case CtrlAdvListTableData.TableTemplate.UnL:
                    m_iTitle.Text = "Unidade Logística";
                    break;
                case CtrlAdvListTableData.TableTemplate.ArtigoAgr:
                    m_iTitle.Text = "Agregações"; 
                    break;
                }

                InitializeComponent();
                InitComponent();
                // Leaves the article menu with only its create and delete entries; ShowCtxMenu is
                // given 2 for this menu where the three-entry menus are given 3.
                m_CMnuArt.MenuItems.Remove(m_CMnuArtDetail);
                m_CtrlAdvListTableData.HndButtonClick +=
                    new OnButtonClick(m_CtrlAdvListTableData_HndButtonClick);

                Cursor.Current = Cursors.Default;
        }
        protected override void Form_Base_Load(object sender, EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;
            // The list is initialised here rather than in the constructor, so m_ArtRec, m_filter
            // and m_lockfilter set by the caller after construction take effect.
            m_CtrlAdvListTableData.Init(m_db, m_ArtRec, m_ctx,
                m_currtable, m_filter, m_lockfilter);
            base.Form_Base_Load(sender, e);
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Changes the applied query.
        /// </summary>
        /// <param name="qry">The new query.</param>
        public void SetQry(string qry) {
            m_CtrlAdvListTableData.SetQuery(qry);
        }

        void m_CtrlAdvListTableData_HndButtonClick(
            object sender,
            AdvListButtonClickEventArgs e
        ) {
            // Only Pick is handled. It sets e.Cancel, then closes the modal dialog through
            // DialogResult: OK with the sender as the selected row, or Cancel when the sender is
            // null.
            switch (e.BtnClicked) {
                case TemplateButton.Pick:
                    e.Cancel = true;
                    if (sender != null) {
                        SelectedRow = sender;
                        DialogResult = DialogResult.OK;
                    } else {
                        SelectedRow = null;
                        DialogResult = DialogResult.Cancel;
                    }

                    break;
            }
        }

        private void InitComponent() {
            // Orders m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB and the list among the form's
            // children before LoadView adjusts the toolbar icons.
            SetChildIndex(new Control[] {
                m_tBarWinMenuTop,
                m_tBarWinMenuBottom,
                m_PnKB,
                m_CtrlAdvListTableData });
            LoadView();
        }

        /// <summary>
        /// In Create or Modify, only Terceiro, Artigo and DocTipo get a left bottom item labelled
        /// Menu, which m_tBarWinMenuBottom_ItemEntered turns into a context menu. In any other
        /// context the left icon is hidden, and the KB icon is shown again only for Terceiro,
        /// Artigo, ArtigoAgr and UnL.
        /// </summary>
        public void LoadView() {
            HideTBarWinMenuBottomKBIcon();
            switch (m_ctx) {
                case Ctx.Create:
                case Ctx.Modify:
                    switch (m_currtable) {
                        case QUAVADEX.Ctrl.CtrlAdvListTableData.TableTemplate.Terceiro:
                        case QUAVADEX.Ctrl.CtrlAdvListTableData.TableTemplate.Artigo:
                        case QUAVADEX.Ctrl.CtrlAdvListTableData.TableTemplate.DocTipo:
                            SetLeftBottomItem("m_Menu", "Menu");
                            ShowTBarWinMenuBottomKBIcon();
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    switch (m_currtable) {
                        case CtrlAdvListTableData.TableTemplate.Terceiro:
                        case CtrlAdvListTableData.TableTemplate.Artigo:
                        case CtrlAdvListTableData.TableTemplate.ArtigoAgr:
                        case CtrlAdvListTableData.TableTemplate.UnL:
                            HideTBarWinMenuBottomLeftIcon();
                            ShowTBarWinMenuBottomKBIcon();
                            break;
                        default:
                            HideTBarWinMenuBottomLeftIcon();
                            break;
                    }
                    break;
            }
        }

        private void Form_ListTableData_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Closes the list control on every form close, including the one caused by a pick.
            m_CtrlAdvListTableData.Close();
        }

        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, System.EventArgs e) {
            // A negative index means no toolbar item is selected, so nothing is done.
            if (m_tBarWinMenuBottom.SelectedIndex < 0) {
                return;
            }

            Form_Base.TBarBottom _tbPressed =
                                    (Form_Base.TBarBottom)m_tBarWinMenuBottom.SelectedIndex;
            // The left item opens a context menu only for the three tables that LoadView gave a
            // Menu item in Create or Modify; every other item goes to the base handler.
            if (_tbPressed == Form_Base.TBarBottom.iLeft) {
                switch (m_ctx) {
                    case Ctx.Create:
                    case Ctx.Modify:
                        switch (m_currtable) {
                            case CtrlAdvListTableData.TableTemplate.DocTipo:
                                ShowCtxMenu(m_CMnuDocTipo, 3, 0);
                                break;
                            case CtrlAdvListTableData.TableTemplate.Terceiro:
                                ShowCtxMenu(m_CMnuTerc, 3, 0);
                                break;
                            case CtrlAdvListTableData.TableTemplate.Artigo:
                                ShowCtxMenu(m_CMnuArt, 2, 0);
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
            } else {
                base.m_tBarWinMenuBottom_ItemEntered(sender, e);
            }
        }

        private void m_CMnuDocTipo_Popup(object sender, EventArgs e) {
            m_CMnuDocTipo_New.Enabled = true;
            m_CMnuDocTipo_Import.Enabled = true;
            // New and Import are always available, and Export only when the list has at least one
            // row.
            m_CMnuDocTipo_Export.Enabled = (m_CtrlAdvListTableData.AdvList.DataRows.Count > 0);
        }

        private void m_CMnuDocTipo_Import_Click(object sender, EventArgs e) {
            OpenFileDialog saveFileDialog1 = new OpenFileDialog();
            saveFileDialog1.Filter = "Ficheiros dtf|*.dtf";

            // Asks for confirmation, then for a .dtf file. A result of zero or more from
            // ImportListaDocTipo counts as success, reloads the list with 0 and reports it; a
            // negative result shows nothing here.
            if (MsgBox.YesAnswer("Importar a lista de série de documentos")) {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                    DocUtil _docUtil = new DocUtil();
                    if (_docUtil.ImportListaDocTipo(saveFileDialog1.FileName, m_db) >= 0) {
                        m_CtrlAdvListTableData.Reload(0);
                        MsgBox.Info("A lista de série de documentos foi importada.");
                    }
                }
            }
        }

        private void m_CMnuDocTipo_Export_Click(object sender, EventArgs e) {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.FileName = "SerieDocum";
            saveFileDialog1.Filter = "Ficheiros dtf|*.dtf";

            // Same confirm-then-file flow as import, with SerieDocum as the default file name; the
            // list is not reloaded after an export.
            if (MsgBox.YesAnswer("Exportar a lista de série de documentos")) {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                    DocUtil _docUtil = new DocUtil();
                    if (_docUtil.ExportListaDocTipo(saveFileDialog1.FileName, m_db) >= 0) {
                        MsgBox.Info("A lista de série de documentos foi exportada.");
                    }
                }
            }
        }

        private void m_CMnuDocTipo_New_Click(object sender, EventArgs e) {
            // A null record opens the series detail form for a new series; the list is reloaded
            // with 0 after the form closes, whatever the user did there.
            using (Form_DocTipoDetail _fdtDetail = new Form_DocTipoDetail(m_db, null)) {
                _fdtDetail.ShowDialog();
                m_CtrlAdvListTableData.Reload(0);
            }
        }

        private void m_CMnuTercDelete_Click(object sender, EventArgs e) {
            TerceiroRec _tcRec = m_CtrlAdvListTableData.GetSelectedRow() as TerceiroRec;
            if (_tcRec != null) {
                // Inside the confirmation, _bret takes the result of Get and then of Delete, so a
                // failure at either step skips the rest and shows the CTerceiro's last error; on
                // success the list reloads with -1.
                bool _bret = true;
                if (MsgBox.YesAnswer_Critical("Tem a certeza de que pretende eliminar o registo?")) {
                    using (CTerceiro _tc = new CTerceiro(m_db)) {
                        if ((_bret = _tc.Get(_tcRec.AI_Terc))) {
                            if ((_bret = _tc.Delete(0))) {
                                m_CtrlAdvListTableData.Reload(-1);
                                MsgBox.Info("O registo foi eliminado.");
                            }
                        }
                        if (!_bret) {
                            MsgBox.Err(_tc.GetLastError());
                        }
                    }
                }
            }
        }

        private void m_CMnuTercDetail_Click(object sender, EventArgs e) {
            TerceiroRec _tcRec = m_CtrlAdvListTableData.GetSelectedRow() as TerceiroRec;
            if (_tcRec != null) {
                // Opens the record in the Default context and reloads at the active row only when
                // the detail form reports Updated.
                using (Form_TerceiroDetail _u = new Form_TerceiroDetail(
                    m_db, _tcRec, Ctx.Default)) {

                        _u.ShowDialog();
                        if (_u.Updated) {
                            m_CtrlAdvListTableData.Reload(
                                m_CtrlAdvListTableData.AdvList.ActiveRowIndex);
                        }
                }
            }
        }

        private void m_CMnuTerc_Popup(object sender, EventArgs e) {
            // Delete and Detail need an active row, meaning an index of 0 or more; Create stays
            // disabled whatever the selection.
            Boolean _record_selected = (m_CtrlAdvListTableData.AdvList.ActiveRowIndex >= 0);
            m_CMnuTercDelete.Enabled = _record_selected;
            m_CMnuTercDetail.Enabled = _record_selected;
            m_CMnuTercCreate.Enabled = false;
        }

        private void m_CMnuTercCreate_Click(object sender, EventArgs e) {
            // A null record in Create context opens an empty Terceiro form; the list reloads with
            // 0 only if the form reports Updated.
            using (Form_TerceiroDetail _u = new Form_TerceiroDetail(
                m_db, null, Ctx.Create)) {

                    _u.ShowDialog();
                    if (_u.Updated) {
                        m_CtrlAdvListTableData.Reload(0);
                    }
            }
        }

        private void m_CMnuArtDelete_Click(object sender, EventArgs e) {
            ArtRec _ar = m_CtrlAdvListTableData.GetSelectedRow() as ArtRec;
            if (_ar != null) {
                bool _bret = true;
                // Same Get-then-Delete chain as for Terceiro, using CArtigo and the record's
                // AI_Art; the article's last error is shown on failure.
                if (MsgBox.YesAnswer_Critical("Tem a certeza de que pretende eliminar o registo?")) {
                    using (CArtigo _art = new CArtigo(m_db)) {
                        if ((_bret = _art.Get(_ar.AI_Art))) {
                            if ((_bret = _art.Delete(0))) {
                                m_CtrlAdvListTableData.Reload(-1);
                                MsgBox.Info("O registo foi eliminado.");
                            }
                        }
                        if (!_bret) {
                            MsgBox.Err(_art.GetLastError());
                        }
                    }
                }
            }
        }

        private void m_CMnuArtDetail_Click(object sender, EventArgs e) {
            ArtRec _ar = m_CtrlAdvListTableData.GetSelectedRow() as ArtRec;
            if (_ar != null) {
                // Opens the article in Modify context and reloads at the active row only when the
                // form reports Updated.
                using (Form_ArtigoDetail _u = new Form_ArtigoDetail(
                    m_db, _ar, Ctx.Modify, null)) {

                        _u.ShowDialog();
                        if (_u.Updated) {
                            m_CtrlAdvListTableData.Reload(
                                m_CtrlAdvListTableData.AdvList.ActiveRowIndex);
                        }
                }
            }
        }

        private void m_CMnuArt_Popup(object sender, EventArgs e) {
            // Delete and Detail follow the active row as in the Terceiro menu; Create stays
            // disabled.
            Boolean _record_selected = (m_CtrlAdvListTableData.AdvList.ActiveRowIndex >= 0);
            m_CMnuArtDelete.Enabled = _record_selected;
            m_CMnuArtDetail.Enabled = _record_selected;
            m_CMnuArtCreate.Enabled = false;
        }

        private void m_CMnuArtCreate_Click(object sender, EventArgs e) {
            // Opens an empty article form in Create context and reloads with 0 only if it reports
            // Updated.
            using (Form_ArtigoDetail _u = new Form_ArtigoDetail(
                m_db, null, Ctx.Create, null)
            ) {
                    _u.ShowDialog();
                    if (_u.Updated) {
                        m_CtrlAdvListTableData.Reload(0);
                    }
            }
        }
    }
}
