/*
 * Lets the user match one record's quantity against a list of records that still have an open
 * quantity, or, when there is no record, mark list entries to be regularized by force. Init picks
 * the context from the record, binds grid columns in LoadConfig, then BindData wraps every
 * incoming LanRec in a LanRecEx held in m_listaTmp and shown in the grid, emptying the caller's
 * list. Clicks on grid cells toggle entries in m_listaReg and adjust quantities on both the
 * working record and the clicked row. FinalizaRegularizacao refills the caller's list from
 * m_listaReg, and ListaRegularizados only asserts cleanly after that call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RALTAREL.BD;
using RALTAREL.BD.TBL;
using System.Diagnostics;
using RALTAREL.Util;
using static RALTAREL.Util.Date;



namespace QUAVADEX.Ctrl
{
    public partial class CtrlRegularizacaoLanc : UserControl
    {
        /// <summary>
        /// Chosen once in Init: no record gives ForcarRegularizacao, a record with Qtd 0 gives
        /// RegularizarZERO, and any other record gives Regularizar.
        /// </summary>
        public enum Context : byte { Regularizar, RegularizarZERO, ForcarRegularizacao }
        private Context m_contex;
        private DBObj m_db;
        private List<LanRecEx> m_lista4Grid;
        private SortedList<long, LanRecEx> m_listaTmp;
        /// <summary>
        /// Selected rows, keyed by the grid row's AI_Lan; presence of a key is what marks a row as
        /// chosen, and a second click on that row removes it.
        /// </summary>
        private SortedList<long, LanRecEx> m_listaReg = new SortedList<long, LanRecEx>();
        /// <summary>
        /// The same list object the caller passed to Init, so the caller sees it emptied by
        /// BindData and refilled by FinalizaRegularizacao.
        /// </summary>
        private SortedList<long, LanRec> m_lista;
        private bool m_regfinalizada;

        /// <summary>
        /// Working copy of the caller's record whose Qtd and QtdReg change with each click; it
        /// stays null in the ForcarRegularizacao context.
        /// </summary>
        private LanRecEx m_record;
        private LanRec m_recordOld;

        #region "Contrutor"

        public CtrlRegularizacaoLanc()
        {
            InitializeComponent();
            this.m_CtrlSmartGrid.SetDefaultConfig();
            // HeaderClick is attached only in LoadConfig for the ForcarRegularizacao context.
            this.m_CtrlSmartGrid.CellClick += new Resco.Controls.SmartGrid.CellClickHandler(m_CtrlSmartGrid_CellClick);          
        }

        /// <summary>
        /// Must run once before use: LoadConfig sets column data members and row field names before
        /// BindData assigns the grid's DataSource.
        /// </summary>
        public void Init(DBObj db, SortedList<long, LanRec> lista, LanRec record)
        {
            m_db = db;
            m_contex = (record == null) ? Context.ForcarRegularizacao  :
                       (record.Qtd == 0) ? Context.RegularizarZERO : Context.Regularizar;

            m_lista = lista; 

            if (record != null)
            {
                m_recordOld = record;
                m_record = new LanRecEx(record);
            }
          
            LoadConfig();
            BindData();
        }

        public Context Contex { get { return m_contex; } }

        #endregion


        #region "Eventos"

        void m_CtrlSmartGrid_CellClick(object sender, Resco.Controls.SmartGrid.CellEventArgs e) 
        {
            // Ignores header cells and any cell whose row or column index is outside the grid.
            if(e.Cell == null || e.Cell.RowIndex < 0 || e.Cell.ColumnIndex < 0  || 
                    e.Cell.RowIndex >= m_CtrlSmartGrid.Rows.Count  ||  e.Cell.ColumnIndex >= m_CtrlSmartGrid.Columns.Count || e.Cell.Header) { return; }

                Resco.Controls.SmartGrid.Row row = e.Cell.Row;
                // The row's AI_Lan field, named in SetRowFieldName, is the key into both
                // m_listaTmp and m_listaReg.
                long AI_Lan = long.Parse(row["AI_Lan"].ToString());
                switch (m_contex)
                {
                    case Context.Regularizar:
                        LanRecEx lanTmp = m_listaTmp[AI_Lan];
                        // Undo: subtracts the amount stored for this row from the record's QtdReg
                        // and the row's QtdReg, and resets the row's QtdRegInthisCtx to zero.
                        if (m_listaReg.IndexOfKey(AI_Lan) != -1)
                        {
                            LanRecEx recReg = m_listaReg[AI_Lan];
                            m_listaReg.Remove(AI_Lan);
                            m_record.QtdReg = m_record.QtdReg - recReg.QtdReg;

                            lanTmp.QtdReg -= recReg.QtdReg;
                            lanTmp.QtdRegInthisCtx -= lanTmp.QtdRegInthisCtx;
                        }
                        else if (m_record.Pendente)
                        {
                            LanRecEx recTransf = null;
                            // The transfer is the smaller of the two open quantities: record open
                            // 10 and row open 4 moves 4; record open 3 and row open 4 moves 3.
                            if (m_record.QtdEmAberto >= lanTmp.QtdEmAberto)
                            {
                                m_record.QtdReg += lanTmp.QtdEmAberto;
                                // The clone is taken after the record's QtdReg was raised, then
                                // its Qtd and QtdReg are overwritten with just the transferred
                                // amount.
                                recTransf = (LanRecEx)m_record.Clone();
                                recTransf.Qtd = lanTmp.QtdEmAberto;
                                recTransf.QtdReg = lanTmp.QtdEmAberto;

                                lanTmp.QtdReg += recTransf.QtdReg;
                                lanTmp.QtdRegInthisCtx += recTransf.QtdReg;

                            }
                            else
                            {
                                double qtd = m_record.QtdEmAberto;
                                m_record.QtdReg += qtd;
                                recTransf = (LanRecEx)m_record.Clone();
                                recTransf.Qtd = qtd;
                                recTransf.QtdReg = qtd;

                                lanTmp.QtdReg += qtd;
                                lanTmp.QtdRegInthisCtx += qtd;
                            }

                            

                            // TransfDe links the transfer to its source row and doubles as the
                            // m_listaReg key, so the undo lookup by AI_Lan finds it.
                            recTransf.TransfDe = lanTmp.AI_Lan;
                            m_listaReg.Add(recTransf.TransfDe, recTransf);
                           
                        }

                        this.SetRecordLabelQtdPendente();
                        // Clearing the active cell lets the next click on the same cell raise
                        // CellClick again.
                        this.m_CtrlSmartGrid.ActivateCell(-1, -1);
                        break;
                    // The record starts at Qtd 0 and grows by each chosen row's full open
                    // quantity, with no pending check: choosing rows open 2 and 5 gives Qtd 7 and
                    // QtdReg 7, and unchoosing the 2 leaves 5.
                    case Context.RegularizarZERO:
                        LanRecEx lanTmpZero = m_listaTmp[AI_Lan];
                        if (m_listaReg.IndexOfKey(AI_Lan) != -1)
                        {
                            LanRecEx recReg = m_listaReg[AI_Lan];
                            m_listaReg.Remove(AI_Lan);
                            m_record.Qtd = m_record.Qtd - recReg.QtdReg;
                            m_record.QtdReg = m_record.QtdReg - recReg.QtdReg;
                            lanTmpZero.QtdReg -= recReg.QtdReg;
                            lanTmpZero.QtdRegInthisCtx -= lanTmpZero.QtdRegInthisCtx;

                        }
                        else
                        {
                            LanRecEx recTransf = null;

                            m_record.Qtd = m_record.Qtd + lanTmpZero.QtdEmAberto;
                            m_record.QtdReg = m_record.QtdReg + lanTmpZero.QtdEmAberto;
                            recTransf = (LanRecEx)m_record.Clone();
                            recTransf.Qtd = lanTmpZero.QtdEmAberto;
                            recTransf.QtdReg = lanTmpZero.QtdEmAberto;
                            lanTmpZero.QtdReg += recTransf.QtdReg;
                            lanTmpZero.QtdRegInthisCtx += recTransf.QtdReg;

                            recTransf.TransfDe = lanTmpZero.AI_Lan;
                            m_listaReg.Add(recTransf.TransfDe, recTransf);
                            
                        }

                        this.SetRecordLabelQtdPendente();
                        this.m_CtrlSmartGrid.ActivateCell(-1, -1);

                        break;
                    case Context.ForcarRegularizacao:
                        LanRecEx lanTmpForce = m_listaTmp[AI_Lan];

                        // Only clicks in the checkbox column count here; the checkbox is bound to
                        // Regulariza.
                        if (e.Cell.ColumnIndex == m_colPendente.Index)
                        {
                            if (m_listaReg.IndexOfKey(AI_Lan) != -1)
                            {
                                LanRecEx recReg = m_listaReg[AI_Lan];
                                m_listaReg.Remove(AI_Lan);
                                lanTmpForce.MotRegF = 0;
                                lanTmpForce.Pendente = true;
                                lanTmpForce.Regulariza = false;
                            }
                            else if (lanTmpForce.HasQtdEmAberto())
                            {
                                LanRecEx recIgnorado = null;

                                lanTmpForce.MotRegF = 1;
                                lanTmpForce.Regulariza = true;
                                lanTmpForce.Pendente = false; 

                                // The clone is stored after the row's flags are set, so it carries
                                // MotRegF 1, Regulariza true and Pendente false.
                                recIgnorado = (LanRecEx)lanTmpForce.Clone();
                                recIgnorado.Pendente = false;
                                m_listaReg.Add(recIgnorado.AI_Lan, recIgnorado);

                            }
                        }

                        break;

                }

            }
           

        /// <summary>
        /// Toggles all rows at once: if any row is chosen every choice is cleared, otherwise every
        /// row in m_listaTmp is chosen, with no open-quantity check.
        /// </summary>
        void m_CtrlSmartGrid_HeaderClick(object sender, Resco.Controls.SmartGrid.CellEventArgs e)
        {
            if (e.Cell == null)
            {
               return;
            }

            if (e.Cell.ColumnIndex == m_colPendente.Index)
            {
                LanRecEx recIgnorado = null;
                if (m_listaReg.Count > 0)
                {
                    foreach (KeyValuePair<long, LanRecEx> keyPair in m_listaReg)
                    {
                        LanRecEx lanTmp = m_listaTmp[keyPair.Key];
                        lanTmp.MotRegF = 0;
                        lanTmp.Pendente = true;
                        lanTmp.Regulariza = false;
                    }

                    m_listaReg.Clear();
                }
                else
                {
                    foreach (KeyValuePair<long, LanRecEx> keyPair in m_listaTmp)
                    {
                        keyPair.Value.MotRegF = 1;
                        keyPair.Value.Pendente = false;
                        keyPair.Value.Regulariza = true;

                        recIgnorado = (LanRecEx)keyPair.Value.Clone();
                        recIgnorado.Pendente = false;
                        m_listaReg.Add(recIgnorado.AI_Lan, recIgnorado);
                    }
                }

                // Redraws the grid so the checkboxes show the changed Regulariza values.
                this.m_CtrlSmartGrid.Refresh();
            }

        }


        #endregion


       

        #region"Metodos Privados"

        /// <summary>
        /// Each DataMember names a LanRecEx property shown in that column; in the other contexts
        /// the checkbox column keeps its designer width of 0 and stays hidden.
        /// </summary>
        private void LoadConfig() 
        {
            this.m_colDocID.DataMember = "DocID";
            this.m_colDataDoc.DataMember = "DataDoc";
            this.m_colCodArt.DataMember = "Referencia";
            this.m_colQtd.DataMember = "QtdPendendente";
            this.m_colQtdReg.DataMember = "QtdRegInthisCtx";
            this.m_colPendente.DataMember = "Regulariza";
            this.m_colDesign.DataMember = "Design";

          
            this.m_CtrlSmartGrid.SetRowFieldName(new string[] { "AI_Lan", "AI_Doc", "AI_Art", "Qtd", "QtdA", "UniB", "UniL", "Desconto", "TxIVA", 
                                                            "Obs", "MovStock", "Pendente", "MotReg", "QtdReg", "QtdAReg", "TransfDe", "DocID", "DataDoc", "Referencia", 
                                                            "Regulariza", "QtdPendendente", "QtdRegInthisCtx","Design" });
            
            switch (m_contex)
            {
                case Context.ForcarRegularizacao:
                    this.SuspendLayout();
                    this.Controls.Remove(this.m_panel_Info);
                    // In the forced context the checkbox column takes the width of the Reg column,
                    // which is hidden by setting its width to 0.
                    this.m_colPendente.Width = this.m_colQtdReg.Width;
                    this.m_colQtdReg.Width = 0;
                    this.m_CtrlSmartGrid.HeaderClick += new Resco.Controls.SmartGrid.CellClickHandler(m_CtrlSmartGrid_HeaderClick);
                    this.ResumeLayout(false);
                    break;

            }
        }

        /// <summary>
        /// Builds the grid rows from m_lista, looking up article and document data by primary key;
        /// rows whose lookups fail keep those fields unset.
        /// </summary>
        private void BindData()
        {
            m_lista4Grid = new List<LanRecEx>(m_lista.Count);
            m_listaTmp = new SortedList<long, LanRecEx>(m_lista.Count);
            LanRecEx rec = null;

            using (ArtRecSet recSetArt = new ArtRecSet(m_db, "PK_TBL_Art"))
            {
                if(m_record != null && recSetArt.Get(m_record.AI_Art))
                {
                    // The record's Referencia gets the article's Design, while grid rows get
                    // CodArt in Referencia and Design separately.
                    m_record.Referencia = recSetArt.Record.Design;
                }

                using (DocFchRecSet recSetDocF = new DocFchRecSet(m_db, "PK_TBL_DocFch"))
                {

                    foreach (KeyValuePair<long, LanRec> keyPair in m_lista)
                    {
                        rec = new LanRecEx(keyPair.Value);
                        // Snapshot of the open quantity at load time; it does not follow later
                        // QtdReg changes.
                        rec.QtdPendendente = rec.QtdEmAberto;

                        
                        if (recSetArt.Get(rec.AI_Art))
                        {
                            rec.Referencia = recSetArt.Record.CodArt;
                            rec.Design = recSetArt.Record.Design;
                        }


                        if (recSetDocF.Get(rec.AI_Doc))
                        {
                            rec.DocID = RALTAREL.Docum.Docum.Decode((uint)recSetDocF.Record.TpDoc, (ulong)recSetDocF.Record.NrDoc);
                            // DtDocum is parsed through its string form with the year-last format
                            // and re-written as dd-MM-yyyy for display.
                            rec.DataDoc = DateTime.ParseExact(recSetDocF.Record.DtDocum.ToString(),
                                                                DateExtention.FmtToString(Format.Fmt.Year2Last), Format.FormatProvider).ToString("dd-MM-yyyy");
                        }


                        m_listaTmp.Add(rec.AI_Lan, rec);
                        m_lista4Grid.Add(rec);

                    }

                    // From here until FinalizaRegularizacao the caller's list is empty; the rows
                    // live only in m_listaTmp and m_lista4Grid.
                    m_lista.Clear(); 

                }

             }

            // Rows appear in the input SortedList's key order, since m_lista4Grid was filled while
            // iterating it.
            this.m_CtrlSmartGrid.DataSource = m_lista4Grid;
     
            switch (m_contex)
            {
                case Context.Regularizar:
                case Context.RegularizarZERO:
                    this.m_lbl_CodArt.Text = m_record.Referencia;
                    this.SetRecordLabelQtdPendente();
                    break;
            }


        }

        /// <summary>
        /// Regularizar shows what is still open on the record, RegularizarZERO shows the total
        /// gathered so far, and the forced context shows nothing.
        /// </summary>
        private void SetRecordLabelQtdPendente()
        {
            if (m_contex == Context.Regularizar)
            {
                m_lbl_QtdPendente.Text = String.Format("Qtd. por regularizar: {0}", m_record.QtdEmAberto.ToString(Numbers.GetStringFormatQtd(), Numbers.nfi));
            }
            else if (m_contex == Context.RegularizarZERO)
            {
                m_lbl_QtdPendente.Text = String.Format("Qtd. Regularizada: {0}", m_record.QtdReg.ToString(Numbers.GetStringFormatQtd(), Numbers.nfi));
            }
        }
        #endregion
        



        #region "Propriedades"

        public SortedList<long, LanRec> ListaRegularizados
        {
            get 
            {
                // Fails the assert unless FinalizaRegularizacao has run, because before that
                // m_lista has been emptied by BindData.
                Trace.Assert(m_regfinalizada, "CtrlRegularizaLan.HasRegularizacao: A regularização não está finalizada");                
                
                return m_lista; 
            }
        }

        public LanRec Record
        {
            // Null in the ForcarRegularizacao context.
            get { return m_record; }
        }    

        #endregion



        #region "Metodos Públicos"

        public bool HasRegularizacao()
        {
            return m_listaReg.Count > 0;
        }

        public bool IsAllRegularizado()
        {
            // False on an empty list, since it needs at least one chosen row.
            return m_listaReg.Count > 0 && m_listaReg.Count == m_listaTmp.Count;
        }

        /// <summary>
        /// Writes the outcome into the caller's list, clearing it first, so calling it again
        /// rebuilds the same result.
        /// </summary>
        public void FinalizaRegularizacao()
        {
            m_regfinalizada = true;
            m_lista.Clear();

            switch (m_contex)
            {
                case Context.Regularizar:
                case Context.RegularizarZERO:

                    foreach (KeyValuePair<long, LanRecEx> keypair in m_listaReg)
                    {
                        // Each transfer is added under its source row's key with QtdReg reset to
                        // 0.
                        keypair.Value.QtdReg = 0;
                        m_lista.Add(keypair.Value.TransfDe, keypair.Value);
                    }


                    // When at least one transfer was made and the record is still pending, a clone
                    // holding the remaining open quantity is added under key 0, because its
                    // TransfDe is set to 0.
                    if (m_lista.Count > 0 && m_record.Pendente)
                    {
                        double qtdPendente = m_record.QtdEmAberto;
                        LanRec recIgnorado = (LanRec)m_record.Clone();
                        recIgnorado.QtdReg = 0;
                        recIgnorado.Qtd = qtdPendente;
                        recIgnorado.TransfDe = 0;
                        m_lista.Add(recIgnorado.TransfDe, recIgnorado);
                    }

                    m_recordOld = m_record;
                    break;

                case Context.ForcarRegularizacao:

                    // Each chosen row's clone is added under its own AI_Lan.
                    foreach (KeyValuePair<long, LanRecEx> keypair in m_listaReg)
                    {
                        m_lista.Add(keypair.Value.AI_Lan, keypair.Value);
                    }

                    break;

            }

        }

       

        #endregion

    }
}
