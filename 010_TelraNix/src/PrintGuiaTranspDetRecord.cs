/// <summary>
/// Namespace para tipos de documentos.
/// </summary>
namespace TelraNix
{
    /// <summary>
    /// One detail entry under a transport guide line, printed in the section opened by a "[[DET"
    /// line.
    /// </summary>
    public class PrintGuiaTranspDetRecord
    {
        public string Doc = string.Empty;
        public decimal Qtd = 0;
        public long QtdLog = 0;

        public PrintGuiaTranspDetRecord() { }
    }    
}
