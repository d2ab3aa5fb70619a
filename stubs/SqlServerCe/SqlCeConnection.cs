// Stand-in for System.Data.SqlServerCe.SqlCeConnection / SqlCeTransaction (SQL Server Compact):
// one SQLite database file (Mono.Data.Sqlite) per .SDF path. SQL Compact locks rows, SQLite the whole
// file: while a connection holds a transaction on a file, the other connections of this process (same
// thread) to that file run their commands in it, so they neither wait on it nor it on them.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        string m_connStr = "";
        internal SqliteConnection Inner;
        internal string FilePath;
        /// <summary>The transaction open on each file, by path</summary>
        internal static readonly Dictionary<string, SqlCeTransaction> Held = new Dictionary<string, SqlCeTransaction>();

        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { m_connStr = connectionString ?? ""; }

        public override string ConnectionString { get { return m_connStr; } set { m_connStr = value ?? ""; } }
        public override string Database { get { return Path.GetFileName(DataSource); } }
        public override string DataSource { get { return PathOf(m_connStr); } }
        /// <summary>
        /// This is a fixed string in this stub, while SQL Server Compact reports the version of the
        /// engine in use.
        /// </summary>
        public override string ServerVersion { get { return "3.5"; } }
        public override ConnectionState State
        {
            get { return Inner != null ? Inner.State : ConnectionState.Closed; }
        }

        /// <summary>The file named by "Data Source" of a SQL Compact connection string, with '/' separators.</summary>
        internal static string PathOf(string connStr)
        {
            // Only Data Source is read, so other keys such as Password are ignored here, while SQL
            // Server Compact applies them when it opens the file.
            foreach (string part in (connStr ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0) continue;
                string key = part.Substring(0, eq).Replace(" ", "").ToLowerInvariant();
                if (key == "datasource")
                    return Resolve(part.Substring(eq + 1).Trim().Trim('"', '\'').Replace('\\', '/'));
            }
            return "";
        }

        /// <summary>The path with each part spelt as on disk when only its case differs (Windows paths are written in any case).</summary>
        static string Resolve(string path)
        {
            string cur = path.StartsWith("/") ? "/" : "";
            foreach (string part in path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string name = part;
                try
                {
                    foreach (string e in Directory.GetFileSystemEntries(cur.Length == 0 ? "." : cur))
                    {
                        string n = Path.GetFileName(e);
                        if (n == part) { name = n; break; }
                        if (string.Equals(n, part, StringComparison.OrdinalIgnoreCase)) name = n;
                    }
                }
                catch (Exception) { }
                cur = cur.Length == 0 || cur.EndsWith("/") ? cur + name : cur + "/" + name;
            }
            return cur;
        }

        internal static SqliteConnection OpenFile(string path, bool mustExist = false)
        {
            SqliteConnection c = new SqliteConnection("Data Source=" + path + ";Version=3;Pooling=False" + (mustExist ? ";FailIfMissing=True" : ""));
            c.Open();
            using (SqliteCommand cmd = c.CreateCommand())
            {
                cmd.CommandText = "PRAGMA foreign_keys=ON;";
                cmd.ExecuteNonQuery();
            }
            return c;
        }

        public override void Open()
        {
            if (State == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");
            string path = DataSource;
            if (path.Length == 0 || !File.Exists(path))
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]", 25046);
            try { Inner = OpenFile(path, true); FilePath = path; }
            catch (SqliteException e) { throw SqlCeException.From(e); }
        }

        public override void Close()
        {
            if (Inner != null) { Inner.Dispose(); Inner = null; }
        }

        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        public new SqlCeTransaction BeginTransaction() { return (SqlCeTransaction)BeginDbTransaction(IsolationLevel.ReadCommitted); }
        public new SqlCeTransaction BeginTransaction(IsolationLevel isolationLevel) { return (SqlCeTransaction)BeginDbTransaction(isolationLevel); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (Inner == null) throw new InvalidOperationException("The connection is not open.");
            // isolationLevel is ignored here, and the transaction's IsolationLevel always answers
            // ReadCommitted; SQL Server Compact runs the transaction at the level asked for.
            SqlCeTransaction t = new SqlCeTransaction(this, Inner.BeginTransaction());
            lock (Held)
                if (!Held.ContainsKey(FilePath)) Held[FilePath] = t;
            return t;
        }

        /// <summary>The transaction another connection of this thread holds on this file, if any</summary>
        internal SqlCeTransaction HeldByOther()
        {
            SqlCeTransaction t;
            lock (Held)
                if (FilePath == null || !Held.TryGetValue(FilePath, out t)) return null;
            return t.Conn != this && t.Conn.Inner != null && t.Thread == Threading.Thread.CurrentThread.ManagedThreadId && t.Inner != null && t.Inner.Connection != null ? t : null;
        }

        public new SqlCeCommand CreateCommand() { return new SqlCeCommand(null, this); }
        protected override DbCommand CreateDbCommand() { return CreateCommand(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCeTransaction : DbTransaction
    {
        readonly SqlCeConnection m_conn;
        internal SqliteTransaction Inner;
        internal readonly int Thread = Threading.Thread.CurrentThread.ManagedThreadId;
        readonly string m_file;

        internal SqlCeTransaction(SqlCeConnection conn, SqliteTransaction inner) { m_conn = conn; Inner = inner; m_file = conn.FilePath; }

        internal SqlCeConnection Conn { get { return m_conn; } }
        protected override DbConnection DbConnection { get { return m_conn; } }
        public override IsolationLevel IsolationLevel { get { return IsolationLevel.ReadCommitted; } }
        public override void Commit() { Release(); Inner.Commit(); }
        public override void Rollback() { Release(); Inner.Rollback(); }

        void Release()
        {
            SqlCeTransaction t;
            lock (SqlCeConnection.Held)
                if (m_file != null && SqlCeConnection.Held.TryGetValue(m_file, out t) && t == this) SqlCeConnection.Held.Remove(m_file);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Release();
            if (disposing && Inner != null) { Inner.Dispose(); Inner = null; }
            base.Dispose(disposing);
        }
    }
}
