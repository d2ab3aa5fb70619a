// Stand-in for Microsoft.WindowsCE.Forms: the screen orientation setting and the message window
// calls the code makes. There is no device screen to rotate and no native window to message here:
// the orientation is only kept, and SendMessage answers 0.
using System;

namespace Microsoft.WindowsCE.Forms
{
    public enum ScreenOrientation
    {
        Angle0 = 0,
        Angle90 = 90
    }

    public static class SystemSettings
    {
        public static ScreenOrientation ScreenOrientation { get; set; }
    }

    public struct Message
    {
        public IntPtr HWnd, WParam, LParam, Result;
        public int Msg;

        public static Message Create(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam)
        {
            Message m = new Message();
            m.HWnd = hWnd;
            m.Msg = msg;
            m.WParam = wparam;
            m.LParam = lparam;
            return m;
        }
    }

    public class MessageWindow
    {
        public static void SendMessage(ref Message m)
        {
            m.Result = IntPtr.Zero;
        }
    }
}
