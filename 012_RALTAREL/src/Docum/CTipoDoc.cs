using System;
using RALTAREL.BD;
using System.Data.SqlServerCe;
using RALTAREL.BD.TBL;

namespace RALTAREL.Docum
{
    /// <summary>
    /// Representa um cursor para os tipos de documentos
    /// </summary>
    public class CTipoDoc : RALTAREL.BD.TBL.TpDocRecSet
    {
        /// <summary>
        /// Construtor por omissão. Ordenado pela chave primária
        /// </summary>
        /// <param name="db">BD</param>
        public CTipoDoc(DBObj db)
            : this(db, TpDoc.Key.PK, null, null)
        {
        }
        /// <summary>
        /// Construtor ordenado por "indexname"
        /// </summary>
        /// <param name="db">BD</param>
        /// <param name="indexname">Índice</param>
        /// <param name="start">Valor inicial do índice em "indexname"</param>
        /// <param name="end">Valor final do índice em "indexname</param>
        public CTipoDoc(DBObj db, string indexname, object[] start, object[] end)
            : this(db, indexname, start, end, ResultSetOptions.Scrollable | ResultSetOptions.Updatable | ResultSetOptions.Insensitive)
        {
        }

        /// <summary>
        /// Construtor ordenado por "indexname"
        /// </summary>
        /// <param name="db">BD</param>
        /// <param name="indexname">Índice</param>
        /// <param name="start">Valor inicial do índice em "indexname"</param>
        /// <param name="end">Valor final do índice em "indexname</param>
        /// <param name="opt">Opções do Resulset</param>
        public CTipoDoc(DBObj db, string indexname, object[] start, object[] end, ResultSetOptions opt) : base(db, indexname, start, end, opt)
        {
        }
        /// <summary>
        /// Construtor por query
        /// </summary>
        /// <param name="qry">String da query</param>
        /// <param name="parameters">Parâmetros</param>
        public CTipoDoc(string qry, DBObj db, params SqlCeParameter[] parameters)
            : base(qry, db, parameters)
        {
        }
    }

}
