using RALTAREL.Table;
using RALTAREL.DB;

namespace RALTAREL.Docum
{
    /// <summary>
    /// Tipos de documento disponíveis na aplicação (cada registo da base de dados é um tipo de documento).
    /// </summary>
    public class CDocTipo : DocTipo
    {
        /// <summary>
        /// Adds nothing to DocTipo. It only exposes the table under the Docum namespace.
        /// </summary>
        public CDocTipo(IDatabase db)
            : base(db)
        {
        }
    }
}
