// Stand-in for System.Data.SqlServerCe.SqlCeCommand (SQL Server Compact): text commands run on SQLite
// after SqlCeSql translates the SQL Compact forms; TableDirect commands read a table in the order of
// an index, within the range SetRange gives.
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        SqlCeConnection m_conn;
        SqlCeTransaction m_trans;
        readonly SqlCeParameterCollection m_params = new SqlCeParameterCollection();
        string m_text = "";
        object[] m_start, m_end;

        public SqlCeCommand() { }
        public SqlCeCommand(string commandText) { CommandText = commandText; }
        public SqlCeCommand(string commandText, SqlCeConnection connection) { CommandText = commandText; m_conn = connection; }
        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction)
            : this(commandText, connection) { m_trans = transaction; }

        public override string CommandText { get { return m_text; } set { m_text = value ?? ""; } }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public string IndexName { get; set; }

        public new SqlCeConnection Connection { get { return m_conn; } set { m_conn = value; } }
        protected override DbConnection DbConnection { get { return m_conn; } set { m_conn = (SqlCeConnection)value; } }
        public new SqlCeTransaction Transaction { get { return m_trans; } set { m_trans = value; } }
        protected override DbTransaction DbTransaction { get { return m_trans; } set { m_trans = (SqlCeTransaction)value; } }
        public new SqlCeParameterCollection Parameters { get { return m_params; } }
        protected override DbParameterCollection DbParameterCollection { get { return m_params; } }

        /// <summary>Limits a TableDirect read to the index keys from start to end (both kept; null is open).</summary>
        public void SetRange(DbRangeOptions dbRangeOptions, object[] startData, object[] endData)
        {
            // dbRangeOptions is ignored here, so both ends are always inclusive and a null array
            // leaves that end open; in SQL Server Compact the options choose inclusive or
            // exclusive ends, prefix and match ranges, and whether nulls are left out.
            m_start = startData;
            m_end = endData;
        }

        public override void Cancel() { }
        /// <summary>
        /// Prepare does nothing in this stub, while SQL Server Compact prepares the command on the
        /// data source; here each execution builds its SQLite command anew.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new SqlCeParameter(); }

        internal SqliteCommand NewSqlite(string sql)
        {
            if (m_conn == null || m_conn.Inner == null) throw new InvalidOperationException("The connection is not open.");
            SqlCeTransaction t = m_trans != null && m_trans.Inner != null && m_trans.Inner.Connection != null ? m_trans : m_conn.HeldByOther();
            SqliteCommand c = (t != null ? t.Conn : m_conn).Inner.CreateCommand();
            c.CommandText = sql;
            if (t != null) c.Transaction = t.Inner;
            return c;
        }

        SqliteCommand Bound(string sql)
        {
            SqliteCommand c = NewSqlite(sql);
            foreach (SqlCeParameter p in m_params)
            {
                string name = p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName;
                c.Parameters.Add(new SqliteParameter(name, p.SqliteValue));
            }
            return c;
        }

        public override int ExecuteNonQuery()
        {
            if (CommandType == CommandType.TableDirect) throw new InvalidOperationException("TableDirect needs ExecuteReader or ExecuteResultSet.");
            try
            {
                int done;
                if (SqlCeSql.RunDdl(this, m_text, out done)) return done;
                using (SqliteCommand c = Bound(SqlCeSql.Translate(m_text)))
                    return c.ExecuteNonQuery();
            }
            catch (SqliteException e) { throw SqlCeException.From(e); }
        }

        /// <summary>Runs SQL that the stand-in itself wrote (no translation, no parameters).</summary>
        internal void Run(string sql)
        {
            using (SqliteCommand c = NewSqlite(sql)) c.ExecuteNonQuery();
        }

        internal object Scalar(string sql, params object[] args)
        {
            using (SqliteCommand c = NewSqlite(sql))
            {
                foreach (object a in args) c.Parameters.Add(new SqliteParameter { Value = a });
                return c.ExecuteScalar();
            }
        }

        internal List<object[]> Rows(string sql, params object[] args)
        {
            List<object[]> rows = new List<object[]>();
            using (SqliteCommand c = NewSqlite(sql))
            {
                foreach (object a in args) c.Parameters.Add(new SqliteParameter { Value = a });
                using (SqliteDataReader r = c.ExecuteReader())
                    while (r.Read())
                    {
                        object[] row = new object[r.FieldCount];
                        for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                        rows.Add(row);
                    }
            }
            return rows;
        }

        public override object ExecuteScalar()
        {
            SqlCeDataReader r = ExecuteReader();
            return r.Read() && r.FieldCount > 0 ? r.GetValue(0) : null;
        }

        public new SqlCeDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }
        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            // behavior is ignored here, so flags such as CloseConnection or SingleRow have no
            // effect, unlike ADO.NET providers, which honour them; all rows are read at once by
            // Fill.
            SqlCeDataReader r = new SqlCeDataReader();
            Fill(r);
            return r;
        }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(behavior); }

        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            SqlCeCommand copy = new SqlCeCommand(m_text, m_conn, m_trans)
            {
                CommandType = CommandType,
                IndexName = IndexName,
                m_start = m_start,
                m_end = m_end
            };
            foreach (SqlCeParameter p in m_params)
                copy.m_params.Add(new SqlCeParameter(p.ParameterName, p.Value));
            SqlCeResultSet rs = new SqlCeResultSet(copy, options);
            copy.Fill(rs);
            return rs;
        }

        /// <summary>Reads the rows of this command into r (with rowids where a single table is read).</summary>
        internal void Fill(SqlCeDataReader r)
        {
            string sql;
            bool withRowId;
            Type[] hints = null;
            List<object> range = new List<object>();
            string table = null;
            if (CommandType == CommandType.TableDirect)
            {
                table = m_text.Trim().Trim('[', ']');
                string[] keys = string.IsNullOrEmpty(IndexName) ? null : SqlCeSql.IndexColumns(this, table, IndexName);
                StringBuilder sb = new StringBuilder("SELECT rowid, * FROM [" + table + "]");
                string where = "";
                if (keys != null)
                {
                    where = Bound(keys, m_start, ">=", range);
                    string e = Bound(keys, m_end, "<=", range);
                    if (where.Length > 0 && e.Length > 0) where += " AND ";
                    where += e;
                }
                if (where.Length > 0) sb.Append(" WHERE ").Append(where);
                sb.Append(" ORDER BY ").Append(keys == null ? "rowid" : "[" + string.Join("],[", keys) + "]");
                sql = sb.ToString();
                withRowId = true;
                r.m_keyCols = keys;
            }
            else
            {
                sql = SqlCeSql.Translate(m_text);
                hints = SqlCeSql.Hints(this, sql);
                table = SqlCeSql.SingleTable(ref sql);
                withRowId = table != null;
            }
            try
            {
                using (SqliteCommand c = Bound(sql))
                {
                    foreach (object v in range) c.Parameters.Add(new SqliteParameter { Value = v });
                    using (SqliteDataReader dr = c.ExecuteReader())
                        r.Load(dr, withRowId, hints);
                }
            }
            catch (SqliteException e) { throw SqlCeException.From(e); }
            SqlCeResultSet rs = r as SqlCeResultSet;
            if (rs != null) rs.m_table = table;
        }

        static string Bound(string[] keys, object[] vals, string op, List<object> args)
        {
            if (vals == null || vals.Length == 0) return "";
            int n = Math.Min(keys.Length, vals.Length);
            StringBuilder cols = new StringBuilder(), marks = new StringBuilder();
            for (int i = 0; i < n; i++)
            {
                cols.Append(i == 0 ? "[" : ",[").Append(keys[i]).Append(']');
                marks.Append(i == 0 ? "?" : ",?");
                args.Add(new SqlCeParameter { Value = vals[i] }.SqliteValue);
            }
            return "(" + cols + ") " + op + " (" + marks + ")";
        }
    }
}
