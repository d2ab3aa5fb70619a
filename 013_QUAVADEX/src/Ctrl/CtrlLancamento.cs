/*
 * A Windows Forms user control that shows the lines (LanRec records) of one document in a Resco
 * SmartGrid and lets the user add lines through an empty input row at the bottom. Init points the
 * grid at a query joining TBL_DocLan with TBL_Art for the document and creates the single
 * CLancamento, m_lan, that every later operation reuses; in insert or edit contexts it also
 * appends the input row. Entry happens in the SelectionChanging handler. Leaving the code column
 * creates the pending record, leaving the quantity column sets its quantity, and moving into the
 * end column inserts or updates the record and its aggregation rows and opens a new input row. The
 * public methods each reload the selected line through m_lan.Get before showing a dialog or
 * changing it. Close saves the document and disposes m_lan.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.SmartGrid;
using RALTAREL.BD.TBL;
using RALTAREL.Docum;
using RALTAREL.Msg;
using RALTAREL.Util;
using RALTAREL.BD;

namespace QUAVADEX.Ctrl
{
    /// <summary>
    /// Init must run before any other member except SetGridConfig, since the grid handlers and
    /// public methods use m_ctx, m_doc and m_lan, which are set only there.
    /// </summary>
    public class CtrlLancamento : UserControl
    {
        /// <summary>
        /// Contexto do controlo
        /// </summary>
        private Ctx m_ctx;
        /// <summary>
        /// DBObj
        /// </summary>
        private DBObj m_db;
        /// <summary>
        /// Referencia o TpDocRec
        /// </summary>
        private TpDocRec m_tpdocrecord;
        /// <summary>
        /// Hnd ao CDocumento
        /// </summary>
        private CDocumento m_doc;
        /// <summary>
        /// Hnd ao CLancamento
        /// </summary>
        private CLancamento m_lan;

        /// <summary>
        /// flag que indica necessidade de reload do grid
        /// </summary>
        private bool m_reloadgrid;

        /// <summary>
        /// Grid line that already holds the typed article code, found only for documents where
        /// PickWithRegEnc is false. The typed quantity is added to its Qtd, and its grid row is
        /// removed when the new record is saved. CancelLan and the PickWithRegEnc branch set it
        /// back to null.
        /// </summary>
        private LanRecGrid m_oldLan;

        private IContainer components;
        public CtrlSmartGrid m_CtrlSmartGrid;
        private Column m_colCodArt;
        private Column m_colQtd;
        private Style m_styleint;
        /// <summary>
        /// Three-decimal right-aligned format used by the quantity column for normal, alternating
        /// and selected cells.
        /// </summary>
        private Style m_stylefloat;
        /// <summary>
        /// One-pixel trailing column. Moving the selection into it on the input row saves the
        /// pending line.
        /// </summary>
        private Column m_colEnd;

        /// <summary>
        /// InitializeComponent must run first because SetGridConfig sizes and binds the columns it
        /// creates.
        /// </summary>
        public CtrlLancamento()
        {
            InitializeComponent();
            SetGridConfig();
        }

        /// <summary>
        /// Inicializa o controlo
        /// </summary>
        /// <param name="conferencia">pode ser tipo TerceiroRec ou Array de DocFchRec</param>
        public void Init(DBObj db, TpDocRec tpdocrec, CDocumento doc, Object conferencia, Ctx ctx)
        {
            m_db = db;
            m_tpdocrecord = tpdocrec;
            m_doc = doc;
            m_ctx = ctx;

            // The grid reads its own rows through its DbConnector, using a new SqlCeConnection
            // built from db.ConString. Qry_LoadGrid needs m_doc, which is why the fields are
            // assigned above before it is called.
            m_CtrlSmartGrid.SelectionChanging += new SelectionChangingHandler(m_CtrlSmartGrid_SelectionChanging);
            m_CtrlSmartGrid.SelectionChanged += new EventHandler(m_CtrlSmartGrid_SelectionChanged);
            m_CtrlSmartGrid.DbConnector.Command = new SqlCeCommand();
            m_CtrlSmartGrid.DbConnector.Command.Connection = new SqlCeConnection(db.ConString);
            m_CtrlSmartGrid.DbConnector.CommandText = Qry_LoadGrid();
            m_CtrlSmartGrid.Reload();

            // The grid is loaded and m_lan made in every context. The input row and the conference
            // exist only when inserting or editing. A conference object of any other type leaves
            // m_doc.Conf unchanged.
            if (m_ctx == Ctx.Editar || m_ctx == Ctx.Inserir)
            {
                Row rpatt = new Row(new Mapping(m_CtrlSmartGrid.GetRowFieldName()));
                // The empty row appended after Reload is the last row, which is the input row that
                // IdxRowInput and the selection handlers rely on.
                m_CtrlSmartGrid.AddEmptyRow();
                Conferencia conf = null;
                if (conferencia is RALTAREL.BD.TBL.TerceiroRec)  // site da conferencia
                {
                    conf = new Conferencia((TerceiroRec)conferencia);
                }
                else if (conferencia is List<DocFchRec>) // documentos a serem conferidos
                {
                    conf = new Conferencia((List<DocFchRec>)conferencia);
                }
                if (conf != null)
                {
                    m_doc.Conf = conf;
                }
            }

            // m_lan is created after m_doc.Conf may have been set and is registered on the
            // document through SetHndCLancamento. Its three callbacks let the document logic ask
            // questions through MsgBox.YesAnswer, resolve conflicts through a dialog, and request
            // a grid reload.
            m_lan = new CLancamento(m_doc, m_db);
            m_doc.SetHndCLancamento(m_lan);
            m_lan.HndOnRegularizaLancamento += new OnRegularizaLançamento(m_lan_HndOnRegularizaLancamento);
            m_lan.HndOnNewAutoLancAdded += new OnNewAutoLancAdded(m_lan_HndOnNewAutoLancAdded);
            m_lan.HndQuestion += RALTAREL.Msg.MsgBox.YesAnswer;

        }

        /// <summary>
        /// Only raises the flag. SelectionChanged performs the reload once the active row is the
        /// last one.
        /// </summary>
        void m_lan_HndOnNewAutoLancAdded()
        {
            m_reloadgrid = true;
        }

        /// <summary>
        /// Documento
        /// </summary>
        public CDocumento Documento
        {
            get
            {
                return m_doc;
            }
        }



        /// <summary>
        /// evento hndler que substitui o MessaBox
        /// </summary>
        void m_lan_HndOnRegularizaLancamento(SortedList<long, LanRec> listaConflito, LanRec record)
        {
            // Form_Regularizacao shows the conflicting lines for the record. On any result other
            // than OK, the list object shared with the caller is emptied.
            using (QUAVADEX.Forms.Form_Regularizacao forRegul = new QUAVADEX.Forms.Form_Regularizacao(m_db, listaConflito, record))
            {
                forRegul.ShowDialog();
                if (forRegul.DialogResult != DialogResult.OK)
                {
                    listaConflito.Clear();
                    listaConflito = null;
                }
            }
        }

        /// <summary>
        /// Força a regularização dos lançamentos de conferência que estão pendentes
        /// Abre uma janela de regularização com a lista existente de lançamentos pendentes
        /// para ser confirmado pelo utilizador.
        /// Abre a lista de opções táveis para obter o motivo da regularização forçada
        /// </summary>
        /// <returns>true se correu tudo bem</returns>
        public bool ForcarRegularizacaoLancDeConferenciaPendentes()
        {
            // res stays false unless the user confirms the dialog, the pending list is not empty,
            // and a MotivoRegRec is picked. Only then does the document force the regularization
            // with that reason.
            bool res = false;
            SortedList<long, LanRec> listaConflitosConferenciaPendentes = m_doc.GetLancamentosDeConferenciaPendentes();
            using (QUAVADEX.Forms.Form_Regularizacao forRegul = new QUAVADEX.Forms.Form_Regularizacao(m_db, listaConflitosConferenciaPendentes, null))
            {
                forRegul.ShowDialog();
                if (forRegul.DialogResult == DialogResult.OK)
                {
                    if (listaConflitosConferenciaPendentes != null && listaConflitosConferenciaPendentes.Count > 0)
                    {
                        MotivoRegRec motReg = null;
                        // Form_ListTableData in Listar context with template MRegF lists the
                        // reasons. The selected row is cast with as, so a row of any other type
                        // yields null and nothing is done.
                        using (QUAVADEX.Forms.Form_ListTableData form = new QUAVADEX.Forms.Form_ListTableData(m_db, Ctx.Listar, Ctrl.CtrlAdvListTableData.TableTemplate.MRegF))
                        {
                            form.ShowDialog();
                            if (form.DialogResult == DialogResult.OK && form.SelectedRow != null)
                            {
                                motReg = form.SelectedRow as MotivoRegRec;
                            }
                        }
                        if (motReg != null)
                        {
                            res = m_doc.ForcarRegularizacaoLancDeConferenciaPendentes(listaConflitosConferenciaPendentes, motReg.MotReg);
                        }
                    }
                }
                else
                {
                    // Cancelling empties the pending list returned by the document.
                    listaConflitosConferenciaPendentes.Clear();
                }
            }
            return res;
        }



        void m_CtrlSmartGrid_SelectionChanged(object sender, EventArgs e)
        {
            // Landing on the end column of any row except the last jumps to the code cell of the
            // next row. For example, with 5 rows, reaching the end column of row 2 activates row 3
            // at the code column, while row 4 stays put.
            if (m_CtrlSmartGrid.ActiveColumnIndex == m_colEnd.Index
                && m_CtrlSmartGrid.ActiveRowIndex < m_CtrlSmartGrid.Rows.Count - 1)  // move the focus to the Column in the new line
            {
                m_CtrlSmartGrid.ActivateCell(m_CtrlSmartGrid.ActiveRowIndex + 1, m_colCodArt.Index);
            }

            // Columns are editable only while the input row is active. There, editing starts at
            // once so the user can type without another tap.
            if (m_CtrlSmartGrid.ActiveRowIndex == IdxRowInput)
            {
                ChageRowInput(true);
                m_CtrlSmartGrid.EditSelectedCell();
            }
            else
            {
                ChageRowInput(false);

            }
            // A reload requested by HndOnNewAutoLancAdded waits until the last row is active. The
            // selection is cleared first, then the rows are re-read and a fresh input row is
            // appended, so the input row is again last.
            if (m_reloadgrid && m_CtrlSmartGrid.ActiveRowIndex == m_CtrlSmartGrid.Rows.Count - 1)
            {
                m_reloadgrid = false;
                m_CtrlSmartGrid.ActivateCell(-1, -1);
                m_CtrlSmartGrid.Reload();
                m_CtrlSmartGrid.AddEmptyRow();
            }
        }



        /// <summary>
        /// The empty input row, when inserting or editing, is the last grid row, and IdxRowInput is
        /// its index. Every rule below depends on this.
        /// </summary>
        void m_CtrlSmartGrid_SelectionChanging(object sender, SelectionChangingEventArgs e)
        {
            string str = null;
            // Edit mode is decided from the row being entered, so the columns are already
            // editable, or read-only, before the new cell is activated.
            if (e.NewActiveRowIndex == IdxRowInput)
            {
                ChageRowInput(true);
            }
            else
            {
                ChageRowInput(false);
            }

            // Leaving the code column for another row ends the edit. If the row left is the input
            // row, its cells and editor text are wiped, so a half-typed code does not remain.
            if (e.OldActiveRowIndex != e.NewActiveRowIndex && e.OldActiveColumnIndex == m_colCodArt.Index)
            {
                if (e.OldActiveRowIndex == IdxRowInput)
                {
                    m_CtrlSmartGrid.ClearRow(e.OldActiveRowIndex);
                    m_CtrlSmartGrid.EditingTextBox.Text = string.Empty;
                }
                m_CtrlSmartGrid.EndEdit();
            }

            // The input row can be entered from another row only through the code column, so every
            // line starts with its article code.
            if (e.OldActiveRowIndex != e.NewActiveRowIndex && e.NewActiveRowIndex == IdxRowInput && e.NewActiveColumnIndex != m_colCodArt.Index)
            {
                e.Cancel = true;
                return;
            }

            // Everything below applies to moves within the input row. Moving right past the code
            // column from a cell whose editor text is empty is refused. For example, pressing
            // toward quantity with no code typed keeps the cursor in the code cell.
            if (e.OldActiveRowIndex == e.NewActiveRowIndex
                && e.NewActiveRowIndex != -1
                && e.NewActiveRowIndex == IdxRowInput)
            {
                Resco.Controls.SmartGrid.Row row = m_CtrlSmartGrid.SelectedCell.Row;
                if (e.NewActiveColumnIndex > m_colCodArt.Index &&
                    m_CtrlSmartGrid.SelectedCell.ColumnIndex < e.NewActiveColumnIndex &&
                    string.IsNullOrEmpty(m_CtrlSmartGrid.EditingTextBox.Text))
                {
                    e.Cancel = true;
                    return;
                }

                // Leaving the code column starts the line. Aggregations from a previous line are
                // dropped, then CreateRecord(str) builds m_lan.Record from the typed text and
                // leaves it null when no article matches.
                if (e.OldActiveColumnIndex == m_colCodArt.Index)
                {
                    // neste momento é que se cria o lancamento
                    str = m_CtrlSmartGrid.EditingTextBox.Text;
                    m_lan.m_ArrayLanAgrRec = null;
                    m_lan.CreateRecord(str);
                    if (m_lan.Record == null)
                    {
                        // The user may create the article in Form_ArtigoDetail with the typed
                        // text. CreateRecord is retried only if that form reports Updated; every
                        // other path cancels the line through CancelLan.
                        if (MsgBox.YesAnswer("Artigo inexistente. Criar?"))
                        {
                            using (QUAVADEX.Forms.Form_ArtigoDetail formartdet = new QUAVADEX.Forms.Form_ArtigoDetail(m_db, str))
                            {
                                formartdet.ShowDialog();
                                if (formartdet.Updated)
                                {
                                    m_lan.CreateRecord(str);
                                    if (m_lan.Record == null)
                                    {
                                        CancelLan(e);
                                        return;
                                    }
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
                            CancelLan(e);
                            return;
                        }
                    }

                    // When PickWithRegEnc is true and a conference exists, an article missing from
                    // it, or already transferred (TransfDe not 0), needs a yes to continue without
                    // regularization. When PickWithRegEnc is false, the grid is searched for the
                    // same code instead.
                    if (m_tpdocrecord.PickWithRegEnc())
                    {
                        m_oldLan = null;
                        if (m_doc.Conf != null)
                        {
                            LanRec conflitlanrec = m_lan.IsArtInConferencia(m_lan.Record.AI_Art);
                            if (conflitlanrec == null)
                            {
                                if (!MsgBox.YesAnswer("O artigo não consta no documento de referência. Criar lançamento sem regularização?"))
                                {
                                    CancelLan(e);
                                    return;
                                }
                            }
                            else
                            {
                                if (conflitlanrec.TransfDe != 0L)
                                {
                                    if (!MsgBox.YesAnswer("O artigo já está regularizado. Criar lançamento sem regularização?"))
                                    {
                                        CancelLan(e);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A duplicate code turns the entry into a top-up. Record becomes a LanRec
                        // built from the existing line with Qtd 1, and the existing line is kept
                        // in m_oldLan for the later sum and row removal.
                        m_oldLan = FindLanInGrid(m_lan.GetHndCArtigo().Record.CodArt);
                        if (m_oldLan != null)
                        {
                            if (!MsgBox.YesAnswer("Já existe lançamento com o código inserido. Atualizar a quantidade?"))
                            {
                                CancelLan(e);
                                return;
                            }
                            m_lan.Record = new LanRec(m_oldLan);
                            m_lan.Record.Qtd = 1;
                        }
                    }
                    // The editor is overwritten with the article's CodArt, so the grid stores the
                    // code of the record found rather than the raw typed text.
                    m_CtrlSmartGrid.EditingTextBox.Text = m_lan.GetHndCArtigo().Record.CodArt;
                    // Form_UnLLanc is shown only when HasUniLogistica is true and the record
                    // already carries a CodUniLogistica.
                    if (m_lan.GetHndCArtigo().HasUniLogistica() && !string.IsNullOrEmpty(m_lan.Record.CodUniLogistica))
                    {
                        using (QUAVADEX.Forms.Form_UnLLanc formuni = new QUAVADEX.Forms.Form_UnLLanc(m_lan))
                        {
                            formuni.ShowDialog();
                        }
                    }

                    // For articles with HasAgr, after Form_DocAgr closes, the line quantity is the
                    // sum of the Qtd values in m_lan.m_ArrayLanAgrRec. For example, 2 and 3.5 give
                    // 5.5, and a null list gives 0.
                    if (m_lan.GetHndCArtigo().Record.HasAgr())
                    {
                        using (QUAVADEX.Forms.Form_DocAgr formAgr = new QUAVADEX.Forms.Form_DocAgr(m_db, m_doc, m_lan.GetHndCArtigo().Record, m_ctx))
                        {
                            formAgr.ShowDialog();
                            double qtdAgr = 0;
                            if (m_lan.m_ArrayLanAgrRec != null)
                            {
                                foreach (var qtd in m_lan.m_ArrayLanAgrRec)
                                {
                                    qtdAgr += qtd.Value.Qtd;
                                }
                            }
                            m_lan.Record.Qtd = qtdAgr;
                        }

                    }

                    // Writes the new record into the input row so that the quantity and hidden
                    // fields show before the line is saved.
                    BindRow(row);
                }
                else if (e.OldActiveColumnIndex == m_colQtd.Index
                    && !m_lan.GetHndCArtigo().Record.HasAgr())
                {
                    // Leaving the quantity column, which HasAgr articles skip because their
                    // quantity comes from the aggregation, stores the typed text in the row and
                    // parses it with Numbers.nfi. Text that does not parse cancels the move and
                    // keeps the cursor in the cell.
                    row["Qtd"] = str = m_CtrlSmartGrid.EditingTextBox.Text;
                    double value = 0;
                    try
                    {
                        value = double.Parse(str, Numbers.nfi);
                    }
                    catch
                    {
                        e.Cancel = true;
                        return;
                    }

                    // For a top-up the user confirms the sum; for example, an old 4 and a typed 2
                    // display (4)+(2)=6. On yes, the record takes 6; on no, the move is cancelled
                    // and the quantity is left unchanged.
                    if (!m_tpdocrecord.PickWithRegEnc() && m_oldLan != null)
                    {
                        if (!MsgBox.YesAnswer(string.Format("Qtd anterior: {0}\nQtd atual: ({0})+({1})={2}.\n\n Confirma lançamento", m_oldLan.Qtd, value, m_oldLan.Qtd + value)))
                        {
                            e.Cancel = true;
                            return;
                        }
                        value += m_oldLan.Qtd;
                    }
                    // The editor text is rewritten in the format from GetStringFormatQtd so the
                    // cell shows the final value, including any added old quantity.
                    m_CtrlSmartGrid.EditingTextBox.Text = value.ToString(RALTAREL.Util.Numbers.GetStringFormatQtd(), Numbers.nfi);
                    m_lan.Record.Qtd = value;
                    BindRow(row);
                }

                // Moving into the quantity column needs nothing more. A move to another column
                // only acts when the target is the end column, which saves the line.
                if (e.NewActiveColumnIndex == m_colQtd.Index)
                {
                    return;
                }
                else
                {
                    if (e.NewActiveColumnIndex == m_colEnd.Index)
                    {
                        // With no pending record, for instance after CancelLan cleared it, there
                        // is nothing to save and the move is allowed.
                        if (m_lan == null || m_lan.Record == null)
                        {
                            return;
                        }
                        // The edit is committed before the grid rows change. row still refers to
                        // the input Row object, so removing an earlier row does not change what
                        // BindRow writes to.
                        m_CtrlSmartGrid.EndEdit();
                        // The duplicate line's old grid row is removed because the saved record
                        // replaces it. GridRow was taken when FindLanInGrid found it.
                        if (m_oldLan != null && m_oldLan.GridRow != -1)
                        {
                            m_CtrlSmartGrid.Rows.RemoveAt(m_oldLan.GridRow);
                        }
                        // AI_Lan 0 marks a line not yet stored. The line is inserted first, then
                        // each aggregation is written to TBL_DocLanAgr with its AI_Lan, AI_Agr and
                        // Qtd as parameters. A failed insert, or an aggregation statement
                        // affecting no rows, shows an error and cancels.
                        if (m_lan.Record.AI_Lan == 0)
                        {
                            if (!m_lan.Insert())
                            {
                                MsgBox.Err(m_lan.GetLastError());
                                CancelLan(e);
                                return;
                            }
                            if (m_lan.m_ArrayLanAgrRec != null)
                            {
                                long ai_lan = m_lan.Record.AI_Lan;
                                using (CLancamentoAgr cla = new CLancamentoAgr(m_lan, m_db))
                                {
                                    foreach (var kv in m_lan.m_ArrayLanAgrRec)
                                    {
                                        cla.Record = kv.Value;
                                        cla.Record.AI_Lan = ai_lan;
                                        string qry = string.Format("INSERT INTO {0}({1},{2},{3}) VALUES(@{1},@{2},@{3});", new string[] { "TBL_DocLanAgr", "AI_Lan", "AI_Agr", "Qtd" });
                                        int rst = m_db.ExecNonQuery(qry, new SqlCeParameter[] { new SqlCeParameter("@AI_Lan", kv.Value.AI_Lan), new SqlCeParameter("@AI_Agr", kv.Value.AI_Agr), new SqlCeParameter("@Qtd", kv.Value.Qtd) });
                                        if (rst < 1)
                                        {
                                            MsgBox.Err("Erro ao inserir a agregação");
                                            CancelLan(e);
                                            return;
                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            // For an existing line, each aggregation row is updated by AI_Lan and
                            // AI_Agr and inserted when the update touched no row. The line itself
                            // is updated after all its aggregations.
                            if (m_lan.m_ArrayLanAgrRec != null)
                            {
                                long ai_lan = m_lan.Record.AI_Lan;
                                using (CLancamentoAgr cla = new CLancamentoAgr(m_lan, m_db))
                                {
                                    foreach (var kv in m_lan.m_ArrayLanAgrRec)
                                    {
                                        cla.Record = kv.Value;
                                        cla.Record.AI_Lan = ai_lan;
                                        string qry = string.Format("UPDATE {0} SET {3}=@{3} WHERE {1}=@{1} AND {2}=@{2};", new string[] { "TBL_DocLanAgr", "AI_Lan", "AI_Agr", "Qtd" });
                                        int rst = m_db.ExecNonQuery(qry, new SqlCeParameter[] { new SqlCeParameter("@AI_Lan", kv.Value.AI_Lan), new SqlCeParameter("@AI_Agr", kv.Value.AI_Agr), new SqlCeParameter("@Qtd", kv.Value.Qtd) });
                                        if (rst < 1)
                                        {
                                            qry = string.Format("INSERT INTO {0}({1},{2},{3}) VALUES(@{1},@{2},@{3});", new string[] { "TBL_DocLanAgr", "AI_Lan", "AI_Agr", "Qtd" });
                                            rst = m_db.ExecNonQuery(qry, new SqlCeParameter[] { new SqlCeParameter("@AI_Lan", kv.Value.AI_Lan), new SqlCeParameter("@AI_Agr", kv.Value.AI_Agr), new SqlCeParameter("@Qtd", kv.Value.Qtd) });
                                            if (rst < 1)
                                            {
                                                MsgBox.Err("Erro ao inserir a agregação");
                                                CancelLan(e);
                                                return;
                                            }
                                        }
                                    }
                                }

                            }
                            if (!m_lan.Update())
                            {
                                MsgBox.Err(m_lan.GetLastError());
                                CancelLan(e);
                                return;
                            }
                        }
                        // Bound again so the row holds the AI_Lan and other values as they stand
                        // after the save.
                        BindRow(row);

                        // Clearing Record and the aggregation list closes the pending line. A new
                        // input row is appended only if the last row now holds a code; otherwise
                        // focus returns to the existing empty last row.
                        m_lan.Record = null;
                        m_lan.m_ArrayLanAgrRec = null;
                        object test = m_CtrlSmartGrid.Rows[m_CtrlSmartGrid.Rows.Count - 1]["CodArt"];
                        if (test != null && test.ToString() != string.Empty)
                        {
                            m_CtrlSmartGrid.AddEmptyRow();
                        }
                        else
                        {
                            m_CtrlSmartGrid.ActivateCell(m_CtrlSmartGrid.Rows.Count - 1, m_colCodArt.Index);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Linear search from the top for the first row whose CodArt text equals codart exactly, so
        /// case differences do not match. GetRow returns null for the input row, so a match there
        /// yields null.
        /// </summary>
        private LanRecGrid FindLanInGrid(string codart)
        {
            LanRecGrid res = null;
            for (int i = 0; i < m_CtrlSmartGrid.Rows.Count; i++)
            {
                if (m_CtrlSmartGrid.Rows[i]["CodArt"] != null)
                {
                    if (m_CtrlSmartGrid.Rows[i]["CodArt"].ToString() == codart)
                    {
                        res = GetRow(i);
                        break;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Devolve os campos de uma linha em LanRecGrid
        /// O argumento i tem de ser válido ou a funcção devolve sempre null
        /// </summary>
        LanRecGrid GetRow(int i)
        {
            LanRecGrid res = null;
            // The input row (IdxRowInput), like -1 and any index out of range, returns null. The
            // field names must match SetRowFieldName.
            if (i >= 0 && i < IdxRowInput)
            {
                Row row = m_CtrlSmartGrid.Rows[i];

                // The LanRecGrid is built from m_lan.CreateRecord() and then every field is set
                // from the cell of the same name, with Desconto going to Descnt and MotReg to
                // MotRegF. Values are parsed with the current culture; a null cell other than Obs,
                // or text that does not parse, throws.
                res = new LanRecGrid(m_lan.CreateRecord());
                res.Obs = row["Obs"] == null ? null : row["Obs"].ToString();
                res.AI_Lan = long.Parse(row["AI_Lan"].ToString());
                res.AI_Doc = long.Parse(row["AI_Doc"].ToString());
                res.AI_Art = long.Parse(row["AI_Art"].ToString());
                res.Qtd = double.Parse(row["Qtd"].ToString());
                res.QtdA = long.Parse(row["QtdA"].ToString());
                res.UniB = double.Parse(row["UniB"].ToString());
                res.UniL = double.Parse(row["UniL"].ToString());
                res.Descnt = short.Parse(row["Desconto"].ToString());
                res.TxIVA = short.Parse(row["TxIVA"].ToString());
                res.MovStock = byte.Parse(row["MovStock"].ToString());
                res.QtdBonus = double.Parse(row["QtdBonus"].ToString());
                res.QtdReg = double.Parse(row["QtdReg"].ToString());
                res.QtdAReg = long.Parse(row["QtdAReg"].ToString());
                res.MotRegF = short.Parse(row["MotReg"].ToString());
                res.TransfDe = long.Parse(row["TransfDe"].ToString());
                res.NrLan = long.Parse(row["NrLan"].ToString());
                res.Pendente = bool.Parse(row["Pendente"].ToString());
                // Remembering the index lets the save step remove this row when the line is
                // replaced by a top-up.
                res.GridRow = i;
            }
            return res;
        }

        /// <summary>
        /// Cancela a inserção do lançamento actual
        /// </summary>
        /// <param name="e"></param>
        private void CancelLan(SelectionChangingEventArgs e)
        {
            // Cancels the selection move, ends the edit and clears the row being moved to, then
            // drops the pending record and the remembered duplicate. m_lan.m_ArrayLanAgrRec is
            // left as it is.
            e.Cancel = true;
            m_CtrlSmartGrid.EndEdit();
            m_CtrlSmartGrid.ClearRow(e.NewActiveRowIndex);
            m_lan.Record = null;
            m_oldLan = null;
        }

        private void BindRow(Row r)
        {
            // Copies m_lan.Record and its article's CodArt into the row using the names set in
            // SetRowFieldName. A null row does nothing, but m_lan.Record and its article must be
            // set.
            if (r == null)
            {
                return;
            }
            r["CodArt"] = m_lan.GetHndCArtigo().Record.CodArt;
            r["AI_Lan"] = m_lan.Record.AI_Lan;
            r["AI_Doc"] = m_lan.Record.AI_Doc;
            r["AI_Art"] = m_lan.Record.AI_Art;
            r["Qtd"] = m_lan.Record.Qtd;
            r["QtdA"] = m_lan.Record.QtdA;
            r["UniB"] = m_lan.Record.UniB;
            r["UniL"] = m_lan.Record.UniL;
            r["Desconto"] = m_lan.Record.Descnt;
            r["TxIVA"] = m_lan.Record.TxIVA;
            r["Obs"] = m_lan.Record.Obs;
            r["MovStock"] = m_lan.Record.MovStock;
            r["QtdBonus"] = m_lan.Record.QtdBonus;
            r["Pendente"] = m_lan.Record.Pendente;
            r["MotReg"] = m_lan.Record.MotRegF;
            r["QtdReg"] = m_lan.Record.QtdReg;
            r["QtdAReg"] = m_lan.Record.QtdAReg;
            r["TransfDe"] = m_lan.Record.TransfDe;
            r["NrLan"] = m_lan.Record.NrLan;
        }

        /// <summary>
        /// Devolve o lançamento selecionado na lista como {@link LanRec }
        /// </summary>
        public LanRec GetSelectedRow()
        {
            // Null when nothing is selected (index -1) or when the input row is active, so callers
            // treat both as no selection.
            return GetRow(m_CtrlSmartGrid.ActiveRowIndex);
        }

        /// <summary>
        /// regulariza o lançamento selecionado na lista
        /// </summary>
        public void ForcarRegularizacao()
        {
            // The reason is chosen before a line is checked, so with no selection the list still
            // appears first. The line is reloaded through m_lan.Get by document, line and
            // MovStock, regularized, and its row rebound whether or not that succeeded; any
            // failure shows m_lan's last error.
            MotivoRegRec motreg = null;
            using (QUAVADEX.Forms.Form_ListTableData form = new QUAVADEX.Forms.Form_ListTableData(m_db, Ctx.Listar, Ctrl.CtrlAdvListTableData.TableTemplate.MRegF))
            {
                form.ShowDialog();
                if (form.DialogResult == DialogResult.OK)
                {
                    motreg = form.SelectedRow as MotivoRegRec;
                }
            }
            if (motreg != null)
            {
                LanRec rec = GetSelectedRow();
                if (rec == null)
                {
                    MsgBox.Info("Seleccione um lançamento.");
                    return;
                }
                bool res = m_lan.Get(rec.AI_Doc, rec.AI_Lan, rec.MovStock);
                if (res)
                {
                    res = m_lan.ForcarRegularizacao(motreg.MotReg);
                    BindRow(m_CtrlSmartGrid.Rows[m_CtrlSmartGrid.ActiveRowIndex]);
                }
                if (!res)
                {
                    MsgBox.Err(m_lan.GetLastError());
                }
            }
        }

        /// <summary>
        /// visualiza info do lancamento selecionado na lista
        /// </summary>
        public void ViewInfoLancamento()
        {
            // Reloads the selected line into m_lan and opens it read-only in the Visualizar
            // context.
            LanRec rec = GetSelectedRow();
            if (rec == null)
            {
                MsgBox.Info("Seleccione um lançamento.");
                return;
            }
            bool res = m_lan.Get(rec.AI_Doc, rec.AI_Lan, rec.MovStock);
            if (!res)
            {
                MsgBox.Err(m_lan.GetLastError());
                return;
            }
            using (QUAVADEX.Forms.Form_LancDetail form = new QUAVADEX.Forms.Form_LancDetail(m_lan, Ctx.Visualizar))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// visualiza e edita o detalhe do lancamento selecionado na lista
        /// </summary>
        public void ViewDetailLancamento()
        {
            // Lines with TransfDe above 0 are refused. After OK, the form's Lanrec becomes
            // m_lan.Record and is saved with Update; the grid row is rebound and repainted only
            // when the save succeeds.
            LanRec rec = GetSelectedRow();
            if (rec == null)
            {
                MsgBox.Info("Seleccione um lançamento.");
                return;
            }
            if (rec.TransfDe > 0)
            {
                MsgBox.Info("O lançamento está a ser usado em transferência de documentos. Não pode ser alterado.");
                return;
            }
            bool res = m_lan.Get(rec.AI_Doc, rec.AI_Lan, rec.MovStock);
            if (!res)
            {
                MsgBox.Err(m_lan.GetLastError());
                return;
            }
            using (QUAVADEX.Forms.Form_LancDetail form = new QUAVADEX.Forms.Form_LancDetail(m_lan, Ctx.Editar))
            {
                form.ShowDialog();
                if (form.DialogResult == DialogResult.OK)
                {
                    m_lan.Record = form.Lanrec;
                    if (m_lan.Update())
                    {
                        BindRow(m_CtrlSmartGrid.Rows[m_CtrlSmartGrid.ActiveRowIndex]);
                        m_CtrlSmartGrid.Refresh();
                        MsgBox.Info("O lançamento foi atualizado.");
                    }
                    else
                    {
                        MsgBox.Err(m_lan.GetLastError());
                    }
                }
            }
        }

        /// <summary>
        /// Anula o forçamento da regularização, repondo o registo na listagem
        /// </summary>
        public void AnularRegularizacaoForcada()
        {
            // Same flow as ForcarRegularizacao without choosing a reason. The row is rebound from
            // m_lan after the undo is attempted.
            LanRec rec = GetSelectedRow();
            if (rec == null)
            {
                MsgBox.Info("Seleccione um lançamento.");
                return;
            }
            bool res = m_lan.Get(rec.AI_Doc, rec.AI_Lan, rec.MovStock);
            if (res)
            {
                res = m_lan.AnularRegularizacaoForcada();
                BindRow(m_CtrlSmartGrid.Rows[m_CtrlSmartGrid.ActiveRowIndex]);
            }
            if (!res)
            {
                MsgBox.Err(m_lan.GetLastError());
            }
        }

        /// <summary>
        /// remove da lista o registo selecionado
        /// </summary>
        /// <param name="ask">quando true confirma a ação junto do utilizador</param>
        public void DeleteRow(bool ask)
        {
            // Only real lines qualify, never -1 or the input row. When ask is false, no
            // confirmation is shown. After a successful Delete(0), the row is removed and focus
            // moves to the code cell of the last row, which is made editable.
            bool go = false;
            if (m_CtrlSmartGrid.ActiveRowIndex > -1 && m_CtrlSmartGrid.ActiveRowIndex < IdxRowInput)
            {
                if (ask)
                {
                    go = MsgBox.YesAnswer_Critical("Tem a certeza de que pretende eliminar o lançamento?");
                }
                else
                {
                    go = true;
                }
                if (go)
                {
                    LanRec rec = GetSelectedRow();
                    if (m_lan.Get(rec.AI_Doc, rec.AI_Lan, rec.MovStock))
                    {
                        if (m_lan.Delete(0))
                        {
                            m_CtrlSmartGrid.Rows.RemoveAt(m_CtrlSmartGrid.ActiveRowIndex);
                            m_CtrlSmartGrid.ActivateCell(m_CtrlSmartGrid.Rows.Count - 1, m_colCodArt.Index);
                            ChageRowInput(true);
                            m_CtrlSmartGrid.EditSelectedCell();
                        }
                    }
                    else
                    {
                        MsgBox.Err(m_lan.GetLastError());
                        return;
                    }

                }
            }
            else
            {
                MsgBox.Info("Seleccione um lançamento.");
            }

        }

        /// <summary>
        /// Index of the input row: the last row when inserting or editing, the only contexts in
        /// which Init adds one. In any other context it is Rows.Count, which no row has.
        /// </summary>
        internal int IdxRowInput
        {
            // For example, with 6 rows the value is 5 when inserting or editing and 6 otherwise.
            get { return (m_ctx == Ctx.Editar || m_ctx == Ctx.Inserir) ? m_CtrlSmartGrid.Rows.Count - 1 : m_CtrlSmartGrid.Rows.Count; }
        }

        /// <summary>
        /// All three columns switch together between Input and ReadOnly. Edit mode is per column,
        /// so it must be reset each time the active row changes.
        /// </summary>
        private void ChageRowInput(bool edit)
        {
            if (edit)
            {
                m_colCodArt.EditMode = EditMode.Input;
                m_colQtd.EditMode = EditMode.Input;
                m_colEnd.EditMode = EditMode.Input;
            }
            else
            {
                m_colCodArt.EditMode = EditMode.ReadOnly;
                m_colQtd.EditMode = EditMode.ReadOnly;
                m_colEnd.EditMode = EditMode.ReadOnly;
            }
        }

        /// <summary>
        /// Qry para o grid principal
        /// </summary>
        private string Qry_LoadGrid()
        {
            // Placeholders are filled by position. For AI_Doc 42 the text is SELECT A.CodArt,L.*
            // FROM TBL_DocLan L JOIN TBL_Art A ON L.AI_Art=A.AI_Art AND L.AI_Doc=42; which gives
            // every line of the document with its article code first.
            return string.Format("SELECT A.{3},L.* FROM {1} L JOIN {0} A ON L.{5}=A.{2} AND L.{4}={6};",
                                  new string[] {  "TBL_Art"
                                                , "TBL_DocLan"
                                                , "AI_Art"
                                                , "CodArt"
                                                , "AI_Doc"
                                                , "AI_Art"
                                                , m_doc.Record.AI_Doc.ToString()}
                                  );
        }

        /// <summary>
        /// Calcula o total do documento
        /// </summary>
        public void CalculaTotal()
        {
            // pode dar erro se a janela estiver a ser destruida
            if (m_doc != null && !m_doc.IsDisposed)
            {
                // Only recalculates the document total; unlike Close, nothing is saved.
                m_doc.CalcTotal();
            }
        }

        public void SetGridConfig()
        {
            m_CtrlSmartGrid.SetDefaultConfig();
            int grosswidth = m_CtrlSmartGrid.Width;
            // Widths are shares of the grid width. At the initial 240 pixels the code column gets
            // 127, quantity gets 108, and end gets 2, since Convert.ToInt32 rounds 2.4 to 2.
            m_colCodArt.Width = Convert.ToInt32(grosswidth * 53 * 0.01);
            m_colQtd.Width = Convert.ToInt32(grosswidth * 45 * 0.01);
            m_colEnd.Width = Convert.ToInt32(grosswidth * 0.01);
            m_colCodArt.DataMember = "CodArt";
            m_colQtd.DataMember = "Qtd";
            // Names and types are parallel arrays of 19 entries matched by position. GetRow and
            // BindRow use exactly these names, so a field added here must also be added there.
            m_CtrlSmartGrid.SetRowFieldName(new string[] { "CodArt", "AI_Lan", "AI_Doc", "AI_Art", "Qtd", "QtdA", "UniB", "UniL", "Desconto", "TxIVA", "Obs", "MovStock", "QtdBonus",
                                                          "Pendente", "MotReg", "QtdReg", "QtdAReg", "TransfDe", "NrLan"
            });
            m_CtrlSmartGrid.SetRowFieldType(new Type[] { typeof(string), typeof(long), typeof(long), typeof(long), typeof(double), typeof(long), typeof(double), typeof(double), typeof(Int16), 
                                                        typeof(Int16), typeof(string), typeof(byte), typeof(double), typeof(Boolean), typeof(Int16), typeof(double), typeof(long), typeof(long), typeof(long)});
        }

        public void Close()
        {
            // Recalculates and saves the document, showing its last error if Update fails, then
            // disposes m_lan. Init must have run first, since m_doc is used without a null check.
            m_doc.CalcTotal();
            if (!m_doc.Update())
            {
                MsgBox.Err(m_doc.GetLastError());
            }

            if (m_lan != null && !m_lan.IsDisposed)
            {
                m_lan.Dispose();
                m_lan = null;
            }
        }

        /// <summary>
        /// Disposes designer components when disposing is true; m_lan is released by Close, not
        /// here.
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
        /// Designer layout: three text-box columns inside a grid that fills the control. The widths
        /// set here are replaced by SetGridConfig.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_CtrlSmartGrid = new CtrlSmartGrid();
            this.m_colCodArt = new Column();
            this.m_colQtd = new Column();
            this.m_colEnd = new Column();
            this.m_styleint = new Style();
            this.m_stylefloat = new Style();
            this.SuspendLayout();
            // 
            // m_CtrlSmartGrid
            // 
            this.m_CtrlSmartGrid.Columns.Add(this.m_colCodArt);
            this.m_CtrlSmartGrid.Columns.Add(this.m_colQtd);
            this.m_CtrlSmartGrid.Columns.Add(this.m_colEnd);
            this.m_CtrlSmartGrid.Dock = DockStyle.Fill;
            this.m_CtrlSmartGrid.KeyNavigationEx = false;
            this.m_CtrlSmartGrid.Location = new Point(0, 0);
            this.m_CtrlSmartGrid.Name = "m_CtrlSmartGrid";
            this.m_CtrlSmartGrid.Size = new Size(240, 320);
            this.m_CtrlSmartGrid.Styles.Add(this.m_styleint);
            this.m_CtrlSmartGrid.Styles.Add(this.m_stylefloat);
            this.m_CtrlSmartGrid.TabIndex = 0;
            // 
            // m_colCodArt
            // 
            this.m_colCodArt.Alignment = Alignment.MiddleLeft;
            this.m_colCodArt.CellEdit = CellEditType.TextBox;
            this.m_colCodArt.HeaderText = "Referência";
            this.m_colCodArt.Name = "m_colCodArt";
            this.m_colCodArt.Width = 127;
            // 
            // m_colQtd
            // 
            this.m_colQtd.Alignment = Alignment.MiddleLeft;
            this.m_colQtd.AlternatingStyle = "m_stylefloat";
            this.m_colQtd.CellEdit = CellEditType.TextBox;
            this.m_colQtd.HeaderText = "Quantidade";
            this.m_colQtd.Name = "m_colQtd";
            this.m_colQtd.SelectionStyle = "m_stylefloat";
            this.m_colQtd.Style = "m_stylefloat";
            this.m_colQtd.Width = 110;
            // 
            // m_colEnd
            // 
            this.m_colEnd.CellEdit = CellEditType.TextBox;
            this.m_colEnd.MinimumWidth = 1;
            this.m_colEnd.Name = "m_colEnd";
            this.m_colEnd.Width = 1;
            // 
            // m_styleint
            // 
            this.m_styleint.Name = "m_styleint";
            this.m_styleint.TextAlignment = Alignment.MiddleRight;
            // 
            // m_stylefloat
            // 
            this.m_stylefloat.FormatString = "{0:0.000}";
            this.m_stylefloat.Name = "m_stylefloat";
            this.m_stylefloat.TextAlignment = Alignment.MiddleRight;
            // 
            // CtrlLancamento
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.m_CtrlSmartGrid);
            this.Name = "CtrlLancamento";
            this.Size = new Size(240, 320);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// local defenition of lan rec
        /// </summary>
        private class LanRecGrid : LanRec
        {
            /// <summary>
            /// -1 means the record is not tied to a grid row. The save step removes m_oldLan's row
            /// only when this is not -1.
            /// </summary>
            private int m_gridRow = -1;
            

            public LanRecGrid()
                : base()
            {

            }

            /// <summary>
            /// Builds from an existing LanRec. GetRow and the top-up path rely on this constructor,
            /// and GridRow stays -1 until GetRow sets it.
            /// </summary>
            public LanRecGrid(LanRec rec)
                : base(rec)
            {

            }

            public LanRecGrid(SqlCeUpdatableRecord rec)
                : base(rec)
            {
            }


            /// <summary>
            /// Grid index the record was read from, set by GetRow.
            /// </summary>
            public int GridRow
            {
                get { return m_gridRow; }
                set { m_gridRow = value; }
            }
        }
    }
}
