/*
 * Lets the user view and enter the grouped entries of one document line in a grid loaded from the
 * database. Each entry is a quantity tied to a group record keyed by serial number, lot or expiry
 * date. Init must run first: it takes the line and its article from the document, builds the
 * columns from the article's controls and sets the grid's load query. Load then fills the grid and
 * rebuilds the line's sorted list of entries, keyed by group id. In the IN and CO contexts the
 * last row is an entry row: the selection-changing handler checks each cell as the user leaves it,
 * and reaching the end column inserts or updates the group record, rebinds the row and opens a new
 * entry row. GetRow and BindRow convert between grid rows and records, and DeleteRow removes a
 * committed row from the grid, the list and the table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using Resco.Controls.SmartGrid;
using Resco.Controls.OutlookControls;
using Alignment = Resco.Controls.SmartGrid.Alignment;

using RALTAREL;
using RALTAREL.BD;
using RALTAREL.Docum;
using RALTAREL.Util;
using RALTAREL.BD.TBL;
using RALTAREL.Msg;

namespace QUAVADEX.Ctrl
{
    public class CtrlLancamentoAgr : UserControl
    {
        /// <summary>
        /// Column where entry starts. In each branch of SetGridConfig the key column (serial, lot
        /// or date) is added first, so it sits here.
        /// </summary>
        private const int FIRST_COL = 0;

        private Column c_Qtd;
        private Column c_NrSerie;
        private Column c_Lote;
        private Column c_DtVal;
        private Column c_Sup;
        /// <summary>
        /// Last column, bound to AI_Agr and kept almost zero-width. Moving onto it commits the
        /// entry row, and SelectionChanged moves the cursor past it.
        /// </summary>
        private Column c_EndLine;
        private OutlookDateTimePicker m_outlookDateTimePicker;
        /// <summary>
        /// Custom editor for the Qtd column: three decimals, with the up and down buttons hidden.
        /// </summary>
        private Resco.Controls.NumericUpDown.NumericUpDown m_numQtd;
        private Style m_styleint;
        private Style m_stylefloat;
        public CtrlSmartGrid m_CtrlSmartGrid;

        private DBObj m_db;
        /// <summary>
        /// IN and CO are the only contexts in which Load adds an entry row, so this value also
        /// decides where IdxRowInput points.
        /// </summary>
        private Ctx m_ctx;  // Faz com que os documentos de InV não sejam barrados
        
        private CDocumento m_doc;    // Documento
        private CLancamento m_lan;   // Lancamento
        /// <summary>
        /// Scratch holder for the row being entered. Its Record is created when the first column is
        /// left and set to null after a commit or a cancel. GetRow also uses it to create records.
        /// </summary>
        private CLancamentoAgr m_lanAgr; // Lancamento artigo agrupado 

        private ArtRec m_artRec;    // Artigo do lançamento

        /// <summary>
        /// Grid row that already holds the same group as the entry row. It is set when the first
        /// column is left, summed into Qtd and removed on commit, and cleared by CancelLan.
        /// </summary>
        private LanRecGrid m_oldLanAgr;    // lanAgr a ser acumulado 
        private DocUtil m_docUtil;

        /// <summary>
        /// An entry record that also remembers the grid row it was read from, so a duplicate can be
        /// removed by index.
        /// </summary>
        private class LanRecGrid : LanAgrRec
        {
            private int m_gridRow = -1;
            public LanRecGrid()
            {
            }
            public LanRecGrid(LanAgrRec rec)
            :base(rec)
            {
            }
            public LanRecGrid(SqlCeUpdatableRecord rec)
            :base (rec)
            {

            }
            /// <summary>
            /// Stays -1 unless GetRow set it, which happens only for committed rows.
            /// </summary>
            public int GridRow { get { return m_gridRow; } set { m_gridRow = value; } }
        }   // LanRecGrid

        /// <summary>
        /// C'tor
        /// </summary>
        public CtrlLancamentoAgr()
        {
            InitializeComponent();                        
        }   // CtrlLancamentoAgr

        /// <summary>
        /// Inits this instance.
        /// </summary>
        /// <param name="db">The db.</param>
        /// <param name="doc">The doc.</param>
        public void Init(DBObj db, CDocumento doc, Ctx ctx)
        {
            // The order matters: SetGridConfig reads m_artRec, and Qry_LoadGrid reads
            // m_lan.Record, so both must be set before those calls below.
            m_ctx = ctx;
            m_db = db;
            m_doc = doc;
            m_lan = doc.GetHndCLancamento();
            m_artRec = m_lan.GetHndCArtigo().Record;

            m_docUtil = new DocUtil();
            // One handler, reused for every row entered through this control and released by
            // Close.
            m_lanAgr = new CLancamentoAgr(m_lan, db);
            
            // Columns depend on which of serial, lot and date the article controls.
            SetGridConfig();

            m_CtrlSmartGrid.SelectionChanging += new SelectionChangingHandler(m_CtrlSmartGrid_SelectionChanging);
            m_CtrlSmartGrid.SelectionChanged += new EventHandler(m_CtrlSmartGrid_SelectionChanged);

            // The grid connector gets its own connection, built from the db connection string.
            m_CtrlSmartGrid.DbConnector.Command = new SqlCeCommand();
            m_CtrlSmartGrid.DbConnector.Command.Connection = new SqlCeConnection(db.ConString);
            // The line id is placed into the query text now, so Load always reloads this same
            // line.
            m_CtrlSmartGrid.DbConnector.CommandText = Qry_LoadGrid();           
        }   // Init
        
        /// <summary>
        /// Loads this instance.
        /// </summary>
        public void Load()
        { 
            // A fresh list replaces any earlier one, so every Load rebuilds it from the grid
            // alone.
            m_lan.m_ArrayLanAgrRec = new SortedList<long, LanAgrRec>();

            // Runs the query set in Init and fills the rows.
            m_CtrlSmartGrid.Reload();

            if (m_ctx == Ctx.IN || m_ctx == Ctx.CO)
            {
                // Blank row at the end, used for entering new entries; IdxRowInput then points to
                // it.
                m_CtrlSmartGrid.AddEmptyRow();
            }

            // The loop stops before the entry row, which GetRow never reads.
            for (int i = 0; i < IdxRowInput; ++i )
            {
                LanAgrRec rec = GetRow(i);
                // SortedList.Add throws if two loaded rows share the same AI_Agr.
                m_lan.m_ArrayLanAgrRec.Add(rec.AI_Agr, rec);
            }
        }   // Load
                        
        /// <summary>
        /// Gets the documento.
        /// </summary>
        /// <value></value>
        public CDocumento Documento
        {
            get { return m_doc; }
        }   // Documento
        
        /// <summary>
        /// Runs after the move. It skips over the end column and switches editing on only while the
        /// entry row is active.
        /// </summary>
        private void m_CtrlSmartGrid_SelectionChanged(object sender, EventArgs e)
        {
            // Caso do primeiro artigo a ser lançado - coluna Endlinha:
            // - Mudar a coluna ativa
            if (m_CtrlSmartGrid.ActiveColumnIndex == c_EndLine.Index && m_CtrlSmartGrid.ActiveRowIndex < m_CtrlSmartGrid.Rows.Count-1)
            {
                // Landing on the end column of a row that is not the last moves on to the first
                // column of the next row.
                m_CtrlSmartGrid.ActivateCell(m_CtrlSmartGrid.ActiveRowIndex+1, FIRST_COL);
            }   // if(termina grid)

            if (m_CtrlSmartGrid.ActiveRowIndex == IdxRowInput)
            {
                // Editing mode is set on whole columns, so it has to be switched on here and off
                // again whenever another row gets focus.
                ChageRowInput(true);
                m_CtrlSmartGrid.EditSelectedCell();
            }
            else
            {
                ChageRowInput(false);
            }
        }   // m_CtrlSmartGrid_SelectionChanged

        /// <summary>
        /// Eventos quando a coluna na grid tiver seu estado modificado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_CtrlSmartGrid_SelectionChanging(object sender, SelectionChangingEventArgs e)
        {
            string sValue = null;
            Row r;

            // Editing is set for the target row before the move is checked, so that it is already
            // in place when the move is cancelled further down.
            if (e.NewActiveRowIndex == IdxRowInput)
            {
                ChageRowInput(true);
            }
            else
            {
                ChageRowInput(false);
            }


            // Preenche valores das colunas
            if (e.OldActiveRowIndex != e.NewActiveRowIndex && e.OldActiveColumnIndex == FIRST_COL)
            {
                // Leaving the entry row from its first column throws away the half-typed key, so
                // no partial entry is left behind.
                if (e.OldActiveRowIndex == IdxRowInput)
                {
                    m_CtrlSmartGrid.ClearRow(e.OldActiveRowIndex);
                    m_CtrlSmartGrid.EditingTextBox.Text = string.Empty;
                }

                m_CtrlSmartGrid.EndEdit(); // Confirma o valor
                
            }   //if(modifica linha)

            // The entry row can only be entered at its first column; any other target column is
            // refused.
            if (e.OldActiveRowIndex != e.NewActiveRowIndex && e.NewActiveRowIndex == IdxRowInput && e.NewActiveColumnIndex != FIRST_COL)
            {
                e.Cancel = true;
                return;
            }

            // Everything below handles moves between cells inside the entry row.
            if (e.OldActiveRowIndex == e.NewActiveRowIndex && e.NewActiveRowIndex != -1  && e.NewActiveRowIndex == IdxRowInput )
            {
                r = m_CtrlSmartGrid.SelectedCell.Row;
                ArtAgrRec artAgr = null;

                // Moving right past an empty cell is refused. For example, from column 0 to 1 with
                // nothing typed, the move is cancelled.
                if (e.NewActiveColumnIndex > 0 && m_CtrlSmartGrid.SelectedCell.ColumnIndex < e.NewActiveColumnIndex && string.IsNullOrEmpty(m_CtrlSmartGrid.EditingTextBox.Text))
                {
                    e.Cancel = true;
                    return;
                }

                if (e.OldActiveColumnIndex == FIRST_COL)
                {
                    // Valida o lançamento
                    sValue = m_CtrlSmartGrid.EditingTextBox.Text;

                    // Each new entry starts with quantity 1. In serial-number mode there is no Qtd
                    // column, so it stays 1.
                    m_lanAgr.Record = m_lanAgr.CreateRecord();
                    m_lanAgr.Record.Qtd = 1;
                    r["Qtd"] = m_lanAgr.Record.Qtd;

                    // Caso não exista o artigo
                    if (m_artRec.IsNrSerieMainCtrl())
                    {
                        // The typed key is looked up in the way the article is mainly controlled.
                        // Serial lookup uses only the text, while lot and date also use the
                        // article id.
                        artAgr = m_docUtil.GetArtigoAgrSerie(sValue, m_db);
                    }
                    else if (m_artRec.IsLoteMainCtrl())
                    {
                        artAgr = m_docUtil.GetArtigoAgrLote(m_lan.Record.AI_Art, sValue, m_db);
                    }
                    else if (m_artRec.IsDtValMainCtrl())
                    {
                        long lData;
                        try
                        {
                            // The date key must be typed as a whole number. Text that is not a
                            // number cancels the move.
                            lData = Convert.ToInt64(sValue);
                        }
                        catch
                        {
                            e.Cancel = true;
                            return;
                        }
                        artAgr = m_docUtil.GetArtigoAgrData(m_lan.Record.AI_Art, lData, m_db);
                    }

                    // Zero marks a key with no group yet; the commit step then creates one.
                    m_lanAgr.Record.AI_Agr = artAgr == null ? 0 : artAgr.AI_Agr;
                    m_oldLanAgr = FindLanInGrid(m_lanAgr.Record.AI_Agr);
                    if (m_oldLanAgr != null)
                    {
                        // Caso tenha agrupamento por Nr. Série
                        if (m_artRec.IsNrSerieMainCtrl())
                        {
                            // A serial number may appear only once, so a duplicate is refused
                            // outright.
                            m_CtrlSmartGrid.EditingTextBox.Text = string.Empty;
                            CancelLan(e);
                            MsgBox.Info("Já existe este lançamento.");
                            return;
                        }

                        if (!MsgBox.YesAnswer("Já existe este lançamento. Atualizar?"))
                        {
                            CancelLan(e);
                            return;
                        }

                        // Copies the existing entry but resets Qtd to 1. For example, an old Qtd
                        // of 4 becomes 5 if the user leaves Qtd at 1, because the old value is
                        // added when the Qtd column is left.
                        m_lanAgr.Record = new LanAgrRec(m_oldLanAgr);
                        m_lanAgr.Record.Qtd = 1;
                    }

                    // Shows the found entry's values in the entry row.
                    BindRow(r);
                }
                else if (e.OldActiveColumnIndex == c_Qtd.Index)
                {
                    r["Qtd"] = sValue = m_CtrlSmartGrid.EditingTextBox.Text;
                    double dValue;

                    try
                    {
                        // Parsed with Numbers.nfi. Text that cannot be parsed keeps the cursor in
                        // the cell.
                        dValue = double.Parse(sValue, Numbers.nfi);
                    }
                    catch
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (m_oldLanAgr != null)
                    {
                        // For example, old 4 and typed 2 shows "(4)+(2)=6". A No answer cancels,
                        // and a Yes stores 6.
                        if (!MsgBox.YesAnswer(string.Format("Qtd anterior: {0}\nQtd atual: ({0})+({1})={2}.\n\n Confirma lançamento", m_oldLanAgr.Qtd, dValue, m_oldLanAgr.Qtd + dValue)))
                        {
                            e.Cancel = true;
                            return;
                        }
                        
                        dValue += m_oldLanAgr.Qtd;
                    }

                    // The sum is written back to the editor as well, so that EndEdit does not put
                    // back the typed value.
                    m_CtrlSmartGrid.EditingTextBox.Text = dValue.ToString(Numbers.GetStringFormatQtd(), Numbers.nfi);
                    m_lanAgr.Record.Qtd = dValue;
                    r["Qtd"] = dValue;
                }
                else if (e.OldActiveColumnIndex == c_NrSerie.Index)
                {
                    r["NrSerie"] = sValue = m_CtrlSmartGrid.EditingTextBox.Text;
                }
                else if (e.OldActiveColumnIndex == c_Lote.Index)
                {
                    r["Lote"] = sValue = m_CtrlSmartGrid.EditingTextBox.Text;
                }
                else if (e.OldActiveColumnIndex == c_DtVal.Index)
                {
                    r["DtVal"] = sValue = m_CtrlSmartGrid.EditingTextBox.Text;
                }

                // Reaching the end column commits the entry row.
                if (e.NewActiveColumnIndex == c_EndLine.Index)
                {
                    if (m_lan == null || m_lan.Record == null)
                    {
                        return;
                    }

                    m_CtrlSmartGrid.EndEdit(); // Confirma o valor

                    // The earlier row for the same group is dropped, because the entry row now
                    // carries the summed quantity.
                    if (m_oldLanAgr != null && m_oldLanAgr.GridRow != -1)
                    {
                        m_CtrlSmartGrid.Rows.RemoveAt(m_oldLanAgr.GridRow); // Retira lancamento antigo
                    }

                    CArtigoAgr artAgrH = m_lanAgr.GetHndCArtigoAgr();

                    // A group id of zero means the key is new, so a group record is inserted with
                    // the next id. Otherwise the existing group is updated.
                    if (m_lanAgr.Record.AI_Agr == 0)
                    {
                        // AIArt, Data
                        artAgr = new ArtAgrRec();
                        artAgr.AI_Agr = artAgrH.NextID();
                        artAgr.AI_Art = m_artRec.AI_Art;
                        if (m_artRec.CtrlNrSerie()) artAgr.NrSerie = r["NrSerie"].ToString();
                        if (m_artRec.CtrlLotes()) artAgr.Lote = r["Lote"].ToString();
                        // The date cell is converted with Convert.ToInt64, which throws on text
                        // that is not a number.
                        if (m_artRec.CtrlDtVal()) artAgr.DtVal = Convert.ToInt64(r["DtVal"].ToString());

                        artAgrH.Record = artAgr;
                        // If the insert fails, the error is shown and the whole row is cleared
                        // through CancelLan.
                        if (!artAgrH.Insert())
                        {
                            MsgBox.Err(artAgrH.GetLastError());
                            CancelLan(e);
                            return;
                        }

                        r["AI_Agr"] = artAgr.AI_Agr;
                        m_lanAgr.Record.AI_Agr = artAgr.AI_Agr;
                        // The new id is also written to the row and the record, so later duplicate
                        // checks and deletes find it.
                        m_lan.m_ArrayLanAgrRec.Add(artAgr.AI_Agr, m_lanAgr.Record);
                    }
                    else
                    {
                        artAgr = new ArtAgrRec();
                        artAgr.AI_Agr = m_lanAgr.Record.AI_Agr;
                        artAgr.AI_Art = m_artRec.AI_Art;
                        if (m_artRec.CtrlNrSerie()) artAgr.NrSerie = r["NrSerie"].ToString();
                        if (m_artRec.CtrlLotes()) artAgr.Lote = r["Lote"].ToString();
                        if (m_artRec.CtrlDtVal()) artAgr.DtVal = Convert.ToInt64(r["DtVal"].ToString());
                        
                        artAgrH.Record = artAgr;
                        if (!artAgrH.Update())
                        {
                            MsgBox.Err(artAgrH.GetLastError());
                            CancelLan(e);
                            return;
                        }
                        
                        // The list entry is replaced when present and added otherwise, so updating
                        // does not hit SortedList.Add's duplicate-key exception.
                        if (m_lan.m_ArrayLanAgrRec.ContainsKey(m_lanAgr.Record.AI_Agr))
                        {
                            m_lan.m_ArrayLanAgrRec[m_lanAgr.Record.AI_Agr] = m_lanAgr.Record;
                        }
                        else
                        {
                            m_lan.m_ArrayLanAgrRec.Add(m_lanAgr.Record.AI_Agr, m_lanAgr.Record);
                        }
                    }   // else(AI_Agr = 0)

                    BindRow(r);

                    // Prepara a próxima linha
                    m_lanAgr.Record = null;

                    object valCheck = null;
                    // Cria nova linha se não estiver preenchida a última (caso nrserie simples)
                    if (m_artRec.IsNrSerieMainCtrl())
                    {
                        valCheck = m_CtrlSmartGrid.Rows[m_CtrlSmartGrid.Rows.Count - 1]["NrSerie"];
                    }
                    else if (m_artRec.IsLoteMainCtrl())
                    {
                        valCheck = m_CtrlSmartGrid.Rows[m_CtrlSmartGrid.Rows.Count - 1]["Lote"];
                    }
                    else if (m_artRec.IsDtValMainCtrl())
                    {
                        valCheck = m_CtrlSmartGrid.Rows[m_CtrlSmartGrid.Rows.Count - 1]["DtVal"];
                    }

                    if (valCheck != null && valCheck.ToString() != string.Empty)
                    {
                        // A filled last row means the committed row was the entry row, so a blank
                        // one is appended.
                        m_CtrlSmartGrid.AddEmptyRow(); // Para caso a gride esteja completamente cheia, a gride não poderá rolar para baixo
                    }
                    else
                    {
                        // Otherwise the last row is still blank, and the cursor goes back to its
                        // first column.
                        m_CtrlSmartGrid.ActivateCell(m_CtrlSmartGrid.Rows.Count - 1, FIRST_COL);
                    }
                }   // if(EndLine)                
            }   // if(atualiza a última linha)
        }   // m_CtrlSmartGrid_SelectionChanging

        /// <summary>
        /// Returns the first committed row whose AI_Agr equals the given id, or null if there is
        /// none.
        /// </summary>
        private LanRecGrid FindLanInGrid(long ai_artagr)
        {
            LanRecGrid rec = null;
            // A row with a null AI_Agr cell is skipped before it is converted.
            for (int i = 0; i < m_CtrlSmartGrid.Rows.Count; ++i )
            {
                // The first match wins. Because GetRow skips the entry row, a match on the entry
                // row returns null and is not treated as a duplicate.
                if (m_CtrlSmartGrid.Rows[i]["AI_Agr"] != null && Convert.ToInt64(m_CtrlSmartGrid.Rows[i]["AI_Agr"].ToString()) == ai_artagr)
                {
                    rec = GetRow(i);
                    break;
                }
            }
            return rec;
        }

        /// <summary>
        /// Retorna registro da linha i
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        private LanRecGrid GetRow(int i)
        {
            LanRecGrid rec = null;
            // Only committed rows are read. The entry row (IdxRowInput) and -1 give null, which
            // also makes GetSelectedRow return null there.
            if (i >= 0 && i < IdxRowInput)
            {
                Row r = m_CtrlSmartGrid.Rows[i];
                // CreateRecord supplies a base record, and its fields are then overwritten from
                // the row.
                rec = new LanRecGrid( m_lanAgr.CreateRecord());
                
                rec.AI_Lan = long.Parse(r["AI_Lan"].ToString());
                rec.AI_Agr = long.Parse(r["AI_Agr"].ToString());
                // Unlike the Qtd column handler, these parses use the current culture, not
                // Numbers.nfi.
                rec.Qtd = double.Parse(r["Qtd"].ToString());
                rec.QtdA = long.Parse(r["QtdA"].ToString());
                rec.TpMov = short.Parse(r["TpMov"].ToString());
                rec.QtdBonus = double.Parse(r["QtdBonus"].ToString());
                rec.QtdAReg = long.Parse(r["QtdAReg"].ToString());
                rec.QtdReg = double.Parse(r["QtdReg"].ToString());

                // Lets the commit step remove this row later by its index.
                rec.GridRow = i;
            }
            return rec;
        }   // GetRow

        /// <summary>
        /// Cancela o lançamento corrente
        /// </summary>
        /// <param name="e"></param>
        private void CancelLan(SelectionChangingEventArgs e)
        {
            // Stops the move, confirms then clears the row being moved within, and drops both the
            // scratch record and the duplicate.
            e.Cancel = true;
            m_CtrlSmartGrid.EndEdit();
            m_CtrlSmartGrid.ClearRow(e.NewActiveRowIndex);

            m_lanAgr.Record = null;
            m_oldLanAgr = null;
        }   // CancelLan

        /// <summary>
        /// Writes the current group fields and the scratch entry record into a row. It has no
        /// effect on a null row.
        /// </summary>
        private void BindRow(Row r)
        {
            if (r == null)
            {
                return;
            }

            // When there is no group handler or record, the row gets an empty serial and lot and a
            // DtVal of 0.
            ArtAgrRec artAgr = (m_lanAgr.GetHndCArtigoAgr() == null) ? null : m_lanAgr.GetHndCArtigoAgr().Record;

            r["NrSerie"] = artAgr == null ? string.Empty : artAgr.NrSerie;
            r["Lote"] = artAgr == null ? string.Empty : artAgr.Lote;
            r["DtVal"] = artAgr == null ? 0L : artAgr.DtVal;
            r["AI_Lan"] = m_lanAgr.Record.AI_Lan;
            r["AI_Agr"] = m_lanAgr.Record.AI_Agr;
            r["Qtd"] = m_lanAgr.Record.Qtd;
            r["QtdA"] = m_lanAgr.Record.QtdA;
            r["TpMov"] = m_lanAgr.Record.TpMov;
            r["QtdBonus"] = m_lanAgr.Record.QtdBonus;
            r["QtdAReg"] = m_lanAgr.Record.QtdAReg;
            r["QtdReg"] = m_lanAgr.Record.QtdReg;
        }   // BindRow

        /// <summary>
        /// Retorna o Lancamento da linha activa
        /// </summary>
        /// <returns></returns>
        public LanAgrRec GetSelectedRow()
        {
            // Returns null for the entry row or when no row is active, because GetRow reads only
            // committed rows.
            return GetRow(m_CtrlSmartGrid.ActiveRowIndex);
        }   // GetSelectedRow

        /// <summary>
        /// Deletes the row.
        /// </summary>
        public void DeleteRow(bool ask)
        {
            // Only committed rows can be deleted. The entry row and "no selection" fall through to
            // the message.
            bool bConfirm = false;
            if (m_CtrlSmartGrid.ActiveRowIndex > -1 && m_CtrlSmartGrid.ActiveRowIndex < IdxRowInput)
            {
                if (ask)
                {
                   bConfirm = MsgBox.YesAnswer_Critical("Eliminar o lançamento?"); 
                }
                else
                {
                    bConfirm = true;
                }

                if (bConfirm)
                {
                    LanAgrRec rec = GetSelectedRow();

                    // SortedList.Remove does nothing if the key is not present.
                    m_lan.m_ArrayLanAgrRec.Remove(rec.AI_Agr);
                    
                    // Se não for um registro novo
                    if (rec.AI_Lan != 0)
                    {
                        // Builds the statement "DELETE FROM TBL_DocLanAgr WHERE AI_Lan=<line> AND
                        // AI_Agr=<group>;".
                        string sqlComm = string.Format("DELETE FROM {0} WHERE {1}={3} AND {2}={4};"
                                                    , "TBL_DocLanAgr", "AI_Lan", "AI_Agr"
                                                    , rec.AI_Lan, rec.AI_Agr);

                        m_db.ExecNonQuery(sqlComm, new SqlCeParameter[0]);
                    }

                    // The grid row is removed last, after the record was read from it.
                    m_CtrlSmartGrid.Rows.RemoveAt(m_CtrlSmartGrid.ActiveRowIndex);
                    // Focus returns to the last row and editing starts there, ready for the next
                    // entry.
                    m_CtrlSmartGrid.ActivateCell(m_CtrlSmartGrid.Rows.Count - 1, FIRST_COL);

                    ChageRowInput(true);
                    m_CtrlSmartGrid.EditSelectedCell();
                }
            }
            else
            {
                MsgBox.Info("Seleccione um lançamento.");
            }
        }   // DeleteRow

        /// <summary>
        /// Index of the entry row: the last row in the IN and CO contexts, the only ones in which
        /// Load adds one. In any other context it is Rows.Count, which no row has.
        /// </summary>
        internal int IdxRowInput
        {
            get { return (m_ctx == Ctx.IN || m_ctx == Ctx.CO) ? m_CtrlSmartGrid.Rows.Count - 1 : m_CtrlSmartGrid.Rows.Count; }
        }

        /// <summary>
        /// Muda input da linha corrente
        /// </summary>
        /// <param name="edit"></param>
        private void ChageRowInput(bool edit)
        {
            // Applies to every column of the grid, not to one row.
            for (int i = 0; i < m_CtrlSmartGrid.Columns.Count; ++i)
            {
                m_CtrlSmartGrid.Columns[i].EditMode = edit ? EditMode.Always : EditMode.Never;
            }
        }   // ChageRowInput

        /// <summary>
        /// Builds "SELECT A.NrSerie,A.Lote,A.DtVal,L.* FROM TBL_StkAgr A JOIN TBL_DocLanAgr L ON
        /// A.AI_Agr=L.AI_Agr AND L.AI_Lan=&lt;line id&gt;;". This gives the group's key fields next
        /// to each entry of the line.
        /// </summary>
        private string Qry_LoadGrid()
        {
            string qry = string.Format("SELECT A.{2},A.{3},A.{4},L.* FROM {0} A JOIN {1} L ON A.{5}=L.{6} AND L.{7}={8};"
                        , "TBL_StkAgr" // 0
                        , "TBL_DocLanAgr"
                        , "NrSerie"
                        , "Lote"
                        , "DtVal"
                        , "AI_Agr"
                        , "AI_Agr"
                        , "AI_Lan"
                        , m_lan.Record.AI_Lan
                        );
            return qry;
        }   // Qry_LoadGrid

        public void SetGridConfig()
        {
            m_CtrlSmartGrid.SetDefaultConfig();
            
            // Usable width; for example, a grid 240 wide gives 238.
            int iWidth = m_CtrlSmartGrid.Width-2;

            m_CtrlSmartGrid.SuspendLayout();
            this.SuspendLayout();


            c_NrSerie.DataMember = "NrSerie";
            c_Lote.DataMember = "Lote";
            c_DtVal.DataMember = "DtVal";
            c_Qtd.DataMember = "Qtd";
            c_EndLine.DataMember = "AI_Agr";
            // Cortar coluna da direita
            c_EndLine.Width = 0;

            // Serial-controlled articles get no Qtd column, since each serial counts once. Lot and
            // date articles end with Qtd.
            if (m_artRec.CtrlNrSerie())
            {
                m_CtrlSmartGrid.Columns.Add(c_NrSerie);
                if (m_artRec.CtrlLotes())
                {
                    m_CtrlSmartGrid.Columns.Add(c_Lote);
                }
                if (m_artRec.CtrlDtVal())
                {
                    m_CtrlSmartGrid.Columns.Add(c_DtVal);
                }
            }
            else if (m_artRec.IsLoteMainCtrl())
            {
                m_CtrlSmartGrid.Columns.Add(c_Lote);
                if (m_artRec.CtrlDtVal())
                {
                    m_CtrlSmartGrid.Columns.Add(c_DtVal);
                }
                m_CtrlSmartGrid.Columns.Add(c_Qtd);
            }
            else if (m_artRec.IsDtValMainCtrl())
            {
                m_CtrlSmartGrid.Columns.Add(c_DtVal);
                if (m_artRec.CtrlLotes())
                {
                    m_CtrlSmartGrid.Columns.Add(c_Lote);
                }
                m_CtrlSmartGrid.Columns.Add(c_Qtd);
            }

            // The end column always goes last, which the commit step relies on.
            m_CtrlSmartGrid.Columns.Add(c_EndLine);

            m_CtrlSmartGrid.ResumeLayout(false);
            this.ResumeLayout(false);

            int iCountCol = m_CtrlSmartGrid.Columns.Count;
            // The width is shared equally by all columns but the end column. For example, NrSerie,
            // Lote and EndLine give 3 columns, so each of the first two gets 0.5 × 238 = 119, and
            // EndLine gets 2.
            double dTam = (double) 1 / (iCountCol - 1);
            
            for (int i = 0; i < iCountCol-1; ++i)
            {
                m_CtrlSmartGrid.Columns[i].Width = (int) (dTam*iWidth);
            }

            // Linha 'invisível' que guarda o endlinhe :)
            c_EndLine.Width = Convert.ToInt32(iWidth * 0.01);

            // Row fields and the types below are paired by position, so both lists must stay in
            // the same order.
            m_CtrlSmartGrid.SetRowFieldName(new string[] {
                "NrSerie",
                "Lote",
                "DtVal",
                "AI_Lan",
                "AI_Agr",
                "Qtd",
                "QtdA",
                "TpMov",
                "QtdBonus",
                "QtdAReg",
                "QtdReg"
            });

            m_CtrlSmartGrid.SetRowFieldType(new Type[] {
                typeof(string),
                typeof(string),
                typeof(long),
                typeof(long),
                typeof(long),
                typeof(double),
                typeof(long),
                typeof(short),
                typeof(double),
                typeof(long),
                typeof(double)
            });
        }   // SetGridConfig

        /// <summary>
        /// Close the object and release resources, if not
        /// already closed.
        /// </summary>
        public void Close()
        {
            // Disposes the scratch handler once; the null check makes any later call do nothing.
            if (m_lanAgr != null && !m_lanAgr.IsDisposed)
            {
                m_lanAgr.Dispose();
                m_lanAgr = null;
            }
        }

        /// <summary>
        /// Creates the grid, its styles and columns, and the editors: Qtd is shown with three
        /// decimals and edited through the numeric control, and DtVal is edited through the date
        /// picker in yyyy-MM-dd format, which can be left empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_CtrlSmartGrid = new CtrlSmartGrid();
            this.m_styleint = new Style();
            this.m_stylefloat = new Style();
            this.c_NrSerie = new Column();
            this.c_Lote = new Column();
            this.c_DtVal = new Column();
            this.c_Qtd = new Column();
            this.c_Sup = new Column();
            this.c_EndLine = new Column();
            this.m_outlookDateTimePicker = new OutlookDateTimePicker();
            this.m_numQtd = new Resco.Controls.NumericUpDown.NumericUpDown();
            this.SuspendLayout();
            // 
            // m_CtrlSmartGrid
            // 
            this.m_CtrlSmartGrid.Dock = DockStyle.Fill;
            this.m_CtrlSmartGrid.KeyNavigationEx = false;
            this.m_CtrlSmartGrid.Location = new System.Drawing.Point(0, 0);
            this.m_CtrlSmartGrid.Name = "m_CtrlSmartGrid";
            this.m_CtrlSmartGrid.Size = new System.Drawing.Size(240, 320);
            this.m_CtrlSmartGrid.Styles.Add(this.m_styleint);
            this.m_CtrlSmartGrid.Styles.Add(this.m_stylefloat);
            this.m_CtrlSmartGrid.Controls.Add(this.m_outlookDateTimePicker);
            this.m_CtrlSmartGrid.Controls.Add(this.m_numQtd);
            this.m_CtrlSmartGrid.TabIndex = 1;
            // 
            // m_styleint
            // 
            this.m_styleint.Name = "m_styleint";
            this.m_styleint.TextAlignment = Alignment.Right;
            // 
            // m_stylefloat
            // 
            this.m_stylefloat.FormatString = "{0:0.000}";
            this.m_stylefloat.Name = "m_stylefloat";
            this.m_stylefloat.TextAlignment = Alignment.Right;
            // 
            // c_Qtd
            // 
            this.c_Qtd.Alignment = Alignment.Left;
            this.c_Qtd.AlternatingStyle = "m_stylefloat";
            this.c_Qtd.CellEdit = CellEditType.TextBox;
            this.c_Qtd.CellEditCustomControl = this.m_numQtd;
            this.c_Qtd.DataMember = "Qtd";
            this.c_Qtd.EditMode = EditMode.Always;
            this.c_Qtd.HeaderText = "Qtd";
            this.c_Qtd.Name = "c_Qtd";
            this.c_Qtd.SelectionStyle = "m_stylefloat";
            this.c_Qtd.Style = "m_stylefloat";
            this.c_Qtd.Width = 50;
            // 
            // c_NrSerie
            // 
            this.c_NrSerie.Alignment = Alignment.Left;
            this.c_NrSerie.CellEdit = CellEditType.TextBox;
            this.c_NrSerie.DataMember = "NrSerie";
            this.c_NrSerie.EditMode = EditMode.Always;
            this.c_NrSerie.HeaderText = "NrSerie";
            this.c_NrSerie.Name = "c_NrSerie";
            // 
            // c_Lote
            // 
            this.c_Lote.Alignment = Alignment.Left;
            this.c_Lote.CellEdit = CellEditType.TextBox;
            this.c_Lote.DataMember = "Lote";
            this.c_Lote.EditMode = EditMode.Always;
            this.c_Lote.HeaderText = "Lote";
            this.c_Lote.Name = "c_Lote";
            // 
            // c_DtVal
            // 
            this.c_DtVal.Alignment = Alignment.Left;
            this.c_DtVal.CellEdit = CellEditType.TextBox;
            this.c_DtVal.CellEditCustomControl = this.m_outlookDateTimePicker;
            this.c_DtVal.DataMember = "DtVal";
            this.c_DtVal.EditMode = EditMode.Always;
            this.c_DtVal.HeaderText = "DtVal";
            this.c_DtVal.Name = "c_DtVal";
            // 
            // m_numQtd
            // 
            this.m_numQtd.DecimalPlaces = 3;
            this.m_numQtd.Location = new System.Drawing.Point(118, 31);
            this.m_numQtd.MinusButton.BorderStyle = Resco.Controls.NumericUpDown.RescoBorderStyle.Solid;
            this.m_numQtd.MinusButton.Visible = false;
            this.m_numQtd.Name = "m_numQtd";
            this.m_numQtd.NoneText = "0";
            this.m_numQtd.PlusButton.BorderStyle = Resco.Controls.NumericUpDown.RescoBorderStyle.Solid;
            this.m_numQtd.PlusButton.Visible = false;
            this.m_numQtd.Size = new System.Drawing.Size(100, 22);
            this.m_numQtd.TabIndex = 1;
            this.m_numQtd.TextAlign = HorizontalAlignment.Right;
            this.m_numQtd.UpDownWidth = 0;
            // 
            // m_outlookDateTimePicker
            // 
            this.m_outlookDateTimePicker.CalendarSize = new System.Drawing.Size(164, 167);
            this.m_outlookDateTimePicker.CalendarTitleVistaStyle = true;
            this.m_outlookDateTimePicker.CustomFormat = "yyyy-MM-dd";
            this.m_outlookDateTimePicker.Format = Resco.Controls.OutlookControls.DateTimePickerFormat.Custom;
            this.m_outlookDateTimePicker.Location = new System.Drawing.Point(23, 221);
            this.m_outlookDateTimePicker.MaxDate = new DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.m_outlookDateTimePicker.MinDate = new DateTime(0L);
            this.m_outlookDateTimePicker.Name = "m_outlookDateTimePicker";
            this.m_outlookDateTimePicker.ShowNone = true;
            this.m_outlookDateTimePicker.Size = new System.Drawing.Size(127, 20);
            this.m_outlookDateTimePicker.TabIndex = 4;
            // 
            // CtrlLancamentoAgr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.m_CtrlSmartGrid);
            this.Name = "CtrlLancamentoAgr";
            this.Size = new System.Drawing.Size(240, 320);
            this.ResumeLayout(false);
        }   // InitializeComponent
    }   // CtrlLancamentoAgr
}   // namespace
