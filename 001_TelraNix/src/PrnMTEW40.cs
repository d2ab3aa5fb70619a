/*
 * Declares the MTE W40 printer type, passing its Printer value, sub-key name and custom size key
 * names to the base class.
 */
using static PrinterGraphic;

namespace TelraNix
{
    public class PrnMTEW40 : PrnBase
    {
        private const string PRN_SUBKEYNAME = "MTE W40";
        private const string K_CustomSizeY = "CustomSizeY10";
        private const string K_CustomSizeX = "CustomSizeX10";

        public PrnMTEW40()
            : base(Printer.MTEW40, PRN_SUBKEYNAME, K_CustomSizeX, K_CustomSizeY)
        {
        }

        #region Paper Size
        /// <summary>
        /// RollPaper is 0 and Custom is 1.
        /// </summary>
        public enum PaperSize
        {
            RollPaper = 0,
            Custom,
        }
        #endregion
    }
}
