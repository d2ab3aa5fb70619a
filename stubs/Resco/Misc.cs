// Stand-ins for the smaller Resco mobile controls: MessageBoxEx button labels, ProgressBar,
// RichTextBox, the skinned VScrollBar and its parts, the TouchComboBox (AdvancedComboBox).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.MessageBox
{
    public static class MessageBoxEx
    {
        /// <summary>Labels of the message box buttons, by result.</summary>
        public static readonly Dictionary<DialogResult, string> DefaultButtonLabels = new Dictionary<DialogResult, string>();
    }
}

namespace Resco.Controls.ProgressBar
{
    public enum FillDirection { Horizontal, Vertical }
    public enum ProgressBarBarStyle { Left }
    public enum ProgressBarBorderStyle { None, FixedSingle }

    public class GradientColor
    {
        public Color StartColor, EndColor;
        /// <summary>
        /// The two middle colors, their positions and the fill direction are dropped; only the
        /// start and end colors are kept.
        /// </summary>
        public GradientColor(Color start, Color m1, Color m2, Color end, int middle1, int middle2, FillDirection fd) { StartColor = start; EndColor = end; }
    }

    public class ProgressBar : Control
    {
        int m_value, m_max = 100;
        public ProgressBar() { SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true); }
        public int Minimum { get; set; }
        public int Maximum { get { return m_max; } set { m_max = value; Invalidate(); } }
        public int Value { get { return m_value; } set { m_value = Math.Max(Minimum, Math.Min(m_max, value)); Invalidate(); } }
        public int Step { get; set; } = 10;
        public bool ShowText { get; set; }
        public Color BackgroundColor { get; set; } = SystemColors.Window;
        public Color BarColor { get; set; } = Color.Green;
        public Color BorderColor { get; set; } = Color.Black;
        public GradientColor BackgroundGradientColor { get; set; }
        public GradientColor BarGradientColor { get; set; }
        public ProgressBarBarStyle BarStyle { get; set; }
        public ProgressBarBorderStyle BorderStyle { get; set; }
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackgroundColor);
            int range = Math.Max(1, m_max - Minimum);
            int w = (int)((long)(m_value - Minimum) * ClientSize.Width / range);
            // The bar is filled with one solid color (the gradient's end color when a gradient is
            // set), so no gradient is drawn; BarStyle and BackgroundGradientColor are not used.
            using (var b = new SolidBrush(BarGradientColor != null ? BarGradientColor.EndColor : BarColor)) g.FillRectangle(b, 0, 0, w, ClientSize.Height);
            if (BorderStyle == ProgressBarBorderStyle.FixedSingle) using (var p = new Pen(BorderColor)) g.DrawRectangle(p, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            if (ShowText) TextRenderer.DrawText(g, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
    }
}

namespace Resco.Controls.RichTextBox
{
    /// <summary>A multi-line text box for plain text.</summary>
    public class RichTextBox : TextBox
    {
        public RichTextBox() { Multiline = true; }
    }
}

namespace Resco.Controls.ScrollBar
{
    public enum ScrollBarArrowButtonsLayout { None, First, Last }
    public enum ScrollBarTrackClickBehavior { Page, Jump }
    public enum ScrollBarBorderStyle { None }
    public enum FillDirection { Horizontal, Vertical }

    public class GradientColor
    {
        public Color StartColor, EndColor;
        public GradientColor(Color start, Color end, FillDirection fd) { StartColor = start; EndColor = end; }
        /// <summary>
        /// The middle colors, their positions and the fill direction are dropped; only the start
        /// and end colors are kept.
        /// </summary>
        public GradientColor(Color start, Color m1, Color m2, Color end, int middle1, int middle2, FillDirection fd) : this(start, end, fd) { }
    }

    public struct MarginPadding
    {
        public int Left, Top, Right, Bottom;
        public MarginPadding(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
    }

    public class ScrollBarPart
    {
        public Image Image { get; set; }
        public Color ImageTransparentColor { get; set; }
        public ScrollBarBorderStyle BorderStyle { get; set; }
        public GradientColor GradientColor { get; set; }
    }
    public class ScrollBarButton : ScrollBarPart
    {
        public Image ArrowImage { get; set; }
        public Color ArrowImageTransparentColor { get; set; }
    }
    public class ScrollBarTrack : ScrollBarPart { }
    public class ScrollBarThumb : ScrollBarPart
    {
        public enum ScrollBarThumbGripStyle { None }
        public ScrollBarThumbGripStyle GripStyle { get; set; }
    }

    /// <summary>A vertical scroll bar; the skin parts are kept but it draws as the plain one.</summary>
    public class VScrollBar : System.Windows.Forms.VScrollBar
    {
        public ScrollBarArrowButtonsLayout ArrowButtonsLayout { get; set; }
        public ScrollBarTrackClickBehavior TrackClickBehavior { get; set; }
        public ScrollBarButton UpButton { get; set; }
        public ScrollBarButton DownButton { get; set; }
        public ScrollBarButton UpButtonHighlight { get; set; }
        public ScrollBarButton DownButtonHighlight { get; set; }
        public int UpButtonHeight { get; set; }
        public int DownButtonHeight { get; set; }
        public ScrollBarTrack HighTrack { get; set; }
        public ScrollBarTrack LowTrack { get; set; }
        public ScrollBarThumb Thumb { get; set; }
        public ScrollBarThumb ThumbHighlight { get; set; }
        public MarginPadding ThumbMargins { get; set; }
        public int MaximumThumbHeight { get; set; }
        public int MinimumThumbHeight { get; set; }
        public int ExtensionWidth { get; set; }
    }
}

namespace Resco.Controls.AdvancedComboBox
{
    /// <summary>A drop-down list (items, data source with display/value members, selection).</summary>
    public class TouchComboBox : ComboBox
    {
        public TouchComboBox() { DropDownStyle = ComboBoxStyle.DropDownList; }
        /// <summary>
        /// BorderCornerSize is only stored; the list draws as the standard Windows Forms combo box.
        /// </summary>
        public int BorderCornerSize { get; set; }
    }
}
