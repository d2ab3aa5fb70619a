/*
 * Shows one current-account entry in three tabs: a header, the third party's details, and a grid
 * of documents. The constructors choose a mode in m_ctx (new, edit, view or print), and LoadView
 * then reads m_ctx and the selected tab to set which header items are editable and which toolbar
 * buttons appear. Toolbar handlers route by the same mode and tab, and most record work is
 * delegated to the DocCtaLan in m_DocLan, whose record m_LanRecord the header is bound to. From
 * the edit grid the form switches to PendingLan, where each cell click relates or unrelates one
 * pending document and OK saves through DoRelateDocuments. The Commit property tells the caller,
 * after closing, whether the changes should be kept.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Data.SqlServerCe;
using DraneTia;
using TI_PDA.BD;
using TI_PDA.BD.TBL;
using Resco.Controls.SmartGrid;
using Resco.Controls.CommonControls;
using Resco.Controls.DetailView;
using TI_PDA.Msg;
using TI_PDA.Util;
using Resco.Controls.NumericUpDown;
using TI_PDA.Ctrl;


namespace DraneTia.Forms
{
    public partial class Form_DocCCLan : QUAVADEX.Forms.Form_Base
    {
        #region Constants and Enums

        /// <summary>
        /// Drives both which LoadView_* variant configures the form and which bottom-toolbar
        /// handler runs. PendingLan is entered only from the Edit grid tab and goes back to Edit on
        /// OK or on close. PrintView is set only by the printing constructor.
        /// </summary>
        public enum Ctx : short { None = -1, View = 0, New = 1, Edit = 2, PendingLan = 3, PrintView = 4 }

        /// <summary>
        /// Values follow the order in which the designer adds pages to m_tbP (header, third party,
        /// documents), so they are cast to int and compared with m_tbP.SelectedIndex.
        /// </summary>
        private enum TabIdx { None = -1, Hdr = 0, Ter = 1, Grid = 2, }

        /// <summary>
        /// Slot positions in each grid row, in the order the designer adds columns to m_sg. Row
        /// arrays built by the loaders are indexed with these values, and ColMapping and ColType
        /// name and type each slot. The printing constructor removes c_docsaldado from m_sg but
        /// still fills all 12 slots.
        /// </summary>
        public enum EColIndex
        {
            AI_Lan = 0,
            AI_Terc = 1,
            TpDocPoc = 2,
            NrDoc = 3,
            DtLan = 4,
            DtLim = 5,
            SaldoLct = 6,
            ValLct = 7,
            DocSaldado = 8,
            Ref = 9,
            Obs = 10,
            AI_Reg = 11,
        }

        /// <summary>
        /// Captions for the left and right bottom buttons on the documents tab in the Edit and New
        /// modes.
        /// </summary>
        private const string RELTXT = "Relacionar";
        private const string DRELTXT = "Desrelacionar";
        /// <summary>
        /// Headline above the grid: related documents while viewing or editing, pending documents
        /// while picking documents to relate.
        /// </summary>
        private const string LBL_DOCCONNECTED = "Documentos relacionados";
        private const string LBL_DOCDESCONNECTED = "Documentos pendentes";

        /// <summary>
        /// Size of every row array and of the ColMapping and ColType arrays; it equals the number
        /// of EColIndex members.
        /// </summary>
        private const int SG_MAXCOLUMN = 12;

        #endregion

        #region Data Members

        /// <summary>
        /// Stays None when the private constructor gets neither a document type nor an entry, or
        /// when the entry's record cannot be read; in that case LoadView is never called.
        /// </summary>
        Ctx m_ctx = Ctx.None;

        /// <summary>
        /// Owns the entry's record and performs insert, update, relate and unrelate; Quit disposes
        /// it.
        /// </summary>
        DocCtaLan m_DocLan;
        /// <summary>
        /// Record bound to the header tab. It is replaced by the record that Insert or Update
        /// returns, so rebinding m_dvHdr must follow those calls.
        /// </summary>
        TBLCtaLan.Record m_LanRecord;

        /// <summary>
        /// Passed to DateTime.ParseExact when the stored yyyyMMdd integers are turned into dates.
        /// </summary>
        private IFormatProvider m_FormatProvider = new CultureInfo("pt-PT");
        /// <summary>
        /// Open result set bound to the third-party tab. BindDataTerc closes and replaces it, and
        /// Quit closes it.
        /// </summary>
        private SqlCeResultSet m_rsTerc;

        QUAVADEX.BD.BD_Base m_db;
        long m_TpDocPoc;
        long m_AI_Terc;

        /// <summary>
        /// True when the document type's category is 'A' or 'B'. It selects client rather than
        /// supplier numbers, labels and picker filters.
        /// </summary>
        bool m_isCli;
        char m_Cat;
        /// <summary>
        /// Set when entering PendingLan on an entry whose value is zero. It changes how relating is
        /// called and which value the label shows, and it is reset when PendingLan ends.
        /// </summary>
        bool m_multpicagens;

        /// <summary>
        /// Tab toolbar height, captured the first time the toolbar is shown or hidden, so that
        /// showing it can restore the height after hiding set it to 0.
        /// </summary>
        int m_TBarHeight;

        /// <summary>
        /// Set after an unrelate on the documents tab. Closing then asks for confirmation, and the
        /// answer becomes Commit.
        /// </summary>
        bool m_houveDesrelacionamento;
        #endregion

        #region Public Properties

        /// <summary>
        /// Read by the caller after the form closes: true after a successful save, insert or
        /// relate, or when the user confirms the unrelate prompt on close.
        /// </summary>
        public bool Commit { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Print-view constructor. It lists the pending documents up to dtEnd for one third party,
        /// or for all third parties when aiterc is 0, and then adds a blank row and a totals row.
        /// </summary>
        public Form_DocCCLan(QUAVADEX.BD.BD_Base db, long aiterc, long dtBeg, long dtEnd, string tiltle)
            : base(tiltle)
        {
            //-- mostrar informação consoante aiterc enviado
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Set before the tab change at the end of this constructor, because that change fires
            // m_tbP_SelectedIndexChanged and LoadView must take the PrintView branch.
            m_ctx = Ctx.PrintView;
            InitializeComponent();

            SuspendLayout();
            // The three summary labels are removed so the grid fills the documents tab on its own.
            m_tbP_Lanc.Controls.Remove(m_lbl_DocPendente);
            m_tbP_Lanc.Controls.Remove(m_lbl_ValDoc);
            m_tbP_Lanc.Controls.Remove(m_lbl_SaldoDoc);
            //--- move o widht da coluna DocSaldado para TpDoc - > apagar string "Saldada" ou "Pendente"
            // distribuir depois o espaço da coluna DocSaldado para a coluna AIterc
            // e esconder coluna saldado
            c_tpdocpoc.Width += c_docsaldado.Width;
            // The check-box column's width has just been added to the type column; with the
            // designer widths, 60 + 16 gives 76 for the type column.
            c_docsaldado.Width = 0;
            // se quiser imprimir de todos os terceiros - > dividir espaço pelas duas colunas da grid
            if (aiterc == 0)
            {
                // With all third parties, the third-party column, which is 0 wide in the designer,
                // gets half of the widened type column: 76 * 0.5 = 38. The type column keeps its
                // 76.
                int largura = (int)(c_tpdocpoc.Width * 0.5);
                c_aiterc.Width = largura ;
            }

            m_sg.Columns.Remove(c_docsaldado);
            ResumeLayout(false);

            InitComponent();
            m_db = db;
            // Hides the tab toolbar and the left and right bottom buttons, leaving only the
            // keyboard icon in its deactivated state.
            LoadView_PrintViewContext();
            m_sg.Rows.Clear();
            string q1 = DocCtaLan.Qry_GetDocsPendentesTerceirosToPrint(aiterc,dtEnd).ToString();

            // Built from the same names as the grid's column mapping, so each object[] slot lands
            // in the column with that data member.
            Mapping map = new Mapping(ColMapping());
            using (SqlCeDataReader a = m_db.ExecReader(q1))
            {
                while (a.Read())
                {
                    // Slots are filled by column name here, whereas LoaGridDoc reads the same
                    // fields by ordinal.
                    object[] o = new object[SG_MAXCOLUMN];

                    o[0] = a["AI_Lct"];
                    o[2] = a["TpDocPoc"];
                    o[3] = a["NrDoc"];
                    // Dates are stored as yyyyMMdd integers and shown as yyyy-MM-dd text; a stored
                    // 0 becomes an empty cell instead of a parse error.
                    long l = (long)a["DtLct"];
                    if (l != 0)
                        o[4] = DateTime.ParseExact(l.ToString(), "yyyyMMdd", m_FormatProvider).ToString("yyyy-MM-dd");
                    else
                        o[4] = "";

                    l = (long)a["DtLimite"];
                    if (l != 0)
                        o[5] = DateTime.ParseExact(l.ToString(), "yyyyMMdd", m_FormatProvider).ToString("yyyy-MM-dd");
                    else
                        o[5] = "";

                    o[7] = a["ValLct"];
                    o[6] = a["SaldoDoc"];
                    o[9] = a["Ref"];
                    o[8] = a["DocSaldado"];
                    o[10] = a["Obs"];
                    o[11] = a["AI_Reg"];
                    o[1] = a["AI_Terc"];
                    // The unboxing casts require NrDoc and TpDocPoc to come back as 64-bit
                    // integers, or they throw InvalidCastException.
                    long nrdoc = (long)o[3];
                    long tp = (long)o[2];
                    // The numeric type slot is replaced by the text that DocTpDocPoc.Code builds
                    // from the type and the document number; ColType declares this slot as string.
                    o[2] = DocTpDocPoc.Code((uint)tp, (int)nrdoc);
                    // DocSaldado arrives as a short: 1 becomes true and any other value false, the
                    // bool the check-box column expects.
                    o[8] = (((short)o[8] == 1));
                    Row r = new Row(o, map);
                    r.Height = 30;
                    m_sg.Rows.Add(r);
                }
            }

            // The totals come from two separate scalar queries with the same filter, not from
            // summing the grid rows.
            string q2 = DocCtaLan.Qry_GetTotalSaldoDocsPendentesTerceirosToPrint(aiterc, dtEnd).ToString();
            decimal valSaldo = m_db.ExecuteScalar<decimal>(q2);
            q2 = DocCtaLan.Qry_GetTotalValLctDocsPendentesTerceirosToPrint(aiterc, dtEnd).ToString();
            decimal valTot = m_db.ExecuteScalar<decimal>(q2);

            // A blank row separates the documents from the totals row, which fills only the value
            // slot (7) and the balance slot (6).
            m_sg.Rows.Add(new Row());
            object[] b = new object[SG_MAXCOLUMN];
            b[7] = valTot;
            b[6] = valSaldo;
            Row r2 = new Row(b, map);
            r2.Height = 30;
            m_sg.Rows.Add(r2);
            // Selecting the grid tab fires m_tbP_SelectedIndexChanged, which calls LoadView again
            // under PrintView.
            m_tbP.SelectedIndex = (int)TabIdx.Grid;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// New-entry constructor: the nonzero TpDocPoc makes the private constructor take the New
        /// branch, and a nonzero aiTerc preselects the third party.
        /// </summary>
        public Form_DocCCLan(long TpDocPoc, QUAVADEX.BD.BD_Base db, string tiltle, long aiTerc) : this(null, TpDocPoc, db, tiltle, aiTerc) { }
        /// <summary>
        /// Edit or view constructor: passing 0 as the type sends the private constructor to the
        /// cclan branch.
        /// </summary>
        public Form_DocCCLan(DocCtaLan cclan, QUAVADEX.BD.BD_Base db, string tiltle) : this(cclan, 0, db, tiltle, 0) { }

        /// <param name="TpDocPoc">Codigo do tipo de documento(número)</param>
        /// <param name="aiTerc">Chave Interna do Terceiro</param>
        private Form_DocCCLan(DocCtaLan cclan, long TpDocPoc, QUAVADEX.BD.BD_Base db, string title, long aiTerc)
            : base(title)
        {
            // Both UI setup calls run before the delegate below, so every item exists and every
            // handler is attached before data is bound.
            InitializeComponent();
            InitComponent();

            // The body is wrapped in an Action for the base helper CursorState. A return inside it
            // leaves m_ctx at None and skips LoadView.
            Action a = () =>
            {
                m_db = db;

                // The type is checked first, so when TpDocPoc is nonzero any cclan passed in is
                // ignored.
                if (TpDocPoc != 0)                             // Novo lancamento
                {
                    m_ctx = Ctx.New;
                    m_TpDocPoc = TpDocPoc;
                    m_AI_Terc = aiTerc;

                    m_Cat = DocTpDocPoc.GetCategoria((uint)m_TpDocPoc);
                    m_isCli = m_Cat == 'A' || m_Cat == 'B';
                    m_DocLan = new DocCtaLan(db, DocCtaLan.Contex.User);
                    m_DocLan.Load(DocBase.TIndex.TBLCtaLan_PK_AI_CtLan);

                    // Create returns a record that is not yet stored; InsertLan writes it later,
                    // either from the header save or from choosing a third party.
                    m_LanRecord = m_DocLan.Create();
                    m_LanRecord.TpDocPoc = m_TpDocPoc;
                    m_LanRecord.NrDoc = m_DocLan.GenerateNrDoc(m_TpDocPoc);

                    DateTime dt = DateTime.Now;
                    // Both dates start at the current time, so the validators' rule that the entry
                    // date is not after the due date holds from the start.
                    m_idvHDtLimite.Value = dt;
                    m_idvHDtLct.Value = dt;
                    // The date items have no DataMember, so binding leaves them alone; their
                    // values reach the record through the validators and IsCamposOK.
                    m_dvHdr.DataSource = m_LanRecord;
                    SetLabelValues();
                    // With a preset third party the link is disabled, so HTercLinkClick skips the
                    // picker and loads that party. In New mode this also inserts the entry and
                    // switches the form to Edit.
                    if(m_AI_Terc != 0)
                    {
                        m_idvHTerc.Enabled = false;
                        HTercLinkClick(this,null);
                    }
                }
                else if (cclan != null)                      // Editar ou visualizar
                {
                    // A null record means the entry cannot be read; the form is left in None and
                    // no view is loaded.
                    m_LanRecord = cclan.Get();
                    if (m_LanRecord == null)
                    {
                        m_ctx = Ctx.None;
                        return;
                    }
                    m_DocLan = cclan;
                    m_TpDocPoc = m_LanRecord.TpDocPoc;
                    // nao é possivel modificar movimentos automaticos de vendi (criados por caixa ou encomendas)
                    m_ctx = cclan.IsMovAutomatica() ? Ctx.View : Ctx.Edit;

                    // Computed before BindDataLan, because that method picks NrCli or NrFor from
                    // m_isCli.
                    m_Cat = DocTpDocPoc.GetCategoria((uint)m_TpDocPoc);
                    m_isCli = m_Cat == 'A' || m_Cat == 'B';
                    BindDataLan();
                    BindDataTerc(m_LanRecord.AI_Terc);
                }
                else
                {
                    m_ctx = Ctx.None;
                    return;
                }

                // New opens on the header and Edit on the documents grid; View keeps the index set
                // in the designer, which is the header.
                switch (m_ctx)
                {
                    case Ctx.New: m_tbP.SelectedIndex = (int)TabIdx.Hdr; break;
                    case Ctx.Edit: m_tbP.SelectedIndex = (int)TabIdx.Grid; break;
                }

                // Runs after the tab is chosen, because each LoadView_* variant configures the
                // form for the tab that is currently selected.
                LoadView();
            };
            CursorState(a);
        }

        #endregion


        /// <summary>
        /// Setup shared by every constructor: toolbar layout, the company's decimal places, field
        /// limits, data members and event wiring.
        /// </summary>
        private void InitComponent()
        {
            SuspendLayout();

            HideTBarWinMenuBottomLeftIconDeactivated();
            SetRightBottomItem("m_EditLan", "Gravar");
            SetChildIndex(m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_tbP);

            // With DecVal 3 the formats become "{0:#,0.000}", so 1234.5 shows with three decimals;
            // the value item, the grid money style and SetLabelValues all use this rule.
            string dec = new string('0', Program.Config.Company.DecVal);
            m_idvHValorLct.DecimalPlaces = Program.Config.Company.DecVal;
            m_idvHValorLct.DisplayFormat = "{0:#,0." + dec + "}";
            m_moneyPT.FormatString = "{0:#,0." + dec + "}";
            
            m_idvHRef.MaxLength = 16;
            m_idvHObs.MaxLength = 1000;
            // These overrides replace the designer's limits; the value is held to ±999999.999 and
            // the document number may go up to long.MaxValue.
            m_idvHNrDoc.Maximum = long.MaxValue;
            m_idvHValorLct.Maximum = 999999.999M;
            m_idvHValorLct.Minimum = -999999.999M;
            m_idvHVendedor.Maximum = short.MaxValue;
            m_idvTEmail.MaxLength = 32;
            
            // The link shows NrTerc, the client or supplier number that BindDataLan looks up, and
            // not the internal key AI_Terc.
            m_idvHTerc.DataMember = "NrTerc";
            // The record stores dates as yyyyMMdd longs while the items hold DateTime values, so
            // both directions are converted by hand and not through binding.
            m_idvHDtLct.DataMember = null;         // associada a record a mais tarde
            m_idvHDtLimite.DataMember = null;

            m_idvHTerc.Clicked += HTercLinkClick;
            m_idvHDtLct.Validating += m_idvHDtLct_Validating;
            m_idvHDtLimite.Validating += m_idvHDtLimite_Validating;

            // The seller item is hidden, although the LoadView_* variants still enable and disable
            // it.
            m_idvHVendedor.Visible = false;

            m_idvHValorLct.Changed += m_idvHValorLct_Changed;

            m_dvHdr.ItemGotFocus += m_dvHdr_ItemGotFocus;

            // The grid starts in view mode; its column names and types come from ColMapping and
            // ColType, which the row loaders also follow.
            m_sg.SetContext(SGridCtrl.Contex.View);
            m_sg.TouchScrollDirection = Resco.Controls.SmartGrid.TouchScrollDirection.Vertical;
            m_sg.SetColMapping(ColMapping());
            m_sg.SetColType(ColType());

            m_tbP.SelectedIndexChanging += m_tbP_SelectedIndexChanging;

            m_sg.CellClick += m_sg_CellClick;

            ResumeLayout(false);
        }
        /// <summary>
        /// Keeps the value label in step with each edit of the header value.
        /// </summary>
        void m_idvHValorLct_Changed(object sender, ItemEventArgs e)
        {
            SetLabelValues();
        }
        /// <summary>
        /// Before any tab other than the header is shown, a simulated ENTER key press is sent.
        /// </summary>
        void m_tbP_SelectedIndexChanging(object sender, SelectionChaningEventArgs e)
        {
            if (e.NewIndex != (int)TabIdx.Hdr)
                TI_PDA.Ctrl.Keyboard.SendKey(TI_PDA.Ctrl.Keyboard.KEY.ENTER);
        }
        /// <summary>
        /// Fills the two labels on the documents tab. The value label uses m_DocLan.ValLct in
        /// multiple-picking mode. Otherwise it takes GetValorDoc's result when that is larger in
        /// magnitude than the rounded m_DocLan.ValLct, and m_DocLan.ValLct when it is not. For
        /// example, -50 against 30 shows -50, while 20 against 30 shows 30.
        /// </summary>
        void SetLabelValues()
        {
            // No record, as after Quit, leaves the labels unchanged.
            if (m_LanRecord == null)
            {
                return;
            }

            decimal val = m_LanRecord.ValLct;

            if (!m_multpicagens)
            {
                val = DocCtaLan.GetValorDoc(m_db, m_LanRecord, Program.Config.Company.DecVal);
                val = Math.Abs(val) > Math.Abs(QUAVADEX.Util.convert.RoundX(m_DocLan.ValLct, Program.Config.Company.DecVal)) ? val : m_DocLan.ValLct;
            }


            string dec = new string('0', Program.Config.Company.DecVal);
            // The balance label always shows the record's own SaldoDoc, in the same decimal format
            // as the value label.
            m_lbl_SaldoDoc.Text = string.Format("Saldo Doc: {0:#,0." + dec + "}", m_LanRecord.SaldoDoc);
            m_lbl_ValDoc.Text = string.Format("Valor Doc: {0:#,0." + dec + "}", m_multpicagens ? m_DocLan.ValLct : val);
        }

        /// <summary>
        /// Acts only in PendingLan and only on the check-box column. Each click relates or
        /// unrelates the document in that row through m_DocLan, then updates the row's check and
        /// balance cells.
        /// </summary>
        void m_sg_CellClick(object sender, CellEventArgs e)
        {
            if (e.Cell == null)
                return;
            // Clicks on headers or on empty grid space can report negative or out-of-range
            // indices; these are ignored.
            if (e.Cell.RowIndex < 0 || e.Cell.ColumnIndex < 0 ||
                e.Cell.RowIndex > m_sg.Rows.Count - 1 || e.Cell.ColumnIndex > m_sg.Columns.Count - 1)
                return;
            Row r = e.Cell.Row;

            decimal rest;
            string tp;
            bool rel;
            long ailan;
            int res;

            switch (m_ctx)
            {
                case Ctx.PendingLan:
                    if (e.Cell.ColumnIndex == (int)EColIndex.DocSaldado)
                    {
                        rest = 0;
                        // The type slot holds the decoded text that LoaGridDoc put there; only its
                        // first character is compared with the entry's category below.
                        tp = (string)r[(int)EColIndex.TpDocPoc];
                        rel = (bool)r[(int)EColIndex.DocSaldado];
                        ailan = (long)r[(int)EColIndex.AI_Lan];
                        res = 0;
                        // Category letter of the entry's own document type, compared with the
                        // first character of the row's type text.
                        char cat = TI_PDA.BD.TBL.DocTpDocPoc.GetCategoria((uint)m_LanRecord.TpDocPoc);

                        // relaciona documento
                        if (!rel)
                        {
                            // Outside multiple picking, a settled entry refuses to relate a row
                            // whose type text starts with a different letter.
                            if (!m_multpicagens && m_DocLan.EstaSaldado() && cat != tp[0])
                            {
                                MsgBox.Info("O documento já está pago.");
                                return;
                            }

                            // With the same leading letter, a settled entry is refused only when
                            // it already has a nonzero AI_Reg.
                            if (!m_multpicagens && m_DocLan.EstaSaldado()
                                && cat == tp[0] && m_LanRecord.AI_Reg != 0)
                            {
                                MsgBox.Info("O documento já está pago.");
                                return;
                            }
                            // não relacionar quando lançamento já possui regularização(regularizações)
                            if (m_DocLan.TemRelacionamento(ailan))
                            {
                                MsgBox.Info("O lançamento já tem regularizaçoes com este documento.");
                                return;
                            }

                            // On success, rest receives the balance written into the row's balance
                            // cell.
                            if (m_multpicagens)
                                res = m_DocLan.RelacionaDocumento(ailan, ref rest, m_multpicagens);
                            else
                                res = m_DocLan.RelacionaDocumento(ailan, ref rest, m_multpicagens);
                        }
                        else
                            res = m_DocLan.DesrelacionaDocumento(ailan, ref rest, m_multpicagens);

                        // A nonzero result shows DocCtaLan's error and leaves the row as it was;
                        // zero flips the check and stores the new balance.
                        if (res != 0)
                            MsgBox.Err(m_DocLan.ErrMsg);

                        if (res == 0)
                        {
                            r[(int)EColIndex.DocSaldado] = !rel;
                            r[(int)EColIndex.SaldoLct] = rest;
                        }
                    }
                    break;
                default:
                    return;
            }
            // Reached only from PendingLan; the refusals above return early and skip it.
            SetLabelValues();
        }

        /// <summary>
        /// Switches the on-screen keyboard between the numeric and text layouts for the focused
        /// header item. The exact type is compared, so date and link items, and any subclass, leave
        /// the layout as it was.
        /// </summary>
        void m_dvHdr_ItemGotFocus(object sender, ItemEventArgs e)
        {
            Type t = e.item.GetType();
            if (t == typeof(Resco.Controls.DetailView.ItemNumeric))
            {
                m_PnKB.SetNumLayout();
                return;
            }
            if (t == typeof(Resco.Controls.DetailView.ItemTextBox))
            {
                m_PnKB.SetTextLayout();
                return;
            }
        }


        /// <summary>
        /// Called on every tab change and after each change of mode. It first sets the client or
        /// supplier labels, then hands the rest to the mode-specific variant.
        /// </summary>
        private void LoadView()
        {
            if (m_isCli)                            //  Terceiros é Cliente
            {
                // Only hides the supplier or client number item. m_isCli does not change after the
                // constructor, so nothing shows it again.
                m_idvHTerc.Label = "Nº Cliente";
                m_idvTSep2.Label = "Info. Cliente";
                m_idvTNrFor.Visible = false;
            }
            else                                    //   Terceiro é Fornecedor
            {
                m_idvHTerc.Label = "Nº Fornecedor";
                m_idvTSep2.Label = "Info. Fornecedor";
                m_idvTNrCli.Visible = false;
            }

            switch (m_ctx)
            {
                default: break;
                case Ctx.View: LoadView_ViewContext(); break;
                case Ctx.New: LoadView_NewContext(); break;
                case Ctx.Edit: LoadView_EditContext(); break;
                case Ctx.PrintView: LoadView_PrintViewContext(); break;
                case Ctx.PendingLan: LoadView_PendingLanContext(); break;
            }
        }
        /// <summary>
        /// Every header field becomes read-only or disabled, and every bottom button is hidden.
        /// </summary>
        private void LoadView_ViewContext()
        {
            m_lbl_DocPendente.Text = LBL_DOCCONNECTED;

            ShowTabToolBar();

            // Header
            m_idvHRef.ReadOnly = true;
            m_idvHObs.ReadOnly = true;
            m_idvHTerc.Enabled = false;
            m_idvHNrDoc.Enabled = false;
            m_idvHDtLct.Enabled = false;
            m_idvHDtLimite.Enabled = false;
            m_idvHValorLct.Enabled = false;
            m_idvHVendedor.Enabled = false;

            HideAllButton();
        }
        /// <summary>
        /// Only the grid tab is configured; on other tabs it returns without changes. The left
        /// button, tagged m_Relac and captioned OK, is handled as iLeft by the PendingLan handler.
        /// </summary>
        private void LoadView_PendingLanContext()
        {
            int tab = m_tbP.SelectedIndex;
            switch (tab)
            {
                default: return;
                case (int)TabIdx.Grid:
                    m_lbl_DocPendente.Text = LBL_DOCDESCONNECTED;
                    HideTabToolBar();

                    SetLeftBottomItem("m_Relac", "OK");
                    ShowTBarWinMenuBottomKBIcon();
                    TBarWinMenuBottomKBDeactivateKB();
                    HideTBarWinMenuBottomRightIcon();
                    break;
            }
        }
        /// <summary>
        /// Leaves only the keyboard icon, deactivated; the tab toolbar and the left and right
        /// buttons are hidden.
        /// </summary>
        private void LoadView_PrintViewContext()
        {
            HideTabToolBar();

            //-- botao left esconder
            HideTBarWinMenuBottomLeftIcon();
            ShowTBarWinMenuBottomKBIcon();
            TBarWinMenuBottomKBDeactivateKB();
            HideTBarWinMenuBottomRightIcon();
        }

        /// <summary>
        /// Reference and notes are always editable in Edit mode. Dates, value and seller are
        /// enabled only while the entry has no relationships (TemRelacionamento() is false).
        /// </summary>
        private void LoadView_EditContext()
        {
            m_lbl_DocPendente.Text = LBL_DOCCONNECTED;

            ShowTabToolBar();

            int tab = m_tbP.SelectedIndex;
            switch (tab)
            {
                default: break;
                case (int)TabIdx.Hdr:
                    // Header
                    m_idvHRef.ReadOnly = false;
                    m_idvHObs.ReadOnly = false;
                    m_idvHTerc.Enabled = false;
                    m_idvHNrDoc.Enabled = false;
                    m_idvHDtLct.Enabled = false;
                    m_idvHDtLimite.Enabled = false;
                    m_idvHValorLct.Enabled = false;
                    m_idvHVendedor.Enabled = false;

                    if (!m_DocLan.TemRelacionamento())
                    {
                        m_idvHDtLct.Enabled = true;
                        m_idvHDtLimite.Enabled = true;
                        m_idvHValorLct.Enabled = true;
                        m_idvHVendedor.Enabled = true;
                    }
                    m_iLeft.Visible = true;
                    SetRightBottomItem("m_EditLan", "Gravar");
                    TBarWinMenuBottomKBActivateKB();
                    ShowTBarWinMenuBottomKBIcon();
                    HideTBarWinMenuBottomLeftIconDeactivated();
                    break;
                case (int)TabIdx.Ter:
                    // Info. Terceiro
                    HideAllButton();
                    break;
                // Left switches to PendingLan to relate documents, and right unrelates the
                // selected row.
                case (int)TabIdx.Grid:
                    SetLeftBottomItem("m_Relac", RELTXT);
                    ShowTBarWinMenuBottomKBIcon();
                    TBarWinMenuBottomKBDeactivateKB();
                    SetRightBottomItem("m_DRelac", DRELTXT);
                    break;
            }
        }
        /// <summary>
        /// All header fields are editable, and the right button saves. On the documents tab the
        /// relate buttons appear only once a third party has been chosen.
        /// </summary>
        private void LoadView_NewContext()
        {
            m_lbl_DocPendente.Text = LBL_DOCCONNECTED;

            ShowTabToolBar();

            int tab = m_tbP.SelectedIndex;
            switch (tab)
            {
                default: break;
                case (int)TabIdx.Hdr:
                    m_idvHTerc.ReadOnly = false;
                    m_idvHNrDoc.Enabled = true;
                    m_idvHDtLct.Enabled = true;
                    m_idvHDtLimite.Enabled = true;
                    m_idvHValorLct.Enabled = true;
                    m_idvHVendedor.Enabled = true;

                    m_idvHRef.ReadOnly = false;
                    m_idvHObs.ReadOnly = false;
                    SetRightBottomItem("m_newLan", "Gravar");
                    TBarWinMenuBottomKBActivateKB();
                    ShowTBarWinMenuBottomKBIcon();
                    HideTBarWinMenuBottomLeftIconDeactivated();
                    break;
                case (int)TabIdx.Ter:
                    HideAllButton();
                    break;
                case (int)TabIdx.Grid:
                    // Reached only after the constructor has created the record, since New mode
                    // always sets m_LanRecord first.
                    System.Diagnostics.Trace.Assert((m_LanRecord != null), "Form_DocCCLan.LoadView: O record não pode ser nulo.");
                    if (m_LanRecord.AI_Terc == 0)
                    {
                        HideAllButton();
                        break;
                    }
                    SetLeftBottomItem("m_Relac", RELTXT);
                    ShowTBarWinMenuBottomKBIcon();
                    TBarWinMenuBottomKBDeactivateKB();
                    SetRightBottomItem("m_DRelac", DRELTXT);
                    break;
            }
        }

        /// <summary>
        /// Hides the left and right bottom buttons and deactivates the keyboard.
        /// </summary>
        private void HideAllButton()
        {
            HideTBarWinMenuBottomRightIconDeactivated();
            TBarWinMenuBottomKBDeactivateKB();
            HideTBarWinMenuBottomLeftIconDeactivated();
        }

        /// <summary>
        /// Rebinds the third-party tab to one TBL_Terc row found by internal key. It then fills the
        /// payment-terms and shipping-method items with their descriptions, and hides items that do
        /// not apply.
        /// </summary>
        private void BindDataTerc(long aiterc)
        {
            // The previous result set is closed before a new one is opened, so at most one is held
            // open.
            if (m_rsTerc != null)
            {
                m_rsTerc.Close();
                m_rsTerc = null;
            }

            // devido a haver varios terceiros com o mesmo numero de cliente ou fornecedor, então vamos usar a chave interna dos terceiros AI_Terc
            object[] v = { aiterc };
            // The same key is passed as the start and the end of the index range, so the set
            // covers only rows with that AI_Terc.
            m_rsTerc = m_db.ExecResultSet("TBL_Terc", "PK_TBL_Terc", ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive, v, v);
            m_dvCli.DataSource = m_rsTerc.ResultSetView;

            // Built after the DataSource assignment, so m_idvTCPag.Value holds the new row's code.
            // For code 3 with description X, the item then shows "3 - X".
            string qry = string.Format("SELECT {0} FROM {1} WHERE {2}={3}",
                                        "Design", "TBL_CPag", "CPag", m_idvTCPag.Value);
            m_idvTCPag.Text = m_db.ExecuteScalar<string>(qry);

            // With no description found, the display format stays as the designer set it, or as a
            // previous bind left it.
            if (!string.IsNullOrEmpty(m_idvTCPag.Text))
                m_idvTCPag.DisplayFormat = "{0} - " + m_idvTCPag.Text;

            qry = string.Format("SELECT {0} FROM {1} WHERE {2}={3}",
                                        "Design", "TBL_MExp", "MExp", m_idvTMExp.Value);
            m_idvTMExp.Text = m_db.ExecuteScalar<string>(qry);

            if (!string.IsNullOrEmpty(m_idvTMExp.Text))
                m_idvTMExp.DisplayFormat = "{0} - " + m_idvTMExp.Text;

            m_idvTDescComer.Visible = false;

            // Compares the displayed text: a client number of 0 hides the type item, and a
            // supplier number of 0 hides the supplier number.
            if (m_idvTNrCli.Text == "0")        // nao é cliente
            {
                m_idvTTpCli.Visible = false;
            }
            if (m_idvTNrFor.Text == "0")        // nao é fornecedor
            {
                m_idvTNrFor.Visible = false;
            }
        }

        /// <summary>
        /// Fills the header from m_LanRecord: it looks up the client or supplier number by internal
        /// key, binds the record, copies the stored dates into the date items, refreshes the labels
        /// and loads the grid for the current mode.
        /// </summary>
        private void BindDataLan()
        {
            if (m_LanRecord == null)
            {
                return;
            }

            // For a client entry with AI_Terc 42 the query is "SELECT TOP (1) NrCli FROM TBL_Terc
            // WHERE AI_Terc=42"; the result goes into NrTerc, which the header link displays.
            string qry = string.Format("SELECT TOP (1) {1} FROM {0} WHERE {2}={3}",
                                        "TBL_Terc", 
                                        m_isCli? "NrCli" : "NrFor",
                                        "AI_Terc", m_LanRecord.AI_Terc);
            m_LanRecord.NrTerc = m_db.ExecuteScalar<long>(qry);

            if (m_isCli)
                m_LanRecord.NrCli = m_LanRecord.NrTerc;
            else
                m_LanRecord.NrFor = m_LanRecord.NrTerc;

            m_dvHdr.DataSource = m_LanRecord;

            // A stored 0 leaves the date item as it was, such as the current time set for a new
            // entry.
            if (m_LanRecord.DtLct != 0)
            {
                DateTime dt = DateTime.ParseExact(m_LanRecord.DtLct.ToString(), "yyyyMMdd", m_FormatProvider);
                m_idvHDtLct.Text = dt.ToString("yyyy-MM-dd");
            }
            if (m_LanRecord.DtLimite != 0)
            {
                DateTime dt = DateTime.ParseExact(m_LanRecord.DtLimite.ToString(), "yyyyMMdd", m_FormatProvider);
                m_idvHDtLimite.Text = dt.ToString("yyyy-MM-dd");
            }

            SetLabelValues();
            // View, New and Edit show the documents already related; PendingLan and PrintView show
            // the pending ones.
            switch (m_ctx)
            {
                default: break;
                case Ctx.View:
                case Ctx.New:
                case Ctx.Edit:
                    LoadDocsRelacionados();
                    break;
                case Ctx.PendingLan:
                case Ctx.PrintView:
                    LoadDocsPendentes();
                    break;
            }
        }

        /// <summary>
        /// Clears the grid, then reloads it with the documents related to this entry, found by
        /// type, entry key, third party and AI_Reg.
        /// </summary>
        void LoadDocsRelacionados()
        {
            m_sg.Rows.Clear();
            LoaGridDoc(DocCtaLan.Qry_GetDocsRelacionados(m_LanRecord.TpDocPoc, m_LanRecord.AI_Lct, m_LanRecord.AI_Terc, m_LanRecord.AI_Reg));
        }

        /// <summary>
        /// Clears the grid, then reloads it with the pending documents of the same type and third
        /// party that could be related to this entry.
        /// </summary>
        void LoadDocsPendentes()
        {
            m_sg.Rows.Clear();
            LoaGridDoc(DocCtaLan.Qry_GetDocsPendentes(m_LanRecord.TpDocPoc, m_LanRecord.AI_Terc, m_LanRecord.AI_Lct));
        }
        /// <summary>
        /// Reads every field by ordinal and puts field i into slot i, so the query must return its
        /// columns in EColIndex order. The type text is made by DocumPoc.Decode here, while the
        /// print constructor uses DocTpDocPoc.Code.
        /// </summary>
        void LoaGridDoc(StringBuilder qry)
        {
            string[] mapping = ColMapping();


            Mapping map = new Mapping(mapping);

            using (SqlCeDataReader a = m_db.ExecReader(qry.ToString()))
            {
                while (a.Read())
                {
                    object[] o = new object[SG_MAXCOLUMN];

                    o[0] = a[0];
                    o[2] = a[2];
                    o[3] = a[3];
                    // Dates follow the same rule as in the print constructor: yyyyMMdd integers
                    // become yyyy-MM-dd text, and 0 becomes empty.
                    long l = (long)a[4];
                    if (l != 0)
                        o[4] = DateTime.ParseExact(l.ToString(), "yyyyMMdd", m_FormatProvider).ToString("yyyy-MM-dd");
                    else
                        o[4] = "";

                    l = (long)a[5];
                    if (l != 0)
                        o[5] = DateTime.ParseExact(l.ToString(), "yyyyMMdd", m_FormatProvider).ToString("yyyy-MM-dd");
                    else
                        o[5] = "";

                    o[7] = a[7];
                    o[6] = a[6];
                    o[9] = a[9];
                    o[8] = a[8];
                    o[10] = a[10];
                    o[11] = a[11];
                    o[1] = a[1];
                    long nrdoc = (long)o[3];
                    long tp = (long)o[2];
                    o[2] = TI_PDA.BD.TBL.DocumPoc.Decode((uint)tp, (ulong)nrdoc);
                    o[8] = (((short)o[8] == 1));
                    Row r = new Row(o, map);
                    r.Height = 30;
                    m_sg.Rows.Add(r);
                }
            }
        }

        // Toolbar
        protected override void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            // A negative index means no item is selected, so there is nothing to handle.
            if (m_tBarWinMenuTop.SelectedIndex < 0)
                return;

            QUAVADEX.Forms.Form_Base.TBarTop selectedIndex = (QUAVADEX.Forms.Form_Base.TBarTop)m_tBarWinMenuTop.SelectedIndex;

            switch (selectedIndex)
            {
                case QUAVADEX.Forms.Form_Base.TBarTop.iClose:
                    switch (m_ctx)
                    {
                        // Closing while relating does not close the form: it leaves multiple
                        // picking, returns to Edit and reloads the related documents.
                        case Ctx.PendingLan:
                            m_multpicagens = false;
                            Commit = false;
                            m_ctx = Ctx.Edit;
                            LoadView();
                            LoadDocsRelacionados();
                            return;
                        default:

                            // After an unrelate the user confirms and the answer becomes Commit;
                            // otherwise Commit is false. The form closes either way.
                            Commit = m_houveDesrelacionamento ? MsgBox.YesAnswer("Documentos foram desrelacionados.Confirma desrelacionamento?") : false;
                            Close();
                            return;
                    }
                default:
                        // Other top-toolbar items go to the base class's bottom-toolbar handler.
                        base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                    return;
            }
        }

        protected override void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;

            // View and PrintView have no own handling, so their buttons go to the base class.
            switch (m_ctx)
            {
                case Ctx.New:
                    tBarWinMenuBottom_ItemEntered_NewContext(sender, e);
                    return;
                case Ctx.Edit:
                    tBarWinMenuBottom_ItemEntered_EditContext(sender, e);
                    return;
                case Ctx.PendingLan:
                    tBarWinMenuBottom_ItemEntered_PendingLanContext(sender, e);
                    return;
                default:
                    base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                    return;
            }
        }

        void tBarWinMenuBottom_ItemEntered_PendingLanContext(object sender, EventArgs e)
        {
            switch (m_tbP.SelectedIndex)
            {
                default: return;
                case (int)TabIdx.Grid:
                    switch ((QUAVADEX.Forms.Form_Base.TBarBottom)m_tBarWinMenuBottom.SelectedIndex)
                    {
                        case QUAVADEX.Forms.Form_Base.TBarBottom.iLeft:
                            // Commit is true only when DoRelateDocuments returns 0, and the form
                            // closes either way. m_multpicagens is cleared afterwards because
                            // DoRelateDocuments reads it.
                            Commit = DoRelateDocuments() == 0;
                            m_multpicagens = false;
                            Close();
                            break;
                        case QUAVADEX.Forms.Form_Base.TBarBottom.iKB:
                            ShowOrHiddeKB();
                            break;
                        case QUAVADEX.Forms.Form_Base.TBarBottom.iRight:
                            // cancel
                            break;
                        default:
                                base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Saves the relations made in PendingLan. It marks the entry settled when that applies,
        /// checks the regularisation, returns to Edit, updates the record and reloads the related
        /// documents. It returns 0, or -1 when any check or the update fails.
        /// </summary>
        int DoRelateDocuments()
        {
            int res = 0;
            // res is assigned inside the delegate and returned once CursorState comes back.
            CursorState( ()=>
            {
                if(m_multpicagens)
                {
                    if (m_LanRecord.ValLct != 0)
                        m_LanRecord.DocSaldado = 1;
                }
                else
                {
                    // Outside multiple picking, a zero balance with value 100 sets DocSaldado to
                    // 1, while a zero balance with value 0 gives -1 and leaves the flag unchanged.
                    if (m_LanRecord.SaldoDoc == 0)
                    {
                        if (m_LanRecord.ValLct != 0)
                            m_LanRecord.DocSaldado = 1;
                        else
                            res = -1;
                    }
                }

                // A failed regularisation check shows DocCtaLan's message and sets -1, but the
                // update below still runs.
                if(!m_DocLan.BCheckDocRegularizacao())
                {
                    MsgBox.Err(m_DocLan.ErrMsg);
                    res = -1;
                }

                // Switching to Edit before the update lets LoadView set up the Edit buttons for
                // the grid tab.
                m_ctx = Ctx.Edit;
                LoadView();
                TBLCtaLan.Record rec = m_DocLan.Update();
                if (rec == null)
                {
                    MsgBox.Err("Erro ao actualizar o lançamento.");
                    res = -1;
                    return;
                }
                // The returned record replaces the old one and is rebound, so the header shows
                // what was stored.
                m_LanRecord = rec;
                m_dvHdr.DataSource = m_LanRecord;
                LoadDocsRelacionados();
            });
            return res;
        }

        void tBarWinMenuBottom_ItemEntered_EditContext(object sender, EventArgs e)
        {
            switch (m_tbP.SelectedIndex)
            {
                default: return;
                case (int)TabIdx.Hdr:
                    switch ((QUAVADEX.Forms.Form_Base.TBarBottom)m_tBarWinMenuBottom.SelectedIndex)
                    {
                        case QUAVADEX.Forms.Form_Base.TBarBottom.iLeft:
                            break;
                        case QUAVADEX.Forms.Form_Base.TBarBottom.iRight:
                            // Save failure closes with Commit false; success sets Commit true and
                            // closes.
                            if (!UpdateLan())
                            {
                                Close();
                                Commit = false;
                                return;
                            }
                            Commit = true;
                            Close();
                            break;
                        case QUAVADEX.Forms.Form_Base.TBarBottom.iKB:
                            ShowOrHiddeKB();
                            break;
                        default:
                                base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                            break;
                    }
                    break;
                case (int)TabIdx.Ter:
                    break;
                case (int)TabIdx.Grid:
                    switch ((QUAVADEX.Forms.Form_Base.TBarBottom)m_tBarWinMenuBottom.SelectedIndex)
                    {
                        case QUAVADEX.Forms.Form_Base.TBarBottom.iLeft:
                            // A settled entry cannot enter relate mode.
                            if (m_LanRecord.DocSaldado == 1)
                            {
                                MsgBox.Info("O documento já está pago");
                                return;
                            }
                            // A value of 0 turns on multiple picking; any other value leaves it
                            // off.
                            m_multpicagens = m_LanRecord.ValLct == 0;
                            m_ctx = Ctx.PendingLan;
                            LoadView();
                            LoadDocsPendentes();
                            break;
                        case QUAVADEX.Forms.Form_Base.TBarBottom.iRight:
                            // The grid is reloaded after every unrelate attempt, so it shows what
                            // DocCtaLan now holds.
                            DesRelacionaDoc();
                            LoadDocsRelacionados();
                            break;
                        case QUAVADEX.Forms.Form_Base.TBarBottom.iKB:
                            ShowOrHiddeKB();
                            break;
                        default:
                                base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                            break;
                    }
                    break;
            }
        }

        void tBarWinMenuBottom_ItemEntered_NewContext(object sender, EventArgs e)
        {
            switch (m_tbP.SelectedIndex)
            {
                default: break;
                case (int)TabIdx.Hdr:
                    switch ((QUAVADEX.Forms.Form_Base.TBarBottom)m_tBarWinMenuBottom.SelectedIndex)
                    {
                        case QUAVADEX.Forms.Form_Base.TBarBottom.iLeft:
                            break;
                        case QUAVADEX.Forms.Form_Base.TBarBottom.iRight:
                            // When the insert fails, the form stays open on the header so the
                            // fields can be corrected.
                            if (!InsertLan())
                                return;
                            Commit = true;
                            Close();
                            break;
                        case QUAVADEX.Forms.Form_Base.TBarBottom.iKB:
                            ShowOrHiddeKB();
                            break;
                        default:
                                base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                            break;
                    }
                    break;
                case (int)TabIdx.Ter:
                    break;
                // On the grid tab in New mode only the keyboard button acts; relating is reached
                // through Edit.
                case (int)TabIdx.Grid:
                    switch ((QUAVADEX.Forms.Form_Base.TBarBottom)m_tBarWinMenuBottom.SelectedIndex)
                    {
                        case QUAVADEX.Forms.Form_Base.TBarBottom.iKB:
                            ShowOrHiddeKB();
                            break;
                        case QUAVADEX.Forms.Form_Base.TBarBottom.iLeft:
                            break;
                        case QUAVADEX.Forms.Form_Base.TBarBottom.iRight:
                            break;
                        default:
                                base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Unrelates the document in the selected grid row, outside multiple picking. The returned
        /// balance is not used; instead the flag for the confirmation on close is set and the
        /// labels are refreshed.
        /// </summary>
        void DesRelacionaDoc()
        {
            int count = m_sg.Rows.Count;
            if (count <= 0)
                return;

            // A grid with rows but no active row asks the user to pick one first.
            if (m_sg.ActiveRowIndex < 0)
            {
                MsgBox.Info("Seleccione um lançamento.");

                return;
            }
            long aidoc = (long)m_sg.SelectedCell.Row[(int)EColIndex.AI_Lan];
            decimal rest = 0;

            int res = m_DocLan.DesrelacionaDocumento(aidoc, ref rest, false);

            if (res != 0)
                TI_PDA.Msg.MsgBox.Err(m_DocLan.ErrMsg);

            // Marks that an unrelate was requested, so closing the form asks for confirmation.
            m_houveDesrelacionamento = true;

            SetLabelValues();
        }
        /// <summary>
        /// Toggles the on-screen keyboard; the tab toolbar is hidden while the keyboard shows and
        /// restored when it hides.
        /// </summary>
        void ShowOrHiddeKB()
        {
            if (m_PnKB.Visible)
            {
                HideKeyboard();
                ShowTabToolBar();
            }
            else
            {
                ShowKeyboard();
                HideTabToolBar();
            }
        }

        void ShowTabToolBar()
        {
            if (m_TBarHeight == 0)
                m_TBarHeight = m_tbP.ToolbarSize.Height;
            // The width follows the bottom toolbar, and the height is the one captured before the
            // first hide.
            m_tbP.ToolbarSize = new Size(m_tBarWinMenuBottom.Width, m_TBarHeight);
        }
        void HideTabToolBar()
        {
            if (m_TBarHeight == 0)
                m_TBarHeight = m_tbP.ToolbarSize.Height;
            m_tbP.ToolbarSize = new Size(m_tBarWinMenuBottom.Width, 0);
        }

        /// <summary>
        /// Validates the fields, writes the record through m_DocLan.Update, then checks the
        /// regularisation. Its return value and Commit are both true only when all three succeed.
        /// </summary>
        bool UpdateLan()
        {
            if (!IsCamposOK(true))
                return false;

            // The record returned by Update replaces m_LanRecord, which is null when the update
            // fails.
            m_LanRecord = m_DocLan.Update();

            if (m_LanRecord == null)
            {
                TI_PDA.Msg.MsgBox.Err("Erro ao actualizar o lançamento.");
                Commit = false;
                return false;
            }
            if(!m_DocLan.BCheckDocRegularizacao())
            {
                MsgBox.Err(m_DocLan.ErrMsg);
                Commit = false;
            }
            else
                Commit = true;
            return Commit;
        }

        bool InsertLan()
        {
            if (!IsCamposOK(false))
                return false;

            // A new entry starts with its balance equal to its value, so a value of 100 gives a
            // balance of 100.
            m_LanRecord.SaldoDoc = m_LanRecord.ValLct;
            m_LanRecord = m_DocLan.Insert();

            if (m_LanRecord == null)
            {
                MsgBox.Err(m_DocLan.ErrMsg);
                Commit = false;
                return false;
            }
            Commit = true;
            return true;
        }

        /// <summary>
        /// Requires a chosen third party and, when inserting, a document number not already used
        /// for this type. It then copies the date items into the record as yyyyMMdd longs; an empty
        /// item leaves the record's date unchanged.
        /// </summary>
        bool IsCamposOK(bool update)
        {
            if (m_LanRecord.AI_Terc == 0)
            {
                TI_PDA.Msg.MsgBox.Info(string.Format("Seleccione um {0}.", m_isCli ? "Cliente" : "Fornecedor"));
                return false;
            }
            if (!update && m_DocLan.ExistNrDoc(m_TpDocPoc, m_LanRecord.NrDoc))
            {
                TI_PDA.Msg.MsgBox.Info("Já existe um documento com este número.");
                return false;
            }

            if (!string.IsNullOrEmpty(m_idvHDtLct.Text))
                m_LanRecord.DtLct = Convert.ToInt64(((DateTime)m_idvHDtLct.Value).ToString("yyyyMMdd"));

            if (!string.IsNullOrEmpty(m_idvHDtLimite.Text))
                m_LanRecord.DtLimite = Convert.ToInt64(((DateTime)m_idvHDtLimite.Value).ToString("yyyyMMdd"));

            return true;
        }

        /// <summary>
        /// Every tab change rebuilds the toolbar and field states for the new tab.
        /// </summary>
        void m_tbP_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadView();
        }

        /// <summary>
        /// Gives focus to the base form's m_advL control when it exists.
        /// </summary>
        void SetAdvLFocus()
        {
            if (m_advL != null)
                m_advL.Focus();
        }

        /// <summary>
        /// Slot names match the data members of the designer's grid columns, and LoaGridDoc's
        /// Mapping uses the same strings.
        /// </summary>
        public string[] ColMapping()
        {
            string[] arrMap = new string[SG_MAXCOLUMN];
            arrMap[(int)EColIndex.AI_Lan] = "AI_Lct";
            arrMap[(int)EColIndex.TpDocPoc] = "TpDocPoc";
            arrMap[(int)EColIndex.NrDoc] = "NrDoc";
            arrMap[(int)EColIndex.DtLan] = "DtLct";
            arrMap[(int)EColIndex.DtLim] = "DtLimite";
            arrMap[(int)EColIndex.ValLct] = "ValLct";
            arrMap[(int)EColIndex.SaldoLct] = "SaldoDoc";
            arrMap[(int)EColIndex.DocSaldado] = "DocSaldado";
            arrMap[(int)EColIndex.Ref] = "Ref";
            arrMap[(int)EColIndex.Obs] = "Obs";
            arrMap[(int)EColIndex.AI_Reg] = "AI_Reg";
            arrMap[(int)EColIndex.AI_Terc] = "AI_Terc";
            return arrMap;
        }

        /// <summary>
        /// Passed to m_sg.SetColType in InitComponent, one type per EColIndex slot.
        /// </summary>
        public Type[] ColType()
        {
            Type[] arrMap = new Type[SG_MAXCOLUMN];
            arrMap[(int)EColIndex.AI_Lan] = typeof(long);
            arrMap[(int)EColIndex.TpDocPoc] = typeof(string);
            arrMap[(int)EColIndex.NrDoc] = typeof(long);
            arrMap[(int)EColIndex.DtLan] = typeof(long);
            arrMap[(int)EColIndex.DtLim] = typeof(long);
            arrMap[(int)EColIndex.ValLct] = typeof(decimal);
            arrMap[(int)EColIndex.SaldoLct] = typeof(decimal);
            arrMap[(int)EColIndex.DocSaldado] = typeof(short);
            arrMap[(int)EColIndex.Ref] = typeof(string);
            arrMap[(int)EColIndex.Obs] = typeof(string);
            arrMap[(int)EColIndex.AI_Reg] = typeof(long);
            arrMap[(int)EColIndex.AI_Terc] = typeof(long);
            return arrMap;
        }
 
        /// <summary>
        /// Releases the form's data every time it closes, whatever the mode.
        /// </summary>
        private void Form_DocLan_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Quit();
        }

        /// <summary>
        /// The header is unbound before DocCtaLan is disposed, so the control no longer reads the
        /// record afterwards; then the third-party result set is closed.
        /// </summary>
        private void Quit()
        {
            if (m_dvHdr != null && !m_dvHdr.IsDisposed)
                m_dvHdr.DataSource = null;
            if (m_DocLan != null && !m_DocLan.IsDisposed)
            {
                m_DocLan.Dispose();
                m_LanRecord = null;
            }

            if (m_rsTerc != null)
            {
                m_rsTerc.Close();
                m_rsTerc = null;
            }
        }

        // Aqui: Carregar o novo terceiro
        void HTercLinkClick(object sender, ItemEventArgs e)
        {
            // Stays 0 unless the picker or the TBL_Terc lookup below finds a number.
            long NrTerc = 0;
            // The picker opens only while the link is enabled. When it is disabled, as with a
            // preset third party or in Edit and View, m_AI_Terc is used as it stands.
            if (m_idvHTerc.Enabled)
            {
                using (Form_Terceiros form = new Form_Terceiros(QUAVADEX.Forms.Form_Base.Ctx.Pick))
                {
                    // The picker is limited to suppliers or to clients, depending on the document
                    // type.
                    if (TI_PDA.BD.TBL.DocumPoc.IsFor((uint)m_TpDocPoc))
                        form.ShowForOnly = true;
                    else if (TI_PDA.BD.TBL.DocumPoc.IsCli((uint)m_TpDocPoc))
                        form.ShowCliOnly = true;

                    // Cancel keeps the previous m_AI_Terc; when that is 0 the method does nothing
                    // more.
                    DialogResult res = form.ShowDialog();
                    if (res == DialogResult.OK)
                    {
                        m_AI_Terc = form.Cli.AiCli;
                        NrTerc = m_isCli ? form.Cli.NrCli : form.Cli.NrFor;
                    }
                }
            }

            // Caso na pesquisa de clientes se tenha premido ok
            if (m_AI_Terc != 0)
            {
                // The number is read again from TBL_Terc by internal key and replaces the picker's
                // number when the row exists.
                using (DocTerc dc = new DocTerc(m_db))
                {
                    object[] v = { m_AI_Terc };
                    dc.Load(DocBase.TIndex.TBLTerc_PK_AI_Terc, v, v);
                    TBLTerc.Record TercRecord = dc.First();
                    if (TercRecord != null)
                        NrTerc = m_isCli ? TercRecord.NrCli : TercRecord.NrFor;
                }

                // avoid out of context execution
                Trace.Assert((m_LanRecord != null), "Form_DocCCLan.HTercLinkClick: O record não pode ser nulo.");
                m_idvHTerc.Value = NrTerc;
                m_LanRecord.AI_Terc = m_AI_Terc;
                if (m_LanRecord.AI_Terc != 0)
                    BindDataTerc(m_LanRecord.AI_Terc);

                // In New mode, choosing a third party inserts the entry at once and switches to
                // Edit. A failed insert shows an error and closes the form.
                switch (m_ctx)
                {
                    case Ctx.New:
                        if (!InsertLan())
                        {
                            MsgBox.Err("Erro ao criar o lançamento.");
                            Close();
                            return;
                        }
                        m_ctx = Ctx.Edit;
                        BindDataLan();
                        LoadView();
                        break;
                }
                
                // Runs in every mode once a third party is set, so the grid matches the entry's
                // current third party.
                LoadDocsRelacionados();
            }
        }
        #region x_form_data_event_handlers

        /// <summary>
        /// Refuses an entry date later than the due date; comparing .Date lets both fall on the
        /// same day whatever the time. A cancelled validation leaves the record unchanged.
        /// </summary>
        void m_idvHDtLct_Validating(object sender, ValidatingEventArgs e)
        {
            DateTime d = (DateTime)e.NewValue;

            if (d.Date > ((DateTime)m_idvHDtLimite.Value).Date)
            {
                e.Cancel = true;
                return;
            }
            m_LanRecord.DtLct = Convert.ToInt64(((DateTime)e.NewValue).ToString("yyyyMMdd"));
        }

        /// <summary>
        /// Mirrors the check above: the due date may not fall before the entry date, and only an
        /// accepted value is written to the record as yyyyMMdd.
        /// </summary>
        void m_idvHDtLimite_Validating(object sender, ValidatingEventArgs e)
        {
            DateTime d = (DateTime)e.NewValue;
            if (d.Date < ((DateTime)m_idvHDtLct.Value).Date)
            {
                e.Cancel = true;
                return;
            }
            m_LanRecord.DtLimite = Convert.ToInt64(((DateTime)e.NewValue).ToString("yyyyMMdd"));
        }
        #endregion
    }
}
