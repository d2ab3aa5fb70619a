// Stand-in for System.Data.SqlServerCe.SqlCeEngine and RepairOption (SQL Server Compact):
// the database is a SQLite file at the connection string's "Data Source".
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum RepairOption { DeleteCorruptedRows, RecoverCorruptedRows }

    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine() { }
        public SqlCeEngine(string connectionString) { LocalConnectionString = connectionString; }

        public string LocalConnectionString { get; set; }

        string FilePath
        {
            get
            {
                string path = SqlCeConnection.PathOf(LocalConnectionString);
                if (path.Length == 0) throw new SqlCeException("The database file name is missing.", 25046);
                return path;
            }
        }

        public void CreateDatabase()
        {
            string path = FilePath;
            if (File.Exists(path)) throw new SqlCeException("The database file already exists. [ Data Source = " + path + " ]", 25114);
            using (SqliteConnection c = SqlCeConnection.OpenFile(path))
            using (SqliteCommand cmd = c.CreateCommand())
            {
                cmd.CommandText = "PRAGMA user_version=1;";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>True when SQLite's integrity check of the file passes.</summary>
        public bool Verify()
        {
            string path = FilePath;
            if (!File.Exists(path)) throw new SqlCeException("The database file cannot be found. [ Data Source = " + path + " ]", 25046);
            try
            {
                using (SqliteConnection c = SqlCeConnection.OpenFile(path))
                using (SqliteCommand cmd = c.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA integrity_check;";
                    return "ok".Equals(Convert.ToString(cmd.ExecuteScalar()), StringComparison.OrdinalIgnoreCase);
                }
            }
            catch (SqliteException) { return false; }
        }

        /// <summary>Rebuilds the file in place (SQLite's VACUUM).</summary>
        public void Repair(string connectionString, RepairOption options)
        {
            // The options argument is ignored: DeleteCorruptedRows and RecoverCorruptedRows both
            // run the same VACUUM here, while SQL Server Compact handles corrupted rows
            // differently for each option.
            if (string.IsNullOrEmpty(LocalConnectionString)) LocalConnectionString = connectionString;
            string path = FilePath;
            try
            {
                using (SqliteConnection c = SqlCeConnection.OpenFile(path, true))
                using (SqliteCommand cmd = c.CreateCommand())
                {
                    cmd.CommandText = "VACUUM;";
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqliteException e) { throw SqlCeException.From(e); }
        }

        public void Dispose() { }
    }
}
