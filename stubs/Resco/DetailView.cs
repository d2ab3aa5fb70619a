// Stand-in for Resco.Controls.DetailView (Resco mobile controls): a vertical, scrolling list of
// labelled items (text, numeric, masked, check box, combo box, date, link, page break), each shown
// with a plain Windows Forms editor, with values, data binding by DataMember and item events.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.NumericUpDown;

namespace Resco.Controls.DetailView
{
    /// <summary>
    /// Each Item builds a row panel on first layout, holding an optional label and the editor from
    /// CreateEditor. DetailView stacks these rows once its handle exists, starting a new line on
    /// NewLine or on overflow. Values pass through SetValue, where user edits run Validating, which
    /// may cancel or replace the value, then Changed and ItemChanged; the m_setting flag stops
    /// editor events raised while a value is shown from counting as edits. Setting DataSource loads
    /// items that have a DataMember from the first record or the object itself, and later changes
    /// are converted and written back to that property.
    /// </summary>
    public enum ItemBorder { None, Bevel, BottomLeftRight, Single, All, Below, Both, Bottom, BottomLine, Box, Flat, Gap, Solid, ToBottom, Top, Underline }
    public enum ItemTextBoxCharacterCasing { Normal, Upper, Numbers, Numeric }
    public enum VerticalAlignment { Top, Middle, Center, Bottom }
    public enum RescoItemStyle { Normal, Blue, BrickBorder, Button, Caption, Checkbox, Colors, ColumnFillValue, Container, Decorated, Flat, FlatWithLabel,
        Full, Office3, Office2003, Value2XXP, Value2X2X, HeaderLabel, HorizLine, LabelRight, LabelTop, NET, NoImages, OfficeXP, Panel, Raised, Red, Right, Separator, Switch, Title, UsePictures, Value, YesNo }
    public enum FillDirection { Horizontal, Vertical, Diagonal, ForwardDiagonal, LeftToRight, ToBottom, ToRight, TopToBottom }
    public enum RescoPagesLocation { Top, Bottom, Left, Right, InHeader, Next }
    public enum RescoPageStyle { Dots, FullScreen, ScrollButtons }
    public enum RescoDateTimePickerStyle { Date, DateOnly, DropDownButton, LongDate, Vista }
    public enum RescoComboBoxStyle { DropDown, DropDownList }
    public enum ErrorBackground { None, Background, Blink, ItemColor, Fill }
    [Flags] public enum RoundedCornerStyles { None = 0, All = 15 }
    public enum TouchScrollDirection { Vertical, Horizontal, Both }

    public class GradientColor
    {
        public Color StartColor, EndColor;
        public FillDirection FillDirection;
        public GradientColor() { }
        public GradientColor(Color start, Color end, FillDirection fd) { StartColor = start; EndColor = end; FillDirection = fd; }
        public GradientColor(Color start, Color m1, Color m2, Color end, FillDirection fd) : this(start, end, fd) { }
    }

    public class ItemEventArgs : EventArgs
    {
        public Item item;
        public int Index;
        public ItemEventArgs(Item item, int index) { this.item = item; Index = index; }
    }
    public class ValidatingEventArgs : CancelEventArgs
    {
        public ValidatingEventArgs(Item item, object newValue) { this.item = item; NewValue = newValue; OldText = item.Text; }
        public Item item;
        public object NewValue { get; set; }
        public string OldText { get; }
        public string NewText { get { return Convert.ToString(NewValue); } set { NewValue = value; } }
    }
    public delegate void ItemEventHandler(object sender, ItemEventArgs e);
    public delegate void ItemValidatingEventHandler(object sender, ValidatingEventArgs e);

    /// <summary>A labelled read-only item; the editing items derive from it.</summary>
    public class Item
    {
        protected object m_value;
        internal DetailView Owner;
        internal Panel Row;
        protected Label m_label;
        protected Control m_editor;
        bool m_visible = true, m_enabled = true, m_readOnly;
        string m_labelText;
        bool m_setting;

        public string Name { get; set; }
        public string Label { get { return m_labelText; } set { m_labelText = value; if (m_label != null) m_label.Text = value; } }
        public int Height { get; set; } = 16;
        public int ItemWidth { get; set; }
        public int LabelWidth { get; set; } = -1;
        public int LabelHeight { get; set; }
        public bool AutoHeight { get; set; }
        public bool LabelAutoHeight { get; set; }
        public HorizontalAlignment LabelAlignment { get; set; }
        public HorizontalAlignment TextAlign { get; set; }
        public Font LabelFont { get; set; }
        public Font TextFont { get; set; }
        public Color LabelBackColor { get; set; } = Color.Transparent;
        public Color TextBackColor { get; set; } = Color.Transparent;
        public bool LabelToolTip { get; set; }
        public ErrorBackground ErrorBackground { get; set; }
        public Color ErrorColor { get; set; }
        public string ErrorMessage { get; set; }
        public ItemBorder ItemBorder { get; set; }
        public bool Border { get; set; }
        public VerticalAlignment LineAlign { get; set; }
        public RescoItemStyle Style { get; set; }
        public RoundedCornerStyles RoundedCorner { get; set; }
        public bool NewLine { get; set; } = true;
        public string DataMember { get; set; }
        public string DisplayFormat { get; set; }
        public bool ReadOnly { get { return m_readOnly; } set { m_readOnly = value; ApplyState(); } }
        public object Tag { get; set; }
        public int Index { get { return Owner == null ? -1 : Owner.Items.IndexOf(this); } }
        public bool Visible { get { return m_visible; } set { if (m_visible == value) return; m_visible = value; Owner?.LayoutItems(); } }
        public bool Enabled { get { return m_enabled; } set { m_enabled = value; ApplyState(); } }

        /// <summary>Shows Enabled/ReadOnly on the editor: text boxes turn read-only, buttons stay usable, others are disabled.</summary>
        void ApplyState()
        {
            if (m_editor == null) return;
            var tb = m_editor as TextBoxBase;
            if (tb != null) { tb.ReadOnly = m_readOnly; tb.Enabled = m_enabled; }
            else m_editor.Enabled = m_enabled && (!m_readOnly || m_editor is Button || m_editor is Label);
        }

        public event ItemEventHandler Changed;
        public event ItemEventHandler Clicked;
        public event ItemEventHandler GotFocus;
        public event ItemEventHandler LostFocus;
        public event ItemValidatingEventHandler Validating;

        public virtual object Value
        {
            get { return m_value; }
            set { SetValue(value, false); }
        }
        public virtual string Text
        {
            get { return FormatValue(m_value); }
            set { Value = value; }
        }

        protected virtual string FormatValue(object v)
        {
            if (v == null || v is DBNull) return "";
            if (!string.IsNullOrEmpty(DisplayFormat) && v is IFormattable) return string.Format(DisplayFormat, v);
            return v.ToString();
        }

        /// <summary>Stores a value, shows it and, when it comes from the user, validates it and raises Changed.</summary>
        internal bool SetValue(object v, bool fromUser)
        {
            if (m_setting) return true;
            if (fromUser && Validating != null)
            {
                var a = new ValidatingEventArgs(this, v);
                Validating(this, a);
                if (a.Cancel) { Show(); return false; }
                v = a.NewValue;
            }
            bool changed = !Equals(m_value, v);
            m_value = v;
            Show();
            if (changed || fromUser)
            {
                Owner?.WriteBack(this);
                if (fromUser) OnChanged();
            }
            return true;
        }

        protected void OnChanged()
        {
            var a = new ItemEventArgs(this, Index);
            Changed?.Invoke(this, a);
            Owner?.RaiseItemChanged(a);
        }
        protected internal void OnClicked()
        {
            var a = new ItemEventArgs(this, Index);
            Clicked?.Invoke(this, a);
            Owner?.RaiseItemClick(a);
        }

        /// <summary>True while the value is being put on the editor (its change events are not the user's).</summary>
        protected bool Showing { get { return m_setting; } }

        void Show()
        {
            if (m_editor == null) return;
            m_setting = true;
            try { ShowValue(m_editor); } finally { m_setting = false; }
        }

        protected virtual Control CreateEditor()
        {
            var l = new Label { Text = Text, TextAlign = TextAlign == HorizontalAlignment.Right ? ContentAlignment.MiddleRight : TextAlign == HorizontalAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft };
            l.Click += (s, e) => OnClicked();
            return l;
        }
        protected virtual void ShowValue(Control editor) { editor.Text = Text; }

        public void SetFocus() { if (m_editor != null) m_editor.Focus(); }

        internal Panel Build(DetailView dv)
        {
            if (Row != null) return Row;
            Row = new Panel { Height = Math.Max(Height, 16) };
            m_editor = CreateEditor();
            if (TextFont != null) m_editor.Font = TextFont;
            m_editor.GotFocus += (s, e) => { if (Owner != null) Owner.FocusedItem = this; var a = new ItemEventArgs(this, Index); GotFocus?.Invoke(this, a); Owner?.RaiseItemGotFocus(a); };
            m_editor.LostFocus += (s, e) => LostFocus?.Invoke(this, new ItemEventArgs(this, Index));
            // Keys typed into an item reach the view's key events first (the callers mask them there).
            m_editor.KeyDown += (s, e) => Owner?.RaiseKey(this, e, null);
            m_editor.KeyPress += (s, e) => Owner?.RaiseKey(this, null, e);
            m_editor.KeyUp += (s, e) => Owner?.RaiseKeyUp(e);
            Row.Controls.Add(m_editor);
            int lw = LabelWidth >= 0 ? LabelWidth : dv.LabelWidth;
            if (!string.IsNullOrEmpty(m_labelText) && lw > 0)
            {
                m_label = new Label { Text = m_labelText, Dock = Style == RescoItemStyle.LabelTop ? DockStyle.Top : DockStyle.Left, Width = lw, Height = Math.Max(LabelHeight, 14) };
                if (LabelFont != null) m_label.Font = LabelFont;
                if (LabelBackColor != Color.Transparent) m_label.BackColor = LabelBackColor;
                if (Style == RescoItemStyle.LabelTop) Row.Height += m_label.Height;
                m_label.Click += (s, e) => OnClicked();
                Row.Controls.Add(m_label);
            }
            m_editor.Dock = DockStyle.Fill;
            ApplyState();
            Show();
            return Row;
        }
    }

    public class ItemTextBox : Item
    {
        public ItemTextBoxCharacterCasing CharacterCasing { get; set; }
        public int MaxLength { get; set; } = 32767;
        public bool MultiLine { get; set; }
        public bool WordWrap { get; set; }
        public char PasswordChar { get; set; }
        TextBoxBase Box { get { return m_editor as TextBoxBase; } }
        public int SelectionStart { get { return Box?.SelectionStart ?? 0; } set { if (Box != null) Box.SelectionStart = value; } }
        public int SelectionLength { get { return Box?.SelectionLength ?? 0; } set { if (Box != null) Box.SelectionLength = value; } }
        public string SelectedText { get { return Box?.SelectedText ?? ""; } set { if (Box != null) Box.SelectedText = value; else Text += value; } }
        protected override Control CreateEditor()
        {
            var t = new TextBox { MaxLength = MaxLength, Multiline = MultiLine, WordWrap = WordWrap, PasswordChar = PasswordChar, ReadOnly = ReadOnly, TextAlign = TextAlign };
            if (CharacterCasing == ItemTextBoxCharacterCasing.Upper) t.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            if (CharacterCasing == ItemTextBoxCharacterCasing.Numbers) t.KeyPress += (s, e) => { if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && e.KeyChar != '.' && e.KeyChar != ',' && e.KeyChar != '-') e.Handled = true; };
            t.TextChanged += (s, e) => { if (!SetValue(t.Text, true)) { } };
            return t;
        }
    }

    public class ItemMaskedTextBox : ItemTextBox
    {
        public string Mask { get; set; }
        protected override Control CreateEditor()
        {
            var t = new MaskedTextBox { Mask = Mask ?? "", ReadOnly = ReadOnly };
            t.TextChanged += (s, e) => SetValue(t.Text, true);
            return t;
        }
    }

    public class ItemNumeric : Item
    {
        public ItemNumeric() { m_value = 0m; }
        public bool AllowNoneValue { get; set; }
        public int DecimalPlaces { get; set; }
        public decimal Maximum { get; set; } = 100;
        public decimal Minimum { get; set; }
        public string NoneText { get; set; } = "";
        public bool ShowArrows { get; set; }
        public UpDownAlignment UpDownAlign { get; set; }
        public int UpDownWidth { get; set; }
        public override string Text
        {
            get { return FormatValue(m_value); }
            set
            {
                decimal d;
                if (string.IsNullOrEmpty(value)) Value = null;
                else if (decimal.TryParse(value, out d) || decimal.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d)) Value = d;
            }
        }
        public decimal NumericValue
        {
            get { return m_value == null || m_value is DBNull ? 0m : Convert.ToDecimal(m_value); }
            set { Value = value; }
        }
        public override object Value
        {
            get { return m_value; }
            set { SetValue(value == null || value is DBNull ? (AllowNoneValue ? null : (object)0m) : (object)Convert.ToDecimal(value is string && ((string)value).Length == 0 ? 0 : value), false); }
        }
        protected override string FormatValue(object v)
        {
            if (v == null || v is DBNull) return NoneText;
            if (string.IsNullOrEmpty(DisplayFormat)) return Convert.ToDecimal(v).ToString("F" + DecimalPlaces);
            return base.FormatValue(v);
        }
        protected override Control CreateEditor()
        {
            var t = new TextBox { ReadOnly = ReadOnly, TextAlign = TextAlign };
            t.Leave += (s, e) =>
            {
                decimal d;
                if (t.Text.Length == 0 && AllowNoneValue) SetValue(null, true);
                else if (decimal.TryParse(t.Text, out d)) { if (d > Maximum) d = Maximum; if (d < Minimum) d = Minimum; if (!Equals(m_value, d)) SetValue(d, true); }
                ShowValue(t);
            };
            t.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Owner?.SelectNextControl(t, true, true, true, true); };
            return t;
        }
    }

    public class ItemCheckBox : Item
    {
        public ItemCheckBox() { m_value = false; }
        public bool QuickChange { get; set; }
        public bool ThreeState { get; set; }
        public bool Checked { get { return m_value is bool && (bool)m_value; } set { Value = value; } }
        string m_caption = "";
        /// <summary>The caption shown beside the box (the value is Checked).</summary>
        public override string Text { get { return m_caption; } set { m_caption = value; if (m_editor != null) m_editor.Text = value ?? ""; } }
        public override object Value { get { return m_value; } set { SetValue(value is bool ? value : (object)(value != null && !(value is DBNull) && Convert.ToBoolean(value)), false); } }
        protected override Control CreateEditor()
        {
            var c = new CheckBox { ThreeState = ThreeState, Text = m_caption ?? "" };
            c.CheckedChanged += (s, e) => { if (Showing) return; SetValue(c.Checked, true); OnClicked(); };
            return c;
        }
        protected override void ShowValue(Control editor) { ((CheckBox)editor).Checked = Checked; }
    }

    public class ItemComboBox : Item
    {
        object m_dataSource;
        string[] m_strings;
        ComboBox m_cb;
        int m_index = -1;
        public RescoComboBoxStyle DropDownStyle { get; set; } = RescoComboBoxStyle.DropDownList;
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        /// <summary>The source's binding manager is at the selected item, as a bound list control's (the callers read Current).</summary>
        public BindingContext BindingContext { get; } = new BindingContext();
        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value; m_strings = null;
                // Records the caller adds to the source later (a blank first entry) are listed too.
                var bl = value as IBindingList;
                if (bl != null) bl.ListChanged += (s, e) => { if (s == m_dataSource) Fill(); };
                Fill();
            }
        }
        public string[] StringData { get { return m_strings; } set { m_strings = value; m_dataSource = null; Fill(); } }
        public ArrayList Items { get; } = new ArrayList();

        void Fill()
        {
            Items.Clear();
            if (m_strings != null) Items.AddRange(m_strings);
            else if (m_dataSource is IList || m_dataSource is IListSource)
                foreach (object o in m_dataSource is IListSource ? ((IListSource)m_dataSource).GetList() : (IList)m_dataSource) Items.Add(o);
            if (m_cb != null) Bind(m_cb);
        }
        /// <summary>Equal values, also across number types (a long key matches an int value).</summary>
        static bool Same(object a, object b) { return Equals(a, b) || a != null && b != null && a.ToString() == b.ToString(); }
        static object Prop(object o, string name)
        {
            if (o == null || string.IsNullOrEmpty(name)) return o;
            PropertyDescriptor p = TypeDescriptor.GetProperties(o)[name];
            return p == null ? o : p.GetValue(o);
        }
        public int SelectedIndex
        {
            get { return m_index; }
            set
            {
                if (value >= Items.Count) value = Items.Count - 1;
                m_index = value;
                SetValue(m_index < 0 ? null : Prop(Items[m_index], ValueMember), false);
                Follow();
            }
        }
        public object SelectedItem { get { return m_index < 0 ? null : Items[m_index]; } set { SelectedIndex = Items.IndexOf(value); } }
        public object SelectedValue { get { return Value; } set { Value = value; } }
        public override object Value
        {
            get { return m_value; }
            set
            {
                m_index = -1;
                for (int i = 0; i < Items.Count; i++) if (Same(Prop(Items[i], ValueMember), value) || Equals(Items[i], value)) { m_index = i; break; }
                SetValue(value, false);
                Follow();
            }
        }
        public override string Text
        {
            get { return m_index < 0 ? FormatValue(m_value) : Convert.ToString(Prop(Items[m_index], DisplayMember)); }
            set { int i = -1; for (int k = 0; k < Items.Count; k++) if (Convert.ToString(Prop(Items[k], DisplayMember)) == value) i = k; if (i >= 0) SelectedIndex = i; else base.Text = value; }
        }
        void Follow() { if (m_index >= 0 && m_dataSource != null) BindingContext[m_dataSource].Position = m_index; }
        void Bind(ComboBox cb)
        {
            cb.Items.Clear();
            foreach (object o in Items) cb.Items.Add(Convert.ToString(Prop(o, DisplayMember)));
        }
        protected override Control CreateEditor()
        {
            m_cb = new ComboBox { DropDownStyle = DropDownStyle == RescoComboBoxStyle.DropDown ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList };
            Bind(m_cb);
            m_cb.SelectedIndexChanged += (s, e) => { if (m_cb.SelectedIndex == m_index) return; m_index = m_cb.SelectedIndex; SetValue(m_index < 0 ? null : Prop(Items[m_index], ValueMember), true); Follow(); };
            return m_cb;
        }
        protected override void ShowValue(Control editor)
        {
            var cb = (ComboBox)editor;
            if (cb.Items.Count != Items.Count) Bind(cb);
            if (m_index < cb.Items.Count) cb.SelectedIndex = m_index;
        }
    }

    public class ItemDateTime : Item
    {
        public ItemDateTime() { m_value = System.DateTime.Today; }
        public RescoDateTimePickerStyle DateTimeStyle { get; set; }
        public string Format { get; set; }
        public string NoneText { get; set; } = "";
        public bool ShowTimeNone { get; set; }
        public bool CalendarTitleVistaStyle { get; set; }
        public System.DateTime DateTime { get { return m_value is System.DateTime ? (System.DateTime)m_value : System.DateTime.MinValue; } set { Value = value; } }
        /// <summary>Text set by the callers is a date in Format (or any usual form); other text is the "none" text.</summary>
        public override string Text
        {
            get { return FormatValue(m_value); }
            set
            {
                System.DateTime d;
                if (!string.IsNullOrEmpty(Format) && System.DateTime.TryParseExact(value, Format, null, System.Globalization.DateTimeStyles.None, out d)) Value = d;
                else if (System.DateTime.TryParseExact(value, "dd-MM-yyyy", null, System.Globalization.DateTimeStyles.None, out d) || System.DateTime.TryParse(value, out d)) Value = d;
                else { NoneText = value; Value = null; }
            }
        }
        protected override string FormatValue(object v) { return v is System.DateTime ? ((System.DateTime)v).ToString(string.IsNullOrEmpty(Format) ? "dd-MM-yyyy" : Format) : NoneText; }
        protected override Control CreateEditor()
        {
            var p = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = string.IsNullOrEmpty(Format) ? "dd-MM-yyyy" : Format };
            p.ValueChanged += (s, e) => SetValue(p.Value, true);
            return p;
        }
        protected override void ShowValue(Control editor) { if (m_value is System.DateTime) ((DateTimePicker)editor).Value = (System.DateTime)m_value; }
    }

    public class ItemLink : ItemTextBox
    {
        string m_text;
        public bool ButtonLike { get; set; }
        public bool Editable { get; set; }
        /// <summary>A link's text is the caption shown for its value (a designation); only an editable link's text is its value.</summary>
        public override string Text
        {
            get { return Editable || m_text == null ? base.Text : m_text; }
            set { if (Editable) base.Text = value; else { m_text = value; if (m_editor != null) m_editor.Text = value ?? ""; } }
        }
        protected override Control CreateEditor()
        {
            if (Editable) return base.CreateEditor();
            var b = new Button { Text = Text, TextAlign = ContentAlignment.MiddleLeft, FlatStyle = FlatStyle.Flat };
            b.Click += (s, e) => OnClicked();
            return b;
        }
    }

    public class ItemPageBreak : Item
    {
        public Color TabPageColor { get; set; }
        protected override Control CreateEditor() { return new Label { Text = Text, BackColor = Color.DarkGray, ForeColor = Color.White }; }
    }

    public class ItemCollection : CollectionBase
    {
        readonly DetailView m_owner;
        public ItemCollection(DetailView owner) { m_owner = owner; }
        public Item this[int i] { get { return (Item)List[i]; } }
        public Item this[string name] { get { foreach (Item i in List) if (i.Name == name) return i; return null; } }
        public int Add(Item i) { return List.Add(i); }
        public void Insert(int index, Item i) { List.Insert(index, i); }
        public void Remove(Item i) { List.Remove(i); }
        public bool Contains(Item i) { return List.Contains(i); }
        public int IndexOf(Item i) { return List.IndexOf(i); }
        public Item[] All { get { var a = new Item[Count]; List.CopyTo(a, 0); return a; } }
        protected override void OnInsertComplete(int index, object value) { ((Item)value).Owner = m_owner; m_owner.LayoutItems(); }
        protected override void OnRemoveComplete(int index, object value)
        {
            var it = (Item)value;
            if (it.Row != null) m_owner.Controls.Remove(it.Row);
            it.Owner = null;
            m_owner.LayoutItems();
        }
        protected override void OnClearComplete() { m_owner.Controls.Clear(); m_owner.LayoutItems(); }
    }

    public class DetailView : Panel
    {
        object m_dataSource;
        public DetailView() { Items = new ItemCollection(this); AutoScroll = true; BackColor = Color.White; }
        public ItemCollection Items { get; }
        public int LabelWidth { get; set; } = 80;
        public int PagerHeight { get; set; }
        public RescoPagesLocation PagesLocation { get; set; }
        public RescoPageStyle PagingStyle { get; set; }
        public int ScrollbarWidth { get; set; }
        public int SeparatorWidth { get; set; }
        public TouchScrollDirection TouchScrollDirection { get; set; }
        public bool TouchScrolling { get; set; }
        public bool UseGradient { get; set; }
        public GradientColor GradientBackColor { get; set; }
        /// <summary>An outside scroll bar the caller places next to the view (kept; the panel scrolls itself).</summary>
        public Control VScrollBar { get; set; }
        public Item SelectedItem
        {
            get { foreach (Item i in Items) if (i.Row != null && i.Row.ContainsFocus) return i; return FocusedItem != null && Items.Contains(FocusedItem) ? FocusedItem : null; }
            set { value?.SetFocus(); }
        }

        public event ItemEventHandler ItemChanged;
        public event ItemEventHandler ItemClick;
        public event ItemEventHandler ItemGotFocus;
        internal void RaiseItemChanged(ItemEventArgs a) { ItemChanged?.Invoke(this, a); }
        internal void RaiseItemClick(ItemEventArgs a) { ItemClick?.Invoke(this, a); }
        internal void RaiseItemGotFocus(ItemEventArgs a) { ItemGotFocus?.Invoke(this, a); }
        internal Item FocusedItem;
        internal void RaiseKey(Item item, KeyEventArgs down, KeyPressEventArgs press) { FocusedItem = item; if (down != null) OnKeyDown(down); else OnKeyPress(press); }
        internal void RaiseKeyUp(KeyEventArgs e) { OnKeyUp(e); }

        /// <summary>An object (record, DataRowView, list of them) whose properties the items show by DataMember.</summary>
        public object DataSource
        {
            get { return m_dataSource; }
            set { m_dataSource = value; m_loading = true; try { foreach (Item i in Items) if (!string.IsNullOrEmpty(i.DataMember)) { var p = Prop(i.DataMember); if (p != null) i.Value = p.GetValue(Current); } } finally { m_loading = false; } }
        }
        bool m_loading;   // values read from the source are not written back to it
        object Current { get { var l = m_dataSource as IList; return l != null ? (l.Count > 0 ? l[0] : null) : m_dataSource; } }
        PropertyDescriptor Prop(string name)
        {
            object c = Current;
            if (c == null) return null;
            var typed = m_dataSource as ITypedList;
            return (typed != null ? typed.GetItemProperties(null) : TypeDescriptor.GetProperties(c))[name];
        }
        internal void WriteBack(Item i)
        {
            if (m_loading || m_dataSource == null || string.IsNullOrEmpty(i.DataMember)) return;
            var p = Prop(i.DataMember);
            if (p == null || p.IsReadOnly) return;
            try { p.SetValue(Current, i.Value == null ? null : Convert.ChangeType(i.Value, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType)); }
            catch (InvalidCastException) { } catch (FormatException) { }
        }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); LayoutItems(); }

        /// <summary>Places the items one under the other (built once the view has a window, so the
        /// designer's item settings made after Items.Add are in place).</summary>
        internal void LayoutItems()
        {
            if (!IsHandleCreated) return;
            SuspendLayout();
            int y = AutoScrollPosition.Y, x = 0, lineH = 0;
            foreach (Item i in Items)
            {
                Panel r = i.Build(this);
                if (!Controls.Contains(r)) Controls.Add(r);
                r.Visible = i.Visible;
                if (!i.Visible) continue;
                int w = i.ItemWidth > 0 ? i.ItemWidth : ClientSize.Width;
                if (i.NewLine || x + w > ClientSize.Width) { y += lineH; x = 0; lineH = 0; }
                r.SetBounds(x, y, Math.Min(w, ClientSize.Width - x), r.Height);
                x += w; lineH = Math.Max(lineH, r.Height);
            }
            ResumeLayout();
        }
        protected override void OnResize(EventArgs e) { base.OnResize(e); LayoutItems(); }
    }
}
