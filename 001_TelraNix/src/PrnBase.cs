/*
 * Keeps one printer model's print settings in the current user's registry as integer values.
 * GetRegInfo fills a PrintInfo from the model's subkey, and SetRegInfo writes the same fields
 * back. SetRegInfo also records the model as LastPrinter in the parent key, so each stored field
 * round-trips between the two methods.
 */
using System; 

namespace TelraNix
{
	/// <summary>
	/// Reads and writes one printer model's settings under its own subkey of
	/// HKCU\Software\VelroRex\PrintCE. Subclasses supply the subkey name and the value names for the
	/// custom paper size.
	/// </summary>
	public class PrnBase
	{
		/// <summary>
		/// GetRegInfo copies this into PrintInfo.Printer instead of reading a printer value from
		/// the subkey.
		/// </summary>
		private PrinterGraphic.Printer m_Prn = PrinterGraphic.Printer.NONE;
		private string m_PRN_SUBKEYNAME;		
		private string m_K_CustomSizeY;
		private string m_K_CustomSizeX;
		
		public PrnBase(PrinterGraphic.Printer prn, string prn_subkeyname, string papersizeCustomX, string papersizeCustomY)
		{
			this.m_Prn = prn;
			this.m_PRN_SUBKEYNAME = prn_subkeyname;
			this.m_K_CustomSizeX = papersizeCustomX;
			this.m_K_CustomSizeY = papersizeCustomY;
		}

		public virtual PrinterGraphic.PrintInfo GetRegInfo()
		{
			PrinterGraphic.PrintInfo info = new PrinterGraphic.PrintInfo();
			
			Microsoft.Win32.RegistryKey regKey1 = null;

			try
			{
				// CreateSubKey opens the subkey or creates it, so on first use every value below
				// falls back to 0.
				regKey1 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\VelroRex\\PrintCE\\"+ this.m_PRN_SUBKEYNAME);

				// Each value is unboxed as Int32, so it must be stored as a DWORD, which the ints
				// written by SetRegInfo are.
				info.Color_Mode = (Int32)regKey1.GetValue("ColorMode", 0);
				// Only a stored 1 means true; 0, 2 or any other number reads as false.
				info.Draft_Mode = (Int32)regKey1.GetValue("DraftMode", 0) == 1 ? true : false;   
				info.Margin_Bottom = (Int32)regKey1.GetValue("MarginBottom", 0);
				info.Margin_Left = (Int32)regKey1.GetValue("MarginLeft", 0);
				info.Margin_Right = (Int32)regKey1.GetValue("MarginRight", 0);
				info.Margin_Top = (Int32)regKey1.GetValue("MarginTop", 0);
				// The page range is not stored; -1 is set on every read.
				info.Page_End = -1;
				info.Page_Start = -1;
				info.Paper = (Int32)regKey1.GetValue("PaperSize", 0);
				info.Paper_Height = (Int32)regKey1.GetValue(this.m_K_CustomSizeY, 0);
				info.Paper_Width = (Int32)regKey1.GetValue(this.m_K_CustomSizeX, 0);
				info.Port = (Int32)regKey1.GetValue("Port", 0);
				info.Portrait = (Int32)regKey1.GetValue("Portrait", 0) == 1 ? true : false;
				info.Printer = (Int32)this.m_Prn;
			}
			finally
			{
				if (regKey1 != null)
				{
					regKey1.Close();
				}
			}

			return info;
		}

		public virtual bool SetRegInfo(PrinterGraphic.PrintInfo info)
		{
			bool flag = false;
			Microsoft.Win32.RegistryKey regKey1 = null;
			Microsoft.Win32.RegistryKey regKey2 = null;
			try
			{
				regKey2 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\VelroRex\\PrintCE");
				regKey1 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\VelroRex\\PrintCE\\"+ this.m_PRN_SUBKEYNAME);
				
				regKey1.SetValue("ColorMode", info.Color_Mode);
				regKey1.SetValue("DraftMode", info.Draft_Mode ? 1 : 0);   
				regKey1.SetValue("MarginBottom", info.Margin_Bottom);
				regKey1.SetValue("MarginLeft", info.Margin_Left);
				regKey1.SetValue("MarginRight", info.Margin_Right);
				regKey1.SetValue("MarginTop", info.Margin_Top);
				regKey1.SetValue("PaperSize", info.Paper);
				regKey1.SetValue(this.m_K_CustomSizeY, info.Paper_Height);
				regKey1.SetValue(this.m_K_CustomSizeX, info.Paper_Width);
				regKey1.SetValue("Port", info.Port);
				regKey1.SetValue("Portrait", info.Portrait ? 1 : 0);
				// LastPrinter sits in the parent key shared by all models, so it names the model
				// saved most recently.
				regKey2.SetValue("LastPrinter", info.Printer);
				
				// There is no catch, so a failed write throws out of the method after finally
				// closes the keys; the method returns true or throws.
				flag = true;
			}
			finally
			{
				if (regKey1 != null)
				{
					regKey1.Close();
				}
				
				if (regKey2 != null)
				{
					regKey2.Close();
				}
			}
			
			return flag;
		}
	}
}
