/*
 * Gives a database table a shared base: it builds SQL text for select, insert, update, delete,
 * table creation, indexes, primary keys and foreign keys, runs that SQL through the IDatabase it
 * was given, and records each outcome as a status code and message. The constructor prepares four
 * commands from the column collection, so a primary key must exist before any table object can be
 * built. Browsing rows uses state shared across calls: SetKey stores key bounds and rewrites the
 * select command, GetFirst runs that command and keeps the open reader, and GetNext fills a new
 * record from each row. Every database call is followed by SetDbStatus, which GetLastStatus and
 * GetLastStatusMessage then read. Subclasses supply the engine-specific parts, such as Create,
 * Exist and index handling.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Text;
using RALTAREL.Common;
using RALTAREL.DB;
using RALTAREL.Status;

namespace RALTAREL.Table
{
    public abstract class TableBase : ITable, IDisposable, IStatus, IRecordSet
    {
        /// <summary>
        /// Only this culture's LCID is used here: GetStatusMessage passes it when looking up enum
        /// descriptions, and the Culture property can replace it.
        /// </summary>
        protected CultureInfo m_culture = new CultureInfo(0x816, false);
        protected const string PK_START = "PK_";
        protected const string IX_START = "IX_";
        protected const string FK_START = "FK_";
        /// <summary>
        /// These four commands are prepared once, in the constructor, and each is reused with new
        /// parameter values on every call. Only _cmd_rs has its text rewritten later, by SetKey.
        /// </summary>
        protected DbCommand _cmd_ins;
        protected DbCommand _cmd_upd;
        protected DbCommand _cmd_del;
        protected DbCommand _cmd_rs;
        protected string m_name;
        /// <summary>
        /// Holds the outcome of the last operation: 0 on success, -10000 for any failure the
        /// database reports (see SetDbStatus), and -9999 when Truncate finds no table.
        /// </summary>
        protected int m_status;
        protected IDatabase m_db;
        /// <summary>
        /// Named commands added through AddCommand. The table owns them, and CloseCmdList disposes
        /// them.
        /// </summary>
        protected Dictionary<string, DbCommand> m_cmdList;
        /// <summary>
        /// Lower and upper key values for browsing, kept as copies by SetKey so that later changes
        /// to the caller's arrays do not change them.
        /// </summary>
        protected object[] m_keyValBeg;
        protected object[] m_keyValEnd;
        /// <summary>
        /// The reader that GetFirst opens and GetNext advances. It stays open between calls until
        /// SetKey or Dispose closes it.
        /// </summary>
        protected DbDataReader m_recordset;
        protected IRecord m_record;
        protected IColumnColletion m_columns;
        protected IDefinition m_table_constraints;
        protected string m_statusMessage = string.Empty;
        /// <summary>
        /// Selects the key used for browsing. A value of -1 means no key, so the base select reads
        /// the whole table.
        /// </summary>
        protected int m_keyEnum = -1;

        /// <summary>
        /// Building the update and delete statements throws ArgumentException when the columns have
        /// no primary key, so constructing a table without one fails here. Each command gets its
        /// own set of parameters from the column collection.
        /// </summary>
        public TableBase(string name, IDatabase db, IColumnColletion columns)
        {
            this.m_name = name;
            this.m_db = db;
            this.m_columns = columns;
            this.m_table_constraints = columns.TableConstraints;
            this.m_cmdList = new Dictionary<string, DbCommand>();
            this._cmd_rs = this.m_db.GetCommand(this.GetQueryBaseSelect(), this.m_columns.GetDbParameters());
            this._cmd_ins = this.m_db.GetCommand(this.GetStmtInsert().ToString(), this.m_columns.GetDbParameters());
            this._cmd_upd = this.m_db.GetCommand(this.GetStmtUpdate().ToString(), this.m_columns.GetDbParameters());
            this._cmd_del = this.m_db.GetCommand(this.GetStmtDelete().ToString(), this.m_columns.GetDbParameters());
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the name is already registered, so a command
        /// name must be removed before it is reused.
        /// </summary>
        public void AddCommand(string cmdname, DbCommand cmd)
        {
            this.m_cmdList.Add(cmdname, cmd);
        }

        /// <summary>
        /// Returns true when the name is not registered, so a caller can treat "already gone" as
        /// success.
        /// </summary>
        public bool RemoveCommand(string cmdname)
        {
            if (!this.m_cmdList.ContainsKey(cmdname))
            {
                return true;
            }
            return this.m_cmdList.Remove(cmdname);
        }

        /// <summary>
        /// The parts are inserted into the statement text as given. The result is true when
        /// ExecNonQuery returns zero or more, and the status is updated either way.
        /// </summary>
        public bool AddColum(string columnname, string columndefinition)
        {
            string qry = string.Format("ALTER TABLE {0} ADD COLUMN {1} {2};", this.m_name, columnname, columndefinition);
            int num = this.m_db.ExecNonQuery(qry, new DbParameter[0]);
            this.SetDbStatus();
            return (num >= 0);
        }

        /// <summary>
        /// Takes the whole column clause, name and type together, for example "Age INTEGER".
        /// </summary>
        public bool AddColum(string fullcolumndefinition)
        {
            string qry = string.Format("ALTER TABLE {0} ADD COLUMN {1};", this.m_name, fullcolumndefinition);
            int num = this.m_db.ExecNonQuery(qry, new DbParameter[0]);
            this.SetDbStatus();
            return (num >= 0);
        }

        public virtual bool AddColumn(IColumn column)
        {
            return this.AddColum(column.Definition);
        }

        public bool AddIndex(string stmt)
        {
            int num = this.m_db.ExecNonQuery(stmt, new DbParameter[0]);
            this.SetDbStatus();
            // An index statement affects no rows (0 or -1), so only the failure code counts as failure.
            return (num != (int)DbStatus.EXCEPTION);
        }

        public abstract bool AddIndex(string idxname, bool unique, ColumnSortModeEnum order, params string[] indexedcolumn);

        /// <summary>
        /// Disposes every registered command and then empties the list, so after a Dispose the
        /// GetCommand lookups return null.
        /// </summary>
        protected void CloseCmdList()
        {
            if ((this.m_cmdList != null) && (this.m_cmdList.Count > 0))
            {
                foreach (KeyValuePair<string, DbCommand> pair in this.m_cmdList)
                {
                    pair.Value.Dispose();
                }
                this.m_cmdList.Clear();
            }
        }

        /// <summary>
        /// The reader is set to null after disposal, so calling this twice is harmless and later
        /// code can test for an open reader.
        /// </summary>
        protected void CloseRecordSet()
        {
            if (this.m_recordset != null)
            {
                this.m_recordset.Dispose();
                this.m_recordset = null;
            }
        }

        /// <summary>
        /// Runs COUNT(*) as a scalar query. If the call fails, the status shows it, and the value
        /// returned is whatever ExecScalar gives back.
        /// </summary>
        public int CountRecord()
        {
            int num = 0;
            num = this.m_db.ExecScalar<int>(string.Format("SELECT COUNT(*) FROM [{0}];", this.m_name), new DbParameter[0]);
            this.SetDbStatus();
            return num;
        }

        public virtual IRecord CreateRecord()
        {
            return new Record(this.m_columns);
        }

        public abstract bool Create();
        /// <summary>
        /// Only builds the command and does not register it. A command built here can be stored
        /// with AddCommand, or run through the Insert, Update or Delete overloads that take a
        /// DbCommand.
        /// </summary>
        public System.Data.Common.DbCommand PrepCmdStmt(string qry, params System.Data.Common.DbParameter[] parameters)
        {
            return m_db.GetCommand(qry, parameters);
        }
        /// <summary>
        /// SetKey calls this to rebuild the browsing query. With no key (-1), the result is the
        /// whole-table select. Subclasses override this to build keyed queries.
        /// </summary>
        protected virtual System.Text.StringBuilder BuildRecordSetQry()
        {
            System.Text.StringBuilder strBld = new System.Text.StringBuilder();
            int key = m_keyEnum;
            if (key == -1)
            {
                strBld = strBld.Append(GetQueryBaseSelect());
                return strBld;
            }
            else return strBld;            
        }
        public abstract bool DeleteColumn(string columnname);
        public abstract bool ExistColumn(string columnname);

        public virtual bool ExistColumn(IColumn column)
        {
            return this.ExistColumn(column.Name);
        }

        public abstract bool Exist();
        public abstract bool DeleteIndex(string idxname);
        public abstract bool ExistIndex(string indexname);

        /// <summary>
        /// Binds the record's values to the delete command, which is prepared from GetStmtDelete,
        /// so only the primary key values decide which rows are removed.
        /// </summary>
        public virtual bool Delete(IRecord record)
        {
            return this.ExecStmt(record, this._cmd_del);
        }

        public bool Delete(DbCommand prepared)
        {
            return this.ExecStmt(prepared);
        }

        /// <summary>
        /// Acts on the current record, which is the one GetNext last filled or one assigned through
        /// Record.
        /// </summary>
        public virtual bool Delete(int mode)
        {
            return this.Delete(this.m_record);
        }

        /// <summary>
        /// If the table does not exist, nothing runs, the status is left unchanged, and the method
        /// still returns true.
        /// </summary>
        public bool Drop()
        {
            int num = 0;
            if (this.Exist())
            {
                num = this.m_db.ExecNonQuery(string.Format("DROP TABLE [{0}];", this.m_name), new DbParameter[0]);
                this.SetDbStatus();
            }
            return (num >= 0);
        }

        /// <summary>
        /// Closes the open reader and the registered commands. The four commands built in the
        /// constructor are not part of that list.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            this.CloseRecordSet();
            this.CloseCmdList();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
      
        /// <summary>
        /// Applying the current key again closes any reader left from an earlier pass and rewrites
        /// the select, so each call starts again from the first matching row. The result is false
        /// if the query returns no rows.
        /// </summary>
        public virtual bool GetFirst()
        {
            this.SetKey(this.m_keyEnum, this.m_keyValBeg, this.m_keyValEnd);
            this.m_recordset = this.m_db.ExecReader(this._cmd_rs);
            return this.GetNext();
        }
        /// <summary>
        /// Seeks by the key set last: the given values become both bounds.
        /// </summary>
        public virtual bool Get(params object[] keyval)
        {
            this.SetKey(this.m_keyEnum, keyval, keyval);
            return this.GetFirst();
        }
        public virtual bool GetLast()
        {
            throw new NotImplementedException("TableBase:Last.");
        }
        /// <summary>
        /// A new record is created on every call, so a record taken from an earlier call keeps its
        /// values. When no rows are left, Record holds an empty record. Calling this before
        /// GetFirst fails, because no reader is open yet.
        /// </summary>
        public virtual bool GetNext()
        {
            this.m_record = this.CreateRecord();
            bool flag = this.m_recordset.Read();
            if (flag)
            {
                // Copies the whole row at once. The values keep the column order of the select,
                // which for SELECT * is the table's own column order.
                object[] destination = new object[this.m_recordset.FieldCount];
                this.m_recordset.GetValues(destination);
                this.m_record.SetValues(destination);
            }
            return flag;
        }

        public int GetLastStatus()
        {
            return this.m_status;
        }

        public string GetLastStatusMessage()
        {
            return this.GetStatusMessage(this.GetLastStatus());
        }

        /// <summary>
        /// Reads only the first row and returns a clone of it, so the record stays usable after the
        /// RecordSet is disposed. The result is null when no row comes back.
        /// </summary>
        public virtual IRecord GetRecord(string qry, params DbParameter[] param)
        {
            IRecord target = null;
            DbDataReader del = this.m_db.ExecReader(qry, param);
            this.SetDbStatus();
            using (RecordSet set = new RecordSet(del, this))
            {
                if (set.Read())
                {
                    target = (IRecord)set.Record.Clone();
                }
            }
            return target;
        }

        /// <summary>
        /// Same as the query overload, but runs a command the caller has already prepared.
        /// </summary>
        public virtual IRecord GetRecord(DbCommand prepcmd)
        {
            IRecord target = null;
            DbDataReader del = this.m_db.ExecReader(prepcmd);
            this.SetDbStatus();
            using (RecordSet set = new RecordSet(del, this))
            {
                if (set.Read())
                {
                    target = (IRecord)set.Record.Clone();
                }
            }
            return target;
        }

        /// <summary>
        /// Returns null, rather than throwing, for a name that is not registered.
        /// </summary>
        public DbCommand GetCommand(string cmdname)
        {
            if (this.m_cmdList.ContainsKey(cmdname))
            {
                return this.m_cmdList[cmdname];
            }
            return null;
        }

        /// <summary>
        /// Returns null when the status is negative. Because SetDbStatus turns every negative
        /// database status into -10000, this means the database reported a failure. The caller
        /// disposes the RecordSet it receives.
        /// </summary>
        public virtual RecordSet GetRecordSet(string qry, params DbParameter[] param)
        {
            DbDataReader reader = this.m_db.ExecReader(qry, param);
            this.SetDbStatus();
            if (this.m_status < 0)
            {
                return null;
            }
            return new RecordSet(reader, this);
        }

        /// <summary>
        /// This overload is stricter and returns null for any status other than 0, not only for
        /// negative ones.
        /// </summary>
        public virtual RecordSet GetRecordSet(DbCommand prepcmd)
        {
            DbDataReader reader = this.m_db.ExecReader(prepcmd);
            this.SetDbStatus();
            if (this.m_status != 0)
            {
                return null;
            }
            return new RecordSet(reader, this);
        }

        /// <summary>
        /// Code -10000 gives back the message taken from the database by SetDbStatus. Any other
        /// code is looked up as a TableStatus description for the current culture's LCID, with a
        /// fixed text as the fallback when that lookup is empty.
        /// </summary>
        public virtual string GetStatusMessage(int code)
        {
            if (code == -10000)
            {
                return this.m_statusMessage;
            }
            string description = ((TableStatus)code).GetDescription(this.m_culture.LCID);
            if (!string.IsNullOrEmpty(description))
            {
                return description;
            }
            return "Tablebase.GetErrorPT:Error code not defined.";
        }

        public bool Insert(DbCommand prepared)
        {
            return this.ExecStmt(prepared);
        }

        public virtual bool Insert(IRecord record)
        {
            return this.ExecStmt(record, this._cmd_ins);
        }

        /// <summary>
        /// Inserts the current record, whether GetNext filled it or it was assigned through Record.
        /// </summary>
        public virtual bool Insert()
        {
            return this.Insert(this.m_record);
        }

        /// <summary>
        /// The auto-increment column is left out, so the database generates its value. Example:
        /// columns Id (auto-increment index 0), Name and Age give "INSERT INTO T(Name,Age)
        /// VALUES(pName,pAge);", where pName and pAge stand for each column's ParamName. If
        /// AutoIncIndex matches no column, every column is included.
        /// </summary>
        public virtual System.Text.StringBuilder GetStmtInsert()
        {
            bool flag = true;
            int autoIncIndex = this.m_columns.AutoIncIndex;
            StringBuilder builder = new StringBuilder();
            StringBuilder builder2 = new StringBuilder("VALUES(");
            builder.AppendFormat("INSERT INTO {0}(", this.m_name);
            int index = 0;
            while (index < this.m_columns.Columns.Length)
            {
                if (index != autoIncIndex)
                {
                    // The flag keeps the comma away from the first column that is written, which
                    // may not be index 0 when the auto-increment column comes first.
                    if (flag)
                    {
                        builder.AppendFormat("{0}", this.m_columns[index].Name);
                        builder2.AppendFormat("{0}", this.m_columns[index].ParamName);
                        flag = false;
                    }
                    else
                    {
                        builder.AppendFormat(",{0}", this.m_columns[index].Name);
                        builder2.AppendFormat(",{0}", this.m_columns[index].ParamName);
                    }
                }
                index++;
            }
            builder.Append(")");
            builder2.Append(");");
            builder.AppendFormat(" {0}", builder2.ToString());
            return builder;
        }

        /// <summary>
        /// The SET list leaves out auto-increment and primary key columns, and the WHERE clause
        /// matches on every key column. Example: key Id with columns Name and Age gives "UPDATE T
        /// SET [Name]=pName,[Age]=pAge WHERE [Id]=pId;".
        /// </summary>
        public virtual System.Text.StringBuilder GetStmtUpdate()
        {
            PrimaryKey pKeys = this.m_columns.PrimaryKeys;
            if ((pKeys == null) || (pKeys.PKeyIndex.Length < 1))
            {
                throw new ArgumentException("SQLiteTableBase.GetStmtUpdate:Can't update record without primary key.");
            }
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("UPDATE {0}", this.m_name);
            bool flag = false;
            bool flag2 = true;
            for (int index = 0; index < this.m_columns.Columns.Length; index++)
            {
                flag = false;
                if (!this.m_columns.Columns[index].AutoIncrement)
                {
                    // Checks whether this column index is one of the key indexes. Key columns
                    // belong in the WHERE clause, not in SET.
                    for (int i = 0; i < pKeys.PKeyIndex.Length; i++)
                    {
                        if (index == pKeys.PKeyIndex[i])
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        if (flag2)
                        {
                            builder.AppendFormat(" SET [{0}]={1}", this.m_columns[index].Name, this.m_columns[index].ParamName);
                            flag2 = false;
                        }
                        else
                        {
                            builder.AppendFormat(",[{0}]={1}", this.m_columns[index].Name, this.m_columns[index].ParamName);
                        }
                    }
                }
            }
            StringBuilder builder2 = new StringBuilder();
            builder2.AppendFormat("WHERE [{0}]={1}", pKeys.PKey[0].Name, pKeys.PKey[0].ParamName);
            if (pKeys.PKey.Length > 1)
            {
                int num2 = 1;
                while (num2 < pKeys.PKeyIndex.Length)
                {
                    builder2.AppendFormat(" AND [{0}]={1}", pKeys.PKey[num2].Name, pKeys.PKey[num2].ParamName);
                    num2++;
                }
            }
            builder2.Append(";");
            builder.AppendFormat(" {0}", builder2.ToString());
            return builder;
        }

        /// <summary>
        /// Matches every primary key column. Example: a composite key (A, B) on table T gives
        /// "DELETE FROM T WHERE [A]=pA AND [B]=pB;".
        /// </summary>
        public virtual System.Text.StringBuilder GetStmtDelete()
        {
            StringBuilder builder = new StringBuilder();
            PrimaryKey pKeys = this.m_columns.PrimaryKeys;
            if ((pKeys == null) || (pKeys.PKeyIndex.Length < 1))
            {
                throw new ArgumentException("SQLiteTableBase.GetStmtDelete:Can't delete record without primary key.");
            }
            builder.AppendFormat("DELETE FROM {0} WHERE [{1}]={2}", this.m_name, pKeys.PKey[0].Name, pKeys.PKey[0].ParamName);
            if (pKeys.PKey.Length > 1)
            {
                for (int i = 1; i < pKeys.PKey.Length; i++)
                {
                    builder.AppendFormat(" AND [{0}]={1}", pKeys.PKey[i].Name, pKeys.PKey[i].ParamName);
                }
            }
            builder.Append(";");
            return builder;
        }

        /// <summary>
        /// Each entry is a complete column or constraint clause, written as it is, one per line,
        /// with commas between entries. The assertions check that a name and at least one entry are
        /// given.
        /// </summary>
        public static StringBuilder GetStmtCreateTable(string tname, params string[] columndescriction)
        {
            System.Diagnostics.Trace.Assert(!string.IsNullOrEmpty(tname), "SQLiteTableBase.QueryCreateTable: Isn't possible to create table without name..");
            System.Diagnostics.Trace.Assert((columndescriction != null) && (columndescriction.Length > 0), "SQLiteTableBase.QueryCreateTable: The table must have at least one column.");
            StringBuilder builder = new StringBuilder("CREATE TABLE ");
            builder.Append(tname);
            builder.Append("(\r\n");
            for (int i = 0; i < columndescriction.Length; i++)
            {
                if (i != 0)
                {
                    builder.Append(",\r\n");
                }
                builder.Append(columndescriction[i]);
            }
            builder.Append("\r\n);");
            return builder;
        }

        /// <summary>
        /// Each entry is "column" or "column modifier". Only the first word is bracketed, unless it
        /// is already bracketed. Example: entries "Name" and "[Age] DESC" with order NONE give
        /// "CREATE INDEX IX_A ON [T]([Name],[Age] DESC);".
        /// </summary>
        public static StringBuilder GetStmtCreateIndex(string idxname, string tname, bool unique, bool ifnotexists, ColumnSortModeEnum order, params string[] indexedcolumn)
        {
            System.Diagnostics.Trace.Assert(!string.IsNullOrEmpty(tname), "TableBase.CreateIndex: Table name must not be null.");
            System.Diagnostics.Trace.Assert(!string.IsNullOrEmpty(idxname), "TableBase.CreateIndex: Index name must not be null.");
            System.Diagnostics.Trace.Assert((indexedcolumn != null) && (indexedcolumn.Length > 0), "TableBase.CreateIndex: Must to have at least onde index column.");
            StringBuilder builder = new StringBuilder();
            string[] strArray = null;
            string str = null;
            builder.Append(string.Format("CREATE {0}INDEX ", unique ? "UNIQUE " : string.Empty));
            builder.Append(idxname);
            builder.Append(" ON ");
            builder.AppendFormat("[{0}]", tname);
            builder.Append("(");
            for (int i = 0; i < indexedcolumn.Length; i++)
            {
                if (i != 0)
                {
                    builder.Append(",");
                }
                str = indexedcolumn[i];
                strArray = str.Split(new char[] { ' ' });
                if ((strArray != null) && (strArray.Length > 0))
                {
                    if (!strArray[0].StartsWith("[") || !strArray[0].EndsWith("]"))
                    {
                        string str3 = string.Format("[{0}]", strArray[0]);
                        str = str.Replace(strArray[0], str3);
                    }
                }
                builder.AppendFormat("{0}", str);
            }
            // The sort keyword is written once, after the last column, not after each column.
            if (order != ColumnSortModeEnum.NONE)
            {
                builder.AppendFormat(" {0}", order.ToString().ToUpper());
            }
            builder.Append(");");
            return builder;
        }

        /// <summary>
        /// The sort keyword, if any, follows every column, and the key name is bracketed by
        /// RenomearNome. Example: write_constraint true, name PK_T and columns Id and Code give
        /// "CONSTRAINT [PK_T] PRIMARY KEY ([Id] S,[Code] S)", where S is the sort member's name in
        /// upper case. With NONE, an empty string follows each name instead.
        /// </summary>
        public static StringBuilder GetStmtCreatePK(bool write_constraint, string pk_name, ColumnSortModeEnum sort, params string[] columnsname)
        {
            string[] strArray = null;
            string columnName = null;
            string str = (sort != ColumnSortModeEnum.NONE) ? sort.ToString().ToUpper() : string.Empty;
            StringBuilder builder = new StringBuilder();
            StringBuilder builder2 = new StringBuilder(10);
            for (int i = 0; i < columnsname.Length; i++)
            {
                if (i != 0)
                {
                    builder2.Append(",");
                }
                columnName = columnsname[i];
                strArray = columnName.Split(new char[] { ' ' });
                if ((strArray != null) && (strArray.Length > 0))
                {
                    if (!strArray[0].StartsWith("[") || !strArray[0].EndsWith("]"))
                    {
                        string str3 = string.Format("[{0}]", strArray[0]);
                        columnName = columnName.Replace(strArray[0], str3);
                    }
                }
                builder2.AppendFormat("{0} {1}", columnName, str);
            }
            pk_name = RenomearNome(pk_name);
            builder.AppendFormat("{0}{1} PRIMARY KEY ({2})", write_constraint ? "CONSTRAINT " : string.Empty, pk_name, builder2.ToString());
            return builder;
        }

        /// <summary>
        /// Wraps the name in brackets unless it already starts with "[" and ends with "]". For
        /// example, "X" becomes "[X]", while "[X]" is left unchanged.
        /// </summary>
        private static string RenomearNome(string name)
        {
            if (!name.StartsWith("[") || !name.EndsWith("]"))
            {
                string str = string.Format("[{0}]", name);
                name = name.Replace(name, str);
            }
            return name;
        }
        /// <summary>
        /// Both the constraint name and the referenced table name are bracketed. With no column
        /// names, the column list is empty, and the method returns an empty builder.
        /// </summary>
        public static StringBuilder GetStmtCreateFK(bool write_constraint, string fk_name, string tableRefname, OnDeleteOnUpdateEnum ondelete, OnDeleteOnUpdateEnum onupdate, params string[] columnsname)
        {
            string[] strArray = null;
            string columnName = null;
            StringBuilder builder = new StringBuilder();
            StringBuilder builder2 = new StringBuilder(10);
            fk_name = RenomearNome(fk_name);
            tableRefname = RenomearNome(tableRefname);
            for (int i = 0; i < columnsname.Length; i++)
            {
                if (i != 0)
                {
                    builder2.Append(",");
                }
                columnName = columnsname[i];
                strArray = columnName.Split(new char[] { ' ' });
                if ((strArray != null) && (strArray.Length > 0))
                {
                    if (!strArray[0].StartsWith("[") || !strArray[0].EndsWith("]"))
                    {
                        string str3 = string.Format("[{0}]", strArray[0]);
                        columnName = columnName.Replace(strArray[0], str3);
                    }
                }
                builder2.AppendFormat("{0}", columnName);
            }
            if (builder2.Length > 0)
            {
                builder.AppendFormat("{0}{1} FOREIGN KEY ({2}) REFERENCES\r\n {3}({4})", write_constraint ? "CONSTRAINT " : string.Empty, fk_name, builder2.ToString(), tableRefname, builder2.ToString());
                // NoAction writes no clause at all, so the database applies its own default.
                if (ondelete != OnDeleteOnUpdateEnum.NoAction)
                {
                    builder.Append(" ON DELETE");
                    switch (ondelete)
                    {
                        case OnDeleteOnUpdateEnum.Cascade:
                            builder.Append(" CASCADE");
                            break;

                        case OnDeleteOnUpdateEnum.SetNull:
                            builder.Append(" SET NULL");
                            break;

                        case OnDeleteOnUpdateEnum.SetDefault:
                            builder.Append(" SET DEFAULT");
                            break;

                        case OnDeleteOnUpdateEnum.Restrict:
                            builder.Append(" RESTRICT");
                            break;
                    }
                }
                if (onupdate != OnDeleteOnUpdateEnum.NoAction)
                {
                    builder.Append(" ON UPDATE");
                    switch (onupdate)
                    {
                        case OnDeleteOnUpdateEnum.Cascade:
                            builder.Append(" CASCADE");
                            break;

                        case OnDeleteOnUpdateEnum.SetNull:
                            builder.Append(" SET NULL");
                            break;

                        case OnDeleteOnUpdateEnum.SetDefault:
                            builder.Append(" SET DEFAULT");
                            break;

                        case OnDeleteOnUpdateEnum.Restrict:
                            builder.Append(" RESTRICT");
                            break;
                    }
                }
            }
            return builder;
        }

        /// <summary>
        /// Creates a fresh parameter that carries only the column's parameter name. The caller sets
        /// its value.
        /// </summary>
        public System.Data.Common.DbParameter GetDbParameter(int pos)
        {
            DbParameter parameter = this.m_db.CreateParameter();
            parameter.ParameterName = this.m_columns[pos].ParamName;
            return parameter;
        }

        public System.Data.Common.DbParameter[] GetDbParameters()
        {
            return this.m_columns.GetDbParameters();
        }

        /// <summary>
        /// Both the constructor and BuildRecordSetQry use this as the whole-table query.
        /// </summary>
        public string GetQueryBaseSelect()
        {
            return string.Format("SELECT * FROM [{0}];", this.m_name);
        }

        /// <summary>
        /// Closing the reader first matters, because the rewritten command must not be run while
        /// the old reader is still open. A key other than -1 needs a start value, while the end
        /// value may be null.
        /// </summary>
        public virtual void SetKey(int keyEnum, object[] start, object[] end)
        {
            this.CloseRecordSet();
            this.m_keyEnum = keyEnum;
            if ((keyEnum != -1) && (start == null))
            {
                throw new ArgumentNullException("TableBase:SetKey: With this index start value can't be null.");
            }
            this.m_keyValBeg = (start == null) ? null : (object[])start.Clone();
            this.m_keyValEnd = (end == null) ? null : (object[])end.Clone();
           
            this._cmd_rs.CommandText = this.BuildRecordSetQry().ToString();

        }

        /// <summary>
        /// Turns any negative database status into -10000, so callers test one failure code. For
        /// example, a database status of -1 is stored as -10000, and GetStatusMessage then returns
        /// the database's own message.
        /// </summary>
        protected void SetDbStatus()
        {
            this.m_status = this.m_db.GetLastStatus();
            if (this.m_status < 0)
            {
                this.m_status = -10000;
            }
            this.m_statusMessage = this.m_db.GetLastStatusMessage();
        }

        /// <summary>
        /// Deletes every row but keeps the table. When the table is missing, nothing runs, the
        /// status becomes -9999, and the method returns false because num stays -1.
        /// </summary>
        public virtual bool Truncate()
        {
            int num = -1;
            if (this.Exist())
            {
                num = this.m_db.ExecNonQuery(string.Format("DELETE FROM [{0}];", this.m_name), new DbParameter[0]);
                this.SetDbStatus();
            }
            else
            {
                this.m_status = -9999;
            }
            return (num >= 0);
        }

        /// <summary>
        /// Both checks run before any value is bound. A null record leaves the command's current
        /// parameter values in place, so a command filled by hand can be run again.
        /// </summary>
        protected bool ExecStmt(IRecord record, DbCommand prepared)
        {
            if (prepared == null)
            {
                throw new ArgumentNullException("TableBase.ExecStmt: prepared command can't be null.");
            }
            if (prepared.Parameters.Count <= 0)
            {
                throw new ArgumentNullException("TableBase.ExecStmt: prepared command must have at least a parameter.");
            }
            if (record != null)
            {
                this.m_db.SetParametersValues(prepared, record.GetValues());
            }
            return this.ExecStmt(prepared);
        }

        /// <summary>
        /// Success means ExecNonQuery returned zero or more, so a statement that matched no rows
        /// still counts as success. The status is set after every run.
        /// </summary>
        protected bool ExecStmt(DbCommand prepared)
        {
            if (prepared == null)
            {
                throw new ArgumentNullException("TableBase.ExecStmt: prepared command can't be null.");
            }
            if (prepared.Parameters.Count <= 0)
            {
                throw new ArgumentNullException("TableBase.ExecStmt: prepared command must have at least a parameter.");
            }
            int num = this.m_db.ExecNonQuery(prepared);
            this.SetDbStatus();
            return (num >= 0);
        }

        public bool Update(DbCommand prepared)
        {
            return this.ExecStmt(prepared);
        }

        public virtual bool Update(IRecord record)
        {
            return this.ExecStmt(record, this._cmd_upd);
        }

        public virtual bool Update()
        {
            return this.Update(this.m_record);
        }

        /// <summary>
        /// Assigning a record here lets the parameterless Insert, Update and Delete act on it
        /// without browsing first.
        /// </summary>
        public IRecord Record
        {
            get
            {
                return this.m_record;
            }
            set
            {
                this.m_record = value;
            }
        }

        public string Name
        {
            get
            {
                return this.m_name;
            }
        }

        /// <summary>
        /// Changing the culture changes which enum description GetStatusMessage returns.
        /// </summary>
        public CultureInfo Culture
        {
            get
            {
                return this.m_culture;
            }
            set
            {
                this.m_culture = value;
            }
        }

        public PrimaryKey PKey
        {
            get
            {
                return this.m_columns.PrimaryKeys;
            }
        }

        public int AutoIncIndex
        {
            get
            {
                return this.m_columns.AutoIncIndex;
            }
        }

        /// <summary>
        /// These are the codes that m_status can hold. EXCEPTION has the same value that
        /// SetDbStatus stores for any database failure.
        /// </summary>
        public enum TableStatus
        {
            [EnumDescription("Erro desconhecido.", LCID = 0x816)]
            EXCEPTION = -10000,
            [EnumDescription("Tabela inexistente")]
            TB_TABLE_NOT_EXISTS = -9999,
            [EnumDescription("OK")]
            OK = 0
        }
    }
}
