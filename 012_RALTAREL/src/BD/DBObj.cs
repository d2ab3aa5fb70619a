using System;
using System.Data.SqlServerCe;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

using RALTAREL.Error;
using RALTAREL.Language;

namespace RALTAREL.BD
{
	public class DBObj : Disposable, IError,ILanguage
	{
		// atributos
		private SqlCeConnection	m_conn		= null;
		private ConnStr m_conStr			= null;
		private SqlCeTransaction m_trans	= null;
		// trata de possíveis excepções na execução de métodos mais propensos a erros
		private int m_status				= 0;
		private string m_lastExceptionMessage= string.Empty;
		private LANGUAGE m_language			= LANGUAGE.PT;

		public DBObj(string conPath)
		{
			// Held in a local so the catch can dispose a connection that was built but never
			// assigned to the field; the exception is then rethrown, so no half-built object is
			// returned.
			SqlCeConnection tempConn = null; // connection helper so that in catch GC can collect it.
			try
			{
				m_conStr = new ConnStr(conPath);
				tempConn = new SqlCeConnection(m_conStr.ConnString);
				m_conn = tempConn;
			}
			catch
			{
				m_conn = null;
				if(tempConn != null)
					tempConn.Dispose();
				throw;
			}
		}

		// disposer destructor
		protected override void Dispose(bool disposing)
		{
			// Disposing while a transaction is open trips this assertion; in release builds the
			// transaction is still disposed below without commit or rollback.
			Trace.Assert(m_trans == null,"BD_Base.Dispose:A conexão a base de dados encontra-se em modo transacional.");

			// Guards against a second Dispose call touching fields that were already cleared.
			if(!IsDisposed)
			{
				m_conStr = null;
				if(m_trans != null)
				{
					m_trans.Dispose();
					m_trans = null;
				}
				if(m_conn != null)
				{
					// Close comes before Dispose so the database file is released even if the
					// connection was open.
					m_conn.Close();
					m_conn.Dispose();
					m_conn = null;
				}
				base.Dispose(disposing);
			}
		}
		
		/// <summary>
		/// The command is bound to the current transaction, if any, so every query issued while
		/// TransactionalMode is true runs inside it.
		/// </summary>
		public SqlCeCommand GetCommand(string query, params SqlCeParameter[] parameters)	
		{
			// faz a instanciação do objecto que irá executar a query
			SqlCeCommand command = new SqlCeCommand(query,m_conn,m_trans);
			command.CommandType = CommandType.Text;
				
			// cria e adiciona os parametros que vão ser utilizados
			if (parameters != null&&parameters.Length >0)	
			{
				// If adding parameters fails, the command is disposed and the exception is rethrown;
				// the error is also recorded for GetLastErrorCode (-10000) and GetLastError.
				try
				{
					command.Parameters.AddRange(parameters);
				}
				catch(Exception excp)
				{
					if(command != null)
						command.Dispose();
					m_status = -10000;
					m_lastExceptionMessage = excp.Message;
					throw;
				}
			}
			return command;
		}

		#region Connection

		/// <summary>
		/// Throws if the connection was never created or the object was disposed, since m_conn is
		/// then null.
		/// </summary>
		public bool IsConnectionOpened()
		{
			return m_conn.State == ConnectionState.Open;
		}

		/// <returns>true se a conecção está aberta.</returns>
		public bool OpenConnection()
		{
			// a conexão está fechada, logo é necessário abri-la
			// caso contrário ela permanece sem alterações 
			if( !IsConnectionOpened() )
				m_conn.Open();
			// Returns the observed state after Open rather than assuming success.
			return IsConnectionOpened();
		}

		/// <summary> 
		/// Fecha a connecção com a BD.
		/// </summary>
		/// <returns>true se a conecção está fechada.</returns>
		public bool CloseConnection() 
		{
			// a conexão está aberta, logo é necessário fechala
			// caso contrário a conexão permanece sem alterações 
			if( m_conn.State != ConnectionState.Closed )
				m_conn.Close();
			// Reports the state after Close; a connection that was Broken or Connecting is closed
			// too, because only Closed is skipped.
			return m_conn.State == ConnectionState.Closed;
		}

		#endregion

		#region Database operations
		/// <summary>
		/// tries to create a database with ConnString.Path
		/// </summary>
		/// <returns>  true if database was successfully created. false if failed to create or database already exists.</returns>
		public bool CreateDB()
		{
			// Error codes: -9996 when the file already exists, -10000 for any exception, with its
			// message kept for GetLastError.
			bool result = false;

			try
			{
				if(File.Exists(m_conStr.ConPath))
					m_status = -9996;
				else
				{
					// The folder is created first because creating the database file fails when
					// its directory is missing.
					DirectoryInfo dir = new DirectoryInfo(m_conStr.Path);
					if(! dir.Exists)
						dir.Create();
					using(SqlCeEngine engine = new SqlCeEngine(m_conStr.ConnString))
					{
						engine.CreateDatabase();
						result = true;
					}
				}
			}
			catch(Exception excp)
			{
				m_status = -10000;
				m_lastExceptionMessage = excp.Message;
			}
			return result;
		}

		/// <summary>
		/// Trieas to delete a database with ConnString.ConPath.
		/// </summary>
		/// <returns>true if database was successfully deleted. false if failed to delete or if no database was found</returns>
		public bool DeleteDB()
		{
			// Error codes: -9997 when no file exists, -10000 when closing or deleting throws.
			bool eliminou = false;

			try
			{
				if(File.Exists(m_conStr.ConPath))
				{	
					Trace.Assert(m_trans == null,"DBObj.Delete:A conexão encontra-se em modo transacional.");

					// The connection must be closed before File.Delete, otherwise the open file
					// handle makes the delete fail.
					this.CloseConnection(); // liberta qq. ficheiro que esteja aberto.
					File.Delete(m_conStr.ConPath); // elimina a base de dados.
					eliminou = true;
				}
				else 
					m_status = -9997;
			}
			catch (Exception excp)
			{
				m_status = -10000;
				m_lastExceptionMessage = excp.Message;
			}

			return eliminou;
		}

		/// <summary>
		/// Uses a separate engine on the same connection string; exceptions are not caught here and
		/// do not set m_status.
		/// </summary>
		public bool VerifyDBIntegrity()
		{
			using(SqlCeEngine engine = new SqlCeEngine(this.m_conStr.ConnString))
			{
				return engine.Verify();
			}
		}
		/// <summary>
		/// Exceptions from Repair propagate to the caller and do not set m_status.
		/// </summary>
		public void RepairDB(RepairOption opt)
		{
			using(SqlCeEngine engine = new SqlCeEngine())
			{
				engine.Repair(this.m_conStr.ConnString,opt);
			}
		}
		#endregion

		public string ConString
		{
			get{ return m_conStr.ConnString; }
		}
		public string DBName
		{
			get{ return m_conStr.DBName; }
		}
		public string ConPath
		{
			get{ return m_conStr.ConPath; }
		} 

		public bool Exists()
		{
			return File.Exists(m_conStr.ConPath);
		}

		#region Transaction
		public bool TransactionalMode
		{
			get{ return m_trans != null; }
		}
		/// <summary>
		/// Método que inicializa a transacção
		/// </summary>
		public void BeginTransaction()
		{
			// Only one transaction may be active per object; a second Begin is ignored in release
			// builds after the assertion.
			Trace.Assert(m_trans == null,"[DBObj.BeginTransaction] A conexão já está em modo transacional.");

			if(m_trans == null)
			{
				// Requires an open connection; call OpenConnection first.
				m_trans = m_conn.BeginTransaction();
			}
		}

		/// <summary>
		/// Método que termina a transacção em curso
		/// </summary>
		/// <param name="commit">TRUE-confirma as alterações na base de dados, FALSE-faz um ROLLBACK as alterações feitas</param>
		public void EndTransaction(bool commit) 
		{
			Trace.Assert(m_trans != null,"[DBObj.EndTransaction] A conexão não está em modo transacional.");
			if(m_trans == null)
				return;

			try
			{
				if(commit)
					m_trans.Commit();
				else
					m_trans.Rollback();
			}
			finally
			{
				// The field is cleared before Dispose, so TransactionalMode is false even when
				// Commit or Rollback throws.
				if(m_trans != null)
				{
					SqlCeTransaction trans = m_trans;
					m_trans = null;
					trans.Dispose();
				}
			}
		}
		public delegate bool TransactionMethod();
		/// <summary>
		/// Associa um método a uma operação transaccional.<PRE>BeginTransaction()</PRE>é chamado antes da chamada do método
		/// e<PRE>EndTransaction(<paramref name="method"/>.Invoke());</PRE>é chamado depois de retornar.
		/// </summary>
		/// <param name="method">delegate do método a chamar.</param>
		public bool TransactionScope(TransactionMethod method)
		{
			this.BeginTransaction();

			// The delegate's return value decides the outcome: true commits, false rolls back.
			bool result;
			try
			{
				result = method.Invoke();// call method
			}
			catch
			{
				this.EndTransaction(false);
				throw;
			}
			this.EndTransaction(result); // terminate transaction scope.
			
			return result;
		}
		
		#endregion

		#region Execute Methods
		/// <summary>
		/// execute a Insert or Delete SQL Command on database.
		/// </summary>
		/// <param name="qry">qry SQL text.</param>
		/// <param name="parameters">SQL Command parameters</param>
		/// <returns> >0 Rows affected. 0 no rows affected. -1 exception.</returns>
		public int ExecNonQuery(string qry, params SqlCeParameter[] parameters)
		{
			using(SqlCeCommand command = this.GetCommand( qry, parameters ))
			{
				try
				{
					int result = command.ExecuteNonQuery();
					// The engine returns -1 for statements without a row count; this is mapped to
					// 0 so that -1 always means an exception.
					return (result == -1) ? 0 : result;
				}
				catch (SqlCeException excpt)
				{
					m_status = -10000;
					m_lastExceptionMessage = excpt.Message;
					return -1;
				}
			}
		}

		/// <summary>
		/// Direct Table Access.
		/// </summary>
		/// <param name="start"></param>
		/// <returns></returns>
		public SqlCeResultSet ExecuteTableDirectResultSet(string tableName, string indexName,
							ResultSetOptions opts,DbRangeOptions dbopts, object[] start, object[] end)
		{
			// With TableDirect the command text is the table name, and SetRange limits rows by the
			// named index; start and end must match that index's columns.
			using(SqlCeCommand command = this.GetCommand(tableName))
			{
				command.CommandType = CommandType.TableDirect;
				command.IndexName = indexName;
				command.SetRange(dbopts,start,end);
				
				// The result set is returned after the command is disposed by the using block;
				// callers own and must dispose it.
				return command.ExecuteResultSet(opts);
			}
		}

		// <summary>
		/// execute a Select SQL Command in database.
		/// </summary>
		/// <param name="qry">qry SQL text.</param>
		/// <param name="parameters">SQL Command parameters</param>
		/// <returns>SqlCeResultSet </returns>
		public SqlCeResultSet ExecResultSet(string qry, ResultSetOptions opts, params SqlCeParameter[] parameters)
		{
			using(SqlCeCommand command = this.GetCommand(qry, parameters))
			{
				try
				{
					return command.ExecuteResultSet(opts);
				}
				finally
				{
					// Parameters are cleared so the SqlCeParameter objects passed in can be added
					// to another command later; a parameter can belong to only one collection.
					command.Parameters.Clear();
				}
			}
		}

		/// <summary>
		/// execute a Select TableDirect SQL Command in database.<pre>[P1]&lt;= [Column] &lt;= [P2].</pre>
		/// </summary>
		/// <param name="tablename"></param>
		/// <param name="idxname"></param>
		/// <param name="opts"></param>
		/// <returns></returns>
		public SqlCeResultSet ExecResultSet(string tablename, string idxname, ResultSetOptions opts)
		{
			// Range option 0 with null bounds asks for no range, so the whole index is read.
			return this.ExecuteTableDirectResultSet(tablename,idxname,opts,0,null,null);
		}

		/// <summary>
		/// execute a Select TableDirect SQL Command in database.<pre>[P1]&lt;= [Column].</pre>
		/// </summary>
		/// <param name="tablename"></param>
		/// <param name="idxname"></param>
		/// <param name="opts"></param>
		/// <param name="start">[P1]</param>
		/// <returns></returns>
		public SqlCeResultSet ExecResultSet(string tablename, string idxname, ResultSetOptions opts, object[] start, object[] end)
		{
			return this.ExecuteTableDirectResultSet(tablename,idxname,opts,0,start,end);
		}

		/// <summary>
		/// execute a Select TableDirect SQL Command in database.<pre>[P1]&gt;= [Column] X [P2].</pre> X:<OPERATION>
		/// </summary>
		/// <param name="tablename"></param>
		/// <param name="idxname"></param>
		/// <param name="opts"></param>
		/// <param name="start">[P1]</param>
		/// <param name="end">[P2]</param>
		/// <returns></returns>
		public SqlCeResultSet ExecResultSet(string tablename, string idxname, ResultSetOptions opts,
							DbRangeOptions dbopts,object[] start, object[] end)
		{
			return this.ExecuteTableDirectResultSet(tablename,idxname,opts,dbopts,start,end);
		}

		/// <summary>
		/// execute a Select SQL Command in database.
		/// </summary>
		/// <param name="query">qry SQL text.</param>
		/// <returns>SqlCeDataReader</returns>
		public SqlCeDataReader ExecReader(string query)
		{
			// An empty array rather than null, so GetCommand skips AddRange.
			return this.ExecReader(query,CommandBehavior.Default, new SqlCeParameter[0]);
		}

		/// <summary>
		/// execute a Select SQL Command in database.
		/// </summary>
		/// <param name="qry">qry SQL text.</param>
		/// <param name="behavior">CommandBehavior value.</param>
		/// <param name="parameters">SQL Command parameters</param>
		/// <returns>SqlCeResultSet</returns>
		public SqlCeDataReader ExecReader(string qry, CommandBehavior behavior, params SqlCeParameter[] parameters)
		{
			using(SqlCeCommand command = this.GetCommand(qry, parameters))
			{
				try
				{
					// The reader stays usable after the command is disposed; the caller must close
					// it, and with CommandBehavior.CloseConnection closing it also closes the
					// shared connection.
					return command.ExecuteReader(behavior);
				}
				finally
				{
					command.Parameters.Clear();
				}
			}
		}

		/// <summary>
		/// execute a Select SQL Command in database.
		/// </summary>
		/// <param name="tname">table name.</param>
		/// <param name="idxname">Index name.</param>
		/// <param name="behavior">CommandBehavior value.</param>
		/// <param name="dbopts">Range selection option.</param>
		/// <param name="P1">start value.</param>
		/// <param name="P2">end value.</param>
		/// <returns>SqlCeResultSet</returns>
		private SqlCeDataReader ExecReader(string tname,string idxname,CommandBehavior behavior,DbRangeOptions dbopts, object[] start, object[] end)
		{
			using(SqlCeCommand command = this.GetCommand(tname))
			{
				command.CommandType = CommandType.TableDirect;
				command.IndexName = idxname;
				command.SetRange(dbopts,start,end);
				return command.ExecuteReader(behavior);
			}
		}

		/// <summary>
		/// execute a Select SQL Command in database.
		/// </summary>
		/// <param name="tablename">Index table name.</param>
		/// <param name="idxname">Index name.</param>
		/// <param name="behavior">CommandBehavior value.</param>
		/// <param name="dbopts">Range selection option.</param>
		/// <returns>SqlCeDataReader</returns>
		public SqlCeDataReader ExecReader(string tablename,string idxname,CommandBehavior behavior, DbRangeOptions dbopts)
		{
			return this.ExecReader(tablename,idxname,behavior,dbopts,null,null);
		}

		/// <summary>
		/// execute a Select SQL Command in database.
		/// </summary>
		/// <typeparam name="T">Type.</typeparam>
		/// <param name="qry">qry SQL text.</param>
		/// <param name="parameters">SQL Command parameters</param>
		/// <returns>SqlCeResultSet</returns>
		public T ExecScalar<T>(string qry, params SqlCeParameter[] parameters)
		{
			using(SqlCeCommand command = this.GetCommand(qry, parameters))
			{
				try
				{
					object result = command.ExecuteScalar();
					// NULL and no-row results both map to default(T), so a stored 0 and a missing
					// row look the same for value types.
					if(result == DBNull.Value || result == null)
							return default(T);
					// A direct unbox cast: T must match the provider's exact type, e.g. BIGINT
					// needs long, not int.
					return (T)result;
				}
				finally
				{
					command.Parameters.Clear();
				}
			}
		}
		#endregion

		#region IError Members

		public string GetError(int code)
		{
			switch(this.Language)
			{
				case LANGUAGE.PT:
					return GetErrorPT(code);
			}
			// Any language other than PT yields this fixed text instead of a message.
			return "DBObj.GetError:IDIOMA NAO DEFINIDO";
		}
		protected virtual string GetErrorPT(int code)
		{
			switch(code)
			{
				case(-10000):
					// Returns the message of the most recent exception, which may belong to an
					// earlier failure if later calls succeeded.
					return m_lastExceptionMessage;
				case(-9997):
					return("Base de dados inexistente.");
				case(-9996):
					return(" A base de dados já existe.");
				default:
					return "DBObj.GetErrorPT:Código de erro não definido.";
			}
		}

		public string GetLastError()
		{
			return GetError(this.GetLastErrorCode());
		}

		public int GetLastErrorCode()
		{
			return m_status;
		}
		#endregion

		#region ILanguage Members

		public LANGUAGE Language
		{
			get
			{
				return m_language;
			}
			set
			{
				m_language = value;
				// The language is forwarded to ConnStr, so both objects report errors in the same
				// language.
				m_conStr.Language = value;
			}
		}
		#endregion
	}
}
