// Stand-in for Resco's on-screen keyboards (Resco.Controls.Keyboard.CustomKeyboard and
// Resco.Controls.KeyboardPro.KeyboardPro): keys drawn as buttons that send their text to the focused control.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.Keyboard
{
    public enum Alignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum SkinType { None, ThreeStateSkin }

    /// <summary>Sends typed text to the control that has the focus in the active form.</summary>
    internal static class KeySender
    {
        public static Control Focused(Form hint = null)
        {
            Form f = hint ?? Form.ActiveForm;
            Control c = f;
            while (c != null)
            {
                Control next = (c as ContainerControl)?.ActiveControl;
                if (next == null) foreach (Control k in c.Controls) if (k.ContainsFocus) { next = k; break; }
                if (next == null) break;
                c = next;
            }
            return c == f ? null : c;
        }
        public static void Send(string text, Form hint = null)
        {
            Control c = Focused(hint);
            var tb = c as TextBoxBase;
            if (tb != null && !tb.ReadOnly) { tb.SelectedText = text; return; }
            if (c != null && c.IsHandleCreated) SendKeys.SendWait(text.Replace("{", "{{}").Replace("+", "{+}").Replace("^", "{^}").Replace("%", "{%}").Replace("~", "{~}"));
        }
        public static void Backspace(Form hint = null)
        {
            Control c = Focused(hint);
            var tb = c as TextBoxBase;
            if (tb == null) { if (c != null && c.IsHandleCreated) SendKeys.SendWait("{BACKSPACE}"); return; }
            if (tb.SelectionLength == 0 && tb.SelectionStart > 0) tb.Select(tb.SelectionStart - 1, 1);
            tb.SelectedText = "";
        }
    }

    public class KeyDescriptor
    {
        public enum KeyDataSource { KDSKeyCharacter }
        public string Name { get; set; }
        public string Text { get; set; }
        public string KeyText { get; set; }
        public Rectangle Bounds { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; } = Color.Black;
        public Alignment TextAlignment { get; set; }
        public KeyDataSource KeyValueSource { get; set; }
    }

    public class Layout
    {
        public string Name { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public Image Skin { get; set; }
        public Image SkinSelected { get; set; }
        public bool EnableTextOnSkin { get; set; }
        public SkinType UseSkin { get; set; }
        public ArrayList KeyDescriptors { get; } = new ArrayList();
    }

    public class KeyPressedEventArgs : EventArgs
    {
        public KeyPressedEventArgs(KeyDescriptor key) { Key = key; }
        public KeyDescriptor Key { get; }
        public bool Handled { get; set; }
    }
    public delegate void KeyPressedEventHandler(object sender, KeyPressedEventArgs e);

    /// <summary>Shows the keys of the active layout; a tap raises KeyboardKeyUp and, unless handled, types KeyText.</summary>
    public class CustomKeyboard : Control
    {
        int m_active;
        public CustomKeyboard()
        {
            SetStyle(ControlStyles.Selectable, false);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }
        public ArrayList KeyboardLayouts { get; } = new ArrayList();
        public bool AutoCorrectForVgaDevice { get; set; }
        public AutoValidate AutoValidate { get; set; }
        public int ActiveLayoutIndex { get { return m_active; } set { m_active = value; Invalidate(); } }
        public event KeyPressedEventHandler KeyboardKeyUp;
        Layout Active { get { return m_active >= 0 && m_active < KeyboardLayouts.Count ? (Layout)KeyboardLayouts[m_active] : null; } }

        static Form s_lastForm;
        /// <summary>Deletes before the caret of the focused control in the form last typed into.</summary>
        public static void SendBackspace() { KeySender.Backspace(s_lastForm); }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            Layout l = Active;
            if (l == null) return;
            if (l.Skin != null) e.Graphics.DrawImage(l.Skin, 0, 0, Width, Height);
            foreach (KeyDescriptor k in l.KeyDescriptors)
            {
                e.Graphics.DrawRectangle(Pens.Gray, k.Bounds);
                TextRenderer.DrawText(e.Graphics, k.Text, k.Font ?? Font, k.Bounds, l.Skin != null ? k.ForeColor : Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Layout l = Active;
            if (l == null) return;
            foreach (KeyDescriptor k in l.KeyDescriptors)
                if (k.Bounds.Contains(e.Location))
                {
                    s_lastForm = FindForm();
                    var a = new KeyPressedEventArgs(k);
                    KeyboardKeyUp?.Invoke(this, a);
                    if (!a.Handled && !string.IsNullOrEmpty(k.KeyText) && k.Name != "KDbackspace") KeySender.Send(k.KeyText, FindForm());
                    return;
                }
        }
    }
}

namespace Resco.Controls.KeyboardPro
{
    using Resco.Controls.Keyboard;

    public enum PanelPlacementType { Bottom, Fit }
    public enum PreviewModeType { None, DelayedOnTop }

    /// <summary>A keyboard panel docked at the bottom of its form; text and number layouts of plain keys.</summary>
    public class KeyboardPro : Component
    {
        const string TextKeys = "1234567890qwertyuiopasdfghjklçzxcvbnm,.-";
        const string NumKeys = "789456123,0-";
        readonly Form m_form;
        readonly Panel m_panel = new Panel { Dock = DockStyle.Bottom, Height = 100, Visible = false, BackColor = Color.LightGray };
        string m_layout;

        public KeyboardPro(Form parent) : this(parent, null) { }
        public KeyboardPro(Form parent, IContainer container)
        {
            m_form = parent;
            container?.Add(this);
            parent?.Controls.Add(m_panel);
            SetTextLayout();
        }
        public string Language { get; set; }
        public string Skin { get; set; }
        public string TapNotification { get; set; }
        public PanelPlacementType PanelPlacement { get; set; }
        public PreviewModeType PreviewMode { get; set; }
        public bool DisableFxEdit { get; set; }
        public int VibrateLED { get; set; }
        public int Top { get { return m_panel.Top; } set { } }
        public int Bottom { get { return m_panel.Bottom; } set { } }
        public Rectangle Bounds { get { return m_panel.Bounds; } }
        public Rectangle VisibleDesktop { get { return m_form == null ? Rectangle.Empty : new Rectangle(0, 0, m_form.ClientSize.Width, m_form.ClientSize.Height - (m_panel.Visible ? m_panel.Height : 0)); } }
        public bool Visible { get { return m_panel.Visible; } set { m_panel.Visible = value; if (value) m_panel.BringToFront(); } }
        public string Layout { get { return m_layout; } set { m_layout = value; Build(value != null && value.IndexOf("Num", StringComparison.OrdinalIgnoreCase) >= 0 ? NumKeys : TextKeys); } }

        public void SetTextLayout() { Layout = "Layout_Text"; }
        public void SetNumLayout() { Layout = "Layout_Num"; }
        public void ShowSipButton(bool show) { }
        public void Show(bool show) { Visible = show; }

        void Build(string keys)
        {
            m_panel.Controls.Clear();
            int cols = keys.Length > 12 ? 10 : 3, w = 24, h = 22;
            var all = keys + "\b\r ";
            for (int i = 0; i < all.Length; i++)
            {
                char ch = all[i];
                var b = new KeyButton { Text = ch == '\b' ? "<-" : ch == '\r' ? "Enter" : ch == ' ' ? "Espaço" : ch.ToString(), Tag = ch };
                b.SetBounds((i % cols) * w, (i / cols) * h, ch == ' ' || ch == '\r' ? w * 2 : w, h);
                b.Click += (s, e) => Press((char)((Control)s).Tag, m_form);
                m_panel.Controls.Add(b);
            }
            m_panel.Height = ((all.Length + cols - 1) / cols) * h;
        }

        static void Press(char ch, Form form)
        {
            if (ch == '\b') KeySender.Backspace(form);
            else if (ch == '\r') SendKeys.SendWait("{ENTER}");
            else KeySender.Send(ch.ToString(), form);
        }

        /// <summary>A key that never takes the focus from the control being typed into.</summary>
        class KeyButton : Button
        {
            public KeyButton() { SetStyle(ControlStyles.Selectable, false); FlatStyle = FlatStyle.Flat; }
        }
    }
}
