/*
 * Lets the user view, add, change and delete the aggregation entries of one document line in a
 * grid: serial number, lot, expiry date and quantity. The constructor stores the document, line
 * and article records and builds the grid columns from the article's flags in GridConfig. It then
 * loads the rows with a SQL CE query keyed by the line's AI_Lan and loads a DocLanAgr handler with
 * the same key. New entries are typed into the empty row that BindLan and each commit add at the
 * end of the grid. m_sg_SelectionChanging does the work: leaving the main control column creates a
 * record through the handler, and leaving other columns copies their values into it. Reaching the
 * end column checks stock and then inserts or updates the record. m_LanAgrRecord and m_update are
 * shared by that handler and the context menu actions, and they are reset after each commit or
 * cancel.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Resco.Controls.SmartGrid;
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using TI_PDA.Ctrl;
using QUAVADEX.Forms;
using TI_PDA.Msg;
using TI_PDA.Util;

#endregion


namespace DraneTia.Forms
{
    /// <summary>
    /// Full-screen form built on Form_Base; the article code passed to the base constructor is used
    /// as its caption argument.
    /// </summary>
    public class Form_DocLanAgr : QUAVADEX.Forms.Form_Base
    {
        /// <summary>
        /// The member names, in declaration order, become the column names returned by ColMapping
        /// and line up with the colTypes array in GridConfig. The last slot is mapped by the
        /// literal "TpMov" rather than by EndLine's name.
        /// </summary>
        public enum EColIndex
        {
            NrSerie,
            Lote,
            DtVal,
            Qtd,
            QtdBonus,
            QtdA,
            AI_Lan,
            AI_Agr,
            EndLine
        }
        /// <summary>
        /// Text the date picker shows when no date is selected; InitComponent assigns it to
        /// NoneText.
        /// </summary>
        private const string NONE_DATE = "";

        private System.ComponentModel.IContainer components = null;
        private SGridCtrl m_sg;
        private Resco.Controls.NumericUpDown.NumericUpDown m_numQtd;
        private Column c_Qtd;
        private Column c_NrSerie;
        private Column c_Lote;
        private Column c_DtVal;
        private Column c_EndLine;
        private System.Windows.Forms.ContextMenu m_CMnuLan;
        private System.Windows.Forms.MenuItem m_cmnuL_DeleteLan;
        private Style m_decimal;
        private Style m_number;
        private System.Windows.Forms.MenuItem m_cmnuL_ChangeLan;
        private System.Windows.Forms.MenuItem m_cmnuL_FindAgr;
        private System.Windows.Forms.DateTimePicker m_dateTimePicker;
        private DraneTia.Ctrl.TIOutlookDateTimePicker m_outlookDateTimePicker;
        /// <summary>
        /// Main control field of the article, copied from m_ArtRecord.FMCtrl in GridConfig. It
        /// decides which column's value creates a new record and whether Qtd becomes editable on
        /// the entry row.
        /// </summary>
        private TBLArt.FlgMainCtrl m_MCtrl = TBLArt.FlgMainCtrl.None;
        private TBLDocHdr.Record m_HdrRecord = null;
        private BD_Base m_db = null;
        /// <summary>
        /// Grid index of the main control column. It stays -1 when the article has no main control,
        /// and then BindLan adds the empty row without focusing a column.
        /// </summary>
        private int m_FirstEditableColumn = -1;
        /// <summary>
        /// True for warehouse-entry document types. On other types GridConfig locks the secondary
        /// identification columns, and BindLan and commits focus the new empty row on the main
        /// column.
        /// </summary>
        private bool m_isDocEntrada = false;
        private TBLArt.Record m_ArtRecord = null;
        /// <summary>
        /// The line whose aggregations are edited. Its AI_Lan keys the grid query and the handler
        /// load, and its QtdMed fields receive the measures from the formula dialog.
        /// </summary>
        private TBLDocLan.Record m_LanRecord;
        private Ctx m_ctx = Ctx.Edit;
        /// <summary>
        /// Handler holding this line's aggregation records. Every Create, Insert, Update and Delete
        /// goes through it, and it is disposed when the form closes.
        /// </summary>
        private DocLanAgr m_LanAgr = null;
        private DocHdr m_DocHdr = null;
        /// <summary>
        /// Sign applied to every quantity that is stored: 1 by default, -1 for regularization
        /// documents. For example, typing 5 on a regularization stores -5, while BindRow shows
        /// Math.Abs of Qtd, so the grid still reads 5.
        /// </summary>
        private decimal m_regQtd = 1;
        /// <summary>
        /// Record currently being entered or changed, or null when no entry is in progress. It is
        /// set by Create or by the change menu and cleared after a commit, a cancel, or a row
        /// change away from the main column.
        /// </summary>
        private TBLDocLanAgr.Record m_LanAgrRecord = null;
        /// <summary>
        /// True when m_LanAgrRecord was picked through the change menu. The end column then calls
        /// Update instead of Insert and uses the update variant of the stock check.
        /// </summary>
        private bool m_update = false;
        /// <summary>
        /// Access flags of the document type. The popup handler checks them to decide whether
        /// change and delete are allowed.
        /// </summary>
        private ulong m_FlagAccess;
        /// <summary>
        /// Quantity of the record before a change. It is restored to the record and the grid when
        /// the user declines to exceed stock during an update.
        /// </summary>
        private decimal m_oldLanAgrRecordQtd;
        private DocLan m_Lan = null;
        /// <summary>
        /// The assignments must come in this order. m_ctx is set before InitComponent because it
        /// reads it for the menu label. GridConfig runs after the article and document fields are
        /// set because it reads both. The grid command must exist before BindLan reloads the grid.
        /// </summary>
        public Form_DocLanAgr(Ctx ctx, BD_Base db, DocHdr dochdr, TBLDocHdr.Record hdr, DocLan lan, TBLDocLan.Record lanRecord, TBLArt.Record art)
            : base(art.CodArt)
        {
            m_ctx = ctx;
            m_FlagAccess = Convert.ToUInt64(dochdr.TpDocRecord.FlagAcesso);
            InitializeComponent();
            InitComponent();
            m_db = db;
            m_HdrRecord = hdr;
            m_Lan = lan;
            m_LanRecord = lanRecord;
            m_ArtRecord = art;
            m_DocHdr = dochdr;
            // Regularization documents store negated quantities; see m_regQtd.
            if (m_DocHdr.TpDocRecord.IsDocRegularizacao())
            {
                m_regQtd = -1;
            }
            m_isDocEntrada = m_DocHdr.TpDocRecord.IsDocEntradaArmazem();
            // Builds the columns and their types before the command is attached and the data is
            // loaded, so the reload maps the query fields onto the final column layout.
            GridConfig();
            //
            // M_SG grid
            //
            m_sg.DbConnector.Command = new SqlCeCommand(TBLDocLanAgr.QryLoadGrid(m_LanRecord.AI_Lan),
                new SqlCeConnection(new ConnStr(QUAVADEX.Util.PDARegistry.DBPathFull).ConnString));
            BindLan();
            // The handler gets the same document, line and article context as the form, and it
            // holds the records that the delete and change menus search by AI_Lan and AI_Agr.
            m_LanAgr = new DocLanAgr(db, dochdr, hdr, lanRecord, art);
            object[] keys = new object[] { m_LanRecord.AI_Lan };
            // Loads this line's aggregation records through the AI_Lan index, passing the line key
            // array for both key arguments.
            m_LanAgr.Load(DocBase.TIndex.TBLDocLanAgr_IX_AI_Lan, keys, keys);
            //
            // M_SG event
            //
            m_sg.EditingTextBox.TextChanged += new EventHandler(EditingTextBox_TextChanged);
            m_sg.EditingTextBox.KeyUp += new KeyEventHandler(EditingTextBox_KeyUp);
            m_outlookDateTimePicker.KeyUp += new KeyEventHandler(m_outlookDateTimePicker_KeyUp);

        }

        /// <summary>
        /// Disposes the designer components container when disposing, then lets the base form
        /// release the rest.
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
        /// Designer-style layout of the grid, columns, styles, picker and context menu. GridConfig
        /// later removes and re-adds the columns in an order that depends on the article, and
        /// InitComponent replaces the decimal format set here.
        /// </summary>
        private void InitializeComponent()
        {
            m_decimal = new Style();
            m_number = new Style();
            m_sg = new SGridCtrl();
            c_NrSerie = new Column();
            c_Lote = new Column();
            c_DtVal = new Column();
            m_dateTimePicker = new System.Windows.Forms.DateTimePicker();
            c_Qtd = new Column();
            m_numQtd = new Resco.Controls.NumericUpDown.NumericUpDown();
            c_EndLine = new Column();
            m_CMnuLan = new System.Windows.Forms.ContextMenu();
            m_cmnuL_FindAgr = new System.Windows.Forms.MenuItem();
            m_cmnuL_ChangeLan = new System.Windows.Forms.MenuItem();
            m_cmnuL_DeleteLan = new System.Windows.Forms.MenuItem();
            m_outlookDateTimePicker = new DraneTia.Ctrl.TIOutlookDateTimePicker();
            m_sg.SuspendLayout();
            SuspendLayout();
            //
            // m_decimal
            //
            m_decimal.FormatString = "{0:#.###}";
            m_decimal.Name = "m_decimal";
            m_decimal.TextAlignment = Resco.Controls.SmartGrid.Alignment.TopCenter;
            //
            // m_number
            //
            m_number.Name = "m_number";
            m_number.TextAlignment = Resco.Controls.SmartGrid.Alignment.TopCenter;
            //
            // m_sg
            //
            m_sg.AlternatingBackColor = System.Drawing.Color.LightGray;
            m_sg.BackColor = System.Drawing.Color.Gainsboro;
            m_sg.ColumnIdxToChangeEditMode = null;
            m_sg.Columns.Add(c_NrSerie);
            m_sg.Columns.Add(c_Lote);
            m_sg.Columns.Add(c_DtVal);
            m_sg.Columns.Add(c_Qtd);
            m_sg.Columns.Add(c_EndLine);
            m_sg.ColumnToActivate = -1;
            m_sg.Controls.Add(m_outlookDateTimePicker);
            m_sg.Controls.Add(m_numQtd);
            m_sg.Dock = System.Windows.Forms.DockStyle.Fill;
            m_sg.EditingRow = false;
            m_sg.FullRowSelect = true;
            m_sg.HeaderVistaStyle = true;
            m_sg.KeyNavigation = true;
            m_sg.Location = new System.Drawing.Point(0, 0);
            m_sg.Name = "m_sg";
            m_sg.RowHeight = 30;
            m_sg.RowToActivate = -1;
            m_sg.ScrollHeight = 0;
            m_sg.ScrollVFullPage = true;
            m_sg.ScrollWidth = 0;
            m_sg.SelectionVistaStyle = true;
            m_sg.ShowToolTips = true;
            m_sg.Size = new System.Drawing.Size(240, 320);
            m_sg.Styles.Add(m_decimal);
            m_sg.Styles.Add(m_number);
            m_sg.TabIndex = 3;
            m_sg.TouchScrollDirection = TouchScrollDirection.Horizontal;
            m_sg.TouchScrolling = true;
            m_sg.SelectionChanging += new SelectionChangingHandler(m_sg_SelectionChanging);
            //
            // c_NrSerie
            //
            c_NrSerie.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            c_NrSerie.CellEdit = CellEditType.TextBox;
            c_NrSerie.DataMember = "NrSerie";
            c_NrSerie.EditMode = EditMode.EditOnKeystroke;
            c_NrSerie.HeaderText = "NrSerie";
            c_NrSerie.Name = "c_NrSerie";
            //
            // c_Lote
            //
            c_Lote.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            c_Lote.CellEdit = CellEditType.TextBox;
            c_Lote.DataMember = "Lote";
            c_Lote.EditMode = EditMode.EditOnKeystroke;
            c_Lote.HeaderText = "Lote";
            c_Lote.Name = "c_Lote";
            //
            // c_DtVal
            //
            c_DtVal.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            c_DtVal.CellEdit = CellEditType.CustomControl;
            c_DtVal.CellEditCustomControl = m_outlookDateTimePicker;
            c_DtVal.DataMember = "DtVal";
            c_DtVal.EditMode = EditMode.EditOnKeystroke;
            c_DtVal.HeaderText = "DtVal";
            c_DtVal.Name = "c_DtVal";
            //
            // m_dateTimePicker
            //
            m_dateTimePicker.CustomFormat = "yyyy-MM-dd";
            m_dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            m_dateTimePicker.Location = new System.Drawing.Point(110, 141);
            m_dateTimePicker.Name = "m_dateTimePicker";
            m_dateTimePicker.Size = new System.Drawing.Size(77, 22);
            m_dateTimePicker.TabIndex = 4;
            m_dateTimePicker.Value = new System.DateTime(2012, 12, 4, 15, 18, 45, 0);
            m_dateTimePicker.Visible = false;
            //
            // c_Qtd
            //
            c_Qtd.Alignment = Resco.Controls.SmartGrid.Alignment.TopLeft;
            c_Qtd.AlternatingStyle = "m_decimal";
            c_Qtd.CellEdit = CellEditType.TextBox;
            c_Qtd.CellEditCustomControl = m_numQtd;
            c_Qtd.DataMember = "Qtd";
            c_Qtd.EditMode = EditMode.EditOnKeystroke;
            c_Qtd.HeaderText = "Qtd";
            c_Qtd.Name = "c_Qtd";
            c_Qtd.SelectionStyle = "m_decimal";
            c_Qtd.Style = "m_decimal";
            c_Qtd.Width = 50;
            //
            // m_numQtd
            //
            m_numQtd.DecimalPlaces = 3;
            m_numQtd.Location = new System.Drawing.Point(118, 31);
            m_numQtd.MinusButton.BorderStyle = Resco.Controls.NumericUpDown.RescoBorderStyle.FixedSingle;
            m_numQtd.MinusButton.Visible = false;
            m_numQtd.Name = "m_numQtd";
            m_numQtd.NoneText = "0";
            m_numQtd.PlusButton.BorderStyle = Resco.Controls.NumericUpDown.RescoBorderStyle.FixedSingle;
            m_numQtd.PlusButton.Visible = false;
            m_numQtd.Size = new System.Drawing.Size(100, 22);
            m_numQtd.TabIndex = 1;
            m_numQtd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            m_numQtd.UpDownWidth = 0;
            //
            // c_EndLine
            //
            c_EndLine.Alignment = Resco.Controls.SmartGrid.Alignment.TopCenter;
            c_EndLine.CellEdit = CellEditType.TextBox;
            c_EndLine.DataMember = "TpMov";
            c_EndLine.EditMode = EditMode.EditOnKeystroke;
            c_EndLine.MinimumWidth = 0;
            c_EndLine.Name = "c_EndLine";
            c_EndLine.Width = 0;
            //
            // m_CMnuLan
            //
            m_CMnuLan.MenuItems.Add(m_cmnuL_FindAgr);
            m_CMnuLan.MenuItems.Add(m_cmnuL_ChangeLan);
            m_CMnuLan.MenuItems.Add(m_cmnuL_DeleteLan);
            m_CMnuLan.Popup += new System.EventHandler(m_CMnuLan_Popup);
            //
            // m_cmnuL_FindAgr
            //
            m_cmnuL_FindAgr.Enabled = false;
            m_cmnuL_FindAgr.Text = "Pesquisar Agregação";
            m_cmnuL_FindAgr.Click += new System.EventHandler(m_cmnuL_FindAgr_Click);
            //
            // m_cmnuL_ChangeLan
            //
            m_cmnuL_ChangeLan.Enabled = false;
            m_cmnuL_ChangeLan.Text = "Alterar Lancamento";
            m_cmnuL_ChangeLan.Click += new System.EventHandler(m_cmnuL_ChangeLanAgr_Click);
            //
            // m_cmnuL_DeleteLan
            //
            m_cmnuL_DeleteLan.Enabled = false;
            m_cmnuL_DeleteLan.Text = "Apagar Registo";
            m_cmnuL_DeleteLan.Click += new System.EventHandler(m_cmnuL_DeleteLan_Click);
            //
            // m_outlookDateTimePicker
            //
            m_outlookDateTimePicker.CalendarSize = new System.Drawing.Size(164, 167);
            m_outlookDateTimePicker.CalendarTitleVistaStyle = true;
            m_outlookDateTimePicker.CustomFormat = "yyyy-MM-dd";
            m_outlookDateTimePicker.Format = Resco.Controls.OutlookControls.DateTimePickerFormat.Custom;
            m_outlookDateTimePicker.Location = new System.Drawing.Point(23, 221);
            m_outlookDateTimePicker.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            m_outlookDateTimePicker.MinDate = new System.DateTime(0);
            m_outlookDateTimePicker.Name = "m_outlookDateTimePicker";
            m_outlookDateTimePicker.ShowNone = true;
            m_outlookDateTimePicker.Size = new System.Drawing.Size(127, 20);
            m_outlookDateTimePicker.TabIndex = 4;
            //
            // Form_DocLanAgr
            //
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.Black;
            ClientSize = new System.Drawing.Size(240, 320);
            Controls.Add(m_sg);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Location = new System.Drawing.Point(0, 0);
            Name = "Form_DocLanAgr";
            Text = "LanAgr";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            Closing += new System.ComponentModel.CancelEventHandler(Form_DocLanAgr_Closing);
            m_sg.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Enter commits the picked date to the active row as year, month and day in eight digits,
        /// then advances one column. Escape moves one column back. Either column change raises
        /// SelectionChanging, which then handles the column being left.
        /// </summary>
        void m_outlookDateTimePicker_KeyUp(object sender, KeyEventArgs e)
        {
            // Both tests match the Enter key code.
            if ((e.KeyCode == System.Windows.Forms.Keys.Enter) || ((int)e.KeyCode == 13))
            {
                // With no date selected nothing is written and the column does not advance, so the
                // user stays on the date cell.
                if (m_outlookDateTimePicker.IsNone)
                {
                    return;
                }

                // On the main column only the cell text is set. The record is created later by
                // SelectionChanging, when the main column is left.
                if (m_sg.ActiveColumnIndex == m_FirstEditableColumn)
                {
                    Row cell = m_sg.SelectedCell.Row;
                    m_sg.EditingTextBox.Text = m_outlookDateTimePicker.Value.ToString("yyyyMMdd");
                    cell["DtVal"] = m_sg.EditingTextBox.Text;
                }
                else
                {
                    DateTime dateNow = DateTime.Now;
                    // Dates earlier than today need confirmation unless the document is a
                    // regularization. Declining leaves the cell unchanged and the column where it
                    // is.
                    if ((dateNow.Date > m_outlookDateTimePicker.Value.Date) && (!m_DocHdr.TpDocRecord.IsDocRegularizacao()))
                    {
                        if (!MsgBox.YesAnswer_Critical("A data inserida é inferior a data atual.Continuar?"))
                        {
                            return;
                        }
                    }
                    Row r = m_sg.SelectedCell.Row;
                    m_sg.EditingTextBox.Text = m_outlookDateTimePicker.Value.ToString("yyyyMMdd");
                    r["DtVal"] = m_sg.EditingTextBox.Text;
                    // A secondary date is also copied into the record in progress as a long, so a
                    // later Insert or Update carries it.
                    if (m_LanAgrRecord != null)
                    {
                        m_LanAgrRecord.DtVal = Convert.ToInt64(r["DtVal"]);
                    }
                }

                m_sg.ActiveColumnIndex += 1;
            }
            else if ((int)e.KeyCode == (int)System.Windows.Forms.Keys.Escape)
            {
                m_sg.ActiveColumnIndex -= 1;
            }
        }
        /// <summary>
        /// Adjusts the designer setup. It runs before the data is loaded and before GridConfig.
        /// </summary>
        private void InitComponent()
        {
            SuspendLayout();
            //
            // m_outlookDateTimePicker
            //
            m_outlookDateTimePicker.Format = Resco.Controls.OutlookControls.DateTimePickerFormat.Custom;
            m_outlookDateTimePicker.CustomFormat = "yyyy-MM-dd";
            m_outlookDateTimePicker.NoneText = NONE_DATE;
            m_outlookDateTimePicker.ShowNone = true;

            // The left bottom item opens m_CMnuLan through m_tBarWinMenuBottom_ItemEntered.
            SetLeftBottomItem("m_opt", "Opções");
            SetChildIndex(m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_sg);

            // The quantity format follows the company's decimal count. For example, DecQtd 3 gives
            // "{0:#,0.000}", so 1234.5 shows with group separators and three decimals, and 0.5
            // shows as 0.500 because of the leading "0".
            string decStr = new string('0', Program.Config.Company.DecQtd);
            m_decimal.FormatString = "{0:#,0." + decStr + "}";
            m_sg.TouchScrollDirection = TouchScrollDirection.Vertical;
            ResumeLayout(false);

            //Detail
            if (m_ctx == Ctx.View)
            {
                m_cmnuL_ChangeLan.Text = "Detalhe Lançamento";
            }
        }
        /// <summary>
        /// Reloads the grid from its command and appends the empty entry row. The date picker is
        /// cleared each time so a previous date does not carry into the new row.
        /// </summary>
        private void BindLan()
        {
            m_sg.Reload();
          
            // View context puts the grid into view mode; the empty row is still added after the
            // loaded rows.
            if (m_ctx == Ctx.View)
            {
                m_sg.SetContext(SGridCtrl.Contex.View);
                m_sg.AddEmptyRow();
                m_outlookDateTimePicker.SelectNone(EventArgs.Empty);
            }
            else
            {
                // In edit mode, on non-entry documents with a main column, the empty row is
                // focused on that column so the user can type or browse the key at once.
                if (!m_isDocEntrada && m_FirstEditableColumn != -1)
                {
                    m_sg.AddEmptyRow(m_FirstEditableColumn);
                    m_outlookDateTimePicker.SelectNone(EventArgs.Empty);
                }
                else
                {
                    m_sg.AddEmptyRow();
                    m_outlookDateTimePicker.SelectNone(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Forces typed values to upper case. Replacing Text resets the caret, so it is moved back
        /// to the end and typing continues after the existing characters.
        /// </summary>
        private void EditingTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(m_sg.EditingTextBox.Text))
            {
                m_sg.EditingTextBox.Text = m_sg.EditingTextBox.Text.ToUpper();
                int len = m_sg.EditingTextBox.Text.Length;
                m_sg.EditingTextBox.SelectionStart = len;
                m_sg.EditingTextBox.SelectionLength = len;
            }
        }
        /// <summary>
        /// The browse key opens the aggregation search, but only while the main control column is
        /// active, which matches when the popup enables that menu item.
        /// </summary>
        private void EditingTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (m_sg.ActiveColumnIndex != m_FirstEditableColumn)
            {
                return;
            }
            // The key is compared as the full KeyData value, so modifiers must match the
            // configured code exactly.
            if ((int)e.KeyData == Program.Config.Company.BrowseKey)
            {
                m_cmnuL_FindAgr_Click(m_cmnuL_FindAgr, EventArgs.Empty);
            }
        }
        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
            {
                return;
            }
            switch ((TBarBottom)m_tBarWinMenuBottom.SelectedIndex)
            {
                // Opens the context menu for change, delete and search.
                case TBarBottom.iLeft:
                    SetCtxMenu(m_CMnuLan, 3, 0);
                    break;
                case TBarBottom.iKB:
                    // Toggles the on-screen keyboard. When it is hidden the active cell is
                    // scrolled back into view.
                    if (m_PnKB.Visible)
                    {
                        HideKeyboard();
                        m_sg.EnsureVisible(m_sg.ActiveRowIndex, m_sg.ActiveColumnIndex);
                        m_sg.Refresh();
                    }
                    else
                    {
                        ShowKeyboard();
                        // When the keyboard is shown the active row is given the standard height
                        // and made the topmost row, so it is still on screen.
                        m_sg.Rows.SetHeight(m_sg.ActiveRowIndex, 30);
                        m_sg.TopmostRowIndex = m_sg.ActiveRowIndex;
                        m_sg.Refresh();
                    }
                    break;
                default:
                    base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                    break;
            }
        }
        /// <summary>
        /// Close only works when no line is set or no aggregation entry is in progress. Otherwise
        /// the click is swallowed, so an unfinished entry cannot be lost by closing; other items go
        /// to the base handler.
        /// </summary>
        protected override void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuTop.SelectedIndex < 0)
            {
                return;
            }
            TBarTop op = (TBarTop)m_tBarWinMenuTop.SelectedIndex;
            if (op == TBarTop.iClose)
            {
                if ((m_LanRecord == null) || (m_LanAgrRecord == null))
                {
                    Close();
                }
                return;
            }
            base.m_tBarWinMenuTop_ItemEntered(sender, e);

        }
        /// <summary>
        /// Drives data entry on every cell change. It sets which columns are editable, validates
        /// and stores the value of the column being left, skips locked columns, and commits the
        /// record on reaching the end column. Setting e.Cancel keeps focus where it was, and the
        /// CancelLan paths also clear the row.
        /// </summary>
        private void m_sg_SelectionChanging(object sender, SelectionChangingEventArgs e)
        {
            // View context has no entry logic.
            if (m_ctx == Ctx.View)
            {
                return;
            }
            //Final Grid
            if (e.NewActiveRowIndex != m_sg.Rows.Count - 1)
            {
                c_Qtd.EditMode = EditMode.None;
                c_NrSerie.EditMode = EditMode.None;
                c_Lote.EditMode = EditMode.None;
                c_DtVal.EditMode = EditMode.None;
            }
            else
            {
                // On the entry row, the serial, lot and date columns open for typing on entry
                // documents that are not regularizations, and on regularizations that are not
                // entry documents. In each case only the fields the article is flagged for are
                // opened.
                if ((m_isDocEntrada && (!m_DocHdr.TpDocRecord.IsDocRegularizacao())) ||
                    ((!m_isDocEntrada) && m_DocHdr.TpDocRecord.IsDocRegularizacao()))
                {
                    if (m_ArtRecord.HasNrSerieFlag())
                    {
                        c_NrSerie.EditMode = EditMode.EditOnKeystroke;
                    }
                    if (m_ArtRecord.HasLoteFlag())
                    {
                        c_Lote.EditMode = EditMode.EditOnKeystroke;
                    }
                    if (m_ArtRecord.HasDtValFlag())
                    {
                        c_DtVal.EditMode = EditMode.EditOnKeystroke;
                    }
                }
                // Qtd opens on the entry row only when the article has a main control field.
                if (m_MCtrl != TBLArt.FlgMainCtrl.None)
                {
                    c_Qtd.EditMode = EditMode.EditOnKeystroke;
                }
            }


            // Moving to another row while leaving the main column abandons any entry. If the row
            // left was the entry row its contents and the edit text are wiped, so a half-typed key
            // does not remain.
            if ((e.OldActiveRowIndex != e.NewActiveRowIndex) && (e.OldActiveColumnIndex == m_FirstEditableColumn))
            {
                m_LanAgrRecord = null;
                m_update = false;
                if (e.OldActiveRowIndex == m_sg.Rows.Count - 1)
                {
                    m_sg.ClearRow(e.OldActiveRowIndex);
                    m_sg.EditingTextBox.Text = string.Empty;
                    m_LanAgrRecord = null;
                }
                m_sg.EndEdit();
            }
            // Staying on the same row means a field was finished, so the value of the column being
            // left is validated and stored.
            if ((e.OldActiveRowIndex == e.NewActiveRowIndex) && (e.NewActiveRowIndex != -1))
            {
                Row r = m_sg.SelectedCell.Row;

                if (e.OldActiveColumnIndex == c_NrSerie.Index)
                {
                    if ((m_MCtrl == TBLArt.FlgMainCtrl.NrSerie) && (e.NewActiveRowIndex == m_sg.Rows.Count - 1))
                    {

                        // For a serial-controlled article the typed serial creates the record
                        // through the handler. On failure the handler's message is shown and the
                        // move is cancelled, so the user stays on the serial cell. On success
                        // BindRow fills the row with the record's fields.
                        if ((m_LanAgrRecord = m_LanAgr.Create(r["NrSerie"])) == null)
                        {
                            MsgBox.Info(m_LanAgr.ErrMsg);
                            e.Cancel = true;
                            return;
                        }
                        BindRow(r);
                    }
                }
                else if (e.OldActiveColumnIndex == c_Lote.Index)
                {
                    // For an article with a movement formula, once the grid holds a row besides
                    // the entry row, leaving the lot column locks every column and cancels the
                    // entry. Only a single aggregation can then be entered.
                    if ((m_Lan.ArtRecord.NrFormulaMovimentacao != 0) && (m_sg.Rows.Count > 1))
                    {
                        c_Qtd.EditMode = EditMode.None;
                        c_NrSerie.EditMode = EditMode.None;
                        c_Lote.EditMode = EditMode.None;
                        c_DtVal.EditMode = EditMode.None;
                        CancelLan(e);
                        return;
                    }
                    // As with serials, a lot-controlled article creates its record from the typed
                    // lot when the lot column is left on the entry row.
                    if ((m_MCtrl == TBLArt.FlgMainCtrl.Lote) && (e.NewActiveRowIndex == m_sg.Rows.Count - 1))
                    {
                        if ((m_LanAgrRecord = m_LanAgr.Create(r["Lote"])) == null)
                        {
                            MsgBox.Info(m_LanAgr.ErrMsg);
                            e.Cancel = true;
                            return;
                        }
                        BindRow(r);
                    }
                    else
                    {
                        // A secondary lot is copied into the record already in progress.
                        if (m_LanAgrRecord != null)
                        {
                            m_LanAgrRecord.Lote = r["Lote"].ToString();
                        }
                    }
                }
                else if (e.OldActiveColumnIndex == c_DtVal.Index)
                {
                    DateTime dt = m_outlookDateTimePicker.Value;
                    // A date-controlled article creates its record only when none exists yet and
                    // the cell holds date text. The key is the picked date as a long of eight
                    // digits, yyyyMMdd.
                    if ((m_MCtrl == TBLArt.FlgMainCtrl.DtVal) && (e.NewActiveRowIndex == m_sg.Rows.Count - 1))
                    {
                        if ((m_LanAgrRecord == null) &&
                            !string.IsNullOrEmpty(Convert.ToString(r["DtVal"])))
                        {
                            // A filled cell with no picker value cancels the move.
                            if (m_outlookDateTimePicker.IsNone)
                            {
                                e.Cancel = true;
                                return;
                            }

                            DateTime dateNow = DateTime.Now;
                            if ((dateNow.Date > dt.Date) && (!m_DocHdr.TpDocRecord.IsDocRegularizacao()))
                            {
                                if (!MsgBox.YesAnswer_Critical("A data inserida é inferior a data atual.Continuar?"))
                                {
                                    e.Cancel = true;
                                    return;
                                }
                            }
                            if ((m_LanAgrRecord = m_LanAgr.Create(Convert.ToInt64(dt.ToString("yyyyMMdd")))) == null)
                            {
                                MsgBox.Info(m_LanAgr.ErrMsg);
                                e.Cancel = true;
                                return;
                            }
                            BindRow(r);
                        }
                    }
                    else
                    {
                        if (m_LanAgrRecord != null)
                        {
                            // For a secondary date, an empty picker blocks leaving the column
                            // while it is editable. When the column is locked, the record's own
                            // DtVal, parsed from yyyyMMdd, is used instead.
                            if ((m_outlookDateTimePicker.IsNone) && (c_DtVal.EditMode != EditMode.None))
                            {
                                e.Cancel = true;
                                return;
                            }
                            if (c_DtVal.EditMode == EditMode.None)
                            {
                                dt = DateTime.ParseExact(m_LanAgrRecord.DtVal.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture);
                            }

                            DateTime dateNow = DateTime.Now;
                            if ((dateNow.Date > dt.Date) && (!m_DocHdr.TpDocRecord.IsDocRegularizacao()))
                            {
                                if (!MsgBox.YesAnswer_Critical("A data inserida é inferior a data atual.Continuar?"))
                                {
                                    e.Cancel = true;
                                    return;
                                }
                            }
                            // The date is written to the grid as text and then stored in the
                            // record as the same eight digits converted to long.
                            r["DtVal"] = dt.ToString("yyyyMMdd");
                            m_LanAgrRecord.DtVal = Convert.ToInt64(r["DtVal"]);
                        }
                    }


                }
                else if (e.OldActiveColumnIndex == c_Qtd.Index)
                {
                    // The Qtd cell accepts "quantity+bonus". For example, "3+1" gives Qtd 3 and
                    // bonus 1; on a regularization the record stores -3 and -1 while the grid
                    // bonus shows 1. A part that fails to parse keeps the record's previous value.
                    // If both end up as zero the quantity becomes 1.
                    if (m_LanAgrRecord != null)
                    {
                        decimal[] qtd = new decimal[2] { m_LanAgrRecord.Qtd, m_LanAgrRecord.QtdBonus };
                        string strqtd = r["Qtd"].ToString();
                        string[] strqtds = strqtd.Split('+');
                        try
                        {
                            qtd[0] = convert.ToDecimal(strqtds[0]);
                        }
                        catch { }
                        if (strqtds.Length > 1)
                        {
                            try
                            {
                                qtd[1] = convert.ToDecimal(strqtds[1]);
                            }
                            catch { }
                        }

                        decimal qtd1 = qtd[0];
                        decimal qtd2 = qtd[1];
                        if ((qtd1 == 0) && (qtd2 == 0))
                        {
                            qtd1 = 1;
                        }
                        string strDecQtd = new string('0', Program.Config.Company.DecQtd);
                        strDecQtd = "#,0." + strDecQtd;
                        // The edit box is rewritten with the unsigned quantity in the company
                        // format before the sign is applied to the stored values.
                        m_sg.EditingTextBox.Text = qtd1.ToString(strDecQtd, convert.nfi); 
                        qtd1 = qtd1 * m_regQtd;
                        qtd2 = qtd2 * m_regQtd;
                        m_LanAgrRecord.Qtd = qtd1;
                        m_LanAgrRecord.QtdBonus = qtd2;
                        r["QtdBonus"] = Math.Abs(qtd2);
                    }
                }
            }
            // Without a record in progress there is nothing to skip or commit, so the grid moves
            // freely.
            if (m_LanAgrRecord == null)
            {
                return;
            }


            // Entering a locked column skips past it in the direction of travel.
            if (e.NewActiveColumnIndex == c_NrSerie.Index)
            {
                m_sg_SelectionChangingMove(c_NrSerie.EditMode == EditMode.None, e);
            }
            else if (e.NewActiveColumnIndex == c_Lote.Index)
            {
                m_sg_SelectionChangingMove(c_Lote.EditMode == EditMode.None, e);
            }
            else if (e.NewActiveColumnIndex == c_DtVal.Index)
            {
                m_sg_SelectionChangingMove(c_DtVal.EditMode == EditMode.None, e);
            }
            else if (e.NewActiveColumnIndex == c_Qtd.Index)
            {
                // On a new entry for an article with a movement formula, entering Qtd opens the
                // multidimensional input dialog instead of the cell editor. If the formula record
                // has NrFormula 0, the error is shown and the entry is cancelled.
                if ((m_Lan.ArtRecord.NrFormulaMovimentacao != 0) && (!m_update))
                {
                    TBLFormulaMovimentacaoArtigo.RecordEx formulaMovRecord = m_Lan.HndFormulaMovimentacaoArtigo.GetByNrMov(m_Lan.ArtRecord.NrFormulaMovimentacao);
                    if(formulaMovRecord.NrFormula == 0)
                    {
                        MsgBox.Err("A tabela de movimentação de artigos não foi sincronizada ou o código de movimentação desse artigo não existe na tabela.");
                        CancelLan(e);
                        return;
                    }
                    // When the line has no measures yet but the article defines them, the
                    // article's measures are used with a multiplier of 1. Otherwise the line's own
                    // measures are used, with each zero replaced by 1.
                    if((m_LanRecord.QtdMed0 == 0) && (m_Lan.ArtRecord.HasQtdMed()))
                    {
                        formulaMovRecord.ValQtdMult = 1;
                        formulaMovRecord.ValVarA = m_Lan.ArtRecord.QtdMed1;
                        formulaMovRecord.ValVarB = m_Lan.ArtRecord.QtdMed2;
                        formulaMovRecord.ValVarC = m_Lan.ArtRecord.QtdMed3;
                        formulaMovRecord.ValVarD = m_Lan.ArtRecord.QtdMed4;
                        formulaMovRecord.ValVarE = m_Lan.ArtRecord.QtdMed5;
                        formulaMovRecord.ValVarF = m_Lan.ArtRecord.QtdMed6;
                    }else
                    {
                        formulaMovRecord.ValQtdMult = m_LanRecord.QtdMed0 == 0 ? 1 : m_LanRecord.QtdMed0;
                        formulaMovRecord.ValVarA = m_LanRecord.QtdMed1 == 0 ? 1 : m_LanRecord.QtdMed1;
                        formulaMovRecord.ValVarB = m_LanRecord.QtdMed2 == 0 ? 1 : m_LanRecord.QtdMed2;
                        formulaMovRecord.ValVarC = m_LanRecord.QtdMed3 == 0 ? 1 : m_LanRecord.QtdMed3;
                        formulaMovRecord.ValVarD = m_LanRecord.QtdMed4 == 0 ? 1 : m_LanRecord.QtdMed4;
                        formulaMovRecord.ValVarE = m_LanRecord.QtdMed5 == 0 ? 1 : m_LanRecord.QtdMed5;
                        formulaMovRecord.ValVarF = m_LanRecord.QtdMed6 == 0 ? 1 : m_LanRecord.QtdMed6;
                    }
                    using (Form_LanMovMultidimensionalInput frmImput = new Form_LanMovMultidimensionalInput(this, m_Lan.ArtRecord.Design, formulaMovRecord))
                    {
                        frmImput.ShowDialog();
                        // OK stores the computed quantity with the document sign and saves the
                        // measures on the line record, then skips past Qtd. Any other result
                        // cancels the whole entry.
                        if (frmImput.DialogResult == DialogResult.OK)
                        {
                            m_LanAgrRecord.Qtd = frmImput.FormulaMovRecord.Qtd * m_regQtd;
                            m_LanRecord.QtdMed0 = frmImput.FormulaMovRecord.ValQtdMult;
                            m_LanRecord.QtdMed1 = frmImput.FormulaMovRecord.ValVarA;
                            m_LanRecord.QtdMed2 = frmImput.FormulaMovRecord.ValVarB;
                            m_LanRecord.QtdMed3 = frmImput.FormulaMovRecord.ValVarC;
                            m_LanRecord.QtdMed4 = frmImput.FormulaMovRecord.ValVarD;
                            m_LanRecord.QtdMed5 = frmImput.FormulaMovRecord.ValVarE;
                            m_LanRecord.QtdMed6 = frmImput.FormulaMovRecord.ValVarF;
                            BindRow(m_sg.SelectedCell.Row);
                            m_sg_SelectionChangingMove(true, e);
                        }
                        else
                        {
                            CancelLan(e);
                            return;
                        }
                    }
                }
                else
                {
                    m_sg_SelectionChangingMove(c_Qtd.EditMode == EditMode.None, e);
                }
            }
            else if (e.NewActiveColumnIndex == c_EndLine.Index)
            {
                string strDecQtd = new string('0', Program.Config.Company.DecQtd);
                strDecQtd = "#,0." + strDecQtd;
                decimal StockInQtd = 0;
                if ((m_LanAgrRecord == null) || (m_HdrRecord == null))
                {
                    return;
                }
                m_sg.EndEdit();
                if (!m_update)
                {
                    if (m_DocHdr.TpDocRecord.MovimentaStock())
                    {
                        if ((m_DocHdr.TpDocRecord.IsDocSaidaArmazem() && (!m_DocHdr.TpDocRecord.IsDocRegularizacao())) ||
                            (m_DocHdr.TpDocRecord.IsDocEntradaArmazem() && m_DocHdr.TpDocRecord.IsDocRegularizacao()))
                        {
                            // If stock is short and none exists, the entry row is cleared and the
                            // move cancelled. If some exists, the user may accept, and the
                            // quantity is then capped at stock minus bonus. For example, stock 10
                            // with bonus 2 stores 8 (negated on regularizations), and the grid
                            // shows 8.
                            if (false == m_LanAgr.HasStockOnInsert(out StockInQtd))
                            {
                                if (StockInQtd <= 0.0M)
                                {
                                    MsgBox.Info("Registo inexistente");
                                    e.Cancel = true;
                                    m_sg.EndEdit();
                                    m_sg.ClearRow(e.NewActiveRowIndex);
                                    m_LanAgrRecord = null;
                                    m_update = false;
                                    m_sg.RowToActivate = e.OldActiveRowIndex;
                                    m_sg.ColumnToActivate = e.OldActiveColumnIndex;
                                    return;
                                }
                                if (!(MsgBox.YesAnswer(string.Format("A quantidade em stock {0} é inferior a quantidade inserida {1}.Deseja continuar?", StockInQtd.ToString(strDecQtd, convert.nfi), (m_LanAgrRecord.Qtd + m_LanAgrRecord.QtdBonus).ToString(strDecQtd, convert.nfi)))))
                                {
                                    e.Cancel = true;
                                    m_sg.EndEdit();
                                    m_sg.ClearRow(e.NewActiveRowIndex);
                                    m_LanAgrRecord = null;
                                    m_update = false;
                                    m_sg.RowToActivate = e.OldActiveRowIndex;
                                    m_sg.ColumnToActivate = e.OldActiveColumnIndex;
                                    return;
                                }
                                m_LanAgrRecord.Qtd = Math.Abs(StockInQtd - m_LanAgrRecord.QtdBonus) * m_regQtd;
                                m_sg.Rows[m_sg.ActiveRowIndex]["Qtd"] = Math.Abs(m_LanAgrRecord.Qtd);
                            }
                        }
                    }
                    // Insert returns the stored record, or null on failure, in which case the
                    // entry is cancelled and the row cleared.
                    if ((m_LanAgrRecord = m_LanAgr.Insert()) == null)
                    {
                        CancelLan(e);
                        return;
                    }
                }
                else
                {
                    if (m_DocHdr.TpDocRecord.MovimentaStock())
                    {
                        if ((m_DocHdr.TpDocRecord.IsDocSaidaArmazem() && (!m_DocHdr.TpDocRecord.IsDocRegularizacao())) ||
                            (m_DocHdr.TpDocRecord.IsDocEntradaArmazem() && m_DocHdr.TpDocRecord.IsDocRegularizacao()))
                        {
                            // Same check for a change. Declining restores the previous quantity
                            // rather than clearing the row, because the row holds a committed
                            // entry.
                            if (m_LanAgr.HasStockOnUpdate(out StockInQtd) == false)
                            {
                                if (StockInQtd <= 0.0M)
                                {
                                    MsgBox.Info("Registo inexistente");
                                    e.Cancel = true;
                                    m_sg.EndEdit();
                                    m_LanAgrRecord = null;
                                    m_update = false;
                                    m_sg.RowToActivate = e.OldActiveRowIndex;
                                    m_sg.ColumnToActivate = e.OldActiveColumnIndex;
                                    return;
                                }
                                if (!(MsgBox.YesAnswer(string.Format("A quantidade em stock {0} é inferior a quantidade inserida {1}.Deseja continuar?", StockInQtd.ToString(strDecQtd, convert.nfi), m_LanAgrRecord.Qtd.ToString(strDecQtd, convert.nfi)))))
                                {
                                    e.Cancel = true;
                                    m_sg.EndEdit();
                                    m_LanAgrRecord.Qtd = m_oldLanAgrRecordQtd;
                                    m_sg.Rows[m_sg.ActiveRowIndex]["Qtd"] = Math.Abs(m_oldLanAgrRecordQtd);
                                    m_sg.Refresh();
                                    m_LanAgrRecord = null;
                                    m_update = false;
                                    m_sg.RowToActivate = e.OldActiveRowIndex;
                                    m_sg.ColumnToActivate = e.OldActiveColumnIndex;
                                    return;
                                }
                                m_LanAgrRecord.Qtd = Math.Abs(StockInQtd - m_LanAgrRecord.QtdBonus) * m_regQtd;
                                m_sg.Rows[m_sg.ActiveRowIndex]["Qtd"] = Math.Abs(m_LanAgrRecord.Qtd);
                            }
                        }
                    }
                    // Update returns the stored record or null; null cancels like an insert
                    // failure.
                    if ((m_LanAgrRecord = m_LanAgr.Update()) == null)
                    {
                        CancelLan(e);
                        return;
                    }
                }


                // If the last row's main column is filled, the entry row has just been used, so a
                // fresh empty row is added. Otherwise the commit came from an existing row and
                // focus returns to the entry row's main column.
                object o = m_sg.Rows[m_sg.Rows.Count - 1][m_sg.Columns[m_FirstEditableColumn].Name];
                if ((o != null) && (o.ToString() != string.Empty))
                {
                    if (!m_isDocEntrada)
                    {
                        m_sg.AddEmptyRow(m_FirstEditableColumn);
                        m_outlookDateTimePicker.SelectNone(EventArgs.Empty);
                    }
                    else
                    {
                        m_sg.AddEmptyRow();
                        m_outlookDateTimePicker.SelectNone(EventArgs.Empty);
                    }
                }
                else
                {
                    m_sg.RowToActivate = m_sg.Rows.Count - 1;
                    m_sg.ColumnToActivate = m_FirstEditableColumn;
                }
                // The entry is finished, so the next key typed starts a new record.
                m_LanAgrRecord = null;
                m_update = false;
            }
        }
        /// <summary>
        /// Copies every field of the record in progress into the row; it requires m_LanAgrRecord to
        /// be set. Qtd is shown as an absolute value so regularization quantities read positive,
        /// while the bonus is written as stored.
        /// </summary>
        private void BindRow(Row r)
        {
            r["NrSerie"] = m_LanAgrRecord.NrSerie;
            r["Lote"] = m_LanAgrRecord.Lote;
            r["DtVal"] = m_LanAgrRecord.DtVal;
            r["Qtd"] = Math.Abs(m_LanAgrRecord.Qtd);
            r["QtdBonus"] = m_LanAgrRecord.QtdBonus;
            r["QtdA"] = m_LanAgrRecord.QtdA;
            r["AI_Lan"] = m_LanAgrRecord.AI_Lan;
            r["AI_Agr"] = m_LanAgrRecord.AI_Agr;
            r["TpMov"] = m_LanAgrRecord.TpMov;
        }
        /// <summary>
        /// When move is true, activates the column one past the target in the direction of travel.
        /// For example, going from column 1 to a locked column 2 activates 3, and going from 3 to a
        /// locked 2 activates 1. When move is false the target column is kept.
        /// </summary>
        private void m_sg_SelectionChangingMove(bool move, SelectionChangingEventArgs e)
        {
            if (move)
            {
                if (e.OldActiveColumnIndex < e.NewActiveColumnIndex)
                {
                    m_sg.ColumnToActivate = e.NewActiveColumnIndex + 1;
                    return;
                }
                m_sg.ColumnToActivate = e.NewActiveColumnIndex - 1;
                
            }           
        }
        /// <summary>
        /// Cancels the move, clears the target row, drops the record and the update flag, and sends
        /// focus back to the cell that was being left. On same-row moves the row cleared is the
        /// entry row itself.
        /// </summary>
        private void CancelLan(SelectionChangingEventArgs e)
        {
            e.Cancel = true;
            m_sg.EndEdit();
            m_sg.ClearRow(e.NewActiveRowIndex);
            m_LanAgrRecord = null;
            m_update = false;
            m_sg.RowToActivate = e.OldActiveRowIndex;
            m_sg.ColumnToActivate = e.OldActiveColumnIndex;
        }
        /// <summary>
        /// Builds the grid columns for the article. The main control column comes first, followed
        /// by lot and date if flagged and not already added, then Qtd unless the article is
        /// serial-tracked, and finally the hidden end column. Widths, edit modes and column types
        /// are then set to match.
        /// </summary>
        private void GridConfig()
        {
            // Types follow the order of ColMapping. The entries for the visible columns are
            // rewritten below at their actual grid positions.
            Type[] colTypes = new Type[] {
                typeof(string),
                typeof(string),
                typeof(long),
                typeof(decimal),    //qtd
                typeof(decimal),    //QtdBonus
                typeof(long),       //QtdA
                typeof(long),       //ID_NrLan
                typeof(long),       //ID_NrAgr 
                typeof(short)       //TpMovimentaStock
            };


            c_NrSerie.Name = "NrSerie";
            c_Lote.Name = "Lote";
            c_DtVal.Name = "DtVal";
            c_Qtd.Name = "Qtd";
            c_EndLine.Name = "TpMov";

            m_sg.SuspendLayout();
            SuspendLayout();

            // Removing every designer column lets the columns be added back in an order that
            // depends on the article.
            m_sg.Columns.Remove(c_NrSerie);
            m_sg.Columns.Remove(c_Lote);
            m_sg.Columns.Remove(c_DtVal);
            m_sg.Columns.Remove(c_Qtd);
            m_sg.Columns.Remove(c_EndLine);

            // Number of pixels kept back from the grid width when sharing it between columns.
            int colCount = 2;
            m_MCtrl = m_ArtRecord.FMCtrl;
            switch (m_MCtrl)
            {
                case TBLArt.FlgMainCtrl.NrSerie:
                    m_sg.Columns.Add(c_NrSerie);
                    m_FirstEditableColumn = c_NrSerie.Index;
                    break;
                case TBLArt.FlgMainCtrl.Lote:
                    m_sg.Columns.Add(c_Lote);
                    m_FirstEditableColumn = c_Lote.Index;
                    break;
                case TBLArt.FlgMainCtrl.DtVal:
                    m_sg.Columns.Add(c_DtVal);
                    m_FirstEditableColumn = c_DtVal.Index;
                    break;
                case TBLArt.FlgMainCtrl.None:
                default:
                    break;
            }
            if (m_ArtRecord.HasLoteFlag())
            {
                if (m_sg.Columns.IndexOf(c_Lote) == -1) m_sg.Columns.Add(c_Lote);
            }
            if (m_ArtRecord.HasDtValFlag())
            {
                if (m_sg.Columns.IndexOf(c_DtVal) == -1) m_sg.Columns.Add(c_DtVal);
            }

            // Serial-tracked articles have no Qtd column, since each serial is a single unit
            // entry.
            if (!m_ArtRecord.HasNrSerieFlag())
            {
                m_sg.Columns.Add(c_Qtd);
            }

            m_sg.Columns.Add(c_EndLine);
            m_sg.ResumeLayout(false);
            ResumeLayout(false);
            m_sg.SetEditingTextBoxEvt();

            //Combinações possiveis
            if (m_ArtRecord.HasNrSerieFlag())
            {
                c_Qtd.Width = 0;
                c_Qtd.CellEdit = CellEditType.TextBox;
                c_Qtd.EditMode = EditMode.None;
            }
            else
            {
                c_NrSerie.Width = 0;
                c_NrSerie.EditMode = EditMode.None;
            }
            if (!m_ArtRecord.HasDtValFlag())
            {
                c_DtVal.Width = 0;
                c_DtVal.EditMode = EditMode.None;
            }
            if (!m_ArtRecord.HasLoteFlag())
            {
                c_Lote.Width = 0;
                c_Lote.EditMode = EditMode.None;
            }

            // Visible columns share the grid width equally. For example, with a width of 240 and
            // lot and date but no serial, Lot, DtVal and Qtd each get (240 - 2) / 3 = 79.
            if (m_ArtRecord.HasNrSerieFlag())
            {
                if (m_ArtRecord.HasLoteFlag() && m_ArtRecord.HasDtValFlag())
                {
                    c_NrSerie.Width = c_Lote.Width = c_DtVal.Width = (m_sg.Width - 2) / 3;
                }
                else if (m_ArtRecord.HasLoteFlag())
                {
                    c_NrSerie.Width = c_Lote.Width = (m_sg.Width - colCount) / 2;
                }
                else if (m_ArtRecord.HasDtValFlag())
                {
                    c_NrSerie.Width = c_DtVal.Width = (m_sg.Width - colCount) / 2;
                }
                else //Apenas nrserie
                {
                    c_NrSerie.Width = m_sg.Width - colCount;
                }
            }
            else if (m_ArtRecord.HasLoteFlag()) //Sem nrserie
            {
                if (m_ArtRecord.HasDtValFlag())
                {
                    c_Lote.Width = c_DtVal.Width = c_Qtd.Width = (m_sg.Width - colCount) / 3;
                }
                else
                {
                    c_Lote.Width = c_Qtd.Width = (m_sg.Width - colCount) / 2;
                }
            }
            else if (m_ArtRecord.HasDtValFlag()) //Sem nrserie e lote
            {
                if (m_ArtRecord.HasLoteFlag())
                {
                    c_Lote.Width = c_DtVal.Width = c_Qtd.Width = (m_sg.Width - colCount) / 3;
                }
                else
                {
                    c_DtVal.Width = c_Qtd.Width = (m_sg.Width - colCount) / 2;
                }
            }


            //lançamentos que não sejam de tipo entrada, as colunas nrserie, lote e validade não são editáveis
            if (!m_isDocEntrada)
            {
                // On non-entry documents the serial column is locked whenever the article has any
                // main control, and lot and date are locked unless they are that control.
                // SelectionChanging can reopen them on the entry row.
                if (m_MCtrl != TBLArt.FlgMainCtrl.None)
                {
                    c_NrSerie.EditMode = EditMode.None;
                }
                if (m_MCtrl != TBLArt.FlgMainCtrl.Lote)
                {
                    c_Lote.EditMode = EditMode.None;
                }
                if (m_MCtrl != TBLArt.FlgMainCtrl.DtVal)
                {
                    c_DtVal.EditMode = EditMode.None;
                }
            }

            // The mapping and types are set after the columns exist, so each column index refers
            // to its final position.
            m_sg.SetColMapping(ColMapping());
            if (c_NrSerie.Index >= 0) colTypes[c_NrSerie.Index] = typeof(string);
            if (c_Lote.Index >= 0) colTypes[c_Lote.Index] = typeof(string);
            if (c_DtVal.Index >= 0) colTypes[c_DtVal.Index] = typeof(long);
            if (c_Qtd.Index >= 0) colTypes[c_Qtd.Index] = typeof(decimal);
            m_sg.SetColType(colTypes);
        }

        /// <summary>
        /// Field names for the grid columns, in the same order as the colTypes array in GridConfig.
        /// </summary>
        public string[] ColMapping()
        {
            return new string[]{
                EColIndex.NrSerie.ToString(),
                EColIndex.Lote.ToString(),
                EColIndex.DtVal.ToString(),
                EColIndex.Qtd.ToString(),
                EColIndex.QtdBonus.ToString(),
                EColIndex.QtdA.ToString(),
                EColIndex.AI_Lan.ToString(),
                EColIndex.AI_Agr.ToString(),
                "TpMov"
            };
        }

        /// <summary>
        /// Releases the handler when the form closes, and nulls it so it is disposed only once.
        /// </summary>
        private void Form_DocLanAgr_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_LanAgr != null)
            {
                m_LanAgr.Dispose();
                m_LanAgr = null;
            }
        }
        #region Context Menu
        /// <summary>
        /// Enables the menu items for the current cell each time the menu opens. In view context
        /// only the change (detail) item is enabled.
        /// </summary>
        private void m_CMnuLan_Popup(object sender, EventArgs e)
        {
            if (m_ctx == Ctx.View)
            {
                m_cmnuL_DeleteLan.Enabled = false;
                m_cmnuL_FindAgr.Enabled = false;
                m_cmnuL_ChangeLan.Enabled = true;
            }
            else
            {
                // Change and delete need a committed row, meaning any row other than the entry
                // row, and a document type that permits modification. Search needs the entry row
                // with the main column active.
                bool isNotEmpty = (m_sg.ActiveRowIndex != -1) && (m_sg.ActiveRowIndex != m_sg.Rows.Count - 1);
                m_cmnuL_ChangeLan.Enabled = isNotEmpty && (!TBLTpDoc.NaoPodeModificarLancamentos(m_FlagAccess));
                m_cmnuL_DeleteLan.Enabled = isNotEmpty && (!TBLTpDoc.NaoPodeModificarLancamentos(m_FlagAccess));
                m_cmnuL_FindAgr.Enabled = (m_sg.ActiveRowIndex == m_sg.Rows.Count - 1) && (m_sg.ActiveColumnIndex == m_FirstEditableColumn);
            }
        }
        /// <summary>
        /// Deletes the committed row that is active after confirmation. It finds the handler record
        /// whose AI_Lan and AI_Agr match the row, stopping at the first match.
        /// </summary>
        private void m_cmnuL_DeleteLan_Click(object sender, EventArgs e)
        {
            if ((m_sg.ActiveRowIndex <= -1) || (m_sg.ActiveRowIndex >= m_sg.Rows.Count - 1))
            {
                return;
            }
            if (MsgBox.YesAnswer_Critical("Tem a certeza que pretende eliminar o lançamento?"))
            {
                Row r = m_sg.Rows[m_sg.ActiveRowIndex];
                for (m_LanAgrRecord = m_LanAgr.First(); m_LanAgrRecord != null; m_LanAgrRecord = m_LanAgr.Next())
                {
                    if ((m_LanAgrRecord.AI_Lan == (long)r["AI_Lan"]) && (m_LanAgrRecord.AI_Agr == (long)r["AI_Agr"]))
                    {
                        m_sg.EndEdit();
                        // The row is removed only when the handler deletes the record; focus then
                        // returns to the entry row's main column. On failure the handler's message
                        // is shown and the row stays.
                        if (m_LanAgr.Delete(DocBase.DeleteMode.ByUser))
                        {
                            m_sg.RemoveRowAt(m_sg.ActiveRowIndex);
                            m_sg.ActivateCell(m_sg.Rows.Count - 1, m_FirstEditableColumn);
                        }
                        else
                        {
                            MsgBox.Err(m_LanAgr.ErrMsg);
                        }
                        m_LanAgrRecord = null;
                        break;
                    }
                }
                m_LanAgrRecord = null;
            }
        }
        /// <summary>
        /// Opens the detail dialog for the active committed row. It first locates the matching
        /// record and sets m_update, so the record becomes the one in progress for the update path.
        /// </summary>
        private void m_cmnuL_ChangeLanAgr_Click(object sender, EventArgs e)
        {
            if ((m_sg.ActiveRowIndex <= -1) || (m_sg.ActiveRowIndex >= (m_sg.Rows.Count - 1)))
            {
                return;
            }
            Row r = m_sg.Rows[m_sg.ActiveRowIndex];
            for (m_LanAgrRecord = m_LanAgr.First(); m_LanAgrRecord != null; m_LanAgrRecord = m_LanAgr.Next())
            {
                if ((m_LanAgrRecord.AI_Lan == (long)r["AI_Lan"]) && (m_LanAgrRecord.AI_Agr == (long)r["AI_Agr"]))
                {
                    m_update = true;
                    break;
                }
            }
            if ((m_LanAgrRecord != null) && (m_update))
            {
                if (m_LanAgrRecord.DtVal != 0)
                {
                    m_outlookDateTimePicker.Value = DateTime.ParseExact(m_LanAgrRecord.DtVal.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture);
                }
                // The quantity is saved before the dialog so a refused stock check during the
                // update can restore it.
                m_oldLanAgrRecordQtd = m_LanAgrRecord.Qtd;
                using (Form_LanAgrDetail frm = new Form_LanAgrDetail(m_ctx, m_LanAgrRecord, m_LanAgr.ArtAgrRecord, m_DocHdr, m_Lan, m_LanRecord))
                {
                    frm.ShowDialog();
                    // OK rebinds the row from the edited record and refreshes the picker from its
                    // date. The additional observation records are passed to the handler only when
                    // the article has an additional-fields table. In view context the change is
                    // saved at once with Update.
                    if (frm.DialogResult == DialogResult.OK)
                    {
                        BindRow(r);
                        if (m_LanAgrRecord.DtVal != 0)
                        {
                            m_outlookDateTimePicker.Value = DateTime.ParseExact(m_LanAgrRecord.DtVal.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture);
                        }
                        if (m_ArtRecord.TabCpAdicAgr > 0)
                        {
                            m_LanAgr.LstDocObs = frm.GetDocObsRecords();
                        }
                        else
                        {
                            m_LanAgr.LstDocObs = null;
                        }
                        if (m_ctx == Ctx.View)
                        {
                            m_LanAgrRecord = m_LanAgr.Update();
                        }

                    }
                }
                // In view context the edit ends here. In edit context the record and the update
                // flag stay set, so the next commit through the end column calls Update rather
                // than Insert.
                if (m_ctx == Ctx.View)
                {
                    m_update = false;
                    m_LanAgrRecord = null;
                    return;
                }

                //ACEITAR A ALTERACAO AO PRESSIONAR OK SEM NECESSIDADE DE PREMIR ENTER
                TI_PDA.Ctrl.Keyboard.SendKey(TI_PDA.Ctrl.Keyboard.KEY.ENTER);

            }
        }

        /// <summary>
        /// Lets the user pick an existing aggregation for the entry row. Any half-typed entry row
        /// is cleared first, then a value from the chosen row is put in the edit box and Enter is
        /// sent.
        /// </summary>
        private void m_cmnuL_FindAgr_Click(object sender, EventArgs e)
        {
            if (m_sg.ActiveRowIndex == m_sg.Rows.Count - 1)
            {
                //apagar registo actual
                m_sg.ClearRow(m_sg.ActiveRowIndex);
                m_sg.EditingTextBox.Text = string.Empty;
            }
            using (Form_ArtAgr frmArtAgr = new Form_ArtAgr(m_ArtRecord.AI_Art, m_ArtRecord.CodArt, (ushort)m_ArtRecord.Flags, Ctx.Pick))
            {
                frmArtAgr.ShowDialog();
                if (frmArtAgr.SelectedRow == null)
                {
                    return;
                }
                // The cell taken from the chosen row depends on the main control: cell 2 with no
                // main control, cell 3 for lot, and cell 4 for date. The date cell is read as
                // yyyy-MM-dd text and converted to yyyyMMdd, and it is also set in the picker.
                if (m_ArtRecord.FMCtrl == TBLArt.FlgMainCtrl.None)
                {
                    m_sg.EditingTextBox.Text = frmArtAgr.SelectedRow[2].ToString();
                }
                else if (m_ArtRecord.FMCtrl == TBLArt.FlgMainCtrl.Lote)
                {
                    m_sg.EditingTextBox.Text = frmArtAgr.SelectedRow[3].ToString();
                }
                else if (m_ArtRecord.FMCtrl == TBLArt.FlgMainCtrl.DtVal)
                {
                    string dt = frmArtAgr.SelectedRow[4].ToString();
                    DateTime dateExp = DateTime.ParseExact(dt, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    m_sg.EditingTextBox.Text = dateExp.ToString("yyyyMMdd");
                    m_outlookDateTimePicker.Value = dateExp;
                }
                //ACEITAR A ALTERACAO AO PRESSIONAR OK SEM NECESSIDADE DE PREMIR ENTER
                TI_PDA.Ctrl.Keyboard.SendKey(TI_PDA.Ctrl.Keyboard.KEY.ENTER);

            }
        }
        #endregion
    }
}
