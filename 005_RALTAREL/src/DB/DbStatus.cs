/*
 * Status codes for database operations: each failure has a negative value and a Portuguese message
 * via EnumDescription, and OK is zero.
 */
using RALTAREL.Common;

namespace RALTAREL.DB
{
    public enum DbStatus
    {
        [EnumDescription("Erro desconhecido.", LCID = 2070)]
        EXCEPTION = -10000,
        [EnumDescription("O caminho para a base de dados é nulo.")]
        DB_NULL_PATH = -9999,
        [EnumDescription("O caminho tem carateres inválidos.")]
        DB_INVALID_PATH_CHARACTER = -9998,
        [EnumDescription("A base de dados não existe.")]
        DB_DATABASE_NOT_EXIST = -9997,
        [EnumDescription("A base de dados já existe.")]
        DB_DATABASE_EXIST = -9996,
        /// <summary>
        /// Only OK is non-negative, so any value below zero means failure.
        /// </summary>
        [EnumDescription("OK")]
        OK = 0
    }
}
