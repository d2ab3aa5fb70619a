/*
 * Implements table operations for a database reached through IDatabase: creating the table and its
 * indexes, checking for tables, indexes and columns, and building parameterized INSERT, UPDATE and
 * DELETE statements from a record and the column collection. Statements run through
 * m_db.ExecNonQuery or ExecScalar, and every method except ExistColumn and DeleteColumn then calls
 * SetDbStatus. Success is judged from the returned count: most methods accept any non-negative
 * value, while UpdateQry needs at least one changed row. Update and delete locate rows by the
 * primary key and throw when none is defined.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.Data.Common;
using RALTAREL.DB;

namespace RALTAREL.Table
{
    public class SQLiteTableBase : TableBase
    {
        public const string MASTER_TABLE_NAME = "sqlite_master";

        public SQLiteTableBase (string name, IDatabase db, IColumnColletion columns):base (name, db, columns)
        {
        }

        public override bool Create()
        {
            // If the table already exists, Create returns true without running any DDL, so the
            // index definitions are not re-applied either.
            if (Exist())
                return true;

            int tableConstraintLen = m_table_constraints == null ? 0 : m_table_constraints.Definition.Length;
            // Column definitions come first and table constraints are appended after them. For
            // example, 3 columns and 1 constraint give 4 entries, with the constraint at index 3.
            string[] totalDefinition = new string[m_columns.Columns.Length + tableConstraintLen];
            m_columns.GetDefinitions().CopyTo(totalDefinition, 0);
            if (tableConstraintLen > 0)
                m_table_constraints.Definition.CopyTo(totalDefinition, m_columns.Columns.Length);

            int rnum = m_db.ExecNonQuery(GetStmtCreateTable(m_name, totalDefinition).ToString(), new DbParameter[0]);

            if (rnum >= 0 && m_columns.Indexes != null && m_columns.Indexes.Definition.Length > 0)
            {
                // The indexes are created in order, and the loop stops at the first statement that
                // returns a negative count; the table itself is kept in that case.
                for (int i = 0; i < m_columns.Indexes.Definition.Length && rnum >= 0; i++)
                {
                    rnum = m_db.ExecNonQuery(m_columns.Indexes.Definition[i], new DbParameter[0]);
                }
            }

            SetDbStatus();
            return rnum >= 0;
        }

        /// <summary>
        /// The table name is passed as a parameter, and any non-empty name returned means the table
        /// exists.
        /// </summary>
        public override bool Exist()
        {
            DbParameter p1 = m_db.CreateParameter();
            p1.ParameterName = "@param";
            p1.Value = m_name;

            string qry = string.Format("SELECT TOP (1) TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME=@param;");
            string val = m_db.ExecScalar<string>(qry, p1);
            SetDbStatus();

            return !string.IsNullOrEmpty(val);
        }

        /// <summary>
        /// Inserts the record into the table; the auto-increment column is left out.
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public bool InsertWQry(IRecord record)
        {
            return InsertWQry(record, ConflictEnum.Abort);
        }

        /// <summary>
        /// The parameter array has a slot for every field, including the auto-increment one, but
        /// the column list and the VALUES list skip that column so the database assigns it.
        /// </summary>
        public bool InsertWQry(IRecord record, ConflictEnum onconflit)
        {
            bool first = true;
            int autoIncIndex = m_columns.AutoIncIndex;
            SQLiteParameter[] parameters = new SQLiteParameter[record.FieldCount];
            StringBuilder Qry = new StringBuilder ();
            StringBuilder valuList = new StringBuilder("VALUES(");
            Qry.AppendFormat("INSERT INTO {0}(", m_name);
            for (int i = 0; i < record.FieldCount; i++)
            {
                parameters[i] = m_columns[i].GetDbParameter<SQLiteParameter>();
                parameters[i].Value = record.GetValue(i);
                if (i == autoIncIndex)
                    continue;
                if (first)
                {
                    Qry.AppendFormat("{0}", m_columns[i].Name);
                     valuList.AppendFormat ("{0}", parameters[i].ParameterName); 
                    first = false;
                }
                else
                {
                    Qry.AppendFormat(",{0}",m_columns[i].Name);
                    valuList.AppendFormat(",{0}", parameters[i].ParameterName);
                }
            }
            Qry.Append(")");
            valuList.Append(");");
            // For example, with columns id (auto-increment), name and age, the text becomes
            // "INSERT INTO t(name,age) VALUES(" followed by the name and age parameter names and
            // ");".
            Qry.AppendFormat(" {0}", valuList.ToString());

            int val = m_db.ExecNonQuery(Qry.ToString(), parameters);
            SetDbStatus();
            return val >= 0;
        }

        /// <summary>
        /// Deletes the record identified by its primary key values.
        /// </summary>
        public virtual bool DeleteQry(IRecord record)
        {
            PrimaryKey pkey = m_columns.PrimaryKeys;
            // A primary key with no columns counts as missing and throws ArgumentException before
            // any SQL is built.
            if (pkey == null || pkey.PKeyIndex.Length < 1)
                throw new ArgumentException("SQLiteTableBase.Delete:Can't delete record without primary key.");

            SQLiteParameter[] parameters = new SQLiteParameter[pkey.PKeyIndex.Length];
            for (int i = 0; i < pkey.PKeyIndex.Length; i++)
            {
                parameters[i] = pkey.PKey[i].GetDbParameter<SQLiteParameter>();
                parameters[i].Value = record.GetValue(pkey.PKeyIndex[i]);
            }

            StringBuilder Qry = new StringBuilder();
            // Every key column is joined with AND. For example, keys a and b give "DELETE FROM t
            // WHERE [a]=… AND [b]=…;".
            Qry.AppendFormat("DELETE FROM {0} WHERE [{1}]={2}",m_name,pkey.PKey[0].Name,pkey.PKey[0].ParamName);
            if (parameters.Length > 1)
            {
                for (int i = 1; i < pkey.PKeyIndex.Length; i++)
                {
                    Qry.AppendFormat(" AND [{0}]={1}",pkey.PKey[i].Name,pkey.PKey[i].ParamName);
                }
            }
            Qry.Append(";");

            int val = m_db.ExecNonQuery(Qry.ToString(), parameters);
            SetDbStatus();
            // Any non-negative count counts as success, so deleting a row that does not exist
            // still returns true.
            return val >= 0;
        }


        public virtual bool UpdateQry(IRecord record)
        {
            PrimaryKey pkey = m_columns.PrimaryKeys;
            if (pkey == null || pkey.PKeyIndex.Length < 1)
                throw new ArgumentException("SQLiteTableBase.Update:Can't update record without primary key.");

            // Parameters are bound for every field, while the SET clause below names only the
            // non-key, non-auto-increment columns and the WHERE clause names the keys.
            SQLiteParameter[] parameters = new SQLiteParameter[record.FieldCount];               
            for (int i = 0; i < record.FieldCount; i++)
            {
                parameters[i] = m_columns[i].GetDbParameter<SQLiteParameter>();
                parameters[i].Value = record.GetValue(i);
            }
            
            // Qry0 = UPDATE m_name set [f2]=@f2,[f3]=@f3..... where [f1]=@f1 and [f4]=@f4
            StringBuilder Qry = new StringBuilder();
            Qry.AppendFormat("UPDATE {0}",m_name);
            bool selectfield;
            bool first = true;
            for (int i = 0; i < record.FieldCount; i++)
            {
                selectfield = false;
                // Here the auto-increment column comes from the record's own AutoIncIndex, not
                // from the column collection used by InsertWQry.
                if (i != record.AutoIncIndex)
                {
                    for (int j = 0; j < pkey.PKeyIndex.Length; j++)
                    {
                        if (i == pkey.PKeyIndex[j])
                        {
                            selectfield = true;
                            break;
                        }
                    }
                    if (!selectfield)
                    {
                        if (first)
                        {
                            Qry.AppendFormat(" SET [{0}]={1}",m_columns[i].Name,parameters[i].ParameterName);
                            first = false;
                        }
                        else
                        {
                            Qry.AppendFormat(",[{0}]={1}", m_columns[i].Name, parameters[i].ParameterName);
                        }
                    }
                }
            }
            
            StringBuilder qryWhere = new StringBuilder();

            qryWhere.AppendFormat("WHERE [{0}]={1}",pkey.PKey[0].Name,pkey.PKey[0].ParamName);
            if (pkey.PKey.Length > 1)
            {
                for (int i = 1; i < pkey.PKeyIndex.Length; i++)
                {
                    qryWhere.AppendFormat(" AND [{0}]={1}",pkey.PKey[i].Name,pkey.PKey[i].ParamName);
                }
            }
            qryWhere.Append(";");
            Qry.AppendFormat(" {0}",qryWhere.ToString());
            int val = m_db.ExecNonQuery(Qry.ToString(), parameters);
            SetDbStatus();
            // Unlike insert and delete, update is true only when at least one row changed; a key
            // that matches nothing returns false.
            return val > 0;
        }

        /// <summary>
        /// Builds the CREATE INDEX text with TableBase.GetStmtCreateIndex for the given columns and
        /// sort order, then runs it without parameters.
        /// </summary>
        public override bool AddIndex(string idxname, bool unique,
            ColumnSortModeEnum order, params string[] indexedcolumn)
        {
            int val = m_db.ExecNonQuery(TableBase.GetStmtCreateIndex(idxname,m_name,
                unique, true, order, indexedcolumn).ToString(), new DbParameter[0]);
            SetDbStatus();
            return val >= 0;
        }

        /// <summary>
        /// Both the index name and the table name are parameters, so an index with the same name on
        /// another table does not count.
        /// </summary>
        public override bool ExistIndex(string indexname)
        {
            DbParameter p1 = m_db.CreateParameter();
            p1.ParameterName = "@param";
            p1.Value = indexname;
            DbParameter p2 = m_db.CreateParameter();
            p2.ParameterName = "@pTname";
            p2.Value = m_name;

            string qry = string.Format("SELECT TOP (1) INDEX_NAME FROM INFORMATION_SCHEMA.INDEXES WHERE TABLE_NAME=@pTname AND INDEX_NAME=@param;");
            string val = m_db.ExecScalar<string>(qry, p1,p2);
            SetDbStatus();

            return !string.IsNullOrEmpty(val);
        }

        public override bool DeleteIndex(string idxname)
        {
            // The index name is written directly into the SQL text, not passed as a parameter.
            string qry = string.Format("DROP INDEX {0};", idxname);
            int val = m_db.ExecNonQuery(qry, new DbParameter[0]);
            SetDbStatus();
            return val >= 0;
        }

        public override bool ExistColumn(string columnname)
        {
            bool ret = false;

            string pt0 = "@pTname";
            string pc0 = "@pCname";
            DbParameter p1 = m_db.CreateParameter();
            p1.ParameterName = pt0;
            p1.Value = m_name;
            DbParameter p2 = m_db.CreateParameter();
            p2.ParameterName = pc0;
            p2.Value = columnname;

            // The same lookup pattern as ExistIndex, but this method does not call SetDbStatus
            // afterwards.
            string qry = string.Format("SELECT TOP (1) COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME={0} AND COLUMN_NAME={1};",pt0,pc0);
            string val = m_db.ExecScalar<string>(qry, p1,p2);
            ret = !string.IsNullOrEmpty(val);
            return ret;
        }

        public override bool DeleteColumn(string columnname)
        {
            // Always returns false and never touches the database.
            return false;
        }
    }
}
