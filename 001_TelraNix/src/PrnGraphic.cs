/*
 * Prints through the PrinterGraphic base as an IPrinter, keeping a running vertical position m_Y
 * that PrintLine and PrintImage advance after each item. Open calls Init and sets English and
 * inches, and Close ends the document and calls UnInit. Connect chooses the target, either
 * silently from the stored setup or through a setup dialog. Failures leave a Portuguese message in
 * LastError. The init sequence is only stored in and read from the current user's registry here.
 */
using System;
using Microsoft.Win32;

namespace TelraNix
{
    public class PrnGraphic : PrinterGraphic, IPrinter
    {
        public PrnGraphic() : base()
        {
        }

        public PrinterGraphic.PrintInfo GetCurrentPrinterInfo() {
            PrintInfo pi = new PrintInfo();
            pi.Printer = -1;
            base.GetCurrentSetup(out pi);
            return pi;
        }

        public bool Open()
        {
            Init("XXXX-XXXX-XXXX-XXXX");
            Language = Lang.English;
            MeasureUnitEx = MeasureUnit.Inches;
            LastError = string.Empty;
            return true;
        }

        public bool PrintLine(string txt)
        {
            // A new page is started only once the position reaches the page height, and a
            // StartPage result other than 1 aborts the line.
            if (m_Y >= PageHeight)
            {
                int result = StartPage();
                if (result != 1)
                {
                    LastError = String.Format("Erro ao imprimir a página {0}.", m_Pag);
                    return false;
                }
            }
            DrawText(txt, 0, m_Y);
            // The text is drawn at x = 0, and the next line starts one text height lower.
            m_Y += GetTextHeight(txt);
            return true;
        }

        public bool PrintImage(String path, double x, double w, bool keep_aspect)
        {
            bool result = false;
            double width = 0;
            double height = 0;
            GetPictureSize(path, out width, out height);
            // A width of 0 means the picture's own width. The picture's own height is used in
            // every case, and m_Y moves down by that height only after a successful draw.
            result = DrawPicture(path, x, m_Y, w == 0 ? width : w, height, keep_aspect);
            if (result)
                m_Y += height;
            return result;
        }

        public bool Close()
        {
            // EndDoc runs before UnInit so the document is finished while the library is still
            // initialised.
            EndDoc();
            UnInit();
            return true;
        }

        public bool Connect(IntPtr handle, bool silent, bool showinfo, out int port)
        {
            port = 0;
            LastError = string.Empty;
            bool result = false;
            if (silent)
            {
                PrinterGraphic.PrintInfo pi = GetCurrentPrinterInfo();
                // A stored setup whose Printer is -1 counts as not configured, and no connection
                // is attempted.
                if (pi.Printer == -1)
                    LastError = "A impressora não está configurada.";
                else
                {
                    result = SilentPrintSetup(handle, pi);
                    // Silent mode is on unless the caller asked to show information.
                    SilentMode = !showinfo;
                }
            }
            else
            {
                result = SetupDlg(handle);
                if (!result)
                {
                    LastError = "Impressão cancelada pelo utilizador";
                }
            }
            // The generic message is a fallback, used only when no branch has already set a more
            // specific one.
            if (!result && string.IsNullOrEmpty(LastError))
            {
                LastError = "Não foi possível estabelecer a conexão.";
            }
            return result;
        }

        #region IPrinter Members

        public string LastError
        {
            get;
            set;
        }

        public PrinterType GetPrinterType()
        {
            return PrinterType.Graphic;
        }

        #endregion

        public bool SetInitSequence(bool on)
        {
            // Turning the sequence on stores a fixed escape string; turning it off stores an empty
            // string.
            return SetInitSequence(on ? "\u001BC0\u001Bg" : string.Empty);
        }

        public bool SetInitSequence(string sequence)
        {
            return Util.SetRegistryValue(@"HKEY_CURRENT_USER\Software\VelroRex\PrintCE", "InitSequence", sequence, RegistryValueKind.String);
        }

        public object GetInitSequence()
        {
            // When the value is missing, string.Empty is passed as the default.
            return Util.GetRegestryValue(@"HKEY_CURRENT_USER\Software\VelroRex\PrintCE", "InitSequence", string.Empty);
        }
    }
}
