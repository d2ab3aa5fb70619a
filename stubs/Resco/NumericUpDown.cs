// Stand-in for Resco.Controls.NumericUpDown (Resco mobile controls): a numeric up/down box.
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.NumericUpDown
{
    public enum UpDownAlignment { None, Left, Right, Center, Stacked, BottomRight, FromThere }
    public enum RescoBorderStyle { None, FixedSingle, Flat, Solid }

    public class UpDownButton
    {
        public RescoBorderStyle BorderStyle { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class NumericUpDown : System.Windows.Forms.NumericUpDown
    {
        /// <summary>
        /// These settings are only stored; the standard up/down box draws its own buttons and never
        /// shows NoneText.
        /// </summary>
        public string NoneText { get; set; }
        public int UpDownWidth { get; set; }
        public UpDownAlignment UpDownAlign { get; set; }
        public UpDownButton MinusButton { get; } = new UpDownButton();
        public UpDownButton PlusButton { get; } = new UpDownButton();
    }
}
