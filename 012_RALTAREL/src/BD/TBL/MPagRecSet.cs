using System.Data.SqlServerCe;

using RALTAREL;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// RecordSet da tabela TBL_MPag.
    /// </summary>
    public class MPagRecSet : TableRecordSetObj<MPagRec>
    {
        #region CONSTRUCTOR

        /// <summary>
        /// With no start or end bounds, the cursor covers the whole index.
        /// </summary>
        public MPagRecSet(DBObj db, string indexname)
            : this(db, indexname, null, null) { }

        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="db">Base de dados.</param>
        /// <param name="indexname">Índice a utilizar.</param>
        /// <param name="start">Posição do cursor inicial.</param>
        /// <param name="end">Posição do cursor final.</param>        
        public MPagRecSet(DBObj db, string indexname, object[] start, object[] end)
            : this(db, indexname, start, end, ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive) { }

        /// <summary>
        /// Construtor.
        /// </summary>
        /// <param name="db">Base dados.</param>
        /// <param name="indexname">Índice a utilizar.</param>
        /// <param name="start">Posição do cursor inicial.</param>
        /// <param name="end">Posição do cursor final.</param>
        /// <param name="opt">Opção a aplicar ao RecordSet.</param>
        public MPagRecSet(DBObj db, string indexname, object[] start, object[] end, ResultSetOptions opt)
            : base(db, "TBL_MPag", indexname, start, end, opt) { }



        /// <summary>
        /// Construtor. Este construtor deve ser utilizado apenas para executar um query "pré-definida".
        /// </summary>
        /// <param name="qry">Query.</param>
        /// <param name="db">Base de dados.</param>
        /// <param name="parameters">Parâmetros</param>
        public MPagRecSet(string qry, DBObj db, params SqlCeParameter[] parameters)
            : base(db, qry, parameters) { }

		#endregion
        #region GETERRORPT
        /// <summary>
        /// Retorna mensagem de erro.
        /// </summary>
        /// <param name="code">Código de erro.</param>
        /// <returns>Mensagem de erro.</returns>
        protected override string GetErrorPT(int code)
        {
            return base.GetErrorPT(code);
        }
        #endregion
    }
}
