/*
 * Exposes the native `UCCToHumanRead` function of PDASec.dll to managed code through P/Invoke.
 */
using System;
using System.Runtime.InteropServices;

namespace TI_PDA.Util
{
    public class Barcode
    {

        [System.Runtime.InteropServices.DllImport("PDASec.dll", EntryPoint = "UCCToHumanRead")]
        public static extern int UCCToHumanRead(char[] s, char[] Buffer, ref int BufferSz);
    }
}
