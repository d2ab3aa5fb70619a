/*
 * Defines the TBL_CPag table, with columns CPag, Design and DiasPag, for a SQL Server Compact
 * database, and builds its schema and command parameters. The nested Column class turns a column
 * number or name into that column's SQL definition text or a typed SqlCeParameter. The table
 * methods create a new Column for each request. CreateTable does nothing if the table already
 * exists; otherwise it creates the table from the column definitions and then adds the primary key
 * on CPag. Failures are recorded in the inherited status and message fields from the database's
 * last error, and UpdateTable returns at once because the table has a single version.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Data.SqlServerCe;

namespace RALTAREL.BD.TBL
{
	public class CPag : TableObj
	{
        #region Column
        /// <summary>
        /// Column metadata keyed by Column.Number; Name, Number and Param must list the columns in
        /// the same order, because the create statement and the record arrays are both indexed by
        /// Number.
        /// </summary>
        public class Column : IColumn
        {
            public struct Name
            { 
                public const string CPag =/* 0	SMALLINT NOT NULL DEFAULT '0'*/ "CPag";
                public const string Design =/* 1	NVARCHAR(32)*/ "Design";
                public const string DiasPag =/* 2	SMALLINT NOT NULL DEFAULT '0'*/ "DiasPag";
            };

            /// <summary>
            /// Values are 0, 1 and 2 by declaration order and serve as array indexes in
            /// CreateTable, GetSqlParameters and CPagRec; inserting a member shifts every later
            /// index.
            /// </summary>
            public enum Number : int
            {
                CPag,
                Design,
                DiasPag,
            };

            public struct Param
            {
                public const string CPag = "@" + Name.CPag;
                public const string Design = "@" + Name.Design;
                public const string DiasPag = "@" + Name.DiasPag;
            };

            #region IColumn
            /// <summary>
            /// Returns the column definition used in CREATE TABLE; for example, column 1 yields
            /// "Design NVARCHAR(32)" and column 0 yields "CPag SMALLINT NOT NULL DEFAULT '0'".
            /// </summary>
            public string GetDescription(int column)
            {                
                switch ((Number)column)
                {
                    case Number.CPag :
                        return string.Format("{0} {1}", Name.CPag, "SMALLINT NOT NULL" + " DEFAULT '0'");

                    case Number.Design :
                        return string.Format("{0} {1}({2})", Name.Design, "NVARCHAR", MAXLEN_DESIGN);

                    case Number.DiasPag :
                        return string.Format("{0} {1}", Name.DiasPag, "SMALLINT NOT NULL" + " DEFAULT '0'");

                }

                 // Any number outside 0 to 2 matches no case and gives null.
                 return null;
            }

            /// <summary>
            /// Maps a name to its Number and reuses the numeric overload; names must match exactly,
            /// including case.
            /// </summary>
            public SqlCeParameter GetSqlParameter(string columnName)
            {
                switch (columnName)
                {
                    case Name.CPag : return this.GetSqlParameter((int)Number.CPag);
                    case Name.Design : return this.GetSqlParameter((int)Number.Design);
                    case Name.DiasPag : return this.GetSqlParameter((int)Number.DiasPag);
                }

                // An unknown name is passed on as -1, which matches no case in the numeric
                // overload, so the result is null.
                return this.GetSqlParameter(-1);
            }

            /// <summary>
            /// Builds a new parameter on each call with only a name, a type and, for Design, a size
            /// of MAXLEN_DESIGN; no value is set.
            /// </summary>
            public SqlCeParameter GetSqlParameter(int column)
            {
                switch ((Number)column)
                {
                    case Number.CPag :
                        return new SqlCeParameter(Param.CPag, SqlDbType.SmallInt);

                    case Number.Design :
                        return new SqlCeParameter(Param.Design, SqlDbType.NVarChar, MAXLEN_DESIGN);

                    case Number.DiasPag :
                        return new SqlCeParameter(Param.DiasPag, SqlDbType.SmallInt);
                }

                // Out-of-range numbers return null.
                return null;
            }

		    #endregion
        }
        #endregion

        #region Constants
        /// <summary>
        /// Tabela
        /// Condições de Pagamento
        /// </summary>
        public const Int32 MAX_COLUMNS = 3;

			/// <summary>
			/// Maximum length of Design, used for both the column definition and the parameter
			/// size; CPagRec truncates Design with a literal 32, so the two must change together.
			/// </summary>
			public const Int16 MAXLEN_DESIGN = 32;

			/// <summary>
			/// Table name, also used to build the primary key name and to check for the table in
			/// CreateTable.
			/// </summary>
			public const string NAME	= "TBL_CPag";

            public struct Key
            {
                /// <summary>
                /// Evaluates to "PK_TBL_CPag".
                /// </summary>
                public const string PK	= "PK_" + NAME;
            };

			/// <summary>
			/// Last is 0, the same value GetTableVersion returns, so UpdateTable runs no upgrade
			/// steps.
			/// </summary>
			public enum Version : short
			{
				Last = 0
			};
        #endregion

        #region Methods

            /// <summary>
            /// Passes the table name, column count and database to the base class; the m_db used by
            /// the methods below is inherited from it.
            /// </summary>
            public CPag(DBObj db) : base(NAME, MAX_COLUMNS, db)
		    {}

            #region Helper methods

                // As alterações de cada versão são feitas em UpdateTable; estes passos por versão não são usados.
                protected override bool CreateConstraint(int tblversion) { throw new NotSupportedException(); }
                protected override bool AddColumn(int tblversion) { throw new NotSupportedException(); }
                protected override bool CreateIndex(int tblversion) { throw new NotSupportedException(); }

                /// <summary>
                /// Adds a primary key on CPag alone; on failure it records an EXCEPTION status and
                /// the database's last error text, then returns false.
                /// </summary>
                protected override bool CreateConstraint() 
                {
                    // PK
                    if (! RALTAREL.BD.TBL.TableUtils.AddPK(this.m_db, NAME, Key.PK, new string[] { Column.Name.CPag }))
                    {
                        this.m_status = (int) TableObj.Error.TableCode.EXCEPTION;
                        this.m_lastExceptionMessage = this.m_db.GetLastError();
                        return false;
                    }

                    return true;
                }

                /// <summary>
                /// Returns true without making changes, so CreateTable continues past it.
                /// </summary>
                protected override bool CreateIndex() 
                {
                    // no indices to be created in this version

                    return true;
                }

                #region ITable

			    /// <summary>
			    /// Fills an array of MAX_COLUMNS parameters by walking Column.Number from 0 while
			    /// the value is defined, so i runs 0, 1, 2; the enum must stay contiguous from 0
			    /// and have no more members than MAX_COLUMNS, or the loop stops early or writes
			    /// past the array.
			    /// </summary>
			    public override SqlCeParameter[] GetSqlParameters()
			    {
                    SqlCeParameter[] nameValue = new SqlCeParameter[MAX_COLUMNS];

                    // Column holds no state, so one instance serves every lookup in the loop.
                    Column col = new Column();
                    for (int i = 0; Enum.IsDefined(typeof(Column.Number), i); i++)
                    {
                        nameValue[i] = col.GetSqlParameter(i);
                    }

                    return nameValue;
                }

			    /// <summary>
			    /// Each call creates a new stateless Column and defers to it.
			    /// </summary>
			    public override SqlCeParameter GetSqlParameter(string columnName)
			    {
				    return new Column().GetSqlParameter(columnName);
			    }

			    public override SqlCeParameter GetSqlParameter(int column)
			    {
				    return new Column().GetSqlParameter(column);
			    }

			    /// <summary>
			    /// Always reports version 0; no stored table version is read.
			    /// </summary>
			    public override int GetTableVersion()
			    {
                    int version = 0;
				    return version;
			    }

			    public override int GetTableLastVersion()
			    {
                    int version = ((int)Version.Last);
				    return version;
			    }

                /// <summary>
                /// Actualiza a estrutura de dados para a última versão.
                /// Operação não reversível e sem possibilidade de rollback.
                /// </summary>
                /// <returns></returns>
			    public override bool UpdateTable()
			    {
                    // With GetTableVersion and Version.Last both 0, ok is true and the method
                    // returns true right away without touching the database.
                    int version = this.GetTableVersion();
                    bool ok = (version == (int) Version.Last);
				    // A table version newer than Version.Last is reported through Trace.Assert as
				    // a broken invariant.
				    System.Diagnostics.Trace.Assert(version <= (int) Version.Last, "CPag.UpdateTable:A versão da tabela não pode ser superior a LASTVERSION");

                    if(ok)
                        return ok;		// sem alterações
                    ok = true;

                    // não pode actualizar a versão ?
                    if(!ok)
                    {
                        this.m_status = (int)TableObj.Error.TableCode.EXCEPTION;
                        this.m_lastExceptionMessage = this.m_db.GetLastError();
                    }
                    // falhou algo durante o update ?
                    else if(ok && (version != (int)Version.Last))
                    {
                        ok = false;
                        this.m_status = (int)TableObj.Error.TableCode.EXCEPTION;
                        this.m_lastExceptionMessage = string.Format("Erro desconhecido ao actualizar a tabela {0} para a versão {1}.", NAME, (int)Version.Last);
                    }

                    return ok;
			    }

			    /// <summary>
			    /// Builds the column list in Number order, creates the table, then adds the primary
			    /// key and the indexes; it returns false at the first step that fails.
			    /// </summary>
			    public override bool CreateTable()
			    {
                    // When the table already exists, it returns true without checking for or
                    // adding the primary key.
                    if(TableUtils.ExistTable(this.m_db, NAME))		// migração da 2364, onde a db já continha algumas tabelas
                        return true;

                    Column col = new Column();
				    // Each entry is the full definition of one column, placed at its Number index;
				    // for example, NAMES[2] is "DiasPag SMALLINT NOT NULL DEFAULT '0'".
				    string [] NAMES = new string [MAX_COLUMNS];
                    NAMES[(int) Column.Number.CPag] = col.GetDescription((int) Column.Number.CPag);
                    NAMES[(int) Column.Number.Design] = col.GetDescription((int) Column.Number.Design);
                    NAMES[(int) Column.Number.DiasPag] = col.GetDescription((int) Column.Number.DiasPag);

                    // CREATE TABLE
                    if (! RALTAREL.BD.TBL.TableUtils.CreateTable(this.m_db, NAME, NAMES))
                    {
                        this.m_status = (int) TableObj.Error.TableCode.EXCEPTION;
                        this.m_lastExceptionMessage = this.m_db.GetLastError();
                        return false;
                    }

                    // The constraint and index helpers record their own errors, so only their
                    // result is passed on.
                    if(! this.CreateConstraint())
                        return false;
                    if(! this.CreateIndex())
                        return false;

                    return true;
			    }
                #endregion

                /// <summary>
                /// Adds no table-specific messages; every code is resolved by the base class.
                /// </summary>
                protected override string GetErrorPT(int code)
                {
                    return base.GetErrorPT(code);
                }

            #endregion
        #endregion
	}
}
