/*
 * Wraps one SQL Server Compact database file: it builds a connection and a single shared command
 * from a path, creates, deletes, verifies and repairs the file, and runs text queries or
 * TableDirect reads through that command. Every Exec method rewrites the command's type, text and
 * index. Its parameters persist between calls until RemoveParameter removes them, so callers add
 * parameters, set their values, then execute. Transactions attach to the same command and need the
 * connection opened first with OpenConnection. Failures surface through ErrCode and ErrMsg, which
 * Err sets, or through return values such as false or a negative HResult.
 */
using System.Diagnostics;
using System.Collections.Generic;
using TI_PDA.Msg;
using System;
using System.IO;
using System.Data;
using System.Data.SqlServerCe;

namespace QUAVADEX.BD
{
    public class BD_Base : Disposable, IError
    {
        /// <summary>
        /// Created once in the constructor and kept for the object's life; OpenConnection and
        /// CloseConnection change its state, and Dispose closes and releases it.
        /// </summary>
        private SqlCeConnection m_conn;
        private ConnStr m_conStr;
        /// <summary>
        /// The one open transaction, or null; BeginTransaction sets it and EndTransaction always
        /// clears it.
        /// </summary>
        private SqlCeTransaction m_trans;
        /// <summary>
        /// Outcome of the last EndTransaction: true when Commit or Rollback threw. TransactionScope
        /// reads it right after ending its transaction.
        /// </summary>
        private bool m_endFailed;

        public BD_Base(string conPath)
        {
            // Err(1) is evaluated as the assert message whether or not the assert fails, so it
            // always sets ErrCode 1 and its text; the next two lines then clear that state again.
            Trace.Assert(!string.IsNullOrEmpty(conPath), Err(1));

            ErrMsg = "";
            ErrCode = 0;
            // ConnString, ConPath, Path and DBName, used by every method below, all come from this
            // one ConnStr object.
            m_conStr = new ConnStr(conPath);
            m_conn = new SqlCeConnection(m_conStr.ConnString);
            // This one command is reused by every Exec, parameter and transaction method.
            Cmd = m_conn.CreateCommand();
        }

        protected override void Dispose(bool disposing)
        {
            // The IsDisposed guard makes a second call do nothing; the command is released before
            // the connection it came from, and the transaction last.
            if (!IsDisposed)
            {
                m_conStr = null;
                if (Cmd != null)
                {
                    Cmd.Dispose();
                    Cmd = null;
                }
                if (m_conn != null)
                {
                    m_conn.Close();
                    m_conn.Dispose();
                    m_conn = null;
                }
                if (m_trans != null)
                {
                    m_trans.Dispose();
                    m_trans = null;
                }
                base.Dispose(disposing);
            }
        }
        public bool CreateDB()
        {
            // An empty full file path gives error 2.
            if (string.IsNullOrEmpty(m_conStr.ConPath))
            {
                Err(2);
                return false;
            }

            // A missing folder is created; when the folder exists and the file does too, creation
            // stops with error 3 instead of going on to the engine.
            DirectoryInfo dir = new DirectoryInfo(m_conStr.Path);
            if (!dir.Exists) dir.Create();
            else
            {
                if (File.Exists(m_conStr.ConPath))
                {
                    Err(3);
                    return false;
                }
            }
            try
            {
                // Any exception from the engine becomes error 5 with its message appended, and
                // false is returned.
                using (SqlCeEngine eng = new SqlCeEngine(m_conStr.ConnString)) eng.CreateDatabase();
                return true;
            }
            catch (Exception ex) 
            {
                Err(5, ex.Message);
                return false;
            }
        }
        public bool DeleteDB()
        {
            // An absent file gives error 4, so deleting a second time fails.
            if (!File.Exists(m_conStr.ConPath))
            {
                Err(4);
                return false;
            }
            try
            {
                // The connection is closed first so it no longer has the database file open when
                // File.Delete runs; a failing delete becomes error 6.
                CloseConnection();
                File.Delete(m_conStr.ConPath);
                return true;
            }
            catch (Exception ex) { Err(6, ex.Message); return false; }
        }
        public bool VerifyDBIntegrity()
        {
            // Uses a bare Data Source string built from folder and file name rather than
            // ConnString, and returns the engine's Verify result; engine exceptions are not caught
            // and ErrCode is not touched.
            using(SqlCeEngine eng = new SqlCeEngine("Data Source = " + Path.Combine(m_conStr.Path, m_conStr.DBName)))
                return eng.Verify();
        }
        public void RepairDB(RepairOption opt)
        {
            // ConnString is passed as the connection string for the repaired database, and opt
            // chooses how corrupted rows are handled.
            using(SqlCeEngine eng = new SqlCeEngine("Data Source = " + Path.Combine(m_conStr.Path, m_conStr.DBName)))
                eng.Repair(m_conStr.ConnString, opt);
        }
        //
        // Propriedades
        //
        public string ConString { get { return m_conStr.ConnString; } }

        public string DBName { get { return m_conStr.DBName; } }

        /// <summary>
        /// Public and settable: every Exec, parameter and transaction method acts on whatever
        /// command this holds.
        /// </summary>
        public SqlCeCommand Cmd{ get; set; }

        public string ErrMsg { get; set; }

        /// <summary>
        /// Set only by Err, to an internal code or a SQL Server Compact native error; the
        /// constructor resets it to 0.
        /// </summary>
        public int ErrCode { get; private set; }

        public string ConPath { get { return m_conStr.ConPath; } }

        //
        // Verifica se existe o ficheiro
        //
        public static bool ExistsFile(string pth)
        {
            // Null or empty paths return false without touching the file system; otherwise the
            // result is File.Exists.
            if (string.IsNullOrEmpty(pth))
            {
                return false;
            }
            if (File.Exists(pth))
            {
                return true;
            }

            return false;
        }
        public bool Exists(string pth)
        {
            return ExistsFile(pth); 
        }
        public bool Exists()
        {
            return Exists(m_conStr.ConPath);
        }
        //
        // Transactions
        //
        public delegate bool TransactionMethod();
               
        public void BeginTransaction()
        {
            // Only one transaction exists at a time: a call while one is open is ignored and the
            // open one keeps being used. The connection must already be open, and binding the
            // command makes later Exec calls run inside the transaction.
            if (m_trans == null)
            {
                m_trans = m_conn.BeginTransaction();
                Cmd.Transaction = m_trans;
            }
        }
        public void EndTransaction(bool commit)
        {
            // Reset on every call so TransactionScope never sees a stale failure; with no open
            // transaction nothing else happens.
            m_endFailed = false;
            try
            {
                if (m_trans != null)
                {
                    if (commit)
                    {
                        m_trans.Commit();
                    }
                    else
                    {
                        m_trans.Rollback();
                    }
                }
            }
            catch(Exception ex)
            {
                // A failing Commit or Rollback is not rethrown: it is flagged and shown in a
                // message box, and callers learn of it only through TransactionScope's result.
                m_endFailed = true;
                MsgBox.Err(ex.Message);
            }
            finally
            {
                // Runs whether or not ending succeeded, so the command is detached and the next
                // BeginTransaction always starts a fresh transaction.
                if (m_trans != null)
                {
                    Cmd.Transaction = null;
                    m_trans.Dispose();
                    m_trans = null;
                }
            }
        }
        /// <summary>
        /// Commits only when method returns true; an exception from method rolls the transaction
        /// back and is rethrown.
        /// </summary>
        public bool TransactionScope(TransactionMethod method)
        {
            bool ret = false;
            // If a transaction is already open, BeginTransaction reuses it, and this scope still
            // commits or rolls it back at the end.
            BeginTransaction();
            try { ret = method(); }
            finally { EndTransaction(ret); }
            // True only when method returned true and the commit went through; method returning
            // true followed by a Commit that throws yields false.
            return ret && !m_endFailed;
        }
        //
        // Parâmetros
        //
        public void RemoveParameter()
        {
            // Clears every parameter of the shared command; otherwise parameters stay from one
            // query to the next.
            Cmd.Parameters.Clear();
        }
        public void RemoveParameter(object obj)
        {
            Cmd.Parameters.Remove(obj);
        }
        public void RemoveParameter(string pname)
        {
            // Unknown names are ignored here, unlike in the index and object overloads.
            if(Cmd.Parameters.Contains(pname)) Cmd.Parameters.RemoveAt(pname);
        }
        public void RemoveParameter(int idx)
        {
            Cmd.Parameters.RemoveAt(idx);
        }
        public SqlCeParameter AddSqlParameters(string pname, SqlDbType type)
        {
            // An existing parameter of that name is returned as it is, even if its type differs
            // from type.
            if (Cmd.Parameters.Contains(pname))
                return Cmd.Parameters[pname];
            return Cmd.Parameters.Add(pname, type);
        }
        public SqlCeParameter AddSqlParameters(SqlCeParameter p)
        {
            bool flag = Cmd.Parameters.Contains(p.ParameterName);
            // Trace.Assert also works in release builds; if execution goes on past it, the
            // existing parameter is returned and p is not added.
            Trace.Assert(!flag, "[BD_Base.AddSqlParameters]Parâmetro existente!");
            if (flag) return p = Cmd.Parameters[p.ParameterName];
            return Cmd.Parameters.Add(p);
        }
        public void AddSqlParameters(Array sqlparameters)
        {
            Trace.Assert(sqlparameters != null && sqlparameters.Length > 0,   
                "[BD_Base.AddSqlParameters]Array de parâmetros não pode ser nulo!");
            
            // Each element is cast to SqlCeParameter, so any other element type throws
            // InvalidCastException, and duplicates go through the assert above.
            for (int i = 0; i < sqlparameters.Length; i++) 
            {
                AddSqlParameters((SqlCeParameter)sqlparameters.GetValue(i));
            }    
        }
        public object AddSqlParametersValue(string pname, object value)
        {
            // The parameter must already exist; the result is the assigned value itself, not the
            // parameter.
            return Cmd.Parameters[pname].Value = value;
        }
        public object AddSqlParametersValue(int pidx, object value)
        {
            return Cmd.Parameters[pidx].Value = value;
        }
        //
        // [Connection]
        //
        public bool IsConnectionOpened()
        {
            return m_conn.State == ConnectionState.Open;
        }
        public bool OpenConnection()
        {
            if (!IsConnectionOpened()) m_conn.Open();
            // Reports the state after the attempt, so it is also true when the connection was
            // already open.
            return IsConnectionOpened();
        }
        public bool CloseConnection()
        {
            if (m_conn.State != ConnectionState.Closed) m_conn.Close();
            return m_conn.State == ConnectionState.Closed;
        }
        //
        // [ExecNonQuery]
        // Executa SQL Statement que não retornam linhas 
        //
        public void PrepareQuery(string qry)
        {
            // The type is reset because CmdPrepare may have left the command as TableDirect.
            if (Cmd.CommandType != CommandType.Text) Cmd.CommandType = CommandType.Text;
            Cmd.CommandText = qry;
        }
        /// <summary> ExecNonQuery de uma instrução sem linhas (DDL) bem sucedida </summary>
        public const int RET_SUCCESS = 0;

        public int ExecNonQuery(string qry)
        {
            PrepareQuery(qry);
            return ExecNonQuery();
        }
        public int ExecNonQuery()
        {
            try
            {
                int rows = Cmd.ExecuteNonQuery();
                // ADO.NET reports -1 for statements that affect no rows, such as DDL, so that case
                // maps to 0 (RET_SUCCESS); otherwise the affected row count is returned.
                return rows == -1 ? 0 : rows;
            }
            catch (SqlCeException ex)
            {
                // On failure ErrCode gets the native error and ErrMsg its text plus the exception
                // message; for native error 25016 the text is the item-exists message. The
                // returned HResult is negative for an error HRESULT, which keeps it apart from a
                // row count. Exceptions other than SqlCeException propagate.
                int err = ex.NativeError;
                Err(err, ex.Message);
                return ex.HResult;
            }
        }
        //
        private void CmdPrepare(CommandType ctype, string tname_qry, string idxname, DbRangeOptions dbopts, object[] start, object[] end)
        {
            Cmd.CommandType = ctype;
            Cmd.CommandText = tname_qry;
            // An index name turns on index navigation and applies the start and end key range;
            // without one the index is cleared so a previous call's index doesn't carry over.
            if (!string.IsNullOrEmpty(idxname))
            {
                Cmd.IndexName = idxname;
                Cmd.SetRange(dbopts, start, end);
            }
            else Cmd.IndexName = null;
        }
        //
        // [ExecResutSet]
        // Executa o SQL Statements que retornam linhas
        //
        public SqlCeResultSet ExecResultSet(string qry)
        {
            // Defaults to a scrollable result set.
            return ExecResultSet(qry, ResultSetOptions.Scrollable);
        }
        public SqlCeResultSet ExecResultSet(string qry, ResultSetOptions opts)
        {
            return ExecResultSet(false, qry, null, opts, 0, null, null);
        }
        public SqlCeResultSet ExecResultSet(string tname, string idxname, ResultSetOptions opts)
        {
            return ExecResultSet(true, tname, idxname, opts, 0, null, null);
        }
        public SqlCeResultSet ExecResultSet(string tname, string idxname, ResultSetOptions opts, object[] start, object[] end)
        {
            return ExecResultSet(true, tname, idxname, opts, 0, start, end);
        }
        private SqlCeResultSet ExecResultSet(bool tbldirect, string tname_qry, string idxname, ResultSetOptions opts, DbRangeOptions dbopts, object[] start, object[] end)
        {          
            Trace.Assert(!string.IsNullOrEmpty(tname_qry), "[BD_Base.ExecResultSetTblDirect]O nome da tabela/query não pode ser nulo ou vazio!");
            // tbldirect picks TableDirect, where tname_qry is a table name, or Text, where it is
            // SQL; for plain queries the overloads pass 0 range options and no index, so no range
            // is set.
            CmdPrepare(tbldirect ? CommandType.TableDirect : CommandType.Text, tname_qry, idxname, dbopts, start, end);
            return Cmd.ExecuteResultSet(opts);
        }
        //
        // [ExecReader]
        // Executa o SQL Statements que retorna um SqlCeDataReader 
        //
        public SqlCeDataReader ExecReader(string query)
        {
            return ExecReader(query, CommandBehavior.Default);
        }
        public SqlCeDataReader ExecReader(string query, CommandBehavior behavior)
        {
            return ExecReader(false, query, null, behavior, 0, null, null);
        }
        public SqlCeDataReader ExecReader(string tablename, string idxname, CommandBehavior behavior, DbRangeOptions dbopts)
        {
            return ExecReader(tablename, idxname, behavior, dbopts, null, null);
        }
        public SqlCeDataReader ExecReader(string tablename, string idxname, CommandBehavior behavior, DbRangeOptions dbopts, object[] start, object[] end)
        {
            return ExecReader(true, tablename, idxname, behavior, dbopts, start, end);
        }
        private SqlCeDataReader ExecReader(bool tbldirect, string tname_qry, string idxname, CommandBehavior behavior, DbRangeOptions dbopts, object[] start, object[] end)
        {
            Trace.Assert(!string.IsNullOrEmpty(tname_qry), "[BD_Base.ExecReader]O nome da tabela/query não pode ser nulo!");
            CmdPrepare(tbldirect ? CommandType.TableDirect : CommandType.Text, tname_qry, idxname, dbopts, start, end);
            // The reader runs on the shared connection and command; with
            // CommandBehavior.CloseConnection, closing the reader also closes this object's
            // connection.
            return Cmd.ExecuteReader(behavior);
        }
        //
        // [ExecScalar]
        // Retorna o a primeira coluna da query/tabela.
        //
        public T ExecuteScalar<T>(string query)
        {
            return ExecuteScalar<T>(false, query, null, 0, null, null);
        }
        public T ExecuteScalar<T>(string tname, string idxname, DbRangeOptions dbopts)
        {
            return ExecuteScalar<T>(tname, idxname, dbopts, null, null);
        }
        public T ExecuteScalar<T>(string tname, string idxname, DbRangeOptions dbopts, object[] start, object[] end)
        {
            return ExecuteScalar<T>(true, tname, idxname, dbopts, start, end);
        }
        private T ExecuteScalar<T>(bool tbldirect, string tname_qry, string idxname, DbRangeOptions dbopts, object[] start, object[] end)
        {
            Trace.Assert(!string.IsNullOrEmpty(tname_qry), "[BD_Base.ExecuteScalar]O nome da tabela/query não pode ser nulo!");
            CmdPrepare(tbldirect ? CommandType.TableDirect : CommandType.Text, tname_qry, idxname, dbopts, start, end);
            object ret = Cmd.ExecuteScalar();
            // No row (null) and a database NULL both give default(T), for example 0 for int.
            if (ret == DBNull.Value || ret == null) 
                return default(T);
            // This is an unboxing cast, so T must match the boxed column type exactly: an int
            // result read with ExecuteScalar<long> throws InvalidCastException.
            return (T)ret;
        }
        //
        // [Errors]
        //
        private string Err(int err) { return Err(err, null); }
        private string Err(int err, string msg)
        {
            // Every call overwrites both fields, so any earlier error state is lost.
            ErrMsg = "";
            ErrCode = err;
            switch (err)
            { 
                case 1 : 
                    ErrMsg = "Nome inválido para a directoria.";
                    break;
                case 2:
                    ErrMsg = "Caminho inválido.";
                    break;
                case 3:
                    ErrMsg = "B.D. já existe.";                          	
                    break;
                case 4:
                    ErrMsg = "B.D. inexistente.";
                    break;
                case 5:
                    ErrMsg = "Erro ao criar a B.D.";
                    break;
                case 6:
                    ErrMsg = "Erro ao apagar a B.D..";
                    break;
                case 7:
                    ErrMsg = "Valor fora do limite permitido.";
                    break;
                case 8: 
                    ErrMsg = "Erro ao executar a Query.";
                    break;
				case 25016:
                    ErrMsg = "Item já existe na B.D.";
					break;
                case 10000:
                case 10001:
                case 10002:
                case 10003:
                // These codes leave the fixed text empty, so only the caller's message is kept.
                case 25026: // Permite a passagem de qualquer mensagem de erro.
                    break;
                default:
                    // Any other code keeps this generic text in front of the caller's message.
                    ErrMsg = "Código de erro indefinido(SSCE). ";		
                    break;
            }
            // The message is appended with no separator: Err(5, "disk full") leaves ErrMsg as
            // "Erro ao criar a B.D.disk full".
            return ErrMsg += (msg ?? "");
        }
    }
}
