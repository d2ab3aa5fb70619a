/*
 * Reports the terminal's OS version, platform name, host name and first IP address through
 * Environment and Dns. It also gets a device identifier by passing a license string to a native
 * library function.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;

namespace TI_PDA.Util
{
    /// <summary>
    /// Dados do terminal (nome, sistema, IP) e o seu identificador, calculado pela PDASec a partir da licença.
    /// </summary>
    public sealed class Device
    {
        /// <summary>
        /// Native entry point GetIUDLic; the caller owns both byte buffers, and the function writes
        /// into output.
        /// </summary>
        [DllImport("PDASec", EntryPoint = "GetIUDLic")]
        private static extern void GetIUD(byte[] output, uint appID, byte[] artlicense);

        public static string OSVersion { get { return Environment.OSVersion.Version.ToString(); } }
        public static string OSName { get { return Environment.OSVersion.Platform.ToString(); } }
        public static string HostName { get { return Dns.GetHostName(); } }

        public static string IP
        {
            get
            {
                IPAddress[] a = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
                // Takes the first entry of AddressList, with no preference for address family, and
                // returns "" when the list is empty.
                return a.Length > 0 ? a[0].ToString() : "";
            }
        }

        public static string GetIUD(string license)
        {
            byte[] output = new byte[13];
            // The buffer is one byte longer than the string and that last byte is never written,
            // so it stays zero after the copy.
            byte[] lic = new byte[license.Length + 1];
            System.Text.Encoding.Default.GetBytes(license, 0, license.Length, lic, 0);
            GetIUD(output, (uint)AppEnum.PreAutovenda, lic);
            // Only the first 12 bytes of the 13-byte output are decoded, using the same
            // Encoding.Default as the license bytes.
            return System.Text.Encoding.Default.GetString(output, 0, 12);
        }
    }
}
