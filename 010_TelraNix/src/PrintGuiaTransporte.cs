/// <summary>
/// Namespace para tipos de documentos.
/// </summary>
namespace TelraNix
{
    public abstract class PrintGuiaTransporte : PrintBase
    {
        public PrintArtigoRecord        Artigos     { get; protected set; }
        public PrintGuiaTranspDetRecord GuiaTrnp    { get; protected set; }

        /// <summary>
        /// The parser calls FirstLineDetalhe again for each main record, then NextLineDetalhe until
        /// false, reading GuiaTrnp at each step.
        /// </summary>
        public abstract bool FirstLineDetalhe();
        public abstract bool PrevLineDetalhe();
        public abstract bool NextLineDetalhe();
    }
}
