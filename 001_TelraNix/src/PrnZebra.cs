/*
 * Zebra printer whose paper sizes are model names, passed with its identifier and custom size
 * names to PrnBase.
 */
namespace TelraNix
{
	public class PrnZebra : PrnBase
	{
		public enum PaperSize
		{
			/// <summary>
			/// Paired names are aliases, so MZ220 equals QL220 (0), and Custom follows the last one
			/// as 4.
			/// </summary>
			MZ220 = 0, QL220 = 0,
			EM220 = 1, RW220 = 1,
			MZ320 = 2, QL320Plus = 2,
			RW420 = 3, QL420Plus = 3,
			Custom
		}

		private const string PRN_SUBKEYNAME = "Zebra";
		private const string K_CustomSizeY = "CustomSizeY15";
		private const string K_CustomSizeX = "CustomSizeX15";
        
        public PrnZebra() :
            base(PrinterGraphic.Printer.Zebra, PRN_SUBKEYNAME, K_CustomSizeX, K_CustomSizeY) {
        }
    }
}
