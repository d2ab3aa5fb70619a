// Stand-in for System.Data.SqlServerCe.SqlCeException: a failing SQLite statement surfaces as this,
// with the SQL Compact native error number the callers test (25016 duplicate key, 25026 foreign key).
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    [Serializable]
    public class SqlCeException : DbException
    {
        readonly int m_native;

        public SqlCeException(string message, int nativeError) : base(message)
        {
            m_native = nativeError;
            HResult = unchecked((int)0x80004005);
        }

        public int NativeError { get { return m_native; } }

        internal static SqlCeException From(SqliteException e)
        {
            string msg = e.Message;
            string m = msg.ToUpperInvariant();
            int native = 25501;
            if (m.Contains("UNIQUE") || m.Contains("PRIMARY KEY")) native = 25016;
            else if (m.Contains("FOREIGN KEY")) native = 25026;
            else if (m.Contains("NOT NULL")) native = 25005;
            else if (m.Contains("NO SUCH TABLE")) native = 25503;
            else if (m.Contains("NO SUCH COLUMN")) native = 25503;
            else if (m.Contains("ALREADY EXISTS")) native = 25124;
            return new SqlCeException(msg, native);
        }
    }
}
