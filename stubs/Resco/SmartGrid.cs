// Stand-in for Resco.Controls.SmartGrid (Resco mobile controls): a grid of columns and rows with
// named styles, selection (cancellable SelectionChanging), cell clicks and editing through one text box.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.SmartGrid
{
    public enum Alignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, Left, Right }
    /// <summary>
    /// BeginEdit refuses only None, EditDisabled, Locked, NoneEditable, ReadOnly and allReadOnly;
    /// every other mode starts an edit in the same way on a click or Enter.
    /// </summary>
    public enum EditMode { None, Auto, Single, OnClick, LostFocus, Locked, ActivateAndEditSingle, EditDisabled, Input, ReadOnly, Always, Never, Editable, OnEnter, TextEdit, allReadOnly, updateReadOnly, EditOnKeystroke, EditOnEnter, NoneEditable, EditLocked, ShowEditor }
    /// <summary>
    /// The only editor change is that textBoxUppercase makes the text box uppercase its input;
    /// CheckBox, ComboBox and DropDown get no editor of their own, so the text box or the column's
    /// CellEditCustomControl is used.
    /// </summary>
    public enum CellEditType { None, CustomControl, TextBox, TextBoxControl, TextBoxEdit, textBoxUppercase, Overlapped, NoEditControl, CheckBox, Checkbox, ComboBox, DropDown }
    public enum TouchScrollDirection { Vertical, Horizontal, Both }

    public class Style
    {
        public string Name { get; set; }
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public Font Font { get; set; }
        public string FormatString { get; set; }
        public Alignment TextAlignment { get; set; } = Alignment.MiddleLeft;
    }

    public class StyleCollection : CollectionBase
    {
        public Style this[int i] { get { return (Style)List[i]; } }
        public Style this[string name] { get { foreach (Style s in List) if (s.Name == name) return s; return null; } }
        public int Add(Style s) { return List.Add(s); }
        public void Remove(Style s) { List.Remove(s); }
        public bool Contains(Style s) { return List.Contains(s); }
        public bool Contains(string name) { return this[name] != null; }
    }

    public class Column
    {
        internal SmartGrid Grid;
        int m_width = SmartGrid.DefaultColumnWidth;
        public Column() { }
        public Column(int width, string headerText, string name) { m_width = width; HeaderText = headerText; Name = DataMember = name; }
        public string Name { get; set; }
        public string DataMember { get; set; }
        public string HeaderText { get; set; }
        public int Width { get { return m_width; } set { m_width = value; Grid?.Invalidate(); } }
        /// <summary>
        /// MinimumWidth is only stored; Width is never clamped to it.
        /// </summary>
        public int MinimumWidth { get; set; }
        public int Index { get { return Grid == null ? -1 : Grid.Columns.IndexOf(this); } }
        public Alignment Alignment { get; set; } = Alignment.MiddleLeft;
        public EditMode EditMode { get; set; }
        public CellEditType CellEdit { get; set; }
        public Control CellEditCustomControl { get; set; }
        public string Style { get; set; }
        /// <summary>
        /// HeaderStyle is never read: headers always use HeaderBackColor, HeaderForeColor, the
        /// grid's Font and a gray border.
        /// </summary>
        public string HeaderStyle { get; set; }
        public string SelectionStyle { get; set; }
        public string AlternatingStyle { get; set; }
        public bool ReadOnly { get; set; }
        public bool Visible { get { return Width > 0; } }
    }

    public class ColumnCollection : CollectionBase
    {
        readonly SmartGrid m_grid;
        public ColumnCollection(SmartGrid g) { m_grid = g; }
        public Column this[int i] { get { return (Column)List[i]; } }
        public Column this[string name] { get { foreach (Column c in List) if (c.Name == name) return c; return null; } }
        public int Add(Column c) { return List.Add(c); }
        public void Insert(int i, Column c) { List.Insert(i, c); }
        public void Remove(Column c) { List.Remove(c); }
        public bool Contains(Column c) { return List.Contains(c); }
        public int IndexOf(Column c) { return List.IndexOf(c); }
        protected override void OnInsertComplete(int index, object value) { ((Column)value).Grid = m_grid; m_grid.Invalidate(); }
        protected override void OnRemoveComplete(int index, object value) { m_grid.Invalidate(); }
    }

    public class Mapping
    {
        internal readonly List<string> Names = new List<string>();
        public Mapping() { }
        public Mapping(string[] names) { if (names != null) Names.AddRange(names); }
        public int Count { get { return Names.Count; } }
        public int GetOrdinal(string name) { return Names.IndexOf(name); }
    }

    public class Row
    {
        object[] m_data;
        internal Mapping Map;
        internal SmartGrid Grid;
        public Row() : this(0) { }
        public Row(int count) { m_data = new object[count]; Map = new Mapping(); }
        public Row(Mapping map) { Map = map ?? new Mapping(); m_data = new object[Map.Count]; }
        public Row(object[] data, Mapping map) { Map = map ?? new Mapping(); m_data = (object[])data.Clone(); }
        public int Height { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        /// <summary>
        /// IsHeader is only stored, so such a row is drawn and clicked like any other; a disabled
        /// row is still drawn normally, and only its clicks are ignored.
        /// </summary>
        public bool IsHeader { get; set; }
        public object Tag { get; set; }
        public int Index { get { return Grid == null ? -1 : Grid.Rows.IndexOf(this); } }
        public int Count { get { return m_data.Length; } }
        public object this[int i]
        {
            get { return i < m_data.Length ? m_data[i] : null; }
            set { if (i >= m_data.Length) Array.Resize(ref m_data, i + 1); m_data[i] = value; Grid?.Invalidate(); }
        }
        public object this[string name]
        {
            get { int i = Ordinal(name); return i < 0 ? null : this[i]; }
            set { int i = Ordinal(name); if (i < 0) { Map.Names.Add(name); i = Map.Count - 1; } this[i] = value; }
        }
        public object this[Column c] { get { return this[ColIndex(c)]; } set { this[ColIndex(c)] = value; } }
        int ColIndex(Column c) { int i = c.DataMember == null ? -1 : Ordinal(c.DataMember); return i >= 0 ? i : c.Index; }
        int Ordinal(string name)
        {
            int i = Map.GetOrdinal(name);
            if (i < 0 && Grid != null) { Column c = Grid.Columns[name]; if (c != null) i = c.Index; }
            return i;
        }
        internal object ValueFor(Column c) { return this[c]; }
    }

    public class RowCollection : CollectionBase
    {
        readonly SmartGrid m_grid;
        public RowCollection(SmartGrid g) { m_grid = g; }
        public Row this[int i] { get { return (Row)List[i]; } }
        public int Add(Row r) { return List.Add(r); }
        public void Insert(int i, Row r) { List.Insert(i, r); }
        public void Remove(Row r) { List.Remove(r); }
        public int IndexOf(Row r) { return List.IndexOf(r); }
        public void SetHeight(int index, int height) { this[index].Height = height; m_grid.Invalidate(); }
        public void SetHeight(int height) { foreach (Row r in List) r.Height = height; m_grid.Invalidate(); }
        protected override void OnInsertComplete(int index, object value) { ((Row)value).Grid = m_grid; m_grid.Invalidate(); }
        protected override void OnRemoveComplete(int index, object value) { m_grid.RowRemoved(); }
        protected override void OnClearComplete() { m_grid.RowRemoved(); }
    }

    public class Cell
    {
        readonly SmartGrid m_grid;
        public Cell(SmartGrid grid, int row, int col) { m_grid = grid; RowIndex = row; ColumnIndex = col; }
        public int RowIndex { get; }
        public int ColumnIndex { get; }
        public Row Row { get { return RowIndex >= 0 && RowIndex < m_grid.Rows.Count ? m_grid.Rows[RowIndex] : null; } }
        public Column Column { get { return ColumnIndex >= 0 && ColumnIndex < m_grid.Columns.Count ? m_grid.Columns[ColumnIndex] : null; } }
        public bool Header { get { return RowIndex < 0; } }
        public object Data { get { return Row == null || Column == null ? null : Row[Column]; } set { if (Row != null && Column != null) Row[Column] = value; } }
        public bool IsInEditMode { get { return m_grid.EditingCell != null && m_grid.EditingCell.RowIndex == RowIndex && m_grid.EditingCell.ColumnIndex == ColumnIndex; } }
    }

    public class CellCollection
    {
        readonly SmartGrid m_grid;
        internal CellCollection(SmartGrid g) { m_grid = g; }
        public Cell this[int row, int col] { get { return new Cell(m_grid, row, col); } }
    }

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(Cell cell) { Cell = cell; }
        public Cell Cell { get; }
        public bool Handled { get; set; }
    }
    public class SelectionChangingEventArgs : CancelEventArgs
    {
        public SelectionChangingEventArgs(int oldRow, int oldCol, int newRow, int newCol)
        { OldActiveRowIndex = oldRow; OldActiveColumnIndex = oldCol; NewActiveRowIndex = newRow; NewActiveColumnIndex = newCol; }
        public int OldActiveRowIndex { get; }
        public int OldActiveColumnIndex { get; }
        public int NewActiveRowIndex { get; }
        public int NewActiveColumnIndex { get; }
    }
    public class TextBoxEditEventArgs : CancelEventArgs
    {
        public TextBoxEditEventArgs(Cell cell, string oldText, string newText) { Cell = cell; OldText = oldText; NewText = newText; }
        public Cell Cell { get; }
        public string OldText { get; }
        public string NewText { get; set; }
    }
    public delegate void CellClickHandler(object sender, CellEventArgs e);
    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void SelectionChangingHandler(object sender, SelectionChangingEventArgs e);
    public delegate void TextBoxEditHandler(object sender, TextBoxEditEventArgs e);

    /// <summary>Fills the grid from a command (a SqlCe command of the callers).</summary>
    public class DbConnector
    {
        public IDbCommand Command { get; set; }
        public string CommandText
        {
            get { return Command == null ? null : Command.CommandText; }
            set { if (Command != null) Command.CommandText = value; }
        }
        /// <summary>
        /// IsOpen is fixed to false here, whatever the command's connection state.
        /// </summary>
        public bool IsOpen { get { return false; } }
        internal void Load(SmartGrid g)
        {
            IDbCommand cmd = Command;
            bool open = cmd.Connection != null && cmd.Connection.State == ConnectionState.Closed;
            if (open) cmd.Connection.Open();
            try
            {
                using (IDataReader r = cmd.ExecuteReader())
                {
                    var map = new Mapping();
                    for (int i = 0; i < r.FieldCount; i++) map.Names.Add(r.GetName(i));
                    while (r.Read()) { var v = new object[r.FieldCount]; r.GetValues(v); g.Rows.Add(new Row(v, map)); }
                }
            }
            finally { if (open) cmd.Connection.Close(); }
        }
    }

    public class SmartGrid : Control, ISupportInitialize
    {
        /// <summary>The editing text box; its own Enter/Escape handling comes after the callers' handlers.</summary>
        class EditBox : TextBox
        {
            internal Action<KeyEventArgs> AfterKeyDown, AfterKeyUp;
            protected override void OnKeyDown(KeyEventArgs e) { base.OnKeyDown(e); AfterKeyDown?.Invoke(e); }
            protected override void OnKeyUp(KeyEventArgs e) { base.OnKeyUp(e); AfterKeyUp?.Invoke(e); }
        }

        public const int DefaultColumnWidth = 50;
        int m_row = -1, m_col = -1, m_top;
        object m_dataSource;
        internal Cell EditingCell;

        public SmartGrid()
        {
            Columns = new ColumnCollection(this);
            Rows = new RowCollection(this);
            Cells = new CellCollection(this);
            var box = new EditBox { Visible = false, BorderStyle = BorderStyle.FixedSingle };
            // After the callers' KeyDown handlers: Enter not handled by them ends the edit once the
            // key's KeyUp handlers have run (TI_SmartGrid ends it there itself); Escape cancels it.
            Cell enter = null;
            box.AfterKeyDown = e =>
            {
                if (e.Handled) return;
                if (e.KeyCode == Keys.Enter) enter = EditingCell;
                else if (e.KeyCode == Keys.Escape) CancelEdit();
            };
            box.AfterKeyUp = e => { if (e.KeyCode == Keys.Enter && enter != null && EditingCell == enter) EndEdit(); enter = null; };
            EditingTextBox = box;
            EditingTextBox.Leave += (s, e) => EndEdit();
            Controls.Add(EditingTextBox);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = Color.White;
        }

        public ColumnCollection Columns { get; }
        public RowCollection Rows { get; }
        public CellCollection Cells { get; }
        public StyleCollection Styles { get; } = new StyleCollection();
        public TextBox EditingTextBox { get; }
        public DbConnector DbConnector { get; } = new DbConnector();
        public int RowHeight { get; set; } = 16;
        internal int HeaderHeight = 18;
        public int ColumnHeaderHeight { get { return HeaderHeight; } set { HeaderHeight = value; Invalidate(); } }
        public Color BackgroundColor { get { return BackColor; } set { BackColor = value; } }
        public Color HeaderBackColor { get; set; } = SystemColors.Control;
        public Color HeaderForeColor { get; set; } = SystemColors.ControlText;
        public BorderStyle BorderStyle { get; set; }
        /// <summary>An outside scroll bar the caller places next to the grid (kept; the grid scrolls by wheel and keys).</summary>
        public Control VScrollBar { get; set; }
        public int TopmostRowIndex
        {
            get { int y = 0; for (int i = 0; i < Rows.Count; i++) { if (y >= m_top) return i; y += RowH(i); } return Rows.Count > 0 ? Rows.Count - 1 : -1; }
            set { int y = 0; for (int i = 0; i < value && i < Rows.Count; i++) y += RowH(i); m_top = y; Invalidate(); }
        }
        /// <summary>
        /// The column is ignored; only the vertical position changes, since the grid never scrolls
        /// sideways.
        /// </summary>
        public void EnsureVisible(int row, int col) { EnsureVisible(row); Invalidate(); }
        /// <summary>
        /// Both are empty, so changes made between them still repaint at once.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        public Color AlternatingBackColor { get; set; } = Color.Empty;
        public Color GridColor { get; set; } = Color.Gray;
        public bool FullRowSelect { get; set; }
        /// <summary>
        /// HeaderVistaStyle, SelectionVistaStyle and ShowToolTips are only stored and change
        /// nothing in the drawing.
        /// </summary>
        public bool HeaderVistaStyle { get; set; }
        public bool SelectionVistaStyle { get; set; }
        public bool KeyNavigation { get; set; } = true;
        public bool ShowToolTips { get; set; }
        /// <summary>
        /// The scroll settings, the touch settings, RightToLeft and BorderStyle are only stored;
        /// the grid scrolls only by wheel and keys, draws no scroll bar or border, and is always
        /// laid out left to right.
        /// </summary>
        public ScrollBars ScrollBars { get; set; }
        public int ScrollHeight { get; set; }
        public int ScrollWidth { get; set; }
        public bool ScrollVFullPage { get; set; }
        public bool TouchScrolling { get; set; }
        public TouchScrollDirection TouchScrollDirection { get; set; }
        public new bool RightToLeft { get; set; }

        public event CellClickHandler CellClick;
        public event CellClickHandler HeaderClick;
        public event SelectionChangingHandler SelectionChanging;
        public event EventHandler SelectionChanged;
        public event TextBoxEditHandler TextBoxEdit;

        /// <summary>Rows from a DataView/DataTable, mapped by column name.</summary>
        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                Rows.Clear();
                DataView dv = value as DataView ?? (value as DataTable)?.DefaultView;
                if (dv == null)
                {
                    // A list of objects: one row per object, its public properties as the row's fields.
                    if (value is IEnumerable list)
                        foreach (object o in list)
                        {
                            var props = Array.FindAll(o.GetType().GetProperties(), p => p.GetIndexParameters().Length == 0);
                            var m = new Mapping(Array.ConvertAll(props, p => p.Name));
                            Rows.Add(new Row(Array.ConvertAll(props, p => p.GetValue(o, null)), m));
                        }
                    return;
                }
                var map = new Mapping();
                foreach (DataColumn c in dv.Table.Columns) map.Names.Add(c.ColumnName);
                foreach (DataRowView rv in dv) Rows.Add(new Row(rv.Row.ItemArray, map));
            }
        }

        public Cell SelectedCell { get { return new Cell(this, m_row, m_col); } }

        public int ActiveRowIndex { get { return m_row; } set { Select(value, m_col < 0 && value >= 0 ? 0 : m_col); } }
        public int ActiveColumnIndex { get { return m_col; } set { Select(m_row, value); } }

        /// <summary>Selects the cell and, where its column is editable, starts editing it.</summary>
        public void ActivateCell(int row, int col) { if (Select(row, col) && EditingCell == null) BeginEdit(); }

        bool Select(int row, int col)
        {
            if (row >= Rows.Count) row = Rows.Count - 1;
            if (col >= Columns.Count) col = Columns.Count - 1;
            if (row == m_row && col == m_col) return true;
            // A text box cell's handler sees the cell still being edited (it may rewrite the editor's text), the text
            // goes into the cell after it; other editors (combo box, a column's own control, ...) have put their value in already.
            if (EditingCell != null && (EditingCell.Column?.CellEdit != CellEditType.TextBox || EditingCell.Column.CellEditCustomControl != null)) EndEdit();
            var a = new SelectionChangingEventArgs(m_row, m_col, row, col);
            OnSelectionChanging(a);
            if (a.Cancel) return false;
            if (EditingCell != null) EndEdit();
            m_row = row; m_col = col;
            EnsureVisible(row);
            Invalidate();
            OnSelectionChanged(EventArgs.Empty);
            return true;
        }

        protected virtual void OnSelectionChanging(SelectionChangingEventArgs e) { SelectionChanging?.Invoke(this, e); }
        protected virtual void OnTextBoxEdit(TextBoxEditEventArgs e) { TextBoxEdit?.Invoke(this, e); }
        protected virtual void OnCellClick(CellEventArgs e) { CellClick?.Invoke(this, e); }
        protected virtual void OnSelectionChanged(EventArgs e) { SelectionChanged?.Invoke(this, e); }

        internal void RowRemoved()
        {
            if (m_row >= Rows.Count) { m_row = Rows.Count - 1; if (m_row < 0) m_col = -1; }
            if (EditingCell != null && EditingCell.RowIndex >= Rows.Count) CancelEdit();
            Invalidate();
        }

        int RowH(int i) { int h = Rows[i].Height; return h < 0 ? RowHeight : h; }

        void EnsureVisible(int row)
        {
            if (row < 0) return;
            int y = 0;
            for (int i = 0; i < row; i++) y += RowH(i);
            int page = ClientSize.Height - HeaderHeight;
            if (y < m_top) m_top = y; else if (y + RowH(row) > m_top + page) m_top = y + RowH(row) - page;
        }

        Rectangle CellRect(int row, int col)
        {
            int x = 0;
            for (int c = 0; c < col; c++) x += Math.Max(0, Columns[c].Width);
            int y = HeaderHeight - m_top;
            for (int r = 0; r < row; r++) y += RowH(r);
            return new Rectangle(x, y, Math.Max(0, Columns[col].Width), RowH(row));
        }

        Style StyleOf(string name) { return name == null ? null : Styles[name]; }

        static string Text(object v, Style s)
        {
            if (v == null || v is DBNull) return "";
            if (s != null && !string.IsNullOrEmpty(s.FormatString) && v is IFormattable)
                return s.FormatString.Contains("{") ? string.Format(s.FormatString, v) : ((IFormattable)v).ToString(s.FormatString, null);
            return v.ToString();
        }

        static TextFormatFlags Flags(Alignment a)
        {
            string n = a.ToString();
            var f = TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter;
            if (n.EndsWith("Right")) f |= TextFormatFlags.Right; else if (n.EndsWith("Center")) f |= TextFormatFlags.HorizontalCenter;
            return f;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int x = 0;
            for (int c = 0; c < Columns.Count; c++)
            {
                Column col = Columns[c];
                if (col.Width <= 0) continue;
                Rectangle hr = new Rectangle(x, 0, col.Width, HeaderHeight);
                using (var hb = new SolidBrush(HeaderBackColor)) g.FillRectangle(hb, hr);
                g.DrawRectangle(Pens.Gray, hr.X, hr.Y, hr.Width - 1, hr.Height - 1);
                TextRenderer.DrawText(g, col.HeaderText ?? col.Name, Font, hr, HeaderForeColor, Flags(col.Alignment));
                x += col.Width;
            }
            g.SetClip(new Rectangle(0, HeaderHeight, ClientSize.Width, ClientSize.Height));
            for (int r = 0; r < Rows.Count; r++)
            {
                for (int c = 0; c < Columns.Count; c++)
                {
                    Column col = Columns[c];
                    if (col.Width <= 0) continue;
                    Rectangle cr = CellRect(r, c);
                    if (cr.Bottom < HeaderHeight || cr.Top > ClientSize.Height || cr.Height <= 0) continue;
                    bool sel = r == m_row && (FullRowSelect || c == m_col);
                    Style st = StyleOf(sel ? col.SelectionStyle : r % 2 == 1 ? col.AlternatingStyle ?? col.Style : col.Style) ?? StyleOf(col.Style);
                    // Selected cells always get the system highlight colors, so a SelectionStyle
                    // supplies only the font, the format and the alignment.
                    Color back = sel ? SystemColors.Highlight : (st != null && !st.BackColor.IsEmpty ? st.BackColor : r % 2 == 1 && !AlternatingBackColor.IsEmpty ? AlternatingBackColor : BackColor);
                    using (var b = new SolidBrush(back)) g.FillRectangle(b, cr);
                    using (var p = new Pen(GridColor)) g.DrawRectangle(p, cr.X, cr.Y, cr.Width - 1, cr.Height - 1);
                    Color fore = sel ? SystemColors.HighlightText : st != null && !st.ForeColor.IsEmpty ? st.ForeColor : ForeColor;
                    TextRenderer.DrawText(g, Text(Rows[r][col], st), st?.Font ?? Font, cr, fore, Flags(st != null ? st.TextAlignment : col.Alignment));
                }
            }
        }

        /// <summary>
        /// Each wheel notch of 120 moves the view by 30 pixels; the outside VScrollBar is not
        /// updated, and scrolling has no lower limit at the last row.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e) { m_top = Math.Max(0, m_top - e.Delta / 4); Invalidate(); base.OnMouseWheel(e); }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Y < HeaderHeight)
            {
                for (int c = 0, x = 0; c < Columns.Count; x += Math.Max(0, Columns[c].Width), c++)
                    if (e.X >= x && e.X < x + Columns[c].Width) { HeaderClick?.Invoke(this, new CellEventArgs(new Cell(this, -1, c))); return; }
                return;
            }
            for (int r = 0; r < Rows.Count; r++)
                for (int c = 0; c < Columns.Count; c++)
                {
                    if (Columns[c].Width <= 0 || !CellRect(r, c).Contains(e.Location) || e.Y < HeaderHeight) continue;
                    if (!Rows[r].Enabled || !Select(r, c)) return;
                    var a = new CellEventArgs(new Cell(this, r, c));
                    OnCellClick(a);
                    if (!a.Handled) BeginEdit();
                    return;
                }
        }

        protected override bool IsInputKey(Keys keyData) { return (keyData & Keys.KeyCode) >= Keys.Left && (keyData & Keys.KeyCode) <= Keys.Down || base.IsInputKey(keyData); }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || !KeyNavigation) return;
            switch (e.KeyCode)
            {
                case Keys.Up: if (m_row > 0) ActiveRowIndex = m_row - 1; e.Handled = true; break;
                case Keys.Down: if (m_row < Rows.Count - 1) ActiveRowIndex = m_row + 1; e.Handled = true; break;
                case Keys.Left: if (m_col > 0) ActiveColumnIndex = m_col - 1; e.Handled = true; break;
                case Keys.Right: if (m_col < Columns.Count - 1) ActiveColumnIndex = m_col + 1; e.Handled = true; break;
                case Keys.Enter: BeginEdit(); e.Handled = true; break;
            }
        }

        /// <summary>Opens the editing text box (or the column's own control) over the active cell.</summary>
        public void BeginEdit()
        {
            Cell cell = SelectedCell;
            Column col = cell.Column;
            if (cell.Row == null || col == null || col.EditMode == EditMode.None || col.EditMode == EditMode.EditDisabled || col.EditMode == EditMode.Locked || col.EditMode == EditMode.NoneEditable || col.EditMode == EditMode.ReadOnly || col.EditMode == EditMode.allReadOnly || col.ReadOnly) return;
            EditingTextBox.CharacterCasing = col.CellEdit == CellEditType.textBoxUppercase ? CharacterCasing.Upper : CharacterCasing.Normal;
            EditingCell = cell;
            Control ed = col.CellEditCustomControl ?? EditingTextBox;
            ed.Bounds = CellRect(cell.RowIndex, cell.ColumnIndex);
            if (ed is System.Windows.Forms.DateTimePicker && cell.Data is DateTime) ((System.Windows.Forms.DateTimePicker)ed).Value = (DateTime)cell.Data;
            else ed.Text = Text(cell.Data, StyleOf(col.Style));
            if (ed != EditingTextBox)
            {
                EventHandler leave = null;
                leave = (s, e) => { ed.Leave -= leave; if (EditingCell == cell) EndEdit(); };
                ed.Leave += leave;
            }
            ed.Visible = true;
            ed.BringToFront();
            ed.Focus();
        }

        /// <summary>Closes the editor; the new text goes through TextBoxEdit and, unless cancelled, into the cell.</summary>
        public void EndEdit()
        {
            Cell cell = EditingCell;
            if (cell == null) return;
            EditingCell = null;
            Control ed = cell.Column?.CellEditCustomControl ?? EditingTextBox;
            ed.Visible = false;
            if (cell.Row == null) return;
            if (ed is System.Windows.Forms.DateTimePicker) { cell.Data = ((System.Windows.Forms.DateTimePicker)ed).Value; Invalidate(); return; }
            var a = new TextBoxEditEventArgs(cell, Text(cell.Data, StyleOf(cell.Column.Style)), ed.Text);
            OnTextBoxEdit(a);
            if (!a.Cancel) cell.Data = a.NewText;
            Invalidate();
        }

        public void EditSelectedCell() { BeginEdit(); }
        /// <summary>
        /// UpdateLayout only repaints; no sizes are measured or recomputed.
        /// </summary>
        public void UpdateLayout() { Invalidate(); }
        /// <summary>Reads the rows again from the data source.</summary>
        public void Reload()
        {
            if (m_dataSource != null) DataSource = m_dataSource;
            else if (DbConnector.Command != null) { Rows.Clear(); DbConnector.Load(this); }
            Invalidate();
        }

        void CancelEdit()
        {
            Cell cell = EditingCell;
            EditingCell = null;
            if (cell != null) (cell.Column?.CellEditCustomControl ?? EditingTextBox).Visible = false;
        }
    }
}
