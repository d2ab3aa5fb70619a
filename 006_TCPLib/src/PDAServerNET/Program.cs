using System;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using AppOneCopy_CS;

using TCPLib;
using WebServices;
using File = System.IO.File;

namespace PDAServerNET
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Blocks on the Windows Forms message loop until the main form closes; the process
            // exits when this returns.
            Application.Run(new FormMain());
        }
    }
}
