/*
 * Stages one row for insertion into a SQL Server Compact result set and lets callers read that
 * staged row through the IDataRecord methods. The constructor and New create an updatable record
 * from the result set, SetValue and SetValues fill it, and Update inserts it. Every reader method
 * except the integer indexer passes straight to the staged record, not to the result set's current
 * row. The integer indexer replaces database nulls with zero-like defaults chosen by the column's
 * provider-specific type.
 */
using System;
using System.Text;
using System.Data.SqlServerCe;
using System.Data;
using System.Data.SqlTypes;

namespace QUAVADEX.BD.TBL
{
    public class NewRecord : IDataRecordEx
    {
        SqlCeResultSet m_rs;
        /// <summary>
        /// Staged row that the setters write to and the getters read from; the constructor leaves
        /// it unassigned when the result set is not updatable.
        /// </summary>
        SqlCeUpdatableRecord m_ur;
        public NewRecord(SqlCeResultSet rs)
        {
            m_rs = rs;
            if (m_rs.Updatable)
            {
                m_ur = m_rs.CreateRecord();
            }
        }
        /// <summary>
        /// Replaces the staged record with a fresh one, dropping any values set so far, and returns
        /// this instance so calls can be chained as New().SetValue(...).
        /// </summary>
        public NewRecord New()
        {
            m_ur = m_rs.CreateRecord();
            return this;
        }
        public void SetValue(int ordinal, object value)
        {
            m_ur.SetValue(ordinal, value);
        }

        public int SetValues(object[] values)
        {
            return m_ur.SetValues(values);
        }

        /// <summary>
        /// Inserts the staged record and moves the result set onto the inserted row, so the
        /// returned result set reads that row from the result set itself rather than from the
        /// staging record.
        /// </summary>
        public IDataRecord Update()
        {
            m_rs.Insert(this.m_ur, DbInsertOptions.PositionOnInsertedRow);
            return m_rs;
        }

        #region Override IDataRecord methods
        public bool GetBoolean(int i)
        {
            return m_ur.GetBoolean(i);
        }

        public byte GetByte(int i)
        {
            return m_ur.GetByte(i);
        }

        public long GetBytes(int i, long fieldoffset, byte[] buffer, int bufferoffset, int length)
        {
            return m_ur.GetBytes(i, fieldoffset, buffer, bufferoffset, length);
        }

        public char GetChar(int i)
        {
            return m_ur.GetChar(i);
        }

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            return m_ur.GetChars(i, fieldoffset, buffer, bufferoffset, length);
        }

        public IDataReader GetData(int i)
        {
            return m_ur.GetData(i);
        }

        public string GetDataTypeName(int i)
        {
            return m_ur.GetDataTypeName(i);
        }

        public DateTime GetDateTime(int i)
        {
            return m_ur.GetDateTime(i);
        }

        public decimal GetDecimal(int i)
        {
            return m_ur.GetDecimal(i);
        }

        public double GetDouble(int i)
        {
            return m_ur.GetDouble(i);
        }

        public Type GetFieldType(int i)
        {
            return m_ur.GetFieldType(i);
        }

        public float GetFloat(int i)
        {
            return m_ur.GetFloat(i);
        }

        public Guid GetGuid(int i)
        {
            return m_ur.GetGuid(i);
        }

        public short GetInt16(int i)
        {
            return m_ur.GetInt16(i);
        }

        public int GetInt32(int i)
        {
            return m_ur.GetInt32(i);
        }

        public long GetInt64(int i)
        {
            return m_ur.GetInt64(i);
        }

        public string GetName(int ordinal)
        {
            return m_ur.GetName(ordinal);
        }

        public int GetOrdinal(string name)
        {
            return m_ur.GetOrdinal(name);
        }

        public string GetString(int i)
        {
            return m_ur.GetString(i);
        }

        public object GetValue(int i)
        {
            return m_ur.GetValue(i);
        }

        public int GetValues(object[] values)
        {
            return m_ur.GetValues(values);
        }

        public bool IsDBNull(int i)
        {

            return m_ur.IsDBNull(i);
        }

        public int FieldCount
        {
            get { return m_ur.FieldCount; }
        }

        /// <summary>
        /// Resolves the name to an ordinal and goes through the integer indexer, so lookups by name
        /// get the same null defaults.
        /// </summary>
        public object this[string name]
        {
            get { return this[GetOrdinal(name)]; }
        }

        public  object this[int i]
        {
            get // do typu co je v DB
            {
                // The type comes from the result set's column schema, and its Name selects the
                // default returned below.
                Type sqlType = this.m_rs.GetProviderSpecificFieldType(i);
                if (m_ur.IsDBNull(i) || m_ur[i] == null)
                {
                    // For example, a null SqlInt32 column yields a boxed int 0, a null SqlDateTime
                    // yields the default DateTime, and a null SqlString yields a C# null instead
                    // of DBNull.
                    if (sqlType.Name == "SqlString")
                        return null;
                    else if (sqlType.Name == "SqlInt16")
                        return (Int16)0;
                    else if (sqlType.Name == "SqlInt32")
                        return 0;
                    else if (sqlType.Name == "SqlInt64")
                        return (Int64)0;
                    else if (sqlType.Name == "SqlDecimal")
                        return (decimal)0;
                    else if (sqlType.Name == "SqlSingle")
                        return (float)0;
                    else if (sqlType.Name == "SqlDouble")
                        return (double)0;
                    else if (sqlType.Name == "SqlDateTime")
                        return new DateTime();
                }

                // Non-null values come back as stored; null columns of types not matched above,
                // such as a Boolean column, also reach this line and return whatever the record
                // holds for them.
                return m_ur[i];
            }    
        }

        #endregion
    }
}
