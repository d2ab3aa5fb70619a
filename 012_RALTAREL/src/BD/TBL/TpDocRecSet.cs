/*
 * Specialises the generic record set for TBL_TpDoc rows held as TpDocRec, with constructors that
 * fix the table name and default to a scrollable, updatable, sensitive cursor.
 */
using System;

using System.Data.SqlServerCe;
using System.Data.Common;
using System.Windows.Forms;

namespace RALTAREL.BD.TBL
{
    public class TpDocRecSet : TableRecordSetObj<TpDocRec>
    {

        public TpDocRecSet(DBObj db, String indexname)
            : this(db, indexname, null, null)
        { }

        public TpDocRecSet(DBObj db, String indexname, object[] start, object[] end)
            : this(db, indexname, start, end, ResultSetOptions.Scrollable | ResultSetOptions.Updatable | ResultSetOptions.Sensitive)
        { }

        public TpDocRecSet(DBObj db, String indexname, object[] start, object[] end, ResultSetOptions opt)
            : base(db, "TBL_TpDoc", indexname, start, end, opt)
        { }

        /// <summary>
        /// Query form; the query comes before the database here, the reverse of the base
        /// constructor's order.
        /// </summary>
        public TpDocRecSet(String qry, DBObj db, params SqlCeParameter[] parameters)
            : base(db, qry, parameters)
        { }

        /// <summary>
        /// Reopens the cursor on PK_TBL_TpDoc, bounded by the two given keys.
        /// </summary>
        public void SetKeyTpDoc(long tpdocI, long tpdocF)
        {
            ResultSetOptions opt = ResultSetOptions.Scrollable | ResultSetOptions.Updatable | ResultSetOptions.Sensitive;
            SetKey("PK_TBL_TpDoc", new object[] { tpdocI }, new object[] { tpdocF }, opt);
        }
        
        protected override string GetErrorPT(int code)
        {
            return base.GetErrorPT(code);
        }
    }
}
