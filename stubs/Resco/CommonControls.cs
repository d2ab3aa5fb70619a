// Stand-in for Resco.Controls.CommonControls (Resco mobile controls): the toolbar (a row of image/text
// items raising ItemEntered), the tab control built on it, a touch panel and a touch text box.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.CommonControls
{
    /// <summary>
    /// ItemRect lays visible toolbar items out in a row, summing their widths and spacing to center
    /// or right-align them by the name of ItemsAlignment. An item's width is its CustomSize, or
    /// else the larger of its measured text and its image (or the bar height). A press remembers
    /// the item under the pointer. The release selects that item and raises ItemEntered only if the
    /// pointer is still over it and the item is enabled and neither a separator nor NotSelectable.
    /// TabControl keeps its pages in an inner panel beside an inner toolbar of their TabItems,
    /// shows only the selected page, lets SelectedIndexChanging cancel a switch, and selects the
    /// first page added.
    /// </summary>
    public enum Alignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum ToolbarItemBehaviorType { Default, Normal, None, Button, Click, CommandButton, HighlightOnly, HighlightWhenDown, HighlightWholeItem, HighlightWhenPressed, HyperLink,
        NotSelectable, OwnerDraw, Pages, Placeholder, Press, PressAndHold, PushButton, Radio, Separator, StartForm, Text }
    public enum ToolbarItemSizeType { AutoSize, ByCustomSize, Custom, CustomSizes, CustomWidthAndHeight, DefinedByCustomSize, FixedSize, FixedToolbarItem, OwnerDrawn, Small }
    public enum TabsDockType { Top, Bottom, Fixed }

    public class ToolbarItem
    {
        bool m_visible = true, m_enabled = true;
        internal ToolbarControl Owner;
        public string Name { get; set; } = "";
        public string Text { get; set; }
        public Font Font { get; set; }
        public Color BackColor { get; set; } = Color.Transparent;
        public Color ForeColor { get; set; } = Color.Black;
        public Image ImageDefault { get; set; }
        public Image ImagePressed { get; set; }
        public Alignment ImageAlignment { get; set; } = Alignment.MiddleCenter;
        public Alignment TextAlignment { get; set; } = Alignment.BottomCenter;
        public bool StretchImage { get; set; }
        public bool AutoTransparent { get; set; }
        public Size CustomSize { get; set; }
        public ToolbarItemSizeType ItemSizeType { get; set; }
        public ToolbarItemBehaviorType ToolbarItemBehavior { get; set; }
        public object Tag { get; set; }
        public bool Visible { get { return m_visible; } set { m_visible = value; Owner?.Invalidate(); } }
        public bool Enabled { get { return m_enabled; } set { m_enabled = value; Owner?.Invalidate(); } }

        internal int Width(ToolbarControl t)
        {
            if (CustomSize.Width > 0) return CustomSize.Width;
            int text = string.IsNullOrEmpty(Text) ? 0 : TextRenderer.MeasureText(Text, Font ?? t.Font).Width + 6;
            if (ImageDefault != null && !StretchImage) return Math.Max(ImageDefault.Width + 4, text);
            return Math.Max(t.Height, text);
        }
    }

    public class ToolbarItemCollection : CollectionBase
    {
        readonly ToolbarControl m_owner;
        public ToolbarItemCollection(ToolbarControl owner) { m_owner = owner; }
        public ToolbarItem this[int i] { get { return (ToolbarItem)List[i]; } }
        public ToolbarItem this[string name] { get { foreach (ToolbarItem t in List) if (t.Name == name) return t; return null; } }
        public int Add(ToolbarItem t) { return List.Add(t); }
        public void Insert(int i, ToolbarItem t) { List.Insert(i, t); }
        public void Remove(ToolbarItem t) { List.Remove(t); }
        public bool Contains(ToolbarItem t) { return List.Contains(t); }
        public int IndexOf(ToolbarItem t) { return List.IndexOf(t); }
        protected override void OnInsertComplete(int index, object value) { ((ToolbarItem)value).Owner = m_owner; m_owner.Invalidate(); }
        protected override void OnRemoveComplete(int index, object value) { m_owner.Invalidate(); }
    }

    /// <summary>A bar of items; a tap selects the item (SelectedIndex) and raises ItemEntered.</summary>
    public class ToolbarControl : Control, ISupportInitialize
    {
        int m_selected = -1, m_pressed = -1;
        public ToolbarControl()
        {
            Items = new ToolbarItemCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }
        public ToolbarItemCollection Items { get; }
        public Alignment ItemsAlignment { get; set; } = Alignment.MiddleLeft;
        public int ItemSpacing { get; set; }
        public int ArrowsTransparency { get; set; }
        public bool StretchBackgroundImage { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public ContextMenu ContextMenu { get; set; }
        public event EventHandler ItemEntered;
        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return m_selected; }
            set { if (m_selected == value) return; m_selected = value; Invalidate(); SelectedIndexChanged?.Invoke(this, EventArgs.Empty); }
        }
        public ToolbarItem SelectedItem { get { return m_selected >= 0 && m_selected < Items.Count ? Items[m_selected] : null; } }

        protected virtual void OnItemEntered(EventArgs e) { ItemEntered?.Invoke(this, e); }

        internal Rectangle ItemRect(int index)
        {
            int total = 0;
            foreach (ToolbarItem t in Items) if (t.Visible) total += t.Width(this) + ItemSpacing;
            string a = ItemsAlignment.ToString();
            int x = a.EndsWith("Center") ? Math.Max(0, (ClientSize.Width - total) / 2) : a.EndsWith("Right") ? Math.Max(0, ClientSize.Width - total) : 0;
            for (int i = 0; i < Items.Count; i++)
            {
                ToolbarItem t = Items[i];
                if (!t.Visible) continue;
                int w = t.Width(this);
                if (i == index) return new Rectangle(x, 0, w, ClientSize.Height);
                x += w + ItemSpacing;
            }
            return Rectangle.Empty;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (BackgroundImage != null) g.DrawImage(BackgroundImage, ClientRectangle);
            for (int i = 0; i < Items.Count; i++)
            {
                ToolbarItem t = Items[i];
                if (!t.Visible) continue;
                Rectangle r = ItemRect(i);
                if (t.BackColor != Color.Transparent && t.BackColor.A > 0) using (var b = new SolidBrush(t.BackColor)) g.FillRectangle(b, r);
                Image img = (i == m_pressed || i == m_selected) && t.ImagePressed != null ? t.ImagePressed : t.ImageDefault;
                if (img != null)
                {
                    if (t.StretchImage) g.DrawImage(img, r);
                    else g.DrawImage(img, r.X + (r.Width - img.Width) / 2, r.Y + (r.Height - img.Height) / 2, img.Width, img.Height);
                }
                if (!string.IsNullOrEmpty(t.Text))
                    TextRenderer.DrawText(g, t.Text, t.Font ?? Font, r, t.Enabled ? t.ForeColor : SystemColors.GrayText,
                        TextFormatFlags.HorizontalCenter | (t.ImageDefault == null ? TextFormatFlags.VerticalCenter : TextFormatFlags.Bottom) | TextFormatFlags.WordBreak);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            for (int i = 0; i < Items.Count; i++) if (Items[i].Visible && ItemRect(i).Contains(e.Location)) { m_pressed = i; Invalidate(); }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int i = m_pressed;
            m_pressed = -1;
            Invalidate();
            if (i < 0 || !ItemRect(i).Contains(e.Location)) return;
            ToolbarItem t = Items[i];
            if (!t.Enabled || t.ToolbarItemBehavior == ToolbarItemBehaviorType.NotSelectable || t.ToolbarItemBehavior == ToolbarItemBehaviorType.Separator) return;
            SelectedIndex = i;
            OnItemEntered(EventArgs.Empty);
        }

        /// <summary>Selects the item and raises ItemEntered as a tap would.</summary>
        public void PerformClick(int index) { SelectedIndex = index; OnItemEntered(EventArgs.Empty); }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SelectionChaningEventArgs : CancelEventArgs
    {
        public SelectionChaningEventArgs(int newIndex) { NewIndex = newIndex; }
        public int NewIndex { get; }
    }
    public delegate void SelectionChaningEventHandler(object sender, SelectionChaningEventArgs e);

    public class TabPage : Panel
    {
        public TabPage() { TabItem = new ToolbarItem(); Visible = false; }
        public ToolbarItem TabItem { get; }
        public override string Text { get { return TabItem.Text ?? ""; } set { TabItem.Text = value; } }
    }

    public class TabPageCollection : CollectionBase
    {
        readonly TabControl m_owner;
        public TabPageCollection(TabControl owner) { m_owner = owner; }
        public TabPage this[int i] { get { return (TabPage)List[i]; } }
        public int Add(TabPage p) { return List.Add(p); }
        public void Remove(TabPage p) { List.Remove(p); }
        public bool Contains(TabPage p) { return List.Contains(p); }
        public int IndexOf(TabPage p) { return List.IndexOf(p); }
        protected override void OnInsertComplete(int index, object value) { m_owner.PageAdded((TabPage)value); }
        protected override void OnRemoveComplete(int index, object value) { m_owner.PageRemoved((TabPage)value); }
    }

    /// <summary>Pages shown one at a time, chosen through a toolbar of their TabItems.</summary>
    public class TabControl : Control, ISupportInitialize
    {
        readonly ToolbarControl m_bar = new ToolbarControl { Height = 24 };
        readonly Panel m_area = new Panel();
        int m_selected = -1;
        TabsDockType m_dock;

        public TabControl()
        {
            TabPages = new TabPageCollection(this);
            Controls.Add(m_area);
            Controls.Add(m_bar);
            m_bar.ItemEntered += (s, e) => { SelectedIndex = m_bar.SelectedIndex; ItemEntered?.Invoke(this, e); };
        }
        public TabPageCollection TabPages { get; }
        public TabsDockType DockType { get { return m_dock; } set { m_dock = value; LayoutPages(); } }
        public Alignment ItemsAlignment { get { return m_bar.ItemsAlignment; } set { m_bar.ItemsAlignment = value; } }
        public Size ToolbarSize { get { return m_bar.Size; } set { m_bar.Height = value.Height; LayoutPages(); } }
        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; m_bar.BackColor = value; } }
        public override Color ForeColor { get { return base.ForeColor; } set { base.ForeColor = value; m_bar.ForeColor = value; } }
        public override Image BackgroundImage { get { return m_bar.BackgroundImage; } set { m_bar.BackgroundImage = value; } }
        public event EventHandler SelectedIndexChanged;
        public event SelectionChaningEventHandler SelectedIndexChanging;
        public event EventHandler ItemEntered;

        public int SelectedIndex
        {
            get { return m_selected; }
            set
            {
                if (value >= TabPages.Count) value = TabPages.Count - 1;
                if (value == m_selected) return;
                var a = new SelectionChaningEventArgs(value);
                SelectedIndexChanging?.Invoke(this, a);
                if (a.Cancel) { m_bar.SelectedIndex = m_selected; return; }
                m_selected = value;
                for (int i = 0; i < TabPages.Count; i++) TabPages[i].Visible = i == value;
                m_bar.SelectedIndex = value;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public TabPage SelectedTab { get { return m_selected < 0 ? null : TabPages[m_selected]; } set { SelectedIndex = TabPages.IndexOf(value); } }

        /// <summary>Bar and pages are placed by hand as soon as the size is known, so the pages have
        /// their size before the form first lays out (callers size their contents in constructors).</summary>
        void LayoutPages()
        {
            int w = ClientSize.Width, h = ClientSize.Height, bh = m_bar.Height;
            m_bar.SetBounds(0, m_dock == TabsDockType.Bottom ? Math.Max(0, h - bh) : 0, w, bh);
            m_area.SetBounds(0, m_dock == TabsDockType.Bottom ? 0 : bh, w, Math.Max(0, h - bh));
            foreach (TabPage p in TabPages) p.SetBounds(0, 0, m_area.Width, m_area.Height);
        }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); LayoutPages(); }

        internal void PageAdded(TabPage p)
        {
            m_area.Controls.Add(p);
            p.SetBounds(0, 0, m_area.Width, m_area.Height);
            m_bar.Items.Add(p.TabItem);
            if (m_selected < 0) SelectedIndex = 0; else p.Visible = TabPages.IndexOf(p) == m_selected;
        }
        internal void PageRemoved(TabPage p)
        {
            m_area.Controls.Remove(p);
            m_bar.Items.Remove(p.TabItem);
            if (m_selected >= TabPages.Count) { m_selected = -1; SelectedIndex = TabPages.Count - 1; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class TouchPanel : Panel
    {
        public TouchPanel() { AutoScroll = true; }
    }

    public class TouchTextBox : TextBox { }
}
