/*
 * Binds PrnBase's registry storage to the Canon BJ 360 dpi model: settings go under the "Canon BJ
 * (360 dpi)" subkey, and the custom size under CustomSizeX6 and CustomSizeY6.
 */
namespace TelraNix
{
	/// <summary>
	/// Summary description for CanonBJ_360dpi.
	/// </summary>
	public class PrnCanonBJ_360dpi : PrnBase
	{
		private const string PRN_SUBKEYNAME = "Canon BJ (360 dpi)";
		private const string K_CustomSizeY = "CustomSizeY6";
		private const string K_CustomSizeX = "CustomSizeX6";


		public enum PaperSize{A4,A5,B5,Letter,Legal,Executive,Custom};

		public PrnCanonBJ_360dpi():base(PrinterGraphic.Printer.CanonBJ_360dpi, PrnCanonBJ_360dpi.PRN_SUBKEYNAME,
			PrnCanonBJ_360dpi.K_CustomSizeX, PrnCanonBJ_360dpi.K_CustomSizeY)
		{
		}
	}
}
