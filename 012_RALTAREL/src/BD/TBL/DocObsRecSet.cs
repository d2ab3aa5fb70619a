/*
 * Binds a DocObsRec record set to table TBL_DocObs and adds no logic of its own. The index
 * constructors chain down to one with a null key range and scrollable, sensitive, updatable
 * options. The query constructor passes its parameters to the base, and error texts come from the
 * base class.
 */
using System.Data.SqlServerCe;


namespace RALTAREL.BD.TBL
{
    public class DocObsRecSet : TableRecordSetObj<DocObsRec>
    {
        public DocObsRecSet(DBObj db, string indexname)
            : this(db, indexname, null, null)
        {
        }

        public DocObsRecSet(DBObj db, string indexname, object[] start, object[] end)
            : this(db, indexname, start, end, ResultSetOptions.Scrollable | ResultSetOptions.Sensitive | ResultSetOptions.Updatable)
        {
        }

        public DocObsRecSet(DBObj db, string indexname, object[] start, object[] end, ResultSetOptions opt)
            : base(db, "TBL_DocObs", indexname, start, end, opt)
        {
        }

        public DocObsRecSet(string qry, DBObj db, params SqlCeParameter[] parameters)
            : base(db, qry, parameters)
        {
        }


        protected override string GetErrorPT(int code)
        {
            return base.GetErrorPT(code);
        }
    }

}
