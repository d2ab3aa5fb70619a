/*
 * Presents a DbDataReader as both a DbDataReader and an IRecordSet, forwarding nearly every reader
 * member to the wrapped reader. Each successful Read pulls the whole row through GetValues, which
 * also copies it into the table's record, so after a Read Record holds that row. Navigation is
 * forward-only: GetFirst and GetNext both advance one row, and every other IRecordSet operation
 * throws NotSupportedException. Disposing the record set disposes the wrapped reader.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using System.Collections;
using System.Data;

namespace RALTAREL.Table
{
    /// <summary>
	/// <para>
	/// Forward-only record set over a table.
	/// </para>
	/// <para>
	/// Wraps a DbDataReader and copies the values of every row that is read
	/// into the record created by the table (see Record).
	/// </para>
	/// </summary>
    public class RecordSet : DbDataReader, IRecordSet
    {
        /// <summary>
        /// Wrapped data reader
        /// </summary>
        DbDataReader m_dr;

        /// <summary>
        /// Irecord
        /// </summary>
        IRecord m_record;

        /// <summary>
        /// Table the records belong to
        /// </summary>
        ITable m_table;



        /// <summary>
        /// The record that receives the values of each row read; it is filled by GetValues, which
        /// Read calls.
        /// </summary>
        public IRecord Record
        {
            get { return m_record; }
        }


        /// <summary>       
		/// <para>
		/// Creates a record set reading the rows of the given data reader
		/// into a record of the given table.
		/// </para>
		/// </summary>
        /// <param name="dr">open data reader</param>
        /// <param name="table">table whose record receives the values</param>
        public RecordSet(DbDataReader dr, ITable table)
        {
            // Both arguments are required; a null argument fails before any record is created.
            if (dr == null)
            {
                throw new ArgumentNullException("RecordSet.Construtor: datareader can't be null.");
            }

            if (table == null)
            {
                throw new ArgumentNullException("RecordSet.Construtor: table can't be null.");
            }

            m_record = table.CreateRecord();

            // The reader's columns must match the record's fields one to one, because GetValues
            // copies the row array into the record by position. For example, a 4-field record over
            // a 5-column reader throws here.
            if (m_record.FieldCount != dr.FieldCount)
            {
                throw new IndexOutOfRangeException("RecordSet.Construtor: m_record.FieldCount != dr.FieldCount.");
                
            }

            m_dr = dr;
            m_table = table;
            m_record = table.CreateRecord();
        }

        #region DbDataReader implamantion

        #region override other propertie


        public override void Close()
        { m_dr.Close(); }

        public override int Depth
        { get { return m_dr.Depth; }}

        public override int FieldCount
        { get { return m_dr.FieldCount; } }

        public override bool GetBoolean(int ordinal)
        { return m_dr.GetBoolean(ordinal); }

        public override byte GetByte(int ordinal)
        { return m_dr.GetByte(ordinal); }

        public override long GetBytes (int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        { return m_dr.GetBytes (ordinal, dataOffset, buffer, bufferOffset, length); }

        public override char GetChar(int ordinal)
        { return m_dr.GetChar (ordinal); }

        public override long GetChars (int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        { return m_dr.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }

        public override string GetDataTypeName(int ordinal)
        { return m_dr.GetDataTypeName(ordinal); }

        public override DateTime GetDateTime(int ordinal)
        { return m_dr.GetDateTime(ordinal); }

        public override Decimal GetDecimal(int ordinal)
        { return m_dr.GetDecimal (ordinal); }

        public override double GetDouble(int ordinal)
        { return m_dr.GetDouble(ordinal); }

        public override IEnumerator GetEnumerator()
        { return m_dr.GetEnumerator(); }

        public override Type GetFieldType (int ordinal)
        { return m_dr.GetFieldType(ordinal); }

        public override float GetFloat(int ordinal)
        { return m_dr.GetFloat(ordinal); }

        public override Guid GetGuid(int ordinal)
        { return m_dr.GetGuid (ordinal); }

        public override short GetInt16(int ordinal)
        { return m_dr.GetInt16 (ordinal); }

        public override int GetInt32(int ordinal)
        { return m_dr.GetInt32(ordinal); }

        public override long GetInt64(int ordinal)
        { return m_dr.GetInt64 (ordinal); }

        public override string GetName(int ordinal)
        { return m_dr.GetName(ordinal); }

        public override int GetOrdinal(string name)
        { return m_dr.GetOrdinal(name); }

        public override DataTable  GetSchemaTable()
        { return m_dr.GetSchemaTable (); }

        public override string GetString(int ordinal)
        { return m_dr.GetString(ordinal); }

        public override object GetValue(int ordinal)
        { return m_dr.GetValue(ordinal); }

        /// <summary>
        /// The wrapped reader fills the caller's array, and then the same array is pushed into the
        /// record, so calling this directly also updates Record. The count returned is the reader's
        /// own.
        /// </summary>
        public override int GetValues(object[] values)
        {
            int len = m_dr.GetValues(values); 
            m_record.SetValues(values);
            return len;
        }

        public override bool HasRows
        {
            get { return m_dr.HasRows; }
        }

        public override bool IsClosed
        {
            get { return m_dr.IsClosed; }
        }

        public override bool IsDBNull(int ordinal)
        {
            return m_dr.IsDBNull(ordinal);
        }

        public override bool NextResult()
        {
            return m_dr.NextResult();
        }
        public override bool Read()
        {
            bool read = m_dr.Read();
            if (read)
            {
                // The array is sized to the reader's column count, for example object[3] for a
                // 3-column row, which the constructor check keeps equal to the record's field
                // count.
                object[] values = new object[m_dr.FieldCount];
                GetValues(values);
            }
            return read;
        }
        public override int RecordsAffected
        {
            get { return m_dr.RecordsAffected; }
        }
        public override object this[string name]
        {
            get { return m_dr[name]; }
        }
        public override object this[int ordinal]
        {
            get { return m_dr[ordinal]; }
        }


        #endregion

        /// <summary>
        /// The wrapped reader is disposed before the base class, so closing the record set releases
        /// the underlying reader.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_dr != null)
            {
                m_dr.Dispose();
                
            }
            base.Dispose(disposing);
        }

        #endregion

        #region IRecordSet
        /// <summary>
        /// There is no rewind: this only returns the first row if nothing has been read yet;
        /// otherwise it behaves exactly like GetNext.
        /// </summary>
        public bool GetFirst()
        {
            return Read();
        }

        public bool GetNext()
        {
            return Read();
        }

        /// <summary>
        /// The forward-only reader cannot seek, so this and the remaining IRecordSet operations
        /// throw.
        /// </summary>
        public bool GetLast()
        {
            throw new NotSupportedException ();
        }

        public bool Get(params object[] keyval)
        {
            throw new NotSupportedException();
        }

        public bool Delete(int mode)
        {
            throw new NotSupportedException();
        }

        public bool Insert()
        {
            throw new NotSupportedException();
        }

        public bool Update()
        {
            throw new NotSupportedException();
        }

        public void SetKey(int keyEnum, object[] start, object[] end)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
