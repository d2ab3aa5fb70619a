/*
 * A record set over TBL_MExp rows as MExpRec objects. It opens either over a named index with an
 * optional start/end key range, or from a query string with SqlCe parameters. The shorter
 * constructors chain down, supplying a null range and Updatable, Scrollable and Sensitive options.
 */
using System;
using System.Data.SqlServerCe;

namespace RALTAREL.BD.TBL
{
	public class MExpRecSet : TableRecordSetObj<MExpRec>
	{
      public MExpRecSet(DBObj db, string indexname)
         : this(db, indexname, null, null)
      {
      }
      public MExpRecSet(DBObj db, string indexname, Object[] start, Object[] end)
         : this(db, indexname, start, end, ResultSetOptions.Updatable | ResultSetOptions.Scrollable | ResultSetOptions.Sensitive)
      {
      }
      /// <summary>
      /// Null start and end arrays are passed on as they are. The table name always comes from
      /// MExp.NAME.
      /// </summary>
      public MExpRecSet(DBObj db, string indexname, Object[] start, Object[] end, ResultSetOptions opt)
         : base(db, MExp.NAME, indexname, start, end, opt)
      {
      }
      public MExpRecSet(string qry, DBObj db, params SqlCeParameter[] parameters)
         : base(db, qry, parameters)
         {}
     
      /// <summary>
      /// Adds no codes of its own and returns the base text.
      /// </summary>
      protected override string GetErrorPT(int code)
      {
         return base.GetErrorPT(code);
      }
     }
}
