/*
 * A record set that reads MDescontos.NAME rows as MDescontosRec objects. It opens either over an
 * index with an optional start/end key range, or from a query string with SqlCe parameters. The
 * shorter constructors chain down, supplying no range and the options Updatable, Scrollable and
 * Sensitive.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;

namespace RALTAREL.BD.TBL
{
	public class MDescontosecSet : TableRecordSetObj<MDescontosRec>
	{
      public MDescontosecSet(DBObj db, string indexname)
         : this(db, indexname, null, null)
      {
      }
      public MDescontosecSet(DBObj db, string indexname, Object[] start, Object[] end)
         : this(db, indexname, start, end, ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive)
      {
      }
      /// <summary>
      /// Passes the start and end key arrays unchanged to the base. Null for both means no range is
      /// given.
      /// </summary>
      public MDescontosecSet(DBObj db, string indexname, Object[] start, Object[] end, ResultSetOptions opt)
         : base(db, MDescontos.NAME, indexname, start, end, opt)
      {
      }
      public MDescontosecSet(string qry, DBObj db, params SqlCeParameter[] parameters)
         : base(db, qry, parameters)
         {}
     
      /// <summary>
      /// Adds no messages of its own, so every code maps to the base text.
      /// </summary>
      protected override string GetErrorPT(int code)
      {
         return base.GetErrorPT(code);
      }
   }
}
