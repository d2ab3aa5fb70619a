/*
 * Reads device and host information on a Windows CE platform: the OS version and platform from
 * Environment, the host name and first IP address through Dns, and a hardware identifier through
 * KernelIoControl in coredll.dll. It also gets an identifier from the native PDASec library, given
 * a licence string and an application number. ID grows its buffer and retries until the kernel
 * call succeeds, then joins two ranges of the returned buffer as hex.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Net;

namespace RALTAREL.Util
{
    public sealed class Device
    {
        private const int ERROR_NOT_SUPPORTED = 50;
        private const int ERROR_INSUFFICIENT_BUFFER = 122;

        /// <summary>
        /// IOCTL_HAL_GET_DEVICEID is assembled as (257 &lt;&lt; 16) | (0 &lt;&lt; 14) | (21
        /// &lt;&lt; 2) | 0, which is 16842752 + 84 = 16842836.
        /// </summary>
        static int METHOD_BUFFERED = 0,
        FILE_ANY_ACCESS = 0, FILE_DEVICE_HAL = 257,
        IOCTL_HAL_GET_DEVICEID = (FILE_DEVICE_HAL << 16) | (FILE_ANY_ACCESS << 14) | (21 << 2) | METHOD_BUFFERED;

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool KernelIoControl(int dwIoControlCode, IntPtr lpInBuf, int nInBufSize, byte[] lpOutBuf,
        int nOutBufSize, ref int lpBytesReturned);

        /// <summary>
        /// Both entry points share the managed name GetIUD; the overload that also takes a licence
        /// array binds to the GetIUDLic export.
        /// </summary>
        [DllImport("PDASec", EntryPoint = "GetIUDLic")]
        public static extern void GetIUD(byte[] output, uint appID, byte[] artlicense);

        [DllImport("PDASec", EntryPoint = "GetIUD")]
        public static extern void GetIUD(byte[] output, uint appID);

        public static string OSVersion
        {
            get { return Environment.OSVersion.Version.ToString(); }
        }
        public static string OSName
        {
            get { return Environment.OSVersion.Platform.ToString(); }
        }
        public static string HostName
        {
            get { return Dns.GetHostName(); }
        }

        public static string IP
        {
            get
            {
                string strHostName = Dns.GetHostName();
                IPHostEntry ipEntry = Dns.GetHostEntry(strHostName);

                // Only the first address the resolver returns is given; with no addresses the
                // index throws IndexOutOfRangeException.
                return ipEntry.AddressList[0].ToString();
            }
        }

        public static string ID()
        {
            byte[] deviceInfoBuffer = new byte[20];
            int receivedByteCount;
            bool done = false, result;
            int bufferSize = deviceInfoBuffer.Length;

            // The first four bytes of the buffer carry its size to the kernel call. On
            // ERROR_INSUFFICIENT_BUFFER the same four bytes are read back as the required size,
            // the buffer is reallocated to that size and the loop retries.
            BitConverter.GetBytes(bufferSize).CopyTo(deviceInfoBuffer, 0);

            receivedByteCount = 0;

            while (!done)
            {
                result = KernelIoControl(IOCTL_HAL_GET_DEVICEID, IntPtr.Zero, 0, deviceInfoBuffer, bufferSize, ref receivedByteCount);
                if (result)
                {
                    done = true;
                }
                else
                {
                    int errorCode = Marshal.GetLastWin32Error();
                    switch (errorCode)
                    {
                        case ERROR_INSUFFICIENT_BUFFER:
                            bufferSize = BitConverter.ToInt32(deviceInfoBuffer, 0);
                            deviceInfoBuffer = new byte[bufferSize];
                            BitConverter.GetBytes(bufferSize).CopyTo(deviceInfoBuffer, 0);
                            break;
                        case ERROR_NOT_SUPPORTED:
                            throw new NotSupportedException("IOCTL_HAL_GET_DEVICEID is not supported on this device", new Win32Exception(errorCode));
                        default:
                            throw new Win32Exception(errorCode, "Unexpected error");
                    }
                }
            }

            // After success, the header at offsets 4, 8, 12 and 16 gives the offset and length of
            // two ranges. These are appended in turn as two uppercase hex digits per byte, so
            // bytes 0x0A and 0xFF become "0AFF".
            int devicePresetIdOffset = BitConverter.ToInt32(deviceInfoBuffer, 4);
            int devicePresetIdSize = BitConverter.ToInt32(deviceInfoBuffer, 8);
            int deviceIdOffset = BitConverter.ToInt32(deviceInfoBuffer, 12);
            int deviceIdSize = BitConverter.ToInt32(deviceInfoBuffer, 16);

            StringBuilder sb = new StringBuilder();
            for (int i = devicePresetIdOffset; i < devicePresetIdOffset + devicePresetIdSize; i++)
            {
                sb.Append(String.Format("{0:X2}", deviceInfoBuffer[i]));
            }
            for (int i = deviceIdOffset; i < deviceIdOffset + deviceIdSize; i++)
            {
                sb.Append(String.Format("{0:X2}", deviceInfoBuffer[i]));
            }

            return sb.ToString();

        }

        public static string GetIUD(string license, AppEnum app)
        {
            string b = string.Empty;
            byte[] byte1 = new byte[13];

            // The licence is encoded with the system default code page into a buffer one byte
            // longer than the string and ended with a zero byte; license must not be null.
            byte[] lic = new byte[license.Length + 1];

            System.Text.Encoding.Default.GetBytes(license, 0, license.Length, lic, 0);

            lic[license.Length] = 0;

            GetIUD(byte1, (uint)app, lic);

            // Only the first 12 of the 13 output bytes become the returned string.
            b = System.Text.Encoding.Default.GetString(byte1, 0, 12);
            return b;
        }
    }
}
