// Stand-in for System.Data.SqlServerCe.SqlCeResultSet, SqlCeUpdatableRecord, ResultSetView, RowView and
// their options (SQL Server Compact): a scrollable, updatable cursor over SQLite rows, written back
// by rowid.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    [Flags]
    public enum ResultSetOptions { None = 0, Updatable = 1, Scrollable = 2, Sensitive = 4, Insensitive = 8 }

    /// <summary>
    /// Only None and Default exist here; SQL Server Compact's DbRangeOptions also has range-bound
    /// options such as InclusiveStart and ExclusiveEnd.
    /// </summary>
    [Flags]
    public enum DbRangeOptions { None = 0, Default = 0 }

    public enum DbInsertOptions { KeepCurrentPosition = 0, PositionOnInsertedRow = 1 }

    public class SqlCeResultSet : SqlCeDataReader
    {
        readonly SqlCeCommand m_cmd;      // a copy of the command, to read the rows again
        internal string m_table;          // the table rows are written to (null: read only)
        readonly ResultSetOptions m_opts;
        object[] m_pending;               // values set on the current row, written by Update

        internal SqlCeResultSet(SqlCeCommand cmd, ResultSetOptions opts)
        {
            m_cmd = cmd;
            m_opts = opts;
        }

        public bool Updatable { get { return (m_opts & ResultSetOptions.Updatable) != 0 && m_table != null; } }

        public ResultSetView ResultSetView { get { return new ResultSetView(this); } }

        public override bool Read() { m_pending = null; return base.Read(); }

        /// <summary>Seek on the rows as read, then on the table as it now stands: a SQL Compact cursor finds rows inserted after it opened
        /// (and a sensitive one reads the row found as it now stands).</summary>
        public new bool Seek(DbSeekOptions dbSeekOptions, params object[] index)
        {
            if (base.Seek(dbSeekOptions, index))
            {
                if ((m_opts & ResultSetOptions.Sensitive) != 0 && m_table != null) m_rows[m_pos + 1] = Row(m_rowids[m_pos + 1]);
                return true;
            }
            m_pending = null;
            m_cmd.Fill(this);
            return base.Seek(dbSeekOptions, index);
        }
        /// <summary>A sensitive result set sees the rows written since it was opened (read again here).</summary>
        public bool ReadFirst() { if ((m_opts & ResultSetOptions.Sensitive) != 0) m_cmd.Fill(this); m_pending = null; m_pos = 0; return m_pos < m_rows.Count; }
        /// <summary>
        /// ReadLast and ReadPrevious move over the rows already held without reading them again.
        /// Even a sensitive result set therefore misses rows written since its last fill here,
        /// while a sensitive SQL Server Compact cursor sees them.
        /// </summary>
        public bool ReadLast() { m_pending = null; m_pos = m_rows.Count - 1; return m_pos >= 0; }
        public bool ReadPrevious() { m_pending = null; if (m_pos >= 0) m_pos--; return m_pos >= 0; }

        public SqlCeUpdatableRecord CreateRecord() { return new SqlCeUpdatableRecord(m_names, m_types); }

        public void Insert(SqlCeUpdatableRecord record, DbInsertOptions options)
        {
            CheckUpdatable();
            List<string> cols = new List<string>();
            List<object> vals = new List<object>();
            for (int i = 0; i < m_names.Length; i++)
            {
                if (!record.m_set[i]) continue;
                cols.Add("[" + m_names[i] + "]");
                vals.Add(record.m_values[i]);
            }
            string sql = cols.Count == 0
                ? "INSERT INTO [" + m_table + "] DEFAULT VALUES"
                : "INSERT INTO [" + m_table + "] (" + string.Join(",", cols.ToArray()) + ") VALUES (" + Marks(cols.Count) + ")";
            long rowid = (long)Write(sql, vals, true);
            m_rows.Add(Row(rowid));
            m_rowids.Add(rowid);
            if (options == DbInsertOptions.PositionOnInsertedRow) m_pos = m_rows.Count - 1;
        }

        public void Update()
        {
            CheckUpdatable();
            object[] row = Current;
            if (m_pending == null) return;
            List<string> sets = new List<string>();
            List<object> vals = new List<object>();
            for (int i = 0; i < m_names.Length; i++)
            {
                if (ReferenceEquals(m_pending[i], Unset)) continue;
                sets.Add("[" + m_names[i] + "]=?");
                vals.Add(m_pending[i]);
            }
            m_pending = null;
            if (sets.Count == 0) return;
            long rowid = m_rowids[m_pos];
            vals.Add(rowid);
            Write("UPDATE [" + m_table + "] SET " + string.Join(",", sets.ToArray()) + " WHERE rowid=?", vals, false);
            m_rows[m_pos] = Row(rowid);
        }

        public void Delete()
        {
            CheckUpdatable();
            object[] row = Current;
            Write("DELETE FROM [" + m_table + "] WHERE rowid=?", new List<object> { m_rowids[m_pos] }, false);
            m_pending = null;
            m_rows.RemoveAt(m_pos);
            m_rowids.RemoveAt(m_pos);
            m_pos--;
        }

        /// <summary>Sets a column of the current row for Update; null (not DBNull) leaves the column as stored.</summary>
        public void SetValue(int ordinal, object value)
        {
            object[] row = Current;
            if (value == null) return;
            if (m_pending == null)
            {
                m_pending = new object[m_names.Length];
                for (int i = 0; i < m_pending.Length; i++) m_pending[i] = Unset;
            }
            m_pending[ordinal] = value;
        }
        public int SetValues(params object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) SetValue(i, values[i]);
            return n;
        }

        public override object GetValue(int ordinal)
        {
            if (m_pending != null && !ReferenceEquals(m_pending[ordinal], Unset)) return m_pending[ordinal];
            return base.GetValue(ordinal);
        }

        internal static readonly object Unset = new object();

        static string Marks(int n)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < n; i++) sb.Append(i == 0 ? "?" : ",?");
            return sb.ToString();
        }

        void CheckUpdatable()
        {
            if (!Updatable) throw new InvalidOperationException("The result set is not updatable.");
        }

        object Write(string sql, List<object> vals, bool lastRowId)
        {
            using (SqliteCommand c = m_cmd.NewSqlite(sql))
            {
                foreach (object v in vals)
                    c.Parameters.Add(new SqliteParameter { Value = new SqlCeParameter { Value = v }.SqliteValue });
                try
                {
                    c.ExecuteNonQuery();
                    if (!lastRowId) return null;
                    c.CommandText = "SELECT last_insert_rowid()";
                    c.Parameters.Clear();
                    return Convert.ToInt64(c.ExecuteScalar());
                }
                catch (SqliteException e) { throw SqlCeException.From(e); }
            }
        }

        /// <summary>The row with this rowid as it now stands in the table, in this result set's columns.</summary>
        object[] Row(long rowid)
        {
            SqlCeDataReader one = new SqlCeDataReader();
            using (SqliteCommand c = m_cmd.NewSqlite("SELECT rowid, [" + string.Join("],[", m_names) + "] FROM [" + m_table + "] WHERE rowid=?"))
            {
                c.Parameters.Add(new SqliteParameter { Value = rowid });
                try
                {
                    using (SqliteDataReader r = c.ExecuteReader()) one.Load(r, true, null);
                }
                catch (SqliteException e) { throw SqlCeException.From(e); }
            }
            return one.m_rows.Count > 0 ? one.m_rows[0] : new object[m_names.Length];
        }
    }

    public class SqlCeUpdatableRecord : IDataRecord
    {
        internal readonly string[] m_names;
        readonly Type[] m_types;
        internal readonly object[] m_values;
        internal readonly bool[] m_set;

        internal SqlCeUpdatableRecord(string[] names, Type[] types)
        {
            m_names = names;
            m_types = types;
            m_values = new object[names.Length];
            m_set = new bool[names.Length];
            for (int i = 0; i < m_values.Length; i++) m_values[i] = DBNull.Value;
        }

        public int FieldCount { get { return m_names.Length; } }
        public string GetName(int ordinal) { return m_names[ordinal]; }
        public int GetOrdinal(string name)
        {
            for (int i = 0; i < m_names.Length; i++)
                if (string.Equals(m_names[i], name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new IndexOutOfRangeException(name);
        }
        public Type GetFieldType(int ordinal) { return m_types[ordinal]; }

        public object this[int ordinal] { get { return GetValue(ordinal); } set { SetValue(ordinal, value); } }
        public object this[string name] { get { return GetValue(GetOrdinal(name)); } set { SetValue(GetOrdinal(name), value); } }

        /// <summary>null (not DBNull) leaves the column to the table's default or identity.</summary>
        public void SetValue(int ordinal, object value) { m_values[ordinal] = value ?? DBNull.Value; m_set[ordinal] = value != null; }
        public int SetValues(params object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) SetValue(i, values[i]);
            return n;
        }

        public object GetValue(int ordinal) { return m_values[ordinal]; }
        public int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = m_values[i];
            return n;
        }
        public bool IsDBNull(int ordinal) { return m_values[ordinal] is DBNull; }
        public string GetString(int ordinal) { return Convert.ToString(m_values[ordinal]); }
        public short GetInt16(int ordinal) { return Convert.ToInt16(m_values[ordinal]); }
        public int GetInt32(int ordinal) { return Convert.ToInt32(m_values[ordinal]); }
        public long GetInt64(int ordinal) { return Convert.ToInt64(m_values[ordinal]); }
        public byte GetByte(int ordinal) { return Convert.ToByte(m_values[ordinal]); }
        public bool GetBoolean(int ordinal) { return Convert.ToBoolean(m_values[ordinal]); }
        public decimal GetDecimal(int ordinal) { return Convert.ToDecimal(m_values[ordinal]); }
        public double GetDouble(int ordinal) { return Convert.ToDouble(m_values[ordinal]); }
        public DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(m_values[ordinal]); }
        public float GetFloat(int ordinal) { return Convert.ToSingle(m_values[ordinal]); }
        public char GetChar(int ordinal) { return Convert.ToChar(m_values[ordinal]); }
        public Guid GetGuid(int ordinal) { object v = m_values[ordinal]; return v is Guid ? (Guid)v : new Guid(Convert.ToString(v)); }
        public string GetDataTypeName(int ordinal) { return m_types[ordinal].Name; }
        public IDataReader GetData(int ordinal) { throw new NotSupportedException(); }
        public long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            byte[] b = (byte[])m_values[ordinal];
            if (buffer == null) return b.Length;
            int n = (int)Math.Max(0, Math.Min(length, b.Length - dataOffset));
            Array.Copy(b, dataOffset, buffer, bufferOffset, n);
            return n;
        }
        public long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string s = GetString(ordinal);
            if (buffer == null) return s.Length;
            int n = (int)Math.Max(0, Math.Min(length, s.Length - dataOffset));
            s.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }
    }

    /// <summary>The rows of a result set for data binding; a bound value that is changed is written to its row.</summary>
    public class ResultSetView : IList, ITypedList
    {
        readonly SqlCeResultSet m_rs;
        readonly List<RowView> m_rows = new List<RowView>();

        internal ResultSetView(SqlCeResultSet rs)
        {
            m_rs = rs;
            for (int i = 0; i < rs.m_rows.Count; i++) m_rows.Add(new RowView(rs, i));
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            PropertyDescriptor[] cols = new PropertyDescriptor[m_rs.FieldCount];
            for (int i = 0; i < cols.Length; i++) cols[i] = new ColumnDescriptor(m_rs, i);
            return new PropertyDescriptorCollection(cols);
        }
        public string GetListName(PropertyDescriptor[] listAccessors) { return ""; }

        public object this[int index] { get { return m_rows[index]; } set { throw new NotSupportedException(); } }
        public int Count { get { return m_rows.Count; } }
        /// <summary>
        /// The view is a fixed snapshot of the rows held when it was built. Adding or removing
        /// through it throws NotSupportedException, and no list-change events are raised. SQL
        /// Server Compact's ResultSetView is an IBindingList, through which bound controls can add
        /// and delete rows.
        /// </summary>
        public bool IsReadOnly { get { return true; } }
        public bool IsFixedSize { get { return true; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return m_rows; } }
        public int Add(object value) { throw new NotSupportedException(); }
        public void Clear() { throw new NotSupportedException(); }
        public bool Contains(object value) { return m_rows.Contains(value as RowView); }
        public int IndexOf(object value) { return m_rows.IndexOf(value as RowView); }
        public void Insert(int index, object value) { throw new NotSupportedException(); }
        public void Remove(object value) { throw new NotSupportedException(); }
        public void RemoveAt(int index) { throw new NotSupportedException(); }
        public void CopyTo(Array array, int index) { ((ICollection)m_rows).CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return m_rows.GetEnumerator(); }

        sealed class ColumnDescriptor : PropertyDescriptor
        {
            readonly SqlCeResultSet m_rs;
            readonly int m_col;

            public ColumnDescriptor(SqlCeResultSet rs, int col) : base(rs.GetName(col), null) { m_rs = rs; m_col = col; }

            public override Type ComponentType { get { return typeof(RowView); } }
            public override Type PropertyType { get { return m_rs.GetFieldType(m_col); } }
            public override bool IsReadOnly { get { return !m_rs.Updatable; } }
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) { return false; }
            /// <summary>A row read through the view is the result set's current row (as a bound SQL Compact view keeps it).</summary>
            public override object GetValue(object component) { RowView row = (RowView)component; m_rs.m_pos = row.Index; return row.Values[m_col]; }
            public override void SetValue(object component, object value)
            {
                RowView row = (RowView)component;
                m_rs.m_pos = row.Index;
                m_rs.SetValue(m_col, value ?? DBNull.Value);
                m_rs.Update();
                OnValueChanged(component, EventArgs.Empty);
            }
        }
    }

    /// <summary>One row of a ResultSetView.</summary>
    public class RowView
    {
        readonly SqlCeResultSet m_rs;
        readonly int m_index;
        readonly long m_rowid;

        internal RowView(SqlCeResultSet rs, int index) { m_rs = rs; m_index = index; m_rowid = rs.m_rowids[index]; }

        internal int Index
        {
            get { return m_index < m_rs.m_rowids.Count && m_rs.m_rowids[m_index] == m_rowid ? m_index : m_rs.m_rowids.IndexOf(m_rowid); }
        }

        internal object[] Values { get { return m_rs.m_rows[Index]; } }

        /// <summary>The row's values as a record.</summary>
        public SqlCeUpdatableRecord UpdatableRecord
        {
            get
            {
                SqlCeUpdatableRecord rec = new SqlCeUpdatableRecord(m_rs.m_names, m_rs.m_types);
                Values.CopyTo(rec.m_values, 0);
                return rec;
            }
        }
    }
}
