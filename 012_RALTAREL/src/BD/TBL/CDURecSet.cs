/*
 * Reads rows of table TBL_CDU as CDURec records through TableRecordSetObj, either by index with
 * optional key bounds or from a parameterized query.
 */
using System.Data.SqlServerCe;

namespace RALTAREL.BD.TBL
{
    public class CDURecSet : TableRecordSetObj<CDURec>
    {
        public CDURecSet(DBObj db, string indexname)
            : this(db, indexname, null, null)
        {
        }

        /// <summary>
        /// Without explicit options, the set is opened scrollable, updatable and sensitive.
        /// </summary>
        public CDURecSet(DBObj db, string indexname, object[] start, object[] end)
            : this(db, indexname, start, end, ResultSetOptions.Scrollable | ResultSetOptions.Updatable | ResultSetOptions.Sensitive)
        {
        }

        public CDURecSet(DBObj db, string indexname, object[] start, object[] end, ResultSetOptions opt)
            : base(db, "TBL_CDU", indexname, start, end, opt)
        {
        }

        public CDURecSet(string qry, DBObj db, params System.Data.SqlServerCe.SqlCeParameter[] parameters)
            : base(db, qry, parameters)
        {
        }

        /// <summary>
        /// Adds no messages of its own, so every code goes to the base lookup.
        /// </summary>
        protected override string GetErrorPT(int code)
        {
            return base.GetErrorPT(code);
        }


    }
}
