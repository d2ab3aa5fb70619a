/*
 * Two adapters present a data record through IDataRecord. UpdateRecord wraps an open, updatable
 * SqlCeResultSet: reads and writes go to its current row, Update writes the pending SetValue
 * changes, and its integer indexer turns null columns of common provider types into typed zero
 * values. _DataRecord is an abstract base that forwards every IDataRecord member to the record a
 * subclass returns from Record.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace QUAVADEX.BD.TBL
{
  public class UpdateRecord:IDataRecordEx
  {
    /// <summary>
    /// The wrapper never disposes or moves this result set, so the caller positions the row and
    /// closes the set.
    /// </summary>
    private SqlCeResultSet m_rs;

    public UpdateRecord(SqlCeResultSet record)
    {
      m_rs = record;
    }

    /// <summary>
    /// Changes stay pending on the current row until Update is called.
    /// </summary>
    public void SetValue(int ordinal, object value)
    {
      m_rs.SetValue(ordinal, value);
    }

    public int SetValues(object[] values)
    {
      return m_rs.SetValues(values);
    }

    /// <summary>
    /// Writes the current row's pending changes to the table and returns the same result set, now
    /// holding them.
    /// </summary>
    public IDataRecord Update()
    {
      m_rs.Update();

      return m_rs;
    }

    #region IDataRecord Members

    public bool GetBoolean(int i)
    {
      return m_rs.GetBoolean(i);
    }

    public byte GetByte(int i)
    {
      return m_rs.GetByte(i);
    }

    public long GetBytes(int i, long fieldoffset, byte[] buffer, int bufferoffset, int length)
    {
      return m_rs.GetBytes(i, fieldoffset, buffer, bufferoffset, length);
    }

    public char GetChar(int i)
    {
      return m_rs.GetChar(i);
    }

    public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
    {
      return m_rs.GetChars(i, fieldoffset, buffer, bufferoffset, length);
    }

    public IDataReader GetData(int i)
    {
      return m_rs.GetData(i);
    }

    public string GetDataTypeName(int i)
    {
      return m_rs.GetDataTypeName(i);
    }

    public DateTime GetDateTime(int i)
    {
      return m_rs.GetDateTime(i);
    }

    public decimal GetDecimal(int i)
    {
      return m_rs.GetDecimal(i);
    }

    public double GetDouble(int i)
    {
      return m_rs.GetDouble(i);
    }

    public Type GetFieldType(int i)
    {
      return m_rs.GetFieldType(i);
    }

    public float GetFloat(int i)
    {
      return m_rs.GetFloat(i);
    }

    public Guid GetGuid(int i)
    {
      return m_rs.GetGuid(i);
    }

    public short GetInt16(int i)
    {
      return m_rs.GetInt16(i);
    }

    public int GetInt32(int i)
    {
      return m_rs.GetInt32(i);
    }

    public long GetInt64(int i)
    {
      return m_rs.GetInt64(i);
    }

    public string GetName(int ordinal)
    {
      return m_rs.GetName(ordinal);
    }


    public int GetOrdinal(string name)
    {
      return m_rs.GetOrdinal(name);
    }
    
    public string GetString(int i)
    {
      return m_rs.GetString(i);
    }

    public object GetValue(int i)
    {
      return m_rs.GetValue(i);
    }

    public int GetValues(object[] values)
    {
      return m_rs.GetValues(values);
    }

    public bool IsDBNull(int i)
    {
      return m_rs.IsDBNull(i);
    }

    public int FieldCount
    {
      get { return m_rs.FieldCount; }
    }

    public object this[string name]
    {
      // Maps the name to an ordinal and uses the integer indexer, so named reads get the same null
      // handling.
      get { return this[GetOrdinal(name)]; }
    }

    /// <summary>
    /// For a DBNull or null value, the provider type name picks the result: SqlInt64 gives (long)0,
    /// SqlDecimal gives 0m, SqlDateTime gives the default DateTime, and SqlString gives null rather
    /// than DBNull. Any other type falls through and returns the result set's own value, which may
    /// be DBNull.
    /// </summary>
    public object this[int i]
    {
      get
      {
        // Check if DbNull
        Type T = m_rs.GetProviderSpecificFieldType(i);

        if (m_rs.IsDBNull(i) || m_rs[i] == null)
        {
          if (T.Name == "SqlString")
            return null;
          if (T.Name == "SqlInt16")
            return (short)0;
          if (T.Name == "SqlInt32")
            return 0;
          if (T.Name == "SqlInt64")
            return (long)0;
          if (T.Name == "SqlDecimal")
            return new decimal(0);
          if (T.Name == "SqlSingle")
            return (float)0;
          if (T.Name == "SqlDouble")
            return 0.0;
          if (T.Name == "SqlDateTime")
            return new DateTime();
        }

        return m_rs[i];
      }
    }
    #endregion
  }

  /// <summary>
  /// Every member reads Record at the time of each call, so a subclass may return a different
  /// record between calls. Unlike UpdateRecord, the indexers return the underlying values
  /// unchanged, DBNull included.
  /// </summary>
  public abstract class _DataRecord : Disposable, IDataRecord
  {
    protected _DataRecord()
    {
    }

    protected abstract IDataRecord Record { get; }
    #region IDataRecord Members

    public bool GetBoolean(int i)
    {
      return Record.GetBoolean(i);
    }

    public byte GetByte(int i)
    {
      return Record.GetByte(i);
    }

    public long GetBytes(int i, long fieldoffset, byte[] buffer, int bufferoffset, int length)
    {
      return Record.GetBytes(i, fieldoffset, buffer, bufferoffset, length);
    }

    public char GetChar(int i)
    {
      return Record.GetChar(i);
    }

    public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
    {
      return Record.GetChars(i, fieldoffset, buffer, bufferoffset, length);
    }

    public IDataReader GetData(int i)
    {
      return Record.GetData(i);
    }

    public string GetDataTypeName(int i)
    {
      return Record.GetDataTypeName(i);
    }

    public DateTime GetDateTime(int i)
    {
      return Record.GetDateTime(i);
    }

    public decimal GetDecimal(int i)
    {
      return Record.GetDecimal(i);
    }

    public double GetDouble(int i)
    {
      return Record.GetDouble(i);
    }

    public Type GetFieldType(int i)
    {
      return Record.GetFieldType(i);
    }

    public float GetFloat(int i)
    {
      return Record.GetFloat(i);
    }

    public Guid GetGuid(int i)
    {
      return Record.GetGuid(i);
    }

    public short GetInt16(int i)
    {
      return Record.GetInt16(i);
    }

    public int GetInt32(int i)
    {
      return Record.GetInt32(i);
    }

    public long GetInt64(int i)
    {
      return Record.GetInt64(i);
    }

    public string GetName(int ordinal)
    {
      return Record.GetName(ordinal);
    }


    public int GetOrdinal(string name)
    {
      return Record.GetOrdinal(name);
    }

    public string GetString(int i)
    {
      return Record.GetString(i);
    }

    public object GetValue(int i)
    {
      return Record.GetValue(i);
    }

    public int GetValues(object[] values)
    {
      return Record.GetValues(values);
    }

    public bool IsDBNull(int i)
    {
      return Record.IsDBNull(i);
    }

    public int FieldCount
    {
      get { return Record.FieldCount; }
    }

    public object this[string name]
    {
      // Passes the name straight to the wrapped record instead of going through GetOrdinal and the
      // integer indexer.
      get { return Record[name]; }
    }

    public object this[int i]
    {
      get { return Record[i]; }
    }

    #endregion
  }
}
