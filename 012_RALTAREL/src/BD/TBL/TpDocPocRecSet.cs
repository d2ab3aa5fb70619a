/*
 * A record set that reads TpDocPoc.NAME rows as TpDocPocRec objects. It opens either over an index
 * with an optional start/end key range, or from a query string with parameters. Shorter
 * constructors fill in a null range and Updatable, Scrollable and Sensitive options.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace RALTAREL.BD.TBL
{
    public class TpDocPocRecSet : TableRecordSetObj<TpDocPocRec>
    {
        public TpDocPocRecSet(DBObj db, string indexname)
            : this(db, indexname, null, null)
        {
        }
        public TpDocPocRecSet(DBObj db, string indexname, Object[] start, Object[] end)
            : this(db, indexname, start, end, ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive)
        {
        }
        /// <summary>
        /// The table name is fixed to TpDocPoc.NAME. Only the index, range and options vary.
        /// </summary>
        public TpDocPocRecSet(DBObj db, string indexname, Object[] start, Object[] end, ResultSetOptions opt)
            : base(db, TpDocPoc.NAME, indexname, start, end, opt)
        {
        }
        public TpDocPocRecSet(string qry, DBObj db, params SqlCeParameter[] parameters)
            : base(db, qry, parameters)
        { }

        /// <summary>
        /// Defers every error code to the base text.
        /// </summary>
        protected override string GetErrorPT(int code)
        {
            return base.GetErrorPT(code);
        }
    }
}
