namespace RALTAREL.Globals
{
    /// <summary>
    /// Códigos de estado das classes Xml e das tabelas.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Sucesso.
        /// </summary>
        public const int OK = 0;
        /// <summary>
        /// Excepção; a mensagem fica em m_lastExceptionMessage (mesmo código que DBStatus.EXCEPTION).
        /// </summary>
        public const int EXCDATABASE = -10000;
        /// <summary>
        /// Ficheiro incompleto.
        /// </summary>
        public const int INCOMPLETE = -9999;
        /// <summary>
        /// Raiz inexistente.
        /// </summary>
        public const int NOROOT = -9998;
    }
}
