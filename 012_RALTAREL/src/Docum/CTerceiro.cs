/*
 * Extends TerceiroRecSet so that a constructor taking only the database opens TBL_Terc on
 * PK_TBL_Terc with no start or end keys; the other constructors pass their arguments straight
 * through.
 */
using System;

using RALTAREL.BD.TBL;
using RALTAREL.BD;
using System.Data.SqlServerCe;

namespace RALTAREL.Docum
{
    public class CTerceiro : TerceiroRecSet
    {
        public CTerceiro(DBObj db) : this(db, "PK_TBL_Terc", null, null) { }

        public CTerceiro(DBObj db, String indexname, object[] start, object[] end)
            : this(db, indexname, start, end, ResultSetOptions.Scrollable | ResultSetOptions.Updatable | ResultSetOptions.Sensitive) { }

        public CTerceiro(DBObj db, String indexname, object[] start, object[] end, ResultSetOptions opt)
            : base(db, indexname, start, end, opt)
        {
        }

        public CTerceiro(String qry, DBObj db, params SqlCeParameter[] parameters)
            : base(qry, db, parameters)
        {
        }
    };
}
