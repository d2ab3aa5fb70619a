/*
 * Lists current-account entries from the local SQL Server CE database in a Resco AdvancedList.
 * Each TBL_CtaLan row is joined to TBL_Terc to show a third-party number, and rows are filtered by
 * document type, by third party, or by both. The constructor reads whether the type uses automatic
 * movements, builds the designer layout, applies context-specific setup in InitComponent, then
 * builds the query and loads rows through BindDataHdr. The context passed in (New, Edit, View,
 * Pick) picks the expanded-row template and which bottom-bar actions respond. Row buttons and
 * bottom-bar items call insert, edit, delete, print and send routines, each opening its own
 * connection and reloading the list after a change; in Pick context the form instead returns the
 * chosen entry id through AiDocSelected with DialogResult OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using Resco.Controls.AdvancedList;
using Resco.Controls.OutlookControls;
using Alignment = Resco.Controls.AdvancedList.Alignment;
using GradientColor = Resco.Controls.AdvancedList.GradientColor;
using FillDirection = Resco.Controls.AdvancedList.FillDirection;

using TI_PDA.BD;
using TI_PDA.BD.TBL;
using QUAVADEX.Forms;
using TI_PDA.Msg;
using TI_PDA.Util;

using LocalPrintIF;

namespace DraneTia.Forms
{
    public class Form_DocCC_List : Form_Base
    {
        /// <summary>
        /// Document type filter, where 0 means the queries apply no type condition. Printing,
        /// sending, inserting and the automatic-movement check also use this value rather than the
        /// type of the selected row.
        /// </summary>
        private long m_TpDocPoc = 0;
        public long TpDoc { get { return m_TpDocPoc; } }
        /// <summary>
        /// Set only by the pick button in the SelectedPick template, just before the dialog result
        /// is set to OK.
        /// </summary>
        public long AiDocSelected { get; set; }

        /// <summary>
        /// Third-party id filter, where 0 means the query applies no third-party condition.
        /// </summary>
        private long m_AI_Terc = 0;

        /// <summary>
        /// Computed once in the constructor. RowSelect uses it to hide Delete and relabel Edit, so
        /// a change to the type's configuration while the form is open is not reflected there.
        /// </summary>
        private bool m_IsMovAuto = false;

        /// <summary>
        /// Decides the selected-row template in InitComponent and which bottom-bar items act in
        /// m_tBarWinMenuBottom_ItemEntered.
        /// </summary>
        private Ctx m_ctx = Ctx.None;

        private enum ListBy
        {
            None = -1,
            TpDocPoc = 0,
            Terc = 1
        }

        /// <summary>
        /// Values are positions in m_advList.Templates, which InitializeComponent fills in the
        /// order RowTemplate, SelectedRowTemplate, PrintRowTemplate, SelectedPick. Buttons
        /// therefore points at PrintRowTemplate, the only template holding the
        /// Edit/Send/Print/Delete cells, and reordering the Templates.Add calls breaks this
        /// mapping.
        /// </summary>
        private enum TemplateIndex
        {
            None = -1,
            Normal = 0,
            Selected = 1,
            Buttons = 2,
            SelectPick = 3
        }

        /// <summary>
        /// Construtor para seleccao de doc de rececepcoes
        /// </summary>
        /// <param name="ctx">contexto</param>
        /// <param name="aiTerc">aiTerc</param>
        /// <param name="title">titulo</param>
        public Form_DocCC_List(Ctx ctx, long aiTerc, string title)
            :this(ctx, aiTerc, 0, title, false)
        {
        }

        /// <summary>
        /// Construtor para ctx=pick
        /// </summary>
        /// <param name="ctx">contexto</param>
        /// <param name="tpdocpoc">tipo doc</param>
        /// <param name="nrdoc">nr do documento</param>
        /// <param name="title">titulo</param>
        public Form_DocCC_List(Ctx ctx, long tpdocpoc, long nrdoc, string title)
            : this(ctx, 0, tpdocpoc, title, false)
        {
        }

        /// <summary>
        /// Construtor geral
        /// </summary>
        /// <param name="ctx">contexto</param>
        /// <param name="aiTerc">aiterc</param>
        /// <param name="tpdocpoc">tpdoc</param>
        /// <param name="title">titulo</param>
        /// <param name="b">dummy</param>
        public Form_DocCC_List(Ctx ctx, long aiTerc, long tpdocpoc, string title, bool b)
            : base(string.IsNullOrEmpty(title) ? "" : title)
        {
            // Set back to the default cursor at the end of the constructor.
            Cursor.Current = Cursors.WaitCursor;

            m_ctx = ctx;
            m_TpDocPoc = tpdocpoc;
            m_AI_Terc = aiTerc;

            // This short-lived connection only reads the automatic-movement flag and is disposed
            // before the list binds, because the list uses its own connection.
            using (BD_Base db = new BD_Base(PDARegistry.DBPathFull))
            {
                db.OpenConnection();
                m_IsMovAuto = IsMovAutomatica(db);
            }

            // Order matters here. InitComponent reconfigures cells and templates that
            // InitializeComponent creates, and it assigns m_advL, which the command setup below
            // depends on.
            InitializeComponent();

            InitComponent();

            string qr = null;

            // When both filters are set, NrCli is always used as NrTerc. The query keeps rows
            // whose DocEnviado differs from the SAVED reply state and lists the newest NrDoc
            // first.
            if (m_TpDocPoc != 0 && m_AI_Terc != 0)
            {
                // lista apenas os nao saldados filtrando pelo tipo de doc e pelo fornecedor
                qr = String.Format("SELECT CC.*,T.{2} AS NrTerc FROM {0} CC JOIN {1} T ON CC.{3}=T.{4} AND CC.{5}={6} AND CC.{3}={11} AND CC.{8}<>{10} ORDER BY CC.{7} DESC;", "TBL_CtaLan", "TBL_Terc", "NrCli", "AI_Terc", "AI_Terc", "TpDocPoc", m_TpDocPoc, "NrDoc", "DocEnviado", "DocSaldado", (short)BaseDocs.Est_All_Reply.SAVED, aiTerc);
            }
            else if (m_TpDocPoc != 0)
            {
                // lista apenas os nao saldados filtrando pelo tipo de doc
                char categoria = DocTpDocPoc.GetCategoria ((uint)m_TpDocPoc);

                // Categories A and B take the third-party number from NrCli, and any other
                // category uses NrFor. For example, a type whose category is 'C' shows NrFor
                // values in the NrTerc column.
                bool isCli = categoria == 'A' || categoria == 'B';

                qr = String.Format("SELECT CC.*,T.{2} AS NrTerc FROM {0} CC JOIN {1} T ON CC.{3}=T.{4} AND CC.{5}={6} AND CC.{8}<>{10} ORDER BY CC.{7} DESC;",
                    "TBL_CtaLan", "TBL_Terc", isCli ? "NrCli" : "NrFor", "AI_Terc", "AI_Terc", "TpDocPoc", m_TpDocPoc, "NrDoc", "DocEnviado", "DocSaldado", (short)BaseDocs.Est_All_Reply.SAVED);
            }
            else if (m_AI_Terc != 0)
            {
                // With only a third party set, the query keeps rows that are either not in the
                // SAVED sent state or have DocSaldado 0. These rows are ordered by the third
                // party's NrCli rather than by document number.
                qr = String.Format("SELECT CC.*,T.{2} AS NrTerc FROM {0} CC JOIN {1} T ON CC.{3}={5} AND CC.{3}=T.{4} AND (CC.{6}<>{8} OR CC.{7}=0) ORDER BY T.{2};", "TBL_CtaLan", "TBL_Terc", "NrCli", "AI_Terc", "AI_Terc", m_AI_Terc, "DocEnviado", "DocSaldado", (short)BaseDocs.Est_All_Reply.SAVED);
            }

            // The list's DbConnector gets its own connection built from the same database path,
            // and the query runs when BindDataHdr calls Reload.
            m_advL.DbConnector.Command = new System.Data.SqlServerCe.SqlCeCommand(qr, new System.Data.SqlServerCe.SqlCeConnection(new TI_PDA.BD.ConnStr(PDARegistry.DBPathFull).ConnString));
            // Passing -1 loads the rows without making any row active.
            BindDataHdr(-1);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Inicializa parte grafica
        /// </summary>
        private void InitComponent()
        {
            SetChildIndex(new Control[] { m_tBarWinMenuTop, m_tBarWinMenuBottom, m_PnKB, m_advList });

            // Builds a number format from the company's decimal count. For example, DecVal 2 gives
            // ":{0:#,0.00}", so 1234.5 displays as ":1,234.50" with marks from the current
            // culture. These five cells lose the designer's fixed ":{0:0.00}", while the
            // SelectedPick cells keep it.
            string sdec_dec = new string('0', Program.Config.Company.DecVal);
            m_iSaldoDocN.FormatString = ":{0:#,0." + sdec_dec + "}";
            m_iSaldoDocS.FormatString = ":{0:#,0." + sdec_dec + "}";
            m_iSaldoDocP.FormatString = ":{0:#,0." + sdec_dec + "}";
            m_iValLctS.FormatString = ":{0:#,0." + sdec_dec + "}";
            m_iValLctP.FormatString = ":{0:#,0." + sdec_dec + "}";

            m_advL = m_advList;

            // Overrides the designer's scrollbar width of 5 and its hidden scrollbar.
            m_advL.ScrollbarWidth = 10;
            m_advL.ShowScrollbar = true;

            // Replaces the designer's TemplateIndex of 3, so unselected rows use the compact
            // 60-pixel RowTemplate.
            m_advL.TemplateIndex = (int)TemplateIndex.Normal;
            //NOTA:turn true do dbconnector activa o pre-render, nao e possivel fechar o form ate ele acabar!
            m_advL.DelayLoad = false;
            // Pick uses the template with the pick button, and Edit and New use the button-bar
            // template. View and any other context use the plain expanded template without
            // buttons.
            if (m_ctx == Ctx.Pick)
            {
                m_advL.SelectedTemplateIndex = (int)TemplateIndex.SelectPick;
            }
            else
            {
                m_advL.SelectedTemplateIndex = m_ctx == Ctx.Edit || m_ctx == Ctx.New ? (int)TemplateIndex.Buttons : (int)TemplateIndex.Selected;
            }

            // Each listed context shows the keyboard item disabled and without images, while the
            // default branch hides it instead.
            switch (m_ctx)
            {
                case Ctx.New: m_iKB.Visible = true; m_iKB.Enabled = false; m_iKB.ImageDefault = null; m_iKB.ImagePressed = null;
                    SetLeftBottomItem("m_newLan", "Criar Doc.");
                    SetRightBottomItem("m_SendAll", "Exportar Todos");
                    break;
                case Ctx.Edit: m_iKB.Visible = true; m_iKB.Enabled = false; m_iKB.ImageDefault = null; m_iKB.ImagePressed = null;
                    SetLeftBottomItem("m_newLan", "Criar Doc.");
                    SetRightBottomItem("m_SendAll", "Exportar Todos");
                    break;
                case Ctx.View: m_iKB.Visible = true; m_iKB.Enabled = false; m_iKB.ImageDefault = null; m_iKB.ImagePressed = null;
                    HideTBarWinMenuBottomLeftIcon();
                    SetRightBottomItem("m_SendAll", "Exportar Todos");
                    break;
                case Ctx.Pick: m_iKB.Visible = true; m_iKB.Enabled = false; m_iKB.ImageDefault = null; m_iKB.ImagePressed = null;
                    // In Pick context both bottom items are blanked and hidden, so row selection
                    // is the only action left.
                    m_iLeft.Text = string.Empty; m_iLeft.Enabled = false; m_iLeft.Visible = false;
                    m_iRight.Text = string.Empty; m_iRight.Enabled = false; m_iRight.Visible = false;
                    break;
                default: this.HideTBarWinMenuBottomKBIcon(); this.HideTBarWinMenuBottomLeftIcon(); break;
            }

            m_advL = m_advList;

            //contexto
            m_advL.RowSelect += new RowEventHandler(m_advL_RowSelect);
        }

        /// <summary>
        /// ligar dados ao form
        /// </summary>
        /// <param name="activeindex">index do row activo</param>
        public Mapping BindDataHdr(int activeindex)
        {
            // Re-executes the bound command to refresh DataRows.
            Mapping m = m_advL.Reload();

            // The requested index is applied only when rows exist; an empty result forces -1.
            // Callers pass -1 after delete or send, 0 after insert, and the previous active index
            // after edit.
            m_advL.ActiveRowIndex = m_advL.DataRows.Count > 0 ? activeindex : -1;

            return m;
        }

        #region events
        /// <summary>
        /// envent closing do form - limpa rows ao fechar o form
        /// </summary>
        /// <param name="sender">objecto origem</param>
        /// <param name="e">NA</param>
        private void Form_DocFch_Closing(object sender, CancelEventArgs e)
        {
            // After closing, m_advL is null. Any handler that could run later must check it before
            // use.
            if (m_advL != null && !m_advL.IsDisposed)
            {
                m_advL.DataRows.Clear();
                m_advL.Dispose();
                m_advL=null;
            }
        }
        #endregion Events

        #region TABBARS activations
        /// <summary>
        /// Tbar bootom tem um evento de selected handler para cada opcao
        /// escutar de cada uma e redirecciona para os metodos correctos
        /// - oculta ou mostra conteudo do form
        /// - tratar o restante conteudo
        /// - redireccionar eventos para tratar os items da barra
        /// !!obrigatorio fazer override(only Action with Default false;call base only if m_tBar_***_Click)do evento ItemEntered do padre!!
        /// </summary>
        /// <param name="sender">objecto origem</param>
        /// <param name="e">NA</param>
        override protected void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // A negative index means no item is selected. The cast below assumes bar positions
            // follow TBarBottom order.
            if (this.m_tBarWinMenuBottom.SelectedIndex < 0) return;

            TBarBottom selectedType = (TBarBottom)this.m_tBarWinMenuBottom.SelectedIndex;

            switch (selectedType)
            {
                // Left items act when m_ctx is Edit or New; right items act in Edit, New or View.
                // In other contexts the selection does nothing here. Other items go to the base handler.
                case TBarBottom.iLeft:
                    switch (this.m_ctx) { case Ctx.Edit: case Ctx.New: InsertLan(); break; } break;

                case TBarBottom.iRight:
                    switch (this.m_ctx) { case Ctx.Edit: case Ctx.New: case Ctx.View: SendAllFacturas(); break; } break;

                default:
                    //executa accoes do padre
                    //(handlers delegados directamente)
                    base.m_tBarWinMenuBottom_ItemEntered(sender, e);
                    break;
            }
        }

        /// <summary>
        /// inserir novo lancamento
        /// </summary>
        private void InsertLan()
        {
            // Stays false if the dialog does not report a commit, and is then passed to
            // EndTransaction to settle the transaction begun below.
            bool commit = false;

            using (BD_Base db = new BD_Base(PDARegistry.DBPathFull))
            {
                db.OpenConnection();

                //verificar se e mov aut, se for nao permite novo doc
                if (IsMovAutomatica(db))
                {
                    // The check runs on a fresh connection before any transaction is begun, so
                    // returning here leaves nothing to end.
                    MsgBox.Info("Não é possível inserir novos lançamentos.");
                    return;
                }

                // The transaction spans the whole dialog. Form_DocCCLan does its work on this db,
                // and EndTransaction receives the dialog's Commit flag.
                db.BeginTransaction();

                using (Form_DocCCLan f = new Form_DocCCLan(m_TpDocPoc, db, m_iTitle.Text, m_AI_Terc))
                {
                    f.ShowDialog();
                    commit = f.Commit;
                }
                db.EndTransaction(commit);
            }

            if (commit)
            {
                // Reloads and activates the first row only when the dialog reported a commit.
                BindDataHdr(0);
            }
        }

        /// <summary>
        /// verifica se o tipo de documento esta configurado como movimentos automaticos
        /// </summary>
        /// <param name="db">conexao</param>
        /// <returns>yes or no</returns>
        private bool IsMovAutomatica(BD_Base db)
        {
            //verificar se e mov aut, se for nao permite novo doc
            using (DocTpDocPoc tpDocPoc = new DocTpDocPoc(db))
            {
                // The same one-element key is passed as both lower and upper bound, which
                // restricts the load to the exact TpDocPoc.
                object[] ids = new object[1] { m_TpDocPoc };

                tpDocPoc.Load(DocBase.TIndex.TBLTpDocPoc_PK_TpDocPoc, ids, ids);

                TBLTpDocPoc.Record t = tpDocPoc.First();

                if (t == null)
                {
                    // With no matching type record the type is treated as not automatic, so
                    // InsertLan proceeds and RowSelect keeps Delete visible.
                    return false;
                }

                return tpDocPoc.IsMovAutomatica();

            }
        }

        /// <summary>
        /// apagar lancamento
        /// </summary>
        /// <param name="aidoc">idlan</param>
        private void DeleteLan(long aidoc)
        {
            // The critical confirmation comes first, and no connection is opened if the user
            // declines.
            if (!MsgBox.YesAnswer_Critical("Apagar o documento?"))
                return;

            using (BD_Base db = new BD_Base(PDARegistry.DBPathFull))
            {
                db.OpenConnection();

                using (DocCtaLan dcl = new DocCtaLan(db, DocCtaLan.Contex.User))
                {
                    object[] ids = new object[1] { aidoc };

                    dcl.Load(DocBase.TIndex.TBLCtaLan_PK_AI_CtLan, ids, ids);

                    TBLCtaLan.Record r = dcl.First();

                    if (r == null)
                    {
                        MsgBox.Err("Erro desconhecido.Documento inexistente!");
                        return;
                    }

                    // The guards run in order: missing record, existing relationship, then an
                    // automatic-movement type with an associated document. Any of them stops
                    // before Delete, and the type checked here is the entry's own record, not
                    // m_TpDocPoc.
                    if (dcl.TemRelacionamento())
                    {
                        MsgBox.Info("O lançamento já tem relacionamento, não pode ser apagado.");
                        return;
                    }

                    if (dcl.TpDocPocRecord.MovAutomatica() && dcl.TemDocumentoAssociado())
                    {
                        MsgBox.Info("O lançamento já tem documento associado, não pode ser apagado.");
                        return;
                    }

                    // No explicit transaction is opened here. Delete runs in ByUser mode, and on
                    // failure its ErrMsg is shown and the list is left as it was.
                    if (!dcl.Delete(DocBase.DeleteMode.ByUser))
                    {
                        MsgBox.Info(dcl.ErrMsg);
                        return;
                    }

                    // Reloads with no active row, since the deleted row's index no longer applies.
                    BindDataHdr(-1);
                }

            }
        }

        /// <summary>
        /// editar lancamento
        /// </summary>
        /// <param name="aidoc">idlan</param>
        private void EditLan(long aidoc)
        {
            bool commit = false;

            using (BD_Base db = new BD_Base(PDARegistry.DBPathFull))
            {
                // é feita igual porque se aidoc for alterado não apanha se a db estiver fechada
                db.OpenConnection();
                // The transaction is begun before loading so the load and the edit dialog share
                // it. Its outcome is decided by the dialog's Commit flag.
                db.BeginTransaction();

                using (DocCtaLan dcl = new DocCtaLan(db, DocCtaLan.Contex.User))
                {
                    object[] ids = new object[1] { aidoc };

                    dcl.Load(DocBase.TIndex.TBLCtaLan_PK_AI_CtLan, ids, ids);

                    TBLCtaLan.Record r = dcl.First();

                    if (r == null)
                    {
                        MsgBox.Err("Erro desconhecido.Documento inexistente!");
                        return;
                    }

                    // This constructor takes the already loaded DocCtaLan, unlike InsertLan, which
                    // passes the type and third-party ids.
                    using (var f = new Form_DocCCLan(dcl, db, m_iTitle.Text))
                    {
                        f.ShowDialog();

                        commit = f.Commit;
                    }
                }

                db.EndTransaction(commit);
            }

            if (commit)
            {
                // Keeps the same index active after reload. If the list order changed, that index
                // may now point at a different entry.
                BindDataHdr(m_advL.ActiveRowIndex);
            }
        }

        /// <summary>
        /// detect key down
        /// </summary>
        /// <param name="sender">objecto origem</param>
        /// <param name="e">NA</param>
        private void m_advList_KDown(object sender, KeyEventArgs e)
        {
            // Forwards to m_advL_KeyDown, so key handling is shared with that handler.
            m_advL_KeyDown(sender, e);
        }

        /// <summary>
        /// validar a fechar form
        /// </summary>
        /// <param name="sender">objecto origem</param>
        /// <param name="e">NA</param>
        private void m_advList_ValidateData(object sender, ValidateDataArgs e)
        {
            // The output pattern yyyy-MM-dd has no culture-dependent separator, so the displayed
            // text does not vary with this culture.
            System.IFormatProvider dtV = new System.Globalization.CultureInfo("pt-PT");

            // Column positions are fixed: 2 and 3 hold dates stored as yyyyMMdd numbers, 4 the
            // numeric document code and 5 the type. The handler rewrites 2, 3 and 4 into display
            // strings in place, and column 4 must parse as a UInt32 or Convert throws.
            string tpdoc = e.DataRow[4].ToString();
            long tpdocpoc = System.Convert.ToInt64(e.DataRow[5]);

            // Replaces the raw code with the text DocTpDocPoc.Code builds from the code and the
            // type.
            e.DataRow[4] = DocTpDocPoc.Code(System.Convert.ToUInt32(tpdoc), (int)tpdocpoc);

            // The unboxing cast needs the column to hold a boxed long; any other numeric type
            // throws InvalidCastException.
            long data = (long)e.DataRow[2];

            // A value of 0 means no date and is shown as an empty string.
            if (data == 0)
            {
                e.DataRow[2] = "";
            }
            else
            {
                // Zero-pads to eight digits before ParseExact with yyyyMMdd, so a value that is
                // not a valid calendar date throws FormatException. The tpdoc variable is reused
                // here as scratch text.
                tpdoc = data.ToString("00000000");
                e.DataRow[2] = System.DateTime.ParseExact(tpdoc, "yyyyMMdd", dtV).ToString("yyyy-MM-dd");
            }

            // Applies the same conversion to column 3.
            data = (long)e.DataRow[3];

            if (data == 0)
            {
                e.DataRow[3] = "";
            }
            else
            {
                tpdoc = data.ToString("00000000");
                e.DataRow[3] = System.DateTime.ParseExact(tpdoc, "yyyyMMdd", dtV).ToString("yyyy-MM-dd");
            }
        }

        /// <summary>
        /// Prints the selected entry using the print form configured for m_TpDocPoc.
        /// </summary>
        void PrintCC_Click()
        {
            if (!MsgBox.YesAnswer("Imprimir o documento?"))
                return;

            // Takes the id from the list's SelectedRow, so it relies on the row whose Print button
            // was tapped being the selected one.
            long ai_DocCtLan = (long)this.m_advL.SelectedRow[(int)DocCtaLan.ICol.AI_DocCtLan];

            using (var db = new BD_Base(PDARegistry.DBPathFull))
            {
                db.OpenConnection();

                #region escolher formato de impressao
                string ficheiro = String.Empty;

                using (var tpDocPoc = new DocTpDocPoc(db))
                {
                    object[] ids = new object[1] { this.m_TpDocPoc };

                    tpDocPoc.Load(DocBase.TIndex.TBLTpDocPoc_PK_TpDocPoc, ids, ids);

                    TBLTpDocPoc.Record r = tpDocPoc.First();

                    if (r == null)
                    {
                        MsgBox.Err("Tipo de documento inexistente.");
                        return;
                    }

                    //obter formulario e imagem
                    ficheiro = r.Formulario;
                }

                // The type's Formulario value names a .DEF layout in the form definition
                // directory. For example, Formulario "X" becomes "X.DEF" under that directory.
                string form_def = PDAConst.GetFormDefDirectory() + "\\" + ficheiro + ".DEF";
                string logo_dir = PDAConst.GetFormImageDirectory();
                #endregion escolher formato de impressao

                //imprimir
                Print p = new Print(db, this.Handle, PDARegistry.GetPrinterType(), true, form_def, logo_dir);

                // PrintCC returns 0 on success, and any other value shows the printer object's
                // LastError.
                if (p.PrintCC(ai_DocCtLan) == 0)
                {
                    MsgBox.Info("Impressão efectuada com sucesso.");
                }
                else
                {
                    MsgBox.Err(p.LastError);
                }
            }
        }

        /// <summary>
        /// trata de eventos de butoes das rows
        /// </summary>
        /// <param name="sender">objecto origem</param>
        /// <param name="e">NA</param>
        private void m_advList_ButtonClick(object sender, CellEventArgs e)
        {
            // A negative row index means the click was not on a data row.
            if (e.RowIndex < 0) return;

            // Both ids are read from SelectedRow by DocCtaLan column index before the cell name is
            // checked, so every button depends on a selected row.
            long ai_DocCtLan = (long)m_advL.SelectedRow[(int)DocCtaLan.ICol.AI_DocCtLan];
            long c7_NrDoc = (long)m_advL.SelectedRow[(int)DocCtaLan.ICol.NrDoc];

            switch (e.Cell.Name)
            {
                case "Cell_btn_Edit": EditLan(ai_DocCtLan); break;
                // Sends using the form's type filter together with the row's NrDoc.
                case "Cell_btn_Send": SendDoc(m_TpDocPoc, c7_NrDoc); break;
                case "Cell_btn_Print": PrintCC_Click(); break;
                case "Cell_btn_Delete": DeleteLan(ai_DocCtLan); break;
                // Setting DialogResult on a modal form closes it, and the caller then reads
                // AiDocSelected.
                case "m_btn_Pick": this.AiDocSelected = ai_DocCtLan; this.DialogResult = DialogResult.OK; break;
            }
        }

        /// <summary>
        /// evento handler do row select
        /// </summary>
        /// <param name="sender">objecto origem</param>
        /// <param name="e">NA</param>
        private void m_advL_RowSelect(object sender, RowEventArgs e)
        {
            // Only the Buttons template (Edit and New contexts) has these cells. The changes are
            // made on the shared template object, so they affect every row drawn with it, not just
            // the selected one.
            if (m_advL.SelectedTemplateIndex == (int)TemplateIndex.Buttons)
            {
                if (m_IsMovAuto == true)
                {
                    // Automatic-movement types hide Delete and relabel Edit as "Consultar"; the
                    // cell name is unchanged, so EditLan still opens the same dialog.
                    m_advL.Templates[m_advL.SelectedTemplateIndex].CellTemplates["Cell_btn_Delete"].Visible = false;
                    ((ButtonCell)m_advL.Templates[m_advL.SelectedTemplateIndex].CellTemplates["Cell_btn_Edit"]).Text = "Consultar";
                }
                else
                {
                    m_advL.Templates[m_advL.SelectedTemplateIndex].CellTemplates["Cell_btn_Delete"].Visible = true;
                    ((ButtonCell)m_advL.Templates[m_advL.SelectedTemplateIndex].CellTemplates["Cell_btn_Edit"]).Text = "Editar";
                }
            }
        }

        /// <summary>
        /// enviar doc seleccionado
        /// </summary>
        /// <param name="tpdoc">tipo doc</param>
        /// <param name="nrdoc">nrdoc</param>
        private void SendDoc(long tpdoc, long nrdoc)
        {
            // Two confirmations are asked, and the second warns that the document is removed after
            // sending.
            if (!MsgBox.YesAnswer("Enviar o documento seleccionado?"))
                return;

            if (!MsgBox.YesAnswer_Critical("O documento será eliminado depois do envio.Continuar?"))
                return;

            using (BD_Base db = new BD_Base(PDARegistry.DBPathFull))
            {
                db.OpenConnection();

                using (DocCtaLan d = new DocCtaLan(db, DocCtaLan.Contex.Auto))
                {
                    // Loads by the type and number index, then scans the loaded rows and stops at
                    // the first one whose DocEnviado is not SAVED.
                    object[] ids = new object[2] { tpdoc, nrdoc };

                    d.Load(DocBase.TIndex.TBLCtaLan_IX_TpDocPocNrDoc, ids, ids);

                    TBLCtaLan.Record r = null;

                    r = d.First();

                    while (r != null)
                    {
                        if (r.TpDocPoc == tpdoc && r.NrDoc == nrdoc && r.DocEnviado != (int)BaseDocs.Est_All_Reply.SAVED) break;
                        r = d.Next();
                    }

                    if (r == null)
                    {
                        MsgBox.Info("Erro, o documento não foi encontrado.");
                        return;
                    }

                    //e o primeiro do tipo?
                    if (!d.IsFirstFromThisTypeDoc())
                    {
                        // Only a document that IsFirstFromThisTypeDoc accepts for its type may be
                        // sent, so sending follows document order.
                        MsgBox.Info("Os documentos só podem ser enviados de forma sequencial.");
                        return;
                    }
                }
            }

            //executar envio
            Form_Sync f2 = new Form_Sync(true, this);

            try
            {
                // Passing the same number as both bounds sends just this document. The false
                // argument differs from the true that SendAllFacturas passes below.
                int res = f2.SendAllFacturas(tpdoc, false, nrdoc, nrdoc);

                if (res == 0)
                {
                    // The list reloads and the message appears only on result 0; any other result
                    // leaves the list unchanged.
                    BindDataHdr(-1);
                    MsgBox.Info("Documento enviado");
                }
            }
            finally
            {
                // Quit runs even if sending throws.
                f2.Quit();
            }

        }

        /// <summary>
        /// enviar todos os docs
        /// </summary>
        private void SendAllFacturas()
        {
            //selecao de registos por tipo de documento
            if (m_advL.DataRows.Count < 1) return;

            // Returns silently when the list is empty.
            if (!MsgBox.YesAnswer("Enviar todos os documentos?"))
                return;

            if (!MsgBox.YesAnswer_Critical("Os documentos serão eliminados depois do envio.Continuar?"))
                return;

            Form_Sync fSync = new Form_Sync(true, this);

            try
            {
                // The flag is raised only around this export, and Quit in the finally block runs
                // whatever happens.
                fSync.FlagAutoExport = true;

                // The range 0 to long.MaxValue covers every document number of m_TpDocPoc.
                fSync.SendAllFacturas(m_TpDocPoc, true, 0, long.MaxValue);

                BindDataHdr(-1);

                // A non-empty AutoSyncMsg is shown in a text box; otherwise a short completion
                // message appears.
                if (fSync.AutoSyncMsg != null && fSync.AutoSyncMsg.Length > 0)
                {
                    pt.belsavia.mobile.lib.MBox.MsgBox.ShowText(this, "Exportação de Recibos", fSync.AutoSyncMsg.ToString());
                }
                else
                {
                    MsgBox.Info("Concluído.");
                }

                fSync.FlagAutoExport = false;
            }
            finally
            {
                fSync.Quit();
            }
        }

        #endregion TABBARS activations

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer component container, disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        /// <summary>
        /// The only control on the form. InitComponent aliases it as m_advL, and every list
        /// operation goes through that alias.
        /// </summary>
        private AdvancedList m_advList;
        private RowTemplate RowTemplate;
        private TextCell textCell1;
        /// <summary>
        /// This and the other saldo and ValLct cells named with the m_i prefix get their format
        /// strings replaced in InitComponent.
        /// </summary>
        private TextCell m_iSaldoDocN;
        private TextCell textCell4;
        private TextCell textCell3;
        private TextCell textCell5;
        private TextCell textCell6;
        private RowTemplate SelectedRowTemplate;
        private TextCell textCell7;
        private TextCell textCell9;
        private TextCell textCell10;
        private TextCell textCell12;
        private TextCell textCell13;
        private TextCell textCell14;
        private TextCell textCell15;
        private TextCell textCell16;
        private TextCell textCell17;
        private TextCell textCell19;
        private TextCell textCell20;
        private TextCell m_iSaldoDocS;
        private TextCell m_iValLctS;
        private TextCell textCell23;
        private TextCell textCell25;
        private TextCell textCell26;
        private RowTemplate PrintRowTemplate;
        private TextCell textCell8;
        private TextCell textCell11;
        private TextCell textCell18;
        private TextCell textCell24;
        private TextCell textCell27;
        private TextCell textCell28;
        private TextCell textCell29;
        private TextCell textCell30;
        private TextCell textCell31;
        private TextCell textCell32;
        private TextCell textCell33;
        private TextCell m_iSaldoDocP;
        private TextCell m_iValLctP;
        private TextCell textCell36;
        private TextCell textCell37;
        private TextCell textCell38;
        /// <summary>
        /// Background bar drawn behind the four row buttons in PrintRowTemplate.
        /// </summary>
        private Cell Cell1;
        /// <summary>
        /// The Name values of these button cells (Cell_btn_Edit, Cell_btn_Send, Cell_btn_Print,
        /// Cell_btn_Delete) are the strings m_advList_ButtonClick switches on and RowSelect looks
        /// up, so renaming one breaks both.
        /// </summary>
        private ButtonCell buttonCell1;
        private ButtonCell buttonCell2;
        private ButtonCell buttonCell3;
        private ButtonCell buttonCell4;
        private TextCell TextCell39;
        private RowTemplate SelectedPick;
        private TextCell TextCell2;
        private TextCell TextCell21;
        private TextCell TextCell22;
        private TextCell TextCell34;
        private TextCell TextCell35;
        private TextCell TextCell40;
        private TextCell TextCell41;
        private TextCell TextCell42;
        private TextCell TextCell43;
        private TextCell TextCell44;
        private TextCell TextCell45;
        private TextCell TextCell46;
        private TextCell TextCell47;
        private TextCell TextCell48;
        private TextCell TextCell49;
        private TextCell TextCell50;
        /// <summary>
        /// Its Name "m_btn_Pick" is the ButtonClick case that stores the picked id and closes the
        /// dialog.
        /// </summary>
        private ButtonCell m_btn_pick;

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the list itself is disposed in the
            // Closing handler.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the four row templates and their cells, adds them to the list in the order
        /// TemplateIndex expects, and wires ButtonClick, ValidateData, KeyDown and Closing. Several
        /// list settings made here (DelayLoad, TemplateIndex, scrollbar) are overwritten afterwards
        /// by InitComponent.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_DocCC_List));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.m_advList = new AdvancedList();
            this.textCell1 = new TextCell();
            this.m_iSaldoDocN = new TextCell();
            this.textCell4 = new TextCell();
            this.textCell3 = new TextCell();
            this.textCell5 = new TextCell();
            this.textCell6 = new TextCell();
            this.RowTemplate = new RowTemplate();
            this.textCell7 = new TextCell();
            this.textCell9 = new TextCell();
            this.textCell10 = new TextCell();
            this.textCell12 = new TextCell();
            this.textCell13 = new TextCell();
            this.textCell14 = new TextCell();
            this.textCell15 = new TextCell();
            this.textCell16 = new TextCell();
            this.textCell17 = new TextCell();
            this.textCell19 = new TextCell();
            this.textCell20 = new TextCell();
            this.m_iSaldoDocS = new TextCell();
            this.m_iValLctS = new TextCell();
            this.textCell23 = new TextCell();
            this.textCell25 = new TextCell();
            this.textCell26 = new TextCell();
            this.SelectedRowTemplate = new RowTemplate();
            this.textCell8 = new TextCell();
            this.textCell11 = new TextCell();
            this.textCell18 = new TextCell();
            this.textCell24 = new TextCell();
            this.textCell27 = new TextCell();
            this.textCell28 = new TextCell();
            this.textCell29 = new TextCell();
            this.textCell30 = new TextCell();
            this.textCell31 = new TextCell();
            this.textCell32 = new TextCell();
            this.textCell33 = new TextCell();
            this.m_iSaldoDocP = new TextCell();
            this.m_iValLctP = new TextCell();
            this.textCell36 = new TextCell();
            this.textCell37 = new TextCell();
            this.textCell38 = new TextCell();
            this.Cell1 = new Cell();
            this.buttonCell1 = new ButtonCell();
            this.buttonCell2 = new ButtonCell();
            this.buttonCell3 = new ButtonCell();
            this.buttonCell4 = new ButtonCell();
            this.TextCell39 = new TextCell();
            this.PrintRowTemplate = new RowTemplate();
            this.TextCell2 = new TextCell();
            this.TextCell21 = new TextCell();
            this.TextCell22 = new TextCell();
            this.TextCell34 = new TextCell();
            this.TextCell35 = new TextCell();
            this.TextCell40 = new TextCell();
            this.TextCell41 = new TextCell();
            this.TextCell42 = new TextCell();
            this.TextCell43 = new TextCell();
            this.TextCell44 = new TextCell();
            this.TextCell45 = new TextCell();
            this.TextCell46 = new TextCell();
            this.TextCell47 = new TextCell();
            this.TextCell48 = new TextCell();
            this.TextCell49 = new TextCell();
            this.TextCell50 = new TextCell();
            this.m_btn_pick = new ButtonCell();
            this.SelectedPick = new RowTemplate();
            this.SuspendLayout();
            // 
            // m_advList
            // 
            this.m_advList.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.m_advList.DataRows.Clear();
            this.m_advList.DelayLoad = true;
            this.m_advList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_advList.GradientBackColor = new GradientColor(System.Drawing.Color.White, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.LightGray, FillDirection.Vertical);
            this.m_advList.GridColor = System.Drawing.Color.DimGray;
            this.m_advList.KeyNavigation = true;
            this.m_advList.Location = new System.Drawing.Point(0, 0);
            this.m_advList.Name = "m_advList";
            this.m_advList.ScrollbarWidth = 5;
            this.m_advList.SelectedTemplateIndex = 1;
            this.m_advList.ShowScrollbar = false;
            this.m_advList.Size = new System.Drawing.Size(240, 320);
            this.m_advList.TabIndex = 3;
            this.m_advList.TemplateIndex = 3;
            this.m_advList.Templates.Add(this.RowTemplate);
            this.m_advList.Templates.Add(this.SelectedRowTemplate);
            this.m_advList.Templates.Add(this.PrintRowTemplate);
            this.m_advList.Templates.Add(this.SelectedPick);
            this.m_advList.TouchScrolling = true;
            this.m_advList.ButtonClick += new ButtonEventHandler(this.m_advList_ButtonClick);
            this.m_advList.ValidateData += new ValidateDataEventHandler(this.m_advList_ValidateData);
            this.m_advList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_advList_KDown);
            // 
            // textCell1
            // 
            this.textCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell1.CellSource.ColumnName = "TpDocPoc";
            this.textCell1.DesignName = "textCell1";
            this.textCell1.ForeColor = System.Drawing.Color.Black;
            this.textCell1.FormatString = ":{0}";
            this.textCell1.Location = new System.Drawing.Point(77, 5);
            this.textCell1.Name = "m_iTpDocPoc";
            this.textCell1.Size = new System.Drawing.Size(157, 16);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // m_iSaldoDocN
            // 
            this.m_iSaldoDocN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_iSaldoDocN.CellSource.ColumnName = "SaldoDoc";
            this.m_iSaldoDocN.DesignName = "m_iSaldoDocN";
            this.m_iSaldoDocN.FormatString = ":{0:0.00}";
            this.m_iSaldoDocN.Location = new System.Drawing.Point(77, 37);
            this.m_iSaldoDocN.Name = "m_iSaldoDoc";
            this.m_iSaldoDocN.Size = new System.Drawing.Size(157, 16);
            // 
            // textCell4
            // 
            this.textCell4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell4.CellSource.ColumnName = "NrTerc";
            this.textCell4.DesignName = "textCell4";
            this.textCell4.FormatString = ":{0}";
            this.textCell4.Location = new System.Drawing.Point(77, 21);
            this.textCell4.Name = "m_iNrTerc";
            this.textCell4.Size = new System.Drawing.Size(157, 16);
            // 
            // textCell3
            // 
            this.textCell3.CellSource.ConstantData = "NrTerc";
            this.textCell3.DesignName = "textCell3";
            this.textCell3.Location = new System.Drawing.Point(4, 21);
            this.textCell3.Size = new System.Drawing.Size(74, 16);
            this.textCell3.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell5
            // 
            this.textCell5.CellSource.ConstantData = "Saldo";
            this.textCell5.DesignName = "textCell5";
            this.textCell5.Location = new System.Drawing.Point(4, 37);
            this.textCell5.Size = new System.Drawing.Size(74, 16);
            this.textCell5.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell6
            // 
            this.textCell6.CellSource.ConstantData = "TpDoc";
            this.textCell6.DesignName = "textCell6";
            this.textCell6.Location = new System.Drawing.Point(4, 5);
            this.textCell6.Size = new System.Drawing.Size(74, 16);
            this.textCell6.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // RowTemplate
            // 
            this.RowTemplate.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.RowTemplate.CellTemplates.Add(this.textCell1);
            this.RowTemplate.CellTemplates.Add(this.m_iSaldoDocN);
            this.RowTemplate.CellTemplates.Add(this.textCell4);
            this.RowTemplate.CellTemplates.Add(this.textCell3);
            this.RowTemplate.CellTemplates.Add(this.textCell5);
            this.RowTemplate.CellTemplates.Add(this.textCell6);
            this.RowTemplate.GradientBackColor = new GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, FillDirection.Vertical);
            this.RowTemplate.Height = 60;
            this.RowTemplate.Name = "RowTemplate";
            // 
            // textCell7
            // 
            this.textCell7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell7.CellSource.ColumnName = "TpDocPoc";
            this.textCell7.DesignName = "textCell7";
            this.textCell7.ForeColor = System.Drawing.Color.Black;
            this.textCell7.FormatString = ":{0}";
            this.textCell7.Location = new System.Drawing.Point(77, 5);
            this.textCell7.Name = "m_iTpDocPoc";
            this.textCell7.Size = new System.Drawing.Size(157, 16);
            this.textCell7.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell9
            // 
            this.textCell9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell9.CellSource.ColumnName = "NrTerc";
            this.textCell9.DesignName = "textCell9";
            this.textCell9.FormatString = ":{0}";
            this.textCell9.Location = new System.Drawing.Point(77, 20);
            this.textCell9.Name = "m_iNrTerc";
            this.textCell9.Size = new System.Drawing.Size(157, 16);
            // 
            // textCell10
            // 
            this.textCell10.CellSource.ConstantData = "NrTerc";
            this.textCell10.DesignName = "textCell10";
            this.textCell10.Location = new System.Drawing.Point(4, 20);
            this.textCell10.Size = new System.Drawing.Size(74, 16);
            this.textCell10.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell12
            // 
            this.textCell12.CellSource.ConstantData = "TpDoc";
            this.textCell12.DesignName = "textCell12";
            this.textCell12.Location = new System.Drawing.Point(4, 5);
            this.textCell12.Size = new System.Drawing.Size(74, 16);
            this.textCell12.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell13
            // 
            this.textCell13.CellSource.ConstantData = "DtLanc";
            this.textCell13.DesignName = "textCell13";
            this.textCell13.Location = new System.Drawing.Point(4, 50);
            this.textCell13.Size = new System.Drawing.Size(74, 16);
            // 
            // textCell14
            // 
            this.textCell14.CellSource.ConstantData = "DtVenc";
            this.textCell14.DesignName = "textCell14";
            this.textCell14.Location = new System.Drawing.Point(4, 65);
            this.textCell14.Size = new System.Drawing.Size(74, 16);
            // 
            // textCell15
            // 
            this.textCell15.CellSource.ConstantData = "Saldo";
            this.textCell15.DesignName = "textCell15";
            this.textCell15.Location = new System.Drawing.Point(4, 35);
            this.textCell15.Size = new System.Drawing.Size(74, 16);
            // 
            // textCell16
            // 
            this.textCell16.CellSource.ConstantData = "Valor Lct.";
            this.textCell16.DesignName = "textCell16";
            this.textCell16.Location = new System.Drawing.Point(4, 80);
            this.textCell16.Size = new System.Drawing.Size(74, 16);
            // 
            // textCell17
            // 
            this.textCell17.CellSource.ConstantData = "Ref.";
            this.textCell17.DesignName = "textCell17";
            this.textCell17.Location = new System.Drawing.Point(4, 95);
            this.textCell17.Size = new System.Drawing.Size(74, 16);
            // 
            // textCell19
            // 
            this.textCell19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell19.CellSource.ColumnName = "DtLct";
            this.textCell19.DesignName = "textCell19";
            this.textCell19.FormatString = ":{0}";
            this.textCell19.Location = new System.Drawing.Point(77, 50);
            this.textCell19.Size = new System.Drawing.Size(157, 16);
            // 
            // textCell20
            // 
            this.textCell20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell20.CellSource.ColumnName = "DtLimite";
            this.textCell20.DesignName = "textCell20";
            this.textCell20.FormatString = ":{0}";
            this.textCell20.Location = new System.Drawing.Point(77, 65);
            this.textCell20.Size = new System.Drawing.Size(157, 16);
            // 
            // m_iSaldoDocS
            // 
            this.m_iSaldoDocS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_iSaldoDocS.CellSource.ColumnName = "SaldoDoc";
            this.m_iSaldoDocS.DesignName = "m_iSaldoDocS";
            this.m_iSaldoDocS.FormatString = ":{0:0.00}";
            this.m_iSaldoDocS.Location = new System.Drawing.Point(77, 35);
            this.m_iSaldoDocS.Name = "m_iSaldoDoc";
            this.m_iSaldoDocS.Size = new System.Drawing.Size(157, 16);
            // 
            // m_iValLctS
            // 
            this.m_iValLctS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_iValLctS.CellSource.ColumnName = "ValLct";
            this.m_iValLctS.DesignName = "m_iValLctS";
            this.m_iValLctS.FormatString = ":{0:0.00}";
            this.m_iValLctS.Location = new System.Drawing.Point(77, 80);
            this.m_iValLctS.Name = "m_iValLct";
            this.m_iValLctS.Size = new System.Drawing.Size(157, 16);
            // 
            // textCell23
            // 
            this.textCell23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell23.CellSource.ColumnName = "Ref";
            this.textCell23.DesignName = "textCell23";
            this.textCell23.FormatString = ":{0}";
            this.textCell23.Location = new System.Drawing.Point(77, 95);
            this.textCell23.Size = new System.Drawing.Size(157, 16);
            // 
            // textCell25
            // 
            this.textCell25.CellSource.ConstantData = "Obs";
            this.textCell25.DesignName = "textCell25";
            this.textCell25.Location = new System.Drawing.Point(4, 110);
            this.textCell25.Size = new System.Drawing.Size(74, 16);
            // 
            // textCell26
            // 
            this.textCell26.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell26.CellSource.ColumnName = "Obs";
            this.textCell26.DesignName = "textCell26";
            this.textCell26.FormatString = ":{0}";
            this.textCell26.Location = new System.Drawing.Point(77, 110);
            this.textCell26.Size = new System.Drawing.Size(157, 16);
            // 
            // SelectedRowTemplate
            // 
            this.SelectedRowTemplate.BackColor = System.Drawing.Color.FromArgb(255, 207, 99);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell7);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell9);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell10);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell12);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell13);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell14);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell15);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell16);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell17);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell19);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell20);
            this.SelectedRowTemplate.CellTemplates.Add(this.m_iSaldoDocS);
            this.SelectedRowTemplate.CellTemplates.Add(this.m_iValLctS);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell23);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell25);
            this.SelectedRowTemplate.CellTemplates.Add(this.textCell26);
            this.SelectedRowTemplate.GradientBackColor = new GradientColor(System.Drawing.Color.FromArgb(255, 207, 99), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Moccasin, FillDirection.Vertical);
            this.SelectedRowTemplate.Height = 130;
            this.SelectedRowTemplate.Name = "SelectedRowTemplate";
            // 
            // textCell8
            // 
            this.textCell8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell8.CellSource.ColumnName = "TpDocPoc";
            this.textCell8.DesignName = "textCell8";
            this.textCell8.ForeColor = System.Drawing.Color.Black;
            this.textCell8.FormatString = ":{0}";
            this.textCell8.Location = new System.Drawing.Point(77, 5);
            this.textCell8.Name = "m_iTpDocPoc";
            this.textCell8.Size = new System.Drawing.Size(145, 16);
            this.textCell8.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell11
            // 
            this.textCell11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell11.CellSource.ColumnName = "NrTerc";
            this.textCell11.DesignName = "textCell11";
            this.textCell11.FormatString = ":{0}";
            this.textCell11.Location = new System.Drawing.Point(77, 20);
            this.textCell11.Name = "m_iNrTerc";
            this.textCell11.Size = new System.Drawing.Size(157, 16);
            // 
            // textCell18
            // 
            this.textCell18.CellSource.ConstantData = "NrTerc";
            this.textCell18.DesignName = "textCell18";
            this.textCell18.Location = new System.Drawing.Point(4, 20);
            this.textCell18.Size = new System.Drawing.Size(74, 16);
            this.textCell18.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell24
            // 
            this.textCell24.CellSource.ConstantData = "TpDoc";
            this.textCell24.DesignName = "textCell24";
            this.textCell24.Location = new System.Drawing.Point(4, 5);
            this.textCell24.Size = new System.Drawing.Size(74, 16);
            this.textCell24.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell27
            // 
            this.textCell27.CellSource.ConstantData = "DtLanc";
            this.textCell27.DesignName = "textCell27";
            this.textCell27.Location = new System.Drawing.Point(4, 50);
            this.textCell27.Size = new System.Drawing.Size(74, 16);
            // 
            // textCell28
            // 
            this.textCell28.CellSource.ConstantData = "DtVenc";
            this.textCell28.DesignName = "textCell28";
            this.textCell28.Location = new System.Drawing.Point(4, 65);
            this.textCell28.Size = new System.Drawing.Size(74, 16);
            // 
            // textCell29
            // 
            this.textCell29.CellSource.ConstantData = "Saldo";
            this.textCell29.DesignName = "textCell29";
            this.textCell29.Location = new System.Drawing.Point(4, 35);
            this.textCell29.Size = new System.Drawing.Size(74, 16);
            // 
            // textCell30
            // 
            this.textCell30.CellSource.ConstantData = "Valor Lct.";
            this.textCell30.DesignName = "textCell30";
            this.textCell30.Location = new System.Drawing.Point(4, 80);
            this.textCell30.Size = new System.Drawing.Size(74, 16);
            // 
            // textCell31
            // 
            this.textCell31.CellSource.ConstantData = "Ref.";
            this.textCell31.DesignName = "textCell31";
            this.textCell31.Location = new System.Drawing.Point(4, 95);
            this.textCell31.Size = new System.Drawing.Size(74, 16);
            // 
            // textCell32
            // 
            this.textCell32.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell32.CellSource.ColumnName = "DtLct";
            this.textCell32.DesignName = "textCell32";
            this.textCell32.FormatString = ":{0}";
            this.textCell32.Location = new System.Drawing.Point(77, 50);
            this.textCell32.Size = new System.Drawing.Size(157, 16);
            // 
            // textCell33
            // 
            this.textCell33.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell33.CellSource.ColumnName = "DtLimite";
            this.textCell33.DesignName = "textCell33";
            this.textCell33.FormatString = ":{0}";
            this.textCell33.Location = new System.Drawing.Point(77, 65);
            this.textCell33.Size = new System.Drawing.Size(157, 16);
            // 
            // m_iSaldoDocP
            // 
            this.m_iSaldoDocP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_iSaldoDocP.CellSource.ColumnName = "SaldoDoc";
            this.m_iSaldoDocP.DesignName = "m_iSaldoDocP";
            this.m_iSaldoDocP.FormatString = ":{0:0.00}";
            this.m_iSaldoDocP.Location = new System.Drawing.Point(77, 35);
            this.m_iSaldoDocP.Name = "m_iSaldoDoc";
            this.m_iSaldoDocP.Size = new System.Drawing.Size(157, 16);
            // 
            // m_iValLctP
            // 
            this.m_iValLctP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_iValLctP.CellSource.ColumnName = "ValLct";
            this.m_iValLctP.DesignName = "m_iValLctP";
            this.m_iValLctP.FormatString = ":{0:0.00}";
            this.m_iValLctP.Location = new System.Drawing.Point(77, 80);
            this.m_iValLctP.Name = "m_iValLct";
            this.m_iValLctP.Size = new System.Drawing.Size(157, 16);
            // 
            // textCell36
            // 
            this.textCell36.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell36.CellSource.ColumnName = "Ref";
            this.textCell36.DesignName = "textCell36";
            this.textCell36.FormatString = ":{0}";
            this.textCell36.Location = new System.Drawing.Point(77, 95);
            this.textCell36.Size = new System.Drawing.Size(157, 16);
            // 
            // textCell37
            // 
            this.textCell37.CellSource.ConstantData = "Obs";
            this.textCell37.DesignName = "textCell37";
            this.textCell37.Location = new System.Drawing.Point(4, 110);
            this.textCell37.Size = new System.Drawing.Size(74, 16);
            // 
            // textCell38
            // 
            this.textCell38.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell38.CellSource.ColumnName = "Obs";
            this.textCell38.DesignName = "textCell38";
            this.textCell38.FormatString = ":{0}";
            this.textCell38.Location = new System.Drawing.Point(77, 110);
            this.textCell38.Size = new System.Drawing.Size(157, 16);
            // 
            // Cell1
            // 
            this.Cell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.Cell1.BackColor = System.Drawing.Color.FromArgb(255, 230, 179);
            this.Cell1.DesignName = "Cell1";
            this.Cell1.Location = new System.Drawing.Point(4, 128);
            this.Cell1.Name = "CellBtnBar";
            this.Cell1.Size = new System.Drawing.Size(229, 40);
            // 
            // buttonCell1
            // 
            this.buttonCell1.BackColor = System.Drawing.Color.FromArgb(255, 230, 179);
            this.buttonCell1.BorderColor = System.Drawing.Color.FromArgb(255, 230, 179);
            this.buttonCell1.CellSource.ConstantData = "-1";
            this.buttonCell1.DesignName = "buttonCell1";
            this.buttonCell1.ImageAlignment = Alignment.BottomRight;
            this.buttonCell1.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell1.ImageDefault")));
            this.buttonCell1.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell1.ImagePressed")));
            this.buttonCell1.Location = new System.Drawing.Point(9, 127);
            this.buttonCell1.Name = "Cell_btn_Edit";
            this.buttonCell1.PressedBackColor = System.Drawing.Color.FromArgb(255, 230, 179);
            this.buttonCell1.PressedBorderColor = System.Drawing.Color.Black;
            this.buttonCell1.PressedForeColor = System.Drawing.Color.Black;
            this.buttonCell1.Selectable = true;
            this.buttonCell1.Size = new System.Drawing.Size(52, 40);
            this.buttonCell1.Text = "Editar";
            this.buttonCell1.TextAlignment = Alignment.MiddleCenter;
            // 
            // buttonCell2
            // 
            this.buttonCell2.AutoTransparent = true;
            this.buttonCell2.BackColor = System.Drawing.Color.FromArgb(255, 230, 179);
            this.buttonCell2.BorderColor = System.Drawing.Color.FromArgb(255, 230, 179);
            this.buttonCell2.CellSource.ConstantData = "-1";
            this.buttonCell2.DesignName = "buttonCell2";
            this.buttonCell2.ImageAlignment = Alignment.BottomRight;
            this.buttonCell2.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell2.ImageDefault")));
            this.buttonCell2.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell2.ImagePressed")));
            this.buttonCell2.Location = new System.Drawing.Point(68, 128);
            this.buttonCell2.Name = "Cell_btn_Send";
            this.buttonCell2.PressedBackColor = System.Drawing.Color.FromArgb(255, 230, 179);
            this.buttonCell2.PressedBorderColor = System.Drawing.Color.Black;
            this.buttonCell2.PressedForeColor = System.Drawing.Color.Black;
            this.buttonCell2.Selectable = true;
            this.buttonCell2.Size = new System.Drawing.Size(46, 40);
            this.buttonCell2.Text = "Enviar";
            this.buttonCell2.TextAlignment = Alignment.MiddleCenter;
            // 
            // buttonCell3
            // 
            this.buttonCell3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCell3.BackColor = System.Drawing.Color.FromArgb(255, 230, 179);
            this.buttonCell3.BorderColor = System.Drawing.Color.FromArgb(255, 230, 179);
            this.buttonCell3.CellSource.ConstantData = "-1";
            this.buttonCell3.DesignName = "buttonCell3";
            this.buttonCell3.ImageAlignment = Alignment.BottomRight;
            this.buttonCell3.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell3.ImageDefault")));
            this.buttonCell3.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell3.ImagePressed")));
            this.buttonCell3.Location = new System.Drawing.Point(126, 128);
            this.buttonCell3.Name = "Cell_btn_Print";
            this.buttonCell3.PressedBackColor = System.Drawing.Color.FromArgb(255, 230, 179);
            this.buttonCell3.PressedBorderColor = System.Drawing.Color.Black;
            this.buttonCell3.PressedForeColor = System.Drawing.Color.Black;
            this.buttonCell3.Selectable = true;
            this.buttonCell3.Size = new System.Drawing.Size(46, 40);
            this.buttonCell3.Text = "Imprimir";
            this.buttonCell3.TextAlignment = Alignment.MiddleCenter;
            // 
            // buttonCell4
            // 
            this.buttonCell4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCell4.BackColor = System.Drawing.Color.FromArgb(255, 230, 179);
            this.buttonCell4.BorderColor = System.Drawing.Color.FromArgb(255, 230, 179);
            this.buttonCell4.CellSource.ConstantData = "-1";
            this.buttonCell4.DesignName = "buttonCell4";
            this.buttonCell4.ImageAlignment = Alignment.BottomRight;
            this.buttonCell4.ImageDefault = ((System.Drawing.Image)(resources.GetObject("buttonCell4.ImageDefault")));
            this.buttonCell4.ImagePressed = ((System.Drawing.Image)(resources.GetObject("buttonCell4.ImagePressed")));
            this.buttonCell4.Location = new System.Drawing.Point(182, 128);
            this.buttonCell4.Name = "Cell_btn_Delete";
            this.buttonCell4.PressedBackColor = System.Drawing.Color.FromArgb(255, 230, 179);
            this.buttonCell4.PressedBorderColor = System.Drawing.Color.Black;
            this.buttonCell4.PressedForeColor = System.Drawing.Color.Black;
            this.buttonCell4.Selectable = true;
            this.buttonCell4.Size = new System.Drawing.Size(46, 40);
            this.buttonCell4.Text = "Apagar";
            this.buttonCell4.TextAlignment = Alignment.MiddleCenter;
            // 
            // TextCell39
            // 
            this.TextCell39.CellSource.ColumnName = "DocSaldado";
            this.TextCell39.DesignName = "TextCell39";
            this.TextCell39.Location = new System.Drawing.Point(220, 5);
            this.TextCell39.Name = "m_IsDocSaldado";
            this.TextCell39.Size = new System.Drawing.Size(15, 16);
            this.TextCell39.TextFont = new System.Drawing.Font("Tahoma", 5.25F, System.Drawing.FontStyle.Regular);
            // 
            // PrintRowTemplate
            // 
            this.PrintRowTemplate.BackColor = System.Drawing.Color.FromArgb(255, 207, 99);
            this.PrintRowTemplate.CellTemplates.Add(this.textCell8);
            this.PrintRowTemplate.CellTemplates.Add(this.textCell11);
            this.PrintRowTemplate.CellTemplates.Add(this.textCell18);
            this.PrintRowTemplate.CellTemplates.Add(this.textCell24);
            this.PrintRowTemplate.CellTemplates.Add(this.textCell27);
            this.PrintRowTemplate.CellTemplates.Add(this.textCell28);
            this.PrintRowTemplate.CellTemplates.Add(this.textCell29);
            this.PrintRowTemplate.CellTemplates.Add(this.textCell30);
            this.PrintRowTemplate.CellTemplates.Add(this.textCell31);
            this.PrintRowTemplate.CellTemplates.Add(this.textCell32);
            this.PrintRowTemplate.CellTemplates.Add(this.textCell33);
            this.PrintRowTemplate.CellTemplates.Add(this.m_iSaldoDocP);
            this.PrintRowTemplate.CellTemplates.Add(this.m_iValLctP);
            this.PrintRowTemplate.CellTemplates.Add(this.textCell36);
            this.PrintRowTemplate.CellTemplates.Add(this.textCell37);
            this.PrintRowTemplate.CellTemplates.Add(this.textCell38);
            this.PrintRowTemplate.CellTemplates.Add(this.Cell1);
            this.PrintRowTemplate.CellTemplates.Add(this.buttonCell1);
            this.PrintRowTemplate.CellTemplates.Add(this.buttonCell2);
            this.PrintRowTemplate.CellTemplates.Add(this.buttonCell3);
            this.PrintRowTemplate.CellTemplates.Add(this.buttonCell4);
            this.PrintRowTemplate.CellTemplates.Add(this.TextCell39);
            this.PrintRowTemplate.GradientBackColor = new GradientColor(System.Drawing.Color.FromArgb(255, 207, 99), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Moccasin, FillDirection.Vertical);
            this.PrintRowTemplate.Height = 170;
            this.PrintRowTemplate.Name = "PrintRowTemplate";
            // 
            // TextCell2
            // 
            this.TextCell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell2.CellSource.ColumnName = "TpDocPoc";
            this.TextCell2.DesignName = "TextCell2";
            this.TextCell2.ForeColor = System.Drawing.Color.Black;
            this.TextCell2.FormatString = ":{0}";
            this.TextCell2.Location = new System.Drawing.Point(77, 4);
            this.TextCell2.Name = "m_iTpDocPoc";
            this.TextCell2.Size = new System.Drawing.Size(117, 16);
            this.TextCell2.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // TextCell21
            // 
            this.TextCell21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell21.CellSource.ColumnName = "NrTerc";
            this.TextCell21.DesignName = "TextCell21";
            this.TextCell21.FormatString = ":{0}";
            this.TextCell21.Location = new System.Drawing.Point(77, 18);
            this.TextCell21.Name = "m_iNrTerc";
            this.TextCell21.Size = new System.Drawing.Size(117, 16);
            // 
            // TextCell22
            // 
            this.TextCell22.CellSource.ConstantData = "NrTerc";
            this.TextCell22.DesignName = "TextCell22";
            this.TextCell22.Location = new System.Drawing.Point(4, 20);
            this.TextCell22.Size = new System.Drawing.Size(74, 16);
            this.TextCell22.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell34
            // 
            this.TextCell34.CellSource.ConstantData = "TpDoc";
            this.TextCell34.DesignName = "TextCell34";
            this.TextCell34.Location = new System.Drawing.Point(4, 5);
            this.TextCell34.Size = new System.Drawing.Size(74, 16);
            this.TextCell34.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell35
            // 
            this.TextCell35.CellSource.ConstantData = "DtLanc";
            this.TextCell35.DesignName = "TextCell35";
            this.TextCell35.Location = new System.Drawing.Point(4, 50);
            this.TextCell35.Size = new System.Drawing.Size(74, 16);
            // 
            // TextCell40
            // 
            this.TextCell40.CellSource.ConstantData = "DtVenc";
            this.TextCell40.DesignName = "TextCell40";
            this.TextCell40.Location = new System.Drawing.Point(4, 65);
            this.TextCell40.Size = new System.Drawing.Size(74, 16);
            // 
            // TextCell41
            // 
            this.TextCell41.CellSource.ConstantData = "Saldo";
            this.TextCell41.DesignName = "TextCell41";
            this.TextCell41.Location = new System.Drawing.Point(4, 35);
            this.TextCell41.Size = new System.Drawing.Size(74, 16);
            // 
            // TextCell42
            // 
            this.TextCell42.CellSource.ConstantData = "Valor Lct.";
            this.TextCell42.DesignName = "TextCell42";
            this.TextCell42.Location = new System.Drawing.Point(4, 80);
            this.TextCell42.Size = new System.Drawing.Size(74, 16);
            // 
            // TextCell43
            // 
            this.TextCell43.CellSource.ConstantData = "Ref.";
            this.TextCell43.DesignName = "TextCell43";
            this.TextCell43.Location = new System.Drawing.Point(4, 95);
            this.TextCell43.Size = new System.Drawing.Size(74, 16);
            // 
            // TextCell44
            // 
            this.TextCell44.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell44.CellSource.ColumnName = "DtLct";
            this.TextCell44.DesignName = "TextCell44";
            this.TextCell44.FormatString = ":{0}";
            this.TextCell44.Location = new System.Drawing.Point(77, 50);
            this.TextCell44.Size = new System.Drawing.Size(157, 16);
            // 
            // TextCell45
            // 
            this.TextCell45.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell45.CellSource.ColumnName = "DtLimite";
            this.TextCell45.DesignName = "TextCell45";
            this.TextCell45.FormatString = ":{0}";
            this.TextCell45.Location = new System.Drawing.Point(77, 65);
            this.TextCell45.Size = new System.Drawing.Size(157, 16);
            // 
            // TextCell46
            // 
            this.TextCell46.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell46.CellSource.ColumnName = "SaldoDoc";
            this.TextCell46.DesignName = "TextCell46";
            this.TextCell46.FormatString = ":{0:0.00}";
            this.TextCell46.Location = new System.Drawing.Point(77, 35);
            this.TextCell46.Name = "m_iSaldoDoc";
            this.TextCell46.Size = new System.Drawing.Size(157, 16);
            // 
            // TextCell47
            // 
            this.TextCell47.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell47.CellSource.ColumnName = "ValLct";
            this.TextCell47.DesignName = "TextCell47";
            this.TextCell47.FormatString = ":{0:0.00}";
            this.TextCell47.Location = new System.Drawing.Point(77, 80);
            this.TextCell47.Name = "m_iValLct";
            this.TextCell47.Size = new System.Drawing.Size(157, 16);
            // 
            // TextCell48
            // 
            this.TextCell48.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell48.CellSource.ColumnName = "Ref";
            this.TextCell48.DesignName = "TextCell48";
            this.TextCell48.FormatString = ":{0}";
            this.TextCell48.Location = new System.Drawing.Point(77, 95);
            this.TextCell48.Size = new System.Drawing.Size(157, 16);
            // 
            // TextCell49
            // 
            this.TextCell49.CellSource.ConstantData = "Obs";
            this.TextCell49.DesignName = "TextCell49";
            this.TextCell49.Location = new System.Drawing.Point(4, 110);
            this.TextCell49.Size = new System.Drawing.Size(74, 16);
            // 
            // TextCell50
            // 
            this.TextCell50.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell50.CellSource.ColumnName = "Obs";
            this.TextCell50.DesignName = "TextCell50";
            this.TextCell50.FormatString = ":{0}";
            this.TextCell50.Location = new System.Drawing.Point(77, 110);
            this.TextCell50.Size = new System.Drawing.Size(157, 16);
            // 
            // m_btn_pick
            // 
            this.m_btn_pick.DesignName = "m_btn_Pick";
            this.m_btn_pick.ImageDefault = ((System.Drawing.Image)(resources.GetObject("m_btn_pick.ImageDefault")));
            this.m_btn_pick.ImagePressed = ((System.Drawing.Image)(resources.GetObject("m_btn_pick.ImagePressed")));
            this.m_btn_pick.Location = new System.Drawing.Point(196, 4);
            this.m_btn_pick.Name = "m_btn_Pick";
            this.m_btn_pick.Selectable = true;
            this.m_btn_pick.Size = new System.Drawing.Size(37, 29);
            // 
            // SelectedPick
            // 
            this.SelectedPick.BackColor = System.Drawing.Color.FromArgb(255, 207, 99);
            this.SelectedPick.CellTemplates.Add(this.TextCell2);
            this.SelectedPick.CellTemplates.Add(this.TextCell21);
            this.SelectedPick.CellTemplates.Add(this.TextCell22);
            this.SelectedPick.CellTemplates.Add(this.TextCell34);
            this.SelectedPick.CellTemplates.Add(this.TextCell35);
            this.SelectedPick.CellTemplates.Add(this.TextCell40);
            this.SelectedPick.CellTemplates.Add(this.TextCell41);
            this.SelectedPick.CellTemplates.Add(this.TextCell42);
            this.SelectedPick.CellTemplates.Add(this.TextCell43);
            this.SelectedPick.CellTemplates.Add(this.TextCell44);
            this.SelectedPick.CellTemplates.Add(this.TextCell45);
            this.SelectedPick.CellTemplates.Add(this.TextCell46);
            this.SelectedPick.CellTemplates.Add(this.TextCell47);
            this.SelectedPick.CellTemplates.Add(this.TextCell48);
            this.SelectedPick.CellTemplates.Add(this.TextCell49);
            this.SelectedPick.CellTemplates.Add(this.TextCell50);
            this.SelectedPick.CellTemplates.Add(this.m_btn_pick);
            this.SelectedPick.GradientBackColor = new GradientColor(System.Drawing.Color.FromArgb(255, 207, 99), System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Moccasin, FillDirection.Vertical);
            this.SelectedPick.Height = 130;
            this.SelectedPick.Name = "SelectedPick";
            // 
            // Form_DocCC_List
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_advList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Form_DocCC_List";
            this.Text = "DocFch";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_DocFch_Closing);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
