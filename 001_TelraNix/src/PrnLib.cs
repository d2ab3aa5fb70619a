using Microsoft.Win32;
using System;

namespace TelraNix
{
    /// <summary>
    /// Common contract for all printer kinds, so a caller can print text and images without knowing
    /// the model.
    /// </summary>
    public interface IPrinter
    {
        bool PrintLine(string txt);
        bool PrintImage(string path, double x, double w, bool keep_aspect);
        /// <summary>
        /// Opens the printer library.
        /// </summary>
        bool Open();
        /// <summary>
        /// Closes the printer library.
        /// </summary>
        bool Close();
        /// <summary>
        /// Configures the connection settings (silently or with dialog).
        /// </summary>
        bool Connect(IntPtr handle, bool silent, bool showinfo, out int port);
        /// <summary>
        /// Gets the width of a given text.
        /// </summary>
        double GetTextWidth(string txt);
        /// <summary>
        /// Gets the last error.
        /// </summary>
        string LastError
        {
            get;
            set;
        }
        /// <summary>
        /// Gets the type of the printer.
        /// </summary>
        PrinterType GetPrinterType();
        /// <summary>
        /// Implementations can accept a size here without reporting it back from the getter.
        /// </summary>
        double FontSize
        {
            get;
            set;
        }
        bool FontBold
        {
            get;
            set;
        }
        /// <summary>
        /// True and false store or clear a fixed startup sequence; printers that do not support it
        /// return false.
        /// </summary>
        bool SetInitSequence(bool on);
        bool SetInitSequence(string sequence);
        object GetInitSequence();
    }
    /// <summary>
    /// Line is the ASCII line printer and Mpop the built-in printer (Casio), under the names the callers use.
    /// </summary>
    public enum PrinterType { ASCII, Graphic, Casio, Line = ASCII, Mpop = Casio }
}
