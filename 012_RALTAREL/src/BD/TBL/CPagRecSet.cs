/*
 * Gives typed access to TBL_CPag rows as CPagRec objects, either by walking an index between
 * optional start and end key values or by running a parameterized query; TableRecordSetObj does
 * the work.
 */
using System.Data.SqlServerCe;

namespace RALTAREL.BD.TBL
{
    /// <summary>
    /// Implementation of strongly-typed sets of records for the 'CPagRec' type.
    /// <para>Table :TBL_CPag</para>
    /// </summary>
    public class CPagRecSet : TableRecordSetObj<CPagRec>
    {
        // Constructor
        public CPagRecSet(DBObj db, string indexname) : this(db, indexname, null, null) { }
        /// <summary>
        /// Without explicit options the set opens scrollable, sensitive and updatable; the
        /// index-only constructor passes null bounds here.
        /// </summary>
        public CPagRecSet(DBObj db, string indexname, object[] start, object[] end) : this(db, indexname, start, end, ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable) { }
        public CPagRecSet(DBObj db, string indexname, object[] start, object[] end, ResultSetOptions opt) : base(db, "TBL_CPag", indexname, start, end, opt) { }
        public CPagRecSet(string qry, DBObj db, params System.Data.SqlServerCe.SqlCeParameter[] parameters) : base(db, qry, parameters) { }

        protected override string GetErrorPT(int code) { return base.GetErrorPT(code); }
    }
}
