// Stand-in for Resco.Controls.AdvancedTree (Resco mobile controls): a tree whose nodes are bound
// to data rows and drawn through node templates of text cells; a tap opens or closes a node.
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.AdvancedTree
{
    /// <summary>
    /// Nodes in the tree's own collection repaint the control when added or cleared, and each node
    /// takes a NodeTemplate from Templates by index, using SelectedTemplateIndex while it is the
    /// selected node; an index out of range gives a blank 16-pixel row. Painting and hit-testing
    /// share one depth-first walk over expanded nodes that starts at minus the scroll offset and
    /// adds each row's height. Painting stops once the running offset reaches the bottom. A
    /// mouse-up selects the row under the pointer and toggles its expansion, and the wheel moves
    /// the offset by a quarter of the delta, never below zero.
    /// </summary>
    public enum FillDirection { WestToEast }

    public class GradientColor
    {
        public Color StartColor, EndColor;
        public GradientColor(Color start, Color m1, Color m2, Color end, FillDirection fd) { StartColor = start; EndColor = end; }
    }

    public class CellSource
    {
        public string ColumnName { get; set; }
        public object ConstantData { get; set; }
    }

    public class TextCell
    {
        public string Name { get; set; }
        public Rectangle Bounds { get; set; }
        public CellSource CellSource { get; } = new CellSource();
        public string FormatString { get; set; }
        public bool RestrictSelectedTextToStart { get; set; }
        internal string GetText(DataRow row)
        {
            object v = CellSource.ConstantData;
            if (v == null && row != null && CellSource.ColumnName != null && row.Table.Columns.Contains(CellSource.ColumnName)) v = row[CellSource.ColumnName];
            if (v == null || v is DBNull) return "";
            return string.IsNullOrEmpty(FormatString) ? v.ToString() : string.Format(FormatString, v);
        }
    }

    public class NodeTemplate
    {
        public string Name { get; set; }
        public int Height { get; set; } = 16;
        public Color ForeColor { get; set; } = Color.Black;
        public Color BackColor { get; set; } = Color.White;
        public GradientColor GradientBackColor { get; set; }
        public bool UseGradient { get; set; }
        public bool UseTemplateBackground { get; set; }
        public ArrayList CellTemplates { get; } = new ArrayList();
    }

    public class NodeCollection : CollectionBase
    {
        internal AdvancedTree Tree;
        public Node this[int i] { get { return (Node)List[i]; } }
        public int Add(Node n) { return List.Add(n); }
        public void Remove(Node n) { List.Remove(n); }
        protected override void OnInsertComplete(int index, object value) { Tree?.Invalidate(); }
        protected override void OnClearComplete() { Tree?.Invalidate(); }
    }

    public class Node
    {
        public Node() { Nodes = new NodeCollection(); }
        public NodeCollection Nodes { get; }
        public int TemplateIndex { get; set; }
        public int SelectedTemplateIndex { get; set; }
        public bool HidePlusMinus { get; set; }
        internal bool Expanded;
        internal virtual DataRow Row { get { return null; } }
    }

    /// <summary>A node showing the columns of one data row.</summary>
    public class BoundNode : Node
    {
        readonly DataRow m_row;
        public BoundNode(DataRow row) { m_row = row; }
        public BoundNode(int templateIndex, int selectedTemplateIndex, DataRow row) : this(row) { TemplateIndex = templateIndex; SelectedTemplateIndex = selectedTemplateIndex; }
        internal override DataRow Row { get { return m_row; } }
    }

    public class AdvancedTree : Control
    {
        Node m_selected;
        int m_top;
        public AdvancedTree()
        {
            Nodes = new NodeCollection { Tree = this };
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }
        public NodeCollection Nodes { get; }
        public ArrayList Templates { get; } = new ArrayList();
        public bool DelayLoad { get; set; }
        public bool TouchScrolling { get; set; }
        public bool UseGradient { get; set; }
        public Color GridColor { get; set; } = Color.Gray;
        public GradientColor GradientBackColor { get; set; }

        NodeTemplate TemplateOf(Node n)
        {
            int i = n == m_selected ? n.SelectedTemplateIndex : n.TemplateIndex;
            return i >= 0 && i < Templates.Count ? (NodeTemplate)Templates[i] : null;
        }

        void Walk(NodeCollection nodes, int level, Func<Node, int, bool> f)
        {
            foreach (Node n in nodes) { if (!f(n, level)) return; if (n.Expanded) Walk(n.Nodes, level + 1, f); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int y = -m_top;
            Walk(Nodes, 0, (n, level) =>
            {
                NodeTemplate t = TemplateOf(n);
                int h = t == null ? 16 : t.Height, x = level * 10;
                if (t != null && y + h > 0)
                {
                    Color back = t.GradientBackColor != null ? t.GradientBackColor.EndColor : t.BackColor;
                    using (var b = new SolidBrush(back)) g.FillRectangle(b, 0, y, ClientSize.Width, h);
                    if (!n.HidePlusMinus && n.Nodes.Count > 0) TextRenderer.DrawText(g, n.Expanded ? "-" : "+", Font, new Point(x, y), t.ForeColor);
                    foreach (TextCell c in t.CellTemplates)
                    {
                        Rectangle r = c.Bounds;
                        r = new Rectangle(x + 10 + r.X, y + r.Y, r.Width < 0 ? ClientSize.Width - x - 10 - r.X : r.Width, r.Height);
                        TextRenderer.DrawText(g, c.GetText(n.Row), Font, r, t.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    }
                    using (var p = new Pen(GridColor)) g.DrawLine(p, 0, y + h - 1, ClientSize.Width, y + h - 1);
                }
                y += h;
                return y < ClientSize.Height;
            });
        }

        protected override void OnMouseWheel(MouseEventArgs e) { m_top = Math.Max(0, m_top - e.Delta / 4); Invalidate(); base.OnMouseWheel(e); }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int y = -m_top;
            Node hit = null;
            Walk(Nodes, 0, (n, level) =>
            {
                NodeTemplate t = TemplateOf(n);
                int h = t == null ? 16 : t.Height;
                if (e.Y >= y && e.Y < y + h) { hit = n; return false; }
                y += h;
                return true;
            });
            if (hit == null) return;
            m_selected = hit;
            hit.Expanded = !hit.Expanded;
            Invalidate();
        }
    }
}
