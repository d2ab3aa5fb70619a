/*
 * Wraps a SQL Server Compact database. It creates the .sdf file, adjusts non-query counts, and
 * opens readers or updatable result sets either from a SQL query or directly on a table and index.
 * Each table-direct call builds a command with GetCommand on the table name, switches it to
 * TableDirect, sets the index and key range, then executes it. The ExecResultSet overloads that
 * take no query all funnel into ExecuteTableDirectResultSet, filling in default range options or
 * bounds. CreateDB failures land in the inherited m_status and m_statusMessage.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Data.Common;

namespace RALTAREL.DB
{
    /// <summary>
    /// SQL Server Compact database
    /// </summary>
    public class SqlCeDatabase : Database<SqlCeConnection>
    {
        public SqlCeDatabase(string connpath):base(connpath)
        {
        }

        public SqlCeDatabase(ConnStr connStr)
            :base(connStr)
        {
        }


        /// <summary>
        /// create a new sdf database file.
        /// </summary>
        /// <returns>true if success</returns>
        public override bool CreateDB()
        {
            bool result = false;
            
            try
            {
                // The same guard as the SQLite version: an existing file gives status -9996 and
                // false, and no engine is created.
                if (File.Exists(m_conStr.ConPath))
                {
                    m_status = -9996;
                    return false;
                }
                DirectoryInfo dir = new DirectoryInfo(m_conStr.Path);
                if (!dir.Exists)
                {
                    // The engine can only create the file once its folder exists.
                    dir.Create();
                }

                // create a new CE database of the name specified in connection string.
                using (SqlCeEngine en = new SqlCeEngine(m_conStr.ConnString))
                {
                    en.CreateDatabase();
                    result = true;
                }
            }
            catch (Exception e)
            {
                // Any exception, from creating the folder or from the engine, is caught here, so
                // callers must read the status rather than expect an exception.
                m_status = -10000;
                m_statusMessage = e.Message;
            }
            return result;
        }



        /// <summary>
        /// A result of -1 from the base call is returned as 0, and every other value passes through
        /// unchanged. This lets callers that test for a non-negative count treat -1 as success.
        /// </summary>
        protected override int ExecNonQuery(string qry, DbCommand cmd, params DbParameter[] parameters)
        {
            int val = base.ExecNonQuery(qry, cmd, parameters);
            if (val != -1)
                return val;
            return 0;
        }
        

        /// <summary>
        /// Opens the whole index range by passing null start and end bounds to the private
        /// overload.
        /// </summary>
        public SqlCeDataReader ExecReader(
            string tablename,
            string idxname,
            CommandBehavior behavior,
            DbRangeOptions dbopts)
        {
            return ExecReader(tablename, idxname, behavior, dbopts, null, null);
        }

        private SqlCeDataReader ExecReader(
            string tname,
            string idxname,
            CommandBehavior behavior,
            DbRangeOptions dbopts,
            object[] start, object[] end)
        {
            using (SqlCeCommand cmd = (SqlCeCommand)GetCommand(tname))
            {
                // TableDirect makes the command text a table name rather than SQL, so the rows are
                // read through the named index instead of a query.
                cmd.CommandType = CommandType.TableDirect;
                cmd.IndexName = idxname;
                // SetRange restricts the rows to keys between start and end, interpreted according
                // to the DbRangeOptions flags.
                cmd.SetRange(dbopts, start, end);
                return cmd.ExecuteReader(behavior);
            }
        }

        /// <summary>
        /// TableDirect ResultSet.
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="indexName"></param>
        /// <param name="opts"></param>
        public SqlCeResultSet ExecuteTableDirectResultSet(
            string tableName,
            string indexName,
            ResultSetOptions opts, DbRangeOptions dbopts,
            object[] start, object[] end)
        {
            using (SqlCeCommand cmd = (SqlCeCommand)GetCommand(tableName))
            {
                cmd.CommandType = CommandType.TableDirect;
                cmd.IndexName = indexName;
                cmd.SetRange(dbopts, start, end);
                return cmd.ExecuteResultSet(opts);
            }
        }

        /// <summary>
        /// Runs a SQL query and returns an SqlCeResultSet shaped by opts, such as scrollable or
        /// updatable.
        /// </summary>
        public SqlCeResultSet ExecResultSet(string qry,
            ResultSetOptions opts, params SqlCeParameter[] parameters)
        {
            using (SqlCeCommand cmd = (SqlCeCommand)GetCommand(qry,parameters))
            {
                try
                {
                    SqlCeResultSet rs = cmd.ExecuteResultSet(opts);
                    return rs;
                }
                finally
                {
                    // The caller's parameters are detached in a finally block, even when execution
                    // throws, so the same parameter objects can be attached to another command
                    // later.
                    cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Table-direct result set over the whole index: no range options and no bounds.
        /// </summary>
        public SqlCeResultSet ExecResultSet(
            string tablename, 
            string idxname, 
            ResultSetOptions opts)
        {
            return ExecuteTableDirectResultSet(tablename, idxname, opts, DbRangeOptions.None,
                null, null);
        }


        /// <summary>
        /// Passes the given bounds, but with DbRangeOptions.None as the range flags.
        /// </summary>
        public SqlCeResultSet ExecResultSet(
            string tablename,
            string idxname,
            ResultSetOptions opts,
            object[] start, object[] end)
        {
            return ExecuteTableDirectResultSet(tablename, idxname, opts, DbRangeOptions.None,
                start, end);
        }


        /// <summary>
        /// The fully specified form; it forwards every argument to ExecuteTableDirectResultSet
        /// unchanged.
        /// </summary>
        public SqlCeResultSet ExecResultSet(
            string tablename,
            string idxname,
            ResultSetOptions opts,
            DbRangeOptions dbopts,
            object[] start, object[] end)
        {

            return ExecuteTableDirectResultSet(tablename, idxname, opts, dbopts,
                start, end);
                
        }

        public override DbParameter CreateParameter()
        {
            return new SqlCeParameter();
        }
    }
}
