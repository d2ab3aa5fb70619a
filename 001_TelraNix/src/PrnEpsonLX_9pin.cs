/*
 * Declares the Epson LX 9-pin printer type. Its constructor hands the base class this printer's
 * Printer value, its sub-key name, and the names of its custom width and height keys.
 */
using static PrinterGraphic;

namespace TelraNix
{
    public class PrnEpsonLX_9pin : PrnBase
    {
        private const string PRN_SUBKEYNAME = "Epson LX (9-pin)";
        private const string K_CustomSizeY = "CustomSizeY8";
        private const string K_CustomSizeX = "CustomSizeX8";

        public PrnEpsonLX_9pin()
            : base(Printer.EpsonLX_9pin, PRN_SUBKEYNAME, K_CustomSizeX, K_CustomSizeY)
        {
        }

        #region Paper Size
        /// <summary>
        /// Values count up from A4 = 0, so Custom is 6, and reordering the entries changes the
        /// number each name stands for.
        /// </summary>
        public enum PaperSize
        {
            A4 = 0,
            A5,
            B5,
            Letter,
            Legal,
            Executive,
            Custom,
        }
        #endregion
    }
}
