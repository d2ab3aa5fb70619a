/*
 * Drives the Casio printer as an IPrinter through the statically imported Obbetia.PrinterLibNet
 * calls. Open starts the library and sends setup escape sequences. Text, font changes and bitmaps
 * go straight to the device through PRNTextOut and PRNBMPOut, and Close sends a final sequence
 * before PRNClose. No error text is stored: LastError queries the library for its latest error
 * each time it is read. Members the device does not support return fixed values.
 */
namespace TelraNix
{
	using static Obbetia.PrinterLibNet;

    public class PrnCasio : Api, IPrinter
	{
        public PrnCasio() : base()
        {
        }

        #region IPrinter Members

        public bool PrintLine(string txt) {
            return PRNTextOut(0, txt) == Def.PRN_NORMAL;
        }

		public bool Open()
		{
            int res = PRNOpen();
			if (res == Def.PRN_NORMAL) {
				// Starts at -1, so the width is changed only if the library reports exactly 1.
				int width = -1;
				PRNGetPaperWidth(ref width);
				if ( width == 1) PRNSetPaperWidth(0);
				// These sequences are sent only on a fresh open. If the printer was already open,
				// Open still returns true but sends nothing.
				PRNTextOut(3, ((char)0x1B).ToString() + "V" + ((char)1).ToString());
				PRNTextOut(0, ((char)0x1B).ToString() + "T" + ((char)0).ToString());
				PRNTextOut(0, ((char)0x1B).ToString() + "F" + ((char)2).ToString());
			}
            return (res == Def.PRN_NORMAL || res == Def.PRN_ALREADY_OPEN);
		}

		public bool Close()
		{
            // The result of this write is ignored, so Close reports only what PRNClose returns.
            PRNTextOut(0, ((char)0x1B).ToString() + "E");
			return (PRNClose() == Def.PRN_NORMAL);
		}

        public bool Connect(System.IntPtr handle, bool silent, bool showinfo, out int port)
		{
			port = 0;
			return true;
		}

        public double GetTextWidth(string txt)
        {
            return 0;
        }
        
        public bool FontBold
		{
			get
			{
				// Always false; the setter sends the bold sequence but nothing records it.
				return false;
			}
            set
            {
                PRNTextOut(0, ((char)0x1B).ToString() + "O" + ((value ? (char)2 : (char)0)).ToString());
            }
        }

        public double FontSize {
            get {
                return 0;
            }
            set {
                // The cast truncates, and any size above 4 falls back to 0. For example, 2.7
                // becomes 2, while 5 becomes 0. The resulting character is sent twice after "S".
                short fs = (short)value;
                if (fs > 4) fs = 0;
                char c = System.Convert.ToChar(fs);
                PRNTextOut(0, ((char)0x1B).ToString() + "S" + c.ToString() + c.ToString());
            }
        }

        public bool PrintImage(string path, double x, double w, bool keep_aspect) {
            bool result = false;
            int res = PRNBMPOut(path);
            result = (res == Def.PRN_NORMAL);
            if (!result) {
                // Reading LastError here asks the library for the error left by PRNBMPOut.
                System.Console.WriteLine(LastError);
            }
            return result;
        }

        public string LastError
        {
            get
            {
                return GetError(PRNGetLastError());
            }
            // Assignments are discarded because the value always comes from PRNGetLastError.
            set
            {
            }
        }

        #endregion

        #region IPrinter Members


        public PrinterType GetPrinterType()
        {
            return PrinterType.Casio;
        }

        public bool SetInitSequence(bool on)
        {
            return false;
        }
        public bool SetInitSequence(string sequence) {
            return false;
        }

        public object GetInitSequence()
        {
            return string.Empty;
        }

        #endregion
    }
}
