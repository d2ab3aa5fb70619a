/*
 * Holds shared helpers and constants for the printer classes: enums for language, print state and
 * port numbers, and registry names under HKCU\Software\VelroRex\PrintCE. It also has a whole-file
 * reader, plus registry get/set wrappers that turn failures into false or the default value.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace TelraNix
{
	public class Util
	{
		public enum Languages
		{
			English = 0,
			Russian = 1,
			French = 2,
			Portuguese = 3,
			Italian = 4,
			Dutch = 5
		}

		public enum PrintState
		{
			NoTask = 0,
			Connected = 1,
			PrintingDoc = 2,
			ConnClosed = 3,
			ConnLost = 4,
			ConnClosing = 5,
			ConnCancelByUser = 6
		}

		public enum PORT
		{
			/// <summary>
			/// The values do not follow name order: FILE is 9 and NET 10, then COM9 to COM12 are 11
			/// to 14, so COMn equals n only up to COM8.
			/// </summary>
			NONE = -1,
			IR = 0,
			COM1 = 1,
			COM2 = 2,
			COM3 = 3,
			COM4 = 4,
			COM5 = 5,
			COM6 = 6,
			COM7 = 7,
			COM8 = 8,
			FILE = 9,
			NET = 10,
			COM9 = 11,
			COM10 = 12,
			COM11 = 13,
			COM12 = 14,
			BTBROAD = 15,
			BTMSOFT = 16,
			LPT1 = 17,
			USB = 18
		}

		/// <summary>
		/// KEYNAME is the full path taken by Registry.GetValue and SetValue; SUBKEYNAME is
		/// relative, for use under Registry.CurrentUser.
		/// </summary>
		public const string KEYNAME = "HKEY_CURRENT_USER\\Software\\VelroRex\\PrintCE";
		public const string SUBKEYNAME = "Software\\VelroRex\\PrintCE";

		//SERIAL KEYS VALUES
		public const string K_SERIALBUFFER = "SerialBuffer";
		public const string K_SERIALBYTESIZE = "SerialByteSize";
		public const string K_SERIALHANDSHAKE = "SerialHandshake";
		public const string K_SERIALPARIRY = "SerialParity";
		public const string K_SERIALSPEED = "SerialSpeed";
		public const string K_SERIALSTOPBITS = "SerialStopBits";
		public const string K_InitSequence = "InitSequence";
		public const string PRN_PORT_SUBKEYNAME_NetWorkPrinters = "NetPrinters";
		public const string PRN_PORT_SUBKEYNAME_BluetoothBroadcom = "Bluetooth(Broadcom)";
		public const string PRN_PORT_SUBKEYNAME_BluetoothMicrosoft = "Bluetooth(Microsoft)";
		
		public static byte[] ReadFile(string filePath)
		{
			byte[] buffer = null;

			// The stream is opened outside the try, so a missing file throws before there is any
			// stream to close.
			FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);

			try
			{
				int bytesRead;
				int index = 0;
				int count = (int)stream.Length;
				buffer = new byte[count];

				// Read may return fewer bytes than asked, so the loop advances index until Read
				// returns 0; an empty file gives a zero-length array.
				while ((bytesRead = stream.Read(buffer, index, count - index)) > 0)
				{
					index += bytesRead;
				}
			}
			finally
			{
				stream.Close();
			}

			return buffer;
		}

		public static bool SetRegistryValue(string keyname, string valuename, object value, RegistryValueKind valuekind)
		{
			bool flag = false;
			try
			{
				// Every exception is swallowed below, so false is the only sign that the write
				// failed.
				Microsoft.Win32.Registry.SetValue(keyname, valuename, value, valuekind);
				flag = true;
			}
			catch (ArgumentNullException)
			{
			}
			catch (ArgumentException)
			{
			}
			catch (System.UnauthorizedAccessException)
			{
			}
			catch (System.Security.SecurityException)
			{
			}
			catch (Exception)
			{
			}

			return flag;
		}
		
		public static object GetRegestryValue(string keyname, string valuename, object defaultvalue)
		{
			try
			{
				// Registry.GetValue returns null when the key is missing, and defaultvalue when
				// only the value is; both end as defaultvalue, e.g. string.Empty for an unset
				// InitSequence.
				object o = Microsoft.Win32.Registry.GetValue(keyname, valuename, defaultvalue);
				return o != null ? o : defaultvalue;
			}
			catch (ArgumentException)
			{
			}
			catch (System.Security.SecurityException)
			{
			}
			catch (System.IO.IOException)
			{
			}
			catch (Exception)
			{
			}

			return defaultvalue;
		}
	}
}
