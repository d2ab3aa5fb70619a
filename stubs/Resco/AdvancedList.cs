// Stand-in for Resco.Controls.AdvancedList (Resco mobile controls): a list whose rows are drawn
// through row templates of text/button cells, filled by hand, from a DataView or from a command.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.AdvancedList
{
    public enum Alignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight,
        Left, Right, Center, Bottom, CenterBottom, CenterHorizontal, CenterVertical, LeftBottom }
    public enum FillDirection { Horizontal, Vertical, FromCenter, LeftRight, LeftToRight, ToRight, TopToBottom }
    public enum BorderType { None, Bottom, BottomLine, FixedSingle, Flat, LeftRight }

    public class GradientColor
    {
        public Color StartColor, MiddleColor1, MiddleColor2, EndColor;
        public FillDirection FillDirection;
        public GradientColor() { }
        public GradientColor(FillDirection fd) { FillDirection = fd; }
        public GradientColor(Color start, Color end, FillDirection fd) : this(start, Color.Transparent, Color.Transparent, end, fd) { }
        public GradientColor(Color start, Color m1, Color m2, Color end, FillDirection fd)
        { StartColor = start; MiddleColor1 = m1; MiddleColor2 = m2; EndColor = end; FillDirection = fd; }
    }

    /// <summary>Where a cell takes its value: a column (by name or index) of the row, or a constant.</summary>
    public class CellSource
    {
        public string ColumnName { get; set; }
        public int ColumnIndex { get; set; } = -1;
        public object ConstantData { get; set; }
        public object GetValue(Row row)
        {
            if (ConstantData != null) return ConstantData;
            if (row == null) return null;
            if (!string.IsNullOrEmpty(ColumnName)) { int i = row.GetOrdinal(ColumnName); return i < 0 ? null : row[i]; }
            return ColumnIndex >= 0 && ColumnIndex < row.FieldCount ? row[ColumnIndex] : null;
        }
    }

    /// <summary>Base of the cells of a row template.</summary>
    public abstract class CellTemplate { }

    public class Cell : CellTemplate
    {
        public string Name { get; set; } = "";
        public string DesignName { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; } = new Size(50, 16);
        public Rectangle Bounds { get { return new Rectangle(Location, Size); } set { Location = value.Location; Size = value.Size; } }
        public AnchorStyles Anchor { get; set; } = AnchorStyles.Top | AnchorStyles.Left;
        public Color BackColor { get; set; } = Color.Transparent;
        public Color ForeColor { get; set; } = Color.Black;
        public Color BorderColor { get; set; } = Color.Black;
        public BorderType Border { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool Selectable { get; set; }
        public bool AutoTransparent { get; set; }
        public Alignment Alignment { get; set; } = Alignment.TopLeft;
        public CellSource CellSource { get; } = new CellSource();
        public RowTemplate Owner { get; internal set; }

        internal virtual string GetText(Row row) { return null; }
        internal virtual void Draw(Graphics g, Rectangle r, Row row)
        {
            if (BackColor != Color.Transparent && BackColor.A > 0) using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, r);
            string s = GetText(row);
            if (!string.IsNullOrEmpty(s)) using (var b = new SolidBrush(ForeColor)) g.DrawString(s, Font ?? Control.DefaultFont, b, r, Format(TextAlignmentOf));
            if (Border != BorderType.None) using (var p = new Pen(BorderColor)) g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
        }
        internal virtual Font Font { get { return null; } }
        internal virtual Alignment TextAlignmentOf { get { return Alignment; } }
        internal static StringFormat Format(Alignment a)
        {
            var f = new StringFormat();
            string n = a.ToString();
            f.Alignment = n.Contains("Right") ? StringAlignment.Far : (n.Contains("Center") && !n.StartsWith("CenterV")) ? StringAlignment.Center : StringAlignment.Near;
            f.LineAlignment = n.StartsWith("Middle") || n == "Center" || n == "CenterVertical" ? StringAlignment.Center : n.StartsWith("Bottom") || n.EndsWith("Bottom") ? StringAlignment.Far : StringAlignment.Near;
            return f;
        }
    }

    public class TextCell : Cell
    {
        public Font TextFont { get; set; }
        public string FormatString { get; set; }
        public string SelectedText { get; set; }
        public Color SelectedBackColor { get; set; }
        public Color SelectedForeColor { get; set; }
        public bool RestrictSelectedTextToStart { get; set; }
        internal override Font Font { get { return TextFont; } }
        internal override string GetText(Row row)
        {
            object v = CellSource.GetValue(row);
            if (v == null || v is DBNull) return string.IsNullOrEmpty(FormatString) || !FormatString.Contains("{") ? "" : string.Format(FormatString, "");
            if (!string.IsNullOrEmpty(FormatString))
            {
                try { return FormatString.Contains("{") ? string.Format(FormatString, v) : (v is IFormattable ? ((IFormattable)v).ToString(FormatString, null) : v.ToString()); }
                catch (FormatException) { }
            }
            return v.ToString();
        }
    }

    public class ButtonCell : Cell
    {
        public ButtonCell() { Selectable = true; }
        public string Text { get; set; }
        public Font TextFont { get; set; }
        public Alignment TextAlignment { get; set; } = Alignment.MiddleCenter;
        public Alignment ImageAlignment { get; set; }
        public Point ImagePosition { get; set; }
        public Image ImageDefault { get; set; }
        public Image ImagePressed { get; set; }
        public bool AutoResizeImage { get; set; }
        public Color PressedBackColor { get; set; }
        public Color PressedBorderColor { get; set; }
        public Color PressedForeColor { get; set; }
        internal override Font Font { get { return TextFont; } }
        internal override Alignment TextAlignmentOf { get { return TextAlignment; } }
        internal override string GetText(Row row)
        {
            object v = CellSource.GetValue(row);
            // "-1" as constant data means: show the cell's own Text.
            if (v == null || v is DBNull || "-1".Equals(v.ToString())) return Text;
            return v.ToString();
        }
        internal override void Draw(Graphics g, Rectangle r, Row row)
        {
            if (ImageDefault != null) g.DrawImage(ImageDefault, r);
            base.Draw(g, r, row);
            if (Border == BorderType.None) using (var p = new Pen(Color.Gray)) g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
        }
    }

    public class SeparatorCell : Cell { }

    public class CellCollection : CollectionBase
    {
        readonly RowTemplate m_owner;
        public CellCollection(RowTemplate owner) { m_owner = owner; }
        public Cell this[int i] { get { return (Cell)List[i]; } }
        public Cell this[string name]
        {
            get { foreach (Cell c in List) if (c.Name == name) return c; return null; }
        }
        public int Add(Cell c) { c.Owner = m_owner; return List.Add(c); }
        public void Remove(Cell c) { List.Remove(c); }
        public bool Contains(Cell c) { return List.Contains(c); }
        public int IndexOf(Cell c) { return List.IndexOf(c); }
    }

    public class RowTemplate
    {
        public RowTemplate() { CellTemplates = new CellCollection(this); }
        public string Name { get; set; }
        public int Height { get; set; } = 16;
        public Color BackColor { get; set; } = Color.White;
        public Color ForeColor { get; set; } = Color.Black;
        public GradientColor GradientBackColor { get; set; }
        public CellCollection CellTemplates { get; }
        public Cell this[string cellName] { get { return CellTemplates[cellName]; } }
        public Cell this[int index] { get { return CellTemplates[index]; } }
        public AdvancedList Parent { get; internal set; }
    }

    public class TemplateCollection : CollectionBase
    {
        readonly AdvancedList m_owner;
        public TemplateCollection(AdvancedList owner) { m_owner = owner; }
        public RowTemplate this[int i] { get { return (RowTemplate)List[i]; } }
        public RowTemplate this[string name] { get { foreach (RowTemplate t in List) if (t.Name == name) return t; return null; } }
        public int Add(RowTemplate t) { t.Parent = m_owner; return List.Add(t); }
        public void Remove(RowTemplate t) { List.Remove(t); }
        public bool Contains(RowTemplate t) { return List.Contains(t); }
        protected override void OnInsertComplete(int index, object value) { m_owner.Invalidate(); }
    }

    /// <summary>Maps field names to positions for rows built by hand.</summary>
    public class Mapping
    {
        internal readonly List<string> Names = new List<string>();
        public Mapping() { }
        public Mapping(params string[] names) { Names.AddRange(names); }
        public Mapping(Mapping m) { Names.AddRange(m.Names); }
        public int Count { get { return Names.Count; } }
        public int GetOrdinal(string name)
        {
            int i = Names.IndexOf(name);
            if (i < 0) for (int j = 0; j < Names.Count; j++) if (string.Equals(Names[j], name, StringComparison.OrdinalIgnoreCase)) return j;
            return i;
        }
        public string GetName(int i) { return Names[i]; }
    }

    public class Row
    {
        object[] m_data;
        Mapping m_map;
        internal AdvancedList Owner;
        public Row() : this(0) { }
        public Row(int fieldCount) { m_data = new object[fieldCount]; m_map = new Mapping(); }
        public Row(Mapping map) { m_map = map ?? new Mapping(); m_data = new object[m_map.Count]; }
        public Row(object[] data, Mapping map) { m_map = map ?? new Mapping(); m_data = (object[])data.Clone(); }
        public Row(Row r) { m_map = r.m_map; m_data = (object[])r.m_data.Clone(); TemplateIndex = r.TemplateIndex; SelectedTemplateIndex = r.SelectedTemplateIndex; }
        public int TemplateIndex { get; set; } = -1;
        public int SelectedTemplateIndex { get; set; } = -1;
        public int FieldCount { get { return m_data.Length; } }
        public Mapping Mapping { get { return m_map; } }
        public int Index { get { return Owner == null ? -1 : Owner.DataRows.IndexOf(this); } }
        public bool Selected { get { return Owner != null && Owner.ActiveRowIndex == Index; } }
        public object this[int i]
        {
            get { return m_data[i]; }
            set { if (i >= m_data.Length) Array.Resize(ref m_data, i + 1); m_data[i] = value; Owner?.Invalidate(); }
        }
        public object this[string name]
        {
            get { int i = GetOrdinal(name); if (i < 0) throw new IndexOutOfRangeException(name); return m_data[i]; }
            set { int i = GetOrdinal(name); if (i < 0) { m_map.Names.Add(name); i = m_map.Count - 1; } this[i] = value; }
        }
        public int GetOrdinal(string name) { return m_map.GetOrdinal(name); }
        public int GetData(object[] values) { int n = Math.Min(values.Length, m_data.Length); Array.Copy(m_data, values, n); return n; }
        public object[] GetData() { return (object[])m_data.Clone(); }
        public void SetData(object[] values) { m_data = (object[])values.Clone(); Owner?.Invalidate(); }
        public void Delete() { Owner?.DataRows.Remove(this); }
    }

    public class RowCollection : CollectionBase
    {
        readonly AdvancedList m_owner;
        public RowCollection(AdvancedList owner) { m_owner = owner; }
        public Row this[int i] { get { return (Row)List[i]; } }
        public int Add(Row r) { return List.Add(r); }
        public void Insert(int i, Row r) { List.Insert(i, r); }
        public void Remove(Row r) { List.Remove(r); }
        public bool Contains(Row r) { return List.Contains(r); }
        public int IndexOf(Row r) { return List.IndexOf(r); }
        protected override void OnInsertComplete(int index, object value) { ((Row)value).Owner = m_owner; m_owner.Changed(); }
        protected override void OnRemoveComplete(int index, object value) { ((Row)value).Owner = null; m_owner.Changed(); }
        protected override void OnClearComplete() { m_owner.Changed(); }
    }

    public class HeaderRow
    {
        public HeaderRow() { }
        public HeaderRow(int templateIndex, string[] data) { TemplateIndex = templateIndex; Row = new Row(data, new Mapping()); }
        public int TemplateIndex { get; set; } = -1;
        public Row Row { get; } = new Row();
        public object this[int i] { get { return Row[i]; } set { Row[i] = value; } }
    }

    /// <summary>Fills the list from a command (a SqlCe command of the callers).</summary>
    public class DbConnector
    {
        public IDbCommand Command { get; set; }
        public string CommandText
        {
            get { return Command == null ? null : Command.CommandText; }
            set { if (Command != null) Command.CommandText = value; }
        }
        public void Close()
        {
            if (Command != null && Command.Connection != null && Command.Connection.State != ConnectionState.Closed) Command.Connection.Close();
        }
    }

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(Row row, int index) { DataRow = row; RowIndex = index; }
        public Row DataRow { get; }
        public int RowIndex { get; }
    }
    public class RowEnteredEventArgs : RowEventArgs { public RowEnteredEventArgs(Row row, int index) : base(row, index) { } }
    public class CellEventArgs : RowEventArgs
    {
        public CellEventArgs(Row row, Cell cell, int rowIndex, int cellIndex) : base(row, rowIndex) { Cell = cell; }
        public Cell Cell { get; }
    }
    public class CellEnteredMainEventArgs : CellEventArgs
    {
        public CellEnteredMainEventArgs(Row row, Cell cell, int rowIndex, int cellIndex) : base(row, cell, rowIndex, cellIndex) { }
    }
    public class ValidateDataArgs : EventArgs
    {
        public ValidateDataArgs(Row row) { DataRow = row; }
        public Row DataRow { get; }
        public bool Skip { get; set; }
    }
    public delegate void RowEventHandler(object sender, RowEventArgs e);
    public delegate void ButtonEventHandler(object sender, CellEventArgs e);
    public delegate void CellEnteredMainEventHandler(object sender, CellEnteredMainEventArgs e);
    public delegate void ValidateDataEventHandler(object sender, ValidateDataArgs e);

    public class AdvancedList : Control
    {
        int m_active = -1, m_top;
        object m_dataSource;
        readonly VScrollBar m_sb = new VScrollBar { Dock = DockStyle.Right, Width = 12, Visible = false };

        public AdvancedList()
        {
            DataRows = new RowCollection(this);
            Templates = new TemplateCollection(this);
            DbConnector = new DbConnector();
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            BackColor = Color.White;
            m_sb.Scroll += (s, e) => { m_top = m_sb.Value; Invalidate(); };
            Controls.Add(m_sb);
        }

        public RowCollection DataRows { get; }
        public TemplateCollection Templates { get; }
        public DbConnector DbConnector { get; }
        public HeaderRow HeaderRow { get; } = new HeaderRow();
        public HeaderRow FooterRow { get; set; } = new HeaderRow();
        public int TemplateIndex { get; set; }
        public int SelectedTemplateIndex { get; set; }
        public bool DelayLoad { get; set; }
        public bool KeyNavigation { get; set; }
        public bool TouchScrolling { get; set; }
        public bool ShowScrollbar { get; set; } = true;
        bool m_showHeader, m_showFooter;
        public bool ShowHeader { get { return m_showHeader; } set { m_showHeader = value; Changed(); } }
        public bool ShowFooter { get { return m_showFooter; } set { m_showFooter = value; Changed(); } }
        public int ScrollbarWidth { get; set; }
        public Color GridColor { get; set; } = Color.Gray;
        public GradientColor GradientBackColor { get; set; }
        public bool AutoScroll { get; set; }
        public ContextMenu ContextMenu { get; set; }

        public event ButtonEventHandler ButtonClick;
        public event RowEventHandler RowSelect;
        public event CellEnteredMainEventHandler CellEntered;
        public event ValidateDataEventHandler ValidateData;

        public Row SelectedRow { get { return m_active >= 0 && m_active < DataRows.Count ? DataRows[m_active] : null; } }

        public int ActiveRowIndex
        {
            get { return m_active; }
            set
            {
                if (value >= DataRows.Count) value = DataRows.Count - 1;
                if (value < -1) value = -1;
                if (value == m_active) return;
                m_active = value;
                Changed();
                EnsureVisible(m_active);
                if (m_active >= 0)
                {
                    RowSelect?.Invoke(this, new RowEventArgs(DataRows[m_active], m_active));
                }
            }
        }

        /// <summary>A DataView, DataTable or list of rows; setting it loads the rows.</summary>
        public object DataSource
        {
            get { return m_dataSource; }
            set { m_dataSource = value; Reload(); }
        }

        /// <summary>Loads the rows again; returns the mapping of the loaded columns.</summary>
        public Mapping Reload()
        {
            Mapping map = null;
            SuspendChanged = true;
            try
            {
                DataRows.Clear();
                m_active = -1; m_top = 0;
                if (m_dataSource != null) map = LoadFrom(m_dataSource);
                else if (DbConnector.Command != null) map = LoadFromCommand(DbConnector.Command);
            }
            finally { SuspendChanged = false; }
            Changed();
            return map ?? new Mapping();
        }

        public void LoadData() { Reload(); }

        public void CloseConnector() { DbConnector.Close(); }

        Mapping LoadFromCommand(IDbCommand cmd)
        {
            bool open = cmd.Connection != null && cmd.Connection.State == ConnectionState.Closed;
            if (open) cmd.Connection.Open();
            try
            {
                using (IDataReader r = cmd.ExecuteReader())
                {
                    var map = new Mapping();
                    for (int i = 0; i < r.FieldCount; i++) map.Names.Add(r.GetName(i));
                    while (r.Read())
                    {
                        var vals = new object[r.FieldCount];
                        r.GetValues(vals);
                        AddLoaded(new Row(vals, map));
                    }
                    return map;
                }
            }
            finally { if (open) cmd.Connection.Close(); }
        }

        Mapping LoadFrom(object src)
        {
            DataView dv = src as DataView ?? (src as DataTable)?.DefaultView;
            if (dv != null)
            {
                var map = new Mapping();
                foreach (DataColumn c in dv.Table.Columns) map.Names.Add(c.ColumnName);
                foreach (DataRowView rv in dv) AddLoaded(new Row(rv.Row.ItemArray, map));
                return map;
            }
            var typed = src as ITypedList;
            if (typed != null && src is IEnumerable)
            {
                PropertyDescriptorCollection props = typed.GetItemProperties(null);
                var map = new Mapping();
                foreach (PropertyDescriptor pd in props) map.Names.Add(pd.Name);
                foreach (object o in (IEnumerable)src)
                {
                    var vals = new object[props.Count];
                    for (int i = 0; i < vals.Length; i++) vals[i] = props[i].GetValue(o);
                    AddLoaded(new Row(vals, map));
                }
                return map;
            }
            if (src is IEnumerable)
                foreach (object o in (IEnumerable)src) if (o is Row) AddLoaded((Row)o);
            return null;
        }

        void AddLoaded(Row row)
        {
            var a = new ValidateDataArgs(row);
            ValidateData?.Invoke(this, a);
            if (!a.Skip) DataRows.Add(row);
        }

        internal bool SuspendChanged;
        internal void Changed()
        {
            if (SuspendChanged) return;
            if (m_active >= DataRows.Count) m_active = DataRows.Count - 1;
            int total = 0;
            for (int i = 0; i < DataRows.Count; i++) total += RowHeight(i);
            int page = Math.Max(1, ClientSize.Height - FixedH(HeaderRow, ShowHeader) - FixedH(FooterRow, ShowFooter));
            m_sb.Visible = total > page;
            m_sb.Maximum = Math.Max(0, total);
            m_sb.LargeChange = page;
            if (m_top > Math.Max(0, total - page)) m_top = Math.Max(0, total - page);
            m_sb.Value = Math.Min(m_top, m_sb.Maximum);
            Invalidate();
        }

        RowTemplate TemplateOf(int i)
        {
            Row r = DataRows[i];
            int t = i == m_active ? (r.SelectedTemplateIndex >= 0 ? r.SelectedTemplateIndex : SelectedTemplateIndex)
                                  : (r.TemplateIndex >= 0 ? r.TemplateIndex : TemplateIndex);
            if (t < 0 || t >= Templates.Count) t = Templates.Count > 0 ? 0 : -1;
            return t < 0 ? null : Templates[t];
        }

        int RowHeight(int i) { RowTemplate t = TemplateOf(i); return t == null ? 16 : t.Height; }

        void EnsureVisible(int i)
        {
            if (i < 0) return;
            int y = 0;
            for (int j = 0; j < i; j++) y += RowHeight(j);
            int h = RowHeight(i);
            if (y < m_top) m_top = y;
            int page = ClientSize.Height - FixedH(HeaderRow, ShowHeader) - FixedH(FooterRow, ShowFooter);
            if (y + h > m_top + page) m_top = y + h - page;
            Changed();
        }

        public void EnsureVisible(Row row) { EnsureVisible(DataRows.IndexOf(row)); }

        Rectangle CellRect(Cell c, int y, RowTemplate t)
        {
            int w = ClientSize.Width - (m_sb.Visible ? m_sb.Width : 0);
            // A width or height of -1 reaches to the right edge / bottom of the row.
            Rectangle r = new Rectangle(c.Location.X, y + c.Location.Y, c.Size.Width < 0 ? w - c.Location.X : c.Size.Width, c.Size.Height < 0 ? t.Height - c.Location.Y : c.Size.Height);
            // Templates are laid out for the devices' 240 px width; anchored cells follow the list's width.
            if (c.Size.Width >= 0 && (c.Anchor & AnchorStyles.Right) != 0)
            {
                if ((c.Anchor & AnchorStyles.Left) != 0) r.Width = Math.Max(1, r.Width + w - 240);
                else r.X = Math.Max(0, c.Location.X + w - 240);
            }
            return r;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g = pe.Graphics;
            g.Clear(BackColor);
            int top = FixedH(HeaderRow, ShowHeader), y = top - m_top;
            for (int i = 0; i < DataRows.Count && y < ClientSize.Height; i++)
            {
                RowTemplate t = TemplateOf(i);
                int h = t == null ? 16 : t.Height;
                if (y + h > top && t != null) DrawRow(g, t, DataRows[i], y);
                y += h;
            }
            if (top > 0) DrawRow(g, Templates[HeaderRow.TemplateIndex], HeaderRow.Row, 0);
            int fh = FixedH(FooterRow, ShowFooter);
            if (fh > 0) DrawRow(g, Templates[FooterRow.TemplateIndex], FooterRow.Row, ClientSize.Height - fh);
            base.OnPaint(pe);
        }

        void DrawRow(Graphics g, RowTemplate t, Row row, int y)
        {
            int w = ClientSize.Width;
            using (var b = new SolidBrush(t.BackColor)) g.FillRectangle(b, 0, y, w, t.Height);
            foreach (Cell c in t.CellTemplates) if (c.Visible) c.Draw(g, CellRect(c, y, t), row);
            using (var p = new Pen(GridColor)) g.DrawLine(p, 0, y + t.Height - 1, w, y + t.Height - 1);
        }

        /// <summary>Height of the header or footer row when shown (with a valid template), else 0.</summary>
        int FixedH(HeaderRow r, bool show) { return show && r != null && r.TemplateIndex >= 0 && r.TemplateIndex < Templates.Count ? Templates[r.TemplateIndex].Height : 0; }

        protected override void OnResize(EventArgs e) { base.OnResize(e); Changed(); }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            m_top = Math.Max(0, m_top - e.Delta / 4);
            Changed();
            base.OnMouseWheel(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            int y = FixedH(HeaderRow, ShowHeader) - m_top;
            if (e.Y < FixedH(HeaderRow, ShowHeader) || e.Y >= ClientSize.Height - FixedH(FooterRow, ShowFooter)) return;
            for (int i = 0; i < DataRows.Count; i++)
            {
                RowTemplate t = TemplateOf(i);
                int h = t == null ? 16 : t.Height;
                if (e.Y >= y && e.Y < y + h)
                {
                    Row row = DataRows[i];
                    // The tap selects the row; on the row already selected, or on a button the
                    // unselected row shows, it also reaches the cell under it.
                    bool wasActive = i == m_active;
                    if (!wasActive) ActiveRowIndex = i;
                    if (t == null) return;
                    for (int k = t.CellTemplates.Count - 1; k >= 0; k--)
                    {
                        Cell c = t.CellTemplates[k];
                        if (!c.Visible || !CellRect(c, y, t).Contains(e.Location)) continue;
                        if (!wasActive && !(c is ButtonCell)) return;
                        var a = new CellEventArgs(row, c, i, k);
                        if (c is ButtonCell && c.Enabled) ButtonClick?.Invoke(this, a);
                        CellEntered?.Invoke(this, new CellEnteredMainEventArgs(row, c, i, k));
                        return;
                    }
                    return;
                }
                y += h;
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || !KeyNavigation) return;
            if (e.KeyCode == Keys.Down && m_active < DataRows.Count - 1) { ActiveRowIndex = m_active + 1; e.Handled = true; }
            else if (e.KeyCode == Keys.Up && m_active > 0) { ActiveRowIndex = m_active - 1; e.Handled = true; }
        }
    }
}
