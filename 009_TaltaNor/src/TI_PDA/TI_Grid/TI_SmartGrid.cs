/*
 * Extends the Resco SmartGrid with keyboard-driven cell editing that tracks whether a single cell
 * and a whole row are being edited. Key presses in the grid's editing text box start a cell edit
 * when the first character is a letter, digit or arithmetic sign. The first edited cell of a row
 * also takes a snapshot of that row. On Enter, Tab or Escape the editor closes and the cursor
 * moves to the next or previous visible, editable column, wrapping across rows.
 * OnSelectionChanging reads the same flags to block moves away from an unfinished cell or row, and
 * OnTextBoxEdit labels each committed edit as insertion, update, deletion or nothing, which
 * handlers read through CellEvent.
 */
using System;
using Resco.Controls.SmartGrid;
using System.Windows.Forms;
using Resco.Controls.CommonControls;

namespace TI_PDA.TI_Grid
{
    public class TI_SmartGrid : Resco.Controls.SmartGrid.SmartGrid
    {
        /// <summary>
        /// These hold the indexes from the latest SelectionChanging event and stay at -1 until the
        /// first one arrives.
        /// </summary>
        private int m_NewRowIdx = -1;
        private int m_NewColIdx = -1;
        private int m_OldRowIdx = -1;
        private int m_OldColIdx = -1;

        /// <summary>
        /// TxtBoxKeyUp sets this when typing starts a cell edit, and m_EndCellEdit copies it on
        /// Enter or Tab. When the edit has begun but not ended, a cell edit is still open: that
        /// blocks moves within the row and makes TxtBoxEdit cancel the commit.
        /// </summary>
        private bool m_BeginCellEdit = false;
        private bool m_EndCellEdit = false;

        /// <summary>
        /// These are the row-level counterparts. m_BeginLineEdit is set with the first edited cell
        /// of a row, and m_EndLineEdit is set when Enter or Tab wraps past the row's last editable
        /// column. While the edit has begun and not ended, OnSelectionChanging refuses to leave the
        /// row.
        /// </summary>
        private bool m_BeginLineEdit = false;
        private bool m_EndLineEdit = false;

        /// <summary>
        /// Per-column data member names, where entry i names column i. It must have at least as
        /// many entries as the grid has, or will get, columns.
        /// </summary>
        private string[] m_RowMapping = null;
        /// <summary>
        /// The row's contents, copied when the row's first cell edit began. CancelLineEdit writes
        /// it back; null means there is no snapshot.
        /// </summary>
        private string[] m_OldRowData = null;

        /// <summary>
        /// These are set when the active cell is moved through this class's ActivateCell or its
        /// index setters. TxtBoxKeyUp clears them first, so a move made while it runs overrides the
        /// target it computes.
        /// </summary>
        private bool m_RowChanged = false;
        private bool m_ColChanged = false;

        private TxtBoxEvtType m_CellEvent = TxtBoxEvtType.Nothing;   

        /// <summary>
        /// Hooks KeyUp on the grid's own editing text box, so every key released while editing runs
        /// the navigation logic in TxtBoxKeyUp.
        /// </summary>
        public TI_SmartGrid()
        {
            // O SmartGridTxtBox é um Control normal por isso podemos atrelar a ele o evento KeyUp
            this.EditingTextBox.KeyUp += new KeyEventHandler(TxtBoxKeyUp);
            this.ShowToolTips = true;
        }


        /// <summary>
        /// Activates the specified cell and begins editing mode if your SmartGrid is editable. 
        /// </summary>
        /// <param name="rowIdx">Row index of the cell to activate.</param>
        /// <param name="colIdx">Column index of the cell to activate.</param>
        public void ActivateCell(int rowIdx, int colIdx)
        {
            // This method is declared without override, so it hides the base method. Only calls
            // made through a TI_SmartGrid reference raise both change flags.
            m_RowChanged = m_ColChanged = true;
            // call the base method to perform the actual work
            base.ActivateCell(rowIdx, colIdx);            
        }

        /// <summary>
        /// This property hides the base property, so setting it through this type also flags a
        /// column move for TxtBoxKeyUp. Setting it through a base-class reference does not.
        /// </summary>
        public new int ActiveColumnIndex
        {
            get
            {
                return base.ActiveColumnIndex;
            }
            set
            {
                base.ActiveColumnIndex = value;
                m_ColChanged = true;
            }
        }

        /// <summary>
        /// Works like ActiveColumnIndex but flags a row move instead.
        /// </summary>
        public new int ActiveRowIndex
        {
            get
            {
                return base.ActiveRowIndex;
            }
            set
            {
                base.ActiveRowIndex = value;
                m_RowChanged = true;
            }
        }

        /// <summary>
        /// Raises the SelectionChanging event.
        /// </summary>
        /// <param name="e">An Resco.Controls.SmartGrid.SelectionChangingEventArgs that contains the event data.</param>
        protected override void OnSelectionChanging(SelectionChangingEventArgs e)
        {
            
            m_NewRowIdx = e.NewActiveRowIndex;
            m_NewColIdx = e.NewActiveColumnIndex;
            m_OldRowIdx = e.OldActiveRowIndex;
            m_OldColIdx = e.OldActiveColumnIndex;
            
            // A row change needs both indexes valid and different. Example: moving from row 3 to
            // row 4 is cancelled while row 3 has a line edit that typing began and that no wrap
            // past its last column has ended yet.
            if (m_OldRowIdx != -1 && m_NewRowIdx != -1 && m_NewRowIdx != m_OldRowIdx)
            {
                // O enter actua como se fosse uma alteração de linha
                if (m_BeginLineEdit && !m_EndLineEdit)
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // Com o Edit Text Aberta não deixa modificar por excelência
                if (m_BeginCellEdit && !m_EndCellEdit)
                {
                    // This branch covers moves inside the row and moves where either index is -1;
                    // an open cell edit blocks all of them.
                    e.Cancel = true;
                }                
            }
        
            // The cancel decision is made before the base raises SelectionChanging, so subscribers
            // already see the veto set.
            base.OnSelectionChanging(e);
        }

        protected override void OnTextBoxEdit(TextBoxEditEventArgs e)
        {
            // The edit is classified before the base raises TextBoxEdit. Handlers reading
            // CellEvent therefore get this edit's result, and the Cancel set by TxtBoxEdit is
            // already in place.
            m_CellEvent = TxtBoxEdit(e);
            base.OnTextBoxEdit(e);
        }        

        public bool BeginCellEdit
        {
            get { return m_BeginCellEdit; }
        }

        public bool EndCellEdit
        {
            get { return m_EndCellEdit; }
        }

        public TxtBoxEvtType CellEvent
        {
            get { return m_CellEvent; }
        }

        public string[] RowMapping
        {
            get { return m_RowMapping; }
            set 
            {
                m_RowMapping = value;
                // Renames every existing column and binds its DataMember to the same name. With at
                // least one column, a null or shorter array throws here.
                for (int i = 0; i < this.Columns.Count; i++)
                {
                    this.Columns[i].DataMember = this.Columns[i].Name = m_RowMapping[i];
                }
            }
        }

        public string[] OldRowData
        {
            get 
            {
                return m_OldRowData;
            }
        }

        public string[] GetRowData(int rIdx)
        {
            // Each cell is converted with ToString, so a cell holding null would throw. Rows built
            // by AddNewRow or blanked by ClearRow hold empty strings instead.
            string[] buff = new string[this.Columns.Count];
            for (int i = 0; i < this.Columns.Count; i++)
            {
                buff[i] = this.Rows[rIdx][i].ToString();
            }
            return buff;
        }

        public bool EndLineEdit
        {
            get
            {
                return m_EndLineEdit;
            } 
        }

        public void SetRowData(int rIdx, object[] data)
        {
            // The row must be supplied whole, with one value per column. CancelLineEdit passes its
            // string[] snapshot here, which is accepted as object[] through array covariance.
            if (data.Length != this.Columns.Count)
            {
                throw new ArgumentOutOfRangeException(data.ToString(),"Check argument columns number");
            }

            for (int i = 0; i < this.Columns.Count; i++)
            {
                this.Rows[rIdx][i] = data[i];
            }
        }

        public bool IsEndLineEdit()
        {
            return m_EndLineEdit;
        }

        public void CancelLineEdit()
        {
            // Does nothing unless a line edit began. With a snapshot, the active row gets its
            // earlier values back; without one, the row is emptied. Both line flags are then reset
            // and EndEdit closes the editor.
            if (m_BeginLineEdit)
            {
                if (m_OldRowData != null)
                {
                    SetRowData(this.ActiveRowIndex, m_OldRowData);
                    m_OldRowData = null;
                }
                else
                {
                    ClearRow(this.ActiveRowIndex);
                }
                m_BeginLineEdit = m_EndLineEdit = false;
                this.EndEdit();
            }
        }

        public int FindDataInActiveColumn(object newData)
        {
            return FindDataInActiveColumn(newData, this.ActiveColumnIndex);
        }

        public int FindDataInActiveColumn(object newData, int colIdx)
        {
            // A null search value is rejected explicitly instead of being compared.
            if (newData == null)
            {
                throw new NullReferenceException("Null argument");
            }
            int count = this.Rows.Count;
            // A linear scan from the top that skips the active row, so a value only counts when
            // another row holds it. Example: for column data A, B, A with row 0 active, A is found
            // at row 2; with row 1 active, it is found at row 0. Equals is called on newData, so
            // its type must match the stored data: 5 does not match "5".
            for (int i = 0; i < count; i++)
            {
                // Obviando a existencia de celulas vazias consecutivas
                if (i != this.ActiveRowIndex && newData.Equals(this.Cells[i, colIdx].Data))
                {
                        return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Adds a column to the grid.
        /// </summary>
        /// <param name="header">Text caption of the column header.</param>
        /// <param name="colSize">Width of the column represented as percentage integer of the width of the entire grid. Range = [0,1] </param>
        /// <param name="edtType">Tipo de edit de celula eg:TextBefore, TextAfter, ...</param>
        /// <param name="celEdMode"> Enabled, Disable.</param>
        public void AddColumn(string header, double colSize, EditMode celEdMode, CellEditType edtType)
        {
            // The grid needs a Parent before columns are added, because Parent's width is read
            // here.
            int width = this.Parent.Width;
            if (this.Width < colSize)
                colSize = this.Width;

            // The width is the fraction of the grid width minus 2 pixels, truncated. Example: a
            // 240-pixel grid with colSize 0.25 gives 238 × 0.25 = 59.5, so 59.
            Column newCol = new Column((int)((this.Width - 2) * colSize), header, "");
            newCol.CellEdit = edtType;
            newCol.EditMode = celEdMode;            
            
            // With a mapping set, the new column takes the entry at its future index, which is the
            // current column count. The mapping must therefore already cover that index.
            if (m_RowMapping != null)
            {
                newCol.Name = newCol.DataMember = m_RowMapping[this.Columns.Count];
            }

            this.Columns.Add(newCol);
        }

        public void ResizeColumn(int cIdx, double colSize)
        {
            // Uses the same fraction formula as AddColumn. A width of 0 also removes the column
            // from keyboard navigation, because the column searches skip zero-width columns.
            this.Columns[cIdx].Width = (int)((this.Width - 2) * colSize);
        }

        public void SetColumnStyle(int cIdx, string HeaderStyle, string Style, string SelectionStyle, string AlternatingStyle)
        {
            // So muda os estilos caso exitam
            Column currCol = this.Columns[cIdx];
            if (this.Styles.Contains(HeaderStyle))
                currCol.HeaderStyle = HeaderStyle;
            if (this.Styles.Contains(Style))
                currCol.Style = Style;
            if (this.Styles.Contains(SelectionStyle))
                currCol.SelectionStyle = SelectionStyle;
            if (this.Styles.Contains(AlternatingStyle))
                currCol.AlternatingStyle = AlternatingStyle;
        }

        public void SetColumnStyle(string colName, string HeaderStyle, string Style, string SelectionStyle, string AlternatingStyle)
        {
            SetColumnStyle(this.Columns[colName].Index, HeaderStyle, Style, SelectionStyle, AlternatingStyle);
        }

        public void ClearRow(int rIdx)
        {
            // Also empties the editor's text, so it does not keep showing the blanked cell's old
            // value.
            this.EditingTextBox.Text = "";
            foreach (Column col in this.Columns)
            {
                // Cells are indexed by Column object here rather than by position; every column
                // gets an empty string.
                this.Rows[rIdx][col] = "";
            }
        }

        /// <summary>
        ///  Adiciona uma nova linha e coloca todos os itens vazios.
        /// </summary>
        public void AddNewRow()
        {
            Row newRow = null;
            int cColCount = this.Columns.Count;

            // Without a mapping, the row is sized by column count. With one, it is built from a
            // Mapping of the same names that the columns use as DataMember.
            if (m_RowMapping == null)
            {
                newRow = new Row(cColCount);
            }
            else
            {
                newRow = new Row(new Mapping(m_RowMapping));
            }

            for (int i = 0; i < cColCount; i++)
            {
                // Important other type could cause a unexpect exceptions
                newRow[i] = "";
            }
            // The row is appended as the new last row, which TxtBoxKeyUp uses as its wrap limit.
            newRow.Height = this.RowHeight;
            this.Rows.Add(newRow);
        }

        /// <summary>
        /// True only for the four arithmetic operator characters. TxtBoxKeyUp lets these, like
        /// letters and digits, start a cell edit.
        /// </summary>
        private bool Issignal(char c)
        {
            if (c == '+' ||
                c == '-' ||
                c == '*' ||
                c == '/')
            {
                return true;
            }

            return false;
            
        }

        /// <summary>
        /// Só funciona para a TextBox do Resco. Verifica se a tecla pressionada
        /// foi o enter(13) ou tab (9) ou esc(27) para determinar se deverá mover
        /// a selecção para a célula da direita ou para a célula da esquerda, dependendo da tecla prosionada.
        /// Este evento é utilizado quando se está a editar o SmartGid assim como todos os relacionados
        /// para movimento no mesmo.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TxtBoxKeyUp(object sender, KeyEventArgs e)
        {
            // Cleared first so that only moves made while this handler runs count, such as those
            // during EndEdit below.
            m_RowChanged = m_ColChanged = false;
            // Captured before EndEdit so the check further down can tell whether rows were added
            // in the meantime.
            int lastRowIdx = this.Rows.Count - 1;
            // A cell edit begins at most once, on a writable editor whose text starts with a
            // letter, digit or operator sign. Example: typing 7 into an empty cell makes the text
            // "7", so the cell edit begins; if it is the row's first, the whole row is copied into
            // m_OldRowData.
            if (!this.EditingTextBox.ReadOnly && !m_BeginCellEdit)
            {
                if (!string.IsNullOrEmpty(this.EditingTextBox.Text))
                {
                    if (Issignal(this.EditingTextBox.Text[0]) || Char.IsLetterOrDigit(this.EditingTextBox.Text[0]))
                    {
                        m_BeginCellEdit = true;
                        if (!m_BeginLineEdit)
                        {
                            m_BeginLineEdit = true;
                            m_OldRowData = this.GetRowData(this.ActiveRowIndex);
                        }    
                    }
                }
            }

            // Only Enter, Tab and Escape move the active cell; other keys only feed the edit
            // detection above.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab || e.KeyCode == Keys.Escape)
            {
                int newColValidIdx;
                int newRowIdx = this.ActiveRowIndex;
                int newColIdx = this.ActiveColumnIndex;

                if (e.KeyCode != Keys.Escape)
                {
                    // Enter and Tab finish the cell edit only if one began. This is set before
                    // EndEdit below, so any OnTextBoxEdit that EndEdit brings about sees the edit
                    // as finished.
                    m_EndCellEdit = m_BeginCellEdit;
                    // Example: with columns 0 to 3 and column 2 disabled, Enter on column 1 goes
                    // to column 3. Enter on column 3 finds no column, wraps to column 0 of the
                    // next row and marks the line edit as ended.
                    newColValidIdx = GetNextValidColumnIdx(newColIdx);
                    if (newColValidIdx == -1)
                    {
                        // se anteriormente foi inválida volta ao inicio
                        newColValidIdx = GetNextValidColumnIdx(-1);

                        newRowIdx = newRowIdx + 1;
                        m_EndLineEdit = m_BeginLineEdit;    

                        // Past the last row, the cursor stays on that row at its last valid column
                        // instead of leaving the grid.
                        if (newRowIdx > lastRowIdx)
                        {
                            newRowIdx--;
                            newColValidIdx = GetPreviewValidColumnIdx(this.Columns.Count);
                        }
                    }
                }
                else
                {
                    // Escape moves left. Leaving the row's first editable column cancels the line
                    // edit, which restores the snapshot. The cursor then goes to the last valid
                    // column of the previous row, or stays at row 0's first valid column when
                    // already at the top.
                    newColValidIdx = GetPreviewValidColumnIdx(newColIdx);

                    if (newColValidIdx == -1)
                    {
                        this.CancelLineEdit();

                        newColValidIdx = GetPreviewValidColumnIdx(this.Columns.Count);
                        if (--newRowIdx < 0)
                        {
                            newRowIdx = 0;
                            newColValidIdx = GetNextValidColumnIdx(-1);
                        }
                    }
                }

                // The two checks below react to what happens during this call: rows being added,
                // and moves made through this class's members.
                this.EndEdit();
                // If the row count grew during EndEdit, all line edit state is dropped.
                if (lastRowIdx < this.Rows.Count - 1)
                {
                    m_BeginLineEdit = m_EndLineEdit = false;
                    m_OldRowData = null;
                }

                // A move flagged during EndEdit takes priority over the computed target,
                // separately for row and column. A changed row keeps the active row, while the
                // column can still come from newColValidIdx.
                this.ActivateCell(m_RowChanged ? this.ActiveRowIndex : newRowIdx, m_ColChanged ? this.ActiveColumnIndex : newColValidIdx);
                // ActivateCell sets the change flags itself, so they are cleared again here
                // together with the cell flags.
                m_RowChanged = m_ColChanged = m_BeginCellEdit = m_EndCellEdit = false;
                // A row edit that has ended does not carry over to the row now active.
                if (m_EndLineEdit)
                {
                    m_BeginLineEdit = m_EndLineEdit = false;
                    m_OldRowData = null;
                }
            }            
        }


        /// <summary>
        /// An argument of -1 searches from column 0. A column qualifies when it is visible (width
        /// above 0) and not EditDisabled; -1 means there is none to the right.
        /// </summary>
        private int GetNextValidColumnIdx(int active_col_idx)
        {
            for (int colIdx = active_col_idx + 1; colIdx < this.Columns.Count; colIdx++)
            {
                if (this.Columns[colIdx].Width > 0 && this.Columns[colIdx].EditMode != EditMode.EditDisabled)
                {
                    return colIdx;
                }
            }
            return -1;
        }

       /// <summary>
       /// Mirrors GetNextValidColumnIdx, searching leftwards. Passing Columns.Count starts the
       /// search at the last column.
       /// </summary>
       private int GetPreviewValidColumnIdx(int active_col_idx)
        {
            for (int colIdx = active_col_idx - 1; colIdx >= 0; colIdx--)
            {
                if (this.Columns[colIdx].Width > 0 && this.Columns[colIdx].EditMode != EditMode.EditDisabled)
                {
                    return colIdx;
                }
            }
            return -1;
        }

        /// <summary>
        /// Devolve o VIRTUAL["E"|"I"|"U"|"D"] conforme o operação efectuada. Se nao ocorrer alteraçãi devolve N.
        /// </summary>
        /// <param name="e"></param>
        private TxtBoxEvtType TxtBoxEdit(TextBoxEditEventArgs e)
        {

            // This condition reduces to m_EndCellEdit being false. Any commit not finished by
            // Enter or Tab is cancelled and reported as Nothing, which also drops a cell edit that
            // had begun.
            if ((!m_BeginCellEdit && !m_EndCellEdit) || (m_BeginCellEdit && !m_EndCellEdit))
            {
                m_BeginCellEdit = false;
                e.Cancel = true;
                return TxtBoxEvtType.Nothing;
            }

            // Unchanged text still reports Update when Enter or Tab finished the edit.
            if (e.NewText == e.OldText)
            {
                TxtBoxEvtType res = TxtBoxEvtType.Nothing;
                if (m_BeginCellEdit && m_EndCellEdit) 
                    res = TxtBoxEvtType.Update;
                m_BeginCellEdit = m_EndCellEdit = false;
                return res;
            }

            // Order matters: an empty old text is labelled Insertion before the Delete test runs,
            // and "" to "" was already caught as unchanged. Examples: "" to "5" is Insertion, "5"
            // to "" is Delete, and "5" to "7" is Update.
            if (e.OldText == "" && m_BeginCellEdit && m_EndCellEdit)
            {
                m_BeginCellEdit = m_EndCellEdit = false;
                return TxtBoxEvtType.Insertion;
            }
            
            m_BeginCellEdit = m_EndCellEdit = false;
            if (e.NewText == "")
            {
                return TxtBoxEvtType.Delete;
            }
            return TxtBoxEvtType.Update;
        }

        /// <summary>
        /// True when there is no snapshot or when every snapshot entry is empty.
        /// </summary>
        private bool IsOldRowEmptyOrNUll()
        {
            if (m_OldRowData == null)
            {
                return true;
            }
            for (int i = 0; i < m_OldRowData.Length; i++)
            {
                if (m_OldRowData[i].ToString() != "")
                {
                    return false;
                }
            }
            return true;
        }




        #region trygciaSelectedTextBox


        // Hide a column to display in the SmartGrid
        public void HideColumn(string ColName){
            this.HideColumn(this.Columns[ColName].Index);
        }

        public void HideColumn(int index){
            // Zero width hides the column and also takes it out of Enter, Tab and Escape
            // navigation. The previous width is not kept.
            this.Columns[index].Width = 0;
            this.Refresh();
        }

        // Show a column to display in the SmartGrid
        public void ShowColumn(string ColName){
            this.ShowColumn(this.Columns[ColName].Index);
        }

        public void ShowColumn(int index){
            // Restores the library's default width, not any width the column had before it was
            // hidden.
            this.Columns[index].Width = Resco.Controls.SmartGrid.SmartGrid.DefaultColumnWidth;
            this.Refresh();
        }
        #endregion trygciaSelectedTextBox
    }
}
