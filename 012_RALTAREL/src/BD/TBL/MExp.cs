/*
 * Describes the two-column TBL_MExp table: MExp as a SMALLINT primary key and Design as
 * NVARCHAR(32). It builds the column DDL and SqlCe parameters and creates the table. CreateTable
 * does nothing if the table exists. Otherwise it creates the columns, then the primary key, then
 * calls CreateIndex. Any failure sets m_status to -10000 and stores the database's last error. The
 * table version is fixed at 0, so UpdateTable finds nothing to upgrade.
 */
using System;
using System.Data.SqlServerCe;
using System.Diagnostics;

namespace RALTAREL.BD.TBL
{    
    public class MExp : TableObj
   {/*Estrutura de dados a usar para a tabela*/
      public struct Key
      {
         public const string PK = "PK_TBL_MExp";
      }
      /// <summary>
      /// Hides the inherited Column. The order of Number is the parameter position used by
      /// GetSqlParameters, and every lookup by name or index ends in one of the switches here.
      /// </summary>
      public new class Column : IColumn
         {
         public struct Name
         {
            public const string MExp = "MExp";
            public const string Design = "Design";
         }
         public struct Param
         {
            public const string MExp = "@MExp";
            public const string Design = "@Design";
         }
         public enum Number
         {
            MExp,
            Design,
         }
         public string GetDescription(int column)
         {
            switch ((Column.Number)column)
            {
               // Gives "MExp SMALLINT NOT NULL DEFAULT '0'".
               case Column.Number.MExp: return String.Format("{0} SMALLINT NOT NULL DEFAULT '0'", Column.Name.MExp);
               // Gives "Design NVARCHAR(32)".
               case Column.Number.Design: return String.Format("{0} NVARCHAR({1})", Column.Name.Design, MExp.MAXLEN_DESIGN);
            }
            // An index outside Number gets no description.
            return null;
         }
         public SqlCeParameter GetSqlParameter(string columnName)
         {
            switch (columnName)
            {
               case Column.Name.MExp: return GetSqlParameter((int)Number.MExp);
               case Column.Name.Design: return GetSqlParameter((int)Number.Design);
            }
            // An unknown name maps to -1, which falls through to null in the integer overload.
            return GetSqlParameter(-1);
         }
         public SqlCeParameter GetSqlParameter(int column)
         {
            switch ((Column.Number)column)
            {
               case Column.Number.MExp: return new SqlCeParameter(Column.Param.MExp, System.Data.SqlDbType.SmallInt);
               // The size matches the NVARCHAR length in the DDL, so both use MAXLEN_DESIGN.
               case Column.Number.Design: return new SqlCeParameter(Column.Param.Design, System.Data.SqlDbType.NVarChar, MExp.MAXLEN_DESIGN);
            }
            return null;
         }
       }

      /// <summary>
      /// Must equal the number of Column.Number members, because it sizes the array that
      /// GetSqlParameters fills by enum position.
      /// </summary>
      public const Int32 MAX_COLUMNS = 2;
      public const Int16 MAXLEN_DESIGN = 32;
	  public const string NAME = "TBL_MExp";
      /*----------------------------------------------------------------------------*/
      /*Construtor*/
      public MExp(DBObj db) : base(MExp.NAME, MAX_COLUMNS, db) { }
      /*----------------------------------------------------------------------------*/
      //DB-VERSION
      public enum Version : Int16
      {
         /*Última versão da tabela. Esta deve ser alterada sempre que se altera a estrutura da mesma*/
         Last = 0
      }

      // As alterações de cada versão são feitas em UpdateTable; estes passos por versão não são usados.
      protected override bool CreateConstraint(int tblversion) { throw new NotSupportedException(); }
      protected override bool AddColumn(int tblversion) { throw new NotSupportedException(); }
      protected override bool CreateIndex(int tblversion) { throw new NotSupportedException(); }

      protected override bool CreateConstraint()
      {
         // The primary key is on the MExp column alone, under the name in Key.PK.
         bool ret = TableUtils.AddPK(m_db, NAME, Key.PK, new string[] { Column.Name.MExp });
         if (!ret)
         {
            m_status = -10000;
            m_lastExceptionMessage = m_db.GetLastError();
         }
         return ret;
      }

      /// <summary>
      /// No index beyond the primary key. Returning true lets CreateTable succeed.
      /// </summary>
      protected override bool CreateIndex()
      {
         return true;
      }

        public override SqlCeParameter[] GetSqlParameters()
        {
            SqlCeParameter[] ret = new SqlCeParameter[MAX_COLUMNS];
            Column column = new Column();
            // Stops at the first integer that is not a Number member. With two members it fills
            // ret[0] and ret[1] and stops at 2.
            for (Int32 i = 0; Enum.IsDefined(typeof(Column.Number), i); i++)
                ret[i] = column.GetSqlParameter(i);
            return ret;
        }
        public override SqlCeParameter GetSqlParameter(string columnName)
        {
            // Column holds no state, so a fresh instance per call gives the same parameters.
            Column column = new Column();
            return column.GetSqlParameter(columnName);
        }
        public override SqlCeParameter GetSqlParameter(int column)
        {
            Column col = new Column();
            return col.GetSqlParameter(column);
        }

      public override int GetTableVersion()
      {
         return (Int32) MExp.Version.Last;
      }
      
      public override int GetTableLastVersion()
      {
         return (Int32) MExp.Version.Last;
      }
      
      public override bool UpdateTable()
      {
         // GetTableVersion returns Version.Last, so status and Last are both 0 and the method
         // returns true at the early return.
         Int32 status = GetTableVersion();
         bool ret = (status == (Int32)MExp.Version.Last);
         Trace.Assert(status <= (Int32)MExp.Version.Last, "MExp.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");
         if (ret) return ret;
         ret = false;
         
         if (!ret)
         {
            m_status = -10000;
            m_lastExceptionMessage = m_db.GetLastError();
         }
         else if (ret && status != (Int32)Version.Last)
         {
            ret = false;
            m_status = -10000;
            m_lastExceptionMessage = String.Format("Erro desconhecido ao actualizar a tabela {0} para a versão {1}.", NAME, (Int32)Version.Last);
         }
         return ret;
      }

      public override bool CreateTable()
      {
         // An existing table counts as success without checking its key.
         if (TableUtils.ExistTable(m_db, NAME))
            return true;
         Column col = new Column();
         bool ret = TableUtils.CreateTable(m_db, NAME,
           new string[] { col.GetDescription((int)MExp.Column.Number.MExp), 
                          col.GetDescription((int)MExp.Column.Number.Design)});
         if (!ret)
         {
            m_status = -10000;
            m_lastExceptionMessage = m_db.GetLastError();
         }
         else if (ret)
         {
            // The key and then the index are created only after the columns succeed. A false from
            // either becomes the method's result.
            ret = CreateConstraint();
            if (ret)
               ret = CreateIndex();
         }
         return ret;
      }
      protected override string GetErrorPT(int code)
      {
         return base.GetErrorPT(code);
      }
   }
}
