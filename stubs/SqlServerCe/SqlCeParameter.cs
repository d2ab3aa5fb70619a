// Stand-in for System.Data.SqlServerCe.SqlCeParameter / SqlCeParameterCollection (SQL Server Compact):
// named @parameters handed on to SQLite.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter : DbParameter
    {
        string m_name = "";
        SqlDbType m_sqlType = SqlDbType.NVarChar;
        object m_value;

        public SqlCeParameter() { }
        public SqlCeParameter(string name, SqlDbType type) { m_name = name; SqlDbType = type; }
        public SqlCeParameter(string name, SqlDbType type, int size) : this(name, type) { Size = size; }
        public SqlCeParameter(string name, object value) { m_name = name; Value = value; }

        public override DbType DbType { get; set; } = DbType.String;
        public SqlDbType SqlDbType
        {
            get { return m_sqlType; }
            set
            {
                m_sqlType = value;
                switch (value)
                {
                    case SqlDbType.BigInt: DbType = DbType.Int64; break;
                    case SqlDbType.Int: DbType = DbType.Int32; break;
                    case SqlDbType.SmallInt: DbType = DbType.Int16; break;
                    case SqlDbType.TinyInt: DbType = DbType.Byte; break;
                    case SqlDbType.Bit: DbType = DbType.Boolean; break;
                    case SqlDbType.Decimal: case SqlDbType.Money: DbType = DbType.Decimal; break;
                    case SqlDbType.Float: DbType = DbType.Double; break;
                    case SqlDbType.Real: DbType = DbType.Single; break;
                    case SqlDbType.DateTime: DbType = DbType.DateTime; break;
                    case SqlDbType.Image: case SqlDbType.VarBinary: case SqlDbType.Binary: DbType = DbType.Binary; break;
                    case SqlDbType.UniqueIdentifier: DbType = DbType.Guid; break;
                    default: DbType = DbType.String; break;
                }
            }
        }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get { return m_name; } set { m_name = value ?? ""; } }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public new byte Precision { get; set; }
        public new byte Scale { get; set; }
        public override object Value
        {
            get { return m_value; }
            set
            {
                m_value = value;
                // Every non-null value here resets SqlDbType and DbType from its own type, even
                // after SqlDbType was set explicitly, while SQL Server Compact keeps a type that
                // was set explicitly. A value whose type has no case below, such as a Guid or a
                // byte array, keeps the previous type.
                if (value == null || value is DBNull) return;
                switch (Type.GetTypeCode(value.GetType()))
                {
                    case TypeCode.Int64: m_sqlType = SqlDbType.BigInt; DbType = DbType.Int64; break;
                    case TypeCode.Int32: m_sqlType = SqlDbType.Int; DbType = DbType.Int32; break;
                    case TypeCode.Int16: m_sqlType = SqlDbType.SmallInt; DbType = DbType.Int16; break;
                    case TypeCode.Byte: m_sqlType = SqlDbType.TinyInt; DbType = DbType.Byte; break;
                    case TypeCode.Boolean: m_sqlType = SqlDbType.Bit; DbType = DbType.Boolean; break;
                    case TypeCode.Decimal: m_sqlType = SqlDbType.Decimal; DbType = DbType.Decimal; break;
                    case TypeCode.Double: m_sqlType = SqlDbType.Float; DbType = DbType.Double; break;
                    case TypeCode.DateTime: m_sqlType = SqlDbType.DateTime; DbType = DbType.DateTime; break;
                    case TypeCode.String: m_sqlType = SqlDbType.NVarChar; DbType = DbType.String; break;
                }
            }
        }

        public override void ResetDbType() { SqlDbType = SqlDbType.NVarChar; }

        /// <summary>The value as SQLite stores it (enums as numbers, decimals as doubles, null as NULL).</summary>
        internal object SqliteValue
        {
            get
            {
                object v = m_value;
                if (v == null) return DBNull.Value;
                if (v is Enum) return Convert.ChangeType(v, Enum.GetUnderlyingType(v.GetType()));
                // Decimals are stored as doubles, so a value with more than about 15 significant
                // digits may come back rounded, unlike SQL Server Compact's exact numeric type.
                if (v is decimal) return (double)(decimal)v;
                if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff");
                if (v is char) return v.ToString();
                return v;
            }
        }
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        readonly List<SqlCeParameter> m_list = new List<SqlCeParameter>();

        public new SqlCeParameter this[int index] { get { return m_list[index]; } set { m_list[index] = value; } }
        public new SqlCeParameter this[string name] { get { return m_list[IndexOf(name)]; } set { m_list[IndexOf(name)] = value; } }

        public SqlCeParameter Add(SqlCeParameter value) { m_list.Add(value); return value; }
        public SqlCeParameter Add(string name, SqlDbType type) { return Add(new SqlCeParameter(name, type)); }
        public SqlCeParameter AddWithValue(string name, object value) { return Add(new SqlCeParameter(name, value)); }

        public override int Add(object value) { m_list.Add((SqlCeParameter)value); return m_list.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { m_list.Clear(); }
        public override bool Contains(object value) { return m_list.Contains(value as SqlCeParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)m_list).CopyTo(array, index); }
        public override int Count { get { return m_list.Count; } }
        public override IEnumerator GetEnumerator() { return m_list.GetEnumerator(); }
        public override int IndexOf(object value) { return m_list.IndexOf(value as SqlCeParameter); }
        public override int IndexOf(string parameterName)
        {
            string n = (parameterName ?? "").TrimStart('@');
            return m_list.FindIndex(p => string.Equals(p.ParameterName.TrimStart('@'), n, StringComparison.OrdinalIgnoreCase));
        }
        public override void Insert(int index, object value) { m_list.Insert(index, (SqlCeParameter)value); }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override void Remove(object value) { m_list.Remove(value as SqlCeParameter); }
        public override void RemoveAt(int index) { m_list.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { m_list.RemoveAt(IndexOf(parameterName)); }
        public override object SyncRoot { get { return m_list; } }
        protected override DbParameter GetParameter(int index) { return m_list[index]; }
        protected override DbParameter GetParameter(string parameterName) { return this[parameterName]; }
        protected override void SetParameter(int index, DbParameter value) { m_list[index] = (SqlCeParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { m_list[IndexOf(parameterName)] = (SqlCeParameter)value; }
    }
}
