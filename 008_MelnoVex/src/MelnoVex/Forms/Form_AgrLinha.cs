/*
 * Records inventory counts by serial number, lot or expiry date for one article's inventory
 * record, in an editable grid whose last row is always an empty insertion row. Four control bits
 * from the article flags are read once in the constructor; they decide which column is the entry
 * key, the column widths, and which processing path handles each edit. Each grid edit goes from
 * m_TIsg_TextBoxEdit to InsertIntotGrid: an edit in the key column looks up or creates the detail
 * record through ProcessInfoToInsert, and later edits commit quantities to the database and to the
 * running totals in m_itIv. m_itDtIv carries the record being entered between those two steps and
 * is cleared by ResetItemInfo or CancelLanc. The options menu voids the count of a row, and on
 * closing the form records in ExisteAgr whether any counted rows remain.
 */
using System;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.OutlookControls;
using Resco.Controls.SmartGrid;
using TI_PDA.BD;
using TI_PDA.TI_Grid;
using TI_PDA.TI_MaskedTextBox_Extention;
using TI_PDA.SolmeRa.KeyBoard;
using MelnoVex.BD;
using TI_PDA.MsgBox;
using TI_PDA.BD.Queries;
using TI_PDA.Util;
using System.Collections.Generic;
namespace MelnoVex.Forms
{
    public partial class Form_AgrLinha : Form
    {
        /// <summary>
        /// Starts true and is only set to false in Form_GridLotes_Closing, so callers must read
        /// ExisteAgr after the form has closed.
        /// </summary>
        private bool m_existeAgr = true;
        /// <summary>
        /// itau supplies the control flags and the label text, itiv is the inventory record whose
        /// Qtd and QtdAlt totals are adjusted through m_itIv, db serves every read and write, and
        /// modoconsulta makes every column read-only and hides the options and keyboard items on
        /// load.
        /// </summary>
        public Form_AgrLinha( FTBLArt_UnL itau, FTBLRecInv itiv, BDGest db,bool modoconsulta)
        {
            InitializeComponent();

            // Rows stay 18 high; LoadData also copies RowHeight into each loaded row, and the
            // keyboard toggle resets the active row to 18.
            m_TIsg.Rows.SetHeight(18);


            // The GotFocus handler leaves the editing box read-only except on the insertion row,
            // in the key column or once the key has been typed.
            m_TIsg.EditingTextBox.GotFocus += m_TIsg_EditingTextBox_GotFocus;
            
               
            
            // The KeyPress handler masks input column by column: decimals for Qtd, signed integers
            // for QtdAlt and a date mask for DtVal.
            m_TIsg.EditingTextBox.KeyPress += m_TIsg_EditingTextBox_KeyPress;

            PDAToolBar.ReDrawFormCloseBtn(m_tBarWinMenuTop, 0, this.Width);
            // The keyboard panel is only created here; it joins the form's controls when
            // ShowKeyboard runs.
            m_PnKeyboard = new SolmeRaKeyboard(true, this.Width);

            m_db = db;
            m_itIv = itiv;
            m_itAU = itau;
            // MyUtil.GetBit reads flag positions 0 to 3: position 0 lots, 1 expiry date, 2 serial
            // number, 3 alternative quantity. These four fields do not change for the life of the
            // form.
            m_ctrlDtVal = MyUtil.GetBit(itau.Flags, 1);
            m_ctrlNrSerie = MyUtil.GetBit(itau.Flags, 2);
            m_ctrlLotes = MyUtil.GetBit(itau.Flags, 0);
            m_ctrlQtdAlt = MyUtil.GetBit(itau.Flags, 3);
            m_TIsg.EditingTextBox.MaxLength = m_ctrlNrSerie ? 25 : 25;

            // Shows the article designation and leaves the price label empty, replacing the
            // designer's placeholder texts.
            SetLabels(false);
            m_ModoConsulta = modoconsulta;

            // Serial number outranks lots, which outrank expiry date; the same precedence picks
            // the key column everywhere in the form. With no bit set the designer title stays.
            if (m_ctrlNrSerie) m_tBarWinMenuTop.Items[0].Text = "Número de Série";
            else if (m_ctrlLotes) m_tBarWinMenuTop.Items[0].Text = "Lotes";
            else if (m_ctrlDtVal) m_tBarWinMenuTop.Items[0].Text = "Datas de Validade";
        }
        /// <summary>
        /// registo da tabela DtInv
        /// </summary>
        public FTBLDtInv ItDtIv
        {
            get { return m_itDtIv; }
            set { m_itDtIv = value; }
        }
        /// <summary>
        /// registo da tabela de inventario
        /// </summary>
        public FTBLRecInv ItIv
        {
            get { return m_itIv; }
            set { m_itIv = value; }
        }
        /// <summary>
        /// artigos unl
        /// </summary>
        public FTBLArt_UnL ItAU
        {
            get { return m_itAU; }
            set { m_itAU = value; }
        }

        /// <summary>
        /// The grid is built here and not in the constructor because ConfigGrelha and FillGridLotes
        /// read m_ModoConsulta, which is set only after InitializeComponent.
        /// </summary>
        private void Form_GridLotes_Load(object sender, EventArgs e)
        {
            InitializeGrid();
        }
        public bool ExisteAgr
        {
            get { return m_existeAgr; }
        }
        /// <summary>
        /// assinala que não existem agregações caso a grelha não tenha registos
        /// </summary>
        private void Form_GridLotes_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Outside consult mode the insertion row is the last row and is not counted; if no
            // other row remains, no counted records remain.
            if((m_ModoConsulta ? m_TIsg.Rows.Count : m_TIsg.Rows.Count - 1) <= 0) m_existeAgr = false;
        }
        /// <summary>
        /// criar as colunas da grelha
        /// </summary>
        private void InitializeGrid()
        {
            
            // All nine names become columns in every mode, so code can look up Columns["Qtd"] or
            // Columns["DtVal"] whatever the flags; names not used by the mode get width 0.
            // LoadData reads each of these names from the query result, so the query must return
            // all of them.
            string[] mapping = { "NrSerie", "Lote", "DtVal", "Exist", "ExistAlt", "Qtd", "QtdAlt", "AI_Inv", "NrDt" };
            // Columns must exist before FillGridLotes, since LoadData builds every row from
            // RowMapping and the column count.
            ConfigGrelha(mapping);

            FillGridLotes();

            // In consult mode hiding these items removes access to the void-count menu and to the
            // on-screen keyboard.
            if (m_ModoConsulta)
            {
                m_tBarWinMenuBottom.Items[PDAToolBar.GetItemIndex(m_tBarWinMenuBottom, "m_tBarItem_OptionsMenu")].Visible = false;
                m_tBarWinMenuBottom.Items[PDAToolBar.GetItemIndex(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard")].Visible = false;
            }
        }
        /// <summary>
        /// Confingura a grelha 
        /// </summary>
        /// <param name="rowmapping"></param>
        private void ConfigGrelha(string[] rowmapping)
        {
            m_TIsg.ColumnHeaderHeight = 30;

            for (int i = 0; i < rowmapping.Length; i++)
            {
                // Width share for the column; each mode branch gives shares that add up to 1, e.g.
                // lots with expiry and alternative quantity gives Lote 0.4, DtVal 0.2, Qtd 0.2,
                // QtdAlt 0.2. Any name not listed in the branch stays at 0.
                double largura = 0;
                // In serial mode no branch gives Qtd or QtdAlt any width, since
                // ProcessInsercaoNrSerie fixes both at 1 for every serial.
                if (!m_ctrlNrSerie)
                {
                    if (m_ctrlLotes) //lote activo
                    {
                        if (!m_ctrlQtdAlt && !m_ctrlDtVal) //lote activo, sem data validade e qtdAlt
                        {
                            switch (rowmapping[i])
                            {
                                case "Lote":
                                    largura = 0.7;
                                    break;
                                case "Qtd":
                                    largura = 0.3;
                                    break;
                            }
                        }
                        else if (!m_ctrlQtdAlt && m_ctrlDtVal) //lote activo, data validade sem qtdAlt
                        {
                            switch (rowmapping[i])
                            {
                                case "Lote":
                                    largura = 0.4;
                                    break;
                                case "DtVal":
                                    largura = 0.3;
                                    break;
                                case "Qtd":
                                    largura = 0.3;
                                    break;
                            }
                        }
                        else if (m_ctrlQtdAlt && !m_ctrlDtVal) //lote activo, sem data validade com qtd alt
                        {
                            switch (rowmapping[i])
                            {
                                case "Lote":
                                    largura = 0.4;
                                    break;
                                case "Qtd":
                                    largura = 0.3;
                                    break;
                                case "QtdAlt":
                                    largura = 0.3;
                                    break;
                            }
                        }
                        else if (m_ctrlQtdAlt && m_ctrlDtVal) //lote activo, com data validade e qtd alt
                        {
                            switch (rowmapping[i])
                            {
                                case "Lote":
                                    largura = 0.4;
                                    break;
                                case "DtVal":
                                    largura = 0.2;
                                    break;
                                case "Qtd":
                                    largura = 0.2;
                                    break;
                                case "QtdAlt":
                                    largura = 0.2;
                                    break;
                            }
                        }
                    }
                    else if (m_ctrlDtVal)
                    {//data validade activo
                        if (m_ctrlQtdAlt) //data validade activo, qtd alt activo
                        {
                            switch (rowmapping[i])
                            {
                                case "DtVal":
                                    largura = 0.4;
                                    break;
                                case "Qtd":
                                    largura = 0.3;
                                    break;
                                case "QtdAlt":
                                    largura = 0.3;
                                    break;
                            }
                        }
                        else //data validade activo, qtdAlt inactivo
                        {
                            switch (rowmapping[i])
                            {
                                case "DtVal":
                                    largura = 0.6;
                                    break;
                                case "Qtd":
                                    largura = 0.4;
                                    break;
                            }
                        }
                    }
                }//fim lotes activo
                else
                { //nr. serie activo
                    if (m_ctrlLotes) //lotes activo
                    {
                        if (m_ctrlDtVal)//data val e lotes activo
                        {
                            switch (rowmapping[i])
                            {
                                case "NrSerie":
                                    largura = 0.35;
                                    break;
                                case "Lote":
                                    largura = 0.35;
                                    break;
                                case "DtVal":
                                    largura = 0.3;
                                    break;
                            }
                        }
                        else //só lote activo
                        {
                            switch (rowmapping[i])
                            {
                                case "NrSerie":
                                    largura = 0.5;
                                    break;
                                case "Lote":
                                    largura = 0.5;
                                    break;
                            }
                        }
                    }
                    else if (m_ctrlDtVal)
                    { //activo: nr serie e data validade
                        switch (rowmapping[i])
                        {
                            case "NrSerie":
                                largura = 0.7;
                                break;
                            case "DtVal":
                                largura = 0.3;
                                break;
                        }
                    }
                    else //active: só nr. serie
                    {
                        switch (rowmapping[i])
                        {
                            case "NrSerie":
                                largura = 1;
                                break;
                        }
                    }
                }


                // In entry mode the bookkeeping columns NrDt, AI_Inv, Exist and ExistAlt get
                // allReadOnly, the mode every column gets in consult mode; key and quantity
                // columns get updateReadOnly, with Lote and DtVal using the uppercase text box.
                if (!m_ModoConsulta)
                {
                    switch (rowmapping[i])
                    {
                        case "NrDt":
                        case "AI_Inv":
                        case "Exist":
                        case "ExistAlt":
                            m_TIsg.AddColumn(rowmapping[i], largura, EditMode.allReadOnly, CellEditType.TextBoxEdit);
                            break;

                        case "DtVal":
                            m_TIsg.AddColumn(rowmapping[i], largura, EditMode.updateReadOnly, CellEditType.textBoxUppercase);
                            break;

                        case "Lote":
                            m_TIsg.AddColumn(rowmapping[i], largura, EditMode.updateReadOnly, CellEditType.textBoxUppercase);
                            break;

                        case "NrSerie":
                        case "Qtd":
                        case "QtdAlt":
                            m_TIsg.AddColumn(rowmapping[i], largura, EditMode.updateReadOnly, CellEditType.TextBoxEdit);
                            break;

                    }
                }
                else
                {
                    m_TIsg.AddColumn(rowmapping[i], largura, EditMode.allReadOnly, CellEditType.TextBoxEdit);
                }
            }//fim do for

            // Set after the columns are added; the style loop and LoadData index RowMapping by
            // column position, so the array order must match the column order.
            m_TIsg.RowMapping = rowmapping;
            // DtVal gets the Data style, QtdAlt and ExistAlt the Int style, and every other
            // column, including the text columns NrSerie and Lote, the Double style with three
            // decimals.
            for (int i = 0; i < rowmapping.Length; i++)
            {
                switch (rowmapping[i])
                {
                    case "DtVal":
                        m_TIsg.SetColumnStyle(m_TIsg.RowMapping[i], "Header", "Data", "Data", "Data");
                        break;

                    case "QtdAlt":
                    case "ExistAlt":
                        m_TIsg.SetColumnStyle(m_TIsg.RowMapping[i], "Header", "Int", "Int", "Int");
                        break;

                    default:
                        m_TIsg.SetColumnStyle(m_TIsg.RowMapping[i], "Header", "Double", "Double", "Double");
                        break;
                }
            }
        }
        /// <summary>
        /// preenche a grelha
        /// </summary>
        private void FillGridLotes()
        {
            // Clearing first means a refill never duplicates rows.
            m_TIsg.Rows.Clear();

            // Loads the detail rows stored for this inventory record's AI_Inv.
            LoadData(SELECT_Queries.GetTBL_DtInv(m_itIv.AI_Inv, 1));

            // The insertion row is appended after the loaded rows; ActivateInsertionCell, the
            // closing check, the popup and the void action all treat the last row as this row.
            if (!m_ModoConsulta)
            {
                /*add linha para insercao*/
                m_TIsg.AddNewRow();

                // The cursor starts in the key column of the insertion row, chosen with the usual
                // serial, lot, expiry precedence.
                if (m_ctrlNrSerie)
                {
                    ActivateInsertionCell("NrSerie");
                }
                else if (m_ctrlLotes)
                {
                    ActivateInsertionCell("Lote");
                }
                else if (m_ctrlDtVal)
                {
                    ActivateInsertionCell("DtVal");
                }
            }
        }
        /// <summary>
        /// carrega dados da linha da qry para a row da grid
        /// </summary>
        /// <param name="qry"></param>
        public void LoadData(string qry)
        {
            // The reader is read by column name, so each RowMapping name must be a column in the
            // query result.
            SqlCeDataReader rd = m_db.ExecReaderQuery(qry, true);

            // BeginInit and EndInit bracket the bulk add of rows.
            m_TIsg.BeginInit();
            while (rd.Read())
            {
                Row row = new Row(new Mapping(m_TIsg.RowMapping));

                for (int i = 0; i < m_TIsg.Columns.Count; i++)
                {
                    if (m_TIsg.RowMapping[i] == "DtVal")
                    {
                        // DtVal is stored as an integer and shown through MyUtil.SetDate;
                        // GetRowContent turns it back with MyUtil.GetDate. The cast needs a
                        // non-null Int32 value in that column.
                        row[m_TIsg.RowMapping[i]] = MyUtil.SetDate((int) rd[m_TIsg.RowMapping[i]]);
                    }
                    else
                    {
                        row[m_TIsg.RowMapping[i]] = rd[m_TIsg.RowMapping[i]];
                    }
                }
                row.Height = m_TIsg.RowHeight;
                m_TIsg.Rows.Add(row);
            }
            m_TIsg.EndInit();

        }
        /// <summary>
        /// redimenciona a grelha
        /// </summary>
        private void ResizeGrid()
        {
            m_TIsg.Size = new Size(m_TIsg.Parent.Width - 2, m_TIsg.Height);
        }
        /// <summary>
        /// inseri info na tabela TabDtInv
        /// </summary>
        /// <param name="e"></param>
        private void InsertIntotGrid(TextBoxEditEventArgs e)
        {
            //processa recolha por nr. serie
            if (m_ctrlNrSerie && e.Cell.Column.Index == m_TIsg.Columns["NrSerie"].Index)
            {
                // A key-column edit starts an entry: ProcessInfoToInsert finds or creates the
                // detail record and fills the active row. The three tests follow the mode
                // precedence, so at most one can match.
                ProcessInfoToInsert(e); return;
            }
            else if (!m_ctrlNrSerie && m_ctrlLotes && e.Cell.Column.Index == m_TIsg.Columns["Lote"].Index)
            {
                ProcessInfoToInsert(e); return;
            }
            else if (!m_ctrlNrSerie && !m_ctrlLotes && m_ctrlDtVal && e.Cell.Column.Index == m_TIsg.Columns["DtVal"].Index)
            {
                ProcessInfoToInsert(e); return;
            }


            // Edits in any other column, such as Qtd on a row already keyed, commit the entry
            // through the mode's processor, which acts only if a key edit has left a record in
            // m_itDtIv.
            if (m_ctrlNrSerie)
            {//processa insercao nr. serie
                ProcessNrSerie(e);
            }
            else if (m_ctrlLotes)
            {//processa insercao lotes            
                ProcessLotes(e);
            }
            else if (m_ctrlDtVal)
            {
                ProcessDtVal(e);
            }
        }
        /// <summary>
        /// procura e atualiza a grelha caso neessario
        /// depois do item ser inserido
        /// </summary>
        /// <param name="e"></param>
        private void ProcessInfoToInsert(TextBoxEditEventArgs e)
        {
            // Looks up the existing detail record for this inventory by the typed key; null means
            // none exists. In expiry mode the typed text is first converted with MyUtil.GetDate.
            if (m_ctrlNrSerie)
            {
                m_itDtIv = m_db.GetRecDtInvInfo_NrSerie(m_itIv.AI_Inv, e.NewText);
            }
            else if (m_ctrlLotes)
            {
                m_itDtIv = m_db.GetRecDtInvInfo_Lote(m_itIv.AI_Inv, e.NewText);
            }
            else if (m_ctrlDtVal)
            {
                m_itDtIv = m_db.GetRecDtInvInfo_DtVal(m_itIv.AI_Inv, MyUtil.GetDate(e.NewText));
            }

            // Today's date as an eight-digit yyyyMMdd string; new serial and lot records store it,
            // converted to int, as their DtVal.
            string dtAtual = DateTime.Now.ToString("yyyyMMdd");
            //verifica se existe o registo na TBLDtInv para o nrSerie lido
            Func<Int32> AlteraQtd = () =>
            {
                if (ShowMsgBox.ShowQuest(string.Format("[{0}]: actualizar qtd?", e.NewText)) == DialogResult.No)
                {
                    e.Cancel = true;
                    CancelLanc();
                    return -1;
                }
                return 0;
            };
            
            // Expiry dates are never created on this form, only matched; an unknown date cancels
            // the edit. It always returns 0 and the caller returns right after.
            Func<Int32> Erro = () =>
            {
                ShowMsgBox.Show("Este item não consta na inventariação!");
                e.Cancel = true;
                CancelLanc();
                return 0;
            };
            //fim verificação
            if (m_ctrlNrSerie)
            {
                if (m_itDtIv == null)
                {//nao existe registo na tabela, faz novo registo
                    // Serial numbers shorter than 8 characters are refused, e.g. a 7-character
                    // entry cancels the edit.
                    if (e.NewText.Length < 8)
                    {
                        ShowMsgBox.Show("O tamanho mínimo de número de série é " + (short)8); e.Cancel = true; CancelLanc();
                        return;
                    }
                    // A new record gets a negative NrDt: the negated result of
                    // GetTBLRecDtInvNextMaxAbsNrLinha, e.g. 12 gives -12. The negative sign marks
                    // a record inserted but not yet counted; the commit step turns it positive.
                    m_itDtIv = new FTBLDtInv();
                    //generate negative id
                    short id = (short)(-m_db.GetTBLRecDtInvNextMaxAbsNrLinha() * 1);
                    m_itDtIv.NrDt = id--;

                    m_itDtIv.AI_Inv = m_itIv.AI_Inv;
                    m_itDtIv.NrSerie = e.NewText;
                    m_itDtIv.Lote = "";
                    m_itDtIv.DtVal = Convert.ToInt32(dtAtual);

                    // Any nonzero result from InsertIntoTblDtInv is treated as failure and cancels
                    // the entry.
                    if (m_db.InsertIntoTblDtInv(m_itDtIv) != 0)
                    {
                        ShowMsgBox.ShowErr("Erro ao inserir agregaçao."); e.Cancel = true; CancelLanc(); return;
                    }


                }
                //verifica se o item foi anteriormente registado
                if (m_itDtIv.NrDt > 0)
                {
                    // A positive NrDt means this serial was counted before: the edit is cancelled
                    // and UpdateLanc rewrites the record in the active row, removing the earlier
                    // grid row found with that key. A negative NrDt, new or left from an earlier
                    // uncounted insert, goes on to be counted.
                    ShowMsgBox.Show("Este número de série já foi registado.");
                    e.Cancel = true; UpdateLanc(m_itDtIv);
                }
                else
                {
                    // A serial needs no quantity input, so after the row is filled ProcessNrSerie
                    // commits it immediately with a count of 1.
                    SetContent(m_itDtIv);
                    ProcessNrSerie(e);
                }
            }
            else if (m_ctrlLotes || m_ctrlDtVal)
            {
                // Lots can be created here like serials; an unknown expiry date goes to Erro
                // instead.
                if (m_itDtIv == null)
                {//nao existe registo na tabela, faz novo registo
                    if (m_ctrlLotes)
                    {
                        //generates negative id
                        m_itDtIv = new FTBLDtInv();
                        // Same negative numbering as for serials, e.g. 7 gives -7, but the new
                        // record keeps the lot and an empty serial.
                        short id = (short)(-1 * m_db.GetTBLRecDtInvNextMaxAbsNrLinha());
                        m_itDtIv.NrDt = id--;
                        m_itDtIv.AI_Inv = m_itIv.AI_Inv;
                        m_itDtIv.NrSerie = "";
                        m_itDtIv.Lote = e.NewText;
                        m_itDtIv.DtVal = Convert.ToInt32(dtAtual);

                        if (m_db.InsertIntoTblDtInv(m_itDtIv) != 0)
                        {
                            ShowMsgBox.ShowErr("Erro ao inserir agregaçao."); e.Cancel = true; CancelLanc(); return;
                        }
                    }
                    else//ctrldt
                    {//faz dados para o erro
                        Erro();
                        return;
                    }
                }
                //existe registo, pede confirmação para actualizar a qtd
                if (m_itDtIv.NrDt > 0)
                {
                    // The lot or date was already counted; the user must confirm before more
                    // quantity is added to it.
                    if (AlteraQtd() == -1) return;
                }
                // fb copies the key fields but zeroes Exist, Qtd and QtdAlt, so the row shows an
                // empty count for the user to enter; the earlier quantities stay in m_itDtIv,
                // where ProcessInsercaoAgr adds them to the new input.
                FTBLDtInv fb = new FTBLDtInv();
                fb.AI_Inv = m_itDtIv.AI_Inv;
                fb.DtVal = m_itDtIv.DtVal;
                fb.Exist = 0;
                fb.ExistAlt = m_itDtIv.ExistAlt;
                fb.Lote = m_itDtIv.Lote;
                fb.NrDt = m_itDtIv.NrDt;
                fb.NrSerie = m_itDtIv.NrSerie;
                fb.Qtd = 0;
                fb.QtdAlt = 0;
                SetContent(fb);


                //cancela o evento da grid e processa item
                ProcessLotes(e);
            }

        }
        /// <summary>
        /// analisa e processa dados antes de inserir na grelha e
        /// atualiza-los na base de dados numero de serie items
        /// </summary>
        /// <param name="e"></param>
        private void ProcessNrSerie(TextBoxEditEventArgs e)
        {

            // Without a record from ProcessInfoToInsert there is nothing to commit, so the edit
            // passes unchanged.
            if (m_itDtIv != null && m_ctrlNrSerie)
            {
                ProcessInsercaoNrSerie(e);
            }

        }
        /// <summary>
        /// processa lotes
        /// faz insercao de linhas na gelha
        /// atualiza base de dados tabela TabDtInv
        /// </summary>
        /// <param name="e"></param>
        private void ProcessLotes(TextBoxEditEventArgs e)
        {
            // The result is only tested for -1, and both outcomes end the method; the other codes
            // are not handled here.
            if (m_itDtIv != null && m_ctrlLotes)
            {

                if (ProcessInsercaoAgr(e) == -1)
                    return;
            }
        }
        /// <summary>
        /// processa datas de validade
        /// depois de inserir dados nas bases de dados actualiza a info na grelha
        /// </summary>
        /// <param name="e"></param>
        private void ProcessDtVal(TextBoxEditEventArgs e)
        {
            // Same pattern as ProcessLotes, for expiry-date mode.
            if (m_itDtIv != null && m_ctrlDtVal)
            {

                if (ProcessInsercaoAgr(e) == -1)
                    return;
            }
        }
        /// <summary>
        /// insere informações na tabela lotes ou dtval
        /// </summary>
        private int ProcessInsercaoAgr(TextBoxEditEventArgs e)
        {
            // Commits only when the grid reports EndLineEdit; otherwise it returns -3 and the edit
            // goes on normally. Results: 0 committed or left open for correction, -1 cancelled, -2
            // confirmation declined, -3 not at line end.
            if (m_TIsg.EndLineEdit)
            {
                // The typed text is written into the cell before GetRowContent reads the row, so
                // the record includes it; e.Cancel keeps the grid from applying the edit again
                // itself.
                m_TIsg.EndEdit();
                m_TIsg.Rows[e.Cell.RowIndex][e.Cell.ColumnIndex] = e.NewText;
                e.Cancel = true;
                FTBLDtInv fb = GetRowContent(e.Cell.RowIndex);

                //se number needs to be incremented
                if (fb.NrDt < 0)
                {
                    // First count of a record: newMax keeps the negative number and is passed to
                    // Update_TBL_DtInv together with the record, whose NrDt is now positive, e.g.
                    // -12 becomes 12.
                    short newMax = fb.NrDt;
                    fb.NrDt *= -1;

                    // Each quantity must lie between 0 and 999999.999, e.g. a Qtd of 1000000 is
                    // refused; CorrigirQtd lets the user retype it or cancel the entry.
                    if (fb.Qtd < 0 || fb.Qtd > 999999.999 || fb.QtdAlt < 0 || fb.QtdAlt > 999999.999)
                    {
                        return CorrigirQtd();
                    }
                    // The inventory totals are capped too, e.g. a total of 999999 plus 1.5 goes
                    // over the limit and triggers ErrMaxTotalValue.
                    if ((m_itIv.Qtd + fb.Qtd > 999999.999) || (m_itIv.QtdAlt + fb.QtdAlt > 999999.999))
                    {
                        return ErrMaxTotalValue(e);
                    }
                    
                    if (m_db.Update_TBL_DtInv(fb, newMax) != -1)
                    {
                        // Totals change only after the database update succeeds, so a failed
                        // update leaves m_itIv as it was.
                        m_itIv.Qtd += fb.Qtd;
                        m_itIv.QtdAlt += fb.QtdAlt;
                        
                        // Writes fb into the active row, appends a new insertion row and puts the
                        // cursor back in its key column.
                        InsertNewRowContent(fb);
                        
                        ResetItemInfo();
                    }
                    else
                    {
                        CancelLanc(); return -1;
                    }
                }
                else
                {
                    // The record was counted before, so the typed quantity is added to the stored
                    // one: e.g. previous Qtd 2.5 and typed 1.25 give 3.75, while the inventory
                    // total grows by 1.25 only.
                    string msg = "";
                    double addQtd = m_itDtIv.Qtd + fb.Qtd;
                    int addQtdAlt = m_itDtIv.QtdAlt + fb.QtdAlt;
                    // The previous and new dates appear in the message only when lots and expiry
                    // are both on, i.e. when the date is not the key.
                    if (m_ctrlLotes && m_ctrlDtVal)
                        msg += string.Format("DtVal. anterior: {0}\n", MyUtil.SetDate(m_itDtIv.DtVal));
                    msg += string.Format("Qtd. anterior: {0}\n", m_itDtIv.Qtd);
                    if (m_ctrlQtdAlt)
                        msg += string.Format("QtdAlt. anterior: {0}\n", m_itDtIv.QtdAlt);

                    msg += "\n";

                    if (m_ctrlLotes && m_ctrlDtVal)
                        msg += string.Format("DtVal. actual: {0}\n", MyUtil.SetDate(fb.DtVal));
                    msg += string.Format("Qtd. actual: ({0})+({1}) = {2}\n", m_itDtIv.Qtd, fb.Qtd, addQtd);
                    if (m_ctrlQtdAlt)
                        msg += string.Format("QtdAlt. actual: ({0})+({1}) = {2}\n", m_itDtIv.QtdAlt, fb.QtdAlt, addQtdAlt);

                    msg += "\nConfirma?";
                    //se nao foi confirmada acutalização
                    if (ShowMsgBox.ShowQuest(msg) == DialogResult.No)
                    {
                        // Declining returns -2 without cancelling, so the line edit stays open for
                        // another value.
                        return -2;
                    }
                    // A negative input is accepted while the sum stays at or above zero, e.g.
                    // previous 5 and typed -2 give 3.
                    if (addQtd < 0 || addQtd > 999999.999)
                    {
                        return CorrigirQtd();
                    }
                    if (m_itIv.Qtd + fb.Qtd > 999999.999 || m_itIv.QtdAlt + fb.QtdAlt > 999999.999)
                    {
                        return ErrMaxTotalValue(e);
                    }
                    // The inventory totals may not fall below zero either, e.g. a total of 1 with
                    // a typed -2 is refused.
                    if (m_itIv.Qtd + fb.Qtd < 0 || m_itIv.QtdAlt + fb.QtdAlt < 0)
                    {
                        return CorrigirQtd("Contagem total inferior a zero!Inserir novo valor?");
                    }
                    // The totals grow by the typed increment, while the record stores the summed
                    // count.
                    m_itIv.Qtd += fb.Qtd; 
                    fb.Qtd = addQtd;

                    m_itIv.QtdAlt += fb.QtdAlt;
                    fb.QtdAlt = addQtdAlt;

                    // The record already has its positive number, so it is passed both as the
                    // record and as the key.
                    if (m_db.Update_TBL_DtInv(fb, fb.NrDt) != -1)
                    {
                        // Rewrites the record in the active row and removes the earlier grid row
                        // with the same key, so the updated count keeps a single row.
                        UpdateLanc(fb);
                        ResetItemInfo();
                    }
                    else
                    {
                        CancelLanc(); return -1;
                    }
                }
                return 0;
            }
            else return -3;
        }
        /// <summary>
        /// Same prompt as the overload, with the default invalid-quantity message.
        /// </summary>
        private int CorrigirQtd()
        {
            return CorrigirQtd("Qtd inválida!Inserir novo valor?");
        }
        /// <summary>
        /// Yes returns 0 and leaves the edit open so the value can be retyped; No cancels the entry
        /// and returns -1.
        /// </summary>
        private int CorrigirQtd(string msg)
        {
            if (ShowMsgBox.ShowQuest(msg) == DialogResult.Yes)
            {
                return 0;
            }
            CancelLanc();
            return -1;
        }
        /// <summary>
        /// The limit appears in the message; No cancels the entry and returns -1, Yes returns 0 and
        /// leaves the edit open to change the quantity.
        /// </summary>
        private int ErrMaxTotalValue(TextBoxEditEventArgs e)
        {
            if (ShowMsgBox.ShowQuest("Não é possível adicionar mais items. Contagem total superior ao valor \r\n            máximo permitido (" + 999999.999 + ")\n\nActualizar Qtd?") == DialogResult.No)
            {
                e.Cancel = true; CancelLanc();
                return -1;
            }
            return 0;
        }
        /// <param name="e"></param>
        private int ProcessInsercaoNrSerie(TextBoxEditEventArgs e)
        {
            // Same commit pattern as ProcessInsercaoAgr, except that the quantities come from no
            // input: every serial counts exactly one unit.
            if (m_TIsg.EndLineEdit)
            {
                m_TIsg.EndEdit();
                m_TIsg.Rows[e.Cell.RowIndex][e.Cell.ColumnIndex] = e.NewText;
                e.Cancel = true;

                FTBLDtInv fb = GetRowContent(e.Cell.RowIndex);

                //se number needs to be incremented
                if (fb.NrDt < 0)
                {
                    // newMax keeps the negative number for Update_TBL_DtInv while the record
                    // carries the positive one.
                    short newMax = fb.NrDt;
                    fb.NrDt *= -1;

                    // Qtd, QtdAlt, Exist and ExistAlt are all fixed at 1 for a serial.
                    fb.Qtd = 1;
                    fb.QtdAlt = 1;
                    fb.Exist = 1;
                    fb.ExistAlt = 1;

                    //se update foi bem sucedido insere nova linha
                    if (m_db.Update_TBL_DtInv(fb, newMax) != -1)
                    {
                        // Each new serial adds 1 to both inventory totals, only after the update
                        // succeeds.
                        m_itIv.Qtd += 1;
                        m_itIv.QtdAlt += 1;
                        InsertNewRowContent(fb);
                        ResetItemInfo();
                    }
                    else
                    { //se update não foi bem suceddido
                        CancelLanc(); return -1;
                    }
                }
                //set para nulo pois item já foi inserido
                ResetItemInfo();
                // Also returns 0 when NrDt was already positive and nothing was committed;
                // m_itDtIv is cleared in both cases.
                return 0;
            }
            else
            {
                return -3;
            }
        }


        /// <summary>
        /// Finds the grid row holding the same key, writes item into the active row, adds a new
        /// insertion row, returns the cursor there and removes the row found, if any.
        /// </summary>
        private void UpdateLanc(FTBLDtInv item)
        {
            int row = -1;

            if (m_ctrlNrSerie)
            {
                row = FindDataInGridColumn(item.NrSerie, "NrSerie");
            }
            else if (m_ctrlLotes)
            {
                row = FindDataInGridColumn(item.Lote, "Lote");
            }
            else if (m_ctrlDtVal)
            {
                // Dates are searched in display form, since the grid holds DtVal as MyUtil.SetDate
                // text.
                row = FindDataInGridColumn(MyUtil.SetDate(item.DtVal), "DtVal");
            }

            //adiciona linha a grelha
            SetRowContent(item);

            //volta a colocar sescursor para a última linha inserida            
            if (m_ctrlNrSerie)
            {
                ActivateInsertionCell("NrSerie");
            }
            else if (m_ctrlLotes)
            {
                ActivateInsertionCell("Lote");
            }
            else if (m_ctrlDtVal)
            {
                ActivateInsertionCell("DtVal");
            }

            //remove registo encontrado caso exista

            if (row != -1) m_TIsg.Rows.RemoveAt(row);

            //atualiza grelha
            m_TIsg.Refresh();
        }

        /// <summary>
        /// Clearing m_itDtIv makes ProcessNrSerie, ProcessLotes and ProcessDtVal ignore edits until
        /// a new key is entered.
        /// </summary>
        private void ResetItemInfo()
        {
            m_itDtIv = null;
        }

        /// <summary>
        /// cancela a edição da linha e volta a colocar o cursor na célula de inserção
        /// </summary>
        private void CancelLanc()
        {
            // Drops the pending line edit and returns the cursor to the insertion row's key
            // column; m_itDtIv is cleared so the next key edit starts a new lookup.
            m_TIsg.CancelLineEdit();
            if (m_ctrlNrSerie)
            {
                ActivateInsertionCell("NrSerie");
            }
            else if (m_ctrlLotes)
            {
                ActivateInsertionCell("Lote");
            }
            else if (m_ctrlDtVal)
            {
                ActivateInsertionCell("DtVal");
            }

            m_itDtIv = null;
        }

        /// <summary>
        /// Returns the row index of the match in the named column, or -1 when none is found, the
        /// value UpdateLanc checks.
        /// </summary>
        private int FindDataInGridColumn(Object data, string colName)
        {
            return m_TIsg.FindDataInActiveColumn(data, m_TIsg.Columns[colName].Index);
        }

        private void ActivateInsertionCell(string colName)
        {
            // The insertion row is always the last row, so its index is Rows.Count - 1.
            m_TIsg.ActivateCell(m_TIsg.Rows.Count - 1, m_TIsg.Columns[colName].Index);
        }


        /// <summary>
        /// Used after a first count; unlike UpdateLanc there is no older row to remove.
        /// </summary>
        private void InsertNewRowContent(FTBLDtInv item)
        {
            SetRowContent(item);

            //volta a colocar sescursor para a última linha inserida            
            if (m_ctrlNrSerie)
            {
                ActivateInsertionCell("NrSerie");
            }
            else if (m_ctrlLotes)
            {
                ActivateInsertionCell("Lote");
            }
            else if (m_ctrlDtVal)
            {
                ActivateInsertionCell("DtVal");
            }
            m_TIsg.Refresh();
        }

        /// <summary>
        /// Cancels the grid's line edit, writes item into the active row and appends a new
        /// insertion row, which becomes the last row ActivateInsertionCell targets.
        /// </summary>
        private void SetRowContent(FTBLDtInv item)
        {
            m_TIsg.CancelLineEdit();

            SetContent(item);

            m_TIsg.AddNewRow();
        }

        /// <summary>
        /// Writes all nine mapped columns of the active row, so that row must be the target when
        /// this is called; DtVal is converted to display form.
        /// </summary>
        private void SetContent(FTBLDtInv item)
        {
            m_TIsg.Rows[m_TIsg.ActiveRowIndex]["NrSerie"] = item.NrSerie;
            m_TIsg.Rows[m_TIsg.ActiveRowIndex]["Lote"] = item.Lote;
            m_TIsg.Rows[m_TIsg.ActiveRowIndex]["DtVal"] = MyUtil.SetDate(item.DtVal);
            m_TIsg.Rows[m_TIsg.ActiveRowIndex]["Exist"] = item.Exist;
            m_TIsg.Rows[m_TIsg.ActiveRowIndex]["ExistAlt"] = item.ExistAlt;
            m_TIsg.Rows[m_TIsg.ActiveRowIndex]["Qtd"] = item.Qtd;
            m_TIsg.Rows[m_TIsg.ActiveRowIndex]["QtdAlt"] = item.QtdAlt;
            m_TIsg.Rows[m_TIsg.ActiveRowIndex]["AI_Inv"] = item.AI_Inv;
            m_TIsg.Rows[m_TIsg.ActiveRowIndex]["NrDt"] = item.NrDt;

        }

        /// <summary>
        /// Rebuilds a record from the row's cell text; empty cells leave the field at its default.
        /// A conversion error is shown and the record is returned with the remaining fields unset.
        /// </summary>
        private FTBLDtInv GetRowContent(int ridx)
        {
            FTBLDtInv fb = new FTBLDtInv();

            string s = "";

            try
            {
                if (!string.IsNullOrEmpty(s = m_TIsg.Rows[ridx]["NrSerie"].ToString())) fb.NrSerie = s;
                s = ""; if (!string.IsNullOrEmpty(s = m_TIsg.Rows[ridx]["Lote"].ToString())) fb.Lote = s;


                // Turns the displayed date back into the integer form stored in the database.
                s = ""; if (!string.IsNullOrEmpty(s = m_TIsg.Rows[ridx]["DtVal"].ToString())) fb.DtVal = MyUtil.GetDate(s);


                //estes dados não vao ser recuperados se nao estiverem preenchidos

                s = ""; if (!string.IsNullOrEmpty(s = m_TIsg.Rows[ridx]["Exist"].ToString())) fb.Exist = Convert.ToDouble(s);
                // ExistAlt and QtdAlt are parsed as integers, matching the signed-integer mask
                // used when typing QtdAlt.
                s = ""; if (!string.IsNullOrEmpty(s = m_TIsg.Rows[ridx]["ExistAlt"].ToString())) fb.ExistAlt = Convert.ToInt32(s);
                s = ""; if (!string.IsNullOrEmpty(s = m_TIsg.Rows[ridx]["Qtd"].ToString())) fb.Qtd = Convert.ToDouble(s);
                s = ""; if (!string.IsNullOrEmpty(s = m_TIsg.Rows[ridx]["QtdAlt"].ToString())) fb.QtdAlt = Convert.ToInt32(s);



                s = ""; if (!string.IsNullOrEmpty(s = m_TIsg.Rows[ridx]["AI_Inv"].ToString())) fb.AI_Inv = Convert.ToInt32(s);
                // NrDt is a short, matching the short arithmetic used to build negative numbers.
                s = ""; if (!string.IsNullOrEmpty(s = m_TIsg.Rows[ridx]["NrDt"].ToString())) fb.NrDt = Convert.ToInt16(s);
            }
            catch (Exception ex)
            {
                ShowMsgBox.ShowErr("Funcao: GetRowContent\n" + ex.Message);
            }


            return fb;
        }
        #region toolbar
        private void m_tBarWinMenuTop_ItemEntered(object sender, EventArgs e)
        {
            // Only the close item does anything; SelectedIndex is -1 when no item is selected.
            if (m_tBarWinMenuTop.SelectedIndex >= 0 && m_tBarWinMenuTop.Items[m_tBarWinMenuTop.SelectedIndex].Name.Equals("m_tbItem_Close"))
            {
                this.Close();
            }
        }
        private void m_tBarWinMenuBottom_ItemEntered(object sender, EventArgs e)
        {
            // Ignores events fired with no item selected.
            if (m_tBarWinMenuBottom.SelectedIndex < 0)
                return;

            int ridx;
            switch (m_tBarWinMenuBottom.Items[m_tBarWinMenuBottom.SelectedIndex].Name)
            {
                case "m_tBarItem_OptionsMenu":
                    SetContextMenu();
                    break;

                case "m_tBarItem_KeyBoard":
                    // Hiding scrolls back to the top and keeps the active cell visible; showing
                    // switches to the numeric layout for Qtd or DtVal and scrolls the active row
                    // to the top so the keyboard does not cover it.
                    if (m_IsKeyBoardOn)
                    {
                        HideKeyboard();
                        m_TIsg.TopmostRowIndex = 0;
                        m_TIsg.EnsureVisible(m_TIsg.ActiveRowIndex, m_TIsg.ActiveColumnIndex);

                        this.m_TIsg.Refresh();
                    }
                    else
                    {
                        ridx = m_TIsg.ActiveRowIndex;
                        if ((m_TIsg.ActiveColumnIndex == m_TIsg.Columns["Qtd"].Index) || m_TIsg.ActiveColumnIndex == m_TIsg.Columns["DtVal"].Index)
                            m_PnKeyboard.ChangeToNumeric();

                        ShowKeyboard();
                        m_TIsg.Rows.SetHeight(ridx, 18);
                        m_TIsg.TopmostRowIndex = ridx;
                        this.m_TIsg.Refresh();
                    }
                    break;
            }
        }
        private void ShowKeyboard()
        {
            // The flag guard means a second call neither re-adds the panel nor reorders the
            // controls.
            if (!m_IsKeyBoardOn)
            {
                m_IsKeyBoardOn = true;
                this.SuspendLayout();

                //FIX para o teclado da Resco possuir uma propriedade "Dock" que faz com que o mesmo apareça sempre sobreposto
                //A forma que encontrei de explorar essa propriedade será retirar todos os  Controls do form
                //Voltar a colocalos, excepto o teclado que estará em último, e assim garantir que nunca será tapado por nenhum outro Control
                this.Controls.Remove(m_TIsg);
                this.Controls.Remove(m_Panel_lbl);
                this.Controls.Remove(m_tBarWinMenuTop);
                this.Controls.Remove(m_tBarWinMenuBottom);

                this.Controls.Add(m_TIsg);
                this.Controls.Add(m_Panel_lbl);
                this.Controls.Add(m_tBarWinMenuTop);
                this.Controls.Add(m_PnKeyboard);
                this.Controls.Add(m_tBarWinMenuBottom);

                this.ResumeLayout(false);

                PDAKeyboard.ShowKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard");
            }
        }
        private void HideKeyboard()
        {
            // Only the keyboard panel is removed; the other controls keep the order ShowKeyboard
            // gave them.
            if (m_IsKeyBoardOn)
            {
                this.SuspendLayout();
                this.Controls.Remove(m_PnKeyboard);
                this.ResumeLayout(false);
                m_IsKeyBoardOn = false;
                PDAKeyboard.HideKeyboardIcon(m_tBarWinMenuBottom, "m_tBarItem_KeyBoard");
            }
        }
        private void SetContextMenu()
        {
            // Places the menu just above the bottom toolbar, 18 pixels per item: e.g. form height
            // 320, toolbar 25 and one item give y = 277.
            int x = m_tBarWinMenuBottom.Location.X;
            int y = this.Height - m_tBarWinMenuBottom.Height -
              (m_GridCtxtMnu_Opc.MenuItems.Count * 18);

            // The menu is attached to the toolbar only to show it and is detached again after Show
            // returns.
            m_tBarWinMenuBottom.ContextMenu = m_GridCtxtMnu_Opc;
            m_tBarWinMenuBottom.ContextMenu.Show(this, new Point(x, y));

            m_tBarWinMenuBottom.ContextMenu = null;
        }
        #endregion

        #region context menu

        private void m_cmnu_Apagar_Registo_Click(object sender, EventArgs e)
        {
            int maxrow = m_TIsg.Rows.Count - 2;//nao deconta a linha para insercao e a do header
            // The active row is the one to void; only rows from 0 to maxrow are counted rows.
            int ridx = m_TIsg.ActiveRowIndex;


            // maxrow below zero means only the insertion row exists, e.g. Rows.Count 1 gives -1.
            if (maxrow < 0)
            {
                ShowMsgBox.ShowErr("Índice " + m_TIsg.ActiveRowIndex + " inválido"); return;
            }
            // E.g. three counted rows plus the insertion row give Rows.Count 4 and maxrow 2, so
            // rows 0 to 2 can be voided.
            if (ridx >= 0 && ridx <= maxrow)
            {
                if (ShowMsgBox.ShowQuest("Tem a certeza que pretende anular a contagem do registo?") == DialogResult.Yes)
                {
                    FTBLDtInv fb = GetRowContent(ridx);
                    // A result of 0 counts as success; only then do the totals lose the row's Qtd
                    // and QtdAlt and take its ExistAlt.
                    if (m_db.ResetDtInv(fb.AI_Inv, fb.NrDt, true) == 0)
                    {
                        m_itIv.Qtd -= fb.Qtd;
                        m_itIv.QtdAlt -= fb.QtdAlt;
                        m_itIv.ExistAlt = fb.ExistAlt;
                        int column = 0;
                        if (m_ctrlNrSerie) column = m_TIsg.Columns["NrSerie"].Index;
                        else if (m_ctrlLotes) column = m_TIsg.Columns["Lote"].Index;
                        else if (m_ctrlDtVal) column = m_TIsg.Columns["DtVal"].Index;
                        // The cursor moves to the insertion row, index maxrow + 1, before the
                        // voided row is removed from the grid.
                        m_TIsg.ActivateCell(maxrow + 1, column);

                        m_TIsg.Rows.RemoveAt(ridx);
                    }
                }
            }
        }
        void InitGridContextMenu()
        {
            // The void item starts disabled on every popup and is enabled only when the checks
            // pass.
            m_cmnu_Apagar_Registo.Enabled = false;
        }
        private void m_GridContextMenu_Opcoes_Popup(object sender, EventArgs e)
        {
            // E.g. Rows.Count 1 leaves count 0, so the item stays disabled; with counted rows it
            // is enabled unless the insertion row is active.
            int count = m_TIsg.Rows.Count - 1;// minus one because of the insertion row

            InitGridContextMenu();

            if (count > 0 && m_TIsg.ActiveRowIndex != count)
            {
                m_cmnu_Apagar_Registo.Enabled = true;
            }
        }
        #endregion

        private void ClearLabels()
        {
            m_lbl_design.Text = "";
            m_lbl_valor.Text = "";
        }

        public void SetLabels(bool showPrice)
        {
            // The designation is always shown; the price label stays empty unless showPrice is
            // true.
            m_lbl_design.Text = m_itAU.Design;
            m_lbl_valor.Text = showPrice ? String.Format("{0:0.00}€", m_itAU.Preco.ToString()) : "";
        }

        private void m_TIsg_EditingTextBox_GotFocus(object sender, EventArgs e)
        {
            // Read-only by default: only the insertion row can be edited, and only in the key
            // column or after its key is filled. E.g. in lot mode, tapping Qtd on the insertion
            // row before typing a lot keeps the box locked.
            m_TIsg.EditingTextBox.ReadOnly = true;
            //verifica se esta na ultima linha da grid no caso de + linhas
            //verifica se esta na primeira coluna caso seja a coluna n serie
            if (m_TIsg.ActiveRowIndex == m_TIsg.Rows.Count - 1)
            {
                if (m_ctrlNrSerie)
                {//se não esta na coluna de num. de serie permite o edit
                    if (m_TIsg.Columns[m_TIsg.ActiveColumnIndex].Name.Equals("NrSerie") ||
                    //ou caso esta na coluna mais tem valor inserido(simulando uma actualização)
                        !string.IsNullOrEmpty(m_TIsg.Rows[m_TIsg.ActiveRowIndex]["NrSerie"].ToString()))
                    {
                        m_TIsg.EditingTextBox.ReadOnly = false;
                    }
                }
                else if (m_ctrlLotes)
                {//se não esta na coluna de num. de serie permite o edit
                    if (m_TIsg.Columns[m_TIsg.ActiveColumnIndex].Name.Equals("Lote") ||
                    //ou caso esta na coluna mais tem valor inserido(simulando uma actualização)
                        !string.IsNullOrEmpty(m_TIsg.Rows[m_TIsg.ActiveRowIndex]["Lote"].ToString()))
                    {
                        m_TIsg.EditingTextBox.ReadOnly = false;
                    }
                }
                else if (m_ctrlDtVal)
                {//se não esta na coluna de num. de serie permite o edit
                    if (m_TIsg.Columns[m_TIsg.ActiveColumnIndex].Name.Equals("DtVal") ||
                    //ou caso esta na coluna mais tem valor inserido(simulando uma actualização)
                        !string.IsNullOrEmpty(m_TIsg.Rows[m_TIsg.ActiveRowIndex]["DtVal"].ToString()))
                    {
                        m_TIsg.EditingTextBox.ReadOnly = false;
                    }
                }
            }
        }

        private void m_TIsg_TextBoxEdit(object sender, Resco.Controls.SmartGrid.TextBoxEditEventArgs e)
        {
            // Only Insertion and Update events reach InsertIntotGrid; delete, nothing and any
            // other event are cancelled so the grid never applies them itself.
            switch (m_TIsg.CellEvent)
            {
                case TxtBoxEvtType.Delete:
                    e.Cancel = true;
                    break;
                case TxtBoxEvtType.Nothing:
                    e.Cancel = true;
                    break;
                case TxtBoxEvtType.Insertion:
                    InsertIntotGrid(e);
                    break;
                case TxtBoxEvtType.Update:
                    InsertIntotGrid(e);
                    break;
                default:
                    e.Cancel = true;
                    break;
            }
        }

        private void m_TIsg_SelectionChanging(object sender, Resco.Controls.SmartGrid.SelectionChangingEventArgs e)
        {
            // A move to no row is refused.
            if (e.NewActiveRowIndex == -1)
            {
                e.Cancel = true;
                return;
            }

            //processa para que o operador não saia da coluna n serie / lote caso registo se encontre vazio
            if (e.OldActiveColumnIndex != e.NewActiveColumnIndex)
            {
                // Leaving the key column is refused while the target row's key is empty; the
                // cursor goes back to the insertion cell and any pending entry is dropped.
                string colname = null;

                if (m_ctrlNrSerie) colname = "NrSerie";
                else if (m_ctrlLotes) colname = "Lote";
                else if (m_ctrlDtVal) colname = "DtVal";

                if (colname != null)
                {
                    if ((e.NewActiveColumnIndex != m_TIsg.Columns[colname].Index) &&
                        string.IsNullOrEmpty(m_TIsg.Rows[e.NewActiveRowIndex][colname].ToString()))
                    {
                        e.Cancel = true;
                        CancelLanc();
                        return;
                    }
                }

                //se a coluna for a quantidade altera para o teclado numerico
                if ((e.NewActiveColumnIndex == m_TIsg.Columns["Qtd"].Index) || e.NewActiveColumnIndex == m_TIsg.Columns["DtVal"].Index)
                {
                    // The numeric switch is skipped if the keyboard was never created.
                    if (m_PnKeyboard == null)
                        return;

                    m_PnKeyboard.ChangeToNumeric();
                }
            }
            return;
        }
        /// <summary>
        /// valida os caracteres inseridos no txt box
        /// </summary>
        private void m_TIsg_EditingTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // One editing box serves every column, so MaxLength is set again on each key press: 25
            // by default, 10 for Qtd with three decimals, 6 for QtdAlt.
            m_TIsg.EditingTextBox.MaxLength = m_ctrlNrSerie ? 25 : 25;
            if (m_TIsg.ActiveColumnIndex == m_TIsg.Columns["Qtd"].Index)
            {
                m_TIsg.EditingTextBox.MaxLength = 10;

                TI_MaskedTxtBoxExt.MaskDecimal(m_TIsg.EditingTextBox, e, 3);
            }
            if (m_TIsg.ActiveColumnIndex == m_TIsg.Columns["QtdAlt"].Index)
            {
                m_TIsg.EditingTextBox.MaxLength = 6;

                TI_MaskedTxtBoxExt.MaskNegAndPosNumbers(m_TIsg.EditingTextBox, e);
            }
            if (m_TIsg.ActiveColumnIndex == m_TIsg.Columns["DtVal"].Index)
            {
                
                TI_MaskedTxtBoxExt.MaskDate(m_TIsg.EditingTextBox, e);
            }
        }



        #region variables

        /// <summary>
        /// Database access for every lookup, insert, update and void on this form.
        /// </summary>
        BDGest m_db;
        /// <summary>
        /// True while the keyboard panel is among the form's controls; ShowKeyboard and
        /// HideKeyboard set it.
        /// </summary>
        bool m_IsKeyBoardOn;
        SolmeRaKeyboard m_PnKeyboard;


        private FTBLArt_UnL m_itAU;
        /// <summary>
        /// The inventory record whose Qtd and QtdAlt totals are adjusted on each commit and void.
        /// </summary>
        private FTBLRecInv m_itIv;
        /// <summary>
        /// The record being entered: set by ProcessInfoToInsert after a key edit, read by the
        /// commit paths and cleared by ResetItemInfo or CancelLanc.
        /// </summary>
        private FTBLDtInv m_itDtIv;

        /// <summary>
        /// Control flags read from the article in the constructor; serial outranks lots, which
        /// outrank expiry date.
        /// </summary>
        bool m_ctrlDtVal;
        bool m_ctrlNrSerie;
        bool m_ctrlLotes;
        bool m_ctrlQtdAlt;
        /// <summary>
        /// Set by the constructor; when true every column is read-only and no insertion row is
        /// added.
        /// </summary>
        bool m_ModoConsulta;
        #endregion
    }
}
