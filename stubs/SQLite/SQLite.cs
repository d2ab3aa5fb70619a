// Stand-in for System.Data.SQLite (SQLiteConnection, SQLiteCommand, SQLiteDataReader, SQLiteParameter):
// thin wrappers that hand each call on to Mono.Data.Sqlite.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    /// <summary>
    /// Connection, transaction, command, parameter and reader calls go to the matching
    /// Mono.Data.Sqlite objects. A command keeps its own text, timeout, transaction and parameters,
    /// and copies them into a new inner command on each execute. Nothing is sent to the database
    /// before an execute call. The reader disposes that inner command when it is closed.
    /// </summary>
    public sealed class SQLiteConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();

        public static void CreateFile(string databaseFileName) { SqliteConnection.CreateFile(databaseFileName); }

        public override string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SQLiteTransaction(this, Inner.BeginTransaction());
        }
        protected override DbCommand CreateDbCommand() { return new SQLiteCommand { Connection = this }; }
        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SQLiteTransaction : DbTransaction
    {
        readonly SQLiteConnection m_conn;
        internal readonly SqliteTransaction Inner;

        internal SQLiteTransaction(SQLiteConnection conn, SqliteTransaction inner) { m_conn = conn; Inner = inner; }
        protected override DbConnection DbConnection { get { return m_conn; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    public sealed class SQLiteParameter : DbParameter
    {
        DbType m_type = DbType.String;
        internal bool TypeSet;    // a DbType given by the caller; otherwise the value's own type is bound

        public override DbType DbType { get { return m_type; } set { m_type = value; TypeSet = true; } }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        public override void ResetDbType() { m_type = DbType.String; TypeSet = false; }
    }

    public sealed class SQLiteCommand : DbCommand
    {
        SQLiteConnection m_conn;
        SQLiteTransaction m_trans;
        readonly SQLiteParameterCollection m_params = new SQLiteParameterCollection();

        public override string CommandText { get; set; } = "";
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new SQLiteConnection Connection { get { return m_conn; } set { m_conn = value; } }
        protected override DbConnection DbConnection { get { return m_conn; } set { m_conn = (SQLiteConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return m_params; } }
        protected override DbTransaction DbTransaction { get { return m_trans; } set { m_trans = (SQLiteTransaction)value; } }
        /// <summary>
        /// Cancel does nothing in this stub, unlike System.Data.SQLite, where it interrupts the
        /// statement running on the connection.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new SQLiteParameter(); }

        SqliteCommand Inner()
        {
            SqliteCommand c = m_conn.Inner.CreateCommand();
            c.CommandText = CommandText;
            c.CommandTimeout = CommandTimeout;
            if (m_trans != null && m_trans.Inner.Connection != null) c.Transaction = m_trans.Inner;
            foreach (DbParameter p in m_params)
            {
                SQLiteParameter lp = p as SQLiteParameter;
                SqliteParameter sp = lp != null && !lp.TypeSet ? new SqliteParameter(p.ParameterName) : new SqliteParameter(p.ParameterName, p.DbType);
                sp.Value = p.Value ?? DBNull.Value;
                c.Parameters.Add(sp);
            }
            return c;
        }

        public override int ExecuteNonQuery() { using (SqliteCommand c = Inner()) return c.ExecuteNonQuery(); }
        public override object ExecuteScalar() { using (SqliteCommand c = Inner()) return c.ExecuteScalar(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SqliteCommand c = Inner();
            return new SQLiteDataReader(c, c.ExecuteReader(behavior));
        }
    }

    public sealed class SQLiteParameterCollection : DbParameterCollection
    {
        readonly List<DbParameter> m_list = new List<DbParameter>();

        public override int Add(object value) { m_list.Add((DbParameter)value); return m_list.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { m_list.Clear(); }
        public override bool Contains(object value) { return m_list.Contains(value as DbParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)m_list).CopyTo(array, index); }
        public override int Count { get { return m_list.Count; } }
        public override IEnumerator GetEnumerator() { return m_list.GetEnumerator(); }
        public override int IndexOf(object value) { return m_list.IndexOf(value as DbParameter); }
        public override int IndexOf(string parameterName) { return m_list.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { m_list.Insert(index, (DbParameter)value); }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override void Remove(object value) { m_list.Remove(value as DbParameter); }
        public override void RemoveAt(int index) { m_list.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { m_list.RemoveAt(IndexOf(parameterName)); }
        public override object SyncRoot { get { return m_list; } }
        protected override DbParameter GetParameter(int index) { return m_list[index]; }
        protected override DbParameter GetParameter(string parameterName) { return m_list[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { m_list[index] = value; }
        protected override void SetParameter(string parameterName, DbParameter value) { m_list[IndexOf(parameterName)] = value; }
    }

    public sealed class SQLiteDataReader : DbDataReader
    {
        readonly SqliteCommand m_cmd;
        readonly SqliteDataReader m_r;

        internal SQLiteDataReader(SqliteCommand cmd, SqliteDataReader r) { m_cmd = cmd; m_r = r; }

        public override object this[int ordinal] { get { return m_r[ordinal]; } }
        public override object this[string name] { get { return m_r[name]; } }
        public override int Depth { get { return m_r.Depth; } }
        public override int FieldCount { get { return m_r.FieldCount; } }
        public override bool HasRows { get { return m_r.HasRows; } }
        public override bool IsClosed { get { return m_r.IsClosed; } }
        public override int RecordsAffected { get { return m_r.RecordsAffected; } }
        public override bool GetBoolean(int ordinal) { return m_r.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return m_r.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return m_r.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return m_r.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return m_r.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return m_r.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return m_r.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return m_r.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return m_r.GetDouble(ordinal); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override Type GetFieldType(int ordinal) { return m_r.GetFieldType(ordinal); }
        public override float GetFloat(int ordinal) { return m_r.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return m_r.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return m_r.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return m_r.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return m_r.GetInt64(ordinal); }
        public override string GetName(int ordinal) { return m_r.GetName(ordinal); }
        public override int GetOrdinal(string name) { return m_r.GetOrdinal(name); }
        public override DataTable GetSchemaTable() { return m_r.GetSchemaTable(); }
        public override string GetString(int ordinal) { return m_r.GetString(ordinal); }
        public override object GetValue(int ordinal) { return m_r.GetValue(ordinal); }
        public override int GetValues(object[] values) { return m_r.GetValues(values); }
        public override bool IsDBNull(int ordinal) { return m_r.IsDBNull(ordinal); }
        public override bool NextResult() { return m_r.NextResult(); }
        public override bool Read() { return m_r.Read(); }
        public override void Close() { m_r.Close(); m_cmd.Dispose(); }
    }
}
