/*
 * Wraps a SQL Server Compact result set as a cursor that mirrors its current row into one record
 * of type T. A constructor or SetKey opens the result set, either over a table index with optional
 * start and end keys or from a query. The navigation methods move the cursor and, through ReadEx,
 * copy the row into Record with SetValues, while Insert and Update take values from Record with
 * GetValues. Failures are caught, not thrown: the method returns false, sets status -10000 and
 * keeps the exception text for GetLastError.
 */
using System;
using System.Data.SqlServerCe;
using System.ComponentModel;


namespace RALTAREL.BD.TBL
{
    public class TableRecordSetObj<T>: Disposable, RALTAREL.Error.IError, RALTAREL.Language.ILanguage where T : ITableRecord, new()
    {
        public enum DeleteOption
        {
            Normal = 0,
            TransfDe = 1,
            Sended = 2
        }

        /// <summary>
        /// Open cursor; replaced by SetKey and closed by Dispose.
        /// </summary>
        protected SqlCeResultSet m_rs;
        protected BD.DBObj m_db;
        /// <summary>
        /// Last error code: 0 until a failure sets -10000, and success never resets it.
        /// </summary>
        protected int m_status;
        protected Language.LANGUAGE m_language;
        /// <summary>
        /// Current row's values; reset to default(T) after a delete or any caught failure.
        /// </summary>
        protected T m_record;
        protected String m_table;
        private String m_index;

        /// <summary>
        /// Key bounds of the current range, stored by SetKey alongside the index name.
        /// </summary>
        protected object[] m_startData;
        protected object[] m_endData;

        /// <summary>
        /// Closes, disposes and nulls the result set, so a repeated call skips the close.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_rs != null)
            {
                m_rs.Close();
                m_rs.Dispose();
                m_rs = null;
            };
            base.Dispose(disposing);
        }

        public TableRecordSetObj(BD.DBObj db, String tblname, String indexname)
            : this(db, tblname, indexname, null, null)
        { }

        public TableRecordSetObj(BD.DBObj db, String tblname, String indexname, object[] start, object[] end)
            : this(db, tblname, indexname, start, end, ResultSetOptions.Scrollable | ResultSetOptions.Updatable | ResultSetOptions.Sensitive)
        { }

        protected String m_lastExceptionMessage = String.Empty;
        public TableRecordSetObj(BD.DBObj db, String tblname, String indexname, object[] start, object[] end, ResultSetOptions opt)
        {
            m_db = db;

            m_table = tblname;
            SetKey(indexname, start, end, opt);

        }

        /// <summary>
        /// Query form: the cursor comes from ExecResultSet with the query and parameters, and no
        /// table, index or record is set, so Record stays default(T) until ReadEx creates one on
        /// the first successful read.
        /// </summary>
        public TableRecordSetObj(BD.DBObj db, String qry, params SqlCeParameter[] parameters)
        {
            m_db = db;
            ResultSetOptions opt = ResultSetOptions.Scrollable | ResultSetOptions.Updatable | ResultSetOptions.Sensitive;

            if (m_rs != null)
            {
                m_rs.Close();
                m_rs = null;
            }

            m_rs = m_db.ExecResultSet(qry, opt, parameters);
        }

        /// <summary>
        /// Closes any open cursor, stores the index and bounds, opens the new range on the same
        /// table and replaces Record with a fresh one, dropping the previous row's data.
        /// </summary>
        public virtual void SetKey(String indexname, object[] start, object[] end, ResultSetOptions opt)
        {
            if (m_rs != null)
            {
                m_rs.Close();
                m_rs.Dispose();
            };
            m_index = indexname;
            m_startData = start;
            m_endData = end;
            m_rs = m_db.ExecResultSet(m_table, indexname, opt, start, end);
            m_record = CreateRecord();
        }


        public T Record
        {
            get
            {
                return m_record;
            }

            set
            {
                m_record = value;
            }
        }

        /// <summary>
        /// For a value type default(T) is non-null and is returned; for a reference type a new T is
        /// built through the new() constraint.
        /// </summary>
        public virtual T CreateRecord()
        {
            if (default(T) != null) return default(T);
            return new T();
        }

        /// <summary>
        /// False when Record is null or equal to default(T); for a struct T, an all-default record
        /// also counts as invalid.
        /// </summary>
        public bool IsValidRecord()
        {
            if (m_record != null)
            {
                return !Object.Equals(m_record, default(T));
            }
            return false;
        }

        public String CurrentIndex { get { return m_index; } }

        public virtual bool Insert()
        {
            return Insert(DbInsertOptions.PositionOnInsertedRow);
        }

        /// <summary>
        /// Copies Record into a new row via GetValues and inserts it; with PositionOnInsertedRow
        /// the stored row is read back into Record so values set by the database show there. On any
        /// exception Record is reset, status becomes -10000, the message is kept and false is
        /// returned.
        /// </summary>
        protected bool Insert(DbInsertOptions opt)
        {
            bool ret = false;
            try
            {
                SqlCeUpdatableRecord rec = m_rs.CreateRecord();
                System.Diagnostics.Trace.Assert(m_record.FieldCount == rec.FieldCount,
                                        string.Format("TableRecordSetObj.Insert:{0}.FieldCount não é compativel.", m_record.TableName));
                m_record.GetValues(rec);
                m_rs.Insert(rec, opt);
                if (opt == DbInsertOptions.PositionOnInsertedRow)
                {
                    object[] values = new object[rec.FieldCount];
                    m_rs.GetValues(values);
                    m_record.SetValues(values);
                }
                ret = true;
            }
            catch (Exception ex)
            {
                m_record = default(T);
                m_status = -10000;
                m_lastExceptionMessage = ex.Message;
            }
            return ret;
        }

        public virtual bool Update()
        {
            bool ret = false;
            try
            {
                System.Diagnostics.Trace.Assert(m_record.FieldCount == m_rs.FieldCount,
                                        string.Format("TableRecordSetObj.Update:{0}.FieldCount não é compativel.", m_record.TableName));

                object[] values = m_record.GetValues();
                // A negative AutoIncIndex means no auto-increment column; otherwise that slot is
                // nulled before the values are written to the current row.
                if (m_record.AutoIncIndex >= 0)
                {
                    values[m_record.AutoIncIndex] = null;
                }
                m_rs.SetValues(values);
                m_rs.Update();

                ret = true;
            }
            catch (Exception ex)
            {
                m_record = default(T);
                m_status = -10000;
                m_lastExceptionMessage = ex.Message;
            }
            return ret;
        }

        public virtual bool Delete(int mode)
        {
            bool ret = false;

            try
            {
                // Subclasses can veto the delete by setting Cancel in OnBeforeDelete.
                CancelEventArgs e = new CancelEventArgs();
                OnBeforeDelete(e);
                if (e.Cancel == false)
                {
                    m_rs.Delete();
                    ret = true;
                }

            }
            catch (Exception ex)
            {
                m_status = -10000;
                m_lastExceptionMessage = ex.Message;
            }

            // Runs whether the delete succeeded, failed or was cancelled: Record is cleared and
            // OnAfterDelete fires every time.
            m_record = default(T);
            OnAfterDelete(EventArgs.Empty);
            return ret;
        }

        /// <summary>
        /// Avança para a linha seguinte (a primeira, logo a seguir a abrir) e carrega-a em Record.
        /// </summary>
        public virtual bool Read()
        { return ReadEx(m_rs.Read); }

        /// <summary>
        /// Identical to Read; both advance one row.
        /// </summary>
        public virtual bool Next()
        { return ReadEx(m_rs.Read); }

        /// <summary>
        /// Procura pelo índice corrente a primeira linha igual à chave e carrega-a em Record.
        /// </summary>
        public virtual bool Get(params object[] keyval)
        { return ReadEx(delegate { return m_rs.Seek(DbSeekOptions.FirstEqual, keyval) && m_rs.Read(); }); }

        /// <summary>
        /// Previous, First and Last differ from Read only in the cursor move handed to ReadEx.
        /// </summary>
        public virtual bool Previous()
        { return ReadEx(m_rs.ReadPrevious); }

        public virtual bool First()
        { return ReadEx(m_rs.ReadFirst); }

        public virtual bool Last()
        { return ReadEx(m_rs.ReadLast); }

        /// <summary>
        /// Called by ReadEx after each row has been loaded into Record.
        /// </summary>
        protected virtual void OnAfterRead()
        {

        }

        protected virtual void OnBeforeDelete(System.ComponentModel.CancelEventArgs e)
        {

        }

        protected virtual void OnAfterDelete(EventArgs e)
        {

        }

        protected virtual void OnBeforeInsert(System.ComponentModel.CancelEventArgs e)
        {

        }

        protected virtual void OnAfterInsert(EventArgs e)
        {

        }

        protected virtual void OnBeforeUpdate(System.ComponentModel.CancelEventArgs e)
        {

        }

        protected virtual void OnAfterUpdate(EventArgs e)
        {

        }

        /// <summary>
        /// A cursor move that returns true when it lands on a row.
        /// </summary>
        delegate Boolean ReadFunc(); 
        /// <summary>
        /// Runs the move and, if it reached a row, creates Record when null, checks column counts,
        /// copies the row into Record and calls OnAfterRead. A false move leaves Record holding the
        /// previous row; an exception clears it and sets status -10000.
        /// </summary>
        private Boolean ReadEx(ReadFunc f)
        {
            bool ret = false;
            try
            {
                if (ret = f())
                {
                    if (m_record == null)
                    {
                        m_record = CreateRecord();
                    }
                    System.Diagnostics.Trace.Assert(m_record.FieldCount == m_rs.FieldCount,
                                        string.Format("TableRecordSetObj.Read:{0}.FieldCount não é compativel.", m_record.TableName));
                    object[] values = new object[m_rs.FieldCount];
                    m_rs.GetValues(values);
                    m_record.SetValues(values);
                    ret = true;
                    OnAfterRead();
                }
            }
            catch (Exception ex)
            {
                ret = false;
                m_record = default(T);
                m_status = -10000;
                m_lastExceptionMessage = ex.Message;
            }
            return ret;

        }

        #region IError Members
        /// <summary>
        /// Only Portuguese is handled; any other language returns a fixed text instead of a
        /// message.
        /// </summary>
        public String GetError(int code)
        {
            RALTAREL.Language.LANGUAGE lang = this.Language;

            if (lang == RALTAREL.Language.LANGUAGE.PT)
                return GetErrorPT(code);

            return "TableRecordSetObj.GetError:IDIOMA NAO DEFINIDO"; ;
        }

        /// <summary>
        /// Maps -10000 to the stored exception text; subclasses add codes and defer here for the
        /// rest.
        /// </summary>
        protected virtual String GetErrorPT(int code)
        {
            switch (code)
            {
                case -10000:
                    return m_lastExceptionMessage;

                default:
                    return "TableRecordSetObj.GetErrorPT:Código de erro não definido.";
            }
        }

        /// <summary>
        /// With Portuguese selected, a status of 0 before any failure yields the undefined-code
        /// text.
        /// </summary>
        public String GetLastError()
        {
            return GetError(GetLastErrorCode());
        }

        public int GetLastErrorCode()
        {
            return m_status;
        }

        #endregion

        #region ILanguage Members

        public RALTAREL.Language.LANGUAGE Language
        {
            get { return m_language; }
            set { m_language = value; }
        }

        #endregion

    }

}
