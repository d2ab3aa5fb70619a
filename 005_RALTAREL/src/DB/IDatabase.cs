using System;
using System.Linq;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Data;
using System.Data.SQLite;

using RALTAREL.Status;
using RALTAREL.Common;
using RALTAREL.Table;
using System.Globalization;


namespace RALTAREL.DB
{
    /// <summary>
    /// Transaction Method delegate
    /// </summary>
    /// <returns></returns>
    public delegate bool TransactionMethod();

    /// <summary>
    /// Database contract combining connection handling, nested transactions, query execution and
    /// parameter creation; status is reported through IStatus.
    /// </summary>
    public interface IDatabase : IStatus, IDisposable
    {
        /// <summary>
        /// Get a command object with the query and parameters given
        /// </summary>
        DbCommand GetCommand(string qry, params DbParameter[] parameters);
        /// <summary>
        /// Get/Set the culture info
        /// </summary>
        CultureInfo Culture { get; set; }
        /// <summary>
        /// If the database connection is opened
        /// </summary>
        bool IsConnOpened { get; }
        /// <summary>
        /// The connection string, for database connection
        /// </summary>
        string ConString { get; }
        /// <summary>
        /// The database name
        /// </summary>
        string DBName { get; }
        /// <summary>
        /// the connection path
        /// </summary>
        string ConPath { get; }
        /// <summary>
        /// Test if database exists in database path
        /// </summary>
        bool Exists();
        /// <summary>
        /// If the database is in transactional mode
        /// </summary>
        bool TransactionalMode { get; }
        /// <summary>
        /// Open connection
        /// </summary>
        void OpenConnection();
        /// <summary>
        /// Close connection
        /// </summary>
        void CloseConnection();
        /// <summary>
        /// Creata a new database in database path
        /// </summary>
        bool CreateDB();
        /// <summary>
        /// Deletes the current database
        /// </summary>
        bool DeleteDB();
        /// <summary>
        /// Begin a sql "transaction"
        /// </summary>
        void BeginTransaction();
        /// <summary>
        /// Ends the sql "transaction"
        /// </summary>
        /// <param name="commit">boolean to commit or rollback</param>
        void EndTransaction(bool commit);
        /// <summary>
        /// enclose the transaction delegation in a begin/end transaction
        /// </summary>
        /// <param name="method">the transaction method</param>
        /// <returns>if the transaction worked ok</returns>
        bool TransactionScope(TransactionMethod method);
        /// <summary>
        /// Execute a non-query command
        /// </summary>
        int ExecNonQuery(string stmt, params DbParameter[] parameters);
        /// <summary>
        /// Execute a non-query command
        /// </summary>
        int ExecNonQuery(DbCommand cmd);
        /// <summary>
        /// Execute the query command
        /// </summary>
        DbDataReader ExecReader(string query);
        /// <summary>
        /// Execute the query command
        /// </summary>
        DbDataReader ExecReader(string query, params DbParameter[] parameters);
        /// <summary>
        /// Execute the query command
        /// </summary>
        DbDataReader ExecReader(DbCommand cmd);
        /// <summary>
        /// Execute the query command
        /// </summary>
        /// <param name="behavior">indicates how to execute the command</param>
        DbDataReader ExecReader(DbCommand cmd, CommandBehavior behavior);
        /// <summary>
        /// Get a scalar value from a query
        /// </summary>
        T ExecScalar<T>(string qry, params DbParameter[] parameters);
        /// <summary>
        /// Set the DbParameters with the object values
        /// </summary>
        void SetParametersValues(DbParameter[] p, params object[] values);
        /// <summary>
        /// Set the DbParameters within the DbCommand with then object values
        /// </summary>
        void SetParametersValues(DbCommand cmd, object[] values);
        /// <summary>
        /// creates a db parameter with a auto namegenerated param name 
        /// </summary>
        DbParameter CreateParameter();
        /// <summary>
        /// creates a db parameter with the param name
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        DbParameter CreateParameter(string param);
        /// <summary>
        /// The transaction level
        /// </summary>
        int TransactionLevel { get; }
    }
}
