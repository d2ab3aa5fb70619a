/*
 * Entry point: creates an AdvancedList, a progress bar and an SqlCeConnection, then runs
 * Form_Inicial as the main form until it closes.
 */
using System;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using TI_PDA.SolmeRa.ProgressBar;
using System.Data.SqlServerCe;
using TaltaNor.Forms;
using System.Media;

namespace TaltaNor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main(string[] args)
        {
            AdvancedList listcld = new Resco.Controls.AdvancedList.AdvancedList();
            SolmeRaProgressBar te = new SolmeRaProgressBar(0, 0);
            SqlCeConnection sqlconn = new SqlCeConnection();
            
            // The first argument, if present, is parsed as an unsigned 32-bit decimal and widened
            // to a handle, so "1234" gives 1234. A non-numeric argument throws FormatException.
            Application.Run(new Form_Inicial(args.Length == 0 ? IntPtr.Zero : (IntPtr)(long)Convert.ToUInt32(args[0])));
        }
    }
}
