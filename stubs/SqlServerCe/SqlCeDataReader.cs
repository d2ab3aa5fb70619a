// Stand-in for System.Data.SqlServerCe.SqlCeDataReader (SQL Server Compact): the rows of a SQLite
// query, read at once, with SQL Compact's Seek on the index a TableDirect command names.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Only FirstEqual exists in this stub, and Seek ignores its argument; SQL Server Compact also
    /// offers LastEqual, AfterEqual, After, BeforeEqual and Before.
    /// </summary>
    public enum DbSeekOptions { FirstEqual }

    public class SqlCeDataReader : DbDataReader
    {
        internal string[] m_names = new string[0];
        internal Type[] m_types = new Type[0];
        internal List<object[]> m_rows = new List<object[]>();
        internal List<long> m_rowids = new List<long>();
        internal string[] m_keyCols;      // the index columns of a TableDirect read, for Seek
        internal int m_pos = -1;
        bool m_closed;
        internal int m_affected = -1;

        internal SqlCeDataReader() { }

        /// <summary>
        /// Reads every row; when withRowId, column 0 is the SQLite rowid and is kept apart. A hint gives
        /// the type SQL Compact would return for that column.
        /// </summary>
        internal void Load(SqliteDataReader r, bool withRowId, Type[] hints)
        {
            int skip = withRowId ? 1 : 0;
            int n = r.FieldCount - skip;
            if (hints != null && hints.Length != n) hints = null;
            m_names = new string[n];
            for (int i = 0; i < n; i++) m_names[i] = r.GetName(i + skip);
            m_types = null;
            m_rows.Clear();
            m_rowids.Clear();
            while (r.Read())
            {
                if (m_types == null) m_types = Types(r, skip, hints);
                // INFORMATION_SCHEMA.COLUMNS gives the length of a text column as int in SQL Compact.
                for (int i = 0; i < n; i++)
                    if (m_names[i] == "CHARACTER_MAXIMUM_LENGTH") m_types[i] = typeof(int);
                object[] row = new object[n];
                for (int i = 0; i < n; i++)
                {
                    object v;
                    try { v = r.GetValue(i + skip); }
                    catch (FormatException) { v = r.GetString(i + skip); }
                    catch (InvalidCastException) { v = r.GetString(i + skip); }
                    if (!(v is DBNull) && v.GetType() != m_types[i] && (m_types[i] == typeof(decimal) || m_types[i] == typeof(int) || hints != null && hints[i] != null))
                    {
                        try { v = Convert.ChangeType(v, m_types[i]); }
                        catch (Exception) { }
                    }
                    row[i] = v;
                }
                m_rows.Add(row);
                m_rowids.Add(withRowId && !r.IsDBNull(0) ? r.GetInt64(0) : -1);
            }
            if (m_types == null) m_types = Types(r, skip, hints);
            m_affected = r.RecordsAffected;
        }

        /// <summary>Column types (read on the first row, where SQLite knows the types of expressions).</summary>
        static Type[] Types(SqliteDataReader r, int skip, Type[] hints)
        {
            Type[] types = new Type[r.FieldCount - skip];
            for (int i = 0; i < types.Length; i++)
            {
                types[i] = hints != null && hints[i] != null ? hints[i] : r.GetFieldType(i + skip);
                // An expression (no declared type) that SQLite computes in floating point is numeric in SQL Compact.
                if (types[i] == typeof(double) && string.IsNullOrEmpty(r.GetDataTypeName(i + skip))) types[i] = typeof(decimal);
            }
            return types;
        }

        internal object[] Current
        {
            get
            {
                if (m_closed) throw new InvalidOperationException("The reader is closed.");
                if (m_pos < 0 || m_pos >= m_rows.Count) throw new InvalidOperationException("No data exists for the row/column.");
                return m_rows[m_pos];
            }
        }

        public override bool Read()
        {
            if (m_pos < m_rows.Count) m_pos++;
            return m_pos < m_rows.Count;
        }

        /// <summary>Positions so that the next Read gives the first row whose leading index columns equal the values.</summary>
        public bool Seek(DbSeekOptions dbSeekOptions, params object[] index)
        {
            if (m_keyCols == null) throw new InvalidOperationException("Seek needs a TableDirect command with an IndexName.");
            int[] ord = new int[Math.Min(index.Length, m_keyCols.Length)];
            for (int k = 0; k < ord.Length; k++) ord[k] = GetOrdinal(m_keyCols[k]);
            for (int i = 0; i < m_rows.Count; i++)
            {
                bool eq = true;
                for (int k = 0; k < ord.Length && eq; k++) eq = SameValue(m_rows[i][ord[k]], index[k]);
                if (eq) { m_pos = i - 1; return true; }
            }
            return false;
        }

        internal static bool SameValue(object a, object b)
        {
            bool an = a == null || a is DBNull, bn = b == null || b is DBNull;
            if (an || bn) return an && bn;
            if (a is string || b is string) return string.Equals(Convert.ToString(a), Convert.ToString(b), StringComparison.OrdinalIgnoreCase);
            if (a is DateTime || b is DateTime) return Convert.ToDateTime(a) == Convert.ToDateTime(b);
            try { return Convert.ToDecimal(a) == Convert.ToDecimal(b); }
            catch (Exception) { return a.Equals(b); }
        }

        public override int FieldCount { get { return m_names.Length; } }
        public override bool HasRows { get { return m_rows.Count > 0; } }
        public override bool IsClosed { get { return m_closed; } }
        public override int RecordsAffected { get { return m_affected; } }
        public override int Depth { get { return 0; } }
        public override bool NextResult() { return false; }
        public override void Close() { m_closed = true; }

        public override string GetName(int ordinal) { return m_names[ordinal]; }
        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < m_names.Length; i++)
                if (string.Equals(m_names[i], name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new IndexOutOfRangeException(name);
        }
        public override Type GetFieldType(int ordinal) { return m_types[ordinal] == typeof(object) ? typeof(string) : m_types[ordinal]; }
        /// <summary>
        /// This gives the .NET type name, such as Int32 or String, while SQL Server Compact gives
        /// the name of the database type of the column.
        /// </summary>
        public override string GetDataTypeName(int ordinal) { return GetFieldType(ordinal).Name; }

        public override object GetValue(int ordinal) { return Current[ordinal] ?? DBNull.Value; }
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override bool IsDBNull(int ordinal) { return GetValue(ordinal) is DBNull; }

        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { object v = GetValue(ordinal); return v is Guid ? (Guid)v : new Guid(Convert.ToString(v)); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal)
        {
            object v = GetValue(ordinal);
            if (v is DBNull) throw new InvalidCastException("The column holds NULL.");
            return Convert.ToString(v);
        }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            byte[] b = (byte[])GetValue(ordinal);
            if (buffer == null) return b.Length;
            int n = (int)Math.Max(0, Math.Min(length, b.Length - dataOffset));
            Array.Copy(b, dataOffset, buffer, bufferOffset, n);
            return n;
        }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string s = GetString(ordinal);
            if (buffer == null) return s.Length;
            int n = (int)Math.Max(0, Math.Min(length, s.Length - dataOffset));
            s.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        public override DataTable GetSchemaTable()
        {
            // The table has only these six columns, and every column is listed with size -1, as
            // nullable and as no key; SQL Server Compact fills such columns from the table's
            // metadata and adds more of them.
            DataTable t = new DataTable("SchemaTable");
            t.Columns.Add("ColumnName", typeof(string));
            t.Columns.Add("ColumnOrdinal", typeof(int));
            t.Columns.Add("ColumnSize", typeof(int));
            t.Columns.Add("DataType", typeof(Type));
            t.Columns.Add("AllowDBNull", typeof(bool));
            t.Columns.Add("IsKey", typeof(bool));
            for (int i = 0; i < FieldCount; i++)
                t.Rows.Add(GetName(i), i, -1, GetFieldType(i), true, false);
            return t;
        }
    }
}
