/*
 * Drives a text-only printer through the PrinterAscii base. Open initializes the library and
 * clears LastError. Connect takes either the port GetLastPort reports or one chosen through
 * SetupPort, then sends an init sequence kept in the registry. PrintLine sends code page 437
 * bytes, and Close disconnects and uninitializes.
 */
using System;
using System.Text;

namespace TelraNix
{
	public class PrnAscii: PrinterAscii, IPrinter
	{
		public PrnAscii()
		{
		}
		#region IPrinter Members
		public bool Open()
		{
			base.Init("<PRINTCE_LICENSE_KEY>");
			base.Language = (int)Util.Languages.Portuguese;
			this.LastError = string.Empty;
			return true;
		}

		public bool PrintLine(string txt)
		{
			// Code page 437 is single-byte, so each character becomes one byte; no line terminator
			// is added.
			Encoding encoding = Encoding.GetEncoding(437);
			byte[] bytes = encoding.GetBytes(txt);
			return base.SendBytes(bytes, bytes.Length);
		}

		public double GetTextWidth(string txt)
		{
			return 0;
		}

		public double FontSize
		{
			get; set;
		}

		public bool FontBold
		{
			get; set;
		}

		public bool PrintImage(string path, double x, double w, bool keep_aspect)
		{
			return true;
		}

		public bool Close()
		{
			base.Disconnect();
			base.UnInit();
			return true;
		}

		public bool Connect(IntPtr handle, bool silent, bool showinfo, out Int32 port)
		{
			bool flag = false;
			port = (Int32)Util.PORT.NONE;
			
			// LastError is not cleared here, so a message left by an earlier call survives unless
			// Open ran first.
			if (silent)
			{
				port = base.GetLastPort();
				if (port == (Int32)Util.PORT.NONE)
				{
					this.LastError = "A impressora não está configurada.";
				}
				else
				{
					string port_par = base.GetPortParameter((Util.PORT)port) as string;
					flag = showinfo ? base.Connect((Util.PORT)port, port_par) : base.ConnectSilent((Util.PORT)port, port_par);
				}
			}
			else
			{
				port = base.SetupPort(handle);
				if (port == (Int32)Util.PORT.NONE)
				{
					this.LastError = "Impressão cancelada pelo utilizador";
				}
				else
				{
					// Only the FILE port gets a parameter: the output file name out.prn.
					flag = base.Connect((Util.PORT)port, port == (Int32)Util.PORT.FILE ? "out.prn" : null);
				}
			}

			// The generic message is set only when no branch above set one; in every other case
			// the stored init sequence, if non-empty, is sent through PrintLine.
			if (!flag && string.IsNullOrEmpty(this.LastError))
			{
				this.LastError = "Não foi possível estabelecer a conexão." ;
			}
			else
			{
				string initSequence = (string)this.GetInitSequence();
				
				if (!string.IsNullOrEmpty(initSequence))
				{
					this.PrintLine(initSequence);
				}
			}
			
			return flag;
		}

		public string LastError
		{
			get; set;
		}

		public PrinterType GetPrinterType()
		{
			return PrinterType.ASCII;
		}
		#endregion

		public bool SetInitSequence(bool on)
		{
			// Passing false stores an empty string, which Connect treats as nothing to send.
			string seq = on ? "\x1B\x43\x30\x1B\x67": string.Empty;
			return this.SetInitSequence(seq);
		}

		public bool SetInitSequence(string sequence)
		{
			return Util.SetRegistryValue("HKEY_CURRENT_USER\\Software\\VelroRex\\PrintCE", Util.K_InitSequence, sequence, Microsoft.Win32.RegistryValueKind.String);
		}

		public object GetInitSequence()
		{
			return Util.GetRegestryValue("HKEY_CURRENT_USER\\Software\\VelroRex\\PrintCE", Util.K_InitSequence, string.Empty);
		}
	}
}
