using System;
using QUAVADEX.Extension;
using Resco.Controls.SmartGrid;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;

namespace QUAVADEX.Ctrl
{
    /// <summary>
    /// Classe que implementa o controle SmartGrid da Resco
    /// </summary>
    public class SGridCtrl : Resco.Controls.SmartGrid.SmartGrid
    {
        /// <summary>
        /// Contextos disponibilizados pela classe para ativação e desativação de células e da própria grid
        /// (Desable - Desabilita todas as celulas e a Grid, View - Coloca todas as celulas em modo de visualização e Edit - Recoloca as celulas 
        /// em seus modos de edição (deve-se ser Chamado após o SetContext(Edit))
        /// </summary>
        public enum Contex : short
        {
            Desable,
            View,
            Edit
        }

        /// <summary>
        /// Altura da linha (Rows).
        /// </summary>
        public const int ROW_HEIGHT = 30;

        #region Data_Members

        /// <summary>
        /// Componentes
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// armazena o conteúdo da linha antes da edição
        /// </summary>
        private Object[] m_OldData;

        /// <summary>
        /// Contém os tipo de dados para as columas de um  linha.
        /// </summary>
        Type[] m_ColType;

        /// <summary>
        /// Contém as column name de uma linha.
        /// </summary>
        string[] m_ColMapping;

        /// <summary>
        /// Contexte inicial do controle
        /// </summary>
        private Contex m_context = Contex.Edit;
        #endregion

        /// <summary>
        /// Construtor default
        /// </summary>
        public SGridCtrl()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// Limpa os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows_Form_Designer_Generated_Code
        /// <summary>
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SGridCtrl
            // 
            this.FullRowSelect = true;
            this.HeaderVistaStyle = true;
            this.KeyNavigation = true;
            this.Name = "PanelSmartGrid";
            this.SelectionVistaStyle = true;
            this.ShowToolTips = true;
            this.Size = new System.Drawing.Size(183, 148);
            this.TouchScrollDirection = Resco.Controls.SmartGrid.TouchScrollDirection.Vertical;
            this.TouchScrolling = true;
            this.SetEditingTextBoxEvt();
            this.EditingTextBox.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.RowHeight = ROW_HEIGHT;
            this.ScrollVFullPage = true;
            this.ResumeLayout(false);
            this.OldActiveRowIndex = -1;
            this.OldActiveColumnIndex = -1;

            this.ColumnToActivate = -1;
            this.RowToActivate = -1;
            this.ColumnIdxToChangeEditMode = null;

            this.EditingRow = false;
        }

        /// <summary>
        /// Routes the editing text box's keys through this grid so navigation and masking also
        /// apply while a cell is being edited.
        /// </summary>
        public void SetEditingTextBoxEvt()
        {
            this.EditingTextBox.KeyDown += new KeyEventHandler(this.TBox_KeyDown);
            this.EditingTextBox.KeyPress += new KeyPressEventHandler(this.TBox_KeyPress);
        }

        /// <summary>
        ///  Getter and Setter, caso seja true a última coluna da
        ///  grid ficará habilitada em modo de edição.
        /// </summary>
        public bool EditingRow { get; set; }

        public int OldActiveRowIndex { get; private set; }

        public int OldActiveColumnIndex { get; private set; }

        public int[] ColumnIdxToChangeEditMode { get; set; }

        /// <summary>
        ///  Getter and Setter, armazena o índice da
        ///  coluna que deverá ser ativada após alguma operação,
        ///  como por exemplo incluir e excluir.
        /// </summary>
        public int ColumnToActivate { get; set; }

        /// <summary>
        ///  Getter and Setter, armazena o índice da
        /// linha que deverá ser ativada após alguma operação,
        /// como por exemplo incluir e excluir.
        /// </summary>
        public int RowToActivate { get; set; }

        /// <summary>
        /// Getter
        /// </summary>
        public Object[] OldData
        {
            get
            {
                return m_OldData;
            }
        }

        /// <summary>
        /// Getter
        /// </summary>
        public string[] ColMapping
        {
            get
            {
                return m_ColMapping;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Mudança de Contexto para o controle do SmartGrid.
        /// </summary>
        /// <param name="ctx">
        /// Desable -> desabilita completamente o controle e suas celulas.
        /// View -> envia o controle e suas celulas em modo de leitura.
        /// Edit -> envia o controle e suas celulas em modo de edição.
        /// </param>
        public void SetContext(Contex ctx)
        {
            switch (ctx)
            {
                case Contex.Desable:
                    {
                        m_context = ctx;
                        this.Enabled = false;
                        break;
                    }
                case Contex.Edit:
                    {
                        m_context = ctx;
                        // Edit delegates to SetDefaultDefinition so derived grids restore their
                        // own per-column modes; Enabled is turned back on after Desable.
                        this.Enabled = true;
                        this.SetDefaultDefinition();
                        break;
                    }
                case Contex.View:
                    {
                        m_context = ctx;
                        // View locks every column; only Edit, through the override, makes them
                        // editable again.
                        for (int i = 0; i < this.Columns.Count; i++)
                        {
                            this.Columns[i].EditMode = EditMode.NoneEditable;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Função utilizada para recarregar a definição default
        /// de edição das celulas (sobrescrita pelas classes derivadas).
        /// </summary>
        public virtual void SetDefaultDefinition()
        {
        }
        
        /// <summary>
        /// Informa os tipos de dados (col_mapping) para as colunas de um Linha.
        /// </summary>
        /// <param name="Mapping">tipo de string para as colunas da grid</param>
        public void SetColMapping(string[] Mapping)
        {
            m_ColMapping = new string[Mapping.Length];
            for (int i = 0; i < Mapping.Length; i++)
                m_ColMapping[i] = Mapping[i];
        }

        /// <summary>
        /// Copies the types so later changes to the caller's array do not affect masking. Indexed
        /// by column, so the length must cover every TextBox column.
        /// </summary>
        public void SetColType(Type[] type)
        {
            m_ColType = new Type[type.Length];
            for (int i = 0; i < type.Length; i++)
                m_ColType[i] = type[i];
        }

        /// <summary>
        /// Copies the values of row index into m_OldData, or clears it when setnull is true. The
        /// buffer is allocated once with the column count at that moment.
        /// </summary>
        private void SetOldData(int index, bool setnull)
        {
            if (setnull)
            {
                m_OldData = null;
                return;
            }
            int RowsCount = this.Rows.Count;
            int cColsCount = this.Columns.Count;
            if ((index < 0) || index >= RowsCount)
                throw new IndexOutOfRangeException("[SGrid.SetOldData] índice inválido");
            if (m_OldData == null)
                m_OldData = new Object[cColsCount];
            for (int i = 0; i < cColsCount; i++)
                m_OldData[i] = Rows[index][i];
        }

        /// <summary>
        /// Overwrites every column of row index with data; data.Length must equal the column count
        /// and OldData must not be null.
        /// </summary>
        public void SetRowData(int index, Object[] data)
        {
            if (m_OldData == null)
                throw new IndexOutOfRangeException("[SGrid.SetRowData] OldData nulo!");
            int ColsCount = this.Columns.Count;
            int RowsCount = this.Rows.Count;
            if ((index < 0) || index >= RowsCount)
                throw new IndexOutOfRangeException("[SGrid.SetRowData] índice inválido");
            if (data.Length != ColsCount)
                throw new IndexOutOfRangeException("[SGrid.SetRowData] número de coluna inválido");

            for (int i = 0; i < ColsCount; i++)
                this.Rows[index][i] = data[i];
        }

        /// <summary>
        /// muda o modo de edição de uma coluna do controle
        /// </summary>
        /// <param name="edit">True para edição</param>
        /// <param name="colindex">índice da coluna para ser mudado o modo de edição</param>
        public void ChangeColumnsEditMode(bool edit, params int[] colindex)
        {
            if (colindex == null)
                return;
            for (int i = 0; i < colindex.Length; i++)
            {
                // EditLocked lets the cell be opened by code; NoneEditable blocks editing. A null
                // colindex is ignored.
                this.Columns[colindex[i]].EditMode = edit ? EditMode.EditLocked : EditMode.NoneEditable;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// evento que ocorre quando a seleção é alterada na grid
        /// </summary>
        /// <param name="e">Argumentos do evento</param>
        protected override void OnSelectionChanged(System.EventArgs e)
        {
            base.OnSelectionChanged(e);

            switch (m_context)
            {
                case Contex.Desable:
                case Contex.View:
                    return;
                default:
                    {
                        // Selection landed on the same cell as the last committed change; the
                        // pending RowToActivate/ColumnToActivate, filled with the active index
                        // where still -1, redirect it.
                        if ((OldActiveRowIndex == this.ActiveRowIndex) && (OldActiveColumnIndex == this.ActiveColumnIndex))
                        {
                            if ((RowToActivate == -1) && (ColumnToActivate == -1))
                                return;

                            if (RowToActivate == -1)
                                RowToActivate = this.ActiveRowIndex;

                            if (ColumnToActivate == -1)
                                ColumnToActivate = this.ActiveColumnIndex;
                            
                            this.ActivateCell(RowToActivate, ColumnToActivate);
                        }

                        // Pending targets are consumed once and reset to -1, so a later selection
                        // change falls back to the active cell.
                        this.ActivateCell(
                            (RowToActivate != -1 ? RowToActivate : this.ActiveRowIndex),
                            (ColumnToActivate != -1 ? ColumnToActivate : this.ActiveColumnIndex));
                            RowToActivate = ColumnToActivate = -1;

                        break;
                    }
            }
        }

        /// <summary>
        /// evento que ocorre quando a seleção irá perder a seleção na grid
        /// </summary>
        /// <param name="e">Argumentos do evento</param>
        protected override void OnSelectionChanging(SelectionChangingEventArgs e)
        {
            switch (m_context)
            {
                case Contex.Desable:
                case Contex.View:
                    {
                        base.OnSelectionChanging(e);
                        break;
                    }
                default:
                    {
                        int index = this.FirstCellIndex();
                        int LastRowIndex = this.Rows.Count - 1;

                        bool bchange = (e.NewActiveRowIndex == LastRowIndex);

                        #region GRAVA O VALOR DA TEXT BOX ANTES DE SAIR DO FOCO NA GRID
                        // Commits the editing text box into the old cell before the move, except
                        // for the last column, whose text is not copied here.
                        if ((e.OldActiveColumnIndex != -1) && (e.OldActiveRowIndex != -1))
                            if (this.SelectedCell.IsInEditMode && (this.SelectedCell.Column.CellEdit == CellEditType.TextBox))
                                if (this.SelectedCell.Column.Index != this.Columns[this.Columns.Count - 1].Index)
                                    this.Rows[e.OldActiveRowIndex][this.Columns[e.OldActiveColumnIndex].Name] = this.EditingTextBox.Text;
                        #endregion

                        // The first visible column becomes editable only when the target row is
                        // the last row; on every other row it is set to NoneEditable.
                        this.ChangeColumnsEditMode(bchange, index);

                        #region VERIFICA SE HOUVE MOVIMENTO DE MUDANÇA DE LINHA NA GRID
                        if ((e.OldActiveRowIndex != e.NewActiveRowIndex) &&
                            (e.NewActiveRowIndex != -1))
                        {
                            // Leaving a row from its first visible column writes OldData back into
                            // it, restoring the values captured when the row was entered.
                            // SetRowData throws if OldData is null.
                            if ((e.OldActiveRowIndex != -1) &&
                                (e.OldActiveColumnIndex == index))
                                this.SetRowData(e.OldActiveRowIndex, OldData);

                            // A row change is cancelled when editing a middle column; only the
                            // first visible column or the last column may leave the row while in
                            // edit mode.
                            if (this.SelectedCell.IsInEditMode &&
                               (e.OldActiveColumnIndex != index) &&
                                (e.OldActiveColumnIndex != (this.Columns.Count - 1)))
                            {
                                e.Cancel = true;
                                return;
                            }

                        }
                        #endregion

                        #region VERIFICA SE O USUÁRIO NÃO PREENCHEU A CAIXA DE TEXTO, NÃO MUDAR DE FOCO
                        // Same-row move out of the first visible column is refused while that cell
                        // is null or its text is empty, so the first column cannot be left blank.
                        if ((e.NewActiveRowIndex == e.OldActiveRowIndex) && 
                            (e.NewActiveRowIndex != -1) && 
                            (e.OldActiveColumnIndex == index))
                        {
                            object obj = this.Rows[this.ActiveRowIndex][this.Columns[index].Name];
                            if ((obj == null) || ((obj != null) && (obj.ToString() == String.Empty)))
                            {

                                e.Cancel = true;
                                return;
                            }
                        }
                        #endregion

                        #region EXECUTA O EVENTO DEFINIDO, NÃO MEXER ABAIXO DESTE
                        // Base handler runs only after every cancel check above has passed, so
                        // subscribers never see a move that was refused.
                        base.OnSelectionChanging(e);
                        this.OldActiveColumnIndex = e.OldActiveColumnIndex;
                        this.OldActiveRowIndex = e.OldActiveRowIndex;

                        // The snapshot is taken of the row being entered, so it always reflects
                        // the values before any edit in that row.
                        if ((e.NewActiveRowIndex != e.OldActiveRowIndex) &&
                            (e.NewActiveRowIndex != -1))
                        {
                            SetOldData(e.NewActiveRowIndex, false);
                        }
                        #endregion

                        break;

                    }
            }
        }

        /// <summary>
        /// Adiciona uma nova linha na grid.
        /// </summary>
        public void AddEmptyRow()
        {
            // Needs SetColMapping to have been called first; m_ColMapping is dereferenced here.
            Row row = new Row(new Resco.Controls.SmartGrid.Mapping(m_ColMapping));

            row.Height = this.RowHeight;

            this.Rows.Add(row);

            int indexrow = this.Rows.Count -1;
            int indexcol = this.FirstCellIndex();

            // With no active cell the new row is activated at once; otherwise activation is
            // deferred to OnSelectionChanged through RowToActivate/ColumnToActivate.
            if ((this.ActiveRowIndex == -1) && (this.ActiveColumnIndex == -1))
                this.ActivateCell(indexrow, indexcol);
            else
            {
                RowToActivate = indexrow;
                ColumnToActivate = indexcol;
            }
        }

        /// <summary>
        /// Adiciona uma nova linha na grid.
        /// </summary>
        public void AddEmptyRow(int coltoactivate)
        {
            Row row = new Row(new Resco.Controls.SmartGrid.Mapping(m_ColMapping));

            row.Height = this.RowHeight;

            this.Rows.Add(row);

            int indexrow = this.Rows.Count - 1;
            
            // Same rule as AddEmptyRow(): immediate activation only when nothing is active, else
            // deferred.
            if ((this.ActiveRowIndex == -1) && (this.ActiveColumnIndex == -1))
                this.ActivateCell(indexrow, coltoactivate);
            else
            {
                RowToActivate = indexrow;
                ColumnToActivate = coltoactivate;
            }
        }

        /// <summary>
        /// Remove a linha desejada na grid.
        /// </summary>
        /// <para>
        /// "Row r" -> a linha que será removida do controle
        /// </para>
        /// <para>
        /// obs.: forçando a inicialização de ("ActivateCell(-1, -1)")
        /// </para>
        public void RemoveRow(Row r)
        {
            this.Rows.Remove(r);
            // OldData described the removed row, so it is cleared and the active cell reset to
            // none.
            this.m_OldData = null;

            this.ActivateCell(-1, -1);
        }

        /// <summary>
        /// Remove a linha desejada na grid.
        /// </summary>
        /// <para>
        /// "index" -> o índice da linha que será removida do controle
        /// </para>
        /// <para>
        /// obs.: forçando a inicialização de ("ActivateCell(-1, -1)")
        /// </para>
        public void RemoveRowAt(int index)
        {
            this.Rows.RemoveAt(index);
            // OldData described the removed row, so it is cleared and the active cell reset to
            // none.
            this.m_OldData = null;

            this.ActivateCell(-1, -1);
        }

        public void ClearRow(int idx)
        {
            Trace.Assert((this.Rows.Count > 0) && ((idx >= 0) && (idx < this.Rows.Count)), "[SGrid.ClearRow] índice fora do limite.");
            for (int i = 0; i < Columns.Count; i++)
                this.Rows[idx][i] = null;
        }


        /// <summary>
        /// função que ocorre quando uma tecla é pressionada
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Argumentos do evento</param>
        private void TBox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (m_context)
            {
                case Contex.Desable:
                case Contex.View:
                    {
                        base.OnKeyDown(e);
                        break;
                    }
                default:
                    {
                        if (!e.Handled)
                        {
                            Cell c = this.SelectedCell;

                            bool handled = false;
                            int index = -1;

                            // In a read-only column Enter and Escape are left unhandled.
                            if (c.Column.EditMode != EditMode.NoneEditable)
                            {
                                switch (e.KeyData)
                                {
                                    #region Enter
                                    case Keys.Enter:
                                        {
                                            // Enter moves to the next visible column; past the
                                            // last, it moves to the next enabled row and its first
                                            // visible column.
                                            if (!(handled = this.IncrementCellIndex()))
                                            {
                                                if (handled = this.IncrementRowindex())
                                                {
                                                    index = this.FirstCellIndex();
                                                    handled = (index != -1);
                                                    if (handled)
                                                        this.ActiveColumnIndex = index;
                                                }
                                            }

                                            break;
                                        }
                                    #endregion
                                    #region Esc
                                    case Keys.Escape:
                                        {
                                            // Escape moves back one visible column, then to the
                                            // previous enabled row without changing the column.
                                            if (!(handled = DecrementCellIndex()))
                                            {
                                                handled = DecrementRowindex();
                                            }

                                            break;
                                        }
                                    #endregion
                                    default:
                                        break;
                                }
                            }

                            e.Handled = handled;

                            if (handled)
                            {
                                c = this.SelectedCell;

                                if ((c != null) && (!c.Row.IsHeader))
                                {
                                    // After a handled move, a TextBox or CheckBox cell in
                                    // EditLocked mode is opened for editing straight away.
                                    if ((c.Column.CellEdit == CellEditType.TextBox) ||
                                        (c.Column.CellEdit == CellEditType.CheckBox))
                                    {
                                        if (c.Column.EditMode == EditMode.EditLocked)
                                        {
                                            this.EditSelectedCell();
                                        }
                                    }
                                }
                            }

                            // A ShowEditor column ends its edit on Enter.
                            if (c.Column.EditMode == EditMode.ShowEditor)
                            {
                                if (e.KeyData == Keys.Enter)
                                {
                                    this.EndEdit();
                                }
                            }
                        }

                        base.OnKeyDown(e);
                        break;
                    }
            }
        }

        /// <summary>
        /// Forwards to OnKeyPress so the type mask also applies to the editing text box.
        /// </summary>
        private void TBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }

        /// <summary>
        /// função que trata a máscara de validação da casa decimal da coluna do produto
        /// </summary>
        /// <param name="e">Argumentos do evento</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            switch (m_context)
            {
                case Contex.Desable:
                case Contex.View:
                    {
                        base.OnKeyPress(e);
                        break;
                    }
                default:
                    {
                        SetTboxMask(e);
                        base.OnKeyPress(e);
                        break;
                    }
            }
        }

        private void SetTboxMask(KeyPressEventArgs e)
        {
            switch (m_context)
            {
                case Contex.Desable:
                case Contex.View:
                    return;
                default:
                    {
                        Cell cell = SelectedCell;

                        if ((cell != null) && (!cell.Row.IsHeader) && (cell.IsInEditMode) && (cell.Column.CellEdit == CellEditType.TextBox))
                        {
                            // Decimal, Single and Double accept a signed decimal mask; integer
                            // types get digits only.
                            Type type = m_ColType[cell.ColumnIndex];

                            if ((type == typeof(System.Decimal)) ||
                                (type == typeof(System.Single)) ||
                                (type == typeof(System.Double)))
                                EditingTextBox.MaskNegAndPosDoubleNumbersEx(e);
                            else if ((type == typeof(System.Int32)) ||
                                      (type == typeof(System.Int64)) ||
                                      (type == typeof(System.Int16)) ||
                                      (type == typeof(System.UInt32)) ||
                                      (type == typeof(System.UInt64)) ||
                                      (type == typeof(System.UInt16)))
                                EditingTextBox.MaskNumbers(e);
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// função que ocorre quando uma tecla é pressionada
        /// </summary>
        /// <param name="e">Argumentos do evento</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (m_context)
            {
                case Contex.Desable:
                case Contex.View:
                    {
                        base.OnKeyDown(e);
                        break;
                    }
                default:
                    {
                        // Handles keys only when no cell is in edit mode; while editing,
                        // TBox_KeyDown handles them instead.
                        if ((!e.Handled) && (this.SelectedCell != null) && (!this.SelectedCell.IsInEditMode))
                        {
                            bool handled = false;
                            int index = -1;

                            switch (e.KeyData)
                            {
                                #region Enter
                                case Keys.Enter:
                                    {
                                        if (!(handled = this.IncrementCellIndex()))
                                        {
                                            if (handled = this.IncrementRowindex())
                                            {
                                                index = this.FirstCellIndex();
                                                handled = (index != -1);
                                                if (handled)
                                                    this.ActiveColumnIndex = index;
                                            }
                                        }

                                        break;
                                    }
                                #endregion
                                #region Esc
                                case Keys.Escape:
                                    {
                                        if (!(handled = DecrementCellIndex()))
                                        {
                                            handled = DecrementRowindex();
                                        }

                                        break;
                                    }
                                #endregion
                                default:
                                    break;
                            }

                            e.Handled = handled;

                            if (handled)
                            {
                                Cell c = this.SelectedCell;

                                if ((c != null) && (!c.Row.IsHeader))
                                {
                                    if ((c.Column.CellEdit == CellEditType.TextBox) || 
                                        (c.Column.CellEdit == CellEditType.CheckBox))
                                    {
                                        if (c.Column.EditMode == EditMode.EditLocked)
                                        {
                                            this.EditSelectedCell();
                                        }
                                    }
                                }
                            }
                        }
                        
                        base.OnKeyDown(e);

                        break;
                    }
            }
        }

        /// <summary>
        /// Incrementa a linha da grid.
        /// </summary>
        private bool IncrementRowindex()
        {
            int Count = this.Rows.Count;
            int index = this.ActiveRowIndex;

            while (true)
            {
                if (++index >= Count)
                    break;

                // Disabled rows and rows with zero height are skipped; returns false when no such
                // row remains below.
                if ((this.Rows[index].Enabled) && (this.Rows[index].Height > 0))
                {
                    this.ActiveRowIndex = index;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Decrementa o índice da linha da grid.
        /// </summary>
        private bool DecrementRowindex()
        {
            int index = this.ActiveRowIndex;

            while (true)
            {
                if (--index < 0)
                    break;

                // Same skip rule as IncrementRowindex, searching upward.
                if ((this.Rows[index].Enabled) && (this.Rows[index].Height > 0))
                {
                    this.ActiveRowIndex = index;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Incrementa a coluna da grid.
        /// </summary>
        private bool IncrementCellIndex()
        {
            int Count = this.Columns.Count;
            int index = this.ActiveColumnIndex;

            while (true)
            {
                if (++index >= Count)
                    break;

                // Zero-width columns are hidden and skipped, but the last column always counts
                // even when its width is zero.
                if ((this.Columns[index].Width > 0) || (index == this.Columns.Count - 1))
                {
                    this.ActiveColumnIndex = index;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Decrementa o índice da coluna da grid.
        /// </summary>
        private bool DecrementCellIndex()
        {
            int index = this.ActiveColumnIndex;

            while (true)
            {
                if (--index < 0)
                    break;

                if ((this.Columns[index].Width > 0) || (index == this.Columns.Count - 1))
                {
                    this.ActiveColumnIndex = index;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Retorna o índice da coluna.
        /// </summary>
        private int FirstCellIndex()
        {
            int Count = this.Columns.Count;
            int index = -1;

            while (true)
            {
                if (++index >= Count)
                    break;

                // Returns -1 only when there are no columns, since the last column always
                // qualifies.
                if ((this.Columns[index].Width > 0) || (index == this.Columns.Count - 1))
                {
                    return index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Retorna o índice da coluna.
        /// </summary>
        private int LastCellIndex()
        {
            int index = this.Columns.Count;

            while (true)
            {
                if (--index < 0)
                    break;

                if ((this.Columns[index].Width > 0) || (index == this.Columns.Count - 1))
                {
                    return index;
                }
            }

            return -1;
        }
        #endregion
    }
}
