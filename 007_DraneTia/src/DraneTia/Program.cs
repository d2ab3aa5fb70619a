/*
 * Starts the application under a multithreaded apartment and runs the initial form as the message
 * loop. It also holds static state that other code reads and sets: the current user, the database,
 * the configuration and the server info. When the loop ends, even by an exception, the finally
 * block tears that state down in order: it stops the background thread, saves the configuration,
 * disposes the database, then sets the registry flag.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Resco.Location.Services;
using QUAVADEX.BD;
using QUAVADEX.BD.TBL;
using QUAVADEX.Conn;
using QUAVADEX.Util;
using TI_PDA.Error;

namespace DraneTia
{
    public static class Program
    {
        public static BackOfficeThread BgProc = null;
        [DllImport("coredll.dll")]
        public extern static int SendMessage(int hWnd, uint Msg, int wParam, int lParam);
        internal static TBLUsers.RecordEx CurrUser = null;
        public static BD_Base m_Db = null;
        public static TBLConfig.Configuration Config = null;
        public static ServerInfo SrvInfo;
        public static bool LoginOK = false;
        [MTAThread]
        static void Main(string[] args)
        {
            // Chooses the default location provider before any form opens, so code started by the
            // form already uses it.
            ServiceSettings.Instance.DefaultProvider = eServiceProvider.LocationIntegrator;

            try
            {
                LoginOK = false;
                // The first argument, if given, is parsed as an unsigned 32-bit number and passed
                // as a handle; with no arguments IntPtr.Zero is passed, and a non-numeric argument
                // throws before the form is created.
                Application.Run(new Forms.Form_Inicial(args.Length == 0 ? IntPtr.Zero : (IntPtr)Convert.ToUInt32(args[0])));
            }
            finally
            {
                // The wait cursor stays up while Stop runs; the field is cleared afterwards.
                if (BgProc != null)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    BgProc.Stop();
                    BgProc = null;
                    Cursor.Current = Cursors.Default;
                }
                if (Config != null)
                    Config.SaveAll();
                if (m_Db != null && !m_Db.IsDisposed)
                {
                    m_Db.Dispose();
                    m_Db = null;
                }
                PDARegistry.AppOnOff = "0";
                Config = null;
            }
        }
    }
}
