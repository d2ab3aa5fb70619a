using System;
using System.Windows.Forms;
using MelnoVex.Forms;

namespace MelnoVex
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            Application.Run(new Form_Inicial());
        }
    }
}
