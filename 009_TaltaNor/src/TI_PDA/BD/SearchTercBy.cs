/*
 * Option strings for third-party searches. Compare against these constants, since the supplier
 * ones end in '.' and are spelled exactly as shown.
 */
namespace TI_PDA.BD
{
    public struct SearchTercBy
    {
        public const string Clientes = "Clientes";
        public const string Fornec = "Forncec.";
        public const string NrClientes = "NrClientes";
        public const string NrFornec = "NrFornec.";
        public const string NIF = "NIF";

    }

    
}
