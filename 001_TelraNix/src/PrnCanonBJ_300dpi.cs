/*
 * Binds PrnBase's registry storage to the Canon BJ 300 dpi model: settings go under the "Canon BJ
 * (300 dpi)" subkey, and the custom size under CustomSizeX5 and CustomSizeY5.
 */
namespace TelraNix
{
	/// <summary>
	/// Summary description for CanonBJ_300dpi.
	/// </summary>
	public class PrnCanonBJ_300dpi : PrnBase
	{
		private const string PRN_SUBKEYNAME = "Canon BJ (300 dpi)";
		private const string K_CustomSizeY = "CustomSizeY5";
		private const string K_CustomSizeX = "CustomSizeX5";

		public enum PaperSize{A4,A5,B5,Letter,Legal,Executive,Custom};

		public PrnCanonBJ_300dpi():base(PrinterGraphic.Printer.CanonBJ_300dpi, PrnCanonBJ_300dpi.PRN_SUBKEYNAME, 
			PrnCanonBJ_300dpi.K_CustomSizeX, PrnCanonBJ_300dpi.K_CustomSizeY)
		{
		}
	}
}
