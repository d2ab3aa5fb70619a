using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Diagnostics;
using RALTAREL.DB;
using RALTAREL.Status;
using RALTAREL.Common;
using System.Globalization;

namespace RALTAREL.DB
{
    public partial class Database < Tconn> : IDatabase
        where Tconn : DbConnection, new()
    {
        #region Members

        protected ConnStr m_conStr;
        protected Tconn m_conn;
        protected DbTransaction m_trans;
        protected int m_status;
        protected string m_statusMessage;
        protected bool m_isDisposed;
        protected int m_transactionLevel;
        protected bool m_rollbackOnly;
        protected CultureInfo m_culture;

        #endregion

        #region Ctors
        public Database(string connPath)
            : this(new ConnStr(connPath)) { }

        public Database(ConnStr connStr)
        {
            m_conStr = connStr;
            m_culture = new CultureInfo(0x816, false);
            m_conn = new Tconn();
            m_conn.ConnectionString = connStr.ConnString;
        }
        #endregion
        #region Providers
        public DbCommand GetCommand(string qry, params DbParameter[] parameters)
        {
            DbCommand cmd = m_conn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = qry;
            // Attaching the current transaction, which may be null, lets every command built here
            // join an open TransactionScope or BeginTransaction block.
            cmd.Transaction = m_trans;

            if ((parameters != null) && (parameters.Length > 0))
            {
                cmd.Parameters.AddRange(parameters);
            }

            return cmd;
        }
        #endregion
        #region Properties

        /// <summary>
        /// Culture custom information
        /// </summary>
        public CultureInfo Culture
        {
            get
            {
                return m_culture;
            }
            set
            {
                m_culture = value;  
            }
        }

        /// <summary>
        /// Retrieves the connection object
        /// </summary>
        public Tconn Conn
        {
            get { return m_conn; }
        }

        /// <summary>
        /// Checks if the the database has been disposed
        /// </summary>
        protected bool IsDisposed
        {
            get
            {
                return m_isDisposed;
            }
        }

        /// <summary>
        /// Checks if connection is open
        /// </summary>
        public bool IsConnOpened
        {
            get { return m_conn.State == ConnectionState.Open; }
        }

        /// <summary>
        /// Retrieves connection string
        /// </summary>
        public string ConString
        {
            get
            {
                return m_conStr.ConnString;
            }
        }

        /// <summary>
        /// Retrieves database name
        /// </summary>
        public string DBName
        {
            get { return m_conStr.DBName; }
        }

        /// <summary>
        /// Retrieves path to database file
        /// </summary>
        public string ConPath
        {
            get { return m_conStr.ConPath; }
        }

        /// <summary>
        /// Check if Database exists
        /// </summary>
        /// <returns>True if exists</returns>
        public bool Exists()
        {
            return File.Exists(m_conStr.ConPath);
        }
        /// <summary>
        /// Checks if a transaction is in effect
        /// </summary>
        /// <returns>True if in transactional mode</returns>
        public bool TransactionalMode
        {
            // True from the first BeginTransaction until the level returns to 0 or a rollback
            // happens.
            get { return m_trans != null; }
        }

        #endregion

        #region Database operations

        /// <summary>
        /// Opens the database connection.
        /// </summary>
        public void OpenConnection()
        {
            // Opening again is skipped, so this can be called before each operation.
            if (!IsConnOpened)
            {
                m_conn.Open();
            }
        }

        /// <summary>
        /// Closes the database connection
        /// </summary>
        public void CloseConnection()
        {
            if (m_conn.State != ConnectionState.Closed)
            {
                m_conn.Close();
            }
        }

        /// <summary>
        /// Creates database file - Overridable
        /// </summary>
        /// <returns>true si ok</returns>
        public virtual bool CreateDB()
        {
            bool retValue = false;
            try
            {
                string filepath = m_conStr.ConPath;

                // If file already exists...
                if (File.Exists(filepath))
                {
                    // An existing file is left untouched and reported through the status code
                    // only. No message is stored.
                    m_status = (int)DbStatus.DB_DATABASE_EXIST;
                    return retValue;
                }
                string dirPath = Path.GetDirectoryName(filepath);

                // GetDirectoryName gives an empty string for a bare file name, and then the file
                // goes into the current directory.
                if (!string.IsNullOrEmpty(dirPath))
                {
                    DirectoryInfo d = new DirectoryInfo(dirPath);

                    if (!d.Exists)
                    {
                        d.Create();
                    }
                }
                // Only an empty file is created, and it is closed right away so the connection can
                // open it afterwards.
                FileStream dbCreated = File.Create(filepath);
                dbCreated.Close();
                retValue = true;
            }
            catch (Exception ex)
            {
                m_status = (int)DbStatus.EXCEPTION;
                m_statusMessage = ex.Message;
            }

            return retValue;
        }

        /// <summary>
        /// Deletes database from file system
        /// </summary>
        /// <returns>True if ok</returns>
        public bool DeleteDB()
        {
            bool retValue = false;
            try
            {
                if (File.Exists(m_conStr.ConPath))
                {
                    // The assert reports a diagnostic but doesn't stop the delete.
                    Trace.Assert(m_trans == null, "Database.DeleteDB: This connection's in transactional mode.");

                    // The connection is closed first because Windows won't delete a file held open
                    // by it.
                    CloseConnection();

                    File.Delete(m_conStr.ConPath);
                    retValue = true;
                }
                else
                {
                    // A missing file is reported only through the status code. No exception is
                    // raised.
                    m_status = (int)DbStatus.DB_DATABASE_NOT_EXIST;
                }
            }
            catch (Exception ex)
            {
                m_status = (int)DbStatus.EXCEPTION;
                m_statusMessage = ex.Message;
            }

            return retValue;
        }

        /// <summary>
        /// Retrieves current transaction level or zero if none in effect.
        /// </summary>
        public int TransactionLevel
        {
            get
            {
                return m_transactionLevel;
            }
        }

        /// <summary>
        /// Starts a new Transaction
        /// </summary>
        public void BeginTransaction()
        {
            // Check if we're already in a transaction
            if (m_trans == null)
            {
                // Start new transaction
                m_trans = m_conn.BeginTransaction();
            }
            // One more transaction depth
            ++m_transactionLevel;
        }

        /// <summary>
        /// Ends a transaction by either committing it or 
        /// rolling it back
        /// </summary>
        /// <param name="commit">true to ask that the current transaction be comitted</param>
        public void EndTransaction(bool commit)
        {
            // With no active transaction, calling this is a no-op that only resets the level to 0.
            if (m_trans == null)
            {
                // no transaction running...
                m_transactionLevel = 0;
                return;
            }

            try
            {
                if (commit && !m_rollbackOnly)
                {
                    // On commit only the outermost level (level 1 before the decrement) commits;
                    // inner levels just unwind. For example, with level 2, commit(true) leaves
                    // level 1 and nothing is written, and the next commit(true) commits and drops
                    // to 0.
                    if (m_transactionLevel - 1 == 0)
                    {
                        m_trans.Commit();
                    }
                }
                else
                {
                    // Only the outermost level rolls back. An inner level marks the transaction, so
                    // the outer level's further commands stay in it and its end rolls back as well.
                    if (m_transactionLevel - 1 == 0)
                    {
                        m_trans.Rollback();
                    }
                    else
                    {
                        m_rollbackOnly = true;
                    }
                }
            }
            catch (DbException dbEx)
            {
                throw dbEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // If all transactions were ended, set the member helper var
                // to null.
                m_transactionLevel--;

                if (m_transactionLevel < 0)
                {
                    m_transactionLevel = 0;
                }

                // The transaction object is released only once the level is back at 0, so the next
                // BeginTransaction starts a fresh one. The field is cleared before Dispose so it
                // never points at a disposed transaction.
                if (m_trans != null && m_transactionLevel == 0)
                {
                    DbTransaction trans = m_trans;
                    m_trans = null;
                    m_rollbackOnly = false;
                    trans.Dispose();
                }
            }
        }

        /// <summary>
        /// Executes a series of commands inside a single transaction block.
        /// If the method's return value evaluates to true, then commit the transaction,
        /// otherwise, rollback
        /// </summary>
        /// <param name="method">TransactionMethod delegate</param>
        /// <returns>The value returned by the delegate</returns>
        public bool TransactionScope(TransactionMethod method)
        {
            // Pushes a new transaction depth
            BeginTransaction();

            // Invokes internal anonymous method
            // to start a nested transaction block
            bool result;
            try
            {
                result = method.Invoke();
            }
            catch
            {
                EndTransaction(false);
                throw;
            }

            // Ends transaction by identifying the depth counter
            // and committing or rolling back the transaction.
            EndTransaction(result);

            // The delegate's result decides between commit and rollback and is handed back to the
            // caller unchanged.
            return result;
        }

        /// <summary>
        /// Executes a non-query statement in the database based
        /// on an array of parameters
        /// </summary>
        /// <param name="stmt">Statement in string format</param>
        /// <param name="parameters">Parameters list</param>
        public int ExecNonQuery(string stmt, params DbParameter[] parameters)
        {
            return ExecNonQuery(stmt, null, parameters);
        }

        /// <summary>
        /// Executes a non-query statement in the database based
        /// on a a previous setup command object
        /// </summary>
        /// <param name="cmd">A command object previously defined</param>
        public int ExecNonQuery(DbCommand cmd)
        {
            return ExecNonQuery(null, cmd);
        }

        protected virtual int ExecNonQuery(string stmt, DbCommand cmd, params DbParameter[] parameters)
        {
            // On failure the DbStatus.EXCEPTION code is returned in place of a row count, and details
            // go to GetLastStatusMessage.
            int result = -1000;

            DbCommand myCmd = cmd;

            if (myCmd == null)
            {
                myCmd = GetCommand(stmt, parameters);
            }

            // wraps the call to the method
            try 
            {
                result = myCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                m_status = (int)DbStatus.EXCEPTION;
                m_statusMessage = ex.Message;
                return m_status;
            }
            finally
            {
                // Only a command created here is released
                if (cmd == null && myCmd != null)
                {
                    // Clearing detaches the caller's parameter objects from this command before it
                    // is disposed, so the same objects can be passed to a later call.
                    myCmd.Parameters.Clear();
                    myCmd.Dispose();
                    myCmd = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Executes an *arbitrary* query with no formal parameters 
        /// and returns a reader object that outputs a forward-only result sets
        /// </summary>
        /// <param name="query">Query in string format</param>
        /// <returns>A new DataReader object kept in memory</returns>
        public DbDataReader ExecReader(string query)
        {
            return ExecReader(query, null, CommandBehavior.Default);
        }

        /// <summary>
        /// Executes an *arbitrary* query with some query parameters 
        /// and returns a reader object that outputs a forward-only result sets
        /// </summary>
        /// <param name="query">Query in string format</param>
        /// <returns>A new DataReader object kept in memory</returns>
        public DbDataReader ExecReader(string query, params DbParameter[] parameters)
        {
            return ExecReader(query, null, CommandBehavior.Default, parameters);
        }

        /// <summary>
        /// Executes a parametrized query and returns a reader object that outputs a forward-only result sets
        /// </summary>
        /// <param name="cmd">A command object previously set</param>
        public DbDataReader ExecReader(DbCommand cmd)
        {
            return ExecReader(null, cmd, CommandBehavior.Default);
        }

        /// <summary>
        /// Executes a parametrized query and returns a reader object that outputs a forward-only result sets
        /// </summary>
        /// <param name="cmd">A command object previously set</param>
        /// <param name="behavior">Command behavior</param>
        public DbDataReader ExecReader(DbCommand cmd, CommandBehavior behavior)
        {
            return ExecReader(null, cmd, behavior);
        }
        
        private DbDataReader ExecReader(string qry, DbCommand cmd, CommandBehavior behavior, params DbParameter[] parameters)
        {
            DbCommand myCmd = cmd;

            if (myCmd == null)
            {
                myCmd = GetCommand(qry, parameters);
            }

            // wraps the call to the method
            try
            {
                return myCmd.ExecuteReader(behavior);
            }
            catch (DbException dbEx)
            {
                throw dbEx;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Only a command created here is released
                if (cmd == null && myCmd != null)
                {
                    myCmd.Parameters.Clear();
                    myCmd.Dispose();
                    myCmd = null;
                }
            }
        }

        /// <summary>
        /// Given a T type, executes a scalar command and returns
        /// a T-type scalar value
        /// </summary>
        /// <typeparam name="T">T-type</typeparam>
        /// <param name="qry">A query</param>
        /// <param name="parameters">Parameter list</param>
        /// <returns>A typed value</returns>
        public T ExecScalar<T>(string qry, params DbParameter[] parameters)
        {
            object retValue;
            // wraps the call to the method
            using (DbCommand cmd = GetCommand(qry, parameters))
            {
                try
                {
                    retValue = cmd.ExecuteScalar();

                    // A missing row and a SQL NULL both give default(T), for example 0 for int, so
                    // they can't be told apart from a real zero.
                    if (retValue == DBNull.Value || retValue == null)
                    {
                        return default(T);
                    }

                    // This is an unboxing cast, so T must be exactly the provider's value type. A
                    // boxed long can't be read as int, for instance.
                    return (T)retValue;
                }

                catch (DbException dbEx)
                {
                    throw dbEx;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // Detaches the caller's parameters so they can be attached to another command
                    // after this one is disposed.
                    cmd.Parameters.Clear();
                }
            }
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Create a parameter object
        /// </summary>
        /// <returns>A new parameter</returns>
        public virtual DbParameter CreateParameter()
        {
            // A throwaway command of the connection's own provider acts as the factory, so the
            // parameter type always matches Tconn.
            using (DbCommand cmd = m_conn.CreateCommand())
            {
                return cmd.CreateParameter();
            }
        }

        /// <summary>
        /// Create a parameter object with a name
        /// </summary>
        public DbParameter CreateParameter(string param)
        {
            // Create parameter via the auto-discover
            DbParameter p = CreateParameter();

            // Set name
            p.ParameterName = param;

            return p;
        }

        /// <summary>
        /// Given an array of parameters and an array of parameter values, 
        /// set each parameter a corresponding value according to index
        /// </summary>
        public void SetParametersValues(DbParameter[] p, params object[] values)
        {
            // Check arguments

            if (p == null || values == null)
            {
                // Every argument check throws ArgumentNullException, including empty arrays and
                // length mismatches, so callers catching failures here need only that type.
                throw new ArgumentNullException("Database.SetParametersValues: Parameter or value must not be null.");
            }

            if (p.Length < 1 || values.Length < 1)
            {
                throw new ArgumentNullException("Database.SetParametersValues:Must have at least a parameter and a value.");
            }

            if (p.Length != values.Length)
            {
                throw new ArgumentNullException("Database.SetParametersValues:Parameters and values must have the same range.");
            }

            // Set parameter value, sequentially reading items from the value array
            for (int i = 0; i < p.Length; ++i)
            {
                // Values are matched by position, not by parameter name.
                p[i].Value = values[i];
            }
        }
        public void SetParametersValues(DbCommand cmd, object[] values)
        {
            // Check arguments

            if (cmd == null || values == null)
            {
                throw new ArgumentNullException("Database.SetParametersValues: Command or value must not be null.");
            }

            if (cmd.Parameters.Count < 1 || values.Length < 1)
            {
                throw new ArgumentNullException("Database.SetParametersValues:Must have at least a parameter and a value.");
            }

            if (cmd.Parameters.Count != values.Length)
            {
                throw new ArgumentNullException("Database.SetParametersValues:Parameters and values must have the same range.");
            }

            // Set parameter value, sequentially reading items from the value array
            for (int i = 0; i < cmd.Parameters.Count; ++i)
            {
                // The order of values must follow the order in which the parameters were added to
                // the command.
                cmd.Parameters[i].Value = values[i];
            }
        }
        #endregion

        #region IDisposable members

        /// <summary>
        /// Dispose pattern implementation
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because Dispose(true) has already released the connection
            // state.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (m_isDisposed)
                return;
            if (disposing)
            {
                if (m_trans != null)
                {
                    // Ends every open level at once, so the transaction is rolled back here.
                    m_transactionLevel = 1;
                    EndTransaction(false);
                }
                m_conn.Dispose();
            }
            m_isDisposed = true;
        }

        #endregion

        #region IStatus members

        /// <summary>
        /// Get the message for a status code
        /// </summary>
        /// <param name="code">Status code</param>
        public virtual string GetStatusMessage(int code)
        {
            // For generic errors the stored exception message is returned, since it has no fixed
            // text.
            if (code == (int)DbStatus.EXCEPTION)
            {
                return m_statusMessage;
            }

            // Culture must be set before any other code is looked up, because its LCID selects the
            // language of the description.
            string e = ((DbStatus)code).GetDescription(m_culture.LCID);

            if (!string.IsNullOrEmpty(e))
            {
                return e;
            }

            return "Database.GetErrorPT:Error code not defined";
        }
        /// <summary>
        /// Get the last Status message
        /// </summary>
        public string GetLastStatusMessage()
        {
            return this.GetStatusMessage(GetLastStatus());
        }

        /// <summary>
        /// Get the last Status
        /// </summary>
        /// <returns>An integer</returns>
        public int GetLastStatus()
        {
            // Success paths here leave m_status as it was, so this reports the most recent
            // recorded failure rather than the result of the last call.
            return m_status;
        }
        #endregion
    }
}
