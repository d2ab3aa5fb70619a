// Stand-in for Resco.Controls.OutlookControls (Resco mobile controls): the shortcut bar (groups of
// shortcuts raising ShortcutEntered), ImageButton, a tool tip box, the signature InkBox and date pickers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Resco.Controls.OutlookControls
{
    public enum Alignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum FillDirection { Horizontal, Vertical, Top, ForwardDiagonal, BottomToTop, LeftRight, TopToBottom }
    public enum DateTimePickerFormat { Long, Short, Time, Custom }
    public enum TextStyle { ImageAndText, TextOnly, ImageOnly }
    public enum ToolTipStyle { Normal, Colors }

    public class GradientColor
    {
        public Color StartColor, MiddleColor1, MiddleColor2, EndColor;
        public FillDirection FillDirection;
        public GradientColor() { }
        public GradientColor(Color start, Color end, FillDirection fd) : this(start, Color.Transparent, Color.Transparent, end, fd) { }
        public GradientColor(Color start, Color m1, Color m2, Color end, FillDirection fd)
        { StartColor = start; MiddleColor1 = m1; MiddleColor2 = m2; EndColor = end; FillDirection = fd; }
        /// <summary>
        /// The two middle positions are ignored; only the colors and fill direction are kept.
        /// </summary>
        public GradientColor(Color start, Color m1, Color m2, Color end, int middle1, int middle2, FillDirection fd) : this(start, m1, m2, end, fd) { }
    }

    public class SelectedIndexChangedEventArgs : EventArgs
    {
        public SelectedIndexChangedEventArgs(int group, int shortcut) { GroupIndex = group; ShortcutIndex = shortcut; }
        public int GroupIndex { get; }
        public int ShortcutIndex { get; }
    }
    public delegate void SelectedIndexChangedEventHandler(object sender, SelectedIndexChangedEventArgs e);

    public class Shortcut
    {
        public string Name { get; set; } = "";
        public string Text { get; set; }
        public int ImageIndex { get; set; } = -1;
        public bool AutoTransparent { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
    }

    public class ShortcutsCollection : CollectionBase
    {
        internal OutlookShortcutBar Bar;
        public Shortcut this[int i] { get { return (Shortcut)List[i]; } }
        public Shortcut this[string name] { get { foreach (Shortcut s in List) if (s.Name == name) return s; return null; } }
        public int Add(Shortcut s) { return List.Add(s); }
        public void Insert(int i, Shortcut s) { List.Insert(i, s); }
        public void Remove(Shortcut s) { List.Remove(s); }
        public int IndexOf(Shortcut s) { return List.IndexOf(s); }
        protected override void OnInsertComplete(int index, object value) { Bar?.Invalidate(); }
        protected override void OnRemoveComplete(int index, object value) { Bar?.Invalidate(); }
        protected override void OnClearComplete() { Bar?.Invalidate(); }
    }

    public class Group : GroupBase { }

    public class GroupBase
    {
        public GroupBase() { Shortcuts = new ShortcutsCollection(); }
        public string Name { get; set; } = "";
        public string Text { get; set; }
        public ShortcutsCollection Shortcuts { get; }
        public ImageList ShortcutsImageList { get; set; }
        public Font ShortcutsFont { get; set; }
        public int ShortcutsWidth { get; set; } = 80;
        public Color ShortcutsBackColor { get; set; } = Color.White;
        public Color SelShortcutsBackColor { get; set; } = Color.Orange;
        public Color SelShortcutsForeColor { get; set; } = Color.Black;
        public TextStyle ShortcutsTextStyle { get; set; }
        /// <summary>
        /// The gradient settings and the group's Visible flag are only stored: OnPaint fills every
        /// group with the plain colors and draws hidden groups too.
        /// </summary>
        public GradientColor GradientBackColor { get; set; }
        public bool UseGradient { get; set; }
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
    }

    public class GroupsCollection : CollectionBase
    {
        readonly OutlookShortcutBar m_bar;
        public GroupsCollection(OutlookShortcutBar bar) { m_bar = bar; }
        public Group this[int i] { get { return (Group)List[i]; } }
        public Group this[string name] { get { foreach (Group g in List) if (g.Name == name) return g; return null; } }
        public int Add(Group g) { return List.Add(g); }
        public void Insert(int i, Group g) { List.Insert(i, g); }
        public void Remove(Group g) { List.Remove(g); }
        public int IndexOf(Group g) { return List.IndexOf(g); }
        protected override void OnInsertComplete(int index, object value) { ((Group)value).Shortcuts.Bar = m_bar; if (m_bar.SelectedIndex < 0) m_bar.SelectedIndex = 0; m_bar.Invalidate(); }
        protected override void OnRemoveComplete(int index, object value) { if (m_bar.SelectedIndex >= Count) m_bar.SelectedIndex = Count - 1; m_bar.Invalidate(); }
        protected override void OnClearComplete() { m_bar.SelectedIndex = -1; }
        public int SelectedIndex { get { return m_bar.SelectedIndex; } set { m_bar.SelectedIndex = value; } }
    }

    /// <summary>Group headers stacked; the selected group shows its shortcuts in a grid. A tap on a
    /// header selects the group, a tap on a shortcut raises ShortcutEntered.</summary>
    public class OutlookShortcutBar : Control, ISupportInitialize
    {
        int m_selected = -1, m_selShortcut = -1;
        public OutlookShortcutBar()
        {
            Groups = new GroupsCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }
        public GroupsCollection Groups { get; }
        public int GroupHeight { get; set; } = 24;
        public Font GroupsFont { get; set; }
        public Color GroupsBackColor { get; set; } = SystemColors.ControlDark;
        public Color GroupsForeColor { get; set; } = Color.White;
        public Color SelGroupsBackColor { get; set; } = Color.DarkOrange;
        public BorderStyle BorderStyle { get; set; }
        public bool TouchScrolling { get; set; }
        public int TouchSensitivity { get; set; }
        /// <summary>
        /// TouchScrolling, TouchSensitivity, UseVistaStyle and BorderStyle are only stored; the bar
        /// neither scrolls by touch nor draws a border.
        /// </summary>
        public bool UseVistaStyle { get; set; }
        public event SelectedIndexChangedEventHandler ShortcutEntered;
        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return m_selected; }
            set { if (value == m_selected) return; m_selected = value; m_selShortcut = -1; Invalidate(); SelectedIndexChanged?.Invoke(this, EventArgs.Empty); }
        }

        Rectangle HeaderRect(int i)
        {
            int y = i * GroupHeight;
            if (m_selected >= 0 && i > m_selected) y = ClientSize.Height - (Groups.Count - i) * GroupHeight;
            return new Rectangle(0, y, ClientSize.Width, GroupHeight);
        }
        Rectangle ShortcutRect(Group g, int k)
        {
            int w = Math.Max(20, Math.Min(g.ShortcutsWidth, ClientSize.Width));
            int cols = Math.Max(1, ClientSize.Width / w);
            int h = (g.ShortcutsImageList != null ? g.ShortcutsImageList.ImageSize.Height : 0) + 2 * (g.ShortcutsFont ?? Font).Height + 4;
            int top = (m_selected + 1) * GroupHeight;
            return new Rectangle((k % cols) * w, top + (k / cols) * h, w, h);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            gr.Clear(BackColor);
            for (int i = 0; i < Groups.Count; i++)
            {
                Group g = Groups[i];
                Rectangle r = HeaderRect(i);
                using (var b = new SolidBrush(i == m_selected ? SelGroupsBackColor : GroupsBackColor)) gr.FillRectangle(b, r);
                if (r.Height > 0) TextRenderer.DrawText(gr, g.Text, GroupsFont ?? Font, r, GroupsForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
                if (i != m_selected) continue;
                Rectangle area = new Rectangle(0, r.Bottom, ClientSize.Width, HeaderRect(i + 1).Top - r.Bottom);
                if (i == Groups.Count - 1) area.Height = ClientSize.Height - r.Bottom;
                using (var b = new SolidBrush(g.ShortcutsBackColor)) gr.FillRectangle(b, area);
                for (int k = 0; k < g.Shortcuts.Count; k++)
                {
                    Shortcut s = g.Shortcuts[k];
                    Rectangle sr = ShortcutRect(g, k);
                    if (k == m_selShortcut) using (var b = new SolidBrush(g.SelShortcutsBackColor)) gr.FillRectangle(b, sr);
                    int ty = sr.Y;
                    if (g.ShortcutsTextStyle != TextStyle.TextOnly && g.ShortcutsImageList != null && s.ImageIndex >= 0 && s.ImageIndex < g.ShortcutsImageList.Images.Count)
                    {
                        Image img = g.ShortcutsImageList.Images[s.ImageIndex];
                        gr.DrawImage(img, sr.X + (sr.Width - img.Width) / 2, sr.Y);
                        ty += img.Height;
                    }
                    TextRenderer.DrawText(gr, s.Text, g.ShortcutsFont ?? Font, new Rectangle(sr.X, ty, sr.Width, sr.Bottom - ty),
                        k == m_selShortcut ? g.SelShortcutsForeColor : ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak);
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            for (int i = 0; i < Groups.Count; i++)
                if (HeaderRect(i).Contains(e.Location)) { SelectedIndex = i; return; }
            if (m_selected < 0) return;
            Group g = Groups[m_selected];
            for (int k = 0; k < g.Shortcuts.Count; k++)
                if (ShortcutRect(g, k).Contains(e.Location) && g.Shortcuts[k].Enabled)
                {
                    m_selShortcut = k;
                    Invalidate();
                    ShortcutEntered?.Invoke(this, new SelectedIndexChangedEventArgs(m_selected, k));
                    return;
                }
        }

        /// <summary>
        /// Both are empty here, so nothing is deferred between them.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A button showing an image (ImageDefault / ImagePressed) and text.</summary>
    public class ImageButton : Button, ISupportInitialize
    {
        public enum ButtonType { Normal, NormalButton, Image, ImageButton, Custom }
        public void BeginInit() { }
        public void EndInit() { }
        Image m_default;
        public ImageButton() { FlatStyle = FlatStyle.Flat; TextImageRelation = TextImageRelation.ImageBeforeText; }
        public Image ImageDefault { get { return m_default; } set { m_default = value; Image = value; } }
        public Image ImagePressed { get; set; }
        /// <summary>
        /// ImageVgaDefault is only stored and never shown.
        /// </summary>
        public Image ImageVgaDefault { get; set; }
        public string TextDefault { get { return Text; } set { Text = value; } }
        /// <summary>
        /// The button style, the alignments and locations, the stretch and inflate sizes,
        /// BorderEnabled, Checked, the focused and pressed colors and both gradients are only
        /// stored; the base flat button draws as usual.
        /// </summary>
        public ButtonType ButtonStyle { get; set; }
        public Alignment ImageAlignment { get; set; }
        public Alignment TextAlignment { get; set; } = Alignment.MiddleCenter;
        public Point ImageLocation { get; set; }
        public Point TextLocation { get; set; }
        public Size MaxStretchImageSize { get; set; }
        public Size VistaButtonInflate { get; set; }
        public bool StretchImage { get; set; }
        public bool AutoTransparent { get; set; }
        public bool AutoFocus { get; set; }
        public AutoValidate AutoValidate { get; set; }
        public bool BorderEnabled { get; set; } = true;
        public bool Checked { get; set; }
        Color m_border;
        /// <summary>
        /// An opaque color becomes the flat border color, while any partly transparent one hides
        /// the border by setting its width to zero.
        /// </summary>
        public Color BorderColor { get { return m_border; } set { m_border = value; if (value.A == 255) FlatAppearance.BorderColor = value; else FlatAppearance.BorderSize = 0; } }
        public Color FocusedBorderColor { get; set; }
        public Color FocusedColor { get; set; }
        public Color PressedBackColor { get; set; }
        public Color PressedBorderColor { get; set; }
        public Color PressedForeColor { get; set; }
        public GradientColor GradientColors { get; set; }
        public GradientColor GradientColorsPressed { get; set; }
        protected override void OnMouseDown(MouseEventArgs e) { if (ImagePressed != null) Image = ImagePressed; base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { Image = m_default; base.OnMouseUp(e); }
    }

    /// <summary>A small box of text shown over other controls.</summary>
    public class ToolTip : Label
    {
        public ToolTip() { BackColor = SystemColors.Info; BorderStyle = BorderStyle.FixedSingle; }
        /// <summary>
        /// The gradient and style are only stored; the label draws with its plain back color.
        /// </summary>
        public GradientColor GradientBackColor { get; set; }
        public bool UseGradient { get; set; }
        public ToolTipStyle Style { get; set; }
    }

    /// <summary>A box to sign in with the pen/mouse; the strokes are drawn into an image that Save writes.</summary>
    public class InkBox : Control
    {
        Bitmap m_img;
        Point? m_last;
        public InkBox() { SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true); BackColor = Color.White; }
        public enum BitmapType { Bmp, Png, Jpeg }
        public Size ImageSize { get; set; } = new Size(240, 320);
        /// <summary>True until something is drawn (or loaded) after the last Clear.</summary>
        public bool IsEmpty { get; private set; } = true;
        /// <summary>
        /// The scroll bar sizes and the gradient are only stored; the box does not scroll and fills
        /// with the plain back color.
        /// </summary>
        public int ScrollBarHeight { get; set; }
        public int ScrollBarWidth { get; set; }
        public GradientColor GradientBackColor { get; set; }
        Bitmap Image
        {
            get
            {
                if (m_img == null) { m_img = new Bitmap(Math.Max(1, ImageSize.Width), Math.Max(1, ImageSize.Height)); using (var g = Graphics.FromImage(m_img)) g.Clear(BackColor); }
                return m_img;
            }
        }
        public void Clear() { m_img?.Dispose(); m_img = null; IsEmpty = true; Invalidate(); }
        /// <summary>Writes the drawing to the stream in the given format.</summary>
        public void Save(Stream stream, BitmapType format, bool crop) { Image.Save(stream, format == BitmapType.Png ? ImageFormat.Png : format == BitmapType.Jpeg ? ImageFormat.Jpeg : ImageFormat.Bmp); }
        /// <summary>Shows a drawing saved before (null or empty clears the box).</summary>
        public void Load(Stream data, BitmapType format, bool crop)
        {
            Clear();
            if (data == null || data.Length == 0) return;
            using (var img = System.Drawing.Image.FromStream(data)) using (var g = Graphics.FromImage(Image)) g.DrawImage(img, 0, 0);
            IsEmpty = false;
            Invalidate();
        }
        /// <summary>
        /// This overload always writes a BMP file, whatever the file name's extension.
        /// </summary>
        public void Save(string fileName) { Image.Save(fileName, ImageFormat.Bmp); }
        protected override void OnPaint(PaintEventArgs e) { e.Graphics.Clear(BackColor); e.Graphics.DrawImage(Image, 0, 0); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); m_last = e.Location; }
        protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); m_last = null; }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_last == null) return;
            using (var g = Graphics.FromImage(Image)) using (var p = new Pen(ForeColor, 2)) g.DrawLine(p, m_last.Value, e.Location);
            IsEmpty = false;
            m_last = e.Location;
            Invalidate();
        }
    }

    /// <summary>A date picker that can also show "none".</summary>
    public class OutlookDateTimePicker : System.Windows.Forms.DateTimePicker
    {
        bool m_none;
        public new DateTimePickerFormat Format
        {
            get { return (DateTimePickerFormat)(int)base.Format; }
            set { base.Format = value == DateTimePickerFormat.Custom ? System.Windows.Forms.DateTimePickerFormat.Custom : value == DateTimePickerFormat.Long ? System.Windows.Forms.DateTimePickerFormat.Long : value == DateTimePickerFormat.Time ? System.Windows.Forms.DateTimePickerFormat.Time : System.Windows.Forms.DateTimePickerFormat.Short; }
        }
        public new DateTime MinDate { get { return base.MinDate; } set { base.MinDate = value < System.Windows.Forms.DateTimePicker.MinimumDateTime ? System.Windows.Forms.DateTimePicker.MinimumDateTime : value; } }
        public new DateTime MaxDate { get { return base.MaxDate; } set { base.MaxDate = value > System.Windows.Forms.DateTimePicker.MaximumDateTime ? System.Windows.Forms.DateTimePicker.MaximumDateTime : value; } }
        /// <summary>
        /// ShowNone, NoneText, CalendarSize and CalendarTitleVistaStyle are only stored; no none
        /// choice or none text is offered.
        /// </summary>
        public bool ShowNone { get; set; }
        public string NoneText { get; set; }
        public Size CalendarSize { get; set; }
        public bool CalendarTitleVistaStyle { get; set; }
        /// <summary>
        /// The single space blanks the display only while Format is Custom, because the base picker
        /// applies CustomFormat only in that format.
        /// </summary>
        public bool IsNone { get { return m_none; } set { m_none = value; base.CustomFormat = value ? " " : CustomFormat; } }
        string m_fmt;
        public new string CustomFormat { get { return m_fmt; } set { m_fmt = value; if (!m_none) base.CustomFormat = value; } }
        /// <summary>
        /// Nothing in this stub calls it, so a derived override is never reached.
        /// </summary>
        protected virtual void OnNoneSelected(EventArgs e) { }
        protected override void OnValueChanged(EventArgs e) { m_none = false; base.CustomFormat = CustomFormat; base.OnValueChanged(e); }
    }

    public class DateTimePicker : OutlookDateTimePicker { }
}
