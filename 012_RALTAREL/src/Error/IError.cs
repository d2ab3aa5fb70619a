namespace RALTAREL.Error
{
    /// <summary>
    /// Interface suportada pelas classes que disponibilizam informação de erros.
    /// </summary>
    public interface IError
    {
        /// <summary>
        /// Texto do erro correspondente ao código indicado.
        /// </summary>
        string GetError(int code);

        /// <summary>
        /// Texto do último erro.
        /// </summary>
        string GetLastError();

        /// <summary>
        /// Código do último erro.
        /// </summary>
        int GetLastErrorCode();
    }
}
