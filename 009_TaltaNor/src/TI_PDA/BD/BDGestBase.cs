/*
 * Wraps one SQL Server Compact connection and one shared command object. It creates and deletes
 * the database file, opens and closes the connection, runs transactions, executes statements and
 * readers, builds SQL text, creates the schema, and inserts or updates article, logistic-unit and
 * third-party rows. Every statement runs through m_cmd, so its text, parameters and transaction
 * are shared state: parameters are added for one call and cleared in a finally block. The expected
 * order is: set ConPath (usually through the constructor), call CreateDB and OpenConnection, then
 * BuildTables or the data methods. Most failures are shown in a message box and returned as -1, -2
 * or null instead of being thrown.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Data.Common;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;

using TI_PDA.MsgBox;
using TI_PDA.Util;

using TI_PDA.BD.Queries;
using TI_PDA.InfoMsgs;

namespace TI_PDA.BD
{
    /// <summary>
    /// Abstract base for database managers. Subclasses reach the connection, command and
    /// transaction through the protected fields below.
    /// </summary>
    public abstract class BDGestBase
    {
        /// <summary>
        /// The single connection for this instance. Its connection string is assigned only by the
        /// ConPath setter.
        /// </summary>
        protected SqlCeConnection m_con = new SqlCeConnection();
        /// <summary>
        /// The one command that every Exec, Load, Count and Check method reuses. Each call
        /// overwrites CommandText, so it holds whatever state the previous statement left behind.
        /// </summary>
        protected SqlCeCommand m_cmd;
        /// <summary>
        /// Non-null only between BeginTransaction and EndTransaction. While it is set, m_cmd is
        /// enlisted in it.
        /// </summary>
        protected DbTransaction m_trans;
        /// <summary>
        /// m_conPath is the database file path. m_conStr is the connection string built from it in
        /// the ConPath setter.
        /// </summary>
        protected string m_conPath, m_conStr;
        protected string m_errMsg;

        /// <summary>
        /// Reusable parameters for TBL_Artigos. InsertIntoTblArt overwrites their values on each
        /// call. Each name without its leading '@' must equal a column name, because
        /// CreateInsertQuery derives the column list from the names.
        /// </summary>
        private SqlCeParameter[] m_ArtSqlParams = new SqlCeParameter[] { 
            new SqlCeParameter("@AI_Art", ""),
            new SqlCeParameter("@CodArt", ""),
            new SqlCeParameter("@Design", ""),
            new SqlCeParameter("@Flags", ""),
            new SqlCeParameter("@Preco", ""),
            new SqlCeParameter("@QtdAlt", "")
        };
        /// <summary>
        /// SET clauses for updating an article. AI_Art is left out because the update's WHERE
        /// clause selects the row by that key.
        /// </summary>
        private string[] m_ArtSET = new string[] { 
            "CodArt=@CodArt",
            "Design=@Design",
            "Flags=@Flags",
            "Preco=@Preco",
            "QtdAlt=@QtdAlt",
        };

        /// <summary>
        /// Reusable parameters for TBL_UnL, in the order CodUnL, AI_Art, QtdL. InsertIntoTblUnL
        /// fills them by index.
        /// </summary>
        private SqlCeParameter[] m_UnLSqlParams = new SqlCeParameter[] { 
            new SqlCeParameter("@CodUnL", ""),
            new SqlCeParameter("@AI_Art", ""),
            new SqlCeParameter("@QtdL", "")
        };
        private string[] m_UnLSET = new string[] { 
            "AI_Art=@AI_Art",
            "CodUnL=@CodUnL",
            "QtdL=@QtdL",
        };

        /// <summary>
        /// Reusable parameters for TB_TERCEIROS, filled by index in InsertIntoTblTerc and
        /// UpdateTer. Each name minus '@' must match a column created in CreateTable_TercEV.
        /// </summary>
        private SqlCeParameter[] m_TercSqlParams = new SqlCeParameter[] { 
            new SqlCeParameter("@NrCli", ""),
            new SqlCeParameter("@NrFor", ""),
            new SqlCeParameter("@NrFilial", ""),
            new SqlCeParameter("@NrIdFisc", ""),
            new SqlCeParameter("@Nome", ""),
            new SqlCeParameter("@Morada", ""),
            new SqlCeParameter("@Localid", ""),
            new SqlCeParameter("@CPPais", ""),
            new SqlCeParameter("@Telef", ""),
            new SqlCeParameter("@Telemov", "")
        };
        /// <summary>
        /// SET clauses used by UpdateTer. Every column except the identity key AI_Terc is rewritten
        /// on each update.
        /// </summary>
        private string[] m_TercSET = new string[] { 
            "NrCli=@NrCli",
            "NrFor=@NrFor",
            "NrFilial=@NrFilial",
            "NrIdFisc=@NrIdFisc",
            "Nome=@Nome",
            "Morada=@Morada",
            "Localid=@Localid",
            "CPPais=@CPPais",
            "Telef=@Telef",
            "Telemov=@Telemov",
        };

        /// <summary>
        /// Leaves the connection without a connection string. ConPath must be assigned before
        /// CreateDB, OpenConnection or RemoveDB can work.
        /// </summary>
        public BDGestBase()
        {
            m_cmd = m_con.CreateCommand();
        }

        /// <summary>
        /// Rejects a null or empty path with ArgumentException. Otherwise it goes through the
        /// ConPath setter, so the connection string is ready as soon as construction finishes.
        /// </summary>
        public BDGestBase(string conpath)
        {
            if (String.IsNullOrEmpty(conpath))
            {
                throw new ArgumentException("O caminho da B.D. não está definido.");
            }

            ConPath = conpath;
            m_cmd = m_con.CreateCommand();
        }

        /// <summary>
        /// The setter swaps only the connection field. m_cmd keeps the connection it was created
        /// from in the constructor.
        /// </summary>
        public SqlCeConnection Con
        {
            get { return m_con; }
            set { m_con = value; }
        }

        /// <summary>
        /// Returns true only for a non-empty path that names an existing file. The file's contents
        /// are not checked.
        /// </summary>
        public static bool IsDBCriada(string path)
        {
            if (String.IsNullOrEmpty(path))
            {
                return false;
            }

            if (File.Exists(path))
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// Tests the full path read from PDARegistry, not this instance's ConPath. Returns 0 when
        /// the file exists, otherwise -1, showing an error first if showErrMsg is set.
        /// </summary>
        public static int CheckDB(bool showErrMsg)
        {
            if (!IsDBCriada(PDARegistry.GetFullDBPath()))
            {
                if (showErrMsg)
                {
                    ShowMsgBox.ShowErr("B.D. inexistente");
                }

                return -1;
            }

            return 0;

        }

        // GERENCIAMENTO DE TRANSAÇÕES

        // valid only for current connection
        public void BeginTransaction()
        {
            // The assertion reports a nested call, and the if below turns that call into a no-op,
            // so an open transaction is never replaced.
            Trace.Assert(m_trans == null, "Database.BeginTransaction:This connection's in transactional mode already.");

            if (m_trans == null)
            {
                m_trans = m_con.BeginTransaction();
                // Enlisting the shared command makes every later statement run through m_cmd take
                // part in this transaction. The cast is needed because the field is typed as
                // DbTransaction.
                m_cmd.Transaction = (SqlCeTransaction)m_trans;
            }
        }

        /// <summary>
        /// Commits when commit is true, otherwise rolls back. Calling it with no open transaction
        /// does nothing beyond the assertion.
        /// </summary>
        public void EndTransaction(bool commit)
        {
            Trace.Assert(m_trans != null, "Database.EndTransaction: This connection's not in transactional mode.");

            if (m_trans == null)
                return;

            // Exceptions from Commit or Rollback are rethrown to the caller. The finally block
            // still clears the transaction state first.
            try
            {
                if (commit)
                    m_trans.Commit();
                else
                    m_trans.Rollback();
            }
            catch (DbException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The transaction is detached from the field and from the command before it is
                // disposed. This lets BeginTransaction start a new one even after a failed commit.
                if (m_trans != null)
                {
                    DbTransaction tmp = m_trans;
                    m_trans = null;
                    m_cmd.Transaction = null;
                    tmp.Dispose();
                }
            }
        }

        // GETTERS E SETTERS

        public string ConPath
        {
            get { return this.m_conPath; }
            set
            {
                m_conPath = value;
                // Rebuilds the connection string on every assignment, with a fixed locale
                // identifier. For example, the path "\\db.sdf" gives "Data Source = \\db.sdf ;
                // locale identifier = 1033". Assign it while the connection is closed.
                m_conStr = "Data Source = " + m_conPath + " ; locale identifier = 1033";
                m_con.ConnectionString = m_conStr;
            }
        }

        /// <summary>
        /// Replacing the command also replaces the state (parameters, transaction, connection) that
        /// every other method in this class relies on.
        /// </summary>
        public SqlCeCommand SqlCmd
        {
            set { this.m_cmd = value; }
            get { return this.m_cmd; }
        }

        // gets the connection string
        public string ConString
        {
            get { return m_conStr; }
        }

        // returns BD name of the current connection object
        public string DBName
        {
            // Reads the connection's Database property rather than parsing m_conStr.
            get { return m_con.Database; }
        }

        // deletes all SQL params available
        public void CleanSQLparams()
        {
            // Empties the shared command's parameter collection, so the next statement starts with
            // no leftover bindings.
            m_cmd.Parameters.Clear();
        }

        // FUNÇÕES DE GERENCIAMENTO DE B.D.

        public int CreateDB()
        {
            string BDFolder = null;

            // If no folder is configured, both the folder creation and the file-exists check are
            // skipped, and creation is attempted directly.
            if (!String.IsNullOrEmpty(BDFolder = PDARegistry.GetPathBD(false)))
            {
                DirectoryInfo dir_Info = new DirectoryInfo(BDFolder);
                // A folder that had to be created here cannot already hold the file, so the
                // existence check runs only when the folder was already there.
                if (!dir_Info.Exists)
                    dir_Info.Create();
                else
                {
                    if (File.Exists(m_conPath))
                    {
                        ShowMsgBox.Show(BDGest_Msgs.GetMsg(BDGest_MsgsCode.FileExist, new string[] { m_conPath }));
                        return -1;
                    }
                }
            }

            try
            {
                // The engine uses the same connection string as m_con, so the new file is the one
                // OpenConnection will later open. The tables must still be created with
                // BuildTables.
                new SqlCeEngine { LocalConnectionString = m_conStr }.CreateDatabase();

            }
            catch (Exception e)
            {
                ShowMsgBox.ShowErr(BDGest_Msgs.GetMsg(BDGest_MsgsCode.BDFileCriateE) + e.Message);
                return -2;
            }

            return 0;
        }

        /// <summary>
        /// Returns -1 if the file is missing, -2 if closing or deleting fails, and 0 after
        /// deletion. The connection is closed first so the file is not held open during the delete.
        /// </summary>
        public int RemoveDB()
        {
            if (!File.Exists(m_conPath))
            {
                ShowMsgBox.Show(BDGest_Msgs.GetMsg(BDGest_MsgsCode.FileNotExist, new string[] { m_conPath }));
                return -1;
            }

            try
            {
                CloseConnection();
                File.Delete(m_conPath);
                return 0;
            }
            catch (Exception ex)
            {
                ShowMsgBox.ShowErr(BDGest_Msgs.GetMsg(BDGest_MsgsCode.DeletingFileE, new string[] { m_conPath }) + ex.Message);
                return -2;
            }
        }

        /// <summary>
        /// Does nothing and returns 0 if the connection is already open. Any other state triggers
        /// Open. On failure it shows the message and returns -1.
        /// </summary>
        public int OpenConnection()
        {
            if (m_con.State == ConnectionState.Open)
                return 0;

            try
            {
                m_con.Open();
            }
            catch (Exception ex)
            {
                ShowMsgBox.ShowErr(BDGest_Msgs.GetMsg(BDGest_MsgsCode.ConnectToBDE) + ex.Message);
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Closes only a connection that is not already closed, so repeated calls are harmless.
        /// </summary>
        public void CloseConnection()
        {
            if (m_con.State != ConnectionState.Closed)
                m_con.Close();
        }

        /// <summary>
        /// Runs a statement with no parameters. Any parameters already on m_cmd stay there and are
        /// sent, because cleanup happens only when an array is passed.
        /// </summary>
        public int ExecNonQuery(string qry, bool showErrMsg)
        {
            return ExecNonQuery(qry, null, showErrMsg);

        }

        /// <summary>
        /// Returns 0 when ExecuteNonQuery succeeds and -1 on any exception. The affected-row count
        /// is discarded, so an UPDATE that matches no row still returns 0.
        /// </summary>
        public int ExecNonQuery(string qry, SqlCeParameter[] sqlparams, bool showErrMsg)
        {
            int res = -1;

            if (sqlparams != null)
            {
                // The parameters are appended to whatever the shared command already holds. Their
                // names must match the placeholders in qry.
                for (int iter = 0; iter < sqlparams.Length; ++iter) { m_cmd.Parameters.Add(sqlparams[iter]); }
            }
            m_cmd.CommandText = qry;

            try
            {
                m_cmd.ExecuteNonQuery();
                res = 0;
            }
            catch (Exception e)
            {

                if (showErrMsg)
                {
                    // The message shows the query text and the exception's stack trace rather than
                    // its message.
                    ShowMsgBox.ShowErr(String.Format("[ExecNonQuery]Query={0}\nErr={1}", qry, e.StackTrace));
                }
            }
            finally
            {
                // Clearing happens in finally, so the parameters are removed whether execution
                // succeeded or failed.
                if (sqlparams != null)
                {
                    CleanSQLparams();
                }
            }


            return res;

        }

        public SqlCeDataReader ExecReaderQuery(string qry, bool showErrMsg)
        {
            return ExecReaderQuery(qry, null, showErrMsg);
        }

        /// <summary>
        /// Returns an open reader, or null if execution threw. The caller owns the reader and must
        /// close it. Every caller in this class wraps it in a using block.
        /// </summary>
        public SqlCeDataReader ExecReaderQuery(string qry, SqlCeParameter[] sqlparams, bool showErrMsg)
        {
            SqlCeDataReader dr = null;

            if (sqlparams != null)
            {
                for (int iter = 0; iter < sqlparams.Length; ++iter) { m_cmd.Parameters.Add(sqlparams[iter]); }
            }
            m_cmd.CommandText = qry;

            try
            {
                dr = m_cmd.ExecuteReader();
            }
            catch (Exception e)
            {
                if (showErrMsg)
                {
                    ShowMsgBox.ShowErr(String.Format("[ExecReaderQuery]Query={0}\nErr={1}", qry, e.StackTrace));
                }
            }
            finally
            {
                // Parameters are removed once ExecuteReader has returned. Values already sent with
                // the command are not affected.
                if (sqlparams != null)
                {
                    CleanSQLparams();
                }
            }
            return dr;


        }

        /// <summary>
        /// Builds an INSERT with each DbField's Value written verbatim into the SQL, so Value must
        /// already be valid SQL literal text. Fields A=1 and B=2 give "INSERT INTO T(A, B)
        /// VALUES(1, 2);". An empty argument list returns null.
        /// </summary>
        public string CreateInsertQuery(string TblName, params DbField[] vals)
        {

            if (vals.Length == 0)
            {
                return null;
            }
            StringBuilder sb1 = new StringBuilder("INSERT INTO " + TblName + "(");
            StringBuilder sb2 = new StringBuilder(" VALUES(");

            for (int i = 0; i < vals.Length; i++)
            {
                if ((vals[i] != null) && (!DBNull.Value.Equals(vals[i])))
                {
                    if (i != 0) { sb1.Append(", "); sb2.Append(", "); }
                    sb1.Append(vals[i].Name);
                    sb2.Append(vals[i].Value);
                }
            }

            sb1.Append(")");
            sb2.Append(");");
            sb1.Append(sb2);

            return sb1.ToString();
        }

        /// <summary>
        /// Builds an INSERT that uses placeholders. The column name is the parameter name minus its
        /// first character. Parameters whose Value is null or DBNull are left out, so those columns
        /// take their defaults.
        /// </summary>
        public string CreateInsertQuery(string TblName, SqlCeParameter[] sqlparams)
        {
            if (sqlparams.Length == 0)
            {
                return null;
            }
            StringBuilder sb1 = new StringBuilder("INSERT INTO " + TblName + "(");
            StringBuilder sb2 = new StringBuilder(" VALUES(");

            // Example: m_ArtSqlParams with Design set to DBNull yields "INSERT INTO
            // TBL_Artigos(AI_Art, CodArt, Flags, Preco, QtdAlt) VALUES(@AI_Art, @CodArt, @Flags,
            // @Preco, @QtdAlt);".
            for (int i = 0; i < sqlparams.Length; i++)
            {
                if ((sqlparams[i].Value != null) && (!DBNull.Value.Equals(sqlparams[i].Value)))
                {
                    if (i != 0) { sb1.Append(", "); sb2.Append(", "); }
                    sb1.Append(sqlparams[i].ParameterName.Substring(1));
                    sb2.Append(sqlparams[i].ParameterName);
                }
            }

            sb1.Append(")");
            sb2.Append(");");
            sb1.Append(sb2);

            return sb1.ToString();
        }

        /// <summary>
        /// Returns null when SET is null or empty. The SET items are joined by commas and the WHERE
        /// items by AND. A null or empty WHERE produces an UPDATE that affects every row.
        /// </summary>
        public string CreateUpdateQuery(string TblName, string[] SET, string[] WHERE)
        {
            int count = 0;

            if ((SET == null) || ((count = SET.Length) == 0)) { return null; }

            StringBuilder sb = new StringBuilder("UPDATE " + TblName + " SET ");

            for (int i = 0; i < count; i++)
            {
                if (i != 0) { sb.Append(", "); }
                sb.Append(SET[i]);
            }

            if ((WHERE == null) || ((count = WHERE.Length) == 0))
            {
                sb.Append(";");
                return sb.ToString();
            }
            sb.Append(" WHERE ");

            // Example: CreateUpdateQuery("TBL_UnL", m_UnLSET, { "CodUnL=@CodUnL" }) gives "UPDATE
            // TBL_UnL SET AI_Art=@AI_Art, CodUnL=@CodUnL, QtdL=@QtdL WHERE CodUnL=@CodUnL;".
            for (int i = 0; i < count; i++)
            {
                if (i != 0) { sb.Append(" AND "); }
                sb.Append(WHERE[i]);
            }
            sb.Append(";");

            return sb.ToString();
        }


        /// <summary>
        /// Fills at most 50 rows, starting from the first result row, into the caller's table. It
        /// returns the number of rows added, or -1 after showing the error.
        /// </summary>
        public int LoadDataFromDB(DataTable dt, string qry, string tblname)
        {
            try
            {
                // The adapter keeps a reference to the shared command, so CommandText set after it
                // is created is still the text Fill runs. Any parameters or transaction on m_cmd
                // also apply.
                SqlCeDataAdapter da = new SqlCeDataAdapter(m_cmd);

                this.m_cmd.CommandText = qry;
                return da.Fill(0, 50, dt);
            }
            catch (Exception e)
            {
                ShowMsgBox.ShowErr(e.Message);
                return -1;
            }
        }

        /// <summary>
        /// Loads the whole result into a new DataTable named tblname. It returns null after showing
        /// the error.
        /// </summary>
        public DataTable LoadDataFromDB(string qry, string tblname)
        {
            try
            {
                SqlCeDataAdapter da = new SqlCeDataAdapter(m_cmd);
                DataTable dt = new DataTable(tblname);

                this.m_cmd.CommandText = qry;
                da.Fill(dt);
                return dt;
            }
            catch (Exception e)
            {
                ShowMsgBox.ShowErr(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Joins the column and constraint definitions with commas. For example, ("T", "A INT", "B
        /// INT") gives "CREATE TABLE T(A INT,B INT);".
        /// </summary>
        public string CreateTables(string TblName, params string[] memberDef)
        {
            StringBuilder sb = new StringBuilder("CREATE TABLE ");

            sb.Append(TblName);
            sb.Append("(");

            for (int i = 0; i < memberDef.Length; i++)
            {
                if (i != 0) { sb.Append(","); }
                sb.Append(memberDef[i]);
            }
            sb.Append(");");

            return sb.ToString();

        }

        /// <summary>
        /// For example, ("T", "Idx_A", "A", "B") gives "CREATE INDEX Idx_A ON T(A,B);".
        /// </summary>
        public string CreateTableIndex(string TblName, string IdxName, params string[] Idxs)
        {
            StringBuilder sb = new StringBuilder("CREATE INDEX ");
            sb.Append(IdxName);
            sb.Append(" ON ");
            sb.Append(TblName);
            sb.Append("(");

            for (int i = 0; i < Idxs.Length; i++)
            {
                if (i != 0) { sb.Append(","); }
                sb.Append(Idxs[i]);
            }
            sb.Append(");");

            return sb.ToString();

        }

        /// <summary>
        /// With no clauses it produces an unconditional DELETE. Otherwise each clause is ANDed:
        /// ("T", "A=1", "B&lt;0") gives "DELETE FROM T WHERE A=1 AND B&lt;0;".
        /// </summary>
        public string RemoveFromTbl(string TblName, params string[] WhereClause)
        {
            StringBuilder sb = new StringBuilder("DELETE FROM ");
            sb.Append(TblName);

            if (WhereClause == null || WhereClause.Length == 0)
            {
                sb.Append(";");
                return sb.ToString();
            }
            sb.Append(" WHERE ");

            for (int i = 0; i < WhereClause.Length; i++)
            {
                if (i != 0) { sb.Append(" AND "); }
                sb.Append(WhereClause[i]);
            }
            sb.Append(";");

            return sb.ToString();
        }

        /// <summary>
        /// Deletes every row of the table, because RemoveFromTbl receives no WHERE clauses. Rows in
        /// tables with cascading foreign keys to it are removed as well.
        /// </summary>
        public int CleanTable(string TblName)
        {
            return this.ExecNonQuery(RemoveFromTbl(TblName), true);
        }

        /// <summary>
        /// When Qry is null, a COUNT query is built. With colName null it is COUNT(*) and distinct
        /// is ignored. ("TBL_Artigos", "AI_Art", distinct true) gives "SELECT COUNT(DISTINCT
        /// AI_Art) FROM TBL_Artigos".
        /// </summary>
        public int CountRowsTbl(string Qry, string TblName, string colName, bool distinct)
        {
            if (Qry == null)
            {
                Qry = String.Format("SELECT COUNT(*) FROM {0}", TblName);

                if (colName != null)
                {
                    Qry = String.Format("SELECT COUNT({2} {1}) FROM {0}", TblName, colName, distinct ? "DISTINCT" : "");
                }
            }

            // Returns -1 when the query fails, returns no row, or its first column cannot be read
            // as Int32. Otherwise it returns that column's value.
            using (SqlCeDataReader dr = ExecReaderQuery(Qry, true))
            {
                if (dr != null && dr.Read())
                {
                    int nrRows = -1;
                    try
                    {
                        nrRows = dr.GetInt32(0);
                    }
                    catch (Exception e)
                    {
                        ShowMsgBox.ShowErr(e.Message);
                    }
                    finally
                    {
                        if (dr != null)
                        {
                            dr.Close();
                            dr.Dispose();
                        }
                    }

                    return nrRows;
                }


                return -1;
            }
        }

        /// <summary>
        /// colName is passed as null, so this always builds COUNT(*) and the distinct flag has no
        /// effect.
        /// </summary>
        public int CountRowsTbl(string TblName, bool distinct)
        { return CountRowsTbl(null, TblName, null, distinct); }

        /// <summary>
        /// The supplied query must return the count as an Int32 in the first column of its first
        /// row.
        /// </summary>
        public int CountRowsTbl(string Qry)
        { return CountRowsTbl(Qry, null, null, false); }

        /// <summary>
        /// WHERE is appended after a single space and must contain the WHERE keyword itself. ("T",
        /// "A", "WHERE B=1") gives "SELECT TOP (1) A FROM T WHERE B=1;". Returns true when at least
        /// one row exists.
        /// </summary>
        public bool CheckDataInTbl(string TblName, string colName, string WHERE)
        {
            StringBuilder sb = new StringBuilder(String.Format("SELECT TOP (1) {0} FROM {1}", colName, TblName));

            if (WHERE == null)
                sb.Append(";");
            else
            {
                sb.Append(" " + WHERE + ";");
            }

            using (SqlCeDataReader dr = ExecReaderQuery(sb.ToString(), true))
            {
                if (dr != null)
                {
                    if (dr.Read())
                    {
                        dr.Close();
                        dr.Dispose();
                        return true;
                    }
                    return false;
                }

                return false;

            }
        }

        public bool CheckDataInTbl(string TblName, string colName)
        {
            return CheckDataInTbl(TblName, colName, null);
        }


        /// <summary>
        /// Returns true when the query yields at least one row. If the query fails, the reader is
        /// null; the resulting exception is caught here and shown, and false is returned.
        /// </summary>
        public bool CheckExistencia(string qry, bool showMsg)
        {
            bool exists = false;

            using (SqlCeDataReader dr = ExecReaderQuery(qry, showMsg))
            {
                try
                {
                    if (dr.Read())
                    {
                        exists = true;
                    }
                    
                }
                catch (Exception e)
                {
                    ShowMsgBox.ShowErr(e.Message);
                }
                finally
                {
                    if (dr != null)
                    {
                        dr.Close();
                        dr.Dispose();
                    }
                }
            }

            return exists;
        }

        /// <summary>
        /// Same as the overload above, but binds prms for this one execution. ExecReaderQuery
        /// removes them from the shared command afterwards.
        /// </summary>
        public bool CheckExistencia(string qry, bool showMsg, params SqlCeParameter[] prms)
        {
            bool exists = false;


            using (SqlCeDataReader dr = ExecReaderQuery(qry, prms, showMsg))
            {
                try
                {
                    if (dr.Read())
                    {
                        exists = true;
                    }
                }
                catch (Exception e)
                {
                    ShowMsgBox.ShowErr(e.Message);
                }
                finally
                {
                    if (dr != null)
                    {
                        dr.Close();
                        dr.Dispose();
                    }
                }
            }

            return exists;

        }

        /// <summary>
        /// Converts the first column of the first row to int. It returns -1 when the query fails,
        /// returns no rows, or holds a value Convert.ToInt32 rejects, such as DBNull.
        /// </summary>
        protected int GetTblID(string qry)
        {

            using (SqlCeDataReader dr = ExecReaderQuery(qry, true))
            {
                if (dr == null)
                {
                    return -1;
                }

                if (dr.Read())
                {
                    int id = -1;

                    try
                    {
                        id = Convert.ToInt32(dr.GetValue(0));
                    }
                    catch (Exception e)
                    {
                        ShowMsgBox.ShowErr(String.Format("[GetTblID]Query={0}\nErr={1}", qry, e.Message));
                    }
                    finally
                    {
                        if (dr != null)
                        {
                            dr.Close();
                            dr.Dispose();
                        }
                    }

                    return id;
                }
            }

            return -1;
        }

        /// <summary>
        /// AI_Art is a plain INT key supplied by the caller, not an identity. That is why
        /// GetNewIrregularIdArt can assign negative ids. Design is nullable with at most 64
        /// characters, matching the truncation in InsertIntoTblArt.
        /// </summary>
        protected string CreateTable_Artigos()
        {
            return CreateTables("TBL_Artigos",
                String.Format("{0} INT PRIMARY KEY", SKUFlds.AI_Art),
                String.Format("{0} NVARCHAR({1}) NOT NULL", SKUFlds.CodArt, 18),
                String.Format("{0} NVARCHAR({1}) ", SKUFlds.Design, 64),
                String.Format("{0} SMALLINT NOT NULL", SKUFlds.Flags),
                String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '{3}'", SKUFlds.Preco, 9, 3, MyUtil.GetDefaultNumber()),
                String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '{3}'", SKUFlds.QtdAlt, 9, 3, MyUtil.GetDefaultNumber())
                );
        }

        /// <summary>
        /// CodUnL is the primary key. The foreign key to TBL_Artigos cascades, so deleting or
        /// renumbering an article also affects its logistic units. The article table must exist
        /// before this one.
        /// </summary>
        protected string CreateTable_UnLogistica()
        {
            return CreateTables("TBL_UnL",
                String.Format("{0} NVARCHAR({1}) PRIMARY KEY", UnLFlds.CodUnL, 29),
                String.Format("{0} INT NOT NULL", UnLFlds.AI_Art),
                String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '{3}'", UnLFlds.QtdL, 9, 3, MyUtil.GetDefaultNumber(1)),
                String.Format("FOREIGN KEY({0}) REFERENCES {1} ON DELETE CASCADE ON UPDATE CASCADE", UnLFlds.AI_Art, "TBL_Artigos")
                );
        }

        /// <summary>
        /// AI_Inv is generated by the database. The UNIQUE constraint allows each article at most
        /// once per NrInv.
        /// </summary>
        protected string CreateTable_RecInv()
        {
            return CreateTables("TBL_RecInv",
                String.Format("{0} INT IDENTITY PRIMARY KEY", RecInvFlds.AI_Inv),
                String.Format("{0} INT NOT NULL", RecInvFlds.AI_Art),
                String.Format("{0} SMALLINT NOT NULL", RecInvFlds.NrInv),
                String.Format("{0} SMALLINT NOT NULL", RecInvFlds.NrLinha),
                String.Format("{0} DECIMAL(9,3) NOT NULL DEFAULT '0'", RecInvFlds.Exist),
                String.Format("{0} INT NOT NULL DEFAULT '0'", RecInvFlds.ExistAlt),
                String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '{3}'", RecInvFlds.Qtd, 9, 3, MyUtil.GetDefaultNumber()),
                String.Format("{0} INT NOT NULL DEFAULT '0'", RecInvFlds.QtdAlt),
                String.Format("{0} NVARCHAR({1})", RecInvFlds.Obs, 32),
                String.Format("FOREIGN KEY({0}) REFERENCES {1} ON DELETE CASCADE ON UPDATE CASCADE", RecInvFlds.AI_Art, "TBL_Artigos"),
                String.Format("UNIQUE({0},{1})", RecInvFlds.NrInv, RecInvFlds.AI_Art)
                );
        }

        /// <summary>
        /// Detail rows are keyed by (NrDt, AI_Inv), so NrDt has to be unique only within one
        /// TBL_RecInv row. Deleting that row cascades to its details.
        /// </summary>
        protected string CreateTable_DtInv()
        {
            return CreateTables("TBL_DtInv",
                String.Format("{0} INT NOT NULL", DtDetalheFlds.AI_Inv),
                String.Format("{0} SMALLINT NOT NULL", DtDetalheFlds.NrDt),
                String.Format("{0} NVARCHAR({1}) NOT NULL DEFAULT ''", DtDetalheFlds.NrSerie, 25),
                String.Format("{0} NVARCHAR({1}) NOT NULL DEFAULT ''", DtDetalheFlds.Lote, 25),
                String.Format("{0} INT NOT NULL DEFAULT '0'", DtDetalheFlds.DtVal),
                String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '0'", DtDetalheFlds.Exist, 9, 3),
                String.Format("{0} INT NOT NULL DEFAULT '0'", DtDetalheFlds.ExistAlt),
                String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '{3}'", DtDetalheFlds.Qtd, 9, 3, MyUtil.GetDefaultNumber()),
                String.Format("{0} INT NOT NULL DEFAULT '0'", DtDetalheFlds.QtdAlt),
                String.Format("PRIMARY KEY({0},{1})", DtDetalheFlds.NrDt, DtDetalheFlds.AI_Inv),
                String.Format("FOREIGN KEY({0}) REFERENCES {1} ON DELETE CASCADE ON UPDATE CASCADE", DtDetalheFlds.AI_Inv, "TBL_RecInv")
                );
        }

        /// <summary>
        /// References both TBL_DocHdr and TBL_Artigos with cascading deletes. Both tables must
        /// exist before this statement runs.
        /// </summary>
        protected string CreateTable_RecolhaEV()
        {
            return CreateTables("TBL_Recolha",
                String.Format("{0} INT IDENTITY PRIMARY KEY", DocEVDetalheFlds.AI_Rec),
                String.Format("{0} INT NOT NULL", DocEVDetalheFlds.AI_Doc),
                String.Format("{0} INT NOT NULL", DocEVDetalheFlds.AI_Art),
                String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '{3}'", DocEVDetalheFlds.Qtd, 9, 3, MyUtil.GetDefaultNumber()),
                String.Format("{0} INT NOT NULL DEFAULT '0'", DocEVDetalheFlds.QtdAlt),
                String.Format("{0} NVARCHAR({1})", DocEVDetalheFlds.Obs, 32),
                String.Format("FOREIGN KEY({0}) REFERENCES {1} ON DELETE CASCADE ON UPDATE CASCADE", DocEVDetalheFlds.AI_Doc, "TBL_DocHdr"),
                String.Format("FOREIGN KEY({0}) REFERENCES {1} ON DELETE CASCADE ON UPDATE CASCADE", DocEVDetalheFlds.AI_Art, "TBL_Artigos"));
        }

        /// <summary>
        /// NrDt is an identity here, unlike in TBL_DtInv. The key pairs it with AI_Rec, and rows
        /// cascade from TBL_Recolha.
        /// </summary>
        protected string CreateTable_DetalheEV()
        {
            return CreateTables("TBL_DtlhEV",
                String.Format("{0} INT NOT NULL", DtDetalheFlds.AI_Rec),
                String.Format("{0} INT IDENTITY", DtDetalheFlds.NrDt),
                String.Format("{0} NVARCHAR({1}) NOT NULL DEFAULT ''", DtDetalheFlds.NrSerie, 25),
                String.Format("{0} NVARCHAR({1}) NOT NULL DEFAULT ''", DtDetalheFlds.Lote, 25),
                String.Format("{0} INT NOT NULL DEFAULT '0'", DtDetalheFlds.DtValid),
                String.Format("{0} INT NOT NULL DEFAULT '0'", DtDetalheFlds.QtdAlt),
                String.Format("{0} DECIMAL({1},{2}) NOT NULL DEFAULT '{3}'", DtDetalheFlds.Qtd, 9, 3, MyUtil.GetDefaultNumber()),
                String.Format("PRIMARY KEY({0},{1})", DtDetalheFlds.NrDt, DtDetalheFlds.AI_Rec),
                String.Format("FOREIGN KEY({0}) REFERENCES {1} ON DELETE CASCADE ON UPDATE CASCADE", DtDetalheFlds.AI_Rec, "TBL_Recolha"));
        }

        /// <summary>
        /// Several column names are literal strings. They must stay equal to the names in
        /// m_TercSqlParams minus '@', because inserts derive column names from those parameters.
        /// This table has no foreign keys.
        /// </summary>
        protected string CreateTable_TercEV()
        {
            return CreateTables("TB_TERCEIROS",
                String.Format("{0} BIGINT NOT NULL IDENTITY(1,1) PRIMARY KEY", TercEVFlds.AI_Terc),
                String.Format("{0} BIGINT NOT NULL", TercEVFlds.NrCli),
                String.Format("{0} BIGINT NOT NULL", TercEVFlds.NrFor),
                String.Format("{0} SMALLINT NOT NULL", TercEVFlds.NrFilial),
                String.Format("{0} NVARCHAR(16)", "NrIdFisc"),
                String.Format("{0} NVARCHAR(200)", "Nome"),
                String.Format("{0} NVARCHAR(100)", "Morada"),
                String.Format("{0} NVARCHAR(100)", "Localid"),
                String.Format("{0} NVARCHAR(60)", "CPPais"),
                String.Format("{0} NVARCHAR(50)", "Telef"),
                String.Format("{0} NVARCHAR(15)", "Telemov")
                );
        }

        /// <summary>
        /// Document header with an identity key. TBL_Recolha rows reference it.
        /// </summary>
        protected string CreateTable_DocHdr()
        {
            return CreateTables("TBL_DocHdr",
            String.Format("{0} INT IDENTITY PRIMARY KEY", DocHdrFlds.AI_Doc),
            String.Format("{0} SMALLINT NOT NULL", DocHdrFlds.TpDoc),
            String.Format("{0} NVARCHAR({1})", DocHdrFlds.Obs, 32)
             );
        }

        /// <summary>
        /// Needs an open connection on an empty database. Tables are created so that each
        /// referenced table precedes the tables with foreign keys to it. It stops at the first
        /// failing statement and returns -1, and anything already created stays in place. Returns 0
        /// when all statements succeed.
        /// </summary>
        public int BuildTables()
        {
            if (ExecNonQuery(CreateTable_Artigos(), true) == -1) { return -1; }
            if (ExecNonQuery(CreateTable_UnLogistica(), true) == -1) { return -1; }

               // TBL_DocHdr has to exist before TBL_Recolha, which references it, and TBL_Recolha
               // before TBL_DtlhEV.
               if (ExecNonQuery(CreateTable_DocHdr(), true) == -1) { return -1; }
            if (ExecNonQuery(CreateTable_RecolhaEV(), true) == -1) { return -1; }
            if (ExecNonQuery(CreateTable_DetalheEV(), true) == -1) { return -1; }

            // TBL_RecInv must precede TBL_DtInv, whose foreign key points to it.
            if (ExecNonQuery(CreateTable_RecInv(), true) == -1) { return -1; }
            if (ExecNonQuery(CreateTable_DtInv(), true) == -1) { return -1; }


            // Index named after the column it covers, giving Idx_ followed by the CodArt field
            // name.
            if (ExecNonQuery(CreateTableIndex("TBL_Artigos", String.Format("Idx_{0}", SKUFlds.CodArt), SKUFlds.CodArt), true) == -1) { return -1; }

            // The third-party table is created only after the article indexes. Its four indexes
            // follow, each named from the columns it covers.
            if (ExecNonQuery(CreateTable_TercEV(), true) == -1) { return -1; }
            if (ExecNonQuery(CreateTableIndex("TB_TERCEIROS", string.Format("Idx_{0}_{1}", TercEVFlds.NrCli, TercEVFlds.NrFilial), TercEVFlds.NrCli, TercEVFlds.NrFilial), true) == -1) { return -1; }
            if (ExecNonQuery(CreateTableIndex("TB_TERCEIROS", string.Format("Idx_{0}_{1}", TercEVFlds.NrFor, TercEVFlds.NrFilial), TercEVFlds.NrFor, TercEVFlds.NrFilial), true) == -1) { return -1; }
            if (ExecNonQuery(CreateTableIndex("TB_TERCEIROS", string.Format("Idx_{0}_{1}", "NrIdFisc", TercEVFlds.NrFilial), "NrIdFisc", TercEVFlds.NrFilial), true) == -1) { return -1; }
            if (ExecNonQuery(CreateTableIndex("TB_TERCEIROS", string.Format("Idx_{0}", TercEVFlds.NrCli), TercEVFlds.NrCli), true) == -1) { return -1; }

            // The last index covers (NrInv, AI_Art), the same pair as the UNIQUE constraint on
            // TBL_RecInv.
            if (ExecNonQuery(CreateTableIndex("TBL_RecInv", string.Format("Idx_{0}", RecInvFlds.NrInv), RecInvFlds.NrInv), true) == -1) { return -1; }
            if (ExecNonQuery(CreateTableIndex("TBL_RecInv", string.Format("Idx_{0}", RecInvFlds.NrLinha), RecInvFlds.NrLinha), true) == -1) { return -1; }
            if (ExecNonQuery(CreateTableIndex("TBL_RecInv", string.Format("Idx_{0}_{1}", RecInvFlds.NrInv, RecInvFlds.AI_Art), RecInvFlds.NrInv, RecInvFlds.AI_Art), true) == -1) { return -1; }

            return 0;
        }

        /// <summary>
        /// Inserts the article, or updates it when a row with the same AI_Art already exists.
        /// Returns 0 on success and -1 if the statement fails. The lookup runs a reader without
        /// parameters, so it leaves the shared parameter values set here untouched.
        /// </summary>
        public int InsertIntoTblArt(FTBLArt item)
        {
            // Truncates Design to the 64-character column width. Because item is a reference, the
            // caller's object is changed too.
            if (item.Design != null && item.Design.Length > 64)
            {
                item.Design = item.Design.Substring(0, 64);
            }

            // AI_Art, CodArt, Design, Flags, Preco, QtdAlt
            m_ArtSqlParams[0].Value = item.AI_Art;
            m_ArtSqlParams[1].Value = item.CodArt;
            // A null or empty Design becomes DBNull. On insert the Design column is then omitted,
            // and on update it is set to NULL.
            m_ArtSqlParams[2].Value = (!String.IsNullOrEmpty(item.Design) ? item.Design : DBNull.Value);
            m_ArtSqlParams[3].Value = item.Flags;
            m_ArtSqlParams[4].Value = item.Preco;
            m_ArtSqlParams[5].Value = item.QtdAlt;

            FTBLArt art_info = GetArtInfoCod(item.AI_Art);

            if (art_info == null)
            {
                if (this.ExecNonQuery(this.CreateInsertQuery("TBL_Artigos", m_ArtSqlParams), m_ArtSqlParams, true) != 0)
                {
                    return -1;
                }
            }
            else
            {
                // The key is written into the WHERE clause as a literal taken from the existing
                // row. All six parameters, including @AI_Art, are still bound even though the SET
                // list does not use @AI_Art.
                string[] wherec = { SKUFlds.AI_Art + "=" + art_info.AI_Art };

                string qry = this.CreateUpdateQuery("TBL_Artigos", m_ArtSET, wherec);

                if (this.ExecNonQuery(qry, m_ArtSqlParams, true) != 0)
                {
                    return -1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Always inserts a new row, whose AI_Terc is generated by the identity column. Fields left
        /// null are omitted from the column list. Returns 0 or -1.
        /// </summary>
        public int InsertIntoTblTerc(FTBLTercEV item)
        {
            m_TercSqlParams[0].Value = item.NrCli;
            m_TercSqlParams[1].Value = item.NrFor;
            m_TercSqlParams[2].Value = item.NrFilial;
            m_TercSqlParams[3].Value = item.NrIdFisc;
            m_TercSqlParams[4].Value = item.Nome;
            m_TercSqlParams[5].Value = item.Morada;
            m_TercSqlParams[6].Value = item.Localid;
            m_TercSqlParams[7].Value = item.CPPais;
            m_TercSqlParams[8].Value = item.Telef;
            // The item's Telem value is bound to @Telemov, the column named Telemov.
            m_TercSqlParams[9].Value = item.Telem;

            if (this.ExecNonQuery(this.CreateInsertQuery("TB_TERCEIROS", m_TercSqlParams), m_TercSqlParams, true) != 0)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Rewrites all ten non-key columns of the row whose AI_Terc equals item.AI_Terc, written
        /// as a literal in the WHERE clause. If no row matches, ExecNonQuery still reports 0.
        /// </summary>
        public int UpdateTer(FTBLTercEV item)
        {
            m_TercSqlParams[0].Value = item.NrCli;
            m_TercSqlParams[1].Value = item.NrFor;
            m_TercSqlParams[2].Value = item.NrFilial;
            m_TercSqlParams[3].Value = item.NrIdFisc;
            m_TercSqlParams[4].Value = item.Nome;
            m_TercSqlParams[5].Value = item.Morada;
            m_TercSqlParams[6].Value = item.Localid;
            m_TercSqlParams[7].Value = item.CPPais;
            m_TercSqlParams[8].Value = item.Telef;
            m_TercSqlParams[9].Value = item.Telem;

            if (this.ExecNonQuery(this.CreateUpdateQuery("TB_TERCEIROS", m_TercSET, new string[] { String.Format(TercEVFlds.AI_Terc + "={0}", item.AI_Terc) }), m_TercSqlParams, true) != 0)
            {
                return -1;
            }

            return 0;
        }


        /// <summary>
        /// Inserts the logistic unit, or updates it when the CodUnL already exists. GetArtInfoUnl's
        /// lookup decides which. Returns 0 or -1.
        /// </summary>
        public int InsertIntoTblUnL(FTBLUnL item)
        {
            // CodUnL, AI_Art, QtdL
            m_UnLSqlParams[0].Value = item.CodUnL;
            m_UnLSqlParams[1].Value = item.AI_Art;
            m_UnLSqlParams[2].Value = item.QtdL;

            FTBLUnL unl_info = GetArtInfoUnl(item.CodUnL);

            if (unl_info == null)
            {
                if (this.ExecNonQuery(this.CreateInsertQuery("TBL_UnL", m_UnLSqlParams), m_UnLSqlParams, true) != 0)
                {
                    return -1;
                }
            }
            else
            {
                // Here the key is matched through the @CodUnL parameter rather than a literal, so
                // it uses the value just bound at index 0.
                string[] wherec = { UnLFlds.CodUnL + "=@CodUnL" };

                string qry = this.CreateUpdateQuery("TBL_UnL", m_UnLSET, wherec);

                if (this.ExecNonQuery(qry, m_UnLSqlParams, true) != 0)
                {
                    return -1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Deletes one article by AI_Art. The cascading foreign keys remove its logistic units,
        /// inventory rows with their details, and collection rows with their details.
        /// </summary>
        public int RemoveArt(int aiArt)
        {
            return this.ExecNonQuery(RemoveFromTbl("TBL_Artigos", String.Format("{0}={1}", SKUFlds.AI_Art, aiArt)), true);
        }

        /// <summary>
        /// Deletes every article with a negative AI_Art. These are the ids handed out by
        /// GetNewIrregularIdArt.
        /// </summary>
        public int RemoveRowIrregularArtsTblArt()
        {
            return this.ExecNonQuery(RemoveFromTbl("TBL_Artigos", String.Format("{0} < {1}", SKUFlds.AI_Art, 0)), true);
        }

        /// <summary>
        /// Both conditions are ANDed, so only a negative aiArt can match. With aiArt -3 that row is
        /// deleted; with aiArt 7 nothing is deleted, and the result is still 0.
        /// </summary>
        public int RemoveRowIrregularArtsTblArt(int aiArt)
        {
            return this.ExecNonQuery(RemoveFromTbl("TBL_Artigos", String.Format("{0} < {1}", SKUFlds.AI_Art, 0), String.Format("{0}={1}", SKUFlds.AI_Art, aiArt)), true);
        }

        /// <summary>
        /// The query text comes from SELECT_Queries, and failures are not shown. Any error simply
        /// yields false.
        /// </summary>
        public bool ExisteCodigoSKU(string sku)
        {
            return CheckExistencia(SELECT_Queries.ExisteArtigo(sku), false);
        }

        public bool ExisteCodigoSKU()
        {
            return CheckExistencia(SELECT_Queries.ExisteArtigo(), false);
        }

        public bool ExisteCodigoUnL(string unl)
        {
            SqlCeParameter sqp = new SqlCeParameter("@p", unl);
            return CheckExistencia(SELECT_Queries.ExisteUnL(unl, true), false, sqp);
        }

        public bool ExisteCodigoUnl(int ai_Art)
        {
            return CheckExistencia(SELECT_Queries.ExisteUnL(ai_Art), false);
        }

        /// <summary>
        /// Returns the first matching article, or null when there is no row or reading fails. A
        /// NULL Design comes back as an empty string, because DBNull.ToString() returns
        /// String.Empty.
        /// </summary>
        public FTBLArt GetArtInfoCod(string codArt)
        {
            FTBLArt fTBLArt = null;

            using (SqlCeDataReader dr = ExecReaderQuery(SELECT_Queries.GetTBL_Art(codArt, true), true))
            {
                try
                {
                    if (dr.Read())
                    {
                        fTBLArt = new FTBLArt(Convert.ToInt32(dr["AI_Art"])
                                            , dr["CodArt"].ToString()
                                            , dr["Design"].ToString()
                                            , Convert.ToInt16(dr["Flags"])
                                             , TI_PDA.Util.convert.ToDouble(dr["Preco"])
                                             , TI_PDA.Util.convert.ToDouble(dr["QtdAlt"])
                            );
                    }
                }
                catch (Exception e)
                {
                    ShowMsgBox.ShowErr(e.Message);
                }
                finally
                {
                    if (dr != null)
                    {
                        dr.Close();
                        dr.Dispose();
                    }
                }
            }

            return fTBLArt;
        }

        /// <summary>
        /// Same as the overload above, but looks the article up by its AI_Art key. InsertIntoTblArt
        /// relies on this lookup.
        /// </summary>
        public FTBLArt GetArtInfoCod(int ai_Art)
        {
            FTBLArt fTBLArt = null;

            using (SqlCeDataReader dr = ExecReaderQuery(SELECT_Queries.GetTBL_Art(ai_Art), true))
            {
                try
                {
                    if (dr.Read())
                    {
                        fTBLArt = new FTBLArt(Convert.ToInt32(dr["AI_Art"])
                                            , dr["CodArt"].ToString()
                                            , dr["Design"].ToString()
                                            , Convert.ToInt16(dr["Flags"])
                                             , TI_PDA.Util.convert.ToDouble(dr["Preco"])
                                             , TI_PDA.Util.convert.ToDouble(dr["QtdAlt"])
                            );
                    }
                }
                catch (Exception e)
                {
                    ShowMsgBox.ShowErr(e.Message);
                }
                finally
                {
                    if (dr != null)
                    {
                        dr.Close();
                        dr.Dispose();
                    }
                }
            }

            return fTBLArt;
        }

        /// <summary>
        /// Despite the parameter name, the value is passed to the logistic-unit query. It returns
        /// the first matching row, or null.
        /// </summary>
        public FTBLUnL GetArtInfoUnl(string codArt)
        {
            FTBLUnL fTBLUnl = null;

            using (SqlCeDataReader dr = ExecReaderQuery(SELECT_Queries.GetTBL_UnL(codArt), true))
            {
                try
                {
                    if (dr.Read())
                    {
                        fTBLUnl = new FTBLUnL(dr["CodUnL"].ToString()
                                            , Convert.ToInt32(dr["AI_Art"])
                                            , TI_PDA.Util.convert.ToDouble(dr["QtdL"]));
                    }
                }
                catch (Exception e)
                {
                    ShowMsgBox.ShowErr(e.Message);
                }
                finally
                {
                    if (dr != null)
                    {
                        dr.Close();
                        dr.Dispose();
                    }
                }
            }

            return fTBLUnl;
        }

        /// <summary>
        /// Reads the joined article and logistic-unit row. If none matches, it falls back to the
        /// article alone, with a null CodUnL and QtdL 0. Returns null when the query fails or
        /// neither lookup finds a row.
        /// </summary>
        public FTBLArt_UnL GetArtInfo(string codArt)
        {
            FTBLArt_UnL fTBLArt_UnL = null;

            using (SqlCeDataReader dr = ExecReaderQuery(SELECT_Queries.GetTBL_ArtANDTBL_UnL(codArt), true))
            {
                if (dr == null)
                {
                    return null;
                }

                try
                {
                    if (!dr.Read())
                    {
                        // The first reader is closed before GetArtInfoCod runs another reader on
                        // the same shared command. Closing it again in the finally block is
                        // harmless.
                        dr.Close();
                        FTBLArt art = GetArtInfoCod(codArt);

                        if (art != null)
                        {
                            fTBLArt_UnL = new FTBLArt_UnL(art.AI_Art, art.CodArt, art.Design, art.Flags, art.Preco, art.QtdAlt, null, 0);
                        }
                    }
                    else
                    {
                        fTBLArt_UnL = new FTBLArt_UnL(Convert.ToInt32(dr["AI_Art"])
                                                    , dr["CodArt"].ToString()
                                                    , dr["Design"].ToString()
                                                    , Convert.ToInt16(dr["Flags"])
                                                     , TI_PDA.Util.convert.ToDouble(dr["Preco"])
                                                     , TI_PDA.Util.convert.ToDouble(dr["QtdAlt"])
                                                    , dr["CodUnL"].ToString()
                                                    , TI_PDA.Util.convert.ToDouble(dr["QtdL"]));
                    }
                }
                catch (Exception e)
                {
                    ShowMsgBox.ShowErr(e.Message);
                }
                finally
                {
                    if (dr != null)
                    {
                        dr.Close();
                        dr.Dispose();
                    }
                }
            }

            return fTBLArt_UnL;
        }

        /// <summary>
        /// Hands out the next unused negative article id. It reads the smallest AI_Art and, if that
        /// is positive (or the table is empty), returns -1; otherwise it returns one below it. A
        /// minimum of 5 gives -1, and -4 gives -5. If the query fails, the initial 1 is returned.
        /// </summary>
        public int GetNewIrregularIdArt()
        {
            int newideart = 1;

            using (SqlCeDataReader dr = ExecReaderQuery(SELECT_Queries.GetMinIdFromTBL("TBL_Artigos", SKUFlds.AI_Art), true))
            {
                try
                {
                    if (dr.Read())
                    {
                        newideart = (dr.IsDBNull(0) ? 1 : dr.GetInt32(0));
                        if (newideart > 0) { newideart = -1; }
                        else { newideart -= 1; }
                    }
                }
                catch (Exception e)
                {
                    ShowMsgBox.ShowErr(e.Message);
                }
                finally
                {
                    if (dr != null)
                    {
                        dr.Close();
                        dr.Dispose();
                    }
                }
            }

            return newideart;
        }

        /// <summary>
        /// Counts the non-null AI_Art values. Since AI_Art is the primary key, this equals the
        /// number of articles.
        /// </summary>
        public int CountRowsTblArt()
        {
            return CountRowsTbl(null, "TBL_Artigos", "AI_Art", false);
        }

        /// <summary>
        /// Counts the non-null CodUnL values, which equals the number of logistic units because
        /// CodUnL is the primary key.
        /// </summary>
        public int CountRowsTblUnL()
        {
            return CountRowsTbl(null, "TBL_UnL", "CodUnL", false);
        }
        
    }
}
