/*
 * Loads registry settings and message box labels, then runs the main form.
 */
using System;
using QUAVADEX.Forms;
using RALTAREL.Util;

namespace QUAVADEX
{
    static class Program
    {
        public const long BELSAVIA_VERSION_WORKING = 7500000;

        [MTAThread]
        static void Main(string[] args)
        {
            PDARegistry.InitRegistryConfig();
            RALTAREL.Msg.MsgBox.SetDefaultButtonLabelsPT();
            // A first argument is parsed as unsigned 32-bit into a handle; none gives zero.
            System.Windows.Forms.Application.Run(new Form_Main(args.Length == 0 ? default(IntPtr) : (IntPtr)System.Convert.ToUInt32(args[0])));
        }
    }
}
