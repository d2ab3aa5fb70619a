/*
 * P/Invoke declarations into the Windows CE core library coredll.dll. They load a DLL, look up and
 * free its exports, and replace a window procedure through GetWindowLong and SetWindowLong, then
 * pass messages on to the old one with CallWindowProc.
 */
using System;
using System.Runtime.InteropServices;

namespace TI_PDA.Util
{
    public class Native
    {
        /// <summary>
        /// Devolve ponteiro da DLL na memória
        /// </summary>
        /// <param name="dllToLoad">nome da DLL</param>
        /// <returns>devolve o handle</returns>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        /// <summary>
        /// SetLastError is true only on the three library calls, so Marshal.GetLastWin32Error is
        /// meaningful after they fail.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("coredll.dll")]
        public static extern IntPtr GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("coredll.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, IntPtr newWndProc);

        /// <summary>
        /// This forwards a message to the previous window procedure that SetWindowLong replaced.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern IntPtr CallWindowProc(
            IntPtr lpPrevWndFunc, IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
    }
}
