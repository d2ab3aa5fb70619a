/*
 * Amtech roll-paper printer: passes its printer identifier, its subkey name and its custom size X
 * and Y names to PrnBase.
 */
namespace TelraNix
{
	public class PrnAmtech : PrnBase
	{
		public enum PaperSize
		{
			RollPaper,
			Custom
		}

		private const string PRN_SUBKEYNAME = "Amtech";
		private const string K_CustomSizeY = "CustomSizeY7";
		private const string K_CustomSizeX = "CustomSizeX7";

		public PrnAmtech() :
			base(PrinterGraphic.Printer.Amtech, PRN_SUBKEYNAME, K_CustomSizeX, K_CustomSizeY)
		{
		}
	}
}
